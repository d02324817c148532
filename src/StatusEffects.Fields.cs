using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The state part of StatusEffects: the agent it belongs to, the effect and trait lists, the
/// displays, the flags and timers the other parts share, and the per-frame and health upkeep.
/// </summary>
public partial class StatusEffects : MonoBehaviour
{
	public GameController gc;
	public Agent agent;
	public List<StatusEffect> StatusEffectList = new List<StatusEffect>();
	public List<Trait> TraitList = new List<Trait>();
	public StatusEffectDisplay myStatusEffectDisplay;
	public StatusEffectDisplay myTraitDisplay;
	public GameObject electrocutionParticles;
	public PlayfieldObject specialAttackAimObject;
	public SaveCharacterData agentInMechCustomCharacterData;
	public ObjectReal hiddenInObject;

	public Coroutine respawnAsGhostCoroutine;
	public Coroutine biteCoroutine;
	public Coroutine cannibalizeCoroutine;
	public Coroutine biteCannibalizeCancelCheckCoroutine;
	public Coroutine rechargeSpecialAbilityCoroutine;

	public bool slaveHelmetGonnaBlow;
	public bool playedPlayerDeath;
	public bool dontDoBloodExplosion;
	public bool zombieResurrecting;
	public bool killProfiterActivated;
	public bool removingAllStatusEffects;
	public bool removingAllTraits;
	public bool removeStatusEffectOnUpdate;
	public bool startedSpecialAbilityInterfaceCheck;
	public bool justRevived;
	public bool justExitedBox;
	public bool justTempExitedBox;
	public bool recentlyDepossessed;
	public bool makingJoke;

	public int killProfiterCharges;
	public int killProfiterAmmoCount;
	/// <summary>
	/// The Addict cycle's saved time: -5 resumes Withdrawal, -10 means nothing saved.
	/// </summary>
	public int previousAddictTime = -10;
	public int previousChargeTime;
	public string previousChargeLevel = "";
	public float timeSinceLastDamaged = 100f;

	/// <summary>
	/// The character the agent was before it became a werewolf, a mech pilot, a possessor's host
	/// or a supercop, so it can change back.
	/// </summary>
	public string werewolfOriginalName = "";
	public string mechOriginalName = "";
	public string supercopOriginalName = "";
	public string possessorOriginalName = "";
	public string possessedAgentName = "";
	public float possessedHealth;
	public float possessedHealthMax;

	/// <summary>
	/// The player's health bar (the agent's own, found when first needed).
	/// </summary>
	public HealthBar healthBar
	{
		get
		{
			return this.agent.healthBar;
		}
	}

	private void Awake()
	{
		this.gc = GameController.gameController;
		this.agent = base.GetComponent<Agent>();
		if (this.StatusEffectList == null)
		{
			this.StatusEffectList = new List<StatusEffect>();
		}
		if (this.TraitList == null)
		{
			this.TraitList = new List<Trait>();
		}
		this.SetupDisplays();
	}

	/// <summary>
	/// The effect and trait lists on screen. The host may hand over the player's GUI ones;
	/// otherwise the agent keeps its own.
	/// </summary>
	private void SetupDisplays()
	{
		if (this.myStatusEffectDisplay == null)
		{
			this.myStatusEffectDisplay = base.gameObject.AddComponent<StatusEffectDisplay>();
		}
		if (this.myTraitDisplay == null)
		{
			this.myTraitDisplay = base.gameObject.AddComponent<StatusEffectDisplay>();
		}
		this.myStatusEffectDisplay.agent = this.agent;
		this.myTraitDisplay.agent = this.agent;
	}

