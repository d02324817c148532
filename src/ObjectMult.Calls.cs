/*
 * Wraps each networked command and RPC in a Call method that either runs the call or serializes
 * it. A command wrapper needs an active client. On the host, where isServer is also true, it calls
 * the Cmd method directly. On a pure client it writes a header of a zero short, the short 5, the
 * method's hash constant and this object's netId, then the arguments in parameter order, and sends
 * through SendCommandInternal. An RPC wrapper needs an active server, builds the same header with
 * the short 2 and sends through SendRPCInternal. Every message uses channel 0.
 */
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Senders for the commands and RPCs that the rest of the game calls through Call*: on the host a command runs at
/// once, otherwise the arguments are written after the hash and netId and sent.
/// </summary>
public partial class ObjectMult : ObjectMultPlayfield
{
	/// <summary>
	/// Argument-free command. From a pure client the message holds only the zero short, 5,
	/// kCmdCmdBecomeHidden and this object's netId.
	/// </summary>
	public void CallCmdBecomeHidden()
	{
		// Without an active client the wrapper only logs an error and returns, so nothing runs and
		// nothing is sent.
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdBecomeHidden called on server.");
			return;
		}
		// A host has both client and server active. Calling the Cmd body here skips building a
		// message addressed to itself, and the effect happens before this method returns.
		if (isServer)
		{
			CmdBecomeHidden();
			return;
		}
		// A fresh writer is made for each call, and the header fields are always written in this
		// fixed order before any argument.
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		// The hash constant selects which command the message stands for; each wrapper uses its
		// own kCmd field.
		networkWriter.WritePackedUInt32((uint)kCmdCmdBecomeHidden);
		// The netId identifies the object this command is addressed to.
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		// 0 is the channel index, and the last argument is the command's name.
		SendCommandInternal(networkWriter, 0, "CmdBecomeHidden");
	}

	/// <summary>
	/// Same argument-free layout as CallCmdBecomeHidden; only the hash kCmdCmdBecomeNotHidden and
	/// the logged name differ.
	/// </summary>
	public void CallCmdBecomeNotHidden()
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdBecomeNotHidden called on server.");
			return;
		}
		if (isServer)
		{
			CmdBecomeNotHidden();
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdBecomeNotHidden);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendCommandInternal(networkWriter, 0, "CmdBecomeNotHidden");
	}

	/// <summary>
	/// Writes the target object's id and then doDisappear after the header. Because doDisappear
	/// defaults to false, callers that pass only the id still send that bool explicitly.
	/// </summary>
	public void CallCmdDestroyHoistingObject(NetworkInstanceId myObjectID, bool doDisappear = false)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdDestroyHoistingObject called on server.");
			return;
		}
		if (isServer)
		{
			CmdDestroyHoistingObject(myObjectID, doDisappear);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdDestroyHoistingObject);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(myObjectID);
		networkWriter.Write(doDisappear);
		SendCommandInternal(networkWriter, 0, "CmdDestroyHoistingObject");
	}

	/// <summary>
	/// Argument-free command. On the host CmdDisappear runs inside this call, while a pure client
	/// only sends the message and returns before the server has acted.
	/// </summary>
	public void CallCmdDisappear()
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdDisappear called on server.");
			return;
		}
		if (isServer)
		{
			CmdDisappear();
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdDisappear);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendCommandInternal(networkWriter, 0, "CmdDisappear");
	}

	/// <summary>
	/// Same empty layout as CallCmdDisappear under its own hash, kCmdCmdDisappearEndOfLevel.
	/// Calling the wrong wrapper would run the other command body.
	/// </summary>
	public void CallCmdDisappearEndOfLevel()
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdDisappearEndOfLevel called on server.");
			return;
		}
		if (isServer)
		{
			CmdDisappearEndOfLevel();
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdDisappearEndOfLevel);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendCommandInternal(networkWriter, 0, "CmdDisappearEndOfLevel");
	}

	/// <summary>
	/// Argument-free command keyed by kCmdCmdDisappearNoDead; the header alone names both the
	/// command and the object.
	/// </summary>
	public void CallCmdDisappearNoDead()
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdDisappearNoDead called on server.");
			return;
		}
		if (isServer)
		{
			CmdDisappearNoDead();
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdDisappearNoDead);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendCommandInternal(networkWriter, 0, "CmdDisappearNoDead");
	}

	/// <summary>
	/// Argument-free command. From a pure client it only sends, so no local state changes inside
	/// this call.
	/// </summary>
	public void CallCmdEnterBox()
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdEnterBox called on server.");
			return;
		}
		if (isServer)
		{
			CmdEnterBox();
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdEnterBox);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendCommandInternal(networkWriter, 0, "CmdEnterBox");
	}

	/// <summary>
	/// Mirror of CallCmdEnterBox with kCmdCmdExitBox. The host runs each at once, and a client
	/// sends each as it is called.
	/// </summary>
	public void CallCmdExitBox()
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdExitBox called on server.");
			return;
		}
		if (isServer)
		{
			CmdExitBox();
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdExitBox);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendCommandInternal(networkWriter, 0, "CmdExitBox");
	}

	/// <summary>
	/// Sends one int, gibType, written packed after the header.
	/// </summary>
	public void CallCmdGib(int gibType)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdGib called on server.");
			return;
		}
		if (isServer)
		{
			CmdGib(gibType);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdGib);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		// gibType is cast to uint for packed writing. A negative value such as -1 goes out as
		// 4294967295 and is recovered only if the reader casts back to int.
		networkWriter.WritePackedUInt32((uint)gibType);
		SendCommandInternal(networkWriter, 0, "CmdGib");
	}

	/// <summary>
	/// healthNum is sent packed as an unsigned value. A negative amount crosses only through the
	/// wrap-around cast: -10 goes out as 4294967286.
	/// </summary>
	public void CallCmdGiveFollowersHealth(int healthNum)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdGiveFollowersHealth called on server.");
			return;
		}
		if (isServer)
		{
			CmdGiveFollowersHealth(healthNum);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdGiveFollowersHealth);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)healthNum);
		SendCommandInternal(networkWriter, 0, "CmdGiveFollowersHealth");
	}

	/// <summary>
	/// Argument-free command under kCmdCmdMechDisappear. Like the other Disappear wrappers, it
	/// needs an active client even when called on the host.
	/// </summary>
	public void CallCmdMechDisappear()
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdMechDisappear called on server.");
			return;
		}
		if (isServer)
		{
			CmdMechDisappear();
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdMechDisappear);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendCommandInternal(networkWriter, 0, "CmdMechDisappear");
	}

	/// <summary>
	/// Writes the target object's id and then the action string after the header; the action
	/// travels as text rather than as a code.
	/// </summary>
	public void CallCmdObjectAction(NetworkInstanceId objectID, string myAction)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdObjectAction called on server.");
			return;
		}
		if (isServer)
		{
			CmdObjectAction(objectID, myAction);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdObjectAction);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(objectID);
		networkWriter.Write(myAction);
		SendCommandInternal(networkWriter, 0, "CmdObjectAction");
	}

	/// <summary>
	/// Same as CallCmdObjectAction with one float appended after the action string; the float is
	/// written as is, not packed.
	/// </summary>
	public void CallCmdObjectActionExtraFloat(NetworkInstanceId objectID, string myAction, float extraFloat)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdObjectActionExtraFloat called on server.");
			return;
		}
		if (isServer)
		{
			CmdObjectActionExtraFloat(objectID, myAction, extraFloat);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdObjectActionExtraFloat);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(objectID);
		networkWriter.Write(myAction);
		networkWriter.Write(extraFloat);
		SendCommandInternal(networkWriter, 0, "CmdObjectActionExtraFloat");
	}

	/// <summary>
	/// Carries two ids: the object acted on first, then the action string, then the extra object's
	/// id. Swapping the two ids at a call site would swap their roles.
	/// </summary>
	public void CallCmdObjectActionExtraObjectID(NetworkInstanceId objectID, string myAction, NetworkInstanceId extraObjectID)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdObjectActionExtraObjectID called on server.");
			return;
		}
		if (isServer)
		{
			CmdObjectActionExtraObjectID(objectID, myAction, extraObjectID);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdObjectActionExtraObjectID);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(objectID);
		networkWriter.Write(myAction);
		networkWriter.Write(extraObjectID);
		SendCommandInternal(networkWriter, 0, "CmdObjectActionExtraObjectID");
	}

	/// <summary>
	/// ObjectAction variant with a second string appended after the action. Both strings are
	/// written whole, so their length adds directly to the message.
	/// </summary>
	public void CallCmdObjectActionExtraString(NetworkInstanceId objectID, string myAction, string extraString)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdObjectActionExtraString called on server.");
			return;
		}
		if (isServer)
		{
			CmdObjectActionExtraString(objectID, myAction, extraString);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdObjectActionExtraString);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(objectID);
		networkWriter.Write(myAction);
		networkWriter.Write(extraString);
		SendCommandInternal(networkWriter, 0, "CmdObjectActionExtraString");
	}

	/// <summary>
	/// Sends the status effect's name followed by showText. On the host CmdRemoveStatusEffect
	/// receives the same two values directly.
	/// </summary>
	public void CallCmdRemoveStatusEffect(string statusEffectName, bool showText)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdRemoveStatusEffect called on server.");
			return;
		}
		if (isServer)
		{
			CmdRemoveStatusEffect(statusEffectName, showText);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdRemoveStatusEffect);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(statusEffectName);
		networkWriter.Write(showText);
		SendCommandInternal(networkWriter, 0, "CmdRemoveStatusEffect");
	}

	/// <summary>
	/// Writes a single bool after the header. The same flag reaches CmdSetSuperSpecial whether it
	/// runs locally on the host or over the network.
	/// </summary>
	public void CallCmdSetSuperSpecial(bool isSuperSpecial)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdSetSuperSpecial called on server.");
			return;
		}
		if (isServer)
		{
			CmdSetSuperSpecial(isSuperSpecial);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdSetSuperSpecial);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(isSuperSpecial);
		SendCommandInternal(networkWriter, 0, "CmdSetSuperSpecial");
	}

	/// <summary>
	/// Writes knockedOut, arrested and resurrect as three separate bools in that order.
	/// CallRpcSetupDeath adds a fourth, noSFX.
	/// </summary>
	public void CallCmdSetupDeath(bool knockedOut, bool arrested, bool resurrect)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdSetupDeath called on server.");
			return;
		}
		if (isServer)
		{
			CmdSetupDeath(knockedOut, arrested, resurrect);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdSetupDeath);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(knockedOut);
		networkWriter.Write(arrested);
		networkWriter.Write(resurrect);
		SendCommandInternal(networkWriter, 0, "CmdSetupDeath");
	}

	/// <summary>
	/// NPC form of CallCmdSetupDeath: the affected agent's id is written before the same three
	/// bools.
	/// </summary>
	public void CallCmdSetupDeathNPC(NetworkInstanceId myAgentID, bool knockedOut, bool arrested, bool resurrect)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdSetupDeathNPC called on server.");
			return;
		}
		if (isServer)
		{
			CmdSetupDeathNPC(myAgentID, knockedOut, arrested, resurrect);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdSetupDeathNPC);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(myAgentID);
		networkWriter.Write(knockedOut);
		networkWriter.Write(arrested);
		networkWriter.Write(resurrect);
		SendCommandInternal(networkWriter, 0, "CmdSetupDeathNPC");
	}

	/// <summary>
	/// The widest command here: agent id, position as Vector2, the explosion type, immediateHit,
	/// the packed explosionNetID and mustHitOnServer. A negative explosionNetID goes out wrapped,
	/// so -1 becomes 4294967295.
	/// </summary>
	public void CallCmdSpawnExplosion(NetworkInstanceId agentID, Vector2 explosionPos, byte explosionTypeByte, bool immediateHit, int explosionNetID, bool mustHitOnServer)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdSpawnExplosion called on server.");
			return;
		}
		if (isServer)
		{
			CmdSpawnExplosion(agentID, explosionPos, explosionTypeByte, immediateHit, explosionNetID, mustHitOnServer);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdSpawnExplosion);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(agentID);
		networkWriter.Write(explosionPos);
		// The byte is widened to uint before packing, so every value from 0 to 255 passes
		// unchanged.
		networkWriter.WritePackedUInt32((uint)explosionTypeByte);
		networkWriter.Write(immediateHit);
		networkWriter.WritePackedUInt32((uint)explosionNetID);
		networkWriter.Write(mustHitOnServer);
		SendCommandInternal(networkWriter, 0, "CmdSpawnExplosion");
	}

	/// <summary>
	/// On the wire the action string comes first and the affected object's id second, the reverse
	/// of the ObjectAction wrappers.
	/// </summary>
	public void CallCmdSpecialAbility(string myAction, NetworkInstanceId affectedObjectID)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdSpecialAbility called on server.");
			return;
		}
		if (isServer)
		{
			CmdSpecialAbility(myAction, affectedObjectID);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdSpecialAbility);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(myAction);
		networkWriter.Write(affectedObjectID);
		SendCommandInternal(networkWriter, 0, "CmdSpecialAbility");
	}

	/// <summary>
	/// Writes the id passed in myNetID after the sender's own netId, so the message carries two
	/// ids.
	/// </summary>
	public void CallCmdStopInteract(NetworkInstanceId myNetID)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdStopInteract called on server.");
			return;
		}
		if (isServer)
		{
			CmdStopInteract(myNetID);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdStopInteract);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(myNetID);
		SendCommandInternal(networkWriter, 0, "CmdStopInteract");
	}

	/// <summary>
	/// Writes the agent's id, then the item name; the item is identified by its name string, not by
	/// an id.
	/// </summary>
	public void CallCmdTakeItemFromAgent(NetworkInstanceId agentID, string itemName)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdTakeItemFromAgent called on server.");
			return;
		}
		if (isServer)
		{
			CmdTakeItemFromAgent(agentID, itemName);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdTakeItemFromAgent);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(agentID);
		networkWriter.Write(itemName);
		SendCommandInternal(networkWriter, 0, "CmdTakeItemFromAgent");
	}

	/// <summary>
	/// Chest counterpart of CallCmdTakeItemFromAgent, with the same layout: the chest id, then the
	/// item name.
	/// </summary>
	public void CallCmdTakeItemFromChest(NetworkInstanceId chestID, string itemName)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdTakeItemFromChest called on server.");
			return;
		}
		if (isServer)
		{
			CmdTakeItemFromChest(chestID, itemName);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdTakeItemFromChest);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(chestID);
		networkWriter.Write(itemName);
		SendCommandInternal(networkWriter, 0, "CmdTakeItemFromChest");
	}

	/// <summary>
	/// Like CallCmdTakeItemFromAgent, with specialDatabase appended as a bool after the item name.
	/// </summary>
	public void CallCmdTakeItemFromShop(NetworkInstanceId agentID, string itemName, bool specialDatabase)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdTakeItemFromShop called on server.");
			return;
		}
		if (isServer)
		{
			CmdTakeItemFromShop(agentID, itemName, specialDatabase);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdTakeItemFromShop);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(agentID);
		networkWriter.Write(itemName);
		networkWriter.Write(specialDatabase);
		SendCommandInternal(networkWriter, 0, "CmdTakeItemFromShop");
	}

	/// <summary>
	/// Sends the destination and the previous position as full Vector3 values, then bringOthers and
	/// enteringBuilding. CallRpcTeleport writes the same layout under its own hash.
	/// </summary>
	public void CallCmdTeleport(Vector3 pos, Vector3 oldPos, bool bringOthers, bool enteringBuilding)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdTeleport called on server.");
			return;
		}
		if (isServer)
		{
			CmdTeleport(pos, oldPos, bringOthers, enteringBuilding);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdTeleport);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(pos);
		networkWriter.Write(oldPos);
		networkWriter.Write(bringOthers);
		networkWriter.Write(enteringBuilding);
		SendCommandInternal(networkWriter, 0, "CmdTeleport");
	}

	/// <summary>
	/// Sends one Vector3 position after the header. On the host the effects command runs with that
	/// position before this method returns.
	/// </summary>
	public void CallCmdTeleportEffects(Vector3 pos)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdTeleportEffects called on server.");
			return;
		}
		if (isServer)
		{
			CmdTeleportEffects(pos);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdTeleportEffects);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(pos);
		SendCommandInternal(networkWriter, 0, "CmdTeleportEffects");
	}

	/// <summary>
	/// Same single-Vector3 layout as CallCmdTeleportEffects, under kCmdCmdTeleportReturnEffects.
	/// </summary>
	public void CallCmdTeleportReturnEffects(Vector3 pos)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdTeleportReturnEffects called on server.");
			return;
		}
		if (isServer)
		{
			CmdTeleportReturnEffects(pos);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdTeleportReturnEffects);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(pos);
		SendCommandInternal(networkWriter, 0, "CmdTeleportReturnEffects");
	}

	/// <summary>
	/// Argument-free RPC. Unlike the command wrappers there is no isServer branch: after the server
	/// check, the message is always built and handed to SendRPCInternal rather than run locally.
	/// </summary>
	public void CallRpcAcceptQuest()
	{
		// Without an active server the wrapper only logs an error and sends nothing.
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcAcceptQuest called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		// The second header short is 2 for every RPC here, against 5 for every command.
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcAcceptQuest);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendRPCInternal(networkWriter, 0, "RpcAcceptQuest");
	}

	/// <summary>
	/// Sends the agent's id, the packed shookDownNum and playSound. A negative count would wrap: -1
	/// goes out as 4294967295.
	/// </summary>
	public void CallRpcAddShakedownPerson(NetworkInstanceId myAgentID, int shookDownNum, bool playSound)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcAddShakedownPerson called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcAddShakedownPerson);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(myAgentID);
		networkWriter.WritePackedUInt32((uint)shookDownNum);
		networkWriter.Write(playSound);
		SendRPCInternal(networkWriter, 0, "RpcAddShakedownPerson");
	}

	/// <summary>
	/// Writes the points type as a string and extraNum packed; the kind of points travels as text.
	/// </summary>
	public void CallRpcAddSkillPoints(string pointsType, int extraNum)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcAddSkillPoints called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcAddSkillPoints);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(pointsType);
		networkWriter.WritePackedUInt32((uint)extraNum);
		SendRPCInternal(networkWriter, 0, "RpcAddSkillPoints");
	}

	/// <summary>
	/// A stat name and one bool; the stat is chosen by its string name.
	/// </summary>
	public void CallRpcAddToStatBool(string statName, bool trueFalse)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcAddToStatBool called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcAddToStatBool);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(statName);
		networkWriter.Write(trueFalse);
		SendRPCInternal(networkWriter, 0, "RpcAddToStatBool");
	}

	/// <summary>
	/// Same stat-name layout as CallRpcAddToStatBool, but the value is a packed int. Negative
	/// changes travel wrapped: -5 goes out as 4294967291.
	/// </summary>
	public void CallRpcAddToStatInt(string statName, int numPoints)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcAddToStatInt called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcAddToStatInt);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(statName);
		networkWriter.WritePackedUInt32((uint)numPoints);
		SendRPCInternal(networkWriter, 0, "RpcAddToStatInt");
	}

	/// <summary>
	/// Sends only an agent id after the header; no point amount is written.
	/// </summary>
	public void CallRpcChangeElectionPoints(NetworkInstanceId myAgentID)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcChangeElectionPoints called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcChangeElectionPoints);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(myAgentID);
		SendRPCInternal(networkWriter, 0, "RpcChangeElectionPoints");
	}

	/// <summary>
	/// Writes numPoints packed. A drop such as -3 goes out as 4294967293.
	/// </summary>
	public void CallRpcChangeMainElectionScore(int numPoints)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcChangeMainElectionScore called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcChangeMainElectionScore);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)numPoints);
		SendRPCInternal(networkWriter, 0, "RpcChangeMainElectionScore");
	}

	/// <summary>
	/// Writes the player id, the marker type as a string and one extra bool, in that order.
	/// </summary>
	public void CallRpcCreateBigQuestMarker(NetworkInstanceId myPlayerID, string questMarkerType, bool extraVar)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcCreateBigQuestMarker called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcCreateBigQuestMarker);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(myPlayerID);
		networkWriter.Write(questMarkerType);
		networkWriter.Write(extraVar);
		SendRPCInternal(networkWriter, 0, "RpcCreateBigQuestMarker");
	}

	/// <summary>
	/// Writes two Vector2 arrays through _WriteArrayVector2_None, wall positions before object
	/// positions, then burntDown, makeNoise and the agent id. The message grows with the number of
	/// positions.
	/// </summary>
	public void CallRpcDestroyWall(Vector2[] wallPos, Vector2[] objectPos, bool burntDown, bool makeNoise, NetworkInstanceId myAgentID)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcDestroyWall called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcDestroyWall);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		Unity.GeneratedNetworkCode._WriteArrayVector2_None(networkWriter, wallPos);
		Unity.GeneratedNetworkCode._WriteArrayVector2_None(networkWriter, objectPos);
		networkWriter.Write(burntDown);
		networkWriter.Write(makeNoise);
		networkWriter.Write(myAgentID);
		SendRPCInternal(networkWriter, 0, "RpcDestroyWall");
	}

	/// <summary>
	/// Argument-free RPC keyed by kRpcRpcDisappear. It shares its name with CallCmdDisappear but is
	/// sent by the server rather than by a client.
	/// </summary>
	public void CallRpcDisappear()
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcDisappear called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcDisappear);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendRPCInternal(networkWriter, 0, "RpcDisappear");
	}

	/// <summary>
	/// Argument-free RPC under kRpcRpcDisappearNoDead, with the same layout as CallRpcDisappear.
	/// </summary>
	public void CallRpcDisappearNoDead()
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcDisappearNoDead called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcDisappearNoDead);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendRPCInternal(networkWriter, 0, "RpcDisappearNoDead");
	}

	/// <summary>
	/// Server-side sender; the header and netId make up the whole message.
	/// </summary>
	public void CallRpcEnterBox()
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcEnterBox called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcEnterBox);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendRPCInternal(networkWriter, 0, "RpcEnterBox");
	}

	/// <summary>
	/// Mirror of CallRpcEnterBox, with kRpcRpcExitBox.
	/// </summary>
	public void CallRpcExitBox()
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcExitBox called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcExitBox);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendRPCInternal(networkWriter, 0, "RpcExitBox");
	}

	/// <summary>
	/// Argument-free RPC. Without an active server it only logs.
	/// </summary>
	public void CallRpcFellInHole()
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcFellInHole called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcFellInHole);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendRPCInternal(networkWriter, 0, "RpcFellInHole");
	}

	/// <summary>
	/// Argument-free RPC under kRpcRpcFellInHoleReturnNPC, with the same layout as
	/// CallRpcFellInHole.
	/// </summary>
	public void CallRpcFellInHoleReturnNPC()
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcFellInHoleReturnNPC called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcFellInHoleReturnNPC);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendRPCInternal(networkWriter, 0, "RpcFellInHoleReturnNPC");
	}

	/// <summary>
	/// Writes gibType packed, the same single packed int that CallCmdGib carries.
	/// </summary>
	public void CallRpcGib(int gibType)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcGib called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcGib);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)gibType);
		SendRPCInternal(networkWriter, 0, "RpcGib");
	}

	/// <summary>
	/// Sends eventNum packed as an unsigned value after the header; a negative number would wrap.
	/// </summary>
	public void CallRpcLevelFeelingEvent(int eventNum)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcLevelFeelingEvent called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcLevelFeelingEvent);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)eventNum);
		SendRPCInternal(networkWriter, 0, "RpcLevelFeelingEvent");
	}

	/// <summary>
	/// Mixed layout: the notification type string, the quest number packed, the player id, then the
	/// extra string.
	/// </summary>
	public void CallRpcPlayQuestNotification(string notificationType, int myQuestNum, NetworkInstanceId myPlayerID, string extraString)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcPlayQuestNotification called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcPlayQuestNotification);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(notificationType);
		networkWriter.WritePackedUInt32((uint)myQuestNum);
		networkWriter.Write(myPlayerID);
		networkWriter.Write(extraString);
		SendRPCInternal(networkWriter, 0, "RpcPlayQuestNotification");
	}

	/// <summary>
	/// Writes the agent id, then the packed amount. Unlike CallRpcAddShakedownPerson, there is no
	/// sound flag.
	/// </summary>
	public void CallRpcRemoveShakedownPerson(NetworkInstanceId myAgentID, int shakedownAmount)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcRemoveShakedownPerson called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcRemoveShakedownPerson);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(myAgentID);
		networkWriter.WritePackedUInt32((uint)shakedownAmount);
		SendRPCInternal(networkWriter, 0, "RpcRemoveShakedownPerson");
	}

	/// <summary>
	/// Adds cameFromClient after the name and showText, a third value the command form does not
	/// carry.
	/// </summary>
	public void CallRpcRemoveStatusEffect(string statusEffectName, bool showText, NetworkInstanceId cameFromClient)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcRemoveStatusEffect called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcRemoveStatusEffect);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(statusEffectName);
		networkWriter.Write(showText);
		networkWriter.Write(cameFromClient);
		SendRPCInternal(networkWriter, 0, "RpcRemoveStatusEffect");
	}

	/// <summary>
	/// Argument-free RPC; only the header identifies it.
	/// </summary>
	public void CallRpcRespawnAsGhost()
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcRespawnAsGhost called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcRespawnAsGhost);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendRPCInternal(networkWriter, 0, "RpcRespawnAsGhost");
	}

	/// <summary>
	/// Writes wasKnockedOut, agentHealth packed, then isZombie. Health below zero would wrap
	/// through the uint cast.
	/// </summary>
	public void CallRpcResurrect(bool wasKnockedOut, int agentHealth, bool isZombie)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcResurrect called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcResurrect);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(wasKnockedOut);
		networkWriter.WritePackedUInt32((uint)agentHealth);
		networkWriter.Write(isZombie);
		SendRPCInternal(networkWriter, 0, "RpcResurrect");
	}

	/// <summary>
	/// Sends the agent's id alone after the header.
	/// </summary>
	public void CallRpcResurrectFromKnockout(NetworkInstanceId myAgentID)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcResurrectFromKnockout called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcResurrectFromKnockout);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(myAgentID);
		SendRPCInternal(networkWriter, 0, "RpcResurrectFromKnockout");
	}

	/// <summary>
	/// Writes myHealth packed after the header.
	/// </summary>
	public void CallRpcReturnFromGhost(int myHealth)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcReturnFromGhost called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcReturnFromGhost);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)myHealth);
		SendRPCInternal(networkWriter, 0, "RpcReturnFromGhost");
	}

	/// <summary>
	/// Writes four bools in the order knockedOut, arrested, resurrect, noSFX; the first three line
	/// up with CallCmdSetupDeath.
	/// </summary>
	public void CallRpcSetupDeath(bool knockedOut, bool arrested, bool resurrect, bool noSFX)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcSetupDeath called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcSetupDeath);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(knockedOut);
		networkWriter.Write(arrested);
		networkWriter.Write(resurrect);
		networkWriter.Write(noSFX);
		SendRPCInternal(networkWriter, 0, "RpcSetupDeath");
	}

	/// <summary>
	/// Argument-free RPC keyed by kRpcRpcSpawnAssassins.
	/// </summary>
	public void CallRpcSpawnAssassins()
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcSpawnAssassins called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcSpawnAssassins);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendRPCInternal(networkWriter, 0, "RpcSpawnAssassins");
	}

	/// <summary>
	/// Sends the bomb's position as a full Vector3.
	/// </summary>
	public void CallRpcSpawnBombFalling(Vector3 bombPos)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcSpawnBombFalling called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcSpawnBombFalling);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(bombPos);
		SendRPCInternal(networkWriter, 0, "RpcSpawnBombFalling");
	}

	/// <summary>
	/// Argument-free RPC under kRpcRpcStopClock.
	/// </summary>
	public void CallRpcStopClock()
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcStopClock called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcStopClock);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendRPCInternal(networkWriter, 0, "RpcStopClock");
	}

	/// <summary>
	/// Sends the other agent's id after this object's netId, so two ids travel.
	/// </summary>
	public void CallRpcStopMindControl(NetworkInstanceId otherAgentID)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcStopMindControl called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcStopMindControl);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(otherAgentID);
		SendRPCInternal(networkWriter, 0, "RpcStopMindControl");
	}

	/// <summary>
	/// Same four-field layout as CallCmdTeleport, sent from the server with header short 2.
	/// </summary>
	public void CallRpcTeleport(Vector3 pos, Vector3 oldPos, bool bringOthers, bool enteringBuilding)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcTeleport called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcTeleport);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(pos);
		networkWriter.Write(oldPos);
		networkWriter.Write(bringOthers);
		networkWriter.Write(enteringBuilding);
		SendRPCInternal(networkWriter, 0, "RpcTeleport");
	}

	/// <summary>
	/// One Vector3 after the header, matching CallCmdTeleportEffects.
	/// </summary>
	public void CallRpcTeleportEffects(Vector3 pos)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcTeleportEffects called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcTeleportEffects);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(pos);
		SendRPCInternal(networkWriter, 0, "RpcTeleportEffects");
	}

	/// <summary>
	/// One Vector3 after the header, matching CallCmdTeleportReturnEffects.
	/// </summary>
	public void CallRpcTeleportReturnEffects(Vector3 pos)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcTeleportReturnEffects called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcTeleportReturnEffects);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(pos);
		SendRPCInternal(networkWriter, 0, "RpcTeleportReturnEffects");
	}

	/// <summary>
	/// Sends only the target position. Compared with CallRpcTeleport, it carries no old position
	/// and no flags.
	/// </summary>
	public void CallRpcTeleportToLocation(Vector3 pos)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcTeleportToLocation called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcTeleportToLocation);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(pos);
		SendRPCInternal(networkWriter, 0, "RpcTeleportToLocation");
	}

	/// <summary>
	/// Two strings, the unlock name and then the unlock type; the unlock is named by text on the
	/// wire.
	/// </summary>
	public void CallRpcUnlock(string unlockName, string unlockType)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcUnlock called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcUnlock);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(unlockName);
		networkWriter.Write(unlockType);
		SendRPCInternal(networkWriter, 0, "RpcUnlock");
	}

	/// <summary>
	/// Same two-string layout as CallRpcUnlock, under kRpcRpcUnlockAll.
	/// </summary>
	public void CallRpcUnlockAll(string unlockName, string unlockType)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcUnlockAll called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcUnlockAll);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(unlockName);
		networkWriter.Write(unlockType);
		SendRPCInternal(networkWriter, 0, "RpcUnlockAll");
	}

	/// <summary>
	/// Same two-string layout, under kRpcRpcUnlockAllEarly.
	/// </summary>
	public void CallRpcUnlockAllEarly(string unlockName, string unlockType)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcUnlockAllEarly called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcUnlockAllEarly);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(unlockName);
		networkWriter.Write(unlockType);
		SendRPCInternal(networkWriter, 0, "RpcUnlockAllEarly");
	}

	/// <summary>
	/// Same two-string layout, under kRpcRpcUnlockEarly. The four Unlock senders differ only in
	/// hash and logged name.
	/// </summary>
	public void CallRpcUnlockEarly(string unlockName, string unlockType)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcUnlockEarly called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcUnlockEarly);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(unlockName);
		networkWriter.Write(unlockType);
		SendRPCInternal(networkWriter, 0, "RpcUnlockEarly");
	}

	/// <summary>
	/// Argument-free RPC with the standard header.
	/// </summary>
	public void CallRpcWaitForEveryoneToFinishLevelTimeout()
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcWaitForEveryoneToFinishLevelTimeout called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcWaitForEveryoneToFinishLevelTimeout);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendRPCInternal(networkWriter, 0, "RpcWaitForEveryoneToFinishLevelTimeout");
	}

	/// <summary>
	/// Writes three strings, then the fourth argument, an int written packed.
	/// </summary>
	public void CallRpcSendChatAnnouncement(string myMessage, string myMessage2, string myMessage3, int myMessage4)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcSendChatAnnouncement called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcSendChatAnnouncement);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(myMessage);
		networkWriter.Write(myMessage2);
		networkWriter.Write(myMessage3);
		networkWriter.WritePackedUInt32((uint)myMessage4);
		SendRPCInternal(networkWriter, 0, "RpcSendChatAnnouncement");
	}

	/// <summary>
	/// Writes the effect name, the causing agent's id, showText, dontPrevent and specificTime
	/// packed. A specificTime of -1 would be sent as 4294967295.
	/// </summary>
	public void CallCmdAddStatusEffect(string statusEffectName, NetworkInstanceId causingAgentID, bool showText, bool dontPrevent, int specificTime)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdAddStatusEffect called on server.");
			return;
		}
		if (isServer)
		{
			CmdAddStatusEffect(statusEffectName, causingAgentID, showText, dontPrevent, specificTime);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdAddStatusEffect);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(statusEffectName);
		networkWriter.Write(causingAgentID);
		networkWriter.Write(showText);
		networkWriter.Write(dontPrevent);
		networkWriter.WritePackedUInt32((uint)specificTime);
		SendCommandInternal(networkWriter, 0, "CmdAddStatusEffect");
	}

	/// <summary>
	/// NPC form of CallCmdAddStatusEffect: the affected agent's id comes first, followed by the
	/// same five values in the same order.
	/// </summary>
	public void CallCmdAddStatusEffectNPC(NetworkInstanceId agentID, string statusEffectName, NetworkInstanceId causingAgentID, bool showText, bool dontPrevent, int specificTime)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdAddStatusEffectNPC called on server.");
			return;
		}
		if (isServer)
		{
			CmdAddStatusEffectNPC(agentID, statusEffectName, causingAgentID, showText, dontPrevent, specificTime);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdAddStatusEffectNPC);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(agentID);
		networkWriter.Write(statusEffectName);
		networkWriter.Write(causingAgentID);
		networkWriter.Write(showText);
		networkWriter.Write(dontPrevent);
		networkWriter.WritePackedUInt32((uint)specificTime);
		SendCommandInternal(networkWriter, 0, "CmdAddStatusEffectNPC");
	}

	/// <summary>
	/// cameFromClient sits between showText and dontPrevent, so this order differs from both
	/// command forms and fields cannot be copied across by position.
	/// </summary>
	public void CallRpcAddStatusEffect(string statusEffectName, NetworkInstanceId causingAgentID, bool showText, NetworkInstanceId cameFromClient, bool dontPrevent, int specificTime)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcAddStatusEffect called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcAddStatusEffect);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(statusEffectName);
		networkWriter.Write(causingAgentID);
		networkWriter.Write(showText);
		networkWriter.Write(cameFromClient);
		networkWriter.Write(dontPrevent);
		networkWriter.WritePackedUInt32((uint)specificTime);
		SendRPCInternal(networkWriter, 0, "RpcAddStatusEffect");
	}

	/// <summary>
	/// Sends the id passed as myNetID. CallCmdStopInteract uses the same layout under a different
	/// hash.
	/// </summary>
	public void CallCmdInteract(NetworkInstanceId myNetID)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdInteract called on server.");
			return;
		}
		if (isServer)
		{
			CmdInteract(myNetID);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdInteract);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(myNetID);
		SendCommandInternal(networkWriter, 0, "CmdInteract");
	}

	/// <summary>
	/// Sends the ability's name as a single string.
	/// </summary>
	public void CallCmdAddSpecialAbility(string abilityName)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdAddSpecialAbility called on server.");
			return;
		}
		if (isServer)
		{
			CmdAddSpecialAbility(abilityName);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdAddSpecialAbility);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(abilityName);
		SendCommandInternal(networkWriter, 0, "CmdAddSpecialAbility");
	}

	/// <summary>
	/// Sends one agent id after the header.
	/// </summary>
	public void CallCmdRetrieveTraits(NetworkInstanceId myAgentID)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdRetrieveTraits called on server.");
			return;
		}
		if (isServer)
		{
			CmdRetrieveTraits(myAgentID);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdRetrieveTraits);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(myAgentID);
		SendCommandInternal(networkWriter, 0, "CmdRetrieveTraits");
	}

	/// <summary>
	/// Writes allDeadSetting as one bool.
	/// </summary>
	public void CallRpcAllDead(bool allDeadSetting)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcAllDead called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcAllDead);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(allDeadSetting);
		SendRPCInternal(networkWriter, 0, "RpcAllDead");
	}

	/// <summary>
	/// Sends one Vector2. Unlike CallRpcDestroyWall, it carries a single position, not arrays.
	/// </summary>
	public void CallRpcBuildWall(Vector2 pos)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcBuildWall called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcBuildWall);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(pos);
		SendRPCInternal(networkWriter, 0, "RpcBuildWall");
	}

	/// <summary>
	/// Writes healthNum packed; negative health would wrap through the uint cast.
	/// </summary>
	public void CallRpcChangeHealthFromServer(int healthNum)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcChangeHealthFromServer called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcChangeHealthFromServer);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)healthNum);
		SendRPCInternal(networkWriter, 0, "RpcChangeHealthFromServer");
	}

	/// <summary>
	/// Writes one bool after the header.
	/// </summary>
	public void CallRpcCharactersExceed(bool charactersExceed)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcCharactersExceed called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcCharactersExceed);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(charactersExceed);
		SendRPCInternal(networkWriter, 0, "RpcCharactersExceed");
	}

	/// <summary>
	/// Argument-free RPC keyed by kRpcRpcDestroyExtraLight.
	/// </summary>
	public void CallRpcDestroyExtraLight()
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcDestroyExtraLight called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcDestroyExtraLight);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendRPCInternal(networkWriter, 0, "RpcDestroyExtraLight");
	}

	/// <summary>
	/// Argument-free RPC keyed by kRpcRpcFinishLevel.
	/// </summary>
	public void CallRpcFinishLevel()
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcFinishLevel called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcFinishLevel);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendRPCInternal(networkWriter, 0, "RpcFinishLevel");
	}

	/// <summary>
	/// Argument-free RPC keyed by kRpcRpcForceShowCharacterSelect.
	/// </summary>
	public void CallRpcForceShowCharacterSelect()
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcForceShowCharacterSelect called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcForceShowCharacterSelect);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendRPCInternal(networkWriter, 0, "RpcForceShowCharacterSelect");
	}

	/// <summary>
	/// Sends the syringe contents as a string.
	/// </summary>
	public void CallRpcIdentifySyringe(string syringeContents)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcIdentifySyringe called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcIdentifySyringe);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(syringeContents);
		SendRPCInternal(networkWriter, 0, "RpcIdentifySyringe");
	}

	/// <summary>
	/// Argument-free RPC keyed by kRpcRpcLevelTransition.
	/// </summary>
	public void CallRpcLevelTransition()
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcLevelTransition called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcLevelTransition);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendRPCInternal(networkWriter, 0, "RpcLevelTransition");
	}

	/// <summary>
	/// Writes demoOver as one bool, with the same server check as every other RPC sender.
	/// </summary>
	public void CallRpcSuicide(bool demoOver)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcSuicide called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcSuicide);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(demoOver);
		SendRPCInternal(networkWriter, 0, "RpcSuicide");
	}
}
