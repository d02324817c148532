using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opening and closing character creation, building its lists, picking rows, the prompts, and
/// saving, loading, deleting and publishing characters (BinaryFormatter files under
/// CloudData/Characters/name/name.dat).
/// </summary>
public partial class CharacterCreation
{
	private void Awake()
	{
		this.gc = GameController.gameController;
	}

	/// <summary>
	/// Opens character creation on its first page. editExisting keeps the character currently
	/// held (one just loaded); otherwise a fresh character in a new slot is started.
	/// </summary>
	public void OpenCharacterCreation(bool editExisting)
	{
		if (this.gc == null)
		{
			this.gc = GameController.gameController;
		}
		this.gr = this.gc.gameResources;
		if (this.agent == null)
		{
			this.agent = this.gc.playerAgent;
		}
		if (!editExisting)
		{
			this.NewCharacter();
		}
		base.gameObject.SetActive(true);
		this.gc.mainGUI.openedCharacterCreation = true;
		this.loadMenu.SetActive(false);
		this.savePrompt.gameObject.SetActive(false);
		this.deletePrompt.gameObject.SetActive(false);
		this.clearCharacterPrompt.gameObject.SetActive(false);
		this.cancelPrompt.gameObject.SetActive(false);
		this.workshopSubmitPrompt.gameObject.SetActive(false);
		this.notification.SetActive(false);
		this.selectedSpace = "BasicDetails";
		this.menuSelectorText.text = this.gc.nameDB.GetName("BasicDetails", "Interface");
		this.basicDetails.SetActive(true);
		this.appearance.SetActive(false);
		this.attributesMenu.SetActive(false);
		this.abilitiesMenu.SetActive(false);
		this.traitsMenu.SetActive(false);
		this.itemsMenu.SetActive(false);
		this.bigQuestsMenu.SetActive(false);
		this.sortByButton.gameObject.SetActive(false);
		this.sortByText.gameObject.SetActive(false);
		this.clearCharacterButton.gameObject.SetActive(true);
		this.RefreshLists();
		this.ShowCharacter();
		this.SetInstructionText();
		if (this.agent.controllerType != "Keyboard")
		{
			this.gc.menuGUI.curSelected = this.curSelectedBasicDetails;
		}
	}

	/// <summary>
	/// Leaves character creation, back to the character list when it was opened from there.
	/// </summary>
	public void CloseCharacterCreation()
	{
		this.loadMenu.SetActive(false);
		this.gc.mainGUI.openedCharacterCreation = false;
		base.gameObject.SetActive(false);
		if (this.openedFromCharacterSelect)
		{
			this.openedFromCharacterSelect = false;
			MainGUI agentGUI = this.agent.mainGUI != null ? this.agent.mainGUI : this.gc.mainGUI;
			agentGUI.ShowCharacterSelect();
		}
	}

	/// <summary>
	/// A fresh character: everything cleared, in the first save slot no saved character uses.
	/// </summary>
	public void NewCharacter()
	{
		this.ClearCharacter();
		this.curPublishedFileID = PublishedFileId_t.Invalid;
		List<SaveCharacterData> savedCharacters = this.LoadSavedCharacters();
		int newSlot = 0;
		bool slotUsed = true;
		while (slotUsed)
		{
			slotUsed = false;
			foreach (SaveCharacterData savedCharacter in savedCharacters)
			{
				if (savedCharacter.slotNumber == newSlot)
				{
					slotUsed = true;
					newSlot++;
					break;
				}
			}
		}
		this.slotNumber = newSlot;
	}

