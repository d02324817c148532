using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The hit box of a melee swing: while the swing can damage, whatever it overlaps is hit once
/// (agents take damage and are knocked back, objects and items are damaged, two swinging weapons
/// clash). Also holds the weapon-hit helpers the bullets share.
/// </summary>
public class MeleeHitbox : MonoBehaviour
{
	public GameController gc;
	public Melee melee;
	public Agent agent;
	// The box the swing covers (a trigger in front of the agent).
	public BoxCollider2D meleeColliderBox;

	// Set for the damaging part of a swing, for canDamageTime seconds.
	public bool canDamage;
	public float canDamageTime;
	// What this swing already hit, so one swing hits each thing once.
	public List<GameObject> hitList = new List<GameObject>();

	private void Awake()
	{
		this.gc = GameController.gameController;
		if (this.melee == null)
		{
			this.melee = base.GetComponentInParent<Melee>();
		}
		if (this.agent == null)
		{
			this.agent = base.GetComponentInParent<Agent>();
		}
		if (this.meleeColliderBox == null)
		{
			this.meleeColliderBox = base.GetComponent<BoxCollider2D>();
		}
		if (this.meleeColliderBox == null)
		{
			this.meleeColliderBox = base.gameObject.AddComponent<BoxCollider2D>();
			this.meleeColliderBox.isTrigger = true;
			this.meleeColliderBox.size = new Vector2(0.64f, 0.64f);
			this.meleeColliderBox.offset = new Vector2(0.48f, 0f);
		}
	}

	/// <summary>
	/// The playfield object a collider's game object belongs to: an agent for any of its parts
	/// (sprites, hit colliders, its melee weapon), else the object, item or fire.
	/// </summary>
	public static PlayfieldObject FindPlayfieldObject(GameObject hitObject)
	{
		if (hitObject == null)
		{
			return null;
		}
		ObjectSprite sprite = hitObject.GetComponent<ObjectSprite>();
		if (sprite != null)
		{
			if (sprite.agent != null)
			{
				return sprite.agent;
			}
			if (sprite.playFieldObject != null)
			{
				return sprite.playFieldObject;
			}
			if (sprite.objectReal != null)
			{
				return sprite.objectReal;
			}
		}
		PlayfieldObject found = hitObject.GetComponentInParent<PlayfieldObject>();
		Melee foundMelee = found as Melee;
		if (foundMelee != null)
		{
			return foundMelee.agent;
		}
		return found;
	}

	/// <summary>
	/// A weapon hit on an agent: the attacker is remembered (and blamed for a death), the damage
	/// is taken, the body is pushed along knockDir, the victim hates the attacker and watching
	/// enforcers side with it.
	/// </summary>
	public static void DamageAgent(Agent hitAgent, Agent attacker, PlayfieldObject damager, int damage, string deathMethod, string deathMethodItem, Vector2 knockDir, float knockStrength)
	{
		if (hitAgent == null || hitAgent.ghost || hitAgent.objectAgent || hitAgent.disappeared)
		{
			return;
		}
		if (attacker != null && attacker != hitAgent)
		{
			hitAgent.lastHitByAgent = attacker;
			hitAgent.justHitByAgent2 = attacker;
			hitAgent.SetJustHitByAgent(attacker);
		}
		if (!hitAgent.dead && damage > 0)
		{
			hitAgent.deathMethod = deathMethod;
			hitAgent.deathMethodItem = deathMethodItem;
			hitAgent.deathKiller = (attacker != null) ? attacker.agentName : "Nature";
			hitAgent.statusEffects.ChangeHealth((float)(-damage));
		}
		if (knockStrength > 0f && hitAgent.movement != null)
		{
			hitAgent.movement.KnockbackSpecificVelocity(knockDir, knockStrength, damager);
		}
		if (attacker != null && attacker != hitAgent && damage > 0)
		{
			if (hitAgent.isPlayer == 0 && !hitAgent.dead)
			{
				hitAgent.relationships.AddRelHate(attacker, 5);
			}
			GameController.gameController.EnforcerAlertAttack(hitAgent, attacker, 0f);
		}
	}

