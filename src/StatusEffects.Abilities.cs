using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The special abilities' own steps that the button handlers (StatusEffects.PressedSpecialAbility.cs) and the network
/// dispatch (ObjectMult.SpecialAbilitiesAndSlaves.cs) start: recharging, telling jokes, tossing objects, possessing bodies,
/// and the werewolf, mech and supercop transformations. The "...Start" methods run the short
/// change-over and then the change itself; the change methods also run alone on the other peers.
/// </summary>
public partial class StatusEffects : MonoBehaviour
{
	/// <summary>
	/// How long a transformation or possession change-over takes.
	/// </summary>
	public const float transformTime = 0.5f;

	/// <summary>
	/// Cooldowns (in seconds, counted down in invItemCount) set when an ability is used.
	/// </summary>
	public const int possessCooldown = 10;
	public const int werewolfCooldown = 30;
	public const int mechCooldown = 5;

	/// <summary>
	/// Keeps the equipped ability recharging while it is equipped. Cooldown abilities count
	/// invItemCount down once a second to 0 (ready); LaserGun and ProtectiveShell fill back up to
	/// their maximum.
	/// </summary>
	public void RechargeSpecialAbility(string abilityName)
	{
		if (this.rechargeSpecialAbilityCoroutine != null)
		{
			base.StopCoroutine(this.rechargeSpecialAbilityCoroutine);
		}
		this.rechargeSpecialAbilityCoroutine = base.StartCoroutine(this.RechargeSpecialAbility2(abilityName));
	}

	private IEnumerator RechargeSpecialAbility2(string abilityName)
	{
		bool countUp = abilityName == "LaserGun" || abilityName == "ProtectiveShell";
		float waitTime = countUp ? 0.2f : 1f;
		while (this.agent.inventory.equippedSpecialAbility != null && this.agent.inventory.equippedSpecialAbility.invItemName == abilityName)
		{
			yield return new WaitForSeconds(waitTime);
			InvItem ability = this.agent.inventory.equippedSpecialAbility;
			if (ability == null || ability.invItemName != abilityName || this.agent.dead)
			{
				continue;
			}
			if (countUp)
			{
				bool inUse = abilityName == "ProtectiveShell" && this.agent.objectMult.chargingSpecialLunge;
				if (!inUse && ability.invItemCount < ability.maxAmmo)
				{
					ability.invItemCount++;
				}
			}
			else if (ability.invItemCount > 0 && !this.agent.transforming && !this.agent.possessing && this.agent.agentName != "WerewolfB")
			{
				ability.invItemCount--;
				if (ability.invItemCount == 0 && this.agent.isPlayer > 0 && this.agent.localPlayer)
				{
					this.agent.inventory.buffDisplay.specialAbilitySlot.MakeUsable();
					this.gc.audioHandler.Play(this.agent, "Recharge");
				}
			}
		}
		this.rechargeSpecialAbilityCoroutine = null;
	}

	/// <summary>
	/// The special-ability button was let go: a charge, lunge, spit or shell still being held is
	/// dropped.
	/// </summary>
	public void ReleasedSpecialAbility()
	{
		if (this.agent.objectMult.chargingSpecialLunge || this.agent.objectMult.chargingSpecialCharge)
		{
			if (this.agent.specialAbility == "ZombieSpit")
			{
				this.gc.audioHandler.Stop(this.agent, "ZombieSpitCharge");
			}
			this.agent.objectMult.chargingSpecialLunge = false;
			this.agent.objectMult.chargingSpecialCharge = false;
		}
		if (this.agent.isPlayer > 0)
		{
			this.gc.playerControl.pressedSpecialAbilityTime[this.agent.isPlayer - 1] = 0f;
		}
	}

