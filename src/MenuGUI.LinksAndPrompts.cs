/*
 * Handles the menu's answer buttons, external link buttons, text-field cleanup and per-frame
 * gamepad navigation. The No and OK handlers act on the character creation screen's prompts while
 * that screen is open, and on this menu's own yes/no or notification screens otherwise. Each
 * text-changed handler rewrites its field's text, first with an optional Linux fix and then with a
 * bad-character filter. GamepadNavigation keeps its state in shared fields: the selection pulse
 * timer, control mapper open and close flags, and one select latch for each of four controllers.
 */
using UnityEngine;
using UnityEngine.UI;
public partial class MenuGUI : MonoBehaviour
{
	/// <summary>
	/// Closes at most one character creation prompt per press, testing delete, save, workshop
	/// submit, clear character and cancel in that order, so if several are active only the first
	/// one found closes. Outside character creation, a UserNotFound yes/no screen answers No by
	/// switching user instead of closing.
	/// </summary>
	public void PressedNoButton()
	{
		// The sound plays before any branch, even when no prompt is active and nothing closes.
		gc.audioHandler.PlayMust(gc.playerAgent, "OpenMenu");
		if (gc.mainGUI.openedCharacterCreation)
		{
			if (gc.mainGUI.characterCreationScript.deletePrompt.gameObject.activeSelf)
			{
				gc.mainGUI.characterCreationScript.CloseDeletePrompt();
			}
			else if (gc.mainGUI.characterCreationScript.savePrompt.gameObject.activeSelf)
			{
				gc.mainGUI.characterCreationScript.CloseSavePrompt();
			}
			else if (gc.mainGUI.characterCreationScript.workshopSubmitPrompt.gameObject.activeSelf)
			{
				gc.mainGUI.characterCreationScript.CloseWorkshopSubmitPrompt();
			}
			else if (gc.mainGUI.characterCreationScript.clearCharacterPrompt.gameObject.activeSelf)
			{
				gc.mainGUI.characterCreationScript.CloseClearCharacterPrompt();
			}
			else if (gc.mainGUI.characterCreationScript.cancelPrompt.gameObject.activeSelf)
			{
				gc.mainGUI.characterCreationScript.CloseCancelPrompt();
			}
		}
		else if (yesNoType == "UserNotFound")
		{
			ChangeUser();
		}
		else
		{
			CloseYesNoScreen();
		}
	}

