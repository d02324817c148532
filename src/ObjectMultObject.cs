using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// The networked record of an object (playfieldObject.ora): general-purpose values the server owns and the clients
/// read, which object kinds give their own meaning (a crate's supply type and lock, a train's start point), set on
/// the server through their Network* setters.
/// </summary>
public partial class ObjectMultObject : NetworkBehaviour
{
	public string objectString1 = "";
	public bool bool1;
	public Vector2 vector2_1;
	public bool onFire;

	public string NetworkobjectString1
	{
		get
		{
			return this.objectString1;
		}
		set
		{
			base.SetSyncVar(value, ref this.objectString1, 1u);
		}
	}

	public Vector2 Networkvector2_1
	{
		get
		{
			return this.vector2_1;
		}
		set
		{
			base.SetSyncVar(value, ref this.vector2_1, 2u);
		}
	}
}
