using System.Collections.Generic;
using UnityEngine;

public partial class AgentInteractions : MonoBehaviour
{
	// The caller's button lists; DetermineButtons points these at them and AddButton fills them.
	public List<string> buttons = new List<string>();

	public List<string> buttonsExtra = new List<string>();

	public List<int> buttonPrices = new List<int>();

	// The pair the last menu was built for.
	public Agent mostRecentAgent;

	public Agent mostRecentInteractingAgent;

	// Set while a button has opened a second choice (for example picking a target).
	public bool secondSelect;

	// Which button opened it ("Attack", "AllAttack", "HackSomething", "LockpickDoor", "CauseRuckus").
	public string secondSelectType = "";
}
