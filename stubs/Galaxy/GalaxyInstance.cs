// Stand-in for GOG Galaxy's GalaxyInstance and its interfaces (User, Friends, Apps, Matchmaking, Stats, Networking, Storage): one local user, state kept in this process.
using System;
using System.Collections.Generic;
using System.IO;

namespace Galaxy.Api
{
	public partial class GalaxyInstance
	{
		public partial class Error : Exception
		{
			public Error(string message) : base(message)
			{
			}
		}

		private static bool initialized;
		private static List<Action> pending = new List<Action>();
		private static List<object> listeners = new List<object>();

		private static IUser user = new IUser();
		private static IFriends friends = new IFriends();
		private static IApps apps = new IApps();
		private static IMatchmaking matchmaking = new IMatchmaking();
		private static IStats stats = new IStats();
		private static INetworking networking = new INetworking();
		private static IStorage storage = new IStorage();

		// EngineHost.Reset (tests) ends the session too.
		static GalaxyInstance()
		{
			UnityEngine.EngineHost.resetting += delegate
			{
				Shutdown(true);
			};
		}

		public static void Init(InitParams initParams)
		{
			initialized = true;
		}

		// Ends the session: sign-in, lobbies, achievements, queued answers, listeners and test settings are dropped.
		public static void Shutdown(bool unloadModule)
		{
			initialized = false;
			pending.Clear();
			listeners.Clear();
			user = new IUser();
			matchmaking = new IMatchmaking();
			stats = new IStats();
			IApps.Clear();
		}

		// Calls the listeners back with what was queued before this call; answers queued by them wait for the next call.
		public static void ProcessData()
		{
			if (pending.Count == 0)
			{
				return;
			}
			List<Action> now = pending;
			pending = new List<Action>();
			foreach (Action deliver in now)
			{
				deliver();
			}
		}

		internal static void Post(Action deliver)
		{
			pending.Add(deliver);
		}

		internal static void Register(object listener)
		{
			listeners.Add(listener);
		}

		internal static void Unregister(object listener)
		{
			listeners.Remove(listener);
		}

		internal static List<T> Listeners<T>() where T : class
		{
			List<T> found = new List<T>();
			foreach (object listener in listeners)
			{
				T typed = listener as T;
				if (typed != null)
				{
					found.Add(typed);
				}
			}
			return found;
		}

		private static void CheckInitialized()
		{
			if (!initialized)
			{
				throw new Error("Galaxy Peer is not initialized");
			}
		}

		public static IUser User()
		{
			CheckInitialized();
			return user;
		}

		public static IFriends Friends()
		{
			CheckInitialized();
			return friends;
		}

		public static IApps Apps()
		{
			CheckInitialized();
			return apps;
		}

		public static IMatchmaking Matchmaking()
		{
			CheckInitialized();
			return matchmaking;
		}

		public static IStats Stats()
		{
			CheckInitialized();
			return stats;
		}

		public static INetworking Networking()
		{
			CheckInitialized();
			return networking;
		}

		public static IStorage Storage()
		{
			CheckInitialized();
			return storage;
		}
	}

	public partial class IUser
	{
		// The one local user.
		internal static readonly GalaxyID localUser = GalaxyID.FromRealID(GalaxyID.IDType.ID_TYPE_USER, 1);

		private bool signedIn;

		internal bool IsSignedIn
		{
			get
			{
				return signedIn;
			}
		}

		public bool SignedIn()
		{
			return signedIn;
		}

		// Signed in means the local services are reachable too.
		public bool IsLoggedOn()
		{
			return signedIn;
		}

		public GalaxyID GetGalaxyID()
		{
			return localUser;
		}

		// The local user signs in; OnAuthSuccess follows on the next ProcessData.
		public void SignInGalaxy()
		{
			GalaxyInstance.Post(delegate
			{
				signedIn = true;
				foreach (IAuthListener listener in GalaxyInstance.Listeners<IAuthListener>())
				{
					listener.OnAuthSuccess();
				}
			});
		}

		// A Steam ticket can only be checked by a ticket server, which is not here: OnAuthFailure follows.
		public void SignInSteam(byte[] steamAppTicket, uint steamAppTicketSize, string personaName)
		{
			GalaxyInstance.Post(delegate
			{
				foreach (IAuthListener listener in GalaxyInstance.Listeners<IAuthListener>())
				{
					listener.OnAuthFailure(IAuthListener.FailureReason.FAILURE_REASON_EXTERNAL_SERVICE_FAILURE);
				}
			});
		}
	}

	public partial class IFriends
	{
		public string GetPersonaName()
		{
			return Environment.UserName;
		}

		// The Galaxy overlay is a screen of the Galaxy client, which is not present here.
		public void ShowOverlayInviteDialog(string connectionString)
		{
		}
	}

