using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An inventory: an agent's (Agent.inventory / agentInvDatabase), a shop's stock
/// (Agent.specialInvDatabase) or a chest's (ObjectReal.objectInvDatabase). InvItemList has a fixed
/// number of slots; an empty slot holds an InvItem with no name. Agents also carry what they have
/// equipped, their fist and their money.
/// </summary>
public class InvDatabase : MonoBehaviour
{
	public GameController gc;
	public Agent agent;
	public ObjectReal objectReal;
	public List<InvItem> InvItemList = new List<InvItem>();
	public int npcInvSlots = Consts.playerInvSlotsTotal;
	public int chestInvSlots = Consts.playerInvSlotsTotal;
	public bool createdInventory;
	public InvItem equippedWeapon;
	public InvItem lastEquippedWeapon;
	public InvItem equippedArmor;
	public InvItem equippedArmorHead;
	public InvItem defaultArmorHead;
	public InvItem equippedSpecialAbility;
	public InvItem fist;
	public InvItem money;
	public InvItem moneyEmpty;
	public string startingHeadPiece = "";
	private BuffDisplay buffDisplayReal;
	public bool dontPlayPickupSounds;

	/// <summary>
	/// The owner's equipment bar. The host may hand one over; otherwise an agent's inventory makes
	/// its own on first use.
	/// </summary>
	public BuffDisplay buffDisplay
	{
		get
		{
			if (this.buffDisplayReal == null && this.agent != null)
			{
				this.buffDisplayReal = base.GetComponent<BuffDisplay>();
				if (this.buffDisplayReal == null)
				{
					this.buffDisplayReal = base.gameObject.AddComponent<BuffDisplay>();
				}
				this.buffDisplayReal.agent = this.agent;
				this.buffDisplayReal.SetupSlots();
			}
			return this.buffDisplayReal;
		}
		set
		{
			this.buffDisplayReal = value;
		}
	}

	private void Awake()
	{
		this.gc = GameController.gameController;
		if (this.agent == null)
		{
			this.agent = base.GetComponent<Agent>();
		}
		if (this.objectReal == null)
		{
			this.objectReal = base.GetComponent<ObjectReal>();
		}
		if (!this.createdInventory)
		{
			this.CreateInventory();
		}
	}

	/// <summary>
	/// Makes the empty slots, the fist and the empty money item.
	/// </summary>
	public void CreateInventory()
	{
		if (this.gc == null)
		{
			this.gc = GameController.gameController;
		}
		int slots = this.objectReal != null && this.agent == null ? this.chestInvSlots : this.npcInvSlots;
		if (this.InvItemList == null)
		{
			this.InvItemList = new List<InvItem>();
		}
		while (this.InvItemList.Count < slots)
		{
			this.InvItemList.Add(new InvItem());
		}
		if (this.fist == null)
		{
			this.fist = this.MakeItem("Fist", 0);
		}
		if (this.moneyEmpty == null)
		{
			this.moneyEmpty = this.MakeItem("Money", 0);
		}
		if (this.money == null)
		{
			this.money = this.moneyEmpty;
		}
		if (this.equippedWeapon == null)
		{
			this.equippedWeapon = this.fist;
		}
		this.createdInventory = true;
	}

	/// <summary>
	/// Called when a pooled agent is reused (after its Start): the items it was given stay, and
	/// are tied to this agent again; the slots, fist, money and weapon in hand are made whole.
	/// </summary>
	public void RecycleStartAgent()
	{
		if (this.agent == null)
		{
			this.agent = base.GetComponent<Agent>();
		}
		this.dontPlayPickupSounds = false;
		if (this.InvItemList == null)
		{
			this.InvItemList = new List<InvItem>();
		}
		for (int i = 0; i < this.InvItemList.Count; i++)
		{
			if (this.InvItemList[i] == null)
			{
				this.InvItemList[i] = new InvItem();
			}
			else if (this.InvItemList[i].invItemName != null)
			{
				this.InvItemList[i].agent = this.agent;
				this.InvItemList[i].database = this;
			}
		}
		this.CreateInventory();
		if (this.equippedWeapon != this.fist && !this.InvItemList.Contains(this.equippedWeapon))
		{
			this.equippedWeapon = this.fist;
		}
		this.MoneyCheck();
	}

