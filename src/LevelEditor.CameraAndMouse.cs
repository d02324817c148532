/*
 * Runs the editor's yes/no confirmation dialog, layer visibility, camera panning and zoom, the
 * switch between editing and play-testing, and the start of mouse clicks and drag rectangles.
 * OpenYesNoSelection builds the dialog text and stores yesNoType, yesNoInfo and yesNoButtonHelper.
 * PressedYesButton later reads that stored type to run the confirmed action, so the dialog must be
 * opened first. PressedPlayButton saves the current work, hides the editor and restarts the game,
 * and ReturnToLevelEditor reverses those steps. PressedMouseButton records squareSelectStart,
 * which HeldMouseButton reads on later frames to size the drag rectangle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Steamworks;

public partial class LevelEditor : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler {
	/// <summary>
	/// Starts from the generic "AreYouSure" text and replaces or extends it according to myType. A
	/// type with no branch here, such as "Chunks" or "NewChunk", keeps the generic text but is
	/// still acted on by PressedYesButton.
	/// </summary>
	public void OpenYesNoSelection(string myType, string myInfo, ButtonHelper myButtonHelper) {
		Text text = yesNoSelection.transform.Find("YesNoText").GetComponent<Text>();
		text.text = gc.nameDB.GetName("AreYouSure", "Interface");

		// Only the plain-chunk save branch can set this, so every other dialog hides the edge
		// warning.
		bool showEdgeWarning = false;
		Text edgeWarningText = yesNoSelection.transform.Find("YesNoWarningText").GetComponent<Text>();

		if (myType == "Save") {
			text.text = gc.nameDB.GetName("AreYouSureSave", "Interface") + " " + chunkNameField.text + ".dat";
			text.text += "\n" + gc.nameDB.GetName("Help_LoadFile", "Interface");
			// Files go under persistentDataPath unless the game uses My Documents on a build that
			// is not Mac, Linux or UWP. The extract branches below repeat this same choice.
			string destPath = Application.persistentDataPath;
			if (gc.usingMyDocuments && !gc.macVersion && !gc.linuxVersion && !gc.usingUWP)
				destPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/" + gc.dataFolder;
			if (levelMode) {
				text.text += "\n" + destPath + "/Levels/";
			} else if (campaignMode) {
				string folder = "/Campaigns/";
				text.text += "\n" + destPath + folder;
			} else if (chunkPacksMode) {
				string folder = "/ChunkPacks/";
				text.text += "\n" + destPath + folder;
			} else {
				text.text += "\n" + destPath + "/Chunks/";

				// Warns when any filled wall touches the chunk border and stops at the first such
				// wall. With shape 0 the border is 0 or 15 on both axes, so a wall at posX 15
				// triggers it. Shape 5 moves the Y limit to 31, and shape 6 uses 31 on both axes.
				for (int i = 0; i < wallTiles.Count; i++) {
					if (wallTiles[i].tileFilled) {
						int width = 15;
						int height = 15;
						if (chunkShape == 5) {
							height = 31;
						}
						if (chunkShape == 6) {
							width = 31;
							height = 31;
						}
						if (wallTiles[i].posX == 0 || wallTiles[i].posY == 0 || wallTiles[i].posX == width || wallTiles[i].posY == height) {
							showEdgeWarning = true;
							edgeWarningText.text = gc.nameDB.GetName("ChunkEdgeWarning", "Interface");
							break;
						}
					}
				}
			}
		} else if (myType == "OverwriteFile") {
			text.text = gc.nameDB.GetName(myType, "Interface");
			text.text += "\n" + myInfo + ".dat";
		} 
		else if (myType == "ExtractChunksYesNo") {
			text.text = gc.nameDB.GetName(myType, "Interface") + " ";
			string destPath = Application.persistentDataPath;
			if (gc.usingMyDocuments && !gc.macVersion && !gc.linuxVersion && !gc.usingUWP)
				destPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/" + gc.dataFolder;
			text.text += "\n" + destPath + "/Chunks/";
		} else if (myType == "ExtractLevelsYesNo") {
			text.text = gc.nameDB.GetName(myType, "Interface") + " ";
			string destPath = Application.persistentDataPath;
			if (gc.usingMyDocuments && !gc.macVersion && !gc.linuxVersion && !gc.usingUWP)
				destPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/" + gc.dataFolder;
			text.text += "\n" + destPath + "/Levels/";
		} else if (myType == "ExtractChunkPacksYesNo") {
			text.text = gc.nameDB.GetName(myType, "Interface") + " ";
			string destPath = Application.persistentDataPath;
			if (gc.usingMyDocuments && !gc.macVersion && !gc.linuxVersion && !gc.usingUWP)
				destPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/" + gc.dataFolder;
			text.text += "\n" + destPath + "/ChunkPacks/";
		} else if (myType == "ExtractCustomCharactersYesNo") {
			text.text = gc.nameDB.GetName(myType, "Interface") + " ";
			string destPath = Application.persistentDataPath;
			if (gc.usingMyDocuments && !gc.macVersion && !gc.linuxVersion && !gc.usingUWP)
				destPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/" + gc.dataFolder;
			text.text += "\n" + destPath + "/CloudData/Characters/";
		} else if (myType == "ExtractChunksPackYesNo") {
			text.text = gc.nameDB.GetName(myType, "Interface") + " ";
			string destPath = Application.persistentDataPath;
			if (gc.usingMyDocuments && !gc.macVersion && !gc.linuxVersion && !gc.usingUWP)
				destPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/" + gc.dataFolder;
			text.text += "\n" + destPath + "/ChunkPacks/";
		} else if (myType == "RefreshChunksYesNo" || myType == "RefreshLevelsYesNo" || myType == "RefreshCustomCharactersYesNo" || myType == "RefreshChunksPackYesNo" || 
			myType == "RefreshChunksInLevelsYesNo" || myType == "RefreshChunksInCampaignsYesNo" || myType == "RefreshChunksInChunkPacksYesNo" || myType == "RefreshLevelsInCampaignsYesNo" || 
			myType == "RefreshChunkPacksInCampaignsYesNo" || myType == "RefreshChunkPacksYesNo") { 
			text.text = gc.nameDB.GetName(myType, "Interface");
		} else if (myType == "SubmitWorkshopContent") {
			// Uses += so the warning is appended to the generic "AreYouSure" text. The second
			// warning appears only when an item is already published and the publish-as-new box is
			// ticked.
			text.text += "\n\n" + gc.nameDB.GetName("SubmitWorkshopContentWarning1", "Interface");
			if (curPublishedFileID != PublishedFileId_t.Invalid && workshopSubmission.transform.Find("WorkshopPublishAsNew").transform.Find("Checkbox").GetComponent<Toggle>().isOn) {
				text.text += "\n\n" + gc.nameDB.GetName("SubmitWorkshopContentWarning2", "Interface");
			}
		}

		if (showEdgeWarning) {
			edgeWarningText.gameObject.SetActive(true);
		} else {
			edgeWarningText.gameObject.SetActive(false);
		}

		// Kept so PressedYesButton knows which action was confirmed and which file name or button
		// it applies to.
		yesNoType = myType;
		yesNoInfo = myInfo;
		yesNoButtonHelper = myButtonHelper;

		HideTopMenus();

		yesNoSelection.SetActive(true);
	}

	/// <summary>
	/// Dispatches on the type stored by OpenYesNoSelection. A type with no case still closes the
	/// dialog and records a yes.
	/// </summary>
	public void PressedYesButton() {
		switch (yesNoType) {
			case "Save":
				PressedSave2();
				break;
			case "Chunks":
				PressedChunksButton2();
				// Opens the shape picker, whose OK button leads to
				// PressedInitialSelectionOKButton.
				initialSelection.SetActive(true);
				break;
			case "Levels":
				PressedLevelsButton2();
				break;
			case "Campaigns":
				PressedCampaignsButton2();
				break;
			case "ChunkPacks":
				PressedChunkPacksButton2();
				break;
			case "LoadChunkPacks":
				PressedLoadChunkPackButton(yesNoButtonHelper);
				break;
			case "LoadChunkPackDownloads":
				PressedLoadChunkPackButton(yesNoButtonHelper);
				break;
			case "LoadChunkPacksToCampaign":
				PressedLoadChunkPackButton(yesNoButtonHelper);
				break;
			case "LoadChunkFromPrefab":
				LoadChunkFromPrefab(yesNoInfo, yesNoButtonHelper);
				break;
			case "LoadChunkFromFile":
				LoadChunkFromFile(yesNoInfo, yesNoButtonHelper);
				break;
			case "LoadLevels":
				PressedLoadLevelButton(yesNoButtonHelper);
				break;
			case "LoadCampaigns":
				PressedLoadCampaignButton(yesNoButtonHelper);
				break;
			case "LoadCampaignDownloads":
				PressedLoadCampaignButton(yesNoButtonHelper);
				break;
			case "NewChunk":
				initialSelection.SetActive(true);
				DeactivateLoadMenu();
				break;
			case "NewLevel":
				PressedLevelsButton2();
				DeactivateLoadMenu();
				break;
			case "NewChunkPack":
				PressedChunkPacksButton2();
				DeactivateLoadMenu();
				break;
			case "NewCampaign":
				PressedCampaignsButton2();
				DeactivateLoadMenu();
				break;
			// An overwrite prompt re-shows extraBackground whether the answer is yes or no, so the
			// menu behind it comes back either way.
			case "OverwriteFile":
				extraBackground.SetActive(true);
				break;
			case "ExtractChunksYesNo":
				ExtractChunks();
				break;
			case "ExtractChunksPackYesNo":
				ExtractChunksPack();
				break;
			case "ExtractLevelsYesNo":
				ExtractLevels();
				break;
			case "ExtractChunkPacksYesNo":
				ExtractChunkPacks();
				break;
			case "ExtractCustomCharactersYesNo":
				ExtractCustomCharacters();
				break;
			case "RefreshChunksYesNo":
				RefreshChunks();
				break;
			case "RefreshChunksInLevelsYesNo":
				RefreshChunksInLevels();
				break;
			case "RefreshChunksInCampaignsYesNo":
				RefreshChunksInCampaigns();
				break;
			case "RefreshLevelsInCampaignsYesNo":
				RefreshLevelsInCampaigns();
				break;
			case "RefreshChunkPacksInCampaignsYesNo":
				RefreshChunkPacksInCampaigns();
				break;
			case "RefreshChunksInChunkPacksYesNo":
				RefreshChunksInChunkPacks();
				break;
			case "RefreshChunksPackYesNo":
				RefreshChunksPack();
				break;
			case "RefreshLevelsYesNo":
				RefreshLevels();
				break;
			case "RefreshChunkPacksYesNo":
				RefreshChunkPacks();
				break;
			case "RefreshCustomCharactersYesNo":
				RefreshCustomCharacters();
				break;
			case "SubmitWorkshopContent":
				SubmitWorkshopContent();
				break;
		}

		// Records which answer was given.
		recentYesNoChoice = true;
		yesNoSelection.SetActive(false);
	}

	public void PressedNoButton() {
		switch (yesNoType) {
			case "OverwriteFile":
				extraBackground.SetActive(true);
				break;
		}

		recentYesNoChoice = false;
		yesNoSelection.SetActive(false);
	}

	/// <summary>
	/// Resets the chunk name, description and special-type fields for a fresh chunk, then builds
	/// tiles for the chosen shape and places the camera. For example, "5" gives chunkShape 5 and
	/// shows "5" in the special-type field.
	/// </summary>
	public void PressedInitialSelectionOKButton(string myShape) {
		initialSelection.SetActive(false);
		ClearSelections(false);
		chunkName = "";
		chunkNameField.text = "";
		chunkDescription = "";
		chunkDescriptionField.text = "None";
		SetNameText(chunkDescriptionField, "None", "Interface");
		chunkSpecialTypeField.text = "0";
		SetNameText(chunkSpecialTypeField, "0", "Interface");
		// int.Parse throws on null, non-numeric or out-of-range text, and the catch falls back to
		// shape 0.
		try {
			chunkShape = int.Parse(myShape);
			chunkSpecialTypeField.text = chunkShape.ToString();
		} catch {
			chunkShape = 0;
			chunkSpecialTypeField.text = chunkShape.ToString();
		}
		SetNameText(chunkSpecialTypeField, chunkShape.ToString(), "Interface");
		CreateTiles();
		SetInitialCameraPos();
	}

	/// <summary>
	/// Picks the tile list for the current layer and acts on every tile whose tileName matches the
	/// clicked tile. The deselecting flag set in PressedMouseButton decides whether those tiles are
	/// selected or deselected.
	/// </summary>
	public void SelectAll(LevelEditorTile selectedTile) {
		List<LevelEditorTile> checkList = null;
		switch (currentLayer) {
			case "Walls":
				checkList = wallTiles;
				break;
			case "Floors":
				checkList = floorTiles;
				break;
			case "Floors2":
				checkList = floorTiles2;
				break;
			case "Floors3":
				checkList = floorTiles3;
				break;
			case "Objects":
				checkList = objectTiles;
				break;
			case "Agents":
				checkList = agentTiles;
				break;
			case "Lights":
				checkList = lightTiles;
				break;
			case "PatrolPoints":
				checkList = patrolPointTiles;
				break;
			case "Items":
				checkList = itemTiles;
				break;
			case "Level":
				checkList = chunkTiles;
				break;
		}

		foreach (LevelEditorTile currentTile in checkList) {
			if (currentTile.tileName == selectedTile.tileName) {
				// While selecting, tiles already in selectedTiles are skipped so none is added
				// twice. While deselecting, every matching tile is removed.
				if (!selectedTiles.Contains(currentTile) && !deselecting) {
					SelectTile(currentTile, false);
				} else if (deselecting) {
					DeselectTile(currentTile, false);
				}
			}
		}

		// The interface is refreshed once, after the loop, rather than once per tile.
		UpdateInterface(false);
	}

	/// <summary>
	/// Hides all nine layer tilemaps, then re-enables only the current layer. For "Level" or any
	/// other unmatched layer all nine stay hidden. The background, divider and selection-box
	/// tilemaps are left as they are.
	/// </summary>
	public void ShowOneLayer() {
		showingOneLayer = true;
		tilemapFloorRenderData.SetActive(false);
		tilemapFloor2RenderData.SetActive(false);
		tilemapFloor3RenderData.SetActive(false);
		tilemapWallRenderData.SetActive(false);
		tilemapPatrolPointRenderData.SetActive(false);
		tilemapItemRenderData.SetActive(false);
		tilemapLightRenderData.SetActive(false);
		tilemapObjectRenderData.SetActive(false);
		tilemapAgentRenderData.SetActive(false);

		switch (currentLayer) {
			case "Walls":
				tilemapWallRenderData.SetActive(true);
				break;
			case "Floors":
				tilemapFloorRenderData.SetActive(true);
				break;
			case "Floors2":
				tilemapFloor2RenderData.SetActive(true);
				break;
			case "Floors3":
				tilemapFloor3RenderData.SetActive(true);
				break;
			case "Objects":
				tilemapObjectRenderData.SetActive(true);
				break;
			case "Agents":
				tilemapAgentRenderData.SetActive(true);
				break;
			case "Lights":
				tilemapLightRenderData.SetActive(true);
				break;
			case "PatrolPoints":
				tilemapPatrolPointRenderData.SetActive(true);
				break;
			case "Items":
				tilemapItemRenderData.SetActive(true);
				break;
		}
	}

	/// <summary>
	/// Restores the same nine tilemaps that ShowOneLayer hides.
	/// </summary>
	public void ShowAllLayers() {
		showingOneLayer = false;
		tilemapFloorRenderData.SetActive(true);
		tilemapFloor2RenderData.SetActive(true);
		tilemapFloor3RenderData.SetActive(true);
		tilemapWallRenderData.SetActive(true);
		tilemapPatrolPointRenderData.SetActive(true);
		tilemapItemRenderData.SetActive(true);
		tilemapLightRenderData.SetActive(true);
		tilemapObjectRenderData.SetActive(true);
		tilemapAgentRenderData.SetActive(true);
	}

	/// <summary>
	/// Each step moves 0.1 × (2 + (1 − zoomLevel) × 6) world units. At zoom 1 that is 0.2, at 0.4
	/// it is 0.56, and at 0.1 it is 0.74, so steps grow as the view zooms out. The limit is 100 in
	/// level mode and 10 or 20 for chunks.
	/// </summary>
	public void ScrollN() {
		float farthestY = 100;
		if (!levelMode) {
			if (!(chunkShape == 5 || chunkShape == 6))
				farthestY = 10.0f;
			else if (chunkShape == 5)
				farthestY = 20.0f;
			else if (chunkShape == 6)
				farthestY = 20.0f;
		}
		// The bound is checked before moving, so the position can pass the limit by up to one
		// step.
		if (gc.playerAgent.tr.position.y < farthestY)
			gc.playerAgent.tr.position = new Vector3(gc.playerAgent.tr.position.x, gc.playerAgent.tr.position.y + (0.1f * (2 + (1 - gc.cameraScript.zoomLevel) * 6)), gc.playerAgent.tr.position.z);
	}

	/// <summary>
	/// Stops at 0 on the same check-then-move basis, so y can end slightly below 0.
	/// </summary>
	public void ScrollS() {
		if (gc.playerAgent.tr.position.y > 0.0f)
			gc.playerAgent.tr.position = new Vector3(gc.playerAgent.tr.position.x, gc.playerAgent.tr.position.y - (0.1f * (2 + (1 - gc.cameraScript.zoomLevel) * 6)), gc.playerAgent.tr.position.z);
	}

	/// <summary>
	/// The east limit is 115 in level mode, 15 for shape 0 or 5, and 25 for the wide shape 6.
	/// </summary>
	public void ScrollE() {
		float farthestX = 115.0f;
		if (!levelMode) {
			if (!(chunkShape == 5 || chunkShape == 6))
				farthestX = 15.0f;
			else if (chunkShape == 5)
				farthestX = 15.0f;
			else if (chunkShape == 6)
				farthestX = 25.0f;
		}
		if (gc.playerAgent.tr.position.x < farthestX)
			gc.playerAgent.tr.position = new Vector3(gc.playerAgent.tr.position.x + (0.1f * (2 + (1 - gc.cameraScript.zoomLevel) * 6)), gc.playerAgent.tr.position.y, gc.playerAgent.tr.position.z);
	}

	/// <summary>
	/// Stops at 0 on the same check-then-move basis, so x can end slightly below 0.
	/// </summary>
	public void ScrollW() {
		if (gc.playerAgent.tr.position.x > 0.0f)
			gc.playerAgent.tr.position = new Vector3(gc.playerAgent.tr.position.x - (0.1f * (2 + (1 - gc.cameraScript.zoomLevel) * 6)), gc.playerAgent.tr.position.y, gc.playerAgent.tr.position.z);
	}

	/// <summary>
	/// Level mode may zoom out to 0.1, while chunk editing stops at 0.4.
	/// </summary>
	public void ZoomOut() {
		gc.cameraScript.zoomLevel -= 0.1f;
        if (gc.cameraScript.zoomLevel < 0.1f && levelMode) {
			gc.cameraScript.zoomLevel = 0.1f;
		} else if (gc.cameraScript.zoomLevel < 0.4f && !levelMode) {
			gc.cameraScript.zoomLevel = 0.4f;
		}
	}
	/// <summary>
	/// Caps zoom at 1, the closest view.
	/// </summary>
	public void ZoomIn() {
		gc.cameraScript.zoomLevel += 0.1f;
		if (gc.cameraScript.zoomLevel > 1f) {
			gc.cameraScript.zoomLevel = 1f;
		}
	}

	/// <summary>
	/// Resets the chunk-pack list and session flags, then saves according to the mode before
	/// play-testing. A campaign or level that cannot be saved shows a notification and stops.
	/// Chunk-packs mode returns without doing anything.
	/// </summary>
	public void PressedPlayButton() {
		gc.loadLevel.chunkPacks.Clear();
		gc.sessionDataBig.useOnlyChunkPackChunks = false;
		gc.sessionDataBig.useCustomLevelChunks = false;
		if (campaignMode) {
			if (CanSaveCampaign()) {
				gc.levelEditing = false;
				gc.wasLevelEditingCampaign = true;
				gc.customLevel = true;
				gc.customCampaign = true;
				gc.staticChunk = "";
				SaveCampaign(false);

				for (int i = 0; i < curChunkPackToCampaignList.Count; i++) {
					gc.loadLevel.chunkPacks.Add(curChunkPackToCampaignList[i]);
				}
				gc.sessionDataBig.useOnlyChunkPackChunks = curUseOnlyChunkPacks;
				// Custom level chunks are switched on only when at least one chunk pack is
				// attached to the campaign.
				if (curChunkPackToCampaignList.Count > 0) {
					gc.sessionDataBig.useCustomLevelChunks = true;
				}
			} else {
				OpenNotification("NeedCampaignLevel");
				return;
			}
		} else if (levelMode) {
			if (CanSaveLevel()) {
				gc.levelEditing = false;
				gc.wasLevelEditingLevel = true;
				gc.customLevel = true;
				gc.customCampaign = false;
				gc.staticChunk = "";
				gc.loadLevel.customCampaign = null;
				SaveLevel(false);
			} else {
				OpenNotification("NeedElevator");
				return;
			}
		} else {
			if (chunkPacksMode) {
				return;
			} else {
				// An unnamed chunk is saved and loaded as "Testing", because staticChunk tells the
				// game which chunk to load.
				if (chunkName == "") {
					chunkName = "Testing";
				}

				gc.levelEditing = false;
				gc.wasLevelEditingChunk = true;
				gc.staticChunk = chunkName;
				gc.customLevel = false;
				gc.customCampaign = false;
				gc.loadLevel.customLevel = null;
				gc.loadLevel.customCampaign = null;
				SaveChunkData(false, false);
			}
		}

		// Custom character data takes priority. "None" clears the character, and any other name is
		// used as given.
		if (testingCustomCharacterData != null) {
			gc.sessionDataBig.newCharacter = "Custom";
			gc.sessionDataBig.customData1 = testingCustomCharacterData;
		} else if (testingCharacter == "None") {
			gc.sessionDataBig.newCharacter = "";
		} else {
			gc.sessionDataBig.newCharacter = testingCharacter;
		}

		gc.wasLevelEditing = true;

		gc.playerAgent.go.SetActive(true);
		gc.mainGUI.toolbar.SetActive(true);
		gc.nonClickableGUI.GetComponent<CanvasGroup>().alpha = 1;

		// Hides every editor tilemap and makes both chunk selection boxes transparent so none of
		// them show during play.
		tilemapBackgroundRenderData.SetActive(false);
		tilemapFloorRenderData.SetActive(false);
		tilemapFloor2RenderData.SetActive(false);
		tilemapFloor3RenderData.SetActive(false);
		tilemapWallRenderData.SetActive(false);
		tilemapPatrolPointRenderData.SetActive(false);
		tilemapItemRenderData.SetActive(false);
		tilemapLightRenderData.SetActive(false);
		tilemapObjectRenderData.SetActive(false);
		tilemapAgentRenderData.SetActive(false);
		tilemapDividerRenderData.SetActive(false);
		tilemapSelectionBoxRenderData.SetActive(false);
		chunkSelectionBox.GetComponent<SpriteRenderer>().color = Color.clear;
		chunkSelectionBox2.GetComponent<SpriteRenderer>().color = Color.clear;

		HideTopMenus();

		gc.loadLevel.LoadChunkListBasic();

		gc.cameraScript.lightingSystem.enabled = true;

		// Clears the held-button and interface-click flags so no drag or paint carries over into
		// the test game.
		loadingBlocker.SetActive(true);
		holdingLeftMouse = false;
		clickedOverInterface = false;
		usingSquare = false;
		holdingRightMouse = false;

		for (int i = 0; i < questSelectionBoxes.Count; i++) {
			questSelectionBoxes[i].SetActive(false);
		}

		// Restarts the game before the editor object is deactivated.
		gc.loadLevel.RestartGame(1);
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Undoes PressedPlayButton by turning level editing back on, clearing the "was editing" flags
	/// and re-showing the editor tilemaps and selection boxes.
	/// </summary>
	public void ReturnToLevelEditor() {
		gc.levelEditing = true;
		gc.wasLevelEditingChunk = false;
		gc.wasLevelEditingLevel = false;
		gc.wasLevelEditingCampaign = false;
		gc.wasLevelEditing = false;
		gc.staticChunk = "TestChunk";
		// The try block lets the return go on when no "ChunkStatic" child exists, because Find
		// then returns null and reading .gameObject throws.
		try {
			Destroy(gc.chunksNest.transform.Find("ChunkStatic").gameObject);
		} catch {
		}

		tilemapBackgroundRenderData.SetActive(true);
		tilemapFloorRenderData.SetActive(true);
		tilemapFloor2RenderData.SetActive(true);
		tilemapFloor3RenderData.SetActive(true);
		tilemapWallRenderData.SetActive(true);
		tilemapPatrolPointRenderData.SetActive(true);
		tilemapItemRenderData.SetActive(true);
		tilemapLightRenderData.SetActive(true);
		tilemapObjectRenderData.SetActive(true);
		tilemapAgentRenderData.SetActive(true);
		tilemapDividerRenderData.SetActive(true);
		tilemapSelectionBoxRenderData.SetActive(true);
		chunkSelectionBox.GetComponent<SpriteRenderer>().color = Color.white;
		chunkSelectionBox2.GetComponent<SpriteRenderer>().color = Color.white;
		loadingBlocker.SetActive(true);
		for (int i = 0; i < questSelectionBoxes.Count; i++) {
			questSelectionBoxes[i].SetActive(true);
		}

		// Clears the temporary basic chunk list before the game restarts.
		chunkLoadBasic.chunkListBasicTemp.Clear();

		gc.loadLevel.RestartGame(1);
		this.gameObject.SetActive(true);
	}

	/// <summary>
	/// Shape presets give 0.8 zoom for the small chunk and 0.4 for shapes 5 and 6. Any other shape
	/// leaves the camera as it is, and z is always kept.
	/// </summary>
	public void SetInitialCameraPos() {
		if (chunkShape == 0) {
			gc.playerAgent.tr.position = new Vector3(9.08f, 5.02f, gc.playerAgent.tr.position.z);
			gc.cameraScript.zoomLevel = 0.8f;
		} else if (chunkShape == 5) {
			gc.playerAgent.tr.position = new Vector3(11.12f, 10.06f, gc.playerAgent.tr.position.z);
			gc.cameraScript.zoomLevel = 0.4f;
		} else if (chunkShape == 6) {
			gc.playerAgent.tr.position = new Vector3(20.12f, 10.06f, gc.playerAgent.tr.position.z);
			gc.cameraScript.zoomLevel = 0.4f;
		}
	}

	public void PositionCamera() {
		if (levelMode) {
			// A wide overview of the whole level at zoom 0.1, the smallest value ZoomOut allows in
			// level mode.
			gc.playerAgent.tr.position = new Vector3(86.26f, 54.44f, gc.playerAgent.tr.position.z);
			gc.cameraScript.zoomLevel = 0.1f;
		} else {
			SetInitialCameraPos();
		}
	}

	/// <summary>
	/// Toggles between "Full" and "Med". Any value other than "Full" becomes "Full".
	/// </summary>
	public void PressedLightingButton() {
		lightingButtonText.text = gc.nameDB.GetName("Lighting", "Interface") + ": ";
		if (gc.lightingType == "Full") {
			gc.lightingType = "Med";
			lightingButtonText.text += gc.nameDB.GetName("Medium", "Interface");
		} else {
			gc.lightingType = "Full";
			lightingButtonText.text += gc.nameDB.GetName("Full", "Interface");
		}
	}

	/// <summary>
	/// Cycles 1→2→3→1. A value outside 1–3 is left unchanged, but the label is still refreshed.
	/// </summary>
	public void PressedStaticChunkDifficultyButton() {
		if (gc.staticChunkDifficulty == 1) {
			gc.staticChunkDifficulty = 2;
		} else if (gc.staticChunkDifficulty == 2) {
			gc.staticChunkDifficulty = 3;
		} else if (gc.staticChunkDifficulty == 3) {
			gc.staticChunkDifficulty = 1;
		}

		staticChunkDifficultyText.text = gc.nameDB.GetName("Difficulty", "Interface") + ": " + gc.staticChunkDifficulty.ToString();
	}

	/// <summary>
	/// Ignores the click while a menu is open or has just closed. Otherwise it either starts a drag
	/// rectangle or acts on the tile under the cursor.
	/// </summary>
	public void PressedMouseButton(int buttonNum) {
		if (gc.menuGUI.genericJustClosed || gc.mainGUI.justOpenedClosedMenuMult || gc.menuGUI.onMenu)
			return;

		if (overInterface)
			clickedOverInterface = true;

		// Rectangle drags are used only when editing a chunk, on the Walls or Floors interface or
		// in Select mode. A right click in Select mode is the exception and goes to the per-tile
		// branch.
		if ((currentInterface == "Walls" || currentInterface == "Floors" || mode == "Select") && !(mode == "Select" && (buttonNum == 1)) && !levelMode && !campaignMode && !chunkPacksMode) {
			// The start is stored in world space so it stays anchored if the camera moves
			// mid-drag. HeldMouseButton converts it back to screen space each frame.
			squareSelectStart = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		} else {
			LevelEditorTile myTile = GetTile();
			Vector3 checkPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// Clicks below or left of −0.64 world units count as off the grid, so no tile is acted
			// on and the chunk selection box is hidden.
			if (checkPos.x < -0.64f || checkPos.y < -0.64f) {
				chunkSelectionBox.SetActive(false);
				myTile = null;
			}
			// In Select mode a right click goes ahead even when no tile was hit.
			if (myTile != null || (mode == "Select" && buttonNum == 1)) {
				// In level mode, clicks other than a left-click draw are moved to the chunk's main
				// tile, so the whole chunk is acted on.
				if (levelMode && myTile != null && !(mode == "Draw" && buttonNum == 0)) {
					for (int i = 0; i < chunkTiles.Count; i++) {
						if (chunkTiles[i].chunkMainTile && chunkTiles[i].chunkID == myTile.chunkID) {
							myTile = chunkTiles[i];
							break;
						}
					}
				}
				if (buttonNum == 0) {
					// A left click in Select mode on a tile that is already selected switches the
					// action, including SelectAll, to deselecting.
					if (mode == "Select" && selectedTiles.Contains(myTile)) {
						deselecting = true;
					} else {
						deselecting = false;
					}
					if (mode == "Select" && Input.GetKey(KeyCode.LeftControl)) {
						SelectAll(myTile);
					} else {
						LeftClickAction(myTile);
						holdingLeftMouse = true;
					}
				} else if (buttonNum == 1) {
					RightClickAction(myTile);
					holdingRightMouse = true;
				}
				// Top menus are closed unless this was a left click over the interface.
				if (!overInterface || buttonNum == 1) {
					HideTopMenus();
				}
			}
		}
	}

	/// <summary>
	/// Uses the same condition as PressedMouseButton's drag branch, plus a drag that began over the
	/// interface is ignored. Select mode draws squareSelect and other modes draw squareSelect2.
	/// </summary>
	public void HeldMouseButton(int buttonNum) {
		if ((currentInterface == "Walls" || currentInterface == "Floors" || mode == "Select") && !(mode == "Select" && (buttonNum == 1)) && !clickedOverInterface  && !levelMode && !campaignMode && !chunkPacksMode) {
			RectTransform mySelect = squareSelect;
			if (mode != "Select")
				mySelect = squareSelect2;
			if (!mySelect.gameObject.activeInHierarchy)
				mySelect.gameObject.SetActive(true);
			squareSelectEnd = Input.mousePosition;
			// The rectangle is centred between the two screen points and sized by their absolute
			// differences. For a start of (100, 200) and an end of (300, 50), the centre is (200,
			// 125) and the size is 200×150.
			Vector3 start = Camera.main.WorldToScreenPoint(squareSelectStart);
			// Zeroing z keeps the midpoint on the screen plane, because Input.mousePosition has z
			// 0 while WorldToScreenPoint returns a camera depth.
			start.z = 0;
			Vector3 mid = (start + squareSelectEnd) / 2;
			mySelect.position = mid;
			float width = Mathf.Abs(start.x - squareSelectEnd.x);
			float height = Mathf.Abs(start.y - squareSelectEnd.y);
			mySelect.sizeDelta = new Vector2(width, height);
		}
	}
}
