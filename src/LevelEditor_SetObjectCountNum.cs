public partial class LevelEditor
{
	public void SetObjectCountNum()
	{
		int num = 0;
		string text = "";
		string a = currentInterface;
		// Only the Items interface supplies a count.
		if (a != null && a == "Items")
		{
			text = objectCountItem.text;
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
			// The minimum count is 1, so "0", a negative number or unparseable text becomes 1 and
			// the field is rewritten.
			if (num < 1)
			{
				num = 1;
				objectCountItem.text = "1";
			}
			foreach (LevelEditorTile levelEditorTile in this.selectedTiles)
			{
				levelEditorTile.objectCount = num;
			}
		}
	}
}
