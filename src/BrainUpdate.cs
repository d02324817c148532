using System.Collections;
using UnityEngine;

/// <summary>
/// Runs an NPC's brain: after a start delay it thinks every tenth of a second while the brain
/// is active. slowAIWait skips thinking cycles (agents off camera think less often); setting it
/// to 0 makes the agent think on the next cycle.
/// </summary>
public class BrainUpdate : MonoBehaviour
{
	public GameController gc;

	public Agent agent;

	public Brain brain;

	public bool startedBrain;

	// Switches the brain on at the next cycle, whether or not the agent is near a player.
	public bool activeNextUpdate;

	public int slowAIWait;

	private void Awake()
	{
		this.gc = GameController.gameController;
		this.agent = base.GetComponent<Agent>();
		this.brain = base.GetComponent<Brain>();
	}

	/// <summary>
	/// Starts the thinking loop after startDelay seconds (the level staggers its agents).
	/// </summary>
	public IEnumerator StartBrain(float startDelay)
	{
		this.startedBrain = true;
		if (startDelay > 0f)
		{
			yield return new WaitForSeconds(startDelay);
		}
		while (this.gc != null && !this.gc.loadComplete)
		{
			yield return null;
		}
		if (this.brain.Goals.Count == 0)
		{
			Goal goal = new Goal();
			goal.goalName = "InitialGoal";
			goal.goalCode = goalType.InitialGoal;
			goal.brain = this.brain;
			this.brain.Goals.Add(goal);
		}
		while (this.agent != null && !this.agent.destroyed && this.startedBrain)
		{
			this.UpdateBrain();
			yield return new WaitForSeconds(0.1f);
		}
	}

	private void UpdateBrain()
	{
		if (this.activeNextUpdate)
		{
			this.activeNextUpdate = false;
			this.agent.SetBrainActive(true);
			this.slowAIWait = 0;
		}
		if (!this.brain.active || !this.gc.serverPlayer || this.agent.dead)
		{
			return;
		}
		if (this.agent.isPlayer != 0 && !this.agent.oma.mindControlled)
		{
			return;
		}
		if (this.slowAIWait > 0)
		{
			this.slowAIWait--;
			return;
		}
		this.slowAIWait = this.agent.onCamera ? 1 : 4;
		this.brain.Think();
	}

	/// <summary>
	/// Pool reuse: the loop stops and is started again by the spawner.
	/// </summary>
	public void RecycleStart()
	{
		this.startedBrain = false;
		this.activeNextUpdate = false;
		this.slowAIWait = 0;
	}

	/// <summary>
	/// Gives the agent's body its collision back (a body about to be blown apart, a freed slave).
	/// </summary>
	public void TurnOnCollision()
	{
		if (this.agent.agentCollider != null)
		{
			this.agent.agentCollider.enabled = true;
		}
		if (this.agent.myCollider2D != null)
		{
			this.agent.myCollider2D.enabled = true;
		}
		if (this.agent.rb != null)
		{
			this.agent.rb.simulated = true;
		}
	}
}
