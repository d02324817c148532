/*
 * Awards skill points to a player agent and handles levelling up. AddPoints drops awards for
 * non-player agents, after game over and during level transitions, and in multiplayer it forwards
 * or drops awards for players that are not local; otherwise it starts the AddPointsLate coroutine.
 * That coroutine waits briefly and turns the award name and extraNum into a base value. It then
 * applies trait and level multipliers and adds the result to the per-player totals in
 * gc.sessionData. When the total reaches findLevelThreshold it raises the level and grants the
 * level-up rewards, healing and feedback. RevertAllVars clears levelsGained and justGainedLevel.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Expects an Agent on the same GameObject; every award is stored by indexing the session arrays
/// with agent.isPlayer.
/// </summary>
public class SkillPoints : MonoBehaviour
{
    GameController gc;
    Agent agent;
    /// <summary>
    /// Counts level-ups granted by this component since the last RevertAllVars, incremented
    /// together with gc.sessionData.levelsGained.
    /// </summary>
    public int levelsGained;
    /// <summary>
    /// True for 0.1 seconds after a level-up, until CancelJustGainedLevel clears it.
    /// </summary>
    public bool justGainedLevel;

    void Awake()
    {
        // Caches the global controller and the sibling Agent; AddPoints dereferences both, so it
        // must not run before Awake.
        gc = GameController.gameController;
        agent = GetComponent<Agent>();
    }

    /// <summary>
    /// Resets only this component's counters, not the session-wide skill points or levels.
    /// </summary>
    public void RevertAllVars()
    {
        levelsGained = 0;
        justGainedLevel = false;
    }

    /// <summary>
    /// Shorthand for a single award; extraNum 1 is the count or tier most cases below expect.
    /// </summary>
    public void AddPoints(string pointsType)
    {
        AddPoints(pointsType, 1);
    }

    public void AddPoints(string pointsType, int extraNum)
    {
        // Only player agents (isPlayer above zero) earn points, and nothing is awarded once the
        // game is over or while a level transition runs.
        if (agent.isPlayer > 0 && !gc.mainGUI.questNotification.gameIsOver && !gc.levelTransitioning)
        {
            if (gc.multiplayerMode)
            {
                // On the server, an award for a player that is not local is sent on through
                // objectMult's RPC call and is not applied here.
                if (gc.serverPlayer && !agent.localPlayer)
                {
                    agent.objectMult.CallRpcAddSkillPoints(pointsType, extraNum);
                    return;
                }
                else if (!gc.serverPlayer && !agent.localPlayer)
                {
                    // A client ignores awards for players it does not control.
                    return;
                }
                else if (!gc.serverPlayer && gc.mainGUI.doingInitialCharacterSelect)
                {
                    // A client also drops awards for its own player during the initial character
                    // select.
                    return;
                }
            }

            // The award is applied later by a coroutine, so callers return at once and points
            // appear after the delay in AddPointsLate.
            StartCoroutine(AddPointsLate(pointsType, extraNum));
        }
    }

    /// <summary>
    /// Applies one award after a short delay: compute base points, scale them, add them to the
    /// session total, clamp on losses, then test for a level-up and show feedback. An unknown
    /// pointsType leaves points at 0, and a zero award skips everything after the switch.
    /// </summary>
    public IEnumerator AddPointsLate(string pointsType, int extraNum)
    {
        // Frequent small awards (destruction and fire extinguishing) wait only one frame; all
        // others wait 0.3 seconds of scaled time.
        if (pointsType == "DestructionPoints" || pointsType == "DestructionPoints2" || pointsType == "FireExtinguishPoints")
        {
            yield return null;
        }
        else
        {
            yield return new WaitForSeconds(0.3f);
        }

        // In single-player, if the game is paused, the award waits until time runs again and then
        // another 0.2 seconds, so it is shown only after the pause.
        if (Time.timeScale == 0 && !gc.multiplayerMode)
        {
            while (Time.timeScale == 0)
            {
                yield return null;
            }

            yield return new WaitForSeconds(0.2f);
        }

        int points = 0;
        // Marks the small repeated awards whose pop-up and skill bar animation are suppressed
        // further down.
        bool endlessPointsTrend = false;

        switch (pointsType)
        {
            case "KillPoints":
                {
                    points = 50;
                    break;
                }
            // Rule shared by the Innocent cases: a TheLaw agent loses points unless
            // superSpecialAbility is active, LessArrestXPLoss halves that loss and NoArrestXPLoss
            // removes it, and any other agent gets 10. LessArrestXPLoss is tested first, so an
            // agent with both traits still takes the halved loss.
            case "KillPointsInnocent":
                {
                    if (agent.statusEffects.hasTrait("TheLaw") && agent.statusEffects.hasTrait("LessArrestXPLoss") && !agent.oma.superSpecialAbility)
                    {
                        points = (-20);
                    }
                    else if (agent.statusEffects.hasTrait("TheLaw") && agent.statusEffects.hasTrait("NoArrestXPLoss") && !agent.oma.superSpecialAbility)
                    {
                        points = 0;
                    }
                    else if (agent.statusEffects.hasTrait("TheLaw") && !agent.oma.superSpecialAbility)
                    {
                        points = (-40);
                    }
                    else
                    {
                        points = 10;
                    }
                    break;
                }
            case "KnockOutPoints":
                {
                    points = 75;
                    break;
                }
            case "KnockOutPointsInnocent":
                {
                    if (agent.statusEffects.hasTrait("TheLaw") && agent.statusEffects.hasTrait("LessArrestXPLoss") && !agent.oma.superSpecialAbility)
                    {
                        points = (-20);
                    }
                    else if (agent.statusEffects.hasTrait("TheLaw") && agent.statusEffects.hasTrait("NoArrestXPLoss") && !agent.oma.superSpecialAbility)
                    {
                        points = 0;
                    }
                    else if (agent.statusEffects.hasTrait("TheLaw") && !agent.oma.superSpecialAbility)
                    {
                        points = (-40);
                    }
                    else
                    {
                        points = 10;
                    }
                    break;
                }
            case "KillPointsRival":
                {
                    points = 150;
                    break;
                }
            case "KnockOutPointsRival":
                {
                    points = 150;
                    break;
                }
            case "ArrestedPoints":
                {
                    points = 100;
                    break;
                }
            case "ArrestedPointsInnocent":
                {
                    if (agent.statusEffects.hasTrait("TheLaw") && agent.statusEffects.hasTrait("LessArrestXPLoss") && !agent.oma.superSpecialAbility)
                    {
                        points = (-40);
                    }
                    else if (agent.statusEffects.hasTrait("TheLaw") && agent.statusEffects.hasTrait("NoArrestXPLoss") && !agent.oma.superSpecialAbility)
                    {
                        points = 0;
                    }
                    else if (agent.statusEffects.hasTrait("TheLaw") && !agent.oma.superSpecialAbility)
                    {
                        points = (-80);
                    }
                    else
                    {
                        points = 10;
                    }
                    break;
                }
            case "IndirectlyKill":
                {
                    points = 30;
                    break;
                }
            case "IndirectlyKillInnocent":
                {
                    if (agent.statusEffects.hasTrait("TheLaw") && agent.statusEffects.hasTrait("LessArrestXPLoss") && !agent.oma.superSpecialAbility)
                    {
                        points = (-15);
                    }
                    else if (agent.statusEffects.hasTrait("TheLaw") && agent.statusEffects.hasTrait("NoArrestXPLoss") && !agent.oma.superSpecialAbility)
                    {
                        points = 0;
                    }
                    else if (agent.statusEffects.hasTrait("TheLaw") && !agent.oma.superSpecialAbility)
                    {
                        points = (-30);
                    }
                    else
                    {
                        points = 10;
                    }
                    break;
                }
            case "IndirectlyKillRival":
                {
                    points = 90;
                    break;
                }
            case "FindTreasure":
                {
                    points = 100;
                    // The treasure statistic is counted here, inside the switch, whatever the
                    // scaled point total turns out to be.
                    gc.stats.AddToStat(agent, "TreasuresFound", 1);
                    break;
                }
            // extraNum is the number freed, so 3 slaves give 150 base points. For more than one,
            // pointsType switches to the plural name, which later selects the label given to the
            // skill bar or status text.
            case "FreedSlave":
                {
                    points = (50 * extraNum);

                    if (extraNum > 1)
                    {
                        pointsType = "FreedSlaves";
                    }

                    break;
                }
            // Same pattern as FreedSlave at 20 points each.
            case "FreedPrisoner":
                {
                    points = (20 * extraNum);

                    if (extraNum > 1)
                    {
                        pointsType = "FreedPrisoners";
                    }

                    break;
                }
            case "Enslaved":
                {
                    points = 30;
                    break;
                }
            case "Joke":
                {
                    // Scales linearly with extraNum.
                    points = 30 * extraNum;
                    break;
                }
            // extraNum is a tier from 1 to 3 worth 10, 20 or 30; any other value gives 0 and so no
            // award at all.
            case "StealPoints":
                {
                    if (extraNum == 1)
                    {
                        points = 10;
                    }
                    else if (extraNum == 2)
                    {
                        points = 20;
                    }
                    else if (extraNum == 3)
                    {
                        points = 30;
                    }

                    break;
                }
            // Same tiers as StealPoints, but a TheLaw agent without superSpecialAbility or
            // NoStealPenalty loses points: halved with LessArrestXPLoss and none with
            // NoArrestXPLoss. Such an agent with neither trait loses 20 on tier 2.
            case "StealPointsNegative":
                {
                    if (agent.statusEffects.hasTrait("TheLaw") && agent.statusEffects.hasTrait("LessArrestXPLoss") && !agent.oma.superSpecialAbility && !agent.statusEffects.hasTrait("NoStealPenalty"))
                    {
                        if (extraNum == 1)
                        {
                            points = (-5);
                        }
                        else if (extraNum == 2)
                        {
                            points = (-10);
                        }
                        else if (extraNum == 3)
                        {
                            points = (-15);
                        }
                    }
                    else if (agent.statusEffects.hasTrait("TheLaw") && agent.statusEffects.hasTrait("NoArrestXPLoss") && !agent.oma.superSpecialAbility && !agent.statusEffects.hasTrait("NoStealPenalty"))
                    {
                        points = 0;
                    }
                    else if (agent.statusEffects.hasTrait("TheLaw") && !agent.oma.superSpecialAbility && !agent.statusEffects.hasTrait("NoStealPenalty"))
                    {
                        if (extraNum == 1)
                        {
                            points = (-10);
                        }
                        else if (extraNum == 2)
                        {
                            points = (-20);
                        }
                        else if (extraNum == 3)
                        {
                            points = (-30);
                        }
                    }
                    else
                    {
                        if (extraNum == 1)
                        {
                            points = 10;
                        }
                        else if (extraNum == 2)
                        {
                            points = 20;
                        }
                        else if (extraNum == 3)
                        {
                            points = 30;
                        }
                    }

                    break;
                }
            // Same TheLaw conditions as StealPointsNegative, with a single tier: −10, 0 or −15 for
            // TheLaw agents, and +15 for everyone else.
            case "PickpocketPoints":
                {
                    if (agent.statusEffects.hasTrait("TheLaw") && agent.statusEffects.hasTrait("LessArrestXPLoss") && !agent.oma.superSpecialAbility && !agent.statusEffects.hasTrait("NoStealPenalty"))
                    {
                        points = (-10);
                    }
                    else if (agent.statusEffects.hasTrait("TheLaw") && agent.statusEffects.hasTrait("NoArrestXPLoss") && !agent.oma.superSpecialAbility && !agent.statusEffects.hasTrait("NoStealPenalty"))
                    {
                        points = 0;
                    }
                    else if (agent.statusEffects.hasTrait("TheLaw") && !agent.oma.superSpecialAbility && !agent.statusEffects.hasTrait("NoStealPenalty"))
                    {
                        points = (-15);
                    }
                    else
                    {
                        points = 15;
                    }

                    break;
                }
            case "LockpickPoints":
                {
                    points = 20;
                    break;
                }
            case "UnlockSafePoints":
                {
                    points = 20;
                    break;
                }
            case "DisarmDetonatorPoints":
                {
                    points = 20;
                    break;
                }
            case "HackPoints":
                {
                    points = 20;
                    break;
                }
            case "RemoveWindowPoints":
                {
                    points = 20;
                    break;
                }
            case "PoisonAirPoints":
                {
                    points = 20;
                    break;
                }
            case "TamperGeneratorPoints":
                {
                    points = 20;
                    break;
                }
            case "TamperPoliceBoxPoints":
                {
                    points = 20;
                    break;
                }
            case "TamperLaserEmitterPoints":
                {
                    points = 20;
                    break;
                }
            case "TamperSatelliteDishPoints":
                {
                    points = 20;
                    break;
                }
            case "RemoveSlaveHelmetPoints":
                {
                    points = 20;
                    break;
                }
            // Destruction and fire awards are tiny and frequent; endlessPointsTrend hides their
            // individual feedback.
            case "DestructionPoints":
                {
                    points = 1;
                    endlessPointsTrend = true;
                    break;
                }
            case "DestructionPoints2":
                {
                    points = 2;
                    endlessPointsTrend = true;
                    break;
                }
            case "FireExtinguishPoints":
                {
                    points = 5;
                    endlessPointsTrend = true;
                    break;
                }
            case "ShakedownPoints":
                {
                    points = 100;
                    break;
                }
            case "ShakedownFailPoints":
                {
                    points = (-100);
                    break;
                }
            case "WonElectionPoints":
                {
                    points = 1000;
                    break;
                }
            case "NotAlertedBonus":
                {
                    points = 100;
                    break;
                }
            case "NoKillBonus":
                {
                    points = 100;
                    break;
                }
            // Every tier from 1 to 5 is worth 300; an extraNum outside that range gives no award.
            case "CompleteMission":
                {
                    if (extraNum == 1)
                    {
                        points = 300;
                    }
                    else if (extraNum == 2)
                    {
                        points = 300;
                    }
                    else if (extraNum == 3)
                    {
                        points = 300;
                    }
                    else if (extraNum == 4)
                    {
                        points = 300;
                    }
                    else if (extraNum == 5)
                    {
                        points = 300;
                    }

                    break;
                }
            // Half of CompleteMission, with the same 1 to 5 range.
            case "CompleteMissionReduced":
                {
                    if (extraNum == 1)
                    {
                        points = 150;
                    }
                    else if (extraNum == 2)
                    {
                        points = 150;
                    }
                    else if (extraNum == 3)
                    {
                        points = 150;
                    }
                    else if (extraNum == 4)
                    {
                        points = 150;
                    }
                    else if (extraNum == 5)
                    {
                        points = 150;
                    }

                    break;
                }
            case "CompleteMissionFindBombs":
                {
                    points = 700;
                    break;
                }
            case "TwoPlayerWinner1":
                {
                    points = 200;
                    break;
                }
            case "TwoPlayerWinner2":
                {
                    points = 200;
                    break;
                }
            case "Destruction":
                {
                    points = 200;
                    break;
                }
            case "NoDestruction":
                {
                    points = 200;
                    break;
                }
            case "StoleLots":
                {
                    points = 200;
                    break;
                }
            case "OnlyFists":
                {
                    points = 200;
                    break;
                }
            case "NoGuns":
                {
                    points = 200;
                    break;
                }
            case "NoAngerLevel":
                {
                    points = 100;
                    break;
                }
            case "NoKillLevel":
                {
                    points = 100;
                    break;
                }
            case "Massacre":
                {
                    points = 100;
                    break;
                }
            case "ManySleeping":
                {
                    points = 100;
                    break;
                }
            case "TimeBonus":
                {
                    points = 100;
                    break;
                }
            case "NoDamageTaken":
                {
                    points = 100;
                    break;
                }
            case "ElectabilityBonus":
                {
                    points = 100;
                    break;
                }
            case "KilledRobot":
                {
                    points = 1000;
                    break;
                }
            case "BigQuestBonusFloor":
                {
                    points = 300;
                    break;
                }
            case "BigQuestBonusSlums":
                {
                    points = 500;
                    break;
                }
            case "BigQuestBonusIndustrial":
                {
                    points = 500;
                    break;
                }
            case "BigQuestBonusPark":
                {
                    points = 500;
                    break;
                }
            case "BigQuestBonusDowntown":
                {
                    points = 500;
                    break;
                }
            case "BigQuestBonusUptown":
                {
                    points = 500;
                    break;
                }
            case "BigQuestBonusGame":
                {
                    points = 1000;
                    break;
                }
        }

        // A zero result ends the award here, with no change to the total, no feedback and no
        // refresh of the skill text.
        if (points != 0)
        {
            // Trait multipliers apply only to gains, so losses are never enlarged by them. With
            // both traits the factors compound to about 1.95, and the value is truncated to an int
            // after each step.
            if (points > 0)
            {
                if (agent.statusEffects.hasTrait("MoreSkillPoints"))
                {
                    points = (int)(points * 1.3f);
                }

                if (agent.statusEffects.hasTrait("MoreSkillPoints2"))
                {
                    points = (int)(points * 1.5f);
                }
            }

            // Level scaling: each endless level past the first adds 7.5%, with the level capped at
            // 16, which gives at most +112.5%. QuickGame raises the step to 11.25% but caps the
            // level at 11, which is again at most +112.5%.
            float addMult = 0.075f;
            int curLevelToCheck = Mathf.Clamp(gc.sessionDataBig.curLevelEndless, 1, 16);

            if (gc.sessionDataBig.challenges.Contains("QuickGame"))
            {
                addMult *= 1.5f;
                curLevelToCheck = Mathf.Clamp(gc.sessionDataBig.curLevelEndless, 1, 11);
            }

            // Losses are scaled too. For example, a 50-point kill at endless level 5 becomes 50 ×
            // 1.3 = 65, and the cast truncates toward zero.
            points = (int)(points * (1 + ((curLevelToCheck - 1) * addMult)));

            // Running total for this player slot across the session, indexed by isPlayer.
            gc.sessionData.skillPoints[agent.isPlayer] += points;

            Color32 textColor;

            if (points < 0)
            {
                textColor = new Color32(255, 0, 0, 255);

                // A loss never takes the total below the threshold of the current level, so a
                // level is never lost. For example, at level 3 without QuickGame the floor is
                // findLevelThreshold(2) = 3000.
                if (gc.sessionData.skillPoints[agent.isPlayer] < findLevelThreshold(gc.sessionData.skillLevel[agent.isPlayer] - 1))
                {
                    gc.sessionData.skillPoints[agent.isPlayer] = findLevelThreshold(gc.sessionData.skillLevel[agent.isPlayer] - 1);
                }
            }
            else
            {
                textColor = new Color32(255, 216, 0, 255);
            }

            // Checked once per award, so an award large enough to pass two thresholds raises the
            // level by only one here; a later award that reaches this test raises it again.
            if (gc.sessionData.skillPoints[agent.isPlayer] >= findLevelThreshold(gc.sessionData.skillLevel[agent.isPlayer]))
            {
                gc.audioHandler.Play(agent, "LevelUp");

                // The lighting effect is triggered only for player 1.
                if (agent.isPlayer == 1)
                {
                    gc.alienFX.GainLevel();
                }

                gc.sessionData.skillLevel[agent.isPlayer]++;
                levelsGained++;
                gc.sessionData.levelsGained[agent.isPlayer]++;
                justGainedLevel = true;
                // Starts the 0.1 second timer that clears justGainedLevel.
                StartCoroutine(CancelJustGainedLevel());

                if (gc.unlocks.CanDoUnlocks())
                {
                    // With MoreSkillPoints2 the nugget reward per level-up is 2 instead of 3.
                    if (agent.statusEffects.hasTrait("MoreSkillPoints2"))
                    {
                        gc.unlocks.AddNuggets(2);
                        gc.spawnerMain.SpawnStatusText(agent, "ItemPickupSlower", "Nuggets", "Item", "Add2Nuggets", "");
                    }
                    else
                    {
                        gc.unlocks.AddNuggets(3);
                        gc.spawnerMain.SpawnStatusText(agent, "ItemPickupSlower", "Nuggets", "Item", "Add3Nuggets", "");
                    }
                }

                agent.objectMult.SendChatAnnouncement("LevelUp", gc.sessionData.skillLevel[agent.isPlayer].ToString(), "");

                if (agent.localPlayer)
                {
                    // Empties the local skill bar's fill along the x axis for the new level.
                    agent.skillBar.dTr.localScale = new Vector3(0, agent.skillBar.dTr.localScale.y, agent.skillBar.dTr.localScale.z);
                }

                // The level-up text is skipped once the agent has finished the level.
                if (!agent.finishedLevel)
                {
                    gc.spawnerMain.SpawnStatusText(agent, "LevelUp", "LevelUp", "Interface");
                }

                // On every even level, this trait raises one randomly chosen stat that is not yet
                // at 3. When the agent is possessing or transforming, the stat goes to the
                // player's backup agent, chosen by isPlayer offline and by playerColor in
                // multiplayer.
                if (agent.statusEffects.hasTrait("IncreaseStatEvery2Levels"))
                {
                    Agent targetAgent = agent;

                    if (agent.possessing || agent.transforming)
                    {
                        if (!gc.multiplayerMode)
                        {
                            if (agent.isPlayer == 1)
                            {
                                targetAgent = gc.backupAgent1;
                            }

                            if (agent.isPlayer == 2)
                            {
                                targetAgent = gc.backupAgent2;
                            }

                            if (agent.isPlayer == 3)
                            {
                                targetAgent = gc.backupAgent3;
                            }

                            if (agent.isPlayer == 4)
                            {
                                targetAgent = gc.backupAgent4;
                            }
                        }
                        else
                        {
                            if (agent.playerColor == 1)
                            {
                                targetAgent = gc.backupAgent1;
                            }

                            if (agent.playerColor == 2)
                            {
                                targetAgent = gc.backupAgent2;
                            }

                            if (agent.playerColor == 3)
                            {
                                targetAgent = gc.backupAgent3;
                            }

                            if (agent.playerColor == 4)
                            {
                                targetAgent = gc.backupAgent4;
                            }
                        }
                    }

                    if (gc.sessionData.skillLevel[agent.isPlayer] % 2 == 0)
                    {
                        // Runs only if some stat is not at 3. The draw below repeats until it
                        // picks such a stat, so this guard is what lets the loop end.
                        if (targetAgent.strengthStatMod != 3 || targetAgent.enduranceStatMod != 3 || targetAgent.accuracyStatMod != 3 || targetAgent.speedStatMod != 3)
                        {
                            string ret = "";
                            bool checkVar = false;

                            do
                            {
                                // Draws a stat name with gc.Choose; the checks below reject a stat
                                // already at 3 and draw again.
                                ret = gc.Choose("Strength", "Endurance", new string[] { "Accuracy", "Speed" });
                                checkVar = true;

                                if (ret == "Strength" && targetAgent.strengthStatMod == 3)
                                {
                                    checkVar = false;
                                }
                                else if (ret == "Endurance" && targetAgent.enduranceStatMod == 3)
                                {
                                    checkVar = false;
                                }
                                else if (ret == "Accuracy" && targetAgent.accuracyStatMod == 3)
                                {
                                    checkVar = false;
                                }
                                else if (ret == "Speed" && targetAgent.speedStatMod == 3)
                                {
                                    checkVar = false;
                                }
                            }
                            while (!checkVar);

                            switch (ret)
                            {
                                case "Strength":
                                    {
                                        targetAgent.SetStrength(targetAgent.strengthStatMod + 1, true);
                                        gc.spawnerMain.SpawnStatusText(agent, "BuffSpecial", "Strength", "BuffSpecial", "");
                                        break;
                                    }
                                case "Endurance":
                                    {
                                        targetAgent.SetEndurance(targetAgent.enduranceStatMod + 1, true);
                                        gc.spawnerMain.SpawnStatusText(agent, "BuffSpecial", "Endurance", "BuffSpecial", "");
                                        break;
                                    }
                                case "Accuracy":
                                    {
                                        targetAgent.SetAccuracy(targetAgent.accuracyStatMod + 1, true);
                                        gc.spawnerMain.SpawnStatusText(agent, "BuffSpecial", "Accuracy", "BuffSpecial", "");
                                        break;
                                    }
                                case "Speed":
                                    {
                                        targetAgent.SetSpeed(targetAgent.speedStatMod + 1, true);
                                        gc.spawnerMain.SpawnStatusText(agent, "BuffSpecial", "Speed", "BuffSpecial", "");
                                        break;
                                    }
                            }
                        }
                    }
                }

                // A level-up heals fully when the agent is alive and the demo is not over;
                // otherwise fullHealthAfterResurrect defers the heal. A possessing agent has its
                // backup body healed instead of the possessed one.
                if (agent.health > 0 && !gc.menuGUI.demoOver)
                {
                    if (agent.possessing)
                    {
                        if (!gc.multiplayerMode)
                        {
                            if (agent.isPlayer == 1)
                            {
                                gc.backupAgent1.health = gc.backupAgent1.healthMax;
                            }

                            if (agent.isPlayer == 2)
                            {
                                gc.backupAgent2.health = gc.backupAgent2.healthMax;
                            }

                            if (agent.isPlayer == 3)
                            {
                                gc.backupAgent3.health = gc.backupAgent3.healthMax;
                            }

                            if (agent.isPlayer == 4)
                            {
                                gc.backupAgent4.health = gc.backupAgent4.healthMax;
                            }
                        }
                        else
                        {
                            if (agent.playerColor == 1)
                            {
                                gc.backupAgent1.health = gc.backupAgent1.healthMax;
                            }

                            if (agent.playerColor == 2)
                            {
                                gc.backupAgent2.health = gc.backupAgent2.healthMax;
                            }

                            if (agent.playerColor == 3)
                            {
                                gc.backupAgent3.health = gc.backupAgent3.healthMax;
                            }

                            if (agent.playerColor == 4)
                            {
                                gc.backupAgent4.health = gc.backupAgent4.healthMax;
                            }
                        }

                        gc.spawnerMain.SpawnStatusText(agent, "HealthUpSlower", "FullHealth", "StatusEffect");
                    }
                    else
                    {
                        agent.statusEffects.ChangeHealth(agent.healthMax);
                    }
                }
                else
                {
                    agent.fullHealthAfterResurrect = true;
                }

                // Four-player mode shows floating status text; other modes animate the skill bar
                // with the amount and the yellow colour chosen above.
                if (agent.localPlayer && !endlessPointsTrend)
                {
                    if (gc.fourPlayerMode)
                    {
                        SpawnSkillPointsStatusText(pointsType, points);
                    }
                    else
                    {
                        agent.skillBar.StartChange(true);
                        agent.skillBar.StartAnim(points, pointsType, textColor);
                    }
                }

                // The big quest text gets true on this level-up path and false on the plain path
                // below.
                if (agent.completingBigQuestLevel)
                {
                    gc.quests.SpawnBigQuestCompletedText2(agent, true);
                }
                else if (agent.failingBigQuestLevel)
                {
                    gc.quests.SpawnBigQuestFailedText2(agent, true);
                }
            }
            else
            {
                // Without a level-up, the big quest result text is shown only in four-player mode,
                // right after the status text.
                if (agent.localPlayer && !endlessPointsTrend)
                {
                    if (gc.fourPlayerMode)
                    {
                        SpawnSkillPointsStatusText(pointsType, points);

                        if (agent.completingBigQuestLevel)
                        {
                            gc.quests.SpawnBigQuestCompletedText2(agent, false);
                        }
                        else if (agent.failingBigQuestLevel)
                        {
                            gc.quests.SpawnBigQuestFailedText2(agent, false);
                        }
                    }
                    else
                    {
                        agent.skillBar.StartChange(false);
                        agent.skillBar.StartAnim(points, pointsType, textColor);
                    }
                }
            }

            // Refreshes the displayed total for every nonzero award, including destruction and
            // fire awards whose animation was suppressed.
            if (agent.localPlayer)
            {
                agent.skillBar.UpdateSkillText();
            }
        }
    }

    /// <summary>
    /// Each level-up starts its own timer; with overlapping level-ups, the first timer to finish
    /// clears the flag.
    /// </summary>
    IEnumerator CancelJustGainedLevel()
    {
        yield return new WaitForSeconds(0.1f);
        justGainedLevel = false;
    }

    /// <summary>
    /// Shows an award as floating text over the agent, using SkillPointsUp for zero or more and
    /// SkillPointsDown for losses. myString joins the localized name and the signed amount, such as
    /// the name followed by " +65"; a negative amount already carries its minus sign.
    /// </summary>
    public void SpawnSkillPointsStatusText(string pointsType, int myPoints)
    {
        string myString = gc.nameDB.GetName(pointsType, "Interface");

        if (myPoints >= 0)
        {
            myString = myString + " +" + myPoints.ToString();
            gc.spawnerMain.SpawnStatusText(agent, "SkillPointsUp", pointsType, "SkillPointsUp", myPoints.ToString());
            Debug.Log(myString);
        }
        else
        {
            myString = myString + " " + myPoints.ToString();
            gc.spawnerMain.SpawnStatusText(agent, "SkillPointsDown", pointsType, "SkillPointsDown", myPoints.ToString());
        }
    }

    /// <summary>
    /// Returns the total points needed to pass skillLevel: base × n(n+1)/2, a triangular series.
    /// Without QuickGame, levels 1, 2 and 3 need 1000, 3000 and 6000; QuickGame uses a base of 800,
    /// so level 2 needs 2400. Levels 0 and −1 both give 0.
    /// </summary>
    public int findLevelThreshold(int skillLevel)
    {
        int retVal = 1000;

        if (gc.sessionDataBig.challenges.Contains("QuickGame"))
        {
            retVal = 800; // Faster leveling
        }

        return retVal * ((skillLevel) * (skillLevel + 1) / 2);
    }

    /// <summary>
    /// Sets treasureVal to 1 on every item in gc.itemList and in each chest's inventory whose value
    /// equals treasureVal.
    /// </summary>
    public void RemoveTreasureVal(int treasureVal)
    {
        for (int i = 0; i < gc.itemList.Count; i++)
        {
            if (gc.itemList[i].invItem.treasureVal == treasureVal)
            {
                gc.itemList[i].invItem.treasureVal = 1;
            }
        }

        for (int i = 0; i < gc.chestList.Count; i++)
        {
            for (int i2 = 0; i2 < gc.chestList[i].objectInvDatabase.InvItemList.Count; i2++)
            {
                if (gc.chestList[i].objectInvDatabase.InvItemList[i2].treasureVal == treasureVal)
                {
                    gc.chestList[i].objectInvDatabase.InvItemList[i2].treasureVal = 1;
                }
            }
        }
    }
}
