/// <summary>
/// Agent modifier values set from the level editor. ProtectsProperty is stored as an int in
/// ObjectMultAgent.modProtectsProperty: 0 none, 1 protects it unless the visitor's owners are not
/// hostile, 2 always protects it.
/// </summary>
public static class AgentMod
{
	public static class ProtectsProperty
	{
		public const int None = 0;
	}
}
