/*
 * Carries one command from a client to the server and one targeted reply back for ObjectMultAgent.
 * The static constructor links each message hash to a static Invoke handler. A Call method writes
 * a header, the hash, this object's netId and the arguments in a fixed order, and the matching
 * Invoke handler reads them back in that same order before calling the real method.
 */
using Unity;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// ObjectMultAgent's message hashes, handler registration, Call* senders and Invoke* receivers, in the form
/// Unity's network code generator gives them.
/// </summary>
public partial class ObjectMultAgent : NetworkBehaviour
{
	/// <summary>
	/// Receivers find the handler by this number alone, so every peer must hold the same value.
	/// </summary>
	private static int kCmdCmdTellServerMyIdentity = 1484526145;
	private static int kTargetRpcTargetIdentityVerified = 2054306382;

	static ObjectMultAgent()
	{
		NetworkBehaviour.RegisterCommandDelegate(typeof(ObjectMultAgent), kCmdCmdTellServerMyIdentity, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdTellServerMyIdentity));
		NetworkBehaviour.RegisterRpcDelegate(typeof(ObjectMultAgent), kTargetRpcTargetIdentityVerified, new NetworkBehaviour.CmdDelegate(InvokeRpcTargetIdentityVerified));
	}

	public void CallCmdTellServerMyIdentity(string playerUniqueID, int playerUniqueNum, string xID, ulong steamID, bool gdkPlayer)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdTellServerMyIdentity called on server.");
			return;
		}
		// On a host the client object is also the server, so the command runs in place and nothing
		// is sent.
		if (isServer)
		{
			CmdTellServerMyIdentity(playerUniqueID, playerUniqueNum, xID, steamID, gdkPlayer);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdTellServerMyIdentity);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(playerUniqueID);
		// The int is sent as a packed unsigned value and cast back on read, so negatives survive:
		// -1 goes out as 4294967295 and returns as -1.
		networkWriter.WritePackedUInt32((uint)playerUniqueNum);
		networkWriter.Write(xID);
		networkWriter.WritePackedUInt64(steamID);
		networkWriter.Write(gdkPlayer);
		SendCommandInternal(networkWriter, 0, "CmdTellServerMyIdentity");
	}

	public void CallTargetIdentityVerified(NetworkConnection targetConnection)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("TargetRPC Function TargetIdentityVerified called on client.");
			return;
		}
		// A local connection to the server cannot be a target, so that case is logged and nothing
		// is sent.
		if (targetConnection is ULocalConnectionToServer)
		{
			Debug.LogError("TargetRPC Function TargetIdentityVerified called on connection to server");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kTargetRpcTargetIdentityVerified);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendTargetRPCInternal(targetConnection, networkWriter, 0, "TargetIdentityVerified");
	}

	protected static void InvokeCmdCmdTellServerMyIdentity(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdTellServerMyIdentity called on client.");
			return;
		}
		((ObjectMultAgent)obj).CmdTellServerMyIdentity(reader.ReadString(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadString(),
			reader.ReadPackedUInt64(),
			reader.ReadBoolean());
	}

	/// <summary>
	/// The message carries no connection, so the handler passes the client's own ready connection
	/// as the target argument.
	/// </summary>
	protected static void InvokeRpcTargetIdentityVerified(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("TargetRPC TargetIdentityVerified called on server.");
			return;
		}
		((ObjectMultAgent)obj).TargetIdentityVerified(ClientScene.readyConnection);
	}
}
