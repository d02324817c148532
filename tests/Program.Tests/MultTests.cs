/*
 * Drives the game through one hosting process and checks what multiplayer leaves behind in game
 * state, in the lobby service and in the chat log. Each test either calls HostLan from the
 * GameTest base or clicks through the title menus with Steps and Type. It then advances frames so
 * the network manager, the matchmaker callbacks and the level load can finish before it asserts.
 * Join tests first turn usingUNetMatchmaking on and seed other hosts' matches with
 * OtherHostsMatches, because the listing is read when the join menu opens. The GOG-only test
 * restarts the host under an environment variable, and must clear it afterwards so later tests
 * start on Steam.
 */
using System.Linq;
using Steamworks;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

/// <summary>
/// Multiplayer as a host alone can run it: the GOG sign-in at the start, hosting from the Multiplayer
/// menu (LAN, and over the matchmaker with a GOG Galaxy lobby, on Steam or GOG alone), the next floor of a hosted run, the match browser
/// and a join that finds no host, and the chat: the host's announcements go through the UNET
/// stand-in (the Call* sender writes the RPC, the Invoke* handler reads it back and runs it).
/// </summary>
public class MultTests : GameTest
{
	/// <summary>
	/// The seat lists agentListSolid and networkConnectionList and the colour table colorsAvailable
	/// are all indexed by seat, and the host is seat 0.
	/// </summary>
	private NetworkManagerB nmB => this.gc.networkManagerB;

	[Fact]
	public void LanHost_SeatsHostPlayerAndBuildsFloor()
	{
		HostLan(60);

		Assert.True(NetworkServer.active);
		Assert.True(this.gc.multiplayerMode);
		Assert.True(this.gc.serverPlayer);
		Assert.Equal("LAN", this.gc.sessionDataBig.multGameType);
		Agent host = this.gc.playerAgent;
		Assert.NotNull(host);
		Assert.True(host.objectMultAgent.hostPlayer);
		Assert.True(host.localPlayer);
		// Seat 0 takes the first colour, so only that entry of colorsAvailable is cleared and
		// every other colour stays free.
		Assert.Equal(1, host.playerColor);
		Assert.Same(host, this.nmB.agentListSolid[0]);
		Assert.NotNull(this.nmB.networkConnectionList[0]);
		Assert.False(this.nmB.colorsAvailable[0]);
		Assert.True(this.nmB.colorsAvailable.Skip(1).All(free => free));
		Assert.True(this.gc.loadComplete);
		Assert.False(this.gc.menuGUI.titleScreen);
		// The host's agent announced itself through the RPC (written, read back and run locally).
		Assert.Contains(this.gc.chatLog.chatLines, line => line.Contains(this.gc.nameDB.GetName("MultMsg_JoinedGame", "Interface")));
	}

	[Fact]
	public void InternetHost_CreatesMatchPublishesGalaxyLobbyAndSeatsTheNamedHost()
	{
		Steps("click StartNewGame", "frames 1", "click MultiplayerMenuButton", "frames 1", "click MultiplayerHostButton", "frames 1");
		// The caret does not reach the lobby, because the published name joins match name, host
		// name and version with carets; "Night ^Run" is stored as "Night Run".
		Type("HostNameButton", "Night ^Run");
		Type("HostPlayerNameButton", "Ann");
		Type("HostPasswordButton", "secret");
		Steps("click StartHostMatchButton", "frames 10");

		Assert.True(NetworkServer.active);
		Assert.Equal("Internet", this.gc.sessionDataBig.multGameType);
		Assert.NotNull(this.gc.playerAgent);
		Assert.NotNull(this.gc.networkManagerUWP.currentCreatedMatchInfo);
		Assert.True(this.nmB.matchCreated);
		// The scene's build has Galaxy lobbies, also for a player on Steam.
		Galaxy.Api.GalaxyID lobby = Galaxy.Api.GalaxyID.FromRealID(Galaxy.Api.GalaxyID.IDType.ID_TYPE_LOBBY, this.nmB.myLobby);
		// Reads one key of the host's Galaxy lobby. myLobby holds the lobby's real id, which the
		// line above rebuilds into a lobby-type GalaxyID.
		string LobbyData(string key) => Galaxy.Api.GalaxyInstance.Matchmaking().GetLobbyData(lobby, key);
		Assert.Equal("Night Run^Ann^" + this.gc.version, LobbyData("name"));
		Assert.Equal("Ann", LobbyData("hostName"));
		Assert.Equal("1", LobbyData("curPlayers"));
		Assert.Equal(this.gc.menuGUI.playerLimitSetting.ToString(), LobbyData("maxPlayers"));
		// With a password set, the lobby's password key holds "x", not the password that was
		// typed.
		Assert.Equal("x", LobbyData("password"));
		Assert.Equal(this.gc.floorNameNum, LobbyData("levelName"));
		Assert.Equal(this.gc.networkManagerUWP.currentCreatedMatchInfo.networkId + "", LobbyData("matchID"));
		// Read as a Steam lobby, the same id has no name, so the match was published on Galaxy
		// only.
		Assert.Equal("", SteamMatchmaking.GetLobbyData(new CSteamID(this.nmB.myLobby), "name"));
		Agent host = this.gc.playerAgent;
		Assert.Equal("Ann", host.playerUniqueID);
		Assert.Equal("Ann", host.playerUniqueIDLocal);
		// With no character chosen, the host's seat gets the Soldier and the agent takes that
		// name.
		Assert.Equal("Soldier", this.nmB.nextCharacter[0]);
		Assert.Equal("Soldier", host.agentName);
		Assert.Contains(this.gc.chatLog.chatLines, line => line.Contains("Ann") && line.Contains(this.gc.nameDB.GetName("MultMsg_JoinedGame", "Interface")));
	}

