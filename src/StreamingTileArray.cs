using UnityEngine;

/// <summary>
/// A loaded section of the streaming world: the 16x16 tiles of one chunk (from startX, startY in
/// the tile grid), its position in the world grid and the tile maps it is drawn on.
/// </summary>
public class StreamingTileArray
{
	public Vector2 worldChunkPos;

	public int startX;

	public int startY;

	public int size = 16;

	public TileData[,] tileArray;

	public StreamingTileMaps streamingTileMaps;

	public Chunk chunk;

	public bool Contains(int x, int y)
	{
		return x >= startX && y >= startY && x < startX + size && y < startY + size;
	}
}
