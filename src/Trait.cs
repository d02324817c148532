using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One trait held by an agent (an entry of StatusEffects.TraitList). Built by StatusEffects.AddTrait.
/// </summary>
public class Trait
{
	public string traitName;
	public bool addedInGame;
	public bool upgradedOriginalTrait;
	public bool justAddedForNewCharacterEveryLevel;
	public bool requiresUpdates;
}
