/*
 * Keeps this agent's view of every other agent: the relation type, hate and strikes, held both in
 * RelList, which is scanned in order, and in RelList2, which is indexed by agentID. Writers pass
 * type changes to objectMult.SetRel and record stats. After they change hate or strikes, they call
 * DetermineRel to work out the resulting relation. Readers try RelList2 first and fall back to
 * scanning RelList when the lookup throws or loading is not complete. AddStrikes and the
 * CantAddStrikes coroutine share cantAddStrikesAgent, which blocks repeat strikes on one agent
 * until the next frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class Relationships : MonoBehaviour
{
    /// <summary>
    /// On a client, only changes marked cameFromServer are applied. The loop stops at the first
    /// entry whose agentID matches. An exception inside one entry is logged and scanning moves on
    /// to the next entry.
    /// </summary>
    public void SetRel(Agent otherAgent, string newRel, bool cameFromServer)
    {
        if (!gc.serverPlayer && !cameFromServer)
        {
            return;
        }
        foreach (Relationship rel in RelList)
        {
            try
            {
                if (rel.agent.agentID == otherAgent.agentID)
                {
                    try
                    {
                        // Hateful is refused between two zombies unless agent.justHitByAgent3 is
                        // set. A zombie counts if it was zombified other than as a Custom agent
                        // with the Zombify trait, or if it is named Zombie. Hateful is also
                        // refused toward empty mechs and butler bots. If this check throws, the
                        // empty catch lets the change go ahead.
                        if (newRel == "Hateful" && ((((agent.zombified && (agent.agentName != "Custom" || !agent.statusEffects.hasTrait("Zombify"))) || agent.agentName == "Zombie") && ((otherAgent.zombified && (otherAgent.agentName != "Custom" || !otherAgent.statusEffects.hasTrait("Zombify"))) || otherAgent.agentName == "Zombie") && !agent.justHitByAgent3) || otherAgent.mechEmpty || otherAgent.butlerBot))
                        {
                            return;
                        }
                    }
                    catch
                    {
                    }
                    agent.objectMult.SetRel(otherAgent, newRel);
                    // rel.relType still holds the old type here, so the stat counts only a real
                    // switch to Hateful, and didHostile limits it to once per relationship.
                    if (otherAgent.isPlayer > 0 && newRel == "Hateful" && rel.relType != newRel && gc.loadComplete && !rel.didHostile && !agent.dead)
                    {
                        gc.stats.AddToStat(otherAgent, "Hostiled", 1);
                        rel.didHostile = true;
                    }
                    // Anger also counts when the new type equals the initial type, even if it is
                    // unchanged. AddToAngerStat then requires otherAgent.localPlayer.
                    if (otherAgent.isPlayer > 0 && (newRel == "Hateful" || newRel == "Annoyed") && (rel.relType != newRel || rel.initialRelType == newRel))
                    {
                        if (gc.loadComplete && !rel.didAnger && !agent.enraged)
                        {
                            AddToAngerStat(otherAgent, rel);
                        }
                    }
                    // This must run before SetRelType below, because the comparison needs the old
                    // type.
                    if (newRel == "Hateful" && rel.relType != newRel)
                    {
                        gc.tileInfo.DirtyWalls();
                        if (agent.isPlayer == 0)
                        {
                            StartCoroutine(JustWentHostileLOS(otherAgent, rel));
                        }
                        rel.secretHate = false;
                        rel.mechHate = false;
                    }
                    // A Hateful or Annoyed turn ends a close-range interaction with that agent,
                    // unless this agent is being arrested or bitten by someone.
                    if ((newRel == "Hateful" || newRel == "Annoyed") && agent.interactingAgent == otherAgent && !otherAgent.interactionHelper.interactingFar && !agent.hasGettingArrestedByAgent && !agent.hasGettingBitByAgent)
                    {
                        agent.StopInteraction();
                    }
                    rel.SetRelType(newRel);
                    // A bodyguarded agent keeps its job.
                    if (!agent.oma.bodyGuarded)
                    {
                        CancelJob(otherAgent, newRel);
                    }
                    break;
                }
            }
            catch
            {
				Debug.LogError("SetRel Error: " + agent + " - " + otherAgent);
            }
        }
    }
    /// <summary>
    /// If the target is visible and in sight, either from cached LOS flags or from a fresh
    /// 360-degree check, justWentHostileLOS is set and its position stored. The flag is cleared
    /// after 0.2 seconds.
    /// </summary>
    private IEnumerator JustWentHostileLOS(Agent otherAgent, Relationship rel)
    {
        if (!otherAgent.invisible)
        {
            bool shouldHostile = false;
            if (rel.hasLOS || rel.hasLOS360)
            {
                shouldHostile = true;
            }
            else if (agent.movement.HasLOSAgent360(otherAgent))
            {
                shouldHostile = true;
            }
            if (shouldHostile)
            {
                rel.justWentHostileLOS = true;
                rel.lastSawPosition = otherAgent.tr.position;
                yield return new WaitForSeconds(0.2f);
                rel.justWentHostileLOS = false;
            }
        }
    }
    public void SetRelInitial(Agent otherAgent, string newRel)
    {
        SetRelInitial(otherAgent, newRel, mustSendToClient: false);
    }
    /// <summary>
    /// Unlike SetRel, this has no server gate and records no stats. It sets both the current and
    /// the initial type. It keeps scanning after a match, so every entry for otherAgent is updated.
    /// </summary>
    public void SetRelInitial(Agent otherAgent, string newRel, bool mustSendToClient)
	{
		foreach (Relationship rel in RelList)
		{
			if (rel.agent == otherAgent && !otherAgent.mechEmpty && !otherAgent.butlerBot)
			{
                agent.objectMult.SetRel(otherAgent, newRel, mustSendToClient);
                rel.SetRelType(newRel);
				rel.SetInitialRelType(newRel);
			}
		}
	}

	public void SetSecretHate(Agent otherAgent, bool isHate)
	{
		foreach (Relationship rel in RelList)
		{
			if (rel.agent == otherAgent)
			{
				rel.secretHate = isHate;
			}
		}
	}

	/// <summary>
	/// didAnger allows one count per relationship. The quest flag is indexed by the player number
	/// that angered a non-player quest agent. A questType of "" counts as no quest.
	/// </summary>
	public void AddToAngerStat(Agent otherAgent, Relationship rel)
	{
		if (!agent.dead && !rel.didAnger && otherAgent.localPlayer)
		{
			rel.didAnger = true;
			gc.stats.AddToStat(otherAgent, "Angered", 1);
			Quest currentQuest = agent.GetCurrentQuest();
			if (currentQuest != null && currentQuest != null && agent.isPlayer == 0 && otherAgent.isPlayer != 0 && !agent.KnockedOut() && currentQuest.questType != "")
			{
				currentQuest.angeredOnQuest[otherAgent.isPlayer] = true;
			}
		}
	}

	/// <summary>
	/// This has no once-only guard, so repeated calls leave the same flag set.
	/// </summary>
	public void AddToKillStat(Agent otherAgent)
	{
		Quest currentQuest = agent.GetCurrentQuest();
		if (currentQuest != null && agent.isPlayer == 0 && currentQuest.questType != "")
		{
			currentQuest.killedOnQuest[otherAgent.isPlayer] = true;
		}
	}

	/// <summary>
	/// Changes how this agent regards every other agent and makes that the initial type too. It
	/// runs only on the server, and does nothing while this agent is dead.
	/// </summary>
	public void SetAllRel(string newRel)
	{
		if (!gc.serverPlayer)
		{
			return;
		}
		foreach (Relationship rel in RelList)
		{
			if (rel.agent != agent && !agent.dead)
			{
				rel.SetRelType(newRel);
				rel.SetInitialRelType(newRel);
				CancelJob(rel.agent, newRel);
                agent.objectMult.SetRel(rel.agent, newRel);
			}
		}
	}

	/// <summary>
	/// Works in reverse to SetAllRel: it finds each other agent's entry about this agent and
	/// changes how they regard it.
	/// </summary>
	public void SetAllRel2(string newRel)
	{
		if (!gc.serverPlayer)
		{
			return;
		}
		foreach (Relationship rel in RelList)
		{
			// Skips this agent's own entry, and every entry once the agent is dead.
			if (!(rel.agent != agent) || agent.dead)
			{
				continue;
			}
			foreach (Relationship rel2 in rel.agent.relationships.RelList)
			{
				if (rel2.agent == agent)
				{
					rel2.agent.objectMult.SetRel(agent, newRel);
					rel2.SetRelType(newRel);
					rel2.SetInitialRelType(newRel);
					CancelJob(rel2.agent, newRel);
				}
			}
		}
	}

	/// <summary>
	/// Returns null for null, for the agent itself, or when no entry matches. Before loading
	/// completes, only the ordered scan is used.
	/// </summary>
	public string GetRel(Agent otherAgent)
	{
		if (!gc.loadComplete)
		{
			for (int i = 0; i < RelList.Count; i++)
			{
				if (RelList[i].agent == otherAgent)
				{
					return RelList[i].relType;
				}
			}
			return null;
		}
		if (otherAgent != null)
		{
			if (agent.UID != otherAgent.UID)
			{
				try
				{
					// If the indexed lookup throws, the linear scan below serves as the fallback.
					return RelList2[otherAgent.agentID].relType;
				}
				catch
				{
					for (int j = 0; j < RelList.Count; j++)
					{
						if (RelList[j].agent == otherAgent)
						{
							return RelList[j].relType;
						}
					}
					return null;
				}
			}
			return null;
		}
		return null;
	}

	/// <summary>
	/// Same lookup as GetRel, but returns Neutral instead of null. It also returns Neutral when
	/// this agent is a dummy. A null otherAgent throws on the UID read and goes to the fallback
	/// scan.
	/// </summary>
	public relStatus GetRelCode(Agent otherAgent)
    {
        if (!gc.loadComplete)
        {
            for (int i = 0; i < RelList.Count; i++)
            {
                if (RelList[i].agent == otherAgent)
                {
                    return RelList[i].relTypeCode;
                }
            }
            return relStatus.Neutral;
        }
        try
        {
            if (agent.UID != otherAgent.UID && !agent.isDummy)
            {
                return RelList2[otherAgent.agentID].relTypeCode;
            }
            return relStatus.Neutral;
        }
        catch
        {
            for (int j = 0; j < RelList.Count; j++)
            {
                if (RelList[j].agent == otherAgent)
                {
                    return RelList[j].relTypeCode;
                }
            }
            return relStatus.Neutral;
        }
    }

	/// <summary>
	/// A failed indexed lookup is logged before the scan. If nothing matches, an empty new
	/// Relationship is returned, so callers never receive null.
	/// </summary>
	public Relationship GetRelationship(Agent otherAgent)
	{
        try
        {
            return RelList2[otherAgent.agentID];
		}
		catch
        {
            Debug.LogError("GetRelationship Error: " + agent + " - " + otherAgent + " - " + agent.tr.position.ToString() + " - " + otherAgent.tr.position.ToString());
            for (int i = 0; i < RelList.Count; i++)
            {
                if (RelList[i].agent == otherAgent)
                {
                    return RelList[i];
                }
            }
            return new Relationship();
        }
	}

	/// <summary>
	/// Hate of 5 or more can only be raised or kept, not lowered. For example, at hate 6 a newHate
	/// of 2 is ignored. At hate 3 a newHate of 0 is applied and also clears strikes. A missing
	/// entry returns silently.
	/// </summary>
	public void SetRelHate(Agent otherAgent, int newHate)
	{
		if (!agent.dead && !(gc.levelType == "HomeBase") && !agent.butlerBot && !agent.mechEmpty && (!agent.oma.mindControlled || agent.justHypnotized))
		{
			Relationship relationship = null;
			try
			{
				relationship = RelList2[otherAgent.agentID];
			}
			catch
            {
				return;
			}
			if (!(relationship.relHate >= 5f) || newHate >= relationship.relHate)
			{
				if (otherAgent.isPlayer != 0 && gc.loadComplete && relationship.relHate == 0f)
				{
					Debug.Log("SETRELHATE: " + agent + " - " + otherAgent);
				}
				relationship.relHate = newHate;
				if (newHate == 0)
				{
					relationship.relStrikes = 0;
				}
				DetermineRel(otherAgent, relationship);
			}
		}
	}

	/// <summary>
	/// Scales added hate when either side regards the other as Loyal. With a player involved, 10
	/// becomes 3 by integer division. Between two non-players where neither side is Hostile, 10
	/// becomes 2. Loyal non-players with a Hostile side keep the full amount. Unlike SetRelHate,
	/// this also does nothing in the Tutorial.
	/// </summary>
	public void AddRelHate(Agent otherAgent, int addedHate)
	{
		if (!agent.dead && !(gc.levelType == "Tutorial") && !(gc.levelType == "HomeBase") && !agent.butlerBot && !agent.mechEmpty && (!agent.oma.mindControlled || agent.justHypnotized))
		{
			Relationship relationship = null;
			try
			{
				relationship = RelList2[otherAgent.agentID];
			}
			catch
            {
				return;
			}
			if (otherAgent.isPlayer != 0 && gc.loadComplete && relationship.relHate == 0f)
			{
				Debug.Log("ADDRELHATE: " + agent + " - " + otherAgent);
			}
			int num = addedHate;
			try
			{
				Relationship relationship2 = otherAgent.relationships.RelList2[agent.agentID];
				if (relationship.relTypeCode == relStatus.Loyal || relationship2.relTypeCode == relStatus.Loyal)
				{
					if (agent.isPlayer != 0 || otherAgent.isPlayer != 0)
					{
						num /= 3;
					}
                    else if (relationship.relTypeCode != relStatus.Hostile && relationship2.relTypeCode != relStatus.Hostile)
                    {
                        num /= 4;
                    }
				}
				// A player agent gains no hate toward someone who does not regard it as Hostile.
				if(relationship2.relTypeCode != relStatus.Hostile && agent.isPlayer > 0)
                {
                    num = 0;
				}
				relationship.relHate += num;
				DetermineRel(otherAgent, relationship);
			}
			catch
            {
				Debug.LogError("Error in AddRelHate: " + otherAgent + " - " + agent + " - " + agent.agentID);
			}
		}
	}

	public void SetAllRelHate(int newHate)
	{
		foreach (Relationship rel in RelList)
		{
			if (rel.agent != agent && !agent.dead)
			{
				rel.relHate = newHate;
				DetermineRel(rel.agent, rel);
			}
		}
	}

	/// <summary>
	/// Every relationship of each other agent is overwritten, including those about third parties.
	/// Each is re-derived through that agent's own DetermineRel.
	/// </summary>
	public void SetAllRelHate2(int newHate)
	{
		foreach (Relationship rel in RelList)
		{
			if (rel.agent != agent && !agent.dead)
			{
				foreach (Relationship rel2 in rel.agent.relationships.RelList)
				{
					rel2.relHate = newHate;
					rel.agent.relationships.DetermineRel(rel2.agent, rel2);
				}
			}
		}
	}

	/// <summary>
	/// Clearing strikes to zero is allowed even toward the employer, and it also resets both
	/// strike-warning flags. A missing entry is ignored.
	/// </summary>
	public void SetStrikes(Agent otherAgent, int newStrikes)
	{
		if (!agent.dead && (newStrikes == 0 || !(agent.employer == otherAgent)) && !agent.butlerBot && !agent.mechEmpty && !agent.oma.mindControlled)
		{
			try
			{
				Relationship relationship = RelList2[otherAgent.agentID];
				relationship.relStrikes = newStrikes;
				if (newStrikes == 0)
				{
					relationship.saidStrike1 = false;
					relationship.saidStrike2 = false;
				}
				DetermineRel(otherAgent, relationship);
			}
			catch
            {
			}
		}
	}

	public void AddStrikes(Agent otherAgent, int numStrikes)
	{
		// Blocks a second strike on the same agent within one frame. It also blocks non-zero
		// strikes against the employer.
		if (agent.dead || !(cantAddStrikesAgent != otherAgent) || ((numStrikes != 0 && agent.employer == otherAgent) || agent.butlerBot || agent.mechEmpty || (agent.oma.mindControlled && !agent.justHypnotized)))
		{
			return;
		}
		try
		{
			Relationship relationship = RelList2[otherAgent.agentID];
			int num = numStrikes;
			// Loyal halves the strikes by integer division, so 3 becomes 1 and 1 becomes 0.
			if (relationship.relTypeCode == relStatus.Loyal)
			{
				num /= 2;
			}
			// In the Tutorial, strikes are added only while the total is below 1. Starting at 0,
			// adding 2 gives 2, and later adds are dropped.
			if (!(gc.levelType == "Tutorial") || relationship.relStrikes < 1)
			{
				relationship.relStrikes += num;
			}
			DetermineRel(otherAgent, relationship);
			StartCoroutine(CantAddStrikes(otherAgent));
		}
		catch
        {
		}
	}

	/// <summary>
	/// Only one agent is held at a time. A later call for another agent overwrites it, and the
	/// first coroutine's clear on the next frame resets whichever agent is stored.
	/// </summary>
	private IEnumerator CantAddStrikes(Agent myAgent)
	{
		cantAddStrikesAgent = myAgent;
		yield return null;
		cantAddStrikesAgent = null;
	}

	/// <summary>
	/// Returns 0 when the agent has no indexed entry or is null.
	/// </summary>
	public float GetRelHate(Agent otherAgent)
	{
		try
		{
			return RelList2[otherAgent.agentID].relHate;
		}
		catch
        {
			return 0f;
		}
	}

	public float GetStrikes(Agent otherAgent)
	{
		try
		{
			return RelList2[otherAgent.agentID].relStrikes;
		}
		catch
        {
			return 0f;
		}
	}

	/// <summary>
	/// True if either agent gives a quest, ends a quest, or is a quest's rescue target.
	/// </summary>
	public bool QuestInvolvement(Agent otherAgent)
	{
		if (agent.questGiverQuest != null || agent.questEnderQuest != null || agent.rescueForQuest != null || otherAgent.questGiverQuest != null || otherAgent.questEnderQuest != null || otherAgent.rescueForQuest != null)
		{
			return true;
		}
		return false;
	}
}
