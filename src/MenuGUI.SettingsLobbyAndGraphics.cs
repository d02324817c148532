using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using Rewired;
using Steamworks;
using UnityEngine.Video;
#if UNITY_STANDALONE_WIN && !REAL_UWP && !FAKE_UWP
    using Galaxy.Api;
#endif

public partial class MenuGUI : MonoBehaviour {

    public void PressedDecreaseRegion () {
        gc.audioHandler.PlayMust(gc.playerAgent,"MenuMove");

        if (gc.freeVersion || gc.usingUWP || gc.usingGDK || gc.usingUNetMatchmaking) {
            if (matchRegion == "ClosestRegion") {
                matchRegion = "AP";
            } else if (matchRegion == "AP") {
                matchRegion = "EU";
            } else if (matchRegion == "EU") {
                matchRegion = "US";
            } else if (matchRegion == "US") {
                matchRegion = "ClosestRegion";
            }
        } else {
            if (matchRegion == "Far") {
                matchRegion = "Close";
            } else if (matchRegion == "Worldwide") {
                matchRegion = "Far";
            } else if (matchRegion == "Close") {
                matchRegion = "Worldwide";
            }
        }

        gc.sessionDataBig.regionSetting = matchRegion;
        SetRegionText();
        gc.saveLoad.SaveSettings();
    }

    public void SetFilterText () {
        Text filterText = multiplayerJoinContent.transform.Find("FilterButton").transform.Find("Text2").GetComponent<Text>();

        if (multFilter == "" || multFilter == null) {
            multFilter = "None";
        }

        if (multFilter == "None" || multFilter == "Mutators") {
            filterText.text = gc.nameDB.GetName(multFilter, "Interface");
        } else if (multFilter == "VersionNum" && (gc.usingGalaxy && !gc.usingUNetMatchmaking)) {
            filterText.text = gc.nameDB.GetName("PingNumHeading", "Interface");
        } else {
            filterText.text = gc.nameDB.GetName(multFilter + "Heading", "Interface");
        }

        FilterMatches();
        // Saving the multFilter setting.
        gc.sessionDataBig.multFilter = multFilter;
        gc.saveLoad.SaveSettings();
    }

    public void FilterMatches () {
        // Sorting games by the chosen filter.
        if (multFilter != "None") {
            matchHelpers.Sort();
        }

        // Checking if the results need to be reversed.
        if (multFilter == "NumPlayers" || multFilter == "LevelName" || multFilter == "Mutators") {
            if (multFilter != prevMultFilter) {
                matchHelpers.Reverse();
            } else {
                if (justFilteredReverse == false) {
                    justFilteredReverse = true;
                } else {
                    justFilteredReverse = false;
                    matchHelpers.Reverse();
                }
            }
        } else {
            if (multFilter == prevMultFilter) {
                if (justFilteredReverse == false) {
                    matchHelpers.Reverse();
                    justFilteredReverse = true;
                } else {
                    justFilteredReverse = false;
                }
            }
        }

        // Updating the positions of the game listings.
        int m = 0;
        foreach (MenuButtonHelper helper in matchHelpers) {
            helper.transform.localPosition = new Vector2(-20, (m * -60) + matchListingYOffset);
            m++;
        }

        StartCoroutine(SetGameListingScrolling(false));
    }

    public void PressedIncreaseFilter () {
        gc.audioHandler.PlayMust(gc.playerAgent,"MenuMove");

        prevMultFilter = multFilter;
        justFilteredReverse = false;

        if (multFilter == "None" || multFilter == "" || multFilter == null) {
            multFilter = "PasswordProtected";
        } else if (multFilter == "PasswordProtected") {
        	if (gc.consoleVersion == true) {
        		multFilter = "Friends";
        	} else {
        		multFilter = "NumPlayers";
        	}
        } else if (multFilter == "Friends") {
            multFilter = "NumPlayers";
        } else if (multFilter == "NumPlayers") {
            multFilter = "GameName";
        } else if (multFilter == "GameName") {
            multFilter = "HostName";
        } else if (multFilter == "HostName") {
            if (gc.usingUNetMatchmaking == true) {
                multFilter = "VersionNum";
            } else {
                multFilter = "LevelName";
            }
        } else if (multFilter == "LevelName") {
            multFilter = "Mutators";
        } else if (multFilter == "Mutators") {
            multFilter = "VersionNum";
        } else if (multFilter == "VersionNum") {
            multFilter = "None";
        }

        SetFilterText();
    }

