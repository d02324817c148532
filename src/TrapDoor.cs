using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A trap door over a pit, worked by its floor switch. While opened, its hole swallows agents; it
/// closes again once nobody is falling (Agent.AgentFell).
/// </summary>
public partial class TrapDoor : ObjectReal
{
	public bool opened;
	public SwitchFloor switchFloor;
	public Hole hole;

	protected override void Awake()
	{
		base.Awake();
		this.noInterest = true;
		this.hole = base.GetComponentInChildren<Hole>(true);
		if (this.hole != null)
		{
			this.hole.trapDoor = this;
		}
	}

	/// <summary>
	/// Shuts the trap door: its pit stops swallowing agents.
	/// </summary>
	public void CloseTrapDoor()
	{
		if (!this.opened)
		{
			return;
		}
		this.opened = false;
		if (this.hole != null && this.hole.holeCollider != null)
		{
			this.hole.holeCollider.enabled = false;
		}
		this.PlayAnim("TrapDoorClose", null);
		this.gc.audioHandler.Play(this, "TrapDoorClose");
	}
}
