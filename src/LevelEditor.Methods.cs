using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The editor's set-up, its modes and tabs, the tile grid, and what the mouse does to it:
/// painting and erasing tiles (walls and floors by box), placing chunks in a level, and selecting.
/// </summary>
public partial class LevelEditor
{
	private void Awake()
	{
		this.gc = GameController.gameController;
	}

	/// <summary>
	/// The editor opens on an empty chunk with the shape picker showing.
	/// </summary>
	private void Start()
	{
		if (this.gc == null)
		{
			this.gc = GameController.gameController;
		}
		this.chunkLoadBasic = GameObject.Find("ChunkLoadBasic").GetComponent<ChunkLoadBasic>();
		this.LoadCustomCharacters();
		this.SetEditorMode(false, false, false);
		this.initialSelection.SetActive(true);
	}

	// The editor panel reports whether the mouse is over it, so clicks on it don't reach the grid.
	public void OnPointerEnter(PointerEventData eventData)
	{
		this.overInterface = true;
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		this.overInterface = false;
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		this.clickedOverInterface = true;
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		this.clickedOverInterface = false;
	}

	/// <summary>
	/// True while one of the editor's text fields is being typed in.
	/// </summary>
	public bool InputFieldFocused()
	{
		foreach (InputField inputField in base.GetComponentsInChildren<InputField>())
		{
			if (inputField.isFocused)
			{
				return true;
			}
		}
		return false;
	}

	public void HideTopMenus()
	{
		foreach (GameObject topMenu in this.topMenus)
		{
			topMenu.SetActive(false);
		}
	}

	// Switching what is edited. Each starts empty content of that kind and moves the camera to it.
	public void PressedChunksButton2()
	{
		this.SetEditorMode(false, false, false);
		this.PositionCamera();
	}

	public void PressedLevelsButton2()
	{
		this.SetEditorMode(true, false, false);
		this.PositionCamera();
	}

	public void PressedCampaignsButton2()
	{
		this.SetEditorMode(false, true, false);
		this.PositionCamera();
	}

	public void PressedChunkPacksButton2()
	{
		this.SetEditorMode(false, false, true);
		this.PositionCamera();
	}

	private void SetEditorMode(bool newLevelMode, bool newCampaignMode, bool newChunkPacksMode)
	{
		this.ClearSelections(false);
		this.ClearQuests();
		this.levelMode = newLevelMode;
		this.campaignMode = newCampaignMode;
		this.chunkPacksMode = newChunkPacksMode;
		this.chunkName = "";
		this.chunkNameField.text = "";
		this.levelTitle = "";
		this.levelTitleField.text = "";
		this.chunkDescription = "";
		this.chunkDescriptionField.text = "None";
		this.SetNameText(this.chunkDescriptionField, "None", "Interface");
		this.chunkShape = 0;
		this.chunkSpecialTypeField.text = "0";
		this.SetNameText(this.chunkSpecialTypeField, "0", "Interface");
		this.chunkShapelevelMode = 0;
		this.loadedChunkData = null;
		this.chunkDataLevelList = new List<ChunkData>();
		this.curChunkID = 0;
		this.curLevelFeatures = new List<string>();
		this.curLevelMutators = new List<string>();
		this.curLevelDisaster = "";
		this.curLevelMusic = "None";
		this.curLevelDifficulty = 0;
		this.curLevelTheme = 0;
		this.curRandomizeLevelContent = false;
		this.curRandomizeQuests = false;
		this.curAllowTeleport = false;
		this.curLevelNameList = new List<string>();
		this.curLevelNameList.Add("None");
		this.curStackNum = 0;
		this.curLevelList = new List<LevelData>();
		this.curCampaignMutatorList = new List<string>();
		this.curChunkPackToCampaignList = new List<ChunkPackData>();
		this.curUseOnlyChunkPacks = false;
		this.curCampaignCharacter = "";
		this.curCampaignCharacter2 = "";
		this.curCampaignCharacter3 = "";
		this.curCampaignCharacter4 = "";
		this.curCustomCharacterData = null;
		this.curCustomCharacterData2 = null;
		this.curCustomCharacterData3 = null;
		this.curCustomCharacterData4 = null;
		this.curChunkPackList = new List<ChunkData>();
		this.curPublishedFileID = Steamworks.PublishedFileId_t.Invalid;
		this.curPublishedFileName = "";
		this.curVersionNum = 0;
		if (this.levelMode)
		{
			this.currentInterface = "Level";
			this.currentLayer = "Level";
		}
		else if (this.campaignMode || this.chunkPacksMode)
		{
			this.currentInterface = "";
			this.currentLayer = "";
		}
		else
		{
			this.currentInterface = "Walls";
			this.currentLayer = "Walls";
		}
		this.mode = "Draw";
		this.CreateTiles();
		this.UpdateInterface(true);
	}

