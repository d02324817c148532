using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Base of the tests that run the game: each test starts the program as start/ does (a fresh
/// data folder, the start scene, then frames until the title menu is up), with the ways in that
/// several areas share and a record of the errors and exceptions logged after the boot.
/// </summary>
public abstract class GameTest : IDisposable
{
	private readonly string dataFolder;
	private readonly List<string> errors = new List<string>();
	private readonly List<string> exceptions = new List<string>();

	/// <param name="seedNum">Other than 0: the floors' seed (and Random) fixed, the same floor every time.</param>
	protected GameTest(int seedNum = 0)
	{
		this.dataFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", this.dataFolder);
		EngineHost.Reset();
		Host.output = TextWriter.Null;
		Host.Boot();
		Host.RunStep("frames 70");
		if (seedNum != 0)
		{
			UnityEngine.Random.InitState(1);
			this.gc.seedNum = seedNum;
		}
		Application.logMessageReceived += this.OnLog;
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

	/// <summary>Frames one at a time until the floor being built is up.</summary>
	protected void RunUntilLoaded()
	{
		for (int i = 0; i < 300 && !this.gc.loadCompleteReally; i++)
		{
			Steps("frames 1");
		}
		Assert.True(this.gc.loadCompleteReally);
	}

	/// <summary>
	/// New Game > Quick Start > one player (or TwoPlayerStartButton: two on one screen), then the
	/// frames until the first floor is up.
	/// </summary>
	protected Agent StartQuickGame(string startButton = "StartButton")
	{
		Steps("click StartNewGame", "frames 1", "click QuickStartButton", "frames 1", "click " + startButton);
		RunUntilLoaded();
		return this.gc.playerAgent;
	}

	/// <summary>New Game > Home Base > full run, one player (or StartButton2: two), then the frames until it is up.</summary>
	protected Agent StartHomeBase(string startButton = "StartButton")
	{
		Steps("click StartNewGame", "frames 1", "click HomeBaseButton", "frames 1", "click StartButtonGameType2", "frames 1", "click " + startButton);
		RunUntilLoaded();
		Assert.Equal("HomeBase", this.gc.levelType);
		return this.gc.playerAgent;
	}

	/// <summary>Title menu > Settings > Twitch: streaming on, each vote 10 seconds.</summary>
	protected static void TwitchOnWithTenSecondVotes()
	{
		Steps("click SettingsButton", "frames 1", "click TwitchButton", "frames 1", "click TwitchOnButton/Increase",
			"click TwitchVoteDurationButton/Decrease", "click TwitchVoteDurationButton/Decrease", "click DoneButtonTwitch", "frames 1",
			"click DoneButtonSettings", "frames 1");
	}

	/// <summary>Title menu > New Game > Multiplayer > LAN > Start LAN host, then the frames.</summary>
	protected static void HostLan(int frames = 10)
	{
		Steps("click StartNewGame", "frames 1", "click MultiplayerMenuButton", "frames 1", "click MultiplayerLANButton", "frames 1",
			"click StartLANHostButton", "frames " + frames);
	}

	/// <summary>What a player types into the text field of a menu row (e.g. "HostNameButton").</summary>
	protected static void Type(string rowName, string text)
	{
		UnityEngine.UI.InputField field = UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.InputField>()
			.First(f => f.gameObject.activeInHierarchy && f.transform.parent.name == rowName);
		field.text = text;
	}

	/// <summary>
	/// Matches other hosts made (the matchmaker stand-in keeps them in memory; a name with "Locked"
	/// has the password "pw"); the answer comes a frame later.
	/// </summary>
	protected static void OtherHostsMatches(params string[] names)
	{
		UnityEngine.Networking.Match.NetworkMatch matchMaker = new GameObject("OtherHost").AddComponent<UnityEngine.Networking.Match.NetworkMatch>();
		foreach (string name in names)
		{
			matchMaker.CreateMatch(name, 4, true, name.Contains("Locked") ? "pw" : "", "", "", 0, 0, (success, info, match) => { });
		}
		Steps("frames 1");
	}

	/// <summary>An NPC of agentType from the game's spawner, dx to the right of player 1.</summary>
	protected Agent SpawnNear(string agentType, float dx = 1.28f)
	{
		Agent npc = this.gc.spawnerMain.SpawnAgent(this.gc.playerAgent.tr.position + new Vector3(dx, 0f, 0f), null, agentType);
		Steps("frames 3");
		return npc;
	}

	/// <summary>Player 1 presses and lets go of a gameplay action (e.g. "InteractK").</summary>
	protected static void PressAction(string action)
	{
		Steps("action 0 " + action + " down", "frames 1", "action 0 " + action + " up", "frames 1");
	}

	/// <summary>
	/// Player 1's list chooser of that menuType, opened at its entry point, the player interface's
	/// ShowScrollingMenu (for a menu whose opener is not what the test is about; OpenAt goes
	/// through the home base's).
	/// </summary>
	protected ScrollingMenu Open(string menuType)
	{
		this.gc.mainGUI.ShowScrollingMenu(menuType, null, this.gc.playerAgent);
		Steps("frames 2");
		return this.gc.mainGUI.scrollingMenuScript;
	}

	/// <summary>
	/// Player 1 goes up to the home base's agent or object of that name (the elevator, the
	/// augmentation booth, a Soldier ...), presses Interact and then, when given, the button of
	/// that name; the list chooser it opens.
	/// </summary>
	protected ScrollingMenu OpenAt(string name, string button = null)
	{
		PlayfieldObject target = (PlayfieldObject)this.gc.agentList.FirstOrDefault(a => a.agentName == name && a.isPlayer == 0) ?? this.gc.objectRealList.First(o => o.objectName == name);
		this.gc.playerAgent.Teleport(target.tr.position + new Vector3(0f, -0.5f, 0f));
		Steps("frames 2");
		PressAction("InteractK");
		if (button != null)
		{
			Steps("click " + button, "frames 2");
		}
		return this.gc.mainGUI.scrollingMenuScript;
	}

	/// <summary>The list row of that type, as the scroller shows it.</summary>
	protected static ButtonHelper Row(ScrollerController controller, string type)
	{
		for (int i = 0; controller.myScroller.GetCellViewAtDataIndex(i) != null; i++)
		{
			ButtonHelper row = (ButtonHelper)controller.myScroller.GetCellViewAtDataIndex(i);
			if (row.scrollingButtonType == type)
			{
				return row;
			}
		}
		throw new InvalidOperationException("no row " + type);
	}

	/// <summary>A click on the row.</summary>
	protected static void Press(ButtonHelper row)
	{
		row.button.onClick.Invoke();
	}

	/// <summary>The character editor's page arrows until that page is up.</summary>
	protected static void ToPage(CharacterCreation cc, string page)
	{
		for (int i = 0; i < 7 && cc.selectedSpace != page; i++)
		{
			Steps("click NextPageButton");
		}
		Assert.Equal(page, cc.selectedSpace);
	}

	/// <summary>A name typed into the character editor's name field, then the field is left.</summary>
	protected static void TypeName(CharacterCreation cc, string name)
	{
		cc.characterNameField.ActivateInputField();
		cc.characterNameField.text = name;
		cc.characterNameField.DeactivateInputField();
	}

	/// <summary>Runs action inside the next frame (as a bomb or a hit does), when started as a coroutine.</summary>
	protected static IEnumerator InFrame(Action action)
	{
		yield return null;
		action();
	}

	/// <summary>Clears what was logged so far (a step whose own logs are not under test).</summary>
	protected void ClearLog()
	{
		this.errors.Clear();
		this.exceptions.Clear();
	}

	protected IReadOnlyList<string> LoggedErrors => this.errors;

	/// <summary>No exception was logged since the boot.</summary>
	protected void NoExceptions()
	{
		Assert.True(this.exceptions.Count == 0, string.Join("\n", this.exceptions));
	}

	/// <summary>No error nor exception was logged since the boot.</summary>
	protected void NoErrors()
	{
		Assert.True(this.errors.Count == 0, string.Join("\n", this.errors));
	}

	private void OnLog(string condition, string stackTrace, LogType type)
	{
		if (type == LogType.Exception)
		{
			this.exceptions.Add(condition + "\n" + stackTrace);
		}
		if (type == LogType.Error || type == LogType.Exception)
		{
			this.errors.Add(condition);
		}
	}

	public void Dispose()
	{
		Application.logMessageReceived -= this.OnLog;
		EngineHost.Reset();
		if (Directory.Exists(this.dataFolder))
		{
			Directory.Delete(this.dataFolder, true);
		}
	}
}
