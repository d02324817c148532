/*
 * Runs the multiplayer session on top of Unity's UNET NetworkManager. It hosts and joins matches
 * through UNet matchmaking, Steamworks lobbies or the console functions, seats joining players
 * into four colour slots, and removes players and shuts the session down when connections drop.
 * The per-slot tables (connections, agents, free colours, controller IDs, ping timers, next
 * characters) live on the sibling NetworkManagerB component; slot i holds colour i+1 and slot 0 is
 * the host. RealAwake fills those tables and sets the static singleton. Seating flows
 * OnServerAddPlayer, then OnServerAddPlayer2 (an optional gate), then OnServerAddPlayer3, then
 * WaitUntilLoadComplete; losing a player flows OnServerDisconnect, then DisconnectWait, then
 * DisconnectReal. Lobby keys written by CreatedLobby and SetLobbyData are the ones the browser
 * callbacks and JoinMatchSteam read back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Networking.Match;
using UnityEngine.Networking.Types;
using UnityEngine.UI;
using Steamworks;
using XGamingRuntime;


/// <summary>
/// Extends NetworkManager and replaces several of its callbacks. Much of the work is in coroutines
/// that are recorded in two parallel lists so that StartNewLevel can stop them together.
/// </summary>
public class NetworkManagerUWP : NetworkManager
{
    /// <summary>
    /// Static singleton set by the first RealAwake that gets past the destroy checks. A later
    /// instance that finds it pointing at another object destroys itself, and DestroyNetworkManager
    /// sets it back to null.
    /// </summary>
    public static NetworkManagerUWP networkManagerUWP;
    /// <summary>
    /// Kept in step with myCoroutineNames: each tracked coroutine is added here with a label at the
    /// same index. StartNewLevel stops every entry and clears both lists together.
    /// </summary>
    public List<Coroutine> myCoroutineList = new List<Coroutine>();
    /// <summary>
    /// Labels are used only for logging in StartNewLevel. A label must be added whenever
    /// myCoroutineList gets an entry, or the indexes of the two lists drift apart.
    /// </summary>
    public List<string> myCoroutineNames = new List<string>();

	/// <summary>
	/// Sibling component that holds the four-slot seating tables and the lobby and match state this
	/// class reads and writes. It is fetched with GetComponent in RealAwake and again in
	/// StartNewLevel.
	/// </summary>
	public NetworkManagerB nmB;
	private GameController gc;
    /// <summary>
    /// Shared by every add-player coroutine. OnServerAddPlayer3 sets it from the slot lookup (slot
    /// 0 gives 0, slot i above 0 gives i+2), and the host path then adds 3, so after the host is
    /// seated it reads 3. StartNewLevel resets it to 0.
    /// </summary>
    public int playerNum;
    /// <summary>
    /// Number of players seated this level. The host path increments it, WaitUntilLoadComplete
    /// increments it up to 4, and OnServerAddPlayer3 waits for it to become nonzero before
    /// re-seating an early request.
    /// </summary>
    public int currentNum;

    /// <summary>
    /// Steamworks callback handles created in RealAwake. Holding them in fields keeps each
    /// registration referenced for as long as this object lives.
    /// </summary>
    protected Callback<LobbyCreated_t> Callback_lobbyCreated;
    protected Callback<LobbyMatchList_t> Callback_lobbyList;
    protected Callback<LobbyEnter_t> Callback_lobbyEnter;
    protected Callback<LobbyDataUpdate_t> Callback_lobbyInfo;
    /// <summary>
    /// Lobby ID recorded when a lobby is entered. The lobby calls in this class use nmB.myLobby,
    /// which is set at the same moment.
    /// </summary>
    private ulong current_lobbyID;
    /// <summary>
    /// Lobby IDs from the last Steam or Gog list request, in result order. The list is created only
    /// in RealAwake's Steam branch, so the list and lobby-info handlers rely on that branch having
    /// run.
    /// </summary>
    private List<ulong> lobbyIDS;
    public bool isServerTest;
    /// <summary>
    /// Reset to 0 on each server scene change and each client scene change.
    /// </summary>
    public float timeInLevel;
    public bool awoken;
    /// <summary>
    /// One-shot flags set by AddPlayersNewLevel. OnServerAddPlayer consumes dontNeedVerification
    /// straight away, while addingPlayersNewLevel is consumed only in the host path when the local
    /// player failed to start.
    /// </summary>
    private bool addingPlayersNewLevel;
    private bool dontNeedVerification;
    /// <summary>
    /// Match returned by a successful OnMatchCreate. DestroyMatch uses it to tear the match down,
    /// and CreatedLobby publishes its networkId as matchID.
    /// </summary>
    public MatchInfo currentCreatedMatchInfo;
    /// <summary>
    /// Counts CreateMatch calls. The count picks which of four matchmaker hosts the NAT path uses,
    /// and OnMatchCreate stops retrying once it reaches 4.
    /// </summary>
    public int createMatchAttempt;

    public override void OnServerConnect(NetworkConnection conn)
    {
        base.OnServerConnect(conn);


        Debug.Log("*** SERVER CONNECTED ***");
    }


    /// <summary>
    /// Client-side hook. It marks nmB.checkedFacilitator and starts a CheckIfClientConnected
    /// watcher, which is tracked so that StartNewLevel can stop it.
    /// </summary>
    public override void OnClientConnect(NetworkConnection conn)
    {
        base.OnClientConnect(conn);

        Debug.Log("ONCLIENTCONNECT " + conn);

        nmB.checkedFacilitator = true;

        Coroutine myCoroutine = StartCoroutine(CheckIfClientConnected());
        myCoroutineList.Add(myCoroutine);
        myCoroutineNames.Add("CheckIfClientConnected1");
    }


    /// <summary>
    /// Sets up this manager in the following order: transport limits, whether Steam is used, Steam
    /// lobby callbacks, the destroy and singleton checks, then the four-slot tables.
    /// </summary>
    public void RealAwake()
    {
		gc = GameObject.Find ("GameController").GetComponent <GameController>();
        nmB = GetComponent<NetworkManagerB>();

        // Transport settings on connectionConfig: at most 256 queued outgoing messages, a drop
        // threshold of 20, and packets of up to 1400 bytes.
        connectionConfig.MaxSentMessageQueueSize = (ushort)256;
        connectionConfig.NetworkDropThreshold = (byte)20;
        connectionConfig.PacketSize = (ushort)1400;

        currentCreatedMatchInfo = null;
        // Steam use starts on and is turned off by any one of the listed build or platform flags.
        // Only a build with all of those flags false uses Steam.
        gc.sessionDataBig.usingSteam = true;
        if (gc.freeVersion || gc.demoMode || gc.debugMode || gc.consoleVersion || gc.usingUWP || gc.usingUWPFake || gc.usingGDK)
        {
			gc.sessionDataBig.usingSteam = false;
		}
        // Callbacks are registered only when Steam is in use, the build is neither UWP nor GDK,
        // steamGog reports initialised, and usingGog is false. The Gog branch registers nothing
        // here; the public methods with a Gog suffix play the matching roles.
        if (gc.sessionDataBig.usingSteam && !gc.usingUWP && !gc.usingGDK && gc.steamGog.Initialized())
        {
            if (gc.usingGog)
            {
                Debug.Log("Galaxy Initialized");
            }
            else
            {
                Debug.Log("Steam Initialized");
                // Each callback routes a Steam result into the matching handler below: lobby
                // created, lobby list, lobby entered and lobby data updated.
                Callback_lobbyCreated = Callback<LobbyCreated_t>.Create(OnLobbyCreated);
                Callback_lobbyList = Callback<LobbyMatchList_t>.Create(OnGetLobbiesList);
                Callback_lobbyEnter = Callback<LobbyEnter_t>.Create(OnLobbyEntered);
                Callback_lobbyInfo = Callback<LobbyDataUpdate_t>.Create(OnGetLobbyInfo);
            }
        }

        // Forced true here, so while it stays set every later test of usingNATTraversal in this
        // class takes its NAT side.
        nmB.usingNATTraversal = true;

        if (!nmB.usingNATTraversal && !gc.consoleVersion && matchMaker == null && !gc.debugMode)
        {
            matchMaker = gameObject.AddComponent<NetworkMatch>();
        }


        // Records whether this instance scheduled its own destruction, so the console and
        // lobby-list setup at the end is skipped. Object.Destroy takes effect only at the end of
        // the frame, so the rest of this method still runs.
        bool destroyedExisting = false;

        Debug.Log("NetworkManager: Awake (First)");

        if (!gc.debugMode && !gc.usingUWP && !gc.usingGDK && !gc.usingUNetMatchmaking)
        {
		    GetComponent<NetworkManagerHUD>().showGUI = false;
        }
		// Outside multiplayer mode, the manager destroys itself when session data already exists,
		// a game has been started, or debug mode is on.
		if (!gc.multiplayerMode)
        {
            if (gc.sessionData.gotData || gc.debugMode || gc.sessionDataBig.startedGame)
            {
                Debug.Log("NetworkManager Destroy");
                destroyedExisting = true;
                UnityEngine.Object.Destroy(this.gameObject);
            }
        }
        // Only the first instance fills the tables. The loop appends four entries to each list,
        // one per colour slot: every colour free, no connection or agent, unverified, controller
        // ID -1 and ping -1.
        if (networkManagerUWP == null)
        {
            Debug.Log("NetworkManagerUWP Awake (Second)");

            networkManagerUWP = this;
            gc.networkManagerUWP = this;

            // These three lists are cleared before the loop. The others only have four entries
            // appended.
            nmB.colorsAvailable.Clear();
            nmB.agentListSolid.Clear();
            nmB.verifiedList.Clear();
            for (int i = 0; i < 4; i++)
            {
                nmB.colorsAvailable.Add(true);
                nmB.networkConnectionList.Add(null);
                nmB.agentListSolid.Add(null);
                nmB.verifiedList.Add(false);
                nmB.playerControllerIDList.Add(-1);
                nmB.timeSinceLastPing.Add(-1);
                nmB.nextCharacter.Add("");
                nmB.currentCharacter.Add("");
                nmB.nextCharacterSuperSpecial.Add(false);
            }

            // Slot 0, the host, starts with no queued next character and no super-special flag.
            nmB.nextCharacter[0] = "";
            nmB.currentCharacter[0] = "";
            nmB.nextCharacterSuperSpecial[0] = false;
        }
        else if (networkManagerUWP != this)
        {
            Debug.Log("NetworkManager Destroy");
            destroyedExisting = true;
            UnityEngine.Object.Destroy(this.gameObject);
        }
        awoken = true;

        // Only an instance that isn't being destroyed starts console multiplayer or creates the
        // Steam lobby ID list.
        if (!destroyedExisting)
        {
            if (gc.consoleVersion)
            {
                gc.consoleFunctions.InitializeMultiplayer();
            }
            else if (gc.sessionDataBig.usingSteam)
            {
                lobbyIDS = new List<ulong>();
                
            }
        }
    }


    /// <summary>
    /// Runs every frame until it is stopped, watching the client connection of a non-server player.
    /// A drop after being connected starts a timer that keeps growing while disconnected and resets
    /// on reconnect; past 10 seconds, MyClientDisconnect is called. At 0.01666 s per frame the
    /// timer passes 10 after about 601 disconnected frames. A client that never connected leaves
    /// the timer at 0, so the call never fires.
    /// </summary>
    public IEnumerator CheckIfClientConnected()
    {
        bool previousConnected = false;
        float myTimer = 0;

        while (true)
        {
            // Only non-server players with an existing client are watched; the host skips all
            // checks but keeps looping.
            if (!gc.serverPlayer && client != null)
            {
                if (client.isConnected && !previousConnected)
                {
                    Debug.Log("(Check) Client Connected");
                    previousConnected = true;
                    myTimer = 0;
                }
                else if (!client.isConnected)
                {
                    if (myTimer > 10)
                    {
                        Debug.Log("(Check) Client Left");
                        MyClientDisconnect();

                    }
                    else if (previousConnected)
                    {
                        Debug.LogError("(Check) Client Disconnected");
                        previousConnected = false;

                        myTimer += Time.deltaTime;
                        // When Time.deltaTime is 0, as it is with time scale 0, a fixed 0.01666
                        // step is added instead so the timer still advances.
                        if (Time.deltaTime == 0)
                        {
                            myTimer += .01666f;
                        }
                    }
                    else if (myTimer > 0)
                    {
                        myTimer += Time.deltaTime;
                        if (Time.deltaTime == 0)
                        {
                            myTimer += .01666f;
                        }
                    }
                }
            }
            yield return null;
        }
    }


    /// <summary>
    /// Resets per-level state before a new level: counters, the agent list, ping timers and every
    /// tracked coroutine. Coroutines started without being added to myCoroutineList, such as
    /// WaitForClientsToExitLevel2 and ExceedCheckLate, are not stopped here.
    /// </summary>
    public void StartNewLevel()
    {
        Debug.Log("NetworkManager: StartNewLevel");


		gc = GameController.gameController;
        nmB = GetComponent<NetworkManagerB>();
        playerNum = 0;
        currentNum = 0;

        nmB.waitingForClientsToExitLevel = false;

        nmB.agentList.Clear();
        // Ping timers are set to 0 here, whereas seating and disconnect code use -1 for an empty
        // slot.
        for (int i = 0; i < nmB.timeSinceLastPing.Count; i++)
        {
            nmB.timeSinceLastPing[i] = 0;
        }
        Debug.Log("Coroutines Running: " + myCoroutineList.Count + " - " + myCoroutineNames.Count);
        // The loop walks the names and reads the coroutine at the same index. The try catches the
        // case where there are more names than coroutines.
        try
        {
            for (int i = 0; i < myCoroutineNames.Count; i++)
            {
                if (myCoroutineList[i] != null)
                {
                    Debug.Log(myCoroutineNames[i]);
                }
            }
        }
        catch
        {
            Debug.Log("Couldn't print all Coroutines");
        }
        // Each stop has its own try, so one failing entry doesn't keep the rest from being
        // stopped.
        for (int j = 0; j < myCoroutineList.Count; j++)
        {
            try
            {
                StopCoroutine(myCoroutineList[j]);
            }
            catch
            {

            }
        }
        myCoroutineList.Clear();
        myCoroutineNames.Clear();


        // Pending disconnect and reconnect IDs are dropped, so DisconnectWait state from the last
        // level doesn't carry into the new one.
        nmB.disconnectingIDs.Clear();
        nmB.dontDisconnectIDs.Clear();
    }


    /// <summary>
    /// Re-runs OnServerAddPlayer for every connection slot, including empty ones, with controller
    /// ID 0. Both flags are set before each call because OnServerAddPlayer clears
    /// dontNeedVerification at once. As a result, every re-added player skips verification.
    /// </summary>
    public void AddPlayersNewLevel()
    {
        for (int i = 0; i < nmB.networkConnectionList.Count; i++)
        {
            NetworkConnection conn = nmB.networkConnectionList[i];

            addingPlayersNewLevel = true;
            dontNeedVerification = true;
            OnServerAddPlayer(conn, 0);
        }
    }


    /// <summary>
    /// Entry point for a player request. verifyPlayer is the inverse of the one-shot
    /// dontNeedVerification flag, which is cleared here so that the next request is verified again.
    /// While playerNum is 0 and the menu is starting a game, seating goes through the canAddPlayer
    /// gate in OnServerAddPlayer2; otherwise OnServerAddPlayer3 starts directly.
    /// </summary>
    public override void OnServerAddPlayer(NetworkConnection conn, short playerControllerId)
    {
        Debug.Log("OnServerAddPlayer: " + conn + " - " + playerControllerId);

        bool verifyPlayer = true;
        if (dontNeedVerification)
        {
            verifyPlayer = false;
        }
        dontNeedVerification = false;

        gc = GameController.gameController;
        Coroutine myCoroutine = null;

        if (playerNum == 0 && gc.menuGUI.startingGame)
        {
            myCoroutine = StartCoroutine(OnServerAddPlayer2(conn, playerControllerId, verifyPlayer));
            // A handle is added only when it isn't null, and the label is added with it so the two
            // tracking lists stay in step.
            if (myCoroutine != null)
            {
                myCoroutineList.Add(myCoroutine);
                myCoroutineNames.Add("OnServerAddPlayer2");
            }
        }
        else
        {
            myCoroutine = StartCoroutine(OnServerAddPlayer3(conn, playerControllerId, verifyPlayer));
            if (myCoroutine != null)
            {
                myCoroutineList.Add(myCoroutine);
                myCoroutineNames.Add("OnServerAddPlayer3");
            }
        }
    }


    /// <summary>
    /// Waits until nmB.canAddPlayer is true and then sets it to false. Coroutines resume one after
    /// another, so each opening of the gate lets exactly one waiting request through.
    /// </summary>
    private IEnumerator OnServerAddPlayer2(NetworkConnection conn, short playerControllerId, bool verifyPlayer)
    {
        Debug.Log("OnServerAddPlayer2: " + conn + " - " + playerControllerId);

        while (!nmB.canAddPlayer)
        {
            yield return null;
        }
        nmB.canAddPlayer = false;

        OnServerAddPlayer2_2(conn, playerControllerId, verifyPlayer);
    }


    /// <summary>
    /// Starts and tracks OnServerAddPlayer3 for the request that passed the gate.
    /// </summary>
    public void OnServerAddPlayer2_2(NetworkConnection conn, short playerControllerId, bool verifyPlayer)
    {
        Coroutine myCoroutine = StartCoroutine(OnServerAddPlayer3(conn, playerControllerId, verifyPlayer));
        myCoroutineList.Add(myCoroutine);
        myCoroutineNames.Add("OnServerAddPlayer3");
    }


    /// <summary>
    /// Decides whether the request is the host or a client, then seats it. The host takes slot 0
    /// and colour 1 at (7,1,0), rotated to 270 degrees about z. A client is handed to
    /// WaitUntilLoadComplete, and only in multiplayer mode.
    /// </summary>
    private IEnumerator OnServerAddPlayer3(NetworkConnection conn, short playerControllerId, bool verifyPlayer)
    {
        Debug.Log("OnServerAddPlayer3: " + conn + " - " + playerControllerId);

        Debug.Log("ADDED PLAYER");
        Debug.Log(playerNum + " - " + playerControllerId + " - " + conn);
        Debug.Log("networkConnectionList: - " + nmB.networkConnectionList.Count);
        for (int i = 0; i < nmB.networkConnectionList.Count; i++)
        {
            Debug.Log("conn: " + nmB.networkConnectionList[i]);
        }

        bool foundPreviousConnection = false;
        // Finds conn in the slot table and maps the slot to a player number: slot 0 gives 0, slot
        // 1 gives 3, slot 2 gives 4, slot 3 gives 5. If conn is in no slot, playerNum keeps
        // whatever value the last call left.
        for (int i = 0; i < nmB.networkConnectionList.Count; i++)
        {
            if (conn == nmB.networkConnectionList[i])
            {
                playerNum = i;
                if (i != 0)
                {
                    playerNum = i + 2;
                }
                Debug.Log("PLAYER NUM CHOSEN: " + playerNum);
                foundPreviousConnection = true;

                break;
            }
        }

		// Reaching this coroutine means this process is acting as the server.
		gc.serverPlayer = true;
        isServerTest = true;

        // A request whose connection has a hostId other than -1, arriving while playerNum is 0,
        // would otherwise be seated as host. It waits until currentNum shows the host has been
        // seated, waits one more frame, and then repeats the slot lookup.
        if (playerNum == 0 && conn.hostId != -1)
        {
            Debug.LogError("CLIENT JOINED AT THE WRONG TIME");
            while (currentNum == 0)
            {
                yield return null;
            }
            yield return null;

            Debug.LogError("FIXING CLIENT");
            foundPreviousConnection = false;
            for (int i = 0; i < nmB.networkConnectionList.Count; i++)
            {
                if (conn == nmB.networkConnectionList[i])
                {
                    playerNum = i;
                    if (i != 0)
                    {
                        playerNum = i + 2;
                    }
                    Debug.Log("PLAYER NUM CHOSEN: " + playerNum);
                    foundPreviousConnection = true;

                    break;
                }
            }
        }



        // Host seating. If slot 0 still holds an agent from the previous level, that agent is
        // reset and reused, and destroyedObject marks the reuse. Otherwise a new agent is
        // instantiated from playerPrefab at the same position and rotation.
        if (playerNum == 0)
        {
            bool destroyedObject = false;
            GameObject player;

            if (nmB.agentListSolid[0] != null)
            {
                player = nmB.agentListSolid[0].gameObject;
                Agent myAgent = player.GetComponent<Agent>();
                destroyedObject = true;
                myAgent.transform.position = new Vector3(7, 1, 0);
                player.SetActive(true);
                // RecycleAwake and RecycleStart run on the reactivated agent before its rotation
                // is set.
                myAgent.RecycleAwake();
                myAgent.RecycleStart();
                myAgent.tr.eulerAngles = new Vector3(0, 0, 270);
            }
            else
            {
                player = (GameObject)Instantiate(playerPrefab, new Vector3(7, 1, 0), Quaternion.Euler(0, 0, 270));
            }
            gc.CreateMultPlayerAgent(player, 1);
            Agent agent = player.GetComponent<Agent>();
            agent.dirtyObject = true;

            // playerNum becomes 3, the value later lookups compare against. The host always takes
            // colour 1 and slot 0, and its next character comes from slot 0.
            playerNum += 3;
            agent.playerColor = 1;
            nmB.colorsAvailable[0] = false;
            Debug.Log("IsPlayer (Host): " + agent + " - " + agent.isPlayer);
            agent.agentName = nmB.nextCharacter[0];
            agent.agentRealName = gc.nameDB.GetName(agent.agentName, "Agent");
            agent.canHaveSuperSpecialAbility = nmB.nextCharacterSuperSpecial[0];

            agent.gameObject.GetComponent<ObjectMultAgent>().hostPlayer = true;
            currentNum++;

            nmB.networkConnectionList[0] = conn;
            nmB.playerControllerIDList[0] = playerControllerId;
            nmB.agentList.Add(agent);
            nmB.agentListSolid[0] = agent;


            // The host is marked verified with no check.
            nmB.verifiedList[0] = true;


            // A new object is registered with the server for this connection. A reused one instead
            // has its local-player and host start hooks called directly.
            if (!destroyedObject)
            {
                NetworkServer.AddPlayerForConnection(conn, player, playerControllerId);
            }
            else
            {
                agent.objectMultAgent.OnStartLocalPlayer();
                agent.objectMultAgent.CallRpcDoOnStartHost();
            }

            // If a new object's local player didn't start, AddPlayerForConnection is retried after
            // one frame plus one second, and again every second until agent.startedLocalPlayer is
            // true. The error is logged only when this isn't a re-add from AddPlayersNewLevel, and
            // that flag is cleared as it is read.
            if (!agent.startedLocalPlayer && !destroyedObject)
            {
               
                if (addingPlayersNewLevel)
                {
                    addingPlayersNewLevel = false;
                }
                else
                {
                    Debug.LogError("DIDN'T START LOCALPLAYER PROPERLY 2");
                }
                yield return null;
                yield return new WaitForSeconds(1);
                while (!agent.startedLocalPlayer)
                {
                    NetworkServer.AddPlayerForConnection(conn, player, playerControllerId);
                    yield return null;
                    yield return new WaitForSeconds(1);
                }
            }

            // The floor name is refreshed before it is published. With Steam or console, the lobby
            // receives levelName and up to three mutators from gc.challenges, with any missing one
            // left blank; two challenges, for example, leave mutator3 empty.
            gc.findFloorName();

            if (gc.sessionDataBig.usingSteam || gc.consoleVersion)
            {
                SetLobbyData("levelName", gc.floorNameNum);

                if (gc.challenges.Count > 0)
                {
                    SetLobbyData("mutator1", gc.challenges[0]);
                }
                else
                {
                    SetLobbyData("mutator1", "");
                }
                if (gc.challenges.Count > 1)
                {
                    SetLobbyData("mutator2", gc.challenges[1]);
                }
                else
                {
                    SetLobbyData("mutator2", "");
                }
                if (gc.challenges.Count > 2)
                {
                    SetLobbyData("mutator3", gc.challenges[2]);
                }
                else
                {
                    SetLobbyData("mutator3", "");
                }
            }
        }
        else if (gc.multiplayerMode)
        {
            // A non-host request is seated only in multiplayer mode; otherwise nothing further
            // happens for it.
            OnServerAddPlayer3_2(conn, playerControllerId, foundPreviousConnection, playerNum, verifyPlayer);
        }
    }


    /// <summary>
    /// Starts and tracks WaitUntilLoadComplete for a client request.
    /// </summary>
    public void OnServerAddPlayer3_2(NetworkConnection conn, short playerControllerId, bool foundPreviousConnection, int myPlayerNum, bool verifyPlayer)
    {
        Coroutine myCoroutine = StartCoroutine(WaitUntilLoadComplete(conn, playerControllerId, foundPreviousConnection, playerNum, verifyPlayer));
        myCoroutineList.Add(myCoroutine);
        myCoroutineNames.Add("WaitUntilLoadComplete");
    }


    /// <summary>
    /// Seats a client once the host's level is ready. It picks a spawn position, takes or reuses a
    /// colour slot, spawns the agent, copies the level settings the client needs onto its
    /// ObjectMultAgent, and registers it. myPlayerNum follows the playerNum scheme (3, 4 and 5 for
    /// slots 1 to 3). playerNum2 is a colour from 1 to 4, and slot index is colour minus 1.
    /// </summary>
    private IEnumerator WaitUntilLoadComplete(NetworkConnection conn, short playerControllerId, bool foundPreviousConnection, int myPlayerNum, bool verifyPlayer)
    {
        Debug.Log("Network WaitUntilLoadComplete: " + conn + " - " + playerControllerId + " - " + foundPreviousConnection + " - " + myPlayerNum);

        // Waits for loadCompleteEarly and a host player agent, then for that agent's didStartReal
        // and startedLocalPlayer. Positions and RPCs below depend on the host being started.
        while (!(gc.loadCompleteEarly && gc.playerAgent != null))
        {
            yield return null;
        }
		while (!(gc.playerAgent.didStartReal && gc.playerAgent.startedLocalPlayer))
		{
			yield return null;
		}

        // Default spawn is (7,1,0). In a streaming world it is one unit to the right of the host.
        Vector3 myPos = new Vector3(7, 1, 0);
        if (gc.streamingWorld)
        {
            myPos = new Vector3(gc.playerAgent.tr.position.x + 1, gc.playerAgent.tr.position.y, 0);
        }
        // With no static chunk, HomeBase uses fixed spots for player numbers 3, 4, and 5 or above.
        // Other levels wait for gc.startingPoint and place the player 1.28 up and 0.8 per player
        // to the right: player 3 at +0.8, player 4 at +1.6, player 5 at +2.4.
        if (gc.staticChunk == "")
        {
            if (gc.levelType == "HomeBase")
            {
                if (myPlayerNum == 3)
                {
                    myPos = new Vector3(52.52f, 51.52f, 0);
                }
                else if (myPlayerNum == 4)
                {
                    myPos = new Vector3(51.52f, 52.52f, 0);
                }
                else if (myPlayerNum >= 5)
                {
                    myPos = new Vector3(52.52f, 52.52f, 0);
                }
            }
            else
            {
                bool foundPoint = false;
                while (!foundPoint)
                {
                    if (gc.startingPoint != null)
                    {
                        myPos = new Vector3(gc.startingPoint.tr.position.x + (.8f) * (myPlayerNum - 2), gc.startingPoint.tr.position.y + 1.28f, 0);
                        foundPoint = true;
                    }
                    else
                    {
                        yield return null;
                    }
                }
            }
        }

        // A connection listed in replacedDisconnects is swapped for the entry at the same index of
        // replacementConnections. Both entries are then removed, and the rest of seating uses the
        // replacement.
        for (int i = 0; i < replacedDisconnects.Count; i++)
        {
            if (replacedDisconnects[i] == conn)
            {
                Debug.Log("Replace with Punchthrough in WaitUntilLoadComplete: " + conn + " - " + replacementConnections[i]);
                conn = replacementConnections[i];
                replacedDisconnects.Remove(replacedDisconnects[i]);
                replacementConnections.Remove(replacementConnections[i]);
                break;
            }
        }


        Debug.Log("Network WaitUntilLoadComplete2: " + conn + " - " + playerControllerId + " - " + foundPreviousConnection + " - " + myPlayerNum);
        if (conn != null)
        {
            string newCharacter = "";
            bool superSpecial = false;
            // A returning connection reuses the character queued for its slot when that entry is
            // neither empty nor null. The slot index is myPlayerNum-2, so player 3 reads slot 1.
            if (foundPreviousConnection && nmB.nextCharacter[myPlayerNum - 2] != "" && nmB.nextCharacter[myPlayerNum - 2] != null)
            {
                newCharacter = nmB.nextCharacter[myPlayerNum - 2];
                superSpecial = nmB.nextCharacterSuperSpecial[myPlayerNum - 2];
            }
            else
            {
                newCharacter = "";

                if (currentNum == 2)
                {
                    newCharacter = "";
                }
                else if (currentNum == 3)
                {
                    newCharacter = "";
                }
            }

            // currentNum is capped at 4.
            if (currentNum < 4)
            {
                currentNum += 1;
            }

            int playerNum2 = 0;
            // A returning player keeps its colour, so player 3 gets colour 2. A new player takes
            // the lowest free colour in colorsAvailable, which fills that slot's connection,
            // controller ID and ping (-1) and marks the matching rewired player as playing. For
            // example, with only colour 1 taken, index 1 is chosen and playerNum2 is 2.
            if (foundPreviousConnection)
            {
                playerNum2 = myPlayerNum - 1;
                gc.rewiredPlayerList[myPlayerNum - 1].isPlaying = true;
            }
            else
            {
                bool foundConnection = false;
                for (int i = 0; i < nmB.colorsAvailable.Count; i++)
                {
                    if (nmB.colorsAvailable[i])
                    {
                        playerNum2 = i + 1;
                        nmB.colorsAvailable[i] = false;
                        nmB.networkConnectionList[i] = conn;
                        Debug.Log("Player " + i + " = " + conn);
                        nmB.playerControllerIDList[i] = playerControllerId;
                        nmB.timeSinceLastPing[i] = -1;
                        foundConnection = true;

                        gc.rewiredPlayerList[i+1].isPlaying = true;

                        break;
                    }
                }
                // If every colour flag is taken, colours 2, 3 and 4 are checked against the
                // colours of agents actually in gc.playerAgentList. The first colour no agent
                // holds is taken over, and that slot is overwritten.
                if (!foundConnection)
                {
                    List<int> existingPlayers = new List<int>();
                    for (int i = 0; i < gc.playerAgentList.Count; i++)
                    {
                        existingPlayers.Add(gc.playerAgentList[i].playerColor);
                    }
                    int newColor = 0;
                    if (!existingPlayers.Contains(2))
                    {
                        newColor = 2;
                    }
                    else if (!existingPlayers.Contains(3))
                    {
                        newColor = 3;
                    }
                    else if (!existingPlayers.Contains(4))
                    {
                        newColor = 4;
                    }
                    if (newColor != 0)
                    {
                        playerNum2 = newColor;
                        nmB.colorsAvailable[newColor - 1] = false;
                        nmB.networkConnectionList[newColor - 1] = conn;
                        Debug.Log("Player " + (newColor - 1) + " = " + conn);
                        nmB.playerControllerIDList[newColor - 1] = playerControllerId;
                        nmB.timeSinceLastPing[newColor - 1] = -1;


                        gc.rewiredPlayerList[newColor].isPlaying = true;
                    }
                }
            }

            // On level 0 outside a streaming world, and in the Tutorial, the position is
            // recomputed from the starting point by colour: colour 2 gets +0.8 and colour 4 gets
            // +2.4.
            if ((gc.curLevel == 0 && !gc.streamingWorld) || gc.levelType == "Tutorial")
            {
                bool foundPoint = false;
                while (!foundPoint)
                {
                    if (gc.startingPoint != null)
                    {
                        myPos = new Vector3(gc.startingPoint.tr.position.x + (.8f) * (playerNum2 - 1), gc.startingPoint.tr.position.y + 1.28f, 0);
                        foundPoint = true;
                    }
                    else
                    {
                        yield return null;
                    }
                }
            }

            // With no colour left for this connection it cannot be seated, so it is dropped.
            if (playerNum2 == 0)
            {
                conn.Disconnect();
                yield break;
            }

            // destroyedObject is true when the slot still holds an agent. It selects the RPC
            // restart path below instead of AddPlayerForConnection.
            bool destroyedObject = false;
            if (nmB.agentListSolid[playerNum2 - 1] != null)
            {
                destroyedObject = true;
            }
            Agent agent = gc.spawnerMain.SpawnAgent(myPos, newCharacter, playerNum2, superSpecial);
            // Multiplayer details are applied to the spawned object before it joins the agent
            // lists and the slot table.
            gc.AddMultPlayerDetails(agent.gameObject, agent.playerColor + 1);
            Debug.Log("IsPlayer (Client): " + agent + " - " + agent.isPlayer + " - " + playerNum2 + " - " + agent.UID);
            nmB.agentList.Add(agent);
            nmB.agentListSolid[playerNum2 - 1] = agent;
                
            Relationships agentRelationship = agent.GetComponent<Relationships>();
            // Relationships are set up in both directions between the new agent and every other
            // player agent.
            for (int i = 0; i < gc.playerAgentList.Count; i++)
            {
                Agent otherAgent = gc.playerAgentList[i];
                if (agent != otherAgent)
                {
                    agentRelationship.SetupRelationshipOriginal(otherAgent);
                    otherAgent.relationships.SetupRelationshipOriginal(agent);
                }
            }

            ObjectMultExtra objectMultExtra = agent.GetComponent<ObjectMultExtra>();
            ObjectMultExtraVars objectMultExtraVars = agent.GetComponent<ObjectMultExtraVars>();
            ObjectMultAgent objectMultAgent = agent.GetComponent<ObjectMultAgent>();
            // Level settings copied onto the new agent's ObjectMultAgent: random seed, difficulty,
            // level numbers, level feeling and level type converted to ints, tracks flag and
            // server version.
            objectMultAgent.NetworkrandomSeedLetter = gc.loadLevel.randomSeedLetter;
            objectMultAgent.NetworkrandomSeedNum = gc.loadLevel.randomSeedNum;
            objectMultAgent.clientDifficulty = gc.loadLevel.clientDifficulty;
            objectMultAgent.curLevel = gc.sessionDataBig.curLevel;
            Debug.Log("CURLEVEL TO CLIENT_5: " + gc.sessionDataBig.curLevel);
            objectMultAgent.curLevelEndless = gc.sessionDataBig.curLevelEndless;
            objectMultAgent.levelFeeling = objectMultAgent.convertLevelFeelingToInt(gc.levelFeeling);
            objectMultAgent.hasTracks = gc.loadLevel.hasTracks;
            objectMultAgent.levelType = objectMultAgent.convertLevelTypeToInt(gc.levelType);
            objectMultAgent.NetworkserverVersion = gc.version;

            // For custom campaigns or chunk packs, the version string gains content markers. The
            // separator is '#' under UNet matchmaking and '^' otherwise, the same choice
            // CreatedLobby makes for customContent.
            if (gc.customCampaign)
            {
                if (gc.usingUNetMatchmaking)
                {
                    objectMultAgent.NetworkserverVersion = objectMultAgent.serverVersion + "#Cmp#" + gc.loadLevel.customCampaign.campaignName + "#" + gc.loadLevel.customCampaign.versionNum;
                }
                else
                {
                    objectMultAgent.NetworkserverVersion = objectMultAgent.serverVersion + "^Cmp^" + gc.loadLevel.customCampaign.campaignName + "^" + gc.loadLevel.customCampaign.versionNum;
                }
            }
            else if (gc.sessionDataBig.useCustomLevelChunks)
            {
                if (gc.usingUNetMatchmaking)
                {
                    objectMultAgent.NetworkserverVersion = objectMultAgent.serverVersion + "#Cpk#";
                    if (gc.sessionDataBig.useOnlyChunkPackChunks)
                    {
                        objectMultAgent.NetworkserverVersion = objectMultAgent.serverVersion + "Y#";
                    }
                    else
                    {
                        objectMultAgent.NetworkserverVersion = objectMultAgent.serverVersion + "N#";
                    }
                    for (int i = 0; i < gc.loadLevel.chunkPacks.Count; i++)
                    {
                        ChunkPackData myChunkPackData = gc.loadLevel.chunkPacks[i];
                        if (i != 0)
                        {
                            objectMultAgent.NetworkserverVersion = objectMultAgent.serverVersion + "#";
                        }
                        objectMultAgent.NetworkserverVersion = objectMultAgent.serverVersion + myChunkPackData.chunkPackName + "#" + myChunkPackData.versionNum;
                    }
                }
                else
                {
                    objectMultAgent.NetworkserverVersion = objectMultAgent.serverVersion + "^Cpk^";
                    if (gc.sessionDataBig.useOnlyChunkPackChunks)
                    {
                        objectMultAgent.NetworkserverVersion = objectMultAgent.serverVersion + "Y^";
                    }
                    else
                    {
                        objectMultAgent.NetworkserverVersion = objectMultAgent.serverVersion + "N^";
                    }
                    for (int i = 0; i < gc.loadLevel.chunkPacks.Count; i++)
                    {
                        ChunkPackData myChunkPackData = gc.loadLevel.chunkPacks[i];
                        if (i != 0)
                        {
                            objectMultAgent.NetworkserverVersion = objectMultAgent.serverVersion + "^";
                        }
                        objectMultAgent.NetworkserverVersion = objectMultAgent.serverVersion + myChunkPackData.chunkPackName + "^" + myChunkPackData.versionNum;
                    }
                }
            }

            objectMultAgent.pvp = gc.sessionDataBig.pvp;
            // notReadyToEnterLevel starts true. WaitForClientsToExitLevel2 disconnects any player
            // whose agent still has it set when the level ends.
            objectMultAgent.notReadyToEnterLevel = true;
            objectMultAgent.levelTheme = gc.levelTheme;
            objectMultAgent.NetworkgameCode = gc.sessionData.gameCode;
            objectMultAgent.continues = gc.sessionData.continues;
            if (gc.challenges.Contains("QuickGame"))
            {
                objectMultAgent.quickGame = true;
            }

            // serverInitiallyFull is set when FindNumPlayers counts more than four occupied
            // connection slots.
            if (FindNumPlayers() > 4)
            {
                objectMultAgent.serverInitiallyFull = true;
            }

            // The new agent starts invisible and in the disappeared state.
            agent.SetInvisible(true);
            agent.statusEffects.Disappear(true);
            // A new agent is registered for the connection. A reused slot instead has its known
            // objects, agents and items cleared, the host's view refreshed, and the client start
            // RPC sent with the spawn position.
            if (!destroyedObject)
            {
                NetworkServer.AddPlayerForConnection(conn, agent.gameObject, playerControllerId);
                
            }
            else
            {
                agent.objectMultAgent.currentObjects.Clear();
                agent.objectMultAgent.currentObjectIDs.Clear();
                agent.objectMultAgent.currentAgents.Clear();
                agent.objectMultAgent.currentAgentIDs.Clear();
                agent.objectMultAgent.currentItems.Clear();
                agent.objectMultAgent.currentItemIDs.Clear();
                gc.playerAgent.objectMultAgent.RefreshAll();
                agent.objectMult.CallRpcDoOnStartClient(myPos);
            }



            Debug.Log("HOSTID: " + conn.hostId + " - " + NetworkServer.connections.Count + " - " + nmB.networkConnectionList.Count);
            // Server connections that sit in no slot are collected and logged by hostId; nothing
            // else is done with them here.
            List<NetworkConnection> clearConnections = new List<NetworkConnection>();
            try
            {
                for (int i = 0; i < NetworkServer.connections.Count; i++)
                {
                    if (!nmB.networkConnectionList.Contains(NetworkServer.connections[i]))
                    {
                        clearConnections.Add(NetworkServer.connections[i]);
                    }
                }
            }
            catch
            {
                Debug.LogError("ClearConnection List Error:");
            }

            for (int i = 0; i < clearConnections.Count; i++)
            {
                try
                {
                    Debug.LogError("ClearConnection Disconnect: " + clearConnections[i].hostId);
                }
                catch
                {
                    Debug.LogError("ClearConnection Disconnect Error: " + i);
                }
            }

            // dontRetrieveSessionData is set only for players that need verification, which
            // excludes those re-added through AddPlayersNewLevel.
            if (verifyPlayer)
            {
                agent.dontRetrieveSessionData = true;
            }

            // Publishes the occupied-slot count as curPlayers; the ping check on the new agent is
            // started last.
            if (gc.sessionDataBig.usingSteam || gc.consoleVersion)
            {
                SetLobbyData("curPlayers", FindNumPlayers() + "");
            }
            agent.objectMult.CheckTimeSinceLastPing();
        }
    }


    /// <summary>
    /// Marks the wait and starts WaitForClientsToExitLevel2. That coroutine isn't added to
    /// myCoroutineList, so StartNewLevel doesn't stop it.
    /// </summary>
    public void WaitForClientsToExitLevel()
    {
        Debug.Log("WaitForClientsToExitLevel");
        nmB.waitingForClientsToExitLevel = true;
        StartCoroutine(WaitForClientsToExitLevel2());
    }


    /// <summary>
    /// Polls every frame until every player agent reports multExitedLevel or the timer reaches 10.
    /// The timer gains Time.deltaTime once per listed agent each frame: three agents at 0.02 s
    /// frames add 0.06 per frame, so the wait ends after about 167 frames.
    /// </summary>
    private IEnumerator WaitForClientsToExitLevel2()
    {
        bool everyoneExited = false;
        float myTimer = 0;
        do
        {
            everyoneExited = true;
            for (int i = 0; i < gc.playerAgentList.Count; i++)
            {
                if (!gc.playerAgentList[i].multExitedLevel)
                {
                    everyoneExited = false;
                }
                myTimer += Time.deltaTime;
            }
            yield return null;
        }
        while (!everyoneExited && myTimer < 10f);

        Debug.Log("Clients All Exited Level");
        nmB.waitingForClientsToExitLevel = false;
        // Agents still marked notReadyToEnterLevel and holding a nonzero colour have the
        // connection in slot colour-1 disconnected before the scene changes.
        for (int i = 0; i < gc.playerAgentList.Count; i++)
        {
            if (gc.playerAgentList[i].oma.notReadyToEnterLevel)
            {
                Debug.Log("Last minute kick: " + gc.playerAgentList[i] + " - " + gc.playerAgentList[i].playerColor);
                if (gc.playerAgentList[i].playerColor != 0)
                {
                    nmB.networkConnectionList[gc.playerAgentList[i].playerColor - 1].Disconnect();
                }
            }
        }
        SceneChange();
    }


    /// <summary>
    /// Stops coroutines on both session-data objects. It then either changes level in place through
    /// levelTransition, when scene changes are off and objects are awake and no change is forced,
    /// or has the server load the MainGame scene.
    /// </summary>
    public void SceneChange()
    {
        Debug.Log("ServerChangeScene");

        gc.sessionData.StopAllCoroutines();
        gc.sessionDataBig.StopAllCoroutines();

		if (gc.noSceneChanges && gc.awakenedObjects && !gc.mustDoSceneChange) {
			gc.levelTransition.ChangeLevel ();
		} else {
			ServerChangeScene ("MainGame");
		}
    }


    /// <summary>
    /// After base handling, timeInLevel restarts and serverPlayer is set again for the new scene.
    /// </summary>
    public override void OnServerSceneChanged(string sceneName)
    {
        Debug.Log("SERVER SCENE CHANGED");
        timeInLevel = 0;
        base.OnServerSceneChanged(sceneName);
        gc.serverPlayer = true;

    }


    public override void OnClientNotReady(NetworkConnection conn)
    {
        Debug.Log("CLIENT NOT READY");
        base.OnClientNotReady(conn);
    }


    /// <summary>
    /// Each scene change starts another tracked CheckIfClientConnected watcher. Internet games use
    /// the base handling. Otherwise the client marks itself ready and adds player 0 when it has no
    /// local players or none with a live gameObject.
    /// </summary>
    public override void OnClientSceneChanged(NetworkConnection conn)
    {
        Debug.Log("CLIENT SCENE CHANGED");

        Coroutine myCoroutine = StartCoroutine(CheckIfClientConnected());
        myCoroutineList.Add(myCoroutine);
        myCoroutineNames.Add("CheckIfClientConnected2");

        if (gc.sessionDataBig.multGameType == "Internet")
        {
            Debug.Log("ClientSceneChanged Method 1");
            base.OnClientSceneChanged(conn);
        }
        else
        {
            Debug.Log("ClientSceneChanged Method 2");
            ClientScene.Ready(conn);
            bool createPlayer = (ClientScene.localPlayers.Count == 0);

            bool foundPlayer = false;
            foreach (PlayerController p in ClientScene.localPlayers)
            {
                if (p.gameObject != null)
                {
                    foundPlayer = true;
                    break;
                }
            }

            if (!foundPlayer)
            {
                createPlayer = true;
            }
            if (createPlayer)
            {
                ClientScene.AddPlayer(0);
            }
        }
        
        timeInLevel = 0;
    }


    /// <summary>
    /// Base handling runs first. DisconnectWait then decides over the next seconds whether the
    /// player is removed, and the host's object view is refreshed at once.
    /// </summary>
    public override void OnServerDisconnect(NetworkConnection conn)
    {

        Debug.Log("OnServerDisconnect: " + conn);
        Debug.Log("Start Disconnect: " + conn + " - " + conn.ToString().Contains("channel count: 0"));

        base.OnServerDisconnect(conn);

        Coroutine myCoroutine = StartCoroutine(DisconnectWait(conn));
        myCoroutineList.Add(myCoroutine);
        myCoroutineNames.Add("DisconnectWait");

        gc.playerAgent.objectMultAgent.RefreshAll();
    }


    /// <summary>
    /// Gives a dropped player a grace period before removal. It finds the agent whose colour
    /// matches the connection's slot (slot i, colour i+1), notifies clients and adds the player's
    /// unique ID to disconnectingIDs. Once the level has loaded, it waits up to 4 seconds of
    /// fixed-update steps. Either way, both ID sets lose the ID at the end and curPlayers is
    /// republished.
    /// </summary>
    private IEnumerator DisconnectWait(NetworkConnection conn)
    {
        Debug.Log("DisconnectWait");
        Agent disconnectingAgent = null;
        string myPlayerUniqueID = "";
        for (int i = 0; i < nmB.networkConnectionList.Count; i++)
        {
            if (conn == nmB.networkConnectionList[i])
            {
                // Any exception while scanning agents is swallowed. disconnectingAgent then stays
                // null and the ID stays empty.
                try
                {
                    for (int j = 0; j < nmB.agentList.Count; j++)
                    {
                        Agent agent = nmB.agentList[j];
                        if (!(agent == gc.playerAgent) && agent.playerColor == (i + 1))
                        {
                            disconnectingAgent = agent;
                            gc.playerAgent.objectMult.CallRpcDisconnectNotify(disconnectingAgent.playerUniqueID);
                            myPlayerUniqueID = disconnectingAgent.playerUniqueID;
                            if (!nmB.disconnectingIDs.Contains(myPlayerUniqueID))
                            {
                                nmB.disconnectingIDs.Add(myPlayerUniqueID);
                            }

                        }

                    }
                }
                catch
                {

                }
            }
        }


        Debug.Log("Disconnecting Agent: " + disconnectingAgent);
        float waitTime = 0;
        bool didSecondCheck = false;
        // No decision is made before loadCompleteEarly, so a disconnect during loading is held
        // until the level is ready.
        while (!gc.loadCompleteEarly)
        {
            yield return null;
        }
        Debug.Log("Disconnecting Agent (LoadCompleteEarly): " + disconnectingAgent);
        // Setting waitTime to 4 ends the loop early: an ID in dontDisconnectIDs means a reconnect,
        // and a quitting client means removal.
        while (waitTime < 4f)
        {
            yield return new WaitForFixedUpdate();

            if (nmB.dontDisconnectIDs.Contains(myPlayerUniqueID))
            {
                waitTime = 4f;
            }
            else
            {
                // Past 2 seconds the lookup is redone a single time and a second notify RPC is
                // sent, which catches an agent that wasn't matched at the start.
                if (waitTime > 2f && !didSecondCheck)
                {
                    didSecondCheck = true;
                    for (int i = 0; i < nmB.networkConnectionList.Count; i++)
                    {
                        if (conn == nmB.networkConnectionList[i])
                        {
                            try
                            {
                                for (int j = 0; j < nmB.agentList.Count; j++)
                                {
                                    Agent agent = nmB.agentList[j];
                                    if (!(agent == gc.playerAgent) && agent.playerColor == (i + 1))
                                    {
                                        disconnectingAgent = agent;
                                        gc.playerAgent.objectMult.CallRpcDisconnectNotify2(disconnectingAgent.playerUniqueID);
                                        myPlayerUniqueID = disconnectingAgent.playerUniqueID;
                                        if (!nmB.disconnectingIDs.Contains(myPlayerUniqueID))
                                        {
                                            nmB.disconnectingIDs.Add(myPlayerUniqueID);
                                        }
                                    }

                                }
                            }
                            catch
                            {

                            }
                        }
                    }
                    Debug.Log("Disconnecting Agent (2): " + disconnectingAgent);
                }

                if (disconnectingAgent != null)
                {
                    if (disconnectingAgent.clientQuitting)
                    {
                        waitTime = 4f;
                    }
                }
                waitTime += Time.deltaTime;
            }
        }

        Debug.Log("Disconnecting Agent (Wait Time Over): " + disconnectingAgent);
        // Reconnect path: the player stays seated, and a success RPC is sent only when the agent
        // was found.
        if (nmB.dontDisconnectIDs.Contains(myPlayerUniqueID))
        {
            Debug.Log("Reconnect: " + myPlayerUniqueID);
            if (disconnectingAgent != null)
            {
                gc.playerAgent.objectMult.CallRpcSuccessfulReconnect(myPlayerUniqueID, 2);
            }
            yield return null;
        }
        else
        {
            gc = GameController.gameController;
            // Removal path: the slot holding the connection is cleared through DisconnectReal.
            bool foundConnection = false;
            for (int i = 0; i < nmB.networkConnectionList.Count; i++)
            {
                if (conn == nmB.networkConnectionList[i])
                {
                    Debug.Log("About to DisconnectReal: " + conn + " - " + i);
                    foundConnection = true;
                    DisconnectReal(conn);

                    break;
                }
            }

            // If the connection is no longer in any slot, finding a slot with a null connection
            // but a taken colour leads to one more DisconnectReal call with the same connection.
            bool secondTry = false;
            if (!foundConnection)
            {
                Debug.Log("Connection was null");
                for (int i = 0; i < nmB.networkConnectionList.Count; i++)
                {
                    if (nmB.networkConnectionList[i] == null && !nmB.colorsAvailable[i])
                    {
                        DisconnectReal(conn);
                        secondTry = true;
                        break;
                    }
                }
            }

            Debug.Log("Disconnect: " + myPlayerUniqueID + " - " + foundConnection + " - " + secondTry);
        }
        nmB.dontDisconnectIDs.Remove(myPlayerUniqueID);


        nmB.disconnectingIDs.Remove(myPlayerUniqueID);
        if (gc.sessionDataBig.usingSteam || gc.consoleVersion)
        {
            SetLobbyData("curPlayers", FindNumPlayers() + "");
        }
    }


    /// <summary>
    /// Clears the first slot holding this connection; nothing happens when no slot holds it.
    /// </summary>
    public void DisconnectReal(NetworkConnection myNetworkConnection)
    {
        int i = 0;
        for (i = 0; i < nmB.networkConnectionList.Count; i++)
        {
            if (nmB.networkConnectionList[i] == myNetworkConnection)
            {
                DisconnectReal(i);

                return;
            }
        }
    }


    /// <summary>
    /// Frees slot i and removes its agent. If the slot's agent is the host or a local player, it
    /// isn't removed; instead each of colours 2 to 4 that no agent in gc.playerAgentList holds has
    /// its slot reset and a clear RPC sent, and the method returns.
    /// </summary>
    public void DisconnectReal(int i)
    {
        try
        {
            Agent agent = nmB.agentListSolid[i];
            Debug.Log("DisconnectReal " + agent + " - " + i);
            // Any one of these tests marks the host or a local player. Reading agent.name throws
            // for an empty slot when the host isn't null, which sends control to the catch below.
            if (agent == gc.playerAgent || agent.name == "Playerr" || agent.isPlayer == 1 || agent.localPlayer)
            {
                Debug.Log("Host Disconnect Attempt? " + agent + " - " + gc.playerAgent + " - " + agent.isPlayer + " - " + agent.localPlayer);

                List<int> existingPlayers = new List<int>();
                for (int j = 0; j < gc.playerAgentList.Count; j++)
                {
                    existingPlayers.Add(gc.playerAgentList[j].playerColor);
                }

                if (!existingPlayers.Contains(2))
                {
                    nmB.colorsAvailable[1] = true;
                    nmB.networkConnectionList[1] = null;
                    nmB.agentListSolid[1] = null;
                    nmB.verifiedList[1] = false;
                    Debug.Log("Player " + (1) + " = null");
                    nmB.playerControllerIDList[1] = -1;
                    nmB.timeSinceLastPing[1] = -1;
                    gc.playerAgent.objectMult.CallRpcClearPlayerData(2);
                }
                if (!existingPlayers.Contains(3))
                {
                    nmB.colorsAvailable[2] = true;
                    nmB.networkConnectionList[2] = null;
                    nmB.agentListSolid[2] = null;
                    nmB.verifiedList[2] = false;
                    Debug.Log("Player " + (2) + " = null");
                    nmB.playerControllerIDList[2] = -1;
                    nmB.timeSinceLastPing[2] = -1;
                    gc.playerAgent.objectMult.CallRpcClearPlayerData(3);
                }
                if (!existingPlayers.Contains(4))
                {
                    nmB.colorsAvailable[3] = true;
                    nmB.networkConnectionList[3] = null;
                    nmB.agentListSolid[3] = null;
                    nmB.verifiedList[3] = false;
                    Debug.Log("Player " + (3) + " = null");
                    nmB.playerControllerIDList[3] = -1;
                    nmB.timeSinceLastPing[3] = -1;
                    gc.playerAgent.objectMult.CallRpcClearPlayerData(4);
                }

                return;
            }


            Debug.Log(agent.playerUniqueID + " - " + agent.playerColor + " - Disconnected");
            NetworkConnection tempConnection = nmB.networkConnectionList[i];
            nmB.networkConnectionList[i] = null;
            nmB.agentListSolid[i] = null;
            nmB.verifiedList[i] = false;
            Debug.Log("Player " + i + " = null");
            nmB.playerControllerIDList[i] = -1;
            nmB.timeSinceLastPing[i] = -1;


            // On the normal path, the colour freed is agent.playerColor-1, which is i whenever the
            // slot and the agent's colour agree.
            nmB.agentList.Remove(agent);
            gc.playerAgent.objectMult.CallRpcClearPlayerData(agent.playerColor);

            nmB.colorsAvailable[agent.playerColor - 1] = true;
            Debug.Log("Destroy Agent: " + agent);
            UnityEngine.Object.Destroy(agent.gameObject);


        }
        catch
        {
			// Fallback when the normal path throws. Each slot field is reset in its own try so one
			// failure doesn't skip the rest, and colour i+1 is freed by slot index rather than by
			// the agent's colour.
			try {
				nmB.networkConnectionList[i] = null;
                Debug.Log("Player " + (i) + " = null");
            }
            catch
            {
                Debug.LogError("networkConnectionList error: " + i);
            }
			try {
				nmB.agentListSolid[i] = null;
				Debug.Log("Player " + (i) + " = null");
            }
            catch
            {
                Debug.LogError("agentListSolid error: " + i);
            }
			try {
				nmB.verifiedList[i] = false;
				Debug.Log("verifiedList " + (i) + " = false");
            }
            catch
            {
                Debug.LogError("verifiedList error: " + i);
            }
			try {
				nmB.playerControllerIDList[i] = -1;
			} 
			catch {
                Debug.LogError("playerControllerIDList error: " + i);
            }
			try {
				nmB.timeSinceLastPing[i] = -1;
			} 
			catch {
                Debug.LogError("timeSinceLastPing error: " + i);
            }
			try {
				gc.playerAgent.objectMult.CallRpcClearPlayerData(i + 1);
			} 
			catch {
                Debug.LogError("RpcClearPlayerData error: " + i);
            }
			try {
				nmB.colorsAvailable[i] = true;
			} 
			catch {
                Debug.LogError("colorsAvailable error: " + i);
            }

			// If the slot's agent is gone, null entries are removed from nmB.agentList one per
			// pass until none remain; otherwise the agent is destroyed.
			try {
                Debug.Log("Remove Null");
                Agent agent = nmB.agentListSolid[i];
                if (agent == null)
                {
                    while (nmB.agentList.Contains(null))
                    {
                        for (int j = 0; j < nmB.agentList.Count; j++)
                        {
                            if (nmB.agentList[j] == null)
                            {
                                nmB.agentList.Remove(nmB.agentList[j]);
                                Debug.Log("Remove " + j);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    Debug.Log("Destroy Agent in DisconnectReal: " + agent + " - " + agent.playerColor);
                    UnityEngine.Object.Destroy(agent.gameObject);
                }
			} 
			catch {
                Debug.LogError("agentList error: " + i);
            }

			Debug.Log((i + 1) + " - " + "Disconnected on Catch");
        }
        // Runs after both the normal path and the fallback, but not after the early return for the
        // host.
        StartCoroutine(ExceedCheckLate());
    }


    /// <summary>
    /// Waits one frame so that objects destroyed this frame are gone, since Object.Destroy
    /// completes at the end of the frame. It then sends the new CharactersExceed result to clients
    /// only when it differs from the value in sessionData.
    /// </summary>
    private IEnumerator ExceedCheckLate()
    {
        yield return null;

        bool charactersExceed = gc.unlocks.CharactersExceed();
        if (charactersExceed != gc.sessionData.charactersExceed)
        {
            gc.playerAgent.objectMult.CallRpcCharactersExceed(charactersExceed);
        }
    }


    /// <summary>
    /// Base handling, then the shared client-side exit.
    /// </summary>
    public override void OnClientDisconnect(NetworkConnection conn)
    {
		Debug.Log ("---------------------------OnClientDisconnect");
        base.OnClientDisconnect(conn);

        MyClientDisconnect();
    }
    /// <summary>
    /// Also called by CheckIfClientConnected. In debug mode only an error is logged. Otherwise,
    /// unless the title screen is showing, the player returns to the main menu with reason
    /// Disconnected when nmB.clientVerified is true, or WrongPassword when it is false.
    /// </summary>
    public void MyClientDisconnect()
    {
        gc = GameController.gameController;
        if (gc.debugMode)
        {
            Debug.LogError("DISCONNECTED FROM SERVER");
            return;
        }
        Debug.Log("DISCONNECTED FROM SERVER");

        if (!gc.menuGUI.titleScreen)
        {
            if (nmB.clientVerified)
            {
                gc.loadLevel.QuitToMainMenu("Disconnected");
            }
            else
            {
                gc.loadLevel.QuitToMainMenu("WrongPassword");
            }
        }
    }

    /// <summary>
    /// Counts slots with a non-null connection. The host's slot counts, so a host alone gives 1.
    /// </summary>
    public int FindNumPlayers ()
    {
        int numPlayers = 0;
        for (int i = 0; i < nmB.networkConnectionList.Count; i++)
        {
            if (nmB.networkConnectionList[i] != null)
            {
                numPlayers++;
            }
        }
        return numPlayers;
    }


	/// <summary>
	/// Counts slots whose colour is taken. It can differ from FindNumPlayers while a slot has a
	/// colour but no connection, which is the state DisconnectWait's second try looks for.
	/// </summary>
	public int FindNumPlayersMethod2 ()
	{
		int numPlayers = 0;
		for (int i = 0; i < nmB.colorsAvailable.Count; i++)
		{
			if (!nmB.colorsAvailable[i])
			{
				numPlayers++;
			}
		}
		return numPlayers;
	}


    /// <summary>
    /// Host shutdown order: destroy the UNet match, mark all clients not ready, stop server and
    /// client, re-add a NetworkMatch component, then leave the lobby and destroy this manager with
    /// managerIsHost set to true.
    /// </summary>
    public void StopHostingExtra()
    {
        Debug.Log("StopHostingExtra");

        DestroyMatch();

        if(nmB.usingNATTraversal || gc.consoleVersion)
        {
            NetworkServer.SetAllClientsNotReady();
        }

        StopHost();

        if (nmB.usingNATTraversal || gc.consoleVersion)
        {
            if (matchMaker == null && !gc.debugMode)
            {
                matchMaker = gameObject.AddComponent<NetworkMatch>();
            }
        }

        DestroyNetworkManager(true);
    }


    /// <summary>
    /// Client shutdown: stop the client and shut down all clients, re-add NetworkMatch, and leave
    /// the console or Steam lobby, clearing nmB.myLobby. It then destroys every non-local player
    /// agent, then the local one, and finally this manager as a non-host. Each platform and destroy
    /// step swallows its own errors so later steps still run.
    /// </summary>
    public void StopClientingExtra()
    {
        Debug.Log("StopClientingExtra");

        StopClient();
        NetworkClient.ShutdownAll();
        if (nmB.usingNATTraversal || gc.consoleVersion)
        {
            if (matchMaker == null && !gc.debugMode)
            {
                matchMaker = gameObject.AddComponent<NetworkMatch>();
            }
        }

        try
        {
            if (gc.consoleVersion)
            {
                gc.consoleFunctions.LeaveLobby();
            }
            else if (gc.sessionDataBig.usingSteam)
            {
                try
                {
                    if (gc.steamGog.Initialized())
                    {
                        gc.steamGog.LeaveLobby(nmB.myLobby);
                        nmB.myLobby = 0;
                    }
                }
                catch
                {

                }
            }
        }
        catch
        {

        }


        for (int i = 0; i < gc.playerAgentList.Count; i++)
        {
            try
            {
                if (!gc.playerAgentList[i].localPlayer)
                {
                    Destroy(gc.playerAgentList[i].gameObject);
                }
            }
            catch
            {

            }
        }
        try
        {
            Destroy(gc.playerAgent.gameObject);
        }
        catch
        {

        }
        DestroyNetworkManager(false);
    }

    /// <summary>
    /// Leaves the lobby: Steam only for the host, because StopClientingExtra has already left it
    /// for clients; console always, followed by unregistering. It then clears the singleton and
    /// destroys this object, with dontDestroyOnLoad turned off first.
    /// </summary>
    public void DestroyNetworkManager(bool managerIsHost)
    {
        Debug.Log("DestroyNetworkManager");

        if (gc.sessionDataBig.usingSteam || gc.consoleVersion)
        {
            if (gc.consoleVersion)
            {
                gc.consoleFunctions.LeaveLobby();
            }
            else if (managerIsHost)
            {
                try
                {
                    if (gc.steamGog.Initialized())
                    {
                        gc.steamGog.LeaveLobby(nmB.myLobby);
                        nmB.myLobby = 0;
                    }
                }
                catch
                {

                }
            }

            if (gc.consoleVersion)
            {
                gc.consoleFunctions.UnregisterLobby();
            }
        }

        dontDestroyOnLoad = false;
        networkManagerUWP = null;
        UnityEngine.Object.Destroy(this.gameObject);
    }



    /// <summary>
    /// These three methods hide the NetworkManager methods of the same name rather than overriding
    /// them, so calls through a NetworkManager-typed reference such as NetworkManager.singleton
    /// reach the base versions. StopHost runs OnStopHost, then StopServer, then StopClient.
    /// </summary>
    public void StopHost()
    {
        Debug.Log("StopHost");
        OnStopHost();
        StopServer();
        StopClient();
    }


    /// <summary>
    /// Does nothing when the server isn't active. Otherwise it runs OnStopServer, marks the network
    /// inactive, shuts the server down and stops the matchmaker.
    /// </summary>
    public void StopServer()
    {
        Debug.Log("StopHost");
        if (!NetworkServer.active)
            return;

        Debug.Log("StopHost2");
        OnStopServer();
        if (LogFilter.logDebug) { Debug.Log("NetworkManager StopServer"); }
        isNetworkActive = false;
        NetworkServer.Shutdown();

        StopMatchMaker();
    }


    /// <summary>
    /// Runs even when there is no client. It calls OnStopClient, marks the network inactive,
    /// disconnects and shuts down any client and drops the reference, stops the matchmaker, and
    /// destroys client-side spawned objects.
    /// </summary>
    public void StopClient()
    {
        Debug.Log("StopClient");
        OnStopClient();

        if (LogFilter.logDebug) { Debug.Log("NetworkManager StopClient"); }
        isNetworkActive = false;
        if (client != null)
        {
            client.Disconnect();
            client.Shutdown();
            client = null;
        }
        StopMatchMaker();
        ClientScene.DestroyAllClientObjects();
    }


    private void OnTestMessage(NetworkMessage netMsg)
    {
        Debug.Log("Received test message");
    }



    public override void OnServerReady(NetworkConnection conn)
    {
        base.OnServerReady(conn);
    }



    public void SetupNewNatHelper()
    {
    }

    /// <summary>
    /// Saves the match arguments on nmB so OnMatchCreate can retry with them. On the NAT path each
    /// call picks a matchmaker host by createMatchAttempt (0 to 3, one host each) and then
    /// increments it. For example, the first call uses host 0 and leaves the counter at 1; after
    /// three failures the fourth call uses host 3, and a fourth failure goes to the menu.
    /// </summary>
    public void CreateMatch(string matchName, string hostPlayerName, int matchSize, string matchPassword)
    {
        nmB.savedMatchName = matchName;
        nmB.savedHostPlayerName = hostPlayerName;
        nmB.savedMatchPassword = matchPassword;
		nmB.savedMatchSize = matchSize;
		if (nmB.usingNATTraversal)
		{
			SetupNewNatHelper();
			// Time scale and multiplayer mode are set before the request goes out.
			gc.mainTimeScale = gc.selectedTimeScale;
			gc.multiplayerMode = true;
			if (createMatchAttempt == 0)
			{
				SetMatchHost("mm.unet.unity3d.com", NetworkManager.singleton.matchPort, true);
			}
			else if (createMatchAttempt == 1)
			{
				SetMatchHost("us1-mm.unet.unity3d.com", NetworkManager.singleton.matchPort, true);
			}
			else if (createMatchAttempt == 2)
			{
				SetMatchHost("eu1-mm.unet.unity3d.com", NetworkManager.singleton.matchPort, true);
			}
			else if (createMatchAttempt == 3)
			{
				SetMatchHost("ap1-mm.unet.unity3d.com", NetworkManager.singleton.matchPort, true);
			}
			createMatchAttempt++;

			if (matchMaker == null && !gc.debugMode)
			{
				matchMaker = gameObject.AddComponent<NetworkMatch>();
			}

			matchMaker.CreateMatch (matchName, (uint)matchSize, true, matchPassword, "", "", 0, 0, OnMatchCreate);
		}
		else
		{
			if (matchMaker == null && !gc.debugMode)
			{
				matchMaker = gameObject.AddComponent<NetworkMatch>();
			}

			matchMaker.CreateMatch (matchName, (uint)matchSize, true, matchPassword, "", "", 0, 0, OnMatchCreate);
		}
	}


    /// <summary>
    /// The real password stays in nmB.savedMatchPassword for the lobby data, while the UNet match
    /// itself is created with an empty password. JoinMatchSteam also joins with an empty password,
    /// so the two agree.
    /// </summary>
    public void CreateMatchSteam(string matchName, string hostPlayerName, int matchSize, string matchPassword)
    {
        nmB.savedMatchName = matchName;
        nmB.savedHostPlayerName = hostPlayerName;
        nmB.savedMatchPassword = matchPassword;
        nmB.savedMatchSize = matchSize;
        matchPassword = "";
        if (matchMaker == null && !gc.debugMode)
        {
            matchMaker = gameObject.AddComponent<NetworkMatch>();
        }


        matchMaker.CreateMatch(matchName, (uint)matchSize, true, matchPassword, "", "", 0, 0, OnMatchCreate);
    }


    /// <summary>
    /// Console hosting records the same saved values and hands the request to
    /// consoleFunctions.StartHost.
    /// </summary>
    public void CreateMatchConsole(string matchName, string hostPlayerName, int matchSize, string matchPassword)
    {
        nmB.savedMatchName = matchName;
        nmB.savedHostPlayerName = hostPlayerName;
        nmB.savedMatchPassword = matchPassword;
        nmB.savedMatchSize = matchSize;
        gc.consoleFunctions.StartHost(matchName, matchSize, matchPassword);
    }


    /// <summary>
    /// The xID argument is stored in gc.xID and also sent as the match password. Both branches make
    /// the same join call; the NAT branch also sets time scale and multiplayer mode first.
    /// </summary>
    public void JoinMatch(MatchInfoSnapshot match, string xID)
    {
        gc.xID = xID;


		if (nmB.usingNATTraversal)
		{
            Debug.Log("JoinMatch");

            SetupNewNatHelper();
            gc.mainTimeScale = gc.selectedTimeScale;
            gc.multiplayerMode = true;
			if (matchMaker == null && !gc.debugMode)
			{
				matchMaker = gameObject.AddComponent<NetworkMatch>();
			}
			matchMaker.JoinMatch(match.networkId, xID, "", "", 0, 0, OnMatchJoined);
		}
		else
		{
			if (matchMaker == null && !gc.debugMode)
			{
				matchMaker = gameObject.AddComponent<NetworkMatch>();
			}
			matchMaker.JoinMatch(match.networkId, xID, "", "", 0, 0, OnMatchJoined);
		}
	}


	public void JoinMatchSteam(ulong matchSteam, string xID)
	{
        Debug.Log("JoinMatchSteam");

        // ulong.Parse throws a FormatException when the lobby's matchID value is empty or not
        // numeric, which ends the join before any request is sent; the guid parse below behaves
        // the same way.
        NetworkID matchID = (NetworkID)System.Convert.ToUInt64(ulong.Parse(gc.steamGog.GetLobbyData(matchSteam, "matchID")));
        Debug.Log("MATCHID: " + matchID);

        gc.SetDTest();

        long guid = long.Parse(gc.steamGog.GetLobbyData(matchSteam, "guid"));
        string publicIP = gc.steamGog.GetLobbyData(matchSteam, "publicIP");
        string internalIP = gc.steamGog.GetLobbyData(matchSteam, "internalIP");

        // xID is stored in gc.xID and then cleared, so the join sends an empty password, matching
        // CreateMatchSteam.
        gc.xID = xID;
        xID = "";


        if (matchMaker == null && !gc.debugMode)
        {
            matchMaker = gameObject.AddComponent<NetworkMatch>();
        }
        matchMaker.JoinMatch(matchID, xID, "", "", 0, 0, OnMatchJoined);
    }

    /// <summary>
    /// Parses the lobby's matchID the same way JoinMatchSteam does, and starts the console client
    /// with it and the given password.
    /// </summary>
    public void JoinMatchConsole(int matchConsoleID, string myPassword)
    {
        Debug.Log("JoinMatchSteam");

        NetworkID matchID = (NetworkID)System.Convert.ToUInt64(ulong.Parse(gc.consoleFunctions.GetLobbyData(matchConsoleID, "matchID")));

        long guid = long.Parse(gc.consoleFunctions.GetLobbyData(matchConsoleID, "guid"));
        string publicIP = gc.consoleFunctions.GetLobbyData(matchConsoleID, "publicIP");
        string internalIP = gc.consoleFunctions.GetLobbyData(matchConsoleID, "internalIP");

        gc.consoleFunctions.StartClient("", "", 0, matchID, "", "", myPassword);
    }


    /// <summary>
    /// Requests the match list from one of three sources: the console functions with the region
    /// setting; Steam lobbies, for builds that are not UWP or GDK and don't use UNet matchmaking;
    /// or UNet matchmaking otherwise. Results arrive in OnGetLobbiesList and OnGetLobbyInfo, their
    /// Gog counterparts, or OnMatchList.
    /// </summary>
    public void ListMatches()
    {
        Debug.Log("ListMatches");
        if (gc.consoleVersion)
        {
            gc.consoleFunctions.RequestLobbyList(gc.sessionDataBig.regionSetting);
        }
        else if (gc.sessionDataBig.usingSteam && !gc.usingUWP && !gc.usingGDK && !gc.usingUNetMatchmaking)
        {
            if (gc.steamGog.Initialized())
            {
                if (!gc.usingGalaxy)
                {

                    // A distance filter is added for Steam only when usingGalaxy is false; an
                    // unrecognised region setting adds no filter.
                    if (gc.sessionDataBig.regionSetting == "Far")
                    {
                        Steamworks.SteamMatchmaking.AddRequestLobbyListDistanceFilter(Steamworks.ELobbyDistanceFilter.k_ELobbyDistanceFilterFar);
                    }
                    else if (gc.sessionDataBig.regionSetting == "Worldwide")
                    {
                        Steamworks.SteamMatchmaking.AddRequestLobbyListDistanceFilter(Steamworks.ELobbyDistanceFilter.k_ELobbyDistanceFilterWorldwide);
                    }
                    else if (gc.sessionDataBig.regionSetting == "Close")
                    {
                        Steamworks.SteamMatchmaking.AddRequestLobbyListDistanceFilter(Steamworks.ELobbyDistanceFilter.k_ELobbyDistanceFilterClose);
                    }
                }
                
                gc.steamGog.RequestLobbyList();
            }
            else
            {
                gc.menuGUI.gameBrowserMessage.text = gc.nameDB.GetName("NotLoggedIntoSteam", "Interface");
            }
        }
        else
        {
            // UNet listing asks for up to 500 matches, filtered by the menu's title filter. If the
            // NetworkMatch component isn't there yet, ListMatchesAfterTicks waits for it.
            if (GetComponent<NetworkMatch>() != null)
            { 
                GetComponent<NetworkMatch>().ListMatches(0, 500, gc.menuGUI.multFilterSpecificTitle, false, 0, 0, OnMatchList);
            }
            else
            {
                Coroutine myCoroutine = StartCoroutine(ListMatchesAfterTicks());
                myCoroutineList.Add(myCoroutine);
                myCoroutineNames.Add("ListMatchesAfterTicks");
            }
        }
    }


	/// <summary>
	/// Polls each frame until a NetworkMatch exists, then lists up to 100 matches with no name
	/// filter.
	/// </summary>
	private IEnumerator ListMatchesAfterTicks()
	{
		Debug.Log ("List Matches Late");
		while (this.GetComponent<NetworkMatch> () == null) {
			yield return null;
		}
		this.GetComponent<NetworkMatch>().ListMatches(0, 100, "", false, 0, 0, OnMatchList);
	}


	/// <summary>
	/// Destroys only a match this manager created. Clearing currentCreatedMatchInfo makes a second
	/// call do nothing.
	/// </summary>
	public void DestroyMatch()
	{
        Debug.Log("DestroyMatch");
        if (currentCreatedMatchInfo != null)
        {
            Debug.Log("DestroyMatch2");
            GetComponent<NetworkMatch>().DestroyMatch(currentCreatedMatchInfo.networkId, 0, OnDestroyMatch);
            nmB.matchCreated = false;
            currentCreatedMatchInfo = null;
        }
    }


    /// <summary>
    /// Base handling runs only on the NAT or console path. On success, the match info is stored
    /// before the console or Steam lobby is requested, since CreatedLobby reads its networkId. On
    /// the path that is neither NAT nor console, the server listens on port 9000 with the match's
    /// access token, and the host is started here.
    /// </summary>
    public override void OnMatchCreate(bool success, string extendedInfo, MatchInfo myMatchInfo)
    {
        Debug.Log("OnMatchCreate: " + extendedInfo);

        if (nmB.usingNATTraversal || gc.consoleVersion)
        {
            base.OnMatchCreate(success, extendedInfo, myMatchInfo);
        }
        if (success)
        {
            Debug.Log("Create match succeeded");
            nmB.matchCreated = true;
            if (!nmB.usingNATTraversal && !gc.consoleVersion)
            {
                NetworkServer.Listen(myMatchInfo, 9000);
                Utility.SetAccessTokenForNetwork(myMatchInfo.networkId, myMatchInfo.accessToken);
            }
            currentCreatedMatchInfo = myMatchInfo;


            if (gc.consoleVersion)
            {
                gc.consoleFunctions.CreateLobby(nmB.savedMatchSize);
            }
            else if (gc.sessionDataBig.usingSteam && !gc.usingUNetMatchmaking)
            {
                gc.steamGog.CreateLobby(nmB.savedMatchSize);
            }

            // The menu's host-started check runs on menuGUI but is recorded in this class's
            // tracking lists.
            gc.menuGUI.checkForHostStartedCoroutine = gc.menuGUI.StartCoroutine(gc.menuGUI.CheckForHostStarted());
            myCoroutineList.Add(gc.menuGUI.checkForHostStartedCoroutine);
            myCoroutineNames.Add("CheckForHostStarted");
            if (!nmB.usingNATTraversal && !gc.consoleVersion)
            {
                StartHost(myMatchInfo);
            }
        }
        else
        {
            // On failure, CreateMatch is retried with the saved arguments while createMatchAttempt
            // is below 4; after that the failure is passed to the menu.
            if (createMatchAttempt < 4)
            {
                Debug.LogError("Create match failed: " + extendedInfo + " - " + "Attempting option " + createMatchAttempt);
                CreateMatch(nmB.savedMatchName, nmB.savedHostPlayerName, nmB.savedMatchSize, nmB.savedMatchPassword);
            }
            else
            {
                Debug.LogError("Create match failed: " + extendedInfo);
                gc.menuGUI.CreateMatchFailed(extendedInfo);
            }
        }
    }

    /// <summary>
    /// Sends a key and value to the console lobby or to the current Steam lobby in nmB.myLobby.
    /// Without console and with either Steam off or UNet matchmaking on, nothing is written.
    /// </summary>
    public void SetLobbyData(string myKey, string myVal)
    {
        if (gc.consoleVersion)
        {
            gc.consoleFunctions.SetLobbyData(myKey, myVal);
        }
        else if (gc.sessionDataBig.usingSteam && !gc.usingUNetMatchmaking)
        {
            gc.steamGog.SetLobbyData(nmB.myLobby, myKey, myVal);
        }
    }


    /// <summary>
    /// The lobby ID is recorded and CreatedLobby runs whether or not creation succeeded; only the
    /// log message differs.
    /// </summary>
    private void OnLobbyCreated(LobbyCreated_t result)
    {
        if (result.m_eResult == Steamworks.EResult.k_EResultOK)
        {
            Debug.Log("Lobby created -- SUCCESS!");
        }
        else
        {
            Debug.Log("Lobby created -- failure ...");
        }

        nmB.myLobby = result.m_ulSteamIDLobby;
        CreatedLobby();
    }


    /// <summary>
    /// Gog counterpart: records the given lobby ID and publishes the lobby data.
    /// </summary>
    public void OnLobbyCreatedGog(ulong id)
    {
        Debug.Log("OnLobbyCreatedGog " + id);
        nmB.myLobby = id;
        CreatedLobby();
    }


    /// <summary>
    /// Publishes the lobby keys that the browser and joining players read: ping, port, name, host
    /// name, version, a player count of 1, max players, password, level, three mutators, custom
    /// content and the UNet matchID.
    /// </summary>
    public void CreatedLobby ()
    {
        SetLobbyData("ping", gc.sessionDataBig.fakePing);
        SetLobbyData("port", networkPort + "");
        SetLobbyData("name", nmB.savedMatchName);
        SetLobbyData("hostName", nmB.savedHostPlayerName);
        SetLobbyData("version", gc.version);
        SetLobbyData("curPlayers", "1");
        SetLobbyData("maxPlayers", nmB.savedMatchSize + "");
        // The console lobby receives the password itself. Steam lobbies receive "x" when a
        // password is set, and the saved empty or null value otherwise, so the password text isn't
        // written to the lobby data.
        if (gc.consoleVersion)
        {
            SetLobbyData("password", nmB.savedMatchPassword);
        }
        else
        {
            if (nmB.savedMatchPassword != "" && nmB.savedMatchPassword != null)
            {
                SetLobbyData("password", "x");
            }
            else
            {
                SetLobbyData("password", nmB.savedMatchPassword);
            }
        }

        SetLobbyData("levelName", gc.floorNameNum);
        if (gc.challenges.Count > 0)
        {
            SetLobbyData("mutator1", gc.challenges[0]);
        }
        else
        {
            SetLobbyData("mutator1", "");
        }
        if (gc.challenges.Count > 1)
        {
            SetLobbyData("mutator2", gc.challenges[1]);
        }
        else
        {
            SetLobbyData("mutator2", "");
        }
        if (gc.challenges.Count > 2)
        {
            SetLobbyData("mutator3", gc.challenges[2]);
        }
        else
        {
            SetLobbyData("mutator3", "");
        }

        // customContent holds either the campaign name and version, or Y or N for only-chunk-pack
        // followed by each pack's name and version, separated by '#' under UNet matchmaking and
        // '^' otherwise. Example with '^', packs A version 1 and B version 2, not only packs:
        // Cpk^N^A^1^B^2.
        if (gc.usingUNetMatchmaking)
        {
            if (gc.customCampaign)
            {
                SetLobbyData("customContent", "Cmp#" + gc.loadLevel.customCampaign.campaignName + "#" + gc.loadLevel.customCampaign.versionNum);
            }
            else if (gc.sessionDataBig.useCustomLevelChunks)
            {
                string myString = "Cpk#";
                if (gc.sessionDataBig.useOnlyChunkPackChunks)
                {
                    myString += "Y#";
                }
                else
                {
                    myString += "N#";
                }

                for (int i = 0; i < gc.loadLevel.chunkPacks.Count; i++)
                {
                    ChunkPackData myChunkPackData = gc.loadLevel.chunkPacks[i];
                    if (i != 0)
                    {
                        myString += "#";
                    }
                    myString += myChunkPackData.chunkPackName + "#" + myChunkPackData.versionNum;
                }
                SetLobbyData("customContent", myString);
            }
        }
        else
        {
            if (gc.customCampaign)
            {
                SetLobbyData("customContent", "Cmp^" + gc.loadLevel.customCampaign.campaignName + "^" + gc.loadLevel.customCampaign.versionNum);
            }
            else if (gc.sessionDataBig.useCustomLevelChunks)
            {
                string myString = "Cpk^";
                if (gc.sessionDataBig.useOnlyChunkPackChunks)
                {
                    myString += "Y^";
                }
                else
                {
                    myString += "N^";
                }

                for (int i = 0; i < gc.loadLevel.chunkPacks.Count; i++)
                {
                    ChunkPackData myChunkPackData = gc.loadLevel.chunkPacks[i];
                    if (i != 0)
                    {
                        myString += "^";
                    }
                    myString += myChunkPackData.chunkPackName + "^" + myChunkPackData.versionNum;
                }
                SetLobbyData("customContent", myString);
            }
        }
        // This is the value JoinMatchSteam parses back into a NetworkID.
        SetLobbyData("matchID", currentCreatedMatchInfo.networkId + "");
    }



    public void SetDRunningTest()
    {
        StartCoroutine(SetDRunningTest2());
    }
    private IEnumerator SetDRunningTest2()
    {
        while (gc.didSetD)
        {
            yield return null;
        }
        yield return null;
    }

    /// <summary>
    /// Keeps only matches whose name contains at least one '^', meaning Split gives two or more
    /// parts: "a^b" stays and "ab" is dropped. Removal happens after the scan so the list isn't
    /// changed while it is being iterated, and the caller's list is edited in place before going to
    /// the menu.
    /// </summary>
    public void OnMatchList(bool success, string extendedInfo, List<MatchInfoSnapshot> matches)
    {
        base.OnMatchList(success, extendedInfo, matches);

        if (success)
        {
            List<MatchInfoSnapshot> snapshotsToRemove = new List<MatchInfoSnapshot>();
            for (int i = 0; i < matches.Count; i++)
            {
                if (matches[i].name.Split('^').Length < 2)
                {
                    snapshotsToRemove.Add(matches[i]);
                }
            }
            for (int i = 0; i < snapshotsToRemove.Count; i++)
            {
                matches.Remove(snapshotsToRemove[i]);
            }
            gc.menuGUI.ListMatches(matches);
        }
        else if (!success)
        {
            Debug.LogError("List match failed: " + extendedInfo);
            gc.menuGUI.ListMatchesFailed(extendedInfo);
        }
    }

    /// <summary>
    /// Starts a fresh browser list. Both lists are cleared, then each returned lobby ID is stored
    /// in order and its data requested; a lobby appears only once OnGetLobbyInfo receives that
    /// data. Zero results show the localised no-games message.
    /// </summary>
    private void OnGetLobbiesList(LobbyMatchList_t result)
    {
        matchesSteam.Clear();
        lobbyIDS.Clear();

        Debug.Log("Listing Matches (Steam)...");
        Debug.Log("Found " + result.m_nLobbiesMatching + " lobbies!");


        if (result.m_nLobbiesMatching == 0)
        {
            gc.menuGUI.gameBrowserMessage.text = gc.nameDB.GetName("NoGamesFound", "Interface");
        }
        else
        {
            gc.menuGUI.gameBrowserMessage.text = "";
            for (int i = 0; i < (int)result.m_nLobbiesMatching; i++)
            {
                ulong tempLobby = gc.steamGog.GetLobbyByIndex(i);
                lobbyIDS.Add(tempLobby);
                gc.steamGog.RequestLobbyData(tempLobby);
            }
        }
    }

    /// <summary>
    /// Gog counterpart of OnGetLobbiesList, taking the lobby count directly.
    /// </summary>
    public void OnGetLobbiesListGog(uint myCount)
    {
        matchesSteam.Clear();
        lobbyIDS.Clear();

        Debug.Log("Listing Matches (Steam)...");
        Debug.Log("Found " + myCount + " lobbies!");


        if (myCount == 0)
        {
            gc.menuGUI.gameBrowserMessage.text = gc.nameDB.GetName("NoGamesFound", "Interface");
        }
        else
        {
            gc.menuGUI.gameBrowserMessage.text = "";
            for (int i = 0; i < (int)myCount; i++)
            {
                ulong tempLobby = gc.steamGog.GetLobbyByIndex(i);
                lobbyIDS.Add(tempLobby);
                gc.steamGog.RequestLobbyData(tempLobby);
            }
        }
    }

    /// <summary>
    /// Adds a lobby to the browser when its data arrives, provided it was in the last list, isn't
    /// listed yet and has a non-empty version value. Its row is its index in matchesSteam, and
    /// repeated data updates for the same lobby are ignored.
    /// </summary>
    private void OnGetLobbyInfo(LobbyDataUpdate_t result)
    {
        for (int i = 0; i < lobbyIDS.Count; i++)
        {
            if (lobbyIDS[i] == result.m_ulSteamIDLobby)
            {
                if (!matchesSteam.Contains(lobbyIDS[i]))
                {
                    if (gc.steamGog.GetLobbyData(lobbyIDS[i], "version") != "")
                    {
                        matchesSteam.Add(lobbyIDS[i]);
                        gc.menuGUI.ListIndividualMatchSteam(lobbyIDS[i], matchesSteam.Count - 1);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Gog counterpart of OnGetLobbyInfo, with the same rules.
    /// </summary>
    public void OnGetLobbyInfoGog(ulong id)
    {
        for (int i = 0; i < lobbyIDS.Count; i++)
        {
            if (lobbyIDS[i] == id)
            {
                if (!matchesSteam.Contains(lobbyIDS[i]))
                {
                    if (gc.steamGog.GetLobbyData(lobbyIDS[i], "version") != "")
                    {
                        matchesSteam.Add(lobbyIDS[i]);
                        gc.menuGUI.ListIndividualMatchSteam(lobbyIDS[i], matchesSteam.Count - 1);
                    }
                }
            }
        }
    }


    /// <summary>
    /// Base handling runs on the NAT, console or UNet-matchmaking path. A success is ignored when
    /// this manager has already created a match. On the remaining path, the access token is set, a
    /// connect check is started on menuGUI and tracked here, and StartClient connects with the
    /// match info.
    /// </summary>
    public void OnMatchJoined(bool success, string extendedInfo, MatchInfo myMatchInfo)
    {
        if(nmB.usingNATTraversal || gc.consoleVersion || gc.usingUNetMatchmaking)
        {
            base.OnMatchJoined(success, extendedInfo, myMatchInfo);
        }
        if (success)
        {
            Debug.Log("Join match succeeded");
            if (nmB.matchCreated)
            {
                Debug.LogWarning("Match already set up, aborting...");
                return;
            }
            if (!nmB.usingNATTraversal && !gc.consoleVersion)
            {
                Utility.SetAccessTokenForNetwork(myMatchInfo.networkId, myMatchInfo.accessToken);
                NetworkClient myClient = new NetworkClient();
                myClient.RegisterHandler(MsgType.Connect, OnConnected);
                gc.menuGUI.checkForInternetConnectCoroutine = gc.menuGUI.StartCoroutine(gc.menuGUI.CheckForInternetConnect());
                myCoroutineList.Add(gc.menuGUI.checkForInternetConnectCoroutine);
                myCoroutineNames.Add("CheckForInternetConnect");
                StartClient(myMatchInfo);
            }
        }
        else
        {
            Debug.LogError("Join match failed " + extendedInfo);
            gc.menuGUI.JoinMatchFailed(extendedInfo);
        }
    }


    /// <summary>
    /// Records the lobby ID whether or not the enter response is success; only the log message
    /// differs.
    /// </summary>
    private void OnLobbyEntered(LobbyEnter_t result)
    {
        current_lobbyID = result.m_ulSteamIDLobby;
        nmB.myLobby = result.m_ulSteamIDLobby;

        if (result.m_EChatRoomEnterResponse == (uint)EChatRoomEnterResponse.k_EChatRoomEnterResponseSuccess)
        {
            Debug.Log("Lobby joined!");
        }
        else
        {
            Debug.Log("Failed to join lobby.");
        }
    }

    public void OnLobbyEnteredGog(ulong id)
    {
        current_lobbyID = id;
        nmB.myLobby = id;
    }

    /// <summary>
    /// Base handling runs only on the NAT or console path; the result is only logged.
    /// </summary>
    public void OnDestroyMatch(bool success, string extendedInfo)
    {
        if(nmB.usingNATTraversal || gc.consoleVersion)
        {
            base.OnDestroyMatch(success, extendedInfo);
        }
        if (success)
        {
            Debug.Log("Destroy match succeeded");
        }
        else
        {
            Debug.LogError("Destroy match failed " + extendedInfo);
        }
    }

    public void OnConnected(NetworkMessage msg)
    {
        Debug.Log("Connected!");
    }
    

    public void DisconnectEveryone()
    {
    }


    /// <summary>
    /// Parallel lists: index i of replacedDisconnects is swapped for index i of
    /// replacementConnections in WaitUntilLoadComplete, which removes both entries together.
    /// </summary>
    private List<NetworkConnection> replacedDisconnects = new List<NetworkConnection>();
    private List<NetworkConnection> replacementConnections = new List<NetworkConnection>();
    private List<MatchInfoSnapshot> matchList = new List<MatchInfoSnapshot>();
    /// <summary>
    /// Lobby IDs shown in the browser, in display order. An ID's index here is the row passed to
    /// ListIndividualMatchSteam.
    /// </summary>
    private List<ulong> matchesSteam = new List<ulong>();
}
