using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu's panels: opening and closing them, the home buttons, the prompts (yes/no,
/// notification, read-this), the pause menu, and the settings panels with their defaults.
/// </summary>
public partial class MenuGUI : MonoBehaviour
{
	private void Awake()
	{
		if (this.gc == null)
		{
			this.gc = GameController.gameController;
		}
		this.resolutions = Screen.resolutions;
		this.resNum = this.FindResolutionNum(Screen.width, Screen.height);
	}

	// The frame in which something was last closed.
	private int genericJustClosedFrame;

	private void LateUpdate()
	{
		if (this.genericJustClosed && Time.frameCount > this.genericJustClosedFrame)
		{
			this.genericJustClosed = false;
		}
		// The menu always has a highlighted button to move from: the first home button when
		// nothing else is.
		if (this.onMenu && this.curSelected == null && !this.AnyPanelOpen())
		{
			this.SetHomeButtons();
		}
		// A key change waits for the next key or button after the press that started it: on the
		// keyboard, that key (or mouse button) becomes the action's key in player 1's maps.
		if (!this.changingKey)
		{
			this.changingKeyStartFrame = -1;
			return;
		}
		if (this.changingKeyStartFrame < 0)
		{
			this.changingKeyStartFrame = Time.frameCount;
			return;
		}
		Rewired.Player player = this.gc.playerControl != null ? this.gc.playerControl.rewiredPlayer[this.playerNum - 1] : null;
		KeyCode pressed = this.KeyboardKeysShown() ? this.PressedKey() : KeyCode.None;
		if (pressed != KeyCode.None)
		{
			player.controllers.maps.ReplaceOrCreateElementMap(this.changingKeyName + "K", pressed);
			this.SetKeyTexts();
		}
		if (pressed != KeyCode.None || (!this.KeyboardKeysShown() && player != null && player.GetAnyButtonDown()))
		{
			this.changingKey = false;
			this.changingKeyStartFrame = -1;
			this.screenBlocker.SetActive(false);
			this.GenericClosed();
		}
	}

	// The frame a key change started in (-1: none).
	private int changingKeyStartFrame = -1;

	// The action of the key row being changed ("Attack").
	private string changingKeyName;

	// Whether the key rows are player 1's keyboard and mouse keys.
	private bool KeyboardKeysShown()
	{
		return this.playerNum == 1 && this.player1Controller == "Keyboard";
	}

	// The key or mouse button pressed this frame, or None.
	private KeyCode PressedKey()
	{
		foreach (KeyCode key in Enum.GetValues(typeof(KeyCode)))
		{
			if (key != KeyCode.None && Input.GetKeyDown(key))
			{
				return key;
			}
		}
		return KeyCode.None;
	}

	/// <summary>
	/// Each key row ("KeyAttack") shows the key of its action in player 1's keyboard and mouse
	/// maps; the stand-in's gamepads have no buttons of their own to show.
	/// </summary>
	private void SetKeyTexts()
	{
		foreach (Transform row in this.controlSetupContent.transform.Find("GamepadControls"))
		{
			Rewired.ActionElementMap map = this.KeyboardKeysShown() ? this.gc.playerControl.rewiredPlayer[0].controllers.maps.GetFirstElementMapWithAction(row.name.Substring("Key".Length) + "K", true) : null;
			row.Find("Text2").GetComponent<Text>().text = map != null ? this.FixText(map.elementIdentifierName) : "";
		}
	}

	private int FindResolutionNum(int width, int height)
	{
		if (this.resolutions == null || this.resolutions.Length == 0)
		{
			return 0;
		}
		for (int i = 0; i < this.resolutions.Length; i++)
		{
			if (this.resolutions[i].width == width && this.resolutions[i].height == height)
			{
				return i;
			}
		}
		return this.resolutions.Length - 1;
	}

	// Panels.

