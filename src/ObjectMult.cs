/*
 * Carries combat actions between the host and clients: projectile shots aimed at points, stopping
 * and aiming a held attack, thrown items, and melee and bullet hits. A client asks the server
 * through a Cmd method, the server applies the action and sends it to the other machines through
 * the matching Rpc method. Rpc handlers check gc.serverPlayer, isLocalPlayer or agent.localPlayer,
 * and mind control by the player, so that a machine that already applied an action does not apply
 * it again. The NPC variants take the acting agent's network id and are sent through the player's
 * own objectMult, as ThrowItem does. Hit handlers record who struck the victim and move it to the
 * position the client reported before the hitbox and knockback run.
 */
using UnityEngine;
using UnityEngine.Networking;

public partial class ObjectMult : ObjectMultPlayfield
{
	/// <summary>
	/// Server-side shot for an NPC: the agent is found by id and the shot runs through that NPC's
	/// own objectMult, so the attack belongs to the NPC and not to the sender. The request is
	/// dropped if no object has that id or the agent is dead.
	/// </summary>
	[Command]
	public void CmdNPCAttackProjectilePos(NetworkInstanceId myAgentID, Vector2 aimPosition, bool specialAbility, bool silenced, bool rubber, int bulletNetID, string bulletStatusEffect)
	{
		GameObject agentObject = ClientScene.FindLocalObject(myAgentID);
		if (agentObject == null)
		{
			return;
		}
		// Assumes the object found by id carries an Agent component.
		Agent npcAgent = agentObject.GetComponent<Agent>();
		if (!npcAgent.dead)
		{
			npcAgent.objectMult.AttackProjectilePos(aimPosition, specialAbility, silenced, rubber, bulletNetID, bulletStatusEffect);
		}
	}

	/// <summary>
	/// Multi-projectile form of the NPC shot. The arrays are read in pairs by index, so
	/// aimPosition[i] is fired with bulletNetID[i]. Empty arrays pass the check here, unlike
	/// CmdAttackProjectilePosMore.
	/// </summary>
	[Command]
	public void CmdNPCAttackProjectilePosMore(NetworkInstanceId myAgentID, Vector2[] aimPosition, bool specialAbility, bool silenced, bool rubber, int[] bulletNetID)
	{
		// Checked before the lookup so that a mismatched pair never reaches the indexing loop in
		// AttackProjectilePosMore.
		if (!ProjectileArraysMatch(aimPosition, bulletNetID))
		{
			return;
		}
		GameObject agentObject = ClientScene.FindLocalObject(myAgentID);
		if (agentObject == null)
		{
			return;
		}
		Agent npcAgent = agentObject.GetComponent<Agent>();
		if (!npcAgent.dead)
		{
			npcAgent.objectMult.AttackProjectilePosMore(aimPosition, specialAbility, silenced, rubber, bulletNetID);
		}
	}

	/// <summary>
	/// Replays one shot on other clients. It fires only where this machine is not the owner, not
	/// the host, and not the player who is mind-controlling this agent, because those machines
	/// start the shot themselves.
	/// </summary>
	[ClientRpc]
	public void RpcAttackProjectilePos(Vector2 aimPosition, bool specialAbility, bool silenced, bool rubber, int bulletNetID, string bulletStatusEffect)
	{
		bool controlledByPlayer = false;
		if (agent.oma.mindControlled && agent.mindControlAgent == gc.playerAgent)
		{
			controlledByPlayer = true;
		}
		if (!isLocalPlayer && !gc.serverPlayer && !controlledByPlayer)
		{
			AttackProjectilePos(aimPosition, specialAbility, silenced, rubber, bulletNetID, bulletStatusEffect);
		}
	}

	/// <summary>
	/// Starts the ghost blaster fire effect as a coroutine on the agent, on clients only.
	/// </summary>
	[ClientRpc]
	public void RpcStartedFireGhostBlaster()
	{
		if (!gc.serverPlayer)
		{
			agent.StartCoroutine(agent.StartedFire(bulletStatus.GhostBlaster));
		}
	}

