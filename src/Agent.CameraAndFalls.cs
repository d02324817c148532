/*
 * Works out whether an agent is inside any local player's camera view, then uses that to set its
 * light alpha, choose its pathfinding tag mask, send it indoors, and run the fall-into-hole
 * sequence. AgentOnCamera caches its answer in onCamera. SetLightBrightness reads that cache for
 * this agent and for every other agent it compares against, so on-camera results should be current
 * before brightness runs. SetTraversable stores the last requested type in curTraversable so that
 * later calls with an empty string, and SetWalkingToPlayerFirstTime, can rebuild the mask from it.
 * AgentFell waits, applies damage, then either restores the agent (through FellInHoleReturnNPC for
 * some NPCs) or kills it and respawns its key items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class Agent : PlayfieldObject
{
	/// <summary>
	/// Players always count as on camera. Because &amp;&amp; binds tighter than ||, an objectAgent
	/// is always off camera. An NPC with an inactive brain that is not dead, frozen, possessed or
	/// mind-controlled is also off camera, once loading has fully finished and the level is no
	/// longer freshly started. On a non-server peer that chain includes gc.serverPlayer, so there
	/// only objectAgent forces false. Otherwise it tests player 1's camera, then player 2's in coop
	/// or four-player mode, then 3 and 4 in four-player mode, with 4 skipped in a three-player
	/// session. The result is stored in onCamera.
	/// </summary>
	public bool AgentOnCamera()
	{
		Vector2 a;
		if (this.isPlayer != 0)
		{
			this.onCamera = true;
			return true;
		}
		if (this.gc.serverPlayer)
		{
			if (!this.brain.active && !this.oma._dead && !this.frozen && !this.wasPossessed2 && this.gc.serverPlayer && this.gc.loadCompleteReally && !this.gc.loadLevel.recentlyStartedLevel && !this.oma.mindControlled || this.objectAgent)
			{
				this.onCamera = false;
				return false;
			}
		}
		else if (!this.brain.active && !this.dead && !this.frozen && !this.wasPossessed2 && this.gc.serverPlayer && this.gc.loadCompleteReally && !this.gc.loadLevel.recentlyStartedLevel || this.objectAgent)
		{
			this.onCamera = false;
			return false;
		}
		a = this.tr.position;
		Vector2 vector = this.gc.playerAgent.agentCamera.originalCamera.WorldToViewportPoint(a);
		// The viewport is widened by 0.1 on each side, so a point at viewport x = 1.05 still
		// counts as visible, while x = 1.15 does not.
		if (vector.x > -0.1f && vector.x < 1.1f && vector.y > -0.1f && vector.y < 1.1f)
		{
			this.onCamera = true;
			return true;
		}
		if (this.gc.coopMode || this.gc.fourPlayerMode)
		{
			vector = this.gc.playerAgent2.agentCamera.originalCamera.WorldToViewportPoint(a);
			if (vector.x > -0.1f && vector.x < 1.1f && vector.y > -0.1f && vector.y < 1.1f)
			{
				this.onCamera = true;
				return true;
			}
			if (this.gc.fourPlayerMode)
			{
				vector = this.gc.playerAgent3.agentCamera.originalCamera.WorldToViewportPoint(a);
				if (vector.x > -0.1f && vector.x < 1.1f && vector.y > -0.1f && vector.y < 1.1f)
				{
					this.onCamera = true;
					return true;
				}
				if (!this.gc.sessionDataBig.threePlayer)
				{
					vector = this.gc.playerAgent4.agentCamera.originalCamera.WorldToViewportPoint(a);
					if (vector.x > -0.1f && vector.x < 1.1f && vector.y > -0.1f && vector.y < 1.1f)
					{
						this.onCamera = true;
						return true;
					}
				}
			}
		}
		this.onCamera = false;
		return false;
	}

	/// <summary>
	/// Uses the same early exits as AgentOnCamera but without the load-state checks, and leaves
	/// onCamera unchanged. It tests a single camera: gc.playerAgent's camera by default, or
	/// playerAgent's own camera when its isPlayer is 2, 3 or 4.
	/// </summary>
	public bool AgentOnCameraQuick(Agent playerAgent)
	{
		Vector2 a;
		if (this.gc.serverPlayer)
		{
			if (!this.brain.active && !this.oma._dead && !this.frozen && !this.wasPossessed2 && this.gc.serverPlayer || this.objectAgent)
			{
				return false;
			}
		}
		else if (!this.brain.active && !this.dead && !this.frozen && !this.wasPossessed2 && this.gc.serverPlayer || this.objectAgent)
		{
			return false;
		}
		a = this.tr.position;
		Vector2 vector = this.gc.playerAgent.agentCamera.originalCamera.WorldToViewportPoint(a);
		switch (playerAgent.isPlayer)
		{
		case 2:
			vector = playerAgent.agentCamera.originalCamera.WorldToViewportPoint(a);
			break;
		case 3:
			vector = playerAgent.agentCamera.originalCamera.WorldToViewportPoint(a);
			break;
		case 4:
			vector = playerAgent.agentCamera.originalCamera.WorldToViewportPoint(a);
			break;
		}
		if (vector.x > -0.1f && vector.x < 1.1f && vector.y > -0.1f && vector.y < 1.1f)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// onCameraOnce is set before the coroutine starts, so it is already true on the frame this is
	/// called.
	/// </summary>
	public void OnCameraFirstTime()
	{
		this.onCameraOnce = true;
		this.StartCoroutine(this.OnCameraFirstTime2());
	}

	/// <summary>
	/// Switches the animators to AlwaysAnimate so they update even while culled. It waits one
	/// frame, raises onCameraOnce2, waits one more frame and then until gc.loadComplete, and
	/// finally sets the animators to CullCompletely.
	/// </summary>
	private IEnumerator OnCameraFirstTime2()
	{
		this.agentHitboxScript.headAnim.cullingMode = AnimatorCullingMode.AlwaysAnimate;
		this.agentHitboxScript.armsAnim.cullingMode = AnimatorCullingMode.AlwaysAnimate;
		this.agentHitboxScript.legsAnim.cullingMode = AnimatorCullingMode.AlwaysAnimate;
		this.agentHitboxScript.legsAnim.cullingMode = AnimatorCullingMode.AlwaysAnimate;
		this.objectSprite.MouseOrTargetExit(this);
		yield return null;
		this.onCameraOnce2 = true;
		yield return null;
		while (!this.gc.loadComplete)
		{
			yield return null;
		}
		this.agentHitboxScript.headAnim.cullingMode = AnimatorCullingMode.CullCompletely;
		this.agentHitboxScript.armsAnim.cullingMode = AnimatorCullingMode.CullCompletely;
		this.agentHitboxScript.legsAnim.cullingMode = AnimatorCullingMode.CullCompletely;
		this.agentHitboxScript.legsAnim.cullingMode = AnimatorCullingMode.CullCompletely;
		yield break;
	}

	/// <summary>
	/// Computes a light alpha in the range 0..96 and writes it to this agent's light. This runs
	/// only for on-camera agents that have an active brain or are passed as dead, and never for
	/// dummies. Nearby ambient lights and nearby visible agents can only lower the starting value
	/// of 96.
	/// </summary>
	public void SetLightBrightness(bool isDead)
	{
		if ((this.brain.active || isDead) && !this.isDummy && this.onCamera)
		{
			int num = 96;
			Vector2 curPosLateUpdate = this.curPosLateUpdate;
			List<LightReal> lightRealsAmbientList = this.gc.lightRealsAmbientList;
			int count = lightRealsAmbientList.Count;
			for (int i = 0; i < count; i++)
			{
				LightReal lightReal = lightRealsAmbientList[i];
				// The 12-unit box around this agent is a cheap filter applied before the exact
				// distance test. Lights must also share the agent's chunk.
				if (lightReal.startingChunk == this.curTileData.chunkID && (float)this.curPosX - 12f < lightReal.curPosX && (float)this.curPosX + 12f > lightReal.curPosX && (float)this.curPosY - 12f < lightReal.curPosY && (float)this.curPosY + 12f > lightReal.curPosY)
				{
					float num2 = Vector2.Distance(curPosLateUpdate, lightReal.curPosition);
					if (num2 < 12f)
					{
						float num3 = 0f;
						// For a scale-6 light the falloff reaches zero at distance 2.5; for other
						// lights it reaches zero at 5. For example, a scale-6 light at distance
						// 1.25 gives 1.25/2.5*100 = 50; |50-96| = 46; 96-46 = 50, so num becomes
						// 50. A light at distance 0 drives num to 0.
						if (lightReal.tr.localScale.x == 6f)
						{
							num3 = Mathf.Clamp(num2 / 2.5f * 100f, 0f, 96f);
						}
						else
						{
							num3 = Mathf.Clamp(num2 / 5f * 100f, 0f, 96f);
						}
						// Each light subtracts its shortfall from the current num, not from 96, so
						// several nearby lights stack their reductions.
						num3 = Mathf.Clamp((float)num - Mathf.Abs(num3 - 96f), 0f, 96f);
						num = (int)num3;
					}
				}
			}
			int num4 = 0;
			List<Agent> agentList = this.gc.agentList;
			int count2 = agentList.Count;
			// Every qualifying nearby agent increments num4, and num may fall by at most 6 per
			// counted agent in total. For example, with num 96 and one agent at 0.5, the raw value
			// is 25 but the floor is 90, so num becomes 90. A second agent at 0.5 then lowers the
			// floor to 90-12 = 78, giving 78.
			for (int j = 0; j < count2; j++)
			{
				Agent agent = agentList[j];
				if (!agent.invisible && !agent.objectAgent && this.agentID != agent.agentID && agent.onCamera && (float)this.curPosX - 3.2f < (float)agent.curPosX && (float)this.curPosX + 3.2f > (float)agent.curPosX && (float)this.curPosY - 3.2f < (float)agent.curPosY && (float)this.curPosY + 3.2f > (float)agent.curPosY)
				{
					float num5 = Vector2.Distance(curPosLateUpdate, agent.curPosLateUpdate);
					if (num5 < 2.56f)
					{
						num4++;
						float num6 = 0f;
						num6 = Mathf.Clamp(num5 / 2f * 100f, 0f, (float)num);
						num6 = Mathf.Clamp((float)num - Mathf.Abs(num6 - (float)num), (float)(num - num4 * 6), (float)num);
						num = (int)num6;
					}
				}
			}
			if (this.isPlayer != 0 && this.localPlayer)
			{
				// The RogueVision challenge check is latched: it runs once, after loading
				// completes, and checkedRogueVision stops further checks.
				if (!this.checkedRogueVision && this.gc.loadComplete)
				{
					if (this.gc.challenges.Contains("RogueVision") && this.gc.levelType != "HomeBase")
					{
						this.hasRogueVision = true;
					}
					this.checkedRogueVision = true;
				}
				if (this.hasRogueVision)
				{
					// Maps num onto an alpha between 0.175 and 0.25. For example, num 96 gives
					// 96/255*0.75 ≈ 0.28, which is clamped to 0.25; num 50 gives ≈ 0.147, which is
					// raised to 0.175.
					this.rogueLight.Color = new Color(this.rogueLight.Color.r, this.rogueLight.Color.g, this.rogueLight.Color.b, Mathf.Clamp((float)num / 255f * 0.75f, 0.175f, 0.25f));
				}
			}
			// The light colour is rewritten, and alphaChanged raised, only when the alpha differs
			// from the previous call's value.
			if (this.oldLightAlpha != num)
			{
				this.lightReal.fancyLight.alphaChanged = true;
				this.oldLightAlpha = num;
				Color32 color = (Color32)this.lightReal.fancyLight.Color;
				this.lightReal.fancyLight.Color = new Color32(color.r, color.g, color.b, (byte)num);
			}
		}
	}

	/// <summary>
	/// Runs the base handling first, then passes this agent to agentInteractions.
	/// </summary>
	public override void FinishedOperating()
	{
		base.FinishedOperating();
		this.agentInteractions.FinishedOperating(this);
	}

	/// <summary>
	/// Moves a non-zombie, non-ghost, non-inhuman agent's home to an indoor spot found by
	/// FindSafeIndoorChunk. It tries search modes 0 (owned agents only), then 1, 2 and 3.
	/// Vector2.zero means no spot was found, and a spot found only by mode 3 marks the agent as
	/// retreatedDesperate. If every mode fails, the agent still counts as retreated but falls back
	/// to wandering far.
	/// </summary>
	public void RetreatIndoors()
	{
		if (this.zombified || this.ghost || this.inhuman)
		{
			return;
		}
		// Keeps the pre-retreat position and chunk, which the hedge-maze and ownership checks
		// below compare against.
		Vector3 startingPosition = this.startingPosition;
		bool flag = false;
		int num = this.startingChunk;
		if (this.ownerID != 0)
		{
			this.startingPosition = this.gc.tileInfo.FindSafeIndoorChunk(this, 0);
			if (this.startingPosition != Vector2.zero)
			{
				flag = true;
			}
		}
		if (!flag)
		{
			this.startingPosition = this.gc.tileInfo.FindSafeIndoorChunk(this, 1);
		}
		if (this.startingPosition == Vector2.zero)
		{
			this.startingPosition = this.gc.tileInfo.FindSafeIndoorChunk(this, 2);
		}
		if (this.startingPosition == Vector2.zero)
		{
			this.startingPosition = this.gc.tileInfo.FindSafeIndoorChunk(this, 3);
			if (this.startingPosition != Vector2.zero)
			{
				this.retreatedDesperate = true;
			}
		}
		if (this.startingPosition == Vector2.zero)
		{
			this.retreatedIndoors = true;
			this.retreatIndoorsCheck = false;
			this.SetDefaultGoal("WanderFar");
			return;
		}
		this.initialStartingChunk = this.startingChunk;
		this.startingChunk = this.gc.tileInfo.GetTileData(this.startingPosition).chunkID;
		this.SetDefaultGoal("WanderInOwnedProperty");
		this.spawnedInChunk = true;
		this.retreatedIndoors = true;
		this.retreatIndoorsCheck = false;
		// An owned agent whose original home was an outdoor spot of a HedgeMaze chunk loses its
		// owner, saved in initialOwnerID. If it is currently wandering its property, pathing is
		// set to 2.
		if (this.ownerID != 0 && this.startingChunkRealDescription == "HedgeMaze" && !this.gc.tileInfo.IsIndoors(startingPosition, false))
		{
			if (this.ownerID != 0)
			{
				this.initialOwnerID = this.ownerID;
			}
			this.ownerID = 0;
			if (this.mostRecentGoalCode == Agent.goalType.WanderInOwnedProperty)
			{
				this.pathing = 2;
			}
		}
		// An owner is dropped whenever the new home lies in a different chunk from the old one.
		if (this.ownerID != 0 && this.startingChunk != num)
		{
			this.initialOwnerID = this.ownerID;
			this.ownerID = 0;
		}
		this.prisoner = 0;
		// Every agent in gc.agentList with the same gang, including this one, is given the new
		// home chunk and position and the same retreated state.
		if (this.gang != 0)
		{
			for (int i = 0; i < this.gc.agentList.Count; i++)
			{
				Agent agent = this.gc.agentList[i];
				if (agent.gang == this.gang)
				{
					agent.initialStartingChunk = agent.startingChunk;
					agent.startingChunk = this.startingChunk;
					agent.startingPosition = this.startingPosition;
					agent.SetDefaultGoal("WanderInOwnedProperty");
					agent.spawnedInChunk = true;
					agent.retreatedIndoors = true;
					agent.retreatIndoorsCheck = false;
				}
			}
		}
	}

	/// <summary>
	/// Passing true always sets the flag. Otherwise the flag is set only on a HarmAtIntervals
	/// level, for a non-ghost agent that is currently outdoors.
	/// </summary>
	public void SetRunBackToPosition(bool runBack)
	{
		if (runBack)
		{
			this.runBackToPosition = true;
			return;
		}
		if (this.gc.levelFeeling == "HarmAtIntervals" && !this.ghost)
		{
			if (!this.gc.tileInfo.IsIndoors(this.tr.position))
			{
				this.runBackToPosition = true;
				return;
			}
			this.runBackToPosition = false;
			return;
		}
		else
		{
			this.runBackToPosition = false;
		}
	}

	/// <summary>
	/// Builds pathSeeker.traversableTags by ORing single-bit flags 1 through 2048, chosen from the
	/// type and the agent's state. An empty type reuses curTraversable, or "Normal" if none was
	/// stored yet. An unrecognised or null type yields 0. For example, "TraverseAll" sets all
	/// twelve bits, giving 4095.
	/// </summary>
	public void SetTraversable(string type)
	{
		int num = 1;
		int num2 = 2;
		int num3 = 4;
		int num4 = 8;
		int num5 = 16;
		int num6 = 32;
		int num7 = 64;
		int num8 = 128;
		int num9 = 256;
		int num10 = 512;
		int num11 = 1024;
		int num12 = 2048;
		int num13 = 0;
		if (type == "" && (this.curTraversable == "" || this.curTraversable == null))
		{
			type = "Normal";
		}
		if (type == "")
		{
			type = this.curTraversable;
		}
		this.curTraversable = type;
		if (type != null)
		{
			if (!(type == "Normal"))
			{
				if (!(type == "IgnoreFireSpewer"))
				{
					if (!(type == "AttackFlee"))
					{
						if (!(type == "NoLasers"))
						{
							if (!(type == "NoDoors"))
							{
								if (!(type == "AttackingDangerousObject"))
								{
									if (!(type == "TraverseAll"))
									{
										if (type == "AvoidFireSpewer")
										{
											// Agents with no owner and no employer get the same
											// set minus bit 16. For example, AvoidFireSpewer gives
											// 3919 for such an agent and 3935 otherwise.
											if (this.ownerID == 0 && this.employer == null)
											{
												num13 = (num | num2 | num3 | num9 | num4 | num7 | num10 | num11 | num12);
											}
											else
											{
												num13 = (num | num2 | num3 | num9 | num5 | num4 | num7 | num10 | num11 | num12);
											}
										}
									}
									else
									{
										num13 = (num | num2 | num3 | num9 | num5 | num4 | num7 | num8 | num6 | num10 | num11 | num12);
									}
								}
								else
								{
									num13 = (num | num2 | num3 | num9 | num5 | num7 | num8 | num10 | num11 | num12);
								}
							}
							else
							{
								num13 = (num | num2 | num3 | num9 | num5 | num7 | num8 | num10 | num11);
							}
						}
						else if (this.ownerID == 0 && this.employer == null)
						{
							num13 = (num | num2 | num3 | num9 | num4 | num7 | num8 | num10 | num11 | num12);
						}
						else
						{
							num13 = (num | num2 | num3 | num9 | num5 | num6 | num4 | num7 | num8 | num10 | num11 | num12);
						}
					}
					else
					{
						num13 = (num | num2 | num3 | num9 | num5 | num7 | num8 | num10 | num11);
					}
				}
				else if (this.ownerID == 0 && this.employer == null)
				{
					num13 = (num | num2 | num3 | num9 | num8 | num10 | num11);
				}
				else
				{
					num13 = (num | num2 | num3 | num9 | num5 | num8 | num10 | num11);
				}
			}
			else if (this.mostRecentGoalCode == Agent.goalType.WalkToExit)
			{
				if (this.enforcer)
				{
					num13 = (num | num2 | num3 | num9 | num5 | num6 | num11);
				}
				else
				{
					num13 = (num | num2 | num3);
				}
			}
			else if (this.walkingToPlayerFirstTime)
			{
				num13 = (num | num2 | num3 | num9 | num5 | num7 | num8 | num10 | num11);
			}
			else if (this.ownerID == 0 && this.employer == null && !this.zombified && (this.prisoner != 0 || this.spawnedInChunk || this.gc.levelType == "HomeBase" || this.curTileData.owner != 0))
			{
				if (this.firefighter || this.retreatedDesperate)
				{
					num13 = (num | num2 | num3 | num9 | num5 | num6 | num11 | num10);
				}
				else if (this.retreatedIndoors)
				{
					num13 = (num | num2 | num3 | num9 | num5 | num11 | num10);
				}
				else if (this.defaultGoalCode == Agent.goalType.Swim)
				{
					num13 = (num | num2 | num3 | num11 | num10);
				}
				else
				{
					num13 = (num | num2 | num3 | num11);
				}
			}
			else if (this.ownerID == 0 && this.employer == null && !this.zombified && !this.isMayor && !this.guardingMayor)
			{
				if (this.firefighter && this.mostRecentGoalCode == Agent.goalType.FindFire)
				{
					num13 = (num | num2 | num3 | num9 | num5 | num6 | num11);
				}
				else if (this.defaultGoalCode == Agent.goalType.Swim)
				{
					num13 = (num | num2 | num3 | num10);
				}
				else
				{
					num13 = (num | num2 | num3);
				}
			}
			else if (this.employer != null || (this.zombified && this.employer != null))
			{
				if (this.enforcer)
				{
					num13 = (num | num2 | num3 | num9 | num5 | num6 | num8 | num10 | num11);
				}
				else
				{
					num13 = (num | num2 | num3 | num9 | num8 | num10 | num11);
				}
			}
			else if ((this.zombified && this.employer == null) || this.ghost)
			{
				num13 = (num | num2 | num3 | num9 | num8 | num10 | num11 | num12);
			}
			else if (this.defaultGoalCode == Agent.goalType.Swim)
			{
				num13 = (num | num2 | num3 | num9 | num5 | num11 | num10);
			}
			else
			{
				num13 = (num | num2 | num3 | num9 | num5 | num11);
			}
		}
		this.pathSeeker.traversableTags = num13;
	}

	public void EnableColliderIfPossible()
	{
		// On the server, the collider is enabled for local players and NPCs. On a client, it is
		// enabled only for the local player. Remote players' colliders are left untouched.
		if ((this.gc.serverPlayer && (this.localPlayer || this.isPlayer == 0)) || (!this.gc.serverPlayer && this.localPlayer))
		{
			this.agentCollider.enabled = true;
		}
	}

	public void SetInvisible(bool isInvisible)
	{
		if (isInvisible)
		{
			this.invisible = true;
		}
		else
		{
			this.invisible = false;
		}
		// Object agents skip the colour refresh; all other agents mark their sprite colour dirty
		// so the change is redrawn.
		if (!this.objectAgent)
		{
			this.objectSprite.agentColorDirty = true;
		}
	}

	public void SetRogueVisionInvisible(bool isInvisible)
	{
		if (isInvisible)
		{
			this.rogueVisionInvisible = true;
		}
		else
		{
			this.rogueVisionInvisible = false;
		}
		if (!this.objectAgent)
		{
			this.objectSprite.agentColorDirty = true;
		}
	}

	/// <summary>
	/// Each call restarts the recent-combat timer at 6.
	/// </summary>
	public void SetInCombatRecently()
	{
		this.inCombatRecently = true;
		this.inCombatRecentlyTime = 6f;
	}

	public void SetOverHole(bool isOver)
	{
		if (isOver)
		{
			this.overHole = true;
			return;
		}
		this.overHole = false;
	}

	/// <summary>
	/// Like Tripped and FellInHole below, a local player on a non-server peer reads its local
	/// mirror flag, and every other case reads the shared flag.
	/// </summary>
	public bool KnockedOut()
	{
		if (!this.gc.serverPlayer && this.localPlayer)
		{
			return this.knockedOutLocal;
		}
		return this.knockedOut;
	}

	public bool Tripped()
	{
		if (!this.gc.serverPlayer && this.localPlayer)
		{
			return this.trippedLocal;
		}
		return this.tripped;
	}

	public bool FellInHole()
	{
		if (!this.gc.serverPlayer && this.localPlayer)
		{
			return this.fellInHoleLocal;
		}
		return this.fellInHole;
	}

	/// <summary>
	/// Widens traversal for 8 seconds. The flag is cleared before SetTraversable reapplies the
	/// mask, so the mask narrows again.
	/// </summary>
	public IEnumerator SetWalkingToPlayerFirstTime()
	{
		this.walkingToPlayerFirstTime = true;
		yield return new WaitForSeconds(8f);
		this.walkingToPlayerFirstTime = false;
		this.SetTraversable(this.curTraversable);
		yield break;
	}

	/// <summary>
	/// Waits 1.5 seconds, then handles three cases. A player who has not finished the level is
	/// damaged and, if still alive or inside a mech, restored at the last landing spot. A
	/// bodyguarded NPC or an empty mech is damaged, revived through FellInHoleReturnNPC and
	/// repositioned. Any other active agent is killed, and its key items respawn near a player.
	/// </summary>
	public IEnumerator AgentFell(Hole myHole, TrapDoor trapDoor)
	{
		if (this.isPlayer > 0)
		{
			Debug.Log("AgentFell: " + this.ToString() + " - " + this.health);
		}
		// canTakeHealth is captured before the wait. An agent already at 0 health with resurrect
		// pending takes no fall damage and gets no spawn effect.
		bool canTakeHealth = true;
		if (this.health <= 0f && this.resurrect)
		{
			canTakeHealth = false;
		}
		yield return new WaitForSeconds(1.5f);
		if (myHole != null)
		{
			// The hole's count is decremented after the wait. Trap doors below close only once
			// this count reaches 0.
			myHole.agentsInHole--;
		}
		if (this.isPlayer > 0 && !this.finishedLevel)
		{
			Debug.Log("AgentFell2: " + this.ToString() + " - " + this.health);
			if (this.health > 0f)
			{
				// The cause of death is recorded only while health is above 0, so an agent already
				// at 0 keeps its earlier cause.
				this.deathMethod = "FellInHole";
				this.deathKiller = "Self";
			}
			if (canTakeHealth)
			{
				if (this.gc.challenges.Contains("LowHealth"))
				{
					// A fall costs 30 health, or 15 under the LowHealth challenge.
					this.statusEffects.ChangeHealth(-15f);
				}
				else
				{
					this.statusEffects.ChangeHealth(-30f);
				}
			}
			this.fakeDead = false;
			if (this.ghost)
			{
				this.SetOverHole(false);
				this.fellInHole = false;
				this.fellInHoleLocal = false;
				this.fellInHoleWhileDead = false;
			}
			if ((this.health > 0f || this.mechFilled) && !this.gc.mainGUI.questNotification.gameIsOver)
			{
				this.bulletsCanPass = false;
				this.meleeCanPass = false;
				this.GetComponent<Rigidbody2D>().isKinematic = false;
				this.EnableColliderIfPossible();
				this.EnableHitboxes(true);
				this.agentItemColliderTr.GetComponent<BoxCollider2D>().enabled = true;
				if (!this.gc.consoleVersion)
				{
					this.EnableMouseboxes(true);
				}
				this.disappeared = false;
				this.agentSpriteTransform.gameObject.SetActive(true);
				this.agentHitboxScript.wholeBodyAnim.gameObject.SetActive(false);
				this.agentHitboxScript.shadowGO.SetActive(true);
				if ((this.gc.coopMode || this.gc.fourPlayerMode || this.gc.multiplayerMode) && this.isPlayer > 0 && this.playerIdentifier != null)
				{
					this.playerIdentifier.SetActive(true);
				}
				if (this.lightReal != null)
				{
					this.lightReal.gameObject.SetActive(true);
				}
				this.gun.enabled = true;
				this.melee.enabled = true;
				this.dead = false;
				this.bodyVanished = false;
				this.wholeBody.transform.Find("WholeBodyContainer").transform.localScale = Vector3.one;
				this.melee.meleeHitbox.SetDisabled();
				this.SetOverHole(false);
				this.fellInHole = false;
				this.fellInHoleLocal = false;
				this.movement.SetPhysics("Normal");
				try
				{
					// The server closes the traps linked to this trap door's switch floor. A
					// client instead scans every object named TrapDoor. Any exception is logged
					// and swallowed so that the restore below still runs.
					if (trapDoor != null && myHole != null)
					{
						if (this.gc.serverPlayer)
						{
							for (int i = 0; i < trapDoor.switchFloor.myTraps.Count; i++)
							{
								TrapDoor trapDoor2 = (TrapDoor)trapDoor.switchFloor.myTraps[i];
								if (trapDoor2.opened && myHole.agentsInHole == 0)
								{
									trapDoor2.CloseTrapDoor();
								}
							}
						}
						else
						{
							for (int j = 0; j < this.gc.objectRealList.Count; j++)
							{
								if (this.gc.objectRealList[j].objectName == "TrapDoor")
								{
									TrapDoor trapDoor3 = (TrapDoor)this.gc.objectRealList[j];
									if (trapDoor3.opened && myHole.agentsInHole == 0)
									{
										trapDoor3.CloseTrapDoor();
									}
								}
							}
						}
					}
				}
				catch
				{
					Debug.LogError("Trap Door FellInHole Error");
				}
				// If the last landing position is itself a hole, the agent is placed 2 to 5 units
				// from it; otherwise it is placed exactly there.
				if (this.gc.tileInfo.GetTileData(this.mostRecentLandPos2).hole || this.gc.tileInfo.IsOverlapping(this.mostRecentLandPos2, "Hole") != null)
				{
					this.tr.position = this.gc.tileInfo.FindLocationNearLocation(this.mostRecentLandPos2, this, 2f, 5f, true, false);
				}
				else
				{
					this.tr.position = this.mostRecentLandPos2;
				}
				// A mech left at 0 health transforms back. The server runs the transform and
				// broadcasts it, while a client only sends the request.
				if (this.mechFilled && this.health <= 0f)
				{
					if (this.gc.serverPlayer)
					{
						this.statusEffects.MechTransformBackStart(true);
						this.objectMult.SpecialAbility("MechTransformBackDead", null);
					}
					else
					{
						this.objectMult.SpecialAbility("MechTransformBackStartDead", null);
					}
				}
				// Position and tile data are refreshed after the teleport so that ice physics
				// matches the new tile. Leaving ice resets physics to Normal only if onIce was
				// set.
				this.curPosLateUpdate = this.tr.position;
				this.curTileData = this.gc.tileInfo.GetTileDataAndNearWater(this, this.curPosLateUpdate);
				if (this.curTileData.ice)
				{
					this.onIce = true;
					this.movement.SetPhysics("Ice");
				}
				else if (!this.curTileData.ice || this.ghost)
				{
					if (this.onIce)
					{
						this.onIce = false;
						this.movement.SetPhysics("Normal");
					}
				}
				if (canTakeHealth)
				{
					this.gc.spawnerMain.SpawnParticleEffect("Spawn", this.tr.position, 0f);
					this.gc.audioHandler.Play(this, "SpawnOnClients");
				}
			}
		}
		else
		{
			if (this.isPlayer == 0 && (this.oma.bodyGuarded || this.mechEmpty) && !this.finishedLevel)
			{
				if (this.gc.multiplayerMode)
				{
					this.objectMult.CallRpcFellInHoleReturnNPC();
				}
				if (this.health > 0f)
				{
					this.deathMethod = "FellInHole";
					this.deathKiller = "Self";
				}
				if (canTakeHealth)
				{
					if (this.gc.challenges.Contains("LowHealth"))
					{
						this.statusEffects.ChangeHealth(-15f);
					}
					else
					{
						this.statusEffects.ChangeHealth(-30f);
					}
				}
				this.FellInHoleReturnNPC();
				try
				{
					if (trapDoor != null && myHole != null)
					{
						if (this.gc.serverPlayer)
						{
							for (int k = 0; k < trapDoor.switchFloor.myTraps.Count; k++)
							{
								TrapDoor trapDoor4 = (TrapDoor)trapDoor.switchFloor.myTraps[k];
								if (trapDoor4.opened && myHole.agentsInHole == 0)
								{
									trapDoor4.CloseTrapDoor();
								}
							}
						}
						else
						{
							for (int l = 0; l < this.gc.objectRealList.Count; l++)
							{
								if (this.gc.objectRealList[l].objectName == "TrapDoor")
								{
									TrapDoor trapDoor5 = (TrapDoor)this.gc.objectRealList[l];
									if (trapDoor5.opened && myHole.agentsInHole == 0)
									{
										trapDoor5.CloseTrapDoor();
									}
								}
							}
						}
					}
				}
				catch
				{
					Debug.LogError("Trap Door FellInHole Error");
				}
				if (this.gc.tileInfo.GetTileData(this.mostRecentLandPos2).hole || this.gc.tileInfo.IsOverlapping(this.mostRecentLandPos2, "Hole") != null)
				{
					// An empty mech with no recorded landing position (zero) is placed near the
					// closest player. With no players in the list, it stays where it is.
					if (this.mechEmpty && this.mostRecentLandPos2 == Vector3.zero)
					{
						Agent agent = null;
						float num = 9999f;
						for (int m = 0; m < this.gc.playerAgentList.Count; m++)
						{
							float num2 = Vector2.Distance(this.tr.position, this.gc.playerAgentList[m].tr.position);
							if (num2 < num)
							{
								agent = this.gc.playerAgentList[m];
								num = num2;
							}
						}
						if (agent != null)
						{
							this.tr.position = this.gc.tileInfo.FindLocationNearLocation(agent.tr.position, this, 2f, 5f, true, false);
						}
					}
					else
					{
						this.tr.position = this.gc.tileInfo.FindLocationNearLocation(this.mostRecentLandPos2, this, 2f, 5f, true, false);
					}
				}
				else
				{
					this.tr.position = this.mostRecentLandPos2;
				}
				this.curPosLateUpdate = this.tr.position;
				this.curTileData = this.gc.tileInfo.GetTileDataAndNearWater(this, this.curPosLateUpdate);
				if (this.curTileData.ice)
				{
					this.onIce = true;
					this.movement.SetPhysics("Ice");
				}
				else if (!this.curTileData.ice || this.ghost)
				{
					if (this.onIce)
					{
						this.onIce = false;
						this.movement.SetPhysics("Normal");
					}
				}
				if (!canTakeHealth)
				{
					yield break;
				}
				this.gc.spawnerMain.SpawnParticleEffect("Spawn", this.tr.position, 0f);
				this.gc.audioHandler.Play(this, "SpawnOnClients");
				yield break;
			}
			else
			{
				if (this.go != null && this.go.activeSelf)
				{
					if (this.health > 0f)
					{
						this.deathMethod = "FellInHole";
						this.deathKiller = "Self";
					}
					// lastHitByAgent is copied into justHitByAgent2 before the lethal health
					// change is applied.
					this.justHitByAgent2 = this.lastHitByAgent;
					if (this.health > 0f)
					{
						// A 2000-point loss leaves any agent dead; the check skips agents already
						// at 0.
						this.statusEffects.ChangeHealth(-2000f);
					}
					this.fakeDead = false;
					this.dead = true;
					this.agentHitboxScript.headAnim.gameObject.SetActive(false);
					this.agentHitboxScript.bodyAnim.gameObject.SetActive(false);
					this.agentHitboxScript.armsAnim.gameObject.SetActive(false);
					this.agentHitboxScript.legsAnim.gameObject.SetActive(false);
					this.agentHitboxScript.bodyH.gameObject.SetActive(false);
					// A butler bot that falls is removed from gc.butlerBotList and a replacement
					// is spawned.
					if (this.butlerBot)
					{
						this.gc.butlerBotList.Remove(this);
						this.gc.spawnerMain.SpawnButlerBot();
					}
					// Each Key, KeyCard or SafeCombination item respawns 0.32 to 0.96 units from
					// the closest living, non-ghost player. If no player qualifies, gc.playerAgent
					// is used.
					for (int n = 0; n < this.inventory.InvItemList.Count; n++)
					{
						InvItem invItem = this.inventory.InvItemList[n];
						if (invItem.invItemName == "Key" || invItem.invItemName == "KeyCard" || invItem.invItemName == "SafeCombination")
						{
							float num3 = 1000000f;
							Agent agent2 = this.gc.playerAgent;
							for (int num4 = 0; num4 < this.gc.playerAgentList.Count; num4++)
							{
								if (Vector2.Distance(this.gc.playerAgentList[num4].tr.position, this.tr.position) < num3 && !this.gc.playerAgentList[num4].dead && !this.gc.playerAgentList[num4].ghost)
								{
									agent2 = this.gc.playerAgentList[num4];
									num3 = Vector2.Distance(agent2.tr.position, this.tr.position);
								}
							}
							Item item = this.gc.spawnerMain.SpawnItem(this.gc.tileInfo.FindLocationNearLocation(agent2.tr.position, agent2, 0.32f, 0.96f, true, false), invItem);
							item.SetCantPickUp(false);
							this.gc.spawnerMain.SpawnParticleEffect("Spawn", item.tr.position, 0f);
							this.gc.audioHandler.Play(item, "Spawn");
							item.StartCoroutine(item.EnableCollidersAgain());
						}
					}
				}
				yield break;
			}
		}
	}

	/// <summary>
	/// Makes a fallen NPC visible and collidable again. A living NPC is also marked not dead, gets
	/// its weapons re-enabled and can be hit again. A dead NPC keeps its dead state and is flagged
	/// for quickResurrect when resurrect is set. The hole flags are cleared in both cases.
	/// </summary>
	public void FellInHoleReturnNPC()
	{
		this.fakeDead = false;
		if (this.health > 0f)
		{
			this.bulletsCanPass = false;
			this.meleeCanPass = false;
			this.GetComponent<Rigidbody2D>().isKinematic = false;
			this.EnableColliderIfPossible();
			this.EnableHitboxes(true);
			this.agentItemColliderTr.GetComponent<BoxCollider2D>().enabled = true;
			if (!this.gc.consoleVersion)
			{
				this.EnableMouseboxes(true);
			}
			this.disappeared = false;
			this.agentSpriteTransform.gameObject.SetActive(true);
			this.agentHitboxScript.wholeBodyAnim.gameObject.SetActive(false);
			this.agentHitboxScript.shadowGO.SetActive(true);
			if (this.lightReal != null)
			{
				this.lightReal.gameObject.SetActive(true);
			}
			this.gun.enabled = true;
			this.melee.enabled = true;
			this.dead = false;
			this.bodyVanished = false;
			this.wholeBody.transform.Find("WholeBodyContainer").transform.localScale = Vector3.one;
			this.melee.meleeHitbox.SetDisabled();
		}
		else
		{
			this.GetComponent<Rigidbody2D>().isKinematic = false;
			this.EnableColliderIfPossible();
			this.EnableHitboxes(true);
			this.agentItemColliderTr.GetComponent<BoxCollider2D>().enabled = true;
			if (!this.gc.consoleVersion)
			{
				this.EnableMouseboxes(true);
			}
			this.disappeared = false;
			this.agentSpriteTransform.gameObject.SetActive(true);
			this.agentHitboxScript.wholeBodyAnim.gameObject.SetActive(false);
			this.agentHitboxScript.shadowGO.SetActive(true);
			if (this.lightReal != null)
			{
				this.lightReal.gameObject.SetActive(true);
			}
			this.bodyVanished = false;
			this.wholeBody.transform.Find("WholeBodyContainer").transform.localScale = Vector3.one;
			if (this.resurrect)
			{
				this.quickResurrect = true;
			}
		}
		this.SetOverHole(false);
		this.fellInHole = false;
		this.fellInHoleLocal = false;
		this.fellInHoleWhileDead = false;
	}

	/// <summary>
	/// Clears the bodyguard need state only while bodyguardedNeedNumber is below
	/// bodyguardedNeedsTotal. Once the count has reached the total, nothing changes.
	/// </summary>
	public void ResetBodyguarded()
	{
		if (this.bodyguardedNeedNumber < this.bodyguardedNeedsTotal)
		{
			this.bodyguardedNeedTime = 0f;
			this.bodyguardedAnnoyThresholdTime = 0f;
			this.bodyguardedNeed = "";
			this.bodyguardedFilledNeed = false;
			this.bodyguardedWantsRevenge = false;
			this.bodyguardedSecondWarning = false;
			this.bodyguardedNeedNumber = 0;
			this.bodyguardedDisobey = 0;
		}
	}
}
