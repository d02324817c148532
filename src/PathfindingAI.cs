using System.Collections.Generic;
using Pathfinding;
using UnityEngine;

/// <summary>
/// Walks an NPC along a path to its destination: asks the Seeker for a path when the destination
/// changes (or rePath is set, or every second while walking), then in each physics step moves the
/// body toward the next point at the agent's current speed.
/// </summary>
public class PathfindingAI : MonoBehaviour
{
	public GameController gc;

	public Agent agent;

	// Ask for a new path on the next update.
	public bool rePath;

	public bool hasDestination;

	public Vector2 destination;

	private List<Vector3> path;

	private int pathIndex;

	private float timeToRePath;

	private void Awake()
	{
		this.gc = GameController.gameController;
		this.agent = base.GetComponent<Agent>();
	}

	public void SetDestination(Vector2 newDestination)
	{
		if (!this.hasDestination || Vector2.Distance(newDestination, this.destination) > 0.32f)
		{
			this.destination = newDestination;
			this.hasDestination = true;
			this.rePath = true;
		}
	}

	/// <summary>
	/// Stands still: no destination, no path.
	/// </summary>
	public void Stop()
	{
		if (this.hasDestination || this.path != null)
		{
			this.hasDestination = false;
			this.path = null;
			this.agent.pathing = 0;
			this.agent.walking = false;
			if (this.agent.rb != null && !this.agent.dead)
			{
				this.agent.rb.velocity = Vector2.zero;
			}
		}
	}

	public void UpdatePathfindingAI()
	{
		if (!this.hasDestination || this.agent.dead)
		{
			return;
		}
		this.timeToRePath -= Time.deltaTime;
		if (this.rePath || this.timeToRePath <= 0f)
		{
			this.rePath = false;
			this.timeToRePath = 1f;
			if (this.agent.pathSeeker != null)
			{
				this.agent.pathSeeker.StartPath(this.agent.tr.position, this.destination, this.OnPathComplete);
			}
			else
			{
				this.path = new List<Vector3>();
				this.path.Add(this.agent.tr.position);
				this.path.Add(this.destination);
				this.pathIndex = 1;
			}
		}
	}

	private void OnPathComplete(Path p)
	{
		if (p.error || !this.hasDestination)
		{
			return;
		}
		this.path = new List<Vector3>(p.vectorPath);
		this.pathIndex = (this.path.Count > 1) ? 1 : 0;
	}

	public void FixedUpdatePathfindingAI()
	{
		if (!this.hasDestination || this.path == null || this.agent.dead || this.agent.rb == null)
		{
			return;
		}
		if (this.agent.isPlayer != 0 && !this.agent.oma.mindControlled)
		{
			return;
		}
		while (this.pathIndex < this.path.Count && Vector2.Distance(this.agent.tr.position, this.path[this.pathIndex]) < 0.08f)
		{
			this.pathIndex++;
		}
		if (this.pathIndex >= this.path.Count)
		{
			this.Stop();
			return;
		}
		Vector2 dir = (Vector2)this.path[this.pathIndex] - (Vector2)this.agent.tr.position;
		float speed = this.agent.GetCurSpeed() * 0.1f;
		this.agent.movement.Walk(dir.normalized * speed);
		// Walking agents face where they go; in a fight they keep facing their opponent.
		if (!this.agent.inCombat && dir != Vector2.zero)
		{
			this.agent.tr.rotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(dir.y, dir.x) * 57.29578f);
		}
		this.agent.pathing = 1;
		this.agent.walking = speed > 0f;
	}

	/// <summary>
	/// The agent must pick its way again (it was revived or moved): the old path is dropped.
	/// </summary>
	public void DoMustChangeDirection()
	{
		this.path = null;
		this.rePath = true;
	}

	/// <summary>
	/// Pool reuse: nowhere to go.
	/// </summary>
	public void RecycleStart()
	{
		this.hasDestination = false;
		this.path = null;
		this.rePath = false;
		this.timeToRePath = 0f;
	}
}
