/*
 * Fills a rectangular area of the level grid with wall tiles of one named material, and on hole
 * levels turns border areas into pits with fall colliders. GetInfo must run first: it caches the
 * GameController and the tilemaps that Spawn writes to. Spawn walks the area one 0.64-unit tile at
 * a time. For each tile it works out its grid index, picks the tile and material offsets from the
 * wall name and gc.levelTheme, and writes them into both the tilemap and the level's TileData
 * array. On streaming worlds each tile is resolved against its own streamed chunk, and walls the
 * save data lists as destroyed are skipped. For Border spawners on hole levels, CreateHole then
 * builds a Hole object, and Spawn trims its collider so that border tiles next to neighbouring
 * chunks stay walkable walls.
 */
using UnityEngine;

public class BasicWall : MonoBehaviour
{
    /// <summary>
    /// Only assigned in GetInfo, so calling Spawn or CreateHole before GetInfo throws on the first
    /// gc access.
    /// </summary>
    GameController gc;
    public RandomSelection rnd;
    public GameObject chunkPrefab;
    public LoadLevel loadLevel;
    public TileInfo tileInfo;
    /// <summary>
    /// Spawn overwrites this field, not a local, with each streamed chunk's wall tilemap, so after
    /// a streaming Spawn it keeps the last chunk's tilemap.
    /// </summary>
    public tk2dTileMap tilemapWalls;
    public tk2dTileMap tilemapFloors;
    public tk2dTileMap tilemapFloors2;
    public tk2dTileMap tilemapFloors3;
    public tk2dTileMap tilemapFloors4;

    /// <summary>
    /// Caches the controller and the components on its scriptObject; the five tilemaps are copied
    /// from TileInfo at call time.
    /// </summary>
    public void GetInfo()
    {
        gc = GameController.gameController;
        rnd = gc.scriptObject.GetComponent<RandomSelection>();
        loadLevel = gc.scriptObject.GetComponent<LoadLevel>();
        tileInfo = gc.scriptObject.GetComponent<TileInfo>();
        tilemapWalls = tileInfo.tilemapWalls;
        tilemapFloors = tileInfo.tilemapFloors;
        tilemapFloors2 = tileInfo.tilemapFloors2;
        tilemapFloors3 = tileInfo.tilemapFloors3;
        tilemapFloors4 = tileInfo.tilemapFloors4;
    }

