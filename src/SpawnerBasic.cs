using System;

/// <summary>
/// A spawner as data (basic spawns, user-made chunks): what to spawn and where inside its chunk,
/// with the same settings a Spawner marker carries. Positions are in chunk pixels (64 per tile,
/// 0 at the chunk centre); the scale is the covered area in tiles.
/// </summary>
[Serializable]
public class SpawnerBasic
{
	public string spawnerName = "";

	// "Wall", "Floor", "Light", "Item", "Object", "Agent", "PatrolPoint" ...
	public string spawnerType = "";

	public string type = "";

	public int spawnerID;

	public bool levelEditorSpawner;

	public int totalNum;

	public float simplePosX;

	public float simplePosY;

	public float myPosX;

	public float myPosY;

	public float myScaleX = 1f;

	public float myScaleY = 1f;

	public int leftPos;

	public int rightPos;

	public int topPos;

	public int bottomPos;

	// Percent chances to spawn, for level difficulty 1, 2 and 3 (0 means always).
	public int spawnChance;

	public int spawnChance2;

	public int spawnChance3;

	public bool important;

	public int ownerID;

	public int ownedByID;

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

	public int itemCount;

	public string oneOfEachScene = "";

	public string direction = "";

	public string defaultGoal = "";

	public int lightSize;

	public int lightSizeMedX;

	public int lightSizeMedY;

	public bool onlyFull;

	public bool onlyMed;

	public string scenarioChoice = "";

	public string scenarioChunk = "";

	// Filled in while the level is built.
	public int startingChunk;

	public bool spawned;

	public bool skipRotations;

	// Border walls: the sides and corners of the chunk that keep a solid edge on pit levels.
	public bool chunkN;

	public bool chunkS;

	public bool chunkE;

	public bool chunkW;

	public bool chunkNE;

	public bool chunkNW;

	public bool chunkSE;

	public bool chunkSW;
}
