using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The floor's quests (Quests), reached from the title menu: a quick game's floor, its quest
/// sheet, markers and a quest done.
/// </summary>
public class QuestTests : GameTest
{
	public QuestTests() : base(seedNum: 4242)
	{
	}

	[Fact]
	public void SetupQuests_FloorQuestsAreOnTheSheetMarkedAndCompletedByKillingTheTarget()
	{
		Agent player = StartQuickGame();
		Quest quest = this.gc.quests.mainQuestList[0];
		string slotTitle = "Canvas/MainGUI/QuestSheet/QuestSlot1/QuestTitle: " + quest.questType;
		Agent target = (Agent)quest.questTarget1;
		Assert.Equal("Accepted", quest.questStatus);
		Assert.Equal(quest, target.killForQuest);
		Assert.Equal(quest.questType + "Marker", target.questObjectMarker.questMarkerText.myText.text);

		PressAction("QuestsK");
		Assert.Contains(slotTitle, Host.ScreenLines());

		// The target killed (and, for KillAndRetrieve, the quest item it drops picked up).
		player.TickEndAftermath(target, 500, player, null, player.tr.rotation);
		Steps("frames 40");
		if (quest.questType == "KillAndRetrieve")
		{
			this.gc.itemList.Single(i => i.invItem.questItem).Interact(player);
		}
		Steps("frames 2");

		Assert.Equal("Completed", quest.questStatus);
		Assert.Null(target.questObjectMarker);
		Assert.True(player.inventory.HasItem(quest.reward1.invItemName));
		Assert.Contains(slotTitle + " - QuestCompleted", Host.ScreenLines());
		this.NoExceptions();
	}
}
