using UnityEngine.Networking;

/// <summary>
/// A further network part of a player's agent, fetched by the host when it seats a player; it carries nothing the
/// game reads.
/// </summary>
public partial class ObjectMultExtra : NetworkBehaviour
{
}
