using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Base of the tests that run the game: each test starts the program as start/ does (a fresh
/// data folder, the start scene, then frames until the title menu is up).
/// </summary>
public abstract class GameTest : IDisposable
{
	private readonly string dataFolder;

	protected GameTest()
	{
		this.dataFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", this.dataFolder);
		EngineHost.Reset();
		Host.output = TextWriter.Null;
		Host.Boot();
		Host.RunStep("frames 70");
	}

	protected GameController gc => GameController.gameController;

	protected static void Steps(params string[] lines)
	{
		foreach (string line in lines)
		{
			if (!Host.RunStep(line))
			{
				throw new InvalidOperationException("step failed: " + line);
			}
		}
	}

	public void Dispose()
	{
		EngineHost.Reset();
		if (Directory.Exists(this.dataFolder))
		{
			Directory.Delete(this.dataFolder, true);
		}
	}
}
