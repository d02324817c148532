using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One inventory entry: a stack of an item, a weapon with its ammo or durability, a piece of
/// armour, or a special ability. Empty inventory slots hold an InvItem whose invItemName is null.
/// An item is made with new InvItem(), given its invItemName, then SetupDetails/ItemSetup fills in
/// what kind of item that name is.
/// </summary>
public class InvItem
{
	public string invItemName;
	public string invItemRealName;
	public string invItemDescription;
	public int invItemCount;
	public int initCount;
	public int maxAmmo;
	public int rewardCount = 1;
	public int itemValue;
	public int treasureVal;
	public string itemType;
	public bool isWeapon;
	public bool isArmor;
	public bool isArmorHead;
	public bool stackable;
	public bool questItem;
	public bool isKey;
	public bool isSafeCombination;
	public bool doSpill = true;
	public bool stealable = true;
	public bool noRefills;
	public bool canHaveExtraAmmo;
	public bool cantDropNPC;
	public bool hasCharges;
	public bool equipped;
	public bool startingItem;
	public bool canHaveStartingOwner;
	public bool destroyAtLevelEnd;
	public bool permanentHeadPiece;
	public bool reactOnTouch;
	public bool identifiedContents;
	public bool justAddedForNewCharacterEveryLevel;
	public float throwDistance;
	public string colliderSize = "Normal";
	public string spriteName;
	public int itemNetID;
	public int slotNum = -1;
	public int tiedToItemCode;
	public int specificChunk;
	public int specificSector;
	public int startingChunk;
	public int ownerID;
	public List<string> contents = new List<string>();
	public List<string> Categories = new List<string>();
	public List<int> chunks = new List<int>();
	public List<int> sectors = new List<int>();
	public Agent agent;
	public InvDatabase database;
	public InvInterface invInterface;
	public ObjectReal objectReal;
	public ItemFunctions itemFunctions = ItemFunctions.itemFunctions;

	/// <summary>
	/// The effects a Syringe can hold when it is filled without a given effect.
	/// </summary>
	public static readonly string[] syringeEffects = { "Poisoned", "RegenerateHealth", "Slow", "Fast", "Strength", "Weak", "Invincible", "Confused" };

	/// <summary>
	/// Fills in the item's details from its name (SetupDetails) and its shown name and description.
	/// makeNew gives the item a fresh network ID.
	/// </summary>
	public void ItemSetup(bool makeNew)
	{
		this.SetupDetails(makeNew);
	}

