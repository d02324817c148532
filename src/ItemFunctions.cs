using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What using an inventory item does (InvItem.itemFunctions). One shared instance serves every
/// item; the item and the agent using it are passed in.
/// </summary>
public class ItemFunctions
{
	public static readonly ItemFunctions itemFunctions = new ItemFunctions();

	/// <summary>
	/// Uses one of the item: healing items heal, drugs and syringes give their effect, the escape
	/// teleporter moves its holder to the level start, the item teleporter opens its list. A used-up
	/// consumable leaves the inventory. Weapons, armour and abilities are not "used" here; they are
	/// equipped or fired elsewhere.
	/// </summary>
	public void UseItem(InvItem item, Agent agent)
	{
		GameController gc = GameController.gameController;
		if (item == null || agent == null || item.invItemName == null || agent.dead)
		{
			return;
		}
		bool usedUp = true;
		switch (item.invItemName)
		{
			case "Beer":
				this.Heal(item, agent, 10);
				gc.audioHandler.Play(agent, "UseDrink");
				break;
			case "Whiskey":
				this.Heal(item, agent, 15);
				gc.audioHandler.Play(agent, "UseDrink");
				break;
			case "Cocktail":
				this.Heal(item, agent, 20);
				gc.audioHandler.Play(agent, "UseDrink");
				break;
			case "BloodBag":
			case "Banana":
				this.Heal(item, agent, 20);
				gc.audioHandler.Play(agent, "UseFood");
				break;
			case "FirstAidKit":
				this.Heal(item, agent, 40);
				gc.audioHandler.Play(agent, "Heal");
				break;
			case "Syringe":
				if (item.contents.Count > 0)
				{
					agent.statusEffects.AddStatusEffectSpecial(item.contents[0], agent, agent);
					agent.statusEffects.IdentifySyringe(item.contents[0]);
				}
				gc.audioHandler.Play(agent, "UseSyringe");
				break;
			case "CyanidePill":
				agent.statusEffects.AddStatusEffectSpecial("Cyanide", agent, agent);
				break;
			case "Cigarettes":
				agent.statusEffects.AddStatusEffectSpecial("Nicotine", agent, agent);
				gc.audioHandler.Play(agent, "UseCigarettes");
				break;
			case "ElectroPill":
				agent.statusEffects.AddStatusEffect("ElectroTouch", agent);
				break;
			case "Giantizer":
				agent.statusEffects.AddStatusEffect("Giant", agent);
				break;
			case "Shrinker":
				agent.statusEffects.AddStatusEffect("Shrunk", agent);
				break;
			case "RagePoison":
				agent.statusEffects.AddStatusEffect("Enraged", agent);
				break;
			case "Steroids":
				agent.statusEffects.AddStatusEffect("Strength", agent);
				break;
			case "KillerThrower":
				agent.statusEffects.AddStatusEffect("KillerThrower", agent);
				break;
			case "CritterUpper":
				agent.statusEffects.AddStatusEffect("AlwaysCrit", agent);
				break;
			case "Cocaine":
				agent.statusEffects.AddStatusEffect("Fast", agent);
				gc.audioHandler.Play(agent, "UseCocaine");
				break;
			case "QuickEscapeTeleporter":
				this.QuickEscape(agent);
				break;
			case "ItemTeleporter":
				// It stays: its list (FreeItems) brings any unlocked item, one per pick.
				usedUp = false;
				agent.mainGUI.ShowScrollingMenu("FreeItems", null, agent);
				break;
			case "ExplosiveStimulator":
				usedUp = this.UseExplosiveStimulator(agent);
				break;
			case "BombTrigger":
				// The trigger stays; it sets off the bombs again next time.
				usedUp = false;
				this.UseBombTrigger(agent);
				break;
			case "Laptop":
				// The laptop is a hacking tool at range; what it hacks is chosen by the player
				// through the object's own buttons, so using it here only readies it.
				usedUp = false;
				gc.audioHandler.Play(agent, "BeginCombine");
				break;
			default:
				usedUp = false;
				break;
		}
		if (usedUp && agent.inventory != null && item.database == agent.inventory)
		{
			agent.inventory.SubtractFromItemCount(item, 1);
		}
	}

	/// <summary>
	/// The gadgets that are used on someone else: picking one in the inventory makes it the
	/// target item, and the agent then clicked or interacted with gets it (Agent.UseItemOnObject).
	/// </summary>
	public static bool UsedOnOthers(InvItem item)
	{
		switch (item.invItemName)
		{
			case "Hypnotizer":
			case "Hypnotizer2":
			case "Haterator":
			case "BodySwapper":
			case "WalkieTalkie":
			case "AmmoStealer":
				return true;
			default:
				return false;
		}
	}

