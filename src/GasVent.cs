using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A vent that releases gas into its room; contents holds the gas effect loaded into it (emptied
/// once released, see SpawnerMain.SpawnGas).
/// </summary>
public partial class GasVent : ObjectReal
{
	public List<string> contents = new List<string>();

	protected override void Awake()
	{
		base.Awake();
		this.shiftTowardWalls = true;
		this.faceAwayFromWalls = true;
		this.fourDirection = true;
	}

	public override void RecycleAwake()
	{
		base.RecycleAwake();
		this.contents.Clear();
	}

	/// <summary>
	/// The player picks from the inventory what to put into the vent.
	/// </summary>
	public override void Interact(Agent agent)
	{
		base.Interact(agent);
		this.ShowUseOn("PutInVent");
	}

	/// <summary>
	/// A filled syringe emptied into the vent: its effect comes out as gas into the vent's room.
	/// </summary>
	public override bool UseItemOnObject(InvItem item, int slotNum, string combineType, string useOnType)
	{
		if (item.invItemName != "Syringe" || item.contents.Count == 0)
		{
			return false;
		}
		this.contents.Add(item.contents[0]);
		this.playerInvDatabase.SubtractFromItemCount(item, 1);
		this.gc.spawnerMain.SpawnGas(this, this.tr.position, this.contents, this.interactingAgent);
		this.StopInteraction();
		return true;
	}
}
