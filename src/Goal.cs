using System.Collections.Generic;

/// <summary>
/// One goal on an agent's brain (Battle, Follow, Wander, ...). The brain keeps its current goal
/// at Goals[0]; a goal may carry subgoals for the steps it is working through.
/// </summary>
public class Goal
{
	public string goalName = "";

	public goalType goalCode;

	public Brain brain;

	public List<Goal> Subgoals = new List<Goal>();

	public bool active = true;

	// Seconds spent on this goal so far; GoalDetails uses it to pace wandering and waiting.
	public float goalTime;

	/// <summary>
	/// Ends the goal and everything under it.
	/// </summary>
	public void Terminate()
	{
		this.active = false;
		for (int i = 0; i < this.Subgoals.Count; i++)
		{
			this.Subgoals[i].Terminate();
		}
		this.Subgoals.Clear();
	}
}
