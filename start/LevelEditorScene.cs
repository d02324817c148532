using System;
using System.Reflection;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The level editor's interface, as its scene holds it: under the LevelEditor object, every tile
/// and file field (an InputField named after the field, with its "NameText" label, and a
/// "Checkbox" toggle on the tick-box fields) whose change runs its setter; the load menu with its
/// list rows, the dialogs and overlays with the children the editor finds by name, the editor's
/// tile maps and sprite collections, the selection boxes, and a button for each of its handlers.
/// Also the camera and GUI parts the editor reads.
/// </summary>
public static class LevelEditorScene
{
	private static LevelEditor editor;

	public static void Create(GameController gc)
	{
		editor = gc.levelEditor;
		Transform tr = editor.transform;
		Fields(Build.Obj("Fields", tr).transform);
		LoadMenu(tr);
		Dialogs(tr);
		TileMaps(Build.Obj("EditorTileMaps", tr).transform);
		Handlers(Build.Obj("Buttons", tr).transform);

		// The editor's world overlays: the hover boxes and the drag rectangles.
		editor.chunkSelectionBox = Build.Child<SpriteRenderer>(tr, "ChunkSelectionBox", false).gameObject;
		editor.chunkSelectionBox2 = Build.Child<SpriteRenderer>(tr, "ChunkSelectionBox2", false).gameObject;
		editor.squareSelect = Build.Child<RectTransform>(tr, "SquareSelect", false);
		editor.squareSelect2 = Build.Child<RectTransform>(tr, "SquareSelect2", false);
		editor.questSelectionBox = EngineHost.CreatePrefab("QuestSelectionBox");
		editor.questSelectionBox.AddComponent<SpriteRenderer>();

		// What the editor reads on the camera and the player's GUI.
		gc.cameraScript.actualCamera = gc.cameraScript.gameObject.AddComponent<tk2dCamera>();
		gc.cameraScript.lightingSystem = Build.Child<Light>(gc.cameraScript.transform, "LightingSystem");
		gc.nonClickableGUI.gameObject.AddComponent<CanvasGroup>();
	}

	// The tick-box fields and the name their toggle hands CheckedCheckbox.
	private static readonly string[,] checkboxes = new string[,]
	{
		{ "extraVarWall", "ExtraVarWall" }, { "importantAgent", "ImportantAgent" }, { "importantObject", "ImportantObject" },
		{ "onlyMedLight", "OnlyMedLight" }, { "onlyFullLight", "OnlyFullLight" }, { "rotationChunk", "Rotation" },
		{ "directionXChunk", "DirectionX" }, { "directionYChunk", "DirectionY" }
	};

