using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// ObjectReal: damage, destruction, collisions and the per-frame hooks.
/// </summary>
public partial class ObjectReal : PlayfieldObject
{
	public NetworkInstanceId objectAgentID;
	public PlayfieldObject tickEndDamager;

	/// <summary>
	/// A hit on the object. The base records who caused it and, for objects whose damage adds up,
	/// destroys them once the total reaches the threshold; single-hit objects check the threshold
	/// in their own override.
	/// </summary>
	public virtual void DamagedObject(PlayfieldObject damagerObject, float damageAmount)
	{
		if (this.destroyed || this.destroying)
		{
			return;
		}
		Agent sourceAgent = this.gc.spawnerMain.FindSourceAgent(damagerObject);
		if (sourceAgent != null)
		{
			this.lastHitByAgent = sourceAgent;
		}
		if (this.damageAccumulates)
		{
			this.damageAccumulated += damageAmount;
			if (this.damageThreshold > 0f && this.damageAccumulated >= this.damageThreshold)
			{
				this.DestroyMe(damagerObject);
			}
		}
	}

	public override void DestroyMe()
	{
		this.DestroyMe(null);
	}

	/// <summary>
	/// Destroys the object: ends any interaction, drops its contents, removes its light, danger and
	/// fire, runs the subclass explosion hook (DestroyMe3), tells the other players, and removes or
	/// hides the object.
	/// </summary>
	public virtual void DestroyMe(PlayfieldObject damagerObject)
	{
		if (this.destroying)
		{
			return;
		}
		this.destroying = true;
		this.destroyed = true;
		this.functional = false;
		this.interactable = false;
		Agent sourceAgent = this.gc.spawnerMain.FindSourceAgent(damagerObject);
		if (sourceAgent != null)
		{
			this.lastHitByAgent = sourceAgent;
		}
		if (this.interactingAgent != null)
		{
			this.StopInteraction();
		}
		// Chest contents spill on the floor where the object stood.
		if (this.objectInvDatabase != null && this.gc.serverPlayer && !this.destroyingDisappear)
		{
			List<InvItem> contents = new List<InvItem>(this.objectInvDatabase.InvItemList);
			for (int i = 0; i < contents.Count; i++)
			{
				if (contents[i] != null && contents[i].invItemName != null && contents[i].invItemName != "")
				{
					this.gc.spawnerMain.SpillItem(this.tr.position, contents[i]);
				}
			}
			this.objectInvDatabase.InvItemList.Clear();
		}
		this.DestroyLightReal();
		if (this.danger != null)
		{
			this.danger.DestroyMe(false);
			this.danger = null;
			this.hasDanger = false;
		}
		if (this.nonQuestObjectMarker != null)
		{
			UnityEngine.Object.Destroy(this.nonQuestObjectMarker.gameObject);
			this.nonQuestObjectMarker = null;
		}
		if (this.lastHitByAgent != null && this.lastHitByAgent.isPlayer != 0)
		{
			this.gc.stats.AddToStat(this.lastHitByAgent, "Destruction", 1);
		}
		// Objects that count for the Demolitionist big quest.
		if (this.destroyableForQuest && !this.destroyingDisappear && this.gc.serverPlayer)
		{
			this.gc.stats.AddDestructionQuestPoints();
		}
		if (!this.destroyingDisappear)
		{
			this.gc.audioHandler.Play(this, "ObjectDestroy");
			this.DestroyMe3();
		}
		else
		{
			this.SpawnParticleEffect("Spawn", this.tr.position);
		}
		if (this.gc.multiplayerMode && this.simpleObject && !this.destroyedSimpleObject && this.gc.playerAgent != null)
		{
			this.gc.playerAgent.objectMult.DestroyObjectSimple(this);
		}
		this.DestroyMe2();
	}

	/// <summary>
	/// Explosion hook for objects that blow up when destroyed; the base spawns nothing.
	/// </summary>
	public virtual void DestroyMe3()
	{
	}

