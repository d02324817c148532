/*
 * Reads saved chunk files into the scene's chunk lists, checks whether the current editor content
 * may be saved, and saves campaigns and levels. SaveFilesToPrefab deserializes every non-backup
 * file in the persistent Chunks folder and merges each chunk into ChunkLoadBasic's lists by chunk
 * name. CheckCanSave applies the name and content rules for the active mode. PressedSave opens a
 * yes/no prompt, and PressedSave2 sends the save to the routine for that mode. SaveCampaign and
 * SaveLevel build a data object from the editor's cur* fields, then either write it as a .dat file
 * with BinaryFormatter or hand it to gc.loadLevel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public partial class LevelEditor
{
	public void SaveFilesToPrefab()
	{
		// Requires a scene object named ChunkLoadBasic that carries that component; it is looked
		// up again on every call.
		this.chunkLoadBasic = GameObject.Find("ChunkLoadBasic").GetComponent<ChunkLoadBasic>();
		string persistentDataPath = Application.persistentDataPath;
		// Creating the folder first means GetFiles below returns an empty array on a first run
		// rather than failing on a missing directory.
		if (!Directory.Exists(persistentDataPath + "/Chunks/"))
		{
			Directory.CreateDirectory(persistentDataPath + "/Chunks/");
		}
		FileInfo[] files = new DirectoryInfo(persistentDataPath + "/Chunks/").GetFiles();
		// numButtonsLoad counts every file, backups included, and bounds the read loop.
		this.numButtonsLoad = files.Length;
		List<ChunkData> list = new List<ChunkData>();
		for (int i = 0; i < this.numButtonsLoad; i++)
		{
			string text = files[i].Name.ToString();
			// Any file whose name contains "Backup" anywhere is skipped.
			if (!text.Contains("Backup") && File.Exists(persistentDataPath + "/Chunks/" + text))
			{
				try
				{
					BinaryFormatter binaryFormatter = new BinaryFormatter { Binder = new SavedDataBinder() };
					FileStream fileStream = File.Open(persistentDataPath + "/Chunks/" + text, FileMode.Open);
					// A file that fails to deserialize, or whose content is not a ChunkData, is
					// logged by name and skipped, so one bad file does not stop the rest loading.
					list.Add((ChunkData)binaryFormatter.Deserialize(fileStream));
					fileStream.Close();
				}
				catch
				{
					Debug.LogError("Couldn't load chunks data: " + text);
				}
			}
		}
		// Each loaded chunk replaces the first entry with the same chunkName, searching
		// chunkListBasic, then chunkListBasic2, then chunkListBasicTemp. A name found in none of
		// them is appended to chunkListBasic2. For example, "Park" present only in chunkListBasic2
		// replaces that entry and logs MODIFIED2. If two files share a name, the later file
		// replaces the entry the earlier one put in place.
		for (int j = 0; j < list.Count; j++)
		{
			ChunkData cdLoad = list[j];
			bool flag = false;
			for (int k = 0; k < this.chunkLoadBasic.chunkListBasic.Count; k++)
			{
				ChunkData chunkData = this.chunkLoadBasic.chunkListBasic[k];
				if (cdLoad.chunkName == chunkData.chunkName)
				{
					this.chunkLoadBasic.chunkListBasic[k] = cdLoad;
					flag = true;
					Debug.Log("MODIFIED: " + cdLoad.chunkName);
					break;
				}
			}
			if (!flag)
			{
				for (int l = 0; l < this.chunkLoadBasic.chunkListBasic2.Count; l++)
				{
					ChunkData chunkData2 = this.chunkLoadBasic.chunkListBasic2[l];
					if (cdLoad.chunkName == chunkData2.chunkName)
					{
						this.chunkLoadBasic.chunkListBasic2[l] = cdLoad;
						flag = true;
						Debug.Log("MODIFIED2: " + cdLoad.chunkName);
						break;
					}
				}
			}
			if (!flag)
			{
				for (int m = 0; m < this.chunkLoadBasic.chunkListBasicTemp.Count; m++)
				{
					ChunkData chunkData3 = this.chunkLoadBasic.chunkListBasicTemp[m];
					if (cdLoad.chunkName == chunkData3.chunkName)
					{
						this.chunkLoadBasic.chunkListBasicTemp[m] = cdLoad;
						flag = true;
						Debug.Log("MODIFIED3: " + cdLoad.chunkName);
						break;
					}
				}
			}
			if (!flag)
			{
				this.chunkLoadBasic.chunkListBasic2.Add(cdLoad);
				Debug.Log("ADDED: " + cdLoad.chunkName);
			}
		}
	}

	public bool CheckCanSave()
	{
		// The name clash check depends on mode: plain chunk mode checks chunk names, level mode
		// checks level names, and campaign or chunk pack mode skips the check.
		if (!this.levelMode && !this.campaignMode && !this.chunkPacksMode)
		{
			if (this.ChunkNameUsed(this.chunkNameField.text))
			{
				this.OpenNotification("FileNameCantBeUsed");
				return false;
			}
		}
		else if (this.levelMode && this.LevelNameUsed(this.chunkNameField.text))
		{
			this.OpenNotification("FileNameCantBeUsed");
			return false;
		}
		if (this.chunkNameField.text == "" || this.chunkNameField.text == null)
		{
			this.OpenNotification("NeedFileName");
			return false;
		}
		// The mode checks are independent, so if several mode flags are set, each of their content
		// rules must pass.
		if (this.campaignMode && !this.CanSaveCampaign())
		{
			this.OpenNotification("NeedCampaignLevel");
			return false;
		}
		if (this.levelMode && !this.CanSaveLevel())
		{
			this.OpenNotification("NeedElevator");
			return false;
		}
		if (this.chunkPacksMode && !this.CanSaveChunkPack())
		{
			this.OpenNotification("NeedChunk");
			return false;
		}
		return true;
	}

	public void PressedSave()
	{
		if (this.CheckCanSave())
		{
			this.OpenYesNoSelection("Save");
		}
	}

	public void PressedSave2()
	{
		// Campaign takes precedence over level, and level over chunk pack. With no mode flag set,
		// a plain chunk is saved; true asks each routine to write to disk.
		if (this.campaignMode)
		{
			this.SaveCampaign(true);
			return;
		}
		if (this.levelMode)
		{
			this.SaveLevel(true);
			return;
		}
		if (this.chunkPacksMode)
		{
			this.SaveChunkPack(true);
			return;
		}
		this.SaveChunkData(true, false);
	}

	public bool CanSaveCampaign()
	{
		// Passes once any slot holds something other than "" or "None"; an empty list returns
		// false.
		using (List<string>.Enumerator enumerator = this.curLevelNameList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				string text = enumerator.Current;
				if (text != "" && text != "None")
				{
					return true;
				}
			}
		}
		return false;
	}

	public bool CanSaveLevel()
	{
		// A randomized level needs no elevator. Otherwise a filled tile named "Elevator" with
		// extraVar 0 is required.
		if (this.curRandomizeLevelContent)
		{
			return true;
		}
		for (int i = 0; i < this.objectTiles.Count; i++)
		{
			if (this.objectTiles[i].tileFilled && this.objectTiles[i].tileName == "Elevator" && this.objectTiles[i].extraVar == 0)
			{
				return true;
			}
		}
		return false;
	}

	public bool CanSaveChunkPack()
	{
		return this.curChunkPackList.Count != 0;
	}

	public void SaveCampaign(bool saveToFile)
	{
		CampaignData campaignData = new CampaignData();
		campaignData.campaignName = this.chunkNameField.text;
		// The fallback name also becomes the campaign's folder and file name.
		if (campaignData.campaignName == "")
		{
			campaignData.campaignName = "TestDataCampaign";
		}
		campaignData.campaignDescription = "";
		campaignData.numLevels = 0;
		List<string> list = new List<string>();
		bool flag = false;
		// Blank and "None" slots are dropped, so the saved name list is compacted:
		// ["A","None","Random",""] becomes ["A","Random"].
		foreach (string text in this.curLevelNameList)
		{
			if (text != "" && text != "None")
			{
				list.Add(text);
			}
			// On the first "Random" slot only, curLevelList is given an empty LevelData named
			// "Random" if it lacks one. This changes the editor's own list, not just the saved
			// data.
			if (text == "Random" && !flag)
			{
				flag = true;
				bool flag2 = true;
				using (List<LevelData>.Enumerator enumerator2 = this.curLevelList.GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						if (enumerator2.Current.levelName == "Random")
						{
							flag2 = false;
							break;
						}
					}
				}
				if (flag2)
				{
					LevelData levelData = new LevelData();
					levelData.levelName = "Random";
					this.curLevelList.Add(levelData);
				}
			}
		}
		campaignData.levelNameList = list;
		campaignData.levelList = this.curLevelList;
		// Any exception from this assignment is swallowed, so the rest of the campaign is still
		// built.
		try
		{
			campaignData.chunkPackToCampaignList = this.curChunkPackToCampaignList;
		}
		catch
		{
		}
		campaignData.mutatorList = this.curCampaignMutatorList;
		campaignData.character = this.curCampaignCharacter;
		campaignData.character2 = this.curCampaignCharacter2;
		campaignData.character3 = this.curCampaignCharacter3;
		campaignData.character4 = this.curCampaignCharacter4;
		campaignData.customCharacterData = this.curCustomCharacterData;
		campaignData.customCharacterData2 = this.curCustomCharacterData2;
		campaignData.customCharacterData3 = this.curCustomCharacterData3;
		campaignData.customCharacterData4 = this.curCustomCharacterData4;
		campaignData.publishedFileID = this.curPublishedFileID;
		campaignData.publishedFileName = this.curPublishedFileName;
		try
		{
			campaignData.useOnlyChunkPacks = this.curUseOnlyChunkPacks;
		}
		catch
		{
		}
		if (saveToFile)
		{
			// The version number rises only on file saves, so each saved file gets a higher number
			// than the previous save in this session. Test play leaves it unchanged.
			this.curVersionNum++;
			campaignData.versionNum = this.curVersionNum;
			string text2 = Application.persistentDataPath;
			// The Documents folder is used only when usingMyDocuments is set and none of the mac,
			// linux or UWP flags are; otherwise persistentDataPath is the root.
			if (this.gc.usingMyDocuments && !this.gc.macVersion && !this.gc.linuxVersion && !this.gc.usingUWP)
			{
				text2 = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/" + this.gc.dataFolder;
			}
			if (!Directory.Exists(text2 + "/Campaigns/"))
			{
				Directory.CreateDirectory(text2 + "/Campaigns/");
			}
			// The existence check is repeated to detect a failed create. The method then logs and
			// returns without writing, though the version number has already been incremented.
			if (!Directory.Exists(text2 + "/Campaigns/"))
			{
				Debug.LogError("Could not create directory");
				return;
			}
			if (!Directory.Exists(text2 + "/Campaigns/" + campaignData.campaignName + "/"))
			{
				Directory.CreateDirectory(text2 + "/Campaigns/" + campaignData.campaignName + "/");
				if (!Directory.Exists(text2 + "/Campaigns/" + campaignData.campaignName + "/"))
				{
					Debug.LogError("Could not create directory");
					return;
				}
			}
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			FileStream fileStream = null;
			// Both branches call File.Create, which truncates an existing file, so saving
			// overwrites <root>/Campaigns/<name>/<name>.dat for a campaign of the same name.
			if (!File.Exists(text2 + "/Campaigns/" + campaignData.campaignName + "/" + campaignData.campaignName + ".dat"))
			{
				fileStream = File.Create(text2 + "/Campaigns/" + campaignData.campaignName + "/" + campaignData.campaignName + ".dat");
			}
			else
			{
				fileStream = File.Create(text2 + "/Campaigns/" + campaignData.campaignName + "/" + campaignData.campaignName + ".dat");
			}
			binaryFormatter.Serialize(fileStream, campaignData);
			fileStream.Close();
			return;
		}
		// Without saveToFile, the built campaign is handed to loadLevel instead of being written
		// to disk.
		this.gc.loadLevel.customCampaign = campaignData;
	}

	public LevelData SaveLevel(bool saveToFile)
	{
		// Logs the level's chunk names and the positions of filled tiles; this has no effect on
		// the saved data.
		Debug.Log("CHUNKS:");
		foreach (ChunkData chunkData in this.chunkDataLevelList)
		{
			Debug.Log(chunkData.chunkName);
		}
		foreach (LevelEditorTile levelEditorTile in this.chunkTiles)
		{
			if (levelEditorTile.tileFilled)
			{
				Debug.Log(string.Concat(new string[]
				{
					"SAVE FILLED: ",
					levelEditorTile.posX.ToString(),
					" - ",
					levelEditorTile.posY.ToString(),
					" - ",
					levelEditorTile.directionX.ToString()
				}));
			}
		}
		LevelData levelData = new LevelData();
		levelData.levelName = this.chunkNameField.text;
		levelData.levelTitle = this.levelTitleField.text;
		if (levelData.levelName == "")
		{
			levelData.levelName = "TestData";
		}
		List<LevelEditorTileChunk> list = new List<LevelEditorTileChunk>();
		// Every chunk tile is copied, filled or not, into a LevelEditorTileChunk. If copying the
		// description throws, the copy keeps its default value.
		foreach (LevelEditorTile levelEditorTile2 in this.chunkTiles)
		{
			LevelEditorTileChunk levelEditorTileChunk = new LevelEditorTileChunk();
			levelEditorTileChunk.tileName = levelEditorTile2.tileName;
			levelEditorTileChunk.chunkID = levelEditorTile2.chunkID;
			levelEditorTileChunk.rotation = levelEditorTile2.rotation;
			levelEditorTileChunk.directionX = levelEditorTile2.directionX;
			levelEditorTileChunk.directionY = levelEditorTile2.directionY;
			levelEditorTileChunk.specificQuest = levelEditorTile2.specificQuest;
			levelEditorTileChunk.chunkMainTile = levelEditorTile2.chunkMainTile;
			levelEditorTileChunk.chunkShape = levelEditorTile2.chunkShape;
			try
			{
				levelEditorTileChunk.description = levelEditorTile2.description;
			}
			catch
			{
			}
			levelEditorTileChunk.posX = levelEditorTile2.posX;
			levelEditorTileChunk.posY = levelEditorTile2.posY;
			levelEditorTileChunk.tileFilled = levelEditorTile2.tileFilled;
			list.Add(levelEditorTileChunk);
		}
		levelData.chunkTiles = list;
		List<ChunkData> list2 = new List<ChunkData>();
		// Only chunks for which ChunkNameUsed returns false are embedded in the level's chunkList.
		for (int i = 0; i < this.chunkDataLevelList.Count; i++)
		{
			if (!this.ChunkNameUsed(this.chunkDataLevelList[i].chunkName))
			{
				list2.Add(this.chunkDataLevelList[i]);
			}
		}
		levelData.chunkList = list2;
		levelData.levelFeatures = this.curLevelFeatures;
		levelData.levelMutators = this.curLevelMutators;
		levelData.levelDisaster = this.curLevelDisaster;
		// An empty music name is normalized to "None" in the editor state itself, before it is
		// copied at the levelMusic assignment below.
		if (this.curLevelMusic == "")
		{
			this.curLevelMusic = "None";
		}
		levelData.levelDifficulty = this.curLevelDifficulty;
		levelData.randomizeLevelContent = this.curRandomizeLevelContent;
		levelData.randomizeQuests = this.curRandomizeQuests;
		levelData.allowTeleport = this.curAllowTeleport;
		levelData.levelMusic = this.curLevelMusic;
		levelData.levelTheme = this.curLevelTheme;
		if (saveToFile)
		{
			// This uses the same root folder rule as SaveCampaign. The file is
			// <root>/Levels/<levelName>.dat, and File.Create overwrites any existing level of that
			// name.
			string text = Application.persistentDataPath;
			if (this.gc.usingMyDocuments && !this.gc.macVersion && !this.gc.linuxVersion && !this.gc.usingUWP)
			{
				text = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/" + this.gc.dataFolder;
			}
			if (!Directory.Exists(text + "/Levels/"))
			{
				Directory.CreateDirectory(text + "/Levels/");
			}
			// If the folder cannot be created, callers get null instead of the built level.
			if (!Directory.Exists(text + "/Levels/"))
			{
				Debug.LogError("Could not create directory");
				return null;
			}
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			FileStream fileStream = null;
			if (!File.Exists(text + "/Levels/" + levelData.levelName + ".dat"))
			{
				fileStream = File.Create(text + "/Levels/" + levelData.levelName + ".dat");
			}
			else
			{
				fileStream = File.Create(text + "/Levels/" + levelData.levelName + ".dat");
			}
			binaryFormatter.Serialize(fileStream, levelData);
			fileStream.Close();
		}
		else
		{
			// In test mode the level goes to loadLevel, and it is returned in both modes.
			this.gc.loadLevel.customLevel = levelData;
		}
		return levelData;
	}
}
