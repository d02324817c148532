using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A player's inventory screen (MainGUI.invInterface): the slots of the player's inventory, the
/// item being dragged, the item picked as a target for "use on", and the tooltip.
/// </summary>
public class InvInterface : MonoBehaviour
{
	public GameController gc;
	public MainGUI mainGUI;
	public Agent agent;
	public List<InvSlot> Slots = new List<InvSlot>();
	public InvItem draggedInvItem;
	public InvSlot draggedFromSlot;
	public InvItem targetItem;
	public InvSlot tooltipSlot;
	public Text cursorText;
	public bool slotsDirty;
	public bool justClosedInterface;
	public bool justClosedMainMenu;
	public bool justPressedAttackOnInterface;
	public bool showingTarget;
	public bool showingTooltip;

	// The object the open inventory picks an item for (ShowUseOn), null when none.
	public PlayfieldObject useOnObject;

	// The other side shown beside the player's slots: a shop's stock (npcSlots, slotType "NPC").
	public List<InvSlot> npcSlots = new List<InvSlot>();
	public InvDatabase npcDatabase;
	public Agent shopAgent;
	// "Buy" (paid), "UseVoucher" (one item for a FreeItemVoucher) or "BuyItem" (the agent's own
	// things).
	public string shopType = "";

	private void Awake()
	{
		this.gc = GameController.gameController;
		if (this.mainGUI == null)
		{
			this.mainGUI = base.GetComponentInParent<MainGUI>();
		}
		if (this.Slots.Count == 0 && this.npcSlots.Count == 0)
		{
			foreach (InvSlot slot in base.GetComponentsInChildren<InvSlot>(true))
			{
				if (slot.slotType == "NPC")
				{
					this.npcSlots.Add(slot);
				}
				else
				{
					this.Slots.Add(slot);
				}
			}
		}
		for (int i = 0; i < this.Slots.Count; i++)
		{
			this.Slots[i].invInterface = this;
			this.Slots[i].slotNumber = i;
		}
		for (int i = 0; i < this.npcSlots.Count; i++)
		{
			this.npcSlots[i].invInterface = this;
			this.npcSlots[i].slotNumber = i;
		}
	}

	private void LateUpdate()
	{
		this.justClosedInterface = false;
		this.justClosedMainMenu = false;
		this.justPressedAttackOnInterface = false;
		if (this.slotsDirty)
		{
			this.RefreshSlots();
		}
	}

	/// <summary>
	/// Marks the slots to be redrawn at the end of the frame.
	/// </summary>
	public void DirtySlots()
	{
		this.slotsDirty = true;
	}

	public void RefreshSlots()
	{
		this.slotsDirty = false;
		if (this.agent == null && this.mainGUI != null)
		{
			this.agent = this.mainGUI.agent;
		}
		for (int i = 0; i < this.Slots.Count; i++)
		{
			if (this.agent != null)
			{
				this.Slots[i].database = this.agent.inventory;
			}
			this.Slots[i].RefreshText();
		}
		for (int i = 0; i < this.npcSlots.Count; i++)
		{
			this.npcSlots[i].database = this.npcDatabase;
			this.npcSlots[i].gameObject.SetActive(this.npcDatabase != null);
			if (this.npcDatabase != null)
			{
				this.npcSlots[i].RefreshText();
			}
		}
	}

	/// <summary>
	/// Opens the inventory screen over the level.
	/// </summary>
	public void ShowInterface()
	{
		if (this.mainGUI != null && this.agent == null)
		{
			this.agent = this.mainGUI.agent;
		}
		base.gameObject.SetActive(true);
		if (this.mainGUI != null)
		{
			this.mainGUI.showingInterface = true;
		}
		this.RefreshSlots();
		if (this.agent != null)
		{
			this.gc.audioHandler.Play(this.agent, "ShowInterface");
		}
	}

	/// <summary>
	/// Closes the inventory screen, and with it a use-on choice, a shop and the target item.
	/// </summary>
	public void HideInterface()
	{
		PlayfieldObject myUseOnObject = this.useOnObject;
		this.useOnObject = null;
		if (myUseOnObject != null && myUseOnObject.showingUseOn && myUseOnObject.interactingAgent == this.agent)
		{
			myUseOnObject.StopInteraction();
		}
		this.HideShop();
		this.HideTooltip();
		base.gameObject.SetActive(false);
		this.justClosedInterface = true;
		if (this.mainGUI != null)
		{
			this.mainGUI.showingInterface = this.mainGUI.openedScrollingMenu || this.mainGUI.openedScrollingMenuPersonal || this.mainGUI.openedQuestSheet || this.mainGUI.openedStatsScreen || this.mainGUI.openedCharacterCreation;
		}
	}

