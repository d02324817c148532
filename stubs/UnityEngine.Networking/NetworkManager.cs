// Stand-in for Unity's UNET NetworkManager (and NetworkManagerHUD): starts and stops the host (server + the
// host's own client) or a client, changes the networked scene, drives the matchmaker, and calls the virtual
// callbacks the game's manager overrides. Host-only: a client started here connects to nobody.
using System;
using System.Collections.Generic;
using UnityEngine.Networking.Match;
using UnityEngine.Networking.NetworkSystem;
using UnityEngine.Networking.Types;
using UnityEngine.SceneManagement;

namespace UnityEngine.Networking
{
	public partial class NetworkManager : MonoBehaviour
	{
		public static NetworkManager singleton;

		/// <summary>The scene the server last changed to.</summary>
		public static string networkSceneName = "";

		static AsyncOperation s_LoadingSceneAsync;

		public int networkPort = 7777;
		public string networkAddress = "localhost";
		public bool dontDestroyOnLoad = true;
		public GameObject playerPrefab;
		public bool autoCreatePlayer = true;
		public string matchHost = "";
		public int matchPort = 443;
		public NetworkMatch matchMaker;
		public MatchInfo matchInfo;
		public List<MatchInfoSnapshot> matches;
		public NetworkClient client;
		public bool isNetworkActive;

		ConnectionConfig m_ConnectionConfig;

		public ConnectionConfig connectionConfig
		{
			get
			{
				if (m_ConnectionConfig == null)
				{
					m_ConnectionConfig = new ConnectionConfig();
				}
				return m_ConnectionConfig;
			}
		}

		void Awake()
		{
			InitializeSingleton();
		}

		void InitializeSingleton()
		{
			if (singleton != null && singleton == this)
			{
				return;
			}
			if (dontDestroyOnLoad)
			{
				if (singleton != null)
				{
					Debug.Log("Multiple NetworkManagers detected in the scene. Only one NetworkManager can exist at a time. The duplicate NetworkManager will not be used.");
					Destroy(gameObject);
					return;
				}
				DontDestroyOnLoad(gameObject);
			}
			singleton = this;
		}

		/// <summary>Once a frame (NetworkLoop): when the scene change has loaded, the singleton runs the scene callbacks.</summary>
		internal static void UpdateScene()
		{
			if (s_LoadingSceneAsync != null && s_LoadingSceneAsync.isDone)
			{
				s_LoadingSceneAsync = null;
				if (singleton != null)
				{
					singleton.FinishLoadScene();
				}
			}
		}

		internal static void ForgetAll()
		{
			singleton = null;
			networkSceneName = "";
			s_LoadingSceneAsync = null;
		}

		/// <summary>Starts a server and the host's own client connected to it in this process.</summary>
		public virtual NetworkClient StartHost()
		{
			return StartHostInternal(null);
		}

		/// <summary>Starts the host for a match the matchmaker created.</summary>
		public virtual NetworkClient StartHost(MatchInfo info)
		{
			return StartHostInternal(info);
		}

		NetworkClient StartHostInternal(MatchInfo info)
		{
			OnStartHost();
			if (!StartServerInternal(info))
			{
				return null;
			}
			NetworkClient localClient = ConnectLocalClient();
			OnStartClient(localClient);
			return localClient;
		}

		bool StartServerInternal(MatchInfo info)
		{
			InitializeSingleton();
			matchInfo = info;
			bool listening = info != null ? NetworkServer.Listen(info, networkPort) : NetworkServer.Listen(networkPort);
			if (!listening)
			{
				Debug.LogError("StartServer listen failed.");
				return false;
			}
			RegisterServerMessages();
			isNetworkActive = true;
			OnStartServer();
			NetworkServer.SpawnObjects();
			return true;
		}

		NetworkClient ConnectLocalClient()
		{
			client = new NetworkClient();
			RegisterClientMessages(client);
			client.ConnectLocalServer();
			return client;
		}

		/// <summary>Starts a client for networkAddress:networkPort. No remote peer exists here: the connect fails after its timeout.</summary>
		public NetworkClient StartClient()
		{
			return StartClientInternal(null);
		}

