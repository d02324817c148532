using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A pit (or an opened trap door's pit): agents that step into its trigger fall in through
/// Agent.AgentFell, items that land in it are lost. agentsInHole counts the agents still falling,
/// which the trap doors read before closing.
/// </summary>
public partial class Hole : PlayfieldObject
{
	public int agentsInHole;
	public TrapDoor trapDoor;
	public BoxCollider2D holeCollider;

	protected override void Awake()
	{
		base.Awake();
		this.playfieldObjectType = "Hole";
		this.objectName = "Hole";
		this.holeCollider = base.GetComponent<BoxCollider2D>();
		if (this.gc != null && !this.gc.holeList.Contains(this))
		{
			this.gc.holeList.Add(this);
		}
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (this.gc == null || !this.gc.loadComplete || !base.enabled)
		{
			return;
		}
		if (this.trapDoor != null && !this.trapDoor.opened)
		{
			return;
		}
		if (other.CompareTag("Agent"))
		{
			Agent agent = other.GetComponent<Agent>();
			if (agent != null)
			{
				this.AgentEnteredHole(agent);
			}
		}
		else if (other.CompareTag("Item"))
		{
			Item item = other.GetComponent<Item>();
			if (item != null && !item.destroyed && this.gc.serverPlayer && !item.overHole)
			{
				this.gc.audioHandler.Play(item, "ItemFallInHole");
				item.DestroyMe();
			}
		}
	}

	/// <summary>
	/// Starts the agent's fall. Each machine handles the agents it controls: the host its NPCs and
	/// its own player, a client only its own player.
	/// </summary>
	public void AgentEnteredHole(Agent agent)
	{
		if (agent.FellInHole() || agent.ghost || agent.objectAgent || agent.disappeared || agent.teleporting)
		{
			return;
		}
		bool controlsAgent = agent.localPlayer || (this.gc.serverPlayer && (agent.isPlayer == 0 || !this.gc.multiplayerMode));
		if (!controlsAgent)
		{
			return;
		}
		agent.fellInHole = true;
		if (agent.localPlayer)
		{
			agent.fellInHoleLocal = true;
		}
		agent.objectMult.FellInHole();
		this.agentsInHole++;
		this.gc.audioHandler.Play(agent, "FallInHole");
		agent.StartCoroutine(agent.AgentFell(this, this.trapDoor));
	}

	public override void DestroyMe()
	{
		this.gc.holeList.Remove(this);
		if (this.danger != null)
		{
			this.danger.DestroyMe(false);
			this.danger = null;
		}
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
