using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the chunks around the players loaded in the streaming world: which chunks are loaded (and
/// their tile sections), the reused light objects, and the ids given to scattered objects.
/// </summary>
public class StreamingWorldController : MonoBehaviour
{
	public GameController gc;

	public List<Chunk> chunksLoaded = new List<Chunk>();

	public List<StreamingTileArray> streamingTileArrays = new List<StreamingTileArray>();

	// The chunk being set up right now, and the tile maps streamed sections are drawn on (placed
	// one tile down and left of the level grid, so their indices run one higher).
	public Chunk curWorldChunk;

	public StreamingTileMaps curStreamingTilemaps;

	// Clients: the chunks the host has loaded.
	public List<int> clientLoadedChunkIDs = new List<int>();

	public List<Vector2> clientLoadedChunkPositions = new List<Vector2>();

	// Light objects are reused: the iterators mark the next free entry of each list.
	public List<GameObject> lightRealList = new List<GameObject>();

	public int lightRealCount;

	public int lightRealIterator;

	public List<GameObject> lightReal2List = new List<GameObject>();

	public int lightReal2Count;

	public int lightReal2Iterator;

	public List<Agent> agentsInChunkList = new List<Agent>();

	public bool settingUpPools;

	public int streamingChunkObjectID;

	public int streamingChunkObjectIDScattered;

	private void Awake()
	{
		gc = GameController.gameController;
		if (gc != null && gc.streamingWorldController == null)
		{
			gc.streamingWorldController = this;
		}
		curStreamingTilemaps = new StreamingTileMaps();
		curStreamingTilemaps.tilemapWalls = MakeTileMap("StreamingWalls");
		curStreamingTilemaps.tilemapFloors = MakeTileMap("StreamingFloors");
		curStreamingTilemaps.tilemapFloors2 = MakeTileMap("StreamingFloors2");
		curStreamingTilemaps.tilemapFloors3 = MakeTileMap("StreamingFloors3");
		curStreamingTilemaps.tilemapFloors4 = MakeTileMap("StreamingFloors4");
	}

	private tk2dTileMap MakeTileMap(string mapName)
	{
		GameObject mapObject = new GameObject(mapName);
		mapObject.transform.SetParent(base.transform);
		mapObject.transform.position = new Vector3(-0.64f, -0.64f, 0f);
		return mapObject.AddComponent<tk2dTileMap>();
	}

	/// <summary>
	/// A fresh id for an object scattered in the world outside any chunk's own spawn list.
	/// </summary>
	public int GetStreamingChunkObjectIDScattered()
	{
		streamingChunkObjectIDScattered++;
		return streamingChunkObjectIDScattered;
	}

	/// <summary>
	/// Loads the chunks in the 3x3 cells around a position (startChunk first when given).
	/// </summary>
	public void SetupChunksAroundPosition(Chunk startChunk, Vector3 myPos, bool atLevelStart)
	{
		if (startChunk != null)
		{
			LoadChunk(startChunk);
		}
		int cellX = (int)System.Math.Floor((myPos.x + 0.32f) / 10.24f);
		int cellY = (int)System.Math.Floor((159.5f - (myPos.y + 0.32f) / 0.64f) / 16f);
		List<Chunk> levelChunks = gc.loadLevel.levelChunks;
		for (int i = 0; i < levelChunks.Count; i++)
		{
			Chunk chunk = levelChunks[i];
			if (chunk != null && Mathf.Abs(chunk.chunkX - cellX) <= 1 && Mathf.Abs(chunk.chunkY - cellY) <= 1)
			{
				LoadChunk(chunk);
			}
		}
	}

	private void LoadChunk(Chunk chunk)
	{
		if (chunksLoaded.Contains(chunk))
		{
			return;
		}
		curWorldChunk = chunk;
		chunk.worldChunkPos = new Vector2(chunk.chunkX, chunk.chunkY);
		StreamingTileArray section = new StreamingTileArray();
		section.chunk = chunk;
		section.worldChunkPos = chunk.worldChunkPos;
		section.startX = chunk.chunkX * 16;
		section.startY = 144 - chunk.chunkY * 16;
		section.tileArray = gc.tileInfo.tileArray;
		section.streamingTileMaps = curStreamingTilemaps;
		streamingTileArrays.Add(section);
		chunksLoaded.Add(chunk);
		if (gc.serverPlayer && gc.multiplayerMode && gc.playerAgent != null)
		{
			gc.playerAgent.objectMult.CallRpcStreamingLoadedChunk(chunk.chunkID, chunk.worldChunkPos);
		}
		chunk.spawnedOnce = true;
	}

	/// <summary>
	/// Unloads the chunks more than one cell away from a position.
	/// </summary>
	public void RemoveChunksAroundPosition(Vector3 myPos)
	{
		int cellX = (int)System.Math.Floor((myPos.x + 0.32f) / 10.24f);
		int cellY = (int)System.Math.Floor((159.5f - (myPos.y + 0.32f) / 0.64f) / 16f);
		for (int i = chunksLoaded.Count - 1; i >= 0; i--)
		{
			Chunk chunk = chunksLoaded[i];
			if (chunk == null || Mathf.Abs(chunk.chunkX - cellX) > 1 || Mathf.Abs(chunk.chunkY - cellY) > 1)
			{
				chunksLoaded.RemoveAt(i);
				streamingTileArrays.RemoveAll(section => section.chunk == chunk);
			}
		}
	}

	/// <summary>
	/// Whether the chunk (by object or id) is loaded.
	/// </summary>
	public bool StreamingLoaded(int chunkID, Chunk chunk)
	{
		if (chunk != null && chunksLoaded.Contains(chunk))
		{
			return true;
		}
		for (int i = 0; i < chunksLoaded.Count; i++)
		{
			if (chunksLoaded[i] != null && chunksLoaded[i].chunkID == chunkID)
			{
				return true;
			}
		}
		return clientLoadedChunkIDs.Contains(chunkID);
	}

	/// <summary>
	/// A quest object was replaced by its streamed copy: the quest points at the new one.
	/// </summary>
	public void QuestObjectStreamingSwap(Quest quest, PlayfieldObject oldObject, PlayfieldObject newObject)
	{
		if (quest.questTarget1 == oldObject)
		{
			quest.questTarget1 = newObject;
		}
		if (quest.questTarget2 == oldObject)
		{
			quest.questTarget2 = newObject;
		}
		if (quest.questTarget3 == oldObject)
		{
			quest.questTarget3 = newObject;
		}
		Agent oldAgent = oldObject as Agent;
		Agent newAgent = newObject as Agent;
		if (oldAgent != null && newAgent != null)
		{
			if (quest.questGiver == oldAgent)
			{
				quest.questGiver = newAgent;
			}
			if (quest.questEnder == oldAgent)
			{
				quest.questEnder = newAgent;
			}
		}
	}

	/// <summary>
	/// Back to nothing loaded, for the next level.
	/// </summary>
	public void RevertAllVars()
	{
		chunksLoaded.Clear();
		streamingTileArrays.Clear();
		curWorldChunk = null;
		clientLoadedChunkIDs.Clear();
		clientLoadedChunkPositions.Clear();
		lightRealList.Clear();
		lightRealCount = 0;
		lightRealIterator = 0;
		lightReal2List.Clear();
		lightReal2Count = 0;
		lightReal2Iterator = 0;
		agentsInChunkList.Clear();
		settingUpPools = false;
		streamingChunkObjectID = 0;
		streamingChunkObjectIDScattered = 0;
	}
}
