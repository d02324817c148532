/*
 * Runs what happens around an agent's death on its StatusEffects component: marking witnesses as
 * assassin targets, the delayed slave-helmet or body explosions, releasing employees, slaves and
 * fight challenges, and the three gib styles that hide the body and scatter giblets. Most effects
 * are split by host role: the server player starts the explosion coroutines and frees slaves,
 * while the gib methods use a guard that lets server and clients each gib a body only once.
 * slaveHelmetGonnaBlow is shared state: UnequipSlaveHelmetLate sets it, and a gib that runs while
 * it is set detonates the helmet instead of gibbing. The ghost half turns a dead player into a
 * ghost through a single tracked, retrying coroutine, brings a ghost back with new health, and
 * delays resurrection.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class StatusEffects : MonoBehaviour {
    /// <summary>
    /// Coroutine lasting 150 passes 0.1 s apart, about 15 s, that turns agents who could blame
    /// myHitter for this agent's death into assassin quest targets. Gangs are snapshotted into
    /// formerGang first, so later gang changes during the 15 s do not change who counts as a gang
    /// mate.
    /// </summary>
    public IEnumerator CheckAssassinTargets(Agent myHitter) {
        List<Agent> allAgentsList = this.gc.activeBrainAgentList;
        this.agent.formerGang = this.agent.gang;
        for (int i = 0; i < allAgentsList.Count; i++) {
            allAgentsList[i].formerGang = allAgentsList[i].gang;
        }
        // Pass counter. During the first 10 passes (about 1 s) every agent is tested against the
        // full witness condition; after that only gang mates of the victim already hostile to the
        // hitter are tested.
        int num = 0;
        while (num < 150) {
            for (int j = 0; j < allAgentsList.Count; j++) {
                Agent tempAgent = allAgentsList[j];
                // Agents already marked set isBigQuestObject below, so each agent is marked at
                // most once across all 150 passes.
                if (tempAgent != myHitter && !tempAgent.dead && !tempAgent.isBigQuestObject) {
                    Relationship tempRel = tempAgent.relationships.GetRelationship(myHitter);
                    // A formerGang of 0 never counts as shared, so gangless victims give no
                    // gang-based targets.
                    if (num < 10 || (tempAgent.formerGang == this.agent.formerGang && this.agent.formerGang != 0 && tempRel.relTypeCode == relStatus.Hostile)) {
                        // Because && binds tighter than ||, this is two alternatives. Either the
                        // agent sees the hitter (or shares the victim's gang) within LOSRange /
                        // hardToSeeFromDistance, is not aligned or loyal to the hitter, and
                        // neither side is hidden, nonhuman, a player or similar; or it is a
                        // hostile gang mate, which needs no sight or range. Example: LOSRange 10
                        // and hardToSeeFromDistance 2 give a reach of 5. A tranquilized victim
                        // rules out both alternatives.
                        if (((tempAgent.movement.HasLOSObject360(myHitter) || (tempAgent.formerGang == this.agent.formerGang && this.agent.formerGang != 0))) && Vector2.Distance(tempAgent.curPosition, myHitter.curPosition) <= tempAgent.LOSRange / myHitter.hardToSeeFromDistance && tempRel.relTypeCode != relStatus.Aligned && tempRel.relTypeCode != relStatus.Loyal && !myHitter.invisible && !myHitter.disappeared && !myHitter.teleporting && tempAgent.isPlayer == 0 && !tempAgent.isBigQuestObject && !tempAgent.ghost && !tempAgent.objectAgent && !tempAgent.zombified && !tempAgent.inhuman && !tempAgent.oma.hidden && !tempAgent.oma.bodyGuarded && !tempAgent.dead && this.agent.deathMethod != "Tranquilized" && !tempAgent.mechEmpty || tempAgent.formerGang == this.agent.formerGang && this.agent.formerGang != 0 && tempRel.relTypeCode == relStatus.Hostile && !tempAgent.dead && this.agent.deathMethod != "Tranquilized") {
                            if (!tempAgent.QuestInvolvementFull()) {
                                // Gang mates that reached this point through sight but were not
                                // yet hostile are made hateful toward the hitter, so they act
                                // against the hitter like the others.
                                if (tempAgent.formerGang == this.agent.formerGang && this.agent.formerGang != 0 && tempRel.relTypeCode != relStatus.Hostile) {
                                    tempAgent.relationships.SetRel(myHitter, "Hateful");
                                    tempAgent.relationships.AddRelHate(myHitter, 5);
                                }
                                tempAgent.oma.assassinTargetExtra = true;
                                if (!this.gc.quests.bigQuestObjectList.Contains(tempAgent)) {
                                    this.gc.quests.bigQuestObjectList.Add(tempAgent);
                                }
                                tempAgent.isBigQuestObject = true;
                                tempAgent.bigQuestType = "Assassin";
                                // The marker is only shown when some local player is actually on
                                // the Assassin big quest; the target is registered either way.
                                bool flag = false;
                                for (int k = 0; k < this.gc.playerAgentList.Count; k++) {
                                    if (this.gc.playerAgentList[k].bigQuest == "Assassin" && this.gc.playerAgentList[k].localPlayer) {
                                        flag = true;
                                        break;
                                    }
                                }
                                if (flag) {
                                    tempAgent.showBigQuestMarker = true;
                                    tempAgent.bigQuestMarkerAlwaysSeen = true;
                                    tempAgent.SpawnNewMapMarker();
                                }
                                tempAgent.bigQuestObjectCountTotalTemp++;
                                // In multiplayer the marker is also created for remote clients
                                // through the agent's network ID.
                                if (this.gc.multiplayerMode) {
                                    this.gc.playerAgent.objectMult.CallRpcCreateBigQuestMarker(tempAgent.objectNetID, "Assassin", false);
                                }
                            }
                        }
                    }
                }
            }
            yield return new WaitForSeconds(0.1f);
            num++;
        }
    }

    /// <summary>
    /// Chooses what the corpse does after death. A slave helmet gets a delayed blow through
    /// UnequipSlaveHelmetLate; cop bots and killer robots explode through ExplodeBody. Otherwise
    /// the head armor is removed and, under the ExplodingBodies challenge, the body explodes as
    /// well. Only the server player starts these coroutines, while every host sets the flashing
    /// warning.
    /// </summary>
    public void ExplodeAfterDeathChecks() {
        // Set when a slave helmet is worn, so that agent keeps its helmet on and skips the
        // ExplodingBodies branch; the helmet is dealt with by the delayed blow.
        bool unequippingSlaveDevice = false;
        if (this.agent.inventory.equippedArmorHead != null && this.agent.inventory.equippedArmorHead.invItemName == "SlaveHelmet") {
            // Players and disappeared bodies do not flash; the flash marks an NPC corpse about to
            // blow.
            if (this.agent.isPlayer == 0 && !this.agent.disappeared) {
                this.agent.objectSprite.flashingRepeatedly = true;
            }
            if (this.gc.serverPlayer) {
                this.StartCoroutine(this.UnequipSlaveHelmetLate());
            }
            unequippingSlaveDevice = true;
        }
        // This is checked independently of the helmet, so a helmeted cop bot gets both the helmet
        // blow and the body explosion.
        if (this.agent.copBot || this.agent.killerRobot) {
            if (!this.agent.disappeared) {
                this.agent.objectSprite.flashingRepeatedly = true;
            }
            if (this.gc.serverPlayer) {
                this.StartCoroutine(this.ExplodeBody());
            }
        }
        if (!unequippingSlaveDevice && !this.agent.copBot && !this.agent.killerRobot) {
            // Only the server or the owning client removes the head armor, so a remote client does
            // not unequip it a second time.
            if (this.gc.serverPlayer || this.agent.localPlayer) {
                this.agent.inventory.UnequipArmorHead(false);
            }
            if (this.gc.challenges.Contains("ExplodingBodies")) {
                if (!this.agent.disappeared) {
                    this.agent.objectSprite.flashingRepeatedly = true;
                }
                if (this.gc.serverPlayer) {
                    this.StartCoroutine(this.ExplodeBody());
                }
            }
        }
    }

    /// <summary>
    /// Clears ties that other agents hold to this dying agent. Each agent it employed, bodyguards
    /// excepted, is let go, and in multi-player modes rescue-quest followers are handed to a living
    /// player. Any agent that challenged it to a fight drops the challenge and becomes neutral.
    /// </summary>
    public void StopInteractionsDead() {
        for (int i = 0; i < this.gc.agentList.Count; i++) {
            if (!this.gc.agentList[i].oma.bodyGuarded && this.gc.agentList[i].employer == this.agent) {
                UnityEngine.Debug.Log(("Employed: " + this.gc.agentList[i]));
                this.agent.agentInteractions.LetGo(this.gc.agentList[i], this.agent);
                // Only rescue-quest followers in coop, four-player or online play are reassigned;
                // in single player they are simply let go.
                if ((this.gc.coopMode || this.gc.fourPlayerMode || this.gc.multiplayerMode) && this.gc.agentList[i].rescueForQuest != null) {
                    UnityEngine.Debug.Log(("Rescue: " + this.gc.agentList[i]));
                    Agent player = null;
                    Agent aliveAgent = null;
                    bool alreadyFoundLivingPlayer = false;
                    // Picks the first other player in list order that is not a ghost, not
                    // fake-dead and not dead without a pending resurrection;
                    // alreadyFoundLivingPlayer stops later players from replacing it.
                    for (int j = 0; j < this.gc.playerAgentList.Count; j++) {
                        player = this.gc.playerAgentList[j];
                        if (player == this.agent) {
                            continue;
                        }
                        if (player.dead && !player.resurrect) {
                            continue;
                        }
                        if (player.ghost || player.fakeDead || alreadyFoundLivingPlayer) {
                            continue;
                        }
                        alreadyFoundLivingPlayer = true;
                        aliveAgent = player;
                    }
                    // A pick that is dead but due to resurrect passed the loop, yet fails this
                    // check, so in that case the follower is not reassigned to anyone.
                    if (aliveAgent != null && !aliveAgent.ghost && (!aliveAgent.dead || aliveAgent.fakeDead)) {
                        this.gc.agentList[i].relationships.JoinParty(aliveAgent);
                        this.gc.agentList[i].job = "Follow";
                        this.gc.agentList[i].jobCode = jobType.Follow;
                        this.gc.agentList[i].SetEmployer(aliveAgent);
                        // Follower state is set in this order: party, job, employer, traversable
                        // setting and finally the agent to follow.
                        this.gc.agentList[i].SetTraversable("");
                        this.gc.agentList[i].SetFollowing(aliveAgent);
                    }
                }
            }
            // Resets both the challenge flag and its stored agent and ID, and sets hate to 0, so
            // the challenger stops pursuing the dead agent.
            if (this.gc.agentList[i].challengedToFightAgent == this.agent) {
                this.gc.agentList[i].challengedToFight = 0;
                this.gc.agentList[i].challengedToFightAgentID = 0;
                this.gc.agentList[i].challengedToFightAgent = null;
                this.gc.agentList[i].SetFollowing(null);
                this.gc.agentList[i].relationships.SetRelHate(this.agent, 0);
                this.gc.agentList[i].relationships.SetRel(this.agent, "Neutral");
            }
        }
    }

    /// <summary>
    /// Server-only release of the slaves this agent owned. A slave with other owners just loses
    /// this owner, and the change is synced. A sole-owned slave is freed, loses its slave helmets,
    /// may turn loyal to whoever killed its former owner, and hates the dead owner. num counts the
    /// freed slaves for the skill reward at the end.
    /// </summary>
    public void FreeSlavesOnDeath() {
        if (!this.gc.serverPlayer) {
            return;
        }
        int num = 0;
        for (int i = 0; i < this.gc.agentList.Count; i++) {
            Agent tempAgent = this.gc.agentList[i];
            // Dead slaves are skipped and are not counted.
            if (!tempAgent.slaveOwners.Contains(this.agent) || tempAgent.dead) {
                continue;
            }
            if (tempAgent.slaveOwners.Count > 1) {
                tempAgent.slaveOwners.Remove(this.agent);
                this.agent.slavesOwned.Remove(tempAgent);
                // Pushes the reduced owner list to clients; the slave stays enslaved to its
                // remaining owners.
                this.gc.playerAgent.objectMult.ChangeSlaveOwners(tempAgent);
                continue;
            }
            tempAgent.agentInteractions.FreeSlave(tempAgent);
            // Every item named SlaveHelmet in the freed slave's inventory is destroyed, whether
            // equipped or not.
            for (int j = 0; j < tempAgent.inventory.InvItemList.Count; j++) {
                InvItem tempInvItem = tempAgent.inventory.InvItemList[j];
                if (tempInvItem.invItemName == "SlaveHelmet") {
                    tempAgent.inventory.DestroyItem(tempInvItem);
                }
            }
            Agent loyalToAgent = null;
            if (tempAgent.formerSlaveOwners.Count > 0) {
                // Loyalty is based on the most recent entry in formerSlaveOwners. It only applies
                // when that owner is an NPC whose last hitter was a player, that is, a player
                // killed or last hit the master.
                loyalToAgent = tempAgent.formerSlaveOwners[tempAgent.formerSlaveOwners.Count - 1];
                if (loyalToAgent.isPlayer == 0 && loyalToAgent.lastHitByAgent != null && loyalToAgent.lastHitByAgent.isPlayer != 0) {
                    // Aligned is kept as it is, so this never lowers an existing Aligned relation
                    // to Loyal; the same guard appears on each SetRel below.
                    if (tempAgent.relationships.GetRelCode(loyalToAgent.lastHitByAgent) != relStatus.Aligned) {
                        tempAgent.relationships.SetRel(loyalToAgent.lastHitByAgent, "Loyal");
                    }
                    for (int k = 0; k < this.gc.agentList.Count; k++) {
                        if (this.gc.agentList[k].hasEmployer) {
                            // Agents employed by that player, other than the dead owner, become
                            // loyal to the freed slave, and the slave becomes loyal to them.
                            if (this.gc.agentList[k].employer == loyalToAgent.lastHitByAgent && this.gc.agentList[k] != this.agent) {
                                if (tempAgent.relationships.GetRelCode(this.gc.agentList[k]) != relStatus.Aligned) {
                                    tempAgent.relationships.SetRel(this.gc.agentList[k], "Loyal");
                                }
                                if (this.gc.agentList[k].relationships.GetRelCode(tempAgent) != relStatus.Aligned) {
                                    this.gc.agentList[k].relationships.SetRel(tempAgent, "Loyal");
                                }
                            }
                            // Any agent with an employer stops here, so hired agents never reach
                            // the nearby-player check below.
                            continue;
                        }
                        // Other players within 13.44 units of the freed slave also gain its
                        // loyalty, even if they did not hit the master.
                        if (this.gc.agentList[k].isPlayer != 0 && this.gc.agentList[k] != loyalToAgent.lastHitByAgent && tempAgent.relationships.GetRelCode(this.gc.agentList[k]) != relStatus.Aligned && Vector2.Distance(tempAgent.tr.position, this.gc.agentList[k].tr.position) < 13.44f) {
                            tempAgent.relationships.SetRel(this.gc.agentList[k], "Loyal");
                        }
                    }
                }
            }
            // A possessing owner is not hated.
            if (!this.agent.possessing) {
                tempAgent.relationships.SetRel(this.agent, "Hateful");
                tempAgent.relationships.AddRelHate(this.agent, 5);
            }
            num++;
        }
        // The killer of an NPC owner earns FreedSlave points once per slave freed; for example,
        // three freed slaves give AddPoints("FreedSlave", 3).
        if (num > 0 && this.agent.isPlayer == 0 && this.agent.lastHitByAgent != null) {
            this.agent.lastHitByAgent.skillPoints.AddPoints("FreedSlave", num);
        }
    }

    /// <summary>
    /// Gibs the body with blood giblets, or with a particle burst when blood is off, and plays the
    /// death sounds. A slave helmet waiting to blow takes priority and is detonated instead.
    /// </summary>
    public void NormalGib() {
        if (this.slaveHelmetGonnaBlow) {
            this.SlaveHelmetBlow();
        } else if ((!this.gc.serverPlayer || this.agent.disappeared) && (this.gc.serverPlayer || (this.agent.gibbed || this.agent.fellInHole))) {
        } else {
            // gibbed is set before Disappear, so a second call on the client hits the guard above.
            this.agent.gibbed = true;
            this.Disappear();
            if (this.gc.bloodEnabled) {
                // Giblets only spawn where the body is not over a hole (unless it is under water),
                // and never for an underwater war-zone agent.
                if ((!this.agent.overHole || this.agent.underWater) && (!this.agent.warZoneAgent || !this.agent.underWater)) {
                    // One InvItem is reused for all five spawns, with its sprite swapped between
                    // calls. The first spawn uses whatever sprite SetupDetails gave it, and the
                    // rest use Giblet2 to Giblet5.
                    InvItem tempInvItem = new InvItem();
                    tempInvItem.invItemName = "Giblet";
                    tempInvItem.SetupDetails(false);
                    this.gc.spawnerMain.SpawnWreckage(this.agent.tr.position, tempInvItem, this.agent, null, false);
                    tempInvItem.LoadItemSprite("Giblet2");
                    this.gc.spawnerMain.SpawnWreckage(this.agent.tr.position, tempInvItem, this.agent, null, false);
                    tempInvItem.LoadItemSprite("Giblet3");
                    this.gc.spawnerMain.SpawnWreckage(this.agent.tr.position, tempInvItem, this.agent, null, false);
                    tempInvItem.LoadItemSprite("Giblet4");
                    this.gc.spawnerMain.SpawnWreckage(this.agent.tr.position, tempInvItem, this.agent, null, false);
                    tempInvItem.LoadItemSprite("Giblet5");
                    this.gc.spawnerMain.SpawnWreckage(this.agent.tr.position, tempInvItem, this.agent, null, false);
                    // The floor splat is left out under water.
                    if (!this.agent.underWater) {
                        this.gc.spawnerMain.SpawnFloorDecal(this.agent.tr.position, "BloodExplosion");
                    }
                }
                // With dontDoBloodExplosion set, the blood burst and gib sound are replaced by the
                // CannibalFinish sound.
                if (!this.dontDoBloodExplosion) {
                    this.gc.spawnerMain.SpawnParticleEffect("BloodExplosion", this.agent.tr.position, 0f);
                    this.gc.audioHandler.Play(this.agent, "AgentGib");
                } else {
                    this.gc.audioHandler.Play(this.agent, "CannibalFinish");
                }
            } else {
                this.gc.spawnerMain.SpawnParticleEffect("WallDestroyed", this.agent.tr.position, 0f);
                if (this.agent.agentName == "Robot") {
                    this.gc.audioHandler.Play(this.agent, "RobotDeath");
                } else {
                    this.gc.audioHandler.Play(this.agent, "AgentDie");
                }
            }
            // The player death sound is added unless playedPlayerDeath shows it already played;
            // IceGib and GhostGib do the same.
            if (this.agent.isPlayer != 0 && !this.playedPlayerDeath) {
                this.gc.audioHandler.Play(this.agent, "PlayerDeath");
            }
        }
    }

    /// <summary>
    /// Frozen version of NormalGib with the same helmet priority and skip guard. Five ice giblets
    /// alternate between GibletIce1 and GibletIce2, only when blood is on, while the smoke and
    /// IceBreak sound play either way.
    /// </summary>
    public void IceGib() {
        if (this.slaveHelmetGonnaBlow) {
            this.SlaveHelmetBlow();
        } else if ((!this.gc.serverPlayer || this.agent.disappeared) && (this.gc.serverPlayer || (this.agent.gibbed || this.agent.fellInHole))) {
        } else {
            this.agent.gibbed = true;
            this.Disappear();
            // The hole and water check wraps the blood check here, the reverse nesting of
            // NormalGib; the result is the same since both must hold.
            if ((!this.agent.overHole || this.agent.underWater) && (!this.agent.warZoneAgent || !this.agent.underWater)) {
                if (this.gc.bloodEnabled) {
                    InvItem tempInvItem = new InvItem();
                    tempInvItem.invItemName = "Giblet";
                    tempInvItem.SetupDetails(false);
                    tempInvItem.LoadItemSprite("GibletIce1");
                    this.gc.spawnerMain.SpawnWreckage(this.agent.tr.position, tempInvItem, this.agent, null, false);
                    tempInvItem.LoadItemSprite("GibletIce2");
                    this.gc.spawnerMain.SpawnWreckage(this.agent.tr.position, tempInvItem, this.agent, null, false);
                    tempInvItem.LoadItemSprite("GibletIce1");
                    this.gc.spawnerMain.SpawnWreckage(this.agent.tr.position, tempInvItem, this.agent, null, false);
                    tempInvItem.LoadItemSprite("GibletIce2");
                    this.gc.spawnerMain.SpawnWreckage(this.agent.tr.position, tempInvItem, this.agent, null, false);
                    tempInvItem.LoadItemSprite("GibletIce1");
                    this.gc.spawnerMain.SpawnWreckage(this.agent.tr.position, tempInvItem, this.agent, null, false);
                }
            }
            this.gc.spawnerMain.SpawnParticleEffect("ObjectDestroyedSmoke", this.agent.tr.position, 0f);
            this.gc.audioHandler.Play(this.agent, "IceBreak");
            if (this.agent.isPlayer != 0 && !this.playedPlayerDeath) {
                this.gc.audioHandler.Play(this.agent, "PlayerDeath");
            }
        }
    }

    /// <summary>
    /// Ghost version of the gib. It has no slave-helmet check and uses the same skip guard. It
    /// reads hole and water from the tiles under the body instead of the agent's flags, and always
    /// ends with the ghost blood burst, gib sound and a screen shake.
    /// </summary>
    public void GhostGib() {
        if ((!this.gc.serverPlayer || this.agent.disappeared) && (this.gc.serverPlayer || (this.agent.gibbed || this.agent.fellInHole))) {
        } else {
            this.agent.gibbed = true;
            this.Disappear();
            // IsOverlappingObject is cast to bool here; giblets are skipped over a hole tile or
            // for an underwater war-zone agent.
            if (this.gc.bloodEnabled && !(bool)this.gc.tileInfo.IsOverlappingObject(this.agent.tr.position, "Hole", "Any") && (!this.agent.warZoneAgent || !this.agent.underWater)) {
                InvItem tempInvItem = new InvItem();
                tempInvItem.invItemName = "Giblet";
                tempInvItem.SetupDetails(false);
                tempInvItem.LoadItemSprite("GibletGhost1");
                this.gc.spawnerMain.SpawnWreckage(this.agent.tr.position, tempInvItem, this.agent, null, false);
                tempInvItem.LoadItemSprite("GibletGhost2");
                this.gc.spawnerMain.SpawnWreckage(this.agent.tr.position, tempInvItem, this.agent, null, false);
                tempInvItem.LoadItemSprite("GibletGhost3");
                this.gc.spawnerMain.SpawnWreckage(this.agent.tr.position, tempInvItem, this.agent, null, false);
                tempInvItem.LoadItemSprite("GibletGhost4");
                this.gc.spawnerMain.SpawnWreckage(this.agent.tr.position, tempInvItem, this.agent, null, false);
                tempInvItem.LoadItemSprite("GibletGhost5");
                this.gc.spawnerMain.SpawnWreckage(this.agent.tr.position, tempInvItem, this.agent, null, false);
                if (!(bool)this.gc.tileInfo.IsOverlappingObject(this.agent.tr.position, "Water", "Any")) {
                    this.gc.spawnerMain.SpawnFloorDecal(this.agent.tr.position, "BloodExplosionGhost");
                }
            }
            this.gc.spawnerMain.SpawnParticleEffect("BloodExplosionGhost", this.agent.tr.position, 0f);
            this.gc.audioHandler.Play(this.agent, "AgentGib");
            if (this.agent.isPlayer != 0 && !this.playedPlayerDeath) {
                this.gc.audioHandler.Play(this.agent, "PlayerDeath");
            }
            this.gc.ScreenShake(0.25f, 250f, this.agent.tr.position, this.agent);
        }
    }

    /// <summary>
    /// After 0.1 s, resets the just-hit marker to gc.dummyAgent, used here as the empty value
    /// instead of null.
    /// </summary>
    public IEnumerator EndJustHitByAgent() {
        yield return new WaitForSeconds(0.1f);
        this.agent.SetJustHitByAgent(this.gc.dummyAgent);
        yield break;
    }

    /// <summary>
    /// Clears justDied after one frame and justDied2 after a further 0.1 s, giving two windows of
    /// different length for code that reacts to a fresh death.
    /// </summary>
    public IEnumerator JustDiedChange() {
        yield return null;
        this.agent.justDied = false;
        yield return new WaitForSeconds(0.1f);
        this.agent.justDied2 = false;
        yield break;
    }

    /// <summary>
    /// Waits 2 s after death, then asks for a ghost respawn with default options; RespawnAsGhost
    /// may still decline it.
    /// </summary>
    public IEnumerator WaitForGhostRespawn() {
        Debug.Log("WaitForGhostRespawn");
        yield return new WaitForSeconds(2f);
        this.RespawnAsGhost();
        yield break;
    }

    /// <summary>
    /// Ends the arcade run after a delay: 0.5 s after a suicide, 2 s otherwise.
    /// </summary>
    public IEnumerator WaitForArcadeContinue() {
        if (this.agent.suicided) {
            yield return new WaitForSeconds(0.5f);
        } else {
            yield return new WaitForSeconds(2f);
        }
        this.agent.mainGUI.arcadeGUIScript.EndGame();
        yield break;
    }

    /// <summary>
    /// Clears fakeDead one frame later, so code running this frame still sees it set.
    /// </summary>
    public IEnumerator EndLevelDeadWait() {
        yield return null;
        this.agent.fakeDead = false;
        yield break;
    }

    /// <summary>
    /// Sets slaveHelmetGonnaBlow at once, so a gib during the next 1.5 s detonates the helmet
    /// instead. That early blow clears the flag, so the later SlaveHelmetBlow call below does
    /// nothing. A body that fell into a hole never blows.
    /// </summary>
    private IEnumerator UnequipSlaveHelmetLate() {
        this.slaveHelmetGonnaBlow = true;
        yield return new WaitForSeconds(1.5f);
        if (!this.agent.FellInHole()) {
            this.SlaveHelmetBlow();
        }
        yield break;
    }

    /// <summary>
    /// After 1.5 s, spawns one normal explosion at the body, owned by its last hitter. The
    /// spawnedExplosion flag allows only one explosion per agent even if this coroutine is started
    /// more than once. noOwnCheck is set on the spawned explosion.
    /// </summary>
    private IEnumerator ExplodeBody() {
        yield return new WaitForSeconds(1.5f);
        if (!this.agent.spawnedExplosion) {
            this.agent.spawnedExplosion = true;
            if (!this.agent.FellInHole() && !this.agent.disappeared) {
                this.agent.brainUpdate.TurnOnCollision();
                this.gc.spawnerMain.SpawnExplosion(this.agent.lastHitByAgent, this.agent.tr.position, "Normal", false, -1, false, true).noOwnCheck = true;
                // Mechanical bodies are removed after exploding, and in multiplayer the removal is
                // also sent to other hosts.
                if (this.agent.copBot || this.agent.killerRobot || this.agent.electronic) {
                    this.Disappear();
                    if (this.gc.multiplayerMode) {
                        this.agent.objectMult.Disappear();
                    }
                }
            }
        }
        yield break;
    }

    /// <summary>
    /// Does anything only while the flag is set and clears it before unequipping, so each pending
    /// helmet goes off once. Collision is turned back on first so the dead body can be hit.
    /// </summary>
    private void SlaveHelmetBlow() {
        if (this.slaveHelmetGonnaBlow) {
            this.agent.brainUpdate.TurnOnCollision();
            this.slaveHelmetGonnaBlow = false;
            this.agent.inventory.UnequipArmorHead(false);
        }
    }

    /// <summary>
    /// Overload chain: without arguments neither mustRespawn nor startingLevel is set.
    /// </summary>
    public void RespawnAsGhost() {
        this.RespawnAsGhost(false);
    }

    public void RespawnAsGhost(bool mustRespawn) {
        this.RespawnAsGhost(mustRespawn, false);
    }

    /// <summary>
    /// respawnAsGhostCoroutine acts as a lock: while a respawn attempt is running, further requests
    /// are ignored rather than queued.
    /// </summary>
    public void RespawnAsGhost(bool mustRespawn, bool startingLevel) {
        if (this.respawnAsGhostCoroutine != null) {
            return;
        }
        this.respawnAsGhostCoroutine = (this.StartCoroutine(this.RespawnAsGhost2(mustRespawn, startingLevel)));
    }

    /// <summary>
    /// Forces a fresh attempt. Any running one is stopped, then one frame later a respawn starts
    /// with both mustRespawn and startingLevel set.
    /// </summary>
    public void RestartRespawnAsGhost() {
        UnityEngine.Debug.Log("RestartRespawnAsGhost " + this.agent);
        this.StopRespawnAsGhost();
        this.StartCoroutine(this.RestartRespawnAsGhost2());
    }

    private IEnumerator RestartRespawnAsGhost2() {
        yield return null;
        this.RespawnAsGhost(true, true);
        yield break;
    }

    /// <summary>
    /// Stops the tracked coroutine and clears the handle, which lets RespawnAsGhost start a new
    /// one.
    /// </summary>
    public void StopRespawnAsGhost() {
        if (this.respawnAsGhostCoroutine != null) {
            UnityEngine.Debug.Log("StopRespawnAsGhost " + this.agent);
            base.StopCoroutine(this.respawnAsGhostCoroutine);
            this.respawnAsGhostCoroutine = null;
        }
    }

    /// <summary>
    /// Turns the dead agent into a ghost when the game rules allow it. Each pass decides canRespawn
    /// (another player is still in play) and okayToRespawn (the mode allows another ghost), then
    /// either does the full ghost reset or waits 1 s. Only in multiplayer is it retried, up to 30
    /// passes, about 30 s. The handle is cleared at the end so later requests can run.
    /// </summary>
    private IEnumerator RespawnAsGhost2(bool mustRespawn, bool startingLevel) {
        int respawnTries = 0;
        bool didRespawn = false;
        do {
            // A player who is already a ghost is un-ghosted and frees gc.ghostPlayer first, so
            // that it does not block its own respawn in the coop check.
            if (this.agent.ghost && this.agent.isPlayer > 0) {
                this.agent.ghost = false;
                this.agent.objectSprite.agentColorDirty = true;
                this.gc.ghostPlayer = null;
            }
            bool canRespawn = false;
            for (int i = 0; i < this.gc.playerAgentList.Count; i++) {
                Agent tempAgent = this.gc.playerAgentList[i];
                if (this.gc.playerAgentList[i] != this.agent) {
                    UnityEngine.Debug.Log(string.Concat("Can Respawn Check: ", tempAgent + " - ", tempAgent.dead.ToString(), " - ", tempAgent.fakeDead.ToString(), " - ", tempAgent.KnockedOut().ToString(), " - ", tempAgent.resurrect.ToString(), " - ", tempAgent.finishedLevelImmediate.ToString(), " - ", this.gc.menuGUI.endedGame.ToString(), " - ", (tempAgent.dead && !tempAgent.fakeDead && !tempAgent.KnockedOut() && !tempAgent.resurrect).ToString()));
                    // Another player keeps the respawn possible unless truly dead; fake-dead,
                    // knocked-out or pending-resurrection players still count. A player who
                    // finished the level, or a game that has ended, does not count.
                    if (tempAgent.dead && !tempAgent.fakeDead && !tempAgent.KnockedOut() && !tempAgent.resurrect) {
                        continue;
                    }
                    if (tempAgent.finishedLevelImmediate || this.gc.menuGUI.endedGame) {
                        continue;
                    }
                    canRespawn = true;
                }
            }
            UnityEngine.Debug.Log("RESPAWN? " + respawnTries + " - " + this.agent + " - " + this.gc.ghostPlayer + " - " + canRespawn + " - " + this.agent.ghost + " - " + mustRespawn + " - " + this.agent.suicided);
            // mustRespawn forces canRespawn, but suicide overrides it afterwards; a suicided local
            // player can still respawn through the mustRespawn and localPlayer test below.
            if (mustRespawn) {
                canRespawn = true;
            }
            if (this.agent.suicided) {
                canRespawn = false;
            }
            bool okayToRespawn = false;
            // Coop allows a single ghost at a time through gc.ghostPlayer. Four-player and online
            // play need another player who is not a ghost. In any other mode okayToRespawn stays
            // false, so only the mustRespawn and localPlayer path can respawn. Example: in
            // two-player coop player 1 dies while player 2 lives, so ghostPlayer is null and the
            // respawn runs. If player 2 then dies, ghostPlayer is player 1, and player 2 cannot
            // become a ghost.
            if (this.gc.coopMode) {
                if (this.gc.ghostPlayer == null) {
                    okayToRespawn = true;
                }
            } else if (this.gc.fourPlayerMode || this.gc.multiplayerMode) {
                for (int j = 0; j < this.gc.playerAgentList.Count; j++) {
                    if (this.gc.playerAgentList[j] != this.agent && !this.gc.playerAgentList[j].ghost) {
                        okayToRespawn = true;
                    }
                }
            }
            if (startingLevel && this.gc.serverPlayer) {
                canRespawn = true;
                okayToRespawn = true;
            }
            // A remote player still flagged notReadyToEnterLevel is held back; the multiplayer
            // retry tries it again a second later.
            if (this.agent.oma.notReadyToEnterLevel && this.agent.isPlayer != 0 && !this.agent.localPlayer) {
                canRespawn = false;
            }
            UnityEngine.Debug.Log("RESPAWN2? " + respawnTries + " - " + this.agent + " - " + this.gc.ghostPlayer + " - " + canRespawn + " - " + this.agent.ghost + " - " + mustRespawn + " - " + this.agent.suicided + " - " + okayToRespawn + " - " + this.gc.mainGUI.questNotification.gameIsOver);
            // A game-over quest notification blocks every respawn, including forced ones.
            if ((okayToRespawn && canRespawn || mustRespawn && this.agent.localPlayer) && !this.gc.mainGUI.questNotification.gameIsOver) {
                // The multiplayer notice is sent before the local state is changed.
                if (this.gc.multiplayerMode) {
                    this.agent.objectMult.RespawnAsGhost();
                }
                didRespawn = true;
                // Clears every death, knockout, arrest, hole and burn flag so nothing from the old
                // body carries over to the ghost. Bullets and melee are set to pass through it.
                this.agent.dead = false;
                this.agent.fakeDead = false;
                this.agent.deadFiveSeconds = false;
                this.agent.bodyVanished = false;
                this.agent.bulletsCanPass = true;
                this.agent.meleeCanPass = true;
                this.agent.knockedOut = false;
                this.agent.knockedOutLocal = false;
                this.agent.arrested = false;
                this.agent.gibbed = false;
                this.agent.gun.enabled = true;
                this.agent.melee.enabled = true;
                this.agent.SetOverHole(false);
                this.agent.fellInHole = false;
                this.agent.fellInHoleLocal = false;
                this.agent.fellInHoleWhileDead = false;
                this.agent.agentHitboxScript.dontHitItems = true;
                this.agent.burnt = false;
                this.agent.ghost = true;
                this.agent.objectSprite.flashingRepeatedly = false;
                this.RemoveAllStatusEffects(false);
                this.AddStatusEffect("Ghost", false);
                this.agent.objectSprite.agentColorDirty = true;
                // The ghost keeps health 0; ReturnFromGhost later restores health starting from
                // zero.
                this.agent.health = 0f;
                this.agent.interactingAgent = null;
                this.agent.agentHitboxScript.ExitWater(false);
                if (!this.gc.challenges.Contains("RogueVision") || !this.agent.rogueVisionInvisible) {
                    this.agent.agentHitboxScript.shadowGO.SetActive(true);
                }
                this.agent.FindSpeed();
                if (this.agent.onIce) {
                    this.agent.movement.SetPhysics("Ice");
                } else {
                    this.agent.movement.SetPhysics("Normal");
                }
                this.agent.objectSprite.SetRenderer("Off");
                // In coop the shared camera moves to the other player; in four-player mode only if
                // arcadeGUIScript offers a player to hand it to.
                if (this.gc.coopMode) {
                    if (this.agent.isPlayer == 1) {
                        this.gc.cameraScript.playerAgent = this.gc.playerAgent2;
                    } else if (this.agent.isPlayer == 2) {
                        this.gc.cameraScript.playerAgent = this.gc.playerAgent;
                    }
                } else if (this.gc.fourPlayerMode) {
                    Agent otherPlayer = this.agent.mainGUI.arcadeGUIScript.CanGiveCamera();
                    if (otherPlayer != null) {
                        this.gc.cameraScript.playerAgent = otherPlayer;
                    }
                }
                if (this.gc.coopMode) {
                    this.gc.ghostPlayer = this.agent;
                }
                if (this.gc.multiplayerMode && this.agent.agentCamera != null) {
                    this.agent.agentCamera.fastLerpTime = 1f;
                }
                if (this.agent.fire != null) {
                    this.agent.fire.DestroyMe();
                }
                if (this.agent.lightReal != null) {
                    this.agent.lightReal.tr.localPosition = new Vector3(0f, 0f, 1f);
                }
                // Ghosts go on layer 17; ReturnFromGhost sets it back to 20.
                this.agent.go.layer = 17;
                this.agent.agentItemColliderTr.gameObject.SetActive(false);
                this.agent.GetComponent<Rigidbody2D>().isKinematic = false;
                this.agent.EnableColliderIfPossible();
                this.agent.EnableHitboxes(true);
                this.agent.agentItemColliderTr.GetComponent<BoxCollider2D>().enabled = true;
                if (!this.gc.consoleVersion) {
                    this.agent.EnableMouseboxes(true);
                }
                this.agent.disappeared = false;
                this.agent.agentSpriteTransform.gameObject.SetActive(true);
                this.agent.agentHitboxScript.shadowGO.SetActive(true);
                if ((this.gc.coopMode || this.gc.fourPlayerMode || this.gc.multiplayerMode) && this.agent.isPlayer > 0 && this.agent.playerIdentifier != null) {
                    this.agent.playerIdentifier.SetActive(true);
                }
                if (this.agent.lightReal != null) {
                    this.agent.lightReal.gameObject.SetActive(true);
                }
                // In four-player mode without split screen the ghost appears where it stands, with
                // a spawn effect and a 3 s player indicator. Otherwise it is teleported to another
                // player.
                if (this.gc.fourPlayerMode) {
                    if (this.gc.splitScreen) {
                        this.agent.TeleportToOtherPlayer();
                    } else {
                        this.gc.audioHandler.Play(this.agent, "Spawn");
                        this.gc.spawnerMain.SpawnParticleEffect("Spawn", this.agent.tr.position, 0f);
                        this.StartCoroutine(this.agent.DisplayPlayerIndicator(3f));
                    }
                } else {
                    this.agent.TeleportToOtherPlayer();
                }
                this.agent.agentHitboxScript.UpdateAnim();
                // Any hoisted object is moved to the ghost and destroyed, directly on the server
                // or by command from a client. The fist is then equipped with pickup sounds off.
                if (this.agent.hoistingObject != null) {
                    this.agent.hoistingObject.tr.position = this.agent.tr.position;
                    this.agent.hoistingObject.destroyingDisappear = true;
                    if (this.gc.serverPlayer) {
                        this.agent.hoistingObject.DestroyMe();
                    } else {
                        this.agent.objectMult.CallCmdDestroyHoistingObject(this.agent.hoistingObject.objectNetID, true);
                    }
                    this.agent.inventory.DontPlayPickupSounds(true);
                    this.agent.inventory.EquipWeapon(this.agent.inventory.fist);
                    this.agent.inventory.DontPlayPickupSounds(false);
                    this.agent.hoistingObject = null;
                    this.agent.isHoisting = false;
                }
                // A transformed werewolf is turned back. The server handles NPCs and its own local
                // player and sends the ability; a client only asks for the start.
                if (this.agent.agentName == "WerewolfB") {
                    if (this.gc.serverPlayer) {
                        if (this.agent.isPlayer == 0 || this.agent.localPlayer) {
                            this.WerewolfTransformBackStart(false);
                            this.agent.objectMult.SpecialAbility("WerewolfTransformBack", null);
                        }
                    } else {
                        this.agent.objectMult.SpecialAbility("WerewolfTransformBackStart", null);
                    }
                }
                this.agent.RemoveTypicalCantPressGameplayButtons();
            }
            respawnTries++;
            UnityEngine.Debug.Log("RESPAWN3? " + this.gc.multiplayerMode + " - " + didRespawn + " - " + respawnTries);
            yield return new WaitForSeconds(1f);
        } while (this.gc.multiplayerMode && !didRespawn && respawnTries < 30 && this.agent != null && !this.gc.finishedLevel);
        this.respawnAsGhostCoroutine = null;
        yield break;
    }

    /// <summary>
    /// Brings a ghost back as a solid agent with myHealth health. It runs only on the owning
    /// client, or on the server for NPCs, and undoes the ghost state set in RespawnAsGhost2.
    /// </summary>
    public void ReturnFromGhost(int myHealth) {
        UnityEngine.Debug.Log("ReturnFromGhost: " + this.agent + " - " + this.agent.localPlayer + " - " + this.gc.serverPlayer + " - " + myHealth);
        // && binds tighter than ||, so the test is: local player, or server with a non-player
        // agent.
        if (this.agent.localPlayer || this.gc.serverPlayer && this.agent.isPlayer == 0) {
            this.agent.bulletsCanPass = false;
            this.agent.meleeCanPass = false;
            this.agent.ghost = false;
            this.agent.objectSprite.agentColorDirty = true;
            this.gc.audioHandler.Play(this.agent, "AgentRevive");
            this.agent.objectSprite.SetRenderer("Off");
            // Frees the coop ghost slot so the other player can later become a ghost.
            this.gc.ghostPlayer = null;
            this.agent.go.layer = 20;
            this.agent.agentItemColliderTr.gameObject.SetActive(true);
            this.RemoveStatusEffect("Ghost", false);
            this.agent.agentCamera.RevertTarget(this.agent);
            if (this.gc.serverPlayer && this.agent.hasDangerMajorMinor) {
                this.gc.spawnerMain.SpawnDanger(this.agent, "MajorMinor", "Huge");
            }
            // Health is reset to 0 before ChangeHealth, so the agent ends with myHealth however
            // much the ghost had.
            this.agent.health = 0f;
            this.ChangeHealth((float)myHealth);
            this.StartCoroutine(this.ReturnFromGhost2());
            this.agent.RemoveTypicalCantPressGameplayButtons();
            if (this.agent.agentName == "WerewolfB") {
                if (this.gc.serverPlayer) {
                    if (this.agent.isPlayer == 0 || this.agent.localPlayer) {
                        this.WerewolfTransformBackStart(false);
                        this.agent.objectMult.SpecialAbility("WerewolfTransformBack", null);
                    }
                } else {
                    this.agent.objectMult.SpecialAbility("WerewolfTransformBackStart", null);
                }
            }
        }
    }

    /// <summary>
    /// Keeps justRevived set for exactly one frame.
    /// </summary>
    public IEnumerator ReturnFromGhost2() {
        this.agent.statusEffects.justRevived = true;
        yield return null;
        this.agent.statusEffects.justRevived = false;
        yield break;
    }

    /// <summary>
    /// Waits one frame, then 0.2 s for a quick resurrection or 2 s otherwise (zombies and normal
    /// cases wait the same), before resurrecting. It cancels by clearing resurrect if the game is
    /// over or an NPC zombie or resurrecting NPC fell into a hole meanwhile; players are
    /// resurrected even after falling in.
    /// </summary>
    public IEnumerator ResurrectSequence() {
        yield return null;
        if (this.agent.quickResurrect) {
            yield return new WaitForSeconds(0.2f);
        } else if (this.agent.zombieWhenDead) {
            yield return new WaitForSeconds(2f);
        } else {
            yield return new WaitForSeconds(2f);
        }
        if (this.gc.mainGUI.questNotification.gameIsOver || (this.agent.isPlayer == 0 && this.agent.zombieWhenDead && this.agent.fellInHole) || (this.agent.isPlayer == 0 && this.agent.resurrect && this.agent.fellInHole)) {
            this.agent.resurrect = false;
        } else {
            this.Resurrect(false);
        }
        yield break;
    }
}