	/// <summary>
	/// Sets every detail that follows from invItemName: kind, weapon/armour flags, starting count,
	/// ammo, value and categories. The count the caller set is left alone. newItem gives the item a
	/// fresh network ID.
	/// </summary>
	public void SetupDetails(bool newItem)
	{
		if (newItem)
		{
			this.itemNetID = Random.Range(1, 100000);
		}
		if (this.contents == null)
		{
			this.contents = new List<string>();
		}
		if (this.Categories == null)
		{
			this.Categories = new List<string>();
		}
		if (this.chunks == null)
		{
			this.chunks = new List<int>();
		}
		if (this.sectors == null)
		{
			this.sectors = new List<int>();
		}
		this.itemFunctions = ItemFunctions.itemFunctions;
		// The lists that show a made item (rewards, shops) read its shown name and description.
		GameController gameController = GameController.gameController;
		if (gameController != null && gameController.nameDB != null && this.invItemName != null)
		{
			this.invItemRealName = gameController.nameDB.GetName(this.invItemName, "Item");
			this.invItemDescription = gameController.nameDB.GetName(this.invItemName, "Description");
		}
		if (this.invItemName == null)
		{
			return;
		}
		this.spriteName = this.invItemName;
		this.itemType = "Tool";
		this.isWeapon = false;
		this.isArmor = false;
		this.isArmorHead = false;
		this.stackable = true;
		this.initCount = 1;
		this.maxAmmo = 0;
		this.rewardCount = 1;
		this.itemValue = 20;
		this.canHaveStartingOwner = true;
		this.Categories.Clear();
		switch (this.invItemName)
		{
			// Melee weapons: the count is durability, used up by hits.
			case "Fist":
				this.SetMelee(0, 0);
				this.Categories.Add("NotRealWeapons");
				this.doSpill = false;
				this.stealable = false;
				this.canHaveStartingOwner = false;
				break;
			case "Crowbar":
				this.SetMelee(100, 40);
				this.Categories.Add("Tools");
				break;
			case "PoliceBaton":
				this.SetMelee(100, 60);
				break;
			case "Sledgehammer":
				this.SetMelee(100, 120);
				break;

			// Guns and other aimed items: the count is ammo.
			case "MachineGun":
				this.SetProjectile(50, 200);
				break;
			case "RocketLauncher":
				this.SetProjectile(5, 300);
				break;
			case "Tranquilizer":
				this.SetProjectile(10, 100);
				break;
			case "Flamethrower":
				this.SetProjectile(100, 250);
				break;
			case "LeafBlower":
				this.SetProjectile(100, 80);
				this.Categories.Add("NotRealWeapons");
				break;
			case "ResearchGun":
				this.SetProjectile(100, 80);
				this.Categories.Add("NotRealWeapons");
				this.noRefills = true;
				break;
			case "FireExtinguisher":
				this.SetProjectile(100, 60);
				this.Categories.Add("NotRealWeapons");
				this.noRefills = true;
				break;

			// Thrown and placed items: the count is how many are carried.
			case "Grenade":
				this.SetThrown(3, 30);
				break;
			case "MolotovCocktail":
				this.SetThrown(3, 30);
				break;
			case "TossItem":
				this.SetThrown(1, 0);
				this.doSpill = false;
				this.stealable = false;
				break;
			case "LandMine":
				this.itemType = "Tool";
				this.initCount = 2;
				this.rewardCount = 2;
				this.itemValue = 60;
				break;
			case "TimeBomb":
				this.itemType = "Tool";
				this.itemValue = 60;
				break;

			// Armour: the count is durability.
			case "BulletproofVest":
				this.SetArmor(false, 100, 80);
				break;
			case "MayorHat":
				this.SetArmor(true, 100, 100);
				this.questItem = true;
				break;
			case "Cop2Hat":
				this.SetArmor(true, 100, 60);
				break;
			case "GasMask":
				this.SetArmor(true, 100, 50);
				break;
			case "SlaveHelmet":
				this.SetArmor(true, 100, 0);
				this.stealable = false;
				break;

			// Things used up one at a time.
			case "Beer":
			case "Whiskey":
			case "Cocktail":
				this.SetConsumable("Drink", 15);
				break;
			case "FirstAidKit":
				this.SetConsumable("Food", 60);
				this.initCount = 1;
				break;
			case "BloodBag":
			case "Banana":
				this.SetConsumable("Food", 30);
				break;
			case "Syringe":
				this.SetConsumable("Consumable", 20);
				if (this.contents.Count == 0)
				{
					this.contents.Add(syringeEffects[Random.Range(0, syringeEffects.Length)]);
				}
				break;
			case "CyanidePill":
			case "ElectroPill":
			case "Giantizer":
			case "Shrinker":
			case "RagePoison":
			case "Steroids":
			case "KillerThrower":
			case "CritterUpper":
			case "Cocaine":
			case "Cigarettes":
				this.SetConsumable("Consumable", 30);
				break;

			// Keys, passes and carried tools.
			case "Key":
				this.isKey = true;
				this.questItem = false;
				this.destroyAtLevelEnd = true;
				this.itemValue = 0;
				break;
			case "KeyCard":
				this.isKey = true;
				this.destroyAtLevelEnd = true;
				this.itemValue = 0;
				break;
			case "SafeCombination":
				this.isSafeCombination = true;
				this.destroyAtLevelEnd = true;
				this.itemValue = 0;
				break;
			case "SkeletonKey":
				this.initCount = 1;
				this.itemValue = 100;
				break;
			case "Wrench":
			case "Saw":
				this.initCount = 100;
				this.stackable = false;
				this.itemValue = 40;
				this.Categories.Add("Tools");
				break;
			case "HackingTool":
			case "SafeCrackingTool":
				this.initCount = 1;
				this.itemValue = 60;
				this.Categories.Add("Tools");
				break;
			case "Laptop":
				this.itemType = "Tool";
				this.stackable = false;
				this.itemValue = 100;
				break;
			case "CardboardBox":
			case "Translator":
			case "KillProfiter":
			case "QuickEscapeTeleporter":
			case "BombMaker":
			case "BombTrigger":
			case "Depossessor":
			case "OilContainer":
			case "Boombox":
			case "Necronomicon":
			case "ItemTeleporter":
			case "CigaretteLighter":
			case "SlaveHelmetRemote":
			case "SlaveHelmetRemover":
				this.itemValue = 60;
				break;
			case "MayorBadge":
			case "MayorEvidence":
			case "CourierPackage":
			case "CourierPackageBroken":
				this.questItem = true;
				this.destroyAtLevelEnd = true;
				this.stealable = false;
				this.itemValue = 0;
				break;
			case "FreeItemVoucher":
			case "HiringVoucher":
				this.itemValue = 0;
				break;

			// Money is one growing stack.
			case "Money":
				this.itemType = "Money";
				this.initCount = 0;
				this.itemValue = 1;
				this.canHaveStartingOwner = false;
				break;

			// Things that are not real pickups.
			case "Giblet":
			case "Wreckage":
				this.itemType = "Nothing";
				this.doSpill = false;
				this.stealable = false;
				this.itemValue = 0;
				this.canHaveStartingOwner = false;
				break;
			case "FactoryObject":
				this.itemType = "Nothing";
				this.colliderSize = "Big";
				this.itemValue = 0;
				this.canHaveStartingOwner = false;
				break;

			// Special abilities, held in InvDatabase.equippedSpecialAbility. For the cooldown
			// abilities a count of 0 means ready.
			case "LaserGun":
				this.SetAbility("WeaponProjectile", 10);
				this.maxAmmo = 10;
				break;
			case "WaterCannon":
				this.SetAbility("WeaponProjectile", 100);
				this.maxAmmo = 100;
				this.Categories.Add("NotRealWeapons");
				break;
			case "ProtectiveShell":
				this.SetAbility("SpecialAbility", 100);
				this.maxAmmo = 100;
				break;
			case "Bite":
			case "Cannibalize":
			case "Charge":
			case "ChloroformHankie":
			case "Enslave":
			case "Handcuffs":
			case "InvisibleLimitedItem":
			case "Joke":
			case "Lunge":
			case "MechTransform":
			case "MindControl":
			case "Possess":
			case "PowerSap":
			case "StealingGlove":
			case "Stomp":
			case "Toss":
			case "TutorialAbility":
			case "WerewolfLunge":
			case "WerewolfTransform":
			case "ZombieSpit":
				this.SetAbility("SpecialAbility", 0);
				break;
		}
		this.throwDistance = this.itemType == "WeaponThrown" ? 5f : 0f;
	}