	/// <summary>
	/// Opens a tab of the chunk or level being edited. The painted layer is the tab itself.
	/// </summary>
	public void PressedInterfaceButton(string interfaceName)
	{
		this.currentInterface = interfaceName;
		this.currentLayer = interfaceName;
		this.ClearSelections(false);
		if (this.showingOneLayer)
		{
			this.ShowOneLayer();
		}
		this.UpdateInterface(true);
	}

	/// <summary>
	/// On the Floors tab: paint the first ("Floors"), second ("Floors2") or third ("Floors3") floor
	/// layer.
	/// </summary>
	public void PressedFloorLayerButton(string layerName)
	{
		this.currentInterface = "Floors";
		this.currentLayer = layerName;
		this.ClearSelections(false);
		if (this.showingOneLayer)
		{
			this.ShowOneLayer();
		}
		this.UpdateInterface(true);
	}

	/// <summary>
	/// Builds the empty grid of the content being edited: for a chunk, the wall and three floor
	/// layers (16 x 16 tiles, 16 x 32 for shape 5, 32 x 32 for shape 6) and the object, agent,
	/// light, patrol point and item layers at twice that resolution; for a level, its chunk slots.
	/// Campaigns and chunk packs have no grid.
	/// </summary>
	public void CreateTiles()
	{
		this.ClearSelections(false);
		this.ClearTileMaps();
		this.levelEditorTiles.Clear();
		this.wallTiles.Clear();
		this.floorTiles.Clear();
		this.floorTiles2.Clear();
		this.floorTiles3.Clear();
		this.objectTiles.Clear();
		this.agentTiles.Clear();
		this.lightTiles.Clear();
		this.patrolPointTiles.Clear();
		this.itemTiles.Clear();
		this.chunkTiles.Clear();
		if (this.levelMode)
		{
			this.AddTileLayer(this.chunkTiles, "Level", this.levelWidth, this.levelHeight, null, null, 0);
		}
		else if (!this.campaignMode && !this.chunkPacksMode)
		{
			int width = 16;
			int height = 16;
			if (this.chunkShape == 5)
			{
				height = 32;
			}
			else if (this.chunkShape == 6)
			{
				width = 32;
				height = 32;
			}
			this.AddTileLayer(this.wallTiles, "Walls", width, height, this.tilemapWall, this.spriteCollectionWalls, 0);
			this.AddTileLayer(this.floorTiles, "Floors", width, height, this.tilemapFloor, this.spriteCollectionFloors, 0);
			this.AddTileLayer(this.floorTiles2, "Floors", width, height, this.tilemapFloor2, this.spriteCollectionFloors, 1);
			this.AddTileLayer(this.floorTiles3, "Floors", width, height, this.tilemapFloor3, this.spriteCollectionFloors, 2);
			this.AddTileLayer(this.objectTiles, "Objects", width * 2, height * 2, this.tilemapObject, this.spriteCollectionObjects, 0);
			this.AddTileLayer(this.agentTiles, "Agents", width * 2, height * 2, this.tilemapAgent, this.spriteCollectionAgents, 0);
			this.AddTileLayer(this.lightTiles, "Lights", width * 2, height * 2, this.tilemapLight, this.spriteCollectionObjects, 0);
			this.AddTileLayer(this.patrolPointTiles, "PatrolPoints", width * 2, height * 2, this.tilemapPatrolPoint, this.spriteCollectionObjects, 0);
			this.AddTileLayer(this.itemTiles, "Items", width * 2, height * 2, this.tilemapItem, this.spriteCollectionItems, 0);
		}
		this.BuildTileMaps();
	}

