/*
 * Handles three close-contact abilities: enslaving another agent, biting one to drain its health,
 * and cannibalizing one. Each Start method links the two agents both ways (SetArrestingAgent or
 * SetBitingAgent on the actor, the matching getting-arrested or getting-bit link on the target),
 * stops their pathing and refreshes the hitbox animation, and a multiplayer server relays it
 * through objectMult.SpecialAbility. The Bite and Cannibalize coroutines then tick every 0.1
 * seconds, apply their effect every few ticks while both agents hold still, and finish through
 * StopBitingLocal or StopCannibalizing. For the local player, BiteCannibalizeCancelCheck runs
 * alongside and can end either one early; its handle and the biteCoroutine and
 * cannibalizeCoroutine handles are cleared by the stop methods.
 */
using System.Collections;
using UnityEngine;

public partial class StatusEffects : MonoBehaviour
{
	public void StartEnslave(Agent chosenAgent)
	{
		// Ends whatever the target was doing before the hold starts, so the interaction links set
		// below are not left mixed with an older interaction.
		chosenAgent.StopInteraction(byChosenAgent: true);
		if (gc.multiplayerMode && gc.serverPlayer)
		{
			// Only the server relays the start to the other machines.
			agent.objectMult.SpecialAbility("StartEnslave", chosenAgent);
		}
		chosenAgent.interactingAgent = agent;
		chosenAgent.someoneInteracting = true;
		agent.interactionHelper.interactionObject = chosenAgent.go;
		if (agent.localPlayer)
		{
			agent.worldSpaceGUI.ShowObjectNameDisplay();
			agent.worldSpaceGUI.objectNameDisplayText.text = chosenAgent.agentRealName;
			// Started on agent rather than on the target, so this coroutine runs on the enslaver's
			// component.
			agent.StartCoroutine(chosenAgent.Operating(agent, null, 2f, true, "Enslaving"));
		}
		if (gc.multiplayerMode)
		{
			// The interaction collider is widened to 1.7 by 1.7 only in multiplayer.
			agent.interactionHelper.boxCollider2D.size = new Vector2(1.7f, 1.7f);
		}
		// The hold is two-sided: the target records who is arresting it, and at the next step the
		// agent stores the target as its arrestingAgent, which the Enslave coroutine polls.
		chosenAgent.SetGettingArrestedByAgent(agent);
		// An invisible enslaver is not blamed; otherwise the target turns Hateful with a hate
		// value of 15.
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
		// Wakes the target, clears its sitting direction and blocks sleep while held, then redraws
		// its animation at the end.
		chosenAgent.agentHitboxScript.MustRefresh();
		chosenAgent.sleeping = false;
		chosenAgent.oma.sittingDir = 0;
		chosenAgent.cantSleep = true;
		if (gc.serverPlayer)
		{
			// Only the server removes the Electrocuted effect.
			chosenAgent.statusEffects.RemoveStatusEffect("Electrocuted");
		}
		chosenAgent.agentHitboxScript.UpdateAnim();
	}

	/// <summary>
	/// Runs while agent.arrestingAgent is set, every 0.1 seconds keeping the held agent Hateful at
	/// 15 unless the enslaver is invisible. The counter makes a noise every fifth tick: 0 triggers
	/// the noise and becomes 5, then 4, 3, 2, 1, 0 over the next ticks, so one noise about every
	/// 0.5 seconds.
	/// </summary>
	public IEnumerator Enslave()
	{
		int myTime = 0;
		do
		{
			if (myTime == 0 && agent.arrestingAgent != null)
			{
				gc.spawnerMain.SpawnNoise(agent.tr.position, 1f, agent.arrestingAgent, "Normal", agent.arrestingAgent);
				myTime = 5;
			}
			myTime--;
			if (agent.arrestingAgent != null)
			{
				if (!agent.invisible)
				{
					agent.arrestingAgent.relationships.SetRel(agent, "Hateful");
					agent.arrestingAgent.relationships.SetRelHate(agent, 15);
				}
				yield return new WaitForSeconds(0.1f);
				continue;
			}
			// Once the link is cleared elsewhere the loop exits and the coroutine ends.
			break;
		}
		while (agent.arrestingAgent != null);
	}