    public void PressedDecreaseFilter () {
        gc.audioHandler.PlayMust(gc.playerAgent,"MenuMove");

        prevMultFilter = multFilter;
        justFilteredReverse = false;

        if (multFilter == "None" || multFilter == "" || multFilter == null) {
            multFilter = "VersionNum";
        } else if (multFilter == "PasswordProtected") {
            multFilter = "None";
        } else if (multFilter == "NumPlayers") {
        	if (gc.consoleVersion == true) {
        		multFilter = "Friends";
        	} else {
        		multFilter = "PasswordProtected";
        	}
        } else if (multFilter == "Friends") {
            multFilter = "PasswordProtected";
        } else if (multFilter == "GameName") {
            multFilter = "NumPlayers";
        } else if (multFilter == "HostName") {
            multFilter = "GameName";
        } else if (multFilter == "LevelName") {
            multFilter = "HostName";
        } else if (multFilter == "Mutators") {
            multFilter = "LevelName";
        } else if (multFilter == "VersionNum") {
            if (gc.usingUNetMatchmaking == true) {
                multFilter = "HostName";
            } else {
                multFilter = "Mutators";
            }
        }

        SetFilterText();
    }

    public void PressedFilterHeading (string filterType) {
        gc.audioHandler.PlayMust(gc.playerAgent,"MenuMove");

        if (prevMultFilter != multFilter) {
            justFilteredReverse = false;
        }

        prevMultFilter = multFilter;
        multFilter = filterType;
        SetFilterText();
    }

    public void PressedMusicSetting () {
        gc.audioHandler.PlayMust(gc.playerAgent,"MenuMove");

        if (gc.musicOn == true) {
            gc.musicOn = false;
            gc.sessionDataBig.musicOn = false;
            gc.musicPlayer.Stop();
            gameObject.transform.Find("MusicSetting").GetComponentInChildren<Text>().text = "Music: Off";
        } else {
            gc.musicOn = true;
            gc.sessionDataBig.musicOn = true;
            gc.audioHandler.MusicPlay();
            gameObject.transform.Find("MusicSetting").GetComponentInChildren<Text>().text = "Music: On";
        }
    }

    public void SetPlayerLimitText () {
        multiplayerHostContent.transform.Find("PlayerLimitButton").transform.Find("Text2").GetComponent<Text>().text = playerLimitSetting.ToString();
    }

    public void PressedIncreasePlayerLimit () {
        gc.audioHandler.PlayMust(gc.playerAgent,"MenuMove");

        if (playerLimitSetting < 4) {
            playerLimitSetting += 1;
        }

        SetPlayerLimitText();
    }

    public void PressedDecreasePlayerLimit () {
        gc.audioHandler.PlayMust(gc.playerAgent,"MenuMove");

        if (playerLimitSetting > 2) {
            playerLimitSetting -= 1;
        }

        SetPlayerLimitText();
    }

    public void SetLevelTextGeneral (Text myText, string mySetting) {
        if (mySetting == "NewGame") {
        	if (gc.sessionDataBig.multCampaignData != null) {
        		myText.text = "1";
        	} else {
        		myText.text = "1-1";
        	}
        } else if (mySetting == "Floor2") {
            myText.text = "2-1";
        } else if (mySetting == "Floor3") {
            myText.text = "3-1";
        } else if (mySetting == "Floor4") {
            myText.text = "4-1";
        } else if (mySetting == "Floor5") {
            myText.text = "5-1";
        } else {
            myText.text = gc.nameDB.GetName(mySetting, "Interface");
        }
    }

    public void SetLevelTextHost () {
        Text levelText = multiplayerHostContent.transform.Find("LevelHostButton").transform.Find("Text2").GetComponent<Text>();

        SetLevelTextGeneral(levelText, levelSettingHost);
    }

