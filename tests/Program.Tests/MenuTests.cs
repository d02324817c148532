/*
 * Drives the title menu, the settings panels, the pause menu and the multiplayer panels through
 * clicks, key presses and stick pushes, then checks game state and the text on screen. ScreenText
 * reads labels from the lines Host.ScreenLines returns. UseGamepad and Stick wrap input sequences
 * that several tests repeat. Tests of what is kept across starts reset the engine, boot again and
 * run seventy frames before reading the saved settings. Most tests begin on the title menu, and
 * those that need a floor call StartQuickGame or StartHomeBase first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The menus from the start: the title menu's panels (with the mouse and the gamepad),
/// the settings, starting a game, and the pause menu in a floor.
/// </summary>
public class MenuTests : GameTest
{
	/// <summary>
	/// The text of the active Text whose path ends with pathEnd, or null.
	/// </summary>
	private static string ScreenText(string pathEnd)
	{
		// Screen lines have the form "path: text", and the first line containing pathEnd followed
		// by ": " is used. For "Menu/MusicVolumeButton/Text2: 90" and pathEnd
		// "MusicVolumeButton/Text2" the result is "90". With no match the result is null.
		string line = Host.ScreenLines().FirstOrDefault(l => l.Contains(pathEnd + ": "));
		// The substring starts pathEnd.Length + 2 characters after the match, skipping the colon
		// and the space.
		return line == null ? null : line.Substring(line.IndexOf(pathEnd + ": ") + pathEnd.Length + 2);
	}

	/// <summary>
	/// Player 1 switched to the gamepad in Settings > Control setup, back on the home buttons.
	/// </summary>
	private void UseGamepad()
	{
		// One Increase on ControllerTypeButton moves player 1 to the gamepad, and the two Done
		// buttons close control setup and then settings, in that order.
		Steps("click SettingsButton", "frames 1", "click ControlSetupButton", "frames 1", "click ControllerTypeButton/Increase",
			"click DoneButtonControlSetup", "frames 1", "click DoneButtonSettings", "frames 2");
		Assert.Equal("Gamepad", this.gc.playerAgent.controllerType);
	}

	private static void Stick(string axis, float value)
	{
		// The value is written with the invariant culture so that a comma-decimal locale cannot
		// turn 0.5 into "0,5". The stick is pushed for one frame and released for one, which makes
		// a single step in the menu.
		Steps("axis 0 " + axis + " " + value.ToString(System.Globalization.CultureInfo.InvariantCulture), "frames 1", "axis 0 " + axis + " 0", "frames 1");
	}

	[Fact]
	public void PS4Splash_FadesInItsTextFirst_AndShowsMainGameOnlyOnceFadedOut()
	{
		// A PS4 build's start scene: the splash with its two canvas groups and its text.
		EngineHost.Reset();
		// Prefabs are created after the reset, before the scene builders that instantiate them
		// run.
		Prefabs.Create();
		// The splash is captured inside the scene builder so the test can read it after the scene
		// loads.
		StartScreen_PS4 splash = null;
		EngineHost.RegisterScene("StartScreenPS4", () =>
		{
			GameObject root = Build.Obj("StartScreenPS4", null, false);
			splash = root.AddComponent<StartScreen_PS4>();
			splash.SplashCanvas = Build.Child<CanvasGroup>(root.transform, "SplashCanvas");
			splash.TextCanvas = Build.Child<CanvasGroup>(root.transform, "TextCanvas");
			splash.loadingText = Build.Label(splash.TextCanvas.transform, "LoadingText");
			// The root is activated only after the splash's canvases and label are assigned.
			root.SetActive(true);
			// The shared services MainGame finds, as the desktop start screen makes them.
			GameResources gameResources = Object.Instantiate(Prefabs.gameResources);
			gameResources.name = "GameResources";
			// Each service is named and has RealAwake called by hand.
			gameResources.RealAwake();
			ChunkLoad chunkLoad = Object.Instantiate(Prefabs.chunkLoad);
			chunkLoad.name = "ChunkLoad";
			chunkLoad.RealAwake();
			AudioHandler audioHandler = Object.Instantiate(Prefabs.audioHandler);
			audioHandler.name = "AudioHandler";
			audioHandler.RealAwake();
		});
		// The main scene is registered so that the splash has a scene to load.
		EngineHost.RegisterScene(Host.MainSceneName, MainGameScene.Create);
		EngineHost.LoadFirstScene("StartScreenPS4");

		Steps("frames 20");
		// Twenty frames in, the text reads Press and its canvas is partway through fading in.
		Assert.Equal("Press", splash.loadingText.text);
		Assert.InRange(splash.TextCanvas.alpha, 0.1f, 0.9f);
		// No GameController exists yet, so the main scene has not loaded.
		Assert.True(GameController.gameController == null);

		// Faded in (at 0.02 a frame), the scene loads, held back while the text fades out.
		Steps("frames 45");
		Assert.InRange(splash.TextCanvas.alpha, 0.01f, 0.99f);
		Assert.True(GameController.gameController == null);

		// Forty more frames, 105 in all, end the fade-out and load the main scene.
		Steps("frames 40");
		Assert.True(GameController.gameController != null);
		Assert.Equal(Host.MainSceneName, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
	}

	// Starting a game.

	[Fact]
	public void QuickStart_OnePlayerLeavesTheMenuForTheFirstFloor()
	{
		StartQuickGame();

		Assert.False(this.gc.menuGUI.titleScreen);
		Assert.False(this.gc.menuGUI.onMenu);
		Assert.False(this.gc.menuGUI.gameObject.activeSelf);
		Assert.Equal("Normal", this.gc.levelType);
		Assert.Equal(1, this.gc.sessionDataBig.curLevel);
		Assert.False(this.gc.coopMode);
		Assert.Equal(1, this.gc.playerAgent.isPlayer);
		Assert.True(this.gc.loadLevel.levelChunks.Count > 0);
	}

	[Fact]
	public void HomeBase_FullRunStartsOnTheHomeBaseFloor()
	{
		StartHomeBase();

		// The home base counts as floor 0, and a full run carries no QuickGame challenge.
		Assert.Equal(0, this.gc.sessionDataBig.curLevel);
		Assert.DoesNotContain("QuickGame", this.gc.challenges);
	}

	// The pause menu.

	[Fact]
	public void Pause_EscapeInAFloorOpensThePauseMenuAndStopsTime()
	{
		StartQuickGame();

		// Escape is held for one frame and then released.
		Steps("key down Escape", "frames 1", "key up Escape", "frames 1");

		Assert.True(this.gc.menuGUI.onMenu);
		Assert.False(this.gc.menuGUI.titleScreen);
		Assert.True(this.gc.menuGUI.gameObject.activeSelf);
		// Pausing sets timeScale to 0, and resuming sets it back to 1.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("ResumeGame", this.gc.menuGUI.curSelected.name);

		Steps("click ResumeGame", "frames 1");

		Assert.False(this.gc.menuGUI.onMenu);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void Pause_GamepadMenuButtonOpensIt_AndResumingWithItDoesNotReopen()
	{
		// The gamepad is chosen on the title menu before the game starts, and the choice carries
		// into the floor.
		UseGamepad();
		StartQuickGame();

		PressAction("MenuJJ");
		Assert.True(this.gc.menuGUI.onMenu);
		Assert.Equal("ResumeGame", this.gc.menuGUI.curSelected.name);

		// Once the menu's logo has played (unscaled time runs on while paused), the same button on
		// the highlighted Resume goes back to the floor, and stays there.
		Steps("frames 60");
		// Sixty frames alone leave the menu open; only the button press below closes it.
		Assert.True(this.gc.menuGUI.onMenu);
		PressAction("MenuJJ");
		Assert.False(this.gc.menuGUI.onMenu);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void Pause_EscapeDoesNothingOnTheTitleMenu()
	{
		// No frame follows the key-up before the asserts run.
		Steps("key down Escape", "frames 1", "key up Escape");

		Assert.True(this.gc.menuGUI.titleScreen);
		Assert.Equal("StartNewGame", this.gc.menuGUI.curSelected.name);
		// The title menu keeps ResumeGame hidden here, since no run has been played.
		Assert.False(this.gc.menuGUI.transform.Find("ResumeGame").gameObject.activeSelf);
		Assert.NotEqual(0f, Time.timeScale);
	}

	// The menu's texts.

	[Fact]
	public void MenuText_TheControlHintsFollowPlayerOnesController()
	{
		// With the keyboard, the first two instruction texts are shown and the button image is
		// hidden.
		Assert.Equal("MainMenuInstr1", ScreenText("Instructions/MainInstructionText1"));
		Assert.Equal("MainMenuInstr2", ScreenText("Instructions/MainInstructionText2"));
		Assert.False(this.gc.menuGUI.mainInstructionTextImage1.gameObject.activeSelf);

		UseGamepad();

		// After the switch, the texts change to the third and fourth, and the image shows the
		// playerControl's buttonA sprite.
		Assert.Equal("MainMenuInstr3", ScreenText("Instructions/MainInstructionText1"));
		Assert.Equal("MainMenuInstr4", ScreenText("Instructions/MainInstructionText2"));
		Assert.True(this.gc.menuGUI.mainInstructionTextImage1.gameObject.activeSelf);
		Assert.Same(this.gc.playerControl.buttonA, this.gc.menuGUI.mainInstructionTextImage1.sprite);
	}

	// Navigating with a gamepad.

	[Fact]
	public void Gamepad_StickStepsOncePerPush_AndSubmitRunsTheHighlightedButton()
	{
		UseGamepad();
		// UseGamepad leaves SettingsButton highlighted, the last button it returns to.
		Assert.Equal("SettingsButton", this.gc.menuGUI.curSelected.name);

		// Held down for three frames: one step.
		Steps("axis 0 UIVertical -1", "frames 3", "axis 0 UIVertical 0", "frames 1");
		Assert.Equal("ReadThisButton", this.gc.menuGUI.curSelected.name);
		// One push up moves back to SettingsButton.
		Stick("UIVertical", 1f);
		Assert.Equal("SettingsButton", this.gc.menuGUI.curSelected.name);

		// Submit opens the settings with GameplayButton highlighted.
		PressAction("UISubmit");
		Assert.True(this.gc.menuGUI.settings.activeSelf);
		Assert.Equal("GameplayButton", this.gc.menuGUI.curSelected.name);
	}

	// Settings.

	[Fact]
	public void Audio_VolumeStepsByFiveWithinZeroToHundred_AndIsKeptForTheNextStart()
	{
		Steps("click SettingsButton", "frames 1", "click AudioButton", "frames 1");
		// Music volume starts at 100.
		Assert.Equal("100", ScreenText("MusicVolumeButton/Text2"));

		// Increase at 100 stays at 100, the top of the range.
		Steps("click MusicVolumeButton/Increase");
		Assert.Equal(100, this.gc.sessionDataBig.musicVolume);
		// Two decreases take music from 100 to 90 in steps of five, and one takes SFX to 95.
		Steps("click MusicVolumeButton/Decrease", "click MusicVolumeButton/Decrease", "click SFXVolumeButton/Decrease");
		Assert.Equal(90, this.gc.sessionDataBig.musicVolume);
		// The game's own float musicVolume follows the saved value.
		Assert.Equal(90f, this.gc.musicVolume);
		Assert.Equal("90", ScreenText("MusicVolumeButton/Text2"));
		Assert.Equal(95, this.gc.sessionDataBig.SFXVolume);

		Steps("click DoneButtonAudio", "frames 1", "click DoneButtonSettings", "frames 1");
		// The engine is reset and booted again, and seventy frames let the title menu come up
		// before the saved values are read.
		EngineHost.Reset();
		Host.Boot();
		Steps("frames 70");

		Assert.Equal(90, this.gc.sessionDataBig.musicVolume);
		Assert.Equal(95, this.gc.sessionDataBig.SFXVolume);
	}

	[Fact]
	public void Graphics_WindowModeCycles_AndTheChosenResolutionIsAppliedOnDone()
	{
		Steps("click SettingsButton", "frames 1", "click GraphicsButton", "frames 1");
		Assert.Equal("1920x1080", ScreenText("ResolutionButton/Text2"));
		Assert.Equal("Full Screen Window", ScreenText("FullScreenButton/Text2"));

		// Increase moves from Full Screen Window to Maximized Window.
		Steps("click FullScreenButton/Increase");
		Assert.Equal("Maximized Window", ScreenText("FullScreenButton/Text2"));
		// Three decreases from Maximized Window end on Windowed.
		Steps("click FullScreenButton/Decrease", "click FullScreenButton/Decrease", "click FullScreenButton/Decrease");
		Assert.Equal(FullScreenMode.Windowed, this.gc.sessionDataBig.fullScreenMode);
		// Past the largest resolution the choice wraps to the smallest.
		Steps("click ResolutionButton/Increase");
		Assert.Equal("1280x720", ScreenText("ResolutionButton/Text2"));
		// Only the menu label changes, and the screen keeps 1920 until Done.
		Assert.Equal(1920, Screen.width);

		// Done applies both the resolution and the window mode, and returns the highlight to
		// GraphicsButton.
		Steps("click DoneButtonGraphics", "frames 1");

		Assert.Equal(1280, Screen.width);
		Assert.Equal(720, Screen.height);
		Assert.Equal(FullScreenMode.Windowed, Screen.fullScreenMode);
		Assert.Equal("GraphicsButton", this.gc.menuGUI.curSelected.name);
	}

	[Fact]
	public void Graphics_LightingChosenReachesTheGame_AndIsShownAfterTheNextStart()
	{
		Steps("click SettingsButton", "frames 1", "click GraphicsButton", "frames 1", "click LightingButton/Increase");
		// One increase from the default gives Med, stored in the game at once.
		Assert.Equal("Med", this.gc.lightingType);

		Steps("click DoneButtonGraphics", "frames 1", "click DoneButtonSettings", "frames 1");
		EngineHost.Reset();
		Host.Boot();
		Steps("frames 70", "click SettingsButton", "frames 1", "click GraphicsButton", "frames 1");

		// The label reads Medium while the stored value is Med.
		Assert.Equal("Medium", ScreenText("LightingButton/Text2"));
		Assert.Equal("Med", this.gc.sessionDataBig.lightingType);
	}

	[Fact]
	public void Gameplay_ScreenShakeCyclesHighOffLow_AndAutoSortReachesTheInventory()
	{
		Steps("click SettingsButton", "frames 1", "click GameplayButton", "frames 1");
		Assert.Equal("High", ScreenText("ScreenShakeButton/Text2"));

		// From High, Increase gives Off and then Low, and Decrease from Low goes back to Off.
		Steps("click ScreenShakeButton/Increase");
		Assert.True(this.gc.screenShakeDisabled);
		Assert.Equal("Off", ScreenText("ScreenShakeButton/Text2"));
		Steps("click ScreenShakeButton/Increase");
		// Low is stored as screenShakeHalved.
		Assert.True(this.gc.sessionDataBig.screenShakeHalved);
		Assert.Equal("Low", ScreenText("ScreenShakeButton/Text2"));
		Steps("click ScreenShakeButton/Decrease");
		Assert.True(this.gc.sessionDataBig.screenShakeDisabled);

		// InvSlot.autoSort is static, so the test reads its current value and checks only that one
		// click flips it, which passes from either start.
		bool autoSort = InvSlot.autoSort;
		Steps("click AutoSortInventoryButton/Increase");
		Assert.Equal(!autoSort, InvSlot.autoSort);
		Assert.Equal(!autoSort, this.gc.sessionDataBig.autoSortInventory);
	}

	[Fact]
	public void Gameplay_OnAFloorWithItems_ObjectGlowSwitchesAndTheRowsAfterItAreFilled()
	{
		// A floor with items is needed so that the glow switch has rows and items to update.
		StartQuickGame();
		Assert.NotEmpty(this.gc.itemList);

		Steps("key down Escape", "frames 1", "key up Escape", "frames 1", "click SettingsButton", "frames 1", "click GameplayButton", "frames 1");
		// PvP shows Off in a one-player game.
		Assert.Equal("Off", ScreenText("PvpButton/Text2"));
		Steps("click ObjectGlowButton/Increase", "frames 1");

		Assert.Equal("Off", ScreenText("ObjectGlowButton/Text2"));
		// NoExceptions checks that nothing threw while the switch filled the rows after it.
		NoExceptions();
	}

	[Fact]
	public void ControlSetup_CameraSpeedAndVibrationGoRoundTheirSteps()
	{
		Steps("click SettingsButton", "frames 1", "click ControlSetupButton", "frames 1");

		// Increase goes to 0.3 and then wraps to 0, and two decreases from 0 wrap past the top and
		// land on 0.1.
		Steps("click CameraSpeedG1Button/Increase");
		Assert.Equal(0.3f, this.gc.sessionDataBig.cameraSpeedG1);
		Steps("click CameraSpeedG1Button/Increase");
		Assert.Equal(0f, this.gc.sessionDataBig.cameraSpeedG1);
		Steps("click CameraSpeedG1Button/Decrease", "click CameraSpeedG1Button/Decrease");
		Assert.Equal(0.1f, this.gc.sessionDataBig.cameraSpeedG1);

		// From the default, Increase wraps to 0 and then moves to 50, and two decreases from 50
		// pass 0 and wrap to 100, so the steps are 0, 50 and 100.
		Steps("click VibrationG1Button/Increase");
		Assert.Equal(0, this.gc.sessionDataBig.vibrationG1);
		Steps("click VibrationG1Button/Increase");
		Assert.Equal(50, this.gc.sessionDataBig.vibrationG1);
		Steps("click VibrationG1Button/Decrease", "click VibrationG1Button/Decrease");
		Assert.Equal(100, this.gc.sessionDataBig.vibrationG1);
	}

	[Fact]
	public void ControlSetup_KeyRowTakesTheNextKey_KeptForTheNextStart_ResetRestoresIt()
	{
		Steps("click SettingsButton", "frames 1", "click ControlSetupButton", "frames 1");
		Assert.Equal("Left Mouse", ScreenText("KeyAttack/Text2"));

		// Clicking the row waits for the next key, and pressing Space binds it.
		Steps("click KeyAttack", "frames 2", "key down Space", "frames 1", "key up Space", "frames 1");
		Assert.Equal("Space", ScreenText("KeyAttack/Text2"));
		// The screen blocker is gone once the key has been taken.
		Assert.False(this.gc.menuGUI.screenBlocker.activeSelf);

		Steps("click DoneButtonControlSetup", "frames 1", "click DoneButtonSettings", "frames 1");
		EngineHost.Reset();
		Host.Boot();
		Steps("frames 70");
		// After the reboot, Space fires the AttackK action for the first player.
		Steps("key down Space", "frames 1");
		Assert.True(this.gc.playerControl.rewiredPlayer[0].GetButtonDown("AttackK"));
		Steps("key up Space", "click SettingsButton", "frames 1", "click ControlSetupButton", "frames 1");
		Assert.Equal("Space", ScreenText("KeyAttack/Text2"));

		// Reset puts the attack key back to Left Mouse.
		Steps("click ResetControlsButton");
		Assert.Equal("Left Mouse", ScreenText("KeyAttack/Text2"));
	}

	[Fact]
	public void Twitch_VoteDurationStepsByTenBetweenTenAndOneEighty()
	{
		Steps("click SettingsButton", "frames 1", "click TwitchButton", "frames 1");
		// The vote duration defaults to 30.
		Assert.Equal(30, this.gc.sessionDataBig.twitchVoteDuration);

		// Twenty increases is more than the fifteen steps of ten from 30 to 180, so the last
		// clicks test the upper bound.
		for (int i = 0; i < 20; i++)
		{
			Steps("click TwitchVoteDurationButton/Increase");
		}
		Assert.Equal(180, this.gc.sessionDataBig.twitchVoteDuration);
		// Twenty decreases is more than the seventeen steps from 180 to 10, so the lower bound is
		// tested too.
		for (int i = 0; i < 20; i++)
		{
			Steps("click TwitchVoteDurationButton/Decrease");
		}
		Assert.Equal(10, this.gc.sessionDataBig.twitchVoteDuration);

		Steps("click TwitchOnButton/Increase");
		Assert.True(this.gc.sessionDataBig.twitchOn);
	}

	[Fact]
	public void DeleteSaveData_AsksFirst_ThenPutsTheSettingsBackToTheirDefaults()
	{
		// Music is lowered to 95 and screen shake set to Off before the delete is asked for.
		Steps("click SettingsButton", "frames 1", "click AudioButton", "frames 1", "click MusicVolumeButton/Decrease", "click DoneButtonAudio", "frames 1",
			"click GameplayButton", "frames 1", "click ScreenShakeButton/Increase", "click DeleteSaveDataButton", "frames 1");
		// Nothing is reset while the prompt is showing.
		Assert.True(this.gc.menuGUI.yesNoScreen.activeSelf);
		Assert.Equal(95, this.gc.sessionDataBig.musicVolume);

		Steps("click YesButton", "frames 1");

		Assert.False(this.gc.menuGUI.yesNoScreen.activeSelf);
		Assert.Equal(100, this.gc.sessionDataBig.musicVolume);
		Assert.False(this.gc.screenShakeDisabled);
		Assert.Equal("High", ScreenText("ScreenShakeButton/Text2"));
		Assert.Equal("DeleteSaveDataButton", this.gc.menuGUI.curSelected.name);
	}

	[Fact]
	public void Language_ChosenOnTheTitleMenuReloadsTheMenu()
	{
		Steps("click SettingsButton", "frames 1", "click LanguagesButton", "frames 1", "click GermanButton", "frames 5");

		Assert.Equal("german", this.gc.sessionDataBig.gameLanguage);
		Assert.True(this.gc.changeFont);
		// On the title menu the language applies at once instead of waiting for the next floor.
		Assert.False(this.gc.sessionDataBig.newLanguageNextLevel);
		Assert.True(this.gc.menuGUI.titleScreen);
		Assert.True(this.gc.menuGUI.onMenu);

		EngineHost.Reset();
		Host.Boot();
		Steps("frames 70");
		Assert.Equal("german", this.gc.sessionDataBig.gameLanguage);
	}

	[Fact]
	public void Language_ChosenInAFloorWaitsForTheNextFloorWithANotice()
	{
		StartQuickGame();
		Steps("key down Escape", "frames 1", "key up Escape", "frames 1", "click SettingsButton", "frames 1", "click LanguagesButton", "frames 1", "click FrenchButton", "frames 1");

		Assert.Equal("french", this.gc.sessionDataBig.gameLanguage);
		Assert.True(this.gc.sessionDataBig.newLanguageNextLevel);
		Assert.True(this.gc.menuGUI.notificationScreen.activeSelf);
		// The notice is compared with the name database's entry instead of a literal, so the
		// assert holds in any language.
		Assert.Equal(this.gc.nameDB.GetName("TakesEffectNextLevel", "Interface"), ScreenText("NotificationScreen/Text"));
		Assert.False(this.gc.menuGUI.titleScreen);
	}

	// Prompts and the pause menu's home buttons.

	[Fact]
	public void Prompt_QuitFromAFloorAsksFirst_NoStays_YesGoesBackToTheTitleMenu()
	{
		StartQuickGame();
		// Quit in the pause menu asks first, with No highlighted.
		Steps("key down Escape", "frames 1", "key up Escape", "frames 1", "click Quit", "frames 1");
		Assert.True(this.gc.menuGUI.yesNoScreen.activeSelf);
		Assert.Equal("NoButton", this.gc.menuGUI.curSelected.name);

		// No closes the prompt, puts the highlight back on Quit and stays in the floor.
		Steps("click NoButton", "frames 1");
		Assert.False(this.gc.menuGUI.yesNoScreen.activeSelf);
		Assert.Equal("Quit", this.gc.menuGUI.curSelected.name);
		Assert.False(this.gc.menuGUI.titleScreen);

		Steps("click Quit", "frames 1", "click YesButton", "frames 5");
		Assert.True(this.gc.menuGUI.titleScreen);
		Assert.True(this.gc.menuGUI.onMenu);
		// The run left is kept: the title menu offers to resume it.
		Assert.Equal("ResumeGame", this.gc.menuGUI.curSelected.name);
	}

	[Fact]
	public void Prompt_NewGameFromAFloorAsksFirst_ThenStartsAFreshRun()
	{
		StartQuickGame();
		Steps("key down Escape", "frames 1", "key up Escape", "frames 1", "click StartNewGame", "frames 1");
		Assert.True(this.gc.menuGUI.yesNoScreen.activeSelf);

		Steps("click YesButton", "frames 5");

		Assert.False(this.gc.menuGUI.onMenu);
		Assert.Equal(1f, Time.timeScale);
		// The fresh run is back on floor 1, loaded and unpaused.
		Assert.Equal(1, this.gc.sessionDataBig.curLevel);
		Assert.True(this.gc.loadComplete);
	}

	// Hosting a match.

	[Fact]
	public void Host_PlayerLimitStaysTwoToFour_AndLockedFloorsAreSkipped()
	{
		Steps("click StartNewGame", "frames 1", "click MultiplayerMenuButton", "frames 1", "click MultiplayerHostButton", "frames 1");
		Assert.True(this.gc.menuGUI.multiplayerHost.activeSelf);

		// Three clicks up end on 4 and three clicks down end on 2, so both limits hold from the
		// starting value.
		for (int i = 0; i < 3; i++)
		{
			Steps("click PlayerLimitButton/Increase");
		}
		Assert.Equal("4", ScreenText("PlayerLimitButton/Text2"));
		for (int i = 0; i < 3; i++)
		{
			Steps("click PlayerLimitButton/Decrease");
		}
		Assert.Equal("2", ScreenText("PlayerLimitButton/Text2"));

		// No floor is unlocked on a first start: after a new game comes the home base.
		Assert.Equal("NewGame", this.gc.menuGUI.levelSettingHost);
		// With nothing unlocked, the choice has two entries and wraps from HomeBase back to
		// NewGame.
		Steps("click LevelHostButton/Increase");
		Assert.Equal("HomeBase", this.gc.menuGUI.levelSettingHost);
		Steps("click LevelHostButton/Increase");
		Assert.Equal("NewGame", this.gc.menuGUI.levelSettingHost);
		// NewGame is shown as 1-1.
		Assert.Equal("1-1", ScreenText("LevelHostButton/Text2"));
	}

	[Fact]
	public void Join_RegionGoesRoundTheLobbySearchDistances_AndIsSaved()
	{
		Steps("click StartNewGame", "frames 1", "click MultiplayerMenuButton", "frames 1", "click MultiplayerJoinButton", "frames 1");
		// A desktop build searches Steam's lobbies by distance; the first start has none chosen.
		Assert.Equal("Close", this.gc.sessionDataBig.regionSetting);

		// Decrease goes from Close to Worldwide, two more return to Close, and Increase from Close
		// gives Far, so the order is Close, Far, Worldwide and it wraps at both ends.
		Steps("click RegionButton/Decrease");
		Assert.Equal("Worldwide", this.gc.sessionDataBig.regionSetting);
		Assert.Equal(this.gc.nameDB.GetName("Worldwide", "Interface"), ScreenText("RegionButton/Text2"));
		Steps("click RegionButton/Decrease", "click RegionButton/Decrease");
		Assert.Equal("Close", this.gc.sessionDataBig.regionSetting);
		Steps("click RegionButton/Increase");
		Assert.Equal("Far", this.gc.sessionDataBig.regionSetting);

		EngineHost.Reset();
		Host.Boot();
		Steps("frames 70");
		Assert.Equal("Far", this.gc.sessionDataBig.regionSetting);
	}

	[Fact]
	public void TypedNames_LoseTheCharactersNamesMayNotHave()
	{
		Steps("click StartNewGame", "frames 1", "click MultiplayerMenuButton", "frames 1", "click MultiplayerHostButton", "frames 1");
		UnityEngine.UI.InputField field = GameObject.Find("HostNameField").GetComponent<UnityEngine.UI.InputField>();

		// Assigning text directly is enough for the carets to be dropped, as the assert shows.
		field.text = "My^Game^";

		Assert.Equal("MyGame", field.text);
	}

	// Links.

	[Fact]
	public void Links_OpenTheirPages()
	{
		// Opening a link shows up as a log message starting with "OpenURL: ", so the test collects
		// every logged message.
		System.Collections.Generic.List<string> logged = new System.Collections.Generic.List<string>();
		Application.LogCallback callback = (condition, stackTrace, type) => logged.Add(condition);
		Application.logMessageReceived += callback;
		try
		{
			Steps("click SurveyButton", "click NewsletterButton", "click SoundtrackButton");
		}
		finally
		{
			// The handler is removed in finally, so it stops collecting even if a click throws.
			Application.logMessageReceived -= callback;
		}

		// Two links are compared whole, and one only by its start.
		Assert.Contains("OpenURL: https://forms.gle/SURVEY_ID", logged);
		Assert.Contains(logged, line => line.StartsWith("OpenURL: https://newsletter.example/"));
		Assert.Contains("OpenURL: http://soundtrack.example/", logged);
	}

	// Indicators over agents.

	[Fact]
	public void StateIndicator_DizzyShowsStarsOverTheAgent_AndGoesWhenItEnds()
	{
		StartQuickGame();
		Agent npc = SpawnNear("SlumDweller", 1f);

		npc.statusEffects.AddStatusEffect("Dizzy");

		// The indicator exists right after the effect is added, with no frame step in between.
		StateIndicator indicator = npc.stateIndicator;
		Assert.True(indicator != null);
		Assert.Equal("DizzyStarsHigh", indicator.curAnim);
		Assert.True(indicator.dizzyStars1 != null && indicator.dizzyStars2 != null);
		// The indicator is parented to the world-space GUI's indicator nest and points back to the
		// NPC.
		Assert.Same(this.gc.worldSpaceGUI.stateIndicatorNest.transform, indicator.transform.parent);
		Assert.Same(npc, indicator.playfieldObject);

		npc.statusEffects.RemoveStatusEffect("Dizzy");
		Steps("frames 1");

		// One frame after removal, the indicator may be gone, have an empty animation or show
		// NoAnim, and any of these passes.
		Assert.True(npc.stateIndicator == null || npc.stateIndicator.curAnim == "" || npc.stateIndicator.curAnim == "NoAnim");
	}
}