	private void AddTileLayer(List<LevelEditorTile> tileList, string tileType, int width, int height, tk2dTileMap tileMap, tk2dSpriteCollectionData spriteCollectionData, int floorLayer)
	{
		for (int y = 0; y < height; y++)
		{
			for (int x = 0; x < width; x++)
			{
				LevelEditorTile tile = new LevelEditorTile();
				tile.tileType = tileType;
				tile.posX = (float)x;
				tile.posY = (float)y;
				tile.totalNum = tileList.Count;
				tile.floorLayer = floorLayer;
				tile.tileMap = tileMap;
				tile.spriteCollectionData = spriteCollectionData;
				tileList.Add(tile);
				this.levelEditorTiles.Add(tile);
			}
		}
	}

	private List<tk2dTileMap> GetTileMaps()
	{
		List<tk2dTileMap> tileMaps = new List<tk2dTileMap>();
		tileMaps.Add(this.tilemapWall);
		tileMaps.Add(this.tilemapFloor);
		tileMaps.Add(this.tilemapFloor2);
		tileMaps.Add(this.tilemapFloor3);
		tileMaps.Add(this.tilemapObject);
		tileMaps.Add(this.tilemapAgent);
		tileMaps.Add(this.tilemapLight);
		tileMaps.Add(this.tilemapPatrolPoint);
		tileMaps.Add(this.tilemapItem);
		return tileMaps;
	}

	private void ClearTileMaps()
	{
		foreach (tk2dTileMap tileMap in this.GetTileMaps())
		{
			this.ClearMapArea(tileMap, 0, 0, tileMap.width, tileMap.height);
		}
		this.ClearMapArea(this.tilemapSelectionBox, 0, 0, this.tilemapSelectionBox.width, this.tilemapSelectionBox.height);
	}

	private void ClearMapArea(tk2dTileMap tileMap, int startX, int startY, int width, int height)
	{
		for (int x = startX; x < startX + width; x++)
		{
			for (int y = startY; y < startY + height; y++)
			{
				tileMap.ClearTile(x, y, 0);
			}
		}
	}

	private void BuildTileMaps()
	{
		foreach (tk2dTileMap tileMap in this.GetTileMaps())
		{
			tileMap.Build();
		}
		this.tilemapSelectionBox.Build();
	}

	/// <summary>
	/// The tiles of a layer ("Walls" ... "Items", "Floors2", "Floors3", "Level").
	/// </summary>
	public List<LevelEditorTile> GetLayerTiles(string layerName)
	{
		switch (layerName)
		{
			case "Walls":
				return this.wallTiles;
			case "Floors":
				return this.floorTiles;
			case "Floors2":
				return this.floorTiles2;
			case "Floors3":
				return this.floorTiles3;
			case "Objects":
				return this.objectTiles;
			case "Agents":
				return this.agentTiles;
			case "Lights":
				return this.lightTiles;
			case "PatrolPoints":
				return this.patrolPointTiles;
			case "Items":
				return this.itemTiles;
			case "Level":
				return this.chunkTiles;
		}
		return null;
	}

	/// <summary>
	/// The world size of a layer's cells: 0.64 for walls and floors, 0.32 for the rest, one chunk
	/// (16 wall tiles) for the level's slots.
	/// </summary>
	public float GetCellSize(string layerName)
	{
		if (layerName == "Level")
		{
			return 10.24f;
		}
		if (this.IsWallOrFloorLayer(layerName))
		{
			return 0.64f;
		}
		return 0.32f;
	}

	/// <summary>
	/// The tile of the current layer under the mouse, or null outside the grid.
	/// </summary>
	public LevelEditorTile GetTile()
	{
		return this.GetTileAtPosition(Camera.main.ScreenToWorldPoint(Input.mousePosition), this.currentLayer);
	}

