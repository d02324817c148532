using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A bomb dropping from the sky (bombing level feeling). DropBomb waits for the fall, then the
/// host sets off the explosion where it lands.
/// </summary>
public partial class BombFalling : PlayfieldObject
{
	public float fallTime = 2f;

	protected override void Awake()
	{
		base.Awake();
		this.playfieldObjectType = "BombFalling";
		this.objectName = "BombFalling";
	}

	/// <summary>
	/// Resets the pooled bomb and registers it.
	/// </summary>
	public void DoEnable()
	{
		this.destroyed = false;
		this.destroying = false;
		this.danger = null;
		this.hasDanger = false;
		if (!this.gc.bombsFallingList.Contains(this))
		{
			this.gc.bombsFallingList.Add(this);
		}
	}

	public IEnumerator DropBomb()
	{
		yield return new WaitForSeconds(this.fallTime);
		if (!this.destroyed)
		{
			if (this.gc.serverPlayer)
			{
				this.gc.spawnerMain.SpawnExplosion(this, this.tr.position, "Huge", false, -1, false, this.gc.multiplayerMode);
			}
			this.DestroyMe();
		}
	}

	public override void DestroyMe()
	{
		if (this.destroying)
		{
			return;
		}
		this.destroying = true;
		this.destroyed = true;
		this.gc.bombsFallingList.Remove(this);
		base.gameObject.Recycle();
	}
}
