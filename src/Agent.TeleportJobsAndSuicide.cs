using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Pathfinding;
using UnityEngine;
using UnityEngine.UI;

public partial class Agent: PlayfieldObject
{
    /// <summary>
    /// Brings the other players to a spot near myLocation. Each teleported player gets its own
    /// FindLocationNearLocation call, so each lands on a separately chosen point. When the game is
    /// in neither coop nor four-player mode, nothing happens.
    /// </summary>
    public void TeleportMultiple(Vector2 myLocation)
    {
        // In two-player coop, a full split screen always pulls the partner along. Otherwise the
        // partner is pulled only while it is a ghost, so a living partner on a shared screen stays
        // where it is.
        if (gc.coopMode)
        {
            if (this.isPlayer == 1 && gc.splitScreenMode == "Full")
            {
                gc.playerAgent2.Teleport((Vector3)gc.tileInfo.FindLocationNearLocation(myLocation, null, 0.32f, 1.28f, true, true, false, true), true, false);
            }
            else if (this.isPlayer == 2 && gc.splitScreenMode == "Full")
            {
                gc.playerAgent.Teleport((Vector3)gc.tileInfo.FindLocationNearLocation(myLocation, null, 0.32f, 1.28f, true, true, false, true), true, false);
            }
            else if (this.isPlayer == 1 && gc.playerAgent2.ghost)
            {
                gc.playerAgent2.Teleport((Vector3)gc.tileInfo.FindLocationNearLocation(myLocation, null, 0.32f, 1.28f, true, true, false, true), true, false);
            }
            else if (this.isPlayer == 2 && gc.playerAgent.ghost)
            {
                gc.playerAgent.Teleport((Vector3)gc.tileInfo.FindLocationNearLocation(myLocation, null, 0.32f, 1.28f, true, true, false, true), true, false);
            }
        }
        else if (gc.fourPlayerMode)
        {
            // In four-player mode every player except this one is checked. All of them are moved
            // under a full split screen; otherwise only the ghosts are moved.
            for (int i = 0; i < gc.playerAgentList.Count; i++)
            {
                Agent agent = gc.playerAgentList[i];
                if (agent != this)
                {
                    if (gc.splitScreenModeFourPlayer == "Full")
                    {
                        agent.Teleport((Vector3)gc.tileInfo.FindLocationNearLocation(myLocation, null, 0.32f, 1.28f, true, true, false, true), true, false);
                    }
                    else if (agent.ghost)
                    {
                        agent.Teleport((Vector3)gc.tileInfo.FindLocationNearLocation(myLocation, null, 0.32f, 1.28f, true, true, false, true), true, false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Records the index of myQuest in the main quest list. The loop does not stop at a match, so
    /// if the quest appears more than once the last index wins. A quest missing from the list
    /// leaves teleportQuestNum unchanged.
    /// </summary>
    public void SetTeleportQuest(Quest myQuest)
    {
        for (int i = 0; i < gc.quests.mainQuestList.Count; i++)
        {
            if (myQuest == gc.quests.mainQuestList[i])
            {
                this.teleportQuestNum = i;
                // A quest that has a quest giver marks the teleport target as optional. The flag
                // is only ever set to true here.
                if (myQuest.questGiver != null)
                {
                    this.teleportToOptionalQuest = true;
                }
            }
        }
    }

    /// <summary>
    /// Only the index is reset to 0; teleportToOptionalQuest keeps whatever value SetTeleportQuest
    /// gave it.
    /// </summary>
    public void ResetTeleportQuest()
    {
        this.teleportQuestNum = 0;
    }

    /// <summary>
    /// Removes an NPC from the level through the exit. Quest items, keys, key cards and safe
    /// combinations are dropped first so they stay on the level. After that the agent is credited,
    /// unmarked, hidden and handed to the exit point.
    /// </summary>
    public void ExitLevelNPC()
    {
        for (int i = 0; i < this.inventory.InvItemList.Count; i++)
        {
            InvItem invItem = this.inventory.InvItemList[i];
            if (invItem.questItem || invItem.invItemName == "Key" || invItem.invItemName == "KeyCard" || invItem.invItemName == "SafeCombination")
            {
                this.inventory.DropItem(invItem);
            }
        }
        this.reachedExit = true;
        // Delivery points go to the first owner in slaveOwners only, and only when this agent
        // wanted to leave as a slave.
        if (this.slaveWantsToExit && this.slaveOwners.Count > 0)
        {
            gc.quests.AddBigQuestPoints(this.slaveOwners[0], "DeliverSlave");
        }
        if (this.nonQuestObjectMarker != null)
        {
            UnityEngine.Object.Destroy(this.nonQuestObjectMarker.gameObject);
            // The marker is destroyed locally first; the server then tells clients in a
            // multiplayer game to destroy theirs, identified by this agent's objectNetID.
            if (gc.serverPlayer && gc.multiplayerMode)
            {
                gc.playerAgent.objectMult.CallRpcDestroyQuestMarker(this.objectNetID);
            }
        }
        this.statusEffects.RemoveAllStatusEffectsNotBetweenLevels();
        base.SpawnParticleEffect("Spawn", this.tr.position);
        gc.audioHandler.Play(this, "SpawnOnClients");
        // The collider is switched off before the disappear calls, so nothing can collide with an
        // agent that is on its way out.
        base.GetComponent<CircleCollider2D>().enabled = false;
        this.statusEffects.FreeSlavesOnDeath();
        this.statusEffects.Disappear();
        this.objectMult.Disappear();
        gc.exitPoint.EmployeesExit(this);
        if (gc.serverPlayer && this.danger != null)
        {
            this.danger.DestroyLate();
        }
        // The agent is flagged as fake-dead instead of being killed.
        this.fakeDead = true;
    }

    /// <summary>
    /// Stores a target position. newTargetPosition is raised only when the position differs from
    /// the last one recorded, so calling this every frame with the same point does not raise it
    /// again.
    /// </summary>
    public void SetFinalDestPosition(Vector3 myPos)
    {
        this.hasFinalDestPosition = true;
        this.finalDestPosition = myPos;
        if (this.previousFinalDestPosition != myPos)
        {
            this.previousFinalDestPosition = this.finalDestPosition;
            this.newTargetPosition = true;
        }
    }

    /// <summary>
    /// Passing null clears the destination object and returns before any position bookkeeping, so
    /// newTargetPosition is left as it was.
    /// </summary>
    public void SetFinalDestObject(PlayfieldObject myObject)
    {
        this.finalDestObject = myObject;
        if (myObject == null)
        {
            this.hasFinalDestObject = false;
            return;
        }
        this.hasFinalDestObject = true;
        if (this.previousFinalDestPosition.x != myObject.curPosition.x && this.previousFinalDestPosition.y != myObject.curPosition.y)
        {
            this.previousFinalDestPosition = myObject.curPosition;
            this.newTargetPosition = true;
        }
    }

    /// <summary>
    /// Players always get path smoothing. NPCs get it unless they are war-zone agents, in combat or
    /// following someone. The modifier is written only when its state has to change.
    /// </summary>
    public void SetSimpleSmoothModifier()
    {
        bool flag = true;
        if (this.warZoneAgent || this.inCombat || this.hasFollowing)
        {
            flag = false;
        }
        if (this.isPlayer != 0)
        {
            flag = true;
        }
        if (flag)
        {
            if (!this.simpleSmoothModifier.enabled)
            {
                this.simpleSmoothModifier.enabled = true;
                return;
            }
        }
        else if (this.simpleSmoothModifier.enabled)
        {
            this.simpleSmoothModifier.enabled = false;
        }
    }

    /// <summary>
    /// Suppresses flee noise for a 0.2 second window, run as a coroutine on this agent.
    /// </summary>
    public void SetFleeDontMakeNoise()
    {
        base.StartCoroutine(this.SetFleeDontMakeNoise2());
    }

    IEnumerator SetFleeDontMakeNoise2()
    {
        this.fleeDontMakeNoise = true;
        yield return new WaitForSeconds(0.2f);
        this.fleeDontMakeNoise = false;
        yield break;
    }

    /// <summary>
    /// Waits 0.1 seconds after a teleport to another player, then starts the player indicator
    /// coroutine with an argument of 3f.
    /// </summary>
    public IEnumerator JustTeleportedToOtherPlayer()
    {
        yield return new WaitForSeconds(0.1f);
        base.StartCoroutine(this.DisplayPlayerIndicator(3f));
        yield break;
    }

    /// <summary>
    /// justSpawned is true for 0.2 seconds after spawning and is then cleared.
    /// </summary>
    public IEnumerator JustSpawned()
    {
        this.justSpawned = true;
        yield return new WaitForSeconds(0.2f);
        this.justSpawned = false;
        yield break;
    }

    /// <summary>
    /// Works like JustSpawned, using the separate four-player flag.
    /// </summary>
    public IEnumerator JustSpawnedFourPlayer()
    {
        this.justSpawnedFourPlayer = true;
        yield return new WaitForSeconds(0.2f);
        this.justSpawnedFourPlayer = false;
        yield break;
    }

    /// <summary>
    /// Hitboxes are disabled for 0.3 seconds right after spawning and then turned back on.
    /// </summary>
    public IEnumerator JustSpawnedNoHitbox()
    {
        base.EnableHitboxes(false);
        yield return new WaitForSeconds(0.3f);
        base.EnableHitboxes(true);
        yield break;
    }

    /// <summary>
    /// Fades the looping weapon sounds once firing stops. The timer is reset to 0 on each call, and
    /// after 0.15 seconds it is compared with a threshold. A new shot in the meantime restarts this
    /// coroutine and resets the timer again, which keeps the sound going.
    /// </summary>
    public IEnumerator StartedFire(bulletStatus bulletType)
    {
        this.gun.timeSinceLastExtendedFire = 0f;
        yield return new WaitForSeconds(0.15f);
        float num = 0.1f;
        // Remote ghost-blaster fire from a non-local agent gets a 0.2 threshold instead of 0.1.
        // The exception is a server-side NPC, which keeps 0.1.
        if (!this.localPlayer && (!gc.serverPlayer || this.isPlayer != 0) && bulletType == bulletStatus.GhostBlaster)
        {
            num = 0.2f;
        }
        // The sounds are also faded when the agent has disappeared or is teleporting, whatever the
        // timer shows.
        if (this.gun.timeSinceLastExtendedFire > num || this.disappeared || this.teleporting)
        {
            gc.audioHandler.Fade(this, "FlamethrowerFire");
            gc.audioHandler.Fade(this, "FlamethrowerLoop");
            gc.audioHandler.Fade(this, "GhostGibberFire");
            gc.audioHandler.Fade(this, "GhostGibberLoop");
            gc.audioHandler.Fade(this, "LeafBlowerFire");
            gc.audioHandler.Fade(this, "LeafBlowerLoop");
            gc.audioHandler.Fade(this, "FireExtinguisherFire");
            gc.audioHandler.Fade(this, "FireExtinguisherLoop");
            gc.audioHandler.Fade(this, "WaterCannonFire");
            gc.audioHandler.Fade(this, "WaterCannonLoop");
            gc.audioHandler.Fade(this, "ResearchGunFire");
            gc.audioHandler.Fade(this, "ResearchGunLoop");
        }
        yield break;
    }

    /// <summary>
    /// After a 0.3 second delay, the job string and its enum code are set together so the two
    /// fields stay in step.
    /// </summary>
    public IEnumerator ChangeJobBig(string newJob)
    {
        yield return new WaitForSeconds(0.3f);
        this.jobBig = newJob;
        this.jobBigCode = this.GetJobCode(this.jobBig);
        yield break;
    }

    /// <summary>
    /// Turns a job string into jobType. A null string, the empty string and any name not listed all
    /// give jobType.None. For example, "Attack" gives jobType.Attack, and "None" gives None through
    /// the default.
    /// </summary>
    public jobType GetJobCode(string jobString)
    {
        jobType result = jobType.None;
        if (jobString != null)
        {
            switch (jobString)
            {
                case "":
                    result = jobType.None;
                    break;
                case "Follow":
                    result = jobType.Follow;
                    break;
                case "GoHere":
                    result = jobType.GoHere;
                    break;
                case "Ruckus":
                    result = jobType.Ruckus;
                    break;
                case "Attack":
                    result = jobType.Attack;
                    break;
                case "LockpickDoor":
                    result = jobType.LockpickDoor;
                    break;
                case "HackSomething":
                    result = jobType.HackSomething;
                    break;
                case "UseToilet":
                    result = jobType.UseToilet;
                    break;
                case "GetSupplies":
                    result = jobType.GetSupplies;
                    break;
                case "GetDrugs":
                    result = jobType.GetDrugs;
                    break;
                case "GetDrink":
                    result = jobType.GetDrink;
                    break;
                case "UseATM":
                    result = jobType.UseATM;
                    break;
            }
        }
        return result;
    }

    /// <summary>
    /// Turns a job number into its name, for example 4 gives "Attack" and 0 gives "None". Any
    /// number outside 0 to 11 gives the empty string, which GetJobCode maps back to jobType.None.
    /// </summary>
    public string GetCodeFromJob(int jobInt)
    {
        string result = "";
        switch (jobInt)
        {
            case 0:
                result = "None";
                break;
            case 1:
                result = "Follow";
                break;
            case 2:
                result = "GoHere";
                break;
            case 3:
                result = "Ruckus";
                break;
            case 4:
                result = "Attack";
                break;
            case 5:
                result = "LockpickDoor";
                break;
            case 6:
                result = "HackSomething";
                break;
            case 7:
                result = "UseToilet";
                break;
            case 8:
                result = "GetSupplies";
                break;
            case 9:
                result = "GetDrugs";
                break;
            case 10:
                result = "GetDrink";
                break;
            case 11:
                result = "UseATM";
                break;
        }
        return result;
    }

    /// <summary>
    /// Unlinks this agent from every owner's slavesOwned before the list is emptied, so no owner
    /// keeps a reference to it. Null entries are skipped.
    /// </summary>
    public void ClearSlaveOwners()
    {
        for (int i = 0; i < this.slaveOwners.Count; i++)
        {
            if (this.slaveOwners[i] != null)
            {
                this.slaveOwners[i].slavesOwned.Remove(this);
            }
        }
        this.slaveOwners.Clear();
    }

    /// <summary>
    /// Finds the nearest alarm button that allows lockdowns and triggers it. The search includes
    /// destroyed objects. The 99999 starting bound means a button that far away or farther is never
    /// picked. For example, with buttons at distance 5 and 3 where the one at 3 has noLockdown set,
    /// the one at 5 is chosen.
    /// </summary>
    public void CauseLockdown()
    {
        float num = 99999f;
        AlarmButton alarmButton = null;
        for (int i = 0; i < gc.objectRealListWithDestroyed.Count; i++)
        {
            ObjectReal objectReal = gc.objectRealListWithDestroyed[i];
            if (objectReal.objectName == "AlarmButton" && objectReal != null)
            {
                AlarmButton alarmButton2 = (AlarmButton)objectReal;
                float num2 = Vector2.Distance(this.curPosition, objectReal.curPosition);
                if (num2 < num && !alarmButton2.noLockdown)
                {
                    alarmButton = alarmButton2;
                    num = num2;
                }
            }
        }
        // If no eligible button exists, no lockdown happens.
        if (alarmButton != null)
        {
            alarmButton.DoLockdown(false);
        }
    }

    /// <summary>
    /// The server forwards the change to a remote player by RPC. In multiplayer the flag always
    /// goes into changeElectionPoints, whatever the player number. Locally, isPlayer 1 to 4 picks
    /// the matching field, and any other value sets nothing.
    /// </summary>
    public void SetChangeElectionPoints(Agent myPlayer)
    {
        if (gc.serverPlayer && !myPlayer.localPlayer)
        {
            myPlayer.objectMult.CallRpcChangeElectionPoints(this.objectNetID);
        }
        if (gc.multiplayerMode)
        {
            this.changeElectionPoints = 1;
            return;
        }
        if (myPlayer.isPlayer == 1)
        {
            this.changeElectionPoints = 1;
            return;
        }
        if (myPlayer.isPlayer == 2)
        {
            this.changeElectionPoints2 = 1;
            return;
        }
        if (myPlayer.isPlayer == 3)
        {
            this.changeElectionPoints3 = 1;
            return;
        }
        if (myPlayer.isPlayer == 4)
        {
            this.changeElectionPoints4 = 1;
        }
    }

    /// <summary>
    /// The server mirrors the change to a remote player, then adds to the score slot indexed by
    /// isPlayer. For example, isPlayer 2 adds numPoints to electionScore[2]. isPlayer has to be a
    /// valid index into that array.
    /// </summary>
    public void ChangeMainElectionScore(int numPoints)
    {
        if (gc.serverPlayer && !this.localPlayer)
        {
            this.objectMult.CallRpcChangeMainElectionScore(numPoints);
        }
        gc.sessionData.electionScore[this.isPlayer] += numPoints;
    }

	/// <summary>
	/// A starting chunk decides the result on its own, even when its finalQuest is null. Otherwise
	/// the agent's own quest links are checked in the order kill, rescue, giver, ender.
	/// </summary>
	public Quest GetCurrentQuest()
	{
		Quest quest = null;
		if (this.startingChunkReal != null)
		{
			quest = this.startingChunkReal.finalQuest;
		}
		else
		{
			if (this.killForQuest != null)
			{
				quest = this.killForQuest;
			}
			else if (this.rescueForQuest != null)
			{
				quest = this.rescueForQuest;
			}
			else if (this.questGiverQuest != null)
			{
				quest = this.questGiverQuest;
			}
			else if (this.questEnderQuest != null)
			{
				quest = this.questEnderQuest;
			}
			if (quest == null)
			{
				// Gang members are checked only when the agent has no quest of its own. Later
				// members overwrite earlier ones, so the last member holding any quest link
				// decides the result. For example, if member 0 has a kill quest and member 2 a
				// giver quest, member 2's quest is returned.
				for (int i = 0; i < this.gangMembers.Count; i++)
				{
					Agent agent = this.gangMembers[i];
					if (agent.killForQuest != null)
					{
						quest = agent.killForQuest;
					}
					else if (agent.rescueForQuest != null)
					{
						quest = agent.rescueForQuest;
					}
					else if (agent.questGiverQuest != null)
					{
						quest = agent.questGiverQuest;
					}
					else if (agent.questEnderQuest != null)
					{
						quest = agent.questEnderQuest;
					}
				}
			}
		}
		return quest;
	}

	/// <summary>
	/// True when any one of the four quest links is set.
	/// </summary>
	public bool QuestInvolvementFull()
	{
		return this.questGiverQuest != null || this.questEnderQuest != null || this.rescueForQuest != null || this.killForQuest != null;
	}

	/// <summary>
	/// Keeps an agent loaded while streaming when it is a quest object, a quest giver or ender, or
	/// employed. On the first pass it also checks gang members, owners and owned slaves.
	/// </summary>
	public override bool StreamingDontDisappear(bool secondPass)
	{
		base.StreamingDontDisappear(secondPass);
		if (this.isQuestObject || this.hasQuestGiverQuest || this.hasQuestEnderQuest || this.hasEmployer)
		{
			return true;
		}
		if (!secondPass)
		{
			// Related agents are checked with secondPass true, so they test only their own flags.
			// This keeps the check one level deep and stops endless recursion between agents that
			// list each other.
			for (int i = 0; i < this.gangMembers.Count; i++)
			{
				if (this.gangMembers[i].StreamingDontDisappear(true))
				{
					return true;
				}
			}
			for (int j = 0; j < this.slaveOwners.Count; j++)
			{
				if (this.slaveOwners[j].StreamingDontDisappear(true))
				{
					return true;
				}
			}
			for (int k = 0; k < this.slavesOwned.Count; k++)
			{
				if (this.slavesOwned[k].StreamingDontDisappear(true))
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Agents with gang 0 are skipped. Every player being mugged by this gang has gangMugging
	/// cleared.
	/// </summary>
	public void SetGangMuggingOff()
    {
        if (this.gang != 0)
        {
            bool doGangMuggingRedShirt = false;
            for (int i = 0; i < gc.playerAgentList.Count; i++)
            {
                if (gc.playerAgentList[i].gangMugging == this.gang)
                {
                    gc.playerAgentList[i].gangMugging = 0;
                    doGangMuggingRedShirt = true;
                }
            }
            // Only when at least one player was cleared are gang members marked as having mugged,
            // with doingMugging set to -1, and the change synced through objectMult.
            if (doGangMuggingRedShirt)
            {
                for (int j = 0; j < this.gangMembers.Count; j++)
                {
                    this.gangMembers[j].hasMugged = true;
                    this.gangMembers[j].doingMugging = -1;
                }
                this.objectMult.SetGangMuggingOff();
            }
        }
    }

    /// <summary>
    /// Trip is refused when the agent is already tripped, is in a whole-body state (wholeBodyMode
    /// not 0), or is a butler bot or an empty mech.
    /// </summary>
    public void Trip(Item causerObject)
    {
        if (this.Tripped())
            return;
        if (this.agentHitboxScript.wholeBodyMode != 0 || this.butlerBot || this.mechEmpty)
            return;
        this.agentHitboxScript.MustRefresh();
        this.statusEffects.ExitBox(false);
        this.SetBitingAgent((Agent)null);
        // wholeBodyMode 2 marks the trip state, which the guard above checks to block a second
        // trip.
        this.agentHitboxScript.wholeBodyMode = 2;
        this.movement.StopChargingForward();
        this.tripped = true;
        this.trippedLocal = true;
        this.wholeBody.damagerItem = causerObject;
        // Only the local player's buttons are locked, in slot isPlayer - 1, so player 1 uses slot
        // 0. The key nameof(Trip) has to match the one UnTrip uses to release the lock.
        if (this.isPlayer > 0)
        {
            if (!this.localPlayer)
                return;
            this.gc.playerControl.SetCantPressGameplayButtons(nameof(Trip), 1, this.isPlayer - 1);
        }
        else
        {
            // An NPC that was battling remembers this through battlingBeforeTrip.
            if (!(this.mostRecentGoal == "Battle"))
                return;
            this.battlingBeforeTrip = true;
        }
    }

    /// <summary>
    /// The flags are cleared only if the agent is tripped, but a local player's button lock is
    /// released either way, under the same "Trip" key that Trip uses.
    /// </summary>
    public void UnTrip()
    {
        if (this.Tripped())
        {
            this.tripped = false;
            this.trippedLocal = false;
        }
        if (this.isPlayer <= 0 || !this.localPlayer)
            return;
        this.gc.playerControl.SetCantPressGameplayButtons(nameof(Trip), 0, this.isPlayer - 1);
    }

    /// <summary>
    /// Clears the jump and stomp flags only if the agent jumped. A local player's "Jump" button
    /// lock is released either way.
    /// </summary>
    public void UnJump()
    {
        if (this.jumped)
        {
            this.jumped = false;
            this.stomping = false;
            this.stomping2 = false;
        }
        if (this.isPlayer <= 0 || !this.localPlayer)
            return;
        this.gc.playerControl.SetCantPressGameplayButtons(nameof (Jump), 0, this.isPlayer - 1);
    }

    /// <summary>
    /// A second jump while already jumping is ignored. The jump is sent through objectMult before
    /// jumped is set, along with whether it is a stomp.
    /// </summary>
    public void Jump()
    {
        if (this.jumped)
            return;
        this.agentHitboxScript.MustRefresh();
        this.objectMult.Jump(this.stomping);
        // A stomp hides the gun.
        if (this.stomping)
            this.gun.HideGun();
        this.statusEffects.ExitBox(false);
        this.SetBitingAgent((Agent)null);
        this.movement.StopChargingForward();
        this.jumped = true;
        this.agentHitboxScript.ExitWater();
    }

    /// <summary>
    /// Kills the player, or every player, on request. In multiplayer only the server acts.
    /// </summary>
    public void Suicide()
    {
        Debug.Log((object) ("Suicide " + this.gc.playerAgent.dead.ToString() + " - " + this.gc.playerAgent.finishedLevelImmediate.ToString() + " - " + this.gc.playerAgent.suicided.ToString()));
        if (this.gc.multiplayerMode)
        {
            if (!this.gc.serverPlayer)
                return;
            // A player can suicide when it is alive and not teleporting, or has finished the level
            // immediately, and has not suicided already. && binds tighter than ||, so the first
            // two conditions group together.
            if ((!this.gc.playerAgent.dead && !this.gc.playerAgent.teleporting || this.gc.playerAgent.finishedLevelImmediate) && !this.gc.playerAgent.suicided)
            {
                this.gc.playerAgent.objectMult.SendChatAnnouncement("Suicided", "", "");
                // Each other player gets the RPC and has its finish and fake-death flags reset, so
                // it dies normally. The host then dies through SuicideMult.
                for (int index = 0; index < this.gc.playerAgentList.Count; ++index)
                {
                    if (this.gc.playerAgentList[index] != this.gc.playerAgent)
                    {
                        this.gc.playerAgentList[index].objectMult.CallRpcSuicide(this.gc.menuGUI.demoOver);
                        this.gc.playerAgentList[index].finishedLevel = false;
                        this.gc.playerAgentList[index].finishedLevelImmediate = false;
                        this.gc.playerAgentList[index].finishedLevelImmediateMult = false;
                        this.gc.playerAgentList[index].fakeDead = false;
                        this.gc.playerAgentList[index].suicided = true;
                    }
                }
                this.SuicideMult();
            }
            else
            {
                // If the host is mid-teleport and not already waiting, the suicide is retried by
                // SuicideWhenPossible. In other cases the request is dropped.
                if (this.gc.playerAgent.suiciding || !this.gc.playerAgent.teleporting)
                    return;
                this.gc.playerAgent.StartCoroutine(this.gc.playerAgent.SuicideWhenPossible());
            }
        }
        else
        {
            // Single-machine path: the main player loses invincibility, gets a death cause unless
            // it is a ghost, and takes 200 damage. A screen shake and a noise follow.
            if ((!this.gc.playerAgent.dead && !this.gc.playerAgent.teleporting || this.gc.playerAgent.finishedLevelImmediate) && !this.gc.playerAgent.suicided)
            {
                this.gc.playerAgent.finishedLevel = false;
                this.gc.playerAgent.finishedLevelImmediate = false;
                this.gc.playerAgent.fakeDead = false;
                this.gc.finishedLevel = false;
                this.gc.playerAgent.suicided = true;
                this.gc.playerAgent.statusEffects.RemoveStatusEffect("Invincible", false);
                if (!this.gc.playerAgent.ghost)
                {
                    // A suicide after the giant bombs have exploded is recorded as a giant-bomb
                    // death.
                    if (this.gc.levelFeelingsScript.giantBombsExploded)
                    {
                        this.gc.playerAgent.deathMethod = "GiantBomb";
                        this.gc.playerAgent.deathKiller = "Self";
                    }
                    else
                    {
                        this.gc.playerAgent.deathMethod = "Suicide";
                        this.gc.playerAgent.deathKiller = "Self";
                    }
                }
                this.gc.playerAgent.statusEffects.ChangeHealth(-200f);
                this.gc.ScreenShake(0.5f, 40f, (Vector2) this.gc.playerAgent.tr.position, null);
                this.gc.spawnerMain.SpawnNoise(this.tr.position, 3f, (PlayfieldObject) null, (string) null, this);
            }
            else if (!this.gc.playerAgent.suiciding)
                this.gc.playerAgent.StartCoroutine(this.gc.playerAgent.SuicideWhenPossible());
            // With local coop or four players, the loop below repeats the same checks for every
            // player in the list.
            if (!this.gc.coopMode && !this.gc.fourPlayerMode)
                return;
            for (int index = 0; index < this.gc.playerAgentList.Count; ++index)
            {
                Agent player = this.gc.playerAgentList[index];
                Debug.Log((object) ("Suicide Coop: " + (object) player + " - " + player.dead.ToString() + " - " + player.finishedLevelImmediate.ToString() + " - " + player.suicided.ToString() + " - " + player.isPlayer.ToString()));
                // Any eligible player has its flags reset, but only players numbered above 1 take
                // the invincibility removal, death cause, damage and effects. Players above 1 who
                // are not eligible wait through SuicideWhenPossible.
                if ((!player.dead && !player.teleporting || player.finishedLevelImmediate) && !player.suicided)
                {
                    player.finishedLevel = false;
                    player.finishedLevelImmediate = false;
                    player.fakeDead = false;
                    this.gc.finishedLevel = false;
                    player.suicided = true;
                    if (player.isPlayer > 1)
                    {
                        player.statusEffects.RemoveStatusEffect("Invincible", false);
                        if (!player.ghost)
                        {
                            if (this.gc.levelFeelingsScript.giantBombsExploded)
                            {
                                player.deathMethod = "GiantBomb";
                                player.deathKiller = "Self";
                            }
                            else
                            {
                                player.deathMethod = "Suicide";
                                player.deathKiller = "Self";
                            }
                        }
                        player.statusEffects.ChangeHealth(-200f);
                        this.gc.ScreenShake(0.5f, 40f, (Vector2) player.tr.position, null);
                        this.gc.spawnerMain.SpawnNoise(player.tr.position, 3f, (PlayfieldObject) null, (string) null, player);
                    }
                }
                else if (!player.suiciding && player.isPlayer > 1)
                    player.StartCoroutine(player.SuicideWhenPossible());
            }
        }
    }

    /// <summary>
    /// Runs the suicide on this machine's player, for the host and for clients receiving the RPC. A
    /// player who has already suicided waits through SuicideWhenPossible instead, unless a wait is
    /// already running.
    /// </summary>
    public void SuicideMult()
    {
        Debug.Log((object) ("SuicideMult " + this.gc.playerAgent.suicided.ToString() + " - " + this.gc.playerAgent.suiciding.ToString()));
        if (!this.gc.playerAgent.suicided)
        {
            this.gc.playerAgent.finishedLevel = false;
            this.gc.playerAgent.finishedLevelImmediate = false;
            this.gc.playerAgent.finishedLevelImmediateMult = false;
            this.gc.playerAgent.fakeDead = false;
            this.gc.finishedLevel = false;
            this.gc.playerAgent.suicided = true;
            this.gc.playerAgent.statusEffects.RemoveStatusEffect("Invincible", false);
            // resurrect is cleared here so the player stays dead.
            this.gc.playerAgent.resurrect = false;
            if (!this.gc.playerAgent.ghost)
            {
                if (this.gc.levelFeelingsScript.giantBombsExploded)
                {
                    this.gc.playerAgent.deathMethod = "GiantBomb";
                    this.gc.playerAgent.deathKiller = "Self";
                }
                else
                {
                    this.gc.playerAgent.deathMethod = "Suicide";
                    this.gc.playerAgent.deathKiller = "Self";
                }
            }
            this.gc.playerAgent.statusEffects.ChangeHealth(-200f);
            this.gc.ScreenShake(0.5f, 40f, (Vector2) this.gc.playerAgent.tr.position, null);
            this.gc.spawnerMain.SpawnNoise(this.tr.position, 3f, (PlayfieldObject) null, (string) null, this);
            // On the server, objectMult.AllDead(true) is called.
            if (this.gc.serverPlayer)
                this.objectMult.AllDead(true);
            // The fail-safe shows the death notification if the game has not ended on its own.
            this.StartCoroutine(this.QuestNotificationFailSafe());
        }
        else
        {
            if (this.gc.playerAgent.suiciding)
                return;
            this.gc.playerAgent.StartCoroutine(this.gc.playerAgent.SuicideWhenPossible());
        }
    }

    /// <summary>
    /// After 3 seconds, the death notification is shown only if the game is still not over.
    /// </summary>
    private IEnumerator QuestNotificationFailSafe()
    {
        yield return new WaitForSeconds(3f);
        if (!this.mainGUI.questNotification.gameIsOver)
            this.StartCoroutine(this.gc.mainGUI.questNotification.Dead());
    }

    private IEnumerator SuicideWhenPossible()
    {
        // suiciding is set first so that Suicide and SuicideMult do not start a second waiting
        // coroutine.
        this.suiciding = true;
        // Waits for this agent to stop being dead, a ghost or teleporting, and gives up if the game
        // ended meanwhile. Suicide() then re-checks all its own conditions.
        while (this.dead || this.ghost || this.teleporting)
            yield return (object) null;
        if (this.gc.mainGUI.questNotification.gameIsOver)
            yield break;
        this.Suicide();
    }

    /// <summary>
    /// Turning the brain on registers the agent in the active-brain lists, the fixed-update list
    /// and the last-seen list. The call does nothing when the brain is already active or the
    /// GameObject is gone. Turning it off reverses this only for an active brain.
    /// </summary>
    public void SetBrainActive(bool isActive)
    {
        if (isActive)
        {
            if (this.brain.active || !(bool)(UnityEngine.Object) this.go)
                return;
            this.brain.active = true;
            this.gc.activeBrainAgentListIDs.Add(this.agentID);
            this.gc.activeBrainAgentList.Add(this);
            // The fixed-update list is checked first because a dead agent can stay in it after its
            // brain is turned off.
            if (!this.gc.agentFixedUpdateList.Contains(this))
                this.gc.agentFixedUpdateList.Add(this);
            this.gc.lastSawAgentList.Add(this);
        }
        else
        {
            if (!this.brain.active)
                return;
            this.brain.active = false;
            this.gc.activeBrainAgentListIDs.Remove(this.agentID);
            this.gc.activeBrainAgentList.Remove(this);
            // A recently dead agent, one that is not yet deadFiveSeconds and not a war-zone agent,
            // stays in the fixed-update list after its brain goes off.
            if (!this.dead || this.deadFiveSeconds || this.warZoneAgent)
                this.gc.agentFixedUpdateList.Remove(this);
            // The agent leaves the last-seen list only if it is alive, teleporting or fell in a
            // hole, and is not frozen.
            if ((!this.dead || this.teleporting || this.FellInHole()) && !this.frozen)
                this.gc.lastSawAgentList.Remove(this);
            // Line-of-sight flags are cleared on every relationship so an inactive agent keeps no
            // stale sight.
            foreach (Relationship rel in this.relationships.RelList)
            {
                rel.hasLOS = false;
                rel.hasLOS360 = false;
            }
        }
    }

    public void TattleOnAgent(Agent myAgent)
    {
        this.StartCoroutine(this.TattleOnAgent2(myAgent));
    }

    /// <summary>
    /// myAgent stays on the tattled list for 30 seconds and then for as long as a lockdown lasts. A
    /// lockdown extends the entry but never shortens it.
    /// </summary>
    private IEnumerator TattleOnAgent2(Agent myAgent)
    {
        this.tattledOnAgents.Add(myAgent);
        yield return new WaitForSeconds(30f);
        while (this.gc.lockdown)
            yield return (object) null;
        this.tattledOnAgents.Remove(myAgent);
    }

    /// <summary>
    /// An opponentID of -1 means no opponent. Setting an opponent marks both sides as recently in
    /// combat.
    /// </summary>
    public void SetOpponent(Agent myOpponent)
    {
        if ((UnityEngine.Object) myOpponent == (UnityEngine.Object) null)
        {
            this.hasOpponent = false;
            this.opponentID = -1;
        }
        else
        {
            this.hasOpponent = true;
            this.SetInCombatRecently();
            myOpponent.SetInCombatRecently();
            this.opponentID = myOpponent.agentID;
        }
        this.opponent = myOpponent;
    }

    public void SetPreviousOpponent(Agent myPreviousOpponent)
    {
        if ((UnityEngine.Object) myPreviousOpponent == (UnityEngine.Object) null)
            this.hasPreviousOpponent = false;
        else
            this.hasPreviousOpponent = true;
        this.previousOpponent = myPreviousOpponent;
    }

    /// <summary>
    /// An employer that CanJoinParty rejects is ignored, and any current employer stays. Clearing
    /// the employer also resets oma.cantDoMoreTasks.
    /// </summary>
    public void SetEmployer(Agent myEmployer)
    {
        if ((UnityEngine.Object) myEmployer == (UnityEngine.Object) null)
        {
            this.hasEmployer = false;
            this.employer = (Agent) null;
            this.oma.cantDoMoreTasks = false;
        }
        else
        {
            if (!this.relationships.CanJoinParty(myEmployer))
                return;
            this.hasEmployer = true;
            this.employer = myEmployer;
        }
    }

    public void SetEmployerNullLate()
    {
        this.StartCoroutine(this.SetEmployerNullLate2());
    }

    /// <summary>
    /// Waits one frame before clearing the employer.
    /// </summary>
    private IEnumerator SetEmployerNullLate2()
    {
        yield return (object) null;
        this.SetEmployer((Agent) null);
    }

    public void SetPreviousEmployer(Agent myPreviousEmployer)
    {
        if ((Object) myPreviousEmployer == (Object) null)
            this.hasPreviousEmployer = false;
        else
            this.hasPreviousEmployer = true;
        this.previousEmployer = myPreviousEmployer;
    }

    public void SetFormerEmployer(Agent myFormerEmployer)
    {
        if ((Object) myFormerEmployer == (Object) null)
            this.hasFormerEmployer = false;
        else
            this.hasFormerEmployer = true;
        this.formerEmployer = myFormerEmployer;
    }

    /// <summary>
    /// A null value is replaced by gc.dummyAgent, so justHitByAgent is never left null. Both null
    /// and the dummy leave hasJustHitByAgent false.
    /// </summary>
    public void SetJustHitByAgent(Agent myJustHitByAgent)
    {
        if ((Object) myJustHitByAgent == (Object) null)
        {
            this.hasJustHitByAgent = false;
            myJustHitByAgent = this.gc.dummyAgent;
        }
        else if ((Object) myJustHitByAgent == (Object) this.gc.dummyAgent)
            this.hasJustHitByAgent = false;
        else
            this.hasJustHitByAgent = true;
        this.justHitByAgent = myJustHitByAgent;
    }

    public void SetArrestingAgent(Agent myArrestingAgent)
    {
        if ((Object) myArrestingAgent == (Object) null)
            this.hasArrestingAgent = false;
        else
            this.hasArrestingAgent = true;
        this.arrestingAgent = myArrestingAgent;
    }

    public void SetBitingAgent(Agent myBitingAgent)
    {
        if ((Object) myBitingAgent == (Object) null)
            this.hasBitingAgent = false;
        else
            this.hasBitingAgent = true;
        this.bitingAgent = myBitingAgent;
    }

    /// <summary>
    /// The melee container animation is enabled only while someone is arresting this agent.
    /// </summary>
    public void SetGettingArrestedByAgent(Agent myGettingArrestedByAgent)
    {
        if ((Object) myGettingArrestedByAgent == (Object) null)
        {
            this.hasGettingArrestedByAgent = false;
            this.melee.meleeContainerAnim.enabled = false;
        }
        else
        {
            this.hasGettingArrestedByAgent = true;
            this.melee.meleeContainerAnim.enabled = true;
        }
        this.gettingArrestedByAgent = myGettingArrestedByAgent;
    }

    /// <summary>
    /// The agent is stored on objectMult rather than on this class; only the has-flag is kept here.
    /// </summary>
    public void SetGettingBitByAgent(Agent myGettingBitByAgent)
    {
        if ((Object) myGettingBitByAgent == (Object) null)
            this.hasGettingBitByAgent = false;
        else
            this.hasGettingBitByAgent = true;
        this.objectMult.gettingBitByAgent = myGettingBitByAgent;
    }

    public void SetStealingFromAgent(Agent myStealingFromAgent)
    {
        if ((Object) myStealingFromAgent == (Object) null)
            this.hasStealingFromAgent = false;
        else
            this.hasStealingFromAgent = true;
        this.stealingFromAgent = myStealingFromAgent;
    }

    public void SetBitingTarget(Agent myBitingTarget)
    {
        if ((Object) myBitingTarget == (Object) null)
            this.hasBitingTarget = false;
        else
            this.hasBitingTarget = true;
        this.bitingTarget = myBitingTarget;
    }

    public void SetCannibalizingTarget(Agent myCannibalizingTarget)
    {
        if ((Object) myCannibalizingTarget == (Object) null)
            this.hasCannibalizingTarget = false;
        else
            this.hasCannibalizingTarget = true;
        this.cannibalizingTarget = myCannibalizingTarget;
    }

    public void SetGoGettingTarget(Item myGoGettingTarget)
    {
        if ((Object) myGoGettingTarget == (Object) null)
            this.hasGoGettingTarget = false;
        else
            this.hasGoGettingTarget = true;
        this.goGettingTarget = myGoGettingTarget;
    }

    /// <summary>
    /// followingNum holds the followed agent's ID, or 0 when nothing is followed.
    /// </summary>
    public void SetFollowing(Agent myFollowing)
    {
        if ((UnityEngine.Object) myFollowing == (UnityEngine.Object) null)
        {
            this.hasFollowing = false;
            this.followingNum = 0;
        }
        else
        {
            this.hasFollowing = true;
            this.followingNum = myFollowing.agentID;
        }
        this.following = myFollowing;
    }

    /// <summary>
    /// The timer starts only when runTime is non-zero, running is being turned on and it was off.
    /// Repeated calls therefore do not extend a run. For example, SetTempRun(true, 2) and then
    /// SetTempRun(true, 5) one second later still ends the run at 2 seconds.
    /// </summary>
    public void SetTempRun(bool isOn, float runTime)
    {
        if ((double) runTime != 0.0 && !this.tempRun & isOn)
            this.StartCoroutine(this.SetTempRun2(runTime));
        this.tempRun = isOn;
    }

    /// <summary>
    /// tempRun is cleared when the time runs out, even if it was already turned off and on again in
    /// between.
    /// </summary>
    private IEnumerator SetTempRun2(float runTime)
    {
        yield return new WaitForSeconds(runTime);
        this.tempRun = false;
    }
}
