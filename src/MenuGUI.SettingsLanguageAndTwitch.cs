/*
 * Handles a set of settings-menu actions on MenuGUI: cycling controller button-image choices,
 * switching language and fan translations, toggling the twitch options and stepping the vote
 * duration, showing hover instructions, starting a key rebind, and turning input names into short
 * labels or sprites. Most Pressed handlers play a menu sound, change a value on gc.sessionDataBig,
 * then call the matching Set...Text method. That method finds the button's Text2 child and writes
 * a localized label from gc.nameDB. Language changes either reload the main menu on the title
 * screen or show a next-level notice and save settings. The fan-translation refresh runs through
 * coroutines that wait a frame before updating labels and broadcasting ChangeLanguage, while
 * FixText and GetButtonSprite are exact-string lookups with a pass-through or blank fallback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Rewired;
using Rewired.Integration.UnityUI;
using System;

public partial class MenuGUI : MonoBehaviour
{
    /// <summary>
    /// Steps backward through a five-value ring of image-set names. It uses the same order and
    /// fallback as PressedDecreaseButtonImagesG4 uses for the G4 setting. Starting from Recommended
    /// it wraps to the last named set instead of stopping, so the choice never runs off either end.
    /// The label is refreshed only after the new value is stored.
    /// </summary>
    public void PressedDecreaseButtonImagesG3()
    {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");

        if (gc.sessionDataBig.buttonImagesG3 == "Recommended")
        {
            gc.sessionDataBig.buttonImagesG3 = "NintendoSwitch";
        }
        else if (gc.sessionDataBig.buttonImagesG3 == "NintendoSwitch")
        {
            gc.sessionDataBig.buttonImagesG3 = "PlayStation";
        }
        else if (gc.sessionDataBig.buttonImagesG3 == "PlayStation")
        {
            gc.sessionDataBig.buttonImagesG3 = "XboxOne";
        }
        else if (gc.sessionDataBig.buttonImagesG3 == "XboxOne")
        {
            gc.sessionDataBig.buttonImagesG3 = "Xbox360";
        }
        else if (gc.sessionDataBig.buttonImagesG3 == "Xbox360")
        {
            gc.sessionDataBig.buttonImagesG3 = "Recommended";
        }
        else
        {
            // Reached by any unrecognised value or null, because string == is false for every
            // branch above. Resetting to Recommended puts a bad stored value back inside the ring
            // on the first press.
            gc.sessionDataBig.buttonImagesG3 = "Recommended";
        }

        // Rewrites the G3 label from the value just stored, so the button never shows the previous
        // choice.
        SetButtonImagesG3Text();
    }
    /// <summary>
    /// Writes the localized name of the current G4 choice into the Text2 child of
    /// ButtonImagesG4Button under controlSetupContent, using the stored value itself as the
    /// Interface name key. A value that matches no branch leaves the label as it was. Both children
    /// must exist, since a null from Find is dereferenced at once.
    /// </summary>
    public void SetButtonImagesG4Text()
    {
        Text buttonImagesG3Text = controlSetupContent.transform.Find("ButtonImagesG4Button").transform.Find("Text2").GetComponent<Text>();
        if (gc.sessionDataBig.buttonImagesG4 == "Recommended")
        {
            buttonImagesG3Text.text = gc.nameDB.GetName("Recommended", "Interface");
        }
        else if (gc.sessionDataBig.buttonImagesG4 == "Xbox")
        {
            buttonImagesG3Text.text = gc.nameDB.GetName("Xbox", "Interface");
        }
        else if (gc.sessionDataBig.buttonImagesG4 == "Xbox360")
        {
            buttonImagesG3Text.text = gc.nameDB.GetName("Xbox360", "Interface");
        }
        else if (gc.sessionDataBig.buttonImagesG4 == "XboxOne")
        {
            buttonImagesG3Text.text = gc.nameDB.GetName("XboxOne", "Interface");
        }
        else if (gc.sessionDataBig.buttonImagesG4 == "PlayStation")
        {
            buttonImagesG3Text.text = gc.nameDB.GetName("PlayStation", "Interface");
        }
        else if (gc.sessionDataBig.buttonImagesG4 == "NintendoSwitch")
        {
            buttonImagesG3Text.text = gc.nameDB.GetName("NintendoSwitch", "Interface");
        }

        // buttonImagesG4Setting copies the session value on every call, even when no branch
        // matched, so it follows the stored value rather than the visible label.
        buttonImagesG4Setting = gc.sessionDataBig.buttonImagesG4;
    }
    /// <summary>
    /// Steps forward through the ring: Recommended, then four named image sets, then back to
    /// Recommended. PressedDecreaseButtonImagesG4 walks the same five values in reverse, so one
    /// increase followed by one decrease returns to the starting value. An unrecognised or null
    /// value resets to Recommended.
    /// </summary>
    public void PressedIncreaseButtonImagesG4()
    {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");

        if (gc.sessionDataBig.buttonImagesG4 == "Recommended")
        {
            gc.sessionDataBig.buttonImagesG4 = "Xbox360";
        }
        else if (gc.sessionDataBig.buttonImagesG4 == "Xbox360")
        {
            gc.sessionDataBig.buttonImagesG4 = "XboxOne";
        }
        else if (gc.sessionDataBig.buttonImagesG4 == "XboxOne")
        {
            gc.sessionDataBig.buttonImagesG4 = "PlayStation";
        }
        else if (gc.sessionDataBig.buttonImagesG4 == "PlayStation")
        {
            gc.sessionDataBig.buttonImagesG4 = "NintendoSwitch";
        }
        else if (gc.sessionDataBig.buttonImagesG4 == "NintendoSwitch")
        {
            gc.sessionDataBig.buttonImagesG4 = "Recommended";
        }
        else
        {
            gc.sessionDataBig.buttonImagesG4 = "Recommended";
        }

        SetButtonImagesG4Text();
    }
    /// <summary>
    /// Mirror of PressedIncreaseButtonImagesG4. From Recommended it wraps to the last set, and from
    /// the first named set it returns to Recommended.
    /// </summary>
    public void PressedDecreaseButtonImagesG4()
    {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");

        if (gc.sessionDataBig.buttonImagesG4 == "Recommended")
        {
            gc.sessionDataBig.buttonImagesG4 = "NintendoSwitch";
        }
        else if (gc.sessionDataBig.buttonImagesG4 == "NintendoSwitch")
        {
            gc.sessionDataBig.buttonImagesG4 = "PlayStation";
        }
        else if (gc.sessionDataBig.buttonImagesG4 == "PlayStation")
        {
            gc.sessionDataBig.buttonImagesG4 = "XboxOne";
        }
        else if (gc.sessionDataBig.buttonImagesG4 == "XboxOne")
        {
            gc.sessionDataBig.buttonImagesG4 = "Xbox360";
        }
        else if (gc.sessionDataBig.buttonImagesG4 == "Xbox360")
        {
            gc.sessionDataBig.buttonImagesG4 = "Recommended";
        }
        else
        {
            gc.sessionDataBig.buttonImagesG4 = "Recommended";
        }

        SetButtonImagesG4Text();
    }


    /// <summary>
    /// Applies the language through gc.ChangeLanguage before deciding how to present the change. On
    /// the title screen, the menu is rebuilt by quitting to the main menu with the reason string
    /// ChangedLanguage. During play, a notice says the change takes effect next level and settings
    /// are saved. The save call here sits only in the in-play branch.
    /// </summary>
    public void PressedChangeLanguage(string myLanguage)
    {
        gc.audioHandler.PlayMust(gc.playerAgent, "OpenMenu");

        gc.ChangeLanguage(myLanguage);

        if (titleScreen == true)
        {
            gc.loadLevel.QuitToMainMenu("ChangedLanguage");
        }
        else
        {
            // notificationType is assigned before OpenNotification is called, the same order used
            // by IncreaseFanTranslationsOn2 and PressedChangeKey.
            notificationType = "TakesEffectNextLevel";
            OpenNotification();

            gc.saveLoad.SaveSettings();
        }

    }
    /// <summary>
    /// Menu entry point that adds the move sound. The toggle itself lives in
    /// IncreaseFanTranslationsOn, which can be called without the sound.
    /// </summary>
    public void PressedIncreaseFanTranslationsOn()
    {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");

        IncreaseFanTranslationsOn();
    }
    /// <summary>
    /// Flips fanTranslationsOn. Only the off-to-on direction calls gc.nameDB.GetTranslations, so
    /// translations are fetched before the deferred refresh reads names; turning them off fetches
    /// nothing. The remaining work goes to a coroutine, so labels and the language switch update a
    /// frame later.
    /// </summary>
    public void IncreaseFanTranslationsOn()
    {
        if (gc.sessionDataBig.fanTranslationsOn == true)
        {
            gc.sessionDataBig.fanTranslationsOn = false;
        }
        else
        {
            gc.sessionDataBig.fanTranslationsOn = true;
            gc.nameDB.GetTranslations();
        }


        StartCoroutine(IncreaseFanTranslationsOn2());
    }
    /// <summary>
    /// Waits one frame, then marks newLanguageNextLevel and refreshes the label. It then either
    /// reloads the main menu or shows the next-level notice and saves. SetFanTranslationsOnText
    /// starts its own one-frame coroutine, so the label text and the ChangeLanguage broadcast come
    /// one frame after the reload or notice is requested, two frames after the toggle.
    /// </summary>
    IEnumerator IncreaseFanTranslationsOn2()
    {
        yield return null;

        // Set on every toggle, whichever direction fanTranslationsOn moved.
        gc.sessionDataBig.newLanguageNextLevel = true;
        SetFanTranslationsOnText();

        if (titleScreen)
        {
            gc.loadLevel.QuitToMainMenu("ChangedLanguage");
        }
        else
        {
            notificationType = "TakesEffectNextLevel";
            OpenNotification();

            gc.saveLoad.SaveSettings();
        }
    }
    /// <summary>
    /// Starts the delayed refresh on this MonoBehaviour and returns at once, before the label has
    /// changed.
    /// </summary>
    public void SetFanTranslationsOnText()
    {
        StartCoroutine(SetFanTranslationsOnText2());
    }
    /// <summary>
    /// After one frame, shows On or Off from the stored flag, then calls SetupMenuText. It then
    /// broadcasts ChangeLanguage to components on this GameObject and its children. The broadcast
    /// comes last, so receivers run after this menu's own text is updated.
    /// </summary>
    public IEnumerator SetFanTranslationsOnText2()
    {
        yield return null;

        Text fanTranslationsOnText = settingsLanguagesContent.transform.Find("FanTranslationsOnButton").transform.Find("Text2").GetComponent<Text>();
        if (gc.sessionDataBig.fanTranslationsOn == true)
        {
            fanTranslationsOnText.text = gc.nameDB.GetName("On", "Interface");
        }
        else
        {
            fanTranslationsOnText.text = gc.nameDB.GetName("Off", "Interface");
        }

        SetupMenuText();
        // BroadcastMessage with its default options logs an error when no component in the
        // hierarchy has a ChangeLanguage method.
        BroadcastMessage("ChangeLanguage");
    }
    /// <summary>
    /// Opens a fixed web page through Application.OpenURL; no setting changes.
    /// </summary>
    public void PressedFanTranslationsButton()
    {
        Application.OpenURL("http://steamcommunity.com/app/512900/discussions/");
    }

    #region twitch
    /// <summary>
    /// Only raises stoppedModifyingTwitchField; nothing in this file reads or clears it.
    /// </summary>
    public void StoppedModifyingTwitchField()
    {
        stoppedModifyingTwitchField = true;
    }
    /// <summary>
    /// Flips twitchOn and rewrites its label. Unlike the language toggles, it neither saves
    /// settings nor shows a notice.
    /// </summary>
    public void PressedIncreaseTwitchOn()
    {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");

        if (gc.sessionDataBig.twitchOn == true)
        {
            gc.sessionDataBig.twitchOn = false;
        }
        else
        {
            gc.sessionDataBig.twitchOn = true;
        }

        SetTwitchOnText();
    }
    /// <summary>
    /// Reads the stored flag rather than a parameter, so calling it at any time brings the On/Off
    /// label back in line with session data.
    /// </summary>
    public void SetTwitchOnText()
    {
        Text textDisplay = settingsTwitchContent.transform.Find("TwitchOnButton").transform.Find("Text2").GetComponent<Text>();
        if (gc.sessionDataBig.twitchOn == true)
        {
            textDisplay.text = gc.nameDB.GetName("On", "Interface");
        }
        else
        {
            textDisplay.text = gc.nameDB.GetName("Off", "Interface");
        }
    }
    /// <summary>
    /// Opens a fixed external page through Application.OpenURL; nothing is stored.
    /// </summary>
    public void PressedTwitchOAuthButton()
    {
        Application.OpenURL("http://twitchapps.com/tmi");
    }
    /// <summary>
    /// Raises the vote duration by 10 while it is below 180. From 170, one press gives 180, and
    /// further presses leave it there. A value off the 10-step grid, such as 175, still passes the
    /// check and becomes 185.
    /// </summary>
    public void PressedIncreaseTwitchVoteDuration()
    {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");

        if (gc.sessionDataBig.twitchVoteDuration < 180)
        {
            gc.sessionDataBig.twitchVoteDuration += 10;
        }

        SetTwitchVoteDurationText();
    }
    /// <summary>
    /// Lowers the duration by 10 while it is above 10: 20 becomes 10 and stays there, while 15
    /// passes the check and becomes 5. With the increase guard, multiples of 10 stay within 10 to
    /// 180.
    /// </summary>
    public void PressedDecreaseTwitchVoteDuration()
    {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");

        if (gc.sessionDataBig.twitchVoteDuration > 10)
        {
            gc.sessionDataBig.twitchVoteDuration -= 10;
        }

        SetTwitchVoteDurationText();
    }
    /// <summary>
    /// Shows the raw number from ToString with no localized unit or formatting.
    /// </summary>
    public void SetTwitchVoteDurationText()
    {
        Text textDisplay = settingsTwitchContent.transform.Find("TwitchVoteDurationButton").transform.Find("Text2").GetComponent<Text>();

        textDisplay.text = (gc.sessionDataBig.twitchVoteDuration).ToString();
    }

    /// <summary>
    /// Flips twitchTraits and refreshes its label; nothing is saved here.
    /// </summary>
    public void PressedIncreaseTwitchTraits()
    {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");

        if (gc.sessionDataBig.twitchTraits == true)
        {
            gc.sessionDataBig.twitchTraits = false;
        }
        else
        {
            gc.sessionDataBig.twitchTraits = true;
        }

        SetTwitchTraitsText();
    }
    /// <summary>
    /// Shows On or Off for twitchTraits in the Text2 child of TwitchTraitsButton under
    /// settingsTwitchContent.
    /// </summary>
    public void SetTwitchTraitsText()
    {
        Text textDisplay = settingsTwitchContent.transform.Find("TwitchTraitsButton").transform.Find("Text2").GetComponent<Text>();
        if (gc.sessionDataBig.twitchTraits == true)
        {
            textDisplay.text = gc.nameDB.GetName("On", "Interface");
        }
        else
        {
            textDisplay.text = gc.nameDB.GetName("Off", "Interface");
        }
    }
    /// <summary>
    /// Flips twitchLevelFeelings and refreshes its label; nothing is saved here.
    /// </summary>
    public void PressedIncreaseTwitchLevelFeelings()
    {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");

        if (gc.sessionDataBig.twitchLevelFeelings == true)
        {
            gc.sessionDataBig.twitchLevelFeelings = false;
        }
        else
        {
            gc.sessionDataBig.twitchLevelFeelings = true;
        }

        SetTwitchLevelFeelingsText();
    }
    /// <summary>
    /// Shows On or Off for twitchLevelFeelings, following the same Find path pattern as the other
    /// twitch labels.
    /// </summary>
    public void SetTwitchLevelFeelingsText()
    {
        Text textDisplay = settingsTwitchContent.transform.Find("TwitchLevelFeelingsButton").transform.Find("Text2").GetComponent<Text>();
        if (gc.sessionDataBig.twitchLevelFeelings == true)
        {
            textDisplay.text = gc.nameDB.GetName("On", "Interface");
        }
        else
        {
            textDisplay.text = gc.nameDB.GetName("Off", "Interface");
        }
    }

    /// <summary>
    /// Flips twitchRewards and refreshes its label; nothing is saved here.
    /// </summary>
    public void PressedIncreaseTwitchRewards()
    {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");

        if (gc.sessionDataBig.twitchRewards == true)
        {
            gc.sessionDataBig.twitchRewards = false;
        }
        else
        {
            gc.sessionDataBig.twitchRewards = true;
        }

        SetTwitchRewardsText();
    }
    /// <summary>
    /// Shows On or Off for twitchRewards in the Text2 child of TwitchRewardsButton.
    /// </summary>
    public void SetTwitchRewardsText()
    {
        Text textDisplay = settingsTwitchContent.transform.Find("TwitchRewardsButton").transform.Find("Text2").GetComponent<Text>();
        if (gc.sessionDataBig.twitchRewards == true)
        {
            textDisplay.text = gc.nameDB.GetName("On", "Interface");
        }
        else
        {
            textDisplay.text = gc.nameDB.GetName("Off", "Interface");
        }
    }
    #endregion


    /// <summary>
    /// Shows help for the hovered element named by type. While character creation is open, only the
    /// attributes detail panel is written, using type and type plus _D as keys. That happens only
    /// when the selected space is Attributes and the element is not MenuSelector; otherwise nothing
    /// changes and instructionText is untouched. Outside character creation, the key is type plus
    /// _Instr, with a console-only key for MinimapButton.
    /// </summary>
    public void MousedOverInstructionText(string type)
    {
        if (gc.mainGUI.openedCharacterCreation == true)
        {
            if (gc.mainGUI.characterCreationScript.selectedSpace == "Attributes" && type != "MenuSelector")
            {
                gc.mainGUI.characterCreationScript.detailsTitleAttributes.text = gc.nameDB.GetName(type, "Interface");
                gc.mainGUI.characterCreationScript.detailsTextAttributes.text = gc.nameDB.GetName(type + "_D", "Interface");
            }
        }
        else
        {
            if (instructionText != null)
            {
                if (type == "MinimapButton" && gc.consoleVersion == true)
                {
                    instructionText.text = gc.nameDB.GetName("MinimapButtonConsole_Instr", "Interface");
                }
                else
                {
                    instructionText.text = gc.nameDB.GetName(type + "_Instr", "Interface");
                }

                // Any result containing E_ is blanked, so such a lookup shows an empty line
                // instead of its text.
                if(instructionText.text.Contains("E_") == true)
                {
                    instructionText.text = "";
                }
            }
        }
    }
    /// <summary>
    /// Clears the hint when the pointer leaves. For any controller type other than Keyboard, it
    /// then refills the hint from curSelected, so help for the focused element stays visible. With
    /// Keyboard or no selection, the line stays empty. The console minimap key and E_ blanking
    /// rules match MousedOverInstructionText.
    /// </summary>
    public void MousedOffInstructionText()
    {
        if (instructionText != null)
        {
            instructionText.text = "";

            if (instructionText != null && curSelected != null)
            {
                if (gc.playerAgent.controllerType != "Keyboard")
                {
                    if(curSelected.name == "MinimapButton" && gc.consoleVersion == true)
                    {
                        instructionText.text = gc.nameDB.GetName("MinimapButtonConsole_Instr", "Interface");
                    }
                    else
                    {
                        instructionText.text = gc.nameDB.GetName(curSelected.name + "_Instr", "Interface");
                    }
                }

                if (instructionText.text.Contains("E_") == true)
                {
                    instructionText.text = "";
                }
            }
        }
    }

    /// <summary>
    /// Starts a rebind for keyName: sets changingKey and changingKeyName, shows screenBlocker, and
    /// writes a prompt into its Text child. Attack and UseHealth are refused while session data
    /// says player 1 uses Gamepad. That early return leaves changingKey, changingKeyName and
    /// screenBlocker as they were.
    /// </summary>
    public void PressedChangeKey(string keyName)
    {
        gc.audioHandler.PlayMust(gc.playerAgent, "OpenMenu");

        if (keyName == "Attack" || keyName == "UseHealth")
        {
            if (gc.sessionDataBig.player1Controller == "Gamepad")
            {
                notificationType = "CantChangeControlsSpecific";
                OpenNotification();
                return;
            }
        }
        
        // The rebind state and blocker are set before the prompt, so the blocker appears even if
        // no prompt branch below matches.
        changingKey = true;
        changingKeyName = keyName;
        screenBlocker.SetActive(true);

        //Set message
        //First, if they are playing with a keyboard
        if (playerNum == 1 && player1Controller == "Keyboard")
        {
            // The prompt depends on playerNum and this class's player1Controller field, not the
            // session value checked above. Player 1 on Keyboard gets ChangeKey; player 2 gets
            // ChangeButton1 when player 1 is on Keyboard and ChangeButton2 otherwise; player 1 on
            // anything else gets ChangeButton1. A playerNum other than 1 or 2 keeps the previous
            // text.
            screenBlocker.transform.Find("Text").GetComponent<Text>().text = gc.nameDB.GetName("ChangeKey", "Interface");
        }
        else if (playerNum == 2 && player1Controller == "Keyboard")
        {
            screenBlocker.transform.Find("Text").GetComponent<Text>().text = gc.nameDB.GetName("ChangeButton1", "Interface");
        }
        else if (playerNum == 1)
        {
            screenBlocker.transform.Find("Text").GetComponent<Text>().text = gc.nameDB.GetName("ChangeButton1", "Interface");
        }
        else if (playerNum == 2)
        {
            screenBlocker.transform.Find("Text").GetComponent<Text>().text = gc.nameDB.GetName("ChangeButton2", "Interface");
        }
    }


    private void OnEnable()
    {

    }
    private void OnDisable()
    {

    }

    /// <summary>
    /// Turns a raw input name into a short display label by exact, case-sensitive match. Any other
    /// string, including null, is returned unchanged, so Space stays Space while Alpha7 becomes 7.
    /// Axis 9+ and 10+ read as LT and RT, axis 7 plus and minus as D-Pad Up and Down, and axis 6
    /// minus and plus as Left and Right.
    /// </summary>
    public string FixText(string myText)
    {
        if (myText == "Mouse0")
        {
            myText = "Left Mouse";
        }
        else if (myText == "Mouse1")
        {
            myText = "Right Mouse";
        }
        else if (myText == "Alpha1")
        {
            myText = "1";
        }
        else if (myText == "Alpha2")
        {
            myText = "2";
        }
        else if (myText == "Alpha3")
        {
            myText = "3";
        }
        else if (myText == "Alpha4")
        {
            myText = "4";
        }
        else if (myText == "Alpha5")
        {
            myText = "5";
        }
        else if (myText == "Alpha6")
        {
            myText = "6";
        }
        else if (myText == "Alpha7")
        {
            myText = "7";
        }
        else if (myText == "Alpha8")
        {
            myText = "8";
        }
        else if (myText == "Alpha9")
        {
            myText = "9";
        }
        else if (myText == "Alpha0")
        {
            myText = "0";
        }

        else if (myText == "Left Shoulder")
        {
            myText = "LB";
        }
        else if (myText == "Right Shoulder")
        {
            myText = "RB";
        }
        else if (myText == "Joy1 Axis 10+")
        {
            myText = "RT";
        }
        else if (myText == "Joy1 Axis 9+")
        {
            myText = "LT";
        }
        else if (myText == "Joystick1Button1")
        {
            myText = "B";
        }
        else if (myText == "Joystick1Button0")
        {
            myText = "A";
        }
        else if (myText == "Joystick1Button2")
        {
            myText = "X";
        }
        else if (myText == "Joystick1Button3")
        {
            myText = "Y";
        }
        else if (myText == "Joystick1Button6")
        {
            myText = "Back";
        }
        else if (myText == "Joystick1Button7")
        {
            myText = "Start";
        }
        else if (myText == "Joystick1Button4")
        {
            myText = "LB";
        }
        else if (myText == "Joystick1Button5")
        {
            myText = "RB";
        }
        else if (myText == "Joystick1Button8")
        {
            myText = "Left Stick";
        }
        else if (myText == "Joystick1Button9")
        {
            myText = "Right Stick";
        }
        else if (myText == "Joy1 Axis 7+")
        {
            myText = "D-Pad Up";
        }
        else if (myText == "Joy1 Axis 7-")
        {
            myText = "D-Pad Down";
        }
        else if (myText == "Joy1 Axis 6-")
        {
            myText = "D-Pad Left";
        }
        else if (myText == "Joy1 Axis 6+")
        {
            myText = "D-Pad Right";
        }

        else if (myText == "Joy2 Axis 10+")
        {
            // Second-pad names give the same labels as their first-pad counterparts, so the result
            // does not show which pad an input belongs to.
            myText = "RT";
        }
        else if (myText == "Joy2 Axis 9+")
        {
            myText = "LT";
        }
        else if (myText == "Joystick2Button1")
        {
            myText = "B";
        }
        else if (myText == "Joystick2Button0")
        {
            myText = "A";
        }
        else if (myText == "Joystick2Button2")
        {
            myText = "X";
        }
        else if (myText == "Joystick2Button3")
        {
            myText = "Y";
        }
        else if (myText == "Joystick2Button6")
        {
            myText = "Back";
        }
        else if (myText == "Joystick2Button7")
        {
            myText = "Start";
        }
        else if (myText == "Joystick2Button4")
        {
            myText = "LB";
        }
        else if (myText == "Joystick2Button5")
        {
            myText = "RB";
        }
        else if (myText == "Joystick2Button8")
        {
            myText = "Left Stick";
        }
        else if (myText == "Joystick2Button9")
        {
            myText = "Right Stick";
        }
        else if (myText == "Joy2 Axis 7+")
        {
            myText = "D-Pad Up";
        }
        else if (myText == "Joy2 Axis 7-")
        {
            myText = "D-Pad Down";
        }
        else if (myText == "Joy2 Axis 6-")
        {
            myText = "D-Pad Left";
        }
        else if (myText == "Joy2 Axis 6+")
        {
            myText = "D-Pad Right";
        }

        return myText;
    }
    /// <summary>
    /// Picks the sprite for an input name, starting from buttonClear so that any unmatched name
    /// gets that sprite. It accepts the raw joystick names that FixText handles, plus element names
    /// from several other naming schemes. Matching is exact and case-sensitive, so both Back and
    /// back are listed, yet BACK would still fall through. All four D-pad directions share
    /// buttonDPad, whereas FixText names each direction.
    /// </summary>
    public Sprite GetButtonSprite(string myText)
    {
        // gc is reloaded from the static GameController.gameController before use, so this works
        // on an instance whose gc is not yet assigned. As a side effect, it overwrites that
        // instance's gc field.
        gc = GameController.gameController;
        Sprite returnSprite = gc.playerControl.buttonClear;

        if (myText == "Joy1 Axis 10+")
        {
            returnSprite = gc.playerControl.buttonRT;
        }
        else if (myText == "Right Stick Y")
        {
            returnSprite = gc.playerControl.buttonRT;
        }
        else if (myText == "Right Trigger +")
        {
            returnSprite = gc.playerControl.buttonRT;
        }
        else if (myText == "Joy1 Axis 9+")
        {
            returnSprite = gc.playerControl.buttonLT;
        }
        else if (myText == "Right Stick X")
        {
            returnSprite = gc.playerControl.buttonLT;
        }
        else if (myText == "Left Trigger +")
        {
            returnSprite = gc.playerControl.buttonLT;
        }
        else if (myText == "Left Trigger")
        {
            returnSprite = gc.playerControl.buttonLT;
        }
        else if (myText == "L2 button")
        {
            returnSprite = gc.playerControl.buttonLT;
        }
        else if (myText == "ZL")
        {
            returnSprite = gc.playerControl.buttonLT;
        }
        else if (myText == "ZL button")
        {
            returnSprite = gc.playerControl.buttonLT;
        }
        else if (myText == "Right Trigger")
        {
            returnSprite = gc.playerControl.buttonRT;
        }
        else if (myText == "R2 button")
        {
            returnSprite = gc.playerControl.buttonRT;
        }
        else if (myText == "ZR")
        {
            returnSprite = gc.playerControl.buttonRT;
        }
        else if (myText == "ZR button")
        {
            returnSprite = gc.playerControl.buttonRT;
        }
        else if (myText == "Joystick1Button1")
        {
            returnSprite = gc.playerControl.buttonB;
        }
        else if (myText == "B")
        {
            returnSprite = gc.playerControl.buttonB;
        }
        else if (myText == "circle button")
        {
            returnSprite = gc.playerControl.buttonB;
        }
        else if (myText == "Joystick1Button0")
        {
            returnSprite = gc.playerControl.buttonA;
        }
        else if (myText == "A")
        {
            returnSprite = gc.playerControl.buttonA;
        }
        else if (myText == "cross button")
        {
            returnSprite = gc.playerControl.buttonA;
        }
        else if (myText == "Joystick1Button2")
        {
            returnSprite = gc.playerControl.buttonX;
        }
        else if (myText == "X")
        {
            returnSprite = gc.playerControl.buttonX;
        }
        else if (myText == "square button")
        {
            returnSprite = gc.playerControl.buttonX;
        }
        else if (myText == "Joystick1Button3")
        {
            returnSprite = gc.playerControl.buttonY;
        }
        else if (myText == "Y")
        {
            returnSprite = gc.playerControl.buttonY;
        }
        else if (myText == "triangle button")
        {
            returnSprite = gc.playerControl.buttonY;
        }
        else if (myText == "Joystick1Button6")
        {
            returnSprite = gc.playerControl.buttonBack;
        }
        else if (myText == "Back")
        {
            returnSprite = gc.playerControl.buttonBack;
        }
        else if (myText == "Back button")
        {
            returnSprite = gc.playerControl.buttonBack;
        }
        else if (myText == "back")
        {
            returnSprite = gc.playerControl.buttonBack;
        }
        else if (myText == "back button")
        {
            returnSprite = gc.playerControl.buttonBack;
        }
        else if (myText == "View")
        {
            returnSprite = gc.playerControl.buttonBack;
        }
        else if (myText == "View button")
        {
            returnSprite = gc.playerControl.buttonBack;
        }
        else if (myText == "view")
        {
            returnSprite = gc.playerControl.buttonBack;
        }
        else if (myText == "view button")
        {
            returnSprite = gc.playerControl.buttonBack;
        }
        else if (myText == "minus")
        {
            returnSprite = gc.playerControl.buttonBack;
        }
        else if (myText == "Minus")
        {
            returnSprite = gc.playerControl.buttonBack;
        }
        else if (myText == "minus button")
        {
            returnSprite = gc.playerControl.buttonBack;
        }
        else if (myText == "Minus button")
        {
            returnSprite = gc.playerControl.buttonBack;
        }
        else if (myText == "touch pad button")
        {
            returnSprite = gc.playerControl.buttonBack;
        }
        else if (myText == "Joystick1Button7")
        {
            returnSprite = gc.playerControl.buttonStart;
        }
        else if (myText == "options button")
        {
            returnSprite = gc.playerControl.buttonStart;
        }
        else if (myText == "plus")
        {
            returnSprite = gc.playerControl.buttonStart;
        }
        else if (myText == "Plus")
        {
            returnSprite = gc.playerControl.buttonStart;
        }
        else if (myText == "plus button")
        {
            returnSprite = gc.playerControl.buttonStart;
        }
        else if (myText == "Plus button")
        {
            returnSprite = gc.playerControl.buttonStart;
        }
        else if (myText == "Start")
        {
            returnSprite = gc.playerControl.buttonStart;
        }
        else if (myText == "Start button")
        {
            returnSprite = gc.playerControl.buttonStart;
        }
        else if (myText == "start")
        {
            returnSprite = gc.playerControl.buttonStart;
        }
        else if (myText == "start button")
        {
            returnSprite = gc.playerControl.buttonStart;
        }
        else if (myText == "Menu")
        {
            returnSprite = gc.playerControl.buttonStart;
        }
        else if (myText == "Menu button")
        {
            returnSprite = gc.playerControl.buttonStart;
        }
        else if (myText == "menu")
        {
            returnSprite = gc.playerControl.buttonStart;
        }
        else if (myText == "menu button")
        {
            returnSprite = gc.playerControl.buttonStart;
        }
        else if (myText == "Joystick1Button4")
        {
            returnSprite = gc.playerControl.buttonLB;
        }
        else if (myText == "Left Shoulder")
        {
            returnSprite = gc.playerControl.buttonLB;
        }
        else if (myText == "L1 button")
        {
            returnSprite = gc.playerControl.buttonLB;
        }
        else if (myText == "L")
        {
            returnSprite = gc.playerControl.buttonLB;
        }
        else if (myText == "L button")
        {
            returnSprite = gc.playerControl.buttonLB;
        }
        else if (myText == "Joystick1Button5")
        {
            returnSprite = gc.playerControl.buttonRB;
        }
        else if (myText == "Right Shoulder")
        {
            returnSprite = gc.playerControl.buttonRB;
        }
        else if (myText == "R1 button")
        {
            returnSprite = gc.playerControl.buttonRB;
        }
        else if (myText == "R")
        {
            returnSprite = gc.playerControl.buttonRB;
        }
        else if (myText == "R button")
        {
            returnSprite = gc.playerControl.buttonRB;
        }
        else if (myText == "Joystick1Button8")
        {
            returnSprite = gc.playerControl.buttonAnalogL;
        }
        else if (myText == "Joystick1Button9")
        {
            returnSprite = gc.playerControl.buttonAnalogR;
        }
        else if (myText == "Joy1 Axis 7+")
        {
            returnSprite = gc.playerControl.buttonDPad;
        }
        else if (myText == "Joy1 Axis 7-")
        {
            returnSprite = gc.playerControl.buttonDPad;
        }
        else if (myText == "Joy1 Axis 6-")
        {
            returnSprite = gc.playerControl.buttonDPad;
        }
        else if (myText == "Joy1 Axis 6+")
        {
            returnSprite = gc.playerControl.buttonDPad;
        }

        else if (myText == "Joy2 Axis 10+")
        {
            // Second-pad names map to the same sprites as their Joystick1 and Joy1 counterparts.
            returnSprite = gc.playerControl.buttonRT;
        }
        else if (myText == "Joy2 Axis 9+")
        {
            returnSprite = gc.playerControl.buttonLT;
        }
        else if (myText == "Joystick2Button1")
        {
            returnSprite = gc.playerControl.buttonB;
        }
        else if (myText == "Joystick2Button0")
        {
            returnSprite = gc.playerControl.buttonA;
        }
        else if (myText == "Joystick2Button2")
        {
            returnSprite = gc.playerControl.buttonX;
        }
        else if (myText == "Joystick2Button3")
        {
            returnSprite = gc.playerControl.buttonY;
        }
        else if (myText == "Joystick2Button6")
        {
            returnSprite = gc.playerControl.buttonBack;
        }
        else if (myText == "Joystick2Button7")
        {
            returnSprite = gc.playerControl.buttonStart;
        }
        else if (myText == "Joystick2Button4")
        {
            returnSprite = gc.playerControl.buttonLB;
        }
        else if (myText == "Joystick2Button5")
        {
            returnSprite = gc.playerControl.buttonRB;
        }
        else if (myText == "Joystick2Button8")
        {
            returnSprite = gc.playerControl.buttonAnalogL;
        }
        else if (myText == "Joystick2Button9")
        {
            returnSprite = gc.playerControl.buttonAnalogR;
        }
        else if (myText == "Joy2 Axis 7+")
        {
            returnSprite = gc.playerControl.buttonDPad;
        }
        else if (myText == "Joy2 Axis 7-")
        {
            returnSprite = gc.playerControl.buttonDPad;
        }
        else if (myText == "Joy2 Axis 6-")
        {
            returnSprite = gc.playerControl.buttonDPad;
        }
        else if (myText == "Joy2 Axis 6+")
        {
            returnSprite = gc.playerControl.buttonDPad;
        }

        // Returns buttonClear when no branch matched, which includes null input.
        return returnSprite;
    }
}
