public partial class LevelEditor
{
	/// <summary>
	/// Unlike the numeric setters there is no empty check. Empty text, or an interface other than
	/// Objects or Agents, writes an empty string to every selected tile.
	/// </summary>
	public void SetExtraVarString()
	{
		string extraVarString = "";
		string text = "";
		string a = currentInterface;
		if (a != null)
		{
			if (!(a == "Objects"))
			{
				if (a == "Agents")
				{
					text = extraVarStringAgent.text;
				}
			}
			else
			{
				text = extraVarStringObject.text;
			}
		}
		extraVarString = text;
		foreach (LevelEditorTile levelEditorTile in this.selectedTiles)
		{
			levelEditorTile.extraVarString = extraVarString;
		}
	}
}