	/// <summary>
	/// The Comedian's joke: people nearby who can hear it stop to listen, and those who are not
	/// hostile warm up by one step.
	/// </summary>
	public IEnumerator Joke()
	{
		this.makingJoke = true;
		this.agent.SayDialogue("Joke");
		this.gc.audioHandler.Play(this.agent, "AgentJoke");
		List<Agent> listeners = new List<Agent>();
		for (int i = 0; i < this.gc.agentList.Count; i++)
		{
			Agent listener = this.gc.agentList[i];
			if (listener != this.agent && !listener.dead && !listener.ghost && listener.isPlayer == 0 && Vector2.Distance(listener.tr.position, this.agent.tr.position) < 4.8f && this.agent.movement.HasLOSAgent360(listener))
			{
				listener.sitAndListenToJoke = true;
				listeners.Add(listener);
			}
		}
		yield return new WaitForSeconds(3f);
		bool anyLaughed = false;
		for (int i = 0; i < listeners.Count; i++)
		{
			Agent listener = listeners[i];
			listener.sitAndListenToJoke = false;
			if (listener.dead)
			{
				continue;
			}
			string rel = listener.relationships.GetRel(this.agent);
			if (rel == "Annoyed")
			{
				listener.relationships.SetRel(this.agent, "Neutral");
			}
			else if (rel == "Neutral")
			{
				listener.relationships.SetRel(this.agent, "Friendly");
			}
			else
			{
				continue;
			}
			this.gc.audioHandler.Play(listener, "AgentLaugh");
			anyLaughed = true;
		}
		if (anyLaughed && this.agent.isPlayer > 0)
		{
			this.agent.skillPoints.AddPoints("Joke");
		}
		this.makingJoke = false;
	}

	/// <summary>
	/// Lifts an object over the head; the next attack throws it (the TossItem weapon).
	/// </summary>
	public void Toss(ObjectReal tossObject)
	{
		if (tossObject == null || this.agent.hoistingObject != null)
		{
			return;
		}
		this.agent.hoistingObject = tossObject;
		this.agent.isHoisting = true;
		tossObject.tr.position = new Vector3(this.agent.tr.position.x, this.agent.tr.position.y + 0.32f, tossObject.tr.position.z);
		InvItem tossItem = new InvItem();
		tossItem.invItemName = "TossItem";
		tossItem.ItemSetup(true);
		tossItem.invItemCount = 1;
		tossItem.agent = this.agent;
		tossItem.database = this.agent.inventory;
		this.agent.inventory.DontPlayPickupSounds(true);
		if (this.agent.inventory.equippedWeapon != null && this.agent.inventory.equippedWeapon != this.agent.inventory.fist)
		{
			this.agent.inventory.lastEquippedWeapon = this.agent.inventory.equippedWeapon;
			this.agent.inventory.equippedWeapon.equipped = false;
		}
		this.agent.inventory.equippedWeapon = tossItem;
		tossItem.equipped = true;
		this.agent.inventory.DontPlayPickupSounds(false);
		this.gc.audioHandler.Play(this.agent, "Whoosh1");
	}

	/// <summary>
	/// Starts possessing an NPC: after the change-over the possessor takes over its body.
	/// </summary>
	public void PossessStart(Agent hostAgent)
	{
		if (hostAgent == null || this.agent.possessing)
		{
			return;
		}
		this.agent.possessingChanging = true;
		hostAgent.beingPossessed = true;
		base.StartCoroutine(this.PossessStart2(hostAgent));
	}

	private IEnumerator PossessStart2(Agent hostAgent)
	{
		this.gc.audioHandler.Play(this.agent, "Possess");
		yield return new WaitForSeconds(transformTime);
		if (hostAgent == null || hostAgent.dead || this.agent.dead)
		{
			this.agent.possessingChanging = false;
			if (hostAgent != null)
			{
				hostAgent.beingPossessed = false;
			}
			this.CantPossess();
			yield break;
		}
		this.agent.objectMult.SpecialAbility("Possess", hostAgent);
		this.Possess(hostAgent);
	}