	/// <summary>
	/// OK dismisses the character creation notification while that screen is open, and this menu's
	/// own notification otherwise.
	/// </summary>
	public void PressedOKButton()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "OpenMenu");
		if (gc.mainGUI.openedCharacterCreation)
		{
			gc.mainGUI.characterCreationScript.CloseNotification();
		}
		else
		{
			CloseNotification();
		}
	}

	public void PressedNoThanksButton()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "OpenMenu");
		CloseMultBetaNotification();
	}

	/// <summary>
	/// Each link handler from here on passes a fixed address to Application.OpenURL, which opens it
	/// with the platform's default handler. None of them plays a sound or changes menu state.
	/// </summary>
	public void PressedWebsiteButton()
	{
		Application.OpenURL("http://game.example");
	}

	public void PressedDownloadButton()
	{
		Application.OpenURL("http://game.example/downloads.html");
	}

	public void PressedMailChimpButton()
	{
		Application.OpenURL("http://eepurl.com/NEWSLETTER_ID");
	}

	public void PressedFacebookButton()
	{
		Application.OpenURL("http://facebook.com/examplegame");
	}

	public void PressedTwitterButton()
	{
		Application.OpenURL("http://twitter.com/exampledev");
	}

	public void PressedDevlogButton()
	{
		Application.OpenURL("http://steamcommunity.com/games/000000/announcements/");
	}

	public void PressedWikiButton()
	{
		Application.OpenURL("http://wiki.game.example/Game_Wiki");
	}

	public void PressedDiscordButton()
	{
		Application.OpenURL("https://discord.gg/INVITE_CODE");
	}

	public void PressedTroubleshootingButton()
	{
		Application.OpenURL("https://help.game.example/troubleshooting");
	}

	public void PressedSteamButton()
	{
		Application.OpenURL("http://store.steampowered.com/app/000000/");
	}

	public void PressedForumsButton()
	{
		Application.OpenURL("http://steamcommunity.com/app/000000/discussions/");
	}

	public void PressedGetSoundtrackButton()
	{
		Application.OpenURL("http://soundtrack.example/");
	}

	public void PressedGetBetaButton()
	{
		Application.OpenURL("http://game.example/downloadsbeta.html");
	}

	public void PressedTempNotificationButton()
	{
		Application.OpenURL("https://steamcommunity.com/app/000000/discussions/0/1696046342852778210/");
	}

	public void PressedOpenWorkshopButton()
	{
		Application.OpenURL("https://steamcommunity.com/app/000000/workshop/");
	}

	/// <summary>
	/// The store page is chosen only by gc.usingGDK.
	/// </summary>
	public void PressedDLCBannerButton()
	{
		if (gc.usingGDK)
		{
			Application.OpenURL("https://www.microsoft.com/store/productid/PRODUCT_ID");
		}
		else
		{
			Application.OpenURL("https://store.steampowered.com/app/000001/");
		}
	}

	public void PressedSequelBannerButton()
	{
		Application.OpenURL("https://store.steampowered.com/app/000002/");
	}

	/// <summary>
	/// The language test needs an exact string match. Any other value, null included, falls through
	/// to the default form.
	/// </summary>
	public void PressedSurveyButton()
	{
		if (gc.sessionDataBig.gameLanguage == "russian")
		{
			Application.OpenURL("https://forms.gle/SURVEY_ID_RU");
		}
		else if (gc.sessionDataBig.gameLanguage == "schinese")
		{
			Application.OpenURL("https://wj.qq.com/s2/SURVEY_ID_ZH/");
		}
		else
		{
			Application.OpenURL("https://forms.gle/SURVEY_ID");
		}
	}

	public void PressedNewsletterButton()
	{
		Application.OpenURL("https://newsletter.example/subscribe?u=LIST_USER_ID&id=LIST_ID");
	}

	/// <summary>
	/// The Linux fix runs first so that the bad-character filter sees its output. GameObject.Find
	/// only returns active objects, so a field named HostNameField must be active in the scene
	/// whenever this runs.
	/// </summary>
	public void TextChangedHostName()
	{
		if (gc.linuxVersion)
		{
			GameObject.Find("HostNameField").GetComponent<InputField>().text = gc.linuxFixString(GameObject.Find("HostNameField").GetComponent<InputField>().text);
		}
		GameObject.Find("HostNameField").GetComponent<InputField>().text = gc.steamGog.RemoveBadCharactersFromName(GameObject.Find("HostNameField").GetComponent<InputField>().text);
	}

	public void TextChangedHostPlayerName()
	{
		if (gc.linuxVersion)
		{
			GameObject.Find("HostPlayerNameField").GetComponent<InputField>().text = gc.linuxFixString(GameObject.Find("HostPlayerNameField").GetComponent<InputField>().text);
		}
		GameObject.Find("HostPlayerNameField").GetComponent<InputField>().text = gc.steamGog.RemoveBadCharactersFromName(GameObject.Find("HostPlayerNameField").GetComponent<InputField>().text);
	}

	/// <summary>
	/// Passwords go through the same name filter, so they can only keep the characters that
	/// RemoveBadCharactersFromName allows.
	/// </summary>
	public void TextChangedHostPassword()
	{
		if (gc.linuxVersion)
		{
			GameObject.Find("HostPasswordField").GetComponent<InputField>().text = gc.linuxFixString(GameObject.Find("HostPasswordField").GetComponent<InputField>().text);
		}
		GameObject.Find("HostPasswordField").GetComponent<InputField>().text = gc.steamGog.RemoveBadCharactersFromName(GameObject.Find("HostPasswordField").GetComponent<InputField>().text);
	}

	public void TextChangedLANPlayerName()
	{
		if (gc.linuxVersion)
		{
			GameObject.Find("LANPlayerNameField").GetComponent<InputField>().text = gc.linuxFixString(GameObject.Find("LANPlayerNameField").GetComponent<InputField>().text);
		}
		GameObject.Find("LANPlayerNameField").GetComponent<InputField>().text = gc.steamGog.RemoveBadCharactersFromName(GameObject.Find("LANPlayerNameField").GetComponent<InputField>().text);
	}

	public void TextChangedPasswordEntry()
	{
		if (gc.linuxVersion)
		{
			GameObject.Find("PasswordEntryField").GetComponent<InputField>().text = gc.linuxFixString(GameObject.Find("PasswordEntryField").GetComponent<InputField>().text);
		}
		GameObject.Find("PasswordEntryField").GetComponent<InputField>().text = gc.steamGog.RemoveBadCharactersFromName(GameObject.Find("PasswordEntryField").GetComponent<InputField>().text);
	}

	/// <summary>
	/// This field is reached by path under multiplayerJoinContent instead of a scene-wide name
	/// search, and Transform.Find also finds inactive children.
	/// </summary>
	public void TextChangedClientName()
	{
		if (gc.linuxVersion)
		{
			multiplayerJoinContent.transform.Find("ClientPlayerNameButton").transform.Find("ClientPlayerNameField").GetComponent<InputField>().text = gc.linuxFixString(multiplayerJoinContent.transform.Find("ClientPlayerNameButton").transform.Find("ClientPlayerNameField").GetComponent<InputField>().text);
		}
		multiplayerJoinContent.transform.Find("ClientPlayerNameButton").transform.Find("ClientPlayerNameField").GetComponent<InputField>().text = gc.steamGog.RemoveBadCharactersFromName(multiplayerJoinContent.transform.Find("ClientPlayerNameButton").transform.Find("ClientPlayerNameField").GetComponent<InputField>().text);
	}

	public void TextChangedCharacterName()
	{
		if (gc.linuxVersion)
		{
			GameObject.Find("CharacterNameField").GetComponent<InputField>().text = gc.linuxFixString(GameObject.Find("CharacterNameField").GetComponent<InputField>().text);
		}
		GameObject.Find("CharacterNameField").GetComponent<InputField>().text = gc.steamGog.RemoveBadCharactersFromName(GameObject.Find("CharacterNameField").GetComponent<InputField>().text);
	}

	public void TextChangedCharacterDescription()
	{
		if (gc.linuxVersion)
		{
			GameObject.Find("CharacterDescriptionField").GetComponent<InputField>().text = gc.linuxFixString(GameObject.Find("CharacterDescriptionField").GetComponent<InputField>().text);
		}
		GameObject.Find("CharacterDescriptionField").GetComponent<InputField>().text = gc.steamGog.RemoveBadCharactersFromName(GameObject.Find("CharacterDescriptionField").GetComponent<InputField>().text);
	}

	/// <summary>
	/// Brightness and scrolling are handled before the gamepad check, so they run for mouse users
	/// too. Selection moves and submit presses are handled only when the player agent, or the
	/// character creation agent, uses a gamepad.
	/// </summary>
	public void GamepadNavigation()
	{
		// Brightness swings 40 above and below selectionBoxBrightnessStart. For example, with
		// timePassed near 0.26, sin(1.57) is about 1, giving start + 40.
		selectionBoxBrightness = Mathf.Sin(6f * timePassed) * 40f + selectionBoxBrightnessStart;
		// Time advances after brightness is computed, so each frame shows the previous frame's
		// phase. Unscaled time keeps the pulse going while the game's timeScale is zero.
		timePassed += Time.unscaledDeltaTime;
		// Outside demo mode, an open feedback form, the virtual keyboard, or an unfinished logo
		// animation skips the rest of the method, including the reset of controlMapperJustClosed
		// at the end.
		if (!gc.demoMode && (feedbackFormGo.activeSelf || accessingVirtualKeyboard || !logoMenu.finishedAnimation))
		{
			return;
		}
		// While either mapper is open, each Window flag records whether that mapper's canvas
		// currently has a Window child.
		if (controlMapper.isOpen || controlMapper2.isOpen)
		{
			controlMapperWasJustOpen = true;
			if (controlMapperCanvas.Find("Window") != null)
			{
				controlMapperWindowWasJustOpen = true;
			}
			else
			{
				controlMapperWindowWasJustOpen = false;
			}
			if (controlMapper2Canvas.Find("Window") != null)
			{
				controlMapper2WindowWasJustOpen = true;
			}
			else
			{
				controlMapper2WindowWasJustOpen = false;
			}
		}
		else
		{
			// On the first frame after both mappers close, controlMapperJustClosed is set. It
			// blocks selection and submit for the rest of this frame.
			if (controlMapperWasJustOpen)
			{
				controlMapperJustClosed = true;
				gc.audioHandler.PlayMust(gc.playerAgent, "CloseMenu");
				// ControlSetup2 is hidden unless firstGraphicsSelect is active.
				if (!firstGraphicsSelect.activeSelf)
				{
					controlSetup.transform.Find("ControlSetup2").gameObject.SetActive(false);
				}
			}
			controlMapperWasJustOpen = false;
		}
		// devCheat is true only on frames where m, l and i are all held at once.
		if (Input.GetKey("m") && Input.GetKey("l") && Input.GetKey("i"))
		{
			devCheat = true;
		}
		else
		{
			devCheat = false;
		}
		if (curScrollBar != null)
		{
			// Scroll wheel down lowers the value and up raises it, and Clamp01 keeps it within 0
			// to 1. Example: with 15 matches, each step is 30/((15-5)*30) = 0.1. In other menus
			// with curNumChoices at 18, it is 40/((18-8)*40) = 0.1.
			if (Input.GetAxis("Mouse ScrollWheel") < 0f)
			{
				if (multiplayerJoin.activeSelf || campaignMenu.activeSelf || chunkPackMenu.activeSelf)
				{
					curScrollBar.value = Mathf.Clamp01(curScrollBar.value - 30f / ((matchesGo.Count - 5f) * 30f));
				}
				else
				{
					curScrollBar.value = Mathf.Clamp01(curScrollBar.value - 40f / ((curNumChoices - 8f) * 40f));
				}
			}
			else if (Input.GetAxis("Mouse ScrollWheel") > 0f)
			{
				if (multiplayerJoin.activeSelf || campaignMenu.activeSelf || chunkPackMenu.activeSelf)
				{
					curScrollBar.value = Mathf.Clamp01(curScrollBar.value + 30f / ((matchesGo.Count - 5f) * 30f));
				}
				else
				{
					curScrollBar.value = Mathf.Clamp01(curScrollBar.value + 40f / ((curNumChoices - 8f) * 40f));
				}
			}
		}
		// flag lets a gamepad-driven character creation agent navigate even when the player agent
		// is not on a gamepad.
		bool flag = false;
		if (gc.mainGUI.openedCharacterCreation && gc.mainGUI.characterCreationScript.agent != null && gc.mainGUI.characterCreationScript.agent.controllerType == "Gamepad")
		{
			flag = true;
		}
		if (gc.playerAgent.controllerType == "Gamepad" || flag)
		{
			if (!screenBlocker.activeSelf && !controlMapper.isOpen && !controlMapper2.isOpen && !controlMapperJustClosed && !genericJustClosed && !blackScreenCanvasGroup.blocksRaycasts)
			{
				// num stays 0 outside character creation, and 0 lets all four controllers
				// navigate. In character creation it takes agent.isPlayer, and a value of 1 to 4
				// limits input to that one controller.
				int num = 0;
				if (gc.mainGUI.openedCharacterCreation)
				{
					num = gc.mainGUI.characterCreationScript.agent.isPlayer;
				}
				if (num == 0 || num == 1)
				{
					// While blockSelect is set, controller one's direction is ignored until
					// GetAnalogNEWS(1) reads None, which clears the latch. Index 0 of
					// analogNEWSDir pairs here with GetAnalogNEWS(1).
					if (!blockSelect)
					{
						string text = gc.playerControl.analogNEWSDir[0];
						if (text == "N")
						{
							SelectUp();
						}
						else if (text == "S")
						{
							SelectDown();
						}
						else if (text == "E")
						{
							SelectRight();
						}
						else if (text == "W")
						{
							SelectLeft();
						}
					}
					else if (gc.playerControl.GetAnalogNEWS(1) == "None")
					{
						blockSelect = false;
					}
				}
				// Controller one can submit on any screen, while controllers two to four count
				// only off the title screen. In character creation only the controller matching
				// num counts, or any controller when num is 0. Example: with num 3, only
				// rewiredPlayer[2] submits.
				if (((gc.playerControl.rewiredPlayer[0].GetButtonDown("UISubmit") || gc.playerControl.rewiredPlayer[0].GetButtonDown("MenuJJ")) && (!gc.mainGUI.openedCharacterCreation || num == 0 || num == 1)) || (!titleScreen && ((gc.playerControl.rewiredPlayer[1].GetButtonDown("UISubmit") || gc.playerControl.rewiredPlayer[1].GetButtonDown("MenuJJ")) && (!gc.mainGUI.openedCharacterCreation || num == 0 || num == 2))) || (!titleScreen && ((gc.playerControl.rewiredPlayer[2].GetButtonDown("UISubmit") || gc.playerControl.rewiredPlayer[2].GetButtonDown("MenuJJ")) && (!gc.mainGUI.openedCharacterCreation || num == 0 || num == 3))) || (!titleScreen && (gc.playerControl.rewiredPlayer[3].GetButtonDown("UISubmit") || gc.playerControl.rewiredPlayer[3].GetButtonDown("MenuJJ")) && (!gc.mainGUI.openedCharacterCreation || num == 0 || num == 4)))
				{
					SelectButton();
				}
				// On console title screens without dcContent, the extra button starts a DLC
				// purchase, but only while one of the listed main title buttons is selected.
				if (gc.consoleVersion && titleScreen && !gc.dcContent && gc.playerControl.rewiredPlayer[0].GetButtonDown("UIExtra2") && curSelected != null && (curSelected.name == "ResumeGame" || curSelected.name == "StartNewGame" || curSelected.name == "SettingsButton" || curSelected.name == "ReadThisButton" || curSelected.name == "GiveFeedback" || curSelected.name == "Quit"))
				{
					Debug.Log("Pressed DLC Purchase");
					gc.consoleFunctions.BuyDLC();
				}
				// The second, third and fourth controllers use the same latch pattern as the
				// first, each with its own blockSelect field.
				if (num == 0 || num == 2)
				{
					if (!blockSelect2)
					{
						string text2 = gc.playerControl.analogNEWSDir[1];
						if (text2 == "N")
						{
							SelectUp();
						}
						else if (text2 == "S")
						{
							SelectDown();
						}
						else if (text2 == "E")
						{
							SelectRight();
						}
						else if (text2 == "W")
						{
							SelectLeft();
						}
					}
					else if (gc.playerControl.GetAnalogNEWS(2) == "None")
					{
						blockSelect2 = false;
					}
				}
				if (num == 0 || num == 3)
				{
					if (!blockSelect3)
					{
						string text3 = gc.playerControl.analogNEWSDir[2];
						if (text3 == "N")
						{
							SelectUp();
						}
						else if (text3 == "S")
						{
							SelectDown();
						}
						else if (text3 == "E")
						{
							SelectRight();
						}
						else if (text3 == "W")
						{
							SelectLeft();
						}
					}
					else if (gc.playerControl.GetAnalogNEWS(3) == "None")
					{
						blockSelect3 = false;
					}
				}
				if (num == 0 || num == 4)
				{
					if (!blockSelect4)
					{
						string text4 = gc.playerControl.analogNEWSDir[3];
						if (text4 == "N")
						{
							SelectUp();
						}
						else if (text4 == "S")
						{
							SelectDown();
						}
						else if (text4 == "E")
						{
							SelectRight();
						}
						else if (text4 == "W")
						{
							SelectLeft();
						}
					}
					else if (gc.playerControl.GetAnalogNEWS(4) == "None")
					{
						blockSelect4 = false;
					}
				}
			}
			// The instruction text refreshes only when the selection has changed and neither
			// mapper is open. prevSelected is updated on every gamepad frame, including frames
			// where input was blocked.
			if (prevSelected != curSelected && !controlMapper.isOpen && !controlMapper2.isOpen && curSelected != null)
			{
				MousedOverInstructionText(curSelected.name);
			}
			prevSelected = curSelected;
		}
		// This reset runs on every frame that passes the early return, so the block after a mapper
		// closes lasts a single frame.
		controlMapperJustClosed = false;
	}
}