	/// <summary>
	/// Resets the build to no name, the lowest stats, nothing picked and the first option of each
	/// appearance list. The slot and the Workshop record stay.
	/// </summary>
	public void ClearCharacter()
	{
		this.nameChosen = "";
		this.descriptionChosen = "";
		this.endurance = 0;
		this.speed = 0;
		this.strength = 0;
		this.accuracy = 0;
		this.abilityChosen = "";
		this.bigQuestChosen = "";
		this.traitsChosen.Clear();
		this.itemsChosen.Clear();
		this.bodyType = this.FirstOption(this.bodyTypes);
		this.bodyColor = this.FirstOption(this.bodyColors);
		this.hairType = this.FirstOption(this.hairTypes);
		this.hairColor = this.FirstOption(this.hairColors);
		this.facialHair = this.FirstOption(this.facialHairTypes);
		this.skinColor = this.FirstOption(this.skinColors);
		this.legsColor = this.FirstOption(this.legsColors);
		this.eyesType = this.FirstOption(this.eyesTypes);
		this.eyesColor = this.FirstOption(this.eyesColors);
		this.startingHeadPiece = this.FirstOption(this.startingHeadPieces);
	}

	private string FirstOption(List<string> options)
	{
		if (options.Count > 0)
		{
			return options[0];
		}
		return "";
	}

	/// <summary>
	/// Shows the held character in every field, label, list, the tally and the preview.
	/// </summary>
	public void ShowCharacter()
	{
		this.characterNameField.text = this.nameChosen;
		this.descriptionField.text = this.descriptionChosen;
		this.enduranceTextAmount.text = (this.endurance + 1).ToString();
		this.speedTextAmount.text = (this.speed + 1).ToString();
		this.strengthTextAmount.text = (this.strength + 1).ToString();
		this.accuracyTextAmount.text = (this.accuracy + 1).ToString();
		this.bodyTypeText.text = this.bodyType;
		this.bodyColorText.text = this.bodyColor;
		this.hairTypeText.text = this.hairType;
		this.hairColorText.text = this.hairColor;
		this.facialHairText.text = this.facialHair;
		this.skinColorText.text = this.skinColor;
		this.legsColorText.text = this.legsColor;
		this.eyesTypeText.text = this.eyesType;
		this.eyesColorText.text = this.eyesColor;
		this.startingHeadPieceText.text = this.startingHeadPiece;
		this.RefreshHighlights();
		this.CreatePointTallyText();
		this.ShowSlotAgent();
	}

	/// <summary>
	/// Rebuilds the four pick lists from the session's unlocks: unlocked, then available, then
	/// locked entries, each list showing an unlock once.
	/// </summary>
	public void RefreshLists()
	{
		this.refreshing = true;
		this.listUnlocksItems.Clear();
		this.listUnlocksTraits.Clear();
		this.listUnlocksAbilities.Clear();
		this.listUnlocksBigQuests.Clear();
		this.SortUnlocks(this.gc.sessionDataBig.itemUnlocksCharacterCreation, "Item");
		this.SortUnlocks(this.gc.sessionDataBig.traitUnlocksCharacterCreation, "Trait");
		this.SortUnlocks(this.gc.sessionDataBig.abilityUnlocks, "Ability");
		this.SortUnlocks(this.gc.sessionDataBig.agentUnlocks, "Agent");
		this.FillButtonsData(this.buttonsDataItems, this.listUnlocksItems, "Items", null);
		this.FillButtonsData(this.buttonsDataTraits, this.listUnlocksTraits, "Traits", this.smallTraitList);
		this.FillButtonsData(this.buttonsDataAbilities, this.listUnlocksAbilities, "Abilities", null);
		this.FillButtonsData(this.buttonsDataBigQuests, this.listUnlocksBigQuests, "BigQuest", null);
		this.numButtonsItems = (float)this.buttonsDataItems.Count;
		this.numButtonsTraits = (float)this.buttonsDataTraits.Count;
		this.numButtonsAbilities = (float)this.buttonsDataAbilities.Count;
		this.numButtonsBigQuests = (float)this.buttonsDataBigQuests.Count;
		this.scrollerControllerItems.RefreshMenuData(true);
		this.scrollerControllerTraits.RefreshMenuData(true);
		this.scrollerControllerAbilities.RefreshMenuData(true);
		this.scrollerControllerBigQuests.RefreshMenuData(true);
		this.refreshing = false;
	}

