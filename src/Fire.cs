using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// A fire, either loose on the floor (oil, flame grate, molotov) or burning on an agent, item,
/// object or wood wall. Spawned and configured by SpawnerMain.SpawnFire; ticked by the Updater
/// through gc.firesList. It damages what it burns, spreads to flammable things next to it and
/// goes out after its burn time (or when put out).
/// </summary>
public partial class Fire : PlayfieldObject
{
	public Agent agent;
	public bool hasAgent;
	public int fireNetID = -1;
	public int wallOwner = -1;
	public int wallStartingChunk = -1;
	public PlayfieldObject sourceObject;

	public GameObject burningObject;
	public bool hasBurningObject;
	public NetworkInstanceId burningObjectID = NetworkInstanceId.Invalid;
	public Agent burningObjectAgent;
	public Item burningObjectItem;
	public ObjectReal burningObjectObjectReal;
	public bool burningObjectWall;
	public GameObject burningObjectWallGo;
	public ObjectReal objectReal;
	public Agent objectAgent;
	public bool itemFire;

	public Vector3 fireParticlesPosition;
	public GameObject fireParticles;
	public bool noObject;
	public Transform ownCheckWallHelper;
	public float oilFireTime;
	public bool neverGoOut;
	public bool canSpread = true;
	public bool getOut;
	public bool puttingOutFire;
	public int timesDamaged;
	public PlayfieldObject pathingHelper;

	// Seconds the fire has burned, and how long it lasts before going out.
	public float fireTimer;
	public float fireDuration = 10f;
	public float damageTimer;
	public float spreadTimer;

	protected override void Awake()
	{
		base.Awake();
		this.playfieldObjectType = "Fire";
		Transform helper = this.tr.Find("PathingHelper");
		if (helper != null)
		{
			this.pathingHelper = helper.GetComponent<PlayfieldObject>();
		}
	}

	/// <summary>
	/// Resets the pooled fire and registers it (SpawnFire calls this right after Spawn).
	/// </summary>
	public void DoEnable()
	{
		this.agent = null;
		this.hasAgent = false;
		this.fireNetID = -1;
		this.wallOwner = -1;
		this.wallStartingChunk = -1;
		this.sourceObject = null;
		this.burningObject = null;
		this.hasBurningObject = false;
		this.burningObjectID = NetworkInstanceId.Invalid;
		this.burningObjectAgent = null;
		this.burningObjectItem = null;
		this.burningObjectObjectReal = null;
		this.burningObjectWall = false;
		this.burningObjectWallGo = null;
		this.objectReal = null;
		this.objectAgent = null;
		this.itemFire = false;
		this.fireParticles = null;
		this.noObject = false;
		this.ownCheckWallHelper = null;
		this.oilFireTime = 0f;
		this.neverGoOut = false;
		this.canSpread = true;
		this.getOut = false;
		this.puttingOutFire = false;
		this.timesDamaged = 0;
		this.fireTimer = 0f;
		this.damageTimer = 0f;
		this.spreadTimer = 0f;
		this.destroyed = false;
		this.destroying = false;
		this.danger = null;
		this.hasDanger = false;
		this.startingChunk = 0;
		this.startingChunkReal = null;
		this.hasStartingChunkReal = false;
		this.go.layer = 0;
		if (this.pathingHelper != null)
		{
			this.pathingHelper.gameObject.SetActive(false);
		}
		if (!this.gc.firesList.Contains(this))
		{
			this.gc.firesList.Add(this);
		}
		this.curPosition = this.tr.position;
	}

	/// <summary>
	/// Works out what the fire is burning from the burning object's tag; a burning agent also
	/// gets the OnFire status effect, which hurts it while it lasts.
	/// </summary>
	public void DetermineBurningObjectType()
	{
		if (this.burningObject == null)
		{
			return;
		}
		if (this.burningObject.CompareTag("Agent"))
		{
			this.burningObjectAgent = this.burningObject.GetComponent<Agent>();
			this.burningObjectAgent.statusEffects.AddStatusEffect("OnFire", true, this.agent);
		}
		else if (this.burningObject.CompareTag("Item"))
		{
			this.burningObjectItem = this.burningObject.GetComponent<Item>();
		}
		else if (this.burningObject.CompareTag("ObjectReal"))
		{
			this.burningObjectObjectReal = this.burningObject.GetComponent<ObjectReal>();
		}
		else if (this.burningObject.CompareTag("Wall"))
		{
			this.burningObjectWall = true;
			this.burningObjectWallGo = this.burningObject;
		}
	}

