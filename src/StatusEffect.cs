using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One timed status effect on an agent (an entry of StatusEffects.StatusEffectList). Built by
/// StatusEffects.AddStatusEffect and counted down by its UpdateStatusEffect coroutine.
/// </summary>
public class StatusEffect
{
	public string statusEffectName;
	public int curTime;
	public int prevTime;
	public int startTime;
	public bool infiniteTime;
	public bool keepBetweenLevels;
	public bool dontRemoveOnDeath;
	public bool removeOnKnockout;
	public Agent causingAgent;
	public Coroutine effectCoroutine;
}
