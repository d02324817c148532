using System.Collections;
using System.Collections.Generic;
using Pathfinding;
using UnityEngine;

/// <summary>
/// The level's tile grid: tileArray holds a TileData per 0.64-unit cell (tile (0,0) centred on the
/// world origin) and the tile maps hold what is drawn on each layer. It answers questions about
/// places (which tile, indoors, a free spot nearby), changes tiles during play (walls destroyed,
/// liquids spilled, lakes, lights turned off) and keeps the lists the host sends to joining clients.
/// </summary>
public class TileInfo : MonoBehaviour
{
	public GameController gc;

	public TileData[,] tileArray;

	// Tile maps (scene references).
	public tk2dTileMap tilemapWalls;

	public tk2dTileMap tilemapWallsOriginal;

	public tk2dTileMap tilemapWallTops;

	public tk2dTileMap tilemapFloors;

	public tk2dTileMap tilemapFloors2;

	public tk2dTileMap tilemapFloors3;

	public tk2dTileMap tilemapFloors4;

	public tk2dTileMap tilemapLiquid;

	public tk2dTileMap tilemapShadows;

	public tk2dTileMap tilemapOutsideE;

	public tk2dTileMap tilemapOutsideW;

	public tk2dTileMap tilemapOverlays;

	// Streaming world: GetTileArray reports the section holding a tile here.
	public StreamingTileArray curStreamingTileArray;

	// Changes made during play, sent to clients that join later.
	public List<Vector2> destroyedWalls = new List<Vector2>();

	public List<Vector2> lakeTiles = new List<Vector2>();

	public List<Vector2> lakeLightLocations = new List<Vector2>();

	public List<Vector2> changedLakeColorTiles = new List<Vector2>();

	public List<byte> changedLakeColor = new List<byte>();

	public List<Vector2> waterTiles = new List<Vector2>();

	public List<Vector2> oilTiles = new List<Vector2>();

	public List<Vector2> oozeTiles = new List<Vector2>();

	public List<Vector2> oozeEdges = new List<Vector2>();

	public List<Vector2> doorPositions = new List<Vector2>();

	public List<Vector2> windowPositionsNS = new List<Vector2>();

	public List<Vector2> windowPositionsEW = new List<Vector2>();

	public List<string> simpleObjects = new List<string>();

	public List<Vector2> simpleObjectPositions = new List<Vector2>();

	public List<Vector2> bushShakingPositions = new List<Vector2>();

	public List<int> lightsOffList = new List<int>();

	public List<int> prisonsBroken = new List<int>();

	public List<GameObject> doorLightObstacles = new List<GameObject>();

	public List<TileData> conveyorBeltList = new List<TileData>();

	public List<Vector2> minimapUpdates = new List<Vector2>();

	public List<GameObject> lockdownZones = new List<GameObject>();

	public List<TileData> endOfFrameSetupTiles = new List<TileData>();

	// Wall rebuilding after walls change.
	public bool wallsDirtied;

	public int numWallsDirtied;

	public float wallsDirtiedTimer;

	public bool destroyingWallRpc;

	public bool justSetWallTop;

	public bool endOfFrameBuild;

	public bool justSettingUpWindow;

	public bool cantRegen;

	public int conveyorBeltPosition;

	// Lakes: how far the lake reaches from its origin tile on each side.
	public int lakeN;

	public int lakeS;

	public int lakeE;

	public int lakeW;

	public int lakeNTile;

	public int lakeSTile;

	public int lakeETile;

	public int lakeWTile;

	public int oozeMinimapCount;

	public int origX;

	public int origY;

	// Wall colliders built for wall tiles, by tile.
	private Dictionary<int, GameObject> wallObjects = new Dictionary<int, GameObject>();

	private void Awake()
	{
		gc = GameController.gameController;
		if (tilemapWallsOriginal == null)
		{
			tilemapWallsOriginal = tilemapWalls;
		}
		if (tileArray == null)
		{
			int size = 160;
			if (gc != null && gc.loadLevel != null)
			{
				size = gc.loadLevel.levelSizeAxis * 16;
			}
			tileArray = new TileData[size, size];
		}
		SetTilePositions();
	}

