/// <summary>
/// Values for Agent.identifierRel, the relationship an NPC's identifier shows. Never (no value)
/// means the identifier has never been given a relationship and stays hidden.
/// </summary>
public static class IdentifierRel
{
	public static readonly relStatus? Never = null;
}
