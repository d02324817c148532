// Stand-in for Steamworks.NET's SteamMatchmaking: lobbies kept in memory in this process, answers queued for SteamAPI.RunCallbacks().
using System.Collections.Generic;

namespace Steamworks
{
	public static partial class SteamMatchmaking
	{
		private class Lobby
		{
			public CSteamID id;
			public ELobbyType type;
			public int maxMembers;
			public CSteamID owner;
			public Dictionary<string, string> data = new Dictionary<string, string>();
		}

		// Lobby IDs: public universe, chat account type, lobby instance flag; numbered from 1.
		private const ulong lobbyIDBase = 0x0174_0000_0000_0000UL;

		// Only the local user exists, so a lobby lives while that user is in it.
		private static Dictionary<ulong, Lobby> lobbies = new Dictionary<ulong, Lobby>();
		private static ulong lastLobbyNumber;
		private static List<CSteamID> lastLobbyList = new List<CSteamID>();

		static SteamMatchmaking()
		{
			UnityEngine.EngineHost.resetting += Clear;
		}

		internal static void Clear()
		{
			lobbies.Clear();
			lastLobbyList.Clear();
		}

		// Answers LobbyCreated_t (call result and callback), then LobbyEnter_t for the creator.
		public static SteamAPICall_t CreateLobby(ELobbyType eLobbyType, int cMaxMembers)
		{
			SteamAPICall_t call = CallbackDispatcher.NewCall();
			LobbyCreated_t created = new LobbyCreated_t();
			if (cMaxMembers < 1 || cMaxMembers > 250)
			{
				created.m_eResult = EResult.k_EResultInvalidParam;
				CallbackDispatcher.Post(created, call, true);
				return call;
			}
			lastLobbyNumber++;
			Lobby lobby = new Lobby();
			lobby.id = new CSteamID(lobbyIDBase + lastLobbyNumber);
			lobby.type = eLobbyType;
			lobby.maxMembers = cMaxMembers;
			lobby.owner = SteamUser.localUser;
			lobbies[lobby.id.m_SteamID] = lobby;
			created.m_eResult = EResult.k_EResultOK;
			created.m_ulSteamIDLobby = lobby.id.m_SteamID;
			CallbackDispatcher.Post(created, call, true);
			LobbyEnter_t entered = new LobbyEnter_t();
			entered.m_ulSteamIDLobby = lobby.id.m_SteamID;
			entered.m_EChatRoomEnterResponse = (uint)EChatRoomEnterResponse.k_EChatRoomEnterResponseSuccess;
			CallbackDispatcher.Post(entered, SteamAPICall_t.Invalid, true);
			return call;
		}

		// Only the owner may write; every member (here the local user) then gets LobbyDataUpdate_t.
		public static bool SetLobbyData(CSteamID steamIDLobby, string pchKey, string pchValue)
		{
			Lobby lobby;
			if (!lobbies.TryGetValue(steamIDLobby.m_SteamID, out lobby) || lobby.owner != SteamUser.localUser || pchKey == null)
			{
				return false;
			}
			lobby.data[pchKey] = pchValue ?? "";
			PostDataUpdate(steamIDLobby, true);
			return true;
		}

		public static string GetLobbyData(CSteamID steamIDLobby, string pchKey)
		{
			Lobby lobby;
			string value;
			if (pchKey != null && lobbies.TryGetValue(steamIDLobby.m_SteamID, out lobby) && lobby.data.TryGetValue(pchKey, out value))
			{
				return value;
			}
			return "";
		}

		// Answers LobbyDataUpdate_t, with m_bSuccess 0 when the lobby no longer exists.
		public static bool RequestLobbyData(CSteamID steamIDLobby)
		{
			if (steamIDLobby == CSteamID.Nil)
			{
				return false;
			}
			PostDataUpdate(steamIDLobby, lobbies.ContainsKey(steamIDLobby.m_SteamID));
			return true;
		}

		private static void PostDataUpdate(CSteamID steamIDLobby, bool success)
		{
			LobbyDataUpdate_t update = new LobbyDataUpdate_t();
			update.m_ulSteamIDLobby = steamIDLobby.m_SteamID;
			update.m_bSuccess = (byte)(success ? 1 : 0);
			CallbackDispatcher.Post(update, SteamAPICall_t.Invalid, true);
		}

		// The local user was the only member, so the lobby goes away.
		public static void LeaveLobby(CSteamID steamIDLobby)
		{
			lobbies.Remove(steamIDLobby.m_SteamID);
		}

		// Every lobby here is in this process, at distance zero, so each distance setting admits all of them.
		public static void AddRequestLobbyListDistanceFilter(ELobbyDistanceFilter eLobbyDistanceFilter)
		{
		}

		// Answers LobbyMatchList_t (call result and callback) with the public lobbies that have a free place;
		// GetLobbyByIndex reads that list once it is delivered.
		public static SteamAPICall_t RequestLobbyList()
		{
			SteamAPICall_t call = CallbackDispatcher.NewCall();
			List<CSteamID> found = new List<CSteamID>();
			foreach (Lobby lobby in lobbies.Values)
			{
				if (lobby.type == ELobbyType.k_ELobbyTypePublic && lobby.maxMembers > 1)
				{
					found.Add(lobby.id);
				}
			}
			LobbyMatchList_t list = new LobbyMatchList_t();
			list.m_nLobbiesMatching = (uint)found.Count;
			CallbackDispatcher.Post(list, call, true, delegate
			{
				lastLobbyList = found;
			});
			return call;
		}

		public static CSteamID GetLobbyByIndex(int iLobby)
		{
			if (iLobby < 0 || iLobby >= lastLobbyList.Count)
			{
				return CSteamID.Nil;
			}
			return lastLobbyList[iLobby];
		}
	}
}
