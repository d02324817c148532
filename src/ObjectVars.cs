using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The ObjectVar of every object type, made from the object prefabs the game resources hold.
/// </summary>
public class ObjectVars : MonoBehaviour
{
	public GameController gc;

	public Dictionary<string, ObjectVar> objectVarDic = new Dictionary<string, ObjectVar>();

	// Copies of each object type made ahead of time for the streaming world.
	public int defaultInitialSpawns = 2;

	private void Awake()
	{
		gc = GameController.gameController;
		if (gc != null && gc.objectVars == null)
		{
			gc.objectVars = this;
		}
	}

	private void Start()
	{
		SetupObjectVars();
	}

	public void SetupObjectVars()
	{
		if (gc == null || gc.gameResources == null)
		{
			return;
		}
		foreach (KeyValuePair<string, GameObject> entry in gc.gameResources.objectPrefabDic)
		{
			if (objectVarDic.ContainsKey(entry.Key))
			{
				continue;
			}
			ObjectVar objectVar = new ObjectVar();
			objectVar.initialSpawns = defaultInitialSpawns;
			ObjectReal objectReal = entry.Value.GetComponent<ObjectReal>();
			if (objectReal != null)
			{
				objectVar.onFloor = objectReal.OnFloor;
				objectVar.onShadowLayer = objectReal.onShadowLayer;
			}
			objectVarDic.Add(entry.Key, objectVar);
		}
	}

	/// <summary>
	/// The offset from a spawn position at which an object of this type stands (the given offset
	/// plus the type's own).
	/// </summary>
	public Vector2 SetInitialPos(Vector3 objectPos, Vector2 offset, string objectType, string direction, int chunkRotate, int chunkDirX, int chunkDirY)
	{
		ObjectVar objectVar;
		if (!objectVarDic.TryGetValue(objectType, out objectVar))
		{
			return offset;
		}
		Vector2 typeOffset = objectVar.initialPosOffset;
		if (chunkRotate == 1)
		{
			typeOffset = new Vector2(-typeOffset.y, typeOffset.x);
		}
		if (chunkDirX == 1)
		{
			typeOffset.x = -typeOffset.x;
		}
		if (chunkDirY == 1)
		{
			typeOffset.y = -typeOffset.y;
		}
		return offset + typeOffset;
	}
}