    public void PressedIncreaseLevelHost () {
        gc.audioHandler.PlayMust(gc.playerAgent,"MenuMove");

        if (gc.freeVersion == false) {
            if (gc.sessionDataBig.multCampaignData != null) {
                if (levelSettingHost == "NewGame") {
                    if (canResumeSavedMultGame == false) {
                        levelSettingHost = "NewGame";
                    } else {
                        levelSettingHost = "ResumeSavedGame";
                    }
                } else if (levelSettingHost == "ResumeSavedGame") {
                    levelSettingHost = "NewGame";
                }
            } else {
                if (levelSettingHost == "NewGame") {
                    if (gc.unlocks.GetUnlock("Floor2","Floor").unlocked == true) {
                        levelSettingHost = "Floor2";
                    } else {
                        levelSettingHost = "HomeBase";
                    }
                } else if (levelSettingHost == "Floor2") {
                    if (gc.unlocks.GetUnlock("Floor3","Floor").unlocked == true) {
                        levelSettingHost = "Floor3";
                    } else {
                        levelSettingHost = "HomeBase";
                    }
                } else if (levelSettingHost == "Floor3") {
                    if (gc.unlocks.GetUnlock("Floor4","Floor").unlocked == true) {
                        levelSettingHost = "Floor4";
                    } else {
                        levelSettingHost = "HomeBase";
                    }
                } else if (levelSettingHost == "Floor4") {
                    if (gc.unlocks.GetUnlock("Floor5","Floor").unlocked == true) {
                        levelSettingHost = "Floor5";
                    } else {
                        levelSettingHost = "HomeBase";
                    }
                } else if (levelSettingHost == "Floor5") {
                    levelSettingHost = "HomeBase";
                } else if (levelSettingHost == "HomeBase") {
                    if (canResumeSavedMultGame == false) {
                        levelSettingHost = "NewGame";
                    } else {
                        levelSettingHost = "ResumeSavedGame";
                    }
                } else if (levelSettingHost == "ResumeSavedGame") {
                    levelSettingHost = "NewGame";
                }
            }
        }

        SetLevelTextHost();
    }

    public void PressedDecreaseLevelHost () {
        gc.audioHandler.PlayMust(gc.playerAgent,"MenuMove");

        if (gc.freeVersion == false) {
            if (gc.sessionDataBig.multCampaignData != null) {
                if (levelSettingHost == "NewGame") {
                    if (canResumeSavedMultGame == false) {
                        levelSettingHost = "NewGame";
                    } else {
                        levelSettingHost = "ResumeSavedGame";
                    }
                } else if (levelSettingHost == "ResumeSavedGame") {
                    levelSettingHost = "NewGame";
                }
            } else {
                if (levelSettingHost == "NewGame") {
                    if (canResumeSavedMultGame == false) {
                        levelSettingHost = "HomeBase";
                    } else {
                        levelSettingHost = "ResumeSavedGame";
                    }
                } else if (levelSettingHost == "HomeBase") {
                    if (gc.unlocks.GetUnlock("Floor5","Floor").unlocked == true) {
                        levelSettingHost = "Floor5";
                    } else if (gc.unlocks.GetUnlock("Floor4","Floor").unlocked == true) {
                        levelSettingHost = "Floor4";
                    } else if (gc.unlocks.GetUnlock("Floor3","Floor").unlocked == true) {
                        levelSettingHost = "Floor3";
                    } else if (gc.unlocks.GetUnlock("Floor2","Floor").unlocked == true) {
                        levelSettingHost = "Floor2";
                    } else {
                        levelSettingHost = "NewGame";
                    }
                } else if (levelSettingHost == "Floor2") {
                    levelSettingHost = "NewGame";
                } else if (levelSettingHost == "Floor3") {
                    levelSettingHost = "Floor2";
                } else if (levelSettingHost == "Floor4") {
                    levelSettingHost = "Floor3";
                } else if (levelSettingHost == "Floor5") {
                    levelSettingHost = "Floor4";
                } else if (levelSettingHost == "ResumeSavedGame") {
                    levelSettingHost = "HomeBase";
                }
            }
        }

        SetLevelTextHost();
    }

