using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One player's interface drawn in the world: the nests that world texts, quest markers and state
/// icons are parented to, the object name display and the starting-info texts.
/// </summary>
public class WorldSpaceGUI : MonoBehaviour
{
	public GameController gc;

	public GameObject questMarkerTextNest;

	public GameObject statusEffectTextNest;

	public GameObject talkTextNest;

	public GameObject stateIndicatorNest;

	// The name shown over the agent or object a player is targeting, hidden after a while.
	public GameObject objectNameDisplay;

	public Text objectNameDisplayText;

	public float objectNameDisplayTime = 2f;

	private float objectNameDisplayTimer;

	// The texts shown at the start of a floor.
	public Text startingInfo;

	public Text startingInfo2;

	public bool didSetStartingInfoRevert;

	// How long the starting-info texts stay once the floor has started, in unscaled seconds.
	public float startingInfoTime = 5f;

	private float startingInfoTimer;

	// Set while an object's action buttons are open for this player.
	public bool openedObjectButtons;

	public bool overInterface;

	private void Awake()
	{
		this.gc = GameController.gameController;
	}

	/// <summary>
	/// Run by the Updater for each local player: counts down the object name display.
	/// </summary>
	public void WorldSpaceGUIUpdate()
	{
		if (this.objectNameDisplayTimer > 0f)
		{
			this.objectNameDisplayTimer -= Time.unscaledDeltaTime;
			if (this.objectNameDisplayTimer <= 0f && this.objectNameDisplay != null)
			{
				this.objectNameDisplay.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Run by the Updater after the frame: the starting-info texts go a while after the floor has
	/// really started.
	/// </summary>
	public void WorldSpaceGUILateUpdate()
	{
		if (!this.didSetStartingInfoRevert && this.gc != null && this.gc.loadCompleteReally)
		{
			this.didSetStartingInfoRevert = true;
			this.startingInfoTimer = this.startingInfoTime;
		}
		if (this.startingInfoTimer > 0f)
		{
			this.startingInfoTimer -= Time.unscaledDeltaTime;
			if (this.startingInfoTimer <= 0f)
			{
				if (this.startingInfo != null)
				{
					this.startingInfo.gameObject.SetActive(false);
				}
				if (this.startingInfo2 != null)
				{
					this.startingInfo2.gameObject.SetActive(false);
				}
			}
		}
	}

	public void ShowObjectNameDisplay()
	{
		if (this.objectNameDisplay != null)
		{
			this.objectNameDisplay.SetActive(true);
		}
		this.objectNameDisplayTimer = this.objectNameDisplayTime;
	}

	public void HideEverything()
	{
		if (this.objectNameDisplay != null)
		{
			this.objectNameDisplay.SetActive(false);
		}
		this.objectNameDisplayTimer = 0f;
		this.openedObjectButtons = false;
		this.overInterface = false;
	}
}
