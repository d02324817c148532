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

	private void Awake()
	{
		this.gc = GameController.gameController;
	}

	private void OnEnable()
	{
		if (this.gc == null)
		{
			this.gc = GameController.gameController;
		}
		this.RefreshSuperSpecials();
	}

	/// <summary>
	/// Rebuilds the list from the unlocks, so a change of unlocks or of the SuperSpecialCharacters
	/// mutator shows at once.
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
			if (unlock.unlocked && !this.slotAgentTypes.Contains(unlock.unlockName))
			{
				this.slotAgentTypes.Add(unlock.unlockName);
			}
		}
		for (int j = 0; j < this.customCharacterSlots.Count; j++)
		{
			this.slotAgentTypes.Add("Custom" + this.customCharacterSlots[j]);
		}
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
