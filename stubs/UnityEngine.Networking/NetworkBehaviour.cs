// Stand-in for Unity's UNET NetworkBehaviour (and the NetworkTransform component): the base of the game's networked
// scripts. The game's generated-style Call*/Invoke* code registers handlers by hash and sends through the protected
// Send*Internal methods; host-only, a message reaches the host's own server or client in-process and the registered
// handler runs at once with a reader over the written bytes.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine.Networking
{
	public partial class NetworkBehaviour : MonoBehaviour
	{
		/// <summary>A registered command/rpc handler: reads its arguments and calls the body on obj.</summary>
		public delegate void CmdDelegate(NetworkBehaviour obj, NetworkReader reader);

		internal enum UNetInvokeType
		{
			Command,
			ClientRpc
		}

		internal class Invoker
		{
			public UNetInvokeType invokeType;
			public Type invokeClass;
			public CmdDelegate invokeFunction;
		}

		static readonly Dictionary<int, Invoker> s_CmdHandlerDelegates = new Dictionary<int, Invoker>();

		uint m_SyncVarDirtyBits;

		NetworkIdentity myView
		{
			get { return gameObject != null ? GetComponent<NetworkIdentity>() : null; }
		}

		public bool isServer
		{
			get { NetworkIdentity view = myView; return view != null && view.isServer; }
		}

		public bool isClient
		{
			get { NetworkIdentity view = myView; return view != null && view.isClient; }
		}

		public bool isLocalPlayer
		{
			get { NetworkIdentity view = myView; return view != null && view.isLocalPlayer; }
		}

		public bool hasAuthority
		{
			get { NetworkIdentity view = myView; return view != null && view.hasAuthority; }
		}

		public bool localPlayerAuthority
		{
			get { NetworkIdentity view = myView; return view != null && view.localPlayerAuthority; }
		}

		public NetworkInstanceId netId
		{
			get { NetworkIdentity view = myView; return view != null ? view.netId : NetworkInstanceId.Zero; }
		}

		public short playerControllerId
		{
			get { NetworkIdentity view = myView; return view != null ? view.playerControllerId : (short)-1; }
		}

		public NetworkConnection connectionToServer
		{
			get { NetworkIdentity view = myView; return view != null ? view.connectionToServer : null; }
		}

		public NetworkConnection connectionToClient
		{
			get { NetworkIdentity view = myView; return view != null ? view.connectionToClient : null; }
		}

		/// <summary>Generated code registers each [Command] handler under its hash, from the class's static constructor.</summary>
		protected static void RegisterCommandDelegate(Type invokeClass, int cmdHash, CmdDelegate func)
		{
			RegisterDelegate(invokeClass, cmdHash, UNetInvokeType.Command, func);
		}

		/// <summary>Generated code registers each [ClientRpc] and [TargetRpc] handler under its hash.</summary>
		protected static void RegisterRpcDelegate(Type invokeClass, int cmdHash, CmdDelegate func)
		{
			RegisterDelegate(invokeClass, cmdHash, UNetInvokeType.ClientRpc, func);
		}

		static void RegisterDelegate(Type invokeClass, int cmdHash, UNetInvokeType invokeType, CmdDelegate func)
		{
			if (s_CmdHandlerDelegates.ContainsKey(cmdHash))
			{
				return;
			}
			Invoker invoker = new Invoker();
			invoker.invokeType = invokeType;
			invoker.invokeClass = invokeClass;
			invoker.invokeFunction = func;
			s_CmdHandlerDelegates[cmdHash] = invoker;
		}

		/// <summary>The handler registered for cmdHash as that kind of call, or null.</summary>
		internal static Invoker GetInvoker(int cmdHash, UNetInvokeType invokeType)
		{
			Invoker invoker;
			if (s_CmdHandlerDelegates.TryGetValue(cmdHash, out invoker) && invoker.invokeType == invokeType)
			{
				return invoker;
			}
			return null;
		}

		/// <summary>Makes sure the static constructors of obj's NetworkBehaviour classes (which register handlers) have run.</summary>
		internal static void RunRegistrations(GameObject obj)
		{
			foreach (NetworkBehaviour comp in obj.GetComponents<NetworkBehaviour>())
			{
				for (Type type = comp.GetType(); type != typeof(NetworkBehaviour); type = type.BaseType)
				{
					RuntimeHelpers.RunClassConstructor(type.TypeHandle);
				}
			}
		}

		/// <summary>
		/// Sends a command (type 5) the caller wrote to the server. Only the owning client may; on the host the
		/// server handles it at once and runs the handler registered for its hash on this object.
		/// </summary>
		protected void SendCommandInternal(NetworkWriter writer, int channelId, string cmdName)
		{
			if (!isLocalPlayer && !hasAuthority)
			{
				Debug.LogWarning("Trying to send command for object without authority. " + cmdName);
				return;
			}
			if (ClientScene.readyConnection == null)
			{
				Debug.LogError("Send command attempted with no client running [client=" + connectionToServer + "]. " + cmdName);
				return;
			}
			writer.FinishMessage();
			ClientScene.readyConnection.SendWriter(writer, channelId);
		}

		/// <summary>
		/// Sends a ClientRpc (type 2) to every ready client. The host is also a client, so when its own client is
		/// ready the handler registered for the hash runs on this object at once.
		/// </summary>
		protected void SendRPCInternal(NetworkWriter writer, int channelId, string rpcName)
		{
			if (!isServer)
			{
				Debug.LogWarning("ClientRpc call on un-spawned object " + rpcName);
				return;
			}
			writer.FinishMessage();
			NetworkServer.SendWriterToReady(writer, channelId);
		}

		/// <summary>Sends a TargetRpc to one connection; to the host's own connection it runs at once.</summary>
		protected void SendTargetRPCInternal(NetworkConnection conn, NetworkWriter writer, int channelId, string rpcName)
		{
			if (!isServer)
			{
				Debug.LogWarning("TargetRpc call on un-spawned object " + rpcName);
				return;
			}
			writer.FinishMessage();
			conn.SendWriter(writer, channelId);
		}

		/// <summary>Marks SyncVars changed; the bits say which.</summary>
		public void SetDirtyBit(uint dirtyBit)
		{
			m_SyncVarDirtyBits |= dirtyBit;
		}

		protected uint syncVarDirtyBits
		{
			get { return m_SyncVarDirtyBits; }
		}

		/// <summary>Set by generated SyncVar setters while they run a hook, so the hook's own assignment does not recurse.</summary>
		protected bool syncVarHookGuard { get; set; }

		/// <summary>A generated SyncVar setter: stores the value and marks it dirty when it changed.</summary>
		protected void SetSyncVar<T>(T value, ref T fieldValue, uint dirtyBit)
		{
			if (!EqualityComparer<T>.Default.Equals(value, fieldValue))
			{
				SetDirtyBit(dirtyBit);
				fieldValue = value;
			}
		}

		/// <summary>The server spawned this object.</summary>
		public virtual void OnStartServer()
		{
		}

		/// <summary>This client (on the host the same process) learned of the object.</summary>
		public virtual void OnStartClient()
		{
		}

		/// <summary>This object became this client's own player.</summary>
		public virtual void OnStartLocalPlayer()
		{
		}

		/// <summary>This side got authority over the object.</summary>
		public virtual void OnStartAuthority()
		{
		}
	}

	/// <summary>Keeps a player's transform in step on the other peers; host-only there is no other peer to update.</summary>
	public partial class NetworkTransform : NetworkBehaviour
	{
	}
}
