/*
 * Part of the agent's StatusEffects component. It answers trait, ability and status-effect lookups
 * by name, and applies special-case effects such as Acid, Electrocuted, Cyanide and Nicotine,
 * delayed syringe doses and the cologne relationship boost. It also runs the timed coroutines that
 * scale the sprite and colliders for Giant, Shrunk and normal size, and handles cardboard-box
 * hiding, limited invisibility, being unable to act, and arrest. The size coroutines check
 * hasStatusEffect every frame so a newer size change can cut an older one short. ExitBox and
 * TempExitBox coordinate through the justExitedBox and justTempExitedBox flags. Multiplayer work
 * goes either to local handling or through objectMult, depending on whether this machine is the
 * server and whether the agent is a local player.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class StatusEffects : MonoBehaviour
{
	/// <summary>
	/// Scans TraitList in order and returns true on the first name match; a null or empty list
	/// gives false.
	/// </summary>
	public bool hasTrait(string traitName)
	{
		if (TraitList != null)
		{
			for (int i = 0; i < TraitList.Count; i++)
			{
				if (TraitList[i].traitName == traitName)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Looks only at the single equipped special ability; with nothing equipped the result is
	/// false.
	/// </summary>
	public bool hasSpecialAbility(string specialAbilityName)
	{
		if (agent.inventory.equippedSpecialAbility != null && agent.inventory.equippedSpecialAbility.invItemName == specialAbilityName)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Linear name search over StatusEffectList, like hasTrait; a null or empty list gives false.
	/// </summary>
	public bool hasStatusEffect(string statusEffectName)
	{
		if (StatusEffectList != null)
		{
			for (int i = 0; i < StatusEffectList.Count; i++)
			{
				if (StatusEffectList[i].statusEffectName == statusEffectName)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Non-players (isPlayer 0) do nothing. For a remote player on the server, identification is
	/// sent by RPC rather than recorded here. Every other player case adds the contents to
	/// gc.syringesIdentified on this machine.
	/// </summary>
	public void IdentifySyringe(string syringeContents)
	{
		if (agent.isPlayer != 0 && !agent.localPlayer && gc.serverPlayer)
		{
			agent.objectMult.CallRpcIdentifySyringe(syringeContents);
		}
		else if (agent.isPlayer != 0)
		{
			gc.syringesIdentified.Add(syringeContents);
		}
	}

	/// <summary>
	/// Coroutine for a dose given by myAgent: it waits 5 seconds, then waits out any hole fall or
	/// teleport plus two more frames. If the agent is still alive, the effect is applied with
	/// myAgent as both damager and cause. An agent with dontHate then moves up one relationship
	/// step toward myAgent, with strikes reset to 0: Annoyed to Neutral, Neutral to Friendly,
	/// Friendly to Loyal, Loyal to Aligned. Any other relationship is left as it is. Finally
	/// myAgent, the giver, identifies the syringe.
	/// </summary>
	public IEnumerator AddStatusEffectDelayed(string myStatusEffect, Agent myAgent)
	{
		yield return new WaitForSeconds(5f);
		if (agent.fellInHole || agent.teleporting)
		{
			while (agent.fellInHole || agent.teleporting)
			{
				yield return null;
			}
			yield return null;
			yield return null;
		}
		if (!agent.dead)
		{
			AddStatusEffectSpecial(myStatusEffect, myAgent, myAgent);
			if (agent.dontHate)
			{
				string rel = agent.relationships.GetRel(myAgent);
				if (rel == "Annoyed")
				{
					agent.relationships.SetRel(myAgent, "Neutral");
					agent.relationships.SetStrikes(myAgent, 0);
				}
				else if (rel == "Neutral")
				{
					agent.relationships.SetRel(myAgent, "Friendly");
					agent.relationships.SetStrikes(myAgent, 0);
				}
				else if (rel == "Friendly")
				{
					agent.relationships.SetRel(myAgent, "Loyal");
					agent.relationships.SetStrikes(myAgent, 0);
				}
				else if (rel == "Loyal")
				{
					agent.relationships.SetRel(myAgent, "Aligned");
					agent.relationships.SetStrikes(myAgent, 0);
				}
			}
			myAgent.statusEffects.IdentifySyringe(myStatusEffect);
		}
	}

	/// <summary>
	/// Returns the effect name, except that Mystery returns whatever GiveRandomStatusEffect
	/// returns. A dead agent gets nothing and the name comes back unchanged. With shooting set,
	/// Acid, Cyanide and Nicotine deal their damage again even if already active, hasSecretKiller
	/// is not set, and an invisible shooter gains no hate.
	/// </summary>
	public string AddStatusEffectSpecial(string effect, Agent damagerAgent, Agent causingAgent, bool shooting = false)
	{
		string result = effect;
		if (!agent.dead)
		{
			// Passes on a first application or on any projectile hit. A repeat non-shooting dose
			// of an active Acid falls through to the generic branch at the bottom.
			if (effect == "Acid" && (!hasStatusEffect("Acid") || shooting))
			{
				if (!hasStatusEffect("Acid"))
				{
					agent.statusEffects.AddStatusEffect("Acid");
				}
				if (!shooting)
				{
					agent.hasSecretKiller = true;
				}
				agent.lastHitByAgent = causingAgent;
				agent.justHitByAgent2 = causingAgent;
				// preventStatusEffects or BlockDebuffs skip damage and death attribution only. The
				// status effect and the last-hit fields above are already set.
				if (!agent.preventStatusEffects && !hasStatusEffect("BlockDebuffs"))
				{
					agent.deathMethod = "Acid";
					if (causingAgent != null)
					{
						// A self-caused acid death records a fixed marker string instead of the
						// agent's own name.
						if (causingAgent == agent)
						{
							agent.deathKiller = "Playerr";
						}
						else
						{
							agent.deathKiller = causingAgent.agentName;
						}
					}
					// The LowHealth challenge halves the acid damage, from 20 to 10.
					if (gc.challenges.Contains("LowHealth"))
					{
						agent.statusEffects.ChangeHealth(-10f);
					}
					else
					{
						agent.statusEffects.ChangeHealth(-20f);
					}
					// Adds 5 hate toward the damager unless the damager is the agent itself, is
					// null, or is an invisible shooter.
					if (damagerAgent != agent && damagerAgent != null && (!shooting || !damagerAgent.invisible))
					{
						agent.relationships.AddRelHate(damagerAgent, 5);
					}
				}
			}
			else if (effect == "Electrocuted")
			{
				// Electrocuted always records the hitter and always ends with the effect present.
				// Damage applies only in water and, unlike the other branches, ignores
				// preventStatusEffects.
				agent.lastHitByAgent = causingAgent;
				if ((agent.underWater || gc.tileInfo.GetTileData(agent.tr.position).spillWater) && !hasStatusEffect("BlockDebuffs"))
				{
					agent.deathMethod = "Electrocuted";
					if (agent.lastHitByAgent != null)
					{
						agent.justHitByAgent2 = agent.lastHitByAgent;
						agent.deathKiller = agent.lastHitByAgent.agentName;
						// The unlock is granted only from the server: directly when the hitter is
						// the local player, by RPC when the hitter is a remote player in
						// multiplayer.
						if (gc.serverPlayer)
						{
							if (agent.lastHitByAgent.localPlayer && agent.lastHitByAgent.isPlayer != 0)
							{
								gc.unlocks.DoUnlockEarly("ElectrocuteInWater", "Extra");
							}
							else if (gc.multiplayerMode && agent.lastHitByAgent.isPlayer != 0)
							{
								agent.lastHitByAgent.objectMult.CallRpcUnlockEarly("ElectrocuteInWater", "Extra");
							}
						}
					}
					// Damage is 30 when submerged, 20 on a spilled-water tile, and half of each
					// under LowHealth (15 or 10).
					if (agent.underWater)
					{
						if (gc.challenges.Contains("LowHealth"))
						{
							agent.statusEffects.ChangeHealth(-15f);
						}
						else
						{
							agent.statusEffects.ChangeHealth(-30f);
						}
					}
					else if (gc.challenges.Contains("LowHealth"))
					{
						agent.statusEffects.ChangeHealth(-10f);
					}
					else
					{
						agent.statusEffects.ChangeHealth(-20f);
					}
				}
				// The effect is added after the damage, so a shock that applies the effect still
				// deals water damage on the same call.
				if (!hasStatusEffect("Electrocuted"))
				{
					agent.statusEffects.AddStatusEffect("Electrocuted");
				}
			}
			else if (effect == "Cyanide" && (!hasStatusEffect("Cyanide") || shooting))
			{
				if (!hasStatusEffect("Cyanide"))
				{
					agent.statusEffects.AddStatusEffect("Cyanide");
				}
				if (!shooting)
				{
					agent.hasSecretKiller = true;
				}
				agent.lastHitByAgent = causingAgent;
				agent.justHitByAgent2 = causingAgent;
				if (!agent.preventStatusEffects && !hasStatusEffect("BlockDebuffs"))
				{
					agent.deathMethod = "Cyanide";
					if (causingAgent != null)
					{
						agent.deathKiller = causingAgent.agentName;
					}
					gc.spawnerMain.SpawnNoise(agent.tr.position, 1f, null, null, agent);
					agent.statusEffects.ChangeHealth(-200f);
					if (damagerAgent != agent && damagerAgent != null && (!shooting || !damagerAgent.invisible))
					{
						agent.relationships.AddRelHate(damagerAgent, 5);
					}
				}
			}
			else if (effect == "Nicotine" && (!hasStatusEffect("Nicotine") || shooting))
			{
				if (!hasStatusEffect("Nicotine"))
				{
					agent.statusEffects.AddStatusEffect("Nicotine");
				}
				if (!shooting)
				{
					agent.hasSecretKiller = true;
				}
				agent.lastHitByAgent = causingAgent;
				agent.justHitByAgent2 = causingAgent;
				if (!agent.preventStatusEffects && !hasStatusEffect("BlockDebuffs"))
				{
					agent.deathMethod = "Nicotine";
					if (causingAgent != null)
					{
						agent.deathKiller = causingAgent.agentName;
					}
					agent.statusEffects.ChangeHealth(-5f);
					if (damagerAgent != agent && damagerAgent != null && (!shooting || !damagerAgent.invisible))
					{
						agent.relationships.AddRelHate(damagerAgent, 5);
					}
				}
			}
			else if (effect == "Mystery")
			{
				result = agent.statusEffects.GiveRandomStatusEffect(damagerAgent, causingAgent);
			}
			else if (damagerAgent != agent && damagerAgent != null)
			{
				if (!shooting || !damagerAgent.invisible)
				{
					agent.statusEffects.AddStatusEffect(effect, damagerAgent, causingAgent);
				}
				else
				{
					agent.statusEffects.AddStatusEffect(effect, damagerAgent, causingAgent, 1);
				}
			}
			else
			{
				agent.statusEffects.AddStatusEffect(effect, damagerAgent, causingAgent, 1);
			}
		}
		return result;
	}

	/// <summary>
	/// For every agent in gc.agentList that regards this agent as Neutral or Annoyed, the
	/// relationship becomes Friendly, strikes reset to 0 and didCologne is marked. Skipped agents:
	/// this agent itself, inhuman or empty-mech agents, and property protectors
	/// (modProtectsProperty 1) unless they have dontLeavePost. The loop variable shadows the agent
	/// field, so the field is written this.agent here.
	/// </summary>
	public void ApplyNiceSmelling()
	{
		for (int i = 0; i < gc.agentList.Count; i++)
		{
			Agent agent = gc.agentList[i];
			if (agent == this.agent || (!(agent.relationships.GetRel(this.agent) == "Neutral") && !(agent.relationships.GetRel(this.agent) == "Annoyed")) || agent.inhuman || agent.mechEmpty || (agent.oma.modProtectsProperty == 1 && !agent.dontLeavePost))
			{
				continue;
			}
			agent.relationships.SetRel(this.agent, "Friendly");
			agent.relationships.SetStrikes(this.agent, 0);
			agent.relationships.GetRelationship(this.agent).didCologne = true;
			// Only a Bouncer goes further. It befriends every player or employed agent it regards
			// as Neutral or Annoyed, and that agent returns the friendship if it likewise regards
			// the Bouncer as Neutral or Annoyed.
			if (!(agent.agentName == "Bouncer"))
			{
				continue;
			}
			for (int j = 0; j < this.agent.gc.agentList.Count; j++)
			{
				Agent agent2 = this.agent.gc.agentList[j];
				if ((agent2.isPlayer > 0 || agent2.employer != null) && agent != agent2 && this.agent != agent2 && (agent.relationships.GetRel(agent2) == "Neutral" || agent.relationships.GetRel(agent2) == "Annoyed"))
				{
					agent.relationships.SetStrikes(agent2, 0);
					agent.relationships.SetRel(agent2, "Friendly");
					if (agent2.relationships.GetRel(agent) == "Neutral" || agent2.relationships.GetRel(agent) == "Annoyed")
					{
						agent2.relationships.SetStrikes(agent, 0);
						agent2.relationships.SetRel(agent, "Friendly");
					}
				}
			}
		}
	}

	/// <summary>
	/// Coroutine for growing to triple size. It first drops any hoisted object: the server destroys
	/// it, a client asks the server by command. It then re-equips the last weapon, ends hiding and,
	/// for MechFilled, presses the special ability. Then it scales the sprite from its current size
	/// to 3 over 0.3 seconds.
	/// </summary>
	public IEnumerator BecomeGiant()
	{
		if (agent.hoistingObject != null)
		{
			agent.hoistingObject.tr.position = agent.tr.position;
			if (gc.serverPlayer)
			{
				agent.hoistingObject.DestroyMe();
			}
			else
			{
				agent.objectMult.CallCmdDestroyHoistingObject(agent.hoistingObject.objectNetID);
			}
			agent.hoistingObject = null;
			agent.isHoisting = false;
			agent.inventory.EquipWeapon(agent.inventory.lastEquippedWeapon);
		}
		if (agent.oma.hidden)
		{
			BecomeNotHidden();
		}
		if (agent.agentName == "MechFilled")
		{
			PressedSpecialAbility();
		}
		agent.shrunk = false;
		agent.wallDestroyDetector.EnableIfPossible();
		gc.audioHandler.Play(agent, "AgentGiant");
		float growthMax = 3f;
		Transform spriteTr = agent.agentSpriteTransform;
		Vector3 localPosition = agent.depthMask.transform.localPosition;
		// Moves the depth mask down to fit the larger sprite. BecomeNormal restores -0.82 only
		// when shrinking back from above scale 1.
		agent.depthMask.transform.localPosition = new Vector3(localPosition.x, -1.44f, localPosition.z);
		// The sprite, arm, weapon and melee-hitbox layer changes are skipped while underwater.
		if (!agent.underWater)
		{
			foreach (tk2dSprite agentSprite in agent.objectSprite.agentHitbox.agentSpriteList)
			{
				agentSprite.gameObject.layer = 5;
			}
			agent.melee.arm1Sprite.gameObject.layer = 5;
			agent.melee.arm2Sprite.gameObject.layer = 5;
			agent.melee.meleeSprite.gameObject.layer = 5;
			agent.gun.arm1Sprite.gameObject.layer = 5;
			agent.gun.arm2Sprite.gameObject.layer = 5;
			agent.gun.gunSprite.gameObject.layer = 5;
			agent.melee.meleeHitbox.gameObject.layer = 23;
		}
		Vector3 originalSize = spriteTr.localScale;
		Vector3 newSize = new Vector3(growthMax, growthMax, 1f);
		float elapsedTime = 0f;
		float totalTime = 0.3f;
		// A do-while, so at least one frame runs. Lerp uses elapsedTime/totalTime, and elapsedTime
		// does not advance while timeScale is 0, so a paused game freezes the growth.
		do
		{
			spriteTr.localScale = Vector3.Lerp(originalSize, newSize, elapsedTime / totalTime);
			if (Time.timeScale != 0f)
			{
				elapsedTime += Time.deltaTime;
			}
			// The collider grows with the scale: radius = 0.24 + |1 - scale.x| * 0.12. At scale 2
			// that gives 0.36, and at scale 3 it gives 0.48, the final value set below.
			agent.agentCollider.radius = 0.24f + Mathf.Abs(1f - spriteTr.localScale.x) * 0.12f;
			yield return null;
		}
		while (elapsedTime < totalTime && hasStatusEffect("Giant"));
		// The final scale and radii are snapped in only if Giant is still active. If it ended
		// mid-growth, the partial scale is left for the next size coroutine to work from.
		if (hasStatusEffect("Giant"))
		{
			spriteTr.localScale = new Vector3(growthMax, growthMax, spriteTr.localScale.z);
			agent.agentCollider.radius = 0.48f;
			agent.wallDestroyDetector.circleCollider.radius = 0.64f;
			agent.wallDestroyDetector.EnableIfPossible();
		}
	}

	/// <summary>
	/// Applies only the giant depth-mask, layer and wall-detector setup, with no scaling animation,
	/// hoist handling, sound or collider resize.
	/// </summary>
	public void BecomeGiantLight()
	{
		agent.wallDestroyDetector.EnableIfPossible();
		Vector3 localPosition = agent.depthMask.transform.localPosition;
		agent.depthMask.transform.localPosition = new Vector3(localPosition.x, -1.44f, localPosition.z);
		if (!agent.underWater)
		{
			foreach (tk2dSprite agentSprite in agent.objectSprite.agentHitbox.agentSpriteList)
			{
				agentSprite.gameObject.layer = 5;
			}
			agent.melee.arm1Sprite.gameObject.layer = 5;
			agent.melee.arm2Sprite.gameObject.layer = 5;
			agent.melee.meleeSprite.gameObject.layer = 5;
			agent.gun.arm1Sprite.gameObject.layer = 5;
			agent.gun.arm2Sprite.gameObject.layer = 5;
			agent.gun.gunSprite.gameObject.layer = 5;
			agent.melee.meleeHitbox.gameObject.layer = 23;
		}
	}

	/// <summary>
	/// Coroutine for shrinking to one third size over 0.3 seconds. It handles hoisting, hiding and
	/// mechs like BecomeGiant, but changes no colliders, layers or depth mask, and sets shrunk
	/// before the animation starts.
	/// </summary>
	public IEnumerator BecomeShrunk()
	{
		if (agent.hoistingObject != null)
		{
			agent.hoistingObject.tr.position = agent.tr.position;
			if (gc.serverPlayer)
			{
				agent.hoistingObject.DestroyMe();
			}
			else
			{
				agent.objectMult.CallCmdDestroyHoistingObject(agent.hoistingObject.objectNetID);
			}
			agent.hoistingObject = null;
			agent.isHoisting = false;
			agent.inventory.EquipWeapon(agent.inventory.lastEquippedWeapon);
		}
		if (agent.oma.hidden)
		{
			BecomeNotHidden();
		}
		if (agent.agentName == "MechFilled")
		{
			PressedSpecialAbility();
		}
		gc.audioHandler.Play(agent, "AgentShrink");
		agent.shrunk = true;
		float growthMax = 0.333333f;
		Transform spriteTr = agent.agentSpriteTransform;
		Vector3 originalSize = spriteTr.localScale;
		Vector3 newSize = new Vector3(growthMax, growthMax, 1f);
		float elapsedTime = 0f;
		float totalTime = 0.3f;
		do
		{
			spriteTr.localScale = Vector3.Lerp(originalSize, newSize, elapsedTime / totalTime);
			if (Time.timeScale != 0f)
			{
				elapsedTime += Time.deltaTime;
			}
			yield return null;
		}
		while (elapsedTime < totalTime && hasStatusEffect("Shrunk"));
		// The exact one-third scale is snapped in only if Shrunk is still active when the loop
		// ends.
		if (hasStatusEffect("Shrunk"))
		{
			spriteTr.localScale = new Vector3(growthMax, growthMax, spriteTr.localScale.z);
		}
	}

	/// <summary>
	/// Coroutine for returning to normal size: scale 1, or 0.666666 for Diminutive. A current scale
	/// above 1 takes the branch that undoes Giant and aborts if Giant comes back. Any other scale
	/// takes the branch that undoes Shrunk and aborts if Shrunk comes back.
	/// </summary>
	public IEnumerator BecomeNormal()
	{
		agent.shrunk = false;
		float growthMax = 1f;
		Transform spriteTr = agent.agentSpriteTransform;
		Vector3 originalSize = spriteTr.localScale;
		Vector3 newSize = Vector3.one;
		float elapsedTime = 0f;
		float totalTime = 0.3f;
		float radiusSize = 0.24f;
		float circleColliderRadiusSize = 0.96f;
		if (agent.oma.hidden)
		{
			BecomeNotHidden();
		}
		if (hasTrait("Diminutive"))
		{
			growthMax = 0.666666f;
			newSize = new Vector3(0.666666f, 0.666666f, 1f);
		}
		if (spriteTr.localScale.x > 1f)
		{
			do
			{
				spriteTr.localScale = Vector3.Lerp(originalSize, newSize, elapsedTime / totalTime);
				if (Time.timeScale != 0f)
				{
					elapsedTime += Time.deltaTime;
				}
				if (spriteTr.localScale.x > 1f)
				{
					// Above scale 1 the radius grows with distance from 1, and below 1 it shrinks.
					// For example, scale 0.5 gives 0.24 - 0.06 = 0.18.
					agent.agentCollider.radius = radiusSize + Mathf.Abs(1f - spriteTr.localScale.x) * 0.12f;
				}
				else
				{
					agent.agentCollider.radius = radiusSize - Mathf.Abs(1f - spriteTr.localScale.x) * 0.12f;
				}
				yield return null;
			}
			while (elapsedTime < totalTime && !hasStatusEffect("Giant"));
			if (!hasStatusEffect("Giant"))
			{
				spriteTr.localScale = new Vector3(growthMax, growthMax, spriteTr.localScale.z);
				// The final collider radius is 0.24 even when the target scale is the Diminutive
				// 0.666666. The wall detector returns to 0.96, or to 0.24 while the agent is
				// charging forward.
				agent.agentCollider.radius = radiusSize;
				agent.wallDestroyDetector.circleCollider.radius = circleColliderRadiusSize;
				if (agent.chargingForward)
				{
					agent.wallDestroyDetector.circleCollider.radius = radiusSize;
				}
				Vector3 localPosition = agent.depthMask.transform.localPosition;
				agent.depthMask.transform.localPosition = new Vector3(localPosition.x, -0.82f, localPosition.z);
			}
		}
		else
		{
			do
			{
				spriteTr.localScale = Vector3.Lerp(originalSize, newSize, elapsedTime / totalTime);
				if (Time.timeScale != 0f)
				{
					elapsedTime += Time.deltaTime;
				}
				if (spriteTr.localScale.x > 1f)
				{
					agent.agentCollider.radius = radiusSize + Mathf.Abs(1f - spriteTr.localScale.x) * 0.12f;
				}
				else
				{
					agent.agentCollider.radius = radiusSize - Mathf.Abs(1f - spriteTr.localScale.x) * 0.12f;
				}
				yield return null;
			}
			while (elapsedTime < totalTime && !hasStatusEffect("Shrunk"));
			if (!hasStatusEffect("Shrunk"))
			{
				spriteTr.localScale = new Vector3(growthMax, growthMax, spriteTr.localScale.z);
				agent.agentCollider.radius = radiusSize;
				agent.wallDestroyDetector.circleCollider.radius = circleColliderRadiusSize;
				if (agent.chargingForward)
				{
					agent.wallDestroyDetector.circleCollider.radius = radiusSize;
				}
			}
		}
		// Runs after either branch, even one cut short. It restores layer 25 on the sprites, arms
		// and weapons, turns the wall destroy detector off and starts its revert coroutine.
		foreach (tk2dSprite agentSprite in agent.objectSprite.agentHitbox.agentSpriteList)
		{
			agentSprite.gameObject.layer = 25;
		}
		agent.melee.arm1Sprite.gameObject.layer = 25;
		agent.melee.arm2Sprite.gameObject.layer = 25;
		agent.melee.meleeSprite.gameObject.layer = 25;
		agent.gun.arm1Sprite.gameObject.layer = 25;
		agent.gun.arm2Sprite.gameObject.layer = 25;
		agent.gun.gunSprite.gameObject.layer = 25;
		agent.melee.meleeHitbox.gameObject.layer = 23;
		agent.wallDestroyDetector.DisableIfPossible();
		StartCoroutine(agent.wallDestroyDetector.RevertWallDestroyDetector());
	}

	/// <summary>
	/// Does nothing if the agent is already boxed. Otherwise it shows the box sprite, 1.5x for
	/// Diminutive, and hides any visible gun. Each other active AI agent with line of sight that is
	/// Hateful, or Annoyed while following, is marked as having seen the agent get under the box.
	/// </summary>
	public void EnterBox()
	{
		if (!agent.underBox)
		{
			agent.objectMult.EnterBox();
			agent.underBox = true;
			agent.agentHitboxScript.attachmentImage.gameObject.SetActive(true);
			agent.agentHitboxScript.attachmentImage.SetSprite(agent.agentHitboxScript.attachmentImage.GetSpriteIdByName("CardboardBox"));
			agent.agentHitboxScript.attachmentImage.transform.localPosition = new Vector3(0f, -0.08f, 0f);
			if (hasTrait("Diminutive"))
			{
				agent.agentHitboxScript.attachmentImage.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
			}
			else
			{
				agent.agentHitboxScript.attachmentImage.transform.localScale = Vector3.one;
			}
			if (agent.gun.visibleGun != null)
			{
				agent.gun.HideGun();
			}
			for (int i = 0; i < gc.activeBrainAgentList.Count; i++)
			{
				Agent agent = gc.activeBrainAgentList[i];
				if (!(agent == this.agent))
				{
					Relationship relationship = agent.relationships.GetRelationship(this.agent);
					if (relationship.HasLOS() && (relationship.relType == "Hateful" || (relationship.relType == "Annoyed" && agent.mostRecentGoal == "Follow")))
					{
						relationship.sawUnderBox = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Also runs during a temporary exit (justTempExitedBox), so a real exit in that window still
	/// sends the exit, hides the box and starts the justExitedBox window. With destroyBox set, one
	/// CardboardBox is subtracted from the inventory.
	/// </summary>
	public void ExitBox(bool destroyBox)
	{
		if (agent.oma.hidden)
		{
			BecomeNotHidden();
		}
		if (agent.underBox || justTempExitedBox)
		{
			agent.objectMult.ExitBox();
			agent.underBox = false;
			agent.agentHitboxScript.attachmentImage.gameObject.SetActive(false);
			if (destroyBox)
			{
				agent.inventory.SubtractFromItemCount(agent.inventory.FindItem("CardboardBox"));
			}
			StartCoroutine(ExitBox2());
		}
	}

	/// <summary>
	/// Removes InvisibleLimited only while the agent is invisible.
	/// </summary>
	public void RemoveInvisibleLimited()
	{
		if (agent.invisible)
		{
			RemoveStatusEffect("InvisibleLimited");
		}
	}

	/// <summary>
	/// Holds justExitedBox true for 0.1 seconds. TempExitBox2 reads it to avoid putting the agent
	/// back under a box that has been properly left.
	/// </summary>
	private IEnumerator ExitBox2()
	{
		justExitedBox = true;
		yield return new WaitForSeconds(0.1f);
		justExitedBox = false;
	}

	/// <summary>
	/// Starts a temporary exit only if the agent is currently boxed.
	/// </summary>
	public void TempExitBox()
	{
		if (agent.underBox)
		{
			StartCoroutine(TempExitBox2());
		}
	}

	/// <summary>
	/// Clears underBox for 0.1 seconds and restores it only if justExitedBox is false when the wait
	/// ends.
	/// </summary>
	private IEnumerator TempExitBox2()
	{
		agent.underBox = false;
		justTempExitedBox = true;
		yield return new WaitForSeconds(0.1f);
		if (!justExitedBox)
		{
			agent.underBox = true;
		}
		justTempExitedBox = false;
	}

	/// <summary>
	/// Rechargeable traits get ChargeLevel4 whether or not the agent is electronic. Only electronic
	/// agents heal: 40 with MoreHealthFromPowerSap or a RobotPlayer with its super special ability,
	/// otherwise 25.
	/// </summary>
	public void RechargeRechargeable()
	{
		if (agent.statusEffects.hasTrait("Rechargeable") || agent.statusEffects.hasTrait("Rechargeable2"))
		{
			agent.statusEffects.AddStatusEffect("ChargeLevel4", true);
		}
		if (!agent.electronic)
		{
			return;
		}
		if (agent.statusEffects.hasTrait("MoreHealthFromPowerSap") || (agent.agentName == "RobotPlayer" && agent.oma.superSpecialAbility))
		{
			agent.statusEffects.ChangeHealth(40f);
		}
		else
		{
			agent.statusEffects.ChangeHealth(25f);
		}
	}

	/// <summary>
	/// Always stops any forward charge first. A local player has all GUI hidden but keeps
	/// openedQuestSheet. The flag is cleared before HideEverything and restored after it, then
	/// gameplay buttons are blocked for player index isPlayer - 1.
	/// </summary>
	public void CantDoAnything(string cantPressButtonsType)
	{
		agent.movement.StopChargingForward();
		if (agent.isPlayer > 0 && agent.localPlayer)
		{
			bool questSheetWasOpen = agent.mainGUI.openedQuestSheet;
			if (questSheetWasOpen)
			{
				agent.mainGUI.openedQuestSheet = false;
			}
			agent.mainGUI.HideEverything();
			if (questSheetWasOpen)
			{
				agent.mainGUI.openedQuestSheet = true;
			}
			agent.worldSpaceGUI.HideEverything();
			agent.mainGUI.invInterface.HideTarget();
			gc.playerControl.SetCantPressGameplayButtons(cantPressButtonsType, 1, agent.isPlayer - 1);
		}
		// A living AI, or a player who is out of control, stops pathing, terminates its top goal
		// and resets slowAIWait. On the server it also strips subgoals, terminates a new top goal
		// if the first one changed, clears all goals and swaps a Sleep indicator for NoAnim.
		if (!agent.dead && (agent.isPlayer == 0 || agent.outOfControl))
		{
			agent.pathing = 0;
			agent.movement.PathStop();
			Goal goal = null;
			if (agent.brain.Goals.Count > 0)
			{
				goal = agent.brain.Goals[0];
				agent.brain.Goals[0].Terminate();
			}
			agent.brainUpdate.slowAIWait = 0;
			if (gc.serverPlayer)
			{
				if (agent.brain.Goals.Count > 0)
				{
					agent.brain.RemoveAllSubgoals(agent.brain.Goals[0]);
				}
				if (agent.brain.Goals.Count > 0 && agent.brain.Goals[0] != goal)
				{
					agent.brain.Goals[0].Terminate();
				}
				agent.brain.Goals.Clear();
				if (agent.stateIndicator != null && agent.stateIndicator.curAnim == "Sleep")
				{
					gc.spawnerMain.SpawnStateIndicator(agent, "NoAnim");
				}
			}
			agent.inCombat = false;
			agent.inFleeCombat = false;
		}
		// A local player gets any item being dragged in the inventory put back, and a visible gun
		// is hidden for every agent.
		if (agent.isPlayer != 0 && agent.localPlayer)
		{
			agent.mainGUI.invInterface.PutDraggedItemBack();
		}
		if (agent.gun.visibleGun != null)
		{
			agent.gun.HideGun();
		}
	}

	/// <summary>
	/// Invisibility is refused by the first blocker found. One kind is an active, living,
	/// non-object agent within LOSRange / hardToSeeFromDistance that has line of sight and is not
	/// Aligned, Loyal, employed by this agent or hidden. For example, LOSRange 10 with
	/// hardToSeeFromDistance 2 blocks within 5 units. The other kind is a functional, undestroyed
	/// security camera with the agent in view.
	/// </summary>
	public void StartInvisibleLimited()
	{
		bool canTurnInvisible = true;
		for (int i = 0; i < gc.activeBrainAgentList.Count; i++)
		{
			Agent agent = gc.activeBrainAgentList[i];
			if (agent == this.agent || agent.dead || agent.objectAgent)
			{
				continue;
			}
			Relationship relationship = agent.relationships.GetRelationship(this.agent);
			if (!(Vector2.Distance(agent.curPosition, this.agent.curPosition) <= agent.LOSRange / this.agent.hardToSeeFromDistance) || relationship.relType == "Aligned" || relationship.relType == "Loyal" || agent.employer == this.agent || agent.oma.hidden || !agent.movement.HasLOSAgent(this.agent))
			{
				continue;
			}
			canTurnInvisible = false;
			Debug.Log("Can't Go Invisible: " + agent + " - " + relationship.HasLOS() + " - " + relationship.relType + " - " + agent.employer + " - " + relationship.checkedLOS + " - " + relationship.hasLOS + " - " + relationship.hasLOS360 + " - " + agent.brain.active);
			// A local player or an AI agent handles the result here. For a remote player the
			// outcome is sent through objectMult by name.
			if (this.agent.localPlayer || this.agent.isPlayer == 0)
			{
				CantGoInvisible();
			}
			else
			{
				this.agent.objectMult.SpecialAbility("CantGoInvisible");
			}
			break;
		}
		if (canTurnInvisible)
		{
			for (int j = 0; j < gc.objectRealList.Count; j++)
			{
				if (!(gc.objectRealList[j].objectName == "SecurityCam"))
				{
					continue;
				}
				SecurityCam securityCam = (SecurityCam)gc.objectRealList[j];
				if (securityCam.agentsInView.Contains(agent) && !securityCam.destroyed && securityCam.functional)
				{
					canTurnInvisible = false;
					Debug.Log("Can't Go Invisible 2: " + securityCam + " - " + securityCam.functional);
					if (this.agent.localPlayer || this.agent.isPlayer == 0)
					{
						CantGoInvisible();
					}
					else
					{
						this.agent.objectMult.SpecialAbility("CantGoInvisible");
					}
					break;
				}
			}
		}
		if (canTurnInvisible)
		{
			if (this.agent.localPlayer || this.agent.isPlayer == 0)
			{
				CanGoInvisible();
			}
			else
			{
				this.agent.objectMult.SpecialAbility("CanGoInvisible");
			}
		}
	}

	/// <summary>
	/// Ignored for remote players. Only a local player hears the failure sound, while both local
	/// players and AI agents say the dialogue line.
	/// </summary>
	public void CantGoInvisible()
	{
		if (!agent.localPlayer && agent.isPlayer != 0)
		{
			return;
		}
		if (agent.localPlayer)
		{
			gc.audioHandler.Play(agent, "CantDo");
		}
		agent.SayDialogue("CantGoInvisible");
	}

	/// <summary>
	/// Only for a local player or an AI agent: it adds InvisibleLimited, sets the equipped
	/// ability's count to 15 and, for a local player, marks the ability slot unusable.
	/// </summary>
	public void CanGoInvisible()
	{
		if (agent.localPlayer || agent.isPlayer == 0)
		{
			AddStatusEffect("InvisibleLimited", true);
			agent.inventory.equippedSpecialAbility.invItemCount = 15;
			if (agent.localPlayer)
			{
				agent.inventory.buffDisplay.specialAbilitySlot.MakeNotUsable();
			}
		}
	}

	/// <summary>
	/// Interrupts the target's current interaction and, when this is the multiplayer server, relays
	/// the start. Both sides are then linked. A local arresting player sees the target's name and
	/// runs a 2-second Arresting operation on the target. In multiplayer the interaction box is
	/// enlarged to 1.7.
	/// </summary>
	public void StartArrest(Agent chosenAgent)
	{
		chosenAgent.StopInteraction(interruptTalking: true);
		if (gc.multiplayerMode && gc.serverPlayer)
		{
			agent.objectMult.SpecialAbility("StartArrest", chosenAgent);
		}
		chosenAgent.interactingAgent = agent;
		chosenAgent.someoneInteracting = true;
		agent.interactionHelper.interactionObject = chosenAgent.go;
		if (agent.localPlayer)
		{
			agent.worldSpaceGUI.ShowObjectNameDisplay();
			agent.worldSpaceGUI.objectNameDisplayText.text = chosenAgent.agentRealName;
			agent.StartCoroutine(chosenAgent.Operating(agent, null, 2f, playSound: true, "Arresting"));
		}
		if (gc.multiplayerMode)
		{
			agent.interactionHelper.boxCollider2D.size = new Vector2(1.7f, 1.7f);
		}
		chosenAgent.SetGettingArrestedByAgent(agent);
		// The target turns Hateful with hate 15 unless the arrester is invisible.
		if (!agent.invisible)
		{
			chosenAgent.relationships.SetRel(agent, "Hateful");
			chosenAgent.relationships.SetRelHate(agent, 15);
		}
		agent.SetArrestingAgent(chosenAgent);
		agent.pathing = 0;
		agent.movement.PathStop();
		chosenAgent.pathing = 0;
		chosenAgent.movement.PathStop();
		// The target is frozen and woken: velocity zeroed, seated direction cleared, sleep
		// disabled, animation refreshed.
		chosenAgent.rb.velocity = Vector2.zero;
		chosenAgent.agentHitboxScript.MustRefresh();
		chosenAgent.sleeping = false;
		chosenAgent.oma.sittingDir = 0;
		chosenAgent.cantSleep = true;
		chosenAgent.agentHitboxScript.UpdateAnim();
	}

	/// <summary>
	/// Loops every 0.1 seconds until arrestingAgent becomes null, re-applying hate 15 each tick
	/// unless this agent is invisible. Noise is spawned on the first tick and then every fifth: the
	/// counter goes 5 to 4, then 3, 2, 1, 0, and the tick that sees 0 spawns again, so noise comes
	/// every 0.5 seconds.
	/// </summary>
	public IEnumerator Arrest()
	{
		int myTime = 0;
		while (true)
		{
			if (myTime == 0 && agent.arrestingAgent != null)
			{
				gc.spawnerMain.SpawnNoise(agent.tr.position, 1f, agent.arrestingAgent, "Normal", agent.arrestingAgent);
				myTime = 5;
			}
			myTime--;
			if (agent.arrestingAgent == null)
			{
				break;
			}
			if (!agent.invisible)
			{
				agent.arrestingAgent.relationships.SetRel(agent, "Hateful");
				agent.arrestingAgent.relationships.SetRelHate(agent, 15);
			}
			yield return new WaitForSeconds(0.1f);
		}
	}
}
