using System;
using System.Collections.Generic;

/// <summary>
/// A user-made level (saved with BinaryFormatter under Levels/ or inside a campaign): the chunk
/// layout from the level editor, the chunks it uses and its settings.
/// </summary>
[Serializable]
public class LevelData
{
	public string levelName = "";

	public string levelTitle = "";

	public List<LevelEditorTileChunk> chunkTiles = new List<LevelEditorTileChunk>();

	public List<ChunkData> chunkList = new List<ChunkData>();

	public List<string> levelFeatures = new List<string>();

	public List<string> levelMutators = new List<string>();

	public string levelDisaster = "";

	public int levelDifficulty;

	public bool randomizeLevelContent;

	public bool randomizeQuests;

	public bool allowTeleport;

	public string levelMusic = "";

	public int levelTheme;
}
