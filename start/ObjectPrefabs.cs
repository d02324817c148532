using System;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// The object prefabs spawnObjectReal instantiates by name (GameResources.objectPrefabs): the
/// object's script with its network record, a blocking collider, the sprite child (hitbox, tagged
/// "ObjectRealSprite") and the shadow. Chests carry an inventory; the train its danger helper and
/// collider child; the trap door the pit it opens over. The flame grate (a flame pit floor's
/// object) has no script of its own and is a plain ObjectReal.
/// </summary>
public static class ObjectPrefabs
{
	// The objects built so far, by script name.
	private static readonly string[] names = new string[] { "Crate", "Toilet", "Train", "Transmogrifier",
		"Podium", "Elevator", "AugmentationBooth", "Door", "LoadoutMachine",
		"ATMMachine", "AlarmButton", "BarStool", "Bed", "Bush", "Chair", "EventTriggerFloor", "FlameGrate", "GasVent",
		"LightObject", "PoliceBox", "SecurityCam", "SwitchFloor", "TrapDoor", "Turntables" };

	// The ones walked over (floor pieces, the bush one hides in): their collider does not block.
	private static readonly string[] walkedOver = new string[] { "Bush", "EventTriggerFloor", "FlameGrate", "SwitchFloor", "TrapDoor" };

	// The ones whose contents are an inventory (ShowChest, AddSupplies).
	private static readonly string[] chests = new string[] { "Crate" };

	public static void Create(GameResources gameResources)
	{
		foreach (string name in names)
		{
			gameResources.objectPrefabs.Add(Make(name));
		}
	}

	private static GameObject Make(string name)
	{
		Type script = typeof(GameController).Assembly.GetType(name) ?? typeof(ObjectReal);
		GameObject prefab = EngineHost.CreatePrefab(name);
		prefab.tag = "ObjectReal";
		Transform tr = prefab.transform;
		prefab.AddComponent<NetworkIdentity>();
		prefab.AddComponent<ObjectMultObject>();
		prefab.AddComponent<ObjectMultPlayfield>();
		prefab.AddComponent<Rigidbody2D>().isKinematic = true;
		if (Array.IndexOf(chests, name) >= 0)
		{
			prefab.AddComponent<InvDatabase>();
		}
		if (name == "Train")
		{
			// The train's body is a trigger on a child; the danger zone ahead of it hangs on a helper.
			BoxCollider2D colliderChild = Build.Obj("ObjectColliderChild", tr).AddComponent<BoxCollider2D>();
			colliderChild.isTrigger = true;
			Build.Obj("DangerHelper", tr).AddComponent<PlayfieldObject>();
		}
		else
		{
			BoxCollider2D objectCollider = prefab.AddComponent<BoxCollider2D>();
			objectCollider.size = new Vector2(0.64f, 0.64f);
			objectCollider.isTrigger = Array.IndexOf(walkedOver, name) >= 0;
		}
		if (name == "TrapDoor")
		{
			// The pit under the door: its trigger swallows agents only while the door is open.
			BoxCollider2D holeCollider = Build.Obj("Hole", tr).AddComponent<BoxCollider2D>();
			holeCollider.isTrigger = true;
			holeCollider.enabled = false;
			holeCollider.gameObject.AddComponent<Hole>();
		}
		GameObject sprite = Build.Obj(name + "Sprite", tr);
		sprite.tag = "ObjectRealSprite";
		sprite.AddComponent<tk2dSprite>();
		sprite.AddComponent<BoxCollider2D>().isTrigger = true;
		sprite.AddComponent<Animator>();
		sprite.AddComponent<ObjectSprite>();
		Build.Obj("Shadow", tr).AddComponent<tk2dSprite>();
		// Objects are not pooled here (gc.objectPools is off): at the end of a floor each is
		// destroyed, as the train is, rather than recycled.
		((ObjectReal)prefab.AddComponent(script)).mustDestroyNotRecycle = true;
		Build.Deserialize(prefab);
		return prefab;
	}
}
