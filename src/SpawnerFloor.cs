/*
 * Turns a rectangular floor spawner into per-tile floor data. spawn walks the renderer's bounds in
 * 0.64-unit steps, maps the floor name to a material type and offset for each tile, and writes
 * tile flags and one of three tilemaps. It then builds a single follow-up object for the whole
 * area (a late hole, a Water body, a conveyor belt or an owner property collider) and destroys the
 * spawner. SetExtraFloorParams is the shared step that records owner, prison and material on the
 * base layer, used for layer-0 floors and the clear and arena variants. The floorLayer, prison and
 * direction fields are read during spawn, and some floor names overwrite floorLayer as they go.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SpawnerFloor : Spawner
{
	protected override void Awake()
	{
		base.Awake();
		this.spawnerType = "Floor";
	}

	/// <summary>
	/// The name can be rewritten twice before any tile is touched: FlamePit becomes Hole on theme
	/// 2, and Water becomes Ice when the level asks. Every later branch, including the dispatch
	/// after the loop, uses the rewritten name.
	/// </summary>
	public override void spawn(string floorName)
	{
		if (this.gc.levelTheme == 2)
		{
			if (floorName == "FlamePit")
			{
				floorName = "Hole";
			}
		}
		// The renderer bounds give the world rectangle to fill, so the area follows the object's
		// scale and rotation.
		Renderer floorRenderer = base.transform.gameObject.GetComponent<Renderer>();
		float minX = floorRenderer.bounds.min.x;
		float maxX = floorRenderer.bounds.max.x;
		float minY = floorRenderer.bounds.min.y;
		float maxY = floorRenderer.bounds.max.y;
		int tileX = 0;
		int tileY = 0;
		List<TileData> beltTiles = new List<TileData>();
		List<GameObject> beltImages = new List<GameObject>();
		List<Vector2> waterTiles = new List<Vector2>();
		if (floorName == "Water")
		{
			if (this.gc.loadLevel.WaterToIce())
			{
				floorName = "Ice";
			}
		}
		// Sampling starts half a tile (0.32) inside the minimum corner and steps a full tile
		// (0.64), so each sample lands on a tile centre. Example: x bounds 0 to 1.28 give samples
		// 0.32 and 0.96, then 1.6 ends the row, so there are two columns.
		float posX = minX + 0.32f;
		while (posX < maxX)
		{
			float posY = minY + 0.32f;
			while (posY < maxY)
			{
				int materialOffset = 0;
				// Each sample is rounded to two decimals and written back, so float error from the
				// repeated 0.64 additions does not build up before the position is mapped to a
				// tile.
				posX = Mathf.Round(posX * 100f) / 100f;
				posY = Mathf.Round(posY * 100f) / 100f;
				this.tilemapFloors.GetTileAtPosition(new Vector2(posX, posY), out tileX, out tileY);
				// An index above 159 on either axis means the spawner lies outside the tile array.
				// The spawner logs its chunk, marks itself spawned and is destroyed with no
				// further writes, but tiles from earlier samples keep their changes.
				if (tileX > 159 || tileY > 159)
				{
					UnityEngine.Debug.LogError(this.ToString() + " (Floor) out of bounds in " + base.transform.parent.GetComponent<Chunk>()?.ToString());
					this.spawned = true;
					UnityEngine.Object.Destroy(base.gameObject);
					return;
				}
				// A name with no matching case leaves the type None and the offset 0.
				floorMaterialType materialType = floorMaterialType.None;
				switch (floorName)
				{
				case "":
					materialOffset = 0;
					materialType = floorMaterialType.None;
					break;
				// The Normal offset depends on levelTheme: themes 3 and 5 share one value, theme 4
				// has its own, and every other theme uses the default.
				case "Normal":
					if (this.gc.levelTheme == 3 || this.gc.levelTheme == 5)
					{
						materialOffset = 924;
					}
					else if (this.gc.levelTheme == 4)
					{
						materialOffset = 1184;
					}
					else
					{
						materialOffset = 110;
					}
					materialType = floorMaterialType.Normal;
					break;
				case "MetalFloor":
					materialOffset = 86;
					materialType = floorMaterialType.MetalFloor;
					break;
				case "GreyTile":
					materialOffset = 13;
					materialType = floorMaterialType.GreyTile;
					break;
				case "PurpleRug":
					materialOffset = 556;
					materialType = floorMaterialType.PurpleRug;
					break;
				case "BlueRug":
					materialOffset = 252;
					materialType = floorMaterialType.BlueRug;
					break;
				case "DarkBlueRug":
					materialOffset = 272;
					materialType = floorMaterialType.DarkBlueRug;
					break;
				case "GreenRug":
					materialOffset = 212;
					materialType = floorMaterialType.GreenRug;
					break;
				case "RedRug":
					materialOffset = 232;
					materialType = floorMaterialType.RedRug;
					break;
				case "BathroomTile":
					materialOffset = 46;
					materialType = floorMaterialType.BathroomTile;
					break;
				case "Checkerboard":
					materialOffset = 66;
					materialType = floorMaterialType.Checkerboard;
					break;
				case "Checkerboard2":
					materialOffset = 1356;
					materialType = floorMaterialType.Checkerboard2;
					break;
				case "OfficeFloor":
					materialOffset = 456;
					materialType = floorMaterialType.OfficeFloor;
					break;
				case "CasinoFloor":
					materialOffset = 152;
					materialType = floorMaterialType.CasinoFloor;
					break;
				case "HideoutFloor":
					materialOffset = 172;
					if (this.gc.levelTheme == 1)
					{
						materialOffset = 476;
					}
					materialType = floorMaterialType.HideoutFloor;
					break;
				case "BankFloor":
					if (this.gc.levelTheme == 5)
					{
						materialOffset = 1356;
					}
					else
					{
						materialOffset = 172;
					}
					materialType = floorMaterialType.BankFloor;
					break;
				case "HospitalFloor":
					materialOffset = 436;
					materialType = floorMaterialType.HospitalFloor;
					break;
				case "ArmoryFloor":
					materialOffset = 172;
					materialType = floorMaterialType.ArmoryFloor;
					break;
				case "PoliceStationFloor":
					materialOffset = 172;
					materialType = floorMaterialType.PoliceStationFloor;
					break;
				case "FactoryFloor":
					materialOffset = 476;
					materialType = floorMaterialType.FactoryFloor;
					break;
				case "DrugDenFloor":
					materialOffset = 496;
					materialType = floorMaterialType.DrugDenFloor;
					break;
				case "PrisonFloor":
					materialOffset = 536;
					materialType = floorMaterialType.PrisonFloor;
					break;
				case "CaveFloor":
					materialOffset = 736;
					materialType = floorMaterialType.CaveFloor;
					break;
				case "DirtFloor":
					materialOffset = 756;
					materialType = floorMaterialType.DirtFloor;
					break;
				case "Bathhouse":
					materialOffset = 824;
					materialType = floorMaterialType.Bathhouse;
					break;
				case "DanceFloor":
					materialOffset = 844;
					materialType = floorMaterialType.DanceFloor;
					break;
				case "Gym":
					materialOffset = 864;
					materialType = floorMaterialType.Gym;
					break;
				case "Mall":
					materialOffset = 884;
					materialType = floorMaterialType.Mall;
					break;
				case "Posh":
					materialOffset = 904;
					materialType = floorMaterialType.Posh;
					break;
				case "WoodClean":
					materialOffset = 924;
					materialType = floorMaterialType.WoodClean;
					break;
				case "WoodSlats":
					materialOffset = 944;
					materialType = floorMaterialType.WoodSlats;
					break;
				// Bridge only flags the tile. Its name is excluded from the tilemap write below
				// and builds no object after the loop.
				case "Bridge":
					materialType = floorMaterialType.Bridge;
					this.tileInfo.tileArray[tileX, tileY].bridge = true;
					break;
				case "IceRink":
					materialOffset = 984;
					this.tileInfo.tileArray[tileX, tileY].ice = true;
					materialType = floorMaterialType.IceRink;
					break;
				// Pool, Canal and Water record tile coordinates so the single Water object created
				// after the loop can be linked back to each of its tiles.
				case "Pool":
					materialOffset = 1024;
					this.tileInfo.tileArray[tileX, tileY].water = true;
					this.floorLayer = 2;
					materialType = floorMaterialType.Pool;
					waterTiles.Add(new Vector2((float)tileX, (float)tileY));
					break;
				// With canalHoles on, the canal becomes a hole written straight to the base
				// tilemap and tile data, and after the loop a late hole is spawned instead of
				// water.
				case "Canal":
					if (!this.gc.canalHoles)
					{
						materialOffset = 1004;
						this.tileInfo.tileArray[tileX, tileY].water = true;
						this.floorLayer = 0;
						materialType = floorMaterialType.Canal;
						waterTiles.Add(new Vector2((float)tileX, (float)tileY));
					}
					else
					{
						materialOffset = 1144;
						TileData tileData = this.tileInfo.tileArray[tileX, tileY];
						tileData.hole = true;
						this.tilemapFloors.SetTile(tileX, tileY, 0, 1);
						tileData.floorMaterialOffset = materialOffset;
						tileData.floorMaterial = floorMaterialType.Hole;
						this.floorLayer = 0;
					}
					break;
				case "CityParkFloor":
					if (this.gc.levelTheme == 3)
					{
						materialOffset = 1416;
					}
					else if (this.gc.levelTheme == 5)
					{
						materialOffset = 1396;
					}
					else
					{
						materialOffset = 1044;
					}
					materialType = floorMaterialType.CityParkFloor;
					break;
				case "CleanTiles":
					materialOffset = 1064;
					materialType = floorMaterialType.CleanTiles;
					break;
				case "DirtyTiles":
					materialOffset = 1084;
					materialType = floorMaterialType.DirtyTiles;
					break;
				case "DanceFloorRaised":
					materialOffset = 1124;
					materialType = floorMaterialType.DanceFloorRaised;
					break;
				case "CleanTilesRaised":
					materialOffset = 1104;
					materialType = floorMaterialType.CleanTilesRaised;
					break;
				case "SmallTiles":
					materialOffset = 1164;
					materialType = floorMaterialType.SmallTiles;
					break;
				case "ElectronicPlates":
					materialOffset = 1184;
					materialType = floorMaterialType.ElectronicPlates;
					break;
				case "SolidPlates":
					materialOffset = 1204;
					materialType = floorMaterialType.SolidPlates;
					break;
				case "Facility":
					materialOffset = 1224;
					materialType = floorMaterialType.Facility;
					break;
				case "MetalPlates":
					materialOffset = 1244;
					materialType = floorMaterialType.MetalPlates;
					break;
				case "Muted":
					materialOffset = 1264;
					materialType = floorMaterialType.Muted;
					break;
				// floorName never changes inside the loop, so this check runs on the first sample
				// and a rejected hole is destroyed before any tile is written. A hole is kept on
				// themes 1, 2, 4 and 5, or in a user-created chunk whose description is not
				// Hideout.
				case "Hole":
					if (this.gc.levelTheme != 1 && this.gc.levelTheme != 2 && this.gc.levelTheme != 4 && this.gc.levelTheme != 5)
					{
						if (!base.transform.parent.GetComponent<Chunk>().userCreated || base.transform.parent.GetComponent<Chunk>().description == "Hideout")
						{
							UnityEngine.Object.Destroy(base.gameObject);
							return;
						}
					}
					materialOffset = 192;
					this.tileInfo.tileArray[tileX, tileY].hole = true;
					this.floorLayer = 2;
					materialType = floorMaterialType.Hole;
					break;
				// A FlamePit is kept on theme 1 or in a user-created chunk not described as
				// Hideout. Only the server spawns a FlameGrate per tile, at the tile index times
				// 0.64. floorLayer -1 makes the layer write below skip the tile, leaving only the
				// danger flag and the grate.
				case "FlamePit":
					if (this.gc.levelTheme != 1)
					{
						if (!base.transform.parent.GetComponent<Chunk>().userCreated || base.transform.parent.GetComponent<Chunk>().description == "Hideout")
						{
							UnityEngine.Object.Destroy(base.gameObject);
							return;
						}
					}
					if (this.gc.serverPlayer)
					{
						this.gc.spawnerMain.spawnObjectReal(new Vector2((float)tileX * 0.64f, (float)tileY * 0.64f), null, "FlameGrate").extraVar = 1;
					}
					this.floorLayer = -1;
					this.tileInfo.tileArray[tileX, tileY].dangerousToWalk = true;
					materialType = floorMaterialType.FlamePit;
					break;
				// A belt is allowed on themes 1 and 2, in a Mall chunk on theme 3 or higher, or in
				// a user-created non-Hideout chunk. Each tile adds one entry to beltTiles and one
				// image to beltImages at the same index, and the code after the loop relies on
				// that pairing.
				case "ConveyorBelt":
					if (this.gc.levelTheme != 1 && this.gc.levelTheme != 2)
					{
						if (this.gc.levelTheme < 3 || !(base.transform.parent.GetComponent<Chunk>().description == "Mall"))
						{
							if (!base.transform.parent.GetComponent<Chunk>().userCreated || base.transform.parent.GetComponent<Chunk>().description == "Hideout")
							{
								UnityEngine.Object.Destroy(base.gameObject);
								return;
							}
						}
					}
					materialOffset = 628;
					this.tileInfo.tileArray[tileX, tileY].conveyorBelt = true;
					beltTiles.Add(this.tileInfo.tileArray[tileX, tileY]);
					beltImages.Add(UnityEngine.Object.Instantiate<GameObject>(this.gc.spawnerMain.conveyorBeltImagePrefab, new Vector2((float)tileX * 0.64f, (float)tileY * 0.64f), Quaternion.Euler(0f, 0f, 0f)));
					this.floorLayer = 2;
					materialType = floorMaterialType.ConveyorBelt;
					break;
				case "Water":
					materialOffset = 688;
					this.tileInfo.tileArray[tileX, tileY].water = true;
					this.tileInfo.tileArray[tileX, tileY].organic = true;
					this.floorLayer = 2;
					materialType = floorMaterialType.Water;
					waterTiles.Add(new Vector2((float)tileX, (float)tileY));
					break;
				case "Ice":
					materialOffset = 712;
					this.tileInfo.tileArray[tileX, tileY].ice = true;
					this.tileInfo.tileArray[tileX, tileY].organic = true;
					this.floorLayer = 2;
					materialType = floorMaterialType.Ice;
					break;
				case "ArenaFloor":
					materialOffset = 712;
					this.tileInfo.tileArray[tileX, tileY].arenaFloor = true;
					break;
				case "BrickIndoor":
					materialOffset = 1376;
					materialType = floorMaterialType.BrickIndoor;
					break;
				case "ClearFloor":
					materialType = floorMaterialType.ClearFloor;
					break;
				case "ClearFloor2":
					materialType = floorMaterialType.ClearFloor;
					break;
				}
				// ClearFloor and ArenaFloor take owner 88 unless the spawner already holds 55,
				// then record only owner, prison and material. Neither they nor ClearFloor2 touch
				// any tilemap.
				if (floorName == "ClearFloor" || floorName == "ArenaFloor")
				{
					if (this.ownedByID != 55)
					{
						this.ownedByID = 88;
					}
					this.SetExtraFloorParams(tileX, tileY, materialType);
				}
				else if (floorName == "ClearFloor2")
				{
					this.SetExtraFloorParams(tileX, tileY, materialType);
				}
				else if (floorName != "Bridge")
				{
					if (this.floorLayer == 0)
					{
						this.tilemapFloors.SetTile(tileX, tileY, 0, 1);
						this.tileInfo.tileArray[tileX, tileY].floorMaterialOffset = materialOffset;
						this.SetExtraFloorParams(tileX, tileY, materialType);
					}
					else if (this.floorLayer == 1)
					{
						this.tilemapFloors3.SetTile(tileX, tileY, 0, 1);
						this.tileInfo.tileArray[tileX, tileY].floorMaterialOffset3 = materialOffset;
						this.tileInfo.tileArray[tileX, tileY].floorMaterial3 = materialType;
						// A nonzero prison value already on the tile wins over this spawner's
						// value.
						if (this.tileInfo.tileArray[tileX, tileY].prison == 0)
						{
							this.tileInfo.tileArray[tileX, tileY].prison = this.prison;
						}
					}
					else if (this.floorLayer == 2)
					{
						this.tilemapFloors4.SetTile(tileX, tileY, 0, 1);
						this.tileInfo.tileArray[tileX, tileY].floorMaterialOffset4 = materialOffset;
						this.tileInfo.tileArray[tileX, tileY].floorMaterial4 = materialType;
						if (this.tileInfo.tileArray[tileX, tileY].prison == 0)
						{
							this.tileInfo.tileArray[tileX, tileY].prison = this.prison;
						}
					}
				}
				posY += 0.64f;
			}
			posX += 0.64f;
		}
		// From here the name picks one object for the whole area, built from this spawner's
		// position, scale and rotation rather than per tile.
		this.spawned = true;
		if (floorName == "Hole" || (floorName == "Canal" && this.gc.canalHoles))
		{
			// The coroutine runs on spawnerMain rather than on this object. This object is
			// destroyed at the end of spawn, which would stop any coroutine it owned.
			this.gc.spawnerMain.StartCoroutine(this.gc.spawnerMain.SpawnHoleLate(null, base.transform.position, base.transform.localScale, base.transform.rotation, true, false));
		}
		else if (floorName == "Water" || floorName == "Canal" || floorName == "Pool")
		{
			// The chunk is looked up on the parent first, then on the grandparent, so a spawner
			// nested one level deeper still finds it.
			Chunk chunk = base.transform.parent.GetComponent<Chunk>();
			if (chunk == null)
			{
				chunk = base.transform.parent.transform.parent.GetComponent<Chunk>();
			}
			Water water = this.gc.spawnerMain.SpawnWater(null, base.transform.position, base.transform.localScale, base.transform.rotation, true, chunk);
			// Every tile collected during the loop points at the same Water object and stores its
			// UID.
			for (int i = 0; i < waterTiles.Count; i++)
			{
				this.tileInfo.tileArray[(int)waterTiles[i].x, (int)waterTiles[i].y].waterReal = water;
				this.tileInfo.tileArray[(int)waterTiles[i].x, (int)waterTiles[i].y].waterRealID = water.UID;
			}
		}
		else if (floorName == "Ice" || floorName == "Bridge" || floorName == "CityParkFloor")
		{
		}
		else if (floorName == "ConveyorBelt")
		{
			Chunk beltChunk = base.transform.parent.GetComponent<Chunk>();
			if (beltChunk == null)
			{
				beltChunk = base.transform.parent.transform.parent.GetComponent<Chunk>();
			}
			// The starting direction copies the direction field for N, S, E and W and falls back
			// to S for null or any other value, so the initial N is always overwritten.
			string beltDirection = "N";
			string startDirection = this.direction;
			if (startDirection != null)
			{
				if (!(startDirection == "N"))
				{
					if (!(startDirection == "S"))
					{
						if (!(startDirection == "E"))
						{
							if (startDirection == "W")
							{
								beltDirection = "W";
							}
							else
							{
								beltDirection = "S";
							}
						}
						else
						{
							beltDirection = "E";
						}
					}
					else
					{
						beltDirection = "S";
					}
				}
				else
				{
					beltDirection = "N";
				}
			}
			else
			{
				beltDirection = "S";
			}
			// Unless skipRotations is set, the chunk transforms apply in order. A reversed X axis
			// swaps E and W, a reversed Y axis swaps N and S, and chunkRotate 1 maps N to W, W to
			// S, S to E and E to N. Example: E in a chunk reversed on X becomes W, and the
			// rotation then makes it S.
			if (beltChunk.chunkDirX == "Reverse" && !this.skipRotations && beltDirection != null)
			{
				if (!(beltDirection == "N"))
				{
					if (!(beltDirection == "S"))
					{
						if (!(beltDirection == "E"))
						{
							if (beltDirection == "W")
							{
								beltDirection = "E";
							}
						}
						else
						{
							beltDirection = "W";
						}
					}
					else
					{
						beltDirection = "S";
					}
				}
				else
				{
					beltDirection = "N";
				}
			}
			if (beltChunk.chunkDirY == "Reverse" && !this.skipRotations && beltDirection != null)
			{
				if (!(beltDirection == "N"))
				{
					if (!(beltDirection == "S"))
					{
						if (!(beltDirection == "E"))
						{
							if (beltDirection == "W")
							{
								beltDirection = "W";
							}
						}
						else
						{
							beltDirection = "E";
						}
					}
					else
					{
						beltDirection = "N";
					}
				}
				else
				{
					beltDirection = "S";
				}
			}
			if (beltChunk.chunkRotate == 1 && !this.skipRotations && beltDirection != null)
			{
				if (!(beltDirection == "N"))
				{
					if (!(beltDirection == "S"))
					{
						if (!(beltDirection == "E"))
						{
							if (beltDirection == "W")
							{
								beltDirection = "S";
							}
						}
						else
						{
							beltDirection = "N";
						}
					}
					else
					{
						beltDirection = "E";
					}
				}
				else
				{
					beltDirection = "W";
				}
			}
			// One ConveyorBelt object covers the whole area. Each tile gets the final direction,
			// and each image is reparented under the belt and added to imageList by its shared
			// index.
			GameObject beltObject = this.gc.spawnerMain.SpawnConveyorBelt(null, base.transform.position, base.transform.localScale, base.transform.rotation, beltDirection, true, beltChunk).gameObject;
			ConveyorBelt conveyorBelt = beltObject.GetComponent<ConveyorBelt>();
			for (int j = 0; j < beltTiles.Count; j++)
			{
				beltTiles[j].direction = beltDirection;
				beltImages[j].transform.SetParent(beltObject.transform);
				conveyorBelt.imageList.Add(beltImages[j]);
			}
		}
		else
		{
			// Any other floor claims ownership: a zero ownedByID takes ownerID, or 1 if ownerID is
			// also zero. This matches the rule in SetExtraFloorParams.
			if (this.ownerID != 0 && this.ownedByID == 0)
			{
				this.ownedByID = this.ownerID;
			}
			else if (this.ownedByID == 0)
			{
				this.ownedByID = 1;
			}
			if (this.ownedByID != 0)
			{
				// The property collider sits at z -0.7 and covers the spawner's scaled area at
				// 0.64 units per scale unit. A positive rotation z component (a quaternion field,
				// not an angle) swaps width and height. Example: an unrotated scale of (3, 2)
				// gives 1.92 by 1.28.
				Vector3 position = new Vector3(base.transform.position.x, base.transform.position.y, -0.7f);
				GameObject propertyCollider = UnityEngine.Object.Instantiate<GameObject>(this.gc.spawnerMain.ownerPropertyColliderPrefab, position, Quaternion.Euler(0f, 0f, 0f));
				BoxCollider2D colliderBox = propertyCollider.GetComponent<BoxCollider2D>();
				if (base.transform.rotation.z > 0f)
				{
					colliderBox.size = new Vector2(base.transform.localScale.y * 0.64f, base.transform.localScale.x * 0.64f);
				}
				else
				{
					colliderBox.size = new Vector2(base.transform.localScale.x * 0.64f, base.transform.localScale.y * 0.64f);
				}
				propertyCollider.transform.SetParent(this.gc.floorPenaltiesNest.transform);
				this.gc.ownerPropertyList.Add(propertyCollider);
			}
		}
		// The spawner object is removed on every path that reaches here, leaving the result in the
		// follow-up objects and the tile data.
		UnityEngine.Object.Destroy(base.gameObject);
	}

	/// <summary>
	/// Writes ownership, prison and material on the base-layer tile data. Owner 88 yields to
	/// others: a tile held by 88 is cleared when another owner arrives, and a spawner with 88
	/// leaves any already-owned tile untouched. Example: a tile owned by 88 with a spawner of 5
	/// ends with owner 5, while a tile owned by 5 with a spawner of 88 returns early and keeps
	/// owner 5 and its material.
	/// </summary>
	public void SetExtraFloorParams(int xPosition, int yPosition, floorMaterialType floorType)
	{
		TileData tileData = this.tileInfo.tileArray[xPosition, yPosition];
		if (tileData.owner == 88 && this.ownedByID != 88)
		{
			tileData.owner = 0;
		}
		if (tileData.owner != 0 && this.ownedByID == 88)
		{
			return;
		}
		if (this.ownerID != 0 && this.ownedByID == 0)
		{
			this.ownedByID = this.ownerID;
		}
		else if (this.ownedByID == 0)
		{
			this.ownedByID = 1;
		}
		tileData.owner = this.ownedByID;
		if (tileData.prison == 0)
		{
			tileData.prison = this.prison;
		}
		tileData.floorMaterial = floorType;
	}

	/// <summary>
	/// Copied onto tiles whose prison value is still 0; a nonzero value on a tile is never
	/// overwritten.
	/// </summary>
	public int prison;

	/// <summary>
	/// Selects the layer spawn writes: 0, 1 or 2, or -1 (from FlamePit) for none. Several floor
	/// names overwrite it during spawn.
	/// </summary>
	public int floorLayer;

	/// <summary>
	/// Belt direction as placed (N, S, E or W), before chunk reversal and rotation. Any other value
	/// becomes S.
	/// </summary>
	public string direction;
}
