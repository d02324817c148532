/*
 * Plays whole stretches of a run and checks the state they leave behind. It covers a custom
 * character's starting company, an NPC leaving town, the last floor and its ending, floor unlocks,
 * co-op level-ups, the tutorial and two floor events. Each test starts a quick game or the home
 * base and jumps curLevel or positions where reaching them by play would take long. It then drives
 * menus and talk with Steps, Press and the two private helpers. TalkTo needs exactly one NPC of
 * the given name, and StepOnExit puts player 1 on the exit and waits ten frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// What happens at set points of a run: a floor's start (the company a character starts with), an
/// NPC sent out of town leaving by the exit, the co-op level-up at a floor's end, the ending after
/// the last floor, the tutorial.
/// </summary>
public class RunEventsTests : GameTest
{
	[Fact]
	public void CustomCharacterWithStartWithFollowersAndMech_StartsTheFloorWithAFollowerAndAMechToEnter()
	{
		this.StartHomeBase();
		ScrollingMenu menu = this.Open("Floors");
		// From the home base's Floors menu, Floor1 is chosen, and then the Custom row opens
		// character creation.
		Press(Row(menu.scrollerController, "Floor1"));
		Press(Row(menu.scrollerController, "Custom"));
		CharacterCreation cc = this.gc.mainGUI.characterCreationScript;
		TypeName(cc, "Ida");
		ToPage(cc, "Abilities");
		Press(Row(cc.scrollerControllerAbilities, "MechTransform"));
		ToPage(cc, "Traits");
		Press(Row(cc.scrollerControllerTraits, "StartWithFollowers"));
		// The character is saved and creation is left; its slot then appears in the Floors menu as
		// "Custom" plus the slot number.
		Steps("click SaveCharacterButton", "click SavePrompt/YesButton", "click CancelCharacterButton", "click CancelPrompt/YesButton", "frames 2");
		Press(Row(menu.scrollerController, "Custom" + cc.slotNumber));
		Steps("frames 10");
		this.RunUntilLoaded();

		Agent player = this.gc.playerAgent;
		Assert.Equal("Normal", this.gc.levelType);
		// StartWithFollowers gives exactly one agent employed by the player.
		Assert.Single(this.gc.agentList, a => a.employer == player);
		Agent mech = this.gc.agentList.Single(a => a.agentName == "MechEmpty");
		// The empty mech spawned for MechTransform is tied to player 1.
		Assert.Equal(1, mech.mechTiedToPlayer);

		// Beside the player, the full mech takes its pilot in at the press of the ability.
		PressAction("SpecialAbilityK");
		Steps("frames 120");
		Assert.Equal("MechFilled", player.agentName);
		this.NoErrors();
	}

	[Fact]
	public void KillTargetAskedToLeaveTown_WalksToTheExitAndLeavesTheFloor()
	{
		Agent player = this.StartQuickGame();
		Agent npc = this.SpawnNear("SlumDweller", 0.5f);
		// The NPC is made a kill target and set to Aligned, so the leave-town option is offered.
		npc.killForQuest = new Quest { questType = "Kill", questStatus = "Accepted" };
		npc.relationships.SetRel(player, "Aligned");
		// The exit a few steps off.
		this.gc.exitPoint.tr.position = npc.tr.position + new Vector3(0f, 1.92f, 0f);

		PressAction("InteractK");
		// 300 frames give the NPC five seconds to walk to the exit.
		Steps("click AskLeaveTown", "frames 300");

		Assert.True(npc.reachedExit);
		Assert.True(npc.fakeDead);
		// The NPC leaving does not finish the floor for the player.
		Assert.False(player.finishedLevel);
		this.NoErrors();
	}

	[Fact]
	public void LastFloor_HasAPodium_AndReachingItsExitPlaysTheEnding()
	{
		this.StartQuickGame();
		// With curLevel set to 15, the next exit leads to floor 16.
		this.gc.sessionDataBig.curLevel = 15;
		this.StepOnExit();
		Steps("action 0 UISubmit down", "frames 1", "action 0 UISubmit up", "frames 300");
		Assert.Equal(16, this.gc.sessionDataBig.curLevel);
		Assert.Equal(5, this.gc.levelTheme);
		Assert.Contains(this.gc.objectRealList, o => o.objectName == "Podium");
		// The mayor is at home; taking him down is what the ending tells of.
		Agent mayor = this.gc.agentList.Single(a => a.isMayor);
		Assert.Equal("MayorHouse", mayor.startingChunkRealDescription);
		// 1000 damage kills the mayor outright.
		mayor.statusEffects.ChangeHealth(-1000f);
		Steps("frames 5");
		Assert.Equal("Dead", this.gc.ending.mayorTurnover);
		Assert.True(this.gc.unlocks.IsUnlocked("KillMayor", "Extra"));

		this.StepOnExit();
		Steps("frames 90");
		// On this floor the exit starts the ending cinematic, and no stats screen opens.
		Assert.Equal(1, this.gc.ending.endingState);
		Assert.Same(this.gc.playerAgent, this.gc.ending.endingAgent);
		Assert.True(this.gc.cinematic);
		Assert.False(this.gc.mainGUI.openedStatsScreen);
		this.NoExceptions();
	}

	[Fact]
	public void QuickGameRun_ReachingTheSecondAreaOnFloor3_OpensItInTheElevatorsFloors()
	{
		this.StartQuickGame();
		this.gc.challenges.Add("QuickGame");
		// With curLevel set to 2 and QuickGame added, the exit leads to floor 3.
		this.gc.sessionDataBig.curLevel = 2;
		this.StepOnExit();
		PressAction("UISubmit");
		Steps("frames 300");
		Assert.Equal(3, this.gc.sessionDataBig.curLevel);
		Assert.Equal(1, this.gc.levelTheme);
		// Floor2 counts as unlocked, while for floor 3 only the entry at index 2 of floorUnlocks
		// is marked available.
		Assert.True(this.gc.unlocks.IsUnlocked("Floor2", "Floor"));
		Assert.False(this.gc.unlocks.IsUnlocked("Floor3", "Floor"));
		Assert.True(this.gc.sessionDataBig.floorUnlocks[2].nowAvailable);
		this.NoExceptions();
	}

	[Fact]
	public void CoopLevelUp_EachPlayerPicksInTheirOwnMenu_ThenTheRunMovesOn()
	{
		this.StartQuickGame("TwoPlayerStartButton");
		Agent player1 = this.gc.playerAgent;
		Agent player2 = this.gc.playerAgent2;
		// 20 kills of 50 points reach the first level.
		for (int i = 0; i < 20; i++)
		{
			player1.skillPoints.AddPoints("KillPoints");
			player2.skillPoints.AddPoints("KillPoints");
		}
		Steps("frames 20");
		// Player 2 is put on the exit first so that both players finish.
		player2.tr.position = this.gc.exitPoint.tr.position;
		this.StepOnExit();
		Steps("action 0 UISubmit down", "frames 1", "action 0 UISubmit up", "frames 2");

		ScrollingMenu menu1 = player1.mainGUI.scrollingMenuPersonalScript;
		ScrollingMenu menu2 = player2.mainGUI.scrollingMenuPersonalScript;
		Assert.Equal("Traits", menu1.menuType);
		Assert.Equal("Traits", menu2.menuType);
		Assert.Same(player2, menu2.agent);
		// Player 1 presses the first row of its own Traits menu.
		Press((ButtonHelper)menu1.scrollerController.myScroller.GetCellViewAtDataIndex(0));
		Steps("frames 70");
		Assert.False(menu1.gameObject.activeSelf);
		// Player 1's menu closes, but the floor stays 1 because the run waits for player 2.
		Assert.Equal(1, this.gc.sessionDataBig.curLevel);

		// Player 2 picks the second row with its gamepad: the stick down, then A.
		string second = ((ButtonHelper)menu2.scrollerController.myScroller.GetCellViewAtDataIndex(1)).scrollingButtonType;
		// Pushing the stick down moves the selection to the row at index 1, and submit picks it.
		Steps("axis 1 UIVertical -1", "frames 1", "axis 1 UIVertical 0", "frames 1", "action 1 UISubmit down", "frames 1", "action 1 UISubmit up", "frames 70");
		Assert.True(player2.statusEffects.hasTrait(second));
		this.RunUntilLoaded();
		Assert.Equal(2, this.gc.sessionDataBig.curLevel);
		// With both picks done the next floor loads, and player 2 has no levels left to spend.
		Assert.Equal(0, player2.skillPoints.levelsGained);
		this.NoExceptions();
	}

	[Fact]
	public void Tutorial_StartedFromTheHomeBase_ShowsEachStepAsItIsPlayed_EndedByTheSoldier_ThenTheDoctorsScene()
	{
		this.StartHomeBase();
		this.TalkTo("ResistanceLeader");
		Steps("click StartTutorial");
		this.RunUntilLoaded();
		Assert.Equal("Tutorial", this.gc.levelType);
		Agent shopkeeper = this.gc.agentList.Single(a => a.agentName == "Shopkeeper");
		// The shopkeeper stocks the hacking tool that the tutorial's first step asks the player to
		// buy.
		Assert.True(shopkeeper.specialInvDatabase.HasItem("HackingTool"));

		// The money lying by the way in buys the hacking tool; then the special ability the
		// tutorial gives is used.
		UnityEngine.UI.Text instruction = this.gc.tutorial.instructionText;
		Assert.Equal("Tut_PurchaseItem", instruction.text);
		this.gc.playerAgent.tr.position = this.gc.itemList.Single(i => i.itemName == "Money").tr.position;
		Steps("frames 3");
		PressAction("InteractK");
		this.TalkTo("Shopkeeper");
		Steps("click Buy", "frames 1", "click ShopSlot1", "frames 1");
		Assert.Equal("Tut_UseSpecialAbility", instruction.text);
		PressAction("InventoryK");
		PressAction("SpecialAbilityK");
		Assert.Equal("Tut_TranquilizeResistanceLeader", instruction.text);

		// The tranquilizer lying by the way in, shot at the leader, who shrugs it off.
		Agent player = this.gc.playerAgent;
		player.tr.position = this.gc.itemList.Single(i => i.itemName == "Tranquilizer").tr.position;
		Steps("frames 3");
		PressAction("InteractK");
		PressAction("InventoryK");
		// Inventory slots are named from 1, so the tranquilizer's list index is raised by one.
		Steps("click InvInterface/Slot" + (player.inventory.InvItemList.FindIndex(i => i.invItemName == "Tranquilizer") + 1), "frames 2");
		PressAction("InventoryK");
		Steps("frames 120");
		// The leader's world position is turned into screen pixels so the mouse can aim at it.
		Vector3 leader = Camera.main.WorldToScreenPoint(this.gc.agentList.Single(a => a.agentName == "ResistanceLeader").tr.position);
		Steps("mouse " + (int)leader.x + " " + (int)leader.y, "frames 1", "mousebutton 0 down", "frames 1", "mousebutton 0 up", "frames 60");
		Assert.Equal("Finished", this.gc.tutorial.tutorialPart);
		// The instruction text is empty once the tutorial part reaches Finished.
		Assert.Equal("", instruction.text);

		this.TalkTo("Soldier");
		Steps("click EndTutorial");
		this.RunUntilLoaded();
		Assert.Equal("HomeBase", this.gc.levelType);
		Assert.Equal("", instruction.text);
		this.TalkTo("Doctor");
		// Talking to the doctor back at the home base starts the after-tutorial scene.
		Assert.Equal("DoctorAfterTutorial", this.gc.cinematics.currentCinematic);
		Assert.True(this.gc.cinematic);
		this.NoErrors();
	}

	[Fact]
	public void FloorsArenaAndMayorOffice_SignUpToFightAndRunForOffice()
	{
		this.StartQuickGame();
		this.OpenAt("Athlete", "SignUpToFight");
		Agent athlete = this.gc.agentList.First(a => a.agentName == "Athlete");
		// Signing up with the athlete sets the event trigger in the athlete's starting chunk to
		// FightSignedUp, with player 1 as its agent.
		EventTriggerFloor fight = (EventTriggerFloor)this.gc.objectRealList.Single(o => o.objectName == "EventTriggerFloor" && o.startingChunk == athlete.startingChunk);
		Assert.Equal("FightSignedUp", fight.triggerState);
		Assert.Same(this.gc.playerAgent, fight.triggerAgent);

		this.OpenAt("Clerk", "RunForOffice");
		this.OpenAt("Clerk");
		Agent clerk = this.gc.agentList.First(a => a.agentName == "Clerk");
		// After the second talk with the clerk, the clerk's two triggers hold the election's state
		// and the results position.
		Assert.Equal("RunningElection", clerk.assignedEventTrigger2.triggerState);
		Assert.Equal("ClerkElectionResultsPosition", clerk.assignedEventTrigger.triggerType);
		this.NoErrors();
	}

	/// <summary>Player 1 stands beside the one NPC of that kind and presses Interact.</summary>
	private void TalkTo(string agentName)
	{
		// Single throws unless exactly one non-player agent has the name; player 1 is placed 0.5
		// units to its left.
		Agent npc = this.gc.agentList.Single(a => a.agentName == agentName && a.isPlayer == 0);
		this.gc.playerAgent.tr.position = npc.tr.position - new Vector3(0.5f, 0f, 0f);
		Steps("frames 3");
		PressAction("InteractK");
	}

	/// <summary>
	/// Moves player 1 onto the exit, keeping its z, then waits ten frames, the time the exit tests
	/// give a finish to set its flags and open the stats screen.
	/// </summary>
	private void StepOnExit()
	{
		Vector3 exit = this.gc.exitPoint.tr.position;
		this.gc.playerAgent.tr.position = new Vector3(exit.x, exit.y, this.gc.playerAgent.tr.position.z);
		Steps("frames 10");
	}
}
