using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The host's quests for a new floor.
/// </summary>
public partial class Quests : MonoBehaviour
{
	/// <summary>
	/// Sets up the floor's quests on the host before its load completes (not on the floor under the
	/// title menu): NPCs already on the floor become the targets of up to totalQuests quests, one
	/// per quest sheet slot, in questTriesTotal tries. A Kill quest ends with its target's death, a
	/// KillAndRetrieve quest when a player holds the quest item its target carries. The quests of
	/// the first slots are taken from the start; the last slot's is optional, handed out by a quest
	/// giver. Clients get them through ObjectMult.TargetRetrieveQuests.
	/// </summary>
	public void SetupQuests()
	{
		if (!this.gc.serverPlayer || this.settingUpQuests || this.gc.menuGUI.titleScreen)
		{
			return;
		}
		this.settingUpQuests = true;
		List<Agent> candidates = this.gc.agentList.FindAll(a => a.isPlayer == 0 && !a.dead && !a.QuestInvolvementFull());
		while (this.questTriesMain < this.questTriesTotal && this.numQuests < this.totalQuests)
		{
			this.questTriesMain++;
			bool optional = this.numQuests == this.totalQuests - 1;
			if (candidates.Count < (optional ? 2 : 1))
			{
				break;
			}
			Quest quest = new Quest();
			quest.questNum = this.numQuests;
			quest.questSlotNum = this.numQuests;
			quest.questType = this.gc.Choose<string>("Kill", "KillAndRetrieve");
			quest.questStatus = optional ? "NotAccepted" : "Accepted";
			Agent target = this.TakeCandidate(candidates);
			quest.questTarget1 = target;
			quest.questTargetName1 = target.agentName;
			target.killForQuest = quest;
			if (quest.questType == "KillAndRetrieve")
			{
				quest.targetItem = new InvItem();
				quest.targetItem.invItemName = this.GetRewardItem(false);
				quest.targetItem.ItemSetup(true);
				quest.targetItem.invItemCount = 1;
				target.inventory.AddItem(this.CopyReward(quest.targetItem)).questItem = true;
			}
			if (optional)
			{
				quest.questGiver = this.TakeCandidate(candidates);
				quest.hasQuestGiver = true;
				quest.questGiver.questGiverQuest = quest;
				quest.questGiver.hasQuestGiverQuest = true;
			}
			quest.reward1 = new InvItem();
			quest.reward1.invItemName = this.GetRewardItem(false);
			quest.reward1.ItemSetup(true);
			quest.reward1.invItemCount = quest.reward1.rewardCount;
			this.mainQuestList.Add(quest);
			this.unchangingQuestList.Add(quest);
			if (!this.levelQuestTypes.Contains(quest.questType))
			{
				this.levelQuestTypes.Add(quest.questType);
			}
			this.numQuests++;
			this.SetupQuestSheetSprites(quest);
			this.SetupQuestMarkers(quest);
			this.questCoroutineList.Add(base.StartCoroutine(this.FollowQuest(quest)));
		}
		this.settingUpQuests = false;
	}

	private Agent TakeCandidate(List<Agent> candidates)
	{
		Agent agent = candidates[Random.Range(0, candidates.Count)];
		candidates.Remove(agent);
		return agent;
	}

	/// <summary>
	/// Once the floor is up and while the quest is on it: a taken quest is on the quest sheet of
	/// every player here, and completes when a player has done it.
	/// </summary>
	private IEnumerator FollowQuest(Quest quest)
	{
		while (!this.gc.loadComplete)
		{
			yield return null;
		}
		while (this.mainQuestList.Contains(quest) && quest.questStatus != "Completed" && quest.questStatus != "Done")
		{
			if (quest.questStatus == "Accepted")
			{
				for (int i = 0; i < this.gc.playerAgentList.Count; i++)
				{
					Agent player = this.gc.playerAgentList[i];
					if (player.localPlayer)
					{
						player.mainGUI.questSheetScript.questSlot[quest.questSlotNum].myQuest = quest;
					}
					if (quest.questType == "Kill" ? ((Agent)quest.questTarget1).dead : player.inventory.InvItemList.Exists(item => item.questItem && item.invItemName == quest.targetItem.invItemName))
					{
						this.CompleteQuest(player, quest);
						break;
					}
				}
			}
			yield return null;
		}
	}
}
