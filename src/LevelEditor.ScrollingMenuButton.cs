#pragma warning disable 0168

using System;
using System.Collections.Generic; 			//Access to Lists
using System.IO; 							//For file/folder purposes
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Rewired; //Input Manager Dependency

#if ENABLE_GAMELIFT
using Amazon.GameLift;
#endif

#if ENABLE_PS4

using UnityEngine.PS4;

//SonyInterface Stuff

using Sony.NpToolkit;
using Sony.NpToolkit.SaveData;

#endif

#if STEAMWORKS_NET
using Steamworks;
#else
using Steamworks;
#endif

using GalaxyCSharp;

using System.Linq;
using AlienFX_SDK;

#if UNITY_EDITOR
	using UnityEditor;
#endif

#if ENABLE_XGS
using XGamingRuntime;
#endif

public partial class LevelEditor : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{
	public void PressedScrollingMenuButton (ButtonHelper myButtonHelper)
	{
		if (myButtonHelper.scrollingButtonType.Contains ("-----")) {
			return;
		}

		switch (scrollingMenuType) {
		case "LoadFile":
			{
				PressedChunkButton (myButtonHelper);
			}
			break;
		case "LoadPrefab":
			{
				PressedChunkButton (myButtonHelper);
			}
			break;
		case "LoadObject":
			{
				tileNameObject.text = myButtonHelper.scrollingButtonType;
				SetNameText (tileNameObject, myButtonHelper.scrollingButtonType, "Object");
				extraVarObject.text = "0";
				if (myButtonHelper.scrollingButtonType != "Sign") {
					extraVarStringObject.text = "";
				}
				extraVarString2Object.text = "";
				extraVarString3Object.text = "";

				if (myButtonHelper.scrollingButtonType == "Door" || myButtonHelper.scrollingButtonType == "FlameGrate" || myButtonHelper.scrollingButtonType == "LaserEmitter" || myButtonHelper.scrollingButtonType == "Elevator") {
					extraVarObject.gameObject.SetActive (true);
					SetNameText (extraVarObject, extraVarObject.text, "Interface");
					extraVarStringObject.gameObject.SetActive (false);
					extraVarString2Object.gameObject.SetActive (false);
					extraVarString3Object.gameObject.SetActive (false);
				} else if (myButtonHelper.scrollingButtonType == "ChestBasic" || myButtonHelper.scrollingButtonType == "Safe") {
					extraVarObject.gameObject.SetActive (false);
					extraVarStringObject.gameObject.SetActive (true);
					SetNameText (extraVarStringObject, extraVarStringObject.text, "Item");
					extraVarString2Object.gameObject.SetActive (true);
					SetNameText (extraVarString2Object, extraVarString2Object.text, "Item");
					extraVarString3Object.gameObject.SetActive (true);
					SetNameText (extraVarString3Object, extraVarString3Object.text, "Item");
				} else if (myButtonHelper.scrollingButtonType == "Sign") {
					extraVarObject.gameObject.SetActive (false);
					extraVarStringObject.gameObject.SetActive (true);
					SetNameText (extraVarStringObject, extraVarStringObject.text, "Interface");
					extraVarString2Object.gameObject.SetActive (false);
					extraVarString3Object.gameObject.SetActive (false);
				} else {
					extraVarObject.gameObject.SetActive (false);
					extraVarStringObject.gameObject.SetActive (false);
					extraVarString2Object.gameObject.SetActive (false);
					extraVarString3Object.gameObject.SetActive (false);
				}

				DeactivateLoadMenu ();
			}
			break;
		case "LoadAgent":
			{
				tileNameAgent.text = myButtonHelper.scrollingButtonType;
				SetNameText (tileNameAgent, myButtonHelper.scrollingButtonType, "Agent");
				DeactivateLoadMenu ();
			}
			break;
		case "LoadItem":
			{
				tileNameItem.text = myButtonHelper.scrollingButtonType;
				SetNameText (tileNameItem, myButtonHelper.scrollingButtonType, "Item");

				DeactivateLoadMenu ();
			}
			break;
		case "LoadWall":
			{
				tileNameWall.text = myButtonHelper.scrollingButtonType;
				SetNameText (tileNameWall, myButtonHelper.scrollingButtonType, "Object");
				DeactivateLoadMenu ();
			}
			break;
		case "LoadFloor":
			{
				tileNameFloor.text = myButtonHelper.scrollingButtonType;
				SetNameText (tileNameFloor, myButtonHelper.scrollingButtonType, "Object");
				DeactivateLoadMenu ();

				if (myButtonHelper.scrollingButtonType == "ConveyorBelt") {
					directionFloor.gameObject.SetActive (true);
					directionFloor.text = "";
					SetNameText (directionFloor, directionFloor.text, "Interface");
				} else {
					directionFloor.gameObject.SetActive (false);
				}
			}
			break;
		case "LoadLight":
			{
				tileNameLight.text = myButtonHelper.scrollingButtonType;
				SetNameText (tileNameLight, myButtonHelper.scrollingButtonType, "Object");
				DeactivateLoadMenu ();
			}
			break;
		case "LoadGoal":
			{
				defaultGoalAgent.text = myButtonHelper.scrollingButtonType;
				SetNameText (defaultGoalAgent, myButtonHelper.scrollingButtonType, "Interface");
				DeactivateLoadMenu ();
			}
			break;
		case "LoadDirection":
			{
				if (currentInterface == "Objects") {

					switch (myButtonHelper.scrollingButtonType) {
					case "North":
						{
							directionObject.text = "N";
							break;
						}
					case "South":
						{
							directionObject.text = "S";
							break;
						}
					case "East":
						{
							directionObject.text = "E";
							break;
						}
					case "West":
						{
							directionObject.text = "W";
							break;
						}
					case "":
						{
							directionObject.text = "None";
							break;
						}
					case "None":
						{
							directionObject.text = "None";
							break;
						}
					default:
						{
							directionObject.text = "";
						}
						break;
					}

					SetNameText (directionObject, directionObject.text, "Interface");
					DeactivateLoadMenu ();
				} else {
					if (currentInterface == "Floors") {

						switch (myButtonHelper.scrollingButtonType) {
						case "North":
							{
								directionFloor.text = "N";
								break;
							}
						case "South":
							{
								directionFloor.text = "S";
								break;
							}
						case "East":
							{
								directionFloor.text = "E";
								break;
							}
						case "West":
							{
								directionFloor.text = "W";
								break;
							}
						case "":
							{
								directionFloor.text = "None";
								break;
							}
						case "None":
							{
								directionFloor.text = "None";
								break;
							}
						default:
							{
								directionFloor.text = "";
							}
							break;
						}

						SetNameText (directionFloor, directionFloor.text, "Interface");
						DeactivateLoadMenu ();
					} else {
						switch (myButtonHelper.scrollingButtonType) {
						case "North":
							{
								directionAgent.text = "N";
								break;
							}
						case "South":
							{
								directionAgent.text = "S";
								break;
							}
						case "East":
							{
								directionAgent.text = "E";
								break;
							}
						case "West":
							{
								directionAgent.text = "W";
								break;
							}
						case "":
							{
								directionAgent.text = "None";
								break;
							}
						case "None":
							{
								directionAgent.text = "None";
								break;
							}
						default:
							{
								directionAgent.text = "";
							}
							break;
						}

						SetNameText (directionAgent, directionAgent.text, "Interface");
						DeactivateLoadMenu ();
					}
				}
			}
			break;
		case "LoadExtraVarsDoor":
			{
				switch (myButtonHelper.scrollingButtonType) {
				case "Normal":
					{
						extraVarObject.text = "0";
						break;
					}
				case "LockedMaterialRandom":
					{
						extraVarObject.text = "1";
						break;
					}
				case "LockedNormal":
					{
						extraVarObject.text = "8";
						break;
					}
				case "LockedSteel":
					{
						extraVarObject.text = "7";
						break;
					}
				case "DoorNoEntry":
					{
						extraVarObject.text = "2";
						break;
					}
				case "LockDetonatorNoRandom":
					{
						extraVarObject.text = "3";
						break;
					}
				case "DetonatorRandom":
					{
						extraVarObject.text = "4";
						break;
					}
				case "LockDetonator":
					{
						extraVarObject.text = "5";
						break;
					}
				case "Arena":
					{
						extraVarObject.text = "9";
						break;
					}
				case "PanicRoom":
					{
						extraVarObject.text = "10";
						break;
					}
				default:
					{
						extraVarObject.text = "0";
					}
						break;
				}

				SetNameText (extraVarObject, extraVarObject.text, "Interface");
				DeactivateLoadMenu ();
			}
			break;
		case "LoadExtraVarsFlameGrate":
			{
				switch (myButtonHelper.scrollingButtonType) {
				case "Intermittent":
					{
						extraVarObject.text = "0";
						break;
					}
				case "Constant":
					{
						extraVarObject.text = "1";
						break;
					}
				default:
					{
						extraVarObject.text = "0";
					}
						break;
				}

				SetNameText (extraVarObject, extraVarObject.text, "Interface");
				DeactivateLoadMenu ();
			}
			break;
		case "LoadExtraVarsLaserEmitter":
			{
				switch (myButtonHelper.scrollingButtonType) {
				case "Normal":
					{
						extraVarObject.text = "0";
						break;
					}
				case "WeaponDetector":
					{
						extraVarObject.text = "1";
						break;
					}
				case "Explosive":
					{
						extraVarObject.text = "2";
						break;
					}
				case "Alarm":
					{
						extraVarObject.text = "3";
						break;
					}
				default:
					{
						extraVarObject.text = "0";
					}
						break;
				}

				SetNameText (extraVarObject, extraVarObject.text, "Interface");
				DeactivateLoadMenu ();
			}
			break;
		case "LoadExtraVarsElevator":
			{
				switch (myButtonHelper.scrollingButtonType) {
				case "LevelStart":
					{
						extraVarObject.text = "0";
						break;
					}
				case "LevelEnd":
					{
						extraVarObject.text = "1";
						break;
					}
				default:
					{
						extraVarObject.text = "0";
					}
						break;
				}

				SetNameText (extraVarObject, extraVarObject.text, "Interface");
				DeactivateLoadMenu ();
			}
			break;
		case "LoadExtraVarsStringChest":
			{
				var chestItem = myButtonHelper.scrollingButtonType;
				if (chestItem == "None") {
					chestItem = "";
				}
				extraVarStringObject.text = chestItem;
				SetNameText (extraVarStringObject, extraVarStringObject.text, "Item");
				DeactivateLoadMenu ();
			}
			break;
		case "LoadExtraVarsString2Chest":
			{
				var chestItem = myButtonHelper.scrollingButtonType;
				if (chestItem == "None") {
					chestItem = "";
				}
				extraVarString2Object.text = chestItem;
				SetNameText (extraVarString2Object, extraVarString2Object.text, "Item");
				DeactivateLoadMenu ();
			}
			break;
		case "LoadExtraVarsString3Chest":
			{
				var chestItem = myButtonHelper.scrollingButtonType;
				if (chestItem == "None") {
					chestItem = "";
				}
				extraVarString3Object.text = chestItem;
				SetNameText (extraVarString3Object, extraVarString3Object.text, "Item");
				DeactivateLoadMenu ();
			}
			break;
		case "LoadExtraVarsStringAgentItems":
			{
				var chestItem = myButtonHelper.scrollingButtonType;
				if (chestItem == "Randomized") {
					chestItem = "";
				}
				extraVarStringAgent.text = chestItem;
				SetNameText (extraVarStringAgent, extraVarStringAgent.text, "Item");
				DeactivateLoadMenu ();
			}
			break;
		case "LoadExtraVarsStringAgentItems2":
			{
				var chestItem = myButtonHelper.scrollingButtonType;
				if (chestItem == "Randomized") {
					chestItem = "";
				}
				extraVarString2Agent.text = chestItem;
				SetNameText (extraVarString2Agent, extraVarString2Agent.text, "Item");
				DeactivateLoadMenu ();
			}
			break;
		case "LoadExtraVarsStringAgentItems3":
			{
				var chestItem = myButtonHelper.scrollingButtonType;
				if (chestItem == "Randomized") {
					chestItem = "";
				}
				extraVarString3Agent.text = chestItem;
				SetNameText (extraVarString3Agent, extraVarString3Agent.text, "Item");
				DeactivateLoadMenu ();
			}
			break;
		case "LoadProtectsProperty":
			{
				switch (myButtonHelper.scrollingButtonType) {
				case "None":
					{
						protectsPropertyAgent.text = "0";
						break;
					}
				case "Hostile":
					{
						protectsPropertyAgent.text = "1";
						break;
					}
				case "Annoyed":
					{
						protectsPropertyAgent.text = "2";
						break;
					}
				default:
					{
						protectsPropertyAgent.text = "0";
					}
						break;
				}

				SetNameText (protectsPropertyAgent, protectsPropertyAgent.text, "Interface");
				DeactivateLoadMenu ();
			}
			break;
		case "LoadChunksPrefab":
			{
				tileNameChunk.text = myButtonHelper.scrollingButtonType;
				SetNameText (tileNameChunk, myButtonHelper.myText.text, "Interface");

				List<ChunkData> masterChunks = new List<ChunkData> ();
				foreach (ChunkData chunk in chunkLoadBasic.chunkListBasic) {
					masterChunks.Add (chunk);
				}
				foreach (ChunkData chunk in chunkLoadBasic.chunkListBasic2) {
					masterChunks.Add (chunk);
				}
				foreach (ChunkData chunk in chunkLoadBasic.chunkListBasicTemp) {
					masterChunks.Add (chunk);
				}

				if (tileNameChunk.text == "Empty11" || tileNameChunk.text == "Randomized11") {
					chunkShapelevelMode = 0;
					loadedChunkData = null;
					chunkPreviewImageEditor.gameObject.SetActive (false);
				} else {
					if (tileNameChunk.text == "Empty12" || tileNameChunk.text == "Randomized12") {
						chunkShapelevelMode = 5;
						loadedChunkData = null;
						chunkPreviewImageEditor.gameObject.SetActive (false);
					} else {
						if (tileNameChunk.text == "Empty22" || tileNameChunk.text == "Randomized22") {
							chunkShapelevelMode = 6;
							loadedChunkData = null;
							chunkPreviewImageEditor.gameObject.SetActive (false);
						} else {
							//Set the ChunkShapeLevelMode to the Loaded Data's Shape
							//And trigger it if in levelmode

							for (int i = 0; i < masterChunks.Count; i++) {
								if (masterChunks [i].chunkName == myButtonHelper.scrollingButtonType) {
									chunkShapelevelMode = masterChunks [i].shape;
									loadedChunkData = masterChunks [i];

									if (levelMode) {
										FillChunkPreviewWindow (masterChunks [i], true);
									}

									break;
								}
							}

							chunkPreviewImageEditor.gameObject.SetActive (true);
						}
					}
				}

				DeactivateLoadMenu ();
			}
			break;
		case "LoadChunksFile":
			{
				tileNameChunk.text = myButtonHelper.scrollingButtonType;
				SetNameText (tileNameChunk, myButtonHelper.myText.text, "Interface");

				//Set the ChunkShapeLevelMode to the Loaded Data's Shape
				//And trigger it if in levelmode

				string path = Application.persistentDataPath;
				if (gc.usingMyDocuments && !gc.macVersion && !gc.linuxVersion && !gc.usingUWP) {
					path = Environment.GetFolderPath (System.Environment.SpecialFolder.MyDocuments) + "/" + gc.dataFolder;
				}

				if (!File.Exists (path + "/Chunks/" + myButtonHelper.scrollingButtonType + ".dat")) {
					path = path.Replace ("_", " ");
					if (!File.Exists (path + "/Chunks/" + myButtonHelper.scrollingButtonType + ".dat")) {
						path = path.Replace (" ", "_");
					}
				}

				if (File.Exists (path + "/Chunks/" + myButtonHelper.scrollingButtonType + ".dat")) {
					ChunkData data = null;

					BinaryFormatter bf = new BinaryFormatter { Binder = new SavedDataBinder() };
					FileStream file = File.Open (path + "/Chunks/" + myButtonHelper.scrollingButtonType + ".dat", FileMode.Open);
					data = (ChunkData)bf.Deserialize (file);

					chunkShapelevelMode = data.shape;
					loadedChunkData = data;

					if (levelMode) {
						FillChunkPreviewWindow (data, true);
					}

					file.Close ();
				}

				DeactivateLoadMenu ();
			}
			break;
		case "LoadLevels":
			{
				OpenYesNoSelection ("LoadLevels", myButtonHelper);
			}
			break;
		case "LoadCampaignStack":
			{
				scrollingMenuType = "LoadLevelListCampaign";

				curStackNum = myButtonHelper.scrollingButtonNum;

				OpenLoadLevel ();
			}
			break;
		case "LoadLevelListCampaign":
			{
				if (myButtonHelper.scrollingButtonType == "None" || (myButtonHelper.scrollingButtonType != curLevelNameList [curStackNum] && curLevelNameList [curStackNum] != "None")) {
					//Counts how often the exchanged level name is used
					var numOfMatches = 0;
					foreach (string levelName in curLevelNameList) {
						if (levelName == curLevelNameList [curStackNum]) {
							numOfMatches++;
						}
					}

					//There are no duplicates of the exchanged level name so remove it from this file!
					if (numOfMatches <= 1) {
						foreach (LevelData tempLevel in curLevelList) {
							if (tempLevel.levelName == curLevelNameList [curStackNum]) {
								curLevelList.Remove (tempLevel);
								break;
							}
						}
					}
				}

				if (myButtonHelper.scrollingButtonType != "None" && myButtonHelper.scrollingButtonType != "Random") {
					//Get the spawn info of the to-be-loaded level
					LevelData fileLevelData = LoadFileLevel (myButtonHelper.scrollingButtonType);
					LoadLevelData (fileLevelData.levelName, true);
				}

				curLevelNameList [curStackNum] = myButtonHelper.scrollingButtonType;

				scrollingMenuType = "LoadCampaignStack";
				CreateCampaignStack ();
			}
			break;
		case "LoadCampaigns":
			{
				OpenYesNoSelection ("LoadCampaigns", myButtonHelper);
			}
			break;
		case "LoadCampaignDownloads":
			{
				OpenYesNoSelection ("LoadCampaignDownloads", myButtonHelper);
			}
			break;
		case "LoadChunkPacks":
			{
				OpenYesNoSelection ("LoadChunkPacks", myButtonHelper);
			}
			break;
		case "LoadChunkPackDownloads":
			{
				OpenYesNoSelection ("LoadChunkPackDownloads", myButtonHelper);
			}
			break;
		case "LoadChunkPacksToCampaign":
			{
				if (!myButtonHelper.scrollingHighlighted) {
					myButtonHelper.scrollingHighlighted = true;
					SpriteState tempSpriteState = new SpriteState ();
					tempSpriteState.highlightedSprite = myButtonHelper.solidObjectButtonSelected;
					myButtonHelper.button.spriteState = tempSpriteState;

					ChunkPackData finalChunkPack = gc.menuGUI.LoadFileChunkPack (myButtonHelper.scrollingButtonType, false);
					LoadChunkPack (finalChunkPack.chunkPackName, true);

					buttonsDataLoad [myButtonHelper.scrollingButtonNum].scrollingHighlighted = true;
					buttonsDataLoad [myButtonHelper.scrollingButtonNum].highlightedSprite = gc.mainGUI.scrollingMenuScript.solidObjectButtonSelected;
				} else {
					myButtonHelper.scrollingHighlighted = false;
					SpriteState tempSpriteState = new SpriteState ();
					tempSpriteState.highlightedSprite = myButtonHelper.solidObjectButton;
					myButtonHelper.button.spriteState = tempSpriteState;

					for (int i = 0; i < curChunkPackToCampaignList.Count; i++) {
						if (curChunkPackToCampaignList [i].chunkPackName == myButtonHelper.scrollingButtonType) {
							curChunkPackToCampaignList.Remove (curChunkPackToCampaignList [i]);
							break;
						}
					}

					buttonsDataLoad [myButtonHelper.scrollingButtonNum].scrollingHighlighted = false;
				}
			}
			break;
		case "LoadChunkPackChunks":
			{
				if (!myButtonHelper.scrollingHighlighted) {
					myButtonHelper.scrollingHighlighted = true;
					SpriteState tempSpriteState = new SpriteState ();
					tempSpriteState.highlightedSprite = myButtonHelper.solidObjectButtonSelected;
					myButtonHelper.button.spriteState = tempSpriteState;

					curChunkPackList.Add (myButtonHelper.chunkData);

					buttonsDataLoad [myButtonHelper.scrollingButtonNum].scrollingHighlighted = true;
					buttonsDataLoad [myButtonHelper.scrollingButtonNum].highlightedSprite = gc.mainGUI.scrollingMenuScript.solidObjectButtonSelected;
				} else {
					myButtonHelper.scrollingHighlighted = false;
					SpriteState tempSpriteState = new SpriteState ();
					tempSpriteState.highlightedSprite = myButtonHelper.solidObjectButton;
					myButtonHelper.button.spriteState = tempSpriteState;

					for (int i = 0; i < curChunkPackList.Count; i++) {
						if (curChunkPackList [i].chunkName == myButtonHelper.chunkData.chunkName) {
							curChunkPackList.Remove (curChunkPackList [i]);
							break;
						}
					}
					curChunkPackList.Remove (myButtonHelper.chunkData);
					buttonsDataLoad [myButtonHelper.scrollingButtonNum].scrollingHighlighted = false;
				}
			}
			break;
		case "LoadLevelFeatures":
			{
				if (!myButtonHelper.scrollingHighlighted) {
					myButtonHelper.scrollingHighlighted = true;
					SpriteState tempSpriteState = new SpriteState ();
					tempSpriteState.highlightedSprite = myButtonHelper.solidObjectButtonSelected;
					myButtonHelper.button.spriteState = tempSpriteState;

					curLevelFeatures.Add (myButtonHelper.scrollingButtonType);

					buttonsDataLoad [myButtonHelper.scrollingButtonNum].scrollingHighlighted = true;
					buttonsDataLoad [myButtonHelper.scrollingButtonNum].highlightedSprite = gc.mainGUI.scrollingMenuScript.solidObjectButtonSelected;
				} else {
					myButtonHelper.scrollingHighlighted = false;
					SpriteState tempSpriteState = new SpriteState ();
					tempSpriteState.highlightedSprite = myButtonHelper.solidObjectButton;
					myButtonHelper.button.spriteState = tempSpriteState;

					curLevelFeatures.Remove (myButtonHelper.scrollingButtonType);
					buttonsDataLoad [myButtonHelper.scrollingButtonNum].scrollingHighlighted = false;
				}
			}
			break;
		case "LoadLevelThemes":
			{
				switch (myButtonHelper.scrollingButtonType) {
				case "Slums":
					{
						curLevelTheme = 0;
						break;
					}
				case "Industrial":
					{
						curLevelTheme = 1;
						break;
					}
				case "Park":
					{
						curLevelTheme = 2;
						break;
					}
				case "Downtown":
					{
						curLevelTheme = 3;
						break;
					}
				case "Uptown":
					{
						curLevelTheme = 4;
						break;
					}
				case "MayorVillage":
					{
						curLevelTheme = 5;
						break;
					}
				}

				DeactivateLoadMenu ();
			}
			break;
		case "LoadLevelThemesChunk":
			{
				switch (myButtonHelper.scrollingButtonType) {
				case "Slums":
					{
						curLevelTheme = 0;
						break;
					}
				case "Industrial":
					{
						curLevelTheme = 1;
						break;
					}
				case "Park":
					{
						curLevelTheme = 2;
						break;
					}
				case "Downtown":
					{
						curLevelTheme = 3;
						break;
					}
				case "Uptown":
					{
						curLevelTheme = 4;
						break;
					}
				case "MayorVillage":
					{
						curLevelTheme = 5;
						break;
					}
				}

				DeactivateLoadMenu ();
			}
			break;
		case "LoadDisasters":
			{
				curLevelDisaster = myButtonHelper.scrollingButtonType;
				DeactivateLoadMenu ();
			}
			break;
		case "LoadMusic":
			{
				if (!myButtonHelper.scrollingHighlighted) {
					myButtonHelper.scrollingHighlighted = true;
					SpriteState tempSpriteState = new SpriteState ();
					tempSpriteState.highlightedSprite = myButtonHelper.solidObjectButtonSelected;
					myButtonHelper.button.spriteState = tempSpriteState;

					buttonsDataLoad [myButtonHelper.scrollingButtonNum].scrollingHighlighted = true;
					buttonsDataLoad [myButtonHelper.scrollingButtonNum].highlightedSprite = gc.mainGUI.scrollingMenuScript.solidObjectButtonSelected;
					curLevelMusic = myButtonHelper.scrollingButtonType;

					DeactivateLoadMenu ();
					CreateMusicList ();
				} else {
					myButtonHelper.scrollingHighlighted = false;
					SpriteState tempSpriteState = new SpriteState ();
					tempSpriteState.highlightedSprite = myButtonHelper.solidObjectButton;
					myButtonHelper.button.spriteState = tempSpriteState;

					buttonsDataLoad [myButtonHelper.scrollingButtonNum].scrollingHighlighted = false;
					curLevelMusic = "None";
					gc.audioHandler.MusicStop ();
				}
			}
			break;
		case "LoadDifficulty":
			{
				if (myButtonHelper.scrollingButtonType.Contains ("Difficulty")) {
					var tempString = myButtonHelper.scrollingButtonType.Replace ("Difficulty", "");
					curLevelDifficulty = Int32.Parse (tempString);
				} else {
					curLevelDifficulty = 0;
				}

				DeactivateLoadMenu ();
			}
			break;
		case "LoadRandomizeLevelContent":
			{
				if (myButtonHelper.scrollingButtonType == "YesButton") {
					curRandomizeLevelContent = true;
				} else {
					curRandomizeLevelContent = false;
				}

				DeactivateLoadMenu ();
			}
			break;
		case "LoadRandomizeQuests":
			{
				if (myButtonHelper.scrollingButtonType == "YesButton") {
					curRandomizeQuests = true;
				} else {
					curRandomizeQuests = false;
				}

				DeactivateLoadMenu ();
			}
			break;
		case "LoadAllowTeleport":
			{
				if (myButtonHelper.scrollingButtonType == "YesButton") {
					curAllowTeleport = false;
				} else {
					curAllowTeleport = true;
				}

				DeactivateLoadMenu ();
			}
			break;
		case "LoadUseOnlyChunkPacks":
			{
				if (myButtonHelper.scrollingButtonType == "YesButton") {
					curUseOnlyChunkPacks = true;
				} else {
					curUseOnlyChunkPacks = false;
				}

				DeactivateLoadMenu ();
			}
			break;
		case "LoadMutatorsLevel":
			{
				if (!myButtonHelper.scrollingHighlighted) {
					myButtonHelper.scrollingHighlighted = true;
					SpriteState tempSpriteState = new SpriteState ();
					tempSpriteState.highlightedSprite = myButtonHelper.solidObjectButtonSelected;
					myButtonHelper.button.spriteState = tempSpriteState;

					curLevelMutators.Add (myButtonHelper.scrollingButtonType);

					buttonsDataLoad [myButtonHelper.scrollingButtonNum].scrollingHighlighted = true;
					buttonsDataLoad [myButtonHelper.scrollingButtonNum].highlightedSprite = gc.mainGUI.scrollingMenuScript.solidObjectButtonSelected;
				} else {
					myButtonHelper.scrollingHighlighted = false;
					SpriteState tempSpriteState = new SpriteState ();
					tempSpriteState.highlightedSprite = myButtonHelper.solidObjectButton;
					myButtonHelper.button.spriteState = tempSpriteState;

					curLevelMutators.Remove (myButtonHelper.scrollingButtonType);
					buttonsDataLoad [myButtonHelper.scrollingButtonNum].scrollingHighlighted = false;
				}
			}
			break;
		case "LoadMutatorsCampaign":
			{
				if (!myButtonHelper.scrollingHighlighted) {
					myButtonHelper.scrollingHighlighted = true;
					SpriteState tempSpriteState = new SpriteState ();
					tempSpriteState.highlightedSprite = myButtonHelper.solidObjectButtonSelected;
					myButtonHelper.button.spriteState = tempSpriteState;

					curCampaignMutatorList.Add (myButtonHelper.scrollingButtonType);

					buttonsDataLoad [myButtonHelper.scrollingButtonNum].scrollingHighlighted = true;
					buttonsDataLoad [myButtonHelper.scrollingButtonNum].highlightedSprite = gc.mainGUI.scrollingMenuScript.solidObjectButtonSelected;
				} else {
					myButtonHelper.scrollingHighlighted = false;
					SpriteState tempSpriteState = new SpriteState ();
					tempSpriteState.highlightedSprite = myButtonHelper.solidObjectButton;
					myButtonHelper.button.spriteState = tempSpriteState;

					curCampaignMutatorList.Remove (myButtonHelper.scrollingButtonType);
					buttonsDataLoad [myButtonHelper.scrollingButtonNum].scrollingHighlighted = false;
				}
			}
			break;
		case "LoadCharactersCampaign":
			{
				curCampaignCharacter = myButtonHelper.scrollingButtonType;
				curCustomCharacterData = null;

				for (int i = 0; i < customCharacterList.Count; i++) {
					if (customCharacterList [i].characterName == curCampaignCharacter) {
						curCustomCharacterData = customCharacterList [i];
					}
				}
				DeactivateLoadMenu ();
			}
			break;
		case "LoadCharactersCampaign2":
			{
				curCampaignCharacter2 = myButtonHelper.scrollingButtonType;
				curCustomCharacterData2 = null;

				for (int i = 0; i < customCharacterList.Count; i++) {
					if (customCharacterList [i].characterName == curCampaignCharacter2) {
						curCustomCharacterData2 = customCharacterList [i];
					}
				}
				DeactivateLoadMenu ();
			}
			break;
		case "LoadCharactersCampaign3":
			{
				curCampaignCharacter3 = myButtonHelper.scrollingButtonType;
				curCustomCharacterData3 = null;

				for (int i = 0; i < customCharacterList.Count; i++) {
					if (customCharacterList [i].characterName == curCampaignCharacter3) {
						curCustomCharacterData3 = customCharacterList [i];
					}
				}
				DeactivateLoadMenu ();
			}
			break;
		case "LoadCharactersCampaign4":
			{
				curCampaignCharacter4 = myButtonHelper.scrollingButtonType;
				curCustomCharacterData4 = null;

				for (int i = 0; i < customCharacterList.Count; i++) {
					if (customCharacterList [i].characterName == curCampaignCharacter4) {
						curCustomCharacterData4 = customCharacterList [i];
					}
				}
				DeactivateLoadMenu ();
			}
			break;
		case "LoadCharactersTesting":
			{
				testingCharacter = myButtonHelper.scrollingButtonType;
				testingCustomCharacterData = null;
				
				for (int i = 0; i < customCharacterList.Count; i++) {
					if (customCharacterList [i].characterName == testingCharacter) {
						testingCustomCharacterData = customCharacterList [i];
					}
				}
				DeactivateLoadMenu ();
			}
			break;
		case "LoadChunkDescription":
			{
				chunkDescriptionField.text = myButtonHelper.scrollingButtonType;

				if (myButtonHelper.scrollingButtonType == "None") {
					SetNameText (chunkDescriptionField, myButtonHelper.scrollingButtonType, "Interface");
				} else {
					SetNameText (chunkDescriptionField, myButtonHelper.scrollingButtonType, "Object");
				}

				DeactivateLoadMenu ();
			}
			break;
		case "LoadChunkSpecialType":
			{
				var tempChunkType = 0;
				if (myButtonHelper.scrollingButtonType != "None") {
					tempChunkType = Int32.Parse (myButtonHelper.scrollingButtonType.Replace ("ChunkType", ""));
				}

				chunkShape = tempChunkType;
				chunkSpecialTypeField.text = chunkShape.ToString ();
				SetNameText (chunkSpecialTypeField, chunkShape.ToString (), "Interface");
				DeactivateLoadMenu ();
			}
			break;
		case "LoadQuests":
			{
				specificQuestChunk.text = myButtonHelper.scrollingButtonType;
				SetNameText (specificQuestChunk, myButtonHelper.scrollingButtonType, "Interface");
				DeactivateLoadMenu ();
			}
			break;
		}

		scrollerControllerLoad.myScroller.RefreshActiveCellViews ();
	}
}
#pragma warning restore 0168
