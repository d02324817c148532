/// <summary>
/// The kind of event trigger floor set in the level editor (for example
/// "MayorElectionResultsPosition"); AgentInteractions.GetEventTrigger finds triggers by it.
/// </summary>
public partial class EventTriggerFloor
{
	public string triggerType = "";
}
