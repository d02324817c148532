using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starting games from the title menu: the game-type and player-count choices, the daily run,
/// the custom content (level editor, campaigns, chunk packs) and the random mutators.
/// </summary>
public partial class MenuGUI : MonoBehaviour
{
	// Where the character select was opened from: "QuickStart", "HomeBase", "DailyRun", "Campaign".
	public string charSelectType = "QuickStart";

	// The rows made for the campaign and chunk pack lists are put under these.
	public Transform campaignListingHolder;

	public Transform chunkPackListingHolder;

	// How many random mutators the RandomMutators mutator adds to a floor.
	public int randomMutatorCount = 2;

	/// <summary>
	/// Leaves the menu and builds the first floor of the run set up in the session.
	/// </summary>
	public void StartRun()
	{
		this.gc.sessionDataBig.startedGame = true;
		this.titleScreen = false;
		this.onMenu = false;
		this.startingGame = false;
		this.CloseAllPanels();
		base.gameObject.SetActive(false);
		Time.timeScale = 1f;
		if (this.gc.sessionDataBig.curLevel == 0)
		{
			this.gc.levelType = "HomeBase";
		}
		else if (this.gc.levelType != "Tutorial")
		{
			this.gc.levelType = "Normal";
		}
		this.gc.levelTransition.ChangeLevel();
	}

	/// <summary>
	/// The session state of a new run from floor level (0 is the home base).
	/// </summary>
	private void SetupNewRun(int level)
	{
		this.gc.saveGame.DeleteRun();
		this.gc.sessionData.ClearData();
		// No seed chosen yet: the first floor takes the daily run's, the player's or a new one.
		this.gc.loadLevel.randomSeedNum = 0;
		this.gc.sessionDataBig.curLevel = level;
		this.gc.sessionDataBig.curLevelEndless = level;
		this.gc.sessionDataBig.curLevelActual = level;
		this.gc.sessionDataBig.elevatorLevel = 1;
		this.gc.sessionDataBig.startedGame = false;
		this.gc.finishedLevel = false;
	}

	/// <summary>
	/// Opens the player-count choice (StartButton 1-4) for a game of the given type.
	/// </summary>
	public void OpenCharSelect(string myCharSelectType)
	{
		this.charSelectType = myCharSelectType;
		this.OpenPanel(this.characterSelect, null, "StartButton");
	}

	public void PressedCloseCharSelect()
	{
		if (this.charSelectType == "HomeBase")
		{
			this.ClosePanel(this.characterSelect, this.gameStartMenuContent, "HomeBaseButton");
		}
		else if (this.charSelectType == "DailyRun")
		{
			this.ClosePanel(this.characterSelect, this.dailyRunScreenContent, "StartDailyRunButton");
		}
		else if (this.charSelectType == "Campaign")
		{
			this.ClosePanel(this.characterSelect, this.customContentMenuContent, "LoadCampaignButton");
		}
		else
		{
			this.ClosePanel(this.characterSelect, this.gameStartMenuContent, "QuickStartButton");
		}
	}

	/// <summary>
	/// Starts a game of one machine for numPlayers local players (1-4) of the type chosen before.
	/// </summary>
	public void PressedStartGame(int numPlayers)
	{
		if (this.startingGame)
		{
			return;
		}
		this.startingGame = true;
		gc.audioHandler.PlayMust(gc.playerAgent, "ClickButton");
		this.gc.multiplayerMode = false;
		this.gc.serverPlayer = true;
		this.gc.coopMode = numPlayers == 2;
		this.gc.fourPlayerMode = numPlayers >= 3;
		this.gc.sessionDataBig.threePlayer = numPlayers == 3;
		this.gc.splitScreen = numPlayers >= 2 && ((numPlayers == 2 && this.gc.sessionDataBig.splitScreenMode != "Full") || (numPlayers >= 3 && this.gc.sessionDataBig.splitScreenModeFourPlayer != "Full"));
		if (this.charSelectType != "DailyRun")
		{
			this.gc.sessionDataBig.dailyRun = false;
		}
		if (this.charSelectType != "Campaign")
		{
			this.gc.customCampaign = false;
		}
		if (this.charSelectType == "HomeBase")
		{
			this.SetupNewRun(0);
		}
		else
		{
			this.SetupNewRun(1);
		}
		this.StartRun();
	}

	// The home base and the game types.

	public void PressedHomeBase()
	{
		this.OpenPanel(this.gameTypeSelect, null, "StartButtonGameType");
	}

