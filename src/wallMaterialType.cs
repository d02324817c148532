/// <summary>
/// What a wall tile is made of. None (0) means the tile has no wall.
/// </summary>
public enum wallMaterialType
{
	None,
	Normal,
	Border,
	Wood,
	Steel,
	Glass,
	Bars,
	BarbedWire
}