	/// <summary>
	/// One row per unlock. Locked entries show "?????"; entries that are available but not yet
	/// unlocked are marked scrollingHighlighted3 (unlock in the home base first). Big quests list
	/// only the agents that have one.
	/// </summary>
	private void FillButtonsData(List<ButtonData> buttonsData, List<Unlock> unlocks, string menuType, List<Unlock> shownUnlocks)
	{
		buttonsData.Clear();
		List<Unlock> shown = new List<Unlock>();
		foreach (Unlock unlock in unlocks)
		{
			if (menuType == "BigQuest" && !this.gc.unlocks.HasUnlock(unlock.unlockName + "_BQ", "BigQuest"))
			{
				continue;
			}
			shown.Add(unlock);
			ButtonData buttonData = new ButtonData();
			buttonData.menuType = menuType;
			buttonData.characterCreation = this;
			buttonData.agent = this.agent;
			buttonData.resizeTextForBestFit = true;
			buttonData.scrollingButtonType = unlock.unlockName;
			buttonData.scrollingButtonUnlock = unlock;
			if (!unlock.unlocked && !unlock.nowAvailable)
			{
				buttonData.buttonText = "?????";
			}
			else
			{
				if (menuType == "BigQuest")
				{
					buttonData.buttonText = this.gc.nameDB.GetName(unlock.unlockName + "_BQ", "Unlock");
				}
				else
				{
					buttonData.buttonText = this.gc.nameDB.GetName(unlock.unlockName, unlock.unlockNameType);
				}
				buttonData.scrollingHighlighted3 = !unlock.unlocked;
			}
			buttonData.scrollingButtonNum = buttonsData.Count;
			this.SetRowHighlight(buttonData, this.IsChosen(menuType, unlock.unlockName));
			buttonsData.Add(buttonData);
		}
		if (shownUnlocks != null)
		{
			shownUnlocks.Clear();
			shownUnlocks.AddRange(shown);
		}
	}

	private bool IsChosen(string menuType, string unlockName)
	{
		switch (menuType)
		{
			case "Traits":
				return this.HasUnlock("Traits", unlockName);
			case "Items":
				return this.HasUnlock("Items", unlockName);
			case "Abilities":
				return this.abilityChosen == unlockName;
			case "BigQuest":
				return this.bigQuestChosen == unlockName;
		}
		return false;
	}

	private void SetRowHighlight(ButtonData buttonData, bool highlighted)
	{
		buttonData.scrollingHighlighted = highlighted;
		if (highlighted)
		{
			buttonData.highlightedSprite = this.gc.mainGUI.scrollingMenuScript.solidObjectButtonSelected;
		}
		else
		{
			buttonData.highlightedSprite = this.solidObjectButton;
		}
	}

	/// <summary>
	/// Marks the rows of the picked traits, items, ability and big quest, and redraws the lists.
	/// </summary>
	public void RefreshHighlights()
	{
		foreach (ButtonData buttonData in this.buttonsDataItems)
		{
			this.SetRowHighlight(buttonData, this.IsChosen("Items", buttonData.scrollingButtonType));
		}
		foreach (ButtonData buttonData in this.buttonsDataTraits)
		{
			this.SetRowHighlight(buttonData, this.IsChosen("Traits", buttonData.scrollingButtonType));
		}
		foreach (ButtonData buttonData in this.buttonsDataAbilities)
		{
			this.SetRowHighlight(buttonData, this.IsChosen("Abilities", buttonData.scrollingButtonType));
		}
		foreach (ButtonData buttonData in this.buttonsDataBigQuests)
		{
			this.SetRowHighlight(buttonData, this.IsChosen("BigQuest", buttonData.scrollingButtonType));
		}
		this.scrollerControllerItems.myScroller.RefreshActiveCellViews();
		this.scrollerControllerTraits.myScroller.RefreshActiveCellViews();
		this.scrollerControllerAbilities.myScroller.RefreshActiveCellViews();
		this.scrollerControllerBigQuests.myScroller.RefreshActiveCellViews();
	}

