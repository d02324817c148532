// The array writers and readers of the network messages ObjectMult sends, as Unity's network code generator
// emits them in the namespace Unity. Every array goes out as a ushort count followed by its elements (a null
// array as an empty one), so the one reader per element type reads what any of its writers wrote.
using UnityEngine;
using UnityEngine.Networking;

namespace Unity
{
	/// <summary>
	/// Holds only static methods and no fields, so calls share no state. Every writer appends to
	/// the NetworkWriter's buffer and every reader advances the NetworkReader, so a message must
	/// read its arrays in the same order, and with the same element type, as it wrote them.
	/// </summary>
	public class GeneratedNetworkCode
	{
		/// <summary>
		/// The length is cast to ushort, so an array must stay at 65535 elements or fewer: with
		/// 70000 elements the count sent is 70000 - 65536 = 4464 while all 70000 strings still
		/// follow, and the reader stops after 4464, leaving the rest to be read as whatever field
		/// comes next.
		/// </summary>
		public static void _WriteArrayString_None(NetworkWriter writer, string[] value)
		{
			if (value == null)
			{
				writer.Write((ushort)0);
				return;
			}
			writer.Write((ushort)value.Length);
			for (int i = 0; i < value.Length; i++)
			{
				writer.Write(value[i]);
			}
		}

		/// <summary>
		/// The count is read as an unsigned 16-bit value, so it runs from 0 to 65535 and is never
		/// negative; the result is never null, so callers can index or loop over it without a null
		/// test, and elements fill from index 0 in sent order.
		/// </summary>
		public static string[] _ReadArrayString_None(NetworkReader reader)
		{
			int count = reader.ReadUInt16();
			string[] array = new string[count];
			for (int i = 0; i < count; i++)
			{
				array[i] = reader.ReadString();
			}
			return array;
		}

		/// <summary>
		/// Each element is cast to uint and written in packed form, where small non-negative values
		/// take fewer bytes than large ones; a negative int becomes a large uint (-1 becomes
		/// 4294967295) and so takes the longest form.
		/// </summary>
		public static void _WriteArrayInt32_None(NetworkWriter writer, int[] value)
		{
			if (value == null)
			{
				writer.Write((ushort)0);
				return;
			}
			writer.Write((ushort)value.Length);
			for (int i = 0; i < value.Length; i++)
			{
				writer.WritePackedUInt32((uint)value[i]);
			}
		}

		/// <summary>
		/// The (int) cast undoes the writer's (uint) cast bit for bit, so 4294967295 read back
		/// becomes -1 again; this packed read must be paired with the packed write above, not with
		/// a plain fixed-width int write.
		/// </summary>
		public static int[] _ReadArrayInt32_None(NetworkReader reader)
		{
			int count = reader.ReadUInt16();
			int[] array = new int[count];
			for (int i = 0; i < count; i++)
			{
				array[i] = (int)reader.ReadPackedUInt32();
			}
			return array;
		}

		/// <summary>
		/// Each bool goes out through its own Write call, one value per element, with no bit
		/// packing across elements.
		/// </summary>
		public static void _WriteArrayBoolean_None(NetworkWriter writer, bool[] value)
		{
			if (value == null)
			{
				writer.Write((ushort)0);
				return;
			}
			writer.Write((ushort)value.Length);
			for (int i = 0; i < value.Length; i++)
			{
				writer.Write(value[i]);
			}
		}

		public static bool[] _ReadArrayBoolean_None(NetworkReader reader)
		{
			int count = reader.ReadUInt16();
			bool[] array = new bool[count];
			for (int i = 0; i < count; i++)
			{
				array[i] = reader.ReadBoolean();
			}
			return array;
		}

		/// <summary>
		/// Floats are written at fixed width, not packed, so every element costs the same whatever
		/// its value.
		/// </summary>
		public static void _WriteArraySingle_None(NetworkWriter writer, float[] value)
		{
			if (value == null)
			{
				writer.Write((ushort)0);
				return;
			}
			writer.Write((ushort)value.Length);
			for (int i = 0; i < value.Length; i++)
			{
				writer.Write(value[i]);
			}
		}

		public static float[] _ReadArraySingle_None(NetworkReader reader)
		{
			int count = reader.ReadUInt16();
			float[] array = new float[count];
			for (int i = 0; i < count; i++)
			{
				array[i] = reader.ReadSingle();
			}
			return array;
		}

		/// <summary>
		/// Shorts use the fixed-width Write(short), unlike the int arrays above, which use the
		/// packed form; here -1 costs no more than 0.
		/// </summary>
		public static void _WriteArrayInt16_None(NetworkWriter writer, short[] value)
		{
			if (value == null)
			{
				writer.Write((ushort)0);
				return;
			}
			writer.Write((ushort)value.Length);
			for (int i = 0; i < value.Length; i++)
			{
				writer.Write(value[i]);
			}
		}

		public static short[] _ReadArrayInt16_None(NetworkReader reader)
		{
			int count = reader.ReadUInt16();
			short[] array = new short[count];
			for (int i = 0; i < count; i++)
			{
				array[i] = reader.ReadInt16();
			}
			return array;
		}

