using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A noise that agents within its volume can hear for a short moment (gunshot, explosion,
/// knocking). Spawned by SpawnerMain.SpawnNoise, ticked through gc.noiseList and removed when its
/// time is up.
/// </summary>
public partial class Noise : PlayfieldObject
{
	public int noiseID;
	public float noiseVolume;
	public string noiseType = "";
	public PlayfieldObject sourceObject;
	public Agent searchAgentSource;
	public Agent targetAgent;
	public bool dontAttract;
	public float noiseTime = 0.1f;
	public float noiseTimer;
	public CircleCollider2D noiseCollider;

	protected override void Awake()
	{
		base.Awake();
		this.playfieldObjectType = "Noise";
		this.noiseCollider = base.GetComponent<CircleCollider2D>();
	}

	/// <summary>
	/// Resets the pooled noise and registers it.
	/// </summary>
	public void DoEnable()
	{
		this.destroyed = false;
		this.destroying = false;
		this.noiseTimer = 0f;
		this.sourceObject = null;
		this.searchAgentSource = null;
		this.targetAgent = null;
		this.dontAttract = false;
		this.noiseType = "";
		this.noiseID = this.gc.noiseCount++;
		this.gc.noiseList.Add(this);
		this.gc.noiseDic[this.noiseID] = this;
		this.curPosition = this.tr.position;
	}

	public void UpdateNoise()
	{
		this.noiseTimer += Time.deltaTime;
		if (this.noiseTimer >= this.noiseTime)
		{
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
		this.gc.noiseList.Remove(this);
		this.gc.noiseDic.Remove(this.noiseID);
		base.gameObject.Recycle();
	}
}