	[Fact]
	public void JoinMenu_ListsMatchmakerMatchesWithHostAndVersion_SortedByTheChosenHeading()
	{
		this.gc.usingUNetMatchmaking = true;
		// Each match name is split on its carets into match name, host name and version, so
		// "Bravo^Zed^1.0" becomes a row named Bravo, hosted by Zed, at version 1.0. "test match
		// without host" has no carets and gets no row, which leaves three rows.
		OtherHostsMatches("Bravo^Zed^1.0", "Locked Alpha^Yan^1.0", "Charlie^Xi^1.0", "test match without host");
		Steps("click StartNewGame", "frames 1", "click MultiplayerMenuButton", "frames 1", "click MultiplayerJoinButton", "frames 3");

		// Row order depends on the filter, so the names are sorted here before they are compared.
		Assert.Equal(new[] { "Bravo", "Charlie", "Locked Alpha" }, this.gc.menuGUI.matchHelpers.Select(row => row.matchName).OrderBy(name => name));
		MenuButtonHelper locked = this.gc.menuGUI.matchHelpers.Single(row => row.matchName == "Locked Alpha");
		Assert.False(locked.isSteamMatch);
		Assert.Equal("Yan", locked.hostName);
		Assert.Equal("1.0", locked.versionNum);
		Assert.True(locked.hasPassword);
		// A row's text is the match name, then the host in brackets, then the player count against
		// the limit of four, separated by two spaces.
		Assert.Contains(Host.ScreenLines(), line => line.EndsWith("Text: Bravo  (Zed)  1/4"));

		// None, PasswordProtected, NumPlayers, then GameName and HostName.
		Steps("click FilterButton/Increase", "click FilterButton/Increase", "click FilterButton/Increase");
		// Rows are laid out top to bottom, so sorting by falling local y reads them in display
		// order; under GameName that order is alphabetical.
		Assert.Equal(new[] { "Bravo", "Charlie", "Locked Alpha" }, this.gc.menuGUI.matchHelpers.OrderByDescending(row => row.transform.localPosition.y).Select(row => row.matchName));
		Steps("click FilterButton/Increase");
		Assert.Equal("HostName", this.gc.sessionDataBig.multFilter);
		// Under HostName the same rows reorder to Xi, Yan, Zed, which puts Charlie first and Bravo
		// last.
		Assert.Equal(new[] { "Xi", "Yan", "Zed" }, this.gc.menuGUI.matchHelpers.OrderByDescending(row => row.transform.localPosition.y).Select(row => row.hostName));
	}