	public void StartBiting(Agent chosenAgent)
	{
		chosenAgent.StopInteraction(byChosenAgent: true);
		if (gc.multiplayerMode && gc.serverPlayer)
		{
			agent.objectMult.SpecialAbility("StartBiting", chosenAgent);
		}
		agent.SetBitingAgent(chosenAgent);
		// Death attribution is set up front so that a death during the bite is credited to this
		// agent with the method "Bite".
		chosenAgent.lastHitByAgent = agent;
		chosenAgent.justHitByAgent2 = agent;
		chosenAgent.deathMethod = "Bite";
		chosenAgent.deathKiller = agent.agentName;
		chosenAgent.SetGettingBitByAgent(agent);
		agent.agentHitboxScript.MustRefresh();
		agent.agentHitboxScript.UpdateAnim();
		agent.pathing = 0;
		agent.movement.PathStop();
		agent.gun.HideGun();
		// Zeroes the target's velocity so it does not drift out of the bite's distance check.
		chosenAgent.rb.velocity = Vector2.zero;
		if (!agent.localPlayer)
		{
			// The bite sound here is played only when agent is not the local player.
			gc.audioHandler.Play(agent, "Bite");
		}
	}

	/// <summary>
	/// Cleanup from the victim's side before StopBiting. A player victim gets its gameplay buttons
	/// unlocked (0 is the counterpart of the 1 set in Bite), directly for a local player using the
	/// zero-based index isPlayer - 1, or by RPC for a remote one. A living victim is also marked as
	/// just hit by the biter and made Dizzy.
	/// </summary>
	public void StopBitingLocal(Agent myBitingAgent)
	{
		if (myBitingAgent.isPlayer > 0)
		{
			if (myBitingAgent.localPlayer)
			{
				gc.playerControl.SetCantPressGameplayButtons("Bite", 0, myBitingAgent.isPlayer - 1);
			}
			else
			{
				myBitingAgent.objectMult.CallRpcCantPressGameplayButtons(false, "Bite");
			}
		}
		if (!myBitingAgent.dead)
		{
			myBitingAgent.SetJustHitByAgent(agent);
		}
		if (!myBitingAgent.dead)
		{
			myBitingAgent.statusEffects.AddStatusEffect("Dizzy");
		}
		StopBiting(myBitingAgent);
		// Redraws the victim's animation after StopBiting has removed the links.
		if (myBitingAgent != null)
		{
			myBitingAgent.agentHitboxScript.MustRefresh();
			myBitingAgent.agentHitboxScript.UpdateAnim();
		}
	}

	public void StopBiting(Agent chosenAgent)
	{
		// The cancel-check coroutine and isOperating exist only on the local player's side, so
		// only that side clears them.
		if (agent.localPlayer)
		{
			if (biteCannibalizeCancelCheckCoroutine != null)
			{
				StopCoroutine(biteCannibalizeCancelCheckCoroutine);
				biteCannibalizeCancelCheckCoroutine = null;
			}
			agent.isOperating = false;
		}
		biteCoroutine = null;
		if (gc.multiplayerMode && gc.serverPlayer)
		{
			agent.objectMult.SpecialAbility("StopBiting", chosenAgent);
		}
		// Matches the full-health exit in Bite: a player biter at full health without
		// superSpecialAbility or BiteFullHealth says FullOfBlood.
		if (agent.health >= agent.healthMax && agent.isPlayer != 0 && !agent.oma.superSpecialAbility && !hasTrait("BiteFullHealth"))
		{
			agent.SayDialogue("FullOfBlood");
		}
		// Prefers unlinking through agent.bitingAgent; if that is already null, the victim's own
		// link is cleared directly so it is not left marked as being bitten.
		if (agent.bitingAgent != null)
		{
			agent.bitingAgent.SetGettingBitByAgent(null);
			agent.SetBitingAgent(null);
		}
		else
		{
			chosenAgent.SetGettingBitByAgent(null);
		}
		agent.agentHitboxScript.MustRefresh();
		agent.agentHitboxScript.UpdateAnim();
	}

	/// <summary>
	/// Polls input each frame for the local biter; biteType 0 stops a bite, 1 stops cannibalizing.
	/// Input is ignored until both more than 0.2 seconds and more than two frames have passed. The
	/// loop never exits by itself; StopBiting and StopCannibalizing stop it through
	/// biteCannibalizeCancelCheckCoroutine and reset isOperating.
	/// </summary>
	private IEnumerator BiteCannibalizeCancelCheck(Agent myBitingAgent, int biteType)
	{
		int numTicks = 0;
		float timeBiting = 0f;
		agent.isOperating = true;
		while (true)
		{
			yield return null;
			if (timeBiting > 0.2f && numTicks > 2 && (gc.playerControl.keyCheck(buttonType.Cancel, agent) || gc.playerControl.keyCheck(buttonType.SpecialAbility, agent) || gc.playerControl.keyCheck(buttonType.Attack, agent)))
			{
				if (biteType == 0)
				{
					if (biteCoroutine != null)
					{
						StopCoroutine(biteCoroutine);
					}
					StopBitingLocal(myBitingAgent);
				}
				else if (biteType == 1)
				{
					if (cannibalizeCoroutine != null)
					{
						StopCoroutine(cannibalizeCoroutine);
					}
					StopCannibalizing(myBitingAgent, doGibs: false);
				}
			}
			// Time and tick counts grow after the check, so the first frame never passes it.
			timeBiting += Time.deltaTime;
			numTicks++;
		}
	}

