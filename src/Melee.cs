using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An agent's melee weapon on the melee container child: the swing (and the Lunge special), the
/// throw of a thrown item or a hoisted object, and the arm and weapon sprites. Its MeleeHitbox
/// deals the hits; the container turns toward what the agent aims at.
/// </summary>
public class Melee : PlayfieldObject
{
	public Agent agent;
	public MeleeHitbox meleeHitbox;
	public MeleeColliders meleeColliders;
	public MeleeContainer meleeContainer;
	public Transform meleeContainerTr;
	public Transform meleeContainer2Tr;
	public Animator meleeContainerAnim;
	public Movement meleeContainerMovement;
	public tk2dSprite arm1Sprite;
	public tk2dSprite arm2Sprite;
	public tk2dSprite meleeSprite;
	public tk2dSprite realArm2;
	// The weapon shown swinging, null while none is out.
	public GameObject visibleMelee;

	public bool attackAnimPlaying;
	// False while a heavy swing roots the agent in place.
	public bool canMove = true;
	// The next swing is the Lunge (or WerewolfLunge) special: the agent leaps along with it.
	public bool specialLunge;
	// What an NPC or remote agent attacks or throws at, else the attack position.
	public PlayfieldObject attackObject;
	public Vector3 attackPosition;
	// Aim points of a remote multi-bullet shot (see ObjectMult.AttackProjectilePosMore).
	public List<Vector2> attackPositionList = new List<Vector2>();

	// Game time before which no new swing or throw starts.
	public float nextAttackTime;
	public float lungeSpeed = 8f;
	private Coroutine swingCoroutine;

	protected override void Awake()
	{
		base.Awake();
		this.agent = base.GetComponentInParent<Agent>();
		this.playfieldObjectType = "Melee";
		this.objectName = "Melee";
		if (this.go.CompareTag("Untagged"))
		{
			this.go.tag = "Melee";
		}
		if (this.meleeContainerTr == null)
		{
			this.meleeContainerTr = this.tr;
		}
		if (this.meleeContainer2Tr == null)
		{
			this.meleeContainer2Tr = this.tr.Find("MeleeContainer2");
			if (this.meleeContainer2Tr == null)
			{
				this.meleeContainer2Tr = this.tr;
			}
		}
		if (this.meleeContainerAnim == null)
		{
			this.meleeContainerAnim = this.meleeContainerTr.GetComponent<Animator>();
			if (this.meleeContainerAnim == null)
			{
				this.meleeContainerAnim = this.meleeContainerTr.gameObject.AddComponent<Animator>();
				this.meleeContainerAnim.enabled = false;
			}
		}
		if (this.meleeContainerMovement == null)
		{
			this.meleeContainerMovement = this.meleeContainerTr.GetComponent<Movement>();
			if (this.meleeContainerMovement == null)
			{
				this.meleeContainerMovement = this.meleeContainerTr.gameObject.AddComponent<Movement>();
			}
		}
		if (this.meleeContainer == null)
		{
			this.meleeContainer = base.GetComponentInChildren<MeleeContainer>(true);
			if (this.meleeContainer == null)
			{
				this.meleeContainer = this.go.AddComponent<MeleeContainer>();
			}
		}
		this.meleeContainer.melee = this;
		if (this.meleeHitbox == null)
		{
			this.meleeHitbox = base.GetComponentInChildren<MeleeHitbox>(true);
			if (this.meleeHitbox == null)
			{
				GameObject hitboxGo = new GameObject("MeleeHitbox");
				// Ignore Raycast: the mouse clicks through the swing's box to what lies under it.
				hitboxGo.layer = 2;
				hitboxGo.transform.SetParent(this.meleeContainer2Tr, false);
				this.meleeHitbox = hitboxGo.AddComponent<MeleeHitbox>();
			}
		}
		this.meleeHitbox.melee = this;
		this.meleeHitbox.agent = this.agent;
		if (this.meleeColliders == null)
		{
			this.meleeColliders = base.GetComponentInChildren<MeleeColliders>(true);
			if (this.meleeColliders == null)
			{
				GameObject collidersGo = new GameObject("MeleeColliders");
				collidersGo.transform.SetParent(this.meleeContainer2Tr, false);
				this.meleeColliders = collidersGo.AddComponent<MeleeColliders>();
			}
		}
		this.meleeColliders.go = this.meleeColliders.gameObject;
	}

