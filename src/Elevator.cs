using UnityEngine;

/// <summary>
/// An elevator. In the home base it is the way to the floors: interacting with it opens the floor
/// list. In a custom level it is the editor's LevelStart (extraVar 0: where the players arrive) or
/// LevelEnd (extraVar 1: the exit, where a player who walks in finishes the floor).
/// </summary>
public class Elevator : ObjectReal
{
	protected override void Start()
	{
		base.Start();
		// The spawner sets extraVar after the elevator is made, so its kind is known from here on.
		if (gc.levelType == "HomeBase")
		{
			return;
		}
		GameObject point = new GameObject(extraVar == 0 ? "StartingPoint" : "ExitPoint");
		point.transform.SetParent(tr, false);
		if (extraVar == 0)
		{
			point.AddComponent<StartingPoint>();
		}
		else
		{
			point.AddComponent<ExitPoint>();
		}
	}

	public override void Interact(Agent agent)
	{
		base.Interact(agent);
		if (gc.levelType == "HomeBase")
		{
			agent.mainGUI.ShowScrollingMenu("Floors", this, agent);
		}
		StopInteraction();
	}
}