	/// <summary>
	/// A row was pressed. In the load list it loads that character. On the list pages it picks or
	/// unpicks the entry (traits and items toggle, the ability and big quest are single picks),
	/// first dropping whatever the entry cancels; the clear rows unpick everything; entries not
	/// unlocked can't be picked.
	/// </summary>
	public void PushedButton(ButtonHelper myButton)
	{
		if (this.loadMenu.activeSelf)
		{
			if (myButton.saveCharacterData != null)
			{
				this.gc.audioHandler.PlayMust(this.gc.playerAgent, "MenuMove");
				this.LoadCharacter(myButton.saveCharacterData);
			}
			return;
		}
		Unlock unlock = myButton.scrollingButtonUnlock;
		if (unlock == null)
		{
			return;
		}
		string unlockName = unlock.unlockName;
		if (unlockName == "ClearAllItems")
		{
			this.itemsChosen.Clear();
		}
		else if (unlockName == "ClearAllTraits")
		{
			this.traitsChosen.Clear();
		}
		else if (!unlock.unlocked)
		{
			this.gc.audioHandler.PlayMust(this.gc.playerAgent, "CantDo");
			return;
		}
		else
		{
			switch (myButton.menuType)
			{
				case "Traits":
				case "Items":
					if (this.HasUnlock(myButton.menuType, unlockName))
					{
						this.RemoveFromList(myButton.menuType, unlockName);
					}
					else
					{
						this.DoCancellations(myButton);
						this.AddToList(myButton.menuType, unlockName);
					}
					break;
				case "Abilities":
					if (this.abilityChosen == unlockName)
					{
						this.abilityChosen = "";
					}
					else
					{
						this.DoCancellations(myButton);
						this.abilityChosen = unlockName;
					}
					break;
				case "BigQuest":
					if (this.bigQuestChosen == unlockName)
					{
						this.bigQuestChosen = "";
					}
					else
					{
						this.DoCancellations(myButton);
						this.bigQuestChosen = unlockName;
					}
					break;
			}
		}
		this.gc.audioHandler.PlayMust(this.gc.playerAgent, "MenuMove");
		this.RefreshHighlights();
		this.CreatePointTallyText();
		this.ShowSlotAgent();
	}

	/// <summary>
	/// Sets the line under the page title that says what the page is for.
	/// </summary>
	public void SetInstructionText()
	{
		string pageKey = this.selectedSpace;
		switch (this.selectedSpace)
		{
			case "Abilities":
				pageKey = "StartingSpecialAbility";
				break;
			case "Traits":
				pageKey = "TraitUnlocks";
				break;
			case "Items":
				pageKey = "ItemUnlocks";
				break;
		}
		this.instructionText.text = this.gc.nameDB.GetName(pageKey + "_D", "Interface");
	}

	/// <summary>
	/// Dresses the preview agent in the chosen look.
	/// </summary>
	public void ShowSlotAgent()
	{
		if (this.slotAgent == null)
		{
			return;
		}
		this.slotAgent.agentName = "Custom";
		this.slotAgent.customCharacterData = this.MakeSaveCharacterData();
		AgentHitbox agentHitbox = this.slotAgent.agentHitboxScript;
		agentHitbox.hairType = this.hairType;
		agentHitbox.canHaveFacialHair = this.CanHaveFacialHair();
		if (agentHitbox.canHaveFacialHair)
		{
			agentHitbox.facialHairType = this.facialHair;
		}
		else
		{
			agentHitbox.facialHairType = "None";
		}
		if (this.CanHaveStartingHeadpiece())
		{
			agentHitbox.headPieceType = this.startingHeadPiece;
		}
		else
		{
			agentHitbox.headPieceType = "";
		}
		agentHitbox.GetColorFromString(this.hairColor, "Hair");
		agentHitbox.GetColorFromString(this.hairColor, "FacialHair");
		agentHitbox.GetColorFromString(this.skinColor, "Skin");
		agentHitbox.GetColorFromString(this.bodyColor, "Body");
		agentHitbox.GetColorFromString(this.legsColor, "Legs");
		agentHitbox.GetColorFromString(this.eyesColor, "Eyes");
		agentHitbox.SetupBodyStrings();
	}

