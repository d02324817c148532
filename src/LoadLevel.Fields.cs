using System.Collections.Generic;
using UnityEngine;

public partial class LoadLevel : MonoBehaviour
{
	public GameController gc;

	public GameResources gr;

	public TileInfo tileInfo;

	public tk2dTileMap tilemapWalls;

	public tk2dTileMap tilemapFloors;

	public tk2dTileMap tilemapFloors2;

	public tk2dTileMap tilemapFloors3;

	public tk2dTileMap tilemapFloors4;

	// Prefabs the markers and the basic spawners instantiate when pools are off (inspector references).
	public GameObject itemPrefab;

	public GameObject agentPrefab;

	// The level grid: levelSizeAxis x levelSizeAxis cells of 16x16 tiles (0.64 units each). The
	// tile code hard-codes 160 tiles per side, so the axis stays 10.
	public MapChunk[,] mapChunkArray;

	public int levelSizeAxis = 10;

	public float levelSizePixels;

	public float halfTileSize = 0.32f;

	// How many chunks a generated level gets, and how it grows from the first cell.
	public int levelSize;

	public int levelSizeModifier;

	public int levelSizeMax = 27;

	public bool mapSizeDetermined;

	public int curMapChunk;

	public int mapChunksAdded;

	public int chunkDx;

	public int chunkDy;

	public int levelNorth = 5;

	public int levelSouth = 5;

	public int levelEast = 5;

	public int levelWest = 5;

	public bool squareMap;

	// Chunks placed in this level (their objects) and the chunk IDs used.
	public List<Chunk> levelChunks = new List<Chunk>();

	public List<GameObject> chunksInLevel = new List<GameObject>();

	public List<int> usedChunksThisLevel = new List<int>();

	public List<string> usedChunksThisLevelBasic = new List<string>();

	public List<int> usedChunksBeforeLevelLoad = new List<int>();

	public List<string> doorsMakeHard = new List<string>();

	public List<string> oneOfEachList = new List<string>();

	// Spawner markers (chunk prefab children) and spawner records (basic spawns) still to run;
	// spawnersBasic and startingChunkReals are parallel lists.
	public List<GameObject> spawners = new List<GameObject>();

	public List<SpawnerBasic> spawnersBasic = new List<SpawnerBasic>();

	public List<Chunk> startingChunkReals = new List<Chunk>();

	// Chunk records available to generated and static levels when basic spawns are on.
	public List<ChunkData> chunkListBasic = new List<ChunkData>();

	public List<ChunkPackData> chunkPacks = new List<ChunkPackData>();

	public bool dontUseOnlyChunkPackChunks;

	public Chunk staticChunk;

	public CampaignData customCampaign;

	public LevelData customLevel;

	public int randomSeedNum;

	public string randomSeedLetter = "";

	public int clientDifficulty;

	// Set by nothing in the game; RpcCreateBigQuestMarker2 waits on it.
	public string levelType = "";

	// Progress of the level build.
	public bool startedLoadStuff2;

	public bool hasSetLevelTheme;

	public bool allChunksFilled;

	public bool startedSetupMore;

	public bool startedSetupMore3;

	public bool startedSetupMore4;

	public bool readyForSetupMore2;

	public bool setupInitialWalls;

	public bool settingNewLightingRenderer;

	public bool settingUpInitialStreamingObjects;

	public bool waitingForCompletedRebuildChangedObjectsOverTime;

	public bool recentlyStartedLevel;

	public bool revertBackToBasicSpawns;

	public bool memoryTest;

	public bool spawningAgentPool;

	public bool creatingMultPlayerAgent;

	public bool passedFirstLevelClient;

	public bool spawnFromPreviousLevel;

	public bool didComeFromElevator;

	// Level features.
	public bool quickGame;

	public bool hasTracks;

	public bool hasFlameGrates;

	public bool hasLockdownWalls;

	public bool hasLakes;

	public bool replaceCopWithGangbanger;

	public bool placedDeportationCenter;

	public bool placedConfiscationCenter;

	public bool placedMayorOffice;

	public bool placedMayorHouse;

	public bool placedPodiumPark;

	public bool setSecretWerewolf;

	public bool setArsonist;

	public bool shapeshifterSpawned;

	public bool levelContainsMayor;

	public bool setLevelContainsMayor;

	// Leaving the level.
	public bool continueGame;

	public bool switchingLevel;

	public string switchLevelMessage = "";

	public bool restartingGame;

	public bool quittingToMainMenu;

	public bool mustInvalidateSave;

	public bool mustDepleteContinue;

	// AI update spreading: agents are split into six groups whose brains start at offsets.
	public float totalAISpeedOffset;

	public int curAIOffsetGroup;

	public List<List<Agent>> AIOffsetGroups = new List<List<Agent>>
	{
		new List<Agent>(),
		new List<Agent>(),
		new List<Agent>(),
		new List<Agent>(),
		new List<Agent>(),
		new List<Agent>()
	};

	public Coroutine AIOffsetGroupsCoroutine;
}
