using UnityEngine;

/// <summary>
/// Runs spawner records (basic spawns): works out the record's world position and size from its
/// chunk, checks its spawn chance and hands it to the matching Basic* spawner (walls, floors,
/// lights, items, agents) or spawns the object or patrol point itself.
/// </summary>
public class BasicSpawn : MonoBehaviour
{
	public GameController gc;

	public BasicWall basicWall;

	public BasicFloor basicFloor;

	public BasicLight basicLight;

	public BasicItem basicItem;

	public BasicAgent basicAgent;

	private void Awake()
	{
		gc = GameController.gameController;
		if (gc != null && gc.basicSpawn == null)
		{
			gc.basicSpawn = this;
		}
		FindSpawners();
	}

	private void FindSpawners()
	{
		if (basicWall == null)
		{
			basicWall = GetComponent<BasicWall>();
		}
		if (basicFloor == null)
		{
			basicFloor = GetComponent<BasicFloor>();
		}
		if (basicLight == null)
		{
			basicLight = GetComponent<BasicLight>();
		}
		if (basicItem == null)
		{
			basicItem = GetComponent<BasicItem>();
		}
		if (basicAgent == null)
		{
			basicAgent = GetComponent<BasicAgent>();
		}
	}

	public void DetermineSpawnType(SpawnerBasic spawner, Chunk chunk)
	{
		gc = GameController.gameController;
		FindSpawners();
		if (spawner.spawned)
		{
			return;
		}
		// Difficulty tiers: floors 1-5, 6-10 and 11 on. A spawner for a higher tier does not spawn
		// below it; a tier's own chance (when set) replaces the main one.
		int floor = gc.sessionDataBig.curLevel;
		int tier = (floor >= 11) ? 3 : ((floor >= 6) ? 2 : 1);
		bool tooEarly = (spawner.scenarioChoice == "ScenarioDifficulty2" && tier < 2) || (spawner.scenarioChoice == "ScenarioDifficulty3" && tier < 3);
		int chance = spawner.spawnChance;
		if (tier == 3 && spawner.spawnChance3 != 0)
		{
			chance = spawner.spawnChance3;
		}
		else if (tier >= 2 && spawner.spawnChance2 != 0)
		{
			chance = spawner.spawnChance2;
		}
		if (tooEarly || (chance != 0 && chance < 100 && !gc.percentChance(chance)))
		{
			spawner.spawned = true;
			return;
		}
		// Record positions are chunk pixels around the chunk centre; the chunk object (scaled
		// 0.01, maybe rotated or mirrored) turns them into world units.
		Vector3 worldPos = chunk.transform.TransformPoint(new Vector3(spawner.myPosX, spawner.myPosY, 0f));
		Vector2 myPos = new Vector2(worldPos.x, worldPos.y);
		Vector2 myScale = new Vector2(spawner.myScaleX, spawner.myScaleY);
		if (chunk.chunkRotate == 1)
		{
			myScale = new Vector2(spawner.myScaleY, spawner.myScaleX);
		}
		string spawnName = spawner.spawnerName;
		// A record named after a random group spawns one of the group.
		if ((spawner.spawnerType == "Agent" || spawner.spawnerType == "Object" || spawner.spawnerType == "Item") && gc.rnd.randomListTable.ContainsKey(spawnName))
		{
			spawnName = gc.rnd.RandomSelect(spawnName, spawner.spawnerType);
		}
		switch (spawner.spawnerType)
		{
		case "Wall":
			basicWall.GetInfo();
			basicWall.Spawn(spawner, spawnName, myPos, myScale, chunk);
			break;
		case "Floor":
			basicFloor.GetInfo();
			basicFloor.Spawn(spawner, spawnName, myPos, myScale, chunk);
			break;
		case "Light":
			basicLight.GetInfo();
			basicLight.Spawn(spawner, spawnName, myPos, myScale, chunk);
			break;
		case "Item":
			basicItem.GetInfo();
			basicItem.Spawn(spawner, spawnName, myPos, myScale, chunk);
			break;
		case "Agent":
			basicAgent.GetInfo();
			basicAgent.Spawn(spawner, spawnName, myPos, myScale, chunk);
			break;
		case "Object":
			SpawnObject(spawner, spawnName, myPos, chunk);
			break;
		case "PatrolPoint":
			GameObject patrolPointObject = new GameObject("PatrolPoint");
			patrolPointObject.transform.position = new Vector3(myPos.x, myPos.y, 0f);
			patrolPointObject.AddComponent<PatrolPoint>();
			spawner.spawned = true;
			break;
		default:
			spawner.spawned = true;
			break;
		}
	}

	private void SpawnObject(SpawnerBasic spawner, string objectName, Vector2 myPos, Chunk chunk)
	{
		spawner.spawned = true;
		if (!gc.serverPlayer && gc.levelType != "HomeBase")
		{
			return;
		}
		if (!gc.gameResources.objectPrefabDic.ContainsKey(objectName))
		{
			Debug.LogError("No object prefab for spawner: " + objectName);
			return;
		}
		string objectDirection = spawner.direction;
		if (objectDirection == null || objectDirection.Length != 1)
		{
			objectDirection = "";
		}
		ObjectReal objectReal = gc.spawnerMain.spawnObjectReal(new Vector3(myPos.x, myPos.y, 0f), null, objectName, objectDirection);
		objectReal.startingChunk = spawner.startingChunk;
		objectReal.startingChunkReal = chunk;
		objectReal.hasStartingChunkReal = chunk != null;
		objectReal.owner = spawner.ownedByID;
		objectReal.prisonObject = spawner.prison;
		objectReal.extraVar = spawner.extraVar;
		// An event trigger floor's kind (the election's "MayorElectionResultsPosition" ...) is the
		// record's text.
		if (objectReal is EventTriggerFloor eventTriggerFloor)
		{
			eventTriggerFloor.triggerType = spawner.extraVarString;
		}
	}
}
