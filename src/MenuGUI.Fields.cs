using System;
using System.Collections;
using System.Collections.Generic;
using Rewired.UI.ControlMapper;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu's state and its scene references. The panels, texts and images are set in the scene;
/// the buttons inside them are found by name (transform.Find).
/// </summary>
public partial class MenuGUI : MonoBehaviour
{
	public GameController gc;

	// Which menu this is: the title menu (titleScreen) or the pause menu over a running floor.
	public bool titleScreen;

	public bool onMenu;

	public bool demoOver;

	public bool endedGame;

	public bool firstStartup;

	public bool startingGame;

	public bool onFirstUserSelect;

	public bool canResumeSavedGame;

	public bool canResumeSavedMultGame;

	public bool customContentFromMultiplayer;

	public bool chunkPackMode;

	public bool chunkPackModeMult;

	// Gamepad navigation.
	public Selectable curSelected;

	public Selectable prevSelected;

	public Scrollbar curScrollBar;

	// The number of rows in the scrolled panel (8 fit on screen); a float so the scroll steps divide exactly.
	public float curNumChoices;

	public bool blockSelect;

	public bool blockSelect2;

	public bool blockSelect3;

	public bool blockSelect4;

	public float selectionBoxBrightness;

	public float selectionBoxBrightnessStart = 215f;

	public float timePassed;

	public Transform scrollHelperN;

	public Transform scrollHelperS;

	// Settings kept while the panels are open.
	public Resolution[] resolutions;

	public int resNum;

	public int saveSlotSetting = 1;

	public string buttonImagesG1Setting = "Recommended";

	public string buttonImagesG2Setting = "Recommended";

	public string buttonImagesG3Setting = "Recommended";

	public string buttonImagesG4Setting = "Recommended";

	public string multFilterSpecificTitle = "";

	// Prompts.
	public string notificationType = "";

	public string yesNoType = "";

	public string virtualKeyboardType = "";

	public bool accessingVirtualKeyboard;

	public bool changingKey;

	public bool genericJustClosed;

	public bool justFilteredReverse;

	public bool stoppedModifyingTwitchField;

	public bool devCheat;

	public bool forNow;

	// Rewired's control mappers (keyboard and gamepad bindings) and the canvases they draw on.
	public ControlMapper controlMapper;

	public ControlMapper controlMapper2;

	public Transform controlMapperCanvas;

	public Transform controlMapper2Canvas;

	public bool controlMapperWasJustOpen;

	public bool controlMapperJustClosed;

	public bool controlMapperWindowWasJustOpen;

	public bool controlMapper2WindowWasJustOpen;

	public Callback<GamepadTextInputDismissed_t> gamepadTextInputDismissed;

	public Coroutine checkForHostStartedCoroutine;

	public Coroutine checkForInternetConnectCoroutine;

	// Panels, each with the "Content" object that holds its buttons.
	public GameObject gameStartMenu;

	public GameObject gameStartMenuContent;

	public GameObject dailyRunScreen;

	public GameObject dailyRunScreenContent;

	public GameObject creditsMenu;

	public GameObject creditsMenuContent;

	public GameObject customContentMenu;

	public GameObject customContentMenuContent;

	public GameObject campaignMenu;

	public GameObject campaignMenuContent;

	public GameObject chunkPackMenu;

	public GameObject chunkPackMenuContent;

	public GameObject multiplayerMenu;

	public GameObject multiplayerMenuContent;

	public GameObject multiplayerHost;

	public GameObject multiplayerHostContent;

	public GameObject multiplayerJoin;

	public GameObject multiplayerJoinContent;

	public GameObject multiplayerLAN;

	public GameObject multiplayerLANContent;

	public GameObject multiplayerSettings;

	public GameObject multiplayerSettingsContent;

	public GameObject settings;

	public GameObject settingsContent;

	public GameObject settingsGraphics;

	public GameObject settingsGraphicsContent;

	public GameObject settingsAudio;

	public GameObject settingsAudioContent;

	public GameObject settingsGameplay;

	public GameObject settingsGameplayContent;

	public GameObject settingsLanguages;

	public GameObject settingsLanguagesContent;

	public GameObject settingsTwitch;

	public GameObject settingsTwitchContent;

	public GameObject controlSetup;

	public GameObject controlSetupContent;

	public GameObject characterSelect;

	public GameObject gameTypeSelect;

	public GameObject firstGraphicsSelect;

	public GameObject firstSaveNotification;

	public GameObject firstControllerSelect;

	public GameObject firstLanguageSelect;

	public GameObject yesNoScreen;

	public GameObject notificationScreen;

	public GameObject multBetaNotification;

	public GameObject readThis;

	public GameObject screenBlocker;

	public GameObject feedbackFormGo;

	public GameObject soundtrackButton;

	public GameObject pressInteractConsole;

	public GameObject websiteCTA;

	public GameObject websiteCTABeta;

	public GameObject latestDevlogButton;

	public GameObject creditsTitle2;

	public GameObject creditsTitle3;

	public GameObject creditsTitle4;

	public GameObject creditsTitle5;

	public GameObject creditsTitle6;

	// The row made for each listed match, campaign and chunk pack.
	public GameObject gameListingPrefab;

	public GameObject campaignListingPrefab;

	public GameObject chunkPackListingPrefab;

	public Text gameBrowserMessage;

	public Text instructionText;

	public Text mainInstructionText;

	public Text mainInstructionText1;

	public Text mainInstructionText2;

	public Text mainInstructionText3;

	public Image mainInstructionTextImage1;

	public Image mainInstructionTextImage2;

	public Image mainInstructionTextImage3;

	public CanvasGroup blackScreenCanvasGroup;

	public LogoMenu logoMenu;
}
