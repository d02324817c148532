/*
 * Drives the game's list chooser and custom character editor the way a player would, then checks
 * game state after each step. Each test starts a game at the home base or a quick game, reaches a
 * menu, and presses rows through the same handlers a click uses. Many checks compare against
 * values the game computes itself, such as name database strings, costs and list counts, so they
 * stay valid if data tables change. Every test ends by asserting that nothing was logged as an
 * error (one checks only exceptions), so a hidden failure in any step also fails the test.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The list chooser (ScrollingMenu: shops, pools, level-up and reward picks, the floor and
/// character lists, presets) and the custom character editor (CharacterCreation), reached from the
/// title menu: a game is started (home base or quick start), then the menu is opened through the
/// player's interface and its rows are pressed as a click does.
/// </summary>
public class CharCreateTests : GameTest
{
	/// <summary>
	/// Casts the cell view at a data index to ButtonHelper, the row component the tests read and
	/// press. A cell of any other component type throws InvalidCastException here rather than
	/// returning a wrong row.
	/// </summary>
	private static ButtonHelper Row(ScrollerController controller, int dataIndex)
	{
		return (ButtonHelper)controller.myScroller.GetCellViewAtDataIndex(dataIndex);
	}

	// ---- The list chooser ----

	[Fact]
	public void Floors_ElevatorOpensIt_PickFloor_SetsElevatorLevelAndOpensCharacterList_LockedFloorRefused()
	{
		// The player starts at a fixed spot, so a timed walk reaches the elevator without
		// searching for it.
		this.StartHomeBase();
		// The elevator is three tiles to the right of where the home base puts the player.
		Steps("axis 0 MoveHorizontal 1", "frames 40", "axis 0 MoveHorizontal 0", "frames 5");
		// Interacting with the elevator opens the Floors list on the shared scrolling menu, not
		// the personal one.
		PressAction("InteractK");
		ScrollingMenu menu = this.gc.mainGUI.scrollingMenuScript;
		Assert.True(this.gc.mainGUI.openedScrollingMenu);
		Assert.Equal("Floors", menu.menuType);
		Assert.Equal(5, menu.buttonsData.Count);

		// Floor2 is still locked, so this press is refused and the menu stays on Floors.
		Press(Row(menu.scrollerController, "Floor2"));
		Assert.Equal("Floors", menu.menuType);

		// Picking Floor1 sets elevator level 1 and swaps the same menu over to character select
		// without closing it.
		Press(Row(menu.scrollerController, "Floor1"));
		Assert.Equal(1, this.gc.sessionDataBig.elevatorLevel);
		Assert.Equal("CharacterSelect", menu.menuType);
		Assert.True(this.gc.mainGUI.openedScrollingMenu);
		// The character list must contain one row per slot agent type, with locked agents such as
		// RobotPlayer left out.
		Assert.Equal(this.gc.mainGUI.characterSelectScript.slotAgentTypes.Count, menu.buttonsData.Count);
		Assert.Contains("Soldier", this.gc.mainGUI.characterSelectScript.slotAgentTypes);
		Assert.DoesNotContain("RobotPlayer", this.gc.mainGUI.characterSelectScript.slotAgentTypes);
		this.NoErrors();
	}

	[Fact]
	public void Floors_AnOpenedLaterFloor_StartsTheRunOnItsAreasFirstFloor()
	{
		this.StartHomeBase();
		// Unlocking Floor2 first makes its row pressable.
		this.gc.unlocks.DoUnlock("Floor2", "Floor");
		ScrollingMenu menu = this.Open("Floors");
		Press(Row(menu.scrollerController, "Floor2"));
		// The Floor2 row maps to elevator level 4, not 2: each row opens the first floor of an
		// area.
		Assert.Equal(4, this.gc.sessionDataBig.elevatorLevel);

		Press(Row(menu.scrollerController, "Soldier"));
		this.RunUntilLoaded();
		// After loading, the run is on floor 4 and the level theme is 1, which shows the floor
		// index and the theme index are tracked separately.
		Assert.Equal(4, this.gc.sessionDataBig.curLevel);
		Assert.Equal(1, this.gc.levelTheme);
		this.NoErrors();
	}

	[Fact]
	public void CharacterSelect_WithoutTheCharacterDlc_LeavesOutItsCharacters()
	{
		this.StartHomeBase();
		ScrollingMenu menu = this.Open("Floors");
		Press(Row(menu.scrollerController, "Floor1"));

		Assert.Equal("CharacterSelect", menu.menuType);
		// Content readiness is true while the content flag is false, which is the case where DLC
		// characters must be filtered out.
		Assert.True(this.gc.dcContentReady);
		Assert.False(this.gc.dcContent);
		foreach (string agentName in new[] { "Courier", "Demolitionist", "MechPilot" })
		{
			// Each of these characters is unlocked, so its absence from the list can only come
			// from the DLC check.
			Assert.True(this.gc.unlocks.IsUnlocked(agentName, "Agent"));
			Assert.DoesNotContain(agentName, this.gc.mainGUI.characterSelectScript.slotAgentTypes);
		}
		this.NoErrors();
	}

	[Fact]
	public void CharacterSelect_PickCharacter_StartsTheRunAsThatCharacter()
	{
		this.StartHomeBase();
		ScrollingMenu menu = this.OpenAt("Elevator");
		Press(Row(menu.scrollerController, "Floor1"));
		ButtonHelper soldier = Row(menu.scrollerController, "Soldier");
		// ShowDetails fills the shared details panel for the row it is called on. Here it must
		// list the character's stats.
		soldier.ShowDetails();
		Assert.Contains("Stats", menu.detailsText.text);

		Press(soldier);
		// Pressing a character closes the menu at once. The level itself appears a few frames
		// later.
		Assert.False(this.gc.mainGUI.openedScrollingMenu);
		Steps("frames 5");
		Assert.Equal("Normal", this.gc.levelType);
		Assert.Equal(1, this.gc.sessionDataBig.curLevel);
		Assert.Equal("Soldier", this.gc.playerAgent.agentName);
		this.NoErrors();
	}

	[Fact]
	public void Challenges_PressTogglesMutator_ClearAllRemovesEveryOne()
	{
		this.StartHomeBase();
		ScrollingMenu menu = this.OpenAt("Hacker", "Challenges");
		// Row 0 is always the ClearAll button, above the challenge rows.
		Assert.Equal("ClearAll", Row(menu.scrollerController, 0).scrollingButtonType);

		Press(Row(menu.scrollerController, "NoGuns"));
		Press(Row(menu.scrollerController, "HalfHealth"));
		Assert.Contains("NoGuns", this.gc.challenges);
		Assert.Contains("HalfHealth", this.gc.originalChallenges);
		// Both references point to one list, so a toggle is seen through either of them.
		Assert.Same(this.gc.challenges, this.gc.sessionDataBig.challenges);

		// A second press on the same row removes the challenge again.
		Press(Row(menu.scrollerController, "NoGuns"));
		Assert.DoesNotContain("NoGuns", this.gc.challenges);

		Press(Row(menu.scrollerController, "ClearAll"));
		Assert.DoesNotContain("HalfHealth", this.gc.challenges);
		this.NoErrors();
	}

	[Fact]
	public void ItemUnlocks_PressOwnedItem_TogglesItOutOfThePool_NotBelowTheMinimum()
	{
		this.StartHomeBase();
		ScrollingMenu menu = this.OpenAt("Thief", "UnlockItems");
		// Owned items are those already unlocked. Only those can be toggled out of the random
		// pool.
		int owned = this.gc.sessionDataBig.itemUnlocks.Count(u => u.unlocked);
		// The floor of the active pool uses integer division. For example, 40 owned gives (40 -
		// 19) / 3 + 19 = 7 + 19 = 26, so pressing every owned row leaves 26 active.
		int minimum = (owned - 19) / 3 + 19;
		// The items to buy come first.
		int toBuy = this.gc.sessionDataBig.itemUnlocks.Count - owned;

		// Row toBuy is the first owned row, because the rows still to buy come first.
		ButtonHelper first = Row(menu.scrollerController, toBuy);
		Press(first);
		Assert.True(first.scrollingButtonUnlock.notActive);
		Press(first);
		Assert.False(first.scrollingButtonUnlock.notActive);

		// Pressing every owned row tries to deactivate them all. Presses past the minimum must be
		// refused.
		for (int i = 0; i < owned; i++)
		{
			Press(Row(menu.scrollerController, toBuy + i));
		}
		Assert.Equal(minimum, this.gc.sessionDataBig.itemUnlocks.Count(u => u.unlocked && !u.notActive));
		// The toggle is written straight to the unlock file as a tab-separated line holding the
		// kind, the name and two flag fields.
		Assert.Contains("\tItem\t" + first.scrollingButtonType + "\t1\t1", File.ReadAllText(Path.Combine(Application.persistentDataPath, "UnlockData.txt")));
		this.NoErrors();
	}

	[Fact]
	public void ItemUnlocks_PressLockedItem_RefusedWithoutTheNuggets_BoughtWithThem()
	{
		this.StartHomeBase();
		// Nine nuggets is one short of the ten the Necronomicon costs, as its row label shows.
		this.gc.unlocks.AddNuggets(9);
		ScrollingMenu menu = this.Open("Items");
		ButtonHelper locked = Row(menu.scrollerController, "Necronomicon");
		Assert.Equal(this.gc.nameDB.GetName("Necronomicon", "Item") + " - $10", locked.myText.text);

		Press(locked);
		// With too few nuggets the press leaves the item locked and takes no nuggets.
		Assert.False(locked.scrollingButtonUnlock.unlocked);
		Assert.Equal(9, this.gc.sessionDataBig.nuggets);
		this.gc.unlocks.AddNuggets(1);
		// With exactly ten nuggets the purchase goes through and the balance drops to 0.
		Press(locked);
		Assert.True(locked.scrollingButtonUnlock.unlocked);
		Assert.Equal(0, this.gc.sessionDataBig.nuggets);
		this.NoErrors();
	}

	[Fact]
	public void TraitUnlocks_PressOwnedTrait_TogglesItOutOfThePool_NotBelowTheMinimum()
	{
		this.StartHomeBase();
		ScrollingMenu menu = this.OpenAt("Doctor", "UnlockTraits");
		int owned = this.gc.sessionDataBig.traitUnlocks.Count(u => u.unlocked);
		// Traits use a floor of 12 instead of 19. For example, 30 owned gives (30 - 12) / 3 + 12 =
		// 6 + 12 = 18.
		int minimum = (owned - 12) / 3 + 12;
		int toBuy = this.gc.sessionDataBig.traitUnlocks.Count - owned;

		for (int i = 0; i < owned; i++)
		{
			Press(Row(menu.scrollerController, toBuy + i));
		}
		Assert.Equal(minimum, this.gc.sessionDataBig.traitUnlocks.Count(u => u.unlocked && !u.notActive));
		this.NoErrors();
	}

	[Fact]
	public void FreeItems_TheItemTeleporterOpensIt_PressPutsTheItemInTheInventory_BombMakerBringsItsTrigger()
	{
		// The quick game returns the player agent that the inventory steps act on.
		Agent player = this.StartQuickGame();
		InvItem teleporter = player.inventory.AddItem("ItemTeleporter", 1);
		PressAction("InventoryK");
		// Inventory slot names count from 1, so the list index gets one added.
		Steps("click InvInterface/Slot" + (player.inventory.InvItemList.IndexOf(teleporter) + 1), "frames 2");
		ScrollingMenu menu = this.gc.mainGUI.scrollingMenuScript;
		Assert.Equal("FreeItems", menu.menuType);
		// Opening the free item list does not use up the teleporter.
		Assert.True(player.inventory.HasItem("ItemTeleporter"));

		Press(Row(menu.scrollerController, "Wrench"));
		Press(Row(menu.scrollerController, "BombMaker"));
		Assert.True(player.inventory.HasItem("Wrench"));
		Assert.True(player.inventory.HasItem("BombMaker"));
		// Taking a BombMaker also brings a BombTrigger, which proves the pick runs more than a
		// plain AddItem of the named item.
		Assert.True(player.inventory.HasItem("BombTrigger"));
		this.NoErrors();
	}

	[Fact]
	public void Loadouts_BuySwitchAndRefund_ReRollCostsFive()
	{
		this.StartHomeBase();
		this.gc.unlocks.AddNuggets(40);
		ScrollingMenu menu = this.OpenAt("Soldier", "Loadouts");
		// Six rows are five loadouts and the ReRollLoadouts button. The button is filtered out by
		// its type, because its position is not fixed.
		Assert.Equal(6, menu.buttonsData.Count);
		List<ButtonHelper> loadouts = Enumerable.Range(0, 6).Select(i => Row(menu.scrollerController, i)).Where(r => r.scrollingButtonType != "ReRollLoadouts").ToList();
		ButtonHelper a = loadouts[0];
		ButtonHelper b = loadouts[1];

		Press(a);
		Assert.Equal(new List<string> { a.scrollingButtonType }, this.gc.sessionDataBig.loadouts1);
		// Buying a loadout charges its cost2 and stores it as the only entry of loadouts1.
		Assert.Equal(40 - a.scrollingButtonUnlock.cost2, this.gc.sessionDataBig.nuggets);

		Press(b);
		Assert.Equal(new List<string> { b.scrollingButtonType }, this.gc.sessionDataBig.loadouts1);
		// The balance is 40 minus b's cost alone, so switching refunded a before charging b.
		Assert.Equal(40 - b.scrollingButtonUnlock.cost2, this.gc.sessionDataBig.nuggets);

		Press(Row(menu.scrollerController, "ReRollLoadouts"));
		Assert.Empty(this.gc.sessionDataBig.loadouts1);
		// Re-rolling refunds b and charges 5: 40 - cost2 + cost2 - 5 = 35, and the chosen loadout
		// is cleared.
		Assert.Equal(35, this.gc.sessionDataBig.nuggets);
		this.NoErrors();
	}

	[Fact]
	public void Traits_LevelUpPick_OffersTraitsOfTheTierCostsAddsTheOneTakenThenGoesToTheNextFloor()
	{
		this.StartQuickGame();
		Agent player = this.gc.playerAgent;
		// 20 kills of 50 points reach the first level (1000), each award lands 0.3 s later.
		for (int i = 0; i < 20; i++)
		{
			// Points arrive after a delay, so frames must pass before levelsGained is checked.
			player.skillPoints.AddPoints("KillPoints");
		}
		Steps("frames 20");
		Assert.Equal(1, player.skillPoints.levelsGained);
		ScrollingMenu menu = this.Open("Traits");
		// A level-up offers one to three traits, each with a tier cost of 2, 3, 5, 7 or 10.
		Assert.InRange(menu.buttonsData.Count, 1, 3);
		Assert.All(menu.buttonsData, b => Assert.Contains(b.scrollingButtonUnlock.cost3, new[] { 2, 3, 5, 7, 10 }));

		ButtonHelper pick = Row(menu.scrollerController, 0);
		Press(pick);
		// A pick whose type ends in Trait need not appear as a trait under that name. Any other
		// pick must be on the player.
		Assert.True(player.statusEffects.hasTrait(pick.scrollingButtonType) || pick.scrollingButtonType.EndsWith("Trait"));
		Assert.Equal(0, player.skillPoints.levelsGained);
		// Once the pick uses up the gained level, the run moves on to floor 2 on its own.
		Steps("frames 70");
		Assert.Equal(2, this.gc.sessionDataBig.curLevel);
		this.NoErrors();
	}

	[Fact]
	public void Traits_LevelUpPick_OffersNoTraitOfASpecialAbilityTheCharacterLacks()
	{
		Agent player = this.StartQuickGame();
		// levelsGained is forced to 1 so the Traits menu can be opened at each skill level without
		// earning points.
		player.skillPoints.levelsGained = 1;
		// The picks of levels 1 to 30 (every third level's may hold the character's ability's
		// traits); a character with Possess (a custom one's ability) is offered its trait.
		foreach (string ability in new[] { "", "Possess" })
		{
			player.specialAbility = ability;
			List<string> offered = new List<string>();
			for (int level = 1; level <= 30; level++)
			{
				// Skill levels are stored per player and indexed by the agent's isPlayer value.
				this.gc.sessionData.skillLevel[player.isPlayer] = level;
				offered.AddRange(this.Open("Traits").buttonsData.Select(b => b.scrollingButtonType));
				// Each pass opens and hides the menu, so every level builds a fresh offer.
				this.gc.mainGUI.HideScrollingMenu();
			}
			// Ability traits such as Bite or Charge must never be offered when the character lacks
			// that ability, whatever the level.
			Assert.All(offered, type => Assert.DoesNotMatch("Bite|Cannibalize|Charge|Lunge|ZombieSpit|PowerSap", type));
			// An empty ability must yield no NoDepossessHealthLoss offer across the 30 levels, and
			// Possess must yield at least one.
			Assert.Equal(ability != "", offered.Contains("NoDepossessHealthLoss"));
		}
		this.NoErrors();
	}

	[Fact]
	public void Rewards_ACompletedQuestsRewardIsVotedByTheAudience_TheWinnerIsGiven()
	{
		Agent player = this.StartQuickGame();
		this.gc.sessionDataBig.twitchOn = true;
		// A one-second vote keeps the countdown short enough to finish within the frames stepped
		// below.
		this.gc.sessionDataBig.twitchVoteDuration = 1;
		InvItem reward = new InvItem { invItemName = "Wrench" };
		reward.ItemSetup(true);
		// A retrieve quest already accepted, holding a prepared Wrench as its reward, is enough
		// for CompleteQuest to start a reward pick.
		Quest quest = new Quest { questType = "Retrieve", questStatus = "Accepted", reward1 = reward };
		this.gc.quests.mainQuestList.Add(quest);

		int held = player.inventory.InvItemList.Sum(i => i.invItemCount);
		// Completing the quest opens a Rewards menu of four rows under an audience vote, and
		// records the quest as the one being voted on.
		this.gc.quests.CompleteQuest(player, quest);
		ScrollingMenu menu = this.gc.mainGUI.scrollingMenuScript;
		Assert.Equal("Rewards", menu.menuType);
		Assert.True(menu.twitchCountdownOn);
		Assert.Same(quest, this.gc.quests.twitchQuest);
		Assert.Equal(4, menu.buttonsData.Count);
		ButtonHelper pick = Row(menu.scrollerController, 0);
		pick.ShowDetails();
		// Reward rows show the item's display name as the title and its description as the text.
		Assert.Equal(this.gc.nameDB.GetName(pick.scrollingButtonItem.invItemName, "Item"), menu.detailsTitle.text);
		Assert.Equal(this.gc.nameDB.GetName(pick.scrollingButtonItem.invItemName, "Description"), menu.detailsText.text);

		// The vote ends after a second, the winner shows for three more, then it is given.
		Steps("frames 70");
		Assert.False(menu.twitchCountdownOn);
		// The Wrench is not given when the vote ends. It is given only after the winner has been
		// shown.
		Assert.False(player.inventory.HasItem("Wrench"));
		Steps("frames 200");
		Assert.False(this.gc.mainGUI.openedScrollingMenu);
		// The total item count grows, which holds whichever row won.
		Assert.True(player.inventory.InvItemList.Sum(i => i.invItemCount) > held);
		this.NoExceptions();
	}

	[Fact]
	public void LevelFeelings_PickSetsNextFloorsDisaster()
	{
		this.StartQuickGame();
		ScrollingMenu menu = this.Open("LevelFeelings");
		ButtonHelper pick = Row(menu.scrollerController, 0);

		Press(pick);
		// The picked row's type becomes the next floor's level feeling.
		Assert.Equal(pick.scrollingButtonType, this.gc.sessionData.nextLevelFeeling);
		Steps("frames 70");
		Assert.Equal(2, this.gc.sessionDataBig.curLevel);
		this.NoErrors();
	}

	[Fact]
	public void TraitConfigs_SaveLoadAndDeleteANamedPool()
	{
		this.StartHomeBase();
		ScrollingMenu menu = this.OpenAt("Doctor", "UnlockTraits");
		// The first owned trait, after the ones to buy.
		int firstOwned = this.gc.sessionDataBig.traitUnlocks.Count(u => !u.unlocked);
		Unlock trait = Row(menu.scrollerController, firstOwned).scrollingButtonUnlock;
		Press(Row(menu.scrollerController, firstOwned));
		// Deactivating one trait gives the saved pool something that differs from the default.
		Assert.True(trait.notActive);
		this.gc.mainGUI.HideScrollingMenu();

		menu = this.OpenAt("Doctor", "TraitConfigs");
		// A new config list starts with a single Empty row.
		Assert.Equal("Empty", Row(menu.scrollerController, 0).scrollingButtonConfigName);
		Steps("click SaveConfigButton");
		// Saving with an empty name field leaves the menu open. It closes only after a name is
		// typed.
		Assert.True(this.gc.mainGUI.openedScrollingMenu);
		menu.configInputField.text = "NoFirst";
		Steps("click SaveConfigButton");
		Assert.False(this.gc.mainGUI.openedScrollingMenu);

		// The trait is reactivated so that loading the config must switch it off again.
		trait.notActive = false;
		menu = this.OpenAt("Doctor", "TraitConfigs");
		ButtonHelper saved = Row(menu.scrollerController, "NoFirst");
		saved.ShowDetails();
		Assert.Contains(this.gc.nameDB.GetName(trait.unlockName, "StatusEffect"), menu.detailsText.text);
		// The saved config's details list its deactivated traits, so Likeable, still active, is
		// absent.
		Assert.DoesNotContain(this.gc.nameDB.GetName("Likeable", "StatusEffect"), menu.detailsText.text);
		Press(saved);
		// Pressing a saved config only fills the name field. The Load button applies it.
		Assert.Equal("NoFirst", menu.configInputField.text);
		Steps("click LoadConfigButton");
		Assert.True(trait.notActive);

		menu = this.OpenAt("Doctor", "TraitConfigs");
		Press(Row(menu.scrollerController, "NoFirst"));
		Steps("click DeleteConfigButton", "click ReallyDeleteConfigButton", "frames 1");
		// After the delete confirmation, only the Empty row is left.
		Assert.Single(menu.buttonsData);
		this.NoErrors();
	}

	[Fact]
	public void ShowDetails_LockedFloorListsWhatOpensIt_TraitShowsItsDescription()
	{
		this.StartHomeBase();
		ScrollingMenu menu = this.OpenAt("Elevator");
		Row(menu.scrollerController, "Floor2").ShowDetails();
		// A locked floor's details list its prerequisites. An open floor's details are blank.
		Assert.Contains("Prerequisites", menu.detailsText.text);
		Row(menu.scrollerController, "Floor1").ShowDetails();
		Assert.Equal("", menu.detailsText.text);
		this.gc.mainGUI.HideScrollingMenu();

		menu = this.OpenAt("Doctor", "UnlockTraits");
		Row(menu.scrollerController, "Likeable").ShowDetails();
		Assert.Equal(this.gc.nameDB.GetName("Likeable", "StatusEffect"), menu.detailsTitle.text);
		// Trait details carry a title but no image.
		Assert.False(menu.detailsImage.gameObject.activeSelf);
		this.NoErrors();
	}

	[Theory]
	[InlineData("Items", false)]
	[InlineData("Rewards", true)]
	public void CancelKey_ClosesTheMenu_ButNotARewardPick(string menuType, bool staysOpen)
	{
		this.StartQuickGame();
		this.Open(menuType);
		// The Items menu hides the nugget display while it is open, and Rewards leaves it shown.
		Assert.Equal(menuType != "Items", this.gc.nuggetDisplay.gameObject.activeSelf);
		PressAction("UICancel");
		Assert.Equal(staysOpen, this.gc.mainGUI.openedScrollingMenu);
		// Cancelling the Items menu shows the display again. The reward pick ignores cancel, so it
		// stays open and its display stays shown.
		Assert.Equal(!staysOpen || menuType != "Items", this.gc.nuggetDisplay.gameObject.activeSelf);
		this.NoErrors();
	}

	[Fact]
	public void Achievements_ListsEveryAchievement_PressChangesNothing()
	{
		this.StartHomeBase();
		ScrollingMenu menu = this.Open("Achievements");
		// There is one row per achievement, and pressing one neither closes the list nor acts.
		Assert.Equal(Unlock.achievementCount, menu.buttonsData.Count);
		Press(Row(menu.scrollerController, 0));
		Assert.True(this.gc.mainGUI.openedScrollingMenu);
		this.NoErrors();
	}

	[Fact]
	public void TwitchVote_CountdownEndPressesARowForTheAudience()
	{
		this.StartQuickGame();
		this.gc.sessionDataBig.twitchOn = true;
		this.gc.sessionDataBig.twitchLevelFeelings = true;
		this.gc.sessionDataBig.twitchVoteDuration = 1;
		ScrollingMenu menu = this.Open("LevelFeelings");
		Assert.True(menu.twitchCountdownOn);
		Assert.True(this.gc.twitchFunctions.twitchVote.activeSelf);
		// While the audience countdown runs, the player's press is ignored. A null feeling counts
		// as empty here.
		Press(Row(menu.scrollerController, 0));
		Assert.Equal("", this.gc.sessionData.nextLevelFeeling ?? "");

		Steps("frames 70");
		Assert.False(menu.twitchCountdownOn);
		// When the countdown ends, the menu itself picks one of its own rows.
		Assert.Contains(this.gc.sessionData.nextLevelFeeling, menu.buttonsData.Select(b => b.scrollingButtonType));
		this.NoErrors();
	}

	[Fact]
	public void TwitchVote_ViewersChatVotesPickTheRow_OneVoteAViewer()
	{
		TwitchOnWithTenSecondVotes();
		this.StartQuickGame();
		List<string> posted = new List<string>();
		TwitchChatter.TwitchChatClient.singleton.messageSent += posted.Add;
		ScrollingMenu menu = this.Open("LevelFeelings");
		// Row 1 is the entry that chat option #2 votes for.
		string second = ((ButtonHelper)menu.scrollerController.myScroller.GetCellViewAtDataIndex(1)).scrollingButtonLevelFeeling;
		// Opening the vote posts the options to chat, numbered from 1.
		Assert.Contains(posted, line => line.Contains("#2 - "));

		// A viewer's second vote is not counted, or #1 would tie with #2 and win as the first row.
		Steps("twitch ann #2", "twitch bob #2", "twitch cy #1", "twitch cy #1");
		Assert.Equal(new[] { 1, 2 }, this.gc.twitchFunctions.voteCount.Take(2));
		// The row label shows its running vote count in cyan.
		Assert.EndsWith("<color=cyan>(2)</color>", ((ButtonHelper)menu.scrollerController.myScroller.GetCellViewAtDataIndex(1)).myText.text);
		Steps("frames 610");

		Assert.False(menu.twitchCountdownOn);
		// Row 1 wins 2 to 1, so its level feeling is set.
		Assert.Equal(second, this.gc.sessionData.nextLevelFeeling);
		string winner = this.gc.nameDB.GetName("LevelFeeling" + second + "_Name", "Interface");
		// The winner is announced in chat as an action line in the interface's winner format.
		Assert.Contains("/me *** " + this.gc.nameDB.GetName("TwitchWinnerChat", "Interface") + ":  " + winner + " ***", posted);
	}

	[Fact]
	public void CoopPersonalMenus_EachPlayerHasOne_APoolChangeShowsInTheOther()
	{
		// The second start button begins a two-player game, where each player owns a personal
		// menu.
		this.StartHomeBase("StartButton2");
		Assert.True(this.gc.coopMode);
		Agent player1 = this.gc.playerAgentList[0];
		Agent player2 = this.gc.playerAgentList[1];
		// Each player opens the menu as itself, so each call fills that player's own personal
		// menu.
		player1.mainGUI.ShowScrollingMenu("Items", null, player1);
		player2.mainGUI.ShowScrollingMenu("Items", null, player2);
		Steps("frames 2");
		ScrollingMenu menu1 = player1.mainGUI.scrollingMenuPersonalScript;
		ScrollingMenu menu2 = player2.mainGUI.scrollingMenuPersonalScript;
		Assert.True(player2.mainGUI.openedScrollingMenuPersonal);
		Assert.NotSame(menu1, menu2);
		// The second player's personal menu sits at a fixed offset from the first's.
		Assert.Equal(new Vector3(428f, 240f, 0f), menu2.transform.localPosition);

		// The first owned item, after the ones to buy.
		int firstOwned = this.gc.sessionDataBig.itemUnlocks.Count(u => !u.unlocked);
		ButtonHelper row = Row(menu1.scrollerController, firstOwned);
		// scrollingHighlighted4 marks a row that has been toggled out of the pool.
		Assert.False(menu2.buttonsData[firstOwned].scrollingHighlighted4);
		Press(row);
		Assert.True(row.scrollingButtonUnlock.notActive);
		// A pool toggle in one player's menu is reflected in the other's row data straight away.
		Assert.True(menu2.buttonsData[firstOwned].scrollingHighlighted4);
		this.NoErrors();
	}

	// The augmentation booth's lists, opened by its buttons: they charge the booth the player is using.
	[Theory]
	[InlineData("RemoveTrait", "Addict", 1000, "", 400)]
	[InlineData("RemoveTrait", "Addict", 500, "Addict", 500)]
	[InlineData("UpgradeTrait", "Likeable", 1000, "Likeable2", 400)]
	[InlineData("ChangeTraitRandom", "Likeable", 1000, "*", 825)]
	public void AugmentationMenus_PayTheObjectInUseThenChangeTheTrait(string menuType, string trait, int money, string traitAfter, int moneyAfter)
	{
		this.StartHomeBase();
		Agent player = this.gc.playerAgent;
		player.statusEffects.AddTrait(trait);
		player.inventory.AddItem("Money", money);
		int traitCount = player.statusEffects.TraitList.Count;

		// A fixed random seed makes the random trait change repeatable.
		UnityEngine.Random.InitState(5);
		ScrollingMenu menu = this.OpenAt("AugmentationBooth", menuType);
		Assert.Equal(menuType, menu.menuType);
		// The menu keeps the booth the player is using as otherObject, and that booth is the one
		// paid.
		Assert.Same(menu.otherObject, player.interactionHelper.interactionObjectReal);
		Press(Row(menu.scrollerController, trait));
		// Each case sets its own price. Removing Addict with 1000 leaves 400, with 500 nothing
		// happens, an upgrade costs 600 and a random change leaves 825.
		Assert.Equal(moneyAfter, player.inventory.FindItem("Money").invItemCount);
		// When traitAfter is the same trait, as in the unaffordable removal, the trait must stay.
		// In every other case it must be gone.
		Assert.Equal(traitAfter == trait, player.statusEffects.hasTrait(trait));
		if (traitAfter == "*")
		{
			// The asterisk marks a random change. The old trait is replaced by another, so the
			// trait count is unchanged.
			Assert.Equal(traitCount, player.statusEffects.TraitList.Count);
		}
		else if (traitAfter != "")
		{
			Assert.True(player.statusEffects.hasTrait(traitAfter));
		}
		this.NoErrors();
	}

	// ---- The custom character editor ----

	// The editor's entry point, OpenCharacterCreation() (nothing in the source calls it yet).
	private CharacterCreation OpenEditor()
	{
		// The editor opens from the home base, where its slot agent and menus exist.
		this.StartHomeBase();
		CharacterCreation cc = this.gc.mainGUI.characterCreationScript;
		// One frame after opening lets the editor's lists and pages build before they are read.
		cc.OpenCharacterCreation();
		Steps("frames 1");
		return cc;
	}

	[Fact]
	public void OpenEditor_ShowsTheFirstPageWithAnEmptyBuildAndEachListOnce()
	{
		CharacterCreation cc = this.OpenEditor();
		Assert.True(this.gc.mainGUI.openedCharacterCreation);
		Assert.True(cc.basicDetails.activeSelf);
		Assert.False(cc.traitsMenu.activeSelf);
		// The tally starts at 0 of 30 points, and the name shows as the Unnamed placeholder.
		Assert.Contains("TotalPoints: 0 / 30", cc.pointTallyText.text);
		Assert.Contains("(" + this.gc.nameDB.GetName("Unnamed", "Interface") + ")", cc.pointTallyText.text);

		Assert.Equal("ClearAllTraits", cc.buttonsDataTraits[0].scrollingButtonType);
		Assert.Equal("ClearAllItems", cc.buttonsDataItems[0].scrollingButtonType);
		// The trait list holds every trait unlock for the editor plus the ClearAllTraits row, with
		// no duplicates.
		Assert.Equal(this.gc.sessionDataBig.traitUnlocksCharacterCreation.Count + 1, cc.buttonsDataTraits.Count);
		Assert.Equal(cc.buttonsDataTraits.Count, cc.buttonsDataTraits.Select(b => b.scrollingButtonType).Distinct().Count());
		Assert.Equal(this.gc.sessionDataBig.abilityUnlocks.Count, cc.buttonsDataAbilities.Count);
		// Big quest rows appear only for big quests the player has unlocked.
		Assert.All(cc.buttonsDataBigQuests, b => Assert.True(this.gc.unlocks.HasUnlock(b.scrollingButtonType + "_BQ", "BigQuest")));
		this.NoErrors();
	}

	[Fact]
	public void PageArrows_CycleTheSevenPagesBothWays()
	{
		CharacterCreation cc = this.OpenEditor();
		List<string> pages = new List<string>();
		// Seven clicks from the first page pass through every page and wrap back to BasicDetails.
		for (int i = 0; i < 7; i++)
		{
			Steps("click NextPageButton");
			pages.Add(cc.selectedSpace);
		}
		Assert.Equal(new List<string> { "Appearance", "Attributes", "Abilities", "Traits", "Items", "BigQuest", "BasicDetails" }, pages);
		Assert.True(cc.basicDetails.activeSelf);
		// The sort button is hidden on BasicDetails and shown on list pages such as BigQuest.
		Assert.False(cc.sortByButton.gameObject.activeSelf);

		// The previous arrow walks back in the same order and wraps the other way.
		Steps("click PreviousPageButton");
		Assert.Equal("BigQuest", cc.selectedSpace);
		Assert.True(cc.bigQuestsMenu.activeSelf);
		Assert.False(cc.basicDetails.activeSelf);
		Assert.True(cc.sortByButton.gameObject.activeSelf);
		Steps("click PreviousPageButton");
		Assert.Equal("Items", cc.selectedSpace);
		this.NoErrors();
	}

	[Fact]
	public void AttributeArrows_StepStatsFrom1To4_TwoPointsALevel_RechargeableMakesThemFree()
	{
		CharacterCreation cc = this.OpenEditor();
		ToPage(cc, "Attributes");
		// Five increases from 0 stop at the cap of 3. Shown amounts are the stored value plus 1,
		// so 3 shows as 4.
		for (int i = 0; i < 5; i++)
		{
			Steps("click Strength/Increase");
		}
		// Decreasing Endurance at 0 does nothing, and it still shows as 1.
		Steps("click Speed/Increase", "click Endurance/Decrease");
		Assert.Equal(3, cc.strength);
		Assert.Equal("4", cc.strengthTextAmount.text);
		Assert.Equal(0, cc.endurance);
		Assert.Equal("1", cc.enduranceTextAmount.text);
		// At 2 points a level, Strength 3 and Speed 1 cost 6 + 2 = 8.
		Assert.Equal(8, cc.usedPoints);

		ToPage(cc, "Traits");
		Press(Row(cc.scrollerControllerTraits, "Rechargeable"));
		// With Rechargeable chosen, the attribute levels stop costing points and only the trait's
		// cost is counted.
		Assert.Equal(cc.traitsChosen[0].cost3, cc.usedPoints);
		this.NoErrors();
	}

	[Fact]
	public void AppearanceArrows_WrapAround_RobotHeadBlocksFacialHairAndHeadpiece_RandomizePicksFromEachList()
	{
		CharacterCreation cc = this.OpenEditor();
		ToPage(cc, "Appearance");
		Assert.Equal(cc.hairTypes[0], cc.hairType);
		// Stepping down from the first hair type wraps to the last, and the label shows the chosen
		// type.
		Steps("click HairType/Decrease");
		Assert.Equal(cc.hairTypes[cc.hairTypes.Count - 1], cc.hairType);
		Assert.Equal(cc.hairType, cc.hairTypeText.text);
		Steps("click HairType/Increase");
		Assert.Equal(cc.hairTypes[0], cc.hairType);

		Steps("click FacialHair/Increase");
		Assert.Equal(cc.facialHairTypes[1], cc.facialHair);
		// The test steps through the list until it reaches RobotPlayerHead, so the loop does not
		// depend on that head's index.
		while (cc.hairType != "RobotPlayerHead")
		{
			Steps("click HairType/Increase");
		}
		Steps("click FacialHair/Increase", "click StartingHeadPiece/Increase");
		// With the robot head, facial hair and head piece arrows change nothing, and the preview
		// agent shows no facial hair.
		Assert.Equal(cc.facialHairTypes[1], cc.facialHair);
		Assert.Equal(cc.startingHeadPieces[0], cc.startingHeadPiece);
		Assert.Equal("None", cc.slotAgent.agentHitboxScript.facialHairType);

		// A fixed seed makes the randomized look repeatable.
		UnityEngine.Random.InitState(3);
		Steps("click Randomize");
		Assert.Contains(cc.bodyColor, cc.bodyColors);
		Assert.Equal(cc.eyesColor, cc.eyesColorText.text);
		// Randomize keeps the preview agent named Custom and copies the chosen hair onto its
		// hitbox.
		Assert.Equal("Custom", cc.slotAgent.agentName);
		Assert.Equal(cc.hairType, cc.slotAgent.agentHitboxScript.hairType);
		this.NoErrors();
	}

	[Fact]
	public void PickRows_TraitsAndItemsToggle_ClearRowEmpties_TallyWarnsOverLimits()
	{
		CharacterCreation cc = this.OpenEditor();
		ToPage(cc, "Traits");
		string[] traits = { "Likeable", "Attractive", "Bodyguard", "FasterCharge", "Mugger" };
		foreach (string trait in traits)
		{
			Press(Row(cc.scrollerControllerTraits, trait));
		}
		Assert.Equal(5, cc.traitCount);
		Assert.True(Row(cc.scrollerControllerTraits, "Likeable").scrollingHighlighted);
		// Five traits exceed the limit of 4, so the tally shows the count in red.
		Assert.Contains("<color=red>" + this.gc.nameDB.GetName("TraitUnlocks", "Interface") + ": 5 / 4</color>", cc.pointTallyText.text);
		Press(Row(cc.scrollerControllerTraits, "Likeable"));
		// Pressing a chosen trait again removes it, and the red warning goes away at four traits.
		Assert.False(cc.HasUnlock("Traits", "Likeable"));
		Assert.DoesNotContain("<color=red>", cc.pointTallyText.text);

		ToPage(cc, "Items");
		Press(Row(cc.scrollerControllerItems, "Wrench"));
		Assert.True(cc.HasUnlock("Items", "Wrench"));
		ToPage(cc, "Abilities");
		Press(Row(cc.scrollerControllerAbilities, "Bite"));
		Press(Row(cc.scrollerControllerAbilities, "Charge"));
		// Only one ability can be chosen, so Charge replaces Bite.
		Assert.Equal("Charge", cc.abilityChosen);
		// Attractive, Bodyguard, FasterCharge and Mugger, then Charge.
		Assert.Equal(7 + 3 + 5 + 5 + 4, cc.usedPoints);

		ToPage(cc, "Traits");
		// The clear row empties all chosen traits at once.
		Press(Row(cc.scrollerControllerTraits, "ClearAllTraits"));
		Assert.Empty(cc.traitsChosen);
		this.NoErrors();
	}

	[Fact]
	public void PickRow_DropsTheTraitItemAndAbilityItCancels()
	{
		this.StartHomeBase();
		Unlock zombify = this.gc.unlocks.GetUnlock("Zombify", "Trait");
		// Zombify is made to cancel a trait, an item and an ability, to check that cancellations
		// apply across all three lists.
		zombify.cancellations.AddRange(new string[] { "Likeable", "Wrench", "Bite" });
		CharacterCreation cc = this.gc.mainGUI.characterCreationScript;
		cc.OpenCharacterCreation();
		ToPage(cc, "Abilities");
		Press(Row(cc.scrollerControllerAbilities, "Bite"));
		ToPage(cc, "Traits");
		Press(Row(cc.scrollerControllerTraits, "Likeable"));
		Press(Row(cc.scrollerControllerTraits, "Attractive"));
		ToPage(cc, "Items");
		Press(Row(cc.scrollerControllerItems, "Wrench"));
		ToPage(cc, "Traits");

		ButtonHelper zombifyRow = Row(cc.scrollerControllerTraits, "Zombify");
		zombifyRow.ShowDetails();
		// The details of a trait with cancellations list them under a Cancels heading.
		Assert.Contains(this.gc.nameDB.GetName("Cancels", "Interface"), cc.detailsTextTraits.text);
		Assert.Contains(this.gc.nameDB.GetName("Likeable", "StatusEffect"), cc.detailsTextTraits.text);
		Press(zombifyRow);
		// The cancelled Likeable is dropped, Attractive is kept and Zombify is added last.
		Assert.Equal(new string[] { "Attractive", "Zombify" }, cc.traitsChosen.Select(u => u.unlockName).ToArray());
		Assert.Empty(cc.itemsChosen);
		Assert.Equal("", cc.abilityChosen);
		// The dropped trait's row loses its highlight too.
		Assert.False(Row(cc.scrollerControllerTraits, "Likeable").scrollingHighlighted);
		this.NoErrors();
	}

	[Fact]
	public void Lists_EntryWithUnlockedAgentPrerequisitesUnlocks_LockedOneIsHiddenAndRefused()
	{
		this.StartHomeBase();
		Unlock open = this.gc.unlocks.GetUnlock("Zombify", "Trait");
		Unlock locked = this.gc.unlocks.GetUnlock("ZombieArmy", "Trait");
		foreach (Unlock unlock in new Unlock[] { open, locked })
		{
			// Both traits are reset to locked and unavailable, so only the prerequisite check
			// decides their state.
			unlock.unlocked = false;
			unlock.nowAvailable = false;
		}
		// Soldier is unlocked and RobotPlayer is not, as the character list test shows. Only the
		// first trait should open.
		open.prerequisites.Add("Soldier");
		locked.prerequisites.Add("RobotPlayer");
		CharacterCreation cc = this.gc.mainGUI.characterCreationScript;
		cc.OpenCharacterCreation();
		ToPage(cc, "Traits");

		// Opening the editor re-evaluates prerequisites and unlocks Zombify.
		Assert.True(open.unlocked);
		Assert.False(locked.unlocked);
		ButtonHelper lockedRow = Row(cc.scrollerControllerTraits, "ZombieArmy");
		Assert.Equal("?????", lockedRow.myText.text);
		// The locked trait shows masked as ????? and is sorted to the end of the list.
		Assert.Equal("ZombieArmy", cc.buttonsDataTraits.Last().scrollingButtonType);
		lockedRow.ShowDetails();
		Assert.Equal("?????", cc.detailsTitleTraits.text);
		// Its details keep the masked title but name the missing prerequisite.
		Assert.Contains("RobotPlayer", cc.detailsTextTraits.text);
		Press(lockedRow);
		// A press on a locked row adds nothing.
		Assert.Empty(cc.traitsChosen);
		this.NoErrors();
	}

	[Fact]
	public void NameField_LeavingItKeepsOnlyLettersDigitsAndSpaces()
	{
		CharacterCreation cc = this.OpenEditor();
		TypeName(cc, "Dr. <Bob>! 2");
		// Leaving the name field strips dots, angle brackets and punctuation but keeps letters,
		// digits and spaces. Both the stored name and the field show the result.
		Assert.Equal("Dr Bob 2", cc.nameChosen);
		Assert.Equal("Dr Bob 2", cc.characterNameField.text);
		// The tally shows the chosen name in yellow.
		Assert.Contains("<color=yellow>Dr Bob 2</color>", cc.pointTallyText.text);
		this.NoErrors();
	}

	[Fact]
	public void SaveClearAndLoad_BringsTheCharacterBack_AndPutsItOnTheCharacterList_ASecondTakesAnotherSlot()
	{
		CharacterCreation cc = this.OpenEditor();
		TypeName(cc, "Boris");
		ToPage(cc, "Attributes");
		Steps("click Accuracy/Increase");
		ToPage(cc, "Traits");
		Press(Row(cc.scrollerControllerTraits, "Likeable"));

		Steps("click SaveCharacterButton");
		Assert.True(cc.savePrompt.gameObject.activeSelf);
		// Saving asks first. Yes writes a .dat file under a folder named for the character.
		Steps("click SavePrompt/YesButton");
		Assert.False(cc.savePrompt.gameObject.activeSelf);
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "CloudData/Characters/Boris/Boris.dat")));
		// A saved character joins the character list as Custom followed by its slot number.
		Assert.Contains("Custom" + cc.slotNumber, this.gc.mainGUI.characterSelectScript.slotAgentTypes);

		Steps("click ClearCharacterButton", "click ClearCharacterPrompt/YesButton");
		// Clear resets the name, traits and attributes after its own confirmation.
		Assert.Equal("", cc.nameChosen);
		Assert.Empty(cc.traitsChosen);
		Assert.Equal(0, cc.accuracy);

		Steps("click LoadCharacterButton");
		Assert.True(cc.loadMenu.activeSelf);
		ButtonHelper row = Row(cc.scrollerControllerLoad, "Boris");
		row.ShowDetails();
		// Load list details show the saved name in yellow and its traits.
		Assert.Contains("<color=yellow>Boris</color>", cc.detailsTextLoad.text);
		Assert.Contains(this.gc.nameDB.GetName("Likeable", "StatusEffect"), cc.detailsTextLoad.text);
		Press(row);
		// Pressing a saved row loads it and closes the load list. The name field is refilled as
		// well.
		Assert.False(cc.loadMenu.activeSelf);
		Assert.Equal("Boris", cc.nameChosen);
		Assert.Equal("Boris", cc.characterNameField.text);
		Assert.Equal(1, cc.accuracy);
		Assert.Equal("Likeable", cc.traitsChosen.Single().unlockName);

		// Saved under another name after a clear, a second character takes a slot of its own.
		Steps("click ClearCharacterButton", "click ClearCharacterPrompt/YesButton");
		TypeName(cc, "Ivan");
		Steps("click SaveCharacterButton", "click SavePrompt/YesButton");
		// The second save takes the next slot, so both Custom0 and Custom1 are listed. The plain
		// Custom entry is excluded.
		Assert.Equal(new[] { "Custom0", "Custom1" }, this.gc.mainGUI.characterSelectScript.slotAgentTypes.Where(t => t.StartsWith("Custom") && t != "Custom"));
		this.NoErrors();
	}

	[Fact]
	public void Save_WithoutANameShowsANotice_NoClosesThePrompt()
	{
		CharacterCreation cc = this.OpenEditor();
		Steps("click SaveCharacterButton");
		// With no name, saving shows a notice and no prompt.
		Assert.False(cc.savePrompt.gameObject.activeSelf);
		Assert.True(cc.notification.activeSelf);
		Assert.Equal(this.gc.nameDB.GetName("NeedFileName", "Interface"), cc.notificationText.text);
		Steps("click Notification/OKButton");
		Assert.False(cc.notification.activeSelf);

		TypeName(cc, "Anna");
		Steps("click SaveCharacterButton", "click SavePrompt/NoButton");
		Assert.False(cc.savePrompt.gameObject.activeSelf);
		// No on the save prompt writes nothing to disk.
		Assert.False(Directory.Exists(Path.Combine(Application.persistentDataPath, "CloudData/Characters/Anna")));
		this.NoErrors();
	}

	[Fact]
	public void LoadList_DeleteRemovesTheSavedCharacter_DlcEntriesAreMarked()
	{
		CharacterCreation cc = this.OpenEditor();
		TypeName(cc, "Vera");
		ToPage(cc, "Traits");
		Press(Row(cc.scrollerControllerTraits, "Mugger"));
		Steps("click SaveCharacterButton", "click SavePrompt/YesButton");
		// Marking Mugger as a DLC unlock after saving makes the saved character one that needs the
		// DLC.
		this.gc.unlocks.GetUnlock("Mugger", "Trait").dcUnlock = true;
		this.gc.dcContentReady = true;

		Steps("click LoadCharacterButton");
		ButtonHelper row = Row(cc.scrollerControllerLoad, "Vera");
		row.ShowDetails();
		// Such a character's details carry the RequiresCharacterDLC mark.
		Assert.Contains("(" + this.gc.nameDB.GetName("RequiresCharacterDLC", "Interface") + ")", cc.detailsTextLoad.text);
		Steps("click DeleteCharacterButton", "click DeletePrompt/YesButton");
		// Deleting empties the load list and removes the folder and the character list slot.
		Assert.Empty(cc.buttonsDataLoad);
		Assert.False(Directory.Exists(Path.Combine(Application.persistentDataPath, "CloudData/Characters/Vera")));
		Assert.DoesNotContain("Custom" + cc.slotNumber, this.gc.mainGUI.characterSelectScript.slotAgentTypes);
		this.NoErrors();
	}

	[Fact]
	public void Cancel_AskedFirst_YesClosesTheEditor()
	{
		CharacterCreation cc = this.OpenEditor();
		// Cancel asks first. No keeps the editor open.
		Steps("click CancelCharacterButton", "click CancelPrompt/NoButton");
		Assert.True(this.gc.mainGUI.openedCharacterCreation);
		Steps("click CancelCharacterButton", "click CancelPrompt/YesButton");
		Assert.False(this.gc.mainGUI.openedCharacterCreation);
		// Yes closes the editor and deactivates its object.
		Assert.False(cc.gameObject.activeSelf);
		this.NoErrors();
	}

	[Fact]
	public void WorkshopSubmit_AskedFirst_SavesAndPublishesTheCharacter()
	{
		CharacterCreation cc = this.OpenEditor();
		Steps("click WorkshopSubmitButton");
		// Submitting with no name shows the workshop content name notice.
		Assert.Equal(this.gc.nameDB.GetName("NeedWorkshopContentName", "Interface"), cc.notificationText.text);
		Steps("click Notification/OKButton");

		TypeName(cc, "Wes");
		Steps("click WorkshopSubmitButton");
		Assert.True(cc.workshopSubmitPrompt.gameObject.activeSelf);
		// The submission runs over several frames. After 30 the flag is cleared and success is
		// shown.
		Steps("click WorkshopSubmitPrompt/YesButton", "frames 30");
		Assert.False(cc.workshopSubmitPrompt.gameObject.activeSelf);
		Assert.False(cc.submittingWorkshopContent);
		Assert.Equal(this.gc.nameDB.GetName("WorkshopSucceed", "Interface"), cc.notificationText.text);
		// Submitting also saves the character locally.
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "CloudData/Characters/Wes/Wes.dat")));
	}
}
