using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The host program: registers the start scene and "MainGame", loads the start scene, and runs
/// the steps of an input script (frames, keys, gamepad actions, the mouse, UI selection,
/// clicks and typing, "screen", which prints the texts of the active interface, and "status", the level
/// and the players).
/// </summary>
public static class Host
{
	/// <summary>Where "screen" and step messages go.</summary>
	public static TextWriter output = Console.Out;

	public const string StartSceneName = "StartScreen";

	public const string MainSceneName = "MainGame";

	/// <summary>
	/// Registers the scenes and builds the start scene, as the player does on launch.
	/// </summary>
	public static void Boot()
	{
		Prefabs.Create();
		EngineHost.RegisterScene(StartSceneName, StartScene.Create);
		EngineHost.RegisterScene(MainSceneName, MainGameScene.Create);
		EngineHost.LoadFirstScene(StartSceneName);
		TwitchChatter.TwitchChatClient.singleton.messageSent += message => output.WriteLine("twitch> " + message);
	}

	/// <summary>
	/// Runs one line of an input script. Returns false for a line it does not understand.
	/// </summary>
	public static bool RunStep(string line)
	{
		string trimmed = line.Trim();
		if (trimmed.Length == 0 || trimmed.StartsWith("#"))
		{
			return true;
		}
		string[] words = trimmed.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words[0])
			{
				case "frames":
					EngineHost.RunFrames(int.Parse(words[1], CultureInfo.InvariantCulture));
					return true;
				case "key":
					Input.SetKey(Enum.Parse<KeyCode>(words[2], true), IsDown(words[1]));
					return true;
				case "action":
					Rewired.ReInput.players.GetPlayer(int.Parse(words[1], CultureInfo.InvariantCulture)).SetButton(words[2], IsDown(words[3]));
					return true;
				case "axis":
					Rewired.ReInput.players.GetPlayer(int.Parse(words[1], CultureInfo.InvariantCulture)).SetAxis(words[2], float.Parse(words[3], CultureInfo.InvariantCulture));
					return true;
				case "mouse":
					Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0f);
					return true;
				case "mousebutton":
					Input.SetMouseButton(int.Parse(words[1], CultureInfo.InvariantCulture), IsDown(words[2]));
					return true;
				case "select":
					return Select(words[1]);
				case "click":
					return Click(words[1], words.Length > 2 ? int.Parse(words[2], CultureInfo.InvariantCulture) : 1);
				case "type":
					return Type(trimmed.Substring(4).Trim());
				case "screen":
					PrintScreen();
					return true;
				case "status":
					PrintStatus(words.Length > 1 && words[1] == "near" ? (words.Length > 2 ? float.Parse(words[2], CultureInfo.InvariantCulture) : 5f) : 0f);
					return true;
				case "twitch":
					string chatLine = string.Join(" ", words, 2, words.Length - 2);
					output.WriteLine("> twitch " + words[1] + ": " + chatLine);
					TwitchChatter.TwitchChatClient.singleton.ReceiveChatMessage(words[1], chatLine);
					return true;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			output.WriteLine("? " + trimmed + " (" + e.Message + ")");
			return false;
		}
		output.WriteLine("? unknown step: " + trimmed);
		return false;
	}

	private static bool IsDown(string word)
	{
		if (word == "down")
		{
			return true;
		}
		if (word == "up")
		{
			return false;
		}
		throw new FormatException("expected down or up, got " + word);
	}

	/// <summary>
	/// The active selectable called name, as the EventSystem's selection.
	/// </summary>
	private static bool Select(string name)
	{
		Selectable selectable = FindActive<Selectable>(name);
		if (selectable == null)
		{
			output.WriteLine("? no active selectable named " + name);
			return false;
		}
		selectable.Select();
		output.WriteLine("> selected " + name);
		return true;
	}

	/// <summary>
	/// The nth (from 1) active button called name is clicked: its onClick runs.
	/// </summary>
	private static bool Click(string name, int nth)
	{
		Button button = FindActive<Button>(name, nth);
		if (button == null)
		{
			output.WriteLine("? no active button named " + name);
			return false;
		}
		output.WriteLine("> click " + name + (nth > 1 ? " " + nth : ""));
		try
		{
			button.onClick.Invoke();
		}
		catch (Exception e)
		{
			// As in Unity, an exception in a click handler is logged and the program goes on.
			Debug.LogException(e);
		}
		return true;
	}

	/// <summary>
	/// Text typed on the keyboard into the input field named by the first word ("type CharacterName
	/// Bob"), or else into the selected one: the field gets the focus (which selects its text, so the
	/// first character replaces it), then takes each character in turn (onValueChanged each time);
	/// Return ("key down Return") ends the edit.
	/// </summary>
	private static bool Type(string text)
	{
		int space = text.IndexOf(' ');
		InputField field = space > 0 ? FindActive<InputField>(text.Substring(0, space)) : null;
		if (field != null)
		{
			text = text.Substring(space + 1);
		}
		else if (EventSystem.current != null && EventSystem.current.currentSelectedGameObject != null)
		{
			field = EventSystem.current.currentSelectedGameObject.GetComponent<InputField>();
		}
		if (field == null || !field.gameObject.activeInHierarchy)
		{
			output.WriteLine("? no input field to type into");
			return false;
		}
		bool replace = !field.isFocused;
		field.Select();
		field.ActivateInputField();
		foreach (char c in text)
		{
			field.text = (replace ? "" : field.text) + c;
			replace = false;
		}
		output.WriteLine("> typed into " + field.name + ": " + field.text);
		return true;
	}

	/// <summary>
	/// The nth (from 1) active T called name, or whose path ends with name ("ControllerTypeButton/Increase").
	/// </summary>
	private static T FindActive<T>(string name, int nth = 1) where T : Component
	{
		foreach (T found in UnityEngine.Object.FindObjectsOfType<T>())
		{
			if (found.gameObject.activeInHierarchy && (found.gameObject.name == name || PathOf(found.transform).EndsWith("/" + name)) && --nth == 0)
			{
				return found;
			}
		}
		return null;
	}

	/// <summary>
	/// Every active Text with something in it, by its path, then the active buttons of the
	/// menu and which one is highlighted.
	/// </summary>
	public static void PrintScreen()
	{
		output.WriteLine("--- screen (frame " + Time.frameCount + ") ---");
		foreach (string line in ScreenLines())
		{
			output.WriteLine(line);
		}
		output.WriteLine("---");
	}

	/// <summary>
	/// The lines "screen" prints: "path: text" for every active, non-empty Text, then the
	/// active buttons ("[*Name]" is the menu's highlighted one; a settings row's arrows are left
	/// out of the list).
	/// </summary>
	public static List<string> ScreenLines()
	{
		List<string> lines = new List<string>();
		foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
		{
			if (text.enabled && text.gameObject.activeInHierarchy && !string.IsNullOrEmpty(text.text))
			{
				lines.Add(PathOf(text.transform) + ": " + text.text.Replace("\n", " | "));
			}
		}
		GameController gc = GameController.gameController;
		Selectable highlighted = gc != null && gc.menuGUI != null && gc.menuGUI.onMenu ? gc.menuGUI.curSelected : null;
		StringBuilder buttons = new StringBuilder();
		foreach (Button button in UnityEngine.Object.FindObjectsOfType<Button>())
		{
			if (!button.gameObject.activeInHierarchy || button.name == "Decrease" || button.name == "Increase")
			{
				continue;
			}
			buttons.Append(buttons.Length == 0 ? "buttons: " : " ");
			buttons.Append(button == highlighted ? "[*" + button.name + "]" : "[" + button.name + "]");
		}
		if (buttons.Length > 0)
		{
			lines.Add(buttons.ToString());
		}
		return lines;
	}

	/// <summary>
	/// What the game is at: the level, whether it has loaded, its doors, and the players and other
	/// agents.
	/// </summary>
	/// <param name="near">Above 0: also the objects and items within that distance of player 1, and the exit, to steer by.</param>
	public static void PrintStatus(float near = 0f)
	{
		GameController gc = GameController.gameController;
		if (gc == null)
		{
			output.WriteLine("status: no game yet (frame " + Time.frameCount + ")");
			return;
		}
		Door[] doors = UnityEngine.Object.FindObjectsOfType<Door>();
		output.WriteLine("status: frame " + Time.frameCount + ", " + (gc.menuGUI != null && gc.menuGUI.titleScreen ? "title menu" : "in a run")
			+ ", level " + gc.levelType + " " + (gc.sessionDataBig != null ? gc.sessionDataBig.curLevel : 0)
			+ " (" + gc.floorNameNum + "), loaded " + gc.loadCompleteReally + ", chunks " + (gc.loadLevel != null ? gc.loadLevel.levelChunks.Count : 0)
			+ ", agents " + gc.agentList.Count + ", objects " + gc.objectRealList.Count + ", items " + gc.itemList.Count
			+ ", doors " + doors.Length + " (" + Array.FindAll(doors, door => door.open).Length + " open, " + Array.FindAll(doors, door => door.locked).Length + " locked)");
		foreach (Agent agent in gc.playerAgentList)
		{
			if (agent != null)
			{
				output.WriteLine("  player " + agent.isPlayer + ": " + agent.agentName + " '" + agent.name + "' at " + agent.tr.position + ", health " + agent.health + "/" + agent.healthMax + ", " + agent.controllerType
					+ ", skill level " + gc.sessionData.skillLevel[agent.isPlayer] + " (" + gc.sessionData.skillPoints[agent.isPlayer] + " xp), $" + agent.inventory.money.invItemCount
					+ ", traits: " + string.Join(" ", agent.statusEffects.TraitList.Select(trait => trait.traitName)));
			}
		}
		string[] achieved = gc.sessionDataBig == null ? new string[0] : gc.sessionDataBig.achievementUnlocks.Select(u => u.unlockName).Where(name => Steamworks.SteamUserStats.GetAchievement(name, out bool got) && got).ToArray();
		if (achieved.Length > 0)
		{
			output.WriteLine("  achievements set on Steam: " + string.Join(", ", achieved));
		}
		if (near > 0f && gc.playerAgent != null)
		{
			Vector3 from = gc.playerAgent.tr.position;
			List<(string, Vector3)> things = gc.objectRealList.Select(o => ("object " + o.objectName, o.tr.position))
				.Concat(gc.itemList.Where(i => i.invItem != null).Select(i => ("item " + i.invItem.invItemName, i.tr.position))).ToList();
			foreach ((string what, Vector3 at) in things.Where(t => Vector3.Distance(t.Item2, from) < near))
			{
				output.WriteLine("  " + what + " at " + at);
			}
			if (gc.exitPoint != null)
			{
				output.WriteLine("  exit at " + gc.exitPoint.transform.position);
			}
		}
		foreach (Agent agent in gc.agentList)
		{
			if (agent.isPlayer == 0 && agent.gameObject.activeInHierarchy)
			{
				output.WriteLine("  " + agent.agentName + " at " + agent.tr.position + ", health " + agent.health + "/" + agent.healthMax + ", in " + agent.startingChunkRealDescription + (agent.killForQuest != null ? ", target of a " + agent.killForQuest.questType + " quest (" + agent.killForQuest.questStatus + ")" : "") + (agent.dead ? ", dead" : ""));
			}
		}
	}

	private static string PathOf(Transform t)
	{
		string path = t.name;
		for (Transform parent = t.parent; parent != null; parent = parent.parent)
		{
			path = parent.name + "/" + path;
		}
		return path;
	}
}
