// Stand-in for Steamworks.NET's SteamAPI, SteamUser, SteamFriends, SteamApps, SteamUtils and SteamUserStats: one local user, state kept in this process.
using System;
using System.Collections.Generic;
using System.IO;

namespace Steamworks
{
	public static partial class SteamAPI
	{
		internal static bool initialized;
		internal static AppId_t appId = AppId_t.Invalid;

		static SteamAPI()
		{
			UnityEngine.EngineHost.resetting += Shutdown;
		}

		// Succeeds locally, unless GAME_STEAM_NOT_RUNNING is 1 (the Steam client is not running). The app ID comes from
		// steam_appid.txt in the working folder, as with a developer build.
		public static bool Init()
		{
			if (Environment.GetEnvironmentVariable("GAME_STEAM_NOT_RUNNING") == "1")
			{
				return false;
			}
			if (!initialized)
			{
				appId = AppId_t.Invalid;
				uint value;
				if (File.Exists("steam_appid.txt") && uint.TryParse(File.ReadAllText("steam_appid.txt").Trim(), out value))
				{
					appId = new AppId_t(value);
				}
				initialized = true;
			}
			return true;
		}

		// Ends the session: queued answers, registered callbacks, lobbies, achievements and test settings are dropped.
		public static void Shutdown()
		{
			initialized = false;
			CallbackDispatcher.Clear();
			SteamMatchmaking.Clear();
			SteamUGC.Clear();
			SteamUserStats.Clear();
			SteamFriends.Clear();
			SteamApps.Clear();
			SteamUtils.Clear();
		}

		// Delivers the answers queued since the last run to the game's Callback<T>/CallResult<T> objects.
		public static void RunCallbacks()
		{
			CallbackDispatcher.Run();
		}
	}

	public static partial class SteamUser
	{
		// The individual-account base (76561197960265728) plus account number 1: the one local user.
		internal static readonly CSteamID localUser = new CSteamID(76561197960265729UL);

		public static CSteamID GetSteamID()
		{
			return localUser;
		}

		// There is no ticket server here, so the request is answered with a connection error.
		public static SteamAPICall_t RequestEncryptedAppTicket(byte[] pDataToInclude, int cbDataToInclude)
		{
			SteamAPICall_t call = CallbackDispatcher.NewCall();
			EncryptedAppTicketResponse_t response = new EncryptedAppTicketResponse_t();
			response.m_eResult = EResult.k_EResultNoConnection;
			CallbackDispatcher.Post(response, call, true);
			return call;
		}

		// No ticket was ever received, so there is none to copy out.
		public static bool GetEncryptedAppTicket(byte[] pTicket, int cbMaxTicket, out uint pcbTicket)
		{
			pcbTicket = 0;
			return false;
		}
	}

	public static partial class SteamFriends
	{
		private class Friend
		{
			public CSteamID id;
			public string name;
			public EPersonaState state;
		}

		private static List<Friend> friends = new List<Friend>();

		// Invitations sent with InviteUserToGame: the friend and the connect string.
		public static readonly List<KeyValuePair<CSteamID, string>> sentInvites = new List<KeyValuePair<CSteamID, string>>();

		static SteamFriends()
		{
			UnityEngine.EngineHost.resetting += Clear;
		}

		// The local user has no friends until a test adds some.
		public static void AddFriendForTest(CSteamID steamIDFriend, string name, EPersonaState state)
		{
			Friend friend = new Friend();
			friend.id = steamIDFriend;
			friend.name = name;
			friend.state = state;
			friends.Add(friend);
		}

		internal static void Clear()
		{
			friends.Clear();
			sentInvites.Clear();
		}

		private static Friend Find(CSteamID steamID)
		{
			return friends.Find(f => f.id == steamID);
		}

		public static string GetPersonaName()
		{
			return Environment.UserName;
		}

		public static int GetFriendCount(EFriendFlags iFriendFlags)
		{
			return friends.Count;
		}

		public static CSteamID GetFriendByIndex(int iFriend, EFriendFlags iFriendFlags)
		{
			if (iFriend < 0 || iFriend >= friends.Count)
			{
				return CSteamID.Nil;
			}
			return friends[iFriend].id;
		}

		public static string GetFriendPersonaName(CSteamID steamIDFriend)
		{
			if (steamIDFriend == SteamUser.localUser)
			{
				return GetPersonaName();
			}
			Friend friend = Find(steamIDFriend);
			return friend != null ? friend.name : "[unknown]";
		}

		public static EPersonaState GetFriendPersonaState(CSteamID steamIDFriend)
		{
			Friend friend = Find(steamIDFriend);
			return friend != null ? friend.state : EPersonaState.k_EPersonaStateOffline;
		}

