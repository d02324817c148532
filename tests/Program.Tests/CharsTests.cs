using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Steamworks;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

/// <summary>
/// Playing a custom character: making one in character creation, opened from the character list's
/// custom entry, and picking the saved character in the list at the home base elevator. Leaving a
/// hosted multiplayer game for the title menu, and the host's own player (its name and character).
/// </summary>
public class CharsTests : GameTest, IDisposable
{
	private readonly List<string> errors = new List<string>();

	public CharsTests()
	{
		Application.logMessageReceived += this.OnLog;
	}

	void IDisposable.Dispose()
	{
		Application.logMessageReceived -= this.OnLog;
		this.Dispose();
	}

	private void OnLog(string text, string stack, LogType type)
	{
		if (type == LogType.Error || type == LogType.Exception)
		{
			this.errors.Add(text);
		}
	}

	/// <summary>Title menu -> New Game -> Home Base, then the elevator's floor list -> Floor 1: the character list.</summary>
	private ScrollingMenu OpenCharacterList()
	{
		Steps("click StartNewGame", "frames 1", "click HomeBaseButton", "frames 1", "click StartButtonGameType2", "frames 1", "click StartButton", "frames 5");
		this.gc.mainGUI.ShowScrollingMenu("Floors", null, this.gc.playerAgent);
		Steps("frames 2");
		ScrollingMenu menu = this.gc.mainGUI.scrollingMenuScript;
		Press(Row(menu, "Floor1"));
		Assert.Equal("CharacterSelect", menu.menuType);
		return menu;
	}

	private static ButtonHelper Row(ScrollingMenu menu, string type)
	{
		return Row(menu.scrollerController, type);
	}

	private static ButtonHelper Row(ScrollerController controller, string type)
	{
		for (int i = 0; controller.myScroller.GetCellViewAtDataIndex(i) != null; i++)
		{
			ButtonHelper row = (ButtonHelper)controller.myScroller.GetCellViewAtDataIndex(i);
			if (row.scrollingButtonType == type)
			{
				return row;
			}
		}
		throw new InvalidOperationException("no row " + type);
	}

	private static void Press(ButtonHelper row)
	{
		row.button.onClick.Invoke();
	}

	private static void ToPage(CharacterCreation cc, string page)
	{
		for (int i = 0; i < 7 && cc.selectedSpace != page; i++)
		{
			Steps("click NextPageButton");
		}
		Assert.Equal(page, cc.selectedSpace);
	}

	[Fact]
	public void CharacterList_CustomEntryOpensCharacterCreation_ClosingComesBack()
	{
		ScrollingMenu menu = this.OpenCharacterList();
		ButtonHelper custom = Row(menu, "Custom");
		custom.ShowDetails();
		Press(custom);

		CharacterCreation cc = this.gc.mainGUI.characterCreationScript;
		Assert.True(this.gc.mainGUI.openedCharacterCreation);
		Assert.False(this.gc.mainGUI.openedScrollingMenu);
		Assert.Same(this.gc.playerAgent, cc.agent);
		Assert.Equal("HomeBase", this.gc.levelType);

		Steps("click CancelCharacterButton", "click CancelPrompt/YesButton", "frames 2");
		Assert.False(this.gc.mainGUI.openedCharacterCreation);
		Assert.True(this.gc.mainGUI.openedScrollingMenu);
		Assert.Equal("CharacterSelect", menu.menuType);
		Assert.Empty(this.errors);
	}

	[Fact]
	public void SavedCustomCharacter_PickedInTheList_IsPlayedWithItsStatsTraitsItemsAbilityAndLook()
	{
		ScrollingMenu menu = this.OpenCharacterList();
		Press(Row(menu, "Custom"));
		CharacterCreation cc = this.gc.mainGUI.characterCreationScript;
		cc.characterNameField.ActivateInputField();
		cc.characterNameField.text = "Boris";
		cc.characterNameField.DeactivateInputField();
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

		ButtonHelper boris = Row(menu, "Custom" + cc.slotNumber);
		boris.ShowDetails();
		Assert.Contains("Accuracy: 3/4", menu.detailsText.text);
		Assert.Contains(this.gc.nameDB.GetName("Likeable", "StatusEffect"), menu.detailsText.text);
		Press(boris);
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
		Assert.Equal(cc.hairColors[1], player.agentHitboxScript.hairColorName);
		Assert.Empty(this.errors);
	}

