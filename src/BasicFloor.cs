/*
 * Turns a rectangular floor spawner into tile data. Spawn walks every tile centre inside the
 * rectangle and picks a material offset and flags for the named floor type. It writes them into a
 * tile array and into one of the floor tilemaps, chosen by the spawner's floorLayer. Afterwards it
 * creates whatever single object the whole area needs: a late hole, a Water, a ConveyorBelt with
 * its per-tile images, or an owner-property collider. SetExtraFloorParams is the shared step that
 * settles a tile's owner, prison value and floor material. GetInfo must run first because Spawn
 * uses the controller and tilemaps it caches.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Rewired;
using UnityEngine;
using UnityEngine.UI;

public class BasicFloor : MonoBehaviour
{
    /// <summary>
    /// Caches the GameController, helper components taken from gc.scriptObject, and the wall and
    /// floor tilemaps from TileInfo. Spawn relies on all of these, so this has to run before it. In
    /// a streaming world Spawn overwrites the four floor tilemap fields, and calling this again
    /// restores the TileInfo ones.
    /// </summary>
    public void GetInfo()
    {
        this.gc = GameController.gameController;
        this.rnd = this.gc.scriptObject.GetComponent<RandomSelection>();
        this.loadLevel = this.gc.scriptObject.GetComponent<LoadLevel>();
        this.tileInfo = this.gc.scriptObject.GetComponent<TileInfo>();
        this.tilemapWalls = this.tileInfo.tilemapWalls;
        this.tilemapFloors = this.tileInfo.tilemapFloors;
        this.tilemapFloors2 = this.tileInfo.tilemapFloors2;
        this.tilemapFloors3 = this.tileInfo.tilemapFloors3;
        this.tilemapFloors4 = this.tileInfo.tilemapFloors4;
    }

    /// <summary>
    /// myPos is the rectangle centre in world units and myScale its size in tiles of 0.64 units.
    /// Some cases may change spawner.floorLayer, and that then steers how this tile and every later
    /// tile of the rectangle are written. A Hole, FlamePit or ConveyorBelt that the theme and chunk
    /// do not allow returns at once. In that case the rest of the rectangle and the area object are
    /// never spawned.
    /// </summary>
    public void Spawn(SpawnerBasic spawner, string floorName, Vector2 myPos, Vector2 myScale, Chunk startingChunkReal)
    {
        // Under level theme 2 a FlamePit becomes a Hole. The rename happens before the loop, so
        // both the per-tile switch and the area step after the loop see Hole.
        bool flag = this.gc.levelTheme == 2 && floorName == "FlamePit";
        if (flag)
        {
            floorName = "Hole";
        }
        // World bounds of the rectangle are half its size in tiles times 0.64 on either side of
        // the centre. Example: myPos.x 3.2 and myScale.x 2 give 2.56 to 3.84.
        float num = myPos.x - myScale.x / 2f * 0.64f;
        float num2 = myPos.x + myScale.x / 2f * 0.64f;
        float num3 = myPos.y - myScale.y / 2f * 0.64f;
        float num4 = myPos.y + myScale.y / 2f * 0.64f;
        // Tile indices, filled for each tile by GetTileAtPosition and used to address both the
        // tilemaps and the tile array.
        int num5 = 0;
        int num6 = 0;
        // Per-tile collections read after the loop. list holds conveyor tiles and list2 their
        // image objects at matching indices. list3 holds the x,y indices of Water and Pool tiles,
        // so they can be linked to the spawned Water.
        List<TileData> list = new List<TileData>();
        List<GameObject> list2 = new List<GameObject>();
        List<Vector2> list3 = new List<Vector2>();
        // When LoadLevel.WaterToIce says so, Water is spawned as Ice. This also routes the area
        // step after the loop to the Ice branch, so no Water object is made.
        bool flag2 = floorName == "Water" && this.gc.loadLevel.WaterToIce();
        if (flag2)
        {
            floorName = "Ice";
        }
        // Steps through tile centres, starting half a tile (0.32) in from each edge and moving a
        // full tile each step. With bounds 2.56 to 3.84 the x centres are 2.88 and 3.52, which is
        // two columns for a scale of 2.
        for (float num7 = num + 0.32f; num7 < num2; num7 += 0.64f)
        {
            for (float num8 = num3 + 0.32f; num8 < num4; num8 += 0.64f)
            {
                int num9 = 0;
                // Rounding to two decimals stops repeated additions of 0.64 from drifting, so
                // positions land on exact tile centres. The rounded values are written back into
                // the loop variables.
                num7 = Mathf.Round(num7 * 100f) / 100f;
                num8 = Mathf.Round(num8 * 100f) / 100f;
                // Defaults to the single level tile array; the streaming branch below swaps in the
                // array of the block that holds this tile.
                TileData[,] tileArray = this.gc.tileInfo.tileArray;
                bool streamingWorld = this.gc.streamingWorld;
                if (streamingWorld)
                {
                    // Moves back one tile before turning the position into a block index, matching
                    // the one-tile offset streaming positions carry. For example, num7 2.88 gives
                    // (2.24 + 0.32) / 0.64 = 4.
                    float num10 = num7 - 0.64f;
                    float num11 = num8 - 0.64f;
                    int num12 = (int)((num10 + 0.32f) / 0.64f);
                    int num13 = (int)((num11 + 0.32f) / 0.64f);
                    // GetTileArray leaves the matching block in curStreamingTileArray. Its
                    // tilemaps replace the cached floor tilemap fields, and they stay replaced
                    // after Spawn returns. The shared field is cleared once it has been read.
                    this.gc.tileInfo.GetTileArray(num12, num13);
                    StreamingTileArray curStreamingTileArray = this.gc.tileInfo.curStreamingTileArray;
                    this.tilemapFloors = curStreamingTileArray.streamingTileMaps.tilemapFloors;
                    this.tilemapFloors2 = curStreamingTileArray.streamingTileMaps.tilemapFloors2;
                    this.tilemapFloors3 = curStreamingTileArray.streamingTileMaps.tilemapFloors3;
                    this.tilemapFloors4 = curStreamingTileArray.streamingTileMaps.tilemapFloors4;
                    tileArray = curStreamingTileArray.tileArray;
                    this.gc.tileInfo.curStreamingTileArray = null;
                }
                // Converts the tile centre into tilemap indices through the out parameters.
                this.tilemapFloors.GetTileAtPosition(new Vector2(num7, num8), out num5, out num6);
                bool streamingWorld2 = this.gc.streamingWorld;
                if (streamingWorld2)
                {
                    // Streaming positions carry a one-tile offset, so both indices are moved back
                    // by one.
                    num5--;
                    num6--;
                }
                // An index above 159 stops the whole spawn. The error is logged with this object
                // and the chunk, and the spawner is marked spawned without any area step after the
                // loop.
                bool flag3 = num5 > 159 || num6 > 159;
                if (flag3)
                {
                    UnityEngine.Debug.LogError(this + " (Floor) out of bounds in " + startingChunkReal);
                    spawner.spawned = true;
                    return;
                }
                else
                {
                    // num9, the tile's material offset, starts each tile at 0, and the material
                    // starts as None. A null name, an empty name or a name no case matches keeps
                    // those values. Such a tile is still drawn with offset 0 by the layer step
                    // below.
                    floorMaterialType floorMaterialType = floorMaterialType.None;
                    bool flag4 = floorName != null;
                    if (flag4)
                    {
                        string text = floorName;
                        string text2 = text;
                        switch (text2)
                        {
                                case "":
                                    num9 = 0;
                                    floorMaterialType = floorMaterialType.None;
                                    break;
                                case "Normal":
                                    // Normal, HideoutFloor, BankFloor and CityParkFloor are the
                                    // cases whose offset depends on the level theme.
                                    bool flag5 = this.gc.levelTheme == 3 || this.gc.levelTheme == 5;
                                    if (flag5)
                                    {
                                        num9 = 924;
                                    }
                                    else
                                    {
                                        bool flag6 = this.gc.levelTheme == 4;
                                        if (flag6)
                                        {
                                            num9 = 1184;
                                        }
                                        else
                                        {
                                            num9 = 110;
                                        }
                                    }
                                    floorMaterialType = floorMaterialType.Normal;
                                    break;
                                // The cases from here up to Bridge only pick an offset and a
                                // material. They set no tile flags and leave floorLayer as the
                                // spawner had it.
                                case "MetalFloor":
                                    num9 = 86;
                                    floorMaterialType = floorMaterialType.MetalFloor;
                                    break;
                                case "GreyTile":
                                    num9 = 13;
                                    floorMaterialType = floorMaterialType.GreyTile;
                                    break;
                                case "PurpleRug":
                                    num9 = 556;
                                    floorMaterialType = floorMaterialType.PurpleRug;
                                    break;
                                case "BlueRug":
                                    num9 = 252;
                                    floorMaterialType = floorMaterialType.BlueRug;
                                    break;
                                case "DarkBlueRug":
                                    num9 = 272;
                                    floorMaterialType = floorMaterialType.DarkBlueRug;
                                    break;
                                case "GreenRug":
                                    num9 = 212;
                                    floorMaterialType = floorMaterialType.GreenRug;
                                    break;
                                case "RedRug":
                                    num9 = 232;
                                    floorMaterialType = floorMaterialType.RedRug;
                                    break;
                                case "BathroomTile":
                                    num9 = 46;
                                    floorMaterialType = floorMaterialType.BathroomTile;
                                    break;
                                case "Checkerboard":
                                    num9 = 66;
                                    floorMaterialType = floorMaterialType.Checkerboard;
                                    break;
                                case "Checkerboard2":
                                    num9 = 1356;
                                    floorMaterialType = floorMaterialType.Checkerboard2;
                                    break;
                                case "OfficeFloor":
                                    num9 = 456;
                                    floorMaterialType = floorMaterialType.OfficeFloor;
                                    break;
                                case "CasinoFloor":
                                    num9 = 152;
                                    floorMaterialType = floorMaterialType.CasinoFloor;
                                    break;
                                // Theme 1 gives 476 instead of the default 172.
                                case "HideoutFloor":
                                    num9 = 172;
                                    bool flag7 = this.gc.levelTheme == 1;
                                    if (flag7)
                                    {
                                        num9 = 476;
                                    }
                                    floorMaterialType = floorMaterialType.HideoutFloor;
                                    break;
                                case "BankFloor":
                                    // Theme 5 gives 1356; every other theme shares 172 with
                                    // several other floors.
                                    bool flag8 = this.gc.levelTheme == 5;
                                    if (flag8)
                                    {
                                        num9 = 1356;
                                    }
                                    else
                                    {
                                        num9 = 172;
                                    }
                                    floorMaterialType = floorMaterialType.BankFloor;
                                    break;
                                case "HospitalFloor":
                                    num9 = 436;
                                    floorMaterialType = floorMaterialType.HospitalFloor;
                                    break;
                                case "ArmoryFloor":
                                    num9 = 172;
                                    floorMaterialType = floorMaterialType.ArmoryFloor;
                                    break;
                                case "PoliceStationFloor":
                                    num9 = 172;
                                    floorMaterialType = floorMaterialType.PoliceStationFloor;
                                    break;
                                case "FactoryFloor":
                                    num9 = 476;
                                    floorMaterialType = floorMaterialType.FactoryFloor;
                                    break;
                                case "DrugDenFloor":
                                    num9 = 496;
                                    floorMaterialType = floorMaterialType.DrugDenFloor;
                                    break;
                                case "PrisonFloor":
                                    num9 = 536;
                                    floorMaterialType = floorMaterialType.PrisonFloor;
                                    break;
                                case "CaveFloor":
                                    num9 = 736;
                                    floorMaterialType = floorMaterialType.CaveFloor;
                                    break;
                                case "DirtFloor":
                                    num9 = 756;
                                    floorMaterialType = floorMaterialType.DirtFloor;
                                    break;
                                case "Bathhouse":
                                    num9 = 824;
                                    floorMaterialType = floorMaterialType.Bathhouse;
                                    break;
                                case "DanceFloor":
                                    num9 = 844;
                                    floorMaterialType = floorMaterialType.DanceFloor;
                                    break;
                                case "Gym":
                                    num9 = 864;
                                    floorMaterialType = floorMaterialType.Gym;
                                    break;
                                case "Mall":
                                    num9 = 884;
                                    floorMaterialType = floorMaterialType.Mall;
                                    break;
                                case "Posh":
                                    num9 = 904;
                                    floorMaterialType = floorMaterialType.Posh;
                                    break;
                                case "WoodClean":
                                    num9 = 924;
                                    floorMaterialType = floorMaterialType.WoodClean;
                                    break;
                                case "WoodSlats":
                                    num9 = 944;
                                    floorMaterialType = floorMaterialType.WoodSlats;
                                    break;
                                // Bridge sets the tile flag and its material only; num9 stays 0.
                                // The layer step below is skipped for bridges, so no floor tile is
                                // drawn.
                                case "Bridge":
                                    floorMaterialType = floorMaterialType.Bridge;
                                    tileArray[num5, num6].bridge = true;
                                    break;
                                // IceRink marks the tile as icy but, unlike Ice, leaves floorLayer
                                // alone and does not mark the tile organic.
                                case "IceRink":
                                    num9 = 984;
                                    tileArray[num5, num6].ice = true;
                                    floorMaterialType = floorMaterialType.IceRink;
                                    break;
                                // Pool forces the top layer 2 and records the tile in list3, so
                                // the Water object spawned after the loop can be linked to it.
                                case "Pool":
                                    num9 = 1024;
                                    tileArray[num5, num6].water = true;
                                    spawner.floorLayer = 2;
                                    floorMaterialType = floorMaterialType.Pool;
                                    list3.Add(new Vector2((float)num5, (float)num6));
                                    break;
                                case "Canal":
                                    // Without canalHoles a canal is water drawn on base layer 0.
                                    // It is not added to list3, so canal tiles do not receive the
                                    // waterReal link after the loop.
                                    bool flag9 = !this.gc.canalHoles;
                                    if (flag9)
                                    {
                                        num9 = 1004;
                                        tileArray[num5, num6].water = true;
                                        spawner.floorLayer = 0;
                                        floorMaterialType = floorMaterialType.Canal;
                                    }
                                    else
                                    {
                                        // With canalHoles the tile becomes a hole instead: the
                                        // hole flag, offset 1144 and the Hole material are written
                                        // here. Layer 0 is forced, so the layer-0 step below also
                                        // runs for these tiles.
                                        num9 = 1144;
                                        TileData tileData = tileArray[num5, num6];
                                        tileData.hole = true;
                                        this.tilemapFloors.SetTile(num5, num6, 0, 1);
                                        tileData.floorMaterialOffset = num9;
                                        tileData.floorMaterial = floorMaterialType.Hole;
                                        spawner.floorLayer = 0;
                                    }
                                    break;
                                case "CityParkFloor":
                                    bool flag10 = this.gc.levelTheme == 3;
                                    if (flag10)
                                    {
                                        num9 = 1416;
                                    }
                                    else
                                    {
                                        bool flag11 = this.gc.levelTheme == 5;
                                        if (flag11)
                                        {
                                            num9 = 1396;
                                        }
                                        else
                                        {
                                            num9 = 1044;
                                        }
                                    }
                                    floorMaterialType = floorMaterialType.CityParkFloor;
                                    break;
                                case "CleanTiles":
                                    num9 = 1064;
                                    floorMaterialType = floorMaterialType.CleanTiles;
                                    break;
                                case "DirtyTiles":
                                    num9 = 1084;
                                    floorMaterialType = floorMaterialType.DirtyTiles;
                                    break;
                                case "DanceFloorRaised":
                                    num9 = 1124;
                                    floorMaterialType = floorMaterialType.DanceFloorRaised;
                                    break;
                                case "CleanTilesRaised":
                                    num9 = 1104;
                                    floorMaterialType = floorMaterialType.CleanTilesRaised;
                                    break;
                                case "SmallTiles":
                                    num9 = 1164;
                                    floorMaterialType = floorMaterialType.SmallTiles;
                                    break;
                                case "ElectronicPlates":
                                    num9 = 1184;
                                    floorMaterialType = floorMaterialType.ElectronicPlates;
                                    break;
                                case "SolidPlates":
                                    num9 = 1204;
                                    floorMaterialType = floorMaterialType.SolidPlates;
                                    break;
                                case "Facility":
                                    num9 = 1224;
                                    floorMaterialType = floorMaterialType.Facility;
                                    break;
                                case "MetalPlates":
                                    num9 = 1244;
                                    floorMaterialType = floorMaterialType.MetalPlates;
                                    break;
                                case "Muted":
                                    num9 = 1264;
                                    floorMaterialType = floorMaterialType.Muted;
                                    break;
                                case "Hole":
                                    // In themes other than 1, 2, 4 and 5, holes are allowed only
                                    // in user-created chunks that are not the Hideout. Otherwise
                                    // Spawn returns on the first tile, so no tile is written and
                                    // spawner.spawned is left as it was.
                                    bool flag12 = this.gc.levelTheme != 1 && this.gc.levelTheme != 2 && this.gc.levelTheme != 4 && this.gc.levelTheme != 5;
                                    if (flag12)
                                    {
                                        bool flag13 = !startingChunkReal.userCreated || startingChunkReal.description == "Hideout";
                                        if (flag13)
                                        {
                                            return;
                                        }
                                    }
                                    // Holes go on the top layer 2. The hole object itself is
                                    // spawned after the loop by SpawnHoleLate.
                                    num9 = 192;
                                    tileArray[num5, num6].hole = true;
                                    spawner.floorLayer = 2;
                                    floorMaterialType = floorMaterialType.Hole;
                                    break;
                                case "FlamePit":
                                    // Outside theme 1, FlamePit follows the same chunk rule as
                                    // Hole.
                                    bool flag14 = this.gc.levelTheme != 1;
                                    if (flag14)
                                    {
                                        bool flag15 = !startingChunkReal.userCreated || startingChunkReal.description == "Hideout";
                                        if (flag15)
                                        {
                                            return;
                                        }
                                    }
                                    // Only the server spawns a FlameGrate at each tile, placed at
                                    // index times 0.64, with extraVar 1 and the starting chunk
                                    // attached.
                                    bool serverPlayer = this.gc.serverPlayer;
                                    if (serverPlayer)
                                    {
                                        ObjectReal objectReal = this.gc.spawnerMain.spawnObjectReal(new Vector2((float)num5 * 0.64f, (float)num6 * 0.64f), null, "FlameGrate");
                                        objectReal.extraVar = 1;
                                        objectReal.startingChunkReal = startingChunkReal;
                                        bool flag16 = startingChunkReal != null;
                                        if (flag16)
                                        {
                                            objectReal.hasStartingChunkReal = true;
                                        }
                                    }
                                    // Layer -1 matches none of the layer branches below, so flame
                                    // pits draw no floor tile and SetExtraFloorParams is not
                                    // called for them.
                                    spawner.floorLayer = -1;
                                    tileArray[num5, num6].dangerousToWalk = true;
                                    floorMaterialType = floorMaterialType.FlamePit;
                                    break;
                                case "ConveyorBelt":
                                    // Conveyor belts are always allowed in themes 1 and 2, and in
                                    // theme 3 chunks described as Mall. Everywhere else the
                                    // user-created, non-Hideout rule applies.
                                    bool flag17 = this.gc.levelTheme != 1 && this.gc.levelTheme != 2;
                                    if (flag17)
                                    {
                                        bool flag18 = this.gc.levelTheme != 3 || startingChunkReal.description != "Mall";
                                        if (flag18)
                                        {
                                            bool flag19 = !startingChunkReal.userCreated || startingChunkReal.description == "Hideout";
                                            if (flag19)
                                            {
                                                return;
                                            }
                                        }
                                    }
                                    num9 = 628;
                                    // The tile data and a new image object are added together,
                                    // which keeps list and list2 index-aligned for the direction
                                    // and parenting pass after the loop.
                                    tileArray[num5, num6].conveyorBelt = true;
                                    list.Add(tileArray[num5, num6]);
                                    list2.Add(UnityEngine.Object.Instantiate<GameObject>(this.gc.spawnerMain.conveyorBeltImagePrefab, new Vector2((float)num5 * 0.64f, (float)num6 * 0.64f), Quaternion.Euler(0f, 0f, 0f)));
                                    spawner.floorLayer = 2;
                                    floorMaterialType = floorMaterialType.ConveyorBelt;
                                    break;
                                case "Water":
                                    // Water marks the tile as water and organic and, like Pool,
                                    // records its indices in list3.
                                    num9 = 688;
                                    tileArray[num5, num6].water = true;
                                    tileArray[num5, num6].organic = true;
                                    spawner.floorLayer = 2;
                                    floorMaterialType = floorMaterialType.Water;
                                    list3.Add(new Vector2((float)num5, (float)num6));
                                    break;
                                case "Ice":
                                    // Ice forces the top layer and marks the tile icy and organic;
                                    // the area step after the loop makes no object for it.
                                    num9 = 712;
                                    tileArray[num5, num6].ice = true;
                                    tileArray[num5, num6].organic = true;
                                    spawner.floorLayer = 2;
                                    floorMaterialType = floorMaterialType.Ice;
                                    break;
                                case "ArenaFloor":
                                    // ArenaFloor sets the arena flag and leaves the material None.
                                    // It is handled with ClearFloor below, so nothing is drawn for
                                    // it.
                                    num9 = 712;
                                    tileArray[num5, num6].arenaFloor = true;
                                    break;
                                case "BrickIndoor":
                                    num9 = 1376;
                                    floorMaterialType = floorMaterialType.BrickIndoor;
                                    break;
                                case "ClearFloor":
                                // Both clear-floor names set only a material; they are kept out of
                                // the drawing step below.
                                case "ClearFloor2":
                                    floorMaterialType = floorMaterialType.ClearFloor;
                                    break;
                        }
                    }
                    // ClearFloor and ArenaFloor draw nothing. They change the spawner's ownedByID
                    // to 88 unless it is 55, then apply ownership, prison and material through
                    // SetExtraFloorParams, where the value 88 has its own handling.
                    bool flag20 = floorName == "ClearFloor" || floorName == "ArenaFloor";
                    if (flag20)
                    {
                        bool flag21 = spawner.ownedByID != 55;
                        if (flag21)
                        {
                            spawner.ownedByID = 88;
                        }
                        this.SetExtraFloorParams(spawner, num5, num6, floorMaterialType, tileArray);
                    }
                    else
                    {
                        // ClearFloor2 applies the spawner's current ownership unchanged, again
                        // without drawing.
                        bool flag22 = floorName == "ClearFloor2";
                        if (flag22)
                        {
                            this.SetExtraFloorParams(spawner, num5, num6, floorMaterialType, tileArray);
                        }
                        else
                        {
                            bool flag23 = !(floorName == "Bridge");
                            if (flag23)
                            {
                                // Layer 0 draws into the base floor tilemap and takes ownership
                                // and material through SetExtraFloorParams. Layers 1 and 2 draw
                                // into tilemapFloors3 and tilemapFloors4 and use their own offset
                                // and material fields. They fill in the prison value only when the
                                // tile has none and leave ownership alone. Any other layer value
                                // writes nothing.
                                bool flag24 = spawner.floorLayer == 0;
                                if (flag24)
                                {
                                    this.tilemapFloors.SetTile(num5, num6, 0, 1);
                                    tileArray[num5, num6].floorMaterialOffset = num9;
                                    this.SetExtraFloorParams(spawner, num5, num6, floorMaterialType, tileArray);
                                }
                                else
                                {
                                    bool flag25 = spawner.floorLayer == 1;
                                    if (flag25)
                                    {
                                        this.tilemapFloors3.SetTile(num5, num6, 0, 1);
                                        tileArray[num5, num6].floorMaterialOffset3 = num9;
                                        tileArray[num5, num6].floorMaterial3 = floorMaterialType;
                                        bool flag26 = tileArray[num5, num6].prison == 0;
                                        if (flag26)
                                        {
                                            tileArray[num5, num6].prison = spawner.prison;
                                        }
                                    }
                                    else
                                    {
                                        bool flag27 = spawner.floorLayer == 2;
                                        if (flag27)
                                        {
                                            this.tilemapFloors4.SetTile(num5, num6, 0, 1);
                                            tileArray[num5, num6].floorMaterialOffset4 = num9;
                                            tileArray[num5, num6].floorMaterial4 = floorMaterialType;
                                            bool flag28 = tileArray[num5, num6].prison == 0;
                                            if (flag28)
                                            {
                                                tileArray[num5, num6].prison = spawner.prison;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // Reached only when the loop finished without an early return. From here one area-wide
        // object is chosen by the final floorName.
        spawner.spawned = true;
        // Holes, canal holes included, get their object through a coroutine started on spawnerMain
        // that covers the whole rectangle.
        bool flag29 = floorName == "Hole" || (floorName == "Canal" && this.gc.canalHoles);
        if (flag29)
        {
            this.gc.spawnerMain.StartCoroutine(this.gc.spawnerMain.SpawnHoleLate(null, myPos, myScale, Quaternion.Euler(0f, 0f, 0f), true, false));
        }
        else
        {
            // Water, Pool and plain Canal share one Water object. Its reference and UID are stored
            // in each tile collected in list3, written through this.tileInfo.tileArray.
            bool flag30 = floorName == "Water" || floorName == "Canal" || floorName == "Pool";
            if (flag30)
            {
                Chunk mySource = startingChunkReal;
                Water water = this.gc.spawnerMain.SpawnWater(null, myPos, myScale, base.transform.rotation, true, mySource);
                for (int i = 0; i < list3.Count; i++)
                {
                    this.tileInfo.tileArray[(int)list3[i].x, (int)list3[i].y].waterReal = water;
                    this.tileInfo.tileArray[(int)list3[i].x, (int)list3[i].y].waterRealID = water.UID;
                }
            }
            else
            {
                // Ice, Bridge and CityParkFloor need no area object and no owner collider.
                bool flag31 = floorName == "Ice" || floorName == "Bridge" || floorName == "CityParkFloor";
                if (!flag31)
                {
                    bool flag32 = floorName == "ConveyorBelt";
                    if (flag32)
                    {
                        Chunk mySource2 = startingChunkReal;
                        // The direction defaults this way: any spawner direction other than N, S,
                        // E or W becomes S.
                        string text3 = "N";
                        string text4 = spawner.direction;
                        if (text4 == "N" || text4 == "S" || text4 == "E" || text4 == "W")
                        {
                            text3 = text4;
                        }
                        else
                        {
                            text3 = "S";
                        }
                        // The chunk transforms are applied in a fixed order: X mirror, then Y
                        // mirror, then rotation. Each one is skipped when the spawner sets
                        // skipRotations. The X mirror swaps E and W and keeps N and S.
                        bool flag33 = mySource2.chunkDirX == "Reverse" && !spawner.skipRotations;
                        if (flag33)
                        {
                            string text6 = text3;
                            string text7 = text6;
                            if (text7 != null)
                            {
                                if (!(text7 == "N"))
                                {
                                    if (!(text7 == "S"))
                                    {
                                        if (!(text7 == "E"))
                                        {
                                            if (text7 == "W")
                                            {
                                                text3 = "E";
                                            }
                                        }
                                        else
                                        {
                                            text3 = "W";
                                        }
                                    }
                                    else
                                    {
                                        text3 = "S";
                                    }
                                }
                                else
                                {
                                    text3 = "N";
                                }
                            }
                        }
                        // The Y mirror swaps N and S and keeps E and W.
                        bool flag34 = mySource2.chunkDirY == "Reverse" && !spawner.skipRotations;
                        if (flag34)
                        {
                            string text8 = text3;
                            string text9 = text8;
                            if (text9 != null)
                            {
                                if (!(text9 == "N"))
                                {
                                    if (!(text9 == "S"))
                                    {
                                        if (!(text9 == "E"))
                                        {
                                            if (text9 == "W")
                                            {
                                                text3 = "W";
                                            }
                                        }
                                        else
                                        {
                                            text3 = "E";
                                        }
                                    }
                                    else
                                    {
                                        text3 = "N";
                                    }
                                }
                                else
                                {
                                    text3 = "S";
                                }
                            }
                        }
                        // A chunkRotate of 1 turns N to W, W to S, S to E and E to N. Example:
                        // direction E in a chunk with chunkDirY Reverse and chunkRotate 1 stays E
                        // through the mirror and ends as N.
                        bool flag35 = mySource2.chunkRotate == 1 && !spawner.skipRotations;
                        if (flag35)
                        {
                            string text10 = text3;
                            string text11 = text10;
                            if (text11 != null)
                            {
                                if (!(text11 == "N"))
                                {
                                    if (!(text11 == "S"))
                                    {
                                        if (!(text11 == "E"))
                                        {
                                            if (text11 == "W")
                                            {
                                                text3 = "S";
                                            }
                                        }
                                        else
                                        {
                                            text3 = "N";
                                        }
                                    }
                                    else
                                    {
                                        text3 = "E";
                                    }
                                }
                                else
                                {
                                    text3 = "W";
                                }
                            }
                        }
                        // Spawns one belt for the whole rectangle. Each collected tile then gets
                        // the final direction, and each image is moved under the belt and added to
                        // its imageList.
                        GameObject gameObject = this.gc.spawnerMain.SpawnConveyorBelt(null, myPos, myScale, base.transform.rotation, text3, true, mySource2).gameObject;
                        ConveyorBelt component = gameObject.GetComponent<ConveyorBelt>();
                        for (int j = 0; j < list.Count; j++)
                        {
                            list[j].direction = text3;
                            list2[j].transform.SetParent(gameObject.transform);
                            component.imageList.Add(list2[j]);
                        }
                    }
                    else
                    {
                        // Same ownership default as SetExtraFloorParams: a zero ownedByID takes
                        // ownerID if that is set, else 1. Afterwards ownedByID is never 0, so the
                        // check below depends only on streamingWorld. Every remaining floor name
                        // ends here, including ClearFloor, the empty name and unknown names.
                        bool flag36 = spawner.ownerID != 0 && spawner.ownedByID == 0;
                        if (flag36)
                        {
                            spawner.ownedByID = spawner.ownerID;
                        }
                        else
                        {
                            bool flag37 = spawner.ownedByID == 0;
                            if (flag37)
                            {
                                spawner.ownedByID = 1;
                            }
                        }
                        bool flag38 = spawner.ownedByID != 0 && !this.gc.streamingWorld;
                        if (flag38)
                        {
                            // The owner-property collider sits at the rectangle centre with z -0.7
                            // and is sized to the rectangle in world units.
                            Vector3 positionValue = new Vector3(myPos.x, myPos.y, -0.7f);
                            GameObject gameObject2 = null;
                            gameObject2 = UnityEngine.Object.Instantiate<GameObject>(this.gc.spawnerMain.ownerPropertyColliderPrefab, positionValue, Quaternion.Euler(0f, 0f, 0f));
                            BoxCollider2D component2 = gameObject2.GetComponent<BoxCollider2D>();
                            // When the rotation's z component is positive, width and height are
                            // swapped. Example: myScale 2 by 3 gives a 1.92 by 1.28 box instead of
                            // 1.28 by 1.92.
                            bool flag41 = base.transform.rotation.z > 0f;
                            if (flag41)
                            {
                                component2.size = new Vector2(myScale.y * 0.64f, myScale.x * 0.64f);
                            }
                            else
                            {
                                component2.size = new Vector2(myScale.x * 0.64f, myScale.y * 0.64f);
                            }
                            // Parented under floorPenaltiesNest and registered in
                            // gc.ownerPropertyList.
                            gameObject2.transform.SetParent(this.gc.floorPenaltiesNest.transform);
                            this.gc.ownerPropertyList.Add(gameObject2);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Settles a tile's owner, prison and material. A tile owned by 88 is released when a spawner
    /// with another ownedByID writes to it. A spawner with 88 leaves any tile that still has an
    /// owner untouched, material included. Otherwise the spawner's ownedByID is defaulted and
    /// stored on the tile. Example: tile owner 88 and spawner 5 gives owner 5; tile owner 3 and
    /// spawner 88 changes nothing.
    /// </summary>
    public void SetExtraFloorParams(SpawnerBasic spawner, int xPosition, int yPosition, floorMaterialType floorType, TileData[,] myTileArray)
    {
        TileData tileData = myTileArray[xPosition, yPosition];
        bool flag = tileData.owner == 88 && spawner.ownedByID != 88;
        if (flag)
        {
            tileData.owner = 0;
        }
        bool flag2 = tileData.owner != 0 && spawner.ownedByID == 88;
        if (!flag2)
        {
            // The spawner's own ownedByID is changed here, so the default persists for its later
            // tiles.
            bool flag3 = spawner.ownerID != 0 && spawner.ownedByID == 0;
            if (flag3)
            {
                spawner.ownedByID = spawner.ownerID;
            }
            else
            {
                bool flag4 = spawner.ownedByID == 0;
                if (flag4)
                {
                    spawner.ownedByID = 1;
                }
            }
            tileData.owner = spawner.ownedByID;
            // The prison value is filled in only when the tile has none, so the first spawner that
            // sets it keeps it.
            bool flag5 = tileData.prison == 0;
            if (flag5)
            {
                tileData.prison = spawner.prison;
            }
            tileData.floorMaterial = floorType;
        }
    }

    /// <summary>
    /// Set by GetInfo. Spawn dereferences it from its first line, so GetInfo has to run before any
    /// spawn.
    /// </summary>
    private GameController gc;

    public RandomSelection rnd;

    public GameObject chunkPrefab;

    public LoadLevel loadLevel;

    public TileInfo tileInfo;

    public tk2dTileMap tilemapWalls;

    /// <summary>
    /// Base floor tilemap, used by layer 0 and by canal holes. In a streaming world Spawn replaces
    /// it per tile with the tilemap of the current block.
    /// </summary>
    public tk2dTileMap tilemapFloors;

    public tk2dTileMap tilemapFloors2;

    /// <summary>
    /// Target of layer 1 tiles.
    /// </summary>
    public tk2dTileMap tilemapFloors3;

    /// <summary>
    /// Target of layer 2 tiles. Water, Pool, Ice, Hole and ConveyorBelt force this layer.
    /// </summary>
    public tk2dTileMap tilemapFloors4;

}
