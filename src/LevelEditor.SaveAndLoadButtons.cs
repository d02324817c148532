/*
 * Turns the editor's tile grid into chunk and chunk-pack data, stores the results, and routes the
 * editor's load and list buttons. SaveChunkData merges runs of matching wall and floor tiles into
 * rectangular spawners and adds one spawner for each other filled tile. It copies matching custom
 * characters, then stores the chunk in one of chunkLoadBasic's in-memory lists or serializes it to
 * disk. FillSpawner supplies the per-tile fields for both kinds of spawner, and LoadFromPrefab
 * reads the same in-memory lists back by name. Most Pressed handlers set scrollingMenuType before
 * building a list, and PressedCancelLoad and PressedExtraLoad later branch on that shared string.
 */
using Steamworks;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class LevelEditor : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// Builds a ChunkData from the current tiles and returns it. With saveToFile false it goes into
    /// a memory list chosen by saveToPrefab, and with saveToFile true it is written as a .dat file.
    /// Returns null only when the Chunks folder cannot be created. The tile groupNum values are
    /// overwritten as a side effect.
    /// </summary>
    public ChunkData SaveChunkData(bool saveToFile, bool saveToPrefab)
    {
        ChunkData chunkData = new ChunkData();
        chunkData.chunkName = chunkName;
        // An empty name is replaced, so a chunk is always stored and looked up under a non-empty
        // name.
        if (chunkName == "")
        {
            chunkData.chunkName = "TestData";
        }
        chunkData.shape = chunkShape;
        chunkData.description = chunkDescription;
        chunkData.userCreated = true;
        chunkData.functionType = "";
        // Defaults describe a 16 by 16 grid whose rows are 16 tiles apart in each layer list.
        // originX and originY are subtracted when tile coordinates are turned into positions.
        int gridWidth = 16;
        int gridHeight = 16;
        int rowStride = 16;
        int originX = 480;
        int originY = 480;
        int halfShiftX = 0;
        int halfShiftY = 0;
        int nudgeX = 0;
        int nudgeY = 0;
        // Shape 5 doubles the grid height and shape 6 doubles both sides. The larger origin, half
        // shift and nudge values move positions so the bigger grid stays centred around zero; for
        // shape 6 the row stride also grows to 32.
        if (chunkShape == 5)
        {
            gridWidth = 16;
            gridHeight = 32;
            rowStride = 16;
            originY *= 2;
            halfShiftY = 1;
            nudgeY = -1;
        }
        else if (chunkShape == 6)
        {
            gridWidth = 32;
            gridHeight = 32;
            rowStride = 32;
            originX *= 2;
            originY *= 2;
            halfShiftX = 1;
            halfShiftY = 1;
            nudgeX = -1;
            nudgeY = -1;
        }
        // Upper bound for tile indices below; each layer list is indexed directly by a tile's
        // totalNum, so each list must hold at least tileCount tiles in grid order.
        int tileCount = gridWidth * gridHeight;

        // Group numbers are reset first because zero marks a tile as not yet claimed by any
        // rectangle.
        foreach (LevelEditorTile tile in levelEditorTiles)
        {
            tile.groupNum = 0;
        }

        // Runs the same rectangle merge over four layers in turn: walls, then the three floor
        // lists. Group numbers restart at 1 in each layer.
        for (int i=0; i<4; i++)
        {
            List<LevelEditorTile> tileList = new List<LevelEditorTile>();
            switch (i)
            {
                case 0:
                    tileList = wallTiles;
                    break;
                case 1:
                    tileList = floorTiles;
                    break;
                case 2:
                    tileList = floorTiles2;
                    break;
                case 3:
                    tileList = floorTiles3;
                    break;
            }

            // Each pass of this loop claims one rectangle. The 500 cap bounds the work if tiles
            // keep qualifying, and the loop normally ends through the break when no unclaimed tile
            // is left.
            int groupCount = 0;
            bool stillFindingLinkedTiles = true;
            for (int j = 0; stillFindingLinkedTiles && j < 500; j++)
            {
                bool foundStart = false;
                LevelEditorTile startTile = null;
                float endX = 0f;
                foreach (LevelEditorTile candidate in tileList)
                {
                    // The first unclaimed, filled tile in list order that has a name, or is a
                    // patrol point, starts the next rectangle. Because list order is row by row,
                    // this is the top-left corner of the rectangle.
                    if (!foundStart && candidate.groupNum == 0 && (!(candidate.tileName == "") || candidate.tileType == "PatrolPoints") && candidate.tileFilled == true)
                    {
                        startTile = candidate;
                        endX = candidate.posX;
                        foundStart = true;
                        groupCount++;
                        candidate.groupNum = groupCount;
                        break;
                    }
                }
                // No start tile means every qualifying tile in this layer is grouped, so the layer
                // is finished.
                if (!foundStart) break;

                int widthCount = 1;
                int heightCount = 1;
                int rowEndIndex = 0;
                // Grows the rectangle to the right along the start row while tiles match the start
                // tile and are unclaimed. rowEndIndex records the first index that stops the run,
                // which is one past the last tile of the row.
                for (int k = startTile.totalNum + 1; k < tileCount; k++)
                {
                    LevelEditorTile nextTile = tileList[k];
                    // A change of posY means the scan has wrapped onto the next grid row, which
                    // also ends the run.
                    if (nextTile.posY == startTile.posY && nextTile.groupNum == 0)
                    {
                        if (CompareTiles(nextTile, startTile))
                        {
                            nextTile.groupNum = groupCount;
                            widthCount++;
                            endX += 1f;
                        }
                        else
                        {
                            rowEndIndex = k;
                            break;
                        }
                    }
                    else
                    {
                        rowEndIndex = k;
                        break;
                    }
                }
                // The next rows are tested with the same column range [rowStart, rowEnd), moved
                // down one row by adding rowStride each step.
                int rowStart = startTile.totalNum;
                int rowEnd = rowEndIndex;
                float endY = startTile.posY;
                bool stillFindingLinkedTiles2 = true;
                // Grows the rectangle downward one full row at a time, up to 100 rows. A row is
                // taken only if every tile in the range matches the start tile and is unclaimed,
                // so the group always stays a full rectangle.
                for (int rowStep = 0; stillFindingLinkedTiles2 && rowStep < 100; rowStep++)
                {
                    rowStart += rowStride;
                    rowEnd += rowStride;
                    // Stepping past the last row of the grid ends the downward growth.
                    if (rowStart < tileCount)
                    {
                        for (int index = rowStart; index < rowEnd; index++)
                        {
                            LevelEditorTile belowTile = tileList[index];
                            if (!CompareTiles(belowTile, startTile) || belowTile.groupNum != 0)
                            {
                                stillFindingLinkedTiles2 = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        stillFindingLinkedTiles2 = false;
                    }
                    // Tiles are marked in a second pass so that a row that fails partway through
                    // leaves no tile claimed.
                    if (stillFindingLinkedTiles2)
                    {
                        for (int index = rowStart; index < rowEnd; index++)
                        {
                            tileList[index].groupNum = groupCount;
                        }
                        heightCount++;
                        endY += 1f;
                    }
                }
                // One spawner stands for the whole rectangle. Its centre is the mean of the first
                // and last tile coordinates, and its scale is the tile count on each side.
                SpawnerBasic spawnerBasic = new SpawnerBasic();
                spawnerBasic = FillSpawner(spawnerBasic, startTile);
                spawnerBasic.simplePosX = (startTile.posX + endX) / 2f;
                spawnerBasic.simplePosY = (startTile.posY + endY) / 2f;
                // Example on the default grid: a 3 by 3 block from (2,3) to (4,5) has its centre
                // at (3,4). That gives myPosX 3*64-480 = -288 and myPosY 4*64-480 = -224, with
                // scale 3 by 3.
                spawnerBasic.myPosX = spawnerBasic.simplePosX * 64f - originX + nudgeX;
                spawnerBasic.myPosY = spawnerBasic.simplePosY * 64f - originY + nudgeY;
                spawnerBasic.myScaleX = widthCount;
                spawnerBasic.myScaleY = heightCount;
                spawnerBasic.leftPos = (int)startTile.posX;
                spawnerBasic.rightPos = (int)endX;
                spawnerBasic.topPos = (int)startTile.posY;
                spawnerBasic.bottomPos = (int)endY;
                chunkData.spawnerList.Add(spawnerBasic);
            }
        }

        // Every filled tile that is not a wall or floor becomes its own spawner at scale 1. These
        // use a half-size step and the shift and nudge values instead of the rectangle formula
        // above.
        foreach (LevelEditorTile otherTile in levelEditorTiles)
        {
            if (!(otherTile.tileType == "Walls") && !(otherTile.tileType == "Floors") && (!(otherTile.tileName == "") || otherTile.tileType == "PatrolPoints") && otherTile.tileFilled == true)
            {
                SpawnerBasic objectSpawner = new SpawnerBasic();
                objectSpawner = FillSpawner(objectSpawner, otherTile);
                // Example with shape 6: posX 10 gives (10+1-2)*32-960 = -672. On the default grid,
                // posX 10 gives 10*32-480 = -160.
                objectSpawner.myPosX = ((objectSpawner.simplePosX + (float)halfShiftX + (float)(nudgeX * 2)) * 64f / 2f - originX);
                objectSpawner.myPosY = ((objectSpawner.simplePosY + (float)halfShiftY + (float)(nudgeY * 2)) * 64f / 2f - originY);
                chunkData.spawnerList.Add(objectSpawner);
            }
        }

        // A custom character is copied into the chunk when some spawner carries its name. It is
        // added once for each spawner with that name.
        for (int charIndex = 0; charIndex < customCharacterList.Count; charIndex++)
        {
            for (int spawnerIndex = 0; spawnerIndex < chunkData.spawnerList.Count; spawnerIndex++)
            {
                if (customCharacterList[charIndex].characterName == chunkData.spawnerList[spawnerIndex].spawnerName)
                {
                    chunkData.customCharacterList.Add(customCharacterList[charIndex]);
                }
            }
        }

        // In-memory saves replace an entry with the same chunk name, or append one if none exists.
        // chunkListBasic2 is used for prefab saves and chunkListBasicTemp otherwise.
        if (!saveToFile)
        {
            if (saveToPrefab)
            {
                bool replaced = false;
                for (int index = 0; index < chunkLoadBasic.chunkListBasic2.Count; index++)
                {
                    if (chunkLoadBasic.chunkListBasic2[index].chunkName == chunkData.chunkName)
                    {
                        chunkLoadBasic.chunkListBasic2[index] = chunkData;
                        replaced = true;
                        break;
                    }
                }
                if (!replaced)
                {
                    chunkLoadBasic.chunkListBasic2.Add(chunkData);
                }
            }
            else
            {
                bool replacedTemp = false;
                for (int index = 0; index < chunkLoadBasic.chunkListBasicTemp.Count; index++)
                {
                    if (chunkLoadBasic.chunkListBasicTemp[index].chunkName == chunkData.chunkName)
                    {
                        chunkLoadBasic.chunkListBasicTemp[index] = chunkData;
                        replacedTemp = true;
                        break;
                    }
                }
                if (!replacedTemp)
                {
                    chunkLoadBasic.chunkListBasicTemp.Add(chunkData);
                }
            }
        }
        else
        {
            // The data folder is the Documents subfolder only when gc.usingMyDocuments is set on a
            // build that is not Mac, Linux or UWP; all other builds use
            // Application.persistentDataPath.
            string folderPath = Application.persistentDataPath;
            if (gc.usingMyDocuments && !gc.macVersion && !gc.linuxVersion && !gc.usingUWP)
            {
                folderPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/" + gc.dataFolder;
            }
            if (!Directory.Exists(folderPath + "/Chunks/"))
            {
                Directory.CreateDirectory(folderPath + "/Chunks/");
            }
            // Checks again after the create call; if the folder still does not exist, the save
            // gives up and returns null instead of throwing.
            if (!Directory.Exists(folderPath + "/Chunks/"))
            {
                Debug.LogError("Could not create directory");
                return null;
            }
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            FileStream fileStream = null;
            // Both branches call File.Create, which truncates an existing file, so a save always
            // overwrites the chunk with the same name.
            if (!File.Exists(folderPath + "/Chunks/" + chunkData.chunkName + ".dat"))
            {
                fileStream = File.Create(folderPath + "/Chunks/" + chunkData.chunkName + ".dat");
            }
            else
            {
                fileStream = File.Create(folderPath + "/Chunks/" + chunkData.chunkName + ".dat");
            }
            // Serialization uses the .NET BinaryFormatter, so ChunkData and everything it
            // references must be serializable.
            binaryFormatter.Serialize(fileStream, chunkData);
            fileStream.Close();
        }
        return chunkData;
    }

    /// <summary>
    /// Packs curChunkPackList with the publish fields into a ChunkPackData and, if asked, writes it
    /// to ChunkPacks/&lt;name&gt;/&lt;name&gt;.dat. Returns null only when a folder cannot be
    /// created.
    /// </summary>
    public ChunkPackData SaveChunkPack(bool saveToFile)
    {
        ChunkPackData chunkPackData = new ChunkPackData();
        // The pack name comes straight from the name field's text, not from chunkName, and falls
        // back to a fixed name when it is empty.
        chunkPackData.chunkPackName = chunkNameField.text;
        if (chunkPackData.chunkPackName == "")
        {
            chunkPackData.chunkPackName = "TestDataChunkPack";
        }
        chunkPackData.chunkPackDescription = "";
        // Assigns the list reference itself, so later changes to curChunkPackList also show in the
        // returned pack data.
        chunkPackData.chunkList = curChunkPackList;
        chunkPackData.publishedFileID = curPublishedFileID;
        chunkPackData.publishedFileName = curPublishedFileName;
        // The version number goes up on every call, including calls that do not write to disk.
        curVersionNum++;
        chunkPackData.versionNum = curVersionNum;
        if (saveToFile)
        {
            string folderPath = Application.persistentDataPath;
            if (gc.usingMyDocuments && !gc.macVersion && !gc.linuxVersion && !gc.usingUWP)
            {
                folderPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/" + gc.dataFolder;
            }
            if (!Directory.Exists(folderPath + "/ChunkPacks/"))
            {
                Directory.CreateDirectory(folderPath + "/ChunkPacks/");
            }
            if (!Directory.Exists(folderPath + "/ChunkPacks/"))
            {
                Debug.LogError("Could not create directory");
                return null;
            }
            // Each pack gets its own subfolder named after the pack; as with the parent folder, a
            // failed create returns null.
            if (!Directory.Exists(folderPath + "/ChunkPacks/" + chunkPackData.chunkPackName + "/"))
            {
                Directory.CreateDirectory(folderPath + "/ChunkPacks/" + chunkPackData.chunkPackName + "/");
                if (!Directory.Exists(folderPath + "/ChunkPacks/" + chunkPackData.chunkPackName + "/"))
                {
                    Debug.LogError("Could not create directory");
                    return null;
                }
            }
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            FileStream fileStream = null;
            if (!File.Exists(folderPath + "/ChunkPacks/" + chunkPackData.chunkPackName + "/" + chunkPackData.chunkPackName + ".dat"))
            {
                fileStream = File.Create(folderPath + "/ChunkPacks/" + chunkPackData.chunkPackName + "/" + chunkPackData.chunkPackName + ".dat");
            }
            else
            {
                fileStream = File.Create(folderPath + "/ChunkPacks/" + chunkPackData.chunkPackName + "/" + chunkPackData.chunkPackName + ".dat");
            }
            binaryFormatter.Serialize(fileStream, chunkPackData);
            fileStream.Close();
        }
        return chunkPackData;
    }

    /// <summary>
    /// Copies a tile's spawn settings onto the given spawner and returns that same instance.
    /// Integer flags equal to 1 become true and any other value becomes false. The scale is reset
    /// to 1, so callers that merge tiles must set the scale afterwards.
    /// </summary>
    public SpawnerBasic FillSpawner(SpawnerBasic mySpawner, LevelEditorTile myTile)
    {
        mySpawner.spawnerName = myTile.tileName;
        mySpawner.levelEditorSpawner = true;
        mySpawner.totalNum = myTile.totalNum;
        mySpawner.simplePosX = myTile.posX;
        mySpawner.simplePosY = myTile.posY;
        mySpawner.myScaleX = 1f;
        mySpawner.myScaleY = 1f;
        mySpawner.spawnChance = myTile.spawnChance;
        mySpawner.spawnChance2 = myTile.spawnChance2;
        mySpawner.spawnChance3 = myTile.spawnChance3;
        if (myTile.important == 1)
        {
            mySpawner.important = true;
        }
        else
        {
            mySpawner.important = false;
        }
        mySpawner.ownerID = myTile.ownerID;
        mySpawner.ownedByID = myTile.ownedByID;
        mySpawner.extraVar = myTile.extraVar;
        // Any exception while reading the extra strings is swallowed, so the remaining fields are
        // still copied.
        try
        {
            mySpawner.extraVarString = myTile.extraVarString;
            mySpawner.extraVarString2 = myTile.extraVarString2;
            mySpawner.extraVarString3 = myTile.extraVarString3;
            mySpawner.extraVarString4 = myTile.extraVarString4;
        }
        catch
        {
        }
        mySpawner.multipleInChunk = myTile.multipleInChunk;
        mySpawner.prison = myTile.prison;
        mySpawner.floorLayer = myTile.floorLayer;
        mySpawner.protectsProperty = myTile.protectsProperty;
        mySpawner.patrolNum = myTile.patrolNum;
        mySpawner.pointNum = myTile.pointNum;
        // Same treatment for the object count: a failure skips only itemCount.
        try
        {
            mySpawner.itemCount = myTile.objectCount;
        }
        catch
        {
        }
        mySpawner.oneOfEachScene = myTile.oneOfEachScene;
        mySpawner.direction = myTile.direction;
        mySpawner.defaultGoal = myTile.defaultGoal;
        mySpawner.lightSize = myTile.lightSize;
        mySpawner.lightSizeMedX = myTile.lightSizeMedX;
        mySpawner.lightSizeMedY = myTile.lightSizeMedY;
        if (myTile.onlyFull == 1)
        {
            mySpawner.onlyFull = true;
        }
        else
        {
            mySpawner.onlyFull = false;
        }
        if (myTile.onlyMed == 1)
        {
            mySpawner.onlyMed = true;
        }
        else
        {
            mySpawner.onlyMed = false;
        }
        // Maps the plural tile category to the singular spawner type. An unknown or null category
        // leaves spawnerType as it was on the incoming spawner.
        string tileType = myTile.tileType;
        if (tileType != null)
        {
            switch (tileType)
            {
                case "Walls":
                    mySpawner.spawnerType = "Wall";
                    break;
                case "Floors":
                    mySpawner.spawnerType = "Floor";
                    break;
                case "Objects":
                    mySpawner.spawnerType = "Object";
                    break;
                case "Agents":
                    mySpawner.spawnerType = "Agent";
                    break;
                case "Lights":
                    mySpawner.spawnerType = "Light";
                    break;
                case "PatrolPoints":
                    mySpawner.spawnerType = "PatrolPoint";
                    break;
                case "Items":
                    mySpawner.spawnerType = "Item";
                    break;
            }
        }
        return mySpawner;
    }

    /// <summary>
    /// Looks for a chunk by name across the built-in, prefab-saved and temporary lists, in that
    /// order. The first match is loaded at offset 0,0 and the camera is reset, so a built-in chunk
    /// hides a saved one with the same name. Nothing happens if no name matches.
    /// </summary>
    public void LoadFromPrefab(string myChunkName)
    {
        List<ChunkData> allChunks = new List<ChunkData>();
        foreach (ChunkData chunk in chunkLoadBasic.chunkListBasic)
        {
            allChunks.Add(chunk);
        }
        foreach (ChunkData chunk in chunkLoadBasic.chunkListBasic2)
        {
            allChunks.Add(chunk);
        }
        foreach (ChunkData chunk in chunkLoadBasic.chunkListBasicTemp)
        {
            allChunks.Add(chunk);
        }
        for (int i = 0; i < allChunks.Count; i++)
        {
            if (allChunks[i].chunkName == myChunkName)
            {
                LoadChunkData(allChunks[i], 0, 0, true, null);
                SetInitialCameraPos();
                break;
            }
        }
    }

    /// <summary>
    /// Asks for confirmation before starting a new document of the current kind. The mode flags are
    /// checked in a fixed order: campaign, then level, then chunk pack, then plain chunk.
    /// </summary>
    public void PressedNewButton()
    {
        loadingPrefab = false;
        if (campaignMode)
        {
            OpenYesNoSelection("NewCampaign");
        }
        else if (levelMode)
        {
            OpenYesNoSelection("NewLevel");
        }
        else if (chunkPacksMode)
        {
            OpenYesNoSelection("NewChunkPack");
        }
        else
        {
            OpenYesNoSelection("NewChunk");
        }
    }

    /// <summary>
    /// Opens the load menu for the current mode, with the same precedence as PressedNewButton.
    /// loadingPrefab is cleared so the selection is treated as a file load.
    /// </summary>
    public void PressedLoad()
    {
        loadingPrefab = false;
        if (campaignMode)
        {
            scrollingMenuType = "LoadCampaigns";
            OpenLoadCampaign();
        }
        else if (levelMode)
        {
            scrollingMenuType = "LoadLevels";
            OpenLoadLevel();
        }
        else if (chunkPacksMode)
        {
            scrollingMenuType = "LoadChunkPacks";
            OpenLoadChunkPack();
        }
        else
        {
            scrollingMenuType = "LoadFile";
            CreateLoadList();
        }
    }

    /// <summary>
    /// loadingPrefab is set in every mode, but the prefab list opens only in plain chunk mode.
    /// </summary>
    public void PressedLoadPrefab()
    {
        loadingPrefab = true;
        if (!levelMode && !campaignMode && !chunkPacksMode)
        {
            scrollingMenuType = "LoadPrefab";
            CreateLoadListPrefab();
        }
    }

    /// <summary>
    /// The list handlers below all record a menu type before building their list, so later
    /// selection, cancel and extra actions can tell which list is open.
    /// </summary>
    public void PressedLoadObjects()
    {
        scrollingMenuType = "LoadObject";
        CreateObjectList();
    }

    public void PressedLoadAgents()
    {
        scrollingMenuType = "LoadAgent";
        CreateAgentList();
    }

    public void PressedLoadItems()
    {
        scrollingMenuType = "LoadItem";
        CreateItemList();
    }

    public void PressedLoadWalls()
    {
        scrollingMenuType = "LoadWall";
        CreateWallList();
    }

    public void PressedLoadFloors()
    {
        scrollingMenuType = "LoadFloor";
        CreateFloorList();
    }

    public void PressedLoadLights()
    {
        scrollingMenuType = "LoadLight";
        CreateLightList();
    }

    /// <summary>
    /// Builds the same lists as the prefab and file loads but under different menu types, so a
    /// choice is handled differently without touching loadingPrefab.
    /// </summary>
    public void PressedLoadChunksPrefab()
    {
        scrollingMenuType = "LoadChunksPrefab";
        CreateLoadListPrefab();
    }

    public void PressedLoadChunksFile()
    {
        scrollingMenuType = "LoadChunksFile";
        CreateLoadList();
    }

    public void PressedLoadLevels()
    {
        scrollingMenuType = "LoadLevels";
        OpenLoadLevel();
    }

    public void PressedLoadCampaignStack()
    {
        scrollingMenuType = "LoadCampaignStack";
        CreateCampaignStack();
    }

    public void PressedLoadLevelListCampaign()
    {
        scrollingMenuType = "LoadLevelListCampaign";
        OpenLoadLevelListCampaign();
    }

    /// <summary>
    /// Reuses the chunk file list; the LoadChunkPackChunks type makes PressedExtraLoad treat it as
    /// the chunk-pack picker.
    /// </summary>
    public void PressedLoadChunkPackChunks()
    {
        scrollingMenuType = "LoadChunkPackChunks";
        CreateLoadList();
    }

    public void PressedLoadCampaigns()
    {
        scrollingMenuType = "LoadCampaigns";
        OpenLoadCampaign();
    }

    /// <summary>
    /// In campaign mode it shows downloaded campaigns; in every other mode it shows downloaded
    /// chunk packs.
    /// </summary>
    public void PressedLoadDownloads()
    {
        if (campaignMode)
        {
            scrollingMenuType = "LoadCampaignDownloads";
            OpenLoadCampaign();
        }
        else
        {
            scrollingMenuType = "LoadChunkPackDownloads";
            OpenLoadChunkPack();
        }
    }

    public void PressedLoadChunkPackDownloads()
    {
        scrollingMenuType = "LoadChunkPackDownloads";
        OpenLoadChunkPack();
    }

    public void PressedLoadLevelFeatures()
    {
        scrollingMenuType = "LoadLevelFeatures";
        CreateLevelFeatureList();
    }

    public void PressedLoadLevelThemes()
    {
        scrollingMenuType = "LoadLevelThemes";
        CreateLevelThemeList();
    }

    public void PressedLoadLevelThemesChunk()
    {
        scrollingMenuType = "LoadLevelThemesChunk";
        CreateLevelThemeList();
    }

    public void PressedLoadDisasters()
    {
        scrollingMenuType = "LoadDisasters";
        CreateDisasterList();
    }

    public void PressedLoadMusic()
    {
        scrollingMenuType = "LoadMusic";
        CreateMusicList();
    }

    public void PressedLoadDifficulty()
    {
        scrollingMenuType = "LoadDifficulty";
        CreateDifficultyList();
    }

    public void PressedLoadQuests()
    {
        scrollingMenuType = "LoadQuests";
        CreateQuestList();
    }

    public void PressedRandomizeLevelContentList()
    {
        scrollingMenuType = "LoadRandomizeLevelContent";
        CreateRandomizeLevelContentList();
    }

    public void PressedRandomizeQuests()
    {
        scrollingMenuType = "LoadRandomizeQuests";
        CreateRandomizeQuestsList();
    }

    public void PressedAllowTeleport()
    {
        scrollingMenuType = "LoadAllowTeleport";
        CreateAllowTeleportList();
    }

    public void PressedUseOnlyChunkPacks()
    {
        scrollingMenuType = "LoadUseOnlyChunkPacks";
        CreateUseOnlyChunkPacksList();
    }

    public void PressedLoadMutatorsLevel()
    {
        scrollingMenuType = "LoadMutatorsLevel";
        CreateMutatorListLevel();
    }

    public void PressedLoadMutatorsCampaign()
    {
        scrollingMenuType = "LoadMutatorsCampaign";
        CreateMutatorListCampaign();
    }

    public void PressedLoadCharactersCampaign()
    {
        scrollingMenuType = "LoadCharactersCampaign";
        CreateCharacterList();
    }

    public void PressedLoadCharactersCampaign2()
    {
        scrollingMenuType = "LoadCharactersCampaign2";
        CreateCharacterList();
    }

    public void PressedLoadCharactersCampaign3()
    {
        scrollingMenuType = "LoadCharactersCampaign3";
        CreateCharacterList();
    }

    public void PressedLoadCharactersCampaign4()
    {
        scrollingMenuType = "LoadCharactersCampaign4";
        CreateCharacterList();
    }

    public void PressedLoadCharactersTesting()
    {
        scrollingMenuType = "LoadCharactersTesting";
        CreateCharacterList();
    }

    public void PressedLoadGoalList()
    {
        scrollingMenuType = "LoadGoal";
        CreateGoalList();
    }

    public void PressedLoadDirectionList()
    {
        scrollingMenuType = "LoadDirection";
        CreateDirectionList();
    }

    /// <summary>
    /// Picks the extra-variable list from the selected tile's name. Only Door, FlameGrate,
    /// LaserEmitter and Elevator have a list; any other name does nothing.
    /// </summary>
    public void PressedLoadExtraVarList()
    {
        string tileName = tileNameObject.text;
        if (tileName != null)
        {
            if (tileName == "Door")
            {
                scrollingMenuType = "LoadExtraVarsDoor";
                CreateExtraVarsDoorList();
                return;
            }
            if (tileName == "FlameGrate")
            {
                scrollingMenuType = "LoadExtraVarsFlameGrate";
                CreateExtraVarsFlameGrateList();
                return;
            }
            if (tileName == "LaserEmitter")
            {
                scrollingMenuType = "LoadExtraVarsLaserEmitter";
                CreateExtraVarsLaserEmitterList();
                return;
            }
            if (tileName == "Elevator")
            {
                scrollingMenuType = "LoadExtraVarsElevator";
                CreateExtraVarsElevatorList();
                return;
            }
        }
    }

    /// <summary>
    /// For objects, chests and safes open the item list and signs open the long-text editor; other
    /// objects do nothing. For agents, the same item list opens under an agent menu type. Other
    /// interfaces do nothing.
    /// </summary>
    public void PressedLoadExtraVarStringList()
    {
        string interfaceName = currentInterface;
        if (interfaceName != null)
        {
            if (interfaceName == "Objects")
            {
                string tileName = tileNameObject.text;
                if (tileName != null)
                {
                    if (tileName == "ChestBasic" || tileName == "Safe")
                    {
                        scrollingMenuType = "LoadExtraVarsStringChest";
                        CreateExtraVarsStringChestList();
                        return;
                    }
                    if (tileName == "Sign")
                    {
                        OpenLongDescription("Sign");
                        return;
                    }
                }
                return;
            }
            if (interfaceName == "Agents")
            {
                scrollingMenuType = "LoadExtraVarsStringAgentItems";
                CreateExtraVarsStringChestList();
                return;
            }
        }
    }

    /// <summary>
    /// Second extra string slot. Only chests, safes and agents have it, and each maps to its own
    /// menu type for the shared item list.
    /// </summary>
    public void PressedLoadExtraVarString2List()
    {
        string interfaceName = currentInterface;
        if (interfaceName != null)
        {
            if (interfaceName == "Objects")
            {
                string tileName = tileNameObject.text;
                if (tileName != null && (tileName == "ChestBasic" || tileName == "Safe"))
                {
                    scrollingMenuType = "LoadExtraVarsString2Chest";
                    CreateExtraVarsStringChestList();
                    return;
                }
            }
            else if (interfaceName == "Agents")
            {
                scrollingMenuType = "LoadExtraVarsStringAgentItems2";
                CreateExtraVarsStringChestList();
                return;
            }
        }
    }

    /// <summary>
    /// Third extra string slot, with the same rules as the second slot and its own menu types.
    /// </summary>
    public void PressedLoadExtraVarString3List()
    {
        string interfaceName = currentInterface;
        if (interfaceName == null)
        {
            return;
        }
        if (interfaceName == "Objects")
        {
            string tileName = tileNameObject.text;
            if (tileName == null)
            {
                return;
            }
            if (!(tileName == "ChestBasic") && !(tileName == "Safe"))
            {
                return;
            }
            scrollingMenuType = "LoadExtraVarsString3Chest";
            CreateExtraVarsStringChestList();
            return;
        }
        else
        {
            if (!(interfaceName == "Agents"))
            {
                return;
            }
            scrollingMenuType = "LoadExtraVarsStringAgentItems3";
            CreateExtraVarsStringChestList();
            return;
        }
    }

    /// <summary>
    /// The fourth slot always opens the long-text editor for agent dialogue, whatever tile is
    /// selected.
    /// </summary>
    public void PressedLoadExtraVarString4List()
    {
        OpenLongDescription("AgentTalk");
    }

    public void PressedLoadProtectsProperty()
    {
        scrollingMenuType = "LoadProtectsProperty";
        CreateProtectsPropertyList();
    }

    public void PressedChunkDescriptionButton()
    {
        scrollingMenuType = "LoadChunkDescription";
        CreateChunkDescriptionList();
    }

    /// <summary>
    /// Shapes 5 and 6 cannot take a special type, so the user gets a notification instead of the
    /// list.
    /// </summary>
    public void PressedChunkSpecialTypeButton()
    {
        if (chunkShape == 5 || chunkShape == 6)
        {
            OpenNotification("SpecialChunksMustBe11");
            return;
        }
        scrollingMenuType = "LoadChunkSpecialType";
        CreateChunkSpecialTypeList();
    }

    /// <summary>
    /// Cancelling the campaign's level list goes back to the campaign stack list; every other menu
    /// closes.
    /// </summary>
    public void PressedCancelLoad()
    {
        if (scrollingMenuType == "LoadLevelListCampaign")
        {
            PressedLoadCampaignStack();
            return;
        }
        DeactivateLoadMenu();
    }

    public void PressedLoadChunkPacksToCampaign()
    {
        scrollingMenuType = "LoadChunkPacksToCampaign";
        OpenLoadChunkPack();
    }

    /// <summary>
    /// Runs the extra action of whichever list is open, chosen by scrollingMenuType. Menu types not
    /// listed here do nothing.
    /// </summary>
    public void PressedExtraLoad()
    {
        string menuType = scrollingMenuType;
        if (menuType != null)
        {
            switch (menuType)
            {
                // On the load lists the extra button starts a new document, with the same
                // confirmation as the New button.
                case "LoadCampaigns":
                case "LoadCampaignDownloads":
                case "LoadLevels":
                case "LoadFile":
                case "LoadPrefab":
                    PressedNewButton();
                    return;
                case "LoadLevelFeatures":
                    List<string> features = new List<string>();
                    // Chooses the theme's default features for theme numbers 0 to 5. Any other
                    // theme leaves the list empty, so every feature ends up cleared.
                    int theme = curLevelTheme;
                    if (theme == 0)
                    {
                        features = CreateLevelFeatureListSlums();
                    }
                    if (theme == 1)
                    {
                        features = CreateLevelFeatureListIndustrial();
                    }
                    if (theme == 2)
                    {
                        features = CreateLevelFeatureListPark();
                    }
                    if (theme == 3)
                    {
                        features = CreateLevelFeatureListDowntown();
                    }
                    if (theme == 4)
                    {
                        features = CreateLevelFeatureListUptown();
                    }
                    if (theme == 5)
                    {
                        features = CreateLevelFeatureListMayorVillage();
                    }
                    // Resets the selection, then highlights each button whose type is in the
                    // theme's list and records it as a current feature.
                    curLevelFeatures.Clear();
                    foreach (ButtonData button in buttonsDataLoad)
                    {
                        button.scrollingHighlighted = false;
                    }
                    foreach (ButtonData button in buttonsDataLoad)
                    {
                        foreach (string feature in features)
                        {
                            if (button.scrollingButtonType == feature)
                            {
                                button.scrollingHighlighted = true;
                                button.highlightedSprite = gc.mainGUI.scrollingMenuScript.solidObjectButtonSelected;
                                curLevelFeatures.Add(feature);
                            }
                        }
                    }
                    scrollerControllerLoad.RefreshMenuData(true);
                    scrollerControllerLoad.myScroller.RefreshActiveCellViews();
                    return;
                // Previews the chosen track. "None" is skipped, and any other value must be a key
                // in musicTrackDic or the lookup throws.
                case "LoadMusic":
                    if (curLevelMusic != "None")
                    {
                        gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic[curLevelMusic];
                        gc.audioHandler.MusicPlay();
                    }
                    return;
                // Selects every chunk in the list and rebuilds curChunkPackList from the buttons'
                // chunk data, replacing any earlier choice.
                case "LoadChunkPackChunks":
                    curChunkPackList.Clear();
                    foreach (ButtonData button in buttonsDataLoad)
                    {
                        button.scrollingHighlighted = false;
                    }
                    // After the first loop clears all highlights, this loop marks every button
                    // again. The menu is then refreshed so the visible cells show the new state.
                    foreach (ButtonData button in buttonsDataLoad)
                    {
                        button.scrollingHighlighted = true;
                        button.highlightedSprite = gc.mainGUI.scrollingMenuScript.solidObjectButtonSelected;
                        curChunkPackList.Add(button.chunkData);
                    }
                    scrollerControllerLoad.RefreshMenuData(true);
                    scrollerControllerLoad.myScroller.RefreshActiveCellViews();
                    return;
            }
        }
    }
}
