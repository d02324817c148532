/*
 * Turns a wall spawner's rectangular renderer bounds into wall tiles on the wall tilemap, one per
 * 0.64-unit grid cell. It picks tile and material offsets from the wall kind and the level theme,
 * and fills the shared tile data for each cell. On hole levels, border walls can become hole floor
 * instead, and CreateHole places hole objects whose colliders are trimmed by the eight direction
 * flags. Whether spawn places tiles, skips, or hits the grid limit, it ends by starting
 * WaitToDestroy, which removes the spawner once level setup has moved on.
 */
using System.Collections;
using UnityEngine;

public class SpawnerWall : Spawner
{
	/// <summary>
	/// Direction flags read only on hole levels. In the starting chunk they choose which perimeter
	/// tiles of a border wall stay solid, and they trim the hole colliders made after the tile
	/// pass.
	/// </summary>
	public bool chunkN;

	public bool chunkS;

	public bool chunkE;

	public bool chunkW;

	public bool chunkNE;

	public bool chunkNW;

	public bool chunkSE;

	public bool chunkSW;

	protected override void Awake()
	{
		base.Awake();
		spawnerType = "Wall";
	}

	/// <summary>
	/// Polls each frame until the level loader reports startedSetupMore, then destroys the spawner
	/// object, so the spawner outlives spawn until that stage of setup.
	/// </summary>
	private IEnumerator WaitToDestroy()
	{
		while (!gc.loadLevel.startedSetupMore)
		{
			yield return null;
		}
		Object.Destroy(base.gameObject);
	}

