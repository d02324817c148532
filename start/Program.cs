using System;
using System.IO;

/// <summary>
/// Starts the game and feeds it the steps of an input script: the file named on the command
/// line, or standard input. Unless GAME_PERSISTENT_DATA_PATH is set, settings and saves go to a
/// fresh folder that is removed at the end, so every run starts as a first run.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string freshFolder = null;
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH")))
		{
			freshFolder = Path.Combine(Path.GetTempPath(), "game-start-" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", Path.Combine(freshFolder, "Persistent"));
		}
		try
		{
			TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
			Host.Boot();
			string line;
			while ((line = input.ReadLine()) != null)
			{
				Host.RunStep(line);
				if (UnityEngine.EngineHost.quitRequested)
				{
					break;
				}
			}
		}
		finally
		{
			if (freshFolder != null && Directory.Exists(freshFolder))
			{
				Directory.Delete(freshFolder, true);
			}
		}
		return 0;
	}
}
