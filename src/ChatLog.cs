using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The multiplayer chat log: keeps the latest lines in its text and scrolls to the newest one
/// unless the reader has scrolled up. Return opens its input line; Return again sends the line.
/// </summary>
public class ChatLog : MonoBehaviour
{
	public GameController gc;

	public Text chatLogText;

	public Scrollbar scrollBar;

	public GameObject scrollBarGo;

	public int maxLines = 100;

	public List<string> chatLines = new List<string>();

	// The line the local player writes in, shown while writing.
	public InputField chatInput;

	private void Awake()
	{
		gc = GameController.gameController;
	}

	private void Update()
	{
		if (chatInput != null && !chatInput.gameObject.activeSelf && gc.multiplayerMode && gc.loadComplete && gc.playerAgent != null && !gc.menuGUI.onMenu && Input.GetKeyDown(KeyCode.Return))
		{
			chatInput.text = "";
			chatInput.gameObject.SetActive(true);
			chatInput.Select();
			chatInput.ActivateInputField();
		}
	}

	/// <summary>
	/// The input line's end of edit: it closes, and a line with something in it is sent (a chat
	/// command is answered).
	/// </summary>
	public void ChatInputEntered(string myMessage)
	{
		chatInput.gameObject.SetActive(false);
		if (myMessage != "")
		{
			gc.playerAgent.objectMult.SendChatMessage(myMessage);
		}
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