	/// <summary>
	/// The held character as save data. exceededPoints is set when it costs more points, traits or
	/// items than allowed.
	/// </summary>
	public SaveCharacterData MakeSaveCharacterData()
	{
		SaveCharacterData saveCharacterData = new SaveCharacterData();
		saveCharacterData.characterName = this.nameChosen;
		saveCharacterData.description = this.descriptionChosen;
		saveCharacterData.slotNumber = this.slotNumber;
		saveCharacterData.endurance = this.endurance;
		saveCharacterData.speed = this.speed;
		saveCharacterData.strength = this.strength;
		saveCharacterData.accuracy = this.accuracy;
		saveCharacterData.specialAbility = this.abilityChosen;
		saveCharacterData.bigQuest = this.bigQuestChosen;
		foreach (Unlock unlock in this.traitsChosen)
		{
			saveCharacterData.traits.Add(unlock.unlockName);
		}
		foreach (Unlock unlock in this.itemsChosen)
		{
			saveCharacterData.items.Add(unlock.unlockName);
		}
		saveCharacterData.bodyType = this.bodyType;
		saveCharacterData.bodyColorName = this.bodyColor;
		saveCharacterData.hairType = this.hairType;
		saveCharacterData.hairColorName = this.hairColor;
		saveCharacterData.facialHairType = this.facialHair;
		saveCharacterData.skinColorName = this.skinColor;
		saveCharacterData.legsColorName = this.legsColor;
		saveCharacterData.eyesType = this.eyesType;
		saveCharacterData.eyesColorName = this.eyesColor;
		saveCharacterData.startingHeadPiece = this.startingHeadPiece;
		saveCharacterData.exceededPoints = this.usedPoints > this.totalPoints || this.traitCount > this.traitLimit || this.itemCount > this.itemLimit;
		saveCharacterData.publishedFileID = this.curPublishedFileID;
		return saveCharacterData;
	}

	/// <summary>
	/// Makes a saved character the held one.
	/// </summary>
	public void LoadCharacter(SaveCharacterData saveCharacterData)
	{
		this.nameChosen = saveCharacterData.characterName;
		this.descriptionChosen = saveCharacterData.description;
		this.slotNumber = saveCharacterData.slotNumber;
		this.curPublishedFileID = saveCharacterData.publishedFileID;
		this.endurance = saveCharacterData.endurance;
		this.speed = saveCharacterData.speed;
		this.strength = saveCharacterData.strength;
		this.accuracy = saveCharacterData.accuracy;
		this.abilityChosen = saveCharacterData.specialAbility;
		this.bigQuestChosen = saveCharacterData.bigQuest;
		this.traitsChosen.Clear();
		foreach (string traitName in saveCharacterData.traits)
		{
			this.AddToList("Traits", traitName);
		}
		this.itemsChosen.Clear();
		foreach (string itemName in saveCharacterData.items)
		{
			this.AddToList("Items", itemName);
		}
		this.bodyType = saveCharacterData.bodyType;
		this.bodyColor = saveCharacterData.bodyColorName;
		this.hairType = saveCharacterData.hairType;
		this.hairColor = saveCharacterData.hairColorName;
		this.facialHair = saveCharacterData.facialHairType;
		this.skinColor = saveCharacterData.skinColorName;
		this.legsColor = saveCharacterData.legsColorName;
		this.eyesType = saveCharacterData.eyesType;
		this.eyesColor = saveCharacterData.eyesColorName;
		this.startingHeadPiece = saveCharacterData.startingHeadPiece;
		this.loadMenu.SetActive(false);
		this.ShowCharacter();
	}

