// Stand-in for Unity's UNET UnityEngine.Networking.Types: the ids and the access token the matchmaker hands out.
namespace UnityEngine.Networking.Types
{
	/// <summary>Id of a match.</summary>
	public enum NetworkID : ulong
	{
		Invalid = ulong.MaxValue
	}

	/// <summary>Id of one member (node) of a match.</summary>
	public enum NodeID : ushort
	{
		Invalid = 0
	}

	/// <summary>The token a match member proves its membership with.</summary>
	public partial class NetworkAccessToken
	{
		public byte[] array;

		public NetworkAccessToken(byte[] array)
		{
			this.array = array;
		}
	}
}