	/// <summary>
	/// Takes the destroyed object out of the active lists and off the playfield. It stays in
	/// objectRealListWithDestroyed so the level teardown can still clean it up.
	/// </summary>
	public void DestroyMe2()
	{
		this.gc.objectRealList.Remove(this);
		this.gc.objectRealListActive.Remove(this);
		this.gc.objectRealListUpdate.Remove(this);
		this.gc.objectRealListLateUpdate.Remove(this);
		this.gc.chestList.Remove(this);
		this.gc.windowList.Remove(this);
		this.gc.playfieldObjectDic.Remove(this.UID);
		if (!this.collidersDontDisappear)
		{
			if (this.objectCollider != null)
			{
				this.objectCollider.enabled = false;
			}
			if (this.objectHitbox != null)
			{
				this.objectHitbox.enabled = false;
			}
		}
		if (this.gc.tileInfo != null)
		{
			this.gc.tileInfo.DirtyWalls(1.5f);
		}
		this.go.SetActive(false);
	}

	/// <summary>
	/// Breaks the object without destroying it (EMP, hacking, damage below the destroy threshold).
	/// Subclasses switch functional off and react.
	/// </summary>
	public virtual void MakeNonFunctional(PlayfieldObject damagerObject)
	{
		Agent sourceAgent = this.gc.spawnerMain.FindSourceAgent(damagerObject);
		if (sourceAgent != null)
		{
			this.lastHitByAgent = sourceAgent;
		}
		if (this.interactingAgent != null)
		{
			this.StopInteraction();
		}
	}

	public void DestroyLightReal()
	{
		if (this.lightReal != null)
		{
			UnityEngine.Object.Destroy(this.lightReal.gameObject);
			this.lightReal = null;
		}
	}

	/// <summary>
	/// An explosive stimulator used on the object: it flashes for a moment, then explodes with the
	/// hacker as the source.
	/// </summary>
	public void HackExplode(Agent hackingAgent)
	{
		if (this.destroyed || this.destroying || !this.canExplosiveStimulate)
		{
			return;
		}
		base.StartCoroutine(this.HackExplode2(hackingAgent));
	}

	private IEnumerator HackExplode2(Agent hackingAgent)
	{
		this.PlayAnim("MachineGoingToExplode", hackingAgent);
		yield return new WaitForSeconds(1.5f);
		if (!this.destroyed && !this.destroying)
		{
			this.lastHitByAgent = hackingAgent;
			if (this.gc.serverPlayer && !this.spawnedExplosion)
			{
				this.spawnedExplosion = true;
				this.gc.spawnerMain.SpawnExplosion(hackingAgent, this.tr.position, "Normal", false, -1, false, this.FindMustSpawnExplosionOnClients(hackingAgent));
			}
			this.DestroyMe(hackingAgent);
		}
	}

	/// <summary>
	/// Whether an explosion caused by this object's destruction must also be spawned on the
	/// clients: in multiplayer only the host destroys objects, so the clients have to be told.
	/// </summary>
	public bool FindMustSpawnExplosionOnClients(PlayfieldObject damagerObject)
	{
		return this.gc.multiplayerMode && this.gc.serverPlayer;
	}

	/// <summary>
	/// Gives the object an invisible stand-in agent, so agents can hold relationships with it (an
	/// attacked or burning object angers its owners through this agent). Server only.
	/// </summary>
	public void SpawnObjectAgent()
	{
		if (!this.gc.serverPlayer || this.objectAgent != null)
		{
			return;
		}
		this.objectAgent = this.gc.spawnerMain.SpawnAgent(this.tr.position, this, "ObjectAgent", this);
		this.hasObjectAgent = this.objectAgent != null;
	}

	/// <summary>
	/// Fire for objects that burn inside themselves instead of carrying a Fire: the object is
	/// burnt and stops working.
	/// </summary>
	public virtual void StartFireInObject()
	{
		if (this.fireProof || this.destroyed)
		{
			return;
		}
		this.burnt = true;
		this.MakeNonFunctional(null);
		this.functional = false;
	}

