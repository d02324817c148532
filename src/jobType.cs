/// <summary>
/// The job an agent is doing for its employer or for itself. The order matches GetCodeFromJob
/// (None 0 ... UseATM 11). Null is the same value as None (no job).
/// </summary>
public enum jobType
{
	None,
	Follow,
	GoHere,
	Ruckus,
	Attack,
	LockpickDoor,
	HackSomething,
	UseToilet,
	GetSupplies,
	GetDrugs,
	GetDrink,
	UseATM,
	Null = None
}