	public LevelEditorTile GetTileAtPosition(Vector3 worldPos, string layerName)
	{
		List<LevelEditorTile> tileList = this.GetLayerTiles(layerName);
		if (tileList == null || tileList.Count == 0)
		{
			return null;
		}
		float cellSize = this.GetCellSize(layerName);
		// A cell is centred on its position; a level slot starts half a wall tile before the
		// centre of its first wall tile.
		float cellStart = layerName == "Level" ? 0.32f : cellSize / 2f;
		int x = (int)Math.Floor((worldPos.x + cellStart) / cellSize);
		int y = (int)Math.Floor((worldPos.y + cellStart) / cellSize);
		LevelEditorTile lastTile = tileList[tileList.Count - 1];
		int width = (int)lastTile.posX + 1;
		int height = (int)lastTile.posY + 1;
		if (x < 0 || y < 0 || x >= width || y >= height)
		{
			return null;
		}
		return tileList[y * width + x];
	}

	/// <summary>
	/// The mouse moved onto another cell: the hover box follows it, and a held button keeps
	/// painting, erasing or placing (walls and floors paint by box instead).
	/// </summary>
	public void EnteredTile()
	{
		LevelEditorTile myTile = this.GetTile();
		if (myTile == null)
		{
			this.chunkSelectionBox.SetActive(false);
			this.chunkSelectionBox2.SetActive(false);
			return;
		}
		float cellSize = this.GetCellSize(this.currentLayer);
		if (this.levelMode)
		{
			// Slot x covers wall tiles 16x to 16x + 15, whose middle is 7.5 tiles in.
			Vector3 slotPos = new Vector3(myTile.posX * cellSize + 4.8f, myTile.posY * cellSize + 4.8f, 0f);
			this.chunkSelectionBox.SetActive(true);
			this.chunkSelectionBox.transform.position = slotPos;
			this.chunkSelectionBox.GetComponent<SpriteRenderer>().size = new Vector2(cellSize, cellSize);
			int width = 1;
			int height = 1;
			this.GetChunkFootprint(this.chunkShapelevelMode, this.GetCheckboxValue(this.rotationChunk), out width, out height);
			this.chunkSelectionBox2.SetActive(true);
			this.chunkSelectionBox2.transform.position = slotPos + new Vector3((float)(width - 1) * cellSize / 2f, (float)(height - 1) * cellSize / 2f, 0f);
			this.chunkSelectionBox2.GetComponent<SpriteRenderer>().size = new Vector2((float)width * cellSize, (float)height * cellSize);
		}
		else
		{
			this.chunkSelectionBox.SetActive(true);
			this.chunkSelectionBox.transform.position = new Vector3(myTile.posX * cellSize, myTile.posY * cellSize, 0f);
			this.chunkSelectionBox.GetComponent<SpriteRenderer>().size = new Vector2(cellSize, cellSize);
		}
		bool paintsByBox = (this.currentInterface == "Walls" || this.currentInterface == "Floors") && !this.levelMode;
		if (this.mode == "Draw" && !this.clickedOverInterface && !paintsByBox)
		{
			if (this.holdingLeftMouse)
			{
				this.LeftClickAction(myTile);
			}
			else if (this.holdingRightMouse)
			{
				this.RightClickAction(myTile);
			}
		}
	}

	/// <summary>
	/// Left click on a tile: in Select mode it selects it (or deselects it when the click started
	/// on a selected tile); in Draw mode it paints it with the current tab's fields, or in a level
	/// places the picked chunk there.
	/// </summary>
	public void LeftClickAction(LevelEditorTile myTile)
	{
		if (myTile == null)
		{
			return;
		}
		if (this.mode == "Select")
		{
			if (this.deselecting)
			{
				this.DeselectTile(myTile, true);
			}
			else
			{
				this.SelectTile(myTile, true);
			}
			return;
		}
		if (this.levelMode)
		{
			this.PlaceChunk(myTile);
			return;
		}
		this.PaintTile(myTile);
		myTile.tileMap.Build();
	}

