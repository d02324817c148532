using System.Collections.Generic;

/// <summary>
/// The machine by the start of a run's first floor: it hands the player using it the loadout
/// bought for that player from the home base's soldier (SessionDataBig.loadouts1-4), and the
/// choice is spent.
/// </summary>
public class LoadoutMachine : ObjectReal
{
	public override void Interact(Agent agent)
	{
		base.Interact(agent);
		List<string> loadouts = new List<string>[] { gc.sessionDataBig.loadouts1, gc.sessionDataBig.loadouts2, gc.sessionDataBig.loadouts3, gc.sessionDataBig.loadouts4 }[agent.isPlayer - 1];
		foreach (string itemName in loadouts)
		{
			InvItem invItem = new InvItem();
			invItem.invItemName = itemName;
			invItem.SetupDetails(false);
			invItem.invItemCount = invItem.initCount;
			agent.inventory.AddItemOrDrop(invItem);
		}
		loadouts.Clear();
		gc.sessionDataBig.loadoutNuggetsSpent = 0;
		StopInteraction();
	}
}
