using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A projectile: flies by its Rigidbody2D velocity, hits through its BulletHitbox trigger and
/// recycles itself when it has flown its range or hit something. Its kind (bulletType) sets the
/// speed, range, damage and what a hit does.
/// </summary>
public class Bullet : PlayfieldObject
{
	// The shooter.
	public Agent agent;
	public int bulletNetID;
	public BulletHitbox bulletHitboxScript;

	public int damage;
	public float speed = 15f;
	public float range = 13.44f;
	public float knockBackStrength;
	public bool rubber;
	public bool silenced;
	public string cameFromWeapon = "";
	public Vector2 direction;
	public Vector2 startPosition;

	protected override void Awake()
	{
		base.Awake();
		this.playfieldObjectType = "Bullet";
		this.objectName = "Bullet";
		if (this.go.CompareTag("Untagged"))
		{
			this.go.tag = "Bullet";
		}
		if (this.bulletHitboxScript == null)
		{
			this.bulletHitboxScript = base.GetComponentInChildren<BulletHitbox>(true);
		}
		if (this.bulletHitboxScript == null)
		{
			this.bulletHitboxScript = this.go.AddComponent<BulletHitbox>();
		}
		this.bulletHitboxScript.bullet = this;
		if (base.GetComponentInChildren<Collider2D>(true) == null)
		{
			CircleCollider2D hitCollider = this.go.AddComponent<CircleCollider2D>();
			hitCollider.isTrigger = true;
			hitCollider.radius = 0.08f;
		}
	}

	/// <summary>
	/// Speed (units a second), range (units), damage and knockback of each kind of bullet.
	/// </summary>
	private void SetupStats(bulletStatus type)
	{
		this.speed = 15f;
		this.range = 13.44f;
		this.damage = 0;
		this.knockBackStrength = 0f;
		switch (type)
		{
			case bulletStatus.Normal:
			case bulletStatus.Revolver:
				this.damage = 10;
				break;
			case bulletStatus.Shotgun:
				this.damage = 8;
				this.range = 6f;
				break;
			case bulletStatus.Laser:
				this.damage = 15;
				this.speed = 20f;
				break;
			case bulletStatus.GhostBlaster:
				this.damage = 15;
				this.range = 6f;
				break;
			case bulletStatus.ZombieSpit:
				this.damage = 10;
				this.speed = 10f;
				this.range = 8f;
				break;
			case bulletStatus.Rocket:
				this.speed = 8f;
				break;
			case bulletStatus.Fire:
				this.damage = 2;
				this.speed = 8f;
				this.range = 3f;
				break;
			case bulletStatus.Water:
			case bulletStatus.Water2:
			case bulletStatus.WaterPistol:
			case bulletStatus.FireExtinguisher:
				this.speed = 10f;
				this.range = 4f;
				this.knockBackStrength = 150f;
				break;
			case bulletStatus.LeafBlower:
				this.speed = 10f;
				this.range = 3f;
				this.knockBackStrength = 400f;
				break;
			case bulletStatus.ResearchGun:
				this.speed = 10f;
				this.range = 4f;
				break;
			case bulletStatus.Taser:
			case bulletStatus.Tranquilizer:
			case bulletStatus.FreezeRay:
			case bulletStatus.Shrink:
			case bulletStatus.MindControl:
				this.speed = 12f;
				break;
		}
		if (this.knockBackStrength == 0f)
		{
			this.knockBackStrength = this.damage * 10f;
		}
		if (this.rubber)
		{
			this.damage = Mathf.Max(1, this.damage / 2);
		}
	}

	/// <summary>
	/// Sends a freshly spawned (or pooled) bullet on its way from where it stands: shooter, kind
	/// and direction; it registers in the controller's bullet lists.
	/// </summary>
	public void Fire(Agent shooter, bulletStatus type, Vector2 dir)
	{
		this.agent = shooter;
		this.bulletType = type;
		this.destroyed = false;
		this.destroying = false;
		this.SetupStats(type);
		this.direction = (dir.magnitude > 0.01f) ? dir.normalized : Vector2.right;
		this.startPosition = this.tr.position;
		this.curPosition = this.startPosition;
		this.tr.rotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(this.direction.y, this.direction.x) * Mathf.Rad2Deg);
		if (!this.gc.bulletList.Contains(this))
		{
			this.gc.bulletList.Add(this);
		}
		this.gc.bulletDic[this.bulletNetID] = this;
		this.bulletHitboxScript.hitList.Clear();
		if (this.rb == null)
		{
			this.rb = base.GetComponent<Rigidbody2D>();
		}
		if (this.rb == null)
		{
			this.rb = this.go.AddComponent<Rigidbody2D>();
			this.rb.bodyType = RigidbodyType2D.Kinematic;
		}
		this.rb.velocity = this.direction * this.speed;
	}

	/// <summary>
	/// End of frame: a bullet that has flown its range is gone.
	/// </summary>
	public void LateUpdateBullet()
	{
		if (this.destroyed)
		{
			return;
		}
		this.curPosition = this.tr.position;
		if (Vector2.Distance(this.startPosition, this.curPosition) >= this.range)
		{
			if (this.bulletType == bulletStatus.Rocket)
			{
				this.bulletHitboxScript.Explode();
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
		this.gc.bulletList.Remove(this);
		Bullet listed;
		if (this.gc.bulletDic.TryGetValue(this.bulletNetID, out listed) && listed == this)
		{
			this.gc.bulletDic.Remove(this.bulletNetID);
		}
		if (this.rb != null)
		{
			this.rb.velocity = Vector2.zero;
		}
		this.go.Recycle();
	}
}