	/// <summary>
	/// Drains the victim's health in ticks of 0.1 seconds, biting every few ticks until a limit, an
	/// interruption or movement ends it, then always calls StopBitingLocal.
	/// </summary>
	public IEnumerator Bite(Agent chosenAgent)
	{
		if (agent.localPlayer)
		{
			biteCannibalizeCancelCheckCoroutine = StartCoroutine(BiteCannibalizeCancelCheck(chosenAgent, 0));
		}
		agent.SetBitingAgent(chosenAgent);
		relStatus relCode = chosenAgent.relationships.GetRelCode(agent);
		// Victims Aligned, Loyal or Submissive toward the biter do not turn hostile, nor does any
		// victim of an invisible biter.
		if (!agent.invisible && relCode != relStatus.Aligned && relCode != relStatus.Loyal && relCode != relStatus.Submissive)
		{
			chosenAgent.relationships.SetRel(agent, "Hateful");
			chosenAgent.relationships.SetRelHate(agent, 15);
		}
		chosenAgent.SetGettingBitByAgent(agent);
		// The victim is cached so later changes to agent.bitingAgent are caught by comparing
		// against it.
		Agent myBitingAgent = agent.bitingAgent;
		Vector3 agentPosition = Vector3.zero;
		Vector3 myBitingAgentPosition = Vector3.zero;
		int myTime = 0;
		// Until foundPositions is set, distance checks pass, so the first bite needs no stored
		// position.
		bool foundPositions = false;
		float maxDist = 0.64f;
		// The leeway doubles to 1.28 when the server runs a remote player's bite or when this
		// machine is a client.
		if ((gc.serverPlayer && agent.isPlayer != 0 && !agent.localPlayer) || !gc.serverPlayer)
		{
			maxDist = 1.28f;
		}
		int numBites = 0;
		// The NPC limit only binds when the biter is an NPC; it is 6, or 8 for an NPC victim. The
		// loop breaks once numBites exceeds it, so a limit of 8 allows nine bites.
		int npcBiteLimit = 6;
		try
		{
			myBitingAgent.agentHitboxScript.MustRefresh();
			myBitingAgent.agentHitboxScript.UpdateAnim();
			myBitingAgent.pathing = 0;
			myBitingAgent.movement.PathStop();
			if (myBitingAgent.isPlayer > 0)
			{
				if (myBitingAgent.localPlayer)
				{
					myBitingAgent.mainGUI.HideEverything();
					myBitingAgent.worldSpaceGUI.HideEverything();
					myBitingAgent.mainGUI.invInterface.HideTarget();
					// Locks the local player victim's gameplay buttons; StopBitingLocal releases
					// them with 0.
					gc.playerControl.SetCantPressGameplayButtons("Bite", 1, myBitingAgent.isPlayer - 1);
				}
				else
				{
					myBitingAgent.objectMult.CallRpcCantPressGameplayButtons(cantPress: true, "Bite");
				}
			}
			if (myBitingAgent.isPlayer == 0)
			{
				npcBiteLimit = 8;
			}
			// Clears the victim's own bitingAgent, so it is not biting anyone while being bitten.
			myBitingAgent.SetBitingAgent(null);
		}
		catch
		{
			// On an error an NPC biter logs and gives up a Bite default goal; the loop still runs
			// afterwards.
			if (agent.isPlayer == 0)
			{
				Debug.LogError("Error in NPC Bite 1: " + agent);
				if (agent.defaultGoalCode == goalType.Bite)
				{
					agent.SetDefaultGoal(agent.previousDefaultGoal);
				}
			}
		}
		do
		{
			try
			{
				// A bite lands only when myTime is 0. It is then set to 3, or 2 with
				// superSpecialAbility or BiteFaster, and drops by one per tick, so bites come
				// every third or every second tick.
				if (myTime == 0 && agent.bitingAgent == myBitingAgent)
				{
					// Both agents must stay within maxDist of where they stood when positions were
					// recorded.
					if ((Vector2.Distance(agent.tr.position, agentPosition) < maxDist && Vector2.Distance(myBitingAgent.tr.position, myBitingAgentPosition) < maxDist) || !foundPositions)
					{
						numBites++;
						int num2 = 0;
						// Heal amount: under the LowHealth challenge it is 1, or gc.Choose over
						// 1,1,1,2,2 with the bonus; otherwise gc.Choose over 1,1,1,2,2, or over
						// 2,2,3,3,4 with the bonus.
						if (gc.challenges.Contains("LowHealth"))
						{
							num2 = 1;
							if (agent.oma.superSpecialAbility || hasTrait("BiteGainMoreHealth"))
							{
								num2 = gc.Choose(1, 1, 1, 2, 2);
							}
						}
						else
						{
							num2 = gc.Choose(1, 1, 1, 2, 2);
							if (agent.oma.superSpecialAbility || hasTrait("BiteGainMoreHealth"))
							{
								num2 = gc.Choose(2, 2, 3, 3, 4);
							}
						}
						// When the server runs a remote player's bite, the health change goes by
						// RPC to that player's machine; otherwise it is applied here.
						if (gc.serverPlayer && agent.isPlayer != 0 && !agent.localPlayer)
						{
							agent.objectMult.CallRpcChangeHealthFromServer(num2);
						}
						else
						{
							ChangeHealth(num2);
						}
						myBitingAgent.lastHitByAgent = agent;
						myBitingAgent.justHitByAgent2 = agent;
						myBitingAgent.deathMethod = "Bite";
						myBitingAgent.deathKiller = agent.agentName;
						if (gc.serverPlayer)
						{
							// Alignment checks and follower alerts run only on the server.
							myBitingAgent.relationships.PotentialAlignmentCheck(myBitingAgent.relationships.GetRelCode(agent));
							agent.relationships.FollowerAlert(myBitingAgent);
						}
						// Victim damage is 3 per bite, 2 under LowHealth, sent by RPC to a remote
						// player victim. BloodyMess marking and zombie conversion happen only in
						// the local branch, and conversion only for NPC victims not body-guarded.
						if (gc.serverPlayer && myBitingAgent.isPlayer != 0 && !myBitingAgent.localPlayer)
						{
							if (gc.challenges.Contains("LowHealth"))
							{
								myBitingAgent.objectMult.CallRpcChangeHealthFromServer(-2);
							}
							else
							{
								myBitingAgent.objectMult.CallRpcChangeHealthFromServer(-3);
							}
						}
						else
						{
							if (agent.statusEffects.hasTrait("BloodyMess"))
							{
								myBitingAgent.bloodyMessed = true;
							}
							if (gc.challenges.Contains("LowHealth"))
							{
								myBitingAgent.statusEffects.ChangeHealth(-2f);
							}
							else
							{
								myBitingAgent.statusEffects.ChangeHealth(-3f);
							}
							if (agent.zombified && myBitingAgent.isPlayer == 0 && !myBitingAgent.oma.bodyGuarded)
							{
								myBitingAgent.zombieWhenDead = true;
							}
						}
						gc.audioHandler.Play(myBitingAgent, "BloodSuck");
						myBitingAgent.SpawnParticleEffect("BloodHit", myBitingAgent.tr.position, agent.tr.eulerAngles.z + 90f);
						if (gc.serverPlayer)
						{
							gc.spawnerMain.SpawnNoise(agent.tr.position, 0.8f, myBitingAgent, "Normal", myBitingAgent);
						}
						if (!agent.oma.superSpecialAbility && !hasTrait("BiteNoAnnoy"))
						{
							// Enforcers are alerted within 7.4 unless the biter has
							// superSpecialAbility or BiteNoAnnoy.
							gc.EnforcerAlertAttack(agent, myBitingAgent, 7.4f);
						}
						if (agent.oma.superSpecialAbility || hasTrait("BiteFaster"))
						{
							myTime = 2;
						}
						else
						{
							myTime = 3;
						}
						// Witness reactions apply only to NPC victims. Skipped witnesses include
						// those out of sight range (LOSRange scaled by hardToSeeFromDistance), the
						// two agents themselves, zombies, ghosts, hidden agents, enforcers,
						// players, those in a different prisoner state, those who can bite
						// themselves, and any who already reacted to this victim.
						if (!agent.oma.superSpecialAbility && !hasTrait("BiteNoAnnoy") && !agent.invisible && !myBitingAgent.noEnforcerAlert && myBitingAgent.isPlayer == 0)
						{
							for (int i = 0; i < gc.agentList.Count; i++)
							{
								Agent agent2 = gc.agentList[i];
								if (!(Vector2.Distance(agent2.tr.position, agent.tr.position) < agent2.LOSRange / agent.hardToSeeFromDistance) || !(agent2 != agent) || !(agent2 != myBitingAgent) || agent2.zombified || agent2.ghost || agent2.oma.hidden || (agent.aboveTheLaw && agent2.enforcer && !myBitingAgent.enforcer) || agent2.enforcer || agent2.prisoner != agent.prisoner || agent2.isPlayer != 0 || agent2.sawBiteList.Contains(myBitingAgent) || agent2.statusEffects.hasSpecialAbility("Bite"))
								{
									continue;
								}
								string rel = agent2.relationships.GetRel(agent);
								string rel2 = agent2.relationships.GetRel(myBitingAgent);
								// Witnesses who are Hateful or Annoyed toward the victim do not
								// care.
								if (!(rel2 != "Hateful") || !(rel2 != "Annoyed"))
								{
									continue;
								}
								if (rel == "Neutral" || rel == "Friendly")
								{
									// Seeing the bite needs either 360-degree line of sight within
									// 4.7 or the normal line of sight.
									if ((agent2.movement.HasLOSAgent360(agent) && Vector2.Distance(agent2.tr.position, agent.tr.position) < 4.7f) || agent2.movement.HasLOSAgent(agent))
									{
										relStatus relCode2 = agent2.relationships.GetRelCode(myBitingAgent);
										relStatus relCode3 = agent2.relationships.GetRelCode(agent);
										// A witness Aligned to the victim but not to the biter, or
										// Loyal to the victim but neither Aligned nor Loyal to the
										// biter, gains hate 5; any other Neutral or Friendly
										// witness gives 2 strikes. sawBiteList keeps each witness
										// to one reaction per victim.
										if ((relCode2 == relStatus.Aligned && relCode3 != relStatus.Aligned) || (relCode2 == relStatus.Loyal && relCode3 != relStatus.Aligned && relCode3 != relStatus.Loyal))
										{
											agent2.sawBiteList.Add(myBitingAgent);
											agent2.relationships.SetRelHate(agent, 5);
										}
										else
										{
											agent2.sawBiteList.Add(myBitingAgent);
											agent2.relationships.SetStrikes(agent, 2);
										}
									}
								}
								else if (rel == "Annoyed" && ((agent2.movement.HasLOSAgent360(agent) && Vector2.Distance(agent2.tr.position, agent.tr.position) < 4.7f) || agent2.movement.HasLOSAgent(agent)))
								{
									agent2.sawBiteList.Add(myBitingAgent);
									agent2.relationships.SetRelHate(agent, 5);
								}
							}
						}
					}
				}
			}
			catch
			{
				if (agent.isPlayer == 0)
				{
					Debug.LogError("Error in NPC Bite 2: " + agent);
					if (agent.defaultGoalCode == goalType.Bite)
					{
						agent.SetDefaultGoal(agent.previousDefaultGoal);
					}
				}
				break;
			}
			if (myBitingAgent != null)
			{
				// The wait happens only while every continue condition holds; player biters stop
				// at full health unless superSpecialAbility or BiteFullHealth applies. If any
				// condition fails, the tick skips the wait and the check after it breaks the loop.
				if (myBitingAgent.health > 0f && agent.bitingAgent == myBitingAgent && (agent.health < agent.healthMax || agent.isPlayer == 0 || agent.oma.superSpecialAbility || hasTrait("BiteFullHealth")) && !agent.dead && (agent.isPlayer != 0 || numBites <= npcBiteLimit) && !myBitingAgent.oma.finishedLevel && !myBitingAgent.disappeared && !agent.hasGettingBitByAgent && !agent.hasGettingArrestedByAgent && ((Vector2.Distance(agent.tr.position, agentPosition) < maxDist && Vector2.Distance(myBitingAgent.tr.position, myBitingAgentPosition) < maxDist) || !foundPositions) && !agent.statusEffects.hasStatusEffect("Electrocuted") && !agent.statusEffects.hasStatusEffect("Frozen") && !agent.statusEffects.hasStatusEffect("Dizzy") && !agent.statusEffects.hasStatusEffect("DizzyB"))
				{
					relStatus relCode4 = myBitingAgent.relationships.GetRelCode(agent);
					if (!agent.invisible && relCode4 != relStatus.Aligned && relCode4 != relStatus.Loyal && relCode4 != relStatus.Submissive)
					{
						myBitingAgent.relationships.SetRel(agent, "Hateful");
						myBitingAgent.relationships.SetRelHate(agent, 15);
					}
					yield return new WaitForSeconds(0.1f);
				}
				// Positions are recorded once, after the first bite, and later ticks measure drift
				// from there.
				if (!foundPositions)
				{
					agentPosition = agent.tr.position;
					myBitingAgentPosition = myBitingAgent.tr.position;
					foundPositions = true;
				}
			}
			else
			{
				// With no victim, an NPC logs, gives up a Bite default goal if it has one, and the
				// bite ends.
				yield return new WaitForSeconds(0.1f);
				if (agent.isPlayer == 0)
				{
					Debug.LogError("Error in NPC Bite 3: " + agent);
					if (agent.defaultGoalCode != goalType.Bite)
					{
						break;
					}
					agent.SetDefaultGoal(agent.previousDefaultGoal);
				}
				break;
			}
			myTime--;
			if (myBitingAgent.health <= 0f || agent.bitingAgent != myBitingAgent || (agent.health >= agent.healthMax && agent.isPlayer != 0 && !agent.oma.superSpecialAbility && !hasTrait("BiteFullHealth")) || agent.dead || (agent.isPlayer == 0 && numBites > npcBiteLimit))
			{
				break;
			}
		}
		while (!myBitingAgent.oma.finishedLevel && !myBitingAgent.disappeared && !agent.hasGettingBitByAgent && !agent.hasGettingArrestedByAgent && Vector2.Distance(agent.tr.position, agentPosition) < maxDist && Vector2.Distance(myBitingAgent.tr.position, myBitingAgentPosition) < maxDist && !agent.statusEffects.hasStatusEffect("Electrocuted") && !agent.statusEffects.hasStatusEffect("Frozen") && !agent.statusEffects.hasStatusEffect("Dizzy") && !agent.statusEffects.hasStatusEffect("DizzyB"));
		// Reached after every exit, including the error break, so the links and button locks are
		// always undone.
		StopBitingLocal(myBitingAgent);
	}