	/// <summary>
	/// True when both arrays exist and there are at least as many ids as positions. For example, 3
	/// positions and 4 ids pass and the fourth id is never read. 3 positions and 2 ids fail,
	/// because the loop would otherwise read bulletNetID[2] out of range.
	/// </summary>
	private static bool ProjectileArraysMatch(Vector2[] aimPosition, int[] bulletNetID)
	{
		return aimPosition != null && bulletNetID != null && bulletNetID.Length >= aimPosition.Length;
	}

	/// <summary>
	/// Fires several projectiles in one call. Each target point and bullet id is added to lists on
	/// the agent, gun.Shoot is called, and then both lists are emptied. Assumes bulletNetID has at
	/// least aimPosition.Length entries.
	/// </summary>
	public void AttackProjectilePosMore(Vector2[] aimPosition, bool specialAbility, bool silenced, bool rubber, int[] bulletNetID)
	{
		if (gc.debugMode && aimPosition.Length > 0)
		{
			Debug.Log("AimPosition: " + aimPosition[0]);
		}
		// Clears any earlier object target so it is not still set while this shot is taken.
		agent.melee.attackObject = null;
		for (int i = 0; i < aimPosition.Length; i++)
		{
			agent.melee.attackPositionList.Add(aimPosition[i]);
			agent.gun.bulletNetIDList.Add(bulletNetID[i]);
		}
		agent.gun.Shoot(specialAbility, silenced, rubber);
		// The lists belong to the agent and outlive this call. Without clearing, the next shot
		// would fire at this shot's points and ids as well.
		agent.gun.bulletNetIDList.Clear();
		agent.melee.attackPositionList.Clear();
	}

	/// <summary>
	/// Server entry for the owner's multi-shot. An empty id array is rejected because the log reads
	/// bulletNetID[0]: zero positions with zero ids pass ProjectileArraysMatch but fail the Length
	/// check.
	/// </summary>
	[Command]
	public void CmdAttackProjectilePosMore(Vector2[] aimPosition, bool specialAbility, bool silenced, bool rubber, int[] bulletNetID)
	{
		if (!ProjectileArraysMatch(aimPosition, bulletNetID) || bulletNetID.Length == 0)
		{
			return;
		}
		Debug.Log("CmdAttackProjectilePosMore " + bulletNetID[0]);
		// The server fires its own copy first and then broadcasts. The Rpc filter keeps the server
		// from firing a second time.
		AttackProjectilePosMore(aimPosition, specialAbility, silenced, rubber, bulletNetID);
		CallRpcAttackProjectilePosMore(aimPosition, specialAbility, silenced, rubber, bulletNetID);
	}

	/// <summary>
	/// Uses the same three-way filter as RpcAttackProjectilePos, applied to the batched shot.
	/// </summary>
	[ClientRpc]
	public void RpcAttackProjectilePosMore(Vector2[] aimPosition, bool specialAbility, bool silenced, bool rubber, int[] bulletNetID)
	{
		bool controlledByPlayer = false;
		if (agent.oma.mindControlled && agent.mindControlAgent == gc.playerAgent)
		{
			controlledByPlayer = true;
		}
		if (!isLocalPlayer && !gc.serverPlayer && !controlledByPlayer)
		{
			AttackProjectilePosMore(aimPosition, specialAbility, silenced, rubber, bulletNetID);
		}
	}

	/// <summary>
	/// Sends the end of a held attack. The host broadcasts directly and a client asks the server.
	/// Outside multiplayer nothing is sent.
	/// </summary>
	public void StopHoldAttack()
	{
		if (gc.multiplayerMode)
		{
			if (gc.serverPlayer)
			{
				CallRpcStopHoldAttack();
			}
			else
			{
				CallCmdStopHoldAttack();
			}
		}
	}

	/// <summary>
	/// Runs on the server: it relays the stop to the clients and then sets the server's own copy of
	/// the flag.
	/// </summary>
	[Command]
	public void CmdStopHoldAttack()
	{
		CallRpcStopHoldAttack();
		agent.gun.stopHoldAttack = true;
	}

	/// <summary>
	/// Skips the server, whose flag the Cmd set, and the owning client, which started the stop.
	/// </summary>
	[ClientRpc]
	public void RpcStopHoldAttack()
	{
		if (!gc.serverPlayer && !agent.localPlayer)
		{
			agent.gun.stopHoldAttack = true;
		}
	}

