using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One local player's interface: the MainGUI with the bars and the panels it opens (inventory,
/// quest sheet, stats screen, the two scrolling menus, the character screens), the
/// WorldSpaceGUI with its nests, and the NonClickableGUI.
/// </summary>
public static class PlayerInterface
{
	public static void Create(GameController gc, Transform canvas, int playerNum, string suffix)
	{
		MainGUI mainGUI = Build.Child<MainGUI>(canvas, "MainGUI" + suffix);
		mainGUI.menuGUI = gc.menuGUI;
		Transform tr = mainGUI.transform;
		mainGUI.arcadeGUIScript = Build.Child<ArcadeGUI>(tr, "ArcadeGUI");
		mainGUI.arcadeGUIScript.pressStartHolder = Build.Obj("PressStartHolder", mainGUI.arcadeGUIScript.transform).transform;
		Build.Obj("PressStart", tr, false);
		mainGUI.questNotification = gc.questNotification;
		mainGUI.fader = Fader(tr, "Fader");
		mainGUI.faderReal = mainGUI.fader.AddComponent<Fader>();
		mainGUI.fader2 = Fader(tr, "Fader2");
		mainGUI.toolbar = Build.Obj("Toolbar", tr);
		mainGUI.dialogueBox = Build.Obj("DialogueBox", tr, false);
		Build.Label(mainGUI.dialogueBox.transform, "Text");

		HealthBar healthBar = Build.Child<HealthBar>(tr, "HealthBar");
		healthBar.barTr = Build.Child<Image>(healthBar.transform, "Bar").transform;
		healthBar.healthText = Build.Label(healthBar.transform, "HealthText");
		SkillBar skillBar = Build.Child<SkillBar>(tr, "SkillBar");
		skillBar.dTr = Build.Child<Image>(skillBar.transform, "Fill").transform;
		skillBar.skillBarText = Build.Label(skillBar.transform, "SkillBarText");
		skillBar.skillBarDynamicText = Build.Label(skillBar.transform, "DynamicText");

		// The inventory: its slots (the bag and the toolbar).
		mainGUI.invInterface = Build.Child<InvInterface>(tr, "InvInterface", false);
		mainGUI.invInterface.mainGUI = mainGUI;
		mainGUI.invInterface.cursorText = Build.Label(mainGUI.invInterface.transform, "CursorText");
		for (int i = 0; i < Consts.playerInvSlotsTotal; i++)
		{
			InvSlot slot = Build.Child<InvSlot>(mainGUI.invInterface.transform, "Slot" + (i + 1));
			slot.itemText = Build.Label(slot.transform, "ItemText");
			slot.gameObject.AddComponent<Button>().onClick.AddListener(() => mainGUI.invInterface.PressedSlot(slot));
		}
		// A shop's stock, shown beside the player's slots while buying.
		for (int i = 0; i < Consts.playerInvSlotsTotal; i++)
		{
			InvSlot slot = Build.Child<InvSlot>(mainGUI.invInterface.transform, "ShopSlot" + (i + 1), false);
			slot.slotType = "NPC";
			slot.itemText = Build.Label(slot.transform, "ItemText");
			slot.gameObject.AddComponent<Button>().onClick.AddListener(() => mainGUI.invInterface.PressedSlot(slot));
		}

		// The quest sheet, its four slots (also found by name), each with its quest's title.
		mainGUI.questSheetScript = Build.Child<QuestSheet>(tr, "QuestSheet", false);
		for (int i = 0; i < 4; i++)
		{
			QuestSlot questSlot = Build.Child<QuestSlot>(mainGUI.questSheetScript.transform, "QuestSlot" + (i + 1));
			questSlot.questTitle = Build.Label(questSlot.transform, "QuestTitle");
			mainGUI.questSheetScript.questSlot[i] = questSlot;
		}
		// The big quest's panel, with the parts it finds by name when it starts.
		QuestSlotBig questSlotBig = Build.Child<QuestSlotBig>(mainGUI.questSheetScript.transform, "QuestSlotBig");
		questSlotBig.gameObject.AddComponent<CanvasGroup>();
		Build.Child<Image>(questSlotBig.transform, "QuestBackground");
		Build.Label(questSlotBig.transform, "QuestTitle");
		Build.Label(questSlotBig.transform, "QuestDescription");
		Build.Label(questSlotBig.transform, "OptionalText");
		Build.Child<Image>(questSlotBig.transform, "QuestColorIndicator");
		mainGUI.statsScreenScript = Build.Child<StatsScreen>(tr, "StatsScreen", false);
		mainGUI.statsScreenScript.statsTitle = Build.Label(mainGUI.statsScreenScript.transform, "StatsTitle");
		mainGUI.statsScreenScript.statsText = Build.Label(mainGUI.statsScreenScript.transform, "StatsText");
		mainGUI.scrollingMenuScript = ScrollingMenu(tr, "ScrollingMenu", false);
		mainGUI.scrollingMenuPersonalScript = ScrollingMenu(tr, "ScrollingMenuPersonal", true);
		mainGUI.characterSelectScript = Build.Child<CharacterSelect>(tr, "CharacterSelect", false);
		if (playerNum == 1)
		{
			mainGUI.characterCreationScript = CharacterCreationBuilder.Create(tr, gc.menuGUI);
		}
		mainGUI.setSeedScript = Build.Child<SetSeed>(tr, "SetSeed", false);
		// The seed entry's field: leaving it stores the typed seed.
		SetSeed setSeed = mainGUI.setSeedScript;
		setSeed.setSeedInputField = Build.Child<InputField>(setSeed.transform, "SetSeedInputField");
		setSeed.setSeedInputField.onEndEdit.AddListener(text => setSeed.SeedEntered());
		Build.Set(gc, "mainGUI" + suffix, mainGUI);

		WorldSpaceGUI worldSpaceGUI = Build.Child<WorldSpaceGUI>(canvas, "WorldSpaceGUI" + suffix);
		Transform world = worldSpaceGUI.transform;
		Build.Obj("OperatingBarNest", Build.Obj("Scaler", world).transform);
		worldSpaceGUI.questMarkerTextNest = Build.Obj("QuestMarkerTextNest", world);
		worldSpaceGUI.statusEffectTextNest = Build.Obj("StatusEffectTextNest", world);
		worldSpaceGUI.talkTextNest = Build.Obj("TalkTextNest", world);
		worldSpaceGUI.stateIndicatorNest = Build.Obj("StateIndicatorNest", world);
		worldSpaceGUI.objectNameDisplay = Build.Obj("ObjectNameDisplay", world, false);
		worldSpaceGUI.objectNameDisplayText = Build.Label(worldSpaceGUI.objectNameDisplay.transform, "ObjectNameDisplayText");
		// An object's action buttons: the nest they are shown in and the button each is copied from.
		worldSpaceGUI.objectButtonsNest = Build.Obj("ObjectButtons", world, false);
		worldSpaceGUI.objectButtonPrefab = Build.Button(Build.Obj("ObjectButtonPrefab", world, false).transform, "ObjectButton");
		worldSpaceGUI.startingInfo = Build.Label(world, "StartingInfo");
		worldSpaceGUI.startingInfo2 = Build.Label(world, "StartingInfo2");
		Build.Set(gc, "worldSpaceGUI" + suffix, worldSpaceGUI);
		Build.Set(gc, "worldSpaceGUIP" + playerNum + "Tr", world);

		NonClickableGUI nonClickableGUI = Build.Child<NonClickableGUI>(canvas, "NonClickableGUI" + suffix);
		Build.Set(gc, "nonClickableGUI" + suffix, nonClickableGUI);
	}