    public void SetLevelTextLAN () {
        Text levelText = multiplayerLANContent.transform.Find("LevelLANButton").transform.Find("Text2").GetComponent<Text>();

        SetLevelTextGeneral(levelText, levelSettingLAN);
    }

    public void PressedIncreaseLevelLAN () {
        gc.audioHandler.PlayMust(gc.playerAgent,"MenuMove");

        if (gc.freeVersion == false) {
            if (gc.sessionDataBig.multCampaignData != null) {
                if (levelSettingLAN == "NewGame") {
                    if (canResumeSavedMultGame == false) {
                        levelSettingLAN = "NewGame";
                    } else {
                        levelSettingLAN = "ResumeSavedGame";
                    }
                } else if (levelSettingLAN == "ResumeSavedGame") {
                    levelSettingLAN = "NewGame";
                }
            } else {
                if (levelSettingLAN == "NewGame") {
                    if (gc.unlocks.GetUnlock("Floor2","Floor").unlocked == true) {
                        levelSettingLAN = "Floor2";
                    } else {
                        levelSettingLAN = "HomeBase";
                    }
                } else if (levelSettingLAN == "Floor2") {
                    if (gc.unlocks.GetUnlock("Floor3","Floor").unlocked == true) {
                        levelSettingLAN = "Floor3";
                    } else {
                        levelSettingLAN = "HomeBase";
                    }
                } else if (levelSettingLAN == "Floor3") {
                    if (gc.unlocks.GetUnlock("Floor4","Floor").unlocked == true) {
                        levelSettingLAN = "Floor4";
                    } else {
                        levelSettingLAN = "HomeBase";
                    }
                } else if (levelSettingLAN == "Floor4") {
                    if (gc.unlocks.GetUnlock("Floor5","Floor").unlocked == true) {
                        levelSettingLAN = "Floor5";
                    } else {
                        levelSettingLAN = "HomeBase";
                    }
                } else if (levelSettingLAN == "Floor5") {
                    levelSettingLAN = "HomeBase";
                } else if (levelSettingLAN == "HomeBase") {
                    if (canResumeSavedMultGame == false) {
                        levelSettingLAN = "NewGame";
                    } else {
                        levelSettingLAN = "ResumeSavedGame";
                    }
                } else if (levelSettingLAN == "ResumeSavedGame") {
                    levelSettingLAN = "NewGame";
                }
            }
        }

        SetLevelTextLAN();
    }

    public void PressedDecreaseLevelLAN () {
        gc.audioHandler.PlayMust(gc.playerAgent,"MenuMove");

        if (gc.freeVersion == false) {
            if (gc.sessionDataBig.multCampaignData != null) {
                if (levelSettingLAN == "NewGame") {
                    if (canResumeSavedMultGame == false) {
                        levelSettingLAN = "NewGame";
                    } else {
                        levelSettingLAN = "ResumeSavedGame";
                    }
                } else if (levelSettingLAN == "ResumeSavedGame") {
                    levelSettingLAN = "NewGame";
                }
            } else {
                if (levelSettingLAN == "NewGame") {
                    if (canResumeSavedMultGame == false) {
                        levelSettingLAN = "HomeBase";
                    } else {
                        levelSettingLAN = "ResumeSavedGame";
                    }
                } else if (levelSettingLAN == "HomeBase") {
                    if (gc.unlocks.GetUnlock("Floor5","Floor").unlocked == true) {
                        levelSettingLAN = "Floor5";
                    } else if (gc.unlocks.GetUnlock("Floor4","Floor").unlocked == true) {
                        levelSettingLAN = "Floor4";
                    } else if (gc.unlocks.GetUnlock("Floor3","Floor").unlocked == true) {
                        levelSettingLAN = "Floor3";
                    } else if (gc.unlocks.GetUnlock("Floor2","Floor").unlocked == true) {
                        levelSettingLAN = "Floor2";
                    } else {
                        levelSettingLAN = "NewGame";
                    }
                } else if (levelSettingLAN == "Floor2") {
                    levelSettingLAN = "NewGame";
                } else if (levelSettingLAN == "Floor3") {
                    levelSettingLAN = "Floor2";
                } else if (levelSettingLAN == "Floor4") {
                    levelSettingLAN = "Floor3";
                } else if (levelSettingLAN == "Floor5") {
                    levelSettingLAN = "Floor4";
                } else if (levelSettingLAN == "ResumeSavedGame") {
                    levelSettingLAN = "HomeBase";
                }
            }
        }

        SetLevelTextLAN();
    }

