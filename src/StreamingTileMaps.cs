/// <summary>
/// The tile maps a streamed section of the world is drawn on.
/// </summary>
public class StreamingTileMaps
{
	public tk2dTileMap tilemapWalls;

	public tk2dTileMap tilemapFloors;

	public tk2dTileMap tilemapFloors2;

	public tk2dTileMap tilemapFloors3;

	public tk2dTileMap tilemapFloors4;
}
