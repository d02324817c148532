using System;

/// <summary>
/// A chunk slot of a level as saved in LevelData.chunkTiles: the placed chunk's name, the slot and
/// the settings the level editor gave it. The slots covered by one chunk share chunkID; the one at
/// its lower-left corner is the chunkMainTile.
/// </summary>
[Serializable]
public class LevelEditorTileChunk
{
	public string tileName = "";

	public int chunkID;

	public int rotation;

	public int directionX;

	public int directionY;

	public string specificQuest = "";

	public bool chunkMainTile;

	public int chunkShape;

	public string description = "";

	public float posX;

	public float posY;

	public bool tileFilled;
}