	private InvItem MakeItem(string itemName, int count)
	{
		InvItem invItem = new InvItem();
		invItem.invItemName = itemName;
		invItem.ItemSetup(true);
		invItem.invItemCount = count;
		invItem.agent = this.agent;
		invItem.database = this;
		return invItem;
	}

	public void DontPlayPickupSounds(bool isTrue)
	{
		this.dontPlayPickupSounds = isTrue;
	}

	public bool HasItem(string itemName)
	{
		return this.FindItem(itemName) != null;
	}

	public InvItem FindItem(string itemName)
	{
		if (this.InvItemList == null || itemName == null)
		{
			return null;
		}
		for (int i = 0; i < this.InvItemList.Count; i++)
		{
			if (this.InvItemList[i].invItemName == itemName)
			{
				return this.InvItemList[i];
			}
		}
		return null;
	}

	/// <summary>
	/// The item with this name and this count; if there is none with that count, the first one of
	/// that name.
	/// </summary>
	public InvItem FindItemWithCount(string itemName, int itemCount)
	{
		if (this.InvItemList == null)
		{
			return null;
		}
		for (int i = 0; i < this.InvItemList.Count; i++)
		{
			if (this.InvItemList[i].invItemName == itemName && this.InvItemList[i].invItemCount == itemCount)
			{
				return this.InvItemList[i];
			}
		}
		return this.FindItem(itemName);
	}

	public bool hasEmptySlot()
	{
		return this.FindEmptySlot() != -1;
	}

	private int FindEmptySlot()
	{
		if (this.InvItemList == null)
		{
			return -1;
		}
		for (int i = 0; i < this.InvItemList.Count; i++)
		{
			if (this.InvItemList[i].invItemName == null || this.InvItemList[i].invItemName == "")
			{
				return i;
			}
		}
		return -1;
	}

	public bool isEmpty()
	{
		if (this.InvItemList == null)
		{
			return true;
		}
		for (int i = 0; i < this.InvItemList.Count; i++)
		{
			if (this.InvItemList[i].invItemName != null && this.InvItemList[i].invItemName != "")
			{
				return false;
			}
		}
		return true;
	}

	public bool HasWeapons()
	{
		if (this.InvItemList == null)
		{
			return false;
		}
		for (int i = 0; i < this.InvItemList.Count; i++)
		{
			InvItem invItem = this.InvItemList[i];
			if (invItem.invItemName != null && invItem.isWeapon && !invItem.Categories.Contains("NotRealWeapons"))
			{
				return true;
			}
		}
		return false;
	}

	public InvItem AddItem(InvItem item)
	{
		return this.AddItem(item, 0);
	}