	/// <summary>
	/// The possessor moves into the host's body: it looks and acts as the host (keeping its own
	/// traits), has the host's share of health, and the host leaves the level until the
	/// possession ends.
	/// </summary>
	public void Possess(Agent hostAgent)
	{
		if (hostAgent == null)
		{
			return;
		}
		this.ExitBox(false);
		this.possessorOriginalName = this.agent.agentName;
		this.possessedAgentName = hostAgent.agentName;
		this.possessedHealth = hostAgent.health;
		this.possessedHealthMax = hostAgent.healthMax;
		this.agent.possessing = true;
		this.agent.wasPossessing = true;
		this.agent.possessingChanging = false;
		this.gc.spawnerMain.SpawnParticleEffect("Spawn", this.agent.tr.position, 0f);
		this.agent.tr.position = hostAgent.tr.position;
		this.agent.tr.eulerAngles = hostAgent.tr.eulerAngles;
		this.agent.relationships.CopyLooks(hostAgent);
		this.gc.spawnerMain.TransformAgent(this.agent, hostAgent.agentName, "Possessing");
		this.agent.health = System.Math.Max(1f, this.agent.healthMax * (hostAgent.health / hostAgent.healthMax));
		if (this.gc.serverPlayer)
		{
			hostAgent.possessingAndDestroying = true;
			hostAgent.DestroyMe();
		}
		this.gc.audioHandler.Play(this.agent, "Possess");
		base.StartCoroutine(this.JustChangedBody());
	}

	/// <summary>
	/// A client whose host body already vanished only takes on the host's kind.
	/// </summary>
	public void PossessClientLight(string hostAgentName)
	{
		if (hostAgentName == null || hostAgentName == "")
		{
			return;
		}
		this.possessorOriginalName = this.agent.agentName;
		this.possessedAgentName = hostAgentName;
		this.agent.possessing = true;
		this.agent.wasPossessing = true;
		this.agent.possessingChanging = false;
		this.gc.spawnerMain.TransformAgent(this.agent, hostAgentName, "Possessing");
	}

	/// <summary>
	/// The possession could not happen: the button is greyed out for a moment.
	/// </summary>
	public void CantPossess()
	{
		this.agent.possessingChanging = false;
		this.gc.audioHandler.Play(this.agent, "CantDo");
		if (this.agent.isPlayer > 0 && this.agent.localPlayer)
		{
			this.agent.inventory.buffDisplay.specialAbilitySlot.MakeNotUsable();
		}
	}

	/// <summary>
	/// Starts leaving the host body (by choice, with a Depossessor, or because the host died).
	/// A used Depossessor is spent.
	/// </summary>
	public void DepossessStart(InvItem depossessorItem, bool dead)
	{
		if (!this.agent.possessing)
		{
			return;
		}
		this.agent.possessingChanging = true;
		if (depossessorItem != null && depossessorItem.database == this.agent.inventory)
		{
			this.agent.inventory.SubtractFromItemCount(depossessorItem, 1);
		}
		base.StartCoroutine(this.DepossessStart2(dead));
	}

	private IEnumerator DepossessStart2(bool dead)
	{
		yield return new WaitForSeconds(transformTime);
		this.Depossess(null, dead);
	}