	private void SetMelee(int durability, int value)
	{
		this.itemType = "WeaponMelee";
		this.isWeapon = true;
		this.stackable = false;
		this.initCount = durability;
		this.maxAmmo = durability;
		this.itemValue = value;
	}

	private void SetProjectile(int ammo, int value)
	{
		this.itemType = "WeaponProjectile";
		this.isWeapon = true;
		this.stackable = false;
		this.initCount = ammo;
		this.maxAmmo = ammo;
		this.itemValue = value;
	}

	private void SetThrown(int count, int value)
	{
		this.itemType = "WeaponThrown";
		this.isWeapon = true;
		this.initCount = count;
		this.rewardCount = count;
		this.itemValue = value;
	}

	private void SetArmor(bool head, int durability, int value)
	{
		this.itemType = "Wearable";
		this.isArmor = !head;
		this.isArmorHead = head;
		this.stackable = false;
		this.initCount = durability;
		this.maxAmmo = durability;
		this.itemValue = value;
	}

	private void SetConsumable(string type, int value)
	{
		this.itemType = type;
		this.initCount = 1;
		this.itemValue = value;
	}

	private void SetAbility(string type, int count)
	{
		this.itemType = type;
		this.stackable = false;
		this.initCount = count;
		this.doSpill = false;
		this.stealable = false;
		this.canHaveStartingOwner = false;
		this.itemValue = 0;
	}

