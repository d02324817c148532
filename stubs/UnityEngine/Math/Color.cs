// Stand-in for Unity's Color (floats 0..1) and Color32 (bytes 0..255), with Unity's conversions between them.
using System;

namespace UnityEngine
{
	public partial struct Color : IEquatable<Color>
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public Color(float r, float g, float b) : this(r, g, b, 1f) { }

		public static Color white => new Color(1f, 1f, 1f, 1f);

		public static Color black => new Color(0f, 0f, 0f, 1f);

		public static Color red => new Color(1f, 0f, 0f, 1f);

		public static Color green => new Color(0f, 1f, 0f, 1f);

		public static Color cyan => new Color(0f, 1f, 1f, 1f);

		public static Color magenta => new Color(1f, 0f, 1f, 1f);

		public static Color yellow => new Color(1f, 0.921568632f, 0.0156862754f, 1f);

		public static Color clear => new Color(0f, 0f, 0f, 0f);

		// Unity compares colours as Vector4s, so == is approximate.
		public static bool operator ==(Color lhs, Color rhs) => (Vector4)lhs == (Vector4)rhs;

		public static bool operator !=(Color lhs, Color rhs) => !(lhs == rhs);

		public static implicit operator Vector4(Color c) => new Vector4(c.r, c.g, c.b, c.a);

		public static implicit operator Color(Vector4 v) => new Color(v.x, v.y, v.z, v.w);

		public bool Equals(Color other) => r.Equals(other.r) && g.Equals(other.g) && b.Equals(other.b) && a.Equals(other.a);

		public override bool Equals(object other) => other is Color c && Equals(c);

		public override int GetHashCode() => ((Vector4)this).GetHashCode();
	}

	public partial struct Color32
	{
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		// Each channel is clamped to 0..1 and rounded to the nearest byte.
		public static implicit operator Color32(Color c)
		{
			return new Color32(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a));
		}

		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);

		private static byte ToByte(float channel) => (byte)Mathf.Round(Mathf.Clamp01(channel) * 255f);
	}
}