	[Fact]
	public void HostTogglesPvp_AnnouncedInChatThroughRpc()
	{
		HostLan(60);
		bool pvpBefore = this.gc.pvp;
		// The log is emptied after hosting so the join announcement does not count against the
		// single line expected.
		this.gc.chatLog.chatLines.Clear();

		// Escape opens the pause menu, and the PvP toggle sits under its gameplay settings.
		Steps("key down Escape", "frames 1", "key up Escape", "frames 1", "click SettingsButton", "frames 1", "click GameplayButton", "frames 1",
			"click PvpButton/Increase", "frames 1");

		Assert.NotEqual(pvpBefore, this.gc.pvp);
		string label = this.gc.nameDB.GetName(this.gc.pvp ? "On" : "Off", "Interface");
		string line = Assert.Single(this.gc.chatLog.chatLines);
		// The announcement is yellow and starts with an asterisk. It ends with the On or Off
		// label, passed through the name table a second time.
		Assert.Equal("<color=yellow>* " + this.gc.nameDB.GetName("MultMsg_ChangedPVPMode", "Interface") + ": " + this.gc.nameDB.GetName(label, "Interface") + "</color>", line);
	}

	[Fact]
	public void HostChatMessage_ShownInOwnChatLogWithoutTags()
	{
		HostLan();
		Agent host = this.gc.playerAgent;
		this.gc.chatLog.chatLines.Clear();

		host.objectMult.SendChatMessage("hi <b>all</b>");

		// Angle brackets are stripped one by one rather than whole tags removed, so "<b>all</b>"
		// arrives as "ball/b", after the sender's name in cyan.
		Assert.Equal("<color=cyan>" + host.playerUniqueID + "</color> hi ball/b", Assert.Single(this.gc.chatLog.chatLines));
	}

	[Fact]
	public void ChatLine_ReturnOpensIt_AnEmptyLineSendsNothing_ACommandIsAnswered()
	{
		HostLan();
		this.gc.chatLog.chatLines.Clear();

		// The first Return opens the chat line, and the second, with nothing typed, closes it
		// without sending anything.
		Steps("key down Return", "frames 1", "key up Return", "frames 1", "key down Return", "frames 1", "key up Return", "frames 1");
		Assert.Empty(this.gc.chatLog.chatLines);
		Assert.False(this.gc.chatLog.chatInput.gameObject.activeSelf);

		// A line starting with a slash runs as a command and is answered in the log instead of
		// being sent.
		Steps("key down Return", "frames 1", "key up Return", "frames 1", "type /help", "key down Return", "frames 1", "key up Return", "frames 1");
		Assert.Contains(this.gc.nameDB.GetName("Chat_HelpWho", "Interface"), Assert.Single(this.gc.chatLog.chatLines));
		Assert.False(this.gc.chatLog.chatInput.gameObject.activeSelf);
	}

	[Fact]
	public void LanPlayerName_TypedInTheMenuNamesTheHostsCharacter()
	{
		// The caret is dropped from the typed player name as it is from a match name, so "A^nn"
		// becomes "Ann".
		Steps("click StartNewGame", "frames 1", "click MultiplayerMenuButton", "frames 1", "click MultiplayerLANButton", "frames 1",
			"type LANPlayerNameField A^nn", "click StartLANHostButton", "frames 10");

		Assert.Equal("Ann", this.gc.playerAgent.playerUniqueID);
	}

	[Theory]
	[InlineData("/help", "Chat_HelpKick")]
	[InlineData("/kick", "NoPlayersToKick")]
	[InlineData("/ban", "NoPlayersToBan")]
	public void ChatCommand_AnswersOnlyInOwnChatLog(string command, string expectedKey)
	{
		HostLan();
		this.gc.chatLog.chatLines.Clear();

		// The answer is one line in the host's own log; with only the host seated there is nobody
		// to kick or ban.
		this.gc.playerAgent.objectMult.SendChatMessage(command);

		Assert.Contains(this.gc.nameDB.GetName(expectedKey, "Interface"), Assert.Single(this.gc.chatLog.chatLines));
	}

	[Fact]
	public void ChatCommandWho_ListsPlayersInTheirColour()
	{
		HostLan();
		Agent host = this.gc.playerAgent;
		this.gc.chatLog.chatLines.Clear();

		host.objectMult.SendChatMessage("/who");

		// The answer gives the player's name in its colour, followed by the character's real name
		// in brackets.
		Assert.Equal("<color=cyan>" + host.playerUniqueID + "</color> (" + host.agentRealName + ")", Assert.Single(this.gc.chatLog.chatLines));
	}