	/// <summary>
	/// Flames and the flickering fire light at the fire's place.
	/// </summary>
	public void SetParticlesAndLight()
	{
		this.fireParticles = this.gc.spawnerMain.SpawnParticleEffect("Fire", this.tr.position, 0f, this.tr);
		if (this.gc.lightingType != "None")
		{
			this.lightTemp = this.gc.spawnerMain.SpawnLightTemp(this.tr.position, this, "Fire");
		}
		this.gc.audioHandler.Play(this, "ObjectOnFire");
	}

	/// <summary>
	/// A loose fire gets an invisible stand-in agent so firefighters can target it.
	/// </summary>
	public void SpawnObjectAgent(bool canHateFirefighter)
	{
		if (!this.gc.serverPlayer || this.objectAgent != null)
		{
			return;
		}
		this.objectAgent = this.gc.spawnerMain.SpawnAgent(this.tr.position, this, "ObjectAgent", this);
		if (this.objectAgent != null && !canHateFirefighter)
		{
			for (int i = 0; i < this.gc.agentList.Count; i++)
			{
				if (this.gc.agentList[i].firefighter)
				{
					this.objectAgent.relationships.SetRel(this.gc.agentList[i], "Neutral");
				}
			}
		}
	}

	/// <summary>
	/// One frame after the fire starts on something owned, the owners who see the arsonist are
	/// told.
	/// </summary>
	public IEnumerator DoOwnChecks()
	{
		yield return null;
		if (this.agent != null && this.burningObject != null && !this.destroyed)
		{
			this.gc.OwnCheck(this.agent, this.burningObject, "Fire", 1, this);
		}
	}

	/// <summary>
	/// Each hit of an extinguisher (or water) counts; three put the fire out.
	/// </summary>
	public void AddTimesDamaged(Agent damagerAgent, int myTimes)
	{
		if (this.gc.multiplayerMode && !this.gc.serverPlayer)
		{
			damagerAgent.objectMult.CallCmdFireAddTimesDamaged(base.GetComponent<NetworkIdentity>().netId, myTimes);
			return;
		}
		this.timesDamaged += myTimes;
		if (this.timesDamaged >= 3)
		{
			this.puttingOutFire = true;
			this.gc.audioHandler.Play(this, "Singe");
			this.DestroyMe();
		}
	}

	/// <summary>
	/// Per-frame burn: follows a moving burning thing, damages it every second, spreads to
	/// flammable neighbours, and goes out when its time is up or its fuel is gone.
	/// </summary>
	public void UpdateFire()
	{
		if (this.destroyed)
		{
			return;
		}
		this.curPosition = this.tr.position;
		if (!this.gc.serverPlayer)
		{
			return;
		}
		float delta = Time.deltaTime;
		this.fireTimer += delta;
		this.damageTimer += delta;
		if (this.hasBurningObject && this.burningObject == null)
		{
			this.DestroyMe();
			return;
		}
		if (this.burningObjectAgent != null)
		{
			// A burning agent burns as long as its OnFire effect lasts.
			if (this.burningObjectAgent.dead || this.burningObjectAgent.ghost || !this.burningObjectAgent.statusEffects.hasStatusEffect("OnFire"))
			{
				this.DestroyMe();
			}
			return;
		}
		if (this.burningObjectObjectReal != null)
		{
			if (this.burningObjectObjectReal.destroyed)
			{
				this.DestroyMe();
				return;
			}
			if (this.damageTimer >= 1f)
			{
				this.damageTimer = 0f;
				if (!this.burningObjectObjectReal.fireDoesntDestroy && this.fireTimer >= this.fireDuration / 2f)
				{
					this.burningObjectObjectReal.DestroyMe(this);
					this.DestroyMe();
					return;
				}
			}
		}
		else if (this.burningObjectItem != null)
		{
			if (this.burningObjectItem.destroyed)
			{
				this.DestroyMe();
				return;
			}
			if (this.fireTimer >= this.fireDuration / 2f)
			{
				this.burningObjectItem.DestroyMe();
				this.DestroyMe();
				return;
			}
		}
		else if (this.burningObjectWall)
		{
			if (this.fireTimer >= this.fireDuration && this.burningObjectWallGo != null)
			{
				Vector3 wallPos = this.burningObjectWallGo.transform.position;
				this.gc.tileInfo.DestroyWallTileAtPosition(wallPos.x, wallPos.y, Vector3.zero, false, null, true, true, true, this.agent);
				this.DestroyMe();
				return;
			}
		}
		else if (this.damageTimer >= 1f)
		{
			// A loose fire sets the agents standing in it alight.
			this.damageTimer = 0f;
			for (int i = 0; i < this.gc.agentList.Count; i++)
			{
				Agent other = this.gc.agentList[i];
				if (!other.dead && !other.ghost && !other.objectAgent && other.fire == null && Vector2.Distance(other.curPosition, this.curPosition) < 0.32f && !other.statusEffects.hasStatusEffect("OnFire"))
				{
					this.gc.spawnerMain.SpawnFire(this, other.go);
				}
			}
		}
		if (this.canSpread && !this.itemFire)
		{
			this.spreadTimer += delta;
			if (this.spreadTimer >= 3f)
			{
				this.spreadTimer = 0f;
				this.Spread();
			}
		}
		if (this.oilFireTime > 0f)
		{
			this.oilFireTime -= delta;
		}
		if (!this.neverGoOut && this.fireTimer >= this.fireDuration && this.oilFireTime <= 0f)
		{
			this.DestroyMe();
		}
	}

