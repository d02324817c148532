using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Small builders for the objects a Unity scene or prefab would hold: named objects under a
/// parent, components, labels and buttons, and inspector references set by field name.
/// </summary>
public static class Build
{
	/// <summary>
	/// A new object under parent (a root when null); inactive ones wake when first activated.
	/// </summary>
	public static GameObject Obj(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (!active)
		{
			go.SetActive(false);
		}
		if (parent != null)
		{
			go.transform.SetParent(parent, false);
		}
		return go;
	}

	/// <summary>
	/// A child object carrying one component of type T.
	/// </summary>
	public static T Child<T>(Transform parent, string name, bool active = true) where T : Component
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	/// <summary>
	/// A child object named after target's field with a component of the field's type (a
	/// GameObject or Transform field takes the object itself), assigned to that field.
	/// </summary>
	public static void Make(object target, string fieldName, Transform parent)
	{
		FieldInfo field = FieldOf(target, fieldName);
		GameObject go = Obj(Capitalize(fieldName), parent);
		Component component = field.FieldType == typeof(GameObject) || field.FieldType == typeof(Transform) ? go.transform : go.AddComponent(field.FieldType);
		field.SetValue(target, field.FieldType == typeof(GameObject) ? go : (object)component);
	}

	/// <summary>
	/// Sets an inspector reference by field name (for the numbered ones: mainGUI2, cameraScriptS1).
	/// </summary>
	public static void Set(object target, string fieldName, object value)
	{
		FieldOf(target, fieldName).SetValue(target, value);
	}

	private static FieldInfo FieldOf(object target, string fieldName)
	{
		FieldInfo field = target.GetType().GetField(fieldName, BindingFlags.Instance | BindingFlags.Public);
		if (field == null)
		{
			throw new MissingFieldException(target.GetType().Name, fieldName);
		}
		return field;
	}

	/// <summary>
	/// A Text child; its object name is what "screen" shows next to the text.
	/// </summary>
	public static Text Label(Transform parent, string name, string text = "")
	{
		Text label = Child<Text>(parent, name);
		label.text = text;
		return label;
	}

	/// <summary>
	/// A button with a "Text" label child (and "Text2", the value shown on settings rows).
	/// </summary>
	public static Button Button(Transform parent, string name, bool valueText = false)
	{
		Button button = Child<Button>(parent, name);
		button.gameObject.AddComponent<Image>();
		Label(button.transform, "Text");
		if (valueText)
		{
			Label(button.transform, "Text2");
		}
		return button;
	}

	/// <summary>
	/// What Unity's loading of a scene or prefab does to the game scripts below root: every
	/// serialized (public) field holding a string, a list or an array that was left null comes
	/// out empty, as the inspector stores it.
	/// </summary>
	public static void Deserialize(GameObject root)
	{
		foreach (MonoBehaviour script in root.GetComponentsInChildren<MonoBehaviour>(true))
		{
			if (script.GetType().Assembly != typeof(GameController).Assembly)
			{
				continue;
			}
			for (Type type = script.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					if (field.IsInitOnly || field.IsNotSerialized || field.GetValue(script) != null)
					{
						continue;
					}
					Type fieldType = field.FieldType;
					if (fieldType == typeof(string))
					{
						field.SetValue(script, "");
					}
					else if (fieldType.IsArray && fieldType.GetArrayRank() == 1)
					{
						field.SetValue(script, Array.CreateInstance(fieldType.GetElementType(), 0));
					}
					else if (fieldType.IsGenericType && fieldType.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>))
					{
						field.SetValue(script, Activator.CreateInstance(fieldType));
					}
				}
			}
		}
	}

	public static string Capitalize(string name)
	{
		return char.ToUpperInvariant(name[0]) + name.Substring(1);
	}
}
