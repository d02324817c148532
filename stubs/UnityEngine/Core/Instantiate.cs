// Stand-in for Unity's Object.Instantiate: copies an object tree and points references inside it at the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public partial class Object
	{
		public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);

		public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Instantiate((Object)original, parent, false);

		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Instantiate((Object)original, parent, worldPositionStays);

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Instantiate((Object)original, position, rotation);

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Instantiate((Object)original, position, rotation, parent);

		/// <summary>A top-level copy at the original's world position and rotation.</summary>
		public static Object Instantiate(Object original)
		{
			return Copy(original, copy =>
			{
				Transform source = SourceObject(original).transform;
				copy.position = source.position;
				copy.rotation = source.rotation;
			});
		}

		/// <summary>A copy under the parent; it keeps its local values, or its world values with worldPositionStays.</summary>
		public static Object Instantiate(Object original, Transform parent, bool worldPositionStays)
		{
			return Copy(original, copy =>
			{
				Transform source = SourceObject(original).transform;
				if (worldPositionStays)
				{
					Vector3 worldPosition = source.position;
					Quaternion worldRotation = source.rotation;
					copy.SetParent(parent, false);
					copy.position = worldPosition;
					copy.rotation = worldRotation;
				}
				else
				{
					copy.SetParent(parent, false);
				}
			});
		}

		public static Object Instantiate(Object original, Transform parent) => Instantiate(original, parent, false);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Instantiate(original, position, rotation, null);

		/// <summary>A copy at the world position and rotation, under the parent if one is given.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
		{
			return Copy(original, copy =>
			{
				if (parent is not null)
				{
					copy.SetParent(parent, false);
				}
				copy.position = position;
				copy.rotation = rotation;
			});
		}

		private static GameObject SourceObject(Object original) => original as GameObject ?? (original as Component)?.gameObject;

		/// <summary>
		/// Copies the original's GameObject tree (or the lone asset), lets place put the copy's root
		/// where it belongs, then wakes it: Awake and OnEnable run on the copy before this returns.
		/// </summary>
		private static Object Copy(Object original, Action<Transform> place)
		{
			if (IsNull(original))
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject source = SourceObject(original);
			if (source is null)
			{
				Object asset = original.ShallowCopy();
				asset.ResetAsNew();
				asset.objectName = original.objectName + "(Clone)";
				Cloning.FixFields(asset, map);
				return asset;
			}
			List<Component> made = new List<Component>();
			GameObject root = Cloning.CopyTree(source, map, made);
			root.objectName = source.objectName + "(Clone)";
			root.building = true;
			foreach (Component component in made)
			{
				Cloning.FixFields(component, map);
			}
			place(root.transform);
			root.building = false;
			EngineHost.RefreshSubtree(root.transform);
			return (Object)map[original];
		}
	}

	/// <summary>The copying behind Instantiate.</summary>
	internal static class Cloning
	{
		private static readonly Func<object, object> memberwiseClone = (Func<object, object>)Delegate.CreateDelegate(
			typeof(Func<object, object>), typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic));

		private static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		/// <summary>
		/// A new GameObject like the source (name, tag, layer, active flag), with copies of its
		/// components and, below it, copies of its children. Every original maps to its copy.
		/// </summary>
		internal static GameObject CopyTree(GameObject source, Dictionary<object, object> map, List<Component> made)
		{
			GameObject copy = new GameObject(source.objectName);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.isStatic = source.isStatic;
			copy.SetActiveQuietly(source.activeSelf);
			map[source] = copy;
			foreach (Component component in source.components)
			{
				if (component.destroyed)
				{
					continue;
				}
				Component part = (Component)component.ShallowCopy();
				part.ResetAsNew();
				if (part is Transform transform)
				{
					copy.SwapTransform(transform);
				}
				else
				{
					part.gameObject = copy;
					copy.components.Add(part);
					if (part is Behaviour behaviour)
					{
						EngineHost.behaviours.Add(behaviour);
					}
				}
				map[component] = part;
				made.Add(part);
			}
			foreach (Transform child in source.transform)
			{
				GameObject childCopy = CopyTree(child.gameObject, map, made);
				copy.transform.AttachCopiedChild(childCopy.transform);
			}
			return copy;
		}

		/// <summary>
		/// Points the object's reference fields into the copy: references to the original hierarchy
		/// become references to the copy's parts; arrays, lists and dictionaries are copied;
		/// [Serializable] plain objects are copied too; everything else stays shared.
		/// </summary>
		internal static void FixFields(object target, Dictionary<object, object> map)
		{
			foreach (FieldInfo field in FieldsOf(target.GetType()))
			{
				object value = field.GetValue(target);
				object copy = Remap(value, map);
				if (!ReferenceEquals(copy, value))
				{
					field.SetValue(target, copy);
				}
			}
		}

		private static object Remap(object value, Dictionary<object, object> map)
		{
			switch (value)
			{
				case null:
				case string:
				case Type:
					return value;
				case Object engineObject:
					return map.TryGetValue(engineObject, out object mapped) ? mapped : value;
				case Delegate handler:
					return RemapDelegate(handler, map);
			}
			Type type = value.GetType();
			if (type.IsValueType)
			{
				return value;
			}
			if (map.TryGetValue(value, out object done))
			{
				return done;
			}
			if (value is Array array)
			{
				Array arrayCopy = (Array)array.Clone();
				map[value] = arrayCopy;
				if (array.Rank == 1 && !type.GetElementType().IsValueType)
				{
					for (int i = 0; i < array.Length; i++)
					{
						arrayCopy.SetValue(Remap(array.GetValue(i), map), i);
					}
				}
				return arrayCopy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)value;
				IList listCopy = (IList)Activator.CreateInstance(type);
				map[value] = listCopy;
				foreach (object item in list)
				{
					listCopy.Add(Remap(item, map));
				}
				return listCopy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
			{
				IDictionary dictionary = (IDictionary)value;
				IDictionary dictionaryCopy = (IDictionary)Activator.CreateInstance(type, type.GetProperty("Comparer").GetValue(value));
				map[value] = dictionaryCopy;
				foreach (DictionaryEntry entry in dictionary)
				{
					dictionaryCopy[Remap(entry.Key, map)] = Remap(entry.Value, map);
				}
				return dictionaryCopy;
			}
			if (IsCopiedByValue(type))
			{
				object plainCopy = memberwiseClone(value);
				map[value] = plainCopy;
				FixFields(plainCopy, map);
				return plainCopy;
			}
			return value;
		}

		/// <summary>Plain [Serializable] classes of the game or the stand-ins (not the .NET library's, nor generated ones).</summary>
		private static bool IsCopiedByValue(Type type)
		{
			string space = type.Namespace ?? "";
			return (type.Attributes & TypeAttributes.Serializable) != 0
				&& !space.StartsWith("System")
				&& !space.StartsWith("Microsoft")
				&& !type.IsDefined(typeof(CompilerGeneratedAttribute), false);
		}

		/// <summary>Handlers bound to an object of the original hierarchy are bound to its copy instead.</summary>
		private static Delegate RemapDelegate(Delegate handler, Dictionary<object, object> map)
		{
			Delegate[] calls = handler.GetInvocationList();
			bool changed = false;
			for (int i = 0; i < calls.Length; i++)
			{
				if (calls[i].Target is Object target && map.TryGetValue(target, out object copy))
				{
					calls[i] = Delegate.CreateDelegate(calls[i].GetType(), copy, calls[i].Method);
					changed = true;
				}
			}
			return changed ? Delegate.Combine(calls) : handler;
		}

		/// <summary>The reference-typed instance fields, up to (not into) the engine's own base classes.</summary>
		private static FieldInfo[] FieldsOf(Type type)
		{
			if (fieldCache.TryGetValue(type, out FieldInfo[] fields))
			{
				return fields;
			}
			List<FieldInfo> found = new List<FieldInfo>();
			for (Type t = type; t != null && !IsEngineBase(t); t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!field.FieldType.IsValueType || field.FieldType.IsGenericParameter)
					{
						found.Add(field);
					}
				}
			}
			fields = found.ToArray();
			fieldCache[type] = fields;
			return fields;
		}

		private static bool IsEngineBase(Type t)
		{
			return t == typeof(object) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour)
				|| t == typeof(MonoBehaviour) || t == typeof(Transform) || t == typeof(RectTransform) || t == typeof(GameObject);
		}
	}
}
