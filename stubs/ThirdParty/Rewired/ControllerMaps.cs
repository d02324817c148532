// Stand-in for Rewired's keyboard and mouse controller maps (ActionElementMap, Player.ControllerHelper.MapHelper)
// and its UserDataStore_PlayerPrefs: which key or mouse button drives which action of a player, the defaults the
// game's input manager data gives, and the changed maps kept in PlayerPrefs.
using System.Collections.Generic;
using UnityEngine;

namespace Rewired
{
	public enum Pole
	{
		Positive = 0,
		Negative = 1
	}

	// One key (or mouse button, KeyCode.Mouse0 to Mouse6) bound to an action; on an axis it pushes toward its pole.
	public partial class ActionElementMap
	{
		internal readonly string actionName;

		public KeyCode keyCode { get; internal set; }

		public Pole axisContribution { get; private set; }

		internal ActionElementMap(string actionName, KeyCode keyCode, Pole axisContribution)
		{
			this.actionName = actionName;
			this.keyCode = keyCode;
			this.axisContribution = axisContribution;
		}

		public int actionId
		{
			get { return ReInput.mapping.GetOrAddAction(actionName).id; }
		}

		public ControllerType controllerType
		{
			get { return keyCode >= KeyCode.Mouse0 ? ControllerType.Mouse : ControllerType.Keyboard; }
		}

		// The key's name ("Space", "Mouse0").
		public string elementIdentifierName
		{
			get { return keyCode.ToString(); }
		}
	}

	public partial class Player
	{
		// A player's keyboard and mouse maps: as the user data store kept them, else the defaults.
		public sealed partial class MapHelper
		{
			readonly ControllerHelper controllers;

			// Where the user data store keeps these maps.
			internal readonly string storeKey;

			List<ActionElementMap> elementMaps;

			internal MapHelper(ControllerHelper controllers, string playerName)
			{
				this.controllers = controllers;
				storeKey = "RewiredControllerMaps_" + playerName;
			}

			// The maps the game's input manager data gives each player (only the first has the keyboard and mouse).
			static List<ActionElementMap> Defaults()
			{
				return new List<ActionElementMap>
				{
					new ActionElementMap("MoveVertical", KeyCode.W, Pole.Positive),
					new ActionElementMap("MoveVertical", KeyCode.S, Pole.Negative),
					new ActionElementMap("MoveHorizontal", KeyCode.D, Pole.Positive),
					new ActionElementMap("MoveHorizontal", KeyCode.A, Pole.Negative),
					new ActionElementMap("AttackK", KeyCode.Mouse0, Pole.Positive),
					new ActionElementMap("SpecialAbilityK", KeyCode.Mouse1, Pole.Positive),
					new ActionElementMap("CancelK", KeyCode.X, Pole.Positive),
					new ActionElementMap("InteractK", KeyCode.E, Pole.Positive),
					new ActionElementMap("UseHealthK", KeyCode.H, Pole.Positive),
					new ActionElementMap("InventoryK", KeyCode.Tab, Pole.Positive),
					new ActionElementMap("QuestsK", KeyCode.Q, Pole.Positive),
					new ActionElementMap("StatsK", KeyCode.C, Pole.Positive),
					new ActionElementMap("SelectUpK", KeyCode.Alpha1, Pole.Positive),
					new ActionElementMap("SelectDownK", KeyCode.Alpha2, Pole.Positive),
					new ActionElementMap("SelectLeftK", KeyCode.Alpha3, Pole.Positive),
					new ActionElementMap("SelectRightK", KeyCode.Alpha4, Pole.Positive),
					new ActionElementMap("SelectNextK", KeyCode.Alpha5, Pole.Positive),
					new ActionElementMap("SelectPrevK", KeyCode.Alpha6, Pole.Positive),
					new ActionElementMap("MenuJK", KeyCode.Escape, Pole.Positive)
				};
			}

			internal List<ActionElementMap> ElementMaps
			{
				get
				{
					if (elementMaps == null)
					{
						elementMaps = UserDataStore.Load(this) ?? Defaults();
					}
					return elementMaps;
				}
			}

			public ActionElementMap GetFirstElementMapWithAction(string actionName, bool skipDisabledMaps)
			{
				return ElementMaps.Find(map => map.actionName == actionName);
			}

			// The action's first map takes the key (a new map when it has none).
			public void ReplaceOrCreateElementMap(string actionName, KeyCode keyCode)
			{
				ActionElementMap map = GetFirstElementMapWithAction(actionName, true);
				if (map != null)
				{
					map.keyCode = keyCode;
				}
				else
				{
					ElementMaps.Add(new ActionElementMap(actionName, keyCode, Pole.Positive));
				}
			}

			// The controller type's maps go back to the defaults.
			public void LoadDefaultMaps(ControllerType controllerType)
			{
				ElementMaps.RemoveAll(map => map.controllerType == controllerType);
				ElementMaps.AddRange(Defaults().FindAll(map => map.controllerType == controllerType));
			}

			// What the action's keys that pass the test give: 1 or -1 per key by its pole, within -1 to 1.
			internal float Read(string actionName, System.Func<KeyCode, bool> test)
			{
				float value = 0f;
				foreach (ActionElementMap map in ElementMaps)
				{
					bool owned = map.controllerType == ControllerType.Mouse ? controllers.hasMouse : controllers.hasKeyboard;
					if (owned && map.actionName == actionName && test(map.keyCode))
					{
						value += map.axisContribution == Pole.Positive ? 1f : -1f;
					}
				}
				return Mathf.Clamp(value, -1f, 1f);
			}

			// Test reset: the maps are read from the store again.
			internal void Forget()
			{
				elementMaps = null;
			}
		}
	}

	// Stand-in for UserDataStore_PlayerPrefs: each player's maps in one PlayerPrefs string ("action,key,pole;...").
	public partial class UserDataStore
	{
		public void Save()
		{
			foreach (Player player in ReInput.players.GetPlayers())
			{
				List<string> entries = new List<string>();
				foreach (ActionElementMap map in player.controllers.maps.ElementMaps)
				{
					entries.Add(map.actionName + "," + map.keyCode + "," + map.axisContribution);
				}
				PlayerPrefs.SetString(player.controllers.maps.storeKey, string.Join(";", entries));
			}
			PlayerPrefs.Save();
		}

		// The saved maps, or null when none were saved.
		internal static List<ActionElementMap> Load(Player.MapHelper maps)
		{
			string saved = PlayerPrefs.GetString(maps.storeKey, "");
			if (saved.Length == 0)
			{
				return null;
			}
			List<ActionElementMap> loaded = new List<ActionElementMap>();
			foreach (string entry in saved.Split(';'))
			{
				string[] parts = entry.Split(',');
				loaded.Add(new ActionElementMap(parts[0], System.Enum.Parse<KeyCode>(parts[1]), System.Enum.Parse<Pole>(parts[2])));
			}
			return loaded;
		}
	}
}