	/// <summary>
	/// The player's Inventory button: opens the screen, or closes it.
	/// </summary>
	public void ToggleInterface()
	{
		if (base.gameObject.activeSelf)
		{
			this.HideInterface();
		}
		else
		{
			this.ShowInterface();
		}
	}

	/// <summary>
	/// The inventory opens for choosing an item to use on myObject (PlayfieldObject.ShowUseOn).
	/// </summary>
	public void ShowUseOn(PlayfieldObject myObject)
	{
		this.HideTarget();
		this.useOnObject = myObject;
		this.ShowInterface();
	}

	/// <summary>
	/// The use-on choice is over (the interaction ended); the inventory closes.
	/// </summary>
	public void HideUseOn()
	{
		this.useOnObject = null;
		if (base.gameObject.activeSelf)
		{
			this.HideInterface();
		}
	}

	/// <summary>
	/// Shows shopDatabase's items beside the player's for buying (shopType "Buy", "UseVoucher" or
	/// "BuyItem") from myShopAgent.
	/// </summary>
	public void ShowShop(Agent myShopAgent, InvDatabase shopDatabase, string myShopType)
	{
		this.HideTarget();
		this.shopAgent = myShopAgent;
		this.npcDatabase = shopDatabase;
		this.shopType = myShopType;
		this.ShowInterface();
	}

	public void HideShop()
	{
		Agent myShopAgent = this.shopAgent;
		this.shopAgent = null;
		this.npcDatabase = null;
		this.shopType = "";
		for (int i = 0; i < this.npcSlots.Count; i++)
		{
			this.npcSlots[i].database = null;
			this.npcSlots[i].gameObject.SetActive(false);
		}
		if (myShopAgent != null && myShopAgent.interactingAgent == this.agent && this.agent != null)
		{
			myShopAgent.StopInteraction();
		}
	}

	/// <summary>
	/// A slot was clicked (or picked with the gamepad). A shop slot buys its item. A player slot
	/// gives its item to the object the inventory was opened for; otherwise a gadget meant for
	/// someone else becomes the target item, a weapon or armour is equipped, and anything else is
	/// used.
	/// </summary>
	public void PressedSlot(InvSlot slot)
	{
		if (this.agent == null && this.mainGUI != null)
		{
			this.agent = this.mainGUI.agent;
		}
		InvItem item = slot.GetItem();
		if (this.agent == null || item == null || item.invItemName == null || item.invItemName == "")
		{
			return;
		}
		if (slot.slotType == "NPC")
		{
			this.BuyItem(item);
			return;
		}
		if (this.useOnObject != null)
		{
			PlayfieldObject myUseOnObject = this.useOnObject;
			if (!myUseOnObject.UseItemOnObject(item, slot.slotNumber, "Combine", myUseOnObject.useOnType))
			{
				this.gc.audioHandler.Play(this.agent, "CantDo");
			}
			else if (this.useOnObject == myUseOnObject && myUseOnObject.interactingAgent != this.agent)
			{
				this.HideUseOn();
			}
			this.DirtySlots();
			return;
		}
		if (ItemFunctions.UsedOnOthers(item))
		{
			this.ShowTarget(item);
			return;
		}
		if (item.isWeapon)
		{
			this.agent.inventory.EquipWeapon(item, true);
		}
		else if (item.isArmor)
		{
			this.agent.inventory.EquipArmor(item, true);
		}
		else if (item.isArmorHead)
		{
			this.agent.inventory.EquipArmorHead(item, true);
		}
		else
		{
			item.agent = this.agent;
			item.UseItem();
		}
		this.DirtySlots();
	}

