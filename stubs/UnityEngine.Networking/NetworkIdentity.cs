// Stand-in for Unity's UNET NetworkIdentity: the component that gives a GameObject its network id once the server
// spawns it, and records whether this process is its server, its client, its owner (local player) or authority.
namespace UnityEngine.Networking
{
	public sealed partial class NetworkIdentity : MonoBehaviour
	{
		NetworkInstanceId m_NetId;
		NetworkHash128 m_AssetId;
		bool m_IsServer;
		bool m_IsClient;
		bool m_IsLocalPlayer;
		bool m_HasAuthority;
		short m_PlayerId = -1;
		NetworkConnection m_ConnectionToServer;
		NetworkConnection m_ConnectionToClient;

		/// <summary>Set on player objects: their owner's client controls them and sends commands for them.</summary>
		public bool localPlayerAuthority;

		/// <summary>Already in the scene when the server spawned it (not made by the game for a spawn).</summary>
		internal bool isSceneObject;

		public NetworkInstanceId netId
		{
			get { return m_NetId; }
		}

		public NetworkHash128 assetId
		{
			get { return m_AssetId; }
		}

		public bool isServer
		{
			get { return m_IsServer && NetworkServer.active; }
		}

		public bool isClient
		{
			get { return m_IsClient; }
		}

		public bool isLocalPlayer
		{
			get { return m_IsLocalPlayer; }
		}

		public bool hasAuthority
		{
			get { return m_HasAuthority; }
		}

		public short playerControllerId
		{
			get { return m_PlayerId; }
		}

		public NetworkConnection connectionToServer
		{
			get { return m_ConnectionToServer; }
		}

		public NetworkConnection connectionToClient
		{
			get { return m_ConnectionToClient; }
		}

		/// <summary>A copy made by Instantiate starts unspawned: no id, no server/client/player state.</summary>
		internal override void ResetAsNew()
		{
			base.ResetAsNew();
			m_NetId = NetworkInstanceId.Zero;
			isSceneObject = false;
			ClearState();
		}

		/// <summary>True while the server's table lists this very component under its netId.</summary>
		internal bool IsSpawnedOnServer()
		{
			NetworkIdentity listed;
			return !m_NetId.IsEmpty() && NetworkServer.objects.TryGetValue(m_NetId, out listed) && ReferenceEquals(listed, this);
		}

		internal void SetAssetId(NetworkHash128 assetId)
		{
			m_AssetId = assetId;
		}

		/// <summary>Server side of a spawn: takes the next id, is listed, and its behaviours' OnStartServer run.</summary>
		internal void StartOnServer(NetworkInstanceId newNetId)
		{
			ClearState();
			m_NetId = newNetId;
			m_IsServer = true;
			// The server has authority over everything its clients do not control themselves.
			m_HasAuthority = !localPlayerAuthority;
			NetworkServer.objects[m_NetId] = this;
			foreach (NetworkBehaviour comp in GetComponents<NetworkBehaviour>())
			{
				comp.OnStartServer();
			}
			if (m_HasAuthority)
			{
				foreach (NetworkBehaviour comp in GetComponents<NetworkBehaviour>())
				{
					comp.OnStartAuthority();
				}
			}
		}

		/// <summary>Client side of a spawn (on the host the same object): listed by the client, OnStartClient runs.</summary>
		internal void StartOnClient()
		{
			m_IsClient = true;
			ClientScene.objects[m_NetId] = this;
			foreach (NetworkBehaviour comp in GetComponents<NetworkBehaviour>())
			{
				comp.OnStartClient();
			}
		}

		/// <summary>The server gave this object to conn as its player (or player-controlled object).</summary>
		internal void SetConnectionToClient(NetworkConnection conn, short playerControllerId)
		{
			m_ConnectionToClient = conn;
			m_PlayerId = playerControllerId;
		}

		/// <summary>This client's own player: it gets authority if it controls itself, and OnStartLocalPlayer runs.</summary>
		internal void SetLocalPlayer(NetworkConnection connectionToServer, short playerControllerId)
		{
			m_ConnectionToServer = connectionToServer;
			m_IsLocalPlayer = true;
			m_PlayerId = playerControllerId;
			bool hadAuthority = m_HasAuthority;
			if (localPlayerAuthority)
			{
				m_HasAuthority = true;
			}
			foreach (NetworkBehaviour comp in GetComponents<NetworkBehaviour>())
			{
				comp.OnStartLocalPlayer();
			}
			if (localPlayerAuthority && !hadAuthority)
			{
				foreach (NetworkBehaviour comp in GetComponents<NetworkBehaviour>())
				{
					comp.OnStartAuthority();
				}
			}
		}

		/// <summary>The server that spawned it has stopped.</summary>
		internal void ClearServerState()
		{
			m_IsServer = false;
			m_ConnectionToClient = null;
		}

		/// <summary>The client that knew it has let it go.</summary>
		internal void ClearClientState()
		{
			m_IsClient = false;
			m_IsLocalPlayer = false;
			m_HasAuthority = false;
			m_ConnectionToServer = null;
		}

		void ClearState()
		{
			ClearServerState();
			ClearClientState();
			m_PlayerId = -1;
		}

		/// <summary>A command arrived for this object: the behaviour of the registered handler's type runs it.</summary>
		internal void HandleCommand(int cmdHash, NetworkReader reader)
		{
			HandleRemoteCall(cmdHash, reader, NetworkBehaviour.UNetInvokeType.Command, "Command");
		}

		/// <summary>A ClientRpc or TargetRpc arrived for this object.</summary>
		internal void HandleRPC(int cmdHash, NetworkReader reader)
		{
			HandleRemoteCall(cmdHash, reader, NetworkBehaviour.UNetInvokeType.ClientRpc, "RPC");
		}

		void HandleRemoteCall(int cmdHash, NetworkReader reader, NetworkBehaviour.UNetInvokeType invokeType, string kind)
		{
			NetworkBehaviour.Invoker invoker = NetworkBehaviour.GetInvoker(cmdHash, invokeType);
			if (invoker == null)
			{
				NetworkBehaviour.RunRegistrations(gameObject);
				invoker = NetworkBehaviour.GetInvoker(cmdHash, invokeType);
			}
			if (invoker == null)
			{
				Debug.LogError("Found no receiver for incoming " + kind + " [" + cmdHash + "] on " + gameObject + ", the server and client should have the same NetworkBehaviour instances [netId=" + netId + "].");
				return;
			}
			foreach (NetworkBehaviour comp in GetComponents<NetworkBehaviour>())
			{
				if (invoker.invokeClass.IsInstanceOfType(comp))
				{
					invoker.invokeFunction(comp, reader);
					return;
				}
			}
			Debug.LogError("Found no behaviour of type " + invoker.invokeClass + " for incoming " + kind + " [" + cmdHash + "] on " + gameObject + " [netId=" + netId + "].");
		}

		/// <summary>A destroyed object leaves the server's and the client's tables.</summary>
		void OnDestroy()
		{
			NetworkServer.RemoveObject(this);
			ClientScene.RemoveObject(this);
		}
	}
}
