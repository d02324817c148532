/*
 * Server-side senders for client RPCs on ObjectMult: each public method turns its arguments into a
 * UNet RPC message and passes it to SendRPCInternal. Every method takes the same path. It refuses
 * and logs when no server is running, then writes a message header, the RPC's kRpc constant and
 * this object's network id, then the arguments in parameter order, and sends on channel 0. Calls
 * share no state; each one builds a fresh NetworkWriter. The order and encoding of the fields
 * written here are the wire format, so whatever reads these messages must match them field for
 * field.
 */
using Unity;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Networking.NetworkSystem;

public partial class ObjectMult : ObjectMultPlayfield
{
	/// <summary>
	/// Sends an RPC with no arguments, so the message holds only the routing fields written below.
	/// </summary>
	public void CallRpcBecomeHidden()
	{
		// Every sender in this file starts with this guard. On a client, NetworkServer.active is
		// false, so the call only logs an error and returns. Nothing is queued, thrown or retried.
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcBecomeHidden called on client.");
			return;
		}
		// Each call gets its own writer, so no buffer is shared between RPCs.
		NetworkWriter val = new NetworkWriter();
		// Every method repeats this header. The zero short reserves the message size slot, and the
		// 2 that follows is UNet's MsgType.Rpc. The size is written into that first slot when the
		// message is finished for sending, so this zero must stay first.
		val.Write((short)0);
		val.Write((short)2);
		// The kRpc constant tells the receiver which RPC to invoke. It is written packed, so it
		// must be read back with the matching packed read.
		val.WritePackedUInt32((uint)kRpcRpcBecomeHidden);
		// This object's own netId tells receivers which instance the RPC belongs to. It is looked
		// up with GetComponent on every call rather than cached.
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		// Every sender in this file passes channel 0 together with the RPC's name.
		SendRPCInternal(val, 0, "RpcBecomeHidden");
	}

	/// <summary>
	/// Sends the interacting agent's id, two team sizes, six arrays and a talk string. Both team
	/// sizes are cast to uint and packed. A size of 3 fits in one byte, while a negative size would
	/// wrap to 4294967295 and take the widest form, so the reader must cast back to int to recover
	/// it.
	/// </summary>
	public void CallRpcInteractSuccessLoadItemsFromChest(NetworkInstanceId myNetID, int teamSize, int otherTeamSize, string[] itemArray, bool[] stealableArray, bool[] questItemArray, int[] invItemCountArray, string[] contentsArray, string[] invContentsArray, string talkString)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcInteractSuccessLoadItemsFromChest called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcInteractSuccessLoadItemsFromChest);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.Write(myNetID);
		val.WritePackedUInt32((uint)teamSize);
		val.WritePackedUInt32((uint)otherTeamSize);
		// Arrays are written in parameter order, each through its own GeneratedNetworkCode helper.
		// Swapping two helper calls or two arguments changes the wire layout even where the
		// element types match.
		GeneratedNetworkCode._WriteArrayString_None(val, itemArray);
		GeneratedNetworkCode._WriteArrayBoolean_None(val, stealableArray);
		GeneratedNetworkCode.fza(val, questItemArray);
		GeneratedNetworkCode.fvo(val, invItemCountArray);
		GeneratedNetworkCode.fxe(val, contentsArray);
		GeneratedNetworkCode.fxf(val, invContentsArray);
		// The talk string comes after all the arrays and must be read last.
		val.Write(talkString);
		SendRPCInternal(val, 0, "RpcInteractSuccessLoadItemsFromChest");
	}

	/// <summary>
	/// Uses the same field order and types as the chest sender above. It has a different hash and a
	/// different set of array helpers, so the receiver dispatches it separately.
	/// </summary>
	public void CallRpcInteractSuccessLoadItemsFromInventory(NetworkInstanceId myNetID, int teamSize, int otherTeamSize, string[] itemArray, bool[] stealableArray, bool[] questItemArray, int[] invItemCountArray, string[] contentsArray, string[] invContentsArray, string talkString)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcInteractSuccessLoadItemsFromInventory called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcInteractSuccessLoadItemsFromInventory);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.Write(myNetID);
		val.WritePackedUInt32((uint)teamSize);
		val.WritePackedUInt32((uint)otherTeamSize);
		GeneratedNetworkCode.fxg(val, itemArray);
		GeneratedNetworkCode.fzb(val, stealableArray);
		GeneratedNetworkCode.fzc(val, questItemArray);
		GeneratedNetworkCode.fvp(val, invItemCountArray);
		GeneratedNetworkCode.fxh(val, contentsArray);
		GeneratedNetworkCode.fxi(val, invContentsArray);
		val.Write(talkString);
		SendRPCInternal(val, 0, "RpcInteractSuccessLoadItemsFromInventory");
	}

	/// <summary>
	/// Combined form. It writes the chest's item names, stealable flags and quest flags, then the
	/// inventory's three arrays of the same kinds, then the inventory counts and the two contents
	/// arrays. Unlike the two single-source senders, it carries the inventory's item names and
	/// flags apart from the chest's.
	/// </summary>
	public void CallRpcInteractSuccessLoadItemsFromChestAndInventory(NetworkInstanceId myNetID, int teamSize, int otherTeamSize, string[] itemArray, bool[] stealableArray, bool[] questItemArray, string[] invItemArray, bool[] invStealableArray, bool[] invQuestItemArray, int[] invItemCountArray, string[] contentsArray, string[] invContentsArray, string talkString)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcInteractSuccessLoadItemsFromChestAndInventory called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcInteractSuccessLoadItemsFromChestAndInventory);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.Write(myNetID);
		val.WritePackedUInt32((uint)teamSize);
		val.WritePackedUInt32((uint)otherTeamSize);
		GeneratedNetworkCode.fxj(val, itemArray);
		GeneratedNetworkCode.fzd(val, stealableArray);
		GeneratedNetworkCode.fze(val, questItemArray);
		GeneratedNetworkCode.fxk(val, invItemArray);
		GeneratedNetworkCode.fzf(val, invStealableArray);
		GeneratedNetworkCode.fzg(val, invQuestItemArray);
		GeneratedNetworkCode.fvq(val, invItemCountArray);
		GeneratedNetworkCode.fxl(val, contentsArray);
		GeneratedNetworkCode.fxm(val, invContentsArray);
		val.Write(talkString);
		SendRPCInternal(val, 0, "RpcInteractSuccessLoadItemsFromChestAndInventory");
	}

	/// <summary>
	/// Only the interacting agent's id follows the header.
	/// </summary>
	public void CallRpcInteractFail(NetworkInstanceId myNetID)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcInteractFail called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcInteractFail);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.Write(myNetID);
		SendRPCInternal(val, 0, "RpcInteractFail");
	}

	/// <summary>
	/// Same as the failure sender, plus one bool written after the id.
	/// </summary>
	public void CallRpcInteractFar(NetworkInstanceId myNetID, bool tempNoOperating)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcInteractFar called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcInteractFar);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.Write(myNetID);
		val.Write(tempNoOperating);
		SendRPCInternal(val, 0, "RpcInteractFar");
	}

	/// <summary>
	/// General object action that carries every optional extra at once: a string, a float and an
	/// object id, in that order. The narrower senders below send subsets of these fields under
	/// their own hashes and in their own orders.
	/// </summary>
	public void CallRpcObjectActionAll(NetworkInstanceId objectID, string myAction, string extraString, float extraFloat, NetworkInstanceId extraObjectID)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcObjectActionAll called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcObjectActionAll);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.Write(objectID);
		val.Write(myAction);
		val.Write(extraString);
		// The float is written directly rather than packed.
		val.Write(extraFloat);
		val.Write(extraObjectID);
		SendRPCInternal(val, 0, "RpcObjectActionAll");
	}

	/// <summary>
	/// Smallest object-action message: the target object's id and the action string.
	/// </summary>
	public void CallRpcObjectAction(NetworkInstanceId objectID, string myAction)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcObjectAction called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcObjectAction);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.Write(objectID);
		val.Write(myAction);
		SendRPCInternal(val, 0, "RpcObjectAction");
	}

	/// <summary>
	/// One extra string follows the action. The reader must take the object id, the action and the
	/// extra in that order.
	/// </summary>
	public void CallRpcObjectActionExtraString(NetworkInstanceId objectID, string myAction, string extraString)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcObjectActionExtraString called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcObjectActionExtraString);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.Write(objectID);
		val.Write(myAction);
		val.Write(extraString);
		SendRPCInternal(val, 0, "RpcObjectActionExtraString");
	}

	/// <summary>
	/// The float follows the action string directly.
	/// </summary>
	public void CallRpcObjectActionExtraFloat(NetworkInstanceId objectID, string myAction, float extraFloat)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcObjectActionExtraFloat called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcObjectActionExtraFloat);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.Write(objectID);
		val.Write(myAction);
		val.Write(extraFloat);
		SendRPCInternal(val, 0, "RpcObjectActionExtraFloat");
	}

	/// <summary>
	/// Here the float comes before the string, the reverse of the general action sender, which
	/// writes the string first.
	/// </summary>
	public void CallRpcObjectActionExtraFloatAndString(NetworkInstanceId objectID, string myAction, float extraFloat, string extraString)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcObjectActionExtraFloatAndString called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcObjectActionExtraFloatAndString);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.Write(objectID);
		val.Write(myAction);
		val.Write(extraFloat);
		val.Write(extraString);
		SendRPCInternal(val, 0, "RpcObjectActionExtraFloatAndString");
	}

	/// <summary>
	/// A second network id follows the action string.
	/// </summary>
	public void CallRpcObjectActionExtraObjectID(NetworkInstanceId objectID, string myAction, NetworkInstanceId extraObjectID)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcObjectActionExtraObjectID called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcObjectActionExtraObjectID);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.Write(objectID);
		val.Write(myAction);
		val.Write(extraObjectID);
		SendRPCInternal(val, 0, "RpcObjectActionExtraObjectID");
	}

	/// <summary>
	/// Writes the object id and then the float. The general action sender instead writes the float
	/// first and the object id last.
	/// </summary>
	public void CallRpcObjectActionExtraObjectIDAndFloat(NetworkInstanceId objectID, string myAction, NetworkInstanceId extraObjectID, float extraFloat)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcObjectActionExtraObjectIDAndFloat called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcObjectActionExtraObjectIDAndFloat);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.Write(objectID);
		val.Write(myAction);
		val.Write(extraObjectID);
		val.Write(extraFloat);
		SendRPCInternal(val, 0, "RpcObjectActionExtraObjectIDAndFloat");
	}

	/// <summary>
	/// Carries only the action string. No target id is sent, so the only object reference in the
	/// message is the header's own netId.
	/// </summary>
	public void CallRpcStopSpecialAbility(string myAction)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcStopSpecialAbility called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcStopSpecialAbility);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.Write(myAction);
		SendRPCInternal(val, 0, "RpcStopSpecialAbility");
	}

	/// <summary>
	/// The action leads, followed by the affected object's id and an extra string. The
	/// object-action senders put the object id first instead.
	/// </summary>
	public void CallRpcSpecialAbility(string myAction, NetworkInstanceId affectedObjectID, string extraString)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcSpecialAbility called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcSpecialAbility);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.Write(myAction);
		val.Write(affectedObjectID);
		val.Write(extraString);
		SendRPCInternal(val, 0, "RpcSpecialAbility");
	}

	/// <summary>
	/// Only the item name follows the header.
	/// </summary>
	public void CallRpcItemFunction(string myItemName)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcItemFunction called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcItemFunction);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.Write(myItemName);
		SendRPCInternal(val, 0, "RpcItemFunction");
	}

	/// <summary>
	/// The agent id is followed by an array of network ids, written by a GeneratedNetworkCode
	/// helper.
	/// </summary>
	public void CallRpcChangeSlaveOwners(NetworkInstanceId myAgentID, NetworkInstanceId[] slaveOwnerArray)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcChangeSlaveOwners called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcChangeSlaveOwners);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.Write(myAgentID);
		GeneratedNetworkCode.fzr(val, slaveOwnerArray);
		SendRPCInternal(val, 0, "RpcChangeSlaveOwners");
	}

	/// <summary>
	/// Writes the chest id and then the item name.
	/// </summary>
	public void CallRpcTakeItemFromChest(NetworkInstanceId chestID, string itemName)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcTakeItemFromChest called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcTakeItemFromChest);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.Write(chestID);
		val.Write(itemName);
		SendRPCInternal(val, 0, "RpcTakeItemFromChest");
	}

	/// <summary>
	/// Only the chest's id follows the header.
	/// </summary>
	public void CallRpcMakeChestNonInteractable(NetworkInstanceId chestID)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcMakeChestNonInteractable called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcMakeChestNonInteractable);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.Write(chestID);
		SendRPCInternal(val, 0, "RpcMakeChestNonInteractable");
	}

	/// <summary>
	/// Writes the agent id, the item name and a bool flag, in that order.
	/// </summary>
	public void CallRpcTakeItemFromShop(NetworkInstanceId agentID, string itemName, bool specialDatabase)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcTakeItemFromShop called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcTakeItemFromShop);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.Write(agentID);
		val.Write(itemName);
		val.Write(specialDatabase);
		SendRPCInternal(val, 0, "RpcTakeItemFromShop");
	}

	/// <summary>
	/// Same layout as the shop sender, minus the flag. The two use different hashes, so one message
	/// is never read as the other.
	/// </summary>
	public void CallRpcTakeItemFromAgent(NetworkInstanceId agentID, string itemName)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcTakeItemFromAgent called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcTakeItemFromAgent);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.Write(agentID);
		val.Write(itemName);
		SendRPCInternal(val, 0, "RpcTakeItemFromAgent");
	}

	/// <summary>
	/// explosionTypeByte is widened to uint and packed. Types 0 to 240 take one byte and 241 to 255
	/// take two, so the reader must use the packed read and narrow the value back to byte.
	/// explosionNetID is packed like the other ints in this file.
	/// </summary>
	public void CallRpcSpawnExplosion(NetworkInstanceId agentID, Vector2 explosionPos, byte explosionTypeByte, bool immediateHit, int explosionNetID, bool mustHitOnServer, bool mustSpawnOnClients)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcSpawnExplosion called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcSpawnExplosion);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.Write(agentID);
		// The position is written as a Vector2's two float components.
		val.Write(explosionPos);
		val.WritePackedUInt32((uint)explosionTypeByte);
		val.Write(immediateHit);
		val.WritePackedUInt32((uint)explosionNetID);
		val.Write(mustHitOnServer);
		val.Write(mustSpawnOnClients);
		SendRPCInternal(val, 0, "RpcSpawnExplosion");
	}

	/// <summary>
	/// Writes the effect name and then the position. The position is a Vector2, so no z value is
	/// sent.
	/// </summary>
	public void CallRpcSpawnParticleEffect(string effectName, Vector2 effectPos)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcSpawnParticleEffect called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcSpawnParticleEffect);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.Write(effectName);
		val.Write(effectPos);
		SendRPCInternal(val, 0, "RpcSpawnParticleEffect");
	}

	/// <summary>
	/// Only the quest marker's id follows the header.
	/// </summary>
	public void CallRpcDestroyQuestMarker(NetworkInstanceId questMarkerObjectID)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcDestroyQuestMarker called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcDestroyQuestMarker);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.Write(questMarkerObjectID);
		SendRPCInternal(val, 0, "RpcDestroyQuestMarker");
	}

	/// <summary>
	/// amount is packed like the other ints. A count such as 1 takes one byte, while a negative
	/// amount wraps to a large uint and must be cast back to int on reading.
	/// </summary>
	public void CallRpcSubtractFromItemCount(string itemName, int amount)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcSubtractFromItemCount called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcSubtractFromItemCount);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.Write(itemName);
		val.WritePackedUInt32((uint)amount);
		SendRPCInternal(val, 0, "RpcSubtractFromItemCount");
	}

	/// <summary>
	/// Largest item message, with seventeen fields in parameter order. The ints (net id, count,
	/// slot, tied-to code, chunk and sector) are packed, the strings and bools are written
	/// directly, and the three arrays use their own helpers.
	/// </summary>
	public void CallRpcAddItem(int itemNetID, string itemName, int itemCount, string[] contentsArray, int[] chunksArray, int[] sectorsArray, int slotNumber, bool notNew, bool puttingBack, string itemType, bool isWeapon, int tiedToItemCode, bool identifiedContents, int specificChunk, int specificSector, bool fromClient, bool canHaveExtraAmmo)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcAddItem called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcAddItem);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		// A net id of -1 is sent as 4294967295 in the widest packed form. Casting the value back
		// to int after reading restores -1.
		val.WritePackedUInt32((uint)itemNetID);
		val.Write(itemName);
		val.WritePackedUInt32((uint)itemCount);
		GeneratedNetworkCode.fxr(val, contentsArray);
		GeneratedNetworkCode.fvu(val, chunksArray);
		GeneratedNetworkCode.fvv(val, sectorsArray);
		val.WritePackedUInt32((uint)slotNumber);
		val.Write(notNew);
		val.Write(puttingBack);
		val.Write(itemType);
		val.Write(isWeapon);
		val.WritePackedUInt32((uint)tiedToItemCode);
		val.Write(identifiedContents);
		val.WritePackedUInt32((uint)specificChunk);
		val.WritePackedUInt32((uint)specificSector);
		val.Write(fromClient);
		val.Write(canHaveExtraAmmo);
		SendRPCInternal(val, 0, "RpcAddItem");
	}

	/// <summary>
	/// Follows the add-item layout with three differences. amountAfterDrop is written first, there
	/// is no fromClient flag, and otherAgentID and stoleItemCount come just before the final
	/// canHaveExtraAmmo flag. Its array helpers also differ from those in the add-item sender.
	/// </summary>
	public void CallRpcTakeItemFromPlayer(int amountAfterDrop, int itemNetID, string itemName, int itemCount, string[] contentsArray, int[] chunksArray, int[] sectorsArray, int slotNumber, bool notNew, bool puttingBack, string itemType, bool isWeapon, int tiedToItemCode, bool identifiedContents, int specificChunk, int specificSector, NetworkInstanceId otherAgentID, int stoleItemCount, bool canHaveExtraAmmo)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcTakeItemFromPlayer called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcTakeItemFromPlayer);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.WritePackedUInt32((uint)amountAfterDrop);
		val.WritePackedUInt32((uint)itemNetID);
		val.Write(itemName);
		val.WritePackedUInt32((uint)itemCount);
		GeneratedNetworkCode.fxu(val, contentsArray);
		GeneratedNetworkCode.fwa(val, chunksArray);
		GeneratedNetworkCode.fwb(val, sectorsArray);
		val.WritePackedUInt32((uint)slotNumber);
		val.Write(notNew);
		val.Write(puttingBack);
		val.Write(itemType);
		val.Write(isWeapon);
		val.WritePackedUInt32((uint)tiedToItemCode);
		val.Write(identifiedContents);
		val.WritePackedUInt32((uint)specificChunk);
		val.WritePackedUInt32((uint)specificSector);
		val.Write(otherAgentID);
		val.WritePackedUInt32((uint)stoleItemCount);
		val.Write(canHaveExtraAmmo);
		SendRPCInternal(val, 0, "RpcTakeItemFromPlayer");
	}

	/// <summary>
	/// Names the item by its packed int net id. The sender below names it by a string instead.
	/// </summary>
	public void CallRpcDestroyInvItem(int itemNetID)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcDestroyInvItem called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcDestroyInvItem);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.WritePackedUInt32((uint)itemNetID);
		SendRPCInternal(val, 0, "RpcDestroyInvItem");
	}

	/// <summary>
	/// Only the inventory item's name follows the header.
	/// </summary>
	public void CallRpcDestroyInvItemByName(string invItemName)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcDestroyInvItemByName called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcDestroyInvItemByName);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.Write(invItemName);
		SendRPCInternal(val, 0, "RpcDestroyInvItemByName");
	}

	/// <summary>
	/// Writes the item name and then the sfx flag.
	/// </summary>
	public void CallRpcEquipItem(string itemName, bool sfx)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcEquipItem called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcEquipItem);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.Write(itemName);
		val.Write(sfx);
		SendRPCInternal(val, 0, "RpcEquipItem");
	}

	/// <summary>
	/// The content array sits between the name and the sfx flag. Adding or moving a field shifts
	/// every field after it, so the reader must change to match.
	/// </summary>
	public void CallRpcEquipItemWithContent(string itemName, string[] itemContent, bool sfx)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcEquipItemWithContent called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcEquipItemWithContent);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.Write(itemName);
		GeneratedNetworkCode.fyd(val, itemContent);
		val.Write(sfx);
		SendRPCInternal(val, 0, "RpcEquipItemWithContent");
	}

	/// <summary>
	/// Writes two strings and then the hoisting object's id.
	/// </summary>
	public void CallRpcEquipTossItem(string itemName, string spriteName, NetworkInstanceId hoistingObjectID)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcEquipTossItem called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcEquipTossItem);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		val.Write(itemName);
		val.Write(spriteName);
		val.Write(hoistingObjectID);
		SendRPCInternal(val, 0, "RpcEquipTossItem");
	}

	/// <summary>
	/// Takes no arguments. Like the hide sender at the top, its message is only the header, the
	/// hash and the netId.
	/// </summary>
	public void CallRpcUnequipArmor()
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcUnequipArmor called on client.");
			return;
		}
		NetworkWriter val = new NetworkWriter();
		val.Write((short)0);
		val.Write((short)2);
		val.WritePackedUInt32((uint)kRpcRpcUnequipArmor);
		val.Write(((Component)this).GetComponent<NetworkIdentity>().netId);
		SendRPCInternal(val, 0, "RpcUnequipArmor");
	}
}