	/// <summary>
	/// Puts the item in the inventory: money joins the money stack, a stackable item joins a stack
	/// of the same name and contents, anything else takes the first empty slot. Returns the entry
	/// that now holds it, or null when there is no room. fromClientOrServer is 0 for a local add
	/// (told to the other peers), 1 for an add a client asked the server for, 2 for one the server
	/// sent.
	/// </summary>
	public InvItem AddItem(InvItem item, int fromClientOrServer)
	{
		if (item == null || item.invItemName == null || item.invItemName == "")
		{
			return null;
		}
		if (!this.createdInventory)
		{
			this.CreateInventory();
		}
		if (item.contents == null || item.itemType == null)
		{
			item.SetupDetails(false);
		}
		InvItem result = null;
		if (item.invItemName == "Money")
		{
			InvItem moneyItem = this.FindItem("Money");
			if (moneyItem != null)
			{
				moneyItem.invItemCount += item.invItemCount;
				result = moneyItem;
			}
		}
		else if (item.stackable)
		{
			for (int i = 0; i < this.InvItemList.Count; i++)
			{
				InvItem invItem = this.InvItemList[i];
				if (invItem != item && invItem.invItemName == item.invItemName && this.SameContents(invItem, item))
				{
					invItem.invItemCount += item.invItemCount;
					result = invItem;
					break;
				}
			}
		}
		if (result == null)
		{
			int slot = this.FindEmptySlot();
			if (slot == -1)
			{
				return null;
			}
			this.InvItemList[slot] = item;
			item.slotNum = slot;
			result = item;
		}
		result.agent = this.agent;
		result.database = this;
		if (this.agent != null)
		{
			if (this.agent.mainGUI != null)
			{
				result.invInterface = this.agent.mainGUI.invInterface;
			}
			if (result.invItemName == "Money")
			{
				this.money = result;
			}
			if (!this.dontPlayPickupSounds && this.gc.audioHandler != null && this.agent.isPlayer != 0)
			{
				this.gc.audioHandler.Play(this.agent, "PickUp");
			}
			if (fromClientOrServer != 2 && this.agent.objectMult != null && this == this.agent.inventory)
			{
				this.agent.objectMult.AddItem(result, fromClientOrServer);
			}
			if (this.agent.isPlayer != 0 && this.agent.mainGUI != null && this.agent.mainGUI.invInterface != null)
			{
				this.agent.mainGUI.invInterface.DirtySlots();
			}
		}
		return result;
	}

	private bool SameContents(InvItem a, InvItem b)
	{
		if (a.contents.Count != b.contents.Count)
		{
			return false;
		}
		for (int i = 0; i < a.contents.Count; i++)
		{
			if (a.contents[i] != b.contents[i])
			{
				return false;
			}
		}
		return true;
	}

	public InvItem AddItem(string itemName, int itemCount)
	{
		InvItem invItem = new InvItem();
		invItem.invItemName = itemName;
		invItem.ItemSetup(true);
		invItem.invItemCount = itemCount;
		return this.AddItem(invItem);
	}

	/// <summary>
	/// A starting item for a player: added silently and marked as a starting item.
	/// </summary>
	public InvItem AddItemPlayerStart(string itemName, int itemCount)
	{
		InvItem invItem = new InvItem();
		invItem.invItemName = itemName;
		invItem.ItemSetup(true);
		invItem.invItemCount = itemCount;
		invItem.startingItem = true;
		bool wasDontPlay = this.dontPlayPickupSounds;
		this.dontPlayPickupSounds = true;
		InvItem result = this.AddItemOrDrop(invItem);
		this.dontPlayPickupSounds = wasDontPlay;
		return result;
	}

	public InvItem AddItemOrDrop(InvItem item)
	{
		return this.AddItemOrDrop(item, 0);
	}

	/// <summary>
	/// Adds the item, or drops it at the holder's feet when there is no room.
	/// </summary>
	public InvItem AddItemOrDrop(InvItem item, int fromClientOrServer)
	{
		InvItem result = this.AddItem(item, fromClientOrServer);
		if (result == null)
		{
			this.DropNewItem(item);
		}
		return result;
	}

	public InvItem AddItemOrDrop(string itemName, int itemCount)
	{
		InvItem invItem = new InvItem();
		invItem.invItemName = itemName;
		invItem.ItemSetup(true);
		invItem.invItemCount = itemCount;
		return this.AddItemOrDrop(invItem);
	}

	/// <summary>
	/// Gives an armed NPC a random weapon it can use, and equips it.
	/// </summary>
	public void AddRandWeapon()
	{
		string[] weapons = { "PoliceBaton", "Crowbar", "Sledgehammer", "MachineGun" };
		string weaponName = "";
		for (int i = 0; i < 10 && weaponName == ""; i++)
		{
			weaponName = this.SwapWeaponTypes(weapons[Random.Range(0, weapons.Length)]);
		}
		if (weaponName == "")
		{
			return;
		}
		InvItem invItem = new InvItem();
		invItem.invItemName = weaponName;
		invItem.ItemSetup(true);
		invItem.invItemCount = invItem.initCount;
		InvItem added = this.AddItem(invItem);
		if (added != null && this.agent != null)
		{
			this.EquipWeapon(added, false);
		}
	}