	/// <summary>
	/// Every field and the setter its change runs (the text set by a list pick or a tick reaches
	/// the selected tiles this way).
	/// </summary>
	private static void Fields(Transform parent)
	{
		LevelEditor e = editor;
		Field(parent, "tileNameWall", e.SetTileName);
		Field(parent, "spawnChanceWall", e.SetSpawnChance);
		Field(parent, "ownedByIDWall", e.SetOwnedByID);
		Field(parent, "extraVarWall", e.SetExtraVar);
		Field(parent, "multipleInChunkWall", e.SetMultipleInChunk);
		Field(parent, "tileNameFloor", e.SetTileName);
		Field(parent, "spawnChanceFloor", e.SetSpawnChance);
		Field(parent, "ownedByIDFloor", e.SetOwnedByID);
		Field(parent, "extraVarFloor", e.SetExtraVar);
		Field(parent, "multipleInChunkFloor", e.SetMultipleInChunk);
		Field(parent, "prisonFloor", e.SetPrison);
		Field(parent, "layerFloor", e.SetFloorLayer);
		Field(parent, "directionFloor", e.SetDirection);
		Field(parent, "tileNameObject", e.SetTileName);
		Field(parent, "spawnChanceObject", e.SetSpawnChance);
		Field(parent, "importantObject", e.SetImportant);
		Field(parent, "ownedByIDObject", e.SetOwnedByID);
		Field(parent, "extraVarObject", e.SetExtraVar);
		Field(parent, "extraVarStringObject", e.SetExtraVarString);
		Field(parent, "extraVarString2Object", e.SetExtraVarString2);
		Field(parent, "extraVarString3Object", e.SetExtraVarString3);
		Field(parent, "oneOfEachSceneObject", e.SetOneOfEachScene);
		Field(parent, "directionObject", e.SetDirection);
		Field(parent, "tileNameAgent", e.SetTileName);
		Field(parent, "spawnChanceAgent", e.SetSpawnChance);
		Field(parent, "spawnChance2Agent", e.SetSpawnChance2);
		Field(parent, "spawnChance3Agent", e.SetSpawnChance3);
		Field(parent, "importantAgent", e.SetImportant);
		Field(parent, "ownerIDAgent", e.SetOwnerID);
		Field(parent, "extraVarAgent", e.SetExtraVar);
		Field(parent, "extraVarStringAgent", e.SetExtraVarString);
		Field(parent, "extraVarString2Agent", e.SetExtraVarString2);
		Field(parent, "extraVarString3Agent", e.SetExtraVarString3);
		Field(parent, "extraVarString4Agent", e.SetExtraVarString4);
		Field(parent, "defaultGoalAgent", e.SetDefaultGoal);
		Field(parent, "protectsPropertyAgent", e.SetProtectsProperty);
		Field(parent, "patrolNumAgent", e.SetPatrolNum);
		Field(parent, "directionAgent", e.SetDirection);
		Field(parent, "scenarioChoiceAgent", e.SetScenarioChoice);
		Field(parent, "scenarioChunkAgent", e.SetScenarioChunk);
		Field(parent, "tileNameLight", e.SetTileName);
		Field(parent, "spawnChanceLight", e.SetSpawnChance);
		Field(parent, "lightSizeLight", e.SetLightSize);
		Field(parent, "lightSizeMedXLight", e.SetLightSizeMedX);
		Field(parent, "lightSizeMedYLight", e.SetLightSizeMedY);
		Field(parent, "onlyFullLight", e.SetOnlyFull);
		Field(parent, "onlyMedLight", e.SetOnlyMed);
		Field(parent, "tileNamePatrolPoint", e.SetTileName);
		Field(parent, "spawnChancePatrolPoint", e.SetSpawnChance);
		Field(parent, "patrolNumPatrolPoint", e.SetPatrolNum);
		Field(parent, "pointNumPatrolPoint", e.SetPointNum);
		Field(parent, "tileNameItem", e.SetTileName);
		Field(parent, "spawnChanceItem", e.SetSpawnChance);
		Field(parent, "ownedByIDItem", e.SetOwnedByID);
		Field(parent, "objectCountItem", e.SetObjectCountNum);
		Field(parent, "tileNameChunk", null);
		Field(parent, "tileNameChunkSelect", e.SetTileName);
		Field(parent, "rotationChunk", e.SetRotation);
		Field(parent, "directionXChunk", e.SetDirectionX);
		Field(parent, "directionYChunk", e.SetDirectionY);
		Field(parent, "specificQuestChunk", e.SetQuest);
		Field(parent, "chunkNameField", e.SetChunkName);
		Field(parent, "levelTitleField", e.SetLevelTitle);
		Field(parent, "chunkDescriptionField", e.SetChunkDescription);
		Field(parent, "chunkSpecialTypeField", null);
	}

	/// <summary>
	/// A field object named after the editor's field ("tileNameWall" is "TileNameWall",
	/// "chunkNameField" is "ChunkName"), with its label and, on tick-box fields, the toggle.
	/// </summary>
	private static void Field(Transform parent, string fieldName, UnityAction setter)
	{
		string objectName = Build.Capitalize(fieldName);
		if (objectName.EndsWith("Field"))
		{
			objectName = objectName.Substring(0, objectName.Length - "Field".Length);
		}
		InputField field = Build.Child<InputField>(parent, objectName);
		field.textComponent = Build.Label(field.transform, "Text");
		Build.Label(field.transform, "NameText");
		for (int i = 0; i < checkboxes.GetLength(0); i++)
		{
			if (checkboxes[i, 0] == fieldName)
			{
				Toggle toggle = Build.Child<Toggle>(field.transform, "Checkbox");
				Build.Obj("CheckedBox2", toggle.transform, false);
				string checkboxType = checkboxes[i, 1];
				toggle.onValueChanged.AddListener(isOn => editor.CheckedCheckbox(checkboxType));
			}
		}
		if (setter != null)
		{
			field.onValueChanged.AddListener(text => setter());
		}
		Build.Set(editor, fieldName, field);
	}

