/*
 * Sends audio, status-text and state-indicator events for ObjectMultPlayfield across the network.
 * CallCmd methods carry commands from a client to the server, and CallRpc methods carry RPCs from
 * the server to the clients. The static constructor maps each message hash to a static Invoke
 * handler, which unpacks the arguments and calls the real Cmd or Rpc method. Every Call method
 * writes the header, the hash, this object's netId and then the arguments. The matching handler
 * must read those arguments in the same order and with the same types, or every later field is
 * misread.
 */
using Unity;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// ObjectMultPlayfield's message hashes, handler registration, Call* senders and Invoke* receivers, in the form
/// Unity's network code generator gives them.
/// </summary>
public partial class ObjectMultPlayfield : NetworkBehaviour
{
	/// <summary>
	/// Each message has its own hash, and receivers look the handler up by hash alone. Every peer
	/// must therefore hold the same numbers, and changing one on only one side breaks that message.
	/// </summary>
	private static int kCmdCmdPlayAudioPlayer = 985276000;
	private static int kRpcRpcPlayAudioPlayer = -810411435;
	private static int kRpcRpcPlayAudioObject = -848026957;
	private static int kCmdCmdStopAudio = 441032337;
	private static int kRpcRpcStopAudio = 1477899846;
	private static int kCmdCmdFadeAudio = -2073047977;
	private static int kRpcRpcFadeAudio = -1036180468;
	private static int kCmdCmdSpawnStatusText = -938536457;
	private static int kRpcRpcSpawnStatusText = 1560743404;
	private static int kRpcRpcSpawnStateIndicator = -343745621;
	private static int kRpcRpcStateIndicatorOff = -1706262685;

