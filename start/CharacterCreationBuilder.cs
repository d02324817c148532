using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The custom character editor of the first player's interface (closed until opened), named and
/// laid out as its code reaches it: the page title and tally, the page arrows and the save, load,
/// clear and cancel buttons, the seven pages (the name fields, the appearance and attribute rows
/// whose arrows and presses go through the menu's dispatcher like the settings rows, and the four
/// scrolled pick lists), the load list, the prompts (their Yes and No go through the menu too) and
/// the notice. Also the scene's "DummyAgent", the character shown in the character list's details
/// and in the editor's preview.
/// </summary>
public static class CharacterCreationBuilder
{
	// The options of each look; the first is a new character's.
	private static readonly string[] colors = { "Pale", "Tan", "Dark", "Brown", "Black", "Blonde", "Red", "Blue", "Green", "Grey" };

	private static readonly string[] hairTypes = { "Hair", "HairLong", "Bald", "RobotPlayerHead", "AssassinMask" };

	private static readonly string[] facialHairTypes = { "None", "Beard", "Mustache" };

	private static readonly string[] bodyTypes = { "Normal", "Shirtless" };

	private static readonly string[] eyesTypes = { "Eyes", "EyesWide", "EyesNarrow" };

	private static readonly string[] startingHeadPieces = { "None", "Hat", "HardHat" };

	public static CharacterCreation Create(Transform mainGUI, MenuGUI menu)
	{
		GameObject root = Build.Obj("CharacterCreation", mainGUI, false);
		CharacterCreation cc = root.AddComponent<CharacterCreation>();
		Transform tr = root.transform;
		cc.menuSelectorText = Build.Label(tr, "MenuSelectorText");
		cc.pointTallyText = Build.Label(tr, "PointTallyText");
		cc.instructionText = Build.Label(tr, "InstructionText");
		Build.Button(tr, "PreviousPageButton").onClick.AddListener(cc.DecreaseMenuSelector);
		Build.Button(tr, "NextPageButton").onClick.AddListener(cc.IncreaseMenuSelector);
		Build.Button(tr, "SaveCharacterButton").onClick.AddListener(cc.PressedSaveButton);
		Build.Button(tr, "LoadCharacterButton").onClick.AddListener(cc.PressedLoadButton);
		Build.Button(tr, "WorkshopSubmitButton").onClick.AddListener(cc.PressedWorkshopSubmitButton);
		Build.Button(tr, "CancelCharacterButton").onClick.AddListener(cc.PressedCancelButton);
		cc.clearCharacterButton = Build.Button(tr, "ClearCharacterButton");
		cc.clearCharacterButton.onClick.AddListener(cc.PressedClearCharacterButton);
		cc.sortByButton = Build.Button(tr, "SortByButton");
		cc.sortByText = Build.Label(tr, "SortByText");
		cc.solidObjectButton = Sprite.Create(new Texture2D(64, 64), new Rect(0f, 0f, 64f, 64f), new Vector2(0.5f, 0.5f), 100f);
		cc.solidObjectButton.name = "SolidObjectButton";

		// Basic details: the name and description fields (leaving either stores both).
		cc.basicDetails = Build.Obj("BasicDetails", tr, false);
		cc.characterNameField = Field(cc.basicDetails.transform, "CharacterName", cc);
		cc.descriptionField = Field(cc.basicDetails.transform, "CharacterDescription", cc);
		cc.curSelectedBasicDetails = cc.characterNameField;

		// Appearance: a row per look with its value, and Randomize.
		cc.appearance = Build.Obj("Appearance", tr, false);
		Transform appearance = cc.appearance.transform;
		cc.bodyTypeText = Row(appearance, "BodyType", menu, out Button first);
		cc.curSelectedAppearance = first;
		cc.bodyColorText = Row(appearance, "BodyColor", menu, out _);
		cc.hairTypeText = Row(appearance, "HairType", menu, out _);
		cc.hairColorText = Row(appearance, "HairColor", menu, out _);
		cc.facialHairText = Row(appearance, "FacialHair", menu, out _);
		cc.skinColorText = Row(appearance, "SkinColor", menu, out _);
		cc.legsColorText = Row(appearance, "LegsColor", menu, out _);
		cc.eyesTypeText = Row(appearance, "EyesType", menu, out _);
		cc.eyesColorText = Row(appearance, "EyesColor", menu, out _);
		cc.startingHeadPieceText = Row(appearance, "StartingHeadPiece", menu, out _);
		MenuButton(appearance, "Randomize", menu);
		cc.bodyTypes.AddRange(bodyTypes);
		cc.bodyColors.AddRange(colors);
		cc.hairTypes.AddRange(hairTypes);
		cc.hairColors.AddRange(colors);
		cc.facialHairTypes.AddRange(facialHairTypes);
		cc.skinColors.AddRange(new string[] { "Pale", "Tan", "Dark" });
		cc.legsColors.AddRange(colors);
		cc.eyesTypes.AddRange(eyesTypes);
		cc.eyesColors.AddRange(colors);
		cc.startingHeadPieces.AddRange(startingHeadPieces);

		// Attributes: a row per stat with its level, and the hint pane.
		cc.attributesMenu = Build.Obj("Attributes", tr, false);
		Transform attributes = cc.attributesMenu.transform;
		cc.enduranceTextAmount = Row(attributes, "Endurance", menu, out first);
		cc.curSelectedAttributes = first;
		cc.speedTextAmount = Row(attributes, "Speed", menu, out _);
		cc.strengthTextAmount = Row(attributes, "Strength", menu, out _);
		cc.accuracyTextAmount = Row(attributes, "Accuracy", menu, out _);
		cc.detailsTitleAttributes = Build.Label(attributes, "DetailsTitle");
		cc.detailsTextAttributes = Build.Label(attributes, "DetailsText");

		// The pick lists.
		cc.abilitiesMenu = ListPage(tr, "Abilities", "Abilities", out cc.scrollerControllerAbilities, out cc.scrollBarAbilities, out cc.detailsTitleAbilities, out cc.detailsTextAbilities, out cc.detailsImageAbilities);
		cc.traitsMenu = ListPage(tr, "Traits", "Traits", out cc.scrollerControllerTraits, out cc.scrollBarTraits, out cc.detailsTitleTraits, out cc.detailsTextTraits, out cc.detailsImageTraits);
		cc.itemsMenu = ListPage(tr, "Items", "Items", out cc.scrollerControllerItems, out cc.scrollBarItems, out cc.detailsTitleItems, out cc.detailsTextItems, out cc.detailsImageItems);
		cc.bigQuestsMenu = ListPage(tr, "BigQuests", "BigQuest", out cc.scrollerControllerBigQuests, out cc.scrollBarBigQuests, out cc.detailsTitleBigQuests, out cc.detailsTextBigQuests, out cc.detailsImageBigQuests);
		cc.loadMenu = ListPage(tr, "LoadMenu", "Load", out cc.scrollerControllerLoad, out cc.scrollBarLoad, out cc.detailsTitleLoad, out cc.detailsTextLoad, out _);
		Build.Button(cc.loadMenu.transform, "DeleteCharacterButton").onClick.AddListener(cc.PressedDeleteButton);
		Build.Button(cc.loadMenu.transform, "CloseLoadButton").onClick.AddListener(cc.CloseLoadMenu);

		// The prompts and the notice.
		cc.savePrompt = Prompt(tr, "SavePrompt", menu);
		cc.deletePrompt = Prompt(tr, "DeletePrompt", menu);
		cc.clearCharacterPrompt = Prompt(tr, "ClearCharacterPrompt", menu);
		cc.cancelPrompt = Prompt(tr, "CancelPrompt", menu);
		cc.workshopSubmitPrompt = Prompt(tr, "WorkshopSubmitPrompt", menu);
		cc.notification = Build.Obj("Notification", tr, false);
		cc.notificationText = Build.Label(cc.notification.transform, "NotificationText");
		MenuButton(cc.notification.transform, "OKButton", menu);

		// The character the details and the preview show (it takes part in nothing else).
		GameObject dummy = (GameObject)Object.Instantiate(Prefabs.agent, mainGUI.parent);
		dummy.name = "DummyAgent";
		cc.slotAgent = dummy.GetComponent<Agent>();
		// Its special ability is shown as a player's (StatusEffects.GiveSpecialAbility reads its interface).
		cc.slotAgent.isDummy = true;
		cc.slotAgent.mainGUI = mainGUI.GetComponent<MainGUI>();
		return cc;
	}

