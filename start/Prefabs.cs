using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The prefabs the code instantiates, made once at boot (they survive scene loads): the shared
/// services of the start scene and the game's object prefabs.
/// </summary>
public static class Prefabs
{
	// The number of sound effect and music clips AudioHandler binds to names, by index.
	public const int SoundClipCount = 396;

	public const int MusicTrackCount = 24;

	// The sound names AudioHandler.Play plays ("PickUp" as PickUp1-3, "Punch" as Punch1-3, and
	// Whoosh1) that the index table leaves out.
	public static readonly string[] UnboundClipNames = new string[] { "PickUp1", "PickUp2", "PickUp3", "Punch1", "Punch2", "Punch3", "Whoosh1" };

	public static GameResources gameResources;

	public static ChunkLoad chunkLoad;

	public static AudioHandler audioHandler;

	public static SoundHelper soundHelper;

	public static GameObject emptyChunk;

	public static GameObject agent;

	public static GameObject agentPlayer;

	public static GameObject objectAgent;

	public static void Create()
	{
		gameResources = EngineHost.CreatePrefab("GameResources").AddComponent<GameResources>();
		ObjectPrefabs.Create(gameResources);
		chunkLoad = EngineHost.CreatePrefab("ChunkLoad").AddComponent<ChunkLoad>();
		ChunkPrefabs.Fill(chunkLoad);
		emptyChunk = ChunkPrefabs.Empty();
		GameObject soundHelperObject = EngineHost.CreatePrefab("SoundHelper");
		soundHelperObject.AddComponent<AudioSource>();
		soundHelper = soundHelperObject.AddComponent<SoundHelper>();
		audioHandler = EngineHost.CreatePrefab("AudioHandler").AddComponent<AudioHandler>();
		audioHandler.soundHelperPrefab = soundHelper;
		audioHandler.audioClipRealList = Clips("Sound", SoundClipCount);
		// The clips Play picks by a name the index table (SetupDics) does not bind.
		foreach (string clipName in UnboundClipNames)
		{
			audioHandler.audioClipDic.Add(clipName, AudioClip.Create(clipName, 44100, 1, 44100, false));
		}
		audioHandler.musicTrackRealList = Clips("Music", MusicTrackCount);
		agent = AgentPrefab.Create("Agent");
		agentPlayer = AgentPrefab.Create("AgentPlayer");
		objectAgent = AgentPrefab.Create("ObjectAgent");
		LevelPrefabs.Create();
		foreach (GameObject prefab in new GameObject[] { gameResources.gameObject, chunkLoad.gameObject, soundHelperObject, audioHandler.gameObject, agent, agentPlayer, objectAgent })
		{
			Build.Deserialize(prefab);
		}
	}

	/// <summary>
	/// Silent clips standing in for the sound files.
	/// </summary>
	private static List<AudioClip> Clips(string prefix, int count)
	{
		List<AudioClip> clips = new List<AudioClip>();
		for (int i = 0; i < count; i++)
		{
			clips.Add(AudioClip.Create(prefix + i, 44100, 1, 44100, false));
		}
		return clips;
	}
}
