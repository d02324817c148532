public partial class LevelEditor
{
	public void SetOwnerID()
	{
		int num = 0;
		string text = "";
		string a = currentInterface;
		// Only the Agents interface supplies an owner ID.
		if (a != null && a == "Agents")
		{
			text = ownerIDAgent.text;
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
			// Negative IDs and unparseable text become 0, and the field is rewritten.
			if (num < 0)
			{
				num = 0;
				ownerIDAgent.text = "0";
			}
			foreach (LevelEditorTile levelEditorTile in this.selectedTiles)
			{
				levelEditorTile.ownerID = num;
			}
		}
	}
}
