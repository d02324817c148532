/*
 * Unpacks incoming remote calls for ObjectMult. Each static handler receives the target behaviour
 * and a NetworkReader positioned at the call's arguments. It checks that the right side of the
 * network is running, reads the arguments and passes them to the instance method of the same name
 * on that object. Rpc handlers need an active client and Cmd handlers an active server; if the
 * check fails, the handler logs an error and returns without reading anything. C# evaluates
 * arguments left to right, so the order of the Read calls in each invocation is the wire order and
 * must match the order the sender wrote them in.
 */
using Unity;
using UnityEngine;
using UnityEngine.Networking;

public partial class ObjectMult : ObjectMultPlayfield
{
	/// <summary>
	/// Reads a network id, a string, a float and a second string, in that order, and passes them to
	/// RpcObjectActionExtraFloatAndString on the target. Only their position tells the two
	/// ReadString calls apart, so swapping them on either side would exchange the values without
	/// any error.
	/// </summary>
	protected static void InvokeRpcRpcObjectActionExtraFloatAndString(NetworkBehaviour obj, NetworkReader reader)
	{
		// On a host, client and server are both active, so this check passes there too. It only
		// turns the call away in a process where no client is running.
		if (!NetworkClient.active)
		{
			// The handler returns before touching the reader, so this handler leaves the payload
			// unread.
			Debug.LogError("RPC RpcObjectActionExtraFloatAndString called on server.");
			// Returning here also skips the cast of obj to ObjectMult. That cast would throw if
			// obj were some other NetworkBehaviour.
			return;
		}
		((ObjectMult)obj).RpcObjectActionExtraFloatAndString(reader.ReadNetworkId(),
			reader.ReadString(),
			reader.ReadSingle(),
			reader.ReadString());
	}

