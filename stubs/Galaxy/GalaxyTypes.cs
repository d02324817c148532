// Stand-in for GOG Galaxy's Galaxy.Api value types (GalaxyID, InitParams) and lobby enums.
using System;

namespace Galaxy.Api
{
	// A 64-bit ID: the top byte holds the ID type, the rest the "real" ID.
	public partial class GalaxyID : IEquatable<GalaxyID>
	{
		public enum IDType
		{
			ID_TYPE_UNASSIGNED = 0,
			ID_TYPE_LOBBY = 1,
			ID_TYPE_USER = 2,
		}

		private const ulong realIDMask = 0x00FFFFFFFFFFFFFFUL;

		private readonly ulong value;

		public GalaxyID(ulong id)
		{
			value = id;
		}

		public static GalaxyID FromRealID(IDType type, ulong id)
		{
			return new GalaxyID(((ulong)type << 56) | (id & realIDMask));
		}

		public ulong GetRealID()
		{
			return value & realIDMask;
		}

		public bool Equals(GalaxyID other)
		{
			return !ReferenceEquals(other, null) && value == other.value;
		}

		public override bool Equals(object other)
		{
			return Equals(other as GalaxyID);
		}

		public override int GetHashCode()
		{
			return value.GetHashCode();
		}

		public override string ToString()
		{
			return value.ToString();
		}

		public static bool operator ==(GalaxyID x, GalaxyID y)
		{
			if (ReferenceEquals(x, null))
			{
				return ReferenceEquals(y, null);
			}
			return x.Equals(y);
		}

		public static bool operator !=(GalaxyID x, GalaxyID y)
		{
			return !(x == y);
		}
	}

	public partial class InitParams
	{
		public string clientID;
		public string clientSecret;

		public InitParams(string clientID, string clientSecret)
		{
			this.clientID = clientID;
			this.clientSecret = clientSecret;
		}
	}

	/// <summary>
	/// Only the public type is defined in this stub; the SDK also has private and friends-only
	/// lobby types.
	/// </summary>
	public enum LobbyType
	{
		LOBBY_TYPE_PUBLIC = 2,
	}

	public enum LobbyTopologyType
	{
		LOBBY_TOPOLOGY_TYPE_STAR = 1,
	}

	/// <summary>
	/// Only equality is defined in this stub; the SDK also has not-equal and ordering comparisons.
	/// </summary>
	public enum LobbyComparisonType
	{
		LOBBY_COMPARISON_TYPE_EQUAL = 0,
	}

	public enum LobbyCreateResult
	{
		LOBBY_CREATE_RESULT_SUCCESS = 0,
		LOBBY_CREATE_RESULT_ERROR = 1,
	}

	public enum LobbyEnterResult
	{
		LOBBY_ENTER_RESULT_SUCCESS = 0,
		LOBBY_ENTER_RESULT_LOBBY_DOES_NOT_EXIST = 1,
		LOBBY_ENTER_RESULT_LOBBY_IS_FULL = 2,
		LOBBY_ENTER_RESULT_ERROR = 3,
	}

	public enum LobbyListResult
	{
		LOBBY_LIST_RESULT_SUCCESS = 0,
		LOBBY_LIST_RESULT_ERROR = 1,
	}
}
