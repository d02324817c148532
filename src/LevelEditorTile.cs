using System;

/// <summary>
/// One cell of the level editor's grid on one layer: what is placed there (tileName, empty when
/// nothing) and every setting the editor's fields write to it. tileType is the layer's plural name
/// ("Walls", "Floors", "Objects", "Agents", "Lights", "PatrolPoints", "Items", "Level"); posX/posY
/// is the cell and totalNum its row-major index in its layer's list. In the "Level" layer a cell is
/// one chunk slot, and the cells covered by one placed chunk share chunkID.
/// </summary>
public class LevelEditorTile
{
	public string tileName = "";

	public string tileType = "";

	public float posX;

	public float posY;

	public int totalNum;

	public bool tileFilled;

	// Set by the rectangle merge of SaveChunkData (0 = not yet in a group).
	public int groupNum;

	public int spawnChance;

	public int spawnChance2;

	public int spawnChance3;

	// Remembered while loading, so a "ScenarioDifficulty1" spawner keeps its main chance.
	public bool spawnDifficulty1;

	public int important;

	public int ownedByID;

	public int ownerID;

	public int extraVar;

	public string extraVarString = "";

	public string extraVarString2 = "";

	public string extraVarString3 = "";

	public string extraVarString4 = "";

	public int multipleInChunk;

	public int prison;

	public int floorLayer;

	public int protectsProperty;

	public int patrolNum;

	public int pointNum;

	public int objectCount;

	public string oneOfEachScene = "";

	public string direction = "";

	public string defaultGoal = "";

	public int lightSize;

	public int lightSizeMedX;

	public int lightSizeMedY;

	public int onlyFull;

	public int onlyMed;

	public string scenarioChunk = "";

	public string scenarioChoice = "";

	// Level layer: the placed chunk's settings.
	public int rotation;

	public int directionX;

	public int directionY;

	public string specificQuest = "";

	public int chunkID;

	public bool chunkMainTile;

	public int chunkShape;

	public string description = "";

	// The tile map that shows this layer and the sprites it draws with.
	public tk2dTileMap tileMap;

	public tk2dSpriteCollectionData spriteCollectionData;
}
