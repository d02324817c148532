// Stand-in for Unity's legacy Input: keys, mouse buttons and axes set by the host, read per frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// The host sets keys, buttons, axes and the pointer; each frame reads them as they were when the frame
	/// began, and GetKeyDown/GetKeyUp are true for the one frame after a change.
	/// </summary>
	public static partial class Input
	{
		private const int MouseButtons = 7;

		private static readonly HashSet<KeyCode> keysSet = new HashSet<KeyCode>();
		private static HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		private static HashSet<KeyCode> keysBefore = new HashSet<KeyCode>();
		private static readonly bool[] mouseSet = new bool[MouseButtons];
		private static readonly bool[] mouseHeld = new bool[MouseButtons];
		private static readonly bool[] mouseBefore = new bool[MouseButtons];
		private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		private static readonly Dictionary<string, KeyCode> keyNames = new Dictionary<string, KeyCode>
		{
			{ "space", KeyCode.Space },
			{ "escape", KeyCode.Escape },
			{ "delete", KeyCode.Delete },
			{ "left shift", KeyCode.LeftShift },
			{ "left ctrl", KeyCode.LeftControl }
		};

		/// <summary>The pointer in screen pixels (origin bottom-left); set by the host.</summary>
		public static Vector3 mousePosition { get; set; }

		/// <summary>Host: presses or releases a key (seen from the next frame on).</summary>
		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed)
			{
				keysSet.Add(key);
			}
			else
			{
				keysSet.Remove(key);
			}
		}

		/// <summary>Host: presses or releases a mouse button (0 left, 1 right, 2 middle).</summary>
		public static void SetMouseButton(int button, bool pressed)
		{
			mouseSet[button] = pressed;
		}

		/// <summary>Host: the value GetAxis returns for that axis until changed (e.g. "Mouse ScrollWheel").</summary>
		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		// KeyCode.Mouse0 to Mouse6 are the mouse buttons.
		public static bool GetKey(KeyCode key) => key >= KeyCode.Mouse0 ? GetMouseButton(key - KeyCode.Mouse0) : keysHeld.Contains(key);

		public static bool GetKeyDown(KeyCode key) => key >= KeyCode.Mouse0 ? GetMouseButtonDown(key - KeyCode.Mouse0) : keysHeld.Contains(key) && !keysBefore.Contains(key);

		public static bool GetKeyUp(KeyCode key) => key >= KeyCode.Mouse0 ? GetMouseButtonUp(key - KeyCode.Mouse0) : !keysHeld.Contains(key) && keysBefore.Contains(key);

		public static bool GetKey(string name) => GetKey(KeyNamed(name));

		public static bool GetKeyDown(string name) => GetKeyDown(KeyNamed(name));

		public static bool GetKeyUp(string name) => GetKeyUp(KeyNamed(name));

		public static bool GetMouseButton(int button) => mouseHeld[button];

		public static bool GetMouseButtonDown(int button) => mouseHeld[button] && !mouseBefore[button];

		public static bool GetMouseButtonUp(int button) => !mouseHeld[button] && mouseBefore[button];

		/// <summary>The value the host set for the axis, 0 when none was set.</summary>
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;

		/// <summary>Unity's key names: "a".."z", "space", "escape", "delete", "left shift", "left ctrl".</summary>
		private static KeyCode KeyNamed(string name)
		{
			if (name.Length == 1 && name[0] >= 'a' && name[0] <= 'z')
			{
				return (KeyCode)name[0];
			}
			if (keyNames.TryGetValue(name, out KeyCode key))
			{
				return key;
			}
			throw new ArgumentException("Input Key named: " + name + " is unknown");
		}

		/// <summary>Step 1 of a frame: this frame's state is what the host has set by now.</summary>
		internal static void BeginFrame()
		{
			keysBefore = keysHeld;
			keysHeld = new HashSet<KeyCode>(keysSet);
			Array.Copy(mouseHeld, mouseBefore, MouseButtons);
			Array.Copy(mouseSet, mouseHeld, MouseButtons);
		}

		internal static void Reset()
		{
			keysSet.Clear();
			keysHeld.Clear();
			keysBefore.Clear();
			Array.Clear(mouseSet);
			Array.Clear(mouseHeld);
			Array.Clear(mouseBefore);
			axes.Clear();
			mousePosition = default;
		}
	}

	/// <summary>Keys by Unity's numbering (letters are their lower-case character codes).</summary>
	public enum KeyCode
	{
		None = 0,
		Tab = 9,
		Return = 13,
		Escape = 27,
		Space = 32,
		Alpha0 = 48,
		Alpha1 = 49,
		Alpha2 = 50,
		Alpha3 = 51,
		Alpha4 = 52,
		Alpha5 = 53,
		Alpha6 = 54,
		Alpha7 = 55,
		Alpha8 = 56,
		Alpha9 = 57,
		A = 97,
		B = 98,
		C = 99,
		D = 100,
		E = 101,
		F = 102,
		G = 103,
		H = 104,
		I = 105,
		J = 106,
		K = 107,
		L = 108,
		M = 109,
		N = 110,
		O = 111,
		P = 112,
		Q = 113,
		R = 114,
		S = 115,
		T = 116,
		U = 117,
		V = 118,
		W = 119,
		X = 120,
		Y = 121,
		Z = 122,
		Delete = 127,
		LeftShift = 304,
		LeftControl = 306,
		Mouse0 = 323,
		Mouse1 = 324,
		Mouse2 = 325,
		Mouse3 = 326,
		Mouse4 = 327,
		Mouse5 = 328,
		Mouse6 = 329
	}
}
