public partial class LevelEditor
{
	public void SetOwnedByID()
	{
		int num = 0;
		string text = "";
		// Keeps the field that was read (Walls, Floors, Objects or Items) so the clamp can write
		// the corrected value back.
		UnityEngine.UI.InputField inputField = null;
		string text2 = currentInterface;
		if (text2 != null)
		{
			if (!(text2 == "Walls"))
			{
				if (!(text2 == "Floors"))
				{
					if (!(text2 == "Objects"))
					{
						if (text2 == "Items")
						{
							inputField = ownedByIDItem;
							text = ownedByIDItem.text;
						}
					}
					else
					{
						inputField = ownedByIDObject;
						text = ownedByIDObject.text;
					}
				}
				else
				{
					inputField = ownedByIDFloor;
					text = ownedByIDFloor.text;
				}
			}
			else
			{
				inputField = ownedByIDWall;
				text = ownedByIDWall.text;
			}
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
			// Floors need at least 1, while the other interfaces allow 0. On Floors "0" becomes 1,
			// and on Walls "-3" becomes 0. Unparseable text ends as 1 on Floors and 0 elsewhere.
			if (currentInterface == "Floors")
			{
				if (num < 1)
				{
					num = 1;
					inputField.text = "1";
				}
			}
			else if (num < 0)
			{
				num = 0;
				inputField.text = "0";
			}
			foreach (LevelEditorTile levelEditorTile in this.selectedTiles)
			{
				levelEditorTile.ownedByID = num;
			}
		}
	}
}
