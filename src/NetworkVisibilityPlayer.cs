using UnityEngine.Networking;

/// <summary>
/// The network visibility part of a player's agent: which player that client's camera follows (0: its own), around
/// whom ObjectMultAgent picks what the client is sent.
/// </summary>
public partial class NetworkVisibilityPlayer : NetworkBehaviour
{
	public int followedPlayerColor;
}
