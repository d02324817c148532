using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// <summary>
/// Turning saved data back into the editor (chunks onto the grid or into a level's slots, levels,
/// campaigns, chunk packs, the chunk previews), and the extract and refresh tools that copy
/// embedded data out to the content folders or update it from them.
/// </summary>
public partial class LevelEditor
{
	/// <summary>
	/// The folder the content lives in: the documents folder on Windows builds that use it,
	/// persistentDataPath otherwise.
	/// </summary>
	public string GetBasePath()
	{
		string folderPath = Application.persistentDataPath;
		if (this.gc.usingMyDocuments && !this.gc.macVersion && !this.gc.linuxVersion && !this.gc.usingUWP)
		{
			folderPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/" + this.gc.dataFolder;
		}
		return folderPath;
	}

	// Reads one BinaryFormatter file; null when it is missing or can't be read.
	private object ReadDataFile(string filePath)
	{
		if (!File.Exists(filePath))
		{
			return null;
		}
		FileStream fileStream = null;
		object data = null;
		try
		{
			fileStream = File.Open(filePath, FileMode.Open);
			data = new BinaryFormatter { Binder = new SavedDataBinder() }.Deserialize(fileStream);
		}
		catch
		{
			Debug.LogError("Couldn't load data: " + filePath);
		}
		if (fileStream != null)
		{
			fileStream.Close();
		}
		return data;
	}

	private void WriteDataFile(string folderPath, string fileName, object data)
	{
		if (!Directory.Exists(folderPath))
		{
			Directory.CreateDirectory(folderPath);
		}
		FileStream fileStream = File.Create(folderPath + fileName + ".dat");
		new BinaryFormatter().Serialize(fileStream, data);
		fileStream.Close();
	}

	// The names of the folders under a content folder that hold name/name.dat.
	private List<string> GetContentFolderNames(string folderPath)
	{
		List<string> names = new List<string>();
		if (!Directory.Exists(folderPath))
		{
			return names;
		}
		foreach (DirectoryInfo directory in new DirectoryInfo(folderPath).GetDirectories())
		{
			if (!directory.Name.Contains("Backup") && File.Exists(folderPath + directory.Name + "/" + directory.Name + ".dat"))
			{
				names.Add(directory.Name);
			}
		}
		return names;
	}