	/// <summary>
	/// A full-screen fade: its animation, alpha and colour.
	/// </summary>
	private static GameObject Fader(Transform parent, string name)
	{
		GameObject fader = Build.Obj(name, parent, false);
		fader.AddComponent<Animator>().enabled = false;
		fader.AddComponent<CanvasGroup>().alpha = 0f;
		fader.AddComponent<Image>();
		return fader;
	}

	/// <summary>
	/// A list chooser (shops, rewards, traits) with the parts it finds by name when it wakes; the
	/// personal one (one per player in local co-op) has its own details scroll bar and
	/// instructions, the shared one the second instruction line and the config buttons.
	/// </summary>
	private static ScrollingMenu ScrollingMenu(Transform parent, string name, bool personal)
	{
		GameObject menu = Build.Obj(name, parent, false);
		menu.AddComponent<Canvas>();
		Transform tr = menu.transform;
		Build.Label(tr, "ScrollingMenuTitle");
		ScrollRect scrollView = Build.Child<ScrollRect>(tr, "ScrollView");
		Build.Obj("Content", scrollView.transform);
		Build.Child<ScrollRect>(tr, "ScrollViewNew");
		Build.Child<Scrollbar>(tr, "Scrollbar");
		Transform details = Build.Obj("Details", tr).transform;
		Build.Label(details, "DetailsTitle");
		Build.Label(details, "DetailsText");
		Build.Child<Image>(details, "DetailsImage");
		Transform instructions = Build.Obj("InstructionText", tr).transform;
		Build.Label(tr, "InstructionTextMain");
		for (int i = 1; i <= (personal ? 4 : 3); i++)
		{
			Build.Label(instructions, "InstructionText" + i);
		}
		for (int i = 1; i <= (personal ? 5 : 4); i++)
		{
			Build.Child<Image>(instructions, "InstructionTextImage" + i);
		}
		if (personal)
		{
			Build.Child<Scrollbar>(tr, "ScrollbarDetails");
			Build.Obj("ControlInstructions", tr);
		}
		else
		{
			Transform instructionsB = Build.Obj("InstructionTextB", tr).transform;
			for (int i = 1; i <= 3; i++)
			{
				Build.Label(instructionsB, "InstructionText" + i);
			}
			Build.Child<InputField>(Build.Obj("ConfigButtons", tr).transform, "ConfigEntryField");
		}
		NuggetSlot nuggetSlot = Build.Child<NuggetSlot>(tr, "NuggetSlot");
		nuggetSlot.nuggetText = Build.Label(nuggetSlot.transform, "NuggetText");
		MoneySlot moneySlot = Build.Child<MoneySlot>(tr, "MoneySlot");
		moneySlot.moneyText = Build.Label(moneySlot.transform, "MoneyText");
		ScrollingMenu scrollingMenu = menu.AddComponent<ScrollingMenu>();
		ScrollingLists.Complete(scrollingMenu, personal);
		return scrollingMenu;
	}
}