	[Fact]
	public void SavedCustomCharacter_UsingANotOwnedDlcUnlock_IsLeftOffTheList()
	{
		ScrollingMenu menu = this.OpenCharacterList();
		Press(Row(menu, "Custom"));
		CharacterCreation cc = this.gc.mainGUI.characterCreationScript;
		cc.characterNameField.ActivateInputField();
		cc.characterNameField.text = "Vera";
		cc.characterNameField.DeactivateInputField();
		ToPage(cc, "Traits");
		Press(Row(cc.scrollerControllerTraits, "Mugger"));
		Steps("click SaveCharacterButton", "click SavePrompt/YesButton");
		Assert.Contains("Custom" + cc.slotNumber, this.gc.mainGUI.characterSelectScript.slotAgentTypes);

		this.gc.unlocks.GetUnlock("Mugger", "Trait").dcUnlock = true;
		Steps("click CancelCharacterButton", "click CancelPrompt/YesButton", "frames 2");
		Assert.Equal("CharacterSelect", menu.menuType);
		Assert.DoesNotContain("Custom" + cc.slotNumber, this.gc.mainGUI.characterSelectScript.slotAgentTypes);
		Assert.DoesNotContain(menu.buttonsData, b => b.scrollingButtonType == "Custom" + cc.slotNumber);
	}

	/// <summary>New Game -> Multiplayer -> Host with the typed names, then frames until the floor is up.</summary>
	private void HostInternet(string playerName)
	{
		Steps("click StartNewGame", "frames 1", "click MultiplayerMenuButton", "frames 1", "click MultiplayerHostButton", "frames 1");
		UnityEngine.UI.InputField field = UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.InputField>()
			.First(f => f.gameObject.activeInHierarchy && f.transform.parent.name == "HostPlayerNameButton");
		field.text = playerName;
		Steps("click StartHostMatchButton", "frames 30");
	}

	[Fact]
	public void HostedGame_QuitToTitle_TakesDownMatchAndLobby_TitleFloorAndNextHostGetFreshSeats()
	{
		this.HostInternet("Ann");
		NetworkManagerB oldManager = this.gc.networkManagerB;
		Agent oldHost = this.gc.playerAgent;
		CSteamID lobby = new CSteamID(oldManager.myLobby);
		Assert.Equal("Ann", SteamMatchmaking.GetLobbyData(lobby, "hostName"));

		Steps("key down Escape", "frames 1", "key up Escape", "frames 1", "click Quit", "frames 1", "click YesButton", "frames 5");
		Assert.True(this.gc.menuGUI.titleScreen);
		Assert.False(NetworkServer.active);
		Assert.False(this.gc.multiplayerMode);
		Assert.Null(this.gc.networkManagerUWP.currentCreatedMatchInfo);
		Assert.Equal("", SteamMatchmaking.GetLobbyData(lobby, "hostName"));
		Assert.NotSame(oldManager, this.gc.networkManagerB);
		Assert.NotSame(oldHost, this.gc.playerAgent);
		Assert.True(this.gc.playerAgent != null && this.gc.playerAgent.gameObject.activeSelf);
		Assert.DoesNotContain(this.errors, e => e.Contains("LateUpdate Agents"));

		Steps("click StartNewGame", "frames 1", "click MultiplayerMenuButton", "frames 1", "click MultiplayerLANButton", "frames 1",
			"click StartLANHostButton", "frames 30");
		Assert.True(NetworkServer.active);
		Assert.Same(this.gc.playerAgent, this.gc.networkManagerB.agentListSolid[0]);
		Assert.True(this.gc.playerAgent.objectMultAgent.hostPlayer);
	}

	[Fact]
	public void HostPlayer_HasTheTypedNameAndAStartingCharacter()
	{
		this.HostInternet("Ann");

		Agent host = this.gc.playerAgent;
		Assert.Equal("Ann", host.playerUniqueID);
		Assert.Equal("Ann", host.playerUniqueIDLocal);
		Assert.Equal("Soldier", this.gc.networkManagerB.nextCharacter[0]);
		Assert.Equal("Soldier", host.agentName);
		Assert.Contains(this.gc.chatLog.chatLines, line => line.Contains("Ann") && line.Contains(this.gc.nameDB.GetName("MultMsg_JoinedGame", "Interface")));
	}
}
