/*
 * Builds the unlock table once from fixed name lists, then overlays the saved state from a
 * tab-separated file. Every Unlock object goes into the master sessionDataBig.unlocks list, and
 * most also go into one or more category lists. GetUnlock triggers the build on its first call and
 * then finds entries by a linear search on name and type. DoUnlock, DoUnlockProgress and the
 * nugget methods change that state and then rewrite the whole file through SaveUnlockData. Loading
 * has to follow the build, because saved lines are matched against entries that already exist, and
 * names with no entry are added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Progress and the unlock table (gc.unlocks): which items, traits, abilities, characters,
/// challenges, floors, big quests and achievements exist and which are unlocked, plus the
/// nuggets spent on them. The table is kept in gc.sessionDataBig's unlock lists and saved to
/// UnlockData.txt in the save folder.
/// </summary>
public class Unlocks : MonoBehaviour
{
	public GameController gc;
	/// <summary>
	/// Guards the one-time build and stops SaveUnlockData from writing anything before the table
	/// exists.
	/// </summary>
	public bool loadedUnlocks;
	public bool retrievedUserStatsAndAchievementsGog;
	public int gangbangerUnlockAmount = 5;
	/// <summary>
	/// Keyed "type:name", for example "Challenge:ManyWerewolf". Saved and restored as Progress
	/// lines.
	/// </summary>
	public Dictionary<string, int> unlockProgress = new Dictionary<string, int>();

	/// <summary>
	/// How many steps of DoUnlockProgress unlock each progress unlock.
	/// </summary>
	public Dictionary<string, int> unlockProgressNeeded = new Dictionary<string, int>
	{
		{ "ManyWerewolf", 10 }
	};

	/// <summary>
	/// Order matters. Positive traits take tier costs in turn in this order, and a name ending in
	/// "2" counts as an upgrade only when its base name is also in this list.
	/// </summary>
	private static readonly string[] traitNames =
	{
		"ActualGiant", "Addict", "AgentsFollowToNextLevel", "ArtOfTheDeal", "AttacksOneDamage", "Attractive",
		"BadHearing", "BigCollider", "BiteFaster", "BiteFullHealth", "BiteGainMoreHealth", "BiteNoAnnoy",
		"BloodRestoresHealth", "BloodyMess", "Bodyguard", "BulletsCauseFire", "CanBorrowMoney", "CannibalizeFaster",
		"CannibalizeMoreHealth", "CannibalizeNoAnnoy", "CannibalizeRestoresHealth", "CantAttack", "CantSpeakEnglish", "CantTeleport",
		"CantUseGuns", "CantUseWeapons", "CantUseWeapons2", "ChallengeAnyoneToFight", "CopsDontCare", "DecreaseAccuracy",
		"DecreaseEndurance", "DecreaseSpeed", "DecreaseStrength", "DestructionXP", "Diminutive", "DontHitAligned",
		"DontHitOwnKind", "Electronic", "Euphoric", "EveryoneHatesZombie", "FastWhenHealthLow", "FastWhenHealthLow2",
		"FasterCharge", "FasterLunge", "FasterZombieSpitCharge", "FightsFires", "FleshFeast", "FollowersExtraHealth",
		"GenericAgentsAligned", "HackImmediate", "HardToSeeFromDistance", "HardToSeeFromDistance2", "HatesBlahds", "HatesCrepes",
		"HatesGorilla", "HatesScientist", "HealthItemsGiveFollowersExtraHealth", "HealthItemsGiveFollowersExtraHealth2", "HonorAmongThieves", "HonorAmongThieves2",
		"IncreaseAccuracy", "IncreaseEndurance", "IncreaseSpeed", "IncreaseStatEvery2Levels", "IncreaseStrength", "IncreasedCritChance",
		"IncreasedCritChance2", "KnockWeapons", "KnockbackLess", "KnockbackLess2", "KnockbackMore", "LessArrestXPLoss",
		"Likeable", "Likeable2", "MafiaAligned", "MapFilled", "MechHateTrait", "MedicalProfessional",
		"MoneyAtLevelStart", "MoneyAtLevelStart2", "MoreFollowers", "MoreHealthFromPowerSap", "MoreSkillPoints", "MoreSkillPoints2",
		"MoreTraitChoices", "MoreTraitChoices2", "Mugger", "Mugger2", "MusicianTakesLessHealth", "MustPayCops",
		"Naked", "NoArrestXPLoss", "NoDepossessHealthLoss", "NoFollowers", "NoOwnCheckOnBreak", "NoStealPenalty",
		"NoZombieSpitHealthLoss", "OilRestoresHealth", "OperateQuickly", "OperateSlowly", "OwnersNotHostile", "RandomPeopleSecretHate",
		"Rechargeable", "Rechargeable2", "RegenerateHealthFaster", "RegenerateHealthFaster2", "RegenerateHealthWhenLow", "RegenerateHealthWhenLow2",
		"ReloadWeaponsNewLevel", "ReloadWeaponsNewLevel2", "ResistBulletsTrait", "RollerSkates", "RollerSkates2", "ScareEnemiesEasier",
		"ScareEnemiesEasier2", "ServeDrinks", "Shakedowner", "Shakedowner2", "StartWithFollowers", "StartWithFollowers2",
		"StatusEffectsLonger", "StatusEffectsLonger2", "StatusEffectsShorter", "SuperchargeHealth", "Suspicious", "TheLaw",
		"Unlikeable", "UpperCrusty", "VendorsDropShopItem", "VendorsDropShopItem2", "WerewolfAwareness", "WerewolfLastLonger",
		"ZombieArmy", "Zombify",
	};

	/// <summary>
	/// Each item becomes an Item unlock and is added, in this order, to the three item lists.
	/// </summary>
	private static readonly string[] itemNames =
	{
		"Crowbar", "PoliceBaton", "Sledgehammer", "MachineGun", "RocketLauncher", "Flamethrower",
		"LeafBlower", "ResearchGun", "FireExtinguisher", "Grenade", "MolotovCocktail", "LandMine",
		"TimeBomb", "BulletproofVest", "MayorHat", "Cop2Hat", "GasMask", "Beer",
		"Whiskey", "Cocktail", "FirstAidKit", "BloodBag", "Syringe", "CyanidePill",
		"ElectroPill", "Giantizer", "Shrinker", "RagePoison", "Steroids", "KillerThrower",
		"CritterUpper", "Cocaine", "Cigarettes", "SkeletonKey", "Wrench", "Saw",
		"HackingTool", "SafeCrackingTool", "Laptop", "CardboardBox", "Translator", "KillProfiter",
		"QuickEscapeTeleporter", "BombMaker", "BombTrigger", "Depossessor", "OilContainer", "Boombox",
		"Necronomicon", "ItemTeleporter", "CigaretteLighter", "SlaveHelmetRemote", "SlaveHelmetRemover", "FreeItemVoucher",
		"HiringVoucher",
	};

	/// <summary>
	/// Used both for the Ability unlocks and for matching traits to the ability whose stem they
	/// contain.
	/// </summary>
	private static readonly string[] abilityNames =
	{
		"Bite", "Cannibalize", "Charge", "ChloroformHankie", "Enslave", "Handcuffs",
		"InvisibleLimitedItem", "Joke", "Laptop", "LaserGun", "Lunge", "MechTransform",
		"MindControl", "Possess", "PowerSap", "ProtectiveShell", "StealingGlove", "Stomp",
		"Toss", "WaterCannon", "WerewolfLunge", "WerewolfTransform", "ZombieSpit",
	};

	private static readonly string[] agentNames =
	{
		"Alien", "Assassin", "Athlete", "Bartender", "Bouncer", "Businessman",
		"Cannibal", "Clerk", "Comedian", "Cop", "Cop2", "Courier",
		"Custom", "Demolitionist", "Doctor", "DrugDealer", "Firefighter", "Gangbanger",
		"GangbangerB", "Gorilla", "Guard", "Guard2", "Hacker", "Hobo",
		"Mafia", "Mayor", "MechPilot", "OfficeDrone", "ResistanceLeader", "RobotPlayer",
		"Scientist", "ShapeShifter", "Shopkeeper", "Slave", "Slavemaster", "Soldier",
		"Thief", "UpperCruster", "Vampire", "Werewolf", "Wrestler", "Zombie",
	};

	/// <summary>
	/// Each name gets a "_BQ" suffix and starts locked, so "Alien_BQ" does not collide with the
	/// Agent unlock "Alien".
	/// </summary>
	private static readonly string[] bigQuestNames =
	{
		"Alien", "Assassin", "Athlete", "Bartender", "Bouncer", "Businessman",
		"Cannibal", "Comedian", "Cop", "Courier", "Demolitionist", "Doctor",
		"Firefighter", "Gangbanger", "GangbangerB", "Gorilla", "Guard", "Hacker",
		"Hobo", "Mafia", "MechPilot", "RobotPlayer", "Scientist", "ShapeShifter",
		"Shopkeeper", "Slavemaster", "Soldier", "Thief", "Vampire", "Werewolf",
		"Wrestler", "Zombie",
	};

	/// <summary>
	/// Every challenge starts unlocked.
	/// </summary>
	private static readonly string[] challengeNames =
	{
		"AssassinsEveryLevel", "Endless", "EveryoneHatesYou", "ExplodingBodies", "HalfHealth", "InfiniteAmmo",
		"InfiniteAmmoNormalWeapons", "InfiniteMeleeDurability", "LowHealth", "ManyWerewolf", "MixedUpLevels", "NewCharacterEveryLevel",
		"NoGangbangers", "NoGangbangersB", "NoGuns", "NoLevelFeelings", "NoLimits", "NoMelee",
		"QuickGame", "RandomItemsEveryLevel", "RandomMutators", "RogueVision", "SpeedRun2", "SuperSpecialCharacters",
		"SupercopsReplaceCops", "ZombiesWelcome",
	};

	/// <summary>
	/// Extra-type unlocks start locked and go into the achievement list. Unlocking one reports it
	/// to the platform.
	/// </summary>
	private static readonly string[] extraNames =
	{
		"HaveFourStatusEffects", "ElectrocuteInWater", "KilledKillerRobot", "KillEveryoneInLevel", "KillMayor",
	};

	/// <summary>
	/// Traits starting with "Cant" or "Decrease" also count as negative, even when they are not
	/// listed here.
	/// </summary>
	private static readonly string[] negativeTraitNames =
	{
		"Addict", "AttacksOneDamage", "BadHearing", "EveryoneHatesZombie", "HatesBlahds", "HatesCrepes",
		"HatesGorilla", "HatesScientist", "KnockbackMore", "MustPayCops", "NoFollowers", "OperateSlowly",
		"RandomPeopleSecretHate", "Suspicious", "Unlikeable",
	};

	/// <summary>
	/// Cycles over the positive traits. In list order ActualGiant gets 2, Addict (negative) is
	/// skipped, and AgentsFollowToNextLevel gets 3. The sixth positive trait starts again at 2.
	/// </summary>
	private static readonly int[] traitTierCosts = { 2, 3, 5, 7, 10 };

	/// <summary>
	/// Items and traits bought in the unlock shops (for lockedCost nuggets, a placeholder price)
	/// before they can turn up.
	/// </summary>
	private static readonly string[] lockedItemNames = { "Necronomicon", "ItemTeleporter", "Boombox" };
	private static readonly string[] lockedTraitNames = { "MapFilled", "VendorsDropShopItem", "FightsFires" };
	/// <summary>
	/// Locked items and traits cost this much, and unlocked ones cost 0.
	/// </summary>
	private const int lockedCost = 10;

	/// <summary>
	/// Characters that are earned in play rather than available from the start.
	/// </summary>
	private static readonly string[] lockedAgentNames = { "RobotPlayer", "Comedian", "GangbangerB" };

	/// <summary>
	/// Characters of the character DLC (gc.dcContent).
	/// </summary>
	private static readonly string[] dlcAgentNames = { "Courier", "Demolitionist", "MechPilot" };

	private void Awake()
	{
		this.gc = GameController.gameController;
	}

	// The menus read the session's unlock lists directly, so the table is built at the start.
	private void Start()
	{
		this.LoadInitialUnlocks();
	}

	/// <summary>
	/// Builds the unlock table once, then applies the saved progress.
	/// </summary>
	public void LoadInitialUnlocks()
	{
		// GetUnlock calls this on every lookup, so this flag is what makes every call after the
		// first cost nothing.
		if (this.loadedUnlocks)
		{
			return;
		}
		if (this.gc == null)
		{
			this.gc = GameController.gameController;
		}
		// Returns without setting loadedUnlocks, so a later call can try the build again.
		if (this.gc == null || this.gc.sessionDataBig == null)
		{
			return;
		}
		// Set before the build because LoadUnlockData calls GetUnlock, which calls back into this
		// method. Setting the flag first stops that from recursing.
		this.loadedUnlocks = true;
		SessionDataBig sdb = this.gc.sessionDataBig;
		foreach (string itemName in itemNames)
		{
			Unlock unlock = this.AddUnlock(itemName, "Item", Array.IndexOf(lockedItemNames, itemName) == -1);
			unlock.cost = unlock.unlocked ? 0 : lockedCost;
			// A throwaway InvItem is set up only to read its value. The integer division means a
			// value of 45 gives a cost2 of 4.
			InvItem invItem = new InvItem();
			invItem.invItemName = itemName;
			invItem.SetupDetails(false);
			unlock.cost2 = invItem.itemValue / 10;
			// The same Unlock object is shared by all three lists, so a change made through one
			// list shows in the others.
			sdb.itemUnlocks.Add(unlock);
			sdb.freeItemUnlocks.Add(unlock);
			sdb.itemUnlocksCharacterCreation.Add(unlock);
		}
		List<string> traits = new List<string>(traitNames);
		int positiveTraits = 0;
		foreach (string traitName in traitNames)
		{
			Unlock unlock = this.AddUnlock(traitName, "Trait", Array.IndexOf(lockedTraitNames, traitName) == -1);
			unlock.cost = unlock.unlocked ? 0 : lockedCost;
			// Mugger2 is an upgrade because Mugger exists. CantUseWeapons2 is also an upgrade, and
			// the upgrade branch runs before the negative check, so it costs 8 rather than -4.
			bool isUpgrade = traitName.EndsWith("2") && traits.Contains(traitName.Substring(0, traitName.Length - 1));
			if (isUpgrade)
			{
				unlock.isUpgrade = true;
				unlock.cost3 = 8;
			}
			else if (traitName.StartsWith("Cant") || traitName.StartsWith("Decrease") || Array.IndexOf(negativeTraitNames, traitName) != -1)
			{
				unlock.cost3 = -4;
			}
			else
			{
				// The level-up pick's tier costs (ScrollingMenu.FindRealTraitCost), taken in turn.
				unlock.cost3 = traitTierCosts[positiveTraits++ % traitTierCosts.Length];
			}
			// The base trait records its upgrade, so Mugger's upgrade field is "Mugger2". Upgrade
			// traits get no upgrade of their own.
			if (traits.Contains(traitName + "2"))
			{
				unlock.upgrade = traitName + "2";
			}
			// A trait that names a special ability's stem, the name before its verb part (Bite,
			// ZombieSpit: Zombie, WerewolfTransform: Werewolf), or its undoing (NoDepossessHealthLoss:
			// Possess), belongs to it (the longest such): the level-up offers it only to a character
			// with that ability.
			string ability = null;
			foreach (string abilityName in abilityNames)
			{
				// The stem ends at the last capital letter, so ZombieSpit gives Zombie and
				// MechTransform gives Mech. For Bite the last capital is at index 0, so the whole
				// name is the stem.
				int verb = Array.FindLastIndex(abilityName.ToCharArray(), char.IsUpper);
				string stem = verb > 0 ? abilityName.Substring(0, verb) : abilityName;
				// When several abilities match, the longest name wins. WerewolfAwareness matches
				// both WerewolfLunge and WerewolfTransform, so WerewolfTransform is chosen.
				// Possess matches NoDepossessHealthLoss through "Depossess".
				if ((traitName.Contains(stem) || traitName.Contains("De" + stem.ToLower())) && (ability == null || abilityName.Length > ability.Length))
				{
					ability = abilityName;
				}
			}
			if (ability != null)
			{
				unlock.specialAbilities.Add(ability);
			}
			sdb.traitUnlocks.Add(unlock);
			// Upgrade traits are left out of character creation and appear only in the main trait
			// list.
			if (!isUpgrade)
			{
				sdb.traitUnlocksCharacterCreation.Add(unlock);
			}
		}
		foreach (string abilityName in abilityNames)
		{
			// Every ability starts unlocked and gets a cost3 of 4.
			Unlock unlock = this.AddUnlock(abilityName, "Ability", true);
			unlock.cost3 = 4;
			sdb.abilityUnlocks.Add(unlock);
		}
		foreach (string agentName in agentNames)
		{
			// All characters start unlocked except the three listed, and the DLC ones are also
			// flagged as dcUnlock.
			Unlock unlock = this.AddUnlock(agentName, "Agent", Array.IndexOf(lockedAgentNames, agentName) == -1);
			unlock.dcUnlock = Array.IndexOf(dlcAgentNames, agentName) != -1;
			sdb.agentUnlocks.Add(unlock);
		}
		foreach (string bigQuestName in bigQuestNames)
		{
			// Big quests go only into the master list, not into any category list.
			this.AddUnlock(bigQuestName + "_BQ", "BigQuest", false);
		}
		foreach (string challengeName in challengeNames)
		{
			Unlock unlock = this.AddUnlock(challengeName, "Challenge", true);
			sdb.challengeUnlocks.Add(unlock);
		}
		for (int i = 1; i <= 5; i++)
		{
			// Only Floor1 starts unlocked. Each later floor lists the one before it as a
			// prerequisite, which DoUnlock uses to open the next floor in the chain.
			Unlock unlock = this.AddUnlock("Floor" + i.ToString(), "Floor", i == 1);
			if (i > 1)
			{
				unlock.prerequisites.Add("Floor" + (i - 1).ToString());
			}
			sdb.floorUnlocks.Add(unlock);
		}
		// The static counts are taken after their lists are filled. DoUnlock updates the
		// achievement count again when it adds an Extra unlock.
		Unlock.floorCount = sdb.floorUnlocks.Count;
		foreach (string extraName in extraNames)
		{
			Unlock unlock = this.AddUnlock(extraName, "Extra", false);
			sdb.achievementUnlocks.Add(unlock);
		}
		Unlock.achievementCount = sdb.achievementUnlocks.Count;
		// Saved state is applied last, so it overrides the defaults set above.
		this.LoadUnlockData();
	}

	/// <summary>
	/// Does not check for duplicates. It adds to the master list only, and callers add the entry to
	/// any category list themselves.
	/// </summary>
	private Unlock AddUnlock(string unlockName, string unlockType, bool unlocked)
	{
		Unlock unlock = new Unlock(unlockName, unlockType, unlocked);
		unlock.nowAvailable = unlocked;
		this.gc.sessionDataBig.unlocks.Add(unlock);
		return unlock;
	}

	/// <summary>
	/// The unlock of that name and type, or null when there is none.
	/// </summary>
	public Unlock GetUnlock(string unlockName, string unlockType)
	{
		this.LoadInitialUnlocks();
		if (this.gc == null || this.gc.sessionDataBig == null)
		{
			return null;
		}
		List<Unlock> unlocks = this.gc.sessionDataBig.unlocks;
		// Both name and type must match, and the first match is returned.
		for (int i = 0; i < unlocks.Count; i++)
		{
			if (unlocks[i].unlockName == unlockName && unlocks[i].unlockType == unlockType)
			{
				return unlocks[i];
			}
		}
		return null;
	}

	public bool HasUnlock(string unlockName, string unlockType)
	{
		return this.GetUnlock(unlockName, unlockType) != null;
	}

	public bool IsUnlocked(string unlockName, string unlockType)
	{
		Unlock unlock = this.GetUnlock(unlockName, unlockType);
		return unlock != null && unlock.unlocked;
	}

	public bool isBigQuestCompleted(string bigQuestName)
	{
		return this.IsUnlocked(bigQuestName + "_BQ", "BigQuest");
	}

	/// <summary>
	/// Whether progress may be earned now: not while editing or playing a custom level or the
	/// tutorial.
	/// </summary>
	public bool CanDoUnlocks()
	{
		return !this.gc.levelEditing && !this.gc.customLevel && this.gc.levelType != "Tutorial";
	}

	/// <summary>
	/// Unlocks it (an unknown name is added to the table first) and saves the progress.
	/// </summary>
	public void DoUnlock(string unlockName, string unlockType)
	{
		// An unknown name is added locked and then unlocked below. If it is an Extra, it is also
		// registered in the achievement list and the count is updated.
		Unlock unlock = this.GetUnlock(unlockName, unlockType);
		if (unlock == null)
		{
			if (this.gc == null || this.gc.sessionDataBig == null)
			{
				return;
			}
			unlock = this.AddUnlock(unlockName, unlockType, false);
			if (unlockType == "Extra")
			{
				this.gc.sessionDataBig.achievementUnlocks.Add(unlock);
				Unlock.achievementCount = this.gc.sessionDataBig.achievementUnlocks.Count;
			}
		}
		// Repeat calls return here, with no sound, no platform report and no save.
		if (unlock.unlocked)
		{
			return;
		}
		unlock.unlocked = true;
		unlock.nowAvailable = true;
		Debug.Log("Unlocked: " + unlockName + " (" + unlockType + ")");
		if (unlockType == "Extra")
		{
			this.gc.steamGog.SetAchievement(unlockName);
			this.gc.steamGog.StoreStats();
		}
		// The unlock sound is skipped for achievements and big quests, and whenever there is no
		// player agent.
		if (unlockType != "Extra" && unlockType != "BigQuest" && this.gc.playerAgent != null && this.gc.audioHandler != null)
		{
			this.gc.audioHandler.Play(this.gc.playerAgent, "BigUnlock");
		}
		if (unlockType == "Floor")
		{
			// Unlocking Floor2 marks Floor3 as available, because Floor3 lists Floor2 as its
			// prerequisite, but Floor3 stays locked.
			foreach (Unlock floorUnlock in this.gc.sessionDataBig.floorUnlocks)
			{
				if (!floorUnlock.unlocked && floorUnlock.prerequisites.Contains(unlockName))
				{
					floorUnlock.nowAvailable = true;
				}
			}
		}
		this.SaveUnlockData(false);
	}

	/// <summary>
	/// An unlock earned in the middle of a level (an achievement-style event); it counts at once.
	/// </summary>
	public void DoUnlockEarly(string unlockName, string unlockType)
	{
		this.DoUnlock(unlockName, unlockType);
	}

	/// <summary>
	/// One step toward a progress unlock; it unlocks when enough steps are done.
	/// </summary>
	public void DoUnlockProgress(string unlockName, string unlockType, int amount)
	{
		string key = unlockType + ":" + unlockName;
		int progress;
		// A missing key leaves progress at 0 before the amount is added.
		this.unlockProgress.TryGetValue(key, out progress);
		progress += amount;
		this.unlockProgress[key] = progress;
		int needed = 1;
		// Names not in unlockProgressNeeded leave needed at 0, and Math.Max turns that into 1, so
		// one step unlocks them. For ManyWerewolf with an amount of 1, the tenth call reaches 10
		// and unlocks it. The lookup uses the name only, while the progress key also includes the
		// type.
		this.unlockProgressNeeded.TryGetValue(unlockName, out needed);
		if (progress >= Math.Max(needed, 1))
		{
			this.DoUnlock(unlockName, unlockType);
		}
		else
		{
			this.SaveUnlockData(false);
		}
	}

	public void AddNuggets(int nuggetNum)
	{
		// Results are clamped to the range 0 to nuggetLimit, so subtracting more nuggets than are
		// held leaves 0.
		this.gc.sessionDataBig.nuggets = Mathf.Clamp(this.gc.sessionDataBig.nuggets + nuggetNum, 0, Consts.nuggetLimit);
		this.SaveUnlockData(false);
	}

	public void SubtractNuggets(int nuggetNum)
	{
		this.gc.sessionDataBig.nuggets = Mathf.Clamp(this.gc.sessionDataBig.nuggets - nuggetNum, 0, Consts.nuggetLimit);
		this.SaveUnlockData(false);
	}

	/// <summary>
	/// The shown name of a challenge (mutator).
	/// </summary>
	public string GetChallengeName(string challengeName)
	{
		return this.gc.nameDB.GetName(challengeName, "Unlock");
	}

	/// <summary>
	/// What must be done before a locked challenge or floor opens: its prerequisites, one per
	/// line.
	/// </summary>
	public string GetSpecialUnlockInfo(string unlockName, Unlock unlock)
	{
		if (unlock == null)
		{
			// With no Unlock passed in, the name is looked up as a challenge only.
			unlock = this.GetUnlock(unlockName, "Challenge");
		}
		// A challenge or floor with no prerequisites shows its "D_" description text instead.
		if (unlock == null || unlock.prerequisites.Count == 0)
		{
			return this.gc.nameDB.GetName("D_" + unlockName, "Unlock");
		}
		System.Text.StringBuilder text = new System.Text.StringBuilder();
		for (int i = 0; i < unlock.prerequisites.Count; i++)
		{
			if (i > 0)
			{
				text.Append("\n");
			}
			text.Append(this.gc.nameDB.GetName(unlock.prerequisites[i], "Unlock"));
		}
		return text.ToString();
	}

	/// <summary>
	/// Whether there are more characters in the level than agent IDs allow.
	/// </summary>
	public bool CharactersExceed()
	{
		// Returns true once the count reaches the limit, not only when it goes past it.
		return this.gc.agentList.Count >= Consts.agentIDLimit;
	}

	private string UnlockDataPath()
	{
		string myPath = Application.persistentDataPath;
		// The documents folder is used only on Windows-style builds that ask for it. All other
		// builds use Unity's persistent data path.
		if (this.gc.usingMyDocuments && !this.gc.macVersion && !this.gc.linuxVersion && !this.gc.usingUWP)
		{
			myPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/" + this.gc.dataFolder;
		}
		return myPath + "/UnlockData.txt";
	}

	/// <summary>
	/// Saves which unlocks are unlocked and out of the pool, the progress counts and the nuggets:
	/// one "type, name, unlocked, notActive" line per unlock. The bool is the caller's request to
	/// save now; every save is written at once.
	/// </summary>
	public void SaveUnlockData(bool saveNow)
	{
		// Nothing is written until the table has been built.
		if (!this.loadedUnlocks)
		{
			return;
		}
		try
		{
			List<string> lines = new List<string>();
			lines.Add("Nuggets\t" + this.gc.sessionDataBig.nuggets.ToString());
			foreach (Unlock unlock in this.gc.sessionDataBig.unlocks)
			{
				// A line looks like "Unlock", "Trait", "Mugger", "1", "0", separated by tabs. The
				// last two fields are unlocked and notActive.
				lines.Add("Unlock\t" + unlock.unlockType + "\t" + unlock.unlockName + "\t" + (unlock.unlocked ? "1" : "0") + "\t" + (unlock.notActive ? "1" : "0"));
			}
			foreach (KeyValuePair<string, int> progress in this.unlockProgress)
			{
				lines.Add("Progress\t" + progress.Key + "\t" + progress.Value.ToString());
			}
			string path = this.UnlockDataPath();
			// Creates the save folder if it does not exist yet.
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllLines(path, lines.ToArray());
		}
		catch (Exception e)
		{
			// Failures are only logged, so play carries on with the state held in memory.
			Debug.LogError("Couldn't save unlock data: " + e.Message);
		}
	}

	private void LoadUnlockData()
	{
		string path = this.UnlockDataPath();
		// With no file, the table's built-in defaults stand.
		if (!File.Exists(path))
		{
			return;
		}
		try
		{
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t');
				// Each line is recognised by its first field. Lines with too few fields are
				// skipped.
				if (parts[0] == "Nuggets" && parts.Length >= 2)
				{
					this.gc.sessionDataBig.nuggets = int.Parse(parts[1]);
				}
				else if (parts[0] == "Unlock" && parts.Length >= 5)
				{
					// The field order is type, then name, so they are swapped here to match
					// GetUnlock's parameters.
					Unlock unlock = this.GetUnlock(parts[2], parts[1]);
					if (unlock == null)
					{
						// Saved unlocks that are not in the built table are re-added to the master
						// list only.
						unlock = this.AddUnlock(parts[2], parts[1], false);
					}
					// Saved state wins in both directions: a "0" relocks an entry that was built
					// as unlocked. nowAvailable is only ever raised here, never cleared.
					unlock.unlocked = parts[3] == "1";
					unlock.notActive = parts[4] == "1";
					if (unlock.unlocked)
					{
						unlock.nowAvailable = true;
					}
				}
				else if (parts[0] == "Progress" && parts.Length >= 3)
				{
					// The "type:name" key is restored exactly as it was saved.
					this.unlockProgress[parts[1]] = int.Parse(parts[2]);
				}
			}
		}
		catch (Exception e)
		{
			// A bad number stops the rest of the file from loading, but lines read before it stay
			// applied.
			Debug.LogError("Couldn't load unlock data: " + e.Message);
		}
	}
}
