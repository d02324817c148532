public partial class LevelEditor
{
	/// <summary>
	/// Only Agents supplies text. Under any other interface, every selected tile's extraVarString4
	/// is reset to an empty string.
	/// </summary>
	public void SetExtraVarString4()
	{
		string extraVarString = "";
		string text = "";
		string a = currentInterface;
		if (a != null && a == "Agents")
		{
			text = extraVarString4Agent.text;
		}
		extraVarString = text;
		foreach (LevelEditorTile levelEditorTile in this.selectedTiles)
		{
			levelEditorTile.extraVarString4 = extraVarString;
		}
	}
}
