/*
 * Removes a named trait from an agent's trait list and then undoes what that trait changed. The
 * first pass scans TraitList and drops the first entry whose name matches. For the local player it
 * also refreshes the trait display and, unless onlyLocal is set, passes the removal on through
 * objectMult.RemoveTrait. Only when an entry was actually removed does the switch run. Each case
 * reverses the trait's flags, stat modifiers, relationships, visuals or linked status effects, and
 * several cases run only on the server or on the machine that owns the agent.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class StatusEffects : MonoBehaviour
{
	/// <summary>
	/// traitName selects both the list entry and the switch case. onlyLocal stops the removal from
	/// being forwarded to objectMult. It only matters for a local player, because other agents
	/// never reach that call.
	/// </summary>
	public void RemoveTrait(string traitName, bool onlyLocal)
	{
		// Records whether a matching trait was found and removed. When it stays false, the switch
		// below is skipped, so removing a trait the agent lacks changes nothing.
		bool flag = false;
		if (this.TraitList == null)
		{
			flag = false;
		}
		else
		{
			// Only the first match is removed. A duplicate entry with the same name stays in the
			// list, and its effects are not undone a second time.
			foreach (Trait trait in this.TraitList)
			{
				if (trait.traitName == traitName)
				{
					flag = true;
					// Every path after this Remove leaves the loop with break, so the enumerator
					// never advances over the changed list. Letting the loop continue here would
					// make List<T> throw InvalidOperationException.
					this.TraitList.Remove(trait);
					// NPCs (isPlayer <= 0) and players controlled on another machine stop here.
					// Their display is not touched and nothing is forwarded.
					if (this.agent.isPlayer <= 0 || !this.agent.localPlayer)
					{
						break;
					}
					this.myTraitDisplay.RemoveDisplayPiece(null, trait);
					this.myTraitDisplay.RefreshStatusEffectText();
					if (onlyLocal)
					{
						break;
					}
					// Reached only by a local player when onlyLocal is false. The display has
					// already been updated before this call.
					this.agent.objectMult.RemoveTrait(traitName);
					break;
				}
			}
		}
		// A null name is also rejected here, even though the loop above could not have matched it
		// against a non-null traitName.
		if (!flag || traitName == null)
		{
			return;
		}
		// Names with no case just fall out of the switch, so traits with no side effects need no
		// entry.
		switch (traitName)
		{
		case "AboveTheLaw":
			this.agent.aboveTheLaw = false;
			return;
		case "AlwaysCrit":
			// Undoes the crit bonus by subtracting it again. For example, a critChance of 105
			// becomes 5, so any other additions to critChance are kept.
			this.agent.critChance -= 100;
			return;
		case "BadHearing":
			// Writes a fixed value rather than one saved before the trait was added. Any other
			// change to hearingRange made in the meantime is overwritten, and BadVision does the
			// same with LOSRange.
			this.agent.hearingRange = 100f;
			return;
		case "BadVision":
			this.agent.LOSRange = 13.44f;
			return;
		case "Confused":
			this.agent.confused = false;
			return;
		case "Dizzy":
		case "DizzyB":
			this.agent.dizzy = false;
			// The player index passed on is isPlayer - 1, so player 1 maps to index 0. This
			// matches the calls in the Electrocuted, Enraged and Frozen cases.
			if (this.agent.isPlayer > 0 && this.agent.localPlayer)
			{
				this.gc.playerControl.SetCantPressGameplayButtons(traitName, 0, this.agent.isPlayer - 1);
			}
			this.gc.spawnerMain.SpawnStateIndicator(this.agent, "");
			this.gc.tileInfo.DirtyWalls();
			this.agent.SetRunBackToPosition(true);
			// An agent that was possessed may strike back at its former possessor, but only if it
			// can see that agent. The reference is cleared either way, so the retaliation happens
			// at most once.
			if (this.agent.formerPossessor != null)
			{
				if (this.agent.movement.HasLOSObject360(this.agent.formerPossessor))
				{
					this.agent.SetJustHitByAgent(this.agent.formerPossessor);
					this.agent.attackCooldown = 2f;
				}
				this.agent.formerPossessor = null;
			}
			// A client clears its own out-of-control flag for its local agent.
			if (!this.gc.serverPlayer && this.agent.localPlayer)
			{
				this.agent.clientOutOfControl = false;
			}
			return;
		case "Electrocuted":
			this.agent.electrocuted = false;
			// The particle object may never have been created, so Stop is called only when it
			// exists.
			if (this.electrocutionParticles != null)
			{
				this.electrocutionParticles.GetComponent<ParticleSystem>().Stop();
			}
			this.gc.spawnerMain.SpawnStateIndicator(this.agent, "");
			if (this.agent.isPlayer > 0 && this.agent.localPlayer)
			{
				this.gc.playerControl.SetCantPressGameplayButtons("Electrocuted", 0, this.agent.isPlayer - 1);
			}
			this.gc.tileInfo.DirtyWalls();
			this.agent.SetRunBackToPosition(true);
			// Same retaliation rule as Dizzy, but aimed at the last agent that hit this one. A 2
			// second attack cooldown is set first.
			if (this.agent.lastHitByAgent != null && this.agent.movement.HasLOSObject360(this.agent.lastHitByAgent))
			{
				this.agent.SetJustHitByAgent(this.agent.lastHitByAgent);
				this.agent.attackCooldown = 2f;
			}
			// Forces the hitbox to redraw now that the electrocuted flag is off.
			this.agent.agentHitboxScript.MustRefresh();
			this.agent.agentHitboxScript.UpdateAnim();
			return;
		case "Enraged":
			this.agent.enraged = false;
			// A formerly enraged player agent has its AI state rebuilt. Pathing stops, the brain
			// is switched off, and the slow-AI wait is zeroed. On the server the goal list is
			// emptied, then a fresh InitialGoal is appended and combat flags are cleared.
			if (this.agent.isPlayer > 0)
			{
				this.agent.outOfControl = false;
				if (!this.gc.serverPlayer && this.agent.localPlayer)
				{
					this.agent.clientOutOfControl = false;
				}
				if (this.agent.localPlayer)
				{
					this.gc.playerControl.SetCantPressGameplayButtons("Enraged", 0, this.agent.isPlayer - 1);
				}
				this.agent.pathing = 0;
				this.agent.movement.PathStop();
				this.agent.SetBrainActive(false);
				this.agent.brainUpdate.slowAIWait = 0;
				if (this.gc.serverPlayer)
				{
					// Subgoals of the first goal are removed before that goal is terminated, and
					// the list is cleared only after both steps. Each Count check guards an empty
					// goal list.
					if (this.agent.brain.Goals.Count > 0)
					{
						this.agent.brain.RemoveAllSubgoals(this.agent.brain.Goals[0]);
					}
					if (this.agent.brain.Goals.Count > 0)
					{
						this.agent.brain.Goals[0].Terminate();
					}
					this.agent.brain.Goals.Clear();
				}
				this.agent.mostRecentGoal = "";
				this.agent.mostRecentGoalCode = goalType.None;
				this.agent.mostRecentGoalByte = 0;
				Goal goal = new Goal();
				goal.goalName = "InitialGoal";
				goal.goalCode = goalType.InitialGoal;
				goal.brain = this.agent.brain;
				this.agent.brain.Goals.Add(goal);
				this.agent.inCombat = false;
				this.agent.inFleeCombat = false;
			}
			// A lunge or charge still being charged when the rage ends is released, and its timer
			// is reset to 0.
			if (this.agent.objectMult.chargingSpecialLunge || this.agent.objectMult.chargingSpecialCharge)
			{
				this.ReleasedSpecialAbility();
				this.agent.combat.specialAttackTime = 0f;
			}
			// Restores relationships to the values saved when the rage began, in both directions.
			// This happens only for agents whose own relationship to this one is marked
			// canBeSetBack. Others keep whatever the rage left.
			for (int i = 0; i < this.gc.agentList.Count; i++)
			{
				Agent otherAgent = this.gc.agentList[i];
				if (otherAgent != this.agent)
				{
					Relationship myRelationship = this.agent.relationships.GetRelationship(otherAgent);
					Relationship theirRelationship = otherAgent.relationships.GetRelationship(this.agent);
					if (theirRelationship.canBeSetBack)
					{
						// relHateBeforeRage is cast to int before it is passed to SetRelHate.
						this.agent.relationships.SetRel(otherAgent, myRelationship.relBeforeRage);
						this.agent.relationships.SetRelHate(otherAgent, (int)myRelationship.relHateBeforeRage);
						otherAgent.relationships.SetRel(this.agent, theirRelationship.relBeforeRageOtherAgent);
					}
				}
			}
			if (this.agent.isPlayer != 0 && this.agent.localPlayer)
			{
				// Marks the inventory slots for a redraw on the local player's interface.
				this.agent.mainGUI.invInterface.slotsDirty = true;
			}
			return;
		case "Fast":
		case "Slow":
			// Speed is recomputed from the traits that remain, and the current physics type is
			// applied again so the new speed takes effect.
			this.agent.FindSpeed();
			this.agent.movement.SetPhysics(this.agent.movement.curPhysicsType);
			return;
		case "FeelingLucky":
			this.agent.feelingLucky = false;
			return;
		case "FeelingUnlucky":
			this.agent.feelingUnlucky = false;
			return;
		case "Frozen":
			// A dead agent keeps its frozen flag on the agent itself. The sprite is unfrozen and
			// recoloured regardless.
			if (!this.agent.dead)
			{
				this.agent.frozen = false;
			}
			if (this.agent.isPlayer > 0 && this.agent.localPlayer)
			{
				this.gc.playerControl.SetCantPressGameplayButtons("Frozen", 0, this.agent.isPlayer - 1);
			}
			this.agent.objectSprite.frozen = false;
			this.agent.objectSprite.agentColorDirty = true;
			this.agent.objectSprite.SetRenderer("Off");
			this.gc.tileInfo.DirtyWalls();
			return;
		case "Giant":
			// Size is restored over time by the BecomeNormal coroutine, not in this call. Shrunk
			// uses the same coroutine.
			base.StartCoroutine(this.BecomeNormal());
			return;
		case "IncreasedCritChance":
			// These amounts mirror the bonuses being taken away: 5 here and 10 for
			// IncreasedCritChance2.
			this.agent.critChance -= 5;
			return;
		case "IncreasedCritChance2":
			this.agent.critChance -= 10;
			return;
		case "IncreaseAllStats":
			// Increase traits are undone by lowering each stat modifier one step, and Decrease
			// traits by raising it one step. For example, a strengthStatMod of 2 is set back to 1.
			this.agent.SetStrength(this.agent.strengthStatMod - 1);
			this.agent.SetEndurance(this.agent.enduranceStatMod - 1);
			this.agent.SetAccuracy(this.agent.accuracyStatMod - 1);
			this.agent.SetSpeed(this.agent.speedStatMod - 1);
			return;
		case "DecreaseAllStats":
			this.agent.SetStrength(this.agent.strengthStatMod + 1);
			this.agent.SetEndurance(this.agent.enduranceStatMod + 1);
			this.agent.SetAccuracy(this.agent.accuracyStatMod + 1);
			this.agent.SetSpeed(this.agent.speedStatMod + 1);
			return;
		case "IncreaseStrength":
			this.agent.SetStrength(this.agent.strengthStatMod - 1);
			return;
		case "IncreaseEndurance":
			this.agent.SetEndurance(this.agent.enduranceStatMod - 1);
			return;
		case "IncreaseAccuracy":
			this.agent.SetAccuracy(this.agent.accuracyStatMod - 1);
			return;
		case "IncreaseSpeed":
			this.agent.SetSpeed(this.agent.speedStatMod - 1);
			return;
		case "DecreaseStrength":
			this.agent.SetStrength(this.agent.strengthStatMod + 1);
			return;
		case "DecreaseEndurance":
			this.agent.SetEndurance(this.agent.enduranceStatMod + 1);
			return;
		case "DecreaseAccuracy":
			this.agent.SetAccuracy(this.agent.accuracyStatMod + 1);
			return;
		case "DecreaseSpeed":
			this.agent.SetSpeed(this.agent.speedStatMod + 1);
			return;
		case "OweCops2":
			// Enforcers that became hostile with a hate of 5 or less return to Neutral with hate
			// 0. A hate of 6 or more keeps them hostile.
			for (int i = 0; i < this.gc.agentList.Count; i++)
			{
				Agent otherAgent = this.gc.agentList[i];
				if (otherAgent.enforcer && otherAgent != this.agent && otherAgent.relationships.GetRelCode(this.agent) == relStatus.Hostile && otherAgent.relationships.GetRelationship(this.agent).relHate <= 5f)
				{
					otherAgent.relationships.SetRelHate(this.agent, 0);
					otherAgent.relationships.SetRel(this.agent, "Neutral");
				}
			}
			return;
		case "Diminutive":
			// Scale is set straight back to one, not to a value saved earlier.
			this.agent.agentSpriteTransform.localScale = Vector3.one;
			this.agent.oma.diminutive = false;
			this.agent.diminutive = false;
			return;
		case "Invisible":
			// A hidden agent is left completely as it is, so none of the visibility below is
			// restored while oma.hidden is set.
			if (this.agent.oma.hidden)
			{
				return;
			}
			this.agent.objectSprite.SetRenderer("Off");
			// Spooked dangers tied to this agent have their timer cut to 0.01.
			foreach (Danger danger in this.gc.dangerList)
			{
				if (danger.playfieldObject == this.agent && danger.dangerSize == "Spooked")
				{
					danger.timer = 0.01f;
				}
			}
			this.agent.SetInvisible(false);
			// Shadows, lights, markers and state indicators are restored only when
			// rogueVisionInvisible is false. The wall refresh at the end runs in both cases.
			if (!this.agent.rogueVisionInvisible)
			{
				// An NPC gets its shadow and light back only if RogueVisionCheck passes, and never
				// the shadow while underwater. Its quest markers are shown again. A player instead
				// gets its shadow sprite reset.
				if (this.agent.isPlayer == 0)
				{
					if (this.agent.RogueVisionCheck())
					{
						if (!this.agent.underWater)
						{
							this.agent.agentHitboxScript.shadowGO.SetActive(true);
						}
						if (this.agent.lightReal != null)
						{
							this.agent.lightReal.gameObject.SetActive(true);
						}
					}
					if (this.agent.questObjectMarker != null)
					{
						this.agent.questObjectMarker.mySprite.gameObject.SetActive(true);
						if (this.agent.questObjectMarker.questMarkerText != null)
						{
							this.agent.questObjectMarker.questMarkerText.myText.gameObject.SetActive(true);
						}
					}
					if (this.agent.nonQuestObjectMarker != null)
					{
						this.agent.nonQuestObjectMarker.mySprite.gameObject.SetActive(true);
						if (this.agent.nonQuestObjectMarker.questMarkerText != null)
						{
							this.agent.nonQuestObjectMarker.questMarkerText.myText.gameObject.SetActive(true);
						}
					}
				}
				else
				{
					this.agent.agentHitboxScript.shadow.SetSprite(this.agent.agentHitboxScript.shadow.GetSpriteIdByName("Shadow14"));
				}
				this.agent.objectSprite.RefreshRenderer();
				// The indicator of a still-active effect is spawned again. Only one is shown,
				// checked in this order: Dizzy, then DizzyB, then Electrocuted.
				if (this.hasStatusEffect("Dizzy"))
				{
					this.gc.spawnerMain.SpawnStateIndicator(this.agent, "DizzyStarsHigh");
				}
				else if (this.hasStatusEffect("DizzyB"))
				{
					this.gc.spawnerMain.SpawnStateIndicator(this.agent, "DizzyBStarsHigh");
				}
				else if (this.hasStatusEffect("Electrocuted"))
				{
					this.gc.spawnerMain.SpawnStateIndicator(this.agent, "Electrocuted");
				}
			}
			this.gc.tileInfo.DirtyWalls();
			return;
		// Same restore as Invisible, except there is no rogueVisionInvisible check and no state
		// indicator is spawned again.
		case "InvisibleLimited":
			if (this.agent.oma.hidden)
			{
				return;
			}
			this.agent.objectSprite.SetRenderer("Off");
			foreach (Danger danger in this.gc.dangerList)
			{
				if (danger.playfieldObject == this.agent && danger.dangerSize == "Spooked")
				{
					danger.timer = 0.01f;
				}
			}
			this.agent.SetInvisible(false);
			if (this.agent.isPlayer == 0)
			{
				if (this.agent.RogueVisionCheck())
				{
					if (!this.agent.underWater)
					{
						this.agent.agentHitboxScript.shadowGO.SetActive(true);
					}
					if (this.agent.lightReal != null)
					{
						this.agent.lightReal.gameObject.SetActive(true);
					}
				}
				if (this.agent.questObjectMarker != null)
				{
					this.agent.questObjectMarker.mySprite.gameObject.SetActive(true);
					this.agent.questObjectMarker.questMarkerText.myText.gameObject.SetActive(true);
				}
				if (this.agent.nonQuestObjectMarker != null)
				{
					this.agent.nonQuestObjectMarker.mySprite.gameObject.SetActive(true);
					if (this.agent.nonQuestObjectMarker.questMarkerText != null)
					{
						this.agent.nonQuestObjectMarker.questMarkerText.myText.gameObject.SetActive(true);
					}
				}
			}
			else
			{
				this.agent.agentHitboxScript.shadow.SetSprite(this.agent.agentHitboxScript.shadow.GetSpriteIdByName("Shadow14"));
			}
			this.agent.objectSprite.RefreshRenderer();
			this.gc.tileInfo.DirtyWalls();
			return;
		// Unlike the other two invisibility cases, this one plays a sound and a particle effect.
		// It restores shadow, light and markers for players as well as NPCs.
		case "InvisiblePermanent":
			if (this.agent.oma.hidden)
			{
				return;
			}
			this.gc.audioHandler.Play((PlayfieldObject)this.agent, "GoInvisible");
			this.gc.spawnerMain.SpawnParticleEffect("Spawn", this.agent.tr.position, 0f);
			this.agent.objectSprite.SetRenderer("Off");
			foreach (Danger danger in this.gc.dangerList)
			{
				if (danger.playfieldObject == this.agent && danger.dangerSize == "Spooked")
				{
					danger.timer = 0.01f;
				}
			}
			this.agent.SetInvisible(false);
			if (this.agent.RogueVisionCheck())
			{
				if (!this.agent.underWater)
				{
					this.agent.agentHitboxScript.shadowGO.SetActive(true);
				}
				if (this.agent.lightReal != null)
				{
					this.agent.lightReal.gameObject.SetActive(true);
				}
			}
			if (this.agent.questObjectMarker != null)
			{
				this.agent.questObjectMarker.mySprite.gameObject.SetActive(true);
				this.agent.questObjectMarker.questMarkerText.myText.gameObject.SetActive(true);
			}
			if (this.agent.nonQuestObjectMarker != null)
			{
				this.agent.nonQuestObjectMarker.mySprite.gameObject.SetActive(true);
				if (this.agent.nonQuestObjectMarker.questMarkerText != null)
				{
					this.agent.nonQuestObjectMarker.questMarkerText.myText.gameObject.SetActive(true);
				}
			}
			this.agent.objectSprite.RefreshRenderer();
			this.gc.tileInfo.DirtyWalls();
			return;
		case "Unlikeable":
			// Humans that are Annoyed with this agent go back to Neutral with their strikes reset.
			// Agents flagged inhuman or mechEmpty are left alone.
			for (int i = 0; i < this.gc.agentList.Count; i++)
			{
				Agent otherAgent = this.gc.agentList[i];
				if (otherAgent != this.agent && otherAgent.relationships.GetRel(this.agent) == "Annoyed" && !otherAgent.inhuman && !otherAgent.mechEmpty)
				{
					otherAgent.relationships.SetRel(this.agent, "Neutral");
					otherAgent.relationships.SetStrikes(this.agent, 0);
				}
			}
			return;
		case "Loud":
			this.agent.loud = false;
			return;
		case "Naked":
			// Nothing is reset before the level has fully loaded.
			if (!this.gc.loadCompleteReally)
			{
				return;
			}
			for (int i = 0; i < this.gc.agentList.Count; i++)
			{
				Agent otherAgent = this.gc.agentList[i];
				// Shop staff are found by agent name, or by being an owned agent from a Mall
				// chunk. They must also have ownerID > 0 and currently be Annoyed with this agent.
				if ((otherAgent.agentName == "Shopkeeper" || otherAgent.agentName == "Bartender" || otherAgent.agentName == "OfficeDrone" || otherAgent.agentName == "Clerk" || (otherAgent.startingChunkRealDescription == "Mall" && otherAgent.ownerID != 0)) && otherAgent != this.agent && otherAgent.relationships.GetRel(this.agent) == "Annoyed" && otherAgent.ownerID > 0)
				{
					otherAgent.relationships.SetRel(this.agent, "Neutral");
					otherAgent.relationships.SetStrikes(this.agent, 0);
				}
				// The same enforcer rule as OweCops2 runs for every agent in the same pass.
				if (otherAgent.enforcer && otherAgent != this.agent && otherAgent.relationships.GetRelCode(this.agent) == relStatus.Hostile && otherAgent.relationships.GetRelationship(this.agent).relHate <= 5f)
				{
					otherAgent.relationships.SetRelHate(this.agent, 0);
					otherAgent.relationships.SetRel(this.agent, "Neutral");
				}
			}
			return;
		case "Paralyzed":
		case "FastWhenHealthLow":
		case "FastWhenHealthLow2":
			// These traits change speed only, so recomputing it is enough.
			this.agent.FindSpeed();
			return;
		case "Shrunk":
			base.StartCoroutine(this.BecomeNormal());
			// Clears hasFled in addition to starting the size restore.
			this.agent.hasFled = false;
			return;
		case "Suspicious":
			for (int i = 0; i < this.gc.agentList.Count; i++)
			{
				Agent otherAgent = this.gc.agentList[i];
				if ((otherAgent.agentName == "Shopkeeper" || otherAgent.agentName == "Bartender" || otherAgent.agentName == "OfficeDrone" || otherAgent.agentName == "Clerk" || (otherAgent.startingChunkRealDescription == "Mall" && otherAgent.ownerID != 0)) && otherAgent != this.agent && otherAgent.relationships.GetRel(this.agent) == "Annoyed" && otherAgent.ownerID > 0)
				{
					otherAgent.relationships.SetRel(this.agent, "Neutral");
					otherAgent.relationships.SetStrikes(this.agent, 0);
				}
			}
			return;
		case "TheLaw":
			// Cops that are not yet hostile are reset to Neutral with hate 0. Cops already hostile
			// stay hostile.
			this.agent.enforcer = false;
			for (int i = 0; i < this.gc.agentList.Count; i++)
			{
				Agent otherAgent = this.gc.agentList[i];
				if ((otherAgent.agentName == "Cop" || otherAgent.agentName == "Cop2") && otherAgent != this.agent && otherAgent.relationships.GetRelCode(this.agent) != relStatus.Hostile)
				{
					otherAgent.relationships.SetRelHate(this.agent, 0);
					otherAgent.relationships.SetRel(this.agent, "Neutral");
				}
			}
			return;
		case "ScareEnemiesEasier":
			this.agent.scary = false;
			return;
		case "ScareEnemiesEasier2":
			this.agent.scary2 = false;
			return;
		case "HardToSeeFromDistance":
		case "HardToSeeFromDistance2":
			// Guards with their super special ability keep their current hardToSeeFromDistance
			// value.
			if ((this.agent.agentName == "Guard" || this.agent.agentName == "Guard2") && this.agent.oma.superSpecialAbility)
			{
				return;
			}
			this.agent.hardToSeeFromDistance = 1f;
			return;
		case "Addict":
			// The condition means the server handles NPCs and its own local player, and a client
			// handles only its local player. The same test guards Rechargeable, Withdrawal and
			// FeelingGood.
			if ((this.gc.serverPlayer && (this.agent.isPlayer == 0 || this.agent.localPlayer)) || (!this.gc.serverPlayer && this.agent.localPlayer))
			{
				this.RemoveStatusEffect("FeelingGood", false, false);
				this.RemoveStatusEffect("Withdrawal", false, false);
			}
			return;
		case "Rechargeable":
		case "Rechargeable2":
			if ((this.gc.serverPlayer && (this.agent.isPlayer == 0 || this.agent.localPlayer)) || (!this.gc.serverPlayer && this.agent.localPlayer))
			{
				// All four charge levels are removed, whichever of them is actually active.
				this.RemoveStatusEffect("ChargeLevel1", false, false);
				this.RemoveStatusEffect("ChargeLevel2", false, false);
				this.RemoveStatusEffect("ChargeLevel3", false, false);
				this.RemoveStatusEffect("ChargeLevel4", false, false);
			}
			return;
		case "Withdrawal":
			// When Withdrawal ends for an Addict, FeelingGood is added. This is skipped during a
			// bulk removal or after possessing, and speed is recomputed in every case.
			if (!this.removingAllStatusEffects && !this.agent.wasPossessing && this.hasTrait("Addict") && ((this.gc.serverPlayer && (this.agent.isPlayer == 0 || this.agent.localPlayer)) || (!this.gc.serverPlayer && this.agent.localPlayer)))
			{
				this.AddStatusEffect("FeelingGood", true, true);
			}
			this.agent.FindSpeed();
			return;
		case "FeelingGood":
			// Together with Withdrawal this forms a cycle: FeelingGood ending adds Withdrawal, and
			// Withdrawal ending adds FeelingGood. The removingAllStatusEffects flag is what keeps
			// a bulk removal from restarting the cycle.
			if (this.removingAllStatusEffects || (!this.hasTrait("Addict") && !this.agent.wasPossessing))
			{
				return;
			}
			if (!((this.gc.serverPlayer && (this.agent.isPlayer == 0 || this.agent.localPlayer)) || (!this.gc.serverPlayer && this.agent.localPlayer)))
			{
				return;
			}
			// No Withdrawal is started on a HomeBase level.
			if (this.gc.levelType == "HomeBase")
			{
				return;
			}
			if (!this.agent.wasPossessing)
			{
				this.AddStatusEffect("Withdrawal", true, true);
			}
			// The boost effects below are removed only if the agent has its super special ability
			// and is either a Businessman or was possessing. These are the same four effects that
			// Euphoric removes.
			if (!this.agent.oma.superSpecialAbility || (this.agent.agentName != "Businessman" && !this.agent.wasPossessing))
			{
				return;
			}
			this.RemoveStatusEffect("Fast", false);
			this.RemoveStatusEffect("KillerThrower", false);
			this.RemoveStatusEffect("ResistDamageMed", false);
			this.RemoveStatusEffect("Accurate", false);
			return;
		case "WerewolfEffect":
			Debug.Log("Remove WerewolfEffect: " + this.agent.health.ToString());
			// A dead werewolf takes the "Dead" variants of the transform-back path. On the server
			// the transform runs for NPCs or the local player and is then announced. On a client
			// the local player transforms, and the request is sent for any agent.
			if (this.agent.health <= 0f)
			{
				if (this.gc.serverPlayer)
				{
					if (this.agent.isPlayer == 0 || this.agent.localPlayer)
					{
						this.WerewolfTransformBackStart(true);
						this.agent.objectMult.SpecialAbility("WerewolfTransformBackDead", (PlayfieldObject)null);
					}
					return;
				}
				if (this.agent.localPlayer)
				{
					this.WerewolfTransformBackStart(true);
				}
				this.agent.objectMult.SpecialAbility("WerewolfTransformBackStartDead", (PlayfieldObject)null);
				return;
			}
			// For a living agent, the server transforms back directly. A client only sends the
			// start request and does not transform locally.
			if (this.gc.serverPlayer)
			{
				if (this.agent.isPlayer == 0 || this.agent.localPlayer)
				{
					this.WerewolfTransformBackStart(false);
					this.agent.objectMult.SpecialAbility("WerewolfTransformBack", (PlayfieldObject)null);
				}
				return;
			}
			this.agent.objectMult.SpecialAbility("WerewolfTransformBackStart", (PlayfieldObject)null);
			return;
		case "Zombify":
			this.agent.zombified = false;
			return;
		case "EveryoneHatesZombie":
			// These cases only switch off the flag the trait set.
			this.agent.hasDangerMajorMinor = false;
			return;
		case "UpperCrusty":
			this.agent.upperCrusty = false;
			return;
		case "Euphoric":
			this.RemoveStatusEffect("Fast", false);
			this.RemoveStatusEffect("KillerThrower", false);
			this.RemoveStatusEffect("ResistDamageMed", false);
			this.RemoveStatusEffect("Accurate", false);
			return;
		case "FightsFires":
			this.agent.fightsFires = false;
			return;
		case "HatesCrepes":
			for (int i = 0; i < this.gc.agentList.Count; i++)
			{
				Agent otherAgent = this.gc.agentList[i];
				// Same threshold as OweCops2: members of the named group that are hostile with
				// hate 5 or less become Neutral. The next three cases apply the same rule to other
				// agent names.
				if (otherAgent.agentName == "Gangbanger" && otherAgent != this.agent && otherAgent.relationships.GetRelCode(this.agent) == relStatus.Hostile && otherAgent.relationships.GetRelationship(this.agent).relHate <= 5f)
				{
					otherAgent.relationships.SetRelHate(this.agent, 0);
					otherAgent.relationships.SetRel(this.agent, "Neutral");
				}
			}
			return;
		case "HatesBlahds":
			for (int i = 0; i < this.gc.agentList.Count; i++)
			{
				Agent otherAgent = this.gc.agentList[i];
				if (otherAgent.agentName == "GangbangerB" && otherAgent != this.agent && otherAgent.relationships.GetRelCode(this.agent) == relStatus.Hostile && otherAgent.relationships.GetRelationship(this.agent).relHate <= 5f)
				{
					otherAgent.relationships.SetRelHate(this.agent, 0);
					otherAgent.relationships.SetRel(this.agent, "Neutral");
				}
			}
			return;
		case "HatesScientist":
			for (int i = 0; i < this.gc.agentList.Count; i++)
			{
				Agent otherAgent = this.gc.agentList[i];
				if (otherAgent.agentName == "Scientist" && otherAgent != this.agent && otherAgent.relationships.GetRelCode(this.agent) == relStatus.Hostile && otherAgent.relationships.GetRelationship(this.agent).relHate <= 5f)
				{
					otherAgent.relationships.SetRelHate(this.agent, 0);
					otherAgent.relationships.SetRel(this.agent, "Neutral");
				}
			}
			return;
		case "HatesGorilla":
			for (int i = 0; i < this.gc.agentList.Count; i++)
			{
				Agent otherAgent = this.gc.agentList[i];
				if (otherAgent.agentName == "Gorilla" && otherAgent != this.agent && otherAgent.relationships.GetRelCode(this.agent) == relStatus.Hostile && otherAgent.relationships.GetRelationship(this.agent).relHate <= 5f)
				{
					otherAgent.relationships.SetRelHate(this.agent, 0);
					otherAgent.relationships.SetRel(this.agent, "Neutral");
				}
			}
			return;
		case "DontHitOwnKind":
			for (int i = 0; i < this.gc.agentList.Count; i++)
			{
				Agent otherAgent = this.gc.agentList[i];
				bool sameKind = true;
				// For Custom agents, matching agentName is not enough. agentRealName must also
				// match before another agent counts as the same kind.
				if (this.agent.agentName == "Custom" && this.agent.agentRealName != otherAgent.agentRealName)
				{
					sameKind = false;
				}
				// Only friendly agents of the same kind are lowered, and only to Neutral, never
				// further.
				if (sameKind && otherAgent.agentName == this.agent.agentName && otherAgent != this.agent && otherAgent.relationships.GetRelCode(this.agent) == relStatus.Friendly)
				{
					otherAgent.relationships.SetRel(this.agent, "Neutral");
				}
			}
			return;
		case "Electronic":
			// All four flags are cleared together, including inhuman and preventStatusEffects,
			// even if another source had set them.
			this.agent.preventsMindControl = false;
			this.agent.preventStatusEffects = false;
			this.agent.electronic = false;
			this.agent.inhuman = false;
			return;
		case "RollerSkates":
		case "RollerSkates2":
			// Movement and the collider's physics material go back to normal, and every skate
			// sprite is hidden.
			this.agent.movement.SetPhysics("Normal");
			this.agent.GetComponent<CircleCollider2D>().sharedMaterial = this.agent.movement.normalPhysics;
			this.agent.agentHitboxScript.footwear1.gameObject.SetActive(false);
			this.agent.agentHitboxScript.footwear2.gameObject.SetActive(false);
			this.agent.agentHitboxScript.footwear1WB.gameObject.SetActive(false);
			this.agent.agentHitboxScript.footwear2WB.gameObject.SetActive(false);
			this.agent.agentHitboxScript.gotRollerSkating = false;
			return;
		case "DeliverPackage":
			// Every agent's inventory is searched for courier packages, first intact ones and then
			// broken ones, in two separate passes.
			for (int i = 0; i < this.gc.agentList.Count; i++)
			{
				Agent otherAgent = this.gc.agentList[i];
				for (int j = 0; j < otherAgent.inventory.InvItemList.Count; j++)
				{
					InvItem invItem = otherAgent.inventory.InvItemList[j];
					if (invItem.invItemName == "CourierPackage")
					{
						otherAgent.inventory.DestroyItem(invItem);
					}
				}
				for (int j = 0; j < otherAgent.inventory.InvItemList.Count; j++)
				{
					InvItem invItem = otherAgent.inventory.InvItemList[j];
					if (invItem.invItemName == "CourierPackageBroken")
					{
						otherAgent.inventory.DestroyItem(invItem);
					}
				}
			}
			// World items and ATM deliveries are changed only on the server. Clients stop after
			// cleaning inventories.
			if (!this.gc.serverPlayer)
			{
				return;
			}
			for (int i = 0; i < this.gc.itemList.Count; i++)
			{
				Item item = this.gc.itemList[i];
				if (item.itemName == "CourierPackage")
				{
					item.DestroyMe();
				}
			}
			for (int i = 0; i < this.gc.itemList.Count; i++)
			{
				Item item = this.gc.itemList[i];
				if (item.itemName == "CourierPackageBroken")
				{
					item.DestroyMe();
				}
			}
			for (int i = 0; i < this.gc.objectRealList.Count; i++)
			{
				ObjectReal objectReal = this.gc.objectRealList[i];
				if (objectReal.objectName == "ATMMachine")
				{
					objectReal.GetComponent<ATMMachine>().EndDelivery(false);
				}
			}
			return;
		case "OwnersNotHostile":
			this.agent.ownersNotHostile = false;
			return;
		case "BigCollider":
			this.agent.bigCollider = false;
			// Also resets the doorStuck counter to 0.
			this.agent.doorStuck = 0;
			return;
		case "MindControlled":
			// Eye colour is chosen in this order: red for shapeshifters, the custom eye colour for
			// Custom agents, yellow for zombies, and otherwise the eye colour stored in
			// customCharacterData. Mind control is stopped only after the hitbox has been
			// refreshed.
			if (this.agent.oma.secretShapeShifter || this.agent.shapeShifter)
			{
				this.agent.agentHitboxScript.GetColorFromString("Red", "Eyes");
			}
			else if (this.agent.agentName == "Custom")
			{
				this.agent.agentHitboxScript.GetColorFromString(this.agent.customCharacterData.eyesColorName, "Eyes");
			}
			else if (this.agent.zombified)
			{
				this.agent.agentHitboxScript.GetColorFromString("Yellow", "Eyes");
			}
			else
			{
				this.agent.agentHitboxScript.GetColorFromString(this.agent.customCharacterData.eyesColorName, "Eyes");
			}
			this.agent.objectSprite.agentColorDirty = true;
			this.agent.agentHitboxScript.MustRefresh();
			this.agent.agentHitboxScript.UpdateAnim();
			this.agent.relationships.StopMindControl();
			return;
		case "CopsDontCare":
			// Clears aboveTheLaw as well as copsDontCare.
			this.agent.aboveTheLaw = false;
			this.agent.copsDontCare = false;
			return;
		case "MechHateTrait":
			// Only Normal levels are affected.
			if (this.gc.levelType != "Normal")
			{
				return;
			}
			for (int i = 0; i < this.gc.agentList.Count; i++)
			{
				Agent otherAgent = this.gc.agentList[i];
				// The named hostile-group agents drop their mechHate toward this agent. Agents
				// that cannot secretly hate and war-zone agents are skipped.
				if ((otherAgent.agentName == "Gangbanger" || otherAgent.agentName == "GangbangerB" || otherAgent.agentName == "Mafia" || otherAgent.agentName == "DrugDealer" || otherAgent.agentName == "Cannibal" || otherAgent.agentName == "Slavemaster" || otherAgent.agentName == "Thief" || otherAgent.agentName == "Vampire") && !otherAgent.cannotSecretHate && !otherAgent.warZoneAgent)
				{
					otherAgent.relationships.GetRelationship(this.agent).mechHate = false;
				}
			}
			return;
		case "MindControlling":
			// Agents under this one's control are released before the mindControlling flag is
			// cleared.
			this.agent.relationships.StopAgentsUnderMindControl();
			this.agent.mindControlling = false;
			return;
		}
	}
}
