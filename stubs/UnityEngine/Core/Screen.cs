// Stand-in for Unity's Screen, Resolution, Display, QualitySettings, Cursor and SystemInfo: one 1920x1080 display.
using System;

namespace UnityEngine
{
	public static partial class Screen
	{
		internal const int DesktopWidth = 1920;
		internal const int DesktopHeight = 1080;

		public static int width { get; private set; } = DesktopWidth;

		public static int height { get; private set; } = DesktopHeight;

		public static FullScreenMode fullScreenMode { get; set; } = FullScreenMode.FullScreenWindow;

		public static bool fullScreen
		{
			get => fullScreenMode != FullScreenMode.Windowed;
			set => fullScreenMode = value ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed;
		}

		/// <summary>
		/// A fixed 96 here, whereas Unity reports the monitor's dpi, or 0 when it cannot tell.
		/// </summary>
		public static float dpi => 96f;

		/// <summary>The desktop's resolution in a window, the screen's own in full screen.</summary>
		public static Resolution currentResolution => fullScreen ? new Resolution(width, height) : new Resolution(DesktopWidth, DesktopHeight);

		/// <summary>
		/// A fixed list; Unity lists the modes the monitor supports.
		/// </summary>
		public static Resolution[] resolutions => new[]
		{
			new Resolution(1280, 720),
			new Resolution(1366, 768),
			new Resolution(1600, 900),
			new Resolution(1920, 1080)
		};

		public static void SetResolution(int width, int height, FullScreenMode fullscreenMode)
		{
			// Takes effect at once; Unity applies a resolution change only when the current frame
			// ends.
			Screen.width = width;
			Screen.height = height;
			fullScreenMode = fullscreenMode;
		}

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			SetResolution(width, height, fullscreen ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed);
		}

		internal static void Reset()
		{
			width = DesktopWidth;
			height = DesktopHeight;
			fullScreenMode = FullScreenMode.FullScreenWindow;
		}
	}

	public partial struct Resolution
	{
		public int width;
		public int height;
		public int refreshRate;

		public Resolution(int width, int height)
		{
			this.width = width;
			this.height = height;
			refreshRate = 60;
		}
	}

	public enum FullScreenMode
	{
		ExclusiveFullScreen = 0,
		FullScreenWindow = 1,
		MaximizedWindow = 2,
		Windowed = 3
	}

	public partial class Display
	{
		public static Display[] displays { get; } = { new Display() };

		public int systemWidth => Screen.DesktopWidth;

		public int systemHeight => Screen.DesktopHeight;

		/// <summary>The one display is always on.</summary>
		public void Activate()
		{
		}
	}

	public static partial class QualitySettings
	{
		public static int vSyncCount { get; set; } = 1;
	}

	public static partial class Cursor
	{
		public static bool visible { get; set; } = true;

		public static CursorLockMode lockState { get; set; }

		/// <summary>The cursor image last set (null for the system arrow) and its hotspot.</summary>
		internal static Texture2D texture;
		internal static Vector2 hotspot;

		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
		{
			// cursorMode is ignored here; in Unity it chooses a hardware or a software cursor.
			Cursor.texture = texture;
			Cursor.hotspot = hotspot;
		}
	}

	public enum CursorMode
	{
		Auto = 0,
		ForceSoftware = 1
	}

	public enum CursorLockMode
	{
		None = 0,
		Locked = 1,
		Confined = 2
	}

	public static partial class SystemInfo
	{
		public static string operatingSystem => Environment.OSVersion.ToString();

		public static string deviceName => Environment.MachineName;
	}
}