    public void SetResolutionText () {
        Text resolutionText = settingsGraphicsContent.transform.Find("ResolutionButton").transform.Find("Text2").GetComponent<Text>();

        if (firstGraphicsSelect.activeSelf == true) {
            resolutionText = firstGraphicsSelect.transform.Find("ResolutionButton").transform.Find("Text2").GetComponent<Text>();
        }

        resolutionText.text = resolutions[resNum].width.ToString() + "x" + resolutions[resNum].height.ToString();
    }

    public void PressedIncreaseResolution () {
        gc.audioHandler.PlayMust(gc.playerAgent,"MenuMove");

        resNum += 1;

        if (resNum >= resolutions.Length) {
            resNum = 0;
        }

        SetResolutionText();
    }

    public void PressedDecreaseResolution () {
        gc.audioHandler.PlayMust(gc.playerAgent,"MenuMove");

        resNum -= 1;

        if (resNum < 0) {
            resNum = resolutions.Length - 1;
        }

        SetResolutionText();
    }

    public void SetFullScreenText () {
        Text fullScreenText = settingsGraphicsContent.transform.Find("FullScreenButton").transform.Find("Text2").GetComponent<Text>();

        if (firstGraphicsSelect.activeSelf == true) {
            fullScreenText = firstGraphicsSelect.transform.Find("FullScreenButton").transform.Find("Text2").GetComponent<Text>();
        }

        if (gc.sessionDataBig.fullScreenMode == FullScreenMode.ExclusiveFullScreen) {
            fullScreenText.text = gc.nameDB.GetName("ExclusiveFullScreen", "Interface");

            switch (gc.sessionDataBig.gameLanguage) {
                case "english":
                    fullScreenText.text = "Full Screen";
                    break;
                case "schinese":
                    fullScreenText.text = "全屏";
                    break;
                case "german":
                    fullScreenText.text = "Vollbild";
                    break;
                case "spanish":
                    fullScreenText.text = "Pantalla completa";
                    break;
                case "brazilian":
                    fullScreenText.text = "Tela cheia";
                    break;
                case "russian":
                    fullScreenText.text = "Во весь экран";
                    break;
                case "french":
                    fullScreenText.text = "Plein écran";
                    break;
                case "koreana":
                    fullScreenText.text = "전체화면";
                    break;
                default:
                    fullScreenText.text = "Full Screen";
                    break;
            }
        } else if (gc.sessionDataBig.fullScreenMode == FullScreenMode.FullScreenWindow) {
            fullScreenText.text = gc.nameDB.GetName("FullScreenWindow", "Interface");

            switch (gc.sessionDataBig.gameLanguage) {
                case "english":
                    fullScreenText.text = "Full Screen Window";
                    break;
                case "schinese":
                    fullScreenText.text = "全屏窗口";
                    break;
                case "german":
                    fullScreenText.text = "Vollbildfenster";
                    break;
                case "spanish":
                    fullScreenText.text = "Ventana de pantalla completa";
                    break;
                case "brazilian":
                    fullScreenText.text = "Janela de tela cheia";
                    break;
                case "russian":
                    fullScreenText.text = "Полноэкранное окно";
                    break;
                case "french":
                    fullScreenText.text = "Fenêtre plein écran";
                    break;
                case "koreana":
                    fullScreenText.text = "전체 화면 창";
                    break;
                default:
                    fullScreenText.text = "Full Screen Window";
                    break;
            }
        } else if (gc.sessionDataBig.fullScreenMode == FullScreenMode.MaximizedWindow) {
            fullScreenText.text = gc.nameDB.GetName("MaximizedWindow", "Interface");

            switch (gc.sessionDataBig.gameLanguage) {
                case "english":
                    fullScreenText.text = "Maximized Window";
                    break;
                case "schinese":
                    fullScreenText.text = "最大化窗口";
                    break;
                case "german":
                    fullScreenText.text = "Maximiertes Fenster";
                    break;
                case "spanish":
                    fullScreenText.text = "Ventana maximizada";
                    break;
                case "brazilian":
                    fullScreenText.text = "Janela maximizada";
                    break;
                case "russian":
                    fullScreenText.text = "Развернутое окно";
                    break;
                case "french":
                    fullScreenText.text = "Fenêtre maximisée";
                    break;
                case "koreana":
                    fullScreenText.text = "최대화된 창";
                    break;
                default:
                    fullScreenText.text = "Maximized Window";
                    break;
            }
        } else if (gc.sessionDataBig.fullScreenMode == FullScreenMode.Windowed) {
            fullScreenText.text = gc.nameDB.GetName("Windowed", "Interface");

            switch (gc.sessionDataBig.gameLanguage) {
                case "english":
                    fullScreenText.text = "Windowed";
                    break;
                case "schinese":
                    fullScreenText.text = "窗口模式";
                    break;
                case "german":
                    fullScreenText.text = "Fenstermodus";
                    break;
                case "spanish":
                    fullScreenText.text = "Ventana";
                    break;
                case "brazilian":
                    fullScreenText.text = "Janela";
                    break;
                case "russian":
                    fullScreenText.text = "Оконный режим";
                    break;
                case "french":
                    fullScreenText.text = "Fenêtré";
                    break;
                case "koreana":
                    fullScreenText.text = "창 모드";
                    break;
                default:
                    fullScreenText.text = "Windowed";
                    break;
            }
        }
    }

