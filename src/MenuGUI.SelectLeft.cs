/*
 * Handles a "left" navigation input on the menu element held in curSelected. The element's
 * GameObject name picks what happens. Value-cycling buttons call one of the PressedDecrease... or
 * PressedIncrease... handlers. Yes/no prompts and gamepad key-binding rows move curSelected to a
 * fixed partner element. Character creation rows are forwarded to characterCreationScript. The
 * method assumes curSelected and gc are already set, and it does nothing for a name that no case
 * matches, because the switch has no default.
 */
using System.Timers;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Rewired;
using UnityEngine.Video;
using Steamworks;
using UnityEngine.Networking;
using UnityEngine.Networking.Match;

public partial class MenuGUI : MonoBehaviour
{

    /// <summary>
    /// Called when the player presses left while a menu element is selected. The side effects are
    /// either a changed setting value or a new curSelected, depending on which case matches.
    /// </summary>
    public void SelectLeft(){
        // Dispatch is by the scene object's name string. If a button is renamed in the scene
        // without changing its case label here, it falls through the switch and left stops working
        // on it.
        switch(curSelected.name){
            case "LevelHostButton":
                // The host and LAN level buttons each have their own decrease handler, even though
                // both adjust a level choice.
                PressedDecreaseLevelHost();
                break;
            case "LevelLANButton":
                PressedDecreaseLevelLAN();
                break;
            case "PlayerLimitButton":
                PressedDecreasePlayerLimit();
                break;
            case "FilterButton":
                PressedDecreaseFilter();
                break;
            case "MultFilterSpecific":
                // The specific multiplayer filter only changes when none of usingUWP, usingGDK or
                // usingUNetMatchmaking is set. In any of those modes, left on this button has no
                // effect. When it does act, it calls the Increase handler, not a Decrease one.
                if(!gc.usingUWP && !gc.usingGDK && !gc.usingUNetMatchmaking){
                    PressedIncreaseMultFilterSpecific();
                }
                break;
            case "RegionButton":
                PressedDecreaseRegion();
                break;

            //OPTIONS

            //VIDEO
            case "ResolutionButton":
                // The video options below step their value down through their own handlers. The
                // exceptions are VSync and SoftwareCursor, which call their Increase handler on
                // left.
                PressedDecreaseResolution();
                break;
            case "FullScreenButton":
                PressedDecreaseFullScreen();
                break;
            
            case "MonitorNumButton":
                PressedDecreaseMonitorNum();
                break;

                
            case "LightingButton":
                PressedDecreaseLightingType();
                break;
            
            case "VSyncButton":
                PressedIncreaseVSync();
                break;
            
            case "SoftwareCursorButton":
                PressedIncreaseSoftwareCursor();
                break;

            //AUDIO
            case "MusicVolumeButton":
                PressedDecreaseMusicVolume();
                break;
            case "SFXVolumeButton":
                PressedDecreaseSFXVolume();
                break;
            case "SoundWhenUnfocusedButton":
                // Left on this audio toggle goes through the Increase handler, unlike the two
                // volume buttons above it, which decrease.
                PressedIncreaseSoundWhenUnfocused();
                break;

            case "ScreenShakeButton":
                PressedDecreaseScreenShake();
                break;
            case "FreezeFrameButton":
                PressedDecreaseFreezeFrames();
                break;

            
            case "BloodButton":
                PressedDecreaseBloodType();
                break;
            case "AlienFXButton":
                PressedDecreaseAlienFX();
                break;

            //GAME
            case "FontSelectionButton":
                PressedDecreaseFontSelection();
                break;
            case "EndLevelTimerButton":
                // In the game options, several entries map left to an Increase handler:
                // EndLevelTimer, the identifier toggles, TimerOn, ProfanityFilter, AutoAim,
                // AutoEquipWeapons and Pvp. The rest map left to a Decrease handler.
                PressedIncreaseEndLevelTimer();
                break;
            case "CoopCameraButton":
                PressedDecrease2PlayerCamera();
                break;
            case "FourPlayerCameraButton":
                PressedDecrease4PlayerCamera();
                break;
            case "DamageNumbersButton":
                PressedDecreaseDamageNumbers();
                break;
            case "ObjectGlowButton":
                PressedDecreaseObjectGlow();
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
                PressedDecreaseMinimap();
                break;
            case "AutoAimButton":
                PressedIncreaseAutoAim();
                break;
            case "AutoSortInventoryButton":
                PressedDecreaseAutoSortInventory();
                break;
            case "AutoEquipWeaponsButton":
                PressedIncreaseAutoEquipWeapons();
                break;
            case "PvpButton":
                PressedIncreasePvp();
                break;

            
            
            case "SlowMotionMenus1PButton":
                // The slow-motion rows for menus and cinematics both take the Increase handler on
                // left.
                PressedIncreaseSlowMotionMenus();
                break;

            case "SlowMotionCinematic1PButton":
                PressedIncreaseSlowMotionCinematic();
                break;
            
            //END OPTIONS

            case "ChangeSaveSlotButton":
                // Left on the save slot button steps to a different slot through the decrease
                // handler.
                PressedDecreaseSaveSlot();
                break;

            case "NoButton":
                // On a yes/no prompt, left moves focus from No to Yes. The mouse-entered flag is
                // cleared on the button being left before curSelected is reassigned. Once
                // curSelected is reassigned it refers to the new button, so the flag could no
                // longer be reached through it.
                curSelected.GetComponent<MenuButtonHelper>().mouseEnteredSlot = false;

                // During character creation, the prompts are checked in this order: delete, save,
                // clear character, cancel. The first one that is active supplies the Yes button.
                // If none is active, curSelected keeps pointing at the old No button, but the move
                // sound below still plays.
                if(gc.mainGUI.openedCharacterCreation){
                    if(gc.mainGUI.characterCreationScript.deletePrompt.gameObject.activeSelf){
                        curSelected = gc.mainGUI.characterCreationScript.deletePrompt.Find("YesButton").GetComponent<Selectable>();
                    }else if(gc.mainGUI.characterCreationScript.savePrompt.gameObject.activeSelf){
                        curSelected = gc.mainGUI.characterCreationScript.savePrompt.Find("YesButton").GetComponent<Selectable>();
                    }else if(gc.mainGUI.characterCreationScript.clearCharacterPrompt.gameObject.activeSelf){
                        curSelected = gc.mainGUI.characterCreationScript.clearCharacterPrompt.Find("YesButton").GetComponent<Selectable>();
                    }else if(gc.mainGUI.characterCreationScript.cancelPrompt.gameObject.activeSelf){
                        curSelected = gc.mainGUI.characterCreationScript.cancelPrompt.Find("YesButton").GetComponent<Selectable>();
                    }
                }else{
                    // Outside character creation there is a single shared yesNoScreen. Its
                    // YesButton child becomes the selection.
                    curSelected = yesNoScreen.transform.Find("YesButton").GetComponent<Selectable>();
                }

                // This plays on every path through the NoButton case, including the one where no
                // prompt matched and the selection did not change.
                gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
                break;

            case "PlayerNumButton":
                PressedIncreasePlayerNum();
                // Unlike the other value cases in this switch, this one plays the MenuMove sound
                // itself, right after its handler runs.
                gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
                break;

            case "ControllerTypeButton":
                // Controller type, trackpad mode and chunk pack mode all take their Increase
                // handler on left.
                PressedIncreaseControllerType();
                break;

            //CONTROLS

            //TRACKPAD SCREEN
            case "TrackpadModeButton":
                PressedIncreaseTrackpadMode();
                break;

            //CHUNK PACK SCREEN
            case "ChunkPackModeButton":
                PressedIncreaseChunkPackMode();
                break;
            
            //KEYBOARD SCREEN
            case "CameraSpeedKeyboardButton":
                // The keyboard camera speed has one handler. The gamepad settings below come in
                // four copies, suffixed G1 to G4, one per gamepad slot, each with its own decrease
                // handler.
                PressedDecreaseCameraSpeedKeyboard();
                break;

            //GAMEPAD SCREEN
            case "CameraSpeedG1Button":
                PressedDecreaseCameraSpeedG1();
                break;

            case "CameraSpeedG2Button":
                PressedDecreaseCameraSpeedG2();
                break;

            case "CameraSpeedG3Button":
                PressedDecreaseCameraSpeedG3();
                break;

            case "CameraSpeedG4Button":
                PressedDecreaseCameraSpeedG4();
                break;

            case "VibrationG1Button":
                PressedDecreaseVibrationG1();
                break;

            case "VibrationG2Button":
                PressedDecreaseVibrationG2();
                break;
            
            case "VibrationG3Button":
                PressedDecreaseVibrationG3();
                break;

            case "VibrationG4Button":
                PressedDecreaseVibrationG4();
                break;

            case "ButtonImagesG1Button":
                PressedDecreaseButtonImagesG1();
                break;

            case "ButtonImagesG2Button":
                PressedDecreaseButtonImagesG2();
                break;

            case "ButtonImagesG3Button":
                PressedDecreaseButtonImagesG3();
                break;

            case "ButtonImagesG4Button":
                PressedDecreaseButtonImagesG4();
                break;

            case "TwitchOnButton":
                // Among the Twitch options, only the vote duration uses a Decrease handler. The
                // on, traits, level feelings and rewards entries call Increase on left. The fan
                // translations toggle that follows also calls Increase.
                PressedIncreaseTwitchOn();
                break;

            case "TwitchVoteDurationButton":
                PressedDecreaseTwitchVoteDuration();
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


            case "KeySelectUp":
                // On the gamepad control setup screen, left from each key row jumps to a fixed
                // partner row under GamepadControls. For example, KeySelectUp goes to KeyAttack
                // and KeyMenuJ goes to KeyStats. If a child is renamed, Transform.Find returns
                // null and the chained call throws.
                curSelected.GetComponent<MenuButtonHelper>().mouseEnteredSlot = false;
                curSelected = controlSetupContent.transform.Find("GamepadControls").transform.Find("KeyAttack").GetComponent<Selectable>();
                break;

            case "KeySelectDown":
                curSelected.GetComponent<MenuButtonHelper>().mouseEnteredSlot = false;
                curSelected = controlSetupContent.transform.Find("GamepadControls").transform.Find("KeyCancel").GetComponent<Selectable>();
                break;

            case "KeySelectLeft":
                curSelected.GetComponent<MenuButtonHelper>().mouseEnteredSlot = false;
                curSelected = controlSetupContent.transform.Find("GamepadControls").transform.Find("KeyInteract").GetComponent<Selectable>();
                break;

            case "KeySelectRight":
                curSelected.GetComponent<MenuButtonHelper>().mouseEnteredSlot = false;
                curSelected = controlSetupContent.transform.Find("GamepadControls").transform.Find("KeyUseHealth").GetComponent<Selectable>();
                break;

            case "KeySelectNext":
                curSelected.GetComponent<MenuButtonHelper>().mouseEnteredSlot = false;
                curSelected = controlSetupContent.transform.Find("GamepadControls").transform.Find("KeyInventory").GetComponent<Selectable>();
                break;

            case "KeySelectPrev":
                curSelected.GetComponent<MenuButtonHelper>().mouseEnteredSlot = false;
                curSelected = controlSetupContent.transform.Find("GamepadControls").transform.Find("KeyQuests").GetComponent<Selectable>();
                break;

            case "KeyMenuJ":
                curSelected.GetComponent<MenuButtonHelper>().mouseEnteredSlot = false;
                curSelected = controlSetupContent.transform.Find("GamepadControls").transform.Find("KeyStats").GetComponent<Selectable>();
                break;

            //END OF CONTROLS


            //CHARACTER CREATION
            case "BodyType":
                // Each appearance row passes its own button name as the appearance key, so the
                // scene name and the key expected by DecreaseAppearance must stay identical.
                gc.mainGUI.characterCreationScript.DecreaseAppearance("BodyType");
                break;

            case "BodyColor":
                gc.mainGUI.characterCreationScript.DecreaseAppearance("BodyColor");
                break;

            case "HairType":
                gc.mainGUI.characterCreationScript.DecreaseAppearance("HairType");
                break;

            case "HairColor":
                gc.mainGUI.characterCreationScript.DecreaseAppearance("HairColor");
                break;

            case "FacialHair":
                gc.mainGUI.characterCreationScript.DecreaseAppearance("FacialHair");
                break;

            case "SkinColor":
                gc.mainGUI.characterCreationScript.DecreaseAppearance("SkinColor");
                break;

            case "LegsColor":
                gc.mainGUI.characterCreationScript.DecreaseAppearance("LegsColor");
                break;

            case "EyesType":
                gc.mainGUI.characterCreationScript.DecreaseAppearance("EyesType");
                break;

            case "EyesColor":
                gc.mainGUI.characterCreationScript.DecreaseAppearance("EyesColor");
                break;

            case "StartingHeadPiece":
                gc.mainGUI.characterCreationScript.DecreaseAppearance("StartingHeadPiece");
                break;

            case "Randomize":
                // Randomize has no value to step, so left re-rolls the whole appearance, the same
                // as it would from any other trigger of RandomizeAppearance.
                gc.mainGUI.characterCreationScript.RandomizeAppearance();
                break;

            case "Endurance":
                // The stat rows follow the same pattern as the appearance rows. The button name is
                // also the stat name passed to DecreaseStat, so Endurance, Strength, Accuracy and
                // Speed must match the names that method knows.
                gc.mainGUI.characterCreationScript.DecreaseStat("Endurance");
                break;

            case "Strength":
                gc.mainGUI.characterCreationScript.DecreaseStat("Strength");
                break;

            case "Accuracy":
                gc.mainGUI.characterCreationScript.DecreaseStat("Accuracy");
                break;

            case "Speed":
                gc.mainGUI.characterCreationScript.DecreaseStat("Speed");
                break;

                
        }
    }
    
    



}
