using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using UnityEngine;

/// <summary>
/// The saved run: a run left for the title menu mid-way is kept in a file of the save slot (a
/// multiplayer host's in a file of its own), and the title menu's Resume (the host menus' resume
/// buttons) starts its floor again with the players as they left it. The file holds the session's
/// carried-over data (SessionData, stored from the players as they left), the floor and the game
/// mode. A client keeps no run data of its own on this machine, so its restore finishes at once
/// with what the host sends.
/// </summary>
public class SaveGame : MonoBehaviour
{
	public GameController gc;

	// Set while a saved run is being loaded into the session.
	public bool loadingSavedGame;

	// The floor and the mode of the run, besides the session data.
	private static readonly string[] gcFields = new string[] { "challenges", "originalChallenges", "coopMode", "fourPlayerMode", "splitScreen" };

	private static readonly string[] sessionDataBigFields = new string[] { "curLevel", "curLevelEndless", "curLevelActual", "elevatorLevel", "threePlayer" };

	// Links to objects of the floor (an item's agent, an effect's coroutine) stay out of the file;
	// a list read back replaces the one a new object starts with.
	private static readonly JsonSerializer serializer = JsonSerializer.Create(new JsonSerializerSettings { ContractResolver = new RunContractResolver(), ObjectCreationHandling = ObjectCreationHandling.Replace });

	private class RunContractResolver : DefaultContractResolver
	{
		protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
		{
			JsonProperty property = base.CreateProperty(member, memberSerialization);
			Type type = property.PropertyType;
			property.Ignored |= typeof(UnityEngine.Object).IsAssignableFrom(type) || typeof(YieldInstruction).IsAssignableFrom(type);
			return property;
		}
	}

	private void Awake()
	{
		this.gc = GameController.gameController;
	}

	private string SavePath(bool multiplayer)
	{
		return Application.persistentDataPath + "/" + (multiplayer ? "SavedMultGame" : "SavedGame") + this.gc.menuGUI.saveSlotSetting + ".json";
	}

	/// <summary>
	/// Whether a run (a multiplayer host's with multiplayer) waits in the save slot.
	/// </summary>
	public bool HasSavedRun(bool multiplayer)
	{
		return File.Exists(this.SavePath(multiplayer));
	}

	/// <summary>
	/// A floor of a run is left for the title menu: the players still alive are stored as at a
	/// floor's end, and the run is written to the file its Resume reads. The home base, the
	/// tutorial, the level editor, a client's game and a run nobody lives in are not kept.
	/// </summary>
	public void SaveRun()
	{
		if (this.gc.levelType != "Normal" || this.gc.levelEditing || !this.gc.serverPlayer || !this.gc.playerAgentList.Exists(player => player != null && !player.dead))
		{
			return;
		}
		this.gc.loadLevel.StorePlayers();
		// The floor is built again as it was: from the seed before its own (each floor steps it on)
		// and with the chunks used before it.
		this.gc.sessionData.randomSeedNum = this.gc.loadLevel.randomSeedNum - (this.gc.oneTimeVersion ? 2 : 1);
		this.gc.sessionData.usedChunks = new List<int>(this.gc.loadLevel.usedChunksBeforeLevelLoad);
		JObject run = new JObject();
		this.Write(run, this.gc.sessionData, typeof(SessionData).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly));
		this.Write(run, this.gc, Array.ConvertAll(gcFields, name => typeof(GameController).GetField(name)));
		this.Write(run, this.gc.sessionDataBig, Array.ConvertAll(sessionDataBigFields, name => typeof(SessionDataBig).GetField(name)));
		File.WriteAllText(this.SavePath(this.gc.multiplayerMode), run.ToString());
	}

	/// <summary>
	/// A new run ends the one saved for this mode: its file goes.
	/// </summary>
	public void DeleteRun()
	{
		File.Delete(this.SavePath(this.gc.multiplayerMode));
	}

	// The fields of source, under its type's name.
	private void Write(JObject run, object source, FieldInfo[] fields)
	{
		JObject values = new JObject();
		foreach (FieldInfo field in fields)
		{
			object value = field.GetValue(source);
			values[field.Name] = value == null ? JValue.CreateNull() : JToken.FromObject(value, serializer);
		}
		run[source.GetType().Name] = values;
	}

	/// <summary>
	/// Loads the saved run (a multiplayer host's with multiplayer) into the session, for its floor to
	/// be built as the next one; the file is used up. False when there is none.
	/// </summary>
	public bool LoadRun(bool multiplayer)
	{
		string path = this.SavePath(multiplayer);
		if (!File.Exists(path))
		{
			return false;
		}
		JObject run = JObject.Parse(File.ReadAllText(path));
		File.Delete(path);
		foreach (object target in new object[] { this.gc.sessionData, this.gc, this.gc.sessionDataBig })
		{
			foreach (JProperty value in ((JObject)run[target.GetType().Name]).Properties())
			{
				FieldInfo field = target.GetType().GetField(value.Name);
				field.SetValue(target, value.Value.ToObject(field.FieldType, serializer));
			}
		}
		this.gc.sessionData.gotData = true;
		this.gc.sessionDataBig.challenges = this.gc.challenges;
		this.gc.sessionDataBig.originalChallenges = this.gc.originalChallenges;
		this.gc.finishedLevel = false;
		if (multiplayer)
		{
			this.gc.networkManagerB.nextCharacter[0] = this.gc.sessionData.agentName[1];
		}
		this.loadingSavedGame = true;
		return true;
	}

	/// <summary>
	/// The client's part of a restore: its character data comes with the host's messages, so the
	/// wait for local data ends here.
	/// </summary>
	public void LoadClient3()
	{
		if (this.gc == null)
		{
			this.gc = GameController.gameController;
		}
		if (this.gc.clientRestoringCharacter)
		{
			this.gc.loadedClientData = true;
		}
	}
}
