using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A body of water (lake, pool) made of the water tiles listed in waterTiles. Tiles point back to
/// it through TileData.waterReal/waterRealID; its colour can be changed (poisoned lakes).
/// </summary>
public partial class Water : PlayfieldObject
{
	public List<Vector2> waterTiles = new List<Vector2>();
	// Set when the whole level's water was poisoned, so cleaned lakes stay green.
	public bool poisonedWholeLevel;
	public Chunk myChunk;

	protected override void Awake()
	{
		base.Awake();
		this.playfieldObjectType = "Water";
		this.objectName = "Water";
		if (this.gc != null && !this.gc.watersList.Contains(this))
		{
			this.gc.watersList.Add(this);
		}
	}

	public override void DestroyMe()
	{
		this.gc.watersList.Remove(this);
		if (this.danger != null)
		{
			this.danger.DestroyMe(false);
			this.danger = null;
		}
		this.waterTiles.Clear();
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
