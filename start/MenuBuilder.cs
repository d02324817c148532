using System.Collections.Generic;
using Rewired.UI.ControlMapper;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu of the MainGame scene (title menu and pause menu): the home buttons under the
/// MenuGUI object, and each panel with its "TitleText" and its content of buttons, named as the
/// menu code finds them (transform.Find) and in the order its gamepad navigation walks them.
/// Every button's click runs the menu's own dispatcher (SelectButton) for that button; the
/// arrows of a settings row ("Decrease", "Increase") step its value as SelectLeft/SelectRight do.
/// </summary>
public static class MenuBuilder
{
	// Buttons whose row shows a value (the "Text2" child the settings code writes).
	private static readonly HashSet<string> valueRows = new HashSet<string>
	{
		"ResolutionButton", "FullScreenButton", "MonitorNumButton", "LightingButton", "VSyncButton", "SoftwareCursorButton",
		"MusicVolumeButton", "SFXVolumeButton", "SoundWhenUnfocusedButton",
		"ScreenShakeButton", "FreezeFrameButton", "BloodButton", "ProfanityFilterButton", "AlienFXButton", "FontSelectionButton",
		"CoopCameraButton", "FourPlayerCameraButton", "DamageNumbersButton", "ObjectGlowButton", "ShowPlayerIdentifierButton",
		"ShowNPCIdentifierButton", "TimerOnButton", "MinimapButton", "AutoAimButton", "AutoSortInventoryButton",
		"AutoEquipWeaponsButton", "PvpButton", "EndLevelTimerButton", "SlowMotionMenus1PButton", "SlowMotionCinematic1PButton",
		"ChangeSaveSlotButton", "PlayerNumButton", "ControllerTypeButton", "TrackpadModeButton", "CameraSpeedKeyboardButton",
		"CameraSpeedG1Button", "CameraSpeedG2Button", "CameraSpeedG3Button", "CameraSpeedG4Button", "VibrationG1Button",
		"VibrationG2Button", "VibrationG3Button", "VibrationG4Button", "ButtonImagesG1Button", "ButtonImagesG2Button",
		"ButtonImagesG3Button", "ButtonImagesG4Button", "FanTranslationsOnButton", "TwitchOnButton", "TwitchVoteDurationButton",
		"TwitchTraitsButton", "TwitchLevelFeelingsButton", "TwitchRewardsButton", "PlayerLimitButton", "LevelHostButton",
		"LevelLANButton", "RegionButton", "FilterButton", "ChunkPackModeButton"
	};

	// Buttons that hold a typed field, named after the button ("HostNameButton" holds "HostNameField").
	private static readonly HashSet<string> fieldRows = new HashSet<string>
	{
		"HostNameButton", "HostPlayerNameButton", "HostPasswordButton", "ClientPlayerNameButton", "LANPlayerNameButton",
		"LANHostPortButton", "LANClientAddressButton", "LANClientPortButton", "TwitchNameButton", "TwitchChannelButton",
		"TwitchOAuthButton"
	};

	private static MenuGUI menu;

