using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A chunk of the level: a 16x16-tile block (or 1x2 / 2x2 blocks of those) whose spawners build the
/// walls, floors, lights, objects and agents. Chunk prefabs carry it on their root; basic chunks
/// get it from a ChunkData record.
/// </summary>
public class Chunk : MonoBehaviour
{
	public int chunkID;

	// Cell of the level grid (mapChunkArray) the chunk sits in.
	public int chunkX;

	public int chunkY;

	// Below 5 is 1x1, 5 is 1x2 (long), 6 is 2x2 (big).
	public int shape;

	// What the chunk is ("Hideout", "Mall", "Factory", ...).
	public string description = "";

	public string functionType = "";

	public int sector;

	public bool userCreated;

	public List<SpawnerBasic> spawnerList = new List<SpawnerBasic>();

	public List<SaveCharacterData> customCharacterList = new List<SaveCharacterData>();

	// Orientation the chunk was placed with: rotated 90 degrees, mirrored on X / Y.
	public int chunkRotate;

	public string chunkDirX = "Normal";

	public string chunkDirY = "Normal";

	// The quest given at the end of the chunk's quest chain, if any.
	public Quest finalQuest;

	// Streaming world: the chunk's position in the world grid and whether it spawned before.
	public Vector2 worldChunkPos;

	public bool spawnedOnce;
}
