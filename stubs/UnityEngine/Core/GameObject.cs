// Stand-in for Unity's GameObject: active state, components, messages and the static Find calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed partial class GameObject : Object
	{
		/// <summary>The components in the order they were added; the Transform is always first.</summary>
		internal readonly List<Component> components = new List<Component>();

		private Transform transformComponent;
		private bool activeFlag = true;

		/// <summary>A prefab made with EngineHost.CreatePrefab: never active, only copied by Instantiate.</summary>
		internal bool isPrefabAsset;

		/// <summary>Set while Instantiate is putting a copy together, so that nothing in it wakes early.</summary>
		internal bool building;

		/// <summary>Marked with DontDestroyOnLoad: kept through scene loads.</summary>
		internal bool keptOnLoad;

		public string tag { get; set; } = "Untagged";

		public int layer { get; set; }

		public bool isStatic { get; set; }

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			objectName = name;
			transformComponent = new Transform();
			transformComponent.gameObject = this;
			components.Add(transformComponent);
			EngineHost.gameObjects.Add(this);
		}

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type type in components)
			{
				AddComponent(type);
			}
		}

		public Transform transform => transformComponent;

		public GameObject gameObject => this;

		public bool activeSelf => activeFlag;

		/// <summary>Active itself and under active parents (a prefab asset or a copy being built is not).</summary>
		public bool activeInHierarchy
		{
			get
			{
				if (!activeFlag || isPrefabAsset || building || destroyed)
				{
					return false;
				}
				Transform parent = transformComponent.parent;
				return parent is null || parent.gameObject.activeInHierarchy;
			}
		}

		/// <summary>Switches the object; its behaviours (and its children's) get Awake/OnEnable or OnDisable at once.</summary>
		public void SetActive(bool value)
		{
			if (activeFlag == value)
			{
				return;
			}
			activeFlag = value;
			EngineHost.RefreshSubtree(transformComponent);
		}

		internal void SetActiveQuietly(bool value) => activeFlag = value;

		/// <summary>Another transform becomes this object's (Instantiate's copy, or a RectTransform that took the old one's place).</summary>
		internal void SwapTransform(Transform replacement)
		{
			replacement.gameObject = this;
			transformComponent.destroyed = true;
			components[0] = replacement;
			transformComponent = replacement;
		}

		public bool CompareTag(string tag) => this.tag == tag;

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		/// <summary>
		/// Adds the component (and first any it requires with RequireComponent). When the object is
		/// active in the hierarchy, Awake and OnEnable run before this returns.
		/// </summary>
		public Component AddComponent(Type componentType)
		{
			if (typeof(Transform).IsAssignableFrom(componentType))
			{
				if (componentType == typeof(RectTransform) && transformComponent is not RectTransform)
				{
					RectTransform replacement = new RectTransform();
					replacement.TakePlaceOf(transformComponent);
					SwapTransform(replacement);
				}
				return transformComponent;
			}
			if (componentType.IsAbstract || !typeof(Component).IsAssignableFrom(componentType))
			{
				Debug.LogError("AddComponent asking for invalid type " + componentType.Name + " on '" + objectName + "'");
				return null;
			}
			foreach (RequireComponent required in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (Type needed in required.Types())
				{
					if (GetComponent(needed) is null)
					{
						AddComponent(needed);
					}
				}
			}
			Component component = (Component)Activator.CreateInstance(componentType, true);
			component.gameObject = this;
			components.Add(component);
			if (component is Behaviour behaviour)
			{
				EngineHost.behaviours.Add(behaviour);
				behaviour.RefreshLive();
			}
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T found && !component.destroyed)
				{
					return found;
				}
			}
			return default;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component component in components)
			{
				if (!component.destroyed && type.IsInstanceOfType(component))
				{
					return component;
				}
			}
			return null;
		}

		/// <summary>By class name (as in a script's name), including base class names.</summary>
		public Component GetComponent(string type)
		{
			foreach (Component component in components)
			{
				for (Type t = component.GetType(); t != null && !component.destroyed; t = t.BaseType)
				{
					if (t.Name == type || t.FullName == type)
					{
						return component;
					}
				}
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component component in components)
			{
				if (component is T match && !component.destroyed)
				{
					found.Add(match);
				}
			}
			return found.ToArray();
		}

		public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);

		/// <summary>Itself first, then its children depth first; inactive objects are skipped unless asked for.</summary>
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			T[] found = CollectInChildren<T>(includeInactive, true);
			return found.Length > 0 ? found[0] : default;
		}

		public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

		public T[] GetComponentsInChildren<T>(bool includeInactive) => CollectInChildren<T>(includeInactive, false);

		private T[] CollectInChildren<T>(bool includeInactive, bool firstOnly)
		{
			List<T> found = new List<T>();
			Stack<Transform> pending = new Stack<Transform>();
			pending.Push(transformComponent);
			while (pending.Count > 0)
			{
				Transform t = pending.Pop();
				if (!includeInactive && !t.gameObject.activeInHierarchy)
				{
					continue;
				}
				found.AddRange(t.gameObject.GetComponents<T>());
				if (firstOnly && found.Count > 0)
				{
					break;
				}
				for (int i = t.childCount - 1; i >= 0; i--)
				{
					pending.Push(t.GetChild(i));
				}
			}
			return found.ToArray();
		}

		/// <summary>Itself first, then up through its parents; only objects active in the hierarchy.</summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = transformComponent; t is not null; t = t.parent)
			{
				if (!t.gameObject.activeInHierarchy)
				{
					continue;
				}
				T found = t.gameObject.GetComponent<T>();
				if (found is not null)
				{
					return found;
				}
			}
			return default;
		}

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);

		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);

		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		/// <summary>Calls the method on every MonoBehaviour of this object (enabled or not); inactive objects get nothing.</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = activeInHierarchy && Deliver(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public void BroadcastMessage(string methodName) => BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);

		public void BroadcastMessage(string methodName, object parameter) => BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver);

		public void BroadcastMessage(string methodName, SendMessageOptions options) => BroadcastMessage(methodName, null, options);

		/// <summary>As SendMessage, on this object and every active object below it.</summary>
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			bool received = false;
			foreach (Transform t in EngineHost.Subtree(transformComponent))
			{
				if (t.gameObject.activeInHierarchy)
				{
					received |= t.gameObject.Deliver(methodName, parameter);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
			}
		}

		private bool Deliver(string methodName, object value)
		{
			bool received = false;
			foreach (Component component in components.ToArray())
			{
				if (component is MonoBehaviour behaviour && !behaviour.destroyed)
				{
					received |= value == null ? Messages.Send(behaviour, methodName) : Messages.Send(behaviour, methodName, value);
				}
			}
			return received;
		}

		/// <summary>
		/// The active object with that name; a name with '/' is a path through the hierarchy
		/// ("Canvas/Menu/Button"), and a leading '/' means the first part must be a root object.
		/// </summary>
		public static GameObject Find(string name)
		{
			bool fromRoot = name.StartsWith("/");
			string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
			List<GameObject> all = EngineHost.gameObjects;
			for (int i = 0; i < all.Count; i++)
			{
				GameObject go = all[i];
				if (go.objectName != parts[0] || !go.activeInHierarchy || (fromRoot && go.transform.parent is not null))
				{
					continue;
				}
				if (parts.Length == 1)
				{
					return go;
				}
				Transform found = go.transform.Find(parts[1]);
				if (found is not null && found.gameObject.activeInHierarchy)
				{
					return found.gameObject;
				}
			}
			return null;
		}

		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			List<GameObject> all = EngineHost.gameObjects;
			for (int i = 0; i < all.Count; i++)
			{
				GameObject go = all[i];
				if (go.tag == tag && go.activeInHierarchy)
				{
					found.Add(go);
				}
			}
			return found.ToArray();
		}
	}
}
