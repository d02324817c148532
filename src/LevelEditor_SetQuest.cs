/*
 * Applies the chunk quest field to every selected tile, treating "None" as no quest, then rebuilds
 * the quest markers.
 */
using UnityEngine;

public partial class LevelEditor
{
	public void SetQuest()
	{
		string specificQuest = "";
		specificQuest = specificQuestChunk.text;
		if (specificQuest == "None")
		{
			specificQuest = "";
		}
		foreach (LevelEditorTile levelEditorTile in this.selectedTiles)
		{
			levelEditorTile.specificQuest = specificQuest;
		}
		this.ClearQuests();
		this.SetQuests();
	}
}
