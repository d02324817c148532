/*
 * Builds the set of interaction buttons and spoken replies shown when one agent interacts with
 * another, deciding them from level type, both agents' states, their relationship, traits, quests
 * and the target's agentName. DetermineButtons keeps the caller's three lists in fields and
 * records the two agents, then passes through a fixed order of sections. Many special cases end
 * the call early with a return, and the rest fall through and keep adding. Later sections check
 * buttons.Contains before adding an entry that an earlier section may already have put in, so the
 * order of sections decides both which entries appear and where.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class AgentInteractions : MonoBehaviour
{
    /// <summary>
    /// Fills the button lists for agent (the one being interacted with) as seen by
    /// interactingAgent, and may also make agent speak, play talk audio, turn it, start a hacking
    /// coroutine or trigger cinematics and unlocks. It returns nothing. The result is whatever ends
    /// up in the three lists handed in. Steps run top to bottom, and any early return skips every
    /// later section, including the deduplicated common buttons near the end.
    /// </summary>
    public void DetermineButtons(Agent agent, Agent interactingAgent, List<string> buttons1, List<string> buttonsExtra1, List<int> buttonPrices1)
    {
        //buttons list determined by agent.cs
        this.buttons = buttons1;
        this.buttonsExtra = buttonsExtra1;
        this.buttonPrices = buttonPrices1;

        // Set before any branch can return, so these two fields hold the latest pair even when the
        // method exits at the next check.
        mostRecentAgent = agent;
        mostRecentInteractingAgent = interactingAgent;

        // Set when a quest-giver Quest button is added, so the quest-ender check further down
        // cannot add a second Quest entry for the same agent.
        bool doneSomethingSpecial = false;

        // The net effect is that secondSelect is false on every call from here on, whatever its
        // value on entry.
        if (secondSelect)
        {
            secondSelect = false;
        }

        // Runs when the player clicks their own agent. It adds personal-object buttons chosen by
        // personalObjectButtonsType and does not return, so the checks below still run for this
        // agent.
        if (agent == agent.gc.playerAgent)
        {
            //this button lets players kick or ban other players
            if (agent.personalObjectButtonsType == "Kick" || agent.personalObjectButtonsType == "Ban")
            {
                // Adds one button per other player, named by that player's playerUniqueID, so the
                // number of entries equals the number of qualifying players in playerAgentList.
                for (int i = 0; i < agent.gc.playerAgentList.Count; i++)
                {
                    Agent potentialPlayer = agent.gc.playerAgentList[i];
                    // Skips entries whose agentRealName is the literal "E_", empty or null, and
                    // skips the local player, so a player can never be offered a kick or ban on
                    // themselves.
                    if (potentialPlayer.agentRealName != "E_" && potentialPlayer.agentRealName != "" && potentialPlayer.agentRealName != null && potentialPlayer != agent.gc.playerAgent)
                    {
                        AddButton(potentialPlayer.playerUniqueID);
                    }
                }
            }
            //this button leads to more buttons that you can push to make emotes
            if (agent.personalObjectButtonsType == "Emote")
            {
                // Emote entries are added in this fixed order. PlayerList comes first, then the
                // seven emote buttons.
                AddButton("PlayerList");
                AddButton("HelpEmote");
                AddButton("FollowMeEmote");
                AddButton("WaitHereEmote");
                AddButton("TakeItEmote");
                AddButton("YesEmote");
                AddButton("NoEmote");
                AddButton("ThankYouEmote");
                // KickEmote and BanEmote appear only for the hosting player of an Internet session
                // with at least two players, on a non-console build. For example, a host alone in
                // the session (Count == 1) gets only the eight entries above.
                if (agent.gc.serverPlayer && agent.gc.playerAgentList.Count > 1 && agent.gc.sessionDataBig.multGameType == "Internet" && !agent.gc.consoleVersion)
                {
                    AddButton("KickEmote");
                    AddButton("BanEmote");
                }
            }
        }

        // In the home base, every NPC other than the interacting agent itself is handled entirely
        // by this switch and the method returns afterwards. None of the quest, relationship, shop
        // or mugging logic below applies there.
        if (agent.gc.levelType == "HomeBase" && agent != interactingAgent)
        {
            // Each case speaks a home-base line ("InteractHB") and plays talk audio, except where
            // noted. The cases differ only in the extra buttons they add.
            switch (agent.agentName)
            {
                case "Hobo":
                    agent.SayDialogue("InteractHB");
                    agent.gc.audioHandler.Play(agent, "AgentTalk");
                    break;
                case "Gangbanger":
                    // In multiplayer the Gangbanger only talks, using the normal "Interact" line,
                    // and offers no mode-switching buttons.
                    if(agent.gc.multiplayerMode)
                    {
                        agent.SayDialogue("Interact");
                        agent.gc.audioHandler.Play(agent, "AgentTalk");
                    }
                    else
                    {
                        agent.SayDialogue("InteractHB");
                        agent.gc.audioHandler.Play(agent, "AgentTalk");
                        // The four branches below offer a switch to every player-count mode except
                        // the current one. Solo offers coop, three- and four-player. Coop offers
                        // EndCoop plus three and four. A three-player session (fourPlayerMode with
                        // threePlayer) offers EndCoop, coop and four-player. A four-player session
                        // offers EndCoop, coop and three-player. StartOnline is added in each
                        // branch only off console.
                        if (!agent.gc.fourPlayerMode && !agent.gc.coopMode)
                        {
                            AddButton("StartCoop");

                            AddButton("Start3Player");
                            AddButton("Start4Player");
                            if (!agent.gc.consoleVersion)
                            {
                                AddButton("StartOnline");
                            }
                        }
                        else if (agent.gc.coopMode)
                        {
                            // Checked before the fourPlayerMode branches, so if both coopMode and
                            // fourPlayerMode were set, this coop set of buttons is the one used.
                            AddButton("EndCoop");
                            AddButton("Start3Player");
                            AddButton("Start4Player");
                            if (!agent.gc.consoleVersion)
                            {
                                AddButton("StartOnline");
                            }
                        }
                        else if (agent.gc.fourPlayerMode && agent.gc.sessionDataBig.threePlayer)
                        {
                            // fourPlayerMode with sessionDataBig.threePlayer set is treated as the
                            // three-player session, so Start3Player is left out and Start4Player
                            // offered.
                            AddButton("EndCoop");

                            AddButton("StartCoop");
                            AddButton("Start4Player");
                            if (!agent.gc.consoleVersion)
                            {
                                AddButton("StartOnline");
                            }
                        }
                        else if (agent.gc.fourPlayerMode && !agent.gc.sessionDataBig.threePlayer)
                        {
                            // fourPlayerMode without threePlayer is the four-player session, so
                            // Start4Player is left out and Start3Player offered.
                            AddButton("EndCoop");

                            AddButton("StartCoop");
                            AddButton("Start3Player");
                            if (!agent.gc.consoleVersion)
                            {
                                AddButton("StartOnline");
                            }
                        }

                    }
                    break;
                case "Soldier":
                    agent.SayDialogue("InteractHB");
                    agent.gc.audioHandler.Play(agent, "AgentTalk");
                    // The home-base Soldier gives access to loadouts through a single button.
                    AddButton("Loadouts");
                    break;
                case "Hacker":
                    agent.SayDialogue("InteractHB");
                    agent.gc.audioHandler.Play(agent, "AgentTalk");
                    // The home-base Hacker offers both challenge selection and mutator
                    // configuration.
                    AddButton("Challenges");
                    AddButton("MutatorConfigs");
                    break;
                case "Doctor":
                    // Right after the tutorial, when the doctor visit is pending and its cinematic
                    // has not yet played, the cinematic runs instead of any dialogue or buttons.
                    // Once didDoctorAfterTutorial is set, later interactions take the else path.
                    if(agent.gc.justFinishedTutorial && agent.gc.tutorialSeeDoctor && !agent.gc.cinematics.didDoctorAfterTutorial)
                    {
                        agent.gc.cinematics.DoctorAfterTutorial(agent);
                    }
                    else
                    {
                        agent.SayDialogue("InteractHB");
                        agent.gc.audioHandler.Play(agent, "AgentTalk");
                        // Trait unlock and trait configuration buttons are offered together
                        // whenever the cinematic is not played.
                        AddButton("UnlockTraits");
                        AddButton("TraitConfigs");
                    }

                    break;
                case "Thief":
                    agent.SayDialogue("InteractHB");
                    agent.gc.audioHandler.Play(agent, "AgentTalk");
                    // The home-base Thief offers item unlocks and reward configuration.
                    AddButton("UnlockItems");
                    AddButton("RewardConfigs");
                    break;
                case "Scientist":
                    agent.SayDialogue("InteractHB");
                    agent.gc.audioHandler.Play(agent, "AgentTalk");

                    // Only the hosting player, acting through an agent with isPlayer == 1, may set
                    // the seed. Any other interactor hears "CantSetSeed" after the "InteractHB"
                    // line already spoken above.
                    if (agent.gc.serverPlayer && interactingAgent.isPlayer == 1)
                    {
                        AddButton("SetSeed");
                        // ClearSeed is offered only when a seed is already stored, that is when
                        // userSetSeed is neither empty nor null.
                        if (agent.gc.sessionDataBig.userSetSeed != "" && agent.gc.sessionDataBig.userSetSeed != null)
                        {
                            AddButton("ClearSeed");
                        }
                    }
                    else
                    {
                        agent.SayDialogue("CantSetSeed");
                    }

                    break;
                // This and the following named cases through Musician behave exactly like the
                // default case: they speak "InteractHB", play talk audio and add no buttons.
                case "Athlete":
                    agent.SayDialogue("InteractHB");
                    agent.gc.audioHandler.Play(agent, "AgentTalk");
                    break;
                case "Gorilla":
                    agent.SayDialogue("InteractHB");
                    agent.gc.audioHandler.Play(agent, "AgentTalk");
                    break;
                case "Vampire":
                    agent.SayDialogue("InteractHB");
                    agent.gc.audioHandler.Play(agent, "AgentTalk");
                    break;
                case "ShapeShifter":
                    agent.SayDialogue("InteractHB");
                    agent.gc.audioHandler.Play(agent, "AgentTalk");
                    break;
                case "WerewolfB":
                    agent.SayDialogue("InteractHB");
                    agent.gc.audioHandler.Play(agent, "AgentTalk");
                    break;
                case "Zombie":
                    agent.SayDialogue("InteractHB");
                    agent.gc.audioHandler.Play(agent, "AgentTalk");
                    break;
                case "ResistanceLeader":
                    // extraVar picks the ResistanceLeader's home-base line. The value 30 gives the
                    // bathroom tutorial line, 3 offers the tutorial outside multiplayer, and
                    // anything else gives the generic home-base line.
                    if (agent.extraVar == 30)
                    {
                        // Say is given text fetched directly from nameDB under the "Dialogue"
                        // type, rather than going through the SayDialogue key used elsewhere.
                        agent.Say(agent.gc.nameDB.GetName("Tut_BathroomLine_2", "Dialogue"));
                    }
                    else if (agent.extraVar == 3 && !agent.gc.multiplayerMode)
                    {
                        // StartTutorial is offered only in single-player and only when extraVar is
                        // 3. In multiplayer with extraVar 3, the else branch's generic line is
                        // used instead.
                        agent.Say(agent.gc.nameDB.GetName("ResistanceLeaderGiveTutorialHB", "Dialogue"));
                        AddButton("StartTutorial");
                    }
                    else
                    {
                        agent.SayDialogue("InteractHB");
                    }
                    // Talk audio plays once after whichever ResistanceLeader line was chosen, so
                    // all three branches share it.
                    agent.gc.audioHandler.Play(agent, "AgentTalk");
                    break;

                case "GangbangerB":
                    agent.SayDialogue("InteractHB");
                    agent.gc.audioHandler.Play(agent, "AgentTalk");
                    break;

                case "Musician":
                    agent.SayDialogue("InteractHB");
                    agent.gc.audioHandler.Play(agent, "AgentTalk");
                    break;

                default:
                    agent.SayDialogue("InteractHB");
                    agent.gc.audioHandler.Play(agent, "AgentTalk");
                    break;
            }
            // Ends the call for every home-base NPC, so no button from any later section is ever
            // added there.
            return;
        }

        // In the tutorial level only the Soldier is special-cased, offering EndTutorial and
        // returning. Every other agent falls through to the normal rules below.
        if (agent.gc.levelType == "Tutorial")
        {
            switch (agent.agentName)
            {
                case "Soldier":
                    agent.SayDialogue("Interact");
                    agent.gc.audioHandler.Play(agent, "AgentTalk");
                    AddButton("EndTutorial");
                    return;
            }
        }

        // An empty mech is handled here and never reaches the normal NPC logic, except when the
        // interactor has MechTransform and is mid-transformation, in which case nothing here
        // returns and execution falls through.
        if (agent.mechEmpty)
        {
            // Only an interactor with the MechTransform special ability can refuel or enter the
            // mech.
            if (interactingAgent.statusEffects.hasSpecialAbility("MechTransform"))
            {
                if (!interactingAgent.transforming)
                {
                    // Mech health picks the action. With healthMax 50: health 1 or less means it
                    // needs oil first, health 30 offers EnterMech and GiveMechOil, and health 50
                    // (full) presses the special ability at once with no buttons.
                    if (agent.health <= 1)
                    {
                        interactingAgent.SayDialogue("MechNeedsOil");
                        // The oil button needs an OilContainer with a positive count. A missing
                        // container or a count of zero plays the "CantDo" sound on the interactor
                        // instead.
                        InvItem oil = interactingAgent.inventory.FindItem("OilContainer");
                        if(oil != null)
                        {
                            if (oil.invItemCount > 0)
                            {
                                AddButton("GiveMechOil");
                            }
                            else
                            {
                                agent.gc.audioHandler.Play(interactingAgent, "CantDo");
                            }                                
                        }
                        else
                        {
                            agent.gc.audioHandler.Play(interactingAgent, "CantDo");
                        }
                    }
                    else if (agent.health < agent.healthMax)
                    {
                        AddButton("EnterMech");
                        AddButton("GiveMechOil");
                    }
                    else
                    {
                        // At full mech health the ability is pressed directly here, and no button
                        // is added for this case.
                        interactingAgent.statusEffects.PressedSpecialAbility();
                    }
                    // Returns for every non-transforming MechTransform interactor, whichever
                    // health branch ran.
                    return;
                }
            }
            else
            {
                // Without the ability, the interactor explains why it cannot use the mech. The
                // line depends on whether it is already in a filled mech.
                if (interactingAgent.mechFilled)
                {
                    interactingAgent.SayDialogue("CantMechUseAugmentationBooth");
                }
                else
                {
                    interactingAgent.SayDialogue("CantTransformMech");
                }
                return;
            }
        }

        // A dead, bodyguarded agent can only be revived by an interactor with the Bodyguard trait.
        // This section adds just the revive button and returns.
        if(agent.oma.bodyGuarded && interactingAgent.statusEffects.hasTrait("Bodyguard") && agent.dead)
        {
            //bodyguard revive
            if (interactingAgent.statusEffects.hasTrait("MusicianTakesLessHealth") || (interactingAgent.oma.superSpecialAbility && interactingAgent.agentName == "Bouncer"))
            {
                // The revive HP cost is shown as a suffix string. The interactor with
                // MusicianTakesLessHealth, or a Bouncer with superSpecialAbility, pays 15 normally
                // and 7 under the LowHealth challenge.
                if (agent.gc.challenges.Contains("LowHealth"))
                {
                    AddButton("ReviveBodyguard", " - 7HP");
                }
                else
                {
                    AddButton("ReviveBodyguard", " - 15HP");
                }                
            }
            else
            {
                // Other bodyguards pay 30 normally and 15 under the LowHealth challenge, twice the
                // reduced costs above.
                if (agent.gc.challenges.Contains("LowHealth"))
                {
                    AddButton("ReviveBodyguard", " - 15HP");
                }
                else
                {
                    AddButton("ReviveBodyguard", " - 30HP");
                }
            }
            // Returns so a dead bodyguarded agent gets no other buttons from this interactor.
            return;
        }

        //deactivate helmet
        if(!agent.oma.mindControlled)
        {
            // This whole block, which runs only when the agent is not mind-controlled, covers
            // hacking from a distance, hostility checks, speech barriers and quest buttons. Far
            // interactions that are not counter interactions are handled first, and they always
            // return at the end of this branch.
            if(interactingAgent.interactionHelper.interactingFar && !interactingAgent.interactionHelper.interactingCounter)
            {
                // canApproach decides whether a far hack must first run the timed Operating
                // coroutine. A Hacker with superSpecialAbility, or anyone with HackImmediate,
                // skips it and gets buttons straight away.
                bool canApproach = true;
                if((interactingAgent.agentName == "Hacker" && interactingAgent.oma.superSpecialAbility) || interactingAgent.statusEffects.hasTrait("HackImmediate"))
                {
                    canApproach = false;
                }

                // Robots, cop bots, player robots, slaves and any agent with slave owners are the
                // only hackable targets here. For any other agent the default case adds nothing,
                // and the branch still returns.
                switch (agent.agentName)
                {
                    case "Robot":
                        if(!agent.justFinishedOperating && canApproach)
                        {
                            // When no operation has just finished and approach is required, a
                            // 2-second "Hacking" operation is started on the agent instead of
                            // adding buttons now.
                            agent.StartCoroutine(agent.Operating(interactingAgent, interactingAgent.interactingUsingItem, 2f, false, "Hacking"));
                        }
                        else
                        {
                            // Reaching the hacking buttons on a robot also calls DoUnlock for
                            // "RobotPlayer" of type "Agent". The CopBot and RobotPlayer cases make
                            // the same call.
                            agent.gc.unlocks.DoUnlock("RobotPlayer", "Agent");
                            AddButton("TamperRobotAim");
                        }
                        break;
                    case "CopBot":
                        if (!agent.justFinishedOperating && canApproach)
                        {
                            agent.StartCoroutine(agent.Operating(interactingAgent, interactingAgent.interactingUsingItem, 2f, false, "Hacking"));
                        }
                        else
                        {
                            agent.gc.unlocks.DoUnlock("RobotPlayer", "Agent");
                            AddButton("RobotEnrage");
                        }
                        break;
                    case "RobotPlayer":
                        if (!agent.justFinishedOperating && canApproach)
                        {
                            agent.StartCoroutine(agent.Operating(interactingAgent, interactingAgent.interactingUsingItem, 2f, false, "Hacking"));
                        }
                        else
                        {
                            agent.gc.unlocks.DoUnlock("RobotPlayer", "Agent");
                            AddButton("RobotEnrage");
                        }
                        break;
                    case "Slave":
                        if (!agent.justFinishedOperating && canApproach)
                        {
                            agent.StartCoroutine(agent.Operating(interactingAgent, interactingAgent.interactingUsingItem, 2f, false, "Hacking"));
                        }
                        else
                        {
                            // A helmeted Slave can have its helmet deactivated or blown up once
                            // the hack condition is met.
                            AddButton("DeactivateHelmet");
                            AddButton("BlowUpHelmet");
                        }
                        break;
                    default:
                        // Any other agent counts as helmeted when it has at least one slave owner,
                        // and then gets the same two helmet buttons as a Slave.
                        if (agent.slaveOwners.Count > 0)
                        {
                            if (!agent.justFinishedOperating && canApproach)
                            {
                                agent.StartCoroutine(agent.Operating(interactingAgent, interactingAgent.interactingUsingItem, 2f, false, "Hacking"));
                            }
                            else
                            {
                                AddButton("DeactivateHelmet");
                                AddButton("BlowUpHelmet");
                            }
                        }
                        break;
                }
                
                // When the operation step was skipped, the object buttons are shown immediately
                // with whatever the switch just added.
                if(!canApproach)
                {
                    agent.ShowObjectButtons();
                }
                
                // Far interactions never continue to the normal speech and shop logic.
                return;
            }

            // On a client (not the server player), an Annoyed agent gives no buttons unless a
            // mugging link applies. For example, agent.gang 2 and interactingAgent.gangMugging 2
            // keeps the call going, while agent.gang 0 always satisfies the gang test. The call
            // also continues when the agent is mugging this interactor or the interactor has a
            // Mugger trait.
            if (!agent.gc.serverPlayer && agent.relationships.GetRelCode(interactingAgent) == relStatus.Annoyed && (agent.gang != interactingAgent.gangMugging || agent.gang == 0) && agent.doingMugging != interactingAgent.agentID && !interactingAgent.statusEffects.hasTrait("Mugger") && !interactingAgent.statusEffects.hasTrait("Mugger2"))
            {
                return;
            }

            // Agents that protect property (modProtectsProperty above 0) react before any buttons
            // are built, but only toward interactors they are Hateful, Annoyed or Neutral to.
            if (agent.oma.modProtectsProperty > 0)
            {
                //mod protects home
                string rel = agent.relationships.GetRel(interactingAgent);
                if (rel == "Hateful" || rel == "Annoyed" || rel == "Neutral")
                {
                    // The light protection path is skipped for an Annoyed relation with a Mugger
                    // or Mugger2 interactor, so muggers can still reach their buttons.
                    if (agent.ModProtectsProperty2Check(interactingAgent) && !(rel == "Annoyed" && (interactingAgent.statusEffects.hasTrait("Mugger") || interactingAgent.statusEffects.hasTrait("Mugger2"))))
                    {
                        // ProtectOwnedLight may change the relationship, so the relation is read
                        // again afterwards instead of reusing rel.
                        agent.relationships.ProtectOwnedLight(interactingAgent, agent.relationships.GetRelationship(interactingAgent));
                        agent.movement.RotateToObject(interactingAgent.go);
                        // After light protection, interaction stops only if the re-read relation
                        // is Annoyed or Hateful. A Neutral result lets the call continue.
                        if (agent.relationships.GetRel(interactingAgent) == "Annoyed" || agent.relationships.GetRel(interactingAgent) == "Hateful")
                        {
                            return;
                        }
                    }
                    else if (agent.oma.modProtectsProperty == 1 && !(interactingAgent.ownersNotHostile && (interactingAgent.statusEffects.hasTrait("Mugger") || interactingAgent.statusEffects.hasTrait("Mugger2"))))
                    {
                        // Stronger protection applies only when modProtectsProperty is exactly 1.
                        // It is skipped for a mugger interactor that has ownersNotHostile set.
                        agent.relationships.ProtectOwned(interactingAgent, agent.relationships.GetRelationship(interactingAgent));
                        agent.movement.RotateToObject(interactingAgent.go);
                        // After ProtectOwned only Hateful stops the interaction, so an Annoyed
                        // result still continues to the buttons below.
                        if (agent.relationships.GetRel(interactingAgent) == "Hateful")
                        {
                            return;
                        }
                    }
                }

            }

            //no speech
            if (!agent.CanUnderstandEachOther(interactingAgent, false, true))
            {
                // When the two agents cannot understand each other, the agent only speaks and
                // turns toward the interactor, and no buttons are added. Blocked hearing picks the
                // "CantHear" line over the generic one.
                if (agent.statusEffects.hasStatusEffect("HearingBlocked"))
                {
                    agent.SayDialogue("CantHear");
                }
                else
                {
                    agent.SayDialogue("Interact");
                }
                agent.gc.audioHandler.Play(agent, "AgentTalk");

                agent.movement.RotateToObject(interactingAgent.go);
                return;
            }

            //hates zombies
            if (interactingAgent.statusEffects.hasTrait("EveryoneHatesZombie") && agent.relationships.GetRel(interactingAgent) != "Aligned" && agent.relationships.GetRel(interactingAgent) != "Loyal" && agent.relationships.GetRel(interactingAgent) != "Friendly" && agent.relationships.GetRel(interactingAgent) != "Submissive" && !agent.zombified && agent.questGiverQuest == null && agent.questEnderQuest == null && !agent.oma.bodyGuarded)
            {
                // An interactor with EveryoneHatesZombie gets nothing from agents that are not
                // Aligned, Loyal, Friendly or Submissive to it, unless the agent is zombified,
                // gives or ends a quest, or is bodyguarded. Property protectors react first
                // through the same two protection calls used above.
                if (agent.ModProtectsProperty2Check(interactingAgent))
                {
                    agent.relationships.ProtectOwnedLight(interactingAgent, agent.relationships.GetRelationship(interactingAgent));
                }
                else if (agent.oma.modProtectsProperty == 1)
                {
                    agent.relationships.ProtectOwned(interactingAgent, agent.relationships.GetRelationship(interactingAgent));
                }
                agent.movement.RotateToObject(interactingAgent.go);
                // Returns after turning, so agents matched by the zombie rule never offer buttons.
                return;
            }

            //mugging
            if (agent.relationships.GetRelCode(interactingAgent) == relStatus.Annoyed && agent.relationships.GetStrikes(interactingAgent) > 1 && (agent.gang != interactingAgent.gangMugging || agent.gang == 0) && agent.doingMugging != interactingAgent.agentID && !interactingAgent.statusEffects.hasTrait("Mugger") && !interactingAgent.statusEffects.hasTrait("Mugger2") && !agent.oma.bodyGuarded)
            {
                // On both server and client, an Annoyed agent with more than one strike against
                // the interactor gives nothing, under the same gang and mugger exceptions as the
                // client check above plus not being bodyguarded. For example, 2 strikes ends the
                // call, while 1 strike continues.
                return;
            }

            if (agent.extraVarString4 != "" && agent.extraVarString4 != null)
            {
                // A non-empty extraVarString4 adds a TalkAgent button. Null and "" are both
                // treated as absent.
                AddButton("TalkAgent");
            }

            //do quest
            if (agent.questGiverQuest != null && agent.questGiverQuest.questStatus != "Failed" && agent.questGiverQuest.questStatus != "Done")
            {
                // A quest giver offers Quest while its quest is in any state other than Failed or
                // Done.
                AddButton("Quest");
                doneSomethingSpecial = true;
            }
            // A quest ender offers Quest only when its quest is Completed and the giver check
            // above did not already add one.
            if (agent.questEnderQuest != null && !doneSomethingSpecial && agent.questEnderQuest.questStatus == "Completed")
            {
                AddButton("Quest");
            }

            // Starting a guard sequence needs the agent to be a guard target and the interactor's
            // big quest to be "Guard".
            if(agent.oma.guardTarget && interactingAgent.bigQuest == "Guard")
            {
                bool allowed = true;
                // The sequence is refused if any other agent in agentList is marked
                // guardTargetKill. The loop stops at the first such agent.
                for(int i = 0; i < agent.gc.agentList.Count; i++)
                {
                    if(agent.gc.agentList[i].guardTargetKill && agent.gc.agentList[i] != agent)
                    {
                        allowed = false;
                        break;
                    }
                }
                if(allowed)
                {
                    AddButton("StartGuardSequence");
                }
            }

            if(agent.oma.hasCourierPackage && interactingAgent.bigQuest == "Courier")
            {
                // The courier package can be handed over only while the interactor carries a
                // CourierPackage, whether intact or broken.
                if (interactingAgent.inventory.HasItem("CourierPackage") || interactingAgent.inventory.HasItem("CourierPackageBroken"))
                {
                    AddButton("GetCourierPackage");
                }
            }
        }


        // These two flags collect whether the agent holds a key or a safe combination. Several
        // later sections read them: key requests, purchases, hotel keys and mugger threats.
        bool doesAgentHaveKeys = false;
        bool doesAgentHaveCodes = false;

        if (agent.inventory.HasItem("Key"))
        {
            doesAgentHaveKeys = true;
        }

        if (agent.inventory.HasItem("SafeCombination"))
        {
            doesAgentHaveCodes = true;
        }

        // On a multiplayer client the oma flags hasKey and hasSafeCombination can also set the
        // flags, so either the inventory check or the flag is enough.
        if (agent.gc.multiplayerMode && !agent.gc.serverPlayer)
        {
            if (agent.oma.hasKey)
            {
                doesAgentHaveKeys = true;
            }

            if (agent.oma.hasSafeCombination)
            {
                doesAgentHaveCodes = true;
            }
        }

        //get keys/codes
        if (agent.relationships.GetRel(interactingAgent) == "Aligned" || agent.relationships.GetRel(interactingAgent) == "Loyal" || agent.relationships.GetRel(interactingAgent) == "Submissive")
        {
            // Keys and codes are handed out only by non-player agents whose starting chunk is not
            // "Generic", and only to interactors they are Aligned, Loyal or Submissive to. The
            // combined button is chosen over the single ones when the agent has both.
            if (agent.isPlayer == 0 && agent.startingChunkRealDescription != "Generic")
            {
                if (doesAgentHaveKeys == true && doesAgentHaveCodes == true)
                {
                    AddButton("GiveMeKeyAndSafeCombination");
                }
                else if (doesAgentHaveKeys == true)
                {
                    AddButton("GiveMeKey");
                }
                else if (doesAgentHaveCodes == true)
                {
                    AddButton("GiveMeSafeCombination");
                }
            }

        }
        else if (interactingAgent.statusEffects.hasTrait("ArtOfTheDeal"))
        {
            // The ArtOfTheDeal purchase path is reached only when the relation is not Aligned,
            // Loyal or Submissive, because it is the else branch of the free path.
            if (agent.isPlayer == 0 && agent.startingChunkRealDescription != "Generic")
            {
                // Keys are never sold here by a Hotel agent. For example, a Hotel agent with both
                // a key and a code fails the first two tests and offers only BuySafeCombination.
                // Each purchase button carries its price from determineMoneyCost.
                if (doesAgentHaveKeys == true && agent.startingChunkRealDescription != "Hotel" && doesAgentHaveCodes == true)
                {
                    AddButton("BuyKeyAndSafeCombination", agent.determineMoneyCost("BuyKeyAndSafeCombination"));
                }
                else if (doesAgentHaveKeys == true && agent.startingChunkRealDescription != "Hotel")
                {
                    AddButton("BuyKey", agent.determineMoneyCost("BuyKey"));
                }
                else if (doesAgentHaveCodes == true)
                {
                    AddButton("BuySafeCombination", agent.determineMoneyCost("BuySafeCombination"));
                }
            }
        }


        // These flags are filled from the employer and former-employer checks and from the
        // Musician case. The matching buttons are added near the end, each only if not already
        // present.
        bool allowed2 = false;
        bool commandedStandGuard = false;
        bool commandedAttack = false;
        bool isSlave = false;
        bool canTell = false;
        bool guardAttack = false;
        bool medicalButton = false;

        // The current employer gets follower controls. GiveItem needs the agent to be alive, and
        // the command flags depend on the CanCommand checks and the agent not being bodyguarded.
        if (agent.employer == interactingAgent)
        {
            if (!agent.dead)
            {
                allowed2 = true;
            }
            if (agent.CanCommandStandGuard(agent, interactingAgent) && !agent.oma.bodyGuarded)
            {
                commandedStandGuard = true;
            }
            if (agent.CanCommandAttack(agent, interactingAgent) && !agent.oma.bodyGuarded)
            {
                commandedAttack = true;
            }
            // isSlave marks an enslaved follower owned by this interactor. The YoureFree button it
            // leads to is added at the end.
            if (agent.slaveOwners.Contains(interactingAgent) && !agent.oma.bodyGuarded)
            {
                isSlave = true;
            }
            // canTell starts true for the employer, and each check below can clear it. So YouCanGo
            // is offered only to a follower that is not bodyguarded, not on an active rescue quest
            // and not owned as a slave.
            canTell = true;

            if (agent.oma.bodyGuarded)
            {
                canTell = false;
            }

            // An active rescue quest (status other than NotAccepted, Done or Failed) keeps the
            // follower from being dismissed.
            if (agent.rescueForQuest != null && agent.rescueForQuest.questStatus != "NotAccepted" && agent.rescueForQuest.questStatus != "Done" && agent.rescueForQuest.questStatus != "Failed")
            {
                canTell = false;
            }
            // On a client the oma.rescuingForQuest flag is used for the same rule as the rescue
            // quest check above.
            if (!agent.gc.serverPlayer && agent.oma.rescuingForQuest)
            {
                canTell = false;
            }
            // A follower who is this interactor's slave is freed through YoureFree rather than
            // dismissed, so YouCanGo is withheld.
            if(agent.slaveOwners.Contains(interactingAgent))
            {
                canTell = false;
            }

            // MedicalProfessional interactors get AdministerTreatment for their current or former
            // followers.
            if (interactingAgent.statusEffects.hasTrait("MedicalProfessional"))
            {
                medicalButton = true;
            }
        }

        // A former employer can still give items to a living former follower, unless it once owned
        // that agent as a slave.
        if (agent.formerEmployer == interactingAgent)
        {
            if (!agent.dead && !agent.formerSlaveOwners.Contains(interactingAgent))
            {
                allowed2 = true;
            }

            if (interactingAgent.statusEffects.hasTrait("MedicalProfessional"))
            {
                medicalButton = true;
            }
        }
        

        // Works out whether the agent holds an item for an active KillAndRetrieve quest, or is the
        // target of a Kill or KillAll quest. The two results drive the bribe and threaten buttons
        // further down.
        bool questEnded = false;
        Quest questToCheck = null;
        Quest killToCheck = null;

        if (!agent.gc.serverPlayer)
        {
            // On a client the quest is found through the quest sheet slot given by oma.questNum,
            // where -1 means no slot.
            if (agent.oma.hasQuestItem && agent.oma.questNum != -1)
            {
                questToCheck = agent.gc.mainGUI.questSheetScript.questSlot[agent.oma.questNum].myQuest;

                // The slot's quest counts as ended-for-retrieval when it is KillAndRetrieve and is
                // neither Failed nor NotAccepted.
                if (questToCheck.questType == "KillAndRetrieve" && (questToCheck.questStatus != "Failed" && questToCheck.questStatus != "NotAccepted"))
                {
                    questEnded = true;
                }
            }
            else
            {
                // A client agent without a quest item may still be a kill target. Only Kill and
                // KillAll types are recorded here.
                if (agent.killForQuest != null)
                {
                    if (agent.killForQuest.questType == "Kill" || agent.killForQuest.questType == "KillAll")
                    {
                        killToCheck = agent.killForQuest;
                    }
                }
            }
        }
        else
        {
            // On the server, killForQuest is split by type: Kill and KillAll go to killToCheck,
            // and any other type goes to questToCheck for the item scan below.
            if (agent.killForQuest != null)
            {
                if (agent.killForQuest.questType == "Kill" || agent.killForQuest.questType == "KillAll")
                {
                    killToCheck = agent.killForQuest;
                }
                else
                {
                    questToCheck = agent.killForQuest;
                }
            }
        }

        

        // For an active KillAndRetrieve quest, questEnded becomes true if any item in the agent's
        // inventory has questItem set. An empty inventory leaves it unchanged.
        if (questToCheck != null && questToCheck.questType == "KillAndRetrieve" && questToCheck.questStatus != "Failed" && questToCheck.questStatus != "NotAccepted")
        {
            foreach (InvItem anItem in agent.inventory.InvItemList)
            {
                if (anItem.questItem)
                {
                    questEnded = true;
                }
            }
        }

        if (questEnded)
        {
            //has item required for quest
            if (agent.relationships.GetRel(interactingAgent) == "Aligned" || agent.relationships.GetRel(interactingAgent) == "Loyal" || agent.relationships.GetRel(interactingAgent) == "Submissive")
            {
                // An Aligned, Loyal or Submissive agent simply hands the quest item over.
                AddButton("GiveMeQuestItem");
            }
            else
            {
                // Other agents can be bribed with an item, with money at the "BribeQuest" cost, or
                // threatened.
                AddButton("BribeQuestItem");
                AddButton("BribeQuestMoney", agent.determineMoneyCost("BribeQuest"));
                // The threaten suffix embeds the FindThreat value. For example, a threat of 65
                // gives " (65%)".
                AddButton("Threaten", " (" + agent.relationships.FindThreat(interactingAgent) + "%)");
            }
        }

        //mind control
        if (agent.oma.mindControlled)
        {
            // A mind-controlled agent offers only badge, hat and GiveItem buttons and then
            // returns. Buttons added earlier, such as key or quest-item buttons, stay in the
            // lists.
            agent.SayDialogue("MindControlInteract");

            // The agent counts as holding the mayor badge through its inventory or, on a
            // multiplayer client, through oma.hasMayorBadge.
            bool doesAgentHaveMayorBadge = false;
            if (agent.inventory.HasItem("MayorBadge"))
            {
                doesAgentHaveMayorBadge = true;
            }

            if (agent.gc.multiplayerMode && !agent.gc.serverPlayer && agent.oma.hasMayorBadge)
            {
                doesAgentHaveMayorBadge = true;
            }

            // The badge is offered only if the interactor does not already carry one.
            if(!interactingAgent.inventory.HasItem("MayorBadge") && doesAgentHaveMayorBadge)
            {
                AddButton("GiveMeMayorBadge");
            }

            // MayorGiveHat appears when the agent's head armor slot holds the MayorHat. A null
            // slot skips it.
            if (agent.inventory.equippedArmorHead != null && agent.inventory.equippedArmorHead.invItemName == "MayorHat")
            {
                AddButton("MayorGiveHat");
            }

            AddButton("GiveItem");

            // Returns, so the revive, NPC-specific and shared buttons below do not apply to
            // mind-controlled agents.
            return;
        }

        //wake agent up
        if (agent.sleeping)
        {
            // Interacting wakes a sleeping agent before any dialogue below.
            agent.sleeping = false;
        }

        //revive agent
        if (agent.isPlayer <= 0 && agent.playerColor == 0 || !agent.ghost || interactingAgent.ghost)
        {
            // Because && binds tighter than ||, this branch runs unless the agent is a ghost, the
            // interactor is not a ghost, and the agent is a player or has a nonzero playerColor.
            // Only that case reaches the revive buttons in the else. Inside, a knocked-out player
            // is left without dialogue unless the interactor is a ghost.
            if(agent.isPlayer > 0 && agent.KnockedOut() && !interactingAgent.ghost)
            {
                //don't do anything for player characters if knocked out
            }
            else
            {
                // NPC speech and per-role buttons apply only to non-player agents. Player agents
                // get no role-specific buttons here.
                if (agent.isPlayer <= 0)
                {
                    //rescuing turns down valid options to make things more deterministic
                    if (agent.oma.rescuingForQuest && agent.agentName != "Slave")
                    {
                        //agent is boring
                        if(agent.agentName == "Gorilla")
                        {
                            // An agent being rescued for a quest, other than a Slave, only speaks,
                            // plays audio and turns. The rescued Gorilla uses its "InteractB"
                            // line.
                            agent.SayDialogue("InteractB");
                        }
                        else
                        {
                            agent.SayDialogue("Interact");
                        }
                        agent.gc.audioHandler.Play(agent, "AgentTalk");

                        agent.movement.RotateToObject(interactingAgent.go);
                    }
                    else
                    {
                        //speech and personal object
                        switch (agent.agentName)
                        {
                            // Aliens use the "InteractB" line when talking to another Alien and
                            // the normal line otherwise.
                            case ("Alien"):
                                if (interactingAgent.agentName == "Alien")
                                {
                                    agent.SayDialogue("InteractB");
                                }
                                else
                                {
                                    agent.SayDialogue("Interact");
                                }
                                agent.gc.audioHandler.Play(agent, "AgentTalk");
                                break;
                            case ("Athlete"):
                                {
                                    // doneSomething records whether an arena line was spoken. When
                                    // it stays false, the generic line is said at the end of this
                                    // case.
                                    bool doneSomething = false;
                                    agent.gc.audioHandler.Play(agent, "AgentTalk");
                                    // Athletes with a special inventory act as shops. UseVoucher
                                    // is offered only alongside Buy, when the interactor holds a
                                    // FreeItemVoucher.
                                    if (agent.hasSpecialInvDatabase)
                                    {
                                        AddButton("Buy");
                                        if (interactingAgent.inventory.HasItem("FreeItemVoucher"))
                                        {
                                            AddButton("UseVoucher");
                                        }
                                    }
                                    // The CanBorrowMoney trait adds BorrowMoney for this role.
                                    // Several other shop roles below add the same button.
                                    if (interactingAgent.statusEffects.hasTrait("CanBorrowMoney"))
                                    {
                                        AddButton("BorrowMoney");
                                    }
                                    if (agent.startingChunkRealDescription == "Arena")
                                    {
                                        // Searches for the EventTriggerFloor in the Athlete's own
                                        // starting chunk. The break after handling it means only
                                        // the first such trigger in objectRealList is used.
                                        for (int i = 0; i < agent.gc.objectRealList.Count; i++)
                                        {
                                            ObjectReal oR = agent.gc.objectRealList[i];
                                            if (oR.startingChunk == agent.startingChunk && oR.objectName == "EventTriggerFloor")
                                            {
                                                EventTriggerFloor thisTrigger = (EventTriggerFloor)oR;
                                                // A non-functional trigger whose state is not one of
                                                // the three payout results is treated as the fights
                                                // being over. The payout states are handled below
                                                // even when the trigger is non-functional.
                                                if (!thisTrigger.functional && thisTrigger.triggerState != "NeedToPayOut" && thisTrigger.triggerState != "NoPayout" && thisTrigger.triggerState != "Cheated")
                                                {
                                                    agent.SayDialogue("NoMoreFights");
                                                    doneSomething = true;
                                                }
                                                else
                                                {
                                                    // In the "Initial" state the Athlete offers sign-up.
                                                    // The line changes when another player or any
                                                    // employed agent besides the interactor exists.
                                                    if (thisTrigger.triggerState == "Initial")
                                                    {
                                                        bool multPlayer = false;
                                                        // multPlayer becomes true if any agent other than
                                                        // the interactor is a player (isPlayer > 0) or has
                                                        // an employer.
                                                        for (int j = 0; j < agent.gc.agentList.Count; j++)
                                                        {
                                                            Agent iA = agent.gc.agentList[j];
                                                            if (iA.isPlayer > 0 || iA.employer != null)
                                                            {
                                                                if (iA != interactingAgent)
                                                                {
                                                                    multPlayer = true;
                                                                }
                                                            }
                                                        }
                                                        if (multPlayer)
                                                        {
                                                            agent.SayDialogue("AskToStartFightMultiple");
                                                        }
                                                        else
                                                        {
                                                            agent.SayDialogue("AskToStartFight");
                                                        }


                                                        doneSomething = true;

                                                        // SignUpToFight is the only button added in the
                                                        // Initial state.
                                                        AddButton("SignUpToFight");
                                                    }
                                                    else if (thisTrigger.triggerState == "FightSignedUp")
                                                    {
                                                        // Each later trigger state has its own line. Only
                                                        // "NeedToPayOut" adds a button (PayOutFight). An
                                                        // unlisted state leaves doneSomething false, so the
                                                        // generic line follows.
                                                        agent.SayDialogue("SignedUpToFight");
                                                        doneSomething = true;
                                                    }
                                                    else if (thisTrigger.triggerState == "FightStarted")
                                                    {
                                                        agent.SayDialogue("FightCheer");
                                                        doneSomething = true;
                                                    }
                                                    else if (thisTrigger.triggerState == "NeedToPayOut")
                                                    {
                                                        agent.SayDialogue("NoMoreFights");
                                                        doneSomething = true;

                                                        AddButton("PayOutFight");
                                                    }
                                                    else if (thisTrigger.triggerState == "NoPayout")
                                                    {
                                                        agent.SayDialogue("LostFightNoPayout");
                                                        doneSomething = true;
                                                    }
                                                    else if (thisTrigger.triggerState == "Cheated")
                                                    {
                                                        agent.SayDialogue("CheatedNoPayout");
                                                        doneSomething = true;
                                                    }
                                                    else if (thisTrigger.triggerState == "FightsOver")
                                                    {
                                                        agent.SayDialogue("NoMoreFights");
                                                        doneSomething = true;
                                                    }
                                                }
                                                // Stops scanning once the chunk's first trigger has
                                                // been handled, whatever its state.
                                                break;
                                            }
                                        }
                                    }

                                    if (doneSomething)
                                    {
                                        // Leaves the switch so the generic line is not said after
                                        // an arena line.
                                        break;
                                    }

                                    // Reached when the Athlete is not in an arena, no trigger was
                                    // found, or the trigger's state matched none of the branches.
                                    agent.SayDialogue("Interact");
                                }
                                break;
                            case ("Bartender"):
                                {
                                    // Bartenders talk first and then act as shops when they have a
                                    // special inventory.
                                    agent.SayDialogue("Interact");
                                    agent.gc.audioHandler.Play(agent, "AgentTalk");
                                    if (agent.hasSpecialInvDatabase)
                                    {
                                        AddButton("Buy");
                                        if (interactingAgent.inventory.HasItem("FreeItemVoucher"))
                                        {
                                            AddButton("UseVoucher");
                                        }

                                        // BuyRound needs a nonzero starting chunk, the bartender
                                        // indoors, and the bartender standing on a tile of its own
                                        // starting chunk.
                                        if (agent.startingChunk != 0 && agent.gc.tileInfo.IsIndoors(agent.tr.position) && agent.gc.tileInfo.GetTileData(agent.tr.position).chunkID == agent.startingChunk)
                                        {                                        
                                            // Collects the patrons who would receive a drink.
                                            // Their count sets the price of the round.
                                            List<Agent> allowedAgents = new List<Agent>();

                                            for (int j = 0; j < agent.gc.agentList.Count; j++)
                                            {
                                                Agent thisAgent = agent.gc.agentList[j];
                                                // Patrons must share the bartender's starting chunk,
                                                // be someone else, not be a prisoner, be alive, and
                                                // be neither zombified nor mind-controlled.
                                                if (thisAgent.startingChunk == agent.startingChunk && thisAgent != agent && thisAgent.prisoner == 0 && !thisAgent.dead && !thisAgent.zombified && !thisAgent.oma.mindControlled)
                                                {
                                                    // Each patron must also currently stand inside its
                                                    // own starting chunk, checked through that agent's
                                                    // tile data.
                                                    if (thisAgent.gc.tileInfo.GetTileData(thisAgent.tr.position).chunkID == thisAgent.startingChunk)
                                                    {
                                                        string questRel = thisAgent.relationships.GetRel(interactingAgent);
                                                        // Patrons who are Hateful to the interactor, or
                                                        // already Aligned, Loyal or Submissive, are
                                                        // excluded, as are those with the blood or oil
                                                        // restores-health traits.
                                                        if (questRel != "Hateful" && questRel != "Aligned" && questRel != "Loyal" && questRel != "Submissive" && !thisAgent.statusEffects.hasTrait("BloodRestoresHealth") && !thisAgent.statusEffects.hasTrait("OilRestoresHealth"))
                                                        {
                                                            allowedAgents.Add(thisAgent);
                                                        }
                                                    }
                                                }
                                            }

                                            if (allowedAgents.Count > 0)
                                            {
                                                // The cost is computed from the patron count. For
                                                // example, three eligible patrons call
                                                // determineMoneyCost(3, "BuyRound"). With no patrons
                                                // the button is not added.
                                                AddButton("BuyRound", agent.determineMoneyCost(allowedAgents.Count, "BuyRound"));
                                            }
                                        }
                                    }

                                    if (interactingAgent.statusEffects.hasTrait("CanBorrowMoney"))
                                    {
                                        AddButton("BorrowMoney");
                                    }
                                }
                                break;
                            case ("Bouncer"):
                                agent.gc.audioHandler.Play(agent, "AgentTalk");
                                // rel3 is read once and reused across all Bouncer branches below.
                                string rel3 = agent.relationships.GetRel(interactingAgent);

                                // guardsBarTargetAgent is true if any other agent with the same
                                // starting chunk and ownerID, which protects property or is itself
                                // a Bouncer, is not Friendly, Loyal, Aligned or Submissive to the
                                // interactor. The loop does not stop early.
                                bool guardsBarTargetAgent = false;
                                for (int j = 0; j < agent.gc.agentList.Count; j++)
                                {
                                    Agent thisAgent = agent.gc.agentList[j];
                                    if (thisAgent.startingChunk == agent.startingChunk && thisAgent.ownerID == agent.ownerID && thisAgent != agent)
                                    {
                                        if (thisAgent.oma.modProtectsProperty != 0 || thisAgent.agentName == "Bouncer")
                                        {
                                            relStatus questRel = thisAgent.relationships.GetRelCode(interactingAgent);
                                            if (questRel != relStatus.Friendly && questRel != relStatus.Loyal && questRel != relStatus.Aligned && questRel != relStatus.Submissive)
                                            {
                                                guardsBarTargetAgent = true;
                                            }
                                        }
                                    }
                                }

                                bool hasGuardTarget = false;
                                // hasGuardTarget is true if any agent with the same ownerID and
                                // starting chunk is a guard target. The bouncer itself is not
                                // excluded from this check.
                                for (int j = 0; j < agent.gc.agentList.Count; j++)
                                {
                                    Agent thisAgent = agent.gc.agentList[j];
                                    if (thisAgent.oma.guardTarget && thisAgent.ownerID == agent.ownerID && thisAgent.startingChunk == agent.startingChunk)
                                    {
                                        hasGuardTarget = true;
                                        break;
                                    }
                                }

                                // With a metal detector in play, the bouncer's lines concern
                                // weapons and laser emitters. Otherwise it acts as a door guard
                                // that can be bribed.
                                if (HasMetalDetector(agent, interactingAgent))
                                {
                                    if (agent.startingChunkRealDescription == "Arena")
                                    {
                                        // Every EventTriggerFloor in the arena chunk is handled,
                                        // since this loop has no break.
                                        for (int i = 0; i < agent.gc.objectRealList.Count; i++)
                                        {
                                            ObjectReal oR = agent.gc.objectRealList[i];
                                            if (oR.startingChunk == agent.startingChunk && oR.objectName == "EventTriggerFloor")
                                            {
                                                EventTriggerFloor thisTrigger = (EventTriggerFloor)oR;
                                                // Before sign-up the bouncer points the interactor
                                                // to the Athlete. Once signed up, it offers to keep
                                                // weapons. Any other state gives the generic line.
                                                if (thisTrigger.triggerState == "Initial")
                                                {
                                                    agent.SayDialogue("TalkToAthlete");
                                                }
                                                else if (thisTrigger.triggerState == "FightSignedUp")
                                                {
                                                    agent.SayDialogue("CanKeepWeaponsSafe");

                                                    if (interactingAgent.inventory.HasWeapons())
                                                    {
                                                        AddButton("LeaveWeaponsBehind");
                                                    }

                                                    // Adds one FollowersLeaveWeaponsBehind for the first
                                                    // of the interactor's followers that carries
                                                    // weapons, is not in combat, has a job other than
                                                    // GoHere, and stands within 13.44 units of the
                                                    // bouncer. The break limits the loop to one entry.
                                                    for (int j = 0; j < agent.gc.agentList.Count; j++)
                                                    {
                                                        Agent thisAgent = agent.gc.agentList[j];

                                                        if (thisAgent.employer == interactingAgent && thisAgent.inventory.HasWeapons() && !thisAgent.inCombat && thisAgent.jobCode != jobType.GoHere)
                                                        {
                                                            if (Vector2.Distance(agent.tr.position, thisAgent.tr.position) < 13.44f)
                                                            {
                                                                //ok
                                                                AddButton("FollowersLeaveWeaponsBehind");
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    agent.SayDialogue("Interact");
                                                }
                                            }
                                        }
                                    }
                                    else if (agent.startingChunkRealDescription == "Generic")
                                    {
                                        // At a Generic-chunk door the bouncer lets through
                                        // Aligned, Loyal or Submissive interactors and Cop2
                                        // without payment, and turns off the laser emitter with
                                        // true as the third argument.
                                        if (rel3 == "Aligned" || rel3 == "Loyal" || rel3 == "Submissive" || interactingAgent.agentName == "Cop2")
                                        {
                                            agent.SayDialogue("DontNeedMoney");
                                            BouncerTurnOffLaserEmitter(agent, interactingAgent, true);
                                        }
                                        else
                                        {
                                            // Other interactors get the weapon-deposit options.
                                            // BribeMayorElevator at its determined cost is also
                                            // added, in this Generic branch only.
                                            agent.SayDialogue("CanKeepWeaponsSafe");

                                            if (interactingAgent.inventory.HasWeapons())
                                            {
                                                AddButton("LeaveWeaponsBehind");
                                            }

                                            for (int j = 0; j < agent.gc.agentList.Count; j++)
                                            {
                                                Agent thisAgent = agent.gc.agentList[j];

                                                if (thisAgent.employer == interactingAgent && thisAgent.inventory.HasWeapons() && !thisAgent.inCombat && thisAgent.jobCode != jobType.GoHere)
                                                {
                                                    if (Vector2.Distance(agent.tr.position, thisAgent.tr.position) < 13.44f)
                                                    {
                                                        //ok
                                                        AddButton("FollowersLeaveWeaponsBehind");
                                                        break;
                                                    }
                                                }

                                            }

                                            AddButton("BribeMayorElevator", agent.determineMoneyCost("BribeMayorElevator"));
                                        }
                                    }
                                    else if (hasGuardTarget && (rel3 == "Friendly" || rel3 == "Aligned" || rel3 == "Loyal" || rel3 == "Submissive" || interactingAgent.agentName == "Cop2"))
                                    {
                                        agent.SayDialogue("DontNeedMoney");
                                        BouncerTurnOffLaserEmitter(agent, interactingAgent, false);
                                    }
                                    else
                                    {
                                        // The remaining detector case offers the same
                                        // weapon-deposit options as the branches above, without
                                        // any bribe.
                                        agent.SayDialogue("CanKeepWeaponsSafe");

                                        if (interactingAgent.inventory.HasWeapons())
                                        {
                                            AddButton("LeaveWeaponsBehind");
                                        }

                                        for (int j = 0; j < agent.gc.agentList.Count; j++)
                                        {
                                            Agent thisAgent = agent.gc.agentList[j];

                                            if (thisAgent.employer == interactingAgent && thisAgent.inventory.HasWeapons() && !thisAgent.inCombat && thisAgent.jobCode != jobType.GoHere)
                                            {
                                                if (Vector2.Distance(agent.tr.position, thisAgent.tr.position) < 13.44f)
                                                {
                                                    //ok
                                                    AddButton("FollowersLeaveWeaponsBehind");
                                                    break;
                                                }
                                            }

                                        }
                                    }
                                }
                                else
                                {
                                    // Without a metal detector, a DeportationCenter bouncer uses
                                    // its "InteractB" line, and one with no starting chunk (0)
                                    // just talks.
                                    if (agent.startingChunkRealDescription == "DeportationCenter")
                                    {
                                        agent.SayDialogue("InteractB");
                                    }
                                    else if (agent.startingChunk == 0)
                                    {
                                        agent.SayDialogue("Interact");
                                    }
                                    else if (rel3 == "Friendly" || rel3 == "Aligned" || rel3 == "Loyal" || rel3 == "Submissive")
                                    {
                                        // A friendly-or-better interactor is still charged only
                                        // when other guards of the same place are not friendly to
                                        // it and the bouncer is not Submissive. Otherwise the
                                        // bouncer waves them through with "DontNeedMoney".
                                        if (guardsBarTargetAgent && rel3 != "Submissive")
                                        {
                                            // Unlikeable, Naked or Suspicious interactors are
                                            // refused outright with no bribe buttons.
                                            if (interactingAgent.statusEffects.hasTrait("Unlikeable") || interactingAgent.statusEffects.hasTrait("Naked") || interactingAgent.statusEffects.hasTrait("Suspicious"))
                                            {
                                                agent.SayDialogue("WontJoinA");
                                            }
                                            else
                                            {
                                                agent.SayDialogue("Interact");

                                                // Only one drink bribe is offered: Beer if held,
                                                // otherwise Whiskey if held.
                                                if (interactingAgent.inventory.HasItem("Beer"))
                                                {
                                                    AddButton("BribeBeer");
                                                }
                                                else if (interactingAgent.inventory.HasItem("Whiskey"))
                                                {
                                                    AddButton("BribeWhiskey");
                                                }

                                                // Entertainment venues (Bar, DanceClub, Arena,
                                                // MusicHall) label the payment PayEntranceFee, and
                                                // other chunks label it Bribe. Both are priced with
                                                // the "Bribe" key.
                                                if (agent.startingChunkRealDescription == "Bar" || agent.startingChunkRealDescription == "DanceClub" || agent.startingChunkRealDescription == "Arena" || agent.startingChunkRealDescription == "MusicHall")
                                                {
                                                    AddButton("PayEntranceFee", agent.determineMoneyCost("Bribe"));
                                                }
                                                else
                                                {
                                                    AddButton("Bribe", agent.determineMoneyCost("Bribe"));
                                                }
                                            }
                                        }
                                        else
                                        {
                                            agent.SayDialogue("DontNeedMoney");
                                        }
                                    }
                                    else
                                    {
                                        // Neutral or hostile interactors reach the same refusal or
                                        // bribe options without the other-guards check.
                                        if (interactingAgent.statusEffects.hasTrait("Unlikeable") || interactingAgent.statusEffects.hasTrait("Naked") || interactingAgent.statusEffects.hasTrait("Suspicious"))
                                        {
                                            agent.SayDialogue("WontJoinA");
                                        }
                                        else
                                        {
                                            agent.SayDialogue("Interact");

                                            if (interactingAgent.inventory.HasItem("Beer"))
                                            {
                                                AddButton("BribeBeer");
                                            }
                                            else if (interactingAgent.inventory.HasItem("Whiskey"))
                                            {
                                                AddButton("BribeWhiskey");
                                            }

                                            if (agent.startingChunkRealDescription == "Bar" || agent.startingChunkRealDescription == "DanceClub" || agent.startingChunkRealDescription == "Arena" || agent.startingChunkRealDescription == "MusicHall")
                                            {
                                                AddButton("PayEntranceFee", agent.determineMoneyCost("Bribe"));
                                            }
                                            else
                                            {
                                                AddButton("Bribe", agent.determineMoneyCost("Bribe"));
                                            }
                                        }
                                    }
                                }
                                break;
                            case ("ButlerBot"):
                                agent.SayDialogue("Interact");
                                agent.gc.audioHandler.Play(agent, "AgentTalk");
                                break;
                            case ("Clerk"):
                                {
                                    agent.gc.audioHandler.Play(agent, "AgentTalk");
                                    string rel2 = agent.relationships.GetRel(interactingAgent);
                                    // The Clerk's behaviour depends entirely on
                                    // startingChunkRealDescription. A chunk with no branch of its
                                    // own uses the generic line.
                                    if (agent.startingChunkRealDescription == "DeportationCenter")
                                    {
                                        // Upper-crusty interactors cannot be deported here.
                                        // Friendly-or-better ones are told no money is needed, and
                                        // everyone else can bribe with money or an item.
                                        if (interactingAgent.upperCrusty)
                                        {
                                            agent.SayDialogue("NoDeportationUpperCrusty");
                                        }
                                        else if (rel2 == "Friendly" || rel2 == "Aligned" || rel2 == "Loyal" || rel2 == "Submissive")
                                        {
                                            agent.SayDialogue("DontNeedMoney");
                                        }
                                        else
                                        {
                                            agent.SayDialogue("Interact");
                                            AddButton("BribeDeportation", agent.determineMoneyCost("BribeDeportation"));
                                            AddButton("BribeDeportationItem");
                                        }
                                        // BorrowMoney with the trait is added in the deportation
                                        // branch whichever line was spoken.
                                        if (interactingAgent.statusEffects.hasTrait("CanBorrowMoney"))
                                        {
                                            AddButton("BorrowMoney");
                                        }
                                    }
                                    else if (agent.startingChunkRealDescription == "Bank")
                                    {
                                        agent.SayDialogue("GenericTalk");
                                        // A Bank clerk offers BorrowMoney to everyone, without
                                        // needing the CanBorrowMoney trait.
                                        AddButton("BorrowMoney");
                                        // Any of the three InDebt levels adds PayBackDebt,
                                        // carrying the amount from the interactor's CalculateDebt.
                                        if (interactingAgent.statusEffects.hasStatusEffect("InDebt") || interactingAgent.statusEffects.hasStatusEffect("InDebt2") || interactingAgent.statusEffects.hasStatusEffect("InDebt3"))
                                        {
                                            AddButton("PayBackDebt", interactingAgent.CalculateDebt());
                                        }
                                        // Hobo big-quest players can put money toward a home, but
                                        // only on levels where LevelContainsMayor is false.
                                        if (interactingAgent.bigQuest == "Hobo" && !agent.gc.loadLevel.LevelContainsMayor())
                                        {
                                            AddButton("PutMoneyTowardHome", agent.determineMoneyCost("PutMoneyTowardHome"));
                                        }
                                    }
                                    else if (agent.startingChunkRealDescription == "Hospital")
                                    {
                                        agent.SayDialogue("HospitalTalk");
                                        // GiveBlood always pays $20. The HP cost is 20, or 10
                                        // under the LowHealth challenge.
                                        if (agent.gc.challenges.Contains("LowHealth"))
                                        {
                                            AddButton("GiveBlood", " - 10HP/$20");
                                        }
                                        else
                                        {
                                            AddButton("GiveBlood", " - 20HP/$20");
                                        }
                                        if (interactingAgent.statusEffects.hasTrait("CanBorrowMoney"))
                                        {
                                            AddButton("BorrowMoney");
                                        }
                                    }
                                    else if (agent.startingChunkRealDescription == "MovieTheater")
                                    {
                                        agent.SayDialogue("MovieTheaterTalk");
                                        if (agent.hasSpecialInvDatabase)
                                        {
                                            AddButton("Buy");
                                            if (interactingAgent.inventory.HasItem("FreeItemVoucher"))
                                            {
                                                AddButton("UseVoucher");
                                            }
                                        }
                                        if (interactingAgent.statusEffects.hasTrait("CanBorrowMoney"))
                                        {
                                            AddButton("BorrowMoney");
                                        }
                                    }
                                    else if (agent.startingChunkRealDescription == "Hotel")
                                    {
                                        agent.SayDialogue("GenericTalk");
                                        // A Hotel clerk sells keys as BuyKeyHotel at the "BuyKey"
                                        // price, which is why the ArtOfTheDeal path above excludes
                                        // Hotels from key sales.
                                        if (doesAgentHaveKeys)
                                        {
                                            AddButton("BuyKeyHotel", agent.determineMoneyCost("BuyKey"));
                                        }
                                        if (interactingAgent.statusEffects.hasTrait("CanBorrowMoney"))
                                        {
                                            AddButton("BorrowMoney");
                                        }
                                    }
                                    else if (agent.startingChunkRealDescription == "OfficeBuilding" || agent.startingChunkRealDescription == "FireStation")
                                    {
                                        agent.SayDialogue("OfficeBuildingTalk");

                                        if (interactingAgent.statusEffects.hasTrait("CanBorrowMoney"))
                                        {
                                            AddButton("BorrowMoney");
                                        }
                                    }
                                    else if (agent.startingChunkRealDescription == "MayorOffice")
                                    {
                                        // election is set when the mayor results trigger is in any
                                        // running or announcing state. While it is true, the badge
                                        // and RunForOffice options below are withheld.
                                        bool election = false;

                                        // The trigger is looked up by name. A missing trigger is
                                        // logged as an error and leaves election false.
                                        EventTriggerFloor etf = GetEventTrigger("MayorElectionResultsPosition");
                                        if (etf != null)
                                        {
                                            if (etf.triggerState == "RunningElection" || etf.triggerState == "ReadyToAnnounceElectionWinner" || etf.triggerState == "AnnouncingElectionWinner" || etf.triggerState == "ElectionWinnerAnnouncedPlayer" || etf.triggerState == "ElectionWinnerAnnouncedMayor")
                                            {
                                                election = true;
                                                // The clerk's two trigger references are filled only
                                                // once, when assignedEventTrigger2 is still null,
                                                // and reused on later interactions.
                                                if (agent.assignedEventTrigger2 == null)
                                                {
                                                    agent.assignedEventTrigger = GetEventTrigger("ClerkElectionResultsPosition");
                                                    agent.assignedEventTrigger2 = GetEventTrigger("MayorElectionResultsPosition");
                                                }

                                                if (agent.assignedEventTrigger2 != null)
                                                {
                                                    // Only the ReadyToAnnounceElectionWinner state gives
                                                    // a button. Announcing and announced states set
                                                    // election but add no line or button here.
                                                    if (agent.assignedEventTrigger2.triggerState == "ReadyToAnnounceElectionWinner")
                                                    {
                                                        agent.SayDialogue("ReadyForElectionWinner");
                                                        AddButton("GetElectionResults");
                                                    }
                                                    else if (agent.assignedEventTrigger2.triggerState == "RunningElection")
                                                    {
                                                        // While the election runs, a triggerCount of 1 on
                                                        // the clerk's trigger means the mayor is not ready.
                                                        // Any other count sends the player to the park for
                                                        // the results.
                                                        if (agent.assignedEventTrigger.triggerCount == 1)
                                                        {
                                                            agent.SayDialogue("MayorNotReadyForResults");
                                                        }
                                                        else
                                                        {
                                                            agent.SayDialogue("GetResultsAtPark");
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            Debug.LogError("Election Trigger Not Found");
                                        }

                                        if (!election)
                                        {
                                            agent.SayDialogue("GenericTalk");

                                            // Looks the trigger up again, because etf from above
                                            // may be null and RunForOffice depends on it below.
                                            etf = GetEventTrigger("MayorElectionResultsPosition");

                                            bool doesAgentHaveMayorBadge = false;
                                            if (agent.inventory.HasItem("MayorBadge"))
                                            {
                                                doesAgentHaveMayorBadge = true;
                                            }

                                            if (agent.gc.multiplayerMode && !agent.gc.serverPlayer && agent.oma.hasMayorBadge)
                                            {
                                                doesAgentHaveMayorBadge = true;
                                            }

                                            // The clerk's badge is offered only if the clerk holds
                                            // one (inventory, or oma.hasMayorBadge on a
                                            // multiplayer client) and the interactor does not.
                                            if (!interactingAgent.inventory.HasItem("MayorBadge") && doesAgentHaveMayorBadge)
                                            {
                                                // Close allies simply receive the badge. Others may
                                                // bribe with an item or with money, or threaten.
                                                if (agent.relationships.GetRel(interactingAgent) == "Aligned" || agent.relationships.GetRel(interactingAgent) == "Loyal" || agent.relationships.GetRel(interactingAgent) == "Submissive")
                                                {
                                                    AddButton("GiveMeMayorBadge");
                                                }
                                                else
                                                {
                                                    AddButton("BribeMayorBadge");
                                                    AddButton("BribeMayorBadgeMoney", agent.determineMoneyCost("BribeMayorBadge"));
                                                    AddButton("ThreatenMayorBadge", " (" + agent.relationships.FindThreat(interactingAgent) + "%)");
                                                }
                                            }

                                            if (etf != null)
                                            {
                                                // RunForOffice stays available until the trigger
                                                // reaches ElectionDonePlayer or ElectionDoneMayor.
                                                if (etf.triggerState != "ElectionDonePlayer" && etf.triggerState != "ElectionDoneMayor")
                                                {
                                                    AddButton("RunForOffice");
                                                }
                                            }
                                            else
                                            {
                                                Debug.LogError("Election Trigger Not Found 2");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        agent.SayDialogue("Interact");
                                    }
                                }
                                break;
                            case ("Cop"):
                                agent.gc.audioHandler.Play(agent, "AgentTalk");
                                // Enforcer interactors only get the "InteractB" line from cops.
                                if (!interactingAgent.enforcer)
                                {
                                    // aboveTheLaw or upperCrusty interactors are told no money is
                                    // needed and are never offered bribes or payments.
                                    if (interactingAgent.aboveTheLaw || interactingAgent.upperCrusty)
                                    {
                                        agent.SayDialogue("DontNeedMoney");
                                    }
                                    else if (interactingAgent.statusEffects.hasStatusEffect("OweCops1") || interactingAgent.statusEffects.hasStatusEffect("OweCops2"))
                                    {
                                        agent.SayDialogue("Interact");
                                        // OweCops1 is checked before OweCops2, so an interactor
                                        // with both pays the "PayCops1" amount.
                                        if (interactingAgent.statusEffects.hasStatusEffect("OweCops1"))
                                        {
                                            AddButton("PayCops", agent.determineMoneyCost("PayCops1"));
                                        }
                                        else if (interactingAgent.statusEffects.hasStatusEffect("OweCops2"))
                                        {
                                            AddButton("PayCops", agent.determineMoneyCost("PayCops2"));
                                        }
                                    }
                                    else if (!interactingAgent.statusEffects.hasTrait("MustPayCops"))
                                    {
                                        agent.SayDialogue("Interact");
                                        AddButton("BribeCops", agent.determineMoneyCost("BribeCops"));
                                    }
                                    else
                                    {
                                        agent.SayDialogue("Interact");
                                    }
                                }
                                else
                                {
                                    agent.SayDialogue("InteractB");
                                }
                                break;
                            case ("Cop2"):
                                agent.gc.audioHandler.Play(agent, "AgentTalk");
                                if (!interactingAgent.enforcer)
                                {
                                    // Cop2 accepts debt payments but, unlike Cop, never offers
                                    // BribeCops.
                                    if (interactingAgent.statusEffects.hasStatusEffect("OweCops1") || interactingAgent.statusEffects.hasStatusEffect("OweCops2"))
                                    {
                                        agent.SayDialogue("Interact");
                                        if (interactingAgent.statusEffects.hasStatusEffect("OweCops1"))
                                        {
                                            AddButton("PayCops", agent.determineMoneyCost("PayCops1"));
                                        }
                                        else if (interactingAgent.statusEffects.hasStatusEffect("OweCops2"))
                                        {
                                            AddButton("PayCops", agent.determineMoneyCost("PayCops2"));
                                        }
                                    }
                                    else
                                    {
                                        agent.SayDialogue("Interact");
                                    }
                                }
                                else
                                {
                                    agent.SayDialogue("InteractB");
                                    
                                }
                                break;
                            case ("CopBot"):
                                agent.gc.audioHandler.Play(agent, "AgentTalk");
                                // A CopBot that is accosting this interactor (copBotAccosting
                                // equal to its agentID) offers the mug button for its security
                                // type. A type other than Normal, Weapons or ID adds nothing.
                                if (interactingAgent.copBotAccosting == agent.agentID)
                                {
                                    string securityTypeString = agent.oma.convertIntToSecurityType(agent.oma.securityType);
                                    if (securityTypeString == "Normal")
                                    {
                                        AddButton("MugDrugsAlcohol");
                                    }
                                    else if (securityTypeString == "Weapons")
                                    {
                                        AddButton("MugWeapons");
                                    }
                                    else if (securityTypeString == "ID")
                                    {
                                        AddButton("MugID");
                                    }

                                }
                                else if (agent.inhuman)
                                {
                                    // Inhuman CopBots pick one of three lines through gc.Choose
                                    // each time.
                                    agent.SayDialogue(agent.gc.Choose("Interact_3", "Interact_4", "Interact_5"));
                                }
                                else
                                {
                                    agent.SayDialogue("Interact");
                                }

                                break;
                            case ("RobotPlayer"):
                                agent.gc.audioHandler.Play(agent, "AgentTalk");
                                agent.SayDialogue("Interact");
                                break;
                            case ("Courier"):
                                agent.gc.audioHandler.Play(agent, "AgentTalk");
                                agent.SayDialogue("Interact");
                                break;
                            case ("Doctor"):
                                {
                                    agent.SayDialogue("Interact");
                                    agent.gc.audioHandler.Play(agent, "AgentTalk");

                                    // Doctors always offer paid healing and a blood-bag
                                    // transfusion costing 20 HP. UseBloodBag is added when the
                                    // interactor carries a BloodBag.
                                    AddButton("Heal", agent.determineMoneyCost("Heal"));
                                    AddButton("AdministerBloodBag", " - 20HP");
                                    if(interactingAgent.inventory.HasItem("BloodBag"))
                                    {
                                        AddButton("UseBloodBag");
                                    }
                                }
                                break;
                            case ("DrugDealer"):
                                agent.SayDialogue("Interact");
                                agent.gc.audioHandler.Play(agent, "AgentTalk");
                                if (agent.hasSpecialInvDatabase)
                                {
                                    AddButton("Buy");
                                    if (interactingAgent.inventory.HasItem("FreeItemVoucher"))
                                    {
                                        AddButton("UseVoucher");
                                    }
                                }
                                if (interactingAgent.statusEffects.hasTrait("CanBorrowMoney"))
                                {
                                    AddButton("BorrowMoney");
                                }
                                break;
                            case ("Firefighter"):
                                agent.SayDialogue("Interact");
                                agent.gc.audioHandler.Play(agent, "AgentTalk");
                                break;
                            case ("Gangbanger"):
                                agent.SayDialogue("Interact");
                                agent.gc.audioHandler.Play(agent, "AgentTalk");
                                // Hiring needs an unemployed gangbanger whose relation to the
                                // interactor is not Annoyed.
                                if (agent.employer == null && agent.relationships.GetRelCode(interactingAgent) != relStatus.Annoyed)
                                {
                                    // Fellow Gangbangers, or a GangbangerB with
                                    // superSpecialAbility, can recruit for free with JoinMe.
                                    if(interactingAgent.agentName == "Gangbanger" || (interactingAgent.agentName == "GangbangerB" && interactingAgent.oma.superSpecialAbility))
                                    {
                                        AddButton("JoinMe");
                                    }
                                    else
                                    {
                                        if (interactingAgent.inventory.HasItem("HiringVoucher"))
                                        {
                                            // With a HiringVoucher, a HireAsProtection entry
                                            // carrying the value 6666 is added before the normally
                                            // priced one, so both entries appear.
                                            AddButton("HireAsProtection", 6666);
                                        }
                                        AddButton("HireAsProtection", agent.determineMoneyCost("GangbangerHire"));
                                    }
                                }
                                break;
                            case ("GangbangerB"):
                                agent.SayDialogue("Interact");
                                agent.gc.audioHandler.Play(agent, "AgentTalk");
                                if (agent.employer == null && agent.relationships.GetRelCode(interactingAgent) != relStatus.Annoyed)
                                {
                                    // GangbangerB mirrors Gangbanger with the two gang names
                                    // swapped.
                                    if (interactingAgent.agentName == "GangbangerB" || (interactingAgent.agentName == "Gangbanger" && interactingAgent.oma.superSpecialAbility))
                                    {
                                        AddButton("JoinMe");
                                    }
                                    else
                                    {
                                        if (interactingAgent.inventory.HasItem("HiringVoucher"))
                                        {
                                            AddButton("HireAsProtection", 6666);
                                        }
                                        AddButton("HireAsProtection", agent.determineMoneyCost("GangbangerHire"));
                                    }
                                }
                                break;
                            case ("Ghost"):
                                agent.SayDialogue("Interact");
                                agent.gc.audioHandler.Play(agent, "AgentTalk");
                                break;
                            case ("Gorilla"):
                                {
                                    // A Gorilla is understood by another Gorilla or when either
                                    // side has a Translator. Otherwise it only speaks and turns,
                                    // with no buttons.
                                    if (interactingAgent.agentName == "Gorilla" || interactingAgent.inventory.HasItem("Translator") || agent.inventory.HasItem("Translator"))
                                    {
                                        agent.SayDialogue("InteractB");
                                        agent.gc.audioHandler.Play(agent, "AgentTalk");
                                        // A Mall Gorilla with a nonzero ownerID acts as a shop
                                        // instead of a hire.
                                        if (agent.startingChunkRealDescription == "Mall" && agent.ownerID != 0)
                                        {
                                            if (agent.hasSpecialInvDatabase)
                                            {
                                                AddButton("Buy");
                                                if (interactingAgent.inventory.HasItem("FreeItemVoucher"))
                                                {
                                                    AddButton("UseVoucher");
                                                }
                                            }
                                            if (interactingAgent.statusEffects.hasTrait("CanBorrowMoney"))
                                            {
                                                AddButton("BorrowMoney");
                                            }
                                        }
                                        else if (agent.employer == null && agent.relationships.GetRelCode(interactingAgent) != relStatus.Annoyed)
                                        {
                                            // Other Gorillas join for free. Everyone else can hire
                                            // with the voucher entry and an entry carrying 6789
                                            // rather than a determineMoneyCost value.
                                            if (interactingAgent.agentName == "Gorilla")
                                            {
                                                AddButton("JoinMe");
                                            }
                                            else
                                            {
                                                if (interactingAgent.inventory.HasItem("HiringVoucher"))
                                                {
                                                    AddButton("HireAsProtection", 6666);
                                                }
                                                AddButton("HireAsProtection", 6789);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        agent.SayDialogue("Interact");
                                        agent.gc.audioHandler.Play(agent, "AgentTalk");
                                        agent.movement.RotateToObject(interactingAgent.go);
                                    }
                                }
                                break;
                            case ("Guard"):
                                agent.SayDialogue("Interact");
                                agent.gc.audioHandler.Play(agent, "AgentTalk");
                                break;
                            case ("Guard2"):
                                agent.SayDialogue("Interact");
                                agent.gc.audioHandler.Play(agent, "AgentTalk");
                                break;
                            case ("Hacker"):
                                agent.SayDialogue("Interact");
                                agent.gc.audioHandler.Play(agent, "AgentTalk");
                                agent.movement.RotateToObject(interactingAgent.go);
                                // Hackers can be hired when unemployed and not Annoyed. Their
                                // employer can ask for a hack while oma.cantDoMoreTasks is false.
                                if (agent.employer == null && agent.relationships.GetRelCode(interactingAgent) != relStatus.Annoyed)
                                {
                                    if (interactingAgent.inventory.HasItem("HiringVoucher"))
                                    {
                                        AddButton("AssistMe", 6666);
                                    }
                                    AddButton("AssistMe", agent.determineMoneyCost("HackerAssist"));
                                }
                                else if (!agent.oma.cantDoMoreTasks && agent.employer == interactingAgent)
                                {
                                    AddButton("HackSomething");
                                }
                                break;
                            case ("Hobo"):
                                agent.SayDialogue("Interact");
                                agent.gc.audioHandler.Play(agent, "AgentTalk");
                                // Hobos follow the same hire rule. Their employer gets CauseRuckus
                                // without any cantDoMoreTasks check.
                                if (agent.employer == null && agent.relationships.GetRelCode(interactingAgent) != relStatus.Annoyed)
                                {
                                    if (interactingAgent.inventory.HasItem("HiringVoucher"))
                                    {
                                        AddButton("AssistMe", 6666);
                                    }
                                    AddButton("AssistMe", agent.determineMoneyCost("HoboAssist"));
                                }
                                else if (agent.employer == interactingAgent)
                                {
                                    AddButton("CauseRuckus");
                                }
                                break;
                            case ("Mafia"):
                                agent.gc.audioHandler.Play(agent, "AgentTalk");

                                // A Mafia agent mugs only when it is in a real gang (nonzero) that
                                // matches the interactor's gangMugging, and it has no slave
                                // owners.
                                if (agent.gang == interactingAgent.gangMugging && agent.gang != 0 && agent.slaveOwners.Count == 0)
                                {
                                    AddButton("MugMoney", agent.determineMoneyCost("Mug"));
                                    AddButton("MugItem");

                                    // MugSlave is added once if any agent in the level is enslaved
                                    // by the interactor.
                                    for (int i = 0; i < agent.gc.agentList.Count; i++)
                                    {
                                        if (agent.gc.agentList[i].slaveOwners.Contains(interactingAgent))
                                        {
                                            AddButton("MugSlave");
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    agent.SayDialogue("Interact");
                                }
                                // electionBribedMob is indexed by the interactor's isPlayer value,
                                // so each player has its own one-time election bribe flag.
                                if (!agent.gc.sessionData.electionBribedMob[interactingAgent.isPlayer])
                                {
                                    AddButton("ElectionBribe", agent.determineMoneyCost("ElectionBribe"));
                                }
                                break;
                            case ("Mayor"):
                                agent.gc.audioHandler.Play(agent, "AgentTalk");
                                // The Mayor's main options need the MayorHat on its head. Any
                                // other head item, or none, gives only "InteractC".
                                if (agent.inventory.equippedArmorHead != null)
                                {
                                    if (agent.inventory.equippedArmorHead.invItemName == "MayorHat")
                                    {
                                        EventTriggerFloor etf = GetEventTrigger("MayorElectionResultsPosition");

                                        bool electionWon = false;
                                        if (etf != null)
                                        {
                                            // If the election ended with a player win and this
                                            // interactor is the winner, the Mayor hands over the
                                            // hat. In multiplayer the winner can also be matched
                                            // through triggerInt equal to the interactor's
                                            // playerColor.
                                            if (etf.triggerState == "ElectionDonePlayer")
                                            {
                                                if (etf.triggerAgent == interactingAgent || (agent.gc.multiplayerMode && etf.triggerInt == interactingAgent.playerColor))
                                                {
                                                    electionWon = true;
                                                    agent.SayDialogue("InteractB");
                                                    AddButton("MayorGiveHat");
                                                }
                                            }
                                        }
                                        else
                                        {
                                            Debug.LogError("Election Trigger Not Found 3");
                                        }

                                        if (!electionWon)
                                        {
                                            agent.SayDialogue("Interact");

                                            bool hasMayorBadge = false;
                                            // The badge counts here only when equipped in the
                                            // interactor's armor slot, not merely carried.
                                            if (interactingAgent.inventory.equippedArmor != null)
                                            {
                                                if (interactingAgent.inventory.equippedArmor.invItemName == "MayorBadge")
                                                {
                                                    hasMayorBadge = true;
                                                }
                                            }

                                            string rel = agent.relationships.GetRel(interactingAgent);

                                            // Without the equipped badge, interactors below
                                            // Friendly are told they need a badge and get no
                                            // buttons.
                                            if (!hasMayorBadge && rel != "Friendly" && rel != "Loyal" && rel != "Aligned" && rel != "Submissive")
                                            {
                                                agent.SayDialogue("NeedBadge");
                                            }
                                            else
                                            {
                                                // Wrestler players whose big quest is complete for
                                                // the run may challenge the Mayor.
                                                if (interactingAgent.bigQuest == "Wrestler" && interactingAgent.gc.quests.CheckIfBigQuestCompleteRun(interactingAgent, true))
                                                {
                                                    AddButton("ChallengeToFight");
                                                }
                                                if (rel == "Friendly" || rel == "Aligned" || rel == "Loyal" || rel == "Submissive")
                                                {
                                                    // Friendly-or-better interactors may ask for the hat
                                                    // once. After oma.didAsk is set, only ThreatenMayor
                                                    // is offered. Everyone else can only threaten.
                                                    if (agent.oma.didAsk == false)
                                                    {
                                                        AddButton("AskMayorHat", " (" + agent.relationships.FindAskMayorHatPercentage(interactingAgent) + "%)");
                                                    }
                                                    else
                                                    {
                                                        AddButton("ThreatenMayor", " (" + agent.relationships.FindThreat(interactingAgent) + "%)");
                                                    }
                                                }
                                                else
                                                {
                                                    AddButton("ThreatenMayor", " (" + agent.relationships.FindThreat(interactingAgent) + "%)");
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        agent.SayDialogue("InteractC");
                                    }
                                }
                                else
                                {
                                    agent.SayDialogue("InteractC");
                                }
                                break;
                            case ("Musician"):
                                // A bodyguarded Musician only sets guardAttack for a Bodyguard
                                // interactor while it is alive. The transfuse button and dialogue
                                // for that case come at the end of the method.
                                if (agent.oma.bodyGuarded && interactingAgent.statusEffects.hasTrait("Bodyguard"))
                                {
                                    if (!agent.dead)
                                    {
                                        guardAttack = true;
                                    }
                                }
                                else
                                {
                                    agent.SayDialogue("Interact");
                                    agent.gc.audioHandler.Play(agent, "AgentTalk");

                                    for (int i = 0; i < agent.gc.objectRealList.Count; i++)
                                    {
                                        ObjectReal objReal = agent.gc.objectRealList[i];
                                        // Qualifying turntables share the musician's starting
                                        // chunk, are intact and functional, and lie within 1.28
                                        // units of the musician. Every qualifying table adds its
                                        // buttons, since there is no break.
                                        if (objReal.objectName == "Turntables" && objReal.startingChunk == agent.startingChunk && !objReal.destroyed && objReal.functional && Vector2.Distance(objReal.tr.position, agent.tr.position) < 1.28f)
                                        {
                                            Turntables table = (Turntables)objReal;
                                            // Music buttons need working speakers and no bad music
                                            // already playing. PlayMayorEvidence, added when the
                                            // interactor holds MayorEvidence, comes before
                                            // PlayBadMusic.
                                            if (table.SpeakersFunctional() && !table.badMusicPlaying)
                                            {
                                                if (interactingAgent.inventory.HasItem("MayorEvidence"))
                                                {
                                                    AddButton("PlayMayorEvidence", agent.determineMoneyCost("PlayMayorEvidence"));
                                                }
                                                AddButton("PlayBadMusic", agent.determineMoneyCost("PlayBadMusic"));
                                            }
                                        }
                                    }
                                }
                                break;
                            case ("OfficeDrone"):
                                agent.gc.audioHandler.Play(agent, "AgentTalk");
                                agent.SayDialogue("Interact");
                                // OfferOfficeDrone is available until oma.offeredOfficeDrone is
                                // set, and only while the drone has no slave owners. Otherwise the
                                // "InteractB" line is used.
                                if (!agent.oma.offeredOfficeDrone && agent.slaveOwners.Count == 0)
                                {
                                    agent.SayDialogue("Interact");
                                    AddButton("OfferOfficeDrone");
                                }
                                else
                                {
                                    agent.SayDialogue("InteractB");
                                }
                                break;
                            case ("ResistanceLeader"):
                                agent.SayDialogue("Interact");
                                agent.gc.audioHandler.Play(agent, "AgentTalk");
                                break;
                            case ("Scientist"):
                                agent.SayDialogue("Interact");
                                agent.gc.audioHandler.Play(agent, "AgentTalk");
                                // Scientists always offer syringe identification at the
                                // "IdentifySyringe" cost.
                                AddButton("Identify", agent.determineMoneyCost("IdentifySyringe"));
                                break;
                            case ("Shopkeeper"):
                                agent.SayDialogue("Interact");
                                agent.gc.audioHandler.Play(agent, "AgentTalk");
                                if (agent.hasSpecialInvDatabase)
                                {
                                    AddButton("Buy");
                                    if (interactingAgent.inventory.HasItem("FreeItemVoucher"))
                                    {
                                        AddButton("UseVoucher");
                                    }
                                }
                                if (interactingAgent.statusEffects.hasTrait("CanBorrowMoney"))
                                {
                                    AddButton("BorrowMoney");
                                }
                                break;
                            case ("Slave"):
                                // The slave's own owner can free it. The Contains check avoids a
                                // second YoureFree if the list already holds one.
                                if (agent.slaveOwners.Contains(interactingAgent))
                                {
                                    agent.SayDialogue("Interact");
                                    agent.gc.audioHandler.Play(agent, "AgentTalk");

                                    if (!buttons.Contains("YoureFree"))
                                    {
                                        AddButton("YoureFree");
                                    }
                                }
                                else if (agent.slaveOwners.Count > 0)
                                {
                                    agent.SayDialogue("Interact");
                                    agent.gc.audioHandler.Play(agent, "AgentTalk");

                                    if (!agent.slaveOwners.Contains(interactingAgent))
                                    {
                                        // lostOutright records whether a helmet-removal option was
                                        // found. When the interactor carries a SlaveHelmetRemover,
                                        // only that option is offered.
                                        bool lostOutright = false;

                                        foreach (InvItem anItem in interactingAgent.inventory.InvItemList)
                                        {
                                            if (anItem.invItemName == "SlaveHelmetRemover")
                                            {
                                                lostOutright = true;
                                                AddButton("RemoveHelmetSlaveHelmetRemover");
                                                break;
                                            }
                                        }
                                        if (!lostOutright)
                                        {
                                            // Without a remover, Wrench and Saw are checked
                                            // separately, so both can be offered. Each suffix
                                            // shows the held count, for example 3 wrenches gives "
                                            // (3) -30".
                                            foreach (InvItem anItem in interactingAgent.inventory.InvItemList)
                                            {
                                                if (anItem.invItemName == "Wrench")
                                                {
                                                    AddButton("RemoveHelmetWrench", " (" + interactingAgent.inventory.FindItem("Wrench").invItemCount + ") -30");
                                                    lostOutright = true;
                                                    break;
                                                }
                                            }

                                            foreach (InvItem anItem in interactingAgent.inventory.InvItemList)
                                            {
                                                if (anItem.invItemName == "Saw")
                                                {
                                                    AddButton("RemoveHelmetSaw", " (" + interactingAgent.inventory.FindItem("Saw").invItemCount + ") -30");
                                                    lostOutright = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    agent.SayDialogue("InteractB");
                                    agent.gc.audioHandler.Play(agent, "AgentTalk");
                                }
                                break;
                            case ("Slavemaster"):
                                // A Slavemaster that owns the interactor offers freedom at the
                                // "SlavePurchase" cost.
                                if (interactingAgent.slaveOwners.Contains(agent))
                                {
                                    agent.SayDialogue("InteractB");
                                    agent.gc.audioHandler.Play(agent, "AgentTalk");

                                    AddButton("SlaveBuyFreedom", agent.determineMoneyCost("SlavePurchase"));
                                }
                                else
                                {
                                    agent.SayDialogue("Interact");
                                    agent.gc.audioHandler.Play(agent, "AgentTalk");
                                    // Aligned or Submissive masters give a slave away. Loyal and
                                    // Friendly ones still charge.
                                    if (agent.relationships.GetRel(interactingAgent) == "Aligned" || agent.relationships.GetRel(interactingAgent) == "Submissive")
                                    {
                                        AddButton("GiveMeSlave");
                                    }
                                    else
                                    {
                                        // The higher-priced "QuestSlavePurchase" key is used when
                                        // any slave owned by this master is tied to a rescue
                                        // quest. On a client the oma.rescuingForQuest flag also
                                        // counts.
                                        bool containsQuestSlave = false;

                                        for (int i = 0; i < agent.gc.agentList.Count; i++)
                                        {
                                            if (agent.gc.agentList[i].agentName == "Slave" && agent.gc.agentList[i].slaveOwners.Contains(agent))
                                            {
                                                if (agent.gc.agentList[i].rescueForQuest != null || (!agent.gc.serverPlayer && agent.gc.agentList[i].oma.rescuingForQuest))
                                                {
                                                    containsQuestSlave = true;
                                                    break;
                                                }
                                            }
                                        }

                                        if (containsQuestSlave)
                                        {
                                            AddButton("PurchaseSlave", agent.determineMoneyCost("QuestSlavePurchase"));
                                        }
                                        else
                                        {
                                            AddButton("PurchaseSlave", agent.determineMoneyCost("SlavePurchase"));
                                        }
                                    }
                                }
                                break;
                            case ("Soldier"):
                                agent.SayDialogue("Interact");
                                agent.gc.audioHandler.Play(agent, "AgentTalk");
                                // A Mall Soldier with a nonzero ownerID acts as a shop. Elsewhere,
                                // an unemployed, non-war-zone Soldier that is not Annoyed can be
                                // hired.
                                if (agent.startingChunkRealDescription == "Mall" && agent.ownerID != 0)
                                {
                                    if (agent.hasSpecialInvDatabase)
                                    {
                                        AddButton("Buy");
                                        if (interactingAgent.inventory.HasItem("FreeItemVoucher"))
                                        {
                                            AddButton("UseVoucher");
                                        }
                                    }
                                    if (interactingAgent.statusEffects.hasTrait("CanBorrowMoney"))
                                    {
                                        AddButton("BorrowMoney");
                                    }
                                }
                                else if (agent.employer == null && !agent.warZoneAgent && agent.relationships.GetRelCode(interactingAgent) != relStatus.Annoyed)
                                {
                                    if (interactingAgent.inventory.HasItem("HiringVoucher"))
                                    {
                                        AddButton("HireAsProtection", 6666);
                                    }
                                    AddButton("HireAsProtection", agent.determineMoneyCost("SoldierHire"));
                                }
                                break;
                            case ("Thief"):
                                // Thieves act as shops only for HonorAmongThieves interactors. The
                                // hire and lockpick buttons below are added in either case.
                                if (interactingAgent.statusEffects.hasTrait("HonorAmongThieves") || interactingAgent.statusEffects.hasTrait("HonorAmongThieves2"))
                                {
                                    agent.SayDialogue("InteractB");
                                    agent.gc.audioHandler.Play(agent, "AgentTalk");
                                    if (agent.hasSpecialInvDatabase)
                                    {
                                        AddButton("Buy");
                                        if (interactingAgent.inventory.HasItem("FreeItemVoucher"))
                                        {
                                            AddButton("UseVoucher");
                                        }
                                    }
                                }
                                else
                                {
                                    agent.SayDialogue("Interact");
                                    agent.gc.audioHandler.Play(agent, "AgentTalk");
                                    agent.movement.RotateToObject(interactingAgent.go);
                                }
                                // Thief hiring follows the same employer and relation rule as
                                // Hacker and Hobo. The employer gets LockpickDoor while tasks
                                // remain.
                                if (agent.employer == null && agent.relationships.GetRelCode(interactingAgent) != relStatus.Annoyed)
                                {
                                    if (interactingAgent.inventory.HasItem("HiringVoucher"))
                                    {
                                        AddButton("AssistMe", 6666);
                                    }
                                    AddButton("AssistMe", agent.determineMoneyCost("ThiefAssist"));
                                }
                                else if (!agent.oma.cantDoMoreTasks && agent.employer == interactingAgent)
                                {
                                    AddButton("LockpickDoor");
                                }
                                break;
                            case ("UpperCruster"):
                                agent.gc.audioHandler.Play(agent, "AgentTalk");
                                // Mall UpperCrusters with a nonzero ownerID are shops. Otherwise
                                // they only speak.
                                if (agent.startingChunkRealDescription == "Mall" && agent.ownerID != 0)
                                {
                                    if (agent.hasSpecialInvDatabase)
                                    {
                                        AddButton("Buy");
                                        if (interactingAgent.inventory.HasItem("FreeItemVoucher"))
                                        {
                                            AddButton("UseVoucher");
                                        }
                                    }
                                    if (interactingAgent.statusEffects.hasTrait("CanBorrowMoney"))
                                    {
                                        AddButton("BorrowMoney");
                                    }
                                }
                                else
                                {
                                    agent.SayDialogue("Interact");
                                }
                                break;
                            case ("Worker"):
                                agent.SayDialogue("Interact");
                                agent.gc.audioHandler.Play(agent, "AgentTalk");
                                break;
                            case ("Zombie"):
                                // Zombies trade only with interactors who can understand them:
                                // another Zombie, or a Translator on either side.
                                if (interactingAgent.agentName == "Zombie" || interactingAgent.inventory.HasItem("Translator") || agent.inventory.HasItem("Translator"))
                                {
                                    agent.SayDialogue("InteractB");
                                    agent.gc.audioHandler.Play(agent, "AgentTalk");
                                    if (agent.hasSpecialInvDatabase)
                                    {
                                        AddButton("Buy");
                                        if (interactingAgent.inventory.HasItem("FreeItemVoucher"))
                                        {
                                            AddButton("UseVoucher");
                                        }
                                    }
                                }
                                else
                                {
                                    agent.SayDialogue("Interact");
                                    agent.gc.audioHandler.Play(agent, "AgentTalk");
                                    agent.movement.RotateToObject(interactingAgent.go);
                                }
                                break;
                            // Any role without its own case speaks, plays audio and turns toward
                            // the interactor.
                            default:
                                agent.SayDialogue("Interact");
                                agent.gc.audioHandler.Play(agent, "AgentTalk");
                                agent.movement.RotateToObject(interactingAgent.go);
                                break;
                        }
                    }
                    
                }
            }
        }
        else
        {
            // Reviving a ghost offers a health-cost option and a paid option at the "Revive" cost.
            AddButton("ReviveTakeHealth");
            AddButton("Revive", agent.determineMoneyCost("Revive"));
        }

        // A live Kill or KillAll quest target (not Failed, NotAccepted or Done) that is not
        // zombified can be asked or threatened to leave town.
        if (killToCheck != null && killToCheck.questStatus != "Failed" && killToCheck.questStatus != "NotAccepted" && killToCheck.questStatus != "Done" && !agent.zombified)
        {
            
            if (agent.relationships.GetRel(interactingAgent) == "Friendly" || agent.relationships.GetRel(interactingAgent) == "Aligned" || agent.relationships.GetRel(interactingAgent) == "Loyal" || agent.relationships.GetRel(interactingAgent) == "Submissive")
            {
                // Friendly-or-better targets can be asked once, with the percentage from
                // FindAskPercentage. After oma.didAsk is set, they can only be threatened.
                if (agent.oma.didAsk == false)
                {
                    AddButton("AskLeaveTown", " (" + agent.relationships.FindAskPercentage(interactingAgent) + "%)");
                }
                else
                {
                    AddButton("ThreatenLeaveTown", " (" + agent.relationships.FindThreat(interactingAgent) + "%)");
                }
            }
            else
            {
                AddButton("ThreatenLeaveTown", " (" + agent.relationships.FindThreat(interactingAgent) + "%)");
            }
        }

        // Attack is added only once. AllAttack is placed before it when more than one follower can
        // attack.
        if (commandedAttack && !buttons.Contains("Attack"))
        {

            if (agent.FindNumFollowingCanAttack(interactingAgent) > 1)
            {
                AddButton("AllAttack");
            }

            AddButton("Attack");
        }

        if (commandedStandGuard)
        {

            // AllFollow and AllStandGuard need more than one capable follower. FollowMe is offered
            // only to a follower whose job is "GoHere". Each is skipped if already present.
            if (agent.FindNumFollowingCanFollow(interactingAgent) > 1 && !buttons.Contains("AllFollow"))
            {
                AddButton("AllFollow");
            }

            if (agent.job == "GoHere" && !buttons.Contains("FollowMe"))
            {
                AddButton("FollowMe");
            }

            if (agent.FindNumFollowingCanStandGuard(interactingAgent) > 1 && !buttons.Contains("AllStandGuard"))
            {
                AddButton("AllStandGuard");
            }

            if (!buttons.Contains("StandGuard"))
            {
                AddButton("StandGuard");
            }
        }



        // Buying items and offering drinks apply only to non-player agents that are not butler
        // bots.
        if (agent.isPlayer == 0 && !agent.butlerBot)
        {
            if (interactingAgent.statusEffects.hasTrait("ArtOfTheDeal"))
            {
                if (!interactingAgent.ghost)
                {
                    AddButton("BuyItem");
                }
            }

            //drinks
            if (interactingAgent.statusEffects.hasTrait("ServeDrinks") && !agent.copBot && !agent.electronic && !agent.ghost && agent.agentName != "Bartender" && !agent.oma.offeredDrink && !agent.statusEffects.hasTrait("BloodRestoresHealth") && !agent.statusEffects.hasTrait("OilRestoresHealth"))
            {
                // A ServeDrinks interactor can offer a drink to an organic, living, non-Bartender
                // agent that has not been offered one yet, and only while carrying a Cocktail,
                // Beer or Whiskey.
                if (interactingAgent.inventory.HasItem("Cocktail") || interactingAgent.inventory.HasItem("Beer") || interactingAgent.inventory.HasItem("Whiskey"))
                {
                    AddButton("OfferDrink");
                }
            }
        }

        // These flag-driven buttons were decided earlier in the call. The Contains checks keep
        // entries already added by a role case, such as YoureFree from the Slave case, from
        // appearing twice.
        if(medicalButton && !buttons.Contains("AdministerTreatment"))
        {
            AddButton("AdministerTreatment");
        }

        if (allowed2 && !buttons.Contains("GiveItem"))
        {
            AddButton("GiveItem");
        }

        if (canTell && !buttons.Contains("YouCanGo"))
        {
            AddButton("YouCanGo");
        }

        if (isSlave && !buttons.Contains("YoureFree"))
        {
            AddButton("YoureFree");
        }

        if(guardAttack && !buttons.Contains("TransfuseBlood"))
        {

            // When the musician employs the bodyguard, the bodyguard's BodyguardedDialogue plays
            // instead of the musician's "InteractB" line.
            if(interactingAgent.employer == agent)
            {
                interactingAgent.objectMult.BodyguardedDialogue(agent);
            }
            else
            {
                agent.SayDialogue("InteractB");
            }
            
            agent.gc.audioHandler.Play(agent, "AgentTalk");

            // Transfusion costs 5 HP for the reduced-cost interactors (the same ones as the
            // bodyguard revive) and 10 HP for others.
            if (interactingAgent.statusEffects.hasTrait("MusicianTakesLessHealth") || (interactingAgent.oma.superSpecialAbility && interactingAgent.agentName == "Bouncer"))
            {
                AddButton("TransfuseBlood", " - 5HP");
            }
            else
            {
                AddButton("TransfuseBlood", " - 10HP");
            }            

        }

        if (interactingAgent.bigQuest == "Wrestler" && !buttons.Contains("ChallengeToFight") && agent.isPlayer == 0)
        {
            // && binds tighter than ||, so a Wrestler can challenge the agent named in
            // bigQuestTarget1 while bigQuestObjectCount is 0, or anyone at all with
            // superSpecialAbility or ChallengeAnyoneToFight. The Contains check keeps the Mayor's
            // own ChallengeToFight from being added twice.
            if(agent.agentName == interactingAgent.oma.bigQuestTarget1 && interactingAgent.oma.bigQuestObjectCount == 0 || interactingAgent.oma.superSpecialAbility || interactingAgent.statusEffects.hasTrait("ChallengeAnyoneToFight"))
            {
                AddButton("ChallengeToFight");
            }            
        }

        if((interactingAgent.statusEffects.hasTrait("Shakedowner") || interactingAgent.statusEffects.hasTrait("Shakedowner2")) && agent.CanShakeDown())
        {
            
            // The shakedown chance is FindThreat unless the agent is at or below 40% health,
            // Aligned, or owned by the interactor, in which case it is 100. For example, healthMax
            // 100 and health 40 gives " (100%)".
            int threat = agent.relationships.FindThreat(interactingAgent);
            if ((agent.health <= agent.healthMax * 0.4f) || agent.relationships.GetRel(interactingAgent) == "Aligned" || agent.slaveOwners.Contains(interactingAgent))
            {
                threat = 100;
            }
            
            AddButton("Shakedown", " (" + threat + "%)");
            
        }

        // Muggers can threaten non-player agents in non-Generic chunks for keys or codes, unless
        // the agent is Aligned, Loyal or Submissive. The same Hotel rule as the purchases above
        // keeps keys out for Hotel agents.
        if (agent.relationships.GetRel(interactingAgent) != "Aligned" && agent.relationships.GetRel(interactingAgent) != "Loyal" && agent.relationships.GetRel(interactingAgent) != "Submissive" && agent.isPlayer == 0 && agent.startingChunkRealDescription != "Generic")
        {
            if (interactingAgent.statusEffects.hasTrait("Mugger") || interactingAgent.statusEffects.hasTrait("Mugger2"))
            {
                if (agent.isPlayer == 0)
                {
                    if (doesAgentHaveKeys == true && agent.startingChunkRealDescription != "Hotel" && doesAgentHaveCodes == true)
                    {
                        AddButton("ThreatenKeyAndSafeCombination", " (" + agent.relationships.FindThreat(interactingAgent) + "%)");
                    }
                    else if (doesAgentHaveKeys == true && agent.startingChunkRealDescription != "Hotel")
                    {
                        AddButton("ThreatenKey", " (" + agent.relationships.FindThreat(interactingAgent) + "%)");
                    }
                    else if (doesAgentHaveCodes == true)
                    {
                        AddButton("ThreatenSafeCombination", " (" + agent.relationships.FindThreat(interactingAgent) + "%)");
                    }
                }
            }
        }

        if (interactingAgent.statusEffects.hasTrait("Mugger") || interactingAgent.statusEffects.hasTrait("Mugger2"))
        {
            // Money threats skip enforcers, player agents, inhuman agents, ghosts and Mafia.
            if(!agent.enforcer && agent.isPlayer == 0 && !agent.inhuman && !agent.ghost && agent.agentName != "Mafia")
            {
                bool hasMoney = false;
                int moneyNum = 0;

                // Scans every inventory item, so if several entries are named "Money", the count
                // of the last one is used.
                for (int i = 0; i < agent.inventory.InvItemList.Count; i++)
                {
                    InvItem thisItem = agent.inventory.InvItemList[i];
                    if (thisItem.invItemName == "Money")
                    {
                        hasMoney = true;
                        moneyNum = thisItem.invItemCount;
                    }
                }

                if (hasMoney)
                {
                    // Aligned or Submissive agents give up money at a certain 100%. Loyal is not
                    // included here.
                    int threat = agent.relationships.FindThreat(interactingAgent);
                    if (agent.relationships.GetRel(interactingAgent) == "Aligned" || agent.relationships.GetRel(interactingAgent) == "Submissive")
                    {
                        threat = 100;
                    }
                    // The suffix shows both amount and chance. For example, 45 money and a threat
                    // of 60 gives " $45 (60%)".
                    AddButton("ThreatenMoney", " $" + moneyNum +  " (" + threat + "%)");
                }
                
            }
        }

        // In a streaming world, CreateQuestStreaming is added for every interaction that reaches
        // the end of the method.
        if(agent.gc.streamingWorld)
        {
            AddButton("CreateQuestStreaming");
        }
    }
}