	/// <summary>
	/// Needs a Renderer on this object, because its world bounds define the wall rectangle.
	/// </summary>
	public override void spawn(string wallName)
	{
		bool shouldSpawn = true;
		// With extraVar 1, the wall is skipped half the time, but the spawner is still queued for
		// destruction at the end.
		if (extraVar == 1 && gc.percentChance(50))
		{
			shouldSpawn = false;
		}
		if (shouldSpawn)
		{
			Renderer wallRenderer = base.transform.gameObject.GetComponent<Renderer>();
			float minX = wallRenderer.bounds.min.x;
			float maxX = wallRenderer.bounds.max.x;
			float minY = wallRenderer.bounds.min.y;
			float maxY = wallRenderer.bounds.max.y;
			int tileX;
			int tileY;
			int column = 0;
			int row = 0;
			float width = maxX - minX;
			float height = maxY - minY;
			// Tile counts along each axis, used to spot the first and last column and row. For
			// example, bounds 1.92 wide give RoundToInt(3.0) = 3 columns, with indices 0 to 2.
			int tilesWide = Mathf.RoundToInt(width / 0.64f);
			int tilesHigh = Mathf.RoundToInt(height / 0.64f);
			bool wallEdges = true;
			// Steps through tile centres, starting half a tile (0.32) inside the edge and moving
			// one tile each time, so a 1.92-wide wall visits minX+0.32, +0.96 and +1.60. row
			// advances with y in the inner loop header, and column advances after each column,
			// when row is reset.
			for (float x = minX + 0.32f; x < maxX; x += 0.64f)
			{
				for (float y = minY + 0.32f; y < maxY; row++, y += 0.64f)
				{
					bool edgeTile = false;
					// In the starting chunk of a hole level, a perimeter tile counts as an edge
					// only on the sides whose direction flag is set, and corner tiles also count
					// through the diagonal flags.
					if (gc.holeLevel && startingChunk == 0)
					{
						if (column == tilesWide - 1 && chunkE)
						{
							edgeTile = true;
						}
						if (column == 0 && chunkW)
						{
							edgeTile = true;
						}
						if (row == tilesHigh - 1 && chunkN)
						{
							edgeTile = true;
						}
						if (row == 0 && chunkS)
						{
							edgeTile = true;
						}
						if (column == tilesWide - 1 && row == tilesHigh - 1 && chunkNE)
						{
							edgeTile = true;
						}
						if (column == 0 && row == tilesHigh - 1 && chunkNW)
						{
							edgeTile = true;
						}
						if (column == tilesWide - 1 && row == 0 && chunkSE)
						{
							edgeTile = true;
						}
						if (column == 0 && row == 0 && chunkSW)
						{
							edgeTile = true;
						}
					}
					else if (gc.holeLevel)
					{
						// In the other chunks of a hole level, every perimeter tile is an edge.
						if (column == tilesWide - 1)
						{
							edgeTile = true;
						}
						if (column == 0)
						{
							edgeTile = true;
						}
						if (row == tilesHigh - 1)
						{
							edgeTile = true;
						}
						if (row == 0)
						{
							edgeTile = true;
						}
					}
					// Snaps the stepped coordinates to hundredths so that repeated float additions
					// of 0.64 map to the intended tile; this also writes back into the loop
					// variables.
					x = Mathf.Round(x * 100f) / 100f;
					y = Mathf.Round(y * 100f) / 100f;
					tilemapWalls.GetTileAtPosition(new Vector2(x, y), out tileX, out tileY);
					// Past index 159 on either axis the wall leaves the tile grid. It logs, marks
					// itself spawned and schedules its destruction, and tiles already written in
					// earlier iterations are kept.
					if (tileX > 159 || tileY > 159)
					{
						Debug.LogError(this + " (Wall) out of bounds in " + base.transform.parent.GetComponent<Chunk>());
						spawned = true;
						StartCoroutine(WaitToDestroy());
						return;
					}
					int wallOffset = 0;
					int wallOffsetTop = 0;
					// Per-cell record filled by the branches below. The tilemap call takes only
					// wallOffset, while the top offset is stored on the tile data here.
					TileData tile = tileInfo.tileArray[tileX, tileY];
					switch (wallName)
					{
					case "Normal":
						// Per-theme offsets for levelTheme 0 to 5; any other theme value leaves
						// both at 0.
						switch (gc.levelTheme)
						{
						case 0:
							wallOffset = 0;
							wallOffsetTop = 0;
							break;
						case 1:
							wallOffset = 116;
							wallOffsetTop = 259;
							break;
						case 2:
							wallOffset = 148;
							wallOffsetTop = 329;
							break;
						case 3:
							wallOffset = 156;
							wallOffsetTop = 399;
							break;
						case 4:
							wallOffset = 164;
							wallOffsetTop = 469;
							break;
						case 5:
							wallOffset = 292;
							wallOffsetTop = 1603;
							break;
						}
						tilemapWalls.SetTile(tileX, tileY, 0, wallOffset);
						tile.wallMaterialOffset = wallOffset;
						tile.wallMaterialOffsetTop = wallOffsetTop;
						tile.wallMaterial = wallMaterialType.Normal;
						break;
					case "Border":
						switch (gc.levelTheme)
						{
						case 0:
							wallOffset = 72;
							wallOffsetTop = 140;
							break;
						case 1:
							wallOffset = 244;
							wallOffsetTop = 1015;
							break;
						case 2:
							wallOffset = 220;
							wallOffsetTop = 1085;
							break;
						case 3:
							wallOffset = 228;
							wallOffsetTop = 1155;
							break;
						case 4:
							wallOffset = 236;
							wallOffsetTop = 1225;
							break;
						case 5:
							wallOffset = 300;
							wallOffsetTop = 1673;
							break;
						}
						// On a hole level in the starting chunk, each non-edge border tile becomes
						// a hole floor tile instead of a wall, while edge tiles stay walls and get
						// an extra floor2 tile. Outside the starting chunk this test fails and
						// border tiles stay walls.
						if (gc.holeLevel && (!wallEdges || (!edgeTile && startingChunk == 0)))
						{
							int holeOffset = 192;
							tile.hole = true;
							tilemapFloors.SetTile(tileX, tileY, 0, 1);
							tile.floorMaterialOffset = holeOffset;
							tile.floorMaterial = floorMaterialType.Hole;
						}
						else
						{
							tilemapWalls.SetTile(tileX, tileY, 0, wallOffset);
							tile.wallMaterialOffset = wallOffset;
							tile.wallMaterialOffsetTop = wallOffsetTop;
							tile.wallFrontVariation = true;
							if (startingChunk == 0 && gc.holeLevel)
							{
								tilemapFloors2.SetTile(tileX, tileY, 0, 1);
							}
						}
						tile.wallMaterial = wallMaterialType.Border;
						break;
					case "Wood":
						switch (gc.levelTheme)
						{
						case 0:
							wallOffset = 36;
							wallOffsetTop = 70;
							break;
						case 1:
							wallOffset = 130;
							wallOffsetTop = 539;
							break;
						case 2:
							wallOffset = 172;
							wallOffsetTop = 609;
							break;
						case 3:
							wallOffset = 180;
							wallOffsetTop = 679;
							break;
						case 4:
							wallOffset = 188;
							wallOffsetTop = 749;
							break;
						case 5:
							wallOffset = 276;
							wallOffsetTop = 1484;
							break;
						}
						tilemapWalls.SetTile(tileX, tileY, 0, wallOffset);
						tile.wallMaterialOffset = wallOffset;
						tile.wallMaterialOffsetTop = wallOffsetTop;
						tile.wallMaterial = wallMaterialType.Wood;
						break;
					case "Steel":
						switch (gc.levelTheme)
						{
						case 0:
							wallOffset = 108;
							wallOffsetTop = 210;
							break;
						case 1:
							wallOffset = 138;
							wallOffsetTop = 819;
							break;
						case 2:
							wallOffset = 196;
							wallOffsetTop = 868;
							break;
						case 3:
							wallOffset = 204;
							wallOffsetTop = 917;
							break;
						case 4:
							wallOffset = 212;
							wallOffsetTop = 966;
							break;
						case 5:
							wallOffset = 284;
							wallOffsetTop = 1554;
							break;
						}
						tilemapWalls.SetTile(tileX, tileY, 0, wallOffset);
						tile.wallMaterialOffset = wallOffset;
						tile.wallMaterialOffsetTop = wallOffsetTop;
						tile.wallMaterial = wallMaterialType.Steel;
						break;
					// Cave and Hedge walls use fixed offsets whatever the theme, and reuse the
					// Steel and Wood materials.
					case "Cave":
						tilemapWalls.SetTile(tileX, tileY, 0, 252);
						tile.wallMaterialOffset = 252;
						tile.wallMaterialOffsetTop = 1295;
						tile.wallMaterial = wallMaterialType.Steel;
						break;
					case "Hedge":
						tilemapWalls.SetTile(tileX, tileY, 0, 260);
						tile.wallMaterialOffset = 260;
						tile.wallMaterialOffsetTop = 1365;
						tile.wallMaterial = wallMaterialType.Wood;
						break;
					case "Glass":
						tilemapWalls.SetTile(tileX, tileY, 0, 268);
						tile.wallMaterialOffset = 268;
						tile.wallMaterialOffsetTop = 1435;
						tile.wallMaterial = wallMaterialType.Glass;
						// Records at game level that this level contains a glass wall.
						gc.levelHasGlassWall = true;
						break;
					case "Bars":
						// Bars and barbed wire place no wall tile. Only on the server player does
						// the tile data get the material and ownedByID as barsOwner.
						if (gc.serverPlayer)
						{
							tile.wallMaterialOffset = 0;
							tile.wallMaterialOffsetTop = 0;
							tile.wallMaterial = wallMaterialType.Bars;
							tile.barsOwner = ownedByID;
						}
						break;
					case "BarbedWire":
						if (gc.serverPlayer)
						{
							tile.wallMaterialOffset = 0;
							tile.wallMaterialOffsetTop = 0;
							tile.wallMaterial = wallMaterialType.BarbedWire;
							tile.barsOwner = ownedByID;
						}
						break;
					default:
						// Unknown names place tile 0 on the wall tilemap without touching the tile
						// data.
						tilemapWalls.SetTile(tileX, tileY, 0, 0);
						break;
					}
				}
				column++;
				row = 0;
			}
			spawned = true;
			// Checks the spawner's type field, not the wallName argument, before building hole
			// colliders.
			if (type == "Border" && gc.holeLevel)
			{
				BoxCollider2D holeCollider = null;
				if (startingChunk == 0 || !wallEdges)
				{
					holeCollider = CreateHole().GetComponent<BoxCollider2D>();
				}
				if (gc.holeLevel && wallEdges && holeCollider != null)
				{
					// Each flagged side gives up one tile: the size drops by 0.64 and the centre
					// moves 0.32 away from that side, so the opposite edge stays put. For example,
					// a 2.56-wide box centred at 0 becomes 1.92 wide centred at -0.32, spanning
					// -1.28 to 0.64.
					if (chunkE)
					{
						holeCollider.size = new Vector2(holeCollider.size.x - 0.64f, holeCollider.size.y);
						holeCollider.transform.position = new Vector2(holeCollider.transform.position.x - 0.32f, holeCollider.transform.position.y);
					}
					if (chunkW)
					{
						holeCollider.size = new Vector2(holeCollider.size.x - 0.64f, holeCollider.size.y);
						holeCollider.transform.position = new Vector2(holeCollider.transform.position.x + 0.32f, holeCollider.transform.position.y);
					}
					if (chunkN)
					{
						holeCollider.size = new Vector2(holeCollider.size.x, holeCollider.size.y - 0.64f);
						holeCollider.transform.position = new Vector2(holeCollider.transform.position.x, holeCollider.transform.position.y - 0.32f);
					}
					if (chunkS)
					{
						holeCollider.size = new Vector2(holeCollider.size.x, holeCollider.size.y - 0.64f);
						holeCollider.transform.position = new Vector2(holeCollider.transform.position.x, holeCollider.transform.position.y + 0.32f);
					}
					// With only a diagonal flag, the main box loses the row on that corner's side.
					// A second hole then covers the full original height minus the corner's
					// column, so together they cover the area except the one corner tile. Several
					// corner flags apply in turn to the already trimmed main box.
					if (!chunkE && !chunkW && !chunkN && !chunkS)
					{
						if (chunkNE)
						{
							holeCollider.size = new Vector2(holeCollider.size.x, holeCollider.size.y - 0.64f);
							holeCollider.transform.position = new Vector2(holeCollider.transform.position.x, holeCollider.transform.position.y - 0.32f);
							BoxCollider2D cornerCollider = CreateHole().GetComponent<BoxCollider2D>();
							cornerCollider.size = new Vector2(holeCollider.size.x - 0.64f, holeCollider.size.y + 0.64f);
							cornerCollider.transform.position = new Vector2(holeCollider.transform.position.x - 0.32f, holeCollider.transform.position.y + 0.32f);
						}
						if (chunkNW)
						{
							holeCollider.size = new Vector2(holeCollider.size.x, holeCollider.size.y - 0.64f);
							holeCollider.transform.position = new Vector2(holeCollider.transform.position.x, holeCollider.transform.position.y - 0.32f);
							BoxCollider2D cornerCollider = CreateHole().GetComponent<BoxCollider2D>();
							cornerCollider.size = new Vector2(holeCollider.size.x - 0.64f, holeCollider.size.y + 0.64f);
							cornerCollider.transform.position = new Vector2(holeCollider.transform.position.x + 0.32f, holeCollider.transform.position.y + 0.32f);
						}
						if (chunkSE)
						{
							holeCollider.size = new Vector2(holeCollider.size.x, holeCollider.size.y - 0.64f);
							holeCollider.transform.position = new Vector2(holeCollider.transform.position.x, holeCollider.transform.position.y + 0.32f);
							BoxCollider2D cornerCollider = CreateHole().GetComponent<BoxCollider2D>();
							cornerCollider.size = new Vector2(holeCollider.size.x - 0.64f, holeCollider.size.y + 0.64f);
							cornerCollider.transform.position = new Vector2(holeCollider.transform.position.x - 0.32f, holeCollider.transform.position.y - 0.32f);
						}
						if (chunkSW)
						{
							holeCollider.size = new Vector2(holeCollider.size.x, holeCollider.size.y - 0.64f);
							holeCollider.transform.position = new Vector2(holeCollider.transform.position.x, holeCollider.transform.position.y + 0.32f);
							BoxCollider2D cornerCollider = CreateHole().GetComponent<BoxCollider2D>();
							cornerCollider.size = new Vector2(holeCollider.size.x - 0.64f, holeCollider.size.y + 0.64f);
							cornerCollider.transform.position = new Vector2(holeCollider.transform.position.x + 0.32f, holeCollider.transform.position.y - 0.32f);
						}
					}
				}
			}
		}
		StartCoroutine(WaitToDestroy());
	}

