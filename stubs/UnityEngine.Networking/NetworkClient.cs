// Stand-in for Unity's UNET NetworkClient: the client half. Host-only: the host's own client connects in-process to
// the local server; a connect to any remote address or match finds no peer and fails after the connect timeout,
// raising Disconnect like a timed-out UNET connect.
using System.Collections.Generic;
using UnityEngine.Networking.Match;

namespace UnityEngine.Networking
{
	public partial class NetworkClient
	{
		/// <summary>How long a connect to a remote peer is tried before it fails (UNET's default 2 s x 10 attempts).</summary>
		const float k_ConnectTimeoutSeconds = 20f;

		static readonly List<NetworkClient> s_Clients = new List<NetworkClient>();
		static bool s_IsActive;

		readonly Dictionary<short, NetworkMessageDelegate> m_Handlers = new Dictionary<short, NetworkMessageDelegate>();
		NetworkConnection m_Connection;
		bool m_Connected;
		bool m_LocalConnectPending;
		float m_RemoteConnectDeadline = -1f;

		public static List<NetworkClient> allClients
		{
			get { return s_Clients; }
		}

		/// <summary>True from the first client made until every client has shut down.</summary>
		public static bool active
		{
			get { return s_IsActive; }
		}

		public NetworkConnection connection
		{
			get { return m_Connection; }
		}

		public bool isConnected
		{
			get { return m_Connected; }
		}

		public NetworkClient()
		{
			s_Clients.Add(this);
			s_IsActive = true;
			RegisterHandler(MsgType.Rpc, ClientScene.OnRPCMessage);
			RegisterHandler(MsgType.NotReady, ClientScene.OnNotReadyMessage);
		}

		public void RegisterHandler(short msgType, NetworkMessageDelegate handler)
		{
			m_Handlers[msgType] = handler;
		}

		/// <summary>Connects to a server at an address. There is no remote peer here: the attempt fails after the timeout.</summary>
		public void Connect(string serverIp, int serverPort)
		{
			StartRemoteConnect(serverIp + ":" + serverPort);
		}

		/// <summary>Connects to the host of a match. That host is never in this process: the attempt fails after the timeout.</summary>
		public void Connect(MatchInfo matchInfo)
		{
			StartRemoteConnect("match " + matchInfo.networkId);
		}

		void StartRemoteConnect(string address)
		{
			m_Connection = new NetworkConnection();
			m_Connection.hostId = 0;
			m_Connection.connectionId = 1;
			m_Connection.address = address;
			m_Connection.handlers = m_Handlers;
			m_Connected = false;
			m_RemoteConnectDeadline = Time.realtimeSinceStartup + k_ConnectTimeoutSeconds;
		}

		/// <summary>Connects this client to the server in this process; its Connect handler runs on the next update.</summary>
		internal void ConnectLocalServer()
		{
			ULocalConnectionToServer toServer = new ULocalConnectionToServer();
			toServer.handlers = m_Handlers;
			m_Connection = toServer;
			m_Connected = true;
			NetworkServer.AddLocalClient(this);
			m_LocalConnectPending = true;
		}

		/// <summary>Runs once a frame: delivers the local Connect event, or fails a remote connect that timed out.</summary>
		internal void Update()
		{
			if (m_LocalConnectPending)
			{
				m_LocalConnectPending = false;
				if (m_Connected && m_Handlers.ContainsKey(MsgType.Connect))
				{
					m_Connection.InvokeHandlerNoData(MsgType.Connect);
				}
			}
			if (m_RemoteConnectDeadline >= 0f && Time.realtimeSinceStartup >= m_RemoteConnectDeadline)
			{
				m_RemoteConnectDeadline = -1f;
				Debug.LogError("Client disconnected with error: Timeout (" + m_Connection.address + ")");
				if (m_Handlers.ContainsKey(MsgType.Disconnect))
				{
					m_Connection.InvokeHandlerNoData(MsgType.Disconnect);
				}
			}
		}

		internal static void UpdateClients()
		{
			foreach (NetworkClient client in new List<NetworkClient>(s_Clients))
			{
				client.Update();
			}
		}

		/// <summary>Round-trip time in ms. The host's own connection has no transport delay; an unconnected client has none.</summary>
		public int GetRTT()
		{
			return 0;
		}

		/// <summary>Leaves the server: a pending connect attempt stops, the host's own connection is removed from the server.</summary>
		public void Disconnect()
		{
			m_RemoteConnectDeadline = -1f;
			m_LocalConnectPending = false;
			if (m_Connection == null)
			{
				return;
			}
			if (m_Connection is ULocalConnectionToServer)
			{
				NetworkServer.RemoveLocalClient();
			}
			m_Connected = false;
			m_Connection.Disconnect();
		}

		/// <summary>Drops this client; NetworkClient.active turns false when none is left.</summary>
		public void Shutdown()
		{
			m_RemoteConnectDeadline = -1f;
			m_LocalConnectPending = false;
			m_Connected = false;
			s_Clients.Remove(this);
			if (s_Clients.Count == 0)
			{
				s_IsActive = false;
			}
		}

		public static void ShutdownAll()
		{
			while (s_Clients.Count > 0)
			{
				s_Clients[0].Shutdown();
			}
			s_IsActive = false;
			ClientScene.Shutdown();
		}
	}
}
