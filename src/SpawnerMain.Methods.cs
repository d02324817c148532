/*
 * Creates the objects the game spawns while it runs: noises, bullets, spilled and wreckage items,
 * holes, water, conveyor belts, rubble piles, floor decals and per-object lights. Awake takes the
 * shared GameController and registers this spawner on it if none is set, and Start builds the
 * object pools when pooling is on. Most spawners take a prefab through the pooling Spawn extension
 * and fill in its fields. The area spawners (holes, water, belts) get a scale in tiles and turn it
 * into a world size with AreaSize, where one tile is 0.64 units. Only the server makes noises and
 * dangers; a client sends its noises on to the host.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public partial class SpawnerMain : MonoBehaviour
{
	private void Awake()
	{
		// The first SpawnerMain to wake becomes gc.spawnerMain, and any later one leaves it as it
		// is; gc and gr stay null if the GameController does not exist yet.
		gc = GameController.gameController;
		if (gc != null)
		{
			gr = gc.gameResources;
			if (gc.spawnerMain == null)
			{
				gc.spawnerMain = this;
			}
		}
	}

	private void Start()
	{
		// Awake leaves gr unset when gc was missing then, so gr is read again here.
		if (gr == null)
		{
			gr = gc.gameResources;
		}
		if (gc.objectPools)
		{
			StartCoroutine(CreatePoolsInitial());
		}
	}

	/// <summary>
	/// A noise agents nearby can hear. A client sends its own noises to the host, which makes them.
	/// </summary>
	public Noise SpawnNoise(Vector3 noisePos, float noiseVolume, PlayfieldObject source, string noiseType, Agent searchAgentSource, bool dontAttract = false, Agent targetAgent = null)
	{
		// On a client this always returns null, and callers must handle that; the host makes the
		// real Noise when the forwarded call reaches it.
		if (!gc.serverPlayer)
		{
			if (gc.multiplayerMode && gc.playerAgent != null)
			{
				// Objects go over the network as their net IDs, and a missing source, search agent
				// or target is sent as NetworkInstanceId.Invalid.
				NetworkInstanceId sourceID = (source != null) ? source.objectNetID : NetworkInstanceId.Invalid;
				NetworkInstanceId searchAgentSourceID = (searchAgentSource != null) ? searchAgentSource.objectNetID : NetworkInstanceId.Invalid;
				NetworkInstanceId targetAgentID = (targetAgent != null) ? targetAgent.objectNetID : NetworkInstanceId.Invalid;
				gc.playerAgent.objectMult.SpawnNoise(noisePos, noiseVolume, sourceID, noiseType, searchAgentSourceID, dontAttract, targetAgentID);
			}
			return null;
		}
		// The noise is always placed at z 0 whatever z the caller passes, and DoEnable runs before
		// the fields are filled in.
		Noise noise = noisePrefab.Spawn(new Vector3(noisePos.x, noisePos.y, 0f));
		noise.DoEnable();
		noise.noiseVolume = noiseVolume;
		noise.sourceObject = source;
		// A null noise type is stored as an empty string, so later code that compares noiseType
		// never sees null.
		noise.noiseType = (noiseType == null) ? "" : noiseType;
		noise.searchAgentSource = searchAgentSource;
		noise.dontAttract = dontAttract;
		noise.targetAgent = targetAgent;
		noise.objectName = "Noise";
		if (noise.noiseCollider != null)
		{
			// Volume 1 is heard within 2 tiles or so.
			noise.noiseCollider.radius = noiseVolume * 1.28f;
		}
		return noise;
	}

	public Fire SpawnFire(PlayfieldObject sourceObject, GameObject burningObject, Vector3 firePos, bool noObject, bool spawnOnClients, int fireNetID)
	{
		// Forwards to the fuller overload, with false for its two extra flags.
		return SpawnFire(sourceObject, burningObject, firePos, noObject, spawnOnClients, fireNetID, false, false);
	}

	public GameObject SpawnParticleEffect(string effectType, Vector3 particleEffectPos)
	{
		// Forwards with a last argument of 0.
		return SpawnParticleEffect(effectType, particleEffectPos, 0f);
	}

	public Danger SpawnDanger(PlayfieldObject playfieldObject, string dangerType, string dangerSize)
	{
		// Forwards with a null fourth argument.
		return SpawnDanger(playfieldObject, dangerType, dangerSize, null);
	}

	/// <summary>
	/// A bullet of the given kind at a position, fired by the given object (its shooter when that is
	/// an agent). The prefab variant follows the shooter's size: shrunk, mech or giant.
	/// </summary>
	public Bullet SpawnBullet(Vector3 bulletPos, bulletStatus bulletType, PlayfieldObject myPlayfieldObject, int bulletNetID)
	{
		// If the firing object is not an Agent, shooter is null, the size stays normal and
		// bullet.agent ends up null.
		Agent shooter = myPlayfieldObject as Agent;
		string size = "";
		// Only one size applies, in this order: shrunk beats a filled mech, which beats Giant. For
		// example, a shrunk agent in a mech gets the "S" prefab.
		if (shooter != null)
		{
			if (shooter.shrunk)
			{
				size = "S";
			}
			else if (shooter.mechFilled)
			{
				size = "M";
			}
			else if (shooter.statusEffects != null && shooter.statusEffects.hasStatusEffect("Giant"))
			{
				size = "B";
			}
		}
		// Fallback chain: the sized variant of this kind, then the normal variant of this kind,
		// then the generic bulletPrefab. Only when all three are unassigned does this log an error
		// and return null.
		Bullet prefab = GetBulletPrefab(bulletType, size);
		if (prefab == null)
		{
			prefab = GetBulletPrefab(bulletType, "");
		}
		if (prefab == null)
		{
			prefab = bulletPrefab;
		}
		if (prefab == null)
		{
			Debug.LogError("No bullet prefab for " + bulletType.ToString());
			return null;
		}
		// Unlike noises, the bullet keeps the z it is given.
		Bullet bullet = prefab.Spawn(new Vector3(bulletPos.x, bulletPos.y, bulletPos.z));
		bullet.agent = shooter;
		// -1 asks for a new ID from the shared counter. For example, if gc.bulletCount is 7, this
		// bullet gets 7 and the counter becomes 8. Any other value is used as given.
		if (bulletNetID == -1)
		{
			bulletNetID = gc.bulletCount;
			gc.bulletCount++;
		}
		bullet.bulletNetID = bulletNetID;
		bullet.objectName = "Bullet";
		return bullet;
	}

	private Bullet GetBulletPrefab(bulletStatus bulletType, string size)
	{
		// Returns null when the chosen field is unassigned in the inspector, and SpawnBullet then
		// falls back.
		switch (bulletType)
		{
		case bulletStatus.Normal:
			return PickSize(size, bulletNormalPrefab, bulletNormalPrefab_S, bulletNormalPrefab_M, bulletNormalPrefab_B);
		case bulletStatus.Shotgun:
			return PickSize(size, bulletShotgunPrefab, bulletShotgunPrefab_S, bulletShotgunPrefab_M, bulletShotgunPrefab_B);
		case bulletStatus.Revolver:
			return PickSize(size, bulletRevolverPrefab, bulletRevolverPrefab_S, bulletRevolverPrefab_M, bulletRevolverPrefab_B);
		case bulletStatus.Water:
			return PickSize(size, bulletWaterPrefab, bulletWaterPrefab_S, bulletWaterPrefab_M, bulletWaterPrefab_B);
		case bulletStatus.Water2:
			return PickSize(size, bulletWater2Prefab, bulletWater2Prefab_S, bulletWater2Prefab_M, bulletWater2Prefab_B);
		case bulletStatus.WaterPistol:
			return PickSize(size, bulletWaterPistolPrefab, bulletWaterPistolPrefab_S, bulletWaterPistolPrefab_M, bulletWaterPistolPrefab_B);
		case bulletStatus.FireExtinguisher:
			return PickSize(size, bulletFireExtinguisherPrefab, bulletFireExtinguisherPrefab_S, bulletFireExtinguisherPrefab_M, bulletFireExtinguisherPrefab_B);
		case bulletStatus.LeafBlower:
			return PickSize(size, bulletLeafBlowerPrefab, bulletLeafBlowerPrefab_S, bulletLeafBlowerPrefab_M, bulletLeafBlowerPrefab_B);
		case bulletStatus.ResearchGun:
			return PickSize(size, bulletResearchGunPrefab, bulletResearchGunPrefab_S, bulletResearchGunPrefab_M, bulletResearchGunPrefab_B);
		case bulletStatus.Fire:
			return PickSize(size, bulletFirePrefab, bulletFirePrefab_S, bulletFirePrefab_M, bulletFirePrefab_B);
		case bulletStatus.Taser:
			return PickSize(size, bulletTaserPrefab, bulletTaserPrefab_S, bulletTaserPrefab_M, bulletTaserPrefab_B);
		case bulletStatus.FreezeRay:
			return PickSize(size, bulletFreezeRayPrefab, bulletFreezeRayPrefab_S, bulletFreezeRayPrefab_M, bulletFreezeRayPrefab_B);
		case bulletStatus.Laser:
			return PickSize(size, bulletLaserPrefab, bulletLaserPrefab_S, bulletLaserPrefab_M, bulletLaserPrefab_B);
		case bulletStatus.Shrink:
			return PickSize(size, bulletShrinkPrefab, bulletShrinkPrefab_S, bulletShrinkPrefab_M, bulletShrinkPrefab_B);
		case bulletStatus.ZombieSpit:
			return PickSize(size, bulletZombieSpitPrefab, bulletZombieSpitPrefab_S, bulletZombieSpitPrefab_M, bulletZombieSpitPrefab_B);
		case bulletStatus.MindControl:
			return PickSize(size, bulletMindControlPrefab, bulletMindControlPrefab_S, bulletMindControlPrefab_M, bulletMindControlPrefab_B);
		case bulletStatus.Rocket:
			return PickSize(size, bulletRocketPrefab, bulletRocketPrefab_S, bulletRocketPrefab_M, bulletRocketPrefab_B);
		case bulletStatus.Tranquilizer:
			return PickSize(size, bulletTranquilizerPrefab, bulletTranquilizerPrefab_S, bulletTranquilizerPrefab_M, bulletTranquilizerPrefab_B);
		case bulletStatus.GhostBlaster:
			// Ghost blaster bullets have one prefab and ignore the size.
			return bulletGhostBlasterPrefab;
		default:
			// A kind with no case of its own uses the generic bullet prefab set.
			return PickSize(size, bulletPrefab, bulletPrefab_S, bulletPrefab_M, bulletPrefab_B);
		}
	}

	private Bullet PickSize(string size, Bullet normal, Bullet small, Bullet mech, Bullet big)
	{
		// Any size other than "S", "M" or "B" gives the normal prefab, including the empty string
		// SpawnBullet uses for normal shooters.
		switch (size)
		{
		case "S":
			return small;
		case "M":
			return mech;
		case "B":
			return big;
		default:
			return normal;
		}
	}

	/// <summary>
	/// An item dropped out of something: it lands a little away from the spot, in a random direction.
	/// </summary>
	public Item SpillItem(Vector3 itemPos, InvItem item, PlayfieldObject spillSource, bool actionsAfterDrop)
	{
		Vector2 spillPos = new Vector2(itemPos.x, itemPos.y);
		if (gc.tileInfo != null)
		{
			// Without tileInfo the item lands exactly on the given x and y.
			spillPos = gc.tileInfo.FindLocationNearLocation(spillPos, spillSource, 0.32f, 0.64f, true, false);
		}
		// Only an Agent source becomes the item's owner; any other source gives a null owner.
		Agent owner = spillSource as Agent;
		return SpawnItem(new Vector3(spillPos.x, spillPos.y, 0f), item, actionsAfterDrop, owner, true);
	}

	/// <summary>
	/// Shows the item's picture on its sprite.
	/// </summary>
	public void SpawnItemSprite(InvItem invItem, tk2dSprite itemSprite, Item item)
	{
		// This writes back to the InvItem itself, so a nameless sprite becomes the item name for
		// good, even when no sprite is passed in.
		if (invItem.spriteName == "" || invItem.spriteName == null)
		{
			invItem.spriteName = invItem.invItemName;
		}
		if (itemSprite == null)
		{
			return;
		}
		itemSprite.SetSprite(invItem.spriteName);
		// The sprite's color is reset to white, since a sprite may still carry an earlier tint.
		itemSprite.color = Color.white;
		if (item != null)
		{
			item.spriteName = invItem.spriteName;
		}
	}

	/// <summary>
	/// A hole over an area (scale in tiles), made once the level's floors are laid (atLevelStart) or
	/// at the end of this frame; it is a danger agents keep away from.
	/// </summary>
	public IEnumerator SpawnHoleLate(GameObject holeSpawner, Vector3 holePos, Vector3 holeScale, Quaternion holeRotation, bool atLevelStart, bool noDanger)
	{
		// This is a coroutine and does nothing unless run with StartCoroutine. At level start it
		// waits for as long as the level has started its second load step but not its further
		// setup, and in every other case it waits one frame.
		if (atLevelStart)
		{
			while (!gc.loadLevel.startedSetupMore && gc.loadLevel.startedLoadStuff2)
			{
				yield return null;
			}
		}
		else
		{
			yield return null;
		}
		// The hole is always created unrotated at z -0.7, so holeRotation is used only to swap its
		// sides in AreaSize.
		GameObject holeObject = Object.Instantiate<GameObject>(holePrefab, new Vector3(holePos.x, holePos.y, -0.7f), Quaternion.Euler(0f, 0f, 0f));
		Hole hole = holeObject.GetComponent<Hole>();
		BoxCollider2D holeCollider = holeObject.GetComponent<BoxCollider2D>();
		Vector2 size = AreaSize(holeScale, holeRotation);
		// The hit box is trimmed by a tile in width and three quarters of a tile in height, and
		// the object is then raised 0.24. For example, a 3 by 2 tile hole unturned is 1.92 by 1.28
		// and gets a 1.28 by 0.8 collider.
		holeCollider.size = new Vector2(size.x - 0.64f, size.y - 0.48f);
		holeObject.transform.position = new Vector3(holeObject.transform.position.x, holeObject.transform.position.y + 0.24f, holeObject.transform.position.z);
		Transform noWalkZone = holeObject.transform.Find("HoleNoWalkZone");
		if (noWalkZone != null)
		{
			// The no-walk zone is the trimmed box grown by one tile each way, 1.92 by 1.44 in the
			// example above.
			noWalkZone.GetComponent<BoxCollider2D>().size = new Vector2(holeCollider.size.x + 0.64f, holeCollider.size.y + 0.64f);
		}
		if (!noDanger)
		{
			SpawnDanger(hole, "Hole", "HoleSize");
		}
		hole.transform.SetParent(gc.holesNest.transform);
		if (holeSpawner != null)
		{
			// The placeholder that asked for the hole is destroyed only after the hole is fully
			// set up.
			Object.Destroy(holeSpawner);
		}
	}

	/// <summary>
	/// The world size of an area given in tiles; a turned area has its sides swapped.
	/// </summary>
	private Vector2 AreaSize(Vector3 scaleInTiles, Quaternion rotation)
	{
		// Only the quaternion's z component is tested. A 90° turn about z has z ≈ 0.707 and swaps
		// the sides, so a 3 by 1 area becomes 0.64 by 1.92; no turn, or a turn with negative z,
		// keeps them.
		if (rotation.z > 0f)
		{
			return new Vector2(scaleInTiles.y * 0.64f, scaleInTiles.x * 0.64f);
		}
		return new Vector2(scaleInTiles.x * 0.64f, scaleInTiles.y * 0.64f);
	}

	/// <summary>
	/// The Water object covering an area of water tiles (scale in tiles).
	/// </summary>
	public Water SpawnWater(GameObject waterSpawner, Vector3 waterPos, Vector3 waterScale, Quaternion waterRotation, bool atLevelStart, Chunk myChunk)
	{
		GameObject waterObject;
		// Without a prefab a bare trigger object with a Water component is built, so the steps
		// below work either way.
		if (waterPrefab != null)
		{
			waterObject = Object.Instantiate<GameObject>(waterPrefab, new Vector3(waterPos.x, waterPos.y, 0f), Quaternion.Euler(0f, 0f, 0f));
		}
		else
		{
			waterObject = new GameObject("Water");
			waterObject.transform.position = new Vector3(waterPos.x, waterPos.y, 0f);
			waterObject.AddComponent<BoxCollider2D>().isTrigger = true;
			waterObject.AddComponent<Water>();
		}
		Water water = waterObject.GetComponent<Water>();
		Vector2 size = AreaSize(waterScale, waterRotation);
		BoxCollider2D waterCollider = waterObject.GetComponent<BoxCollider2D>();
		// A null check is kept because a prefab may lack the collider.
		if (waterCollider != null)
		{
			waterCollider.size = size;
		}
		if (myChunk != null)
		{
			water.startingChunk = myChunk.chunkID;
			water.startingChunkReal = myChunk;
			water.hasStartingChunkReal = true;
		}
		// The tiles the water covers.
		for (float x = waterPos.x - size.x / 2f + 0.32f; x < waterPos.x + size.x / 2f; x += 0.64f)
		{
			for (float y = waterPos.y - size.y / 2f + 0.32f; y < waterPos.y + size.y / 2f; y += 0.64f)
			{
				TileData tileData = gc.tileInfo.GetTileData(new Vector2(x, y));
				water.waterTiles.Add(new Vector2(tileData.posX, tileData.posY));
			}
		}
		// Only the server makes the danger, and home base levels never get one.
		if (gc.levelType != "HomeBase" && gc.serverPlayer)
		{
			SpawnDanger(water, "Water", "Water");
		}
		if (waterSpawner != null)
		{
			Object.Destroy(waterSpawner);
		}
		return water;
	}

	/// <summary>
	/// The belt object moving things over an area of belt tiles (scale in tiles) in a direction.
	/// </summary>
	public ConveyorBelt SpawnConveyorBelt(GameObject beltSpawner, Vector3 beltPos, Vector3 beltScale, Quaternion beltRotation, string beltDirection, bool atLevelStart, Chunk myChunk)
	{
		GameObject beltObject;
		if (conveyorBeltPrefab != null)
		{
			beltObject = Object.Instantiate<GameObject>(conveyorBeltPrefab, new Vector3(beltPos.x, beltPos.y, 0f), Quaternion.Euler(0f, 0f, 0f));
		}
		else
		{
			beltObject = new GameObject("ConveyorBelt");
			beltObject.transform.position = new Vector3(beltPos.x, beltPos.y, 0f);
			// Without a prefab a bare trigger object is built, with ObjectMultGeneric added before
			// ConveyorBelt.
			beltObject.AddComponent<BoxCollider2D>().isTrigger = true;
			beltObject.AddComponent<ObjectMultGeneric>();
			beltObject.AddComponent<ConveyorBelt>();
		}
		ConveyorBelt conveyorBelt = beltObject.GetComponent<ConveyorBelt>();
		Vector2 size = AreaSize(beltScale, beltRotation);
		BoxCollider2D beltCollider = beltObject.GetComponent<BoxCollider2D>();
		if (beltCollider != null)
		{
			beltCollider.size = size;
		}
		conveyorBelt.direction = beltDirection;
		// The belt's bounds are its world rectangle. For example, a belt at x 1 that is 1.28 wide
		// spans 0.36 to 1.64.
		conveyorBelt.minX = beltPos.x - size.x / 2f;
		conveyorBelt.maxX = beltPos.x + size.x / 2f;
		conveyorBelt.minY = beltPos.y - size.y / 2f;
		conveyorBelt.maxY = beltPos.y + size.y / 2f;
		if (myChunk != null)
		{
			conveyorBelt.startingChunk = myChunk.chunkID;
			conveyorBelt.startingChunkReal = myChunk;
			conveyorBelt.hasStartingChunkReal = true;
			conveyorBelt.startingChunkRealDescription = myChunk.description;
		}
		if (gc.multiplayerMode && gc.serverPlayer)
		{
			// Only the host of a multiplayer game network-spawns the belt, so that clients get it
			// too.
			NetworkServer.Spawn(beltObject);
		}
		if (beltSpawner != null)
		{
			Object.Destroy(beltSpawner);
		}
		return conveyorBelt;
	}

	/// <summary>
	/// A piece of wreckage (debris or giblet) flying off from something that was destroyed.
	/// </summary>
	public Item SpawnWreckage(Vector3 wreckagePos, InvItem wreckageItem, PlayfieldObject source, PlayfieldObject hitBy, bool streamingSave)
	{
		// The source item is never changed; the spawned piece is a new single-count InvItem with
		// the same name and sprite.
		InvItem piece = new InvItem();
		piece.invItemName = wreckageItem.invItemName;
		piece.invItemCount = 1;
		piece.SetupDetails(false);
		piece.spriteName = wreckageItem.spriteName;
		// Each axis is shifted by up to half a tile, so pieces from one spot scatter.
		Vector2 offset = new Vector2(Random.Range(-0.32f, 0.32f), Random.Range(-0.32f, 0.32f));
		// Wreckage has no owner, and dropping it does not run the after-drop actions.
		Item item = SpawnItem(new Vector3(wreckagePos.x + offset.x, wreckagePos.y + offset.y, 0f), piece, false, null, streamingSave);
		// Item.FakeStart (run by SpawnItem) has already listed it as wreckage.
		if (!gc.wreckageList.Contains(item))
		{
			gc.wreckageList.Add(item);
		}
		return item;
	}

	/// <summary>
	/// The rubble left where a wall was knocked down.
	/// </summary>
	public GameObject SpawnWreckagePileWall(Vector3 pilePos, string wallName, bool streamingSave)
	{
		if (wreckage2Prefab == null)
		{
			// Returns null, and spawns nothing, when no pile prefab is set.
			return null;
		}
		GameObject pile = wreckage2Prefab.Spawn(new Vector3(pilePos.x, pilePos.y, 0f));
		pile.name = "WreckagePile" + wallName;
		if (itemTransform != null)
		{
			pile.transform.SetParent(itemTransform);
		}
		// Piles go into wreckageList2, kept apart from the item wreckage in wreckageList.
		gc.wreckageList2.Add(pile);
		return pile;
	}

	/// <summary>
	/// The giblets left where an agent burst.
	/// </summary>
	public void SpawnWreckagePileGibs(Vector3 pilePos, bool streamingSave)
	{
		InvItem giblet = new InvItem();
		giblet.invItemName = "Giblet";
		giblet.SetupDetails(false);
		// Five giblets in all: one with the default sprite, then one each for Giblet2 to Giblet5.
		// SpawnWreckage copies the InvItem into a new one every time, so the same giblet InvItem
		// can be reused with a new sprite loaded between spawns.
		SpawnWreckage(pilePos, giblet, null, null, streamingSave);
		for (int i = 2; i <= 5; i++)
		{
			giblet.LoadItemSprite("Giblet" + i.ToString());
			SpawnWreckage(pilePos, giblet, null, null, streamingSave);
		}
	}

	/// <summary>
	/// A mark on the floor (blood and the like).
	/// </summary>
	public GameObject SpawnFloorDecal(Vector3 decalPos, string decalType)
	{
		if (floorDecalPrefab == null)
		{
			return null;
		}
		// decalType is both the decal object's name and the sprite it shows.
		GameObject decal = floorDecalPrefab.Spawn(new Vector3(decalPos.x, decalPos.y, -0.1f));
		decal.name = decalType;
		tk2dSprite decalSprite = decal.GetComponentInChildren<tk2dSprite>();
		if (decalSprite != null)
		{
			decalSprite.SetSprite(decalType);
		}
		gc.floorDecalsList.Add(decal);
		return decal;
	}

	/// <summary>
	/// Gives an agent or object its own light, unless the lighting is off, it has one already or
	/// (agents) it has none with the current lighting.
	/// </summary>
	private void SetLighting2(PlayfieldObject myObject)
	{
		// If the object already has a light, it keeps it, so calling this again never adds a
		// second light.
		if (gc.lightingType == "None" || myObject == null || myObject.lightReal != null)
		{
			return;
		}
		// Agents are told apart by their type string and then cast, and object agents never get
		// their own light.
		if (myObject.playfieldObjectType == "Agent")
		{
			Agent agent = (Agent)myObject;
			if (!agent.hasLight || agent.objectAgent)
			{
				return;
			}
			SpawnLightReal(agent.tr.position, agent, 1);
		}
		else
		{
			SpawnLightReal(myObject.tr.position, myObject, 1);
		}
	}
}
