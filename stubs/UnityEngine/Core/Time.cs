// Stand-in for Unity's Time: simulated clocks advanced by EngineHost.Frame, so runs are deterministic.
namespace UnityEngine
{
	public static partial class Time
	{
		private static float scale = 1f;
		private static float frameDelta;
		private static float unscaledFrameDelta;
		private static double fixedAccumulator;
		private static double fixedTimeExact;
		private static bool inFixedStep;

		/// <summary>Scaled game time since start, kept in double so long runs do not drift.</summary>
		internal static double timeExact;

		/// <summary>Unscaled time since start.</summary>
		internal static double realtimeExact;

		public static float fixedDeltaTime { get; set; } = 0.02f;

		public static int frameCount { get; private set; }

		public static float timeScale
		{
			get => scale;
			set => scale = value < 0f ? 0f : value;
		}

		/// <summary>The frame's scaled seconds; inside FixedUpdate, the fixed step.</summary>
		public static float deltaTime => inFixedStep ? fixedDeltaTime : frameDelta;

		public static float unscaledDeltaTime => unscaledFrameDelta;

		/// <summary>Scaled seconds since start; inside FixedUpdate, the time of the fixed step.</summary>
		public static float time => (float)(inFixedStep ? fixedTimeExact : timeExact);

		public static float unscaledTime => (float)realtimeExact;

		/// <summary>The unscaled simulated time since start, not the wall clock.</summary>
		public static float realtimeSinceStartup => (float)realtimeExact;

		/// <summary>Step 1 of a frame: the clocks move on by one frame.</summary>
		internal static void BeginFrame(float unscaledSeconds)
		{
			unscaledFrameDelta = unscaledSeconds;
			frameDelta = unscaledSeconds * scale;
			realtimeExact += unscaledSeconds;
			timeExact += frameDelta;
			fixedAccumulator += frameDelta;
			frameCount++;
		}

		/// <summary>Takes the next fixed step out of the accumulated time, if a whole one is there.</summary>
		internal static bool BeginFixedStep()
		{
			if (fixedDeltaTime <= 0f || fixedAccumulator + 1e-9 < fixedDeltaTime)
			{
				return false;
			}
			fixedAccumulator -= fixedDeltaTime;
			fixedTimeExact += fixedDeltaTime;
			inFixedStep = true;
			return true;
		}

		internal static void EndFixedStep()
		{
			inFixedStep = false;
		}

		internal static void Reset()
		{
			scale = 1f;
			frameDelta = 0f;
			unscaledFrameDelta = 0f;
			fixedAccumulator = 0.0;
			fixedTimeExact = 0.0;
			inFixedStep = false;
			timeExact = 0.0;
			realtimeExact = 0.0;
			fixedDeltaTime = 0.02f;
			frameCount = 0;
		}
	}
}
