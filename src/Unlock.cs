/*
 * Holds one unlock entry: its name, kind, state flags, costs and lists of related names. The
 * constructor picks which name table the entry's name is looked up in, based on its kind. Sorting
 * compares the names shown in the current language, and falls back to the inner names when no name
 * table exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One entry of the unlock table kept by Unlocks (items, traits, abilities, agents, challenges,
/// floors, big quests, achievements, loadouts, extras). Lists of Unlock are sorted for the menus,
/// so an Unlock compares by its shown name.
/// </summary>
[Serializable]
public class Unlock : IComparable<Unlock>
{
	public static int floorCount;
	public static int achievementCount;

	public string unlockName;
	public string unlockType;
	public string unlockNameType;
	public string unlockDescriptionType;
	public bool unlocked;
	public bool nowAvailable;
	public bool notActive;
	public bool unavailable;
	public bool notOnClient;
	public bool isUpgrade;
	public bool removal;
	public bool cantLose;
	public bool cantSwap;
	public bool dcUnlock;
	public string upgrade;
	public string replacing;
	public int cost;
	public int cost2;
	public int cost3;
	public List<string> prerequisites = new List<string>();
	public List<string> cancellations = new List<string>();
	public List<string> recommendations = new List<string>();
	public List<string> specialAbilities = new List<string>();
	public List<string> leadingTraits = new List<string>();
	public List<string> leadingItems = new List<string>();
	public List<string> leadingBigQuests = new List<string>();
	public List<string> categories = new List<string>();

	public Unlock()
	{
	}

	public Unlock(string unlockName, string unlockType, bool unlocked)
	{
		this.unlockName = unlockName;
		this.unlockType = unlockType;
		this.unlocked = unlocked;
		// For example, an "Ability" uses the Item names and "Trait" uses StatusEffect names. Any
		// kind not listed, such as "Floor", uses "Unlock".
		switch (unlockType)
		{
			case "Item":
			case "Ability":
				this.unlockNameType = "Item";
				break;
			case "Trait":
				this.unlockNameType = "StatusEffect";
				break;
			case "Agent":
				this.unlockNameType = "Agent";
				break;
			default:
				this.unlockNameType = "Unlock";
				break;
		}
		this.unlockDescriptionType = "Description";
	}

	public int CompareTo(Unlock other)
	{
		// A null entry sorts before any real one.
		if (other == null)
		{
			return 1;
		}
		// The ordinal compare is case-sensitive and ignores the language, so "Zed" sorts before
		// "apple".
		return string.Compare(this.ShownName(), other.ShownName(), StringComparison.Ordinal);
	}

	private string ShownName()
	{
		GameController gc = GameController.gameController;
		if (gc != null && gc.nameDB != null && this.unlockName != null)
		{
			string text = gc.nameDB.GetName(this.unlockName, this.unlockNameType);
			if (text != null)
			{
				return text;
			}
		}
		// A name the table does not find falls back to the inner name, and a null inner name to
		// the empty string, so CompareTo never compares null.
		return this.unlockName ?? "";
	}
}