	/// <summary>
	/// The possessor leaves the host body: the host is back in the level where the possessor
	/// stands (dead if its body died), and the possessor is itself again, next to it.
	/// </summary>
	public void Depossess(InvItem depossessorItem, bool dead)
	{
		if (!this.agent.possessing)
		{
			return;
		}
		Vector3 hostPos = this.agent.tr.position;
		float hostHealthShare = this.agent.healthMax > 0f ? this.agent.health / this.agent.healthMax : 0f;
		if (this.gc.serverPlayer && this.possessedAgentName != "")
		{
			Agent hostAgent = this.gc.spawnerMain.SpawnAgent(hostPos, this.agent, this.possessedAgentName, "DepossessedAgent", this.agent);
			hostAgent.formerPossessor = this.agent;
			hostAgent.wasPossessed2 = true;
			hostAgent.tr.eulerAngles = this.agent.tr.eulerAngles;
			if (dead)
			{
				hostAgent.health = 0f;
				hostAgent.statusEffects.SetupDeath(null, false);
			}
			else
			{
				hostAgent.health = System.Math.Max(1f, hostAgent.healthMax * hostHealthShare);
			}
		}
		this.gc.spawnerMain.TransformAgent(this.agent, this.possessorOriginalName, "Possessing");
		Vector2 freePos = this.gc.tileInfo.FindLocationNearLocation(hostPos, this.agent, 0.32f, 0.96f, true, false);
		this.agent.tr.position = new Vector3(freePos.x, freePos.y, this.agent.tr.position.z);
		this.agent.possessing = false;
		this.agent.possessingChanging = false;
		this.possessedAgentName = "";
		this.gc.spawnerMain.SpawnParticleEffect("Spawn", this.agent.tr.position, 0f);
		this.gc.audioHandler.Play(this.agent, "Depossess");
		if (this.agent.inventory.equippedSpecialAbility != null && this.agent.inventory.equippedSpecialAbility.invItemName == "Possess")
		{
			this.agent.inventory.equippedSpecialAbility.invItemCount = possessCooldown;
			if (this.agent.isPlayer > 0 && this.agent.localPlayer)
			{
				this.agent.inventory.buffDisplay.specialAbilitySlot.MakeNotUsable();
			}
			this.RechargeSpecialAbility("Possess");
		}
		if (!this.hasTrait("NoDepossessHealthLoss") && !dead)
		{
			base.StartCoroutine(this.ChangeHealthAfterPossessing());
		}
		base.StartCoroutine(this.RecentlyDepossessed());
		base.StartCoroutine(this.JustChangedBody());
	}

	private IEnumerator RecentlyDepossessed()
	{
		this.recentlyDepossessed = true;
		yield return new WaitForSeconds(1f);
		this.recentlyDepossessed = false;
	}

	private IEnumerator JustChangedBody()
	{
		yield return new WaitForSeconds(1f);
		this.agent.wasPossessing = false;
		this.agent.wasTransforming = false;
	}

	/// <summary>
	/// The change into a werewolf begins; it completes after the change-over.
	/// </summary>
	public void WerewolfTransformStart()
	{
		if (this.agent.transforming || this.agent.agentName == "WerewolfB")
		{
			return;
		}
		this.agent.transforming = true;
		base.StartCoroutine(this.WerewolfTransformStart2());
	}

	private IEnumerator WerewolfTransformStart2()
	{
		this.gc.audioHandler.Play(this.agent, "WerewolfTransform");
		yield return new WaitForSeconds(transformTime);
		if (!this.agent.dead)
		{
			this.WerewolfTransform();
		}
		this.agent.transforming = false;
	}

	/// <summary>
	/// The agent becomes a werewolf (WerewolfB) for the WerewolfEffect's time, keeping its traits.
	/// </summary>
	public void WerewolfTransform()
	{
		if (this.agent.agentName == "WerewolfB")
		{
			return;
		}
		this.ExitBox(false);
		this.werewolfOriginalName = this.agent.agentName;
		this.agent.wasTransforming = true;
		float healthShare = this.agent.healthMax > 0f ? this.agent.health / this.agent.healthMax : 1f;
		this.gc.spawnerMain.TransformAgent(this.agent, "WerewolfB", "Transforming");
		this.agent.health = System.Math.Max(1f, this.agent.healthMax * healthShare);
		this.gc.spawnerMain.SpawnParticleEffect("Spawn", this.agent.tr.position, 0f);
		this.AddStatusEffect("WerewolfEffect", false, true);
		this.agent.transforming = false;
		base.StartCoroutine(this.JustChangedBody());
	}

	/// <summary>
	/// The change back from a werewolf begins; it completes after the change-over.
	/// </summary>
	public void WerewolfTransformBackStart(bool dead)
	{
		if (this.agent.agentName != "WerewolfB")
		{
			return;
		}
		this.agent.transforming = true;
		base.StartCoroutine(this.WerewolfTransformBackStart2(dead));
	}

	private IEnumerator WerewolfTransformBackStart2(bool dead)
	{
		this.gc.audioHandler.Play(this.agent, "WerewolfTransformBack");
		yield return new WaitForSeconds(transformTime);
		this.WerewolfTransformBack(dead);
	}

