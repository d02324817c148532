// Stand-in for Unity's UNET NetworkServer: the server half of a host. Host-only: it listens for nobody, its one
// connection is the host's own client (in-process), spawning lists objects by netId, and commands arriving from
// the host's client run their registered handlers at once.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine.Networking.Match;
using UnityEngine.Networking.NetworkSystem;

namespace UnityEngine.Networking
{
	public static partial class NetworkServer
	{
		static bool s_Active;
		static readonly List<NetworkConnection> s_Connections = new List<NetworkConnection>();
		static readonly Dictionary<NetworkInstanceId, NetworkIdentity> s_Objects = new Dictionary<NetworkInstanceId, NetworkIdentity>();
		static readonly Dictionary<short, NetworkMessageDelegate> s_Handlers = new Dictionary<short, NetworkMessageDelegate>();
		static uint s_NextNetId = 1;
		static int s_ServerHostId = -1;

		/// <summary>The server's end of the host's own client, while that client is connected.</summary>
		internal static ULocalConnectionToClient localConnection;

		public static bool active
		{
			get { return s_Active; }
		}

		/// <summary>True while the host's own client is connected to this server.</summary>
		public static bool localClientActive
		{
			get { return localConnection != null; }
		}

		/// <summary>Connections by connectionId (the host's own client is 0).</summary>
		public static ReadOnlyCollection<NetworkConnection> connections
		{
			get { return s_Connections.AsReadOnly(); }
		}

		/// <summary>Transport host the server listens on: 0 while listening, -1 when stopped.</summary>
		public static int serverHostId
		{
			get { return s_ServerHostId; }
		}

		/// <summary>Every object this server has spawned, by netId.</summary>
		internal static Dictionary<NetworkInstanceId, NetworkIdentity> objects
		{
			get { return s_Objects; }
		}

		/// <summary>Starts the server. No socket is opened: host-only, only the host's own client ever joins.</summary>
		public static bool Listen(int serverPort)
		{
			s_Active = true;
			s_ServerHostId = 0;
			RegisterHandler(MsgType.Ready, OnClientReadyMessage);
			RegisterHandler(MsgType.Command, OnCommandMessage);
			return true;
		}

		/// <summary>Starts the server for a match made through the matchmaker.</summary>
		public static bool Listen(MatchInfo matchInfo, int listenPort)
		{
			return Listen(listenPort);
		}

		internal static void RegisterHandler(short msgType, NetworkMessageDelegate handler)
		{
			s_Handlers[msgType] = handler;
		}

		/// <summary>Stops the server: connections go, spawned objects stay in the scene but are no longer served.</summary>
		public static void Shutdown()
		{
			foreach (NetworkIdentity identity in s_Objects.Values)
			{
				if (identity != null)
				{
					identity.ClearServerState();
				}
			}
			s_Objects.Clear();
			s_Connections.Clear();
			localConnection = null;
			s_Handlers.Clear();
			s_ServerHostId = -1;
			s_Active = false;
		}

		internal static void ResetIds()
		{
			s_NextNetId = 1;
		}

		/// <summary>Connects the host's own client: its connection becomes connectionId 0 and the server's Connect handler runs.</summary>
		internal static ULocalConnectionToClient AddLocalClient(NetworkClient localClient)
		{
			localConnection = new ULocalConnectionToClient(localClient);
			localConnection.handlers = s_Handlers;
			if (s_Connections.Count == 0)
			{
				s_Connections.Add(localConnection);
			}
			else
			{
				s_Connections[0] = localConnection;
			}
			if (s_Handlers.ContainsKey(MsgType.Connect))
			{
				localConnection.InvokeHandlerNoData(MsgType.Connect);
			}
			return localConnection;
		}

		/// <summary>The host's own client disconnected.</summary>
		internal static void RemoveLocalClient()
		{
			if (localConnection == null)
			{
				return;
			}
			s_Connections.Remove(localConnection);
			localConnection = null;
		}

		public static GameObject FindLocalObject(NetworkInstanceId netId)
		{
			NetworkIdentity identity;
			if (s_Objects.TryGetValue(netId, out identity) && identity != null)
			{
				return identity.gameObject;
			}
			return null;
		}

		internal static void RemoveObject(NetworkIdentity identity)
		{
			NetworkIdentity listed;
			if (s_Objects.TryGetValue(identity.netId, out listed) && ReferenceEquals(listed, identity))
			{
				s_Objects.Remove(identity.netId);
			}
		}

		/// <summary>Spawns obj on the server: it gets the next netId and OnStartServer; the host's ready client learns of it too.</summary>
		public static void Spawn(GameObject obj)
		{
			SpawnObject(obj);
		}

		public static void Spawn(GameObject obj, NetworkHash128 assetId)
		{
			NetworkIdentity identity = obj != null ? obj.GetComponent<NetworkIdentity>() : null;
			if (identity != null)
			{
				identity.SetAssetId(assetId);
			}
			SpawnObject(obj);
		}

