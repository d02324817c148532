using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One player's arcade layer: the "press start" prompt for a player slot that has not joined,
/// the character pick from the character list, and the end of the game when everyone is out.
/// </summary>
public class ArcadeGUI : MonoBehaviour
{
	public GameController gc;

	public MainGUI mainGUI;

	public Transform pressStartHolder;

	private void Awake()
	{
		this.gc = GameController.gameController;
		if (this.mainGUI == null)
		{
			this.mainGUI = base.GetComponentInParent<MainGUI>();
		}
	}

	/// <summary>
	/// The player picked characterName in the character list: it is the character that player
	/// plays from the next floor on. The host then starts the floor picked at the elevator.
	/// </summary>
	public void SelectedCharacter(string characterName)
	{
		Agent myAgent = this.mainGUI != null && this.mainGUI.agent != null ? this.mainGUI.agent : this.gc.playerAgent;
		int playerNum = Math.Max(1, myAgent.isPlayer);
		if (characterName == "Custom")
		{
			this.OpenCharacterCreation(myAgent);
			return;
		}
		// A saved custom character ("Custom" + its slot) is played as "Custom" with its saved data,
		// which the player's agent takes when it is set up (Agent.SetupAgentStats).
		SaveCharacterData customData = this.gc.mainGUI.characterSelectScript.GetCustomCharacter(characterName);
		if (customData != null)
		{
			characterName = "Custom";
		}
		this.SetCustomData(playerNum, customData);
		if (this.gc.networkManagerB != null)
		{
			while (this.gc.networkManagerB.nextCharacter.Count < playerNum)
			{
				this.gc.networkManagerB.nextCharacter.Add("");
			}
			this.gc.networkManagerB.nextCharacter[playerNum - 1] = characterName;
		}
		this.gc.sessionDataBig.mustSelectCharacter = false;
		this.gc.audioHandler.PlayMust(myAgent, "SelectItem");
		if (this.mainGUI != null)
		{
			this.mainGUI.HideScrollingMenu();
			this.mainGUI.doingInitialCharacterSelect = false;
		}
		if (this.gc.serverPlayer)
		{
			// The home base elevator: the run starts on the floor picked before, on a seed chosen
			// afresh (the daily run's, the player's or a new one), not the home base's.
			this.gc.loadLevel.randomSeedNum = 0;
			this.gc.sessionDataBig.curLevel = this.gc.sessionDataBig.elevatorLevel;
			this.gc.sessionDataBig.curLevelEndless = this.gc.sessionDataBig.elevatorLevel;
			this.gc.sessionDataBig.curLevelActual = this.gc.sessionDataBig.elevatorLevel;
			this.gc.sessionDataBig.startedGame = true;
			this.gc.levelType = "Normal";
			this.gc.menuGUI.titleScreen = false;
			this.gc.levelTransition.ChangeLevel();
		}
	}

	/// <summary>
	/// The list's custom character entry: the player makes a character in character creation (or
	/// loads a saved one there to change it); closing it brings the list back.
	/// </summary>
	private void OpenCharacterCreation(Agent myAgent)
	{
		CharacterCreation characterCreation = this.gc.mainGUI.characterCreationScript;
		if (this.mainGUI != null)
		{
			this.mainGUI.HideScrollingMenu();
		}
		this.gc.audioHandler.PlayMust(myAgent, "SelectItem");
		characterCreation.agent = myAgent;
		characterCreation.openedFromCharacterSelect = true;
		characterCreation.OpenCharacterCreation();
	}

	private void SetCustomData(int playerNum, SaveCharacterData customData)
	{
		switch (playerNum)
		{
			case 1:
				this.gc.sessionDataBig.customData1 = customData;
				break;
			case 2:
				this.gc.sessionDataBig.customData2 = customData;
				break;
			case 3:
				this.gc.sessionDataBig.customData3 = customData;
				break;
			default:
				this.gc.sessionDataBig.customData4 = customData;
				break;
		}
	}

	/// <summary>
	/// The arcade game is over for everyone: back to the title menu.
	/// </summary>
	public void EndGame()
	{
		if (this.gc.serverPlayer || !this.gc.multiplayerMode)
		{
			this.gc.loadLevel.QuitToMainMenu("ArcadeEnded");
		}
	}

	/// <summary>
	/// In four-player games the camera of a player who is out goes to another local player who is
	/// still in; null when there is none.
	/// </summary>
	public Agent CanGiveCamera()
	{
		Agent myAgent = this.mainGUI != null ? this.mainGUI.agent : null;
		for (int i = 0; i < this.gc.playerAgentList.Count; i++)
		{
			Agent playerAgent = this.gc.playerAgentList[i];
			if (playerAgent != null && playerAgent != myAgent && playerAgent.localPlayer && !playerAgent.dead && !playerAgent.ghost)
			{
				return playerAgent;
			}
		}
		return null;
	}
}