	/// <summary>
	/// The weapon in the agent's hands, the fist when it holds none.
	/// </summary>
	public InvItem Weapon()
	{
		if (this.agent == null || this.agent.inventory == null)
		{
			return null;
		}
		InvItem weapon = this.agent.inventory.equippedWeapon;
		if (weapon == null || weapon.invItemName == null || weapon.itemType != "WeaponMelee")
		{
			weapon = this.agent.inventory.fist;
		}
		return weapon;
	}

	public string WeaponName()
	{
		InvItem weapon = this.Weapon();
		return (weapon != null && weapon.invItemName != null) ? weapon.invItemName : "Fist";
	}

	/// <summary>
	/// Damage of one hit: the weapon's base, scaled by strength (0.75 at 0, 1 at 1, 1.25 at 2
	/// ...), doubled by a lunge, and doubled again on a critical hit (critChance percent).
	/// </summary>
	public int FindDamage()
	{
		float damage;
		switch (this.WeaponName())
		{
			case "Crowbar":
			case "PoliceBaton":
				damage = 10f;
				break;
			case "Sledgehammer":
				damage = 20f;
				break;
			default:
				damage = 5f;
				break;
		}
		if (this.agent.agentName == "WerewolfB")
		{
			damage = 15f;
		}
		damage *= 0.75f + 0.25f * (float)this.agent.strengthStatMod;
		if (this.specialLunge)
		{
			damage *= 2f;
		}
		if (this.agent.critChance > 0 && Random.Range(0, 100) < this.agent.critChance)
		{
			damage *= 2f;
		}
		return Mathf.Max(1, Mathf.RoundToInt(damage));
	}

	public float FindKnockBack(int damage)
	{
		float knock = 100f + (float)damage * 10f;
		if (this.WeaponName() == "Sledgehammer" || this.specialLunge)
		{
			knock *= 2f;
		}
		return knock;
	}

	/// <summary>
	/// A landed hit wears the melee weapon down (the fist never wears).
	/// </summary>
	public void UseDurability()
	{
		InvItem weapon = this.agent.inventory.equippedWeapon;
		if (weapon == null || weapon == this.agent.inventory.fist || weapon.itemType != "WeaponMelee")
		{
			return;
		}
		if (this.gc.serverPlayer || this.agent.localPlayer)
		{
			this.agent.inventory.SubtractFromItemCount(weapon, 1);
		}
	}

	private bool IsLocalPlayer()
	{
		return this.agent.isPlayer > 0 && this.agent.localPlayer;
	}

