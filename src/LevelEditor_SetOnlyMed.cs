public partial class LevelEditor
{
	public void SetOnlyMed()
	{
		int onlyMed = 0;
		string text = "";
		string a = currentInterface;
		// Only Lights supplies text, which is parsed with int.Parse and applied without any clamp.
		if (a != null && a == "Lights")
		{
			text = onlyMedLight.text;
		}
		if (text != "")
		{
			onlyMed = int.Parse(text);
			foreach (LevelEditorTile levelEditorTile in this.selectedTiles)
			{
				levelEditorTile.onlyMed = onlyMed;
			}
		}
	}
}
