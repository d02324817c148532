using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public partial class LoadLevel : MonoBehaviour
{
	// The chunk records the level editor and the game share (found by name in the scene).
	private ChunkLoadBasic chunkLoadBasic;

	// Set by SetupBasicLevel: the occupied cells belong to the one static chunk (tutorial, home base).
	private bool placingStaticLevel;

	private void Awake()
	{
		gc = GameController.gameController;
		FindParts();
		mapChunkArray = new MapChunk[levelSizeAxis, levelSizeAxis];
		ClearMapChunks();
		levelSizePixels = (float)(levelSizeAxis * 16) * 0.64f;
	}

	private void Start()
	{
		if (gc == null)
		{
			gc = GameController.gameController;
		}
		FindParts();
	}

	private void FindParts()
	{
		if (tileInfo == null)
		{
			tileInfo = GetComponent<TileInfo>();
		}
		if (tileInfo != null)
		{
			if (tilemapWalls == null)
			{
				tilemapWalls = tileInfo.tilemapWalls;
			}
			if (tilemapFloors == null)
			{
				tilemapFloors = tileInfo.tilemapFloors;
			}
			if (tilemapFloors2 == null)
			{
				tilemapFloors2 = tileInfo.tilemapFloors2;
			}
			if (tilemapFloors3 == null)
			{
				tilemapFloors3 = tileInfo.tilemapFloors3;
			}
			if (tilemapFloors4 == null)
			{
				tilemapFloors4 = tileInfo.tilemapFloors4;
			}
		}
		if (gc != null && gr == null)
		{
			gr = gc.gameResources;
		}
		if (chunkLoadBasic == null)
		{
			GameObject chunkLoadBasicObject = GameObject.Find("ChunkLoadBasic");
			if (chunkLoadBasicObject != null)
			{
				chunkLoadBasic = chunkLoadBasicObject.GetComponent<ChunkLoadBasic>();
			}
		}
	}

	private void ClearMapChunks()
	{
		for (int x = 0; x < levelSizeAxis; x++)
		{
			for (int y = 0; y < levelSizeAxis; y++)
			{
				if (mapChunkArray[x, y] == null)
				{
					mapChunkArray[x, y] = new MapChunk();
				}
				mapChunkArray[x, y].posX = x;
				mapChunkArray[x, y].posY = y;
			}
		}
	}

	/// <summary>
	/// World position of the centre of map cell (x, y). Cell x covers tiles 16x to 16x + 15; cell
	/// y covers tiles 159 - 16y down to 144 - 16y (row 0 is the top of the map).
	/// </summary>
	private Vector2 CellCenter(int x, int y)
	{
		return new Vector2(((float)(x * 16) + 7.5f) * 0.64f, (151.5f - (float)(y * 16)) * 0.64f);
	}

	// Every tile of a map cell belongs to the chunk placed there.
	private void SetCellTiles(int x, int y, int chunkID)
	{
		int startX = x * 16;
		int startY = 144 - y * 16;
		for (int tileX = startX; tileX < startX + 16; tileX++)
		{
			for (int tileY = startY; tileY < startY + 16; tileY++)
			{
				if (tileX >= 0 && tileY >= 0 && tileX < tileInfo.tileArray.GetLength(0) && tileY < tileInfo.tileArray.GetLength(1))
				{
					TileData tileData = tileInfo.tileArray[tileX, tileY];
					tileData.chunkID = chunkID;
					tileData.posX = tileX;
					tileData.posY = tileY;
				}
			}
		}
	}

	private void StartAIOffsetGroups()
	{
		// A level transition stops the coroutine of the level before.
		if (AIOffsetGroupsCoroutine != null)
		{
			StopCoroutine(AIOffsetGroupsCoroutine);
		}
		AIOffsetGroupsCoroutine = StartCoroutine(CycleAIOffsetGroups());
	}

	/// <summary>
	/// Brains update every 0.1 s. Agents are spread over six groups whose brains start at different
	/// offsets within that time, so they do not all think in the same frame: the group (and the
	/// offset a newly started brain gets) moves on every frame.
	/// </summary>
	private IEnumerator CycleAIOffsetGroups()
	{
		HashSet<Agent> grouped = new HashSet<Agent>();
		while (true)
		{
			for (int i = 0; i < gc.agentList.Count; i++)
			{
				Agent agent = gc.agentList[i];
				if (agent != null && grouped.Add(agent))
				{
					AIOffsetGroups[curAIOffsetGroup].Add(agent);
				}
			}
			yield return null;
			curAIOffsetGroup = (curAIOffsetGroup + 1) % AIOffsetGroups.Count;
			totalAISpeedOffset = (float)curAIOffsetGroup * (0.1f / (float)AIOffsetGroups.Count);
		}
	}

	/// <summary>
	/// Tutorial and home base: the static chunk already stands on the cells marked as taken; the
	/// level's size and extent follow from them.
	/// </summary>
	public void SetupBasicLevel()
	{
		ClearMapChunks();
		placingStaticLevel = true;
		levelSize = 0;
		levelWest = levelSizeAxis;
		levelEast = 0;
		levelNorth = levelSizeAxis;
		levelSouth = 0;
		for (int x = 0; x < levelSizeAxis; x++)
		{
			for (int y = 0; y < levelSizeAxis; y++)
			{
				MapChunk mapChunk = mapChunkArray[x, y];
				if (mapChunk.chunkID == 0)
				{
					continue;
				}
				mapChunk.filled = true;
				levelSize++;
				levelWest = System.Math.Min(levelWest, x);
				levelEast = System.Math.Max(levelEast, x);
				levelNorth = System.Math.Min(levelNorth, y);
				levelSouth = System.Math.Max(levelSouth, y);
			}
		}
		mapChunksAdded = levelSize;
		mapSizeDetermined = true;
		levelSizePixels = (float)(levelSizeAxis * 16) * 0.64f;
	}

	/// <summary>
	/// Lays out a generated level: which map cells get a chunk. A custom level uses its editor
	/// layout; otherwise the chunks grow from the middle of the map in a seeded random walk until
	/// the level's size (more chunks on later floors, fewer in a quick game) is reached.
	/// </summary>
	public void CreateInitialMap()
	{
		ClearMapChunks();
		placingStaticLevel = false;
		if (gc.customLevel && customLevel != null && !customLevel.randomizeLevelContent && customLevel.chunkTiles.Count > 0)
		{
			CreateCustomLevelMap();
			return;
		}
		if (!mapSizeDetermined)
		{
			int floor = System.Math.Max(1, gc.sessionDataBig.curLevel);
			levelSize = 10 + System.Math.Min(floor, 15) / 3 * 2;
			if (quickGame)
			{
				levelSize = 8;
			}
			levelSize = Mathf.Clamp(levelSize + levelSizeModifier, 4, levelSizeMax);
			mapSizeDetermined = true;
		}
		// Chunks keep off the outermost cells, whose outer tiles become the level's rim.
		int min = 1;
		int max = levelSizeAxis - 2;
		List<MapChunk> filledCells = new List<MapChunk>();
		int startX = levelSizeAxis / 2;
		int startY = levelSizeAxis / 2;
		curMapChunk = 1;
		FillCell(startX, startY, filledCells);
		int attempts = 0;
		while (filledCells.Count < levelSize && attempts < 10000)
		{
			attempts++;
			MapChunk from = filledCells[Random.Range(0, filledCells.Count)];
			int direction = Random.Range(0, 4);
			chunkDx = 0;
			chunkDy = 0;
			switch (direction)
			{
			case 0:
				chunkDy = -1;
				break;
			case 1:
				chunkDy = 1;
				break;
			case 2:
				chunkDx = 1;
				break;
			default:
				chunkDx = -1;
				break;
			}
			int newX = from.posX + chunkDx;
			int newY = from.posY + chunkDy;
			if (newX < min || newY < min || newX > max || newY > max || mapChunkArray[newX, newY].filled)
			{
				continue;
			}
			FillCell(newX, newY, filledCells);
		}
		// Neighbouring chunks are open to each other.
		for (int i = 0; i < filledCells.Count; i++)
		{
			MapChunk mapChunk = filledCells[i];
			int x = mapChunk.posX;
			int y = mapChunk.posY;
			mapChunk.exitN = y > 0 && mapChunkArray[x, y - 1].filled;
			mapChunk.exitS = y < levelSizeAxis - 1 && mapChunkArray[x, y + 1].filled;
			mapChunk.exitE = x < levelSizeAxis - 1 && mapChunkArray[x + 1, y].filled;
			mapChunk.exitW = x > 0 && mapChunkArray[x - 1, y].filled;
		}
		SetLevelExtent(filledCells);
	}

	private void FillCell(int x, int y, List<MapChunk> filledCells)
	{
		MapChunk mapChunk = mapChunkArray[x, y];
		mapChunk.filled = true;
		mapChunk.chunkID = curMapChunk;
		curMapChunk++;
		mapChunksAdded++;
		filledCells.Add(mapChunk);
	}

	private void SetLevelExtent(List<MapChunk> filledCells)
	{
		levelWest = levelSizeAxis;
		levelEast = 0;
		levelNorth = levelSizeAxis;
		levelSouth = 0;
		for (int i = 0; i < filledCells.Count; i++)
		{
			levelWest = System.Math.Min(levelWest, filledCells[i].posX);
			levelEast = System.Math.Max(levelEast, filledCells[i].posX);
			levelNorth = System.Math.Min(levelNorth, filledCells[i].posY);
			levelSouth = System.Math.Max(levelSouth, filledCells[i].posY);
		}
		squareMap = levelEast - levelWest == levelSouth - levelNorth;
	}

	// A custom level: each chunk tile of the editor layout fills the cell at its position with the
	// named chunk, turned and mirrored as placed.
	private void CreateCustomLevelMap()
	{
		List<MapChunk> filledCells = new List<MapChunk>();
		curMapChunk = 1;
		for (int i = 0; i < customLevel.chunkTiles.Count; i++)
		{
			LevelEditorTileChunk tile = customLevel.chunkTiles[i];
			if (!tile.tileFilled || tile.tileName == "" || tile.tileName == null)
			{
				continue;
			}
			int x = Mathf.Clamp(Convert.ToInt32(tile.posX), 0, levelSizeAxis - 1);
			int y = Mathf.Clamp(Convert.ToInt32(tile.posY), 0, levelSizeAxis - 1);
			if (mapChunkArray[x, y].filled)
			{
				continue;
			}
			FillCell(x, y, filledCells);
			MapChunk mapChunk = mapChunkArray[x, y];
			mapChunk.customLevelChunk = true;
			mapChunk.chunkName = tile.tileName;
			mapChunk.chunkRotate = Convert.ToInt32(tile.rotation) != 0 ? 1 : 0;
			mapChunk.chunkDirX = IsReverse(tile.directionX.ToString()) ? "Reverse" : "Normal";
			mapChunk.chunkDirY = IsReverse(tile.directionY.ToString()) ? "Reverse" : "Normal";
			mapChunk.specificQuest = (tile.specificQuest == null) ? "" : tile.specificQuest.ToString();
			mapChunk.chunkMainTile = true;
		}
		levelSize = filledCells.Count;
		mapSizeDetermined = true;
		SetLevelExtent(filledCells);
	}

	private bool IsReverse(string direction)
	{
		return direction == "Reverse" || direction == "1" || direction == "-1";
	}

	/// <summary>
	/// Puts a chunk into every cell the map filled (prefabs, or chunk records with basic spawns),
	/// each turned and mirrored at random, avoiding chunks used on earlier floors and this floor
	/// where it can. Their spawners register for the spawn passes. Sets allChunksFilled when done.
	/// </summary>
	public IEnumerator FillMapChunks()
	{
		StartAIOffsetGroups();
		if (placingStaticLevel)
		{
			placingStaticLevel = false;
			if (staticChunk != null && !levelChunks.Contains(staticChunk))
			{
				levelChunks.Add(staticChunk);
				chunksInLevel.Add(staticChunk.gameObject);
			}
			for (int x = 0; x < levelSizeAxis; x++)
			{
				for (int y = 0; y < levelSizeAxis; y++)
				{
					if (mapChunkArray[x, y].filled)
					{
						SetCellTiles(x, y, mapChunkArray[x, y].chunkID);
					}
				}
			}
			allChunksFilled = true;
			yield break;
		}
		if (gc.basicSpawns && chunkListBasic.Count == 0)
		{
			LoadChunkListBasic();
		}
		float maxChunkTime = 0.02f;
		float startTime = Time.realtimeSinceStartup;
		List<MapChunk> cells = new List<MapChunk>();
		for (int x = 0; x < levelSizeAxis; x++)
		{
			for (int y = 0; y < levelSizeAxis; y++)
			{
				if (mapChunkArray[x, y].filled)
				{
					cells.Add(mapChunkArray[x, y]);
				}
			}
		}
		cells.Sort((a, b) => a.chunkID.CompareTo(b.chunkID));
		for (int i = 0; i < cells.Count; i++)
		{
			MapChunk mapChunk = cells[i];
			Chunk chunk;
			if (gc.basicSpawns)
			{
				chunk = PlaceBasicChunk(mapChunk);
			}
			else
			{
				chunk = PlacePrefabChunk(mapChunk);
			}
			SetCellTiles(mapChunk.posX, mapChunk.posY, mapChunk.chunkID);
			if (chunk != null)
			{
				mapChunk.functionType = chunk.functionType;
				mapChunk.special = chunk.description;
				levelChunks.Add(chunk);
				chunksInLevel.Add(chunk.gameObject);
			}
			if (Time.realtimeSinceStartup - startTime > maxChunkTime)
			{
				yield return null;
				startTime = Time.realtimeSinceStartup;
			}
		}
		allChunksFilled = true;
	}

	// The chunk's turn and mirroring: the custom layout's, or random.
	private void ChooseOrientation(MapChunk mapChunk)
	{
		if (mapChunk.customLevelChunk)
		{
			return;
		}
		mapChunk.chunkRotate = gc.Choose<int>(0, 1);
		mapChunk.chunkDirX = gc.Choose<string>("Normal", "Reverse");
		mapChunk.chunkDirY = gc.Choose<string>("Normal", "Reverse");
	}

	private void OrientChunk(GameObject chunkObject, Chunk chunk, MapChunk mapChunk)
	{
		chunkObject.transform.SetParent(gc.chunksNest.transform);
		chunkObject.transform.position = CellCenter(mapChunk.posX, mapChunk.posY);
		chunk.chunkRotate = mapChunk.chunkRotate;
		chunk.chunkDirX = mapChunk.chunkDirX;
		chunk.chunkDirY = mapChunk.chunkDirY;
		if (chunk.chunkRotate == 1)
		{
			chunkObject.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
		}
		else
		{
			chunkObject.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
		}
		float scaleX = (chunk.chunkDirX == "Reverse") ? -0.01f : 0.01f;
		float scaleY = (chunk.chunkDirY == "Reverse") ? -0.01f : 0.01f;
		chunkObject.transform.localScale = new Vector3(scaleX, scaleY, 1f);
		chunk.chunkID = mapChunk.chunkID;
		chunk.chunkX = mapChunk.posX;
		chunk.chunkY = mapChunk.posY;
	}

	// A 1x1 chunk prefab for the cell: by name on a custom level, else one not used before if any.
	private Chunk PlacePrefabChunk(MapChunk mapChunk)
	{
		List<int> candidates = new List<int>();
		List<GameObject> chunkList = gc.chunkLoad.chunkList;
		for (int i = 0; i < chunkList.Count; i++)
		{
			GameObject prefab = chunkList[i];
			if (prefab == null)
			{
				continue;
			}
			Chunk prefabChunk = prefab.GetComponent<Chunk>();
			if (prefabChunk == null || prefabChunk.shape >= 5 || prefab.name.Contains("Long") || prefab.name.Contains("Big"))
			{
				continue;
			}
			if (mapChunk.customLevelChunk && prefab.name != mapChunk.chunkName)
			{
				continue;
			}
			candidates.Add(i);
		}
		if (candidates.Count == 0)
		{
			Debug.LogError("No chunk to place in map cell " + mapChunk.posX + ", " + mapChunk.posY);
			return null;
		}
		int index = PickUnused(candidates, usedChunksThisLevel);
		GameObject chunkPrefab = chunkList[index];
		usedChunksThisLevel.Add(index);
		if (gc.serverPlayer)
		{
			gc.sessionData.usedChunks.Add(index);
		}
		ChooseOrientation(mapChunk);
		GameObject chunkObject = Instantiate<GameObject>(chunkPrefab, CellCenter(mapChunk.posX, mapChunk.posY), Quaternion.Euler(0f, 0f, 0f));
		chunkObject.name = chunkPrefab.name;
		Chunk chunk = chunkObject.GetComponent<Chunk>();
		OrientChunk(chunkObject, chunk, mapChunk);
		mapChunk.chunkName = chunkPrefab.name;
		mapChunk.chunkShape = chunk.shape;
		foreach (Transform childTransform in chunkObject.transform)
		{
			if (childTransform.GetComponent<Scenario>())
			{
				childTransform.gameObject.SetActive(true);
			}
		}
		return chunk;
	}

	// A 1x1 chunk record for the cell, made into a chunk object whose spawner records join the
	// spawn passes.
	private Chunk PlaceBasicChunk(MapChunk mapChunk)
	{
		List<ChunkData> pool = BasicChunkPool(mapChunk);
		if (pool.Count == 0)
		{
			Debug.LogError("No chunk record to place in map cell " + mapChunk.posX + ", " + mapChunk.posY);
			return null;
		}
		List<int> candidates = new List<int>();
		List<int> usedThisLevel = new List<int>();
		for (int i = 0; i < pool.Count; i++)
		{
			candidates.Add(i);
			if (usedChunksThisLevelBasic.Contains(pool[i].chunkName))
			{
				usedThisLevel.Add(i);
			}
		}
		int index = PickUnused(candidates, usedThisLevel);
		ChunkData chunkData = pool[index];
		usedChunksThisLevelBasic.Add(chunkData.chunkName);
		placedMayorHouse |= chunkData.chunkName == "MayorHouse";
		int listIndex = chunkListBasic.IndexOf(chunkData);
		if (listIndex >= 0)
		{
			usedChunksThisLevel.Add(listIndex);
			if (gc.serverPlayer)
			{
				gc.sessionData.usedChunks.Add(listIndex);
			}
		}
		ChooseOrientation(mapChunk);
		GameObject chunkObject = Instantiate<GameObject>(gc.readChunks.chunkPrefab, CellCenter(mapChunk.posX, mapChunk.posY), Quaternion.Euler(0f, 0f, 0f));
		chunkObject.name = chunkData.chunkName;
		Chunk chunk = chunkObject.GetComponent<Chunk>();
		chunk.shape = chunkData.shape;
		chunk.description = chunkData.description;
		chunk.functionType = chunkData.functionType;
		chunk.spawnerList = chunkData.spawnerList;
		chunk.userCreated = chunkData.userCreated;
		chunk.customCharacterList = chunkData.customCharacterList;
		OrientChunk(chunkObject, chunk, mapChunk);
		mapChunk.chunkName = chunkData.chunkName;
		mapChunk.chunkShape = chunkData.shape;
		for (int n = 0; n < chunk.spawnerList.Count; n++)
		{
			SpawnerBasic spawnerBasic = new SpawnerBasic();
			gc.readChunks.CopySpawnerData(chunk.spawnerList[n], spawnerBasic);
			spawnerBasic.spawnerID = gc.spawnerCount;
			gc.spawnerCount++;
			spawnerBasic.startingChunk = chunk.chunkID;
			gc.spawnerBasicList.Add(spawnerBasic);
			spawnersBasic.Add(spawnerBasic);
			startingChunkReals.Add(chunk);
		}
		return chunk;
	}

	// The chunk records a cell may take: the named one on a custom level; 1x1 chunks otherwise
	// (only the chunk packs' when the run uses only chunk-pack chunks).
	private List<ChunkData> BasicChunkPool(MapChunk mapChunk)
	{
		List<ChunkData> source = chunkListBasic;
		if (gc.sessionDataBig.useOnlyChunkPackChunks && !dontUseOnlyChunkPackChunks && chunkPacks.Count > 0)
		{
			source = new List<ChunkData>();
			for (int i = 0; i < chunkPacks.Count; i++)
			{
				source.AddRange(chunkPacks[i].chunkList);
			}
		}
		// The last floor's mayor lives in its one MayorHouse, in the first cell after the start;
		// no other floor has it.
		bool mayorHouse = gc.levelType == "Normal" && gc.levelTheme == 5 && !placedMayorHouse && mapChunk.chunkID > 1 && source.Exists(c => c != null && c.chunkName == "MayorHouse");
		List<ChunkData> pool = new List<ChunkData>();
		for (int i = 0; i < source.Count; i++)
		{
			ChunkData chunkData = source[i];
			if (chunkData == null)
			{
				continue;
			}
			if (mapChunk.customLevelChunk)
			{
				if (chunkData.chunkName == mapChunk.chunkName)
				{
					pool.Add(chunkData);
				}
			}
			else if (chunkData.shape < 5 && (chunkData.chunkName == "MayorHouse") == mayorHouse)
			{
				pool.Add(chunkData);
			}
		}
		return pool;
	}

	// A random candidate, preferring ones not used on earlier floors nor yet on this one.
	private int PickUnused(List<int> candidates, List<int> usedThisLevel)
	{
		List<int> fresh = new List<int>();
		for (int i = 0; i < candidates.Count; i++)
		{
			if (!usedThisLevel.Contains(candidates[i]) && !usedChunksBeforeLevelLoad.Contains(candidates[i]))
			{
				fresh.Add(candidates[i]);
			}
		}
		if (fresh.Count == 0)
		{
			for (int i = 0; i < candidates.Count; i++)
			{
				if (!usedThisLevel.Contains(candidates[i]))
				{
					fresh.Add(candidates[i]);
				}
			}
		}
		if (fresh.Count == 0)
		{
			fresh = candidates;
		}
		return fresh[Random.Range(0, fresh.Count)];
	}

	/// <summary>
	/// A level of one static chunk: the chunk's tiles are marked as its own (the static chunk counts
	/// as chunk 1) and get the theme's base floor under them before the spawners paint their
	/// floors. Sets allChunksFilled when done.
	/// </summary>
	public IEnumerator FillFloors()
	{
		StartAIOffsetGroups();
		if (staticChunk != null)
		{
			if (!levelChunks.Contains(staticChunk))
			{
				levelChunks.Add(staticChunk);
				chunksInLevel.Add(staticChunk.gameObject);
			}
			int width = 16;
			int height = 16;
			if (staticChunk.shape == 6 || staticChunk.gameObject.name.Contains("Big"))
			{
				width = 32;
				height = 32;
			}
			else if (staticChunk.shape == 5 || staticChunk.gameObject.name.Contains("Long"))
			{
				height = 32;
			}
			if (staticChunk.chunkRotate == 1)
			{
				int swap = width;
				width = height;
				height = swap;
			}
			Vector3 center = staticChunk.transform.position;
			int minX = Mathf.RoundToInt(center.x / 0.64f - (float)width / 2f + 0.5f);
			int minY = Mathf.RoundToInt(center.y / 0.64f - (float)height / 2f + 0.5f);
			int baseTile = BaseFloorTile();
			float maxChunkTime = 0.02f;
			float startTime = Time.realtimeSinceStartup;
			for (int tileX = minX; tileX < minX + width; tileX++)
			{
				for (int tileY = minY; tileY < minY + height; tileY++)
				{
					if (tileX < 0 || tileY < 0 || tileX >= tileInfo.tileArray.GetLength(0) || tileY >= tileInfo.tileArray.GetLength(1))
					{
						continue;
					}
					TileData tileData = tileInfo.tileArray[tileX, tileY];
					tileData.chunkID = 1;
					tileData.posX = tileX;
					tileData.posY = tileY;
					if (tilemapFloors.GetTile(tileX, tileY, 0) == -1)
					{
						tilemapFloors.SetTile(tileX, tileY, 0, baseTile);
					}
				}
				if (Time.realtimeSinceStartup - startTime > maxChunkTime)
				{
					yield return null;
					startTime = Time.realtimeSinceStartup;
				}
			}
			int cellX = Mathf.Clamp(Mathf.RoundToInt((center.x / 0.64f - 7.5f) / 16f), 0, levelSizeAxis - 1);
			int cellY = Mathf.Clamp(Mathf.RoundToInt((151.5f - center.y / 0.64f) / 16f), 0, levelSizeAxis - 1);
			mapChunkArray[cellX, cellY].filled = true;
			mapChunkArray[cellX, cellY].chunkID = 1;
			mapChunkArray[cellX, cellY].chunkName = staticChunk.gameObject.name;
			mapChunkArray[cellX, cellY].chunkShape = staticChunk.shape;
			staticChunk.chunkX = cellX;
			staticChunk.chunkY = cellY;
			levelSize = 1;
		}
		allChunksFilled = true;
	}

	// The floor tile the level theme lays where nothing else is painted.
	private int BaseFloorTile()
	{
		string listName;
		switch (gc.levelTheme)
		{
		case 1:
			listName = "FloorTilesIndustrial";
			break;
		case 2:
			listName = "FloorTilesOutdoor";
			break;
		case 3:
			listName = "FloorTilesDowntown";
			break;
		case 4:
			listName = "FloorTilesWealthy";
			break;
		case 5:
			listName = "FloorTilesMayor";
			break;
		default:
			listName = "FloorTilesMain";
			break;
		}
		int tile;
		if (!int.TryParse(gc.rnd.RandomSelect(listName, "RandomFloorsWalls"), out tile))
		{
			tile = 1;
		}
		return tile;
	}

	/// <summary>
	/// The level's look (gc.levelTheme), once per level: the custom level's own; the home base and
	/// tutorial use 0; otherwise three floors per theme (0 slums, 1 industrial, 2 park, 3 downtown,
	/// 4 uptown, 5 mayor village), or any theme with MixedUpLevels. Clients keep the host's theme.
	/// </summary>
	public void SetLevelTheme()
	{
		if (hasSetLevelTheme)
		{
			return;
		}
		hasSetLevelTheme = true;
		if (!gc.serverPlayer)
		{
			return;
		}
		if (gc.levelType == "HomeBase" || gc.levelType == "Tutorial")
		{
			gc.levelTheme = 0;
		}
		else if (gc.customLevel && customLevel != null && !customLevel.randomizeLevelContent)
		{
			gc.levelTheme = Mathf.Clamp(customLevel.levelTheme, 0, 5);
		}
		else if (gc.challenges.Contains("MixedUpLevels"))
		{
			gc.levelTheme = Random.Range(0, 6);
		}
		else
		{
			// An area has 3 floors, or 2 with QuickGame (its areas start on floors 1, 3, 5, 7, 9).
			int floor = System.Math.Max(1, gc.sessionDataBig.curLevel);
			gc.levelTheme = System.Math.Min((floor - 1) / (quickGame ? 2 : 3), 5);
			// Reaching an area opens it in the elevator's Floors list.
			if (gc.levelTheme < gc.sessionDataBig.floorUnlocks.Count && gc.unlocks.CanDoUnlocks())
			{
				gc.unlocks.DoUnlock("Floor" + (gc.levelTheme + 1), "Floor");
			}
		}
		gc.sessionData.levelTheme = gc.levelTheme;
	}

	/// <summary>
	/// After the spawners: the host finishes the level (start and exit, wall rebuild) and ends the
	/// load with SetupMore2; a client waits for the host's game state, which then calls SetupMore2.
	/// </summary>
	public IEnumerator SetupMore()
	{
		startedSetupMore = true;
		yield return null;
		if (!gc.serverPlayer && gc.levelType != "HomeBase")
		{
			readyForSetupMore2 = true;
			yield break;
		}
		if (gc.levelType == "Normal" || gc.levelType == "Attract")
		{
			PlaceStartAndExit();
			gc.quests.SetupQuests();
		}
		if (gc.levelType == "Normal" && gc.levelTheme == 5 && !placedPodiumPark && gc.exitPoint != null)
		{
			// The last floor's podium, by the exit, where the run ends.
			placedPodiumPark = true;
			gc.spawnerMain.spawnObjectReal(tileInfo.FindLocationNearLocation(gc.exitPoint.tr.position, null, 0.64f, 1.92f, true, false), null, "Podium");
		}
		if (gc.levelType == "Normal" && !gc.customLevel && gc.sessionDataBig.curLevel == gc.sessionDataBig.elevatorLevel && gc.startingPoint != null
			&& gc.sessionDataBig.loadouts1.Count + gc.sessionDataBig.loadouts2.Count + gc.sessionDataBig.loadouts3.Count + gc.sessionDataBig.loadouts4.Count > 0)
		{
			// The run's first floor, when loadouts were bought in the home base: the machine that hands
			// them out, in the players' reach as they arrive, a tile and a half from the start (clear of
			// the person in the middle of the start's chunk).
			gc.spawnerMain.spawnObjectReal(tileInfo.FindLocationNearLocation(gc.startingPoint.tr.position, null, 0.96f, 0.96f, true, false), null, "LoadoutMachine");
		}
		if (gc.streamingWorld && gc.startingPoint != null)
		{
			gc.streamingWorldController.SetupChunksAroundPosition(null, gc.startingPoint.tr.position, true);
		}
		SetupChunkAgents();
		tileInfo.DirtyWalls();
		startedSetupMore3 = true;
		yield return null;
		startedSetupMore4 = true;
		readyForSetupMore2 = true;
		SetupMore2();
	}

	// The agents the chunk records spawned (BasicAgent) get what SpawnerMain.SpawnAgent gives an
	// agent: their chunk's interests, relationships with every agent of the level, a prisoner's
	// cell and a started brain.
	private void SetupChunkAgents()
	{
		for (int i = 0; i < gc.agentList.Count; i++)
		{
			Agent agent = gc.agentList[i];
			if (!agent.spawnedInChunk || agent.brainUpdate.startedBrain)
			{
				continue;
			}
			agent.transform.Find("InteractionHelper").gameObject.SetActive(false);
			agent.relationships.SetupInterests();
			gc.spawnerMain.StartCoroutine(gc.spawnerMain.SetRelsLate(agent, agent.relationships));
			TileData tileData = tileInfo.GetTileData(agent.tr.position);
			if (!tileData.prisonOpened)
			{
				agent.prisoner = tileData.prison;
			}
			gc.spawnerMain.StartCoroutine(agent.brainUpdate.StartBrain(totalAISpeedOffset));
			agent.SetBrainActive(true);
		}
	}

	// The level's way in and way out, unless its chunks brought them: the start in the first chunk
	// and the exit in the chunk farthest from it.
	private void PlaceStartAndExit()
	{
		if (levelChunks.Count == 0)
		{
			return;
		}
		Chunk startChunk = levelChunks[0];
		Chunk exitChunk = startChunk;
		float farthest = -1f;
		for (int i = 0; i < levelChunks.Count; i++)
		{
			Chunk chunk = levelChunks[i];
			if (chunk == null)
			{
				continue;
			}
			float distance = Vector2.Distance(chunk.transform.position, startChunk.transform.position);
			if (distance > farthest)
			{
				farthest = distance;
				exitChunk = chunk;
			}
		}
		if (gc.startingPoint == null)
		{
			Vector2 startPos = tileInfo.FindLocationNearLocation(startChunk.transform.position, null, 0.32f, 4.48f, true, false);
			GameObject startObject = new GameObject("StartingPoint");
			startObject.transform.position = new Vector3(startPos.x, startPos.y, 0f);
			startObject.AddComponent<StartingPoint>();
			// Goes with the chunk when the level is torn down.
			startObject.transform.SetParent(startChunk.transform);
		}
		if (gc.exitPoint == null)
		{
			// Two tiles at least from the chunk's middle, where its records put their main person (the
			// clerk, the athlete ...): a player who walks up to them is not taken off the floor.
			Vector2 exitPos = tileInfo.FindLocationNearLocation(exitChunk.transform.position, null, 1.28f, 4.48f, true, false);
			GameObject exitObject = new GameObject("ExitPoint");
			exitObject.transform.position = new Vector3(exitPos.x, exitPos.y, 0f);
			exitObject.AddComponent<ExitPoint>();
			exitObject.transform.SetParent(exitChunk.transform);
		}
	}

	/// <summary>
	/// The last step of every load (host and client): the level counts as loaded from here on.
	/// </summary>
	public void SetupMore2()
	{
		setupInitialWalls = true;
		gc.loadCompleteEarly = true;
		gc.loadComplete = true;
		gc.timeSinceLoad = 0f;
		recentlyStartedLevel = true;
		StartCoroutine(EndRecentlyStartedLevel());
		Debug.Log("LOAD COMPLETE");
	}

	private IEnumerator EndRecentlyStartedLevel()
	{
		yield return new WaitForSeconds(3f);
		recentlyStartedLevel = false;
	}

	/// <summary>
	/// Whether the level's water is frozen (a custom level with the Ice feature).
	/// </summary>
	public bool WaterToIce()
	{
		return gc.customLevel && customLevel != null && customLevel.levelFeatures.Contains("Ice");
	}

	/// <summary>
	/// Whether a Mayor is on this level (decided once the level has loaded).
	/// </summary>
	public bool LevelContainsMayor()
	{
		if (setLevelContainsMayor)
		{
			return levelContainsMayor;
		}
		levelContainsMayor = false;
		for (int i = 0; i < gc.agentList.Count; i++)
		{
			if (gc.agentList[i] != null && gc.agentList[i].agentName == "Mayor")
			{
				levelContainsMayor = true;
				break;
			}
		}
		if (gc.loadComplete)
		{
			setLevelContainsMayor = true;
		}
		return levelContainsMayor;
	}

	/// <summary>
	/// Starts the floor over: restartType 0 starts the run over from floor 1; any other type
	/// rebuilds the current floor with the run as it is (the level editor's test play).
	/// </summary>
	public void RestartGame(int restartType)
	{
		restartingGame = true;
		if (restartType == 0)
		{
			gc.sessionData.ClearData();
			gc.sessionDataBig.curLevel = 1;
			gc.sessionDataBig.curLevelEndless = 1;
			gc.sessionDataBig.curLevelActual = 1;
			randomSeedNum = 0;
		}
		gc.menuGUI.titleScreen = false;
		if (gc.sessionDataBig.curLevel == 0 && !gc.wasLevelEditing && !gc.debugMode)
		{
			gc.levelType = "HomeBase";
		}
		else if (gc.levelType != "Tutorial")
		{
			gc.levelType = "Normal";
		}
		gc.levelTransition.ChangeLevel();
	}

	/// <summary>
	/// Leaves the floor for the title menu (a multiplayer game is left too); the reason, when there
	/// is one to tell ("Disconnected", "Kicked", ...), is shown there.
	/// </summary>
	public void QuitToMainMenu(string reason)
	{
		quittingToMainMenu = true;
		gc.saveGame.SaveRun();
		bool leftGame = gc.multiplayerMode && gc.networkManagerB != null;
		if (leftGame)
		{
			// The game's leave path: a host takes down its match, server and lobby; a client tells
			// the host it left, then disconnects. Either way the network manager goes with its seats.
			NetworkManagerB nmB = gc.networkManagerB;
			if (gc.serverPlayer)
			{
				nmB.StopHostingExtra();
			}
			else
			{
				if (gc.playerAgent != null && UnityEngine.Networking.NetworkClient.active)
				{
					gc.playerAgent.objectMult.CallCmdQuitToMainMenu();
				}
				nmB.StopClientingExtra();
			}
			for (int i = 0; i < nmB.agentListSolid.Count; i++)
			{
				nmB.agentListSolid[i] = null;
			}
			// The floor is torn down as a local game and the next game gets a fresh network manager.
			gc.multiplayerMode = false;
			gc.serverPlayer = true;
		}
		// The run is over: the title floor and the next run start without its players.
		gc.sessionData.ClearData();
		gc.sessionData.gotData = false;
		gc.menuGUI.titleScreen = true;
		gc.levelTransition.ChangeLevel();
		if (leftGame)
		{
			gc.StartCoroutine(gc.RemakeNetworkManager());
		}
		quittingToMainMenu = false;
		if (reason != "" && reason != null && reason != "ChangedLanguage")
		{
			gc.menuGUI.notificationType = reason;
			gc.menuGUI.OpenNotification();
		}
	}

	/// <summary>
	/// A door or window stands at this world position: its wall tile is opened (clients building
	/// the host's level).
	/// </summary>
	public void ClearDoorWindowWalls(string wallType, float posX, float posY)
	{
		TileData tileData = tileInfo.GetTileData(new Vector2(posX, posY));
		tileData.wallMaterial = wallMaterialType.None;
		tileData.wallMaterialOffset = 0;
		tileData.wallMaterialOffsetTop = 0;
		tilemapWalls.ClearTile(tileData.posX, tileData.posY, 0);
		if (tileInfo.tilemapWallTops != null)
		{
			tileInfo.tilemapWallTops.ClearTile(tileData.posX, tileData.posY, 0);
		}
		tileInfo.BuildWallObject(tileData, null, true);
		Vector2 position = new Vector2(posX, posY);
		List<Vector2> positions = tileInfo.doorPositions;
		if (wallType == "WindowNS")
		{
			positions = tileInfo.windowPositionsNS;
		}
		else if (wallType == "WindowEW")
		{
			positions = tileInfo.windowPositionsEW;
		}
		if (!positions.Contains(position))
		{
			positions.Add(position);
		}
	}

	/// <summary>
	/// Assassins come for a player in debt (host only): one, plus one per 500 owed, up to three,
	/// arriving from a few tiles away and hostile to the player.
	/// </summary>
	public void SpawnAssassins(Agent targetAgent, int debtAmount, bool fromClient)
	{
		if (!gc.serverPlayer || targetAgent == null)
		{
			return;
		}
		int count = Mathf.Clamp(1 + debtAmount / 500, 1, 3);
		for (int i = 0; i < count; i++)
		{
			Vector2 spawnPos = tileInfo.FindLocationNearLocation(targetAgent.tr.position, null, 4f, 8f, true, false);
			Agent assassin = gc.spawnerMain.SpawnAgent(new Vector3(spawnPos.x, spawnPos.y, 0f), null, "Assassin");
			if (assassin == null)
			{
				continue;
			}
			assassin.relationships.SetRel(targetAgent, "Hateful");
			assassin.relationships.SetRelHate(targetAgent, 5);
		}
	}

	/// <summary>
	/// Host: when every player has finished the floor (multiplayer waits up to 30 s), the players
	/// are stored, the run moves on a floor and the next floor is built.
	/// </summary>
	public IEnumerator WaitForEveryoneToFinishLevel()
	{
		if (switchingLevel)
		{
			yield break;
		}
		if (gc.multiplayerMode)
		{
			float waited = 0f;
			while (!EveryoneFinished() && waited < 30f)
			{
				waited += Time.deltaTime;
				yield return null;
			}
		}
		switchingLevel = true;
		StorePlayers();
		gc.sessionDataBig.curLevel++;
		gc.sessionDataBig.curLevelEndless++;
		gc.sessionDataBig.curLevelActual++;
		gc.levelType = "Normal";
		if (gc.multiplayerMode)
		{
			gc.networkManagerUWP.WaitForClientsToExitLevel();
		}
		else
		{
			gc.levelTransition.ChangeLevel();
		}
	}

	/// <summary>
	/// Every player is stored in the session as at a floor's end (also when a run is saved).
	/// </summary>
	public void StorePlayers()
	{
		for (int i = 0; i < gc.playerAgentList.Count; i++)
		{
			Agent player = gc.playerAgentList[i];
			if (player == null)
			{
				continue;
			}
			// A player who left by the exit only looks dead (fakeDead) and goes on alive.
			if (player.fakeDead)
			{
				player.dead = false;
			}
			int playerNum = gc.multiplayerMode ? player.playerColor : player.isPlayer;
			if (playerNum > 0)
			{
				gc.sessionData.Store(playerNum, null, true);
			}
		}
	}

	private bool EveryoneFinished()
	{
		for (int i = 0; i < gc.playerAgentList.Count; i++)
		{
			Agent player = gc.playerAgentList[i];
			if (player != null && !player.finishedLevel && !player.dead && !player.ghost)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// The chunk records levels are built from with basic spawns: the game's own, then the ones saved
	/// from the level editor, the chunk being tested, the chunk packs in use and the custom level's
	/// (a later record replaces an earlier one of the same name).
	/// </summary>
	public void LoadChunkListBasic()
	{
		FindParts();
		chunkListBasic.Clear();
		if (chunkLoadBasic != null)
		{
			AddChunkRecords(chunkLoadBasic.chunkListBasic);
			AddChunkRecords(chunkLoadBasic.chunkListBasic2);
			AddChunkRecords(chunkLoadBasic.chunkListBasicTemp);
		}
		for (int i = 0; i < chunkPacks.Count; i++)
		{
			AddChunkRecords(chunkPacks[i].chunkList);
		}
		if (customLevel != null)
		{
			AddChunkRecords(customLevel.chunkList);
		}
		if (customCampaign != null)
		{
			for (int i = 0; i < customCampaign.levelList.Count; i++)
			{
				AddChunkRecords(customCampaign.levelList[i].chunkList);
			}
		}
	}

	private void AddChunkRecords(List<ChunkData> records)
	{
		if (records == null)
		{
			return;
		}
		for (int i = 0; i < records.Count; i++)
		{
			ChunkData record = records[i];
			if (record == null)
			{
				continue;
			}
			int existing = chunkListBasic.FindIndex(c => c.chunkName == record.chunkName);
			if (existing >= 0)
			{
				chunkListBasic[existing] = record;
			}
			else
			{
				chunkListBasic.Add(record);
			}
		}
	}
}
