/*
 * Boot scene controller that makes sure one GameResources, one ChunkLoad and one AudioHandler
 * exist, and initializes them through RealAwake in that order. On console builds it also creates
 * and initializes ConsoleFunctions. Update then starts loading MainGame once, waiting for console
 * initialization when consoleVersion is set, and animates a row of dots in loadText.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartScreen : MonoBehaviour
{
	public ConsoleFunctions consoleFunctionsPrefab;

	public XboxFunctions xboxFunctionsPrefab;

	public SwitchFunctions switchFunctionsPrefab;

	public PS4Functions PS4FunctionsPrefab;

	public GameResources gameResourcesPrefab;

	public ChunkLoad chunkLoadPrefab;

	public AudioHandler audioHandlerPrefab;

	public ConsoleFunctions consoleFunctions;

	public GameResources gameResources;

	public ChunkLoad chunkLoad;

	public AudioHandler audioHandler;

	public Text loadText;

	public float loadTextCount;

	public bool consoleInitialized;

	public bool consoleVersion;

	private float timeUntilStart;

	private bool startedGame;

	private void Start()
	{
		Debug.Log("Instantiate GameResources");
		// Objects are looked up by name, so the name set on each new instance is what later Find
		// calls match, letting an existing object be reused instead of instantiated again.
		if (GameObject.Find("GameResources") == null)
		{
			gameResources = Object.Instantiate(gameResourcesPrefab);
			gameResources.name = "GameResources";
		}
		else
		{
			gameResources = GameObject.Find("GameResources").GetComponent<GameResources>();
		}
		gameResources.RealAwake();
		Debug.Log("Instantiate ChunkLoad");
		if (GameObject.Find("ChunkLoad") == null)
		{
			chunkLoad = Object.Instantiate(chunkLoadPrefab);
			chunkLoad.name = "ChunkLoad";
		}
		else
		{
			chunkLoad = GameObject.Find("ChunkLoad").GetComponent<ChunkLoad>();
		}
		chunkLoad.RealAwake();
		Debug.Log("Instantiate AudioHandler");
		if (GameObject.Find("AudioHandler") == null)
		{
			audioHandler = Object.Instantiate(audioHandlerPrefab);
			audioHandler.name = "AudioHandler";
		}
		else
		{
			audioHandler = GameObject.Find("AudioHandler").GetComponent<AudioHandler>();
		}
		audioHandler.RealAwake();
		if (consoleVersion)
		{
			Debug.Log("Instantiate ConsoleFunctions (StartScreen)");
			consoleFunctions = Object.Instantiate(consoleFunctionsPrefab);
			consoleFunctions.name = "ConsoleFunctions";
			consoleFunctions.InitializeConsole();
		}
		loadText.text = ". ";
	}

	public void CreateXboxFunctionsObject()
	{
	}

	public void InitializeXbox()
	{
	}

	/// <summary>
	/// Needs consoleFunctions, which Start creates only when consoleVersion is set.
	/// </summary>
	public void SetConsoleInitialized()
	{
		consoleInitialized = true;
		consoleFunctions.consoleInitialized = true;
	}

	private void Update()
	{
		if (consoleInitialized || !consoleVersion)
		{
			timeUntilStart += 1f;
			// startedGame keeps the async scene load to a single request.
			if (timeUntilStart >= 0f && !startedGame)
			{
				startedGame = true;
				Debug.Log("STARTING GAME");
				SceneManager.LoadSceneAsync("MainGame");
			}
		}
		// Counts frames. A dot is appended at each multiple of 30 up to 330, and on the next frame
		// the counter drops to 1 and the text restarts at one dot, so the text cycles through 1 to
		// 12 dots.
		loadTextCount += 1f;
		if (loadTextCount > 330f)
		{
			loadTextCount = 1f;
			loadText.text = "";
			loadText.text += ". ";
		}
		if (loadTextCount % 30f == 0f)
		{
			loadText.text += ". ";
		}
	}
}
