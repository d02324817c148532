public partial class LevelEditor
{
	/// <summary>
	/// Reads the direction field that belongs to the Objects, Agents or Floors interface.
	/// </summary>
	public void SetDirection()
	{
		string direction = "";
		string text = "";
		string a = currentInterface;
		if (a != null)
		{
			if (!(a == "Objects"))
			{
				if (!(a == "Agents"))
				{
					if (a == "Floors")
					{
						text = directionFloor.text;
					}
				}
				else
				{
					text = directionAgent.text;
				}
			}
			else
			{
				text = directionObject.text;
			}
		}
		// Empty text changes nothing, while the choice "None" is stored on every selected tile as
		// an empty string.
		if (text != "")
		{
			direction = text;
			foreach (LevelEditorTile levelEditorTile in this.selectedTiles)
			{
				if (direction == "None")
				{
					levelEditorTile.direction = "";
				}
				else
				{
					levelEditorTile.direction = direction;
				}
			}
		}
	}
}
