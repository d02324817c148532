using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The prefabs the level build and the spawned agents reach through SpawnerMain and LoadLevel,
/// made once at boot and linked to each MainGame scene's spawner.
/// </summary>
public static class LevelPrefabs
{
	public static GameObject agentHealthBar;

	public static GameObject operatingBar;

	public static GameObject playerIndicator;

	public static void Create()
	{
		agentHealthBar = EngineHost.CreatePrefab("AgentHealthBar");
		agentHealthBar.AddComponent<AgentHealthBar>();
		Build.Child<Image>(agentHealthBar.transform, "Bar");
		operatingBar = EngineHost.CreatePrefab("OperatingBar");
		operatingBar.AddComponent<OperatingBar>();
		Build.Child<Image>(operatingBar.transform, "Bar");
		playerIndicator = EngineHost.CreatePrefab("PlayerIndicator");
		playerIndicator.AddComponent<PlayerIndicator>();
		Build.Label(playerIndicator.transform, "Text");
		Build.Child<Image>(playerIndicator.transform, "Image");
		SpawnerPrefabs.Create();
		foreach (GameObject prefab in new GameObject[] { agentHealthBar, operatingBar, playerIndicator })
		{
			Build.Deserialize(prefab);
		}
	}

	public static void Link(GameController gc)
	{
		SpawnerMain spawnerMain = gc.spawnerMain;
		spawnerMain.agentPrefab = Prefabs.agent;
		spawnerMain.agentPlayerPrefab = Prefabs.agentPlayer;
		spawnerMain.objectAgentPrefab = Prefabs.objectAgent;
		spawnerMain.soundHelperPrefab = Prefabs.soundHelper;
		spawnerMain.agentHealthBarPrefab = agentHealthBar;
		spawnerMain.operatingBarPrefab = operatingBar;
		spawnerMain.playerIndicatorPrefab = playerIndicator;
		SpawnerPrefabs.Link(spawnerMain);
		LoadLevel loadLevel = gc.scriptObject.GetComponent<LoadLevel>();
		loadLevel.itemPrefab = SpawnerPrefabs.Get("itemPrefab");
		loadLevel.agentPrefab = Prefabs.agent;
		gc.readChunks.chunkPrefab = Prefabs.emptyChunk;
	}

	/// <summary>
	/// The level's tile maps (walls, floors, liquid, shadows, overlays) that TileInfo and LoadLevel
	/// draw into, and the objects the spawner parents what it spawns to.
	/// </summary>
	public static GameObject TileMaps(GameController gc)
	{
		GameObject maps = Build.Obj("TileMaps", null, false);
		TileInfo tileInfo = gc.scriptObject.GetComponent<TileInfo>();
		foreach (string field in new string[]
		{
			"tilemapWalls", "tilemapWallTops", "tilemapFloors", "tilemapFloors2", "tilemapFloors3", "tilemapFloors4",
			"tilemapLiquid", "tilemapShadows", "tilemapOutsideE", "tilemapOutsideW", "tilemapOverlays"
		})
		{
			Build.Make(tileInfo, field, maps.transform);
		}
		foreach (string field in new string[]
		{
			"explosionTransform", "gasTransform", "itemTransform", "bombsFallingTransform", "lightTransform",
			"particleEffectTransform", "UIAnimTransform"
		})
		{
			Build.Make(gc.spawnerMain, field, maps.transform);
		}
		return maps;
	}
}
