/*
 * Builds the character-creation summary text and keeps the chosen trait and item lists in step
 * with the on-screen buttons. CreatePointTallyText recomputes usedPoints, traitCount and itemCount
 * from the stats, the ability, traitsChosen and itemsChosen, then writes the name, the totals,
 * each stat's cost and every selection into pointTallyText. AddToList, RemoveFromList and
 * DoCancellations change those chosen lists and the button highlights, so the tally reflects them
 * only when it is rebuilt afterwards. SortUnlocks orders an unlock list into unlocked, available
 * and locked groups, possibly marking unlocks available or unlocked as it goes, and appends them
 * to the list that matches the unlock type.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public partial class CharacterCreation : MonoBehaviour
{
	//Create PointTallyText
	public void CreatePointTallyText()
	{
		// The three counters are shared fields, so they are reset here; each call rebuilds them
		// from scratch rather than adding to the last result.
		usedPoints = 0;
		traitCount = 0;
		itemCount = 0;
		bool errorsExist = false;

		//start with getting total used stat points
		int usedEndurance = (endurance * 2);
		int usedStrength = (strength * 2);
		int usedSpeed = (speed * 2);
		int usedAccuracy = (accuracy * 2);
		// These flags record which overriding traits are present, so the stat lines further down
		// can show the trait name in place of a level.
		bool rechargeable = false;
		bool skates = false;
		bool bigCollider = false;
		bool pacifist = false;
		bool weak = false;

		//check for anything that would override primary stats first, because that gets us the order right for the display below
		for (int i = 0; i < traitsChosen.Count; i++)
		{
			// Each stat costs two points per level unless a trait zeroes it. For example, with
			// RollerSkates and speed 2, usedSpeed drops from 4 to 0. Rechargeable zeroes strength,
			// speed and accuracy but not endurance.
			if (traitsChosen[i].unlockName == "Rechargeable")
			{
				usedStrength = 0;
				usedSpeed = 0;
				usedAccuracy = 0;
				rechargeable = true;
			}
			if (traitsChosen[i].unlockName == "RollerSkates")
			{
				usedSpeed = 0;
				skates = true;
			}
			if (traitsChosen[i].unlockName == "BigCollider")
			{
				usedSpeed = 0;
				bigCollider = true;
			}
			if (traitsChosen[i].unlockName == "CantAttack")
			{
				usedStrength = 0;
				usedAccuracy = 0;
				pacifist = true;
			}
			if (traitsChosen[i].unlockName == "AttacksOneDamage")
			{
				usedStrength = 0;
				usedAccuracy = 0;
				weak = true;
			}
		}

		// Stat costs are summed only after the trait overrides. For example, endurance 1, strength
		// 2, speed 0 and accuracy 1 with no overriding trait gives 2 + 4 + 0 + 2 = 8.
		usedPoints += usedEndurance + usedStrength + usedSpeed + usedAccuracy;

		//check for an ability
		Unlock tempAbility = gc.unlocks.GetUnlock(abilityChosen, "Ability");
		// A name that has no matching ability unlock returns null and adds nothing to the total.
		if (tempAbility != null) usedPoints += tempAbility.cost3;

		//check all points from traits and inventory to get the total used points
		foreach (Unlock traits in traitsChosen)
		{
			try
			{
				// An entry that throws here, such as a null entry, is skipped and adds neither its
				// cost nor its count. Negative costs lower the total.
				usedPoints += traits.cost3;
				traitCount += 1;
			}
			catch
			{
			}
		}

		foreach (Unlock items in itemsChosen)
		{
			try
			{
				usedPoints += items.cost3;
				itemCount += 1;
			}
			catch 
			{
			}
		}

		//set up the text
		pointTallyText.text = "";
		//append name
		if ((nameChosen == "") || (nameChosen == null))
		{
			// An empty or null name shows the localized "Unnamed" label in brackets.
			pointTallyText.text += "<color=yellow>(" + gc.nameDB.GetName("Unnamed", "Interface") + ")</color>";
		}
		else
		{
			pointTallyText.text += "<color=yellow>" + nameChosen + "</color>";
		}
		pointTallyText.text += "\n\n";

		//then total score
		if (usedPoints > totalPoints)
		{
			// Going over the point budget, the trait limit or the item limit turns that line red
			// and sets errorsExist. Reaching the limit exactly is still allowed.
			pointTallyText.text += "<color=red>" + gc.nameDB.GetName("TotalPoints", "Interface") + ": " + usedPoints.ToString() + " / " + totalPoints.ToString() + "</color>\n";
			errorsExist = true;
		}
		else
		{
			pointTallyText.text += gc.nameDB.GetName("TotalPoints", "Interface") + ": " + usedPoints.ToString() + " / " + totalPoints.ToString() + "\n"; 
		}
		//append Trait Count
		if (traitCount > traitLimit)
		{
			pointTallyText.text += "<color=red>" + gc.nameDB.GetName("TraitUnlocks", "Interface") + ": " + traitCount.ToString() + " / " + traitLimit.ToString() + "</color>\n";
			errorsExist = true;
		}
		else
		{
			pointTallyText.text += gc.nameDB.GetName("TraitUnlocks", "Interface") + ": " + traitCount.ToString() + " / " + traitLimit.ToString() + "\n";
		}
		//append Item Count
		if (itemCount > itemLimit)
		{
			pointTallyText.text += "<color=red>" + gc.nameDB.GetName("ItemUnlocks", "Interface") + ": " + itemCount.ToString() + " / " + itemLimit.ToString() + "</color>\n";
			errorsExist = true;
		}
		else
		{
			pointTallyText.text += gc.nameDB.GetName("ItemUnlocks", "Interface") + ": " + itemCount.ToString() + " / " + itemLimit.ToString() + "\n";
		}
		//append error text if appropriate
		if (errorsExist)
		{
			pointTallyText.text += "<color=red>" + gc.nameDB.GetName("ExceededPoints", "Interface") + "</color>\n";
		}


		//append Stat points
		pointTallyText.text += "\n";
		pointTallyText.text += "<color=yellow>- " + gc.nameDB.GetName("Stats", "Interface") + " - </color>\n";

		// Stat levels are shown one higher than stored, so a stored 0 appears as 1/4. The orange
		// figure is the point cost worked out above.
		pointTallyText.text += gc.nameDB.GetName("Endurance", "Interface") + ": " + (endurance + 1).ToString() + "/4 | <color=orange>" + usedEndurance.ToString() + "</color>\n";
		//speed
		if (rechargeable)
		{
			// When several overriding traits are chosen, the first matching branch wins:
			// Rechargeable, then RollerSkates, then BigCollider. The cost shown is 0 in each of
			// these cases.
			pointTallyText.text += gc.nameDB.GetName("Speed", "Interface") + ": " + gc.nameDB.GetName("Rechargeable", "StatusEffect") + " | <color=orange>" + usedSpeed.ToString() + "</color>\n";
		}
		else if (skates)
		{
			pointTallyText.text += gc.nameDB.GetName("Speed", "Interface") + ": " + gc.nameDB.GetName("RollerSkates", "StatusEffect") + " | <color=orange>" + usedSpeed.ToString() + "</color>\n";
		}
		else if (bigCollider)
		{
			pointTallyText.text += gc.nameDB.GetName("Speed", "Interface") + ": " + gc.nameDB.GetName("BigCollider", "StatusEffect") + " | <color=orange>" + usedSpeed.ToString() + "</color>\n";
		}
		else
		{
			pointTallyText.text += gc.nameDB.GetName("Speed", "Interface") + ": " + (speed + 1).ToString() + "/4 | <color=orange>" + usedSpeed.ToString() + "</color>\n";
		}
		//strength
		if (rechargeable)
		{
			pointTallyText.text += gc.nameDB.GetName("Strength", "Interface") + ": " + gc.nameDB.GetName("Rechargeable", "StatusEffect") + " | <color=orange>" + usedStrength.ToString() + "</color>\n";
		}
		else if (pacifist)
		{
			pointTallyText.text += gc.nameDB.GetName("Strength", "Interface") + ": " + gc.nameDB.GetName("CantAttack", "StatusEffect") + " | <color=orange>" + usedStrength.ToString() + "</color>\n";
		}
		else if (weak)
		{
			pointTallyText.text += gc.nameDB.GetName("Strength", "Interface") + ": " + gc.nameDB.GetName("AttacksOneDamage", "StatusEffect") + " | <color=orange>" + usedStrength.ToString() + "</color>\n";
		}
		else
		{
			pointTallyText.text += gc.nameDB.GetName("Strength", "Interface") + ": " + (strength + 1).ToString() + "/4 | <color=orange>" + usedStrength.ToString() + "</color>\n";
		}
		//accuracy
		if (rechargeable)
		{
			pointTallyText.text += gc.nameDB.GetName("Accuracy", "Interface") + ": " + gc.nameDB.GetName("Rechargeable", "StatusEffect") + " | <color=orange>" + usedAccuracy.ToString() + "</color>\n";
		}
		else if (pacifist)
		{
			pointTallyText.text += gc.nameDB.GetName("Accuracy", "Interface") + ": " + gc.nameDB.GetName("CantAttack", "StatusEffect") + " | <color=orange>" + usedStrength.ToString() + "</color>\n";
		}
		else if (weak)
		{
			pointTallyText.text += gc.nameDB.GetName("Accuracy", "Interface") + ": " + gc.nameDB.GetName("AttacksOneDamage", "StatusEffect") + " | <color=orange>" + usedStrength.ToString() + "</color>\n";
		}
		else
		{
			pointTallyText.text += gc.nameDB.GetName("Accuracy", "Interface") + ": " + (accuracy + 1).ToString() + "/4 | <color=orange>" + usedAccuracy.ToString() + "</color>\n";
		}


		//append ability
		if ((abilityChosen != null) && (abilityChosen != ""))
		{
			// The header appears whenever an ability name is set, but the ability line is added
			// only when the lookup above found an unlock.
			pointTallyText.text += "\n<color=yellow>- " + gc.nameDB.GetName("SpecialAbility", "Interface") + " -</color>\n";
			if (tempAbility != null)
			{
				pointTallyText.text += "<color=white>" + gc.nameDB.GetName(abilityChosen, "Item") + "</color> | <color=orange>" + tempAbility.cost3.ToString() + "</color>\n";
			}
		}

		//append traits
		if (traitsChosen.Count > 0)
		{
			pointTallyText.text += "\n<color=yellow>- " + gc.nameDB.GetName("Traits", "Interface") + " -</color>\n";
		}
		foreach (Unlock traits in traitsChosen)
		{
			try
			{
				pointTallyText.text += gc.nameDB.GetName(traits.unlockName, "StatusEffect");
				// Negative-cost traits, which give points back, are shown in lime; all others are
				// shown in orange.
				if (traits.cost3 < 0)
				{
					pointTallyText.text += " | <color=lime>" + traits.cost3.ToString() + "</color>\n";
				}
				else
				{
					pointTallyText.text += " | <color=orange>" + traits.cost3.ToString() + "</color>\n";
				}
			}
			catch
			{
			}
		}

		//append items
		if (itemsChosen.Count > 0)
		{
			pointTallyText.text += "\n<color=yellow>- " + gc.nameDB.GetName("StartingItems", "Interface") + " -</color>\n";
		}
		foreach (Unlock items in itemsChosen)
		{
			try
			{
				InvItem tempItem = new InvItem();
				tempItem.invItemName = items.unlockName;
				tempItem.SetupDetails(false);
				// A temporary InvItem built from the unlock name supplies the reward count and
				// type. The count is shown in brackets only when it is not 1 and the item is not
				// body armor, head armor or a melee weapon.
				if ((tempItem.rewardCount != 1) && (!tempItem.isArmor) && (!tempItem.isArmorHead) && (tempItem.itemType != "WeaponMelee"))
				{
					pointTallyText.text += gc.nameDB.GetName(items.unlockName, "Item") + " (" + tempItem.rewardCount.ToString() + ") | <color=orange>" + items.cost3.ToString() + "</color>";
				}
				else
				{
					pointTallyText.text += gc.nameDB.GetName(items.unlockName, "Item") + " | <color=orange>" + items.cost3.ToString() + "</color>";
				}
				pointTallyText.text += "\n";
			}
			catch
			{
			}
		}
		
		//append quest choice
		if ((bigQuestChosen != null) && (bigQuestChosen != ""))
		{
			pointTallyText.text += "\n<color=yellow>- " + gc.nameDB.GetName("BigQuestCaps", "Interface") + " -</color>\n";
			// The two Gangbanger quest variants also show an agent name, looked up with the "_N"
			// suffix.
			if ((bigQuestChosen == "Gangbanger") || (bigQuestChosen == "GangbangerB"))
			{
				pointTallyText.text += "<color=white>" + gc.nameDB.GetName(bigQuestChosen + "_BQ", "Unlock") + "</color>";
				pointTallyText.text += " (" + gc.nameDB.GetName(bigQuestChosen + "_N", "Agent") + ")\n";
			}
			else
			{
				pointTallyText.text += "<color=white>" + gc.nameDB.GetName(bigQuestChosen + "_BQ", "Unlock") + "</color>\n";
			}
		}
	}

	/// <summary>
	/// Returns true at the first entry whose name matches in the list chosen by listType. Any other
	/// listType, or no match, returns false.
	/// </summary>
	public bool HasUnlock(string listType, string unlockName)
	{
		if (listType == "Traits")
		{
			foreach (Unlock unlock in traitsChosen)
			{
				try
				{
					if (unlock.unlockName == unlockName)
					{
						return true;
					}
				}
				catch
				{
				}
			}
		}
		if (listType == "Items")
		{
			foreach (Unlock unlock in itemsChosen)
			{
				try
				{
					if (unlock.unlockName == unlockName)
					{
						return true;
					}
				}
				catch
				{
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Looks up the unlock by name in the session's character-creation list and adds that entry to
	/// the chosen list. A name with no match adds nothing. The chosen list is not checked for
	/// duplicates, so calling this twice adds the name twice.
	/// </summary>
	public void AddToList(string listType, string unlockName)
	{
		if (listType == "Traits")
		{
			//go through our list and grab a copy of the unlock, then add it to our own list
			foreach (Unlock unlock in gc.sessionDataBig.traitUnlocksCharacterCreation)
			{
				if (unlock.unlockName == unlockName)
				{
					// Trait entries flagged as removal are skipped, and the search moves on to any
					// later entry with the same name. Item entries have no such check.
					if (!unlock.removal)
					{
						traitsChosen.Add(unlock);
						break;
					}
				}
			}
		}
		else if (listType == "Items")
		{
			//go through our list and grab a copy of the unlock, then add it to our own list
			foreach (Unlock unlock in gc.sessionDataBig.itemUnlocksCharacterCreation)
			{
				if (unlock.unlockName == unlockName)
				{
					itemsChosen.Add(unlock);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Removes only the first entry whose name matches. Duplicates added earlier stay in the list,
	/// and an unknown name changes nothing.
	/// </summary>
	public void RemoveFromList(string listType, string unlockName)
	{
		if (listType == "Traits")
		{
			//go through unlocks to find the match, then remove it
			foreach (Unlock unlock in traitsChosen)
			{
				if (unlock.unlockName == unlockName)
				{
					// The loop breaks straight after removing, before the enumerator moves on,
					// which keeps the foreach from continuing over the changed list.
					traitsChosen.Remove(unlock);
					break;
				}
			}
		}
		else if (listType == "Items")
		{
			//go through unlocks to find the match, then remove it
			foreach (Unlock unlock in itemsChosen)
			{
				if (unlock.unlockName == unlockName)
				{
					itemsChosen.Remove(unlock);
					break;
				}
			}
		}
	}

	//cancel other selections.
	public void DoCancellations(ButtonHelper myButton)
	{
		//cancel other selections.
		foreach(string unlock in myButton.scrollingButtonUnlock.cancellations)
		{
			// For each name in the clicked button's cancellation list, a chosen trait or item with
			// that name is cleared. Its button is unhighlighted and set back to the plain sprite.
			if (HasUnlock("Traits", unlock))
			{
				//cancel all traits.
				foreach (ButtonData traitData in buttonsDataTraits)
				{
					if (traitData.scrollingButtonType == unlock)
					{
						traitData.scrollingHighlighted = false;
						traitData.highlightedSprite = solidObjectButton;
						RemoveFromList("Traits", traitData.scrollingButtonType);
					}
				}
			}
			if (HasUnlock("Items", unlock))
			{
				//cancel all items.
				foreach (ButtonData itemData in buttonsDataItems)
				{
					if (itemData.scrollingButtonType == unlock)
					{
						itemData.scrollingHighlighted = false;
						itemData.highlightedSprite = solidObjectButton;
						RemoveFromList("Items", itemData.scrollingButtonType);
					}
				}
			}
			//abilities
			foreach (ButtonData abilityData in buttonsDataAbilities)
			{
				// The ability and big quest buttons are cleared only when the cancelled name is
				// the current choice, which is then reset to an empty string.
				if ((abilityData.scrollingButtonType == unlock) && (unlock == abilityChosen))
				{
					abilityData.scrollingHighlighted = false;
					abilityData.highlightedSprite = solidObjectButton;
					abilityChosen = "";
				}
			}
			//big quests
			foreach (ButtonData bigQuestData in buttonsDataBigQuests)
			{
				if ((bigQuestData.scrollingButtonType == unlock) && (unlock == bigQuestChosen))
				{
					bigQuestData.scrollingHighlighted = false;
					bigQuestData.highlightedSprite = solidObjectButton;
					bigQuestChosen = "";
				}
			}
		}
	}

	//sort unlocks so: unlocked unlocks are at the top, unavailable unlocks at the bottom, available unlocks in the middle.
	public void SortUnlocks(List<Unlock> myUnlockList, string unlockType)
	{
		// Unlocks that are neither unlocked nor available end up in lockedList. Each unlock lands
		// in at most one of the three groups.
		List<Unlock> unlockedList = new List<Unlock>();
		List<Unlock> availableList = new List<Unlock>();
		List<Unlock> lockedList = new List<Unlock>();

		//we don't need redundant guard agents because they all share the same unlock.
		if (myUnlockList == gc.sessionDataBig.agentUnlocks)
		{
			// These deletions change the session's shared agent list itself, not a copy. Only the
			// first entry named Cop2, UpperCruster or Guard2 is removed on each call.
			for (int i = 0; i < myUnlockList.Count; i++)
			{
				if (myUnlockList[i].unlockName == "Cop2") 
				{
					myUnlockList.RemoveAt(i);
					break;
				}
			}
			for (int i = 0; i < myUnlockList.Count; i++)
			{
				if (myUnlockList[i].unlockName == "UpperCruster")
				{
					myUnlockList.RemoveAt(i);
					break;
				}
			}
			for (int i = 0; i < myUnlockList.Count; i++)
			{
				if (myUnlockList[i].unlockName == "Guard2")
				{
					myUnlockList.RemoveAt(i);
					break;
				}
			}
		}

		//curate the list.
		foreach (Unlock unlock in myUnlockList)
		{
			bool prereqUnlocked = true;
			bool prereqAvailable = true;
			//check if it is unlocked.
			if (!unlock.unlocked)
			{
				// Any prerequisite that is not unlocked under unlockType makes the unlock
				// unavailable. A prerequisite that exists as an Agent unlock must also be unlocked
				// as an agent.
				bool agentPrereq = false;
				//check prereqs
				foreach (string prereq in unlock.prerequisites)
				{
					//test if unlocked.
					if (!gc.unlocks.IsUnlocked(prereq, unlockType))
					{
						prereqAvailable = false;
					}
					//check for agent prereqs.
					if (gc.unlocks.HasUnlock(prereq, "Agent"))
					{
						agentPrereq = true;
						if ((!gc.unlocks.IsUnlocked(prereq, "Agent")))
						{
							prereqUnlocked = false;
							prereqAvailable = false;
						}
					}
				}

				//auto-unlock
				if ((prereqUnlocked) && (agentPrereq))
				{
					// When at least one agent prerequisite exists and every agent prerequisite is
					// unlocked, the unlock is marked unlocked outright. This happens even if
					// prereqAvailable went false from the unlockType check. Both flags are written
					// on the Unlock object, so they persist beyond this call.
					unlock.nowAvailable = true;
					unlock.unlocked = true;
				}
				else if (prereqAvailable)
				{
					unlock.nowAvailable = true;
				}
				//now available list
				if (unlock.nowAvailable && (!unlock.unlocked)) availableList.Add(unlock);
			}
		}

		//final curation.
		foreach (Unlock unlock in myUnlockList)
		{
			// An unlock that is already unlocked always goes in the top group. An unlock marked
			// nowAvailable earlier stays in the middle group, because nothing here clears that
			// flag.
			if ((unlock.unlocked)) unlockedList.Add(unlock);
		}
		foreach (Unlock unlock in myUnlockList)
		{
			if (((!unlock.nowAvailable) && (!unlock.unlocked))) lockedList.Add(unlock);
		}

		//Sort the individual lists.
		unlockedList.Sort();
		availableList.Sort();
		lockedList.Sort();

		if (unlockType == "Item")
		{
			foreach (Unlock unlock in unlockedList) listUnlocksItems.Add(unlock);
			foreach (Unlock unlock in availableList) listUnlocksItems.Add(unlock);
			foreach (Unlock unlock in lockedList) listUnlocksItems.Add(unlock);
			// The target list is appended to, not cleared, and a clear-all entry is then placed at
			// index 0 so it sits above the sorted groups.
			Unlock clearUnlock = new Unlock("ClearAllItems", "Item", true);
			//add in a clear unlock option.
			listUnlocksItems.Insert(0, clearUnlock);
		}
		else if (unlockType == "Trait")
		{
			foreach (Unlock unlock in unlockedList) listUnlocksTraits.Add(unlock);
			foreach (Unlock unlock in availableList) listUnlocksTraits.Add(unlock);
			foreach (Unlock unlock in lockedList) listUnlocksTraits.Add(unlock);
			Unlock clearUnlock = new Unlock("ClearAllTraits", "Trait", true);
			//add in a clear unlock option.
			listUnlocksTraits.Insert(0, clearUnlock);
		}
		else if (unlockType == "Ability")
		{
			foreach (Unlock unlock in unlockedList) listUnlocksAbilities.Add(unlock);
			foreach (Unlock unlock in availableList) listUnlocksAbilities.Add(unlock);
			foreach (Unlock unlock in lockedList) listUnlocksAbilities.Add(unlock);
		}
		//agents
		else if (unlockType == "Agent")
		{
			// Agent unlocks are added to the same list as big quests.
			foreach (Unlock unlock in unlockedList) listUnlocksBigQuests.Add(unlock);
			foreach (Unlock unlock in availableList) listUnlocksBigQuests.Add(unlock);
			foreach (Unlock unlock in lockedList) listUnlocksBigQuests.Add(unlock);
		}
		//quests
		else if (unlockType == "BigQuest")
		{
			foreach (Unlock unlock in unlockedList) listUnlocksBigQuests.Add(unlock);
			foreach (Unlock unlock in availableList) listUnlocksBigQuests.Add(unlock);
			foreach (Unlock unlock in lockedList) listUnlocksBigQuests.Add(unlock);
		}
	}


	//open character creation with the default version
	public void OpenCharacterCreation()
	{
		// Calls the overload that takes a flag, passing false.
		OpenCharacterCreation(false);
	}
}
