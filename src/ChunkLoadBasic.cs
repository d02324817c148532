using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The chunks as data records: chunkListBasic (the game's chunks), chunkListBasic2 (chunks saved
/// from the level editor into the game's set) and chunkListBasicTemp (the chunk being tested from
/// the editor).
/// </summary>
public class ChunkLoadBasic : MonoBehaviour
{
	public List<ChunkData> chunkListBasic = new List<ChunkData>();

	public List<ChunkData> chunkListBasic2 = new List<ChunkData>();

	public List<ChunkData> chunkListBasicTemp = new List<ChunkData>();
}
