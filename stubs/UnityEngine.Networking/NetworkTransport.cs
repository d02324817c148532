// Stand-in for Unity's UNET low-level pieces (NetworkTransport, ConnectionConfig, LogFilter, Utility). Host-only
// there is no transport: no transport connection exists, so there is no round trip to measure.
using System.Collections.Generic;
using UnityEngine.Networking.Types;

namespace UnityEngine.Networking
{
	public static partial class NetworkTransport
	{
		/// <summary>NetworkError.WrongConnection: no transport connection has that id.</summary>
		const byte k_WrongConnection = 2;

		/// <summary>Round-trip time in ms of a transport connection. None exists here (the host's own is in-process).</summary>
		public static int GetCurrentRtt(int hostId, int connectionId, out byte error)
		{
			error = k_WrongConnection;
			return 0;
		}
	}

	/// <summary>Transport settings of a connection, set by the game before it starts a host or client.</summary>
	public partial class ConnectionConfig
	{
		public ushort PacketSize = 1440;
		public ushort MaxSentMessageQueueSize = 128;
		public byte NetworkDropThreshold = 5;
	}

	/// <summary>How much UNET logs; debug logging is off unless the level is lowered.</summary>
	public partial class LogFilter
	{
		public const int Debug = 1;
		public const int Info = 2;

		public static int currentLogLevel = Info;

		public static bool logDebug
		{
			get { return currentLogLevel <= Debug; }
		}
	}

	public partial class Utility
	{
		static readonly Dictionary<NetworkID, NetworkAccessToken> s_DictTokens = new Dictionary<NetworkID, NetworkAccessToken>();

		/// <summary>Keeps the access token a match gave for the network of that match.</summary>
		public static void SetAccessTokenForNetwork(NetworkID netId, NetworkAccessToken accessToken)
		{
			s_DictTokens[netId] = accessToken;
		}

		internal static void ForgetAll()
		{
			s_DictTokens.Clear();
		}
	}
}
