using System;
using System.Collections.Generic;
using System.Reflection;
using Light2D;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

/// <summary>
/// The prefabs SpawnerMain spawns from its prefab fields, one per field: the field's script with
/// the parts that script takes from its object and children (colliders, sprite, light, text).
/// GameObject fields get the script their name names (lightRealPrefab: LightReal), particle
/// prefabs a ParticleEffect with its ParticleSystem.
/// </summary>
public static class SpawnerPrefabs
{
	private static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

	public static void Create()
	{
		made.Clear();
		foreach (FieldInfo field in typeof(SpawnerMain).GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			// The agents, their bars and the sound helper are made with the other prefabs.
			if (!field.Name.Contains("Prefab") || field.Name.StartsWith("agent") || field.Name == "objectAgentPrefab" || field.Name == "operatingBarPrefab" || field.Name == "playerIndicatorPrefab" || field.Name == "soundHelperPrefab")
			{
				continue;
			}
			made[field.Name] = Make(field.Name, field.FieldType);
		}
	}

	/// <summary>
	/// Sets every prefab field of the spawner that is still empty.
	/// </summary>
	public static void Link(SpawnerMain spawnerMain)
	{
		foreach (KeyValuePair<string, GameObject> entry in made)
		{
			FieldInfo field = typeof(SpawnerMain).GetField(entry.Key);
			if (field.GetValue(spawnerMain) == null)
			{
				field.SetValue(spawnerMain, field.FieldType == typeof(GameObject) ? entry.Value : (object)entry.Value.GetComponent(field.FieldType));
			}
		}
	}

	public static GameObject Get(string fieldName)
	{
		return made[fieldName];
	}

	private static GameObject Make(string fieldName, Type fieldType)
	{
		string name = Build.Capitalize(fieldName).Replace("Prefab", "");
		GameObject prefab = EngineHost.CreatePrefab(name);
		Type script = fieldType;
		if (fieldType == typeof(GameObject))
		{
			script = fieldName.StartsWith("particle") ? typeof(ParticleEffect) : typeof(GameController).Assembly.GetType(name.TrimEnd('2', '_'));
		}
		if (script != null)
		{
			Parts(prefab, script);
			prefab.AddComponent(script);
			if (script == typeof(LightTemp))
			{
				// The light sprite's material and its spare copy, swapped while the light starts.
				LightTemp lightTemp = prefab.GetComponent<LightTemp>();
				lightTemp.light60Points = new Material(Shader.Find("Light2D/Light60Points"));
				lightTemp.light60PointsDupe = new Material(lightTemp.light60Points);
			}
		}
		else if (fieldName == "ownerPropertyColliderPrefab")
		{
			// The area a floor's owner claims, sized by the floor marker.
			prefab.AddComponent<BoxCollider2D>().isTrigger = true;
		}
		else if (fieldName.StartsWith("dizzy"))
		{
			// The stars circle the head in two halves, moved apart by the state indicator, which
			// also starts their spin.
			prefab.AddComponent<Animator>();
			Build.Obj("Stars1", prefab.transform);
			Build.Obj("Stars2", prefab.transform);
		}
		Build.Deserialize(prefab);
		return prefab;
	}

