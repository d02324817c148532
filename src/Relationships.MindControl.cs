/*
 * Puts an agent under another agent's control and later releases it, keeping the controlled flag,
 * the controller reference and the related status effects in step across server and clients.
 * MindControl checks whether the target can be controlled and clears its goals, job and combat
 * state. On the server it also saves the target's prior relationship before forcing Aligned; on a
 * client it sends a network command instead. MindControl2 turns eligible witnesses hostile a tenth
 * of a second later. StopMindControl and StopMindControlLight undo the state, and short coroutines
 * keep recent-controller references for one frame or five seconds after release.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class Relationships : MonoBehaviour
{
    public List<Relationship> RelList = new List<Relationship>();

    public List<Relationship> RelList2 = new List<Relationship>();

    public List<Agent> hateList = new List<Agent>();

    public List<Agent> alignedList = new List<Agent>();

    public List<Agent> loyalList = new List<Agent>();

    public List<Agent> alignedLoyalList = new List<Agent>();

    public List<int> alignedStreamingList = new List<int>();

    public List<int> loyalStreamingList = new List<int>();

    public List<int> friendlyStreamingList = new List<int>();

    public List<int> submissiveStreamingList = new List<int>();

    public List<int> neutralStreamingList = new List<int>();

    public List<int> annoyedStreamingList = new List<int>();

    public List<int> hostileStreamingList = new List<int>();

    /// <summary>
    /// this.agent is the target and myPlayer the controller.
    /// </summary>
    public void MindControl(Agent myPlayer)
    {
        // Builds a debug line from the ability check, the current MindControlled effect and
        // preventsMindControl.
        string text = "MC0: ";
        string text2 = this.agent.statusEffects.hasSpecialAbility("MindControl").ToString();
        string[] array = new string[]
        {
            text,
            text2,
            " - ",
            null,
            null,
            null
        };
        bool flag = this.agent.statusEffects.hasStatusEffect("MindControlled");
        array[3] = flag.ToString();
        array[4] = " - ";
        array[5] = this.agent.preventsMindControl.ToString();
        Debug.Log(string.Concat(array));
        // A dead target only has its control state dropped: the flag is cleared, any running
        // recent-controller timer is stopped and its reference cleared, and the controller link is
        // removed. No status effects or relationships change.
        if (this.agent.dead)
        {
            this.agent.oma.mindControlled = false;
            if (this.recentMindControlAgentCoroutine != null)
            {
                base.StopCoroutine(this.recentMindControlAgentCoroutine);
                this.agent.recentMindControlAgent = null;
            }

            this.agent.mindControlAgent = null;
            return;
        }

        // Control takes effect only on a non-player that has no MindControl ability, no
        // MindControlled effect, no preventsMindControl and no bodyguard. Any other target gets a
        // NoEffect status text instead.
        if (this.agent.isPlayer == 0 && !this.agent.statusEffects.hasSpecialAbility("MindControl") && !this.agent.statusEffects.hasStatusEffect("MindControlled") && !this.agent.preventsMindControl && !this.agent.oma.bodyGuarded)
        {
            Debug.Log("MC " + this.agent + " - " + myPlayer);
            bool flag2 = false;
            // On the server, a target with an active fight challenge says the NotFair line.
            // Otherwise Say is called with an empty string.
            if (this.gc.serverPlayer && this.agent.challengedToFight > 0)
            {
                this.agent.SayDialogue("NotFair", true);
                flag2 = true;
            }

            if (!flag2)
            {
                this.agent.Say("");
            }

            this.agent.oma.mindControlled = true;
            // The recent-controller timer from an earlier release is cancelled and its reference
            // cleared, since the agent is controlled again.
            if (this.recentMindControlAgentCoroutine != null)
            {
                base.StopCoroutine(this.recentMindControlAgentCoroutine);
                this.agent.recentMindControlAgent = null;
            }

            this.agent.mindControlAgent = myPlayer;
            this.agent.pathing = 0;
            this.agent.movement.PathStop();
            this.agent.brainUpdate.slowAIWait = 0;
            // Subgoals of the first goal are removed before that goal is terminated, and the list
            // is then cleared, so the brain ends with no goals and DoNothing is recorded as the
            // latest goal.
            if (this.agent.brain.Goals.Count > 0)
            {
                this.agent.brain.RemoveAllSubgoals(this.agent.brain.Goals[0]);
            }

            if (this.agent.brain.Goals.Count > 0)
            {
                this.agent.brain.Goals[0].Terminate();
            }

            this.agent.brain.Goals.Clear();
            this.agent.mostRecentGoal = "DoNothing";
            this.agent.mostRecentGoalCode = goalType.DoNothing;
            this.agent.inCombat = false;
            this.agent.inFleeCombat = false;
            this.gc.spawnerMain.SpawnStateIndicator(this.agent, "NoAnim");
            this.agent.melee.attackObject = null;
            base.StartCoroutine(this.agent.wallDestroyDetector.RevertWallDestroyDetector(true));
            // The server applies every change itself. A client only forwards the request with the
            // target's network ID, as the else branch shows.
            if (this.gc.serverPlayer)
            {
                this.agent.statusEffects.AddStatusEffect("MindControlled");
                if (this.agent.employer != null)
                {
                    this.agent.relationships.LeaveParty(this.agent.employer);
                }

                this.agent.job = "";
                this.agent.jobCode = jobType.None;
                this.agent.jobBig = "";
                this.agent.jobBigCode = jobType.None;
                this.agent.SetFollowing(null);
                this.agent.SetEmployer(null);
                this.agent.SetTraversable("");
                this.agent.killsForEmployer = 0;
                this.agent.challengedToFight = 0;
                this.agent.challengedToFightAgentID = 0;
                this.agent.challengedToFightAgent = null;
                this.agent.statusEffects.RemoveStatusEffect("Dizzy", false);
                this.agent.statusEffects.RemoveStatusEffect("DizzyB", false);
                this.agent.statusEffects.RemoveStatusEffect("Frozen", false);
                this.agent.statusEffects.RemoveStatusEffect("Confused", false);
                this.agent.statusEffects.RemoveStatusEffect("Electrocuted", false);
                this.agent.statusEffects.RemoveStatusEffect("Paralyzed", false);
                this.agent.statusEffects.RemoveStatusEffect("Fast", false);
                this.agent.statusEffects.RemoveStatusEffect("Slow", false);
                if (this.agent.oma.hidden)
                {
                    this.agent.statusEffects.BecomeNotHidden();
                }

                this.agent.SpawnParticleEffect("Hack2", this.agent.tr.position);
                // The prior relationship string and hate value toward the controller are saved
                // before Aligned is forced. StopMindControl restores them only when the saved
                // relationship was Loyal, Aligned or Submissive.
                this.agent.mindControlRel = this.GetRel(myPlayer);
                this.agent.mindControlHate = this.GetRelHate(myPlayer);
                this.SetRel(myPlayer, "Aligned");
                // Collects witnesses, and only while the controller is not invisible. A witness
                // must be within its own LOSRange divided by the target's hardToSeeFromDistance,
                // must not be the target or controller, must have a relationship to the target,
                // must see both target and controller with 360-degree line of sight, and must be
                // Aligned or Loyal to the target. Example: LOSRange 10 with hardToSeeFromDistance
                // 2 gives a 5-unit radius.
                List<Agent> list = new List<Agent>();
                for (int i = 0; i < this.gc.agentList.Count; i++)
                {
                    Agent agent = this.gc.agentList[i];
                    if (Vector2.Distance(agent.tr.position, this.agent.tr.position) < agent.LOSRange / this.agent.hardToSeeFromDistance && agent != this.agent && agent != myPlayer && !myPlayer.invisible)
                    {
                        Relationship relationship = agent.relationships.GetRelationship(this.agent);
                        if (relationship != null && agent.movement.HasLOSAgent360(this.agent) && agent.movement.HasLOSAgent360(myPlayer))
                        {
                            relStatus relTypeCode = relationship.relTypeCode;
                            _ = this.agent.relationships.GetRelationship(agent).relTypeCode;
                            if (relTypeCode == relStatus.Aligned || relTypeCode == relStatus.Loyal)
                            {
                                list.Add(agent);
                            }
                        }
                    }
                }

                this.gc.EnforcerAlert(myPlayer, 7.4f, this.agent.tr.position, 0);
                // Witness reactions are applied later by the coroutine, not inside this loop.
                base.StartCoroutine(this.MindControl2(myPlayer, list));
                // The controller gets MindControlling once, however many agents it controls.
                // StopMindControl removes it only when none remain.
                if (!myPlayer.statusEffects.hasStatusEffect("MindControlling"))
                {
                    myPlayer.statusEffects.AddStatusEffect("MindControlling", true, true);
                    return;
                }
            }
            else
            {
                // Client path: asks the server through the controller's network object, with no
                // local state change beyond the steps above.
                myPlayer.objectMult.CallCmdMindControl(this.agent.objectNetID);
            }
        }
        else
        {
            this.gc.spawnerMain.SpawnStatusText(this.agent, "Buff", "NoEffect", "StatusEffect");
        }
    }

    /// <summary>
    /// After 0.1 s, each collected witness that is not Aligned to the controller becomes Hateful
    /// toward it and gains 5 hate. Witnesses already Aligned to the controller are left unchanged.
    /// </summary>
    private IEnumerator MindControl2(Agent myPlayer, List<Agent> haters)
    {
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < haters.Count; i++)
        {
            if (haters[i].relationships.GetRelCode(myPlayer) != relStatus.Aligned)
            {
                haters[i].relationships.SetRel(myPlayer, "Hateful");
                haters[i].relationships.AddRelHate(myPlayer, 5);
            }
        }
        yield break;
    }

    /// <summary>
    /// If the MindControlled effect is still present, removing it is the only step taken. The full
    /// release below runs only on a call made when that effect is absent and the mindControlled
    /// flag is still set.
    /// </summary>
    public void StopMindControl()
    {
        if (this.gc.dcContentReady)
        {
            Debug.Log(string.Concat(new string[]
            {
                "MC2 ",
                ((object)this.agent)?.ToString(),
                " - ",
                this.agent.oma.mindControlled.ToString(),
                " - ",
                ((object)this.agent.mindControlAgent)?.ToString()
            }));
        }

        if (this.agent.statusEffects.hasStatusEffect("MindControlled"))
        {
            this.agent.statusEffects.RemoveStatusEffect("MindControlled");
            return;
        }

        if (this.agent.oma.mindControlled)
        {
            // The controller is captured here because mindControlAgent is nulled later, and
            // JustUnderMindControl still needs it.
            Agent mindControlAgent = this.agent.mindControlAgent;
            if (this.gc.serverPlayer)
            {
                // The server syncs the networked position to the current transform. If a non-local
                // controller's client held control of this agent, control is taken back after 0.2
                // s.
                this.agent.oma.NetworkmultPos = this.agent.tr.position;
                this.agent.SpawnParticleEffect("Hack2", this.agent.tr.position);
                if (this.agent.mindControlAgent != null && !this.agent.mindControlAgent.localPlayer && this.agent.objectMult.clientHasControl)
                {
                    base.StartCoroutine(this.StopGiveClientMindControlWait());
                }

                // justHypnotized is true only while the relationship is reset. Example: a saved
                // Neutral becomes Hateful with 5 hate, while a saved Loyal is restored as Loyal
                // with its saved hate, truncated to int.
                this.agent.justHypnotized = true;
                if (this.agent.mindControlRel != "Loyal" && this.agent.mindControlRel != "Aligned" && this.agent.mindControlRel != "Submissive")
                {
                    this.SetRel(this.agent.mindControlAgent, "Hateful");
                    this.SetRelHate(this.agent.mindControlAgent, 5);
                }
                else
                {
                    this.SetRel(this.agent.mindControlAgent, this.agent.mindControlRel);
                    this.SetRelHate(this.agent.mindControlAgent, (int)this.agent.mindControlHate);
                }

                this.agent.justHypnotized = false;
                this.gc.audioHandler.Play(this.agent, "MindControlEnd");
                this.agent.statusEffects.AddStatusEffect("Dizzy", false);
                if (this.gc.multiplayerMode)
                {
                    this.gc.playerAgent.objectMult.CallRpcStopMindControl(this.agent.objectNetID);
                }
            }
            else if (this.agent.mindControlAgent != null && this.agent.mindControlAgent.localPlayer)
            {
                this.gc.playerAgent.objectMult.CallCmdStopMindControl(this.agent.objectNetID);
            }

            this.agent.oma.mindControlled = false;
            if (this.gc.serverPlayer)
            {
                // Looks for any other agent still controlled by the same controller. This agent's
                // flag was cleared just above, so it does not count itself, and MindControlling is
                // removed only if no other controlled agent is found.
                bool flag = false;
                for (int i = 0; i < this.gc.agentList.Count; i++)
                {
                    if (this.gc.agentList[i].oma.mindControlled && this.gc.agentList[i].mindControlAgent == this.agent.mindControlAgent)
                    {
                        flag = true;
                        break;
                    }
                }

                if (!flag)
                {
                    this.agent.mindControlAgent.statusEffects.RemoveStatusEffect("MindControlling", true, false);
                }
            }

            // The recent-controller timer restarts before mindControlAgent is nulled.
            // StartCoroutine runs SetRecentMindControlAgent up to its first yield at once, so it
            // copies the controller while it is still set.
            if (this.recentMindControlAgentCoroutine != null)
            {
                base.StopCoroutine(this.recentMindControlAgentCoroutine);
                this.agent.recentMindControlAgent = null;
            }

            this.recentMindControlAgentCoroutine = base.StartCoroutine(this.SetRecentMindControlAgent());
            if (this.agent.FellInHole())
            {
                this.recentMindControlAgentInHoleCoroutine = base.StartCoroutine(this.SetRecentMindControlAgentInHole());
            }

            this.agent.mindControlAgent = null;
            base.StartCoroutine(this.agent.wallDestroyDetector.RevertWallDestroyDetector(true));
            // A client briefly disables the network transform and stops here. Only the server
            // flags the agent as just released.
            if (!this.gc.serverPlayer)
            {
                this.gc.playerAgent.objectMultPlayfield.TempDisableNetworkTransform(this.agent);
                return;
            }

            base.StartCoroutine(this.JustUnderMindControl(mindControlAgent));
        }
    }

    /// <summary>
    /// Runs the same release tail as StopMindControl without restoring relationships, adding Dizzy,
    /// playing sound, making network calls or doing MindControlling bookkeeping.
    /// </summary>
    public void StopMindControlLight()
    {
        Agent mindControlAgent = this.agent.mindControlAgent;
        this.agent.oma.mindControlled = false;
        if (this.recentMindControlAgentCoroutine != null)
        {
            base.StopCoroutine(this.recentMindControlAgentCoroutine);
            this.agent.recentMindControlAgent = null;
        }

        this.recentMindControlAgentCoroutine = base.StartCoroutine(this.SetRecentMindControlAgent());
        if (this.agent.FellInHole())
        {
            this.recentMindControlAgentInHoleCoroutine = base.StartCoroutine(this.SetRecentMindControlAgentInHole());
        }

        this.agent.mindControlAgent = null;
        base.StartCoroutine(this.agent.wallDestroyDetector.RevertWallDestroyDetector(true));
        if (!this.gc.serverPlayer)
        {
            this.gc.playerAgent.objectMultPlayfield.TempDisableNetworkTransform(this.agent);
            return;
        }

        base.StartCoroutine(this.JustUnderMindControl(mindControlAgent));
    }

    /// <summary>
    /// Flags the agent as just released, together with its controller, for exactly one frame: yield
    /// null waits a frame before both are cleared.
    /// </summary>
    private IEnumerator JustUnderMindControl(Agent justMindControlling)
    {
        this.agent.justUnderMindControl = true;
        this.agent.justUnderMindControlAgent = justMindControlling;
        yield return null;
        this.agent.justUnderMindControl = false;
        this.agent.justUnderMindControlAgent = null;
        yield break;
    }

    /// <summary>
    /// Waits 0.2 s, then takes client control back unless the agent died in the meantime.
    /// </summary>
    private IEnumerator StopGiveClientMindControlWait()
    {
        yield return new WaitForSeconds(0.2f);
        if (!this.agent.dead)
        {
            this.agent.objectMult.StopGiveClientControl(false);
        }

        yield break;
    }

    /// <summary>
    /// Records the current controller and clears the record after 5 s, but only if the agent has
    /// not been controlled again by then.
    /// </summary>
    private IEnumerator SetRecentMindControlAgent()
    {
        this.agent.recentMindControlAgent = this.agent.mindControlAgent;
        yield return new WaitForSeconds(5f);
        if (!this.agent.oma.mindControlled)
        {
            this.agent.recentMindControlAgent = null;
        }

        yield break;
    }

    /// <summary>
    /// Unlike the plain timer, this one clears its reference after 5 s whatever the control state.
    /// </summary>
    private IEnumerator SetRecentMindControlAgentInHole()
    {
        this.agent.recentMindControlAgentInHole = this.agent.mindControlAgent;
        yield return new WaitForSeconds(5f);
        this.agent.recentMindControlAgentInHole = null;
        yield break;
    }

    /// <summary>
    /// Releases every agent this agent controls, but only when it has the MindControl ability. The
    /// server walks all agents itself, a local client player sends a command, and any other client
    /// does nothing.
    /// </summary>
    public void StopAgentsUnderMindControl()
    {
        if (this.agent.statusEffects.hasSpecialAbility("MindControl"))
        {
            if (this.gc.dcContentReady)
            {
                Debug.Log("MC3");
            }

            if (this.gc.serverPlayer)
            {
                for (int i = 0; i < this.gc.agentList.Count; i++)
                {
                    Agent agent = this.gc.agentList[i];
                    if (agent.oma.mindControlled && agent.mindControlAgent == this.agent)
                    {
                        agent.relationships.StopMindControl();
                    }
                }

                return;
            }

            if (this.agent.localPlayer)
            {
                this.agent.objectMult.CallCmdStopAgentsUnderMindControl();
            }
        }
    }

    public bool MindControlPause()
    {
        // True if any listed condition holds or the melee component reports that the agent cannot
        // move.
        return this.agent.fellInHole || this.agent.tripped || this.agent.frozen || this.agent.dizzy || this.agent.electrocuted || this.agent.hasGettingArrestedByAgent || this.agent.hasGettingBitByAgent || !this.agent.melee.canMove;
    }

    /// <summary>
    /// The default-goal check runs once, on the first call after loading completes; from then on,
    /// agents whose default goal was CuriousObject call IncrementInterests on every call.
    /// </summary>
    public void UpdateRelationships()
    {
        if (!this.checkedDefaultGoal && this.gc.loadComplete)
        {
            if (this.agent.defaultGoal == "CuriousObject")
            {
                this.defaultGoalCuriousObject = true;
            }

            this.checkedDefaultGoal = true;
        }

        if (this.defaultGoalCuriousObject)
        {
            this.IncrementInterests();
        }

        // Counts down by frame time only while positive, so it can end slightly below zero.
        if (this.timeSinceLastTeamSizeCheck > 0f)
        {
            this.timeSinceLastTeamSizeCheck -= Time.deltaTime;
        }
    }
}