	/// <summary>
	/// Builds the menu under canvas; the object starts inactive (the title screen turns it on).
	/// </summary>
	public static MenuGUI Create(Transform canvas)
	{
		GameObject root = Build.Obj("MenuGUI", canvas, false);
		menu = root.AddComponent<MenuGUI>();
		Transform tr = root.transform;
		Buttons(tr, "ResumeGame", "StartNewGame", "SettingsButton", "ReadThisButton", "GiveFeedback", "Quit");

		Panel("gameStartMenu", "QuickStartButton", "HomeBaseButton", "MultiplayerMenuButton", "DailyRunButton", "CustomContentMenuButton", "GoBackButtonGameStartMenu");
		Panel("dailyRunScreen", "StartDailyRunButton", "DailyRunLeaderboardsButton", "GoBackButtonDailyRun");
		Panel("creditsMenu", "DoneButtonCreditsMenu");
		Panel("customContentMenu", "LoadCampaignButton", "LoadChunkPackButton", "LevelEditorButton", "QuickStartExtraChunksButton", "HomeBaseExtraChunksButton", "GoBackButtonCustomContentMenu");
		Panel("campaignMenu", "GoBackCampaignMenu");
		Panel("chunkPackMenu", "ChunkPackModeButton", "StartChunkPackGame", "GoBackChunkPackMenu");
		Panel("multiplayerMenu", "MultiplayerHostButton", "MultiplayerJoinButton", "MultiplayerLANButton", "MultCustomContentMenuButton", "MultiplayerSettingsButton", "GoBackButtonMultiplayerMenu");
		Panel("multiplayerHost", "HostNameButton", "HostPlayerNameButton", "HostPasswordButton", "PlayerLimitButton", "LevelHostButton", "StartHostMatchButton", "ResumeHostMatchButton", "GoBackButtonMultiplayerHost");
		Panel("multiplayerJoin", "RegionButton", "ClientPlayerNameButton", "FilterButton", "MultFilterSpecific", "RefreshGamesButton", "GoBackButtonMultiplayerJoin");
		Panel("multiplayerLAN", "LANPlayerNameButton", "LANHostPortButton", "LevelLANButton", "StartLANHostButton", "ResumeLANHostButton", "LANClientAddressButton", "LANClientPortButton", "StartLANClientButton", "GoBackButtonMultiplayerLAN");
		Panel("multiplayerSettings", "GoBackButtonMultiplayerSettings");
		Panel("settings", "GameplayButton", "ControlSetupButton", "GraphicsButton", "AudioButton", "TwitchButton", "LanguagesButton", "DoneButtonSettings");
		Panel("settingsGraphics", "ResolutionButton", "FullScreenButton", "MonitorNumButton", "LightingButton", "VSyncButton", "SoftwareCursorButton", "BorderlessWindowButton", "ResetDefaultsButtonGraphics", "DoneButtonGraphics");
		Panel("settingsAudio", "MusicVolumeButton", "SFXVolumeButton", "SoundWhenUnfocusedButton", "ResetDefaultsButtonAudio", "DoneButtonAudio");
		Panel("settingsGameplay", "ScreenShakeButton", "FreezeFrameButton", "BloodButton", "ProfanityFilterButton", "AlienFXButton", "FontSelectionButton", "CoopCameraButton", "FourPlayerCameraButton", "DamageNumbersButton", "ObjectGlowButton", "ShowPlayerIdentifierButton", "ShowNPCIdentifierButton", "TimerOnButton", "MinimapButton", "AutoAimButton", "AutoSortInventoryButton", "AutoEquipWeaponsButton", "PvpButton", "EndLevelTimerButton", "SlowMotionMenus1PButton", "SlowMotionCinematic1PButton", "ChangeSaveSlotButton", "DeleteSaveDataButton", "ResetDefaultsButtonGameplay", "DoneButtonGameplay");
		Panel("settingsLanguages", "EnglishButton", "ChineseButton", "GermanButton", "SpanishButton", "BrazilianButton", "RussianButton", "FrenchButton", "KoreanButton", "FanTranslationsOnButton", "DoneButtonLanguages");
		Panel("settingsTwitch", "TwitchOnButton", "TwitchNameButton", "TwitchChannelButton", "TwitchOAuthButton", "TwitchVoteDurationButton", "TwitchTraitsButton", "TwitchLevelFeelingsButton", "TwitchRewardsButton", "ResetDefaultsButtonTwitch", "DoneButtonTwitch");
		Panel("controlSetup", "PlayerNumButton", "ControllerTypeButton", "ControlSetup2Button", "ControlSetup3Button", "TrackpadModeButton", "ButtonImagesG1Button", "CameraSpeedKeyboardButton", "CameraSpeedG1Button", "VibrationG1Button", "ButtonImagesG2Button", "CameraSpeedG2Button", "VibrationG2Button", "ButtonImagesG3Button", "CameraSpeedG3Button", "VibrationG3Button", "ButtonImagesG4Button", "CameraSpeedG4Button", "VibrationG4Button", "ResetControlsButton", "ResetDefaultsButtonControlSetup", "DoneButtonControlSetup");
		Transform gamepadControls = Build.Obj("GamepadControls", menu.controlSetupContent.transform).transform;
		Buttons(gamepadControls, "KeyAttack", "KeyCancel", "KeyInteract", "KeyUseHealth", "KeyInventory", "KeyQuests", "KeyStats", "KeySelectUp", "KeySelectDown", "KeySelectLeft", "KeySelectRight", "KeySelectNext", "KeySelectPrev", "KeyMenuJ");
		foreach (Transform keyRow in gamepadControls)
		{
			// The key the row's action is bound to.
			Build.Label(keyRow, "Text2");
		}
		Build.Obj("ControlSetup2", menu.controlSetup.transform, false);
		Build.Obj("ControlSetup3", menu.controlSetup.transform, false);

		// Panels whose buttons sit directly under them.
		PlainPanel("characterSelect", "StartButton", "StartButton2", "StartButton3", "StartButton4", "TwoPlayerStartButton", "StartBackButton");
		PlainPanel("gameTypeSelect", "StartButtonGameType", "StartButtonGameType2", "StartBackButtonGameType");
		PlainPanel("firstGraphicsSelect", "ResolutionButton", "FullScreenButton", "MonitorNumButton", "ControlBindingsButton", "DoneButtonGraphics");
		PlainPanel("readThis", "ReadThisCloseButton");
		PlainPanel("yesNoScreen", "YesButton", "NoButton");
		PlainPanel("notificationScreen", "OKButton");
		PlainPanel("multBetaNotification", "NoThanksButton");
		PlainPanel("passwordPrompt", "SubmitPasswordButton", "CancelConnectingButton");
		TypedField(Build.Child<InputField>(menu.passwordPrompt.transform, "PasswordEntryField"));
		Build.Label(menu.yesNoScreen.transform, "Text");
		Build.Label(menu.notificationScreen.transform, "Text");
		Build.Label(menu.readThis.transform, "Text");

		// The first-start prompts, banners and links the texts are written into.
		TextPanel("firstSaveNotification", "Text1");
		TextPanel("firstControllerSelect", "Text1");
		TextPanel("firstLanguageSelect", "Text1");
		TextPanel("screenBlocker", "Text");
		TextPanel("feedbackFormGo", "Text");
		menu.soundtrackButton = Link(Build.Button(tr, "SoundtrackButton"), () => menu.PressedGetSoundtrackButton()).gameObject;
		menu.latestDevlogButton = Link(Build.Button(tr, "LatestDevlogButton"), () => menu.PressedDevlogButton()).gameObject;
		menu.latestDevlogButton.SetActive(false);
		menu.pressInteractConsole = Build.Obj("PressInteractConsole", tr, false);
		Build.Label(menu.pressInteractConsole.transform, "PressInteractConsoleText");
		menu.websiteCTA = Build.Obj("WebsiteCTA", tr, false);
		Build.Label(menu.websiteCTA.transform, "CTAtext");
		Link(Build.Button(menu.websiteCTA.transform, "DownloadButton"), () => menu.PressedDownloadButton());
		menu.websiteCTABeta = Build.Obj("WebsiteCTABeta", tr, false);
		Build.Label(menu.websiteCTABeta.transform, "CTAtext");
		Link(Build.Button(menu.websiteCTABeta.transform, "DownloadBetaButton"), () => menu.PressedGetBetaButton());
		Transform follow = Build.Obj("FollowButtons", tr).transform;
		Link(Build.Button(follow, "SequelBannerButton"), () => menu.PressedSequelBannerButton());
		Link(Build.Button(follow, "SurveyButton"), () => menu.PressedSurveyButton());
		Link(Build.Button(follow, "NewsletterButton"), () => menu.PressedNewsletterButton());
		Build.Label(Build.Obj("MusicSetting", tr, false).transform, "Text");
		for (int i = 2; i <= 6; i++)
		{
			Build.Set(menu, "creditsTitle" + i, Build.Label(menu.creditsMenuContent.transform, "CreditsTitle" + i).gameObject);
		}

		// The instruction line at the bottom of the menu.
		Transform instructions = Build.Obj("Instructions", tr).transform;
		menu.instructionText = Build.Label(instructions, "InstructionText");
		menu.mainInstructionText = Build.Label(instructions, "MainInstructionText");
		menu.mainInstructionText1 = Build.Label(instructions, "MainInstructionText1");
		menu.mainInstructionText2 = Build.Label(instructions, "MainInstructionText2");
		menu.mainInstructionText3 = Build.Label(instructions, "MainInstructionText3");
		menu.mainInstructionTextImage1 = Build.Child<Image>(instructions, "MainInstructionTextImage1");
		menu.mainInstructionTextImage2 = Build.Child<Image>(instructions, "MainInstructionTextImage2");
		menu.mainInstructionTextImage3 = Build.Child<Image>(instructions, "MainInstructionTextImage3");
		menu.gameBrowserMessage = Build.Label(menu.multiplayerJoinContent.transform, "GameBrowserMessage");

		// Where list rows go, and the scroll markers (the top and bottom of the visible rows).
		menu.gameListingHolder = Build.Obj("GameListings", menu.multiplayerJoinContent.transform).transform;
		menu.campaignListingHolder = Build.Obj("CampaignListings", menu.campaignMenuContent.transform).transform;
		menu.chunkPackListingHolder = Build.Obj("ChunkPackListings", menu.chunkPackMenuContent.transform).transform;
		menu.gameListingPrefab = ListingPrefab("GameListing");
		menu.campaignListingPrefab = ListingPrefab("CampaignListing");
		menu.chunkPackListingPrefab = ListingPrefab("ChunkPackListing");
		menu.scrollHelperN = Build.Obj("ScrollHelperN", tr).transform;
		menu.scrollHelperS = Build.Obj("ScrollHelperS", tr).transform;
		menu.scrollHelperN.localPosition = new Vector3(0f, 0f, 0f);
		menu.scrollHelperS.localPosition = new Vector3(0f, -8f * RowHeight, 0f);

		// Rewired's binding windows, the black fade and the logo.
		menu.controlMapper = Build.Child<ControlMapper>(tr, "ControlMapper");
		menu.controlMapper2 = Build.Child<ControlMapper>(tr, "ControlMapper2");
		menu.controlMapperCanvas = Build.Obj("ControlMapperCanvas", tr).transform;
		menu.controlMapper2Canvas = Build.Obj("ControlMapper2Canvas", tr).transform;
		menu.blackScreenCanvasGroup = Build.Child<CanvasGroup>(tr, "BlackScreen");
		menu.blackScreenCanvasGroup.alpha = 0f;
		menu.blackScreenCanvasGroup.blocksRaycasts = false;
		menu.logoMenu = Build.Child<LogoMenu>(tr, "LogoMenu");
		return menu;
	}