	public void PressedCloseGameTypeSelect()
	{
		this.ClosePanel(this.gameTypeSelect, this.gameStartMenuContent, "HomeBaseButton");
	}

	/// <summary>
	/// The short run (the QuickGame mutator), started from the home base.
	/// </summary>
	public void PressedGameTypeQuick()
	{
		this.SetChallenge("QuickGame", true);
		this.gameTypeSelect.SetActive(false);
		this.OpenCharSelect("HomeBase");
	}

	/// <summary>
	/// The full run, started from the home base.
	/// </summary>
	public void PressedGameTypeHomeBase()
	{
		this.SetChallenge("QuickGame", false);
		this.gameTypeSelect.SetActive(false);
		this.OpenCharSelect("HomeBase");
	}

	private void SetChallenge(string challengeName, bool on)
	{
		if (on)
		{
			if (!this.gc.challenges.Contains(challengeName))
			{
				this.gc.challenges.Add(challengeName);
			}
			if (!this.gc.originalChallenges.Contains(challengeName))
			{
				this.gc.originalChallenges.Add(challengeName);
			}
			return;
		}
		this.gc.challenges.Remove(challengeName);
		this.gc.originalChallenges.Remove(challengeName);
	}

	// The daily run: one floor sequence for everyone on a day, seeded by the date.

	public void PressedDailyRunScreen()
	{
		this.OpenPanel(this.dailyRunScreen, this.dailyRunScreenContent, "StartDailyRunButton");
	}

	public void PressedCloseDailyRunScreen()
	{
		this.ClosePanel(this.dailyRunScreen, this.gameStartMenuContent, "DailyRunButton");
	}

	public void PressedStartDailyRun()
	{
		this.gc.sessionDataBig.dailyRun = true;
		this.gc.sessionDataBig.dailyRunSeed = DateTime.UtcNow.ToString("yyyyMMdd");
		this.gc.sessionDataBig.userSetSeed = "";
		this.gc.SetDailyRunText();
		this.dailyRunScreen.SetActive(false);
		this.charSelectType = "DailyRun";
		this.PressedStartGame(1);
	}

	/// <summary>
	/// The daily run's scores are kept by an online service that this build does not reach; a
	/// notice says so.
	/// </summary>
	public void PressedDailyRunLeaderboards()
	{
		this.notificationType = "LeaderboardsUnavailable";
		this.OpenNotification();
	}

	// Custom content.

	public void PressedCustomContentMenu()
	{
		this.customContentFromMultiplayer = this.multiplayerMenu != null && this.multiplayerMenu.activeSelf;
		// The subscribed Workshop items join the downloaded content lists, once a session.
		if (!this.gc.sessionDataBig.copiedWorkshopItems)
		{
			this.gc.steamGog.CopyWorkshopItems();
		}
		this.OpenPanel(this.customContentMenu, this.customContentMenuContent, "LoadCampaignButton");
	}

	public void PressedCloseCustomContentMenu()
	{
		if (this.customContentFromMultiplayer)
		{
			this.ClosePanel(this.customContentMenu, this.multiplayerMenuContent, "MultCustomContentMenuButton");
		}
		else
		{
			this.ClosePanel(this.customContentMenu, this.gameStartMenuContent, "CustomContentMenuButton");
		}
	}

