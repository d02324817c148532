using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One mission of the floor (Quests.mainQuestList): its type, who gives and ends it, its targets,
/// its items and rewards, and its state. questStatus holds the state as a string
/// ("NotAccepted", "Accepted", "Completed", "Failed", "Done"); questStatusCode reads it as an enum.
/// </summary>
public class Quest
{
	public int questNum;
	public string questType;
	public string questStatus = "NotAccepted";
	public int questSlotNum;
	public QuestSlot questSlot;
	public Agent questGiver;
	public Agent questEnder;
	public bool hasQuestGiver;
	public bool hasQuestEnder;
	public PlayfieldObject questTarget1;
	public PlayfieldObject questTarget2;
	public PlayfieldObject questTarget3;
	public string questTargetName1;
	public string questTargetName2;
	public string questTargetName3;
	public InvItem startingItem1;
	public InvItem reward1;
	public InvItem reward2;
	public InvItem targetItem;
	public Sprite startingItem1Sprite;
	public Sprite reward1Sprite;
	public Sprite targetItemSprite;
	public Chunk chosenChunk;
	public int chosenChunkID;
	public int chunkTarget;
	public int triggerPoint;
	public int extraVar;
	public bool discovered;
	public bool setupQuestMarkers;
	public bool[] angeredOnQuest = new bool[5];
	public bool[] killedOnQuest = new bool[5];

	public questStatusType questStatusCode
	{
		get
		{
			switch (this.questStatus)
			{
				case "Accepted":
					return questStatusType.Accepted;
				case "Completed":
					return questStatusType.Completed;
				case "Failed":
					return questStatusType.Failed;
				case "Done":
					return questStatusType.Done;
				default:
					return questStatusType.NotAccepted;
			}
		}
		set
		{
			this.questStatus = value.ToString();
		}
	}
}
