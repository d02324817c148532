/*
 * Holds the chunk prefab and copies one SpawnerBasic into another field by field. Awake hands the
 * first ReadChunks it sees to the game controller.
 */
using UnityEngine;

/// <summary>
/// Turns chunk records into level pieces: chunkPrefab is the empty chunk object a ChunkData record
/// is instantiated into, and CopySpawnerData gives each level its own copy of a spawner record so
/// the chunk list is never changed by a build.
/// </summary>
public class ReadChunks : MonoBehaviour
{
	public GameObject chunkPrefab;

	private void Awake()
	{
		GameController gc = GameController.gameController;
		// Only the first ReadChunks to wake is registered, and later ones leave the existing
		// reference alone. If no GameController exists yet, nothing is stored.
		if (gc != null && gc.readChunks == null)
		{
			gc.readChunks = this;
		}
	}

	/// <summary>
	/// Every field is assigned by hand, so a field added to SpawnerBasic is not copied until it is
	/// listed here. Any field of reference type ends up pointing at the same object in both
	/// records.
	/// </summary>
	public void CopySpawnerData(SpawnerBasic from, SpawnerBasic to)
	{
		to.spawnerName = from.spawnerName;
		to.spawnerType = from.spawnerType;
		to.type = from.type;
		to.spawnerID = from.spawnerID;
		to.levelEditorSpawner = from.levelEditorSpawner;
		to.totalNum = from.totalNum;
		to.simplePosX = from.simplePosX;
		to.simplePosY = from.simplePosY;
		to.myPosX = from.myPosX;
		to.myPosY = from.myPosY;
		to.myScaleX = from.myScaleX;
		to.myScaleY = from.myScaleY;
		to.leftPos = from.leftPos;
		to.rightPos = from.rightPos;
		to.topPos = from.topPos;
		to.bottomPos = from.bottomPos;
		to.spawnChance = from.spawnChance;
		to.spawnChance2 = from.spawnChance2;
		to.spawnChance3 = from.spawnChance3;
		to.important = from.important;
		to.ownerID = from.ownerID;
		to.ownedByID = from.ownedByID;
		to.extraVar = from.extraVar;
		to.extraVarString = from.extraVarString;
		to.extraVarString2 = from.extraVarString2;
		to.extraVarString3 = from.extraVarString3;
		to.extraVarString4 = from.extraVarString4;
		to.multipleInChunk = from.multipleInChunk;
		to.prison = from.prison;
		to.floorLayer = from.floorLayer;
		to.protectsProperty = from.protectsProperty;
		to.patrolNum = from.patrolNum;
		to.pointNum = from.pointNum;
		to.itemCount = from.itemCount;
		to.oneOfEachScene = from.oneOfEachScene;
		to.direction = from.direction;
		to.defaultGoal = from.defaultGoal;
		to.lightSize = from.lightSize;
		to.lightSizeMedX = from.lightSizeMedX;
		to.lightSizeMedY = from.lightSizeMedY;
		to.onlyFull = from.onlyFull;
		to.onlyMed = from.onlyMed;
		to.scenarioChoice = from.scenarioChoice;
		to.scenarioChunk = from.scenarioChunk;
		to.skipRotations = from.skipRotations;
		to.chunkN = from.chunkN;
		to.chunkS = from.chunkS;
		to.chunkE = from.chunkE;
		to.chunkW = from.chunkW;
		to.chunkNE = from.chunkNE;
		to.chunkNW = from.chunkNW;
		to.chunkSE = from.chunkSE;
		to.chunkSW = from.chunkSW;
		// These two are reset instead of copied, so the copy always starts with startingChunk 0
		// and not spawned, whatever from holds.
		to.startingChunk = 0;
		to.spawned = false;
	}
}
