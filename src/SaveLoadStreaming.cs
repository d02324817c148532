using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What the streaming world remembers per world chunk while the player is away from it: which
/// agents, objects and walls are gone, and the items lying around.
/// </summary>
public class SaveLoadStreaming : MonoBehaviour
{
	public GameController gc;

	public Dictionary<Vector2, WorldDataAgent> worldDataAgents = new Dictionary<Vector2, WorldDataAgent>();

	public Dictionary<Vector2, WorldDataObject> worldDataObjects = new Dictionary<Vector2, WorldDataObject>();

	public Dictionary<Vector2, WorldDataWall> worldDataWalls = new Dictionary<Vector2, WorldDataWall>();

	// Items that stay where they were dropped, by their saved position.
	public List<Item> tileItems = new List<Item>();

	private void Awake()
	{
		gc = GameController.gameController;
		if (gc != null && gc.saveLoadStreaming == null)
		{
			gc.saveLoadStreaming = this;
		}
	}

	public WorldDataAgent GetChunkWorldDataAgent(int worldChunkX, int worldChunkY)
	{
		WorldDataAgent worldData;
		worldDataAgents.TryGetValue(new Vector2(worldChunkX, worldChunkY), out worldData);
		return worldData;
	}

	public WorldDataObject GetChunkWorldDataObject(int worldChunkX, int worldChunkY)
	{
		WorldDataObject worldData;
		worldDataObjects.TryGetValue(new Vector2(worldChunkX, worldChunkY), out worldData);
		return worldData;
	}

	public WorldDataWall GetChunkWorldDataWall(int worldChunkX, int worldChunkY)
	{
		WorldDataWall worldData;
		worldDataWalls.TryGetValue(new Vector2(worldChunkX, worldChunkY), out worldData);
		return worldData;
	}

	/// <summary>
	/// The entry of the thing spawned at (posX, posY) (a tile, or a spot relative to its chunk), or
	/// -99 when it has none.
	/// </summary>
	public int GetObjectElementInWorldDataAgent(WorldDataAgent worldData, float posX, float posY)
	{
		return FindElement(worldData.posXList, worldData.posYList, posX, posY);
	}

	public int GetObjectElementInWorldDataObject(WorldDataObject worldData, float posX, float posY)
	{
		return FindElement(worldData.posXList, worldData.posYList, posX, posY);
	}

	public int GetObjectElementInWorldDataWall(WorldDataWall worldData, float posX, float posY)
	{
		return FindElement(worldData.posXList, worldData.posYList, posX, posY);
	}

	private int FindElement(List<float> posXList, List<float> posYList, float posX, float posY)
	{
		for (int i = 0; i < posXList.Count && i < posYList.Count; i++)
		{
			if (System.Math.Abs(posXList[i] - posX) < 0.01f && System.Math.Abs(posYList[i] - posY) < 0.01f)
			{
				return i;
			}
		}
		return -99;
	}

	/// <summary>
	/// An item lying in the world was placed (or, with removed, taken away).
	/// </summary>
	public void UpdateTileItem(Item item, bool removed)
	{
		if (removed)
		{
			tileItems.Remove(item);
		}
		else if (!tileItems.Contains(item))
		{
			tileItems.Add(item);
		}
	}
}
