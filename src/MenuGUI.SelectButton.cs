using System.Collections.Generic;
using Steamworks;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using System.Linq;
using Galaxy.Api;
using System.Text.RegularExpressions;
using UnityEngine.EventSystems;
#if PLATFORM_XBOXONE || UNITY_GAMECORE
using XGamingRuntime;
using XGamingRuntime.Interop;
using UnityGDK;
#endif
#if PLATFORM_PS4
using UnityEngine.PS4;
using Sony.NP;
#endif

public partial class MenuGUI : MonoBehaviour {

	[HideInInspector] public string player1Controller = "Keyboard";
	private string player2Controller = "None";
	private string lightingType = "Full";
	private string fontSelection = "NormalFont";
	[HideInInspector] public List<string> selectedChunkPacks = new List<string>();
	[HideInInspector] public List<ChunkPackData> selectedChunkPacksReal = new List<ChunkPackData>();
    [HideInInspector] public List<GameObject> matchesGo = new List<GameObject>();
    [HideInInspector]
    public List<MenuButtonHelper> matchHelpers = new List<MenuButtonHelper>();
    [HideInInspector]
    public List<MenuButtonHelper> campaignHelpers = new List<MenuButtonHelper>();
    [HideInInspector]
    public List<MenuButtonHelper> chunkPackHelpers = new List<MenuButtonHelper>();
    private int matchListingYOffset = -30;
    private List<ChunkPackData> curChunkPackData = new List<ChunkPackData>();
    private string matchRegion = "ClosestRegion";
    public string multFilter = "None";
    public string prevMultFilter = "None";
    public int playerLimitSetting = 4;
    public string levelSettingHost = "NewGame";
    public string levelSettingLAN = "NewGame";
    public List<string> resolutionList = new List<string>();
    public int musicVol = 100;
    public int SFXVol = 100;

    private int playerNum = 1;

