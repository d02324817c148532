// Stand-in for the object-pool extension methods (prefab.CreatePool(n), prefab.Spawn(...), obj.Recycle()):
// real pooling over Object.Instantiate and SetActive. Recycled objects are deactivated and reused by the
// next Spawn of the same prefab.
using System.Collections.Generic;
using UnityEngine;

public static partial class ObjectPoolExtensions
{
	// prefab -> its idle (deactivated) instances
	static readonly Dictionary<GameObject, List<GameObject>> pooledObjects = new Dictionary<GameObject, List<GameObject>>(ReferenceEqualityComparer.Instance);

	// live spawned instance -> the prefab it came from
	static readonly Dictionary<GameObject, GameObject> spawnedObjects = new Dictionary<GameObject, GameObject>(ReferenceEqualityComparer.Instance);

	static ObjectPoolExtensions()
	{
		// Tests start over: every object is gone, so are the pools.
		EngineHost.resetting += () =>
		{
			pooledObjects.Clear();
			spawnedObjects.Clear();
		};
	}

	public static void CreatePool(this GameObject prefab, int initialPoolSize)
	{
		if (prefab == null)
		{
			return;
		}
		ForgetDestroyed();
		List<GameObject> list = GetPool(prefab);
		while (list.Count < initialPoolSize)
		{
			GameObject obj = Object.Instantiate(prefab);
			obj.SetActive(false);
			list.Add(obj);
		}
	}

	public static void CreatePool<T>(this T prefab, int initialPoolSize) where T : Component
	{
		if (prefab == null)
		{
			return;
		}
		prefab.gameObject.CreatePool(initialPoolSize);
	}

	public static GameObject Spawn(this GameObject prefab, Vector3 position)
	{
		return prefab.Spawn(null, position, Quaternion.identity);
	}

	public static GameObject Spawn(this GameObject prefab, Vector3 position, Quaternion rotation)
	{
		return prefab.Spawn(null, position, rotation);
	}

	public static GameObject Spawn(this GameObject prefab, Transform parent, Vector3 position, Quaternion rotation)
	{
		List<GameObject> list = GetPool(prefab);
		GameObject obj = null;
		while (obj == null && list.Count > 0)
		{
			// Pooled objects destroyed meanwhile (a scene change) compare equal to null and are dropped.
			obj = list[list.Count - 1];
			list.RemoveAt(list.Count - 1);
		}
		if (obj != null)
		{
			Transform tr = obj.transform;
			tr.SetParent(parent);
			tr.position = position;
			tr.rotation = rotation;
		}
		else
		{
			obj = Object.Instantiate(prefab, position, rotation, parent);
		}
		spawnedObjects[obj] = prefab;
		obj.SetActive(true);
		return obj;
	}

	public static T Spawn<T>(this T prefab, Vector3 position) where T : Component
	{
		return prefab.gameObject.Spawn(null, position, Quaternion.identity).GetComponent<T>();
	}

	public static T Spawn<T>(this T prefab, Vector3 position, Quaternion rotation) where T : Component
	{
		return prefab.gameObject.Spawn(null, position, rotation).GetComponent<T>();
	}

	public static T Spawn<T>(this T prefab, Transform parent, Vector3 position, Quaternion rotation) where T : Component
	{
		return prefab.gameObject.Spawn(parent, position, rotation).GetComponent<T>();
	}

	public static void Recycle(this GameObject obj)
	{
		if (obj == null)
		{
			return;
		}
		GameObject prefab;
		if (spawnedObjects.TryGetValue(obj, out prefab))
		{
			spawnedObjects.Remove(obj);
			obj.SetActive(false);
			// Off its former parent, so the idle object lives on when that parent goes away.
			obj.transform.SetParent(null);
			GetPool(prefab).Add(obj);
		}
		else
		{
			// Not made by a pool: it simply goes away.
			Object.Destroy(obj);
		}
	}

	public static void Recycle<T>(this T obj) where T : Component
	{
		if (obj == null)
		{
			return;
		}
		obj.gameObject.Recycle();
	}

	static List<GameObject> GetPool(GameObject prefab)
	{
		List<GameObject> list;
		if (!pooledObjects.TryGetValue(prefab, out list))
		{
			list = new List<GameObject>();
			pooledObjects[prefab] = list;
		}
		return list;
	}

	// Drops the entries of objects that were destroyed (scene changes) so the tables do not keep them.
	static void ForgetDestroyed()
	{
		List<GameObject> dead = new List<GameObject>();
		foreach (GameObject obj in spawnedObjects.Keys)
		{
			if (obj == null)
			{
				dead.Add(obj);
			}
		}
		foreach (GameObject obj in dead)
		{
			spawnedObjects.Remove(obj);
		}
		foreach (List<GameObject> list in pooledObjects.Values)
		{
			list.RemoveAll(o => o == null);
		}
	}
}