	private const float RowHeight = 40f;

	/// <summary>
	/// A panel (field "name") with its title and a content object (field "nameContent") holding
	/// the buttons; long panels get a scroll bar.
	/// </summary>
	private static void Panel(string field, params string[] buttons)
	{
		GameObject panel = Build.Obj(Build.Capitalize(field), menu.transform, false);
		Build.Set(menu, field, panel);
		Build.Label(panel.transform, "TitleText");
		GameObject content = Build.Obj(Build.Capitalize(field) + "Content", panel.transform);
		Build.Set(menu, field + "Content", content);
		Buttons(content.transform, buttons);
		if (buttons.Length > 8 || field == "multiplayerJoin" || field == "campaignMenu" || field == "chunkPackMenu")
		{
			Build.Child<Scrollbar>(panel.transform, "Scrollbar");
		}
	}

	private static void PlainPanel(string field, params string[] buttons)
	{
		GameObject panel = Build.Obj(Build.Capitalize(field), menu.transform, false);
		Build.Set(menu, field, panel);
		Buttons(panel.transform, buttons);
	}

	private static void TextPanel(string field, string textName)
	{
		GameObject panel = Build.Obj(Build.Capitalize(field), menu.transform, false);
		Build.Set(menu, field, panel);
		Build.Label(panel.transform, textName);
	}

