/*
 * Routes this object's server commands from whichever side calls them: each public method either
 * runs the command body in-process or packs its arguments into a network message for the server.
 * Every method takes the same three-way path. With no active client it logs an error and stops. On
 * a host, where a client is active and isServer is true, it calls the command directly. Otherwise
 * it writes a header, the command's kCmd identifier, this object's netId and then the arguments in
 * parameter order, and passes the buffer to SendCommandInternal on channel 0.
 */
using UnityEngine;
using UnityEngine.Networking;

public partial class ObjectMult : ObjectMultPlayfield
{
	/// <summary>
	/// Each method below repeats this one's steps, with different arguments after the netId, so a
	/// change to the header or routing applies to all of them.
	/// </summary>
	public void CallCmdDieAfterKnockout()
	{
		// NetworkClient.active is false when no client is running in this process, for example on
		// a server with no local player. In that case the command is neither executed nor sent;
		// only the error is logged.
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdDieAfterKnockout called on server.");
			return;
		}
		// A host is client and server in one process, so the command body runs immediately with no
		// serialization. The return keeps the same command from also going out as a message.
		if (base.isServer)
		{
			CmdDieAfterKnockout();
			return;
		}
		// A fresh writer per call means no bytes from an earlier command can leak into this
		// message.
		NetworkWriter networkWriter = new NetworkWriter();
		// A two-byte slot is reserved here as zero ahead of the message type. The payload bytes
		// are only written after it, so the header must come first.
		networkWriter.Write((short)0);
		// 5 is the value UNET's MsgType.Command uses, which makes the server treat the message as
		// a command call.
		networkWriter.Write((short)5);
		// The kCmd value tells the receiving side which command to invoke. It is packed, so small
		// values take fewer bytes than a plain four-byte write.
		networkWriter.WritePackedUInt32((uint)kCmdCmdDieAfterKnockout);
		// The server uses this netId to find the same object before it reads any arguments, so it
		// must come before them.
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		// Everything written after the header has to be in the buffer before this call, since this
		// is where the message leaves.
		SendCommandInternal(networkWriter, 0, "CmdDieAfterKnockout");
	}

	/// <summary>
	/// Sends no arguments, so the message holds only the header, identifier and netId.
	/// </summary>
	public void CallCmdRespawnAsGhost()
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdRespawnAsGhost called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdRespawnAsGhost();
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdRespawnAsGhost);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendCommandInternal(networkWriter, 0, "CmdRespawnAsGhost");
	}

	/// <summary>
	/// Client path for leaving ghost form with a health value.
	/// </summary>
	public void CallCmdReturnFromGhost(int myHealth)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdReturnFromGhost called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdReturnFromGhost(myHealth);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdReturnFromGhost);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		// The int is reinterpreted as uint before packing. A health of 50 fits in one byte, but -1
		// becomes 4294967295 and takes five bytes. The reader has to cast back to int to get the
		// sign.
		networkWriter.WritePackedUInt32((uint)myHealth);
		SendCommandInternal(networkWriter, 0, "CmdReturnFromGhost");
	}

	/// <summary>
	/// Unlike CallCmdReturnFromGhost, this also carries an agent ID, which goes ahead of the health
	/// value.
	/// </summary>
	public void CallCmdReturnFromGhost2(NetworkInstanceId myAgentID, int myHealth)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdReturnFromGhost2 called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdReturnFromGhost2(myAgentID, myHealth);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdReturnFromGhost2);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		// The agent ID comes first and the health second, and the server reads them in that same
		// sequence. Swapping the writes on one side alone would misread both values.
		networkWriter.Write(myAgentID);
		networkWriter.WritePackedUInt32((uint)myHealth);
		SendCommandInternal(networkWriter, 0, "CmdReturnFromGhost2");
	}

	/// <summary>
	/// Carries one agent ID and no health, unlike the two ghost-return calls above.
	/// </summary>
	public void CallCmdResurrectFromKnockout(NetworkInstanceId myAgentID)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdResurrectFromKnockout called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdResurrectFromKnockout(myAgentID);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdResurrectFromKnockout);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(myAgentID);
		SendCommandInternal(networkWriter, 0, "CmdResurrectFromKnockout");
	}

	/// <summary>
	/// Mixes fixed-size and packed fields: a one-byte bool, a packed health, then another bool.
	/// </summary>
	public void CallCmdResurrect(bool wasKnockedOut, int agentHealth, bool isZombie)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdResurrect called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdResurrect(wasKnockedOut, agentHealth, isZombie);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdResurrect);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(wasKnockedOut);
		// Health sits between the two bools. A negative health still survives the trip because the
		// uint cast keeps all 32 bits.
		networkWriter.WritePackedUInt32((uint)agentHealth);
		networkWriter.Write(isZombie);
		SendCommandInternal(networkWriter, 0, "CmdResurrect");
	}

	/// <summary>
	/// Sends no arguments beyond the object's netId.
	/// </summary>
	public void CallCmdFellInHole()
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdFellInHole called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdFellInHole();
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdFellInHole);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendCommandInternal(networkWriter, 0, "CmdFellInHole");
	}

	/// <summary>
	/// The agent ID is written as a network instance ID, so the server resolves it against its own
	/// objects rather than receiving an object reference.
	/// </summary>
	public void CallCmdFreeSlave(NetworkInstanceId myAgentID)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdFreeSlave called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdFreeSlave(myAgentID);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdFreeSlave);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(myAgentID);
		SendCommandInternal(networkWriter, 0, "CmdFreeSlave");
	}

	/// <summary>
	/// Sends no arguments beyond the object's netId.
	/// </summary>
	public void CallCmdRetrieveUsedChunks()
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdRetrieveUsedChunks called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdRetrieveUsedChunks();
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdRetrieveUsedChunks);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendCommandInternal(networkWriter, 0, "CmdRetrieveUsedChunks");
	}

	/// <summary>
	/// On a host, the two arrays reach the command as the caller's own array references. On a
	/// remote client, they travel as serialized copies.
	/// </summary>
	public void CallCmdDestroyWall(Vector2[] wallPos, Vector2[] objectPos, bool burntDown, bool makeNoise, NetworkInstanceId myAgentID)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdDestroyWall called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdDestroyWall(wallPos, objectPos, burntDown, makeNoise, myAgentID);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdDestroyWall);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		// The wall positions are written first and the object positions second, each by its own
		// array helper. The server must read them back in this order, because both are lists of
		// Vector2 with nothing else to tell them apart.
		Unity.GeneratedNetworkCode._WriteArrayVector2_None(networkWriter, wallPos);
		Unity.GeneratedNetworkCode._WriteArrayVector2_None2(networkWriter, objectPos);
		// Two one-byte flags and the agent ID follow the arrays, so their position in the stream
		// depends on the arrays' lengths.
		networkWriter.Write(burntDown);
		networkWriter.Write(makeNoise);
		networkWriter.Write(myAgentID);
		SendCommandInternal(networkWriter, 0, "CmdDestroyWall");
	}

	/// <summary>
	/// A single tile position is the whole payload. The matching remove, floor and object calls
	/// below use the same layout with a different identifier.
	/// </summary>
	public void CallCmdBuildWall(Vector2 pos)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdBuildWall called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdBuildWall(pos);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdBuildWall);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		// Vector2 is written as its two floats, so the server receives the exact position with no
		// rounding.
		networkWriter.Write(pos);
		SendCommandInternal(networkWriter, 0, "CmdBuildWall");
	}

	/// <summary>
	/// Same payload shape as CallCmdBuildWall; only the kCmd identifier and name differ.
	/// </summary>
	public void CallCmdRemoveWall(Vector2 pos)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdRemoveWall called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdRemoveWall(pos);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdRemoveWall);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(pos);
		SendCommandInternal(networkWriter, 0, "CmdRemoveWall");
	}

	/// <summary>
	/// Same payload shape as CallCmdBuildWall; only the kCmd identifier and name differ.
	/// </summary>
	public void CallCmdBuildFloor(Vector2 pos)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdBuildFloor called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdBuildFloor(pos);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdBuildFloor);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(pos);
		SendCommandInternal(networkWriter, 0, "CmdBuildFloor");
	}

	/// <summary>
	/// Same payload shape as CallCmdBuildWall; only the kCmd identifier and name differ.
	/// </summary>
	public void CallCmdRemoveFloor(Vector2 pos)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdRemoveFloor called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdRemoveFloor(pos);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdRemoveFloor);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(pos);
		SendCommandInternal(networkWriter, 0, "CmdRemoveFloor");
	}

	/// <summary>
	/// The object is named by a string rather than an ID, because it does not exist yet on the
	/// server.
	/// </summary>
	public void CallCmdBuildObject(Vector2 pos, string objectName)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdBuildObject called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdBuildObject(pos, objectName);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdBuildObject);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(pos);
		// The string length is variable, so this field must stay last or be matched exactly by the
		// reader's order.
		networkWriter.Write(objectName);
		SendCommandInternal(networkWriter, 0, "CmdBuildObject");
	}

	/// <summary>
	/// Removal targets an existing networked object by its instance ID, not by a position as in the
	/// wall and floor removals.
	/// </summary>
	public void CallCmdRemoveObject(NetworkInstanceId objectNetID)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdRemoveObject called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdRemoveObject(objectNetID);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdRemoveObject);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(objectNetID);
		SendCommandInternal(networkWriter, 0, "CmdRemoveObject");
	}

	/// <summary>
	/// Sends a dialogue key string, an importance flag and the speaking agent's ID, in that order.
	/// </summary>
	public void CallCmdSayDialogue(string type, bool importantText, NetworkInstanceId agentNetID)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdSayDialogue called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdSayDialogue(type, importantText, agentNetID);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdSayDialogue);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(type);
		networkWriter.Write(importantText);
		networkWriter.Write(agentNetID);
		SendCommandInternal(networkWriter, 0, "CmdSayDialogue");
	}

	/// <summary>
	/// Three strings and an int travel together. The int is packed after the strings, so its offset
	/// depends on their lengths.
	/// </summary>
	public void CallCmdSendChatAnnouncement(string myMessage, string myMessage2, string myMessage3, int myMessage4)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdSendChatAnnouncement called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdSendChatAnnouncement(myMessage, myMessage2, myMessage3, myMessage4);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdSendChatAnnouncement);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(myMessage);
		networkWriter.Write(myMessage2);
		networkWriter.Write(myMessage3);
		// The same int-to-uint packing applies here as for health: values up to 240 take one byte.
		networkWriter.WritePackedUInt32((uint)myMessage4);
		SendCommandInternal(networkWriter, 0, "CmdSendChatAnnouncement");
	}

	/// <summary>
	/// Carries one free-form string. CallCmdSendChatMessageEmote below has the same layout under
	/// its own identifier.
	/// </summary>
	public void CallCmdSendChatMessage(string myMessage)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdSendChatMessage called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdSendChatMessage(myMessage);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdSendChatMessage);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(myMessage);
		SendCommandInternal(networkWriter, 0, "CmdSendChatMessage");
	}

	/// <summary>
	/// Same layout as CallCmdSendChatMessage. The server tells the two apart only by the kCmd
	/// identifier.
	/// </summary>
	public void CallCmdSendChatMessageEmote(string myMessage)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdSendChatMessageEmote called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdSendChatMessageEmote(myMessage);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdSendChatMessageEmote);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(myMessage);
		SendCommandInternal(networkWriter, 0, "CmdSendChatMessageEmote");
	}

	/// <summary>
	/// Sends the caller's position together with a strike count, both of which the server reads in
	/// this order.
	/// </summary>
	public void CallCmdOwnCheckPosition(Vector2 myPosition, int strikes)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdOwnCheckPosition called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdOwnCheckPosition(myPosition, strikes);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdOwnCheckPosition);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(myPosition);
		networkWriter.WritePackedUInt32((uint)strikes);
		SendCommandInternal(networkWriter, 0, "CmdOwnCheckPosition");
	}

	/// <summary>
	/// Three packed ints follow the object ID. Zero or small counts cost one byte each, while
	/// negative values cost five.
	/// </summary>
	public void CallCmdOwnCheck(NetworkInstanceId affectedGameObjectID, int ownCheckNum, int strikes, int fireID)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdOwnCheck called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdOwnCheck(affectedGameObjectID, ownCheckNum, strikes, fireID);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdOwnCheck);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(affectedGameObjectID);
		networkWriter.WritePackedUInt32((uint)ownCheckNum);
		networkWriter.WritePackedUInt32((uint)strikes);
		networkWriter.WritePackedUInt32((uint)fireID);
		SendCommandInternal(networkWriter, 0, "CmdOwnCheck");
	}

	/// <summary>
	/// Same layout as CallCmdOwnCheck, except that a wall is addressed by its Vector2 position
	/// because walls here have no instance ID.
	/// </summary>
	public void CallCmdOwnCheckWall(Vector2 wallPos, int ownCheckNum, int strikes, int fireID)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdOwnCheckWall called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdOwnCheckWall(wallPos, ownCheckNum, strikes, fireID);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdOwnCheckWall);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(wallPos);
		networkWriter.WritePackedUInt32((uint)ownCheckNum);
		networkWriter.WritePackedUInt32((uint)strikes);
		networkWriter.WritePackedUInt32((uint)fireID);
		SendCommandInternal(networkWriter, 0, "CmdOwnCheckWall");
	}

	/// <summary>
	/// Sends only the ID of the agent whose owners are to be checked.
	/// </summary>
	public void CallCmdOwnCheckSlaveOwners(NetworkInstanceId slaveID)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdOwnCheckSlaveOwners called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdOwnCheckSlaveOwners(slaveID);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdOwnCheckSlaveOwners);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(slaveID);
		SendCommandInternal(networkWriter, 0, "CmdOwnCheckSlaveOwners");
	}

	/// <summary>
	/// Carries only the other agent's ID. The mind-control calls below use the same layout.
	/// </summary>
	public void CallCmdFollowerAlert(NetworkInstanceId otherAgentID)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdFollowerAlert called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdFollowerAlert(otherAgentID);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdFollowerAlert);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(otherAgentID);
		SendCommandInternal(networkWriter, 0, "CmdFollowerAlert");
	}

	/// <summary>
	/// Same layout as CallCmdFollowerAlert, with its own identifier.
	/// </summary>
	public void CallCmdMindControl(NetworkInstanceId otherAgentID)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdMindControl called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdMindControl(otherAgentID);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdMindControl);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(otherAgentID);
		SendCommandInternal(networkWriter, 0, "CmdMindControl");
	}

	/// <summary>
	/// Same layout as CallCmdMindControl. The server distinguishes starting from stopping only by
	/// the kCmd identifier.
	/// </summary>
	public void CallCmdStopMindControl(NetworkInstanceId otherAgentID)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdStopMindControl called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdStopMindControl(otherAgentID);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdStopMindControl);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(otherAgentID);
		SendCommandInternal(networkWriter, 0, "CmdStopMindControl");
	}

	/// <summary>
	/// Sends no target. Whatever agents are affected has to be worked out on the server from this
	/// object alone.
	/// </summary>
	public void CallCmdStopAgentsUnderMindControl()
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdStopAgentsUnderMindControl called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdStopAgentsUnderMindControl();
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdStopAgentsUnderMindControl);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendCommandInternal(networkWriter, 0, "CmdStopAgentsUnderMindControl");
	}

	/// <summary>
	/// This is the widest payload in this set: a position, a volume, three instance IDs, a string
	/// and a bool. The order written here must match the server's reads field by field.
	/// </summary>
	public void CallCmdSpawnNoise(Vector2 noisePos, float noiseVolume, NetworkInstanceId sourceObjectID, string noiseType, NetworkInstanceId searchAgentSourceID, bool dontAttract, NetworkInstanceId targetAgentID)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdSpawnNoise called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdSpawnNoise(noisePos, noiseVolume, sourceObjectID, noiseType, searchAgentSourceID, dontAttract, targetAgentID);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdSpawnNoise);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(noisePos);
		// The volume is written as a raw four-byte float rather than packed, so fractional values
		// such as 0.5 arrive unchanged.
		networkWriter.Write(noiseVolume);
		networkWriter.Write(sourceObjectID);
		networkWriter.Write(noiseType);
		networkWriter.Write(searchAgentSourceID);
		networkWriter.Write(dontAttract);
		networkWriter.Write(targetAgentID);
		SendCommandInternal(networkWriter, 0, "CmdSpawnNoise");
	}

	/// <summary>
	/// The agent and spawn types are sent as strings after the location and source agent ID, so the
	/// server decides what to instantiate from their text.
	/// </summary>
	public void CallCmdSpawnAgent(Vector2 spawnLocation, NetworkInstanceId cameFromAgentID, string agentType, string spawnType)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdSpawnAgent called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdSpawnAgent(spawnLocation, cameFromAgentID, agentType, spawnType);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdSpawnAgent);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(spawnLocation);
		networkWriter.Write(cameFromAgentID);
		networkWriter.Write(agentType);
		networkWriter.Write(spawnType);
		SendCommandInternal(networkWriter, 0, "CmdSpawnAgent");
	}

	/// <summary>
	/// The debt amount is sent as a packed int. A debt of 200 takes one byte, and a larger amount
	/// such as 1000 takes two.
	/// </summary>
	public void CallCmdSpawnAssassins(int myDebt)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdSpawnAssassins called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdSpawnAssassins(myDebt);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdSpawnAssassins);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)myDebt);
		SendCommandInternal(networkWriter, 0, "CmdSpawnAssassins");
	}

	/// <summary>
	/// The animation is chosen by an int index packed after the target object's ID.
	/// </summary>
	public void CallCmdPlayObjectAnim(NetworkInstanceId objectID, int animNum)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdPlayObjectAnim called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdPlayObjectAnim(objectID, animNum);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdPlayObjectAnim);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(objectID);
		networkWriter.WritePackedUInt32((uint)animNum);
		SendCommandInternal(networkWriter, 0, "CmdPlayObjectAnim");
	}

	/// <summary>
	/// No arguments; the message consists of just the header, identifier and netId.
	/// </summary>
	public void CallCmdAgentFlash()
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdAgentFlash called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdAgentFlash();
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdAgentFlash);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendCommandInternal(networkWriter, 0, "CmdAgentFlash");
	}

	/// <summary>
	/// The byte is widened to uint and packed. Values from 0 to 240 stay one byte, while 241 to 255
	/// take two.
	/// </summary>
	public void CallCmdScreenEffect(byte effectNameByte)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdScreenEffect called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdScreenEffect(effectNameByte);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdScreenEffect);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)effectNameByte);
		SendCommandInternal(networkWriter, 0, "CmdScreenEffect");
	}

	/// <summary>
	/// No arguments. The server answers from its own state, identified only by which object asked.
	/// </summary>
	public void CallCmdRetrieveLoadLevelStuff()
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdRetrieveLoadLevelStuff called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdRetrieveLoadLevelStuff();
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdRetrieveLoadLevelStuff);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendCommandInternal(networkWriter, 0, "CmdRetrieveLoadLevelStuff");
	}

	/// <summary>
	/// Same layout as CallCmdRetrieveLoadLevelStuff; only the kCmd identifier and name differ.
	/// </summary>
	public void CallCmdRetrieveLoadLevelStuff3()
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdRetrieveLoadLevelStuff3 called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdRetrieveLoadLevelStuff3();
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdRetrieveLoadLevelStuff3);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendCommandInternal(networkWriter, 0, "CmdRetrieveLoadLevelStuff3");
	}

	/// <summary>
	/// Same layout as CallCmdRetrieveLoadLevelStuff; only the kCmd identifier and name differ.
	/// </summary>
	public void CallCmdRetrieveLoadLevelStuff4()
	{
		if (!NetworkClient.active)
		{
			Debug.LogError((object)"Command function CmdRetrieveLoadLevelStuff4 called on server.");
			return;
		}
		if (base.isServer)
		{
			CmdRetrieveLoadLevelStuff4();
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdRetrieveLoadLevelStuff4);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendCommandInternal(networkWriter, 0, "CmdRetrieveLoadLevelStuff4");
	}
}