	/// <summary>
	/// Sends the held attack's aim point, routed the same way as StopHoldAttack.
	/// </summary>
	public void SendHoldAttackAimPoint(Vector2 myAimPoint)
	{
		if (gc.multiplayerMode)
		{
			if (gc.serverPlayer)
			{
				CallRpcSendHoldAttackAimPoint(myAimPoint);
			}
			else
			{
				CallCmdSendHoldAttackAimPoint(myAimPoint);
			}
		}
	}

	[Command]
	public void CmdSendHoldAttackAimPoint(Vector2 myAimPoint)
	{
		CallRpcSendHoldAttackAimPoint(myAimPoint);
		// The two-argument Vector3 constructor sets z to 0.
		agent.gun.holdAttackAimPoint = new Vector3(myAimPoint.x, myAimPoint.y);
	}

	/// <summary>
	/// Unlike RpcStopHoldAttack, this does not skip the local player, so the owner's aim point is
	/// overwritten with the same value sent back.
	/// </summary>
	[ClientRpc]
	public void RpcSendHoldAttackAimPoint(Vector2 myAimPoint)
	{
		if (!gc.serverPlayer)
		{
			agent.gun.holdAttackAimPoint = new Vector3(myAimPoint.x, myAimPoint.y);
		}
	}

	/// <summary>
	/// With an aim object, an agent target is replaced by its assignedObjectReal when it has one.
	/// Only the host sends the target's net id; a client sends nothing on that branch. Without an
	/// aim object, a world point and a throw distance are worked out and then routed by role.
	/// </summary>
	public void ThrowItem(PlayfieldObject aimObject, bool noMoreLeft, InvItem myItem)
	{
		if (gc.multiplayerMode)
		{
			if (aimObject != null)
			{
				Agent aimAgent = aimObject.GetComponent<Agent>();
				if (aimAgent != null)
				{
					ObjectReal assignedObjectReal = aimAgent.assignedObjectReal;
					if (assignedObjectReal != null)
					{
						aimObject = assignedObjectReal;
					}
				}
				if (gc.serverPlayer)
				{
					CallRpcThrowItemAtObject(aimObject.objectNetID);
				}
			}
			else
			{
				// Moves meleeContainer2Tr 10 units along its local x, reads the world position,
				// then puts it back. This gives a point 10 units ahead of the container in world
				// space. For example, local (2,0,0) becomes (12,0,0) for the read and returns to
				// (2,0,0).
				Vector2 throwPosition = Vector2.zero;
				Vector3 localPosition = agent.melee.meleeContainer2Tr.localPosition;
				agent.melee.meleeContainer2Tr.localPosition = new Vector3(localPosition.x + 10f, localPosition.y, localPosition.z);
				throwPosition = agent.melee.meleeContainer2Tr.position;
				agent.melee.meleeContainer2Tr.localPosition = localPosition;
				float throwDistance = 0f;
				// A keyboard player throws as far as the mouse. Any other local player throws to
				// the target image when attacking toward a target, and otherwise uses the item's
				// throwDistance. NPCs always use the item's throwDistance.
				if (agent.controllerType == "Keyboard")
				{
					throwDistance = agent.movement.GetDistanceMouse(agent.go, agent.agentCamera.actualCamera);
				}
				else if (agent.localPlayer)
				{
					if (agent.target.AttackTowardTarget())
					{
						throwDistance = Vector2.Distance(agent.tr.position, agent.targetImage.transform.position);
					}
					else
					{
						throwDistance = myItem.throwDistance;
					}
				}
				else
				{
					throwDistance = myItem.throwDistance;
				}
				// The host sends only the position, without the distance. A client's own player
				// sends a command. An NPC handled on a client is relayed through the local
				// player's objectMult with the NPC's id, because commands are sent through the
				// player's object.
				if (gc.serverPlayer)
				{
					CallRpcThrowItemAtPos(throwPosition);
				}
				else if (agent.localPlayer)
				{
					CallCmdThrowItem(myItem.invItemName, throwPosition, myItem.itemNetID, noMoreLeft, throwDistance);
				}
				else
				{
					gc.playerAgent.objectMult.CallCmdNPCThrowItem(agent.objectNetID, myItem.invItemName, throwPosition, myItem.itemNetID, noMoreLeft, throwDistance);
				}
			}
		}
	}