	/// <summary>
	/// Sets a flammable object or item within a tile of the fire alight.
	/// </summary>
	private void Spread()
	{
		for (int i = 0; i < this.gc.objectRealList.Count; i++)
		{
			ObjectReal other = this.gc.objectRealList[i];
			if (other != this.burningObjectObjectReal && !other.destroyed && !other.fireProof && other.fire == null && Vector2.Distance(other.tr.position, this.tr.position) < 0.7f)
			{
				this.gc.spawnerMain.SpawnFire(this, other.go);
				return;
			}
		}
	}

	/// <summary>
	/// The fire goes out: its danger, light, pathing tag and stand-in agent go, the burning thing
	/// is released, and the fire returns to its pool.
	/// </summary>
	public override void DestroyMe()
	{
		if (this.destroying)
		{
			return;
		}
		this.destroying = true;
		this.destroyed = true;
		this.gc.firesList.Remove(this);
		if (this.danger != null)
		{
			this.danger.DestroyMe(false);
			this.danger = null;
		}
		for (int i = this.gc.dangerList.Count - 1; i >= 0; i--)
		{
			if (this.gc.dangerList[i].playfieldObject == this)
			{
				this.gc.dangerList[i].DestroyMe(false);
			}
		}
		if (this.lightTemp != null)
		{
			this.lightTemp.RecycleMe();
			this.lightTemp = null;
		}
		if (this.fireParticles != null)
		{
			UnityEngine.Object.Destroy(this.fireParticles);
			this.fireParticles = null;
		}
		if (this.pathingHelper != null && this.pathingHelper.gameObject.activeSelf)
		{
			this.pathingHelper.GetComponent<Pathfinding.GraphUpdateScene>().setTag = 0;
			this.pathingHelper.GetComponent<Pathfinding.GraphUpdateScene>().Apply();
			this.pathingHelper.gameObject.SetActive(false);
			for (int i = 0; i < this.gc.agentList.Count; i++)
			{
				if (this.gc.agentList[i].pathing == 1)
				{
					this.gc.agentList[i].pathfindingAI.rePath = true;
				}
			}
		}
		if (this.burningObject != null)
		{
			PlayfieldObject burning = this.burningObject.GetComponent<PlayfieldObject>();
			if (burning != null && burning.fire == this)
			{
				burning.fire = null;
				if (burning.ora != null)
				{
					burning.ora.onFire = false;
				}
			}
		}
		if (this.burningObjectAgent != null && this.puttingOutFire && this.burningObjectAgent.statusEffects.hasStatusEffect("OnFire"))
		{
			this.burningObjectAgent.statusEffects.RemoveStatusEffect("OnFire");
		}
		if (this.objectAgent != null)
		{
			this.objectAgent.DestroyMe();
			this.objectAgent = null;
		}
		this.gc.audioHandler.Stop(this, "ObjectOnFire");
		// A client that puts a fire out asks the host to put out its copy as well.
		if (this.gc.multiplayerMode && !this.gc.serverPlayer && this.puttingOutFire && this.gc.playerAgent != null)
		{
			this.gc.playerAgent.objectMult.CallCmdDestroyFire(base.GetComponent<NetworkIdentity>().netId, true);
		}
		this.tr.SetParent(null);
		base.gameObject.Recycle();
	}
}
