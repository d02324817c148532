public partial class LevelEditor
{
	public void SetMultipleInChunk()
	{
		int num = 0;
		string text = "";
		// Remembers which field was read so that the clamp below can rewrite it.
		UnityEngine.UI.InputField inputField = null;
		string text2 = currentInterface;
		if (text2 != null)
		{
			if (!(text2 == "Walls"))
			{
				if (text2 == "Floors")
				{
					inputField = multipleInChunkFloor;
					text = multipleInChunkFloor.text;
				}
			}
			else
			{
				inputField = multipleInChunkWall;
				text = multipleInChunkWall.text;
			}
		}
		// Only Walls and Floors set text, so inputField is never null when this branch runs.
		if (text != "")
		{
			try
			{
				num = int.Parse(text);
			}
			catch
			{
			}
			// Negative counts become 0; for example, "-2" sets multipleInChunk to 0 and the field
			// to "0".
			if (num < 0)
			{
				num = 0;
				inputField.text = "0";
			}
			foreach (LevelEditorTile levelEditorTile in this.selectedTiles)
			{
				levelEditorTile.multipleInChunk = num;
			}
		}
	}
}
