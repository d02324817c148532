using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An agent's fighting state: the special-attack hold timers and the NPC battle routine. The
/// brain picks the opponent and GoalDetails walks the agent up to it; here the agent faces it
/// and attacks with the equipped weapon when it is in reach and in sight.
/// </summary>
public class Combat : MonoBehaviour
{
	public GameController gc;
	public Agent agent;

	// True while the agent battles an opponent; clients read it to turn remote agents.
	public bool clientBattle;
	// The angle an NPC aims its Charge or Lunge at while holding it.
	public float chargingAngle;
	// How long the special ability has been held: both count up while a Charge or Lunge is
	// held (HeldSpecialAbility fires it once specialAttackTime2 passes the hold time).
	public float specialAttackTime;
	public float specialAttackTime2;
	public bool canTakeDrugs = true;

	// NPC reach: melee swings start within meleeReach, shots within the sight range times
	// shootRangeFactor.
	public float meleeReach = 1.1f;
	public float shootRangeFactor = 0.8f;
	// NPCs pause this long after a shot or a swing before the next attack.
	public float shotPause = 0.4f;
	public float swingPause = 0.3f;
	// An NPC waits this long after first seeing its opponent before the first attack.
	public float reactionTime = 0.25f;
	private float reactionTimer;
	// After an NPC has used its Charge or Lunge it waits this long before the next one.
	public float chargeCooldownTime = 4f;
	private float chargeCooldown;

	private void Awake()
	{
		this.gc = GameController.gameController;
		this.agent = base.GetComponent<Agent>();
	}

	/// <summary>
	/// Pool reuse: no battle and no held special.
	/// </summary>
	public void RecycleStart()
	{
		this.clientBattle = false;
		this.chargingAngle = 0f;
		this.specialAttackTime = 0f;
		this.specialAttackTime2 = 0f;
		this.canTakeDrugs = true;
		this.reactionTimer = 0f;
		this.chargeCooldown = 0f;
	}

	/// <summary>
	/// Physics step: an NPC holding its Charge keeps turning toward the opponent.
	/// </summary>
	public void FixedUpdateCombat()
	{
		if (this.agent.dead || this.agent.isPlayer != 0 || this.agent.chargingForward)
		{
			return;
		}
		if (this.agent.objectMult.chargingSpecialCharge && this.agent.opponent != null && !this.agent.opponent.dead)
		{
			this.agent.movement.RotateToAngleTransform(this.chargingAngle);
		}
	}

	public void UpdateCombat()
	{
		if (this.agent.dead)
		{
			this.clientBattle = false;
			this.specialAttackTime = 0f;
			this.specialAttackTime2 = 0f;
			return;
		}
		Agent opponent = this.agent.opponent;
		bool battling = (this.agent.mostRecentGoalCode == goalType.Battle || this.agent.inCombat) && opponent != null && !opponent.dead;
		this.clientBattle = battling;
		if (this.chargeCooldown > 0f)
		{
			this.chargeCooldown -= Time.deltaTime;
		}
		if (this.agent.objectMult.chargingSpecialCharge || this.agent.objectMult.chargingSpecialLunge)
		{
			this.specialAttackTime += Time.deltaTime;
			this.specialAttackTime2 += Time.deltaTime;
			if (this.agent.isPlayer == 0 && opponent != null)
			{
				Vector2 dir = (Vector2)opponent.tr.position - (Vector2)this.agent.tr.position;
				this.chargingAngle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
			}
		}
		else
		{
			this.specialAttackTime = 0f;
			this.specialAttackTime2 = 0f;
		}
		if (this.agent.isPlayer > 0 && this.agent.localPlayer)
		{
			this.PlayerSpecialAbilityInput();
		}
		if (!this.gc.serverPlayer || (this.agent.isPlayer != 0 && !this.agent.oma.mindControlled))
		{
			return;
		}
		if (!battling)
		{
			this.reactionTimer = this.reactionTime;
			return;
		}
		this.NPCBattle(opponent);
	}