		public static bool InviteUserToGame(CSteamID steamIDFriend, string pchConnectString)
		{
			if (Find(steamIDFriend) == null)
			{
				return false;
			}
			sentInvites.Add(new KeyValuePair<CSteamID, string>(steamIDFriend, pchConnectString));
			return true;
		}

		// The Steam overlay is a screen of the Steam client, which is not present here.
		public static void ActivateGameOverlay(string pchDialog)
		{
		}

		public static void ActivateGameOverlayToWebPage(string pchURL)
		{
		}
	}

	public static partial class SteamApps
	{
		private static HashSet<uint> dlcInstalledForTest = new HashSet<uint>();

		static SteamApps()
		{
			UnityEngine.EngineHost.resetting += Clear;
		}

		// No DLC is owned unless a test's own call says so.
		public static void SetDlcInstalledForTest(AppId_t appID, bool installed)
		{
			if (installed)
			{
				dlcInstalledForTest.Add(appID.m_AppId);
			}
			else
			{
				dlcInstalledForTest.Remove(appID.m_AppId);
			}
		}

		internal static void Clear()
		{
			dlcInstalledForTest.Clear();
		}

		public static bool BIsDlcInstalled(AppId_t appID)
		{
			return dlcInstalledForTest.Contains(appID.m_AppId);
		}

		public static string GetCurrentGameLanguage()
		{
			return "english";
		}
	}

	public static partial class SteamUtils
	{
		private static bool gamepadTextInputOpen;
		private static uint gamepadTextMaxChars;
		private static string enteredGamepadText = "";

		static SteamUtils()
		{
			UnityEngine.EngineHost.resetting += Clear;
		}

		internal static void Clear()
		{
			gamepadTextInputOpen = false;
			enteredGamepadText = "";
		}

		public static AppId_t GetAppID()
		{
			return SteamAPI.appId;
		}

		// The game runs in its own window here, never inside Steam's Big Picture.
		public static bool IsSteamInBigPictureMode()
		{
			return false;
		}

		// Opens the on-screen keyboard; the host types into it with DismissGamepadTextInput.
		public static bool ShowGamepadTextInput(EGamepadTextInputMode eInputMode, EGamepadTextInputLineMode eLineInputMode, string pchDescription, uint unCharMax, string pchExistingText)
		{
			if (gamepadTextInputOpen)
			{
				return false;
			}
			gamepadTextInputOpen = true;
			gamepadTextMaxChars = unCharMax;
			enteredGamepadText = pchExistingText ?? "";
			return true;
		}

		// Host side of the on-screen keyboard: closes it, submitting `text` (cut to the length the game allowed) or cancelling,
		// and queues GamepadTextInputDismissed_t for the next SteamAPI.RunCallbacks().
		public static void DismissGamepadTextInput(bool submitted, string text)
		{
			if (!gamepadTextInputOpen)
			{
				return;
			}
			gamepadTextInputOpen = false;
			if (submitted)
			{
				enteredGamepadText = text ?? "";
				if (gamepadTextMaxChars > 0 && enteredGamepadText.Length > gamepadTextMaxChars)
				{
					enteredGamepadText = enteredGamepadText.Substring(0, (int)gamepadTextMaxChars);
				}
			}
			GamepadTextInputDismissed_t dismissed = new GamepadTextInputDismissed_t();
			dismissed.m_bSubmitted = submitted;
			dismissed.m_unSubmittedText = submitted ? (uint)enteredGamepadText.Length : 0;
			CallbackDispatcher.Post(dismissed, SteamAPICall_t.Invalid, true);
		}

		public static uint GetEnteredGamepadTextLength()
		{
			return (uint)enteredGamepadText.Length;
		}

		public static bool GetEnteredGamepadTextInput(out string pchText, uint cchText)
		{
			pchText = enteredGamepadText;
			if (cchText > 0 && pchText.Length > cchText)
			{
				pchText = pchText.Substring(0, (int)cchText);
			}
			return true;
		}
	}

	public static partial class SteamUserStats
	{
		private static Dictionary<string, bool> achievements = new Dictionary<string, bool>();

		static SteamUserStats()
		{
			UnityEngine.EngineHost.resetting += Clear;
		}

		internal static void Clear()
		{
			achievements.Clear();
		}

		public static bool SetAchievement(string pchName)
		{
			achievements[pchName] = true;
			return true;
		}

		public static bool ClearAchievement(string pchName)
		{
			achievements[pchName] = false;
			return true;
		}

		public static bool GetAchievement(string pchName, out bool pbAchieved)
		{
			achievements.TryGetValue(pchName, out pbAchieved);
			return true;
		}

		// Achievements live in this process; there is no server to upload them to.
		public static bool StoreStats()
		{
			return true;
		}
	}
}
