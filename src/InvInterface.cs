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

	private void Awake()
	{
		this.gc = GameController.gameController;
		if (this.mainGUI == null)
		{
			this.mainGUI = base.GetComponentInParent<MainGUI>();
		}
		if (this.Slots.Count == 0)
		{
			this.Slots.AddRange(base.GetComponentsInChildren<InvSlot>(true));
		}
		for (int i = 0; i < this.Slots.Count; i++)
		{
			this.Slots[i].invInterface = this;
			this.Slots[i].slotNumber = i;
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