	private void Update()
	{
		if (wallsDirtied)
		{
			wallsDirtiedTimer -= Time.deltaTime;
			if (wallsDirtiedTimer <= 0f)
			{
				RebuildDirtyWalls();
			}
		}
	}

	// Every TileData knows its own grid position.
	private void SetTilePositions()
	{
		for (int x = 0; x < tileArray.GetLength(0); x++)
		{
			for (int y = 0; y < tileArray.GetLength(1); y++)
			{
				if (tileArray[x, y] == null)
				{
					tileArray[x, y] = new TileData();
				}
				tileArray[x, y].posX = x;
				tileArray[x, y].posY = y;
			}
		}
	}

	private int TileIndexX(float posX)
	{
		return Mathf.Clamp((int)System.Math.Floor((posX + 0.32f) / 0.64f), 0, tileArray.GetLength(0) - 1);
	}

	private int TileIndexY(float posY)
	{
		return Mathf.Clamp((int)System.Math.Floor((posY + 0.32f) / 0.64f), 0, tileArray.GetLength(1) - 1);
	}

	private Vector2 TileCenter(int x, int y)
	{
		return new Vector2((float)x * 0.64f, (float)y * 0.64f);
	}

	/// <summary>
	/// The tile under a world position (clamped to the grid).
	/// </summary>
	public TileData GetTileData(Vector3 myPos)
	{
		int x;
		int y;
		if (tilemapFloors != null)
		{
			tilemapFloors.GetTileAtPosition(myPos, out x, out y);
			x = Mathf.Clamp(x, 0, tileArray.GetLength(0) - 1);
			y = Mathf.Clamp(y, 0, tileArray.GetLength(1) - 1);
		}
		else
		{
			x = TileIndexX(myPos.x);
			y = TileIndexY(myPos.y);
		}
		TileData tileData = tileArray[x, y];
		if (tileData.posX != x || tileData.posY != y)
		{
			tileData.posX = x;
			tileData.posY = y;
		}
		return tileData;
	}

	/// <summary>
	/// The tile under a world position worked out from the grid alone (not from a tile map), for
	/// things that may not sit on the drawn map.
	/// </summary>
	public TileData GetTileData32(Vector3 myPos)
	{
		int x = TileIndexX(myPos.x);
		int y = TileIndexY(myPos.y);
		TileData tileData = tileArray[x, y];
		tileData.posX = x;
		tileData.posY = y;
		return tileData;
	}

	/// <summary>
	/// The tile under an agent's position; when that tile is water with no Water object of its own
	/// (a lake tile), the Water object of a neighbouring water tile is linked to it, so the tile
	/// knows the body of water it belongs to.
	/// </summary>
	public TileData GetTileDataAndNearWater(Agent agent, Vector3 myPos)
	{
		TileData tileData = GetTileData(myPos);
		if (tileData.water && tileData.waterReal == null)
		{
			for (int dx = -1; dx <= 1; dx++)
			{
				for (int dy = -1; dy <= 1; dy++)
				{
					int x = tileData.posX + dx;
					int y = tileData.posY + dy;
					if (x < 0 || y < 0 || x >= tileArray.GetLength(0) || y >= tileArray.GetLength(1))
					{
						continue;
					}
					TileData near = tileArray[x, y];
					if (near.water && near.waterReal != null)
					{
						tileData.waterReal = near.waterReal;
						tileData.waterRealID = near.waterRealID;
						return tileData;
					}
				}
			}
		}
		return tileData;
	}

	/// <summary>
	/// Streaming world: finds the streamed section holding tile (x, y) and reports it through
	/// curStreamingTileArray (null when none is loaded there).
	/// </summary>
	public void GetTileArray(int x, int y)
	{
		curStreamingTileArray = null;
		if (gc.streamingWorldController == null)
		{
			return;
		}
		List<StreamingTileArray> sections = gc.streamingWorldController.streamingTileArrays;
		for (int i = 0; i < sections.Count; i++)
		{
			StreamingTileArray section = sections[i];
			if (section.Contains(x, y))
			{
				curStreamingTileArray = section;
				return;
			}
		}
	}

