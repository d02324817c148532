using System;
using System.Collections.Generic;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level editor's state and its scene references. Every InputField, Text, Image and panel is
/// set in the editor's scene; the tile lists and settings are built in code.
/// </summary>
public partial class LevelEditor
{
	public GameController gc;

	public ChunkLoadBasic chunkLoadBasic;

	// What is edited: a chunk (no flag), a level, a campaign or a chunk pack.
	public bool levelMode;

	public bool campaignMode;

	public bool chunkPacksMode;

	// The editor tab ("Walls", "Floors", "Objects", "Agents", "Lights", "PatrolPoints", "Items",
	// "Level"), the painted layer (the same, or "Floors2"/"Floors3") and "Draw" or "Select".
	public string currentInterface = "Walls";

	public string currentLayer = "Walls";

	public string mode = "Draw";

	// Which list the load menu shows ("LoadFile", "LoadObject", ...).
	public string scrollingMenuType = "";

	// The grid: every tile, and the tiles of each layer in row-major order (index == totalNum).
	public List<LevelEditorTile> levelEditorTiles = new List<LevelEditorTile>();

	public List<LevelEditorTile> wallTiles = new List<LevelEditorTile>();

	public List<LevelEditorTile> floorTiles = new List<LevelEditorTile>();

	public List<LevelEditorTile> floorTiles2 = new List<LevelEditorTile>();

	public List<LevelEditorTile> floorTiles3 = new List<LevelEditorTile>();

	public List<LevelEditorTile> objectTiles = new List<LevelEditorTile>();

	public List<LevelEditorTile> agentTiles = new List<LevelEditorTile>();

	public List<LevelEditorTile> lightTiles = new List<LevelEditorTile>();

	public List<LevelEditorTile> patrolPointTiles = new List<LevelEditorTile>();

	public List<LevelEditorTile> itemTiles = new List<LevelEditorTile>();

	public List<LevelEditorTile> chunkTiles = new List<LevelEditorTile>();

	public List<LevelEditorTile> selectedTiles = new List<LevelEditorTile>();

	// Level mode: the level's size in chunk slots.
	public int levelWidth = 10;

	public int levelHeight = 10;

	// The next chunkID given to a chunk placed in a level.
	public int curChunkID;

	// The tile maps that show each layer, and the sprites each draws with.
	public tk2dTileMap tilemapWall;

	public tk2dTileMap tilemapFloor;

	public tk2dTileMap tilemapFloor2;

	public tk2dTileMap tilemapFloor3;

	public tk2dTileMap tilemapObject;

	public tk2dTileMap tilemapAgent;

	public tk2dTileMap tilemapLight;

	public tk2dTileMap tilemapPatrolPoint;

	public tk2dTileMap tilemapItem;

	public tk2dTileMap tilemapSelectionBox;

	public tk2dSpriteCollectionData spriteCollectionWalls;

	public tk2dSpriteCollectionData spriteCollectionFloors;

	public tk2dSpriteCollectionData spriteCollectionObjects;

	public tk2dSpriteCollectionData spriteCollectionAgents;

	public tk2dSpriteCollectionData spriteCollectionItems;

	public GameObject tilemapWallRenderData;

	public GameObject tilemapFloorRenderData;

	public GameObject tilemapFloor2RenderData;

	public GameObject tilemapFloor3RenderData;

	public GameObject tilemapObjectRenderData;

	public GameObject tilemapAgentRenderData;

	public GameObject tilemapLightRenderData;

	public GameObject tilemapPatrolPointRenderData;

	public GameObject tilemapItemRenderData;

	public GameObject tilemapBackgroundRenderData;

	public GameObject tilemapDividerRenderData;

	public GameObject tilemapSelectionBoxRenderData;

	// The chunk being edited.
	public string chunkName = "";

	public int chunkShape;

	public string chunkDescription = "";

	public string levelTitle = "";

	// Level mode: the chunk picked for placing, its shape, and the chunks the level uses.
	public int chunkShapelevelMode;

	public ChunkData loadedChunkData;

	public List<ChunkData> chunkDataLevelList = new List<ChunkData>();

	// The characters made in character creation (CloudData/Characters).
	public List<SaveCharacterData> customCharacterList = new List<SaveCharacterData>();

	// Level settings.
	public List<string> curLevelFeatures = new List<string>();

	public List<string> curLevelMutators = new List<string>();

	public string curLevelDisaster = "";

	public string curLevelMusic = "None";

	public string tempLevelMusic = "";

	public int curLevelDifficulty;

	public int curLevelTheme;

	public bool curRandomizeLevelContent;

	public bool curRandomizeQuests;

	public bool curAllowTeleport;

	// Campaign settings: the level stack (curStackNum is the slot being picked), the levels' data,
	// mutators, chunk packs and the four starting characters.
	public List<string> curLevelNameList = new List<string>();

	public int curStackNum;

	public List<LevelData> curLevelList = new List<LevelData>();

	public List<string> curCampaignMutatorList = new List<string>();

	public List<ChunkPackData> curChunkPackToCampaignList = new List<ChunkPackData>();

	public bool curUseOnlyChunkPacks;

	public string curCampaignCharacter = "";

	public string curCampaignCharacter2 = "";

	public string curCampaignCharacter3 = "";

	public string curCampaignCharacter4 = "";

	public SaveCharacterData curCustomCharacterData;

	public SaveCharacterData curCustomCharacterData2;

	public SaveCharacterData curCustomCharacterData3;

	public SaveCharacterData curCustomCharacterData4;

	// Chunk pack: the chunks in it.
	public List<ChunkData> curChunkPackList = new List<ChunkData>();