		/// <summary>
		/// Instance ids are written with Write(NetworkInstanceId), and the matching reader uses
		/// ReadNetworkId; the two must stay paired, since they share the id's layout.
		/// </summary>
		public static void _WriteArrayNetworkInstanceId_None(NetworkWriter writer, NetworkInstanceId[] value)
		{
			if (value == null)
			{
				writer.Write((ushort)0);
				return;
			}
			writer.Write((ushort)value.Length);
			for (int i = 0; i < value.Length; i++)
			{
				writer.Write(value[i]);
			}
		}

		public static NetworkInstanceId[] _ReadArrayNetworkInstanceId_None(NetworkReader reader)
		{
			int count = reader.ReadUInt16();
			NetworkInstanceId[] array = new NetworkInstanceId[count];
			for (int i = 0; i < count; i++)
			{
				array[i] = reader.ReadNetworkId();
			}
			return array;
		}

		/// <summary>
		/// Vector2 elements use the writer's Write(Vector2) and the reader's ReadVector2, so an
		/// array of n vectors costs the count plus n entries of equal size.
		/// </summary>
		public static void _WriteArrayVector2_None(NetworkWriter writer, Vector2[] value)
		{
			if (value == null)
			{
				writer.Write((ushort)0);
				return;
			}
			writer.Write((ushort)value.Length);
			for (int i = 0; i < value.Length; i++)
			{
				writer.Write(value[i]);
			}
		}

		public static Vector2[] _ReadArrayVector2_None(NetworkReader reader)
		{
			int count = reader.ReadUInt16();
			Vector2[] array = new Vector2[count];
			for (int i = 0; i < count; i++)
			{
				array[i] = reader.ReadVector2();
			}
			return array;
		}

		/// <summary>
		/// WriteBoolArray1 to WriteBoolArray3 forward unchanged to _WriteArrayBoolean_None, so all
		/// three produce identical bytes, and each is read back with _ReadArrayBoolean_None; they
		/// differ only in name.
		/// </summary>
		public static void WriteBoolArray1(NetworkWriter writer, bool[] value)
		{
			_WriteArrayBoolean_None(writer, value);
		}

		public static void WriteBoolArray2(NetworkWriter writer, bool[] value)
		{
			_WriteArrayBoolean_None(writer, value);
		}

		public static void WriteBoolArray3(NetworkWriter writer, bool[] value)
		{
			_WriteArrayBoolean_None(writer, value);
		}

