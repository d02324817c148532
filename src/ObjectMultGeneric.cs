using UnityEngine.Networking;

/// <summary>
/// The networked record of a playfield piece that is not an agent or an object (a conveyor belt): whether it works.
/// </summary>
public partial class ObjectMultGeneric : NetworkBehaviour
{
	public bool functional;
}
