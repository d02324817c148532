using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A bed an NPC can be placed in to sleep at level start (Agent.SetBedAndChair).
/// </summary>
public partial class Bed : ObjectReal
{
	public Agent sleeperAgent;

	protected override void Awake()
	{
		base.Awake();
		this.shiftTowardWalls = true;
		this.faceAwayFromWalls = true;
		this.fourDirection = true;
		this.noInterest = true;
	}

	public override void RecycleAwake()
	{
		base.RecycleAwake();
		this.sleeperAgent = null;
	}

	public void SetSleeperAgent(Agent myAgent)
	{
		this.sleeperAgent = myAgent;
	}
}
