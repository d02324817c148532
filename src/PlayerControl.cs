using System.Collections.Generic;
using Rewired;
using UnityEngine;

/// <summary>
/// Reads the Rewired players for the four player slots: the one-step stick directions the menus
/// use, button presses for an agent's slot, blocks on gameplay buttons, and the button images.
/// </summary>
public class PlayerControl : MonoBehaviour
{
	public GameController gc;

	public Player[] rewiredPlayer = new Player[4];

	// The direction a stick was pushed into this frame, per slot 0-3 ("N", "S", "E", "W"), or ""
	// when it did not just change. GetAnalogNEWS gives the held direction instead.
	public string[] analogNEWSDir = new string[] { "", "", "", "" };

	private string[] heldNEWSDir = new string[] { "None", "None", "None", "None" };

	public float analogDeadZone = 0.5f;

	// Number of reasons each player slot cannot press gameplay buttons; PB counts the blocks set
	// for every slot at once.
	public int[] cantPressGameplayButtonsP = new int[4];

	public int[] cantPressGameplayButtonsPB = new int[4];

	public bool cantPressButtons;

	private List<string>[] cantPressTypes = new List<string>[] { new List<string>(), new List<string>(), new List<string>(), new List<string>() };

	private List<string> cantPressTypesAll = new List<string>();

	public float[] pressedSpecialAbilityTime = new float[4];

	public float[] vibrationTimeLeft = new float[4];

	public Sprite buttonA;

	public Sprite buttonB;

	public Sprite buttonX;

	public Sprite buttonY;

	public Sprite buttonLB;

	public Sprite buttonRB;

	public Sprite buttonLT;

	public Sprite buttonRT;

	public Sprite buttonBack;

	public Sprite buttonStart;

	public Sprite buttonAnalogL;

	public Sprite buttonAnalogR;

	public Sprite buttonDPad;

	public Sprite buttonClear;

	private void Awake()
	{
		gc = GameController.gameController;
		for (int i = 0; i < 4; i++)
		{
			rewiredPlayer[i] = ReInput.players.GetPlayer(i);
		}
	}

	private void Update()
	{
		for (int i = 0; i < 4; i++)
		{
			string newDir = ReadNEWS(i);
			if (newDir != heldNEWSDir[i] && newDir != "None")
			{
				analogNEWSDir[i] = newDir;
			}
			else
			{
				analogNEWSDir[i] = "";
			}
			heldNEWSDir[i] = newDir;
			if (rewiredPlayer[i] != null && (rewiredPlayer[i].GetButton("SpecialAbility") || rewiredPlayer[i].GetButton("SpecialAbilityK") || rewiredPlayer[i].GetButton("SpecialAbilityJ")))
			{
				pressedSpecialAbilityTime[i] += Time.deltaTime;
			}
			else
			{
				pressedSpecialAbilityTime[i] = 0f;
			}
			if (vibrationTimeLeft[i] > 0f)
			{
				vibrationTimeLeft[i] -= Time.unscaledDeltaTime;
				if (vibrationTimeLeft[i] <= 0f && rewiredPlayer[i] != null)
				{
					rewiredPlayer[i].StopVibration();
				}
			}
		}
	}

	// Whether the menu was open at the end of the last frame.
	private bool menuWasOpen;

	// The pause press is read after every Update, so that on the frame the menu opens the same
	// press (the gamepad's menu button also submits in the menu) does not pick its first button,
	// and a press that closed the menu this frame does not open it again.
	private void LateUpdate()
	{
		if (gc.menuGUI == null)
		{
			return;
		}
		bool justClosed = menuWasOpen;
		menuWasOpen = gc.menuGUI.onMenu;
		if (justClosed || gc.menuGUI.onMenu || gc.menuGUI.titleScreen || !gc.loadComplete || gc.levelEditing)
		{
			return;
		}
		// The menu key on the keyboard (Escape unless rebound; the level editor reads its own), the menu button on a gamepad.
		bool pressedMenu = false;
		for (int i = 0; i < 4; i++)
		{
			if (rewiredPlayer[i] != null && (rewiredPlayer[i].GetButtonDown("MenuJJ") || rewiredPlayer[i].GetButtonDown("MenuJK")))
			{
				pressedMenu = true;
			}
		}
		if (pressedMenu)
		{
			gc.mainGUI.ShowMainMenu();
			menuWasOpen = true;
		}
	}

