/*
 * Backs the gameplay and graphics rows of the settings menu, each row pairing a Set…Text method
 * with one or two Pressed… handlers. A handler plays the menu sound, flips or cycles a value, and
 * then calls its Set…Text method, which writes the localized label into the row's "Text2" child.
 * Some Set…Text methods also apply the value to the running game. Most values live on
 * gc.sessionDataBig; freeze frames, damage numbers, object glow and auto-sort are changed on live
 * gc fields first and then copied into sessionDataBig. Font, auto-sort and save-slot changes can
 * be refused, which sets notificationType before calling OpenNotification so the notification
 * knows which message to show.
 */
using pumpkin.input;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

public partial class MenuGUI : MonoBehaviour
{
	/// <summary>
	/// Flips between NormalFont and AlternateFont, and any other stored value becomes NormalFont.
	/// The change is refused once a game has started or while the level editor is on, and the menu
	/// sound plays before that check either way.
	/// </summary>
	public void PressedDecreaseFontSelection()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (gc.sessionDataBig.startedGame || gc.levelEditing)
		{
			notificationType = "CantChangeFontSelection";
			OpenNotification();
		}
		else
		{
			if (gc.sessionDataBig.fontSelection == "NormalFont")
			{
				gc.sessionDataBig.fontSelection = "AlternateFont";
			}
			else
			{
				gc.sessionDataBig.fontSelection = "NormalFont";
			}
			// Keeps the menu's own fontSelection field equal to the session value before the label
			// is refreshed.
			fontSelection = gc.sessionDataBig.fontSelection;
			SetFontSelectionText();
		}
	}

	public void SetEndLevelTimerText()
	{
		// Each Set…Text method looks up its row by child name on every call, so renaming a button
		// or its Text2 child makes Find return null and the chained access throw.
		UnityEngine.UI.Text component = settingsGameplayContent.transform.Find("EndLevelTimerButton").transform.Find("Text2").GetComponent<UnityEngine.UI.Text>();
		if (gc.sessionDataBig.endLevelTimer)
		{
			component.text = gc.nameDB.GetName("On", "Interface");
		}
		else
		{
			component.text = gc.nameDB.GetName("Off", "Interface");
		}
	}

	/// <summary>
	/// A two-state setting has nothing to step through, so Increase simply inverts it.
	/// </summary>
	public void PressedIncreaseEndLevelTimer()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (gc.sessionDataBig.endLevelTimer)
		{
			gc.sessionDataBig.endLevelTimer = false;
		}
		else
		{
			gc.sessionDataBig.endLevelTimer = true;
		}
		SetEndLevelTimerText();
	}

	/// <summary>
	/// The label stays unchanged if splitScreenMode holds none of the three known strings. Choosing
	/// Split during co-op also snaps both camera containers onto their players' x and y at z -10.
	/// </summary>
	public void Set2PlayerCameraText()
	{
		UnityEngine.UI.Text component = settingsGameplayContent.transform.Find("CoopCameraButton").transform.Find("Text2").GetComponent<UnityEngine.UI.Text>();
		switch (gc.sessionDataBig.splitScreenMode)
		{
		case "FullAndSplit":
			component.text = gc.nameDB.GetName("FullAndSplit", "Interface");
			break;
		case "Full":
			component.text = gc.nameDB.GetName("Full", "Interface");
			break;
		case "Split":
			component.text = gc.nameDB.GetName("Split", "Interface");
			if (gc.coopMode)
			{
				gc.cameraContainerS1.transform.position = new Vector3(gc.playerAgent.tr.position.x, gc.playerAgent.tr.position.y, -10f);
				gc.cameraContainerS2.transform.position = new Vector3(gc.playerAgent2.tr.position.x, gc.playerAgent2.tr.position.y, -10f);
			}
			break;
		}
	}

	/// <summary>
	/// Cycles FullAndSplit to Full, Full to Split, and Split back to FullAndSplit. An unknown value
	/// is left as it is, but the flag reset and label refresh still happen.
	/// </summary>
	public void PressedIncrease2PlayerCamera()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (gc.sessionDataBig.splitScreenMode == "FullAndSplit")
		{
			gc.sessionDataBig.splitScreenMode = "Full";
		}
		else if (gc.sessionDataBig.splitScreenMode == "Full")
		{
			gc.sessionDataBig.splitScreenMode = "Split";
		}
		else if (gc.sessionDataBig.splitScreenMode == "Split")
		{
			gc.sessionDataBig.splitScreenMode = "FullAndSplit";
		}
		// noCameraSwitch is cleared on every press, whichever branch ran.
		gc.noCameraSwitch = false;
		Set2PlayerCameraText();
	}

	/// <summary>
	/// Runs the same three-mode cycle as PressedIncrease2PlayerCamera in reverse: FullAndSplit to
	/// Split to Full to FullAndSplit.
	/// </summary>
	public void PressedDecrease2PlayerCamera()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (gc.sessionDataBig.splitScreenMode == "FullAndSplit")
		{
			gc.sessionDataBig.splitScreenMode = "Split";
		}
		else if (gc.sessionDataBig.splitScreenMode == "Split")
		{
			gc.sessionDataBig.splitScreenMode = "Full";
		}
		else if (gc.sessionDataBig.splitScreenMode == "Full")
		{
			gc.sessionDataBig.splitScreenMode = "FullAndSplit";
		}
		gc.noCameraSwitch = false;
		Set2PlayerCameraText();
	}

	/// <summary>
	/// In four-player mode, Split moves each player's camera container onto that player at z -10.
	/// </summary>
	public void Set4PlayerCameraText()
	{
		UnityEngine.UI.Text component = settingsGameplayContent.transform.Find("FourPlayerCameraButton").transform.Find("Text2").GetComponent<UnityEngine.UI.Text>();
		switch (gc.sessionDataBig.splitScreenModeFourPlayer)
		{
		case "Full":
			component.text = gc.nameDB.GetName("Full", "Interface");
			break;
		case "Split":
			component.text = gc.nameDB.GetName("Split", "Interface");
			if (gc.fourPlayerMode)
			{
				gc.cameraContainerS1.transform.position = new Vector3(gc.playerAgent.tr.position.x, gc.playerAgent.tr.position.y, -10f);
				gc.cameraContainerS2.transform.position = new Vector3(gc.playerAgent2.tr.position.x, gc.playerAgent2.tr.position.y, -10f);
				gc.cameraContainerS3.transform.position = new Vector3(gc.playerAgent3.tr.position.x, gc.playerAgent3.tr.position.y, -10f);
				// With threePlayer set, only three containers are moved, and the fourth container
				// and playerAgent4 are not touched.
				if (!gc.sessionDataBig.threePlayer)
				{
					gc.cameraContainerS4.transform.position = new Vector3(gc.playerAgent4.tr.position.x, gc.playerAgent4.tr.position.y, -10f);
				}
			}
			break;
		}
	}

	/// <summary>
	/// There are only two four-player modes, so Increase and Decrease both just swap Full and
	/// Split, and any other value is left unchanged.
	/// </summary>
	public void PressedIncrease4PlayerCamera()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (gc.sessionDataBig.splitScreenModeFourPlayer == "Full")
		{
			gc.sessionDataBig.splitScreenModeFourPlayer = "Split";
		}
		else if (gc.sessionDataBig.splitScreenModeFourPlayer == "Split")
		{
			gc.sessionDataBig.splitScreenModeFourPlayer = "Full";
		}
		gc.noCameraSwitch = false;
		Set4PlayerCameraText();
	}

	public void PressedDecrease4PlayerCamera()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (gc.sessionDataBig.splitScreenModeFourPlayer == "Split")
		{
			gc.sessionDataBig.splitScreenModeFourPlayer = "Full";
		}
		else if (gc.sessionDataBig.splitScreenModeFourPlayer == "Full")
		{
			gc.sessionDataBig.splitScreenModeFourPlayer = "Split";
		}
		gc.noCameraSwitch = false;
		Set4PlayerCameraText();
	}

	/// <summary>
	/// The flag is stored negated, so true shows Off and false shows On.
	/// </summary>
	public void SetFreezeFrameText()
	{
		UnityEngine.UI.Text component = settingsGameplayContent.transform.Find("FreezeFrameButton").transform.Find("Text2").GetComponent<UnityEngine.UI.Text>();
		if (gc.freezeFramesDisabled)
		{
			component.text = gc.nameDB.GetName("Off", "Interface");
		}
		else
		{
			component.text = gc.nameDB.GetName("On", "Interface");
		}
	}

	/// <summary>
	/// The live gc flag is flipped first and then copied into sessionDataBig, so the two stay equal
	/// after each press.
	/// </summary>
	public void PressedIncreaseFreezeFrame()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (gc.freezeFramesDisabled)
		{
			gc.freezeFramesDisabled = false;
		}
		else
		{
			gc.freezeFramesDisabled = true;
		}
		gc.sessionDataBig.freezeFramesDisabled = gc.freezeFramesDisabled;
		SetFreezeFrameText();
	}

	/// <summary>
	/// Does exactly what PressedIncreaseFreezeFrame does, because a two-state toggle has no
	/// direction.
	/// </summary>
	public void PressedDecreaseFreezeFrames()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (gc.freezeFramesDisabled)
		{
			gc.freezeFramesDisabled = false;
		}
		else
		{
			gc.freezeFramesDisabled = true;
		}
		gc.sessionDataBig.freezeFramesDisabled = gc.freezeFramesDisabled;
		SetFreezeFrameText();
	}

	/// <summary>
	/// As with freeze frames, the stored flag means disabled, so the label shows Off when it is
	/// true.
	/// </summary>
	public void SetDamageNumbersText()
	{
		UnityEngine.UI.Text component = settingsGameplayContent.transform.Find("DamageNumbersButton").transform.Find("Text2").GetComponent<UnityEngine.UI.Text>();
		if (gc.damageNumbersDisabled)
		{
			component.text = gc.nameDB.GetName("Off", "Interface");
		}
		else
		{
			component.text = gc.nameDB.GetName("On", "Interface");
		}
	}

	/// <summary>
	/// Flips the live gc flag and then copies it into sessionDataBig, so the two cannot drift apart
	/// through this menu.
	/// </summary>
	public void PressedIncreaseDamageNumbers()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (gc.damageNumbersDisabled)
		{
			gc.damageNumbersDisabled = false;
		}
		else
		{
			gc.damageNumbersDisabled = true;
		}
		gc.sessionDataBig.damageNumbersDisabled = gc.damageNumbersDisabled;
		SetDamageNumbersText();
	}

	public void PressedDecreaseDamageNumbers()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (gc.damageNumbersDisabled)
		{
			gc.damageNumbersDisabled = false;
		}
		else
		{
			gc.damageNumbersDisabled = true;
		}
		gc.sessionDataBig.damageNumbersDisabled = gc.damageNumbersDisabled;
		SetDamageNumbersText();
	}

	/// <summary>
	/// Besides the label, this applies the glow setting to the world. Disabling it clears the
	/// highlight flags on objects and items and turns off their highlight shaders. Enabling it only
	/// sets useWithItemB on items that can be picked up and refreshes no renderer.
	/// </summary>
	public void SetObjectGlowText()
	{
		UnityEngine.UI.Text component = settingsGameplayContent.transform.Find("ObjectGlowButton").transform.Find("Text2").GetComponent<UnityEngine.UI.Text>();
		if (gc.objectGlowDisabled)
		{
			component.text = gc.nameDB.GetName("Off", "Interface");
			// Sets the player's checkUseWithItemsAgain flag before any highlight is cleared.
			gc.playerAgent.checkUseWithItemsAgain = true;
			// The world objects are swept only after gc.loadComplete, and items are swept
			// regardless.
			if (gc.loadComplete)
			{
				for (int i = 0; i < gc.objectRealList.Count; i++)
				{
					// Skips objects that have no sprite or are marked destroyed.
					if (!(gc.objectRealList[i].objectSprite != null) || gc.objectRealList[i].destroyed)
					{
						continue;
					}
					gc.objectRealList[i].objectSprite.useWithItem[0] = false;
					gc.objectRealList[i].objectSprite.useWithItemB[0] = false;
					gc.objectRealList[i].objectSprite.useWithItem[1] = false;
					gc.objectRealList[i].objectSprite.useWithItemB[1] = false;
					gc.objectRealList[i].objectSprite.useWithItem[2] = false;
					gc.objectRealList[i].objectSprite.useWithItemB[2] = false;
					gc.objectRealList[i].objectSprite.useWithItem[3] = false;
					gc.objectRealList[i].objectSprite.useWithItemB[3] = false;
					// Only slots currently showing UseWithItem or UseWithItemB are reset to Off,
					// and the renderer is refreshed once for each such slot. An object with all
					// four slots highlighted is therefore refreshed four times.
					if (gc.objectRealList[i].objectSprite.curShader[0] == "UseWithItem" || gc.objectRealList[i].objectSprite.curShader[0] == "UseWithItemB")
					{
						gc.objectRealList[i].objectSprite.curShader[0] = "Off";
						gc.objectRealList[i].objectSprite.RefreshRenderer();
					}
					if (gc.objectRealList[i].objectSprite.curShader[1] == "UseWithItem" || gc.objectRealList[i].objectSprite.curShader[1] == "UseWithItemB")
					{
						gc.objectRealList[i].objectSprite.curShader[1] = "Off";
						gc.objectRealList[i].objectSprite.RefreshRenderer();
					}
					if (gc.objectRealList[i].objectSprite.curShader[2] == "UseWithItem" || gc.objectRealList[i].objectSprite.curShader[2] == "UseWithItemB")
					{
						gc.objectRealList[i].objectSprite.curShader[2] = "Off";
						gc.objectRealList[i].objectSprite.RefreshRenderer();
					}
					if (gc.objectRealList[i].objectSprite.curShader[3] == "UseWithItem" || gc.objectRealList[i].objectSprite.curShader[3] == "UseWithItemB")
					{
						gc.objectRealList[i].objectSprite.curShader[3] = "Off";
						gc.objectRealList[i].objectSprite.RefreshRenderer();
					}
				}
			}
			// Unlike the object loop, this one checks for neither null nor destroyed. It always
			// forces curShader[0] to Off and refreshes, whatever shader was set.
			for (int j = 0; j < gc.itemList.Count; j++)
			{
				gc.itemList[j].objectSprite.useWithItemB[0] = false;
				gc.itemList[j].objectSprite.useWithItemB[1] = false;
				gc.itemList[j].objectSprite.useWithItemB[2] = false;
				gc.itemList[j].objectSprite.useWithItemB[3] = false;
				gc.itemList[j].objectSprite.curShader[0] = "Off";
				gc.itemList[j].objectSprite.RefreshRenderer();
			}
		}
		else
		{
			component.text = gc.nameDB.GetName("On", "Interface");
			// Items marked cantPickUp get no glow flags.
			for (int k = 0; k < gc.itemList.Count; k++)
			{
				if (!gc.itemList[k].cantPickUp)
				{
					gc.itemList[k].objectSprite.useWithItemB[0] = true;
					gc.itemList[k].objectSprite.useWithItemB[1] = true;
					gc.itemList[k].objectSprite.useWithItemB[2] = true;
					gc.itemList[k].objectSprite.useWithItemB[3] = true;
				}
			}
		}
	}

	/// <summary>
	/// Both directions flip the live flag, mirror it into sessionDataBig, and then rerun
	/// SetObjectGlowText so the world pass matches the new value.
	/// </summary>
	public void PressedIncreaseObjectGlow()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (gc.objectGlowDisabled)
		{
			gc.objectGlowDisabled = false;
		}
		else
		{
			gc.objectGlowDisabled = true;
		}
		gc.sessionDataBig.objectGlowDisabled = gc.objectGlowDisabled;
		SetObjectGlowText();
	}

	public void PressedDecreaseObjectGlow()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (gc.objectGlowDisabled)
		{
			gc.objectGlowDisabled = false;
		}
		else
		{
			gc.objectGlowDisabled = true;
		}
		gc.sessionDataBig.objectGlowDisabled = gc.objectGlowDisabled;
		SetObjectGlowText();
	}

	/// <summary>
	/// Besides the label, this shows or hides the minimap once loading is complete. The minimap is
	/// shown only in single-player, since co-op and four-player mode skip the show step, but it is
	/// hidden in every mode. The animation coroutines are started on gc.mainGUI, so they run under
	/// that component rather than this menu.
	/// </summary>
	public void SetMinimapText()
	{
		UnityEngine.UI.Text component = settingsGameplayContent.transform.Find("MinimapButton").transform.Find("Text2").GetComponent<UnityEngine.UI.Text>();
		switch (gc.sessionDataBig.minimapSetting)
		{
		case "AlwaysOn":
			component.text = gc.nameDB.GetName("On", "Interface");
			if (gc.loadComplete && !gc.coopMode && !gc.fourPlayerMode)
			{
				gc.mainGUI.openedMinimap = true;
				gc.minimap.go.SetActive(true);
				gc.mainGUI.StartCoroutine(gc.mainGUI.ShowInterfaceAnim("Minimap"));
			}
			break;
		case "Off":
			component.text = gc.nameDB.GetName("Off", "Interface");
			if (gc.loadComplete)
			{
				gc.mainGUI.openedMinimap = false;
				gc.minimap.go.SetActive(false);
				gc.mainGUI.StartCoroutine(gc.mainGUI.HideInterfaceAnim("Minimap"));
			}
			break;
		}
	}

	/// <summary>
	/// Any value other than AlwaysOn, including an unset one, becomes AlwaysOn, so Increase and
	/// Decrease behave identically.
	/// </summary>
	public void PressedIncreaseMinimap()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (gc.sessionDataBig.minimapSetting == "AlwaysOn")
		{
			gc.sessionDataBig.minimapSetting = "Off";
		}
		else
		{
			gc.sessionDataBig.minimapSetting = "AlwaysOn";
		}
		SetMinimapText();
	}

	public void PressedDecreaseMinimap()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (gc.sessionDataBig.minimapSetting == "AlwaysOn")
		{
			gc.sessionDataBig.minimapSetting = "Off";
		}
		else
		{
			gc.sessionDataBig.minimapSetting = "AlwaysOn";
		}
		SetMinimapText();
	}

	/// <summary>
	/// The static InvSlot.autoSort is set only here in this class, so this method must run for the
	/// setting to reach the inventory slots, not just the label.
	/// </summary>
	public void SetAutoSortInventoryText()
	{
		UnityEngine.UI.Text component = settingsGameplayContent.transform.Find("AutoSortInventoryButton").transform.Find("Text2").GetComponent<UnityEngine.UI.Text>();
		if (gc.autoSortInventory)
		{
			component.text = gc.nameDB.GetName("On", "Interface");
			InvSlot.autoSort = true;
		}
		else
		{
			component.text = gc.nameDB.GetName("Off", "Interface");
			InvSlot.autoSort = false;
		}
	}

	/// <summary>
	/// Mid-run changes are refused anywhere but HomeBase. The menu sound plays before the check
	/// here, whereas PressedDecreaseAutoSortInventory plays it only after the check passes.
	/// </summary>
	public void PressedIncreaseAutoSortInventory()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (gc.sessionDataBig.startedGame && gc.levelType != "HomeBase")
		{
			notificationType = "CantChangeAutoSort";
			OpenNotification();
			return;
		}
		if (gc.autoSortInventory)
		{
			gc.autoSortInventory = false;
		}
		else
		{
			gc.autoSortInventory = true;
		}
		// The live flag is flipped first and then copied to the session, the same pattern as the
		// other gc-mirrored toggles.
		gc.sessionDataBig.autoSortInventory = gc.autoSortInventory;
		SetAutoSortInventoryText();
	}

	public void PressedDecreaseAutoSortInventory()
	{
		// Does the same refusal check as PressedIncreaseAutoSortInventory, but a refusal here
		// plays no menu sound, only the notification.
		if (gc.sessionDataBig.startedGame && gc.levelType != "HomeBase")
		{
			notificationType = "CantChangeAutoSort";
			OpenNotification();
			return;
		}
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (gc.autoSortInventory)
		{
			gc.autoSortInventory = false;
		}
		else
		{
			gc.autoSortInventory = true;
		}
		gc.sessionDataBig.autoSortInventory = gc.autoSortInventory;
		SetAutoSortInventoryText();
	}

	/// <summary>
	/// Auto-aim is stored as the strings On and Off, and any other value leaves the label
	/// unchanged.
	/// </summary>
	public void SetAutoAimText()
	{
		UnityEngine.UI.Text component = settingsGameplayContent.transform.Find("AutoAimButton").transform.Find("Text2").GetComponent<UnityEngine.UI.Text>();
		switch (gc.sessionDataBig.autoAim)
		{
		case "On":
			component.text = gc.nameDB.GetName("On", "Interface");
			break;
		case "Off":
			component.text = gc.nameDB.GetName("Off", "Interface");
			break;
		}
	}

	public void PressedIncreaseAutoAim()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		// Any value other than On becomes On.
		if (gc.sessionDataBig.autoAim == "On")
		{
			gc.sessionDataBig.autoAim = "Off";
		}
		else
		{
			gc.sessionDataBig.autoAim = "On";
		}
		SetAutoAimText();
	}

	public void SetAutoEquipWeaponsText()
	{
		UnityEngine.UI.Text component = settingsGameplayContent.transform.Find("AutoEquipWeaponsButton").transform.Find("Text2").GetComponent<UnityEngine.UI.Text>();
		if (gc.sessionDataBig.autoEquipWeapons)
		{
			component.text = gc.nameDB.GetName("On", "Interface");
		}
		else
		{
			component.text = gc.nameDB.GetName("Off", "Interface");
		}
	}

	public void PressedIncreaseAutoEquipWeapons()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (gc.sessionDataBig.autoEquipWeapons)
		{
			gc.sessionDataBig.autoEquipWeapons = false;
		}
		else
		{
			gc.sessionDataBig.autoEquipWeapons = true;
		}
		SetAutoEquipWeaponsText();
	}

	public void SetPvpText()
	{
		UnityEngine.UI.Text component = settingsGameplayContent.transform.Find("PvpButton").transform.Find("Text2").GetComponent<UnityEngine.UI.Text>();
		if (gc.sessionDataBig.pvp)
		{
			component.text = gc.nameDB.GetName("On", "Interface");
		}
		else
		{
			component.text = gc.nameDB.GetName("Off", "Interface");
		}
	}

	/// <summary>
	/// SetPvpText runs before the value is applied, so the freshly localized label can be reused as
	/// the announcement text. The live gc.pvp is updated only offline or on the server player; a
	/// multiplayer client changes only its stored preference.
	/// </summary>
	public void PressedIncreasePvp()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (gc.sessionDataBig.pvp)
		{
			gc.sessionDataBig.pvp = false;
		}
		else
		{
			gc.sessionDataBig.pvp = true;
		}
		SetPvpText();
		if ((gc.multiplayerMode && gc.serverPlayer) || !gc.multiplayerMode)
		{
			gc.pvp = gc.sessionDataBig.pvp;
			if (gc.multiplayerMode && gc.serverPlayer)
			{
				// Re-reads the label that SetPvpText just wrote, so other players receive the
				// localized On or Off.
				UnityEngine.UI.Text component = settingsGameplayContent.transform.Find("PvpButton").transform.Find("Text2").GetComponent<UnityEngine.UI.Text>();
				gc.playerAgent.objectMult.SendChatAnnouncement("ChangedPVPMode", component.text, "");
			}
		}
	}

	public void SetSlowMotionMenusText()
	{
		UnityEngine.UI.Text component = settingsGameplayContent.transform.Find("SlowMotionMenus1PButton").transform.Find("Text2").GetComponent<UnityEngine.UI.Text>();
		if (gc.sessionDataBig.slowMotionMenus)
		{
			component.text = gc.nameDB.GetName("On", "Interface");
		}
		else
		{
			component.text = gc.nameDB.GetName("Off", "Interface");
		}
	}

	/// <summary>
	/// This toggle and the slow-motion cinematic toggle below only flip their session flags and
	/// refresh the label; neither touches anything else.
	/// </summary>
	public void PressedIncreaseSlowMotionMenus()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (gc.sessionDataBig.slowMotionMenus)
		{
			gc.sessionDataBig.slowMotionMenus = false;
		}
		else
		{
			gc.sessionDataBig.slowMotionMenus = true;
		}
		SetSlowMotionMenusText();
	}

	public void SetSlowMotionCinematicText()
	{
		UnityEngine.UI.Text component = settingsGameplayContent.transform.Find("SlowMotionCinematic1PButton").transform.Find("Text2").GetComponent<UnityEngine.UI.Text>();
		if (gc.sessionDataBig.slowMotionCinematic)
		{
			component.text = gc.nameDB.GetName("On", "Interface");
		}
		else
		{
			component.text = gc.nameDB.GetName("Off", "Interface");
		}
	}

	public void PressedIncreaseSlowMotionCinematic()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (gc.sessionDataBig.slowMotionCinematic)
		{
			gc.sessionDataBig.slowMotionCinematic = false;
		}
		else
		{
			gc.sessionDataBig.slowMotionCinematic = true;
		}
		SetSlowMotionCinematicText();
	}

	/// <summary>
	/// Shows the menu's saveSlotSetting field, not a session value.
	/// </summary>
	public void SetSaveSlotText()
	{
		UnityEngine.UI.Text component = settingsGameplayContent.transform.Find("ChangeSaveSlotButton").transform.Find("Text2").GetComponent<UnityEngine.UI.Text>();
		component.text = saveSlotSetting.ToString() ?? "";
	}

	/// <summary>
	/// Wraps within 1 to 5 and is allowed only on the title screen. For example, 5 steps to 1, and
	/// any value of 5 or more also becomes 1.
	/// </summary>
	public void PressedIncreaseSaveSlot()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (titleScreen)
		{
			if (saveSlotSetting < 5)
			{
				saveSlotSetting++;
			}
			else
			{
				saveSlotSetting = 1;
			}
			SetSaveSlotText();
		}
		else
		{
			notificationType = "SaveSlotCantChange";
			OpenNotification();
		}
	}

	/// <summary>
	/// Wraps the other way: 1 steps to 5. Any value of 1 or less becomes 5, while a value above 5
	/// just decreases by one.
	/// </summary>
	public void PressedDecreaseSaveSlot()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (titleScreen)
		{
			if (saveSlotSetting > 1)
			{
				saveSlotSetting--;
			}
			else
			{
				saveSlotSetting = 5;
			}
			SetSaveSlotText();
		}
		else
		{
			notificationType = "SaveSlotCantChange";
			OpenNotification();
		}
	}

	public void SetShowPlayerIdentifierText()
	{
		UnityEngine.UI.Text component = settingsGameplayContent.transform.Find("ShowPlayerIdentifierButton").transform.Find("Text2").GetComponent<UnityEngine.UI.Text>();
		if (gc.sessionDataBig.showPlayerIdentifier)
		{
			component.text = gc.nameDB.GetName("On", "Interface");
		}
		else
		{
			component.text = gc.nameDB.GetName("Off", "Interface");
		}
	}

	/// <summary>
	/// The player's marker sprite is switched at once only in local single-player outside the title
	/// screen; in other modes only the stored flag changes. Turning it on also resets the marker to
	/// the PlayerIdentifier1 sprite.
	/// </summary>
	public void PressedIncreaseShowPlayerIdentifier()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (gc.sessionDataBig.showPlayerIdentifier)
		{
			gc.sessionDataBig.showPlayerIdentifier = false;
			if (!titleScreen && !gc.coopMode && !gc.fourPlayerMode && !gc.multiplayerMode)
			{
				gc.playerAgent.playerIdentifier.GetComponent<tk2dSprite>().gameObject.SetActive(false);
			}
		}
		else
		{
			gc.sessionDataBig.showPlayerIdentifier = true;
			if (!titleScreen && !gc.coopMode && !gc.fourPlayerMode && !gc.multiplayerMode)
			{
				tk2dSprite component = gc.playerAgent.playerIdentifier.GetComponent<tk2dSprite>();
				component.gameObject.SetActive(true);
				component.SetSprite(component.GetSpriteIdByName("PlayerIdentifier1"));
			}
		}
		SetShowPlayerIdentifierText();
	}

	/// <summary>
	/// The stored flag is negated (noShowNPCIdentifier), so false shows On.
	/// </summary>
	public void SetShowNPCIdentifierText()
	{
		UnityEngine.UI.Text component = settingsGameplayContent.transform.Find("ShowNPCIdentifierButton").transform.Find("Text2").GetComponent<UnityEngine.UI.Text>();
		if (!gc.sessionDataBig.noShowNPCIdentifier)
		{
			component.text = gc.nameDB.GetName("On", "Interface");
		}
		else
		{
			component.text = gc.nameDB.GetName("Off", "Interface");
		}
	}

	/// <summary>
	/// Turning NPC markers off hides them right away. It does this on every agent that is not a
	/// player (isPlayer 0) and not an object agent, and whose marker is currently active, also
	/// resetting that agent's identifierRel to Neutral. Turning them on only clears the flag.
	/// </summary>
	public void PressedIncreaseShowNPCIdentifier()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (!gc.sessionDataBig.noShowNPCIdentifier)
		{
			gc.sessionDataBig.noShowNPCIdentifier = true;
			for (int i = 0; i < gc.agentList.Count; i++)
			{
				Agent agent = gc.agentList[i];
				if (agent.isPlayer == 0 && !agent.objectAgent)
				{
					// Any exception from one agent is swallowed, so the loop goes on to the rest.
					try
					{
						if (agent.playerIdentifier.activeSelf)
						{
							agent.identifierRel = relStatus.Neutral;
							agent.playerIdentifier.SetActive(false);
						}
					}
					catch
					{
					}
				}
			}
		}
		else
		{
			gc.sessionDataBig.noShowNPCIdentifier = false;
		}
		SetShowNPCIdentifierText();
	}

	public void SetTimerOnText()
	{
		UnityEngine.UI.Text component = settingsGameplayContent.transform.Find("TimerOnButton").transform.Find("Text2").GetComponent<UnityEngine.UI.Text>();
		if (gc.sessionDataBig.timerOn)
		{
			component.text = gc.nameDB.GetName("On", "Interface");
		}
		else
		{
			component.text = gc.nameDB.GetName("Off", "Interface");
		}
	}

	/// <summary>
	/// Turning the timer off blanks the on-screen timer text immediately, but only in a Normal
	/// level outside the title screen. Turning it on only sets the flag.
	/// </summary>
	public void PressedIncreaseTimerOn()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (gc.sessionDataBig.timerOn)
		{
			gc.sessionDataBig.timerOn = false;
			if (gc.levelType == "Normal" && !titleScreen)
			{
				gc.timer.myText.text = "";
			}
		}
		else
		{
			gc.sessionDataBig.timerOn = true;
		}
		SetTimerOnText();
	}

	public void SetProfanityFilterText()
	{
		UnityEngine.UI.Text component = settingsGameplayContent.transform.Find("ProfanityFilterButton").transform.Find("Text2").GetComponent<UnityEngine.UI.Text>();
		if (gc.sessionDataBig.profanityFilter)
		{
			component.text = gc.nameDB.GetName("On", "Interface");
		}
		else
		{
			component.text = gc.nameDB.GetName("Off", "Interface");
		}
	}

	/// <summary>
	/// A plain toggle of the session flag; the filtering itself happens elsewhere.
	/// </summary>
	public void PressedIncreaseProfanityFilter()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (gc.sessionDataBig.profanityFilter)
		{
			gc.sessionDataBig.profanityFilter = false;
		}
		else
		{
			gc.sessionDataBig.profanityFilter = true;
		}
		SetProfanityFilterText();
	}

	/// <summary>
	/// Reads the menu's lightingType field, not the session value. Med is shown through the Medium
	/// name key, and an unknown value leaves the label unchanged but is still copied below.
	/// </summary>
	public void SetLightingTypeText()
	{
		UnityEngine.UI.Text component = settingsGraphicsContent.transform.Find("LightingButton").transform.Find("Text2").GetComponent<UnityEngine.UI.Text>();
		switch (lightingType)
		{
		case "Full":
			component.text = gc.nameDB.GetName("Full", "Interface");
			break;
		case "Med":
			component.text = gc.nameDB.GetName("Medium", "Interface");
			break;
		case "None":
			component.text = gc.nameDB.GetName("None", "Interface");
			break;
		}
		// The stored copy and the game's are set only here, so every lighting change must go through this method.
		gc.sessionDataBig.lightingType = lightingType;
		gc.lightingType = lightingType;
	}

	/// <summary>
	/// Cycles Full to Med to None and back to Full. An unknown value stays as it is.
	/// </summary>
	public void PressedIncreaseLightingType()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (lightingType == "Full")
		{
			lightingType = "Med";
		}
		else if (lightingType == "Med")
		{
			lightingType = "None";
		}
		else if (lightingType == "None")
		{
			lightingType = "Full";
		}
		SetLightingTypeText();
	}

	/// <summary>
	/// The reverse cycle: Full to None to Med to Full.
	/// </summary>
	public void PressedDecreaseLightingType()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (lightingType == "Full")
		{
			lightingType = "None";
		}
		else if (lightingType == "Med")
		{
			lightingType = "Full";
		}
		else if (lightingType == "None")
		{
			lightingType = "Med";
		}
		SetLightingTypeText();
	}

	/// <summary>
	/// The label comes straight from QualitySettings.vSyncCount, so a count other than 0 or 1, such
	/// as 2, leaves it unchanged.
	/// </summary>
	public void SetVSyncText()
	{
		UnityEngine.UI.Text component = settingsGraphicsContent.transform.Find("VSyncButton").transform.Find("Text2").GetComponent<UnityEngine.UI.Text>();
		switch (QualitySettings.vSyncCount)
		{
		case 1:
			component.text = gc.nameDB.GetName("On", "Interface");
			break;
		case 0:
			component.text = gc.nameDB.GetName("Off", "Interface");
			break;
		}
	}

	/// <summary>
	/// Any count other than 1 becomes 1. For example, a count of 2 switches to 1, which shows On.
	/// The session flag records the outcome for later.
	/// </summary>
	public void PressedIncreaseVSync()
	{
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (QualitySettings.vSyncCount == 1)
		{
			QualitySettings.vSyncCount = 0;
			gc.sessionDataBig.vSyncEnabled = false;
		}
		else
		{
			QualitySettings.vSyncCount = 1;
			gc.sessionDataBig.vSyncEnabled = true;
		}
		SetVSyncText();
	}

	/// <summary>
	/// The label is inverted relative to the flag: a true softwareCursor shows Off and false shows
	/// On.
	/// </summary>
	public void SetSoftwareCursorText()
	{
		UnityEngine.UI.Text component = settingsGraphicsContent.transform.Find("SoftwareCursorButton").transform.Find("Text2").GetComponent<UnityEngine.UI.Text>();
		if (gc.sessionDataBig.softwareCursor)
		{
			component.text = gc.nameDB.GetName("Off", "Interface");
		}
		else
		{
			component.text = gc.nameDB.GetName("On", "Interface");
		}
	}

	/// <summary>
	/// On UWP the toggle is refused with the CantDo sound and no notification. Otherwise the flag
	/// flips and SetupCursors rebuilds the cursors from it.
	/// </summary>
	public void PressedIncreaseSoftwareCursor()
	{
		if (gc.usingUWP)
		{
			gc.audioHandler.PlayMust(gc.playerAgent, "CantDo");
			return;
		}
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		if (gc.sessionDataBig.softwareCursor)
		{
			gc.sessionDataBig.softwareCursor = false;
		}
		else
		{
			gc.sessionDataBig.softwareCursor = true;
		}
		SetSoftwareCursorText();
		gc.mouseCursorSet.SetupCursors();
	}

	/// <summary>
	/// monitorNum is zero-based and shown one-based, so 0 displays as 1. While the
	/// firstGraphicsSelect panel is active, the text goes to that panel's row instead of the
	/// settings row.
	/// </summary>
	public void SetMonitorNumText()
	{
		UnityEngine.UI.Text component = settingsGraphicsContent.transform.Find("MonitorNumButton").transform.Find("Text2").GetComponent<UnityEngine.UI.Text>();
		if (firstGraphicsSelect.activeSelf)
		{
			component = firstGraphicsSelect.transform.Find("MonitorNumButton").transform.Find("Text2").GetComponent<UnityEngine.UI.Text>();
		}
		component.text = (gc.sessionDataBig.monitorNum + 1).ToString() ?? "";
	}
}