	/// <summary>
	/// The folder the characters are saved in; the documents folder on Windows builds that use it.
	/// </summary>
	public string GetCharactersFolder()
	{
		// Also read while character creation is still closed (the character list's saved characters).
		if (this.gc == null)
		{
			this.gc = GameController.gameController;
		}
		string folderPath = Application.persistentDataPath;
		if (this.gc.usingMyDocuments && !this.gc.macVersion && !this.gc.linuxVersion && !this.gc.usingUWP)
		{
			folderPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/" + this.gc.dataFolder;
		}
		return folderPath + "/CloudData/Characters/";
	}

	/// <summary>
	/// Every saved character (one folder each, holding name.dat). Files that can't be read are
	/// skipped.
	/// </summary>
	public List<SaveCharacterData> LoadSavedCharacters()
	{
		List<SaveCharacterData> savedCharacters = new List<SaveCharacterData>();
		string folderPath = this.GetCharactersFolder();
		if (!Directory.Exists(folderPath))
		{
			return savedCharacters;
		}
		DirectoryInfo[] directories = new DirectoryInfo(folderPath).GetDirectories();
		Array.Sort(directories, (DirectoryInfo a, DirectoryInfo b) => string.CompareOrdinal(a.Name, b.Name));
		foreach (DirectoryInfo directory in directories)
		{
			string filePath = folderPath + directory.Name + "/" + directory.Name + ".dat";
			if (!File.Exists(filePath))
			{
				continue;
			}
			FileStream fileStream = null;
			try
			{
				fileStream = File.Open(filePath, FileMode.Open);
				savedCharacters.Add((SaveCharacterData)new BinaryFormatter { Binder = new SavedDataBinder() }.Deserialize(fileStream));
			}
			catch
			{
				Debug.LogError("Couldn't load character data: " + directory.Name);
			}
			if (fileStream != null)
			{
				fileStream.Close();
			}
		}
		return savedCharacters;
	}

	/// <summary>
	/// Writes the held character to CloudData/Characters/name/name.dat (an unnamed one is saved
	/// as "Custom" + slot).
	/// </summary>
	public void SaveCharacter()
	{
		this.CreatePointTallyText();
		SaveCharacterData saveCharacterData = this.MakeSaveCharacterData();
		string fileName = saveCharacterData.characterName;
		if (fileName == "" || fileName == null)
		{
			fileName = "Custom" + this.slotNumber.ToString();
		}
		string folderPath = this.GetCharactersFolder() + fileName + "/";
		if (!Directory.Exists(folderPath))
		{
			Directory.CreateDirectory(folderPath);
		}
		FileStream fileStream = File.Create(folderPath + fileName + ".dat");
		new BinaryFormatter().Serialize(fileStream, saveCharacterData);
		fileStream.Close();
		this.gc.steamGog.CloudSave(folderPath + fileName + ".dat");
	}

	/// <summary>
	/// Removes a saved character's folder, and the character from character select.
	/// </summary>
	public void DeleteCharacter(SaveCharacterData saveCharacterData)
	{
		string fileName = saveCharacterData.characterName;
		if (fileName == "" || fileName == null)
		{
			fileName = "Custom" + saveCharacterData.slotNumber.ToString();
		}
		string folderPath = this.GetCharactersFolder() + fileName + "/";
		if (Directory.Exists(folderPath))
		{
			Directory.Delete(folderPath, true);
		}
		CharacterSelect characterSelect = this.gc.mainGUI.characterSelectScript;
		if (characterSelect.customCharacterSlots.Remove(saveCharacterData.slotNumber))
		{
			characterSelect.RefreshSuperSpecials();
		}
	}

	/// <summary>
	/// Opens the list of saved characters.
	/// </summary>
	public void PressedLoadButton()
	{
		this.gc.audioHandler.PlayMust(this.gc.playerAgent, "MenuMove");
		this.OpenLoadMenu(this.LoadSavedCharacters());
	}

