using UnityEngine;

/// <summary>
/// The chunks levels are built from (chunk space is in pixels: a tile is 64, a 1x1 chunk 1024
/// across, and the level scales chunks by 0.01). The generated floors are made of chunk records
/// (basic spawns): a walled room with a gap in each side and an open yard, whose spawner records
/// each cover some tiles around a spot. The home base (a 4x4 block of cells) and the tutorial level
/// (one room) are prefabs of spawner markers: a one-tile quad scaled to the tiles it fills, named
/// after its floor material, and the people in them, named after their kind.
/// </summary>
public static class ChunkPrefabs
{
	private const float Tile = 64f;

	public static void Fill(ChunkLoad chunkLoad)
	{
		chunkLoad.homeBase = Block("HomeBase", 4, HomeBase);
		chunkLoad.tutorialLevel = Block("Tutorial", 1);
		// The tutorial's people: the shopkeeper to buy from, the resistance leader to tranquilize
		// and the soldier who ends it.
		Person(chunkLoad.tutorialLevel, "Shopkeeper", -4f * Tile, 4f * Tile, 0);
		Person(chunkLoad.tutorialLevel, "ResistanceLeader", 4f * Tile, 4f * Tile, 0);
		Person(chunkLoad.tutorialLevel, "Soldier", 2f * Tile, -4f * Tile, 0);
		// The money the shopkeeper's hacking tool costs, beside where the player comes in.
		Marker<SpawnerItem>(chunkLoad.tutorialLevel.transform, "Money", -2f * Tile, -6f * Tile, 1, 1).itemCount = 60;
		// The tranquilizer for the leader.
		Marker<SpawnerItem>(chunkLoad.tutorialLevel.transform, "Tranquilizer", -2f * Tile, -4f * Tile, 1, 1).itemCount = 10;
		// Where the player comes in.
		GameObject start = Build.Obj("StartingPoint", chunkLoad.tutorialLevel.transform);
		start.transform.localPosition = new Vector3(0f, -6f * Tile, 0f);
		start.AddComponent<StartingPoint>();
	}