	// Workshop record of the campaign or pack.
	public PublishedFileId_t curPublishedFileID = PublishedFileId_t.Invalid;

	public string curPublishedFileName = "";

	public int curVersionNum;

	// The character a test run starts as.
	public string testingCharacter = "None";

	public SaveCharacterData testingCustomCharacterData;

	// Tile fields, by tab.
	public InputField tileNameWall;

	public InputField spawnChanceWall;

	public InputField ownedByIDWall;

	public InputField extraVarWall;

	public InputField multipleInChunkWall;

	public InputField tileNameFloor;

	public InputField spawnChanceFloor;

	public InputField ownedByIDFloor;

	public InputField extraVarFloor;

	public InputField multipleInChunkFloor;

	public InputField prisonFloor;

	public InputField layerFloor;

	public InputField directionFloor;

	public InputField tileNameObject;

	public InputField spawnChanceObject;

	public InputField importantObject;

	public InputField ownedByIDObject;

	public InputField extraVarObject;

	public InputField extraVarStringObject;

	public InputField extraVarString2Object;

	public InputField extraVarString3Object;

	public InputField oneOfEachSceneObject;

	public InputField directionObject;

	public InputField tileNameAgent;

	public InputField spawnChanceAgent;

	public InputField spawnChance2Agent;

	public InputField spawnChance3Agent;

	public InputField importantAgent;

	public InputField ownerIDAgent;

	public InputField extraVarAgent;

	public InputField extraVarStringAgent;

	public InputField extraVarString2Agent;

	public InputField extraVarString3Agent;

	public InputField extraVarString4Agent;

	public InputField defaultGoalAgent;

	public InputField protectsPropertyAgent;

	public InputField patrolNumAgent;

	public InputField directionAgent;

	public InputField scenarioChoiceAgent;

	public InputField scenarioChunkAgent;

	public InputField tileNameLight;

	public InputField spawnChanceLight;

	public InputField lightSizeLight;

	public InputField lightSizeMedXLight;

	public InputField lightSizeMedYLight;

	public InputField onlyFullLight;

	public InputField onlyMedLight;

	public InputField tileNamePatrolPoint;

	public InputField spawnChancePatrolPoint;

	public InputField patrolNumPatrolPoint;

	public InputField pointNumPatrolPoint;

	public InputField tileNameItem;

	public InputField spawnChanceItem;

	public InputField ownedByIDItem;

	public InputField objectCountItem;

	public InputField tileNameChunk;

	public InputField tileNameChunkSelect;

	public InputField rotationChunk;

	public InputField directionXChunk;

	public InputField directionYChunk;

	public InputField specificQuestChunk;

	// File fields.
	public InputField chunkNameField;

	public InputField levelTitleField;

	public InputField chunkDescriptionField;

	public InputField chunkSpecialTypeField;

	// The load menu: list, details panel and buttons.
	public GameObject loadMenu;

	public GameObject contentLoad;

	public ScrollerController scrollerControllerLoad;

	public Scrollbar scrollBarLoad;

	public List<ButtonData> buttonsDataLoad = new List<ButtonData>();

	public float numButtonsLoad;

	// The scroll position each list was left at, by GetScrollBarNum.
	public float[] loadScrollbarPosAll = new float[52];

	public Text detailsTextTitleLoad;

	public Text detailsTextDescriptionLoad;

	public Image detailsTextImageLoad;

	public Image detailsTextImageColor;

	public GameObject chunkPreviewImage;

	public GameObject chunkPreviewImageEditor;

	public GameObject loadMenuExtraButton;

	public GameObject loadMenuCancelButton;

	public Text loadInstructions;

	public bool loadingPrefab;

	// Dialogs and overlays.
	public GameObject yesNoSelection;

	public string yesNoType = "";

	public string yesNoInfo = "";

	public ButtonHelper yesNoButtonHelper;

	public bool recentYesNoChoice;

	public GameObject initialSelection;

	public GameObject notification;

	public Text notificationText;

	public string curNotificationType = "";

	public GameObject helpScreen;

	public Text helpScreenText;

	public Scrollbar scrollBarHelp;

	public GameObject longDescription;

	public string curLongDescriptionText = "";

	public GameObject extraBackground;

	public GameObject loadingBlocker;

	// The editor's drop-down menus along the top, closed by HideTopMenus.
	public List<GameObject> topMenus = new List<GameObject>();

	public Text lightingButtonText;

	public Text staticChunkDifficultyText;

	// Workshop upload.
	public GameObject workshopSubmission;

	public GameObject workshopSubmissionOverlay;

	public string workshopTitle = "";

	public string workshopDescription = "";

	public bool submittingWorkshopContent;

	// Quest markers over the level's chunks.
	public GameObject questSelectionBox;

	public List<GameObject> questSelectionBoxes = new List<GameObject>();

	// Mouse state.
	public GameObject chunkSelectionBox;

	public GameObject chunkSelectionBox2;

	public RectTransform squareSelect;

	public RectTransform squareSelect2;

	public Vector3 squareSelectStart;

	public Vector3 squareSelectEnd;

	public bool holdingLeftMouse;

	public bool holdingRightMouse;

	public bool overInterface;

	public bool clickedOverInterface;

	public bool usingSquare;

	public bool deselecting;

	public bool showingOneLayer;

	// Set while SetCheckbox changes a toggle, so CheckedCheckbox ignores that change.
	public bool autoToggling;

	public int previousMouseTileX;

	public int previousMouseTileY;

	public float previousMousePosX;

	public float previousMousePosY;
}