    /// <summary>
    /// myPos is the area centre in world units and myScale its size in tiles; every tile inside
    /// gets a wall or a hole, and spawner.spawned is set at the end.
    /// </summary>
    public void Spawn(SpawnerBasic spawner, string wallName, Vector2 myPos, Vector2 myScale, Chunk startingChunkReal)
    {
        bool canSpawn = true;

        // With extraVar 1 the whole area is dropped half the time; in that case nothing is written
        // and spawner.spawned is left unchanged.
        if (spawner.extraVar == 1)
        {
            if (gc.percentChance(50))
            {
                canSpawn = false;
            }
        }

        if (canSpawn)
        {
            // Half the size in tiles times 0.64 gives the edges; topY is the lower y value and
            // bottomY the higher one. Example: x 3.2, scale 4 gives 1.92 to 4.48.
            float leftX = myPos.x - (myScale.x / 2 * 0.64f);
            float rightX = myPos.x + (myScale.x / 2 * 0.64f);
            float topY = myPos.y - (myScale.y / 2 * 0.64f);
            float bottomY = myPos.y + (myScale.y / 2 * 0.64f);
            int iX = 0;
            int iY = 0;

            float width = (rightX - leftX);
            float height = (bottomY - topY);
            // Tile counts per axis, used to spot the first and last row and column; the 4-wide
            // example gives 4.
            int pieceCheckX = Mathf.RoundToInt(width / 0.64f);
            int pieceCheckY = Mathf.RoundToInt(height / 0.64f);
            // Stays true in all the code shown, so the hole checks that test it depend only on the
            // other conditions.
            bool spawnWall = true;
            int worldTileIntX;
            int worldTileIntY;

            // Visits tile centres half a tile in from the edge: 2.24, 2.88, 3.52, 4.16 in the
            // example, stopping at 4.80. iX and iY count the column and row.
            for (float x = leftX + 0.32f; x < rightX; x += 0.64f)
            {
                for (float y = topY + 0.32f; y < bottomY; y += 0.64f)
                {
                    bool spawnBorder = false;

                    // For a spawner with startingChunk 0, an edge row or column becomes border
                    // only when the flag for the matching neighbour chunk is set. East is the last
                    // column, west the first, north the highest y row and south the lowest.
                    if (gc.holeLevel && spawner.startingChunk == 0)
                    {
                        if (iX == pieceCheckX-1)
                        {
                            if (spawner.chunkE)
                            {
                                spawnBorder = true;
                            }
                        }

                        if (iX == 0)
                        {
                            if (spawner.chunkW)
                            {
                                spawnBorder = true;
                            }
                        }

                        if (iY == pieceCheckY - 1)
                        {
                            if (spawner.chunkN)
                            {
                                spawnBorder = true;
                            }
                        }

                        if (iY == 0)
                        {
                            if (spawner.chunkS)
                            {
                                spawnBorder = true;
                            }
                        }

                        

                        // A diagonal flag marks only the single corner tile, so a corner neighbour
                        // keeps just one tile walled.
                        if (iX == pieceCheckX - 1 && iY == pieceCheckY - 1)
                        {
                            if (spawner.chunkNE)
                            {
                                spawnBorder = true;
                            }
                        }

                        if (iX == 0 && iY == pieceCheckY - 1)
                        {
                            if (spawner.chunkNW)
                            {
                                spawnBorder = true;
                            }
                        }

                        if (iX == pieceCheckX - 1 && iY == 0)
                        {
                            if (spawner.chunkSE)
                            {
                                spawnBorder = true;
                            }
                        }

                        if (iX == 0 && iY == 0)
                        {
                            if (spawner.chunkSW)
                            {
                                spawnBorder = true;
                            }
                        }
                       
                    }
                    else if (gc.holeLevel)
                    {
                        // Other spawners on hole levels mark every tile in the outer ring as
                        // border.
                        if (iX == pieceCheckX - 1)
                        {
                            spawnBorder = true;
                        }

                        if (iX == 0)
                        {
                            spawnBorder = true;
                        }

                        if (iY == pieceCheckY - 1)
                        {
                            spawnBorder = true;
                        }

                        if (iY == 0)
                        {
                            spawnBorder = true;
                        }
                    }
                    


                    // Snaps the loop variables to two decimals on every pass, which stops repeated
                    // += 0.64 from drifting. This also feeds the loop's next step and its end
                    // test.
                    x = Mathf.Round(x * 100) / 100;
                    y = Mathf.Round(y * 100) / 100;
                    // Default target array for TileData; streaming worlds replace it below with
                    // the chunk's own array.
                    TileData[,] loadLevelTileArray = gc.tileInfo.tileArray;

                    bool checkStreamingForWall = true;

                    // Streaming worlds split the grid into chunks, each with its own tilemaps,
                    // TileData array and save record, so every tile is looked up separately.
                    if (gc.streamingWorld)
                    {
                        // The saved position sits one tile lower-left of the loop position.
                        // Example: x 2.24 gives 1.60 and chunk tile index (1.60 + 0.32) / 0.64 =
                        // 3.
                        float saveFormatPosX = x - 0.64f;
                        float saveFormatPosY = y - 0.64f;
                        int chunkPosX = (int)((saveFormatPosX + 0.32f) / 0.64f);
                        int chunkPosY = (int)((saveFormatPosY + 0.32f) / 0.64f);
                        // GetTileArray leaves its result in curStreamingTileArray; it is read
                        // right away and cleared afterwards, so the shared slot holds nothing once
                        // this step is done.
                        gc.tileInfo.GetTileArray(chunkPosX, chunkPosY);
                        StreamingTileArray tileArray = gc.tileInfo.curStreamingTileArray;
                        tilemapWalls = tileArray.streamingTileMaps.tilemapWalls;
                        loadLevelTileArray = tileArray.tileArray;

                        gc.tileInfo.curStreamingTileArray = null;

                        // -99 is the "not found" value that GetObjectElementInWorldDataWall is
                        // compared against; it guards the destroyedList index.
                        int elementNum = -99;
                        WorldDataWall worldDataWall = null;
                        TileData tileData = gc.tileInfo.GetTileData(new Vector2(saveFormatPosX, saveFormatPosY));
                        worldDataWall = gc.saveLoadStreaming.GetChunkWorldDataWall((int)tileArray.worldChunkPos.x, (int)tileArray.worldChunkPos.y);

                        if (worldDataWall != null)
                        {
                            elementNum = gc.saveLoadStreaming.GetObjectElementInWorldDataWall(worldDataWall, tileData.posX, tileData.posY);

                            // A wall saved as destroyed is not placed. The tile is instead marked
                            // with Normal as its original material, so it has a known wall type.
                            if (elementNum != -99 && worldDataWall.destroyedList[elementNum] == true)
                            {
                                checkStreamingForWall = false;
                                tilemapWalls.GetTileAtPosition(new Vector2(x, y), out worldTileIntX, out worldTileIntY);
                                // Streaming tile indexes are shifted down by one, the same
                                // one-tile shift as saveFormatPos.
                                worldTileIntX -= 1;
                                worldTileIntY -= 1;
                                loadLevelTileArray[worldTileIntX, worldTileIntY].wallMaterialOriginal = wallMaterialType.Normal;

                                // The wreckage pile is spawned only the first time this chunk is
                                // built, at the shifted saved position, so revisits don't stack
                                // piles.
                                if (!gc.streamingWorldController.curWorldChunk.spawnedOnce)
                                {
                                    gc.spawnerMain.SpawnWreckagePileWall(new Vector3((x - 0.64f), (y - 0.64f), 0), wallName, false);
                                }
                            }
                        }

                    }

                    // False only for destroyed streaming walls; every other tile is written below.
                    if (checkStreamingForWall)
                    {
                        tilemapWalls.GetTileAtPosition(new Vector2(x, y), out worldTileIntX, out worldTileIntY);

                        if (gc.streamingWorld)
                        {
                            worldTileIntX -= 1;
                            worldTileIntY -= 1;
                        }

                        // The tile arrays are indexed up to 159. A higher index logs an error,
                        // marks the spawner as done and leaves Spawn, so later tiles and any hole
                        // are not made, while tiles already written stay.
                        if (worldTileIntX > 159 || worldTileIntY > 159)
                        {
                            Debug.LogError(this + " (Wall) out of bounds in " + startingChunkReal);
                            spawner.spawned = true;
                            return;
                        }

                        int offsetX = 0;
                        int offsetY = 0;
                        // The material fields below are written on this element;
                        // wallMaterialOriginal copies the result after the switch.
                        TileData thisTileData = loadLevelTileArray[worldTileIntX, worldTileIntY];

                        // Each known name sets a tile on tilemapWalls layer 0 plus matching
                        // TileData offsets. offsetX is both the tile index and wallMaterialOffset,
                        // and offsetY goes to wallMaterialOffsetTop.
                        switch (wallName)
                        {
                            // An empty name and unknown names set tile 0 but leave the TileData
                            // material as it was.
                            case "":
                                tilemapWalls.SetTile(worldTileIntX, worldTileIntY, 0, 0);
                                break;

                            case "Normal":

                                // Themes 0 to 5 each have their own offsets; any other theme keeps
                                // 0 and 0.
                                switch (gc.levelTheme)
                                {
                                    case 0:
                                        offsetX = 0;
                                        offsetY = 0;
                                        break;
                                    case 1:
                                        offsetX = 116;
                                        offsetY = 259;
                                        break;
                                    case 2:
                                        offsetX = 148;
                                        offsetY = 329;
                                        break;
                                    case 3:
                                        offsetX = 156;
                                        offsetY = 399;
                                        break;
                                    case 4:
                                        offsetX = 164;
                                        offsetY = 469;
                                        break;
                                    case 5:
                                        offsetX = 292;
                                        offsetY = 1603;
                                        break;
                                }
                                tilemapWalls.SetTile(worldTileIntX, worldTileIntY, 0, offsetX);
                                thisTileData.wallMaterialOffset = offsetX;
                                thisTileData.wallMaterialOffsetTop = offsetY;
                                thisTileData.wallMaterial = wallMaterialType.Normal;
                                break;

                            // Border uses its own per-theme offsets and also sets
                            // wallFrontVariation on the tiles that get walls.
                            case "Border":
                                switch (gc.levelTheme)
                                {
                                    case 0:
                                        offsetX = 72;
                                        offsetY = 140;
                                        break;
                                    case 1:
                                        offsetX = 244;
                                        offsetY = 1015;
                                        break;
                                    case 2:
                                        offsetX = 220;
                                        offsetY = 1085;
                                        break;
                                    case 3:
                                        offsetX = 228;
                                        offsetY = 1155;
                                        break;
                                    case 4:
                                        offsetX = 236;
                                        offsetY = 1225;
                                        break;
                                    case 5:
                                        offsetX = 300;
                                        offsetY = 1673;
                                        break;
                                }

                                if (gc.holeLevel)
                                {
                                    // On hole levels, a startingChunk 0 spawner turns every tile
                                    // not flagged above into a hole floor (tile 1 on
                                    // tilemapFloors, offset 192). The flagged edge tiles facing
                                    // neighbour chunks stay walls.
                                    if (!spawnWall || (!spawnBorder && spawner.startingChunk == 0))
                                    {
                                        int floorOffsetX = 192;
                                        thisTileData.hole = true;
                                        tilemapFloors.SetTile(worldTileIntX, worldTileIntY, 0, 1);
                                        thisTileData.floorMaterialOffset = floorOffsetX;
                                        thisTileData.floorMaterial = floorMaterialType.Hole;
                                    }
                                    else
                                    {
                                        tilemapWalls.SetTile(worldTileIntX, worldTileIntY, 0, offsetX);
                                        thisTileData.wallMaterialOffset = offsetX;
                                        thisTileData.wallMaterialOffsetTop = offsetY;
                                        thisTileData.wallFrontVariation = true;

                                        // Starting-chunk border walls also get tile 1 on the
                                        // second floor layer under them.
                                        if (spawner.startingChunk == 0)
                                        {
                                            tilemapFloors2.SetTile(worldTileIntX, worldTileIntY, 0, 1);
                                        }
                                    }
                                }
                                else
                                {
                                    // Outside hole levels every Border tile becomes a wall.
                                    tilemapWalls.SetTile(worldTileIntX, worldTileIntY, 0, offsetX);
                                    thisTileData.wallMaterialOffset = offsetX;
                                    thisTileData.wallMaterialOffsetTop = offsetY;
                                    thisTileData.wallFrontVariation = true;

                                    if (spawner.startingChunk == 0 && gc.holeLevel)
                                    {
                                        tilemapFloors2.SetTile(worldTileIntX, worldTileIntY, 0, 1);
                                    }
                                }

                                // Set for every Border tile, including tiles turned into holes.
                                thisTileData.wallMaterial = wallMaterialType.Border;
                                break;

                            case "Wood":
                                switch (gc.levelTheme)
                                {
                                    case 0:
                                        offsetX = 36;
                                        offsetY = 70;
                                        break;
                                    case 1:
                                        offsetX = 130;
                                        offsetY = 539;
                                        break;
                                    case 2:
                                        offsetX = 172;
                                        offsetY = 609;
                                        break;
                                    case 3:
                                        offsetX = 180;
                                        offsetY = 679;
                                        break;
                                    case 4:
                                        offsetX = 188;
                                        offsetY = 749;
                                        break;
                                    case 5:
                                        offsetX = 276;
                                        offsetY = 1484;
                                        break;
                                }
                                tilemapWalls.SetTile(worldTileIntX, worldTileIntY, 0, offsetX);
                                thisTileData.wallMaterialOffset = offsetX;
                                thisTileData.wallMaterialOffsetTop = offsetY;
                                thisTileData.wallMaterial = wallMaterialType.Wood;
                                break;

                            case "Steel":
                                switch (gc.levelTheme)
                                {
                                    case 0:
                                        offsetX = 108;
                                        offsetY = 210;
                                        break;
                                    case 1:
                                        offsetX = 138;
                                        offsetY = 819;
                                        break;
                                    case 2:
                                        offsetX = 196;
                                        offsetY = 868;
                                        break;
                                    case 3:
                                        offsetX = 204;
                                        offsetY = 917;
                                        break;
                                    case 4:
                                        offsetX = 212;
                                        offsetY = 966;
                                        break;
                                    case 5:
                                        offsetX = 284;
                                        offsetY = 1554;
                                        break;
                                }
                                tilemapWalls.SetTile(worldTileIntX, worldTileIntY, 0, offsetX);
                                thisTileData.wallMaterialOffset = offsetX;
                                thisTileData.wallMaterialOffsetTop = offsetY;
                                thisTileData.wallMaterial = wallMaterialType.Steel;
                                break;

                            // Cave and Hedge use fixed offsets in every theme and reuse the Steel
                            // and Wood material types.
                            case "Cave":
                                tilemapWalls.SetTile(worldTileIntX, worldTileIntY, 0, 252);
                                thisTileData.wallMaterialOffset = 252;
                                thisTileData.wallMaterialOffsetTop = 1295;
                                thisTileData.wallMaterial = wallMaterialType.Steel;
                                break;

                            case "Hedge":
                                tilemapWalls.SetTile(worldTileIntX, worldTileIntY, 0, 260);
                                thisTileData.wallMaterialOffset = 260;
                                thisTileData.wallMaterialOffsetTop = 1365;
                                thisTileData.wallMaterial = wallMaterialType.Wood;
                                break;

                            case "Glass":
                                tilemapWalls.SetTile(worldTileIntX, worldTileIntY, 0, 268);
                                thisTileData.wallMaterialOffset = 268;
                                thisTileData.wallMaterialOffsetTop = 1435;
                                thisTileData.wallMaterial = wallMaterialType.Glass;
                                // Raises a level-wide flag; nothing in this class resets it.
                                gc.levelHasGlassWall = true;
                                break;

                            case "Bars":

                                // Bars and BarbedWire place no tile here. TileData is only set on
                                // the server player or in a streaming world, and records the
                                // spawner's owner ID in barsOwner.
                                if (gc.serverPlayer || gc.streamingWorld)
                                {
                                    thisTileData.wallMaterialOffset = 0;
                                    thisTileData.wallMaterialOffsetTop = 0;
                                    thisTileData.wallMaterial = wallMaterialType.Bars;
                                    thisTileData.barsOwner = spawner.ownedByID;
                                }

                                break;

                            case "BarbedWire":

                                if (gc.serverPlayer || gc.streamingWorld)
                                {
                                    thisTileData.wallMaterialOffset = 0;
                                    thisTileData.wallMaterialOffsetTop = 0;
                                    thisTileData.wallMaterial = wallMaterialType.BarbedWire;
                                    thisTileData.barsOwner = spawner.ownedByID;
                                }

                                break;

                            default:
                                tilemapWalls.SetTile(worldTileIntX, worldTileIntY, 0, 0); 
                                break;

                        }
                        // Runs for every written tile, so the original material always matches
                        // what this call left in wallMaterial.
                        thisTileData.wallMaterialOriginal = thisTileData.wallMaterial;
                    }
                    iY++;
                }
                // Resets the row counter for the next column; iY counts rows inside each column.
                iX++;
                iY = 0;
            }

            // Set before the holes are built, so it is also true for Border spawners that never
            // reach CreateHole.
            spawner.spawned = true;

            // Only Border spawners on hole levels get hole colliders.
            if (spawner.type == "Border" && gc.holeLevel)
            {
                BoxCollider2D boxCollider = null;

                // A hole collider is only made for the starting chunk, so outside it boxCollider
                // stays null and the resizing below is skipped.
                if (spawner.startingChunk == 0 || !spawnWall)
                {
                    boxCollider = CreateHole(spawner, myPos, myScale).GetComponent<BoxCollider2D>();
                }

                // Each neighbour side shrinks the collider by one tile along that axis and moves
                // its centre half a tile away, so the walled edge row is left out. Example: width
                // 1.92 with chunkE becomes 1.28, centre 0.32 further west, west edge unchanged.
                if (gc.holeLevel && spawnWall && boxCollider != null)
                {
                    if (spawner.chunkE)
                    {
                        boxCollider.size = new Vector2(boxCollider.size.x - 0.64f, boxCollider.size.y);
                        boxCollider.transform.position = new Vector2(boxCollider.transform.position.x - 0.32f, boxCollider.transform.position.y);
                    }

                    if (spawner.chunkW)
                    {
                        boxCollider.size = new Vector2(boxCollider.size.x - 0.64f, boxCollider.size.y);
                        boxCollider.transform.position = new Vector2(boxCollider.transform.position.x + 0.32f, boxCollider.transform.position.y);
                    }

                    if (spawner.chunkN)
                    {
                        boxCollider.size = new Vector2(boxCollider.size.x, boxCollider.size.y - 0.64f);
                        boxCollider.transform.position = new Vector2(boxCollider.transform.position.x, boxCollider.transform.position.y - 0.32f);
                    }

                    if (spawner.chunkS)
                    {
                        boxCollider.size = new Vector2(boxCollider.size.x, boxCollider.size.y - 0.64f);
                        boxCollider.transform.position = new Vector2(boxCollider.transform.position.x, boxCollider.transform.position.y + 0.32f);
                    }

                    // The corner handling runs only when no side neighbour exists.
                    if (!spawner.chunkE && !spawner.chunkW && !spawner.chunkN && !spawner.chunkS)
                    {
                        // The main collider loses its top tile row, and a second Hole one tile
                        // narrower with the full height is set beside it. Together they cover
                        // everything but the north-east corner tile. Each diagonal flag adds
                        // another Hole.
                        if (spawner.chunkNE)
                        {
                            boxCollider.size = new Vector2(boxCollider.size.x, boxCollider.size.y - 0.64f);
                            boxCollider.transform.position = new Vector2(boxCollider.transform.position.x, boxCollider.transform.position.y - 0.32f);
                            Hole cornerHole = CreateHole(spawner, myPos, myScale);
                            cornerHole.GetComponent<BoxCollider2D>().size = new Vector2(boxCollider.size.x-0.64f, boxCollider.size.y + 0.64f);
                            cornerHole.GetComponent<BoxCollider2D>().transform.position = new Vector2(boxCollider.transform.position.x - 0.32f, boxCollider.transform.position.y + 0.32f);
                        }

                        if (spawner.chunkNW)
                        {
                            boxCollider.size = new Vector2(boxCollider.size.x, boxCollider.size.y - 0.64f);
                            boxCollider.transform.position = new Vector2(boxCollider.transform.position.x, boxCollider.transform.position.y - 0.32f);
                            Hole cornerHole = CreateHole(spawner, myPos, myScale);
                            cornerHole.GetComponent<BoxCollider2D>().size = new Vector2(boxCollider.size.x - 0.64f, boxCollider.size.y + 0.64f);
                            cornerHole.GetComponent<BoxCollider2D>().transform.position = new Vector2(boxCollider.transform.position.x + 0.32f, boxCollider.transform.position.y + 0.32f);
                        }

                        if (spawner.chunkSE)
                        {
                            boxCollider.size = new Vector2(boxCollider.size.x, boxCollider.size.y - 0.64f);
                            boxCollider.transform.position = new Vector2(boxCollider.transform.position.x, boxCollider.transform.position.y + 0.32f);
                            Hole cornerHole = CreateHole(spawner, myPos, myScale);
                            cornerHole.GetComponent<BoxCollider2D>().size = new Vector2(boxCollider.size.x - 0.64f, boxCollider.size.y + 0.64f);
                            cornerHole.GetComponent<BoxCollider2D>().transform.position = new Vector2(boxCollider.transform.position.x - 0.32f, boxCollider.transform.position.y - 0.32f);
                        }

                        if (spawner.chunkSW)
                        {
                            boxCollider.size = new Vector2(boxCollider.size.x, boxCollider.size.y - 0.64f);
                            boxCollider.transform.position = new Vector2(boxCollider.transform.position.x, boxCollider.transform.position.y + 0.32f);
                            Hole cornerHole = CreateHole(spawner, myPos, myScale);
                            cornerHole.GetComponent<BoxCollider2D>().size = new Vector2(boxCollider.size.x - 0.64f, boxCollider.size.y + 0.64f);
                            cornerHole.GetComponent<BoxCollider2D>().transform.position = new Vector2(boxCollider.transform.position.x + 0.32f, boxCollider.transform.position.y - 0.32f);
                        }
                    }
                }
            }

        }

    }