	/// <summary>
	/// Restores the streaming world state saved for this object (destroyed objects stay gone).
	/// </summary>
	public void LoadWorldData(WorldDataObject worldDataObject, int elementNum)
	{
		if (worldDataObject == null || elementNum < 0 || elementNum >= worldDataObject.destroyedList.Count)
		{
			return;
		}
		if (worldDataObject.destroyedList[elementNum])
		{
			this.destroyed = true;
			this.functional = false;
			this.interactable = false;
			this.destroyingDisappear = true;
			base.StartCoroutine(this.LoadWorldDataDestroyed());
		}
	}

	private IEnumerator LoadWorldDataDestroyed()
	{
		// Waits one frame so the spawner finishes setting the object up before it is removed.
		yield return null;
		this.destroying = false;
		this.DestroyMe();
	}

	/// <summary>
	/// Something touched the object. The base has nothing to do; moving and hazardous objects
	/// override it.
	/// </summary>
	public virtual void ObjectCollide(PlayfieldObject collidingObject, bool isTrigger)
	{
	}

	public virtual void ObjectCollideWall(GameObject collidingObject, bool isTrigger)
	{
	}

	private void OnCollisionEnter2D(Collision2D collision)
	{
		this.RouteCollision(collision.gameObject, false);
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		this.RouteCollision(other.gameObject, true);
	}

	/// <summary>
	/// Collisions reach ObjectCollide/ObjectCollideWall only while the object is alive; the hit
	/// object is looked up on the collider, its sprite helper or its parents.
	/// </summary>
	private void RouteCollision(GameObject other, bool isTrigger)
	{
		if (this.destroyed || this.gc == null || !this.gc.loadComplete)
		{
			return;
		}
		if (other.CompareTag("Wall"))
		{
			this.ObjectCollideWall(other, isTrigger);
			return;
		}
		PlayfieldObject playfieldObject = null;
		ObjectSprite sprite = other.GetComponent<ObjectSprite>();
		if (sprite != null)
		{
			playfieldObject = (sprite.agent != null) ? sprite.agent : sprite.playFieldObject;
		}
		if (playfieldObject == null)
		{
			playfieldObject = other.GetComponentInParent<PlayfieldObject>();
		}
		if (playfieldObject != null && playfieldObject != this)
		{
			this.ObjectCollide(playfieldObject, isTrigger);
		}
	}

	/// <summary>
	/// Per-frame update for objects with hasUpdate; the base keeps curPosition current for moving
	/// objects.
	/// </summary>
	public virtual void ObjectUpdate()
	{
		if (this.movingObject)
		{
			this.curPosition = this.tr.position;
		}
	}

	public virtual void ObjectLateUpdate()
	{
		if (this.movingObject)
		{
			this.curPosition = this.tr.position;
		}
	}

	/// <summary>
	/// Whether any local player's camera shows the object.
	/// </summary>
	public void ObjectRealOnCamera()
	{
		this.onCamera = this.gc.spawnerMain.PositionOnCamera(this.tr.position);
	}

	/// <summary>
	/// Damage gathered during the frame (several pellets of one shot) is applied once at its end.
	/// </summary>
	public void TickEndDamage()
	{
		int damage = this.tickEndDamage;
		PlayfieldObject damager = (this.tickEndDamager != null) ? this.tickEndDamager : this.lastHitByAgent;
		this.tickEndDamage = 0;
		this.shotgunHitsThisTick = false;
		this.tickEndDamager = null;
		if (damage > 0)
		{
			this.DamagedObject(damager, (float)damage);
		}
	}

	/// <summary>
	/// Puts the agent's helper point one step ahead of it in its direction of travel, so a moving
	/// hazard can tell whether the agent is about to cross its line.
	/// </summary>
	public void SetMustStopAgentHelperPos(Agent myAgent, string myDirection)
	{
		Vector2 velocity = (myAgent.rb != null) ? myAgent.rb.velocity : Vector2.zero;
		Vector3 agentPos = myAgent.tr.position;
		Vector3 helperPos = agentPos;
		if (velocity.magnitude > 0.01f)
		{
			Vector2 step = velocity.normalized * 0.64f;
			helperPos = new Vector3(agentPos.x + step.x, agentPos.y + step.y, agentPos.z);
		}
		myAgent.agentHelperTr.position = helperPos;
	}
}
