/*
 * Configures newly spawned agents and places spawned objects. ActionsAfterAgentSpawn matches a
 * spawnType string and applies that type's setup: effects, goals, relationships, ownership and
 * starting gear. SpawnEnforcer and SpawnButlerBot create agents through SpawnAgent and then adjust
 * their goals, hostility and weapons. Every spawnObjectReal overload forwards to the six-argument
 * version. That version builds the object from a prefab or a pool, attaches streaming world data,
 * sets depth and sorting, and spawns it on the network when running as the multiplayer server.
 * AdjustZObject sets the sortingLayerNameFloors field, and spawnObjectReal reads that field and
 * then clears it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public partial class SpawnerMain : MonoBehaviour
{
	/// <summary>
	/// The nested negated comparisons act as a switch on spawnType. Each named type runs only its
	/// own else block, and "GuardSequence" is tested only after every other name has failed to
	/// match. "LeftMech" and "WarZoneOpponent" have no block, so they fall through and change
	/// nothing, as does any unlisted name.
	/// </summary>
	private void ActionsAfterAgentSpawn(Agent myAgent, PlayfieldObject agentSource, Agent cameFromAgent, string spawnType)
	{
		// When spawnType is null, no setup is applied.
		if (spawnType != null)
		{
			if (!(spawnType == "ButlerBot"))
			{
				if (!(spawnType == "CloneMachine"))
				{
					if (!(spawnType == "DepossessedAgent"))
					{
						if (!(spawnType == "LeftMech"))
						{
							if (!(spawnType == "FriendPhone"))
							{
								if (!(spawnType == "Gravestone"))
								{
									if (!(spawnType == "BooUrn"))
									{
										if (!(spawnType == "Hologram"))
										{
											if (!(spawnType == "MonkeyBarrel"))
											{
												if (!(spawnType == "Necronomicon"))
												{
													if (!(spawnType == "PoliceBox"))
													{
														if (!(spawnType == "InstallMalware"))
														{
															if (!(spawnType == "MayorTrigger"))
															{
																if (!(spawnType == "WarZoneHero"))
																{
																	if (!(spawnType == "WarZoneOpponent"))
																	{
																		if (!(spawnType == "SatelliteDish"))
																		{
																			if (!(spawnType == "SecretShapeshifter"))
																			{
																				if (spawnType == "GuardSequence")
																				{
																					myAgent.SpawnParticleEffect("Spawn", myAgent.tr.position);
																					this.gc.audioHandler.Play(myAgent, "Spawn");
																					myAgent.guardSequence = true;
																					// Pickup sounds are muted only while the random
																					// weapon is added. They are switched back on
																					// straight after, so the agent's later pickups still
																					// play audio.
																					myAgent.inventory.DontPlayPickupSounds(true);
																					myAgent.inventory.AddRandWeapon();
																					myAgent.inventory.DontPlayPickupSounds(false);
																				}
																			}
																			else
																			{
																				// "SecretShapeshifter" block: the agent can cross
																				// levels, must flee, always runs, wanders far and
																				// gets a brief no-hitbox window. It also starts
																				// hostile to all players.
																				myAgent.SpawnParticleEffect("Spawn", myAgent.tr.position);
																				this.gc.audioHandler.Play(myAgent, "Spawn");
																				myAgent.oma.effectsOnSpawn = true;
																				myAgent.canGoBetweenLevels = true;
																				myAgent.mustFlee = true;
																				myAgent.SetDefaultGoal("WanderFar");
																				myAgent.alwaysRun = true;
																				myAgent.oma.mustBeGuilty = true;
																				myAgent.noEnforcerAlert = true;
																				myAgent.StartCoroutine(myAgent.JustSpawnedNoHitbox());
																				InvItem invItem = new InvItem();
																				invItem.invItemName = "Money";
																				// The integer overload of Random.Range excludes its
																				// upper bound, so the agent carries between 80 and
																				// 100 money.
																				invItem.invItemCount = UnityEngine.Random.Range(80, 101);
																				invItem.ItemSetup(false);
																				myAgent.inventory.DontPlayPickupSounds(true);
																				myAgent.inventory.AddItem(invItem);
																				myAgent.inventory.DontPlayPickupSounds(false);
																				// Sets hate level 5 toward every entry in
																				// playerAgentList, so each player is hostile from
																				// the moment of spawn.
																				for (int i = 0; i < this.gc.playerAgentList.Count; i++)
																				{
																					myAgent.relationships.SetRelHate(this.gc.playerAgentList[i], 5);
																				}
																			}
																		}
																		else
																		{
																			// "SatelliteDish" block: spawn effect and sound,
																			// permission to change levels, and a WanderFar
																			// default goal.
																			myAgent.SpawnParticleEffect("Spawn", myAgent.tr.position);
																			this.gc.audioHandler.Play(myAgent, "Spawn");
																			myAgent.oma.effectsOnSpawn = true;
																			myAgent.canGoBetweenLevels = true;
																			myAgent.SetDefaultGoal("WanderFar");
																		}
																	}
																}
																else
																{
																	// The "WarZoneHero", "MayorTrigger",
																	// "InstallMalware" and "PoliceBox" blocks below do
																	// the same thing: spawn particle, spawn sound and
																	// effectsOnSpawn. Any per-type setup for these
																	// happens in the caller, for example SpawnEnforcer.
																	myAgent.SpawnParticleEffect("Spawn", myAgent.tr.position);
																	this.gc.audioHandler.Play(myAgent, "Spawn");
																	myAgent.oma.effectsOnSpawn = true;
																}
															}
															else
															{
																myAgent.SpawnParticleEffect("Spawn", myAgent.tr.position);
																this.gc.audioHandler.Play(myAgent, "Spawn");
																myAgent.oma.effectsOnSpawn = true;
															}
														}
														else
														{
															myAgent.SpawnParticleEffect("Spawn", myAgent.tr.position);
															this.gc.audioHandler.Play(myAgent, "Spawn");
															myAgent.oma.effectsOnSpawn = true;
														}
													}
													else
													{
														myAgent.SpawnParticleEffect("Spawn", myAgent.tr.position);
														this.gc.audioHandler.Play(myAgent, "Spawn");
														myAgent.oma.effectsOnSpawn = true;
													}
												}
												else
												{
													// "Necronomicon" block: the agent is hired
													// unofficially by cameFromAgent, plays the spawn
													// particle without a sound, and can change levels.
													myAgent.agentInteractions.HireUnofficially(myAgent, cameFromAgent);
													myAgent.SpawnParticleEffect("Spawn", myAgent.tr.position);
													myAgent.oma.effectsOnSpawn = true;
													myAgent.canGoBetweenLevels = true;
													// Scans every agent and sets hate 5 toward those
													// whose opponent is cameFromAgent, so the new agent
													// joins its summoner's current fights.
													for (int j = 0; j < this.gc.agentList.Count; j++)
													{
														Agent agent = this.gc.agentList[j];
														if (agent.opponent == cameFromAgent)
														{
															myAgent.relationships.SetRelHate(agent, 5);
														}
													}
												}
											}
											else
											{
												// "MonkeyBarrel" block: the agent is made Diminutive
												// and Enraged. activeNextUpdate wakes its brain on
												// the next update instead of waiting for the normal
												// activation.
												myAgent.barrelMonkey = true;
												myAgent.statusEffects.AddTrait("Diminutive");
												myAgent.statusEffects.AddStatusEffect("Enraged");
												myAgent.brainUpdate.activeNextUpdate = true;
											}
										}
										else
										{
											// "Hologram" block: spawn particle, sound and
											// effectsOnSpawn only.
											myAgent.SpawnParticleEffect("Spawn", myAgent.tr.position);
											this.gc.audioHandler.Play(myAgent, "Spawn");
											myAgent.oma.effectsOnSpawn = true;
										}
									}
									else
									{
										// "BooUrn" block: the agent takes its owner and starting
										// chunk from the tile it stands on. It wanders inside
										// owned property, faces the agent that triggered it and
										// has modLeashes set to 1.
										myAgent.SpawnParticleEffect("Spawn", myAgent.tr.position);
										myAgent.oma.effectsOnSpawn = true;
										myAgent.SetDefaultGoal("WanderInOwnedProperty");
										TileData tileData = this.gc.tileInfo.GetTileData(myAgent.tr.position);
										myAgent.ownerID = tileData.owner;
										// Keeps the last chunk whose ID matches the tile's
										// chunkID. If no chunk matches, the starting-chunk fields
										// stay as they were.
										foreach (Chunk chunk in this.gc.loadLevel.levelChunks)
										{
											if (chunk.chunkID == tileData.chunkID)
											{
												myAgent.startingChunkReal = chunk;
												myAgent.startingChunk = chunk.chunkID;
												myAgent.hasStartingChunkReal = true;
											}
										}
										if (cameFromAgent != null)
										{
											myAgent.movement.RotateToObject(cameFromAgent);
										}
										myAgent.modLeashes = 1;
									}
								}
								else
								{
									// "Gravestone" block: the agent takes owner, chunk and sector
									// from the source object and allies with everything native to
									// that chunk.
									Relationships component = myAgent.GetComponent<Relationships>();
									if (cameFromAgent != null)
									{
										// The agent turns hostile to cameFromAgent unless that
										// agent has the NoOwnCheckOnBreak trait.
										if (!cameFromAgent.statusEffects.hasTrait("NoOwnCheckOnBreak"))
										{
											myAgent.relationships.SetRelHate(cameFromAgent, 5);
										}
									}
									myAgent.SpawnParticleEffect("Spawn", myAgent.tr.position);
									this.gc.audioHandler.Play(myAgent, "Spawn");
									myAgent.oma.effectsOnSpawn = true;
									myAgent.SetDefaultGoal("Wander");
									// Casts without a check, so agentSource must be a non-null
									// ObjectReal for this spawn type.
									ObjectReal objectReal = (ObjectReal)agentSource;
									myAgent.ownerID = objectReal.owner;
									myAgent.startingChunk = objectReal.startingChunk;
									myAgent.startingChunkReal = objectReal.startingChunkReal;
									myAgent.hasStartingChunkReal = true;
									myAgent.startingSector = objectReal.startingSector;
									if (cameFromAgent != null)
									{
										myAgent.movement.RotateToObject(cameFromAgent);
									}
									myAgent.modLeashes = 1;
									// Sets an initial Aligned relationship in both directions with
									// every agent that has the same startingChunk. The new agent
									// is then treated as part of that local group.
									foreach (Agent agent2 in this.gc.agentList)
									{
										if (agent2.startingChunk == myAgent.startingChunk)
										{
											agent2.relationships.SetRelInitial(myAgent, "Aligned");
											myAgent.relationships.SetRelInitial(agent2, "Aligned");
										}
									}
								}
							}
							else
							{
								// "FriendPhone" block: the agent is marked as a clone, hired by
								// cameFromAgent, hates cameFromAgent's opponents and receives a
								// random weapon.
								myAgent.clonedAgent = true;
								myAgent.agentInteractions.HireUnofficially(myAgent, cameFromAgent);
								myAgent.SayDialogue("CloneMachineAgent");
								// In multiplayer the dialogue is said again one frame later and
								// once more a second after that through SayDialogueAfterSpawn.
								if (this.gc.multiplayerMode)
								{
									base.StartCoroutine(this.SayDialogueAfterSpawn(myAgent, "CloneMachineAgent"));
								}
								myAgent.SpawnParticleEffect("Spawn", myAgent.tr.position);
								this.gc.audioHandler.Play(myAgent, "Spawn");
								myAgent.oma.effectsOnSpawn = true;
								myAgent.canGoBetweenLevels = true;
								for (int k = 0; k < this.gc.agentList.Count; k++)
								{
									Agent agent3 = this.gc.agentList[k];
									if (agent3.opponent == cameFromAgent)
									{
										myAgent.relationships.SetRelHate(agent3, 5);
									}
								}
								myAgent.inventory.DontPlayPickupSounds(true);
								myAgent.inventory.AddRandWeapon();
								myAgent.inventory.DontPlayPickupSounds(false);
							}
						}
					}
					else
					{
						// "DepossessedAgent" block: does something only in multiplayer, where a
						// delayed dizzy indicator is shown if the agent is still dizzy.
						if (this.gc.multiplayerMode)
						{
							base.StartCoroutine(this.StateIndicatorAfterSpawn(myAgent, "DizzyStarsHigh"));
						}
					}
				}
				else
				{
					// "CloneMachine" block: like the FriendPhone setup, but with a WanderFar goal
					// and no copying of the hirer's opponents.
					myAgent.clonedAgent = true;
					myAgent.agentInteractions.HireUnofficially(myAgent, cameFromAgent);
					myAgent.SayDialogue("CloneMachineAgent");
					if (this.gc.multiplayerMode)
					{
						base.StartCoroutine(this.SayDialogueAfterSpawn(myAgent, "CloneMachineAgent"));
					}
					myAgent.SpawnParticleEffect("Spawn", myAgent.tr.position);
					this.gc.audioHandler.Play(myAgent, "Spawn");
					myAgent.oma.effectsOnSpawn = true;
					myAgent.canGoBetweenLevels = true;
					myAgent.SetDefaultGoal("WanderFar");
					myAgent.inventory.DontPlayPickupSounds(true);
					myAgent.inventory.AddRandWeapon();
					myAgent.inventory.DontPlayPickupSounds(false);
				}
			}
			else
			{
				// "ButlerBot" block: spawn particle, sound and effectsOnSpawn.
				myAgent.SpawnParticleEffect("Spawn", myAgent.tr.position);
				this.gc.audioHandler.Play(myAgent, "Spawn");
				myAgent.oma.effectsOnSpawn = true;
			}
		}
	}

	/// <summary>
	/// Coroutine that waits one frame and says the line, then waits one second and says it again.
	/// </summary>
	private IEnumerator SayDialogueAfterSpawn(Agent myAgent, string myDialogue)
	{
		yield return null;
		myAgent.SayDialogue(myDialogue);
		yield return new WaitForSeconds(1f);
		myAgent.SayDialogue(myDialogue);
		yield break;
	}

	/// <summary>
	/// Coroutine that waits one frame plus one second. It then shows the DizzyStarsHigh indicator
	/// only if the agent is still dizzy at that moment.
	/// </summary>
	private IEnumerator StateIndicatorAfterSpawn(Agent myAgent, string myStateIndicator)
	{
		yield return null;
		yield return new WaitForSeconds(1f);
		if (myAgent.dizzy)
		{
			this.SpawnStateIndicator(myAgent, "DizzyStarsHigh");
		}
		yield break;
	}

	/// <summary>
	/// Spawns enforcers beside spawnedFromObject and points them at the criminal, or else at the
	/// causer. The spawn point is the first of four neighbouring positions, one tile (0.64) away,
	/// whose tile has wallMaterial 0. They are checked in the order below, above, right, left.
	/// </summary>
	public void SpawnEnforcer(Agent criminal, Agent causerAgent, ObjectReal spawnedFromObject, string spawnType, Vector3 alternatePos)
	{
		// Stays Vector3.zero when all four neighbours fail the wall test, so the enforcers then
		// appear at the world origin. Example: an object at (6.4, 3.2) with no wall below gives
		// (6.4, 2.56).
		Vector3 zero = Vector3.zero;
		Vector3 position = new Vector3(spawnedFromObject.tr.position.x, spawnedFromObject.tr.position.y - 0.64f, spawnedFromObject.tr.position.z);
		Vector3 position2 = new Vector3(spawnedFromObject.tr.position.x, spawnedFromObject.tr.position.y + 0.64f, spawnedFromObject.tr.position.z);
		Vector3 position3 = new Vector3(spawnedFromObject.tr.position.x + 0.64f, spawnedFromObject.tr.position.y, spawnedFromObject.tr.position.z);
		Vector3 position4 = new Vector3(spawnedFromObject.tr.position.x - 0.64f, spawnedFromObject.tr.position.y, spawnedFromObject.tr.position.z);
		TileData tileData = this.gc.tileInfo.GetTileData(position);
		TileData tileData2 = this.gc.tileInfo.GetTileData(position2);
		TileData tileData3 = this.gc.tileInfo.GetTileData(position3);
		TileData tileData4 = this.gc.tileInfo.GetTileData(position4);
		if (tileData.wallMaterial == 0)
		{
			zero = position;
		}
		else if (tileData2.wallMaterial == 0)
		{
			zero = position2;
		}
		else if (tileData3.wallMaterial == 0)
		{
			zero = position3;
		}
		else if (tileData4.wallMaterial == 0)
		{
			zero = position4;
		}
		string text = "";
		List<Agent> list = new List<Agent>();
		// Agent type and count by spawnType: "PoliceBox" gives one Cop2, "InstallMalware" four
		// CopBots and "MayorTrigger" six CopBots. Any other spawnType gives a single agent with no
		// type set here.
		int num = 1;
		if (spawnType == "PoliceBox")
		{
			text = "Cop2";
		}
		else if (spawnType == "InstallMalware")
		{
			text = "CopBot";
			num = 4;
		}
		else if (spawnType == "MayorTrigger")
		{
			text = "CopBot";
			num = 6;
		}
		for (int i = 0; i < num; i++)
		{
			// The spawn goes through gc.spawnerMain, and ActionsAfterAgentSpawn runs the generic
			// effects for this spawnType.
			list.Add(this.gc.spawnerMain.SpawnAgent(zero, spawnedFromObject, text, spawnType, causerAgent));
			list[i].oma.convertIntToSecurityType(list[i].oma.securityType);
			if (spawnType == "InstallMalware")
			{
				// InstallMalware bots are given the security type converted from "Laptop", and
				// MayorTrigger bots the type converted from "MayorTrigger".
				list[i].oma.securityType = list[i].oma.convertSecurityTypeToInt("Laptop");
			}
			else if (spawnType == "MayorTrigger")
			{
				list[i].oma.securityType = list[i].oma.convertSecurityTypeToInt("MayorTrigger");
			}
		}
		// The three branches below exclude each other. A hacked PoliceBox takes precedence: its
		// enforcers lose 200 health and are given no target.
		bool flag = false;
		if (spawnedFromObject.objectName == "PoliceBox")
		{
			flag = ((PoliceBox)spawnedFromObject).hackedParameters;
		}
		if (flag)
		{
			for (int j = 0; j < list.Count; j++)
			{
				list[j].statusEffects.ChangeHealth(-200f);
			}
		}
		else if (criminal != null)
		{
			// Example with four InstallMalware bots and a non-zero alternatePos: bot 0
			// investigates the criminal's position, bot 1 investigates alternatePos, and bots 2
			// and 3 wander far. A zero alternatePos sends bot 1 to wander as well.
			for (int k = 0; k < list.Count; k++)
			{
				list[k].investigationTarget = criminal;
				if (k == 0)
				{
					list[k].investigatePosition = criminal.tr.position;
					list[k].SetDefaultGoal("Investigate");
					list[k].investigation = 1;
				}
				else if (k == 1 && alternatePos != Vector3.zero)
				{
					list[k].investigatePosition = alternatePos;
					list[k].SetDefaultGoal("Investigate");
					list[k].investigation = 1;
				}
				else
				{
					list[k].investigatePosition = criminal.tr.position;
					list[k].SetDefaultGoal("WanderFar");
				}
				// Only PoliceBox enforcers and the criminal are made mutually hostile.
				if (spawnType == "PoliceBox")
				{
					list[k].relationships.SetRelHate(criminal, 5);
					criminal.relationships.SetRelHate(list[k], 5);
				}
				if (spawnType == "InstallMalware" || spawnType == "MayorTrigger")
				{
					// Malware and mayor bots stay active, so they keep their WanderFar behaviour
					// instead of going idle.
					list[k].alwaysActiveWanderFar = true;
					list[k].agentActive = true;
				}
				list[k].inventory.DontPlayPickupSounds(true);
				list[k].inventory.AddRandWeapon();
				list[k].inventory.DontPlayPickupSounds(false);
			}
		}
		else if (causerAgent != null)
		{
			// With no criminal, enforcers briefly protect the player who caused the spawn. They
			// join the player's party, leave after 10 seconds and investigate at level 5.
			// MayorTrigger spawns and non-player causers get nothing.
			if (spawnType != "MayorTrigger" && causerAgent.isPlayer != 0)
			{
				for (int l = 0; l < list.Count; l++)
				{
					list[l].relationships.StartCoroutine(list[l].relationships.joinPartyDelay(causerAgent, "HireAsProtection"));
					list[l].relationships.LeavePartyAfterSeconds(10f);
					list[l].protectingAgent = causerAgent;
					causerAgent.hasProtector = true;
					list[l].SetDefaultGoal("Investigate");
					list[l].investigation = 5;
					list[l].inventory.DontPlayPickupSounds(true);
					list[l].inventory.AddRandWeapon();
					list[l].inventory.DontPlayPickupSounds(false);
				}
			}
		}
		// On a Lockdown level, every spawned enforcer is flagged to protect property, whichever
		// branch ran above.
		if (this.gc.levelFeeling == "Lockdown")
		{
			for (int m = 0; m < list.Count; m++)
			{
				list[m].oma.modProtectsProperty = 1;
			}
		}
	}

	/// <summary>
	/// Coroutine form of the per-agent security-type step in SpawnEnforcer, applied one frame after
	/// it starts.
	/// </summary>
	private IEnumerator SetSecurityType(Agent myAgent, string spawnType)
	{
		yield return null;
		myAgent.oma.convertIntToSecurityType(myAgent.oma.securityType);
		if (spawnType == "InstallMalware")
		{
			myAgent.oma.securityType = myAgent.oma.convertSecurityTypeToInt("Laptop");
		}
		else if (spawnType == "MayorTrigger")
		{
			myAgent.oma.securityType = myAgent.oma.convertSecurityTypeToInt("MayorTrigger");
		}
		yield break;
	}

	public void SpawnButlerBot()
	{
		// Spawns the bot one tile below the down elevator and registers it in butlerBotList. It is
		// armed with sounds muted and activated on the next brain update.
		Vector3 vector = new Vector3(this.gc.elevatorDown.tr.position.x, this.gc.elevatorDown.tr.position.y - 0.64f, this.gc.elevatorDown.tr.position.z);
		Agent agent = this.SpawnAgent(vector, null, "ButlerBot", "ButlerBot", null);
		this.gc.butlerBotList.Add(agent);
		agent.inventory.DontPlayPickupSounds(true);
		agent.inventory.AddRandWeapon();
		agent.inventory.DontPlayPickupSounds(false);
		agent.brainUpdate.activeNextUpdate = true;
	}

	/// <summary>
	/// Maps a world y to a z depth of -2 + y/1000, so objects placed higher get a slightly larger
	/// z. Example: y = 6.4 gives -1.9936. With beneathPlayer, y is first raised by 1.28, giving
	/// -1.99232. Floor objects off the shadow layer use a fixed -0.3 and set the flag that
	/// spawnObjectReal reads. If an exception is thrown, it is swallowed and the value assigned so
	/// far (initially 0) is returned.
	/// </summary>
	public float AdjustZObject(Vector2 myPos, bool onFloor, bool onShadowLayer, bool beneathPlayer)
	{
		float result = 0f;
		try
		{
			if (beneathPlayer)
			{
				result = -2f + (myPos.y + 1.28f) * 100f / 100000f;
			}
			else if (!onFloor)
			{
				result = -2f + myPos.y * 100f / 100000f;
			}
			else if (!onShadowLayer)
			{
				this.sortingLayerNameFloors = true;
				result = -0.3f;
			}
			else
			{
				result = -2f + myPos.y * 100f / 100000f;
			}
		}
		catch
		{
		}
		return result;
	}

	/// <summary>
	/// Convenience overloads forward here with an empty direction, no world data and element index
	/// -1.
	/// </summary>
	public ObjectReal spawnObjectReal(Vector3 objectPos, PlayfieldObject objectSource, string objectType)
	{
		return this.spawnObjectReal(objectPos, objectSource, objectType, "", null, -1);
	}

	public ObjectReal spawnObjectReal(Vector3 objectPos, PlayfieldObject objectSource, string objectType, string myDir)
	{
		return this.spawnObjectReal(objectPos, objectSource, objectType, myDir, null, -1);
	}

	public ObjectReal spawnObjectReal(Vector3 objectPos, string objectType, WorldDataObject worldDataObjects, int worldDataElementPosition)
	{
		return this.spawnObjectReal(objectPos, null, objectType, "", worldDataObjects, worldDataElementPosition);
	}

	/// <summary>
	/// Creates an object and returns its ObjectReal. The layout depends on whether the world is
	/// streaming and whether world data was supplied. The local num stays at -99 to mean that no
	/// saved element was found.
	/// </summary>
	public ObjectReal spawnObjectReal(Vector3 objectPos, PlayfieldObject objectSource, string objectType, string myDir, WorldDataObject worldDataObjects, int worldDataElementPosition)
	{
		Vector3 vector = new Vector3(objectPos.x, objectPos.y, 0f);
		Vector2 zero = Vector2.zero;
		int num = -99;
		WorldDataObject worldDataObject = null;
		GameObject original = this.gr.objectPrefabDic[objectType];
		string key = objectType;
		if (this.gc.streamingWorld)
		{
			if (worldDataObjects == null)
			{
				StreamingTileArray streamingTileArray = null;
				if (this.gc.loadComplete)
				{
					// Converts a world position to tile indices by adding half a tile and dividing
					// by the tile size. Example: x = 1.0 gives 1.32 / 0.64 = 2.06, truncated to
					// tile 2.
					int x = (int)((objectPos.x + 0.32f) / 0.64f);
					int y = (int)((objectPos.y + 0.32f) / 0.64f);
					this.gc.tileInfo.GetTileArray(x, y);
					// GetTileArray leaves its result in curStreamingTileArray. It is read here and
					// then cleared, so a later lookup does not reuse it.
					streamingTileArray = this.gc.tileInfo.curStreamingTileArray;
					this.gc.tileInfo.curStreamingTileArray = null;
				}
				TileData tileData = this.gc.tileInfo.GetTileData32(objectPos);
				zero = new Vector2((float)tileData.posX, (float)tileData.posY);
				bool flag = false;
				for (int i = 0; i < this.gc.streamingWorldController.chunksLoaded.Count; i++)
				{
					Chunk chunk = this.gc.streamingWorldController.chunksLoaded[i];
					if (chunk.chunkID == tileData.chunkID)
					{
						flag = true;
						break;
					}
				}
				// Saved element data is looked up only when not in build mode and a tile array was
				// found. The element index is taken only if the tile's chunk appears in
				// chunksLoaded.
				if (!this.gc.buildMode.buildingObject && streamingTileArray != null)
				{
					worldDataObject = this.gc.saveLoadStreaming.GetChunkWorldDataObject((int)streamingTileArray.worldChunkPos.x, (int)streamingTileArray.worldChunkPos.y);
					if (worldDataObject != null && flag)
					{
						num = this.gc.saveLoadStreaming.GetObjectElementInWorldDataObject(worldDataObject, tileData.posX, tileData.posY);
					}
				}
			}
			ObjectVar objectVar = this.gc.objectVars.objectVarDic[objectType];
			// For streaming worlds, the position is offset by SetInitialPos and the prefab is
			// chosen by the pool scene, so it may differ from objectType. The z comes from
			// AdjustZObject.
			Vector2 vector2 = this.gc.objectVars.SetInitialPos(objectPos, Vector2.zero, objectType, "", 0, 0, 0);
			vector = new Vector2(objectPos.x + vector2.x, objectPos.y + vector2.y);
			key = this.gc.poolsScene.GetObjectPrefabName(objectType, objectPos, "", 0, worldDataObject, num);
			original = this.gr.objectPrefabDic[key];
			float z = this.AdjustZObject(vector, objectVar.onFloor, objectVar.onShadowLayer, objectVar.beneathPlayer);
			vector = new Vector3(vector.x, vector.y, z);
		}
		GameObject gameObject = null;
		// With object pools on, the instance comes from poolsScene; otherwise it is instantiated
		// with no rotation.
		if (this.gc.objectPools)
		{
			gameObject = this.gc.poolsScene.SpawnObjectReal(objectType, original, vector);
		}
		else
		{
			gameObject = UnityEngine.Object.Instantiate<GameObject>(original, vector, Quaternion.Euler(0f, 0f, 0f));
		}
		ObjectReal component = gameObject.GetComponent<ObjectReal>();
		// The starting fields are reset here on every spawn and then filled in from this spawn's
		// position and prefab key.
		gameObject.name = objectType + " (" + component.UID.ToString() + ")";
		component.objectName = objectType;
		component.startingChunk = 0;
		component.startingPosition = component.tr.position;
		component.startingChunkReal = null;
		component.hasStartingChunkReal = false;
		component.originalSpawnerPos = zero;
		component.originalPosReal = objectPos;
		component.prefabName = key;
		if (this.gc.streamingWorld)
		{
			component.streamingChunkObjectID = this.gc.streamingWorldController.GetStreamingChunkObjectIDScattered();
		}
		// Explicitly supplied world data wins. Otherwise the element found in the streaming lookup
		// is loaded, if there is one.
		if (worldDataObjects != null)
		{
			component.LoadWorldData(worldDataObjects, worldDataElementPosition);
		}
		else if (num != -99)
		{
			component.LoadWorldData(worldDataObject, num);
		}
		// Non-moving objects are marked static, and view-blocking objects are moved to layer 8.
		if (!component.movingObject)
		{
			component.gameObject.isStatic = true;
		}
		if (component.blocksView)
		{
			component.gameObject.layer = 8;
		}
		// A null or empty direction defaults to "S".
		if (myDir == "" || myDir == null)
		{
			component.direction = "S";
		}
		else
		{
			component.direction = myDir;
		}
		TileData tileData2 = this.gc.tileInfo.GetTileData(objectPos);
		component.startingChunk = tileData2.chunkID;
		// Recomputes z from the object's final y with the same formula as AdjustZObject's
		// non-floor case, replacing the z used at spawn.
		Vector3 position = new Vector3(component.transform.position.x, component.transform.position.y, -2f + component.transform.position.y * 100f / 100000f);
		component.transform.position = position;
		// The flag set by AdjustZObject is used once and then cleared, so it cannot carry over to
		// the next object.
		if (this.sortingLayerNameFloors)
		{
			component.spr.GetComponent<Renderer>().sortingLayerName = "Floors";
			this.sortingLayerNameFloors = false;
		}
		if (component.OnFloor)
		{
			if (!component.onShadowLayer)
			{
				component.spr.GetComponent<Renderer>().sortingLayerName = "Floors";
			}
			position = new Vector3(component.transform.position.x, component.transform.position.y, -0.3f);
		}
		if (component.transform.childCount != 0)
		{
			// The first child gets a local z of -1e-6, a tiny offset from the parent's z.
			component.transform.GetChild(0).transform.localPosition = new Vector3(0f, 0f, -1E-06f);
		}
		// Wall refresh is skipped while the initial streaming objects are being set up.
		if (!this.gc.loadLevel.settingUpInitialStreamingObjects)
		{
			this.gc.tileInfo.DirtyWalls(1.5f);
		}
		// The original collider and hitbox sizes and offsets are recorded for later restoration.
		if (component.objectCollider != null)
		{
			component.startingBoxColliderSize = component.objectCollider.size;
			component.startingBoxColliderOffset = component.objectCollider.offset;
		}
		if (component.objectHitbox != null)
		{
			component.startingSpriteBoxColliderSize = component.objectHitbox.size;
			component.startingSpriteBoxColliderOffset = component.objectHitbox.offset;
		}
		component.startingObjectSprite = component.objectName;
		// Only the multiplayer server spawns the object on the network, and only for non-simple
		// objects outside initial streaming setup. Pooled objects are spawned with their asset ID.
		if (this.gc.multiplayerMode && this.gc.serverPlayer && !component.simpleObject && !this.gc.loadLevel.settingUpInitialStreamingObjects)
		{
			if (this.gc.objectPools)
			{
				NetworkServer.Spawn(gameObject, gameObject.GetComponent<NetworkIdentity>().assetId);
			}
			else
			{
				NetworkServer.Spawn(gameObject);
			}
			if (this.gc.loadCompleteReally)
			{
				// Once loading has fully completed, every non-local player agent's objectMultAgent
				// is refreshed so it picks up the new object.
				for (int j = 0; j < this.gc.playerAgentList.Count; j++)
				{
					if (!this.gc.playerAgentList[j].localPlayer)
					{
						this.gc.playerAgentList[j].objectMultAgent.RefreshAll();
					}
				}
			}
		}
		return component;
	}

	/// <summary>
	/// Forwards to the four-argument SpawnBullet with -1 as the last argument.
	/// </summary>
	public Bullet SpawnBullet(Vector3 bulletPos, bulletStatus bulletType, PlayfieldObject myPlayfieldObject)
	{
		return this.SpawnBullet(bulletPos, bulletType, myPlayfieldObject, -1);
	}
}
