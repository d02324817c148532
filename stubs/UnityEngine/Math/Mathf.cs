// Stand-in for Unity's Mathf: float maths helpers with Unity's semantics (Round rounds halves to even).
using System;

namespace UnityEngine
{
	public static partial class Mathf
	{
		public const float Rad2Deg = 57.29578f;

		public static float Abs(float f) => Math.Abs(f);

		public static int Abs(int value) => Math.Abs(value);

		public static float Sin(float f) => (float)Math.Sin(f);

		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);

		public static float Pow(float f, float p) => (float)Math.Pow(f, p);

		public static float Clamp(float value, float min, float max)
		{
			if (value < min)
			{
				value = min;
			}
			else if (value > max)
			{
				value = max;
			}
			return value;
		}

		public static int Clamp(int value, int min, int max)
		{
			if (value < min)
			{
				value = min;
			}
			else if (value > max)
			{
				value = max;
			}
			return value;
		}

		public static float Clamp01(float value) => Clamp(value, 0f, 1f);

		// Like Unity, a .5 rounds to the even neighbour.
		public static float Round(float f) => (float)Math.Round(f);

		public static int RoundToInt(float f) => (int)Math.Round(f);
	

		public const float Deg2Rad = 0.017453292f;

		public static float Cos(float f) => (float)Math.Cos(f);

		public static float Max(float a, float b) => a > b ? a : b;

		public static int Max(int a, int b) => a > b ? a : b;

		public static float Min(float a, float b) => a < b ? a : b;
	}
}
