/*
 * Brings an agent back from death or knockout, hands out kill-reward items, picks random status
 * effects, looks up effect durations and funnels many AddStatusEffect overloads into one
 * six-argument call. Resurrect clears death state, sets health according to which effect or flag
 * caused the revival, and turns zombified non-player agents into zombies. ActivateKillProfiter
 * runs on the dying agent but rewards its lastHitByAgent, once per agent. GetStatusEffectTime maps
 * an effect name to a duration and treats 9999 as a sentinel that trait scaling never touches.
 * Most overloads read the network origin from objectMult.IsFromClient, and some also add hate
 * toward otherAgent.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;

public partial class StatusEffects : MonoBehaviour
{
	/// <summary>
	/// Revives the agent; wasKnockedOut selects the knockout path, where health is restored from
	/// healthBeforeKnockout and no possession handling runs.
	/// </summary>
	public void Resurrect(bool wasKnockedOut)
	{
		// No revival once the agent has finished the level, or for a player when the game-over
		// notification is up.
		if (this.agent.finishedLevel || (this.agent.isPlayer != 0 && this.gc.mainGUI.questNotification.gameIsOver))
		{
			return;
		}
		Debug.Log("Resurrect " + this.agent + " - " + wasKnockedOut);
		this.agent.dead = false;
		this.agent.deadFiveSeconds = false;
		this.agent.bodyVanished = false;
		this.agent.resurrect = false;
		this.agent.gibbed = false;
		this.agent.knockedOutTime = 0f;
		this.agent.deadTime = 0f;
		this.agent.gun.enabled = true;
		this.agent.melee.enabled = true;
		this.agent.bulletsCanPass = false;
		this.agent.meleeCanPass = false;
		this.agent.objectSprite.flashingRepeatedly = false;
		this.playedPlayerDeath = false;
		// Set when a possessing agent dies; the rest of the method then skips the Resurrection and
		// ExtraLife health restore, does not consume either effect and applies the possession
		// health penalty instead.
		bool flag = false;
		// The Contains check keeps the agent from being added twice to the fixed-update list.
		if (!this.gc.agentFixedUpdateList.Contains(this.agent))
		{
			this.gc.agentFixedUpdateList.Add(this.agent);
		}
		if (this.agent.possessing && !wasKnockedOut)
		{
			// The server ends possession itself and announces DepossessDead; a client only sends
			// DepossessStartDead, and possessingChanging stops it from sending that request again
			// on a later revival.
			if (this.gc.serverPlayer)
			{
				this.agent.statusEffects.DepossessStart(this.agent.inventory.FindItem("Depossessor"), true);
				this.agent.objectMult.SpecialAbility("DepossessDead", null);
			}
			else if (!this.agent.possessingChanging)
			{
				this.agent.objectMult.SpecialAbility("DepossessStartDead", null);
				this.agent.possessingChanging = true;
			}
			flag = true;
		}
		// An agent who died in a hole is put back at mostRecentLandPos2 with its whole-body scale
		// reset to one; the spawn particle only shows when this revival is a depossession.
		if (this.agent.FellInHole())
		{
			this.agent.SetOverHole(false);
			this.agent.fellInHole = false;
			this.agent.fellInHoleLocal = false;
			this.agent.fellInHoleWhileDead = false;
			this.agent.tr.position = this.agent.mostRecentLandPos2;
			this.agent.agentHitboxScript.PlayWholeBodyAnim("Dead");
			this.agent.wholeBody.transform.Find("WholeBodyContainer").transform.localScale = Vector3.one;
			if (flag)
			{
				this.gc.spawnerMain.SpawnParticleEffect("Spawn", this.agent.tr.position, 0f);
			}
		}
		if (this.agent.underWater)
		{
			this.agent.agentSpriteAnimator.enabled = true;
			this.agent.agentSpriteAnimator.Play("AgentSpriteFloat", -1, 0f);
			// The mask is switched off and on only when it is already active, so an inactive mask
			// stays inactive.
			if (this.agent.depthMask.activeSelf)
			{
				this.agent.depthMask.SetActive(false);
				this.agent.depthMask.SetActive(true);
			}
		}
		if (this.agent.zombified && this.agent.agentName != "Zombie")
		{
			this.gc.audioHandler.Play(this.agent, "AgentReviveZombie");
			this.CreateBuffText("Zombify", this.agent.objectNetID);
		}
		else
		{
			this.gc.audioHandler.Play(this.agent, "AgentRevive");
		}
		this.agent.cantShowHealthBar = 1f;
		// Bodyguarded agents without Resurrection get a fixed 30 health, or 15 under the LowHealth
		// challenge; fullHealthAfterResurrect below can still overwrite this.
		if (this.agent.oma.bodyGuarded && !this.hasStatusEffect("Resurrection"))
		{
			if (this.gc.challenges.Contains("LowHealth"))
			{
				this.agent.health = 15f;
			}
			else
			{
				this.agent.health = 30f;
			}
			if ((this.agent.isPlayer == 0 || !this.agent.localPlayer) && this.agent.agentHealthBar != null)
			{
				this.agent.agentHealthBar.ChangeHealth();
			}
		}
		// Takes priority over every other health rule and is cleared so it only applies to one
		// revival; the int cast drops any fraction of healthMax.
		if (this.agent.fullHealthAfterResurrect)
		{
			this.agent.health = (int)this.agent.healthMax;
			this.agent.fullHealthAfterResurrect = false;
		}
		else if (!flag)
		{
			// A third of max health, raised to 25 but never above max. Example: healthMax 60 gives
			// 20, raised to 25; healthMax 20 gives 6, raised only to 20; healthMax 120 gives 40.
			if (this.hasStatusEffect("Resurrection"))
			{
				int num = (int)(this.agent.healthMax / 3f);
				if (num < 25)
				{
					if (this.agent.healthMax < 25f)
					{
						num = (int)this.agent.healthMax;
					}
					else
					{
						num = 25;
					}
				}
				this.agent.health = (float)num;
			}
			else if (this.hasStatusEffect("ExtraLife"))
			{
				this.agent.health = this.agent.healthMax;
			}
			if (this.agent.isPlayer > 0 && this.agent.localPlayer)
			{
				this.healthBar.StartChange();
			}
			if ((this.agent.isPlayer == 0 || !this.agent.localPlayer) && this.agent.agentHealthBar != null)
			{
				this.agent.agentHealthBar.ChangeHealth();
			}
		}
		this.agent.objectSprite.SetRenderer("Off");
		this.agent.pathfindingAI.DoMustChangeDirection();
		this.gc.spawnerMain.SpawnStateIndicator(this.agent, "NoAnim");
		if (this.agent.lightReal != null)
		{
			this.agent.lightReal.tr.localPosition = new Vector3(0f, 0f, 1f);
		}
		if (this.gc.serverPlayer && this.agent.hasDangerMajorMinor)
		{
			this.gc.spawnerMain.SpawnDanger(this.agent, "MajorMinor", "Huge");
		}
		this.agent.EnableColliderIfPossible();
		this.agent.EnableHitboxes(true);
		this.agent.agentItemColliderTr.GetComponent<BoxCollider2D>().enabled = true;
		this.agent.agentItemColliderTr.gameObject.SetActive(true);
		// Mouseboxes are only turned back on for non-console builds.
		if (!this.gc.consoleVersion)
		{
			this.agent.EnableMouseboxes(true);
		}
		this.agent.disappeared = false;
		this.agent.agentSpriteTransform.gameObject.SetActive(true);
		// Shadow and light return only when RogueVisionCheck passes, and the shadow stays off
		// underwater.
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
		if ((this.gc.coopMode || this.gc.fourPlayerMode || this.gc.multiplayerMode) && this.agent.isPlayer > 0 && this.agent.playerIdentifier != null)
		{
			this.agent.playerIdentifier.SetActive(true);
		}
		// Clears the last goal and pushes a fresh InitialGoal so the brain starts its goal
		// selection over.
		this.agent.mostRecentGoal = "";
		this.agent.mostRecentGoalCode = goalType.None;
		this.agent.mostRecentGoalByte = 0;
		Goal goal = new Goal();
		goal.goalName = "InitialGoal";
		goal.goalCode = goalType.InitialGoal;
		goal.brain = this.agent.brain;
		this.agent.brain.Goals.Add(goal);
		this.agent.cantShowHealthBar = 1f;
		if (this.agent.agentHealthBar != null)
		{
			this.agent.agentHealthBar.ChangeHealth();
		}
		if (this.agent.isPlayer > 0)
		{
			this.agent.interactionHelper.gameObject.SetActive(true);
		}
		// Replaces the recorded attacker with the placeholder dummyAgent.
		this.agent.SetJustHitByAgent(this.gc.dummyAgent);
		if (this.agent.stateIndicator != null && this.agent.stateIndicator.curAnim == "Sleep")
		{
			this.gc.spawnerMain.SpawnStateIndicator(this.agent, "NoAnim");
		}
		// At most one effect is consumed, Resurrection before ExtraLife; KnockedOut() is asked
		// here, before the knockedOut flags are cleared on the following lines.
		if (!this.agent.KnockedOut() && !flag)
		{
			if (this.hasStatusEffect("Resurrection"))
			{
				this.RemoveStatusEffect("Resurrection");
			}
			else if (this.hasStatusEffect("ExtraLife"))
			{
				this.RemoveStatusEffect("ExtraLife");
			}
		}
		this.agent.knockedOut = false;
		this.agent.knockedOutLocal = false;
		this.agent.arrested = false;
		if (flag)
		{
			// Under SuperSpecialCharacters a ShapeShifter agent gains its super special ability; a
			// client also tells the server through CallCmdSetSuperSpecial.
			if (this.gc.challenges.Contains("SuperSpecialCharacters") && ((this.gc.unlocks.isBigQuestCompleted("ShapeShifter") && this.agent.localPlayer) || this.agent.canHaveSuperSpecialAbility) && this.agent.bigQuest == "ShapeShifter")
			{
				this.agent.oma.superSpecialAbility = true;
				if (!this.gc.serverPlayer)
				{
					this.agent.objectMult.CallCmdSetSuperSpecial(true);
				}
			}
			// The health penalty waits in a coroutine until possessing turns false.
			if (!this.agent.oma.superSpecialAbility && !this.hasTrait("NoDepossessHealthLoss"))
			{
				base.StartCoroutine(this.ChangeHealthAfterPossessing());
			}
		}
		this.gc.tileInfo.DirtyWalls();
		// Health is zeroed first so ChangeHealth adds healthBeforeKnockout from zero rather than
		// on top of the revival health set above.
		if (wasKnockedOut)
		{
			this.agent.health = 0f;
			this.ChangeHealth(this.agent.healthBeforeKnockout);
		}
		// Zombified non-player agents are converted into zombies here; zombieResurrecting is true
		// only while this block runs.
		if (this.agent.zombified && this.agent.isPlayer == 0)
		{
			this.zombieResurrecting = true;
			if (this.agent.agentName != "Zombie")
			{
				this.agent.relationships.ResetAllRelationships();
			}
			if (this.agent.agentOriginalName == "Gorilla")
			{
				this.agent.agentHitboxScript.SetShirtless(true);
				this.agent.agentHitboxScript.SetPantsless(true);
			}
			if (!this.agent.oma.bodyGuarded)
			{
				this.agent.SetEmployer(null);
				this.agent.SetFollowing(null);
			}
			// The previous owner is kept in initialOwnerID before ownerID is cleared.
			this.agent.initialOwnerID = this.agent.ownerID;
			this.agent.ownerID = 0;
			bool flag2 = false;
			// If the zombie spirit can take more followers and is alive and not a ghost, the agent
			// joins its party after a delay; if it is full, flag2 makes the agent merely Aligned
			// with it further down.
			if (this.agent.zombieSpiritAgent != null)
			{
				if (this.agent.zombieSpiritAgent.CanHaveMoreFollowers(false))
				{
					if (!this.agent.zombieSpiritAgent.dead && !this.agent.zombieSpiritAgent.ghost)
					{
						this.agent.relationships.StartCoroutine(this.agent.relationships.joinPartyDelay(this.agent.zombieSpiritAgent, "GetZombie"));
					}
				}
				else
				{
					flag2 = true;
				}
			}
			if (this.agent.zombifiedByAgent != null)
			{
				Agent agent = null;
				// A non-player zombifier is represented by its employer, a player zombifier by
				// itself.
				if (this.agent.zombifiedByAgent.isPlayer == 0)
				{
					if (this.agent.zombifiedByAgent.employer != null)
					{
						agent = this.agent.zombifiedByAgent.employer;
					}
				}
				else
				{
					agent = this.agent.zombifiedByAgent;
				}
				if (agent != null)
				{
					agent.CanHaveMoreFollowers(false);
				}
			}
			if (this.agent.agentName != "Zombie")
			{
				// Diminutive is remembered before TransformAgent and added again afterwards.
				bool flag3 = false;
				if (this.hasTrait("Diminutive"))
				{
					flag3 = true;
				}
				// transforming is true and hasSetup false for the duration of the transform, and
				// both body strings and the second arm are set up again before transforming is
				// cleared.
				this.agent.transforming = true;
				this.agent.agentHitboxScript.hasSetup = false;
				this.gc.spawnerMain.TransformAgent(this.agent, "Zombie");
				if (flag3)
				{
					this.AddTrait("Diminutive", true);
				}
				this.agent.melee.realArm2.enabled = true;
				this.agent.agentHitboxScript.SetupBodyStrings();
				this.agent.transforming = false;
			}
			if (this.agent.zombified)
			{
				this.agent.objectSprite.agentColorDirty = true;
			}
			this.agent.SetDefaultGoal("WanderFar");
			// A converted zombie starts at full health.
			this.agent.statusEffects.ChangeHealth(this.agent.healthMax);
			this.agent.initialStartingChunk = this.agent.startingChunk;
			// The original chunk is saved in initialStartingChunk; it is cleared only for
			// non-prisoners.
			if (this.agent.prisoner == 0)
			{
				this.agent.startingChunk = 0;
			}
			// Gang and role data are wiped; formerArsonist is set true whatever the agent's
			// earlier arsonist flag was.
			this.agent.gang = 0;
			this.agent.gangLeader = false;
			this.agent.gangMembers.Clear();
			this.agent.enforcer = false;
			this.agent.shapeShifter = false;
			this.agent.arsonist = false;
			this.agent.formerArsonist = true;
			this.agent.combat.canTakeDrugs = false;
			this.agent.combat.specialAttackTime = 0f;
			if (flag2)
			{
				this.agent.relationships.SetRel(this.agent.zombieSpiritAgent, "Aligned");
			}
			if (this.agent.isPlayer == 0)
			{
				this.agent.agentHealthBar.ChangeHealth();
			}
			// Converted zombies lose any equipped projectile weapon.
			if (this.agent.inventory.equippedWeapon != null && this.agent.inventory.equippedWeapon.itemType == "WeaponProjectile")
			{
				this.agent.inventory.UnequipWeapon(false);
			}
			this.zombieResurrecting = false;
			this.agent.objectSprite.SetRenderer("Off");
		}
		// In multiplayer the revival is also sent through objectMult.
		if (this.gc.multiplayerMode)
		{
			this.agent.objectMult.Resurrect();
		}
		// Speed is recomputed and physics chosen by whether the agent stands on ice.
		this.agent.FindSpeed();
		if (this.agent.onIce)
		{
			this.agent.movement.SetPhysics("Ice");
		}
		else
		{
			this.agent.movement.SetPhysics("Normal");
		}
		// A revived follower resumes following its employer.
		if (this.agent.employer != null)
		{
			this.agent.SetFollowing(this.agent.employer);
		}
		if (this.agent.barrelMonkey)
		{
			this.agent.statusEffects.AddTrait("Enraged");
		}
		if (this.agent.oma.bodyGuarded)
		{
			this.agent.BodyguardedSorryMutiny();
		}
		this.agent.agentHitboxScript.wholeBodyMode = 1;
		this.agent.agentHitboxScript.MustRefresh();
		this.agent.agentHitboxScript.UpdateAnim();
		// Each local player's active interaction helper is refreshed, since the revived agent's
		// interaction options may have changed.
		for (int i = 0; i < this.gc.playerAgentList.Count; i++)
		{
			Agent agent2 = this.gc.playerAgentList[i];
			if (agent2.localPlayer && agent2.interactionHelper.isActiveAndEnabled)
			{
				agent2.interactionHelper.StartCoroutine(agent2.interactionHelper.RefreshMe());
			}
		}
	}

	/// <summary>
	/// Waits one frame at a time until possession ends, then takes 15 health, or leaves the agent
	/// at 1 when health is 15 or less. Example: health 40 becomes 25; health 10 gets
	/// ChangeHealth(-9) and ends at 1.
	/// </summary>
	private IEnumerator ChangeHealthAfterPossessing()
	{
		while (this.agent.possessing)
		{
			yield return null;
		}
		if (this.agent.health > 15f)
		{
			this.ChangeHealth(-15f);
		}
		else
		{
			this.ChangeHealth(-this.agent.health + 1f);
		}
		yield break;
	}

	/// <summary>
	/// Fires at health above 0 and at most 15, or at most 10 under LowHealth; example: health 12
	/// fires normally but not under LowHealth. With isEndOfFrame the item is used at once,
	/// otherwise useQuickEscapeTeleporter is set for a later call.
	/// </summary>
	public void UseQuickEscapeTeleporter(bool isEndOfFrame)
	{
		if (this.agent.health <= 15f && this.agent.health > 0f && !this.agent.possessing && this.agent.localPlayer && this.agent.inventory.HasItem("QuickEscapeTeleporter"))
		{
			bool flag = true;
			if (this.gc.challenges.Contains("LowHealth"))
			{
				flag = false;
				if (this.agent.health <= 10f)
				{
					flag = true;
				}
			}
			// Skipped when GotNonHitDamage reports damage from something other than a hit, or the
			// agent has CantTeleport.
			if (flag && !this.GotNonHitDamage() && !this.hasTrait("CantTeleport"))
			{
				if (isEndOfFrame)
				{
					this.agent.inventory.FindItem("QuickEscapeTeleporter").UseItem();
				}
				else
				{
					this.agent.useQuickEscapeTeleporter = true;
				}
			}
		}
	}

	/// <summary>
	/// Runs on a dying non-player agent, not on a knocked-out one; killProfiterActivated makes it
	/// reward the last attacker at most once for this agent.
	/// </summary>
	public void ActivateKillProfiter()
	{
		if (!this.agent.KnockedOut() && this.agent.isPlayer == 0 && this.agent.lastHitByAgent != null && !this.killProfiterActivated)
		{
			this.killProfiterActivated = true;
			// Pays 5 money per kill up to 20 charges per killer, with no cap under NoLimits, and
			// only once loading has fully completed.
			if (this.agent.lastHitByAgent.inventory.HasItem("KillProfiter") && this.gc.loadCompleteReally && (this.agent.lastHitByAgent.statusEffects.killProfiterCharges < 20 || this.gc.challenges.Contains("NoLimits")))
			{
				InvItem invItem = new InvItem();
				invItem.invItemName = "Money";
				invItem.invItemCount = 5;
				invItem.SetupDetails(false);
				this.gc.spawnerMain.SpawnStatusText(this.agent.lastHitByAgent, "ItemPickup", invItem.invItemName, "", "ItemPickUp", invItem.invItemCount.ToString());
				this.agent.lastHitByAgent.inventory.AddItem(invItem);
				this.agent.lastHitByAgent.statusEffects.killProfiterCharges++;
			}
			if (this.agent.lastHitByAgent.inventory.HasItem("KillProfiterAmmo"))
			{
				// For a remote killer the server sends the ammo RPC and also runs the ammo step
				// locally, whereas the health step below runs either the RPC or the local call.
				if (this.gc.serverPlayer && !this.agent.lastHitByAgent.localPlayer && this.gc.multiplayerMode)
				{
					this.agent.lastHitByAgent.objectMult.CallRpcItemFunction("KillProfiterAmmo");
				}
				this.agent.lastHitByAgent.statusEffects.ActivateKillProfiterAmmo();
			}
			if (this.agent.lastHitByAgent.inventory.HasItem("KillProfiterHealth"))
			{
				if (this.gc.serverPlayer && !this.agent.lastHitByAgent.localPlayer && this.gc.multiplayerMode)
				{
					this.agent.lastHitByAgent.objectMult.CallRpcItemFunction("KillProfiterHealth");
				}
				else
				{
					this.agent.lastHitByAgent.statusEffects.ActivateKillProfiterHealth();
				}
			}
		}
	}

	/// <summary>
	/// Only every third call refills ammo; the counter then resets to 0.
	/// </summary>
	public void ActivateKillProfiterAmmo()
	{
		this.killProfiterAmmoCount++;
		if (this.killProfiterAmmoCount >= 3)
		{
			this.killProfiterAmmoCount = 0;
			List<InvItem> list = new List<InvItem>();
			foreach (InvItem invItem in this.agent.agentInvDatabase.InvItemList)
			{
				// Eligible items are projectile weapons below maxAmmo that allow refills and are
				// not in NotRealWeapons.
				if (invItem.itemType == "WeaponProjectile" && invItem.invItemCount < invItem.maxAmmo && !invItem.noRefills && !invItem.Categories.Contains("NotRealWeapons"))
				{
					list.Add(invItem);
				}
			}
			if (list.Count > 0)
			{
				for (int i = 0; i < list.Count; i++)
				{
					InvItem invItem2 = list[i];
					// 15% of maxAmmo, truncated, divided by 3 under LowHealth or by 2 under
					// EveryoneHatesYou, and at least 1. Example: maxAmmo 40 gives 6, or 2 under
					// LowHealth; maxAmmo 5 gives 0, raised to 1.
					int num = (int)((float)invItem2.maxAmmo * 0.15f);
					if (this.gc.challenges.Contains("LowHealth"))
					{
						num /= 3;
					}
					else if (this.gc.challenges.Contains("EveryoneHatesYou"))
					{
						num /= 2;
					}
					if (num == 0)
					{
						num = 1;
					}
					this.gc.mainGUI.invInterface.DirtySlots();
					invItem2.invItemCount += num;
					// The count is capped at maxAmmo, though the status text still shows the full
					// num added.
					if (invItem2.invItemCount > invItem2.maxAmmo)
					{
						invItem2.invItemCount = invItem2.maxAmmo;
					}
					this.gc.spawnerMain.SpawnStatusText(this.agent, "ItemPickup", invItem2.invItemName, "", "ItemPickUp", num.ToString());
				}
			}
		}
	}

	public void ActivateKillProfiterHealth()
	{
		// A dead agent gains no health from this.
		if (this.agent.health > 0f)
		{
			this.agent.statusEffects.ChangeHealth(5f);
		}
	}

	public void ActivateBloodlust(int healthNum)
	{
		if (this.agent.health > 0f)
		{
			this.agent.statusEffects.ChangeHealth((float)healthNum);
		}
	}

	/// <summary>
	/// NetworkInstanceId.Invalid marks text that did not come from a client.
	/// </summary>
	public void CreateBuffText(string buffText)
	{
		this.CreateBuffText(buffText, NetworkInstanceId.Invalid);
	}

	public void CreateBuffText(string buffText, NetworkInstanceId cameFromClient)
	{
		// No status text is spawned once the level has finished immediately.
		if (!this.agent.finishedLevelImmediate)
		{
			this.gc.spawnerMain.SpawnStatusText(this.agent, "Buff", buffText, "StatusEffect", cameFromClient);
		}
	}

	public void CreateDebuffText(string debuffText)
	{
		this.CreateDebuffText(debuffText, NetworkInstanceId.Invalid);
	}

	public void CreateDebuffText(string debuffText, NetworkInstanceId cameFromClient)
	{
		if (!this.agent.finishedLevelImmediate)
		{
			this.gc.spawnerMain.SpawnStatusText(this.agent, "Debuff", debuffText, "StatusEffect", cameFromClient);
		}
	}

	/// <summary>
	/// Picks a random effect, adds hate toward otherAgent unless it is null or this agent itself,
	/// then applies the effect with text shown.
	/// </summary>
	public string GiveRandomStatusEffect(Agent otherAgent, Agent causingAgent)
	{
		string text = this.GiveRandomStatusEffect();
		if (this.agent != otherAgent && otherAgent != null)
		{
			this.agent.relationships.AddRelHate(otherAgent, this.GetStatusEffectHate(text));
		}
		this.AddStatusEffect(text, true, causingAgent);
		return text;
	}

	public string GiveRandomStatusEffect()
	{
		// Chooses among nine names: the two leading arguments plus the array.
		string text = this.gc.Choose<string>("Poisoned", "Slow", new string[]
		{
			"Fast",
			"Strength",
			"Weak",
			"Paralyzed",
			"Accurate",
			"RegenerateHealth",
			"Confused"
		});
		return text;
	}

	/// <summary>
	/// A wider pool than GiveRandomStatusEffect, including Giant, Invincible, Invisible and
	/// Resurrection.
	/// </summary>
	public string ChooseRandomStatusEffectLake()
	{
		return this.gc.Choose<string>("Poisoned", "Slow", new string[]
		{
			"Weak",
			"Confused",
			"Shrunk",
			"Fast",
			"Strength",
			"Accurate",
			"RegenerateHealth",
			"AlwaysCrit",
			"Giant",
			"Invincible",
			"Invisible",
			"Resurrection"
		});
	}

	public string ChooseRandomBadStatusEffect()
	{
		return this.gc.Choose<string>("Poisoned", "Slow", new string[]
		{
			"Paralyzed",
			"Acid",
			"Weak",
			"Confused"
		});
	}

	public string ChooseRandomDartStatusEffect()
	{
		return this.gc.Choose<string>("Poisoned", "Slow", new string[]
		{
			"Acid",
			"Weak",
			"Confused"
		});
	}

	public string ChooseRandomDrugDealerStatusEffect()
	{
		// Assassination targets cannot receive Resurrection from this pool.
		if (this.agent.oma.assassinTarget)
		{
			return this.gc.Choose<string>("Fast", "Strength", new string[]
			{
				"RegenerateHealth",
				"AlwaysCrit",
				"Invisible"
			});
		}
		return this.gc.Choose<string>("Fast", "Strength", new string[]
		{
			"RegenerateHealth",
			"AlwaysCrit",
			"Invisible",
			"Resurrection"
		});
	}

	public string GiveRandomBadStatusEffect()
	{
		string text = this.ChooseRandomBadStatusEffect();
		// Applied through AddStatusEffectSpecial with no agents attached.
		this.AddStatusEffectSpecial(text, null, null, false);
		return text;
	}

	public string GiveRandomDartStatusEffect()
	{
		string text = this.ChooseRandomDartStatusEffect();
		this.AddStatusEffectSpecial(text, null, null, false);
		return text;
	}

	public bool isPositiveStatusEffect(string statusEffectName)
	{
		// Ten names count as positive; any other name, including an unknown one, returns false.
		return statusEffectName == "Fast" || statusEffectName == "Strength" || statusEffectName == "RegenerateHealth" || statusEffectName == "AlwaysCrit" || statusEffectName == "Invisible" || statusEffectName == "Resurrection" || statusEffectName == "ElectroTouch" || statusEffectName == "Accurate" || statusEffectName == "Giant" || statusEffectName == "Invincible";
	}

	public bool IsAntidoteEffect(string statusEffectName)
	{
		// Names in this list are the ones treated as removable by an antidote.
		return statusEffectName == "Acid" || statusEffectName == "BadVision" || statusEffectName == "Confused" || statusEffectName == "Cyanide" || statusEffectName == "DecreaseAllStats" || statusEffectName == "Dizzy" || statusEffectName == "DizzyB" || statusEffectName == "Enraged" || statusEffectName == "FeelingUnlucky" || statusEffectName == "Slow" || statusEffectName == "Frozen" || statusEffectName == "HearingBlocked" || statusEffectName == "Nicotine" || statusEffectName == "Paralyzed" || statusEffectName == "Shrunk" || statusEffectName == "Tranquilized" || statusEffectName == "Poisoned" || statusEffectName == "Electrocuted" || statusEffectName == "Weak";
	}

	public int GetStatusEffectTime(string statusEffectName)
	{
		// A name that leaves the switch without setting num keeps this 0, which becomes 9999 at
		// the end; the default case sets 9999 itself, so unlisted names are permanent too.
		int num = 0;
		// Euphoric, or FeelingGood together with the super special ability, makes Accurate, Fast
		// and KillerThrower last 9999.
		bool flag = false;
		if (this.hasTrait("Euphoric"))
		{
			flag = true;
		}
		else if (this.hasTrait("FeelingGood") && this.agent.oma.superSpecialAbility)
		{
			flag = true;
		}
		// Boosts ChargeLevel2 to ChargeLevel4 from 20 to 30 before trait scaling.
		bool rechargeBoost = this.hasTrait("Rechargeable2") || (this.agent.agentName == "RobotPlayer" && this.agent.oma.superSpecialAbility);
		switch (statusEffectName)
		{
		case "DeliverPackage":
			break;
		case "AboveTheLaw":
			num = 9999;
			break;
		case "Accurate":
			num = flag ? 9999 : 30;
			break;
		case "Acid":
			num = 2;
			break;
		case "AlwaysCrit":
			num = 20;
			break;
		case "BadVision":
			num = 30;
			break;
		case "Confused":
			num = 30;
			break;
		case "Cyanide":
			num = 2;
			break;
		case "BlockDebuffs":
			num = 30;
			break;
		case "DecreaseAllStats":
			num = 30;
			break;
		case "Dizzy":
			num = 7;
			break;
		case "DizzyB":
			num = 5;
			break;
		case "Drunk":
			num = 30;
			break;
		case "Electrocuted":
			num = 4;
			break;
		case "ElectroTouch":
			num = 30;
			break;
		case "Enraged":
			num = this.agent.barrelMonkey ? 9999 : 30;
			break;
		case "ExtraLife":
			num = 9999;
			break;
		case "Fast":
			num = flag ? 9999 : 30;
			break;
		case "FeelingLucky":
			num = 60;
			break;
		case "FeelingUnlucky":
			num = 60;
			break;
		case "Frozen":
			num = 10;
			break;
		case "Giant":
			num = this.hasTrait("ActualGiant") ? 9999 : 15;
			break;
		case "HearingBlocked":
			num = 30;
			break;
		case "InDebt":
		case "InDebt2":
		case "InDebt3":
		case "Revenue":
		case "OweCops1":
		case "OweCops2":
			num = 9999;
			break;
		case "IncreaseAllStats":
			num = 60;
			break;
		case "Invincible":
			num = 15;
			break;
		case "Invisible":
			num = 15;
			break;
		case "InvisibleLimited":
			num = 10;
			break;
		case "InvisiblePermanent":
			num = 9999;
			break;
		case "KillerThrower":
			num = flag ? 9999 : 30;
			break;
		case "Loud":
			num = 30;
			break;
		case "MindControlled":
			num = 9999;
			break;
		case "NiceSmelling":
			num = 9999;
			break;
		case "Nicotine":
			num = 20;
			break;
		case "NumbToPain":
			num = 30;
			break;
		case "OnFire":
			num = 30;
			break;
		case "Paralyzed":
			num = (this.agent.agentName == "Robot") ? 30 : 15;
			break;
		case "Poisoned":
			num = 15;
			break;
		case "RegenerateHealth":
			num = 15;
			break;
		case "Resurrection":
			num = 9999;
			break;
		case "Shrunk":
			num = 20;
			break;
		case "Slow":
			num = 20;
			break;
		case "Strength":
			num = 30;
			break;
		case "Tranquilized":
			// Reapplying Tranquilized adds 4 to tranqTime, clamped to 0 through 10; example: 8
			// becomes 10.
			if (this.hasStatusEffect("Tranquilized"))
			{
				this.agent.tranqTime = Mathf.Clamp(this.agent.tranqTime + 4, 0, 10);
			}
			num = 9999;
			break;
		case "Weak":
			num = 20;
			break;
		case "Wet":
			num = 30;
			break;
		case "Withdrawal":
			num = 9999;
			break;
		case "FeelingGood":
			num = 40;
			break;
		case "ChargeLevel4":
		case "ChargeLevel3":
		case "ChargeLevel2":
			num = rechargeBoost ? 30 : 20;
			break;
		case "ChargeLevel1":
			num = 9999;
			break;
		case "WerewolfEffect":
			// A secret werewolf non-player keeps the effect at 9999; super special or
			// WerewolfLastLonger gives 20, otherwise 15.
			if (this.agent.isPlayer == 0 && this.agent.oma.secretWerewolf)
			{
				num = 9999;
			}
			else if (this.agent.oma.superSpecialAbility || this.hasTrait("WerewolfLastLonger"))
			{
				num = 20;
			}
			else
			{
				num = 15;
			}
			break;
		case "ZombieSpirit":
			num = 9999;
			break;
		case "MindControlling":
			num = 30;
			break;
		default:
			num = 9999;
			break;
		}
		// StatusEffectsLonger2 doubles and otherwise StatusEffectsLonger multiplies by 1.5, then
		// StatusEffectsShorter halves, truncating each time. Example: Slow 20 with Longer and
		// Shorter becomes 30, then 15; Dizzy 7 with Longer becomes 10.
		if (this.hasTrait("StatusEffectsLonger2") && num != 9999)
		{
			num = (int)((float)num * 2f);
		}
		else if (this.hasTrait("StatusEffectsLonger") && num != 9999)
		{
			num = (int)((float)num * 1.5f);
		}
		if (this.hasTrait("StatusEffectsShorter") && num != 9999)
		{
			num = (int)((float)num * 0.5f);
		}
		if (num == 0)
		{
			num = 9999;
		}
		return num;
	}

	/// <summary>
	/// Adjusts only the first entry with this name; a negative timeChange shortens it, and the
	/// effect is removed once curTime reaches 0 or less.
	/// </summary>
	public void ChangeStatusEffectTime(string statusEffectName, int timeChange)
	{
		for (int i = 0; i < this.StatusEffectList.Count; i++)
		{
			StatusEffect statusEffect = this.StatusEffectList[i];
			if (statusEffect.statusEffectName == statusEffectName)
			{
				statusEffect.curTime += timeChange;
				// Only the local player's status display is refreshed.
				if (this.agent.isPlayer != 0 && this.agent.localPlayer)
				{
					this.myStatusEffectDisplay.RefreshStatusEffectText();
				}
				if (statusEffect.curTime <= 0)
				{
					this.RemoveStatusEffect(statusEffectName);
					break;
				}
				break;
			}
		}
	}

	public void AddictCheck()
	{
		// Runs only where the agent is controlled: on the server for non-players and its local
		// player, on a client for its own player.
		if (((this.gc.serverPlayer && (this.agent.isPlayer == 0 || this.agent.localPlayer)) || (!this.gc.serverPlayer && this.agent.localPlayer)) && this.hasTrait("Addict"))
		{
			if (this.hasStatusEffect("FeelingGood"))
			{
				// An active FeelingGood is re-added without text and with dontPrevent, and
				// Withdrawal is left untouched.
				this.AddStatusEffect("FeelingGood", false, true);
				return;
			}
			if (this.hasStatusEffect("Withdrawal"))
			{
				this.RemoveStatusEffect("Withdrawal", false);
			}
		}
	}

	public void AddStatusEffect(string statusEffectName, Agent otherAgent)
	{
		NetworkInstanceId networkInstanceId = this.agent.objectMult.IsFromClient();
		// Text is shown only when otherAgent is given, and otherAgent is passed as the causing
		// agent; no hate is added here.
		this.AddStatusEffect(statusEffectName, otherAgent != null, otherAgent, networkInstanceId, false, -1);
	}

	public void AddStatusEffect(string statusEffectName, Agent otherAgent, Agent causingAgent)
	{
		this.AddStatusEffect(statusEffectName, otherAgent, causingAgent, 0);
	}

	/// <summary>
	/// dontAddHate 0 means hate is added; causingAgent, not otherAgent, is recorded as the cause of
	/// the effect.
	/// </summary>
	public void AddStatusEffect(string statusEffectName, Agent otherAgent, Agent causingAgent, int dontAddHate)
	{
		NetworkInstanceId networkInstanceId = this.agent.objectMult.IsFromClient();
		this.AddStatusEffect(statusEffectName, true, causingAgent, networkInstanceId, false, -1);
		if (this.agent != otherAgent && otherAgent != null && dontAddHate == 0)
		{
			this.agent.relationships.AddRelHate(otherAgent, this.GetStatusEffectHate(statusEffectName));
		}
	}

	public void AddStatusEffect(string statusEffectName)
	{
		NetworkInstanceId networkInstanceId = this.agent.objectMult.IsFromClient();
		this.AddStatusEffect(statusEffectName, true, null, networkInstanceId, false, -1);
	}

	public void AddStatusEffect(string statusEffectName, int specificTime)
	{
		NetworkInstanceId networkInstanceId = this.agent.objectMult.IsFromClient();
		// specificTime overrides the looked-up duration; the other overloads pass -1.
		this.AddStatusEffect(statusEffectName, true, null, networkInstanceId, false, specificTime);
	}

	public void AddStatusEffect(string statusEffectName, bool showText)
	{
		NetworkInstanceId networkInstanceId = this.agent.objectMult.IsFromClient();
		this.AddStatusEffect(statusEffectName, showText, null, networkInstanceId, false, -1);
	}

	public void AddStatusEffect(string statusEffectName, bool showText, bool dontPrevent)
	{
		NetworkInstanceId networkInstanceId = this.agent.objectMult.IsFromClient();
		// dontPrevent is forwarded unchanged; the other overloads without it pass false.
		this.AddStatusEffect(statusEffectName, showText, null, networkInstanceId, dontPrevent, -1);
	}

	public void AddStatusEffect(string statusEffectName, bool showText, bool dontPrevent, int specificTime)
	{
		NetworkInstanceId networkInstanceId = this.agent.objectMult.IsFromClient();
		this.AddStatusEffect(statusEffectName, showText, null, networkInstanceId, dontPrevent, specificTime);
	}

	public void AddStatusEffect(string statusEffectName, Agent otherAgent, Agent causingAgent, bool dontPrevent)
	{
		NetworkInstanceId networkInstanceId = this.agent.objectMult.IsFromClient();
		this.AddStatusEffect(statusEffectName, true, causingAgent, networkInstanceId, dontPrevent, -1);
		if (this.agent != otherAgent && otherAgent != null)
		{
			this.agent.relationships.AddRelHate(otherAgent, this.GetStatusEffectHate(statusEffectName));
		}
	}

	public void AddStatusEffect(string statusEffectName, bool showText, Agent causingAgent)
	{
		NetworkInstanceId networkInstanceId = this.agent.objectMult.IsFromClient();
		this.AddStatusEffect(statusEffectName, showText, causingAgent, networkInstanceId, false, -1);
	}

	/// <summary>
	/// Uses the given cameFromClient instead of asking objectMult.IsFromClient.
	/// </summary>
	public void AddStatusEffect(string statusEffectName, bool showText, Agent causingAgent, NetworkInstanceId cameFromClient)
	{
		this.AddStatusEffect(statusEffectName, showText, causingAgent, cameFromClient, false, -1);
	}

	public void AddStatusEffect(string statusEffectName, bool showText, Agent causingAgent, NetworkInstanceId cameFromClient, bool dontPrevent)
	{
		this.AddStatusEffect(statusEffectName, showText, causingAgent, cameFromClient, dontPrevent, -1);
	}
}
