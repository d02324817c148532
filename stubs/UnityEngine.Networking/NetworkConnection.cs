// Stand-in for Unity's UNET NetworkConnection, its two in-process ends (ULocalConnectionToClient on the server,
// ULocalConnectionToServer on the host's client) and PlayerController. Host-only: the only live connection is the
// host's own, whose two ends hand each message straight to the other side's handlers.
using System.Collections.Generic;

namespace UnityEngine.Networking
{
	public partial class NetworkConnection
	{
		/// <summary>Transport host of the connection; -1 for the in-process (local) connection.</summary>
		public int hostId = -1;
		public int connectionId = -1;
		public bool isReady;
		public string address;

		/// <summary>Handlers of the side that receives on this connection (the server's or a client's).</summary>
		internal Dictionary<short, NetworkMessageDelegate> handlers = new Dictionary<short, NetworkMessageDelegate>();

		/// <summary>The player objects this connection owns, by playerControllerId.</summary>
		internal List<PlayerController> playerControllers = new List<PlayerController>();

		internal bool Send(short msgType, MessageBase msg)
		{
			NetworkWriter writer = new NetworkWriter();
			writer.StartMessage(msgType);
			msg.Serialize(writer);
			writer.FinishMessage();
			return SendWriter(writer, 0);
		}

		/// <summary>Sends a finished message. A connection with no peer behind it (no transport here) sends nothing.</summary>
		internal virtual bool SendWriter(NetworkWriter writer, int channelId)
		{
			Debug.LogError("NetworkConnection " + connectionId + " has no peer: message not sent");
			return false;
		}

		/// <summary>Takes a finished message (size, type, payload) off the wire and runs the handler for its type.</summary>
		internal void HandleBytes(byte[] bytes, int channelId)
		{
			NetworkReader header = new NetworkReader(bytes);
			int size = header.ReadUInt16();
			short msgType = header.ReadInt16();
			InvokeHandler(msgType, new NetworkReader(bytes, 4, size), channelId);
		}

		internal bool InvokeHandler(short msgType, NetworkReader reader, int channelId)
		{
			NetworkMessageDelegate handler;
			if (!handlers.TryGetValue(msgType, out handler))
			{
				Debug.LogError("Unknown message ID " + msgType + " connId:" + connectionId);
				return false;
			}
			NetworkMessage netMsg = new NetworkMessage();
			netMsg.msgType = msgType;
			netMsg.conn = this;
			netMsg.reader = reader;
			netMsg.channelId = channelId;
			handler(netMsg);
			return true;
		}

		internal void InvokeHandlerNoData(short msgType)
		{
			InvokeHandler(msgType, new NetworkReader(), 0);
		}

		/// <summary>The PlayerController for playerControllerId, if this connection has one with a live object.</summary>
		internal PlayerController GetPlayerController(short playerControllerId)
		{
			foreach (PlayerController player in playerControllers)
			{
				if (player.playerControllerId == playerControllerId && player.gameObject != null)
				{
					return player;
				}
			}
			return null;
		}

		internal void SetPlayerController(PlayerController player)
		{
			playerControllers.RemoveAll(p => p.playerControllerId == player.playerControllerId);
			playerControllers.Add(player);
		}

		/// <summary>Drops the connection: it is no longer ready, and stops being the client's ready connection.</summary>
		public virtual void Disconnect()
		{
			address = "";
			isReady = false;
			ClientScene.HandleClientDisconnect(this);
		}

		/// <summary>The game checks "channel count: 0" in this text; in-process connections have no transport channels.</summary>
		public override string ToString()
		{
			return "hostId: " + hostId + " connectionId: " + connectionId + " isReady: " + isReady + " channel count: 0";
		}
	}

	/// <summary>The server's end of the host's own client: what it sends runs the local client's handlers.</summary>
	public partial class ULocalConnectionToClient : NetworkConnection
	{
		internal NetworkClient localClient;

		internal ULocalConnectionToClient(NetworkClient client)
		{
			localClient = client;
			address = "localClient";
			connectionId = 0;
		}

		internal override bool SendWriter(NetworkWriter writer, int channelId)
		{
			if (localClient.connection == null)
			{
				return false;
			}
			localClient.connection.HandleBytes(writer.ToArray(), channelId);
			return true;
		}
	}

	/// <summary>The host's client's end of its connection: what it sends runs the server's handlers at once.</summary>
	public partial class ULocalConnectionToServer : NetworkConnection
	{
		internal ULocalConnectionToServer()
		{
			address = "localServer";
			connectionId = 0;
		}

		internal override bool SendWriter(NetworkWriter writer, int channelId)
		{
			if (NetworkServer.localConnection == null)
			{
				Debug.LogError("Local connection to server: the server is not running");
				return false;
			}
			NetworkServer.localConnection.HandleBytes(writer.ToArray(), channelId);
			return true;
		}
	}

	/// <summary>One player object of a connection.</summary>
	public partial class PlayerController
	{
		public short playerControllerId = -1;
		public GameObject gameObject;

		internal PlayerController(GameObject go, short playerControllerId)
		{
			gameObject = go;
			this.playerControllerId = playerControllerId;
		}
	}
}