	/// <summary>
	/// Two network ids surround a string. The first read fills the first parameter and the third
	/// read fills the last, so a payload written as (A, "x", B) arrives as
	/// RpcObjectActionExtraObjectID(A, "x", B).
	/// </summary>
	protected static void InvokeRpcRpcObjectActionExtraObjectID(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcObjectActionExtraObjectID called on server.");
			return;
		}
		((ObjectMult)obj).RpcObjectActionExtraObjectID(reader.ReadNetworkId(), reader.ReadString(), reader.ReadNetworkId());
	}

	/// <summary>
	/// Starts with the same id, string, id layout as the ExtraObjectID handler and then reads one
	/// more value with ReadSingle. The sender must write that float last.
	/// </summary>
	protected static void InvokeRpcRpcObjectActionExtraObjectIDAndFloat(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcObjectActionExtraObjectIDAndFloat called on server.");
			return;
		}
		((ObjectMult)obj).RpcObjectActionExtraObjectIDAndFloat(reader.ReadNetworkId(),
			reader.ReadString(),
			reader.ReadNetworkId(),
			reader.ReadSingle());
	}

	/// <summary>
	/// Reads a single string and no network id, so the only object this call reaches is the target
	/// obj itself.
	/// </summary>
	protected static void InvokeRpcRpcStopSpecialAbility(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcStopSpecialAbility called on server.");
			return;
		}
		((ObjectMult)obj).RpcStopSpecialAbility(reader.ReadString());
	}

	/// <summary>
	/// Reads string, network id, string and passes them to RpcSpecialAbility. CmdSpecialAbility
	/// further down reads only the first two of these, in the same order.
	/// </summary>
	protected static void InvokeRpcRpcSpecialAbility(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcSpecialAbility called on server.");
			return;
		}
		((ObjectMult)obj).RpcSpecialAbility(reader.ReadString(), reader.ReadNetworkId(), reader.ReadString());
	}

	/// <summary>
	/// One string is the whole payload; the guard and the cast are the only other steps.
	/// </summary>
	protected static void InvokeRpcRpcItemFunction(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcItemFunction called on server.");
			return;
		}
		((ObjectMult)obj).RpcItemFunction(reader.ReadString());
	}

	/// <summary>
	/// The second argument is an array of NetworkInstanceId, read by
	/// GeneratedNetworkCode._ReadArrayNetworkInstanceId_None right after the leading id. It takes
	/// its part of the stream from that point, and nothing is read after it.
	/// </summary>
	protected static void InvokeRpcRpcChangeSlaveOwners(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcChangeSlaveOwners called on server.");
			return;
		}
		((ObjectMult)obj).RpcChangeSlaveOwners(reader.ReadNetworkId(), GeneratedNetworkCode._ReadArrayNetworkInstanceId_None(reader));
	}

	/// <summary>
	/// Reads network id then string, the same order that CmdTakeItemFromChest reads further down.
	/// </summary>
	protected static void InvokeRpcRpcTakeItemFromChest(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcTakeItemFromChest called on server.");
			return;
		}
		((ObjectMult)obj).RpcTakeItemFromChest(reader.ReadNetworkId(), reader.ReadString());
	}

	/// <summary>
	/// Reads just one network id.
	/// </summary>
	protected static void InvokeRpcRpcMakeChestNonInteractable(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcMakeChestNonInteractable called on server.");
			return;
		}
		((ObjectMult)obj).RpcMakeChestNonInteractable(reader.ReadNetworkId());
	}

	/// <summary>
	/// A boolean follows the id and the string. CmdTakeItemFromShop further down reads the same
	/// three fields in the same order.
	/// </summary>
	protected static void InvokeRpcRpcTakeItemFromShop(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcTakeItemFromShop called on server.");
			return;
		}
		((ObjectMult)obj).RpcTakeItemFromShop(reader.ReadNetworkId(), reader.ReadString(), reader.ReadBoolean());
	}

	/// <summary>
	/// Reads network id then string, matching the layout of CmdTakeItemFromAgent further down.
	/// </summary>
	protected static void InvokeRpcRpcTakeItemFromAgent(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcTakeItemFromAgent called on server.");
			return;
		}
		((ObjectMult)obj).RpcTakeItemFromAgent(reader.ReadNetworkId(), reader.ReadString());
	}

	/// <summary>
	/// Reads seven values, one more trailing boolean than CmdSpawnExplosion reads further down. The
	/// third is a packed unsigned integer cast to byte, which keeps only the low 8 bits, so a
	/// packed 300 becomes 44. The fifth is cast to int, so in the default unchecked context a
	/// packed 4294967295 becomes -1.
	/// </summary>
	protected static void InvokeRpcRpcSpawnExplosion(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcSpawnExplosion called on server.");
			return;
		}
		((ObjectMult)obj).RpcSpawnExplosion(reader.ReadNetworkId(),
			reader.ReadVector2(),
			(byte)reader.ReadPackedUInt32(),
			reader.ReadBoolean(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadBoolean(),
			reader.ReadBoolean());
	}

	/// <summary>
	/// Reads a string and then a Vector2 position.
	/// </summary>
	protected static void InvokeRpcRpcSpawnParticleEffect(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcSpawnParticleEffect called on server.");
			return;
		}
		((ObjectMult)obj).RpcSpawnParticleEffect(reader.ReadString(), reader.ReadVector2());
	}

	/// <summary>
	/// Reads just one network id.
	/// </summary>
	protected static void InvokeRpcRpcDestroyQuestMarker(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcDestroyQuestMarker called on server.");
			return;
		}
		((ObjectMult)obj).RpcDestroyQuestMarker(reader.ReadNetworkId());
	}

	/// <summary>
	/// The count arrives as a packed unsigned integer and is cast to int. Values up to 2147483647
	/// keep their value and larger ones wrap to negative numbers.
	/// </summary>
	protected static void InvokeRpcRpcSubtractFromItemCount(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcSubtractFromItemCount called on server.");
			return;
		}
		((ObjectMult)obj).RpcSubtractFromItemCount(reader.ReadString(), (int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads seventeen values: int, string, int, a string array, two Int32 arrays, and then eleven
	/// scalars. Every scalar after the arrays is read from wherever the array readers left the
	/// stream. A field added or removed here needs the same change at the same position on the
	/// sending side, or every later field shifts.
	/// </summary>
	protected static void InvokeRpcRpcAddItem(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcAddItem called on server.");
			return;
		}
		((ObjectMult)obj).RpcAddItem((int)reader.ReadPackedUInt32(),
			reader.ReadString(),
			(int)reader.ReadPackedUInt32(),
			GeneratedNetworkCode._ReadArrayString_None(reader),
			GeneratedNetworkCode._ReadArrayInt32_None(reader),
			GeneratedNetworkCode._ReadArrayInt32_None(reader),
			(int)reader.ReadPackedUInt32(),
			reader.ReadBoolean(),
			reader.ReadBoolean(),
			reader.ReadString(),
			reader.ReadBoolean(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadBoolean(),
			(int)reader.ReadPackedUInt32(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadBoolean(),
			reader.ReadBoolean());
	}

	/// <summary>
	/// Reads nineteen values. After one extra leading int, the next fifteen follow the same
	/// sequence as the first fifteen of RpcAddItem. Then a network id, an int and a boolean stand
	/// where RpcAddItem has its last two booleans.
	/// </summary>
	protected static void InvokeRpcRpcTakeItemFromPlayer(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcTakeItemFromPlayer called on server.");
			return;
		}
		((ObjectMult)obj).RpcTakeItemFromPlayer((int)reader.ReadPackedUInt32(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadString(),
			(int)reader.ReadPackedUInt32(),
			GeneratedNetworkCode._ReadArrayString_None(reader),
			GeneratedNetworkCode._ReadArrayInt32_None(reader),
			GeneratedNetworkCode._ReadArrayInt32_None(reader),
			(int)reader.ReadPackedUInt32(),
			reader.ReadBoolean(),
			reader.ReadBoolean(),
			reader.ReadString(),
			reader.ReadBoolean(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadBoolean(),
			(int)reader.ReadPackedUInt32(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadNetworkId(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadBoolean());
	}

	/// <summary>
	/// Names the item only by an int read as a packed unsigned value. RpcDestroyInvItemByName below
	/// names it by a string instead.
	/// </summary>
	protected static void InvokeRpcRpcDestroyInvItem(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcDestroyInvItem called on server.");
			return;
		}
		((ObjectMult)obj).RpcDestroyInvItem((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads a single string.
	/// </summary>
	protected static void InvokeRpcRpcDestroyInvItemByName(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcDestroyInvItemByName called on server.");
			return;
		}
		((ObjectMult)obj).RpcDestroyInvItemByName(reader.ReadString());
	}

	/// <summary>
	/// Reads a string then a boolean. RpcEquipItemWithContent below puts a string array between
	/// these two.
	/// </summary>
	protected static void InvokeRpcRpcEquipItem(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcEquipItem called on server.");
			return;
		}
		((ObjectMult)obj).RpcEquipItem(reader.ReadString(), reader.ReadBoolean());
	}

	/// <summary>
	/// The string array sits between the leading string and the trailing boolean. The boolean is
	/// read only after the whole array has been consumed.
	/// </summary>
	protected static void InvokeRpcRpcEquipItemWithContent(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcEquipItemWithContent called on server.");
			return;
		}
		((ObjectMult)obj).RpcEquipItemWithContent(reader.ReadString(), GeneratedNetworkCode._ReadArrayString_None(reader), reader.ReadBoolean());
	}

	/// <summary>
	/// Two strings come before the network id, and their order is the only thing that tells them
	/// apart on the wire.
	/// </summary>
	protected static void InvokeRpcRpcEquipTossItem(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcEquipTossItem called on server.");
			return;
		}
		((ObjectMult)obj).RpcEquipTossItem(reader.ReadString(), reader.ReadString(), reader.ReadNetworkId());
	}

	/// <summary>
	/// Takes no arguments, so the handler never reads from the reader.
	/// </summary>
	protected static void InvokeRpcRpcUnequipArmor(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcUnequipArmor called on server.");
			return;
		}
		((ObjectMult)obj).RpcUnequipArmor();
	}

	/// <summary>
	/// Three packed ints come first, then two Int32 arrays and a Boolean array.
	/// RpcStreamingLoadChunkWorldDataLight below reads exactly the same shape, so the reads alone
	/// cannot tell the two payloads apart.
	/// </summary>
	protected static void InvokeRpcRpcStreamingLoadChunkWorldDataAgent(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcStreamingLoadChunkWorldDataAgent called on server.");
			return;
		}
		((ObjectMult)obj).RpcStreamingLoadChunkWorldDataAgent((int)reader.ReadPackedUInt32(),
			(int)reader.ReadPackedUInt32(),
			(int)reader.ReadPackedUInt32(),
			GeneratedNetworkCode._ReadArrayInt32_None(reader),
			GeneratedNetworkCode._ReadArrayInt32_None(reader),
			GeneratedNetworkCode._ReadArrayBoolean_None(reader));
	}

	/// <summary>
	/// Reads the same three leading ints as the other chunk loaders. Then come two Single arrays
	/// and a String array, so this payload cannot be swapped with the Agent or Light layout.
	/// </summary>
	protected static void InvokeRpcRpcStreamingLoadChunkWorldDataItem(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcStreamingLoadChunkWorldDataItem called on server.");
			return;
		}
		((ObjectMult)obj).RpcStreamingLoadChunkWorldDataItem((int)reader.ReadPackedUInt32(),
			(int)reader.ReadPackedUInt32(),
			(int)reader.ReadPackedUInt32(),
			GeneratedNetworkCode._ReadArraySingle_None(reader),
			GeneratedNetworkCode._ReadArraySingle_None(reader),
			GeneratedNetworkCode._ReadArrayString_None(reader));
	}

	/// <summary>
	/// Has the same layout as the Agent chunk loader: three ints, two Int32 arrays, one Boolean
	/// array.
	/// </summary>
	protected static void InvokeRpcRpcStreamingLoadChunkWorldDataLight(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcStreamingLoadChunkWorldDataLight called on server.");
			return;
		}
		((ObjectMult)obj).RpcStreamingLoadChunkWorldDataLight((int)reader.ReadPackedUInt32(),
			(int)reader.ReadPackedUInt32(),
			(int)reader.ReadPackedUInt32(),
			GeneratedNetworkCode._ReadArrayInt32_None(reader),
			GeneratedNetworkCode._ReadArrayInt32_None(reader),
			GeneratedNetworkCode._ReadArrayBoolean_None(reader));
	}

	/// <summary>
	/// Reads only the three leading ints that open every chunk loader in this file, with no arrays
	/// after them.
	/// </summary>
	protected static void InvokeRpcRpcStreamingLoadChunkWorldDataUnmodified(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcStreamingLoadChunkWorldDataUnmodified called on server.");
			return;
		}
		((ObjectMult)obj).RpcStreamingLoadChunkWorldDataUnmodified((int)reader.ReadPackedUInt32(), (int)reader.ReadPackedUInt32(), (int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads one int and then a Vector2. RpcStreamingDestroyedChunk below reads the identical pair.
	/// </summary>
	protected static void InvokeRpcRpcStreamingLoadedChunk(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcStreamingLoadedChunk called on server.");
			return;
		}
		((ObjectMult)obj).RpcStreamingLoadedChunk((int)reader.ReadPackedUInt32(), reader.ReadVector2());
	}

	/// <summary>
	/// Reads the same int and Vector2 pair as RpcStreamingLoadedChunk.
	/// </summary>
	protected static void InvokeRpcRpcStreamingDestroyedChunk(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcStreamingDestroyedChunk called on server.");
			return;
		}
		((ObjectMult)obj).RpcStreamingDestroyedChunk((int)reader.ReadPackedUInt32(), reader.ReadVector2());
	}

	/// <summary>
	/// Reads two packed ints, each cast to int, and then a boolean.
	/// </summary>
	protected static void InvokeRpcRpcModifyStreamingObjectRealBool(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcModifyStreamingObjectRealBool called on server.");
			return;
		}
		((ObjectMult)obj).RpcModifyStreamingObjectRealBool((int)reader.ReadPackedUInt32(), (int)reader.ReadPackedUInt32(), reader.ReadBoolean());
	}

	/// <summary>
	/// Reads the boolean first and the string second.
	/// </summary>
	protected static void InvokeRpcRpcCantPressGameplayButtons(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcCantPressGameplayButtons called on server.");
			return;
		}
		((ObjectMult)obj).RpcCantPressGameplayButtons(reader.ReadBoolean(), reader.ReadString());
	}

	/// <summary>
	/// Reads one int cast from a packed unsigned value.
	/// </summary>
	protected static void InvokeRpcRpcClearPlayerData(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcClearPlayerData called on server.");
			return;
		}
		((ObjectMult)obj).RpcClearPlayerData((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// The first value is cast to byte, so only 0 through 255 come through unchanged. RpcSetString
	/// below uses the same byte-sized first field.
	/// </summary>
	protected static void InvokeRpcRpcSetBool(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcSetBool called on server.");
			return;
		}
		((ObjectMult)obj).RpcSetBool((byte)reader.ReadPackedUInt32(), reader.ReadBoolean());
	}

	/// <summary>
	/// Reads a byte-sized key as in RpcSetString's twin, RpcSetBool, but the value read after it is
	/// a string.
	/// </summary>
	protected static void InvokeRpcRpcSetString(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcSetString called on server.");
			return;
		}
		((ObjectMult)obj).RpcSetString((byte)reader.ReadPackedUInt32(), reader.ReadString());
	}

	/// <summary>
	/// Reads a network id and two booleans. RpcAttackMeleePos below swaps the id for a Vector2 and
	/// keeps the two booleans.
	/// </summary>
	protected static void InvokeRpcRpcAttackMeleeObject(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcAttackMeleeObject called on server.");
			return;
		}
		((ObjectMult)obj).RpcAttackMeleeObject(reader.ReadNetworkId(), reader.ReadBoolean(), reader.ReadBoolean());
	}

	/// <summary>
	/// Reads a Vector2 position and then the same two booleans that RpcAttackMeleeObject reads.
	/// </summary>
	protected static void InvokeRpcRpcAttackMeleePos(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcAttackMeleePos called on server.");
			return;
		}
		((ObjectMult)obj).RpcAttackMeleePos(reader.ReadVector2(), reader.ReadBoolean(), reader.ReadBoolean());
	}

	/// <summary>
	/// Reads an id, three booleans, an int, a string and a final int. RpcAttackProjectilePos below
	/// reads the same sequence with a Vector2 in place of the id and without the last int.
	/// </summary>
	protected static void InvokeRpcRpcAttackProjectileObject(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcAttackProjectileObject called on server.");
			return;
		}
		((ObjectMult)obj).RpcAttackProjectileObject(reader.ReadNetworkId(),
			reader.ReadBoolean(),
			reader.ReadBoolean(),
			reader.ReadBoolean(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadString(),
			(int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads Vector2, three booleans, an int and a string, six values in all.
	/// </summary>
	protected static void InvokeRpcRpcAttackProjectilePos(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcAttackProjectilePos called on server.");
			return;
		}
		((ObjectMult)obj).RpcAttackProjectilePos(reader.ReadVector2(),
			reader.ReadBoolean(),
			reader.ReadBoolean(),
			reader.ReadBoolean(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadString());
	}

	/// <summary>
	/// Takes no arguments, so the reader is left untouched.
	/// </summary>
	protected static void InvokeRpcRpcStartedFireGhostBlaster(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcStartedFireGhostBlaster called on server.");
			return;
		}
		((ObjectMult)obj).RpcStartedFireGhostBlaster();
	}

	/// <summary>
	/// Reads a Vector2 array, three booleans and then an Int32 array. Both arrays are passed on as
	/// read, whatever their lengths.
	/// </summary>
	protected static void InvokeRpcRpcAttackProjectilePosMore(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcAttackProjectilePosMore called on server.");
			return;
		}
		((ObjectMult)obj).RpcAttackProjectilePosMore(GeneratedNetworkCode._ReadArrayVector2_None(reader),
			reader.ReadBoolean(),
			reader.ReadBoolean(),
			reader.ReadBoolean(),
			GeneratedNetworkCode._ReadArrayInt32_None(reader));
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeRpcRpcStopHoldAttack(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcStopHoldAttack called on server.");
			return;
		}
		((ObjectMult)obj).RpcStopHoldAttack();
	}

	/// <summary>
	/// Reads one Vector2.
	/// </summary>
	protected static void InvokeRpcRpcSendHoldAttackAimPoint(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcSendHoldAttackAimPoint called on server.");
			return;
		}
		((ObjectMult)obj).RpcSendHoldAttackAimPoint(reader.ReadVector2());
	}

	/// <summary>
	/// Reads one network id. RpcThrowItemAtPos below takes a position instead.
	/// </summary>
	protected static void InvokeRpcRpcThrowItemAtObject(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcThrowItemAtObject called on server.");
			return;
		}
		((ObjectMult)obj).RpcThrowItemAtObject(reader.ReadNetworkId());
	}

	/// <summary>
	/// Reads one Vector2.
	/// </summary>
	protected static void InvokeRpcRpcThrowItemAtPos(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcThrowItemAtPos called on server.");
			return;
		}
		((ObjectMult)obj).RpcThrowItemAtPos(reader.ReadVector2());
	}

	/// <summary>
	/// Reads one network id.
	/// </summary>
	protected static void InvokeRpcRpcMeleeHitObjectFake(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcMeleeHitObjectFake called on server.");
			return;
		}
		((ObjectMult)obj).RpcMeleeHitObjectFake(reader.ReadNetworkId());
	}

	/// <summary>
	/// Reads network id then string.
	/// </summary>
	protected static void InvokeRpcRpcMeleeHitAftermath(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcMeleeHitAftermath called on server.");
			return;
		}
		((ObjectMult)obj).RpcMeleeHitAftermath(reader.ReadNetworkId(), reader.ReadString());
	}

	/// <summary>
	/// Reads a Vector2 and then a boolean.
	/// </summary>
	protected static void InvokeRpcRpcDestroyObjectSimple(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcDestroyObjectSimple called on server.");
			return;
		}
		((ObjectMult)obj).RpcDestroyObjectSimple(reader.ReadVector2(), reader.ReadBoolean());
	}

	/// <summary>
	/// Reads one Vector2.
	/// </summary>
	protected static void InvokeRpcRpcStopBushShaking(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcStopBushShaking called on server.");
			return;
		}
		((ObjectMult)obj).RpcStopBushShaking(reader.ReadVector2());
	}

	/// <summary>
	/// Reads one boolean.
	/// </summary>
	protected static void InvokeRpcRpcAgentJump(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcAgentJump called on server.");
			return;
		}
		((ObjectMult)obj).RpcAgentJump(reader.ReadBoolean());
	}

	/// <summary>
	/// Starts with a Quaternion, the only ReadQuaternion in this file. Then come a float, a
	/// boolean, a network id and a Vector2.
	/// </summary>
	protected static void InvokeRpcRpcKnockBack(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcKnockBack called on server.");
			return;
		}
		((ObjectMult)obj).RpcKnockBack(reader.ReadQuaternion(),
			reader.ReadSingle(),
			reader.ReadBoolean(),
			reader.ReadNetworkId(),
			reader.ReadVector2());
	}

	/// <summary>
	/// Reads a packed int and then a boolean.
	/// </summary>
	protected static void InvokeRpcRpcTurnOffLights(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcTurnOffLights called on server.");
			return;
		}
		((ObjectMult)obj).RpcTurnOffLights((int)reader.ReadPackedUInt32(), reader.ReadBoolean());
	}

	/// <summary>
	/// Reads a network id, two ints cast from packed values, and a string.
	/// </summary>
	protected static void InvokeRpcRpcInteractSuccess(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcInteractSuccess called on server.");
			return;
		}
		((ObjectMult)obj).RpcInteractSuccess(reader.ReadNetworkId(),
			(int)reader.ReadPackedUInt32(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadString());
	}

	/// <summary>
	/// Takes no arguments. CmdStopInteract further down, by contrast, reads a network id.
	/// </summary>
	protected static void InvokeRpcRpcStopInteract(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcStopInteract called on server.");
			return;
		}
		((ObjectMult)obj).RpcStopInteract();
	}

	/// <summary>
	/// Reads one Vector2.
	/// </summary>
	protected static void InvokeRpcRpcInteractSuccessSimpleObject(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcInteractSuccessSimpleObject called on server.");
			return;
		}
		((ObjectMult)obj).RpcInteractSuccessSimpleObject(reader.ReadVector2());
	}

	/// <summary>
	/// From here on, Cmd handlers check NetworkServer.active instead. They run on a dedicated
	/// server or a host and log "called on client" when no server is running.
	/// </summary>
	protected static void InvokeCmdCmdBecomeHidden(NetworkBehaviour obj, NetworkReader reader)
	{
		// The same early exit as in the Rpc handlers: no read and no cast when the check fails.
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdBecomeHidden called on client.");
			return;
		}
		((ObjectMult)obj).CmdBecomeHidden();
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdBecomeNotHidden(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdBecomeNotHidden called on client.");
			return;
		}
		((ObjectMult)obj).CmdBecomeNotHidden();
	}

	/// <summary>
	/// Reads a network id and then a boolean.
	/// </summary>
	protected static void InvokeCmdCmdDestroyHoistingObject(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdDestroyHoistingObject called on client.");
			return;
		}
		((ObjectMult)obj).CmdDestroyHoistingObject(reader.ReadNetworkId(), reader.ReadBoolean());
	}

	/// <summary>
	/// Takes no arguments; CmdDisappearEndOfLevel and CmdDisappearNoDead below are shaped the same
	/// way.
	/// </summary>
	protected static void InvokeCmdCmdDisappear(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdDisappear called on client.");
			return;
		}
		((ObjectMult)obj).CmdDisappear();
	}

	protected static void InvokeCmdCmdDisappearEndOfLevel(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdDisappearEndOfLevel called on client.");
			return;
		}
		((ObjectMult)obj).CmdDisappearEndOfLevel();
	}

	protected static void InvokeCmdCmdDisappearNoDead(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdDisappearNoDead called on client.");
			return;
		}
		((ObjectMult)obj).CmdDisappearNoDead();
	}

	/// <summary>
	/// Takes no arguments, as does CmdExitBox below.
	/// </summary>
	protected static void InvokeCmdCmdEnterBox(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdEnterBox called on client.");
			return;
		}
		((ObjectMult)obj).CmdEnterBox();
	}

	protected static void InvokeCmdCmdExitBox(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdExitBox called on client.");
			return;
		}
		((ObjectMult)obj).CmdExitBox();
	}

	/// <summary>
	/// Reads one int cast from a packed value, the same payload as RpcGib further down.
	/// </summary>
	protected static void InvokeCmdCmdGib(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdGib called on client.");
			return;
		}
		((ObjectMult)obj).CmdGib((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads one int cast from a packed value.
	/// </summary>
	protected static void InvokeCmdCmdGiveFollowersHealth(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdGiveFollowersHealth called on client.");
			return;
		}
		((ObjectMult)obj).CmdGiveFollowersHealth((int)reader.ReadPackedUInt32());
	}

	protected static void InvokeCmdCmdMechDisappear(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdMechDisappear called on client.");
			return;
		}
		((ObjectMult)obj).CmdMechDisappear();
	}

	/// <summary>
	/// CmdObjectAction and its Extra variants all start with network id then string. The variants
	/// differ only in their third field: float, network id or string.
	/// </summary>
	protected static void InvokeCmdCmdObjectAction(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdObjectAction called on client.");
			return;
		}
		((ObjectMult)obj).CmdObjectAction(reader.ReadNetworkId(), reader.ReadString());
	}

	/// <summary>
	/// The third field is a float read with ReadSingle.
	/// </summary>
	protected static void InvokeCmdCmdObjectActionExtraFloat(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdObjectActionExtraFloat called on client.");
			return;
		}
		((ObjectMult)obj).CmdObjectActionExtraFloat(reader.ReadNetworkId(), reader.ReadString(), reader.ReadSingle());
	}

	/// <summary>
	/// Has the same id, string, id layout as the Rpc ExtraObjectID handler near the top.
	/// </summary>
	protected static void InvokeCmdCmdObjectActionExtraObjectID(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdObjectActionExtraObjectID called on client.");
			return;
		}
		((ObjectMult)obj).CmdObjectActionExtraObjectID(reader.ReadNetworkId(), reader.ReadString(), reader.ReadNetworkId());
	}

	/// <summary>
	/// The third field is a second string, which only its position separates from the first.
	/// </summary>
	protected static void InvokeCmdCmdObjectActionExtraString(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdObjectActionExtraString called on client.");
			return;
		}
		((ObjectMult)obj).CmdObjectActionExtraString(reader.ReadNetworkId(), reader.ReadString(), reader.ReadString());
	}

	/// <summary>
	/// Reads string then boolean. RpcRemoveStatusEffect further down adds a network id after these
	/// two.
	/// </summary>
	protected static void InvokeCmdCmdRemoveStatusEffect(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdRemoveStatusEffect called on client.");
			return;
		}
		((ObjectMult)obj).CmdRemoveStatusEffect(reader.ReadString(), reader.ReadBoolean());
	}

	/// <summary>
	/// Reads one boolean.
	/// </summary>
	protected static void InvokeCmdCmdSetSuperSpecial(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdSetSuperSpecial called on client.");
			return;
		}
		((ObjectMult)obj).CmdSetSuperSpecial(reader.ReadBoolean());
	}

	/// <summary>
	/// Reads three booleans. RpcSetupDeath further down reads four.
	/// </summary>
	protected static void InvokeCmdCmdSetupDeath(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdSetupDeath called on client.");
			return;
		}
		((ObjectMult)obj).CmdSetupDeath(reader.ReadBoolean(), reader.ReadBoolean(), reader.ReadBoolean());
	}

	/// <summary>
	/// Puts a network id in front of the three booleans that CmdSetupDeath reads.
	/// </summary>
	protected static void InvokeCmdCmdSetupDeathNPC(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdSetupDeathNPC called on client.");
			return;
		}
		((ObjectMult)obj).CmdSetupDeathNPC(reader.ReadNetworkId(),
			reader.ReadBoolean(),
			reader.ReadBoolean(),
			reader.ReadBoolean());
	}

	/// <summary>
	/// Reads six values, with the byte cast on the third and the int cast on the fifth. The Rpc
	/// version reads one more boolean at the end.
	/// </summary>
	protected static void InvokeCmdCmdSpawnExplosion(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdSpawnExplosion called on client.");
			return;
		}
		((ObjectMult)obj).CmdSpawnExplosion(reader.ReadNetworkId(),
			reader.ReadVector2(),
			(byte)reader.ReadPackedUInt32(),
			reader.ReadBoolean(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadBoolean());
	}

	/// <summary>
	/// Reads string then network id, the first two fields of RpcSpecialAbility's layout.
	/// </summary>
	protected static void InvokeCmdCmdSpecialAbility(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdSpecialAbility called on client.");
			return;
		}
		((ObjectMult)obj).CmdSpecialAbility(reader.ReadString(), reader.ReadNetworkId());
	}

	/// <summary>
	/// Reads one network id.
	/// </summary>
	protected static void InvokeCmdCmdStopInteract(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdStopInteract called on client.");
			return;
		}
		((ObjectMult)obj).CmdStopInteract(reader.ReadNetworkId());
	}

	/// <summary>
	/// Reads network id then string.
	/// </summary>
	protected static void InvokeCmdCmdTakeItemFromAgent(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdTakeItemFromAgent called on client.");
			return;
		}
		((ObjectMult)obj).CmdTakeItemFromAgent(reader.ReadNetworkId(), reader.ReadString());
	}

	/// <summary>
	/// Reads network id then string.
	/// </summary>
	protected static void InvokeCmdCmdTakeItemFromChest(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdTakeItemFromChest called on client.");
			return;
		}
		((ObjectMult)obj).CmdTakeItemFromChest(reader.ReadNetworkId(), reader.ReadString());
	}

	/// <summary>
	/// Reads id, string and boolean, in the same order as the Rpc handler of the same name.
	/// </summary>
	protected static void InvokeCmdCmdTakeItemFromShop(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdTakeItemFromShop called on client.");
			return;
		}
		((ObjectMult)obj).CmdTakeItemFromShop(reader.ReadNetworkId(), reader.ReadString(), reader.ReadBoolean());
	}

	/// <summary>
	/// Reads two Vector3 values and then two booleans. RpcTeleport further down reads the identical
	/// layout.
	/// </summary>
	protected static void InvokeCmdCmdTeleport(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdTeleport called on client.");
			return;
		}
		((ObjectMult)obj).CmdTeleport(reader.ReadVector3(),
			reader.ReadVector3(),
			reader.ReadBoolean(),
			reader.ReadBoolean());
	}

	/// <summary>
	/// Reads one Vector3.
	/// </summary>
	protected static void InvokeCmdCmdTeleportEffects(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdTeleportEffects called on client.");
			return;
		}
		((ObjectMult)obj).CmdTeleportEffects(reader.ReadVector3());
	}

	/// <summary>
	/// Reads one Vector3, like CmdTeleportEffects.
	/// </summary>
	protected static void InvokeCmdCmdTeleportReturnEffects(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdTeleportReturnEffects called on client.");
			return;
		}
		((ObjectMult)obj).CmdTeleportReturnEffects(reader.ReadVector3());
	}

	/// <summary>
	/// The Rpc handlers start again here, checking NetworkClient.active. This one takes no
	/// arguments.
	/// </summary>
	protected static void InvokeRpcRpcAcceptQuest(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcAcceptQuest called on server.");
			return;
		}
		((ObjectMult)obj).RpcAcceptQuest();
	}

	/// <summary>
	/// Reads a network id, an int and a boolean. RpcRemoveShakedownPerson further down reads the
	/// first two of these without the boolean.
	/// </summary>
	protected static void InvokeRpcRpcAddShakedownPerson(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcAddShakedownPerson called on server.");
			return;
		}
		((ObjectMult)obj).RpcAddShakedownPerson(reader.ReadNetworkId(), (int)reader.ReadPackedUInt32(), reader.ReadBoolean());
	}

	/// <summary>
	/// Reads a string then a packed int.
	/// </summary>
	protected static void InvokeRpcRpcAddSkillPoints(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcAddSkillPoints called on server.");
			return;
		}
		((ObjectMult)obj).RpcAddSkillPoints(reader.ReadString(), (int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads string then boolean. RpcAddToStatInt below reads an int in the boolean's place.
	/// </summary>
	protected static void InvokeRpcRpcAddToStatBool(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcAddToStatBool called on server.");
			return;
		}
		((ObjectMult)obj).RpcAddToStatBool(reader.ReadString(), reader.ReadBoolean());
	}

	/// <summary>
	/// Reads string then int.
	/// </summary>
	protected static void InvokeRpcRpcAddToStatInt(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcAddToStatInt called on server.");
			return;
		}
		((ObjectMult)obj).RpcAddToStatInt(reader.ReadString(), (int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads one network id.
	/// </summary>
	protected static void InvokeRpcRpcChangeElectionPoints(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcChangeElectionPoints called on server.");
			return;
		}
		((ObjectMult)obj).RpcChangeElectionPoints(reader.ReadNetworkId());
	}

	/// <summary>
	/// Reads one int; values above 2147483647 on the wire wrap to negative numbers through the
	/// cast.
	/// </summary>
	protected static void InvokeRpcRpcChangeMainElectionScore(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcChangeMainElectionScore called on server.");
			return;
		}
		((ObjectMult)obj).RpcChangeMainElectionScore((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads a network id, a string and a boolean.
	/// </summary>
	protected static void InvokeRpcRpcCreateBigQuestMarker(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcCreateBigQuestMarker called on server.");
			return;
		}
		((ObjectMult)obj).RpcCreateBigQuestMarker(reader.ReadNetworkId(), reader.ReadString(), reader.ReadBoolean());
	}

	/// <summary>
	/// Reads two Vector2 arrays back to back, then two booleans and a network id. The second array
	/// starts wherever the first array reader stopped.
	/// </summary>
	protected static void InvokeRpcRpcDestroyWall(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcDestroyWall called on server.");
			return;
		}
		((ObjectMult)obj).RpcDestroyWall(GeneratedNetworkCode._ReadArrayVector2_None(reader),
			GeneratedNetworkCode._ReadArrayVector2_None(reader),
			reader.ReadBoolean(),
			reader.ReadBoolean(),
			reader.ReadNetworkId());
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeRpcRpcDisappear(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcDisappear called on server.");
			return;
		}
		((ObjectMult)obj).RpcDisappear();
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeRpcRpcDisappearNoDead(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcDisappearNoDead called on server.");
			return;
		}
		((ObjectMult)obj).RpcDisappearNoDead();
	}

	/// <summary>
	/// Takes no arguments; it has the same empty shape as CmdEnterBox.
	/// </summary>
	protected static void InvokeRpcRpcEnterBox(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcEnterBox called on server.");
			return;
		}
		((ObjectMult)obj).RpcEnterBox();
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeRpcRpcExitBox(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcExitBox called on server.");
			return;
		}
		((ObjectMult)obj).RpcExitBox();
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeRpcRpcFellInHole(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcFellInHole called on server.");
			return;
		}
		((ObjectMult)obj).RpcFellInHole();
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeRpcRpcFellInHoleReturnNPC(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcFellInHoleReturnNPC called on server.");
			return;
		}
		((ObjectMult)obj).RpcFellInHoleReturnNPC();
	}

	/// <summary>
	/// Reads one int, the same payload as CmdGib.
	/// </summary>
	protected static void InvokeRpcRpcGib(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcGib called on server.");
			return;
		}
		((ObjectMult)obj).RpcGib((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads one int cast from a packed value.
	/// </summary>
	protected static void InvokeRpcRpcLevelFeelingEvent(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcLevelFeelingEvent called on server.");
			return;
		}
		((ObjectMult)obj).RpcLevelFeelingEvent((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads a string, an int, a network id and a second string.
	/// </summary>
	protected static void InvokeRpcRpcPlayQuestNotification(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcPlayQuestNotification called on server.");
			return;
		}
		((ObjectMult)obj).RpcPlayQuestNotification(reader.ReadString(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadNetworkId(),
			reader.ReadString());
	}

	/// <summary>
	/// Reads a network id and an int.
	/// </summary>
	protected static void InvokeRpcRpcRemoveShakedownPerson(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcRemoveShakedownPerson called on server.");
			return;
		}
		((ObjectMult)obj).RpcRemoveShakedownPerson(reader.ReadNetworkId(), (int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads string, boolean, then a network id, one field more than CmdRemoveStatusEffect.
	/// </summary>
	protected static void InvokeRpcRpcRemoveStatusEffect(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcRemoveStatusEffect called on server.");
			return;
		}
		((ObjectMult)obj).RpcRemoveStatusEffect(reader.ReadString(), reader.ReadBoolean(), reader.ReadNetworkId());
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeRpcRpcRespawnAsGhost(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcRespawnAsGhost called on server.");
			return;
		}
		((ObjectMult)obj).RpcRespawnAsGhost();
	}

	/// <summary>
	/// Reads a boolean, an int and a boolean.
	/// </summary>
	protected static void InvokeRpcRpcResurrect(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcResurrect called on server.");
			return;
		}
		((ObjectMult)obj).RpcResurrect(reader.ReadBoolean(), (int)reader.ReadPackedUInt32(), reader.ReadBoolean());
	}

	/// <summary>
	/// Reads one network id.
	/// </summary>
	protected static void InvokeRpcRpcResurrectFromKnockout(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcResurrectFromKnockout called on server.");
			return;
		}
		((ObjectMult)obj).RpcResurrectFromKnockout(reader.ReadNetworkId());
	}

	/// <summary>
	/// Reads one int.
	/// </summary>
	protected static void InvokeRpcRpcReturnFromGhost(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcReturnFromGhost called on server.");
			return;
		}
		((ObjectMult)obj).RpcReturnFromGhost((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads four booleans, one more than CmdSetupDeath.
	/// </summary>
	protected static void InvokeRpcRpcSetupDeath(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcSetupDeath called on server.");
			return;
		}
		((ObjectMult)obj).RpcSetupDeath(reader.ReadBoolean(),
			reader.ReadBoolean(),
			reader.ReadBoolean(),
			reader.ReadBoolean());
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeRpcRpcSpawnAssassins(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcSpawnAssassins called on server.");
			return;
		}
		((ObjectMult)obj).RpcSpawnAssassins();
	}

	/// <summary>
	/// Reads one Vector3.
	/// </summary>
	protected static void InvokeRpcRpcSpawnBombFalling(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcSpawnBombFalling called on server.");
			return;
		}
		((ObjectMult)obj).RpcSpawnBombFalling(reader.ReadVector3());
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeRpcRpcStopClock(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcStopClock called on server.");
			return;
		}
		((ObjectMult)obj).RpcStopClock();
	}

	/// <summary>
	/// Reads one network id.
	/// </summary>
	protected static void InvokeRpcRpcStopMindControl(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcStopMindControl called on server.");
			return;
		}
		((ObjectMult)obj).RpcStopMindControl(reader.ReadNetworkId());
	}

	/// <summary>
	/// Has the same two-Vector3, two-boolean layout as CmdTeleport.
	/// </summary>
	protected static void InvokeRpcRpcTeleport(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcTeleport called on server.");
			return;
		}
		((ObjectMult)obj).RpcTeleport(reader.ReadVector3(),
			reader.ReadVector3(),
			reader.ReadBoolean(),
			reader.ReadBoolean());
	}

	/// <summary>
	/// Reads one Vector3.
	/// </summary>
	protected static void InvokeRpcRpcTeleportEffects(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcTeleportEffects called on server.");
			return;
		}
		((ObjectMult)obj).RpcTeleportEffects(reader.ReadVector3());
	}

	/// <summary>
	/// Reads one Vector3.
	/// </summary>
	protected static void InvokeRpcRpcTeleportReturnEffects(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcTeleportReturnEffects called on server.");
			return;
		}
		((ObjectMult)obj).RpcTeleportReturnEffects(reader.ReadVector3());
	}

	/// <summary>
	/// Reads one Vector3.
	/// </summary>
	protected static void InvokeRpcRpcTeleportToLocation(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcTeleportToLocation called on server.");
			return;
		}
		((ObjectMult)obj).RpcTeleportToLocation(reader.ReadVector3());
	}

	/// <summary>
	/// The four unlock handlers starting here all read two strings in the same order. Only the
	/// method each one calls sets them apart.
	/// </summary>
	protected static void InvokeRpcRpcUnlock(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcUnlock called on server.");
			return;
		}
		((ObjectMult)obj).RpcUnlock(reader.ReadString(), reader.ReadString());
	}

	/// <summary>
	/// Reads two strings.
	/// </summary>
	protected static void InvokeRpcRpcUnlockAll(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcUnlockAll called on server.");
			return;
		}
		((ObjectMult)obj).RpcUnlockAll(reader.ReadString(), reader.ReadString());
	}

	/// <summary>
	/// Reads two strings.
	/// </summary>
	protected static void InvokeRpcRpcUnlockAllEarly(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcUnlockAllEarly called on server.");
			return;
		}
		((ObjectMult)obj).RpcUnlockAllEarly(reader.ReadString(), reader.ReadString());
	}

	/// <summary>
	/// Reads two strings.
	/// </summary>
	protected static void InvokeRpcRpcUnlockEarly(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcUnlockEarly called on server.");
			return;
		}
		((ObjectMult)obj).RpcUnlockEarly(reader.ReadString(), reader.ReadString());
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeRpcRpcWaitForEveryoneToFinishLevelTimeout(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcWaitForEveryoneToFinishLevelTimeout called on server.");
			return;
		}
		((ObjectMult)obj).RpcWaitForEveryoneToFinishLevelTimeout();
	}

	/// <summary>
	/// Reads three strings in a row and then an int. The strings can be told apart only by
	/// position.
	/// </summary>
	protected static void InvokeRpcRpcSendChatAnnouncement(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcSendChatAnnouncement called on server.");
			return;
		}
		((ObjectMult)obj).RpcSendChatAnnouncement(reader.ReadString(),
			reader.ReadString(),
			reader.ReadString(),
			(int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads a string, a network id, two booleans and an int. CmdAddStatusEffectNPC below puts a
	/// network id in front of this layout.
	/// </summary>
	protected static void InvokeCmdCmdAddStatusEffect(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdAddStatusEffect called on client.");
			return;
		}
		((ObjectMult)obj).CmdAddStatusEffect(reader.ReadString(),
			reader.ReadNetworkId(),
			reader.ReadBoolean(),
			reader.ReadBoolean(),
			(int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads a leading network id, then the same five fields in the same order as
	/// CmdAddStatusEffect.
	/// </summary>
	protected static void InvokeCmdCmdAddStatusEffectNPC(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdAddStatusEffectNPC called on client.");
			return;
		}
		((ObjectMult)obj).CmdAddStatusEffectNPC(reader.ReadNetworkId(),
			reader.ReadString(),
			reader.ReadNetworkId(),
			reader.ReadBoolean(),
			reader.ReadBoolean(),
			(int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Differs from CmdAddStatusEffect in one place: a second network id sits between the first and
	/// second booleans, giving six fields.
	/// </summary>
	protected static void InvokeRpcRpcAddStatusEffect(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcAddStatusEffect called on server.");
			return;
		}
		((ObjectMult)obj).RpcAddStatusEffect(reader.ReadString(),
			reader.ReadNetworkId(),
			reader.ReadBoolean(),
			reader.ReadNetworkId(),
			reader.ReadBoolean(),
			(int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads one network id.
	/// </summary>
	protected static void InvokeCmdCmdInteract(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdInteract called on client.");
			return;
		}
		((ObjectMult)obj).CmdInteract(reader.ReadNetworkId());
	}

	/// <summary>
	/// Reads one string.
	/// </summary>
	protected static void InvokeCmdCmdAddSpecialAbility(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdAddSpecialAbility called on client.");
			return;
		}
		((ObjectMult)obj).CmdAddSpecialAbility(reader.ReadString());
	}

	/// <summary>
	/// Reads one network id.
	/// </summary>
	protected static void InvokeCmdCmdRetrieveTraits(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdRetrieveTraits called on client.");
			return;
		}
		((ObjectMult)obj).CmdRetrieveTraits(reader.ReadNetworkId());
	}

	/// <summary>
	/// Reads one boolean.
	/// </summary>
	protected static void InvokeRpcRpcAllDead(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcAllDead called on server.");
			return;
		}
		((ObjectMult)obj).RpcAllDead(reader.ReadBoolean());
	}

	/// <summary>
	/// Reads one Vector2.
	/// </summary>
	protected static void InvokeRpcRpcBuildWall(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcBuildWall called on server.");
			return;
		}
		((ObjectMult)obj).RpcBuildWall(reader.ReadVector2());
	}

	/// <summary>
	/// Reads one int. A packed value above 2147483647 arrives as a negative int because of the
	/// cast.
	/// </summary>
	protected static void InvokeRpcRpcChangeHealthFromServer(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcChangeHealthFromServer called on server.");
			return;
		}
		((ObjectMult)obj).RpcChangeHealthFromServer((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads one boolean.
	/// </summary>
	protected static void InvokeRpcRpcCharactersExceed(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcCharactersExceed called on server.");
			return;
		}
		((ObjectMult)obj).RpcCharactersExceed(reader.ReadBoolean());
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeRpcRpcDestroyExtraLight(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcDestroyExtraLight called on server.");
			return;
		}
		((ObjectMult)obj).RpcDestroyExtraLight();
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeRpcRpcFinishLevel(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcFinishLevel called on server.");
			return;
		}
		((ObjectMult)obj).RpcFinishLevel();
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeRpcRpcForceShowCharacterSelect(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcForceShowCharacterSelect called on server.");
			return;
		}
		((ObjectMult)obj).RpcForceShowCharacterSelect();
	}

	/// <summary>
	/// Reads one string.
	/// </summary>
	protected static void InvokeRpcRpcIdentifySyringe(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcIdentifySyringe called on server.");
			return;
		}
		((ObjectMult)obj).RpcIdentifySyringe(reader.ReadString());
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeRpcRpcLevelTransition(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcLevelTransition called on server.");
			return;
		}
		((ObjectMult)obj).RpcLevelTransition();
	}

	/// <summary>
	/// Reads one boolean. Like every Rpc handler here, it does nothing but log when no client is
	/// active.
	/// </summary>
	protected static void InvokeRpcRpcSuicide(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcSuicide called on server.");
			return;
		}
		((ObjectMult)obj).RpcSuicide(reader.ReadBoolean());
	}
}
