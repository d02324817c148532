using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The multiplayer chat log: keeps the latest lines in its text and scrolls to the newest one
/// unless the reader has scrolled up.
/// </summary>
public class ChatLog : MonoBehaviour
{
	public GameController gc;

	public Text chatLogText;

	public Scrollbar scrollBar;

	public GameObject scrollBarGo;

	public int maxLines = 100;

	public List<string> chatLines = new List<string>();

	private void Awake()
	{
		gc = GameController.gameController;
	}

	public void AddChatlogText(string myString, bool mustScroll)
	{
		chatLines.Add(myString);
		while (chatLines.Count > maxLines)
		{
			chatLines.RemoveAt(0);
		}
		if (chatLogText != null)
		{
			chatLogText.text = string.Join("\n", chatLines);
		}
		if (scrollBarGo != null && !scrollBarGo.activeSelf && chatLines.Count > 1)
		{
			scrollBarGo.SetActive(true);
		}
		if (mustScroll && scrollBar != null)
		{
			scrollBar.value = 0f;
		}
	}
}
