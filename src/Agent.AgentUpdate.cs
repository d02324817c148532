/*
 * Runs one frame of an agent's logic: it reconciles networked identity and movement state, ticks
 * the agent's timers, and then drives several server-side behaviours in a fixed order, from
 * arsonist selection and the bodyguarded client's fan, reward and need cycle to butler-bot respawn
 * and hologram expiry. After those it applies per-tile effects such as ooze and water, keeps
 * ghosts inside the level, and recomputes which objects should glow because a player holds an item
 * usable on them. The server reads authoritative values from the `oma` fields with a leading
 * underscore, while clients read the synced copies (`dead`, `ghost`, `underWater`,
 * `secretWerewolf`). Only the orphaned-mech branch leaves early with `return`; the butler-bot and
 * hologram branches let the rest of the frame run after removing the agent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public partial class Agent : PlayfieldObject
{
	public void AgentUpdate()
	{
		if (this.isPlayer > 0)
		{
			bool streamingWorld = this.gc.streamingWorld;
		}
		if (this.gc.multiplayerMode)
		{
			if (this.isPlayer > 0)
			{
				// A player agent still carrying the placeholder name gets a name built from its
				// unique number, so playerUniqueNum 3 yields "Playerr3"; the name check means this
				// happens only once.
				if (this.playerUniqueNum != 0 && base.name == "PlayerrX")
				{
					string name = "Playerr";
					int uniqueNum = this.playerUniqueNum;
					base.name = name + uniqueNum.ToString();
				}
			}
			else
			{
				// On a client, a non-player agent with the placeholder name is either a remote
				// player, marked by a non-zero playerColor, or an ordinary agent. A remote player
				// is registered in playerAgentList, given the marker value 99, and has its details
				// fetched by a coroutine. An ordinary agent is renamed to its agentName plus its
				// network id in brackets.
				if (!this.gc.serverPlayer)
				{
					if (this.playerColor != 0 && base.name == "PlayerrX")
					{
						if (!this.gc.playerAgentList.Contains(this))
						{
							this.gc.playerAgentList.Add(this);
						}
						// The value 99 only makes isPlayer positive so the player-only branches
						// treat this agent as a player until WaitToGetNewClientInfo supplies real
						// data.
						this.isPlayer = 99;
						base.StartCoroutine(this.WaitToGetNewClientInfo());
					}
					else if (base.name == "PlayerrX")
					{
						string displayName = this.agentName;
						string separator = " (";
						NetworkInstanceId networkInstanceId = this.objectNetID;
						base.name = displayName + separator + networkInstanceId.ToString() + ")";
					}
				}
				// The server derives walking for an NPC whose controller is a remote player from
				// its speed. For example, a move of 0.01 units over a 0.05 s frame gives 0.2
				// units/s, which is above 0.1, so walking is true. previousPositionMindControlled
				// is not updated here.
				if (this.gc.serverPlayer && this.oma.mindControlled && !this.mindControlAgent.localPlayer)
				{
					if (Vector2.Distance(this.tr.position, this.previousPositionMindControlled) / Time.deltaTime > 0.1f)
					{
						this.walking = true;
					}
					else
					{
						this.walking = false;
					}
				}
			}
			if (this.gc.serverPlayer)
			{
				if (this.multWalking != this.walking)
				{
					this.multWalking = this.walking;
				}
				// An empty mech stays tied to a player number. If no entry in playerAgentList has
				// that isPlayer value, the mech is destroyed and the rest of this frame is
				// skipped.
				if (this.mechEmpty && this.mechTiedToPlayer != 0)
				{
					bool playerFound = false;
					for (int i = 0; i < this.gc.playerAgentList.Count; i++)
					{
						if (this.gc.playerAgentList[i].isPlayer == this.mechTiedToPlayer)
						{
							playerFound = true;
							break;
						}
					}
					if (!playerFound)
					{
						this.DestroyMe();
						return;
					}
				}
			}
			// Clients take the server's walking flag for any agent they do not simulate
			// themselves.
			if (!this.gc.serverPlayer && !this.localPlayer && (this.playerColor != 0 || !this.gc.clientControlling))
			{
				this.walking = this.multWalking;
			}
		}
		// Each countdown below is cut by the frame time only while positive. pause is also cut
		// while exactly zero, so it ends slightly below zero.
		this.timeSinceSpawn += Time.deltaTime;
		if (this.pause >= 0f)
		{
			this.pause -= Time.deltaTime;
		}
		if (this.recentlyKnockedBack > 0f)
		{
			this.recentlyKnockedBack -= Time.deltaTime;
		}
		if (this.cantShowHealthBar > 0f)
		{
			this.cantShowHealthBar -= Time.deltaTime;
		}
		if (this.investigatingCrime)
		{
			this.crimeInvestigationTime += Time.deltaTime;
		}
		if (this.justKnocked > 0f)
		{
			this.justKnocked -= Time.deltaTime;
		}
		if (this.fireChunkTime > 0f)
		{
			this.fireChunkTime -= Time.deltaTime;
		}
		// isDead is chosen once per frame and is read again by the werewolf check and by the
		// dead-body hitbox cleanup near the end.
		bool isDead = this.oma._dead;
		if (!this.gc.serverPlayer)
		{
			isDead = this.dead;
		}
		// The server-side arsonist spawner runs only while needArsonist is positive. Each
		// successful pick increments it, so selection stops once it reaches 3; starting from 1, at
		// most two arsonists appear. After a pick, arsonistAppearance acts as a cooldown of 30 to
		// 74 s before the next attempt.
		if (this.needArsonist > 0 && this.gc.serverPlayer)
		{
			if (this.arsonistAppearance > 0f)
			{
				this.arsonistAppearance -= Time.deltaTime;
			}
			if (this.needArsonist < 3 && this.arsonistAppearance <= 0f && !this.gc.loadLevel.LevelContainsMayor())
			{
				// The 5 s accumulator resets on every attempt, even when the agent is indoors and
				// nothing is chosen. An agent that stays indoors therefore only retries every 5 s.
				this.needArsonistTime += Time.deltaTime;
				if (this.needArsonistTime >= 5f)
				{
					this.needArsonistTime = 0f;
					if (!this.gc.tileInfo.IsIndoors(this.curPosition))
					{
						List<Agent> candidates = new List<Agent>();
						for (int j = 0; j < this.gc.activeBrainAgentList.Count; j++)
						{
							Agent candidate = this.gc.activeBrainAgentList[j];
							relStatus relation = candidate.relationships.GetRelCode(this);
							// An eligible candidate is an ordinary, living, unaffiliated NPC that
							// can use weapons, is within 5 units, and is not already tied to a
							// quest or loyal to this agent. Three of the tests check this agent
							// rather than the candidate (disappeared, teleporting, finishedLevel).
							// The onCamera test applies only when this agent is a local player.
							if (candidate.isPlayer == 0 && !candidate.dead && !candidate.objectAgent && !candidate.oma.rioter && !candidate.ghost && !candidate.inhuman && !candidate.beast && !candidate.zombified && !candidate.mechFilled && !candidate.mechEmpty && !candidate.oma.hidden && !candidate.arsonist && !candidate.oma.secretWerewolf && candidate.ownerID == 0 && candidate.startingChunk == 0 && !candidate.enforcer && !candidate.arsonist && !candidate.activeArsonist && !candidate.firefighter && !candidate.hasEmployer && relation != relStatus.Aligned && relation != relStatus.Loyal && relation != relStatus.Submissive && candidate.slaveOwners.Count == 0 && !this.disappeared && !this.teleporting && !this.finishedLevel && !candidate.statusEffects.hasTrait("CantUseWeapons") && !candidate.statusEffects.hasTrait("CantUseWeapons2") && !candidate.statusEffects.hasTrait("AttacksOneDamage") && ((!this.localPlayer || candidate.onCamera) && !candidate.QuestInvolvementFull() && Vector2.Distance(candidate.curPosition, this.curPosition) < 5f))
							{
								candidates.Add(candidate);
							}
						}
						if (candidates.Count > 0)
						{
							// The int overload of Random.Range excludes its upper bound, so the
							// index is always a valid list position.
							int index = UnityEngine.Random.Range(0, candidates.Count);
							Agent arsonistAgent = candidates[index];
							arsonistAgent.arsonist = true;
							this.needArsonist++;
							this.arsonistAppearance = (float)UnityEngine.Random.Range(30, 75);
							arsonistAgent.mustFlee = false;
							this.oma.NetworkbigQuestTarget1 = "x";
							if (!this.gc.quests.bigQuestObjectList.Contains(arsonistAgent))
							{
								this.gc.quests.bigQuestObjectList.Add(arsonistAgent);
							}
							arsonistAgent.isBigQuestObject = true;
							arsonistAgent.bigQuestType = this.bigQuest;
							// The quest marker is shown only when some local player is a
							// firefighter or holds the Firefighter big quest. Otherwise the
							// arsonist is tracked as a quest object without a visible marker.
							bool localFirefighter = false;
							for (int k = 0; k < this.gc.playerAgentList.Count; k++)
							{
								if (this.gc.playerAgentList[k].firefighter || this.gc.playerAgentList[k].bigQuest == "Firefighter")
								{
									if (this.gc.playerAgentList[k].localPlayer)
									{
										localFirefighter = true;
										break;
									}
								}
							}
							if (localFirefighter)
							{
								arsonistAgent.noBigQuestMarker = false;
								arsonistAgent.showBigQuestMarker = true;
								arsonistAgent.bigQuestMarkerAlwaysSeen = true;
								arsonistAgent.SpawnNewMapMarker();
							}
							arsonistAgent.activeArsonist = true;
							arsonistAgent.noEnforcerAlert = true;
							arsonistAgent.oma.mustBeGuilty = true;
							// The arsonist is armed with three molotovs. Pickup sounds are muted
							// only for this one AddItem call and restored straight after.
							InvItem molotov = new InvItem();
							molotov.invItemName = "MolotovCocktail";
							molotov.SetupDetails(false);
							molotov.invItemCount = 3;
							arsonistAgent.inventory.DontPlayPickupSounds(true);
							arsonistAgent.inventory.AddItem(molotov);
							arsonistAgent.inventory.DontPlayPickupSounds(false);
							if (this.gc.multiplayerMode)
							{
								// In multiplayer the marker is also created on clients through an
								// RPC sent via the local player's objectMult.
								this.gc.playerAgent.objectMult.CallRpcCreateBigQuestMarker(arsonistAgent.objectNetID, "Firefighter", false);
							}
							Debug.Log("Set Arsonist: " + arsonistAgent);
						}
					}
				}
			}
		}
		// The bodyguarded-client block runs on the server only, while this agent and its employer
		// are both alive and the level has no mayor. It runs three parts in turn: fan recruiting,
		// a one-time reward, and a timed cycle of needs.
		if (this.oma.bodyGuarded && this.gc.serverPlayer && this.employer != null && !this.gc.loadLevel.LevelContainsMayor() && !this.employer.dead && !this.dead)
		{
			// A fan cycle starts when both timers have run out. The wait before recruiting opens
			// is 10 to 89 s if nobody follows this agent yet and 40 to 119 s otherwise, and the
			// recruiting window then lasts 10 to 19 s. The reset branch fires again on the next
			// frame once the window ends.
			if (this.bodyguardedFanTime <= 0f && this.bodyguardedFanTimeWindow <= 0f)
			{
				if (this.FindNumFollowing(this) == 0)
				{
					this.bodyguardedFanTime = (float)UnityEngine.Random.Range(10, 90);
				}
				else
				{
					this.bodyguardedFanTime = (float)UnityEngine.Random.Range(40, 120);
				}
				this.bodyguardedFanTimeWindow = (float)UnityEngine.Random.Range(10, 20);
				this.bodyguardedSetNonFans = false;
			}
			else if (this.FindNumFollowing(this) < 2 && !this.bodyguardedWantsRevenge && this.bodyguardedDisobey == 0)
			{
				this.bodyguardedFanTime -= Time.deltaTime;
				if (this.bodyguardedFanTime <= 0f)
				{
					this.bodyguardedFanTimeWindow -= Time.deltaTime;
					this.bodyguardedFanTimeWindow2 -= Time.deltaTime;
					// bodyguardedFanTimeWindow2 throttles the scan so it runs once every 0.4 s
					// while the window is open.
					if (this.bodyguardedFanTimeWindow2 <= 0f)
					{
						// On the first scan of each window, every agent that can already see this
						// one is flagged noRecognizeMusician. The filter below excludes them, so
						// only agents that come into view later can turn into fans.
						if (!this.bodyguardedSetNonFans)
						{
							for (int l = 0; l < this.gc.agentList.Count; l++)
							{
								Agent viewer = this.gc.agentList[l];
								if (this.movement.InVisionBounds(viewer) && viewer.movement.HasLOSAgent(this))
								{
									viewer.noRecognizeMusician = true;
								}
							}
							this.bodyguardedSetNonFans = true;
						}
						this.bodyguardedFanTimeWindow2 = 0.4f;
						for (int m = 0; m < this.gc.agentList.Count; m++)
						{
							Agent fan = this.gc.agentList[m];
							if (!fan.dead && !fan.zombified && !fan.inCombat && !this.invisible && !fan.invisible && !fan.electronic && !fan.mechEmpty && !fan.beast && fan.isPlayer == 0 && !fan.hasEmployer && !fan.isMayor && !fan.ghost && this.prisoner == fan.prisoner && fan.questGiverQuest == null && fan.questEnderQuest == null && fan.rescueForQuest == null && fan.slaveOwners.Count == 0 && !fan.inhuman && !fan.noRecognizeMusician && !fan.oma.secretWerewolf && fan.jobCode == jobType.Null && fan.investigation == 0)
							{
								relStatus relToSelf = fan.relationships.GetRelCode(this);
								relStatus relToEmployer = fan.relationships.GetRelCode(this.employer);
								// A fan must not be hostile, annoyed or submissive toward this
								// agent or its employer, and must secretly hate neither. It must
								// also see this agent within its LOS range divided by
								// hardToSeeFromDistance. For example, LOSRange 10 and a divisor of
								// 2 give a 5-unit limit.
								if (relToSelf != relStatus.Hostile && relToSelf != relStatus.Annoyed && relToSelf != relStatus.Submissive && relToEmployer != relStatus.Hostile && relToEmployer != relStatus.Annoyed && relToEmployer != relStatus.Submissive && Vector2.Distance(this.curPosition, fan.curPosition) < fan.LOSRange / this.hardToSeeFromDistance && fan != this && !fan.relationships.GetRelationship(this).secretHate && !fan.relationships.GetRelationship(this.employer).secretHate && fan.agentName != "Slavemaster" && fan.movement.HasLOSAgent(this) && fan.CanUnderstandEachOther(this, true, false))
								{
									fan.relationships.SetRel(this, "Aligned");
									fan.relationships.SetRel(this.employer, "Loyal");
									fan.relationships.StartCoroutine(fan.relationships.joinPartyDelay(this, ""));
									fan.SayDialogue("FanJoinParty");
									this.gc.audioHandler.Play(fan, "AgentJoin");
									// Zeroing both window timers ends this cycle, so the reset
									// branch starts a new wait next frame. The break below limits
									// recruiting to one fan per scan.
									this.bodyguardedFanTimeWindow = 0f;
									this.bodyguardedFanTimeWindow2 = 0f;
									fan.StartCoroutine(fan.SetWalkingToPlayerFirstTime());
									fan.becameFan = true;
									break;
								}
							}
						}
					}
				}
			}
			// The reward is handed over once, when the agent stands still, out of combat, within 2
			// units of its employer. bodyguardedReward picks the kind, and it is reset to 0 below
			// so the drop cannot repeat.
			if (this.bodyguardedReward != 0 && Vector2.Distance(this.curPosition, this.employer.curPosition) < 2f && !this.walking && !this.inCombat)
			{
				base.SayDialogue("BodyguardedReward");
				string rewardName = "";
				int rewardCount = 0;
				switch (this.bodyguardedReward)
				{
				case 1:
					rewardName = "Money";
					rewardCount = UnityEngine.Random.Range(10, 50);
					break;
				case 2:
				{
					int attempts = 0;
					do
					{
						rewardName = this.gc.rnd.RandomSelect("ShopkeeperRewards", "Items");
						rewardName = this.inventory.SwapWeaponTypes(rewardName);
						attempts++;
					}
					while (rewardName == "" && attempts < 10);
					rewardCount = 0;
					break;
				}
				case 3:
					rewardName = this.gc.Choose<string>("Syringe", this.gc.rnd.RandomSelect(this.gc.Choose<string>("Drugs2", "Drugs3", new string[0]), "Items"), new string[]
					{
						this.gc.rnd.RandomSelect(this.gc.Choose<string>("Drugs2", "Drugs3", new string[0]), "Items")
					});
					rewardCount = 1;
					break;
				case 4:
					rewardName = this.gc.Choose<string>("Beer", "Whiskey", new string[]
					{
						"Cocktail"
					});
					rewardCount = 1;
					break;
				}
				// An empty name, whether from ten failed shop draws or from a reward code outside
				// 1 to 4, falls back to 10 to 49 money.
				if (rewardName == "")
				{
					rewardName = "Money";
					rewardCount = UnityEngine.Random.Range(10, 50);
				}
				this.bodyguardedReward = 0;
				InvItem rewardItem = new InvItem();
				rewardItem.invItemName = rewardName;
				rewardItem.ItemSetup(false);
				if (rewardCount == 0)
				{
					rewardItem.invItemCount = rewardItem.initCount;
				}
				else
				{
					rewardItem.invItemCount = rewardCount;
				}
				// The dropped item is moved to a free spot 0.32 to 0.64 units from the agent.
				this.inventory.DropItem(rewardItem).tr.position = this.gc.tileInfo.FindLocationNearLocation(this.tr.position, this, 0.32f, 0.64f, true, false);
			}
			// Once the agent turns hostile to its employer, it clears its current need and sets
			// itself Hateful toward the employer with 5 extra hate. Every agent it employs gets
			// the same change, and bodyguardedWantsRevenge makes this run only once.
			if (this.relationships.GetRelCode(this.employer) == relStatus.Hostile && !this.bodyguardedWantsRevenge)
			{
				this.bodyguardedFilledNeed = true;
				this.bodyguardedNeed = "";
				this.relationships.SetRel(this.employer, "Hateful");
				this.relationships.AddRelHate(this.employer, 5);
				for (int n = 0; n < this.gc.agentList.Count; n++)
				{
					Agent follower = this.gc.agentList[n];
					if (follower.hasEmployer && follower.employer == this)
					{
						follower.relationships.SetRel(this.employer, "Hateful");
						follower.relationships.AddRelHate(this.employer, 5);
					}
				}
				this.wontFlee = true;
				this.haterated = false;
				this.bodyguardedWantsRevenge = true;
			}
			// bodyguardedNeedTime works as a state value. Exactly 0 means "schedule"; a positive
			// value counts down to the next need; -1 and below means a need is pending and its
			// patience is running out. The schedule step runs only while the value is exactly 0.
			if (this.bodyguardedNeedTime == 0f)
			{
				if (this.bodyguardedWantsRevenge)
				{
					// In revenge mode the timer jumps straight to the pending state with the
					// second warning already marked as spent, so the second-warning branch can
					// never fire.
					this.bodyguardedNeedTime = -1f;
					this.bodyguardedSecondWarning = true;
					this.bodyguardedAnnoyThresholdTime = (float)UnityEngine.Random.Range(-10, -15);
				}
				else
				{
					this.bodyguardedFilledNeed = true;
					this.bodyguardedNeed = "";
					// The first need comes 30 to 74 s after the schedule step; later ones get 20 s
					// more.
					this.bodyguardedNeedTime = (float)UnityEngine.Random.Range(30, 75);
					if (this.bodyguardedNeedNumber > 0)
					{
						this.bodyguardedNeedTime += 20f;
					}
				}
				if (this.bodyguardedNeedsTotal == 0)
				{
					this.bodyguardedNeedsTotal = UnityEngine.Random.Range(1, 4);
				}
				this.bodyguardedNeedNumber++;
			}
			else if (this.bodyguardedNeedTime > 0f)
			{
				// The countdown is frozen while the agent battles or flees, or after the employer
				// finishes the level.
				if (this.mostRecentGoalCode != goalType.Battle && this.mostRecentGoalCode != goalType.Flee && this.mostRecentGoalCode != goalType.FleeDanger && !this.employer.finishedLevel)
				{
					this.bodyguardedNeedTime -= Time.deltaTime;
				}
				if (this.bodyguardedNeedTime <= 0f)
				{
					this.bodyguardedNeedTime = -1f;
					this.bodyguardedNeed = "";
					// Up to 50 random draws are made for a need that is both reachable and new. If
					// every draw fails, the need stays empty with the timer at -1 and
					// bodyguardedFilledNeed still true, so no branch runs again and the need cycle
					// stops for good.
					int needAttempts = 0;
					do
					{
						this.bodyguardedNeed = this.gc.Choose<string>("UseToilet", "GetSupplies", new string[]
						{
							"GetDrugs",
							"GetDrink",
							"UseATM"
						});
						needAttempts++;
						if (this.bodyguardedNeed == "UseToilet" || this.bodyguardedNeed == "UseATM")
						{
							bool objectFarEnough = false;
							string targetObjectName = "";
							if (this.bodyguardedNeed == "UseToilet")
							{
								targetObjectName = "Toilet";
							}
							else if (this.bodyguardedNeed == "UseATM")
							{
								targetObjectName = "ATMMachine";
							}
							// The loop breaks at the first functional matching object, whether it
							// is near or far, so only that object's distance counts. For example,
							// if the first toilet in the list is 4 units away and a later one is
							// 15 units away, the need is rejected.
							for (int objIndex = 0; objIndex < this.gc.objectRealList.Count; objIndex++)
							{
								ObjectReal objectReal = this.gc.objectRealList[objIndex];
								if (objectReal.objectName == targetObjectName && !objectReal.destroyed && objectReal.functional)
								{
									if (Vector2.Distance(objectReal.tr.position, this.tr.position) > 10f)
									{
										objectFarEnough = true;
										break;
									}
									break;
								}
							}
							if (!objectFarEnough)
							{
								this.bodyguardedNeed = "";
							}
							// A need already listed in bodyguardedCompleted is rejected, so each
							// kind of need is asked for at most once.
							if (this.bodyguardedCompleted.Contains(this.bodyguardedNeed))
							{
								this.bodyguardedNeed = "";
							}
						}
						else if (this.bodyguardedNeed == "GetSupplies" || this.bodyguardedNeed == "GetDrugs" || this.bodyguardedNeed == "GetDrink")
						{
							bool vendorFarEnough = false;
							string vendorName = "";
							bool vendorHired = false;
							if (this.bodyguardedNeed == "GetSupplies")
							{
								vendorName = "Shopkeeper";
							}
							else if (this.bodyguardedNeed == "GetDrugs")
							{
								vendorName = "DrugDealer";
							}
							else if (this.bodyguardedNeed == "GetDrink")
							{
								vendorName = "Bartender";
							}
							// A vendor need is rejected outright if any agent with that vendor
							// name is already hired by someone.
							for (int hiredIndex = 0; hiredIndex < this.gc.agentList.Count; hiredIndex++)
							{
								Agent hiredVendor = this.gc.agentList[hiredIndex];
								if (hiredVendor.agentName == vendorName && hiredVendor.hasEmployer)
								{
									vendorHired = true;
									break;
								}
							}
							if (!vendorHired)
							{
								// As with objects, only the first vendor that passes the filters
								// decides the outcome, and it must be more than 10 units away.
								for (int vendorIndex = 0; vendorIndex < this.gc.agentList.Count; vendorIndex++)
								{
									Agent vendor = this.gc.agentList[vendorIndex];
									if (vendor.agentName == vendorName && !vendor.dead && vendor.prisoner == 0 && vendor.startingChunkRealDescription != "DeportationCenter")
									{
										relStatus relToVendor = this.relationships.GetRelCode(vendor);
										relStatus employerRelToVendor = this.employer.relationships.GetRelCode(vendor);
										if (relToVendor != relStatus.Annoyed && relToVendor != relStatus.Hostile && employerRelToVendor != relStatus.Annoyed && employerRelToVendor != relStatus.Hostile)
										{
											if (Vector2.Distance(vendor.tr.position, this.tr.position) > 10f)
											{
												vendorFarEnough = true;
												break;
											}
											break;
										}
									}
								}
							}
							if (!vendorFarEnough)
							{
								this.bodyguardedNeed = "";
							}
							if (this.bodyguardedCompleted.Contains(this.bodyguardedNeed))
							{
								this.bodyguardedNeed = "";
							}
						}
					}
					while (this.bodyguardedNeed == "" && needAttempts < 50);
					// An accepted need is announced, marked unfilled, and given a patience
					// threshold from Random.Range(-45, -60). It is recorded as completed at once,
					// so it can never be drawn again.
					if (this.bodyguardedNeed != "")
					{
						base.SayDialogue("BodyguardedNeed" + this.bodyguardedNeed);
						this.gc.audioHandler.Play(this, "AgentAnnoyed");
						this.bodyguardedFilledNeed = false;
						this.bodyguardedAnnoyThresholdTime = (float)UnityEngine.Random.Range(-45, -60);
						this.bodyguardedCompleted.Add(this.bodyguardedNeed);
					}
				}
			}
			else if (!this.bodyguardedFilledNeed)
			{
				// Fulfilling a need means finding the nearest usable target within 6 units. While
				// bodyguardedDisobey is 1 the distance limit is lifted.
				if (this.bodyguardedNeed == "UseToilet" || this.bodyguardedNeed == "UseATM")
				{
					ObjectReal closestObject = null;
					float closestDistance = 9999f;
					string targetObjectName = "";
					if (this.bodyguardedNeed == "UseToilet")
					{
						targetObjectName = "Toilet";
					}
					else if (this.bodyguardedNeed == "UseATM")
					{
						targetObjectName = "ATMMachine";
					}
					for (int objIndex = 0; objIndex < this.gc.objectRealList.Count; objIndex++)
					{
						ObjectReal candidateObject = this.gc.objectRealList[objIndex];
						if (candidateObject.objectName == targetObjectName && !candidateObject.destroyed && candidateObject.functional)
						{
							float distance = Vector2.Distance(this.tr.position, candidateObject.tr.position);
							if (distance < closestDistance && (distance < 6f || this.bodyguardedDisobey == 1))
							{
								bool canUse = true;
								// An indoor object is refused if its owner guards property and is
								// neutral, annoyed or hostile to this agent. The owner is found by
								// matching starting chunk and owner id. The refusal is skipped
								// when the agent is already indoors in that object's chunk.
								if (this.gc.tileInfo.IsIndoors(candidateObject.curPosition))
								{
									for (int ownerIndex = 0; ownerIndex < this.gc.agentList.Count; ownerIndex++)
									{
										Agent propertyOwner = this.gc.agentList[ownerIndex];
										if (propertyOwner.startingChunk == candidateObject.startingChunk && propertyOwner.ownerID == candidateObject.owner && propertyOwner.oma.modProtectsProperty != AgentMod.ProtectsProperty.None)
										{
											relStatus ownerRel = propertyOwner.relationships.GetRelCode(this);
											if ((ownerRel == relStatus.Neutral || ownerRel == relStatus.Annoyed || ownerRel == relStatus.Hostile) && (candidateObject.curTileData.chunkID != this.curTileData.chunkID || !this.gc.tileInfo.IsIndoors(this.curPosition)))
											{
												canUse = false;
												break;
											}
										}
									}
								}
								if (canUse)
								{
									closestDistance = distance;
									closestObject = candidateObject;
								}
							}
						}
					}
					// A target found starts a job aimed at it and marks the need as filled. If no
					// target is found while disobeying, the agent drops back to the normal state,
					// which lets the patience check below roll again.
					if (closestDistance < 6f || (this.bodyguardedDisobey == 1 && closestObject != null))
					{
						this.job = this.bodyguardedNeed;
						if (this.bodyguardedNeed == "UseToilet")
						{
							this.jobCode = jobType.UseToilet;
						}
						else if (this.bodyguardedNeed == "UseATM")
						{
							this.jobCode = jobType.UseATM;
						}
						base.StartCoroutine(this.ChangeJobBig(""));
						this.assignedPos = closestObject.tr.position;
						this.assignedAgent = null;
						this.assignedObject = closestObject.playfieldObjectReal;
						this.bodyguardedFilledNeed = true;
						this.bodyguardedNeed = "";
						// Value 2 records that a disobey-driven visit happened. It keeps fan
						// recruiting paused because that needs the value 0.
						if (this.bodyguardedDisobey == 1)
						{
							this.bodyguardedDisobey = 2;
						}
					}
					else if (this.bodyguardedDisobey == 1)
					{
						this.bodyguardedDisobey = 0;
					}
				}
				else if (this.bodyguardedNeed == "GetSupplies" || this.bodyguardedNeed == "GetDrugs" || this.bodyguardedNeed == "GetDrink")
				{
					Agent closestVendor = null;
					float closestVendorDistance = 9999f;
					string vendorName = "";
					if (this.bodyguardedNeed == "GetSupplies")
					{
						vendorName = "Shopkeeper";
					}
					else if (this.bodyguardedNeed == "GetDrugs")
					{
						vendorName = "DrugDealer";
					}
					else if (this.bodyguardedNeed == "GetDrink")
					{
						vendorName = "Bartender";
					}
					for (int vendorIndex = 0; vendorIndex < this.gc.agentList.Count; vendorIndex++)
					{
						Agent vendor = this.gc.agentList[vendorIndex];
						if (vendor.agentName == vendorName && !vendor.dead && vendor.prisoner == 0 && vendor.startingChunkRealDescription != "DeportationCenter")
						{
							relStatus relToVendor = this.relationships.GetRelCode(vendor);
							relStatus employerRelToVendor = this.employer.relationships.GetRelCode(vendor);
							if (relToVendor != relStatus.Annoyed && relToVendor != relStatus.Hostile && employerRelToVendor != relStatus.Annoyed && employerRelToVendor != relStatus.Hostile)
							{
								float vendorDistance = Vector2.Distance(this.tr.position, vendor.tr.position);
								// Vendors use the same nearest-within-6-units rule, or any
								// distance while disobeying. A vendor passes only if neither this
								// agent nor its employer is annoyed with or hostile to it.
								if (vendorDistance < closestVendorDistance && (vendorDistance < 6f || this.bodyguardedDisobey == 1))
								{
									closestVendorDistance = vendorDistance;
									closestVendor = vendor;
								}
							}
						}
					}
					if (closestVendorDistance < 6f || (this.bodyguardedDisobey == 1 && closestVendor != null))
					{
						this.job = this.bodyguardedNeed;
						if (this.bodyguardedNeed == "GetSupplies")
						{
							this.jobCode = jobType.GetSupplies;
						}
						else if (this.bodyguardedNeed == "GetDrugs")
						{
							this.jobCode = jobType.GetDrugs;
						}
						else if (this.bodyguardedNeed == "GetDrink")
						{
							this.jobCode = jobType.GetDrink;
						}
						base.StartCoroutine(this.ChangeJobBig(""));
						this.assignedPos = closestVendor.tr.position;
						this.assignedObject = null;
						this.assignedAgent = closestVendor.playfieldObjectAgent;
						this.bodyguardedFilledNeed = true;
						this.bodyguardedNeed = "";
						if (this.bodyguardedDisobey == 1)
						{
							this.bodyguardedDisobey = 2;
						}
						// If the chosen vendor protects property,
						// BecomeFriendlyWithAlliesAllInChunk is called with the vendor and this
						// agent.
						if (closestVendor.oma.modProtectsProperty > AgentMod.ProtectsProperty.None)
						{
							this.agentInteractions.BecomeFriendlyWithAlliesAllInChunk(closestVendor, this);
						}
					}
					else if (this.bodyguardedDisobey == 1)
					{
						this.bodyguardedDisobey = 0;
					}
				}
				// While the need is unfilled, the timer keeps dropping from -1 under the same
				// freeze rules as the countdown. Once it passes the negative threshold, a 50% roll
				// is made: it ends in either mutiny or disobedience.
				if (!this.bodyguardedFilledNeed)
				{
					if (this.mostRecentGoalCode != goalType.Battle && this.mostRecentGoalCode != goalType.Flee && this.mostRecentGoalCode != goalType.FleeDanger && !this.employer.finishedLevel)
					{
						this.bodyguardedNeedTime -= Time.deltaTime;
					}
					// The roll repeats on each frame the need stays unfilled below the threshold.
					// A failed unlimited-range search resets disobey to 0 before this check, so a
					// mutiny can still follow a first disobey.
					if (this.bodyguardedNeedTime < this.bodyguardedAnnoyThresholdTime)
					{
						if (this.gc.percentChance(50))
						{
							this.bodyguardedFilledNeed = true;
							this.bodyguardedNeed = "";
							this.relationships.SetRel(this.employer, "Hateful");
							this.relationships.AddRelHate(this.employer, 5);
							for (int followerIndex = 0; followerIndex < this.gc.agentList.Count; followerIndex++)
							{
								Agent follower = this.gc.agentList[followerIndex];
								if (follower.hasEmployer && follower.employer == this)
								{
									follower.relationships.SetRel(this.employer, "Hateful");
									follower.relationships.AddRelHate(this.employer, 5);
								}
							}
							base.SayDialogue("BodyguardedMutiny", true);
							this.wontFlee = true;
							this.bodyguardedWantsRevenge = true;
						}
						else
						{
							this.bodyguardedDisobey = 1;
							base.SayDialogue("BodyguardedDisobey");
							this.gc.audioHandler.Play(this, "AgentAnnoyed");
						}
					}
					else if (this.bodyguardedNeedTime < this.bodyguardedAnnoyThresholdTime / 2f && !this.bodyguardedSecondWarning && this.bodyguardedNeed != "")
					{
						base.SayDialogue("BodyguardedNeed" + this.bodyguardedNeed + "2");
						this.gc.audioHandler.Play(this, "AgentAnnoyed");
						this.bodyguardedSecondWarning = true;
					}
				}
			}
		}
		// The server replaces a butler bot once timeSinceCleaned passes 20 s: it spawns a new bot,
		// plays the spawn effect and destroys this one. spawnedAnotherButlerBot makes sure only
		// one replacement is spawned.
		if (this.butlerBot && this.gc.serverPlayer)
		{
			this.timeSinceCleaned += Time.deltaTime;
			if (this.timeSinceCleaned > 20f && !this.spawnedAnotherButlerBot && !this.fellInHole && !this.disappeared)
			{
				this.gc.spawnerMain.SpawnButlerBot();
				this.spawnedAnotherButlerBot = true;
				this.SpawnParticleEffect("Spawn", this.tr.position);
				this.gc.audioHandler.Play(this, "SpawnOnClients");
				this.DestroyMe();
			}
		}
		bool isSecretWerewolf = this.oma._secretWerewolf;
		if (!this.gc.serverPlayer)
		{
			isSecretWerewolf = this.oma.secretWerewolf;
		}
		// This check runs only while the werewolf is disguised, alive, not transforming, not
		// zombified and outside a cinematic. A local living player with the WerewolfAwareness
		// trait, within 9 units, gets an indicator at an interval of distance/3 seconds, clamped
		// to 0.5 to 5. For example, 6 units gives one every 2 s and 1 unit gives one every 0.5 s.
		if (isSecretWerewolf && !isDead && !this.transforming && !this.gc.cinematic && !this.zombified)
		{
			List<Agent> playerAgentList = this.gc.playerAgentList;
			for (int playerIndex = 0; playerIndex < playerAgentList.Count; playerIndex++)
			{
				Agent player = playerAgentList[playerIndex];
				if (player.statusEffects.hasTrait("WerewolfAwareness") && player.localPlayer && !player.dead && !player.ghost)
				{
					// The shared timer advances once for each qualifying local player, so two such
					// players make it tick twice per frame.
					this.timeSinceWerewolfAlert += Time.deltaTime;
					float playerDistance = Vector2.Distance(player.curPosition, this.curPosition);
					if (playerDistance < 9f && this.timeSinceWerewolfAlert >= Mathf.Clamp(playerDistance / 3f, 0.5f, 5f))
					{
						this.gc.spawnerMain.SpawnStateIndicator(player, "WerewolfAwareness");
						this.timeSinceWerewolfAlert = 0f;
					}
				}
			}
		}
		// An agent flagged to retreat keeps calling RetreatIndoors while it is outdoors. If it was
		// fleeing danger and has now retreated, its destination is reset to its starting position
		// and its path is rebuilt.
		if (this.retreatIndoorsCheck && !this.gc.tileInfo.IsIndoors(this.curPosition, false))
		{
			this.RetreatIndoors();
			if (this.mostRecentGoal == "FleeDanger" && this.retreatedIndoors)
			{
				this.finalDestPosition = this.startingPosition;
				this.pathfindingAI.rePath = true;
			}
		}
		if (this.curTileData.spillOoze)
		{
			// Ooze is applied only where the agent is simulated: on the server for NPCs and on the
			// owning client for a local player. Ghosts, vanished or protected agents, and jumping
			// agents are exempt.
			if (!this.ghost && !this.disappeared && !this.preventStatusEffects && !this.jumped && (this.isPlayer == 0 || this.localPlayer) && (this.gc.serverPlayer || this.localPlayer))
			{
				this.oozeTime += Time.deltaTime;
				// An NPC on the server runs and heads indoors when it has no starting chunk or its
				// starting position is outdoors.
				if (this.isPlayer == 0 && this.gc.serverPlayer)
				{
					this.tempRun = true;
					this.agentActive = true;
					if (this.startingChunk == 0 || !this.gc.tileInfo.IsIndoors(this.startingPosition, false))
					{
						this.RetreatIndoors();
					}
				}
				// Each full second of standing in ooze deals 3 damage, or 1 under the LowHealth
				// challenge. Before the damage, killer data is cleared and, for a living agent,
				// the death is credited to Nature with the Ooze method.
				if (this.oozeTime > 1f)
				{
					this.lastHitByAgent = null;
					this.justHitByAgent2 = null;
					if (!this.dead)
					{
						this.deathMethod = "Ooze";
						this.deathKiller = "Nature";
					}
					if (this.gc.challenges.Contains("LowHealth"))
					{
						this.statusEffects.ChangeHealth(-1f);
					}
					else
					{
						this.statusEffects.ChangeHealth(-3f);
					}
					this.gc.audioHandler.Play(this, "WithdrawalDamage");
					this.oozeTime = 0f;
				}
			}
		}
		else
		{
			// Off ooze, a retreated agent keeps running until it is indoors. On the first frame
			// after leaving ooze, a positive oozeTime forces tempRun off and overrides that.
			if (this.retreatedIndoors)
			{
				if (this.gc.tileInfo.IsIndoors(this.curPosition, false))
				{
					this.tempRun = false;
				}
				else
				{
					this.tempRun = true;
				}
			}
			if (this.oozeTime > 0f)
			{
				this.tempRun = false;
			}
			this.oozeTime = 0f;
		}
		if (this.inCombatRecentlyTime > 0f)
		{
			this.inCombatRecentlyTime -= Time.deltaTime;
			if (this.inCombatRecentlyTime <= 0f)
			{
				this.inCombatRecently = false;
			}
		}
		// When a hologram's time runs out on the server it is marked dead and removed with a spawn
		// effect. In multiplayer the removal is mirrored through objectMult.
		if (this.hologram && this.gc.serverPlayer)
		{
			this.hologramTime -= Time.deltaTime;
			if (this.hologramTime <= 0f && !this.dead)
			{
				this.dead = true;
				this.statusEffects.Disappear();
				if (this.gc.multiplayerMode)
				{
					this.objectMult.Disappear();
				}
				this.SpawnParticleEffect("Spawn", this.tr.position);
				this.gc.audioHandler.Play(this, "SpawnOnClients");
			}
		}
		bool isGhost = this.oma._ghost;
		if (!this.gc.serverPlayer)
		{
			isGhost = this.ghost;
		}
		// A ghost is clamped to the square from 0 to levelSizePixels on both axes, each axis on
		// its own, so it cannot drift off the level.
		if (isGhost)
		{
			if (this.tr.position.x < 0f)
			{
				this.tr.position = new Vector3(0f, this.tr.position.y, this.tr.position.z);
			}
			else if (this.tr.position.x > (float)this.gc.loadLevel.levelSizePixels)
			{
				this.tr.position = new Vector3((float)this.gc.loadLevel.levelSizePixels, this.tr.position.y, this.tr.position.z);
			}
			if (this.tr.position.y < 0f)
			{
				this.tr.position = new Vector3(this.tr.position.x, 0f, this.tr.position.z);
			}
			else if (this.tr.position.y > (float)this.gc.loadLevel.levelSizePixels)
			{
				this.tr.position = new Vector3(this.tr.position.x, (float)this.gc.loadLevel.levelSizePixels, this.tr.position.z);
			}
		}
		// A ghost player teleports to the other player when it strays beyond the fixed bounds of
		// -3 to 104, or in co-op when it gets more than 13.44 units from its partner while neither
		// has finished the level.
		if (this.ghost && this.isPlayer > 0)
		{
			if (this.gc.coopMode)
			{
				Agent otherPlayer = null;
				if (this.isPlayer == 1)
				{
					otherPlayer = this.gc.playerAgent2;
				}
				else if (this.isPlayer == 2)
				{
					otherPlayer = this.gc.playerAgent;
				}
				if (Vector2.Distance(this.tr.position, otherPlayer.tr.position) > 13.44f && !this.finishedLevel && !otherPlayer.finishedLevel)
				{
					this.TeleportToOtherPlayer();
				}
			}
			if (this.tr.position.x > 104f || this.tr.position.x < -3f || this.tr.position.y > 104f || this.tr.position.y < -3f)
			{
				this.TeleportToOtherPlayer();
			}
		}
		// Player 1 alone maintains the use-with-item glow for all players. It keeps a snapshot of
		// each player's inventory and compares it by position every frame, so a change to any item
		// name forces a recheck of every object.
		if (this.isPlayer == 1 && !this.gc.objectGlowDisabled)
		{
			// An empty snapshot means first run, or an empty inventory last frame. The snapshots
			// are rebuilt from scratch and a full recheck is forced.
			if (this.prevItemList.Count == 0)
			{
				for (int itemIndex = 0; itemIndex < this.inventory.InvItemList.Count; itemIndex++)
				{
					this.prevItemList.Add(this.inventory.InvItemList[itemIndex]);
				}
				this.checkUseWithItemsAgain = true;
				if (this.gc.coopMode || this.gc.fourPlayerMode)
				{
					for (int itemIndex = 0; itemIndex < this.gc.playerAgent2.inventory.InvItemList.Count; itemIndex++)
					{
						this.prevItemList2.Add(this.gc.playerAgent2.inventory.InvItemList[itemIndex]);
					}
					this.checkUseWithItemsAgain = true;
					if (this.gc.fourPlayerMode)
					{
						for (int itemIndex = 0; itemIndex < this.gc.playerAgent3.inventory.InvItemList.Count; itemIndex++)
						{
							this.prevItemList3.Add(this.gc.playerAgent3.inventory.InvItemList[itemIndex]);
						}
						this.checkUseWithItemsAgain = true;
						for (int itemIndex = 0; itemIndex < this.gc.playerAgent4.inventory.InvItemList.Count; itemIndex++)
						{
							this.prevItemList4.Add(this.gc.playerAgent4.inventory.InvItemList[itemIndex]);
						}
						this.checkUseWithItemsAgain = true;
					}
				}
			}
			for (int itemIndex = 0; itemIndex < this.inventory.InvItemList.Count; itemIndex++)
			{
				if (!(this.inventory.InvItemList[itemIndex].invItemName == this.prevItemList[itemIndex].invItemName))
				{
					this.checkUseWithItemsAgain = true;
				}
			}
			if (this.gc.coopMode || this.gc.fourPlayerMode)
			{
				for (int itemIndex = 0; itemIndex < this.inventory.InvItemList.Count; itemIndex++)
				{
					if (!(this.gc.playerAgent2.inventory.InvItemList[itemIndex].invItemName == this.prevItemList2[itemIndex].invItemName))
					{
						this.checkUseWithItemsAgain = true;
					}
					if (this.gc.fourPlayerMode)
					{
						if (!(this.gc.playerAgent3.inventory.InvItemList[itemIndex].invItemName == this.prevItemList3[itemIndex].invItemName))
						{
							this.checkUseWithItemsAgain = true;
						}
						if (!(this.gc.playerAgent4.inventory.InvItemList[itemIndex].invItemName == this.prevItemList4[itemIndex].invItemName))
						{
							this.checkUseWithItemsAgain = true;
						}
					}
				}
			}
			// A multiplayer client that has marked the glow dirty always rebuilds it in full.
			if (this.gc.multiplayerMode && !this.gc.serverPlayer && this.glowDirty)
			{
				this.checkUseWithItemsAgain = true;
			}
			bool onlyCheckList = false;
			// If no inventory changed but objects were queued in objectRealCheckList, only the
			// queued objects are rechecked and not the whole object list.
			if (!this.checkUseWithItemsAgain && this.objectRealCheckList.Count != 0)
			{
				this.checkUseWithItemsAgain = true;
				onlyCheckList = true;
			}
			if (this.checkUseWithItemsAgain)
			{
				List<ObjectReal> objectsToCheck = this.gc.objectRealList;
				int objectCount = objectsToCheck.Count;
				if (onlyCheckList)
				{
					objectsToCheck = this.objectRealCheckList;
					objectCount = this.objectRealCheckList.Count;
				}
				List<InvItem> playerItems = this.inventory.InvItemList;
				int playerItemCount = playerItems.Count;
				for (int objIndex = 0; objIndex < objectCount; objIndex++)
				{
					ObjectReal checkedObject = objectsToCheck[objIndex];
					// Objects that are destroyed, burning, in use by an agent, or without a sprite
					// keep their current flags. The rest start from cleared flags in slot 0 for
					// player 1 and slot 1 for any other player.
					if (checkedObject.objectSprite != null && !checkedObject.destroyed && checkedObject.fire == null && checkedObject.interactingAgent == null)
					{
						checkedObject.objectSprite.useWithItem[0] = false;
						checkedObject.objectSprite.useWithItemB[0] = false;
						checkedObject.objectSprite.useWithItem[1] = false;
						checkedObject.objectSprite.useWithItemB[1] = false;
						bool hasUsableItem = false;
						bool hasSpecialItem = false;
						bool isDoor = false;
						bool isSafe = false;
						if (checkedObject.objectName == "Door")
						{
							isDoor = true;
						}
						else if (checkedObject.objectName == "Safe")
						{
							isSafe = true;
						}
						for (int itemIndex = 0; itemIndex < playerItemCount; itemIndex++)
						{
							InvItem item = playerItems[itemIndex];
							// The first usable item sets the plain flag. A door keeps scanning
							// until it finds a key and a safe until it finds a combination, which
							// set the B flag. Any other object stops at the first usable item.
							if (checkedObject.playerHasUsableItem(item))
							{
								checkedObject.objectSprite.useWithItem[0] = true;
								hasUsableItem = true;
								if (isDoor)
								{
									if (item.isKey)
									{
										checkedObject.objectSprite.useWithItemB[0] = true;
										hasSpecialItem = true;
										break;
									}
								}
								else if (isSafe)
								{
									if (item.isSafeCombination)
									{
										checkedObject.objectSprite.useWithItemB[0] = true;
										hasSpecialItem = true;
										break;
									}
								}
								else
								{
									break;
								}
							}
						}
						if (this.gc.coopMode || this.gc.fourPlayerMode)
						{
							for (int playerIndex = 0; playerIndex < this.gc.playerAgentList.Count; playerIndex++)
							{
								Agent otherPlayer = this.gc.playerAgentList[playerIndex];
								if (otherPlayer.isPlayer != 1)
								{
									List<InvItem> otherItems = otherPlayer.inventory.InvItemList;
									int otherItemCount = otherItems.Count;
									for (int itemIndex = 0; itemIndex < otherItemCount; itemIndex++)
									{
										InvItem otherItem = otherItems[itemIndex];
										if (checkedObject.playerHasUsableItem(otherItem))
										{
											checkedObject.objectSprite.useWithItem[1] = true;
											hasUsableItem = true;
											if (isDoor)
											{
												if (otherItem.isKey)
												{
													checkedObject.objectSprite.useWithItemB[1] = true;
													hasSpecialItem = true;
													break;
												}
											}
											else if (isSafe)
											{
												if (otherItem.isSafeCombination)
												{
													checkedObject.objectSprite.useWithItemB[1] = true;
													hasSpecialItem = true;
													break;
												}
											}
											else
											{
												break;
											}
										}
									}
								}
							}
						}
						// If neither player pool holds a usable item, any per-player shader still
						// showing a use-with-item highlight is switched off and the renderer
						// refreshed. Slots 1 to 3 are handled only in co-op or four-player mode.
						if (!hasUsableItem && !hasSpecialItem && (checkedObject.objectSprite.curShader[0] == "UseWithItem" || checkedObject.objectSprite.curShader[0] == "UseWithItemB"))
						{
							checkedObject.objectSprite.mustRefreshColor = true;
							checkedObject.objectSprite.curShader[0] = "Off";
							checkedObject.objectSprite.RefreshRenderer();
						}
						if (this.gc.coopMode || this.gc.fourPlayerMode)
						{
							if (!hasUsableItem && !hasSpecialItem && (checkedObject.objectSprite.curShader[1] == "UseWithItem" || checkedObject.objectSprite.curShader[1] == "UseWithItemB"))
							{
								checkedObject.objectSprite.mustRefreshColor = true;
								checkedObject.objectSprite.curShader[1] = "Off";
								checkedObject.objectSprite.RefreshRenderer();
							}
							if (this.gc.fourPlayerMode)
							{
								if (!hasUsableItem && !hasSpecialItem && (checkedObject.objectSprite.curShader[2] == "UseWithItem" || checkedObject.objectSprite.curShader[2] == "UseWithItemB"))
								{
									checkedObject.objectSprite.mustRefreshColor = true;
									checkedObject.objectSprite.curShader[2] = "Off";
									checkedObject.objectSprite.RefreshRenderer();
								}
								if (!hasUsableItem && !hasSpecialItem && (checkedObject.objectSprite.curShader[3] == "UseWithItem" || checkedObject.objectSprite.curShader[3] == "UseWithItemB"))
								{
									checkedObject.objectSprite.mustRefreshColor = true;
									checkedObject.objectSprite.curShader[3] = "Off";
									checkedObject.objectSprite.RefreshRenderer();
								}
							}
						}
					}
				}
			}
			// After the pass, the queue and dirty flags are cleared and every snapshot is retaken,
			// so the next frame compares against this frame's inventories.
			if (this.objectRealCheckList.Count != 0)
			{
				this.objectRealCheckList.Clear();
			}
			this.checkUseWithItemsAgain = false;
			this.glowDirty = false;
			this.prevItemList.Clear();
			for (int itemIndex = 0; itemIndex < this.inventory.InvItemList.Count; itemIndex++)
			{
				this.prevItemList.Add(this.inventory.InvItemList[itemIndex]);
			}
			if (this.gc.coopMode || this.gc.fourPlayerMode)
			{
				this.prevItemList2.Clear();
				for (int itemIndex = 0; itemIndex < this.gc.playerAgent2.inventory.InvItemList.Count; itemIndex++)
				{
					this.prevItemList2.Add(this.gc.playerAgent2.inventory.InvItemList[itemIndex]);
				}
				if (this.gc.fourPlayerMode)
				{
					this.prevItemList3.Clear();
					for (int itemIndex = 0; itemIndex < this.gc.playerAgent3.inventory.InvItemList.Count; itemIndex++)
					{
						this.prevItemList3.Add(this.gc.playerAgent3.inventory.InvItemList[itemIndex]);
					}
					this.prevItemList4.Clear();
					for (int itemIndex = 0; itemIndex < this.gc.playerAgent4.inventory.InvItemList.Count; itemIndex++)
					{
						this.prevItemList4.Add(this.gc.playerAgent4.inventory.InvItemList[itemIndex]);
					}
				}
			}
		}
		if (this.objectAgent)
		{
			// On the server an object agent follows its object when that object moves.
			if (this.gc.serverPlayer && this.assignedObjectReal != null && this.assignedObjectReal.movingObject)
			{
				this.tr.position = this.assignedObjectReal.tr.position;
			}
			// In multiplayer the server publishes the link between agent and object as network ids
			// each frame. A client resolves the object id locally and links both sides back once
			// the object exists; until then the lookup simply retries every frame.
			if (this.gc.multiplayerMode && !this.hasObjectAgentFire)
			{
				if (this.gc.serverPlayer)
				{
					this.assignedObjectReal.objectAgentID = this.objectNetID;
					this.assignedObjectRealID = this.assignedObjectReal.objectNetID;
				}
				else
				{
					GameObject foundObject = ClientScene.FindLocalObject(this.assignedObjectRealID);
					if (foundObject != null)
					{
						this.assignedObjectReal = foundObject.GetComponent<ObjectReal>();
						this.assignedObjectReal.objectAgent = this;
						this.assignedObjectReal.hasObjectAgent = true;
					}
				}
			}
		}
		// Rotation comes from the synced byte for agents this machine does not drive: on the
		// server, remote players; on a client, any non-local player, and every other non-local
		// agent unless this client is controlling.
		if (this.gc.multiplayerMode && ((this.gc.serverPlayer && !this.localPlayer && this.isPlayer != 0) || (!this.gc.serverPlayer && !this.localPlayer && (!this.gc.clientControlling || this.isPlayer != 0))))
		{
			this.rb.rotation = this.movement.FindRotationFromByte(this.syncAngle);
		}
		bool isUnderWater = this.oma._underWater;
		if (!this.gc.serverPlayer)
		{
			isUnderWater = this.underWater;
		}
		// While jumping, the animator is forced on and told to animate off-screen so the stomp or
		// jump clip plays. The water checks below are skipped on those frames.
		if (this.jumped)
		{
			this.agentSpriteAnimator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
			this.agentSpriteAnimator.enabled = true;
			if (this.stomping)
			{
				this.agentSpriteAnimator.Play("AgentSpriteStomp");
			}
			else
			{
				this.agentSpriteAnimator.Play("AgentSpriteJump");
			}
		}
		else if (isUnderWater && !this.depthMask.activeSelf && !this.jumped)
		{
			this.agentHitboxScript.EnterWater();
		}
		else if (!isUnderWater && this.depthMask.activeSelf && !this.jumped)
		{
			this.agentHitboxScript.ExitWater();
		}
		else if (isUnderWater && this.depthMask.activeSelf && !this.jumped && this.gc.multiplayerMode && this.agentSpriteAnimator.GetCurrentAnimatorStateInfo(0).IsName("AgentSpriteNoAnim") && this.onCamera)
		{
			this.agentHitboxScript.EnterWater(false);
		}
		// A dead body keeps ignoring items only while it moves fast. Once its speed drops to 4 or
		// less, its hitbox object list is cleared and item hits resume.
		if (isDead && this.agentHitboxScript.dontHitItems && this.rb.velocity.magnitude <= 4f)
		{
			this.agentHitboxScript.objectList.Clear();
			this.agentHitboxScript.dontHitItems = false;
		}
		// justHitByAgent defaults once to the dummy agent. The flag is set even when no dummy
		// exists, so this never retries.
		if (!this.setInitialJustHitByAgent)
		{
			if (this.justHitByAgent == null && this.gc.dummyAgent != null)
			{
				this.justHitByAgent = this.gc.dummyAgent;
			}
			this.setInitialJustHitByAgent = true;
		}
		// While specialAttackTime is positive, HeldSpecialAbility runs every frame.
		if (this.combat.specialAttackTime > 0f)
		{
			this.statusEffects.HeldSpecialAbility();
		}
	}
}
