/// <summary>
/// A job an agent may take (name and how much it values it).
/// </summary>
public class Job
{
	public string jobName = "";

	public int jobValue;
}
