/*
 * Gives the agent that owns this component a named trait and applies the trait's immediate
 * effects. A duplicate check against TraitList runs first. The trait's Trait unlock is then looked
 * up: an upgrade removes the lower trait it upgrades from, a replacement can swap in a different
 * trait name, and a removal-type unlock cancels the call. A Trait record is then built and, unless
 * only refreshing, stored in TraitList, flagged for how it was acquired, and shown to local
 * players. A large switch then changes the owner's fields, its stats, or the relationships other
 * agents in gc.agentList hold toward it.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class StatusEffects : MonoBehaviour
{
	/// <summary>
	/// isStarting marks a trait given during character setup, so it is not flagged addedInGame.
	/// justRefresh skips the duplicate check and the TraitList insertion and only reapplies the
	/// effects for a trait name.
	/// </summary>
	public void AddTrait(string traitName, bool isStarting, bool justRefresh)
	{
		// flag means "keep going". A null TraitList ends the call silently, and both later returns
		// reuse the same flag.
		bool flag = true;
		if (TraitList == null)
		{
			flag = false;
		}
		else if (!justRefresh)
		{
			foreach (Trait Trait in TraitList)
			{
				// A name also counts as present when its "2" variant is held. For example, adding
				// "Likeable" while "Likeable2" is present is rejected. Only the name + "2"
				// direction is checked here, so adding "Likeable2" over "Likeable" gets past this
				// loop.
				if (Trait.traitName == traitName || Trait.traitName == traitName + "2")
				{
					flag = false;
				}
			}
		}
		if (!flag)
		{
			return;
		}
		// With no unlock for the name, the upgrade, replacement and removal rules are all skipped
		// and the trait is added as given.
		Unlock unlock = gc.unlocks.GetUnlock(traitName, "Trait");
		bool upgradedOriginalTrait = false;
		if (unlock != null)
		{
			if (unlock.isUpgrade)
			{
				// Removes the first held trait whose unlock names this trait as its upgrade. The
				// break means at most one is removed. If that lower trait was present from the
				// start (not addedInGame), the new record is marked upgradedOriginalTrait. This
				// removal also runs when justRefresh is true.
				for (int i = 0; i < TraitList.Count; i++)
				{
					Unlock unlock2 = gc.unlocks.GetUnlock(TraitList[i].traitName, "Trait");
					if (unlock2 != null && unlock2.upgrade == traitName)
					{
						if (!TraitList[i].addedInGame)
						{
							upgradedOriginalTrait = true;
						}
						RemoveTrait(unlock2.unlockName);
						break;
					}
				}
			}
			// When the unlock names a replacement whose own unlock is not a removal, the
			// replacement name is added instead. If that name or its "2" variant is already held,
			// nothing is added. If the replacement is a removal-type unlock, traitName is left
			// unchanged.
			if (unlock.replacing != "" && unlock.replacing != null)
			{
				Unlock unlock3 = gc.unlocks.GetUnlock(unlock.replacing, "Trait");
				if (!unlock3.removal)
				{
					bool flag2 = true;
					for (int num3 = 0; num3 < TraitList.Count; num3++)
					{
						if (TraitList[num3].traitName == unlock3.unlockName || TraitList[num3].traitName == unlock3.unlockName + "2")
						{
							flag2 = false;
							break;
						}
					}
					if (flag2)
					{
						traitName = unlock.replacing;
					}
					else
					{
						flag = false;
					}
				}
			}
			else if (unlock.removal)
			{
				flag = false;
			}
		}
		if (!flag)
		{
			return;
		}
		// Built even on a refresh, because several switch cases below pass this record to
		// UpdateTrait. On a refresh it is never stored in TraitList.
		Trait Trait2 = new Trait();
		Trait2.traitName = traitName;
		if (upgradedOriginalTrait)
		{
			Trait2.upgradedOriginalTrait = true;
		}
		if (!justRefresh)
		{
			TraitList.Add(Trait2);
			// addedInGame is set only after the level has loaded, outside character setup, and
			// when the agent is not mid-spawn or mid stat setup. Traits granted during setup stay
			// unflagged, except that the NewCharacterEveryLevel challenge tags them instead.
			if (gc.loadComplete && !isStarting && (!gc.fourPlayerMode || !agent.justSpawnedFourPlayer) && !agent.justStartedGameClient && !agent.currentlySettingUpStats)
			{
				Trait2.addedInGame = true;
			}
			else if (gc.challenges.Contains("NewCharacterEveryLevel"))
			{
				if (agent.localPlayer)
				{
					Trait2.justAddedForNewCharacterEveryLevel = true;
				}
				else if (!agent.localPlayer && gc.serverPlayer && (agent.isPlayer != 0 || agent.playerColor != 0))
				{
					Trait2.justAddedForNewCharacterEveryLevel = true;
				}
			}
			// The trait is only shown in the trait display when it was added in game, belongs to a
			// local human player, is not restarting, and does not share a name with a current
			// status effect.
			if (agent.isPlayer > 0 && agent.localPlayer && !hasStatusEffect(traitName) && (gc.sessionDataBig.curLevelEndless != 1 || gc.loadComplete) && Trait2.addedInGame && !gc.loadLevel.restartingGame)
			{
				myTraitDisplay.AddDisplayPiece(null, Trait2);
				myTraitDisplay.RefreshStatusEffectText();
				if (!isStarting)
				{
					agent.objectMult.AddTrait(traitName);
				}
			}
		}
		// A null name ends the call before any effect is applied.
		if (traitName == null)
		{
			return;
		}
		// Used only by the BlockDebuffs case.
		List<string> list;
		// Names not listed here are stored in TraitList but have no immediate effect from this
		// method. Each case runs after the TraitList.Add above, so any checks it makes that read
		// the list already see the new trait.
		switch (traitName)
		{
		case "AboveTheLaw":
			agent.aboveTheLaw = true;
			break;
		case "AlwaysCrit":
			// Adds 100 to critChance, so it stacks on any bonus already there.
			agent.critChance = agent.critChance + 100;
			break;
		case "Attractive":
		{
			// Inside this block, the local agent is the loop's agent and this.agent is the trait's
			// owner. Only agents currently Neutral toward the owner change: same gender becomes
			// Annoyed with 2 strikes, any other becomes Friendly.
			for (int l = 0; l < gc.agentList.Count; l++)
			{
				Agent agent = gc.agentList[l];
				if (!(agent == this.agent) && agent.relationships.GetRel(this.agent) == "Neutral")
				{
					if (agent.gender == this.agent.gender)
					{
						agent.relationships.SetRel(this.agent, "Annoyed");
						agent.relationships.SetStrikes(this.agent, 2);
					}
					else
					{
						agent.relationships.SetRel(this.agent, "Friendly");
					}
				}
			}
			break;
		}
		case "BadHearing":
			// Assigns a fixed range rather than scaling it, and BadVision below does the same with
			// LOSRange.
			agent.hearingRange = 3f;
			break;
		case "BadVision":
			agent.LOSRange = 1.68f;
			break;
		case "CantUseGuns":
			// The weapon-restriction cases all unequip the current weapon if the inventory now
			// refuses it. Nothing is equipped in its place.
			if (agent.inventory.equippedWeapon != null && !agent.inventory.DetermineIfCanUseWeapon(agent.inventory.equippedWeapon))
			{
				agent.inventory.UnequipWeapon();
			}
			break;
		case "CantUseWeapons":
			if (agent.inventory.equippedWeapon != null && !agent.inventory.DetermineIfCanUseWeapon(agent.inventory.equippedWeapon))
			{
				agent.inventory.UnequipWeapon();
			}
			break;
		case "CantUseWeapons2":
			if (agent.inventory.equippedWeapon != null && !agent.inventory.DetermineIfCanUseWeapon(agent.inventory.equippedWeapon))
			{
				agent.inventory.UnequipWeapon();
			}
			break;
		case "CantAttack":
			if (agent.inventory.equippedWeapon != null && !agent.inventory.DetermineIfCanUseWeapon(agent.inventory.equippedWeapon))
			{
				agent.inventory.UnequipWeapon();
			}
			break;
		case "AttacksOneDamage":
			if (agent.inventory.equippedWeapon != null && !agent.inventory.DetermineIfCanUseWeapon(agent.inventory.equippedWeapon))
			{
				agent.inventory.UnequipWeapon();
			}
			break;
		case "Confused":
			agent.confused = true;
			break;
		case "Dizzy":
			agent.dizzy = true;
			// Dizzy and DizzyB differ only in the CantDoAnything key and the indicator name.
			agent.movement.dizzyCountdown = 60f;
			CantDoAnything("Dizzy");
			gc.spawnerMain.SpawnStateIndicator(agent, "DizzyStarsHigh");
			if (!gc.serverPlayer && agent.localPlayer)
			{
				// Only a non-server local player sets clientOutOfControl. The server holds the
				// authoritative state.
				agent.clientOutOfControl = true;
			}
			break;
		case "DizzyB":
			agent.dizzy = true;
			agent.movement.dizzyCountdown = 60f;
			CantDoAnything("DizzyB");
			gc.spawnerMain.SpawnStateIndicator(agent, "DizzyBStarsHigh");
			if (!gc.serverPlayer && agent.localPlayer)
			{
				agent.clientOutOfControl = true;
			}
			break;
		case "Electrocuted":
			agent.electrocuted = true;
			gc.spawnerMain.SpawnStateIndicator(agent, "Electrocuted");
			CantDoAnything("Electrocuted");
			agent.Say("", true);
			agent.agentHitboxScript.MustRefresh();
			agent.agentHitboxScript.UpdateAnim();
			break;
		case "Enraged":
		{
			agent.enraged = true;
			if (agent.isPlayer > 0)
			{
				agent.outOfControl = true;
				if (!gc.serverPlayer && agent.localPlayer)
				{
					agent.clientOutOfControl = true;
				}
				if (agent.localPlayer)
				{
					// HideEverything would clear openedQuestSheet, so its value is saved, cleared
					// and restored around the call to keep the quest sheet's open state.
					bool flag17 = false;
					if (agent.mainGUI.openedQuestSheet)
					{
						flag17 = true;
						agent.mainGUI.openedQuestSheet = false;
					}
					agent.mainGUI.HideEverything();
					if (flag17)
					{
						agent.mainGUI.openedQuestSheet = true;
					}
					agent.worldSpaceGUI.HideEverything();
					agent.mainGUI.invInterface.HideTarget();
					// isPlayer counts from 1 and the input slot from 0, so player 1 blocks slot 0.
					gc.playerControl.SetCantPressGameplayButtons("Enraged", 1, agent.isPlayer - 1);
					if (agent.inventory.equippedWeapon != null && agent.inventory.equippedWeapon.Categories.Contains("NotRealWeapons"))
					{
						agent.inventory.UnequipWeapon();
					}
				}
			}
			for (int m = 0; m < gc.agentList.Count; m++)
			{
				Agent agent2 = gc.agentList[m];
				if (agent2 != agent)
				{
					// Records the owner's previous relationship type, code and hate toward each
					// agent before forcing Hateful with hate 5, so they can be restored when the
					// rage ends. The other agent's view of the owner is saved in the
					// relBeforeRageOtherAgent fields.
					Relationship relationship = agent.relationships.GetRelationship(agent2);
					relationship.relBeforeRage = relationship.relType;
					relationship.relBeforeRageCode = relationship.relTypeCode;
					relationship.relHateBeforeRage = relationship.relHate;
					agent.relationships.SetRel(agent2, "Hateful");
					agent.relationships.SetRelHate(agent2, 5);
					string rel = agent2.relationships.GetRel(agent);
					relStatus relCode = agent2.relationships.GetRelCode(agent);
					agent2.relationships.GetRelationship(agent).relBeforeRageOtherAgent = rel;
					agent2.relationships.GetRelationship(agent).relBeforeRageOtherAgentCode = relCode;
					// Non-player agents that were Aligned or Submissive toward the owner drop to
					// Friendly, so they stop acting as its allies.
					if ((rel == "Aligned" || rel == "Submissive") && agent2.isPlayer == 0)
					{
						agent2.relationships.SetRel(agent, "Friendly");
					}
				}
			}
			break;
		}
		case "Fast":
			// FindSpeed recomputes speed with the new trait. SetPhysics is then reapplied with the
			// current physics type so the new speed takes effect.
			agent.FindSpeed();
			agent.movement.SetPhysics(agent.movement.curPhysicsType);
			break;
		case "FeelingLucky":
			// Lucky and Unlucky exclude each other. Adding one removes the other status effect.
			RemoveStatusEffect("FeelingUnlucky");
			agent.feelingLucky = true;
			break;
		case "FeelingUnlucky":
			RemoveStatusEffect("FeelingLucky");
			agent.feelingUnlucky = true;
			break;
		case "Frozen":
			agent.frozen = true;
			agent.objectSprite.frozen = true;
			agent.objectSprite.agentColorDirty = true;
			CantDoAnything("Frozen");
			gc.spawnerMain.SpawnStateIndicator(agent, "NoAnim");
			agent.Say("", true);
			break;
		case "Giant":
			RemoveStatusEffect("Shrunk");
			// Giant and Shrunk exclude each other. The opposite effect is removed before the
			// coroutine starts.
			StartCoroutine(BecomeGiant());
			break;
		case "IncreasedCritChance":
			// Flat additions of 5 and 10 points to critChance.
			agent.critChance += 5;
			break;
		case "IncreasedCritChance2":
			agent.critChance += 10;
			break;
		case "IncreaseAllStats":
			// Each stat is set through its setter from the current modifier plus or minus one, for
			// example a strength modifier of 1 becomes 2.
			agent.SetStrength(agent.strengthStatMod + 1);
			agent.SetEndurance(agent.enduranceStatMod + 1);
			agent.SetAccuracy(agent.accuracyStatMod + 1);
			agent.SetSpeed(agent.speedStatMod + 1);
			break;
		case "DecreaseAllStats":
			agent.SetStrength(agent.strengthStatMod - 1);
			agent.SetEndurance(agent.enduranceStatMod - 1);
			agent.SetAccuracy(agent.accuracyStatMod - 1);
			agent.SetSpeed(agent.speedStatMod - 1);
			break;
		case "IncreaseStrength":
			agent.SetStrength(agent.strengthStatMod + 1);
			break;
		case "IncreaseEndurance":
			agent.SetEndurance(agent.enduranceStatMod + 1);
			break;
		case "IncreaseAccuracy":
			agent.SetAccuracy(agent.accuracyStatMod + 1);
			break;
		case "IncreaseSpeed":
			agent.SetSpeed(agent.speedStatMod + 1);
			break;
		case "DecreaseStrength":
			agent.SetStrength(agent.strengthStatMod - 1);
			break;
		case "DecreaseEndurance":
			agent.SetEndurance(agent.enduranceStatMod - 1);
			break;
		case "DecreaseAccuracy":
			agent.SetAccuracy(agent.accuracyStatMod - 1);
			break;
		case "DecreaseSpeed":
			agent.SetSpeed(agent.speedStatMod - 1);
			break;
		case "Diminutive":
			// The scale is only set to two thirds when no Giant or Shrunk effect is controlling
			// it, and z is kept. The diminutive flags are set in every case.
			if (!hasStatusEffect("Giant") && !hasStatusEffect("Shrunk"))
			{
				agent.agentSpriteTransform.localScale = new Vector3(0.666666f, 0.666666f, agent.agentSpriteTransform.localScale.z);
			}
			agent.diminutive = true;
			agent.oma.diminutive = true;
			break;
		case "GenericAgentsAligned":
			for (int num5 = 0; num5 < gc.agentList.Count; num5++)
			{
				Agent agent3 = gc.agentList[num5];
				// Only non-player agents named Hobo become Loyal.
				if (agent3 != agent && agent3.agentName == "Hobo" && agent3.isPlayer == 0)
				{
					agent3.relationships.SetRel(agent, "Loyal");
				}
			}
			break;
		case "MafiaAligned":
			for (int num6 = 0; num6 < gc.agentList.Count; num6++)
			{
				Agent agent4 = gc.agentList[num6];
				if (agent4 != agent && agent4.agentName == "Mafia" && agent4.isPlayer == 0)
				{
					agent4.relationships.SetRel(agent, "Aligned");
				}
			}
			break;
		case "Invisible":
			// Invisible and InvisibleLimited exclude each other. Both turn the sprite renderer
			// off, leave any box and clear limited invisibility before making the agent invisible.
			gc.audioHandler.Play(agent, "GoInvisible");
			RemoveStatusEffect("InvisibleLimited");
			agent.objectSprite.SetRenderer("Off");
			ExitBox(false);
			RemoveInvisibleLimited();
			agent.SetInvisible(true);
			SetInvisibleGraphics();
			break;
		case "InvisibleLimited":
			gc.audioHandler.Play(agent, "GoInvisible");
			RemoveStatusEffect("Invisible");
			agent.objectSprite.SetRenderer("Off");
			ExitBox(false);
			RemoveInvisibleLimited();
			agent.SetInvisible(true);
			SetInvisibleGraphics();
			// On the server, hired agents of a player that carry the InvisibleLimitedItem ability,
			// are not on a GoHere job, and have an item count of zero or less also start limited
			// invisibility.
			if (gc.serverPlayer && agent.isPlayer != 0)
			{
				for (int k = 0; k < gc.agentList.Count; k++)
				{
					Agent agent5 = gc.agentList[k];
					if (agent5.hasEmployer && agent5.employer == agent && agent5.specialAbility == "InvisibleLimitedItem" && agent5.jobCode != jobType.GoHere && agent5.inventory.equippedSpecialAbility.invItemCount <= 0)
					{
						agent5.statusEffects.StartInvisibleLimited();
					}
				}
			}
			break;
		case "InvisiblePermanent":
			// The sound and particle play only once loading is complete, so traits applied during
			// level setup make no noise.
			if (gc.loadComplete)
			{
				gc.audioHandler.Play(agent, "GoInvisible");
				gc.spawnerMain.SpawnParticleEffect("Spawn", agent.tr.position, 0f);
			}
			RemoveStatusEffect("Invisible", false);
			agent.objectSprite.SetRenderer("Off");
			agent.SetInvisible(true);
			SetInvisibleGraphics();
			break;
		case "KnockbackLess":
			// The knockback traits exclude each other. Either Less variant removes More, and More
			// removes both Less variants.
			RemoveTrait("KnockbackMore");
			break;
		case "KnockbackLess2":
			RemoveTrait("KnockbackMore");
			break;
		case "KnockbackMore":
			RemoveTrait("KnockbackLess");
			RemoveTrait("KnockbackLess2");
			break;
		case "Likeable":
			for (int num = 0; num < gc.agentList.Count; num++)
			{
				Agent agent9 = gc.agentList[num];
				// Inhuman agents and empty mechs are never affected. Agents with
				// modProtectsProperty equal to 1 are skipped unless dontLeavePost is set.
				if (!agent9.inhuman && !agent9.mechEmpty)
				{
					// A Bartender owner with superSpecialAbility makes Neutral and Friendly agents
					// Loyal, skipping possessed ones. Any other owner only turns Neutral agents
					// Friendly.
					if (agent.agentName == "Bartender" && agent.oma.superSpecialAbility)
					{
						if (agent9 != agent && (agent9.relationships.GetRel(agent) == "Neutral" || agent9.relationships.GetRel(agent) == "Friendly") && (agent9.oma.modProtectsProperty != 1 || agent9.dontLeavePost) && !agent9.beingPossessed)
						{
							agent9.relationships.SetRel(agent, "Loyal");
						}
					}
					else if (agent9 != agent && agent9.relationships.GetRel(agent) == "Neutral" && (agent9.oma.modProtectsProperty != 1 || agent9.dontLeavePost))
					{
						agent9.relationships.SetRel(agent, "Friendly");
					}
				}
			}
			break;
		case "Likeable2":
			for (int j = 0; j < gc.agentList.Count; j++)
			{
				Agent agent8 = gc.agentList[j];
				if (!agent8.inhuman && !agent8.mechEmpty && agent8 != agent && (agent8.relationships.GetRel(agent) == "Neutral" || agent8.relationships.GetRel(agent) == "Friendly") && (agent8.oma.modProtectsProperty != 1 || agent8.dontLeavePost))
				{
					agent8.relationships.SetRel(agent, "Loyal");
				}
			}
			break;
		case "Unlikeable":
			for (int i = 0; i < gc.agentList.Count; i++)
			{
				Agent agent6 = gc.agentList[i];
				// Shop-type staff, or Mall agents with an owner, that are Neutral and owned get 2
				// strikes and continue past the general rule. Staff failing that inner test fall
				// through to the general rule, which gives 1 strike to Neutral non-player humans.
				if (agent6.agentName == "Shopkeeper" || agent6.agentName == "Bartender" || agent6.agentName == "OfficeDrone" || agent6.agentName == "Clerk" || (agent6.startingChunkRealDescription == "Mall" && agent6.ownerID != 0))
				{
					if (agent6 != agent && agent6.relationships.GetRel(agent) == "Neutral" && agent6.ownerID > 0 && !agent6.relationships.QuestInvolvement(agent6) && !agent6.transforming)
					{
						agent6.relationships.SetStrikes(agent, 2);
						continue;
					}
				}
				if (agent6 != agent && agent6.relationships.GetRel(agent) == "Neutral" && !agent6.inhuman && !agent6.mechEmpty && !agent6.zombified && !agent6.relationships.QuestInvolvement(agent6) && !agent6.transforming && agent6.isPlayer == 0)
				{
					agent6.relationships.SetStrikes(agent, 1);
				}
			}
			break;
		case "Loud":
			// Loud has no effect in HomeBase.
			if (!(gc.levelType != "HomeBase"))
			{
				break;
			}
			agent.loud = true;
			break;
		case "MapFilled":
			for (int n = 0; n < gc.questMarkerList.Count; n++)
			{
				// Errors on a single marker are swallowed so the rest of the list is still marked.
				try
				{
					gc.questMarkerList[n].playerSeen = true;
				}
				catch
				{
				}
			}
			break;
		case "MoreFollowers":
			// The follower traits exclude each other. MoreFollowers or ZombieArmy removes
			// NoFollowers, and NoFollowers removes both.
			RemoveTrait("NoFollowers");
			break;
		case "ZombieArmy":
			RemoveTrait("NoFollowers");
			break;
		case "NoFollowers":
			RemoveTrait("MoreFollowers");
			RemoveTrait("ZombieArmy");
			break;
		case "Naked":
			for (int num7 = 0; num7 < gc.agentList.Count; num7++)
			{
				Agent agent10 = gc.agentList[num7];
				// There is no continue here, so a shop worker who is also an enforcer can get the
				// strikes and then be made Hateful by the enforcer rule below.
				if (agent10.agentName == "Shopkeeper" || agent10.agentName == "Bartender" || agent10.agentName == "OfficeDrone" || agent10.agentName == "Clerk" || (agent10.startingChunkRealDescription == "Mall" && agent10.ownerID != 0))
				{
					if (agent10 != agent && agent10.relationships.GetRel(agent) == "Neutral" && agent10.ownerID > 0 && !agent10.relationships.QuestInvolvement(agent10) && !agent10.transforming)
					{
						agent10.relationships.SetStrikes(agent, 2);
					}
				}
				// Enforcers not already Hostile become Hateful with hate 5.
				if (agent10.enforcer && agent10 != agent && agent10.relationships.GetRelCode(agent) != relStatus.Hostile)
				{
					agent10.relationships.SetRelHate(agent, 5);
					agent10.relationships.SetRel(agent, "Hateful");
				}
			}
			break;
		case "NiceSmelling":
			ApplyNiceSmelling();
			break;
		case "Paralyzed":
			agent.FindSpeed();
			break;
		case "RegenerateHealthWhenLow":
			// The per-trait update coroutine only starts for real agents, meaning not the one
			// named DummyAgent and none with "Backup" in the name. requiresUpdates is set either
			// way.
			if (((Object)agent).name != "DummyAgent" && !((Object)agent).name.Contains("Backup"))
			{
				StartCoroutine(UpdateTrait(Trait2));
			}
			Trait2.requiresUpdates = true;
			break;
		case "RegenerateHealthWhenLow2":
			if (((Object)agent).name != "DummyAgent" && !((Object)agent).name.Contains("Backup"))
			{
				StartCoroutine(UpdateTrait(Trait2));
			}
			Trait2.requiresUpdates = true;
			break;
		case "Bodyguard":
			if (((Object)agent).name != "DummyAgent" && !((Object)agent).name.Contains("Backup"))
			{
				StartCoroutine(UpdateTrait(Trait2));
			}
			Trait2.requiresUpdates = true;
			break;
		case "Shrunk":
			RemoveStatusEffect("Giant");
			StartCoroutine(BecomeShrunk());
			break;
		case "Slow":
			agent.FindSpeed();
			agent.movement.SetPhysics(agent.movement.curPhysicsType);
			break;
		case "SuperchargeHealth":
			// Passes the gap to full health plus another healthMax. For example, healthMax 100 and
			// health 40 give 60 + 100 = 160.
			ChangeHealth(agent.healthMax - agent.health + agent.healthMax);
			break;
		case "Suspicious":
			for (int num2 = 0; num2 < gc.agentList.Count; num2++)
			{
				Agent agent7 = gc.agentList[num2];
				if (agent7.agentName == "Shopkeeper" || agent7.agentName == "Bartender" || agent7.agentName == "OfficeDrone" || agent7.agentName == "Clerk" || (agent7.startingChunkRealDescription == "Mall" && agent7.ownerID != 0))
				{
					// Matches Unlikeable's shop-staff rule, except that agents whose starting
					// chunk is a DeportationCenter are skipped.
					if (agent7.startingChunkRealDescription != "DeportationCenter" && agent7 != agent && agent7.relationships.GetRel(agent) == "Neutral" && agent7.ownerID > 0 && !agent7.relationships.QuestInvolvement(agent7) && !agent7.transforming)
					{
						agent7.relationships.SetStrikes(agent, 2);
					}
				}
			}
			break;
		case "TheLaw":
			agent.enforcer = true;
			// enforcer is always set. Relationships change only once loading is fully complete or
			// on a refresh, because during setup the agent list may not be final.
			if (!(gc.loadCompleteReally | justRefresh))
			{
				break;
			}
			for (int num4 = 0; num4 < gc.agentList.Count; num4++)
			{
				Agent agent11 = gc.agentList[num4];
				if (agent11.agentName == "Cop")
				{
					// Cop enforcers not Hostile become Aligned with hate 0. Cop2 enforcers become
					// Friendly only if they are not already Hostile, Aligned or Loyal, so a
					// stronger bond is never downgraded.
					if (agent11 != agent && agent11.enforcer && agent11.relationships.GetRelCode(agent) != relStatus.Hostile)
					{
						agent11.relationships.SetRelHate(agent, 0);
						agent11.relationships.SetRel(agent, "Aligned");
					}
				}
				else if (agent11.agentName == "Cop2" && agent11 != agent && agent11.enforcer && agent11.relationships.GetRelCode(agent) != relStatus.Hostile && agent11.relationships.GetRelCode(agent) != relStatus.Aligned && agent11.relationships.GetRelCode(agent) != relStatus.Loyal)
				{
					agent11.relationships.SetRelHate(agent, 0);
					agent11.relationships.SetRel(agent, "Friendly");
				}
			}
			break;
		case "FastWhenHealthLow":
			agent.FindSpeed();
			break;
		case "FastWhenHealthLow2":
			agent.FindSpeed();
			break;
		case "ScareEnemiesEasier":
			agent.scary = true;
			break;
		case "ScareEnemiesEasier2":
			agent.scary2 = true;
			// The stronger version removes the basic trait, while the basic flag stays set.
			RemoveTrait("ScareEnemiesEasier");
			break;
		case "HardToSeeFromDistance":
			// Raises the value to a floor of 1.7 (2.5 for the "2" variant) and never lowers a
			// higher value.
			if (agent.hardToSeeFromDistance < 1.7f)
			{
				agent.hardToSeeFromDistance = 1.7f;
			}
			break;
		case "HardToSeeFromDistance2":
			if (agent.hardToSeeFromDistance < 2.5f)
			{
				agent.hardToSeeFromDistance = 2.5f;
			}
			break;
		case "Addict":
			// Addict and Rechargeable run their update coroutine only for players.
			if (agent.isPlayer != 0)
			{
				if (((Object)agent).name != "DummyAgent" && !((Object)agent).name.Contains("Backup"))
				{
					StartCoroutine(UpdateTrait(Trait2));
				}
				Trait2.requiresUpdates = true;
			}
			break;
		case "Rechargeable":
			if (agent.isPlayer != 0)
			{
				if (((Object)agent).name != "DummyAgent" && !((Object)agent).name.Contains("Backup"))
				{
					StartCoroutine(UpdateTrait(Trait2));
				}
				Trait2.requiresUpdates = true;
			}
			break;
		case "Rechargeable2":
			if (agent.isPlayer != 0)
			{
				if (((Object)agent).name != "DummyAgent" && !((Object)agent).name.Contains("Backup"))
				{
					StartCoroutine(UpdateTrait(Trait2));
				}
				Trait2.requiresUpdates = true;
			}
			break;
		case "Withdrawal":
			agent.FindSpeed();
			break;
		case "FeelingGood":
			// Only a Businessman with superSpecialAbility gets the four effects. Euphoric below
			// grants the same four unconditionally.
			if (agent.oma.superSpecialAbility && agent.agentName == "Businessman")
			{
				AddStatusEffect("Fast", false);
				AddStatusEffect("KillerThrower", false);
				AddStatusEffect("ResistDamageMed", false);
				AddStatusEffect("Accurate", false);
			}
			break;
		case "ChargeLevel4":
			// The charge levels exclude each other. Each sets strength, accuracy and speed to
			// level minus one as absolute values, for example ChargeLevel3 sets all three to 2.
			RemoveStatusEffect("ChargeLevel1", false, false);
			RemoveStatusEffect("ChargeLevel2", false, false);
			RemoveStatusEffect("ChargeLevel3", false, false);
			agent.SetStrength(3);
			agent.SetAccuracy(3);
			agent.SetSpeed(3);
			break;
		case "ChargeLevel3":
			RemoveStatusEffect("ChargeLevel1", false, false);
			RemoveStatusEffect("ChargeLevel2", false, false);
			RemoveStatusEffect("ChargeLevel4", false, false);
			agent.SetStrength(2);
			agent.SetAccuracy(2);
			agent.SetSpeed(2);
			break;
		case "ChargeLevel2":
			RemoveStatusEffect("ChargeLevel1", false, false);
			RemoveStatusEffect("ChargeLevel3", false, false);
			RemoveStatusEffect("ChargeLevel4", false, false);
			agent.SetStrength(1);
			agent.SetAccuracy(1);
			agent.SetSpeed(1);
			break;
		case "ChargeLevel1":
			RemoveStatusEffect("ChargeLevel2", false, false);
			RemoveStatusEffect("ChargeLevel3", false, false);
			RemoveStatusEffect("ChargeLevel4", false, false);
			agent.SetStrength(0);
			agent.SetAccuracy(0);
			agent.SetSpeed(0);
			break;
		case "Zombify":
			agent.zombified = true;
			// customZombified is set only for agents named Custom.
			if (agent.agentName != "Custom")
			{
				break;
			}
			agent.customZombified = true;
			break;
		case "EveryoneHatesZombie":
			agent.hasDangerMajorMinor = true;
			break;
		case "UpperCrusty":
			agent.upperCrusty = true;
			break;
		case "Euphoric":
			AddStatusEffect("Fast", false);
			AddStatusEffect("KillerThrower", false);
			AddStatusEffect("ResistDamageMed", false);
			AddStatusEffect("Accurate", false);
			break;
		case "FightsFires":
			agent.fightsFires = true;
			break;
		case "HatesCrepes":
			// Each Hates case makes non-Hostile agents of one name Hateful with hate 5, once
			// loading is complete or on a refresh.
			if (gc.loadCompleteReally | justRefresh)
			{
				for (int num43 = 0; num43 < gc.agentList.Count; num43++)
				{
					Agent agent12 = gc.agentList[num43];
					if (agent12.agentName == "Gangbanger" && agent12 != agent && agent12.relationships.GetRelCode(agent) != relStatus.Hostile)
					{
						agent12.relationships.SetRelHate(agent, 5);
						agent12.relationships.SetRel(agent, "Hateful");
					}
				}
			}
			break;
		case "HatesBlahds":
			if (gc.loadCompleteReally | justRefresh)
			{
				for (int num41 = 0; num41 < gc.agentList.Count; num41++)
				{
					Agent agent13 = gc.agentList[num41];
					if (agent13.agentName == "GangbangerB" && agent13 != agent && agent13.relationships.GetRelCode(agent) != relStatus.Hostile)
					{
						agent13.relationships.SetRelHate(agent, 5);
						agent13.relationships.SetRel(agent, "Hateful");
					}
				}
			}
			break;
		case "HatesScientist":
			if (gc.loadCompleteReally | justRefresh)
			{
				for (int num42 = 0; num42 < gc.agentList.Count; num42++)
				{
					Agent agent14 = gc.agentList[num42];
					if (agent14.agentName == "Scientist" && agent14 != agent && agent14.relationships.GetRelCode(agent) != relStatus.Hostile)
					{
						agent14.relationships.SetRelHate(agent, 5);
						agent14.relationships.SetRel(agent, "Hateful");
					}
				}
			}
			break;
		case "HatesGorilla":
			if (gc.loadCompleteReally | justRefresh)
			{
				for (int num44 = 0; num44 < gc.agentList.Count; num44++)
				{
					Agent agent15 = gc.agentList[num44];
					if (agent15.agentName == "Gorilla" && agent15 != agent && agent15.relationships.GetRelCode(agent) != relStatus.Hostile)
					{
						agent15.relationships.SetRelHate(agent, 5);
						agent15.relationships.SetRel(agent, "Hateful");
					}
				}
			}
			break;
		case "DontHitOwnKind":
		{
			for (int num39 = 0; num39 < gc.agentList.Count; num39++)
			{
				Agent agent16 = gc.agentList[num39];
				bool flag16 = true;
				// Custom agents only count as the same kind when agentRealName also matches.
				// Others match on agentName alone, and only Neutral agents become Friendly.
				if (agent.agentName == "Custom" && agent.agentRealName != agent16.agentRealName)
				{
					flag16 = false;
				}
				if (flag16 && agent16.agentName == agent.agentName && agent16 != agent && agent16.relationships.GetRel(agent) == "Neutral")
				{
					agent16.relationships.SetRel(agent, "Friendly");
				}
			}
			break;
		}
		case "BlockDebuffs":
			// Names are gathered first and removed afterwards, because removing inside the first
			// loop would shift StatusEffectList under its index.
			list = new List<string>();
			for (int num48 = 0; num48 < StatusEffectList.Count; num48++)
			{
				string statusEffectName = StatusEffectList[num48].statusEffectName;
				if (IsAntidoteEffect(statusEffectName))
				{
					list.Add(statusEffectName);
				}
			}
			for (int num49 = 0; num49 < list.Count; num49++)
			{
				RemoveStatusEffect(list[num49]);
			}
			break;
		case "Electronic":
			agent.preventsMindControl = true;
			agent.preventStatusEffects = true;
			agent.electronic = true;
			agent.inhuman = true;
			break;
		case "RollerSkates":
			// Both skate variants reset speed to 0, use Normal physics with the bouncy light
			// collider material, show all four footwear objects, and clear gotRollerSkating.
			agent.SetSpeed(0);
			agent.movement.SetPhysics("Normal");
			((Collider2D)((Component)agent).GetComponent<CircleCollider2D>()).sharedMaterial = agent.movement.bouncyLightPhysics;
			((Component)agent.agentHitboxScript.footwear1).gameObject.SetActive(true);
			((Component)agent.agentHitboxScript.footwear2).gameObject.SetActive(true);
			((Component)agent.agentHitboxScript.footwear1WB).gameObject.SetActive(true);
			((Component)agent.agentHitboxScript.footwear2WB).gameObject.SetActive(true);
			agent.agentHitboxScript.gotRollerSkating = false;
			break;
		case "RollerSkates2":
			agent.SetSpeed(0);
			agent.movement.SetPhysics("Normal");
			((Collider2D)((Component)agent).GetComponent<CircleCollider2D>()).sharedMaterial = agent.movement.bouncyLightPhysics;
			((Component)agent.agentHitboxScript.footwear1).gameObject.SetActive(true);
			((Component)agent.agentHitboxScript.footwear2).gameObject.SetActive(true);
			((Component)agent.agentHitboxScript.footwear1WB).gameObject.SetActive(true);
			((Component)agent.agentHitboxScript.footwear2WB).gameObject.SetActive(true);
			agent.agentHitboxScript.gotRollerSkating = false;
			break;
		case "DeliverPackage":
			agent.startedDeliveries = true;
			break;
		case "OwnersNotHostile":
			agent.ownersNotHostile = true;
			break;
		case "BigCollider":
			agent.bigCollider = true;
			// Agents without an interactionHelper only get the bigCollider flag.
			if (!((Object)agent.interactionHelper != (Object)null))
			{
				break;
			}
			for (int num35 = 0; num35 < agent.interactionHelper.TriggerList.Count; num35++)
			{
				// Scans triggers the agent already overlaps, because a larger collider may be
				// inside doors or windows. Each such door or window goes into doorStuckList, and
				// the nearest one closer than doorStuckDist becomes doorStuck. Triggers that fail
				// the lookup are skipped by the catch.
				GameObject gameObject = agent.interactionHelper.TriggerList[num35];
				if (!gameObject.CompareTag("ObjectRealSprite"))
				{
					continue;
				}
				try
				{
					ObjectReal component = gameObject.GetComponent<ObjectSprite>().objectReal;
					if (!component.isDoor && !component.isWindow)
					{
						continue;
					}
					float num36 = Vector2.Distance(agent.tr.position, component.tr.position);
					agent.interactionHelper.doorStuckList.Add(component);
					if (num36 < agent.interactionHelper.doorStuckDist)
					{
						agent.interactionHelper.doorStuck = component;
						agent.interactionHelper.doorStuckDist = num36;
					}
				}
				catch
				{
				}
			}
			break;
		case "MindControlled":
			// Eyes are recoloured pink, and the colour is marked dirty and the hitbox refreshed so
			// the change is drawn.
			agent.agentHitboxScript.GetColorFromString("Pink", "Eyes");
			agent.objectSprite.agentColorDirty = true;
			agent.agentHitboxScript.MustRefresh();
			agent.agentHitboxScript.UpdateAnim();
			break;
		case "CopsDontCare":
			agent.aboveTheLaw = true;
			agent.copsDontCare = true;
			break;
		case "MechHateTrait":
		{
			// Applies only in Normal levels, and only to the listed criminal types that allow
			// secret hate and are not war-zone agents.
			if (!(gc.levelType == "Normal"))
			{
				break;
			}
			for (int num9 = 0; num9 < gc.agentList.Count; num9++)
			{
				Agent agent17 = gc.agentList[num9];
				if (agent17.agentName == "Gangbanger" || agent17.agentName == "GangbangerB" || agent17.agentName == "Mafia" || agent17.agentName == "DrugDealer" || agent17.agentName == "Cannibal" || agent17.agentName == "Slavemaster" || agent17.agentName == "Thief" || agent17.agentName == "Vampire")
				{
					if (!agent17.cannotSecretHate && !agent17.warZoneAgent)
					{
						agent17.relationships.GetRelationship(agent).mechHate = true;
						agent17.oma.mustBeGuilty = true;
					}
				}
			}
			break;
		}
		case "MindControlling":
			agent.mindControlling = true;
			break;
		}
	}
}
