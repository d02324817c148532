public partial class LevelEditor
{
	public void SetScenarioChunk()
	{
		string scenarioChunk = "";
		string text = "";
		string a = currentInterface;
		// Only Agents supplies text. Empty text keeps each selected tile's scenarioChunk.
		if (a != null && a == "Agents")
		{
			text = scenarioChunkAgent.text;
		}
		if (text != "")
		{
			scenarioChunk = text;
			foreach (LevelEditorTile levelEditorTile in this.selectedTiles)
			{
				levelEditorTile.scenarioChunk = scenarioChunk;
			}
		}
	}
}
