// Stand-in for the Steamworks.NET SteamManager behaviour: the one object that starts the Steam API and pumps its callbacks each frame.
using Steamworks;
using UnityEngine;

public partial class SteamManager : MonoBehaviour
{
	private static SteamManager instance;

	private bool initialized;

	// Made on first use (a "SteamManager" object kept across scene loads) when no scene brought one.
	private static SteamManager Instance
	{
		get
		{
			if (instance == null)
			{
				new GameObject("SteamManager").AddComponent<SteamManager>();
			}
			return instance;
		}
	}

	public static bool Initialized
	{
		get
		{
			return Instance.initialized;
		}
	}

	private void Awake()
	{
		if (instance != null)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
		initialized = SteamAPI.Init();
	}

	private void Update()
	{
		if (initialized)
		{
			SteamAPI.RunCallbacks();
		}
	}

	private void OnDestroy()
	{
		if (instance != this)
		{
			return;
		}
		instance = null;
		if (initialized)
		{
			SteamAPI.Shutdown();
		}
	}
}
