// Stand-in for Unity's UNET NetworkWriter: a growing byte buffer the game's generated-style code fills with a
// message (header, hash, netId, arguments) before handing it to SendCommandInternal/SendRPCInternal.
using System;
using System.Text;

namespace UnityEngine.Networking
{
	public partial class NetworkWriter
	{
		byte[] m_Buffer = new byte[64];
		int m_Position;
		int m_Length;

		public NetworkWriter()
		{
		}

		/// <summary>Where the next byte goes.</summary>
		public short Position
		{
			get { return (short)m_Position; }
		}

		/// <summary>A copy of every byte written so far.</summary>
		public byte[] ToArray()
		{
			byte[] copy = new byte[m_Length];
			Array.Copy(m_Buffer, copy, m_Length);
			return copy;
		}

		/// <summary>Starts writing again from the beginning, keeping the length for a later overwrite.</summary>
		public void SeekZero()
		{
			m_Position = 0;
		}

		/// <summary>Message header: a size placeholder, then the message type (as the game's Call* code writes by hand).</summary>
		public void StartMessage(short msgType)
		{
			SeekZero();
			m_Length = 0;
			Write((ushort)0);
			Write(msgType);
		}

		/// <summary>Puts the payload size (everything after the 4-byte header) into the placeholder.</summary>
		public void FinishMessage()
		{
			int end = m_Position;
			ushort size = (ushort)(m_Length - 4);
			m_Position = 0;
			Write(size);
			m_Position = end;
		}

		void Put(byte value)
		{
			if (m_Position >= m_Buffer.Length)
			{
				Array.Resize(ref m_Buffer, m_Buffer.Length * 2);
			}
			m_Buffer[m_Position++] = value;
			if (m_Position > m_Length)
			{
				m_Length = m_Position;
			}
		}

		void PutLittleEndian(ulong value, int byteCount)
		{
			for (int i = 0; i < byteCount; i++)
			{
				Put((byte)(value >> (8 * i)));
			}
		}

		/// <summary>Seven bits per byte, high bit set while more follow: small numbers take one byte.</summary>
		public void WritePackedUInt32(uint value)
		{
			WritePackedUInt64(value);
		}

		public void WritePackedUInt64(ulong value)
		{
			while (value >= 0x80)
			{
				Put((byte)(value | 0x80));
				value >>= 7;
			}
			Put((byte)value);
		}

		public void Write(byte value)
		{
			Put(value);
		}

		public void Write(sbyte value)
		{
			Put((byte)value);
		}

		public void Write(char value)
		{
			PutLittleEndian(value, 2);
		}

		public void Write(bool value)
		{
			Put((byte)(value ? 1 : 0));
		}

		public void Write(short value)
		{
			PutLittleEndian((ulong)(ushort)value, 2);
		}

		public void Write(ushort value)
		{
			PutLittleEndian(value, 2);
		}

		public void Write(int value)
		{
			PutLittleEndian((ulong)(uint)value, 4);
		}

		public void Write(uint value)
		{
			PutLittleEndian(value, 4);
		}

		public void Write(long value)
		{
			PutLittleEndian((ulong)value, 8);
		}

		public void Write(ulong value)
		{
			PutLittleEndian(value, 8);
		}

		public void Write(float value)
		{
			Write(BitConverter.SingleToUInt32Bits(value));
		}

		public void Write(double value)
		{
			Write(BitConverter.DoubleToUInt64Bits(value));
		}

		/// <summary>UTF-8 bytes after their count; a null string goes out as "" (as in UNET).</summary>
		public void Write(string value)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(value ?? "");
			WritePackedUInt32((uint)bytes.Length);
			Write(bytes, 0, bytes.Length);
		}

		public void Write(byte[] buffer, int count)
		{
			Write(buffer, 0, count);
		}

		public void Write(byte[] buffer, int offset, int count)
		{
			for (int i = 0; i < count; i++)
			{
				Put(buffer[offset + i]);
			}
		}

		/// <summary>The first count bytes after their count; ReadBytesAndSize gives null back for none.</summary>
		public void WriteBytesAndSize(byte[] buffer, int count)
		{
			if (buffer == null || count == 0)
			{
				WritePackedUInt32(0);
				return;
			}
			WritePackedUInt32((uint)count);
			Write(buffer, 0, count);
		}

		/// <summary>The whole array after its length.</summary>
		public void WriteBytesFull(byte[] buffer)
		{
			WriteBytesAndSize(buffer, buffer == null ? 0 : buffer.Length);
		}

		public void Write(Vector2 value)
		{
			Write(value.x);
			Write(value.y);
		}

		public void Write(Vector3 value)
		{
			Write(value.x);
			Write(value.y);
			Write(value.z);
		}

		public void Write(Vector4 value)
		{
			Write(value.x);
			Write(value.y);
			Write(value.z);
			Write(value.w);
		}

		public void Write(Quaternion value)
		{
			Write(value.x);
			Write(value.y);
			Write(value.z);
			Write(value.w);
		}

		public void Write(Color value)
		{
			Write(value.r);
			Write(value.g);
			Write(value.b);
			Write(value.a);
		}

		public void Write(Color32 value)
		{
			Write(value.r);
			Write(value.g);
			Write(value.b);
			Write(value.a);
		}

		public void Write(NetworkInstanceId value)
		{
			WritePackedUInt32(value.Value);
		}

		/// <summary>An object goes by the netId of its NetworkIdentity (0 for none); the reader finds it again by that id.</summary>
		public void Write(NetworkIdentity value)
		{
			Write(value != null ? value.netId : NetworkInstanceId.Zero);
		}

		public void Write(GameObject value)
		{
			Write(value != null ? value.GetComponent<NetworkIdentity>() : null);
		}

		public void Write(MessageBase msg)
		{
			msg.Serialize(this);
		}
	}
}