	/// <summary>
	/// The werewolf is its old self again; the ability starts its cooldown.
	/// </summary>
	public void WerewolfTransformBack(bool dead)
	{
		if (this.agent.agentName != "WerewolfB")
		{
			this.agent.transforming = false;
			return;
		}
		string originalName = this.werewolfOriginalName != "" ? this.werewolfOriginalName : this.agent.agentOriginalName;
		float healthShare = this.agent.healthMax > 0f ? this.agent.health / this.agent.healthMax : 0f;
		this.agent.wasTransforming = true;
		this.gc.spawnerMain.TransformAgent(this.agent, originalName, "Transforming");
		this.agent.health = dead ? 0f : System.Math.Max(1f, this.agent.healthMax * healthShare);
		this.werewolfOriginalName = "";
		if (this.hasStatusEffect("WerewolfEffect"))
		{
			this.RemoveStatusEffect("WerewolfEffect", false);
		}
		this.agent.transforming = false;
		if (this.agent.inventory.equippedSpecialAbility != null && this.agent.inventory.equippedSpecialAbility.invItemName == "WerewolfTransform")
		{
			this.agent.inventory.equippedSpecialAbility.invItemCount = werewolfCooldown;
			if (this.agent.isPlayer > 0 && this.agent.localPlayer)
			{
				this.agent.inventory.buffDisplay.specialAbilitySlot.MakeNotUsable();
			}
			this.RechargeSpecialAbility("WerewolfTransform");
		}
		base.StartCoroutine(this.JustChangedBody());
	}

	/// <summary>
	/// Climbing into an empty mech begins; it completes after the change-over.
	/// </summary>
	public void MechTransformStart(Agent mechAgent)
	{
		if (mechAgent == null || this.agent.transforming)
		{
			return;
		}
		this.agent.transforming = true;
		base.StartCoroutine(this.MechTransformStart2(mechAgent));
	}

	private IEnumerator MechTransformStart2(Agent mechAgent)
	{
		yield return new WaitForSeconds(transformTime);
		if (mechAgent != null && !mechAgent.dead && !this.agent.dead)
		{
			this.agent.objectMult.SpecialAbility("MechTransform", mechAgent);
			this.MechTransform(mechAgent);
		}
		this.agent.transforming = false;
	}

	/// <summary>
	/// The agent pilots the mech (MechFilled): it stands where the mech stood and has the mech's
	/// health; the empty mech leaves the level.
	/// </summary>
	public void MechTransform(Agent mechAgent)
	{
		if (mechAgent == null || this.agent.agentName == "MechFilled")
		{
			return;
		}
		this.ExitBox(false);
		this.mechOriginalName = this.agent.agentName;
		this.agentInMechCustomCharacterData = this.agent.customCharacterData;
		this.agent.wasTransforming = true;
		this.agent.tr.position = mechAgent.tr.position;
		this.agent.tr.eulerAngles = mechAgent.tr.eulerAngles;
		float mechHealth = mechAgent.health;
		this.gc.spawnerMain.TransformAgent(this.agent, "MechFilled", "Transforming");
		this.agent.health = Mathf.Clamp(mechHealth, 1f, this.agent.healthMax);
		this.agent.mechFilled = true;
		if (this.gc.serverPlayer)
		{
			mechAgent.DestroyMe();
		}
		this.gc.spawnerMain.SpawnParticleEffect("Spawn", this.agent.tr.position, 0f);
		this.agent.transforming = false;
		base.StartCoroutine(this.JustChangedBody());
	}

	/// <summary>
	/// Climbing out of the mech begins; it completes after the change-over.
	/// </summary>
	public void MechTransformBackStart(bool dead)
	{
		if (this.agent.agentName != "MechFilled")
		{
			return;
		}
		this.agent.transforming = true;
		base.StartCoroutine(this.MechTransformBackStart2(dead));
	}

	private IEnumerator MechTransformBackStart2(bool dead)
	{
		yield return new WaitForSeconds(transformTime);
		this.MechTransformBack(dead);
	}

