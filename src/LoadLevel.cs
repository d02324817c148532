/*
 * Builds a level as a coroutine. It waits for the pool scene, then picks a seed and applies it to
 * Unity's Random. It settles custom-campaign levels and mutators, then lays out the map: attract
 * screen, tutorial, home base, a generated map or a single static chunk. Spawners then run in
 * fixed passes (walls, floors, lights, then the rest), with Random reseeded before each pass and
 * before each spawner, so a spawner's result rests on the seed and its position rather than on
 * earlier draws. Long loops yield a frame whenever a slice passes 0.02 seconds. It finishes by
 * holing the map border, patching chunk seams, building wall objects on the server and starting
 * SetupMore.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public partial class LoadLevel : MonoBehaviour
{
	/// <summary>
	/// This only advances when driven as a coroutine. It reads and writes state shared with gc and
	/// this class (randomSeedNum, spawners, spawnersBasic, startingChunkReals, allChunksFilled). It
	/// hands off to SetupMore at the end, so the level is not finished when this enumerator
	/// completes.
	/// </summary>
	public IEnumerator loadStuff2()
	{
		Debug.Log("LoadStuff2");
		// Set before the first yield, so it is already true while the pool scene is still being
		// awaited.
		startedLoadStuff2 = true;
		if (gc.loadPoolsScene)
		{
			// Waits first for the pools scene object to exist and then for its pool to finish
			// loading; poolLoaded cannot be read until the reference is set.
			while (gc.poolsScene == null)
			{
				yield return null;
			}
			while (!gc.poolsScene.poolLoaded)
			{
				yield return null;
			}
		}
		// Only the server pulls stored seeds back out of session data.
		if (gc.sessionData.gotData && gc.serverPlayer)
		{
			gc.sessionData.RetrieveSeeds();
		}
		// Snapshot of the chunks used so far, taken before this load adds any of its own.
		for (int i = 0; i < gc.sessionData.usedChunks.Count; i++)
		{
			usedChunksBeforeLevelLoad.Add(gc.sessionData.usedChunks[i]);
		}
		// The tutorial component is enabled only for Tutorial levels.
		if (gc.levelType != "Tutorial")
		{
			gc.tutorial.enabled = false;
		}
		else
		{
			gc.tutorial.enabled = true;
		}
		// revertBackToBasicSpawns remembers that basic spawns were on. HomeBase and Tutorial
		// switch basicSpawns off for their own load, and this check switches it back on for the
		// next one. Trace: basicSpawns true with HomeBase gives false and sets the flag; the
		// following Normal level sees the flag and restores true.
		if (revertBackToBasicSpawns)
		{
			gc.basicSpawns = true;
		}
		if (gc.basicSpawns)
		{
			if (gc.levelType == "HomeBase" || gc.levelType == "Tutorial")
			{
				gc.basicSpawns = false;
			}
			revertBackToBasicSpawns = true;
		}
		// Only the server stamps a missing game code, using the current UTC time as text.
		if (gc.sessionData.gameCode == "" || gc.sessionData.gameCode == null)
		{
			if (gc.serverPlayer)
			{
				gc.sessionData.gameCode = DateTime.UtcNow.ToUniversalTime().ToString();
			}
		}
		// Zero means no seed has been chosen yet. Sources are tried in order: daily run seed, user
		// seed text, gc.seedNum, gc.seedString, and finally eight random letters. Letter seeds go
		// through SeedHash, so every process turns the same text into the same number.
		if (randomSeedNum == 0)
		{
			if (gc.sessionDataBig.dailyRun)
			{
				randomSeedNum = SeedHash(gc.sessionDataBig.dailyRunSeed);
				randomSeedLetter = gc.sessionDataBig.dailyRunSeed;
				Debug.Log("Letter Seed: " + gc.sessionDataBig.dailyRunSeed);
				Debug.Log("Num Seed: " + randomSeedNum.ToString());
				Random.InitState(randomSeedNum);
			}
			else if (gc.sessionDataBig.userSetSeed != "" && gc.sessionDataBig.userSetSeed != null)
			{
				randomSeedNum = SeedHash(gc.sessionDataBig.userSetSeed);
				randomSeedLetter = gc.sessionDataBig.userSetSeed;
				Debug.Log("Letter Seed: " + gc.sessionDataBig.userSetSeed);
				Debug.Log("Num Seed: " + randomSeedNum.ToString());
				Random.InitState(randomSeedNum);
			}
			else if (gc.seedNum != 0)
			{
				randomSeedNum = gc.seedNum;
				Debug.Log("Num Seed: " + randomSeedNum.ToString());
				Random.InitState(randomSeedNum);
			}
			else if (gc.seedString != "")
			{
				randomSeedNum = SeedHash(gc.seedString);
				// This one seed string gets a fixed number in place of its hash.
				if (gc.seedString == "abc")
				{
					randomSeedNum = 96354;
				}
				randomSeedLetter = gc.seedString;
				Debug.Log("Letter Seed: " + gc.seedString);
				Debug.Log("Num Seed: " + randomSeedNum.ToString());
				Random.InitState(randomSeedNum);
			}
			else
			{
				// The letters come from Random in whatever state it holds before any seeding here.
				// Random.Range(0, 26) gives 0 to 25, so 97 plus the index spans 'a' to 'z'; index
				// 2 gives 'c'.
				string seedText = "";
				for (int j = 0; j < 8; j++)
				{
					int letterIndex = Random.Range(0, 26);
					char letter = (char)(97 + letterIndex);
					seedText += letter.ToString();
				}
				randomSeedLetter = seedText;
				randomSeedNum = SeedHash(seedText);
				Debug.Log("Letter Seed: " + randomSeedLetter);
				Debug.Log("Num Seed: " + randomSeedNum.ToString());
				Random.InitState(randomSeedNum);
			}
		}
		else if (!gc.serverPlayer)
		{
			// A client that already has a seed reseeds with it unchanged; only the server advances
			// the seed between levels.
			Debug.Log("Num Seed: " + randomSeedNum.ToString());
			Random.InitState(randomSeedNum);
			Debug.Log("HEEERE3");
		}
		else
		{
			// The server derives the next level's seed from the last one: 1000 becomes 1001, or
			// 1002 when oneTimeVersion is on. The letter seed is left as it was, so logs pair the
			// original letters with the advanced number.
			randomSeedNum++;
			if (gc.oneTimeVersion)
			{
				randomSeedNum++;
			}
			Debug.Log("Letter Seed: " + randomSeedLetter);
			Debug.Log("Num Seed: " + randomSeedNum.ToString());
			Random.InitState(randomSeedNum);
			Debug.Log("HEEERE4");
		}
		// For streaming worlds with this seed string, a fixed number overrides every choice made
		// above.
		if (gc.streamingWorld && gc.seedString == "abc")
		{
			randomSeedNum = 96355;
			randomSeedLetter = gc.seedString;
			Random.InitState(randomSeedNum);
		}
		Debug.Log(string.Concat(new string[]
		{
			"RANDOM SEED: ",
			randomSeedLetter,
			" - ",
			randomSeedNum.ToString()
		}));
		Debug.Log(string.Concat(new string[]
		{
			"LEVEL NUM: ",
			gc.sessionDataBig.curLevel.ToString(),
			" - ",
			gc.sessionDataBig.curLevelEndless.ToString(),
			" (Endless)"
		}));
		// This Range call consumes a draw, but the reseed before map building resets the state.
		Debug.Log("RANDOM NUMBER: " + Random.Range(0, 1000).ToString() + " - " + gc.rnd.loadedRandomnessEarly.ToString());
		// Joins mutator names with ", ": a list of A and B logs "Mutators: A, B".
		if (gc.challenges.Count > 0)
		{
			string mutatorText = "Mutators: ";
			for (int k = 0; k < gc.challenges.Count; k++)
			{
				mutatorText += gc.challenges[k];
				if (k != gc.challenges.Count - 1)
				{
					mutatorText += ", ";
				}
			}
			Debug.Log(mutatorText);
		}
		// Early randomness is loaded only if gc.rnd has not already done so.
		if (!gc.rnd.loadedRandomnessEarly)
		{
			gc.rnd.LoadRandomnessEarly();
		}
		// Random mutators are never picked for tutorial or home base levels.
		if (gc.sessionDataBig.challenges.Contains("RandomMutators") && gc.levelType != "Tutorial" && gc.levelType != "HomeBase")
		{
			gc.menuGUI.FindRandomMutators();
		}
		// Setting staticChunk to "Streaming" sends the map build into the static-chunk branch,
		// which skips creating a chunk object for this name.
		if (gc.streamingWorld)
		{
			gc.staticChunk = "Streaming";
		}
		// Custom levels are resolved only in debug mode or past level 0. customRandomLevel is
		// cleared first, so it is true only if this load sets it.
		if (gc.debugMode || gc.sessionDataBig.curLevel != 0)
		{
			gc.customRandomLevel = false;
			if (gc.customCampaign)
			{
				try
				{
					bool foundLevel = false;
					if (!gc.serverPlayer)
					{
						// Clients take the endless level number from their player agent before it
						// is used as an index below.
						gc.sessionDataBig.curLevelEndless = gc.playerAgent.oma.curLevelEndless;
					}
					Debug.Log(string.Concat(new string[]
					{
						"Trying to load custom level: ",
						customCampaign.levelList.Count.ToString(),
						" - ",
						(gc.sessionDataBig.curLevelEndless - 1).ToString()
					}));
					// curLevelEndless is 1-based: level 3 looks up levelNameList[2]. The loop does
					// not stop at a match, so with duplicate names the last one wins. An index
					// outside levelNameList throws and lands in the catch, which clears the custom
					// level.
					for (int l = 0; l < customCampaign.levelList.Count; l++)
					{
						if (customCampaign.levelList[l].levelName == customCampaign.levelNameList[gc.sessionDataBig.curLevelEndless - 1])
						{
							if (customCampaign.levelList[l].randomizeLevelContent)
							{
								customLevel = customCampaign.levelList[l];
								gc.customLevel = true;
								Debug.LogError("Loaded Custom Level: Random Content");
							}
							else
							{
								customLevel = customCampaign.levelList[l];
								gc.customLevel = true;
								Debug.Log("Loaded Custom Level: " + gc.sessionDataBig.curLevelEndless.ToString() + " - " + customLevel.levelName);
							}
							foundLevel = true;
						}
					}
					// With no match, gc.customLevel keeps whatever value it already held.
					if (!foundLevel)
					{
						Debug.LogError("Couldn't load custom level (Error 1): " + gc.sessionDataBig.curLevelEndless.ToString());
					}
				}
				catch
				{
					customLevel = null;
					gc.customLevel = false;
					Debug.LogError("Couldn't load custom level (Error 2): " + gc.sessionDataBig.curLevelEndless.ToString());
				}
				// Campaign mutators are appended once each; ones already active are skipped.
				for (int m = 0; m < customCampaign.mutatorList.Count; m++)
				{
					if (!gc.challenges.Contains(customCampaign.mutatorList[m]))
					{
						gc.challenges.Add(customCampaign.mutatorList[m]);
					}
				}
				// Session copies are refreshed after the mutator list changes, and then the run
				// text is rebuilt.
				gc.sessionDataBig.challenges = gc.challenges;
				gc.sessionDataBig.originalChallenges = gc.originalChallenges;
				gc.SetDailyRunText();
			}
			// Per-level mutators are merged the same way, and a level with random content also
			// sets customRandomLevel.
			if (gc.customLevel)
			{
				if (customLevel.randomizeLevelContent)
				{
					gc.customRandomLevel = true;
				}
				for (int l = 0; l < customLevel.levelMutators.Count; l++)
				{
					if (!gc.challenges.Contains(customLevel.levelMutators[l]))
					{
						gc.challenges.Add(customLevel.levelMutators[l]);
					}
				}
				gc.sessionDataBig.challenges = gc.challenges;
				gc.sessionDataBig.originalChallenges = gc.originalChallenges;
				gc.SetDailyRunText();
			}
		}
		// Reseed so the map build starts from the same random state however many draws the steps
		// above made, including logging and mutator selection.
		Random.InitState(randomSeedNum);
		// If none of these hold, no map is built and control moves straight to theme setup and the
		// spawner passes.
		if (gc.sessionData.gotData || gc.debugMode || gc.sessionDataBig.startedGame || gc.levelEditing || gc.wasLevelEditing)
		{
			// The attract screen blocks gameplay buttons for indices 0 and 1, shows the shared
			// PressStart object, and hides the press-start holder and non-clickable GUI of all
			// four player GUIs.
			if (gc.levelType == "Attract")
			{
				gc.playerControl.SetCantPressGameplayButtons("Attract", 1, 0);
				gc.playerControl.SetCantPressGameplayButtons("Attract", 1, 1);
				gc.mainGUI.transform.Find("PressStart").gameObject.SetActive(true);
				gc.mainGUI.arcadeGUIScript.pressStartHolder.gameObject.SetActive(false);
				gc.mainGUI2.arcadeGUIScript.pressStartHolder.gameObject.SetActive(false);
				gc.mainGUI3.arcadeGUIScript.pressStartHolder.gameObject.SetActive(false);
				gc.mainGUI4.arcadeGUIScript.pressStartHolder.gameObject.SetActive(false);
				gc.nonClickableGUI.gameObject.SetActive(false);
				gc.nonClickableGUI2.gameObject.SetActive(false);
				gc.nonClickableGUI3.gameObject.SetActive(false);
				gc.nonClickableGUI4.gameObject.SetActive(false);
			}
			else if (gc.levelType == "Tutorial")
			{
				// The tutorial uses one prefab as the whole static chunk. It is placed at 51.2
				// minus half a tile on both axes, parented under chunksNest and scaled to 0.01.
				GameObject tutorialObject = Instantiate<GameObject>(gc.chunkLoad.tutorialLevel, base.transform.position, base.transform.rotation);
				tutorialObject.transform.position = new Vector2(51.2f - halfTileSize, 51.2f - halfTileSize);
				tutorialObject.name = "ChunkStatic";
				tutorialObject.transform.parent = gc.chunksNest.transform;
				tutorialObject.transform.localScale = new Vector3(0.01f, 0.01f, 1f);
				staticChunk = tutorialObject.GetComponent<Chunk>();
				gc.levelTheme = 0;
				// Only Scenario children are switched on; other children keep their prefab state.
				foreach (Transform childTransform in tutorialObject.transform)
				{
					if (childTransform.GetComponent<Scenario>())
					{
						childTransform.gameObject.SetActive(true);
					}
				}
				Chunk tutorialChunk = tutorialObject.GetComponent<Chunk>();
				tutorialChunk.chunkID = 0;
				tutorialChunk.chunkX = 1;
				tutorialChunk.chunkY = 1;
				// Marks the 4×4 block of map cells from [3,3] to [6,6] with chunkID 1 before
				// FillMapChunks runs.
				mapChunkArray[6, 6].chunkID = 1;
				mapChunkArray[6, 5].chunkID = 1;
				mapChunkArray[6, 4].chunkID = 1;
				mapChunkArray[6, 3].chunkID = 1;
				mapChunkArray[5, 6].chunkID = 1;
				mapChunkArray[5, 5].chunkID = 1;
				mapChunkArray[5, 4].chunkID = 1;
				mapChunkArray[5, 3].chunkID = 1;
				mapChunkArray[4, 6].chunkID = 1;
				mapChunkArray[4, 5].chunkID = 1;
				mapChunkArray[4, 4].chunkID = 1;
				mapChunkArray[4, 3].chunkID = 1;
				mapChunkArray[3, 6].chunkID = 1;
				mapChunkArray[3, 5].chunkID = 1;
				mapChunkArray[3, 4].chunkID = 1;
				mapChunkArray[3, 3].chunkID = 1;
				SetupBasicLevel();
				// FillMapChunks runs as its own coroutine. This loop waits a frame at a time until
				// allChunksFilled is set, and only then touches the cameras.
				base.StartCoroutine(FillMapChunks());
				while (!allChunksFilled)
				{
					yield return null;
				}
				// A single view gets one zoom; split screen with two or with four players uses a
				// smaller zoom for each view.
				gc.cameraScript.zoomLevel = 0.49999997f;
				if (gc.coopMode && gc.sessionDataBig.splitScreenMode == "Split")
				{
					gc.cameraScriptS1.zoomLevel = 0.4f;
					gc.cameraScriptS2.zoomLevel = 0.4f;
				}
				else if (gc.fourPlayerMode && gc.sessionDataBig.splitScreenMode == "Split")
				{
					gc.cameraScriptS1.zoomLevel = 0.3f;
					gc.cameraScriptS2.zoomLevel = 0.3f;
					gc.cameraScriptS3.zoomLevel = 0.3f;
					gc.cameraScriptS4.zoomLevel = 0.3f;
				}
			}
			else if (gc.levelType == "HomeBase" || (!gc.debugMode && !gc.levelEditing && !gc.wasLevelEditing && gc.sessionDataBig.curLevel == 0) || (gc.debugMode && gc.startInHomeBase && gc.sessionDataBig.curLevel == 0))
			{
				// Any of these conditions forces levelType to HomeBase, including a plain
				// non-debug load at level 0. Clients then copy level numbers and theme from the
				// player agent.
				gc.levelType = "HomeBase";
				gc.levelTheme = 0;
				if (!gc.serverPlayer)
				{
					gc.sessionDataBig.curLevel = gc.playerAgent.oma.curLevel;
					Debug.Log("CURLEVEL CLIENT ONLY_6: " + gc.sessionDataBig.curLevel.ToString());
					gc.sessionDataBig.curLevelEndless = gc.playerAgent.oma.curLevelEndless;
					gc.levelTheme = gc.playerAgent.oma.levelTheme;
				}
				// Placed like the tutorial. The cell marking below adds [2,4], [7,4] and [7,6] to
				// the same 4×4 block.
				GameObject homeBaseObject = Instantiate<GameObject>(gc.chunkLoad.homeBase, base.transform.position, base.transform.rotation);
				homeBaseObject.transform.position = new Vector2(51.2f - halfTileSize, 51.2f - halfTileSize);
				homeBaseObject.name = "ChunkStatic";
				homeBaseObject.transform.parent = gc.chunksNest.transform;
				homeBaseObject.transform.localScale = new Vector3(0.01f, 0.01f, 1f);
				staticChunk = homeBaseObject.GetComponent<Chunk>();
				foreach (Transform childTransform in homeBaseObject.transform)
				{
					if (childTransform.GetComponent<Scenario>())
					{
						childTransform.gameObject.SetActive(true);
					}
				}
				Chunk chunkScript = homeBaseObject.GetComponent<Chunk>();
				chunkScript.chunkID = 0;
				chunkScript.chunkX = 1;
				chunkScript.chunkY = 1;
				mapChunkArray[6, 6].chunkID = 1;
				mapChunkArray[6, 5].chunkID = 1;
				mapChunkArray[6, 4].chunkID = 1;
				mapChunkArray[6, 3].chunkID = 1;
				mapChunkArray[5, 6].chunkID = 1;
				mapChunkArray[5, 5].chunkID = 1;
				mapChunkArray[5, 4].chunkID = 1;
				mapChunkArray[5, 3].chunkID = 1;
				mapChunkArray[4, 6].chunkID = 1;
				mapChunkArray[4, 5].chunkID = 1;
				mapChunkArray[4, 4].chunkID = 1;
				mapChunkArray[4, 3].chunkID = 1;
				mapChunkArray[3, 6].chunkID = 1;
				mapChunkArray[3, 5].chunkID = 1;
				mapChunkArray[3, 4].chunkID = 1;
				mapChunkArray[3, 3].chunkID = 1;
				mapChunkArray[2, 4].chunkID = 1;
				mapChunkArray[7, 4].chunkID = 1;
				mapChunkArray[7, 6].chunkID = 1;
				SetupBasicLevel();
				base.StartCoroutine(FillMapChunks());
				while (!allChunksFilled)
				{
					yield return null;
				}
				gc.cameraScript.zoomLevel = 0.49999997f;
				if (gc.coopMode && gc.sessionDataBig.splitScreenMode == "Split")
				{
					gc.cameraScriptS1.zoomLevel = 0.4f;
					gc.cameraScriptS2.zoomLevel = 0.4f;
				}
				else if (gc.fourPlayerMode && gc.sessionDataBig.splitScreenMode == "Split")
				{
					gc.cameraScriptS1.zoomLevel = 0.3f;
					gc.cameraScriptS2.zoomLevel = 0.3f;
					gc.cameraScriptS3.zoomLevel = 0.3f;
					gc.cameraScriptS4.zoomLevel = 0.3f;
				}
			}
			else if (gc.staticChunk == "")
			{
				if (!gc.serverPlayer)
				{
					// -1 means the server's level number has not arrived yet, so the client yields
					// each frame until it changes rather than building from a placeholder.
					if (gc.playerAgent.oma.curLevel == -1)
					{
						Debug.Log("Waiting for proper level number from server");
						while (gc.playerAgent.oma.curLevel == -1)
						{
							yield return null;
						}
					}
					gc.sessionDataBig.curLevel = gc.playerAgent.oma.curLevel;
					Debug.Log("CURLEVEL CLIENT ONLY_7: " + gc.sessionDataBig.curLevel.ToString());
					gc.sessionDataBig.curLevelEndless = gc.playerAgent.oma.curLevelEndless;
					gc.levelTheme = gc.playerAgent.oma.levelTheme;
				}
				else if (gc.sessionDataBig.curLevel == 0)
				{
					// A server starting at level 0 begins at level 1 on all three counters.
					gc.sessionDataBig.curLevel = 1;
					Debug.Log("CURLEVEL SERVER ONLY_8: " + gc.sessionDataBig.curLevel.ToString());
					gc.sessionDataBig.curLevelEndless = 1;
					gc.sessionDataBig.curLevelActual = 1;
				}
				// QuickGame is on if the mutator list has it. A client can also take it from its
				// player agent, which adds it to both challenge lists so later checks see it.
				if (gc.serverPlayer)
				{
					if (gc.challenges.Contains("QuickGame"))
					{
						quickGame = true;
					}
				}
				else if (gc.challenges.Contains("QuickGame"))
				{
					quickGame = true;
				}
				else if (gc.playerAgent.oma.quickGame && !gc.challenges.Contains("QuickGame"))
				{
					gc.challenges.Add("QuickGame");
					gc.originalChallenges.Add("QuickGame");
					quickGame = true;
				}
				// The theme is set before the reseed below, so CreateInitialMap starts from the
				// seed's first value.
				SetLevelTheme();
				Debug.Log(string.Concat(new string[]
				{
					"CREATING INITIAL MAP WITH SEED NUM: ",
					randomSeedNum.ToString(),
					" - UsedChunks Count: ",
					gc.sessionData.usedChunks.Count.ToString()
				}));
				// Reseeding right before CreateInitialMap makes the layout depend only on
				// randomSeedNum, not on draws made since the last reseed.
				Random.InitState(randomSeedNum);
				CreateInitialMap();
				Debug.Log("Random Number After CreateInitialMap: " + Random.Range(0, 1000).ToString());
				base.StartCoroutine(FillMapChunks());
				while (!allChunksFilled)
				{
					yield return null;
				}
				// Level editing leaves the camera alone. Debug and just-edited levels get a fixed
				// wide zoom that depends on consoleVersion.
				if (!gc.levelEditing)
				{
					if (gc.debugMode || gc.wasLevelEditing)
					{
						if (gc.consoleVersion)
						{
							gc.cameraScript.zoomLevel = 0.9f;
						}
						else
						{
							gc.cameraScript.zoomLevel = 0.2f;
						}
					}
					else
					{
						gc.cameraScript.zoomLevel = 0.49999997f;
						if (gc.coopMode && gc.sessionDataBig.splitScreenMode == "Split")
						{
							gc.cameraScriptS1.zoomLevel = 0.4f;
							gc.cameraScriptS2.zoomLevel = 0.4f;
						}
						else if (gc.fourPlayerMode && gc.sessionDataBig.splitScreenMode == "Split")
						{
							gc.cameraScriptS1.zoomLevel = 0.3f;
							gc.cameraScriptS2.zoomLevel = 0.3f;
							gc.cameraScriptS3.zoomLevel = 0.3f;
							gc.cameraScriptS4.zoomLevel = 0.3f;
						}
					}
				}
			}
			else if (gc.staticChunk != "")
			{
				// First prefab in chunkList whose name equals gc.staticChunk; it stays null when
				// none matches.
				GameObject chunkPrefab = null;
				for (int n = 0; n < gc.chunkLoad.chunkList.Count; n++)
				{
					if (gc.chunkLoad.chunkList[n].name == gc.staticChunk)
					{
						chunkPrefab = gc.chunkLoad.chunkList[n];
						break;
					}
				}
				Chunk chunk = null;
				GameObject chunkObject = null;
				int chunkShape = 0;
				// Editing and streaming skip creating the chunk object, but still fall through to
				// theme setup and FillFloors.
				if (!gc.levelEditing && gc.staticChunk != "Streaming")
				{
					if (gc.basicSpawns)
					{
						// With basic spawns, the chunk is built from the generic chunk prefab and
						// filled from the ChunkData with the matching name, not from a saved
						// prefab.
						ChunkData chunkData = null;
						for (int n = 0; n < chunkListBasic.Count; n++)
						{
							if (chunkListBasic[n].chunkName == gc.staticChunk)
							{
								chunkData = chunkListBasic[n];
								break;
							}
						}
						chunkObject = Instantiate<GameObject>(gc.readChunks.chunkPrefab, base.transform.position, base.transform.rotation);
						Chunk component = chunkObject.GetComponent<Chunk>();
						chunkObject.name = chunkData.chunkName;
						component.shape = chunkData.shape;
						chunkShape = component.shape;
						component.description = chunkData.description;
						component.functionType = chunkData.functionType;
						component.spawnerList = chunkData.spawnerList;
						// userCreated and customCharacterList are copied inside empty catches, so
						// a failure keeps the default and the load goes on.
						try
						{
							component.userCreated = chunkData.userCreated;
						}
						catch
						{
						}
						try
						{
							component.customCharacterList = chunkData.customCharacterList;
						}
						catch
						{
						}
						chunk = component;
						// One SpawnerBasic per spawner entry, with IDs counting up from
						// gc.spawnerCount: starting at 7 with three entries gives IDs 7, 8 and 9
						// and leaves the count at 10. Each spawner goes into spawnersBasic while
						// this chunk goes into startingChunkReals. The passes below pair the two
						// lists by index, so they must grow together.
						for (int n = 0; n < component.spawnerList.Count; n++)
						{
							SpawnerBasic spawnerBasic = new SpawnerBasic();
							gc.readChunks.CopySpawnerData(component.spawnerList[n], spawnerBasic);
							GameController gameController = gc;
							int spawnerCount = gameController.spawnerCount;
							gameController.spawnerCount = spawnerCount + 1;
							spawnerBasic.spawnerID = spawnerCount;
							gc.spawnerBasicList.Add(spawnerBasic);
							gc.loadLevel.spawnersBasic.Add(spawnerBasic);
							gc.loadLevel.startingChunkReals.Add(chunk);
							spawnerBasic.startingChunk = 1;
						}
					}
					else
					{
						chunkObject = Instantiate<GameObject>(chunkPrefab, base.transform.position, base.transform.rotation);
						chunk = chunkObject.GetComponent<Chunk>();
						// A prefab chunk gets shape 5 when its name contains "Long" and shape 6
						// otherwise; here shape only picks the position below.
						if (chunkObject.name.Contains("Long"))
						{
							chunkShape = 5;
						}
						else
						{
							chunkShape = 6;
						}
					}
					// Shapes 5 and 6 share y 20.16 and differ in x; any other shape uses y 11.84.
					if (chunkShape == 5)
					{
						chunkObject.transform.position = new Vector2(16f + halfTileSize, 20.16f);
					}
					else if (chunkShape == 6)
					{
						chunkObject.transform.position = new Vector2(20.16f, 20.16f);
					}
					else
					{
						chunkObject.transform.position = new Vector2(16f + halfTileSize, 11.84f);
					}
					chunkObject.name = "ChunkStatic";
					chunkObject.transform.SetParent(gc.chunksNest.transform);
					chunkObject.transform.localScale = new Vector3(0.01f, 0.01f, 1f);
					staticChunk = chunkObject.GetComponent<Chunk>();
					foreach (Transform childTransform in chunkObject.transform)
					{
						if (childTransform.GetComponent<Scenario>())
						{
							childTransform.gameObject.SetActive(true);
						}
					}
					chunk.chunkID = 0;
					chunk.chunkX = 1;
					chunk.chunkY = 1;
					// Rotation and mirroring come from gc.Choose, so they follow the seeded
					// Random. A chunk returning from the editor is forced to no rotation and no
					// mirroring.
					int chunkRotate = gc.Choose<int>(0, 1);
					string chunkDirX = gc.Choose<string>("Normal", "Reverse");
					string chunkDirY = gc.Choose<string>("Normal", "Reverse");
					if (gc.wasLevelEditingChunk)
					{
						chunkRotate = 0;
						chunkDirX = "Normal";
						chunkDirY = "Normal";
					}
					if (chunkRotate == 1)
					{
						chunkObject.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
						chunk.chunkRotate = chunkRotate;
					}
					if (chunkDirX == "Reverse")
					{
						chunkObject.transform.localScale = new Vector3(-0.01f, 0.01f, 1f);
						chunk.chunkDirX = chunkDirX;
					}
					if (chunkDirY == "Reverse")
					{
						// The Y flip keeps the current x scale, so a chunk reversed on both axes
						// ends with scale (-0.01, -0.01).
						chunkObject.transform.localScale = new Vector3(chunkObject.transform.localScale.x, -0.01f, 1f);
						chunk.chunkDirY = chunkDirY;
					}
				}
				// Floors are filled by FillFloors, and this waits on allChunksFilled before going
				// on.
				SetLevelTheme();
				base.StartCoroutine(FillFloors());
				while (!allChunksFilled)
				{
					yield return null;
				}
			}
		}
		// The theme is set here as well, so the paths that built no map still get one. Random is
		// then reseeded before the spawners run.
		SetLevelTheme();
		Random.InitState(randomSeedNum);
		gc.findFloorName();
		Debug.Log("RANDOM NUMBER 1.4: " + Random.Range(0, 1000).ToString());
		Debug.Log("RANDOM NUMBER 1.5: " + Random.Range(0, 1000).ToString());
		if (gc.basicSpawns)
		{
			Debug.Log("Spawners Length: " + spawnersBasic.Count.ToString());
		}
		else
		{
			Debug.Log("Spawners Length: " + spawners.Count.ToString());
		}
		Debug.Log("RANDOM NUMBER 1.6: " + Random.Range(0, 1000).ToString());
		// Object spawners record the chunkID of their parent chunk, or of the grandparent when the
		// parent has none. If both lookups fail, the error is logged and the spawner keeps its
		// previous startingChunk.
		if (!gc.basicSpawns)
		{
			foreach (GameObject spawnerObject in spawners)
			{
				try
				{
					spawnerObject.GetComponent<Spawner>().startingChunk = spawnerObject.transform.parent.GetComponent<Chunk>().chunkID;
				}
				catch
				{
					try
					{
						spawnerObject.GetComponent<Spawner>().startingChunk = spawnerObject.transform.parent.transform.parent.GetComponent<Chunk>().chunkID;
					}
					catch
					{
						Debug.LogError("Spawner error in LoadLevel: " + spawnerObject);
					}
				}
			}
			// A spawner with an empty scenarioChunk takes it from a parent Scenario, and an empty
			// scenarioChoice takes that Scenario's name. If no parent Scenario can be read, the
			// spawner is left as it was.
			foreach (GameObject spawnerObject in spawners)
			{
				Spawner spawnerScript = spawnerObject.GetComponent<Spawner>();
				if (spawnerScript.scenarioChunk == "")
				{
					try
					{
						spawnerScript.scenarioChunk = spawnerScript.transform.parent.GetComponent<Scenario>().scenarioChunk;
						if (spawnerScript.scenarioChoice == "")
						{
							spawnerScript.scenarioChoice = spawnerScript.transform.parent.GetComponent<Scenario>().name;
						}
					}
					catch
					{
					}
				}
			}
		}
		Random.InitState(randomSeedNum);
		Debug.Log("RANDOM NUMBER 2: " + Random.Range(0, 1000).ToString());
		// These counters only feed the logs. highFrameRate selects the shuffled, time-sliced
		// branches below. After more than maxChunkTime of real time since startTime, a loop yields
		// one frame and restarts the clock.
		int wallSpawners = 0;
		int floorSpawners = 0;
		int lightSpawners = 0;
		bool highFrameRate = true;
		float maxChunkTime = 0.02f;
		float startTime = Time.realtimeSinceStartup;
		memoryTest = false;
		// Streaming worlds prefill the pool: each object type gets initialSpawns instances,
		// spawned at the origin, named and then deactivated. settingUpInitialStreamingObjects is
		// true only while this runs.
		if (gc.streamingWorld)
		{
			settingUpInitialStreamingObjects = true;
			foreach (KeyValuePair<string, ObjectVar> objectVarEntry in gc.objectVars.objectVarDic)
			{
				ObjectVar objectVar = objectVarEntry.Value;
				int j = 0;
				while (j < objectVar.initialSpawns)
				{
					ObjectReal objectReal = gc.poolsScene.SpawnObjectReal(objectVarEntry.Key, gr.objectPrefabDic[objectVarEntry.Key], Vector3.zero).GetComponent<ObjectReal>();
					// Objects that do not move are marked static.
					if (!objectReal.movingObject)
					{
						objectReal.gameObject.isStatic = true;
					}
					if (objectReal.transform.childCount != 0)
					{
						Transform child = objectReal.transform.GetChild(0);
						// Only the first child is adjusted, and only when its local z differs from
						// -1E-06.
						if (child.localPosition.z != -1E-06f)
						{
							child.localPosition = new Vector3(child.localPosition.x, child.localPosition.y, -1E-06f);
						}
					}
					// The display name comes from originalName when one is set, else from the
					// dictionary key.
					if (objectVar.originalName != "" && objectVar.originalName != null)
					{
						objectReal.objectRealRealName = gc.nameDB.GetName(objectVar.originalName, "Object");
					}
					else
					{
						objectReal.objectRealRealName = gc.nameDB.GetName(objectVarEntry.Key, "Object");
					}
					objectReal.go.SetActive(false);
					if (Time.realtimeSinceStartup - startTime > maxChunkTime)
					{
						yield return null;
						startTime = Time.realtimeSinceStartup;
					}
					j++;
				}
			}
			gc.poolsScene.ResetPoolObjectReal();
			settingUpInitialStreamingObjects = false;
		}
		List<SpawnerBasic> wallList;
		List<Chunk> wallListChunks;
		List<Spawner> wallList2;
		// Wall pass. Walls run first, then floors, lights and all remaining types, with Random
		// reseeded from randomSeedNum before each pass.
		if (gc.basicSpawns)
		{
			if (highFrameRate)
			{
				wallList = new List<SpawnerBasic>();
				wallListChunks = new List<Chunk>();
				// Gathers wall spawners and their chunks into two parallel lists.
				for (int n = 0; n < spawnersBasic.Count; n++)
				{
					SpawnerBasic spawnerBasic = spawnersBasic[n];
					Chunk spawnerChunk = startingChunkReals[n];
					if (spawnerBasic.spawnerType == "Wall")
					{
						wallList.Add(spawnerBasic);
						wallListChunks.Add(spawnerChunk);
					}
				}
				// A Fisher–Yates shuffle applies the same swaps to both lists, so each spawner
				// stays paired with its chunk. Integer Random.Range excludes its upper bound, so
				// the index runs from n to Count-1. With 3 walls, n=0 picks from 0–2, n=1 from 1–2
				// and n=2 only 2.
				for (int n = 0; n < wallList.Count; n++)
				{
					SpawnerBasic swapSpawner = wallList[n];
					Chunk swapChunk = wallListChunks[n];
					int index = Random.Range(n, wallList.Count);
					wallList[n] = wallList[index];
					wallList[index] = swapSpawner;
					wallListChunks[n] = wallListChunks[index];
					wallListChunks[index] = swapChunk;
				}
				int j = 0;
				while (j < wallList.Count)
				{
					SpawnerBasic spawnerBasic = wallList[j];
					Chunk spawnerChunk = wallListChunks[j];
					// Reseeding with randomSeedNum + j gives each spawner its own seed by shuffled
					// position, so its result does not depend on how many draws earlier spawners
					// made. With seed 500, the first spawner runs under 500 and the second under
					// 501.
					Random.InitState(randomSeedNum + j);
					gc.basicSpawn.DetermineSpawnType(spawnerBasic, spawnerChunk);
					wallSpawners++;
					// Handled spawners leave both lists, so later passes, which filter by type, do
					// not see them again.
					spawnersBasic.Remove(spawnerBasic);
					startingChunkReals.Remove(spawnerChunk);
					if (Time.realtimeSinceStartup - startTime > maxChunkTime)
					{
						yield return null;
						startTime = Time.realtimeSinceStartup;
					}
					j++;
				}
			}
			else
			{
				// Unshuffled path: walls are handled in list order with no per-spawner reseed and
				// no yielding, and they stay in the lists.
				for (int n = 0; n < spawnersBasic.Count; n++)
				{
					SpawnerBasic spawnerBasic = spawnersBasic[n];
					Chunk spawnerChunk = startingChunkReals[n];
					if (spawnerBasic.spawnerType == "Wall")
					{
						gc.basicSpawn.DetermineSpawnType(spawnerBasic, spawnerChunk);
						wallSpawners++;
					}
				}
			}
		}
		else if (highFrameRate)
		{
			// The same pass for object spawners: collect walls, shuffle them, reseed by position,
			// run each one, then remove it from spawners.
			wallList2 = new List<Spawner>();
			for (int n = 0; n < spawners.Count; n++)
			{
				Spawner spawnerScript = spawners[n].GetComponent<Spawner>();
				if (spawnerScript.spawnerType == "Wall")
				{
					wallList2.Add(spawnerScript);
				}
			}
			for (int n = 0; n < wallList2.Count; n++)
			{
				Spawner swapSpawner = wallList2[n];
				int index = Random.Range(n, wallList2.Count);
				wallList2[n] = wallList2[index];
				wallList2[index] = swapSpawner;
			}
			int j = 0;
			while (j < wallList2.Count)
			{
				Spawner spawner = wallList2[j];
				Random.InitState(randomSeedNum + j);
				spawner.DetermineSpawnType();
				wallSpawners++;
				spawners.Remove(spawner.gameObject);
				if (Time.realtimeSinceStartup - startTime > maxChunkTime)
				{
					yield return null;
					startTime = Time.realtimeSinceStartup;
				}
				j++;
			}
		}
		else
		{
			for (int n = 0; n < spawners.Count; n++)
			{
				Spawner spawnerScript = spawners[n].GetComponent<Spawner>();
				if (spawnerScript.spawnerType == "Wall")
				{
					spawnerScript.DetermineSpawnType();
					wallSpawners++;
				}
			}
		}
		// Reseed again before the floor pass. The log shows how many walls ran and how many object
		// spawners remain.
		Random.InitState(randomSeedNum);
		Debug.Log(string.Concat(new string[]
		{
			"RANDOM NUMBER 2.5: ",
			Random.Range(0, 1000).ToString(),
			" - ",
			wallSpawners.ToString(),
			" - ",
			spawners.Count.ToString()
		}));
		// Floor pass, the same shape as the wall pass but selecting "Floor" spawners and counting
		// floorSpawners. The wall list variables are reused.
		if (gc.basicSpawns)
		{
			if (highFrameRate)
			{
				wallList = new List<SpawnerBasic>();
				wallListChunks = new List<Chunk>();
				for (int n = 0; n < spawnersBasic.Count; n++)
				{
					SpawnerBasic spawnerBasic = spawnersBasic[n];
					Chunk spawnerChunk = startingChunkReals[n];
					if (spawnerBasic.spawnerType == "Floor")
					{
						wallList.Add(spawnerBasic);
						wallListChunks.Add(spawnerChunk);
					}
				}
				for (int n = 0; n < wallList.Count; n++)
				{
					SpawnerBasic swapSpawner = wallList[n];
					Chunk swapChunk = wallListChunks[n];
					int index = Random.Range(n, wallList.Count);
					wallList[n] = wallList[index];
					wallList[index] = swapSpawner;
					wallListChunks[n] = wallListChunks[index];
					wallListChunks[index] = swapChunk;
				}
				int j = 0;
				while (j < wallList.Count)
				{
					SpawnerBasic spawnerBasic = wallList[j];
					Chunk spawnerChunk = wallListChunks[j];
					Random.InitState(randomSeedNum + j);
					gc.basicSpawn.DetermineSpawnType(spawnerBasic, spawnerChunk);
					floorSpawners++;
					spawnersBasic.Remove(spawnerBasic);
					startingChunkReals.Remove(spawnerChunk);
					if (Time.realtimeSinceStartup - startTime > maxChunkTime)
					{
						yield return null;
						startTime = Time.realtimeSinceStartup;
					}
					j++;
				}
			}
			else
			{
				for (int n = 0; n < spawnersBasic.Count; n++)
				{
					SpawnerBasic spawnerBasic = spawnersBasic[n];
					Chunk spawnerChunk = startingChunkReals[n];
					if (spawnerBasic.spawnerType == "Floor")
					{
						gc.basicSpawn.DetermineSpawnType(spawnerBasic, spawnerChunk);
						floorSpawners++;
					}
				}
			}
		}
		else if (highFrameRate)
		{
			wallList2 = new List<Spawner>();
			for (int n = 0; n < spawners.Count; n++)
			{
				Spawner spawnerScript = spawners[n].GetComponent<Spawner>();
				if (spawnerScript.spawnerType == "Floor")
				{
					wallList2.Add(spawnerScript);
				}
			}
			for (int n = 0; n < wallList2.Count; n++)
			{
				Spawner swapSpawner = wallList2[n];
				int index = Random.Range(n, wallList2.Count);
				wallList2[n] = wallList2[index];
				wallList2[index] = swapSpawner;
			}
			int j = 0;
			while (j < wallList2.Count)
			{
				Spawner spawner = wallList2[j];
				Random.InitState(randomSeedNum + j);
				spawner.DetermineSpawnType();
				floorSpawners++;
				spawners.Remove(spawner.gameObject);
				if (Time.realtimeSinceStartup - startTime > maxChunkTime)
				{
					yield return null;
					startTime = Time.realtimeSinceStartup;
				}
				j++;
			}
		}
		else
		{
			for (int n = 0; n < spawners.Count; n++)
			{
				Spawner spawnerScript = spawners[n].GetComponent<Spawner>();
				if (spawnerScript.spawnerType == "Floor")
				{
					spawnerScript.DetermineSpawnType();
					floorSpawners++;
				}
			}
		}
		// Tracks appear only on generated Normal levels with no static chunk: theme 1 or 3, or
		// MixedUpLevels plus a 33 percent roll. The roll is made only when the theme test fails
		// and MixedUpLevels is set. Otherwise the player agent's hasTracks flag can turn them on.
		if ((gc.levelTheme == 1 || gc.levelTheme == 3 || (gc.challenges.Contains("MixedUpLevels") && gc.percentChance(33))) && gc.staticChunk == "" && gc.levelType == "Normal")
		{
			hasTracks = true;
		}
		else if (gc.playerAgent.oma.hasTracks)
		{
			hasTracks = true;
		}
		// A custom level turns tracks on when any feature string contains "Tracks"; it never turns
		// them off.
		if (gc.customLevel)
		{
			for (int n = 0; n < customLevel.levelFeatures.Count; n++)
			{
				if (customLevel.levelFeatures[n].Contains("Tracks"))
				{
					hasTracks = true;
					break;
				}
			}
		}
		// Tracks are placed under a fresh reseed, so their layout does not shift with the number
		// of spawners run before.
		if (hasTracks && !gc.levelEditing)
		{
			Random.InitState(randomSeedNum);
			gc.tileInfo.PlaceTracks();
		}
		Random.InitState(randomSeedNum);
		if (gc.levelTheme == 1 || (gc.challenges.Contains("MixedUpLevels") && gc.percentChance(33)))
		{
			hasFlameGrates = true;
		}
		// Unlike tracks, a custom level sets hasFlameGrates outright: a level without "FlameGrate"
		// turns them off even on theme 1.
		if (gc.customLevel)
		{
			hasFlameGrates = customLevel.levelFeatures.Contains("FlameGrate");
		}
		// LoadRandomness also starts from a fresh reseed.
		Random.InitState(randomSeedNum);
		Debug.Log("RANDOM NUMBER 3.5: " + Random.Range(0, 1000).ToString());
		gc.rnd.LoadRandomness();
		// Syringe colours are assigned only when the session holds none yet. Each effect in
		// SyringeContents takes one colour from the pool and that colour is removed, so no two
		// effects share a colour. Results go into both gc and session data, and once saved this
		// branch is skipped.
		if (gc.sessionData.syringeReferences.Count == 0)
		{
			gc.syringeColorsAvailable.Add("Red");
			gc.syringeColorsAvailable.Add("Blue");
			gc.syringeColorsAvailable.Add("Cyan");
			gc.syringeColorsAvailable.Add("Green");
			gc.syringeColorsAvailable.Add("Purple");
			gc.syringeColorsAvailable.Add("Pink");
			gc.syringeColorsAvailable.Add("White");
			gc.syringeColorsAvailable.Add("Yellow");
			gc.syringeColorsAvailable.Add("Orange");
			gc.syringeColorsAvailable.Add("Grey");
			gc.syringeColorsAvailable.Add("Black");
			gc.syringeColorsAvailable.Add("Brown");
			RandomList randomList = gc.randomSelection.randomListTable["SyringeContents"];
			for (int n = 0; n < randomList.elementListDefinition.Count; n++)
			{
				RandomElement randomElement = randomList.elementListDefinition[n];
				SyringeReference syringeReference = new SyringeReference();
				syringeReference.myEffect = randomElement.rName;
				int colorIndex = Random.Range(0, gc.syringeColorsAvailable.Count - 1);
				syringeReference.myColor = gc.syringeColorsAvailable[colorIndex];
				gc.syringeReferences.Add(syringeReference);
				gc.sessionData.syringeReferences.Add(syringeReference);
				gc.syringeColorsAvailable.RemoveAt(colorIndex);
			}
		}
		else if (gc.multiplayerMode)
		{
			// When references already exist in multiplayer, one Random.Range call per effect is
			// made and its value discarded. The reseed right after sets the state again.
			RandomList randomList = gc.randomSelection.randomListTable["SyringeContents"];
			for (int n = 0; n < randomList.elementListDefinition.Count; n++)
			{
				Random.Range(0, gc.syringeColorsAvailable.Count - 1);
			}
		}
		// Reseeded after the syringe step so the light pass starts from the same state whether or
		// not colours were drawn.
		Random.InitState(randomSeedNum);
		Debug.Log("RANDOM NUMBER 4: " + Random.Range(0, 1000).ToString());
		// Light pass, the same shape as the wall and floor passes, counting lightSpawners.
		if (gc.basicSpawns)
		{
			if (highFrameRate)
			{
				wallList = new List<SpawnerBasic>();
				wallListChunks = new List<Chunk>();
				for (int n = 0; n < spawnersBasic.Count; n++)
				{
					SpawnerBasic spawnerBasic = spawnersBasic[n];
					Chunk spawnerChunk = startingChunkReals[n];
					if (spawnerBasic.spawnerType == "Light")
					{
						wallList.Add(spawnerBasic);
						wallListChunks.Add(spawnerChunk);
					}
				}
				for (int n = 0; n < wallList.Count; n++)
				{
					SpawnerBasic swapSpawner = wallList[n];
					Chunk swapChunk = wallListChunks[n];
					int index = Random.Range(n, wallList.Count);
					wallList[n] = wallList[index];
					wallList[index] = swapSpawner;
					wallListChunks[n] = wallListChunks[index];
					wallListChunks[index] = swapChunk;
				}
				int j = 0;
				while (j < wallList.Count)
				{
					SpawnerBasic spawnerBasic = wallList[j];
					Chunk spawnerChunk = wallListChunks[j];
					Random.InitState(randomSeedNum + j);
					gc.basicSpawn.DetermineSpawnType(spawnerBasic, spawnerChunk);
					lightSpawners++;
					spawnersBasic.Remove(spawnerBasic);
					startingChunkReals.Remove(spawnerChunk);
					if (Time.realtimeSinceStartup - startTime > maxChunkTime)
					{
						yield return null;
						startTime = Time.realtimeSinceStartup;
					}
					j++;
				}
			}
			else
			{
				for (int n = 0; n < spawnersBasic.Count; n++)
				{
					SpawnerBasic spawnerBasic = spawnersBasic[n];
					Chunk spawnerChunk = startingChunkReals[n];
					if (spawnerBasic.spawnerType == "Light")
					{
						gc.basicSpawn.DetermineSpawnType(spawnerBasic, spawnerChunk);
						lightSpawners++;
					}
				}
			}
		}
		else if (highFrameRate)
		{
			wallList2 = new List<Spawner>();
			for (int n = 0; n < spawners.Count; n++)
			{
				Spawner spawnerScript = spawners[n].GetComponent<Spawner>();
				if (spawnerScript.spawnerType == "Light")
				{
					wallList2.Add(spawnerScript);
				}
			}
			for (int n = 0; n < wallList2.Count; n++)
			{
				Spawner swapSpawner = wallList2[n];
				int index = Random.Range(n, wallList2.Count);
				wallList2[n] = wallList2[index];
				wallList2[index] = swapSpawner;
			}
			int j = 0;
			while (j < wallList2.Count)
			{
				Spawner spawner = wallList2[j];
				Random.InitState(randomSeedNum + j);
				spawner.DetermineSpawnType();
				lightSpawners++;
				spawners.Remove(spawner.gameObject);
				if (Time.realtimeSinceStartup - startTime > maxChunkTime)
				{
					yield return null;
					startTime = Time.realtimeSinceStartup;
				}
				j++;
			}
		}
		else
		{
			for (int n = 0; n < spawners.Count; n++)
			{
				Spawner spawnerScript = spawners[n].GetComponent<Spawner>();
				if (spawnerScript.spawnerType == "Light")
				{
					spawnerScript.DetermineSpawnType();
					lightSpawners++;
				}
			}
		}
		Random.InitState(randomSeedNum);
		Debug.Log("RANDOM NUMBER 4.5: " + Random.Range(0, 1000).ToString());
		// The last pass takes every remaining type other than Wall, Floor and Light. It runs only
		// on the server or in the home base, so clients leave these spawners untouched here.
		if (gc.serverPlayer || gc.levelType == "HomeBase")
		{
			if (gc.basicSpawns)
			{
				if (highFrameRate)
				{
					wallList = new List<SpawnerBasic>();
					wallListChunks = new List<Chunk>();
					for (int n = 0; n < spawnersBasic.Count; n++)
					{
						SpawnerBasic spawnerBasic = spawnersBasic[n];
						Chunk spawnerChunk = startingChunkReals[n];
						if (spawnerBasic.spawnerType != "Wall" && spawnerBasic.spawnerType != "Floor" && spawnerBasic.spawnerType != "Light")
						{
							wallList.Add(spawnerBasic);
							wallListChunks.Add(spawnerChunk);
						}
					}
					for (int n = 0; n < wallList.Count; n++)
					{
						SpawnerBasic swapSpawner = wallList[n];
						Chunk swapChunk = wallListChunks[n];
						int index = Random.Range(n, wallList.Count);
						wallList[n] = wallList[index];
						wallList[index] = swapSpawner;
						wallListChunks[n] = wallListChunks[index];
						wallListChunks[index] = swapChunk;
					}
					int j = 0;
					while (j < wallList.Count)
					{
						SpawnerBasic spawnerBasic = wallList[j];
						Chunk spawnerChunk = wallListChunks[j];
						Random.InitState(randomSeedNum + j);
						gc.basicSpawn.DetermineSpawnType(spawnerBasic, spawnerChunk);
						spawnersBasic.Remove(spawnerBasic);
						startingChunkReals.Remove(spawnerChunk);
						if (Time.realtimeSinceStartup - startTime > maxChunkTime)
						{
							yield return null;
							startTime = Time.realtimeSinceStartup;
						}
						j++;
					}
				}
				else
				{
					for (int n = 0; n < spawnersBasic.Count; n++)
					{
						SpawnerBasic spawnerBasic = spawnersBasic[n];
						Chunk spawnerChunk = startingChunkReals[n];
						if (spawnerBasic.spawnerType != "Wall" && spawnerBasic.spawnerType != "Floor" && spawnerBasic.spawnerType != "Light")
						{
							gc.basicSpawn.DetermineSpawnType(spawnerBasic, spawnerChunk);
						}
					}
				}
			}
			else if (highFrameRate)
			{
				wallList2 = new List<Spawner>();
				for (int n = 0; n < spawners.Count; n++)
				{
					Spawner spawnerScript = spawners[n].GetComponent<Spawner>();
					if (spawnerScript.spawnerType != "Wall" && spawnerScript.spawnerType != "Floor" && spawnerScript.spawnerType != "Light")
					{
						wallList2.Add(spawnerScript);
					}
				}
				for (int n = 0; n < wallList2.Count; n++)
				{
					Spawner swapSpawner = wallList2[n];
					int index = Random.Range(n, wallList2.Count);
					wallList2[n] = wallList2[index];
					wallList2[index] = swapSpawner;
				}
				int j = 0;
				while (j < wallList2.Count)
				{
					Spawner spawner = wallList2[j];
					Random.InitState(randomSeedNum + j);
					// memoryTest is set false earlier in this method. When it is true, only Agent
					// spawners act, through SpawnAgent at the spawner's position, and each slice
					// waits three frames instead of one.
					if (memoryTest)
					{
						if (spawner.spawnerType == "Agent")
						{
							gc.spawnerMain.SpawnAgent(spawner.transform.position, null, spawner.name);
						}
					}
					else
					{
						spawner.DetermineSpawnType();
					}
					spawners.Remove(spawner.gameObject);
					if (Time.realtimeSinceStartup - startTime > maxChunkTime)
					{
						yield return null;
						if (memoryTest)
						{
							yield return null;
							yield return null;
						}
						startTime = Time.realtimeSinceStartup;
					}
					j++;
				}
			}
			else
			{
				for (int n = 0; n < spawners.Count; n++)
				{
					Spawner spawnerScript = spawners[n].GetComponent<Spawner>();
					if (spawnerScript.spawnerType != "Wall" && spawnerScript.spawnerType != "Floor" && spawnerScript.spawnerType != "Light")
					{
						spawnerScript.DetermineSpawnType();
					}
				}
			}
		}
		// Any basic spawners and chunks still left are dropped, including those the last pass
		// skipped on clients.
		spawnersBasic.Clear();
		startingChunkReals.Clear();
		Debug.Log("RANDOM NUMBER 5: " + Random.Range(0, 1000).ToString());
		// Non-streaming levels get a border of holes. The map has levelSizeAxis chunks per axis of
		// 16 tiles each. x maps straight across, y counts down from 160, and each tile is stored
		// at tileY - 1. With levelSizeAxis 10, chunk (0,0) covers columns 0–15 and rows 159–144,
		// and the border is column 0, column 159, row 159 and row 0.
		if (!gc.streamingWorld)
		{
			for (int x = 0; x < levelSizeAxis; x++)
			{
				for (int y = 0; y < levelSizeAxis; y++)
				{
					int startX = x * 16;
					int endX = x * 16 + 16;
					int startY = 160 - y * 16;
					int endY = 160 - y * 16 - 16;
					for (int tileX = startX; tileX < endX; tileX++)
					{
						for (int tileY = startY; tileY > endY; tileY--)
						{
							// Every border tile loses its wall, becomes a hole and gets a fixed
							// tile on both floor maps.
							if (tileX == 0 || tileY == 160 || tileX == (levelSizeAxis - 1) * 16 + 16 - 1 || tileY == 160 - (levelSizeAxis - 1) * 16 - 16 + 1)
							{
								tilemapWalls.ClearTile(tileX, tileY - 1, 0);
								TileData tileData = tileInfo.tileArray[tileX, tileY - 1];
								tileData.wallMaterialOffset = 0;
								tileData.wallMaterialOffsetTop = 0;
								tileData.wallMaterial = wallMaterialType.None;
								tilemapFloors.SetTile(tileX, tileY - 1, 0, 206);
								tilemapFloors2.SetTile(tileX, tileY - 1, 0, 206);
								tileData.hole = true;
								// The bottom row, except its two corners, then gets one of five
								// floor tiles picked through gc.Choose; every other border tile
								// gets a single fixed tile.
								if (tileY == 160 - (levelSizeAxis - 1) * 16 - 16 + 1 && tileX != 0 && tileX != (levelSizeAxis - 1) * 16 + 16 - 1)
								{
									tilemapFloors.SetTile(tileX, tileY - 1, 0, gc.Choose<int>(194, 208, 209, 210, 211));
								}
								else
								{
									tilemapFloors.SetTile(tileX, tileY - 1, 0, 193);
								}
								tileData.floorMaterialOffset = 192;
								tileData.floorMaterial = floorMaterialType.Hole;
							}
						}
					}
				}
			}
			// Shape 0 levels patch seams between chunks at each chunk's top-right tile (tileX % 16
			// == 15) and top-left tile (tileX % 16 == 0) on a top row (tileY % 16 == 0). When the
			// surrounding walls match a set pattern, the wall on that tile and on its diagonal
			// neighbour across the seam is cleared, and both get a theme floor tile.
			if (gc.levelShape == 0)
			{
				for (int x = 0; x < levelSizeAxis; x++)
				{
					for (int y = 0; y < levelSizeAxis; y++)
					{
						int startX = x * 16;
						int endX = x * 16 + 16;
						int startY = 160 - y * 16;
						int endY = 160 - y * 16 - 16;
						for (int tileX = startX; tileX < endX; tileX++)
						{
							for (int tileY = startY; tileY > endY; tileY--)
							{
								if (tileX % 16 == 15 && tileY % 16 == 0)
								{
									// The border pass already set every outer tile's wall to None.
									// On the map edge this first test therefore fails, and &&
									// stops before any neighbour one step outside the edge is
									// read.
									if (tileInfo.tileArray[tileX, tileY - 1].wallMaterial != wallMaterialType.None && tileInfo.tileArray[tileX + 1, tileY].wallMaterial != wallMaterialType.None && tileInfo.tileArray[tileX - 1, tileY - 1].wallMaterial != wallMaterialType.None && tileInfo.tileArray[tileX - 1, tileY - 2].wallMaterial != wallMaterialType.None && tileInfo.tileArray[tileX, tileY - 2].wallMaterial != wallMaterialType.None && tileInfo.tileArray[tileX + 1, tileY - 1].wallMaterial == wallMaterialType.None && tileInfo.tileArray[tileX, tileY].wallMaterial == wallMaterialType.None && tileInfo.tileArray[tileX, tileY].wallMaterial == wallMaterialType.None && tileInfo.tileArray[tileX - 1, tileY].wallMaterial == wallMaterialType.None)
									{
										// floorTile stays 0 when levelTheme is outside 0–5. Each
										// theme draws from its own list in RandomFloorsWalls,
										// parsed as an int.
										int floorTile = 0;
										if (gc.levelTheme == 0)
										{
											floorTile = int.Parse(gc.rnd.RandomSelect("FloorTilesMain", "RandomFloorsWalls"));
										}
										else if (gc.levelTheme == 1)
										{
											floorTile = int.Parse(gc.rnd.RandomSelect("FloorTilesIndustrial", "RandomFloorsWalls"));
										}
										else if (gc.levelTheme == 2)
										{
											floorTile = int.Parse(gc.rnd.RandomSelect("FloorTilesOutdoor", "RandomFloorsWalls"));
										}
										else if (gc.levelTheme == 3)
										{
											floorTile = int.Parse(gc.rnd.RandomSelect("FloorTilesDowntown", "RandomFloorsWalls"));
										}
										else if (gc.levelTheme == 4)
										{
											floorTile = int.Parse(gc.rnd.RandomSelect("FloorTilesWealthy", "RandomFloorsWalls"));
										}
										else if (gc.levelTheme == 5)
										{
											floorTile = int.Parse(gc.rnd.RandomSelect("FloorTilesMayor", "RandomFloorsWalls"));
										}
										TileData tileData = tileInfo.tileArray[tileX, tileY - 1];
										tilemapWalls.ClearTile(tileX, tileY - 1, 0);
										tileData.wallMaterialOffset = 0;
										tileData.wallMaterialOffsetTop = 0;
										tileData.wallMaterial = wallMaterialType.None;
										tilemapFloors2.SetTile(tileX, tileY - 1, 0, floorTile);
										TileData neighbourTile = tileInfo.tileArray[tileX + 1, tileY];
										tilemapWalls.ClearTile(tileX + 1, tileY, 0);
										neighbourTile.wallMaterialOffset = 0;
										neighbourTile.wallMaterialOffsetTop = 0;
										neighbourTile.wallMaterial = wallMaterialType.None;
										tilemapFloors2.SetTile(tileX + 1, tileY, 0, floorTile);
									}
								}
								else if (tileX % 16 == 0 && tileY % 16 == 0 && tileInfo.tileArray[tileX, tileY - 1].wallMaterial != wallMaterialType.None && tileInfo.tileArray[tileX + 1, tileY - 1].wallMaterial != wallMaterialType.None && tileInfo.tileArray[tileX + 1, tileY - 2].wallMaterial != wallMaterialType.None && tileInfo.tileArray[tileX, tileY - 2].wallMaterial != wallMaterialType.None && tileInfo.tileArray[tileX - 1, tileY].wallMaterial != wallMaterialType.None && tileInfo.tileArray[tileX - 1, tileY - 2].wallMaterial == wallMaterialType.None && tileInfo.tileArray[tileX - 1, tileY - 1].wallMaterial == wallMaterialType.None && tileInfo.tileArray[tileX, tileY].wallMaterial == wallMaterialType.None && tileInfo.tileArray[tileX + 1, tileY].wallMaterial == wallMaterialType.None)
								{
									int floorTile = 0;
									if (gc.levelTheme == 0)
									{
										floorTile = int.Parse(gc.rnd.RandomSelect("FloorTilesMain", "RandomFloorsWalls"));
									}
									else if (gc.levelTheme == 1)
									{
										floorTile = int.Parse(gc.rnd.RandomSelect("FloorTilesIndustrial", "RandomFloorsWalls"));
									}
									else if (gc.levelTheme == 2)
									{
										floorTile = int.Parse(gc.rnd.RandomSelect("FloorTilesOutdoor", "RandomFloorsWalls"));
									}
									else if (gc.levelTheme == 3)
									{
										floorTile = int.Parse(gc.rnd.RandomSelect("FloorTilesDowntown", "RandomFloorsWalls"));
									}
									else if (gc.levelTheme == 4)
									{
										floorTile = int.Parse(gc.rnd.RandomSelect("FloorTilesWealthy", "RandomFloorsWalls"));
									}
									else if (gc.levelTheme == 5)
									{
										floorTile = int.Parse(gc.rnd.RandomSelect("FloorTilesMayor", "RandomFloorsWalls"));
									}
									TileData tileData = tileInfo.tileArray[tileX, tileY - 1];
									tilemapWalls.ClearTile(tileX, tileY - 1, 0);
									tileData.wallMaterialOffset = 0;
									tileData.wallMaterialOffsetTop = 0;
									tileData.wallMaterial = wallMaterialType.None;
									tilemapFloors2.SetTile(tileX, tileY - 1, 0, floorTile);
									// In this case the diagonal neighbour is one step left and up
									// instead of right and up.
									TileData neighbourTile = tileInfo.tileArray[tileX - 1, tileY];
									tilemapWalls.ClearTile(tileX - 1, tileY, 0);
									neighbourTile.wallMaterialOffset = 0;
									neighbourTile.wallMaterialOffsetTop = 0;
									neighbourTile.wallMaterial = wallMaterialType.None;
									tilemapFloors2.SetTile(tileX - 1, tileY, 0, floorTile);
								}
							}
						}
					}
				}
			}
		}
		// Lockdown walls are placed only by the server on generated Normal levels, for theme 4 or
		// a 33 percent MixedUpLevels roll. A custom level then sets hasLockdownWalls from its
		// features, which changes only the flag, not the walls.
		if (gc.levelTheme == 4 || (gc.challenges.Contains("MixedUpLevels") && gc.percentChance(33)))
		{
			if (gc.staticChunk == "" && gc.serverPlayer && gc.levelType == "Normal")
			{
				gc.tileInfo.PlaceLockdownWalls();
				hasLockdownWalls = true;
			}
		}
		if (gc.customLevel)
		{
			hasLockdownWalls = customLevel.levelFeatures.Contains("LockdownWall");
		}
		Debug.Log("RANDOM NUMBER 6: " + Random.Range(0, 1000).ToString());
		// On the server, outside streaming, the wall and floor tiles are set up first. Then every
		// object tagged ChunkHelper is destroyed, and NLWalls is chosen from the lighting type:
		// false only for "Full". Last, a wall object is built for each tile, yielding whenever a
		// slice runs over.
		if (gc.serverPlayer && !gc.streamingWorld)
		{
			tileInfo.SetupWallTiles(false, null);
			tileInfo.SetupFloorTiles(false, null);
			GameObject[] chunkHelpers = GameObject.FindGameObjectsWithTag("ChunkHelper");
			for (int n = 0; n < chunkHelpers.Length; n++)
			{
				Destroy(chunkHelpers[n]);
			}
			if (gc.lightingType == "Full")
			{
				gc.poolsScene.NLWalls = false;
			}
			else
			{
				gc.poolsScene.NLWalls = true;
			}
			int i = 0;
			while (i < gc.tileInfo.tileArray.GetLength(0))
			{
				for (int j = 0; j < gc.tileInfo.tileArray.GetLength(1); j++)
				{
					TileData tileData = gc.tileInfo.tileArray[i, j];
					gc.tileInfo.BuildWallObject(tileData, null, false);
					if (Time.realtimeSinceStartup - startTime > maxChunkTime)
					{
						yield return null;
						startTime = Time.realtimeSinceStartup;
					}
				}
				i++;
			}
		}
		Debug.Log("RANDOM NUMBER 7: " + Random.Range(0, 1000).ToString());
		// SetupMore carries the load on in a new coroutine; this one ends here.
		base.StartCoroutine(SetupMore());
	}

	// A letter seed's number, the same in every process (string.GetHashCode is not).
	private static int SeedHash(string seed)
	{
		// Multiplies by 31 and adds each character's code, wrapping on overflow in C#'s default
		// unchecked arithmetic. "ab" gives 0*31+97 = 97, then 97*31+98 = 3105.
		int hash = 0;
		foreach (char c in seed)
		{
			hash = hash * 31 + c;
		}
		return hash;
	}
}
