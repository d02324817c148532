/*
 * Works out what a bullet does when it touches something. Unity's trigger and collision callbacks
 * both lead into HitObject. HitObject sorts the touched object into wall, agent, object, item or
 * fire, records it in hitList, plays the sound and destroys the bullet. The actual effect comes
 * from HitAgent, HitObjectReal or Explode, and only when applyHit holds. A rocket that hits a
 * wall, agent, object or item never deals damage itself: it always ends in Explode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The trigger of a bullet: the first agent, object, item or wall it touches takes the hit and
/// the bullet is gone. Water puts out fires, rockets explode, the special bullets hand out their
/// status effect.
/// </summary>
public class BulletHitbox : MonoBehaviour
{
	public GameController gc;
	public Bullet bullet;
	// What this flight already hit, so one thing is hit once.
	public List<GameObject> hitList = new List<GameObject>();

	/// <summary>
	/// Takes the Bullet from a parent object when the field was not set, so the hitbox can sit on a
	/// child object.
	/// </summary>
	private void Awake()
	{
		this.gc = GameController.gameController;
		if (this.bullet == null)
		{
			this.bullet = base.GetComponentInParent<Bullet>();
		}
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (this.bullet == null || this.bullet.destroyed || other == null)
		{
			return;
		}
		// Sensors (reach, sight and danger triggers) are not hit; sprites of agents and objects
		// and every solid collider are.
		if (other.isTrigger && !other.CompareTag("AgentSprite") && !other.CompareTag("ObjectRealSprite") && !other.CompareTag("Fire"))
		{
			return;
		}
		this.HitObject(other.gameObject, false);
	}

	/// <summary>
	/// Solid contacts skip the trigger filter, so any collider that arrives here counts as a hit.
	/// </summary>
	private void OnCollisionEnter2D(Collision2D collision)
	{
		if (this.bullet == null || this.bullet.destroyed || collision.collider == null)
		{
			return;
		}
		this.HitObject(collision.collider.gameObject, false);
	}

	/// <summary>
	/// The bullet hits the game object (fromClient: the server applies a hit a client reported).
	/// </summary>
	public void HitObject(GameObject hitObject, bool fromClient)
	{
		// Returns at once for a GameObject already in hitList or for a destroyed bullet, so one
		// contact is never applied twice.
		if (this.bullet == null || this.bullet.destroyed || hitObject == null || this.hitList.Contains(hitObject))
		{
			return;
		}
		Agent shooter = this.bullet.agent;
		bulletStatus type = this.bullet.bulletType;
		// A client's copy of a bullet only shows the hit; the server applies it.
		bool applyHit = !this.gc.multiplayerMode || this.gc.serverPlayer || fromClient;
		// For example, in multiplayer a client that detects a hit itself gets applyHit false, so
		// only the sound and the bullet's removal happen. The same hit on the server, or reported
		// with fromClient true, gets applyHit true.
		if (hitObject.CompareTag("Wall"))
		{
			this.hitList.Add(hitObject);
			this.gc.audioHandler.Play(this.bullet, (type == bulletStatus.Rocket) ? "RocketLauncherHitIndestructible" : "BulletHitWall");
			if (type == bulletStatus.Rocket && applyHit)
			{
				this.Explode();
			}
			this.bullet.DestroyMe();
			return;
		}
		PlayfieldObject hitPlayfieldObject = MeleeHitbox.FindPlayfieldObject(hitObject);
		// The bullet itself, other bullets and the shooter are ignored without being added to
		// hitList, so the bullet keeps flying past its own shooter.
		if (hitPlayfieldObject == null || hitPlayfieldObject == this.bullet || hitPlayfieldObject is Bullet || hitPlayfieldObject == shooter)
		{
			return;
		}
		// The object is added before the agent filters below, so a ghost or aligned agent is
		// skipped for the rest of this flight and not re-checked on every contact.
		this.hitList.Add(hitObject);
		if (hitPlayfieldObject.isAgent)
		{
			Agent hitAgent = (Agent)hitPlayfieldObject;
			if (hitAgent.ghost || hitAgent.objectAgent || hitAgent.bulletsCanPass)
			{
				return;
			}
			// When the alignment check refuses, the bullet passes through and is not destroyed.
			if (shooter != null && !shooter.DontHitAlignedCheck(hitAgent, type))
			{
				return;
			}
			if (applyHit)
			{
				this.HitAgent(hitAgent);
			}
			// The sound and DestroyMe run whether or not applyHit holds, so a client still shows
			// the impact.
			this.gc.audioHandler.Play(hitAgent, (type == bulletStatus.Taser) ? "TaserHitAgent" : (type == bulletStatus.Tranquilizer) ? "TranquilizerHitAgent" : "BulletHitAgent");
			this.bullet.DestroyMe();
		}
		else if (hitPlayfieldObject.isObjectReal)
		{
			ObjectReal objectReal = (ObjectReal)hitPlayfieldObject;
			if (objectReal.destroyed)
			{
				return;
			}
			if (applyHit)
			{
				this.HitObjectReal(objectReal);
			}
			this.gc.audioHandler.Play(objectReal, this.bullet.silenced ? "SilencedBulletHitObject" : "BulletHitObject");
			this.bullet.DestroyMe();
		}
		else if (hitPlayfieldObject.isItem)
		{
			Item item = (Item)hitPlayfieldObject;
			if (applyHit)
			{
				if (type == bulletStatus.Rocket)
				{
					this.Explode();
				}
				else
				{
					// A non-rocket hit records the shooter and deals damage only when the damage
					// is positive. It then pushes the item along the bullet's direction if the
					// item still exists.
					if (shooter != null)
					{
						item.lastHitByAgent = shooter;
					}
					if (this.bullet.damage > 0)
					{
						item.Damage(this.bullet);
					}
					if (item.movement != null && !item.destroyed)
					{
						item.movement.KnockbackSpecificVelocity(this.bullet.direction, this.bullet.knockBackStrength, this.bullet);
					}
				}
			}
			this.bullet.DestroyMe();
		}
		else if (hitPlayfieldObject.playfieldObjectType == "Fire")
		{
			// Fire only stops water; other bullets fly through it.
			if (IsWater(type))
			{
				Fire fire = (Fire)hitPlayfieldObject;
				if (applyHit)
				{
					fire.puttingOutFire = true;
					fire.DestroyMe();
				}
				this.bullet.DestroyMe();
			}
		}
	}

	private static bool IsWater(bulletStatus type)
	{
		return type == bulletStatus.Water || type == bulletStatus.Water2 || type == bulletStatus.WaterPistol || type == bulletStatus.FireExtinguisher;
	}

	/// <summary>
	/// Applies the bullet type's effect, then the shared damage. Rocket and MindControl return
	/// inside the switch and never reach DamageAgent. Every other type, including water, the status
	/// bullets and any type without a case, falls through and deals the bullet's damage. Fire
	/// bullets are credited as Flamethrower deaths.
	/// </summary>
	private void HitAgent(Agent hitAgent)
	{
		Agent shooter = this.bullet.agent;
		bulletStatus type = this.bullet.bulletType;
		switch (type)
		{
			case bulletStatus.Rocket:
				this.Explode();
				return;
			case bulletStatus.Water:
			case bulletStatus.Water2:
			case bulletStatus.WaterPistol:
			case bulletStatus.FireExtinguisher:
				if (hitAgent.fire != null)
				{
					hitAgent.fire.puttingOutFire = true;
					hitAgent.fire.DestroyMe();
				}
				break;
			case bulletStatus.Fire:
				// Only a living agent that is not already burning is set alight, so fires never
				// stack on one agent.
				if (hitAgent.fire == null && !hitAgent.dead)
				{
					this.gc.spawnerMain.SpawnFire(this.bullet, hitAgent.go);
				}
				break;
			case bulletStatus.Taser:
				hitAgent.statusEffects.AddStatusEffect("Electrocuted", true, shooter);
				break;
			case bulletStatus.FreezeRay:
				hitAgent.statusEffects.AddStatusEffect("Frozen", true, shooter);
				break;
			case bulletStatus.Shrink:
				hitAgent.statusEffects.AddStatusEffect("Shrunk", true, shooter);
				break;
			case bulletStatus.Tranquilizer:
				hitAgent.tranqer = shooter;
				hitAgent.statusEffects.AddStatusEffect("Tranquilized", true, shooter);
				break;
			case bulletStatus.MindControl:
				// Players (isPlayer not 0), dead agents and agents with preventsMindControl are
				// left alone. Either way this bullet deals no damage.
				if (shooter != null && hitAgent.isPlayer == 0 && !hitAgent.dead && !hitAgent.preventsMindControl)
				{
					hitAgent.relationships.MindControl(shooter);
				}
				return;
		}
		string deathMethod = (type == bulletStatus.Fire) ? "Flamethrower" : "Bullet";
		MeleeHitbox.DamageAgent(hitAgent, shooter, this.bullet, this.bullet.damage, deathMethod, this.bullet.cameFromWeapon, this.bullet.direction, this.bullet.knockBackStrength);
	}

	/// <summary>
	/// Rockets explode and water puts out fire, and neither deals damage. A fire bullet sets the
	/// object alight unless it is fireProof, and still goes on to deal damage. OwnCheck with the
	/// shooter runs only when damage was dealt.
	/// </summary>
	private void HitObjectReal(ObjectReal objectReal)
	{
		Agent shooter = this.bullet.agent;
		bulletStatus type = this.bullet.bulletType;
		if (shooter != null)
		{
			objectReal.lastHitByAgent = shooter;
		}
		if (type == bulletStatus.Rocket)
		{
			this.Explode();
			return;
		}
		if (IsWater(type))
		{
			if (objectReal.fire != null)
			{
				objectReal.fire.puttingOutFire = true;
				objectReal.fire.DestroyMe();
			}
			return;
		}
		if (type == bulletStatus.Fire && objectReal.fire == null && !objectReal.fireProof)
		{
			this.gc.spawnerMain.SpawnFire(this.bullet, objectReal.go);
		}
		if (this.bullet.damage > 0)
		{
			objectReal.DamagedObject(this.bullet, (float)this.bullet.damage);
			if (shooter != null)
			{
				this.gc.OwnCheck(shooter, objectReal.go, "", 1, null);
			}
		}
	}

	/// <summary>
	/// A rocket goes off where the bullet is.
	/// </summary>
	public void Explode()
	{
		// Checks its own conditions, so a non-rocket or a multiplayer client never spawns the
		// explosion, whoever calls this.
		if (this.bullet.bulletType != bulletStatus.Rocket || (this.gc.multiplayerMode && !this.gc.serverPlayer))
		{
			return;
		}
		this.gc.spawnerMain.SpawnExplosion(this.bullet, this.bullet.tr.position, "Normal");
	}
}
