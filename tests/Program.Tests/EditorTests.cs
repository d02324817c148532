/*
 * Drives the level editor only through its buttons, fields, load-menu rows, mouse and keys. It
 * checks the editor's tile lists, its tilemaps and the .dat files it writes under the persistent
 * data path. The helpers build up the usual path: open the editor, pick a chunk shape, wait for
 * the camera, paint cells by mouse position in world units, and save a chunk with a start
 * elevator. From there the tests switch mode to place or stack that chunk into levels, campaigns
 * and chunk packs. Files are read back with BinaryFormatter, and several tests play the content
 * and then return to the editor.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The level editor, reached from the title menu (New Game > Custom Content > Level Editor), with
/// its buttons, fields, load-menu rows, the mouse and the keys as the player uses them.
/// </summary>
public class EditorTests : GameTest
{
	private LevelEditor editor => this.gc.levelEditor;

	/// <summary>
	/// Saved chunks, levels, campaigns and chunk packs are read back from folders under this path.
	/// </summary>
	private static string DataPath => Application.persistentDataPath;

	// Title menu > New Game > Custom Content > Level Editor, and the frames the editor's run takes to load.
	private void OpenEditor()
	{
		// Thirty frames give the editor's run time to load before a test clicks anything in it.
		Steps("click StartNewGame", "frames 1", "click CustomContentMenuButton", "frames 1", "click LevelEditorButton", "frames 30");
	}

	// Opens the editor and picks a new chunk's shape.
	private void NewChunk(string shapeButton = "Chunk1x1Button")
	{
		OpenEditor();
		Steps("click " + shapeButton);
		SettleCamera();
	}

	// The camera glides to where the editor put the view (the hidden player agent); the frames until it is there.
	private void SettleCamera()
	{
		// The wait lasts at most 200 frames and ends once the camera is within 0.01 units of the
		// agent. Only x and y are compared, because the Vector2 conversion drops z. Mouse
		// positions are turned into screen points through the camera, so clicking before it
		// settles would hit the wrong cell.
		for (int i = 0; i < 200 && Vector2.Distance(Camera.main.transform.position, this.gc.playerAgent.tr.position) > 0.01f; i++)
		{
			Steps("frames 1");
		}
	}

	// The mouse over a world position, as the main camera shows it.
	private static void MouseAt(float x, float y)
	{
		Vector3 screen = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0f));
		// Invariant culture keeps a decimal point in the step's numbers whatever the machine's
		// locale. One frame lets the editor see the new position.
		Steps("mouse " + screen.x.ToString(CultureInfo.InvariantCulture) + " " + screen.y.ToString(CultureInfo.InvariantCulture), "frames 1");
	}

	// A click (or a drag from the first cell to the second) with a mouse button on the grid.
	private static void Drag(int button, float x1, float y1, float x2, float y2)
	{
		// Cell sizes in world units, as the tests use them: a wall or floor tile is 0.64, an
		// object tile 0.32 and a level's chunk slot 10.24. So a coordinate of 0.64 * 3 lands on
		// wall tile 3.
		MouseAt(x1, y1);
		// Button 0 is the left and 1 the right mouse button. A frame after each press and each
		// release lets the editor handle them in order.
		Steps("mousebutton " + button + " down", "frames 1");
		MouseAt(x2, y2);
		Steps("mousebutton " + button + " up", "frames 1");
	}

	// The load menu's row showing that text (or standing for that name) is clicked.
	private static void ClickRow(string text)
	{
		// The first active row whose shown text or button type matches is taken. Its onClick is
		// invoked directly, so the pointer's position plays no part.
		ButtonHelper row = UnityEngine.Object.FindObjectsOfType<ButtonHelper>().FirstOrDefault(r => r.gameObject.activeInHierarchy && (r.myText.text == text || r.scrollingButtonType == text));
		Assert.True(row != null, "no row " + text);
		row.button.onClick.Invoke();
		Steps("frames 1");
	}

	private static List<string> Rows()
	{
		// Returns the texts of every active row in no set order, so callers sort them or test for
		// membership.
		return UnityEngine.Object.FindObjectsOfType<ButtonHelper>().Where(r => r.gameObject.activeInHierarchy).Select(r => r.myText.text).ToList();
	}

	private static T ReadFile<T>(string path)
	{
		using (FileStream file = File.Open(path, FileMode.Open))
		{
			// The cast throws if the file holds a type other than T.
			return (T)new BinaryFormatter().Deserialize(file);
		}
	}

	private LevelEditorTile Tile(List<LevelEditorTile> layer, int x, int y)
	{
		// Single throws unless exactly one tile of the layer sits at that cell.
		return layer.Single(t => t.posX == x && t.posY == y);
	}

	// Saves a 1x1 chunk under that name with the level's start elevator (an Elevator object with
	// extra var 0) and a floor, through the editor's fields, the mouse and the Save prompt.
	private void SaveStartChunk(string name)
	{
		// Dragging from wall tile (0, 0) to (15, 15) floors the whole 16 by 16 chunk. This is why
		// the played runs count 256 DirtFloor tiles.
		Steps("click FloorsTab");
		this.editor.tileNameFloor.text = "DirtFloor";
		Drag(0, 0f, 0f, 0.64f * 15, 0.64f * 15);
		Steps("click ObjectsTab");
		this.editor.tileNameObject.text = "Elevator";
		this.editor.extraVarObject.text = "0";
		// A click at object tile (3, 3) puts the elevator there. In Levels mode it shows at
		// tilemap cell slot * 32 + 3.
		Drag(0, 0.32f * 3, 0.32f * 3, 0.32f * 3, 0.32f * 3);
		this.editor.chunkNameField.text = name;
		// Save opens a yes/no prompt, and only its Yes writes the file.
		Steps("click PressedSave", "frames 1", "click YesNoSelection/YesButton", "frames 1");
	}

	// Switches the editor's mode through its yes/no prompt.
	private void SwitchMode(string modeButton)
	{
		// Switching mode asks for confirmation and moves the view, so the camera is waited on
		// again.
		Steps("click " + modeButton, "frames 1", "click YesNoSelection/YesButton", "frames 1");
		SettleCamera();
	}

	// Levels mode: the chunk file is picked for placing and put in slot (2, 1); the level is saved.
	private void SaveLevelWithChunk(string levelName, string chunkName)
	{
		SwitchMode("LevelsButton");
		Steps("click PressedLoadChunksFile", "frames 1");
		ClickRow(chunkName);
		// The points 10.24 * 2 + 1 and 10.24 + 1 fall one unit inside slot (2, 1).
		Drag(0, 10.24f * 2 + 1f, 10.24f + 1f, 10.24f * 2 + 1f, 10.24f + 1f);
		this.editor.chunkNameField.text = levelName;
		Steps("click PressedSave", "frames 1", "click YesNoSelection/YesButton", "frames 1");
	}

	[Theory]
	[InlineData("Chunk1x1Button", 0, 16, 16)]
	[InlineData("Chunk1x2Button", 5, 16, 32)]
	[InlineData("Chunk2x2Button", 6, 32, 32)]
	public void OpenEditor_ShapePickBuildsTheGrid(string shapeButton, int shape, int width, int height)
	{
		OpenEditor();

		Assert.True(this.gc.levelEditing);
		Assert.True(this.editor.gameObject.activeSelf);
		Assert.True(this.editor.initialSelection.activeSelf);
		// The player agent is hidden while editing, and the camera follows it as the view.
		Assert.False(this.gc.playerAgent.go.activeSelf);

		Steps("click " + shapeButton, "frames 1");

		Assert.False(this.editor.initialSelection.activeSelf);
		// The inline data pairs shapes 0, 5 and 6 with 16x16, 16x32 and 32x32 grids, and the
		// special-type field shows the same number.
		Assert.Equal(shape, this.editor.chunkShape);
		Assert.Equal(shape.ToString(), this.editor.chunkSpecialTypeField.text);
		// For the first case the grid has 16 * 16 = 256 wall tiles and four times as many object
		// tiles, 1024. The last wall tile sits at (15, 15).
		Assert.Equal(width * height, this.editor.wallTiles.Count);
		Assert.Equal(width * height * 4, this.editor.objectTiles.Count);
		Assert.Equal(width - 1, this.editor.wallTiles.Last().posX);
		Assert.Equal(height - 1, this.editor.wallTiles.Last().posY);
	}

	[Fact]
	public void PaintWalls_LeftDragFillsTheBoxAndRightDragEmptiesIt()
	{
		NewChunk();
		this.editor.tileNameWall.text = "Wood";

		// The drag covers wall tiles (0, 0) to (3, 2), so 4 * 3 = 12 are filled, each with the
		// name field's value and a default spawn chance of 100.
		Drag(0, 0f, 0f, 0.64f * 3, 0.64f * 2);

		List<LevelEditorTile> filled = this.editor.wallTiles.Where(t => t.tileFilled).ToList();
		Assert.Equal(12, filled.Count);
		Assert.All(filled, t => Assert.True(t.posX <= 3 && t.posY <= 2 && t.tileName == "Wood" && t.spawnChance == 100));
		// Filling also draws the tile on the wall tilemap, where -1 means an empty cell.
		Assert.NotEqual(-1, this.editor.tilemapWall.GetTile(3, 2, 0));

		// A right drag over (1, 1) to (3, 2) empties 3 * 2 = 6 of them and clears their tilemap
		// cells, leaving 6 filled.
		Drag(1, 0.64f, 0.64f, 0.64f * 3, 0.64f * 2);

		Assert.Equal(6, this.editor.wallTiles.Count(t => t.tileFilled));
		Assert.False(Tile(this.editor.wallTiles, 2, 2).tileFilled);
		Assert.Equal(-1, this.editor.tilemapWall.GetTile(2, 2, 0));
	}

	[Fact]
	public void PlaceObject_PickFromListThenClickPaintsOneCellWithTheFields()
	{
		NewChunk();
		Steps("click ObjectsTab", "click PressedLoadObjects", "frames 1");
		Assert.True(this.editor.loadMenu.activeSelf);
		// The object list opens as the load menu. Picking a row closes it and copies the row's
		// name into the object name field.
		Assert.Contains("Door", Rows());

		ClickRow("Door");

		Assert.False(this.editor.loadMenu.activeSelf);
		Assert.Equal("Door", this.editor.tileNameObject.text);
		this.editor.spawnChanceObject.text = "40";

		// A click without movement paints the single object tile (5, 7) with that name and the 40
		// typed into the spawn chance field.
		Drag(0, 0.32f * 5, 0.32f * 7, 0.32f * 5, 0.32f * 7);

		LevelEditorTile door = this.editor.objectTiles.Single(t => t.tileFilled);
		Assert.Equal(5f, door.posX);
		Assert.Equal(7f, door.posY);
		Assert.Equal("Door", door.tileName);
		Assert.Equal(40, door.spawnChance);
	}

	[Fact]
	public void SelectMode_FieldsAndTickBoxesWriteToTheSelectedTiles()
	{
		NewChunk();
		Steps("click ObjectsTab");
		this.editor.tileNameObject.text = "Crate";
		Drag(0, 0.32f * 2, 0.32f * 2, 0.32f * 2, 0.32f * 2);
		Drag(0, 0.32f * 4, 0.32f * 2, 0.32f * 4, 0.32f * 2);

		// Space switches to Select mode, where a left drag selects cells instead of painting them.
		Steps("key down Space", "frames 1", "key up Space", "frames 1");
		Assert.Equal("Select", this.editor.mode);
		Drag(0, 0.32f * 2, 0.32f * 2, 0.32f * 4, 0.32f * 2);

		// Two crates and the empty cell between: the mixed fields show nothing.
		Assert.Equal(3, this.editor.selectedTiles.Count);
		Assert.Equal("", this.editor.spawnChanceObject.text);
		// Typing into the field and ticking the Important box write to all three selected tiles.
		// The box also sets the field's text to 1.
		this.editor.spawnChanceObject.text = "25";
		this.editor.importantObject.transform.Find("Checkbox").GetComponent<Toggle>().isOn = true;
		Assert.Equal("1", this.editor.importantObject.text);

		// A right click on an empty cell clears the selection. Reselecting one crate then fills
		// the fields back from that tile's values.
		Drag(1, 0.32f * 8, 0.32f * 8, 0.32f * 8, 0.32f * 8);
		Assert.Empty(this.editor.selectedTiles);
		Drag(0, 0.32f * 4, 0.32f * 2, 0.32f * 4, 0.32f * 2);

		LevelEditorTile crate = Tile(this.editor.objectTiles, 4, 2);
		Assert.Equal(new[] { crate }, this.editor.selectedTiles);
		Assert.Equal(25, crate.spawnChance);
		Assert.Equal(1, crate.important);
		Assert.Equal("Crate", this.editor.tileNameObject.text);
		Assert.Equal("25", this.editor.spawnChanceObject.text);
		Assert.True(this.editor.importantObject.transform.Find("Checkbox").GetComponent<Toggle>().isOn);
	}

	[Fact]
	public void LoadMenu_TheSecondOfTheRowsSharingAName_LoadsTheSecondTypedChunk()
	{
		NewChunk();
		foreach (string name in new[] { "Alpha", "Beta" })
		{
			// Each name is typed into the name field and entered with Return before saving, which
			// gives two files.
			Steps("type ChunkName " + name, "key down Return", "frames 1", "key up Return", "click PressedSave", "frames 1", "click YesNoSelection/YesButton", "frames 1");
		}
		// The rows are GameObjects sharing one name, so the step picks the second one by index.
		// That row must load the second chunk saved, while the first chunk's file stays on disk.
		Steps("click PressedLoad", "frames 1", "click LoadMenuRow(Clone) 2", "frames 1", "click YesNoSelection/YesButton", "frames 1");

		Assert.Equal("Beta", this.editor.chunkNameField.text);
		Assert.True(File.Exists(DataPath + "/Chunks/Alpha.dat"));
	}

	[Fact]
	public void LevelSelect_CtrlClickSelectsEveryChunkOfThatNameAndDeleteRemovesThem_ARightClickClearsTheRest()
	{
		NewChunk();
		SaveStartChunk("Start");
		this.editor.chunkNameField.text = "Other";
		Steps("click PressedSave", "frames 1", "click YesNoSelection/YesButton", "frames 1");
		SwitchMode("LevelsButton");
		foreach (string chunk in new[] { "Start", "Other", "Start" })
		{
			Steps("click PressedLoadChunksFile", "frames 1");
			ClickRow(chunk);
			// Every placement fills one more 1x1 slot, so counting the filled slots puts each
			// chunk one slot to the right of the last: slots 0, 1 and 2.
			float x = 10.24f * this.editor.chunkTiles.Count(t => t.tileFilled) + 1f;
			Drag(0, x, 1f, x, 1f);
		}
		Steps("key down Space", "frames 1", "key up Space");

		Steps("key down LeftControl");
		// A Ctrl-click on slot 0 selects every placed chunk with the same name. That is both Start
		// copies at 0:0 and 2:0, but not Other at 1:0.
		Drag(0, 1f, 1f, 1f, 1f);
		Steps("key up LeftControl");

		Assert.Equal(new[] { "0:0", "2:0" }, this.editor.selectedTiles.Select(t => t.posX + ":" + t.posY).OrderBy(p => p).ToArray());
		// Delete empties both slots and drops them from the level's chunk list, leaving only
		// Other.
		Steps("key down Delete", "frames 1", "key up Delete", "frames 1");

		Assert.Empty(this.editor.selectedTiles);
		Assert.Equal(new[] { "Other" }, this.editor.chunkTiles.Where(t => t.tileFilled).Select(t => t.tileName).ToArray());
		Assert.Equal(new[] { "Other" }, this.editor.chunkDataLevelList.Select(c => c.chunkName).ToArray());

		// A right click clears the selection and the Level tab shows its defaults.
		Drag(0, 11.24f, 1f, 11.24f, 1f);
		// The point 11.24 falls inside slot 1, so the click selects the remaining chunk.
		Assert.Single(this.editor.selectedTiles);
		Drag(1, 11.24f, 1f, 11.24f, 1f);
		Assert.Empty(this.editor.selectedTiles);
		Assert.Equal("", this.editor.tileNameChunkSelect.text);
		this.NoExceptions();
	}

	[Fact]
	public void SaveChunk_SaveThenYesWritesTheChunkFileWithMergedWalls()
	{
		NewChunk();
		this.editor.tileNameWall.text = "Wood";
		// Wall tiles (2, 3) to (5, 4) make one 4 by 2 block of equal tiles.
		Drag(0, 0.64f * 2, 0.64f * 3, 0.64f * 5, 0.64f * 4);
		Steps("click ObjectsTab");
		this.editor.tileNameObject.text = "Crate";
		Drag(0, 0.32f * 15, 0.32f * 15, 0.32f * 15, 0.32f * 15);
		this.editor.chunkNameField.text = "MyRoom";

		// The prompt names the file it will write before anything is saved.
		Steps("click PressedSave", "frames 1");

		Assert.True(this.editor.yesNoSelection.activeSelf);
		Assert.Contains("MyRoom.dat", this.editor.yesNoSelection.transform.Find("YesNoText").GetComponent<Text>().text);
		Steps("click YesNoSelection/YesButton", "frames 1");

		Assert.False(this.editor.yesNoSelection.activeSelf);
		ChunkData chunk = ReadFile<ChunkData>(DataPath + "/Chunks/MyRoom.dat");
		Assert.Equal("MyRoom", chunk.chunkName);
		Assert.Equal(0, chunk.shape);
		Assert.True(chunk.userCreated);
		SpawnerBasic wall = chunk.spawnerList.Single(s => s.spawnerType == "Wall");
		Assert.Equal("Wood", wall.spawnerName);
		Assert.Equal(4f, wall.myScaleX);
		Assert.Equal(2f, wall.myScaleY);
		// The block is saved as one spawner, scaled 4 by 2 and placed at its centre. That centre
		// is tile 3.5 on both axes, times 64 pixels, less the 1x1 chunk's origin of 480.
		Assert.Equal(3.5f * 64f - 480f, wall.myPosX);
		Assert.Equal(3.5f * 64f - 480f, wall.myPosY);
		SpawnerBasic crate = chunk.spawnerList.Single(s => s.spawnerType == "Object");
		Assert.Equal("Crate", crate.spawnerName);
		Assert.Equal(0f, crate.myPosX);
		// The crate at object tile (15, 15), halfway across the 32 object tiles, is saved at 0, 0.
		Assert.Equal(0f, crate.myPosY);
	}

	[Fact]
	public void LoadChunk_FromTheFileListRestoresTheTiles()
	{
		NewChunk("Chunk1x2Button");
		this.editor.tileNameWall.text = "Steel";
		// On a 1x2 chunk, wall tiles (0, 20) to (2, 20) lie in the upper half, beyond the 16 rows
		// a 1x1 chunk has.
		Drag(0, 0f, 0.64f * 20, 0.64f * 2, 0.64f * 20);
		this.editor.chunkNameField.text = "Tall";
		Steps("click PressedSave", "frames 1", "click YesNoSelection/YesButton", "frames 1");
		// New and Yes return to the shape choice. Picking 1x1 leaves 256 wall tiles and an empty
		// name.
		Steps("click PressedNewButton", "frames 1", "click YesNoSelection/YesButton", "frames 1", "click Chunk1x1Button", "frames 1");
		Assert.Equal(256, this.editor.wallTiles.Count);
		Assert.True(this.editor.chunkNameField.text == "");

		Steps("click PressedLoad", "frames 1");
		Assert.Contains("Tall", Rows());
		ClickRow("Tall");
		Steps("click YesNoSelection/YesButton", "frames 1");

		// Loading takes the shape from the file, giving shape 5 and 16 * 32 = 512 wall tiles
		// again.
		Assert.Equal(5, this.editor.chunkShape);
		Assert.Equal(512, this.editor.wallTiles.Count);
		Assert.Equal("Tall", this.editor.chunkNameField.text);
		Assert.Equal(new[] { "0:20", "1:20", "2:20" }, this.editor.wallTiles.Where(t => t.tileFilled).Select(t => t.posX + ":" + t.posY).ToArray());
		Assert.Equal("Steel", Tile(this.editor.wallTiles, 1, 20).tileName);
	}

	[Fact]
	public void Level_PlaceASavedChunkThenSaveAndLoadTheLevel()
	{
		NewChunk();
		SaveStartChunk("Start");
		SwitchMode("LevelsButton");
		Assert.True(this.editor.levelMode);
		// Levels mode shows 100 chunk slots.
		Assert.Equal(100, this.editor.chunkTiles.Count);

		Steps("click PressedLoadChunksFile", "frames 1");
		ClickRow("Start");
		Assert.Equal("Start", this.editor.tileNameChunk.text);
		Drag(0, 10.24f * 2 + 1f, 10.24f + 1f, 10.24f * 2 + 1f, 10.24f + 1f);

		LevelEditorTile slot = Tile(this.editor.chunkTiles, 2, 1);
		// Placing fills the slot and marks it as the chunk's main tile.
		Assert.True(slot.tileFilled && slot.chunkMainTile);
		Assert.Equal("Start", slot.tileName);
		// The chunk's content is drawn into the level's object tilemap. Slot 2 starts at object
		// cell 2 * 32, and the elevator sat at cell 3 of the chunk.
		Assert.NotEqual(-1, this.editor.tilemapObject.GetTile(2 * 32 + 3, 32 + 3, 0));
		this.editor.chunkNameField.text = "Level1";
		this.editor.levelTitleField.text = "The First";
		Steps("click PressedSave", "frames 1", "click YesNoSelection/YesButton", "frames 1");

		// The level file keeps both the list of chunks it uses and the slot tiles that name them.
		LevelData level = ReadFile<LevelData>(DataPath + "/Levels/Level1.dat");
		Assert.Equal("The First", level.levelTitle);
		Assert.Equal(new[] { "Start" }, level.chunkList.Select(c => c.chunkName).ToArray());
		Assert.Equal("Start", level.chunkTiles.Single(t => t.tileFilled).tileName);

		Steps("click PressedNewButton", "frames 1", "click YesNoSelection/YesButton", "frames 1");
		// New empties every slot, and loading the file must fill slot (2, 1) and redraw its
		// content.
		Assert.DoesNotContain(this.editor.chunkTiles, t => t.tileFilled);
		Steps("click PressedLoad", "frames 1");
		ClickRow("Level1");
		Steps("click YesNoSelection/YesButton", "frames 1");

		Assert.Equal("Level1", this.editor.chunkNameField.text);
		Assert.True(Tile(this.editor.chunkTiles, 2, 1).tileFilled);
		Assert.NotEqual(-1, this.editor.tilemapObject.GetTile(2 * 32 + 3, 32 + 3, 0));
	}

	[Fact]
	public void Campaign_StackASavedLevelThenSaveAndLoadTheCampaign()
	{
		NewChunk();
		SaveStartChunk("Start");
		SaveLevelWithChunk("Level1", "Start");
		SwitchMode("CampaignsButton");
		Assert.True(this.editor.campaignMode);

		Steps("click PressedLoadCampaignStack", "frames 1");
		// Clicking the numbered entry 1: None opens the saved levels. Picking one fills that entry
		// and adds a new empty entry, 2: None.
		ClickRow("1: None");
		Assert.Contains("Level1", Rows());
		ClickRow("Level1");
		Assert.Equal(new[] { "1: Level1", "2: None" }, Rows().OrderBy(r => r).ToArray());
		Steps("click LoadMenuCancelButton", "frames 1");
		this.editor.chunkNameField.text = "Camp1";
		Steps("click PressedSave", "frames 1", "click YesNoSelection/YesButton", "frames 1");

		// Campaigns are saved in a folder of their own name, as chunk packs are below.
		CampaignData campaign = ReadFile<CampaignData>(DataPath + "/Campaigns/Camp1/Camp1.dat");
		Assert.Equal("Level1", campaign.levelNameList[0]);
		Assert.Equal("Level1", campaign.levelList.Single().levelName);

		Steps("click PressedNewButton", "frames 1", "click YesNoSelection/YesButton", "frames 1");
		// A new campaign starts with one None entry.
		Assert.Equal(new[] { "None" }, this.editor.curLevelNameList.ToArray());
		Steps("click PressedLoad", "frames 1");
		ClickRow("Camp1");
		Steps("click YesNoSelection/YesButton", "frames 1");
		Assert.Equal("Camp1", this.editor.chunkNameField.text);
		Assert.Equal("Level1", this.editor.curLevelNameList[0]);
	}

	[Fact]
	public void ChunkPack_TickSavedChunksThenSaveAndLoadThePack()
	{
		NewChunk();
		SaveStartChunk("Start");
		SwitchMode("ChunkPacksButton");
		Assert.True(this.editor.chunkPacksMode);

		Steps("click PressedLoadChunkPackChunks", "frames 1");
		// Picking a row in the chunk pack list adds that chunk to the pack being edited.
		ClickRow("Start");
		Steps("click LoadMenuCancelButton", "frames 1");
		Assert.Equal("Start", this.editor.curChunkPackList.Single().chunkName);
		this.editor.chunkNameField.text = "Pack1";
		Steps("click PressedSave", "frames 1", "click YesNoSelection/YesButton", "frames 1");

		ChunkPackData pack = ReadFile<ChunkPackData>(DataPath + "/ChunkPacks/Pack1/Pack1.dat");
		Assert.Equal("Pack1", pack.chunkPackName);
		Assert.Equal("Start", pack.chunkList.Single().chunkName);

		Steps("click PressedNewButton", "frames 1", "click YesNoSelection/YesButton", "frames 1");
		Assert.Empty(this.editor.curChunkPackList);
		Steps("click PressedLoad", "frames 1");
		ClickRow("Pack1");
		Steps("click YesNoSelection/YesButton", "frames 1");
		Assert.Equal("Pack1", this.editor.chunkNameField.text);
		Assert.Equal("Start", this.editor.curChunkPackList.Single().chunkName);
	}

	[Fact]
	public void PlayChunk_TestRunBuildsTheFloorFromTheChunkAndReturnsToTheEditor()
	{
		NewChunk();
		this.editor.tileNameWall.text = "Wood";
		Drag(0, 0.64f * 2, 0.64f * 3, 0.64f * 5, 0.64f * 4);
		SaveStartChunk("Start");

		// Play builds a floor from the saved chunk, and sixty frames cover the load.
		Steps("click PressedPlayButton", "frames 60");

		Assert.False(this.gc.levelEditing);
		Assert.True(this.gc.wasLevelEditingChunk);
		Assert.Equal("Start", this.gc.staticChunk);
		Assert.False(this.editor.gameObject.activeSelf);
		Assert.True(this.gc.loadCompleteReally);
		Assert.True(this.gc.playerAgent.go.activeSelf);
		Assert.NotNull(this.gc.chunksNest.transform.Find("ChunkStatic"));
		TileData[,] level = this.gc.tileInfo.tileArray;
		// The level's tile array is flattened to check which tiles the chunk's walls and floor
		// set.
		List<TileData> tiles = level.Cast<TileData>().ToList();
		// The chunk sits unturned with its tile (0, 0) on level tile (18, 11).
		Assert.Equal(new[] { "20:14", "20:15", "21:14", "21:15", "22:14", "22:15", "23:14", "23:15" }, tiles.Where(t => t.wallMaterial == wallMaterialType.Wood).Select(t => t.posX + ":" + t.posY).OrderBy(p => p).ToArray());
		Assert.Equal(256, tiles.Count(t => t.floorMaterial == floorMaterialType.DirtFloor));

		// The pause menu's Quit, Yes: back to the editor.
		Steps("key down Escape", "frames 1", "key up Escape", "frames 1", "click Quit", "frames 1", "click YesButton", "frames 60");

		// Returning rebuilds the editor with the chunk's eight wall tiles. It also removes the
		// played chunk and empties the loader's temporary chunk list.
		Assert.True(this.gc.levelEditing);
		Assert.True(this.editor.gameObject.activeSelf);
		Assert.False(this.gc.playerAgent.go.activeSelf);
		Assert.Null(this.gc.chunksNest.transform.Find("ChunkStatic"));
		Assert.Empty(this.editor.chunkLoadBasic.chunkListBasicTemp);
		Assert.Equal(8, this.editor.wallTiles.Count(t => t.tileFilled));
	}

	[Fact]
	public void LoadBuiltInChunk_SaveFilesToPrefabListsTheFilesAmongTheGamesChunks()
	{
		NewChunk();
		this.editor.tileNameWall.text = "Glass";
		Drag(0, 0f, 0f, 0.64f, 0f);
		this.editor.chunkNameField.text = "Saved";
		Steps("click PressedSave", "frames 1", "click YesNoSelection/YesButton", "frames 1");

		// This copies the saved chunk into the loader's second list of built-in chunks, which the
		// Load Prefab menu lists.
		this.editor.SaveFilesToPrefab();

		Assert.Equal("Saved", this.editor.chunkLoadBasic.chunkListBasic2.Single().chunkName);
		Steps("click PressedNewButton", "frames 1", "click YesNoSelection/YesButton", "frames 1");
		Steps("click PressedLoadPrefab", "frames 1");
		// Built-in chunks are listed by their type and shape: "<description>_1x1_1" (the game's
		// own room, yard, arena, mayor's office and house, and the saved chunk, which has no description).
		Assert.Equal(new[] { "Arena_1x1_1", "E__1x1_1", "E_MayorHouse_1x1_1", "E_Room_1x1_1", "E_Yard_1x1_1", "MayorOffice_1x1_1" }, Rows().OrderBy(r => r).ToArray());
		// Picking a built-in chunk loads it at once, with no shape choice or yes/no prompt. The
		// glass walls at (0, 0) and (1, 0) come back.
		ClickRow("E__1x1_1");
		Assert.False(this.editor.initialSelection.activeSelf);
		Assert.Equal(new[] { "0:0", "1:0" }, this.editor.wallTiles.Where(t => t.tileFilled).Select(t => t.posX + ":" + t.posY).ToArray());
		Assert.Equal("Glass", Tile(this.editor.wallTiles, 1, 0).tileName);
	}

	[Fact]
	public void SignText_LongDescriptionWritesTheSignsTextToThePlacedSign()
	{
		NewChunk();
		Steps("click ObjectsTab");
		this.editor.tileNameObject.text = "Sign";
		Drag(0, 0.32f * 6, 0.32f * 6, 0.32f * 6, 0.32f * 6);
		Steps("key down Space", "frames 1", "key up Space", "frames 1");
		// Select mode then selects the sign, so the extra-string button edits it.
		Drag(0, 0.32f * 6, 0.32f * 6, 0.32f * 6, 0.32f * 6);

		Steps("click PressedLoadExtraVarStringList", "frames 1");
		Assert.True(this.editor.longDescription.activeSelf);
		this.editor.longDescription.transform.Find("LongDescriptionField").GetComponent<InputField>().text = "Keep out";
		// OK writes the long description into the selected tile's extra string. The field's label
		// then reads HasText instead of the text.
		Steps("click LongDescription/OKButton", "frames 1");

		Assert.False(this.editor.longDescription.activeSelf);
		Assert.Equal("Keep out", Tile(this.editor.objectTiles, 6, 6).extraVarString);
		Assert.Equal("HasText", this.editor.extraVarStringObject.transform.Find("NameText").GetComponent<Text>().text);
	}

	[Fact]
	public void PlayLevel_TestRunBuildsTheLevelFromItsPlacedChunks()
	{
		NewChunk();
		SaveStartChunk("Start");
		SwitchMode("LevelsButton");
		Steps("click PressedLoadChunksFile", "frames 1");
		ClickRow("Start");
		Drag(0, 10.24f * 2 + 1f, 10.24f + 1f, 10.24f * 2 + 1f, 10.24f + 1f);

		// Eighty frames cover building the level from its placed chunk, and the played floor
		// carries that chunk's 256 floor tiles.
		Steps("click PressedPlayButton", "frames 80");

		Assert.True(this.gc.wasLevelEditingLevel);
		Assert.True(this.gc.customLevel);
		Assert.Equal("Start", this.gc.loadLevel.customLevel.chunkList.Single().chunkName);
		Assert.True(this.gc.loadCompleteReally);
		Assert.Equal(256, this.gc.tileInfo.tileArray.Cast<TileData>().Count(t => t.floorMaterial == floorMaterialType.DirtFloor));
	}

	[Fact]
	public void Overlays_EscapeClosesTheTopmostAndKeysScrollAndZoom()
	{
		NewChunk();
		// Saving without a name opens a notification over the help screen. So the first Escape
		// closes only the notification, and the second closes the help screen.
		Steps("click HelpButton", "frames 1");
		Assert.True(this.editor.helpScreen.activeSelf);
		Steps("click PressedSave", "frames 1");
		Assert.True(this.editor.notification.activeSelf);
		Assert.Contains("NeedFileName", this.editor.notificationText.text);

		Steps("key down Escape", "frames 1", "key up Escape", "frames 1");
		Assert.False(this.editor.notification.activeSelf);
		Assert.True(this.editor.helpScreen.activeSelf);
		Steps("key down Escape", "frames 1", "key up Escape", "frames 1");
		Assert.False(this.editor.helpScreen.activeSelf);

		Vector3 start = this.gc.playerAgent.tr.position;
		float zoom = this.gc.cameraScript.zoomLevel;
		// Holding W for five frames moves the hidden agent, and the view with it, upwards. One
		// press of X raises the camera's zoom level by 0.1.
		Steps("key down W", "frames 5", "key up W", "key down X", "frames 1", "key up X", "frames 1");
		Assert.True(this.gc.playerAgent.tr.position.y > start.y);
		Assert.Equal(zoom + 0.1f, this.gc.cameraScript.zoomLevel, 3);
	}

	[Fact]
	public void Workshop_SubmitAChunkPackPublishesItAndRecordsItsItem()
	{
		NewChunk();
		SaveStartChunk("Start");
		SwitchMode("ChunkPacksButton");
		Steps("click PressedLoadChunkPackChunks", "frames 1");
		ClickRow("Start");
		Steps("click LoadMenuCancelButton", "frames 1");
		this.editor.chunkNameField.text = "Pack1";
		Steps("click PressedSave", "frames 1", "click YesNoSelection/YesButton", "frames 1");

		Steps("click WorkshopButton", "frames 1");
		Assert.True(this.editor.workshopSubmission.activeSelf);
		Assert.Contains("/ChunkPacks/Pack1/", this.editor.workshopSubmission.transform.Find("WorkshopContentImage/Text").GetComponent<Text>().text);
		this.editor.workshopSubmission.transform.Find("WorkshopContentName").GetComponent<InputField>().text = "My Pack";
		// Submitting asks for confirmation, and thirty frames let the upload's result come back.
		Steps("click WorkshopSubmission/SubmitButton", "frames 1", "click YesNoSelection/YesButton", "frames 30");

		Assert.Contains("WorkshopSucceed", this.editor.notificationText.text);
		Assert.False(this.editor.workshopSubmission.activeSelf);
		Assert.False(this.editor.submittingWorkshopContent);
		// A successful upload stores the item's id in the editor and in the saved pack file, and
		// the editor keeps the typed name.
		Assert.NotEqual(Steamworks.PublishedFileId_t.Invalid, this.editor.curPublishedFileID);
		ChunkPackData pack = ReadFile<ChunkPackData>(DataPath + "/ChunkPacks/Pack1/Pack1.dat");
		Assert.Equal(this.editor.curPublishedFileID, pack.publishedFileID);
		Assert.Equal("My Pack", this.editor.curPublishedFileName);
	}

	[Fact]
	public void PlayCampaign_TestRunStartsTheCampaignsFirstLevel()
	{
		NewChunk();
		SaveStartChunk("Start");
		SaveLevelWithChunk("Level1", "Start");
		SwitchMode("CampaignsButton");
		Steps("click PressedLoadCampaignStack", "frames 1");
		ClickRow("1: None");
		ClickRow("Level1");
		Steps("click LoadMenuCancelButton", "frames 1");

		Steps("click PressedPlayButton", "frames 80");

		Assert.True(this.gc.wasLevelEditingCampaign);
		Assert.True(this.gc.customCampaign);
		Assert.Equal("Level1", this.gc.loadLevel.customCampaign.levelList.Single().levelName);
		Assert.True(this.gc.loadCompleteReally);
		Assert.Equal(256, this.gc.tileInfo.tileArray.Cast<TileData>().Count(t => t.floorMaterial == floorMaterialType.DirtFloor));
	}

	[Fact]
	public void PlayCampaign_TheEndElevatorFinishesTheLevelAndTheNextLevelFollows()
	{
		NewChunk();
		// The level's end: an Elevator with extra var 1, to the right of the start SaveStartChunk places.
		Steps("click ObjectsTab");
		this.editor.tileNameObject.text = "Elevator";
		this.editor.extraVarObject.text = "1";
		// An Elevator with extra var 1 at wall tile (12, 3) is the level's end.
		Drag(0, 0.64f * 12, 0.64f * 3, 0.64f * 12, 0.64f * 3);
		SaveStartChunk("Start");
		SaveLevelWithChunk("Level1", "Start");
		this.editor.chunkNameField.text = "Level2";
		// Level2 is the same level saved again under another name.
		Steps("click PressedSave", "frames 1", "click YesNoSelection/YesButton", "frames 1");
		SwitchMode("CampaignsButton");
		Steps("click PressedLoadCampaignStack", "frames 1");
		ClickRow("1: None");
		ClickRow("Level1");
		// Filling entry 1 adds entry 2, which takes the second level.
		ClickRow("2: None");
		ClickRow("Level2");
		Steps("click LoadMenuCancelButton", "frames 1", "click PressedPlayButton", "frames 80");

		Agent player = this.gc.playerAgent;
		Elevator start = this.gc.startingPoint.GetComponentInParent<Elevator>();
		Elevator end = this.gc.exitPoint.GetComponentInParent<Elevator>();
		Assert.Equal(0, start.extraVar);
		Assert.Equal(1, end.extraVar);
		// The player starts at the extra var 0 elevator. Moving the player onto the end elevator
		// opens the stats screen.
		Assert.Equal(start.tr.position.x, player.tr.position.x, 2);
		player.tr.position = new Vector3(end.tr.position.x, end.tr.position.y, player.tr.position.z);
		Steps("frames 10");
		Assert.True(this.gc.mainGUI.openedStatsScreen);

		// Submitting the stats screen loads the campaign's second level, and 300 frames cover the
		// load.
		Steps("action 0 UISubmit down", "frames 1", "action 0 UISubmit up", "frames 300");
		Assert.Equal(2, this.gc.sessionDataBig.curLevel);
		Assert.True(this.gc.loadComplete);
		Assert.Equal("Level2", this.gc.loadLevel.customLevel.levelName);
		this.NoExceptions();
	}

	[Theory]
	[InlineData("", "", "NeedFileName")]
	[InlineData("LevelsButton", "Level1", "NeedElevator")]
	[InlineData("CampaignsButton", "Camp1", "NeedCampaignLevel")]
	[InlineData("ChunkPacksButton", "Pack1", "NeedChunk")]
	[InlineData("LevelsButton", "Random", "FileNameCantBeUsed")]
	public void Save_RefusedWithANoticeUntilTheContentCanBeSaved(string modeButton, string name, string notice)
	{
		OpenEditor();
		Steps("click Chunk1x1Button", "frames 1");
		// The first case stays in chunk mode.
		if (modeButton != "")
		{
			SwitchMode(modeButton);
		}
		this.editor.chunkNameField.text = name;

		Steps("click PressedSave", "frames 1");

		Assert.False(this.editor.yesNoSelection.activeSelf);
		Assert.True(this.editor.notification.activeSelf);
		Assert.StartsWith(notice, this.editor.notificationText.text);
		// Each refusal shows its notice instead of the prompt, and no .dat file is written
		// anywhere under the data path.
		Assert.Empty(Directory.GetFiles(DataPath, "*.dat", SearchOption.AllDirectories));
	}

	[Fact]
	public void SavePrompt_WarnsOfAWallOnTheChunksEdge()
	{
		NewChunk();
		this.editor.tileNameWall.text = "Wood";
		// Wall tile (4, 4) is away from the chunk's edge, so the prompt shows no warning. No
		// closes the prompt without saving.
		Drag(0, 0.64f * 4, 0.64f * 4, 0.64f * 4, 0.64f * 4);
		this.editor.chunkNameField.text = "Edge";
		Steps("click PressedSave", "frames 1");
		GameObject warning = this.editor.yesNoSelection.transform.Find("YesNoWarningText").gameObject;
		Assert.False(warning.activeSelf);
		Steps("click YesNoSelection/NoButton", "frames 1");
		Assert.False(File.Exists(DataPath + "/Chunks/Edge.dat"));

		// Tile (15, 4) is on the 1x1 chunk's last column, so the next prompt shows the edge
		// warning.
		Drag(0, 0.64f * 15, 0.64f * 4, 0.64f * 15, 0.64f * 4);
		Steps("click PressedSave", "frames 1");

		Assert.True(warning.activeSelf);
		Assert.Equal("ChunkEdgeWarning", warning.GetComponent<Text>().text);
	}

	[Fact]
	public void SaveChunk_WallsMergeIntoRectanglesOfEqualTiles()
	{
		NewChunk("Chunk2x2Button");
		this.editor.tileNameWall.text = "Wood";
		// Wood on (0, 0) to (2, 2) makes a 3 by 3 block. Steel at (3, 0) touches the block but has
		// a different name.
		Drag(0, 0f, 0f, 0.64f * 2, 0.64f * 2);
		this.editor.tileNameWall.text = "Steel";
		Drag(0, 0.64f * 3, 0f, 0.64f * 3, 0f);
		// A different spawn chance keeps a wall out of its neighbours' rectangle.
		this.editor.tileNameWall.text = "Wood";
		this.editor.spawnChanceWall.text = "50";
		// This wood tile at (1, 3) lies on the block's top edge.
		Drag(0, 0.64f, 0.64f * 3, 0.64f, 0.64f * 3);
		this.editor.chunkNameField.text = "Walls";
		Steps("click PressedSave", "frames 1", "click YesNoSelection/YesButton", "frames 1");

		List<SpawnerBasic> walls = ReadFile<ChunkData>(DataPath + "/Chunks/Walls.dat").spawnerList;

		// Ordinal sorting fixes the order of the three spawners, so the array compares the same on
		// any culture.
		Assert.Equal(new[] { "Steel 1x1 100", "Wood 1x1 50", "Wood 3x3 100" }, walls.Select(w => w.spawnerName + " " + w.myScaleX + "x" + w.myScaleY + " " + w.spawnChance).OrderBy(w => w, StringComparer.Ordinal));
		SpawnerBasic block = walls.Single(w => w.myScaleX == 3f);
		// On a 2x2 chunk the origin is 960 and walls are nudged one pixel.
		Assert.Equal(1f * 64f - 960f - 1f, block.myPosX);
		// The stored leftPos of the block is 0 and its bottomPos is 2.
		Assert.Equal(0, block.leftPos);
		Assert.Equal(2, block.bottomPos);
	}
	[Fact]
	public void Level_QuestMarksItsChunkAndRightClickRemovesTheChunkWithItsContent()
	{
		NewChunk();
		SaveStartChunk("Start");
		SwitchMode("LevelsButton");
		Steps("click PressedLoadChunksFile", "frames 1");
		ClickRow("Start");
		Steps("click PressedLoadQuests", "frames 1");
		// A quest picked before placing goes onto the slot the chunk fills, and a marker box
		// appears for it.
		ClickRow("Kill");
		Drag(0, 10.24f * 4 + 1f, 10.24f * 4 + 1f, 10.24f * 4 + 1f, 10.24f * 4 + 1f);

		Assert.Equal("Kill", Tile(this.editor.chunkTiles, 4, 4).specificQuest);
		GameObject marker = this.editor.questSelectionBoxes.Single();
		Assert.Equal(new Vector3(5f + 4 * 10.2f, 5f + 4 * 10.2f, 0f), marker.transform.position);
		// A level holding the start elevator's chunk can be saved. Once that chunk is removed, it
		// cannot.
		Assert.True(this.editor.CanSaveLevel());

		// The slot's drawn box reaches half a wall tile left of its first tile.
		Drag(1, 10.24f * 4 - 0.2f, 10.24f * 4 + 9.8f, 10.24f * 4 - 0.2f, 10.24f * 4 + 9.8f);

		Assert.DoesNotContain(this.editor.chunkTiles, t => t.tileFilled);
		Assert.Empty(this.editor.questSelectionBoxes);
		Assert.Empty(this.editor.chunkDataLevelList);
		// Removing the chunk also clears its quest, its marker, its entry in the level's chunk
		// list and its drawn content.
		Assert.Equal(-1, this.editor.tilemapObject.GetTile(4 * 32 + 3, 4 * 32 + 3, 0));
		Assert.False(this.editor.CanSaveLevel());
	}

	[Fact]
	public void Level_AChunkThatDoesNotFitIsRefusedAndOneOnTopReplacesTheOld()
	{
		NewChunk("Chunk2x2Button");
		this.editor.chunkNameField.text = "Big";
		Steps("click PressedSave", "frames 1", "click YesNoSelection/YesButton", "frames 1");
		SwitchMode("LevelsButton");
		Steps("click PressedLoadChunksFile", "frames 1");
		ClickRow("Big");
		// Picking a 2x2 chunk in Levels mode sets the placing shape to 6.
		Assert.Equal(6, this.editor.chunkShapelevelMode);

		// Placed with its first slot in column 9, the 2x2 chunk is refused and nothing is filled.
		Drag(0, 10.24f * 9 + 1f, 10.24f * 3 + 1f, 10.24f * 9 + 1f, 10.24f * 3 + 1f);
		Assert.DoesNotContain(this.editor.chunkTiles, t => t.tileFilled);

		Drag(0, 10.24f * 3 + 1f, 10.24f * 3 + 1f, 10.24f * 3 + 1f, 10.24f * 3 + 1f);
		// A chunk placed over part of another replaces it. Only the four slots from (4, 4) to (5,
		// 5) stay filled, with a single main tile.
		Drag(0, 10.24f * 4 + 1f, 10.24f * 4 + 1f, 10.24f * 4 + 1f, 10.24f * 4 + 1f);

		Assert.Equal(new[] { "4:4", "5:4", "4:5", "5:5" }, this.editor.chunkTiles.Where(t => t.tileFilled).Select(t => t.posX + ":" + t.posY).ToArray());
		Assert.Single(this.editor.chunkTiles, t => t.chunkMainTile);
	}

	[Fact]
	public void LoadList_HoverOnAChunkShowsItsPreview()
	{
		NewChunk();
		this.editor.tileNameWall.text = "Wood";
		Drag(0, 0.64f * 7, 0.64f * 7, 0.64f * 7, 0.64f * 7);
		this.editor.chunkNameField.text = "Dot";
		Steps("click PressedSave", "frames 1", "click YesNoSelection/YesButton", "frames 1", "click PressedLoad", "frames 1");

		ButtonHelper row = UnityEngine.Object.FindObjectsOfType<ButtonHelper>().Single(r => r.gameObject.activeInHierarchy);
		// Hovering is called directly on the only active row, with a null event.
		row.OnPointerEnter(null);

		Assert.Equal("Dot", this.editor.detailsTextTitleLoad.text);
		Assert.True(this.editor.chunkPreviewImage.activeSelf);
		tk2dTileMap preview = this.editor.chunkPreviewImage.GetComponentInChildren<tk2dTileMap>();
		// The preview draws the chunk's wall at (7, 7) only.
		Assert.NotEqual(-1, preview.GetTile(7, 7, 0));
		Assert.Equal(-1, preview.GetTile(6, 7, 0));
	}

	[Fact]
	public void Toggles_LightingDifficultyAndOneLayerView()
	{
		NewChunk();
		Assert.Equal("Full", this.gc.lightingType);
		// Each press switches the lighting from Full to Med and back.
		Steps("click PressedLightingButton", "frames 1");
		Assert.Equal("Med", this.gc.lightingType);
		Assert.StartsWith("Lighting: ", this.editor.lightingButtonText.text);
		Steps("click PressedLightingButton", "frames 1");
		Assert.Equal("Full", this.gc.lightingType);

		Assert.Equal(1, this.gc.staticChunkDifficulty);
		// Difficulty steps through 1, 2 and 3, then wraps back to 1.
		Steps("click PressedStaticChunkDifficultyButton", "click PressedStaticChunkDifficultyButton");
		Assert.Equal(3, this.gc.staticChunkDifficulty);
		Steps("click PressedStaticChunkDifficultyButton");
		Assert.Equal(1, this.gc.staticChunkDifficulty);
		Assert.EndsWith(": 1", this.editor.staticChunkDifficultyText.text);

		// Holding Left Shift on the Objects tab hides the wall layer so only objects show.
		// Releasing it brings the wall layer back.
		Steps("click ObjectsTab", "key down LeftShift", "frames 1");
		Assert.True(this.editor.tilemapObjectRenderData.activeSelf);
		Assert.False(this.editor.tilemapWallRenderData.activeSelf);
		Steps("key up LeftShift", "frames 1");
		Assert.True(this.editor.tilemapWallRenderData.activeSelf);
	}
}
