// Stand-in for Unity's UNET matchmaker client (NetworkMatch, MatchInfo, MatchInfoSnapshot). No matchmaking service
// is contacted: the matches live in this process's memory, and each request is answered through the callback the
// caller passed, one frame later (as a web reply would come back later).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Networking.Types;

namespace UnityEngine.Networking.Match
{
	public partial class NetworkMatch : MonoBehaviour
	{
		public delegate void BasicResponseDelegate(bool success, string extendedInfo);

		public delegate void DataResponseDelegate<T>(bool success, string extendedInfo, T responseData);

		class MatchRecord
		{
			public NetworkID networkId;
			public string name;
			public uint size;
			public bool advertise;
			public string password;
			public int domain;
			public NodeID hostNodeId;
			public List<NodeID> nodes = new List<NodeID>();
		}

		static readonly List<MatchRecord> s_Matches = new List<MatchRecord>();
		static ulong s_NextNetworkId = 1;
		static ushort s_NextNodeId = 1;

		/// <summary>The matchmaking service address (NetworkManager.SetMatchHost); kept, never contacted.</summary>
		public Uri baseUri;

		public Coroutine CreateMatch(string matchName, uint matchSize, bool matchAdvertise, string matchPassword, string publicClientAddress, string privateClientAddress, int eloScoreForMatch, int requestDomain, DataResponseDelegate<MatchInfo> callback)
		{
			if (string.IsNullOrEmpty(matchName))
			{
				return Answer(() => callback(false, "Match name is empty", null));
			}
			MatchRecord match = new MatchRecord();
			match.networkId = (NetworkID)s_NextNetworkId++;
			match.name = matchName;
			match.size = matchSize;
			match.advertise = matchAdvertise;
			match.password = matchPassword ?? "";
			match.domain = requestDomain;
			match.hostNodeId = NewNode();
			match.nodes.Add(match.hostNodeId);
			s_Matches.Add(match);
			MatchInfo info = new MatchInfo(match.networkId, match.hostNodeId, requestDomain);
			return Answer(() => callback(true, "", info));
		}

		public Coroutine JoinMatch(NetworkID netId, string matchPassword, string publicClientAddress, string privateClientAddress, int eloScoreForClient, int requestDomain, DataResponseDelegate<MatchInfo> callback)
		{
			MatchRecord match = Find(netId, requestDomain);
			if (match == null)
			{
				return Answer(() => callback(false, "Match not found", null));
			}
			if (match.password != (matchPassword ?? ""))
			{
				return Answer(() => callback(false, "Wrong password", null));
			}
			if (match.nodes.Count >= match.size)
			{
				return Answer(() => callback(false, "Match is full", null));
			}
			NodeID nodeId = NewNode();
			match.nodes.Add(nodeId);
			MatchInfo info = new MatchInfo(match.networkId, nodeId, requestDomain);
			return Answer(() => callback(true, "", info));
		}

		public Coroutine DestroyMatch(NetworkID netId, int requestDomain, BasicResponseDelegate callback)
		{
			MatchRecord match = Find(netId, requestDomain);
			if (match == null)
			{
				return Answer(() => callback(false, "Match not found"));
			}
			s_Matches.Remove(match);
			return Answer(() => callback(true, ""));
		}

		/// <summary>Lists the advertised matches of the domain whose name contains the filter, one page of them.</summary>
		public Coroutine ListMatches(int startPageNumber, int resultPageSize, string matchNameFilter, bool filterOutPrivateMatchesFromResults, int eloScoreTarget, int requestDomain, DataResponseDelegate<List<MatchInfoSnapshot>> callback)
		{
			List<MatchInfoSnapshot> found = new List<MatchInfoSnapshot>();
			int skip = startPageNumber * resultPageSize;
			foreach (MatchRecord match in s_Matches)
			{
				if (match.domain != requestDomain || !match.advertise)
				{
					continue;
				}
				if (!string.IsNullOrEmpty(matchNameFilter) && !match.name.Contains(matchNameFilter))
				{
					continue;
				}
				bool isPrivate = match.password != "";
				if (filterOutPrivateMatchesFromResults && isPrivate)
				{
					continue;
				}
				if (skip > 0)
				{
					skip--;
					continue;
				}
				if (found.Count >= resultPageSize)
				{
					break;
				}
				MatchInfoSnapshot snapshot = new MatchInfoSnapshot();
				snapshot.networkId = match.networkId;
				snapshot.name = match.name;
				snapshot.maxSize = (int)match.size;
				snapshot.currentSize = match.nodes.Count;
				snapshot.isPrivate = isPrivate;
				found.Add(snapshot);
			}
			return Answer(() => callback(true, "", found));
		}

		/// <summary>A member leaves its match; when the host leaves, the match is gone.</summary>
		internal static void DropConnection(NetworkID netId, NodeID dropNodeId, int requestDomain)
		{
			// Unity's DropConnection is a public request answered through a callback one frame
			// later. This one is internal and static, acts at once and answers nothing.
			MatchRecord match = Find(netId, requestDomain);
			if (match == null)
			{
				return;
			}
			if (dropNodeId == match.hostNodeId)
			{
				s_Matches.Remove(match);
			}
			else
			{
				match.nodes.Remove(dropNodeId);
			}
		}

		internal static void ForgetAll()
		{
			s_Matches.Clear();
			s_NextNetworkId = 1;
			s_NextNodeId = 1;
		}

		static MatchRecord Find(NetworkID netId, int domain)
		{
			foreach (MatchRecord match in s_Matches)
			{
				if (match.networkId == netId && match.domain == domain)
				{
					return match;
				}
			}
			return null;
		}

		static NodeID NewNode()
		{
			return (NodeID)s_NextNodeId++;
		}

		Coroutine Answer(Action reply)
		{
			return StartCoroutine(AnswerNextFrame(reply));
		}

		IEnumerator AnswerNextFrame(Action reply)
		{
			yield return null;
			reply();
		}
	}

	/// <summary>What a created or joined match gives its member: the match, the member's node and its access token.</summary>
	public partial class MatchInfo
	{
		/// <summary>
		/// Unity's MatchInfo also carries the relay address, port and usingRelay flag that the
		/// service returns. This one has none of them, and CreateMatch and JoinMatch ignore the
		/// client addresses and Elo score they are given.
		/// </summary>
		public NetworkID networkId { get; private set; }
		public NodeID nodeId { get; private set; }
		public NetworkAccessToken accessToken { get; private set; }
		public int domain { get; private set; }

		internal MatchInfo(NetworkID networkId, NodeID nodeId, int domain)
		{
			this.networkId = networkId;
			this.nodeId = nodeId;
			this.domain = domain;
			// Unity gets the access token from the service. Here it is built locally, with the
			// network ID in the first eight bytes and the node ID in the next two.
			byte[] token = new byte[64];
			BitConverter.GetBytes((ulong)networkId).CopyTo(token, 0);
			BitConverter.GetBytes((ushort)nodeId).CopyTo(token, 8);
			accessToken = new NetworkAccessToken(token);
		}
	}

	/// <summary>One listed match.</summary>
	public partial class MatchInfoSnapshot
	{
		public NetworkID networkId { get; internal set; }
		public string name { get; internal set; }
		public int maxSize { get; internal set; }
		public int currentSize { get; internal set; }
		public bool isPrivate { get; internal set; }
	}
}
