using System;
using System.Collections.Generic;
using Steamworks;

/// <summary>
/// A named pack of user-made chunks (saved with BinaryFormatter under ChunkPacks/).
/// </summary>
[Serializable]
public class ChunkPackData
{
	public string chunkPackName = "";

	public string chunkPackDescription = "";

	public List<ChunkData> chunkList = new List<ChunkData>();

	public PublishedFileId_t publishedFileID = PublishedFileId_t.Invalid;

	public string publishedFileName = "";

	public int versionNum;
}
