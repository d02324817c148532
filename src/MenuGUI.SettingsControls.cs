/*
 * Handles the arrow presses on settings menu rows. Each Pressed handler first plays the "MenuMove"
 * sound through gc.audioHandler. It then steps one setting, held in gc.sessionDataBig or in a
 * MenuGUI field, through a fixed cycle that wraps at both ends, and finally calls the matching
 * Set...Text method. Each Set...Text method finds its row under chunkPackMenuContent or
 * controlSetupContent, takes the Text on that row's child "Text2", and writes the label that
 * gc.nameDB.GetName returns for the "Interface" group. Only the monitor handlers save anything,
 * and they apply the new resolution in two steps a frame apart.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class MenuGUI : MonoBehaviour {
    /// <summary>
    /// Moves to the next display index, wrapping to the first, and then moves the window there by
    /// resizing twice.
    /// </summary>
    public void PressedIncreaseMonitorNum() {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
        // With only one display, the index and resolution are left alone, but the label is still
        // refreshed at the end.
        if (Display.displays.Length > 1) {
            gc.sessionDataBig.monitorNum++;
            // With 3 displays the valid indices are 0 to 2, so stepping up from 2 gives 3, which
            // exceeds 3 - 1 and wraps to 0.
            if (gc.sessionDataBig.monitorNum > Display.displays.Length - 1)
                gc.sessionDataBig.monitorNum = 0;
            // Both saves run after the index update, so the new index is the one written.
            gc.saveLoad.SaveSettings();
            gc.saveLoad.SaveTechSettings();
            // The index is also stored in PlayerPrefs under the "UnitySelectMonitor" key, next to
            // the two save calls above.
            PlayerPrefs.SetInt("UnitySelectMonitor", gc.sessionDataBig.monitorNum);
            // The target display's system size is read before any resolution change, and these two
            // numbers are passed to the coroutine.
            Display display = Display.displays[gc.sessionDataBig.monitorNum];
            int systemWidth = display.systemWidth;
            int systemHeight = display.systemHeight;
            // The window first drops to 800x600 windowed, and the target size is applied a frame
            // later by SwitchMonitor.
            SetResolution(800, 600, FullScreenMode.Windowed);
            StartCoroutine(SwitchMonitor(systemWidth, systemHeight));
        }

        // Runs whether or not the index changed, so the label always shows the stored value.
        SetMonitorNumText();
    }

    /// <summary>
    /// Mirror of PressedIncreaseMonitorNum that steps the index down, with the same saves,
    /// PlayerPrefs write and two-step resize.
    /// </summary>
    public void PressedDecreaseMonitorNum() {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
        if (Display.displays.Length > 1) {
            gc.sessionDataBig.monitorNum--;
            // Stepping down from 0 gives -1, which wraps to the last index, for example 2 when
            // there are 3 displays.
            if (gc.sessionDataBig.monitorNum < 0)
                gc.sessionDataBig.monitorNum = Display.displays.Length - 1;
            gc.saveLoad.SaveSettings();
            gc.saveLoad.SaveTechSettings();
            PlayerPrefs.SetInt("UnitySelectMonitor", gc.sessionDataBig.monitorNum);
            Display display = Display.displays[gc.sessionDataBig.monitorNum];
            int systemWidth = display.systemWidth;
            int systemHeight = display.systemHeight;
            SetResolution(800, 600, FullScreenMode.Windowed);
            StartCoroutine(SwitchMonitor(systemWidth, systemHeight));
        }

        SetMonitorNumText();
    }

    /// <summary>
    /// Yielding null resumes this coroutine on the next frame, after the 800x600 windowed call has
    /// gone through. It then applies the captured size with the stored
    /// gc.sessionDataBig.fullScreenMode, so the window is not left windowed.
    /// </summary>
    private System.Collections.IEnumerator SwitchMonitor(int resWidth, int resHeight) {
        yield return null;
        SetResolution(resWidth, resHeight, gc.sessionDataBig.fullScreenMode);
    }

    /// <summary>
    /// Shows On or Off for one of two flags. chunkPackModeMult is used when
    /// customContentFromMultiplayer is set, and chunkPackMode otherwise.
    /// </summary>
    public void SetChunkPackModeText() {
        // Transform.Find returns null when no child has that name, so the row must have a
        // "ChunkPackModeButton" child that holds a "Text2" child with a Text component, or the
        // chained .transform call throws.
        Text component = chunkPackMenuContent.transform.Find("ChunkPackModeButton").transform.Find("Text2").GetComponent<Text>();
        if (customContentFromMultiplayer) {
            if (chunkPackModeMult) {
                component.text = gc.nameDB.GetName("On", "Interface");
            } else {
                component.text = gc.nameDB.GetName("Off", "Interface");
            }
        } else if (chunkPackMode) {
            component.text = gc.nameDB.GetName("On", "Interface");
        } else {
            component.text = gc.nameDB.GetName("Off", "Interface");
        }
    }

    /// <summary>
    /// Flips whichever flag SetChunkPackModeText is showing, picked by the same
    /// customContentFromMultiplayer test. Neither flag is saved here.
    /// </summary>
    public void PressedIncreaseChunkPackMode() {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
        if (customContentFromMultiplayer) {
            if (chunkPackModeMult)
                chunkPackModeMult = false;
            else
                chunkPackModeMult = true;
        } else if (chunkPackMode)
            chunkPackMode = false;
        else
            chunkPackMode = true;
        SetChunkPackModeText();
    }

    /// <summary>
    /// Reads gc.sessionDataBig.trackpadMode and shows On or Off, using the same row and "Text2"
    /// lookup as the other labels.
    /// </summary>
    public void SetTrackpadModeText() {
        Text component = controlSetupContent.transform.Find("TrackpadModeButton").transform.Find("Text2").GetComponent<Text>();
        if (gc.sessionDataBig.trackpadMode)
            component.text = gc.nameDB.GetName("On", "Interface");
        else
            component.text = gc.nameDB.GetName("Off", "Interface");
    }

    /// <summary>
    /// Flips trackpadMode and refreshes its label. The new value stays in gc.sessionDataBig and is
    /// not saved here.
    /// </summary>
    public void PressedIncreaseTrackpadMode() {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
        if (gc.sessionDataBig.trackpadMode)
            gc.sessionDataBig.trackpadMode = false;
        else
            gc.sessionDataBig.trackpadMode = true;
        SetTrackpadModeText();
    }

    /// <summary>
    /// Maps the keyboard camera speed to a label: 0.3 shows Fast, 0.1 Normal, 0.025 Slow and 0.0
    /// DontFollowTarget.
    /// </summary>
    public void SetCameraSpeedKeyboardText() {
        Text component = controlSetupContent.transform.Find("CameraSpeedKeyboardButton").transform.Find("Text2").GetComponent<Text>();
        // The float equality checks are exact, so the stored value must match one of these four
        // literals. If it matches none, no branch runs and the label keeps its previous text.
        if (gc.sessionDataBig.cameraSpeedKeyboard == 0.3f)
            component.text = gc.nameDB.GetName("Fast", "Interface");
        else if (gc.sessionDataBig.cameraSpeedKeyboard == 0.1f)
            component.text = gc.nameDB.GetName("Normal", "Interface");
        else if (gc.sessionDataBig.cameraSpeedKeyboard == 0.025f)
            component.text = gc.nameDB.GetName("Slow", "Interface");
        else if (gc.sessionDataBig.cameraSpeedKeyboard == 0.0f)
            component.text = gc.nameDB.GetName("DontFollowTarget", "Interface");
    }

    /// <summary>
    /// Steps up through 0.0, 0.025, 0.1 and 0.3, then wraps. For example, 0.1 becomes 0.3, and 0.3
    /// becomes 0.0.
    /// </summary>
    public void PressedIncreaseCameraSpeedKeyboard() {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
        // A value outside the four literals matches no branch, so it stays as it is.
        if (gc.sessionDataBig.cameraSpeedKeyboard == 0.3f)
            gc.sessionDataBig.cameraSpeedKeyboard = 0.0f;
        else if (gc.sessionDataBig.cameraSpeedKeyboard == 0.0f)
            gc.sessionDataBig.cameraSpeedKeyboard = 0.025f;
        else if (gc.sessionDataBig.cameraSpeedKeyboard == 0.025f)
            gc.sessionDataBig.cameraSpeedKeyboard = 0.1f;
        else if (gc.sessionDataBig.cameraSpeedKeyboard == 0.1f)
            gc.sessionDataBig.cameraSpeedKeyboard = 0.3f;
        SetCameraSpeedKeyboardText();
    }

    /// <summary>
    /// Steps down through the same four values in reverse. For example, 0.025 becomes 0.0, and 0.0
    /// wraps to 0.3.
    /// </summary>
    public void PressedDecreaseCameraSpeedKeyboard() {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
        if (gc.sessionDataBig.cameraSpeedKeyboard == 0.3f)
            gc.sessionDataBig.cameraSpeedKeyboard = 0.1f;
        else if (gc.sessionDataBig.cameraSpeedKeyboard == 0.1f)
            gc.sessionDataBig.cameraSpeedKeyboard = 0.025f;
        else if (gc.sessionDataBig.cameraSpeedKeyboard == 0.025f)
            gc.sessionDataBig.cameraSpeedKeyboard = 0.0f;
        else if (gc.sessionDataBig.cameraSpeedKeyboard == 0.0f)
            gc.sessionDataBig.cameraSpeedKeyboard = 0.3f;
        SetCameraSpeedKeyboardText();
    }

    /// <summary>
    /// Same four-value label mapping as the keyboard speed, read from cameraSpeedG1, on the
    /// "CameraSpeedG1Button" row.
    /// </summary>
    public void SetCameraSpeedG1Text() {
        Text component = controlSetupContent.transform.Find("CameraSpeedG1Button").transform.Find("Text2").GetComponent<Text>();
        if (gc.sessionDataBig.cameraSpeedG1 == 0.3f)
            component.text = gc.nameDB.GetName("Fast", "Interface");
        else if (gc.sessionDataBig.cameraSpeedG1 == 0.1f)
            component.text = gc.nameDB.GetName("Normal", "Interface");
        else if (gc.sessionDataBig.cameraSpeedG1 == 0.025f)
            component.text = gc.nameDB.GetName("Slow", "Interface");
        else if (gc.sessionDataBig.cameraSpeedG1 == 0.0f)
            component.text = gc.nameDB.GetName("DontFollowTarget", "Interface");
    }

    /// <summary>
    /// Same upward cycle as the keyboard speed (0.0, 0.025, 0.1, 0.3, then back to 0.0), applied to
    /// cameraSpeedG1.
    /// </summary>
    public void PressedIncreaseCameraSpeedG1() {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
        if (gc.sessionDataBig.cameraSpeedG1 == 0.3f)
            gc.sessionDataBig.cameraSpeedG1 = 0.0f;
        else if (gc.sessionDataBig.cameraSpeedG1 == 0.0f)
            gc.sessionDataBig.cameraSpeedG1 = 0.025f;
        else if (gc.sessionDataBig.cameraSpeedG1 == 0.025f)
            gc.sessionDataBig.cameraSpeedG1 = 0.1f;
        else if (gc.sessionDataBig.cameraSpeedG1 == 0.1f)
            gc.sessionDataBig.cameraSpeedG1 = 0.3f;
        SetCameraSpeedG1Text();
    }

    /// <summary>
    /// Same downward cycle, applied to cameraSpeedG1. Any value outside the four literals is left
    /// unchanged.
    /// </summary>
    public void PressedDecreaseCameraSpeedG1() {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
        if (gc.sessionDataBig.cameraSpeedG1 == 0.3f)
            gc.sessionDataBig.cameraSpeedG1 = 0.1f;
        else if (gc.sessionDataBig.cameraSpeedG1 == 0.1f)
            gc.sessionDataBig.cameraSpeedG1 = 0.025f;
        else if (gc.sessionDataBig.cameraSpeedG1 == 0.025f)
            gc.sessionDataBig.cameraSpeedG1 = 0.0f;
        else if (gc.sessionDataBig.cameraSpeedG1 == 0.0f)
            gc.sessionDataBig.cameraSpeedG1 = 0.3f;
        SetCameraSpeedG1Text();
    }

    /// <summary>
    /// Label for cameraSpeedG2, with the same exact-match mapping and the same unchanged text when
    /// nothing matches.
    /// </summary>
    public void SetCameraSpeedG2Text() {
        Text component = controlSetupContent.transform.Find("CameraSpeedG2Button").transform.Find("Text2").GetComponent<Text>();
        if (gc.sessionDataBig.cameraSpeedG2 == 0.3f)
            component.text = gc.nameDB.GetName("Fast", "Interface");
        else if (gc.sessionDataBig.cameraSpeedG2 == 0.1f)
            component.text = gc.nameDB.GetName("Normal", "Interface");
        else if (gc.sessionDataBig.cameraSpeedG2 == 0.025f)
            component.text = gc.nameDB.GetName("Slow", "Interface");
        else if (gc.sessionDataBig.cameraSpeedG2 == 0.0f)
            component.text = gc.nameDB.GetName("DontFollowTarget", "Interface");
    }

    /// <summary>
    /// Upward cycle for cameraSpeedG2. For example, 0.0 becomes 0.025.
    /// </summary>
    public void PressedIncreaseCameraSpeedG2() {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
        if (gc.sessionDataBig.cameraSpeedG2 == 0.3f)
            gc.sessionDataBig.cameraSpeedG2 = 0.0f;
        else if (gc.sessionDataBig.cameraSpeedG2 == 0.0f)
            gc.sessionDataBig.cameraSpeedG2 = 0.025f;
        else if (gc.sessionDataBig.cameraSpeedG2 == 0.025f)
            gc.sessionDataBig.cameraSpeedG2 = 0.1f;
        else if (gc.sessionDataBig.cameraSpeedG2 == 0.1f)
            gc.sessionDataBig.cameraSpeedG2 = 0.3f;
        SetCameraSpeedG2Text();
    }

    /// <summary>
    /// Downward cycle for cameraSpeedG2. For example, 0.3 becomes 0.1.
    /// </summary>
    public void PressedDecreaseCameraSpeedG2() {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
        if (gc.sessionDataBig.cameraSpeedG2 == 0.3f)
            gc.sessionDataBig.cameraSpeedG2 = 0.1f;
        else if (gc.sessionDataBig.cameraSpeedG2 == 0.1f)
            gc.sessionDataBig.cameraSpeedG2 = 0.025f;
        else if (gc.sessionDataBig.cameraSpeedG2 == 0.025f)
            gc.sessionDataBig.cameraSpeedG2 = 0.0f;
        else if (gc.sessionDataBig.cameraSpeedG2 == 0.0f)
            gc.sessionDataBig.cameraSpeedG2 = 0.3f;
        SetCameraSpeedG2Text();
    }

    /// <summary>
    /// Label for cameraSpeedG3 on the "CameraSpeedG3Button" row, with the same four-value mapping.
    /// </summary>
    public void SetCameraSpeedG3Text() {
        Text component = controlSetupContent.transform.Find("CameraSpeedG3Button").transform.Find("Text2").GetComponent<Text>();
        if (gc.sessionDataBig.cameraSpeedG3 == 0.3f)
            component.text = gc.nameDB.GetName("Fast", "Interface");
        else if (gc.sessionDataBig.cameraSpeedG3 == 0.1f)
            component.text = gc.nameDB.GetName("Normal", "Interface");
        else if (gc.sessionDataBig.cameraSpeedG3 == 0.025f)
            component.text = gc.nameDB.GetName("Slow", "Interface");
        else if (gc.sessionDataBig.cameraSpeedG3 == 0.0f)
            component.text = gc.nameDB.GetName("DontFollowTarget", "Interface");
    }

    /// <summary>
    /// Upward cycle for cameraSpeedG3, wrapping from 0.3 to 0.0.
    /// </summary>
    public void PressedIncreaseCameraSpeedG3() {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
        if (gc.sessionDataBig.cameraSpeedG3 == 0.3f)
            gc.sessionDataBig.cameraSpeedG3 = 0.0f;
        else if (gc.sessionDataBig.cameraSpeedG3 == 0.0f)
            gc.sessionDataBig.cameraSpeedG3 = 0.025f;
        else if (gc.sessionDataBig.cameraSpeedG3 == 0.025f)
            gc.sessionDataBig.cameraSpeedG3 = 0.1f;
        else if (gc.sessionDataBig.cameraSpeedG3 == 0.1f)
            gc.sessionDataBig.cameraSpeedG3 = 0.3f;
        SetCameraSpeedG3Text();
    }

    /// <summary>
    /// Downward cycle for cameraSpeedG3, wrapping from 0.0 to 0.3.
    /// </summary>
    public void PressedDecreaseCameraSpeedG3() {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
        if (gc.sessionDataBig.cameraSpeedG3 == 0.3f)
            gc.sessionDataBig.cameraSpeedG3 = 0.1f;
        else if (gc.sessionDataBig.cameraSpeedG3 == 0.1f)
            gc.sessionDataBig.cameraSpeedG3 = 0.025f;
        else if (gc.sessionDataBig.cameraSpeedG3 == 0.025f)
            gc.sessionDataBig.cameraSpeedG3 = 0.0f;
        else if (gc.sessionDataBig.cameraSpeedG3 == 0.0f)
            gc.sessionDataBig.cameraSpeedG3 = 0.3f;
        SetCameraSpeedG3Text();
    }

    /// <summary>
    /// Label for cameraSpeedG4 on the "CameraSpeedG4Button" row, with the same four-value mapping.
    /// </summary>
    public void SetCameraSpeedG4Text() {
        Text component = controlSetupContent.transform.Find("CameraSpeedG4Button").transform.Find("Text2").GetComponent<Text>();
        if (gc.sessionDataBig.cameraSpeedG4 == 0.3f)
            component.text = gc.nameDB.GetName("Fast", "Interface");
        else if (gc.sessionDataBig.cameraSpeedG4 == 0.1f)
            component.text = gc.nameDB.GetName("Normal", "Interface");
        else if (gc.sessionDataBig.cameraSpeedG4 == 0.025f)
            component.text = gc.nameDB.GetName("Slow", "Interface");
        else if (gc.sessionDataBig.cameraSpeedG4 == 0.0f)
            component.text = gc.nameDB.GetName("DontFollowTarget", "Interface");
    }

    /// <summary>
    /// Upward cycle for cameraSpeedG4, wrapping from 0.3 to 0.0.
    /// </summary>
    public void PressedIncreaseCameraSpeedG4() {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
        if (gc.sessionDataBig.cameraSpeedG4 == 0.3f)
            gc.sessionDataBig.cameraSpeedG4 = 0.0f;
        else if (gc.sessionDataBig.cameraSpeedG4 == 0.0f)
            gc.sessionDataBig.cameraSpeedG4 = 0.025f;
        else if (gc.sessionDataBig.cameraSpeedG4 == 0.025f)
            gc.sessionDataBig.cameraSpeedG4 = 0.1f;
        else if (gc.sessionDataBig.cameraSpeedG4 == 0.1f)
            gc.sessionDataBig.cameraSpeedG4 = 0.3f;
        SetCameraSpeedG4Text();
    }

    /// <summary>
    /// Downward cycle for cameraSpeedG4, wrapping from 0.0 to 0.3.
    /// </summary>
    public void PressedDecreaseCameraSpeedG4() {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
        if (gc.sessionDataBig.cameraSpeedG4 == 0.3f)
            gc.sessionDataBig.cameraSpeedG4 = 0.1f;
        else if (gc.sessionDataBig.cameraSpeedG4 == 0.1f)
            gc.sessionDataBig.cameraSpeedG4 = 0.025f;
        else if (gc.sessionDataBig.cameraSpeedG4 == 0.025f)
            gc.sessionDataBig.cameraSpeedG4 = 0.0f;
        else if (gc.sessionDataBig.cameraSpeedG4 == 0.0f)
            gc.sessionDataBig.cameraSpeedG4 = 0.3f;
        SetCameraSpeedG4Text();
    }

    /// <summary>
    /// Maps vibrationG1 to a label: 100 shows High, 50 Low and 0 Off. Any other number leaves the
    /// label's old text in place.
    /// </summary>
    public void SetVibrationG1Text() {
        Text component = controlSetupContent.transform.Find("VibrationG1Button").transform.Find("Text2").GetComponent<Text>();
        if (gc.sessionDataBig.vibrationG1 == 100)
            component.text = gc.nameDB.GetName("High", "Interface");
        else if (gc.sessionDataBig.vibrationG1 == 50)
            component.text = gc.nameDB.GetName("Low", "Interface");
        else if (gc.sessionDataBig.vibrationG1 == 0)
            component.text = gc.nameDB.GetName("Off", "Interface");
    }

    public void PressedIncreaseVibrationG1() {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
        // Adds 50 below 100 and wraps 100 to 0, so the cycle is 0, 50, 100, then 0. A starting
        // value of 30 would become 80, which has no label.
        if (gc.sessionDataBig.vibrationG1 < 100)
            gc.sessionDataBig.vibrationG1 += 50;
        else
            gc.sessionDataBig.vibrationG1 = 0;
        SetVibrationG1Text();
    }

    public void PressedDecreaseVibrationG1() {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
        // Subtracts 50 above 0 and wraps 0 to 100, so the cycle is 100, 50, 0, then 100.
        if (gc.sessionDataBig.vibrationG1 > 0)
            gc.sessionDataBig.vibrationG1 -= 50;
        else
            gc.sessionDataBig.vibrationG1 = 100;
        SetVibrationG1Text();
    }

    /// <summary>
    /// Label for vibrationG2, with the same 100, 50 and 0 mapping.
    /// </summary>
    public void SetVibrationG2Text() {
        Text component = controlSetupContent.transform.Find("VibrationG2Button").transform.Find("Text2").GetComponent<Text>();
        if (gc.sessionDataBig.vibrationG2 == 100)
            component.text = gc.nameDB.GetName("High", "Interface");
        else if (gc.sessionDataBig.vibrationG2 == 50)
            component.text = gc.nameDB.GetName("Low", "Interface");
        else if (gc.sessionDataBig.vibrationG2 == 0)
            component.text = gc.nameDB.GetName("Off", "Interface");
    }

    /// <summary>
    /// Raises vibrationG2 by 50 and wraps 100 to 0. For example, 50 becomes 100.
    /// </summary>
    public void PressedIncreaseVibrationG2() {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
        if (gc.sessionDataBig.vibrationG2 < 100)
            gc.sessionDataBig.vibrationG2 += 50;
        else
            gc.sessionDataBig.vibrationG2 = 0;
        SetVibrationG2Text();
    }

    /// <summary>
    /// Lowers vibrationG2 by 50 and wraps 0 to 100. For example, 100 becomes 50.
    /// </summary>
    public void PressedDecreaseVibrationG2() {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
        if (gc.sessionDataBig.vibrationG2 > 0)
            gc.sessionDataBig.vibrationG2 -= 50;
        else
            gc.sessionDataBig.vibrationG2 = 100;
        SetVibrationG2Text();
    }

    /// <summary>
    /// Label for vibrationG3 on the "VibrationG3Button" row.
    /// </summary>
    public void SetVibrationG3Text() {
        Text component = controlSetupContent.transform.Find("VibrationG3Button").transform.Find("Text2").GetComponent<Text>();
        if (gc.sessionDataBig.vibrationG3 == 100)
            component.text = gc.nameDB.GetName("High", "Interface");
        else if (gc.sessionDataBig.vibrationG3 == 50)
            component.text = gc.nameDB.GetName("Low", "Interface");
        else if (gc.sessionDataBig.vibrationG3 == 0)
            component.text = gc.nameDB.GetName("Off", "Interface");
    }

    /// <summary>
    /// Raises vibrationG3 by 50, wrapping from 100 to 0.
    /// </summary>
    public void PressedIncreaseVibrationG3() {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
        if (gc.sessionDataBig.vibrationG3 < 100)
            gc.sessionDataBig.vibrationG3 += 50;
        else
            gc.sessionDataBig.vibrationG3 = 0;
        SetVibrationG3Text();
    }

    /// <summary>
    /// Lowers vibrationG3 by 50, wrapping from 0 to 100.
    /// </summary>
    public void PressedDecreaseVibrationG3() {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
        if (gc.sessionDataBig.vibrationG3 > 0)
            gc.sessionDataBig.vibrationG3 -= 50;
        else
            gc.sessionDataBig.vibrationG3 = 100;
        SetVibrationG3Text();
    }

    /// <summary>
    /// Label for vibrationG4 on the "VibrationG4Button" row.
    /// </summary>
    public void SetVibrationG4Text() {
        Text component = controlSetupContent.transform.Find("VibrationG4Button").transform.Find("Text2").GetComponent<Text>();
        if (gc.sessionDataBig.vibrationG4 == 100)
            component.text = gc.nameDB.GetName("High", "Interface");
        else if (gc.sessionDataBig.vibrationG4 == 50)
            component.text = gc.nameDB.GetName("Low", "Interface");
        else if (gc.sessionDataBig.vibrationG4 == 0)
            component.text = gc.nameDB.GetName("Off", "Interface");
    }

    /// <summary>
    /// Raises vibrationG4 by 50, wrapping from 100 to 0.
    /// </summary>
    public void PressedIncreaseVibrationG4() {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
        if (gc.sessionDataBig.vibrationG4 < 100)
            gc.sessionDataBig.vibrationG4 += 50;
        else
            gc.sessionDataBig.vibrationG4 = 0;
        SetVibrationG4Text();
    }

    /// <summary>
    /// Lowers vibrationG4 by 50, wrapping from 0 to 100.
    /// </summary>
    public void PressedDecreaseVibrationG4() {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
        if (gc.sessionDataBig.vibrationG4 > 0)
            gc.sessionDataBig.vibrationG4 -= 50;
        else
            gc.sessionDataBig.vibrationG4 = 100;
        SetVibrationG4Text();
    }

    /// <summary>
    /// Shows the localized name of the button image set stored in buttonImagesG1, then copies that
    /// stored string into buttonImagesG1Setting.
    /// </summary>
    public void SetButtonImagesG1Text() {
        Text component = controlSetupContent.transform.Find("ButtonImagesG1Button").transform.Find("Text2").GetComponent<Text>();
        // A switch on a string that is null or unlisted matches no case and has no default, so the
        // label keeps its old text. The copy below still runs.
        switch (gc.sessionDataBig.buttonImagesG1) {
            case "Recommended":
                component.text = gc.nameDB.GetName("Recommended", "Interface");
                break;
            // "Xbox" gets a label here but is not one of the steps in the cycle that the press
            // handlers walk.
            case "Xbox":
                component.text = gc.nameDB.GetName("Xbox", "Interface");
                break;
            case "Xbox360":
                component.text = gc.nameDB.GetName("Xbox360", "Interface");
                break;
            case "XboxOne":
                component.text = gc.nameDB.GetName("XboxOne", "Interface");
                break;
            case "PlayStation":
                component.text = gc.nameDB.GetName("PlayStation", "Interface");
                break;
            case "NintendoSwitch":
                component.text = gc.nameDB.GetName("NintendoSwitch", "Interface");
                break;
        }
        // Runs after the switch whatever the value, so buttonImagesG1Setting always matches
        // gc.sessionDataBig.buttonImagesG1 after a label refresh.
        buttonImagesG1Setting = gc.sessionDataBig.buttonImagesG1;
    }

    /// <summary>
    /// Steps through Recommended, Xbox360, XboxOne, PlayStation and NintendoSwitch, then wraps back
    /// to Recommended.
    /// </summary>
    public void PressedIncreaseButtonImagesG1() {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
        // The string comparisons are by value. Anything not in the cycle, including "Xbox" or
        // null, falls to the last else and becomes "Recommended".
        if (gc.sessionDataBig.buttonImagesG1 == "Recommended")
            gc.sessionDataBig.buttonImagesG1 = "Xbox360";
        else if (gc.sessionDataBig.buttonImagesG1 == "Xbox360")
            gc.sessionDataBig.buttonImagesG1 = "XboxOne";
        else if (gc.sessionDataBig.buttonImagesG1 == "XboxOne")
            gc.sessionDataBig.buttonImagesG1 = "PlayStation";
        else if (gc.sessionDataBig.buttonImagesG1 == "PlayStation")
            gc.sessionDataBig.buttonImagesG1 = "NintendoSwitch";
        else if (gc.sessionDataBig.buttonImagesG1 == "NintendoSwitch")
            gc.sessionDataBig.buttonImagesG1 = "Recommended";
        else
            gc.sessionDataBig.buttonImagesG1 = "Recommended";
        SetButtonImagesG1Text();
    }

    /// <summary>
    /// Walks the same five values in reverse. Recommended wraps to NintendoSwitch, and any unlisted
    /// value resets to "Recommended".
    /// </summary>
    public void PressedDecreaseButtonImagesG1() {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
        if (gc.sessionDataBig.buttonImagesG1 == "Recommended")
            gc.sessionDataBig.buttonImagesG1 = "NintendoSwitch";
        else if (gc.sessionDataBig.buttonImagesG1 == "NintendoSwitch")
            gc.sessionDataBig.buttonImagesG1 = "PlayStation";
        else if (gc.sessionDataBig.buttonImagesG1 == "PlayStation")
            gc.sessionDataBig.buttonImagesG1 = "XboxOne";
        else if (gc.sessionDataBig.buttonImagesG1 == "XboxOne")
            gc.sessionDataBig.buttonImagesG1 = "Xbox360";
        else if (gc.sessionDataBig.buttonImagesG1 == "Xbox360")
            gc.sessionDataBig.buttonImagesG1 = "Recommended";
        else
            gc.sessionDataBig.buttonImagesG1 = "Recommended";
        SetButtonImagesG1Text();
    }

    /// <summary>
    /// Same label mapping as the first set, read from buttonImagesG2 on the "ButtonImagesG2Button"
    /// row.
    /// </summary>
    public void SetButtonImagesG2Text() {
        Text component = controlSetupContent.transform.Find("ButtonImagesG2Button").transform.Find("Text2").GetComponent<Text>();
        switch (gc.sessionDataBig.buttonImagesG2) {
            case "Recommended":
                component.text = gc.nameDB.GetName("Recommended", "Interface");
                break;
            case "Xbox":
                component.text = gc.nameDB.GetName("Xbox", "Interface");
                break;
            case "Xbox360":
                component.text = gc.nameDB.GetName("Xbox360", "Interface");
                break;
            case "XboxOne":
                component.text = gc.nameDB.GetName("XboxOne", "Interface");
                break;
            case "PlayStation":
                component.text = gc.nameDB.GetName("PlayStation", "Interface");
                break;
            case "NintendoSwitch":
                component.text = gc.nameDB.GetName("NintendoSwitch", "Interface");
                break;
        }
        // Mirrors the stored buttonImagesG2 value into buttonImagesG2Setting after each refresh.
        buttonImagesG2Setting = gc.sessionDataBig.buttonImagesG2;
    }

    /// <summary>
    /// Forward cycle for buttonImagesG2. For example, XboxOne becomes PlayStation, and an unlisted
    /// value becomes Recommended.
    /// </summary>
    public void PressedIncreaseButtonImagesG2() {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
        if (gc.sessionDataBig.buttonImagesG2 == "Recommended")
            gc.sessionDataBig.buttonImagesG2 = "Xbox360";
        else if (gc.sessionDataBig.buttonImagesG2 == "Xbox360")
            gc.sessionDataBig.buttonImagesG2 = "XboxOne";
        else if (gc.sessionDataBig.buttonImagesG2 == "XboxOne")
            gc.sessionDataBig.buttonImagesG2 = "PlayStation";
        else if (gc.sessionDataBig.buttonImagesG2 == "PlayStation")
            gc.sessionDataBig.buttonImagesG2 = "NintendoSwitch";
        else if (gc.sessionDataBig.buttonImagesG2 == "NintendoSwitch")
            gc.sessionDataBig.buttonImagesG2 = "Recommended";
        else
            gc.sessionDataBig.buttonImagesG2 = "Recommended";
        SetButtonImagesG2Text();
    }

    /// <summary>
    /// Reverse cycle for buttonImagesG2. For example, Xbox360 becomes Recommended, and Recommended
    /// wraps to NintendoSwitch.
    /// </summary>
    public void PressedDecreaseButtonImagesG2() {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
        if (gc.sessionDataBig.buttonImagesG2 == "Recommended")
            gc.sessionDataBig.buttonImagesG2 = "NintendoSwitch";
        else if (gc.sessionDataBig.buttonImagesG2 == "NintendoSwitch")
            gc.sessionDataBig.buttonImagesG2 = "PlayStation";
        else if (gc.sessionDataBig.buttonImagesG2 == "PlayStation")
            gc.sessionDataBig.buttonImagesG2 = "XboxOne";
        else if (gc.sessionDataBig.buttonImagesG2 == "XboxOne")
            gc.sessionDataBig.buttonImagesG2 = "Xbox360";
        else if (gc.sessionDataBig.buttonImagesG2 == "Xbox360")
            gc.sessionDataBig.buttonImagesG2 = "Recommended";
        else
            gc.sessionDataBig.buttonImagesG2 = "Recommended";
        SetButtonImagesG2Text();
    }

    /// <summary>
    /// Label mapping for buttonImagesG3, with the same cases, including the extra "Xbox" case.
    /// </summary>
    public void SetButtonImagesG3Text() {
        Text component = controlSetupContent.transform.Find("ButtonImagesG3Button").transform.Find("Text2").GetComponent<Text>();
        switch (gc.sessionDataBig.buttonImagesG3) {
            case "Recommended":
                component.text = gc.nameDB.GetName("Recommended", "Interface");
                break;
            case "Xbox":
                component.text = gc.nameDB.GetName("Xbox", "Interface");
                break;
            case "Xbox360":
                component.text = gc.nameDB.GetName("Xbox360", "Interface");
                break;
            case "XboxOne":
                component.text = gc.nameDB.GetName("XboxOne", "Interface");
                break;
            case "PlayStation":
                component.text = gc.nameDB.GetName("PlayStation", "Interface");
                break;
            case "NintendoSwitch":
                component.text = gc.nameDB.GetName("NintendoSwitch", "Interface");
                break;
        }
        // Mirrors the stored buttonImagesG3 value into buttonImagesG3Setting after each refresh.
        buttonImagesG3Setting = gc.sessionDataBig.buttonImagesG3;
    }

    /// <summary>
    /// Forward cycle for buttonImagesG3. For example, NintendoSwitch wraps to Recommended, and an
    /// unlisted value such as "Xbox" becomes Recommended.
    /// </summary>
    public void PressedIncreaseButtonImagesG3() {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
        if (gc.sessionDataBig.buttonImagesG3 == "Recommended")
            gc.sessionDataBig.buttonImagesG3 = "Xbox360";
        else if (gc.sessionDataBig.buttonImagesG3 == "Xbox360")
            gc.sessionDataBig.buttonImagesG3 = "XboxOne";
        else if (gc.sessionDataBig.buttonImagesG3 == "XboxOne")
            gc.sessionDataBig.buttonImagesG3 = "PlayStation";
        else if (gc.sessionDataBig.buttonImagesG3 == "PlayStation")
            gc.sessionDataBig.buttonImagesG3 = "NintendoSwitch";
        else if (gc.sessionDataBig.buttonImagesG3 == "NintendoSwitch")
            gc.sessionDataBig.buttonImagesG3 = "Recommended";
        else
            gc.sessionDataBig.buttonImagesG3 = "Recommended";
        SetButtonImagesG3Text();
    }
}
