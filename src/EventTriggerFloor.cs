using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An invisible floor marker driving a scripted event (arena fights, the mayor election). Its kind
/// is triggerType; triggerState is the event's state ("Initial", "FightSignedUp", "FightStarted",
/// "NeedToPayOut", "RunningElection", "ElectionDonePlayer" ...), with a counter and the agent (or
/// player colour) the event is about.
/// </summary>
public partial class EventTriggerFloor : ObjectReal
{
	public string triggerState = "Initial";
	public int triggerCount;
	public Agent triggerAgent;
	public int triggerInt;

	protected override void Awake()
	{
		base.Awake();
		this.interactable = false;
		this.notRealObject = true;
	}

	public override void RecycleAwake()
	{
		base.RecycleAwake();
		this.interactable = false;
		this.triggerState = "Initial";
		this.triggerCount = 0;
		this.triggerAgent = null;
		this.triggerInt = 0;
	}

	public string triggerType = "";
}
