public partial class LevelEditor
{
	public void SetOnlyFull()
	{
		int onlyFull = 0;
		string text = "";
		string a = currentInterface;
		// Only Lights supplies text, which is parsed with int.Parse and applied to the selected
		// tiles without any clamp.
		if (a != null && a == "Lights")
		{
			text = onlyFullLight.text;
		}
		if (text != "")
		{
			onlyFull = int.Parse(text);
			foreach (LevelEditorTile levelEditorTile in this.selectedTiles)
			{
				levelEditorTile.onlyFull = onlyFull;
			}
		}
	}
}