	/// <summary>
	/// A name the game's own chunks use; such chunks are never saved as files or into levels.
	/// </summary>
	public bool ChunkNameUsed(string myChunkName)
	{
		foreach (ChunkData chunkData in this.chunkLoadBasic.chunkListBasic)
		{
			if (chunkData.chunkName == myChunkName)
			{
				return true;
			}
		}
		foreach (ChunkData chunkData in this.chunkLoadBasic.chunkListBasic2)
		{
			if (chunkData.chunkName == myChunkName)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// "None" and "Random" stand for an empty and a random level in a campaign's level list.
	/// </summary>
	public bool LevelNameUsed(string myLevelName)
	{
		return myLevelName == "None" || myLevelName == "Random";
	}

	/// <summary>
	/// A chunk by name: one the level uses, one of the game's, or a saved chunk file.
	/// </summary>
	public ChunkData FindChunkData(string myChunkName)
	{
		List<ChunkData> allChunks = new List<ChunkData>();
		allChunks.AddRange(this.chunkDataLevelList);
		allChunks.AddRange(this.chunkLoadBasic.chunkListBasic);
		allChunks.AddRange(this.chunkLoadBasic.chunkListBasic2);
		allChunks.AddRange(this.chunkLoadBasic.chunkListBasicTemp);
		foreach (ChunkData chunkData in allChunks)
		{
			if (chunkData.chunkName == myChunkName)
			{
				return chunkData;
			}
		}
		return this.ReadDataFile(this.GetBasePath() + "/Chunks/" + myChunkName + ".dat") as ChunkData;
	}

	/// <summary>
	/// Reads the characters made in character creation (CloudData/Characters/name/name.dat).
	/// </summary>
	public void LoadCustomCharacters()
	{
		this.customCharacterList.Clear();
		string folderPath = this.GetBasePath() + "/CloudData/Characters/";
		foreach (string characterName in this.GetContentFolderNames(folderPath))
		{
			SaveCharacterData saveCharacterData = this.ReadDataFile(folderPath + characterName + "/" + characterName + ".dat") as SaveCharacterData;
			if (saveCharacterData != null)
			{
				this.customCharacterList.Add(saveCharacterData);
			}
		}
	}

	private void AddCustomCharacter(SaveCharacterData saveCharacterData)
	{
		if (saveCharacterData == null)
		{
			return;
		}
		foreach (SaveCharacterData customCharacter in this.customCharacterList)
		{
			if (customCharacter.characterName == saveCharacterData.characterName)
			{
				return;
			}
		}
		this.customCharacterList.Add(saveCharacterData);
	}

	// The editor layer a spawner's tiles belong to; floors go to the layer of their floorLayer.
	private string GetSpawnerLayer(SpawnerBasic spawner)
	{
		switch (spawner.spawnerType)
		{
			case "Wall":
			case "Walls":
				return "Walls";
			case "Floor":
			case "Floors":
				if (spawner.floorLayer == 1)
				{
					return "Floors2";
				}
				if (spawner.floorLayer == 2)
				{
					return "Floors3";
				}
				return "Floors";
			case "Object":
			case "Objects":
				return "Objects";
			case "Agent":
			case "Agents":
				return "Agents";
			case "Light":
			case "Lights":
				return "Lights";
			case "PatrolPoint":
			case "PatrolPoints":
				return "PatrolPoints";
			case "Item":
			case "Items":
				return "Items";
		}
		return "";
	}

	private tk2dTileMap GetLayerTileMap(string layerName)
	{
		switch (layerName)
		{
			case "Walls":
				return this.tilemapWall;
			case "Floors":
				return this.tilemapFloor;
			case "Floors2":
				return this.tilemapFloor2;
			case "Floors3":
				return this.tilemapFloor3;
			case "Objects":
				return this.tilemapObject;
			case "Agents":
				return this.tilemapAgent;
			case "Lights":
				return this.tilemapLight;
			case "PatrolPoints":
				return this.tilemapPatrolPoint;
			case "Items":
				return this.tilemapItem;
		}
		return null;
	}

	private tk2dSpriteCollectionData GetLayerSpriteCollection(string layerName)
	{
		switch (layerName)
		{
			case "Walls":
				return this.spriteCollectionWalls;
			case "Floors":
			case "Floors2":
			case "Floors3":
				return this.spriteCollectionFloors;
			case "Agents":
				return this.spriteCollectionAgents;
			case "Items":
				return this.spriteCollectionItems;
		}
		return this.spriteCollectionObjects;
	}

	private bool IsWallOrFloorLayer(string layerName)
	{
		return layerName == "Walls" || layerName == "Floors" || layerName == "Floors2" || layerName == "Floors3";
	}

	/// <summary>
	/// The cells a spawner of a chunk covers, the inverse of SaveChunkData's positions: walls and
	/// floors fill their rectangle on the 16-per-chunk grid, everything else one cell of the
	/// 32-per-chunk grid. Gives the layer, the cell and the layer grid's size.
	/// </summary>
	private List<int[]> GetSpawnerCells(ChunkData myChunkData, SpawnerBasic spawner, string layerName, out int gridWidth, out int gridHeight)
	{
		int originX = 480;
		int originY = 480;
		int halfShiftX = 0;
		int halfShiftY = 0;
		int nudgeX = 0;
		int nudgeY = 0;
		gridWidth = 16;
		gridHeight = 16;
		if (myChunkData.shape == 5)
		{
			originY *= 2;
			halfShiftY = 1;
			nudgeY = -1;
			gridHeight = 32;
		}
		else if (myChunkData.shape == 6)
		{
			originX *= 2;
			originY *= 2;
			halfShiftX = 1;
			halfShiftY = 1;
			nudgeX = -1;
			nudgeY = -1;
			gridWidth = 32;
			gridHeight = 32;
		}
		List<int[]> cells = new List<int[]>();
		if (this.IsWallOrFloorLayer(layerName))
		{
			float centreX = (spawner.myPosX - (float)nudgeX + (float)originX) / 64f;
			float centreY = (spawner.myPosY - (float)nudgeY + (float)originY) / 64f;
			int width = Math.Max(1, Mathf.RoundToInt(spawner.myScaleX));
			int height = Math.Max(1, Mathf.RoundToInt(spawner.myScaleY));
			int startX = Mathf.RoundToInt(centreX - (float)(width - 1) / 2f);
			int startY = Mathf.RoundToInt(centreY - (float)(height - 1) / 2f);
			for (int y = startY; y < startY + height; y++)
			{
				for (int x = startX; x < startX + width; x++)
				{
					if (x >= 0 && y >= 0 && x < gridWidth && y < gridHeight)
					{
						cells.Add(new int[] { x, y });
					}
				}
			}
		}
		else
		{
			gridWidth *= 2;
			gridHeight *= 2;
			int x = Mathf.RoundToInt((spawner.myPosX + (float)originX) / 32f - (float)halfShiftX - (float)(nudgeX * 2));
			int y = Mathf.RoundToInt((spawner.myPosY + (float)originY) / 32f - (float)halfShiftY - (float)(nudgeY * 2));
			if (x >= 0 && y >= 0 && x < gridWidth && y < gridHeight)
			{
				cells.Add(new int[] { x, y });
			}
		}
		return cells;
	}

	// A chunk's cell as placed in a level: mirrored, then turned a quarter when rotated.
	private void TransformChunkCell(ref int x, ref int y, int gridWidth, int gridHeight, int rotation, int directionX, int directionY)
	{
		if (directionX == 1)
		{
			x = gridWidth - 1 - x;
		}
		if (directionY == 1)
		{
			y = gridHeight - 1 - y;
		}
		if (rotation == 1)
		{
			int turnedX = y;
			y = gridWidth - 1 - x;
			x = turnedX;
		}
	}

	/// <summary>
	/// Puts a chunk's spawners onto the editor. Without chunkTile they fill the chunk grid's tiles
	/// (loadChunkInfo also takes the chunk's name, description, shape and custom characters as the
	/// edited chunk's). With chunkTile (a level slot) the chunk is only drawn on the maps, offset
	/// by offsetX/offsetY wall tiles and mirrored or rotated as that slot says.
	/// </summary>
	public void LoadChunkData(ChunkData myChunkData, int offsetX, int offsetY, bool loadChunkInfo, LevelEditorTile chunkTile)
	{
		if (loadChunkInfo)
		{
			this.chunkName = myChunkData.chunkName;
			this.chunkNameField.text = myChunkData.chunkName;
			this.chunkDescription = myChunkData.description;
			if (myChunkData.description == "" || myChunkData.description == null)
			{
				this.chunkDescriptionField.text = "None";
				this.SetNameText(this.chunkDescriptionField, "None", "Interface");
			}
			else
			{
				this.chunkDescriptionField.text = myChunkData.description;
				this.SetNameText(this.chunkDescriptionField, myChunkData.description, "Object");
			}
			this.chunkShape = myChunkData.shape;
			this.chunkSpecialTypeField.text = this.chunkShape.ToString();
			this.SetNameText(this.chunkSpecialTypeField, this.chunkShape.ToString(), "Interface");
		}
		foreach (SaveCharacterData saveCharacterData in myChunkData.customCharacterList)
		{
			this.AddCustomCharacter(saveCharacterData);
		}
		foreach (SpawnerBasic spawner in myChunkData.spawnerList)
		{
			string layerName = this.GetSpawnerLayer(spawner);
			if (layerName == "")
			{
				continue;
			}
			int gridWidth = 0;
			int gridHeight = 0;
			List<int[]> cells = this.GetSpawnerCells(myChunkData, spawner, layerName, out gridWidth, out gridHeight);
			foreach (int[] cell in cells)
			{
				int x = cell[0];
				int y = cell[1];
				if (chunkTile == null)
				{
					List<LevelEditorTile> tileList = this.GetLayerTiles(layerName);
					if (tileList.Count == gridWidth * gridHeight)
					{
						this.FillTile(tileList[y * gridWidth + x], spawner);
					}
				}
				else
				{
					this.TransformChunkCell(ref x, ref y, gridWidth, gridHeight, chunkTile.rotation, chunkTile.directionX, chunkTile.directionY);
					int cellScale = gridWidth / (myChunkData.shape == 6 ? 32 : 16);
					LevelEditorTile drawnTile = new LevelEditorTile();
					drawnTile.tileType = layerName == "Floors2" || layerName == "Floors3" ? "Floors" : layerName;
					drawnTile.posX = (float)(offsetX * cellScale + x);
					drawnTile.posY = (float)(offsetY * cellScale + y);
					drawnTile.tileMap = this.GetLayerTileMap(layerName);
					drawnTile.spriteCollectionData = this.GetLayerSpriteCollection(layerName);
					this.FillTile(drawnTile, spawner);
					// The level's layers hold what its chunks put there (CanSaveLevel looks for the
					// start elevator among the objects), marked with the chunk they came from.
					drawnTile.chunkID = chunkTile.chunkID;
					this.GetLayerTiles(layerName).Add(drawnTile);
				}
			}
		}
		this.BuildTileMaps();
	}

	/// <summary>
	/// Draws a chunk's walls and floors into a preview: the load menu's (editorWindow false) or the
	/// Level tab's, which also shows the rotation and mirroring set there. A null chunk (an empty or
	/// random slot) leaves the preview blank.
	/// </summary>
	public void FillChunkPreviewWindow(ChunkData myChunkData, bool editorWindow)
	{
		GameObject previewObject = this.chunkPreviewImage;
		if (editorWindow)
		{
			previewObject = this.chunkPreviewImageEditor;
		}
		tk2dTileMap previewMap = previewObject.GetComponentInChildren<tk2dTileMap>(true);
		if (previewMap == null)
		{
			return;
		}
		this.ClearMapArea(previewMap, 0, 0, previewMap.width, previewMap.height);
		if (myChunkData != null)
		{
			int rotation = 0;
			int directionX = 0;
			int directionY = 0;
			if (editorWindow)
			{
				rotation = this.GetCheckboxValue(this.rotationChunk);
				directionX = this.GetCheckboxValue(this.directionXChunk);
				directionY = this.GetCheckboxValue(this.directionYChunk);
			}
			// Floors first, so walls are drawn over them.
			for (int pass = 0; pass < 2; pass++)
			{
				foreach (SpawnerBasic spawner in myChunkData.spawnerList)
				{
					string layerName = this.GetSpawnerLayer(spawner);
					if (!this.IsWallOrFloorLayer(layerName) || (layerName == "Walls") != (pass == 1))
					{
						continue;
					}
					int gridWidth = 0;
					int gridHeight = 0;
					foreach (int[] cell in this.GetSpawnerCells(myChunkData, spawner, layerName, out gridWidth, out gridHeight))
					{
						int x = cell[0];
						int y = cell[1];
						this.TransformChunkCell(ref x, ref y, gridWidth, gridHeight, rotation, directionX, directionY);
						LevelEditorTile drawnTile = new LevelEditorTile();
						drawnTile.tileType = layerName == "Walls" ? "Walls" : "Floors";
						drawnTile.tileName = spawner.spawnerName;
						drawnTile.posX = (float)x;
						drawnTile.posY = (float)y;
						drawnTile.tileMap = previewMap;
						drawnTile.spriteCollectionData = this.GetLayerSpriteCollection(layerName);
						this.SetTileImage(drawnTile);
					}
				}
			}
		}
		previewMap.Build();
	}

	/// <summary>
	/// Loads a saved level. With addToCampaign it only joins the campaign's level data (replacing
	/// an older copy); otherwise it becomes the level being edited, in the slots CreateTiles made.
	/// </summary>
	public void LoadLevelData(string myLevelName, bool addToCampaign)
	{
		LevelData levelData = this.LoadFileLevel(myLevelName);
		if (addToCampaign)
		{
			this.curLevelList.RemoveAll((LevelData oldLevelData) => oldLevelData.levelName == levelData.levelName);
			this.curLevelList.Add(levelData);
			return;
		}
		this.ClearQuests();
		this.chunkName = levelData.levelName;
		this.chunkNameField.text = levelData.levelName;
		this.levelTitle = levelData.levelTitle;
		this.levelTitleField.text = levelData.levelTitle;
		this.chunkDataLevelList = new List<ChunkData>(levelData.chunkList);
		this.curLevelFeatures = new List<string>(levelData.levelFeatures);
		this.curLevelMutators = new List<string>(levelData.levelMutators);
		this.curLevelDisaster = levelData.levelDisaster;
		this.curLevelMusic = levelData.levelMusic;
		this.curLevelDifficulty = levelData.levelDifficulty;
		this.curLevelTheme = levelData.levelTheme;
		this.curRandomizeLevelContent = levelData.randomizeLevelContent;
		this.curRandomizeQuests = levelData.randomizeQuests;
		this.curAllowTeleport = levelData.allowTeleport;
		this.curChunkID = 0;
		foreach (LevelEditorTileChunk tileChunk in levelData.chunkTiles)
		{
			int x = (int)tileChunk.posX;
			int y = (int)tileChunk.posY;
			if (x < 0 || y < 0 || x >= this.levelWidth || y >= this.levelHeight)
			{
				continue;
			}
			LevelEditorTile chunkTile = this.chunkTiles[y * this.levelWidth + x];
			chunkTile.tileName = tileChunk.tileName;
			chunkTile.chunkID = tileChunk.chunkID;
			chunkTile.rotation = tileChunk.rotation;
			chunkTile.directionX = tileChunk.directionX;
			chunkTile.directionY = tileChunk.directionY;
			chunkTile.specificQuest = tileChunk.specificQuest;
			chunkTile.chunkMainTile = tileChunk.chunkMainTile;
			chunkTile.chunkShape = tileChunk.chunkShape;
			chunkTile.description = tileChunk.description;
			chunkTile.tileFilled = tileChunk.tileFilled;
			this.curChunkID = Math.Max(this.curChunkID, tileChunk.chunkID);
		}
		foreach (LevelEditorTile chunkTile in this.chunkTiles)
		{
			if (chunkTile.tileFilled && chunkTile.chunkMainTile)
			{
				ChunkData chunkData = this.FindChunkData(chunkTile.tileName);
				if (chunkData != null && !this.chunkDataLevelList.Contains(chunkData))
				{
					this.chunkDataLevelList.Add(chunkData);
				}
				this.DrawChunk(chunkTile);
			}
		}
		this.SetQuests();
		this.PositionCamera();
	}

	/// <summary>
	/// Makes a saved campaign the one being edited (from the downloads folder when that list is
	/// open).
	/// </summary>
	public void LoadCampaignData(string myCampaignName)
	{
		CampaignData campaignData = this.gc.menuGUI.LoadFileCampaign(myCampaignName, this.scrollingMenuType == "LoadCampaignDownloads");
		this.chunkName = campaignData.campaignName;
		this.chunkNameField.text = campaignData.campaignName;
		this.curLevelNameList = new List<string>(campaignData.levelNameList);
		if (this.curLevelNameList.Count == 0 || this.curLevelNameList[this.curLevelNameList.Count - 1] != "None")
		{
			this.curLevelNameList.Add("None");
		}
		this.curStackNum = 0;
		this.curLevelList = new List<LevelData>(campaignData.levelList);
		this.curChunkPackToCampaignList = new List<ChunkPackData>(campaignData.chunkPackToCampaignList);
		this.curCampaignMutatorList = new List<string>(campaignData.mutatorList);
		this.curUseOnlyChunkPacks = campaignData.useOnlyChunkPacks;
		this.curCampaignCharacter = campaignData.character;
		this.curCampaignCharacter2 = campaignData.character2;
		this.curCampaignCharacter3 = campaignData.character3;
		this.curCampaignCharacter4 = campaignData.character4;
		this.curCustomCharacterData = campaignData.customCharacterData;
		this.curCustomCharacterData2 = campaignData.customCharacterData2;
		this.curCustomCharacterData3 = campaignData.customCharacterData3;
		this.curCustomCharacterData4 = campaignData.customCharacterData4;
		this.AddCustomCharacter(campaignData.customCharacterData);
		this.AddCustomCharacter(campaignData.customCharacterData2);
		this.AddCustomCharacter(campaignData.customCharacterData3);
		this.AddCustomCharacter(campaignData.customCharacterData4);
		this.curPublishedFileID = campaignData.publishedFileID;
		this.curPublishedFileName = campaignData.publishedFileName;
		this.curVersionNum = campaignData.versionNum;
	}

	/// <summary>
	/// Loads a saved chunk pack (from the downloads folder when that list is open). With
	/// addToCampaign it joins the campaign's packs (replacing an older copy); otherwise it becomes
	/// the pack being edited.
	/// </summary>
	public void LoadChunkPack(string myChunkPackName, bool addToCampaign)
	{
		ChunkPackData chunkPackData = this.gc.menuGUI.LoadFileChunkPack(myChunkPackName, this.scrollingMenuType == "LoadChunkPackDownloads");
		if (addToCampaign)
		{
			this.curChunkPackToCampaignList.RemoveAll((ChunkPackData oldChunkPack) => oldChunkPack.chunkPackName == chunkPackData.chunkPackName);
			this.curChunkPackToCampaignList.Add(chunkPackData);
			return;
		}
		this.chunkName = chunkPackData.chunkPackName;
		this.chunkNameField.text = chunkPackData.chunkPackName;
		this.curChunkPackList = new List<ChunkData>(chunkPackData.chunkList);
		this.curPublishedFileID = chunkPackData.publishedFileID;
		this.curPublishedFileName = chunkPackData.publishedFileName;
		this.curVersionNum = chunkPackData.versionNum;
	}

	// The chunks the edited level, or every level of the edited campaign, carries.
	private List<ChunkData> GetContentChunks()
	{
		List<ChunkData> chunks = new List<ChunkData>();
		if (this.campaignMode)
		{
			foreach (LevelData levelData in this.curLevelList)
			{
				chunks.AddRange(levelData.chunkList);
			}
		}
		else if (this.chunkPacksMode)
		{
			chunks.AddRange(this.curChunkPackList);
		}
		else
		{
			chunks.AddRange(this.chunkDataLevelList);
		}
		return chunks;
	}

	// Writes chunks to the Chunks folder, each name once, skipping the game's own chunks.
	private int WriteChunkFiles(List<ChunkData> chunks)
	{
		List<string> written = new List<string>();
		foreach (ChunkData chunkData in chunks)
		{
			if (written.Contains(chunkData.chunkName) || this.ChunkNameUsed(chunkData.chunkName))
			{
				continue;
			}
			this.WriteDataFile(this.GetBasePath() + "/Chunks/", chunkData.chunkName, chunkData);
			written.Add(chunkData.chunkName);
		}
		return written.Count;
	}

	/// <summary>
	/// Saves the chunks the edited level or campaign carries as chunk files.
	/// </summary>
	public void ExtractChunks()
	{
		int count = this.WriteChunkFiles(this.GetContentChunks());
		this.OpenNotification("ExtractedChunks", " " + count.ToString());
	}

	/// <summary>
	/// Saves the chunks of the edited chunk pack as chunk files.
	/// </summary>
	public void ExtractChunksPack()
	{
		int count = this.WriteChunkFiles(this.curChunkPackList);
		this.OpenNotification("ExtractedChunks", " " + count.ToString());
	}

	/// <summary>
	/// Saves the levels the edited campaign carries as level files.
	/// </summary>
	public void ExtractLevels()
	{
		int count = 0;
		foreach (LevelData levelData in this.curLevelList)
		{
			if (this.LevelNameUsed(levelData.levelName))
			{
				continue;
			}
			this.WriteDataFile(this.GetBasePath() + "/Levels/", levelData.levelName, levelData);
			count++;
		}
		this.OpenNotification("ExtractedLevels", " " + count.ToString());
	}

	/// <summary>
	/// Saves the chunk packs the edited campaign carries as chunk pack files.
	/// </summary>
	public void ExtractChunkPacks()
	{
		foreach (ChunkPackData chunkPackData in this.curChunkPackToCampaignList)
		{
			this.WriteDataFile(this.GetBasePath() + "/ChunkPacks/" + chunkPackData.chunkPackName + "/", chunkPackData.chunkPackName, chunkPackData);
		}
		this.OpenNotification("ExtractedChunkPacks");
	}

	// The custom characters the edited content carries.
	private List<SaveCharacterData> GetContentCustomCharacters()
	{
		List<SaveCharacterData> characters = new List<SaveCharacterData>();
		foreach (ChunkData chunkData in this.GetContentChunks())
		{
			characters.AddRange(chunkData.customCharacterList);
		}
		if (this.campaignMode)
		{
			SaveCharacterData[] campaignCharacters = new SaveCharacterData[] { this.curCustomCharacterData, this.curCustomCharacterData2, this.curCustomCharacterData3, this.curCustomCharacterData4 };
			foreach (SaveCharacterData saveCharacterData in campaignCharacters)
			{
				if (saveCharacterData != null)
				{
					characters.Add(saveCharacterData);
				}
			}
		}
		return characters;
	}

	/// <summary>
	/// Saves the custom characters the edited content carries as character files.
	/// </summary>
	public void ExtractCustomCharacters()
	{
		List<string> written = new List<string>();
		foreach (SaveCharacterData saveCharacterData in this.GetContentCustomCharacters())
		{
			if (written.Contains(saveCharacterData.characterName))
			{
				continue;
			}
			this.WriteDataFile(this.GetBasePath() + "/CloudData/Characters/" + saveCharacterData.characterName + "/", saveCharacterData.characterName, saveCharacterData);
			written.Add(saveCharacterData.characterName);
		}
		this.LoadCustomCharacters();
		this.OpenNotification("ExtractedCustomCharacters", " " + written.Count.ToString());
	}

	// Replaces each chunk in the list by its saved chunk file, where there is one.
	private int ReplaceChunksFromFiles(List<ChunkData> chunks)
	{
		int count = 0;
		for (int i = 0; i < chunks.Count; i++)
		{
			ChunkData fileChunk = this.ReadDataFile(this.GetBasePath() + "/Chunks/" + chunks[i].chunkName + ".dat") as ChunkData;
			if (fileChunk != null)
			{
				chunks[i] = fileChunk;
				count++;
			}
		}
		return count;
	}

	private int ReplaceLevelsFromFiles(List<LevelData> levels)
	{
		int count = 0;
		for (int i = 0; i < levels.Count; i++)
		{
			LevelData fileLevel = this.ReadDataFile(this.GetBasePath() + "/Levels/" + levels[i].levelName + ".dat") as LevelData;
			if (fileLevel != null)
			{
				levels[i] = fileLevel;
				count++;
			}
		}
		return count;
	}

	private int ReplaceChunkPacksFromFiles(List<ChunkPackData> chunkPacks)
	{
		int count = 0;
		for (int i = 0; i < chunkPacks.Count; i++)
		{
			string name = chunkPacks[i].chunkPackName;
			ChunkPackData fileChunkPack = this.ReadDataFile(this.GetBasePath() + "/ChunkPacks/" + name + "/" + name + ".dat") as ChunkPackData;
			if (fileChunkPack != null)
			{
				chunkPacks[i] = fileChunkPack;
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Updates the chunks the edited level (or every level of the edited campaign) carries from
	/// the chunk files, and redraws the level.
	/// </summary>
	public void RefreshChunks()
	{
		int count = 0;
		if (this.campaignMode)
		{
			foreach (LevelData levelData in this.curLevelList)
			{
				count += this.ReplaceChunksFromFiles(levelData.chunkList);
			}
		}
		else
		{
			count = this.ReplaceChunksFromFiles(this.chunkDataLevelList);
			if (this.levelMode)
			{
				this.RedrawLevel();
			}
		}
		this.OpenNotification("RefreshedChunks", " " + count.ToString());
	}

	/// <summary>
	/// Updates the chunks of the edited chunk pack from the chunk files.
	/// </summary>
	public void RefreshChunksPack()
	{
		int count = this.ReplaceChunksFromFiles(this.curChunkPackList);
		this.OpenNotification("RefreshedChunks", " " + count.ToString());
	}

	/// <summary>
	/// Updates the levels the edited campaign carries from the level files.
	/// </summary>
	public void RefreshLevels()
	{
		int count = this.ReplaceLevelsFromFiles(this.curLevelList);
		this.OpenNotification("RefreshedLevels", " " + count.ToString());
	}

	/// <summary>
	/// Updates the chunk packs the edited campaign carries from the chunk pack files.
	/// </summary>
	public void RefreshChunkPacks()
	{
		int count = this.ReplaceChunkPacksFromFiles(this.curChunkPackToCampaignList);
		this.OpenNotification("RefreshedChunkPacks", " " + count.ToString());
	}

	/// <summary>
	/// Rereads the character files and updates the characters the edited content carries.
	/// </summary>
	public void RefreshCustomCharacters()
	{
		this.LoadCustomCharacters();
		int count = 0;
		foreach (ChunkData chunkData in this.GetContentChunks())
		{
			for (int i = 0; i < chunkData.customCharacterList.Count; i++)
			{
				SaveCharacterData fileCharacter = this.FindCustomCharacter(chunkData.customCharacterList[i].characterName);
				if (fileCharacter != null)
				{
					chunkData.customCharacterList[i] = fileCharacter;
					count++;
				}
			}
		}
		if (this.campaignMode)
		{
			this.curCustomCharacterData = this.RefreshedCharacter(this.curCustomCharacterData, ref count);
			this.curCustomCharacterData2 = this.RefreshedCharacter(this.curCustomCharacterData2, ref count);
			this.curCustomCharacterData3 = this.RefreshedCharacter(this.curCustomCharacterData3, ref count);
			this.curCustomCharacterData4 = this.RefreshedCharacter(this.curCustomCharacterData4, ref count);
		}
		this.OpenNotification("RefreshedCustomCharacters", " " + count.ToString());
	}

	private SaveCharacterData FindCustomCharacter(string characterName)
	{
		foreach (SaveCharacterData customCharacter in this.customCharacterList)
		{
			if (customCharacter.characterName == characterName)
			{
				return customCharacter;
			}
		}
		return null;
	}

	private SaveCharacterData RefreshedCharacter(SaveCharacterData saveCharacterData, ref int count)
	{
		if (saveCharacterData == null)
		{
			return null;
		}
		SaveCharacterData fileCharacter = this.FindCustomCharacter(saveCharacterData.characterName);
		if (fileCharacter == null)
		{
			return saveCharacterData;
		}
		count++;
		return fileCharacter;
	}

	/// <summary>
	/// Updates the chunks inside every saved level from the chunk files.
	/// </summary>
	public void RefreshChunksInLevels()
	{
		int count = 0;
		string folderPath = this.GetBasePath() + "/Levels/";
		if (Directory.Exists(folderPath))
		{
			foreach (FileInfo fileInfo in new DirectoryInfo(folderPath).GetFiles("*.dat"))
			{
				LevelData levelData = this.ReadDataFile(fileInfo.FullName) as LevelData;
				if (levelData != null && this.ReplaceChunksFromFiles(levelData.chunkList) > 0)
				{
					this.WriteDataFile(folderPath, fileInfo.Name.Replace(".dat", ""), levelData);
					count++;
				}
			}
		}
		this.OpenNotification("RefreshedChunksInLevels", " " + count.ToString());
	}

	/// <summary>
	/// Updates the chunks inside the levels of every saved campaign from the chunk files.
	/// </summary>
	public void RefreshChunksInCampaigns()
	{
		int count = this.ForEachSavedCampaign(delegate (CampaignData campaignData)
		{
			int replaced = 0;
			foreach (LevelData levelData in campaignData.levelList)
			{
				replaced += this.ReplaceChunksFromFiles(levelData.chunkList);
			}
			return replaced > 0;
		});
		this.OpenNotification("RefreshedChunksInCampaigns", " " + count.ToString());
	}

	/// <summary>
	/// Updates the levels inside every saved campaign from the level files.
	/// </summary>
	public void RefreshLevelsInCampaigns()
	{
		int count = this.ForEachSavedCampaign((CampaignData campaignData) => this.ReplaceLevelsFromFiles(campaignData.levelList) > 0);
		this.OpenNotification("RefreshedLevelsInCampaigns", " " + count.ToString());
	}

	/// <summary>
	/// Updates the chunk packs inside every saved campaign from the chunk pack files.
	/// </summary>
	public void RefreshChunkPacksInCampaigns()
	{
		int count = this.ForEachSavedCampaign((CampaignData campaignData) => this.ReplaceChunkPacksFromFiles(campaignData.chunkPackToCampaignList) > 0);
		this.OpenNotification("RefreshedChunkPacksInCampaigns", " " + count.ToString());
	}

	/// <summary>
	/// Updates the chunks inside every saved chunk pack from the chunk files.
	/// </summary>
	public void RefreshChunksInChunkPacks()
	{
		int count = 0;
		string folderPath = this.GetBasePath() + "/ChunkPacks/";
		foreach (string name in this.GetContentFolderNames(folderPath))
		{
			ChunkPackData chunkPackData = this.ReadDataFile(folderPath + name + "/" + name + ".dat") as ChunkPackData;
			if (chunkPackData != null && this.ReplaceChunksFromFiles(chunkPackData.chunkList) > 0)
			{
				this.WriteDataFile(folderPath + name + "/", name, chunkPackData);
				count++;
			}
		}
		this.OpenNotification("RefreshedChunksInChunkPacks", " " + count.ToString());
	}

	// Runs an update on every saved campaign and saves the ones it changed; gives how many it saved.
	private int ForEachSavedCampaign(Func<CampaignData, bool> update)
	{
		int count = 0;
		string folderPath = this.GetBasePath() + "/Campaigns/";
		foreach (string name in this.GetContentFolderNames(folderPath))
		{
			CampaignData campaignData = this.ReadDataFile(folderPath + name + "/" + name + ".dat") as CampaignData;
			if (campaignData != null && update(campaignData))
			{
				this.WriteDataFile(folderPath + name + "/", name, campaignData);
				count++;
			}
		}
		return count;
	}

	// Draws every placed chunk of the level again.
	private void RedrawLevel()
	{
		this.ClearSelections(false);
		this.ClearTileMaps();
		this.RemoveDrawnTiles(null);
		foreach (LevelEditorTile chunkTile in this.chunkTiles)
		{
			if (chunkTile.tileFilled && chunkTile.chunkMainTile)
			{
				this.DrawChunk(chunkTile);
			}
		}
		this.BuildTileMaps();
	}
}
