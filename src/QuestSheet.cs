using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The quest sheet screen (MainGUI.questSheetScript): four quest slots, the player who opened it
/// and, when it shows someone else's quests, that agent. Its children are the QuestSlot objects
/// and the big-quest panel (QuestSlotBig), which it keeps filled in while open.
/// </summary>
public class QuestSheet : MonoBehaviour
{
	public GameController gc;
	public QuestSlot[] questSlot = new QuestSlot[4];
	public Agent openedByPlayer;
	public Agent otherAgent;
	public QuestSlotBig questSlotBig;

	private void Awake()
	{
		this.gc = GameController.gameController;
		QuestSlot[] found = base.GetComponentsInChildren<QuestSlot>(true);
		for (int i = 0; i < found.Length && i < this.questSlot.Length; i++)
		{
			if (this.questSlot[i] == null)
			{
				this.questSlot[i] = found[i];
			}
		}
		for (int i = 0; i < this.questSlot.Length; i++)
		{
			if (this.questSlot[i] == null)
			{
				GameObject slotObject = new GameObject("QuestSlot" + (i + 1).ToString());
				slotObject.transform.SetParent(base.transform, false);
				this.questSlot[i] = slotObject.AddComponent<QuestSlot>();
			}
			this.questSlot[i].questSheet = this;
		}
		if (this.questSlotBig == null)
		{
			this.questSlotBig = base.GetComponentInChildren<QuestSlotBig>(true);
		}
	}

	/// <summary>
	/// While the sheet is open, the big-quest panel shows the progress of whoever opened it.
	/// </summary>
	private void Update()
	{
		if (this.openedByPlayer != null && this.questSlotBig != null)
		{
			this.questSlotBig.GetQuestInfo();
		}
	}
}
