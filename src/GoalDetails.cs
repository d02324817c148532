/*
 * Each frame, UpdateGoalDetails takes the first goal in the Brain's list, adds the frame time to
 * its timer and picks a movement routine by the goal code. Most routines end in WalkTo, which
 * stops the agent inside an arrival radius and reports arrival, or in a direct
 * PathfindingAI.SetDestination. Job goals go through DoJob. DoJob calls FinishJob when the job is
 * done, which restores the larger job and asks the Brain to think again. Only the server player
 * moves agents, and mind-controlled agents are halted here.
 */
using UnityEngine;

/// <summary>
/// Carries out an NPC's current goal every frame on the server: where to walk (through
/// PathfindingAI) and whom to face. Fighting itself is Combat's; this only brings the agent to
/// its opponent.
/// </summary>
public class GoalDetails : MonoBehaviour
{
	/// <summary>
	/// These four references are filled in Awake, so UpdateGoalDetails must not be called before
	/// Awake has run.
	/// </summary>
	public GameController gc;

	public Agent agent;

	public Brain brain;

	public PathfindingAI pathfindingAI;

	private void Awake()
	{
		this.gc = GameController.gameController;
		this.agent = base.GetComponent<Agent>();
		this.brain = base.GetComponent<Brain>();
		this.pathfindingAI = base.GetComponent<PathfindingAI>();
	}

	public void UpdateGoalDetails()
	{
		// Goals[0] below needs at least one goal, so an empty list returns here. Clients and dead
		// agents never steer anything.
		if (!this.gc.serverPlayer || this.agent.dead || this.brain.Goals.Count == 0)
		{
			return;
		}
		// Player agents (isPlayer nonzero) are skipped unless mind-controlled. A mind-controlled
		// agent then reaches only the Stop a few lines down.
		if (this.agent.isPlayer != 0 && !this.agent.oma.mindControlled)
		{
			return;
		}
		Goal goal = this.brain.Goals[0];
		// The timer advances before the mind-control check, so it keeps growing while the agent is
		// halted. Wander reads it as its countdown.
		goal.goalTime += Time.deltaTime;
		if (this.agent.oma.mindControlled)
		{
			this.pathfindingAI.Stop();
			return;
		}
		switch (goal.goalCode)
		{
			case goalType.Battle:
				this.Battle();
				break;
			case goalType.Flee:
			case goalType.FleeDanger:
				this.Flee();
				break;
			case goalType.Follow:
				this.Follow();
				break;
			case goalType.DoJob:
				this.DoJob();
				break;
			case goalType.Wander:
			case goalType.WanderFar:
			case goalType.WanderInOwnedProperty:
			case goalType.Patrol:
			case goalType.IceSkate:
			case goalType.Swim:
				// WanderFar searches up to 5.12 around its centre, and every other wander-like
				// goal searches up to 2.56.
				this.Wander(goal, goal.goalCode == goalType.WanderFar ? 5.12f : 2.56f);
				break;
			case goalType.CuriousObject:
				// If the interest is missing or destroyed, the goal falls back to ordinary
				// wandering instead of standing still.
				if (this.agent.interest != null && !this.agent.interest.destroyed)
				{
					this.WalkTo(this.agent.interest.tr.position, 0.96f);
				}
				else
				{
					this.Wander(goal, 2.56f);
				}
				break;
			case goalType.Investigate:
				// Vector2.zero means no position was recorded, so the agent wanders instead.
				if (this.agent.investigatePosition != Vector2.zero)
				{
					this.WalkTo(this.agent.investigatePosition, 0.64f);
				}
				else
				{
					this.Wander(goal, 2.56f);
				}
				break;
			case goalType.WalkToExit:
				// With no exit point no order is given at all, so whatever destination was set
				// earlier stays in force.
				if (this.gc.exitPoint != null)
				{
					this.WalkTo(this.gc.exitPoint.tr.position, 0.32f);
				}
				break;
			default:
				// Idle, sleeping, sitting, guarding and the like: stay put, going back to the
				// starting spot when pushed away from it.
				if (this.agent.startingPosition != Vector2.zero && Vector2.Distance(this.agent.tr.position, this.agent.startingPosition) > 0.64f && goal.goalCode != goalType.DoNothing && goal.goalCode != goalType.InitialGoal && goal.goalCode != goalType.Cinematic)
				{
					this.WalkTo(this.agent.startingPosition, 0.16f);
				}
				else
				{
					this.pathfindingAI.Stop();
				}
				break;
		}
	}

	private void Battle()
	{
		Agent opponent = this.agent.opponent;
		if (opponent == null || opponent.dead)
		{
			this.pathfindingAI.Stop();
			return;
		}
		// The combat flags are refreshed on every frame the opponent is alive, not only when the
		// fight begins.
		this.agent.inCombat = true;
		this.agent.SetInCombatRecently();
		this.WalkTo(opponent.tr.position, 0.8f);
		// The agent turns to face the opponent even while walking, and also after WalkTo has
		// stopped it within 0.8.
		this.agent.movement.RotateToObject(opponent.go);
	}