	public partial class IApps
	{
		private static HashSet<ulong> dlcInstalledForTest = new HashSet<ulong>();

		static IApps()
		{
			UnityEngine.EngineHost.resetting += Clear;
		}

		// No DLC is owned unless a test's own call says so.
		public static void SetDlcInstalledForTest(ulong productID, bool installed)
		{
			if (installed)
			{
				dlcInstalledForTest.Add(productID);
			}
			else
			{
				dlcInstalledForTest.Remove(productID);
			}
		}

		internal static void Clear()
		{
			dlcInstalledForTest.Clear();
		}

		public bool IsDlcInstalled(ulong productID)
		{
			return dlcInstalledForTest.Contains(productID);
		}

		public string GetCurrentGameLanguage()
		{
			return "english";
		}
	}

	public partial class IMatchmaking
	{
		private class Lobby
		{
			public GalaxyID id;
			public LobbyType type;
			public uint maxMembers;
			public bool joinable;
			public Dictionary<string, string> data = new Dictionary<string, string>();
		}

		// Only the local user exists, so a lobby lives while that user is in it (and owns it).
		private Dictionary<ulong, Lobby> lobbies = new Dictionary<ulong, Lobby>();
		private ulong lastLobbyNumber;
		private List<GalaxyID> lastLobbyList = new List<GalaxyID>();
		private uint resultCountFilter;
		private List<KeyValuePair<string, string>> stringFilters = new List<KeyValuePair<string, string>>();

		internal bool HasLobby(GalaxyID lobbyID)
		{
			return !ReferenceEquals(lobbyID, null) && lobbies.ContainsKey(lobbyID.GetRealID());
		}

		private Lobby Find(GalaxyID lobbyID)
		{
			Lobby lobby;
			if (ReferenceEquals(lobbyID, null) || !lobbies.TryGetValue(lobbyID.GetRealID(), out lobby))
			{
				throw new GalaxyInstance.Error("Lobby " + lobbyID + " is not entered");
			}
			return lobby;
		}

		// OnLobbyCreated then OnLobbyEntered follow on the next ProcessData; without sign-in the creation fails.
		public void CreateLobby(LobbyType lobbyType, uint maxMembers, bool joinable, LobbyTopologyType lobbyTopologyType)
		{
			if (!GalaxyInstance.User().IsSignedIn || maxMembers < 1)
			{
				PostCreated(new GalaxyID(0), LobbyCreateResult.LOBBY_CREATE_RESULT_ERROR);
				return;
			}
			lastLobbyNumber++;
			Lobby lobby = new Lobby();
			lobby.id = GalaxyID.FromRealID(GalaxyID.IDType.ID_TYPE_LOBBY, lastLobbyNumber);
			lobby.type = lobbyType;
			lobby.maxMembers = maxMembers;
			lobby.joinable = joinable;
			lobbies[lastLobbyNumber] = lobby;
			PostCreated(lobby.id, LobbyCreateResult.LOBBY_CREATE_RESULT_SUCCESS);
			GalaxyInstance.Post(delegate
			{
				foreach (GlobalLobbyEnteredListener listener in GalaxyInstance.Listeners<GlobalLobbyEnteredListener>())
				{
					listener.OnLobbyEntered(lobby.id, LobbyEnterResult.LOBBY_ENTER_RESULT_SUCCESS);
				}
			});
		}

		private void PostCreated(GalaxyID lobbyID, LobbyCreateResult result)
		{
			GalaxyInstance.Post(delegate
			{
				foreach (GlobalLobbyCreatedListener listener in GalaxyInstance.Listeners<GlobalLobbyCreatedListener>())
				{
					listener.OnLobbyCreated(lobbyID, result);
				}
			});
		}

		private void PostDataUpdated(GalaxyID lobbyID)
		{
			GalaxyInstance.Post(delegate
			{
				foreach (GlobalLobbyDataListener listener in GalaxyInstance.Listeners<GlobalLobbyDataListener>())
				{
					listener.OnLobbyDataUpdated(lobbyID, new GalaxyID(0));
				}
			});
		}

		public void SetLobbyData(GalaxyID lobbyID, string key, string value)
		{
			Lobby lobby = Find(lobbyID);
			lobby.data[key] = value ?? "";
			PostDataUpdated(lobby.id);
		}

		public string GetLobbyData(GalaxyID lobbyID, string key)
		{
			Lobby lobby;
			string value;
			if (!ReferenceEquals(lobbyID, null) && lobbies.TryGetValue(lobbyID.GetRealID(), out lobby) && lobby.data.TryGetValue(key, out value))
			{
				return value;
			}
			return "";
		}

		// OnLobbyDataUpdated follows for a lobby that still exists.
		public void RequestLobbyData(GalaxyID lobbyID)
		{
			if (HasLobby(lobbyID))
			{
				PostDataUpdated(lobbies[lobbyID.GetRealID()].id);
			}
		}

