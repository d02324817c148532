/// <summary>
/// What a projectile is: decides its prefab, speed, damage and what it does on a hit. None marks
/// a playfield object that is not a bullet.
/// </summary>
public enum bulletStatus
{
	None,
	Normal,
	Shotgun,
	Revolver,
	Water,
	Water2,
	WaterPistol,
	FireExtinguisher,
	LeafBlower,
	ResearchGun,
	Fire,
	Taser,
	FreezeRay,
	Laser,
	Shrink,
	ZombieSpit,
	MindControl,
	Rocket,
	Tranquilizer,
	GhostBlaster
}