    /// <summary>
    /// Builds one Hole at the area centre from the prefab, sizes its collider from myScale and
    /// parents it under holesNest. It is returned so Spawn can trim or pair its collider.
    /// </summary>
    public Hole CreateHole(SpawnerBasic spawner, Vector2 myPos, Vector2 myScale)
    {
        // z -0.7 and a fixed zero rotation are used whatever the spawner's own rotation is.
        Vector3 pos = new Vector3(myPos.x, myPos.y, -0.7f);
        GameObject newSpawner = Instantiate(gc.spawnerMain.holePrefab, pos, Quaternion.Euler(0, 0, 0));
        Hole hole = newSpawner.GetComponent<Hole>();
        BoxCollider2D boxCollider = newSpawner.GetComponent<BoxCollider2D>();

        // Reads the z component of this object's rotation quaternion; a positive value swaps the
        // scale axes so the collider matches a turned area.
        if (transform.rotation.z > 0)
        {
            boxCollider.size = new Vector2((myScale.y * 0.64f) - 0.64f, (myScale.x * 0.64f) - 0.48f);
        }
        else
        {
            // Half a tile is trimmed from each side in x and 0.48 from the height. Example: scale
            // 4 by 3 gives 1.92 by 1.44.
            boxCollider.size = new Vector2((myScale.x * 0.64f) - 0.64f, (myScale.y * 0.64f) - 0.48f);
        }

        // Raising by 0.24 keeps the top edge at the full-area top while the bottom edge rises
        // 0.48. In the 3-tile example the top stays 0.96 above myPos.y.
        newSpawner.transform.position = new Vector3(newSpawner.transform.position.x, newSpawner.transform.position.y + 0.24f, newSpawner.transform.position.z);
        //we expand hole noWalkZone so that enemies can't walk close to the hole edge and fall in between tiles
        newSpawner.transform.Find("HoleNoWalkZone").GetComponent<BoxCollider2D>().size = new Vector2(newSpawner.GetComponent<BoxCollider2D>().size.x + 0.64f, newSpawner.GetComponent<BoxCollider2D>().size.y + 0.64f);

        // Registers the hole as a danger, then parents it under holesNest; the returned Hole still
        // belongs to that nest after Spawn changes its collider.
        gc.spawnerMain.SpawnDanger(hole, "Hole", "HoleSize");
        hole.transform.SetParent(gc.holesNest.transform);
        return hole;
    }
}
