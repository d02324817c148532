public partial class LevelEditor
{
	public void SetLightSize()
	{
		int num = 0;
		string text = "";
		string a = currentInterface;
		// Only the Lights interface supplies a size.
		if (a != null && a == "Lights")
		{
			text = lightSizeLight.text;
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
			// Sizes below 1 become 1 and the field is rewritten. Unparseable text leaves 0, so it
			// also ends as 1.
			if (num < 1)
			{
				num = 1;
				lightSizeLight.text = "1";
			}
			foreach (LevelEditorTile levelEditorTile in this.selectedTiles)
			{
				levelEditorTile.lightSize = num;
			}
		}
	}
}
