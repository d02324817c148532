// Stand-in for Steamworks.NET's handle structs and enums (CSteamID, AppId_t, PublishedFileId_t, EResult, ...): plain values.
using System;

namespace Steamworks
{
	[Serializable]
	public partial struct CSteamID : IEquatable<CSteamID>
	{
		public static readonly CSteamID Nil = new CSteamID();

		public ulong m_SteamID;

		public CSteamID(ulong ulSteamID)
		{
			m_SteamID = ulSteamID;
		}

		public bool Equals(CSteamID other)
		{
			return m_SteamID == other.m_SteamID;
		}

		public override bool Equals(object other)
		{
			return other is CSteamID && Equals((CSteamID)other);
		}

		public override int GetHashCode()
		{
			return m_SteamID.GetHashCode();
		}

		public override string ToString()
		{
			return m_SteamID.ToString();
		}

		public static bool operator ==(CSteamID x, CSteamID y)
		{
			return x.m_SteamID == y.m_SteamID;
		}

		public static bool operator !=(CSteamID x, CSteamID y)
		{
			return !(x == y);
		}
	}

	[Serializable]
	public partial struct AppId_t : IEquatable<AppId_t>
	{
		/// <summary>
		/// Unlike Steamworks.NET's AppId_t, this stub has no == or != operator, so two values can
		/// only be compared with Equals.
		/// </summary>
		public static readonly AppId_t Invalid = new AppId_t(0);

		public uint m_AppId;

		public AppId_t(uint value)
		{
			m_AppId = value;
		}

		public static explicit operator AppId_t(uint value)
		{
			return new AppId_t(value);
		}

		public bool Equals(AppId_t other)
		{
			return m_AppId == other.m_AppId;
		}

		public override bool Equals(object other)
		{
			return other is AppId_t && Equals((AppId_t)other);
		}

		public override int GetHashCode()
		{
			return m_AppId.GetHashCode();
		}

		public override string ToString()
		{
			return m_AppId.ToString();
		}
	}

	// Kept inside the game's saved chunk packs, campaigns and characters (BinaryFormatter), hence [Serializable].
	[Serializable]
	public partial struct PublishedFileId_t : IEquatable<PublishedFileId_t>
	{
		public static readonly PublishedFileId_t Invalid = new PublishedFileId_t(0xFFFFFFFFFFFFFFFF);

		public ulong m_PublishedFileId;

		public PublishedFileId_t(ulong value)
		{
			m_PublishedFileId = value;
		}

		public bool Equals(PublishedFileId_t other)
		{
			return m_PublishedFileId == other.m_PublishedFileId;
		}

		public override bool Equals(object other)
		{
			return other is PublishedFileId_t && Equals((PublishedFileId_t)other);
		}

		public override int GetHashCode()
		{
			return m_PublishedFileId.GetHashCode();
		}

		public override string ToString()
		{
			return m_PublishedFileId.ToString();
		}

		public static bool operator ==(PublishedFileId_t x, PublishedFileId_t y)
		{
			return x.m_PublishedFileId == y.m_PublishedFileId;
		}

		public static bool operator !=(PublishedFileId_t x, PublishedFileId_t y)
		{
			return !(x == y);
		}
	}

	public partial struct UGCUpdateHandle_t
	{
		/// <summary>
		/// This stub gives UGCUpdateHandle_t and SteamAPICall_t no equality operators, unlike
		/// Steamworks.NET, where both define == and !=.
		/// </summary>
		public static readonly UGCUpdateHandle_t Invalid = new UGCUpdateHandle_t(0);

		public ulong m_UGCUpdateHandle;

		public UGCUpdateHandle_t(ulong value)
		{
			m_UGCUpdateHandle = value;
		}

		public override string ToString()
		{
			return m_UGCUpdateHandle.ToString();
		}
	}

	public partial struct SteamAPICall_t
	{
		public static readonly SteamAPICall_t Invalid = new SteamAPICall_t(0);

		public ulong m_SteamAPICall;

		public SteamAPICall_t(ulong value)
		{
			m_SteamAPICall = value;
		}

		public override string ToString()
		{
			return m_SteamAPICall.ToString();
		}
	}

	public enum EResult
	{
		k_EResultOK = 1,
		k_EResultFail = 2,
		k_EResultNoConnection = 3,
		k_EResultInvalidParam = 8,
		k_EResultFileNotFound = 9,
	}

	[Flags]
	public enum EFriendFlags
	{
		k_EFriendFlagAll = 0xFFFF,
	}

	public enum EPersonaState
	{
		k_EPersonaStateOffline = 0,
		k_EPersonaStateOnline = 1,
	}

	public enum ELobbyType
	{
		k_ELobbyTypePublic = 2,
	}

	public enum ELobbyDistanceFilter
	{
		k_ELobbyDistanceFilterClose = 0,
		k_ELobbyDistanceFilterFar = 2,
		k_ELobbyDistanceFilterWorldwide = 3,
	}

	public enum EChatRoomEnterResponse
	{
		k_EChatRoomEnterResponseSuccess = 1,
	}

	public enum EWorkshopFileType
	{
		k_EWorkshopFileTypeCommunity = 0,
	}

	[Flags]
	public enum EItemState
	{
		k_EItemStateNone = 0,
		k_EItemStateSubscribed = 1,
		k_EItemStateInstalled = 4,
	}

	public enum EItemUpdateStatus
	{
		k_EItemUpdateStatusInvalid = 0,
		k_EItemUpdateStatusCommittingChanges = 5,
	}

	public enum EGamepadTextInputMode
	{
		k_EGamepadTextInputModeNormal = 0,
		k_EGamepadTextInputModePassword = 1,
	}

	public enum EGamepadTextInputLineMode
	{
		k_EGamepadTextInputLineModeSingleLine = 0,
		k_EGamepadTextInputLineModeMultipleLines = 1,
	}
}
