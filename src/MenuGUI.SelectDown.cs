/*
 * Moves the menu selection one step down. SelectDown maps the name of the selected element to the
 * name of the next element and to a key for the panel that holds it. It then finds that element as
 * a child of the panel and stores it in curSelected. Match, campaign and chunk-pack lists are
 * walked by index in their helper lists, and the shared curScrollBar is recomputed from the new
 * index. The last item of most panels wraps to the first. Character-creation panels also get the
 * new selection copied into characterCreationScript.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using XInputDotNetPure;

public partial class MenuGUI : MonoBehaviour
{
	/// <summary>
	/// Reads and replaces curSelected; gc, curScrollBar and the panel fields used on a given path
	/// must be set, since they are dereferenced directly.
	/// </summary>
	public void SelectDown()
	{
		// text gets the name of the element to select next and text2 the key of the panel holding
		// it; both stay empty when the current element has no downward move, and then only the
		// sound and any credits scrolling take effect.
		string text = "";
		string text2 = "";
		// The credits Done button only scrolls the credits (see its case below), so it gets no
		// MenuMove sound.
		if (curSelected.name != "DoneButtonCreditsMenu")
		{
			gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		}
		// Game entries all carry GameListing in their names, so the current one is matched by
		// object against matchHelpers and its index gives the next entry.
		if (curSelected.name.Contains("GameListing"))
		{
			for (int i = 0; i < matchHelpers.Count; i++)
			{
				if (curSelected.gameObject == matchHelpers[i].gameObject)
				{
					// At the last entry the selection leaves the list for the join screen's back
					// button, which the lookup after the switch resolves through the
					// MultiplayerJoin panel.
					if (i == matchHelpers.Count - 1)
					{
						text = "GoBackButtonMultiplayerJoin";
						text2 = "MultiplayerJoin";
					}
					else
					{
						// Clears the hover flag of the entry being left before curSelected is
						// replaced.
						curSelected.GetComponent<MenuButtonHelper>().mouseEnteredSlot = false;
						curSelected = matchHelpers[i + 1].GetComponent<Selectable>();
						float num = (float)matchHelpers.Count;
						float num2 = 60f;
						float num3 = 5f;
						float num4 = (float)(i + 1);
						// Scroll value for index idx in a list of N entries: the 60s cancel,
						// leaving 1 - (idx - 1.5) / (N - 5). For N = 10 and a move from index 3 to
						// idx 4 this is 1 - 2.5 / 5 = 0.5; early entries clamp to 1 and entries
						// near the end clamp to 0.
						curScrollBar.value = Mathf.Clamp01(1f - num2 / ((num - num3) * num2) * (num4 - (num3 / 2f - 1f)));
						// GameListing tells the code after the switch that curSelected is already
						// set, so the name lookup skips it.
						text = "GameListing";
					}
					break;
				}
			}
		}
		// Same index walk for campaign entries; the last one leads to GoBackCampaignMenu in the
		// campaign menu panel.
		if (curSelected.name.Contains("CampaignListing"))
		{
			for (int j = 0; j < campaignHelpers.Count; j++)
			{
				if (curSelected.gameObject == campaignHelpers[j].gameObject)
				{
					if (j == campaignHelpers.Count - 1)
					{
						text = "GoBackCampaignMenu";
						text2 = "CampaignListings";
					}
					else
					{
						curSelected.GetComponent<MenuButtonHelper>().mouseEnteredSlot = false;
						curSelected = campaignHelpers[j + 1].GetComponent<Selectable>();
						float num5 = (float)campaignHelpers.Count;
						float num6 = 60f;
						float num7 = 5f;
						float num8 = (float)(j + 1);
						// Same formula as for game listings: with 8 campaigns, moving to index 2
						// gives 1 - 0.5 / 3, about 0.83.
						curScrollBar.value = Mathf.Clamp01(1f - num6 / ((num5 - num7) * num6) * (num8 - (num7 / 2f - 1f)));
						text = "CampaignListing";
					}
					break;
				}
			}
		}
		// Chunk-pack entries follow the same pattern. Below the last one comes the mode button
		// when customContentFromMultiplayer is set and the start-game button otherwise.
		if (curSelected.name.Contains("ChunkPackListing"))
		{
			for (int k = 0; k < chunkPackHelpers.Count; k++)
			{
				if (curSelected.gameObject == chunkPackHelpers[k].gameObject)
				{
					if (k == chunkPackHelpers.Count - 1)
					{
						if (customContentFromMultiplayer)
						{
							text = "ChunkPackModeButton";
						}
						else
						{
							text = "StartChunkPackGame";
						}
						text2 = "ChunkPackListings";
					}
					else
					{
						curSelected.GetComponent<MenuButtonHelper>().mouseEnteredSlot = false;
						curSelected = chunkPackHelpers[k + 1].GetComponent<Selectable>();
						float num9 = (float)chunkPackHelpers.Count;
						float num10 = 60f;
						float num11 = 5f;
						float num12 = (float)(k + 1);
						curScrollBar.value = Mathf.Clamp01(1f - num10 / ((num9 - num11) * num10) * (num12 - (num11 / 2f - 1f)));
						text = "ChunkPackListing";
					}
					break;
				}
			}
		}
		// Fixed menu items: each case names the next element down and its panel key. Cases that go
		// from a panel's last element to its first make the menu wrap; several of them also set
		// curScrollBar to 1, the value used here for the top of a list.
		switch (curSelected.name)
		{
		case "ResumeGame":
			// StartNewGame follows ResumeGame except in home base, on a non-server player, after
			// the game or level has ended, or while level editing; then SettingsButton follows.
			if (gc.levelType == "HomeBase" || !gc.serverPlayer || gc.questNotification.gameIsOver || gc.finishedLevel || gc.levelEditing)
			{
				text = "SettingsButton";
			}
			else
			{
				text = "StartNewGame";
			}
			text2 = "Home";
			break;
		case "StartNewGame":
			text = "SettingsButton";
			text2 = "Home";
			break;
		case "SettingsButton":
			if (gc.chineseVersion)
			{
				text = "ReadThisButton";
			}
			else
			{
				text = "ReadThisButton";
			}
			text2 = "Home";
			break;
		case "ReadThisButton":
			// The item after ReadThisButton depends on build flags. The Chinese build goes to
			// Quit, and demo builds go to StartNewGame. Console builds go to GiveFeedback on the
			// Xbox title screen and otherwise wrap to ResumeGame or StartNewGame. All other builds
			// go to GiveFeedback.
			if (gc.chineseVersion)
			{
				text = "Quit";
			}
			else if (gc.consoleVersion)
			{
				if (titleScreen && gc.xboxVersion)
				{
					text = "GiveFeedback";
				}
				else if (titleScreen || gc.demoMode)
				{
					if (canResumeSavedGame)
					{
						text = "ResumeGame";
					}
					else
					{
						text = "StartNewGame";
					}
				}
				else
				{
					text = "ResumeGame";
				}
			}
			else if (gc.demoMode)
			{
				text = "StartNewGame";
			}
			else
			{
				text = "GiveFeedback";
			}
			text2 = "Home";
			break;
		case "GiveFeedback":
			// On console builds GiveFeedback is the last item and wraps to the top. That is
			// StartNewGame on the title screen or in demo mode without a resumable save, and
			// ResumeGame otherwise. Other builds continue to Quit.
			if (gc.consoleVersion)
			{
				if (titleScreen && gc.xboxVersion)
				{
					if (titleScreen || gc.demoMode)
					{
						if (canResumeSavedGame)
						{
							text = "ResumeGame";
						}
						else
						{
							text = "StartNewGame";
						}
					}
					else
					{
						text = "ResumeGame";
					}
				}
				else if (titleScreen || gc.demoMode)
				{
					if (canResumeSavedGame)
					{
						text = "ResumeGame";
					}
					else
					{
						text = "StartNewGame";
					}
				}
				else
				{
					text = "ResumeGame";
				}
			}
			else
			{
				text = "Quit";
			}
			text2 = "Home";
			break;
		case "Quit":
			// Quit wraps to the first home item. On the title screen or in demo mode that is
			// ResumeGame only when canResumeSavedGame holds; elsewhere it is always ResumeGame.
			if (titleScreen || gc.demoMode)
			{
				if (canResumeSavedGame)
				{
					text = "ResumeGame";
				}
				else
				{
					text = "StartNewGame";
				}
			}
			else
			{
				text = "ResumeGame";
			}
			text2 = "Home";
			break;
		case "QuickStartButton":
			text = "HomeBaseButton";
			text2 = "GameStartMenu";
			break;
		case "HomeBaseButton":
			text = "MultiplayerMenuButton";
			text2 = "GameStartMenu";
			break;
		case "MultiplayerMenuButton":
			text = "DailyRunButton";
			text2 = "GameStartMenu";
			break;
		case "DailyRunButton":
			// Console and demo builds skip the custom content button.
			if (gc.consoleVersion || gc.demoMode)
			{
				text = "GoBackButtonGameStartMenu";
			}
			else
			{
				text = "CustomContentMenuButton";
			}
			text2 = "GameStartMenu";
			break;
		case "CustomContentMenuButton":
			text = "GoBackButtonGameStartMenu";
			text2 = "GameStartMenu";
			break;
		// Both daily run buttons lead to the back button, which wraps to the start button.
		case "StartDailyRunButton":
			text = "GoBackButtonDailyRun";
			text2 = "DailyRun";
			break;
		case "DailyRunLeaderboardsButton":
			text = "GoBackButtonDailyRun";
			text2 = "DailyRun";
			break;
		case "GoBackButtonDailyRun":
			text = "StartDailyRunButton";
			text2 = "DailyRun";
			break;
		case "GoBackButtonGameStartMenu":
			text = "QuickStartButton";
			text2 = "GameStartMenu";
			break;
		case "MultiplayerHostButton":
			text = "MultiplayerJoinButton";
			text2 = "MultiplayerMenu";
			break;
		case "MultiplayerJoinButton":
			// Console builds skip the LAN and custom content buttons.
			if (gc.consoleVersion)
			{
				text = "GoBackButtonMultiplayerMenu";
			}
			else
			{
				text = "MultiplayerLANButton";
			}
			text2 = "MultiplayerMenu";
			break;
		case "MultiplayerLANButton":
			text = "MultCustomContentMenuButton";
			text2 = "MultiplayerMenu";
			break;
		case "MultiplayerSettingsButton":
			text = "GoBackButtonMultiplayerMenu";
			text2 = "MultiplayerMenu";
			break;
		case "MultCustomContentMenuButton":
			text = "GoBackButtonMultiplayerMenu";
			text2 = "MultiplayerMenu";
			break;
		case "GoBackButtonMultiplayerMenu":
			text = "MultiplayerHostButton";
			text2 = "MultiplayerMenu";
			break;
		case "HostNameButton":
			text = "HostPlayerNameButton";
			text2 = "MultiplayerHost";
			break;
		case "HostPlayerNameButton":
			text = "HostPasswordButton";
			text2 = "MultiplayerHost";
			break;
		case "HostPasswordButton":
			text = "PlayerLimitButton";
			text2 = "MultiplayerHost";
			break;
		case "PlayerLimitButton":
			text = "LevelHostButton";
			text2 = "MultiplayerHost";
			break;
		case "LevelHostButton":
			text = "StartHostMatchButton";
			text2 = "MultiplayerHost";
			break;
		case "StartHostMatchButton":
			text = "GoBackButtonMultiplayerHost";
			text2 = "MultiplayerHost";
			break;
		case "ResumeHostMatchButton":
			text = "GoBackButtonMultiplayerHost";
			text2 = "MultiplayerHost";
			break;
		case "GoBackButtonMultiplayerHost":
			text = "HostNameButton";
			text2 = "MultiplayerHost";
			break;
		// The order of the join screen's controls depends on the backend flags, so each of these
		// cases tests the same flags to pick the next control.
		case "RegionButton":
			if (gc.freeVersion)
			{
				text = "RefreshGamesButton";
			}
			else if (gc.usingUWP || gc.usingGDK || gc.usingUNetMatchmaking)
			{
				text = "MultFilterSpecific";
			}
			else
			{
				text = "FilterButton";
			}
			text2 = "MultiplayerJoin";
			break;
		case "ClientPlayerNameButton":
			if (gc.freeVersion)
			{
				text = "RegionButton";
			}
			else
			{
				text = "FilterButton";
			}
			text2 = "MultiplayerJoin";
			break;
		case "FilterButton":
			if (gc.usingUWP || gc.usingGDK || gc.usingUNetMatchmaking)
			{
				text = "RefreshGamesButton";
			}
			else if (gc.usingGalaxy)
			{
				text = "MultFilterSpecific";
			}
			else
			{
				text = "RefreshGamesButton";
			}
			text2 = "MultiplayerJoin";
			break;
		case "MultFilterSpecific":
			if (gc.usingUWP || gc.usingGDK || gc.usingUNetMatchmaking)
			{
				text = "FilterButton";
			}
			else
			{
				text = "RefreshGamesButton";
			}
			text2 = "MultiplayerJoin";
			break;
		// GameBrowserTop is not a child name but a marker handled after the switch. It selects the
		// first match entry or, when there are no matches, the back button.
		case "RefreshGamesButton":
			text = "GameBrowserTop";
			text2 = "MultiplayerJoin";
			break;
		case "GoBackButtonMultiplayerJoin":
			// Wraps from the back button to the first join-screen control for the active backend.
			if (gc.freeVersion)
			{
				text = "ClientPlayerNameButton";
			}
			else if (gc.usingUWP || gc.usingGDK || gc.usingUNetMatchmaking)
			{
				text = "RegionButton";
			}
			else if (gc.switchVersion || forNow)
			{
				text = "FilterButton";
			}
			else if (gc.usingGalaxy)
			{
				text = "FilterButton";
			}
			else
			{
				text = "RegionButton";
			}
			text2 = "MultiplayerJoin";
			break;
		case "LANPlayerNameButton":
			text = "LANHostPortButton";
			text2 = "MultiplayerLAN";
			break;
		case "LANHostPortButton":
			text = "LevelLANButton";
			text2 = "MultiplayerLAN";
			break;
		case "LevelLANButton":
			text = "StartLANHostButton";
			text2 = "MultiplayerLAN";
			break;
		case "StartLANHostButton":
			text = "LANClientAddressButton";
			text2 = "MultiplayerLAN";
			break;
		case "ResumeLANHostButton":
			text = "LANClientAddressButton";
			text2 = "MultiplayerLAN";
			break;
		case "LANClientAddressButton":
			text = "LANClientPortButton";
			text2 = "MultiplayerLAN";
			break;
		case "LANClientPortButton":
			text = "StartLANClientButton";
			text2 = "MultiplayerLAN";
			break;
		case "StartLANClientButton":
			text = "GoBackButtonMultiplayerLAN";
			text2 = "MultiplayerLAN";
			break;
		case "GoBackButtonMultiplayerLAN":
			text = "LANPlayerNameButton";
			text2 = "MultiplayerLAN";
			break;
		case "GameplayButton":
			text = "ControlSetupButton";
			text2 = "Settings";
			break;
		case "ControlSetupButton":
			// Console builds skip the graphics button.
			if (gc.consoleVersion)
			{
				text = "AudioButton";
			}
			else
			{
				text = "GraphicsButton";
			}
			text2 = "Settings";
			break;
		case "GraphicsButton":
			text = "AudioButton";
			text2 = "Settings";
			break;
		case "AudioButton":
			// After Audio comes Done in the Chinese build, Languages on console, and Twitch
			// elsewhere.
			if (gc.chineseVersion)
			{
				text = "DoneButtonSettings";
			}
			else if (gc.consoleVersion)
			{
				text = "LanguagesButton";
			}
			else
			{
				text = "TwitchButton";
			}
			text2 = "Settings";
			break;
		case "TwitchButton":
			text = "LanguagesButton";
			text2 = "Settings";
			break;
		case "LanguagesButton":
			text = "DoneButtonSettings";
			text2 = "Settings";
			break;
		case "DoneButtonSettings":
			text = "GameplayButton";
			text2 = "Settings";
			break;
		case "ControlBindingsButton":
			text = "ResolutionButton";
			text2 = "FirstGraphics";
			break;
		case "ResolutionButton":
			text = "FullScreenButton";
			// The resolution, full-screen and monitor buttons exist on both the first-time
			// graphics screen and the full graphics settings; whether firstGraphicsSelect is
			// active picks the panel to search.
			if (firstGraphicsSelect.activeSelf)
			{
				text2 = "FirstGraphics";
			}
			else
			{
				text2 = "Graphics";
			}
			break;
		case "FullScreenButton":
			text = "MonitorNumButton";
			if (firstGraphicsSelect.activeSelf)
			{
				text2 = "FirstGraphics";
			}
			else
			{
				text2 = "Graphics";
			}
			break;
		case "MonitorNumButton":
			// The first-time graphics screen ends after the monitor button, so Done follows there;
			// the full screen continues to lighting.
			if (firstGraphicsSelect.activeSelf)
			{
				text = "DoneButtonGraphics";
				text2 = "FirstGraphics";
			}
			else
			{
				text = "LightingButton";
				text2 = "Graphics";
			}
			break;
		case "LightingButton":
			text = "VSyncButton";
			text2 = "Graphics";
			break;
		case "VSyncButton":
			text = "SoftwareCursorButton";
			text2 = "Graphics";
			break;
		case "SoftwareCursorButton":
			text = "ResetDefaultsButtonGraphics";
			text2 = "Graphics";
			break;
		case "BorderlessWindowButton":
			text = "ResetDefaultsButtonGraphics";
			text2 = "Graphics";
			break;
		case "ResetDefaultsButtonGraphics":
			text = "DoneButtonGraphics";
			text2 = "Graphics";
			break;
		case "DoneButtonGraphics":
			// Wraps from Done: on the first-time screen to ControlBindingsButton, and in full
			// settings to ResolutionButton with the scrollbar back at the top.
			if (firstGraphicsSelect.activeSelf)
			{
				text = "ControlBindingsButton";
				text2 = "FirstGraphics";
			}
			else
			{
				text = "ResolutionButton";
				text2 = "Graphics";
				curScrollBar.value = 1f;
			}
			break;
		case "MusicVolumeButton":
			text = "SFXVolumeButton";
			text2 = "Audio";
			break;
		case "SFXVolumeButton":
			// Console builds skip the unfocused-sound option.
			if (gc.consoleVersion)
			{
				text = "ResetDefaultsButtonAudio";
			}
			else
			{
				text = "SoundWhenUnfocusedButton";
			}
			text2 = "Audio";
			break;
		case "SoundWhenUnfocusedButton":
			text = "ResetDefaultsButtonAudio";
			text2 = "Audio";
			break;
		case "ResetDefaultsButtonAudio":
			text = "DoneButtonAudio";
			text2 = "Audio";
			break;
		case "DoneButtonAudio":
			text = "MusicVolumeButton";
			text2 = "Audio";
			break;
		case "ScreenShakeButton":
			text = "FreezeFrameButton";
			text2 = "Gameplay";
			break;
		case "FreezeFrameButton":
			// The Chinese build skips the blood option.
			if (gc.chineseVersion)
			{
				text = "ProfanityFilterButton";
			}
			else
			{
				text = "BloodButton";
			}
			text2 = "Gameplay";
			break;
		case "BloodButton":
			// Console builds go from blood straight to font selection, past the profanity filter
			// and AlienFX.
			if (gc.consoleVersion)
			{
				text = "FontSelectionButton";
			}
			else
			{
				text = "ProfanityFilterButton";
			}
			text2 = "Gameplay";
			break;
		case "ProfanityFilterButton":
			text = "AlienFXButton";
			text2 = "Gameplay";
			break;
		case "AlienFXButton":
			text = "FontSelectionButton";
			text2 = "Gameplay";
			break;
		case "FontSelectionButton":
			text = "CoopCameraButton";
			text2 = "Gameplay";
			break;
		case "CoopCameraButton":
			text = "FourPlayerCameraButton";
			text2 = "Gameplay";
			break;
		case "FourPlayerCameraButton":
			text = "DamageNumbersButton";
			text2 = "Gameplay";
			break;
		case "DamageNumbersButton":
			text = "ObjectGlowButton";
			text2 = "Gameplay";
			break;
		case "ObjectGlowButton":
			text = "ShowPlayerIdentifierButton";
			text2 = "Gameplay";
			break;
		case "ShowPlayerIdentifierButton":
			text = "ShowNPCIdentifierButton";
			text2 = "Gameplay";
			break;
		case "ShowNPCIdentifierButton":
			text = "TimerOnButton";
			text2 = "Gameplay";
			break;
		case "TimerOnButton":
			text = "MinimapButton";
			text2 = "Gameplay";
			break;
		case "MinimapButton":
			text = "AutoAimButton";
			text2 = "Gameplay";
			break;
		case "AutoAimButton":
			text = "AutoSortInventoryButton";
			text2 = "Gameplay";
			break;
		case "AutoSortInventoryButton":
			text = "AutoEquipWeaponsButton";
			text2 = "Gameplay";
			break;
		case "AutoEquipWeaponsButton":
			text = "PvpButton";
			text2 = "Gameplay";
			break;
		case "PvpButton":
			text = "EndLevelTimerButton";
			text2 = "Gameplay";
			break;
		case "EndLevelTimerButton":
			text = "SlowMotionMenus1PButton";
			text2 = "Gameplay";
			break;
		case "SlowMotionMenus1PButton":
			text = "SlowMotionCinematic1PButton";
			text2 = "Gameplay";
			break;
		case "SlowMotionCinematic1PButton":
			// Switch builds skip both save-data buttons.
			if (gc.switchVersion)
			{
				text = "ResetDefaultsButtonGameplay";
			}
			else
			{
				text = "ChangeSaveSlotButton";
			}
			text2 = "Gameplay";
			break;
		case "ChangeSaveSlotButton":
			text = "DeleteSaveDataButton";
			text2 = "Gameplay";
			break;
		case "DeleteSaveDataButton":
			text = "ResetDefaultsButtonGameplay";
			text2 = "Gameplay";
			break;
		case "ResetDefaultsButtonGameplay":
			text = "DoneButtonGameplay";
			text2 = "Gameplay";
			break;
		case "DoneButtonGameplay":
			text = "ScreenShakeButton";
			text2 = "Gameplay";
			// Wrapping from Done to ScreenShakeButton also puts the scrollbar back at the top.
			curScrollBar.value = 1f;
			break;
		case "PlayerNumButton":
			text = "ControllerTypeButton";
			text2 = "ControlSetup";
			break;
		case "ControllerTypeButton":
			text = "ControlSetup2Button";
			text2 = "ControlSetup";
			break;
		case "ControlSetup2Button":
			text = "ControlSetup3Button";
			text2 = "ControlSetup";
			break;
		case "ControlSetup3Button":
			// Console builds go from the third setup button straight to the first gamepad's camera
			// speed.
			if (gc.consoleVersion)
			{
				text = "CameraSpeedG1Button";
			}
			else
			{
				text = "TrackpadModeButton";
			}
			text2 = "ControlSetup";
			break;
		case "TrackpadModeButton":
			text = "ButtonImagesG1Button";
			text2 = "ControlSetup";
			break;
		case "ButtonImagesG1Button":
			text = "CameraSpeedKeyboardButton";
			text2 = "ControlSetup";
			break;
		case "CameraSpeedKeyboardButton":
			text = "CameraSpeedG1Button";
			text2 = "ControlSetup";
			break;
		case "CameraSpeedG1Button":
			text = "VibrationG1Button";
			text2 = "ControlSetup";
			break;
		case "VibrationG1Button":
			text = "CameraSpeedG2Button";
			text2 = "ControlSetup";
			break;
		case "CameraSpeedG2Button":
			text = "VibrationG2Button";
			text2 = "ControlSetup";
			break;
		case "VibrationG2Button":
			text = "CameraSpeedG3Button";
			text2 = "ControlSetup";
			break;
		case "ButtonImagesG2Button":
			text = "CameraSpeedG3Button";
			text2 = "ControlSetup";
			break;
		case "CameraSpeedG3Button":
			text = "VibrationG3Button";
			text2 = "ControlSetup";
			break;
		case "VibrationG3Button":
			text = "CameraSpeedG4Button";
			text2 = "ControlSetup";
			break;
		case "ButtonImagesG3Button":
			text = "CameraSpeedG4Button";
			text2 = "ControlSetup";
			break;
		case "CameraSpeedG4Button":
			text = "VibrationG4Button";
			text2 = "ControlSetup";
			break;
		case "VibrationG4Button":
			text = "ResetDefaultsButtonControlSetup";
			text2 = "ControlSetup";
			break;
		case "ButtonImagesG4Button":
			text = "ResetDefaultsButtonControlSetup";
			text2 = "ControlSetup";
			break;
		case "ResetDefaultsButtonControlSetup":
			text = "DoneButtonControlSetup";
			text2 = "ControlSetup";
			break;
		case "DoneButtonControlSetup":
			// The wrap target differs: ControlSetup3Button on console builds, ControllerTypeButton
			// elsewhere.
			if (gc.consoleVersion)
			{
				text = "ControlSetup3Button";
			}
			else
			{
				text = "ControllerTypeButton";
			}
			text2 = "ControlSetup";
			curScrollBar.value = 1f;
			break;
		case "ResetControlsButton":
			// Only a gamepad user moves into the gamepad binding list; otherwise text stays empty
			// and the selection does not move.
			if (gc.playerAgent.controllerType == "Gamepad")
			{
				text = "KeyAttack";
				text2 = "Gamepad";
			}
			break;
		case "KeyAttack":
			text = "KeyCancel";
			text2 = "Gamepad";
			break;
		case "KeyCancel":
			text = "KeyInteract";
			text2 = "Gamepad";
			break;
		case "KeyInteract":
			text = "KeyUseHealth";
			text2 = "Gamepad";
			break;
		case "KeyUseHealth":
			text = "KeyInventory";
			text2 = "Gamepad";
			break;
		case "KeyInventory":
			text = "KeyQuests";
			text2 = "Gamepad";
			break;
		case "KeyQuests":
			text = "KeyStats";
			text2 = "Gamepad";
			break;
		case "KeyStats":
			// The last binding leaves the GamepadControls sub-panel for the control setup Done
			// button.
			text = "DoneButtonControlSetup";
			text2 = "ControlSetup";
			break;
		case "KeySelectUp":
			text = "KeySelectDown";
			text2 = "Gamepad";
			break;
		case "KeySelectDown":
			text = "KeySelectLeft";
			text2 = "Gamepad";
			break;
		case "KeySelectLeft":
			text = "KeySelectRight";
			text2 = "Gamepad";
			break;
		case "KeySelectRight":
			text = "KeySelectNext";
			text2 = "Gamepad";
			break;
		case "KeySelectNext":
			text = "KeySelectPrev";
			text2 = "Gamepad";
			break;
		case "KeySelectPrev":
			text = "KeyMenuJ";
			text2 = "Gamepad";
			break;
		case "KeyMenuJ":
			text = "DoneButtonControlSetup";
			text2 = "ControlSetup";
			break;
		case "EnglishButton":
			text = "ChineseButton";
			text2 = "Languages";
			break;
		case "ChineseButton":
			text = "GermanButton";
			text2 = "Languages";
			break;
		case "GermanButton":
			text = "SpanishButton";
			text2 = "Languages";
			break;
		case "SpanishButton":
			text = "BrazilianButton";
			text2 = "Languages";
			break;
		case "BrazilianButton":
			text = "RussianButton";
			text2 = "Languages";
			break;
		case "RussianButton":
			text = "FrenchButton";
			text2 = "Languages";
			break;
		case "FrenchButton":
			text = "KoreanButton";
			text2 = "Languages";
			break;
		case "KoreanButton":
			// Console builds skip the fan translation toggle.
			if (gc.consoleVersion)
			{
				text = "DoneButtonLanguages";
			}
			else
			{
				text = "FanTranslationsOnButton";
			}
			text2 = "Languages";
			break;
		case "FanTranslationsOnButton":
			text = "DoneButtonLanguages";
			text2 = "Languages";
			break;
		case "DoneButtonLanguages":
			text = "EnglishButton";
			text2 = "Languages";
			curScrollBar.value = 1f;
			break;
		case "TwitchOnButton":
			text = "TwitchNameButton";
			text2 = "Twitch";
			break;
		case "TwitchNameButton":
			text = "TwitchChannelButton";
			text2 = "Twitch";
			break;
		case "TwitchChannelButton":
			text = "TwitchOAuthButton";
			text2 = "Twitch";
			break;
		case "TwitchOAuthButton":
			text = "TwitchVoteDurationButton";
			text2 = "Twitch";
			break;
		case "TwitchVoteDurationButton":
			text = "TwitchTraitsButton";
			text2 = "Twitch";
			break;
		case "TwitchTraitsButton":
			text = "TwitchLevelFeelingsButton";
			text2 = "Twitch";
			break;
		case "TwitchLevelFeelingsButton":
			text = "TwitchRewardsButton";
			text2 = "Twitch";
			break;
		case "TwitchRewardsButton":
			text = "ResetDefaultsButtonTwitch";
			text2 = "Twitch";
			break;
		case "ResetDefaultsButtonTwitch":
			text = "DoneButtonTwitch";
			text2 = "Twitch";
			break;
		case "DoneButtonTwitch":
			text = "TwitchOnButton";
			text2 = "Twitch";
			curScrollBar.value = 1f;
			break;
		case "StartButton":
			text = "StartButton2";
			text2 = "CharacterSelect";
			break;
		case "StartButton2":
			// The free version skips the third and fourth start buttons.
			if (gc.freeVersion)
			{
				text = "StartBackButton";
			}
			else
			{
				text = "StartButton3";
			}
			text2 = "CharacterSelect";
			break;
		case "StartButton3":
			text = "StartButton4";
			text2 = "CharacterSelect";
			break;
		case "StartButton4":
			text = "StartBackButton";
			text2 = "CharacterSelect";
			break;
		case "StartBackButton":
			text = "StartButton";
			text2 = "CharacterSelect";
			break;
		case "StartButtonGameType":
			text = "StartButtonGameType2";
			text2 = "GameTypeSelect";
			break;
		case "StartButtonGameType2":
			text = "StartBackButtonGameType";
			text2 = "GameTypeSelect";
			break;
		case "StartBackButtonGameType":
			text = "StartButtonGameType";
			text2 = "GameTypeSelect";
			break;
		case "BodyType":
			text = "BodyColor";
			text2 = "CharacterCreationAppearance";
			break;
		case "BodyColor":
			text = "HairType";
			text2 = "CharacterCreationAppearance";
			break;
		case "HairType":
			text = "HairColor";
			text2 = "CharacterCreationAppearance";
			break;
		case "HairColor":
			text = "FacialHair";
			text2 = "CharacterCreationAppearance";
			break;
		case "FacialHair":
			text = "SkinColor";
			text2 = "CharacterCreationAppearance";
			break;
		case "SkinColor":
			text = "LegsColor";
			text2 = "CharacterCreationAppearance";
			break;
		case "LegsColor":
			text = "EyesType";
			text2 = "CharacterCreationAppearance";
			break;
		case "EyesType":
			text = "EyesColor";
			text2 = "CharacterCreationAppearance";
			break;
		case "EyesColor":
			text = "StartingHeadPiece";
			text2 = "CharacterCreationAppearance";
			break;
		case "StartingHeadPiece":
			text = "Randomize";
			text2 = "CharacterCreationAppearance";
			break;
		// Character creation panels cycle: Randomize wraps to BodyType, Accuracy wraps to
		// Endurance, and the two basic-detail fields alternate.
		case "Randomize":
			text = "BodyType";
			text2 = "CharacterCreationAppearance";
			break;
		case "Endurance":
			text = "Speed";
			text2 = "CharacterCreationAttributes";
			break;
		case "Speed":
			text = "Strength";
			text2 = "CharacterCreationAttributes";
			break;
		case "Strength":
			text = "Accuracy";
			text2 = "CharacterCreationAttributes";
			break;
		case "Accuracy":
			text = "Endurance";
			text2 = "CharacterCreationAttributes";
			break;
		case "CharacterName":
			text = "CharacterDescription";
			text2 = "CharacterCreationBasicDetails";
			break;
		case "CharacterDescription":
			text = "CharacterName";
			text2 = "CharacterCreationBasicDetails";
			break;
		case "DoneButtonCreditsMenu":
			// The credits Done button stays selected and scrolls the credits one step instead. 40
			// / ((curNumChoices - 8) * 40) reduces to 1 / (curNumChoices - 8), so with 18 choices
			// each press lowers the value by 0.1.
			curScrollBar.value = Mathf.Clamp01(curScrollBar.value - 40f / ((curNumChoices - 8f) * 40f));
			break;
		case "LoadCampaignButton":
			text = "LoadChunkPackButton";
			text2 = "CustomContentMenu";
			break;
		case "LoadChunkPackButton":
			text = "LevelEditorButton";
			text2 = "CustomContentMenu";
			break;
		case "LevelEditorButton":
			text = "GoBackButtonCustomContentMenu";
			text2 = "CustomContentMenu";
			break;
		case "GoBackButtonCustomContentMenu":
			text = "LoadCampaignButton";
			text2 = "CustomContentMenu";
			break;
		case "GoBackCampaignMenu":
			text = "CampaignBrowserTop";
			text2 = "CampaignListings";
			break;
		case "StartChunkPackGame":
			text = "ChunkPackModeButton";
			text2 = "ChunkPackListings";
			break;
		case "ChunkPackModeButton":
			text = "GoBackChunkPackMenu";
			text2 = "ChunkPackListings";
			break;
		case "GoBackChunkPackMenu":
			text = "ChunkPackBrowserTop";
			text2 = "ChunkPackListings";
			break;
		}
		// Runs only when a move target was found; an empty text leaves curSelected as it is.
		if (text != "")
		{
			// Clears the hover flag on the current selection. After a move inside a list,
			// curSelected already holds the new entry here, so the flag is cleared on that entry.
			curSelected.GetComponent<MenuButtonHelper>().mouseEnteredSlot = false;
			if (text == "GameBrowserTop")
			{
				// With no matches the marker falls back to the back button. Because that name is
				// not in the skip list, it then goes through the normal lookup below.
				if (matchHelpers.Count == 0)
				{
					text = "GoBackButtonMultiplayerJoin";
				}
				else
				{
					curSelected = matchHelpers[0].GetComponent<Selectable>();
				}
				float num13 = (float)matchHelpers.Count;
				float num14 = 60f;
				float num15 = 5f;
				float num16 = 0f;
				// Index 0 gives 1 + 1.5 / (N - 5) before clamping, so with 10 matches the value is
				// 1.3 and clamps to 1, the top of the list.
				curScrollBar.value = Mathf.Clamp01(1f - num14 / ((num13 - num15) * num14) * (num16 - (num15 / 2f - 1f)));
			}
			if (text == "CampaignBrowserTop")
			{
				// With no campaigns the target becomes GoBackCampaignMenu, looked up in the
				// campaign menu panel.
				if (campaignHelpers.Count == 0)
				{
					text = "GoBackCampaignMenu";
				}
				else
				{
					curSelected = campaignHelpers[0].GetComponent<Selectable>();
				}
				float num17 = (float)campaignHelpers.Count;
				float num18 = 60f;
				float num19 = 5f;
				float num20 = 0f;
				curScrollBar.value = Mathf.Clamp01(1f - num18 / ((num17 - num19) * num18) * (num20 - (num19 / 2f - 1f)));
			}
			if (text == "ChunkPackBrowserTop")
			{
				if (chunkPackHelpers.Count == 0)
				{
					// With no chunk packs the target is the back button when
					// customContentFromMultiplayer holds and the start-game button otherwise.
					if (customContentFromMultiplayer)
					{
						text = "GoBackChunkPackMenu";
					}
					else
					{
						text = "StartChunkPackGame";
					}
				}
				else
				{
					curSelected = chunkPackHelpers[0].GetComponent<Selectable>();
				}
				float num21 = (float)chunkPackHelpers.Count;
				float num22 = 60f;
				float num23 = 5f;
				float num24 = 0f;
				curScrollBar.value = Mathf.Clamp01(1f - num22 / ((num21 - num23) * num22) * (num24 - (num23 / 2f - 1f)));
			}
			// Markers whose entry was already chosen by index are excluded; every other text names
			// a direct child of the panel picked by text2. Transform.Find returns null for a
			// missing child, so a name absent from that panel makes GetComponent throw a
			// NullReferenceException. If text2 matches no branch, curSelected keeps its value.
			if (text != "GameBrowserTop" && text != "CampaignBrowserTop" && text != "GameListing" && text != "CampaignListing" && text != "ChunkPackBrowserTop" && text != "ChunkPackListing")
			{
				if (text2 == "Home")
				{
					// Home items are direct children of this MenuGUI's own transform, not of a
					// content panel.
					curSelected = base.transform.Find(text).GetComponent<Selectable>();
				}
				else if (text2 == "GameStartMenu")
				{
					curSelected = gameStartMenuContent.transform.Find(text).GetComponent<Selectable>();
				}
				else if (text2 == "DailyRun")
				{
					curSelected = dailyRunScreenContent.transform.Find(text).GetComponent<Selectable>();
				}
				else if (text2 == "CreditsMenu")
				{
					curSelected = creditsMenuContent.transform.Find(text).GetComponent<Selectable>();
				}
				else if (text2 == "CustomContentMenu")
				{
					curSelected = customContentMenuContent.transform.Find(text).GetComponent<Selectable>();
				}
				else if (text2 == "CampaignMenu")
				{
					curSelected = campaignMenuContent.transform.Find(text).GetComponent<Selectable>();
				}
				else if (text2 == "ChunkPackMenu")
				{
					curSelected = chunkPackMenuContent.transform.Find(text).GetComponent<Selectable>();
				}
				else if (text2 == "MultiplayerMenu")
				{
					curSelected = multiplayerMenuContent.transform.Find(text).GetComponent<Selectable>();
				}
				else if (text2 == "MultiplayerHost")
				{
					curSelected = multiplayerHostContent.transform.Find(text).GetComponent<Selectable>();
				}
				else if (text2 == "MultiplayerJoin")
				{
					curSelected = multiplayerJoinContent.transform.Find(text).GetComponent<Selectable>();
				}
				else if (text2 == "MultiplayerLAN")
				{
					curSelected = multiplayerLANContent.transform.Find(text).GetComponent<Selectable>();
				}
				else if (text2 == "MultiplayerSettings")
				{
					curSelected = multiplayerSettingsContent.transform.Find(text).GetComponent<Selectable>();
				}
				else if (text2 == "Settings")
				{
					curSelected = settingsContent.transform.Find(text).GetComponent<Selectable>();
				}
				else if (text2 == "ControlSetup")
				{
					curSelected = controlSetupContent.transform.Find(text).GetComponent<Selectable>();
				}
				else if (text2 == "Gamepad")
				{
					// Gamepad binding buttons sit one level deeper, under the GamepadControls
					// child of the control setup panel.
					curSelected = controlSetupContent.transform.Find("GamepadControls").transform.Find(text).GetComponent<Selectable>();
				}
				else if (text2 == "Graphics")
				{
					curSelected = settingsGraphicsContent.transform.Find(text).GetComponent<Selectable>();
				}
				else if (text2 == "FirstGraphics")
				{
					curSelected = firstGraphicsSelect.transform.Find(text).GetComponent<Selectable>();
				}
				else if (text2 == "Audio")
				{
					curSelected = settingsAudioContent.transform.Find(text).GetComponent<Selectable>();
				}
				else if (text2 == "Gameplay")
				{
					curSelected = settingsGameplayContent.transform.Find(text).GetComponent<Selectable>();
				}
				else if (text2 == "Languages")
				{
					curSelected = settingsLanguagesContent.transform.Find(text).GetComponent<Selectable>();
				}
				else if (text2 == "Twitch")
				{
					curSelected = settingsTwitchContent.transform.Find(text).GetComponent<Selectable>();
				}
				else if (text2 == "CharacterSelect")
				{
					curSelected = characterSelect.transform.Find(text).GetComponent<Selectable>();
				}
				else if (text2 == "GameTypeSelect")
				{
					curSelected = gameTypeSelect.transform.Find(text).GetComponent<Selectable>();
				}
				else if (text2 == "CharacterCreationAppearance")
				{
					// Character creation selections are also stored on characterCreationScript,
					// each panel in its own field, so that script sees the same selection.
					curSelected = gc.mainGUI.characterCreationScript.appearance.transform.Find(text).GetComponent<Selectable>();
					gc.mainGUI.characterCreationScript.curSelectedAppearance = curSelected;
				}
				else if (text2 == "CharacterCreationAttributes")
				{
					curSelected = gc.mainGUI.characterCreationScript.attributesMenu.transform.Find(text).GetComponent<Selectable>();
					gc.mainGUI.characterCreationScript.curSelectedAttributes = curSelected;
				}
				else if (text2 == "CharacterCreationBasicDetails")
				{
					curSelected = gc.mainGUI.characterCreationScript.basicDetails.transform.Find(text).GetComponent<Selectable>();
					gc.mainGUI.characterCreationScript.curSelectedBasicDetails = curSelected;
				}
				else if (text2 == "CampaignListings")
				{
					// CampaignListings and ChunkPackListings search the same panels as
					// CampaignMenu and ChunkPackMenu, but unlike those keys they are excluded from
					// the scroll step below.
					curSelected = campaignMenuContent.transform.Find(text).GetComponent<Selectable>();
				}
				else if (text2 == "ChunkPackListings")
				{
					curSelected = chunkPackMenuContent.transform.Find(text).GetComponent<Selectable>();
				}
				// Outside demo mode, and on panels other than the join screen and the two listing
				// screens, the scrollbar steps down when the new element's world y is below
				// scrollHelperS.
				if (!gc.demoMode && text2 != "MultiplayerJoin" && text2 != "CampaignListings" && text2 != "ChunkPackListings" && curSelected.transform.position.y < scrollHelperS.position.y && curScrollBar != null)
				{
					// Same step as for the credits, 1 / (curNumChoices - 8); for example 0.05 with
					// 28 choices, clamped so the value never drops below 0.
					curScrollBar.value = Mathf.Clamp01(curScrollBar.value - 40f / ((curNumChoices - 8f) * 40f));
				}
			}
		}
	}
}
