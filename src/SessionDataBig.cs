using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The session-wide bag of settings and run state that outlives a floor: the player's settings
/// (saved by SaveLoad), the unlock lists (filled by Unlocks), the current run's level counters and
/// choices, and caches such as the music clips. The MainGame scene is loaded once, so one copy
/// lives for the whole session.
/// </summary>
public class SessionDataBig : MonoBehaviour
{
	// Language and text.
	public string gameLanguage = "english";

	public bool fanTranslationsOn;

	public bool newLanguageNextLevel;

	public bool specialCharacterSizeFitting;

	public bool usePolishCharacters;

	public bool loadedDialogue;

	public string fontSelection = "NormalFont";

	// Graphics.
	public FullScreenMode fullScreenMode = FullScreenMode.FullScreenWindow;

	public int resolutionWidth;

	public int resolutionHeight;

	public int monitorNum;

	public string lightingType = "Full";

	public bool vSyncEnabled = true;

	public bool softwareCursor;

	public bool alienFXEnabled = true;

	// Audio.
	public bool musicOn = true;

	public int musicVolume = 100;

	public int SFXVolume = 100;

	public bool soundWhenUnfocused;

	public List<string> musicTracks = new List<string>();

	public Dictionary<string, AudioClip> musicTrackDic = new Dictionary<string, AudioClip>();

	public int demoMusicTrack;

	public bool demoAllMusic;

	// Gameplay.
	public bool screenShakeDisabled;

	public bool screenShakeHalved;

	public bool bloodEnabled = true;

	public bool endLevelTimer;

	public string splitScreenMode = "FullAndSplit";

	public string splitScreenModeFourPlayer = "FullAndSplit";

	public bool threePlayer;

	public bool freezeFramesDisabled;

	public bool damageNumbersDisabled;

	public bool objectGlowDisabled;

	public string minimapSetting = "AlwaysOn";

	public bool autoSortInventory;

	public string autoAim = "On";

	public bool autoEquipWeapons = true;

	public bool pvp;

	public bool slowMotionMenus = true;

	public bool slowMotionCinematic = true;

	public bool showPlayerIdentifier;

	public bool noShowNPCIdentifier;

	public bool timerOn;

	public bool profanityFilter;

	// Controls.
	public string player1Controller = "Keyboard";

	public bool trackpadMode;

	public float cameraSpeedKeyboard = 0.1f;

	public float cameraSpeedG1 = 0.1f;

	public float cameraSpeedG2 = 0.1f;

	public float cameraSpeedG3 = 0.1f;

	public float cameraSpeedG4 = 0.1f;

	public int vibrationG1 = 100;

	public int vibrationG2 = 100;

	public int vibrationG3 = 100;

	public int vibrationG4 = 100;

	public string buttonImagesG1 = "Recommended";

	public string buttonImagesG2 = "Recommended";

	public string buttonImagesG3 = "Recommended";

	public string buttonImagesG4 = "Recommended";

	// Twitch.
	public bool twitchOn;

	public int twitchVoteDuration = 30;

	public bool twitchTraits = true;

	public bool twitchLevelFeelings = true;

	public bool twitchRewards = true;

	// Online.
	public bool usingSteam;

	public bool usingSteamReal;

	public string regionSetting = "ClosestRegion";

	public string multFilter = "None";

	public string multGameType = "";

	public CampaignData multCampaignData;

	public string fakePing = "";

	public List<string> banList = new List<string>();

	public List<ulong> banList2 = new List<ulong>();

	public bool restoringClientGame;

	public string quitToMainMenuReason = "";

	public bool copiedWorkshopItems;

	// Results of the version and devlog checks: "" means not checked yet this session.
	public string checkedNewBuildBeta = "";

	public int checkedNewBuild;

	public string latestDevlog = "";

	// The current run.
	public bool startedGame;

	public int curLevel;

	public int curLevelEndless;

	public int curLevelActual;

	public int elevatorLevel = 1;

	public bool dailyRun;

	public string dailyRunSeed = "";

	public string userSetSeed = "";

	public bool mustSelectCharacter;

	public string newCharacter = "";

	public SaveCharacterData customData1;

	public SaveCharacterData customData2;

	public SaveCharacterData customData3;

	public SaveCharacterData customData4;

	public bool useCustomLevelChunks;

	public bool useOnlyChunkPackChunks;

	public List<string> challenges;

	public List<string> originalChallenges;

	// Progress: the unlock lists (filled by Unlocks), nuggets and the starting-item loadouts.
	public int nuggets;

	public List<Unlock> unlocks = new List<Unlock>();

	public List<Unlock> itemUnlocks = new List<Unlock>();

	public List<Unlock> freeItemUnlocks = new List<Unlock>();

	public List<Unlock> traitUnlocks = new List<Unlock>();

	public List<Unlock> abilityUnlocks = new List<Unlock>();

	public List<Unlock> agentUnlocks = new List<Unlock>();

	public List<Unlock> challengeUnlocks = new List<Unlock>();

	public List<Unlock> floorUnlocks = new List<Unlock>();

	public List<Unlock> achievementUnlocks = new List<Unlock>();

	public List<Unlock> itemUnlocksCharacterCreation = new List<Unlock>();

	public List<Unlock> traitUnlocksCharacterCreation = new List<Unlock>();

	public List<string> newTraitQueue = new List<string>();

	// loadoutList[player 1-4][0-4]: the five items offered to that player; loadoutsN: the ones bought.
	public Unlock[][] loadoutList = new Unlock[][] { new Unlock[5], new Unlock[5], new Unlock[5], new Unlock[5], new Unlock[5] };

	public int loadoutNuggetsSpent;

	public List<string> loadouts1 = new List<string>();

	public List<string> loadouts2 = new List<string>();

	public List<string> loadouts3 = new List<string>();

	public List<string> loadouts4 = new List<string>();
}
