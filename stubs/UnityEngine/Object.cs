// Stand-in for Unity's UnityEngine.Object: names, instance ids, "destroyed equals null" comparison, Destroy/Find/DontDestroyOnLoad.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Object
	{
		private static int nextInstanceID = 1;

		internal int instanceID;
		internal string objectName = "";

		/// <summary>Set once Destroy has taken effect; from then on the object compares equal to null.</summary>
		internal bool destroyed;

		/// <summary>Set by Destroy until the end of the frame, when the object really goes.</summary>
		internal bool destroyPending;

		public Object()
		{
			instanceID = nextInstanceID++;
		}

		/// <summary>A component shares its GameObject's name, as in Unity.</summary>
		public string name
		{
			get
			{
				if (this is Component component && component.gameObject is not null)
				{
					return component.gameObject.objectName;
				}
				return objectName;
			}
			set
			{
				if (this is Component component && component.gameObject is not null)
				{
					component.gameObject.objectName = value;
				}
				else
				{
					objectName = value;
				}
			}
		}

		public int GetInstanceID() => instanceID;

		/// <summary>A fresh identity for a copy made by Instantiate: new id, not destroyed.</summary>
		internal virtual void ResetAsNew()
		{
			instanceID = nextInstanceID++;
			destroyed = false;
			destroyPending = false;
		}

		internal Object ShallowCopy() => (Object)MemberwiseClone();

		internal static bool IsNull(Object o) => o is null || o.destroyed;

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = x is null;
			bool yNull = y is null;
			if (xNull && yNull)
			{
				return true;
			}
			if (yNull)
			{
				return x.destroyed;
			}
			if (xNull)
			{
				return y.destroyed;
			}
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) => !(x == y);

		public static implicit operator bool(Object exists) => !IsNull(exists);

		public override bool Equals(object other)
		{
			if (other is not null && other is not Object)
			{
				return false;
			}
			return this == (Object)other;
		}

		public override int GetHashCode() => instanceID;

		public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";

		/// <summary>The object goes at the end of the current frame (a GameObject with its children and components).</summary>
		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		/// <summary>The object goes at the end of the frame in which t more seconds (scaled game time) have passed.</summary>
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj))
			{
				return;
			}
			EngineHost.QueueDestroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			EngineHost.DestroyNow(obj);
		}

		/// <summary>Keeps the root object of the target through scene loads.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (IsNull(go))
			{
				return;
			}
			if (go.transform.parent is not null)
			{
				Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
				return;
			}
			go.keptOnLoad = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		/// <summary>The first live object of the type on an active GameObject, or null.</summary>
		public static Object FindObjectOfType(Type type)
		{
			foreach (Object found in EachActive(type))
			{
				return found;
			}
			return null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (Object o in EachActive(typeof(T)))
			{
				found.Add((T)o);
			}
			return found.ToArray();
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return new List<Object>(EachActive(type)).ToArray();
		}

		/// <summary>GameObjects active in the hierarchy (or their components of the type), in creation order.</summary>
		private static IEnumerable<Object> EachActive(Type type)
		{
			List<GameObject> all = EngineHost.gameObjects;
			int count = all.Count;
			for (int i = 0; i < count; i++)
			{
				GameObject go = all[i];
				if (go.destroyed || !go.activeInHierarchy)
				{
					continue;
				}
				if (type.IsInstanceOfType(go))
				{
					yield return go;
					continue;
				}
				for (int c = 0; c < go.components.Count; c++)
				{
					Component component = go.components[c];
					if (!component.destroyed && type.IsInstanceOfType(component))
					{
						yield return component;
					}
				}
			}
		}
	}
}
