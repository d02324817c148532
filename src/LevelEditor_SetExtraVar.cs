public partial class LevelEditor
{
	/// <summary>
	/// Picks the extra-variable field for the Walls, Floors, Objects or Agents interface.
	/// </summary>
	public void SetExtraVar()
	{
		int num = 0;
		string text = "";
		string a = currentInterface;
		if (a != null)
		{
			if (!(a == "Walls"))
			{
				if (!(a == "Floors"))
				{
					if (!(a == "Objects"))
					{
						if (a == "Agents")
						{
							text = extraVarAgent.text;
						}
					}
					else
					{
						text = extraVarObject.text;
					}
				}
				else
				{
					text = extraVarFloor.text;
				}
			}
			else
			{
				text = extraVarWall.text;
			}
		}
		if (text != "")
		{
			// Text that fails to parse leaves num at 0, so "abc" sets every selected tile's
			// extraVar to 0.
			try
			{
				num = int.Parse(text);
			}
			catch
			{
			}
			foreach (LevelEditorTile levelEditorTile in this.selectedTiles)
			{
				levelEditorTile.extraVar = num;
			}
		}
	}
}