	/// <summary>
	/// A pooled agent is reused (run after its Start): the effects and traits it was given keep
	/// going. Coroutines stopped while it was in the pool are restarted once each, and the
	/// one-off flags of its previous use are cleared.
	/// </summary>
	public void RecycleStart()
	{
		if (this.gc == null)
		{
			this.gc = GameController.gameController;
		}
		this.StopAllCoroutines();
		if (this.StatusEffectList == null)
		{
			this.StatusEffectList = new List<StatusEffect>();
		}
		if (this.TraitList == null)
		{
			this.TraitList = new List<Trait>();
		}
		this.SetupDisplays();
		this.respawnAsGhostCoroutine = null;
		this.biteCoroutine = null;
		this.cannibalizeCoroutine = null;
		this.biteCannibalizeCancelCheckCoroutine = null;
		this.rechargeSpecialAbilityCoroutine = null;
		this.slaveHelmetGonnaBlow = false;
		this.playedPlayerDeath = false;
		this.dontDoBloodExplosion = false;
		this.zombieResurrecting = false;
		this.killProfiterActivated = false;
		this.removingAllStatusEffects = false;
		this.removingAllTraits = false;
		this.removeStatusEffectOnUpdate = false;
		this.startedSpecialAbilityInterfaceCheck = false;
		this.justRevived = false;
		this.justExitedBox = false;
		this.justTempExitedBox = false;
		this.recentlyDepossessed = false;
		this.makingJoke = false;
		this.timeSinceLastDamaged = 100f;
		this.specialAttackAimObject = null;
		if (this.gc.levelType != "HomeBase")
		{
			for (int i = 0; i < this.StatusEffectList.Count; i++)
			{
				this.StatusEffectList[i].effectCoroutine = base.StartCoroutine(this.UpdateStatusEffect(this.StatusEffectList[i], true));
			}
		}
		for (int i = 0; i < this.TraitList.Count; i++)
		{
			if (this.TraitList[i].requiresUpdates)
			{
				base.StartCoroutine(this.UpdateTrait(this.TraitList[i]));
			}
		}
		InvItem ability = this.agent.inventory != null ? this.agent.inventory.equippedSpecialAbility : null;
		if (ability != null && ability.invItemName != null)
		{
			this.RechargeSpecialAbility(ability.invItemName);
			this.SpecialAbilityInterfaceCheck();
		}
	}

	/// <summary>
	/// Every frame, from Updater: the time since the agent was last hurt grows, and so does a
	/// dead body's time dead.
	/// </summary>
	public void StatusEffectsUpdate()
	{
		this.timeSinceLastDamaged += Time.deltaTime;
		this.UpdateDeadTime();
	}

