/*
 * Turns a button pressed in an agent's interaction menu into its effect. PressedButton switches on
 * the button text. Deals go through PayMoney, which moves money from the payer to the menu's
 * agent, and are followed by relationship changes through BecomeFriendly, or by orders to
 * followers through OrderFollow, OrderAll and GoHere. A case that returns leaves the menu open,
 * while a case that breaks reaches StopInteraction at the end. Text the switch does not know goes
 * to PressedButton2, whose return value decides the same thing.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class AgentInteractions : MonoBehaviour
{
	/// <summary>
	/// Carries out the button interactingAgent picked in agent's menu: paying, hiring, orders to
	/// followers, threats and requests. Buttons whose deal is not possible (not enough money)
	/// play "CantDo" and leave the menu open; the others close it.
	/// </summary>
	public void PressedButton(Agent agent, Agent interactingAgent, string buttonText, int buttonPrice)
	{
		switch (buttonText)
		{
			case "Bribe":
			case "PayEntranceFee":
			case "BribeMayorElevator":
			case "MugMoney":
				// A failed payment returns here, so the menu stays open and nothing after the
				// payment happens.
				if (!this.PayMoney(agent, interactingAgent, buttonPrice))
				{
					return;
				}
				this.BecomeFriendly(agent, interactingAgent);
				if (buttonText == "BribeMayorElevator")
				{
					// Only the mayor's elevator bribe also turns off the laser emitter, and it
					// does so after the agent has turned friendly.
					this.BouncerTurnOffLaserEmitter(agent, interactingAgent, true);
				}
				break;
			case "BribeCops":
			case "PayCops":
				if (!this.PayMoney(agent, interactingAgent, buttonPrice))
				{
					return;
				}
				// Paying the cops removes both OweCops levels at once, whichever one is active.
				interactingAgent.statusEffects.RemoveStatusEffect("OweCops1");
				interactingAgent.statusEffects.RemoveStatusEffect("OweCops2");
				this.BecomeFriendly(agent, interactingAgent);
				break;
			case "BribeQuestMoney":
			case "BribeDeportation":
			case "ElectionBribe":
			case "PutMoneyTowardHome":
			case "PlayBadMusic":
			case "PlayMayorEvidence":
				if (!this.PayMoney(agent, interactingAgent, buttonPrice))
				{
					return;
				}
				break;
			case "PayBackDebt":
				if (!this.PayMoney(agent, interactingAgent, buttonPrice))
				{
					return;
				}
				interactingAgent.statusEffects.RemoveStatusEffect("InDebt");
				interactingAgent.statusEffects.RemoveStatusEffect("InDebt2");
				interactingAgent.statusEffects.RemoveStatusEffect("InDebt3");
				break;
			case "Heal":
				if (!this.PayMoney(agent, interactingAgent, buttonPrice))
				{
					return;
				}
				// Heals to full: with healthMax 100 and health 35, ChangeHealth receives +65.
				interactingAgent.statusEffects.ChangeHealth(interactingAgent.healthMax - interactingAgent.health);
				break;
			case "HireAsProtection":
			case "AssistMe":
			case "JoinMe":
				// 6666 and 6789 mark a hire paid some other way than money.
				if (buttonPrice != 6666 && buttonPrice != 6789 && !this.PayMoney(agent, interactingAgent, buttonPrice))
				{
					return;
				}
				if (!agent.relationships.CanJoinParty(interactingAgent))
				{
					agent.gc.audioHandler.Play(interactingAgent, "CantDo");
					return;
				}
				agent.relationships.JoinParty(interactingAgent);
				if (buttonPrice == 6666)
				{
					// Hired with the hiring voucher (6666 marks it): the voucher is used up.
					interactingAgent.inventory.SubtractFromItemCount(interactingAgent.inventory.FindItem("HiringVoucher"), 1);
				}
				if (buttonText == "HireAsProtection")
				{
					// Only a hire as protection sets the relation to Loyal. AssistMe and JoinMe
					// leave the relation as it is here.
					agent.relationships.SetRel(interactingAgent, "Loyal");
				}
				agent.SetTraversable("");
				break;
			case "FollowMe":
				this.OrderFollow(agent, interactingAgent);
				break;
			case "AllFollow":
				this.OrderAll(agent, interactingAgent, "Follow");
				break;
			case "StandGuard":
				// The follower stands guard at its own current position, because agent here is the
				// follower.
				this.GoHere(agent, interactingAgent, agent.tr.position);
				break;
			case "AllStandGuard":
				this.OrderAll(agent, interactingAgent, "StandGuard");
				break;
			case "Attack":
			case "AllAttack":
				// The target is picked next; the menu hands the choice to Attack.
				this.secondSelect = true;
				this.secondSelectType = buttonText;
				this.mostRecentAgent = agent;
				this.mostRecentInteractingAgent = interactingAgent;
				break;
			case "YouCanGo":
				this.LetGo(agent, interactingAgent);
				break;
			case "YoureFree":
			case "SlaveBuyFreedom":
				// YoureFree frees the slave without payment; only SlaveBuyFreedom charges.
				if (buttonText == "SlaveBuyFreedom" && !this.PayMoney(agent, interactingAgent, buttonPrice))
				{
					return;
				}
				this.FreeSlave(agent);
				agent.relationships.SetRel(interactingAgent, "Friendly");
				break;
			case "Threaten":
			case "ThreatenMoney":
			case "ThreatenKey":
			case "ThreatenSafeCombination":
			case "ThreatenKeyAndSafeCombination":
			case "ThreatenMayorBadge":
			case "ThreatenMayor":
			case "ThreatenLeaveTown":
				this.Threaten(agent, interactingAgent, buttonText);
				break;
			case "AskLeaveTown":
				// Random.Range with ints returns 0 to 99, so a percentage of 30 succeeds on 30
				// rolls in 100, and 100 or more always succeeds.
				if (Random.Range(0, 100) < agent.relationships.FindAskPercentage(interactingAgent))
				{
					agent.SetDefaultGoal("WalkToExit");
				}
				else
				{
					agent.gc.audioHandler.Play(agent, "AgentAnnoyed");
				}
				break;
			case "TalkAgent":
				agent.Say(agent.extraVarString4);
				agent.gc.audioHandler.Play(agent, "AgentTalk");
				break;
			default:
				// A false result from PressedButton2 means the interaction goes on, so
				// StopInteraction is skipped.
				if (!this.PressedButton2(agent, interactingAgent, buttonText, buttonPrice))
				{
					return;
				}
				break;
		}
		agent.StopInteraction();
	}

	/// <summary>
	/// Takes price in money from payer and gives it to agent (a ghost being revived takes none).
	/// Without enough money nothing changes hands and false is returned.
	/// </summary>
	private bool PayMoney(Agent agent, Agent payer, int price)
	{
		// A zero or negative price succeeds with no inventory change, no sound and no stat.
		if (price <= 0)
		{
			return true;
		}
		InvItem money = payer.inventory.FindItem("Money");
		// Without enough money the payer hears "CantDo" and no money moves.
		if (money == null || money.invItemCount < price)
		{
			agent.gc.audioHandler.Play(payer, "CantDo");
			return false;
		}
		payer.inventory.SubtractFromItemCount(money, price);
		// A ghost receives nothing, so the payer still loses the money but nobody gains it.
		if (!agent.ghost)
		{
			agent.inventory.AddItem("Money", price);
		}
		agent.gc.stats.AddToStat(payer, "MoneySpent", price);
		agent.gc.audioHandler.Play(payer, "BuyItem");
		return true;
	}

	private void BecomeFriendly(Agent agent, Agent otherAgent)
	{
		agent.relationships.SetRelHate(otherAgent, 0);
		agent.relationships.SetStrikes(otherAgent, 0);
		relStatus relCode = agent.relationships.GetRelCode(otherAgent);
		// Hate and strikes are cleared for every relation, but only Neutral, Annoyed and Hostile
		// are raised to Friendly. Loyal, Aligned, Submissive and Hateful stay as they are.
		if (relCode == relStatus.Neutral || relCode == relStatus.Annoyed || relCode == relStatus.Hostile)
		{
			agent.relationships.SetRel(otherAgent, "Friendly");
		}
	}

	private void OrderFollow(Agent agent, Agent interactingAgent)
	{
		// Only the agent's own employer can order it to follow. A press by anyone else does
		// nothing, yet PressedButton still closes the menu.
		if (agent.employer != interactingAgent)
		{
			return;
		}
		agent.job = "Follow";
		agent.jobCode = jobType.Follow;
		agent.hasFinalDestPosition = false;
		agent.SetFinalDestObject(null);
		agent.SetFollowing(interactingAgent);
	}

	private void OrderAll(Agent agent, Agent interactingAgent, string order)
	{
		List<Agent> agentList = agent.gc.agentList;
		for (int i = 0; i < agentList.Count; i++)
		{
			Agent follower = agentList[i];
			// Picks the player's living followers within 13.44 units of the player. The menu's
			// agent is used only for the stand-guard permission check.
			if (follower.employer != interactingAgent || follower.dead || Vector2.Distance(follower.tr.position, interactingAgent.tr.position) > 13.44f)
			{
				continue;
			}
			if (order == "Follow")
			{
				this.OrderFollow(follower, interactingAgent);
			}
			else if (order == "StandGuard" && agent.CanCommandStandGuard(follower, interactingAgent))
			{
				this.GoHere(follower, interactingAgent, follower.tr.position);
			}
		}
	}

	/// <summary>
	/// Rolls the threat chance: a cowed agent turns Submissive (a mugged one hands over its money,
	/// one told to leave heads for the exit); otherwise it turns on the threatener.
	/// </summary>
	private void Threaten(Agent agent, Agent interactingAgent, string threatType)
	{
		int threat = agent.relationships.FindThreat(interactingAgent);
		string rel = agent.relationships.GetRel(interactingAgent);
		// An agent that is already Aligned or Submissive always pays up when threatened for money.
		if (threatType == "ThreatenMoney" && (rel == "Aligned" || rel == "Submissive"))
		{
			threat = 100;
		}
		// With a threat of 40, rolls 0 to 39 succeed and 40 to 99 fail.
		if (Random.Range(0, 100) < threat)
		{
			agent.relationships.SetRel(interactingAgent, "Submissive");
			if (threatType == "ThreatenMoney")
			{
				InvItem money = agent.inventory.FindItem("Money");
				if (money != null && money.invItemCount > 0)
				{
					// The whole stack of money changes hands, not part of it.
					int amount = money.invItemCount;
					agent.inventory.SubtractFromItemCount(money, amount);
					interactingAgent.inventory.AddItem("Money", amount);
				}
			}
			else if (threatType == "ThreatenLeaveTown")
			{
				agent.SetDefaultGoal("WalkToExit");
			}
		}
		else
		{
			agent.relationships.SetRel(interactingAgent, "Hateful");
			agent.relationships.SetRelHate(interactingAgent, 5);
			agent.gc.audioHandler.Play(agent, "AgentAnnoyed");
		}
	}
}