		/// <summary>Starts a client for the host of a joined match; that host is never in this process.</summary>
		public NetworkClient StartClient(MatchInfo info)
		{
			return StartClientInternal(info);
		}

		NetworkClient StartClientInternal(MatchInfo info)
		{
			InitializeSingleton();
			matchInfo = info;
			isNetworkActive = true;
			client = new NetworkClient();
			RegisterClientMessages(client);
			if (info != null)
			{
				client.Connect(info);
			}
			else
			{
				client.Connect(networkAddress, networkPort);
			}
			OnStartClient(client);
			return client;
		}

		public void StopHost()
		{
			OnStopHost();
			StopServer();
			StopClient();
		}

		public void StopServer()
		{
			if (!NetworkServer.active)
			{
				return;
			}
			OnStopServer();
			isNetworkActive = false;
			NetworkServer.Shutdown();
			StopMatchMaker();
		}

		public void StopClient()
		{
			OnStopClient();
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

		/// <summary>Loads newSceneName for everyone: clients are set not ready first; the scene callbacks run once it has loaded.</summary>
		public virtual void ServerChangeScene(string newSceneName)
		{
			if (string.IsNullOrEmpty(newSceneName))
			{
				Debug.LogError("ServerChangeScene empty scene name");
				return;
			}
			NetworkServer.SetAllClientsNotReady();
			networkSceneName = newSceneName;
			s_LoadingSceneAsync = SceneManager.LoadSceneAsync(newSceneName);
		}

		void FinishLoadScene()
		{
			if (NetworkServer.active)
			{
				NetworkServer.SpawnObjects();
				OnServerSceneChanged(networkSceneName);
			}
			if (IsClientConnected())
			{
				OnClientSceneChanged(client.connection);
			}
		}

		public bool IsClientConnected()
		{
			return client != null && client.isConnected;
		}

		/// <summary>Points the matchmaker at another service address (kept only; no service is contacted).</summary>
		public void SetMatchHost(string newHost, int port, bool https)
		{
			if (matchMaker == null)
			{
				matchMaker = gameObject.AddComponent<NetworkMatch>();
			}
			matchHost = newHost;
			matchPort = port;
			matchMaker.baseUri = new Uri((https ? "https://" : "http://") + newHost + ":" + port);
		}

		/// <summary>Leaves the current match (a host leaving ends it) and drops the matchmaker.</summary>
		public void StopMatchMaker()
		{
			if (matchMaker != null && matchInfo != null && matchInfo.networkId != NetworkID.Invalid && matchInfo.nodeId != NodeID.Invalid)
			{
				NetworkMatch.DropConnection(matchInfo.networkId, matchInfo.nodeId, matchInfo.domain);
			}
			if (matchMaker != null)
			{
				Destroy(matchMaker);
				matchMaker = null;
			}
			matchInfo = null;
			matches = null;
		}

		void RegisterServerMessages()
		{
			NetworkServer.RegisterHandler(MsgType.Connect, netMsg => OnServerConnect(netMsg.conn));
			NetworkServer.RegisterHandler(MsgType.Disconnect, netMsg => OnServerDisconnect(netMsg.conn));
			NetworkServer.RegisterHandler(MsgType.Ready, netMsg => OnServerReady(netMsg.conn));
			NetworkServer.RegisterHandler(MsgType.AddPlayer, OnServerAddPlayerMessage);
		}

		void OnServerAddPlayerMessage(NetworkMessage netMsg)
		{
			AddPlayerMessage msg = netMsg.ReadMessage<AddPlayerMessage>();
			OnServerAddPlayer(netMsg.conn, msg.playerControllerId);
		}

		void RegisterClientMessages(NetworkClient client)
		{
			client.RegisterHandler(MsgType.Connect, netMsg => OnClientConnect(netMsg.conn));
			client.RegisterHandler(MsgType.Disconnect, netMsg => OnClientDisconnect(netMsg.conn));
			client.RegisterHandler(MsgType.NotReady, OnClientNotReadyMessage);
		}

		void OnClientNotReadyMessage(NetworkMessage netMsg)
		{
			ClientScene.SetNotReady();
			OnClientNotReady(netMsg.conn);
		}

		// ----- server callbacks -----

		public virtual void OnServerConnect(NetworkConnection conn)
		{
		}

		/// <summary>A client left: its player objects are destroyed.</summary>
		public virtual void OnServerDisconnect(NetworkConnection conn)
		{
			NetworkServer.DestroyPlayersForConnection(conn);
		}

		public virtual void OnServerReady(NetworkConnection conn)
		{
			NetworkServer.SetClientReady(conn);
		}

		/// <summary>A client asked for a player: one is made from playerPrefab and given to its connection.</summary>
		public virtual void OnServerAddPlayer(NetworkConnection conn, short playerControllerId)
		{
			if (playerPrefab == null)
			{
				Debug.LogError("The PlayerPrefab is empty on the NetworkManager. Please setup a PlayerPrefab object.");
				return;
			}
			if (playerPrefab.GetComponent<NetworkIdentity>() == null)
			{
				Debug.LogError("The PlayerPrefab does not have a NetworkIdentity. Please add a NetworkIdentity to the player prefab.");
				return;
			}
			GameObject player = Instantiate(playerPrefab, Vector3.zero, Quaternion.identity);
			NetworkServer.AddPlayerForConnection(conn, player, playerControllerId);
		}

		public virtual void OnServerSceneChanged(string sceneName)
		{
		}

		// ----- client callbacks -----

		/// <summary>Connected: the client becomes ready and asks for its player.</summary>
		public virtual void OnClientConnect(NetworkConnection conn)
		{
			ClientScene.Ready(conn);
			if (autoCreatePlayer)
			{
				ClientScene.AddPlayer(0);
			}
		}

		public virtual void OnClientDisconnect(NetworkConnection conn)
		{
			StopClient();
		}

		public virtual void OnClientNotReady(NetworkConnection conn)
		{
		}

		/// <summary>The networked scene has loaded: the client becomes ready again and asks for a player if it has none.</summary>
		public virtual void OnClientSceneChanged(NetworkConnection conn)
		{
			ClientScene.Ready(conn);
			if (!autoCreatePlayer)
			{
				return;
			}
			foreach (PlayerController player in ClientScene.localPlayers)
			{
				if (player.gameObject != null)
				{
					return;
				}
			}
			ClientScene.AddPlayer(0);
		}

		// ----- start/stop callbacks -----

		public virtual void OnStartHost()
		{
		}

		public virtual void OnStartServer()
		{
		}

		public virtual void OnStartClient(NetworkClient client)
		{
		}

		public virtual void OnStopHost()
		{
		}

		public virtual void OnStopServer()
		{
		}

		public virtual void OnStopClient()
		{
		}

		// ----- matchmaker callbacks -----

		/// <summary>The match exists: this process hosts it.</summary>
		public virtual void OnMatchCreate(bool success, string extendedInfo, MatchInfo matchInfo)
		{
			if (success)
			{
				Utility.SetAccessTokenForNetwork(matchInfo.networkId, matchInfo.accessToken);
				StartHost(matchInfo);
			}
			else
			{
				Debug.LogError("Create Failed:" + extendedInfo);
			}
		}

		public virtual void OnMatchList(bool success, string extendedInfo, List<MatchInfoSnapshot> matchList)
		{
			matches = matchList;
		}

		/// <summary>Joined: a client starts for the match's host.</summary>
		public virtual void OnMatchJoined(bool success, string extendedInfo, MatchInfo matchInfo)
		{
			if (success)
			{
				Utility.SetAccessTokenForNetwork(matchInfo.networkId, matchInfo.accessToken);
				StartClient(matchInfo);
			}
			else
			{
				Debug.LogError("Join Failed:" + extendedInfo);
			}
		}

		public virtual void OnDestroyMatch(bool success, string extendedInfo)
		{
			if (!success)
			{
				Debug.LogError("Destroy match failed: " + extendedInfo);
			}
		}
	}

	/// <summary>UNET's on-screen host/join buttons; there is no screen, so it only keeps whether it would show.</summary>
	public partial class NetworkManagerHUD : MonoBehaviour
	{
		public bool showGUI = true;
	}
}
