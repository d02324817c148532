/*
 * Drives the game through its menus to check custom characters. The character list's custom row
 * opens character creation, and closing creation returns to the list. A character saved with a
 * name, look, stat, ability, trait and item is listed with its details and then played with all of
 * them. One that uses a trait marked as a DLC unlock is left off the rebuilt list. A last test
 * hosts a multiplayer match, quits to the title, checks that the server, match, lobby data and
 * player agent are replaced, and then hosts again.
 */
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

/// <summary>
/// Playing a custom character: making one in character creation, opened from the character list's
/// custom entry, and picking the saved character in the list at the home base elevator. Leaving a
/// hosted multiplayer game for the title menu.
/// </summary>
public class CharsTests : GameTest
{
	/// <summary>Title menu -> New Game -> Home Base, then the elevator's floor list -> Floor 1: the character list.</summary>
	private ScrollingMenu OpenCharacterList()
	{
		// Each test calls this first, so every one starts from the home base with the list opened
		// at the Floor 1 row. The assert stops a test early if the elevator menu did not switch to
		// the character list.
		this.StartHomeBase();
		ScrollingMenu menu = this.OpenAt("Elevator");
		Press(Row(menu.scrollerController, "Floor1"));
		Assert.Equal("CharacterSelect", menu.menuType);
		return menu;
	}

	[Fact]
	public void CharacterList_CustomEntryOpensCharacterCreation_ClosingComesBack()
	{
		ScrollingMenu menu = this.OpenCharacterList();
		ButtonHelper custom = Row(menu.scrollerController, "Custom");
		custom.ShowDetails();
		Press(custom);

		CharacterCreation cc = this.gc.mainGUI.characterCreationScript;
		Assert.True(this.gc.mainGUI.openedCharacterCreation);
		Assert.False(this.gc.mainGUI.openedScrollingMenu);
		// Creation edits the player agent itself rather than a separate one, and the level stays
		// the home base while creation is open.
		Assert.Same(this.gc.playerAgent, cc.agent);
		Assert.Equal("HomeBase", this.gc.levelType);

		// Cancelling asks for confirmation. The two frames let the scrolling menu come back before
		// the asserts read it.
		Steps("click CancelCharacterButton", "click CancelPrompt/YesButton", "frames 2");
		Assert.False(this.gc.mainGUI.openedCharacterCreation);
		Assert.True(this.gc.mainGUI.openedScrollingMenu);
		Assert.Equal("CharacterSelect", menu.menuType);
		this.NoErrors();
	}

	[Fact]
	public void SavedCustomCharacter_PickedInTheList_IsPlayedWithItsStatsTraitsItemsAbilityAndLook()
	{
		ScrollingMenu menu = this.OpenCharacterList();
		Press(Row(menu.scrollerController, "Custom"));
		CharacterCreation cc = this.gc.mainGUI.characterCreationScript;
		TypeName(cc, "Boris");
		ToPage(cc, "Appearance");
		Steps("click HairColor/Increase");
		ToPage(cc, "Attributes");
		Steps("click Accuracy/Increase", "click Accuracy/Increase");
		ToPage(cc, "Abilities");
		Press(Row(cc.scrollerControllerAbilities, "Charge"));
		ToPage(cc, "Traits");
		Press(Row(cc.scrollerControllerTraits, "Likeable"));
		ToPage(cc, "Items");
		Press(Row(cc.scrollerControllerItems, "Wrench"));
		Steps("click SaveCharacterButton", "click SavePrompt/YesButton", "click CancelCharacterButton", "click CancelPrompt/YesButton", "frames 2");

		// The saved character gets its own row, typed Custom followed by the slot creation saved
		// it to, and shown under the typed name.
		ButtonHelper boris = Row(menu.scrollerController, "Custom" + cc.slotNumber);
		Assert.Equal("Boris", boris.myText.text);
		boris.ShowDetails();
		// Two Accuracy increases show as 3/4 in the details. On the played agent below,
		// accuracyStatMod is 2, and strength, left untouched, stays 0.
		Assert.Contains("Accuracy: 3/4", menu.detailsText.text);
		Assert.Contains(this.gc.nameDB.GetName("Likeable", "StatusEffect"), menu.detailsText.text);
		Press(boris);
		// Picking the row starts a normal level, and ten frames let the player agent be built from
		// the saved character.
		Steps("frames 10");

		Agent player = this.gc.playerAgent;
		Assert.Equal("Normal", this.gc.levelType);
		Assert.Equal("Custom", player.agentName);
		Assert.Equal("Boris", player.agentRealName);
		Assert.Equal(2, player.accuracyStatMod);
		Assert.Equal(0, player.strengthStatMod);
		Assert.True(player.statusEffects.hasTrait("Likeable"));
		Assert.True(player.inventory.HasItem("Wrench"));
		Assert.Equal("Charge", player.inventory.equippedSpecialAbility.invItemName);
		// One HairColor increase moves the choice from the list's first entry to index 1.
		Assert.Equal(cc.hairColors[1], player.agentHitboxScript.hairColorName);
		this.NoErrors();
	}

