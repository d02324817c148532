// Stand-in for Unity's Mathf: the members the agent parts (melee, gun, bullets) also use.
using System;

namespace UnityEngine
{
	public static partial class Mathf
	{
		public const float Deg2Rad = 0.017453292f;

		public static float Cos(float f) => (float)Math.Cos(f);

		public static float Max(float a, float b) => a > b ? a : b;

		public static int Max(int a, int b) => a > b ? a : b;

		public static float Min(float a, float b) => a < b ? a : b;
	}
}