	/// <summary>
	/// Shows a panel and puts the highlight on its first button. content is where the panel's
	/// buttons are (null: the panel itself). The panel's scroll bar, if it has one, goes to the
	/// top.
	/// </summary>
	private void OpenPanel(GameObject panel, GameObject content, string firstButton)
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "OpenMenu");
		panel.SetActive(true);
		if (content == null)
		{
			content = panel;
		}
		this.curNumChoices = 0f;
		foreach (Selectable selectable in content.GetComponentsInChildren<Selectable>())
		{
			if (selectable.transform.parent == content.transform && !(selectable is Scrollbar))
			{
				this.curNumChoices += 1f;
			}
		}
		this.curScrollBar = panel.GetComponentInChildren<Scrollbar>();
		if (this.curScrollBar != null)
		{
			this.curScrollBar.value = 1f;
		}
		this.SelectNamed(content, firstButton);
	}

	/// <summary>
	/// Hides a panel and puts the highlight back on the button that opened it, in returnContent
	/// (null: the home buttons).
	/// </summary>
	private void ClosePanel(GameObject panel, GameObject returnContent, string returnButton)
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "CloseMenu");
		panel.SetActive(false);
		this.curScrollBar = this.FindPanelScrollBar(returnContent);
		this.SelectNamed(returnContent, returnButton);
		this.GenericClosed();
	}

	/// <summary>
	/// The scroll bar of the panel that holds content (its scroll view is a few levels up); null
	/// for the home buttons or a panel without one.
	/// </summary>
	private Scrollbar FindPanelScrollBar(GameObject content)
	{
		if (content == null)
		{
			return null;
		}
		Transform ancestor = content.transform.parent;
		for (int i = 0; i < 3 && ancestor != null && ancestor != base.transform; i++)
		{
			Scrollbar scrollbar = ancestor.GetComponentInChildren<Scrollbar>();
			if (scrollbar != null)
			{
				return scrollbar;
			}
			ancestor = ancestor.parent;
		}
		return null;
	}

	/// <summary>
	/// Highlights the button called buttonName in content (null: the home buttons).
	/// </summary>
	private void SelectNamed(GameObject content, string buttonName)
	{
		Transform parent = content != null ? content.transform : base.transform;
		Transform button = parent.Find(buttonName);
		if (button != null && button.GetComponent<Selectable>() != null)
		{
			this.curSelected = button.GetComponent<Selectable>();
		}
	}

	/// <summary>
	/// The press that closed something must not act again on what is under it: gamepad presses
	/// wait a frame.
	/// </summary>
	private void GenericClosed()
	{
		this.genericJustClosed = true;
		this.genericJustClosedFrame = Time.frameCount;
	}

	/// <summary>
	/// The first button of the home buttons: Resume when there is a game to go back to.
	/// </summary>
	private string FirstHomeButton()
	{
		if (!this.titleScreen || this.canResumeSavedGame)
		{
			return "ResumeGame";
		}
		return "StartNewGame";
	}

	/// <summary>
	/// Shows the home buttons that fit this build and mode: Resume only with a game to return to,
	/// Quit not on consoles, GiveFeedback not on Chinese or console builds (the Xbox title menu
	/// excepted).
	/// </summary>
	public void SetHomeButtons()
	{
		this.SetHomeButtonActive("ResumeGame", !this.titleScreen || this.canResumeSavedGame);
		this.SetHomeButtonActive("StartNewGame", true);
		this.SetHomeButtonActive("Quit", !this.gc.consoleVersion);
		this.SetHomeButtonActive("GiveFeedback", !this.gc.chineseVersion && (!this.gc.consoleVersion || (this.titleScreen && this.gc.xboxVersion)));
		this.SelectNamed(null, this.FirstHomeButton());
	}

	private void SetHomeButtonActive(string buttonName, bool active)
	{
		Transform button = base.transform.Find(buttonName);
		if (button != null)
		{
			button.gameObject.SetActive(active);
		}
	}

	// The pause menu.

	/// <summary>
	/// Opens the menu over a running floor; a game of one machine stops while it is open.
	/// </summary>
	public void OpenPauseMenu()
	{
		this.titleScreen = false;
		this.onMenu = true;
		this.genericJustClosed = false;
		base.gameObject.SetActive(true);
		this.SetupMenuText();
		this.SetHomeButtons();
		gc.audioHandler.PlayMust(gc.playerAgent, "OpenMenu");
		if (!this.gc.multiplayerMode)
		{
			Time.timeScale = 0f;
		}
	}

	/// <summary>
	/// Closes the pause menu and lets the floor run again.
	/// </summary>
	public void ClosePauseMenu()
	{
		this.CloseAllPanels();
		this.onMenu = false;
		base.gameObject.SetActive(false);
		Time.timeScale = this.gc.mainTimeScale;
		this.curSelected = null;
	}

	/// <summary>
	/// Hides every panel of the menu.
	/// </summary>
	public void CloseAllPanels()
	{
		GameObject[] panels = new GameObject[]
		{
			this.gameStartMenu, this.dailyRunScreen, this.creditsMenu, this.customContentMenu, this.campaignMenu, this.chunkPackMenu,
			this.multiplayerMenu, this.multiplayerHost, this.multiplayerJoin, this.multiplayerLAN, this.multiplayerSettings,
			this.settings, this.settingsGraphics, this.settingsAudio, this.settingsGameplay, this.settingsLanguages, this.settingsTwitch,
			this.controlSetup, this.characterSelect, this.gameTypeSelect, this.yesNoScreen, this.notificationScreen, this.readThis
		};
		for (int i = 0; i < panels.Length; i++)
		{
			if (panels[i] != null)
			{
				panels[i].SetActive(false);
			}
		}
		this.curScrollBar = null;
	}

	// Home buttons.

	/// <summary>
	/// Resume: back to the floor from the pause menu; on the title menu (where Resume shows only
	/// with canResumeSavedGame) the saved run goes on from the floor it was left on.
	/// </summary>
	public void PressedReturnToGame()
	{
		if (this.titleScreen)
		{
			if (this.canResumeSavedGame && this.gc.saveGame.LoadRun(false))
			{
				this.StartRun();
			}
			return;
		}
		gc.audioHandler.PlayMust(gc.playerAgent, "CloseMenu");
		this.ClosePauseMenu();
	}

	/// <summary>
	/// New game: on the title menu it opens the game-type choice; in a floor it asks first, as
	/// the run in progress ends.
	/// </summary>
	public void PressedRestartGame()
	{
		if (this.titleScreen)
		{
			this.OpenPanel(this.gameStartMenu, this.gameStartMenuContent, "QuickStartButton");
			return;
		}
		this.yesNoType = "RestartGame";
		this.OpenYesNoScreen();
	}

	public void PressedCloseGameStartMenu()
	{
		this.ClosePanel(this.gameStartMenu, null, "StartNewGame");
	}

	public void PressedSettings()
	{
		this.OpenPanel(this.settings, this.settingsContent, "GameplayButton");
	}

	public void PressedCloseSettings()
	{
		this.gc.saveLoad.SaveSettings();
		this.ClosePanel(this.settings, null, "SettingsButton");
	}

	public void PressedReadThis()
	{
		this.OpenPanel(this.readThis, null, "ReadThisCloseButton");
	}

	public void CloseReadThis()
	{
		this.readThis.SetActive(false);
		this.SelectNamed(null, "ReadThisButton");
		this.GenericClosed();
	}

	public void PressedFeedbackButton()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "OpenMenu");
		this.PressedSurveyButton();
	}

	/// <summary>
	/// Quit: leaves the game from the title menu; from a floor it asks first and goes back to
	/// the title menu.
	/// </summary>
	public void PressedQuitGame()
	{
		this.yesNoType = this.titleScreen ? "QuitGame" : "QuitToMainMenu";
		this.OpenYesNoScreen();
	}

	public void PressedCloseCreditsMenu()
	{
		this.ClosePanel(this.creditsMenu, null, "ReadThisButton");
	}

	// Prompts.

	// The button highlighted before a prompt opened; it gets the highlight back afterwards.
	private Selectable selectedBeforePrompt;

	private void ReturnFromPrompt()
	{
		if (this.selectedBeforePrompt != null && this.selectedBeforePrompt.gameObject.activeInHierarchy)
		{
			this.curSelected = this.selectedBeforePrompt;
		}
		else
		{
			this.SelectNamed(null, this.FirstHomeButton());
		}
		this.selectedBeforePrompt = null;
		this.GenericClosed();
	}

	private void OpenYesNoScreen()
	{
		this.selectedBeforePrompt = this.curSelected;
		this.OpenPanel(this.yesNoScreen, null, "NoButton");
		Transform text = this.yesNoScreen.transform.Find("Text");
		if (text != null && text.GetComponent<Text>() != null)
		{
			text.GetComponent<Text>().text = this.gc.nameDB.GetName(this.yesNoType, "Interface");
		}
	}

	public void CloseYesNoScreen()
	{
		this.yesNoScreen.SetActive(false);
		this.yesNoType = "";
		this.ReturnFromPrompt();
	}

	/// <summary>
	/// Yes on the yes/no screen: does what was asked.
	/// </summary>
	public void PressedYesButton()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "OpenMenu");
		if (this.gc.mainGUI.openedCharacterCreation)
		{
			this.gc.mainGUI.characterCreationScript.PressedYesButton();
			return;
		}
		string myYesNoType = this.yesNoType;
		this.CloseYesNoScreen();
		switch (myYesNoType)
		{
		case "QuitGame":
			Application.Quit();
			break;
		case "QuitToMainMenu":
			this.ClosePauseMenu();
			// A level editor's test play goes back to the editor, with what it was editing.
			if (this.gc.wasLevelEditing)
			{
				this.gc.levelEditor.ReturnToLevelEditor();
				break;
			}
			this.gc.loadLevel.QuitToMainMenu("");
			break;
		case "RestartGame":
			this.ClosePauseMenu();
			this.SetupNewRun(1);
			this.StartRun();
			break;
		case "DeleteSaveData":
			this.DeleteSaveData();
			break;
		}
	}

	/// <summary>
	/// Shows the notification panel with the text for notificationType.
	/// </summary>
	public void OpenNotification()
	{
		if (!this.notificationScreen.activeSelf)
		{
			this.selectedBeforePrompt = this.curSelected;
		}
		this.OpenPanel(this.notificationScreen, null, "OKButton");
		Transform text = this.notificationScreen.transform.Find("Text");
		if (text != null && text.GetComponent<Text>() != null)
		{
			text.GetComponent<Text>().text = this.gc.nameDB.GetName(this.notificationType, "Interface");
		}
	}

	public void CloseNotification()
	{
		this.notificationScreen.SetActive(false);
		this.notificationType = "";
		this.ReturnFromPrompt();
	}

	public void CloseMultBetaNotification()
	{
		this.multBetaNotification.SetActive(false);
		this.GenericClosed();
	}

	private bool AnyPanelOpen()
	{
		GameObject[] panels = new GameObject[]
		{
			this.gameStartMenu, this.dailyRunScreen, this.creditsMenu, this.customContentMenu, this.campaignMenu, this.chunkPackMenu,
			this.multiplayerMenu, this.multiplayerHost, this.multiplayerJoin, this.multiplayerLAN, this.multiplayerSettings,
			this.settings, this.controlSetup, this.characterSelect, this.gameTypeSelect
		};
		for (int i = 0; i < panels.Length; i++)
		{
			if (panels[i] != null && panels[i].activeSelf)
			{
				return true;
			}
		}
		return false;
	}

	// Settings panels.

	public void PressedSettingsGraphics()
	{
		this.resolutions = Screen.resolutions;
		this.resNum = this.FindResolutionNum(Screen.width, Screen.height);
		this.lightingType = this.gc.sessionDataBig.lightingType;
		this.OpenPanel(this.settingsGraphics, this.settingsGraphicsContent, "ResolutionButton");
		this.SetGraphicsTexts();
	}

	private void SetGraphicsTexts()
	{
		this.SetResolutionText();
		this.SetFullScreenText();
		this.SetMonitorNumText();
		this.SetLightingTypeText();
		this.SetVSyncText();
		this.SetSoftwareCursorText();
	}

	/// <summary>
	/// Leaving the graphics settings applies the chosen resolution and window mode.
	/// </summary>
	public void PressedCloseSettingsGraphics()
	{
		this.ApplyChosenResolution();
		this.gc.saveLoad.SaveSettings();
		this.gc.saveLoad.SaveTechSettings();
		this.ClosePanel(this.settingsGraphics, this.settingsContent, "GraphicsButton");
	}

	private void ApplyChosenResolution()
	{
		if (this.resolutions != null && this.resolutions.Length > 0)
		{
			this.resNum = Mathf.Clamp(this.resNum, 0, this.resolutions.Length - 1);
			this.SetResolution(this.resolutions[this.resNum].width, this.resolutions[this.resNum].height, this.gc.sessionDataBig.fullScreenMode);
		}
	}

	/// <summary>
	/// The graphics choice offered on the very first start: done applies it like the settings
	/// panel does.
	/// </summary>
	public void CloseFirstGraphicsSelect()
	{
		this.ApplyChosenResolution();
		this.gc.saveLoad.SaveSettings();
		this.gc.saveLoad.SaveTechSettings();
		gc.audioHandler.PlayMust(gc.playerAgent, "CloseMenu");
		this.firstGraphicsSelect.SetActive(false);
		this.SelectNamed(null, this.FirstHomeButton());
		this.GenericClosed();
	}

	/// <summary>
	/// Sets the window size and mode and remembers them for the next start.
	/// </summary>
	public void SetResolution(int width, int height, FullScreenMode fullScreenMode)
	{
		Screen.SetResolution(width, height, fullScreenMode);
		this.gc.sessionDataBig.resolutionWidth = width;
		this.gc.sessionDataBig.resolutionHeight = height;
	}

	public void PressedSettingsAudio()
	{
		this.musicVol = this.gc.sessionDataBig.musicVolume;
		this.SFXVol = this.gc.sessionDataBig.SFXVolume;
		this.OpenPanel(this.settingsAudio, this.settingsAudioContent, "MusicVolumeButton");
		this.SetMusicVolText();
		this.SetSFXVolText();
		this.SetSoundWhenUnfocusedText();
	}

	public void PressedCloseSettingsAudio()
	{
		this.gc.saveLoad.SaveSettings();
		this.ClosePanel(this.settingsAudio, this.settingsContent, "AudioButton");
	}

	public void PressedSettingsGameplay()
	{
		this.OpenPanel(this.settingsGameplay, this.settingsGameplayContent, "ScreenShakeButton");
		this.SetGameplayTexts();
	}

	private void SetGameplayTexts()
	{
		this.SetScreenShakeText();
		this.SetBloodTypeText();
		this.SetAlienFXText();
		this.SetFontSelectionText();
		this.SetEndLevelTimerText();
		this.Set2PlayerCameraText();
		this.Set4PlayerCameraText();
		this.SetFreezeFrameText();
		this.SetDamageNumbersText();
		this.SetObjectGlowText();
		this.SetMinimapText();
		this.SetAutoSortInventoryText();
		this.SetAutoAimText();
		this.SetAutoEquipWeaponsText();
		this.SetPvpText();
		this.SetSlowMotionMenusText();
		this.SetSlowMotionCinematicText();
		this.SetSaveSlotText();
		this.SetShowPlayerIdentifierText();
		this.SetShowNPCIdentifierText();
		this.SetTimerOnText();
		this.SetProfanityFilterText();
	}

	public void PressedCloseSettingsGameplay()
	{
		this.gc.saveLoad.SaveSettings();
		this.ClosePanel(this.settingsGameplay, this.settingsContent, "GameplayButton");
	}

	public void PressedSettingsLanguages()
	{
		this.OpenPanel(this.settingsLanguages, this.settingsLanguagesContent, "EnglishButton");
		this.SetFanTranslationsOnText();
	}

	public void PressedCloseSettingsLanguages()
	{
		this.gc.saveLoad.SaveSettings();
		this.ClosePanel(this.settingsLanguages, this.settingsContent, "LanguagesButton");
	}

	public void PressedSettingsTwitch()
	{
		this.OpenPanel(this.settingsTwitch, this.settingsTwitchContent, "TwitchOnButton");
		this.SetTwitchTexts();
	}

	private void SetTwitchTexts()
	{
		this.SetTwitchOnText();
		this.SetTwitchVoteDurationText();
		this.SetTwitchTraitsText();
		this.SetTwitchLevelFeelingsText();
		this.SetTwitchRewardsText();
	}

	public void PressedCloseSettingsTwitch()
	{
		this.gc.saveLoad.SaveSettings();
		this.ClosePanel(this.settingsTwitch, this.settingsContent, "TwitchButton");
	}

	/// <summary>
	/// Control setup, for player 1 first.
	/// </summary>
	public void PressedControlSetup()
	{
		this.playerNum = 1;
		this.player1Controller = this.gc.sessionDataBig.player1Controller;
		this.OpenPanel(this.controlSetup, this.controlSetupContent, "PlayerNumButton");
		this.SetControlSetupTexts();
	}

	/// <summary>
	/// The control setup page of the second controller's bindings.
	/// </summary>
	public void PressedControlSetup2()
	{
		this.OpenControlSetupPage("ControlSetup2");
	}

	/// <summary>
	/// The control setup page of the gamepad options (speeds, vibration, button images).
	/// </summary>
	public void PressedControlSetup3()
	{
		this.OpenControlSetupPage("ControlSetup3");
	}

	private void OpenControlSetupPage(string pageName)
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "OpenMenu");
		Transform page = this.controlSetup.transform.Find(pageName);
		if (page != null)
		{
			page.gameObject.SetActive(true);
			Selectable first = page.GetComponentInChildren<Selectable>();
			if (first != null)
			{
				this.curSelected = first;
			}
		}
	}

	/// <summary>
	/// Opens Rewired's binding window: the keyboard's, or the gamepads'.
	/// </summary>
	public void PressedControlBindings()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "OpenMenu");
		if (this.player1Controller == "Keyboard" && this.playerNum == 1)
		{
			this.controlMapper.Open();
		}
		else
		{
			this.controlMapper2.Open();
		}
	}

	private void SetControlSetupTexts()
	{
		this.SetPlayerNumText();
		this.SetControllerTypeText();
		this.SetTrackpadModeText();
		this.SetCameraSpeedKeyboardText();
		this.SetCameraSpeedG1Text();
		this.SetCameraSpeedG2Text();
		this.SetCameraSpeedG3Text();
		this.SetCameraSpeedG4Text();
		this.SetVibrationG1Text();
		this.SetVibrationG2Text();
		this.SetVibrationG3Text();
		this.SetVibrationG4Text();
		this.SetButtonImagesG1Text();
		this.SetButtonImagesG2Text();
		this.SetButtonImagesG3Text();
		this.SetButtonImagesG4Text();
	}

	public void PressedCloseControlSetup()
	{
		Transform page2 = this.controlSetup.transform.Find("ControlSetup2");
		if (page2 != null)
		{
			page2.gameObject.SetActive(false);
		}
		Transform page3 = this.controlSetup.transform.Find("ControlSetup3");
		if (page3 != null)
		{
			page3.gameObject.SetActive(false);
		}
		this.gc.saveLoad.SaveSettings();
		this.ClosePanel(this.controlSetup, this.settingsContent, "ControlSetupButton");
	}

	/// <summary>
	/// Which player's controls are being set up: 1 or 2.
	/// </summary>
	public void PressedIncreasePlayerNum()
	{
		this.playerNum = this.playerNum == 1 ? 2 : 1;
		this.SetPlayerNumText();
		this.SetControllerTypeText();
	}

	private void SetPlayerNumText()
	{
		Transform button = this.controlSetupContent.transform.Find("PlayerNumButton");
		if (button != null && button.Find("Text2") != null)
		{
			button.Find("Text2").GetComponent<Text>().text = this.gc.nameDB.GetName("Player", "Interface") + " " + this.playerNum;
		}
	}

	/// <summary>
	/// Player 1 plays with keyboard and mouse or a gamepad; player 2 with a gamepad or not at all.
	/// </summary>
	public void PressedIncreaseControllerType()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (this.playerNum == 1)
		{
			this.player1Controller = this.player1Controller == "Keyboard" ? "Gamepad" : "Keyboard";
			this.gc.sessionDataBig.player1Controller = this.player1Controller;
			if (this.gc.playerAgent != null && this.gc.playerAgent.localPlayer)
			{
				this.gc.playerAgent.controllerType = this.player1Controller;
				this.SetInstructionText();
			}
		}
		else
		{
			this.player2Controller = this.player2Controller == "None" ? "Gamepad" : "None";
		}
		this.SetControllerTypeText();
	}

	private void SetControllerTypeText()
	{
		Transform button = this.controlSetupContent.transform.Find("ControllerTypeButton");
		if (button != null && button.Find("Text2") != null)
		{
			string controllerType = this.playerNum == 1 ? this.player1Controller : this.player2Controller;
			button.Find("Text2").GetComponent<Text>().text = this.gc.nameDB.GetName(controllerType, "Interface");
		}
		this.SetKeyTexts();
	}

	/// <summary>
	/// Back to the default controllers (keyboard and mouse for player 1, none for player 2) and
	/// player 1's default keys.
	/// </summary>
	public void PressedResetControls()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		this.ResetKeyMaps();
		this.player1Controller = "Keyboard";
		this.player2Controller = "None";
		this.gc.sessionDataBig.player1Controller = "Keyboard";
		if (this.gc.playerAgent != null && this.gc.playerAgent.localPlayer)
		{
			this.gc.playerAgent.controllerType = "Keyboard";
		}
		this.SetControllerTypeText();
		this.gc.saveLoad.SaveSettings();
	}

	// Player 1's keyboard and mouse maps go back to the input manager's defaults.
	private void ResetKeyMaps()
	{
		this.gc.playerControl.rewiredPlayer[0].controllers.maps.LoadDefaultMaps(Rewired.ControllerType.Keyboard);
		this.gc.playerControl.rewiredPlayer[0].controllers.maps.LoadDefaultMaps(Rewired.ControllerType.Mouse);
	}

	public void PressedDeleteSaveData()
	{
		this.yesNoType = "DeleteSaveData";
		this.OpenYesNoScreen();
	}

	/// <summary>
	/// Removes the saved settings and progress of this save slot; settings go back to the
	/// defaults.
	/// </summary>
	private void DeleteSaveData()
	{
		string folder = Application.persistentDataPath + "/";
		string[] fileNames = new string[] { SaveLoad.settingsFileName, SaveLoad.techSettingsFileName };
		for (int i = 0; i < fileNames.Length; i++)
		{
			if (System.IO.File.Exists(folder + fileNames[i]))
			{
				System.IO.File.Delete(folder + fileNames[i]);
			}
		}
		this.PressedResetDefaultsGraphics();
		this.PressedResetDefaultsAudio();
		this.PressedResetDefaultsGameplay();
		this.PressedResetDefaultsControlSetup();
		this.PressedResetDefaultsTwitch();
	}

	public void PressedResetDefaultsGraphics()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		SessionDataBig sessionDataBig = this.gc.sessionDataBig;
		sessionDataBig.fullScreenMode = FullScreenMode.FullScreenWindow;
		sessionDataBig.lightingType = "Full";
		this.gc.lightingType = "Full";
		this.lightingType = "Full";
		sessionDataBig.vSyncEnabled = true;
		QualitySettings.vSyncCount = 1;
		sessionDataBig.softwareCursor = false;
		this.resolutions = Screen.resolutions;
		this.resNum = this.resolutions.Length - 1;
		if (this.settingsGraphics.activeSelf)
		{
			this.SetGraphicsTexts();
		}
		this.ApplyChosenResolution();
		this.gc.saveLoad.SaveSettings();
		this.gc.saveLoad.SaveTechSettings();
	}

	public void PressedResetDefaultsAudio()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		SessionDataBig sessionDataBig = this.gc.sessionDataBig;
		this.musicVol = 100;
		this.SFXVol = 100;
		sessionDataBig.musicVolume = 100;
		sessionDataBig.SFXVolume = 100;
		this.gc.musicVolume = 100f;
		this.gc.SFXVolume = 100f;
		sessionDataBig.soundWhenUnfocused = false;
		this.gc.soundWhenUnfocused = false;
		this.gc.audioHandler.SetMusicVol();
		this.gc.audioHandler.ChangeAllSoundVolumes();
		if (this.settingsAudio.activeSelf)
		{
			this.SetMusicVolText();
			this.SetSFXVolText();
			this.SetSoundWhenUnfocusedText();
		}
		this.gc.saveLoad.SaveSettings();
	}

	public void PressedResetDefaultsGameplay()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		SessionDataBig sessionDataBig = this.gc.sessionDataBig;
		this.gc.screenShakeDisabled = sessionDataBig.screenShakeDisabled = false;
		this.gc.screenShakeHalved = sessionDataBig.screenShakeHalved = false;
		this.gc.bloodEnabled = sessionDataBig.bloodEnabled = true;
		sessionDataBig.alienFXEnabled = true;
		sessionDataBig.endLevelTimer = false;
		this.gc.splitScreenMode = sessionDataBig.splitScreenMode = "FullAndSplit";
		this.gc.splitScreenModeFourPlayer = sessionDataBig.splitScreenModeFourPlayer = "FullAndSplit";
		this.gc.freezeFramesDisabled = sessionDataBig.freezeFramesDisabled = false;
		this.gc.damageNumbersDisabled = sessionDataBig.damageNumbersDisabled = false;
		this.gc.objectGlowDisabled = sessionDataBig.objectGlowDisabled = false;
		sessionDataBig.minimapSetting = "AlwaysOn";
		this.gc.autoSortInventory = sessionDataBig.autoSortInventory = false;
		InvSlot.autoSort = false;
		sessionDataBig.autoAim = "On";
		sessionDataBig.autoEquipWeapons = true;
		sessionDataBig.slowMotionMenus = true;
		sessionDataBig.slowMotionCinematic = true;
		sessionDataBig.showPlayerIdentifier = false;
		sessionDataBig.noShowNPCIdentifier = false;
		sessionDataBig.timerOn = false;
		sessionDataBig.profanityFilter = false;
		if (this.titleScreen)
		{
			// Font and PvP only change on the title menu.
			sessionDataBig.fontSelection = "NormalFont";
			this.gc.pvp = sessionDataBig.pvp = false;
		}
		if (this.settingsGameplay.activeSelf)
		{
			this.SetGameplayTexts();
		}
		this.gc.saveLoad.SaveSettings();
	}

	public void PressedResetDefaultsControlSetup()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		SessionDataBig sessionDataBig = this.gc.sessionDataBig;
		sessionDataBig.trackpadMode = false;
		sessionDataBig.cameraSpeedKeyboard = 0.1f;
		sessionDataBig.cameraSpeedG1 = 0.1f;
		sessionDataBig.cameraSpeedG2 = 0.1f;
		sessionDataBig.cameraSpeedG3 = 0.1f;
		sessionDataBig.cameraSpeedG4 = 0.1f;
		sessionDataBig.vibrationG1 = 100;
		sessionDataBig.vibrationG2 = 100;
		sessionDataBig.vibrationG3 = 100;
		sessionDataBig.vibrationG4 = 100;
		sessionDataBig.buttonImagesG1 = "Recommended";
		sessionDataBig.buttonImagesG2 = "Recommended";
		sessionDataBig.buttonImagesG3 = "Recommended";
		sessionDataBig.buttonImagesG4 = "Recommended";
		this.ResetKeyMaps();
		if (this.controlSetup.activeSelf)
		{
			this.SetControlSetupTexts();
		}
		this.gc.saveLoad.SaveSettings();
	}

	public void PressedResetDefaultsTwitch()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		SessionDataBig sessionDataBig = this.gc.sessionDataBig;
		sessionDataBig.twitchOn = false;
		sessionDataBig.twitchVoteDuration = 30;
		sessionDataBig.twitchTraits = true;
		sessionDataBig.twitchLevelFeelings = true;
		sessionDataBig.twitchRewards = true;
		if (this.settingsTwitch.activeSelf)
		{
			this.SetTwitchTexts();
		}
		this.gc.saveLoad.SaveSettings();
	}
}
