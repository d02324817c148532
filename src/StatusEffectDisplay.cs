/*
 * Keeps the status effects and traits to show for one agent, and writes them as lines of text on
 * screen. Callers add and remove pieces, and nothing is redrawn until RefreshStatusEffectText
 * runs. That method rebuilds the whole string, first the effects with their time left, then the
 * traits, using the game's name table for the names shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The list of a player's status effects (StatusEffects.myStatusEffectDisplay) or traits
/// (StatusEffects.myTraitDisplay) on screen: one piece per effect or trait, with the time left for
/// timed effects.
/// </summary>
public class StatusEffectDisplay : MonoBehaviour
{
	public GameController gc;
	public Agent agent;
	public Text displayText;
	public List<StatusEffect> statusEffectPieces = new List<StatusEffect>();
	public List<Trait> traitPieces = new List<Trait>();
	public string shownText = "";

	private void Awake()
	{
		this.gc = GameController.gameController;
	}

	public void AddDisplayPiece(StatusEffect myStatusEffect, Trait myTrait)
	{
		// Either argument may be null, and an entry already in its list is not added again.
		if (myStatusEffect != null && !this.statusEffectPieces.Contains(myStatusEffect))
		{
			this.statusEffectPieces.Add(myStatusEffect);
		}
		if (myTrait != null && !this.traitPieces.Contains(myTrait))
		{
			this.traitPieces.Add(myTrait);
		}
	}

	public void RemoveDisplayPiece(StatusEffect myStatusEffect, Trait myTrait)
	{
		if (myStatusEffect != null)
		{
			this.statusEffectPieces.Remove(myStatusEffect);
		}
		if (myTrait != null)
		{
			this.traitPieces.Remove(myTrait);
		}
	}

	/// <summary>
	/// Matches the inner effect or trait name, not the name shown on screen.
	/// </summary>
	public bool HasPiece(string pieceName)
	{
		for (int i = 0; i < this.statusEffectPieces.Count; i++)
		{
			if (this.statusEffectPieces[i].statusEffectName == pieceName)
			{
				return true;
			}
		}
		for (int i = 0; i < this.traitPieces.Count; i++)
		{
			if (this.traitPieces[i].traitName == pieceName)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Rewrites the shown list: each effect with its time left (none for permanent ones), then
	/// each trait.
	/// </summary>
	public void RefreshStatusEffectText()
	{
		System.Text.StringBuilder text = new System.Text.StringBuilder();
		for (int i = 0; i < this.statusEffectPieces.Count; i++)
		{
			StatusEffect statusEffect = this.statusEffectPieces[i];
			// Traits, too, take their shown names from the "StatusEffect" name type. A timed
			// effect shows as, for example, "Name (5)".
			text.Append(this.ShownName(statusEffect.statusEffectName, "StatusEffect"));
			if (!statusEffect.infiniteTime)
			{
				text.Append(" (").Append(statusEffect.curTime.ToString()).Append(")");
			}
			text.Append("\n");
		}
		for (int i = 0; i < this.traitPieces.Count; i++)
		{
			text.Append(this.ShownName(this.traitPieces[i].traitName, "StatusEffect")).Append("\n");
		}
		// The last newline is trimmed off, and an empty display gives an empty string.
		this.shownText = text.ToString().TrimEnd('\n');
		if (this.displayText != null)
		{
			this.displayText.text = this.shownText;
		}
	}

	private string ShownName(string pieceName, string nameType)
	{
		if (this.gc != null && this.gc.nameDB != null)
		{
			return this.gc.nameDB.GetName(pieceName, nameType);
		}
		return pieceName;
	}
}
