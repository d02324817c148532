using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The lists the load menu offers for picking names and settings (walls, floors, lights, goals,
/// level features, mutators, characters ...). Each sets up the menu for scrollingMenuType and
/// fills its rows; PressedScrollingMenuButton applies a pick.
/// </summary>
public partial class LevelEditor
{
	private const string listSeparator = "------------------------";

	public void OpenObjectLoad(List<string> dataList, List<string> dataList2)
	{
		this.OpenObjectLoad(dataList, dataList2, new List<string>());
	}

	/// <summary>
	/// Fills the load menu with up to three sections of names, in the order given. Rows already
	/// picked in the open list are shown highlighted.
	/// </summary>
	public void OpenObjectLoad(List<string> dataList, List<string> dataList2, List<string> dataList3)
	{
		List<string> allNames = new List<string>();
		allNames.AddRange(dataList);
		allNames.AddRange(dataList2);
		allNames.AddRange(dataList3);
		if (allNames.Count <= 16)
		{
			this.scrollBarLoad.gameObject.SetActive(false);
		}
		else
		{
			this.scrollBarLoad.gameObject.SetActive(true);
		}
		foreach (ButtonData oldButtonData in this.buttonsDataLoad)
		{
			oldButtonData.isActive = false;
		}
		this.buttonsDataLoad.Clear();
		RectTransform content = this.contentLoad.GetComponent<RectTransform>();
		content.sizeDelta = new Vector2(content.rect.width, (float)(allNames.Count * 46));
		this.scrollBarLoad.value = 1f;
		base.StartCoroutine(this.MakeButtonsVisible2());
		foreach (string name in allNames)
		{
			ButtonData buttonData = new ButtonData();
			buttonData.isActive = true;
			buttonData.agent = this.gc.playerAgent;
			buttonData.resizeTextForBestFit = true;
			buttonData.scrollingButtonType = name;
			buttonData.buttonText = this.GetListText(name);
			buttonData.interactable = true;
			buttonData.scrollingHighlighted = this.IsListEntryChosen(name);
			if (buttonData.scrollingHighlighted)
			{
				buttonData.highlightedSprite = this.gc.mainGUI.scrollingMenuScript.solidObjectButtonSelected;
			}
			else
			{
				buttonData.highlightedSprite = this.gc.mainGUI.characterCreationScript.solidObjectButton;
			}
			buttonData.scrollingButtonNum = this.buttonsDataLoad.Count;
			this.buttonsDataLoad.Add(buttonData);
		}
		this.scrollerControllerLoad.RefreshMenuData(true);
		this.scrollBarLoad.value = 1f;
	}

	// A row's text: the name in the language of the open list, or the name itself when it has no
	// translation.
	private string GetListText(string name)
	{
		if (name == listSeparator)
		{
			return name;
		}
		string nameType = "Interface";
		switch (this.scrollingMenuType)
		{
			case "LoadObject":
			case "LoadWall":
			case "LoadFloor":
			case "LoadLight":
			case "LoadChunkDescription":
				nameType = "Object";
				break;
			case "LoadAgent":
			case "LoadCharactersCampaign":
			case "LoadCharactersCampaign2":
			case "LoadCharactersCampaign3":
			case "LoadCharactersCampaign4":
			case "LoadCharactersTesting":
				nameType = "Agent";
				break;
			case "LoadItem":
			case "LoadExtraVarsStringChest":
			case "LoadExtraVarsString2Chest":
			case "LoadExtraVarsString3Chest":
			case "LoadExtraVarsStringAgentItems":
			case "LoadExtraVarsStringAgentItems2":
			case "LoadExtraVarsStringAgentItems3":
				nameType = "Item";
				break;
			case "LoadMutatorsLevel":
			case "LoadMutatorsCampaign":
				nameType = "Unlock";
				break;
			case "LoadMusic":
				return name;
		}
		string text = this.gc.nameDB.GetName(name, nameType);
		if (text.Contains("E_"))
		{
			text = this.gc.nameDB.GetName(name, "Interface");
		}
		if (text.Contains("E_"))
		{
			text = name;
		}
		return text;
	}

	// Whether a row is among the current picks of the open list.
	private bool IsListEntryChosen(string name)
	{
		switch (this.scrollingMenuType)
		{
			case "LoadLevelFeatures":
				return this.curLevelFeatures.Contains(name);
			case "LoadMutatorsLevel":
				return this.curLevelMutators.Contains(name);
			case "LoadMutatorsCampaign":
				return this.curCampaignMutatorList.Contains(name);
			case "LoadMusic":
				return this.curLevelMusic == name;
		}
		return false;
	}

	// Opens the load menu on one list of names.
	private void OpenList(List<string> dataList)
	{
		this.ActivateLoadMenu();
		this.numButtonsLoad = (float)dataList.Count;
		this.OpenObjectLoad(dataList);
		base.StartCoroutine(this.SetScrollBarPlacement());
	}

	public void CreateWallList()
	{
		List<string> wallList = new List<string>();
		wallList.Add("Normal");
		wallList.Add("Wood");
		wallList.Add("Steel");
		wallList.Add("Border");
		wallList.Add("Glass");
		wallList.Add("Hedge");
		wallList.Add("Cave");
		wallList.Add("Bars");
		wallList.Add("BarbedWire");
		this.OpenList(wallList);
	}

	/// <summary>
	/// Every floor material the game has.
	/// </summary>
	public void CreateFloorList()
	{
		List<string> floorList = new List<string>();
		foreach (string floorName in Enum.GetNames(typeof(floorMaterialType)))
		{
			if (floorName != "None")
			{
				floorList.Add(floorName);
			}
		}
		this.OpenList(floorList);
	}

	/// <summary>
	/// The lights SpawnerMain.GetLightColor knows.
	/// </summary>
	public void CreateLightList()
	{
		List<string> lightList = new List<string>();
		lightList.Add("DefaultLight");
		lightList.Add("RedLight");
		lightList.Add("WhiteLight");
		lightList.Add("PinkLight");
		lightList.Add("PinkWhiteLight");
		lightList.Add("BlueLight");
		lightList.Add("PurpleLight");
		lightList.Add("CyanLight");
		lightList.Add("GreenLight");
		lightList.Add("CyanGreenLight");
		lightList.Add("LightBlueLight");
		lightList.Add("LabLight");
		lightList.Add("HomeLight");
		lightList.Add("KitchenLight");
		lightList.Add("OfficeLight");
		lightList.Add("HospitalLight");
		lightList.Add("BankLight");
		lightList.Add("GraveyardLight");
		lightList.Add("FarmLight");
		lightList.Add("PoolLight");
		lightList.Add("ZooLight");
		lightList.Add("PrivateClubLight");
		lightList.Add("FireStationLight");
		lightList.Add("ArenaRingLight");
		lightList.Add("LakeLight");
		lightList.Add("MallLight");
		lightList.Add("TVStationLight");
		this.OpenList(lightList);
	}

	/// <summary>
	/// The goals an agent can start with; "None" lets the game choose.
	/// </summary>
	public void CreateGoalList()
	{
		List<string> goalList = new List<string>();
		goalList.Add("None");
		goalList.Add("WanderFar");
		goalList.Add("Wander");
		goalList.Add("WanderInOwnedProperty");
		goalList.Add("Guard");
		goalList.Add("Patrol");
		goalList.Add("Sleep");
		goalList.Add("Sit");
		goalList.Add("Idle");
		goalList.Add("DoNothing");
		goalList.Add("Dance");
		goalList.Add("Joke");
		goalList.Add("ListenToJokeNPC");
		goalList.Add("CuriousObject");
		goalList.Add("IceSkate");
		goalList.Add("Swim");
		this.OpenList(goalList);
	}

	public void CreateDirectionList()
	{
		List<string> directionList = new List<string>();
		directionList.Add("None");
		directionList.Add("North");
		directionList.Add("South");
		directionList.Add("East");
		directionList.Add("West");
		this.OpenList(directionList);
	}

	public void CreateExtraVarsDoorList()
	{
		List<string> doorList = new List<string>();
		doorList.Add("Normal");
		doorList.Add("LockedMaterialRandom");
		doorList.Add("LockedNormal");
		doorList.Add("LockedSteel");
		doorList.Add("DoorNoEntry");
		doorList.Add("LockDetonatorNoRandom");
		doorList.Add("DetonatorRandom");
		doorList.Add("LockDetonator");
		doorList.Add("Arena");
		doorList.Add("PanicRoom");
		this.OpenList(doorList);
	}

	public void CreateExtraVarsFlameGrateList()
	{
		List<string> flameGrateList = new List<string>();
		flameGrateList.Add("Intermittent");
		flameGrateList.Add("Constant");
		this.OpenList(flameGrateList);
	}

	public void CreateExtraVarsLaserEmitterList()
	{
		List<string> laserEmitterList = new List<string>();
		laserEmitterList.Add("Normal");
		laserEmitterList.Add("WeaponDetector");
		laserEmitterList.Add("Explosive");
		laserEmitterList.Add("Alarm");
		this.OpenList(laserEmitterList);
	}

	public void CreateExtraVarsElevatorList()
	{
		List<string> elevatorList = new List<string>();
		elevatorList.Add("LevelStart");
		elevatorList.Add("LevelEnd");
		this.OpenList(elevatorList);
	}

	/// <summary>
	/// The items a chest, safe or agent can hold: the placeable items, after "None" for containers
	/// or "Randomized" (the agent's usual items) for agents.
	/// </summary>
	public void CreateExtraVarsStringChestList()
	{
		List<string> firstList = new List<string>();
		if (this.currentInterface == "Agents")
		{
			firstList.Add("Randomized");
		}
		else
		{
			firstList.Add("None");
		}
		List<string> itemList = new List<string>();
		itemList.Add(listSeparator);
		foreach (Unlock unlock in this.gc.sessionDataBig.freeItemUnlocks)
		{
			itemList.Add(unlock.unlockName);
		}
		itemList.Add("Money");
		this.ActivateLoadMenu();
		this.numButtonsLoad = (float)firstList.Count + (float)itemList.Count;
		this.OpenObjectLoad(firstList, itemList);
		base.StartCoroutine(this.SetScrollBarPlacement());
	}

	public void CreateProtectsPropertyList()
	{
		List<string> protectsPropertyList = new List<string>();
		protectsPropertyList.Add("None");
		protectsPropertyList.Add("Hostile");
		protectsPropertyList.Add("Annoyed");
		this.OpenList(protectsPropertyList);
	}

	/// <summary>
	/// The descriptions the game's chunks use, after "None".
	/// </summary>
	public void CreateChunkDescriptionList()
	{
		List<string> descriptionList = new List<string>();
		List<ChunkData> allChunks = new List<ChunkData>();
		allChunks.AddRange(this.chunkLoadBasic.chunkListBasic);
		allChunks.AddRange(this.chunkLoadBasic.chunkListBasic2);
		foreach (ChunkData chunkData in allChunks)
		{
			if (chunkData.description != "" && chunkData.description != null && !descriptionList.Contains(chunkData.description))
			{
				descriptionList.Add(chunkData.description);
			}
		}
		descriptionList.Sort(string.CompareOrdinal);
		descriptionList.Insert(0, "None");
		this.OpenList(descriptionList);
	}

	/// <summary>
	/// The special 1x1 chunk types the game's chunks use ("ChunkType" + shape), after "None".
	/// </summary>
	public void CreateChunkSpecialTypeList()
	{
		List<int> shapes = new List<int>();
		List<ChunkData> allChunks = new List<ChunkData>();
		allChunks.AddRange(this.chunkLoadBasic.chunkListBasic);
		allChunks.AddRange(this.chunkLoadBasic.chunkListBasic2);
		foreach (ChunkData chunkData in allChunks)
		{
			if (chunkData.shape != 0 && chunkData.shape != 5 && chunkData.shape != 6 && !shapes.Contains(chunkData.shape))
			{
				shapes.Add(chunkData.shape);
			}
		}
		shapes.Sort();
		List<string> specialTypeList = new List<string>();
		specialTypeList.Add("None");
		foreach (int shape in shapes)
		{
			specialTypeList.Add("ChunkType" + shape.ToString());
		}
		this.OpenList(specialTypeList);
	}

	/// <summary>
	/// The quests a level's chunk can be given, after "None".
	/// </summary>
	public void CreateQuestList()
	{
		List<string> questList = new List<string>();
		questList.Add("None");
		questList.Add("Kill");
		questList.Add("KillAll");
		questList.Add("KillAndRetrieve");
		questList.Add("Destroy");
		questList.Add("DestroyAll");
		questList.Add("DestroyAndRetrieve");
		questList.Add("Retrieve");
		questList.Add("Rescue");
		questList.Add("FreeSlave");
		questList.Add("PrisonBreak");
		questList.Add("GiveStatusEffect");
		questList.Add("PlantItem");
		questList.Add("UseObject");
		questList.Add("UseAll");
		questList.Add("FindBombs");
		questList.Add("MayorQuest");
		this.OpenList(questList);
	}

	/// <summary>
	/// The level features LoadLevel builds for a custom level.
	/// </summary>
	public void CreateLevelFeatureList()
	{
		List<string> featureList = new List<string>();
		featureList.Add("Tracks");
		featureList.Add("FlameGrate");
		featureList.Add("LockdownWall");
		this.OpenList(featureList);
	}

	// Each district's usual features, as LoadLevel gives them to its levels.
	public List<string> CreateLevelFeatureListSlums()
	{
		return new List<string>();
	}

	public List<string> CreateLevelFeatureListIndustrial()
	{
		List<string> featureList = new List<string>();
		featureList.Add("Tracks");
		featureList.Add("FlameGrate");
		return featureList;
	}

	public List<string> CreateLevelFeatureListPark()
	{
		return new List<string>();
	}

	public List<string> CreateLevelFeatureListDowntown()
	{
		List<string> featureList = new List<string>();
		featureList.Add("Tracks");
		return featureList;
	}

	public List<string> CreateLevelFeatureListUptown()
	{
		List<string> featureList = new List<string>();
		featureList.Add("LockdownWall");
		return featureList;
	}

	public List<string> CreateLevelFeatureListMayorVillage()
	{
		return new List<string>();
	}

	public void CreateLevelThemeList()
	{
		List<string> themeList = new List<string>();
		themeList.Add("Slums");
		themeList.Add("Industrial");
		themeList.Add("Park");
		themeList.Add("Downtown");
		themeList.Add("Uptown");
		themeList.Add("MayorVillage");
		this.OpenList(themeList);
	}

	/// <summary>
	/// The level disasters (level feelings), after "None".
	/// </summary>
	public void CreateDisasterList()
	{
		List<string> disasterList = new List<string>();
		disasterList.Add("None");
		disasterList.AddRange(LevelFeelings.levelFeelingList);
		this.OpenList(disasterList);
	}

	/// <summary>
	/// The music tracks, after "None".
	/// </summary>
	public void CreateMusicList()
	{
		List<string> musicList = new List<string>(this.gc.sessionDataBig.musicTrackDic.Keys);
		musicList.Sort(string.CompareOrdinal);
		musicList.Insert(0, "None");
		this.OpenList(musicList);
	}

	/// <summary>
	/// "None" (the level's place in the run decides) or difficulty 1 to 3.
	/// </summary>
	public void CreateDifficultyList()
	{
		List<string> difficultyList = new List<string>();
		difficultyList.Add("None");
		difficultyList.Add("Difficulty1");
		difficultyList.Add("Difficulty2");
		difficultyList.Add("Difficulty3");
		this.OpenList(difficultyList);
	}

	private List<string> CreateYesNoList()
	{
		List<string> yesNoList = new List<string>();
		yesNoList.Add("YesButton");
		yesNoList.Add("NoButton");
		return yesNoList;
	}

	public void CreateRandomizeLevelContentList()
	{
		this.OpenList(this.CreateYesNoList());
	}

	public void CreateRandomizeQuestsList()
	{
		this.OpenList(this.CreateYesNoList());
	}

	public void CreateAllowTeleportList()
	{
		this.OpenList(this.CreateYesNoList());
	}

	public void CreateUseOnlyChunkPacksList()
	{
		this.OpenList(this.CreateYesNoList());
	}

	/// <summary>
	/// The mutators (challenge unlocks) a level can turn on.
	/// </summary>
	public void CreateMutatorListLevel()
	{
		List<string> mutatorList = new List<string>();
		foreach (Unlock unlock in this.gc.sessionDataBig.challengeUnlocks)
		{
			mutatorList.Add(unlock.unlockName);
		}
		this.OpenList(mutatorList);
	}

	/// <summary>
	/// The mutators (challenge unlocks) a campaign can turn on.
	/// </summary>
	public void CreateMutatorListCampaign()
	{
		List<string> mutatorList = new List<string>();
		foreach (Unlock unlock in this.gc.sessionDataBig.challengeUnlocks)
		{
			mutatorList.Add(unlock.unlockName);
		}
		this.OpenList(mutatorList);
	}

	/// <summary>
	/// The characters to start as: "None" (the player's choice), every agent, and the custom
	/// characters.
	/// </summary>
	public void CreateCharacterList()
	{
		List<string> firstList = new List<string>();
		firstList.Add("None");
		List<string> agentList = new List<string>();
		agentList.Add(listSeparator);
		foreach (Unlock unlock in this.gc.sessionDataBig.agentUnlocks)
		{
			if (!agentList.Contains(unlock.unlockName) && (!unlock.dcUnlock || this.gc.dcContent))
			{
				agentList.Add(unlock.unlockName);
			}
		}
		List<string> customList = new List<string>();
		customList.Add(listSeparator);
		foreach (SaveCharacterData saveCharacterData in this.customCharacterList)
		{
			customList.Add(saveCharacterData.characterName);
		}
		this.ActivateLoadMenu();
		this.numButtonsLoad = (float)firstList.Count + (float)agentList.Count + (float)customList.Count;
		this.OpenObjectLoad(firstList, agentList, customList);
		base.StartCoroutine(this.SetScrollBarPlacement());
	}

	/// <summary>
	/// The campaign's level slots in play order ("1: name"). The last slot is always empty, so
	/// picking a level there adds one more.
	/// </summary>
	public void CreateCampaignStack()
	{
		if (this.curLevelNameList.Count == 0 || this.curLevelNameList[this.curLevelNameList.Count - 1] != "None")
		{
			this.curLevelNameList.Add("None");
		}
		this.OpenList(new List<string>(this.curLevelNameList));
		for (int i = 0; i < this.buttonsDataLoad.Count; i++)
		{
			this.buttonsDataLoad[i].buttonText = (i + 1).ToString() + ": " + this.buttonsDataLoad[i].buttonText;
		}
		this.scrollerControllerLoad.RefreshMenuData(true);
	}
}
