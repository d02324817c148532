using Google2u;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The "MainGame" scene: the GameController with the sub-systems it reaches (on scriptObject or
/// set in the scene), the cameras, the nests spawned objects go under, the name tables and the
/// interface (the menu and each player's GUIs). Everything is built inactive, then made active at
/// once and woken with the controller first, as the other scripts take GameController.gameController
/// in their Awake.
/// </summary>
public static class MainGameScene
{
	public static void Create()
	{
		GameObject gcObject = Build.Obj("GameController", null, false);
		GameController gc = gcObject.AddComponent<GameController>();
		gc.version = "1.0";
		// NPCs come from the agent pool (SpawnerMain.SpawnAgent takes the players' slots otherwise).
		gc.agentPools = true;
		// Floors change inside this scene (LevelTransition), also in multiplayer (NetworkManagerUWP.SceneChange).
		gc.noSceneChanges = true;
		// Generated floors (and the editor's test runs) are built from chunk records; LoadLevel
		// turns this off for the home base and the tutorial, whose chunks are prefabs.
		gc.basicSpawns = true;
		// A desktop build: lobbies go through GOG Galaxy, and the player starts on GOG; the Galaxy sign-in turns to
		// Steam when Steam is running (GalaxyManager's auth listener).
		gc.usingGalaxy = true;
		gc.usingGog = true;
		GameObject galaxy = Build.Obj("GalaxyManager", null, false);
		galaxy.AddComponent<GalaxyManager>();

		// The level scripts found on scriptObject, and the other sub-systems, one object each.
		GameObject scriptObject = Build.Obj("ScriptObject", null, false);
		gc.scriptObject = scriptObject;
		scriptObject.AddComponent<LoadLevel>();
		scriptObject.AddComponent<TileInfo>();
		scriptObject.AddComponent<RandomSelection>();
		Transform scripts = scriptObject.transform;
		foreach (string field in new string[]
		{
			"nameDB", "levelTransition", "spawnerMain", "quests", "unlocks", "stats", "saveLoad", "saveGame",
			"saveConfigs", "saveLoadStreaming", "steamGog", "multFailSafes", "levelEditor", "poolsScene", "readChunks",
			"objectVars", "basicSpawn", "streamingWorldController", "streamingGen", "buildMode", "alienFX", "playerControl",
			"cinematics", "levelFeelingsScript", "tutorial", "ending", "mouseCursorSet", "fpsCounter", "twitchFunctions",
			"gdkFunctions"
		})
		{
			Build.Make(gc, field, scripts);
		}
		gc.levelEditor.gameObject.SetActive(false);
		// The spawners BasicSpawn hands chunk records to, on its own object.
		foreach (System.Type basicSpawner in new System.Type[] { typeof(BasicWall), typeof(BasicFloor), typeof(BasicLight), typeof(BasicItem), typeof(BasicAgent) })
		{
			gc.basicSpawn.gameObject.AddComponent(basicSpawner);
		}
		// The scene's holder of the chunk records ("ChunkLoadBasic", found by name).
		ChunkPrefabs.FillRecords(Build.Child<ChunkLoadBasic>(scripts, "ChunkLoadBasic"));
		gc.levelFeelingsScript.floorCover = Build.Child<SpriteRenderer>(gc.levelFeelingsScript.transform, "FloorCover");
		// The frame driver of agents, objects, items and the interface.
		Build.Child<Updater>(scripts, "Updater");
		LevelPrefabs.Link(gc);

		// Session data lives on its own object, kept across scene loads by SessionData.
		GameObject sessionObject = Build.Obj("SessionData", null, false);
		gc.sessionData = sessionObject.AddComponent<SessionData>();
		gc.sessionDataBig = Build.Child<SessionDataBig>(scripts, "SessionDataBig");

		// The network manager (UNET with the game's own layer on the same object), and the same as
		// a prefab for the next game once a left one took it away (GameController.RemakeNetworkManager).
		GameObject network = NetworkManager(Build.Obj("NetworkManager", null, false));
		gc.networkManagerB = network.GetComponent<NetworkManagerB>();
		gc.networkManagerUWP = network.GetComponent<NetworkManagerUWP>();
		gc.networkManagerPrefab = NetworkManager(EngineHost.CreatePrefab("NetworkManager"));
		Build.Deserialize(gc.networkManagerPrefab);

		// The localisation tables.
		GameObject tables = Build.Obj("NameTables", null, false);
		gc.AgentNames = tables.AddComponent<AgentNameDB>();
		gc.ItemNames = tables.AddComponent<ItemNameDB>();
		gc.ObjectNames = tables.AddComponent<ObjectNameDB>();
		gc.StatusEffectNames = tables.AddComponent<StatusEffectNameDB>();
		gc.InterfaceNames = tables.AddComponent<InterfaceNameDB>();
		gc.DialogueNames = tables.AddComponent<DialogueNameDB>();
		gc.DescriptionNames = tables.AddComponent<DescriptionNameDB>();
		gc.UnlockNames = tables.AddComponent<UnlockNameDB>();

		// Pathfinding, the music player and the UI event system.
		// Its grid graph has a node on each tile of the level (160 x 160 tiles of 0.64, the first centred on 0, 0).
		GameObject pathfinding = Build.Obj("Pathfinding", null, false);
		Pathfinding.GridGraph grid = pathfinding.AddComponent<AstarPath>().data.gridGraph;
		grid.SetDimensions(160, 160, 0.64f);
		grid.center = new Vector3(79.5f * 0.64f, 79.5f * 0.64f, 0f);
		GameObject music = Build.Obj("MusicPlayer", null, false);
		gc.musicPlayer = music.AddComponent<AudioSource>();
		GameObject eventSystem = Build.Obj("EventSystem", null, false);
		eventSystem.AddComponent<EventSystem>();

		GameObject cameras = Cameras(gc);
		GameObject nests = Nests(gc);
		GameObject tileMaps = LevelPrefabs.TileMaps(gc);
		GameObject gui = Interface(gc);
		LevelEditorScene.Create(gc);

		// All active, then woken with the controller first and the rest in scene order.
		GameObject[] roots = new GameObject[] { gcObject, galaxy, scriptObject, sessionObject, network, tables, pathfinding, music, eventSystem, cameras, nests, tileMaps, gui };
		foreach (GameObject root in roots)
		{
			Build.Deserialize(root);
		}
		EngineHost.ActivateSceneRoots(roots);
	}

	private static GameObject NetworkManager(GameObject network)
	{
		network.AddComponent<NetworkManagerB>();
		NetworkManagerUWP networkManagerUWP = network.AddComponent<NetworkManagerUWP>();
		// The player object UNET makes for the host's own connection (NetworkManagerUWP.OnServerAddPlayer3).
		networkManagerUWP.playerPrefab = Prefabs.agentPlayer;
		network.AddComponent<UnityEngine.Networking.NetworkManagerHUD>();
		return network;
	}

	/// <summary>
	/// The main camera and the four split-screen cameras (off until split screen is used).
	/// </summary>
	private static GameObject Cameras(GameController gc)
	{
		GameObject cameras = Build.Obj("Cameras", null, false);
		string[] suffixes = new string[] { "", "S1", "S2", "S3", "S4" };
		foreach (string suffix in suffixes)
		{
			GameObject container = Build.Obj("CameraContainer" + suffix, cameras.transform, suffix == "");
			GameObject cameraObject = Build.Obj("Camera" + suffix, container.transform);
			Camera camera = cameraObject.AddComponent<Camera>();
			CameraScript cameraScript = cameraObject.AddComponent<CameraScript>();
			if (suffix == "")
			{
				cameraObject.tag = "MainCamera";
			}
			cameraScript.myCamera = camera;
			cameraScript.tr = cameraObject.transform;
			Build.Set(gc, "cameraContainer" + suffix, container);
			Build.Set(gc, "cameraScript" + suffix, cameraScript);
		}
		return cameras;
	}

	/// <summary>
	/// The empty objects spawned things are parented to.
	/// </summary>
	private static GameObject Nests(GameController gc)
	{
		GameObject nests = Build.Obj("Nests", null, false);
		foreach (string field in new string[]
		{
			"chunksNest", "dangersNest", "floorPenaltiesNest", "holesNest", "itemsNest", "lightsNest", "objectInfoNestP1",
			"objectInfoNestP2", "objectInfoNestP3", "objectInfoNestP4", "operatingBarNest", "particleEffectsNest",
			"playerIndicatorNest", "soundHelpersNest"
		})
		{
			Build.Make(gc, field, nests.transform);
		}
		gc.dangersNest.name = "Dangers";
		return nests;
	}

	/// <summary>
	/// The canvas: the menu, the corner texts, the per-level displays and each player's GUIs.
	/// </summary>
	private static GameObject Interface(GameController gc)
	{
		GameObject canvasObject = Build.Obj("Canvas", null, false);
		canvasObject.AddComponent<Canvas>();
		Transform canvas = canvasObject.transform;
		gc.menuGUI = MenuBuilder.Create(canvas);
		gc.versionText = Build.Label(canvas, "VersionText");
		gc.dailyRunText = Build.Label(canvas, "DailyRunText");
		gc.tutorial.instructionText = Build.Label(canvas, "TutorialInstructionText");
		gc.timer = Build.Child<Timer>(canvas, "Timer");
		gc.timer.myText = Build.Label(gc.timer.transform, "TimerText");
		gc.clock = Build.Child<Clock>(canvas, "Clock");
		gc.clock.clockText = Build.Label(gc.clock.transform, "ClockText");
		gc.chatLog = Build.Child<ChatLog>(canvas, "ChatLog");
		gc.chatLog.chatLogText = Build.Label(gc.chatLog.transform, "ChatLogText");
		gc.chatLog.scrollBar = Build.Child<Scrollbar>(gc.chatLog.transform, "Scrollbar", false);
		gc.chatLog.scrollBarGo = gc.chatLog.scrollBar.gameObject;
		gc.chatLog.chatInput = Build.Child<InputField>(gc.chatLog.transform, "ChatInput", false);
		gc.chatLog.chatInput.textComponent = Build.Label(gc.chatLog.chatInput.transform, "Text");
		gc.chatLog.chatInput.onEndEdit.AddListener(gc.chatLog.ChatInputEntered);
		gc.minimap = Minimap(canvas, "Minimap");
		gc.minimapBig = Minimap(canvas, "MinimapBig");
		gc.proTip = Build.Child<ProTip>(canvas, "ProTip");
		gc.proTip.loadBar = Build.Child<Image>(gc.proTip.transform, "LoadBar");
		gc.proTip.tipText = Build.Label(gc.proTip.transform, "TipText");
		gc.nuggetDisplay = Build.Child<NuggetDisplay>(canvas, "NuggetDisplay");
		ScrollingLists.TwitchVote(gc, canvas);
		Transform inFront = Build.Obj("QuestNotificationInFrontHolder", canvas).transform;
		gc.questNotification = Build.Child<QuestNotification>(inFront, "QuestNotification");
		gc.questNotification.notificationText = Build.Label(gc.questNotification.transform, "NotificationText");
		gc.questNotification.notificationText2 = Build.Label(gc.questNotification.transform, "NotificationText2");
		string[] suffixes = new string[] { "", "2", "3", "4" };
		for (int i = 0; i < 4; i++)
		{
			PlayerInterface.Create(gc, canvas, i + 1, suffixes[i]);
		}
		return canvasObject;
	}

	/// <summary>
	/// A minimap with the start and end chunk marks and the four player markers.
	/// </summary>
	private static Minimap Minimap(Transform canvas, string name)
	{
		Minimap minimap = Build.Child<Minimap>(canvas, name);
		Transform tr = minimap.transform;
		minimap.go = minimap.gameObject;
		minimap.startingChunk = Build.Child<Image>(tr, "StartingChunk");
		minimap.endingChunk = Build.Child<Image>(tr, "EndingChunk");
		minimap.playerMarker = Build.Child<Image>(tr, "PlayerMarker");
		minimap.playerMarker2 = Build.Child<Image>(tr, "PlayerMarker2");
		minimap.playerMarker3 = Build.Child<Image>(tr, "PlayerMarker3");
		minimap.playerMarker4 = Build.Child<Image>(tr, "PlayerMarker4");
		return minimap;
	}
}