		// The local user was the only member, so the lobby goes away.
		public void LeaveLobby(GalaxyID lobbyID)
		{
			Find(lobbyID);
			lobbies.Remove(lobbyID.GetRealID());
		}

		public void AddRequestLobbyListResultCountFilter(uint limit)
		{
			resultCountFilter = limit;
		}

		public void AddRequestLobbyListStringFilter(string keyToMatch, string valueToMatch, LobbyComparisonType comparisonType)
		{
			stringFilters.Add(new KeyValuePair<string, string>(keyToMatch, valueToMatch));
		}

		// Lists the joinable public lobbies that pass the filters added since the last request (full ones only when
		// asked), then clears the filters; OnLobbyList follows, after which GetLobbyByIndex reads the list.
		public void RequestLobbyList(bool allowFullLobbies = false)
		{
			List<GalaxyID> found = new List<GalaxyID>();
			LobbyListResult result = LobbyListResult.LOBBY_LIST_RESULT_ERROR;
			if (GalaxyInstance.User().IsSignedIn)
			{
				result = LobbyListResult.LOBBY_LIST_RESULT_SUCCESS;
				foreach (Lobby lobby in lobbies.Values)
				{
					bool full = lobby.maxMembers <= 1;
					bool matches = lobby.type == LobbyType.LOBBY_TYPE_PUBLIC && lobby.joinable && (allowFullLobbies || !full);
					foreach (KeyValuePair<string, string> filter in stringFilters)
					{
						string value;
						if (!lobby.data.TryGetValue(filter.Key, out value) || value != filter.Value)
						{
							matches = false;
						}
					}
					if (matches && (resultCountFilter == 0 || found.Count < resultCountFilter))
					{
						found.Add(lobby.id);
					}
				}
			}
			resultCountFilter = 0;
			stringFilters.Clear();
			GalaxyInstance.Post(delegate
			{
				lastLobbyList = found;
				foreach (GlobalLobbyListListener listener in GalaxyInstance.Listeners<GlobalLobbyListListener>())
				{
					listener.OnLobbyList((uint)found.Count, result);
				}
			});
		}

		public GalaxyID GetLobbyByIndex(uint index)
		{
			if (index >= lastLobbyList.Count)
			{
				throw new GalaxyInstance.Error("Lobby index " + index + " is out of range");
			}
			return lastLobbyList[(int)index];
		}
	}

	public partial class IStats
	{
		private Dictionary<string, uint> unlockTimes = new Dictionary<string, uint>();

		public void SetAchievement(string name)
		{
			unlockTimes[name] = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}

		public void ClearAchievement(string name)
		{
			unlockTimes.Remove(name);
		}

		public void GetAchievement(string name, ref bool unlocked, ref uint unlockTime)
		{
			uint time;
			unlocked = unlockTimes.TryGetValue(name, out time);
			unlockTime = unlocked ? time : 0;
		}

		// Achievements live in this process; there is no server to upload them to.
		public void StoreStatsAndAchievements()
		{
		}

		// OnUserStatsAndAchievementsRetrieveSuccess follows for the signed-in user (failure when not signed in).
		public void RequestUserStatsAndAchievements()
		{
			bool signedIn = GalaxyInstance.User().IsSignedIn;
			GalaxyInstance.Post(delegate
			{
				foreach (IUserStatsAndAchievementsRetrieveListener listener in GalaxyInstance.Listeners<IUserStatsAndAchievementsRetrieveListener>())
				{
					if (signedIn)
					{
						listener.OnUserStatsAndAchievementsRetrieveSuccess(IUser.localUser);
					}
					else
					{
						listener.OnUserStatsAndAchievementsRetrieveFailure(IUser.localUser, IUserStatsAndAchievementsRetrieveListener.FailureReason.FAILURE_REASON_UNDEFINED);
					}
				}
			});
		}
	}

	public partial class INetworking
	{
		// Lobbies and the local user are in this process: no delay. Anything else is unknown (-1).
		public int GetPingWith(GalaxyID galaxyID)
		{
			if (galaxyID == IUser.localUser || GalaxyInstance.Matchmaking().HasLobby(galaxyID))
			{
				return 0;
			}
			return -1;
		}
	}

	public partial class IStorage
	{
		// The user's cloud storage is the folder galaxy-storage under Application.persistentDataPath.
		public void FileWrite(string fileName, byte[] data, uint dataSize)
		{
			string folder = Path.Combine(UnityEngine.Application.persistentDataPath, "galaxy-storage");
			Directory.CreateDirectory(folder);
			byte[] written = new byte[Math.Min(dataSize, (uint)data.Length)];
			Array.Copy(data, written, written.Length);
			File.WriteAllBytes(Path.Combine(folder, fileName), written);
		}
	}
}
