/// <summary>
/// Something an agent wants (by name).
/// </summary>
public class Desire
{
	public string desireName = "";
}
