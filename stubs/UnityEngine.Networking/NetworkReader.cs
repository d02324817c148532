// Stand-in for Unity's UNET NetworkReader: reads back, in order, what a NetworkWriter wrote (the Invoke* handlers
// of the game's generated-style code read their arguments with it).
using System;
using System.Text;

namespace UnityEngine.Networking
{
	public partial class NetworkReader
	{
		readonly byte[] m_Buffer;
		readonly int m_Start;
		readonly int m_End;
		int m_Position;

		public NetworkReader()
			: this(new byte[0])
		{
		}

		public NetworkReader(NetworkWriter writer)
			: this(writer.ToArray())
		{
		}

		public NetworkReader(byte[] buffer)
			: this(buffer, 0, buffer.Length)
		{
		}

		/// <summary>A reader over count bytes of buffer from offset (one message's payload).</summary>
		internal NetworkReader(byte[] buffer, int offset, int count)
		{
			m_Buffer = buffer;
			m_Start = offset;
			m_End = offset + count;
			m_Position = offset;
		}

		public uint Position
		{
			get { return (uint)(m_Position - m_Start); }
		}

		public int Length
		{
			get { return m_End - m_Start; }
		}

		public void SeekZero()
		{
			m_Position = m_Start;
		}

		byte Take()
		{
			if (m_Position >= m_End)
			{
				throw new IndexOutOfRangeException("NetworkReader: read past the end of the message (" + Length + " bytes)");
			}
			return m_Buffer[m_Position++];
		}

		ulong TakeLittleEndian(int byteCount)
		{
			ulong value = 0;
			for (int i = 0; i < byteCount; i++)
			{
				value |= (ulong)Take() << (8 * i);
			}
			return value;
		}

		public uint ReadPackedUInt32()
		{
			return (uint)ReadPackedUInt64();
		}

		public ulong ReadPackedUInt64()
		{
			// Seven bits per byte, low group first, with the high bit set while more bytes follow:
			// 300 arrives as 0xAC 0x02 and reads back as 2*128+44. UNET packs with a different
			// scheme, so only bytes packed this way read back correctly.
			ulong value = 0;
			int shift = 0;
			byte b;
			do
			{
				b = Take();
				value |= (ulong)(b & 0x7F) << shift;
				shift += 7;
			}
			while ((b & 0x80) != 0);
			return value;
		}

		public byte ReadByte()
		{
			return Take();
		}

		public sbyte ReadSByte()
		{
			return (sbyte)Take();
		}

		public char ReadChar()
		{
			// UNET reads a char as a single byte; here it takes two.
			return (char)TakeLittleEndian(2);
		}

		public bool ReadBoolean()
		{
			return Take() != 0;
		}

		public short ReadInt16()
		{
			return (short)TakeLittleEndian(2);
		}

		public ushort ReadUInt16()
		{
			return (ushort)TakeLittleEndian(2);
		}

		public int ReadInt32()
		{
			return (int)TakeLittleEndian(4);
		}

		public uint ReadUInt32()
		{
			return (uint)TakeLittleEndian(4);
		}

		public long ReadInt64()
		{
			return (long)TakeLittleEndian(8);
		}

		public ulong ReadUInt64()
		{
			return TakeLittleEndian(8);
		}

		public float ReadSingle()
		{
			return BitConverter.UInt32BitsToSingle(ReadUInt32());
		}

		public double ReadDouble()
		{
			return BitConverter.UInt64BitsToDouble(ReadUInt64());
		}

		public string ReadString()
		{
			// UNET prefixes a string, and an array read by ReadBytesAndSize, with a 16-bit length.
			// Here the length is packed.
			int count = (int)ReadPackedUInt32();
			byte[] bytes = ReadBytes(count);
			return Encoding.UTF8.GetString(bytes);
		}

		public byte[] ReadBytes(int count)
		{
			byte[] bytes = new byte[count];
			for (int i = 0; i < count; i++)
			{
				bytes[i] = Take();
			}
			return bytes;
		}

		/// <summary>An array written by WriteBytesFull/WriteBytesAndSize; null when it held no bytes (as in UNET).</summary>
		public byte[] ReadBytesAndSize()
		{
			int count = (int)ReadPackedUInt32();
			if (count == 0)
			{
				return null;
			}
			return ReadBytes(count);
		}

		public Vector2 ReadVector2()
		{
			float x = ReadSingle();
			float y = ReadSingle();
			return new Vector2(x, y);
		}

		public Vector3 ReadVector3()
		{
			float x = ReadSingle();
			float y = ReadSingle();
			float z = ReadSingle();
			return new Vector3(x, y, z);
		}

		public Vector4 ReadVector4()
		{
			float x = ReadSingle();
			float y = ReadSingle();
			float z = ReadSingle();
			float w = ReadSingle();
			return new Vector4(x, y, z, w);
		}

		public Quaternion ReadQuaternion()
		{
			float x = ReadSingle();
			float y = ReadSingle();
			float z = ReadSingle();
			float w = ReadSingle();
			return new Quaternion(x, y, z, w);
		}

		public Color ReadColor()
		{
			float r = ReadSingle();
			float g = ReadSingle();
			float b = ReadSingle();
			float a = ReadSingle();
			return new Color(r, g, b, a);
		}

		public Color32 ReadColor32()
		{
			byte r = ReadByte();
			byte g = ReadByte();
			byte b = ReadByte();
			byte a = ReadByte();
			return new Color32(r, g, b, a);
		}

		public NetworkInstanceId ReadNetworkId()
		{
			return new NetworkInstanceId(ReadPackedUInt32());
		}

		/// <summary>The object the netId names: the server's when a server runs here, else this client's.</summary>
		public NetworkIdentity ReadNetworkIdentity()
		{
			NetworkInstanceId netId = ReadNetworkId();
			if (netId.IsEmpty())
			{
				return null;
			}
			GameObject go = NetworkServer.active ? NetworkServer.FindLocalObject(netId) : ClientScene.FindLocalObject(netId);
			return go != null ? go.GetComponent<NetworkIdentity>() : null;
		}

		public GameObject ReadGameObject()
		{
			NetworkIdentity identity = ReadNetworkIdentity();
			return identity != null ? identity.gameObject : null;
		}

		public TMsg ReadMessage<TMsg>() where TMsg : MessageBase, new()
		{
			TMsg msg = new TMsg();
			msg.Deserialize(this);
			return msg;
		}
	}
}
