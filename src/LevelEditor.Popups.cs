/*
 * Holds the editor's popup and dialog logic, plus the step that fills a placed tile from a
 * spawner's settings. FillTile copies a spawner's values onto a tile, derives per-difficulty spawn
 * chances from the scenario choice, maps the spawner type to a tile type and refreshes the tile
 * image. Steam Workshop publishing runs as a handshake with gc.steamGog. OpenWorkshopSubmission
 * prepares the dialog and SubmitWorkshopContent starts an overlay coroutine that waits on
 * submittingWorkshopContent. SubmitWorkshopContent2 and SubmitWorkshopContent3 drive the item
 * update, and FinishedWorkshopSubmit or WorkshopFail clear the flag to end the wait. The rest
 * builds localized help text, moves long text between a popup and the agent or object field, and
 * opens notifications whose type is remembered for the OK button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.Video;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using Rewired;
using Steamworks;

public partial class LevelEditor : MonoBehaviour {

	/// <summary>
	/// Writes the spawner's settings into the given tile, marks it filled, refreshes its image and
	/// returns the same tile. In level mode only the name, extra values and tile type carry over.
	/// Spawn chances, ownership, light and scenario fields are copied only outside level mode.
	/// </summary>
	public LevelEditorTile FillTile(LevelEditorTile myTile, SpawnerBasic mySpawner) {
		myTile.tileName = mySpawner.spawnerName;
		myTile.extraVar = mySpawner.extraVar;
		// The catch discards any exception, so if one string copy throws, the later ones keep the
		// tile's previous values and the method still goes on.
		try {
			myTile.extraVarString = mySpawner.extraVarString;
			myTile.extraVarString2 = mySpawner.extraVarString2;
			myTile.extraVarString3 = mySpawner.extraVarString3;
			myTile.extraVarString4 = mySpawner.extraVarString4;
		}
		catch {

		}
		if (!levelMode) {
			myTile.spawnChance = mySpawner.spawnChance;
			// The second and third spawn chances are taken from the spawner only while the tile
			// still holds 0, so a nonzero value already on the tile is kept.
			if (myTile.spawnChance2 == 0) {
				myTile.spawnChance2 = mySpawner.spawnChance2;
			}
			if (myTile.spawnChance3 == 0) {
				myTile.spawnChance3 = mySpawner.spawnChance3;
			}
			// Boolean spawner flags such as important, onlyFull and onlyMed are stored on the tile
			// as the integers 1 and 0.
			if (mySpawner.important) {
				myTile.important = 1;
			}
			else {
				myTile.important = 0;
			}
			myTile.ownerID = mySpawner.ownerID;
			myTile.ownedByID = mySpawner.ownedByID;
			myTile.multipleInChunk = mySpawner.multipleInChunk;
			myTile.prison = mySpawner.prison;
			myTile.floorLayer = mySpawner.floorLayer;
			myTile.protectsProperty = mySpawner.protectsProperty;
			myTile.patrolNum = mySpawner.patrolNum;
			myTile.pointNum = mySpawner.pointNum;
			try {
				myTile.objectCount = mySpawner.itemCount;
			}
			catch {

			}
			myTile.oneOfEachScene = mySpawner.oneOfEachScene;
			myTile.direction = mySpawner.direction;
			myTile.defaultGoal = mySpawner.defaultGoal;
			myTile.lightSize = mySpawner.lightSize;
			myTile.lightSizeMedX = mySpawner.lightSizeMedX;
			myTile.lightSizeMedY = mySpawner.lightSizeMedY;
			if (mySpawner.onlyFull) {
				myTile.onlyFull = 1;
			}
			else {
				myTile.onlyFull = 0;
			}
			if (mySpawner.onlyMed) {
				myTile.onlyMed = 1;
			}
			else {
				myTile.onlyMed = 0;
			}
			// For the difficulty scenarios, a chance set only in the base field is moved into that
			// difficulty's slot. Example: the choice is "ScenarioDifficulty2", the spawner's
			// spawnChance2 is 0, the tile's spawnChance was copied as 50 and spawnDifficulty1 is
			// false. The tile then ends with spawnChance2 = 50 and spawnChance = 0.
			if (mySpawner.scenarioChoice == "ScenarioDifficulty1") {
				myTile.spawnDifficulty1 = true;
				myTile.spawnChance = mySpawner.spawnChance;
			}
			if (mySpawner.scenarioChoice == "ScenarioDifficulty2") {
				if (mySpawner.spawnChance2 == 0) {
					myTile.spawnChance2 = myTile.spawnChance;
					// The base chance is kept only when the tile is flagged for difficulty 1. That
					// flag is set to true here but never cleared in this method, so a reused tile
					// keeps an earlier true.
					if (!myTile.spawnDifficulty1) {
						myTile.spawnChance = 0;
					}
				}
			}
			if (mySpawner.scenarioChoice == "ScenarioDifficulty3") {
				if (mySpawner.spawnChance3 == 0) {
					myTile.spawnChance3 = myTile.spawnChance;
					if (!myTile.spawnDifficulty1) {
						myTile.spawnChance = 0;
					}
				}
			}
			myTile.scenarioChoice = mySpawner.scenarioChoice;

		}
		// Maps the plural spawner category to the singular tile type; a category not listed leaves
		// tileType as it was.
		switch (mySpawner.spawnerType) {
		case "Walls":
			myTile.tileType = "Wall";
			break;
		case "Floors":
			myTile.tileType = "Floor";
			break;
		case "Objects":
			myTile.tileType = "Object";
			break;
		case "Agents":
			myTile.tileType = "Agent";
			break;
		case "Items":
			myTile.tileType = "Item";
			break;
		case "Lights":
			myTile.tileType = "Light";
			break;
		case "PatrolPoints":
			myTile.tileType = "PatrolPoint";
			break;
		}
		// The tile is marked filled before SetTileImage is called, so the image refresh sees the
		// finished tile.
		myTile.tileFilled = true;
		SetTileImage(myTile);

		return myTile;
	}
	
	public void OpenWorkshopSubmission() {
		// The dialog opens only on a Steam build (not GOG, UWP or GDK) with the session using
		// Steam; any other build shows a not-logged-in notice. When CheckCanSave returns false,
		// nothing opens and no notice is shown here.
		if (!gc.usingGog && !gc.usingUWP && !gc.usingGDK && gc.sessionDataBig.usingSteam) {
			if (CheckCanSave()) {
				workshopSubmission.SetActive(true);
				//init items
				Toggle updateAsNew = workshopSubmission.transform.Find("WorkshopPublishAsNew").transform.Find("Checkbox").GetComponent<Toggle>();
				
				// Prefills the title with the name remembered from the last submission, which
				// SubmitWorkshopContent stores.
				workshopSubmission.transform.Find("WorkshopContentName").GetComponent<InputField>().text = curPublishedFileName;

				string shareMessage = gc.nameDB.GetName("WorkshopContentImage", "Interface");
				
				// Resolves the data root: on builds using My Documents that are not Mac, Linux or
				// UWP, it is the data folder under Documents; otherwise Unity's
				// persistentDataPath. SubmitWorkshopContent3 resolves it the same way.
				string persistentDataPath = Application.persistentDataPath;
				if (gc.usingMyDocuments && !gc.macVersion && !gc.linuxVersion && !gc.usingUWP) {
					persistentDataPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) +"/"+ gc.dataFolder;
				}

				// Example: chunkNameField "Pack1" in chunk packs mode gives
				// "<root>/ChunkPacks/Pack1/"; otherwise "<root>/Campaigns/Pack1/". This is the
				// folder later scanned for the preview image and uploaded as content.
				string myUIFolder = persistentDataPath + "/Campaigns/" + chunkNameField.text + "/";
				if (chunkPacksMode) {
					myUIFolder = persistentDataPath + "/ChunkPacks/" + chunkNameField.text + "/";
				}
				// Shows the localized image hint followed by the folder path on its own line.
				workshopSubmission.transform.Find("WorkshopContentImage").transform.Find("Text").GetComponent<Text>().text = shareMessage + "\n" + myUIFolder;

				// With no published id yet, "publish as new" is forced on and locked; with an id,
				// it starts off and the user may turn it on.
				if (curPublishedFileID == PublishedFileId_t.Invalid) {
					updateAsNew.isOn = true;
					updateAsNew.interactable = false;
				}
				else {
					updateAsNew.isOn = false;
					updateAsNew.interactable = true;
				}
			}
		}
		else {
			OpenNotification("NotLoggedIntoSteam");
		}
	}

	public void CloseWorkshopSubmission() {
		workshopSubmission.SetActive(false);
	}
	
	public void PressSubmitWorkshopContent() {
		OpenYesNoSelection("SubmitWorkshopContent");
	}

	public void PressSubmitWorkshopTosButton() {
		Application.OpenURL("http://steamcommunity.com/sharedfiles/workshoplegalagreement");
	}

	/// <summary>
	/// Reads the title, description and "publish as new" choice from the dialog. An empty or null
	/// title stops here with a notice, and no overlay or Steam call is started.
	/// </summary>
	public void SubmitWorkshopContent() {
		workshopTitle = workshopSubmission.transform.Find("WorkshopContentName").GetComponent<InputField>().text;
		workshopDescription = workshopSubmission.transform.Find("WorkshopContentDescription").GetComponent<InputField>().text;
		bool updateAsNew = workshopSubmission.transform.Find("WorkshopPublishAsNew").transform.Find("Checkbox").GetComponent<Toggle>().isOn;
		//check min requirements
		if (workshopTitle == "" || workshopTitle == null) {
			OpenNotification("NeedWorkshopContentName");
			return;
		}

		// Remembered so that reopening the dialog prefills the same title.
		curPublishedFileName = workshopTitle;

		// The overlay coroutine starts before any Steam call and stays up until
		// FinishedWorkshopSubmit or WorkshopFail clears submittingWorkshopContent.
		StartCoroutine(SubmitWorkshopContentWait());
		
		// A new item is created when there is no stored id or the user asked to publish as new.
		// Otherwise the stored id is handed to steamGog, the campaign or chunk pack is saved first
		// and the item update begins at once.
		if (curPublishedFileID == PublishedFileId_t.Invalid || updateAsNew) {
			Debug.Log("CREATE NEW ITEM ID");
			gc.steamGog.CreateItem();
		}
		else {
			Debug.Log("HAS EXISTING ITEM ID");
			gc.steamGog.myFileId = curPublishedFileID;
			// Campaign mode is checked before chunk packs mode, so the campaign is saved if both
			// flags are set.
			if (campaignMode) {
				SaveCampaign(true);
			}
			else if (chunkPacksMode) {
				SaveChunkPack(true);
			}
			SubmitWorkshopContent2();
		}
	}

	/// <summary>
	/// Polls the flag once per frame. The overlay blocks the editor for as long as the flag stays
	/// true, and it is hidden when the flag is cleared.
	/// </summary>
	IEnumerator SubmitWorkshopContentWait() {
		submittingWorkshopContent = true;
		workshopSubmissionOverlay.SetActive(true);
		
		while (submittingWorkshopContent) {
			yield return null;
		}
		workshopSubmissionOverlay.SetActive(false);
	}
	
	/// <summary>
	/// Asks steamGog to start the Workshop item update, the step after the content is saved for an
	/// existing item.
	/// </summary>
	public void SubmitWorkshopContent2() {
		gc.steamGog.StartItemUpdate();
	}

	/// <summary>
	/// Fills in the pending item update and submits it. It sets the title, uses the first image in
	/// the content folder as the preview, uploads the whole folder, tags the item by mode and then
	/// calls SubmitItemUpdate. If the folder does not exist, DirectoryInfo.GetFiles throws
	/// DirectoryNotFoundException.
	/// </summary>
	public void SubmitWorkshopContent3() {
		string persistentDataPath = Application.persistentDataPath;
		if (gc.usingMyDocuments && !gc.macVersion && !gc.linuxVersion && !gc.usingUWP) {
			persistentDataPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) +"/"+ gc.dataFolder;
		}

		// Same folder rule as OpenWorkshopSubmission, based on chunkNameField and chunkPacksMode
		// at the time of the call.
		string myFolder = persistentDataPath + "/Campaigns/" + chunkNameField.text + "/";
		if (chunkPacksMode) {
			myFolder = persistentDataPath + "/ChunkPacks/" + chunkNameField.text + "/";
		}

		gc.steamGog.SetItemTitle(workshopTitle);
		//input folder with content and preview images
		DirectoryInfo dir = new DirectoryInfo(myFolder);
		FileInfo[] info = dir.GetFiles();
		float jNum = info.Length;
		
		List<ChunkData> allChunkDataList = new List<ChunkData>();

		for (int j = 0; j < jNum; j++) {
			string file_name = ((object)info[j].Name).ToString();
			string file_extension = info[j].Extension;

			// The extension check is case-insensitive, and the break means only the first .png,
			// .jpg or .gif that GetFiles returns is used. A folder with no such file gets no
			// preview call.
			if (file_extension.ToLower() == ".png" || file_extension.ToLower() == ".jpg" || file_extension.ToLower() == ".gif") {
				Debug.Log("Set Preview Image: " + myFolder + file_name);
				gc.steamGog.SetItemPreview(myFolder + file_name);
				break;
			}
		}
		gc.steamGog.SetItemContent(myFolder);
		// Campaign mode takes priority for the tag; with neither mode set, no tag call is made.
		if (campaignMode) {
			gc.steamGog.SetItemTags("Campaign");
		}
		else if (chunkPacksMode) {
			gc.steamGog.SetItemTags("Chunk Pack");
		}
		
		gc.steamGog.SubmitItemUpdate();
	}

	/// <summary>
	/// On success the user is notified and the flag is cleared, which ends the overlay coroutine.
	/// The dialog is then closed and the item's page is opened.
	/// </summary>
	public void FinishedWorkshopSubmit() {
		OpenNotification("WorkshopSucceed");
		submittingWorkshopContent = false;
		CloseWorkshopSubmission();
		gc.steamGog.OpenWorkshopItemPage();
	}

	/// <summary>
	/// failReason is used as the localization key for the notice. Clearing the flag hides the
	/// overlay, and the submission dialog stays open.
	/// </summary>
	public void WorkshopFail(string failReason) {
		OpenNotification(failReason);
		submittingWorkshopContent = false;
	}

	/// <summary>
	/// Rebuilds the help text from localized strings using rich-text color tags. "Play" and "Mode"
	/// are chosen by the argument. For any other argument, the current editor tab picks the
	/// section, and an unmatched tab leaves the text empty.
	/// </summary>
	public void OpenHelpScreen(string helpScreenType) {
		HideTopMenus();
		helpScreen.SetActive(true);
		helpScreenText.text = "";
		if (helpScreenType == "Play") {
			helpScreenText.text = "<color=cyan>" + gc.nameDB.GetName("Play", "Interface") + "</color>";
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("Character", "Interface") + ":</color> " + gc.nameDB.GetName("Help_Character", "Interface");
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("LightingButton", "Interface") + ":</color> " + gc.nameDB.GetName("Help_Lighting", "Interface");
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("Difficulty", "Interface") + ":</color> " + gc.nameDB.GetName("Help_Difficulty", "Interface");
		}
		else if (helpScreenType == "Mode") {
			// Mode help is checked in this order: level mode, campaign mode, chunk packs mode,
			// then chunk editing as the fallback.
			if (levelMode) {
				helpScreenText.text = "<color=cyan>" + gc.nameDB.GetName("Levels", "Interface") + "</color>";
				helpScreenText.text += "\n\n<color=yellow>A, S, D, W:</color> " + gc.nameDB.GetName("Help_ASDW", "Interface");
				helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("StartingMouseWheel", "Interface") + ", Z, X:</color> " + gc.nameDB.GetName("Help_Zoom", "Interface");
				helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("CharacterSelectInstr9", "Interface") + ":</color> " + gc.nameDB.GetName("Help_Space", "Interface");
				helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("LeftClickTo", "Interface") + ":</color> " + gc.nameDB.GetName("Help_LeftClickLevels", "Interface");
				helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("RightClickTo", "Interface") + ":</color> " + gc.nameDB.GetName("Help_RightClickLevels", "Interface");
				helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("Rotation", "Interface") + ":</color> " + gc.nameDB.GetName("Help_Rotation", "Interface");
				helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("Direction", "Interface") + ":</color> " + gc.nameDB.GetName("Help_DirectionXY", "Interface");
			}
			else if (campaignMode) {
				helpScreenText.text = "<color=cyan>" + gc.nameDB.GetName("Campaigns", "Interface") + "</color>";
				helpScreenText.text += "\n\n" + gc.nameDB.GetName("LoadCampaignButton_Instr", "Interface");

				// This extra campaign paragraph is left out on UWP, simulated UWP and GDK builds,
				// as is the third chunk pack paragraph below.
				if (!gc.usingUWP && !gc.usingUWPFake && !gc.usingGDK) {
					helpScreenText.text += "\n\n" + gc.nameDB.GetName("Help_Campaigns1", "Interface");
				}
			}
			else if (chunkPacksMode) {
				helpScreenText.text = "<color=cyan>" + gc.nameDB.GetName("ChunkPacks", "Interface") + "</color>";
				helpScreenText.text += "\n\n" + gc.nameDB.GetName("LoadChunkPackButton_Instr", "Interface");
				helpScreenText.text += "\n\n" + gc.nameDB.GetName("Help_ChunkPacks1", "Interface");
				helpScreenText.text += "\n\n" + gc.nameDB.GetName("Help_ChunkPacks2", "Interface");
				if (!gc.usingUWP && !gc.usingUWPFake && !gc.usingGDK) {
					helpScreenText.text += "\n\n" + gc.nameDB.GetName("Help_ChunkPacks3", "Interface");
				}
			}
			else {
				helpScreenText.text = "<color=cyan>" + gc.nameDB.GetName("Chunks", "Interface") + "</color>";
				helpScreenText.text += "\n\n<color=yellow>A, S, D, W:</color> " + gc.nameDB.GetName("Help_ASDW", "Interface");
				helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("StartingMouseWheel", "Interface") + ", Z, X:</color> " + gc.nameDB.GetName("Help_Zoom", "Interface");
				helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("CharacterSelectInstr9", "Interface") + ":</color> " + gc.nameDB.GetName("Help_Space", "Interface");
				helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("LeftClickTo", "Interface") + ":</color> " + gc.nameDB.GetName("Help_LeftClick", "Interface");
				helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("RightClickTo", "Interface") + ":</color> " + gc.nameDB.GetName("Help_RightClick", "Interface");
				helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("Shift", "Interface") + ":</color> " + gc.nameDB.GetName("Help_Shift", "Interface");
				helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("Ctrl", "Interface") + ":</color> " + gc.nameDB.GetName("Help_Ctrl", "Interface");
				helpScreenText.text += "\n\n<color=cyan>" + gc.nameDB.GetName("Help_Tips", "Interface") + ":</color>";
				helpScreenText.text += "\n\n" + gc.nameDB.GetName("Help_ChunkTip2", "Interface");
				helpScreenText.text += "\n\n" + gc.nameDB.GetName("Help_ChunkTip3", "Interface");
			}
		}
		else if (currentInterface == "Walls") {
			helpScreenText.text = "<color=cyan>" + gc.nameDB.GetName("Walls", "Interface") + "</color>";
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("SpawnChance", "Interface") + ":</color> " + gc.nameDB.GetName("Help_SpawnChance", "Interface");
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("OwnedByID", "Interface") + ":</color> " + gc.nameDB.GetName("Help_OwnedByID", "Interface");
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("WallSpawnSometimes", "Interface") + ":</color> " + gc.nameDB.GetName("Help_WallSpawnSometimes", "Interface");
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("MultipleInChunk", "Interface") + ":</color> " + gc.nameDB.GetName("Help_MultipleInChunkID", "Interface");
		}
		else if (currentInterface == "Floors") {
			helpScreenText.text = "<color=cyan>" + gc.nameDB.GetName("Floors", "Interface") + "</color>";
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("SpawnChance", "Interface") + ":</color> " + gc.nameDB.GetName("Help_SpawnChance", "Interface");
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("OwnedByID", "Interface") + ":</color> " + gc.nameDB.GetName("Help_OwnedByID", "Interface");
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("MultipleInChunk", "Interface") + ":</color> " + gc.nameDB.GetName("Help_MultipleInChunkID", "Interface");
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("PrisonID", "Interface") + ":</color> " + gc.nameDB.GetName("Help_PrisonID", "Interface");
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("Layer", "Interface") + ":</color> " + gc.nameDB.GetName("Help_Layer", "Interface");
			helpScreenText.text += "\n\n<color=cyan>" + gc.nameDB.GetName("Help_Tips", "Interface") + ":</color>";
			helpScreenText.text += "\n\n" + gc.nameDB.GetName("Help_FloorTip1", "Interface");
			helpScreenText.text += "\n\n" + gc.nameDB.GetName("Help_FloorTip2", "Interface");
		}
		else if (currentInterface == "Objects") {
			helpScreenText.text = "<color=cyan>" + gc.nameDB.GetName("Objects", "Interface") + "</color>";
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("SpawnChance", "Interface") + ":</color> " + gc.nameDB.GetName("Help_SpawnChance", "Interface");
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("Important", "Interface") + ":</color> " + gc.nameDB.GetName("Help_Important", "Interface");
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("OwnedByID", "Interface") + ":</color> " + gc.nameDB.GetName("Help_OwnedByID", "Interface");
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("Direction", "Interface") + ":</color> " + gc.nameDB.GetName("Help_Direction", "Interface");
			helpScreenText.text += "\n\n<color=cyan>" + gc.nameDB.GetName("Help_Tips", "Interface") + ":</color>";
			helpScreenText.text += "\n\n" + gc.nameDB.GetName("Help_ObjectTip1", "Interface");
			helpScreenText.text += "\n\n" + gc.nameDB.GetName("Help_ObjectTip2", "Interface");
		}
		else if (currentInterface == "Items") {
			helpScreenText.text = "<color=cyan>" + gc.nameDB.GetName("Items", "Interface") + "</color>";
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("SpawnChance", "Interface") + ":</color> " + gc.nameDB.GetName("Help_SpawnChance", "Interface");
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("OwnedByID", "Interface") + ":</color> " + gc.nameDB.GetName("Help_OwnedByID", "Interface");
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("ItemCount", "Interface") + ":</color> " + gc.nameDB.GetName("Help_ItemCount", "Interface");
		}
		else if (currentInterface == "Agents") {
			helpScreenText.text = "<color=cyan>" + gc.nameDB.GetName("NPCs", "Interface") + "</color>";
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("SpawnChance", "Interface") + ":</color> " + gc.nameDB.GetName("Help_SpawnChanceAgent", "Interface");
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("Important", "Interface") + ":</color> " + gc.nameDB.GetName("Help_Important", "Interface");
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("OwnerID", "Interface") + ":</color> " + gc.nameDB.GetName("Help_OwnerID", "Interface");
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("DefaultGoal", "Interface") + ":</color> " + gc.nameDB.GetName("Help_DefaultGoal", "Interface");
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("ProtectsProperty", "Interface") + ":</color> " + gc.nameDB.GetName("Help_ProtectsProperty", "Interface");
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("TalkAgent", "Interface") + ":</color> " + gc.nameDB.GetName("Help_TalkAgent", "Interface");
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("Direction", "Interface") + ":</color> " + gc.nameDB.GetName("Help_Direction", "Interface");
		}
		else if (currentInterface == "Lights") {
			helpScreenText.text = "<color=cyan>" + gc.nameDB.GetName("Lights", "Interface") + "</color>";
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("SpawnChance", "Interface") + ":</color> " + gc.nameDB.GetName("Help_SpawnChance", "Interface");
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("LightSize", "Interface") + ":</color> " + gc.nameDB.GetName("Help_LightSize", "Interface");
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("LightSizeMedX", "Interface") + ", " + gc.nameDB.GetName("LightSizeMedY", "Interface") + ":</color> " + gc.nameDB.GetName("Help_LightSizeXY", "Interface");
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("OnlyFull", "Interface") + ":</color> " + gc.nameDB.GetName("Help_OnlyFull", "Interface");
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("OnlyMed", "Interface") + ":</color> " + gc.nameDB.GetName("Help_OnlyMed", "Interface");
		}
		else if (currentInterface == "PatrolPoints") {
			helpScreenText.text = "<color=cyan>" + gc.nameDB.GetName("PatrolPoints", "Interface") + "</color>";
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("SpawnChance", "Interface") + ":</color> " + gc.nameDB.GetName("Help_SpawnChance", "Interface");
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("PatrolNum", "Interface") + ":</color> " + gc.nameDB.GetName("Help_PatrolID2", "Interface");
			helpScreenText.text += "\n\n<color=yellow>" + gc.nameDB.GetName("PointNum", "Interface") + ":</color> " + gc.nameDB.GetName("Help_PatrolPoint", "Interface");
		}
		
		// Setting the scrollbar value every time makes each opening start at the same position
		// instead of where the previous help text was left.
		scrollBarHelp.value = 1f;
	}

	public void CloseHelpScreen() {
		helpScreen.SetActive(false);
	}

	public void PressedLongDescriptionOK() {
		CloseLongDescription();
	}

	/// <summary>
	/// The text is loaded from the agent long-text field on the Agents tab and from the object
	/// field on every other tab. The descriptionType argument does not affect the choice.
	/// </summary>
	public void OpenLongDescription(string descriptionType) {
		if (currentInterface == "Agents") {
			longDescription.transform.Find("LongDescriptionField").GetComponent<InputField>().text = extraVarString4Agent.text;
		}
		else {
			longDescription.transform.Find("LongDescriptionField").GetComponent<InputField>().text = extraVarStringObject.text;
		}
		longDescription.SetActive(true);
	}

	public void CloseLongDescription() {
		// The edited text goes back to whichever field currentInterface selects at closing time.
		// The field's NameText label then shows the localized "has text" marker, or is blanked
		// when the text is empty.
		string inputText = longDescription.transform.Find("LongDescriptionField").GetComponent<InputField>().text;
		if (currentInterface == "Agents") {
			extraVarString4Agent.text = inputText;
			if (extraVarString4Agent.text == "") {
				extraVarString4Agent.transform.Find("NameText").GetComponent<Text>().text = "";
			}
			else {
				extraVarString4Agent.transform.Find("NameText").GetComponent<Text>().text = gc.nameDB.GetName("HasText", "Interface");
			}
		}
		else {
			extraVarStringObject.text = inputText;
			if (extraVarStringObject.text == "") {
				extraVarStringObject.transform.Find("NameText").GetComponent<Text>().text = "";
			}
			else {
				extraVarStringObject.transform.Find("NameText").GetComponent<Text>().text = gc.nameDB.GetName("HasText", "Interface");
			}
		}
		
		longDescription.SetActive(false);
	}
	
	/// <summary>
	/// Short form with no extra info; it goes through the two-argument overload.
	/// </summary>
	public void OpenNotification(string notificationType) {
		OpenNotification(notificationType, "");
	}
	
	/// <summary>
	/// notificationType is both the localization key and the switch value. The listed refresh and
	/// extract types append myInfo directly after the text, and NeedElevator appends the localized
	/// level-start name. Every other type ignores myInfo.
	/// </summary>
	public void OpenNotification(string notificationType, string myInfo) {
		notification.SetActive(true);
		notificationText.text = gc.nameDB.GetName(notificationType, "Interface");
		switch (notificationType) {
		 case "ExtractedChunks":
			 notificationText.text += myInfo;
			 break;
		 case "ExtractedLevels":
			 notificationText.text += myInfo;
			 break;
		 case "ExtractedCustomCharacters":
			 notificationText.text += myInfo;
			 break;
		 case "RefreshedChunks":
			 notificationText.text += myInfo;
			 break;
		 case "RefreshedLevels":
			 notificationText.text += myInfo;
			 break;
		 case "RefreshedChunkPacks":
			 notificationText.text += myInfo;
			 break;
		 case "RefreshedChunksInLevels":
			 notificationText.text += myInfo;
			 break;
		 case "RefreshedChunksInCampaigns":
			 notificationText.text += myInfo;
			 break;
		 case "RefreshedChunksInChunkPacks":
			 notificationText.text += myInfo;
			 break;
		 case "RefreshedLevelsInCampaigns":
			 notificationText.text += myInfo;
			 break;
		 case "RefreshedChunkPacksInCampaigns":
			 notificationText.text += myInfo;
			 break;
		 case "RefreshedCustomCharacters":
			 notificationText.text += myInfo;
			 break;
		 case "NeedElevator":
			 notificationText.text += " " + gc.nameDB.GetName("LevelStart", "Interface");
			 break;
		}
		
		// Stored so PressedNotificationOK knows which notification was dismissed.
		curNotificationType = notificationType;
		
		HideTopMenus();
	}
	
	public void PressedNotificationOK() {
		CloseNotification();
		// Only these four refresh notices trigger a save after OK. The "Refreshed...In..."
		// variants and all others just close.
		if (curNotificationType == "RefreshedChunks" || curNotificationType == "RefreshedLevels" || curNotificationType == "RefreshedChunkPacks" || curNotificationType == "RefreshedCustomCharacters") {
			PressedSave();
		}
	}
	
	public void CloseNotification() {
		notification.SetActive(false);
	}

	/// <summary>
	/// Forwards with empty info and a null ButtonHelper to the three-argument overload.
	/// </summary>
	public void OpenYesNoSelection(string myType) {
		OpenYesNoSelection(myType, "", null);
	}
	
	/// <summary>
	/// Forwards with a null ButtonHelper.
	/// </summary>
	public void OpenYesNoSelection(string myType, string myInfo) {
		OpenYesNoSelection(myType, myInfo, null);
	}

	/// <summary>
	/// Forwards with empty info, keeping the given ButtonHelper.
	/// </summary>
	public void OpenYesNoSelection(string myType, ButtonHelper buttonHelper) {
		OpenYesNoSelection(myType, "", buttonHelper);
	}
}
