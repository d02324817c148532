public partial class LevelEditor
{
	/// <summary>
	/// Only the Agents interface supplies a goal. With any other interface, or empty text, the
	/// selected tiles keep their current defaultGoal.
	/// </summary>
	public void SetDefaultGoal()
	{
		string defaultGoal = "";
		string text = "";
		string a = currentInterface;
		if (a != null && a == "Agents")
		{
			text = defaultGoalAgent.text;
		}
		if (text != "")
		{
			defaultGoal = text;
			foreach (LevelEditorTile levelEditorTile in this.selectedTiles)
			{
				levelEditorTile.defaultGoal = defaultGoal;
			}
		}
	}
}
