/*
 * When an agent dies or is knocked out, SetupDeath runs once and changes a wide range of game
 * state. It marks the agent dead and, in multiplayer, forwards the death first. It then works out
 * whether the agent will resurrect, zombify or turn into a shapeshifter, and clears its combat,
 * movement, sound and status-effect state. It drops its inventory under rules that depend on the
 * level type, the game mode and whether this machine is the server. Finally it handles unlocks,
 * the end-of-game checks for co-op and four-player games, mayor and assassin consequences, fire on
 * the corpse and the multiplayer chat announcement. Many later steps read the `resurrect` and
 * `zombified` flags after earlier steps may have cleared them, so the order of the blocks matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Pathfinding.RVO;
using System.Xml.Serialization;
using PigeonCoopToolkit.Effects.Trails;
using UnityEngine.SceneManagement;
using Rewired;

public partial class StatusEffects : MonoBehaviour {

	/// <summary>
	/// `killedOnClient` suppresses the server-side item drops, fire spawn and resurrection
	/// sequence. `noSFX` is only passed on to the multiplayer sync call.
	/// </summary>
	public void SetupDeath(PlayfieldObject damagerObject, bool killedOnClient, bool noSFX){
		if (agent.isPlayer != 0) {
				Debug.Log ("SetupDeath: "+agent+" - "+damagerObject+" - "+killedOnClient+" - "+noSFX);
		}
		// This runs before `resurrect` can be cleared by the slave-helmet or shapeshifter checks
		// below, so remote copies receive the flag as it stood on entry.
		if (gc.multiplayerMode) {
				agent.objectMult.SetupDeath (agent.KnockedOut (), agent.arrested, agent.resurrect, noSFX);
		}
		agent.Say ("");
		agent.dead = true;
		agent.justDied = true;
		agent.justDied2 = true;
		agent.fakeDead = false;
		// A client handling an NPC's death records that the death happened locally and sets the
		// networked dead flag directly.
		if (!gc.serverPlayer && agent.isPlayer == 0) {
			agent.diedOnClient = true;
			agent.objectMultAgent._dead = true;
		}
		StartCoroutine (JustDiedChange ());
		agent.agentHitboxScript.MustRefresh ();
		gc.audioHandler.StopSoundsOnDeath (agent);
		StartCoroutine (EndJustHitByAgent ());
		agent.bulletsCanPass = true;
		// The inner gun container is reset to its origin before the gun is hidden.
		agent.gun.gunContainerTr.transform.Find ("GunContainer2").transform.localPosition = Vector3.zero;
		agent.gun.HideGun ();
		if (agent.gun.thrownItemTarget != null) {
			agent.gun.thrownItemTarget.SetActive (false);
		}
		// A zombified agent wearing a SlaveHelmet loses both resurrection and zombification, so it
		// takes the stay-dead path below.
		if(agent.inventory.equippedArmorHead != null && agent.zombified && agent.inventory.equippedArmorHead.invItemName == "SlaveHelmet"){
			agent.resurrect = false;
			agent.zombified = false;
		}
		agent.relationships.StopAgentsUnderMindControl ();
		// An agent with the secretShapeShifter flag on `oma` also stays dead. The actual
		// transformation happens in the stay-dead block below.
		if (agent.oma.secretShapeShifter) {
			agent.resurrect = false;
			agent.zombified = false;
		}
		// This flag is set when a shapeshifter emerges from the corpse. It is read only after
		// RemoveAllStatusEffects, where it clears the `oma` copy of the flag.
		bool becomeShapeShifter = false;
		// Gear is removed here only for agents that stay dead. Only NPCs (isPlayer 0) go into
		// deadAgentList.
		if (!agent.resurrect) {
			agent.inventory.UnequipArmor ();
			ExplodeAfterDeathChecks ();
			agent.inventory.UnequipWeapon (false);
			if (agent.isPlayer == 0) {
				gc.deadAgentList.Add (agent);
			}
			// Only the server spawns the ShapeShifter at the corpse. Every machine recolours the
			// corpse's eyes white and refreshes its sprite so the corpse looks the same
			// everywhere.
			if (agent.secretShapeShifter && !agent.fellInHole){
				if (gc.serverPlayer) {
					gc.spawnerMain.SpawnAgent (agent.tr.position, agent, "ShapeShifter", "SecretShapeshifter", agent);
				}
				agent.agentHitboxScript.GetColorFromString ("White", "Eyes");
				agent.objectSprite.agentColorDirty = true;
				agent.agentHitboxScript.MustRefresh ();
				agent.agentHitboxScript.UpdateAnim ();
				agent.secretShapeShifter = false;
				becomeShapeShifter = true;
			}
		}
		// A non-Zombie agent that is about to rise as a zombie drops all equipment and its quest
		// item. The Unequip calls are passed false here, whereas UnequipArmor at 52 uses its
		// default.
		if(agent.resurrect && agent.zombified && agent.agentName != "Zombie"){
			agent.inventory.UnequipWeapon (false);
			agent.inventory.UnequipArmor (false);
			agent.inventory.UnequipArmorHead (false);
			agent.oma.hasQuestItem = false;
		}
		// A shakedown is settled when the agent stays dead or is zombified, but only on the
		// server. For each player who was shaking it down, the allies of the dead agent in the
		// chunk turn hateful. The pending shakedown amount is then removed from that shaker.
		if ((!agent.resurrect || agent.zombified) && gc.serverPlayer && agent.oma.shookDown) {
				agent.oma.shookDown = false;
				for (int i = 0; i < gc.playerAgentList.Count; i++) {
					Agent playerAgent = gc.playerAgentList [i];
					if (agent.shookDownAgent == playerAgent) {
						agent.agentInteractions.BecomeHatefulWithAlliesAllInChunk ((Agent)agent, (Agent)playerAgent);
					}
				}
				if (agent.shookDownAgent != null) {
				agent.shookDownAgent.objectMult.RemoveShakedownPerson(agent, agent.shakedownAmount);
					agent.shookDownAgent = null;
				}
		}
		// The corpse stops hitting and colliding with items, and any trip or jump state is
		// cancelled.
		agent.melee.meleeHitbox.SetDisabled ();
		agent.agentItemColliderTr.gameObject.SetActive (false);
		agent.UnTrip ();
		agent.UnJump ();
		agent.walking = false;
		agent.combat.specialAttackTime = 0f;
		// If the agent was charging a special lunge, every sound that charge can start is faded on
		// the clients, since it is unknown which one is playing.
		if (agent.objectMult.chargingSpecialLunge) {
			agent.objectMult.chargingSpecialLunge = false;
			gc.audioHandler.FadeOnClients (agent, "LungePrepare");
			gc.audioHandler.FadeOnClients (agent, "ZombieSpitCharge");
			gc.audioHandler.FadeOnClients (agent, "ProtectiveShell");
		}
		if (agent.objectMult.chargingSpecialCharge) {
			agent.objectMult.chargingSpecialCharge = false;
			gc.audioHandler.StopOnClients (agent, "ChargePrepare");
		}
		agent.electrocuted = false;
		// A corpse underwater is given the floating-dead animation, played from normalised time 0
		// on the default layer.
		if (agent.underWater) {
			agent.agentSpriteAnimator.enabled = true;
			agent.agentSpriteAnimator.Play ("AgentSpriteFloatDead",-1,0f);
		}
		// Player slots are 1-based in `isPlayer` but 0-based here, so player 1 locks controller
		// index 0.
		if (agent.isPlayer > 0 && agent.localPlayer) {
			gc.playerControl.SetCantPressGameplayButtons ("Dead", 0, agent.isPlayer - 1);
		}
		agent.SetOpponent (null);
		agent.isBattling = false;
		agent.inCombat = false;
		agent.inFleeCombat = false;
		agent.inCombatRecently = false;

		RemoveAllStatusEffects (false);

		if (becomeShapeShifter) {
			agent.oma.secretShapeShifter = false;
		}
		// After RemoveAllStatusEffects, these failsafe passes handle WerewolfEffect and Enraged in
		// both the status list and the trait list for local players. Each pass first tries the
		// normal removal. If that throws, it drops the entry at the found index directly. The
		// break ensures each pass removes at most one matching entry, and the error log fires
		// whenever any entry had survived to this point.
		if (agent.localPlayer) {
			for (int i = 0; i < StatusEffectList.Count; i++) {
				if (StatusEffectList [i].statusEffectName == "WerewolfEffect") {
					try {
						RemoveStatusEffect ("WerewolfEffect");
						Debug.LogError ("Remove Werewolf Status Effect Failsafe 1");
					} catch {
						StatusEffectList.RemoveAt (i);
						Debug.LogError ("Remove Werewolf Status Effect Failsafe 2");
					}
					break;
				}
			}
			for (int i = 0; i < TraitList.Count; i++) {
				if (TraitList [i].traitName == "WerewolfEffect") {
					try {
						RemoveTrait ("WerewolfEffect");
						Debug.LogError ("Remove Werewolf Trait Failsafe 1");
					} catch {
						TraitList.RemoveAt (i);
						Debug.LogError ("Remove Werewolf Trait Failsafe 2");
					}
					break;
				}
			}
			for (int i = 0; i < StatusEffectList.Count; i++) {
				if (StatusEffectList [i].statusEffectName == "Enraged") {
					try {
						RemoveStatusEffect ("Enraged");
						Debug.LogError ("Remove Enraged Status Effect Failsafe 1");
					} catch {
						StatusEffectList.RemoveAt (i);
						Debug.LogError ("Remove Enraged Status Effect Failsafe 2");
					}
					break;
				}
			}
			for (int i = 0; i < TraitList.Count; i++) {
				if (TraitList [i].traitName == "Enraged") {
					try {
						RemoveTrait ("Enraged");
						Debug.LogError ("Remove Enraged Trait Failsafe 1");
					} catch {
						TraitList.RemoveAt (i);
						Debug.LogError ("Remove Enraged Trait Failsafe 2");
					}
					break;
				}
			}
		}
		// Interactions are stopped only for agents that stay dead. The interaction helper is
		// exited for every dying player, resurrecting or not.
		if (!agent.resurrect) {
			StopInteractionsDead ();
		}
		if (agent.isPlayer > 0) {
			agent.interactionHelper.ExitRangeAll ();
		}
		// Each local player whose interaction helper is active refreshes it, since this agent's
		// state has just changed.
		for (int i = 0; i < gc.playerAgentList.Count; i++) {
			Agent player = gc.playerAgentList [i];
			if (player.localPlayer && player.interactionHelper.isActiveAndEnabled) {
				player.interactionHelper.StartCoroutine (player.interactionHelper.RefreshMe ());
			}
		}
		// The banana-peel unlock goes to the killer on the server: a local killer unlocks
		// directly, and a remote player killer gets an RPC. A client unlocks only when it is the
		// local victim. `agent.dead` is already true at this point.
		if (agent.slippedOnBananaPeel) {
			if (gc.serverPlayer && agent.lastHitByAgent != null && agent.dead) {
				if (agent.lastHitByAgent.localPlayer) {
					gc.unlocks.DoUnlock ("Comedian", "Agent");
				} else if (!agent.lastHitByAgent.localPlayer && agent.lastHitByAgent.isPlayer != 0) {
					agent.lastHitByAgent.objectMult.CallRpcUnlock ("Comedian", "Agent");
				}
			} else if (!gc.serverPlayer && agent.localPlayer) {
				gc.unlocks.DoUnlock ("Comedian", "Agent");
			}
		}
		// The early unlock is applied locally, and the server also broadcasts it to all clients.
		// The robot's extra light is destroyed locally and, on a multiplayer server, by RPC as
		// well.
		if (agent.killerRobot) {
			gc.unlocks.DoUnlockEarly ("KilledKillerRobot", "Extra");
				if (gc.serverPlayer && gc.multiplayerMode) {
					gc.playerAgent.objectMult.CallRpcUnlockAllEarly ("KilledKillerRobot", "Extra");
				}
				if (agent.extraLight != null) {
				if (gc.multiplayerMode && gc.serverPlayer) {
					agent.objectMult.CallRpcDestroyExtraLight ();
				}
					Destroy (agent.extraLight);
				}
		}
		// `justHitByAgent2` is treated as the killer for unlocks, control handoff, vendor drops,
		// assassin checks and the fire trait.
		if (agent.justHitByAgent2 != null) {
			if (agent.agentName == "Vampire") {
			if (agent.justHitByAgent2.agentName == "Werewolf" || agent.justHitByAgent2.agentName == "WerewolfB") {
					if (agent.justHitByAgent2.isPlayer != 0 && agent.justHitByAgent2.localPlayer) {
						gc.unlocks.DoUnlockEarly ("KillVampireAsWerewolf", "Extra");
					}
				}
			}
			// The server hands control of a dead NPC to the killer's client when the killer is a
			// remote player, or is mind-controlled by someone other than the host's player. It
			// does this only if control is not already held or being given.
			if (gc.multiplayerMode && gc.serverPlayer) {
				if (agent.justHitByAgent2.isPlayer != 0  || (agent.justHitByAgent2.mindControlAgent != null && agent.justHitByAgent2.mindControlAgent != gc.playerAgent)) {
				if (!agent.justHitByAgent2.localPlayer && !agent.objectMult.clientHasControl && !agent.objectMult.givingClientControl && agent.isPlayer == 0) {
						agent.objectMult.giveClientControlCoroutine = agent.objectMult.StartCoroutine (agent.objectMult.GiveClientControl (agent.justHitByAgent2));
					}
				}
			}
		}
		// The scan looks for any NPC still alive, ignoring war-zone agents, object agents, ghosts
		// and holograms. The dying agent was marked dead above, so it never counts.
		bool foundTargets = false;
		for (int i = 0; i < gc.agentList.Count; i++) {
			Agent nextAgent = gc.agentList [i];
			if (!nextAgent.warZoneAgent && nextAgent.isPlayer == 0 && !nextAgent.objectAgent && !nextAgent.ghost && !nextAgent.hologram && !nextAgent.dead) {
				foundTargets = true;//We found a target, mark true and break
				break;
			}
		}
		// When no such NPC remains, the KillEveryoneInLevel unlock fires locally and, on a
		// multiplayer server, for all players.
		if(!foundTargets){//Doesn't include agents in the war zone
			gc.unlocks.DoUnlockEarly ("KillEveryoneInLevel", "Extra");
				if (gc.serverPlayer && gc.multiplayerMode) {
					gc.playerAgent.objectMult.CallRpcUnlockAllEarly ("KillEveryoneInLevel", "Extra");
				}
		}
		// Any agent whose copBotAccosting holds this cop bot's ID is reset to -1.
		if (agent.copBot) {
			for (int i = 0; i < gc.agentList.Count; i++) {
				if (gc.agentList [i].copBotAccosting == agent.agentID) {
					gc.agentList [i].copBotAccosting = -1;
				}
			}
		}
		// A hoisted object is moved to the corpse and then destroyed: directly on the server, or
		// through a command by net ID from a client. The fist is re-equipped with pickup sounds
		// muted.
		if (agent.hoistingObject != null && !agent.FellInHole ()) {
			agent.hoistingObject.tr.position = agent.tr.position;
			if (gc.serverPlayer) {
				agent.hoistingObject.DestroyMe ();
			} else {
				agent.objectMult.CallCmdDestroyHoistingObject (agent.hoistingObject.objectNetID);
			}
			agent.inventory.DontPlayPickupSounds (true);
			agent.inventory.EquipWeapon (agent.inventory.fist);
			agent.inventory.DontPlayPickupSounds (false);
			agent.hoistingObject = null;
			agent.isHoisting = false;
		}
		// `i2` counts inventory slots in step with the foreach loops, so matching slots can be
		// blanked afterwards.
		int i2 = 0;
		if (agent.isPlayer == 0 && !agent.FellInHole () ) {

			// NPC drops happen when the agent stays dead, becomes a zombie without already being a
			// Zombie, or is knocked out. They happen only on the server, and not for deaths
			// handled on a client.
			if (!agent.resurrect || (agent.zombified && agent.agentName != "Zombie") || agent.KnockedOut ()) {
				if (gc.serverPlayer && !killedOnClient) {
					// In the tutorial only scripted items spill: the HackingTool from the
					// Shopkeeper during PurchaseItem, and the Key from the Bouncer.
					if (gc.levelType == "Tutorial") {
						List<int> removeInvIndexes = new List<int> ();
						if (gc.tutorial.tutorialPart == "PurchaseItem" && agent.agentName == "Shopkeeper") {
							foreach (InvItem invItem in agent.inventory.InvItemList) {
								if (invItem.invItemName == "HackingTool") {
									Item item2 = gc.spawnerMain.SpillItem (agent.tr.position, invItem);
									item2.SetCantPickUp (false);
									item2.source = agent;
									removeInvIndexes.Add (i2);
								}
								i2++;
							}
						}
						if (agent.agentName == "Bouncer") {
							foreach (InvItem invItem in agent.inventory.InvItemList) {
								if (invItem.invItemName == "Key") {
									Item item2 = gc.spawnerMain.SpillItem (agent.tr.position, invItem);
									item2.SetCantPickUp (false);
									item2.source = agent;
									removeInvIndexes.Add (i2);
								}
								i2++;
							}
						}
						// Spilled slots are overwritten with an empty InvItem rather than removed,
						// so the list keeps its length.
						foreach (int index in removeInvIndexes) {
							agent.inventory.InvItemList [index] = new InvItem ();
						}
					} else {
							List<int> removeInvIndexes = new List<int> ();
							foreach (InvItem invItem in agent.inventory.InvItemList) {
								bool allowableToSpill = true;
								if (invItem.invItemName == "Money") {
									// The money roll applies only to agents with no employer
									// history that did not steal and are not a shapeshifter, a
									// ghost or flagged mustSpillMoney. All other agents always
									// spill their money.
									if (!agent.hasEmployer && !agent.hasFormerEmployer && !agent.hasPreviousEmployer && !agent.stoleStuff && !agent.shapeShifter && !agent.ghost && !agent.mustSpillMoney) {
										if (gc.streamingWorld) {
											// UnityEngine.Random is reseeded per agent. For
											// example, seed 1000, endless level 3 and agentID 42
											// give InitState(1045). Streaming worlds use the chunk
											// object ID instead of agentID.
											UnityEngine.Random.InitState (gc.loadLevel.randomSeedNum + gc.sessionDataBig.curLevelEndless + agent.streamingChunkObjectID);
										} else {
											UnityEngine.Random.InitState (gc.loadLevel.randomSeedNum + gc.sessionDataBig.curLevelEndless + agent.agentID);
										}
										// Money is withheld when the roll returns "No", unless any
										// of the three extraVarStrings is "Money".
										if (gc.rnd.RandomSelect ("MoneySpillChance", "Items") == "No" && (agent.extraVarString != "Money") && (agent.extraVarString2 != "Money") && (agent.extraVarString3 != "Money")) {
											allowableToSpill = false;
										}
									}
								}
								// A slot spills only if it is named, marked doSpill and allowed by
								// the money roll. A SlaveHelmet about to blow and an arsonist's or
								// former arsonist's MolotovCocktail are excluded.
								if (invItem.invItemName != null && invItem.doSpill && !(invItem.invItemName == "SlaveHelmet" && slaveHelmetGonnaBlow) && !(invItem.invItemName == "MolotovCocktail" && (agent.arsonist || agent.formerArsonist)) && allowableToSpill) {
									// War-zone agents keep items marked cantDropNPC.
									if (!agent.warZoneAgent || !invItem.cantDropNPC) {
										// Refillable projectile weapons are marked
										// canHaveExtraAmmo before being spilled.
										if (invItem.itemType == "WeaponProjectile" && !invItem.noRefills) {
											invItem.canHaveExtraAmmo = true;
										}
										Item item = gc.spawnerMain.SpillItem (agent.tr.position, invItem);
										item.SetCantPickUp (false);
										item.source = agent;
										item.canCleanUp = true;
										removeInvIndexes.Add (i2);
									}
								}
								i2++;
							}
							foreach (int index in removeInvIndexes) {
								agent.inventory.InvItemList [index] = new InvItem ();
							}
							// The vendor-drop trait works at most once per agent because of
							// didShopDrops. It drops a random spillable entry from the special
							// inventory database, not from the agent's own inventory.
							if (agent.hasSpecialInvDatabase && agent.justHitByAgent2 != null && (agent.justHitByAgent2.statusEffects.hasTrait ("VendorsDropShopItem")
							    || agent.justHitByAgent2.statusEffects.hasTrait("VendorsDropShopItem2") 
								) && !agent.didShopDrops && agent.specialInvDatabase != null) {
								agent.didShopDrops = true;
								List<InvItem> allowableInvItems = new List<InvItem> ();
								for (int i = 0; i < agent.specialInvDatabase.InvItemList.Count; i++) {
									InvItem nextInvItem = agent.specialInvDatabase.InvItemList [i];
									if(nextInvItem.invItemName != null && nextInvItem.doSpill){
										allowableInvItems.Add(nextInvItem);
									}
								}
								if (allowableInvItems.Count > 0) {
									// The same seed as the money roll is used, so Range(0, Count)
									// picks the same entry for this agent each time. With 3
									// candidates, the index is 0, 1 or 2.
									if (gc.streamingWorld) {
										UnityEngine.Random.InitState (gc.loadLevel.randomSeedNum + gc.sessionDataBig.curLevelEndless + agent.streamingChunkObjectID);
									} else {
										UnityEngine.Random.InitState (gc.loadLevel.randomSeedNum + gc.sessionDataBig.curLevelEndless + agent.agentID);
									}
									InvItem randInvItem = allowableInvItems [UnityEngine.Random.Range (0, allowableInvItems.Count)];
									Item item = gc.spawnerMain.SpillItem (agent.tr.position, randInvItem);
									item.SetCantPickUp (false);
									item.source = agent;
									item.canCleanUp = true;
									// The upgraded trait drops a second item, picked from the
									// candidates other than the first pick.
									if (agent.justHitByAgent2.statusEffects.hasTrait ("VendorsDropShopItem2")) {
										allowableInvItems = new List<InvItem> ();
										for (int i = 0; i < agent.specialInvDatabase.InvItemList.Count; i++) {
											InvItem nextInvItem = agent.specialInvDatabase.InvItemList [i];
											if (nextInvItem.invItemName != null && nextInvItem.doSpill && nextInvItem != randInvItem) {
												allowableInvItems.Add (nextInvItem);
											}
										}
										if (allowableInvItems.Count > 0) {
											randInvItem = allowableInvItems [UnityEngine.Random.Range (0, allowableInvItems.Count)];
											Item item2 = gc.spawnerMain.SpillItem (agent.tr.position, randInvItem);
											item2.SetCantPickUp (false);
											item2.source = agent;
											item2.canCleanUp = true;
										}
									}

								}
							}
					}
				}
			}
		}
	// In multiplayer modes, a player who truly dies drops everything, unless the game has ended or
	// they were resurrecting, knocked out or suicided. The server spills each droppable item
	// itself, using a spot near the last landing position if the player fell into a hole. A client
	// collects the items and sends them in one SpillMultipleItems call.
	if (gc.coopMode || gc.fourPlayerMode || gc.multiplayerMode) {
			if (agent.isPlayer > 0 && !gc.mainGUI.menuGUI.endedGame && !agent.resurrect && !agent.KnockedOut () && !agent.suicided) {
				List<InvItem> newInvItems = new List<InvItem>();
				for (int i = 0; i < agent.inventory.InvItemList.Count; i++) {
					// Each slot is wrapped in its own try, so one failing spill is logged and the
					// rest still drop.
					try {
						if(gc.serverPlayer){
							Vector2 newPos = (Vector2)agent.tr.position;
							if(agent.FellInHole()){
								newPos = gc.tileInfo.FindLocationNearLocation(agent.mostRecentLandPos2, null, 0.96f, 1.6f, false, false);
							}
							InvItem nextCloneInvItem = agent.inventory.InvItemList [i];
							if(nextCloneInvItem.invItemName != "" && nextCloneInvItem.invItemName != null && !nextCloneInvItem.CantDrop(agent) && (nextCloneInvItem.invItemName != "SlaveHelmet" || !slaveHelmetGonnaBlow)){
								Item item2 = gc.spawnerMain.SpillItem ((Vector3)newPos, nextCloneInvItem, null, false);
								item2.SetCantPickUp (false);
								item2.source = agent;
								item2.dontStealFromGround = true;
							}
						}else{
							if (!agent.inventory.InvItemList[i].CantDrop(agent)) {
								newInvItems.Add(agent.inventory.InvItemList[i]);
							}
						}
					}catch{
						Debug.LogError("SpillItem Error: "+agent.inventory.InvItemList[i]);
					}
				}
				// An item being dragged in the inventory UI is dropped the same way as the slots.
				if (agent.mainGUI.invInterface.draggedInvItem != null) {
					if(gc.serverPlayer){
						Vector2 newPos = (Vector2)agent.tr.position;
						if(agent.FellInHole()){
							newPos = gc.tileInfo.FindLocationNearLocation(agent.mostRecentLandPos2, null, 0.96f, 1.6f, false, false);
						}
						Item item2draggeditem = gc.spawnerMain.SpillItem ((Vector3)newPos, agent.mainGUI.invInterface.draggedInvItem, null, false);
						item2draggeditem.SetCantPickUp (false);
						item2draggeditem.source = agent;
						item2draggeditem.dontStealFromGround = true;
					}else{
						newInvItems.Add(agent.mainGUI.invInterface.draggedInvItem);
					}
				}
				Debug.Log("Set Money Empty: "+agent);
				// Money is set to moneyEmpty whether or not any items were dropped.
				agent.inventory.money = agent.inventory.moneyEmpty;
				if (!gc.serverPlayer && newInvItems.Count > 0) {
					agent.objectMult.SpillMultipleItems (newInvItems);
				}
			}
		}
		if (agent.isPlayer > 0) {
			agent.mainGUI.HideEverything ();
			agent.mainGUI.invInterface.HideTarget ();
			agent.worldSpaceGUI.HideEverything ();
			agent.mainGUI.invInterface.HideDraggedItem ();
		}
		if (gc.coopMode && agent.isPlayer > 0) {
			Debug.Log ("Coop Dead Check 1: "+agent+" - "+agent.resurrect+" - "+agent.KnockedOut()+" - "+agent.fellInHole);
		}
		if (agent.isPlayer > 0 && !agent.resurrect) {
			// In single player, a real death (not a knockout) shows the death notification and
			// stops time.
			if (!gc.coopMode && !gc.fourPlayerMode && !gc.multiplayerMode && !agent.KnockedOut()) {
				StartCoroutine (gc.mainGUI.questNotification.Dead ());
				agent.stopTime = true;
			} else if (gc.coopMode) {
				Debug.Log ("Coop Dead Check 2: "+agent+" - "+gc.playerAgent.fakeDead+" - "+gc.playerAgent2.fakeDead
				           +" - "+gc.playerAgent.finishedLevelImmediate+" - "+gc.playerAgent2.finishedLevelImmediate
				           +" - "+gc.playerAgent.health+" - "+gc.playerAgent2.health+" - "+gc.playerAgent.KnockedOut()+" - "+gc.playerAgent2.KnockedOut()
				           +" - "+gc.playerAgent.suicided+" - "+gc.playerAgent2.suicided);
				// Co-op reaches a verdict only when both players are dead or ghosts and neither is
				// resurrecting or teleporting.
				if ((gc.playerAgent.dead || gc.playerAgent.ghost) && (gc.playerAgent2.dead || gc.playerAgent2.ghost)
				    && (!gc.playerAgent.resurrect && !gc.playerAgent2.resurrect && !gc.playerAgent.teleporting && !gc.playerAgent2.teleporting)) {
					Debug.Log ("Coop Dead Check 3: "+agent);
					// Because && binds tighter than ||, this condition reads as (X && Y) || either
					// suicided. Y requires that neither player finished the level, both have
					// health at or below 0, and neither is knocked out. So once both players are
					// down, any suicide ends the game.
					if (((!gc.playerAgent.fakeDead && !gc.playerAgent2.fakeDead)
							|| (gc.playerAgent.suicided || gc.playerAgent2.suicided || ((!gc.playerAgent.finishedLevelImmediate && !gc.playerAgent2.finishedLevelImmediate) 
							|| (gc.playerAgent.health <= 0 && gc.playerAgent2.health <= 0))))
					    && (!gc.playerAgent.finishedLevelImmediate && !gc.playerAgent2.finishedLevelImmediate
					         && gc.playerAgent.health <= 0 && gc.playerAgent2.health <= 0 && !gc.playerAgent.KnockedOut () && !gc.playerAgent2.KnockedOut ()) 
							|| (gc.playerAgent.suicided || gc.playerAgent2.suicided)) {
						Debug.Log ("Coop Dead Check 4: "+agent);
						// Ghost players who did not suicide are gibbed with a screen shake before
						// game over. fakeDead is then cleared on both players.
						if (gc.playerAgent.ghost && !gc.playerAgent.suicided) {
							gc.playerAgent.statusEffects.GhostGib ();
							gc.ScreenShake (0.5f, 40f, (Vector2)gc.playerAgent.tr.position, null);
						}
						if (gc.coopMode && gc.playerAgent2.ghost && !gc.playerAgent2.suicided) {
							gc.playerAgent2.statusEffects.GhostGib ();
							gc.ScreenShake (0.5f, 40f, (Vector2)gc.playerAgent2.tr.position, null);
						}
						StartCoroutine (gc.mainGUI.questNotification.Dead ());
						gc.playerAgent.stopTime = true;
						gc.playerAgent2.stopTime = true;
						gc.playerAgent.fakeDead = false;
						gc.playerAgent2.fakeDead = false;
					} else if ((gc.playerAgent.finishedLevelImmediate || gc.playerAgent2.finishedLevelImmediate) && (!gc.playerAgent.KnockedOut () && !gc.playerAgent2.KnockedOut ())) {
						agent.finishedLevel = true;
						agent.finishedLevelImmediate = true;
						agent.stopTime = true;
						StartCoroutine (EndLevelDeadWait ());
						StartCoroutine (gc.playerAgent.mainGUI.ShowStatsScreenDelayed ());
						StartCoroutine (gc.playerAgent2.mainGUI.ShowStatsScreenDelayed ());
					}
				}
			} else if(gc.fourPlayerMode && !gc.arcadeMode){
				if (gc.playerAgent.dead || gc.playerAgent.ghost || gc.playerAgent.inactivePlayer) {
					if (gc.playerAgent2.dead || gc.playerAgent2.ghost || gc.playerAgent2.inactivePlayer) {
						if (gc.playerAgent3.dead || gc.playerAgent3.ghost || gc.playerAgent3.inactivePlayer) {
							if (gc.playerAgent4.dead || gc.playerAgent4.ghost || gc.playerAgent4.inactivePlayer) {

								if (!gc.playerAgent.resurrect && !gc.playerAgent2.resurrect && !gc.playerAgent3.resurrect && !gc.playerAgent4.resurrect
									&& !gc.playerAgent.teleporting && !gc.playerAgent2.teleporting && !gc.playerAgent3.teleporting && !gc.playerAgent4.teleporting) {
									if (((!gc.playerAgent.fakeDead && !gc.playerAgent2.fakeDead && !gc.playerAgent3.fakeDead && !gc.playerAgent4.fakeDead)
										|| (gc.playerAgent.suicided || gc.playerAgent2.suicided || gc.playerAgent3.suicided || gc.playerAgent4.suicided || ((!gc.playerAgent.finishedLevelImmediate && !gc.playerAgent2.finishedLevelImmediate && !gc.playerAgent3.finishedLevelImmediate && !gc.playerAgent4.finishedLevelImmediate) || (gc.playerAgent.health <= 0 && gc.playerAgent2.health <= 0 && gc.playerAgent3.health <= 0 && gc.playerAgent4.health <= 0))))
									    && (!gc.playerAgent.finishedLevelImmediate && !gc.playerAgent2.finishedLevelImmediate && !gc.playerAgent3.finishedLevelImmediate && !gc.playerAgent4.finishedLevelImmediate
							         && !gc.playerAgent.KnockedOut () && !gc.playerAgent2.KnockedOut () && !gc.playerAgent3.KnockedOut () && !gc.playerAgent4.KnockedOut ()
										 && (gc.playerAgent.health <= 0 || !gc.playerAgent.agentActive) && (gc.playerAgent2.health <= 0 || !gc.playerAgent2.agentActive) && (gc.playerAgent3.health <= 0 || !gc.playerAgent3.agentActive) && (gc.playerAgent4.health <= 0 || !gc.playerAgent4.agentActive))
									    || (gc.playerAgent.suicided || gc.playerAgent2.suicided || gc.playerAgent3.suicided || gc.playerAgent4.suicided)) {

										for (int i = 0; i < gc.playerAgentList.Count; i++) {
											if (gc.playerAgentList [i].ghost && !gc.playerAgentList [i].suicided) {
												gc.playerAgentList [i].statusEffects.GhostGib ();
												gc.ScreenShake (0.5f, 40f, (Vector2)gc.playerAgentList [i].tr.position, null);
											}
										}
										StartCoroutine (gc.mainGUI.questNotification.Dead ());
										gc.playerAgent.stopTime = true;
										gc.playerAgent2.stopTime = true;
										gc.playerAgent3.stopTime = true;
										gc.playerAgent4.stopTime = true;
										gc.playerAgent.fakeDead = false;
										gc.playerAgent2.fakeDead = false;
										gc.playerAgent3.fakeDead = false;
										gc.playerAgent4.fakeDead = false;
									} else if (gc.playerAgent.finishedLevelImmediate || gc.playerAgent2.finishedLevelImmediate || gc.playerAgent3.finishedLevelImmediate || gc.playerAgent4.finishedLevelImmediate) {
										if (!gc.playerAgent.KnockedOut () && !gc.playerAgent2.KnockedOut () && !gc.playerAgent3.KnockedOut () && !gc.playerAgent4.KnockedOut ()) {
											agent.finishedLevel = true;
											agent.finishedLevelImmediate = true;
											agent.stopTime = true;
											StartCoroutine (EndLevelDeadWait ());
											StartCoroutine (gc.playerAgent.mainGUI.ShowStatsScreenDelayed ());
											StartCoroutine (gc.playerAgent2.mainGUI.ShowStatsScreenDelayed ());
											StartCoroutine (gc.playerAgent3.mainGUI.ShowStatsScreenDelayed ());
											StartCoroutine (gc.playerAgent4.mainGUI.ShowStatsScreenDelayed ());
										}
									}
								}
							}
						}
					}
				}
			}
			// Inventories are cleared only after the drops above, and only for real deaths (not
			// knockouts or resurrections).
			if (gc.coopMode || gc.fourPlayerMode || gc.multiplayerMode) {
				if (!agent.resurrect && !agent.KnockedOut ()) {
					agent.inventory.ClearInventory (false);
				}
			}
		}
		// Resurrection starts only on the machine that owns the death, and never for a knockout.
		if (agent.resurrect && !killedOnClient && !agent.KnockedOut ()) {
				StartCoroutine (ResurrectSequence ());
			}
		FreeSlavesOnDeath ();
		agent.SetGangMuggingOff ();
		// When a mayor goes down, guards stop guarding and stop following. For a non-resurrecting
		// mayor, the ending records Arrested, KnockedOut or Dead, checked in that order.
		if (agent.isMayor) {
				for (int i = 0; i < gc.agentList.Count; i++) {
					if (gc.agentList [i].guardingMayor) {
						gc.agentList [i].guardingMayor = false;
						gc.agentList [i].SetFollowing (null);
					}
				}
				if(!agent.resurrect){
					gc.unlocks.DoUnlock ("KillMayor", "Extra");
					if (gc.serverPlayer && gc.multiplayerMode) {
						gc.playerAgent.objectMult.CallRpcUnlockAll ("KillMayor", "Extra");
					}
					if (agent.arrested) {
						gc.ending.SetMayorTurnover ("Arrested");
					} else if (agent.KnockedOut ()) {
						gc.ending.SetMayorTurnover ("KnockedOut");
					} else {
						gc.ending.SetMayorTurnover ("Dead");
					}
				}
				// A zombified mayor also grants KillMayor and sets "Zombified", replacing any
				// value set just above. A mayor who resurrects without zombifying records
				// DeadWithResurrect.
				if (agent.zombified) {
					gc.unlocks.DoUnlock ("KillMayor", "Extra");
					if (gc.serverPlayer && gc.multiplayerMode) {
						gc.playerAgent.objectMult.CallRpcUnlockAll ("KillMayor", "Extra");
					}
					gc.ending.SetMayorTurnover ("Zombified");
				}else if(agent.resurrect){
					gc.ending.SetMayorTurnover("DeadWithResurrect");
				}
			}
			agent.guardingMayor = false;
			// On the server, a non-Zombie assassin target's gang is copied before
			// CheckAssassinTargets starts, so the disband loop uses the members as they stood at
			// death. Each member loses gang, leadership and member list, then repaths as a
			// wanderer.
			if (agent.oma.assassinTarget && gc.serverPlayer && agent.agentName != "Zombie" ) {
			List<Agent> tempLeftoverGangMembers = new List<Agent>();
				for (int i = 0; i < agent.gangMembers.Count; i++) {
					tempLeftoverGangMembers.Add(agent.gangMembers [i]);
				}
				if (agent.justHitByAgent2 != null) {
					// Only a player killer, or an agent with an employer, starts the
					// assassin-target check.
					if (agent.justHitByAgent2.isPlayer != 0 || agent.justHitByAgent2.employer != null) {
						Agent newLastHitBy = agent.justHitByAgent2;
						StartCoroutine (CheckAssassinTargets (newLastHitBy));
					}
				}
			for (int i = 0; i < tempLeftoverGangMembers.Count; i++) {
				Agent nextAgent = tempLeftoverGangMembers [i];
				nextAgent.gang = 0;
				nextAgent.gangLeader = false;
				nextAgent.gangMembers.Clear ();
				gc.tileInfo.DoWandererRepathSpecific(nextAgent);
			}
			}
			if (gc.serverPlayer && agent.danger != null) {
				agent.danger.DestroyLate ();
			}
			// A pending bodyguard need counts as filled once the guarded agent dies.
			if (agent.bodyguardedNeed != "") {
				agent.bodyguardedFilledNeed = true;
				agent.bodyguardedNeed = "";
			}
			bool killedByFireTrait = false;
			// A death counts as fire when the damager was a projectile from a killer with
			// BulletsCauseFire, unless the bullet type is leaf blower, research gun, water or fire
			// extinguisher.
			if (damagerObject != null && damagerObject.bulletType != bulletStatus.None && agent.justHitByAgent2 != null) {
				Agent damagerAgent = agent.justHitByAgent2;
				if (damagerAgent != null && damagerAgent.statusEffects.hasTrait ("BulletsCauseFire")
					&& damagerObject.bulletType != bulletStatus.LeafBlower && damagerObject.bulletType != bulletStatus.ResearchGun && damagerObject.bulletType != bulletStatus.Water && damagerObject.bulletType != bulletStatus.Water2 && damagerObject.bulletType != bulletStatus.FireExtinguisher) {
					killedByFireTrait = true;
				}
			}
			// Fire spawns on the corpse once, since burnt or disappeared bodies are skipped.
			// Players get it only outside the multiplayer modes, and resurrecting or bodyguarded
			// agents never get it.
			if ((agent.deathMethod == "Fire" || agent.deathMethod == "Flamethrower" || agent.deathMethod
			    == "FireSpewer" || killedByFireTrait) && !killedOnClient && !agent.burnt && !agent.disappeared) {
				if (agent.isPlayer <= 0 || (!gc.coopMode && !gc.fourPlayerMode && !gc.multiplayerMode)) {
					if (!agent.resurrect && !agent.oma.bodyGuarded) {
						gc.spawnerMain.SpawnFire (agent, agent.go);
					}
				}
			}
			// Only a local player's real death in multiplayer is announced. deathMethodName only
			// decides the lookup fallback, while deathMethodString is what gets sent.
			if (gc.multiplayerMode && agent.localPlayer && !agent.resurrect && !agent.suicided) {
				string deathMethodString = "DeathMethod_"+agent.deathMethod;
				string deathMethodName = gc.nameDB.GetName ("DeathMethod_" + agent.deathMethod, "Interface");
				bool deathMethodFound = false;
				int useDatabase = 0;
				string deathNamePassword = "";
				// If the Interface name lookup contains "E_", the item name is used instead
				// (useDatabase 1), then the object name (useDatabase 2).
				if (deathMethodName.Contains ("E_")) {
					deathMethodString = agent.deathMethodItem;
					deathMethodName = gc.nameDB.GetName (agent.deathMethodItem, "Item");
					useDatabase = 1;
				}
				if (deathMethodName.Contains ("E_")) {
					deathMethodString = agent.deathMethodObject;
					deathMethodName = gc.nameDB.GetName (agent.deathMethodObject, "Object");
					useDatabase = 2;
				}
				// Killers containing "Playerr", Nature, Self or an empty name produce no agent
				// name. This routes them to the player, self or "Other" messages.
				if (agent.deathKiller.Contains ("Playerr") || agent.deathKiller == "Nature" || agent.deathKiller == "Self" || agent.deathKiller == "") {
					deathNamePassword = "";
				} else {
					deathNamePassword = gc.nameDB.GetName (agent.deathKiller, "Agent");
				}
				// Messages are chosen in priority order: a player killer, then the player
				// themself, then a named agent killer, then "Other". The KnockedOut prefix
				// replaces Died when the agent was only knocked out.
				if (agent.lastHitByAgent != null && agent.lastHitByAgent.isPlayer != 0) {
					if (agent.lastHitByAgent != agent) {
						if (agent.KnockedOut ()) {
							agent.objectMult.SendChatAnnouncement ("KnockedOutPlayer", agent.lastHitByAgent.playerUniqueID, deathMethodString, useDatabase);
						} else {
							agent.objectMult.SendChatAnnouncement ("DiedPlayer", agent.lastHitByAgent.playerUniqueID, deathMethodString, useDatabase);
						}
						deathMethodFound = true;
					} else {
						if (agent.KnockedOut ()) {
							agent.objectMult.SendChatAnnouncement ("KnockedOutSelf", deathMethodString, "", useDatabase);
						} else {
							agent.objectMult.SendChatAnnouncement ("DiedSelf", deathMethodString, "", useDatabase);
						}
						deathMethodFound = true;
					}
				}
				if (deathNamePassword != "" && !deathMethodFound) {
					if (agent.KnockedOut ()) {
						agent.objectMult.SendChatAnnouncement ("KnockedOutAgent", agent.deathKiller, deathMethodString, useDatabase);
					} else {
						agent.objectMult.SendChatAnnouncement ("DiedAgent", agent.deathKiller, deathMethodString, useDatabase);
					}
					deathMethodFound = true;
				}
				if (deathNamePassword == "" && !deathMethodFound) {
					if (agent.KnockedOut ()) {
						agent.objectMult.SendChatAnnouncement ("KnockedOutOther", deathMethodString, "", useDatabase);
					} else {
						agent.objectMult.SendChatAnnouncement ("DiedOther", deathMethodString, "", useDatabase);
					}
					deathMethodFound = true;
				}
			}
	}

}