	/// <summary>
	/// The game's chunk records, held by the scene's ChunkLoadBasic.
	/// </summary>
	public static void FillRecords(ChunkLoadBasic chunkLoadBasic)
	{
		ChunkData room = Room("Room", "Normal", "Normal");
		// A lamp in the middle of the room.
		room.spawnerList.Add(Record("Light", "WhiteLight", 0f, 0f, 1, 1));
		room.spawnerList[room.spawnerList.Count - 1].lightSize = 3;
		// A doctor stands in the middle, a shopkeeper in a corner; a bed, seats, a cash machine, a
		// DJ's turntables and a lamp stand by the walls, a camera and an alarm button watch the room,
		// gas can come in through a vent, and a floor switch works a trap door.
		Records(room, "Agent", "Doctor", 0f, 0f, "Shopkeeper", -3f, 3f);
		Records(room, "Object", "Bed", -6.5f, -6.5f, "Chair", -4.5f, -6.5f, "BarStool", -2.5f, -6.5f, "ATMMachine", -4.5f, 6.5f,
			"AlarmButton", -6.5f, 3.5f, "GasVent", 3.5f, 6.5f, "SecurityCam", 6.5f, 6.5f, "LightObject", 6.5f, -3.5f, "Turntables", 5.5f, -5.5f,
			"TrapDoor", 3.5f, -3.5f, "SwitchFloor", 5.5f, -3.5f);
		// Someone dropped some money by the shop.
		room.spawnerList.Add(Record("Item", "Money", -2f * Tile, 4f * Tile, 1, 1));
		room.spawnerList[room.spawnerList.Count - 1].itemCount = 100;
		chunkLoadBasic.chunkListBasic.Add(room);
		ChunkData yard = Room("Yard", "DirtFloor", null);
		// A gangster for hire (in the middle), a thief who picks locks for pay and a cop who takes
		// bribes hang about the yard, by a bush, a police box and a flame pit's grate; someone left a
		// snack in a corner of it, and some money by the thief.
		Records(yard, "Agent", "Gangbanger", 0f, 0f, "Cop", -4f, -4f, "Thief", -4f, 4f);
		Records(yard, "Object", "Bush", -5.5f, 5.5f, "PoliceBox", 5.5f, -5.5f);
		Records(yard, "Floor", "FlamePit", 5.5f, 2.5f);
		yard.spawnerList.Add(Record("Item", "Banana", 4f * Tile, 4f * Tile, 1, 1));
		yard.spawnerList[yard.spawnerList.Count - 1].itemCount = 2;
		yard.spawnerList.Add(Record("Item", "Money", -2f * Tile, 4f * Tile, 1, 1));
		yard.spawnerList[yard.spawnerList.Count - 1].itemCount = 100;
		chunkLoadBasic.chunkListBasic.Add(yard);
		// An arena: the athlete who signs fighters up, by the event trigger floor that keeps the
		// fights' state.
		ChunkData arena = Room("Arena", "Normal", "Normal");
		Records(arena, "Agent", "Athlete", 0f, 0f);
		Records(arena, "Object",
			"EventTriggerFloor", 0.5f, -2.5f);
		chunkLoadBasic.chunkListBasic.Add(arena);
		// The mayor's office: the clerk who takes candidates, and the two event trigger floors of the
		// election (where the mayor and the clerk give its results).
		ChunkData office = Room("MayorOffice", "Normal", "Normal");
		Records(office, "Agent", "Clerk", 0f, 0f);
		Records(office, "Object",
			"EventTriggerFloor", -2.5f, -2.5f,
			"EventTriggerFloor", 2.5f, -2.5f);
		office.spawnerList[office.spawnerList.Count - 2].extraVarString = "MayorElectionResultsPosition";
		office.spawnerList[office.spawnerList.Count - 1].extraVarString = "ClerkElectionResultsPosition";
		chunkLoadBasic.chunkListBasic.Add(office);
		// The mayor at home, on the last floor only.
		ChunkData mayorHouse = Room("MayorHouse", "Normal", "Normal");
		Records(mayorHouse, "Agent", "Mayor", 0f, 0f);
		chunkLoadBasic.chunkListBasic.Add(mayorHouse);
	}

	/// <summary>
	/// The empty chunk a chunk record (basic spawns) is made into.
	/// </summary>
	public static GameObject Empty()
	{
		GameObject chunk = EngineHost.CreatePrefab("Chunk");
		chunk.AddComponent<Chunk>();
		return chunk;
	}

	/// <summary>
	/// A 1x1 chunk record: floor over all of it and, when wallName is set, walls along its sides
	/// with a door in a one-tile gap near the middle of each. The east door is locked (the level
	/// editor's LockedNormal), and its key lies in a corner of the room.
	/// </summary>
	private static ChunkData Room(string name, string floorName, string wallName)
	{
		ChunkData chunk = new ChunkData { chunkName = name, description = name };
		chunk.spawnerList.Add(Record("Floor", floorName, 0f, 0f, 16, 16));
		if (wallName != null)
		{
			float edge = 7.5f * Tile;
			float door = 0.5f * Tile;
			foreach (float side in new float[] { -edge, edge })
			{
				chunk.spawnerList.Add(Record("Wall", wallName, -4f * Tile, side, 8, 1));
				chunk.spawnerList.Add(Record("Wall", wallName, 4.5f * Tile, side, 7, 1));
				chunk.spawnerList.Add(Record("Wall", wallName, side, -4f * Tile, 1, 8));
				chunk.spawnerList.Add(Record("Wall", wallName, side, 4.5f * Tile, 1, 7));
				chunk.spawnerList.Add(Record("Object", "Door", door, side, 1, 1));
				chunk.spawnerList.Add(Record("Object", "Door", side, door, 1, 1));
				chunk.spawnerList[chunk.spawnerList.Count - 1].extraVar = side > 0f ? 8 : 0;
			}
			chunk.spawnerList.Add(Record("Item", "Key", -6f * Tile, 6f * Tile, 1, 1));
		}
		return chunk;
	}