	/// <summary>
	/// Buys item from the open shop: at its value, for a FreeItemVoucher, or (the agent's own
	/// things) at its value. Without the money or a free slot nothing changes hands.
	/// </summary>
	private void BuyItem(InvItem item)
	{
		if (this.npcDatabase == null || this.shopAgent == null)
		{
			return;
		}
		InvItem payment = null;
		int price = 0;
		if (this.shopType == "UseVoucher")
		{
			payment = this.agent.inventory.FindItem("FreeItemVoucher");
			price = 1;
		}
		else
		{
			payment = this.agent.inventory.FindItem("Money");
			price = System.Math.Max(1, item.itemValue);
		}
		if (payment == null || payment.invItemCount < price || (!this.agent.inventory.hasEmptySlot() && this.agent.inventory.FindItem(item.invItemName) == null))
		{
			this.gc.audioHandler.Play(this.agent, "CantDo");
			return;
		}
		InvItem bought = new InvItem();
		bought.invItemName = item.invItemName;
		bought.contents.AddRange(item.contents);
		bought.ItemSetup(true);
		bought.invItemCount = item.stackable ? 1 : item.invItemCount;
		this.agent.inventory.SubtractFromItemCount(payment, price);
		if (this.shopType != "UseVoucher")
		{
			this.shopAgent.inventory.AddItem("Money", price);
			this.gc.stats.AddToStat(this.agent, "MoneySpent", price);
		}
		this.npcDatabase.SubtractFromItemCount(item, bought.invItemCount);
		this.agent.inventory.AddItem(bought);
		this.gc.audioHandler.Play(this.agent, "BuyItem");
		if (this.shopType == "UseVoucher")
		{
			this.HideInterface();
			return;
		}
		this.DirtySlots();
	}

	/// <summary>
	/// item becomes the player's target item: the next agent (or object) the player clicks, or
	/// interacts with, gets it used on them.
	/// </summary>
	public void ShowTarget(InvItem item)
	{
		this.targetItem = item;
		this.showingTarget = true;
		if (this.mainGUI != null)
		{
			this.mainGUI.targetItem = item;
		}
		if (this.agent != null)
		{
			this.gc.audioHandler.Play(this.agent, "BeginCombine");
		}
		if (base.gameObject.activeSelf)
		{
			this.HideInterface();
		}
	}

	/// <summary>
	/// The target item is used on target; the target choice ends either way.
	/// </summary>
	public bool UseTargetItemOn(PlayfieldObject target)
	{
		InvItem item = this.targetItem;
		this.HideTarget();
		if (item == null || target == null || this.agent == null)
		{
			return false;
		}
		bool used = target.UseItemOnObject(item, item.slotNum, "Combine", "Target");
		if (!used)
		{
			this.gc.audioHandler.Play(this.agent, "CantDo");
		}
		this.DirtySlots();
		return used;
	}

	/// <summary>
	/// Drops the "use this item on..." target choice.
	/// </summary>
	public void HideTarget()
	{
		this.targetItem = null;
		this.showingTarget = false;
		if (this.mainGUI != null)
		{
			this.mainGUI.targetItem = null;
		}
	}

	/// <summary>
	/// The dragged item goes back to the slot it came from (or the first free one).
	/// </summary>
	public void PutDraggedItemBack()
	{
		if (this.draggedInvItem == null)
		{
			return;
		}
		InvItem item = this.draggedInvItem;
		this.draggedInvItem = null;
		if (this.agent != null && this.agent.inventory != null && !this.agent.inventory.InvItemList.Contains(item))
		{
			int slot = item.slotNum;
			if (slot >= 0 && slot < this.agent.inventory.InvItemList.Count && this.agent.inventory.InvItemList[slot].invItemName == null)
			{
				this.agent.inventory.InvItemList[slot] = item;
			}
			else
			{
				this.agent.inventory.AddItemOrDrop(item, 2);
			}
		}
		this.draggedFromSlot = null;
		this.DirtySlots();
	}

	/// <summary>
	/// Forgets the dragged item without putting it anywhere (it has been dropped or spilled).
	/// </summary>
	public void HideDraggedItem()
	{
		this.draggedInvItem = null;
		this.draggedFromSlot = null;
		this.DirtySlots();
	}

	public void HideCursorText()
	{
		if (this.cursorText != null)
		{
			this.cursorText.text = "";
		}
	}

	public void ShowTooltip(Vector3 tooltipPos, InvSlot mySlot)
	{
		this.tooltipSlot = mySlot;
		this.showingTooltip = true;
		if (this.cursorText != null)
		{
			InvItem item = mySlot.GetItem();
			this.cursorText.text = item != null && item.invItemName != null ? (item.invItemRealName ?? item.invItemName) : "";
		}
	}

	public void HideTooltip()
	{
		this.tooltipSlot = null;
		this.showingTooltip = false;
		this.HideCursorText();
	}

	/// <summary>
	/// The "(effect)" part of a syringe's name, shown only once that effect has been identified.
	/// </summary>
	public string AddSyringeStatusText(string syringeContents)
	{
		if (syringeContents == null || syringeContents == "" || !this.gc.syringesIdentified.Contains(syringeContents))
		{
			return "";
		}
		return " (" + this.gc.nameDB.GetName(syringeContents, "StatusEffect") + ")";
	}
}