	/// <summary>
	/// Right click: in Select mode it clears the selection; in Draw mode it empties the tile (in a
	/// level, removes the chunk there).
	/// </summary>
	public void RightClickAction(LevelEditorTile myTile)
	{
		if (this.mode == "Select")
		{
			this.ClearSelections(true);
			return;
		}
		if (myTile == null)
		{
			return;
		}
		if (this.levelMode)
		{
			this.RemoveChunk(myTile);
			this.ClearQuests();
			this.SetQuests();
			return;
		}
		this.EraseTile(myTile);
		myTile.tileMap.Build();
	}

	/// <summary>
	/// A released button ends a drag. A box drawn on the walls or floors, or in Select mode, is
	/// applied to every tile of the current layer inside it.
	/// </summary>
	public void ReleasedMouseButton(int buttonNum)
	{
		if (this.squareSelect.gameObject.activeSelf || this.squareSelect2.gameObject.activeSelf)
		{
			this.squareSelect.gameObject.SetActive(false);
			this.squareSelect2.gameObject.SetActive(false);
			this.BoxAction(this.squareSelectStart, Camera.main.ScreenToWorldPoint(Input.mousePosition), buttonNum);
		}
		if (buttonNum == 0)
		{
			this.holdingLeftMouse = false;
		}
		else
		{
			this.holdingRightMouse = false;
		}
		this.clickedOverInterface = false;
	}

	private void BoxAction(Vector3 startPos, Vector3 endPos, int buttonNum)
	{
		List<LevelEditorTile> tileList = this.GetLayerTiles(this.currentLayer);
		if (tileList == null || tileList.Count == 0)
		{
			return;
		}
		float cellSize = this.GetCellSize(this.currentLayer);
		LevelEditorTile lastTile = tileList[tileList.Count - 1];
		int width = (int)lastTile.posX + 1;
		int height = (int)lastTile.posY + 1;
		int startX = (int)Math.Floor((Math.Min(startPos.x, endPos.x) + cellSize / 2f) / cellSize);
		int endX = (int)Math.Floor((Math.Max(startPos.x, endPos.x) + cellSize / 2f) / cellSize);
		int startY = (int)Math.Floor((Math.Min(startPos.y, endPos.y) + cellSize / 2f) / cellSize);
		int endY = (int)Math.Floor((Math.Max(startPos.y, endPos.y) + cellSize / 2f) / cellSize);
		if (endX < 0 || endY < 0 || startX >= width || startY >= height)
		{
			return;
		}
		startX = Mathf.Clamp(startX, 0, width - 1);
		endX = Mathf.Clamp(endX, 0, width - 1);
		startY = Mathf.Clamp(startY, 0, height - 1);
		endY = Mathf.Clamp(endY, 0, height - 1);
		this.usingSquare = true;
		if (this.mode == "Select")
		{
			LevelEditorTile startTile = this.GetTileAtPosition(startPos, this.currentLayer);
			bool deselectBox = startTile != null && this.selectedTiles.Contains(startTile);
			for (int y = startY; y <= endY; y++)
			{
				for (int x = startX; x <= endX; x++)
				{
					if (deselectBox)
					{
						this.DeselectTile(tileList[y * width + x], false);
					}
					else
					{
						this.SelectTile(tileList[y * width + x], false);
					}
				}
			}
			this.UpdateInterface(false);
		}
		else
		{
			for (int y = startY; y <= endY; y++)
			{
				for (int x = startX; x <= endX; x++)
				{
					if (buttonNum == 0)
					{
						this.PaintTile(tileList[y * width + x]);
					}
					else
					{
						this.EraseTile(tileList[y * width + x]);
					}
				}
			}
			lastTile.tileMap.Build();
		}
		this.usingSquare = false;
	}

	/// <summary>
	/// Puts the current tab's thing on a tile, with the settings in the tab's fields. Nothing is
	/// painted while no name is picked (patrol points need none).
	/// </summary>
	public void PaintTile(LevelEditorTile myTile)
	{
		string newTileName = this.GetTileName();
		if (newTileName == "" && myTile.tileType != "PatrolPoints")
		{
			return;
		}
		myTile.tileName = newTileName;
		myTile.tileFilled = true;
		this.ApplyFieldsToTile(myTile);
		this.SetTileImage(myTile);
	}

