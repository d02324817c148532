public partial class LevelEditor
{
	public void SetScenarioChoice()
	{
		string scenarioChoice = "";
		string text = "";
		string a = currentInterface;
		// Only Agents supplies text. Empty text keeps each selected tile's scenarioChoice.
		if (a != null && a == "Agents")
		{
			text = scenarioChoiceAgent.text;
		}
		if (text != "")
		{
			scenarioChoice = text;
			foreach (LevelEditorTile levelEditorTile in this.selectedTiles)
			{
				levelEditorTile.scenarioChoice = scenarioChoice;
			}
		}
	}
}
