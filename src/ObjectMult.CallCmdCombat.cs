/*
 * Turns combat actions (ranged attacks, hold attacks, thrown items, melee hits and bullet hits)
 * into server commands for ObjectMult. Each CallCmd method has the same three-way branch. If no
 * network client is active, it logs an error and does nothing. On a host, where isServer is true,
 * it calls the matching Cmd method directly. Otherwise it serializes a message and passes it to
 * SendCommandInternal. The NPC variants match their player counterparts, except that they write an
 * extra agent id right after this object's netId.
 */
using UnityEngine;
using UnityEngine.Networking;

public partial class ObjectMult : ObjectMultPlayfield {
	/// <summary>
	/// Requests a multi-shot projectile attack for the agent in myAgentID. aimPosition and
	/// bulletNetID are arrays, presumably one entry per projectile. The method writes them as
	/// given, with no check that their lengths match, so any pairing of aims with bullet ids is
	/// left to the receiving command.
	/// </summary>
	public void CallCmdNPCAttackProjectilePosMore(NetworkInstanceId myAgentID, Vector2[] aimPosition, bool specialAbility, bool silenced, bool rubber, int[] bulletNetID)
	{
		// With no active client, this logs an error and returns without sending or running
		// anything. A call made in that state is lost with no exception, so callers get no signal
		// beyond the log entry.
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdNPCAttackProjectilePosMore called on server.");
		}
		else if (isServer)
		{
			// The host path skips serialization entirely. The arrays are reference types and are
			// passed straight through, so the command works on the caller's own arrays rather than
			// copies made by a round trip over the network.
			CmdNPCAttackProjectilePosMore(myAgentID, aimPosition, specialAbility, silenced, rubber, bulletNetID);
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			// Two short values head every message built in this file, in the same order, ahead of
			// the command hash. They are written as literal values and not computed here.
			networkWriter.Write((short)0);
			networkWriter.Write((short)5);
			// The kCmd constant identifies which command the message carries. Each method pairs
			// its own constant with the matching name string passed to SendCommandInternal, so
			// both must change together if a command is renamed.
			networkWriter.WritePackedUInt32((uint)kCmdCmdNPCAttackProjectilePosMore);
			// The netId comes from the NetworkIdentity on this same GameObject. If that component
			// is absent, GetComponent returns null and reading netId throws, so every remote send
			// here depends on the component being present.
			networkWriter.Write(GetComponent<NetworkIdentity>().netId);
			networkWriter.Write(myAgentID);
			// Fields go onto the writer in parameter order. That order is the wire layout, so
			// adding, removing or reordering a write here breaks any reader that consumes the
			// fields in the old sequence.
			Unity.GeneratedNetworkCode._WriteArrayVector2_None(networkWriter, aimPosition);
			networkWriter.Write(specialAbility);
			networkWriter.Write(silenced);
			networkWriter.Write(rubber);
			Unity.GeneratedNetworkCode._WriteArrayInt32_None(networkWriter, bulletNetID);
			// The writer is handed off at this point, and nothing in this method writes to it or
			// reads it afterwards.
			SendCommandInternal(networkWriter, 0, "CmdNPCAttackProjectilePosMore");
		}
	}

	/// <summary>
	/// Player version of the multi-shot projectile attack. Its layout equals the NPC one with the
	/// agent id left out: the object's netId is followed directly by the aim array, three flags and
	/// the bullet id array.
	/// </summary>
	public void CallCmdAttackProjectilePosMore(Vector2[] aimPosition, bool specialAbility, bool silenced, bool rubber, int[] bulletNetID)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdAttackProjectilePosMore called on server.");
		}
		else if (isServer)
		{
			CmdAttackProjectilePosMore(aimPosition, specialAbility, silenced, rubber, bulletNetID);
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)5);
			networkWriter.WritePackedUInt32((uint)kCmdCmdAttackProjectilePosMore);
			networkWriter.Write(GetComponent<NetworkIdentity>().netId);
			Unity.GeneratedNetworkCode._WriteArrayVector2_None(networkWriter, aimPosition);
			networkWriter.Write(specialAbility);
			networkWriter.Write(silenced);
			networkWriter.Write(rubber);
			Unity.GeneratedNetworkCode._WriteArrayInt32_None(networkWriter, bulletNetID);
			SendCommandInternal(networkWriter, 0, "CmdAttackProjectilePosMore");
		}
	}

	/// <summary>
	/// Ends a hold attack. No payload follows the object's netId. It uses early returns instead of
	/// else-if, but the three outcomes are the same as in every other method here.
	/// </summary>
	public void CallCmdStopHoldAttack()
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdStopHoldAttack called on server.");
			return;
		}
		if (isServer)
		{
			CmdStopHoldAttack();
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdStopHoldAttack);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendCommandInternal(networkWriter, 0, "CmdStopHoldAttack");
	}

	/// <summary>
	/// Sends a single aim point for an ongoing hold attack. The Vector2 is written directly after
	/// the netId.
	/// </summary>
	public void CallCmdSendHoldAttackAimPoint(Vector2 myAimPoint)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdSendHoldAttackAimPoint called on server.");
		}
		else if (isServer)
		{
			CmdSendHoldAttackAimPoint(myAimPoint);
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)5);
			networkWriter.WritePackedUInt32((uint)kCmdCmdSendHoldAttackAimPoint);
			networkWriter.Write(GetComponent<NetworkIdentity>().netId);
			networkWriter.Write(myAimPoint);
			SendCommandInternal(networkWriter, 0, "CmdSendHoldAttackAimPoint");
		}
	}
	/// <summary>
	/// Sends a throw with five fields in order: item name string, aim position, packed item id, the
	/// noMoreLeft flag and the throw distance float. On a host, the same values go straight to
	/// CmdThrowItem.
	/// </summary>
	public void CallCmdThrowItem(string itemName, Vector2 aimPosition, int itemNetID, bool noMoreLeft, float throwDist)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdThrowItem called on server.");
			return;
		}
		if (isServer)
		{
			CmdThrowItem(itemName, aimPosition, itemNetID, noMoreLeft, throwDist);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdThrowItem);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(itemName);
		networkWriter.Write(aimPosition);
		// The int is cast to uint before packing, and the cast is unchecked. A value such as -1 is
		// written as 4294967295, so negative ids survive only if the reader casts back to int.
		networkWriter.WritePackedUInt32((uint)itemNetID);
		networkWriter.Write(noMoreLeft);
		networkWriter.Write(throwDist);
		SendCommandInternal(networkWriter, 0, "CmdThrowItem");
	}

	/// <summary>
	/// NPC throw. The agent id sits between the object's netId and the item name, and the other
	/// five fields follow in the same order as the player throw.
	/// </summary>
	public void CallCmdNPCThrowItem(NetworkInstanceId myAgentID, string itemName, Vector2 aimPosition, int itemNetID, bool noMoreLeft, float throwDist)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdNPCThrowItem called on server.");
			return;
		}
		if (isServer)
		{
			CmdNPCThrowItem(myAgentID, itemName, aimPosition, itemNetID, noMoreLeft, throwDist);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdNPCThrowItem);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(myAgentID);
		networkWriter.Write(itemName);
		networkWriter.Write(aimPosition);
		networkWriter.WritePackedUInt32((uint)itemNetID);
		networkWriter.Write(noMoreLeft);
		networkWriter.Write(throwDist);
		SendCommandInternal(networkWriter, 0, "CmdNPCThrowItem");
	}

	/// <summary>
	/// Reports a melee hit on another agent, with knockback data: target id, knock-to position,
	/// packed strength, the target's position and the attacker's velocity.
	/// </summary>
	public void CallCmdMeleeHitAgent(NetworkInstanceId otherAgentNetID, Vector2 knockToPosition, int knockBackStrength, Vector2 otherAgentPos, Vector2 myVelocity)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdMeleeHitAgent called on server.");
		}
		else if (isServer)
		{
			CmdMeleeHitAgent(otherAgentNetID, knockToPosition, knockBackStrength, otherAgentPos, myVelocity);
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)5);
			networkWriter.WritePackedUInt32((uint)kCmdCmdMeleeHitAgent);
			networkWriter.Write(GetComponent<NetworkIdentity>().netId);
			networkWriter.Write(otherAgentNetID);
			networkWriter.Write(knockToPosition);
			// knockBackStrength uses the same int-to-uint packed write as the ids. A negative
			// strength, for example -5, goes on the wire as 4294967291.
			networkWriter.WritePackedUInt32((uint)knockBackStrength);
			networkWriter.Write(otherAgentPos);
			networkWriter.Write(myVelocity);
			SendCommandInternal(networkWriter, 0, "CmdMeleeHitAgent");
		}
	}

	/// <summary>
	/// NPC form of the melee agent hit. Two NetworkInstanceIds lead the payload: the attacking
	/// agent first, then the target. Swapping the arguments swaps attacker and victim on the
	/// receiving side.
	/// </summary>
	public void CallCmdMeleeHitAgentNPC(NetworkInstanceId myAgentNetID, NetworkInstanceId otherAgentNetID, Vector2 knockToPosition, int knockBackStrength, Vector2 otherAgentPos, Vector2 myVelocity)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdMeleeHitAgentNPC called on server.");
		}
		else if (isServer)
		{
			CmdMeleeHitAgentNPC(myAgentNetID, otherAgentNetID, knockToPosition, knockBackStrength, otherAgentPos, myVelocity);
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)5);
			networkWriter.WritePackedUInt32((uint)kCmdCmdMeleeHitAgentNPC);
			networkWriter.Write(GetComponent<NetworkIdentity>().netId);
			networkWriter.Write(myAgentNetID);
			networkWriter.Write(otherAgentNetID);
			networkWriter.Write(knockToPosition);
			networkWriter.WritePackedUInt32((uint)knockBackStrength);
			networkWriter.Write(otherAgentPos);
			networkWriter.Write(myVelocity);
			SendCommandInternal(networkWriter, 0, "CmdMeleeHitAgentNPC");
		}
	}

	/// <summary>
	/// Reports a melee weapon striking another agent's melee, presumably a clash. Its parameter
	/// list and wire layout are identical to CallCmdMeleeHitAgent, and only the command constant
	/// and name differ.
	/// </summary>
	public void CallCmdMeleeHitMelee(NetworkInstanceId otherAgentNetID, Vector2 knockToPosition, int knockBackStrength, Vector2 otherAgentPos, Vector2 myVelocity)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdMeleeHitMelee called on server.");
		}
		else if (isServer)
		{
			CmdMeleeHitMelee(otherAgentNetID, knockToPosition, knockBackStrength, otherAgentPos, myVelocity);
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)5);
			networkWriter.WritePackedUInt32((uint)kCmdCmdMeleeHitMelee);
			networkWriter.Write(GetComponent<NetworkIdentity>().netId);
			networkWriter.Write(otherAgentNetID);
			networkWriter.Write(knockToPosition);
			networkWriter.WritePackedUInt32((uint)knockBackStrength);
			networkWriter.Write(otherAgentPos);
			networkWriter.Write(myVelocity);
			SendCommandInternal(networkWriter, 0, "CmdMeleeHitMelee");
		}
	}

	/// <summary>
	/// NPC form of the melee-on-melee hit. The attacker id comes before the other agent's id,
	/// followed by the same knockback fields.
	/// </summary>
	public void CallCmdMeleeHitMeleeNPC(NetworkInstanceId myAgentNetID, NetworkInstanceId otherAgentNetID, Vector2 knockToPosition, int knockBackStrength, Vector2 otherAgentPos, Vector2 myVelocity)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdMeleeHitMeleeNPC called on server.");
		}
		else if (isServer)
		{
			CmdMeleeHitMeleeNPC(myAgentNetID, otherAgentNetID, knockToPosition, knockBackStrength, otherAgentPos, myVelocity);
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)5);
			networkWriter.WritePackedUInt32((uint)kCmdCmdMeleeHitMeleeNPC);
			networkWriter.Write(GetComponent<NetworkIdentity>().netId);
			networkWriter.Write(myAgentNetID);
			networkWriter.Write(otherAgentNetID);
			networkWriter.Write(knockToPosition);
			networkWriter.WritePackedUInt32((uint)knockBackStrength);
			networkWriter.Write(otherAgentPos);
			networkWriter.Write(myVelocity);
			SendCommandInternal(networkWriter, 0, "CmdMeleeHitMeleeNPC");
		}
	}

	/// <summary>
	/// Reports a melee hit on an object, identified only by its NetworkInstanceId. No knockback or
	/// position data is sent with it.
	/// </summary>
	public void CallCmdMeleeHitObjectReal(NetworkInstanceId otherObjectNetID)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdMeleeHitObjectReal called on server.");
		}
		else if (isServer)
		{
			CmdMeleeHitObjectReal(otherObjectNetID);
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)5);
			networkWriter.WritePackedUInt32((uint)kCmdCmdMeleeHitObjectReal);
			networkWriter.Write(GetComponent<NetworkIdentity>().netId);
			networkWriter.Write(otherObjectNetID);
			SendCommandInternal(networkWriter, 0, "CmdMeleeHitObjectReal");
		}
	}

	/// <summary>
	/// NPC form of the object hit. It writes the attacking agent id and then the object id.
	/// </summary>
	public void CallCmdMeleeHitObjectRealNPC(NetworkInstanceId myAgentNetID, NetworkInstanceId otherObjectNetID)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdMeleeHitObjectRealNPC called on server.");
		}
		else if (isServer)
		{
			CmdMeleeHitObjectRealNPC(myAgentNetID, otherObjectNetID);
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)5);
			networkWriter.WritePackedUInt32((uint)kCmdCmdMeleeHitObjectRealNPC);
			networkWriter.Write(GetComponent<NetworkIdentity>().netId);
			networkWriter.Write(myAgentNetID);
			networkWriter.Write(otherObjectNetID);
			SendCommandInternal(networkWriter, 0, "CmdMeleeHitObjectRealNPC");
		}
	}
	/// <summary>
	/// Reports a melee hit on an item. The field layout matches the agent hit, with the item's id
	/// and position in place of the target agent's.
	/// </summary>
	public void CallCmdMeleeHitItem(NetworkInstanceId itemNetID, Vector2 knockToPosition, int knockBackStrength, Vector2 itemPos, Vector2 myVelocity)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdMeleeHitItem called on server.");
		}
		else if (isServer)
		{
			CmdMeleeHitItem(itemNetID, knockToPosition, knockBackStrength, itemPos, myVelocity);
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)5);
			networkWriter.WritePackedUInt32((uint)kCmdCmdMeleeHitItem);
			networkWriter.Write(GetComponent<NetworkIdentity>().netId);
			networkWriter.Write(itemNetID);
			networkWriter.Write(knockToPosition);
			networkWriter.WritePackedUInt32((uint)knockBackStrength);
			networkWriter.Write(itemPos);
			networkWriter.Write(myVelocity);
			SendCommandInternal(networkWriter, 0, "CmdMeleeHitItem");
		}
	}

	/// <summary>
	/// NPC form of the melee item hit. The attacker id leads, followed by the item id and the
	/// knockback fields.
	/// </summary>
	public void CallCmdMeleeHitItemNPC(NetworkInstanceId myAgentNetID, NetworkInstanceId itemNetID, Vector2 knockToPosition, int knockBackStrength, Vector2 itemPos, Vector2 myVelocity)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdMeleeHitItemNPC called on server.");
		}
		else if (isServer)
		{
			CmdMeleeHitItemNPC(myAgentNetID, itemNetID, knockToPosition, knockBackStrength, itemPos, myVelocity);
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)5);
			networkWriter.WritePackedUInt32((uint)kCmdCmdMeleeHitItemNPC);
			networkWriter.Write(GetComponent<NetworkIdentity>().netId);
			networkWriter.Write(myAgentNetID);
			networkWriter.Write(itemNetID);
			networkWriter.Write(knockToPosition);
			networkWriter.WritePackedUInt32((uint)knockBackStrength);
			networkWriter.Write(itemPos);
			networkWriter.Write(myVelocity);
			SendCommandInternal(networkWriter, 0, "CmdMeleeHitItemNPC");
		}
	}

	/// <summary>
	/// Reports a melee hit on a wall. Unlike the bullet wall hit, the wall is given only by a
	/// position, not by a network id.
	/// </summary>
	public void CallCmdMeleeHitWall(Vector2 wallPos)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdMeleeHitWall called on server.");
		}
		else if (isServer)
		{
			CmdMeleeHitWall(wallPos);
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)5);
			networkWriter.WritePackedUInt32((uint)kCmdCmdMeleeHitWall);
			networkWriter.Write(GetComponent<NetworkIdentity>().netId);
			networkWriter.Write(wallPos);
			SendCommandInternal(networkWriter, 0, "CmdMeleeHitWall");
		}
	}

	/// <summary>
	/// NPC form of the wall hit. It writes the agent id and then the wall position.
	/// </summary>
	public void CallCmdMeleeHitWallNPC(NetworkInstanceId myAgentNetID, Vector2 wallPos)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdMeleeHitWallNPC called on server.");
		}
		else if (isServer)
		{
			CmdMeleeHitWallNPC(myAgentNetID, wallPos);
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)5);
			networkWriter.WritePackedUInt32((uint)kCmdCmdMeleeHitWallNPC);
			networkWriter.Write(GetComponent<NetworkIdentity>().netId);
			networkWriter.Write(myAgentNetID);
			networkWriter.Write(wallPos);
			SendCommandInternal(networkWriter, 0, "CmdMeleeHitWallNPC");
		}
	}
	/// <summary>
	/// Sends the follow-up to a melee hit: the struck agent's id and a melee type string. It has no
	/// NPC counterpart here, and nothing in this method identifies an attacking agent apart from
	/// this object's own netId.
	/// </summary>
	public void CallCmdMeleeHitAftermath(NetworkInstanceId otherAgentNetID, string meleeType)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdMeleeHitAftermath called on server.");
		}
		else if (isServer)
		{
			CmdMeleeHitAftermath(otherAgentNetID, meleeType);
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)5);
			networkWriter.WritePackedUInt32((uint)kCmdCmdMeleeHitAftermath);
			networkWriter.Write(GetComponent<NetworkIdentity>().netId);
			networkWriter.Write(otherAgentNetID);
			networkWriter.Write(meleeType);
			SendCommandInternal(networkWriter, 0, "CmdMeleeHitAftermath");
		}
	}

	/// <summary>
	/// Reports a bullet hitting an agent. The packed bullet id sits between the target id and the
	/// knockback fields, and the rest matches the melee agent hit.
	/// </summary>
	public void CallCmdBulletHitAgent(NetworkInstanceId otherAgentNetID, int bulletNetID, Vector2 knockToPosition, int knockBackStrength, Vector2 otherAgentPos, Vector2 myVelocity)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdBulletHitAgent called on server.");
		}
		else if (isServer)
		{
			CmdBulletHitAgent(otherAgentNetID, bulletNetID, knockToPosition, knockBackStrength, otherAgentPos, myVelocity);
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)5);
			networkWriter.WritePackedUInt32((uint)kCmdCmdBulletHitAgent);
			networkWriter.Write(GetComponent<NetworkIdentity>().netId);
			networkWriter.Write(otherAgentNetID);
			networkWriter.WritePackedUInt32((uint)bulletNetID);
			networkWriter.Write(knockToPosition);
			networkWriter.WritePackedUInt32((uint)knockBackStrength);
			networkWriter.Write(otherAgentPos);
			networkWriter.Write(myVelocity);
			SendCommandInternal(networkWriter, 0, "CmdBulletHitAgent");
		}
	}

	/// <summary>
	/// NPC form of the bullet agent hit. The order is: shooter id, target id, packed bullet id,
	/// then the knockback fields.
	/// </summary>
	public void CallCmdBulletHitAgentNPC(NetworkInstanceId myAgentID, NetworkInstanceId otherAgentNetID, int bulletNetID, Vector2 knockToPosition, int knockBackStrength, Vector2 otherAgentPos, Vector2 myVelocity)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdBulletHitAgentNPC called on server.");
		}
		else if (isServer)
		{
			CmdBulletHitAgentNPC(myAgentID, otherAgentNetID, bulletNetID, knockToPosition, knockBackStrength, otherAgentPos, myVelocity);
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)5);
			networkWriter.WritePackedUInt32((uint)kCmdCmdBulletHitAgentNPC);
			networkWriter.Write(GetComponent<NetworkIdentity>().netId);
			networkWriter.Write(myAgentID);
			networkWriter.Write(otherAgentNetID);
			networkWriter.WritePackedUInt32((uint)bulletNetID);
			networkWriter.Write(knockToPosition);
			networkWriter.WritePackedUInt32((uint)knockBackStrength);
			networkWriter.Write(otherAgentPos);
			networkWriter.Write(myVelocity);
			SendCommandInternal(networkWriter, 0, "CmdBulletHitAgentNPC");
		}
	}
	/// <summary>
	/// End-of-tick bullet damage on an agent. Compared with CallCmdBulletHitAgent, it drops
	/// myVelocity and adds tickEndDamage. Bullet id and damage are written as two packed ints in a
	/// row, so exchanging those two writes would go unnoticed on the wire while swapping their
	/// meaning.
	/// </summary>
	public void CallCmdBulletHitAgentTickEnd(NetworkInstanceId otherAgentNetID, int bulletNetID, int tickEndDamage, Vector2 knockToPosition, int knockBackStrength, Vector2 otherAgentPos)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdBulletHitAgentTickEnd called on server.");
		}
		else if (isServer)
		{
			CmdBulletHitAgentTickEnd(otherAgentNetID, bulletNetID, tickEndDamage, knockToPosition, knockBackStrength, otherAgentPos);
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)5);
			networkWriter.WritePackedUInt32((uint)kCmdCmdBulletHitAgentTickEnd);
			networkWriter.Write(GetComponent<NetworkIdentity>().netId);
			networkWriter.Write(otherAgentNetID);
			networkWriter.WritePackedUInt32((uint)bulletNetID);
			networkWriter.WritePackedUInt32((uint)tickEndDamage);
			networkWriter.Write(knockToPosition);
			networkWriter.WritePackedUInt32((uint)knockBackStrength);
			networkWriter.Write(otherAgentPos);
			SendCommandInternal(networkWriter, 0, "CmdBulletHitAgentTickEnd");
		}
	}

	/// <summary>
	/// NPC form of the tick-end hit. The shooter id comes first, then the same seven fields as the
	/// player version.
	/// </summary>
	public void CallCmdBulletHitAgentTickEndNPC(NetworkInstanceId myAgentID, NetworkInstanceId otherAgentNetID, int bulletNetID, int tickEndDamage, Vector2 knockToPosition, int knockBackStrength, Vector2 otherAgentPos)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdBulletHitAgentTickEndNPC called on server.");
		}
		else if (isServer)
		{
			CmdBulletHitAgentTickEndNPC(myAgentID, otherAgentNetID, bulletNetID, tickEndDamage, knockToPosition, knockBackStrength, otherAgentPos);
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)5);
			networkWriter.WritePackedUInt32((uint)kCmdCmdBulletHitAgentTickEndNPC);
			networkWriter.Write(GetComponent<NetworkIdentity>().netId);
			networkWriter.Write(myAgentID);
			networkWriter.Write(otherAgentNetID);
			networkWriter.WritePackedUInt32((uint)bulletNetID);
			networkWriter.WritePackedUInt32((uint)tickEndDamage);
			networkWriter.Write(knockToPosition);
			networkWriter.WritePackedUInt32((uint)knockBackStrength);
			networkWriter.Write(otherAgentPos);
			SendCommandInternal(networkWriter, 0, "CmdBulletHitAgentTickEndNPC");
		}
	}

	/// <summary>
	/// Reports a bullet hitting an object. It writes the object id and then the packed bullet id.
	/// </summary>
	public void CallCmdBulletHitObjectReal(NetworkInstanceId otherObjectNetID, int bulletNetID)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdBulletHitObjectReal called on server.");
		}
		else if (isServer)
		{
			CmdBulletHitObjectReal(otherObjectNetID, bulletNetID);
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)5);
			networkWriter.WritePackedUInt32((uint)kCmdCmdBulletHitObjectReal);
			networkWriter.Write(GetComponent<NetworkIdentity>().netId);
			networkWriter.Write(otherObjectNetID);
			networkWriter.WritePackedUInt32((uint)bulletNetID);
			SendCommandInternal(networkWriter, 0, "CmdBulletHitObjectReal");
		}
	}

	/// <summary>
	/// NPC form of the bullet object hit. It writes the shooter id, the object id and then the
	/// packed bullet id.
	/// </summary>
	public void CallCmdBulletHitObjectRealNPC(NetworkInstanceId myAgentID, NetworkInstanceId otherObjectNetID, int bulletNetID)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdBulletHitObjectRealNPC called on server.");
		}
		else if (isServer)
		{
			CmdBulletHitObjectRealNPC(myAgentID, otherObjectNetID, bulletNetID);
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)5);
			networkWriter.WritePackedUInt32((uint)kCmdCmdBulletHitObjectRealNPC);
			networkWriter.Write(GetComponent<NetworkIdentity>().netId);
			networkWriter.Write(myAgentID);
			networkWriter.Write(otherObjectNetID);
			networkWriter.WritePackedUInt32((uint)bulletNetID);
			SendCommandInternal(networkWriter, 0, "CmdBulletHitObjectRealNPC");
		}
	}

	/// <summary>
	/// Reports a bullet hitting an item. It writes the item id and then the packed bullet id, with
	/// no position or knockback.
	/// </summary>
	public void CallCmdBulletHitItem(NetworkInstanceId itemNetID, int bulletNetID)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdBulletHitItem called on server.");
		}
		else if (isServer)
		{
			CmdBulletHitItem(itemNetID, bulletNetID);
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)5);
			networkWriter.WritePackedUInt32((uint)kCmdCmdBulletHitItem);
			networkWriter.Write(GetComponent<NetworkIdentity>().netId);
			networkWriter.Write(itemNetID);
			networkWriter.WritePackedUInt32((uint)bulletNetID);
			SendCommandInternal(networkWriter, 0, "CmdBulletHitItem");
		}
	}

	/// <summary>
	/// NPC form of the bullet item hit. It writes the shooter id, the item id and then the packed
	/// bullet id.
	/// </summary>
	public void CallCmdBulletHitItemNPC(NetworkInstanceId myAgentID, NetworkInstanceId itemNetID, int bulletNetID)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdBulletHitItemNPC called on server.");
		}
		else if (isServer)
		{
			CmdBulletHitItemNPC(myAgentID, itemNetID, bulletNetID);
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)5);
			networkWriter.WritePackedUInt32((uint)kCmdCmdBulletHitItemNPC);
			networkWriter.Write(GetComponent<NetworkIdentity>().netId);
			networkWriter.Write(myAgentID);
			networkWriter.Write(itemNetID);
			networkWriter.WritePackedUInt32((uint)bulletNetID);
			SendCommandInternal(networkWriter, 0, "CmdBulletHitItemNPC");
		}
	}

	/// <summary>
	/// Reports a bullet hitting a fire, identified by its NetworkInstanceId, followed by the packed
	/// bullet id.
	/// </summary>
	public void CallCmdBulletHitFire(NetworkInstanceId fireNetID, int bulletNetID)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdBulletHitFire called on server.");
		}
		else if (isServer)
		{
			CmdBulletHitFire(fireNetID, bulletNetID);
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)5);
			networkWriter.WritePackedUInt32((uint)kCmdCmdBulletHitFire);
			networkWriter.Write(GetComponent<NetworkIdentity>().netId);
			networkWriter.Write(fireNetID);
			networkWriter.WritePackedUInt32((uint)bulletNetID);
			SendCommandInternal(networkWriter, 0, "CmdBulletHitFire");
		}
	}

	/// <summary>
	/// NPC form of the bullet fire hit. It writes the shooter id, the fire id and then the packed
	/// bullet id.
	/// </summary>
	public void CallCmdBulletHitFireNPC(NetworkInstanceId myAgentID, NetworkInstanceId fireNetID, int bulletNetID)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdBulletHitFireNPC called on server.");
		}
		else if (isServer)
		{
			CmdBulletHitFireNPC(myAgentID, fireNetID, bulletNetID);
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)5);
			networkWriter.WritePackedUInt32((uint)kCmdCmdBulletHitFireNPC);
			networkWriter.Write(GetComponent<NetworkIdentity>().netId);
			networkWriter.Write(myAgentID);
			networkWriter.Write(fireNetID);
			networkWriter.WritePackedUInt32((uint)bulletNetID);
			SendCommandInternal(networkWriter, 0, "CmdBulletHitFireNPC");
		}
	}

	/// <summary>
	/// Reports a bullet hitting a wall. Here the wall is identified by a NetworkInstanceId, whereas
	/// the melee wall hits send a Vector2 position. No NPC variant of this call appears in this
	/// file.
	/// </summary>
	public void CallCmdBulletHitWall(NetworkInstanceId wallNetID, int bulletNetID)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdBulletHitWall called on server.");
		}
		else if (isServer)
		{
			CmdBulletHitWall(wallNetID, bulletNetID);
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)5);
			networkWriter.WritePackedUInt32((uint)kCmdCmdBulletHitWall);
			networkWriter.Write(GetComponent<NetworkIdentity>().netId);
			networkWriter.Write(wallNetID);
			networkWriter.WritePackedUInt32((uint)bulletNetID);
			SendCommandInternal(networkWriter, 0, "CmdBulletHitWall");
		}
	}
}