	/// <summary>
	/// On non-host clients other than the owner, the target is resolved and thrown at. If the
	/// target is not found, nothing happens.
	/// </summary>
	[ClientRpc]
	public void RpcThrowItemAtObject(NetworkInstanceId attackObjectID)
	{
		if (!isLocalPlayer && !gc.serverPlayer)
		{
			GameObject attackGameObject = ClientScene.FindLocalObject(attackObjectID);
			if (attackGameObject != null)
			{
				PlayfieldObject attackObject = attackGameObject.GetComponent<PlayfieldObject>();
				agent.melee.attackObject = attackObject;
				agent.melee.Throw();
			}
		}
	}

	/// <summary>
	/// Throws at a point on clients, with the same owner, host and mind-control exclusions as the
	/// shot Rpcs. The object target is cleared so the point is the one used.
	/// </summary>
	[ClientRpc]
	public void RpcThrowItemAtPos(Vector2 aimPosition)
	{
		bool controlledByPlayer = false;
		if (agent.oma.mindControlled && agent.mindControlAgent == gc.playerAgent)
		{
			controlledByPlayer = true;
		}
		if (!isLocalPlayer && !gc.serverPlayer && !controlledByPlayer)
		{
			agent.melee.attackObject = null;
			agent.melee.attackPosition = new Vector3(aimPosition.x, aimPosition.y);
			agent.melee.Throw();
		}
	}

	/// <summary>
	/// On the server, the attack position is set before ThrowWeapon runs. When the thrower has none
	/// of the item left, the networked item is destroyed.
	/// </summary>
	[Command]
	public void CmdThrowItem(string itemName, Vector2 aimPosition, int itemNetID, bool noMoreLeft, float throwDist)
	{
		agent.melee.attackPosition = new Vector3(aimPosition.x, aimPosition.y);
		agent.inventory.ThrowWeapon(true, false, throwDist, itemName);
		if (noMoreLeft)
		{
			DestroyItem(itemNetID);
		}
	}

	/// <summary>
	/// NPC form of CmdThrowItem. It is dropped if the agent is missing or dead.
	/// </summary>
	[Command]
	public void CmdNPCThrowItem(NetworkInstanceId myAgentID, string itemName, Vector2 aimPosition, int itemNetID, bool noMoreLeft, float throwDist)
	{
		GameObject agentObject = ClientScene.FindLocalObject(myAgentID);
		if (agentObject == null)
		{
			return;
		}
		Agent npcAgent = agentObject.GetComponent<Agent>();
		if (!npcAgent.dead)
		{
			npcAgent.melee.attackPosition = new Vector3(aimPosition.x, aimPosition.y);
			npcAgent.inventory.ThrowWeapon(true, false, throwDist, itemName);
			if (noMoreLeft)
			{
				DestroyItem(itemNetID);
			}
		}
	}

	/// <summary>
	/// Server handling of the owner's melee hit on another agent, with this agent as the attacker.
	/// A missing target is ignored.
	/// </summary>
	[Command]
	public void CmdMeleeHitAgent(NetworkInstanceId otherAgentNetID, Vector2 knockToPosition, int knockBackStrength, Vector2 otherAgentPos, Vector2 myVelocity)
	{
		GameObject otherAgentObject = NetworkServer.FindLocalObject(otherAgentNetID);
		if (otherAgentObject != null)
		{
			Agent otherAgent = otherAgentObject.GetComponent<Agent>();
			Debug.Log("CmdMeleeHitAgent " + ((object)agent)?.ToString() + " - " + ((object)otherAgent)?.ToString());
			MeleeHitAgent(agent, otherAgent, knockToPosition, knockBackStrength, otherAgentPos, myVelocity);
		}
	}

