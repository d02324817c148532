/// <summary>
/// Size class of a danger zone, kept beside the danger's size string. None (0) is an unlisted size.
/// </summary>
public enum dangerSizeType
{
	None,
	Normal,
	Medium,
	Large,
	Huge,
	Spooked,
	AnnoyedAgent,
	ChunkSize,
	ChunkSizePlus,
	HoleSize,
	ConveyorBeltSize,
	Varied
}