	/// <summary>
	/// Adds healthNum (negative hurts) to the agent's health. Healing stops at healthMax (twice
	/// that with SuperchargeHealth). Reaching 0 starts the death (a knockout when knockedOut was
	/// set first; a filled mech's pilot climbs out instead); damage to a dead body gibs it.
	/// </summary>
	public void ChangeHealth(float healthNum)
	{
		if (this.agent.dead && healthNum <= 0f)
		{
			// Damage to a dead body bursts it (a frozen one shatters); a knocked-out body stays
			// whole. Cannibalizing ends this way, with dontDoBloodExplosion set first.
			if (healthNum < 0f && !this.agent.KnockedOut() && !this.agent.gibbed && !this.agent.ghost)
			{
				int gibType = this.agent.frozen ? 1 : 0;
				if (gibType == 1)
				{
					this.IceGib();
				}
				else
				{
					this.NormalGib();
				}
				this.agent.objectMult.Gib(gibType);
			}
			return;
		}
		float healthBefore = this.agent.health;
		this.agent.health += healthNum;
		if (healthNum > 0f)
		{
			float cap = this.hasTrait("SuperchargeHealth") ? this.agent.healthMax * 2f : this.agent.healthMax;
			if (this.agent.health > cap)
			{
				this.agent.health = System.Math.Max(cap, healthBefore);
			}
		}
		else if (healthNum < 0f)
		{
			this.timeSinceLastDamaged = 0f;
			if (this.agent.isPlayer > 0)
			{
				this.gc.stats.AddToStat(this.agent, "DamageTaken", (int)System.Math.Min(-healthNum, healthBefore));
			}
		}
		if (this.agent.health <= 0f)
		{
			this.agent.health = 0f;
			// A wrecked mech does not die: its pilot climbs out (after a fall, once it has landed:
			// Agent.AgentFell).
			if (this.agent.mechFilled)
			{
				if (!this.agent.fellInHole && !this.agent.transforming)
				{
					this.MechTransformBackStart(true);
				}
			}
			else if (!this.agent.dead && !this.agent.ghost)
			{
				// A real death (not a knockout) with a revive effect, or after a zombie's bite,
				// comes back: SetupDeath then keeps the gear and starts ResurrectSequence.
				if (!this.agent.KnockedOut())
				{
					if (this.hasStatusEffect("Resurrection") || this.hasStatusEffect("ExtraLife"))
					{
						this.agent.resurrect = true;
					}
					else if (this.agent.zombieWhenDead)
					{
						this.agent.resurrect = true;
						this.agent.zombified = true;
					}
				}
				this.SetupDeath(this.agent.lastHitByAgent, false, false);
				// The killer's rewards: KillProfiter items pay for an NPC's death, Bloodlust heals.
				this.ActivateKillProfiter();
				this.BloodlustCheck();
				this.AfterDeath();
			}
		}
		else if (healthNum < 0f)
		{
			// A player hurt down to 15 health or less uses the QuickEscapeTeleporter at the end of
			// the frame (Updater.LateUpdateAgents).
			this.UseQuickEscapeTeleporter(false);
		}
		if (this.agent.isPlayer > 0 && this.agent.localPlayer)
		{
			if (this.healthBar != null)
			{
				this.healthBar.StartChange();
			}
		}
		else if (this.agent.agentHealthBar != null)
		{
			this.agent.agentHealthBar.ChangeHealth();
		}
	}

	/// <summary>
	/// A killer with Bloodlust regains health for a real kill: 10, or 15 with Bloodlust2. The
	/// killer's own machine does it (ObjectMult's "Bloodlust" ability for a remote player).
	/// </summary>
	private void BloodlustCheck()
	{
		Agent killer = this.agent.lastHitByAgent;
		if (killer == null || killer == this.agent || this.agent.KnockedOut() || this.agent.resurrect)
		{
			return;
		}
		string bloodlust = killer.statusEffects.hasTrait("Bloodlust2") ? "Bloodlust2" : (killer.statusEffects.hasTrait("Bloodlust") ? "Bloodlust" : "");
		if (bloodlust == "")
		{
			return;
		}
		if (killer.localPlayer || (killer.isPlayer == 0 && this.gc.serverPlayer))
		{
			killer.statusEffects.ActivateBloodlust(bloodlust == "Bloodlust2" ? 15 : 10);
		}
		else if (this.gc.multiplayerMode)
		{
			killer.objectMult.SpecialAbility(bloodlust, null);
		}
	}

	/// <summary>
	/// The two-argument form used where no sound choice is made: the death plays its sounds.
	/// </summary>
	public void SetupDeath(PlayfieldObject damagerObject, bool killedOnClient)
	{
		this.SetupDeath(damagerObject, killedOnClient, false);
	}

	/// <summary>
	/// Whether the agent is being hurt by something other than a hit right now (poison, fire,
	/// acid, electricity, withdrawal).
	/// </summary>
	public bool GotNonHitDamage()
	{
		return this.hasStatusEffect("Poisoned") || this.hasStatusEffect("OnFire") || this.hasStatusEffect("Acid") || this.hasStatusEffect("Cyanide") || this.hasStatusEffect("Electrocuted") || this.hasStatusEffect("Withdrawal") || this.hasStatusEffect("Nicotine");
	}

