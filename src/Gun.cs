using System.Collections;
using System.Collections.Generic;
using Rewired;
using UnityEngine;

/// <summary>
/// An agent's ranged weapon on the gun container child: showing and aiming the gun, the fire
/// rate and ammo, the local player's attack button and spawning the bullets.
/// </summary>
public class Gun : MonoBehaviour
{
	public GameController gc;
	public Agent agent;
	public Transform gunContainerTr;
	public MeshRenderer meshRenderer;
	public tk2dSprite gunSprite;
	public tk2dSprite arm1Sprite;
	public tk2dSprite arm2Sprite;
	// The gun currently shown in the agent's hands, null while none is out.
	public GameObject visibleGun;
	// The aim marker shown while a thrown item is aimed.
	public GameObject thrownItemTarget;

	// Time since a continuous weapon (flamethrower, water cannon...) last fired; its looping
	// sound fades when this grows (Agent.StartedFire).
	public float timeSinceLastExtendedFire;
	// Set from the network when the remote shooter lets go of a held attack.
	public bool stopHoldAttack;
	// Where a remote shooter holding the attack button is aiming.
	public Vector3 holdAttackAimPoint;
	// Network IDs handed in for the bullets of a remote shot, one per aim point.
	public List<int> bulletNetIDList = new List<int>();

	// Game time before which no new shot is fired.
	public float nextFireTime;

	private void Awake()
	{
		this.gc = GameController.gameController;
		this.agent = base.GetComponentInParent<Agent>();
		if (this.gunContainerTr == null)
		{
			// The container holds GunContainer2, which holds the gun.
			this.gunContainerTr = (base.transform.name == "GunContainer2" && base.transform.parent != null) ? base.transform.parent : base.transform;
		}
		if (this.meshRenderer == null)
		{
			this.meshRenderer = base.GetComponentInChildren<MeshRenderer>(true);
			if (this.meshRenderer == null)
			{
				this.meshRenderer = base.gameObject.AddComponent<MeshRenderer>();
			}
		}
		if (this.gunSprite == null)
		{
			this.gunSprite = base.GetComponentInChildren<tk2dSprite>(true);
		}
		if (this.meshRenderer != null)
		{
			this.meshRenderer.enabled = false;
		}
	}

	/// <summary>
	/// The weapon fired by a projectile item, and how it fires: the delay between shots, whether
	/// holding the button keeps firing and whether it is a continuous stream with a looping
	/// sound.
	/// </summary>
	private static bulletStatus BulletTypeFor(string weaponName)
	{
		switch (weaponName)
		{
			case "RocketLauncher":
				return bulletStatus.Rocket;
			case "Tranquilizer":
				return bulletStatus.Tranquilizer;
			case "Flamethrower":
				return bulletStatus.Fire;
			case "LeafBlower":
				return bulletStatus.LeafBlower;
			case "ResearchGun":
				return bulletStatus.ResearchGun;
			case "FireExtinguisher":
				return bulletStatus.FireExtinguisher;
			case "LaserGun":
				return bulletStatus.Laser;
			case "WaterCannon":
				return bulletStatus.Water;
			default:
				return bulletStatus.Normal;
		}
	}

	private static float FireDelayFor(string weaponName)
	{
		switch (weaponName)
		{
			case "MachineGun":
				return 0.1f;
			case "RocketLauncher":
				return 1f;
			case "Flamethrower":
			case "LeafBlower":
			case "ResearchGun":
			case "FireExtinguisher":
			case "WaterCannon":
				return 0.05f;
			case "LaserGun":
				return 0.3f;
			default:
				return 0.3f;
		}
	}

	private static bool HoldToFire(string weaponName)
	{
		return weaponName == "MachineGun" || IsExtendedFire(weaponName);
	}

	private static bool IsExtendedFire(string weaponName)
	{
		return weaponName == "Flamethrower" || weaponName == "LeafBlower" || weaponName == "ResearchGun" || weaponName == "FireExtinguisher" || weaponName == "WaterCannon";
	}