	public void SelectButton () {
        if(curSelected == null)
        {
            return;
        }

        if(curSelected.name.Contains("GameListing"))
        {
            curSelected.GetComponent<MenuButtonHelper>().PressedJoinMatch();
            return;
        }

        if(curSelected.name.Contains("CampaignListing"))
        {
            curSelected.GetComponent<MenuButtonHelper>().PressedLoadCampaign();
            return;
        }

        if (curSelected.name.Contains("ChunkPackListing"))
        {
            curSelected.GetComponent<MenuButtonHelper>().PressedLoadChunkPack();
            return;
        }

        switch (curSelected.name)
        {
            // Main Menu

            case "ResumeGame":
                PressedReturnToGame();
                break;

            case "StartNewGame":
                PressedRestartGame();
                break;

            case "SettingsButton":
                PressedSettings();
                break;

            case "ReadThisButton":
                PressedReadThis();
                break;

            case "GiveFeedback":
                PressedFeedbackButton();
                break;

            case "Quit":
                PressedQuitGame();
                break;

            // DailyRunScreen

            case "DailyRunButton":
                PressedDailyRunScreen();
                break;

            case "StartDailyRunButton":
                PressedStartDailyRun();
                break;

            case "DailyRunLeaderboardsButton":
                PressedDailyRunLeaderboards();
                break;

            // Multiplayer Menu

            case "MultiplayerMenuButton":
                PressedMultiplayerMenu();
                break;

            case "MultiplayerHostButton":
                PressedMultiplayerHost();
                break;

            case "MultiplayerJoinButton":
                PressedMultiplayerJoin();
                break;

            case "MultiplayerLANButton":
                PressedMultiplayerLAN();
                break;

            case "MultCustomContentMenuButton":
                PressedCustomContentMenu();
                break;

            case "MultiplayerSettingsButton":
                PressedMultiplayerSettings();
                break;

            // Multiplayer Host

            case "StartHostMatchButton":
                PressedStartHostMatch();
                break;

            case "ResumeHostMatchButton":
                PressedResumeHostMatch();
                break;

            // Join Match Menu

            case "RefreshGamesButton":
                PressedRefreshMatches();
                break;

            // Multiplayer LAN

            case "StartLANHostButton":
                PressedStartLANHostButton();
                break;

            case "ResumeLANHostButton":
                PressedResumeLANHostButton();
                break;

            case "StartLANClientButton":
                PressedStartLANClientButton();
                break;

            // Settings Menu

            case "ControlBindingsButton":
                PressedControlBindings();
                break;

            case "ControlSetupButton":
                PressedControlSetup();
                break;

            case "ControlSetup2Button":
                PressedControlSetup2();
                break;

            case "ControlSetup3Button":
                PressedControlSetup3();
                break;

            case "GraphicsButton":
                PressedSettingsGraphics();
                break;

            case "AudioButton":
                PressedSettingsAudio();
                break;

            case "GameplayButton":
                PressedSettingsGameplay();
                break;

            case "LanguagesButton":
                PressedSettingsLanguages();
                break;

            case "TwitchButton":
                PressedSettingsTwitch();
                break;

            // Cloud Storage

            case "NoButton":
                PressedNoButton();
                break;

            case "YesButton":
                PressedYesButton();
                break;

            // Error Prompt

            case "OKButton":
                PressedOKButton();
                break;

            // Mapbox Prompt

            case "NoThanksButton":
                PressedNoThanksButton();
                break;

            // Steam Password Prompt

            case "SubmitPasswordButton":
                PressedSubmitPasswordButtonA();
                break;

            // XBox Password Prompt

            case "CancelConnectingButton":
                PressedCancelConnectingButton();
                break;

            // Change Input Type Menu

            case "KeyAttack":
                PressedChangeKey("Attack");
                break;
            case "KeyCancel":
                PressedChangeKey("Cancel");
                break;
            case "KeyInteract":
                PressedChangeKey("Interact");
                break;
            case "KeyUseHealth":
                PressedChangeKey("UseHealth");
                break;
            case "KeyInventory":
                PressedChangeKey("Inventory");
                break;
            case "KeyQuests":
                PressedChangeKey("Quests");
                break;
            case "KeyStats":
                PressedChangeKey("Stats");
                break;
            case "KeySelectUp":
                PressedChangeKey("SelectUp");
                break;
            case "KeySelectDown":
                PressedChangeKey("SelectDown");
                break;
            case "KeySelectLeft":
                PressedChangeKey("SelectLeft");
                break;
            case "KeySelectRight":
                PressedChangeKey("SelectRight");
                break;
            case "KeySelectNext":
                PressedChangeKey("SelectNext");
                break;
            case "KeySelectPrev":
                PressedChangeKey("SelectPrev");
                break;
            case "KeyMenuJ":
                PressedChangeKey("MenuJ");
                break;

            // Reset Controls

            case "ResetControlsButton":
                PressedResetControls();
                break;

            // Settings General

            case "DeleteSaveDataButton":
                PressedDeleteSaveData();
                break;

            case "ResetDefaultsButtonGraphics":
                PressedResetDefaultsGraphics();
                break;

            case "ResetDefaultsButtonAudio":
                PressedResetDefaultsAudio();
                break;

            case "ResetDefaultsButtonGameplay":
                PressedResetDefaultsGameplay();
                break;

            case "ResetDefaultsButtonControlSetup":
                PressedResetDefaultsControlSetup();
                break;

            case "ResetDefaultsButtonTwitch":
                PressedResetDefaultsTwitch();
                break;

            // Exit Menus

            case "GoBackButtonGameStartMenu":
                    PressedCloseGameStartMenu();
                break;

            case "GoBackButtonDailyRun":
                PressedCloseDailyRunScreen();
                break;

            case "GoBackButtonMultiplayerMenu":
                PressedCloseMultiplayerMenu();
                break;

            case "GoBackButtonMultiplayerHost":
                PressedCloseMultiplayerHost();
                break;

            case "GoBackButtonMultiplayerJoin":
                PressedCloseMultiplayerJoin();
                break;

            case "GoBackButtonMultiplayerLAN":
                PressedCloseMultiplayerLAN();
                break;

            case "GoBackButtonMultiplayerSettings":
                PressedCloseMultiplayerSettings();
                break;

            case "DoneButtonCreditsMenu":
                PressedCloseCreditsMenu();
                break;

            case "DoneButtonSettings":
                PressedCloseSettings();
                break;

            case "DoneButtonGraphics":
                if(firstGraphicsSelect.activeSelf)
                {
                    CloseFirstGraphicsSelect();
                }
                else
                {
                    PressedCloseSettingsGraphics();
                }
                break;

            case "DoneButtonAudio":
                PressedCloseSettingsAudio();
                break;

            case "DoneButtonGameplay":
                PressedCloseSettingsGameplay();
                break;

            case "DoneButtonControlSetup":
                PressedCloseControlSetup();
                break;

            case "DoneButtonLanguages":
                PressedCloseSettingsLanguages();
                break;

            case "DoneButtonTwitch":
                PressedCloseSettingsTwitch();
                break;

            // Game Start Menu

            case "HomeBaseButton":
                PressedHomeBase();
                break;

            case "QuickStartButton":
                    OpenCharSelect("QuickStart");
                break;

            // Char Select

            case "TwoPlayerStartButton":
                PressedStartGame(2);
                break;

            // Char Select 1,2,3,4

            case "StartButton":
                PressedStartGame(1);
                break;

            case "StartButton2":
                PressedStartGame(2);
                break;

            case "StartButton3":
                PressedStartGame(3);
                break;

            case "StartButton4":
                PressedStartGame(4);
                break;

            // Close Char Select
            case "StartBackButton":
                PressedCloseCharSelect();
                break;

            // Game Type Select

            case "StartButtonGameType":
                    PressedGameTypeQuick();
                break;

            case "StartButtonGameType2":
                    PressedGameTypeHomeBase();
                break;

            // Close Game Type Select

            case "StartBackButtonGameType":
                    PressedCloseGameTypeSelect();
                break;

            // Info Panel close button

            case "ReadThisCloseButton":
                CloseReadThis();
                gc.audioHandler.PlayMust(gc.playerAgent, "CloseMenu"); // Close make sound.
                break;

            // Virtual Keyboards

            case "HostNameButton":
                virtualKeyboardType = "HostNameButton";
                AccessVirtualKeyboard();
                break;

            case "HostPlayerNameButton":
                break;

            case "HostPasswordButton":
                virtualKeyboardType = "HostPasswordButton";
                AccessVirtualKeyboard();
                break;

            case "ClientPlayerNameButton":
                break;

            case "MultFilterSpecific":
                virtualKeyboardType = "MultFilterSpecific";
                AccessVirtualKeyboard();
                break;

            case "LANPlayerNameButton":
                virtualKeyboardType = "LANPlayerNameButton";
                AccessVirtualKeyboard();
                break;

            case "LANHostPortButton":
                virtualKeyboardType = "LANHostPortButton";
                AccessVirtualKeyboard();
                break;

            case "LANClientAddressButton":
                virtualKeyboardType = "LANClientAddressButton";
                AccessVirtualKeyboard();
                break;

            case "LANClientPortButton":
                virtualKeyboardType = "LANClientPortButton";
                AccessVirtualKeyboard();
                break;

            case "TwitchNameButton":
                virtualKeyboardType = "TwitchNameButton";
                AccessVirtualKeyboard();
                break;

            case "TwitchChannelButton":
                virtualKeyboardType = "TwitchChannelButton";
                AccessVirtualKeyboard();
                break;

            case "TwitchOAuthButton":
                virtualKeyboardType = "TwitchOAuthButton";
                AccessVirtualKeyboard();
                break;

            // Language Changers

            case "EnglishButton":
                PressedChangeLanguage("english");
                break;

            case "ChineseButton":
                PressedChangeLanguage("schinese");
                break;

            case "GermanButton":
                PressedChangeLanguage("german");
                break;

            case "SpanishButton":
                PressedChangeLanguage("spanish");
                break;

            case "BrazilianButton":
                PressedChangeLanguage("brazilian");
                break;

            case "RussianButton":
                PressedChangeLanguage("russian");
                break;

            case "FrenchButton":
                PressedChangeLanguage("french");
                break;

            case "KoreanButton":
                PressedChangeLanguage("koreana");
                break;

            // Character Setup

            case "Randomize":
                if(gc.playerAgent.controllerType == "Gamepad")
                {
                    if (gc.playerControl.rewiredPlayer[0].GetButtonDown("MenuJJ"))
                    {
                        break;
                    }
                }
                gc.mainGUI.characterCreationScript.RandomizeAppearance();
                break;
            case "CharacterName":
                virtualKeyboardType = "CharacterName";
                AccessVirtualKeyboard();
                break;
            case "CharacterDescription":
                virtualKeyboardType = "CharacterDescription";
                AccessVirtualKeyboard();
                break;

            // Custom Content
            case "CustomContentMenuButton":
                PressedCustomContentMenu();
                break;
            case "LevelEditorButton":
                PressedOpenLevelEditor();
                break;
            case "LoadCampaignButton":
                PressedLoadCampaign();
                break;
            case "LoadChunkPackButton":
                PressedLoadChunkPack();
                break;

            // Custom Content buttons
            case "QuickStartExtraChunksButton":
                PressedQuickStartCustom();
                break;
            case "HomeBaseExtraChunksButton":
                PressedHomeBaseCustom();
                break;

            case "GoBackButtonCustomContentMenu":
                PressedCloseCustomContentMenu();
                break;

            case "GoBackCampaignMenu":
                    PressedCloseCampaignMenu();
                break;

            case "StartChunkPackGame":
                PressedStartChunkPackGame();
                break;

            case "GoBackChunkPackMenu":
                PressedCloseChunkPackMenu();
                break;
        }
	}

	public void Cancel () {
		// Does nothing right now. 
	}
    void Update()
    {        
        # region GamepadControls
        GamepadNavigation();

        #endregion
    }
}