	[Fact]
	public void HostNextFloor_ReseatsSameHostAgentWithoutSceneReload()
	{
		HostLan(60);
		Agent host = this.gc.playerAgent;
		// The connection object is kept to prove that seat 0 holds the very same one after the
		// floor change.
		NetworkConnection hostConnection = this.nmB.networkConnectionList[0];

		// The host reached the exit and closed the end-of-floor menu (what ScrollingMenu.NextLevelDelay
		// starts on a host); with no client to wait for, the network manager's exit wait ends after 10 s.
		host.objectMult.FinishLevel();
		this.gc.loadLevel.StartCoroutine(this.gc.loadLevel.WaitForEveryoneToFinishLevel());
		// 660 frames are 11 s at the 60 frames a second that the 600-frame, 10 s connect timeout
		// below implies. That is past the 10 s exit wait, with a second left for floor 2 to load.
		Steps("frames 660");

		Assert.Equal(2, this.gc.sessionDataBig.curLevel);
		Assert.True(this.gc.loadComplete);
		// The same agent object, not a new one, carries on into floor 2.
		Assert.Same(host, this.gc.playerAgent);
		Assert.True(host.gameObject.activeSelf);
		Assert.True(host.objectMultAgent.hostPlayer);
		Assert.Same(host, this.nmB.agentListSolid[0]);
		Assert.Same(hostConnection, this.nmB.networkConnectionList[0]);
		Assert.True(NetworkServer.active);
	}

	[Fact]
	public void Start_SignsInThroughGogThenTurnsToSteam()
	{
		// The scene's GalaxyManager signed the player in on GOG; Steam runs, so the platform is Steam.
		Assert.True(Galaxy.Api.GalaxyInstance.User().SignedIn());
		// GOG is signed in, yet usingGog is false: with Steam running, Steam is the platform.
		Assert.False(this.gc.usingGog);
		Assert.True(this.gc.sessionDataBig.usingSteamReal);
		Assert.True(this.gc.steamGog.Initialized());
	}

	[Fact]
	public void InternetHostOnGogAlone_StaysOnGogAndPublishesItsGalaxyLobby()
	{
		// With this variable set the host acts as if Steam is not running. EngineHost.Reset and
		// Host.Boot restart the game so that the variable is read.
		System.Environment.SetEnvironmentVariable("GAME_STEAM_NOT_RUNNING", "1");
		try
		{
			EngineHost.Reset();
			Host.Boot();
			// Seventy frames let the GOG sign-in and the GOG stats and achievements request
			// complete.
			Steps("frames 70");
			Assert.True(this.gc.usingGog);
			Assert.False(this.gc.sessionDataBig.usingSteamReal);
			Assert.True(this.gc.unlocks.retrievedUserStatsAndAchievementsGog);

			Steps("click StartNewGame", "frames 1", "click MultiplayerMenuButton", "frames 1", "click MultiplayerHostButton", "frames 1",
				"click StartHostMatchButton", "frames 10");
			Assert.True(NetworkServer.active);
			Galaxy.Api.GalaxyID lobby = Galaxy.Api.GalaxyID.FromRealID(Galaxy.Api.GalaxyID.IDType.ID_TYPE_LOBBY, this.nmB.myLobby);
			Assert.Equal(this.gc.networkManagerUWP.currentCreatedMatchInfo.networkId + "", Galaxy.Api.GalaxyInstance.Matchmaking().GetLobbyData(lobby, "matchID"));
			// On GOG alone, the character pack counts as not installed.
			Assert.False(this.gc.steamGog.DlcInstalled("CharacterPack"));
		}
		finally
		{
			// Cleared in finally so that a failing assert cannot leave later tests running without
			// Steam.
			System.Environment.SetEnvironmentVariable("GAME_STEAM_NOT_RUNNING", null);
		}
	}

	[Fact]
	public void LanHostResume_TheHostGoesOnWithTheRunItLeft()
	{
		// The run is changed in ways a resume must keep: 30 health lost, three bananas added, and
		// the floor's random seed.
		HostLan(200);
		Agent host = this.gc.playerAgent;
		host.statusEffects.ChangeHealth(-30f);
		host.inventory.AddItem("Banana", 3);
		int seed = this.gc.loadLevel.randomSeedNum;
		// Quitting through the pause menu saves the hosted run, which turns on the resume option.
		Steps("key down Escape", "frames 1", "key up Escape", "frames 1", "click Quit", "frames 1", "click YesButton", "frames 10");
		Assert.True(this.gc.menuGUI.canResumeSavedMultGame);

		Steps("click StartNewGame", "frames 1", "click MultiplayerMenuButton", "frames 1", "click MultiplayerLANButton", "frames 1", "click ResumeLANHostButton");
		RunUntilLoaded();

		Assert.True(this.gc.multiplayerMode);
		Assert.Equal(seed, this.gc.loadLevel.randomSeedNum);
		// host still refers to the agent of the quit run, so its health is the value it had when
		// the run was saved.
		Assert.Equal(host.health, this.gc.playerAgent.health);
		Assert.Equal(3, this.gc.playerAgent.inventory.FindItem("Banana").invItemCount);
	}