	/// <summary>
	/// On consoles the platform reads the characters and hands them over here.
	/// </summary>
	public void ConsoleCharacterDirectoryLoadCompleted(List<object> objectList)
	{
		List<SaveCharacterData> savedCharacters = new List<SaveCharacterData>();
		foreach (object loadedObject in objectList)
		{
			SaveCharacterData saveCharacterData = loadedObject as SaveCharacterData;
			if (saveCharacterData != null)
			{
				savedCharacters.Add(saveCharacterData);
			}
		}
		this.OpenLoadMenu(savedCharacters);
	}

	/// <summary>
	/// Shows the load list with one row per character.
	/// </summary>
	public void OpenLoadMenu(List<SaveCharacterData> savedCharacters)
	{
		this.buttonsDataLoad.Clear();
		foreach (SaveCharacterData saveCharacterData in savedCharacters)
		{
			ButtonData buttonData = new ButtonData();
			buttonData.menuType = "Load";
			buttonData.characterCreation = this;
			buttonData.agent = this.agent;
			buttonData.resizeTextForBestFit = true;
			buttonData.saveCharacterData = saveCharacterData;
			buttonData.scrollingButtonType = saveCharacterData.characterName;
			buttonData.buttonText = saveCharacterData.characterName;
			buttonData.highlightedSprite = this.solidObjectButton;
			buttonData.scrollingButtonNum = this.buttonsDataLoad.Count;
			this.buttonsDataLoad.Add(buttonData);
		}
		this.numButtonsLoad = (float)this.buttonsDataLoad.Count;
		this.detailsTitleLoad.text = "";
		this.detailsTextLoad.text = "";
		this.curSelectedButton = null;
		this.loadMenu.SetActive(true);
		this.scrollerControllerLoad.RefreshMenuData(true);
		this.scrollBarLoad.value = 1f;
	}

	public void CloseLoadMenu()
	{
		this.gc.audioHandler.PlayMust(this.gc.playerAgent, "MenuMove");
		this.loadMenu.SetActive(false);
	}

	/// <summary>
	/// Asks before saving. A character needs a name first.
	/// </summary>
	public void PressedSaveButton()
	{
		this.SetBasicDetails();
		if (this.nameChosen == "" || this.nameChosen == null)
		{
			this.OpenNotification("NeedFileName");
			return;
		}
		this.savePrompt.gameObject.SetActive(true);
	}

	/// <summary>
	/// Asks before deleting the character highlighted in the load list.
	/// </summary>
	public void PressedDeleteButton()
	{
		if (this.loadMenu.activeSelf && this.curSelectedButton != null && this.curSelectedButton.saveCharacterData != null)
		{
			this.deletePrompt.gameObject.SetActive(true);
		}
		else
		{
			this.gc.audioHandler.PlayMust(this.gc.playerAgent, "CantDo");
		}
	}

	public void PressedClearCharacterButton()
	{
		this.clearCharacterPrompt.gameObject.SetActive(true);
	}

	public void PressedCancelButton()
	{
		this.cancelPrompt.gameObject.SetActive(true);
	}

	/// <summary>
	/// Asks before publishing the character on the Workshop (Steam builds only).
	/// </summary>
	public void PressedWorkshopSubmitButton()
	{
		if (!this.gc.usingGog && !this.gc.usingUWP && !this.gc.usingGDK && this.gc.sessionDataBig.usingSteam)
		{
			this.SetBasicDetails();
			if (this.nameChosen == "" || this.nameChosen == null)
			{
				this.OpenNotification("NeedWorkshopContentName");
				return;
			}
			this.workshopSubmitPrompt.gameObject.SetActive(true);
		}
		else
		{
			this.OpenNotification("NotLoggedIntoSteam");
		}
	}

