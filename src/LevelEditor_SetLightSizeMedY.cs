public partial class LevelEditor
{
	public void SetLightSizeMedY()
	{
		int num = 0;
		string text = "";
		string a = currentInterface;
		// Only the Lights interface supplies this value.
		if (a != null && a == "Lights")
		{
			text = lightSizeMedYLight.text;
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
			// Negative values become 0 and the field shows "0"; unparseable text also gives 0.
			if (num < 0)
			{
				num = 0;
				lightSizeMedYLight.text = "0";
			}
			foreach (LevelEditorTile levelEditorTile in this.selectedTiles)
			{
				levelEditorTile.lightSizeMedY = num;
			}
		}
	}
}
