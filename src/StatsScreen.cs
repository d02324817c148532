using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The end-of-floor (and end-of-run) stats of one player. After the game is over, a press on it
/// leaves for the title menu; after a finished floor it moves the run on.
/// </summary>
public class StatsScreen : MonoBehaviour
{
	public GameController gc;

	public Text statsTitle;

	public Text statsText;

	public Agent agent;

	// Set when the floor was left in a way that earns no end-of-floor bonuses.
	public bool dontGiveBonuses;

	private bool leaving;

	private void Awake()
	{
		this.gc = GameController.gameController;
	}

	/// <summary>
	/// Fills the screen with the player's numbers for this floor.
	/// </summary>
	public void ShowStats(Agent myAgent)
	{
		this.agent = myAgent;
		this.leaving = false;
		int num = myAgent != null ? myAgent.isPlayer : 1;
		Stats stats = this.gc.stats;
		StringBuilder text = new StringBuilder();
		if (stats != null && stats.killed != null && num < stats.killed.Length)
		{
			text.AppendLine(this.gc.nameDB.GetName("Killed", "Interface") + ": " + stats.killed[num]);
			text.AppendLine(this.gc.nameDB.GetName("KnockedOut", "Interface") + ": " + stats.knockedOut[num]);
			text.AppendLine(this.gc.nameDB.GetName("InnocentsKilled", "Interface") + ": " + stats.innocentsKilled[num]);
			text.AppendLine(this.gc.nameDB.GetName("DamageTaken", "Interface") + ": " + stats.damageTaken[num]);
			text.AppendLine(this.gc.nameDB.GetName("Destruction", "Interface") + ": " + stats.destruction[num]);
		}
		bool gameOver = this.gc.mainGUI.questNotification != null && this.gc.mainGUI.questNotification.gameIsOver;
		if (myAgent != null && !gameOver && !this.dontGiveBonuses)
		{
			this.GiveBonuses(myAgent, stats, num);
		}
		if (this.statsTitle != null)
		{
			this.statsTitle.text = this.gc.nameDB.GetName(gameOver ? "GameOver" : "FloorComplete", "Interface");
		}
		if (this.statsText != null)
		{
			this.statsText.text = text.ToString();
		}
	}

	/// <summary>
	/// The end-of-floor bonuses the player's numbers for the floor earn: no kill, no one angered,
	/// no damage taken, nothing destroyed.
	/// </summary>
	private void GiveBonuses(Agent myAgent, Stats stats, int num)
	{
		if (stats.killed[num] == 0)
		{
			myAgent.skillPoints.AddPoints("NoKillBonus");
		}
		if (stats.angered[num] == 0)
		{
			myAgent.skillPoints.AddPoints("NoAngerLevel");
		}
		if (stats.damageTaken[num] == 0)
		{
			myAgent.skillPoints.AddPoints("NoDamageTaken");
		}
		if (stats.destruction[num] == 0)
		{
			myAgent.skillPoints.AddPoints("NoDestruction");
		}
	}

	/// <summary>
	/// Back to the values a new floor starts with.
	/// </summary>
	public void RevertValues()
	{
		this.dontGiveBonuses = false;
		this.leaving = false;
		if (this.statsText != null)
		{
			this.statsText.text = "";
		}
	}

	private void Update()
	{
		// After game over, the first submit (or a click) takes the players back to the title menu;
		// after a finished floor, the first player's press moves the run on.
		if (this.leaving || this.gc == null || this.gc.mainGUI.questNotification == null)
		{
			return;
		}
		bool gameOver = this.gc.mainGUI.questNotification.gameIsOver;
		if (gameOver ? !this.gc.mainGUI.questNotification.deathAnimationComplete : (this.agent == null || !this.agent.finishedLevel || this.gc.mainGUI.statsScreenScript != this))
		{
			return;
		}
		bool pressed = Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Space);
		if (this.gc.playerControl != null && this.gc.playerControl.rewiredPlayer != null && this.gc.playerControl.rewiredPlayer.Length > 0 && this.gc.playerControl.rewiredPlayer[0] != null && this.gc.playerControl.rewiredPlayer[0].GetButtonDown("UISubmit"))
		{
			pressed = true;
		}
		if (!pressed)
		{
			return;
		}
		if (!gameOver)
		{
			this.leaving = true;
			this.NextFloor();
		}
		else if (this.gc.serverPlayer || !this.gc.multiplayerMode)
		{
			this.leaving = true;
			this.gc.loadLevel.QuitToMainMenu("GameOver");
		}
	}

	/// <summary>
	/// The floor is done: each local player picks a trait for each level gained on it, in their
	/// own menu (the Traits menu moves the run on after the last pick), or the run moves on at
	/// once, as the menu's NextLevelDelay does: the host builds the next floor once every player is
	/// done, a client asks the host to.
	/// </summary>
	private void NextFloor()
	{
		bool picking = false;
		for (int i = 0; i < this.gc.playerAgentList.Count; i++)
		{
			Agent player = this.gc.playerAgentList[i];
			if (!player.localPlayer)
			{
				continue;
			}
			player.mainGUI.HideStatsScreen();
			if (player.skillPoints.levelsGained > 0)
			{
				player.mainGUI.ShowScrollingMenu("Traits", null, player);
				picking = true;
			}
		}
		if (picking)
		{
			return;
		}
		if (this.gc.serverPlayer)
		{
			this.gc.loadLevel.StartCoroutine(this.gc.loadLevel.WaitForEveryoneToFinishLevel());
		}
		else
		{
			this.agent.objectMult.CallCmdFinishLevelRealMult();
		}
	}
}
