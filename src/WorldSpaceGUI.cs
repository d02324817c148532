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

	// The object's action buttons: one copy of objectButtonPrefab per entry of the object's button
	// lists, then "Done", under objectButtonsNest.
	public GameObject objectButtonsNest;

	public Button objectButtonPrefab;

	public List<Button> objectButtons = new List<Button>();

	// The object whose buttons are shown, and the names and prices the buttons were made for.
	public PlayfieldObject objectButtonsObject;

	public List<string> objectButtonNames = new List<string>();

	public List<int> objectButtonPrices = new List<int>();

	// The frame the buttons opened: the press that opened them does not also pick one.
	private int objectButtonsOpenedFrame = -1;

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
		this.ObjectButtonsUpdate();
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
		this.HideObjectButtons();
		this.overInterface = false;
	}

	/// <summary>
	/// Shows myObject's buttons (its buttons, buttonsExtra and buttonPrices lists) to the player
	/// interacting with it, one under the other and "Done" last. A gamepad player's highlight
	/// starts on the first, and MainGUI.KeyboardNav moves it up and down.
	/// </summary>
	public void ShowObjectButtons(PlayfieldObject myObject)
	{
		this.HideObjectButtons();
		if (myObject == null || this.objectButtonsNest == null || this.objectButtonPrefab == null)
		{
			return;
		}
		this.objectButtonsObject = myObject;
		this.openedObjectButtons = true;
		this.objectButtonsOpenedFrame = Time.frameCount;
		for (int i = 0; i < myObject.buttons.Count; i++)
		{
			string extra = i < myObject.buttonsExtra.Count ? myObject.buttonsExtra[i] : "";
			int price = i < myObject.buttonPrices.Count ? myObject.buttonPrices[i] : 0;
			this.AddObjectButton(myObject.buttons[i], this.gc.nameDB.GetName(myObject.buttons[i], "Interface") + extra, price);
		}
		this.AddObjectButton("Done", this.gc.nameDB.GetName("Done", "Interface"), 0);
		for (int i = 0; i < this.objectButtons.Count; i++)
		{
			Navigation navigation = this.objectButtons[i].navigation;
			navigation.mode = Navigation.Mode.Explicit;
			navigation.selectOnUp = i > 0 ? this.objectButtons[i - 1] : null;
			navigation.selectOnDown = i < this.objectButtons.Count - 1 ? this.objectButtons[i + 1] : null;
			this.objectButtons[i].navigation = navigation;
		}
		this.objectButtonsNest.SetActive(true);
		Agent agent = myObject.interactingAgent;
		if (agent != null && agent.mainGUI != null)
		{
			agent.mainGUI.curSelected = this.objectButtons[0];
		}
	}

	private void AddObjectButton(string buttonName, string buttonText, int buttonPrice)
	{
		Button button = UnityEngine.Object.Instantiate<Button>(this.objectButtonPrefab, this.objectButtonsNest.transform);
		int buttonNum = this.objectButtons.Count;
		button.gameObject.name = buttonName;
		button.gameObject.SetActive(true);
		button.transform.localPosition = new Vector3(0f, -40f * (float)buttonNum, 0f);
		Text text = button.GetComponentInChildren<Text>(true);
		if (text != null)
		{
			text.text = buttonText;
		}
		button.onClick.AddListener(delegate
		{
			this.PressedObjectButton(buttonNum);
		});
		this.objectButtons.Add(button);
		this.objectButtonNames.Add(buttonName);
		this.objectButtonPrices.Add(buttonPrice);
	}

	/// <summary>
	/// A button of the open menu was clicked (or picked with the gamepad): the object carries it
	/// out with the name and price it was shown with.
	/// </summary>
	public void PressedObjectButton(int buttonNum)
	{
		PlayfieldObject myObject = this.objectButtonsObject;
		if (!this.openedObjectButtons || myObject == null || buttonNum < 0 || buttonNum >= this.objectButtonNames.Count)
		{
			return;
		}
		Agent agent = myObject.interactingAgent;
		if (agent != null)
		{
			this.gc.audioHandler.Play(agent, "ClickButton");
		}
		myObject.PressedButton(this.objectButtonNames[buttonNum], this.objectButtonPrices[buttonNum]);
	}

	public void HideObjectButtons()
	{
		for (int i = 0; i < this.objectButtons.Count; i++)
		{
			if (this.objectButtons[i] != null)
			{
				Agent agent = this.objectButtonsObject != null ? this.objectButtonsObject.interactingAgent : null;
				if (agent != null && agent.mainGUI != null && agent.mainGUI.curSelected == this.objectButtons[i])
				{
					agent.mainGUI.curSelected = null;
				}
				UnityEngine.Object.Destroy(this.objectButtons[i].gameObject);
			}
		}
		this.objectButtons.Clear();
		this.objectButtonNames.Clear();
		this.objectButtonPrices.Clear();
		this.objectButtonsObject = null;
		if (this.objectButtonsNest != null)
		{
			this.objectButtonsNest.SetActive(false);
		}
	}

	/// <summary>
	/// Each frame: the buttons go once the menu was closed (openedObjectButtons cleared by the
	/// object, an operating bar or use-on) or its object is gone; a gamepad player picks the
	/// highlighted one with UISubmit and leaves with UICancel.
	/// </summary>
	private void ObjectButtonsUpdate()
	{
		PlayfieldObject myObject = this.objectButtonsObject;
		if (myObject == null)
		{
			if (this.objectButtons.Count > 0)
			{
				this.openedObjectButtons = false;
				this.HideObjectButtons();
			}
			return;
		}
		Agent agent = myObject.interactingAgent;
		if (!this.openedObjectButtons || myObject.destroyed || agent == null)
		{
			this.openedObjectButtons = false;
			this.HideObjectButtons();
			return;
		}
		if (agent.controllerType == "Keyboard" || Time.frameCount == this.objectButtonsOpenedFrame || this.gc.playerControl == null)
		{
			return;
		}
		if (this.gc.playerControl.pressButtonDown("UISubmit", agent))
		{
			int buttonNum = agent.mainGUI != null ? this.objectButtons.IndexOf(agent.mainGUI.curSelected as Button) : -1;
			this.PressedObjectButton(buttonNum);
		}
		else if (this.gc.playerControl.pressButtonDown("UICancel", agent))
		{
			this.PressedObjectButton(this.objectButtons.Count - 1);
		}
	}
}
