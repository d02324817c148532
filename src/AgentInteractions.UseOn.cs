using System.Collections.Generic;
using UnityEngine;

public partial class AgentInteractions : MonoBehaviour
{
	/// <summary>
	/// An item used on agent by user (Agent.UseItemOnObject): a gadget aimed at it ("Target"), or
	/// the item the player picked after one of its buttons opened the inventory (GiveItem,
	/// MugItem, BribeQuestItem, BribeDeportationItem, BribeMayorBadge, OfferDrink, Identify).
	/// Returns whether the item was taken.
	/// </summary>
	public bool UseItemOnAgent(Agent agent, Agent user, InvItem item, string useOnType)
	{
		GameController gc = agent.gc;
		if (useOnType == "Target")
		{
			if (agent.dead || agent.ghost)
			{
				return false;
			}
			switch (item.invItemName)
			{
				case "Hypnotizer":
					this.UseHypnotizer(agent, user);
					break;
				case "Hypnotizer2":
					this.UseHypnotizer2(agent, user);
					break;
				case "Haterator":
					this.UseHaterator(agent, user);
					break;
				case "BodySwapper":
					this.UseBodySwapper(agent, user);
					break;
				case "WalkieTalkie":
					this.UseWalkieTalkie(agent, user);
					break;
				case "AmmoStealer":
					if (agent.inventory.equippedWeapon == null || agent.inventory.equippedWeapon.itemType != "WeaponProjectile" || agent.inventory.equippedWeapon.maxAmmo <= 0)
					{
						return false;
					}
					this.UseAmmoStealer(agent, user);
					break;
				default:
					return false;
			}
			user.inventory.SubtractFromItemCount(item, 1);
			gc.stats.AddToStat(user, "ItemsUsed", 1);
			return true;
		}
		switch (useOnType)
		{
			case "GiveItem":
				// A syringe handed over is injected: its effect takes hold a while later.
				if (item.invItemName == "Syringe" && item.contents.Count > 0)
				{
					agent.StartCoroutine(agent.statusEffects.AddStatusEffectDelayed(item.contents[0], user));
					user.inventory.SubtractFromItemCount(item, 1);
					gc.audioHandler.Play(agent, "UseSyringe");
				}
				else
				{
					user.inventory.GiveItem(item, agent);
					gc.audioHandler.Play(agent, "PickUp");
				}
				agent.StopInteraction();
				return true;
			case "MugItem":
				user.inventory.GiveItem(item, agent);
				this.BecomeFriendly(agent, user);
				agent.StopInteraction();
				return true;
			case "BribeQuestItem":
			case "BribeDeportationItem":
			case "BribeMayorBadge":
				// Anything worth something will do, but not a quest item.
				if (item.questItem || item.itemValue <= 0 || item.invItemName == "Money")
				{
					return false;
				}
				user.inventory.GiveItem(item, agent);
				if (useOnType == "BribeQuestItem")
				{
					this.HandOverQuestItems(agent, user);
				}
				else if (useOnType == "BribeMayorBadge")
				{
					this.HandOver(agent, user, "MayorBadge");
				}
				else
				{
					this.BecomeFriendly(agent, user);
				}
				agent.StopInteraction();
				return true;
			case "OfferDrink":
				if (item.invItemName != "Beer" && item.invItemName != "Whiskey" && item.invItemName != "Cocktail")
				{
					return false;
				}
				InvItem drink = new InvItem();
				drink.invItemName = item.invItemName;
				drink.ItemSetup(false);
				drink.invItemCount = 1;
				user.inventory.SubtractFromItemCount(item, 1);
				drink.itemFunctions.UseItem(drink, agent);
				agent.oma.offeredDrink = true;
				this.OneStepFriendlier(agent, user);
				agent.StopInteraction();
				return true;
			case "Identify":
				// The scientist names what a syringe holds, for its price.
				if (item.invItemName != "Syringe" || item.contents.Count == 0 || !this.PayMoney(agent, user, agent.determineMoneyCost("IdentifySyringe")))
				{
					return false;
				}
				user.statusEffects.IdentifySyringe(item.contents[0]);
				agent.StopInteraction();
				return true;
		}
		return false;
	}

