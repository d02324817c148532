/// <summary>
/// Gameplay buttons PlayerControl.keyCheck can test.
/// </summary>
public enum buttonType
{
	Attack,
	SpecialAbility,
	Cancel,
	Interact
}
