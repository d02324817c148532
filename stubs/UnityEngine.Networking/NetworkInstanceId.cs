// Stand-in for Unity's UNET NetworkInstanceId and NetworkHash128: the id the server gives each spawned object, and
// the asset id a spawn names its prefab by.
using System;

namespace UnityEngine.Networking
{
	[Serializable]
	public partial struct NetworkInstanceId : IEquatable<NetworkInstanceId>
	{
		/// <summary>The id no spawned object ever has; game code uses it for "no object".</summary>
		public static NetworkInstanceId Invalid = new NetworkInstanceId(uint.MaxValue);

		/// <summary>The id of an object that was never spawned.</summary>
		internal static NetworkInstanceId Zero = new NetworkInstanceId(0);

		readonly uint m_Value;

		public NetworkInstanceId(uint value)
		{
			m_Value = value;
		}

		public uint Value
		{
			get { return m_Value; }
		}

		public bool IsEmpty()
		{
			return m_Value == 0;
		}

		public bool Equals(NetworkInstanceId other)
		{
			return m_Value == other.m_Value;
		}

		public override bool Equals(object obj)
		{
			return obj is NetworkInstanceId other && m_Value == other.m_Value;
		}

		public override int GetHashCode()
		{
			return (int)m_Value;
		}

		public static bool operator ==(NetworkInstanceId c1, NetworkInstanceId c2)
		{
			return c1.m_Value == c2.m_Value;
		}

		public static bool operator !=(NetworkInstanceId c1, NetworkInstanceId c2)
		{
			return c1.m_Value != c2.m_Value;
		}

		public override string ToString()
		{
			return m_Value.ToString();
		}
	}

	/// <summary>
	/// The asset id of a spawnable prefab. In Unity it comes from the prefab asset; with no asset database here an
	/// object carries the one its spawn named, or none (all zero). Host-only, no peer needs it to pick a prefab.
	/// </summary>
	[Serializable]
	public partial struct NetworkHash128
	{
		ulong high;
		ulong low;

		public bool IsValid()
		{
			return high != 0 || low != 0;
		}

		public override string ToString()
		{
			return high.ToString("x16") + low.ToString("x16");
		}
	}
}
