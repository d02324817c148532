using System;
using System.Collections;
using System.Collections.Generic;
using Steamworks;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Networking.Match;
using UnityEngine.UI;

/// <summary>
/// The multiplayer menus (host, join with the match browser, LAN), the text entry through a
/// virtual keyboard, and the console user and controller events.
/// </summary>
public partial class MenuGUI : MonoBehaviour
{
	// The rows of the match browser are put under this.
	public Transform gameListingHolder;

	// How long a host start or a connect may take, in unscaled seconds.
	public float connectTimeout = 10f;

	// The field the open virtual keyboard writes into.
	private InputField virtualKeyboardField;

	// The prompt for a match's password, and the match waiting for it.
	public GameObject passwordPrompt;

	private MenuButtonHelper pendingJoinMatch;

	// The panels.

	public void PressedMultiplayerMenu()
	{
		this.OpenPanel(this.multiplayerMenu, this.multiplayerMenuContent, "MultiplayerHostButton");
	}

	public void PressedCloseMultiplayerMenu()
	{
		this.ClosePanel(this.multiplayerMenu, this.gameStartMenuContent, "MultiplayerMenuButton");
	}

	public void PressedMultiplayerHost()
	{
		this.OpenPanel(this.multiplayerHost, this.multiplayerHostContent, "HostNameButton");
		this.SetPlayerLimitText();
		this.SetLevelTextHost();
	}

	public void PressedCloseMultiplayerHost()
	{
		this.ClosePanel(this.multiplayerHost, this.multiplayerMenuContent, "MultiplayerHostButton");
	}

	public void PressedMultiplayerJoin()
	{
		this.OpenPanel(this.multiplayerJoin, this.multiplayerJoinContent, "ClientPlayerNameButton");
		this.matchRegion = this.gc.sessionDataBig.regionSetting;
		// Steam's lobby search has its own regions (distances): a region of the other searches
		// (the default "ClosestRegion") starts at the first of them, as the arrows know no other.
		if (!this.gc.freeVersion && !this.gc.usingUWP && !this.gc.usingGDK && !this.gc.usingUNetMatchmaking && this.matchRegion != "Close" && this.matchRegion != "Far" && this.matchRegion != "Worldwide")
		{
			this.matchRegion = "Close";
			this.gc.sessionDataBig.regionSetting = this.matchRegion;
		}
		this.multFilter = this.gc.sessionDataBig.multFilter;
		this.prevMultFilter = this.multFilter;
		this.SetRegionText();
		this.PressedRefreshMatches();
	}

	public void PressedCloseMultiplayerJoin()
	{
		this.ClearMatchListings();
		this.ClosePanel(this.multiplayerJoin, this.multiplayerMenuContent, "MultiplayerJoinButton");
	}

	public void PressedMultiplayerLAN()
	{
		this.OpenPanel(this.multiplayerLAN, this.multiplayerLANContent, "LANPlayerNameButton");
		this.SetLevelTextLAN();
	}

	public void PressedCloseMultiplayerLAN()
	{
		this.ClosePanel(this.multiplayerLAN, this.multiplayerMenuContent, "MultiplayerLANButton");
	}

