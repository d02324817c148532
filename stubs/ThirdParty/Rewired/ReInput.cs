// Stand-in for Rewired's ReInput: the input manager's players, controllers, actions and user data store. The
// keyboard and mouse are read through Input (the first player's maps); the host drives each player's actions
// (Player.SetButton / SetAxis) and connects joysticks
// (ReInput.controllers.AddJoystick), and the frame loop ticks the button states once a frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Rewired
{
	public static partial class ReInput
	{
		public static readonly PlayerHelper players = new PlayerHelper();

		public static readonly ControllerHelper controllers = new ControllerHelper();

		public static readonly MappingHelper mapping = new MappingHelper();

		public static readonly UserDataStore userDataStore = new UserDataStore();

		public static event Action<ControllerStatusChangedEventArgs> ControllerConnectedEvent;

		public static event Action<ControllerStatusChangedEventArgs> ControllerDisconnectedEvent;


		// The stand-in input manager is ready from the start.
		public static bool isReady
		{
			get { return true; }
		}

		static ReInput()
		{
			// Once a frame the players' button states move on; a test reset starts input over.
			EngineHost.endOfFrame += EndOfFrame;
			EngineHost.resetting += Reset;
		}

		static void EndOfFrame()
		{
			foreach (Player player in players.GetPlayers())
			{
				player.EndFrame();
			}
		}

		static void Reset()
		{
			ControllerConnectedEvent = null;
			ControllerDisconnectedEvent = null;
			controllers.Reset();
			foreach (Player player in players.GetPlayers())
			{
				player.Reset();
			}
		}

		internal static void RaiseConnected(Controller controller)
		{
			if (ControllerConnectedEvent != null)
			{
				ControllerConnectedEvent(new ControllerStatusChangedEventArgs(controller));
			}
		}

		internal static void RaiseDisconnected(Controller controller)
		{
			if (ControllerDisconnectedEvent != null)
			{
				ControllerDisconnectedEvent(new ControllerStatusChangedEventArgs(controller));
			}
		}

		// The game's input manager defines four players, one per local player slot (ids 0 to 3).
		public sealed partial class PlayerHelper
		{
			readonly List<Player> list = new List<Player>();

			internal PlayerHelper()
			{
				for (int i = 0; i < 4; i++)
				{
					list.Add(new Player(i, "Player" + i));
				}
			}

			public int playerCount
			{
				get { return list.Count; }
			}

			// The player with that id, or null.
			public Player GetPlayer(int playerId)
			{
				return playerId >= 0 && playerId < list.Count ? list[playerId] : null;
			}

			// The player with that name, or null.
			public Player GetPlayer(string name)
			{
				foreach (Player player in list)
				{
					if (player.name == name)
					{
						return player;
					}
				}
				return null;
			}

			public IList<Player> GetPlayers()
			{
				return list.AsReadOnly();
			}
		}

		public sealed partial class ControllerHelper
		{
			readonly List<Joystick> joysticks = new List<Joystick>();

			public readonly Keyboard Keyboard = new Keyboard();

			public readonly Mouse Mouse = new Mouse();

			Controller lastActiveController;

			internal ControllerHelper()
			{
				lastActiveController = Keyboard;
			}

			public int joystickCount
			{
				get { return joysticks.Count; }
			}

			public IList<Joystick> Joysticks
			{
				get { return joysticks.AsReadOnly(); }
			}

			// The controller last used: the keyboard until the host reports another.
			public Controller GetLastActiveController()
			{
				return lastActiveController;
			}

			// Host: marks which controller the last input came from.
			public void SetLastActiveController(Controller controller)
			{
				lastActiveController = controller ?? Keyboard;
			}

			// Host: plugs in a joystick and gives it to a player; raises ControllerConnectedEvent.
			public Joystick AddJoystick(string name, int playerId)
			{
				Joystick joystick = new Joystick(joysticks.Count == 0 ? 0 : joysticks[joysticks.Count - 1].id + 1, name);
				joysticks.Add(joystick);
				Player player = players.GetPlayer(playerId);
				if (player != null)
				{
					player.controllers.AddJoystick(joystick);
				}
				RaiseConnected(joystick);
				return joystick;
			}

			internal void Reset()
			{
				joysticks.Clear();
				lastActiveController = Keyboard;
			}

			// Host: unplugs a joystick; raises ControllerDisconnectedEvent.
			public void RemoveJoystick(Joystick joystick)
			{
				if (!joysticks.Remove(joystick))
				{
					return;
				}
				joystick.isConnected = false;
				foreach (Player player in players.GetPlayers())
				{
					player.controllers.RemoveJoystick(joystick);
				}
				if (lastActiveController == joystick)
				{
					lastActiveController = Keyboard;
				}
				RaiseDisconnected(joystick);
			}
		}

		// The actions known to the input manager, by name and id; an action gets its id when first named.
		public sealed partial class MappingHelper
		{
			readonly List<InputAction> actions = new List<InputAction>();

			internal MappingHelper()
			{
			}

			public InputAction GetAction(int actionId)
			{
				return actionId >= 0 && actionId < actions.Count ? actions[actionId] : null;
			}

			public InputAction GetAction(string actionName)
			{
				foreach (InputAction action in actions)
				{
					if (action.name == actionName)
					{
						return action;
					}
				}
				return null;
			}

			internal InputAction GetOrAddAction(string actionName)
			{
				InputAction action = GetAction(actionName);
				if (action == null)
				{
					action = new InputAction(actions.Count, actionName);
					actions.Add(action);
				}
				return action;
			}
		}
	}

	public partial class InputAction
	{
		public int id { get; private set; }

		public string name { get; private set; }

		internal InputAction(int id, string name)
		{
			this.id = id;
			this.name = name;
		}
	}

	public partial class ControllerStatusChangedEventArgs : EventArgs
	{
		public int controllerId { get; private set; }

		public ControllerType controllerType { get; private set; }

		public string name { get; private set; }

		public ControllerStatusChangedEventArgs(Controller controller)
		{
			controllerId = controller.id;
			controllerType = controller.type;
			name = controller.name;
		}
	}
}