	/// <summary>
	/// The pilot gets out: an empty mech (wrecked if it died) stays where it stood and the pilot
	/// is its old self beside it.
	/// </summary>
	public void MechTransformBack(bool dead)
	{
		if (this.agent.agentName != "MechFilled")
		{
			this.agent.transforming = false;
			return;
		}
		Vector3 mechPos = this.agent.tr.position;
		float mechHealth = this.agent.health;
		if (this.gc.serverPlayer)
		{
			Agent mechAgent = this.gc.spawnerMain.SpawnAgent(mechPos, this.agent, "MechEmpty");
			mechAgent.tr.eulerAngles = this.agent.tr.eulerAngles;
			mechAgent.mechTiedToPlayer = this.agent.isPlayer;
			if (dead)
			{
				mechAgent.health = 0f;
				mechAgent.statusEffects.SetupDeath(null, false);
			}
			else
			{
				mechAgent.health = Mathf.Clamp(mechHealth, 1f, mechAgent.healthMax);
			}
		}
		string originalName = this.mechOriginalName != "" ? this.mechOriginalName : this.agent.agentOriginalName;
		if (this.agentInMechCustomCharacterData != null)
		{
			this.agent.customCharacterData = this.agentInMechCustomCharacterData;
		}
		this.agent.wasTransforming = true;
		this.gc.spawnerMain.TransformAgent(this.agent, originalName, "Transforming");
		this.agent.mechFilled = false;
		Vector2 freePos = this.gc.tileInfo.FindLocationNearLocation(mechPos, this.agent, 0.32f, 0.96f, true, false);
		this.agent.tr.position = new Vector3(freePos.x, freePos.y, this.agent.tr.position.z);
		this.mechOriginalName = "";
		this.agent.transforming = false;
		if (this.agent.inventory.equippedSpecialAbility != null && this.agent.inventory.equippedSpecialAbility.invItemName == "MechTransform")
		{
			this.agent.inventory.equippedSpecialAbility.invItemCount = mechCooldown;
			this.RechargeSpecialAbility("MechTransform");
		}
		base.StartCoroutine(this.JustChangedBody());
	}

	/// <summary>
	/// The change into a supercop begins; it completes after the change-over.
	/// </summary>
	public void SupercopTransformStart()
	{
		if (this.agent.transforming || this.agent.agentName == "Cop2")
		{
			return;
		}
		this.agent.transforming = true;
		base.StartCoroutine(this.SupercopTransformStart2());
	}

	private IEnumerator SupercopTransformStart2()
	{
		yield return new WaitForSeconds(transformTime);
		if (!this.agent.dead)
		{
			this.agent.objectMult.SpecialAbility("SupercopTransform", null);
			this.SupercopTransform();
		}
		this.agent.transforming = false;
	}

	/// <summary>
	/// The cop becomes a supercop (Cop2), keeping its traits and its share of health.
	/// </summary>
	public void SupercopTransform()
	{
		if (this.agent.agentName == "Cop2")
		{
			this.agent.transforming = false;
			return;
		}
		this.supercopOriginalName = this.agent.agentName;
		float healthShare = this.agent.healthMax > 0f ? this.agent.health / this.agent.healthMax : 1f;
		this.agent.wasTransforming = true;
		this.gc.spawnerMain.TransformAgent(this.agent, "Cop2", "Transforming");
		this.agent.health = System.Math.Max(1f, this.agent.healthMax * healthShare);
		this.gc.spawnerMain.SpawnParticleEffect("Spawn", this.agent.tr.position, 0f);
		this.agent.transforming = false;
		base.StartCoroutine(this.JustChangedBody());
	}

	/// <summary>
	/// A zombie's switch into another body: the server does it and tells the clients.
	/// </summary>
	public void ZombieSwitchStart(Agent chosenAgent)
	{
		if (chosenAgent == null || chosenAgent.dead)
		{
			return;
		}
		this.ZombieSwitch(chosenAgent);
		this.agent.objectMult.SpecialAbility("ZombieSwitch", chosenAgent);
	}
}
