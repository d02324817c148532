/*
 * Moves the menu selection held in curSelected one step upward and plays a move sound, choosing
 * the target from the name of the current Selectable. Rows in the game, campaign and chunk pack
 * lists are handled first, by their index in matchHelpers, campaignHelpers or chunkPackHelpers.
 * Fixed buttons then go through one large switch that yields a target child name and a key for the
 * panel to search. A final block turns that pair into a Selectable, or resolves a "bottom of list"
 * sentinel to the last list row. Along the way it sets curScrollBar so the new selection stays in
 * view. The switch reads curSelected after the list blocks may already have replaced it, so the
 * order of these stages matters.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;

public partial class MenuGUI : MonoBehaviour
{
    /// <summary>
    /// Has no parameters or return value; its whole effect is on curSelected, curScrollBar and, for
    /// character creation, the mirrored selection fields on characterCreationScript. If
    /// nextButtonName is still empty at the end, the selection does not move, but the move sound
    /// has already played.
    /// </summary>
    public void SelectUp()
    {
        // Holds either the child name to select or a sentinel ("GameListing", "CampaignListing",
        // "ChunkPackListing" or one of the "...BrowserBottom" names). A sentinel tells the final
        // block that curSelected is already set, or still has to be resolved against a helper
        // list.
        string nextButtonName = "";
        // A key that the final else-if chain maps to one panel transform, which is then searched
        // for nextButtonName; it is not itself a button name.
        string lastButtonName = "";
        // Up on the credits Done button only changes the scroll value further down and never sets
        // a target, so the move sound is not played for it.
        if (curSelected.name != "DoneButtonCreditsMenu")
            gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");

        // List rows are recognised by a substring of their name and then located by reference
        // equality against the helper list. The row's position in that list, not its name, decides
        // which row counts as the one above.
        if (curSelected.name.Contains("GameListing"))
        {
            // When no helper matches curSelected, the loop ends without changes and control passes
            // on to the switch.
            for (int i = 0; i < matchHelpers.Count; i++)
            {
                if (curSelected.gameObject == matchHelpers[i].gameObject)
                {
                    // The top row leaves the list for RefreshGamesButton in the join panel.
                    // curSelected is left alone here because the final block replaces it through
                    // the "MultiplayerJoin" lookup.
                    if (i == 0)
                    {
                        nextButtonName = "RefreshGamesButton";
                        lastButtonName = "MultiplayerJoin";
                        break;
                    }
                    // Clears the hover flag on the row being left before curSelected moves to the
                    // row at index i - 1. The final block then clears the flag on the new row as
                    // well.
                    curSelected.GetComponent<MenuButtonHelper>().mouseEnteredSlot = false;
                    curSelected = matchHelpers[i - 1].GetComponent<Selectable>();
                    // Sentinel value, so the final block keeps the row just assigned instead of
                    // looking up a child by name.
                    nextButtonName = "GameListing";

                    // buttonHeight cancels out of the expression below, so the value works out to
                    // 1 - (c - 3.5) / (n - 5). Here c = i + 1 is the one-based position of the row
                    // being left, n is the row count, and 3.5 comes from maxNumChoices / 2 + 1.
                    float numChoices = matchHelpers.Count;
                    float buttonHeight = 60;
                    float maxNumChoices = 5;
                    float currentChoice = i + 1;

                    // Worked example: with n = 10 and the selection leaving index 4, c = 5, so 1 -
                    // 1.5 / 5 = 0.7. Leaving index 1 gives c = 2 and 1 + 1.5 / 5 = 1.3, which
                    // Clamp01 cuts to 1.
                    curScrollBar.value = Mathf.Clamp01(1 - (buttonHeight / ((numChoices - maxNumChoices) * buttonHeight)) * (currentChoice - (((maxNumChoices / 2) + 1))));

                    break;
                }
            }
        }

        // Same stepping as the game list, applied to campaignHelpers. The top row exits to
        // GoBackCampaignMenu, which is searched in campaignMenuContent through the
        // "CampaignListings" key.
        if (curSelected.name.Contains("CampaignListing"))
        {
            for (int i = 0; i < campaignHelpers.Count; i++)
            {
                if (curSelected.gameObject == campaignHelpers[i].gameObject)
                {
                    if (i == 0)
                    {
                        nextButtonName = "GoBackCampaignMenu";
                        lastButtonName = "CampaignListings";
                        break;
                    }
                    curSelected.GetComponent<MenuButtonHelper>().mouseEnteredSlot = false;
                    curSelected = campaignHelpers[i - 1].GetComponent<Selectable>();
                    nextButtonName = "CampaignListing";

                    // The row count here comes from campaignHelpers, so each list scrolls by its
                    // own length.
                    float numChoices = campaignHelpers.Count;
                    float buttonHeight = 60;
                    float maxNumChoices = 5;
                    float currentChoice = i + 1;

                    // The same 1 - (c - 3.5) / (n - 5) mapping as the game list, clamped to the
                    // range 0 to 1.
                    curScrollBar.value = Mathf.Clamp01(1 - (buttonHeight / ((numChoices - maxNumChoices) * buttonHeight)) * (currentChoice - (((maxNumChoices / 2) + 1))));

                    break;
                }
            }
        }

        // Same pattern for chunkPackHelpers. The top row exits to GoBackChunkPackMenu in
        // chunkPackMenuContent through the "ChunkPackListings" key.
        if (curSelected.name.Contains("ChunkPackListing"))
        {
            for (int i = 0; i < chunkPackHelpers.Count; i++)
            {
                if (curSelected.gameObject == chunkPackHelpers[i].gameObject)
                {
                    if (i == 0)
                    {
                        nextButtonName = "GoBackChunkPackMenu";
                        lastButtonName = "ChunkPackListings";
                        break;
                    }
                    curSelected.GetComponent<MenuButtonHelper>().mouseEnteredSlot = false;
                    curSelected = chunkPackHelpers[i - 1].GetComponent<Selectable>();
                    nextButtonName = "ChunkPackListing";

                    float numChoices = chunkPackHelpers.Count;
                    float buttonHeight = 60;
                    float maxNumChoices = 5;
                    float currentChoice = i + 1;

                    // Same clamped scroll mapping, computed from the chunk pack row count.
                    curScrollBar.value = Mathf.Clamp01(1 - (buttonHeight / ((numChoices - maxNumChoices) * buttonHeight)) * (currentChoice - (((maxNumChoices / 2) + 1))));

                    break;
                }
            }
        }


        // Keyed on curSelected.name after the list blocks may have replaced curSelected with
        // another row. A row whose name equals a case label would therefore overwrite the
        // sentinel. Names with no case leave both variables as the list blocks set them.
        switch (curSelected.name)
        {
                // HOME
            case "ResumeGame":
                // ResumeGame is the first home entry, so Up wraps to the last one. On consoles
                // that is GiveFeedback on the Xbox title screen and ReadThisButton otherwise.
                // Other platforms wrap to Quit.
                if (gc.consoleVersion)
                {
                    if(titleScreen && gc.xboxVersion)
                        nextButtonName = "GiveFeedback";
                    else
                        nextButtonName = "ReadThisButton";
                }
                else
                    nextButtonName = "Quit";
                lastButtonName = "Home";
                break;
            case "StartNewGame":
                // On the title screen with no resumable save, this wraps to exactly the target
                // ResumeGame would choose. In demo mode it goes to ReadThisButton. In every other
                // case it steps up to ResumeGame.
                if (titleScreen && !canResumeSavedGame)
                {
                    if (gc.consoleVersion)
                    {
                        if (titleScreen && gc.xboxVersion)
                            nextButtonName = "GiveFeedback";
                        else
                            nextButtonName = "ReadThisButton";
                    }
                    else
                        nextButtonName = "Quit";
                }
                else if (gc.demoMode)
                {
                    nextButtonName = "ReadThisButton";
                }
                else
                    nextButtonName = "ResumeGame";
                lastButtonName = "Home";
                break;
            case "SettingsButton":
                // If any of these five conditions is true, StartNewGame is passed over and
                // ResumeGame is chosen.
                if (gc.levelType == "HomeBase" || !gc.serverPlayer || gc.questNotification.gameIsOver || gc.finishedLevel || gc.levelEditing)
                    nextButtonName = "ResumeGame";
                else
                    nextButtonName = "StartNewGame";
                lastButtonName = "Home";
                break;
            case "ReadThisButton":
                nextButtonName = "SettingsButton";
                lastButtonName = "Home";
                break;
            case "GiveFeedback":
                nextButtonName = "ReadThisButton";
                lastButtonName = "Home";
                break;
            case "Quit":
                // The Chinese and console branches both pick ReadThisButton. Only the remaining
                // case goes to GiveFeedback.
                if (gc.chineseVersion)
                    nextButtonName = "ReadThisButton";
                else if (gc.consoleVersion)
                    nextButtonName = "ReadThisButton";
                else
                    nextButtonName = "GiveFeedback";
                lastButtonName = "Home";
                break;

                // GAME START MENU
            case "QuickStartButton":
                // QuickStartButton is the first entry of the game start panel and wraps to its Go
                // Back button. The entries below climb one by one: Custom Content, Daily Run,
                // Multiplayer, Home Base, Quick Start.
                nextButtonName = "GoBackButtonGameStartMenu";
                lastButtonName = "GameStartMenu";
                break;
            case "HomeBaseButton":
                nextButtonName = "QuickStartButton";
                lastButtonName = "GameStartMenu";
                break;
            case "MultiplayerMenuButton":
                nextButtonName = "HomeBaseButton";
                lastButtonName = "GameStartMenu";
                break;
            case "DailyRunButton":
                nextButtonName = "MultiplayerMenuButton";
                lastButtonName = "GameStartMenu";
                break;
            case "CustomContentMenuButton":
                nextButtonName = "DailyRunButton";
                lastButtonName = "GameStartMenu";
                break;
            case "GoBackButtonGameStartMenu":
                // On console or in demo mode the climb from Go Back skips CustomContentMenuButton
                // and lands on DailyRunButton.
                if (gc.consoleVersion || gc.demoMode)
                    nextButtonName = "DailyRunButton";
                else
                    nextButtonName = "CustomContentMenuButton";
                lastButtonName = "GameStartMenu";
                break;

                // DAILY RUN
            case "StartDailyRunButton":
                nextButtonName = "GoBackButtonDailyRun";
                lastButtonName = "DailyRun";
                break;
            case "DailyRunLeaderboardsButton":
                nextButtonName = "StartDailyRunButton";
                lastButtonName = "DailyRun";
                break;
            // Go Back also targets StartDailyRunButton, so DailyRunLeaderboardsButton is never
            // reached by moving up from Go Back.
            case "GoBackButtonDailyRun":
                nextButtonName = "StartDailyRunButton";
                lastButtonName = "DailyRun";
                break;

                // CUSTOM CONTENT MENU
            case "LoadCampaignButton":
                nextButtonName = "GoBackButtonCustomContentMenu";
                lastButtonName = "CustomContentMenu";
                break;
            case "LoadChunkPackButton":
                nextButtonName = "LoadCampaignButton";
                lastButtonName = "CustomContentMenu";
                break;
            case "LevelEditorButton":
                nextButtonName = "LoadChunkPackButton";
                lastButtonName = "CustomContentMenu";
                break;
            case "GoBackButtonCustomContentMenu":
                nextButtonName = "LevelEditorButton";
                lastButtonName = "CustomContentMenu";
                break;

                // CAMPAIGN MENU
            case "GoBackCampaignMenu":
                // Resolved in the final block to the last campaign row, or to GoBackCampaignMenu
                // itself when there are no campaigns.
                nextButtonName = "CampaignBrowserBottom";
                lastButtonName = "CampaignListings";
                break;

                // CHUNK PACK MENU
            case "StartChunkPackGame":
                // With no chunk packs this goes straight to Go Back and never uses the bottom
                // sentinel.
                if(chunkPackHelpers.Count == 0)
                    nextButtonName = "GoBackChunkPackMenu";
                else
                    nextButtonName = "ChunkPackBrowserBottom";
                lastButtonName = "ChunkPackListings";
                break;
            case "ChunkPackModeButton":
                // When the menu was opened from multiplayer, StartChunkPackGame is passed over and
                // the last pack row is chosen instead.
                if (customContentFromMultiplayer)
                    nextButtonName = "ChunkPackBrowserBottom";
                else
                    nextButtonName = "StartChunkPackGame";
                lastButtonName = "ChunkPackListings";
                break;
            case "GoBackChunkPackMenu":
                // Both branches pick ChunkPackModeButton, so customContentFromMultiplayer has no
                // effect here.
                if (customContentFromMultiplayer)
                    nextButtonName = "ChunkPackModeButton";
                else
                    nextButtonName = "ChunkPackModeButton";
                lastButtonName = "ChunkPackListings";
                break;

                // MULTIPLAYER MENU
            case "MultiplayerHostButton":
                // MultiplayerHostButton is the first entry and wraps to this panel's Go Back
                // button.
                nextButtonName = "GoBackButtonMultiplayerMenu";
                lastButtonName = "MultiplayerMenu";
                break;
            case "MultiplayerJoinButton":
                nextButtonName = "MultiplayerHostButton";
                lastButtonName = "MultiplayerMenu";
                break;
            case "MultiplayerLANButton":
                nextButtonName = "MultiplayerJoinButton";
                lastButtonName = "MultiplayerMenu";
                break;
            case "MultiplayerSettingsButton":
                nextButtonName = "MultiplayerLANButton";
                lastButtonName = "MultiplayerMenu";
                break;

            // This button and MultiplayerSettingsButton share MultiplayerLANButton as the target
            // above them.
            case "MultCustomContentMenuButton":
                nextButtonName = "MultiplayerLANButton";
                lastButtonName = "MultiplayerMenu";
                break;

            // On console, MultCustomContentMenuButton is passed over and Go Back moves to the Join
            // button.
            case "GoBackButtonMultiplayerMenu":
                if (gc.consoleVersion)
                    nextButtonName = "MultiplayerJoinButton";
                else
                    nextButtonName = "MultCustomContentMenuButton";
                lastButtonName = "MultiplayerMenu";
                break;

                // MULTIPLAYER > HOST MENU
            case "HostNameButton":
                nextButtonName = "GoBackButtonMultiplayerHost";
                lastButtonName = "MultiplayerHost";
                break;
            case "HostPlayerNameButton":
                nextButtonName = "HostNameButton";
                lastButtonName = "MultiplayerHost";
                break;
            case "HostPasswordButton":
                nextButtonName = "HostPlayerNameButton";
                lastButtonName = "MultiplayerHost";
                break;
            case "PlayerLimitButton":
                nextButtonName = "HostPasswordButton";
                lastButtonName = "MultiplayerHost";
                break;
            case "LevelHostButton":
                nextButtonName = "PlayerLimitButton";
                lastButtonName = "MultiplayerHost";
                break;
            case "StartHostMatchButton":
                nextButtonName = "LevelHostButton";
                lastButtonName = "MultiplayerHost";
                break;
            case "ResumeHostMatchButton":
                nextButtonName = "StartHostMatchButton";
                lastButtonName = "MultiplayerHost";
                break;
            // Go Back targets StartHostMatchButton, so ResumeHostMatchButton is passed over when
            // moving up from here.
            case "GoBackButtonMultiplayerHost":
                nextButtonName = "StartHostMatchButton";
                lastButtonName = "MultiplayerHost";
                break;

                // MULTIPLAYER > JOIN MENU
            case "RegionButton":
                // Every branch produces GoBackButtonMultiplayerJoin, whatever the platform flags.
                if (gc.freeVersion)
                    nextButtonName = "GoBackButtonMultiplayerJoin";
                else if(gc.usingUWP || gc.usingGDK || gc.usingUNetMatchmaking)
                    nextButtonName = "GoBackButtonMultiplayerJoin";
                else
                    nextButtonName = "GoBackButtonMultiplayerJoin";
                lastButtonName = "MultiplayerJoin";
                break;
            // ClientPlayerNameButton wraps to Go Back, the same way RegionButton does.
            case "ClientPlayerNameButton":
                nextButtonName = "GoBackButtonMultiplayerJoin";
                lastButtonName = "MultiplayerJoin";
                break;
            case "FilterButton":
                // The first matching flag wins, in this order: free version, then UWP/GDK/UNet
                // matchmaking, then Switch or forNow, then Galaxy, and finally the default
                // RegionButton.
                if (gc.freeVersion)
                    nextButtonName = "ClientPlayerNameButton";
                else if(gc.usingUWP || gc.usingGDK || gc.usingUNetMatchmaking)
                    nextButtonName = "MultFilterSpecific";
                else if (gc.switchVersion || forNow)
                    nextButtonName = "GoBackButtonMultiplayerJoin";
                else if(gc.usingGalaxy)
                    nextButtonName = "GoBackButtonMultiplayerJoin";
                else
                    nextButtonName = "RegionButton";
                lastButtonName = "MultiplayerJoin";
                break;
            // With UWP/GDK/UNet matchmaking this goes to RegionButton. Otherwise it goes to
            // FilterButton.
            case "MultFilterSpecific":
                if(gc.usingUWP || gc.usingGDK || gc.usingUNetMatchmaking)
                    nextButtonName = "RegionButton";
                else
                    nextButtonName = "FilterButton";
                lastButtonName = "MultiplayerJoin";
                break;
            // The Galaxy branch adds MultFilterSpecific between Refresh and Filter. All other
            // setups go straight to FilterButton.
            case "RefreshGamesButton":
                if(gc.usingUWP || gc.usingGDK || gc.usingUNetMatchmaking)
                    nextButtonName = "FilterButton";
                else if(gc.usingGalaxy)
                    nextButtonName = "MultFilterSpecific";
                else
                    nextButtonName = "FilterButton";
                lastButtonName = "MultiplayerJoin";
                break;
            // Sentinel resolved in the final block to the last game row. With an empty list it
            // falls back to RegionButton or RefreshGamesButton.
            case "GoBackButtonMultiplayerJoin":
                nextButtonName = "GameBrowserBottom";
                lastButtonName = "MultiplayerJoin";
                break;

                // MULTIPLAYER > LAN MENU
            case "LANPlayerNameButton":
                // LANPlayerNameButton is the first LAN entry and wraps to Go Back.
                nextButtonName = "GoBackButtonMultiplayerLAN";
                lastButtonName = "MultiplayerLAN";
                break;
            case "LANHostPortButton":
                nextButtonName = "LANPlayerNameButton";
                lastButtonName = "MultiplayerLAN";
                break;
            case "LevelLANButton":
                nextButtonName = "LANHostPortButton";
                lastButtonName = "MultiplayerLAN";
                break;
            case "StartLANHostButton":
                nextButtonName = "LevelLANButton";
                lastButtonName = "MultiplayerLAN";
                break;
            case "ResumeLANHostButton":
                nextButtonName = "StartLANHostButton";
                lastButtonName = "MultiplayerLAN";
                break;
            // The client address field goes to StartLANHostButton, so ResumeLANHostButton is
            // passed over from here.
            case "LANClientAddressButton":
                nextButtonName = "StartLANHostButton";
                lastButtonName = "MultiplayerLAN";
                break;
            case "LANClientPortButton":
                nextButtonName = "LANClientAddressButton";
                lastButtonName = "MultiplayerLAN";
                break;
            case "StartLANClientButton":
                nextButtonName = "LANClientPortButton";
                lastButtonName = "MultiplayerLAN";
                break;
            case "GoBackButtonMultiplayerLAN":
                nextButtonName = "StartLANClientButton";
                lastButtonName = "MultiplayerLAN";
                break;

                // SETTINGS
            case "GameplayButton":
                // GameplayButton is the first settings entry and wraps to DoneButtonSettings.
                nextButtonName = "DoneButtonSettings";
                lastButtonName = "Settings";
                break;
            case "ControlSetupButton":
                nextButtonName = "GameplayButton";
                lastButtonName = "Settings";
                break;
            case "GraphicsButton":
                nextButtonName = "ControlSetupButton";
                lastButtonName = "Settings";
                break;
            case "AudioButton":
                // On console, Audio moves to ControlSetupButton and skips GraphicsButton.
                if (gc.consoleVersion)
                    nextButtonName = "ControlSetupButton";
                else
                    nextButtonName = "GraphicsButton";
                lastButtonName = "Settings";
                break;
            case "TwitchButton":
                nextButtonName = "AudioButton";
                lastButtonName = "Settings";
                break;
            case "LanguagesButton":
                // On console, Languages skips TwitchButton.
                if (gc.consoleVersion)
                    nextButtonName = "AudioButton";
                else
                    nextButtonName = "TwitchButton";
                lastButtonName = "Settings";
                break;
            case "DoneButtonSettings":
                // In the Chinese version, Done moves to AudioButton and skips both Languages and
                // Twitch.
                if (gc.chineseVersion)
                    nextButtonName = "AudioButton";
                else
                    nextButtonName = "LanguagesButton";
                lastButtonName = "Settings";
                break;

                // SETTINGS > GRAPHICS
            case "ControlBindingsButton":
                // Targets found under the "FirstGraphics" key are searched in firstGraphicsSelect
                // rather than settingsGraphicsContent.
                nextButtonName = "DoneButtonGraphics";
                lastButtonName = "FirstGraphics";
                break;
            case "ResolutionButton":
                // Whether firstGraphicsSelect is active decides both the target and the panel
                // searched. The inactive path wraps to the main graphics Done button and resets
                // the scroll bar to 0.
                if(firstGraphicsSelect.activeSelf)
                {
                    nextButtonName = "ControlBindingsButton";
                    lastButtonName = "FirstGraphics";
                    break;
                }
                nextButtonName = "DoneButtonGraphics";
                lastButtonName = "Graphics";
                curScrollBar.value = 0;
                break;
            // The target name is fixed, but the panel searched depends on whether
            // firstGraphicsSelect is active. The same holds for MonitorNumButton below.
            case "FullScreenButton":
                nextButtonName = "ResolutionButton";
                if(firstGraphicsSelect.activeSelf)
                {
                    lastButtonName = "FirstGraphics";
                    break;
                }
                lastButtonName = "Graphics";
                break;
            case "MonitorNumButton":
                nextButtonName = "FullScreenButton";
                if(firstGraphicsSelect.activeSelf)
                {
                    lastButtonName = "FirstGraphics";
                    break;
                }
                lastButtonName = "Graphics";
                break;
            case "LightingButton":
                nextButtonName = "MonitorNumButton";
                lastButtonName = "Graphics";
                break;
            case "VSyncButton":
                nextButtonName = "LightingButton";
                lastButtonName = "Graphics";
                break;
            case "SoftwareCursorButton":
                nextButtonName = "VSyncButton";
                lastButtonName = "Graphics";
                break;
            case "BorderlessWindowButton":
                nextButtonName = "SoftwareCursorButton";
                lastButtonName = "Graphics";
                break;
            // Reset Defaults skips BorderlessWindowButton and goes to SoftwareCursorButton.
            case "ResetDefaultsButtonGraphics":
                nextButtonName = "SoftwareCursorButton";
                lastButtonName = "Graphics";
                break;
            case "DoneButtonGraphics":
                // In the first graphics panel, Done climbs to MonitorNumButton. In the main panel
                // it climbs to Reset Defaults.
                if(firstGraphicsSelect.activeSelf)
                {
                    lastButtonName = "FirstGraphics";
                    nextButtonName = "MonitorNumButton";
                    break;
                }
                nextButtonName = "ResetDefaultsButtonGraphics";
                lastButtonName = "Graphics";
                break;

                // SETTINGS > AUDIO
            case "MusicVolumeButton":
                nextButtonName = "DoneButtonAudio";
                lastButtonName = "Audio";
                break;
            case "SFXVolumeButton":
                nextButtonName = "MusicVolumeButton";
                lastButtonName = "Audio";
                break;
            case "SoundWhenUnfocusedButton":
                nextButtonName = "SFXVolumeButton";
                lastButtonName = "Audio";
                break;
            case "ResetDefaultsButtonAudio":
                // On console, SoundWhenUnfocusedButton is passed over.
                if (gc.consoleVersion)
                    nextButtonName = "SFXVolumeButton";
                else
                    nextButtonName = "SoundWhenUnfocusedButton";
                lastButtonName = "Audio";
                break;
            case "DoneButtonAudio":
                nextButtonName = "ResetDefaultsButtonAudio";
                lastButtonName = "Audio";
                break;

                // SETTINGS > GAMEPLAY
            case "ScreenShakeButton":
                // Wrapping from the first gameplay option to Done at the end also sets the scroll
                // bar to 0. The Control Setup, Languages and Twitch lists do the same below.
                nextButtonName = "DoneButtonGameplay";
                lastButtonName = "Gameplay";
                curScrollBar.value = 0;
                break;
            case "FreezeFrameButton":
                nextButtonName = "ScreenShakeButton";
                lastButtonName = "Gameplay";
                break;
            case "BloodButton":
                nextButtonName = "FreezeFrameButton";
                lastButtonName = "Gameplay";
                break;
            case "ProfanityFilterButton":
                // In the Chinese version BloodButton is passed over.
                if (gc.chineseVersion)
                    nextButtonName = "FreezeFrameButton";
                else
                    nextButtonName = "BloodButton";
                lastButtonName = "Gameplay";
                break;
            case "AlienFXButton":
                nextButtonName = "ProfanityFilterButton";
                lastButtonName = "Gameplay";
                break;
            case "FontSelectionButton":
                // The four combinations give: Chinese console → FreezeFrame, Chinese non-console →
                // AlienFX, other console → Blood, other non-console → AlienFX.
                if (gc.chineseVersion)
                {
                    if (gc.consoleVersion)
                        nextButtonName = "FreezeFrameButton";
                    else
                        nextButtonName = "AlienFXButton";
                }
                else
                {
                    if (gc.consoleVersion)
                        nextButtonName = "BloodButton";
                    else
                        nextButtonName = "AlienFXButton";
                }
                lastButtonName = "Gameplay";
                break;
            case "CoopCameraButton":
                nextButtonName = "FontSelectionButton";
                lastButtonName = "Gameplay";
                break;
            case "FourPlayerCameraButton":
                nextButtonName = "CoopCameraButton";
                lastButtonName = "Gameplay";
                break;
            case "DamageNumbersButton":
                nextButtonName = "FourPlayerCameraButton";
                lastButtonName = "Gameplay";
                break;
            case "ObjectGlowButton":
                nextButtonName = "DamageNumbersButton";
                lastButtonName = "Gameplay";
                break;
            case "ShowPlayerIdentifierButton":
                nextButtonName = "ObjectGlowButton";
                lastButtonName = "Gameplay";
                break;
            case "ShowNPCIdentifierButton":
                nextButtonName = "ShowPlayerIdentifierButton";
                lastButtonName = "Gameplay";
                break;
            case "TimerOnButton":
                nextButtonName = "ShowNPCIdentifierButton";
                lastButtonName = "Gameplay";
                break;
            case "MinimapButton":
                nextButtonName = "TimerOnButton";
                lastButtonName = "Gameplay";
                break;
            case "AutoAimButton":
                nextButtonName = "MinimapButton";
                lastButtonName = "Gameplay";
                break;
            case "AutoSortInventoryButton":
                nextButtonName = "AutoAimButton";
                lastButtonName = "Gameplay";
                break;
            case "AutoEquipWeaponsButton":
                nextButtonName = "AutoSortInventoryButton";
                lastButtonName = "Gameplay";
                break;
            case "PvpButton":
                nextButtonName = "AutoEquipWeaponsButton";
                lastButtonName = "Gameplay";
                break;
            case "EndLevelTimerButton":
                nextButtonName = "PvpButton";
                lastButtonName = "Gameplay";
                break;
            case "SlowMotionMenus1PButton":
                nextButtonName = "EndLevelTimerButton";
                lastButtonName = "Gameplay";
                break;
            case "SlowMotionCinematic1PButton":
                nextButtonName = "SlowMotionMenus1PButton";
                lastButtonName = "Gameplay";
                break;
            case "ChangeSaveSlotButton":
                nextButtonName = "SlowMotionCinematic1PButton";
                lastButtonName = "Gameplay";
                break;
            case "DeleteSaveDataButton":
                nextButtonName = "ChangeSaveSlotButton";
                lastButtonName = "Gameplay";
                break;
            case "ResetDefaultsButtonGameplay":
                // On Switch the save slot and delete data buttons are passed over.
                if (gc.switchVersion)
                    nextButtonName = "SlowMotionCinematic1PButton";
                else
                    nextButtonName = "DeleteSaveDataButton";
                lastButtonName = "Gameplay";
                break;
            case "DoneButtonGameplay":
                nextButtonName = "ResetDefaultsButtonGameplay";
                lastButtonName = "Gameplay";
                break;

                // SETTINGS > CONTROL SETUP
            case "PlayerNumButton":
                // With any controller type other than "Gamepad", both names stay empty. The
                // selection then stays on PlayerNumButton, although the sound still plays.
                if (gc.playerAgent.controllerType == "Gamepad")
                {
                    nextButtonName = "DoneButtonControlSetup";
                    lastButtonName = "ControlSetup";
                }
                break;
            case "ControllerTypeButton":
                nextButtonName = "DoneButtonControlSetup";
                lastButtonName = "ControlSetup";
                // Wrapping to Done resets the scroll bar to 0.
                curScrollBar.value = 0;
                break;
            case "ControlSetup2Button":
                nextButtonName = "ControllerTypeButton";
                lastButtonName = "ControlSetup";
                break;
            case "ControlSetup3Button":
                // On console this is treated as the top entry: it wraps to Done and resets the
                // scroll bar. Other platforms step up to ControlSetup2Button.
                if (gc.consoleVersion)
                    nextButtonName = "DoneButtonControlSetup";
                else
                    nextButtonName = "ControlSetup2Button";
                lastButtonName = "ControlSetup";
                if (gc.consoleVersion)
                    curScrollBar.value = 0;
                break;
            case "TrackpadModeButton":
                nextButtonName = "ControlSetup3Button";
                lastButtonName = "ControlSetup";
                break;
            case "ButtonImagesG1Button":
                nextButtonName = "TrackpadModeButton";
                lastButtonName = "ControlSetup";
                break;
            case "CameraSpeedKeyboardButton":
                nextButtonName = "ButtonImagesG1Button";
                lastButtonName = "ControlSetup";
                break;
            case "CameraSpeedG1Button":
                // On console, CameraSpeedKeyboardButton, ButtonImagesG1Button and
                // TrackpadModeButton are passed over.
                if (gc.consoleVersion)
                    nextButtonName = "ControlSetup3Button";
                else
                    nextButtonName = "CameraSpeedKeyboardButton";
                lastButtonName = "ControlSetup";
                break;
            case "VibrationG1Button":
                nextButtonName = "CameraSpeedG1Button";
                lastButtonName = "ControlSetup";
                break;
            case "CameraSpeedG2Button":
                nextButtonName = "VibrationG1Button";
                lastButtonName = "ControlSetup";
                break;
            case "VibrationG2Button":
                nextButtonName = "CameraSpeedG2Button";
                lastButtonName = "ControlSetup";
                break;
            // ButtonImagesG2Button and CameraSpeedG2Button's neighbours share targets: both
            // ButtonImagesG2 and CameraSpeedG3 go to VibrationG2Button. The G3/G4 pairs follow the
            // same pattern.
            case "ButtonImagesG2Button":
                nextButtonName = "VibrationG2Button";
                lastButtonName = "ControlSetup";
                break;
            case "CameraSpeedG3Button":
                nextButtonName = "VibrationG2Button";
                lastButtonName = "ControlSetup";
                break;
            case "VibrationG3Button":
                nextButtonName = "CameraSpeedG3Button";
                lastButtonName = "ControlSetup";
                break;
            case "ButtonImagesG3Button":
                nextButtonName = "VibrationG3Button";
                lastButtonName = "ControlSetup";
                break;
            case "CameraSpeedG4Button":
                nextButtonName = "VibrationG3Button";
                lastButtonName = "ControlSetup";
                break;
            case "VibrationG4Button":
                nextButtonName = "CameraSpeedG4Button";
                lastButtonName = "ControlSetup";
                break;
            case "ButtonImagesG4Button":
                nextButtonName = "VibrationG4Button";
                lastButtonName = "ControlSetup";
                break;
            // Reset Defaults goes to VibrationG4Button and skips ButtonImagesG4Button.
            case "ResetDefaultsButtonControlSetup":
                nextButtonName = "VibrationG4Button";
                lastButtonName = "ControlSetup";
                break;
            case "DoneButtonControlSetup":
                nextButtonName = "ResetDefaultsButtonControlSetup";
                lastButtonName = "ControlSetup";
                break;


            // Starts the key binding entries. KeyAttack and KeySelectUp are searched directly in
            // controlSetupContent via the "ControlSetup" key.
            case "ResetControlsButton":
                nextButtonName = "ControllerTypeButton";
                lastButtonName = "ControlSetup";
                break;
            // KeyAttack moves up to ResetControlsButton.
            case "KeyAttack":
                nextButtonName = "ResetControlsButton";
                lastButtonName = "ControlSetup";
                break;
            // The "Gamepad" key makes the final block search one level deeper, under the
            // GamepadControls child of controlSetupContent.
            case "KeyCancel":
                nextButtonName = "KeyAttack";
                lastButtonName = "Gamepad";
                break;
            case "KeyInteract":
                nextButtonName = "KeyCancel";
                lastButtonName = "Gamepad";
                break;
            case "KeyUseHealth":
                nextButtonName = "KeyInteract";
                lastButtonName = "Gamepad";
                break;
            case "KeyInventory":
                nextButtonName = "KeyUseHealth";
                lastButtonName = "Gamepad";
                break;
            case "KeyQuests":
                nextButtonName = "KeyInventory";
                lastButtonName = "Gamepad";
                break;
            case "KeyStats":
                nextButtonName = "KeyQuests";
                lastButtonName = "Gamepad";
                break;
            // KeySelectUp also moves to ResetControlsButton. From KeySelectUp and KeyAttack, two
            // separate chains therefore meet at ResetControlsButton.
            case "KeySelectUp":
                nextButtonName = "ResetControlsButton";
                lastButtonName = "ControlSetup";
                break;
            case "KeySelectDown":
                nextButtonName = "KeySelectUp";
                lastButtonName = "Gamepad";
                break;
            case "KeySelectLeft":
                nextButtonName = "KeySelectDown";
                lastButtonName = "Gamepad";
                break;
            case "KeySelectRight":
                nextButtonName = "KeySelectLeft";
                lastButtonName = "Gamepad";
                break;
            case "KeySelectNext":
                nextButtonName = "KeySelectRight";
                lastButtonName = "Gamepad";
                break;
            case "KeySelectPrev":
                nextButtonName = "KeySelectNext";
                lastButtonName = "Gamepad";
                break;
            case "KeyMenuJ":
                nextButtonName = "KeySelectPrev";
                lastButtonName = "Gamepad";
                break;


            // LANGUAGES
            case "EnglishButton":
                // Wraps to the Languages Done button and resets the scroll bar to 0.
                nextButtonName = "DoneButtonLanguages";
                lastButtonName = "Languages";
                curScrollBar.value = 0;
                break;
            case "ChineseButton":
                nextButtonName = "EnglishButton";
                lastButtonName = "Languages";
                break;
            case "GermanButton":
                nextButtonName = "ChineseButton";
                lastButtonName = "Languages";
                break;
            case "SpanishButton":
                nextButtonName = "GermanButton";
                lastButtonName = "Languages";
                break;
            case "BrazilianButton":
                nextButtonName = "SpanishButton";
                lastButtonName = "Languages";
                break;
            case "RussianButton":
                nextButtonName = "BrazilianButton";
                lastButtonName = "Languages";
                break;
            case "FrenchButton":
                nextButtonName = "RussianButton";
                lastButtonName = "Languages";
                break;
            case "KoreanButton":
                nextButtonName = "FrenchButton";
                lastButtonName = "Languages";
                break;
            case "FanTranslationsOnButton":
                nextButtonName = "KoreanButton";
                lastButtonName = "Languages";
                break;
            case "DoneButtonLanguages":
                // On console, FanTranslationsOnButton is passed over.
                if (gc.consoleVersion)
                    nextButtonName = "KoreanButton";
                else
                    nextButtonName = "FanTranslationsOnButton";
                lastButtonName = "Languages";
                break;

                // TWITCH
            case "TwitchOnButton":
                // Wraps to the Twitch Done button and resets the scroll bar to 0.
                nextButtonName = "DoneButtonTwitch";
                lastButtonName = "Twitch";
                curScrollBar.value = 0;
                break;
            case "TwitchNameButton":
                nextButtonName = "TwitchOnButton";
                lastButtonName = "Twitch";
                break;
            case "TwitchChannelButton":
                nextButtonName = "TwitchNameButton";
                lastButtonName = "Twitch";
                break;
            case "TwitchOAuthButton":
                nextButtonName = "TwitchChannelButton";
                lastButtonName = "Twitch";
                break;
            case "TwitchVoteDurationButton":
                nextButtonName = "TwitchOAuthButton";
                lastButtonName = "Twitch";
                break;
            case "TwitchTraitsButton":
                nextButtonName = "TwitchVoteDurationButton";
                lastButtonName = "Twitch";
                break;
            case "TwitchLevelFeelingsButton":
                nextButtonName = "TwitchTraitsButton";
                lastButtonName = "Twitch";
                break;
            case "TwitchRewardsButton":
                nextButtonName = "TwitchLevelFeelingsButton";
                lastButtonName = "Twitch";
                break;
            case "ResetDefaultsButtonTwitch":
                nextButtonName = "TwitchRewardsButton";
                lastButtonName = "Twitch";
                break;
            case "DoneButtonTwitch":
                nextButtonName = "ResetDefaultsButtonTwitch";
                lastButtonName = "Twitch";
                break;

                // CHARACTER SELECT
            case "StartButton":
                // StartButton is the first player entry and wraps to StartBackButton.
                nextButtonName = "StartBackButton";
                lastButtonName = "CharacterSelect";
                break;
            case "StartButton2":
                nextButtonName = "StartButton";
                lastButtonName = "CharacterSelect";
                break;
            case "StartButton3":
                nextButtonName = "StartButton2";
                lastButtonName = "CharacterSelect";
                break;
            case "StartButton4":
                nextButtonName = "StartButton3";
                lastButtonName = "CharacterSelect";
                break;
            case "StartBackButton":
                // In the free version StartButton2 sits directly above Back. Otherwise
                // StartButton4 does.
                if (gc.freeVersion)
                    nextButtonName = "StartButton2";
                else
                    nextButtonName = "StartButton4";
                lastButtonName = "CharacterSelect";
                break;
            // The game type panel is a three-entry cycle: Back → Type2 → Type → Back.
            case "StartButtonGameType":
                nextButtonName = "StartBackButtonGameType";
                lastButtonName = "GameTypeSelect";
                break;
            case "StartButtonGameType2":
                nextButtonName = "StartButtonGameType";
                lastButtonName = "GameTypeSelect";
                break;
            case "StartBackButtonGameType":
                nextButtonName = "StartButtonGameType2";
                lastButtonName = "GameTypeSelect";
                break;

                // CHARACTER CREATION
            case "BodyType":
                // BodyType wraps to Randomize. The final block also copies each new appearance
                // selection into characterCreationScript.
                nextButtonName = "Randomize";
                lastButtonName = "CharacterCreationAppearance";
                break;
            case "BodyColor":
                nextButtonName = "BodyType";
                lastButtonName = "CharacterCreationAppearance";
                break;
            case "HairType":
                nextButtonName = "BodyColor";
                lastButtonName = "CharacterCreationAppearance";
                break;
            case "HairColor":
                nextButtonName = "HairType";
                lastButtonName = "CharacterCreationAppearance";
                break;
            case "FacialHair":
                nextButtonName = "HairColor";
                lastButtonName = "CharacterCreationAppearance";
                break;
            case "SkinColor":
                nextButtonName = "FacialHair";
                lastButtonName = "CharacterCreationAppearance";
                break;
            case "LegsColor":
                nextButtonName = "SkinColor";
                lastButtonName = "CharacterCreationAppearance";
                break;
            case "EyesType":
                nextButtonName = "LegsColor";
                lastButtonName = "CharacterCreationAppearance";
                break;
            case "EyesColor":
                nextButtonName = "EyesType";
                lastButtonName = "CharacterCreationAppearance";
                break;
            case "StartingHeadPiece":
                nextButtonName = "EyesColor";
                lastButtonName = "CharacterCreationAppearance";
                break;
            case "Randomize":
                nextButtonName = "StartingHeadPiece";
                lastButtonName = "CharacterCreationAppearance";
                break;

            // The four attributes form a closed cycle: Accuracy → Strength → Speed → Endurance →
            // Accuracy.
            case "Endurance":
                nextButtonName = "Accuracy";
                lastButtonName = "CharacterCreationAttributes";
                break;
            case "Speed":
                nextButtonName = "Endurance";
                lastButtonName = "CharacterCreationAttributes";
                break;
            case "Strength":
                nextButtonName = "Speed";
                lastButtonName = "CharacterCreationAttributes";
                break;
            case "Accuracy":
                nextButtonName = "Strength";
                lastButtonName = "CharacterCreationAttributes";
                break;

            // The two basic detail fields simply swap with each other.
            case "CharacterName":
                nextButtonName = "CharacterDescription";
                lastButtonName = "CharacterCreationBasicDetails";
                break;
            case "CharacterDescription":
                nextButtonName = "CharacterName";
                lastButtonName = "CharacterCreationBasicDetails";
                break;

                // CREDITS MENU
            case "DoneButtonCreditsMenu":
                // Only scrolls the credits, by 40 / ((curNumChoices - 8) * 40). The selection
                // itself never changes because no target name is set.
                curScrollBar.value = Mathf.Clamp01(curScrollBar.value + (40 / ((curNumChoices - 8) * 40)));
                break;


        }

        // An empty name means nothing matched, or a case chose not to move, so the selection and
        // its hover flag are left unchanged.
        if (nextButtonName != "")
        {
            // Clears the hover flag on the current curSelected. After a list step that is already
            // the new row; otherwise it is the button being left.
            curSelected.GetComponent<MenuButtonHelper>().mouseEnteredSlot = false;

            // Turns the sentinel into the last row of matchHelpers. With no rows the name becomes
            // a real button, which the lookup below then resolves.
            if (nextButtonName == "GameBrowserBottom")
            {
                if (matchHelpers.Count == 0)
                {
                    // Free builds fall back to RegionButton. Others fall back to
                    // RefreshGamesButton, both inside the join panel.
                    if (gc.freeVersion)
                        nextButtonName = "RegionButton";
                    else
                        nextButtonName = "RefreshGamesButton";
                }
                else
                    curSelected = matchHelpers[matchHelpers.Count - 1].GetComponent<Selectable>();

                // The bottom-row mapping works out to 1 - (n - 2.5) / (n - 5). For any n above 5
                // the fraction exceeds 1, so the value clamps to 0. For example, n = 10 gives 1 -
                // 7.5 / 5 = -0.5, which becomes 0.
                float numChoices5 = matchHelpers.Count;
                float buttonHeight5 = 60;
                float maxNumChoices5 = 5;
                float botGameIndex = matchHelpers.Count - 1;

                // Runs even when the empty-list fallback has replaced the sentinel name.
                curScrollBar.value = Mathf.Clamp01(1 - (buttonHeight5 / ((numChoices5 - maxNumChoices5) * buttonHeight5)) * (botGameIndex - ((maxNumChoices5 / 2) - 1)));
            }

            // Same resolution for campaigns. An empty list falls back to GoBackCampaignMenu, and
            // the "CampaignListings" key then searches campaignMenuContent.
            if (nextButtonName == "CampaignBrowserBottom")
            {
                if (campaignHelpers.Count == 0)
                    nextButtonName = "GoBackCampaignMenu";
                else
                    curSelected = campaignHelpers[campaignHelpers.Count - 1].GetComponent<Selectable>();

                float numChoices5 = campaignHelpers.Count;
                float buttonHeight5 = 60;
                float maxNumChoices5 = 5;
                float botGameIndex = campaignHelpers.Count - 1;

                curScrollBar.value = Mathf.Clamp01(1 - (buttonHeight5 / ((numChoices5 - maxNumChoices5) * buttonHeight5)) * (botGameIndex - ((maxNumChoices5 / 2) - 1)));
            }

            // Same resolution for chunk packs, with GoBackChunkPackMenu as the empty-list
            // fallback.
            if (nextButtonName == "ChunkPackBrowserBottom")
            {
                if (chunkPackHelpers.Count == 0)
                    nextButtonName = "GoBackChunkPackMenu";
                else
                    curSelected = chunkPackHelpers[chunkPackHelpers.Count - 1].GetComponent<Selectable>();

                float numChoices5 = chunkPackHelpers.Count;
                float buttonHeight5 = 60;
                float maxNumChoices5 = 5;
                float botGameIndex = chunkPackHelpers.Count - 1;

                curScrollBar.value = Mathf.Clamp01(1 - (buttonHeight5 / ((numChoices5 - maxNumChoices5) * buttonHeight5)) * (botGameIndex - ((maxNumChoices5 / 2) - 1)));
            }

            // Sentinel names skip the lookup because curSelected was already assigned to a list
            // row.
            if (nextButtonName != "GameBrowserBottom" && nextButtonName != "CampaignBrowserBottom" && nextButtonName != "GameListing" && nextButtonName != "CampaignListing"  && nextButtonName != "ChunkPackBrowserBottom" && nextButtonName != "ChunkPackListing")
            {
                // Transform.Find with a plain name searches only immediate children, so each
                // target must be a direct child of the chosen panel. A miss returns null, and the
                // chained GetComponent call then throws. A key with no branch leaves curSelected
                // unchanged.
                if (lastButtonName == "Home")
                    curSelected = transform.Find(nextButtonName).GetComponent<Selectable>();
                else if (lastButtonName == "GameStartMenu")
                    curSelected = gameStartMenuContent.transform.Find(nextButtonName).GetComponent<Selectable>();
                else if (lastButtonName == "DailyRun")
                    curSelected = dailyRunScreenContent.transform.Find(nextButtonName).GetComponent<Selectable>();
                else if (lastButtonName == "CreditsMenu")
                    curSelected = creditsMenuContent.transform.Find(nextButtonName).GetComponent<Selectable>();
                else if (lastButtonName == "CustomContentMenu")
                    curSelected = customContentMenuContent.transform.Find(nextButtonName).GetComponent<Selectable>();
                else if (lastButtonName == "CampaignMenu")
                    curSelected = campaignMenuContent.transform.Find(nextButtonName).GetComponent<Selectable>();
                else if (lastButtonName == "ChunkPackMenu")
                    curSelected = chunkPackMenuContent.transform.Find(nextButtonName).GetComponent<Selectable>();
                else if (lastButtonName == "MultiplayerMenu")
                    curSelected = multiplayerMenuContent.transform.Find(nextButtonName).GetComponent<Selectable>();
                else if (lastButtonName == "MultiplayerHost")
                    curSelected = multiplayerHostContent.transform.Find(nextButtonName).GetComponent<Selectable>();
                else if (lastButtonName == "MultiplayerJoin")
                    curSelected = multiplayerJoinContent.transform.Find(nextButtonName).GetComponent<Selectable>();
                else if (lastButtonName == "MultiplayerLAN")
                    curSelected = multiplayerLANContent.transform.Find(nextButtonName).GetComponent<Selectable>();
                else if (lastButtonName == "MultiplayerSettings")
                    curSelected = multiplayerSettingsContent.transform.Find(nextButtonName).GetComponent<Selectable>();
                else if (lastButtonName == "Settings")
                    curSelected = settingsContent.transform.Find(nextButtonName).GetComponent<Selectable>();
                else if (lastButtonName == "ControlSetup")
                    curSelected = controlSetupContent.transform.Find(nextButtonName).GetComponent<Selectable>();
                else if (lastButtonName == "Gamepad")
                    curSelected = controlSetupContent.transform.Find("GamepadControls").transform.Find(nextButtonName).GetComponent<Selectable>();
                else if (lastButtonName == "Graphics")
                    curSelected = settingsGraphicsContent.transform.Find(nextButtonName).GetComponent<Selectable>();
                else if (lastButtonName == "FirstGraphics")
                    curSelected = firstGraphicsSelect.transform.Find(nextButtonName).GetComponent<Selectable>();
                else if (lastButtonName == "Audio")
                    curSelected = settingsAudioContent.transform.Find(nextButtonName).GetComponent<Selectable>();
                else if (lastButtonName == "Gameplay")
                    curSelected = settingsGameplayContent.transform.Find(nextButtonName).GetComponent<Selectable>();
                else if (lastButtonName == "Languages")
                    curSelected = settingsLanguagesContent.transform.Find(nextButtonName).GetComponent<Selectable>();
                else if (lastButtonName == "Twitch")
                    curSelected = settingsTwitchContent.transform.Find(nextButtonName).GetComponent<Selectable>();
                else if (lastButtonName == "CharacterSelect")
                    curSelected = characterSelect.transform.Find(nextButtonName).GetComponent<Selectable>();
                else if (lastButtonName == "GameTypeSelect")
                    curSelected = gameTypeSelect.transform.Find(nextButtonName).GetComponent<Selectable>();
                else if (lastButtonName == "CharacterCreationAppearance")
                {
                    // Character creation panels keep their own selection field, so each lookup is
                    // mirrored there as well as into curSelected.
                    curSelected = gc.mainGUI.characterCreationScript.appearance.transform.Find(nextButtonName).GetComponent<Selectable>();
                    gc.mainGUI.characterCreationScript.curSelectedAppearance = curSelected;
                }
                else if (lastButtonName == "CharacterCreationAttributes")
                {
                    // The attributes panel is searched and its selection mirrored into
                    // curSelectedAttributes.
                    curSelected = gc.mainGUI.characterCreationScript.attributesMenu.transform.Find(nextButtonName).GetComponent<Selectable>();
                    gc.mainGUI.characterCreationScript.curSelectedAttributes = curSelected;
                }
                else if (lastButtonName == "CharacterCreationBasicDetails")
                {
                    // The basic details panel is searched and its selection mirrored into
                    // curSelectedBasicDetails.
                    curSelected = gc.mainGUI.characterCreationScript.basicDetails.transform.Find(nextButtonName).GetComponent<Selectable>();
                    gc.mainGUI.characterCreationScript.curSelectedBasicDetails = curSelected;
                }
                else if (lastButtonName == "CampaignListings")
                    curSelected = campaignMenuContent.transform.Find(nextButtonName).GetComponent<Selectable>();
                else if (lastButtonName == "ChunkPackListings")
                    curSelected = chunkPackMenuContent.transform.Find(nextButtonName).GetComponent<Selectable>();

                // If the new selection lies above scrollHelperN, the scroll bar is nudged by the
                // same step the credits use. Demo mode and a missing scroll bar skip this nudge.
                if (!gc.demoMode && curSelected.transform.position.y > scrollHelperN.position.y && curScrollBar != null)
                {
                    curScrollBar.value = Mathf.Clamp01(curScrollBar.value + (40 / ((curNumChoices - 8) * 40)));
                }
            }
        }
    }
}
