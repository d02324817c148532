// Stand-in for 2D Toolkit's tk2dTileMap: per-layer arrays of tile ids (-1 = empty) on a grid placed at the
// map's transform; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

// Grid geometry of a tile map. The defaults are the game's wall and floor grid: 0.64-unit cells with tile
// (0,0) centred on the map origin (LevelEditor.Update.cs:303).
public partial class tk2dTileMapData
{
	public Vector3 tileSize = new Vector3(0.64f, 0.64f, 0f);

	public Vector3 tileOrigin = new Vector3(-0.32f, -0.32f, 0f);
}

public partial class tk2dTileMap : MonoBehaviour
{
	public tk2dTileMapData data = new tk2dTileMapData();

	// The game's level grid is at most 160 x 160 tiles (SpawnerFloor.cs:62).
	public int width = 160;

	public int height = 160;

	// layer -> width * height tile ids, made when a layer is first written
	List<int[]> layers = new List<int[]>();

	public void SetTile(int x, int y, int layer, int tile)
	{
		if (x < 0 || y < 0 || x >= width || y >= height || layer < 0)
		{
			return;
		}
		while (layers.Count <= layer)
		{
			layers.Add(null);
		}
		int[] tiles = layers[layer];
		if (tiles == null || tiles.Length != width * height)
		{
			tiles = new int[width * height];
			for (int i = 0; i < tiles.Length; i++)
			{
				tiles[i] = -1;
			}
			layers[layer] = tiles;
		}
		tiles[y * width + x] = tile;
	}

	// The tile id at that cell, or -1 when the cell is empty or outside the map.
	public int GetTile(int x, int y, int layer)
	{
		if (x < 0 || y < 0 || x >= width || y >= height || layer < 0 || layer >= layers.Count)
		{
			return -1;
		}
		int[] tiles = layers[layer];
		if (tiles == null || tiles.Length != width * height)
		{
			return -1;
		}
		return tiles[y * width + x];
	}

	public void ClearTile(int x, int y, int layer)
	{
		SetTile(x, y, layer, -1);
	}

	// The cell under a world position (not clamped); true when it lies inside the map.
	public bool GetTileAtPosition(Vector3 position, out int x, out int y)
	{
		Vector3 local = position - transform.position;
		x = (int)Math.Floor((local.x - data.tileOrigin.x) / data.tileSize.x);
		y = (int)Math.Floor((local.y - data.tileOrigin.y) / data.tileSize.y);
		return x >= 0 && y >= 0 && x < width && y < height;
	}

	// Builds the render meshes in the library; there is nothing to render here, the tile arrays are the map.
	public void Build()
	{
	}
}