	/// <summary>
	/// NPC form: the attacker is resolved by id as well, and the hit is dropped if either agent is
	/// missing.
	/// </summary>
	[Command]
	public void CmdMeleeHitAgentNPC(NetworkInstanceId myAgentNetID, NetworkInstanceId otherAgentNetID, Vector2 knockToPosition, int knockBackStrength, Vector2 otherAgentPos, Vector2 myVelocity)
	{
		GameObject myAgentObject = NetworkServer.FindLocalObject(myAgentNetID);
		if (myAgentObject == null)
		{
			return;
		}
		Agent myAgent = myAgentObject.GetComponent<Agent>();
		GameObject otherAgentObject = NetworkServer.FindLocalObject(otherAgentNetID);
		if (otherAgentObject != null)
		{
			Agent otherAgent = otherAgentObject.GetComponent<Agent>();
			Debug.Log("CmdMeleeHitAgentNPC " + ((object)myAgent)?.ToString() + " - " + ((object)otherAgent)?.ToString());
			MeleeHitAgent(myAgent, otherAgent, knockToPosition, knockBackStrength, otherAgentPos, myVelocity);
		}
	}

	/// <summary>
	/// Applies a melee hit on the server. The attacker is recorded in three hit fields, and the
	/// victim is moved to the client-reported position so that the hit and knockback start where
	/// the client saw them. The hitbox is then run against the victim's sprite, and the client's
	/// velocity is used for knockback unless testingNewClientLerps is set. knockToPosition is only
	/// logged.
	/// </summary>
	public void MeleeHitAgent(Agent myAgent, Agent otherAgent, Vector2 knockToPosition, int knockBackStrength, Vector2 otherAgentPos, Vector2 myVelocity)
	{
		otherAgent.SetJustHitByAgent(myAgent);
		otherAgent.justHitByAgent2 = myAgent;
		otherAgent.lastHitByAgent = myAgent;
		otherAgent.tr.position = otherAgentPos;
		Debug.Log("Agent KnockToPosition: " + knockToPosition + " - " + knockBackStrength + " - " + otherAgent.tr.position);
		myAgent.melee.meleeHitbox.HitObject(otherAgent.agentSpriteTransform.gameObject, true);
		if (!otherAgent.testingNewClientLerps)
		{
			otherAgent.movement.KnockbackSpecificVelocity(myVelocity, knockBackStrength, myAgent);
		}
	}

	[Command]
	public void CmdMeleeHitMelee(NetworkInstanceId otherAgentNetID, Vector2 knockToPosition, int knockBackStrength, Vector2 otherAgentPos, Vector2 myVelocity)
	{
		GameObject otherAgentObject = NetworkServer.FindLocalObject(otherAgentNetID);
		if (otherAgentObject != null)
		{
			Agent otherAgent = otherAgentObject.GetComponent<Agent>();
			Debug.Log("CmdMeleeHitMelee" + ((object)agent)?.ToString() + " - " + ((object)otherAgent)?.ToString() + " - ");
			MeleeHitMelee(agent, otherAgent, knockToPosition, knockBackStrength, otherAgentPos, myVelocity);
		}
	}

	[Command]
	public void CmdMeleeHitMeleeNPC(NetworkInstanceId myAgentNetID, NetworkInstanceId otherAgentNetID, Vector2 knockToPosition, int knockBackStrength, Vector2 otherAgentPos, Vector2 myVelocity)
	{
		GameObject myAgentObject = NetworkServer.FindLocalObject(myAgentNetID);
		if (myAgentObject == null)
		{
			return;
		}
		Agent myAgent = myAgentObject.GetComponent<Agent>();
		GameObject otherAgentObject = NetworkServer.FindLocalObject(otherAgentNetID);
		if (otherAgentObject != null)
		{
			Agent otherAgent = otherAgentObject.GetComponent<Agent>();
			Debug.Log("CmdMeleeHitMeleeNPC: " + ((object)myAgent)?.ToString() + " - " + ((object)otherAgent)?.ToString() + " - ");
			MeleeHitMelee(myAgent, otherAgent, knockToPosition, knockBackStrength, otherAgentPos, myVelocity);
		}
	}