		static NetworkIdentity SpawnObject(GameObject obj)
		{
			if (!s_Active)
			{
				Debug.LogError("SpawnObject for " + obj + ", NetworkServer is not active. Cannot spawn objects without an active server.");
				return null;
			}
			NetworkIdentity identity = obj != null ? obj.GetComponent<NetworkIdentity>() : null;
			if (identity == null)
			{
				Debug.LogError("SpawnObject " + obj + " has no NetworkIdentity. Please add a NetworkIdentity to " + obj);
				return null;
			}
			if (identity.IsSpawnedOnServer())
			{
				// Spawned before (a pooled object brought back): it keeps its id.
				return identity;
			}
			identity.StartOnServer(new NetworkInstanceId(s_NextNetId++));
			if (localConnection != null && localConnection.isReady)
			{
				identity.StartOnClient();
			}
			return identity;
		}

		/// <summary>Spawns the objects already in the scene that carry a NetworkIdentity and were not spawned yet.</summary>
		internal static void SpawnObjects()
		{
			foreach (NetworkIdentity identity in Object.FindObjectsOfType<NetworkIdentity>())
			{
				if (!identity.IsSpawnedOnServer())
				{
					identity.isSceneObject = true;
					SpawnObject(identity.gameObject);
				}
			}
		}

		/// <summary>
		/// Gives player to conn as its player object for playerControllerId and spawns it. For the host's own
		/// connection the object becomes the local player at once (OnStartLocalPlayer runs).
		/// </summary>
		public static bool AddPlayerForConnection(NetworkConnection conn, GameObject player, short playerControllerId)
		{
			NetworkIdentity identity = player != null ? player.GetComponent<NetworkIdentity>() : null;
			if (identity == null)
			{
				Debug.LogError("AddPlayer: playerGameObject has no NetworkIdentity. Please add a NetworkIdentity to " + player);
				return false;
			}
			PlayerController existing = conn.GetPlayerController(playerControllerId);
			if (existing != null)
			{
				Debug.LogError("AddPlayer: player object already exists for playerControllerId of " + playerControllerId);
				return false;
			}
			PlayerController playerController = new PlayerController(player, playerControllerId);
			conn.SetPlayerController(playerController);
			SetClientReady(conn);
			SpawnObject(player);
			identity.SetConnectionToClient(conn, playerControllerId);
			if (conn == localConnection)
			{
				if (!identity.isClient)
				{
					identity.StartOnClient();
				}
				ClientScene.AddLocalPlayer(playerController, identity);
			}
			return true;
		}

		/// <summary>The server's default handling of a client's Ready message.</summary>
		static void OnClientReadyMessage(NetworkMessage netMsg)
		{
			SetClientReady(netMsg.conn);
		}

		/// <summary>conn is ready for objects: the host's own client now knows every object spawned so far.</summary>
		internal static void SetClientReady(NetworkConnection conn)
		{
			if (conn.isReady)
			{
				return;
			}
			conn.isReady = true;
			if (conn == localConnection)
			{
				foreach (NetworkIdentity identity in new List<NetworkIdentity>(s_Objects.Values))
				{
					if (identity != null && !identity.isClient)
					{
						identity.StartOnClient();
					}
				}
			}
		}

		/// <summary>Every client stops being ready (as before a scene change) and is told so.</summary>
		public static void SetAllClientsNotReady()
		{
			foreach (NetworkConnection conn in new List<NetworkConnection>(s_Connections))
			{
				if (conn != null && conn.isReady)
				{
					conn.isReady = false;
					conn.Send(MsgType.NotReady, new NotReadyMessage());
				}
			}
		}

		/// <summary>Sends a finished message to every ready connection (the host's own client, if ready).</summary>
		internal static void SendWriterToReady(NetworkWriter writer, int channelId)
		{
			foreach (NetworkConnection conn in new List<NetworkConnection>(s_Connections))
			{
				if (conn != null && conn.isReady)
				{
					conn.SendWriter(writer, channelId);
				}
			}
		}

		/// <summary>A command from a client: the object it names runs the handler registered for the hash, if that client owns it.</summary>
		static void OnCommandMessage(NetworkMessage netMsg)
		{
			int cmdHash = (int)netMsg.reader.ReadPackedUInt32();
			NetworkInstanceId netId = netMsg.reader.ReadNetworkId();
			NetworkIdentity identity;
			if (!s_Objects.TryGetValue(netId, out identity) || identity == null)
			{
				Debug.LogWarning("Instance not found when handling Command message [netId=" + netId + "]");
				return;
			}
			bool ownedBySender = identity.connectionToClient == netMsg.conn;
			foreach (PlayerController player in netMsg.conn.playerControllers)
			{
				if (player.gameObject != null && player.gameObject == identity.gameObject)
				{
					ownedBySender = true;
				}
			}
			if (!ownedBySender)
			{
				Debug.LogWarning("Command for object without authority [netId=" + netId + "]");
				return;
			}
			identity.HandleCommand(cmdHash, netMsg.reader);
		}

		/// <summary>Destroys the player objects of conn (the server's default answer to a disconnect).</summary>
		internal static void DestroyPlayersForConnection(NetworkConnection conn)
		{
			foreach (PlayerController player in conn.playerControllers)
			{
				if (player.gameObject != null)
				{
					Object.Destroy(player.gameObject);
				}
			}
			conn.playerControllers.Clear();
		}
	}
}
