using System;
using UnityEngine;

/// <summary>
/// One cell of the level's tile grid (tileInfo.tileArray). It records what the level builders put
/// on the cell: wall and floor materials with their tile offsets, ownership, prison and the
/// special floors (hole, water, ice, belts ...).
/// </summary>
public class TileData
{
	// Grid position of the cell (tileArray indices).
	public int posX;

	public int posY;

	// ID of the chunk that laid the cell (0 outside any chunk).
	public int chunkID;

	// Owner ID of the property the cell belongs to (0 = nobody, 88 = public area of a chunk).
	public int owner;

	public int prison;

	public bool prisonOpened;

	public bool panicRoom;

	public int barsOwner;

	public wallMaterialType wallMaterial;

	public wallMaterialType wallMaterialOriginal;

	public int wallMaterialOffset;

	public int wallMaterialOffsetTop;

	public bool wallFrontVariation;

	public floorMaterialType floorMaterial;

	public floorMaterialType floorMaterial2;

	public floorMaterialType floorMaterial3;

	public floorMaterialType floorMaterial4;

	public int floorMaterialOffset;

	public int floorMaterialOffset2;

	public int floorMaterialOffset3;

	public int floorMaterialOffset4;

	public bool hole;

	public bool water;

	public bool ice;

	public bool organic;

	public bool bridge;

	public bool conveyorBelt;

	public bool arenaFloor;

	public bool tracks;

	public bool spillOoze;

	public bool spillWater;

	public bool spillOil;

	public bool dangerousToWalk;

	// Conveyor belt direction ("N", "S", "E", "W").
	public string direction = "";

	public Water waterReal;

	public int waterRealID;
}
