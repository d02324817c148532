// Stand-in for Unity's UNET ClientScene: the client's view of the networked world (objects by netId, local players,
// its ready connection). On the host these are the same objects the server spawned.
using System.Collections.Generic;
using UnityEngine.Networking.NetworkSystem;

namespace UnityEngine.Networking
{
	public static partial class ClientScene
	{
		static readonly List<PlayerController> s_LocalPlayers = new List<PlayerController>();
		static readonly Dictionary<NetworkInstanceId, NetworkIdentity> s_Objects = new Dictionary<NetworkInstanceId, NetworkIdentity>();
		static bool s_IsReady;
		static NetworkConnection s_ReadyConnection;

		public static List<PlayerController> localPlayers
		{
			get { return s_LocalPlayers; }
		}

		public static bool ready
		{
			get { return s_IsReady; }
		}

		/// <summary>The connection this client became ready on (the one it sends commands on).</summary>
		public static NetworkConnection readyConnection
		{
			get { return s_ReadyConnection; }
		}

		internal static Dictionary<NetworkInstanceId, NetworkIdentity> objects
		{
			get { return s_Objects; }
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

		/// <summary>Tells the server this client is ready for objects, on conn; only one connection can be the ready one.</summary>
		public static bool Ready(NetworkConnection conn)
		{
			if (s_IsReady)
			{
				Debug.LogError("A connection has already been set as ready. There can only be one.");
				return false;
			}
			if (conn == null)
			{
				Debug.LogError("Ready() called with invalid connection object: conn=null");
				return false;
			}
			s_IsReady = true;
			s_ReadyConnection = conn;
			conn.isReady = true;
			conn.Send(MsgType.Ready, new ReadyMessage());
			return true;
		}

		/// <summary>Asks the server for a player object for playerControllerId on the ready connection.</summary>
		public static bool AddPlayer(short playerControllerId)
		{
			if (s_ReadyConnection == null)
			{
				Debug.LogError("Must call AddPlayer() with a connection the first time to become ready.");
				return false;
			}
			foreach (PlayerController player in s_LocalPlayers)
			{
				if (player.playerControllerId == playerControllerId && player.gameObject != null)
				{
					Debug.LogError("ClientScene::AddPlayer: playerControllerId of " + playerControllerId + " already in use.");
					return false;
				}
			}
			AddPlayerMessage msg = new AddPlayerMessage();
			msg.playerControllerId = playerControllerId;
			return s_ReadyConnection.Send(MsgType.AddPlayer, msg);
		}

		/// <summary>The server made identity this client's player for playerController.</summary>
		internal static void AddLocalPlayer(PlayerController playerController, NetworkIdentity identity)
		{
			s_LocalPlayers.RemoveAll(p => p.playerControllerId == playerController.playerControllerId);
			s_LocalPlayers.Add(playerController);
			identity.SetLocalPlayer(s_ReadyConnection, playerController.playerControllerId);
		}

		/// <summary>Destroys every object this client knows of and forgets them; objects that were already in the scene stay.</summary>
		public static void DestroyAllClientObjects()
		{
			foreach (NetworkIdentity identity in new List<NetworkIdentity>(s_Objects.Values))
			{
				if (identity != null)
				{
					identity.ClearClientState();
					if (!identity.isSceneObject)
					{
						Object.Destroy(identity.gameObject);
					}
				}
			}
			s_Objects.Clear();
		}

		/// <summary>A ClientRpc or TargetRpc from the server: the object it names runs the handler registered for the hash.</summary>
		internal static void OnRPCMessage(NetworkMessage netMsg)
		{
			int cmdHash = (int)netMsg.reader.ReadPackedUInt32();
			NetworkInstanceId netId = netMsg.reader.ReadNetworkId();
			NetworkIdentity identity;
			if (!s_Objects.TryGetValue(netId, out identity) || identity == null)
			{
				Debug.LogWarning("Did not find target for RPC message for " + netId);
				return;
			}
			identity.HandleRPC(cmdHash, netMsg.reader);
		}

		internal static void OnNotReadyMessage(NetworkMessage netMsg)
		{
			SetNotReady();
		}

		/// <summary>The server set this client not ready (a scene change is coming).</summary>
		internal static void SetNotReady()
		{
			s_IsReady = false;
		}

		internal static void HandleClientDisconnect(NetworkConnection conn)
		{
			if (s_ReadyConnection == conn && s_IsReady)
			{
				s_IsReady = false;
				s_ReadyConnection = null;
			}
		}

		/// <summary>Every client is gone: no ready connection, no local players, no objects.</summary>
		internal static void Shutdown()
		{
			foreach (NetworkIdentity identity in s_Objects.Values)
			{
				if (identity != null)
				{
					identity.ClearClientState();
				}
			}
			s_Objects.Clear();
			s_LocalPlayers.Clear();
			s_ReadyConnection = null;
			s_IsReady = false;
		}
	}
}
