using UnityEngine.Networking;

/// <summary>
/// The network visibility part of an agent (agent.networkVisibility2): marks the agent as one whose sending depends
/// on the players' distance (see ObjectMultAgent.RefreshAll).
/// </summary>
public partial class NetworkVisibility2 : NetworkBehaviour
{
}
