/*
 * Manages the timed status effects and traits of one agent. AddStatusEffect decides whether an
 * effect may apply and picks its persistence flags. It then either refreshes an existing entry's
 * timer or creates a new StatusEffect, lists it, adds a trait of the same name and starts an
 * UpdateStatusEffect coroutine. That coroutine ticks the timer, applies per-tick damage, healing
 * or countdown text, hands ChargeLevel effects down to the next level and removes the effect when
 * time runs out. UpdateTrait loops in the same way for traits, and the RemoveStatusEffect
 * overloads and the bulk removal methods undo what AddStatusEffect set up. StatusEffectList and
 * TraitList are shared by all of these methods. The removingAllStatusEffects, removingAllTraits
 * and removeStatusEffectOnUpdate flags are raised only while a bulk or timed removal is running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public partial class StatusEffects : MonoBehaviour
{
    /// <summary>
    /// Applies a named effect to this agent. specificTime of -1 means the duration comes from
    /// GetStatusEffectTime, and any other value is used as the tick count. dontPrevent lets the
    /// effect through even when agent.preventStatusEffects is set. Re-adding an effect the agent
    /// already has only resets its timer; it does not create a second entry.
    /// </summary>
    public void AddStatusEffect(string statusEffectName, bool showText, Agent causingAgent, NetworkInstanceId cameFromClient, bool dontPrevent = false, int specificTime = -1)
    {
        // On a client, a dead or ghost local player ignores the request when cameFromClient is
        // Invalid. In every other case, processing continues to the checks below.
        if (!gc.serverPlayer && (bool)agent.localPlayer) // If not server player trying to add status effect on a client (run on clients only)
        {
            if (agent.dead || agent.ghost) // Can't add status effects on dead or ghost clients
            {
                if (cameFromClient == NetworkInstanceId.Invalid) // Server can still add status effects that aren't broadcasted to clients, so ignore this
                {
                    return;
                }
            }
        }
        // An agent that prevents status effects shows "NoEffect" instead of the effect. In the
        // Tutorial level the tutorial is also told, and nothing else happens.
        if (agent.preventStatusEffects && !dontPrevent)
        {
            CreateBuffText("NoEffect", cameFromClient);
            if (gc.levelType == "Tutorial")
            {
                gc.tutorial.TranquilizedResistanceLeader(agent);
            }
        }
        else 
        {
            if (agent.mechFilled)
            {
                // A mech-filled agent rejects only Tranquilized. Every other name falls through to
                // the normal path.
                switch (statusEffectName)
                {
                    case "Tranquilized":
                        CreateBuffText("NoEffect", cameFromClient);
                        return;
                }
            }
            // Dead agents and object agents never get effects. A ghost can receive only
            // "Resurrection".
            if (!agent.dead && !agent.objectAgent && (!agent.ghost || statusEffectName != "Resurrection"))
            {
                // Dizzy and DizzyB exclude each other. Adding one while the other is active does
                // nothing at all, and the timer of the active one is not refreshed.
                if (!(statusEffectName == "Dizzy" && hasStatusEffect("DizzyB")) && !(statusEffectName == "DizzyB" && hasStatusEffect("Dizzy")))
                {
                    // The objectMult call runs before any local check below. It still runs when
                    // the BlockDebuffs check later returns early.
                    agent.objectMult.AddStatusEffect(statusEffectName, showText, causingAgent, cameFromClient, dontPrevent, specificTime);
                    // Defaults for a new entry: it survives level changes, has a finite time, is
                    // removed on death and is not removed on knockout. The switch below changes
                    // only these flags for named effects, and many cases also call AddictCheck.
                    int time = 0;
                    bool keepBetweenLevels = true;
                    bool infiniteTime = false;
                    bool dontRemoveOnDeath = false;
                    bool removeOnKnockout = false;
                    switch (statusEffectName)
                    {
                        case "AboveTheLaw":
                            keepBetweenLevels = false;
                            break;
                        case "Accurate":
                            AddictCheck();
                            break;
                        case "Acid":
                            AddictCheck();
                            keepBetweenLevels = false;
                            removeOnKnockout = true;
                            break;
                        case "AlwaysCrit":
                            AddictCheck();
                            break;
                        case "BadVision":
                            keepBetweenLevels = false;
                            AddictCheck();
                            break;
                        case "BlockDebuffs":
                            AddictCheck();
                            break;
                        case "Confused":
                            keepBetweenLevels = false;
                            AddictCheck();
                            break;
                        case "Cyanide":
                            AddictCheck();
                            keepBetweenLevels = false;
                            removeOnKnockout = true;
                            break;
                        case "DecreaseAllStats":
                            AddictCheck();
                            keepBetweenLevels = false;
                            break;
                        case "Dizzy":
                            removeOnKnockout = true;
                            break;
                        case "DizzyB":
                            removeOnKnockout = true;
                            break;
                        case "Drunk":
                            AddictCheck();
                            break;
                        case "Electrocuted":
                            AddictCheck();
                            break;
                        case "ElectroTouch":
                            AddictCheck();
                            break;
                        case "Enraged":
                            AddictCheck();
                            removeOnKnockout = true;
                            break;
                        case "Fast":
                            AddictCheck();
                            break;
                        case "Giant":
                            AddictCheck();
                            keepBetweenLevels = false;
                            removeOnKnockout = true;
                            break;
                        case "HearingBlocked":
                            AddictCheck();
                            break;
                        case "InDebt":
                            dontRemoveOnDeath = true;
                            break;
                        case "InDebt2":
                            dontRemoveOnDeath = true;
                            break;
                        case "InDebt3":
                            dontRemoveOnDeath = true;
                            break;
                        case "Revenue":
                            dontRemoveOnDeath = true;
                            break;
                        case "OweCops1":
                            dontRemoveOnDeath = true;
                            break;
                        case "OweCops2":
                            dontRemoveOnDeath = true;
                            break;
                        case "IncreaseAllStats":
                            AddictCheck();
                            keepBetweenLevels = false;
                            break;
                        case "Invincible":
                            AddictCheck();
                            removeOnKnockout = true;
                            break;
                        case "Invisible":
                            AddictCheck();
                            keepBetweenLevels = false;
                            removeOnKnockout = true;
                            break;
                        case "InvisibleLimited":
                            keepBetweenLevels = false;
                            removeOnKnockout = true;
                            break;
                        case "KillerThrower":
                            AddictCheck();
                            break;
                        case "Loud":
                            AddictCheck();
                            break;
                        case "NiceSmelling":
                            keepBetweenLevels = false;
                            break;
                        case "NumbToPain":
                            AddictCheck();
                            break;
                        case "Paralyzed":
                            AddictCheck();
                            break;
                        case "Poisoned":
                            AddictCheck();
                            break;
                        case "RegenerateHealth":
                            AddictCheck();
                            break;
                        case "Resurrection":
                            AddictCheck();
                            break;
                        case "Shrunk":
                            AddictCheck();
                            keepBetweenLevels = false;
                            removeOnKnockout = true;
                            break;
                        case "Slow":
                            AddictCheck();
                            break;
                        case "Strength":
                            AddictCheck();
                            break;
                        case "Tranquilized":
                            AddictCheck();
                            // Re-tranquilizing adds 4 to the knockout counter, capped at 10. For
                            // example, tranqTime 3 becomes 7 and 8 becomes 10. UpdateStatusEffect
                            // raises the counter by one each tick and knocks the agent out once it
                            // passes 10.
                            if (hasStatusEffect("Tranquilized"))
                            {
                                agent.tranqTime = Mathf.Clamp(agent.tranqTime + 4, 0, 10);
                            }
                            keepBetweenLevels = false;
                            removeOnKnockout = true;
                            break;
                        case "Weak":
                            AddictCheck();
                            break;
                        case "Withdrawal":
                            // Under the NewCharacterEveryLevel challenge, the addiction and charge
                            // effects are dropped at the level change instead of carrying over.
                            if (gc.challenges.Contains("NewCharacterEveryLevel"))
                            {
                                keepBetweenLevels = false;
                            }
                            // The start sound and quest points are skipped while the agent is or
                            // was possessing or transforming.
                            if (!agent.wasPossessing && !agent.wasTransforming && !agent.possessing && !agent.transforming)
                            {
                                gc.audioHandler.Play(agent, "WithdrawalStart"); //play sound for addict starting withdrawal
                                gc.quests.AddBigQuestPoints(agent, "Withdrawal");
                            }
                            break;
                        case "FeelingGood":
                            if (gc.challenges.Contains("NewCharacterEveryLevel"))
                            {
                                keepBetweenLevels = false;
                            }
                            break;
                        case "ChargeLevel4":
                            if (gc.challenges.Contains("NewCharacterEveryLevel"))
                            {
                                keepBetweenLevels = false;
                            }
                            break;
                        case "ChargeLevel3":
                            if (gc.challenges.Contains("NewCharacterEveryLevel"))
                            {
                                keepBetweenLevels = false;
                            }
                            if (!agent.wasPossessing && !agent.wasTransforming && !agent.possessing && !agent.transforming)
                            {
                                gc.audioHandler.Play(agent, "WithdrawalStart"); //play sound for addict starting withdrawal
                            }
                            break;
                        case "ChargeLevel2":
                            if (gc.challenges.Contains("NewCharacterEveryLevel"))
                            {
                                keepBetweenLevels = false;
                            }
                            if (!agent.wasPossessing && !agent.wasTransforming && !agent.possessing && !agent.transforming)
                            {
                                gc.audioHandler.Play(agent, "WithdrawalStart"); //play sound for addict starting withdrawal
                            }
                            break;
                        case "ChargeLevel1":
                            if (gc.challenges.Contains("NewCharacterEveryLevel"))
                            {
                                keepBetweenLevels = false;
                            }
                            if (!agent.wasPossessing && !agent.wasTransforming && !agent.possessing && !agent.transforming)
                            {
                                gc.audioHandler.Play(agent, "WithdrawalStart"); //play sound for addict starting withdrawal
                            }
                            break;
                        case "WerewolfEffect":
                            keepBetweenLevels = false;
                            removeOnKnockout = true;
                            break;
                        case "ZombieSpirit":
                            // ZombieSpirit records the agent that caused it on the agent itself,
                            // besides the causingAgent kept in the effect entry.
                            agent.zombieSpiritAgent = causingAgent;
                            break;
                        case "DeliverPackage":
                            keepBetweenLevels = false;
                            break;
                        case "MindControlling":
                            keepBetweenLevels = false;break;
                    }
                    // With BlockDebuffs active, an effect for which IsAntidoteEffect is true is
                    // not added. Its debuff text is still shown, and the method returns before the
                    // timer, hiding and list steps below.
                    if (hasStatusEffect("BlockDebuffs"))
                    {
                        if (IsAntidoteEffect(statusEffectName))
                        {
                            CreateDebuffText(statusEffectName, cameFromClient); //We still want to show the text to let the user know the debuff worked properly.
                            return;
                        }
                    }
                    // An explicit specificTime overrides the table duration. It also decides,
                    // further down, whether the new effect shows text when it expires.
                    if (specificTime == -1)
                    {
                        time = GetStatusEffectTime(statusEffectName);
                    }
                    else
                    {
                        time = specificTime;
                    }
                    // A duration of 9999 marks an effect with no end. Its stored time becomes 1
                    // and infiniteTime is set, so UpdateStatusEffect never decrements it and never
                    // removes it when its loop ends.
                    if (time == 9999)
                    {
                        infiniteTime = true;
                        time = 1;
                    }
                    // Receiving any effect that gets past the checks above brings a hidden agent
                    // out of hiding.
                    if (agent.oma.hidden)
                    {
                        BecomeNotHidden();
                    }
                    if (showText)
                    {
                        CreateBuffText(statusEffectName, cameFromClient);
                    }
                    // Every existing entry with this name gets its curTime reset to the new
                    // duration. Its flags, startTime and running coroutine are left as they were.
                    // For example, an effect at curTime 3 re-added with a duration of 10 goes back
                    // to 10.
                    bool alreadyHad = false;
                    if (StatusEffectList != null)
                    {
                        foreach (StatusEffect myStatusEffect in StatusEffectList)
                        {
                            if (myStatusEffect != null && myStatusEffect.statusEffectName == statusEffectName)
                            {
                                alreadyHad = true;
                                myStatusEffect.curTime = time;
                            }
                        }
                    }
                    if (!alreadyHad)
                    {
                        if (StatusEffectList != null)
                        {
                            StatusEffect newStatusEffect = new StatusEffect();
                            newStatusEffect.statusEffectName = statusEffectName;
                            newStatusEffect.curTime = time;
                            newStatusEffect.startTime = time;
                            newStatusEffect.infiniteTime = infiniteTime;
                            newStatusEffect.keepBetweenLevels = keepBetweenLevels;
                            newStatusEffect.dontRemoveOnDeath = dontRemoveOnDeath;
                            newStatusEffect.removeOnKnockout = removeOnKnockout;
                            newStatusEffect.causingAgent = causingAgent;
                            // On a client, the local player receiving InDebt3 spawns assassins
                            // once through objectMult. This is skipped when the player has already
                            // spawned them or the AssassinsEveryLevel challenge is on.
                            if (!gc.serverPlayer && (bool)agent.localPlayer && agent.isPlayer != 0 && !agent.clientSpawnedAssassins && newStatusEffect.statusEffectName == "InDebt3" && !gc.challenges.Contains("AssassinsEveryLevel"))
                            {
                                agent.objectMult.SpawnAssassins();
                            }
                            StatusEffectList.Add(newStatusEffect);
                            // The list count includes the entry just added. Reaching four or more
                            // effects unlocks "HaveFourStatusEffects" for a local player.
                            if (StatusEffectList.Count >= 4)
                            {
                                if (agent.isPlayer != 0 && (bool)agent.localPlayer)
                                {
                                    agent.gc.unlocks.DoUnlockEarly("HaveFourStatusEffects", "Extra");
                                }
                            }
                            if (agent.isPlayer > 0 && (bool)agent.localPlayer)
                            {
                                myStatusEffectDisplay.AddDisplayPiece(newStatusEffect, null);
                            }
                            // In the HomeBase level no coroutine is started, so the effect's timer
                            // never runs down and the effect stays until it is removed.
                            if (gc.levelType != "HomeBase")
                            {
                                // Effects with a table duration show text when they expire.
                                // Effects given an explicit time are passed false instead.
                                if (specificTime == -1)
                                {
                                    newStatusEffect.effectCoroutine = StartCoroutine(UpdateStatusEffect(newStatusEffect, true));
                                }
                                else
                                {
                                    newStatusEffect.effectCoroutine = StartCoroutine(UpdateStatusEffect(newStatusEffect, false));
                                }
                            }
                            // Each effect also adds a trait with the same name. RemoveStatusEffect
                            // removes that trait again, and RemoveAllTraits keeps traits that
                            // still have a matching effect.
                            AddTrait(statusEffectName);
                        }
                    }
                    // The display text is refreshed even when only an existing timer was reset.
                    if (agent.isPlayer > 0 && (bool)agent.localPlayer)
                    {
                        myStatusEffectDisplay.RefreshStatusEffectText();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Runs once per effect entry, started by AddStatusEffect. It counts the timer down in steps of
    /// countSpeed seconds and applies each tick's action. When the loop ends it may add the next
    /// ChargeLevel and then removes the effect unless it is infinite.
    /// </summary>
    public IEnumerator UpdateStatusEffect(StatusEffect myStatusEffect, bool showTextOnRemoval)
    {
        float countSpeed = 1f;
        bool firstTick = true;
        bool doUpdate = true;
        // In multiplayer, only the side that controls the agent ticks its effects. The server
        // skips remote players, and a client skips every agent that is not its local player. Where
        // doUpdate is false the coroutine ends at once.
        if (gc.multiplayerMode)
        {
            if (gc.serverPlayer && agent.isPlayer > 0 && !agent.localPlayer)
            {
                doUpdate = false;
            }
            else if (!gc.serverPlayer && !agent.localPlayer)
            {
                doUpdate = false;
            }
        }
        if (doUpdate == true && StatusEffectList != null)
        {
            // The loop runs while time remains, the effect is still listed and the agent has not
            // disappeared (or is not yet ready to enter the level). Falling into a hole,
            // teleporting or being knocked out also keeps the loop alive with no other condition,
            // even at curTime 0.
            while (myStatusEffect.curTime > 0 && hasStatusEffect(myStatusEffect.statusEffectName) && ((!agent.disappeared || agent.oma.notReadyToEnterLevel) || agent.FellInHole() || agent.teleporting) || (agent.FellInHole() || agent.teleporting || agent.KnockedOut()))
            {
                // While the agent is falling, teleporting or knocked out, nothing ticks. The timer
                // is frozen and the loop just waits.
                if (!agent.FellInHole() && !agent.teleporting && !agent.KnockedOut())
                {
                    if (gc.loadComplete && !gc.cinematic)
                    {
                        // Ticks are also skipped during loading and cinematics. Infinite effects
                        // never lose time; a finite effect loses 1 per tick, after prevTime saves
                        // the old value.
                        if (!myStatusEffect.infiniteTime)
                        {
                            myStatusEffect.prevTime = myStatusEffect.curTime;
                            myStatusEffect.curTime -= 1;
                        }
                        switch (myStatusEffect.statusEffectName)
                        {
                            case "MindControlling": break;
                            case "OnFire":
                                // Fire makes its causer the recorded attacker and cause of death
                                // before dealing 5 damage per tick.
                                agent.lastHitByAgent = myStatusEffect.causingAgent;
                                agent.justHitByAgent2 = myStatusEffect.causingAgent;
                                agent.deathMethod = "Fire";
                                if (myStatusEffect.causingAgent != null)
                                {
                                    agent.deathKiller = myStatusEffect.causingAgent.agentName;
                                }
                                ChangeHealth(-5f);
                                break;
                            case "Poisoned":
                                agent.hasSecretKiller = true;
                                agent.lastHitByAgent = myStatusEffect.causingAgent;
                                agent.justHitByAgent2 = myStatusEffect.causingAgent;
                                agent.deathMethod = "Poison";
                                if (myStatusEffect.causingAgent != null)
                                {
                                    agent.deathKiller = myStatusEffect.causingAgent.agentName;
                                }
                                // On the first tick after the effect starts at full time, curTime
                                // equals startTime - 1, so the damage sound is skipped for that
                                // tick only.
                                if (myStatusEffect.curTime != myStatusEffect.startTime - 1)
                                {
                                    gc.audioHandler.Play(agent, "WithdrawalDamage");
                                }
                                // Poison deals 2 damage per tick, or 1 under the LowHealth
                                // challenge. The regeneration case below mirrors this with +2 or
                                // +1.
                                if (gc.challenges.Contains("LowHealth"))
                                {
                                    ChangeHealth(-1f); //Drink loses poison!
                                }
                                else
                                {
                                    ChangeHealth(-2f); //Drink loses poison!
                                }
                                break;
                            case "RegenerateHealth":
                                if (gc.challenges.Contains("LowHealth"))
                                {
                                    ChangeHealth(1f);
                                }
                                else
                                {
                                    ChangeHealth(2f);
                                }
                                // With either follower-healing trait, each living agent employed
                                // by this agent gets +1 health per tick, if it is within 10.24
                                // units of its employer.
                                if (hasTrait("HealthItemsGiveFollowersExtraHealth") || hasTrait("HealthItemsGiveFollowersExtraHealth2"))
                                {
                                    if (gc.serverPlayer)
                                    {
                                        for (int i = 0; i < gc.agentList.Count; i++)
                                        {
                                            Agent currentAgent = gc.agentList[i];
                                            if (currentAgent.employer == agent && !currentAgent.dead)
                                            {
                                                if (Vector2.Distance(currentAgent.employer.tr.position, currentAgent.tr.position) < 10.24f)
                                                {
                                                    currentAgent.statusEffects.ChangeHealth(1f);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A client cannot change other agents' health directly, so
                                        // it asks through objectMult with an amount of 1.
                                        agent.objectMult.CallCmdGiveFollowersHealth(1);
                                    }
                                }
                                break;
                            case "Tranquilized":
                                // Shows the ticks left before knockout, 10 - tranqTime, but only
                                // while tranqTime is 1 to 9. For example, tranqTime 6 shows "4".
                                // NPCs use a local "Buff" text, and players use a "BuffSend" text
                                // carrying their network id.
                                if (agent.tranqTime > 0 && agent.tranqTime < 10)
                                {
                                    if (agent.isPlayer == 0)
                                    {
                                        gc.spawnerMain.SpawnStatusText(agent, "Buff", (10 - agent.tranqTime).ToString());
                                    }
                                    else
                                    {
                                        gc.spawnerMain.SpawnStatusText(agent, "BuffSend", (10 - agent.tranqTime).ToString(), agent.objectNetID);
                                    }
                                }
                                // The counter rises by one on every Tranquilized tick. The
                                // knockout check after the switch reacts once it exceeds 10.
                                agent.tranqTime++;
                                break;
                            case "Withdrawal":
                                // Withdrawal ticks every 2 seconds instead of 1. countSpeed is set
                                // before the wait, so the slower pace applies from this tick on.
                                countSpeed = 2f;
                                int lowHealth = 20;
                                if (gc.challenges.Contains("LowHealth"))
                                {
                                    lowHealth = 10;
                                }
                                // Withdrawal costs 1 health per tick, but only while health stays
                                // above 20 (10 under LowHealth), so it cannot bring health below
                                // that floor. For example, health 22 drops to 21 and then 20, and
                                // stops there. The first tick, Nicotine and BlockDebuffs each
                                // prevent the damage.
                                if (agent.health > lowHealth && !firstTick && !hasStatusEffect("Nicotine") && !hasStatusEffect("BlockDebuffs")) //Becomes much worse without anything to treat withdrawals.
                                {
                                    gc.audioHandler.Play(agent, "WithdrawalDamage");
                                    agent.deathMethod = "Withdrawal";
                                    ChangeHealth(-1f);
                                }
                                break;
                            case "FeelingGood":
                                showTextOnRemoval = false;
                                // Nicotine adds back the tick just taken, so FeelingGood does not
                                // run down while it is active.
                                if (hasStatusEffect("Nicotine"))
                                {
                                    myStatusEffect.curTime++;
                                }
                                else
                                {
                                    // The private countdown appears only in the last ten ticks and
                                    // shows curTime + 1. For example, curTime 9 shows "10".
                                    if (myStatusEffect.curTime <= 9)
                                    {
                                        gc.spawnerMain.SpawnStatusText(agent, "PrivateBuff", (myStatusEffect.curTime + 1).ToString());
                                    }
                                }
                                break;
                            case "ChargeLevel4":
                                showTextOnRemoval = false;
                                break;
                            case "ChargeLevel3":
                                showTextOnRemoval = false;
                                break;
                            case "ChargeLevel2":
                                showTextOnRemoval = false;
                                break;
                            case "ChargeLevel1":
                                // ChargeLevel1 behaves like Withdrawal: one damage every 2 seconds
                                // while health is above the floor. Here only BlockDebuffs prevents
                                // it, not Nicotine.
                                countSpeed = 2f;
                                lowHealth = 20;
                                if (gc.challenges.Contains("LowHealth"))
                                {
                                    lowHealth = 10;
                                }
                                if (agent.health > lowHealth && !firstTick && !hasStatusEffect("BlockDebuffs")) //Becomes much worse without anything to treat withdrawals.
                                {
                                    gc.audioHandler.Play(agent, "WithdrawalDamage");
                                    agent.deathMethod = "ChargeLevel1";
                                    ChangeHealth(-1f);
                                }
                                break;
                            case "WerewolfEffect":
                                //GUI Display
                                if (myStatusEffect.curTime <= 4 && !agent.oma.secretWerewolf)
                                {
                                    gc.spawnerMain.SpawnStatusText(agent, "PrivateBuff", (myStatusEffect.curTime + 1).ToString());
                                }
                                break;
                            case "InvisibleLimited":
                                //GUI Display
                                if (myStatusEffect.curTime <= 4)
                                {
                                    gc.spawnerMain.SpawnStatusText(agent, "PrivateBuff", (myStatusEffect.curTime + 1).ToString());
                                }
                                break;
                            case "DeliverPackage":
                                if (myStatusEffect.curTime <= 4)
                                {
                                    gc.spawnerMain.SpawnStatusText(agent, "PrivateBuff", (myStatusEffect.curTime + 1).ToString());
                                }
                                // DeliverPackage forces text on expiry even when the effect was
                                // added with an explicit time.
                                showTextOnRemoval = true;
                                break;
                        }

                        // This check sits outside the switch, so every effect's coroutine on this
                        // agent tests it on each tick, not only the Tranquilized one.
                        if (agent.tranqTime > 10)
                        {
                            if (!agent.statusEffects.hasStatusEffect("Invincible") && !agent.dead)
                            {
                                agent.knockedOut = true;
                                agent.knockedOutLocal = true;
                                gc.tileInfo.DirtyWalls();
                                agent.lastHitByAgent = agent.tranqer;
                                agent.justHitByAgent2 = agent.tranqer;
                                agent.healthBeforeKnockout = agent.health;
                                agent.deathMethod = "Tranquilized";
                                agent.hasSecretKiller = true;
                                if (agent.tranqer != null)
                                {
                                    agent.deathKiller = agent.tranqer.agentName;
                                }
                                ChangeHealth(-200f); //kill agent
                                agent.tranqTime = 0;
                                // The tranquilizing agent becomes hated unless it is Aligned or
                                // Submissive. dead is cleared briefly around the relationship
                                // calls so that they act on this knocked-out agent.
                                string tranqerRel = agent.relationships.GetRel(agent.tranqer);
                                if (tranqerRel != "Aligned" && tranqerRel != "Submissive")
                                {
                                    agent.relationships.SetRel(agent.tranqer, "Hateful"); //Allow to set relationship status
                                    agent.dead = false; //fake alive agent
                                    agent.relationships.SetRelHate(agent.tranqer, 5);
                                    agent.dead = true;
                                }
                            }
                            else
                            {
                                // An Invincible or already dead agent is not knocked out. Its
                                // counter resets and the Tranquilized effect is removed instead.
                                agent.tranqTime = 0;
                                RemoveStatusEffect("Tranquilized");
                            }
                        }
                    }
                }
                // Infinite effects show no countdown, so their text is not refreshed each tick.
                if (agent.isPlayer > 0 && (bool)agent.localPlayer && !myStatusEffect.infiniteTime)
                {
                    myStatusEffectDisplay.RefreshStatusEffectText();
                }
                // The first tick is marked only here. This is why the health-loss cases above skip
                // damage until the second pass.
                firstTick = false;
                yield return new WaitForSeconds(countSpeed);
                // Checked again after the wait, because Nicotine may have arrived or the timer may
                // have hit 0 during it.
                switch (myStatusEffect.statusEffectName)
                {
                    case "FeelingGood":
                        showTextOnRemoval = false;
                        if (hasStatusEffect("Nicotine"))
                        {
                            // If FeelingGood reached 0 while Nicotine is active, it is bumped back
                            // to 1 so the loop condition still holds and the effect stays.
                            if (myStatusEffect.curTime == 0)
                            {
                                myStatusEffect.curTime++;
                            }
                        }
                        break;
                    case "ChargeLevel4":
                        showTextOnRemoval = false;
                        break;
                    case "ChargeLevel3":
                        showTextOnRemoval = false;
                        break;
                    case "ChargeLevel2":
                        showTextOnRemoval = false;
                        break;
                }
            }
            // After a ChargeLevel runs out while still listed, the next lower level is added: 4 to
            // 3, 3 to 2 and 2 to 1. ChargeLevel1 has no successor, so the chain ends there.
            switch (myStatusEffect.statusEffectName)
            {
                case "ChargeLevel4":
                    if (hasStatusEffect("ChargeLevel4"))
                    {
                        AddStatusEffect("ChargeLevel3", true, true);
                    }
                    break;
                case "ChargeLevel3":
                    if (hasStatusEffect("ChargeLevel3"))
                    {
                        AddStatusEffect("ChargeLevel2", true, true);
                    }
                    break;
                case "ChargeLevel2":
                    if (hasStatusEffect("ChargeLevel2"))
                    {
                        AddStatusEffect("ChargeLevel1", true, true);
                    }
                    break;
            }

            // The expired effect is removed only when it is finite and the agent is present,
            // falling or teleporting. A dead agent keeps Resurrection.
            if (!myStatusEffect.infiniteTime)
            {
                if (!agent.disappeared || agent.FellInHole() || agent.teleporting)
                {
                    if (!agent.dead || myStatusEffect.statusEffectName != "Resurrection")
                    {
                        // removeStatusEffectOnUpdate is raised only for this call, which lets
                        // other code tell a timed expiry apart from any other removal.
                        removeStatusEffectOnUpdate = true;
                        RemoveStatusEffect(myStatusEffect.statusEffectName, showTextOnRemoval);
                        removeStatusEffectOnUpdate = false;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Runs a once-per-second loop for one trait, under the same multiplayer ownership rule as
    /// UpdateStatusEffect. It keeps going as long as the trait is in TraitList, and nothing ticks
    /// while loading, after game over or while the agent is gone from the arcade.
    /// </summary>
    public IEnumerator UpdateTrait(Trait myTrait)
    {
        float countSpeed = 1f;
        bool doUpdate = true;
        if (gc.multiplayerMode)
        {
            if (gc.serverPlayer && agent.isPlayer > 0 && !agent.localPlayer)
            {
                doUpdate = false;
            }
            else if (!gc.serverPlayer && !agent.localPlayer)
            {
                doUpdate = false;
            }
        }
        if (doUpdate == true && TraitList != null)
        {
            while (TraitList.Contains(myTrait))
            {
                if (gc.loadComplete && !gc.mainGUI.questNotification.gameIsOver && !agent.disappearedArcade)
                {
                    switch (myTrait.traitName)
                    {
                        case "RegenerateHealthWhenLow":
                            {
                                // Regeneration starts below 20 health, or below 15 for NPCs or
                                // under the LowHealth challenge.
                                int healthThreshhold = 20;
                                if (gc.challenges.Contains("LowHealth") || agent.isPlayer == 0)
                                {
                                    healthThreshhold = 15;
                                }
                                // Regeneration needs the agent to be alive, not a ghost, below max
                                // health and undamaged for more than 4 time units. The amount per
                                // tick is 4 with RegenerateHealthFaster2, 2 with
                                // RegenerateHealthFaster and 1 otherwise. For example, health 12
                                // with RegenerateHealthFaster becomes 14.
                                if (agent.health < healthThreshhold && agent.health < agent.healthMax && !agent.dead && !agent.ghost && timeSinceLastDamaged > 4)
                                {
                                    if (hasTrait("RegenerateHealthFaster2"))
                                    {
                                        ChangeHealth(4f);
                                    }
                                    else if (hasTrait("RegenerateHealthFaster"))
                                    {
                                        ChangeHealth(2f);
                                    }
                                    else
                                    {
                                        ChangeHealth(1f);
                                    }
                                }
                            }
                            break;
                        case "RegenerateHealthWhenLow2":
                            {
                                // The second tier uses the same rules with higher thresholds: 40,
                                // or 30 for NPCs or under LowHealth.
                                int healthThreshhold = 40;
                                if (gc.challenges.Contains("LowHealth") || agent.isPlayer == 0)
                                {
                                    healthThreshhold = 30;
                                }
                                if (agent.health < healthThreshhold && agent.health < agent.healthMax && !agent.dead && !agent.ghost && timeSinceLastDamaged > 4)
                                {
                                    if (hasTrait("RegenerateHealthFaster2"))
                                    {
                                        ChangeHealth(4f);
                                    }
                                    else if (hasTrait("RegenerateHealthFaster"))
                                    {
                                        ChangeHealth(2f);
                                    }
                                    else
                                    {
                                        ChangeHealth(1f);
                                    }
                                }
                            }
                            break;
                        // Each bodyguarded agent employed by this agent that is more than 13.44
                        // units away costs 1 health per second. With two such agents, the cost is
                        // 2 per second. The loss stops at the 20 (or 10) floor and is blocked by
                        // BlockDebuffs.
                        case "Bodyguard":
                            {
                                countSpeed = 1f;
                                for (int i = 0; i < gc.agentList.Count; i++)
                                {
                                    Agent currentAgent = gc.agentList[i];
                                    if (currentAgent.oma.bodyGuarded && currentAgent.employer == agent)
                                    {
                                        if (Vector2.Distance(agent.tr.position, currentAgent.tr.position) > 13.44f)
                                        {
                                            int lowHealth = 20;
                                            if (gc.challenges.Contains("LowHealth"))
                                            {
                                                lowHealth = 10;
                                            }
                                            if (agent.health > lowHealth && !hasStatusEffect("BlockDebuffs"))
                                            {
                                                gc.audioHandler.Play(agent, "WithdrawalDamage");
                                                agent.deathMethod = "Bodyguard";
                                                ChangeHealth(-1f);
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        // An addict always carries Withdrawal or FeelingGood. When neither is
                        // present, previousAddictTime chooses which one to add: -5 gives
                        // Withdrawal, and any other value gives FeelingGood.
                        case "Addict":
                            if (!hasStatusEffect("Withdrawal") && !hasStatusEffect("FeelingGood") && !agent.dead && !agent.ghost)
                            {
                                if (previousAddictTime == -5)
                                {
                                    AddStatusEffect("Withdrawal", false, true);
                                }
                                else
                                {
                                    AddStatusEffect("FeelingGood", false, true);
                                }
                                // Any value other than -5 or -10 is a saved remaining time. It
                                // replaces FeelingGood's timer, clamped to 1 to 1000, so a saved 0
                                // becomes 1. With -10, FeelingGood keeps its default duration.
                                if (previousAddictTime != -5 && previousAddictTime != -10)
                                {
                                    foreach (StatusEffect myStatusEffect in StatusEffectList)
                                    {
                                        if (myStatusEffect != null && myStatusEffect.statusEffectName == "FeelingGood")
                                        {
                                            myStatusEffect.curTime = Mathf.Clamp(previousAddictTime, 1, 1000);
                                            myStatusEffectDisplay.RefreshStatusEffectText();
                                        }
                                    }
                                }
                            }
                            break;
                        // A rechargeable agent always carries one ChargeLevel. An empty
                        // previousChargeLevel starts a new chain at level 4; otherwise the saved
                        // level is restored.
                        case "Rechargeable":
                            if (!hasStatusEffect("ChargeLevel1") && !hasStatusEffect("ChargeLevel2") && !hasStatusEffect("ChargeLevel3") && !hasStatusEffect("ChargeLevel4") && !agent.dead && !agent.ghost)
                            {
                                if (previousChargeLevel != "")
                                {
                                    AddStatusEffect(previousChargeLevel, false, true);
                                    foreach (StatusEffect myStatusEffect in StatusEffectList)
                                    {
                                        // The saved remaining time, clamped to 1 to 1000, is
                                        // applied to any listed ChargeLevel except ChargeLevel1. A
                                        // restored ChargeLevel1 keeps its default duration.
                                        if (myStatusEffect != null && myStatusEffect.statusEffectName.Contains("ChargeLevel") && myStatusEffect.statusEffectName != "ChargeLevel1")
                                        {
                                            myStatusEffect.curTime = Mathf.Clamp(previousChargeTime, 1, 1000);
                                            myStatusEffectDisplay.RefreshStatusEffectText();
                                        }
                                    }
                                }
                                else
                                {
                                    AddStatusEffect("ChargeLevel4", false, true);
                                }
                            }
                            break;
                        // Rechargeable2 uses the same restore or restart logic as Rechargeable.
                        case "Rechargeable2":
                            if (!hasStatusEffect("ChargeLevel1") && !hasStatusEffect("ChargeLevel2") && !hasStatusEffect("ChargeLevel3") && !hasStatusEffect("ChargeLevel4") && !agent.dead && !agent.ghost)
                            {
                                if (previousChargeLevel != "")
                                {
                                    AddStatusEffect(previousChargeLevel, false, true);
                                    foreach (StatusEffect myStatusEffect in StatusEffectList)
                                    {
                                        if (myStatusEffect != null && myStatusEffect.statusEffectName.Contains("ChargeLevel") && myStatusEffect.statusEffectName != "ChargeLevel1")
                                        {
                                            myStatusEffect.curTime = Mathf.Clamp(previousChargeTime, 1, 1000);
                                            myStatusEffectDisplay.RefreshStatusEffectText();
                                        }
                                    }
                                }
                                else
                                {
                                    AddStatusEffect("ChargeLevel4", false, true);
                                }
                            }
                            break;
                    }
                }
                yield return new WaitForSeconds(countSpeed);
            }
        }
    }
    /// <summary>
    /// The overloads fill in defaults: showText and playSound are true, and cameFromClient comes
    /// from objectMult.IsFromClient(). All of them end in the four-argument version.
    /// </summary>
    public void RemoveStatusEffect(string statusEffectName)
    {
        NetworkInstanceId cameFromClient = agent.objectMult.IsFromClient();
        RemoveStatusEffect(statusEffectName, true, cameFromClient);
    }
    public void RemoveStatusEffect(string statusEffectName, bool showText)
    {
        NetworkInstanceId cameFromClient = agent.objectMult.IsFromClient();
        RemoveStatusEffect(statusEffectName, showText, cameFromClient);
    }
    public void RemoveStatusEffect(string statusEffectName, bool showText, bool playSound)
    {
        NetworkInstanceId cameFromClient = agent.objectMult.IsFromClient();
        RemoveStatusEffect(statusEffectName, showText, cameFromClient, playSound);
    }
    public void RemoveStatusEffect(string statusEffectName, bool showText, NetworkInstanceId cameFromClient)
    {
        RemoveStatusEffect(statusEffectName, showText, cameFromClient, true);
    }
    /// <summary>
    /// Removes the first listed entry with the given name. It stops that entry's coroutine, drops
    /// the paired trait, updates the display and may show text and play a sound.
    /// </summary>
    public void RemoveStatusEffect(string statusEffectName, bool showText, NetworkInstanceId cameFromClient, bool playSound)
    {
        // The objectMult call runs before the list is searched, so it happens even when the agent
        // does not have the effect.
        agent.objectMult.RemoveStatusEffect(statusEffectName, showText, cameFromClient);
        if (StatusEffectList != null)
        {
            foreach (StatusEffect myStatusEffect in StatusEffectList)
            {
                if (myStatusEffect.statusEffectName == statusEffectName)
                {
                    // The coroutine is stopped before the entry leaves the list, so no further
                    // tick can act on the removed effect.
                    if (myStatusEffect.effectCoroutine != null)
                    {
                        StopCoroutine(myStatusEffect.effectCoroutine);
                        myStatusEffect.effectCoroutine = null;
                    }
                    StatusEffectList.Remove(myStatusEffect);
                    RemoveTrait(statusEffectName);
                    if (agent.isPlayer > 0 && (bool)agent.localPlayer)
                    {
                        myStatusEffectDisplay.RemoveDisplayPiece(myStatusEffect, null);
                        myStatusEffectDisplay.RefreshStatusEffectText();
                    }
                    // Removal text is not shown for WerewolfEffect, or for a dead agent except
                    // when the effect is Resurrection. It is created only on the server or for the
                    // local agent, and the sound plays only for a local player when playSound is
                    // true.
                    if ((!agent.dead || statusEffectName == "Resurrection") && statusEffectName != "WerewolfEffect" && showText)
                    {
                        if (gc.serverPlayer || (bool)agent.localPlayer)
                        {
                            CreateDebuffText(statusEffectName, cameFromClient);
                        }
                        if (agent.isPlayer > 0 && (bool)agent.localPlayer && playSound)
                        {
                            gc.audioHandler.Play(agent, "LoseStatusEffect");
                        }
                    }
                    // The loop must end right after List.Remove, because continuing a foreach over
                    // a list that has changed throws. Only one entry is removed per call.
                    break;
                }
            }
            if (agent.isPlayer > 0 && (bool)agent.localPlayer)
            {
                myStatusEffectDisplay.RefreshStatusEffectText();
            }
        }
    }
    /// <summary>
    /// Clears this agent's effects and shows text for each one removed.
    /// </summary>
    public void RemoveAllStatusEffects()
    {
        RemoveAllStatusEffects(true);
    }
    /// <summary>
    /// Each pass removes at most one effect and then restarts the foreach, because removal changes
    /// the list being enumerated. removingAllStatusEffects stays raised for the whole call.
    /// </summary>
    public void RemoveAllStatusEffects(bool showText)
    {
        removingAllStatusEffects = true;
        if (StatusEffectList != null)
        {
            bool startOver;
            do
            {
                startOver = false;
                foreach (StatusEffect myStatusEffect in StatusEffectList)
                {
                    try
                    {
                        // Every effect passes this test while the agent is alive and not a ghost.
                        // For a dead or ghost agent, an effect passes only if it is not ExtraLife
                        // and not dontRemoveOnDeath, and it must also be removeOnKnockout, or the
                        // agent not knocked out, or an NPC. Resurrection passes only for a secret
                        // shapeshifter.
                        if ((myStatusEffect.statusEffectName != "Resurrection" || agent.oma.secretShapeShifter) && myStatusEffect.statusEffectName != "ExtraLife" && !myStatusEffect.dontRemoveOnDeath && (myStatusEffect.removeOnKnockout || !agent.KnockedOut() || agent.isPlayer == 0) || (!agent.dead && !agent.ghost))
                        {
                            bool canRemove = true;
                            // When the agent is set to resurrect, effects named in the contents of
                            // the equipped body or head armor are kept.
                            if (agent.resurrect)
                            {
                                if (agent.inventory.equippedArmor != null)
                                {
                                    if (agent.inventory.equippedArmor.contents.Contains(myStatusEffect.statusEffectName))
                                    {
                                        canRemove = false;
                                    }
                                }
                                if (agent.inventory.equippedArmorHead != null)
                                {
                                    if (agent.inventory.equippedArmorHead.contents.Contains(myStatusEffect.statusEffectName))
                                    {
                                        canRemove = false;
                                    }
                                }
                            }
                            // AboveTheLaw is kept until the level is finished.
                            if (myStatusEffect.statusEffectName == "AboveTheLaw" && !gc.finishedLevel)
                            {
                                canRemove = false;
                            }
                            if (canRemove)
                            {
                                RemoveStatusEffect(myStatusEffect.statusEffectName, showText);
                                startOver = true;
                            }
                            // The pass ends after the first effect that passes the outer test.
                            // startOver asks for another pass only when that effect was actually
                            // removed.
                            break;//remove one and restart loop becuase we got an error
                        }
                    }
                    catch
                    {
                        // A failed pass is logged, and a second removal of the same effect is
                        // tried. A failure there is logged too, and neither error escapes this
                        // method.
                        Debug.LogError("Error removing status effect");
                        try
                        {
                            RemoveStatusEffect(myStatusEffect.statusEffectName, showText);
                        }
                        catch
                        {
                            Debug.LogError("Error removing status effect 2");
                        }
                    }
                }
            } while (startOver);
        }
        removingAllStatusEffects = false;
    }
    /// <summary>
    /// Called at level transitions. It removes effects flagged not to carry over, plus any whose
    /// timer already reached 0, using the default overload with removal text.
    /// </summary>
    public void RemoveAllStatusEffectsNotBetweenLevels()
    {
        removingAllStatusEffects = true;
        if (StatusEffectList != null)
        {
            bool startOver;
            do
            {
                startOver = false;
                foreach (StatusEffect myStatusEffect in StatusEffectList)
                {
                    // For example, a finite effect with keepBetweenLevels still true but curTime 0
                    // is removed as well.
                    if (!myStatusEffect.keepBetweenLevels || myStatusEffect.curTime == 0)
                    {
                        RemoveStatusEffect(myStatusEffect.statusEffectName);
                        startOver = true;
                        break;//remove one and restart loop becuase we got an error
                    }
                }
            } while (startOver);
        }
        removingAllStatusEffects = false;
    }
    /// <summary>
    /// Removes traits that have no status effect of the same name, so traits added alongside active
    /// effects survive. removingAllTraits stays raised during the call.
    /// </summary>
    public void RemoveAllTraits()
    {
        removingAllTraits = true;
        if (TraitList != null)
        {
            bool startOver;
            do
            {
                startOver = false;
                foreach (Trait myTrait in TraitList)
                {
                    if (!hasStatusEffect(myTrait.traitName))
                    {
                        RemoveTrait(myTrait.traitName);
                        startOver = true;
                        break;//remove one and restart loop becuase we got an error
                    }
                }
            } while (startOver);
        }
        removingAllTraits = false;
    }

    /// <summary>
    /// Strips the traits the character started with, and original traits that were upgraded, while
    /// keeping IncreaseStatEvery2Levels and Bodyguard. It iterates over a separate list built
    /// first, so TraitList is not enumerated while traits are removed.
    /// </summary>
    public void RemoveOriginalTraits()
    {
        if (TraitList != null)
        {
            List<Trait> nonAddedTraitList = new List<Trait>();
            foreach (Trait myTrait in TraitList)
            {
                // Traits added in game are left alone unless they upgraded an original trait.
                if (!myTrait.addedInGame || myTrait.upgradedOriginalTrait)
                {
                    //Protect the trait giving statuses that would oterhwise disappear, otherwise store them in a list to later be removed
                    if (myTrait.traitName != "IncreaseStatEvery2Levels" && myTrait.traitName != "Bodyguard")
                    {
                        nonAddedTraitList.Add(myTrait);
                    }
                }
            }
            bool startOver;
            do
            {
                startOver = false;
                foreach (Trait myTrait in nonAddedTraitList)
                {
                    // A trait backed by an active effect of the same name is kept.
                    if (!hasStatusEffect(myTrait.traitName))
                    {
                        RemoveTrait(myTrait.traitName);
                        // The trait is dropped from the working list as well, and the foreach
                        // breaks at once because that list was just changed. The next pass then
                        // starts over on what remains.
                        nonAddedTraitList.Remove(myTrait);
                        startOver = true;
                        break;//remove one and restart loop becuase we got an error
                    }
                }
            } while (startOver);
        }
    }
}