	/// <summary>
	/// Weapon-on-weapon clash: the hitbox is run against the victim's melee collider instead of its
	/// sprite. Knockback is always applied here.
	/// </summary>
	public void MeleeHitMelee(Agent myAgent, Agent otherAgent, Vector2 knockToPosition, int knockBackStrength, Vector2 otherAgentPos, Vector2 myVelocity)
	{
		otherAgent.SetJustHitByAgent(myAgent);
		otherAgent.justHitByAgent2 = myAgent;
		otherAgent.lastHitByAgent = myAgent;
		otherAgent.tr.position = otherAgentPos;
		Debug.Log("CmdMeleeHitMelee KnockToPosition: " + knockToPosition + " - " + otherAgent.tr.position);
		myAgent.melee.meleeHitbox.HitObject(otherAgent.melee.meleeHitbox.meleeColliderBox.gameObject, true);
		otherAgent.movement.KnockbackSpecificVelocity(myVelocity, knockBackStrength, myAgent);
	}

	/// <summary>
	/// The hitter is recorded on the object before HitObject runs. A missing object is ignored.
	/// </summary>
	[Command]
	public void CmdMeleeHitObjectReal(NetworkInstanceId otherObjectNetID)
	{
		GameObject otherGameObject = NetworkServer.FindLocalObject(otherObjectNetID);
		if (otherGameObject != null)
		{
			ObjectReal objectReal = otherGameObject.GetComponent<ObjectReal>();
			objectReal.lastHitByAgent = agent;
			Debug.Log("Server CmdMeleeHitObjectReal " + ((object)objectReal)?.ToString());
			agent.melee.meleeHitbox.HitObject(objectReal.objectSprite.go, true);
		}
	}

	/// <summary>
	/// NPC form: nothing happens unless both the object and the attacker are found.
	/// </summary>
	[Command]
	public void CmdMeleeHitObjectRealNPC(NetworkInstanceId myAgentNetID, NetworkInstanceId otherObjectNetID)
	{
		GameObject otherGameObject = NetworkServer.FindLocalObject(otherObjectNetID);
		if (otherGameObject != null)
		{
			ObjectReal objectReal = otherGameObject.GetComponent<ObjectReal>();
			GameObject myAgentObject = NetworkServer.FindLocalObject(myAgentNetID);
			if (myAgentObject != null)
			{
				Agent myAgent = myAgentObject.GetComponent<Agent>();
				objectReal.lastHitByAgent = myAgent;
				Debug.Log("Server CmdMeleeHitObjectRealNPC " + ((object)objectReal)?.ToString());
				myAgent.melee.meleeHitbox.HitObject(objectReal.objectSprite.go, true);
			}
		}
	}

	/// <summary>
	/// Server handling of a melee hit on an item, attributed to this agent.
	/// </summary>
	[Command]
	public void CmdMeleeHitItem(NetworkInstanceId itemNetID, Vector2 knockToPosition, int knockBackStrength, Vector2 itemPos, Vector2 myVelocity)
	{
		GameObject itemObject = NetworkServer.FindLocalObject(itemNetID);
		if (itemObject != null)
		{
			Item item = itemObject.GetComponent<Item>();
			MeleeHitItem(agent, item, knockToPosition, knockBackStrength, itemPos, myVelocity);
		}
	}

	/// <summary>
	/// NPC form: nothing happens unless both the item and the attacker are found.
	/// </summary>
	[Command]
	public void CmdMeleeHitItemNPC(NetworkInstanceId myAgentNetID, NetworkInstanceId itemNetID, Vector2 knockToPosition, int knockBackStrength, Vector2 itemPos, Vector2 myVelocity)
	{
		GameObject itemObject = NetworkServer.FindLocalObject(itemNetID);
		if (itemObject != null)
		{
			Item item = itemObject.GetComponent<Item>();
			GameObject myAgentObject = NetworkServer.FindLocalObject(myAgentNetID);
			if (myAgentObject != null)
			{
				Agent myAgent = myAgentObject.GetComponent<Agent>();
				MeleeHitItem(myAgent, item, knockToPosition, knockBackStrength, itemPos, myVelocity);
			}
		}
	}

	/// <summary>
	/// Items get no hit attribution. They are moved to the reported position, hit, and knocked back
	/// with the client's velocity.
	/// </summary>
	public void MeleeHitItem(Agent myAgent, Item item, Vector2 knockToPosition, int knockBackStrength, Vector2 itemPos, Vector2 myVelocity)
	{
		item.tr.position = itemPos;
		Debug.Log("Item KnockToPosition: " + knockToPosition + " - " + item.tr.position);
		myAgent.melee.meleeHitbox.HitObject(item.objectSprite.go, true);
		item.movement.KnockbackSpecificVelocity(myVelocity, knockBackStrength, myAgent);
	}

