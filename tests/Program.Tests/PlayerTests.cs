using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

/// <summary>
/// A player's own jobs in a started game: the special-ability button, the credit for a kill, the
/// clock of a dead body, a co-op player's ghost, the quest sheet and the quest labels, and
/// leaving the floor by its exit.
/// </summary>
public class PlayerTests : GameTest, IDisposable
{
	private readonly ITestOutputHelper output;
	private readonly List<string> errors = new List<string>();

	public PlayerTests(ITestOutputHelper output)
	{
		this.output = output;
		Application.logMessageReceived += this.OnLog;
	}

	public new void Dispose()
	{
		Application.logMessageReceived -= this.OnLog;
		base.Dispose();
	}

	private void OnLog(string condition, string stackTrace, LogType type)
	{
		if (type == LogType.Exception)
		{
			this.errors.Add(condition + "\n" + stackTrace);
		}
	}

	private void NoExceptions()
	{
		foreach (string e in this.errors)
		{
			this.output.WriteLine(e);
		}
		Assert.Empty(this.errors);
	}

	/// <summary>
	/// New Game, Quick Start, one player (or two on one screen): the first floor.
	/// </summary>
	private Agent StartGame(string startButton = "StartButton")
	{
		UnityEngine.Random.InitState(1);
		this.gc.seedNum = 4242;
		Steps("click StartNewGame", "frames 1", "click QuickStartButton", "frames 1", "click " + startButton, "frames 120");
		Assert.True(this.gc.loadCompleteReally);
		return this.gc.playerAgent;
	}

	private Agent SpawnNear(Agent player, string agentType, float dx)
	{
		Agent npc = this.gc.spawnerMain.SpawnAgent(player.tr.position + new Vector3(dx, 0f, 0f), null, agentType);
		Steps("frames 3");
		return npc;
	}

	[Fact]
	public void SpecialAbilityButton_ChargeLaunchesWhenHeldAndDropsWhenLetGoEarly()
	{
		Agent player = this.StartGame();
		player.statusEffects.GiveSpecialAbility("Charge");
		Steps("frames 2");

		// Let go after a quarter second: the charge is dropped.
		Steps("action 0 SpecialAbilityK down", "frames 1");
		Assert.True(player.objectMult.chargingSpecialCharge);
		Steps("frames 15", "action 0 SpecialAbilityK up", "frames 2");
		Assert.False(player.objectMult.chargingSpecialCharge);
		Assert.False(player.chargingForward);

		// Held past the 0.7 s: the player charges forward.
		Steps("action 0 SpecialAbilityK down", "frames 40");
		Assert.False(player.chargingForward);
		Steps("frames 6");
		Assert.True(player.chargingForward);
		Assert.False(player.objectMult.chargingSpecialCharge);
		this.NoExceptions();
	}

	[Fact]
	public void Kill_PlayerWhoLandsTheLastPunchCountsItAndGainsExperience()
	{
		Agent player = this.StartGame();
		Agent thief = this.SpawnNear(player, "Thief", 0.5f);
		thief.health = 1f;
		int points = this.gc.sessionData.skillPoints[1];

		Steps("action 0 AttackK down", "frames 1", "action 0 AttackK up", "frames 40");

		Assert.True(thief.dead);
		Assert.Equal(1, this.gc.stats.killed[1]);
		Assert.Equal(0, this.gc.stats.innocentsKilled[1]);
		Assert.Equal(points + 50, this.gc.sessionData.skillPoints[1]);
		this.NoExceptions();
	}

	[Fact]
	public void DeadBody_CountsItsTimeDeadAndIsDoneAfterFiveSeconds()
	{
		Agent player = this.StartGame();
		Agent npc = this.SpawnNear(player, "SlumDweller", 2.56f);

		npc.statusEffects.ChangeHealth(-500f);
		Steps("frames 120");
		Assert.InRange(npc.deadTime, 1.9f, 2.1f);
		Assert.False(npc.deadFiveSeconds);

		Steps("frames 190");
		Assert.True(npc.deadFiveSeconds);
		this.NoExceptions();
	}

	[Fact]
	public void CoopDeath_PlayerReturnsAsAGhostTwoSecondsLater()
	{
		this.StartGame("TwoPlayerStartButton");
		Assert.True(this.gc.coopMode);
		Agent player2 = this.gc.playerAgent2;

		player2.statusEffects.ChangeHealth(-500f);
		Steps("frames 60");
		Assert.True(player2.dead);
		Assert.False(player2.ghost);

		Steps("frames 90");
		Assert.True(player2.ghost);
		Assert.False(player2.dead);
		Assert.True(player2.statusEffects.hasStatusEffect("Ghost"));
		Assert.Same(player2, this.gc.ghostPlayer);
		this.NoExceptions();
	}

	[Fact]
	public void QuestsButton_OpensTheQuestSheetWithTheBigQuestAndClosesIt()
	{
		Agent player = this.StartGame();
		player.bigQuest = "Gangbanger";
		QuestSheet sheet = this.gc.mainGUI.questSheetScript;

		Steps("action 0 QuestsK down", "frames 1", "action 0 QuestsK up", "frames 2");

		Assert.True(this.gc.mainGUI.openedQuestSheet);
		Assert.True(sheet.gameObject.activeSelf);
		Assert.Same(player, sheet.openedByPlayer);
		Assert.Equal(this.gc.nameDB.GetName("Gangbanger_BQ", "Unlock"), sheet.questSlotBig.questTitle.text);
		Assert.Equal(1f, sheet.questSlotBig.canvasGroup.alpha);

		Steps("action 0 QuestsK down", "frames 1", "action 0 QuestsK up", "frames 1");
		Assert.False(this.gc.mainGUI.openedQuestSheet);
		Assert.False(sheet.gameObject.activeSelf);
		this.NoExceptions();
	}

	[Fact]
	public void QuestMarker_KillTargetGetsItsLabel()
	{
		Agent player = this.StartGame();
		Agent target = this.SpawnNear(player, "Thief", 2.56f);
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
		Assert.Equal(target.tr.position.y + 1.2f, label.transform.position.y, 2);
		this.NoExceptions();
	}

	[Fact]
	public void Exit_PlayerSteppingOnItFinishesTheFloorAndTheStatsScreenMovesTheRunOn()
	{
		Agent player = this.StartGame();
		Vector3 exit = this.gc.exitPoint.tr.position;
		player.tr.position = new Vector3(exit.x, exit.y, player.tr.position.z);

		Steps("frames 10");
		Assert.True(player.finishedLevel);
		Assert.True(player.fakeDead);
		Assert.True(player.stopTime);
		Assert.True(this.gc.finishedLevel);
		Assert.True(this.gc.mainGUI.openedStatsScreen);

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
		Steps("click StartNewGame", "frames 1", "click MultiplayerMenuButton", "frames 1", "click MultiplayerLANButton", "frames 1",
			"click StartLANHostButton", "frames 60");
		Agent host = this.gc.playerAgent;
		Assert.True(this.gc.multiplayerMode);
		// (Hosting logs its own errors for the empty player slots; only the exit's count here.)
		this.errors.Clear();
		Vector3 exit = this.gc.exitPoint.tr.position;
		host.tr.position = new Vector3(exit.x, exit.y, host.tr.position.z);

		Steps("frames 10");
		Assert.True(host.finishedLevel);
		Assert.True(host.finishedLevelImmediate);
		Assert.True(host.disappeared);
		Assert.True(host.fakeDead);
		Assert.True(this.gc.mainGUI.openedStatsScreen);
		this.NoExceptions();
	}
}