    public void PressedIncreaseFullScreen () {
        gc.audioHandler.PlayMust(gc.playerAgent,"MenuMove");

        if (gc.sessionDataBig.fullScreenMode == FullScreenMode.ExclusiveFullScreen) {
            gc.sessionDataBig.fullScreenMode = FullScreenMode.FullScreenWindow;
        } else if (gc.sessionDataBig.fullScreenMode == FullScreenMode.FullScreenWindow) {
            gc.sessionDataBig.fullScreenMode = FullScreenMode.MaximizedWindow;
        } else if (gc.sessionDataBig.fullScreenMode == FullScreenMode.MaximizedWindow) {
            gc.sessionDataBig.fullScreenMode = FullScreenMode.Windowed;
        } else if (gc.sessionDataBig.fullScreenMode == FullScreenMode.Windowed) {
            gc.sessionDataBig.fullScreenMode = FullScreenMode.ExclusiveFullScreen;
        }

        SetFullScreenText();
    }

    public void PressedDecreaseFullScreen () {
        gc.audioHandler.PlayMust(gc.playerAgent,"MenuMove");

        if (gc.sessionDataBig.fullScreenMode == FullScreenMode.ExclusiveFullScreen) {
            gc.sessionDataBig.fullScreenMode = FullScreenMode.Windowed;
        } else if (gc.sessionDataBig.fullScreenMode == FullScreenMode.FullScreenWindow) {
            gc.sessionDataBig.fullScreenMode = FullScreenMode.ExclusiveFullScreen;
        } else if (gc.sessionDataBig.fullScreenMode == FullScreenMode.MaximizedWindow) {
            gc.sessionDataBig.fullScreenMode = FullScreenMode.FullScreenWindow;
        } else if (gc.sessionDataBig.fullScreenMode == FullScreenMode.Windowed) {
            gc.sessionDataBig.fullScreenMode = FullScreenMode.MaximizedWindow;
        }

        SetFullScreenText();
    }

    public void SetMusicVolText () {
        settingsAudioContent.transform.Find("MusicVolumeButton").transform.Find("Text2").GetComponent<Text>().text = musicVol.ToString();
    }

