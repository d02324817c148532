/// <summary>
/// The states a Quest's questStatus string takes, as an enum (Quest.questStatusCode).
/// </summary>
public enum questStatusType
{
	NotAccepted,
	Accepted,
	Completed,
	Failed,
	Done
}
