/*
 * Unpacks incoming network messages for ObjectMult and hands each one to the matching instance
 * method. Every handler has one shape. It first checks that the right network side is active, and
 * if not it logs an error and returns. Otherwise it casts the target behaviour to ObjectMult and
 * passes values pulled from the reader straight into the call. C# evaluates arguments left to
 * right, so the order of reader calls in each argument list is the order the bytes must arrive in.
 * The handlers keep no state of their own; each one only advances the shared reader.
 */
using Unity;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// The receiving side of ObjectMult's Call* senders: each handler reads the arguments in the order the sender
/// wrote them and runs the command (on the server) or the RPC (on a client) on the object the message names.
/// </summary>
public partial class ObjectMult : ObjectMultPlayfield
{
	/// <summary>
	/// Reads a network id, a Vector2 array, three booleans and an int array, in that order.
	/// Everything after the id has exactly the layout of CmdAttackProjectilePosMore below. If the
	/// sender changes one of the two messages, both handlers must change with it.
	/// </summary>
	protected static void InvokeCmdCmdNPCAttackProjectilePosMore(NetworkBehaviour obj, NetworkReader reader)
	{
		// Commands may run only where NetworkServer.active is true. On a process that is only a
		// client the check fails before anything is read, so the reader's position is not
		// advanced.
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdNPCAttackProjectilePosMore called on client.");
			// Returning here also skips the cast, so no ObjectMult method is entered on the wrong
			// side.
			return;
		}
		((ObjectMult)obj).CmdNPCAttackProjectilePosMore(reader.ReadNetworkId(),
			GeneratedNetworkCode._ReadArrayVector2_None(reader),
			reader.ReadBoolean(),
			reader.ReadBoolean(),
			reader.ReadBoolean(),
			GeneratedNetworkCode._ReadArrayInt32_None(reader));
	}

	/// <summary>
	/// Uses the same layout as the NPC variant above without its leading network id: a Vector2
	/// array, three booleans, then an int array. Reading these in any other order would misalign
	/// every later read, because the reader has no field markers to realign on.
	/// </summary>
	protected static void InvokeCmdCmdAttackProjectilePosMore(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdAttackProjectilePosMore called on client.");
			return;
		}
		((ObjectMult)obj).CmdAttackProjectilePosMore(GeneratedNetworkCode._ReadArrayVector2_None(reader),
			reader.ReadBoolean(),
			reader.ReadBoolean(),
			reader.ReadBoolean(),
			GeneratedNetworkCode._ReadArrayInt32_None(reader));
	}

	/// <summary>
	/// CmdStopHoldAttack takes no arguments, so after the guard the reader is never touched.
	/// </summary>
	protected static void InvokeCmdCmdStopHoldAttack(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdStopHoldAttack called on client.");
			return;
		}
		((ObjectMult)obj).CmdStopHoldAttack();
	}

	/// <summary>
	/// Reads one Vector2 and nothing else.
	/// </summary>
	protected static void InvokeCmdCmdSendHoldAttackAimPoint(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdSendHoldAttackAimPoint called on client.");
			return;
		}
		((ObjectMult)obj).CmdSendHoldAttackAimPoint(reader.ReadVector2());
	}

	/// <summary>
	/// Reads a string, a Vector2, a packed int, a boolean and a float. The (int) cast on the packed
	/// value is unchecked by default, so 4294967295 on the wire becomes -1, and any value above
	/// 2147483647 arrives negative.
	/// </summary>
	protected static void InvokeCmdCmdThrowItem(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdThrowItem called on client.");
			return;
		}
		((ObjectMult)obj).CmdThrowItem(reader.ReadString(),
			reader.ReadVector2(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadBoolean(),
			reader.ReadSingle());
	}

	/// <summary>
	/// Identical to CmdThrowItem except that a network id is read first. Every *NPC command in this
	/// file follows this rule: one extra leading network id, then exactly its twin's arguments.
	/// </summary>
	protected static void InvokeCmdCmdNPCThrowItem(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdNPCThrowItem called on client.");
			return;
		}
		((ObjectMult)obj).CmdNPCThrowItem(reader.ReadNetworkId(),
			reader.ReadString(),
			reader.ReadVector2(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadBoolean(),
			reader.ReadSingle());
	}

	/// <summary>
	/// Reads a network id, a Vector2, a packed int and two more Vector2s. CmdMeleeHitMelee and
	/// CmdMeleeHitItem read this same five-value layout, so only the method called tells the three
	/// apart.
	/// </summary>
	protected static void InvokeCmdCmdMeleeHitAgent(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdMeleeHitAgent called on client.");
			return;
		}
		((ObjectMult)obj).CmdMeleeHitAgent(reader.ReadNetworkId(),
			reader.ReadVector2(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadVector2(),
			reader.ReadVector2());
	}

	/// <summary>
	/// Reads two network ids. The first is the NPC-variant prefix, and the second is the id that
	/// CmdMeleeHitAgent reads; the remaining four values follow the agent layout.
	/// </summary>
	protected static void InvokeCmdCmdMeleeHitAgentNPC(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdMeleeHitAgentNPC called on client.");
			return;
		}
		((ObjectMult)obj).CmdMeleeHitAgentNPC(reader.ReadNetworkId(),
			reader.ReadNetworkId(),
			reader.ReadVector2(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadVector2(),
			reader.ReadVector2());
	}

	/// <summary>
	/// Uses the same five-value layout as CmdMeleeHitAgent: id, Vector2, packed int, Vector2,
	/// Vector2.
	/// </summary>
	protected static void InvokeCmdCmdMeleeHitMelee(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdMeleeHitMelee called on client.");
			return;
		}
		((ObjectMult)obj).CmdMeleeHitMelee(reader.ReadNetworkId(),
			reader.ReadVector2(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadVector2(),
			reader.ReadVector2());
	}

	/// <summary>
	/// Reads the prefix network id, then the CmdMeleeHitMelee layout unchanged.
	/// </summary>
	protected static void InvokeCmdCmdMeleeHitMeleeNPC(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdMeleeHitMeleeNPC called on client.");
			return;
		}
		((ObjectMult)obj).CmdMeleeHitMeleeNPC(reader.ReadNetworkId(),
			reader.ReadNetworkId(),
			reader.ReadVector2(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadVector2(),
			reader.ReadVector2());
	}

	/// <summary>
	/// Reads exactly one network id.
	/// </summary>
	protected static void InvokeCmdCmdMeleeHitObjectReal(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdMeleeHitObjectReal called on client.");
			return;
		}
		((ObjectMult)obj).CmdMeleeHitObjectReal(reader.ReadNetworkId());
	}

	/// <summary>
	/// Reads two network ids: the NPC prefix and the id that CmdMeleeHitObjectReal carries.
	/// </summary>
	protected static void InvokeCmdCmdMeleeHitObjectRealNPC(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdMeleeHitObjectRealNPC called on client.");
			return;
		}
		((ObjectMult)obj).CmdMeleeHitObjectRealNPC(reader.ReadNetworkId(), reader.ReadNetworkId());
	}

	/// <summary>
	/// Uses the shared melee hit layout of id, Vector2, packed int and two Vector2s.
	/// </summary>
	protected static void InvokeCmdCmdMeleeHitItem(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdMeleeHitItem called on client.");
			return;
		}
		((ObjectMult)obj).CmdMeleeHitItem(reader.ReadNetworkId(),
			reader.ReadVector2(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadVector2(),
			reader.ReadVector2());
	}

	/// <summary>
	/// Reads the prefix id, then the CmdMeleeHitItem layout; six reads in all.
	/// </summary>
	protected static void InvokeCmdCmdMeleeHitItemNPC(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdMeleeHitItemNPC called on client.");
			return;
		}
		((ObjectMult)obj).CmdMeleeHitItemNPC(reader.ReadNetworkId(),
			reader.ReadNetworkId(),
			reader.ReadVector2(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadVector2(),
			reader.ReadVector2());
	}

	/// <summary>
	/// Reads only a Vector2. Unlike the agent, melee, object and item hits, it reads no network id.
	/// </summary>
	protected static void InvokeCmdCmdMeleeHitWall(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdMeleeHitWall called on client.");
			return;
		}
		((ObjectMult)obj).CmdMeleeHitWall(reader.ReadVector2());
	}

	/// <summary>
	/// Reads the prefix id, then the single Vector2 of CmdMeleeHitWall.
	/// </summary>
	protected static void InvokeCmdCmdMeleeHitWallNPC(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdMeleeHitWallNPC called on client.");
			return;
		}
		((ObjectMult)obj).CmdMeleeHitWallNPC(reader.ReadNetworkId(), reader.ReadVector2());
	}

	/// <summary>
	/// Reads a network id followed by a string.
	/// </summary>
	protected static void InvokeCmdCmdMeleeHitAftermath(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdMeleeHitAftermath called on client.");
			return;
		}
		((ObjectMult)obj).CmdMeleeHitAftermath(reader.ReadNetworkId(), reader.ReadString());
	}

	/// <summary>
	/// Reads a network id, a packed int, a Vector2, a packed int and two Vector2s. Each packed int
	/// goes through its own unchecked (int) cast, so either can wrap negative independently of the
	/// other.
	/// </summary>
	protected static void InvokeCmdCmdBulletHitAgent(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdBulletHitAgent called on client.");
			return;
		}
		((ObjectMult)obj).CmdBulletHitAgent(reader.ReadNetworkId(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadVector2(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadVector2(),
			reader.ReadVector2());
	}

	/// <summary>
	/// Reads the NPC prefix id, then the six values of CmdBulletHitAgent; seven reads in all.
	/// </summary>
	protected static void InvokeCmdCmdBulletHitAgentNPC(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdBulletHitAgentNPC called on client.");
			return;
		}
		((ObjectMult)obj).CmdBulletHitAgentNPC(reader.ReadNetworkId(),
			reader.ReadNetworkId(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadVector2(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadVector2(),
			reader.ReadVector2());
	}

	/// <summary>
	/// After the network id, reads a packed int, a packed int, a Vector2, a packed int and a
	/// Vector2. The first two ints are adjacent and share a type, so if the sender swaps them no
	/// error arises. Their values simply land in each other's parameters.
	/// </summary>
	protected static void InvokeCmdCmdBulletHitAgentTickEnd(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdBulletHitAgentTickEnd called on client.");
			return;
		}
		((ObjectMult)obj).CmdBulletHitAgentTickEnd(reader.ReadNetworkId(),
			(int)reader.ReadPackedUInt32(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadVector2(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadVector2());
	}

	/// <summary>
	/// Reads the prefix id, then the CmdBulletHitAgentTickEnd layout unchanged.
	/// </summary>
	protected static void InvokeCmdCmdBulletHitAgentTickEndNPC(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdBulletHitAgentTickEndNPC called on client.");
			return;
		}
		((ObjectMult)obj).CmdBulletHitAgentTickEndNPC(reader.ReadNetworkId(),
			reader.ReadNetworkId(),
			(int)reader.ReadPackedUInt32(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadVector2(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadVector2());
	}

	/// <summary>
	/// Reads a network id and one packed int. CmdBulletHitItem, CmdBulletHitFire, CmdBulletHitWall,
	/// CmdFireAddTimesDamaged, CmdDepleteMelee and CmdPlayObjectAnim all share this two-value
	/// layout.
	/// </summary>
	protected static void InvokeCmdCmdBulletHitObjectReal(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdBulletHitObjectReal called on client.");
			return;
		}
		((ObjectMult)obj).CmdBulletHitObjectReal(reader.ReadNetworkId(), (int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads two network ids and then a packed int. The two ids are adjacent, so only their order
	/// separates the prefix id from the target id.
	/// </summary>
	protected static void InvokeCmdCmdBulletHitObjectRealNPC(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdBulletHitObjectRealNPC called on client.");
			return;
		}
		((ObjectMult)obj).CmdBulletHitObjectRealNPC(reader.ReadNetworkId(), reader.ReadNetworkId(), (int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Uses the same id-plus-packed-int layout as CmdBulletHitObjectReal.
	/// </summary>
	protected static void InvokeCmdCmdBulletHitItem(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdBulletHitItem called on client.");
			return;
		}
		((ObjectMult)obj).CmdBulletHitItem(reader.ReadNetworkId(), (int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads the prefix id, then the id and packed int of CmdBulletHitItem.
	/// </summary>
	protected static void InvokeCmdCmdBulletHitItemNPC(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdBulletHitItemNPC called on client.");
			return;
		}
		((ObjectMult)obj).CmdBulletHitItemNPC(reader.ReadNetworkId(), reader.ReadNetworkId(), (int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads a network id and a packed int.
	/// </summary>
	protected static void InvokeCmdCmdBulletHitFire(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdBulletHitFire called on client.");
			return;
		}
		((ObjectMult)obj).CmdBulletHitFire(reader.ReadNetworkId(), (int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads the prefix id, then CmdBulletHitFire's two values.
	/// </summary>
	protected static void InvokeCmdCmdBulletHitFireNPC(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdBulletHitFireNPC called on client.");
			return;
		}
		((ObjectMult)obj).CmdBulletHitFireNPC(reader.ReadNetworkId(), reader.ReadNetworkId(), (int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads a network id and a packed int, the same layout as the other bullet hits on objects.
	/// </summary>
	protected static void InvokeCmdCmdBulletHitWall(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdBulletHitWall called on client.");
			return;
		}
		((ObjectMult)obj).CmdBulletHitWall(reader.ReadNetworkId(), (int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// This is the only handler here that reads Vector3 values. It reads an id, a packed int, a
	/// Vector3, a packed int, a Vector3 and then a Vector2. Reading a Vector3 as a Vector2 would
	/// leave bytes behind and shift every field after it.
	/// </summary>
	protected static void InvokeCmdCmdExplosionHitObject2(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdExplosionHitObject2 called on client.");
			return;
		}
		((ObjectMult)obj).CmdExplosionHitObject2(reader.ReadNetworkId(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadVector3(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadVector3(),
			reader.ReadVector2());
	}

	/// <summary>
	/// Reads a network id and a packed int, cast to int without a range check.
	/// </summary>
	protected static void InvokeCmdCmdFireAddTimesDamaged(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdFireAddTimesDamaged called on client.");
			return;
		}
		((ObjectMult)obj).CmdFireAddTimesDamaged(reader.ReadNetworkId(), (int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads a network id followed by a boolean.
	/// </summary>
	protected static void InvokeCmdCmdDestroyFire(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdDestroyFire called on client.");
			return;
		}
		((ObjectMult)obj).CmdDestroyFire(reader.ReadNetworkId(), reader.ReadBoolean());
	}

	/// <summary>
	/// Reads a Vector2 position first, then a network id, a boolean, a packed int and two booleans.
	/// The three booleans are split up, so only their positions in the list decide which parameter
	/// each one fills.
	/// </summary>
	protected static void InvokeCmdCmdSpawnFire(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdSpawnFire called on client.");
			return;
		}
		((ObjectMult)obj).CmdSpawnFire(reader.ReadVector2(),
			reader.ReadNetworkId(),
			reader.ReadBoolean(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadBoolean(),
			reader.ReadBoolean());
	}

	/// <summary>
	/// Reads just a Vector2 and a packed int.
	/// </summary>
	protected static void InvokeCmdCmdSpawnFireSimple(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdSpawnFireSimple called on client.");
			return;
		}
		((ObjectMult)obj).CmdSpawnFireSimple(reader.ReadVector2(), (int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads a network id and a Vector2, then a string array read through
	/// GeneratedNetworkCode._ReadArrayString_None.
	/// </summary>
	protected static void InvokeCmdCmdSpawnGas(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdSpawnGas called on client.");
			return;
		}
		((ObjectMult)obj).CmdSpawnGas(reader.ReadNetworkId(), reader.ReadVector2(), GeneratedNetworkCode._ReadArrayString_None(reader));
	}

	/// <summary>
	/// Reads one network id.
	/// </summary>
	protected static void InvokeCmdCmdMakeNonFunctional(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdMakeNonFunctional called on client.");
			return;
		}
		((ObjectMult)obj).CmdMakeNonFunctional(reader.ReadNetworkId());
	}

	/// <summary>
	/// Reads one network id and nothing else.
	/// </summary>
	protected static void InvokeCmdCmdDestroyItemFromClient(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdDestroyItemFromClient called on client.");
			return;
		}
		((ObjectMult)obj).CmdDestroyItemFromClient(reader.ReadNetworkId());
	}

	/// <summary>
	/// Reads a string array and then an int array as two separate values, each passed on exactly as
	/// read.
	/// </summary>
	protected static void InvokeCmdCmdAddItemsPlayerStart(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdAddItemsPlayerStart called on client.");
			return;
		}
		((ObjectMult)obj).CmdAddItemsPlayerStart(GeneratedNetworkCode._ReadArrayString_None(reader), GeneratedNetworkCode._ReadArrayInt32_None(reader));
	}

	/// <summary>
	/// Reads a string array followed by four packed ints. Each int is cast on its own, so values
	/// above 2147483647 arrive negative.
	/// </summary>
	protected static void InvokeCmdCmdAddTraitsPlayerStart(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdAddTraitsPlayerStart called on client.");
			return;
		}
		((ObjectMult)obj).CmdAddTraitsPlayerStart(GeneratedNetworkCode._ReadArrayString_None(reader),
			(int)reader.ReadPackedUInt32(),
			(int)reader.ReadPackedUInt32(),
			(int)reader.ReadPackedUInt32(),
			(int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads sixteen values in one fixed order: packed int, string, packed int, string array, two
	/// int arrays, packed int, two booleans, string, boolean, packed int, boolean, two packed ints
	/// and a boolean. The fourteen values from the first string through the second-to-last packed
	/// int form an item block. CmdGiveItem, CmdTakeItemFromPlayer, CmdDropItem and CmdSpillItem
	/// read the same block.
	/// </summary>
	protected static void InvokeCmdCmdAddItem(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdAddItem called on client.");
			return;
		}
		((ObjectMult)obj).CmdAddItem((int)reader.ReadPackedUInt32(),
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
			reader.ReadBoolean());
	}

	/// <summary>
	/// Reads two packed ints, then the shared fourteen-value item block, then a network id and a
	/// boolean; eighteen reads in all.
	/// </summary>
	protected static void InvokeCmdCmdGiveItem(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdGiveItem called on client.");
			return;
		}
		((ObjectMult)obj).CmdGiveItem((int)reader.ReadPackedUInt32(),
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
			reader.ReadBoolean());
	}

	/// <summary>
	/// Opens like CmdGiveItem, but after the network id it reads an extra packed int before the
	/// final boolean, for nineteen reads. A sender built for CmdGiveItem would therefore leave this
	/// handler reading its boolean as the int.
	/// </summary>
	protected static void InvokeCmdCmdTakeItemFromPlayer(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdTakeItemFromPlayer called on client.");
			return;
		}
		((ObjectMult)obj).CmdTakeItemFromPlayer((int)reader.ReadPackedUInt32(),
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
	/// Reads one network id.
	/// </summary>
	protected static void InvokeCmdCmdTakeItemFromPlayerFail(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdTakeItemFromPlayerFail called on client.");
			return;
		}
		((ObjectMult)obj).CmdTakeItemFromPlayerFail(reader.ReadNetworkId());
	}

	/// <summary>
	/// Reads a packed int, a packed int, a boolean and a packed int, then the shared item block,
	/// then a Vector2 and a boolean; twenty reads in all.
	/// </summary>
	protected static void InvokeCmdCmdDropItem(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdDropItem called on client.");
			return;
		}
		((ObjectMult)obj).CmdDropItem((int)reader.ReadPackedUInt32(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadBoolean(),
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
			reader.ReadVector2(),
			reader.ReadBoolean());
	}

	/// <summary>
	/// Uses the same layout as CmdAddItem: a packed int, the fourteen-value item block and a
	/// trailing boolean, sixteen reads.
	/// </summary>
	protected static void InvokeCmdCmdSpillItem(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdSpillItem called on client.");
			return;
		}
		((ObjectMult)obj).CmdSpillItem((int)reader.ReadPackedUInt32(),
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
			reader.ReadBoolean());
	}

	/// <summary>
	/// Makes eighteen reads, nearly all of them arrays. The last nine follow the type order of
	/// CmdSpillItem's tail, with the two booleans kept scalar and the rest widened to arrays: bool,
	/// bool, string[], bool[], int[], bool[], int[], int[], bool[]. Each array is passed through as
	/// read, so any per-item pairing between them rests on how the sender filled them.
	/// </summary>
	protected static void InvokeCmdCmdSpillMultipleItems(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdSpillMultipleItems called on client.");
			return;
		}
		((ObjectMult)obj).CmdSpillMultipleItems(GeneratedNetworkCode._ReadArrayInt32_None(reader),
			GeneratedNetworkCode._ReadArrayString_None(reader),
			GeneratedNetworkCode._ReadArrayInt32_None(reader),
			GeneratedNetworkCode._ReadArrayString_None(reader),
			GeneratedNetworkCode._ReadArrayString_None(reader),
			GeneratedNetworkCode._ReadArrayString_None(reader),
			GeneratedNetworkCode._ReadArrayInt32_None(reader),
			GeneratedNetworkCode._ReadArrayInt32_None(reader),
			GeneratedNetworkCode._ReadArrayInt32_None(reader),
			reader.ReadBoolean(),
			reader.ReadBoolean(),
			GeneratedNetworkCode._ReadArrayString_None(reader),
			GeneratedNetworkCode._ReadArrayBoolean_None(reader),
			GeneratedNetworkCode._ReadArrayInt32_None(reader),
			GeneratedNetworkCode._ReadArrayBoolean_None(reader),
			GeneratedNetworkCode._ReadArrayInt32_None(reader),
			GeneratedNetworkCode._ReadArrayInt32_None(reader),
			GeneratedNetworkCode._ReadArrayBoolean_None(reader));
	}

	/// <summary>
	/// Reads one packed int, cast to int.
	/// </summary>
	protected static void InvokeCmdCmdDestroyInvItem(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdDestroyInvItem called on client.");
			return;
		}
		((ObjectMult)obj).CmdDestroyInvItem((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads one string.
	/// </summary>
	protected static void InvokeCmdCmdDestroyInvItemByName(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdDestroyInvItemByName called on client.");
			return;
		}
		((ObjectMult)obj).CmdDestroyInvItemByName(reader.ReadString());
	}

	/// <summary>
	/// Reads a network id and a packed int.
	/// </summary>
	protected static void InvokeCmdCmdDepleteMelee(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdDepleteMelee called on client.");
			return;
		}
		((ObjectMult)obj).CmdDepleteMelee(reader.ReadNetworkId(), (int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads a string and then a boolean. CmdEquipItemWithContent reads a string array between
	/// these same two values.
	/// </summary>
	protected static void InvokeCmdCmdEquipItem(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdEquipItem called on client.");
			return;
		}
		((ObjectMult)obj).CmdEquipItem(reader.ReadString(), reader.ReadBoolean());
	}

	/// <summary>
	/// Reads a string, a string array and a boolean, in that order.
	/// </summary>
	protected static void InvokeCmdCmdEquipItemWithContent(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdEquipItemWithContent called on client.");
			return;
		}
		((ObjectMult)obj).CmdEquipItemWithContent(reader.ReadString(), GeneratedNetworkCode._ReadArrayString_None(reader), reader.ReadBoolean());
	}

	/// <summary>
	/// Reads two strings and then a network id. The strings are adjacent, so only their order tells
	/// them apart.
	/// </summary>
	protected static void InvokeCmdCmdEquipTossItem(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdEquipTossItem called on client.");
			return;
		}
		((ObjectMult)obj).CmdEquipTossItem(reader.ReadString(), reader.ReadString(), reader.ReadNetworkId());
	}

	/// <summary>
	/// Takes no arguments, so the reader goes unread.
	/// </summary>
	protected static void InvokeCmdCmdUnequipArmor(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdUnequipArmor called on client.");
			return;
		}
		((ObjectMult)obj).CmdUnequipArmor();
	}

	/// <summary>
	/// Like CmdUnequipArmor, it takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdUnequipArmorHead(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdUnequipArmorHead called on client.");
			return;
		}
		((ObjectMult)obj).CmdUnequipArmorHead();
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdDieAfterKnockout(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdDieAfterKnockout called on client.");
			return;
		}
		((ObjectMult)obj).CmdDieAfterKnockout();
	}

	/// <summary>
	/// Takes no arguments; only the guard and the cast run before the call.
	/// </summary>
	protected static void InvokeCmdCmdRespawnAsGhost(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdRespawnAsGhost called on client.");
			return;
		}
		((ObjectMult)obj).CmdRespawnAsGhost();
	}

	/// <summary>
	/// Reads a single packed int.
	/// </summary>
	protected static void InvokeCmdCmdReturnFromGhost(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdReturnFromGhost called on client.");
			return;
		}
		((ObjectMult)obj).CmdReturnFromGhost((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Like CmdReturnFromGhost, but reads a network id before the packed int.
	/// </summary>
	protected static void InvokeCmdCmdReturnFromGhost2(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdReturnFromGhost2 called on client.");
			return;
		}
		((ObjectMult)obj).CmdReturnFromGhost2(reader.ReadNetworkId(), (int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads one network id.
	/// </summary>
	protected static void InvokeCmdCmdResurrectFromKnockout(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdResurrectFromKnockout called on client.");
			return;
		}
		((ObjectMult)obj).CmdResurrectFromKnockout(reader.ReadNetworkId());
	}

	/// <summary>
	/// Reads a boolean, a packed int and a boolean. The two booleans sit on either side of the int,
	/// so their order matters.
	/// </summary>
	protected static void InvokeCmdCmdResurrect(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdResurrect called on client.");
			return;
		}
		((ObjectMult)obj).CmdResurrect(reader.ReadBoolean(), (int)reader.ReadPackedUInt32(), reader.ReadBoolean());
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdFellInHole(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdFellInHole called on client.");
			return;
		}
		((ObjectMult)obj).CmdFellInHole();
	}

	/// <summary>
	/// Reads one network id.
	/// </summary>
	protected static void InvokeCmdCmdFreeSlave(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdFreeSlave called on client.");
			return;
		}
		((ObjectMult)obj).CmdFreeSlave(reader.ReadNetworkId());
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdRetrieveUsedChunks(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdRetrieveUsedChunks called on client.");
			return;
		}
		((ObjectMult)obj).CmdRetrieveUsedChunks();
	}

	/// <summary>
	/// Reads two Vector2 arrays, two booleans and a network id. The two arrays come back to back,
	/// as do the booleans, so the sender's order is all that separates each pair.
	/// </summary>
	protected static void InvokeCmdCmdDestroyWall(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdDestroyWall called on client.");
			return;
		}
		((ObjectMult)obj).CmdDestroyWall(GeneratedNetworkCode._ReadArrayVector2_None(reader),
			GeneratedNetworkCode._ReadArrayVector2_None(reader),
			reader.ReadBoolean(),
			reader.ReadBoolean(),
			reader.ReadNetworkId());
	}

	/// <summary>
	/// Reads exactly one Vector2; the three handlers after it read the same single value.
	/// </summary>
	protected static void InvokeCmdCmdBuildWall(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdBuildWall called on client.");
			return;
		}
		((ObjectMult)obj).CmdBuildWall(reader.ReadVector2());
	}

	/// <summary>
	/// Reads one Vector2.
	/// </summary>
	protected static void InvokeCmdCmdRemoveWall(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdRemoveWall called on client.");
			return;
		}
		((ObjectMult)obj).CmdRemoveWall(reader.ReadVector2());
	}

	/// <summary>
	/// Reads one Vector2.
	/// </summary>
	protected static void InvokeCmdCmdBuildFloor(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdBuildFloor called on client.");
			return;
		}
		((ObjectMult)obj).CmdBuildFloor(reader.ReadVector2());
	}

	/// <summary>
	/// Reads one Vector2.
	/// </summary>
	protected static void InvokeCmdCmdRemoveFloor(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdRemoveFloor called on client.");
			return;
		}
		((ObjectMult)obj).CmdRemoveFloor(reader.ReadVector2());
	}

	/// <summary>
	/// Reads a Vector2 followed by a string.
	/// </summary>
	protected static void InvokeCmdCmdBuildObject(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdBuildObject called on client.");
			return;
		}
		((ObjectMult)obj).CmdBuildObject(reader.ReadVector2(), reader.ReadString());
	}

	/// <summary>
	/// Reads one network id.
	/// </summary>
	protected static void InvokeCmdCmdRemoveObject(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdRemoveObject called on client.");
			return;
		}
		((ObjectMult)obj).CmdRemoveObject(reader.ReadNetworkId());
	}

	/// <summary>
	/// Reads a string, a boolean and a network id.
	/// </summary>
	protected static void InvokeCmdCmdSayDialogue(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdSayDialogue called on client.");
			return;
		}
		((ObjectMult)obj).CmdSayDialogue(reader.ReadString(), reader.ReadBoolean(), reader.ReadNetworkId());
	}

	/// <summary>
	/// Reads three strings in a row, then a packed int. The strings share a type, so a reordering
	/// by the sender shows no error.
	/// </summary>
	protected static void InvokeCmdCmdSendChatAnnouncement(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdSendChatAnnouncement called on client.");
			return;
		}
		((ObjectMult)obj).CmdSendChatAnnouncement(reader.ReadString(),
			reader.ReadString(),
			reader.ReadString(),
			(int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads one string.
	/// </summary>
	protected static void InvokeCmdCmdSendChatMessage(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdSendChatMessage called on client.");
			return;
		}
		((ObjectMult)obj).CmdSendChatMessage(reader.ReadString());
	}

	/// <summary>
	/// Uses the same single-string layout as CmdSendChatMessage.
	/// </summary>
	protected static void InvokeCmdCmdSendChatMessageEmote(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdSendChatMessageEmote called on client.");
			return;
		}
		((ObjectMult)obj).CmdSendChatMessageEmote(reader.ReadString());
	}

	/// <summary>
	/// Reads a Vector2 and a packed int.
	/// </summary>
	protected static void InvokeCmdCmdOwnCheckPosition(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdOwnCheckPosition called on client.");
			return;
		}
		((ObjectMult)obj).CmdOwnCheckPosition(reader.ReadVector2(), (int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads a network id followed by three packed ints. CmdOwnCheckWall reads the same three ints
	/// after a Vector2 in place of the id.
	/// </summary>
	protected static void InvokeCmdCmdOwnCheck(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdOwnCheck called on client.");
			return;
		}
		((ObjectMult)obj).CmdOwnCheck(reader.ReadNetworkId(),
			(int)reader.ReadPackedUInt32(),
			(int)reader.ReadPackedUInt32(),
			(int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads a Vector2 and three packed ints, each cast to int on its own.
	/// </summary>
	protected static void InvokeCmdCmdOwnCheckWall(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdOwnCheckWall called on client.");
			return;
		}
		((ObjectMult)obj).CmdOwnCheckWall(reader.ReadVector2(),
			(int)reader.ReadPackedUInt32(),
			(int)reader.ReadPackedUInt32(),
			(int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads one network id.
	/// </summary>
	protected static void InvokeCmdCmdOwnCheckSlaveOwners(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdOwnCheckSlaveOwners called on client.");
			return;
		}
		((ObjectMult)obj).CmdOwnCheckSlaveOwners(reader.ReadNetworkId());
	}

	/// <summary>
	/// Reads one network id.
	/// </summary>
	protected static void InvokeCmdCmdFollowerAlert(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdFollowerAlert called on client.");
			return;
		}
		((ObjectMult)obj).CmdFollowerAlert(reader.ReadNetworkId());
	}

	/// <summary>
	/// Reads one network id.
	/// </summary>
	protected static void InvokeCmdCmdMindControl(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdMindControl called on client.");
			return;
		}
		((ObjectMult)obj).CmdMindControl(reader.ReadNetworkId());
	}

	/// <summary>
	/// Reads one network id, the same layout as CmdMindControl.
	/// </summary>
	protected static void InvokeCmdCmdStopMindControl(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdStopMindControl called on client.");
			return;
		}
		((ObjectMult)obj).CmdStopMindControl(reader.ReadNetworkId());
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdStopAgentsUnderMindControl(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdStopAgentsUnderMindControl called on client.");
			return;
		}
		((ObjectMult)obj).CmdStopAgentsUnderMindControl();
	}

	/// <summary>
	/// Makes seven reads. Network ids sit at the third, fifth and seventh positions, separated by a
	/// string and a boolean, and a float sits second, right after the Vector2. Since the three ids
	/// share a type, only their positions decide which parameter each one fills.
	/// </summary>
	protected static void InvokeCmdCmdSpawnNoise(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdSpawnNoise called on client.");
			return;
		}
		((ObjectMult)obj).CmdSpawnNoise(reader.ReadVector2(),
			reader.ReadSingle(),
			reader.ReadNetworkId(),
			reader.ReadString(),
			reader.ReadNetworkId(),
			reader.ReadBoolean(),
			reader.ReadNetworkId());
	}

	/// <summary>
	/// Reads a Vector2, a network id, and then two strings whose order alone tells them apart.
	/// </summary>
	protected static void InvokeCmdCmdSpawnAgent(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdSpawnAgent called on client.");
			return;
		}
		((ObjectMult)obj).CmdSpawnAgent(reader.ReadVector2(),
			reader.ReadNetworkId(),
			reader.ReadString(),
			reader.ReadString());
	}

	/// <summary>
	/// Reads one packed int.
	/// </summary>
	protected static void InvokeCmdCmdSpawnAssassins(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdSpawnAssassins called on client.");
			return;
		}
		((ObjectMult)obj).CmdSpawnAssassins((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads a network id and a packed int.
	/// </summary>
	protected static void InvokeCmdCmdPlayObjectAnim(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdPlayObjectAnim called on client.");
			return;
		}
		((ObjectMult)obj).CmdPlayObjectAnim(reader.ReadNetworkId(), (int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdAgentFlash(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdAgentFlash called on client.");
			return;
		}
		((ObjectMult)obj).CmdAgentFlash();
	}

	/// <summary>
	/// The (byte) cast keeps only the low eight bits of the packed value, so 300 arrives as 44 and
	/// 256 as 0. Only values from 0 to 255 pass through unchanged.
	/// </summary>
	protected static void InvokeCmdCmdScreenEffect(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdScreenEffect called on client.");
			return;
		}
		((ObjectMult)obj).CmdScreenEffect((byte)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Takes no arguments. The numbered variants that follow share this empty layout and differ
	/// only in the method they call.
	/// </summary>
	protected static void InvokeCmdCmdRetrieveLoadLevelStuff(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdRetrieveLoadLevelStuff called on client.");
			return;
		}
		((ObjectMult)obj).CmdRetrieveLoadLevelStuff();
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdRetrieveLoadLevelStuff3(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdRetrieveLoadLevelStuff3 called on client.");
			return;
		}
		((ObjectMult)obj).CmdRetrieveLoadLevelStuff3();
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdRetrieveLoadLevelStuff4(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdRetrieveLoadLevelStuff4 called on client.");
			return;
		}
		((ObjectMult)obj).CmdRetrieveLoadLevelStuff4();
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdRetrieveLoadLevelStuff5(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdRetrieveLoadLevelStuff5 called on client.");
			return;
		}
		((ObjectMult)obj).CmdRetrieveLoadLevelStuff5();
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdAcceptQuest(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdAcceptQuest called on client.");
			return;
		}
		((ObjectMult)obj).CmdAcceptQuest();
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdCompleteQuest(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdCompleteQuest called on client.");
			return;
		}
		((ObjectMult)obj).CmdCompleteQuest();
	}

	/// <summary>
	/// Reads one string.
	/// </summary>
	protected static void InvokeCmdCmdAddBigQuestPoints(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdAddBigQuestPoints called on client.");
			return;
		}
		((ObjectMult)obj).CmdAddBigQuestPoints(reader.ReadString());
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdFinishLevel(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdFinishLevel called on client.");
			return;
		}
		((ObjectMult)obj).CmdFinishLevel();
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdFinishLevelRealMult(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdFinishLevelRealMult called on client.");
			return;
		}
		((ObjectMult)obj).CmdFinishLevelRealMult();
	}

	/// <summary>
	/// Reads a string, then three string arrays in a row, then a boolean. The three adjacent arrays
	/// are told apart only by their order.
	/// </summary>
	protected static void InvokeCmdCmdLoadSavedClient(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdLoadSavedClient called on client.");
			return;
		}
		((ObjectMult)obj).CmdLoadSavedClient(reader.ReadString(),
			GeneratedNetworkCode._ReadArrayString_None(reader),
			GeneratedNetworkCode._ReadArrayString_None(reader),
			GeneratedNetworkCode._ReadArrayString_None(reader),
			reader.ReadBoolean());
	}

	/// <summary>
	/// Reads a string and then a boolean.
	/// </summary>
	protected static void InvokeCmdCmdCharacterSelected(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdCharacterSelected called on client.");
			return;
		}
		((ObjectMult)obj).CmdCharacterSelected(reader.ReadString(), reader.ReadBoolean());
	}

	/// <summary>
	/// Makes twenty reads: twelve strings, a boolean, two string arrays, four packed ints and a
	/// final string. The twelve leading strings share one type, so nothing in the data checks that
	/// they arrive in the expected order.
	/// </summary>
	protected static void InvokeCmdCmdCharacterSelectedCustom(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdCharacterSelectedCustom called on client.");
			return;
		}
		((ObjectMult)obj).CmdCharacterSelectedCustom(reader.ReadString(),
			reader.ReadString(),
			reader.ReadString(),
			reader.ReadString(),
			reader.ReadString(),
			reader.ReadString(),
			reader.ReadString(),
			reader.ReadString(),
			reader.ReadString(),
			reader.ReadString(),
			reader.ReadString(),
			reader.ReadString(),
			reader.ReadBoolean(),
			GeneratedNetworkCode._ReadArrayString_None(reader),
			GeneratedNetworkCode._ReadArrayString_None(reader),
			(int)reader.ReadPackedUInt32(),
			(int)reader.ReadPackedUInt32(),
			(int)reader.ReadPackedUInt32(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadString());
	}

	/// <summary>
	/// Uses the same string-then-boolean layout as CmdCharacterSelected.
	/// </summary>
	protected static void InvokeCmdCmdCharacterSelectedInitial(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdCharacterSelectedInitial called on client.");
			return;
		}
		((ObjectMult)obj).CmdCharacterSelectedInitial(reader.ReadString(), reader.ReadBoolean());
	}

	/// <summary>
	/// Like CmdCharacterSelectedCustom, but with one string array instead of two, for nineteen
	/// reads. A sender built for the other command would shift every value after the boolean by one
	/// array.
	/// </summary>
	protected static void InvokeCmdCmdCharacterSelectedInitialCustom(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdCharacterSelectedInitialCustom called on client.");
			return;
		}
		((ObjectMult)obj).CmdCharacterSelectedInitialCustom(reader.ReadString(),
			reader.ReadString(),
			reader.ReadString(),
			reader.ReadString(),
			reader.ReadString(),
			reader.ReadString(),
			reader.ReadString(),
			reader.ReadString(),
			reader.ReadString(),
			reader.ReadString(),
			reader.ReadString(),
			reader.ReadString(),
			reader.ReadBoolean(),
			GeneratedNetworkCode._ReadArrayString_None(reader),
			(int)reader.ReadPackedUInt32(),
			(int)reader.ReadPackedUInt32(),
			(int)reader.ReadPackedUInt32(),
			(int)reader.ReadPackedUInt32(),
			reader.ReadString());
	}

	/// <summary>
	/// Reads one string.
	/// </summary>
	protected static void InvokeCmdCmdForceShowCharacterSelect(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdForceShowCharacterSelect called on client.");
			return;
		}
		((ObjectMult)obj).CmdForceShowCharacterSelect(reader.ReadString());
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdForceHideCharacterSelect(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdForceHideCharacterSelect called on client.");
			return;
		}
		((ObjectMult)obj).CmdForceHideCharacterSelect();
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdCheckIfOnHomeBaseCharacterSelect(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdCheckIfOnHomeBaseCharacterSelect called on client.");
			return;
		}
		((ObjectMult)obj).CmdCheckIfOnHomeBaseCharacterSelect();
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdFinalCheckBeforSceneChange(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdFinalCheckBeforSceneChange called on client.");
			return;
		}
		((ObjectMult)obj).CmdFinalCheckBeforSceneChange();
	}

	/// <summary>
	/// Reads a float and then a boolean.
	/// </summary>
	protected static void InvokeCmdCmdPlayerReady(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdPlayerReady called on client.");
			return;
		}
		((ObjectMult)obj).CmdPlayerReady(reader.ReadSingle(), reader.ReadBoolean());
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdReadyForObjects(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdReadyForObjects called on client.");
			return;
		}
		((ObjectMult)obj).CmdReadyForObjects();
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdSwitchCameraAtExit(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdSwitchCameraAtExit called on client.");
			return;
		}
		((ObjectMult)obj).CmdSwitchCameraAtExit();
	}

	/// <summary>
	/// Reads one packed int, cast to int.
	/// </summary>
	protected static void InvokeCmdCmdSwitchCameraForNetworkVisibility(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdSwitchCameraForNetworkVisibility called on client.");
			return;
		}
		((ObjectMult)obj).CmdSwitchCameraForNetworkVisibility((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdDemoOver(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdDemoOver called on client.");
			return;
		}
		((ObjectMult)obj).CmdDemoOver();
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdGetContinues(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdGetContinues called on client.");
			return;
		}
		((ObjectMult)obj).CmdGetContinues();
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdQuitToMainMenu(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdQuitToMainMenu called on client.");
			return;
		}
		((ObjectMult)obj).CmdQuitToMainMenu();
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdExitLevel(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdExitLevel called on client.");
			return;
		}
		((ObjectMult)obj).CmdExitLevel();
	}

	/// <summary>
	/// Takes no arguments; the variants that follow share this layout.
	/// </summary>
	protected static void InvokeCmdCmdStartWithFollowers(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdStartWithFollowers called on client.");
			return;
		}
		((ObjectMult)obj).CmdStartWithFollowers();
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdStartWithFollowers2(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdStartWithFollowers2 called on client.");
			return;
		}
		((ObjectMult)obj).CmdStartWithFollowers2();
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdStartWithFollowersBodyguard(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdStartWithFollowersBodyguard called on client.");
			return;
		}
		((ObjectMult)obj).CmdStartWithFollowersBodyguard();
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdStartWithFollowersMech(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdStartWithFollowersMech called on client.");
			return;
		}
		((ObjectMult)obj).CmdStartWithFollowersMech();
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdBodyguardedDialogue(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdBodyguardedDialogue called on client.");
			return;
		}
		((ObjectMult)obj).CmdBodyguardedDialogue();
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdRetrieveSyringes(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdRetrieveSyringes called on client.");
			return;
		}
		((ObjectMult)obj).CmdRetrieveSyringes();
	}

	/// <summary>
	/// Reads two packed ints, each cast to int separately, so either can wrap negative
	/// independently.
	/// </summary>
	protected static void InvokeCmdCmdStreamingLoadChunkWorldData(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdStreamingLoadChunkWorldData called on client.");
			return;
		}
		((ObjectMult)obj).CmdStreamingLoadChunkWorldData((int)reader.ReadPackedUInt32(), (int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdOpenQuestSheet(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdOpenQuestSheet called on client.");
			return;
		}
		((ObjectMult)obj).CmdOpenQuestSheet();
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdCloseQuestSheet(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdCloseQuestSheet called on client.");
			return;
		}
		((ObjectMult)obj).CmdCloseQuestSheet();
	}

	/// <summary>
	/// Reads a byte selector and then a boolean. The (byte) cast keeps only the low eight bits, so
	/// a packed 257 selects the same value as 1.
	/// </summary>
	protected static void InvokeCmdCmdSetBool(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdSetBool called on client.");
			return;
		}
		((ObjectMult)obj).CmdSetBool((byte)reader.ReadPackedUInt32(), reader.ReadBoolean());
	}

	/// <summary>
	/// Applies the same byte selector rule as CmdSetBool, followed by a string.
	/// </summary>
	protected static void InvokeCmdCmdSetString(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdSetString called on client.");
			return;
		}
		((ObjectMult)obj).CmdSetString((byte)reader.ReadPackedUInt32(), reader.ReadString());
	}

	/// <summary>
	/// Reads one string.
	/// </summary>
	protected static void InvokeCmdCmdDontDisconnectMe(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdDontDisconnectMe called on client.");
			return;
		}
		((ObjectMult)obj).CmdDontDisconnectMe(reader.ReadString());
	}

	/// <summary>
	/// Takes no arguments.
	/// </summary>
	protected static void InvokeCmdCmdPingServer(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdPingServer called on client.");
			return;
		}
		((ObjectMult)obj).CmdPingServer();
	}

	/// <summary>
	/// Reads one string.
	/// </summary>
	protected static void InvokeCmdCmdSetMayorTurnover(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdSetMayorTurnover called on client.");
			return;
		}
		((ObjectMult)obj).CmdSetMayorTurnover(reader.ReadString());
	}

	/// <summary>
	/// RPC handlers use the opposite guard, NetworkClient.active. When a server and a client are
	/// both active in one process, commands and RPCs there both pass their guards.
	/// </summary>
	protected static void InvokeRpcRpcBecomeHidden(NetworkBehaviour obj, NetworkReader reader)
	{
		// On failure this returns before any read, leaving the RPC's bytes in the reader, just as
		// the command guard does.
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcBecomeHidden called on server.");
			return;
		}
		((ObjectMult)obj).RpcBecomeHidden();
	}

	/// <summary>
	/// Reads a network id, two packed ints, a string array, two boolean arrays, an int array, two
	/// string arrays and a string; ten reads in all. RpcInteractSuccessLoadItemsFromInventory uses
	/// exactly this layout.
	/// </summary>
	protected static void InvokeRpcRpcInteractSuccessLoadItemsFromChest(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcInteractSuccessLoadItemsFromChest called on server.");
			return;
		}
		((ObjectMult)obj).RpcInteractSuccessLoadItemsFromChest(reader.ReadNetworkId(),
			(int)reader.ReadPackedUInt32(),
			(int)reader.ReadPackedUInt32(),
			GeneratedNetworkCode._ReadArrayString_None(reader),
			GeneratedNetworkCode._ReadArrayBoolean_None(reader),
			GeneratedNetworkCode._ReadArrayBoolean_None(reader),
			GeneratedNetworkCode._ReadArrayInt32_None(reader),
			GeneratedNetworkCode._ReadArrayString_None(reader),
			GeneratedNetworkCode._ReadArrayString_None(reader),
			reader.ReadString());
	}

	/// <summary>
	/// Uses the same ten-value layout as the chest RPC above.
	/// </summary>
	protected static void InvokeRpcRpcInteractSuccessLoadItemsFromInventory(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcInteractSuccessLoadItemsFromInventory called on server.");
			return;
		}
		((ObjectMult)obj).RpcInteractSuccessLoadItemsFromInventory(reader.ReadNetworkId(),
			(int)reader.ReadPackedUInt32(),
			(int)reader.ReadPackedUInt32(),
			GeneratedNetworkCode._ReadArrayString_None(reader),
			GeneratedNetworkCode._ReadArrayBoolean_None(reader),
			GeneratedNetworkCode._ReadArrayBoolean_None(reader),
			GeneratedNetworkCode._ReadArrayInt32_None(reader),
			GeneratedNetworkCode._ReadArrayString_None(reader),
			GeneratedNetworkCode._ReadArrayString_None(reader),
			reader.ReadString());
	}

	/// <summary>
	/// Adds a second triple of string array, boolean array and boolean array after the first, for
	/// thirteen reads. Apart from that the layout matches the chest-only and inventory-only RPCs.
	/// </summary>
	protected static void InvokeRpcRpcInteractSuccessLoadItemsFromChestAndInventory(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcInteractSuccessLoadItemsFromChestAndInventory called on server.");
			return;
		}
		((ObjectMult)obj).RpcInteractSuccessLoadItemsFromChestAndInventory(reader.ReadNetworkId(),
			(int)reader.ReadPackedUInt32(),
			(int)reader.ReadPackedUInt32(),
			GeneratedNetworkCode._ReadArrayString_None(reader),
			GeneratedNetworkCode._ReadArrayBoolean_None(reader),
			GeneratedNetworkCode._ReadArrayBoolean_None(reader),
			GeneratedNetworkCode._ReadArrayString_None(reader),
			GeneratedNetworkCode._ReadArrayBoolean_None(reader),
			GeneratedNetworkCode._ReadArrayBoolean_None(reader),
			GeneratedNetworkCode._ReadArrayInt32_None(reader),
			GeneratedNetworkCode._ReadArrayString_None(reader),
			GeneratedNetworkCode._ReadArrayString_None(reader),
			reader.ReadString());
	}

	/// <summary>
	/// Reads one network id.
	/// </summary>
	protected static void InvokeRpcRpcInteractFail(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcInteractFail called on server.");
			return;
		}
		((ObjectMult)obj).RpcInteractFail(reader.ReadNetworkId());
	}

	/// <summary>
	/// Reads a network id and a boolean.
	/// </summary>
	protected static void InvokeRpcRpcInteractFar(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcInteractFar called on server.");
			return;
		}
		((ObjectMult)obj).RpcInteractFar(reader.ReadNetworkId(), reader.ReadBoolean());
	}

	/// <summary>
	/// Reads a network id, two strings, a float and a second network id. The two ids sit at the
	/// first and last positions.
	/// </summary>
	protected static void InvokeRpcRpcObjectActionAll(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcObjectActionAll called on server.");
			return;
		}
		((ObjectMult)obj).RpcObjectActionAll(reader.ReadNetworkId(),
			reader.ReadString(),
			reader.ReadString(),
			reader.ReadSingle(),
			reader.ReadNetworkId());
	}

	/// <summary>
	/// Reads a network id and a string. The ExtraString and ExtraFloat variants below add one more
	/// value after these two.
	/// </summary>
	protected static void InvokeRpcRpcObjectAction(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcObjectAction called on server.");
			return;
		}
		((ObjectMult)obj).RpcObjectAction(reader.ReadNetworkId(), reader.ReadString());
	}

	/// <summary>
	/// Reads a network id followed by two adjacent strings, which only their order tells apart.
	/// </summary>
	protected static void InvokeRpcRpcObjectActionExtraString(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcObjectActionExtraString called on server.");
			return;
		}
		((ObjectMult)obj).RpcObjectActionExtraString(reader.ReadNetworkId(), reader.ReadString(), reader.ReadString());
	}

	/// <summary>
	/// Reads a network id, a string and a float.
	/// </summary>
	protected static void InvokeRpcRpcObjectActionExtraFloat(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcObjectActionExtraFloat called on server.");
			return;
		}
		((ObjectMult)obj).RpcObjectActionExtraFloat(reader.ReadNetworkId(), reader.ReadString(), reader.ReadSingle());
	}
}