	/// <summary>
	/// Same setup as StartBiting, but without stopping the target's interaction, setting death
	/// attribution or halting its velocity.
	/// </summary>
	public void StartCannibalizing(Agent chosenAgent)
	{
		if (gc.multiplayerMode && gc.serverPlayer)
		{
			agent.objectMult.SpecialAbility("StartCannibalizing", chosenAgent);
		}
		agent.SetBitingAgent(chosenAgent);
		chosenAgent.SetGettingBitByAgent(agent);
		agent.agentHitboxScript.MustRefresh();
		agent.agentHitboxScript.UpdateAnim();
		agent.pathing = 0;
		agent.movement.PathStop();
		agent.gun.HideGun();
		if (!agent.localPlayer)
		{
			gc.audioHandler.Play(agent, "BiteCannibal");
		}
	}

	/// <summary>
	/// Ends cannibalizing. With doGibs the body takes 20 damage without the usual blood explosion,
	/// quest points are awarded and StopCannibalizing is relayed. Without gibs, a full-health agent
	/// says CannibalizeFull; StopCannibalizingNoGibs is relayed in that case or when the agent is
	/// alive, so a dead agent that is not at full health relays nothing.
	/// </summary>
	public void StopCannibalizing(Agent chosenAgent, bool doGibs)
	{
		if (agent.localPlayer)
		{
			if (biteCannibalizeCancelCheckCoroutine != null)
			{
				StopCoroutine(biteCannibalizeCancelCheckCoroutine);
				biteCannibalizeCancelCheckCoroutine = null;
			}
			agent.isOperating = false;
		}
		cannibalizeCoroutine = null;
		if (doGibs)
		{
			chosenAgent.statusEffects.dontDoBloodExplosion = true;
			chosenAgent.statusEffects.ChangeHealth(-20f);
			gc.quests.AddBigQuestPoints(agent, chosenAgent, "Cannibalize");
			if (gc.multiplayerMode && gc.serverPlayer)
			{
				agent.objectMult.SpecialAbility("StopCannibalizing", chosenAgent);
			}
		}
		else if (agent.health >= agent.healthMax)
		{
			agent.SayDialogue("CannibalizeFull");
			if (gc.multiplayerMode && gc.serverPlayer)
			{
				agent.objectMult.SpecialAbility("StopCannibalizingNoGibs", chosenAgent);
			}
		}
		else if (!agent.dead && gc.multiplayerMode && gc.serverPlayer)
		{
			agent.objectMult.SpecialAbility("StopCannibalizingNoGibs", chosenAgent);
		}
		if (agent.bitingAgent != null)
		{
			agent.bitingAgent.SetGettingBitByAgent(null);
			agent.SetBitingAgent(null);
		}
		agent.agentHitboxScript.MustRefresh();
		agent.agentHitboxScript.UpdateAnim();
	}