	/// <summary>
	/// What each script takes from its own object and children when it wakes.
	/// </summary>
	private static void Parts(GameObject prefab, Type script)
	{
		Transform tr = prefab.transform;
		if (script == typeof(ParticleEffect))
		{
			prefab.AddComponent<ParticleSystem>();
		}
		else if (script == typeof(Item))
		{
			prefab.tag = "Item";
			GameObject itemSprite = Build.Obj("ItemSprite", tr);
			itemSprite.AddComponent<ObjectSprite>();
			itemSprite.AddComponent<CircleCollider2D>().isTrigger = true;
			// SpawnItem draws the item with the sprite one level under ItemSprite.
			Build.Obj("Sprite", itemSprite.transform).AddComponent<tk2dSprite>();
			prefab.AddComponent<CircleCollider2D>().isTrigger = true;
			prefab.AddComponent<Rigidbody2D>();
			prefab.AddComponent<Animator>();
			prefab.AddComponent<NetworkIdentity>();
			prefab.AddComponent<ObjectMultPlayfield>();
			// Items slide and fall: Updater moves them every frame.
			prefab.AddComponent<Movement>();
		}
		else if (script == typeof(Bullet))
		{
			prefab.AddComponent<Rigidbody2D>();
			GameObject hitbox = Build.Obj("BulletHitbox", tr);
			hitbox.AddComponent<CircleCollider2D>().isTrigger = true;
			hitbox.AddComponent<BulletHitbox>();
			Build.Obj("BulletSprite", tr).AddComponent<ObjectSprite>();
		}
		else if (script == typeof(Explosion))
		{
			Build.Obj("ExplosionCollider", tr).AddComponent<CircleCollider2D>().isTrigger = true;
		}
		else if (script == typeof(Fire))
		{
			prefab.AddComponent<CircleCollider2D>().isTrigger = true;
			prefab.AddComponent<NetworkIdentity>();
			// The helper that tags the graph under the fire (SpawnerMain.SpawnFire) so walkers go round it.
			GameObject pathingHelper = Build.Obj("PathingHelper", tr);
			pathingHelper.AddComponent<PlayfieldObject>();
			pathingHelper.AddComponent<Pathfinding.GraphUpdateScene>();
			Build.Obj("FireSprite", tr).AddComponent<ObjectSprite>();
		}
		else if (script == typeof(Danger))
		{
			prefab.AddComponent<Rigidbody2D>().isKinematic = true;
			// The pathing penalty the danger lays on the graph under it.
			prefab.AddComponent<Pathfinding.GraphUpdateScene>();
			if (prefab.name.Contains("Box"))
			{
				prefab.AddComponent<BoxCollider2D>().isTrigger = true;
			}
			else
			{
				prefab.AddComponent<CircleCollider2D>().isTrigger = true;
			}
		}
		else if (script == typeof(ConveyorBelt))
		{
			// The belt's area pushes what stands in it; its on/off state is networked.
			prefab.AddComponent<BoxCollider2D>().isTrigger = true;
			prefab.AddComponent<Rigidbody2D>().isKinematic = true;
			prefab.AddComponent<ObjectMultGeneric>();
		}
		else if (script == typeof(Noise))
		{
			prefab.AddComponent<CircleCollider2D>().isTrigger = true;
		}
		else if (script == typeof(LightTemp) || script == typeof(LightReal))
		{
			prefab.AddComponent<Light>();
			prefab.AddComponent<MeshRenderer>();
			prefab.AddComponent<Animator>();
			GameObject glow = Build.Obj("LightSprite", tr);
			glow.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Light2D/Light60Points"));
			glow.AddComponent<LightSprite>();
			glow.AddComponent<Light>();
		}
		else if (script == typeof(StatusText) || script == typeof(TalkText))
		{
			prefab.AddComponent<Canvas>();
			prefab.AddComponent<Animator>();
			// The Canvas made the object's transform a RectTransform: the text goes under that one.
			Build.Label(prefab.transform, "Text");
		}
		else if (script == typeof(QuestMarkerText))
		{
			// Networked so the host can hand it to clients; the label itself is a child.
			prefab.AddComponent<NetworkIdentity>();
			prefab.AddComponent<Canvas>();
			Text label = Build.Label(prefab.transform, "QuestMarkerTextReal");
			label.gameObject.AddComponent<CanvasGroup>();
		}
		else if (script == typeof(ObjectInfo))
		{
			prefab.AddComponent<Canvas>();
		}
		else if (script == typeof(StateIndicator))
		{
			prefab.AddComponent<Animator>();
			prefab.AddComponent<CanvasGroup>();
			prefab.AddComponent<Image>();
			// The Image made the object's transform a RectTransform: the icons go under that one.
			Build.Child<Image>(prefab.transform, "Image1");
			Build.Child<Image>(prefab.transform, "Image2");
		}
		else if (script == typeof(UIAnim))
		{
			prefab.AddComponent<Animator>();
			Build.Child<Image>(tr, "Image");
		}
		else if (script == typeof(Hole))
		{
			prefab.AddComponent<BoxCollider2D>().isTrigger = true;
		}
	}
}