	private string ReadNEWS(int slot)
	{
		Player player = rewiredPlayer[slot];
		if (player == null)
		{
			return "None";
		}
		// The menu axes, or the movement stick when those are not moved.
		float x = player.GetAxis("UIHorizontal");
		float y = player.GetAxis("UIVertical");
		if (Mathf.Abs(x) < analogDeadZone && Mathf.Abs(y) < analogDeadZone)
		{
			x = player.GetAxis("MoveHorizontal");
			y = player.GetAxis("MoveVertical");
		}
		if (Mathf.Abs(x) < analogDeadZone && Mathf.Abs(y) < analogDeadZone)
		{
			return "None";
		}
		if (Mathf.Abs(y) >= Mathf.Abs(x))
		{
			return y > 0f ? "N" : "S";
		}
		return x > 0f ? "E" : "W";
	}

	/// <summary>
	/// The direction the stick of player slot 1-4 is held in, or "None".
	/// </summary>
	public string GetAnalogNEWS(int playerNum)
	{
		int slot = playerNum - 1;
		if (slot < 0 || slot > 3)
		{
			return "None";
		}
		return heldNEWSDir[slot];
	}

	/// <summary>
	/// Adds (onOff 1) or removes (onOff 0) one reason why the player in slot playerIndex (0-3)
	/// cannot use gameplay buttons.
	/// </summary>
	public void SetCantPressGameplayButtons(string cantPressType, int onOff, int playerIndex)
	{
		if (playerIndex < 0 || playerIndex > 3)
		{
			return;
		}
		List<string> types = cantPressTypes[playerIndex];
		if (onOff == 1)
		{
			if (!types.Contains(cantPressType))
			{
				types.Add(cantPressType);
			}
		}
		else
		{
			types.Remove(cantPressType);
		}
		cantPressGameplayButtonsP[playerIndex] = types.Count;
	}

	/// <summary>
	/// Blocks gameplay buttons for every player until ClearCantPressGameplayButtons.
	/// </summary>
	public void SetCantPressGameplayButtons(string cantPressType)
	{
		if (!cantPressTypesAll.Contains(cantPressType))
		{
			cantPressTypesAll.Add(cantPressType);
		}
		for (int i = 0; i < 4; i++)
		{
			cantPressGameplayButtonsPB[i] = cantPressTypesAll.Count;
		}
		cantPressButtons = true;
	}

	/// <summary>
	/// Lifts every block, as a new level starts.
	/// </summary>
	public void ClearCantPressGameplayButtons()
	{
		cantPressTypesAll.Clear();
		for (int i = 0; i < 4; i++)
		{
			cantPressTypes[i].Clear();
			cantPressGameplayButtonsP[i] = 0;
			cantPressGameplayButtonsPB[i] = 0;
		}
		cantPressButtons = false;
	}

	private Player PlayerFor(Agent agent)
	{
		int slot = 0;
		if (agent != null && agent.isPlayer >= 1 && agent.isPlayer <= 4)
		{
			slot = agent.isPlayer - 1;
		}
		return rewiredPlayer[slot];
	}

	/// <summary>
	/// True on the frame the agent's player pressed the named Rewired action.
	/// </summary>
	public bool pressButtonDown(string actionName, Agent agent)
	{
		Player player = PlayerFor(agent);
		return player != null && player.GetButtonDown(actionName);
	}

	/// <summary>
	/// True on the frame the agent's player pressed the given gameplay button, read from the
	/// keyboard ("K") or gamepad ("J") action of that name.
	/// </summary>
	public bool keyCheck(buttonType myButton, Agent agent)
	{
		Player player = PlayerFor(agent);
		if (player == null)
		{
			return false;
		}
		string suffix = (agent != null && agent.controllerType == "Keyboard") ? "K" : "J";
		return player.GetButtonDown(myButton.ToString() + suffix) || player.GetButtonDown(myButton.ToString());
	}

	/// <summary>
	/// Rumbles the gamepad of player 1-4 for a time, scaled by the vibration setting.
	/// </summary>
	public void Vibrate(int playerNum, float strength, float time)
	{
		int slot = playerNum - 1;
		if (slot < 0 || slot > 3 || rewiredPlayer[slot] == null)
		{
			return;
		}
		int setting = 100;
		if (gc.sessionDataBig != null)
		{
			if (slot == 0)
			{
				setting = gc.sessionDataBig.vibrationG1;
			}
			else if (slot == 1)
			{
				setting = gc.sessionDataBig.vibrationG2;
			}
			else if (slot == 2)
			{
				setting = gc.sessionDataBig.vibrationG3;
			}
			else
			{
				setting = gc.sessionDataBig.vibrationG4;
			}
		}
		float amount = strength * setting / 100f;
		if (amount <= 0f)
		{
			return;
		}
		rewiredPlayer[slot].SetVibration(0, amount, time);
		vibrationTimeLeft[slot] = time;
	}
}
