using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The list of characters a player may start as, shown by the "CharacterSelect" scrolling menu:
/// every unlocked character, then the custom characters saved in character creation.
/// </summary>
public class CharacterSelect : MonoBehaviour
{
	public GameController gc;

	public List<string> slotAgentTypes = new List<string>();

	// The character-creation save slots whose characters are on the list.
	public List<int> customCharacterSlots = new List<int>();

	// The saved characters on the list, as read from their files.
	public List<SaveCharacterData> customCharacters = new List<SaveCharacterData>();

	private void Awake()
	{
		this.gc = GameController.gameController;
	}

	private void OnEnable()
	{
		this.RefreshSuperSpecials();
	}

	/// <summary>
	/// Rebuilds the list from the unlocks (a DLC character only with the DLC's content), so a change
	/// of unlocks or of the SuperSpecialCharacters mutator shows at once.
	/// </summary>
	public void RefreshSuperSpecials()
	{
		if (this.gc == null)
		{
			this.gc = GameController.gameController;
		}
		this.slotAgentTypes.Clear();
		for (int i = 0; i < this.gc.sessionDataBig.agentUnlocks.Count; i++)
		{
			Unlock unlock = this.gc.sessionDataBig.agentUnlocks[i];
			if (unlock.unlocked && (!unlock.dcUnlock || this.gc.dcContent) && !this.slotAgentTypes.Contains(unlock.unlockName))
			{
				this.slotAgentTypes.Add(unlock.unlockName);
			}
		}
		this.LoadCustomCharacters();
		for (int j = 0; j < this.customCharacterSlots.Count; j++)
		{
			this.slotAgentTypes.Add("Custom" + this.customCharacterSlots[j]);
		}
	}

	/// <summary>
	/// The characters saved in character creation, this session or before, join the list. One that
	/// uses a character DLC's unlocks is left out while the DLC is not owned.
	/// </summary>
	private void LoadCustomCharacters()
	{
		CharacterCreation characterCreation = this.gc.mainGUI != null ? this.gc.mainGUI.characterCreationScript : null;
		if (characterCreation == null)
		{
			return;
		}
		this.customCharacters.Clear();
		this.customCharacterSlots.Clear();
		foreach (SaveCharacterData saveCharacterData in characterCreation.LoadSavedCharacters())
		{
			if (!this.NeedsMissingDLC(saveCharacterData) && !this.customCharacterSlots.Contains(saveCharacterData.slotNumber))
			{
				this.customCharacters.Add(saveCharacterData);
				this.customCharacterSlots.Add(saveCharacterData.slotNumber);
			}
		}
	}

	private bool NeedsMissingDLC(SaveCharacterData saveCharacterData)
	{
		if (this.gc.dcContent)
		{
			return false;
		}
		List<Unlock> unlocks = new List<Unlock>();
		unlocks.Add(this.gc.unlocks.GetUnlock(saveCharacterData.specialAbility, "Ability"));
		unlocks.Add(this.gc.unlocks.GetUnlock(saveCharacterData.bigQuest + "_BQ", "BigQuest"));
		foreach (string traitName in saveCharacterData.traits)
		{
			unlocks.Add(this.gc.unlocks.GetUnlock(traitName, "Trait"));
		}
		foreach (string itemName in saveCharacterData.items)
		{
			unlocks.Add(this.gc.unlocks.GetUnlock(itemName, "Item"));
		}
		foreach (Unlock unlock in unlocks)
		{
			if (unlock != null && unlock.dcUnlock)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The saved character a "Custom" + slot entry of the list stands for; null for any other entry.
	/// </summary>
	public SaveCharacterData GetCustomCharacter(string slotAgentType)
	{
		for (int i = 0; i < this.customCharacters.Count; i++)
		{
			if ("Custom" + this.customCharacters[i].slotNumber == slotAgentType)
			{
				return this.customCharacters[i];
			}
		}
		return null;
	}

	/// <summary>
	/// A character saved in character creation's slot slotNumber joins the list.
	/// </summary>
	public void AddCustomCharacter(int slotNumber)
	{
		if (!this.customCharacterSlots.Contains(slotNumber))
		{
			this.customCharacterSlots.Add(slotNumber);
		}
		this.RefreshSuperSpecials();
	}
}
