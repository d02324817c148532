public partial class LevelEditor
{
	/// <summary>
	/// There is no empty check: empty text, or an interface other than Objects or Agents, resets
	/// extraVarString2 on every selected tile to an empty string.
	/// </summary>
	public void SetExtraVarString2()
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
					text = extraVarString2Agent.text;
				}
			}
			else
			{
				text = extraVarString2Object.text;
			}
		}
		extraVarString = text;
		foreach (LevelEditorTile levelEditorTile in this.selectedTiles)
		{
			levelEditorTile.extraVarString2 = extraVarString;
		}
	}
}