	/// <summary>
	/// Walls have no net id, so the server finds the wall by checking what overlaps the reported
	/// position with the "Wall" tag. If nothing matches, no hit happens.
	/// </summary>
	[Command]
	public void CmdMeleeHitWall(Vector2 wallPos)
	{
		GameObject wall = gc.tileInfo.IsOverlapping(wallPos, "Wall");
		if (wall != null)
		{
			agent.melee.meleeHitbox.HitObject(wall, true);
		}
	}

	/// <summary>
	/// NPC form of the wall hit, using the NPC found by id as the attacker.
	/// </summary>
	[Command]
	public void CmdMeleeHitWallNPC(NetworkInstanceId myAgentNetID, Vector2 wallPos)
	{
		GameObject myAgentObject = NetworkServer.FindLocalObject(myAgentNetID);
		if (myAgentObject == null)
		{
			return;
		}
		Agent myAgent = myAgentObject.GetComponent<Agent>();
		GameObject wall = gc.tileInfo.IsOverlapping(wallPos, "Wall");
		if (wall != null)
		{
			myAgent.melee.meleeHitbox.HitObject(wall, true);
		}
	}

	/// <summary>
	/// Plays a FakeHit on the object's sprite on clients that are neither the host nor the owner.
	/// </summary>
	[ClientRpc]
	public void RpcMeleeHitObjectFake(NetworkInstanceId objectID)
	{
		if (!gc.serverPlayer && !agent.localPlayer)
		{
			GameObject hitGameObject = ClientScene.FindLocalObject(objectID);
			if (hitGameObject != null)
			{
				PlayfieldObject hitObject = hitGameObject.GetComponent<PlayfieldObject>();
				agent.melee.meleeHitbox.FakeHit(hitObject.objectSprite.go);
			}
		}
	}

	/// <summary>
	/// Server-side hit aftermath against the victim's sprite, with the melee type passed through.
	/// </summary>
	[Command]
	public void CmdMeleeHitAftermath(NetworkInstanceId otherAgentNetID, string meleeType)
	{
		GameObject otherAgentObject = NetworkServer.FindLocalObject(otherAgentNetID);
		if (otherAgentObject != null)
		{
			Agent otherAgent = otherAgentObject.GetComponent<Agent>();
			agent.melee.meleeHitbox.HitAftermath(otherAgent.objectSprite.go, true, otherAgent, meleeType);
		}
	}

	/// <summary>
	/// This reverses the usual filter: it runs only on a non-host client where this agent is the
	/// local player, so only the owner's machine applies the aftermath.
	/// </summary>
	[ClientRpc]
	public void RpcMeleeHitAftermath(NetworkInstanceId otherAgentNetID, string meleeType)
	{
		if (!gc.serverPlayer && agent.localPlayer)
		{
			GameObject otherAgentObject = ClientScene.FindLocalObject(otherAgentNetID);
			if (otherAgentObject != null)
			{
				Agent otherAgent = otherAgentObject.GetComponent<Agent>();
				agent.melee.meleeHitbox.HitAftermath(otherAgent.objectSprite.go, true, otherAgent, meleeType);
			}
		}
	}

	/// <summary>
	/// Server handling of the owner's bullet hit, with this agent as the attacker.
	/// </summary>
	[Command]
	public void CmdBulletHitAgent(NetworkInstanceId otherAgentNetID, int bulletNetID, Vector2 knockToPosition, int knockBackStrength, Vector2 otherAgentPos, Vector2 myVelocity)
	{
		GameObject otherAgentObject = NetworkServer.FindLocalObject(otherAgentNetID);
		if (otherAgentObject != null)
		{
			Agent otherAgent = otherAgentObject.GetComponent<Agent>();
			BulletHitAgent(agent, otherAgent, bulletNetID, knockToPosition, knockBackStrength, otherAgentPos, myVelocity);
		}
	}