	/// <summary>
	/// One-tile records of a type: name, x, y (in tiles from the chunk's middle; a tile's middle
	/// is at a half), and so on.
	/// </summary>
	private static void Records(ChunkData chunk, string type, params object[] namesAndTiles)
	{
		for (int i = 0; i < namesAndTiles.Length; i += 3)
		{
			chunk.spawnerList.Add(Record(type, (string)namesAndTiles[i], (float)namesAndTiles[i + 1] * Tile, (float)namesAndTiles[i + 2] * Tile, 1, 1));
		}
	}

	/// <summary>
	/// A spawner record covering widthTiles x heightTiles around (x, y), in chunk pixels.
	/// </summary>
	private static SpawnerBasic Record(string type, string name, float x, float y, int widthTiles, int heightTiles)
	{
		return new SpawnerBasic { spawnerType = type, spawnerName = name, myPosX = x, myPosY = y, myScaleX = widthTiles, myScaleY = heightTiles };
	}

	/// <summary>
	/// The home base's people, one of each kind AgentInteractions serves there, standing in two rows
	/// above and below where the players start (chunk pixels (64, 64)); the augmentation booth to their
	/// left and, three tiles to their right, the elevator to the floors.
	/// </summary>
	private static void HomeBase(Transform chunk)
	{
		string[] people = { "Gangbanger", "Soldier", "Hacker", "Doctor", "Thief", "Scientist", "Athlete", "Gorilla",
			"Vampire", "ShapeShifter", "WerewolfB", "Zombie", "ResistanceLeader", "GangbangerB", "Musician", "Hobo" };
		for (int i = 0; i < people.Length; i++)
		{
			Spawner person = Marker<Spawner>(chunk, people[i], (i % 8 * 2 - 7) * Tile, (i < 8 ? 5f : -4f) * Tile, 1, 1);
			person.spawnerType = "Agent";
			person.defaultGoal = "Idle";
			// The leader's home-base line, with the offer of the tutorial.
			person.extraVar = people[i] == "ResistanceLeader" ? 3 : 0;
		}
		Marker<Spawner>(chunk, "AugmentationBooth", -3f * Tile, Tile, 1, 1).spawnerType = "Object";
		Marker<Spawner>(chunk, "Elevator", 4f * Tile, Tile, 1, 1).spawnerType = "Object";
	}

	/// <summary>
	/// A static level of cells x cells chunks, floored all over, with what content puts in it.
	/// </summary>
	private static GameObject Block(string name, int cells, System.Action<Transform> content = null)
	{
		GameObject chunk = EngineHost.CreatePrefab(name);
		chunk.AddComponent<Chunk>().description = name;
		Marker<SpawnerFloor>(chunk.transform, "Normal", 0f, 0f, 16 * cells, 16 * cells);
		content?.Invoke(chunk.transform);
		Build.Deserialize(chunk);
		return chunk;
	}

	/// <summary>
	/// A marker in a static level for an agent of that kind at (x, y), in chunk pixels.
	/// </summary>
	private static void Person(GameObject chunk, string agentName, float x, float y, int extraVar)
	{
		Spawner marker = Marker<Spawner>(chunk.transform, agentName, x, y, 1, 1);
		marker.spawnerType = "Agent";
		marker.extraVar = extraVar;
	}

	/// <summary>
	/// A spawner marker covering widthTiles x heightTiles around (x, y), in chunk pixels.
	/// </summary>
	private static T Marker<T>(Transform chunk, string name, float x, float y, int widthTiles, int heightTiles) where T : Spawner
	{
		GameObject marker = Build.Obj(name, chunk);
		marker.transform.localPosition = new Vector3(x, y, 0f);
		marker.transform.localScale = new Vector3(widthTiles, heightTiles, 1f);
		marker.AddComponent<MeshRenderer>().localBounds = new Bounds(Vector3.zero, new Vector3(Tile, Tile, 0f));
		return marker.AddComponent<T>();
	}
}
