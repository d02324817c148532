// Stand-in for the TwitchChatter library's chat client: there is no Twitch connection. The host hands in the lines
// viewers type (ReceiveChatMessage), which go to the game's chat listeners; the game's own lines go to messageSent.
using System;
using System.Collections.Generic;

namespace TwitchChatter
{
	public delegate void ChatMessageNotificationDelegate(string userName, string message);

	public partial class TwitchChatClient
	{
		public static readonly TwitchChatClient singleton = new TwitchChatClient();

		private readonly List<ChatMessageNotificationDelegate> chatListeners = new List<ChatMessageNotificationDelegate>();

		// Host side: each line the game sends to the chat.
		public event Action<string> messageSent;

		static TwitchChatClient()
		{
			UnityEngine.EngineHost.resetting += delegate
			{
				singleton.chatListeners.Clear();
				singleton.messageSent = null;
			};
		}

		public void AddChatListener(ChatMessageNotificationDelegate listener)
		{
			chatListeners.Add(listener);
		}

		public void RemoveChatListener(ChatMessageNotificationDelegate listener)
		{
			chatListeners.Remove(listener);
		}

		public void SendChatMessage(string message)
		{
			if (messageSent != null)
			{
				messageSent(message);
			}
		}

		// Host side: a viewer's line in the channel's chat.
		public void ReceiveChatMessage(string userName, string message)
		{
			foreach (ChatMessageNotificationDelegate listener in chatListeners.ToArray())
			{
				listener(userName, message);
			}
		}
	}
}
