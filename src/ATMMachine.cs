using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Cash machine; during the courier big quest it is the delivery point for the package.
/// </summary>
public partial class ATMMachine : ObjectReal
{
	public bool readyForDelivery;

	protected override void Awake()
	{
		base.Awake();
		this.shiftTowardWalls = true;
		this.faceAwayFromWalls = true;
		this.fourDirection = true;
		this.electronic = true;
		this.canChargeRobot = true;
		this.canExplosiveStimulate = true;
	}

	/// <summary>
	/// Ends the courier delivery at this machine: it stops being the quest target and its marker
	/// goes. delivered tells whether the package arrived.
	/// </summary>
	public void EndDelivery(bool delivered)
	{
		this.readyForDelivery = false;
		this.isBigQuestObject = false;
		this.showBigQuestMarker = false;
		this.bigQuestMarkerAlwaysSeen = false;
		this.gc.quests.bigQuestObjectList.Remove(this);
		if (delivered)
		{
			this.gc.audioHandler.Play(this, "ATMDeposit");
		}
		this.MinimapDisplay();
	}
}
