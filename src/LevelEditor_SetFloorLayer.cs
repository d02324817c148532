public partial class LevelEditor
{
	public void SetFloorLayer()
	{
		int num = 0;
		string text = "";
		string a = currentInterface;
		// Only the Floors interface supplies a layer.
		if (a != null && a == "Floors")
		{
			text = layerFloor.text;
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
			// The layer is clamped to 0 through 2 and the field is rewritten to match, so "5"
			// becomes 2. Unparseable text gives 0.
			if (num < 0)
			{
				num = 0;
				layerFloor.text = "0";
			}
			else if (num > 2)
			{
				num = 2;
				layerFloor.text = "2";
			}
			foreach (LevelEditorTile levelEditorTile in this.selectedTiles)
			{
				levelEditorTile.floorLayer = num;
			}
		}
	}
}