	/// <summary>
	/// Buttons in a column, one row apart, each with its hover helper and clicking through the
	/// menu's dispatcher.
	/// </summary>
	private static void Buttons(Transform parent, params string[] names)
	{
		for (int i = 0; i < names.Length; i++)
		{
			Button button = Build.Button(parent, names[i], valueRows.Contains(names[i]));
			button.gameObject.AddComponent<MenuButtonHelper>();
			button.transform.localPosition = new Vector3(0f, -RowHeight * i, 0f);
			if (fieldRows.Contains(names[i]))
			{
				TypedField(Build.Child<InputField>(button.transform, names[i].Replace("Button", "Field")));
			}
			MenuGUI owner = menu;
			if (valueRows.Contains(names[i]))
			{
				// The row's arrows change its value, as a gamepad's left and right do.
				Arrow(button, "Decrease", () => owner.SelectLeft());
				Arrow(button, "Increase", () => owner.SelectRight());
			}
			button.onClick.AddListener(() =>
			{
				owner.curSelected = button;
				owner.SelectButton();
			});
		}
	}

	/// <summary>
	/// A button that opens a page: its click runs its own handler (the dispatcher has no case for it).
	/// </summary>
	private static Button Link(Button button, UnityEngine.Events.UnityAction pressed)
	{
		button.onClick.AddListener(pressed);
		return button;
	}

