/*
 * Tests one player's controls and the end-of-floor flow in a quick game, in co-op and, for the
 * exit, as a LAN host. Each test starts a game through the GameTest helpers, then changes agents
 * directly or feeds input through Steps and PressAction. It waits a counted number of frames, at
 * 60 a second, so timed effects pass their thresholds. Most tests end with NoExceptions or
 * NoErrors, which fail on anything the game logged while the steps ran.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// A player's own jobs in a started game: the special-ability button, the credit for a kill, the
/// clock of a dead body, a co-op player's ghost, the quest sheet, the quest labels and the floor's
/// quests, and leaving the floor by its exit, with the floor's stats and bonuses.
/// </summary>
public class PlayerTests : GameTest
{
	/// <summary>
	/// Every test here uses seed 4242, so the floor, its quests and its NPCs come out the same on
	/// each run.
	/// </summary>
	public PlayerTests() : base(seedNum: 4242)
	{
	}

	[Fact]
	public void SpecialAbilityButton_ChargeLaunchesWhenHeldAndDropsWhenLetGoEarly()
	{
		Agent player = this.StartQuickGame();
		player.statusEffects.GiveSpecialAbility("Charge");
		Steps("frames 2");

		// Let go after a quarter second: the charge is dropped.
		Steps("action 0 SpecialAbilityK down", "frames 1");
		Assert.True(player.objectMult.chargingSpecialCharge);
		// Fifteen frames make the quarter second; letting go then clears the charge, and no
		// forward charge follows.
		Steps("frames 15", "action 0 SpecialAbilityK up", "frames 2");
		Assert.False(player.objectMult.chargingSpecialCharge);
		Assert.False(player.chargingForward);

		// Held past the 0.7 s: the player charges forward.
		Steps("action 0 SpecialAbilityK down", "frames 40");
		// After 41 frames held, about 0.68 s, the 0.7 s is not yet reached; six more frames, 47 in
		// all, pass it.
		Assert.False(player.chargingForward);
		Steps("frames 6");
		Assert.True(player.chargingForward);
		Assert.False(player.objectMult.chargingSpecialCharge);
		this.NoExceptions();
	}

	[Fact]
	public void Keys_WWalksUpAndTheLeftMouseButtonAttacks()
	{
		Agent player = this.StartQuickGame();
		Agent npc = this.SpawnNear("SlumDweller", 0.5f);
		float y = player.tr.position.y;

		// Twenty frames with W held move the player more than 0.3 units up.
		Steps("key down W", "frames 20", "key up W", "frames 2");
		Assert.True(player.tr.position.y > y + 0.3f);

		// The NPC is placed beside the player again, because the player walked away from where it
		// spawned.
		npc.tr.position = player.tr.position + new Vector3(0.5f, 0f, 0f);
		Steps("frames 1", "mousebutton 0 down", "frames 1", "mousebutton 0 up", "frames 20");
		Assert.True(npc.health < npc.healthMax);
		this.NoExceptions();
	}

	[Fact]
	public void Kill_PlayerWhoLandsTheLastPunchCountsItAndGainsExperience()
	{
		Agent player = this.StartQuickGame();
		Agent thief = this.SpawnNear("Thief", 0.5f);
		// At one health, a single punch kills it.
		thief.health = 1f;
		int points = this.gc.sessionData.skillPoints[1];

		Steps("action 0 AttackK down", "frames 1", "action 0 AttackK up", "frames 40");

		Assert.True(thief.dead);
		Assert.Equal(1, this.gc.stats.killed[1]);
		Assert.Equal(0, this.gc.stats.innocentsKilled[1]);
		// The kill adds 50 skill points for player 1 and is not counted as an innocent's.
		Assert.Equal(points + 50, this.gc.sessionData.skillPoints[1]);
		this.NoExceptions();
	}

	[Fact]
	public void DeadBody_CountsItsTimeDeadAndIsDoneAfterFiveSeconds()
	{
		Agent player = this.StartQuickGame();
		Agent npc = this.SpawnNear("SlumDweller", 2.56f);

		npc.statusEffects.ChangeHealth(-500f);
		// 120 frames are 2 s, so deadTime is near 2. Adding 190 frames makes 310, about 5.2 s,
		// which is past the five.
		Steps("frames 120");
		Assert.InRange(npc.deadTime, 1.9f, 2.1f);
		Assert.False(npc.deadFiveSeconds);

		Steps("frames 190");
		Assert.True(npc.deadFiveSeconds);
		this.NoExceptions();
	}

	[Fact]
	public void CoopDeath_PlayerHauntsAsAGhostTwoSecondsLaterAndCanReturn()
	{
		Agent player1 = this.StartQuickGame("TwoPlayerStartButton");
		Assert.True(this.gc.coopMode);
		Agent player2 = this.gc.playerAgent2;

		player2.statusEffects.ChangeHealth(-500f);
		// One second after dying, player 2 is dead but not yet a ghost; 90 more frames, 2.5 s in
		// all, pass the two seconds.
		Steps("frames 60");
		Assert.True(player2.dead);
		Assert.False(player2.ghost);

		Steps("frames 90");
		Assert.True(player2.ghost);
		Assert.False(player2.dead);
		Assert.True(player2.statusEffects.hasStatusEffect("Ghost"));
		Assert.Same(player2, this.gc.ghostPlayer);
		Assert.Equal(0f, player2.health);
		Assert.Equal(17, player2.go.layer);
		// The camera stays on player 1 while player 2 haunts.
		Assert.Same(player1, this.gc.cameraScript.playerAgent);

		// The number passed to ReturnFromGhost becomes the returned player's health, 40 here.
		player2.statusEffects.ReturnFromGhost(40);
		Steps("frames 2");
		Assert.False(player2.ghost);
		Assert.Equal(40f, player2.health);
		Assert.Equal(20, player2.go.layer);
		Assert.False(player2.statusEffects.hasStatusEffect("Ghost"));
		Assert.Null(this.gc.ghostPlayer);
		this.NoExceptions();
	}

	[Fact]
	public void CoopRevive_PlayerPaysForTheGhostsReturn_TheMoneyLeavesTheTeam()
	{
		Agent player1 = this.StartQuickGame("TwoPlayerStartButton");
		Agent player2 = this.gc.playerAgent2;
		player1.inventory.AddItem("Money", 300);
		player2.statusEffects.ChangeHealth(-500f);
		Steps("frames 150");
		Assert.True(player2.ghost);
		// Player 2 may have no money item at all, which counts as zero, so the sum is the whole
		// team's money.
		int teamMoney = player1.inventory.FindItem("Money").invItemCount + (player2.inventory.FindItem("Money")?.invItemCount ?? 0);

		player2.tr.position = player1.tr.position + new Vector3(0.5f, 0f, 0f);
		Steps("frames 2");
		PressAction("InteractK");
		Steps("click Revive", "frames 2");
		Assert.False(player2.ghost);
		// The revive costs the team 100, whichever player's money pays it.
		Assert.Equal(teamMoney - 100, player1.inventory.FindItem("Money").invItemCount + (player2.inventory.FindItem("Money")?.invItemCount ?? 0));
		this.NoExceptions();
	}

	[Fact]
	public void QuestsButton_OpensTheQuestSheetWithTheBigQuestAndClosesIt()
	{
		Agent player = this.StartQuickGame();
		// The big quest is set by hand, and the sheet shows its title from the Unlock table.
		player.bigQuest = "Gangbanger";
		QuestSheet sheet = this.gc.mainGUI.questSheetScript;

		Steps("action 0 QuestsK down", "frames 1", "action 0 QuestsK up", "frames 2");

		Assert.True(this.gc.mainGUI.openedQuestSheet);
		Assert.True(sheet.gameObject.activeSelf);
		Assert.Same(player, sheet.openedByPlayer);
		Assert.Equal(this.gc.nameDB.GetName("Gangbanger_BQ", "Unlock"), sheet.questSlotBig.questTitle.text);
		Assert.Equal(1f, sheet.questSlotBig.canvasGroup.alpha);

		// A second press of the same key closes the sheet.
		PressAction("QuestsK");
		Assert.False(this.gc.mainGUI.openedQuestSheet);
		Assert.False(sheet.gameObject.activeSelf);
		this.NoExceptions();
	}

	[Fact]
	public void QuestMarker_KillTargetGetsItsLabel()
	{
		Agent player = this.StartQuickGame();
		Agent target = this.SpawnNear("Thief", 2.56f);
		// A hand-built quest with only its type, status and target set is enough for a marker.
		Quest quest = new Quest();
		quest.questType = "Kill";
		quest.questStatus = "Accepted";
		quest.questTarget1 = target;

		this.gc.quests.SetupQuestMarkers(quest);
		Steps("frames 2");

		QuestMarkerText label = target.questObjectMarker.questMarkerText;
		Assert.True(label.reallyStarted);
		Assert.Equal(this.gc.nameDB.GetName("KillMarker", "Interface"), label.myText.text);
		Assert.Same(this.gc.worldSpaceGUI.questMarkerTextNest.transform, label.transform.parent);
		// The label sits 1.2 units above the target, compared to two decimal places.
		Assert.Equal(target.tr.position.y + 1.2f, label.transform.position.y, 2);
		this.NoExceptions();
	}

	[Fact]
	public void SetupQuests_FloorQuestsAreOnTheSheetMarkedAndCompletedByKillingTheTarget()
	{
		Agent player = StartQuickGame();
		// With the fixed seed this quest is the same on every run, but the test still handles the
		// KillAndRetrieve type.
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
		// For KillAndRetrieve the kill alone is not enough; the quest item the target dropped must
		// also be picked up.
		if (quest.questType == "KillAndRetrieve")
		{
			this.gc.itemList.Single(i => i.invItem.questItem).Interact(player);
		}
		Steps("frames 2");

		Assert.Equal("Completed", quest.questStatus);
		Assert.Null(target.questObjectMarker);
		Assert.True(player.inventory.HasItem(quest.reward1.invItemName));
		Assert.Contains(slotTitle + " - QuestCompleted", Host.ScreenLines());
		this.NoErrors();
	}

	[Fact]
	public void Exit_EndScreenShowsTheDamageTaken_MoneyPaidToAnNpcCounts_BonusesAreAwarded()
	{
		Agent player = this.StartQuickGame();
		SpawnNear("Doctor", 0.5f);
		player.inventory.AddItem("Money", 100);
		player.statusEffects.ChangeHealth(-30f);
		PressAction("InteractK");
		Steps("click Heal", "frames 2");
		// The money spent equals what the doctor took out of the 100 given.
		Assert.Equal(100 - player.inventory.FindItem("Money").invItemCount, this.gc.stats.moneySpent[1]);
		int points = this.gc.sessionData.skillPoints[1];

		Vector3 exit = this.gc.exitPoint.tr.position;
		// The player is moved onto the exit while keeping its own z.
		player.tr.position = new Vector3(exit.x, exit.y, player.tr.position.z);
		Steps("frames 30");

		Assert.Contains(this.gc.nameDB.GetName("DamageTaken", "Interface") + ": 30", this.gc.mainGUI.statsScreenScript.statsText.text);
		// No kill (100), no one angered (100), nothing destroyed (200); damage was taken.
		Assert.Equal(points + 400, this.gc.sessionData.skillPoints[1]);
		this.NoExceptions();
	}

	[Fact]
	public void Exit_PlayerSteppingOnItFinishesTheFloorAndTheStatsScreenMovesTheRunOn()
	{
		Agent player = this.StartQuickGame();
		Vector3 exit = this.gc.exitPoint.tr.position;
		player.tr.position = new Vector3(exit.x, exit.y, player.tr.position.z);

		Steps("frames 10");
		Assert.True(player.finishedLevel);
		Assert.True(player.fakeDead);
		Assert.True(player.stopTime);
		Assert.True(this.gc.finishedLevel);
		Assert.True(this.gc.mainGUI.openedStatsScreen);

		// Confirming the stats screen loads floor 2 within 300 frames, with the player alive again
		// and no longer finished.
		Steps("action 0 UISubmit down", "frames 1", "action 0 UISubmit up", "frames 300");
		Assert.Equal(2, this.gc.sessionDataBig.curLevel);
		Assert.True(this.gc.loadComplete);
		Assert.False(this.gc.playerAgent.dead);
		Assert.False(this.gc.playerAgent.ghost);
		Assert.False(this.gc.playerAgent.finishedLevel);
		this.NoExceptions();
	}

	[Fact]
	public void Exit_OnlineHostRecordsItsFinishAndShowsItsStats()
	{
		HostLan(60);
		Agent host = this.gc.playerAgent;
		Assert.True(this.gc.multiplayerMode);
		// (Hosting logs its own errors for the empty player slots; only the exit's count here.)
		this.ClearLog();
		Vector3 exit = this.gc.exitPoint.tr.position;
		host.tr.position = new Vector3(exit.x, exit.y, host.tr.position.z);

		Steps("frames 10");
		Assert.True(host.finishedLevel);
		// A host finishing also sets finishedLevelImmediate and disappears, on top of what a
		// single player's finish sets.
		Assert.True(host.finishedLevelImmediate);
		Assert.True(host.disappeared);
		Assert.True(host.fakeDead);
		Assert.True(this.gc.mainGUI.openedStatsScreen);
		this.NoExceptions();
	}
}
