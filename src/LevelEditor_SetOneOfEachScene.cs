public partial class LevelEditor
{
	public void SetOneOfEachScene()
	{
		string oneOfEachScene = "";
		string text = "";
		string a = currentInterface;
		// Only the Objects interface supplies this value. Empty text leaves oneOfEachScene
		// unchanged on the selected tiles.
		if (a != null && a == "Objects")
		{
			text = oneOfEachSceneObject.text;
		}
		if (text != "")
		{
			oneOfEachScene = text;
			foreach (LevelEditorTile levelEditorTile in this.selectedTiles)
			{
				levelEditorTile.oneOfEachScene = oneOfEachScene;
			}
		}
	}
}
