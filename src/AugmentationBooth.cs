using UnityEngine;

/// <summary>
/// Booth that changes the traits of the agent using it, for money: upgrade a trait, remove one, or
/// swap one for a random trait of equal worth. Each button opens its list (ScrollingMenu), which
/// charges through the booth (moneySuccess) while the agent is still using it.
/// </summary>
public class AugmentationBooth : ObjectReal
{
	protected override void Awake()
	{
		base.Awake();
		electronic = true;
		canChargeRobot = true;
		canExplosiveStimulate = true;
	}

	public override void Interact(Agent agent)
	{
		base.Interact(agent);
		ShowObjectButtons();
	}

	public override void DetermineButtons()
	{
		base.DetermineButtons();
		buttons.Add("UpgradeTrait");
		buttons.Add("RemoveTrait");
		buttons.Add("ChangeTraitRandom");
	}

	public override void PressedButton(string buttonText, int buttonPrice)
	{
		base.PressedButton(buttonText, buttonPrice);
		if (buttonText == "UpgradeTrait" || buttonText == "RemoveTrait" || buttonText == "ChangeTraitRandom")
		{
			// The buttons close; the interaction goes on while the list is open, so the list can
			// charge the agent through the booth.
			interactingAgent.worldSpaceGUI.openedObjectButtons = false;
			interactingAgent.mainGUI.ShowScrollingMenu(buttonText, this, interactingAgent);
			return;
		}
		StopInteraction();
	}
}