	private static InputField Field(Transform parent, string name, CharacterCreation cc)
	{
		InputField field = Build.Child<InputField>(parent, name);
		field.textComponent = Build.Label(field.transform, "Text");
		field.placeholder = Build.Label(field.transform, "Placeholder");
		field.onEndEdit.AddListener(text => cc.SetBasicDetails());
		return field;
	}

	/// <summary>
	/// A row whose arrows step its value through the menu (SelectLeft/SelectRight on the row) and
	/// whose "Text2" shows the value.
	/// </summary>
	private static Text Row(Transform parent, string name, MenuGUI menu, out Button row)
	{
		Button button = MenuButton(parent, name, menu);
		Arrow(button, "Decrease", menu, () => menu.SelectLeft());
		Arrow(button, "Increase", menu, () => menu.SelectRight());
		row = button;
		return Build.Label(button.transform, "Text2");
	}

	/// <summary>
	/// A button pressed through the menu's dispatcher (SelectButton on its name).
	/// </summary>
	private static Button MenuButton(Transform parent, string name, MenuGUI menu)
	{
		Button button = Build.Button(parent, name);
		button.gameObject.AddComponent<MenuButtonHelper>();
		button.onClick.AddListener(() =>
		{
			menu.curSelected = button;
			menu.SelectButton();
		});
		return button;
	}

	private static void Arrow(Button row, string name, MenuGUI menu, System.Action change)
	{
		Button arrow = Build.Child<Button>(row.transform, name);
		arrow.onClick.AddListener(() =>
		{
			menu.curSelected = row;
			change();
		});
	}

	/// <summary>
	/// A list page: its scroller (the controller sits right under the page, the page under the
	/// editor), scroll bar and details pane. It is on in the scene, so its controller wakes with
	/// the editor; opening the editor shows only the first page.
	/// </summary>
	private static GameObject ListPage(Transform tr, string name, string menuType, out ScrollerController controller, out Scrollbar scrollBar, out Text detailsTitle, out Text detailsText, out Image detailsImage)
	{
		GameObject page = Build.Obj(name, tr);
		GameObject scrollView = Build.Obj("ScrollView", page.transform);
		controller = ScrollingLists.Controller(page.transform, scrollView, menuType);
		scrollBar = Build.Child<Scrollbar>(page.transform, "Scrollbar");
		detailsTitle = Build.Label(page.transform, "DetailsTitle");
		detailsText = Build.Label(page.transform, "DetailsText");
		detailsImage = Build.Child<Image>(page.transform, "DetailsImage");
		return page;
	}

	private static Transform Prompt(Transform tr, string name, MenuGUI menu)
	{
		GameObject prompt = Build.Obj(name, tr, false);
		Build.Label(prompt.transform, "Text");
		MenuButton(prompt.transform, "YesButton", menu);
		MenuButton(prompt.transform, "NoButton", menu);
		return prompt.transform;
	}
}