	/// <summary>
	/// Whether this agent is innocent in the eyes of an arresting agent: not marked guilty, not of
	/// a criminal kind, and not hostile to the arrester.
	/// </summary>
	public bool IsInnocent(Agent arrestingAgent)
	{
		if (this.agent.oma.mustBeGuilty)
		{
			return false;
		}
		switch (this.agent.agentName)
		{
			case "Gangbanger":
			case "GangbangerB":
			case "Mafia":
			case "DrugDealer":
			case "Cannibal":
			case "Slavemaster":
			case "Thief":
			case "Vampire":
				return false;
		}
		if (arrestingAgent != null && this.agent.relationships.GetRel(arrestingAgent) == "Hateful")
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// The one-argument form: removes the trait everywhere.
	/// </summary>
	public void RemoveTrait(string traitName)
	{
		this.RemoveTrait(traitName, false);
	}

	/// <summary>
	/// An invisible agent's look: it casts no shadow and its colours are redone.
	/// </summary>
	public void SetInvisibleGraphics()
	{
		if (this.agent.objectAgent)
		{
			return;
		}
		this.SetShadowRendered(false);
		this.agent.objectSprite.agentColorDirty = true;
	}

	/// <summary>
	/// Shows or hides the shadow under the agent's sprite.
	/// </summary>
	private void SetShadowRendered(bool rendered)
	{
		if (this.agent.agentHitboxScript != null && this.agent.agentHitboxScript.shadow != null)
		{
			MeshRenderer shadowRenderer = this.agent.agentHitboxScript.shadow.GetComponent<MeshRenderer>();
			if (shadowRenderer != null)
			{
				shadowRenderer.enabled = rendered;
			}
		}
	}

	/// <summary>
	/// The agent hides inside an object (a bush, a trash can): it can't be seen.
	/// </summary>
	public void BecomeHidden(ObjectReal hiddenInObject)
	{
		this.agent.oma.hidden = true;
		this.hiddenInObject = hiddenInObject;
		if (!this.agent.objectAgent)
		{
			this.SetShadowRendered(false);
		}
		this.agent.objectSprite.agentColorDirty = true;
		this.gc.tileInfo.DirtyWalls();
	}

	/// <summary>
	/// The agent comes out of hiding.
	/// </summary>
	public void BecomeNotHidden()
	{
		if (!this.agent.oma.hidden)
		{
			return;
		}
		this.agent.oma.hidden = false;
		this.hiddenInObject = null;
		if (!this.agent.objectAgent && !this.agent.invisible)
		{
			this.SetShadowRendered(true);
		}
		this.agent.objectSprite.agentColorDirty = true;
		this.gc.tileInfo.DirtyWalls();
		if (this.agent.isPlayer != 0)
		{
			this.agent.objectMult.BecomeNotHidden();
		}
	}

	/// <summary>
	/// The body leaves the playfield: it can no longer be seen, hit or talked to, and it stops
	/// taking part in the level. Unless noDead, the agent also counts as dead.
	/// specialDisappear is the war-zone variant, which also drops it from the brain lists.
	/// </summary>
	public void Disappear(bool noDead = false, bool specialDisappear = false)
	{
		this.agent.disappeared = true;
		if (!noDead)
		{
			this.agent.dead = true;
		}
		this.agent.interactable = false;
		this.agent.bulletsCanPass = true;
		this.agent.meleeCanPass = true;
		if (this.agent.agentCollider != null)
		{
			this.agent.agentCollider.enabled = false;
		}
		if (!this.agent.objectAgent)
		{
			this.agent.objectSprite.SetRenderer("Off");
			this.SetShadowRendered(false);
		}
		if (this.agent.agentHealthBar != null)
		{
			this.agent.agentHealthBar.gameObject.SetActive(false);
		}
		this.gc.agentFixedUpdateList.Remove(this.agent);
		if (specialDisappear || !noDead)
		{
			this.gc.activeBrainAgentList.Remove(this.agent);
		}
		this.gc.tileInfo.DirtyWalls();
	}

	/// <summary>
	/// A client that joins after a body vanished makes it vanish too once the level is loaded.
	/// </summary>
	public IEnumerator DisappearOnClient()
	{
		while (!this.gc.loadComplete)
		{
			yield return null;
		}
		this.Disappear();
	}
}
