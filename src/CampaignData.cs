using System;
using System.Collections.Generic;
using Steamworks;

/// <summary>
/// A user-made campaign (saved with BinaryFormatter under Campaigns/): the ordered level names, the
/// level records, its mutators, chunk packs and starting characters.
/// </summary>
[Serializable]
public class CampaignData
{
	public string campaignName = "";

	public string campaignDescription = "";

	public int numLevels;

	// Level names in play order; level n of the run reads levelNameList[n - 1].
	public List<string> levelNameList = new List<string>();

	public List<LevelData> levelList = new List<LevelData>();

	public List<ChunkPackData> chunkPackToCampaignList = new List<ChunkPackData>();

	public bool useOnlyChunkPacks;

	public List<string> mutatorList = new List<string>();

	public string character = "";

	public string character2 = "";

	public string character3 = "";

	public string character4 = "";

	public SaveCharacterData customCharacterData;

	public SaveCharacterData customCharacterData2;

	public SaveCharacterData customCharacterData3;

	public SaveCharacterData customCharacterData4;

	public PublishedFileId_t publishedFileID = PublishedFileId_t.Invalid;

	public string publishedFileName = "";

	public int versionNum;
}