	[Fact]
	public void SavedCustomCharacter_UsingANotOwnedDlcUnlock_IsLeftOffTheList()
	{
		ScrollingMenu menu = this.OpenCharacterList();
		Press(Row(menu.scrollerController, "Custom"));
		CharacterCreation cc = this.gc.mainGUI.characterCreationScript;
		TypeName(cc, "Vera");
		ToPage(cc, "Traits");
		Press(Row(cc.scrollerControllerTraits, "Mugger"));
		Steps("click SaveCharacterButton", "click SavePrompt/YesButton");
		// Saving adds the slot's type to the list's slot types straight away, before the trait's
		// unlock is changed.
		Assert.Contains("Custom" + cc.slotNumber, this.gc.mainGUI.characterSelectScript.slotAgentTypes);

		// Marking the trait's unlock as a DLC unlock after saving matters when creation closes and
		// the list is rebuilt. The character is then left out of both the slot types and the
		// menu's button data.
		this.gc.unlocks.GetUnlock("Mugger", "Trait").dcUnlock = true;
		Steps("click CancelCharacterButton", "click CancelPrompt/YesButton", "frames 2");
		Assert.Equal("CharacterSelect", menu.menuType);
		Assert.DoesNotContain("Custom" + cc.slotNumber, this.gc.mainGUI.characterSelectScript.slotAgentTypes);
		Assert.DoesNotContain(menu.buttonsData, b => b.scrollingButtonType == "Custom" + cc.slotNumber);
	}

	[Fact]
	public void HostedGame_QuitToTitle_TakesDownMatchAndLobby_TitleFloorAndNextHostGetFreshSeats()
	{
		Steps("click StartNewGame", "frames 1", "click MultiplayerMenuButton", "frames 1", "click MultiplayerHostButton", "frames 1");
		Type("HostPlayerNameButton", "Ann");
		Steps("click StartHostMatchButton", "frames 30");
		NetworkManagerB oldManager = this.gc.networkManagerB;
		Agent oldHost = this.gc.playerAgent;
		// The lobby's id is built from the manager's lobby number, so its hostName can be read
		// through the matchmaking API before and after quitting.
		Galaxy.Api.GalaxyID lobby = Galaxy.Api.GalaxyID.FromRealID(Galaxy.Api.GalaxyID.IDType.ID_TYPE_LOBBY, oldManager.myLobby);
		Assert.Equal("Ann", Galaxy.Api.GalaxyInstance.Matchmaking().GetLobbyData(lobby, "hostName"));

		Steps("key down Escape", "frames 1", "key up Escape", "frames 1", "click Quit", "frames 1", "click YesButton", "frames 5");
		Assert.True(this.gc.menuGUI.titleScreen);
		Assert.False(NetworkServer.active);
		Assert.False(this.gc.multiplayerMode);
		Assert.Null(this.gc.networkManagerUWP.currentCreatedMatchInfo);
		// Quitting leaves the lobby's hostName empty. A new network manager and a new, active
		// player agent take the old ones' place.
		Assert.Equal("", Galaxy.Api.GalaxyInstance.Matchmaking().GetLobbyData(lobby, "hostName"));
		Assert.NotSame(oldManager, this.gc.networkManagerB);
		Assert.NotSame(oldHost, this.gc.playerAgent);
		Assert.True(this.gc.playerAgent != null && this.gc.playerAgent.gameObject.activeSelf);
		// Tearing down the match must not log errors from the agents' LateUpdate.
		Assert.DoesNotContain(this.LoggedErrors, e => e.Contains("LateUpdate Agents"));

		// Hosting again must start a server whose first solid agent is the new player, marked as
		// the host.
		HostLan(30);
		Assert.True(NetworkServer.active);
		Assert.Same(this.gc.playerAgent, this.gc.networkManagerB.agentListSolid[0]);
		Assert.True(this.gc.playerAgent.objectMultAgent.hostPlayer);
	}
}