	/// <summary>
	/// Runs once, before the first instance of the type exists, so all eleven handlers are in place
	/// before any message for this class can reach an object. Commands and RPCs use different
	/// register calls, matching the direction each one travels.
	/// </summary>
	static ObjectMultPlayfield()
	{
		NetworkBehaviour.RegisterCommandDelegate(typeof(ObjectMultPlayfield), kCmdCmdPlayAudioPlayer, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdPlayAudioPlayer));
		NetworkBehaviour.RegisterRpcDelegate(typeof(ObjectMultPlayfield), kRpcRpcPlayAudioPlayer, new NetworkBehaviour.CmdDelegate(InvokeRpcRpcPlayAudioPlayer));
		NetworkBehaviour.RegisterRpcDelegate(typeof(ObjectMultPlayfield), kRpcRpcPlayAudioObject, new NetworkBehaviour.CmdDelegate(InvokeRpcRpcPlayAudioObject));
		NetworkBehaviour.RegisterCommandDelegate(typeof(ObjectMultPlayfield), kCmdCmdStopAudio, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdStopAudio));
		NetworkBehaviour.RegisterRpcDelegate(typeof(ObjectMultPlayfield), kRpcRpcStopAudio, new NetworkBehaviour.CmdDelegate(InvokeRpcRpcStopAudio));
		NetworkBehaviour.RegisterCommandDelegate(typeof(ObjectMultPlayfield), kCmdCmdFadeAudio, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdFadeAudio));
		NetworkBehaviour.RegisterRpcDelegate(typeof(ObjectMultPlayfield), kRpcRpcFadeAudio, new NetworkBehaviour.CmdDelegate(InvokeRpcRpcFadeAudio));
		NetworkBehaviour.RegisterCommandDelegate(typeof(ObjectMultPlayfield), kCmdCmdSpawnStatusText, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdSpawnStatusText));
		NetworkBehaviour.RegisterRpcDelegate(typeof(ObjectMultPlayfield), kRpcRpcSpawnStatusText, new NetworkBehaviour.CmdDelegate(InvokeRpcRpcSpawnStatusText));
		NetworkBehaviour.RegisterRpcDelegate(typeof(ObjectMultPlayfield), kRpcRpcSpawnStateIndicator, new NetworkBehaviour.CmdDelegate(InvokeRpcRpcSpawnStateIndicator));
		NetworkBehaviour.RegisterRpcDelegate(typeof(ObjectMultPlayfield), kRpcRpcStateIndicatorOff, new NetworkBehaviour.CmdDelegate(InvokeRpcRpcStateIndicatorOff));
	}

	public void CallCmdPlayAudioPlayer(int clipNum, NetworkInstanceId cameFromClient)
	{
		// A command needs an active client; where only a server runs, the call logs an error and
		// returns without sending.
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdPlayAudioPlayer called on server.");
			return;
		}
		// On a host the command runs at once on this object with no serialization. The Cmd method
		// must therefore behave the same whether it is reached here or through
		// InvokeCmdCmdPlayAudioPlayer.
		if (isServer)
		{
			CmdPlayAudioPlayer(clipNum, cameFromClient);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		// The second header short is 5 in every command sender in this file and 2 in every RPC
		// sender; it must agree with the send method used at the end.
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdPlayAudioPlayer);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		// clipNum is packed as a uint and cast back to int on read, so a clip number of -1 travels
		// as 4294967295 and is restored as -1.
		networkWriter.WritePackedUInt32((uint)clipNum);
		networkWriter.Write(cameFromClient);
		SendCommandInternal(networkWriter, 0, "CmdPlayAudioPlayer");
	}

	public void CallRpcPlayAudioPlayer(int clipNum, NetworkInstanceId cameFromClient)
	{
		// RPCs may start only where a server is active; SendRPCInternal then delivers them to
		// clients, where InvokeRpcRpcPlayAudioPlayer runs.
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcPlayAudioPlayer called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcPlayAudioPlayer);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)clipNum);
		networkWriter.Write(cameFromClient);
		SendRPCInternal(networkWriter, 0, "RpcPlayAudioPlayer");
	}

	/// <summary>
	/// No command is registered for this message, so it can only be started on the server.
	/// </summary>
	public void CallRpcPlayAudioObject(NetworkInstanceId objectID, int clipNum, NetworkInstanceId cameFromClient)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcPlayAudioObject called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcPlayAudioObject);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		// objectID is written before clipNum here, and InvokeRpcRpcPlayAudioObject reads them in
		// that order; the PlayAudioPlayer messages have no objectID and start with clipNum.
		networkWriter.Write(objectID);
		networkWriter.WritePackedUInt32((uint)clipNum);
		networkWriter.Write(cameFromClient);
		SendRPCInternal(networkWriter, 0, "RpcPlayAudioObject");
	}

	/// <summary>
	/// StopAudio and FadeAudio each have a command and an RPC with the same payload: objectID, then
	/// clipNum.
	/// </summary>
	public void CallCmdStopAudio(NetworkInstanceId objectID, int clipNum)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdStopAudio called on server.");
			return;
		}
		if (isServer)
		{
			CmdStopAudio(objectID, clipNum);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdStopAudio);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(objectID);
		networkWriter.WritePackedUInt32((uint)clipNum);
		SendCommandInternal(networkWriter, 0, "CmdStopAudio");
	}

	public void CallRpcStopAudio(NetworkInstanceId objectID, int clipNum)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcStopAudio called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcStopAudio);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(objectID);
		networkWriter.WritePackedUInt32((uint)clipNum);
		SendRPCInternal(networkWriter, 0, "RpcStopAudio");
	}

	/// <summary>
	/// Same shape as the stop pair; only the hash and the method called on the far side differ.
	/// </summary>
	public void CallCmdFadeAudio(NetworkInstanceId objectID, int clipNum)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdFadeAudio called on server.");
			return;
		}
		if (isServer)
		{
			CmdFadeAudio(objectID, clipNum);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdFadeAudio);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(objectID);
		networkWriter.WritePackedUInt32((uint)clipNum);
		SendCommandInternal(networkWriter, 0, "CmdFadeAudio");
	}

	public void CallRpcFadeAudio(NetworkInstanceId objectID, int clipNum)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcFadeAudio called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcFadeAudio);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(objectID);
		networkWriter.WritePackedUInt32((uint)clipNum);
		SendRPCInternal(networkWriter, 0, "RpcFadeAudio");
	}

	/// <summary>
	/// The four strings and the id are read back by position, so this exact order must also hold in
	/// InvokeCmdCmdSpawnStatusText and in the RPC pair.
	/// </summary>
	public void CallCmdSpawnStatusText(string textType, string firstText, string textDB, NetworkInstanceId cameFromClient, string extraText1, string extraText2)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdSpawnStatusText called on server.");
			return;
		}
		if (isServer)
		{
			CmdSpawnStatusText(textType, firstText, textDB, cameFromClient, extraText1, extraText2);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdSpawnStatusText);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(textType);
		networkWriter.Write(firstText);
		networkWriter.Write(textDB);
		networkWriter.Write(cameFromClient);
		networkWriter.Write(extraText1);
		networkWriter.Write(extraText2);
		SendCommandInternal(networkWriter, 0, "CmdSpawnStatusText");
	}

	public void CallRpcSpawnStatusText(string textType, string firstText, string textDB, NetworkInstanceId cameFromClient, string extraText1, string extraText2)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcSpawnStatusText called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcSpawnStatusText);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(textType);
		networkWriter.Write(firstText);
		networkWriter.Write(textDB);
		networkWriter.Write(cameFromClient);
		networkWriter.Write(extraText1);
		networkWriter.Write(extraText2);
		SendRPCInternal(networkWriter, 0, "RpcSpawnStatusText");
	}

	/// <summary>
	/// myAnim is the only payload after the netId.
	/// </summary>
	public void CallRpcSpawnStateIndicator(string myAnim)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcSpawnStateIndicator called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcSpawnStateIndicator);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(myAnim);
		SendRPCInternal(networkWriter, 0, "RpcSpawnStateIndicator");
	}

	/// <summary>
	/// Only the header, hash and netId are sent; the receiver needs nothing more to call
	/// RpcStateIndicatorOff.
	/// </summary>
	public void CallRpcStateIndicatorOff()
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcStateIndicatorOff called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcStateIndicatorOff);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendRPCInternal(networkWriter, 0, "RpcStateIndicatorOff");
	}

	/// <summary>
	/// Handlers are static so that they can be registered before any instance exists. obj is the
	/// instance that the message's netId led to, cast to this class.
	/// </summary>
	protected static void InvokeCmdCmdPlayAudioPlayer(NetworkBehaviour obj, NetworkReader reader)
	{
		// A command that arrives where no server is active is logged and dropped.
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdPlayAudioPlayer called on client.");
			return;
		}
		((ObjectMultPlayfield)obj).CmdPlayAudioPlayer((int)reader.ReadPackedUInt32(), reader.ReadNetworkId());
	}

	protected static void InvokeRpcRpcPlayAudioPlayer(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcPlayAudioPlayer called on server.");
			return;
		}
		((ObjectMultPlayfield)obj).RpcPlayAudioPlayer((int)reader.ReadPackedUInt32(), reader.ReadNetworkId());
	}

	/// <summary>
	/// C# evaluates arguments from left to right, so the three reads happen in the order objectID,
	/// clipNum, cameFromClient, matching CallRpcPlayAudioObject.
	/// </summary>
	protected static void InvokeRpcRpcPlayAudioObject(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcPlayAudioObject called on server.");
			return;
		}
		((ObjectMultPlayfield)obj).RpcPlayAudioObject(reader.ReadNetworkId(), (int)reader.ReadPackedUInt32(), reader.ReadNetworkId());
	}

	protected static void InvokeCmdCmdStopAudio(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdStopAudio called on client.");
			return;
		}
		((ObjectMultPlayfield)obj).CmdStopAudio(reader.ReadNetworkId(), (int)reader.ReadPackedUInt32());
	}

	protected static void InvokeRpcRpcStopAudio(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcStopAudio called on server.");
			return;
		}
		((ObjectMultPlayfield)obj).RpcStopAudio(reader.ReadNetworkId(), (int)reader.ReadPackedUInt32());
	}

	protected static void InvokeCmdCmdFadeAudio(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdFadeAudio called on client.");
			return;
		}
		((ObjectMultPlayfield)obj).CmdFadeAudio(reader.ReadNetworkId(), (int)reader.ReadPackedUInt32());
	}

	protected static void InvokeRpcRpcFadeAudio(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcFadeAudio called on server.");
			return;
		}
		((ObjectMultPlayfield)obj).RpcFadeAudio(reader.ReadNetworkId(), (int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Each ReadString in the argument list takes the next field. Reordering these arguments would
	/// silently swap textType, firstText and textDB instead of failing.
	/// </summary>
	protected static void InvokeCmdCmdSpawnStatusText(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdSpawnStatusText called on client.");
			return;
		}
		((ObjectMultPlayfield)obj).CmdSpawnStatusText(reader.ReadString(),
			reader.ReadString(),
			reader.ReadString(),
			reader.ReadNetworkId(),
			reader.ReadString(),
			reader.ReadString());
	}

	protected static void InvokeRpcRpcSpawnStatusText(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcSpawnStatusText called on server.");
			return;
		}
		((ObjectMultPlayfield)obj).RpcSpawnStatusText(reader.ReadString(),
			reader.ReadString(),
			reader.ReadString(),
			reader.ReadNetworkId(),
			reader.ReadString(),
			reader.ReadString());
	}

	protected static void InvokeRpcRpcSpawnStateIndicator(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcSpawnStateIndicator called on server.");
			return;
		}
		((ObjectMultPlayfield)obj).RpcSpawnStateIndicator(reader.ReadString());
	}

	/// <summary>
	/// Nothing is read from the message; the handler only calls RpcStateIndicatorOff on the target
	/// object.
	/// </summary>
	protected static void InvokeRpcRpcStateIndicatorOff(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcStateIndicatorOff called on server.");
			return;
		}
		((ObjectMultPlayfield)obj).RpcStateIndicatorOff();
	}
}
