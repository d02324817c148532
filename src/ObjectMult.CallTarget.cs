/*
 * Sends targeted RPCs from the server to one client connection for the ObjectMult playfield
 * object. Each method first checks that it is running on an active server and that the target is
 * not a local connection to the server. It then writes a fixed header, the RPC's id constant and
 * this object's netId, followed by its arguments in a set order. Finally it passes the message to
 * SendTargetRPCInternal on channel 0, so the receiver must read the same fields in the same order
 * and types.
 */
using UnityEngine;
using UnityEngine.Networking;

public partial class ObjectMult : ObjectMultPlayfield
{
	public void CallTargetRetrieveQuests(NetworkConnection targetConnection, int totalNumQuests, string questType, NetworkInstanceId questGiverID, NetworkInstanceId questEnderID, NetworkInstanceId questTarget1ID, NetworkInstanceId questTarget2ID, NetworkInstanceId questTarget3ID, string questTargetName1, string questTargetName2, string questTargetName3, string startingItemName, string rewardItemName, string targetItemName, int questSlotNum, int startingItemCount, int rewardItemCount, int chunkTarget, int chosenChunkID, int triggerPoint, int extraVar)
	{
		// Targeted RPCs are only sent by the server, so on a client this logs an error and sends
		// nothing.
		if (!NetworkServer.active)
		{
			Debug.LogError("TargetRPC Function TargetRetrieveQuests called on client.");
			return;
		}
		// A ULocalConnectionToServer is a client's own link to the server rather than a client
		// connection, so it cannot be a target; the method logs and returns without writing.
		ULocalConnectionToServer uLocalConnectionToServer = targetConnection as ULocalConnectionToServer;
		if (uLocalConnectionToServer != null)
		{
			Debug.LogError("TargetRPC Function TargetRetrieveQuests called on connection to server");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		// Header: a zero short and then message type 2, written before any payload, the same in
		// every method here.
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		// The RPC id constant tells the receiver which handler to run for this message.
		networkWriter.WritePackedUInt32((uint)kTargetRpcTargetRetrieveQuests);
		// The netId of this object's NetworkIdentity tells the receiver which networked instance
		// should run the call.
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		// Ints are cast to uint for packed writing, so a negative value travels as its unsigned
		// bit pattern, for example -1 is sent as 4294967295.
		networkWriter.WritePackedUInt32((uint)totalNumQuests);
		// The six strings follow the three ids in parameter order, and the reader has to take them
		// back in that same order.
		networkWriter.Write(questType);
		networkWriter.Write(questGiverID);
		networkWriter.Write(questEnderID);
		networkWriter.Write(questTarget1ID);
		networkWriter.Write(questTarget2ID);
		networkWriter.Write(questTarget3ID);
		networkWriter.Write(questTargetName1);
		networkWriter.Write(questTargetName2);
		networkWriter.Write(questTargetName3);
		networkWriter.Write(startingItemName);
		networkWriter.Write(rewardItemName);
		networkWriter.Write(targetItemName);
		// The seven remaining ints are written packed, in parameter order, so small values take
		// fewer bytes.
		networkWriter.WritePackedUInt32((uint)questSlotNum);
		networkWriter.WritePackedUInt32((uint)startingItemCount);
		networkWriter.WritePackedUInt32((uint)rewardItemCount);
		networkWriter.WritePackedUInt32((uint)chunkTarget);
		networkWriter.WritePackedUInt32((uint)chosenChunkID);
		networkWriter.WritePackedUInt32((uint)triggerPoint);
		networkWriter.WritePackedUInt32((uint)extraVar);
		// The name string passed with the writer identifies this RPC to SendTargetRPCInternal.
		SendTargetRPCInternal(targetConnection, networkWriter, 0, "TargetRetrieveQuests");
	}

	/// <summary>
	/// Carries no arguments beyond the header and netId, so the arrival of the message is the whole
	/// signal.
	/// </summary>
	public void CallTargetCheckIfOnHomeBaseCharacterSelect(NetworkConnection targetConnection)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("TargetRPC Function TargetCheckIfOnHomeBaseCharacterSelect called on client.");
			return;
		}
		ULocalConnectionToServer uLocalConnectionToServer = targetConnection as ULocalConnectionToServer;
		if (uLocalConnectionToServer != null)
		{
			Debug.LogError("TargetRPC Function TargetCheckIfOnHomeBaseCharacterSelect called on connection to server");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kTargetRpcTargetCheckIfOnHomeBaseCharacterSelect);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendTargetRPCInternal(targetConnection, networkWriter, 0, "TargetCheckIfOnHomeBaseCharacterSelect");
	}

	/// <summary>
	/// Like the other argument-free senders, the payload is only the header, RPC id and netId.
	/// </summary>
	public void CallTargetPlayerReady(NetworkConnection targetConnection)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("TargetRPC Function TargetPlayerReady called on client.");
			return;
		}
		ULocalConnectionToServer uLocalConnectionToServer = targetConnection as ULocalConnectionToServer;
		if (uLocalConnectionToServer != null)
		{
			Debug.LogError("TargetRPC Function TargetPlayerReady called on connection to server");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kTargetRpcTargetPlayerReady);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendTargetRPCInternal(targetConnection, networkWriter, 0, "TargetPlayerReady");
	}

	/// <summary>
	/// Same shape as CallTargetPlayerReady, differing only in its RPC id and name.
	/// </summary>
	public void CallTargetReadyForObjects(NetworkConnection targetConnection)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("TargetRPC Function TargetReadyForObjects called on client.");
			return;
		}
		ULocalConnectionToServer uLocalConnectionToServer = targetConnection as ULocalConnectionToServer;
		if (uLocalConnectionToServer != null)
		{
			Debug.LogError("TargetRPC Function TargetReadyForObjects called on connection to server");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kTargetRpcTargetReadyForObjects);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendTargetRPCInternal(targetConnection, networkWriter, 0, "TargetReadyForObjects");
	}

	/// <summary>
	/// The four character names are written in player order 1 to 4, so slot position on the wire
	/// determines which player each belongs to.
	/// </summary>
	public void CallTargetSetNewCharacterEveryLevel(NetworkConnection targetConnection, string player1Char, string player2Char, string player3Char, string player4Char)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("TargetRPC Function TargetSetNewCharacterEveryLevel called on client.");
			return;
		}
		ULocalConnectionToServer uLocalConnectionToServer = targetConnection as ULocalConnectionToServer;
		if (uLocalConnectionToServer != null)
		{
			Debug.LogError("TargetRPC Function TargetSetNewCharacterEveryLevel called on connection to server");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kTargetRpcTargetSetNewCharacterEveryLevel);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(player1Char);
		networkWriter.Write(player2Char);
		networkWriter.Write(player3Char);
		networkWriter.Write(player4Char);
		SendTargetRPCInternal(targetConnection, networkWriter, 0, "TargetSetNewCharacterEveryLevel");
	}

	/// <summary>
	/// Sends two string arrays to one client, colors first and then effects.
	/// </summary>
	public void CallTargetRetrieveSyringes(NetworkConnection targetConnection, string[] colorArray, string[] effectArray)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("TargetRPC Function TargetRetrieveSyringes called on client.");
			return;
		}
		ULocalConnectionToServer uLocalConnectionToServer = targetConnection as ULocalConnectionToServer;
		if (uLocalConnectionToServer != null)
		{
			Debug.LogError("TargetRPC Function TargetRetrieveSyringes called on connection to server");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kTargetRpcTargetRetrieveSyringes);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		// Each array goes through its own writer helper, so the reader must read the colors array
		// before the effects array.
		Unity.GeneratedNetworkCode._WriteArrayString_None(networkWriter, colorArray);
		Unity.GeneratedNetworkCode._WriteArrayString_None_1(networkWriter, effectArray);
		// Sent on channel 0 like every other RPC in this file.
		SendTargetRPCInternal(targetConnection, networkWriter, 0, "TargetRetrieveSyringes");
	}
}
