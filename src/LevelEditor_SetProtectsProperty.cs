public partial class LevelEditor
{
	public void SetProtectsProperty()
	{
		int protectsProperty = 0;
		string text = "";
		string a = currentInterface;
		// Only Agents supplies text, which is parsed with int.Parse and applied without any clamp.
		if (a != null && a == "Agents")
		{
			text = protectsPropertyAgent.text;
		}
		if (text != "")
		{
			protectsProperty = int.Parse(text);
			foreach (LevelEditorTile levelEditorTile in this.selectedTiles)
			{
				levelEditorTile.protectsProperty = protectsProperty;
			}
		}
	}
}
