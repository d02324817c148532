// Stand-in for Unity's UNET attributes (Command, ClientRpc, TargetRpc, SyncVar, NetworkSettings): markers the
// game's hand-written networking code carries; the stand-in reads NetworkSettings, the rest only mark methods/fields.
using System;

namespace UnityEngine.Networking
{
	/// <summary>A method a client asks the server to run.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public partial class CommandAttribute : Attribute
	{
		public int channel = 0;
	}

	/// <summary>A method the server runs on every client.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public partial class ClientRpcAttribute : Attribute
	{
		public int channel = 0;
	}

	/// <summary>A method the server runs on one client's connection.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public partial class TargetRpcAttribute : Attribute
	{
		public int channel = 0;
	}

	/// <summary>A field the server keeps in step on the clients; hook names a method called with the new value.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public partial class SyncVarAttribute : Attribute
	{
		public string hook;
	}

	/// <summary>Channel and update interval of a NetworkBehaviour's state updates.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public partial class NetworkSettingsAttribute : Attribute
	{
		public int channel = 0;
		public float sendInterval = 0.1f;
	}
}
