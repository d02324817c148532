// Stand-in for Rewired's Player: one local player's actions by name or id. The host sets them like Input
// (SetButton / SetAxis); GetButtonDown / GetButtonUp are true for the frame after the change. An action the
// host leaves at 0 reads the keys and mouse buttons its keyboard and mouse maps bind to it (ControllerMaps.cs).
using System.Collections.Generic;
using UnityEngine;

namespace Rewired
{
	public partial class Player
	{
		// Most time between two presses for GetButtonDoublePressDown, in seconds.
		public const float doublePressSpeed = 0.3f;

		class ActionState
		{
			public float value;
			public float previousValue;
			public bool isButton;
			public float pressTime = float.NegativeInfinity;
			public float previousPressTime = float.NegativeInfinity;
		}

		readonly Dictionary<string, ActionState> states = new Dictionary<string, ActionState>();

		public int id { get; private set; }

		public string name { get; private set; }

		// Whether this player takes part in the game: the first player from the start, the others once the
		// game lets them join (NetworkManagerUWP.cs:696).
		public bool isPlaying { get; set; }

		public readonly ControllerHelper controllers;

		internal Player(int id, string name)
		{
			this.id = id;
			this.name = name;
			isPlaying = id == 0;
			controllers = new ControllerHelper(id == 0, name);
		}

		// Host: presses or releases a button action.
		public void SetButton(string actionName, bool down)
		{
			ActionState state = State(actionName);
			state.isButton = true;
			bool wasDown = state.value != 0f;
			state.value = down ? 1f : 0f;
			if (down && !wasDown)
			{
				state.previousPressTime = state.pressTime;
				state.pressTime = Time.unscaledTime;
			}
		}

		// Host: moves an axis action (-1 to 1).
		public void SetAxis(string actionName, float value)
		{
			State(actionName).value = value;
		}

		public bool GetButton(string actionName)
		{
			return GetAxis(actionName) != 0f;
		}

		public bool GetButton(int actionId)
		{
			return GetButton(ActionName(actionId));
		}

		public bool GetButtonDown(string actionName)
		{
			ActionState state = Find(actionName);
			return (state != null && state.value != 0f && state.previousValue == 0f) || controllers.maps.Read(actionName, Input.GetKeyDown) != 0f;
		}

		public bool GetButtonDown(int actionId)
		{
			return GetButtonDown(ActionName(actionId));
		}

		public bool GetButtonUp(string actionName)
		{
			ActionState state = Find(actionName);
			return (state != null && state.value == 0f && state.previousValue != 0f) || (controllers.maps.Read(actionName, Input.GetKeyUp) != 0f && !GetButton(actionName));
		}

		public bool GetButtonUp(int actionId)
		{
			return GetButtonUp(ActionName(actionId));
		}

		// True on the frame of a press that came within doublePressSpeed of the one before.
		public bool GetButtonDoublePressDown(string actionName)
		{
			ActionState state = Find(actionName);
			return state != null && GetButtonDown(actionName) && state.pressTime - state.previousPressTime <= doublePressSpeed;
		}

		public bool GetButtonDoublePressDown(int actionId)
		{
			return GetButtonDoublePressDown(ActionName(actionId));
		}

		public float GetAxis(string actionName)
		{
			ActionState state = Find(actionName);
			return state != null && state.value != 0f ? state.value : controllers.maps.Read(actionName, Input.GetKey);
		}

		public float GetAxis(int actionId)
		{
			return GetAxis(ActionName(actionId));
		}

		public float GetAxisRaw(string actionName)
		{
			return GetAxis(actionName);
		}

		public float GetAxisRaw(int actionId)
		{
			return GetAxis(ActionName(actionId));
		}

		public Vector2 GetAxis2D(string xAxisActionName, string yAxisActionName)
		{
			return new Vector2(GetAxis(xAxisActionName), GetAxis(yAxisActionName));
		}

		public Vector2 GetAxis2D(int xAxisActionId, int yAxisActionId)
		{
			return new Vector2(GetAxis(xAxisActionId), GetAxis(yAxisActionId));
		}

		// Whether any button action is held.
		public bool GetAnyButton()
		{
			foreach (ActionState state in states.Values)
			{
				if (state.isButton && state.value != 0f)
				{
					return true;
				}
			}
			return false;
		}

		// Whether any button action was pressed this frame.
		public bool GetAnyButtonDown()
		{
			foreach (ActionState state in states.Values)
			{
				if (state.isButton && state.value != 0f && state.previousValue == 0f)
				{
					return true;
				}
			}
			return false;
		}

		// Rumbles the player's joysticks; no device is attached.
		public void SetVibration(int motorIndex, float motorLevel, float duration)
		{
		}

		// Stops the player's joystick rumble; no device is attached.
		public void StopVibration()
		{
		}

		// Test reset: nothing held, joysticks gone, only the first player playing.
		internal void Reset()
		{
			states.Clear();
			isPlaying = id == 0;
			controllers.RemoveAllJoysticks();
			controllers.maps.Forget();
		}

		// Frame loop: what is held now is what the next frame compares against.
		internal void EndFrame()
		{
			foreach (ActionState state in states.Values)
			{
				state.previousValue = state.value;
			}
		}

		ActionState State(string actionName)
		{
			ReInput.mapping.GetOrAddAction(actionName);
			ActionState state;
			if (!states.TryGetValue(actionName, out state))
			{
				state = new ActionState();
				states[actionName] = state;
			}
			return state;
		}

		ActionState Find(string actionName)
		{
			ActionState state;
			if (actionName == null || !states.TryGetValue(actionName, out state))
			{
				return null;
			}
			return state;
		}

		static string ActionName(int actionId)
		{
			InputAction action = ReInput.mapping.GetAction(actionId);
			return action != null ? action.name : null;
		}

		// The controllers this player uses: the keyboard and mouse (the first player's), and any joysticks given to it.
		public sealed partial class ControllerHelper
		{
			readonly List<Joystick> joysticks = new List<Joystick>();

			public bool hasKeyboard;

			public bool hasMouse;

			public readonly MapHelper maps;

			internal ControllerHelper(bool keyboardAndMouse, string playerName)
			{
				hasKeyboard = keyboardAndMouse;
				hasMouse = keyboardAndMouse;
				maps = new MapHelper(this, playerName);
			}

			public int joystickCount
			{
				get { return joysticks.Count; }
			}

			public IList<Joystick> Joysticks
			{
				get { return joysticks.AsReadOnly(); }
			}

			internal void AddJoystick(Joystick joystick)
			{
				if (!joysticks.Contains(joystick))
				{
					joysticks.Add(joystick);
				}
			}

			internal void RemoveJoystick(Joystick joystick)
			{
				joysticks.Remove(joystick);
			}

			internal void RemoveAllJoysticks()
			{
				joysticks.Clear();
			}
		}
	}
}