	/// <summary>
	/// A typed name or password is cleaned as it changes (the field's onValueChanged handler).
	/// </summary>
	private static void TypedField(InputField field)
	{
		MenuGUI owner = menu;
		switch (field.name)
		{
			case "HostNameField":
				field.onValueChanged.AddListener(text => owner.TextChangedHostName());
				break;
			case "HostPlayerNameField":
				field.onValueChanged.AddListener(text => owner.TextChangedHostPlayerName());
				break;
			case "HostPasswordField":
				field.onValueChanged.AddListener(text => owner.TextChangedHostPassword());
				break;
			case "LANPlayerNameField":
				field.onValueChanged.AddListener(text => owner.TextChangedLANPlayerName());
				break;
			case "ClientPlayerNameField":
				field.onValueChanged.AddListener(text => owner.TextChangedClientName());
				break;
			case "PasswordEntryField":
				field.onValueChanged.AddListener(text => owner.TextChangedPasswordEntry());
				break;
		}
	}

	private static void Arrow(Button row, string name, System.Action change)
	{
		Button arrow = Build.Child<Button>(row.transform, name);
		MenuGUI owner = menu;
		arrow.onClick.AddListener(() =>
		{
			owner.curSelected = row;
			change();
		});
	}

	/// <summary>
	/// The row made for each listed match, campaign or chunk pack: a button with its helper.
	/// </summary>
	private static GameObject ListingPrefab(string name)
	{
		GameObject prefab = EngineHost.CreatePrefab(name);
		Button button = prefab.AddComponent<Button>();
		MenuButtonHelper helper = prefab.AddComponent<MenuButtonHelper>();
		// A click joins the match, loads the campaign or the chunk pack of the row (each copy calls its own helper).
		if (name == "GameListing")
		{
			button.onClick.AddListener(helper.PressedJoinMatch);
		}
		else if (name == "CampaignListing")
		{
			button.onClick.AddListener(helper.PressedLoadCampaign);
		}
		else
		{
			button.onClick.AddListener(helper.PressedLoadChunkPack);
		}
		Build.Label(prefab.transform, "Text");
		return prefab;
	}
}
