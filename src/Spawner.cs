using System.Collections;
using UnityEngine;

/// <summary>
/// Base of the spawner markers inside chunk prefabs. A marker registers itself with the level
/// loader when it wakes up; the loader later calls DetermineSpawnType, which checks the marker's
/// spawn chance and spawns what the marker is named after (walls, floors, lights and items through
/// the derived classes, agents and objects here), then the marker goes away.
/// </summary>
public class Spawner : MonoBehaviour
{
	public GameController gc;

	public LoadLevel loadLevel;

	public TileInfo tileInfo;

	public tk2dTileMap tilemapWalls;

	public tk2dTileMap tilemapFloors;

	public tk2dTileMap tilemapFloors2;

	public tk2dTileMap tilemapFloors3;

	public tk2dTileMap tilemapFloors4;

	// "Wall", "Floor", "Light", "Item", "Object", "Agent" ...
	public string spawnerType = "";

	// What the marker spawns; the marker's own name is used when this is empty.
	public string type = "";

	public bool spawned;

	public int startingChunk;

	public string scenarioChunk = "";

	public string scenarioChoice = "";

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

	public string defaultGoal = "";

	// Set when the chunk's rotation and mirroring must not turn what this marker spawns.
	public bool skipRotations;

	protected virtual void Awake()
	{
		gc = GameController.gameController;
		loadLevel = gc.loadLevel;
		tileInfo = gc.tileInfo;
		tilemapWalls = tileInfo.tilemapWalls;
		tilemapFloors = tileInfo.tilemapFloors;
		tilemapFloors2 = tileInfo.tilemapFloors2;
		tilemapFloors3 = tileInfo.tilemapFloors3;
		tilemapFloors4 = tileInfo.tilemapFloors4;
		if (!loadLevel.spawners.Contains(base.gameObject))
		{
			loadLevel.spawners.Add(base.gameObject);
		}
	}

	/// <summary>
	/// Spawns what this marker stands for, unless it already did or its chance for the current
	/// level difficulty fails.
	/// </summary>
	public void DetermineSpawnType()
	{
		if (spawned)
		{
			return;
		}
		// Difficulty tiers: floors 1-5, 6-10 and 11 on. A spawner for a higher tier does not spawn
		// below it; a tier's own chance (when set) replaces the main one.
		int floor = gc.sessionDataBig.curLevel;
		int tier = (floor >= 11) ? 3 : ((floor >= 6) ? 2 : 1);
		bool tooEarly = (scenarioChoice == "ScenarioDifficulty2" && tier < 2) || (scenarioChoice == "ScenarioDifficulty3" && tier < 3);
		int chance = spawnChance;
		if (tier == 3 && spawnChance3 != 0)
		{
			chance = spawnChance3;
		}
		else if (tier >= 2 && spawnChance2 != 0)
		{
			chance = spawnChance2;
		}
		if (tooEarly || (chance != 0 && chance < 100 && !gc.percentChance(chance)))
		{
			spawned = true;
			Object.Destroy(base.gameObject);
			return;
		}
		string spawnName = type;
		if (spawnName == "" || spawnName == null)
		{
			spawnName = base.name;
		}
		// A marker named after a random group spawns one of the group.
		if ((spawnerType == "Agent" || spawnerType == "Object" || spawnerType == "Item") && gc.rnd.randomListTable.ContainsKey(spawnName))
		{
			spawnName = gc.rnd.RandomSelect(spawnName, spawnerType);
		}
		spawn(spawnName);
	}

	/// <summary>
	/// Agents and objects are spawned here; the derived markers lay walls, floors, lights and items.
	/// </summary>
	public virtual void spawn(string spawnName)
	{
		Vector3 position = base.transform.position;
		if (spawnerType == "Agent")
		{
			Agent agent = gc.spawnerMain.SpawnAgent(new Vector3(position.x, position.y, 0f), null, spawnName);
			if (agent != null)
			{
				Chunk chunk = GetChunk();
				agent.startingChunk = startingChunk;
				agent.startingChunkReal = chunk;
				agent.hasStartingChunkReal = chunk != null;
				if (chunk != null)
				{
					agent.startingChunkRealDescription = chunk.description;
				}
				agent.startingPosition = position;
				agent.spawnedInChunk = true;
				// An owner ID of zero falls back to the owned-by ID.
				agent.ownerID = (ownedByID != 0 && ownerID == 0) ? ownedByID : ownerID;
				agent.extraVar = extraVar;
				agent.extraVarString = extraVarString;
				agent.extraVarString2 = extraVarString2;
				agent.extraVarString3 = extraVarString3;
				agent.extraVarString4 = extraVarString4;
				agent.scenarioChoice = scenarioChoice;
				agent.important = important;
				if (defaultGoal != "" && defaultGoal != null)
				{
					agent.SetDefaultGoal(defaultGoal);
				}
			}
		}
		else if (spawnerType == "Object" || spawnerType == "ObjectReal")
		{
			ObjectReal objectReal = gc.spawnerMain.spawnObjectReal(new Vector3(position.x, position.y, 0f), null, spawnName);
			if (objectReal != null)
			{
				Chunk chunk = GetChunk();
				objectReal.startingChunkReal = chunk;
				objectReal.hasStartingChunkReal = chunk != null;
				objectReal.startingChunk = startingChunk;
				objectReal.owner = ownedByID;
				objectReal.extraVar = extraVar;
			}
		}
		spawned = true;
		Object.Destroy(base.gameObject);
	}

	// The chunk the marker belongs to: its parent, or its grandparent under a Scenario.
	private Chunk GetChunk()
	{
		Transform parent = base.transform.parent;
		if (parent == null)
		{
			return null;
		}
		Chunk chunk = parent.GetComponent<Chunk>();
		if (chunk == null && parent.parent != null)
		{
			chunk = parent.parent.GetComponent<Chunk>();
		}
		return chunk;
	}
}