	[Fact]
	public void LanHostAtHomeBase_StartsOnTheHomeBase()
	{
		// On a fresh profile floor 2 is locked, so the next level setting after "NewGame" is the home base.
		Steps("click StartNewGame", "frames 1", "click MultiplayerMenuButton", "frames 1", "click MultiplayerLANButton", "frames 1",
			"click LevelLANButton/Increase", "frames 1");
		// One Increase from the default moves the LAN level setting to HomeBase.
		Assert.Equal("HomeBase", this.gc.menuGUI.levelSettingLAN);

		Steps("click StartLANHostButton", "frames 60");

		// The home base is level 0, before floor 1.
		Assert.Equal(0, this.gc.sessionDataBig.curLevel);
		Assert.Equal("HomeBase", this.gc.levelType);
		Assert.True(this.gc.loadComplete);
		Assert.True(this.gc.playerAgent.objectMultAgent.hostPlayer);
	}

	[Fact]
	public void JoinLockedMatch_AsksPasswordThenGivesUpWithoutReachableHost()
	{
		this.gc.usingUNetMatchmaking = true;
		// As with Locked Alpha above, this match is listed with a password, so clicking its row
		// opens the password prompt instead of joining.
		OtherHostsMatches("Locked Vault^Cy^1.0");
		Steps("click StartNewGame", "frames 1", "click MultiplayerMenuButton", "frames 1", "click MultiplayerJoinButton", "frames 2",
			"click GameListing0", "frames 1");
		Assert.True(this.gc.menuGUI.passwordPrompt.activeSelf);

		Object.FindObjectsOfType<UnityEngine.UI.InputField>().First(f => f.name == "PasswordEntryField").text = "pw";
		// "pw" passes the check, so the client starts connecting behind the screen blocker. Until
		// the connect ends, the game is in multiplayer mode as a non-server player.
		Steps("click SubmitPasswordButton", "frames 5");
		Assert.True(this.gc.menuGUI.screenBlocker.activeSelf);
		Assert.True(this.gc.multiplayerMode);
		Assert.False(this.gc.serverPlayer);
		Assert.True(NetworkClient.active);

		// The match's host is in no process here: the connect gives up after connectTimeout (10 s).
		Steps("frames 600");
		Assert.False(this.gc.menuGUI.screenBlocker.activeSelf);
		Assert.True(this.gc.menuGUI.notificationScreen.activeSelf);
		// A failed connect undoes the join: the client stops, serverPlayer is true again, and the
		// title screen returns under the JoinMatchFailed notice.
		Assert.Equal("JoinMatchFailed", this.gc.menuGUI.notificationType);
		Assert.False(this.gc.multiplayerMode);
		Assert.True(this.gc.serverPlayer);
		Assert.True(this.gc.menuGUI.titleScreen);
		Assert.False(NetworkClient.active);
	}

	[Fact]
	public void JoinLockedMatch_WrongPasswordFailsAtOnce()
	{
		this.gc.usingUNetMatchmaking = true;
		OtherHostsMatches("Locked Vault^Cy^1.0");
		Steps("click StartNewGame", "frames 1", "click MultiplayerMenuButton", "frames 1", "click MultiplayerJoinButton", "frames 2",
			"click GameListing0", "frames 1");
		Object.FindObjectsOfType<UnityEngine.UI.InputField>().First(f => f.name == "PasswordEntryField").text = "guess";

		// A wrong password fails within two frames, before any client starts.
		Steps("click SubmitPasswordButton", "frames 2");
		Assert.True(this.gc.menuGUI.notificationScreen.activeSelf);
		Assert.Equal("JoinMatchFailed", this.gc.menuGUI.notificationType);
		Assert.False(this.gc.multiplayerMode);
		Assert.False(NetworkClient.active);

		// The notification is dismissed and nothing else comes up later.
		Steps("click OKButton", "frames 620");
		Assert.False(this.gc.menuGUI.notificationScreen.activeSelf);
	}
}
