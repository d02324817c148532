using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A seat an NPC can be placed on at level start (Agent.SetBedAndChair); the sitter faces the
/// seat's direction.
/// </summary>
public partial class BarStool : ObjectReal
{
	public Agent sitterAgent;

	protected override void Awake()
	{
		base.Awake();
		this.fourDirection = true;
		this.pickUppable = true;
		this.noInterest = true;
	}

	public override void RecycleAwake()
	{
		base.RecycleAwake();
		this.sitterAgent = null;
	}

	public void SetSitterAgent(Agent myAgent)
	{
		this.sitterAgent = myAgent;
	}
}
