using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public partial class GameController : MonoBehaviour
{
	/// <summary>
	/// Creates the local players for a new floor and starts building it. On a host the network
	/// layer adds the players itself (OnServerAddPlayer, CreateMultPlayerAgent), so only the level
	/// build is started here.
	/// </summary>
	public void CreateMainPlayerAgent()
	{
		if (sessionDataBig != null && sessionDataBig.newLanguageNextLevel)
		{
			sessionDataBig.newLanguageNextLevel = false;
			nameDB.RealAwake();
			SetChangeFont();
		}
		if (!multiplayerMode)
		{
			int numPlayers = 1;
			if (fourPlayerMode)
			{
				numPlayers = 4;
			}
			else if (coopMode)
			{
				numPlayers = 2;
			}
			for (int playerNum = 1; playerNum <= numPlayers; playerNum++)
			{
				Agent player = spawnerMain.SpawnAgent(Vector3.zero, GetStartingCharacter(playerNum), playerNum);
				SetUpLocalPlayer(player, playerNum);
				if (sessionData.gotData)
				{
					StartCoroutine(RetrieveCarriedOver(player, playerNum));
				}
			}
		}
		if (serverPlayer && !loadLevel.startedLoadStuff2)
		{
			if (multiplayerMode)
			{
				StartCoroutine(LoadStuff2WhenHostPlayerAdded());
			}
			else
			{
				loadLevel.StartCoroutine(loadLevel.loadStuff2());
			}
		}
	}

	/// <summary>
	/// What the player carried from the last floor goes on once its own start has set up its
	/// stats (Agent.StartReal3), which would otherwise reset them.
	/// </summary>
	private IEnumerator RetrieveCarriedOver(Agent player, int playerNum)
	{
		while (player != null && !player.setupStats)
		{
			yield return null;
		}
		sessionData.RetrieveStats(playerNum, null);
		// A player who left the last floor in its mech comes to this one piloting it.
		player.mechFilled = player.agentName == "MechFilled";
		sessionData.RetrieveInventory(playerNum, null);
		sessionData.RetrieveStatusEffects(playerNum, null);
	}

	/// <summary>
	/// A host builds the floor once the network layer has added its own player (the level code
	/// reads gc.playerAgent from the start).
	/// </summary>
	private IEnumerator LoadStuff2WhenHostPlayerAdded()
	{
		while (playerAgent == null)
		{
			yield return null;
		}
		if (!loadLevel.startedLoadStuff2)
		{
			loadLevel.StartCoroutine(loadLevel.loadStuff2());
		}
	}

	/// <summary>
	/// The character a local player starts the floor as: the one chosen for the next floor, the
	/// one carried over from the last floor, or the default.
	/// </summary>
	private string GetStartingCharacter(int playerNum)
	{
		if (networkManagerB != null && networkManagerB.nextCharacter.Count >= playerNum && networkManagerB.nextCharacter[playerNum - 1] != "" && networkManagerB.nextCharacter[playerNum - 1] != null)
		{
			return networkManagerB.nextCharacter[playerNum - 1];
		}
		if (sessionData.gotData && sessionData.agentName != null && sessionData.agentName[playerNum] != "" && sessionData.agentName[playerNum] != null)
		{
			return sessionData.agentName[playerNum];
		}
		return "Soldier";
	}

	/// <summary>
	/// Makes the agent the local player of a slot: the player references, its interface and camera.
	/// </summary>
	private void SetUpLocalPlayer(Agent player, int playerNum)
	{
		player.isPlayer = playerNum;
		player.localPlayer = true;
		// What a body it takes on (a mech, a werewolf) turns back into; carried over to later floors.
		player.agentOriginalName = player.agentName;
		player.playerColor = playerNum;
		player.name = "Playerr";
		if (playerNum > 1)
		{
			player.name = "Playerr" + playerNum;
		}
		if (playerNum == 1)
		{
			player.controllerType = (sessionDataBig.player1Controller == "Gamepad") ? "Gamepad" : "Keyboard";
		}
		else
		{
			player.controllerType = "Gamepad";
		}
		switch (playerNum)
		{
			case 1:
				playerAgent = player;
				player.mainGUI = mainGUI;
				player.worldSpaceGUI = worldSpaceGUI;
				break;
			case 2:
				playerAgent2 = player;
				player.mainGUI = mainGUI2;
				player.worldSpaceGUI = worldSpaceGUI2;
				break;
			case 3:
				playerAgent3 = player;
				player.mainGUI = mainGUI3;
				player.worldSpaceGUI = worldSpaceGUI3;
				break;
			default:
				playerAgent4 = player;
				player.mainGUI = mainGUI4;
				player.worldSpaceGUI = worldSpaceGUI4;
				break;
		}
		if (!playerAgentList.Contains(player))
		{
			playerAgentList.Add(player);
		}
		CameraScript camera = GetPlayerCameras()[playerNum - 1];
		if (camera != null)
		{
			camera.playerAgent = player;
			AgentCamera agentCamera = camera.GetComponent<AgentCamera>();
			if (agentCamera == null)
			{
				agentCamera = camera.GetComponentInChildren<AgentCamera>();
			}
			if (agentCamera == null)
			{
				agentCamera = camera.gameObject.AddComponent<AgentCamera>();
			}
			agentCamera.SetTarget(player);
			player.agentCamera = agentCamera;
		}
	}

	/// <summary>
	/// The local player in multiplayer: the host's, created by the network manager, or a client's,
	/// spawned by the host (its local player start). A client tells the host who it is, then asks
	/// for the floor: the used chunks (the answer builds it), the level's state and the objects.
	/// The host takes the commands in order, so the identity is verified first; the fail-safes
	/// resend each request until it is answered.
	/// </summary>
	public void CreateMultPlayerAgent(GameObject player, int playerNum)
	{
		Agent agent = player.GetComponent<Agent>();
		SetUpLocalPlayer(agent, playerNum);
		if (serverPlayer)
		{
			SetUpHostPlayer(agent, playerNum);
		}
		else
		{
			agent.steamID = steamGog.GetID();
			agent.gdkPlayer = usingGDK;
			agent.objectMultAgent.CallCmdTellServerMyIdentity(agent.playerUniqueID, agent.playerUniqueNum, xID, agent.steamID, usingGDK);
			multFailSafes.StartCoroutine(multFailSafes.RetryVerifyCheck(agent));
			agent.objectMult.CallCmdRetrieveUsedChunks();
			multFailSafes.StartCoroutine(multFailSafes.RetryRetrieveUsedChunks(agent));
			agent.objectMult.CallCmdRetrieveLoadLevelStuff();
			multFailSafes.StartCoroutine(multFailSafes.RetryRetrieveLoadLevelStuffCheck(agent));
			agent.objectMult.CallCmdReadyForObjects();
			multFailSafes.StartCoroutine(multFailSafes.RetryReadyForObjects(agent));
		}
		// A resumed run's host goes on as it left the run (between floors its agent is kept).
		if (saveGame.loadingSavedGame)
		{
			StartCoroutine(RetrieveCarriedOver(agent, playerNum));
		}
		loadLevel.creatingMultPlayerAgent = true;
		StartCoroutine(CreateMultPlayerAgent2());
	}

	private IEnumerator CreateMultPlayerAgent2()
	{
		yield return null;
		loadLevel.creatingMultPlayerAgent = false;
	}

	/// <summary>
	/// Marks the agent of a remote player: it keeps the slot number given by the network layer
	/// and is listed with the players. Its name is set once its unique number has arrived
	/// (Agent.AgentUpdate renames "PlayerrX").
	/// </summary>
	public void AddMultPlayerDetails(GameObject playerObject, int playerNum)
	{
		Agent agent = playerObject.GetComponent<Agent>();
		if (agent == null)
		{
			return;
		}
		if (agent.isPlayer == 0)
		{
			agent.isPlayer = playerNum;
		}
		playerObject.name = "PlayerrX";
		agent.controllerType = "Gamepad";
		if (!playerAgentList.Contains(agent))
		{
			playerAgentList.Add(agent);
		}
	}

	/// <summary>
	/// Waits for the floor to finish loading, then puts the players at the start, lifts the
	/// button blocks and shows the interface.
	/// </summary>
	public IEnumerator WaitForRealStart()
	{
		if (menuGUI != null && !menuGUI.titleScreen && audioHandler != null && musicPlayer != null)
		{
			audioHandler.MusicLoad();
			StartCoroutine(PlayFloorMusic());
		}
		while (!loadComplete)
		{
			yield return null;
		}
		if (multiplayerMode && !serverPlayer)
		{
			// A client is in the floor: the host shows its player.
			playerAgent.objectMult.CallCmdPlayerReady(playerAgent.health, playerAgent.ghost);
			multFailSafes.StartCoroutine(multFailSafes.RetryPlayerReady(playerAgent));
		}
		PlacePlayersAtStart();
		StartWithFollowers();
		if (playerControl != null)
		{
			playerControl.ClearCantPressGameplayButtons();
		}
		if (levelType == "Attract" && playerControl != null)
		{
			playerControl.SetCantPressGameplayButtons("Attract", 1, 0);
			playerControl.SetCantPressGameplayButtons("Attract", 1, 1);
		}
		if (menuGUI != null && !menuGUI.titleScreen)
		{
			menuGUI.onMenu = false;
		}
		if (playerAgent != null && playerAgent.controllerType == "Keyboard" && !hideCursor)
		{
			SetCursorVisible(true);
		}
		SetDailyRunText();
		yield return null;
		loadCompleteReally = true;
		didWaitForRealStart = true;
		saveGame.loadingSavedGame = false;
	}

	/// <summary>
	/// Each floor's track is chosen 0.1 s after MusicLoad; it plays once the floor is built.
	/// </summary>
	private IEnumerator PlayFloorMusic()
	{
		yield return new WaitForSeconds(0.1f);
		yield return null;
		while (!loadComplete)
		{
			yield return null;
		}
		audioHandler.MusicPlay();
	}

	/// <summary>
	/// On a floor of the run, each local player's starting company comes to it (from the host):
	/// the followers of its StartWithFollowers trait, the agent a Bodyguard guards unless it came
	/// along from the last floor, and the empty mech of a player who can pilot one (and is not in
	/// one).
	/// </summary>
	private void StartWithFollowers()
	{
		if (levelType != "Normal")
		{
			return;
		}
		for (int i = 0; i < playerAgentList.Count; i++)
		{
			Agent player = playerAgentList[i];
			if (player == null || !player.localPlayer || player.isPlayer < 1 || player.isPlayer > 4)
			{
				continue;
			}
			if (player.statusEffects.hasTrait("StartWithFollowers2"))
			{
				if (serverPlayer)
				{
					player.objectMult.CmdStartWithFollowers2();
				}
				else
				{
					player.objectMult.CallCmdStartWithFollowers2();
				}
			}
			else if (player.statusEffects.hasTrait("StartWithFollowers"))
			{
				if (serverPlayer)
				{
					player.objectMult.CmdStartWithFollowers();
				}
				else
				{
					player.objectMult.CallCmdStartWithFollowers();
				}
			}
			if (player.statusEffects.hasTrait("Bodyguard") && !agentList.Exists(guarded => guarded.oma.bodyGuarded && guarded.employer == player))
			{
				if (serverPlayer)
				{
					player.objectMult.CmdStartWithFollowersBodyguard();
				}
				else
				{
					player.objectMult.CallCmdStartWithFollowersBodyguard();
				}
			}
			if (player.statusEffects.hasSpecialAbility("MechTransform") && !player.mechFilled)
			{
				if (serverPlayer)
				{
					player.objectMult.CmdStartWithFollowersMech();
				}
				else
				{
					player.objectMult.CallCmdStartWithFollowersMech();
				}
			}
		}
	}

	/// <summary>
	/// Local players start one tile above the starting point, 0.8 apart. In the home base, which
	/// has no starting point, they stand on its fixed tiles.
	/// </summary>
	private void PlacePlayersAtStart()
	{
		for (int i = 0; i < playerAgentList.Count; i++)
		{
			Agent player = playerAgentList[i];
			if (player == null || !player.localPlayer || player.isPlayer < 1 || player.isPlayer > 4)
			{
				continue;
			}
			Vector3 pos;
			if (startingPoint != null)
			{
				pos = new Vector3(startingPoint.tr.position.x + 0.8f * (player.isPlayer - 1), startingPoint.tr.position.y + 1.28f, 0f);
			}
			else if (levelType == "HomeBase")
			{
				if (player.isPlayer == 1)
				{
					pos = new Vector3(51.52f, 51.52f, 0f);
				}
				else if (player.isPlayer == 2)
				{
					pos = new Vector3(52.52f, 51.52f, 0f);
				}
				else if (player.isPlayer == 3)
				{
					pos = new Vector3(51.52f, 52.52f, 0f);
				}
				else
				{
					pos = new Vector3(52.52f, 52.52f, 0f);
				}
			}
			else
			{
				continue;
			}
			player.Teleport(pos);
		}
	}

	/// <summary>
	/// Back to the title menu after the floor has been torn down (LevelTransition.ChangeLevel with
	/// the title screen flag set).
	/// </summary>
	public void ReturnToMainMenu()
	{
		if (sessionDataBig != null)
		{
			sessionDataBig.startedGame = false;
		}
		levelEditing = false;
		multiplayerMode = false;
		serverPlayer = true;
		coopMode = false;
		fourPlayerMode = false;
		splitScreen = false;
		loadComplete = false;
		loadCompleteEarly = false;
		loadCompleteReally = false;
		if (cameraContainerS1 != null)
		{
			cameraContainerS1.SetActive(false);
		}
		if (cameraContainerS2 != null)
		{
			cameraContainerS2.SetActive(false);
		}
		if (cameraContainerS3 != null)
		{
			cameraContainerS3.SetActive(false);
		}
		if (cameraContainerS4 != null)
		{
			cameraContainerS4.SetActive(false);
		}
		if (cameraContainer != null)
		{
			cameraContainer.SetActive(true);
		}
		if (nameDB != null && sessionDataBig != null && sessionDataBig.newLanguageNextLevel)
		{
			sessionDataBig.newLanguageNextLevel = false;
			nameDB.RealAwake();
			SetChangeFont();
		}
		SetVersionText();
		SetDailyRunText();
		ShowTitleScreen();
	}

	/// <summary>
	/// Stores the chosen language; the texts change when the menu or the next floor is set up.
	/// </summary>
	public void ChangeLanguage(string myLanguage)
	{
		sessionDataBig.gameLanguage = myLanguage;
		sessionDataBig.newLanguageNextLevel = true;
		if (menuGUI != null && menuGUI.titleScreen)
		{
			sessionDataBig.newLanguageNextLevel = false;
			nameDB.RealAwake();
			SetChangeFont();
		}
		saveLoad.SaveSettings();
	}

	/// <summary>
	/// Languages whose glyphs the default font lacks use the alternate fonts.
	/// </summary>
	private void SetChangeFont()
	{
		if (sessionDataBig == null)
		{
			changeFont = false;
			return;
		}
		string language = sessionDataBig.gameLanguage;
		changeFont = (language != "english" && language != "" && language != null) || sessionDataBig.specialCharacterSizeFitting;
	}

	public void SetFont(Text myText)
	{
		if (myText == null)
		{
			return;
		}
		string language = sessionDataBig.gameLanguage;
		if (language == "schinese" || language == "koreana" || sessionDataBig.specialCharacterSizeFitting)
		{
			if (aansaFont != null)
			{
				myText.font = aansaFont;
			}
		}
		else if (altFont != null)
		{
			myText.font = altFont;
		}
	}

	public void SetVersionText()
	{
		if (versionText == null)
		{
			return;
		}
		if (betaBranch)
		{
			versionText.text = "v" + version + " Beta";
		}
		else
		{
			versionText.text = "v" + version;
		}
	}

	/// <summary>
	/// Shows or hides the mouse pointer. With the software cursor the system pointer stays hidden
	/// and MouseCursorSet draws its own.
	/// </summary>
	public void SetCursorVisible(bool visible)
	{
		hideCursor = !visible;
		if (sessionDataBig != null && sessionDataBig.softwareCursor)
		{
			Cursor.visible = false;
		}
		else
		{
			Cursor.visible = visible;
		}
		if (mouseCursorSet != null)
		{
			mouseCursorSet.cursorVisible = visible;
		}
	}

	/// <summary>
	/// Lists the daily run, the user seed and the active mutators in the corner text.
	/// </summary>
	public void SetDailyRunText()
	{
		if (dailyRunText == null)
		{
			return;
		}
		StringBuilder text = new StringBuilder();
		if (sessionDataBig != null && sessionDataBig.dailyRun)
		{
			text.Append(nameDB.GetName("DailyRun", "Interface"));
			text.Append("\n");
		}
		if (sessionDataBig != null && sessionDataBig.userSetSeed != "" && sessionDataBig.userSetSeed != null)
		{
			text.Append(nameDB.GetName("Seed", "Interface") + ": " + sessionDataBig.userSetSeed);
			text.Append("\n");
		}
		for (int i = 0; i < challenges.Count; i++)
		{
			if (challenges[i] == "QuickGame")
			{
				continue;
			}
			text.Append(unlocks.GetChallengeName(challenges[i]));
			text.Append("\n");
		}
		dailyRunText.text = text.ToString().TrimEnd('\n');
	}

	/// <summary>
	/// The floor name and number shown in game listings, e.g. the third floor of the first area.
	/// </summary>
	public void findFloorName()
	{
		if (levelType == "HomeBase")
		{
			floorNameNum = nameDB.GetName("HomeBase", "Interface");
			return;
		}
		if (levelType == "Tutorial")
		{
			floorNameNum = nameDB.GetName("Tutorial", "Interface");
			return;
		}
		int level = sessionDataBig.curLevel;
		string floorName;
		if (levelTheme >= 0 && levelTheme <= 4)
		{
			floorName = nameDB.GetName("Floor" + (levelTheme + 1) + "Name", "Interface");
		}
		else
		{
			floorName = nameDB.GetName("Floor6Name", "Interface");
		}
		int floorNum;
		if (challenges.Contains("QuickGame"))
		{
			floorNum = (level - 1) % 2 + 1;
		}
		else
		{
			floorNum = (level - 1) % 3 + 1;
		}
		if (levelTheme == 5 || level < 1)
		{
			floorNameNum = floorName;
		}
		else
		{
			floorNameNum = floorName + " " + floorNum;
		}
	}

	/// <summary>
	/// Text typed into input fields on Linux can carry control characters and invalid glyphs;
	/// they are removed.
	/// </summary>
	public string linuxFixString(string myString)
	{
		if (myString == null)
		{
			return "";
		}
		StringBuilder fixedString = new StringBuilder(myString.Length);
		for (int i = 0; i < myString.Length; i++)
		{
			char c = myString[i];
			if (char.IsControl(c) || c == '\uFFFD' || char.IsSurrogate(c))
			{
				continue;
			}
			fixedString.Append(c);
		}
		return fixedString.ToString();
	}

	/// <summary>
	/// Flags a match join in progress for one frame, so SetDRunningTest can wait for it.
	/// </summary>
	public void SetDTest()
	{
		didSetD = true;
		StartCoroutine(SetDTest2());
	}

	private IEnumerator SetDTest2()
	{
		yield return null;
		didSetD = false;
	}

	/// <summary>
	/// Once the left game's network manager is gone, the scene's fresh one takes its place.
	/// </summary>
	public IEnumerator RemakeNetworkManager()
	{
		while (networkManagerB != null)
		{
			yield return null;
		}
		if (networkManagerPrefab == null)
		{
			yield break;
		}
		GameObject network = Instantiate(networkManagerPrefab);
		network.name = "NetworkManager";
		networkManagerB = network.GetComponent<NetworkManagerB>();
		networkManagerUWP = network.GetComponent<NetworkManagerUWP>();
		networkManagerUWP.RealAwake();
	}

	/// <summary>
	/// The host's own player: its name is the one the host gave when hosting (the platform's name,
	/// or "Player 1", when none was typed), and it starts as the character chosen for it, or as a
	/// local player would (GetStartingCharacter).
	/// </summary>
	private void SetUpHostPlayer(Agent agent, int playerNum)
	{
		string playerName = networkManagerB.savedHostPlayerName;
		if (playerName == "" || playerName == null)
		{
			playerName = steamGog.GetPersonaName();
		}
		if (playerName == "" || playerName == null)
		{
			playerName = nameDB.GetName("Player1", "Interface");
		}
		agent.playerUniqueID = playerName;
		agent.playerUniqueIDLocal = playerName;
		agent.oma.playerUniqueID = playerName;
		if (networkManagerB.nextCharacter.Count >= playerNum && (networkManagerB.nextCharacter[playerNum - 1] == "" || networkManagerB.nextCharacter[playerNum - 1] == null))
		{
			networkManagerB.nextCharacter[playerNum - 1] = GetStartingCharacter(playerNum);
		}
	}
}
