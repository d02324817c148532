using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's random lists (items to reward, trait tiers, floor tiles, random spawner groups ...).
/// randomListTableStatic keeps every list as defined; randomListTable holds the lists in play for
/// the current run. RandomSelect makes a weighted pick from a list with UnityEngine.Random, so it
/// follows the level seed.
/// </summary>
public class RandomSelection : MonoBehaviour
{
	public Dictionary<string, RandomList> randomListTable = new Dictionary<string, RandomList>();

	public Dictionary<string, RandomList> randomListTableStatic = new Dictionary<string, RandomList>();

	public bool loadedRandomnessEarly;

	public bool loadedRandomness;

	public bool setupRandomness;

	// Set while the static table is already filled, so defining the lists again does not add to it.
	public bool dontAddToStatic;

	/// <summary>
	/// Defines the lists and puts a copy of each in play. Runs before the level is laid out.
	/// </summary>
	public void LoadRandomnessEarly()
	{
		if (randomListTableStatic.Count > 0)
		{
			dontAddToStatic = true;
		}
		DefineLists();
		loadedRandomnessEarly = true;
	}

	/// <summary>
	/// Makes sure every list is in play for the level (after the spawners that decide the level's
	/// content have run).
	/// </summary>
	public void LoadRandomness()
	{
		if (!loadedRandomnessEarly)
		{
			LoadRandomnessEarly();
		}
		setupRandomness = true;
		foreach (KeyValuePair<string, RandomList> entry in randomListTableStatic)
		{
			if (!randomListTable.ContainsKey(entry.Key))
			{
				randomListTable.Add(entry.Key, CopyList(entry.Value));
			}
		}
		loadedRandomness = true;
	}

	/// <summary>
	/// A weighted pick from the named list. Returns "" (and logs) for an unknown or empty list.
	/// </summary>
	public string RandomSelect(string listName, string category)
	{
		if (!randomListTable.ContainsKey(listName))
		{
			LoadRandomnessEarly();
		}
		RandomList randomList;
		if (!randomListTable.TryGetValue(listName, out randomList))
		{
			Debug.LogError("RandomSelect: no list " + listName + " (" + category + ")");
			return "";
		}
		int total = 0;
		for (int i = 0; i < randomList.elementList.Count; i++)
		{
			total += randomList.elementList[i].rChance;
		}
		if (total <= 0)
		{
			Debug.LogError("RandomSelect: list " + listName + " (" + category + ") is empty");
			return "";
		}
		int pick = Random.Range(0, total);
		for (int i = 0; i < randomList.elementList.Count; i++)
		{
			RandomElement element = randomList.elementList[i];
			if (pick < element.rChance)
			{
				return element.rName;
			}
			pick -= element.rChance;
		}
		return randomList.elementList[randomList.elementList.Count - 1].rName;
	}

	private RandomList CopyList(RandomList source)
	{
		RandomList copy = new RandomList();
		copy.rName = source.rName;
		copy.rCategory = source.rCategory;
		for (int i = 0; i < source.elementListDefinition.Count; i++)
		{
			RandomElement element = source.elementListDefinition[i];
			copy.elementListDefinition.Add(element);
			copy.elementList.Add(new RandomElement(element.rName, element.rChance));
		}
		return copy;
	}

	/// <summary>
	/// Adds a list from "name" or "name:weight" entries: to the static table (unless it is filled
	/// already) and, as a copy, to the lists in play if it is not in play yet.
	/// </summary>
	private void AddList(string listName, string category, params string[] entries)
	{
		RandomList randomList = new RandomList();
		randomList.rName = listName;
		randomList.rCategory = category;
		for (int i = 0; i < entries.Length; i++)
		{
			string entry = entries[i];
			int chance = 1;
			int colon = entry.IndexOf(':');
			if (colon >= 0)
			{
				chance = int.Parse(entry.Substring(colon + 1));
				entry = entry.Substring(0, colon);
			}
			randomList.elementListDefinition.Add(new RandomElement(entry, chance));
			randomList.elementList.Add(new RandomElement(entry, chance));
		}
		if (!dontAddToStatic && !randomListTableStatic.ContainsKey(listName))
		{
			randomListTableStatic.Add(listName, randomList);
		}
		if (!randomListTable.ContainsKey(listName))
		{
			randomListTable.Add(listName, CopyList(randomList));
		}
	}

	private void DefineLists()
	{
		// Items
		AddList("ShopkeeperRewards", "Items", "FirstAidKit", "Steroids", "CritterUpper", "BulletproofVest", "Translator", "QuickEscapeTeleporter");
		AddList("Drugs2", "Items", "Cigarettes", "Whiskey", "Cocaine", "Steroids", "CritterUpper");
		AddList("Drugs3", "Items", "ElectroPill", "Giantizer", "Shrinker", "RagePoison", "KillerThrower");
		AddList("RandomItemsEveryLevelTool", "Items", "Wrench", "Saw", "HackingTool", "SafeCrackingTool", "CardboardBox", "Translator");
		AddList("RandomItemsEveryLevelMelee", "Items", "Crowbar", "PoliceBaton", "Sledgehammer");
		AddList("RandomItemsEveryLevelHealing", "Items", "FirstAidKit:2", "BloodBag", "Beer", "Whiskey", "Cocktail");
		AddList("RandomItemsEveryLevelGun", "Items", "MachineGun", "Flamethrower", "LeafBlower", "FireExtinguisher");
		AddList("MoneySpillChance", "Items", "Yes:1", "No:2");
		AddList("SyringeContents", "Items", InvItem.syringeEffects);
		// Others
		AddList("TraitTier1", "Others", "1:3", "2:1");
		AddList("TraitTier2", "Others", "1:1", "2:2", "3:1");
		AddList("TraitTier3", "Others", "2:1", "3:2", "4:1");
		AddList("TraitTier4", "Others", "3:1", "4:2", "5:1");
		AddList("TraitTier5", "Others", "4:1", "5:2");
		AddList("TraitTierSpecial", "Others", "1", "2", "3", "4", "5");
		AddList("NotHairStyles", "Others", "AlienHead", "AssassinMask", "ButlerBotHead", "CopBotHead", "GorillaHead", "RobotHead", "RobotPlayerHead", "SlavemasterMask", "WerewolfHead");
		// Floor tiles that fill opened wall corners at chunk seams, per level theme.
		AddList("FloorTilesMain", "RandomFloorsWalls", "1");
		AddList("FloorTilesIndustrial", "RandomFloorsWalls", "1");
		AddList("FloorTilesOutdoor", "RandomFloorsWalls", "1");
		AddList("FloorTilesDowntown", "RandomFloorsWalls", "1");
		AddList("FloorTilesWealthy", "RandomFloorsWalls", "1");
		AddList("FloorTilesMayor", "RandomFloorsWalls", "1");
	}
}
