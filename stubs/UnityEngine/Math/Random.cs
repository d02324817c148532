// Stand-in for Unity's Random: one shared generator, seeded from the clock at start (as Unity does) or by InitState.
using System;

namespace UnityEngine
{
	public static partial class Random
	{
		private static System.Random generator = new System.Random(Environment.TickCount);

		// The same seed gives the same sequence of results.
		public static void InitState(int seed)
		{
			generator = new System.Random(seed);
		}

		// Excludes max. With min > max the result lies in (max, min]; with min == max it is min.
		public static int Range(int min, int max)
		{
			if (min < max)
			{
				return (int)generator.NextInt64(min, max);
			}
			if (min > max)
			{
				return (int)(min - generator.NextInt64(0L, (long)min - max));
			}
			return min;
		}

		// Includes both ends; with min > max the result lies between them all the same.
		public static float Range(float min, float max)
		{
			float t = (float)(generator.Next() / (double)(int.MaxValue - 1));
			return min + (max - min) * t;
		}
	}
}
