/*
 * Drives an agent's special ability through three entry points: a polling coroutine, a press
 * handler and a hold handler. The coroutine wakes every 0.1 seconds to show or revert a target
 * indicator, or to switch the ability slot between usable and not usable. PressedSpecialAbility
 * checks whether the ability can start and either starts it or arms it. HeldSpecialAbility
 * finishes the charge-style abilities that pressing armed: it watches a hold timer and clears the
 * shared charging flags on agent.objectMult. Every branch keys on the agent.specialAbility string.
 * Where an effect must run authoritatively, the server player (gc.serverPlayer) starts it locally,
 * while other peers send a named request through agent.objectMult.SpecialAbility.
 */
using Newtonsoft.Json;
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.AI;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using Rewired;
using DragonBones;
using UnityEngine.SocialPlatforms;

public partial class StatusEffects : MonoBehaviour
{
    /// <summary>
    /// Runs as a coroutine until startedSpecialAbilityInterfaceCheck becomes false. For most
    /// target-based abilities it uses the same target search as the press handler and the same
    /// refusal conditions, so the indicator only marks a target that pressing would accept.
    /// </summary>
    IEnumerator SpecialAbilityInterfaceCheck2()
    {
        // The flag is set here and tested at the top of each loop pass. Clearing it from elsewhere
        // ends the coroutine after the current 0.1 second wait.
        startedSpecialAbilityInterfaceCheck = true;

        while (startedSpecialAbilityInterfaceCheck)
        {
            // Any failed condition skips the whole tick, so the indicator and slot keep whatever
            // state the previous tick left them in.
            if (gc.loadComplete && agent.specialAbilityIndicator != null && agent.disappearedArcade == false && agent.inventory.buffDisplay.specialAbilitySlot != null && agent.ghost == false)
            {
                switch (agent.specialAbility)
                {
                    // Abilities with no case here, such as Charge or Lunge, never get an indicator
                    // or slot change from this loop.
                    default:
                        break;

                    case "Bite":
                        // Each targeted case follows the same pattern. A found flag starts false,
                        // and Revert runs at the end of the case whenever no target was shown, so
                        // a stale indicator disappears on the first tick its conditions fail.
                        bool biteFound = false;

                        // The health test is the inverse of the press-time refusal that says
                        // "FullOfBlood". At full health the indicator only appears with
                        // superSpecialAbility or the BiteFullHealth trait. It also never appears
                        // while the agent is already biting someone.
                        if ((agent.health < agent.healthMax || agent.oma.superSpecialAbility || hasTrait("BiteFullHealth")) && agent.bitingAgent == null && CanShowSpecialAbilityIndicator())
                        { 
                            // The "as" cast turns a found object that isn't an Agent into null,
                            // and that case is then handled like no target.
                            Agent newContainer = FindSpecialAbilityObject() as Agent;

                            if (newContainer != null)
                            {
                                agent.specialAbilityIndicator.ShowIndicator(newContainer, "Bite");
                                biteFound = true;
                            }
                        }

                        if (biteFound == false)
                            agent.specialAbilityIndicator.Revert();
                        break;

                    case "Cannibalize":
                        bool cannibalizeFound = false;

                        if (agent.bitingAgent == null && CanShowSpecialAbilityIndicator())
                        {
                            Agent newContainer = FindSpecialAbilityObject() as Agent;

                            if (newContainer != null)
                            {
                                // Shown when the agent is hurt, or when the target's agentName
                                // equals bigQuestTarget1 and bigQuestObjectCount is 0. For
                                // example, at full health with that target and a count of 0 it
                                // shows; with a count of 1 it reverts. This is the exact inverse
                                // of the press-time "CannibalizeFull" refusal.
                                if (agent.health < agent.healthMax || (newContainer.agentName == agent.oma.bigQuestTarget1 && agent.oma.bigQuestObjectCount == 0))
                                {
                                    agent.specialAbilityIndicator.ShowIndicator(newContainer, "Cannibalize");
                                    cannibalizeFound = true;
                                }
                            }
                        }

                        if (cannibalizeFound == false)
                            agent.specialAbilityIndicator.Revert();
                        break;

                    case "ChloroformHankie":
                        bool chloroformFound = false;

                        // Chloroform is only offered while the equipped ability's invItemCount is
                        // zero. It finds its target through CanSpecialAttack(false) rather than
                        // FindSpecialAbilityObject.
                        if (agent.inventory.equippedSpecialAbility.invItemCount == 0 && CanShowSpecialAbilityIndicator())
                        {
                            Agent newContainer = CanSpecialAttack(false);

                            if (newContainer != null)
                            {
                                agent.specialAbilityIndicator.ShowIndicator(newContainer, "Chloroform");
                                chloroformFound = true;
                            }

                            // The slot is made usable whenever the outer condition holds, even if
                            // no target was found. In that case the indicator reverts but the slot
                            // stays usable.
                            agent.inventory.buffDisplay.specialAbilitySlot.MakeUsable();
                        }

                        if (chloroformFound == false)
                            agent.specialAbilityIndicator.Revert();
                        break;

                    case "Enslave":
                        bool enslaveFound = false;

                        // Enslave and Handcuffs both block on arrestingAgent, so neither indicator
                        // shows while the agent is in the middle of an arrest.
                        if (agent.arrestingAgent == null && CanShowSpecialAbilityIndicator())
                        {
                            Agent newContainer = FindSpecialAbilityObject() as Agent;

                            if (newContainer != null)
                            {
                                agent.specialAbilityIndicator.ShowIndicator(newContainer, "Enslave");
                                enslaveFound = true;
                            }
                        }

                        if (enslaveFound == false)
                            agent.specialAbilityIndicator.Revert();
                        break;

                    case "Handcuffs":
                        bool handcuffsFound = false;

                        if (agent.arrestingAgent == null && CanShowSpecialAbilityIndicator())
                        {
                            Agent newContainer = FindSpecialAbilityObject() as Agent;

                            if (newContainer != null)
                            {
                                // The label depends on the target's IsInnocent check against this
                                // agent. With superSpecialAbility the label is always "Guilty",
                                // whatever the innocence result.
                                if (newContainer.statusEffects.IsInnocent(agent) && agent.oma.superSpecialAbility == false)
                                    agent.specialAbilityIndicator.ShowIndicator(newContainer, "Handcuffs", "Innocent");
                                else
                                    agent.specialAbilityIndicator.ShowIndicator(newContainer, "Handcuffs", "Guilty");

                                handcuffsFound = true;
                            }
                        }

                        if (handcuffsFound == false)
                            agent.specialAbilityIndicator.Revert();
                        break;

                    case "MechTransform":
                        bool mechTransformFound = false;

                        // The indicator for transforming is offered only when the agent isn't
                        // arresting someone and the equipped ability's invItemCount is zero.
                        if (agent.arrestingAgent == null && agent.inventory.equippedSpecialAbility.invItemCount == 0 && CanShowSpecialAbilityIndicator())
                        {
                            Agent newContainer = FindSpecialAbilityObject() as Agent;

                            if (newContainer != null)
                            {
                                agent.specialAbilityIndicator.ShowIndicator(newContainer, "MechTransform");

                                mechTransformFound = true;
                            }
                        }

                        if (mechTransformFound == false)
                            agent.specialAbilityIndicator.Revert();
                        break;

                    // This ability uses no indicator. It only toggles slot usability, and each
                    // early break leaves the case with the slot marked not usable.
                    case "InvisibleLimitedItem":
                        if (agent.invisible)
                        {
                            agent.inventory.buffDisplay.specialAbilitySlot.MakeNotUsable();
                            break;
                        }

                        // A nonzero invItemCount blocks use, matching the second refusal in the
                        // press handler.
                        if (agent.inventory.equippedSpecialAbility.invItemCount > 0)
                        {
                            agent.inventory.buffDisplay.specialAbilitySlot.MakeNotUsable();
                            break;
                        }

                        // When CanShowSpecialAbilityIndicator is false, nothing below runs and the
                        // slot keeps its previous usability.
                        if (CanShowSpecialAbilityIndicator())
                        {
                            bool canBecomeInvisible = true;

                            // Looks for any living active agent other than this one that has line
                            // of sight to it. The agent counts only if its relationship isn't
                            // "Aligned" or "Loyal", its employer isn't this agent and it isn't
                            // hidden. The first such watcher makes the slot not usable, and the
                            // inner break leaves only this loop, not the switch.
                            for (int i = 0; i < gc.activeBrainAgentList.Count; i++)
                            {
                                Agent brainAgent = gc.activeBrainAgentList[i];

                                if (brainAgent != agent && brainAgent.dead == false)
                                {
                                    Relationship relationship = brainAgent.relationships.GetRelationship(agent);

                                    if (relationship.HasLOS() && relationship.relType != "Aligned" && relationship.relType != "Loyal" && brainAgent.employer != agent && brainAgent.oma.hidden == false)
                                    {
                                        agent.inventory.buffDisplay.specialAbilitySlot.MakeNotUsable();
                                        canBecomeInvisible = false;
                                        break;
                                    }
                                }
                            }

                            if (canBecomeInvisible)
                            {
                                // Security cameras are checked only when no agent was watching. A
                                // camera blocks invisibility only if it is functional, not
                                // destroyed, and lists this agent in agentsInView.
                                for (int i = 0; i < gc.objectRealList.Count; i++)
                                {
                                    // Cameras are found by objectName and then cast, so the cast
                                    // relies on every object with that name being a SecurityCam.
                                    if (gc.objectRealList[i].objectName == "SecurityCam")
                                    {
                                        SecurityCam securityCam = gc.objectRealList[i] as SecurityCam;

                                        if (securityCam.agentsInView.Contains(agent) && securityCam.destroyed == false && securityCam.functional)
                                        {
                                            agent.inventory.buffDisplay.specialAbilitySlot.MakeNotUsable();
                                            canBecomeInvisible = false;
                                            break;
                                        }
                                    }
                                }
                            }

                            // The slot becomes usable only after both scans pass.
                            if (canBecomeInvisible)
                                agent.inventory.buffDisplay.specialAbilitySlot.MakeUsable();
                        }
                        break;

                    case "Possess":
                        bool possessFound = false;

                        // No target is offered while the agent is already possessing someone.
                        if (agent.possessing == false && CanShowSpecialAbilityIndicator())
                        {
                            Agent newContainer = FindSpecialAbilityObject() as Agent;

                            if (newContainer != null)
                            {
                                possessFound = true;
                                agent.specialAbilityIndicator.ShowIndicator(newContainer, "Possess");
                            }
                        }

                        if (possessFound == false)
                            agent.specialAbilityIndicator.Revert();
                        break;

                    case "Toss":
                        bool tossFound = false; 

                        // Toss targets an ObjectReal instead of an Agent, and only while nothing
                        // is already hoisted.
                        if (agent.hoistingObject == null && CanShowSpecialAbilityIndicator())
                        {
                            ObjectReal newContainer = FindSpecialAbilityObject() as ObjectReal;

                            if (newContainer != null)
                            {
                                tossFound = true;
                                agent.specialAbilityIndicator.ShowIndicator(newContainer, "Toss");
                            }
                        }

                        if (tossFound == false)
                            agent.specialAbilityIndicator.Revert();
                        break;
                }
            }

            // The wait runs on every pass, skipped ticks included, so the loop never repeats
            // within a single frame.
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Returns true when the ability started, was armed, or was sent to the server. It returns
    /// false for every refusal, including those that play "CantDo", and always returns false while
    /// the agent is a ghost or teleporting. Each break inside the switch ends at the final return
    /// false.
    /// </summary>
    public bool PressedSpecialAbility()
    {
        if (agent.ghost == false && agent.teleporting == false)
        {
            switch (agent.specialAbility)
            {
                default:
                    break;
                case "Bite":
                    if (agent.bitingAgent == null)
                    {
                        Agent newContainer = FindSpecialAbilityObject() as Agent;

                        if (newContainer != null)
                        {
                            // The press-time refusal matches the Bite indicator's condition. At
                            // full health it needs superSpecialAbility or BiteFullHealth, and
                            // otherwise the agent says "FullOfBlood".
                            if (agent.health >= agent.healthMax && agent.oma.superSpecialAbility == false && hasTrait("BiteFullHealth") == false)
                            {
                                agent.SayDialogue("FullOfBlood");
                                gc.audioHandler.Play(agent, "CantDo");
                                break;
                            }

                            // Refused if another agent is already arresting or biting the target.
                            if (newContainer.gettingArrestedByAgent == null && newContainer.objectMult.gettingBitByAgent == null)
                            {
                                ExitBox(false);
                                RemoveInvisibleLimited();

                                // The facing, biting agent, sound and StartBiting setup run on
                                // every peer. Only the server runs the Bite coroutine and keeps
                                // its handle in biteCoroutine; other peers forward "Bite" with the
                                // target.
                                agent.movement.RotateToObject(newContainer);
                                agent.SetBitingAgent(newContainer);
                                gc.audioHandler.Play(agent, "Bite");
                                StartBiting(newContainer);

                                if (gc.serverPlayer)
                                    biteCoroutine = StartCoroutine(Bite(newContainer));
                                else
                                    agent.objectMult.SpecialAbility("Bite", newContainer);

                                return true;
                            }

                            // Reached when the target is busy being arrested or bitten.
                            gc.audioHandler.Play(agent, "CantDo");
                        }
                        else
                            gc.audioHandler.Play(agent, "CantDo");
                    }
                    break;
                case "Cannibalize":
                    if (agent.bitingAgent == null)
                    {
                        Agent newContainer = FindSpecialAbilityObject() as Agent;

                        if (newContainer != null)
                        {
                            // Refused at full health unless the target is the big quest target
                            // with a quest object count of 0. For example, at 40 of 40 health on
                            // any other target, the agent says "CannibalizeFull".
                            if (agent.health >= agent.healthMax && (newContainer.agentName != agent.oma.bigQuestTarget1 || agent.oma.bigQuestObjectCount != 0))
                            {
                                agent.SayDialogue("CannibalizeFull");
                                gc.audioHandler.Play(agent, "CantDo");
                                break;
                            }

                            // Unlike Bite, only another biter blocks the target; an ongoing arrest
                            // does not.
                            if (newContainer.objectMult.gettingBitByAgent == null)
                            {
                                ExitBox(false);
                                RemoveInvisibleLimited();

                                agent.movement.RotateToObject(newContainer);
                                agent.SetBitingAgent(newContainer);
                                gc.audioHandler.Play(agent, "BiteCannibal");
                                StartCannibalizing(newContainer);

                                // The coroutine handle is kept in cannibalizeCoroutine, just as
                                // Bite keeps its handle in biteCoroutine.
                                if (gc.serverPlayer)
                                    cannibalizeCoroutine = StartCoroutine(Cannibalize(newContainer));
                                else
                                    agent.objectMult.SpecialAbility("Cannibalize", newContainer);

                                return true;
                            }

                            gc.audioHandler.Play(agent, "CantDo");
                        }
                        else
                            gc.audioHandler.Play(agent, "CantDo");
                    }
                    break;
                case "Charge":
                    // Pressing only arms the charge by setting chargingSpecialCharge.
                    // HeldSpecialAbility launches it after the hold time passes and clears the
                    // flag. A press while already charging, paralyzed or mid-jump returns false
                    // with no sound.
                    if (agent.objectMult.chargingSpecialCharge == false && hasStatusEffect("Paralyzed") == false && agent.jumped == false)
                    {
                        agent.objectMult.chargingSpecialCharge = true;
                        agent.gun.HideGun();
                        gc.audioHandler.Play(agent, "ChargePrepare");
                        return true;
                    }
                    break;
                case "Enslave":
                    if (agent.arrestingAgent == null)
                    {
                        Agent newContainer = FindSpecialAbilityObject() as Agent;

                        if (newContainer != null)
                        {
                            if (newContainer.gettingArrestedByAgent == null && newContainer.objectMult.gettingBitByAgent == null)
                            {
                                bool canBeEnthralled = true;

                                // The follower limit only matters for targets that aren't already
                                // employed by this agent; re-enslaving an existing follower skips
                                // it.
                                if (newContainer.employer != agent && agent.CanHaveMoreFollowers(true) == false)
                                    canBeEnthralled = false;

                                if (canBeEnthralled)
                                {
                                    ExitBox(false);
                                    // StartEnslave receives the target. The server's Enslave
                                    // coroutine takes no argument, so it runs after that setup.
                                    StartEnslave(newContainer);

                                    if (gc.serverPlayer)
                                        StartCoroutine(Enslave());
                                    else
                                        agent.objectMult.SpecialAbility("Enslave", newContainer);

                                    return true;
                                }
                                else
                                    gc.audioHandler.Play(agent, "CantDo");
                            }
                            else
                                gc.audioHandler.Play(agent, "CantDo");
                        }
                        else
                            gc.audioHandler.Play(agent, "CantDo");
                    }
                    break;
                case "Handcuffs":
                    if (agent.arrestingAgent == null)
                    {
                        Agent newContainer = FindSpecialAbilityObject() as Agent;

                        if (newContainer != null)
                        {
                            if (newContainer.gettingArrestedByAgent == null && newContainer.objectMult.gettingBitByAgent == null)
                            {
                                ExitBox(false);
                                // As with Enslave, StartArrest receives the target before the
                                // argumentless Arrest coroutine. Note that non-server peers send
                                // the name "Arrest", not "Handcuffs".
                                StartArrest(newContainer);

                                if (gc.serverPlayer)
                                    StartCoroutine(Arrest());
                                else
                                    agent.objectMult.SpecialAbility("Arrest", newContainer);

                                return true;
                            }
                            else
                                gc.audioHandler.Play(agent, "CantDo");
                        }
                        else
                            gc.audioHandler.Play(agent, "CantDo");
                    }
                    break;
                case "InvisibleLimitedItem":
                    // Pressing is refused while already invisible or while invItemCount is above
                    // zero. The line-of-sight and camera scans from the interface check only
                    // affect the slot display.
                    if (agent.invisible)
                        gc.audioHandler.Play(agent, "CantDo");
                    else if (agent.inventory.equippedSpecialAbility.invItemCount > 0)
                        gc.audioHandler.Play(agent, "CantDo");
                    else
                    {
                        if (gc.serverPlayer == false)
                            agent.objectMult.SpecialAbility("InvisibleLimited", null);
                        else
                            StartInvisibleLimited();

                        return true;
                    }
                    break;
                case "Joke":
                    // Only one joke at a time; a press while makingJoke is set returns false with
                    // no sound.
                    if (makingJoke == false)
                    {
                        if (gc.serverPlayer)
                            StartCoroutine(Joke());
                        else
                            agent.objectMult.SpecialAbility("Joke", null);

                        return true;
                    }
                    break;
                case "Laptop":
                    // Always returns true. With a non-keyboard controller and an item targeted in
                    // the GUI, a targeted Laptop is dropped from targeting and "BeginCombine"
                    // plays instead of using the item. Every other case uses the equipped special
                    // ability item directly.
                    if (agent.mainGUI.targetItem != null && agent.controllerType != "Keyboard")
                    {
                        if (agent.mainGUI.targetItem.invItemName == "Laptop")
                        {
                            agent.mainGUI.invInterface.HideTarget();
                            gc.audioHandler.Play(agent, "BeginCombine");
                        }
                        else
                            agent.inventory.equippedSpecialAbility.UseItem();
                    }
                    else
                        agent.inventory.equippedSpecialAbility.UseItem();
                    return true;
                case "Lunge":
                    if (agent.objectMult.chargingSpecialLunge == false)
                    {
                        agent.objectMult.chargingSpecialLunge = true;
                        agent.gun.HideGun();
                        gc.audioHandler.Play(agent, "LungePrepare");
                        return true;
                    }
                    break;
                case "Possess":
                    // Only player agents can possess, and not while recentlyDepossessed is set.
                    // The checks below refuse, in this order: important quest or guard targets
                    // (unless zombified), nested possession or a secret shapeshifter, the
                    // "WerewolfB" agent, and targets busy being arrested or bitten.
                    if (agent.isPlayer > 0 && recentlyDepossessed == false)
                    {
                        Agent container = FindSpecialAbilityObject() as Agent;

                        if (container != null && agent.wasPossessing == false)
                        {
                            // The quest and guard conditions are ignored for zombified targets,
                            // which can still be possessed.
                            if ((container.killForQuest != null || container.rescueForQuest != null || container.questGiverQuest != null || container.questEnderQuest != null || container.oma.bodyGuarded || container.oma.guardTarget || container.guardSequence || container.oma.assassinTarget) && container.zombified == false)
                            {
                                agent.SayDialogue("TooImportantToPossess");
                                gc.audioHandler.Play(agent, "CantDo");
                                break;
                            }

                            if (agent.possessing || container.secretShapeShifter)
                            {
                                agent.SayDialogue("PossessionCeption");
                                gc.audioHandler.Play(agent, "CantDo");
                                break;
                            }

                            if (agent.agentName == "WerewolfB")
                            {
                                gc.audioHandler.Play(agent, "CantDo");
                                break;
                            }

                            if (container.gettingArrestedByAgent != null || container.objectMult.gettingBitByAgent != null)
                            {
                                gc.audioHandler.Play(agent, "CantDo");
                                break;
                            }

                            // On non-server peers, possessingChanging is set after the request is
                            // sent. A second press before the server answers takes the break and
                            // returns false.
                            if (agent.inventory.equippedSpecialAbility.invItemCount == 0)
                            {
                                if (gc.serverPlayer)
                                {
                                    PossessStart(container);
                                }
                                else if (agent.possessingChanging == false)
                                {
                                    agent.objectMult.SpecialAbility("PossessStart", container);
                                    agent.possessingChanging = true;
                                }
                                else
                                    break; //Dont start a new coroutine if the Agent is still waiting for the server

                                return true;
                            }

                            // A nonzero invItemCount refuses possession with "CantDo".
                            gc.audioHandler.Play(agent, "CantDo");
                        }
                        else
                            gc.audioHandler.Play(agent, "CantDo");
                    }
                    break;
                case "PowerSap":
                    if (agent.inventory.equippedSpecialAbility.invItemCount == 0)
                    {
                        // After use, invItemCount is set to 8 and the slot is made not usable, so
                        // further presses fail the zero check until the count returns to 0. The
                        // explosion spawns at the agent's own position.
                        agent.inventory.equippedSpecialAbility.invItemCount = 8;
                        agent.inventory.buffDisplay.specialAbilitySlot.MakeNotUsable();
                        gc.spawnerMain.SpawnExplosion(agent, agent.tr.position, "PowerSap");
                        return true;
                    }
                    gc.audioHandler.Play(agent, "CantDo");
                    break;
                case "ProtectiveShell":
                    // Needs invItemCount strictly above 15, so 16 works and 15 plays "CantDo".
                    // This branch reuses the chargingSpecialLunge flag, and HeldSpecialAbility
                    // does nothing for this ability.
                    if (agent.objectMult.chargingSpecialLunge == false && agent.inventory.equippedSpecialAbility.invItemCount > 15)
                    {
                        agent.objectMult.chargingSpecialLunge = true;
                        gc.audioHandler.Play(agent, "ProtectiveShell");
                        return true;
                    }
                    gc.audioHandler.Play(agent, "CantDo");
                    break;
                case "Toss":
                    // While an object is already hoisted, pressing again triggers
                    // agent.gun.CheckAttack(false) and counts as success. Otherwise it tries to
                    // pick up a new object.
                    if (agent.hoistingObject == null)
                    {
                        ObjectReal newContainer = FindSpecialAbilityObject() as ObjectReal;

                        if (newContainer != null)
                        {
                            ExitBox(false);
                            agent.movement.RotateToObject(newContainer);

                            if (gc.serverPlayer)
                                Toss(newContainer);
                            else
                                agent.objectMult.SpecialAbility("Toss", newContainer);

                            return true;
                        }

                        gc.audioHandler.Play(agent, "CantDo");
                    }
                    else
                    {
                        agent.gun.CheckAttack(false);
                        return true;
                    }
                    break;
                case "Stomp":
                    // Under water the press plays "CantDo". On land, a press while jumping or
                    // during a melee animation returns false silently.
                    if (agent.underWater == false)
                    {
                        if (agent.jumped == false && agent.melee.attackAnimPlaying == false)
                        {
                            // stomping is set before Jump is called.
                            agent.stomping = true;
                            agent.Jump();
                            return true;
                        }
                    }
                    else
                        gc.audioHandler.Play(agent, "CantDo");
                    break;
                // Always succeeds: it plays the annoyed sound and dialogue, then reports the use
                // to the tutorial.
                case "TutorialAbility":
                    gc.audioHandler.Play(agent, "AgentAnnoyed");
                    agent.SayDialogue("TutorialAbility");
                    gc.tutorial.UsedSpecialAbility();
                    return true;
                case "WerewolfTransform":
                    // Refused while transforming, while invItemCount is nonzero, or while
                    // possessing; only the possessing case adds the "CantTransformWerewolf" line.
                    if (agent.transforming == false)
                    {
                        if (agent.inventory.equippedSpecialAbility.invItemCount == 0)
                        {
                            if (agent.possessing == false)
                            {
                                // The server starts the transform locally and also sends
                                // "WerewolfTransform". Other peers send "WerewolfTransformStart"
                                // and leave the start to the server.
                                if (gc.serverPlayer)
                                {
                                    WerewolfTransformStart();
                                    agent.objectMult.SpecialAbility("WerewolfTransform", null);
                                }
                                else
                                    agent.objectMult.SpecialAbility("WerewolfTransformStart", null);

                                return true;
                            }

                            agent.SayDialogue("CantTransformWerewolf");
                            gc.audioHandler.Play(agent, "CantDo");
                        }
                        else
                            gc.audioHandler.Play(agent, "CantDo");

                    }
                    else
                        gc.audioHandler.Play(agent, "CantDo");
                    break;
                case "MechTransform":
                    // PressedMechTransform returns nothing, so this branch reports success even
                    // when that method refuses with "CantDo".
                    if (recentlyDepossessed == false)
                    {
                        PressedMechTransform();
                        return true;
                    }
                    break;
                case "WerewolfLunge":
                    // Unlike Lunge, this lunge fires on the press itself and has no hold phase. It
                    // is allowed only when no melee weapon is visible.
                    if (agent.melee.visibleMelee == null)
                    {
                        agent.melee.specialLunge = true;
                        agent.melee.CheckAttack(false);
                        agent.melee.meleeContainer.SetCanDamage();
                        // Continuous collision detection is Unity's mode for fast-moving 2D
                        // rigidbodies. It is set here and in the Lunge hold branch.
                        agent.rb.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
                        gc.audioHandler.Play(agent, "LungeSwing");
                        return true;
                    }
                    break;
                case "ZombieSpit":
                    // Arms the spit; HeldSpecialAbility fires it once the hold time passes and
                    // clears chargingSpecialLunge.
                    if (agent.objectMult.chargingSpecialLunge == false)
                    {
                        agent.objectMult.chargingSpecialLunge = true;
                        agent.gun.HideGun();
                        gc.audioHandler.Play(agent, "ZombieSpitCharge");
                        return true;
                    }
                    break;
                case "MindControl":
                    if (agent.inventory.equippedSpecialAbility.invItemCount == 0)
                    {
                        // The count of 4 and the not-usable slot are set on both paths: when
                        // firing a new shot and when releasing existing control.
                        agent.inventory.equippedSpecialAbility.invItemCount = 4;
                        agent.inventory.buffDisplay.specialAbilitySlot.MakeNotUsable();

                        bool giveMindControl = true;

                        // If any agent is already mind-controlled by this agent, the press
                        // releases control through StopAgentsUnderMindControl instead of firing.
                        // Repeated presses therefore alternate between firing and releasing.
                        for (int i = 0; i < gc.agentList.Count; i++)
                        {
                            if (gc.agentList[i].oma.mindControlled && gc.agentList[i].mindControlAgent == agent)
                            {
                                giveMindControl = false;
                                break;
                            }
                        }

                        if (giveMindControl)
                        {
                            gc.audioHandler.Play(agent, "MindControlFire");
                            agent.gun.spawnBullet(bulletStatus.MindControl);
                            gc.spawnerMain.SpawnNoise(agent.tr.position, 2f, null, null, agent);

                            if (agent.isPlayer > 0 && agent.localPlayer)
                                gc.ScreenBump(2f, 30, agent);

                            gc.alienFX.FireGun(agent);
                            gc.playerControl.Vibrate(agent.isPlayer, 0.25f, 0.2f);

                            // Keyboard aiming without trackpad mode points the melee container at
                            // the mouse and copies its angles onto the agent. Otherwise the agent
                            // turns toward its target, adding 90 degrees to the target's z angle,
                            // but only when AttackTowardTarget returns true.
                            if (agent.controllerType == "Keyboard" && gc.sessionDataBig.trackpadMode == false)
                            {
                                agent.melee.meleeContainerMovement.RotateToMouseTrOffset(agent.agentCamera.actualCamera);
                                agent.tr.eulerAngles = agent.melee.tr.eulerAngles;
                            }
                            else
                            {
                                if (agent.target.AttackTowardTarget())
                                    agent.tr.rotation = Quaternion.Euler(0, 0, agent.target.tr.eulerAngles.z + 90);
                            }
                        }
                        else
                            agent.relationships.StopAgentsUnderMindControl();

                        return true;
                    }

                    gc.audioHandler.Play(agent, "CantDo");
                    break;
            }
        }

        return false;
    }

    /// <summary>
    /// Handles the mech case apart from the main switch. A possessing agent is refused with
    /// "CantMechTransformPossessing"; an agent named "MechFilled" transforms back; any other agent
    /// needs a mech target that passes the size, health and door checks.
    /// </summary>
    public void PressedMechTransform()
    { 
        bool debug = true;
        if (agent.possessing)
        {
            gc.audioHandler.Play(agent, "CantDo");
            agent.SayDialogue("CantMechTransformPossessing");
            return;
        }

        if (agent.transforming == false || debug)
        {
            // An agentName of "MechFilled" chooses the transform-back path instead of looking for
            // a target.
            if (agent.agentName != "MechFilled")
            {
                Agent newContainer = FindSpecialAbilityObject() as Agent;

                // Needs an Agent target, and the agent must be neither Giant nor Shrunk; otherwise
                // it refuses with "CantDo" and no dialogue.
                if (newContainer != null && hasStatusEffect("Giant") == false && hasStatusEffect("Shrunk") == false)
                {
                    // A target at health 1 or lower is refused with "MechNeedsOil"; health 2
                    // passes.
                    if (newContainer.health > 1)
                    {
                        // Because && binds tighter than ||, the door check runs only when exactly
                        // one of the two positions is indoors. For example, a target outdoors with
                        // the agent indoors runs the scan; both indoors or both outdoors skip it
                        // and go straight to the transform.
                        if (gc.tileInfo.IsIndoors(newContainer.tr.position) == false && gc.tileInfo.IsIndoors(agent.tr.position) || gc.tileInfo.IsIndoors(newContainer.tr.position) && gc.tileInfo.IsIndoors(agent.tr.position) == false)
                        {
                            // Any trigger tagged "ObjectRealSprite" that resolves to a door or
                            // window refuses the transform with "CantMechTransformOnDoor".
                            for (int i = 0; i < agent.interactionHelper.TriggerList.Count; i++)
                            {
                                if (agent.interactionHelper.TriggerList[i].CompareTag("ObjectRealSprite"))
                                {
                                    // Exceptions from resolving a sprite's ObjectReal are
                                    // swallowed, so that trigger is skipped and the scan goes on.
                                    try
                                    {
                                        ObjectReal objectReal = agent.interactionHelper.TriggerList[i].GetComponent<ObjectSprite>().objectReal;

                                        if (objectReal.isDoor || objectReal.isWindow)
                                        {
                                            gc.audioHandler.Play(agent, "CantDo");
                                            agent.SayDialogue("CantMechTransformOnDoor");
                                            return;
                                        }
                                    }
                                    catch
                                    { }
                                }
                            }
                        }

                        // The server starts the transform directly, while other peers send
                        // "MechTransformStart" with the target.
                        if (gc.serverPlayer)
                            MechTransformStart(newContainer);
                        else
                            agent.objectMult.SpecialAbility("MechTransformStart", newContainer);
                    }
                    else
                    {
                        agent.SayDialogue("MechNeedsOil");
                        gc.audioHandler.Play(agent, "CantDo");
                    }
                }
                else
                    gc.audioHandler.Play(agent, "CantDo");
            }
            else
            {
                // Same split as the werewolf transform. The server runs
                // MechTransformBackStart(false) and then sends "MechTransformBack", while other
                // peers ask the server with "MechTransformBackStart".
                if (gc.serverPlayer)
                {
                    MechTransformBackStart(false);
                    agent.objectMult.SpecialAbility("MechTransformBack", null);
                }
                else
                    agent.objectMult.SpecialAbility("MechTransformBackStart", null);
            }
        }
        else
            gc.audioHandler.Play(agent, "CantDo");
    }

    /// <summary>
    /// Finishes the abilities that pressing armed. NPCs and enraged agents use
    /// combat.specialAttackTime2 as their timer; players use
    /// gc.playerControl.pressedSpecialAbilityTime at index isPlayer - 1, so player numbers start at
    /// 1. Each timer is reset to 0 when the ability fires.
    /// </summary>
    public void HeldSpecialAbility()
    {
        if (agent.ghost == false && agent.teleporting == false)
        {
            switch (agent.specialAbility)
            {
                default:
                    break;

                case "Charge":
                    {
                        bool chargeDone = false;
                        // The default hold of 0.7 seconds is halved to 0.35 with
                        // superSpecialAbility or the FasterCharge trait. The comparison is strict,
                        // so a hold of exactly 0.7 does not launch.
                        float specialTime = 0.7f;

                        if (agent.oma.superSpecialAbility || hasTrait("FasterCharge"))
                            specialTime = 0.35f;

                        if (agent.isPlayer == 0 || agent.enraged)
                        {
                            if (agent.combat.specialAttackTime2 > specialTime)
                            {
                                chargeDone = true;
                                // Both combat timers are zeroed so the next charge starts counting
                                // from nothing.
                                agent.combat.specialAttackTime = 0;
                                agent.combat.specialAttackTime2 = 0;
                            }
                        }
                        else
                        {
                            if (gc.playerControl.pressedSpecialAbilityTime[agent.isPlayer - 1] > specialTime)
                            {
                                chargeDone = true;
                                gc.playerControl.pressedSpecialAbilityTime[agent.isPlayer - 1] = 0;
                            }
                        }

                        // The launch turns on the wall-destroy detector before moving forward and
                        // clears chargingSpecialCharge, which lets a later press arm another
                        // charge.
                        if (chargeDone)
                        {
                            gc.audioHandler.Play(agent, "ChargeLaunch");
                            agent.gun.HideGun();

                            agent.wallDestroyDetector.EnableIfPossible();

                            agent.movement.StartChargingForward();
                            agent.objectMult.chargingSpecialCharge = false;
                        }
                        else if (agent.isPlayer != 0 && agent.enraged == false && agent.controllerType == "Keyboard" && gc.sessionDataBig.trackpadMode == false)
                            agent.movement.RotateToMouseOffset(agent.agentCamera.actualCamera);
                    }
                    break;
                case "Lunge":
                    {
                        bool lungeDone = false;
                        float specialTime = 0.7f;

                        // Same timing rule as Charge: 0.7 seconds, or 0.35 with
                        // superSpecialAbility or FasterLunge.
                        if (agent.oma.superSpecialAbility || hasTrait("FasterLunge"))
                            specialTime = 0.35f;

                        if (agent.isPlayer == 0 || agent.enraged)
                        {
                            if (agent.combat.specialAttackTime2 > specialTime)
                            {
                                lungeDone = true;
                                agent.combat.specialAttackTime = 0;
                                agent.combat.specialAttackTime2 = 0;
                            }
                        }
                        else
                        {
                            if (gc.playerControl.pressedSpecialAbilityTime[agent.isPlayer - 1] > specialTime)
                            {
                                lungeDone = true;
                                gc.playerControl.pressedSpecialAbilityTime[agent.isPlayer - 1] = 0;
                            }
                        }

                        if (lungeDone)
                        {
                            // specialLunge is set before CheckAttack runs the melee attack, and
                            // the charging flag is cleared so the next press can arm a new lunge.
                            agent.melee.specialLunge = true;
                            agent.objectMult.chargingSpecialLunge = false;
                            agent.melee.CheckAttack(false);
                            agent.melee.meleeContainer.SetCanDamage();
                            gc.audioHandler.Play(agent, "LungeSwing");

                            agent.rb.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
                        }
                    }
                    break;
                // These abilities do all their work on press, so holding changes nothing.
                case "ProtectiveShell":
                case "WerewolfLunge":
                    //Do Nothing
                    break;
                case "ZombieSpit":
                    {
                        // The spit threshold is 0.6 seconds, or 0.3 with superSpecialAbility or
                        // FasterZombieSpitCharge. Unlike Charge and Lunge, only the player hold
                        // timer is read here.
                        float sharpSenseSpecialTime = 0.6f;

                        if (agent.oma.superSpecialAbility || hasTrait("FasterZombieSpitCharge"))
                            sharpSenseSpecialTime = 0.3f;

                        if (gc.playerControl.pressedSpecialAbilityTime[agent.isPlayer - 1] > sharpSenseSpecialTime)
                        {
                            gc.audioHandler.Play(agent, "ZombieSpitFire");
                            agent.objectMult.chargingSpecialLunge = false;
                            gc.playerControl.pressedSpecialAbilityTime[agent.isPlayer - 1] = 0;

                            agent.gun.spawnBullet(bulletStatus.ZombieSpit);
                            gc.spawnerMain.SpawnNoise(agent.tr.position, 2f, null, null, agent);

                            if (agent.isPlayer > 0 && agent.localPlayer)
                                gc.ScreenBump(2f, 30, agent);

                            gc.alienFX.FireGun(agent);
                            gc.playerControl.Vibrate(agent.isPlayer, 0.25f, 0.2f);

                            // Spitting costs health unless health is exactly 1,
                            // superSpecialAbility is set, or the agent has NoZombieSpitHealthLoss.
                            if (agent.health != 1 && agent.oma.superSpecialAbility == false && hasTrait("NoZombieSpitHealthLoss") == false)
                            {
                                float zombieSpitDamage = 3;

                                // The cost is 3, or 2 under the LowHealth challenge.
                                if (gc.challenges.Contains("LowHealth"))
                                    zombieSpitDamage = 2;

                                // The cost is clamped so the agent is left at 1 health. For
                                // example, at health 3 a cost of 3 becomes 2, and at health 2.5 it
                                // becomes 1.5.
                                if (agent.health <= zombieSpitDamage)
                                    zombieSpitDamage = agent.health - 1;

                                // deathMethod is set before ChangeHealth, so any death handling
                                // during that call sees the spit as the cause.
                                agent.deathMethod = "ZombieSpit";
                                ChangeHealth(-zombieSpitDamage);
                            }

                            // The charge sound started on press is stopped, and the agent turns to
                            // face along the melee container's angle.
                            gc.audioHandler.Stop(agent, "ZombieSpitCharge");
                            agent.tr.eulerAngles = agent.melee.tr.eulerAngles;
                        }
                        else if (agent.controllerType == "Keyboard" && gc.sessionDataBig.trackpadMode == false)
                            agent.movement.RotateToMouseOffset(agent.agentCamera.actualCamera);
                    }
                    break;
            }
        }
    }
}
