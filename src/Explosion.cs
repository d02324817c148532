/*
 * Runs a pooled area blast. DoEnable clears what the last use left behind, then the spawner fills
 * in the type, owner and flags. SetupExplosion must run after that, because it reads
 * explosionType, agent, explosionNetID, noAngerOnHit and immediateHit. Targets are found by
 * distance in the game controller's agent, object, item and fire lists, not by physics contacts,
 * and hitList keeps each one to a single hit per use. DestroyMe removes the explosion from
 * gc.explosionList and recycles it; a second call does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// An explosion of a given type (Normal, Big, Huge, Ridiculous, EMP, Knocker, Dizzy, Water, Slime,
/// FireBomb, Warp, PowerSap, MindControl, Stomp). SpawnerMain.SpawnExplosion sets it up;
/// SetupExplosion sizes it, shows it and, at once or a moment later, hits everything within its
/// radius through ExplosionHit. It then removes itself.
/// </summary>
public partial class Explosion : PlayfieldObject
{
	public Agent agent;
	public PlayfieldObject sourceObject;
	public PlayfieldObject realSource;
	/// <summary>
	/// -1 is the reset value. SetupExplosion broadcasts a local player's explosion only while this
	/// is still -1.
	/// </summary>
	public int explosionNetID = -1;
	public string explosionType = "Normal";
	/// <summary>
	/// When true, SetupExplosion hits and removes the blast at once instead of waiting 0.1 s.
	/// </summary>
	public bool immediateHit;
	public bool mustHitOnServer;
	public bool mustSpawnOnClients;
	/// <summary>
	/// Turns off the noise, SetJustHitByAgent and OwnCheck, so the blast's owner draws no anger.
	/// </summary>
	public bool noAngerOnHit;
	// Set for explosions no owner blames anyone for (a robot's death blast).
	public bool noOwnCheck;
	public CircleCollider2D circleCollider2D;

	public float radius;
	public int damage;
	public int knockBackStrength;
	public bool destroysWalls;
	/// <summary>
	/// Holds both the hit GameObject and its owner's root object, so one thing reached two ways is
	/// hit only once.
	/// </summary>
	public List<GameObject> hitList = new List<GameObject>();

	protected override void Awake()
	{
		base.Awake();
		this.playfieldObjectType = "Explosion";
		// Inactive children are included, so the collider is still found while its object is
		// switched off; DoEnable switches it back on.
		this.circleCollider2D = base.GetComponentInChildren<CircleCollider2D>(true);
	}

	/// <summary>
	/// Resets the pooled explosion and registers it.
	/// </summary>
	public void DoEnable()
	{
		// Every field the spawner sets is reset here, because the object is recycled; a flag left
		// from the last blast would otherwise carry into the next.
		this.destroyed = false;
		this.destroying = false;
		this.agent = null;
		this.sourceObject = null;
		this.realSource = null;
		this.explosionNetID = -1;
		this.explosionType = "Normal";
		this.immediateHit = false;
		this.mustHitOnServer = false;
		this.mustSpawnOnClients = false;
		this.noAngerOnHit = false;
		this.noOwnCheck = false;
		this.hitList.Clear();
		if (this.circleCollider2D != null)
		{
			this.circleCollider2D.gameObject.SetActive(true);
		}
		// Prevents a duplicate entry if DoEnable runs twice.
		if (!this.gc.explosionList.Contains(this))
		{
			this.gc.explosionList.Add(this);
		}
		this.curPosition = this.tr.position;
	}

	/// <summary>
	/// Size, damage and look by type; the hit follows at once (immediateHit) or after a short
	/// delay, and the explosion is told to the other players.
	/// </summary>
	public void SetupExplosion()
	{
		// Defaults for every type. A type with no case, such as an unknown string, keeps radius
		// 1.28, damage 40 and knockback 250 but does not break walls; Normal differs only by
		// breaking walls.
		this.radius = 1.28f;
		this.damage = 40;
		this.knockBackStrength = 250;
		this.destroysWalls = false;
		string particleName = "Explosion";
		string soundName = "Explosion";
		switch (this.explosionType)
		{
			case "Normal":
				this.destroysWalls = true;
				break;
			case "Big":
				particleName = "ExplosionBig";
				this.radius = 1.92f;
				this.damage = 60;
				this.knockBackStrength = 350;
				this.destroysWalls = true;
				break;
			case "Huge":
				particleName = "ExplosionHuge";
				this.radius = 2.56f;
				this.damage = 100;
				this.knockBackStrength = 450;
				this.destroysWalls = true;
				soundName = "ExplodeGiant";
				break;
			case "Ridiculous":
				particleName = "ExplosionRidiculous";
				this.radius = 5.12f;
				this.damage = 200;
				this.knockBackStrength = 600;
				this.destroysWalls = true;
				soundName = "ExplodeGiant";
				break;
			case "EMP":
				this.damage = 0;
				this.knockBackStrength = 0;
				particleName = "ExplosionEMP";
				soundName = "ExplosionEMP";
				break;
			case "Knocker":
				this.damage = 0;
				this.knockBackStrength = 500;
				break;
			case "Dizzy":
				particleName = "ExplosionDizzy";
				this.damage = 0;
				this.knockBackStrength = 0;
				soundName = "ExplodeDizzy";
				break;
			case "Water":
				this.damage = 0;
				this.knockBackStrength = 100;
				particleName = "WaterExplosion";
				soundName = "ExplodeWater";
				break;
			case "Slime":
				this.damage = 5;
				this.knockBackStrength = 0;
				particleName = "SlimeExplosion";
				soundName = "ExplodeSlime";
				break;
			case "FireBomb":
				this.damage = 10;
				this.knockBackStrength = 0;
				break;
			case "Warp":
				particleName = "ExplosionWarp";
				this.damage = 0;
				this.knockBackStrength = 0;
				soundName = "ExplodeWarp";
				break;
			case "PowerSap":
				particleName = "ExplosionPowerSap";
				this.damage = 0;
				this.knockBackStrength = 0;
				break;
			case "MindControl":
				particleName = "ExplosionMindControl";
				this.damage = 0;
				this.knockBackStrength = 0;
				soundName = "ExplodeMindControl";
				break;
			case "Stomp":
				particleName = "ExplosionStomp";
				this.radius = 0.96f;
				this.damage = 20;
				this.knockBackStrength = 300;
				soundName = "Stomp";
				break;
		}
		// The collider is sized to match, but hits are found by distance in HitEverything.
		if (this.circleCollider2D != null)
		{
			this.circleCollider2D.radius = this.radius;
		}
		this.gc.spawnerMain.SpawnParticleEffect(particleName, this.tr.position, 0f);
		if (this.gc.lightingType != "None")
		{
			this.gc.spawnerMain.SpawnLightTemp(this.tr.position, this, "Explosion");
		}
		this.gc.audioHandler.Play(this, soundName);
		// The server always broadcasts. A client broadcasts only its own local player's explosion,
		// and only while explosionNetID is still -1, so an explosion with an id set is not sent
		// again.
		if (this.gc.multiplayerMode && this.gc.playerAgent != null && (this.gc.serverPlayer || (this.agent != null && this.agent.localPlayer && this.explosionNetID == -1)))
		{
			this.gc.playerAgent.objectMult.SpawnExplosion(this);
		}
		if (!this.noAngerOnHit)
		{
			// Raises a noise of radius 2 at the blast, with the owner as its source.
			this.gc.spawnerMain.SpawnNoise(this.tr.position, 2f, this, null, this.agent);
		}
		if (this.immediateHit)
		{
			this.HitEverything();
			this.DestroyMe();
		}
		else
		{
			base.StartCoroutine(this.HitLater());
		}
	}

	/// <summary>
	/// Hits 0.1 s after setup, then stays 0.5 s longer before recycling, 0.6 s in all.
	/// </summary>
	private IEnumerator HitLater()
	{
		yield return new WaitForSeconds(0.1f);
		this.HitEverything();
		yield return new WaitForSeconds(0.5f);
		this.DestroyMe();
	}

	/// <summary>
	/// Hits every agent, object, item, fire and (for blasts) wall within the radius. Only the host
	/// resolves hits, unless the explosion belongs to this client.
	/// </summary>
	private void HitEverything()
	{
		// Does nothing if the explosion was already recycled, if its collider is switched off, or
		// if this client is neither host nor the blast's local owner.
		if (this.destroyed)
		{
			return;
		}
		if (this.circleCollider2D != null && !this.circleCollider2D.gameObject.activeSelf)
		{
			return;
		}
		if (!this.gc.serverPlayer && !(this.agent != null && this.agent.localPlayer))
		{
			return;
		}
		Vector2 center = this.tr.position;
		// Targets from all four lists are gathered first and hit afterwards, so no list is walked
		// while hits run.
		List<GameObject> targets = new List<GameObject>();
		this.AddWithinRadius(this.gc.agentList, center, targets);
		this.AddWithinRadius(this.gc.objectRealList, center, targets);
		this.AddWithinRadius(this.gc.itemList, center, targets);
		this.AddWithinRadius(this.gc.firesList, center, targets);
		for (int i = 0; i < targets.Count; i++)
		{
			this.ExplosionHit(targets[i], false);
		}
		// Walls break only on the server, even when a client owns the blast.
		if (this.destroysWalls && this.gc.serverPlayer)
		{
			this.HitWalls(center);
		}
	}

	private void AddWithinRadius<T>(List<T> objects, Vector2 center, List<GameObject> targets) where T : PlayfieldObject
	{
		for (int i = 0; i < objects.Count; i++)
		{
			// Measured from each object's transform position. For example, an agent 1.3 units from
			// a Normal blast (radius 1.28) is missed even if its sprite overlaps.
			if (Vector2.Distance(objects[i].tr.position, center) <= this.radius)
			{
				targets.Add(objects[i].go);
			}
		}
	}

	/// <summary>
	/// Breaks the walls whose tiles lie within the radius.
	/// </summary>
	private void HitWalls(Vector2 center)
	{
		// Tiles are 0.64 units apart. For example, with center x 3.2 and radius 1.28: minX =
		// 1.92/0.64 = 3 and maxX = 4.48/0.64 + 1 = 8, clamped to the array. The distance check
		// below then drops tile 8 at 5.12, which is 1.92 away.
		int minX = System.Math.Max(0, (int)((center.x - this.radius) / 0.64f));
		int maxX = System.Math.Min(this.gc.tileInfo.tileArray.GetLength(0) - 1, (int)((center.x + this.radius) / 0.64f) + 1);
		int minY = System.Math.Max(0, (int)((center.y - this.radius) / 0.64f));
		int maxY = System.Math.Min(this.gc.tileInfo.tileArray.GetLength(1) - 1, (int)((center.y + this.radius) / 0.64f) + 1);
		for (int x = minX; x <= maxX; x++)
		{
			for (int y = minY; y <= maxY; y++)
			{
				TileData tileData = this.gc.tileInfo.tileArray[x, y];
				// Skips missing tiles, tiles without a wall and border walls.
				if (tileData == null || tileData.wallMaterial == wallMaterialType.None || tileData.wallMaterial == wallMaterialType.Border)
				{
					continue;
				}
				Vector2 tilePos = new Vector2((float)x * 0.64f, (float)y * 0.64f);
				if (Vector2.Distance(tilePos, center) <= this.radius)
				{
					this.gc.tileInfo.DestroyWallTileAtPosition(tilePos.x, tilePos.y, Vector3.zero, false, null, false, true, true, this.agent);
				}
			}
		}
	}

	/// <summary>
	/// One thing caught in the blast: damage, knockback and the type's effect, plus the owners'
	/// anger when it was their property.
	/// </summary>
	public void ExplosionHit(GameObject hitObject, bool fromClient)
	{
		// Finds the owner through the sprite's agent or playfield object, or else through a parent
		// PlayfieldObject. The explosion never hits itself.
		if (hitObject == null || this.hitList.Contains(hitObject))
		{
			return;
		}
		PlayfieldObject hitPlayfieldObject = null;
		ObjectSprite sprite = hitObject.GetComponent<ObjectSprite>();
		if (sprite != null)
		{
			hitPlayfieldObject = (sprite.agent != null) ? sprite.agent : sprite.playFieldObject;
		}
		if (hitPlayfieldObject == null)
		{
			hitPlayfieldObject = hitObject.GetComponentInParent<PlayfieldObject>();
		}
		if (hitPlayfieldObject == null || hitPlayfieldObject == this)
		{
			return;
		}
		this.hitList.Add(hitObject);
		if (hitPlayfieldObject.go != null && hitPlayfieldObject.go != hitObject)
		{
			this.hitList.Add(hitPlayfieldObject.go);
		}
		if (hitPlayfieldObject.isAgent)
		{
			this.HitAgent((Agent)hitPlayfieldObject);
		}
		else if (hitPlayfieldObject.isObjectReal)
		{
			ObjectReal objectReal = (ObjectReal)hitPlayfieldObject;
			if (objectReal.destroyed)
			{
				return;
			}
			if (this.agent != null)
			{
				objectReal.lastHitByAgent = this.agent;
			}
			// EMP and PowerSap only disable electronic objects and do no damage. FireBomb sets the
			// object alight instead of dealing its 10 damage.
			if (this.explosionType == "EMP" || this.explosionType == "PowerSap")
			{
				if (objectReal.electronic)
				{
					objectReal.MakeNonFunctional(this);
				}
			}
			else if (this.explosionType == "FireBomb")
			{
				this.gc.spawnerMain.SpawnFire(this, objectReal.go);
			}
			else if (this.damage > 0)
			{
				objectReal.DamagedObject(this, (float)this.damage);
			}
		}
		else if (hitPlayfieldObject.isItem)
		{
			Item item = (Item)hitPlayfieldObject;
			if (this.damage > 0)
			{
				item.Damage(this);
			}
			if (this.knockBackStrength > 0 && !item.destroyed && item.movement != null)
			{
				// The item is pushed away from the explosion's own position.
				item.movement.KnockBack(this.go, this.knockBackStrength, this);
			}
		}
		else if (hitPlayfieldObject.playfieldObjectType == "Fire")
		{
			Fire fire = (Fire)hitPlayfieldObject;
			// Only a Water blast puts out fires; every other type leaves them burning.
			if (this.explosionType == "Water")
			{
				fire.puttingOutFire = true;
				fire.DestroyMe();
			}
		}
		// Runs for every kind of target except the owner, even when HitAgent skipped a dead or
		// ghost agent.
		if (this.agent != null && !this.noAngerOnHit && !this.noOwnCheck && hitPlayfieldObject != this.agent)
		{
			this.gc.OwnCheck(this.agent, hitPlayfieldObject.go, "Explosion", 1, null);
		}
	}

	/// <summary>
	/// Gives the type's effect, then damage through ChangeHealth, then knockback if the agent
	/// survived. For example, Slime poisons and deals 5; Normal deals 40 with knockback 250. The
	/// owner is not excluded here, so its own blast can hurt it; only MindControl spares the owner.
	/// </summary>
	private void HitAgent(Agent hitAgent)
	{
		if (hitAgent.dead || hitAgent.ghost || hitAgent.objectAgent || hitAgent.disappeared)
		{
			return;
		}
		if (this.agent != null)
		{
			hitAgent.lastHitByAgent = this.agent;
			hitAgent.justHitByAgent2 = this.agent;
			if (!this.noAngerOnHit)
			{
				hitAgent.SetJustHitByAgent(this.agent);
			}
		}
		switch (this.explosionType)
		{
			case "EMP":
				// Only electronic agents are affected by an EMP.
				if (hitAgent.electronic)
				{
					hitAgent.statusEffects.AddStatusEffect("Electrocuted", true, this.agent);
				}
				break;
			case "Dizzy":
				hitAgent.statusEffects.AddStatusEffect("Dizzy", true, this.agent);
				break;
			case "Water":
				if (hitAgent.fire != null)
				{
					hitAgent.fire.puttingOutFire = true;
					hitAgent.fire.DestroyMe();
				}
				break;
			case "Slime":
				hitAgent.statusEffects.AddStatusEffect("Poisoned", true, this.agent);
				break;
			case "FireBomb":
				this.gc.spawnerMain.SpawnFire(this, hitAgent.go);
				break;
			case "MindControl":
				if (this.agent != null && hitAgent != this.agent && hitAgent.isPlayer == 0)
				{
					hitAgent.relationships.MindControl(this.agent);
				}
				break;
		}
		if (this.damage > 0)
		{
			// The death method and killer are set before health drops, so a killing blow is
			// credited to the explosion and its owner.
			hitAgent.deathMethod = "Explosion";
			if (this.agent != null)
			{
				hitAgent.deathKiller = this.agent.agentName;
			}
			hitAgent.statusEffects.ChangeHealth((float)(-this.damage));
		}
		// Checked after the damage, so an agent killed by the blast is not knocked back.
		if (this.knockBackStrength > 0 && !hitAgent.dead && hitAgent.movement != null)
		{
			hitAgent.movement.KnockBack(this.go, this.knockBackStrength, this);
		}
	}

	public override void DestroyMe()
	{
		// A second call returns here, so the explosion is never unregistered or recycled twice.
		if (this.destroying)
		{
			return;
		}
		this.destroying = true;
		this.destroyed = true;
		this.gc.explosionList.Remove(this);
		this.hitList.Clear();
		base.gameObject.Recycle();
	}
}