	/// <summary>
	/// Spawns a hole prefab at the spawner's position (z -0.7) and sizes its collider from the
	/// spawner's scale in tiles: one tile narrower and 0.48 shorter, so scale (5, 3) gives 2.56 by
	/// 1.44. When the rotation's z component is positive, the scale axes are swapped. The object is
	/// raised 0.24, its HoleNoWalkZone child gets a box one tile larger each way, and the hole is
	/// registered through SpawnDanger and parented under holesNest. Callers can still resize and
	/// move the returned hole afterwards.
	/// </summary>
	public Hole CreateHole()
	{
		Vector3 holePosition = new Vector3(base.transform.position.x, base.transform.position.y, -0.7f);
		GameObject holeObject = Object.Instantiate(gc.spawnerMain.holePrefab, holePosition, Quaternion.Euler(0f, 0f, 0f));
		Hole hole = holeObject.GetComponent<Hole>();
		BoxCollider2D holeCollider = holeObject.GetComponent<BoxCollider2D>();
		if (base.transform.rotation.z > 0f)
		{
			holeCollider.size = new Vector2(base.transform.localScale.y * 0.64f - 0.64f, base.transform.localScale.x * 0.64f - 0.48f);
		}
		else
		{
			holeCollider.size = new Vector2(base.transform.localScale.x * 0.64f - 0.64f, base.transform.localScale.y * 0.64f - 0.48f);
		}
		holeObject.transform.position = new Vector3(holeObject.transform.position.x, holeObject.transform.position.y + 0.24f, holeObject.transform.position.z);
		holeObject.transform.Find("HoleNoWalkZone").GetComponent<BoxCollider2D>().size = new Vector2(holeCollider.size.x + 0.64f, holeCollider.size.y + 0.64f);
		gc.spawnerMain.SpawnDanger(hole, "Hole", "HoleSize");
		hole.transform.SetParent(gc.holesNest.transform);
		return hole;
	}
}