	private static string FireSoundFor(string weaponName)
	{
		switch (weaponName)
		{
			case "MachineGun":
			case "RocketLauncher":
			case "Tranquilizer":
			case "Flamethrower":
			case "LeafBlower":
			case "ResearchGun":
			case "FireExtinguisher":
			case "LaserGun":
			case "WaterCannon":
				return weaponName + "Fire";
			default:
				return "PistolFire";
		}
	}

	private bool IsLocalPlayer()
	{
		return this.agent != null && this.agent.isPlayer > 0 && this.agent.localPlayer;
	}

	private bool UsesMouse()
	{
		return this.IsLocalPlayer() && this.agent.controllerType == "Keyboard" && !this.gc.sessionDataBig.trackpadMode;
	}

	private Player RewiredPlayer()
	{
		if (!this.IsLocalPlayer() || this.gc.playerControl == null || this.agent.isPlayer > this.gc.playerControl.rewiredPlayer.Length)
		{
			return null;
		}
		return this.gc.playerControl.rewiredPlayer[this.agent.isPlayer - 1];
	}

	/// <summary>
	/// Puts the gun away.
	/// </summary>
	public void HideGun()
	{
		if (this.meshRenderer != null)
		{
			this.meshRenderer.enabled = false;
		}
		this.visibleGun = null;
	}

	/// <summary>
	/// Shows the equipped gun in the agent's hands.
	/// </summary>
	private void ShowGun(InvItem weapon)
	{
		if (this.meshRenderer != null)
		{
			this.meshRenderer.enabled = true;
		}
		if (this.gunSprite != null && weapon != null)
		{
			this.gunSprite.SetSprite(weapon.invItemName);
		}
		this.visibleGun = (this.gunSprite != null) ? this.gunSprite.gameObject : base.gameObject;
	}

	/// <summary>
	/// The aiming angle of a gamepad player: the aim stick, else the move stick, else the way the
	/// body faces.
	/// </summary>
	public float FindWeaponAngleGamepad()
	{
		float bodyAngle = (this.agent != null) ? this.agent.tr.eulerAngles.z : 0f;
		Player player = this.RewiredPlayer();
		if (player == null)
		{
			return bodyAngle;
		}
		Vector2 aim = new Vector2(player.GetAxis("AimHorizontal"), player.GetAxis("AimVertical"));
		if (aim.magnitude < 0.5f)
		{
			aim = new Vector2(player.GetAxis("MoveHorizontal"), player.GetAxis("MoveVertical"));
		}
		if (aim.magnitude < 0.5f)
		{
			return bodyAngle;
		}
		return Mathf.Atan2(aim.y, aim.x) * Mathf.Rad2Deg;
	}

