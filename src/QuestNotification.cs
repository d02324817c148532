using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The banner across the middle of a player's screen: mission complete or failed, floor complete,
/// and the game-over sequence. The banner object is active only while a message shows.
/// </summary>
public class QuestNotification : MonoBehaviour
{
	public GameController gc;

	public Text notificationText;

	public Text notificationText2;

	// How long a message stays up, in unscaled seconds.
	public float messageTime = 3f;

	public bool messageOnScreen;

	public bool canStopAnim;

	public bool gameIsOver;

	public bool deathSequenceBegan;

	public bool deathAnimationComplete;

	public bool showedFloorComplete;

	public bool showedLevelStart;

	public bool showingLevelFeeling;

	public bool showingWinMessage;

	public bool showingBigQuestCompleteMessage;

	public bool showedBigQuestCompleteMessage;

	public bool showingSoon;

	// Continues used in this run; setContinues is the number allowed (-99: none set).
	public int continues;

	public int setContinues = -99;

	private void Awake()
	{
		this.gc = GameController.gameController;
	}

	private void ShowMessage(string text, string text2)
	{
		base.gameObject.SetActive(true);
		if (this.notificationText != null)
		{
			this.notificationText.text = text;
		}
		if (this.notificationText2 != null)
		{
			this.notificationText2.text = text2;
		}
		this.messageOnScreen = true;
		this.canStopAnim = false;
	}

	private IEnumerator WaitMessageTime()
	{
		float startTime = Time.unscaledTime;
		while (Time.unscaledTime - startTime < this.messageTime)
		{
			yield return null;
		}
		yield break;
	}

	/// <summary>
	/// Ends the message that is showing and hides the banner.
	/// </summary>
	public void AnimationCompleted()
	{
		this.messageOnScreen = false;
		this.canStopAnim = true;
		if (this.notificationText != null)
		{
			this.notificationText.text = "";
		}
		if (this.notificationText2 != null)
		{
			this.notificationText2.text = "";
		}
		if (!this.gameIsOver)
		{
			base.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// A mission was completed: shows the rewards it gave.
	/// </summary>
	public IEnumerator MissionComplete(InvItem reward1, InvItem reward2, Agent myPlayer, Quest myQuest)
	{
		string rewardText = "";
		if (reward1 != null)
		{
			rewardText = this.gc.nameDB.GetName(reward1.invItemName, "Item");
		}
		if (reward2 != null)
		{
			rewardText = rewardText + (rewardText != "" ? ", " : "") + this.gc.nameDB.GetName(reward2.invItemName, "Item");
		}
		this.ShowMessage(this.gc.nameDB.GetName("MissionComplete", "Interface"), rewardText);
		this.gc.audioHandler.PlayMust(myPlayer != null ? myPlayer : this.gc.playerAgent, "QuestComplete");
		yield return this.WaitMessageTime();
		this.AnimationCompleted();
		yield break;
	}

	/// <summary>
	/// A mission failed; extraString is the reason's name key.
	/// </summary>
	public IEnumerator MissionFailed(string extraString, Quest myQuest)
	{
		string reasonText = "";
		if (extraString != "" && extraString != null)
		{
			reasonText = this.gc.nameDB.GetName(extraString, "Interface");
		}
		this.ShowMessage(this.gc.nameDB.GetName("MissionFailed", "Interface"), reasonText);
		this.gc.audioHandler.PlayMust(this.gc.playerAgent, "QuestFail");
		yield return this.WaitMessageTime();
		this.AnimationCompleted();
		yield break;
	}

	/// <summary>
	/// Every mission of the floor is done.
	/// </summary>
	public IEnumerator FloorComplete()
	{
		if (this.showedFloorComplete)
		{
			yield break;
		}
		this.showedFloorComplete = true;
		this.ShowMessage(this.gc.nameDB.GetName("FloorComplete", "Interface"), "");
		this.gc.audioHandler.PlayMust(this.gc.playerAgent, "QuestComplete");
		yield return this.WaitMessageTime();
		this.AnimationCompleted();
		yield break;
	}

	/// <summary>
	/// Every player is dead: the game is over. The banner stays and the run's stats follow.
	/// </summary>
	public IEnumerator Dead()
	{
		if (this.deathSequenceBegan)
		{
			yield break;
		}
		this.gameIsOver = true;
		this.deathSequenceBegan = true;
		this.ShowMessage(this.gc.nameDB.GetName("GameOver", "Interface"), "");
		yield return this.WaitMessageTime();
		this.deathAnimationComplete = true;
		this.messageOnScreen = false;
		MainGUI mainGUI = this.gc.mainGUI;
		if (mainGUI != null && mainGUI.statsScreenScript != null)
		{
			mainGUI.StartCoroutine(mainGUI.ShowStatsScreenDelayed());
		}
		yield break;
	}
}
