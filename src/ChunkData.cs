using System;
using System.Collections.Generic;

/// <summary>
/// A chunk as data (basic spawns and user-made chunks, saved with BinaryFormatter): its name,
/// shape (below 5 is 1x1, 5 is 1x2, 6 is 2x2), description, function type and the spawner records.
/// </summary>
[Serializable]
public class ChunkData
{
	public string chunkName = "";

	public int shape;

	public string description = "";

	public string functionType = "";

	public bool userCreated;

	public List<SpawnerBasic> spawnerList = new List<SpawnerBasic>();

	public List<SaveCharacterData> customCharacterList = new List<SaveCharacterData>();
}
