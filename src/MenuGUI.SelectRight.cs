/*
 * SelectRight handles a "right" navigation input in the menus by switching on the GameObject name
 * of the current selection, curSelected. Option buttons call their matching PressedIncrease method
 * to step a setting forward. The yes/no prompt and the left column of the key-binding list move
 * the selection to a paired control instead. Character-creation entries ask
 * characterCreationScript to step an appearance value or a stat. Names with no case do nothing, so
 * renaming a button in the scene silently removes its right-input behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class MenuGUI : MonoBehaviour
{
	public void SelectRight()
	{
		// curSelected.name is read without a null check, so a selection must exist before this is
		// called; matching is exact and case-sensitive.
		switch (curSelected.name)
		{
		case "LevelHostButton":
			PressedIncreaseLevelHost();
			break;
		case "LevelLANButton":
			PressedIncreaseLevelLAN();
			break;
		case "PlayerLimitButton":
			PressedIncreasePlayerLimit();
			break;
		case "FilterButton":
			PressedIncreaseFilter();
			break;
		case "MultFilterSpecific":
			// When any of the UWP, GDK or UNet matchmaking flags is set, right input on the
			// specific multiplayer filter is ignored and the filter keeps its value.
			if (gc.usingUWP || gc.usingGDK || gc.usingUNetMatchmaking)
			{
				break;
			}
			PressedIncreaseMultFilterSpecific();
			break;
		case "RegionButton":
			PressedIncreaseRegion();
			break;
		case "ResolutionButton":
			PressedIncreaseResolution();
			break;
		case "FullScreenButton":
			PressedIncreaseFullScreen();
			break;
		case "MonitorNumButton":
			PressedIncreaseMonitorNum();
			break;
		case "LightingButton":
			PressedIncreaseLightingType();
			break;
		case "VSyncButton":
			PressedIncreaseVSync();
			break;
		case "SoftwareCursorButton":
			PressedIncreaseSoftwareCursor();
			break;
		case "MusicVolumeButton":
			PressedIncreaseMusicVolume();
			break;
		case "SFXVolumeButton":
			PressedIncreaseSFXVolume();
			break;
		case "SoundWhenUnfocusedButton":
			PressedIncreaseSoundWhenUnfocused();
			break;
		case "ScreenShakeButton":
			PressedIncreaseScreenShake();
			break;
		case "FreezeFrameButton":
			PressedIncreaseFreezeFrame();
			break;
		case "BloodButton":
			PressedIncreaseBloodType();
			break;
		case "AlienFXButton":
			PressedIncreaseAlienFX();
			break;
		case "FontSelectionButton":
			PressedIncreaseFontSelection();
			break;
		case "EndLevelTimerButton":
			PressedIncreaseEndLevelTimer();
			break;
		case "CoopCameraButton":
			PressedIncrease2PlayerCamera();
			break;
		case "FourPlayerCameraButton":
			PressedIncrease4PlayerCamera();
			break;
		case "DamageNumbersButton":
			PressedIncreaseDamageNumbers();
			break;
		case "ObjectGlowButton":
			PressedIncreaseObjectGlow();
			break;
		case "ShowPlayerIdentifierButton":
			PressedIncreaseShowPlayerIdentifier();
			break;
		case "ShowNPCIdentifierButton":
			PressedIncreaseShowNPCIdentifier();
			break;
		case "TimerOnButton":
			PressedIncreaseTimerOn();
			break;
		case "ProfanityFilterButton":
			PressedIncreaseProfanityFilter();
			break;
		case "MinimapButton":
			PressedIncreaseMinimap();
			break;
		case "AutoAimButton":
			PressedIncreaseAutoAim();
			break;
		case "AutoSortInventoryButton":
			PressedIncreaseAutoSortInventory();
			break;
		case "AutoEquipWeaponsButton":
			PressedIncreaseAutoEquipWeapons();
			break;
		case "PvpButton":
			PressedIncreasePvp();
			break;
		case "SlowMotionMenus1PButton":
			PressedIncreaseSlowMotionMenus();
			break;
		case "SlowMotionCinematic1PButton":
			PressedIncreaseSlowMotionCinematic();
			break;
		case "ChangeSaveSlotButton":
			PressedIncreaseSaveSlot();
			break;
		case "YesButton":
			{
				// The mouse-hover flag is cleared on the button being left before curSelected is
				// reassigned. This needs a MenuButtonHelper on the Yes button, or GetComponent
				// returns null and the assignment throws.
				curSelected.GetComponent<MenuButtonHelper>().mouseEnteredSlot = false;
				// Inside character creation the Yes button may belong to one of several prompts,
				// so the active one is looked up instead of using yesNoScreen.
				if (gc.mainGUI.openedCharacterCreation)
				{
					// Prompts are tested in the order delete, save, clear character, cancel, and
					// the first active one wins. If none is active, curSelected stays on the Yes
					// button but the move sound below still plays.
					if (gc.mainGUI.characterCreationScript.deletePrompt.gameObject.activeSelf)
					{
						curSelected = gc.mainGUI.characterCreationScript.deletePrompt.Find("NoButton").GetComponent<Selectable>();
					}
					else if (gc.mainGUI.characterCreationScript.savePrompt.gameObject.activeSelf)
					{
						curSelected = gc.mainGUI.characterCreationScript.savePrompt.Find("NoButton").GetComponent<Selectable>();
					}
					else if (gc.mainGUI.characterCreationScript.clearCharacterPrompt.gameObject.activeSelf)
					{
						curSelected = gc.mainGUI.characterCreationScript.clearCharacterPrompt.Find("NoButton").GetComponent<Selectable>();
					}
					else if (gc.mainGUI.characterCreationScript.cancelPrompt.gameObject.activeSelf)
					{
						curSelected = gc.mainGUI.characterCreationScript.cancelPrompt.Find("NoButton").GetComponent<Selectable>();
					}
				}
				else
				{
					// Outside character creation the shared yesNoScreen is used, and its child
					// must be named exactly NoButton for Find to succeed.
					curSelected = yesNoScreen.transform.Find("NoButton").GetComponent<Selectable>();
				}
				// The move sound plays here, after the selection has changed, for every path
				// through the Yes case.
				gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
				break;
			}
		case "PlayerNumButton":
			PressedIncreasePlayerNum();
			// Unlike the other setting buttons, this case plays the MenuMove sound itself after
			// stepping the player count.
			gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
			break;
		case "ControllerTypeButton":
			PressedIncreaseControllerType();
			break;
		case "TrackpadModeButton":
			PressedIncreaseTrackpadMode();
			break;
		case "ChunkPackModeButton":
			PressedIncreaseChunkPackMode();
			break;
		case "CameraSpeedKeyboardButton":
			PressedIncreaseCameraSpeedKeyboard();
			break;
		case "CameraSpeedG1Button":
			PressedIncreaseCameraSpeedG1();
			break;
		case "CameraSpeedG2Button":
			PressedIncreaseCameraSpeedG2();
			break;
		case "CameraSpeedG3Button":
			PressedIncreaseCameraSpeedG3();
			break;
		case "CameraSpeedG4Button":
			PressedIncreaseCameraSpeedG4();
			break;
		case "VibrationG1Button":
			PressedIncreaseVibrationG1();
			break;
		case "VibrationG2Button":
			PressedIncreaseVibrationG2();
			break;
		case "VibrationG3Button":
			PressedIncreaseVibrationG3();
			break;
		case "VibrationG4Button":
			PressedIncreaseVibrationG4();
			break;
		case "ButtonImagesG1Button":
			PressedIncreaseButtonImagesG1();
			break;
		case "ButtonImagesG2Button":
			PressedIncreaseButtonImagesG2();
			break;
		case "ButtonImagesG3Button":
			PressedIncreaseButtonImagesG3();
			break;
		case "ButtonImagesG4Button":
			PressedIncreaseButtonImagesG4();
			break;
		case "TwitchOnButton":
			PressedIncreaseTwitchOn();
			break;
		case "TwitchVoteDurationButton":
			PressedIncreaseTwitchVoteDuration();
			break;
		case "TwitchTraitsButton":
			PressedIncreaseTwitchTraits();
			break;
		case "TwitchLevelFeelingsButton":
			PressedIncreaseTwitchLevelFeelings();
			break;
		case "TwitchRewardsButton":
			PressedIncreaseTwitchRewards();
			break;
		case "FanTranslationsOnButton":
			PressedIncreaseFanTranslationsOn();
			break;
		// Each left-column key binding maps to a fixed entry in the right column under
		// GamepadControls, for example KeyAttack to KeySelectUp and KeyCancel to KeySelectDown.
		// Right-column names have no case, so pressing right there does nothing.
		case "KeyAttack":
			curSelected.GetComponent<MenuButtonHelper>().mouseEnteredSlot = false;
			// Both Find calls go by child name, so a renamed or missing GamepadControls or target
			// key leaves a null and throws on GetComponent.
			curSelected = controlSetupContent.transform.Find("GamepadControls").transform.Find("KeySelectUp").GetComponent<Selectable>();
			break;
		case "KeyCancel":
			curSelected.GetComponent<MenuButtonHelper>().mouseEnteredSlot = false;
			curSelected = controlSetupContent.transform.Find("GamepadControls").transform.Find("KeySelectDown").GetComponent<Selectable>();
			break;
		case "KeyInteract":
			curSelected.GetComponent<MenuButtonHelper>().mouseEnteredSlot = false;
			curSelected = controlSetupContent.transform.Find("GamepadControls").transform.Find("KeySelectLeft").GetComponent<Selectable>();
			break;
		case "KeyUseHealth":
			curSelected.GetComponent<MenuButtonHelper>().mouseEnteredSlot = false;
			curSelected = controlSetupContent.transform.Find("GamepadControls").transform.Find("KeySelectRight").GetComponent<Selectable>();
			break;
		case "KeyInventory":
			curSelected.GetComponent<MenuButtonHelper>().mouseEnteredSlot = false;
			curSelected = controlSetupContent.transform.Find("GamepadControls").transform.Find("KeySelectNext").GetComponent<Selectable>();
			break;
		case "KeyQuests":
			curSelected.GetComponent<MenuButtonHelper>().mouseEnteredSlot = false;
			curSelected = controlSetupContent.transform.Find("GamepadControls").transform.Find("KeySelectPrev").GetComponent<Selectable>();
			break;
		case "KeyStats":
			curSelected.GetComponent<MenuButtonHelper>().mouseEnteredSlot = false;
			// KeyStats is the one pairing that breaks the KeySelect pattern and targets KeyMenuJ.
			curSelected = controlSetupContent.transform.Find("GamepadControls").transform.Find("KeyMenuJ").GetComponent<Selectable>();
			break;
		// Each appearance case passes its own button name as the key to IncreaseAppearance. The
		// scene object name and this string must both match what the character-creation script
		// expects.
		case "BodyType":
			gc.mainGUI.characterCreationScript.IncreaseAppearance("BodyType");
			break;
		case "BodyColor":
			gc.mainGUI.characterCreationScript.IncreaseAppearance("BodyColor");
			break;
		case "HairType":
			gc.mainGUI.characterCreationScript.IncreaseAppearance("HairType");
			break;
		case "HairColor":
			gc.mainGUI.characterCreationScript.IncreaseAppearance("HairColor");
			break;
		case "FacialHair":
			gc.mainGUI.characterCreationScript.IncreaseAppearance("FacialHair");
			break;
		case "SkinColor":
			gc.mainGUI.characterCreationScript.IncreaseAppearance("SkinColor");
			break;
		case "LegsColor":
			gc.mainGUI.characterCreationScript.IncreaseAppearance("LegsColor");
			break;
		case "EyesType":
			gc.mainGUI.characterCreationScript.IncreaseAppearance("EyesType");
			break;
		case "EyesColor":
			gc.mainGUI.characterCreationScript.IncreaseAppearance("EyesColor");
			break;
		case "StartingHeadPiece":
			gc.mainGUI.characterCreationScript.IncreaseAppearance("StartingHeadPiece");
			break;
		// Randomize calls RandomizeAppearance rather than stepping a single value, so one right
		// press can change several appearance fields.
		case "Randomize":
			gc.mainGUI.characterCreationScript.RandomizeAppearance();
			break;
		// The stat cases pass the stat name to IncreaseStat. Any cap on points or stat values is
		// left to that method, since nothing is checked here.
		case "Endurance":
			gc.mainGUI.characterCreationScript.IncreaseStat("Endurance");
			break;
		case "Strength":
			gc.mainGUI.characterCreationScript.IncreaseStat("Strength");
			break;
		case "Accuracy":
			gc.mainGUI.characterCreationScript.IncreaseStat("Accuracy");
			break;
		case "Speed":
			gc.mainGUI.characterCreationScript.IncreaseStat("Speed");
			break;
		}
	}
}
