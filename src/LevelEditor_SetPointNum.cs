public partial class LevelEditor
{
	public void SetPointNum()
	{
		int num = 0;
		string text = "";
		string a = currentInterface;
		// Only the PatrolPoints interface supplies a point number.
		if (a != null && a == "PatrolPoints")
		{
			text = pointNumPatrolPoint.text;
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
			// The minimum is 1, so "0" or unparseable text becomes 1 and the field is rewritten.
			if (num < 1)
			{
				num = 1;
				pointNumPatrolPoint.text = "1";
			}
			foreach (LevelEditorTile levelEditorTile in this.selectedTiles)
			{
				levelEditorTile.pointNum = num;
			}
		}
	}
}
