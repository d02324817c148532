using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The tutorial floor's steps: buy an item from the shopkeeper, use the special ability, then
/// deal with the resistance leader. Each step shows its instruction until it is done.
/// </summary>
public class Tutorial : MonoBehaviour
{
	public GameController gc;

	public static readonly string[] tutorialParts = new string[] { "PurchaseItem", "UseSpecialAbility", "TranquilizeResistanceLeader", "Finished" };

	public string tutorialPart = "";

	public Text instructionText;

	private void Awake()
	{
		gc = GameController.gameController;
	}

	private void Update()
	{
		if (gc.levelType != "Tutorial" || !gc.loadComplete || gc.playerAgent == null)
		{
			return;
		}
		if (tutorialPart == "")
		{
			SetPart(tutorialParts[0]);
		}
		else if (tutorialPart == "PurchaseItem" && gc.playerAgent.inventory.FindItem("HackingTool") != null)
		{
			NextPart();
		}
	}

	/// <summary>
	/// Switched off when the floor changes (LevelTransition): the steps start over the next time and
	/// the instruction is taken off the screen.
	/// </summary>
	private void OnDisable()
	{
		tutorialPart = "";
		if (instructionText != null)
		{
			instructionText.text = "";
		}
	}

	private void SetPart(string part)
	{
		tutorialPart = part;
		if (part == "UseSpecialAbility")
		{
			gc.playerAgent.statusEffects.GiveSpecialAbility("TutorialAbility");
		}
		else if (part == "TranquilizeResistanceLeader")
		{
			// The leader shrugs off the tranquilizer, which ends the step (StatusEffects.AddStatusEffect).
			foreach (Agent agent in gc.agentList)
			{
				if (agent.agentName == "ResistanceLeader" && agent.isPlayer == 0)
				{
					agent.preventStatusEffects = true;
				}
			}
		}
		if (instructionText != null)
		{
			instructionText.text = part == "Finished" ? "" : gc.nameDB.GetName("Tut_" + part, "Interface");
		}
	}

	private void NextPart()
	{
		int index = System.Array.IndexOf(tutorialParts, tutorialPart);
		if (index >= 0 && index < tutorialParts.Length - 1)
		{
			SetPart(tutorialParts[index + 1]);
		}
	}

	public void UsedSpecialAbility()
	{
		if (tutorialPart == "UseSpecialAbility")
		{
			NextPart();
		}
	}

	/// <summary>
	/// The resistance leader shrugged off a status effect (the tranquilizer) in the tutorial.
	/// </summary>
	public void TranquilizedResistanceLeader(Agent agent)
	{
		if (agent != null && agent.agentName == "ResistanceLeader" && tutorialPart == "TranquilizeResistanceLeader")
		{
			NextPart();
		}
	}
}
