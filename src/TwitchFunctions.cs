using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TwitchChatter;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Twitch voting: viewers vote with "#n" in chat while a choice menu is open; the menu picks the
/// row with most votes. Viewers' lines come from the chat client, and the game's messages go to it.
/// </summary>
public class TwitchFunctions : MonoBehaviour
{
	public GameController gc;

	// Votes per vote number (index = number - 1). Player blocks of seven for trait votes.
	public int[] voteCount = new int[28];

	public Text twitchVoteText;

	public GameObject twitchVote;

	public bool justStartedNewVote;

	public int numVoteOptions;

	public List<string> votedUsers = new List<string>();

	private void Awake()
	{
		gc = GameController.gameController;
		TwitchChatClient.singleton.AddChatListener(ChatMessageReceived);
	}

	private void OnDestroy()
	{
		TwitchChatClient.singleton.RemoveChatListener(ChatMessageReceived);
	}

	/// <summary>
	/// A vote ends when the open list's countdown reaches the vote duration (player 1's list keeps
	/// the time): each open list presses its winning row.
	/// </summary>
	private void Update()
	{
		List<ScrollingMenu> menus = VoteMenus().ToList();
		if (menus.Exists(menu => menu.twitchCountdown >= menu.twitchCountdownLimit))
		{
			foreach (ScrollingMenu menu in menus)
			{
				menu.CountdownFinished();
			}
		}
	}

	/// <summary>
	/// The open lists with a vote running: the shared one and, in local co-op, each player's own.
	/// </summary>
	private IEnumerable<ScrollingMenu> VoteMenus()
	{
		foreach (MainGUI mainGUI in new MainGUI[] { gc.mainGUI, gc.mainGUI2, gc.mainGUI3, gc.mainGUI4 })
		{
			if (mainGUI == null)
			{
				continue;
			}
			foreach (ScrollingMenu menu in new ScrollingMenu[] { mainGUI.scrollingMenuScript, mainGUI.scrollingMenuPersonalScript })
			{
				if (menu != null && menu.twitchCountdownOn)
				{
					yield return menu;
				}
			}
		}
	}

	public void NewVote(float numButtons)
	{
		voteCount = new int[28];
		votedUsers.Clear();
		numVoteOptions = (int)numButtons;
		if (twitchVote != null)
		{
			twitchVote.SetActive(true);
		}
		justStartedNewVote = true;
		StartCoroutine(NewVote2());
	}

	private IEnumerator NewVote2()
	{
		yield return null;
		justStartedNewVote = false;
	}

	/// <summary>
	/// Announces the choices in chat.
	/// </summary>
	public void CreateVoteText(string myText)
	{
		PostMessage(myText);
	}

	public void PostMessage(string myMessage)
	{
		TwitchChatClient.singleton.SendChatMessage(myMessage);
		Debug.Log("Twitch: " + myMessage);
	}

	/// <summary>
	/// A chat message from a viewer: "#3" or "3" is one vote for choice 3, once per viewer, when
	/// the open list has that row (player 2 to 4's open trait lists number their rows in blocks of
	/// seven: #8 is player 2's first).
	/// </summary>
	public void ChatMessageReceived(string userName, string message)
	{
		if (twitchVote == null || !twitchVote.activeSelf || votedUsers.Contains(userName))
		{
			return;
		}
		string text = message.Trim().TrimStart('#');
		int voteNum;
		if (int.TryParse(text, out voteNum) && voteNum >= 1 && (voteNum <= numVoteOptions || ((voteNum - 1) % 7 < numVoteOptions && VoteMenus().Any(menu => menu.menuType == "Traits" && menu.agent.isPlayer == (voteNum - 1) / 7 + 1))))
		{
			voteCount[voteNum - 1]++;
			votedUsers.Add(userName);
			ShowVoteCounts();
		}
	}

	/// <summary>
	/// The open vote lists' rows show the counts so far.
	/// </summary>
	private void ShowVoteCounts()
	{
		foreach (ScrollingMenu menu in VoteMenus())
		{
			for (int i = 0; i < menu.buttonsData.Count; i++)
			{
				menu.RefreshButtonText(i, menu.buttonsData[i]);
			}
			menu.scrollerController.myScroller.RefreshActiveCellViews();
		}
	}

	/// <summary>
	/// The row with most votes for the player's block (ties go to the first), or -1 with no votes.
	/// </summary>
	public int TallyVote(int isPlayer)
	{
		int offset = 0;
		int count = numVoteOptions;
		if (isPlayer > 1)
		{
			offset = (isPlayer - 1) * 7;
			count = 7;
		}
		int best = -1;
		int bestVotes = 0;
		for (int i = 0; i < count && offset + i < voteCount.Length; i++)
		{
			if (voteCount[offset + i] > bestVotes)
			{
				bestVotes = voteCount[offset + i];
				best = i;
			}
		}
		return best;
	}

	/// <summary>
	/// Shows and announces the chosen entry.
	/// </summary>
	public void ShowWinner(string winnerName, string nameType, int isPlayer)
	{
		string shownName = gc.nameDB.GetName(winnerName, nameType);
		if (twitchVoteText != null)
		{
			twitchVoteText.text = gc.nameDB.GetName("Winner", "Interface") + "\n<color=yellow>" + shownName + "</color>";
		}
		PostMessage("/me *** " + gc.nameDB.GetName("TwitchWinnerChat", "Interface") + ":  " + shownName + " ***");
	}
}