	/// <summary>
	/// Returns the weapon name if the holder can use that weapon, else "" (the caller picks again).
	/// Names that are not weapons come back unchanged.
	/// </summary>
	public string SwapWeaponTypes(string itemName)
	{
		if (itemName == null || itemName == "")
		{
			return "";
		}
		InvItem invItem = new InvItem();
		invItem.invItemName = itemName;
		invItem.SetupDetails(false);
		if (invItem.isWeapon && !this.DetermineIfCanUseWeapon(invItem))
		{
			return "";
		}
		return itemName;
	}

	/// <summary>
	/// Whether the holder's traits let it use this weapon.
	/// </summary>
	public bool DetermineIfCanUseWeapon(InvItem item)
	{
		if (item == null || this.agent == null)
		{
			return true;
		}
		if (item.invItemName == "Fist" || item.Categories.Contains("NotRealWeapons"))
		{
			return !this.agent.statusEffects.hasTrait("CantAttack") || item.Categories.Contains("NotRealWeapons");
		}
		if (this.agent.statusEffects.hasTrait("CantAttack"))
		{
			return false;
		}
		if (this.agent.statusEffects.hasTrait("CantUseWeapons") || this.agent.statusEffects.hasTrait("CantUseWeapons2"))
		{
			return !item.isWeapon;
		}
		if (this.agent.statusEffects.hasTrait("CantUseGuns") && item.itemType == "WeaponProjectile")
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Takes amount off the item's count; at zero the item leaves the inventory (money stays as an
	/// empty stack).
	/// </summary>
	public void SubtractFromItemCount(InvItem item, int amount)
	{
		if (item == null)
		{
			return;
		}
		item.invItemCount -= amount;
		if (item.invItemCount <= 0)
		{
			if (item.invItemName == "Money" || item.hasCharges || item == this.equippedSpecialAbility)
			{
				item.invItemCount = 0;
			}
			else
			{
				this.DestroyItem(item);
			}
		}
		if (this.agent != null && this.agent.isPlayer != 0 && this.agent.mainGUI != null && this.agent.mainGUI.invInterface != null)
		{
			this.agent.mainGUI.invInterface.DirtySlots();
		}
	}

	public void SubtractFromItemCount(InvItem item)
	{
		this.SubtractFromItemCount(item, 1);
	}

	/// <summary>
	/// Removes the item: its slot is emptied, and anything equipped from it is taken off.
	/// </summary>
	public void DestroyItem(InvItem item)
	{
		if (item == null || this.InvItemList == null)
		{
			return;
		}
		int index = this.InvItemList.IndexOf(item);
		if (index == -1)
		{
			return;
		}
		if (item == this.equippedWeapon)
		{
			this.UnequipWeapon(false);
		}
		if (item == this.equippedArmor)
		{
			this.UnequipArmor(false);
		}
		if (item == this.equippedArmorHead)
		{
			this.UnequipArmorHead(false);
		}
		if (item == this.lastEquippedWeapon)
		{
			this.lastEquippedWeapon = this.fist;
		}
		if (item == this.money)
		{
			this.money = this.moneyEmpty;
		}
		this.InvItemList[index] = new InvItem();
		item.equipped = false;
		item.slotNum = -1;
		if (this.agent != null)
		{
			if (this.agent.objectMult != null && this == this.agent.inventory)
			{
				this.agent.objectMult.DestroyInvItem(item);
			}
			if (this.agent.isPlayer != 0 && this.agent.mainGUI != null && this.agent.mainGUI.invInterface != null)
			{
				this.agent.mainGUI.invInterface.DirtySlots();
			}
		}
	}

	public void DestroyAllItems()
	{
		if (this.InvItemList == null)
		{
			return;
		}
		for (int i = 0; i < this.InvItemList.Count; i++)
		{
			if (this.InvItemList[i].invItemName != null)
			{
				this.DestroyItem(this.InvItemList[i]);
			}
		}
		this.money = this.moneyEmpty;
	}

	/// <summary>
	/// Empties the inventory without telling anyone (the items were dropped or are kept
	/// elsewhere). keepMoney leaves the money stack in place.
	/// </summary>
	public void ClearInventory(bool keepMoney)
	{
		if (this.InvItemList == null)
		{
			return;
		}
		for (int i = 0; i < this.InvItemList.Count; i++)
		{
			if (keepMoney && this.InvItemList[i].invItemName == "Money")
			{
				continue;
			}
			this.InvItemList[i].equipped = false;
			this.InvItemList[i] = new InvItem();
		}
		this.equippedWeapon = this.fist;
		this.lastEquippedWeapon = this.fist;
		this.equippedArmor = null;
		this.equippedArmorHead = null;
		if (!keepMoney)
		{
			this.money = this.moneyEmpty;
		}
		if (this.buffDisplayReal != null)
		{
			this.buffDisplayReal.RemoveArmor("Armor");
			this.buffDisplayReal.RemoveArmor("ArmorHead");
		}
	}

	public void EquipWeapon(InvItem item)
	{
		this.EquipWeapon(item, true);
	}

	/// <summary>
	/// Makes the item the weapon in hand (the fist when null or not usable).
	/// </summary>
	public void EquipWeapon(InvItem item, bool sfx)
	{
		if (item == null || item.invItemName == null || !this.DetermineIfCanUseWeapon(item))
		{
			item = this.fist;
		}
		if (this.equippedWeapon == item && item.equipped)
		{
			return;
		}
		if (this.equippedWeapon != null)
		{
			this.equippedWeapon.equipped = false;
			if (this.equippedWeapon != this.fist)
			{
				this.lastEquippedWeapon = this.equippedWeapon;
			}
		}
		this.equippedWeapon = item;
		item.equipped = true;
		if (this.lastEquippedWeapon == null)
		{
			this.lastEquippedWeapon = this.fist;
		}
		if (this.agent != null)
		{
			if (sfx && item != this.fist && this.gc.audioHandler != null && this.agent.isPlayer != 0)
			{
				this.gc.audioHandler.Play(this.agent, "EquipWeapon");
			}
			if (this.agent.objectMult != null && this == this.agent.inventory)
			{
				this.agent.objectMult.EquipItem(item, sfx);
			}
		}
	}

	public void UnequipWeapon()
	{
		this.UnequipWeapon(true);
	}

	/// <summary>
	/// Puts the weapon away: the fist is in hand again.
	/// </summary>
	public void UnequipWeapon(bool sfx)
	{
		if (this.equippedWeapon != null && this.equippedWeapon != this.fist)
		{
			this.lastEquippedWeapon = this.equippedWeapon;
			this.equippedWeapon.equipped = false;
		}
		this.equippedWeapon = this.fist;
		if (this.fist != null)
		{
			this.fist.equipped = true;
		}
	}

	public void EquipArmor(InvItem item, bool sfx)
	{
		if (item == null || !item.isArmor)
		{
			return;
		}
		if (this.equippedArmor != null)
		{
			this.equippedArmor.equipped = false;
		}
		this.equippedArmor = item;
		item.equipped = true;
		this.EquippedArmorChanged(item, sfx);
	}

	public void EquipArmorHead(InvItem item, bool sfx)
	{
		if (item == null || !item.isArmorHead)
		{
			return;
		}
		if (this.equippedArmorHead != null)
		{
			this.equippedArmorHead.equipped = false;
		}
		this.equippedArmorHead = item;
		item.equipped = true;
		this.EquippedArmorChanged(item, sfx);
	}

	private void EquippedArmorChanged(InvItem item, bool sfx)
	{
		if (this.agent == null)
		{
			return;
		}
		if (sfx && this.gc.audioHandler != null && this.agent.isPlayer != 0)
		{
			this.gc.audioHandler.Play(this.agent, "EquipArmor");
		}
		if (this.agent.objectMult != null && this == this.agent.inventory)
		{
			this.agent.objectMult.EquipItem(item, sfx);
		}
	}

	public void UnequipArmor()
	{
		this.UnequipArmor(true);
	}

	public void UnequipArmor(bool sfx)
	{
		if (this.equippedArmor != null)
		{
			this.equippedArmor.equipped = false;
		}
		this.equippedArmor = null;
		if (this.buffDisplayReal != null)
		{
			this.buffDisplayReal.RemoveArmor("Armor");
		}
	}

	public void UnequipArmorHead(bool sfx)
	{
		if (this.equippedArmorHead != null)
		{
			this.equippedArmorHead.equipped = false;
		}
		this.equippedArmorHead = null;
		if (this.buffDisplayReal != null)
		{
			this.buffDisplayReal.RemoveArmor("ArmorHead");
		}
	}

	public Item DropItem(InvItem item)
	{
		return this.DropItem(item, false, Vector2.zero);
	}

	/// <summary>
	/// Takes the item out of the inventory (if it is in it) and puts it on the ground beside the
	/// holder, or at teleportingItemLocation when one is given.
	/// </summary>
	public Item DropItem(InvItem item, bool actionsAfterDrop, Vector2 teleportingItemLocation)
	{
		if (item == null || item.invItemName == null)
		{
			return null;
		}
		if (this.InvItemList != null && this.InvItemList.Contains(item))
		{
			bool wasMoney = item == this.money;
			int index = this.InvItemList.IndexOf(item);
			if (item == this.equippedWeapon)
			{
				this.UnequipWeapon(false);
			}
			if (item == this.equippedArmor)
			{
				this.UnequipArmor(false);
			}
			if (item == this.equippedArmorHead)
			{
				this.UnequipArmorHead(false);
			}
			this.InvItemList[index] = new InvItem();
			if (wasMoney)
			{
				this.money = this.moneyEmpty;
			}
			if (this.agent != null && this.agent.isPlayer != 0 && this.agent.mainGUI != null && this.agent.mainGUI.invInterface != null)
			{
				this.agent.mainGUI.invInterface.DirtySlots();
			}
		}
		item.equipped = false;
		Vector3 dropPos = this.DropPosition(teleportingItemLocation);
		Item droppedItem = this.gc.spawnerMain.SpawnItem(dropPos, item, actionsAfterDrop, this.agent);
		if (droppedItem != null)
		{
			droppedItem.SetCantPickUp(false);
			if (this.agent != null)
			{
				droppedItem.source = this.agent;
				if (this.gc.audioHandler != null && this.agent.isPlayer != 0)
				{
					this.gc.audioHandler.Play(this.agent, "DropItem");
				}
			}
		}
		return droppedItem;
	}

	private Vector3 DropPosition(Vector2 teleportingItemLocation)
	{
		if (teleportingItemLocation != Vector2.zero)
		{
			return teleportingItemLocation;
		}
		if (this.agent != null)
		{
			return this.agent.tr.position;
		}
		if (this.objectReal != null)
		{
			return this.objectReal.tr.position;
		}
		return base.transform.position;
	}

	/// <summary>
	/// Drops amountToDrop of the item as a new ground item; the rest stays in the inventory.
	/// </summary>
	public Item DropItemAmount(InvItem item, int amountToDrop, bool actionsAfterDrop, Vector2 teleportingItemLocation)
	{
		if (item == null)
		{
			return null;
		}
		if (amountToDrop >= item.invItemCount)
		{
			return this.DropItem(item, actionsAfterDrop, teleportingItemLocation);
		}
		InvItem droppedInvItem = this.CopyItem(item);
		droppedInvItem.invItemCount = amountToDrop;
		item.invItemCount -= amountToDrop;
		Item droppedItem = this.gc.spawnerMain.SpawnItem(this.DropPosition(teleportingItemLocation), droppedInvItem, actionsAfterDrop, this.agent);
		if (droppedItem != null)
		{
			droppedItem.SetCantPickUp(false);
			droppedItem.source = this.agent;
		}
		if (this.agent != null && this.agent.isPlayer != 0 && this.agent.mainGUI != null && this.agent.mainGUI.invInterface != null)
		{
			this.agent.mainGUI.invInterface.DirtySlots();
		}
		return droppedItem;
	}

	private InvItem CopyItem(InvItem item)
	{
		InvItem copy = new InvItem();
		copy.invItemName = item.invItemName;
		copy.contents = new List<string>(item.contents);
		copy.ItemSetup(true);
		copy.invItemCount = item.invItemCount;
		copy.identifiedContents = item.identifiedContents;
		copy.tiedToItemCode = item.tiedToItemCode;
		copy.specificChunk = item.specificChunk;
		copy.specificSector = item.specificSector;
		copy.chunks = new List<int>(item.chunks);
		copy.sectors = new List<int>(item.sectors);
		copy.canHaveExtraAmmo = item.canHaveExtraAmmo;
		copy.questItem = item.questItem;
		copy.maxAmmo = item.maxAmmo;
		return copy;
	}

	/// <summary>
	/// Drops an item that was never in the inventory (a reward with no room for it).
	/// </summary>
	public Item DropNewItem(InvItem item)
	{
		return this.DropItem(item, false, Vector2.zero);
	}

	/// <summary>
	/// Puts a dropped item at the level's starting point, where a new character will find it.
	/// </summary>
	public void DropItemAtStart(Item item)
	{
		if (item == null || this.gc.startingPoint == null)
		{
			return;
		}
		Vector2 pos = this.gc.tileInfo.FindLocationNearLocation(this.gc.startingPoint.tr.position, null, 0.32f, 0.96f, true, false);
		item.tr.position = new Vector3(pos.x, pos.y, item.tr.position.z);
		item.curPosition = pos;
	}

	/// <summary>
	/// Hands the item (or the given count of it) to another agent.
	/// </summary>
	public void GiveItem(InvItem item, Agent otherAgent)
	{
		if (item == null || otherAgent == null)
		{
			return;
		}
		InvItem ownItem = null;
		for (int i = 0; i < this.InvItemList.Count; i++)
		{
			if (this.InvItemList[i].invItemName != null && (this.InvItemList[i] == item || this.InvItemList[i].itemNetID == item.itemNetID))
			{
				ownItem = this.InvItemList[i];
				break;
			}
		}
		if (ownItem == null)
		{
			ownItem = this.FindItem(item.invItemName);
		}
		InvItem given = this.CopyItem(item);
		otherAgent.inventory.AddItemOrDrop(given);
		if (ownItem != null)
		{
			this.SubtractFromItemCount(ownItem, item.invItemCount);
		}
	}

	/// <summary>
	/// Throws one of the named item toward the holder's aim point: it lands there as a ground item,
	/// throwDist away at most. subtractFromCount takes it out of the inventory.
	/// </summary>
	public void ThrowWeapon(bool fromServer, bool subtractFromCount, float throwDist, string itemName)
	{
		if (this.agent == null || itemName == null)
		{
			return;
		}
		InvItem thrown = new InvItem();
		thrown.invItemName = itemName;
		thrown.ItemSetup(true);
		thrown.invItemCount = 1;
		Vector2 from = this.agent.tr.position;
		Vector2 to = this.agent.melee.attackPosition;
		Vector2 dir = to - from;
		float dist = System.Math.Min(dir.magnitude, throwDist > 0f ? throwDist : thrown.throwDistance);
		Vector2 landPos = dir.magnitude > 0f ? from + dir.normalized * dist : from;
		Item item = this.gc.spawnerMain.SpawnItem(landPos, thrown, true, this.agent);
		if (item != null)
		{
			item.source = this.agent;
			item.SetCantPickUp(false);
		}
		this.gc.audioHandler.Play(this.agent, "ThrowItem");
		if (subtractFromCount)
		{
			this.SubtractFromItemCount(this.FindItem(itemName), 1);
		}
	}

	/// <summary>
	/// Refills what recharges between levels: items with charges and the special ability.
	/// </summary>
	public void RechargeItemsFully()
	{
		for (int i = 0; i < this.InvItemList.Count; i++)
		{
			InvItem invItem = this.InvItemList[i];
			if (invItem.invItemName != null && invItem.hasCharges)
			{
				invItem.invItemCount = invItem.initCount;
			}
		}
		if (this.equippedSpecialAbility != null && this.equippedSpecialAbility.itemType == "SpecialAbility")
		{
			this.equippedSpecialAbility.invItemCount = this.equippedSpecialAbility.initCount;
		}
	}

	/// <summary>
	/// Keeps money pointing at the Money stack in the inventory (or the empty one when there is
	/// none).
	/// </summary>
	public void MoneyCheck()
	{
		if (this.money != null && this.InvItemList.Contains(this.money))
		{
			return;
		}
		InvItem moneyItem = this.FindItem("Money");
		if (moneyItem != null)
		{
			this.money = moneyItem;
			return;
		}
		if (this.money != null && this.money != this.moneyEmpty && this.money.invItemCount > 0)
		{
			InvItem added = this.AddItem(this.money, 2);
			if (added != null)
			{
				this.money = added;
				return;
			}
		}
		this.money = this.moneyEmpty;
	}

	/// <summary>
	/// Makes this inventory a copy of another agent's (a shapeshifter taking over a body).
	/// </summary>
	public void CopyAllFromOtherAgent(Agent otherAgent)
	{
		InvDatabase other = otherAgent.inventory;
		this.InvItemList = new List<InvItem>();
		for (int i = 0; i < other.InvItemList.Count; i++)
		{
			InvItem invItem = other.InvItemList[i];
			invItem.agent = this.agent;
			invItem.database = this;
			this.InvItemList.Add(invItem);
		}
		while (this.InvItemList.Count < this.npcInvSlots)
		{
			this.InvItemList.Add(new InvItem());
		}
		this.equippedWeapon = other.equippedWeapon == other.fist ? this.fist : other.equippedWeapon;
		this.lastEquippedWeapon = other.lastEquippedWeapon == other.fist ? this.fist : other.lastEquippedWeapon;
		this.equippedArmor = other.equippedArmor;
		this.equippedArmorHead = other.equippedArmorHead;
		this.defaultArmorHead = other.defaultArmorHead;
		this.money = other.money == other.moneyEmpty ? this.moneyEmpty : other.money;
		this.MoneyCheck();
		if (this.equippedWeapon == null)
		{
			this.equippedWeapon = this.fist;
		}
		this.createdInventory = true;
	}

	/// <summary>
	/// Stocks a shop inventory: a bartender sells drinks, the tutorial's shop the hacking tool,
	/// other shops a few random goods.
	/// </summary>
	public void FillSpecialInv()
	{
		if (!this.createdInventory)
		{
			this.CreateInventory();
		}
		if (!this.isEmpty() || this.agent == null)
		{
			return;
		}
		List<string> stock = new List<string>();
		if (this.agent.agentName == "Bartender")
		{
			stock.Add("Beer");
			stock.Add("Whiskey");
			stock.Add("Cocktail");
		}
		else if (this.gc.levelType == "Tutorial")
		{
			// The tutorial's shop sells the hacking tool its first step asks the player to buy.
			stock.Add("HackingTool");
		}
		else
		{
			for (int i = 0; i < 20 && stock.Count < 5; i++)
			{
				string itemName = this.gc.rnd.RandomSelect("ShopkeeperRewards", "Items");
				if (itemName != null && itemName != "" && !stock.Contains(itemName))
				{
					stock.Add(itemName);
				}
			}
		}
		bool wasDontPlay = this.dontPlayPickupSounds;
		this.dontPlayPickupSounds = true;
		for (int i = 0; i < stock.Count; i++)
		{
			InvItem invItem = new InvItem();
			invItem.invItemName = stock[i];
			invItem.ItemSetup(true);
			invItem.invItemCount = invItem.initCount > 0 ? invItem.initCount : 1;
			this.AddItem(invItem, 2);
		}
		this.dontPlayPickupSounds = wasDontPlay;
	}
}
