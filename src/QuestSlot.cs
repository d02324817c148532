using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One line of the quest sheet (QuestSheet.questSlot[0..3]): the quest it shows, if any, by its
/// title, which says when it is completed.
/// </summary>
public class QuestSlot : MonoBehaviour
{
	public QuestSheet questSheet;
	public Quest myQuest;
	public Text questTitle;

	private void Update()
	{
		NameDB nameDB = GameController.gameController.nameDB;
		this.questTitle.text = this.myQuest == null ? "" : nameDB.GetName(this.myQuest.questType, "Interface")
			+ (this.myQuest.questStatus == "Completed" || this.myQuest.questStatus == "Done" ? " - " + nameDB.GetName("QuestCompleted", "Interface") : "");
	}
}
