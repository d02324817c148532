/// <summary>
/// The mayor's podium on the last floor: the run's ending plays for the player nearest to it.
/// </summary>
public class Podium : ObjectReal
{
}
