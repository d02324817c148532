/*
 * Handles the second half of the menu's buttons and the helpers they share. PressedButton2 returns
 * true to let PressedButton close the menu and false to keep it open; that is how item picking,
 * target picking, shops, operating bars and failed deals keep the interaction running. Most cases
 * change inventories, health, relations or event triggers directly, reusing PayMoney and
 * BecomeFriendly from the other half of the class. Target-picking cases store the two agents in
 * the class's second-select fields for a later step. Slave trades keep both ends of the owner link
 * in step through ChangeSlaveOwner.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class AgentInteractions : MonoBehaviour
{
	/// <summary>
	/// The rest of the buttons DetermineButtons offers: the home base's menus, hacking results,
	/// quests, keys and quest items, shops, revives, the slave trade, muggings and the trait
	/// options. Returns false when the interaction goes on (an item is to be picked, a target to
	/// be chosen, an operating bar runs, or the deal could not be made); true when it ends.
	/// </summary>
	private bool PressedButton2(Agent agent, Agent interactingAgent, string buttonText, int buttonPrice)
	{
		GameController gc = agent.gc;
		switch (buttonText)
		{
			// The home base.
			case "StartCoop":
				// The number is the count of local players passed to PressedStartGame: 2 for
				// co-op, up to 4, and 1 to end co-op.
				this.RestartHomeBase(gc, 2);
				break;
			case "Start3Player":
				this.RestartHomeBase(gc, 3);
				break;
			case "Start4Player":
				this.RestartHomeBase(gc, 4);
				break;
			case "EndCoop":
				this.RestartHomeBase(gc, 1);
				break;
			case "StartOnline":
				// The home base again as a multiplayer game: hosted or joined from the menu.
				gc.menuGUI.levelSettingHost = "HomeBase";
				gc.menuGUI.levelSettingLAN = "HomeBase";
				gc.menuGUI.OpenPauseMenu();
				gc.menuGUI.PressedMultiplayerMenu();
				break;
			case "Loadouts":
			case "Challenges":
			case "MutatorConfigs":
			case "TraitConfigs":
			case "RewardConfigs":
				// These button texts double as the scrolling menu's name. The two unlock buttons
				// below map to the different names "TraitUnlocks" and "Items".
				interactingAgent.mainGUI.ShowScrollingMenu(buttonText, agent, interactingAgent);
				break;
			case "UnlockTraits":
				interactingAgent.mainGUI.ShowScrollingMenu("TraitUnlocks", agent, interactingAgent);
				break;
			case "UnlockItems":
				interactingAgent.mainGUI.ShowScrollingMenu("Items", agent, interactingAgent);
				break;
			case "SetSeed":
				{
					SetSeed setSeed = interactingAgent.mainGUI.setSeedScript;
					setSeed.gameObject.SetActive(true);
					// The input field is filled with the current seed before it takes focus.
					setSeed.setSeedInputField.text = gc.sessionDataBig.userSetSeed;
					setSeed.setSeedInputField.Select();
				}
				break;
			case "ClearSeed":
				gc.sessionDataBig.userSetSeed = "";
				// The shown run text is refreshed after the seed is cleared.
				gc.SetDailyRunText();
				break;
			case "StartTutorial":
				gc.levelType = "Tutorial";
				gc.levelTransition.ChangeLevel();
				break;
			case "EndTutorial":
				gc.levelType = "HomeBase";
				gc.sessionDataBig.curLevel = 0;
				gc.levelTransition.ChangeLevel();
				// Set after the change of level, which clears them: the doctor's scene waits in the
				// home base.
				gc.justFinishedTutorial = true;
				gc.tutorialSeeDoctor = true;
				break;

			// The empty mech.
			case "GiveMechOil":
				{
					InvItem oil = interactingAgent.inventory.FindItem("OilContainer");
					// One OilContainer fully repairs the mech, which is healed by healthMax -
					// health.
					if (oil == null || oil.invItemCount <= 0)
					{
						gc.audioHandler.Play(interactingAgent, "CantDo");
						return false;
					}
					interactingAgent.inventory.SubtractFromItemCount(oil, 1);
					agent.statusEffects.ChangeHealth(agent.healthMax - agent.health);
					gc.audioHandler.Play(agent, "UseDrink");
				}
				break;
			case "EnterMech":
				interactingAgent.statusEffects.PressedSpecialAbility();
				break;

			// Results of a hack.
			case "TamperRobotAim":
				agent.SetAccuracy(0);
				agent.SpawnParticleEffect("Hack", agent.tr.position);
				gc.audioHandler.Play(agent, "Hack");
				break;
			case "RobotEnrage":
				agent.statusEffects.AddStatusEffect("Enraged");
				agent.SpawnParticleEffect("Hack", agent.tr.position);
				gc.audioHandler.Play(agent, "Hack");
				break;
			case "DeactivateHelmet":
				this.RemoveSlaveHelmet(agent, interactingAgent);
				break;
			case "BlowUpHelmet":
				this.SlaveOwnersSeeCulprit(agent, interactingAgent);
				agent.statusEffects.slaveHelmetGonnaBlow = true;
				agent.lastHitByAgent = interactingAgent;
				agent.justHitByAgent2 = interactingAgent;
				gc.spawnerMain.SpawnExplosion(interactingAgent, agent.tr.position, "Normal");
				break;
			case "RemoveHelmetSlaveHelmetRemover":
			case "RemoveHelmetWrench":
			case "RemoveHelmetSaw":
				{
					// The tool's item name is the button text after "RemoveHelmet":
					// "RemoveHelmetWrench" looks up "Wrench".
					InvItem tool = interactingAgent.inventory.FindItem(buttonText.Substring("RemoveHelmet".Length));
					if (tool == null)
					{
						gc.audioHandler.Play(interactingAgent, "CantDo");
						return false;
					}
					// The removal runs as a two-second Operating coroutine on the slave, and the
					// false return keeps the interaction open while it runs.
					agent.StartCoroutine(agent.Operating(interactingAgent, tool, 2f, true, "RemovingHelmet"));
				}
				return false;

			// Quests.
			case "Quest":
				// Checked in order, and one press handles at most one of them: a quest still to
				// accept is accepted first; otherwise a completed quest this agent ends, and then
				// a completed quest it gave, is closed as "Done".
				if (agent.questGiverQuest != null && agent.questGiverQuest.questStatus == "NotAccepted")
				{
					gc.quests.AddQuestLight(interactingAgent, agent.questGiverQuest);
					agent.SayDialogue("QuestAccepted");
				}
				else if (agent.questEnderQuest != null && agent.questEnderQuest.questStatus == "Completed")
				{
					agent.questEnderQuest.questStatus = "Done";
					agent.SayDialogue("QuestThanks");
				}
				else if (agent.questGiverQuest != null && agent.questGiverQuest.questStatus == "Completed")
				{
					agent.questGiverQuest.questStatus = "Done";
					agent.SayDialogue("QuestThanks");
				}
				break;
			case "StartGuardSequence":
				agent.guardTargetKill = true;
				agent.SayDialogue("Interact");
				break;
			case "GetCourierPackage":
				{
					InvItem package = interactingAgent.inventory.FindItem("CourierPackage");
					if (package == null)
					{
						package = interactingAgent.inventory.FindItem("CourierPackageBroken");
					}
					interactingAgent.inventory.DestroyItem(package);
					interactingAgent.statusEffects.RemoveStatusEffect("DeliverPackage");
					agent.oma.hasCourierPackage = false;
					gc.quests.AddBigQuestPoints(interactingAgent, "Courier");
				}
				break;

			// Keys, safe combinations, quest items and the mayor's things.
			case "GiveMeKey":
				this.HandOver(agent, interactingAgent, "Key");
				break;
			case "GiveMeSafeCombination":
				this.HandOver(agent, interactingAgent, "SafeCombination");
				break;
			case "GiveMeKeyAndSafeCombination":
				this.HandOver(agent, interactingAgent, "Key");
				this.HandOver(agent, interactingAgent, "SafeCombination");
				break;
			case "BuyKey":
			case "BuyKeyHotel":
			case "BuySafeCombination":
			case "BuyKeyAndSafeCombination":
				if (!this.PayMoney(agent, interactingAgent, buttonPrice))
				{
					return false;
				}
				// BuyKey, BuyKeyHotel and BuyKeyAndSafeCombination hand over the key, and
				// BuySafeCombination and BuyKeyAndSafeCombination hand over the combination.
				// Payment comes first, so a failed payment hands over nothing.
				if (buttonText != "BuySafeCombination")
				{
					this.HandOver(agent, interactingAgent, "Key");
				}
				if (buttonText == "BuySafeCombination" || buttonText == "BuyKeyAndSafeCombination")
				{
					this.HandOver(agent, interactingAgent, "SafeCombination");
				}
				break;
			case "GiveMeQuestItem":
				this.HandOverQuestItems(agent, interactingAgent);
				break;
			case "GiveMeMayorBadge":
				this.HandOver(agent, interactingAgent, "MayorBadge");
				break;
			case "BribeMayorBadgeMoney":
				if (!this.PayMoney(agent, interactingAgent, buttonPrice))
				{
					return false;
				}
				this.HandOver(agent, interactingAgent, "MayorBadge");
				break;
			case "MayorGiveHat":
				this.HandOver(agent, interactingAgent, "MayorHat");
				break;
			case "OfferOfficeDrone":
				// The offer is made once, and to a drone nobody owns (DetermineButtons).
				agent.oma.offeredOfficeDrone = true;
				break;
			case "AskMayorHat":
				// didAsk is set before the roll, so a failed ask is recorded as well.
				agent.oma.didAsk = true;
				if (Random.Range(0, 100) < agent.relationships.FindAskMayorHatPercentage(interactingAgent))
				{
					this.HandOver(agent, interactingAgent, "MayorHat");
				}
				else
				{
					gc.audioHandler.Play(agent, "AgentAnnoyed");
				}
				break;

			// Items picked in the inventory: the interaction goes on until one is chosen.
			case "GiveItem":
			case "MugItem":
			case "BribeQuestItem":
			case "BribeDeportationItem":
			case "BribeMayorBadge":
			case "OfferDrink":
			case "Identify":
				// ShowUseOn opens the inventory for a pick, and returning false keeps the
				// interaction alive until an item is chosen.
				agent.ShowUseOn(buttonText);
				return false;

			// Shops.
			case "Buy":
				if (!agent.hasSpecialInvDatabase || agent.specialInvDatabase == null)
				{
					gc.audioHandler.Play(interactingAgent, "CantDo");
					return false;
				}
				this.OpenShop(agent, interactingAgent, agent.specialInvDatabase, "Buy");
				return false;
			case "UseVoucher":
				// Using a voucher needs the shop's stock and a FreeItemVoucher in the player's
				// inventory.
				if (!agent.hasSpecialInvDatabase || agent.specialInvDatabase == null || !interactingAgent.inventory.HasItem("FreeItemVoucher"))
				{
					gc.audioHandler.Play(interactingAgent, "CantDo");
					return false;
				}
				this.OpenShop(agent, interactingAgent, agent.specialInvDatabase, "UseVoucher");
				return false;
			case "BuyItem":
				this.OpenShop(agent, interactingAgent, agent.inventory, "BuyItem");
				return false;
			case "BorrowMoney":
				// Only one loan at a time: any of the three InDebt levels blocks borrowing. The
				// loan is 100 money, and 100 is recorded in debtAmount at the player's isPlayer
				// slot.
				if (interactingAgent.statusEffects.hasStatusEffect("InDebt") || interactingAgent.statusEffects.hasStatusEffect("InDebt2") || interactingAgent.statusEffects.hasStatusEffect("InDebt3"))
				{
					gc.audioHandler.Play(interactingAgent, "CantDo");
					return false;
				}
				interactingAgent.inventory.AddItem("Money", 100);
				interactingAgent.statusEffects.AddStatusEffect("InDebt");
				gc.sessionData.debtAmount[interactingAgent.isPlayer] = 100;
				break;
			case "BuyRound":
				if (!this.PayMoney(agent, interactingAgent, buttonPrice))
				{
					return false;
				}
				// The round's price is charged once, before the list is built. Every drinker found
				// then moves one step friendlier.
				List<Agent> drinkers = this.FindRoundDrinkers(agent, interactingAgent);
				for (int i = 0; i < drinkers.Count; i++)
				{
					this.OneStepFriendlier(drinkers[i], interactingAgent);
				}
				break;

			// The arena.
			case "SignUpToFight":
				{
					EventTriggerFloor trigger = this.FindChunkTrigger(agent);
					// If the chunk has no event trigger, the sign-up line is still spoken but
					// nothing is recorded.
					if (trigger != null)
					{
						// The trigger stores both the new state and the player who signed up.
						trigger.triggerState = "FightSignedUp";
						trigger.triggerAgent = interactingAgent;
					}
					agent.SayDialogue("SignedUpToFight");
				}
				break;
			case "PayOutFight":
				{
					EventTriggerFloor trigger = this.FindChunkTrigger(agent);
					if (trigger != null)
					{
						trigger.triggerState = "FightsOver";
					}
					// The prize comes from determineMoneyCost("PayOutFight") and is added to the
					// player's money.
					interactingAgent.inventory.AddItem("Money", agent.determineMoneyCost("PayOutFight"));
					gc.audioHandler.Play(interactingAgent, "BuyItem");
				}
				break;
			case "LeaveWeaponsBehind":
				this.LeaveWeapons(agent, interactingAgent);
				break;
			case "FollowersLeaveWeaponsBehind":
				for (int i = 0; i < gc.agentList.Count; i++)
				{
					Agent follower = gc.agentList[i];
					// Distance is measured from the bouncer (agent), within 13.44 units, whereas
					// OrderAll measures from the player.
					if (follower.employer == interactingAgent && !follower.dead && Vector2.Distance(agent.tr.position, follower.tr.position) < 13.44f)
					{
						this.LeaveWeapons(agent, follower);
					}
				}
				break;
			case "BribeBeer":
			case "BribeWhiskey":
				{
					// The drink's item name is the text after "Bribe": "BribeWhiskey" takes one
					// "Whiskey".
					InvItem drink = interactingAgent.inventory.FindItem(buttonText.Substring("Bribe".Length));
					if (drink == null)
					{
						gc.audioHandler.Play(interactingAgent, "CantDo");
						return false;
					}
					interactingAgent.inventory.SubtractFromItemCount(drink, 1);
					this.BecomeFriendly(agent, interactingAgent);
				}
				break;

			// The election.
			case "RunForOffice":
				{
					EventTriggerFloor trigger = this.GetEventTrigger("MayorElectionResultsPosition");
					if (trigger != null)
					{
						// The trigger records the candidate and their playerColor.
						trigger.triggerState = "RunningElection";
						trigger.triggerAgent = interactingAgent;
						trigger.triggerInt = interactingAgent.playerColor;
					}
				}
				break;
			case "GetElectionResults":
				if (agent.assignedEventTrigger2 != null)
				{
					agent.assignedEventTrigger2.triggerState = "AnnouncingElectionWinner";
				}
				break;

			// Health and revives.
			case "GiveBlood":
				// Under the LowHealth challenge the blood taken is 10 health instead of 20; the 20
				// money paid is the same either way.
				interactingAgent.statusEffects.ChangeHealth(gc.challenges.Contains("LowHealth") ? -10f : -20f);
				interactingAgent.inventory.AddItem("Money", 20);
				break;
			case "AdministerBloodBag":
				interactingAgent.statusEffects.ChangeHealth(-20f);
				interactingAgent.inventory.AddItem("BloodBag", 1);
				break;
			case "UseBloodBag":
				{
					InvItem bloodBag = interactingAgent.inventory.FindItem("BloodBag");
					if (bloodBag == null)
					{
						gc.audioHandler.Play(interactingAgent, "CantDo");
						return false;
					}
					bloodBag.itemFunctions.UseItem(bloodBag, interactingAgent);
				}
				break;
			case "AdministerTreatment":
				agent.statusEffects.ChangeHealth(agent.healthMax - agent.health);
				gc.audioHandler.Play(agent, "Heal");
				break;
			case "TransfuseBlood":
				{
					// The same trait check as ReviveBodyguardCost decides the amount: 5 for those
					// players, 10 for everyone else.
					float amount = (interactingAgent.statusEffects.hasTrait("MusicianTakesLessHealth") || (interactingAgent.oma.superSpecialAbility && interactingAgent.agentName == "Bouncer")) ? 5f : 10f;
					interactingAgent.statusEffects.ChangeHealth(-amount);
					// The donor loses the full amount, but the patient gains no more than it
					// lacks: with an amount of 10 and 3 missing, it gains 3.
					agent.statusEffects.ChangeHealth(Mathf.Min(amount, agent.healthMax - agent.health));
				}
				break;
			case "ReviveBodyguard":
				if (!this.HasSpaceToRevive(agent, interactingAgent))
				{
					gc.audioHandler.Play(interactingAgent, "CantDo");
					return false;
				}
				interactingAgent.statusEffects.ChangeHealth(-this.ReviveBodyguardCost(interactingAgent));
				agent.statusEffects.Resurrect(false);
				break;
			case "ReviveTakeHealth":
			case "Revive":
				if (!this.HasSpaceToRevive(agent, interactingAgent))
				{
					gc.audioHandler.Play(interactingAgent, "CantDo");
					return false;
				}
				if (buttonText == "Revive")
				{
					if (!this.PayMoney(agent, interactingAgent, buttonPrice))
					{
						return false;
					}
				}
				else
				{
					// ReviveTakeHealth costs the reviver half their max health (50 of 100),
					// whereas Revive charges money instead.
					interactingAgent.statusEffects.ChangeHealth(-(interactingAgent.healthMax / 2f));
				}
				// The ghost returns with half its own max health, truncated: a healthMax of 75
				// gives 37.
				agent.statusEffects.ReturnFromGhost((int)(agent.healthMax / 2f));
				break;

			// The slave trade.
			case "GiveMeSlave":
				this.HandOverSlaves(agent, interactingAgent, false);
				break;
			case "PurchaseSlave":
				if (!this.PayMoney(agent, interactingAgent, buttonPrice))
				{
					return false;
				}
				this.HandOverSlaves(agent, interactingAgent, true);
				break;
			case "MugSlave":
				for (int i = 0; i < gc.agentList.Count; i++)
				{
					Agent slave = gc.agentList[i];
					// Only the first slave in agentList that the player owns moves to the mugger,
					// and the mugger then turns friendly.
					if (slave.slaveOwners.Contains(interactingAgent))
					{
						this.ChangeSlaveOwner(slave, interactingAgent, agent);
						break;
					}
				}
				this.BecomeFriendly(agent, interactingAgent);
				break;

			// A cop bot searching the player takes what its post forbids.
			case "MugDrugsAlcohol":
			case "MugWeapons":
			case "MugID":
				// The inventory is copied first because GiveItem changes the list being walked.
				foreach (InvItem item in new List<InvItem>(interactingAgent.inventory.InvItemList))
				{
					if (item.invItemName == null || item.invItemName == "")
					{
						continue;
					}
					// MugWeapons takes real weapons (not the fist, and not items in
					// "NotRealWeapons"), while MugDrugsAlcohol takes items whose itemType is
					// "Drink" or "Consumable".
					bool forbidden = buttonText == "MugWeapons" ? (item.isWeapon && item.invItemName != "Fist" && !item.Categories.Contains("NotRealWeapons")) : buttonText == "MugDrugsAlcohol" && (item.itemType == "Drink" || item.itemType == "Consumable");
					if (forbidden)
					{
						interactingAgent.inventory.GiveItem(item, agent);
					}
				}
				// Setting -1 ends the cop bot's accosting, and the bot then turns friendly.
				interactingAgent.copBotAccosting = -1;
				this.BecomeFriendly(agent, interactingAgent);
				break;

			// Followers' tasks: a target is chosen next.
			case "HackSomething":
			case "LockpickDoor":
			case "CauseRuckus":
				// The chosen follower task waits for a target; a later step reads these fields to
				// carry it out.
				this.secondSelect = true;
				this.secondSelectType = buttonText;
				this.mostRecentAgent = agent;
				this.mostRecentInteractingAgent = interactingAgent;
				break;

			// Traits and big quests.
			case "ChallengeToFight":
				agent.relationships.SetRel(interactingAgent, "Hateful");
				agent.relationships.SetRelHate(interactingAgent, 5);
				agent.SayDialogue("Interact");
				break;
			case "Shakedown":
				this.Shakedown(agent, interactingAgent);
				break;

			// The player's own menu.
			case "PlayerList":
				// The menu reopens as a list of players; a press in that list then reaches the
				// default branch below.
				agent.personalObjectButtonsType = "Kick";
				agent.ShowObjectButtons();
				return false;
			case "KickEmote":
			case "BanEmote":
				agent.personalObjectButtonsType = buttonText == "KickEmote" ? "Kick" : "Ban";
				agent.ShowObjectButtons();
				return false;
			case "HelpEmote":
			case "FollowMeEmote":
			case "WaitHereEmote":
			case "TakeItEmote":
			case "YesEmote":
			case "NoEmote":
			case "ThankYouEmote":
				// The emote goes out as a chat message and the menu closes.
				agent.objectMult.SendChatMessageEmote(buttonText);
				break;
			default:
				// A player's unique id in the kick or ban list.
				if (agent == gc.playerAgent && (agent.personalObjectButtonsType == "Kick" || agent.personalObjectButtonsType == "Ban"))
				{
					agent.objectMult.KickPlayer(buttonText, agent.personalObjectButtonsType == "Ban");
				}
				break;
		}
		return true;
	}

	/// <summary>
	/// The home base again with numPlayers local players (the hub's player-count buttons).
	/// </summary>
	private void RestartHomeBase(GameController gc, int numPlayers)
	{
		// The character select type is set before the game starts with the chosen player count.
		gc.menuGUI.charSelectType = "HomeBase";
		gc.menuGUI.PressedStartGame(numPlayers);
	}

	/// <summary>
	/// agent gives its item of this name (all of it) to interactingAgent.
	/// </summary>
	private void HandOver(Agent agent, Agent interactingAgent, string itemName)
	{
		InvItem item = agent.inventory.FindItem(itemName);
		// If the item is not in the inventory list, an equipped head item with that name is used
		// instead.
		if (item == null && agent.inventory.equippedArmorHead != null && agent.inventory.equippedArmorHead.invItemName == itemName)
		{
			item = agent.inventory.equippedArmorHead;
		}
		if (item == null)
		{
			return;
		}
		if (item == agent.inventory.equippedArmorHead)
		{
			// A worn item is unequipped before it is given away.
			agent.inventory.UnequipArmorHead(false);
		}
		agent.inventory.GiveItem(item, interactingAgent);
		agent.gc.audioHandler.Play(interactingAgent, "PickUp");
	}

	private void HandOverQuestItems(Agent agent, Agent interactingAgent)
	{
		// The list is copied because GiveItem changes the inventory while it is being walked.
		List<InvItem> items = new List<InvItem>(agent.inventory.InvItemList);
		for (int i = 0; i < items.Count; i++)
		{
			if (items[i].invItemName != null && items[i].questItem)
			{
				agent.inventory.GiveItem(items[i], interactingAgent);
			}
		}
	}

	/// <summary>
	/// The slave master's slaves (or, when sold, just one: a quest's slave first) go to newOwner.
	/// </summary>
	private void HandOverSlaves(Agent slaveMaster, Agent newOwner, bool justOne)
	{
		List<Agent> slaves = new List<Agent>();
		for (int i = 0; i < slaveMaster.gc.agentList.Count; i++)
		{
			Agent slave = slaveMaster.gc.agentList[i];
			// Only living slaves of this master are counted.
			if (slave.slaveOwners.Contains(slaveMaster) && !slave.dead)
			{
				if (slave.rescueForQuest != null || slave.oma.rescuingForQuest)
				{
					// Quest slaves go to the front of the list, so when justOne is set, a quest's
					// slave is the one sold.
					slaves.Insert(0, slave);
				}
				else
				{
					slaves.Add(slave);
				}
			}
		}
		// When justOne is set, i < 1 stops the loop after the first slave; otherwise every slave
		// moves.
		for (int i = 0; i < slaves.Count && (!justOne || i < 1); i++)
		{
			this.ChangeSlaveOwner(slaves[i], slaveMaster, newOwner);
		}
	}

	private void ChangeSlaveOwner(Agent slave, Agent oldOwner, Agent newOwner)
	{
		slave.slaveOwners.Remove(oldOwner);
		oldOwner.slavesOwned.Remove(slave);
		// The slave leaves the old owner's party only if that owner was its employer.
		if (slave.employer == oldOwner)
		{
			slave.relationships.LeaveParty(oldOwner);
		}
		slave.slaveOwners.Add(newOwner);
		newOwner.slavesOwned.Add(slave);
		// Once the new owner is in both lists, HireUnofficially attaches the slave to them.
		this.HireUnofficially(slave, newOwner);
	}

	/// <summary>
	/// The slave's helmet comes off: the slave is free, and its owners who see the culprit hate them.
	/// </summary>
	private void RemoveSlaveHelmet(Agent slave, Agent culprit)
	{
		// The owners react before the helmet is destroyed and the slave is freed.
		this.SlaveOwnersSeeCulprit(slave, culprit);
		InvItem helmet = slave.inventory.FindItem("SlaveHelmet");
		if (helmet != null)
		{
			// A worn helmet is unequipped before it is destroyed.
			if (slave.inventory.equippedArmorHead == helmet)
			{
				slave.inventory.UnequipArmorHead(false);
			}
			slave.inventory.DestroyItem(helmet);
		}
		this.FreeSlave(slave);
		slave.relationships.SetRel(culprit, "Friendly");
		slave.gc.audioHandler.Play(slave, "Hack");
	}

	private void SlaveOwnersSeeCulprit(Agent slave, Agent culprit)
	{
		for (int i = 0; i < slave.slaveOwners.Count; i++)
		{
			Agent slaveOwner = slave.slaveOwners[i];
			// Only living, non-player owners other than the culprit react, and only those with
			// line of sight to the culprit in any direction.
			if (slaveOwner != null && slaveOwner != culprit && !slaveOwner.dead && slaveOwner.isPlayer == 0 && slaveOwner.movement.HasLOSAgent360(culprit))
			{
				slaveOwner.relationships.SetRel(culprit, "Hateful");
				slaveOwner.relationships.SetRelHate(culprit, 5);
			}
		}
	}

	/// <summary>
	/// The health a bodyguard's revive costs, as its button shows it.
	/// </summary>
	private float ReviveBodyguardCost(Agent interactingAgent)
	{
		bool lowHealth = interactingAgent.gc.challenges.Contains("LowHealth");
		if (interactingAgent.statusEffects.hasTrait("MusicianTakesLessHealth") || (interactingAgent.oma.superSpecialAbility && interactingAgent.agentName == "Bouncer"))
		{
			// Players with MusicianTakesLessHealth, or a Bouncer with a super special ability, pay
			// 15 health (7 under LowHealth); everyone else pays 30 (15 under LowHealth).
			return lowHealth ? 7f : 15f;
		}
		return lowHealth ? 15f : 30f;
	}

	/// <summary>
	/// The patrons of the bartender's building that a round of drinks would win over (as
	/// DetermineButtons counts them for the price).
	/// </summary>
	private List<Agent> FindRoundDrinkers(Agent agent, Agent interactingAgent)
	{
		List<Agent> drinkers = new List<Agent>();
		for (int i = 0; i < agent.gc.agentList.Count; i++)
		{
			Agent thisAgent = agent.gc.agentList[i];
			// A patron counts if it started in the bartender's chunk and is standing in that chunk
			// now, and is alive, not a prisoner, not a zombie and not mind-controlled.
			if (thisAgent.startingChunk == agent.startingChunk && thisAgent != agent && thisAgent.prisoner == 0 && !thisAgent.dead && !thisAgent.zombified && !thisAgent.oma.mindControlled && thisAgent.gc.tileInfo.GetTileData(thisAgent.tr.position).chunkID == thisAgent.startingChunk)
			{
				string rel = thisAgent.relationships.GetRel(interactingAgent);
				// Agents already Hateful, Aligned, Loyal or Submissive toward the player are left
				// out, as are agents with the BloodRestoresHealth or OilRestoresHealth trait.
				if (rel != "Hateful" && rel != "Aligned" && rel != "Loyal" && rel != "Submissive" && !thisAgent.statusEffects.hasTrait("BloodRestoresHealth") && !thisAgent.statusEffects.hasTrait("OilRestoresHealth"))
				{
					drinkers.Add(thisAgent);
				}
			}
		}
		return drinkers;
	}

	/// <summary>
	/// One step friendlier toward otherAgent: Annoyed to Neutral, Neutral to Friendly, Friendly to
	/// Loyal; the strikes are forgiven.
	/// </summary>
	private void OneStepFriendlier(Agent agent, Agent otherAgent)
	{
		string rel = agent.relationships.GetRel(otherAgent);
		// Strikes are cleared even when the relation does not change. Loyal, Aligned, Hostile,
		// Hateful and Submissive are left as they are.
		agent.relationships.SetStrikes(otherAgent, 0);
		if (rel == "Annoyed")
		{
			agent.relationships.SetRel(otherAgent, "Neutral");
		}
		else if (rel == "Neutral")
		{
			agent.relationships.SetRel(otherAgent, "Friendly");
		}
		else if (rel == "Friendly")
		{
			agent.relationships.SetRel(otherAgent, "Loyal");
		}
	}

	/// <summary>
	/// The first event trigger floor of the agent's chunk (the arena's fight trigger).
	/// </summary>
	private EventTriggerFloor FindChunkTrigger(Agent agent)
	{
		// Returns the first match in objectRealList order, or null when the agent's chunk has
		// none.
		for (int i = 0; i < agent.gc.objectRealList.Count; i++)
		{
			ObjectReal objectReal = agent.gc.objectRealList[i];
			if (objectReal.startingChunk == agent.startingChunk && objectReal.objectName == "EventTriggerFloor")
			{
				return (EventTriggerFloor)objectReal;
			}
		}
		return null;
	}

	/// <summary>
	/// The bouncer keeps weaponHolder's weapons (all but the fist and the not-real ones).
	/// </summary>
	private void LeaveWeapons(Agent bouncer, Agent weaponHolder)
	{
		List<InvItem> items = new List<InvItem>(weaponHolder.inventory.InvItemList);
		for (int i = 0; i < items.Count; i++)
		{
			InvItem item = items[i];
			// The same weapon filter that the cop bot's MugWeapons search uses.
			if (item.invItemName != null && item.isWeapon && item.invItemName != "Fist" && !item.Categories.Contains("NotRealWeapons"))
			{
				weaponHolder.inventory.GiveItem(item, bouncer);
			}
		}
	}

	/// <summary>
	/// A shakedown: with the threat chance (certain for a weak, aligned or enslaved agent) the
	/// agent pays up all its money and turns Submissive; otherwise it turns on the shakedowner.
	/// </summary>
	private void Shakedown(Agent agent, Agent interactingAgent)
	{
		int threat = agent.relationships.FindThreat(interactingAgent);
		// The payout is certain when health is at or below 40% of max (healthMax 100 with health
		// 40 pays for sure), when the agent is Aligned, or when the shakedowner owns it as a
		// slave.
		if (agent.health <= agent.healthMax * 0.4f || agent.relationships.GetRel(interactingAgent) == "Aligned" || agent.slaveOwners.Contains(interactingAgent))
		{
			threat = 100;
		}
		if (Random.Range(0, 100) < threat)
		{
			agent.relationships.SetRel(interactingAgent, "Submissive");
			InvItem money = agent.inventory.FindItem("Money");
			if (money != null && money.invItemCount > 0)
			{
				int amount = money.invItemCount;
				agent.inventory.SubtractFromItemCount(money, amount);
				interactingAgent.inventory.AddItem("Money", amount);
			}
			// Returning here skips the hostile reaction below.
			return;
		}
		agent.relationships.SetRel(interactingAgent, "Hateful");
		agent.relationships.SetRelHate(interactingAgent, 5);
		agent.gc.audioHandler.Play(agent, "AgentAnnoyed");
	}

	/// <summary>
	/// The player's inventory opens beside shopDatabase's stock to buy from agent.
	/// </summary>
	private void OpenShop(Agent agent, Agent interactingAgent, InvDatabase shopDatabase, string shopType)
	{
		if (interactingAgent.worldSpaceGUI != null)
		{
			// The world-space GUI's openedObjectButtons flag is cleared before the shop is shown.
			interactingAgent.worldSpaceGUI.openedObjectButtons = false;
		}
		interactingAgent.mainGUI.invInterface.ShowShop(agent, shopDatabase, shopType);
	}
}
