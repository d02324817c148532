using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An NPC's decision making. The current goal is Goals[0]. Think (run by BrainUpdate on the
/// server) looks at who the agent can see and picks the goal: fight or flee from hostile agents
/// in sight, do the job it was given, follow its employer, otherwise its default goal.
/// GoalDetails carries the goal out every frame.
/// </summary>
public class Brain : MonoBehaviour
{
	public GameController gc;

	public Agent agent;

	// On while the agent is near enough to the players to think (see Agent.SetBrainActive).
	public bool active;

	public List<Goal> Goals = new List<Goal>();

	private void Awake()
	{
		this.gc = GameController.gameController;
		this.agent = base.GetComponent<Agent>();
	}

	/// <summary>
	/// Ends and removes every subgoal of goal.
	/// </summary>
	public void RemoveAllSubgoals(Goal goal)
	{
		if (goal == null)
		{
			return;
		}
		for (int i = 0; i < goal.Subgoals.Count; i++)
		{
			goal.Subgoals[i].Terminate();
		}
		goal.Subgoals.Clear();
	}

	/// <summary>
	/// Pool reuse: the brain starts empty and off.
	/// </summary>
	public void RecycleStart()
	{
		for (int i = 0; i < this.Goals.Count; i++)
		{
			this.Goals[i].Terminate();
		}
		this.Goals.Clear();
		this.active = false;
	}

	/// <summary>
	/// Looks around and sets the goal for now.
	/// </summary>
	public void Think()
	{
		if (this.agent == null || this.agent.dead || this.agent.objectAgent || this.agent.oma.mindControlled)
		{
			return;
		}
		this.UpdateSight();
		this.SetGoal(this.ChooseGoal());
	}

	/// <summary>
	/// Makes goalName the current goal, ending the previous one. The same goal is kept running.
	/// </summary>
	public void SetGoal(string goalName)
	{
		if (this.Goals.Count > 0 && this.Goals[0].goalName == goalName && this.Goals[0].active)
		{
			return;
		}
		if (this.Goals.Count > 0)
		{
			this.Goals[0].Terminate();
		}
		this.Goals.Clear();
		Goal goal = new Goal();
		goal.goalName = goalName;
		goal.goalCode = this.agent.GetGoalCode(goalName);
		goal.brain = this;
		this.Goals.Add(goal);
		this.agent.mostRecentGoal = goalName;
		this.agent.mostRecentGoalCode = goal.goalCode;
		this.agent.mostRecentGoalByte = (byte)goal.goalCode;
		if (goal.goalCode != goalType.Battle)
		{
			this.agent.inCombat = false;
		}
		if (goal.goalCode != goalType.Flee)
		{
			this.agent.inFleeCombat = false;
		}
	}

	/// <summary>
	/// Refreshes, for every agent within sight range, whether this agent sees it (in its view cone
	/// and all around) and where it last saw it.
	/// </summary>
	private void UpdateSight()
	{
		List<Relationship> relList = this.agent.relationships.RelList;
		for (int i = 0; i < relList.Count; i++)
		{
			Relationship rel = relList[i];
			Agent otherAgent = rel.agent;
			if (otherAgent == null || otherAgent == this.agent)
			{
				continue;
			}
			rel.checkedLOS = true;
			if (otherAgent.dead || otherAgent.objectAgent || Vector2.Distance(otherAgent.tr.position, this.agent.tr.position) > this.agent.LOSRange / System.Math.Max(0.1f, otherAgent.hardToSeeFromDistance))
			{
				rel.hasLOS = false;
				rel.hasLOS360 = false;
				continue;
			}
			rel.hasLOS = !otherAgent.invisible && this.agent.movement.HasLOSAgent(otherAgent);
			rel.hasLOS360 = !otherAgent.invisible && this.agent.movement.HasLOSAgent360(otherAgent);
			if (rel.hasLOS || rel.hasLOS360)
			{
				rel.lastSawPosition = otherAgent.tr.position;
			}
		}
	}

	private string ChooseGoal()
	{
		Agent threat = this.FindThreat();
		if (threat != null)
		{
			this.agent.SetOpponent(threat);
			bool mustFlee = this.agent.mustFlee || this.agent.statusEffects.hasTrait("CantAttack") || (!this.agent.wontFlee && this.agent.health < this.agent.healthMax * 0.25f);
			if (mustFlee)
			{
				this.agent.inFleeCombat = true;
				return "Flee";
			}
			this.agent.inCombat = true;
			return "Battle";
		}
		if (this.agent.opponent != null && (this.agent.opponent.dead || this.agent.relationships.GetRelCode(this.agent.opponent) != relStatus.Hostile))
		{
			this.agent.SetPreviousOpponent(this.agent.opponent);
			this.agent.SetOpponent(null);
		}
		if (this.agent.jobCode == jobType.GoHere || this.agent.jobCode == jobType.Ruckus || this.agent.jobCode == jobType.Attack || this.agent.jobCode == jobType.LockpickDoor)
		{
			return "DoJob";
		}
		if ((this.agent.employer != null && !this.agent.employer.dead) || this.agent.following != null)
		{
			return "Follow";
		}
		if (this.agent.defaultGoal != "" && this.agent.defaultGoal != null)
		{
			return this.agent.defaultGoal;
		}
		return "Idle";
	}

	/// <summary>
	/// The nearest living agent this one is hostile to and can see (or just turned on).
	/// </summary>
	private Agent FindThreat()
	{
		Agent threat = null;
		float threatDist = float.MaxValue;
		List<Relationship> relList = this.agent.relationships.RelList;
		for (int i = 0; i < relList.Count; i++)
		{
			Relationship rel = relList[i];
			Agent otherAgent = rel.agent;
			if (otherAgent == null || otherAgent == this.agent || rel.relTypeCode != relStatus.Hostile || rel.secretHate)
			{
				continue;
			}
			if (otherAgent.dead || otherAgent.ghost || otherAgent.invisible || otherAgent.mechEmpty)
			{
				continue;
			}
			if (!rel.hasLOS && !rel.hasLOS360 && !rel.justWentHostileLOS)
			{
				continue;
			}
			float dist = Vector2.Distance(otherAgent.tr.position, this.agent.tr.position);
			if (dist < threatDist)
			{
				threatDist = dist;
				threat = otherAgent;
			}
		}
		return threat;
	}
}
