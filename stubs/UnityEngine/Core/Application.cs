// Stand-in for Unity's Application: data folders from environment variables, Linux player facts, Quit, OpenURL, the log event.
using System;
using System.IO;

namespace UnityEngine
{
	public static partial class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		/// <summary>Every Debug.Log/LogWarning/LogError/LogException line.</summary>
		public static event LogCallback logMessageReceived;

		private static bool raisingLog;

		/// <summary>GAME_PERSISTENT_DATA_PATH, or ~/.local/share/game-standin; made if missing.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
				{
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "game-standin");
				}
				path = path.TrimEnd('/');
				Directory.CreateDirectory(path);
				return path;
			}
		}

		/// <summary>GAME_DATA_PATH, or a "Data" folder beside persistentDataPath.</summary>
		public static string dataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				if (string.IsNullOrEmpty(path))
				{
					path = Path.Combine(Path.GetDirectoryName(persistentDataPath), "Data");
				}
				return path.TrimEnd('/');
			}
		}

		public static string streamingAssetsPath => dataPath + "/StreamingAssets";

		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

		public static bool isEditor => false;

		public static string version => "1.0";

		public static int targetFrameRate { get; set; } = -1;

		public static bool runInBackground { get; set; }

		public static bool isFocused => true;

		public static SystemLanguage systemLanguage => SystemLanguage.English;

		/// <summary>This machine has no internet.</summary>
		public static NetworkReachability internetReachability => NetworkReachability.NotReachable;

		/// <summary>No browser here: the address is logged.</summary>
		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
		}

		/// <summary>Asks the host to stop after this frame; PlayerPrefs are written.</summary>
		public static void Quit()
		{
			EngineHost.quitRequested = true;
			PlayerPrefs.Save();
		}

		internal static void RaiseLog(string condition, string stackTrace, LogType type)
		{
			if (raisingLog || logMessageReceived == null)
			{
				return;
			}
			raisingLog = true;
			try
			{
				logMessageReceived(condition, stackTrace, type);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("Exception in a log handler: " + e);
			}
			finally
			{
				raisingLog = false;
			}
		}
	}

	public enum RuntimePlatform
	{
		LinuxPlayer = 13
	}

	public enum SystemLanguage
	{
		English = 10
	}

	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2
	}

	public enum LogType
	{
		Error = 0,
		Assert = 1,
		Warning = 2,
		Log = 3,
		Exception = 4
	}
}
