using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gas released into a room (from a gas vent or a gas item). For its lifetime every agent in the
/// same chunk that breathes gets the gas effect (the first entry of contents, a status effect
/// name) once. Spawned by SpawnerMain.SpawnGas and ticked through gc.gasesList.
/// </summary>
public partial class Gas : PlayfieldObject
{
	public Agent agent;
	public ObjectReal sourceObject;
	public List<string> contents = new List<string>();
	public string gasEffect = "";
	public Vector3 gasParticlesPosition;
	public GameObject gasParticles;
	public float gasTimer;
	public float gasDuration = 10f;
	public float affectTimer;
	public List<Agent> affectedAgents = new List<Agent>();

	protected override void Awake()
	{
		base.Awake();
		this.playfieldObjectType = "Gas";
	}

	/// <summary>
	/// Resets the pooled gas and registers it.
	/// </summary>
	public void DoEnable()
	{
		this.destroyed = false;
		this.destroying = false;
		this.agent = null;
		this.sourceObject = null;
		this.contents.Clear();
		this.gasEffect = "";
		this.gasParticles = null;
		this.gasTimer = 0f;
		this.affectTimer = 0f;
		this.affectedAgents.Clear();
		this.danger = null;
		this.hasDanger = false;
		this.startingChunk = 0;
		this.startingChunkReal = null;
		this.hasStartingChunkReal = false;
		if (!this.gc.gasesList.Contains(this))
		{
			this.gc.gasesList.Add(this);
		}
		this.curPosition = this.tr.position;
	}

	/// <summary>
	/// The cloud of gas coming out of the source.
	/// </summary>
	public void SetParticles()
	{
		this.gasParticles = this.gc.spawnerMain.SpawnParticleEffect("Gas", this.gasParticlesPosition, 0f, this.tr);
		this.gc.audioHandler.Play(this, "GasSpawn");
	}

	/// <summary>
	/// Every second the agents in the gassed chunk get the effect (once each); the gas clears when
	/// its time is up.
	/// </summary>
	public void UpdateGas()
	{
		if (this.destroyed)
		{
			return;
		}
		float delta = Time.deltaTime;
		this.gasTimer += delta;
		this.affectTimer += delta;
		if (this.gc.serverPlayer && this.affectTimer >= 1f)
		{
			this.affectTimer = 0f;
			for (int i = 0; i < this.gc.agentList.Count; i++)
			{
				Agent other = this.gc.agentList[i];
				if (this.InGas(other) && !this.affectedAgents.Contains(other))
				{
					this.affectedAgents.Add(other);
					if (this.gasEffect != "" && this.gasEffect != null)
					{
						other.statusEffects.AddStatusEffect(this.gasEffect, true, this.agent);
					}
				}
			}
		}
		if (this.gasTimer >= this.gasDuration)
		{
			this.DestroyMe();
		}
	}

	/// <summary>
	/// Whether the agent breathes this gas: alive, solid, not gas-proof and in the same chunk
	/// (indoors) as the source.
	/// </summary>
	private bool InGas(Agent other)
	{
		if (other.dead || other.ghost || other.objectAgent || other.disappeared)
		{
			return false;
		}
		if (other.statusEffects.hasTrait("ResistGas") || other.statusEffects.hasStatusEffect("ResistGas"))
		{
			return false;
		}
		TileData tileData = this.gc.tileInfo.GetTileData(other.tr.position);
		if (tileData == null)
		{
			return false;
		}
		if (this.startingChunk != 0)
		{
			return tileData.chunkID == this.startingChunk && this.gc.tileInfo.IsIndoors(other.tr.position);
		}
		return Vector2.Distance(other.tr.position, this.tr.position) < 2.56f;
	}

	public void LateUpdateGas()
	{
		if (this.gasParticles != null)
		{
			this.gasParticles.transform.position = this.gasParticlesPosition;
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
		this.gc.gasesList.Remove(this);
		for (int i = this.gc.dangerList.Count - 1; i >= 0; i--)
		{
			if (this.gc.dangerList[i].playfieldObject == this)
			{
				this.gc.dangerList[i].DestroyMe(false);
			}
		}
		if (this.gasParticles != null)
		{
			UnityEngine.Object.Destroy(this.gasParticles);
			this.gasParticles = null;
		}
		this.affectedAgents.Clear();
		base.gameObject.Recycle();
	}
}