	/// <summary>
	/// Whether this item can't be dropped by the agent: special abilities, the fist, an empty
	/// slot, a worn SlaveHelmet, and items tied to the agent's own character.
	/// </summary>
	public bool CantDrop(Agent myAgent)
	{
		if (myAgent == null)
		{
			return this.CantDrop((string)null);
		}
		if (this.invItemName == "SlaveHelmet" && myAgent.inventory != null && myAgent.inventory.equippedArmorHead == this)
		{
			return true;
		}
		if (myAgent.isPlayer == 0 && this.cantDropNPC)
		{
			return true;
		}
		return this.CantDrop(myAgent.agentName);
	}

	/// <summary>
	/// The name-only part of CantDrop, for an agent that is identified only by its character name.
	/// </summary>
	public bool CantDrop(string myAgentName)
	{
		if (this.invItemName == null || this.invItemName == "")
		{
			return true;
		}
		if (this.itemType == "SpecialAbility" || this.invItemName == "Fist" || this.invItemName == "TossItem")
		{
			return true;
		}
		return myAgentName != null && this.CharacterExclusiveSpecificCharacter(myAgentName);
	}

	/// <summary>
	/// Whether this item belongs to one character only (it comes and goes with that character).
	/// </summary>
	public bool CharacterExclusiveSpecificCharacter(string myAgentName)
	{
		switch (this.invItemName)
		{
			case "MayorHat":
			case "MayorBadge":
				return myAgentName == "Mayor";
			case "SlaveHelmetRemote":
				return myAgentName == "Slavemaster";
			case "Laptop":
				return myAgentName == "Hacker";
			case "Cop2Hat":
				return myAgentName == "Cop2";
			default:
				return false;
		}
	}

	/// <summary>
	/// Points the item at another picture (giblet pieces, coloured syringes).
	/// </summary>
	public void LoadItemSprite(string newSpriteName)
	{
		this.spriteName = newSpriteName;
	}

	/// <summary>
	/// The floating "picked up" text over the agent that got this item.
	/// </summary>
	public void ShowPickingUpText(Agent myAgent)
	{
		GameController gc = GameController.gameController;
		if (myAgent == null || gc == null || gc.spawnerMain == null || this.invItemName == null)
		{
			return;
		}
		string countText = this.invItemCount > 1 ? this.invItemCount.ToString() : "";
		if (this.invItemName == "Syringe" && this.contents.Count > 0)
		{
			gc.spawnerMain.SpawnStatusText(myAgent, "ItemPickup", this.contents[0], "Syringe", "ItemPickUpSyringe", countText);
			return;
		}
		gc.spawnerMain.SpawnStatusText(myAgent, "ItemPickup", this.invItemName, "", "ItemPickUp", countText);
	}

	/// <summary>
	/// Uses the item on its holder (a consumable, a tool, a special ability).
	/// </summary>
	public void UseItem()
	{
		this.itemFunctions.UseItem(this, this.agent);
	}
}