	/// <summary>
	/// The load menu: the rows (a scroller fed by the editor's buttonsDataLoad), the details panel
	/// with the chunk preview, the instructions and the extra and cancel buttons.
	/// </summary>
	private static void LoadMenu(Transform parent)
	{
		GameObject loadMenu = Build.Obj("LoadMenu", parent, false);
		editor.loadMenu = loadMenu;
		Transform tr = loadMenu.transform;
		GameObject scrollView = Build.Obj("ScrollView", tr);
		GameObject content = Build.Obj("Content", scrollView.transform);
		content.AddComponent<RectTransform>();
		editor.contentLoad = content;
		EnhancedScroller scroller = content.AddComponent<EnhancedScroller>();
		ScrollerController controller = Build.Child<ScrollerController>(scrollView.transform, "ScrollerController");
		controller.menuType = "LevelEditorLoad";
		controller.myScroller = scroller;
		controller.scrollingMenuButtonPrefab = ScrollingLists.RowPrefab("LoadMenuRow");
		editor.scrollerControllerLoad = controller;
		editor.scrollBarLoad = Build.Child<Scrollbar>(tr, "ScrollbarLoad");
		Transform details = Build.Obj("Details", tr).transform;
		editor.detailsTextTitleLoad = Build.Label(details, "DetailsTitle");
		editor.detailsTextDescriptionLoad = Build.Label(details, "DetailsDescription");
		editor.detailsTextImageLoad = Build.Child<Image>(details, "DetailsImage");
		editor.detailsTextImageColor = Build.Child<Image>(details, "DetailsImageColor");
		editor.chunkPreviewImage = Build.Obj("ChunkPreviewImage", details, false);
		Build.Child<tk2dTileMap>(editor.chunkPreviewImage.transform, "PreviewMap");
		editor.loadInstructions = Build.Label(tr, "LoadInstructions");
		Button extra = Build.Button(tr, "LoadMenuExtraButton");
		extra.onClick.AddListener(editor.PressedExtraLoad);
		editor.loadMenuExtraButton = extra.gameObject;
		Button cancel = Build.Button(tr, "LoadMenuCancelButton");
		cancel.onClick.AddListener(editor.PressedCancelLoad);
		editor.loadMenuCancelButton = cancel.gameObject;
	}

	/// <summary>
	/// The dialogs and overlays, inactive until opened, each with the children found by name.
	/// </summary>
	private static void Dialogs(Transform parent)
	{
		GameObject yesNo = Build.Obj("YesNoSelection", parent, false);
		editor.yesNoSelection = yesNo;
		Build.Label(yesNo.transform, "YesNoText");
		Build.Label(yesNo.transform, "YesNoWarningText");
		Build.Button(yesNo.transform, "YesButton").onClick.AddListener(editor.PressedYesButton);
		Build.Button(yesNo.transform, "NoButton").onClick.AddListener(editor.PressedNoButton);

		// The shape of a new chunk: 1 x 1, 1 x 2 or 2 x 2.
		GameObject initial = Build.Obj("InitialSelection", parent, false);
		editor.initialSelection = initial;
		Build.Button(initial.transform, "Chunk1x1Button").onClick.AddListener(() => editor.PressedInitialSelectionOKButton("0"));
		Build.Button(initial.transform, "Chunk1x2Button").onClick.AddListener(() => editor.PressedInitialSelectionOKButton("5"));
		Build.Button(initial.transform, "Chunk2x2Button").onClick.AddListener(() => editor.PressedInitialSelectionOKButton("6"));

		GameObject notification = Build.Obj("Notification", parent, false);
		editor.notification = notification;
		editor.notificationText = Build.Label(notification.transform, "NotificationText");
		Build.Button(notification.transform, "OKButton").onClick.AddListener(editor.PressedNotificationOK);

		GameObject help = Build.Obj("HelpScreen", parent, false);
		editor.helpScreen = help;
		editor.helpScreenText = Build.Label(help.transform, "HelpScreenText");
		editor.scrollBarHelp = Build.Child<Scrollbar>(help.transform, "ScrollbarHelp");
		Build.Button(help.transform, "CloseButton").onClick.AddListener(editor.CloseHelpScreen);

		GameObject longDescription = Build.Obj("LongDescription", parent, false);
		editor.longDescription = longDescription;
		Build.Child<InputField>(longDescription.transform, "LongDescriptionField");
		Build.Button(longDescription.transform, "OKButton").onClick.AddListener(editor.PressedLongDescriptionOK);
		Build.Button(longDescription.transform, "CancelButton").onClick.AddListener(editor.CloseLongDescription);

		GameObject workshop = Build.Obj("WorkshopSubmission", parent, false);
		editor.workshopSubmission = workshop;
		Build.Child<Toggle>(Build.Obj("WorkshopPublishAsNew", workshop.transform).transform, "Checkbox");
		Build.Child<InputField>(workshop.transform, "WorkshopContentName");
		Build.Child<InputField>(workshop.transform, "WorkshopContentDescription");
		Build.Label(Build.Obj("WorkshopContentImage", workshop.transform).transform, "Text");
		Build.Button(workshop.transform, "SubmitButton").onClick.AddListener(editor.PressSubmitWorkshopContent);
		Build.Button(workshop.transform, "TosButton").onClick.AddListener(editor.PressSubmitWorkshopTosButton);
		Build.Button(workshop.transform, "CloseButton").onClick.AddListener(editor.CloseWorkshopSubmission);
		editor.workshopSubmissionOverlay = Build.Obj("WorkshopSubmissionOverlay", workshop.transform, false);

		editor.extraBackground = Build.Obj("ExtraBackground", parent, false);
		editor.loadingBlocker = Build.Obj("LoadingBlocker", parent, false);
	}

