using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scrolled lists of a player's interface: the row every list shows (a ButtonHelper with its
/// button and label), the scroller that makes the rows, and the parts of the list chooser the
/// scene sets by hand (its raycast group, the details view of the character list and the config
/// buttons of the saved-preset lists).
/// </summary>
public static class ScrollingLists
{
	/// <summary>
	/// A list row prefab: a button with its image, label and fade group; pressing it runs the
	/// row's list (ButtonHelper wires that when the copy wakes).
	/// </summary>
	public static ButtonHelper RowPrefab(string name)
	{
		GameObject prefab = EngineHost.CreatePrefab(name);
		prefab.AddComponent<Image>();
		prefab.AddComponent<Button>();
		prefab.AddComponent<CanvasGroup>();
		Build.Label(prefab.transform, "Text");
		ButtonHelper row = prefab.AddComponent<ButtonHelper>();
		row.cellIdentifier = name;
		Build.Deserialize(prefab);
		return row;
	}

	/// <summary>
	/// The controller feeding a list: its scroller lives on scrollView, its rows are copies of a
	/// row prefab, and menuType picks the list it shows.
	/// </summary>
	public static ScrollerController Controller(Transform parent, GameObject scrollView, string menuType)
	{
		ScrollerController controller = Build.Child<ScrollerController>(parent, "ScrollerController");
		controller.myScroller = scrollView.AddComponent<EnhancedScroller>();
		controller.scrollingMenuButtonPrefab = RowPrefab("ScrollingMenuButton");
		controller.menuType = menuType;
		return controller;
	}

	/// <summary>
	/// What the list chooser's scene holds besides what it finds when it wakes: the canvas group
	/// (raycasts for mouse players), the scroller with its rows, the character list's details
	/// view, and on the shared chooser the details scroll bar and control hints (the character
	/// list is always shown there) and the config buttons.
	/// </summary>
	public static void Complete(ScrollingMenu menu, bool personal)
	{
		Transform tr = menu.transform;
		menu.gameObject.AddComponent<CanvasGroup>();
		tr.Find("ScrollView").Find("Content").gameObject.AddComponent<RectTransform>();
		Controller(tr, tr.Find("ScrollViewNew").gameObject, "ScrollingMenu");
		ScrollRect detailsView = Build.Child<ScrollRect>(tr, "ScrollViewDetails");
		Build.Label(detailsView.transform, "DetailsText");
		if (personal)
		{
			return;
		}
		menu.scrollBarDetails = Build.Child<Scrollbar>(tr, "ScrollbarDetails");
		menu.controlInstructions = Build.Obj("ControlInstructions", tr);
		Transform configButtons = tr.Find("ConfigButtons");
		InputField field = configButtons.Find("ConfigEntryField").GetComponent<InputField>();
		field.placeholder = Build.Label(field.transform, "Placeholder");
		field.onValueChanged.AddListener(text => menu.ConfigTextChanged());
		field.onEndEdit.AddListener(text => menu.ConfigFinishedEntry());
		ConfigButton(configButtons, "LoadConfigButton", menu.PressedLoadConfigButton);
		ConfigButton(configButtons, "SaveConfigButton", menu.PressedSaveConfigButton);
		ConfigButton(configButtons, "DeleteConfigButton", menu.PressedDeleteConfigButton);
		ConfigButton(configButtons, "ReallyDeleteConfigButton", menu.PressedReallyDeleteConfigButton);
		Transform keyboardHint = Build.Obj("InstructionTextVirtualKeyboard", configButtons).transform;
		Build.Label(keyboardHint, "InstructionText");
		Build.Child<Image>(keyboardHint, "InstructionTextImage");
	}

	/// <summary>
	/// The audience vote banner the list chooser writes the vote and the winner into (hidden
	/// until a vote starts).
	/// </summary>
	public static void TwitchVote(GameController gc, Transform canvas)
	{
		gc.twitchFunctions.twitchVote = Build.Obj("TwitchVote", canvas, false);
		gc.twitchFunctions.twitchVoteText = Build.Label(gc.twitchFunctions.twitchVote.transform, "TwitchVoteText");
	}

	/// <summary>
	/// A config button with its hover helper and gamepad button image.
	/// </summary>
	private static void ConfigButton(Transform parent, string name, UnityEngine.Events.UnityAction pressed)
	{
		Button button = Build.Button(parent, name);
		button.gameObject.AddComponent<MenuButtonHelper>();
		Build.Child<Image>(button.transform, "ButtonImage");
		button.onClick.AddListener(pressed);
	}
}