	/// <summary>
	/// Yes on whichever prompt is open, checked in the order MenuGUI closes them: delete, save,
	/// Workshop, clear, cancel.
	/// </summary>
	public void PressedYesButton()
	{
		if (this.deletePrompt.gameObject.activeSelf)
		{
			this.DeleteCharacter(this.curSelectedButton.saveCharacterData);
			this.CloseDeletePrompt();
			this.OpenLoadMenu(this.LoadSavedCharacters());
		}
		else if (this.savePrompt.gameObject.activeSelf)
		{
			this.SaveCharacter();
			this.gc.mainGUI.characterSelectScript.AddCustomCharacter(this.slotNumber);
			this.CloseSavePrompt();
		}
		else if (this.workshopSubmitPrompt.gameObject.activeSelf)
		{
			this.CloseWorkshopSubmitPrompt();
			this.SubmitWorkshopContent();
		}
		else if (this.clearCharacterPrompt.gameObject.activeSelf)
		{
			this.NewCharacter();
			this.ShowCharacter();
			this.CloseClearCharacterPrompt();
		}
		else if (this.cancelPrompt.gameObject.activeSelf)
		{
			this.CloseCancelPrompt();
			this.CloseCharacterCreation();
		}
	}

	public void CloseDeletePrompt()
	{
		this.deletePrompt.gameObject.SetActive(false);
	}

	public void CloseSavePrompt()
	{
		this.savePrompt.gameObject.SetActive(false);
	}

	public void CloseWorkshopSubmitPrompt()
	{
		this.workshopSubmitPrompt.gameObject.SetActive(false);
	}

	public void CloseClearCharacterPrompt()
	{
		this.clearCharacterPrompt.gameObject.SetActive(false);
	}

	public void CloseCancelPrompt()
	{
		this.cancelPrompt.gameObject.SetActive(false);
	}

	public void OpenNotification(string notificationType)
	{
		this.notificationText.text = this.gc.nameDB.GetName(notificationType, "Interface");
		this.notification.SetActive(true);
	}

	public void CloseNotification()
	{
		this.notification.SetActive(false);
	}

	/// <summary>
	/// Publishes the character: a new Workshop item when it has none yet (SteamGog saves and calls
	/// back once the item exists), otherwise an update of its item.
	/// </summary>
	public void SubmitWorkshopContent()
	{
		this.workshopTitle = this.nameChosen;
		this.workshopDescription = this.descriptionChosen;
		this.submittingWorkshopContent = true;
		if (this.curPublishedFileID == PublishedFileId_t.Invalid)
		{
			this.gc.steamGog.CreateItem();
		}
		else
		{
			this.gc.steamGog.myFileId = this.curPublishedFileID;
			this.SaveCharacter();
			this.gc.mainGUI.characterSelectScript.AddCustomCharacter(this.slotNumber);
			this.SubmitWorkshopContent2();
		}
	}

	public void SubmitWorkshopContent2()
	{
		this.gc.steamGog.StartItemUpdate();
	}

	/// <summary>
	/// Fills the item update: title, description, the first picture in the character's folder as
	/// preview, the folder as content, and the "Character" tag; then submits it.
	/// </summary>
	public void SubmitWorkshopContent3()
	{
		string fileName = this.nameChosen;
		if (fileName == "" || fileName == null)
		{
			fileName = "Custom" + this.slotNumber.ToString();
		}
		string folderPath = this.GetCharactersFolder() + fileName + "/";
		this.gc.steamGog.SetItemTitle(this.workshopTitle);
		this.gc.steamGog.SetItemDescription(this.workshopDescription);
		FileInfo[] files = new DirectoryInfo(folderPath).GetFiles();
		for (int i = 0; i < files.Length; i++)
		{
			string extension = files[i].Extension.ToLower();
			if (extension == ".png" || extension == ".jpg" || extension == ".gif")
			{
				this.gc.steamGog.SetItemPreview(folderPath + files[i].Name);
				break;
			}
		}
		this.gc.steamGog.SetItemContent(folderPath);
		this.gc.steamGog.SetItemTags("Character");
		this.gc.steamGog.SubmitItemUpdate();
	}

	public void FinishedWorkshopSubmit()
	{
		this.submittingWorkshopContent = false;
		this.OpenNotification("WorkshopSucceed");
		this.gc.steamGog.OpenWorkshopItemPage();
	}

	public void WorkshopFail(string failReason)
	{
		this.submittingWorkshopContent = false;
		this.OpenNotification(failReason);
	}
}
