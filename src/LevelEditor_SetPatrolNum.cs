public partial class LevelEditor
{
	public void SetPatrolNum()
	{
		int num = 0;
		string text = "";
		// Keeps the PatrolPoints or Agents field so the clamp can rewrite it.
		UnityEngine.UI.InputField inputField = null;
		string text2 = currentInterface;
		if (text2 != null)
		{
			if (!(text2 == "PatrolPoints"))
			{
				if (text2 == "Agents")
				{
					inputField = patrolNumAgent;
					text = patrolNumAgent.text;
				}
			}
			else
			{
				inputField = patrolNumPatrolPoint;
				text = patrolNumPatrolPoint.text;
			}
		}
		if (text != "")
		{
			try
			{
				num = int.Parse(text);
			}
			catch
			{
			}
			// Agents allow 0 as the lowest patrol number, while patrol points need at least 1.
			// Unparseable text therefore becomes 0 for agents and 1 for patrol points.
			if (currentInterface == "Agents")
			{
				if (num < 0)
				{
					num = 0;
					inputField.text = "0";
				}
			}
			else if (num < 1)
			{
				num = 1;
				inputField.text = "1";
			}
			foreach (LevelEditorTile levelEditorTile in this.selectedTiles)
			{
				levelEditorTile.patrolNum = num;
			}
		}
	}
}