	/// <summary>
	/// Inside a building: a tile of someone's property (a chunk's public area counts unless
	/// countPublicAreas is off) or of a prison.
	/// </summary>
	public bool IsIndoors(Vector3 myPos, bool countPublicAreas = true)
	{
		TileData tileData = GetTileData(myPos);
		if (tileData.prison > 0)
		{
			return true;
		}
		if (tileData.owner == 0)
		{
			return false;
		}
		if (tileData.owner == 88 && !countPublicAreas)
		{
			return false;
		}
		return true;
	}

	// A tile an agent can stand on.
	private bool IsFreeTile(TileData tileData)
	{
		return tileData.wallMaterial == wallMaterialType.None && !tileData.hole && !tileData.water && !tileData.dangerousToWalk && !tileData.tracks && tileData.floorMaterial != floorMaterialType.Hole;
	}

	/// <summary>
	/// A free spot between minDistance and maxDistance from center (tried ring by ring, random
	/// within a ring). With mustBeWalkable the spot's tile must be free; notIndoors keeps it out of
	/// buildings; notOnAgent keeps it off other agents; notNearDanger keeps it off dangers. Returns
	/// center when nothing fits.
	/// </summary>
	public Vector2 FindLocationNearLocation(Vector2 center, PlayfieldObject myObject = null, float minDistance = 0.32f, float maxDistance = 1.28f, bool mustBeWalkable = true, bool notIndoors = false, bool notOnAgent = false, bool notNearDanger = false)
	{
		if (maxDistance < minDistance)
		{
			maxDistance = minDistance;
		}
		for (float distance = minDistance; distance <= maxDistance + 0.001f; distance += 0.32f)
		{
			for (int attempt = 0; attempt < 12; attempt++)
			{
				float angle = Random.Range(0f, 360f) * (float)System.Math.PI / 180f;
				Vector2 spot = new Vector2(center.x + (float)System.Math.Cos(angle) * distance, center.y + (float)System.Math.Sin(angle) * distance);
				if (SpotFits(spot, myObject, mustBeWalkable, notIndoors, notOnAgent, notNearDanger))
				{
					return spot;
				}
			}
		}
		return center;
	}