	/// <summary>
	/// Leaves the menu for the level editor.
	/// </summary>
	public void PressedOpenLevelEditor()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "ClickButton");
		this.gc.levelEditing = true;
		this.gc.staticChunk = "TestChunk";
		this.gc.coopMode = false;
		this.gc.fourPlayerMode = false;
		this.gc.multiplayerMode = false;
		this.gc.serverPlayer = true;
		this.SetupNewRun(1);
		if (this.gc.levelEditor != null)
		{
			this.gc.levelEditor.gameObject.SetActive(true);
		}
		this.StartRun();
	}

	/// <summary>
	/// A quick start that mixes the chunks made in the level editor into the floors.
	/// </summary>
	public void PressedQuickStartCustom()
	{
		this.gc.sessionDataBig.useCustomLevelChunks = true;
		this.gc.sessionDataBig.useOnlyChunkPackChunks = false;
		this.customContentMenu.SetActive(false);
		this.OpenCharSelect("QuickStart");
	}

	/// <summary>
	/// The home base, with the chunks made in the level editor mixed into the floors.
	/// </summary>
	public void PressedHomeBaseCustom()
	{
		this.gc.sessionDataBig.useCustomLevelChunks = true;
		this.gc.sessionDataBig.useOnlyChunkPackChunks = false;
		this.customContentMenu.SetActive(false);
		this.PressedHomeBase();
	}

	/// <summary>
	/// The folder of the saved custom content: the documents folder on Windows builds that use it,
	/// persistentDataPath elsewhere.
	/// </summary>
	private string CustomContentPath()
	{
		string myPath = Application.persistentDataPath;
		if (this.gc.usingMyDocuments && !this.gc.macVersion && !this.gc.linuxVersion && !this.gc.usingUWP)
		{
			myPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/" + this.gc.dataFolder;
		}
		return myPath;
	}

	/// <summary>
	/// The names of the saved items in a content folder (each in its own subfolder with a .dat of
	/// its name), backups left out.
	/// </summary>
	private List<string> ListContentFolder(string folderName)
	{
		List<string> names = new List<string>();
		string folder = this.CustomContentPath() + folderName;
		if (!Directory.Exists(folder))
		{
			return names;
		}
		foreach (DirectoryInfo directoryInfo in new DirectoryInfo(folder).GetDirectories())
		{
			string name = directoryInfo.Name;
			if (!name.Contains("Backup") && File.Exists(folder + name + "/" + name + ".dat"))
			{
				names.Add(name);
			}
		}
		names.Sort();
		return names;
	}

	/// <summary>
	/// Reads a saved campaign (from the downloads folder with downloadMode).
	/// </summary>
	public CampaignData LoadFileCampaign(string campaignName, bool downloadMode)
	{
		string folderName = downloadMode ? "/CampaignDownloads/" : "/Campaigns/";
		string path = this.CustomContentPath() + folderName + campaignName + "/" + campaignName + ".dat";
		if (!File.Exists(path))
		{
			Debug.LogError("Couldn't find campaign: " + path);
			return null;
		}
		BinaryFormatter binaryFormatter = new BinaryFormatter { Binder = new SavedDataBinder() };
		FileStream fileStream = File.Open(path, FileMode.Open);
		CampaignData campaignData = (CampaignData)binaryFormatter.Deserialize(fileStream);
		fileStream.Close();
		return campaignData;
	}

	/// <summary>
	/// Reads a saved chunk pack (from the downloads folder with downloadMode).
	/// </summary>
	public ChunkPackData LoadFileChunkPack(string chunkPackName, bool downloadMode)
	{
		string folderName = downloadMode ? "/ChunkPackDownloads/" : "/ChunkPacks/";
		string path = this.CustomContentPath() + folderName + chunkPackName + "/" + chunkPackName + ".dat";
		if (!File.Exists(path))
		{
			Debug.LogError("Couldn't find chunk pack: " + path);
			return null;
		}
		BinaryFormatter binaryFormatter = new BinaryFormatter { Binder = new SavedDataBinder() };
		FileStream fileStream = File.Open(path, FileMode.Open);
		ChunkPackData chunkPackData = (ChunkPackData)binaryFormatter.Deserialize(fileStream);
		fileStream.Close();
		return chunkPackData;
	}

	/// <summary>
	/// Makes one row of a content list under holder, at the list's row spacing.
	/// </summary>
	private MenuButtonHelper MakeListing(GameObject prefab, Transform holder, string rowName, int rowNum, string text)
	{
		GameObject row = UnityEngine.Object.Instantiate<GameObject>(prefab, holder);
		row.name = rowName;
		row.transform.localPosition = new Vector2(-20f, (float)(rowNum * -60 + this.matchListingYOffset));
		// The list's panel opens after its rows are made, so the label is looked for while inactive.
		Text rowText = row.GetComponentInChildren<Text>(true);
		if (rowText != null)
		{
			rowText.text = text;
		}
		MenuButtonHelper menuButtonHelper = row.GetComponent<MenuButtonHelper>();
		if (menuButtonHelper == null)
		{
			menuButtonHelper = row.AddComponent<MenuButtonHelper>();
		}
		menuButtonHelper.gc = this.gc;
		return menuButtonHelper;
	}

	private void ClearListings(List<MenuButtonHelper> helpers)
	{
		for (int i = 0; i < helpers.Count; i++)
		{
			if (helpers[i] != null)
			{
				UnityEngine.Object.Destroy(helpers[i].gameObject);
			}
		}
		helpers.Clear();
	}

	/// <summary>
	/// Lists the saved and downloaded campaigns.
	/// </summary>
	public void PressedLoadCampaign()
	{
		this.ClearListings(this.campaignHelpers);
		Transform holder = this.campaignListingHolder != null ? this.campaignListingHolder : this.campaignMenuContent.transform;
		int rowNum = 0;
		for (int pass = 0; pass < 2; pass++)
		{
			bool downloadMode = pass == 1;
			foreach (string campaignName in this.ListContentFolder(downloadMode ? "/CampaignDownloads/" : "/Campaigns/"))
			{
				MenuButtonHelper menuButtonHelper = this.MakeListing(this.campaignListingPrefab, holder, "CampaignListing" + rowNum, rowNum, campaignName);
				menuButtonHelper.contentName = campaignName;
				menuButtonHelper.downloadMode = downloadMode;
				this.campaignHelpers.Add(menuButtonHelper);
				rowNum++;
			}
		}
		this.customContentMenu.SetActive(false);
		this.OpenPanel(this.campaignMenu, this.campaignMenuContent, "GoBackCampaignMenu");
		this.curNumChoices = (float)this.campaignHelpers.Count;
		if (this.campaignHelpers.Count > 0)
		{
			this.curSelected = this.campaignHelpers[0].GetComponent<Selectable>();
		}
	}

	public void PressedCloseCampaignMenu()
	{
		this.ClearListings(this.campaignHelpers);
		this.campaignMenu.SetActive(false);
		this.OpenPanel(this.customContentMenu, this.customContentMenuContent, "LoadCampaignButton");
	}

	/// <summary>
	/// A campaign row was pressed: the campaign's levels are played in order. From the
	/// multiplayer menu it becomes the hosted game's campaign.
	/// </summary>
	public void LoadListedCampaign(MenuButtonHelper menuButtonHelper)
	{
		CampaignData campaignData = this.LoadFileCampaign(menuButtonHelper.contentName, menuButtonHelper.downloadMode);
		if (campaignData == null)
		{
			gc.audioHandler.PlayMust(gc.playerAgent, "CantDo");
			return;
		}
		gc.audioHandler.PlayMust(gc.playerAgent, "SelectItem");
		this.gc.customCampaign = true;
		this.gc.loadLevel.customCampaign = campaignData;
		this.ClearListings(this.campaignHelpers);
		this.campaignMenu.SetActive(false);
		if (this.customContentFromMultiplayer)
		{
			this.gc.sessionDataBig.multCampaignData = campaignData;
			this.OpenPanel(this.multiplayerMenu, this.multiplayerMenuContent, "MultiplayerHostButton");
			return;
		}
		this.OpenCharSelect("Campaign");
	}

	/// <summary>
	/// Lists the saved and downloaded chunk packs; the ones picked before stay picked.
	/// </summary>
	public void PressedLoadChunkPack()
	{
		this.ClearListings(this.chunkPackHelpers);
		Transform holder = this.chunkPackListingHolder != null ? this.chunkPackListingHolder : this.chunkPackMenuContent.transform;
		int rowNum = 0;
		for (int pass = 0; pass < 2; pass++)
		{
			bool downloadMode = pass == 1;
			foreach (string chunkPackName in this.ListContentFolder(downloadMode ? "/ChunkPackDownloads/" : "/ChunkPacks/"))
			{
				MenuButtonHelper menuButtonHelper = this.MakeListing(this.chunkPackListingPrefab, holder, "ChunkPackListing" + rowNum, rowNum, chunkPackName);
				menuButtonHelper.contentName = chunkPackName;
				menuButtonHelper.downloadMode = downloadMode;
				menuButtonHelper.selected = this.selectedChunkPacks.Contains(chunkPackName);
				this.SetListingHighlight(menuButtonHelper);
				this.chunkPackHelpers.Add(menuButtonHelper);
				rowNum++;
			}
		}
		this.customContentMenu.SetActive(false);
		this.OpenPanel(this.chunkPackMenu, this.chunkPackMenuContent, this.customContentFromMultiplayer ? "GoBackChunkPackMenu" : "StartChunkPackGame");
		this.curNumChoices = (float)this.chunkPackHelpers.Count;
		this.SetChunkPackModeText();
		if (this.chunkPackHelpers.Count > 0)
		{
			this.curSelected = this.chunkPackHelpers[0].GetComponent<Selectable>();
		}
	}

	public void PressedCloseChunkPackMenu()
	{
		this.ClearListings(this.chunkPackHelpers);
		this.chunkPackMenu.SetActive(false);
		if (this.customContentFromMultiplayer)
		{
			this.ApplyChunkPacks();
			this.OpenPanel(this.multiplayerMenu, this.multiplayerMenuContent, "MultiplayerHostButton");
			return;
		}
		this.OpenPanel(this.customContentMenu, this.customContentMenuContent, "LoadChunkPackButton");
	}

	private void SetListingHighlight(MenuButtonHelper menuButtonHelper)
	{
		Button button = menuButtonHelper.GetComponent<Button>();
		Image image = menuButtonHelper.GetComponent<Image>();
		if (button != null && image != null && this.gc.gameResources != null)
		{
			image.sprite = menuButtonHelper.selected ? this.gc.gameResources.gui[29] : this.gc.gameResources.gui[17];
		}
	}

	/// <summary>
	/// A chunk pack row was pressed: the pack is added to the packs the next game uses, or taken
	/// out again.
	/// </summary>
	public void ToggleListedChunkPack(MenuButtonHelper menuButtonHelper)
	{
		if (menuButtonHelper.selected)
		{
			menuButtonHelper.selected = false;
			int index = this.selectedChunkPacks.IndexOf(menuButtonHelper.contentName);
			if (index != -1)
			{
				this.selectedChunkPacks.RemoveAt(index);
				this.selectedChunkPacksReal.RemoveAt(index);
			}
		}
		else
		{
			ChunkPackData chunkPackData = this.LoadFileChunkPack(menuButtonHelper.contentName, menuButtonHelper.downloadMode);
			if (chunkPackData == null)
			{
				gc.audioHandler.PlayMust(gc.playerAgent, "CantDo");
				return;
			}
			menuButtonHelper.selected = true;
			this.selectedChunkPacks.Add(menuButtonHelper.contentName);
			this.selectedChunkPacksReal.Add(chunkPackData);
		}
		gc.audioHandler.PlayMust(gc.playerAgent, "SelectItem");
		this.SetListingHighlight(menuButtonHelper);
	}

	/// <summary>
	/// The picked chunk packs go into the next game's floors: only their chunks in chunk pack
	/// mode, mixed with the normal ones otherwise.
	/// </summary>
	private void ApplyChunkPacks()
	{
		bool useChunkPacks = this.selectedChunkPacksReal.Count > 0;
		this.gc.sessionDataBig.useCustomLevelChunks = useChunkPacks;
		this.gc.sessionDataBig.useOnlyChunkPackChunks = useChunkPacks && (this.customContentFromMultiplayer ? this.chunkPackModeMult : this.chunkPackMode);
		this.gc.loadLevel.chunkPacks = new List<ChunkPackData>(this.selectedChunkPacksReal);
	}

	public void PressedStartChunkPackGame()
	{
		if (this.selectedChunkPacksReal.Count == 0)
		{
			gc.audioHandler.PlayMust(gc.playerAgent, "CantDo");
			return;
		}
		this.ApplyChunkPacks();
		this.ClearListings(this.chunkPackHelpers);
		this.chunkPackMenu.SetActive(false);
		this.OpenCharSelect("QuickStart");
	}

	// Random mutators.

	/// <summary>
	/// With the RandomMutators mutator on, each floor gets a fresh draw of random mutators on top
	/// of the ones picked: unlocked, available, and not cancelled by one already on.
	/// </summary>
	public void FindRandomMutators()
	{
		this.gc.challenges.Clear();
		this.gc.challenges.AddRange(this.gc.originalChallenges);
		List<Unlock> candidates = new List<Unlock>();
		for (int i = 0; i < this.gc.sessionDataBig.challengeUnlocks.Count; i++)
		{
			Unlock unlock = this.gc.sessionDataBig.challengeUnlocks[i];
			if (unlock.unlocked && !unlock.unavailable && !unlock.notActive && unlock.unlockName != "RandomMutators" && unlock.unlockName != "CreateAMutator" && !this.gc.challenges.Contains(unlock.unlockName))
			{
				candidates.Add(unlock);
			}
		}
		int added = 0;
		while (added < this.randomMutatorCount && candidates.Count > 0)
		{
			Unlock pick = candidates[UnityEngine.Random.Range(0, candidates.Count)];
			candidates.Remove(pick);
			bool cancelled = false;
			for (int j = 0; j < this.gc.challenges.Count; j++)
			{
				if (pick.cancellations.Contains(this.gc.challenges[j]))
				{
					cancelled = true;
					break;
				}
			}
			if (!cancelled)
			{
				this.gc.challenges.Add(pick.unlockName);
				added++;
			}
		}
	}
}
