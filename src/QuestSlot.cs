using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One line of the quest sheet (QuestSheet.questSlot[0..3]): the quest it shows, if any.
/// </summary>
public class QuestSlot : MonoBehaviour
{
	public QuestSheet questSheet;
	public Quest myQuest;
}