	/// <summary>
	/// The local player's special-ability button. A press uses the ability
	/// (StatusEffects.PressedSpecialAbility); one that has to be held (Charge, Lunge, ZombieSpit,
	/// the shell) starts specialAttackTime, so AgentUpdate calls HeldSpecialAbility each frame
	/// until it fires on the held time PlayerControl counts, and letting go first drops it
	/// (ReleasedSpecialAbility).
	/// </summary>
	private void PlayerSpecialAbilityInput()
	{
		PlayerControl playerControl = this.gc.playerControl;
		int slot = this.agent.isPlayer - 1;
		if (playerControl == null || slot > 3)
		{
			return;
		}
		bool pressed = playerControl.keyCheck(buttonType.SpecialAbility, this.agent);
		bool holding = this.agent.objectMult.chargingSpecialCharge || this.agent.objectMult.chargingSpecialLunge;
		if (holding && !pressed && playerControl.pressedSpecialAbilityTime[slot] == 0f)
		{
			this.agent.statusEffects.ReleasedSpecialAbility();
			this.specialAttackTime = 0f;
			this.specialAttackTime2 = 0f;
			return;
		}
		if (!pressed || holding || (this.gc.menuGUI != null && this.gc.menuGUI.onMenu) || !this.agent.statusEffects.CanShowSpecialAbilityIndicator())
		{
			return;
		}
		if (this.agent.statusEffects.PressedSpecialAbility() && (this.agent.objectMult.chargingSpecialCharge || this.agent.objectMult.chargingSpecialLunge))
		{
			this.specialAttackTime = 0.01f;
			this.specialAttackTime2 = 0f;
		}
	}

	/// <summary>
	/// One frame of an NPC's fight: look, then use the special ability, the gun or the melee
	/// weapon, whichever fits the distance.
	/// </summary>
	private void NPCBattle(Agent opponent)
	{
		bool canSee = this.agent.movement.HasLOSAgent360(opponent);
		this.agent.oma.combatCanSee = canSee;
		if (!canSee)
		{
			this.reactionTimer = this.reactionTime;
			return;
		}
		if (this.reactionTimer > 0f)
		{
			this.reactionTimer -= Time.deltaTime;
			return;
		}
		if (this.agent.attackCooldown > 0f)
		{
			this.agent.attackCooldown -= Time.deltaTime;
			return;
		}
		if (this.agent.frozen || this.agent.dizzy || this.agent.electrocuted || this.agent.KnockedOut() || this.agent.Tripped() || this.agent.jumped || this.agent.chargingForward)
		{
			return;
		}
		if (this.agent.objectMult.chargingSpecialCharge || this.agent.objectMult.chargingSpecialLunge)
		{
			return;
		}
		float dist = Vector2.Distance(this.agent.tr.position, opponent.tr.position);
		if (this.TryChargeSpecial(dist))
		{
			return;
		}
		InvItem weapon = this.agent.inventory.equippedWeapon;
		this.agent.melee.attackObject = opponent;
		this.agent.melee.attackPosition = opponent.tr.position;
		if (weapon != null && weapon.itemType == "WeaponProjectile" && weapon.invItemCount > 0)
		{
			if (dist < this.agent.LOSRange * this.shootRangeFactor)
			{
				this.agent.gun.AimAt(opponent.tr.position);
				this.agent.gun.CheckAttack(false);
				this.agent.attackCooldown = this.shotPause;
			}
			return;
		}
		if (weapon != null && weapon.itemType == "WeaponThrown")
		{
			if (dist < 5f)
			{
				this.agent.melee.CheckAttack(false);
			}
			return;
		}
		if (dist < this.meleeReach)
		{
			this.agent.movement.RotateToObject(opponent.go);
			this.agent.melee.meleeContainerMovement.RotateToObjectTr(opponent.go);
			this.agent.melee.CheckAttack(false);
			this.agent.attackCooldown = this.swingPause;
		}
	}

	/// <summary>
	/// An NPC with the Charge or Lunge ability starts holding it when the opponent is a few steps
	/// away; HeldSpecialAbility launches it when the hold time is over.
	/// </summary>
	private bool TryChargeSpecial(float dist)
	{
		InvItem special = this.agent.inventory.equippedSpecialAbility;
		if (special == null || special.invItemCount != 0 || this.chargeCooldown > 0f || dist < 1.5f || dist > 4f)
		{
			return false;
		}
		if (this.agent.specialAbility == "Charge")
		{
			this.agent.objectMult.chargingSpecialCharge = true;
			this.agent.gun.HideGun();
			this.gc.audioHandler.Play(this.agent, "ChargePrepare");
		}
		else if (this.agent.specialAbility == "Lunge")
		{
			this.agent.objectMult.chargingSpecialLunge = true;
			this.agent.gun.HideGun();
			this.gc.audioHandler.Play(this.agent, "LungePrepare");
		}
		else
		{
			return false;
		}
		this.specialAttackTime = 0.01f;
		this.specialAttackTime2 = 0f;
		this.chargeCooldown = this.chargeCooldownTime;
		return true;
	}

	/// <summary>
	/// End of frame: a battling NPC keeps its gun pointed at the opponent.
	/// </summary>
	public void LateUpdateCombat()
	{
		if (this.agent.dead || this.agent.isPlayer != 0 || !this.clientBattle || this.agent.opponent == null)
		{
			return;
		}
		if (this.agent.gun.meshRenderer != null && this.agent.gun.meshRenderer.enabled)
		{
			this.agent.gun.AimAt(this.agent.opponent.tr.position);
		}
	}
}
