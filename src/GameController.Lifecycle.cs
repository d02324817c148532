using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public partial class GameController : MonoBehaviour
{
	// Corner texts filled by SetVersionText and SetDailyRunText.
	public Text versionText;

	public Text dailyRunText;

	private void Awake()
	{
		gameController = this;
		FindSubSystems();
		if (sessionData != null)
		{
			sessionData.RealAwake();
			if (SessionData.sessionData != null)
			{
				sessionData = SessionData.sessionData;
			}
		}
		bool inRun = (sessionData != null && sessionData.gotData) || (sessionDataBig != null && sessionDataBig.startedGame);
		if (!inRun && saveLoad != null)
		{
			saveLoad.LoadSettings();
		}
		if (sessionDataBig != null)
		{
			CopySettings();
		}
		if (nameDB != null)
		{
			nameDB.RealAwake();
		}
		SetChangeFont();
		if (audioHandler != null)
		{
			audioHandler.RealAwake();
			audioHandler.SetupDics();
		}
	}

	/// <summary>
	/// Links the sub-systems the game reaches by name or through scriptObject, when the scene has
	/// not set them already.
	/// </summary>
	private void FindSubSystems()
	{
		if (scriptObject != null)
		{
			if (loadLevel == null)
			{
				loadLevel = scriptObject.GetComponent<LoadLevel>();
			}
			if (tileInfo == null)
			{
				tileInfo = scriptObject.GetComponent<TileInfo>();
			}
			if (rnd == null)
			{
				rnd = scriptObject.GetComponent<RandomSelection>();
			}
		}
		if (randomSelection == null)
		{
			randomSelection = rnd;
		}
		if (audioHandler == null)
		{
			GameObject audioHandlerObject = GameObject.Find("AudioHandler");
			if (audioHandlerObject != null)
			{
				audioHandler = audioHandlerObject.GetComponent<AudioHandler>();
			}
		}
		if (gameResources == null)
		{
			GameObject gameResourcesObject = GameObject.Find("GameResources");
			if (gameResourcesObject != null)
			{
				gameResources = gameResourcesObject.GetComponent<GameResources>();
			}
		}
		if (chunkLoad == null)
		{
			GameObject chunkLoadObject = GameObject.Find("ChunkLoad");
			if (chunkLoadObject != null)
			{
				chunkLoad = chunkLoadObject.GetComponent<ChunkLoad>();
			}
		}
		if (networkManagerUWP == null && networkManagerB != null)
		{
			networkManagerUWP = networkManagerB.GetComponent<NetworkManagerUWP>();
		}
		if (menuGUI != null)
		{
			menuGUI.gc = this;
		}
		LinkServices();
		for (int i = 0; i < 4; i++)
		{
			Rewired.Player player = Rewired.ReInput.players.GetPlayer(i);
			if (i < rewiredPlayerList.Count)
			{
				rewiredPlayerList[i] = player;
			}
			else
			{
				rewiredPlayerList.Add(player);
			}
		}
	}

	/// <summary>
	/// The services may wake before this controller; they get it here.
	/// </summary>
	private void LinkServices()
	{
		if (playerControl != null)
		{
			playerControl.gc = this;
		}
		CameraScript[] cameras = new CameraScript[] { cameraScript, cameraScriptS1, cameraScriptS2, cameraScriptS3, cameraScriptS4 };
		for (int i = 0; i < cameras.Length; i++)
		{
			if (cameras[i] != null)
			{
				cameras[i].gc = this;
				AgentCamera agentCamera = cameras[i].GetComponent<AgentCamera>();
				if (agentCamera != null)
				{
					agentCamera.gc = this;
				}
			}
		}
		if (timer != null)
		{
			timer.gc = this;
		}
		if (clock != null)
		{
			clock.gc = this;
		}
		if (minimap != null)
		{
			minimap.gc = this;
		}
		if (minimapBig != null)
		{
			minimapBig.gc = this;
		}
		if (chatLog != null)
		{
			chatLog.gc = this;
		}
		if (cinematics != null)
		{
			cinematics.gc = this;
		}
		if (levelFeelingsScript != null)
		{
			levelFeelingsScript.gc = this;
		}
		if (tutorial != null)
		{
			tutorial.gc = this;
		}
		if (ending != null)
		{
			ending.gc = this;
		}
		if (proTip != null)
		{
			proTip.gc = this;
		}
		if (mouseCursorSet != null)
		{
			mouseCursorSet.gc = this;
		}
		if (fpsCounter != null)
		{
			fpsCounter.gc = this;
		}
		if (twitchFunctions != null)
		{
			twitchFunctions.gc = this;
		}
		if (nuggetDisplay != null)
		{
			nuggetDisplay.gc = this;
		}
		if (alienFX != null)
		{
			alienFX.gc = this;
		}
		if (gdkFunctions != null)
		{
			gdkFunctions.gc = this;
		}
		if (streamingGen != null)
		{
			streamingGen.gc = this;
		}
		if (buildMode != null)
		{
			buildMode.gc = this;
		}
	}

	/// <summary>
	/// Copies the saved settings into the fields the game reads every frame.
	/// </summary>
	private void CopySettings()
	{
		musicOn = sessionDataBig.musicOn;
		musicVolume = sessionDataBig.musicVolume;
		SFXVolume = sessionDataBig.SFXVolume;
		soundWhenUnfocused = sessionDataBig.soundWhenUnfocused;
		screenShakeDisabled = sessionDataBig.screenShakeDisabled;
		screenShakeHalved = sessionDataBig.screenShakeHalved;
		bloodEnabled = sessionDataBig.bloodEnabled;
		freezeFramesDisabled = sessionDataBig.freezeFramesDisabled;
		damageNumbersDisabled = sessionDataBig.damageNumbersDisabled;
		objectGlowDisabled = sessionDataBig.objectGlowDisabled;
		autoSortInventory = sessionDataBig.autoSortInventory;
		InvSlot.autoSort = autoSortInventory;
		pvp = sessionDataBig.pvp;
		if (sessionDataBig.lightingType != "" && sessionDataBig.lightingType != null)
		{
			lightingType = sessionDataBig.lightingType;
		}
		if (sessionDataBig.splitScreenMode != "" && sessionDataBig.splitScreenMode != null)
		{
			splitScreenMode = sessionDataBig.splitScreenMode;
		}
		if (sessionDataBig.splitScreenModeFourPlayer != "" && sessionDataBig.splitScreenModeFourPlayer != null)
		{
			splitScreenModeFourPlayer = sessionDataBig.splitScreenModeFourPlayer;
		}
		if (sessionDataBig.challenges != null)
		{
			challenges = sessionDataBig.challenges;
		}
		else
		{
			sessionDataBig.challenges = challenges;
		}
		if (sessionDataBig.originalChallenges != null)
		{
			originalChallenges = sessionDataBig.originalChallenges;
		}
		else
		{
			sessionDataBig.originalChallenges = originalChallenges;
		}
	}

	private void Start()
	{
		// The network layer asks the other sub-systems (steamGog) about the platform, so it is set
		// up once they have all woken.
		if (networkManagerUWP != null)
		{
			networkManagerUWP.RealAwake();
		}
		// Every object of the scene has woken by now (LevelTransition may reset their interfaces).
		awakenedObjects = true;
		// The character DLC's content is in only when the game's own check finds the pack.
		dcContent = steamGog.DlcInstalled("CharacterPack");
		dcContentReady = true;
		SetVersionText();
		SetDailyRunText();
		bool inRun = (sessionData != null && sessionData.gotData) || (sessionDataBig != null && sessionDataBig.startedGame) || levelEditing;
		if (inRun)
		{
			// The scene was loaded to play a floor: build it and the players.
			if (menuGUI != null)
			{
				menuGUI.titleScreen = false;
				menuGUI.onMenu = false;
			}
			CreateMainPlayerAgent();
			StartCoroutine(WaitForRealStart());
		}
		else
		{
			ShowTitleScreen();
		}
	}

	private void Update()
	{
		if (loadComplete)
		{
			timeSinceLoad += Time.deltaTime;
		}
	}

	private void OnApplicationFocus(bool hasFocus)
	{
		bool newOutOfFocus = !hasFocus && !soundWhenUnfocused;
		if (newOutOfFocus == outOfFocus)
		{
			return;
		}
		outOfFocus = newOutOfFocus;
		if (audioHandler == null || musicPlayer == null)
		{
			return;
		}
		if (outOfFocus)
		{
			musicPlayer.Pause();
			audioHandler.PauseAllSounds();
		}
		else
		{
			musicPlayer.UnPause();
			audioHandler.UnPauseAllSounds();
		}
	}

	/// <summary>
	/// Brings the title menu up: the menu in title mode with its texts filled, the in-level
	/// interface hidden and the mouse shown.
	/// </summary>
	private void ShowTitleScreen()
	{
		levelType = "Normal";
		if (menuGUI != null)
		{
			menuGUI.gc = this;
			menuGUI.titleScreen = true;
			menuGUI.onMenu = true;
			menuGUI.gameObject.SetActive(true);
			menuGUI.SetupMenuText();
			menuGUI.canResumeSavedGame = saveGame.HasSavedRun(false);
			menuGUI.canResumeSavedMultGame = saveGame.HasSavedRun(true);
			menuGUI.SetHomeButtons();
		}
		HideLevelInterface();
		if (playerControl != null)
		{
			playerControl.SetCantPressGameplayButtons("TitleScreen");
		}
		SetCursorVisible(true);
		// The menus read the local player (its controller type, its sounds), so the title menu
		// runs over an empty floor with player 1 on it, set up as a run's floor is.
		CreateMainPlayerAgent();
		if (menuGUI != null)
		{
			// The control hints at the bottom follow player 1's controller.
			menuGUI.SetInstructionText();
		}
		StartCoroutine(WaitForRealStart());
		if (audioHandler != null && musicPlayer != null)
		{
			try
			{
				audioHandler.MusicLoad();
				if (sessionDataBig.musicTrackDic.ContainsKey("TitleScreen"))
				{
					musicPlayer.clip = sessionDataBig.musicTrackDic["TitleScreen"];
				}
				audioHandler.MusicPlay();
			}
			catch
			{
				Debug.LogError("Error starting title music");
			}
		}
	}

	private void HideLevelInterface()
	{
		MainGUI[] mainGUIs = new MainGUI[] { mainGUI, mainGUI2, mainGUI3, mainGUI4 };
		for (int i = 0; i < mainGUIs.Length; i++)
		{
			if (mainGUIs[i] != null)
			{
				try
				{
					mainGUIs[i].HideEverything();
				}
				catch
				{
					Debug.LogError("Error hiding interface " + (i + 1));
				}
			}
		}
		NonClickableGUI[] nonClickableGUIs = new NonClickableGUI[] { nonClickableGUI, nonClickableGUI2, nonClickableGUI3, nonClickableGUI4 };
		for (int i = 0; i < nonClickableGUIs.Length; i++)
		{
			if (nonClickableGUIs[i] != null)
			{
				nonClickableGUIs[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Picks one of the given values at random, each with the same chance.
	/// </summary>
	public T Choose<T>(T a, T b, params T[] more)
	{
		int count = 2 + (more == null ? 0 : more.Length);
		int pick = Random.Range(0, count);
		if (pick == 0)
		{
			return a;
		}
		if (pick == 1)
		{
			return b;
		}
		return more[pick - 2];
	}

	/// <summary>
	/// True with the given chance in percent.
	/// </summary>
	public bool percentChance(int chance)
	{
		return Random.Range(0, 100) < chance;
	}

	/// <summary>
	/// Keeps the agent in recentlyHitAgents for the given seconds, so one hit is not counted again
	/// in that time.
	/// </summary>
	public IEnumerator RecentlyHitAgent(Agent myAgent, float time)
	{
		recentlyHitAgents.Add(myAgent);
		yield return new WaitForSeconds(time);
		recentlyHitAgents.Remove(myAgent);
	}

	/// <summary>
	/// Shakes the cameras of the local players that can see the given position. The strength is
	/// halved or dropped by the screen-shake setting. A shake caused by an agent also shakes that
	/// agent's own camera when it is a local player.
	/// </summary>
	public void ScreenShake(float shakeTime, float shakeAmount, Vector2 shakePos, PlayfieldObject shakeSource)
	{
		if (screenShakeDisabled || shakeTime <= 0f)
		{
			return;
		}
		if (screenShakeHalved)
		{
			shakeAmount /= 2f;
		}
		CameraScript[] cameras = GetPlayerCameras();
		for (int i = 0; i < playerAgentList.Count; i++)
		{
			Agent player = playerAgentList[i];
			if (player == null || !player.localPlayer || player.isPlayer < 1 || player.isPlayer > 4)
			{
				continue;
			}
			CameraScript camera = cameras[player.isPlayer - 1];
			if (camera == null)
			{
				continue;
			}
			bool isSource = shakeSource != null && (object)shakeSource == (object)player;
			if (isSource || camera.CanSee(shakePos))
			{
				camera.StartShake(shakeTime, shakeAmount);
			}
		}
	}

	/// <summary>
	/// Gives the local player's camera a short push away from where the agent faces, for a shot.
	/// </summary>
	public void ScreenBump(float bumpTime, int bumpAmount, Agent myAgent)
	{
		if (screenShakeDisabled || myAgent == null || !myAgent.localPlayer || myAgent.isPlayer < 1 || myAgent.isPlayer > 4)
		{
			return;
		}
		float amount = bumpAmount;
		if (screenShakeHalved)
		{
			amount /= 2f;
		}
		CameraScript camera = GetPlayerCameras()[myAgent.isPlayer - 1];
		if (camera != null)
		{
			float angle = (myAgent.tr.eulerAngles.z + 180f) * (float)Math.PI / 180f;
			camera.StartBump(bumpTime, amount, new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)));
		}
	}

	/// <summary>
	/// The camera of each player slot: the shared camera unless that slot has a split-screen
	/// camera running.
	/// </summary>
	private CameraScript[] GetPlayerCameras()
	{
		CameraScript[] cameras = new CameraScript[] { cameraScript, cameraScript, cameraScript, cameraScript };
		CameraScript[] splitCameras = new CameraScript[] { cameraScriptS1, cameraScriptS2, cameraScriptS3, cameraScriptS4 };
		GameObject[] splitContainers = new GameObject[] { cameraContainerS1, cameraContainerS2, cameraContainerS3, cameraContainerS4 };
		for (int i = 0; i < 4; i++)
		{
			if (splitCameras[i] != null && splitContainers[i] != null && splitContainers[i].activeSelf)
			{
				cameras[i] = splitCameras[i];
			}
		}
		return cameras;
	}
}