	public void PressedMultiplayerSettings()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "OpenMenu");
		this.multiplayerSettings.SetActive(true);
		Selectable first = this.multiplayerSettingsContent.GetComponentInChildren<Selectable>();
		if (first != null)
		{
			this.curSelected = first;
		}
		this.curScrollBar = this.multiplayerSettings.GetComponentInChildren<Scrollbar>();
	}

	public void PressedCloseMultiplayerSettings()
	{
		this.gc.saveLoad.SaveSettings();
		this.ClosePanel(this.multiplayerSettings, this.multiplayerMenuContent, "MultiplayerSettingsButton");
	}

	// Reading the typed fields.

	/// <summary>
	/// The text of the input field inside the named button of a panel ("" when there is none).
	/// </summary>
	private string GetFieldText(GameObject content, string buttonName)
	{
		Transform button = content.transform.Find(buttonName);
		if (button == null)
		{
			return "";
		}
		InputField inputField = button.GetComponentInChildren<InputField>();
		if (inputField == null || inputField.text == null)
		{
			return "";
		}
		return inputField.text;
	}

	/// <summary>
	/// The floor a hosted game starts on, from the host or LAN level setting.
	/// </summary>
	private void SetupRunFromLevelSetting(string levelSetting)
	{
		bool quickGame = this.gc.challenges.Contains("QuickGame");
		switch (levelSetting)
		{
		case "HomeBase":
			this.SetupNewRun(0);
			break;
		case "Floor2":
			this.SetupNewRun(quickGame ? 3 : 4);
			break;
		case "Floor3":
			this.SetupNewRun(quickGame ? 5 : 7);
			break;
		case "Floor4":
			this.SetupNewRun(quickGame ? 7 : 10);
			break;
		case "Floor5":
			this.SetupNewRun(quickGame ? 9 : 13);
			break;
		case "ResumeSavedGame":
			if (!this.gc.saveGame.LoadRun(true))
			{
				this.SetupNewRun(1);
			}
			break;
		default:
			this.SetupNewRun(1);
			break;
		}
	}

	private void SetMultiplayerFlags(bool server, string multGameType)
	{
		this.gc.multiplayerMode = true;
		this.gc.serverPlayer = server;
		this.gc.coopMode = false;
		this.gc.fourPlayerMode = false;
		this.gc.sessionDataBig.multGameType = multGameType;
	}

	private void ShowConnecting(string messageKey)
	{
		this.screenBlocker.SetActive(true);
		Transform text = this.screenBlocker.transform.Find("Text");
		if (text != null && text.GetComponent<Text>() != null)
		{
			text.GetComponent<Text>().text = this.gc.nameDB.GetName(messageKey, "Interface");
		}
	}

	private void HideConnecting()
	{
		this.screenBlocker.SetActive(false);
	}

	// Hosting over the internet.

	/// <summary>
	/// Creates a match under the typed name and password for playerLimitSetting players.
	/// </summary>
	public void PressedStartHostMatch()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "ClickButton");
		string matchName = this.gc.steamGog.RemoveBadCharactersFromName(this.GetFieldText(this.multiplayerHostContent, "HostNameButton"));
		string hostPlayerName = this.gc.steamGog.RemoveBadCharactersFromName(this.GetFieldText(this.multiplayerHostContent, "HostPlayerNameButton"));
		string password = this.GetFieldText(this.multiplayerHostContent, "HostPasswordButton");
		if (matchName == "")
		{
			matchName = hostPlayerName != "" ? hostPlayerName : this.gc.nameDB.GetName("Game", "Interface");
		}
		this.SetMultiplayerFlags(true, "Internet");
		this.SetupRunFromLevelSetting(this.levelSettingHost);
		this.ShowConnecting("CreatingMatch");
		// Match names carry the host's name and version after '^'; the browser lists only such names.
		string fullMatchName = matchName + "^" + hostPlayerName + "^" + this.gc.version;
		if (this.gc.sessionDataBig.usingSteam && !this.gc.usingUNetMatchmaking && !this.gc.consoleVersion)
		{
			this.gc.networkManagerB.CreateMatchSteam(fullMatchName, hostPlayerName, this.playerLimitSetting, password);
		}
		else
		{
			this.gc.networkManagerB.CreateMatch(fullMatchName, hostPlayerName, this.playerLimitSetting, password);
		}
	}

	/// <summary>
	/// Hosts the saved game: the host level setting becomes ResumeSavedGame.
	/// </summary>
	public void PressedResumeHostMatch()
	{
		this.levelSettingHost = "ResumeSavedGame";
		this.PressedStartHostMatch();
	}

	/// <summary>
	/// Started when the match exists: once this machine serves, the first floor is built.
	/// </summary>
	public IEnumerator CheckForHostStarted()
	{
		float startTime = Time.unscaledTime;
		while (!NetworkServer.active)
		{
			if (Time.unscaledTime - startTime > this.connectTimeout)
			{
				this.CreateMatchFailed("Timeout");
				yield break;
			}
			yield return null;
		}
		this.HideConnecting();
		this.StartRun();
		yield break;
	}

	public void CreateMatchFailed(string extendedInfo)
	{
		Debug.LogError("Create match failed: " + extendedInfo);
		this.HideConnecting();
		this.gc.multiplayerMode = false;
		this.gc.serverPlayer = true;
		this.notificationType = "CreateMatchFailed";
		this.OpenNotification();
	}

	// The match browser.

	private void ClearMatchListings()
	{
		this.ClearListings(this.matchHelpers);
		this.matchesGo.Clear();
	}

	/// <summary>
	/// Asks for the current matches; they come back through ListMatches or
	/// ListIndividualMatchSteam.
	/// </summary>
	public void PressedRefreshMatches()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		this.ClearMatchListings();
		this.gameBrowserMessage.text = this.gc.nameDB.GetName("SearchingForGames", "Interface");
		this.SetMatchRegionHost();
		this.gc.networkManagerB.ListMatches();
	}

	/// <summary>
	/// Where the UNet matchmaker is asked (builds without Steam lobbies): the chosen region's
	/// service, as CreateMatch picks one per attempt. Setting it also adds the NetworkMatch that
	/// ListMatches asks.
	/// </summary>
	private void SetMatchRegionHost()
	{
		if (this.gc.consoleVersion || (this.gc.sessionDataBig.usingSteam && !this.gc.usingUWP && !this.gc.usingGDK && !this.gc.usingUNetMatchmaking))
		{
			return;
		}
		string matchHost = "mm.unet.unity3d.com";
		if (this.matchRegion == "US")
		{
			matchHost = "us1-mm.unet.unity3d.com";
		}
		else if (this.matchRegion == "EU")
		{
			matchHost = "eu1-mm.unet.unity3d.com";
		}
		else if (this.matchRegion == "AP")
		{
			matchHost = "ap1-mm.unet.unity3d.com";
		}
		this.gc.networkManagerB.SetMatchHost(matchHost, this.gc.networkManagerUWP.matchPort, true);
	}

	private MenuButtonHelper MakeMatchListing(string text)
	{
		int rowNum = this.matchHelpers.Count;
		Transform holder = this.gameListingHolder != null ? this.gameListingHolder : this.multiplayerJoinContent.transform;
		MenuButtonHelper menuButtonHelper = this.MakeListing(this.gameListingPrefab, holder, "GameListing" + rowNum, rowNum, text);
		this.matchHelpers.Add(menuButtonHelper);
		this.matchesGo.Add(menuButtonHelper.gameObject);
		return menuButtonHelper;
	}

	private string MatchListingText(MenuButtonHelper menuButtonHelper)
	{
		return menuButtonHelper.matchName + "  (" + menuButtonHelper.hostName + ")  " + menuButtonHelper.numPlayers + "/" + menuButtonHelper.maxPlayers + (menuButtonHelper.hasPassword ? "  *" : "");
	}

	/// <summary>
	/// The UNet matchmaker's list: one row per match ("name^host^version").
	/// </summary>
	public void ListMatches(List<MatchInfoSnapshot> matches)
	{
		this.ClearMatchListings();
		for (int i = 0; i < matches.Count; i++)
		{
			string[] nameParts = matches[i].name.Split('^');
			MenuButtonHelper menuButtonHelper = this.MakeMatchListing("");
			menuButtonHelper.match = matches[i];
			menuButtonHelper.isSteamMatch = false;
			menuButtonHelper.matchName = nameParts[0];
			menuButtonHelper.hostName = nameParts.Length > 1 ? nameParts[1] : "";
			menuButtonHelper.versionNum = nameParts.Length > 2 ? nameParts[2] : "";
			menuButtonHelper.numPlayers = matches[i].currentSize;
			menuButtonHelper.maxPlayers = matches[i].maxSize;
			menuButtonHelper.hasPassword = matches[i].isPrivate;
			Text rowText = menuButtonHelper.GetComponentInChildren<Text>();
			if (rowText != null)
			{
				rowText.text = this.MatchListingText(menuButtonHelper);
			}
		}
		this.gameBrowserMessage.text = matches.Count == 0 ? this.gc.nameDB.GetName("NoGamesFound", "Interface") : "";
		this.FilterMatches();
	}

	/// <summary>
	/// One Steam lobby whose data has arrived.
	/// </summary>
	public void ListIndividualMatchSteam(ulong lobbyID, int matchNum)
	{
		MenuButtonHelper menuButtonHelper = this.MakeMatchListing("");
		menuButtonHelper.matchSteam = lobbyID;
		menuButtonHelper.isSteamMatch = true;
		menuButtonHelper.matchName = this.gc.steamGog.GetLobbyData(lobbyID, "name").Split('^')[0];
		menuButtonHelper.hostName = this.gc.steamGog.GetLobbyData(lobbyID, "hostName");
		menuButtonHelper.versionNum = this.gc.steamGog.GetLobbyData(lobbyID, "version");
		menuButtonHelper.levelName = this.gc.steamGog.GetLobbyData(lobbyID, "levelName");
		menuButtonHelper.mutators = this.gc.steamGog.GetLobbyData(lobbyID, "mutator1");
		int.TryParse(this.gc.steamGog.GetLobbyData(lobbyID, "curPlayers"), out menuButtonHelper.numPlayers);
		int.TryParse(this.gc.steamGog.GetLobbyData(lobbyID, "maxPlayers"), out menuButtonHelper.maxPlayers);
		menuButtonHelper.hasPassword = this.gc.steamGog.GetLobbyData(lobbyID, "password") != "";
		Text rowText = menuButtonHelper.GetComponentInChildren<Text>();
		if (rowText != null)
		{
			rowText.text = this.MatchListingText(menuButtonHelper);
		}
		this.gameBrowserMessage.text = "";
		this.FilterMatches();
	}

	public void ListMatchesFailed(string extendedInfo)
	{
		this.ClearMatchListings();
		this.gameBrowserMessage.text = this.gc.nameDB.GetName("ListMatchesFailed", "Interface");
	}

	/// <summary>
	/// Once the rows have their places, the browser's scroll bar goes to the top when toTop is set
	/// or when all the rows fit (5).
	/// </summary>
	public IEnumerator SetGameListingScrolling(bool toTop)
	{
		yield return null;
		if (this.curScrollBar != null && this.multiplayerJoin.activeSelf && (toTop || this.matchHelpers.Count <= 5))
		{
			this.curScrollBar.value = 1f;
		}
		yield break;
	}

	public void SetRegionText()
	{
		Transform button = this.multiplayerJoinContent.transform.Find("RegionButton");
		if (button != null && button.Find("Text2") != null)
		{
			button.Find("Text2").GetComponent<Text>().text = this.gc.nameDB.GetName(this.matchRegion, "Interface");
		}
	}

	/// <summary>
	/// The next region of the match search, the reverse of PressedDecreaseRegion.
	/// </summary>
	public void PressedIncreaseRegion()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (this.gc.freeVersion || this.gc.usingUWP || this.gc.usingGDK || this.gc.usingUNetMatchmaking)
		{
			if (this.matchRegion == "ClosestRegion")
			{
				this.matchRegion = "US";
			}
			else if (this.matchRegion == "US")
			{
				this.matchRegion = "EU";
			}
			else if (this.matchRegion == "EU")
			{
				this.matchRegion = "AP";
			}
			else
			{
				this.matchRegion = "ClosestRegion";
			}
		}
		else if (this.matchRegion == "Close")
		{
			this.matchRegion = "Far";
		}
		else if (this.matchRegion == "Far")
		{
			this.matchRegion = "Worldwide";
		}
		else
		{
			this.matchRegion = "Close";
		}
		this.gc.sessionDataBig.regionSetting = this.matchRegion;
		this.SetRegionText();
		this.gc.saveLoad.SaveSettings();
	}

	/// <summary>
	/// Searches again for the matches whose name contains the typed filter text.
	/// </summary>
	public void PressedIncreaseMultFilterSpecific()
	{
		this.multFilterSpecificTitle = this.GetFieldText(this.multiplayerJoinContent, "MultFilterSpecific");
		this.PressedRefreshMatches();
	}

	// Joining.

	/// <summary>
	/// Joins the match of a browser row; a match with a password asks for it first.
	/// </summary>
	public void JoinListedMatch(MenuButtonHelper menuButtonHelper)
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "ClickButton");
		if (menuButtonHelper.hasPassword)
		{
			this.pendingJoinMatch = menuButtonHelper;
			this.OpenPanel(this.passwordPrompt, null, "SubmitPasswordButton");
			return;
		}
		this.JoinMatch(menuButtonHelper, "");
	}

	private void JoinMatch(MenuButtonHelper menuButtonHelper, string password)
	{
		this.SetMultiplayerFlags(false, "Internet");
		this.ShowConnecting("Connecting");
		if (menuButtonHelper.isSteamMatch)
		{
			this.gc.networkManagerB.JoinMatchSteam(menuButtonHelper.matchSteam, password);
		}
		else
		{
			this.gc.networkManagerB.JoinMatch(menuButtonHelper.match, password);
		}
		// Through NAT traversal the network manager's base join starts the client without a
		// watch (the direct UNet join starts its own): the connect gives up after connectTimeout.
		if (this.gc.networkManagerB.usingNATTraversal)
		{
			if (this.checkForInternetConnectCoroutine != null)
			{
				base.StopCoroutine(this.checkForInternetConnectCoroutine);
			}
			this.checkForInternetConnectCoroutine = base.StartCoroutine(this.CheckForInternetConnect());
		}
	}

	/// <summary>
	/// The typed password goes with the join of the match that asked for it.
	/// </summary>
	public void PressedSubmitPasswordButtonA()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "ClickButton");
		string password = this.GetFieldText(this.passwordPrompt, "PasswordEntryButton");
		if (password == "")
		{
			InputField passwordField = this.passwordPrompt.GetComponentInChildren<InputField>();
			password = passwordField != null && passwordField.text != null ? passwordField.text : "";
		}
		this.passwordPrompt.SetActive(false);
		if (this.pendingJoinMatch != null)
		{
			MenuButtonHelper menuButtonHelper = this.pendingJoinMatch;
			this.pendingJoinMatch = null;
			this.JoinMatch(menuButtonHelper, password);
		}
	}

	/// <summary>
	/// Started when the client joins: gives up after connectTimeout without a connection. Once
	/// connected the host builds the floor and tells this client.
	/// </summary>
	public IEnumerator CheckForInternetConnect()
	{
		float startTime = Time.unscaledTime;
		while (!this.gc.networkManagerB.IsClientConnected())
		{
			if (Time.unscaledTime - startTime > this.connectTimeout)
			{
				this.gc.networkManagerB.StopClient();
				this.JoinMatchFailed("Timeout");
				yield break;
			}
			yield return null;
		}
		this.HideConnecting();
		this.gc.sessionDataBig.startedGame = true;
		this.titleScreen = false;
		this.onMenu = false;
		this.CloseAllPanels();
		base.gameObject.SetActive(false);
		yield break;
	}

	public void JoinMatchFailed(string extendedInfo)
	{
		Debug.LogError("Join match failed: " + extendedInfo);
		if (this.checkForInternetConnectCoroutine != null)
		{
			base.StopCoroutine(this.checkForInternetConnectCoroutine);
			this.checkForInternetConnectCoroutine = null;
		}
		this.HideConnecting();
		this.gc.multiplayerMode = false;
		this.gc.serverPlayer = true;
		this.notificationType = "JoinMatchFailed";
		this.OpenNotification();
	}

	public void PressedCancelConnectingButton()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "CloseMenu");
		if (this.checkForInternetConnectCoroutine != null)
		{
			base.StopCoroutine(this.checkForInternetConnectCoroutine);
			this.checkForInternetConnectCoroutine = null;
		}
		if (this.gc.serverPlayer)
		{
			this.gc.networkManagerB.StopHost();
		}
		else
		{
			this.gc.networkManagerB.StopClient();
		}
		this.gc.multiplayerMode = false;
		this.gc.serverPlayer = true;
		this.HideConnecting();
		this.GenericClosed();
	}

	// LAN.

	private void SetLANPort(string portText)
	{
		int port;
		if (int.TryParse(portText, out port) && port > 0 && port < 65536)
		{
			this.gc.networkManagerUWP.networkPort = port;
		}
	}

	public void PressedStartLANHostButton()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "ClickButton");
		this.SetLANPort(this.GetFieldText(this.multiplayerLANContent, "LANHostPortButton"));
		this.gc.networkManagerB.savedHostPlayerName = this.gc.steamGog.RemoveBadCharactersFromName(this.GetFieldText(this.multiplayerLANContent, "LANPlayerNameButton"));
		this.SetMultiplayerFlags(true, "LAN");
		this.SetupRunFromLevelSetting(this.levelSettingLAN);
		this.ShowConnecting("CreatingMatch");
		this.gc.networkManagerB.StartHost();
		this.checkForHostStartedCoroutine = base.StartCoroutine(this.CheckForHostStarted());
	}

	public void PressedResumeLANHostButton()
	{
		this.levelSettingLAN = "ResumeSavedGame";
		this.PressedStartLANHostButton();
	}

	public void PressedStartLANClientButton()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "ClickButton");
		string address = this.GetFieldText(this.multiplayerLANContent, "LANClientAddressButton");
		if (address != "")
		{
			this.gc.networkManagerUWP.networkAddress = address;
		}
		this.SetLANPort(this.GetFieldText(this.multiplayerLANContent, "LANClientPortButton"));
		this.SetMultiplayerFlags(false, "LAN");
		this.ShowConnecting("Connecting");
		this.gc.networkManagerB.StartClient();
		this.checkForInternetConnectCoroutine = base.StartCoroutine(this.CheckForInternetConnect());
	}

	// Text entry with a gamepad.

	/// <summary>
	/// Opens the platform's on-screen keyboard for the field of virtualKeyboardType (the
	/// highlighted button's field, or the config name field). Without one, the field itself takes
	/// the typing.
	/// </summary>
	public void AccessVirtualKeyboard()
	{
		if (this.virtualKeyboardType == "EnterFileName")
		{
			this.virtualKeyboardField = this.gc.mainGUI.scrollingMenuScript.configInputField;
		}
		else
		{
			this.virtualKeyboardField = this.curSelected != null ? this.curSelected.GetComponentInChildren<InputField>() : null;
		}
		if (this.virtualKeyboardField == null)
		{
			return;
		}
		string currentText = this.virtualKeyboardField.text ?? "";
		string description = this.gc.nameDB.GetName(this.virtualKeyboardType, "Interface");
		if (this.gc.consoleVersion)
		{
			this.accessingVirtualKeyboard = this.gc.consoleFunctions.AccessVirtualKeyboard(description, 32u, currentText);
		}
		else if (this.gc.sessionDataBig.usingSteam && !this.gc.usingUWP && !this.gc.usingGDK && SteamUtils.IsSteamInBigPictureMode())
		{
			this.accessingVirtualKeyboard = SteamUtils.ShowGamepadTextInput(EGamepadTextInputMode.k_EGamepadTextInputModeNormal, EGamepadTextInputLineMode.k_EGamepadTextInputLineModeSingleLine, description, 32u, currentText);
		}
		if (!this.accessingVirtualKeyboard)
		{
			this.virtualKeyboardField.Select();
		}
	}

	/// <summary>
	/// The on-screen keyboard closed; outputValue is the typed text ("" when cancelled).
	/// </summary>
	public void DismissVirtualKeyboard(bool isCapitalized, string outputValue)
	{
		this.accessingVirtualKeyboard = false;
		if (this.virtualKeyboardField != null && outputValue != null && outputValue != "")
		{
			if (isCapitalized && outputValue.Length > 0)
			{
				outputValue = char.ToUpper(outputValue[0]) + outputValue.Substring(1);
			}
			this.virtualKeyboardField.text = outputValue;
			if (this.virtualKeyboardType == "MultFilterSpecific")
			{
				this.multFilterSpecificTitle = outputValue;
			}
		}
		this.virtualKeyboardField = null;
		this.GenericClosed();
	}

	/// <summary>
	/// Steam's on-screen keyboard closed.
	/// </summary>
	private void OnGamepadTextInputDismissed(GamepadTextInputDismissed_t callback)
	{
		string text = "";
		if (callback.m_bSubmitted)
		{
			SteamUtils.GetEnteredGamepadTextInput(out text, callback.m_unSubmittedText + 1u);
		}
		this.DismissVirtualKeyboard(false, text);
	}

	// Console users and controllers.

	/// <summary>
	/// Asks the platform to let another user sign in.
	/// </summary>
	public void ChangeUser()
	{
		this.onFirstUserSelect = true;
		this.gc.consoleFunctions.ChangeUser();
	}

	/// <summary>
	/// Another user signed in: their settings come in and the menu texts follow.
	/// </summary>
	public void ChangedUser()
	{
		this.onFirstUserSelect = false;
		this.gc.saveLoad.LoadSettings();
		this.SetupMenuText();
		this.SetHomeButtons();
	}

	/// <summary>
	/// The user signed out during a game: back to the title menu.
	/// </summary>
	public void ChangeUserMidGame(string deviceID)
	{
		if (!this.titleScreen)
		{
			this.gc.loadLevel.QuitToMainMenu("ChangedUser");
		}
	}

	/// <summary>
	/// A controller went away: the game stops on the pause menu with a notice.
	/// </summary>
	public void ControllerDisconnected()
	{
		if (!this.titleScreen && !this.onMenu)
		{
			this.OpenPauseMenu();
		}
		this.notificationType = "ControllerDisconnected";
		this.OpenNotification();
	}
}