	/// <summary>
	/// The player picked the target of a follower's order given with a button (Attack, AllAttack,
	/// HackSomething, LockpickDoor, CauseRuckus). Returns false when no follower waits for one.
	/// </summary>
	public static bool SecondSelectTarget(Agent player, PlayfieldObject target)
	{
		GameController gc = player.gc;
		for (int i = 0; i < gc.agentList.Count; i++)
		{
			Agent follower = gc.agentList[i];
			AgentInteractions interactions = follower.agentInteractions;
			if (interactions == null || !interactions.secondSelect || interactions.mostRecentInteractingAgent != player || interactions.mostRecentAgent != follower)
			{
				continue;
			}
			interactions.secondSelect = false;
			if (target == null || target == follower || follower.dead || follower.employer != player)
			{
				return true;
			}
			switch (interactions.secondSelectType)
			{
				case "Attack":
					interactions.Attack(follower, player, target, true);
					break;
				case "AllAttack":
					for (int j = 0; j < gc.agentList.Count; j++)
					{
						Agent other = gc.agentList[j];
						if (other.CanCommandAttack(other, player))
						{
							other.agentInteractions.Attack(other, player, target, true);
						}
					}
					break;
				case "HackSomething":
					if (!target.isObjectReal || !target.electronic)
					{
						gc.audioHandler.Play(player, "CantDo");
						interactions.secondSelect = true;
						return true;
					}
					follower.oma.cantDoMoreTasks = true;
					target.hiredHackerHacking = true;
					target.InteractFar(player);
					target.ShowObjectButtons();
					break;
				case "CauseRuckus":
					interactions.CauseRuckus(follower, player, target.tr.position);
					break;
				case "LockpickDoor":
					if (!(target is Door) || !((Door)target).locked)
					{
						gc.audioHandler.Play(player, "CantDo");
						interactions.secondSelect = true;
						return true;
					}
					// The thief walks to the door and picks its lock, then follows again.
					follower.oma.cantDoMoreTasks = true;
					follower.job = "LockpickDoor";
					follower.jobCode = jobType.LockpickDoor;
					follower.jobBig = "Follow";
					follower.jobBigCode = jobType.Follow;
					follower.SetFinalDestObject(target);
					break;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// An arrest's operating bar is full: the agent is handcuffed and taken away (knocked out for
	/// good), and the arrester is free again.
	/// </summary>
	private void FinishArrest(Agent agent, Agent arrester)
	{
		if (arrester != null)
		{
			arrester.SetArrestingAgent(null);
		}
		agent.SetGettingArrestedByAgent(null);
		agent.StopInteraction();
		if (arrester == null || agent.dead)
		{
			return;
		}
		agent.arrested = true;
		agent.knockedOut = true;
		agent.knockedOutLocal = true;
		agent.healthBeforeKnockout = agent.health;
		agent.lastHitByAgent = arrester;
		agent.justHitByAgent2 = arrester;
		agent.deathMethod = "Arrested";
		agent.deathKiller = arrester.agentName;
		agent.statusEffects.ChangeHealth(-200f);
	}

	/// <summary>
	/// An enslaving's operating bar is full: the agent wears a slave helmet, belongs to the
	/// enslaver and follows them; its friends who see it turn on the enslaver.
	/// </summary>
	private void FinishEnslave(Agent agent, Agent enslaver)
	{
		if (enslaver != null)
		{
			enslaver.SetArrestingAgent(null);
		}
		agent.SetGettingArrestedByAgent(null);
		agent.StopInteraction();
		if (enslaver == null || agent.dead)
		{
			return;
		}
		agent.slaveOwners.Add(enslaver);
		enslaver.slavesOwned.Add(agent);
		InvItem helmet = new InvItem();
		helmet.invItemName = "SlaveHelmet";
		helmet.ItemSetup(true);
		helmet.invItemCount = helmet.initCount;
		helmet = agent.inventory.AddItem(helmet);
		if (helmet != null)
		{
			agent.inventory.EquipArmorHead(helmet, false);
		}
		this.HireUnofficially(agent, enslaver);
		enslaver.EnslaveAnnoy(enslaver, agent, false);
		agent.gc.audioHandler.Play(agent, "Hack");
	}

	/// <summary>
	/// Taking a slave helmet off with a tool is done: a wrench or saw loses 30, a remover is used up.
	/// </summary>
	private void FinishRemovingHelmet(Agent agent, Agent remover, InvItem tool)
	{
		if (remover == null || tool == null)
		{
			return;
		}
		remover.inventory.SubtractFromItemCount(tool, tool.invItemName == "SlaveHelmetRemover" ? 1 : 30);
		this.RemoveSlaveHelmet(agent, remover);
		agent.StopInteraction();
	}
}
