using UnityEngine;

/// <summary>
/// The chunks levels are built from, as prefabs of spawner markers (chunk space is in pixels:
/// a tile is 64, a 1x1 chunk 1024 across, and the level scales chunks by 0.01). A marker is a
/// one-tile quad scaled to the tiles it fills; its name is the floor or wall material. Plainest
/// working set: a walled room with a gap in each side, an open yard, the home base (a 4x4 block
/// of cells) and the tutorial level (one room).
/// </summary>
public static class ChunkPrefabs
{
	private const float Tile = 64f;

	public static void Fill(ChunkLoad chunkLoad)
	{
		GameObject room = Room("Room", "Normal", "Normal");
		// A lamp in the middle of the room.
		Build.Obj("WhiteLight", room.transform).AddComponent<SpawnerLight>().lightSize = 3;
		chunkLoad.chunkList.Add(room);
		GameObject yard = Room("Yard", "DirtFloor", null);
		// Someone lives in the yard, and left a snack in a corner of it.
		GameObject dweller = Build.Obj("SlumDweller", yard.transform);
		dweller.AddComponent<Spawner>().spawnerType = "Agent";
		GameObject snack = Build.Obj("Banana", yard.transform);
		snack.transform.localPosition = new Vector3(4f * Tile, 4f * Tile, 0f);
		snack.AddComponent<SpawnerItem>().itemCount = 2;
		chunkLoad.chunkList.Add(yard);
		chunkLoad.homeBase = Block("HomeBase", 4);
		chunkLoad.tutorialLevel = Block("Tutorial", 1);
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
	/// A 1x1 chunk: floor over all of it and, when wallName is set, walls along its sides with a
	/// four-tile way through the middle of each.
	/// </summary>
	private static GameObject Room(string name, string floorName, string wallName)
	{
		GameObject chunk = EngineHost.CreatePrefab(name);
		chunk.AddComponent<Chunk>().description = name;
		Marker<SpawnerFloor>(chunk.transform, floorName, 0f, 0f, 16, 16);
		if (wallName != null)
		{
			float edge = 7.5f * Tile;
			float segment = 5f * Tile;
			foreach (float side in new float[] { -edge, edge })
			{
				Marker<SpawnerWall>(chunk.transform, wallName, -segment, side, 6, 1);
				Marker<SpawnerWall>(chunk.transform, wallName, segment, side, 6, 1);
				Marker<SpawnerWall>(chunk.transform, wallName, side, -segment, 1, 6);
				Marker<SpawnerWall>(chunk.transform, wallName, side, segment, 1, 6);
			}
		}
		Build.Deserialize(chunk);
		return chunk;
	}

	/// <summary>
	/// A static level of cells x cells chunks, floored all over.
	/// </summary>
	private static GameObject Block(string name, int cells)
	{
		GameObject chunk = EngineHost.CreatePrefab(name);
		chunk.AddComponent<Chunk>().description = name;
		Marker<SpawnerFloor>(chunk.transform, "Normal", 0f, 0f, 16 * cells, 16 * cells);
		Build.Deserialize(chunk);
		return chunk;
	}

	/// <summary>
	/// A spawner marker covering widthTiles x heightTiles around (x, y), in chunk pixels.
	/// </summary>
	private static void Marker<T>(Transform chunk, string name, float x, float y, int widthTiles, int heightTiles) where T : Spawner
	{
		GameObject marker = Build.Obj(name, chunk);
		marker.transform.localPosition = new Vector3(x, y, 0f);
		marker.transform.localScale = new Vector3(widthTiles, heightTiles, 1f);
		marker.AddComponent<MeshRenderer>().localBounds = new Bounds(Vector3.zero, new Vector3(Tile, Tile, 0f));
		marker.AddComponent<T>();
	}
}