	/// <summary>
	/// Points the gun container at a position.
	/// </summary>
	public void AimAt(Vector3 aimPos)
	{
		Vector2 dir = (Vector2)aimPos - (Vector2)this.gunContainerTr.position;
		if (dir.magnitude < 0.01f)
		{
			return;
		}
		this.gunContainerTr.rotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg);
	}

	/// <summary>
	/// Where a shot goes: a local player aims with the mouse or the gamepad, everyone else at the
	/// attack target or attack position, or straight ahead.
	/// </summary>
	private Vector2 AimPoint()
	{
		Vector2 origin = this.gunContainerTr.position;
		if (this.UsesMouse() && this.agent.agentCamera != null)
		{
			Camera myCamera = this.agent.agentCamera.actualCamera;
			if (myCamera != null)
			{
				Vector3 mousePos = Input.mousePosition;
				mousePos.z = -myCamera.transform.position.z;
				return myCamera.ScreenToWorldPoint(mousePos);
			}
		}
		if (this.IsLocalPlayer())
		{
			float angle = this.FindWeaponAngleGamepad() * Mathf.Deg2Rad;
			return origin + new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)) * 5f;
		}
		if (this.agent.melee.attackObject != null)
		{
			return this.agent.melee.attackObject.tr.position;
		}
		if (this.holdAttackAimPoint != Vector3.zero && this.agent.isPlayer > 0)
		{
			return this.holdAttackAimPoint;
		}
		if (this.agent.melee.attackPosition != Vector3.zero)
		{
			return this.agent.melee.attackPosition;
		}
		return origin + (Vector2)this.agent.tr.right * 5f;
	}

	/// <summary>
	/// An attack with whatever the agent holds: a hoisted object or thrown item is thrown, a
	/// melee weapon swings, a gun fires when it is ready. holdingButton is set for a held (not
	/// freshly pressed) attack button, which only keeps automatic weapons firing.
	/// </summary>
	public void CheckAttack(bool holdingButton)
	{
		if (this.agent == null || this.agent.dead || this.agent.ghost || !base.enabled)
		{
			return;
		}
		InvItem weapon = this.agent.inventory.equippedWeapon;
		if (weapon == null || weapon.itemType != "WeaponProjectile")
		{
			this.agent.melee.CheckAttack(holdingButton);
			return;
		}
		if (Time.time < this.nextFireTime || (holdingButton && !HoldToFire(weapon.invItemName)))
		{
			return;
		}
		if (weapon.invItemCount <= 0)
		{
			if (!holdingButton)
			{
				this.gc.audioHandler.Play(this.agent, "AmmoOut1");
			}
			this.nextFireTime = Time.time + 0.3f;
			return;
		}
		this.Shoot(false, false, false);
	}

	/// <summary>
	/// Fires the equipped gun (or the special-ability gun): one bullet per aim point handed in
	/// from the network, else one at the current aim. The shooter's own copy pays the ammo.
	/// </summary>
	public void Shoot(bool specialAbility, bool silenced, bool rubber)
	{
		InvItem weapon = specialAbility ? this.agent.inventory.equippedSpecialAbility : this.agent.inventory.equippedWeapon;
		if (weapon == null)
		{
			return;
		}
		string weaponName = weapon.invItemName;
		bulletStatus bulletType = BulletTypeFor(weaponName);
		this.ShowGun(weapon);
		bool fromNetwork = this.agent.melee.attackPositionList.Count > 0;
		if (fromNetwork)
		{
			for (int i = 0; i < this.agent.melee.attackPositionList.Count; i++)
			{
				int netID = (i < this.bulletNetIDList.Count) ? this.bulletNetIDList[i] : -1;
				this.FireBullet(bulletType, this.agent.melee.attackPositionList[i], netID, silenced, rubber, weaponName);
			}
		}
		else
		{
			this.FireBullet(bulletType, this.AimPoint(), -1, silenced, rubber, weaponName);
			if (this.gc.serverPlayer || this.agent.localPlayer)
			{
				this.agent.inventory.SubtractFromItemCount(weapon, 1);
			}
		}
		this.nextFireTime = Time.time + FireDelayFor(weaponName);
		this.gc.audioHandler.Play(this.agent, silenced ? "SilencedGun" : FireSoundFor(weaponName));
		if (!silenced)
		{
			this.gc.spawnerMain.SpawnNoise(this.agent.tr.position, 1f, null, null, this.agent);
		}
		if (IsExtendedFire(weaponName))
		{
			this.agent.StartCoroutine(this.agent.StartedFire(bulletType));
		}
		if (this.IsLocalPlayer())
		{
			this.gc.ScreenBump(0.1f, 10, this.agent);
			this.gc.alienFX.FireGun(this.agent);
		}
	}

	private Bullet FireBullet(bulletStatus bulletType, Vector2 aimPos, int bulletNetID, bool silenced, bool rubber, string weaponName)
	{
		this.AimAt(aimPos);
		Bullet bullet = this.gc.spawnerMain.SpawnBullet(this.gunContainerTr.position, bulletType, this.agent, bulletNetID);
		if (bullet == null)
		{
			return null;
		}
		Vector2 dir = aimPos - (Vector2)this.gunContainerTr.position;
		if (dir.magnitude < 0.01f)
		{
			dir = this.gunContainerTr.right;
		}
		bullet.rubber = rubber;
		bullet.silenced = silenced;
		bullet.cameFromWeapon = weaponName;
		bullet.Fire(this.agent, bulletType, dir);
		return bullet;
	}

	/// <summary>
	/// Spawns one bullet of the given kind from the gun toward the agent's aim (special abilities
	/// such as MindControl and ZombieSpit); no ammo is used.
	/// </summary>
	public Bullet spawnBullet(bulletStatus bulletType)
	{
		int netID = (this.bulletNetIDList.Count > 0) ? this.bulletNetIDList[0] : -1;
		Vector2 aimPos = (this.agent.melee.attackPositionList.Count > 0) ? this.agent.melee.attackPositionList[0] : this.AimPoint();
		return this.FireBullet(bulletType, aimPos, netID, false, false, bulletType.ToString());
	}

	/// <summary>
	/// Every frame for agents with an active brain: timers, the gun shown while a gun is held
	/// (always for players, in battle for NPCs) and a local player's attack button.
	/// </summary>
	public void GunUpdate()
	{
		this.timeSinceLastExtendedFire += Time.deltaTime;
		if (this.agent.dead || this.agent.ghost)
		{
			if (this.visibleGun != null)
			{
				this.HideGun();
			}
			return;
		}
		InvItem weapon = this.agent.inventory.equippedWeapon;
		bool holdsGun = weapon != null && weapon.itemType == "WeaponProjectile";
		bool charging = this.agent.objectMult.chargingSpecialCharge || this.agent.objectMult.chargingSpecialLunge || this.agent.chargingForward;
		bool showGun = holdsGun && !charging && !this.agent.jumped && (this.agent.isPlayer > 0 || this.agent.inCombat || this.agent.mostRecentGoalCode == goalType.Battle);
		if (showGun && (this.meshRenderer == null || !this.meshRenderer.enabled))
		{
			this.ShowGun(weapon);
		}
		else if (!showGun && this.visibleGun != null)
		{
			this.HideGun();
		}
		if (this.IsLocalPlayer())
		{
			this.PlayerAttackInput();
		}
	}

	/// <summary>
	/// The local player's attack button: a press attacks, holding keeps an automatic weapon
	/// firing.
	/// </summary>
	private void PlayerAttackInput()
	{
		PlayerControl playerControl = this.gc.playerControl;
		int slot = this.agent.isPlayer - 1;
		if (playerControl == null || playerControl.cantPressButtons || playerControl.cantPressGameplayButtonsP[slot] > 0 || playerControl.cantPressGameplayButtonsPB[slot] > 0)
		{
			return;
		}
		if (this.agent.interactionHelper != null && this.agent.interactionHelper.interactionObject != null)
		{
			return;
		}
		// A click on what the mouse rests on, while a follower waits for its target, gives it that
		// target (ObjectSprite.MouseDownAgent): it is no attack.
		if (this.gc.agentList.Exists(a => a.agentInteractions != null && a.agentInteractions.secondSelect && a.agentInteractions.mostRecentInteractingAgent == this.agent)
			&& System.Array.Exists(Object.FindObjectsOfType<ObjectSprite>(), s => s.mouseOver))
		{
			return;
		}
		if (playerControl.keyCheck(buttonType.Attack, this.agent))
		{
			this.CheckAttack(false);
			return;
		}
		Player player = this.RewiredPlayer();
		if (player != null && (player.GetButton("Attack") || player.GetButton((this.agent.controllerType == "Keyboard") ? "AttackK" : "AttackJ")))
		{
			this.CheckAttack(true);
		}
	}

	/// <summary>
	/// End of frame: a shown gun follows the aim of its holder (mouse or gamepad for a local
	/// player, the network aim point for a remote one).
	/// </summary>
	public void GunLateUpdate()
	{
		if (this.agent.dead || this.meshRenderer == null || !this.meshRenderer.enabled)
		{
			return;
		}
		if (this.IsLocalPlayer())
		{
			this.AimAt(this.AimPoint());
		}
		else if (this.agent.isPlayer > 0 && this.holdAttackAimPoint != Vector3.zero && !this.stopHoldAttack)
		{
			this.AimAt(this.holdAttackAimPoint);
		}
	}
}