	/// <summary>
	/// Every frame: while the swing can damage, whatever overlaps the box is hit; the damaging
	/// part ends after canDamageTime.
	/// </summary>
	public void MeleeHitboxUpdate()
	{
		if (!this.canDamage)
		{
			return;
		}
		this.canDamageTime -= Time.deltaTime;
		if (this.meleeColliderBox != null && this.meleeColliderBox.enabled && base.gameObject.activeInHierarchy)
		{
			Bounds bounds = this.meleeColliderBox.bounds;
			Collider2D[] overlaps = Physics2D.OverlapBoxAll(bounds.center, bounds.size, 0f, Physics2D.AllLayers);
			for (int i = 0; i < overlaps.Length && this.canDamage; i++)
			{
				Collider2D other = overlaps[i];
				if (other == null || other == this.meleeColliderBox)
				{
					continue;
				}
				MeleeHitbox otherHitbox = other.GetComponent<MeleeHitbox>();
				if (otherHitbox != null)
				{
					if (otherHitbox.canDamage && otherHitbox.agent != this.agent)
					{
						this.HitObject(other.gameObject, false);
					}
					continue;
				}
				if (other.isTrigger && !other.CompareTag("AgentSprite") && !other.CompareTag("ObjectRealSprite"))
				{
					continue;
				}
				this.HitObject(other.gameObject, false);
			}
		}
		if (this.canDamageTime <= 0f)
		{
			this.SetDisabled();
		}
	}

	/// <summary>
	/// Opens the damaging part of a swing.
	/// </summary>
	public void SetCanDamage(float damageTime)
	{
		this.hitList.Clear();
		this.canDamage = true;
		this.canDamageTime = damageTime;
	}

	/// <summary>
	/// Ends the damaging part of the swing.
	/// </summary>
	public void SetDisabled()
	{
		this.canDamage = false;
		this.canDamageTime = 0f;
	}

	/// <summary>
	/// The swing hits the game object (fromClient: the server applies a hit a client reported).
	/// </summary>
	public void HitObject(GameObject hitObject, bool fromClient)
	{
		if (hitObject == null || this.hitList.Contains(hitObject) || this.agent == null)
		{
			return;
		}
		bool applyHit = !this.gc.multiplayerMode || this.gc.serverPlayer || fromClient;
		MeleeHitbox otherHitbox = hitObject.GetComponent<MeleeHitbox>();
		if (otherHitbox != null)
		{
			this.hitList.Add(hitObject);
			this.Clash(otherHitbox, applyHit);
			return;
		}
		if (hitObject.CompareTag("Wall"))
		{
			this.hitList.Add(hitObject);
			this.gc.audioHandler.Play(this.agent, "BulletHitWall");
			this.SetDisabled();
			return;
		}
		PlayfieldObject hitPlayfieldObject = FindPlayfieldObject(hitObject);
		if (hitPlayfieldObject == null || hitPlayfieldObject == this.agent || hitPlayfieldObject == this.melee || hitPlayfieldObject is Bullet)
		{
			return;
		}
		this.hitList.Add(hitObject);
		if (hitPlayfieldObject.go != null && hitPlayfieldObject.go != hitObject)
		{
			// Every other collider of the same thing counts as hit too.
			this.hitList.Add(hitPlayfieldObject.go);
		}
		if (hitPlayfieldObject.isAgent)
		{
			Agent hitAgent = (Agent)hitPlayfieldObject;
			if (hitAgent.ghost || hitAgent.objectAgent || hitAgent.meleeCanPass || hitAgent.disappeared)
			{
				return;
			}
			if (!hitAgent.dead && !this.agent.DontHitAlignedCheck(hitAgent))
			{
				return;
			}
			if (applyHit)
			{
				int damage = hitAgent.dead ? 0 : this.melee.FindDamage();
				MeleeHitbox.DamageAgent(hitAgent, this.agent, this.melee, damage, "Melee", this.melee.WeaponName(), this.HitDirection(hitAgent.tr.position), this.melee.FindKnockBack(damage));
				this.melee.UseDurability();
			}
			this.HitAftermath(hitObject, fromClient, hitAgent, this.melee.WeaponName());
		}
		else if (hitPlayfieldObject.isObjectReal)
		{
			ObjectReal objectReal = (ObjectReal)hitPlayfieldObject;
			if (objectReal.destroyed || !applyHit)
			{
				return;
			}
			objectReal.lastHitByAgent = this.agent;
			objectReal.DamagedObject(this.melee, (float)this.melee.FindDamage());
			this.gc.OwnCheck(this.agent, objectReal.go, "", 1, null);
			this.melee.UseDurability();
		}
		else if (hitPlayfieldObject.isItem)
		{
			Item item = (Item)hitPlayfieldObject;
			if (!applyHit)
			{
				return;
			}
			item.lastHitByAgent = this.agent;
			item.Damage(this.melee);
			if (!item.destroyed && item.movement != null)
			{
				item.movement.KnockbackSpecificVelocity(this.HitDirection(item.tr.position), this.melee.FindKnockBack(this.melee.FindDamage()), this.agent);
			}
		}
	}