	/// <summary>
	/// NPC form: it returns early if the victim is missing, and does nothing if the shooter is
	/// missing.
	/// </summary>
	[Command]
	public void CmdBulletHitAgentNPC(NetworkInstanceId myAgentID, NetworkInstanceId otherAgentNetID, int bulletNetID, Vector2 knockToPosition, int knockBackStrength, Vector2 otherAgentPos, Vector2 myVelocity)
	{
		GameObject otherAgentObject = NetworkServer.FindLocalObject(otherAgentNetID);
		if (otherAgentObject == null)
		{
			return;
		}
		Agent otherAgent = otherAgentObject.GetComponent<Agent>();
		GameObject myAgentObject = NetworkServer.FindLocalObject(myAgentID);
		if (myAgentObject != null)
		{
			Agent myAgent = myAgentObject.GetComponent<Agent>();
			BulletHitAgent(myAgent, otherAgent, bulletNetID, knockToPosition, knockBackStrength, otherAgentPos, myVelocity);
		}
	}

	/// <summary>
	/// The bullet is found by a linear search of gc.bulletList for the first matching id. If none
	/// matches, the call only logs. A knockBackStrength of 0 skips both the position change and the
	/// knockback. For example, with strength 0 only HitObject runs and the victim stays where the
	/// server has it.
	/// </summary>
	public void BulletHitAgent(Agent myAgent, Agent otherAgent, int bulletNetID, Vector2 knockToPosition, int knockBackStrength, Vector2 otherAgentPos, Vector2 myVelocity)
	{
		Bullet bullet = null;
		for (int i = 0; i < gc.bulletList.Count; i++)
		{
			if (gc.bulletList[i].bulletNetID == bulletNetID)
			{
				bullet = gc.bulletList[i];
				break;
			}
		}
		Debug.Log("CmdBulletHitAgent " + bulletNetID + " - " + ((object)bullet)?.ToString());
		if (bullet != null)
		{
			otherAgent.SetJustHitByAgent(myAgent);
			otherAgent.justHitByAgent2 = myAgent;
			otherAgent.lastHitByAgent = myAgent;
			if (knockBackStrength != 0)
			{
				otherAgent.tr.position = otherAgentPos;
			}
			bullet.bulletHitboxScript.HitObject(otherAgent.agentSpriteTransform.gameObject, true);
			if (knockBackStrength != 0)
			{
				otherAgent.movement.KnockbackSpecificVelocity(myVelocity, knockBackStrength, myAgent);
			}
		}
		else
		{
			Debug.Log("Couldn't find bullet");
		}
	}

	/// <summary>
	/// Hit at the end of a damage tick, carrying tickEndDamage. Unlike the other hits it has no
	/// attacker velocity. A missing victim is ignored.
	/// </summary>
	[Command]
	public void CmdBulletHitAgentTickEnd(NetworkInstanceId otherAgentNetID, int bulletNetID, int tickEndDamage, Vector2 knockToPosition, int knockBackStrength, Vector2 otherAgentPos)
	{
		GameObject otherAgentObject = NetworkServer.FindLocalObject(otherAgentNetID);
		if (otherAgentObject != null)
		{
			Agent otherAgent = otherAgentObject.GetComponent<Agent>();
			BulletHitAgentTickEnd(agent, otherAgent, bulletNetID, tickEndDamage, knockToPosition, knockBackStrength, otherAgentPos);
		}
	}

	/// <summary>
	/// NPC form of the tick-end hit: both agents are resolved by id before the hit is applied.
	/// </summary>
	[Command]
	public void CmdBulletHitAgentTickEndNPC(NetworkInstanceId myAgentID, NetworkInstanceId otherAgentNetID, int bulletNetID, int tickEndDamage, Vector2 knockToPosition, int knockBackStrength, Vector2 otherAgentPos)
	{
		GameObject otherAgentObject = NetworkServer.FindLocalObject(otherAgentNetID);
		if (otherAgentObject == null)
		{
			return;
		}
		Agent otherAgent = otherAgentObject.GetComponent<Agent>();
		GameObject myAgentObject = NetworkServer.FindLocalObject(myAgentID);
		if (myAgentObject != null)
		{
			Agent myAgent = myAgentObject.GetComponent<Agent>();
			BulletHitAgentTickEnd(myAgent, otherAgent, bulletNetID, tickEndDamage, knockToPosition, knockBackStrength, otherAgentPos);
		}
	}
}
