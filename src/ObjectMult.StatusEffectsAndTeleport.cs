/*
 * Relays per-agent state changes across a UNET multiplayer session: status effects, shakedown
 * revenue, hiding in a box, teleports, gibbing, disappearing, death and ghost respawn. Most
 * features share one shape: a plain entry method returns at once outside multiplayer, the host
 * broadcasts a ClientRpc, and a client sends a Command so the server applies the change or
 * broadcasts it onward. Rpc handlers usually skip the host (gc.serverPlayer) and the local player,
 * since those already applied the change before relaying it. Status-effect Rpcs also carry a
 * cameFromClient id, so the client that started a change does not apply it a second time. All
 * members act on the agent field of this component and read shared session state through gc.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

public partial class ObjectMult : ObjectMultPlayfield
{
	/// <summary>
	/// Runs on the server for this component's agent. A causer id that is Invalid or does not
	/// resolve on the server still adds the effect, with a null causer. Passing agent.objectNetID
	/// as the origin id lets the Rpc handlers recognise the client that started the change.
	/// </summary>
	[Command]
	public void CmdAddStatusEffect(string statusEffectName, NetworkInstanceId causingAgentID, bool showText, bool dontPrevent, int specificTime)
	{
		Agent causingAgent = null;
		if (causingAgentID != NetworkInstanceId.Invalid)
		{
			GameObject gameObject = NetworkServer.FindLocalObject(causingAgentID);
			if (gameObject != null)
			{
				causingAgent = gameObject.GetComponent<Agent>();
				// The causer is recorded in all three hit fields before the effect is added, so
				// code run inside AddStatusEffect already sees them.
				agent.SetJustHitByAgent(causingAgent);
				agent.justHitByAgent2 = causingAgent;
				agent.lastHitByAgent = causingAgent;
			}
		}
		agent.statusEffects.AddStatusEffect(statusEffectName, showText, causingAgent, agent.objectNetID, dontPrevent, specificTime);
	}

	/// <summary>
	/// Unlike CmdAddStatusEffect, both ids must be valid and resolve on the server; if either
	/// fails, nothing is applied at all, not even an effect with no causer.
	/// </summary>
	[Command]
	public void CmdAddStatusEffectNPC(NetworkInstanceId agentID, string statusEffectName, NetworkInstanceId causingAgentID, bool showText, bool dontPrevent, int specificTime)
	{
		Debug.Log("CmdAddStatusEffectNPC - " + agentID + " - " + statusEffectName + " - " + causingAgentID + " - " + showText + " - " + dontPrevent + " - " + specificTime);
		Agent causingAgent = null;
		// This local shadows the agent field, so every write in this method goes to the target
		// NPC, not to this component's agent.
		Agent agent = null;
		if (causingAgentID != NetworkInstanceId.Invalid && agentID != NetworkInstanceId.Invalid)
		{
			GameObject gameObject = NetworkServer.FindLocalObject(causingAgentID);
			GameObject gameObject2 = NetworkServer.FindLocalObject(agentID);
			if (gameObject != null && gameObject2 != null)
			{
				causingAgent = gameObject.GetComponent<Agent>();
				agent = gameObject2.GetComponent<Agent>();
				agent.SetJustHitByAgent(causingAgent);
				agent.justHitByAgent2 = causingAgent;
				agent.lastHitByAgent = causingAgent;
				agent.statusEffects.AddStatusEffect(statusEffectName, showText, causingAgent, NetworkInstanceId.Invalid, dontPrevent, specificTime);
				// ZombieSpirit also flags the NPC to turn into a zombie on death, unless
				// oma.bodyGuarded is set.
				if (statusEffectName == "ZombieSpirit" && !agent.oma.bodyGuarded)
				{
					agent.zombieWhenDead = true;
				}
			}
		}
	}

	/// <summary>
	/// A client applies the effect only when it is not the host and did not start it. Example:
	/// client A's player adds an effect, so the server passes A's player id as cameFromClient. On A
	/// that id resolves to a localPlayer agent, so flag is true and A skips; on client B the same
	/// agent is not local, so B applies it.
	/// </summary>
	[ClientRpc]
	public void RpcAddStatusEffect(string statusEffectName, NetworkInstanceId causingAgentID, bool showText, NetworkInstanceId cameFromClient, bool dontPrevent, int specificTime)
	{
		Agent agent = null;
		if (cameFromClient != NetworkInstanceId.Invalid)
		{
			GameObject gameObject = ClientScene.FindLocalObject(cameFromClient);
			if (gameObject != null)
			{
				agent = gameObject.GetComponent<Agent>();
			}
		}
		bool flag = false;
		if (agent != null && agent.localPlayer)
		{
			flag = true;
		}
		if (!gc.serverPlayer && !flag)
		{
			Agent causingAgent = null;
			if (causingAgentID != NetworkInstanceId.Invalid)
			{
				GameObject gameObject2 = ClientScene.FindLocalObject(causingAgentID);
				if (gameObject2 != null)
				{
					causingAgent = gameObject2.GetComponent<Agent>();
				}
			}
			this.agent.statusEffects.AddStatusEffect(statusEffectName, false, causingAgent, NetworkInstanceId.Invalid, dontPrevent, specificTime);
		}
	}

	/// <summary>
	/// Applies the same host and origin filter as RpcAddStatusEffect, but routes through
	/// AddStatusEffectSpecial.
	/// </summary>
	[ClientRpc]
	public void RpcAddStatusEffectSpecial(string statusEffectName, NetworkInstanceId causingAgentID, bool showText, NetworkInstanceId cameFromClient, bool dontPrevent)
	{
		Agent agent = null;
		if (cameFromClient != NetworkInstanceId.Invalid)
		{
			GameObject gameObject = ClientScene.FindLocalObject(cameFromClient);
			if (gameObject != null)
			{
				agent = gameObject.GetComponent<Agent>();
			}
		}
		bool flag = false;
		if (agent != null && agent.localPlayer)
		{
			flag = true;
		}
		if (!gc.serverPlayer && !flag)
		{
			Agent causingAgent = null;
			if (causingAgentID != NetworkInstanceId.Invalid)
			{
				GameObject gameObject2 = ClientScene.FindLocalObject(causingAgentID);
				if (gameObject2 != null)
				{
					causingAgent = gameObject2.GetComponent<Agent>();
				}
			}
			this.agent.statusEffects.AddStatusEffectSpecial(statusEffectName, null, causingAgent);
		}
	}

	/// <summary>
	/// Does something only in multiplayer for non-dummy agents. A non-host local player with a
	/// valid origin id asks the server and returns; the host broadcasts. Every other case, such as
	/// a client acting on a non-local agent or passing an Invalid origin, does nothing here.
	/// </summary>
	public void RemoveStatusEffect(string statusEffectName, bool showText, NetworkInstanceId cameFromClient)
	{
		if (gc.multiplayerMode && !agent.isDummy)
		{
			if (!gc.serverPlayer && agent.objectMultAgent.isLocalPlayer && cameFromClient != NetworkInstanceId.Invalid)
			{
				agent.objectMult.CallCmdRemoveStatusEffect(statusEffectName, showText);
				return;
			}
			if (gc.serverPlayer)
			{
				agent.objectMult.CallRpcRemoveStatusEffect(statusEffectName, showText, cameFromClient);
			}
		}
	}

	[Command]
	public void CmdRemoveStatusEffect(string statusEffectName, bool showText)
	{
		// Passes this agent's own id as the origin, so the resulting broadcast is skipped on the
		// owning client.
		agent.statusEffects.RemoveStatusEffect(statusEffectName, showText, agent.objectNetID);
	}

	[ClientRpc]
	public void RpcRemoveStatusEffect(string statusEffectName, bool showText, NetworkInstanceId cameFromClient)
	{
		Agent agent = null;
		if (cameFromClient != NetworkInstanceId.Invalid)
		{
			GameObject gameObject = ClientScene.FindLocalObject(cameFromClient);
			if (gameObject != null)
			{
				agent = gameObject.GetComponent<Agent>();
			}
		}
		bool flag = false;
		if (agent != null && agent.localPlayer)
		{
			flag = true;
		}
		// Same filter as the add Rpcs: the host and the originating client are skipped, and text
		// is never shown on relayed removals.
		if (!gc.serverPlayer && !flag)
		{
			this.agent.statusEffects.RemoveStatusEffect(statusEffectName, showText: false, NetworkInstanceId.Invalid);
		}
	}

	/// <summary>
	/// Three base characters are swapped for upgraded ones; any other name only gets the flag. The
	/// resulting name and flag are stored for the next character in slot playerColor - 1, so
	/// playerColor is 1-based, and a value of 0 would index out of range.
	/// </summary>
	[Command]
	public void CmdBecomeSuperSpecial()
	{
		agent.oma.superSpecialAbility = true;
		if (agent.agentName == "Cop")
		{
			agent.agentName = "Cop2";
			agent.inventory.defaultArmorHead.invItemName = "Cop2Hat";
		}
		else if (agent.agentName == "Guard")
		{
			agent.agentName = "Guard2";
		}
		else if (agent.agentName == "Hobo")
		{
			agent.agentName = "UpperCruster";
		}
		gc.networkManagerB.nextCharacter[agent.playerColor - 1] = agent.agentName;
		gc.networkManagerB.nextCharacterSuperSpecial[agent.playerColor - 1] = true;
	}

	[Command]
	public void CmdSetSuperSpecial(bool isSuperSpecial)
	{
		agent.oma.superSpecialAbility = isSuperSpecial;
	}

	/// <summary>
	/// Base amount is 10, or 20 with the Shakedowner2 trait or as a super-special Mafia. From the
	/// third shakedown on it is halved: 20 becomes 10 and 10 becomes 5. Both values are even, so
	/// the int cast never truncates.
	/// </summary>
	public int FindShakedownAmount(int shookDownNum)
	{
		int num = 10;
		if (agent.statusEffects.hasTrait("Shakedowner2") || (agent.agentName == "Mafia" && agent.oma.superSpecialAbility))
		{
			num = 20;
		}
		if (shookDownNum >= 3)
		{
			num = (int)((float)num * 0.5f);
		}
		return num;
	}

	/// <summary>
	/// The host stores the amount on the victim. The owning local player credits revenue at index
	/// isPlayer - 1 and gains points. When the host handles a remote player, it relays to that
	/// player's client with the victim's net id. A non-host client acting on a non-local agent does
	/// nothing.
	/// </summary>
	public void AddShakedownPerson(Agent shookDownAgent, int shakedownAmount, bool playSound)
	{
		if (gc.serverPlayer)
		{
			shookDownAgent.shakedownAmount = shakedownAmount;
		}
		if (agent.localPlayer)
		{
			gc.sessionData.revenueAmount[agent.isPlayer - 1] += shakedownAmount;
			agent.skillPoints.AddPoints("ShakedownPoints");
			agent.statusEffects.myStatusEffectDisplay.RefreshStatusEffectText();
			if (playSound)
			{
				// The success sound is played 0.1 seconds later from a coroutine instead of
				// immediately.
				StartCoroutine(AddShakedownPerson2());
			}
		}
		else if (gc.serverPlayer && gc.multiplayerMode)
		{
			CallRpcAddShakedownPerson(shookDownAgent.objectNetID, shakedownAmount, playSound);
		}
	}

	private IEnumerator AddShakedownPerson2()
	{
		yield return new WaitForSeconds(0.1f);
		agent.gc.audioHandler.Play(agent, "Success");
	}

	/// <summary>
	/// Only the owning non-host client acts, and the int received is forwarded as the amount.
	/// Because that client is not the host, the AddShakedownPerson call only credits locally and
	/// never broadcasts again.
	/// </summary>
	[ClientRpc]
	public void RpcAddShakedownPerson(NetworkInstanceId myAgentID, int shookDownNum, bool playSound)
	{
		if (!gc.serverPlayer && agent.localPlayer)
		{
			GameObject gameObject = ClientScene.FindLocalObject(myAgentID);
			if (gameObject != null)
			{
				Agent shookDownAgent = gameObject.GetComponent<Agent>();
				AddShakedownPerson(shookDownAgent, shookDownNum, playSound);
			}
		}
	}

	/// <summary>
	/// Mirrors AddShakedownPerson: it subtracts revenue and awards ShakedownFailPoints, but leaves
	/// the victim's stored shakedownAmount unchanged.
	/// </summary>
	public void RemoveShakedownPerson(Agent shookDownAgent, int shakedownAmount)
	{
		if (agent.localPlayer)
		{
			agent.gc.sessionData.revenueAmount[agent.isPlayer - 1] -= shakedownAmount;
			agent.skillPoints.AddPoints("ShakedownFailPoints");
			agent.statusEffects.myStatusEffectDisplay.RefreshStatusEffectText();
		}
		else if (gc.serverPlayer && gc.multiplayerMode)
		{
			CallRpcRemoveShakedownPerson(shookDownAgent.objectNetID, shakedownAmount);
		}
	}

	[ClientRpc]
	public void RpcRemoveShakedownPerson(NetworkInstanceId myAgentID, int shakedownAmount)
	{
		if (!gc.serverPlayer && agent.localPlayer)
		{
			GameObject gameObject = ClientScene.FindLocalObject(myAgentID);
			if (gameObject != null)
			{
				Agent shookDownAgent = gameObject.GetComponent<Agent>();
				RemoveShakedownPerson(shookDownAgent, shakedownAmount);
			}
		}
	}

	/// <summary>
	/// The caller has already applied the box locally. The host broadcasts directly; a client asks
	/// the server, and CmdEnterBox only rebroadcasts.
	/// </summary>
	public void EnterBox()
	{
		if (!gc.multiplayerMode)
		{
			return;
		}
		if (gc.serverPlayer)
		{
			CallRpcEnterBox();
		}
		else
		{
			CallCmdEnterBox();
		}
	}

	[Command]
	public void CmdEnterBox()
	{
		CallRpcEnterBox();
	}

	/// <summary>
	/// Only local-player copies are skipped, not the host. That is how the host itself applies a
	/// client's box, because CmdEnterBox does not apply it on the server.
	/// </summary>
	[ClientRpc]
	public void RpcEnterBox()
	{
		if (!agent.localPlayer)
		{
			agent.statusEffects.EnterBox();
		}
	}

	/// <summary>
	/// Routed exactly like EnterBox; remote copies call ExitBox with false.
	/// </summary>
	public void ExitBox()
	{
		if (!gc.multiplayerMode)
		{
			return;
		}
		if (gc.serverPlayer)
		{
			CallRpcExitBox();
		}
		else
		{
			CallCmdExitBox();
		}
	}

	[Command]
	public void CmdExitBox()
	{
		CallRpcExitBox();
	}

	[ClientRpc]
	public void RpcExitBox()
	{
		if (!agent.localPlayer)
		{
			agent.statusEffects.ExitBox(false);
		}
	}

	/// <summary>
	/// The host broadcasts only in a streaming world. A non-host client relays only its own local
	/// player's teleport; a client acting on another agent sends nothing.
	/// </summary>
	public void Teleport(Vector3 pos, Vector3 oldPos, bool bringOthers, bool enteringBuilding)
	{
		if (!gc.multiplayerMode)
		{
			return;
		}
		if (gc.serverPlayer)
		{
			if (gc.streamingWorld)
			{
				CallRpcTeleport(pos, oldPos, bringOthers, enteringBuilding);
			}
		}
		else if (agent.localPlayer)
		{
			Debug.Log("CmdTeleport");
			CallCmdTeleport(pos, oldPos, bringOthers, enteringBuilding);
		}
	}

	[ClientRpc]
	public void RpcTeleport(Vector3 pos, Vector3 oldPos, bool bringOthers, bool enteringBuilding)
	{
		// Remote copies change only the streamed chunks, and only when entering a building before
		// the test map is filled: chunks around oldPos are removed and chunks around pos are set
		// up. enteringBuilding is true only for the duration of these calls.
		if (!gc.serverPlayer && !agent.localPlayer)
		{
			Debug.LogError("RpcTeleport " + enteringBuilding);
			agent.enteringBuilding = enteringBuilding;
			if (enteringBuilding && !gc.streamingGen.filledMapChunksTest)
			{
				gc.streamingGen.CreateTestTeleportMap();
				gc.streamingWorldController.RemoveChunksAroundPosition(oldPos);
				gc.streamingWorldController.SetupChunksAroundPosition(null, pos, false);
			}
			agent.enteringBuilding = false;
		}
	}

	/// <summary>
	/// The server performs the real move for a client's player. The old position is saved in
	/// tempTeleportOldPos before agent.Teleport, and enteringBuilding is set true only around that
	/// call.
	/// </summary>
	[Command]
	public void CmdTeleport(Vector3 pos, Vector3 oldPos, bool bringOthers, bool enteringBuilding)
	{
		Debug.Log("CmdTeleport " + enteringBuilding);
		agent.enteringBuilding = enteringBuilding;
		tempTeleportOldPos = oldPos;
		agent.Teleport(pos, bringOthers, setAnimatorCull: false);
		agent.enteringBuilding = false;
	}

	/// <summary>
	/// Host broadcasts. A local client asks the server, which plays the effects on the host's copy
	/// but does not rebroadcast them to other clients.
	/// </summary>
	public void TeleportEffects(Vector3 pos)
	{
		if (!gc.multiplayerMode)
		{
			return;
		}
		if (gc.serverPlayer)
		{
			Debug.Log("RpcTeleportEffects " + pos);
			CallRpcTeleportEffects(pos);
		}
		else if (agent.localPlayer)
		{
			Debug.Log("CmdTeleportEffects " + pos);
			CallCmdTeleportEffects(pos);
		}
	}

	[Command]
	public void CmdTeleportEffects(Vector3 pos)
	{
		Debug.Log("CmdTeleportEffects " + pos);
		agent.TeleportEffects(pos);
	}

	[ClientRpc]
	public void RpcTeleportEffects(Vector3 pos)
	{
		if (!gc.serverPlayer && !agent.localPlayer)
		{
			Debug.Log("RpcTeleportEffects " + pos);
			agent.TeleportEffects(pos);
		}
	}

	/// <summary>
	/// Routed exactly like TeleportEffects.
	/// </summary>
	public void TeleportReturnEffects(Vector3 pos)
	{
		if (!gc.multiplayerMode)
		{
			return;
		}
		if (gc.serverPlayer)
		{
			Debug.Log("RpcTeleportReturnEffects " + pos);
			CallRpcTeleportReturnEffects(pos);
		}
		else if (agent.localPlayer)
		{
			Debug.Log("CmdTeleportReturnEffects " + pos);
			CallCmdTeleportReturnEffects(pos);
		}
	}

	[Command]
	public void CmdTeleportReturnEffects(Vector3 pos)
	{
		Debug.Log("RpcTeleportReturnEffects " + pos);
		agent.TeleportReturnEffects(pos);
	}

	[ClientRpc]
	public void RpcTeleportReturnEffects(Vector3 pos)
	{
		if (!gc.serverPlayer && !agent.localPlayer)
		{
			Debug.Log("RpcTeleportReturnEffects " + pos);
			agent.TeleportReturnEffects(pos);
		}
	}

	/// <summary>
	/// Opposite filter from the other teleport Rpcs: only the owning non-host client moves. It
	/// keeps its own z, clears velocity, and spawns a particle effect at the old position and again
	/// at the new one.
	/// </summary>
	[ClientRpc]
	public void RpcTeleportToLocation(Vector3 pos)
	{
		if (!gc.serverPlayer && agent.localPlayer)
		{
			Debug.Log("RpcTeleportToLocation " + pos);
			agent.gc.audioHandler.Play(agent, "Spawn");
			agent.SpawnParticleEffect("Spawn", agent.tr.position);
			agent.Teleport(new Vector3(pos.x, pos.y, agent.tr.position.z), false, true);
			agent.rb.velocity = Vector2.zero;
			agent.SpawnParticleEffect("Spawn", agent.tr.position, prewarm: false);
		}
	}

	/// <summary>
	/// gibType 0 is a normal gib, 1 ice and 2 ghost. Any other value is still relayed but has no
	/// visible result.
	/// </summary>
	public void Gib(int gibType)
	{
		if (!gc.multiplayerMode)
		{
			return;
		}
		if (gc.serverPlayer)
		{
			CallRpcGib(gibType);
		}
		else
		{
			CallCmdGib(gibType);
		}
	}

	[Command]
	public void CmdGib(int gibType)
	{
		// The server applies the gib to its own copy first, then broadcasts. RpcGib skips the
		// host, so the host does not gib twice.
		if (gibType == 0)
		{
			agent.statusEffects.NormalGib();
		}
		else if (gibType == 1)
		{
			agent.statusEffects.IceGib();
		}
		else if (gibType == 2)
		{
			agent.statusEffects.GhostGib();
		}
		CallRpcGib(gibType);
	}

	[ClientRpc]
	public void RpcGib(int gibType)
	{
		if (!gc.serverPlayer && !agent.localPlayer)
		{
			if (gibType == 0)
			{
				agent.statusEffects.NormalGib();
			}
			else if (gibType == 1)
			{
				agent.statusEffects.IceGib();
			}
			else if (gibType == 2)
			{
				agent.statusEffects.GhostGib();
			}
		}
	}

	public void Disappear()
	{
		if (!gc.multiplayerMode)
		{
			return;
		}
		if (gc.serverPlayer)
		{
			CallRpcDisappear();
		}
		else
		{
			CallCmdDisappear();
		}
	}

	/// <summary>
	/// The host path is identical to Disappear; only a client's request also marks the agent as
	/// having finished the level.
	/// </summary>
	public void DisappearEndOfLevel()
	{
		if (!gc.multiplayerMode)
		{
			return;
		}
		if (gc.serverPlayer)
		{
			CallRpcDisappear();
		}
		else
		{
			CallCmdDisappearEndOfLevel();
		}
	}

	[Command]
	public void CmdDisappearEndOfLevel()
	{
		// These flags are set on the server before Disappear runs and before the broadcast.
		agent.finishedLevel = true;
		agent.finishedLevelImmediate = true;
		agent.fakeDead = true;
		agent.statusEffects.Disappear();
		CallRpcDisappear();
	}

	[Command]
	public void CmdDisappear()
	{
		agent.statusEffects.Disappear();
		CallRpcDisappear();
	}

	/// <summary>
	/// Same as CmdDisappear but passes noDead to both the server copy and the broadcast.
	/// </summary>
	[Command]
	public void CmdDisappearNoDead()
	{
		agent.statusEffects.Disappear(noDead: true);
		CallRpcDisappearNoDead();
	}

	[ClientRpc]
	public void RpcDisappear()
	{
		if (!gc.serverPlayer && !agent.localPlayer)
		{
			agent.statusEffects.Disappear();
		}
	}

	[ClientRpc]
	public void RpcDisappearNoDead()
	{
		if (!gc.serverPlayer && !agent.localPlayer)
		{
			agent.statusEffects.Disappear(noDead: true);
		}
	}

	/// <summary>
	/// Remote copies use the special disappear variant with noDead false.
	/// </summary>
	[ClientRpc]
	public void RpcDisappearWarZoneSpecial()
	{
		if (!gc.serverPlayer && !agent.localPlayer)
		{
			agent.statusEffects.Disappear(noDead: false, specialDisappear: true);
		}
	}

	/// <summary>
	/// On the host, finds the nearest agent with mechEmpty set; agents 9999 units or farther away
	/// are never chosen. That agent's collider is disabled, it is hidden, relayed through its own
	/// objectMult.Disappear (which broadcasts because this is the host) and marked fakeDead. A
	/// client instead asks the server, which runs this same search from the client player's
	/// position.
	/// </summary>
	public void MechDisappear()
	{
		if (gc.serverPlayer)
		{
			// This local shadows the agent field; this.agent below is the player doing the search.
			Agent agent = null;
			float num = 9999f;
			for (int i = 0; i < gc.agentList.Count; i++)
			{
				Agent agent2 = gc.agentList[i];
				if (agent2.mechEmpty)
				{
					float num2 = Vector2.Distance(agent2.tr.position, this.agent.tr.position);
					if (num2 < num)
					{
						agent = agent2;
						num = num2;
					}
				}
			}
			if (agent != null)
			{
				agent.SpawnParticleEffect("Spawn", agent.tr.position);
				agent.GetComponent<CircleCollider2D>().enabled = false;
				agent.statusEffects.Disappear();
				agent.objectMult.Disappear();
				agent.fakeDead = true;
			}
		}
		else
		{
			CallCmdMechDisappear();
		}
	}

	[Command]
	public void CmdMechDisappear()
	{
		MechDisappear();
	}

	public void SetupDeath(bool knockedOut, bool arrested, bool resurrect)
	{
		SetupDeath(knockedOut, arrested, resurrect, noSFX: false);
	}

	/// <summary>
	/// Host broadcasts deaths of NPCs and of its own player. A non-host local player asks the
	/// server. A non-host client also reports an NPC it killed, but only when the NPC was not
	/// knocked out and the hitter is its local player or is mind-controlled by it. That report goes
	/// through the client's own player object, since only owned objects can send commands. The host
	/// sends nothing here for remote players' agents.
	/// </summary>
	public void SetupDeath(bool knockedOut, bool arrested, bool resurrect, bool noSFX)
	{
		Debug.Log("SetupDeath: " + agent + " - " + agent.localPlayer + " - " + gc.serverPlayer + " - " + agent.isPlayer + " - " + knockedOut + " - " + arrested + " - " + resurrect + " - " + noSFX);
		if (!gc.multiplayerMode)
		{
			return;
		}
		bool flag = false;
		if (!gc.serverPlayer && agent.justHitByAgent2 != null && agent.isPlayer == 0 && !knockedOut && agent.justHitByAgent2 != null && (agent.justHitByAgent2.localPlayer || agent.justHitByAgent2.mindControlAgent == gc.playerAgent))
		{
			flag = true;
		}
		if (gc.serverPlayer && (agent.isPlayer == 0 || agent.localPlayer))
		{
			CallRpcSetupDeath(knockedOut, arrested, resurrect, noSFX);
		}
		else if (!gc.serverPlayer && (agent.localPlayer || flag))
		{
			if (agent.localPlayer)
			{
				CallCmdSetupDeath(knockedOut, arrested, resurrect);
				return;
			}
			Debug.Log("CmdSetupDeathNPC");
			gc.playerAgent.objectMult.CallCmdSetupDeathNPC(agent.objectNetID, knockedOut, arrested, resurrect);
		}
	}

	[Command]
	public void CmdSetupDeath(bool knockedOut, bool arrested, bool resurrect)
	{
		Debug.Log("CmdSetupDeath: " + agent + " - " + agent.localPlayer + " - " + gc.serverPlayer + " - " + agent.isPlayer + " - " + knockedOut + " - " + arrested + " - " + resurrect);
		CallRpcSetupDeath(knockedOut, arrested, resurrect, noSFX: false);
	}

	/// <summary>
	/// The server kills the NPC by draining exactly its remaining health. Agents already dead or at
	/// zero health are left alone, so a repeated request changes nothing.
	/// </summary>
	[Command]
	public void CmdSetupDeathNPC(NetworkInstanceId myAgentID, bool knockedOut, bool arrested, bool resurrect)
	{
		GameObject gameObject = NetworkServer.FindLocalObject(myAgentID);
		if (gameObject != null)
		{
			Agent component = gameObject.GetComponent<Agent>();
			Debug.Log("CmdSetupDeathNPC: " + component + " - " + component.localPlayer + " - " + gc.serverPlayer + " - " + component.isPlayer + " - " + knockedOut + " - " + arrested + " - " + resurrect + " - " + component.dead + " - " + component.health);
			if (!component.dead && component.health > 0f)
			{
				Debug.LogError("CmdSetupDeathNPC Real");
				component.statusEffects.ChangeHealth(-component.health);
			}
		}
	}

	[ClientRpc]
	public new void RpcSetupDeath(bool knockedOut, bool arrested, bool resurrect, bool noSFX)
	{
		Debug.Log("RpcSetupDeath: " + agent + " - " + agent.localPlayer + " - " + gc.serverPlayer + " - " + agent.isPlayer + " - " + agent.killedOnClient + " - " + knockedOut + " - " + arrested + " - " + resurrect + " - " + noSFX);
		// Skips the local player, skips NPCs on the host (the host already ran the death), and
		// skips agents flagged killedOnClient. That flag is cleared afterwards whatever the
		// outcome.
		if (!agent.localPlayer && (!gc.serverPlayer || agent.isPlayer != 0) && !agent.killedOnClient)
		{
			if (knockedOut)
			{
				// No knock-out sound plays while ChloroformAgent is playing or when arrested;
				// arrests also get no dizzy indicator.
				if (!gc.audioHandler.soundsPlaying.Contains("ChloroformAgent") && !arrested)
				{
					gc.audioHandler.Play(agent, "AgentKnockOut");
				}
				if (!arrested)
				{
					gc.spawnerMain.SpawnStateIndicator(agent, "DizzyStars");
				}
			}
			else
			{
				if (!noSFX)
				{
					gc.audioHandler.Play(agent, "AgentDie");
				}
				if (agent.isPlayer != 0)
				{
					gc.audioHandler.Play(agent, "PlayerDeath");
				}
			}
			if (resurrect)
			{
				agent.resurrect = true;
			}
			if (agent.lightReal != null)
			{
				agent.lightReal.tr.localPosition = new Vector3(0f, -0.2f, 0f);
			}
			agent.Say("", otherPersonSay: true);
			agent.dead = true;
			agent.justDied = true;
			agent.justDied2 = true;
			StartCoroutine(agent.statusEffects.JustDiedChange());
			gc.audioHandler.StopSoundsOnDeath(agent);
			StartCoroutine(agent.statusEffects.EndJustHitByAgent());
			agent.bulletsCanPass = true;
			// Needs a child named GunContainer2 under gunContainerTr; Find returns null otherwise
			// and this line throws.
			agent.gun.gunContainerTr.transform.Find("GunContainer2").transform.localPosition = Vector3.zero;
			agent.gun.HideGun();
			if (agent.gun.thrownItemTarget != null)
			{
				agent.gun.thrownItemTarget.SetActive(value: false);
			}
			agent.melee.meleeHitbox.SetDisabled();
			agent.agentItemColliderTr.gameObject.SetActive(value: false);
			agent.UnTrip();
			agent.UnJump();
			agent.statusEffects.FreeSlavesOnDeath();
			if (gc.serverPlayer && agent.danger != null)
			{
				agent.danger.DestroyLate();
			}
			for (int i = 0; i < gc.agentList.Count; i++)
			{
				Agent agent = gc.agentList[i];
				if (!agent.warZoneAgent && agent.isPlayer == 0 && !agent.objectAgent && !agent.ghost && !agent.hologram && !agent.dead)
				{
					break;
				}
			}
			if (!resurrect)
			{
				agent.statusEffects.ExplodeAfterDeathChecks();
			}
			// The host also clears fight challenges aimed at the dead agent and resets the
			// challengers' relationship toward it to Neutral.
			if (gc.serverPlayer)
			{
				for (int j = 0; j < gc.agentList.Count; j++)
				{
					if (gc.agentList[j].challengedToFightAgent == this.agent)
					{
						gc.agentList[j].challengedToFight = 0;
						gc.agentList[j].challengedToFightAgentID = 0;
						gc.agentList[j].challengedToFightAgent = null;
						gc.agentList[j].SetFollowing(null);
						gc.agentList[j].relationships.SetRelHate(this.agent, 0);
						gc.agentList[j].relationships.SetRel(this.agent, "Neutral");
					}
				}
			}
		}
		agent.killedOnClient = false;
		// Runs even when the death itself was skipped, so local players' interaction helpers
		// always refresh.
		for (int k = 0; k < gc.playerAgentList.Count; k++)
		{
			Agent agent2 = gc.playerAgentList[k];
			if (agent2.localPlayer && agent2.interactionHelper.isActiveAndEnabled)
			{
				agent2.interactionHelper.StartCoroutine(agent2.interactionHelper.RefreshMe());
			}
		}
	}

	/// <summary>
	/// Routed like SetupDeath, without the branch for reporting NPC kills.
	/// </summary>
	public void RespawnAsGhost()
	{
		Debug.Log("RespawnAsGhost: " + agent + " - " + agent.localPlayer + " - " + gc.serverPlayer + " - " + agent.isPlayer);
		if (!gc.multiplayerMode)
		{
			return;
		}
		if (gc.serverPlayer)
		{
			if (agent.isPlayer == 0 || agent.localPlayer)
			{
				CallRpcRespawnAsGhost();
			}
		}
		else if (agent.localPlayer)
		{
			CallCmdRespawnAsGhost();
		}
	}

	/// <summary>
	/// Brings the agent back out of a knockout: it clears the knocked-out, sleep and arrested
	/// flags, sets the NoAnim indicator and restores whole-body mode 0 with the eyes shown.
	/// </summary>
	[Command]
	public void CmdDieAfterKnockout()
	{
		Debug.Log("CmdDieAfterKnockout: " + agent + " - " + agent.localPlayer + " - " + gc.serverPlayer + " - " + agent.isPlayer + " - " + agent.KnockedOut());
		agent.KnockedOut();
		agent.knockedOut = false;
		agent.knockedOutLocal = false;
		agent.sleepKnockedOut = false;
		agent.arrested = false;
		gc.spawnerMain.SpawnStateIndicator(agent, "NoAnim");
		agent.agentHitboxScript.eyesWBGO.SetActive(value: true);
		agent.agentHitboxScript.wholeBodyMode = 0;
		agent.agentHitboxScript.SetWBSprites();
	}

	/// <summary>
	/// The server only rebroadcasts the client's request.
	/// </summary>
	[Command]
	public void CmdRespawnAsGhost()
	{
		Debug.Log("CmdRespawnAsGhost: " + agent + " - " + agent.localPlayer + " - " + gc.serverPlayer + " - " + agent.isPlayer);
		CallRpcRespawnAsGhost();
	}
}