	private void Flee()
	{
		// The current opponent is preferred; the last agent to hit this one is used only when
		// there is no opponent.
		Agent threat = this.agent.opponent;
		if (threat == null)
		{
			threat = this.agent.justHitByAgent;
		}
		if (threat == null || threat.dead)
		{
			this.pathfindingAI.Stop();
			return;
		}
		// Example: agent at (0,0), threat at (1,0) gives away (-1,0), scaled to (-3.2,0), so the
		// destination is (-3.2,0). Recomputed each frame, the target keeps sliding ahead.
		Vector2 away = (Vector2)this.agent.tr.position - (Vector2)threat.tr.position;
		if (away == Vector2.zero)
		{
			// Identical positions would give a zero vector whose normalized form is zero, leaving
			// the agent in place; straight up is used instead.
			away = new Vector2(0f, 1f);
		}
		away = away.normalized * 3.2f;
		this.pathfindingAI.SetDestination((Vector2)this.agent.tr.position + away);
	}

	private void Follow()
	{
		// An explicit follow target wins over the employer.
		Agent leader = (this.agent.following != null) ? this.agent.following : this.agent.employer;
		if (leader == null || leader.dead)
		{
			this.pathfindingAI.Stop();
			return;
		}
		this.WalkTo(leader.tr.position, 1.28f);
	}

	private void DoJob()
	{
		// An Attack job fights a live opponent first, then heads for a surviving destination
		// object, and ends only when neither is left.
		if (this.agent.jobCode == jobType.Attack)
		{
			if (this.agent.opponent != null && !this.agent.opponent.dead)
			{
				this.Battle();
				return;
			}
			if (this.agent.hasFinalDestObject && this.agent.finalDestObject != null && !this.agent.finalDestObject.destroyed)
			{
				this.WalkTo(this.agent.finalDestObject.tr.position, 0.8f);
				return;
			}
			this.FinishJob();
			return;
		}
		if (this.agent.jobCode == jobType.LockpickDoor)
		{
			Door door = this.agent.finalDestObject as Door;
			// While the door is locked and not yet reached, keep walking. Once within 0.8 the door
			// is unlocked and opened. A missing or already unlocked door ends the job at once.
			if (door != null && door.locked && !this.WalkTo(door.tr.position, 0.8f))
			{
				return;
			}
			if (door != null && door.locked)
			{
				door.Unlock();
				door.OpenDoor();
			}
			this.FinishJob();
			return;
		}
		if (this.agent.hasFinalDestPosition)
		{
			// Arrival ends the job only for Ruckus; other jobs with a destination position keep
			// standing at it.
			if (this.WalkTo(this.agent.finalDestPosition, 0.32f) && this.agent.jobCode == jobType.Ruckus)
			{
				// The ruckus draws attention where it is made, then the follower comes back.
				this.gc.spawnerMain.SpawnNoise(this.agent.tr.position, 1f, this.agent, "Normal", this.agent);
				this.FinishJob();
			}
			return;
		}
		this.FinishJob();
	}

	private void FinishJob()
	{
		// The destination is cleared and the stored larger job becomes the current one before
		// Think runs, so the Brain chooses from the restored job rather than the finished one.
		this.agent.hasFinalDestPosition = false;
		this.agent.SetFinalDestObject(null);
		this.agent.job = this.agent.jobBig;
		this.agent.jobCode = this.agent.jobBigCode;
		this.agent.jobBig = "";
		this.agent.jobBigCode = jobType.None;
		this.brain.Think();
	}

	/// <summary>
	/// Every few seconds the agent strolls to another free spot near where it started.
	/// </summary>
	private void Wander(Goal goal, float range)
	{
		// Goals are re-aimed at most once every three seconds of accumulated goal time.
		if (goal.goalTime < 3f)
		{
			return;
		}
		// Resetting to a random value in -2..0 spreads the next move over 3 to 5 seconds. For
		// example, -1.5 waits 4.5 seconds.
		goal.goalTime = Random.Range(-2f, 0f);
		Vector2 center = (this.agent.startingPosition != Vector2.zero) ? this.agent.startingPosition : (Vector2)this.agent.tr.position;
		Vector2 spot = this.gc.tileInfo.FindLocationNearLocation(center, this.agent, 0.32f, range, true, true);
		// A zero result means no spot was found, and the previous destination stays.
		if (spot != Vector2.zero)
		{
			this.pathfindingAI.SetDestination(spot);
		}
	}

	/// <summary>
	/// Walks toward pos until within closeEnough; true once there.
	/// </summary>
	private bool WalkTo(Vector2 pos, float closeEnough)
	{
		// Example: agent at (0,0), pos (0,0.5), radius 0.64: distance 0.5 ≤ 0.64, so it stops and
		// returns true. With radius 0.32 it would set the destination and return false.
		if (Vector2.Distance(this.agent.tr.position, pos) <= closeEnough)
		{
			this.pathfindingAI.Stop();
			return true;
		}
		this.pathfindingAI.SetDestination(pos);
		return false;
	}
}