	// The field setters write to the selected tiles, so the tile is made the selection while they
	// run.
	private void ApplyFieldsToTile(LevelEditorTile myTile)
	{
		List<LevelEditorTile> savedSelection = this.selectedTiles;
		this.selectedTiles = new List<LevelEditorTile>();
		this.selectedTiles.Add(myTile);
		this.SetSpawnChance();
		this.SetSpawnChance2();
		this.SetSpawnChance3();
		this.SetImportant();
		this.SetOwnedByID();
		this.SetOwnerID();
		this.SetExtraVar();
		this.SetExtraVarString();
		this.SetExtraVarString2();
		this.SetExtraVarString3();
		this.SetExtraVarString4();
		this.SetMultipleInChunk();
		this.SetPrison();
		this.SetProtectsProperty();
		this.SetPatrolNum();
		this.SetPointNum();
		this.SetObjectCountNum();
		this.SetOneOfEachScene();
		this.SetDirection();
		this.SetDefaultGoal();
		this.SetLightSize();
		this.SetLightSizeMedX();
		this.SetLightSizeMedY();
		this.SetOnlyFull();
		this.SetOnlyMed();
		this.SetScenarioChoice();
		this.SetScenarioChunk();
		this.selectedTiles = savedSelection;
	}

	/// <summary>
	/// Empties a tile and its cell on the map.
	/// </summary>
	public void EraseTile(LevelEditorTile myTile)
	{
		myTile.tileName = "";
		myTile.tileFilled = false;
		myTile.spawnChance = 0;
		myTile.spawnChance2 = 0;
		myTile.spawnChance3 = 0;
		myTile.spawnDifficulty1 = false;
		myTile.important = 0;
		myTile.ownedByID = 0;
		myTile.ownerID = 0;
		myTile.extraVar = 0;
		myTile.extraVarString = "";
		myTile.extraVarString2 = "";
		myTile.extraVarString3 = "";
		myTile.extraVarString4 = "";
		myTile.multipleInChunk = 0;
		myTile.prison = 0;
		myTile.protectsProperty = 0;
		myTile.patrolNum = 0;
		myTile.pointNum = 0;
		myTile.objectCount = 0;
		myTile.oneOfEachScene = "";
		myTile.direction = "";
		myTile.defaultGoal = "";
		myTile.lightSize = 0;
		myTile.lightSizeMedX = 0;
		myTile.lightSizeMedY = 0;
		myTile.onlyFull = 0;
		myTile.onlyMed = 0;
		myTile.scenarioChunk = "";
		myTile.scenarioChoice = "";
		if (myTile.tileMap != null)
		{
			myTile.tileMap.ClearTile((int)myTile.posX, (int)myTile.posY, 0);
		}
	}

	/// <summary>
	/// The chunk slots a chunk of that shape covers: 1 x 1, 1 x 2 (2 x 1 when rotated) or 2 x 2.
	/// </summary>
	public void GetChunkFootprint(int shape, int rotation, out int width, out int height)
	{
		width = 1;
		height = 1;
		if (shape == 5)
		{
			if (rotation == 0)
			{
				height = 2;
			}
			else
			{
				width = 2;
			}
		}
		else if (shape == 6)
		{
			width = 2;
			height = 2;
		}
	}

