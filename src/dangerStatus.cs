/// <summary>
/// Kind of danger zone, kept beside the danger's type string for fast comparisons. None (0) is
/// "no danger".
/// </summary>
public enum dangerStatus
{
	None,
	Stop,
	ReallyMinor,
	Minor,
	MajorMinor,
	Major,
	Gas,
	BadMusic1,
	BadMusic2,
	Fire,
	Prison,
	Haunting,
	Targeted,
	Hole,
	Water,
	ConveyorBelt,
	Tracks,
	FireSpewer,
	SawBlade
}