		/// <summary>
		/// The three character-selection writers forward to the string array writer; whatever
		/// receives any of them reads it with _ReadArrayString_None.
		/// </summary>
		public static void WriteCharacterSelectedCustomStatusEffectArray(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		public static void WriteCharacterSelectedCustomTraitArray(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		public static void WriteCharacterSelectedInitialCustomTraitArray(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		/// <summary>
		/// WriteIntArray1 to WriteIntArray19 all forward to _WriteArrayInt32_None and so share its
		/// packed layout and its ushort count; which of them a message calls has no effect on the
		/// bytes sent.
		/// </summary>
		public static void WriteIntArray1(NetworkWriter writer, int[] value)
		{
			_WriteArrayInt32_None(writer, value);
		}

		public static void WriteIntArray10(NetworkWriter writer, int[] value)
		{
			_WriteArrayInt32_None(writer, value);
		}

		public static void WriteIntArray11(NetworkWriter writer, int[] value)
		{
			_WriteArrayInt32_None(writer, value);
		}

		public static void WriteIntArray12(NetworkWriter writer, int[] value)
		{
			_WriteArrayInt32_None(writer, value);
		}

		public static void WriteIntArray13(NetworkWriter writer, int[] value)
		{
			_WriteArrayInt32_None(writer, value);
		}

		public static void WriteIntArray14(NetworkWriter writer, int[] value)
		{
			_WriteArrayInt32_None(writer, value);
		}

		public static void WriteIntArray15(NetworkWriter writer, int[] value)
		{
			_WriteArrayInt32_None(writer, value);
		}

		public static void WriteIntArray16(NetworkWriter writer, int[] value)
		{
			_WriteArrayInt32_None(writer, value);
		}

		public static void WriteIntArray17(NetworkWriter writer, int[] value)
		{
			_WriteArrayInt32_None(writer, value);
		}

		public static void WriteIntArray18(NetworkWriter writer, int[] value)
		{
			_WriteArrayInt32_None(writer, value);
		}

		public static void WriteIntArray19(NetworkWriter writer, int[] value)
		{
			_WriteArrayInt32_None(writer, value);
		}

		public static void WriteIntArray2(NetworkWriter writer, int[] value)
		{
			_WriteArrayInt32_None(writer, value);
		}

		public static void WriteIntArray3(NetworkWriter writer, int[] value)
		{
			_WriteArrayInt32_None(writer, value);
		}

		public static void WriteIntArray4(NetworkWriter writer, int[] value)
		{
			_WriteArrayInt32_None(writer, value);
		}

		public static void WriteIntArray5(NetworkWriter writer, int[] value)
		{
			_WriteArrayInt32_None(writer, value);
		}

		public static void WriteIntArray6(NetworkWriter writer, int[] value)
		{
			_WriteArrayInt32_None(writer, value);
		}

		public static void WriteIntArray7(NetworkWriter writer, int[] value)
		{
			_WriteArrayInt32_None(writer, value);
		}

		public static void WriteIntArray8(NetworkWriter writer, int[] value)
		{
			_WriteArrayInt32_None(writer, value);
		}

		public static void WriteIntArray9(NetworkWriter writer, int[] value)
		{
			_WriteArrayInt32_None(writer, value);
		}

		/// <summary>
		/// The saved-client inventory, status-effect and trait writers send their lists in the same
		/// string layout, so each list is bounded by the same 65535-entry count.
		/// </summary>
		public static void WriteLoadSavedClientInvItemArray(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		public static void WriteLoadSavedClientStatusEffectArray(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		public static void WriteLoadSavedClientTraitArray(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		/// <summary>
		/// WriteStringArray1 to WriteStringArray14 are further forwarders with output identical to
		/// _WriteArrayString_None.
		/// </summary>
		public static void WriteStringArray1(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		public static void WriteStringArray10(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		public static void WriteStringArray11(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		public static void WriteStringArray12(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		public static void WriteStringArray13(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		public static void WriteStringArray14(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		public static void WriteStringArray2(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		public static void WriteStringArray3(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		public static void WriteStringArray4(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		public static void WriteStringArray5(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		public static void WriteStringArray6(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		public static void WriteStringArray7(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		public static void WriteStringArray8(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		public static void WriteStringArray9(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		/// <summary>
		/// _WriteArrayString_None_1 and _WriteArrayVector2_None2 are extra entry points whose
		/// output matches the methods they call, so the single string and Vector2 readers serve
		/// them too.
		/// </summary>
		public static void _WriteArrayString_None_1(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		public static void _WriteArrayVector2_None2(NetworkWriter writer, Vector2[] value)
		{
			_WriteArrayVector2_None(writer, value);
		}

		/// <summary>
		/// fvo, fvp, fvq, fvu, fvv, fwa and fwb each forward to the int array writer, so their
		/// output is read with _ReadArrayInt32_None.
		/// </summary>
		public static void fvo(NetworkWriter writer, int[] value)
		{
			_WriteArrayInt32_None(writer, value);
		}

		public static void fvp(NetworkWriter writer, int[] value)
		{
			_WriteArrayInt32_None(writer, value);
		}

		public static void fvq(NetworkWriter writer, int[] value)
		{
			_WriteArrayInt32_None(writer, value);
		}

		public static void fvu(NetworkWriter writer, int[] value)
		{
			_WriteArrayInt32_None(writer, value);
		}

		public static void fvv(NetworkWriter writer, int[] value)
		{
			_WriteArrayInt32_None(writer, value);
		}

		public static void fwa(NetworkWriter writer, int[] value)
		{
			_WriteArrayInt32_None(writer, value);
		}

		public static void fwb(NetworkWriter writer, int[] value)
		{
			_WriteArrayInt32_None(writer, value);
		}

		/// <summary>
		/// fxe through fyd each forward to the string array writer, so their output is read with
		/// _ReadArrayString_None.
		/// </summary>
		public static void fxe(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		public static void fxf(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		public static void fxg(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		public static void fxh(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		public static void fxi(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		public static void fxj(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		public static void fxk(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		public static void fxl(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		public static void fxm(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		public static void fxr(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		public static void fxu(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		public static void fyd(NetworkWriter writer, string[] value)
		{
			_WriteArrayString_None(writer, value);
		}

		/// <summary>
		/// fza through fzg each forward to the bool array writer, so their output is read with
		/// _ReadArrayBoolean_None.
		/// </summary>
		public static void fza(NetworkWriter writer, bool[] value)
		{
			_WriteArrayBoolean_None(writer, value);
		}

		public static void fzb(NetworkWriter writer, bool[] value)
		{
			_WriteArrayBoolean_None(writer, value);
		}

		public static void fzc(NetworkWriter writer, bool[] value)
		{
			_WriteArrayBoolean_None(writer, value);
		}

		public static void fzd(NetworkWriter writer, bool[] value)
		{
			_WriteArrayBoolean_None(writer, value);
		}

		public static void fze(NetworkWriter writer, bool[] value)
		{
			_WriteArrayBoolean_None(writer, value);
		}

		public static void fzf(NetworkWriter writer, bool[] value)
		{
			_WriteArrayBoolean_None(writer, value);
		}

		public static void fzg(NetworkWriter writer, bool[] value)
		{
			_WriteArrayBoolean_None(writer, value);
		}

		/// <summary>
		/// The only forwarder for instance id arrays; its output is read with
		/// _ReadArrayNetworkInstanceId_None.
		/// </summary>
		public static void fzr(NetworkWriter writer, NetworkInstanceId[] value)
		{
			_WriteArrayNetworkInstanceId_None(writer, value);
		}

	}
}