    public void PressedIncreaseMusicVolume () {
        gc.audioHandler.PlayMust(gc.playerAgent,"MenuMove");

        if (musicVol < 100) {
            musicVol += 5;
        }

        gc.sessionDataBig.musicVolume = musicVol;
        gc.musicVolume = musicVol;
        gc.audioHandler.SetMusicVol();
        SetMusicVolText();
    }

    public void PressedDecreaseMusicVolume () {
        gc.audioHandler.PlayMust(gc.playerAgent,"MenuMove");

        if (musicVol > 0) {
            musicVol -= 5;
        }

        gc.sessionDataBig.musicVolume = musicVol;
        gc.musicVolume = musicVol;
        gc.audioHandler.SetMusicVol();
        SetMusicVolText();
    }

    public void SetSFXVolText () {
        settingsAudioContent.transform.Find("SFXVolumeButton").transform.Find("Text2").GetComponent<Text>().text = SFXVol.ToString();
    }

    public void PressedIncreaseSFXVolume () {
        gc.audioHandler.PlayMust(gc.playerAgent,"MenuMove");

        if (SFXVol < 100) {
            SFXVol += 5;
        }

        gc.sessionDataBig.SFXVolume = SFXVol;
        gc.SFXVolume = SFXVol;
        gc.audioHandler.ChangeAllSoundVolumes();
        SetSFXVolText();
    }

    public void PressedDecreaseSFXVolume () {
        gc.audioHandler.PlayMust(gc.playerAgent,"MenuMove");

        if (SFXVol > 0) {
            SFXVol -= 5;
        }

        gc.sessionDataBig.SFXVolume = SFXVol;
        gc.SFXVolume = SFXVol;
        gc.audioHandler.ChangeAllSoundVolumes();
        SetSFXVolText();
    }

    public void SetSoundWhenUnfocusedText () {
        Text soundText = settingsAudioContent.transform.Find("SoundWhenUnfocusedButton").transform.Find("Text2").GetComponent<Text>();

        if (gc.soundWhenUnfocused == true) {
            soundText.text = gc.nameDB.GetName("On", "Interface");
        } else {
            soundText.text = gc.nameDB.GetName("Off", "Interface");
        }
    }

    public void PressedIncreaseSoundWhenUnfocused () {
        gc.audioHandler.PlayMust(gc.playerAgent,"MenuMove");

        if (gc.soundWhenUnfocused == true) {
            gc.soundWhenUnfocused = false;
        } else {
            gc.soundWhenUnfocused = true;
        }

        gc.sessionDataBig.soundWhenUnfocused = gc.soundWhenUnfocused;
        SetSoundWhenUnfocusedText();
    }

    public void SetScreenShakeText () {
        Text shakeText = settingsGameplayContent.transform.Find("ScreenShakeButton").transform.Find("Text2").GetComponent<Text>();

        if (gc.screenShakeDisabled == true) {
            shakeText.text = gc.nameDB.GetName("Off", "Interface");
        } else {
            if (gc.screenShakeHalved == true) {
                shakeText.text = gc.nameDB.GetName("Low", "Interface");
            } else {
                shakeText.text = gc.nameDB.GetName("High", "Interface");
            }
        }
    }

    public void PressedIncreaseScreenShake () {
        gc.audioHandler.PlayMust(gc.playerAgent,"MenuMove");

        if (gc.screenShakeDisabled == true) {
            gc.screenShakeDisabled = false;
            gc.screenShakeHalved = true;
        } else {
            if (gc.screenShakeHalved == true) {
                gc.screenShakeDisabled = false;
                gc.screenShakeHalved = false;
            } else {
                gc.screenShakeDisabled = true;
                gc.screenShakeHalved = false;
            }
        }

        gc.sessionDataBig.screenShakeDisabled = gc.screenShakeDisabled;
        gc.sessionDataBig.screenShakeHalved = gc.screenShakeHalved;
        SetScreenShakeText();
    }

