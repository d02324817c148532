/*
 * The component declares only fields, so it acts as a shared record that other code reads and
 * writes through the static gameController, and it has no behaviour of its own. Collections are
 * built by their initializers when Unity creates the component, so they start empty rather than
 * null. Every component, object, agent and font reference starts unset until the scene or other
 * code assigns it. Per-player state comes as four numbered copies (mainGUI to mainGUI4,
 * cameraScriptS1 to S4, objectInfoNestP1 to P4) beside list forms such as playerAgentList, and
 * nothing here keeps the copies and the lists in step. As public fields of a MonoBehaviour, the
 * ones Unity can serialize take any value saved with the scene over the initializers written here,
 * while dictionaries are not serialized by Unity and so always start empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Google2u;
using Rewired;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The hub of the MainGame scene. Every other script reaches the shared state through the static
/// gameController: the sub-systems, the level-wide object lists, the build and mode flags and the
/// player settings copied from sessionDataBig.
/// </summary>
public partial class GameController : MonoBehaviour
{
	/// <summary>
	/// Static, so it is one reference shared by every script and kept across scene loads; once the
	/// object it points to is destroyed, Unity's overloaded == makes the reference compare equal to
	/// null even though the field itself was never cleared.
	/// </summary>
	public static GameController gameController;

	// Sub-systems found on scriptObject or set in the scene.
	public GameObject scriptObject;

	public AudioHandler audioHandler;

	public NameDB nameDB;

	public SessionData sessionData;

	public SessionDataBig sessionDataBig;

	public LoadLevel loadLevel;

	public LevelTransition levelTransition;

	public SpawnerMain spawnerMain;

	public TileInfo tileInfo;

	public Quests quests;

	public Unlocks unlocks;

	public Stats stats;

	public SaveLoad saveLoad;

	public SaveGame saveGame;

	public SaveConfigs saveConfigs;

	public SaveLoadStreaming saveLoadStreaming;

	public SteamGog steamGog;

	public NetworkManagerB networkManagerB;

	public NetworkManagerUWP networkManagerUWP;

	// The scene's network manager: leaving a multiplayer game destroys the one in use
	// (NetworkManagerUWP.DestroyNetworkManager) and the next game's is made from this, as the
	// scene is not loaded again.
	public GameObject networkManagerPrefab;

	public MultFailSafes multFailSafes;

	public LevelEditor levelEditor;

	public GameResources gameResources;

	public ChunkLoad chunkLoad;

	public PoolsScene poolsScene;

	public ReadChunks readChunks;

	/// <summary>
	/// rnd and randomSelection are two separate fields of the same type; setting one leaves the
	/// other as it was, so code reading either needs that particular one assigned.
	/// </summary>
	public RandomSelection rnd;

	public RandomSelection randomSelection;

	public ObjectVars objectVars;

	public BasicSpawn basicSpawn;

	public StreamingWorldController streamingWorldController;

	public StreamingGen streamingGen;

	public BuildMode buildMode;

	public ConsoleFunctions consoleFunctions;

	public GDKFunctions gdkFunctions;

	public AlienFX alienFX;

	public PlayerControl playerControl;

	public Timer timer;

	public Clock clock;

	public Minimap minimap;

	public Minimap minimapBig;

	public ChatLog chatLog;

	public Cinematics cinematics;

	public LevelFeelings levelFeelingsScript;

	public Tutorial tutorial;

	public Ending ending;

	public ProTip proTip;

	public MouseCursorSet mouseCursorSet;

	public FPSCounter fpsCounter;

	public TwitchFunctions twitchFunctions;

	public NuggetDisplay nuggetDisplay;

	public ExitPoint exitPoint;

	public StartingPoint startingPoint;

	public ElevatorDown elevatorDown;

	public AudioSource musicPlayer;

	// The localisation tables NameDB reads.
	public AgentNameDB AgentNames;

	public ItemNameDB ItemNames;

	public ObjectNameDB ObjectNames;

	public StatusEffectNameDB StatusEffectNames;

	public InterfaceNameDB InterfaceNames;

	public DialogueNameDB DialogueNames;

	public DescriptionNameDB DescriptionNames;

	public UnlockNameDB UnlockNames;

	// Interface, one per player.
	public MenuGUI menuGUI;

	public MainGUI mainGUI;

	public MainGUI mainGUI2;

	public MainGUI mainGUI3;

	public MainGUI mainGUI4;

	public WorldSpaceGUI worldSpaceGUI;

	public WorldSpaceGUI worldSpaceGUI2;

	public WorldSpaceGUI worldSpaceGUI3;

	public WorldSpaceGUI worldSpaceGUI4;

	public NonClickableGUI nonClickableGUI;

	public NonClickableGUI nonClickableGUI2;

	public NonClickableGUI nonClickableGUI3;

	public NonClickableGUI nonClickableGUI4;

	public QuestNotification questNotification;

	/// <summary>
	/// These counts are plain ints starting at 0; nothing here ties them to how many of the four
	/// GUI, world-space or non-clickable fields are actually set.
	/// </summary>
	public int mainGUICount;

	public int worldSpaceGUICount;

	public int nonClickableGUICount;

	public Font altFont;

	public Font aansaFont;

	public bool changeFont;

	// Cameras.
	public CameraScript cameraScript;

	public CameraScript cameraScriptS1;

	public CameraScript cameraScriptS2;

	public CameraScript cameraScriptS3;

	public CameraScript cameraScriptS4;

	public GameObject cameraContainer;

	public GameObject cameraContainerS1;

	public GameObject cameraContainerS2;

	public GameObject cameraContainerS3;

	public GameObject cameraContainerS4;

	// Nests that the spawned objects are parented to.
	public GameObject chunksNest;

	public GameObject dangersNest;

	public GameObject floorPenaltiesNest;

	public GameObject holesNest;

	public GameObject itemsNest;

	public GameObject lightsNest;

	public GameObject objectInfoNestP1;

	public GameObject objectInfoNestP2;

	public GameObject objectInfoNestP3;

	public GameObject objectInfoNestP4;

	public GameObject operatingBarNest;

	public GameObject particleEffectsNest;

	public GameObject playerIndicatorNest;

	public GameObject soundHelpersNest;

	public Transform worldSpaceGUIP1Tr;

	public Transform worldSpaceGUIP2Tr;

	public Transform worldSpaceGUIP3Tr;

	public Transform worldSpaceGUIP4Tr;

	// Players and special agents.
	public Agent playerAgent;

	public Agent playerAgent2;

	public Agent playerAgent3;

	public Agent playerAgent4;

	/// <summary>
	/// A separate list from the four playerAgent fields above: assigning playerAgent2 does not add
	/// it here, and an agent can sit in this list while its numbered field is still unset.
	/// </summary>
	public List<Agent> playerAgentList = new List<Agent>();

	/// <summary>
	/// Unlike backupAgent1 to backupAgent4, which each hold one agent, backupAgent0 is a list and
	/// starts empty.
	/// </summary>
	public List<Agent> backupAgent0 = new List<Agent>();

	public Agent backupAgent1;

	public Agent backupAgent2;

	public Agent backupAgent3;

	public Agent backupAgent4;

	public Agent dummyAgent;

	public Agent hostPlayer;

	public Agent ghostPlayer;

	public Agent finishedLevelPlayer;

	public List<Player> rewiredPlayerList = new List<Player>();

	// Level-wide lists and counters, cleared by LevelTransition.
	public List<Agent> agentList = new List<Agent>();

	/// <summary>
	/// Created as a separate list from agentList, so adding an agent to one does not add it to the
	/// other; the WithBackups collections are independent objects, not views of the plain ones.
	/// </summary>
	public List<Agent> agentListWithBackups = new List<Agent>();

	/// <summary>
	/// Keyed by int: Dictionary.Add throws on a key already present, while assignment through the
	/// indexer replaces the old agent, so a reused id either fails or drops the earlier entry
	/// depending on which call is used.
	/// </summary>
	public Dictionary<int, Agent> agentDic = new Dictionary<int, Agent>();

	public Dictionary<int, Agent> agentDicWithBackups = new Dictionary<int, Agent>();

	public List<Agent> deadAgentList = new List<Agent>();

	public List<Agent> lastSawAgentList = new List<Agent>();

	public List<Agent> activeBrainAgentList = new List<Agent>();

	/// <summary>
	/// Plain ints beside activeBrainAgentList; the two lists are independent, so positions only
	/// line up if every add and remove touches both in the same order.
	/// </summary>
	public List<int> activeBrainAgentListIDs = new List<int>();

	public List<Agent> agentFixedUpdateList = new List<Agent>();

	public List<Agent> butlerBotList = new List<Agent>();

	public List<Agent> recentlyHitAgents = new List<Agent>();

	public Dictionary<int, PlayfieldObject> playfieldObjectDic = new Dictionary<int, PlayfieldObject>();

	public List<ObjectReal> objectRealList = new List<ObjectReal>();

	/// <summary>
	/// A separate list from objectRealList; removing an object from one leaves it in the other.
	/// </summary>
	public List<ObjectReal> objectRealListWithDestroyed = new List<ObjectReal>();

	public List<ObjectReal> objectRealListActive = new List<ObjectReal>();

	public List<ObjectReal> objectRealListAnimatedSprite = new List<ObjectReal>();

	public List<ObjectReal> objectRealListAnimator = new List<ObjectReal>();

	public List<ObjectReal> objectRealListLateUpdate = new List<ObjectReal>();

	public List<ObjectReal> objectRealListTemp = new List<ObjectReal>();

	public List<ObjectReal> objectRealListUpdate = new List<ObjectReal>();

	public List<ObjectReal> chestList = new List<ObjectReal>();

	public Dictionary<int, ObjectReal> chestDic = new Dictionary<int, ObjectReal>();

	public List<ObjectReal> windowList = new List<ObjectReal>();

	public List<GameObject> lockdownWallList = new List<GameObject>();

	public List<Item> itemList = new List<Item>();

	public Dictionary<int, Item> itemDic = new Dictionary<int, Item>();

	public List<Item> moneyList = new List<Item>();

	public List<Item> weaponList = new List<Item>();

	public List<Item> wreckageList = new List<Item>();

	/// <summary>
	/// Holds GameObjects, whereas wreckageList above holds Item components; the two are independent
	/// lists.
	/// </summary>
	public List<GameObject> wreckageList2 = new List<GameObject>();

	public List<FactoryItem> factoryItemList = new List<FactoryItem>();

	public List<Bullet> bulletList = new List<Bullet>();

	public Dictionary<int, Bullet> bulletDic = new Dictionary<int, Bullet>();

	public List<Explosion> explosionList = new List<Explosion>();

	public List<Fire> firesList = new List<Fire>();

	public List<Gas> gasesList = new List<Gas>();

	public List<Water> watersList = new List<Water>();

	public List<Noise> noiseList = new List<Noise>();

	public Dictionary<int, Noise> noiseDic = new Dictionary<int, Noise>();

	public List<Danger> dangerList = new List<Danger>();

	public List<Danger> dangerListNoCollider = new List<Danger>();

	public List<BombFalling> bombsFallingList = new List<BombFalling>();

	public List<ConveyorBelt> conveyorBeltList = new List<ConveyorBelt>();

	public List<Hole> holeList = new List<Hole>();

	public List<PatrolPoint> patrolPointList = new List<PatrolPoint>();

	public List<GameObject> wallsList = new List<GameObject>();

	public List<GameObject> floorDecalsList = new List<GameObject>();

	public List<GameObject> floorPenaltiesList = new List<GameObject>();

	public List<GameObject> ownerPropertyList = new List<GameObject>();

	public List<LightReal> lightRealsList = new List<LightReal>();

	public List<LightReal> lightRealsAmbientList = new List<LightReal>();

	public List<GameObject> lightObstacles = new List<GameObject>();

	/// <summary>
	/// Vector2 is a struct, so each position is copied when added; moving an obstacle in
	/// lightObstacles afterwards does not change the value stored here.
	/// </summary>
	public List<Vector2> lightObstaclePositions = new List<Vector2>();

	public List<ObjectInfo> objectInfoList = new List<ObjectInfo>();

	public List<ObjectInfo> objectInfoListAll = new List<ObjectInfo>();

	public List<StatusText> statusTextList = new List<StatusText>();

	public List<QuestMarker> questMarkerList = new List<QuestMarker>();

	public List<QuestMarker> questMarkerSmallList = new List<QuestMarker>();

	public List<ParticleEffect> particleEffectsList = new List<ParticleEffect>();

	public List<SoundHelper> soundHelperList = new List<SoundHelper>();

	public List<WeaponSelectImage> weaponSelectImageList = new List<WeaponSelectImage>();

	public List<ObjectSprite> extraObjectSprites = new List<ObjectSprite>();

	public List<SpawnerBasic> spawnerBasicList = new List<SpawnerBasic>();

	public Dictionary<int, GameObject> spawnerDic = new Dictionary<int, GameObject>();

	public List<string> syringesIdentified = new List<string>();

	public List<SyringeReference> syringeReferences = new List<SyringeReference>();

	public List<string> syringeColorsAvailable = new List<string>();

	/// <summary>
	/// Both counters start at 16 while the counters below start at 0; a value saved with the scene
	/// replaces the 16.
	/// </summary>
	public int playfieldObjectCount = 16;

	public int agentCount = 16;

	public int bulletCount;

	public int itemCount;

	public int noiseCount;

	public int invItemCount;

	public int objectRealCount;

	public int chestCount;

	public int spawnerCount;

	public int floorPenaltiesCount;

	public int lightRealCount;

	// The run and the level.
	public List<string> challenges = new List<string>();

	/// <summary>
	/// originalChallenges, originalLevelTheme and originalLevelFeeling are separate fields from
	/// challenges, levelTheme and levelFeeling, so changing the current ones leaves these as they
	/// were.
	/// </summary>
	public List<string> originalChallenges = new List<string>();

	/// <summary>
	/// String fields start with the defaults written here ("Normal" for levelType, "Full" for
	/// lightingType, "FullAndSplit" for both split-screen modes), and the empty ones start as ""
	/// rather than null, so comparisons and Length work before anything assigns them.
	/// </summary>
	public string levelType = "Normal";

	public int levelTheme;

	public int originalLevelTheme;

	public string levelFeeling = "";

	public string originalLevelFeeling = "";

	public int levelShape;

	public int curLevel;

	public string floorNameNum = "";

	public string staticChunk = "";

	public int staticChunkDifficulty = 1;

	/// <summary>
	/// seedNum and seedString are independent fields; setting one does not update the other.
	/// </summary>
	public int seedNum;

	public string seedString = "";

	public string lightingType = "Full";

	public bool holeLevel;

	public bool canalHoles;

	public bool levelHasGlassWall;

	public bool lockdown;

	public bool policeLockdown;

	public bool justEndedLockdown;

	public bool wanderersNeedRepath;

	public bool cinematic;

	public bool customLevel;

	public bool customCampaign;

	public bool customRandomLevel;

	public bool finishedCustomCampaign;

	public bool levelEditing;

	public bool wasLevelEditing;

	public bool wasLevelEditingCampaign;

	public bool wasLevelEditingChunk;

	public bool wasLevelEditingLevel;

	public bool startInHomeBase;

	public bool justCameFromHomeBase;

	public bool justFinishedTutorial;

	public bool tutorialSeeDoctor;

	// Loading and level flow.
	public bool loadComplete;

	public bool loadCompleteEarly;

	public bool loadCompleteReally;

	public bool levelTransitioning;

	public bool levelJustTransitioned;

	public bool offlineGameStarting;

	public bool levelEnded;

	public bool finishedLevel;

	public bool gameEventsStarted;

	public bool didWaitForRealStart;

	public bool awakenedObjects;

	public bool noSceneChanges;

	public bool mustDoSceneChange;

	public float timeSinceLoad;

	public bool loadPoolsScene;

	public bool activePooling;

	public bool agentPools;

	public bool objectPools;

	public bool basicSpawns;

	public bool scaledDown;

	public bool streamingWorld;

	// Multiplayer.
	public bool serverPlayer = true;

	public bool multiplayerMode;

	public bool clientControlling;

	public bool clientLevelChange;

	public bool clientRestoringCharacter;

	public bool loadedClientData;

	public bool waitingForHostToSelect;

	public bool coopMode;

	public bool fourPlayerMode;

	public bool splitScreen;

	public string splitScreenMode = "FullAndSplit";

	public string splitScreenModeFourPlayer = "FullAndSplit";

	public bool arcadeMode;

	public bool twitchMode;

	public bool pvp;

	public string xID = "";

	public bool didSetD;

	public Crosstales.BWF.Model.ManagerMask bwfMask;

	/// <summary>
	/// Starts as an empty array rather than null, so a loop over it runs zero times and Length
	/// reads 0 before anything fills it.
	/// </summary>
	public string[] bwfSources = new string[0];

	// Time.
	public float mainTimeScale = 1f;

	public float selectedTimeScale = 1f;

	/// <summary>
	/// Starts at -1 while mainTimeScale and selectedTimeScale start at 1, so an unset value here
	/// differs from any scale of 0 or more.
	/// </summary>
	public float secondaryTimeScale = -1f;

	// Build and platform flags.
	public string version = "";

	public string dataFolder = "";

	public bool betaBranch;

	public bool debugMode;

	public bool debugControls;

	public bool demoMode;

	public bool freeVersion;

	public bool oneTimeVersion;

	public bool consoleVersion;

	public bool chineseVersion;

	public bool macVersion;

	public bool linuxVersion;

	public bool xboxVersion;

	public bool ps4Version;

	public bool switchVersion;

	public bool usingUWP;

	public bool usingUWPFake;

	public bool usingGDK;

	public bool usingGog;

	public bool usingGalaxy;

	public bool usingUNetMatchmaking;

	public bool usingMyDocuments;

	public bool dcContent;

	public bool dcContentReady;

	public bool translationFiles;

	// Settings, copied from sessionDataBig.
	public bool musicOn = true;

	public bool SFXOn = true;

	public float musicVolume = 100f;

	public float SFXVolume = 100f;

	public bool soundWhenUnfocused;

	public bool outOfFocus;

	public bool stopThreeDSounds;

	public bool screenShakeDisabled;

	public bool screenShakeHalved;

	public bool bloodEnabled = true;

	public bool freezeFramesDisabled;

	public bool damageNumbersDisabled;

	public bool objectGlowDisabled;

	public bool autoSortInventory;

	public bool noCameraSwitch;

	public bool hideCursor;
}