	/// <summary>
	/// Eats the target's body in 0.1-second ticks like Bite, healing every third tick (second with
	/// the bonus). It gibs the body once cannibalizedAmount reaches 7 and otherwise stops without
	/// gibs.
	/// </summary>
	public IEnumerator Cannibalize(Agent chosenAgent)
	{
		if (agent.localPlayer)
		{
			biteCannibalizeCancelCheckCoroutine = StartCoroutine(BiteCannibalizeCancelCheck(chosenAgent, 1));
		}
		agent.SetBitingAgent(chosenAgent);
		chosenAgent.SetGettingBitByAgent(agent);
		Agent myBitingAgent = agent.bitingAgent;
		Vector3 agentPosition = Vector3.zero;
		Vector3 myBitingAgentPosition = Vector3.zero;
		int myTime = 0;
		bool foundPositions = false;
		float maxDist = 0.64f;
		do
		{
			try
			{
				if (myTime == 0 && agent.bitingAgent == myBitingAgent)
				{
					if ((Vector2.Distance(agent.tr.position, agentPosition) < maxDist && Vector2.Distance(myBitingAgent.tr.position, myBitingAgentPosition) < maxDist) || !foundPositions)
					{
						if (!myBitingAgent.disappeared)
						{
							// Heal is 2, or 4 with the bonus; a burnt body gives 4 or 6; a
							// zombified body and the LowHealth challenge each halve it with
							// integer division, and 0 becomes 1. Example: 2 halved twice is 1 then
							// 0, raised to 1.
							int num = 2;
							if (agent.oma.superSpecialAbility || hasTrait("CannibalizeMoreHealth"))
							{
								num = 4;
							}
							if (myBitingAgent.burnt)
							{
								num = 4;
								if (agent.oma.superSpecialAbility || hasTrait("CannibalizeMoreHealth"))
								{
									num = 6;
								}
							}
							if (myBitingAgent.zombified)
							{
								num /= 2;
							}
							if (gc.challenges.Contains("LowHealth"))
							{
								num /= 2;
							}
							if (num == 0)
							{
								num = 1;
							}
							if (gc.serverPlayer && agent.isPlayer != 0 && !agent.localPlayer)
							{
								agent.objectMult.CallRpcChangeHealthFromServer(num);
							}
							else
							{
								ChangeHealth(num);
							}
							myBitingAgent.lastHitByAgent = agent;
							myBitingAgent.justHitByAgent2 = agent;
							gc.audioHandler.Play(myBitingAgent, "BiteCannibal");
							myBitingAgent.SpawnParticleEffect("BloodHit", myBitingAgent.tr.position, agent.tr.eulerAngles.z + 90f);
							if (gc.serverPlayer)
							{
								// The noise here has a radius argument of 0, where Bite uses 0.8.
								gc.spawnerMain.SpawnNoise(agent.tr.position, 0f, myBitingAgent, "Normal", myBitingAgent);
							}
							if (!agent.oma.superSpecialAbility && !hasTrait("CannibalizeNoAnnoy"))
							{
								gc.EnforcerAlertAttack(agent, myBitingAgent, 7.4f);
							}
							if (agent.oma.superSpecialAbility || hasTrait("CannibalizeFaster"))
							{
								myTime = 2;
							}
							else
							{
								myTime = 3;
							}
							// Unlike Bite, witnesses react for player bodies too and within a 1.28
							// range, and witnesses who can bite are not skipped. Neutral or
							// Friendly witnesses always give 2 strikes.
							if (!agent.oma.superSpecialAbility && !hasTrait("CannibalizeNoAnnoy") && !agent.invisible && !myBitingAgent.noEnforcerAlert)
							{
								for (int i = 0; i < gc.agentList.Count; i++)
								{
									Agent agent2 = gc.agentList[i];
									if (!(Vector2.Distance(agent2.tr.position, agent.tr.position) < agent2.LOSRange / agent.hardToSeeFromDistance) || !(agent2 != agent) || !(agent2 != myBitingAgent) || agent2.zombified || agent2.ghost || agent2.oma.hidden || (agent.aboveTheLaw && agent2.enforcer && !myBitingAgent.enforcer) || agent2.enforcer || agent2.prisoner != agent.prisoner || agent2.isPlayer != 0 || agent2.sawBiteList.Contains(myBitingAgent))
									{
										continue;
									}
									string rel = agent2.relationships.GetRel(agent);
									string rel2 = agent2.relationships.GetRel(myBitingAgent);
									if (!(rel2 != "Hateful") || !(rel2 != "Annoyed"))
									{
										continue;
									}
									if (rel == "Neutral" || rel == "Friendly")
									{
										if ((agent2.movement.HasLOSAgent360(agent) && Vector2.Distance(agent2.tr.position, agent.tr.position) < 1.28f) || agent2.movement.HasLOSAgent(agent))
										{
											agent2.sawBiteList.Add(myBitingAgent);
											agent2.relationships.SetStrikes(agent, 2);
										}
									}
									else if (rel == "Annoyed" && ((agent2.movement.HasLOSAgent360(agent) && Vector2.Distance(agent2.tr.position, agent.tr.position) < 1.28f) || agent2.movement.HasLOSAgent(agent)))
									{
										agent2.sawBiteList.Add(myBitingAgent);
										agent2.relationships.SetRelHate(agent, 5);
									}
								}
							}
						}
					}
				}
			}
			catch
			{
				if (agent.isPlayer == 0)
				{
					Debug.LogError("Error in NPC Cannibalize: " + agent);
					if (agent.defaultGoalCode == goalType.Cannibalize)
					{
						agent.SetDefaultGoal(agent.previousDefaultGoal);
					}
				}
				break;
			}
			if (agent.bitingAgent != null)
			{
				// Full health does not stop the meal when the body is the agent's bigQuestTarget1
				// and bigQuestObjectCount is still 0.
				if (agent.bitingAgent == myBitingAgent && (agent.health < agent.healthMax || agent.isPlayer == 0 || (agent.bitingAgent.agentName == agent.oma.bigQuestTarget1 && agent.oma.bigQuestObjectCount == 0)) && !agent.dead && myBitingAgent.cannibalizedAmount < 7 && ((Vector2.Distance(agent.tr.position, agentPosition) < maxDist && Vector2.Distance(myBitingAgent.tr.position, myBitingAgentPosition) < maxDist) || !foundPositions) && !myBitingAgent.disappeared && !agent.hasGettingBitByAgent && !agent.hasGettingArrestedByAgent && !agent.statusEffects.hasStatusEffect("Electrocuted") && !agent.statusEffects.hasStatusEffect("Frozen") && !agent.statusEffects.hasStatusEffect("Dizzy") && !agent.statusEffects.hasStatusEffect("DizzyB"))
				{
					yield return new WaitForSeconds(0.1f);
				}
				if (!foundPositions)
				{
					agentPosition = agent.tr.position;
					myBitingAgentPosition = myBitingAgent.tr.position;
					foundPositions = true;
				}
			}
			else
			{
				// This path logs for players as well as NPCs before ending.
				yield return new WaitForSeconds(0.1f);
				Debug.LogError("Error in NPC Cannibalize 2: " + agent);
				if (agent.defaultGoalCode != goalType.Cannibalize)
				{
					break;
				}
				agent.SetDefaultGoal(agent.previousDefaultGoal);
				break;
			}
			myTime--;
			// Mirrors the quest exception above: a player at full health stops unless eating the
			// quest target with a count of 0.
			if (agent.bitingAgent != myBitingAgent || (agent.health >= agent.healthMax && agent.isPlayer != 0 && (agent.bitingAgent.agentName != agent.oma.bigQuestTarget1 || agent.oma.bigQuestObjectCount != 0)))
			{
				break;
			}
		}
		while (!agent.dead && myBitingAgent.cannibalizedAmount < 7 && Vector2.Distance(agent.tr.position, agentPosition) < maxDist && Vector2.Distance(myBitingAgent.tr.position, myBitingAgentPosition) < maxDist && !myBitingAgent.disappeared && !agent.hasGettingBitByAgent && !agent.hasGettingArrestedByAgent && !agent.statusEffects.hasStatusEffect("Electrocuted") && !agent.statusEffects.hasStatusEffect("Frozen") && !agent.statusEffects.hasStatusEffect("Dizzy") && !agent.statusEffects.hasStatusEffect("DizzyB"));
		// Gibs only when the loop ended because cannibalizedAmount reached 7; every other exit
		// stops without gibs.
		if (myBitingAgent.cannibalizedAmount >= 7)
		{
			StopCannibalizing(myBitingAgent, doGibs: true);
		}
		else
		{
			StopCannibalizing(myBitingAgent, doGibs: false);
		}
	}
}