	// A checkbox field holds "1" when ticked.
	private int GetCheckboxValue(InputField checkboxField)
	{
		if (checkboxField.text == "1")
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Places the picked chunk with its lower-left corner in a level slot, with the rotation,
	/// mirroring and quest set in the Level tab. Chunks it overlaps are removed. A chunk that does
	/// not fit in the level is refused.
	/// </summary>
	public void PlaceChunk(LevelEditorTile myTile)
	{
		string newChunkName = this.tileNameChunk.text;
		if (newChunkName == "" || newChunkName == null)
		{
			return;
		}
		int rotation = this.GetCheckboxValue(this.rotationChunk);
		int width = 1;
		int height = 1;
		this.GetChunkFootprint(this.chunkShapelevelMode, rotation, out width, out height);
		int startX = (int)myTile.posX;
		int startY = (int)myTile.posY;
		if (startX + width > this.levelWidth || startY + height > this.levelHeight)
		{
			this.gc.audioHandler.PlayMust(this.gc.playerAgent, "CantDo");
			return;
		}
		for (int y = startY; y < startY + height; y++)
		{
			for (int x = startX; x < startX + width; x++)
			{
				LevelEditorTile coveredTile = this.chunkTiles[y * this.levelWidth + x];
				if (coveredTile.tileFilled)
				{
					this.RemoveChunk(coveredTile);
				}
			}
		}
		string specificQuest = this.specificQuestChunk.text;
		if (specificQuest == "None")
		{
			specificQuest = "";
		}
		string description = "";
		if (this.loadedChunkData != null)
		{
			description = this.loadedChunkData.description;
			bool alreadyListed = false;
			foreach (ChunkData chunkData in this.chunkDataLevelList)
			{
				if (chunkData.chunkName == this.loadedChunkData.chunkName)
				{
					alreadyListed = true;
					break;
				}
			}
			if (!alreadyListed)
			{
				this.chunkDataLevelList.Add(this.loadedChunkData);
			}
		}
		this.curChunkID++;
		for (int y = startY; y < startY + height; y++)
		{
			for (int x = startX; x < startX + width; x++)
			{
				LevelEditorTile coveredTile = this.chunkTiles[y * this.levelWidth + x];
				coveredTile.tileName = newChunkName;
				coveredTile.tileFilled = true;
				coveredTile.chunkID = this.curChunkID;
				coveredTile.chunkMainTile = coveredTile == myTile;
				coveredTile.chunkShape = this.chunkShapelevelMode;
				coveredTile.rotation = rotation;
				coveredTile.directionX = this.GetCheckboxValue(this.directionXChunk);
				coveredTile.directionY = this.GetCheckboxValue(this.directionYChunk);
				coveredTile.description = description;
				coveredTile.specificQuest = "";
			}
		}
		// The quest marker belongs to the chunk, so only its main slot carries the quest.
		myTile.specificQuest = specificQuest;
		this.DrawChunk(myTile);
		this.ClearQuests();
		this.SetQuests();
	}

	/// <summary>
	/// Removes the chunk covering a level slot: all its slots are emptied and its picture cleared.
	/// A chunk no other slot uses leaves the level's chunk list.
	/// </summary>
	public void RemoveChunk(LevelEditorTile myTile)
	{
		if (!myTile.tileFilled)
		{
			return;
		}
		int chunkID = myTile.chunkID;
		string removedChunkName = myTile.tileName;
		foreach (LevelEditorTile chunkTile in this.chunkTiles)
		{
			if (chunkTile.tileFilled && chunkTile.chunkID == chunkID)
			{
				this.DeselectTile(chunkTile, false);
				chunkTile.tileName = "";
				chunkTile.tileFilled = false;
				chunkTile.chunkID = 0;
				chunkTile.chunkMainTile = false;
				chunkTile.chunkShape = 0;
				chunkTile.rotation = 0;
				chunkTile.directionX = 0;
				chunkTile.directionY = 0;
				chunkTile.specificQuest = "";
				chunkTile.description = "";
				this.ClearChunkSlot((int)chunkTile.posX, (int)chunkTile.posY);
			}
		}
		bool stillUsed = false;
		foreach (LevelEditorTile chunkTile in this.chunkTiles)
		{
			if (chunkTile.tileFilled && chunkTile.tileName == removedChunkName)
			{
				stillUsed = true;
				break;
			}
		}
		if (!stillUsed)
		{
			this.chunkDataLevelList.RemoveAll((ChunkData chunkData) => chunkData.chunkName == removedChunkName);
		}
		this.RemoveDrawnTiles(chunkID);
		this.BuildTileMaps();
	}

	// In a level, the layers' tiles are the placed chunks' contents: those of one chunk, or all
	// (null), leave.
	private void RemoveDrawnTiles(int? chunkID)
	{
		foreach (string layerName in new string[] { "Walls", "Floors", "Floors2", "Floors3", "Objects", "Agents", "Lights", "PatrolPoints", "Items" })
		{
			this.GetLayerTiles(layerName).RemoveAll((LevelEditorTile drawnTile) => chunkID == null || drawnTile.chunkID == chunkID);
		}
	}

	// Clears the picture of one level slot on every layer's map.
	private void ClearChunkSlot(int slotX, int slotY)
	{
		this.ClearMapArea(this.tilemapWall, slotX * 16, slotY * 16, 16, 16);
		this.ClearMapArea(this.tilemapFloor, slotX * 16, slotY * 16, 16, 16);
		this.ClearMapArea(this.tilemapFloor2, slotX * 16, slotY * 16, 16, 16);
		this.ClearMapArea(this.tilemapFloor3, slotX * 16, slotY * 16, 16, 16);
		this.ClearMapArea(this.tilemapObject, slotX * 32, slotY * 32, 32, 32);
		this.ClearMapArea(this.tilemapAgent, slotX * 32, slotY * 32, 32, 32);
		this.ClearMapArea(this.tilemapLight, slotX * 32, slotY * 32, 32, 32);
		this.ClearMapArea(this.tilemapPatrolPoint, slotX * 32, slotY * 32, 32, 32);
		this.ClearMapArea(this.tilemapItem, slotX * 32, slotY * 32, 32, 32);
	}

	/// <summary>
	/// Draws the chunk whose main slot this is onto the maps, at its place in the level.
	/// </summary>
	public void DrawChunk(LevelEditorTile mainTile)
	{
		ChunkData chunkData = this.FindChunkData(mainTile.tileName);
		if (chunkData != null)
		{
			this.LoadChunkData(chunkData, (int)mainTile.posX * 16, (int)mainTile.posY * 16, false, mainTile);
		}
	}

	public void SelectTile(LevelEditorTile myTile, bool updateInterface)
	{
		if (!this.selectedTiles.Contains(myTile))
		{
			this.selectedTiles.Add(myTile);
			this.tilemapSelectionBox.SetTile((int)myTile.posX, (int)myTile.posY, 0, 0);
		}
		if (updateInterface)
		{
			this.UpdateInterface(false);
		}
	}

	public void DeselectTile(LevelEditorTile myTile, bool updateInterface)
	{
		if (this.selectedTiles.Remove(myTile))
		{
			this.tilemapSelectionBox.ClearTile((int)myTile.posX, (int)myTile.posY, 0);
		}
		if (updateInterface)
		{
			if (this.selectedTiles.Count > 0)
			{
				this.UpdateInterface(false);
			}
			else
			{
				this.tilemapSelectionBox.Build();
			}
		}
	}

	/// <summary>
	/// Deselects everything; with updateInterface the fields go back to their starting values.
	/// </summary>
	public void ClearSelections(bool updateInterface)
	{
		foreach (LevelEditorTile selectedTile in this.selectedTiles)
		{
			this.tilemapSelectionBox.ClearTile((int)selectedTile.posX, (int)selectedTile.posY, 0);
		}
		this.selectedTiles.Clear();
		this.tilemapSelectionBox.Build();
		if (updateInterface)
		{
			this.UpdateInterface(true);
		}
	}

	/// <summary>
	/// Space switches between painting and selecting. Back in Draw mode nothing stays selected, so
	/// the fields only set what is painted next.
	/// </summary>
	public void SwitchDrawSelect()
	{
		if (this.mode == "Draw")
		{
			this.mode = "Select";
		}
		else
		{
			this.mode = "Draw";
			this.ClearSelections(false);
		}
	}

	/// <summary>
	/// Delete empties every selected tile (in a level, removes the selected chunks).
	/// </summary>
	public void DeleteSelections()
	{
		List<LevelEditorTile> tilesToDelete = new List<LevelEditorTile>(this.selectedTiles);
		this.ClearSelections(false);
		foreach (LevelEditorTile myTile in tilesToDelete)
		{
			if (this.levelMode)
			{
				this.RemoveChunk(myTile);
			}
			else
			{
				this.EraseTile(myTile);
			}
		}
		this.BuildTileMaps();
		if (this.levelMode)
		{
			this.ClearQuests();
			this.SetQuests();
		}
	}
}
