using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One slot of an inventory screen or of the buff display (equipped weapon, armour, special
/// ability). It shows the item at slotNumber of its database, or the item it is given.
/// </summary>
public class InvSlot : MonoBehaviour
{
	/// <summary>
	/// The player's "auto sort inventory" setting, shared by every slot.
	/// </summary>
	public static bool autoSort;

	public GameController gc;
	public InvInterface invInterface;
	public InvDatabase database;
	public Agent agent;
	public GameObject go;
	public Text itemText;
	public string slotType = "Player";
	public int slotNumber;
	public InvItem item;
	public bool overSlot;
	public bool usable = true;
	public string shownText = "";

	private void Awake()
	{
		this.gc = GameController.gameController;
		this.go = base.gameObject;
	}

	/// <summary>
	/// The item this slot shows: the database's item at slotNumber, or the one it was given.
	/// </summary>
	public InvItem GetItem()
	{
		if (this.database != null && (this.slotType == "Player" || this.slotType == "NPC") && this.slotNumber >= 0 && this.slotNumber < this.database.InvItemList.Count)
		{
			return this.database.InvItemList[this.slotNumber];
		}
		return this.item;
	}

	/// <summary>
	/// The special-ability slot lights up: the ability is ready.
	/// </summary>
	public void MakeUsable()
	{
		this.usable = true;
	}

	/// <summary>
	/// The special-ability slot greys out: the ability is recharging or has no target.
	/// </summary>
	public void MakeNotUsable()
	{
		this.usable = false;
	}

	/// <summary>
	/// Each frame after the update: the equipped-item slot follows what the agent has equipped and
	/// shows its count.
	/// </summary>
	public void LateUpdateEquippedItemSlot()
	{
		if (this.agent != null && this.agent.inventory != null)
		{
			switch (this.slotType)
			{
				case "Weapon":
					this.item = this.agent.inventory.equippedWeapon;
					break;
				case "Armor":
					this.item = this.agent.inventory.equippedArmor;
					break;
				case "ArmorHead":
					this.item = this.agent.inventory.equippedArmorHead;
					break;
				case "SpecialAbility":
					this.item = this.agent.inventory.equippedSpecialAbility;
					break;
			}
		}
		this.RefreshText();
	}

	public void RefreshText()
	{
		InvItem shown = this.GetItem();
		string text = "";
		if (shown != null && shown.invItemName != null && shown.invItemName != "Fist")
		{
			text = shown.invItemName;
			if (shown.invItemCount > 0 && shown.itemType != "SpecialAbility")
			{
				text = text + " (" + shown.invItemCount.ToString() + ")";
			}
		}
		if (text != this.shownText)
		{
			this.shownText = text;
			if (this.itemText != null)
			{
				this.itemText.text = text;
			}
		}
	}
}