	private bool SpotFits(Vector2 spot, PlayfieldObject myObject, bool mustBeWalkable, bool notIndoors, bool notOnAgent, bool notNearDanger)
	{
		if (spot.x < 0f || spot.y < 0f || spot.x > (float)(tileArray.GetLength(0) - 1) * 0.64f || spot.y > (float)(tileArray.GetLength(1) - 1) * 0.64f)
		{
			return false;
		}
		TileData tileData = GetTileData(spot);
		if (mustBeWalkable && !IsFreeTile(tileData))
		{
			return false;
		}
		if (notIndoors && IsIndoors(spot))
		{
			return false;
		}
		if (notOnAgent)
		{
			for (int i = 0; i < gc.agentList.Count; i++)
			{
				Agent agent = gc.agentList[i];
				if (agent != myObject && Vector2.Distance(agent.tr.position, spot) < 0.32f)
				{
					return false;
				}
			}
		}
		if (notNearDanger)
		{
			for (int i = 0; i < gc.dangerList.Count; i++)
			{
				Danger danger = gc.dangerList[i];
				if (danger != null && Vector2.Distance(danger.tr.position, spot) < 0.64f)
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// A free indoor spot for an agent to retreat to, nearest first; pass 0 looks in the agent's
	/// own property in its own chunk, pass 1 in its property anywhere, pass 2 in any property and
	/// pass 3 in any chunk. Vector2.zero when nothing is found.
	/// </summary>
	public Vector2 FindSafeIndoorChunk(Agent agent, int pass)
	{
		Vector2 agentPos = agent.tr.position;
		Vector2 best = Vector2.zero;
		float bestDistance = float.MaxValue;
		for (int x = 1; x < tileArray.GetLength(0) - 1; x++)
		{
			for (int y = 1; y < tileArray.GetLength(1) - 1; y++)
			{
				TileData tileData = tileArray[x, y];
				if (!IsFreeTile(tileData) || tileData.chunkID == 0)
				{
					continue;
				}
				bool fits;
				switch (pass)
				{
				case 0:
					fits = tileData.owner == agent.ownerID && tileData.chunkID == agent.startingChunk;
					break;
				case 1:
					fits = tileData.owner == agent.ownerID;
					break;
				case 2:
					fits = tileData.owner != 0 && tileData.owner != 88;
					break;
				default:
					fits = tileData.owner != 0 || tileData.prison == 0;
					break;
				}
				if (!fits)
				{
					continue;
				}
				Vector2 spot = TileCenter(x, y);
				float distance = Vector2.Distance(spot, agentPos);
				if (distance < bestDistance)
				{
					bestDistance = distance;
					best = spot;
				}
			}
		}
		return best;
	}

	/// <summary>
	/// The first thing of the given kind ("Wall", "ObjectReal", "ObjectRealSprite", "Hole", "Water",
	/// ...) whose collider covers the position; null when there is none.
	/// </summary>
	public GameObject IsOverlapping(Vector3 myPos, string overlapType)
	{
		Collider2D[] colliders = Physics2D.OverlapPointAll(myPos);
		for (int i = 0; i < colliders.Length; i++)
		{
			Collider2D collider = colliders[i];
			if (collider != null && collider.gameObject.activeInHierarchy && OverlapMatches(collider.gameObject, overlapType))
			{
				return collider.gameObject;
			}
		}
		if (overlapType == "Wall")
		{
			TileData tileData = GetTileData(myPos);
			GameObject wallObject;
			if (tileData.wallMaterial != wallMaterialType.None && wallObjects.TryGetValue(WallKey(tileData.posX, tileData.posY), out wallObject) && wallObject != null)
			{
				return wallObject;
			}
		}
		return null;
	}

	private bool OverlapMatches(GameObject overlapObject, string overlapType)
	{
		if (overlapObject.CompareTag(overlapType))
		{
			return true;
		}
		switch (overlapType)
		{
		case "Hole":
			return overlapObject.GetComponent<Hole>() != null;
		case "Water":
			return overlapObject.GetComponent<Water>() != null;
		default:
			return false;
		}
	}

	/// <summary>
	/// Like IsOverlapping for world objects; objectName narrows it to objects of that name ("Any"
	/// takes any).
	/// </summary>
	public GameObject IsOverlappingObject(Vector3 myPos, string overlapType, string objectName)
	{
		Collider2D[] colliders = Physics2D.OverlapPointAll(myPos);
		for (int i = 0; i < colliders.Length; i++)
		{
			Collider2D collider = colliders[i];
			if (collider == null || !collider.gameObject.activeInHierarchy || !OverlapMatches(collider.gameObject, overlapType))
			{
				continue;
			}
			if (objectName == "Any" || objectName == "" || objectName == null)
			{
				return collider.gameObject;
			}
			PlayfieldObject playfieldObject = collider.GetComponent<PlayfieldObject>();
			if (playfieldObject != null && playfieldObject.objectName == objectName)
			{
				return collider.gameObject;
			}
		}
		return null;
	}

	/// <summary>
	/// Walls changed: they are rebuilt (pathfinding) once delay seconds have passed without further
	/// changes.
	/// </summary>
	public void DirtyWalls(float delay = 0f)
	{
		wallsDirtied = true;
		numWallsDirtied++;
		if (delay > wallsDirtiedTimer)
		{
			wallsDirtiedTimer = delay;
		}
	}

	private void RebuildDirtyWalls()
	{
		wallsDirtied = false;
		numWallsDirtied = 0;
		wallsDirtiedTimer = 0f;
		if (AstarPath.active == null)
		{
			return;
		}
		AstarPath.active.data.gridGraph.GetNodes(delegate(GraphNode node)
		{
			Vector3 nodePos = (Vector3)node.position;
			TileData tileData = GetTileData(nodePos);
			node.Walkable = tileData.wallMaterial == wallMaterialType.None;
			return true;
		});
	}

	private int WallKey(int x, int y)
	{
		return x * 1000 + y;
	}

	/// <summary>
	/// Knocks down the wall at a world position: the tile loses its wall, the wall object goes, the
	/// change is remembered for joining clients and (unless this already came over the network)
	/// sent to the other players. Border walls cannot be destroyed.
	/// </summary>
	public void DestroyWallTileAtPosition(float posX, float posY, Vector3 objectPos, bool fromClient, Agent clientAgent, bool burntDown, bool makeNoise, bool spawnWreckage, Agent agentBody, bool sendOverNetwork = true)
	{
		int x = TileIndexX(posX);
		int y = TileIndexY(posY);
		TileData tileData = tileArray[x, y];
		if (tileData.wallMaterial == wallMaterialType.None || tileData.wallMaterial == wallMaterialType.Border)
		{
			return;
		}
		wallMaterialType oldMaterial = tileData.wallMaterial;
		Vector2 wallPos = TileCenter(x, y);
		tileData.wallMaterial = wallMaterialType.None;
		tileData.wallMaterialOffset = 0;
		tileData.wallMaterialOffsetTop = 0;
		tileData.wallFrontVariation = false;
		tilemapWalls.ClearTile(x, y, 0);
		if (tilemapWallTops != null)
		{
			tilemapWallTops.ClearTile(x, y, 0);
		}
		GameObject wallObject;
		if (wallObjects.TryGetValue(WallKey(x, y), out wallObject))
		{
			wallObjects.Remove(WallKey(x, y));
			gc.wallsList.Remove(wallObject);
			if (wallObject != null)
			{
				Object.Destroy(wallObject);
			}
		}
		if (!destroyedWalls.Contains(wallPos))
		{
			destroyedWalls.Add(wallPos);
		}
		if (spawnWreckage && !burntDown)
		{
			gc.spawnerMain.SpawnWreckagePileWall(new Vector3(wallPos.x, wallPos.y, 0f), oldMaterial.ToString(), false);
		}
		if (makeNoise && gc.serverPlayer)
		{
			gc.spawnerMain.SpawnNoise(new Vector3(wallPos.x, wallPos.y, 0f), 1f, null, null, agentBody);
		}
		if (gc.serverPlayer && agentBody != null && tileData.owner != 0)
		{
			gc.OwnCheckPosition(agentBody, wallPos, 1);
		}
		DirtyWalls(0.1f);
		if (gc.multiplayerMode && sendOverNetwork && !fromClient && gc.playerAgent != null)
		{
			gc.playerAgent.objectMult.DestroyWall(wallPos, objectPos, burntDown, makeNoise, agentBody);
		}
	}

	/// <summary>
	/// Water or oil poured on the floor at a world position.
	/// </summary>
	public void SpillLiquid(Vector2 myPos, string liquidType, bool sendOverNetwork)
	{
		TileData tileData = GetTileData(myPos);
		if (tileData.wallMaterial != wallMaterialType.None || tileData.hole || tileData.water)
		{
			return;
		}
		Vector2 tilePos = new Vector2(tileData.posX, tileData.posY);
		if (liquidType == "Oil")
		{
			tileData.spillOil = true;
			tileData.spillWater = false;
			waterTiles.Remove(tilePos);
			if (!oilTiles.Contains(tilePos))
			{
				oilTiles.Add(tilePos);
			}
			tilemapLiquid.SetTile(tileData.posX, tileData.posY, 0, 1);
		}
		else
		{
			tileData.spillWater = true;
			tileData.spillOil = false;
			oilTiles.Remove(tilePos);
			if (!waterTiles.Contains(tilePos))
			{
				waterTiles.Add(tilePos);
			}
			tilemapLiquid.SetTile(tileData.posX, tileData.posY, 0, 0);
		}
		minimapUpdates.Add(tilePos);
	}

	/// <summary>
	/// Ooze spilled on the floor at a world position.
	/// </summary>
	public void SpillOoze(Vector2 myPos)
	{
		TileData tileData = GetTileData(myPos);
		if (tileData.wallMaterial != wallMaterialType.None || tileData.hole || tileData.water)
		{
			return;
		}
		Vector2 tilePos = new Vector2(tileData.posX, tileData.posY);
		tileData.spillOoze = true;
		if (!oozeTiles.Contains(tilePos))
		{
			oozeTiles.Add(tilePos);
			oozeMinimapCount++;
		}
		tilemapLiquid.SetTile(tileData.posX, tileData.posY, 0, 2);
		minimapUpdates.Add(tilePos);
	}

	/// <summary>
	/// Turns the tile at a world position into lake water ("Water") or lake ice ("Ice").
	/// </summary>
	public void CreateLakeTile(Vector2 myPos, string waterName)
	{
		TileData tileData = GetTileData(myPos);
		Vector2 tilePos = new Vector2(tileData.posX, tileData.posY);
		if (waterName == "Ice")
		{
			tileData.ice = true;
			tileData.water = false;
			tileData.floorMaterial4 = floorMaterialType.Ice;
		}
		else
		{
			tileData.water = true;
			tileData.ice = false;
			tileData.floorMaterial4 = floorMaterialType.Water;
		}
		tileData.organic = false;
		tilemapFloors4.SetTile(tileData.posX, tileData.posY, 0, 1);
		if (!lakeTiles.Contains(tilePos))
		{
			lakeTiles.Add(tilePos);
		}
		gc.loadLevel.hasLakes = true;
	}

	/// <summary>
	/// The lights of a chunk go out (only the ones indoors when onlyIndoors is set).
	/// </summary>
	public void TurnOffLights(int chunkID, bool onlyIndoors)
	{
		for (int i = 0; i < gc.lightRealsList.Count; i++)
		{
			LightReal lightReal = gc.lightRealsList[i];
			if (lightReal == null || lightReal.startingChunk != chunkID)
			{
				continue;
			}
			if (onlyIndoors && !IsIndoors(lightReal.transform.position))
			{
				continue;
			}
			lightReal.gameObject.SetActive(false);
		}
		if (!lightsOffList.Contains(chunkID))
		{
			lightsOffList.Add(chunkID);
		}
	}

	/// <summary>
	/// A danger near a position went away: the pathfinding penalties of the dangers still around
	/// it are put back.
	/// </summary>
	public void RefreshPenalties(Vector3 myPos)
	{
		for (int i = 0; i < gc.dangerList.Count; i++)
		{
			Danger danger = gc.dangerList[i];
			if (danger == null || Vector2.Distance(danger.tr.position, myPos) > 5f)
			{
				continue;
			}
			GraphUpdateScene graphUpdate = danger.GetComponent<GraphUpdateScene>();
			if (graphUpdate != null)
			{
				graphUpdate.Apply();
			}
		}
	}

	/// <summary>
	/// A wandering agent whose situation changed picks its wander route again.
	/// </summary>
	public void DoWandererRepathSpecific(Agent agent)
	{
		if (agent == null || agent.dead)
		{
			return;
		}
		string defaultGoal = agent.defaultGoal;
		if (defaultGoal == "" || defaultGoal == null || defaultGoal == "None")
		{
			defaultGoal = "WanderFar";
		}
		agent.SetDefaultGoal(defaultGoal);
	}

	/// <summary>
	/// Draws every wall tile on the wall and wall-top maps from its material offsets (all tiles,
	/// or only the given ones).
	/// </summary>
	public void SetupWallTiles(bool onlyGiven, List<TileData> tilesToSetup)
	{
		if (onlyGiven && tilesToSetup != null)
		{
			for (int i = 0; i < tilesToSetup.Count; i++)
			{
				SetupWallTile(tilesToSetup[i]);
			}
			return;
		}
		// A new level's grid is made of blank tiles; each learns its position first.
		SetTilePositions();
		for (int x = 0; x < tileArray.GetLength(0); x++)
		{
			for (int y = 0; y < tileArray.GetLength(1); y++)
			{
				SetupWallTile(tileArray[x, y]);
			}
		}
	}

	private void SetupWallTile(TileData tileData)
	{
		int x = tileData.posX;
		int y = tileData.posY;
		if (tileData.wallMaterial == wallMaterialType.None)
		{
			tilemapWalls.ClearTile(x, y, 0);
			if (tilemapWallTops != null)
			{
				tilemapWallTops.ClearTile(x, y, 0);
			}
			return;
		}
		tilemapWalls.SetTile(x, y, 0, tileData.wallMaterialOffset);
		if (tilemapWallTops != null)
		{
			tilemapWallTops.SetTile(x, y, 0, tileData.wallMaterialOffsetTop);
		}
		if (tileData.wallMaterialOriginal == wallMaterialType.None)
		{
			tileData.wallMaterialOriginal = tileData.wallMaterial;
		}
	}

	/// <summary>
	/// Draws every floor tile from its material offsets on the floor layer it was laid on.
	/// </summary>
	public void SetupFloorTiles(bool onlyGiven, List<TileData> tilesToSetup)
	{
		if (onlyGiven && tilesToSetup != null)
		{
			for (int i = 0; i < tilesToSetup.Count; i++)
			{
				SetupFloorTile(tilesToSetup[i]);
			}
			return;
		}
		// A new level's grid is made of blank tiles; each learns its position first.
		SetTilePositions();
		for (int x = 0; x < tileArray.GetLength(0); x++)
		{
			for (int y = 0; y < tileArray.GetLength(1); y++)
			{
				SetupFloorTile(tileArray[x, y]);
			}
		}
	}

	private void SetupFloorTile(TileData tileData)
	{
		int x = tileData.posX;
		int y = tileData.posY;
		if (tileData.floorMaterial != floorMaterialType.None && tileData.floorMaterialOffset != 0)
		{
			tilemapFloors.SetTile(x, y, 0, tileData.floorMaterialOffset);
		}
		if (tileData.floorMaterial3 != floorMaterialType.None && tileData.floorMaterialOffset3 != 0)
		{
			tilemapFloors3.SetTile(x, y, 0, tileData.floorMaterialOffset3);
		}
		if (tileData.floorMaterial4 != floorMaterialType.None && tileData.floorMaterialOffset4 != 0)
		{
			tilemapFloors4.SetTile(x, y, 0, tileData.floorMaterialOffset4);
		}
	}

	/// <summary>
	/// Makes (or, with rebuild, remakes) the solid wall object of a wall tile: a tagged 0.64-unit box
	/// collider that blocks movement, sight and bullets. Tiles without a wall lose theirs.
	/// </summary>
	public GameObject BuildWallObject(TileData tileData, GameObject wallObject, bool rebuild)
	{
		int key = WallKey(tileData.posX, tileData.posY);
		GameObject existing;
		wallObjects.TryGetValue(key, out existing);
		if (tileData.wallMaterial == wallMaterialType.None)
		{
			if (existing != null)
			{
				wallObjects.Remove(key);
				gc.wallsList.Remove(existing);
				Object.Destroy(existing);
			}
			return null;
		}
		if (existing != null && !rebuild)
		{
			return existing;
		}
		if (existing != null)
		{
			gc.wallsList.Remove(existing);
			Object.Destroy(existing);
		}
		if (wallObject == null)
		{
			wallObject = new GameObject("Wall");
		}
		wallObject.name = "Wall (" + tileData.wallMaterial.ToString() + ")";
		wallObject.tag = "Wall";
		Vector2 wallPos = TileCenter(tileData.posX, tileData.posY);
		wallObject.transform.position = new Vector3(wallPos.x, wallPos.y, 0f);
		wallObject.isStatic = true;
		BoxCollider2D wallCollider = wallObject.GetComponent<BoxCollider2D>();
		if (wallCollider == null)
		{
			wallCollider = wallObject.AddComponent<BoxCollider2D>();
		}
		wallCollider.size = new Vector2(0.64f, 0.64f);
		if (tileData.wallMaterial == wallMaterialType.Glass || tileData.wallMaterial == wallMaterialType.Bars || tileData.wallMaterial == wallMaterialType.BarbedWire)
		{
			// See-through walls do not block the view.
			wallObject.layer = 0;
		}
		else
		{
			wallObject.layer = 8;
		}
		wallObjects[key] = wallObject;
		gc.wallsList.Add(wallObject);
		return wallObject;
	}

	/// <summary>
	/// Train tracks across the level: one row along a chunk seam, laid over the floor wherever there
	/// is no wall or hole.
	/// </summary>
	public void PlaceTracks()
	{
		LoadLevel loadLevel = gc.loadLevel;
		List<int> rows = new List<int>();
		for (int cellY = 1; cellY < loadLevel.levelSizeAxis; cellY++)
		{
			bool filledAbove = false;
			for (int cellX = 0; cellX < loadLevel.levelSizeAxis; cellX++)
			{
				if (loadLevel.mapChunkArray[cellX, cellY - 1].chunkID != 0 && loadLevel.mapChunkArray[cellX, cellY].chunkID != 0)
				{
					filledAbove = true;
					break;
				}
			}
			if (filledAbove)
			{
				rows.Add(cellY);
			}
		}
		if (rows.Count == 0)
		{
			return;
		}
		int row = rows[Random.Range(0, rows.Count)];
		// Cell row y covers tiles 159 - 16y down to 144 - 16y, so the seam above it is tile row
		// 160 - 16y (with the row just below).
		int tileY = 160 - row * 16;
		for (int x = 0; x < tileArray.GetLength(0); x++)
		{
			for (int y = tileY - 1; y <= tileY; y++)
			{
				if (y < 0 || y >= tileArray.GetLength(1))
				{
					continue;
				}
				TileData tileData = tileArray[x, y];
				if (tileData.chunkID == 0 || tileData.wallMaterial != wallMaterialType.None || tileData.hole || tileData.water)
				{
					continue;
				}
				tileData.tracks = true;
				tileData.dangerousToWalk = true;
				tilemapFloors3.SetTile(x, y, 0, 1);
			}
		}
	}

	/// <summary>
	/// Lockdown walls: where two chunks meet with an opening between them, a wall (kept inactive
	/// until a lockdown) closes the opening.
	/// </summary>
	public void PlaceLockdownWalls()
	{
		LoadLevel loadLevel = gc.loadLevel;
		gc.lockdownWallList.Clear();
		lockdownZones.Clear();
		for (int cellX = 0; cellX < loadLevel.levelSizeAxis; cellX++)
		{
			for (int cellY = 0; cellY < loadLevel.levelSizeAxis; cellY++)
			{
				if (loadLevel.mapChunkArray[cellX, cellY].chunkID == 0)
				{
					continue;
				}
				Transform lockdownParent = null;
				for (int i = 0; i < loadLevel.levelChunks.Count; i++)
				{
					Chunk chunk = loadLevel.levelChunks[i];
					if (chunk != null && chunk.chunkX == cellX && chunk.chunkY == cellY)
					{
						lockdownParent = chunk.transform;
						break;
					}
				}
				if (cellX + 1 < loadLevel.levelSizeAxis && loadLevel.mapChunkArray[cellX + 1, cellY].chunkID != 0)
				{
					int seamX = cellX * 16 + 15;
					for (int tileY = 159 - cellY * 16; tileY > 143 - cellY * 16; tileY--)
					{
						PlaceLockdownWall(seamX, tileY, lockdownParent);
					}
				}
				if (cellY + 1 < loadLevel.levelSizeAxis && loadLevel.mapChunkArray[cellX, cellY + 1].chunkID != 0)
				{
					int seamY = 144 - cellY * 16;
					for (int tileX = cellX * 16; tileX < cellX * 16 + 16; tileX++)
					{
						PlaceLockdownWall(tileX, seamY, lockdownParent);
					}
				}
			}
		}
	}

	// lockdownParent: the chunk the wall goes away with.
	private void PlaceLockdownWall(int x, int y, Transform lockdownParent)
	{
		if (x < 0 || y < 0 || x >= tileArray.GetLength(0) || y >= tileArray.GetLength(1))
		{
			return;
		}
		TileData tileData = tileArray[x, y];
		if (tileData.wallMaterial != wallMaterialType.None || tileData.hole || tileData.water || tileData.owner != 0)
		{
			return;
		}
		GameObject lockdownWall = new GameObject("LockdownWall");
		lockdownWall.tag = "Wall";
		Vector2 wallPos = TileCenter(x, y);
		lockdownWall.transform.position = new Vector3(wallPos.x, wallPos.y, 0f);
		lockdownWall.AddComponent<BoxCollider2D>().size = new Vector2(0.64f, 0.64f);
		if (lockdownParent != null)
		{
			lockdownWall.transform.SetParent(lockdownParent);
		}
		lockdownWall.SetActive(false);
		gc.lockdownWallList.Add(lockdownWall);
		lockdownZones.Add(lockdownWall);
	}
}