	/// <summary>
	/// The maps each layer is drawn on (with the render object the test run hides), the selection
	/// map, and the sprite collections the tiles look their pictures up in.
	/// </summary>
	private static void TileMaps(Transform parent)
	{
		foreach (string layer in new string[] { "Wall", "Floor", "Floor2", "Floor3", "Object", "Agent", "Light", "PatrolPoint", "Item", "SelectionBox" })
		{
			tk2dTileMap map = Build.Child<tk2dTileMap>(parent, "Tilemap" + layer);
			Build.Set(editor, "tilemap" + layer, map);
			Build.Set(editor, "tilemap" + layer + "RenderData", Build.Obj("Tilemap" + layer + "RenderData", map.transform));
		}
		editor.tilemapBackgroundRenderData = Build.Obj("TilemapBackgroundRenderData", parent);
		editor.tilemapDividerRenderData = Build.Obj("TilemapDividerRenderData", parent);
		foreach (string collection in new string[] { "Walls", "Floors", "Objects", "Agents", "Items" })
		{
			Build.Set(editor, "spriteCollection" + collection, Build.Child<tk2dSpriteCollectionData>(parent, "SpriteCollection" + collection));
		}
		editor.chunkPreviewImageEditor = Build.Obj("ChunkPreviewImageEditor", parent);
		Build.Child<tk2dTileMap>(editor.chunkPreviewImageEditor.transform, "PreviewMap");
	}

	/// <summary>
	/// A button for each of the editor's parameterless Pressed handlers not in a dialog (named after
	/// it: "PressedSave", "PressedLoadObjects" ...), the tabs and floor layers, the lighting and
	/// difficulty buttons with their labels, the help screen and the Workshop form.
	/// </summary>
	private static void Handlers(Transform parent)
	{
		// The dialogs' own buttons are made with them; a mode is switched through its yes/no prompt.
		string[] dialogHandlers = new string[] { "PressedYesButton", "PressedNoButton", "PressedCancelLoad", "PressedExtraLoad", "PressedNotificationOK", "PressedLongDescriptionOK", "PressedSave2", "PressedChunksButton2", "PressedLevelsButton2", "PressedCampaignsButton2", "PressedChunkPacksButton2" };
		foreach (MethodInfo method in typeof(LevelEditor).GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
		{
			if (!method.Name.StartsWith("Pressed") || method.GetParameters().Length != 0 || method.ReturnType != typeof(void) || Array.IndexOf(dialogHandlers, method.Name) >= 0)
			{
				continue;
			}
			UnityAction handler = (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), editor, method);
			Build.Button(parent, method.Name).onClick.AddListener(handler);
		}
		foreach (string editorMode in new string[] { "Chunks", "Levels", "Campaigns", "ChunkPacks" })
		{
			Build.Button(parent, editorMode + "Button").onClick.AddListener(() => editor.OpenYesNoSelection(editorMode));
		}
		foreach (string tab in new string[] { "Walls", "Floors", "Objects", "Agents", "Lights", "PatrolPoints", "Items", "Level" })
		{
			Build.Button(parent, tab + "Tab").onClick.AddListener(() => editor.PressedInterfaceButton(tab));
		}
		foreach (string layer in new string[] { "Floors", "Floors2", "Floors3" })
		{
			Build.Button(parent, layer + "Layer").onClick.AddListener(() => editor.PressedFloorLayerButton(layer));
		}
		Build.Button(parent, "HelpButton").onClick.AddListener(() => editor.OpenHelpScreen(editor.currentInterface));
		Build.Button(parent, "WorkshopButton").onClick.AddListener(editor.OpenWorkshopSubmission);
		editor.lightingButtonText = parent.Find("PressedLightingButton/Text").GetComponent<Text>();
		editor.staticChunkDifficultyText = parent.Find("PressedStaticChunkDifficultyButton/Text").GetComponent<Text>();
	}
}
