using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's equipment bar (InvDatabase.buffDisplay): the weapon in hand, the armour worn, the
/// special ability and the money. The slots are found as children named WeaponSlot, ArmorSlot,
/// ArmorHeadSlot, SpecialAbilitySlot and MoneySlot, or made when missing.
/// </summary>
public class BuffDisplay : MonoBehaviour
{
	public GameController gc;
	public Agent agent;
	public InvSlot weaponSlot;
	public InvSlot specialAbilitySlot;
	public MoneySlot moneySlot;
	public List<InvSlot> myArmors = new List<InvSlot>();
	public InvSlot armorSlot;
	public InvSlot armorHeadSlot;
	public bool hasSpecialAbility;

	private void Awake()
	{
		this.gc = GameController.gameController;
		this.SetupSlots();
	}

	public void SetupSlots()
	{
		if (this.agent == null)
		{
			this.agent = base.GetComponent<Agent>();
		}
		if (this.weaponSlot == null)
		{
			this.weaponSlot = this.FindOrMakeSlot<InvSlot>("WeaponSlot");
			this.weaponSlot.slotType = "Weapon";
		}
		if (this.armorSlot == null)
		{
			this.armorSlot = this.FindOrMakeSlot<InvSlot>("ArmorSlot");
			this.armorSlot.slotType = "Armor";
		}
		if (this.armorHeadSlot == null)
		{
			this.armorHeadSlot = this.FindOrMakeSlot<InvSlot>("ArmorHeadSlot");
			this.armorHeadSlot.slotType = "ArmorHead";
		}
		if (this.specialAbilitySlot == null)
		{
			this.specialAbilitySlot = this.FindOrMakeSlot<InvSlot>("SpecialAbilitySlot");
			this.specialAbilitySlot.slotType = "SpecialAbility";
			this.specialAbilitySlot.gameObject.SetActive(false);
		}
		if (this.moneySlot == null)
		{
			this.moneySlot = this.FindOrMakeSlot<MoneySlot>("MoneySlot");
		}
		this.weaponSlot.agent = this.agent;
		this.armorSlot.agent = this.agent;
		this.armorHeadSlot.agent = this.agent;
		this.specialAbilitySlot.agent = this.agent;
		this.moneySlot.agent = this.agent;
	}

	private T FindOrMakeSlot<T>(string slotName) where T : Component
	{
		Transform child = base.transform.Find(slotName);
		GameObject slotObject;
		if (child != null)
		{
			slotObject = child.gameObject;
		}
		else
		{
			slotObject = new GameObject(slotName);
			slotObject.transform.SetParent(base.transform, false);
		}
		T slot = slotObject.GetComponent<T>();
		if (slot == null)
		{
			slot = slotObject.AddComponent<T>();
		}
		return slot;
	}

	/// <summary>
	/// Each frame after the update: the armour slots list what is worn, and the special-ability
	/// slot shows while there is an ability.
	/// </summary>
	public void LateUpdateBuffDisplay()
	{
		if (this.agent == null || this.agent.inventory == null)
		{
			return;
		}
		this.myArmors.Clear();
		if (this.agent.inventory.equippedArmor != null && this.agent.inventory.equippedArmor.invItemName != null)
		{
			this.myArmors.Add(this.armorSlot);
		}
		if (this.agent.inventory.equippedArmorHead != null && this.agent.inventory.equippedArmorHead.invItemName != null)
		{
			this.myArmors.Add(this.armorHeadSlot);
		}
		bool ability = this.agent.inventory.equippedSpecialAbility != null && this.agent.inventory.equippedSpecialAbility.invItemName != null;
		if (ability != this.hasSpecialAbility)
		{
			if (ability)
			{
				this.AddSpecialAbility();
			}
			else
			{
				this.RemoveSpecialAbility();
			}
		}
	}

	public void AddSpecialAbility()
	{
		this.hasSpecialAbility = true;
		this.specialAbilitySlot.gameObject.SetActive(true);
		this.specialAbilitySlot.LateUpdateEquippedItemSlot();
	}

	public void RemoveSpecialAbility()
	{
		this.hasSpecialAbility = false;
		this.specialAbilitySlot.item = null;
		this.specialAbilitySlot.gameObject.SetActive(false);
	}

	/// <summary>
	/// Empties the armour slot ("Armor") or the head slot ("ArmorHead").
	/// </summary>
	public void RemoveArmor(string armorType)
	{
		InvSlot slot = armorType == "ArmorHead" ? this.armorHeadSlot : this.armorSlot;
		slot.item = null;
		slot.RefreshText();
		this.myArmors.Remove(slot);
	}
}