    public void PressedDecreaseScreenShake () {
        gc.audioHandler.PlayMust(gc.playerAgent,"MenuMove");

        if (gc.screenShakeDisabled == true) {
            gc.screenShakeDisabled = false;
            gc.screenShakeHalved = false;
        } else {
            if (gc.screenShakeHalved == true) {
                gc.screenShakeDisabled = true;
                gc.screenShakeHalved = false;
            } else {
                gc.screenShakeDisabled = false;
                gc.screenShakeHalved = true;
            }
        }

        gc.sessionDataBig.screenShakeDisabled = gc.screenShakeDisabled;
        gc.sessionDataBig.screenShakeHalved = gc.screenShakeHalved;
        SetScreenShakeText();
    }

    public void SetBloodTypeText () {
        Text bloodText = settingsGameplayContent.transform.Find("BloodButton").transform.Find("Text2").GetComponent<Text>();

        if (gc.bloodEnabled == true) {
            bloodText.text = gc.nameDB.GetName("On", "Interface");
        } else {
            bloodText.text = gc.nameDB.GetName("Off", "Interface");
        }
    }

    public void PressedIncreaseBloodType () {
        gc.audioHandler.PlayMust(gc.playerAgent,"MenuMove");

        if (gc.bloodEnabled == true) {
            gc.bloodEnabled = false;
        } else {
            gc.bloodEnabled = true;
        }

        gc.sessionDataBig.bloodEnabled = gc.bloodEnabled;
        SetBloodTypeText();
    }

    public void PressedDecreaseBloodType () {
        gc.audioHandler.PlayMust(gc.playerAgent,"MenuMove");

        if (gc.bloodEnabled == true) {
            gc.bloodEnabled = false;
        } else {
            gc.bloodEnabled = true;
        }

        gc.sessionDataBig.bloodEnabled = gc.bloodEnabled;
        SetBloodTypeText();
    }

    public void SetAlienFXText () {
        Text fxText = settingsGameplayContent.transform.Find("AlienFXButton").transform.Find("Text2").GetComponent<Text>();

        if (gc.sessionDataBig.alienFXEnabled == true) {
            fxText.text = gc.nameDB.GetName("On", "Interface");
        } else {
            fxText.text = gc.nameDB.GetName("Off", "Interface");
        }
    }

    public void PressedIncreaseAlienFX () {
        gc.audioHandler.PlayMust(gc.playerAgent,"MenuMove");

        if (gc.sessionDataBig.alienFXEnabled == true) {
            gc.sessionDataBig.alienFXEnabled = false;
        } else {
            gc.sessionDataBig.alienFXEnabled = true;
            gc.alienFX.InitializeAlienFX();
        }

        SetAlienFXText();
    }

    public void PressedDecreaseAlienFX () {
        gc.audioHandler.PlayMust(gc.playerAgent,"MenuMove");

        if (gc.sessionDataBig.alienFXEnabled == true) {
            gc.sessionDataBig.alienFXEnabled = false;
        } else {
            gc.sessionDataBig.alienFXEnabled = true;
            gc.alienFX.InitializeAlienFX();
        }

        SetAlienFXText();
    }

    public void SetFontSelectionText () {
        Text fontText = settingsGameplayContent.transform.Find("FontSelectionButton").transform.Find("Text2").GetComponent<Text>();

        switch (gc.sessionDataBig.fontSelection) {
            case "NormalFont":
                fontText.text = gc.nameDB.GetName("NormalFont", "Interface");
                break;
            case "AlternateFont":
                fontText.text = gc.nameDB.GetName("AlternateFont", "Interface");
                break;
            default:
                fontText.text = gc.nameDB.GetName("NormalFont", "Interface");
                gc.sessionDataBig.fontSelection = "NormalFont";
                break;
        }
    }

    public void PressedIncreaseFontSelection () {
        gc.audioHandler.PlayMust(gc.playerAgent,"MenuMove");

        if (gc.sessionDataBig.startedGame == true || gc.levelEditing == true) {
            notificationType = "CantChangeFontSelection";
            OpenNotification();
        } else {
            if (gc.sessionDataBig.fontSelection == "NormalFont") {
                gc.sessionDataBig.fontSelection = "AlternateFont";
            } else {
                gc.sessionDataBig.fontSelection = "NormalFont";
            }

            fontSelection = gc.sessionDataBig.fontSelection;
            SetFontSelectionText();
        }
    }
}
