/*
 * Applies the effects of using an item on a target agent: hypnotizing, haterating, swapping
 * places, calling enforcers, draining ammo and setting off explosives one after another. Each Use
 * method runs its effect only when interactingAgent.gc.serverPlayer is set. Otherwise it sends its
 * own name through interactingAgent.objectMult.ObjectAction so the same case runs there. Effects
 * that must also change the user, such as the swap teleport and the ammo refill, run directly for
 * a local user or go out as a second action or RPC. Both explosive coroutines hold
 * agent.oma.explosiveStimulatorRunning true for their whole run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class AgentInteractions
{
	/// <summary>
	/// Turns the target and every player or employed agent friendly toward each other, but only in
	/// directions whose current code is Nuetral, Annoyed or Hostile. Directions with any other code
	/// keep their value.
	/// </summary>
	public void UseHypnotizer(Agent agent, Agent interactingAgent)
	{
		if (interactingAgent.gc.serverPlayer)
		{
			agent.gc.audioHandler.Play(agent, "Hypnotize");
			agent.SpawnParticleEffect("Hack2", agent.tr.position);
			agent.gc.spawnerMain.SpawnStatusText(agent, "Buff", "Hypnotized", "StatusEffect");
			// Because of JustHypnotized, justHypnotized stays true only until the coroutine
			// resumes on the next frame.
			agent.StartCoroutine(this.JustHypnotized(agent));
			for (int i = 0; i < agent.gc.agentList.Count; i++)
			{
				Agent agent2 = agent.gc.agentList[i];
				// Agents that are not players and have no employer are left untouched.
				if (agent2.isPlayer > 0 || agent2.employer != null)
				{
					// Checked before the reset below, while the relation to the employer still
					// reads Hostile.
					if (agent.bodyguardedWantsRevenge && agent.employer == agent2 && agent.relationships.GetRelCode(agent2) == relStatus.Hostile)
					{
						agent.BodyguardedSorryMutiny();
					}
					if (agent.relationships.GetRelCode(agent2) == relStatus.Nuetral || agent.relationships.GetRelCode(agent2) == relStatus.Annoyed || agent.relationships.GetRelCode(agent2) == relStatus.Hostile)
					{
						agent.relationships.SetStrikes(agent2, 0);
						agent.relationships.SetRelHate(agent2, 0);
						agent.relationships.SetRel(agent2, "Friendly");
					}
					// Both hidden-hate flags are cleared for every matching agent, even when the
					// code check above did not apply.
					agent.relationships.GetRelationship(agent2).secretHate = false;
					agent.relationships.GetRelationship(agent2).mechHate = false;
					if (agent2.relationships.GetRelCode(agent) == relStatus.Nuetral || agent2.relationships.GetRelCode(agent) == relStatus.Annoyed || agent2.relationships.GetRelCode(agent) == relStatus.Hostile)
					{
						agent2.relationships.SetStrikes(agent, 0);
						agent2.relationships.SetRelHate(agent, 0);
						agent2.relationships.SetRel(agent, "Friendly");
					}
				}
			}
			agent.SetGangMuggingOff();
			return;
		}
		interactingAgent.objectMult.ObjectAction(agent.objectNetID, "UseHypnotizer");
	}

	/// <summary>
	/// Sets both directions to "Aligned" for every player or employed agent, whatever the current
	/// code. Unlike UseHypnotizer it leaves strikes as they are and clears the hate flags only on
	/// the target's side.
	/// </summary>
	public void UseHypnotizer2(Agent agent, Agent interactingAgent)
	{
		if (interactingAgent.gc.serverPlayer)
		{
			agent.gc.audioHandler.Play(agent, "Hypnotize");
			agent.SpawnParticleEffect("Hack2", agent.tr.position);
			agent.gc.spawnerMain.SpawnStatusText(agent, "Buff", "Hypnotized", "StatusEffect");
			agent.StartCoroutine(this.JustHypnotized(agent));
			for (int i = 0; i < agent.gc.agentList.Count; i++)
			{
				Agent agent2 = agent.gc.agentList[i];
				if (agent2.isPlayer > 0 || agent2.employer != null)
				{
					if (agent.bodyguardedWantsRevenge && agent.employer == agent2 && agent.relationships.GetRelCode(agent2) == relStatus.Hostile)
					{
						agent.BodyguardedSorryMutiny();
					}
					agent.relationships.SetRel(agent2, "Aligned");
					agent.relationships.SetRelHate(agent2, 0);
					agent.relationships.GetRelationship(agent2).secretHate = false;
					agent.relationships.GetRelationship(agent2).mechHate = false;
					agent2.relationships.SetRel(agent, "Aligned");
					agent2.relationships.SetRelHate(agent, 0);
				}
			}
			agent.SetGangMuggingOff();
			return;
		}
		interactingAgent.objectMult.ObjectAction(agent.objectNetID, "UseHypnotizer2");
	}

	private IEnumerator JustHypnotized(Agent agent)
	{
		// Set true and cleared after a single yield, so the flag is visible for the rest of the
		// current frame.
		agent.justHypnotized = true;
		yield return null;
		agent.justHypnotized = false;
		yield break;
	}

	public void UseHaterator(Agent agent, Agent interactingAgent)
	{
		if (interactingAgent.gc.serverPlayer)
		{
			// Only the flag is set here, followed by the same sound and particle effect as
			// hypnotizing with a different status text.
			agent.haterated = true;
			agent.gc.audioHandler.Play(agent, "Hypnotize");
			agent.SpawnParticleEffect("Hack2", agent.tr.position);
			agent.gc.spawnerMain.SpawnStatusText(agent, "Buff", "Haterated", "StatusEffect");
			return;
		}
		interactingAgent.objectMult.ObjectAction(agent.objectNetID, "UseHaterator");
	}

	public void UseBodySwapper(Agent agent, Agent interactingAgent)
	{
		if (interactingAgent.gc.serverPlayer)
		{
			// The target's position is captured before its teleport so the user can be sent to
			// where the target stood.
			Vector3 position = agent.tr.position;
			interactingAgent.gc.audioHandler.Play(interactingAgent, "Spawn");
			agent.SpawnParticleEffect("Spawn", agent.tr.position);
			// The target takes the user's x and y but keeps its own z.
			agent.Teleport(new Vector3(interactingAgent.tr.position.x, interactingAgent.tr.position.y, agent.tr.position.z), false, true);
			agent.SpawnParticleEffect("Spawn", agent.tr.position, false);
			agent.statusEffects.AddStatusEffect("Dizzy");
			// The target's renderer is switched off one frame after the teleport.
			agent.StartCoroutine(this.UseBodySwapper2(agent));
			Relationship relationship = agent.relationships.GetRelationship(interactingAgent);
			relationship.hasLOS = false;
			relationship.hasLOS360 = false;
			// A local user is moved directly and its velocity zeroed. A remote user gets the saved
			// position through an RPC.
			if (interactingAgent.localPlayer)
			{
				interactingAgent.SpawnParticleEffect("Spawn", interactingAgent.tr.position);
				interactingAgent.Teleport(new Vector3(position.x, position.y, interactingAgent.tr.position.z), false, true);
				interactingAgent.rb.velocity = Vector2.zero;
				interactingAgent.SpawnParticleEffect("Spawn", interactingAgent.tr.position, false);
				return;
			}
			interactingAgent.objectMult.CallRpcTeleportToLocation(position);
			return;
		}
		else
		{
			interactingAgent.objectMult.ObjectAction(agent.objectNetID, "UseBodySwapper");
		}
	}

	private IEnumerator UseBodySwapper2(Agent agent)
	{
		yield return null;
		agent.objectSprite.SetRenderer("Off");
		yield break;
	}

	public void UseWalkieTalkie(Agent agent, Agent interactingAgent)
	{
		if (interactingAgent.gc.serverPlayer)
		{
			for (int i = 0; i < agent.gc.agentList.Count; i++)
			{
				Agent agent2 = agent.gc.agentList[i];
				// Only non-player enforcers within 17 units of the user, not of the target, are
				// ordered to attack. Each receives the user and the target.
				if (agent2.enforcer && agent2.isPlayer == 0 && Vector2.Distance(agent2.tr.position, interactingAgent.tr.position) < 17f)
				{
					agent2.agentInteractions.Attack(agent2, interactingAgent, agent, true);
				}
			}
			agent.gc.EnforcerAlertAttack(interactingAgent, agent, 0f);
			agent.gc.audioHandler.Play(agent, "UseWalkieTalkie");
			return;
		}
		interactingAgent.objectMult.ObjectAction(agent.objectNetID, "UseWalkieTalkie");
	}

	public void UseAmmoStealer(Agent agent, Agent interactingAgent)
	{
		if (interactingAgent.gc.serverPlayer)
		{
			InvItem equippedWeapon = agent.inventory.equippedWeapon;
			// The fraction of a full clip the target held: 30 of 60 rounds gives 0.5. A maxAmmo of
			// zero would make this divide by zero.
			float percentToGive = (float)equippedWeapon.invItemCount / (float)equippedWeapon.maxAmmo;
			// The target's equipped weapon is emptied completely.
			agent.inventory.SubtractFromItemCount(equippedWeapon, equippedWeapon.invItemCount);
			if (interactingAgent.localPlayer)
			{
				// Arguments swap places here, so UseAmmoStealer2 refills the user's inventory.
				this.UseAmmoStealer2(interactingAgent, agent, percentToGive);
			}
			else
			{
				interactingAgent.objectMult.ObjectAction(agent.objectNetID, "UseAmmoStealer2");
			}
			agent.gc.audioHandler.Play(agent, "Hack");
			agent.SpawnParticleEffect("Hack", agent.tr.position);
			return;
		}
		interactingAgent.objectMult.ObjectAction(agent.objectNetID, "UseAmmoStealer");
	}

	/// <summary>
	/// Every WeaponProjectile item gains a quarter of the stolen fraction of its own maxAmmo,
	/// capped at maxAmmo. For example, percentToGive 0.5 with maxAmmo 100 gives (int)12.5 = 12
	/// rounds. The cast truncates, so small fractions can add nothing.
	/// </summary>
	public void UseAmmoStealer2(Agent agent, Agent interactingAgent, float percentToGive)
	{
		using (List<InvItem>.Enumerator enumerator = agent.agentInvDatabase.InvItemList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				InvItem invItem = enumerator.Current;
				if (invItem.itemType == "WeaponProjectile")
				{
					int num = (int)((float)invItem.maxAmmo * (percentToGive / 4f));
					agent.gc.mainGUI.invInterface.DirtySlots();
					invItem.invItemCount += num;
					if (invItem.invItemCount > invItem.maxAmmo)
					{
						invItem.invItemCount = invItem.maxAmmo;
					}
				}
			}
		}
	}

	/// <summary>
	/// Sets off each entry in turn, waiting a random 0.1 to 0.2 seconds between entries.
	/// </summary>
	public IEnumerator UseExplosiveStimulator(Agent agent, List<PlayfieldObject> explosiveStimulatorList)
	{
		agent.oma.explosiveStimulatorRunning = true;
		for (int i = 0; i < explosiveStimulatorList.Count; i++)
		{
			if (explosiveStimulatorList[i].isObjectReal)
			{
				explosiveStimulatorList[i].playfieldObjectReal.HackExplode(agent);
			}
			else
			{
				Agent playfieldObjectAgent = explosiveStimulatorList[i].playfieldObjectAgent;
				// For a Slave agent, collision is turned on and its head armor is unequipped. Then
				// any explosion sitting exactly at its position is credited to the user.
				if (playfieldObjectAgent.agentName == "Slave")
				{
					playfieldObjectAgent.brainUpdate.TurnOnCollision();
					playfieldObjectAgent.inventory.UnequipArmorHead(false);
					for (int j = 0; j < agent.gc.explosionList.Count; j++)
					{
						Explosion explosion = agent.gc.explosionList[j];
						// Exact Vector3 equality, so an explosion that is off by any amount keeps
						// its previous agent.
						if (explosion.tr.position == playfieldObjectAgent.tr.position)
						{
							explosion.agent = agent;
						}
					}
				}
				else if (playfieldObjectAgent.copBot || playfieldObjectAgent.killerRobot)
				{
					// Other agent kinds neither explode nor are skipped early; they still consume
					// a delay.
					playfieldObjectAgent.gc.spawnerMain.SpawnExplosion(agent, playfieldObjectAgent.tr.position, "Normal", false, -1, false, true);
				}
			}
			yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f, 0.2f));
		}
		agent.oma.explosiveStimulatorRunning = false;
		yield break;
	}

	public IEnumerator UseBombTrigger(Agent agent, List<PlayfieldObject> explosiveStimulatorList)
	{
		agent.oma.explosiveStimulatorRunning = true;
		for (int i = 0; i < explosiveStimulatorList.Count; i++)
		{
			// Entries that are not items do nothing but still cost a 0.05 to 0.13 second wait.
			if (explosiveStimulatorList[i].isItem)
			{
				explosiveStimulatorList[i].playfieldObjectItem.Explode();
			}
			yield return new WaitForSeconds(UnityEngine.Random.Range(0.05f, 0.13f));
		}
		agent.oma.explosiveStimulatorRunning = false;
		yield break;
	}

	/// <summary>
	/// Returns false when the agent's center or any point 0.16 units left, right, above or below it
	/// overlaps a collider tagged ObjectReal or Wall. Each break leaves only its own loop, so all
	/// five points are always queried.
	/// </summary>
	public bool HasSpaceToRevive(Agent agent, Agent interactingAgent)
	{
		bool result = true;
		Collider2D[] array = Physics2D.OverlapPointAll(agent.tr.position);
		for (int i = 0; i < array.Length; i++)
		{
			if (array[i].CompareTag("ObjectReal") || array[i].CompareTag("Wall"))
			{
				result = false;
				break;
			}
		}
		Collider2D[] array2 = Physics2D.OverlapPointAll(new Vector2(agent.tr.position.x + 0.16f, agent.tr.position.y));
		for (int i = 0; i < array2.Length; i++)
		{
			if (array2[i].CompareTag("ObjectReal") || array2[i].CompareTag("Wall"))
			{
				result = false;
				break;
			}
		}
		Collider2D[] array3 = Physics2D.OverlapPointAll(new Vector2(agent.tr.position.x - 0.16f, agent.tr.position.y));
		for (int i = 0; i < array3.Length; i++)
		{
			if (array3[i].CompareTag("ObjectReal") || array3[i].CompareTag("Wall"))
			{
				result = false;
				break;
			}
		}
		Collider2D[] array4 = Physics2D.OverlapPointAll(new Vector2(agent.tr.position.x, agent.tr.position.y + 0.16f));
		for (int i = 0; i < array4.Length; i++)
		{
			if (array4[i].CompareTag("ObjectReal") || array4[i].CompareTag("Wall"))
			{
				result = false;
				break;
			}
		}
		Collider2D[] array5 = Physics2D.OverlapPointAll(new Vector2(agent.tr.position.x, agent.tr.position.y - 0.16f));
		for (int i = 0; i < array5.Length; i++)
		{
			if (array5[i].CompareTag("ObjectReal") || array5[i].CompareTag("Wall"))
			{
				result = false;
				break;
			}
		}
		return result;
	}
}
