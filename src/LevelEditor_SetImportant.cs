public partial class LevelEditor
{
	/// <summary>
	/// Reads the Objects or Agents field.
	/// </summary>
	public void SetImportant()
	{
		int important = 0;
		string text = "";
		string a = currentInterface;
		if (a != null)
		{
			if (!(a == "Objects"))
			{
				if (a == "Agents")
				{
					text = importantAgent.text;
				}
			}
			else
			{
				text = importantObject.text;
			}
		}
		if (text != "")
		{
			// The parsed value is applied as is, with no range limit, unlike the clamped setters.
			important = int.Parse(text);
			foreach (LevelEditorTile levelEditorTile in this.selectedTiles)
			{
				levelEditorTile.important = important;
			}
		}
	}
}