	/// <summary>
	/// Sets off every machine on screen that an explosive stimulator can overload, and the
	/// robots and helmeted slaves there, one after the other. False (and nothing used up) when
	/// nothing on screen can be set off.
	/// </summary>
	private bool UseExplosiveStimulator(Agent agent)
	{
		GameController gc = GameController.gameController;
		List<PlayfieldObject> explosiveStimulatorList = new List<PlayfieldObject>();
		for (int i = 0; i < gc.objectRealList.Count; i++)
		{
			ObjectReal objectReal = gc.objectRealList[i];
			if (objectReal.canExplosiveStimulate && !objectReal.destroyed && !objectReal.destroying && gc.spawnerMain.PositionOnCamera(objectReal.tr.position))
			{
				explosiveStimulatorList.Add(objectReal);
			}
		}
		for (int i = 0; i < gc.agentList.Count; i++)
		{
			Agent otherAgent = gc.agentList[i];
			if (otherAgent == agent || otherAgent.dead || !gc.spawnerMain.PositionOnCamera(otherAgent.tr.position))
			{
				continue;
			}
			bool helmetedSlave = otherAgent.agentName == "Slave" && otherAgent.inventory.equippedArmorHead != null && otherAgent.inventory.equippedArmorHead.invItemName == "SlaveHelmet";
			if (helmetedSlave || otherAgent.copBot || otherAgent.killerRobot)
			{
				explosiveStimulatorList.Add(otherAgent);
			}
		}
		if (explosiveStimulatorList.Count == 0 || agent.oma.explosiveStimulatorRunning)
		{
			gc.audioHandler.Play(agent, "CantDo");
			return false;
		}
		gc.audioHandler.Play(agent, "UseExplosiveStimulator");
		agent.StartCoroutine(agent.agentInteractions.UseExplosiveStimulator(agent, explosiveStimulatorList));
		return true;
	}

	/// <summary>
	/// Sets off the bombs the agent laid (the BombMaker's bombs lying on the level).
	/// </summary>
	private void UseBombTrigger(Agent agent)
	{
		GameController gc = GameController.gameController;
		List<PlayfieldObject> explosiveStimulatorList = new List<PlayfieldObject>();
		for (int i = 0; i < gc.itemList.Count; i++)
		{
			Item item = gc.itemList[i];
			if (item.itemName == "BombMaker" && !item.destroyed && (item.owner == agent || item.owner == null))
			{
				explosiveStimulatorList.Add(item);
			}
		}
		if (explosiveStimulatorList.Count == 0 || agent.oma.explosiveStimulatorRunning)
		{
			gc.audioHandler.Play(agent, "CantDo");
			return;
		}
		agent.StartCoroutine(agent.agentInteractions.UseBombTrigger(agent, explosiveStimulatorList));
	}

	private void Heal(InvItem item, Agent agent, int healthNum)
	{
		float amount = System.Math.Min(healthNum, agent.healthMax - agent.health);
		if (amount > 0f)
		{
			agent.statusEffects.ChangeHealth(amount);
		}
		if (agent.statusEffects.hasTrait("HealthItemsGiveFollowersExtraHealth") || agent.statusEffects.hasTrait("HealthItemsGiveFollowersExtraHealth2"))
		{
			int followersHealth = agent.statusEffects.hasTrait("HealthItemsGiveFollowersExtraHealth2") ? healthNum : healthNum / 2;
			this.GiveFollowersHealth(agent, followersHealth);
		}
	}

	private void QuickEscape(Agent agent)
	{
		GameController gc = GameController.gameController;
		if (gc.startingPoint == null)
		{
			return;
		}
		Vector2 pos = gc.tileInfo.FindLocationNearLocation(gc.startingPoint.tr.position, agent, 0.32f, 1.28f, true, false);
		agent.Teleport(new Vector3(pos.x, pos.y, agent.tr.position.z), false, true);
		gc.audioHandler.Play(agent, "UseItemTeleporter");
	}

	/// <summary>
	/// Heals the agent's followers (agents it employs) that are near it by healthNum.
	/// </summary>
	public void GiveFollowersHealth(Agent agent, int healthNum)
	{
		GameController gc = GameController.gameController;
		for (int i = 0; i < gc.agentList.Count; i++)
		{
			Agent follower = gc.agentList[i];
			if (follower != agent && follower.employer == agent && !follower.dead && Vector2.Distance(agent.tr.position, follower.tr.position) < 10.24f)
			{
				float amount = System.Math.Min(healthNum, follower.healthMax - follower.health);
				if (amount > 0f)
				{
					follower.statusEffects.ChangeHealth(amount);
				}
			}
		}
	}
}