	/// <summary>
	/// Where the agent aims a swing or a throw: a local player with the mouse or the gamepad,
	/// anyone else at the attack object, else the attack position, else straight ahead.
	/// </summary>
	public Vector2 AimPoint()
	{
		if (this.IsLocalPlayer())
		{
			if (this.agent.controllerType == "Keyboard" && !this.gc.sessionDataBig.trackpadMode && this.agent.agentCamera != null && this.agent.agentCamera.actualCamera != null)
			{
				Camera myCamera = this.agent.agentCamera.actualCamera;
				Vector3 mousePos = Input.mousePosition;
				mousePos.z = -myCamera.transform.position.z;
				return myCamera.ScreenToWorldPoint(mousePos);
			}
			float angle = this.agent.gun.FindWeaponAngleGamepad() * Mathf.Deg2Rad;
			return (Vector2)this.agent.tr.position + new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)) * 3f;
		}
		if (this.attackObject != null && !this.attackObject.destroyed)
		{
			return this.attackObject.tr.position;
		}
		if (this.attackPosition != Vector3.zero)
		{
			return this.attackPosition;
		}
		return (Vector2)this.agent.tr.position + (Vector2)this.agent.tr.right * 3f;
	}

	private void TurnContainerTo(Vector2 aimPos)
	{
		Vector2 dir = aimPos - (Vector2)this.meleeContainerTr.position;
		if (dir.magnitude < 0.01f)
		{
			return;
		}
		this.meleeContainerTr.rotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg);
	}

	/// <summary>
	/// An attack with the melee side of the hands: a thrown item or hoisted object is thrown, a
	/// melee weapon or the fist swings when the last swing is over. A held button does not swing
	/// again.
	/// </summary>
	public void CheckAttack(bool holdingButton)
	{
		if (this.agent == null || this.agent.dead || this.agent.ghost || !base.enabled)
		{
			return;
		}
		InvItem equipped = this.agent.inventory.equippedWeapon;
		if (equipped != null && equipped.itemType == "WeaponThrown")
		{
			if (!holdingButton && Time.time >= this.nextAttackTime)
			{
				this.Throw();
			}
			return;
		}
		if (holdingButton && !this.specialLunge)
		{
			return;
		}
		if (this.attackAnimPlaying)
		{
			if (!this.specialLunge)
			{
				return;
			}
			this.StopSwing();
		}
		if (Time.time < this.nextAttackTime && !this.specialLunge)
		{
			return;
		}
		this.swingCoroutine = base.StartCoroutine(this.Swing());
	}

	private void StopSwing()
	{
		if (this.swingCoroutine != null)
		{
			base.StopCoroutine(this.swingCoroutine);
			this.swingCoroutine = null;
		}
		this.meleeHitbox.SetDisabled();
		this.attackAnimPlaying = false;
		this.canMove = true;
	}

	/// <summary>
	/// One swing: the container turns to the aim, the weapon shows, the hit box damages for a
	/// moment, then the weapon is put away; heavy weapons root the agent while swinging.
	/// </summary>
	private IEnumerator Swing()
	{
		string weaponName = this.WeaponName();
		bool lunge = this.specialLunge;
		float swingTime = (weaponName == "Sledgehammer") ? 0.5f : 0.3f;
		this.attackAnimPlaying = true;
		this.canMove = weaponName != "Sledgehammer" || lunge;
		this.TurnContainerTo(this.AimPoint());
		this.visibleMelee = (this.meleeSprite != null) ? this.meleeSprite.gameObject : this.go;
		if (this.meleeSprite != null && weaponName != "Fist")
		{
			this.meleeSprite.SetSprite(weaponName);
		}
		this.meleeColliders.go.SetActive(true);
		if (this.meleeContainerAnim != null && this.meleeContainerAnim.enabled)
		{
			this.meleeContainerAnim.Play(lunge ? "Lunge" : "Swing");
		}
		if (!lunge)
		{
			string clip = (weaponName == "Fist") ? "SwingWeaponFist" : ((weaponName == "Sledgehammer") ? "SwingWeaponLarge" : "SwingWeaponSmall");
			this.gc.audioHandler.Play(this.agent, clip);
		}
		if (lunge && this.agent.rb != null)
		{
			this.agent.rb.velocity = (Vector2)this.meleeContainerTr.right * this.lungeSpeed;
		}
		this.meleeContainer.SetCanDamage();
		yield return new WaitForSeconds(swingTime * 0.6f);
		this.meleeHitbox.SetDisabled();
		yield return new WaitForSeconds(swingTime * 0.4f);
		if (lunge)
		{
			this.specialLunge = false;
			if (this.agent.rb != null)
			{
				this.agent.rb.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
			}
		}
		this.attackAnimPlaying = false;
		this.canMove = true;
		this.visibleMelee = null;
		this.meleeColliders.go.SetActive(false);
		this.nextAttackTime = Time.time + ((weaponName == "Sledgehammer") ? 0.4f : 0.15f);
		this.swingCoroutine = null;
	}

	/// <summary>
	/// Throws the held thrown item (or the hoisted object) at the attack object or toward the
	/// aim. The owning side (server or local player) takes it out of the inventory; a client
	/// copy of a remote agent only shows the throw.
	/// </summary>
	public void Throw()
	{
		if (this.agent == null || this.agent.dead)
		{
			return;
		}
		InvItem item = this.agent.inventory.equippedWeapon;
		Vector2 aimPos = this.AimPoint();
		this.attackPosition = aimPos;
		this.TurnContainerTo(aimPos);
		this.nextAttackTime = Time.time + 0.5f;
		this.gc.audioHandler.Play(this.agent, "ThrowItem");
		if (this.agent.hoistingObject != null)
		{
			this.TossHoistedObject(aimPos);
			return;
		}
		if (item == null || item.itemType != "WeaponThrown")
		{
			return;
		}
		bool owner = this.gc.serverPlayer || this.IsLocalPlayer();
		if (!owner)
		{
			return;
		}
		float throwDistance = item.throwDistance;
		if (this.IsLocalPlayer() && this.agent.controllerType == "Keyboard" && this.agent.agentCamera != null)
		{
			throwDistance = Mathf.Min(throwDistance, this.agent.movement.GetDistanceMouse(this.agent.go, this.agent.agentCamera.actualCamera));
		}
		bool noMoreLeft = item.invItemCount <= 1;
		if (this.gc.multiplayerMode)
		{
			this.agent.objectMult.ThrowItem(this.attackObject, noMoreLeft, item);
		}
		if (this.gc.serverPlayer)
		{
			this.agent.inventory.ThrowWeapon(true, true, throwDistance, item.invItemName);
		}
	}

	/// <summary>
	/// A hoisted object flies to the aim point (3 units at most) and lands there; the agent's
	/// hands go back to the weapon held before the hoist.
	/// </summary>
	private void TossHoistedObject(Vector2 aimPos)
	{
		ObjectReal tossed = this.agent.hoistingObject;
		Vector2 from = this.agent.tr.position;
		Vector2 dir = aimPos - from;
		float dist = Mathf.Min(dir.magnitude, 3f);
		Vector2 landPos = (dir.magnitude > 0.01f) ? from + dir.normalized * dist : from;
		tossed.tr.position = new Vector3(landPos.x, landPos.y, tossed.tr.position.z);
		tossed.curPosition = landPos;
		this.agent.hoistingObject = null;
		this.agent.isHoisting = false;
		InvDatabase inventory = this.agent.inventory;
		InvItem previous = inventory.lastEquippedWeapon;
		if (previous != null && previous.invItemName != null && inventory.InvItemList.Contains(previous))
		{
			inventory.equippedWeapon = previous;
			previous.equipped = true;
		}
		else
		{
			inventory.equippedWeapon = inventory.fist;
		}
	}

	/// <summary>
	/// Puts the melee weapon away and ends any swing.
	/// </summary>
	public void HideMelee()
	{
		this.StopSwing();
		this.specialLunge = false;
		this.visibleMelee = null;
		if (this.meleeColliders != null && this.meleeColliders.go != null)
		{
			this.meleeColliders.go.SetActive(false);
		}
	}

	/// <summary>
	/// End of frame: while no swing is on, the container follows the aim of a local player (or
	/// the NPC's attack target).
	/// </summary>
	public void MeleeLateUpdate()
	{
		if (this.agent.dead || this.attackAnimPlaying)
		{
			return;
		}
		if (this.IsLocalPlayer())
		{
			this.TurnContainerTo(this.AimPoint());
		}
		else if (this.attackObject != null && this.agent.mostRecentGoalCode == goalType.Battle)
		{
			this.TurnContainerTo(this.attackObject.tr.position);
		}
	}
}
