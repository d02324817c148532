public partial class LevelEditor
{
	public void SetPrison()
	{
		int num = 0;
		string text = "";
		string a = currentInterface;
		// Only the Floors interface supplies this value.
		if (a != null && a == "Floors")
		{
			text = prisonFloor.text;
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
			// Negative values and unparseable text become 0, and the field is rewritten.
			if (num < 0)
			{
				num = 0;
				prisonFloor.text = "0";
			}
			foreach (LevelEditorTile levelEditorTile in this.selectedTiles)
			{
				levelEditorTile.prison = num;
			}
		}
	}
}