	private Vector2 HitDirection(Vector3 targetPos)
	{
		Vector2 dir = (Vector2)targetPos - (Vector2)this.agent.tr.position;
		if (dir.magnitude < 0.01f)
		{
			dir = this.melee.tr.right;
		}
		return dir;
	}

	/// <summary>
	/// Two swings meet: neither does damage, the weapons ring and both fighters are pushed apart.
	/// </summary>
	private void Clash(MeleeHitbox otherHitbox, bool applyHit)
	{
		this.SetDisabled();
		otherHitbox.SetDisabled();
		this.gc.audioHandler.Play(this.agent, "MeleeHitMelee");
		if (!applyHit || otherHitbox.agent == null)
		{
			return;
		}
		Vector2 dir = this.HitDirection(otherHitbox.agent.tr.position);
		otherHitbox.agent.movement.KnockbackSpecificVelocity(dir, 150f, this.agent);
		this.agent.movement.KnockbackSpecificVelocity(-dir, 150f, otherHitbox.agent);
	}

	/// <summary>
	/// A hit shown on a client without effect: the weapon sounds as it lands.
	/// </summary>
	public void FakeHit(GameObject hitObject)
	{
		if (hitObject == null || this.hitList.Contains(hitObject))
		{
			return;
		}
		this.hitList.Add(hitObject);
		this.gc.audioHandler.Play(this.agent, "MeleeHitAgentSmall");
	}

	/// <summary>
	/// What follows a landed hit on an agent: the hit sound of the weapon (meleeType), and a
	/// little shake of the attacking player's screen.
	/// </summary>
	public void HitAftermath(GameObject hitObject, bool fromClient, Agent hitAgent, string meleeType)
	{
		if (hitAgent == null)
		{
			return;
		}
		string clip;
		switch (meleeType)
		{
			case "Sledgehammer":
				clip = "MeleeHitAgentLarge";
				break;
			case "Crowbar":
			case "PoliceBaton":
				clip = "MeleeHitAgentSmall2";
				break;
			default:
				clip = (this.agent != null && this.agent.agentName == "WerewolfB") ? "WerewolfSlash1" : "MeleeHitAgentSmall";
				break;
		}
		this.gc.audioHandler.Play(hitAgent, clip);
		if (this.agent != null && this.agent.isPlayer > 0 && this.agent.localPlayer)
		{
			this.gc.ScreenBump(0.1f, 15, this.agent);
		}
		if (hitAgent.isPlayer > 0 && hitAgent.localPlayer)
		{
			this.gc.ScreenShake(0.2f, 10f, hitAgent.tr.position, this.agent);
		}
	}
}
