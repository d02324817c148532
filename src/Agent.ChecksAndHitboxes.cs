/*
 * Contains agent helpers for resetting relationships after a bodyguard mutiny apology and for
 * deciding whether this agent may harm another, plus small timing and collider utilities.
 * BodyguardedSorryMutiny and DontHitAlignedCheck both scan gc.agentList and read or write
 * relationship codes in both directions between agents. The three DontHitAlignedCheck overloads
 * chain down to the full version, filling in bulletStatus.None and an empty status name. The
 * coroutines toggle a flag around a one-frame or one-second wait, or destroy the agent after a
 * delay. The enable and simulate helpers always switch the normal and dead variants together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;

public partial class Agent : PlayfieldObject
{
	/// <summary>
	/// The first pass aligns this agent with its employer and makes every agent this one employs
	/// Loyal to that employer with zero hate. The second pass carries the employer's friends over
	/// to this agent in both directions.
	/// </summary>
	public void BodyguardedSorryMutiny()
	{
		relationships.SetRel(employer, "Aligned");
		for (int i = 0; i < gc.agentList.Count; i++)
		{
			Agent agent = gc.agentList[i];
			if (agent.hasEmployer && agent.employer == this)
			{
				agent.relationships.SetRel(employer, "Loyal");
				agent.relationships.SetRelHate(employer, 0);
			}
		}
		for (int i = 0; i < gc.agentList.Count; i++)
		{
			Agent agent = gc.agentList[i];
			agent.relationships.GetRelCode(this);
			relStatus relCode = agent.relationships.GetRelCode(employer);
			if (agent.isPlayer != 0)
			{
				// Players become Aligned to this agent with zero hate whatever their standing with
				// the employer, and skip the friend handling below.
				relationships.SetRel(agent, "Aligned");
				relationships.SetRelHate(agent, 0);
				continue;
			}
			if (relCode == relStatus.Aligned || relCode == relStatus.Loyal)
			{
				// An existing Aligned link is kept; otherwise employed agents become Loyal and
				// unemployed ones Neutral.
				if (relationships.GetRelCode(agent) != relStatus.Aligned)
				{
					if (agent.hasEmployer)
					{
						relationships.SetRel(agent, "Loyal");
					}
					else
					{
						relationships.SetRel(agent, "Neutral");
					}
				}
				relationships.SetRelHate(agent, 0);
				// Mirrors the step above from the other agent's side, keeping an Aligned or Loyal
				// link it already has.
				if (agent.relationships.GetRelCode(this) != relStatus.Aligned && agent.relationships.GetRelCode(this) != relStatus.Loyal)
				{
					if (agent.hasEmployer)
					{
						agent.relationships.SetRel(this, "Loyal");
					}
					else
					{
						agent.relationships.SetRel(this, "Neutral");
					}
				}
				agent.relationships.SetRelHate(this, 0);
			}
		}
		// The flag is cleared here, so the apology line and the bodyguard reset run only once per
		// revenge state.
		if (bodyguardedWantsRevenge)
		{
			bodyguardedWantsRevenge = false;
			SayDialogue("BodyguardedSorryMutiny", textInput: true);
			ResetBodyguarded();
		}
	}

	/// <summary>
	/// Coroutine: the flag is true for exactly one frame, since yield return null resumes on the
	/// next frame.
	/// </summary>
	public IEnumerator JobTransition()
	{
		jobTransitioning = true;
		yield return null;
		jobTransitioning = false;
	}

	/// <summary>
	/// Returns true in three cases: mode 2 always, mode 1 when the other agent or its employer has
	/// ownersNotHostile, and otherwise the prison case below.
	/// </summary>
	public bool ModProtectsProperty2Check(Agent otherAgent)
	{
		bool flag = false;
		if (otherAgent.hasEmployer && otherAgent.employer.ownersNotHostile)
		{
			flag = true;
		}
		if (oma.modProtectsProperty == 2)
		{
			return true;
		}
		if (oma.modProtectsProperty == 1 && (otherAgent.ownersNotHostile || flag))
		{
			return true;
		}
		// Both agents must stand on prison tiles in different starting chunks, and this agent must
		// not be guarding or be the mayor.
		if (curTileData.prison > 0 && otherAgent.curTileData.prison > 0 && (!curTileData.panicRoom || otherAgent.mostRecentGoalCode == goalType.Follow) && startingChunk != otherAgent.startingChunk && (!(ownersNotHostile || flag) || otherAgent.startingChunk == 0) && !guardingMayor && !isMayor)
		{
			return true;
		}
		return false;
	}

	public bool DontHitAlignedCheck(Agent otherAgent)
	{
		return DontHitAlignedCheck(otherAgent, bulletStatus.None);
	}

	public bool DontHitAlignedCheck(Agent otherAgent, bulletStatus bulletType)
	{
		return DontHitAlignedCheck(otherAgent, bulletType, "");
	}

	/// <summary>
	/// True means the hit is allowed; false suppresses it. The early returns come first, so their
	/// cases bypass every no-hit trait.
	/// </summary>
	public bool DontHitAlignedCheck(Agent otherAgent, bulletStatus bulletType, string statusEffectName)
	{
		bool result = true;
		bool flag = statusEffects.hasTrait("DontHitAligned");
		bool flag2 = otherAgent.statusEffects.hasTrait("DontHitAligned");
		relStatus relCode = relationships.GetRelCode(otherAgent);
		relStatus relCode2 = otherAgent.relationships.GetRelCode(this);
		// flag3 marks the other agent as an unfinished, non-zombified kill-quest target, which
		// blocks every suppression below.
		bool flag3 = false;
		if (otherAgent.killForQuest != null && otherAgent.killForQuest.questStatusCode != questStatusType.Completed && otherAgent.killForQuest.questStatusCode != questStatusType.Done && !otherAgent.zombified)
		{
			flag3 = true;
		}
		if (!string.IsNullOrEmpty(statusEffectName) && statusEffects.isPositiveStatusEffect(statusEffectName))
		{
			return true;
		}
		if (bulletType == bulletStatus.Taser && oma.bigQuestTarget1 == otherAgent.agentName && oma.bigQuestObjectCount == 0)
		{
			return true;
		}
		if ((otherAgent.arsonist && (firefighter || bigQuest == "Firefighter")) || ((otherAgent.firefighter || otherAgent.bigQuest == "Firefighter") && arsonist))
		{
			return true;
		}
		if (oma.mindControlled || otherAgent.oma.mindControlled)
		{
			return true;
		}
		// If the other agent is hostile to anyone this agent employs, the hit is allowed.
		for (int i = 0; i < gc.agentList.Count; i++)
		{
			Agent agent = gc.agentList[i];
			if (agent.hasEmployer && agent.employer == this && otherAgent.relationships.GetRelCode(agent) == relStatus.Hostile)
			{
				return true;
			}
		}
		if (gc.serverPlayer)
		{
			if ((otherAgent.guardTargetKill && bigQuest == "Guard") || (guardTargetKill && otherAgent.bigQuest == "Guard"))
			{
				return true;
			}
		}
		else if ((otherAgent.guardTargetKill && !otherAgent.oma.guardTarget && bigQuest == "Guard") || (guardTargetKill && !oma.guardTarget && otherAgent.bigQuest == "Guard"))
		{
			return true;
		}
		if ((otherAgent.bigQuestType == "MechPilot" && bigQuest == "MechPilot") || (bigQuestType == "MechPilot" && otherAgent.bigQuest == "MechPilot"))
		{
			return true;
		}
		// Same kind means the same agentName or both zombified; two "Custom" agents also need the
		// same real name unless both are zombified.
		if ((agentName == otherAgent.agentName || (zombified && otherAgent.zombified)) && !otherAgent.dead)
		{
			bool flag4 = true;
			if (agentName == "Custom" && agentRealName != otherAgent.agentRealName && (!zombified || !otherAgent.zombified))
			{
				flag4 = false;
			}
			// A DontHitOwnKind trait on either agent suppresses the hit when neither side is
			// hostile and the target is not a quest target. Players are exempt from that hostility
			// test, and two players are always suppressed.
			if (flag4 && (statusEffects.hasTrait("DontHitOwnKind") || otherAgent.statusEffects.hasTrait("DontHitOwnKind")) && ((!flag3 && ((relCode != relStatus.Hostile || isPlayer != 0) && (relCode2 != relStatus.Hostile || otherAgent.isPlayer != 0))) || (isPlayer != 0 && otherAgent.isPlayer != 0)))
			{
				return false;
			}
		}
		// Certain big-quest targets are always hittable, except that a Gangbanger and a
		// GangbangerB stay subject to the checks below.
		if ((isBigQuestObject && ((bigQuestType == "Gangbanger" && otherAgent.agentName != "GangbangerB") || (bigQuestType == "GangbangerB" && otherAgent.agentName != "Gangbanger") || bigQuestType == "Vampire" || bigQuestType == "Assassin")) || (otherAgent.isBigQuestObject && ((otherAgent.bigQuestType == "Gangbanger" && agentName != "GangbangerB") || (otherAgent.bigQuestType == "GangbangerB" && agentName != "Gangbanger") || otherAgent.bigQuestType == "Vampire" || otherAgent.bigQuestType == "Assassin")))
		{
			return true;
		}
		// DontHitAligned on either agent suppresses the hit for two zombies, or when either side's
		// code is Aligned, Loyal or Submissive. Both players also counts as friendly, provided the
		// other side is not hostile.
		if ((flag || flag2) && !otherAgent.dead)
		{
			if (zombified && otherAgent.zombified && (flag || flag2) && (relCode != relStatus.Hostile || isPlayer != 0) && (relCode2 != relStatus.Hostile || isPlayer == 0))
			{
				result = false;
			}
			else if ((relCode == relStatus.Aligned || relCode == relStatus.Loyal || relCode == relStatus.Submissive || (isPlayer != 0 && otherAgent.isPlayer != 0)) && (flag || flag2) && !flag3 && (relCode2 != relStatus.Hostile || otherAgent.isPlayer != 0))
			{
				result = false;
			}
			else if ((relCode2 == relStatus.Aligned || relCode2 == relStatus.Loyal || relCode2 == relStatus.Submissive || (isPlayer != 0 && otherAgent.isPlayer != 0)) && (flag || flag2) && !flag3 && (relCode != relStatus.Hostile || isPlayer != 0))
			{
				result = false;
			}
		}
		// The employer's DontHitAligned trait also covers its employees toward friendly targets.
		if (employer != null && result && (relCode == relStatus.Aligned || relCode == relStatus.Loyal || relCode == relStatus.Submissive || (isPlayer != 0 && otherAgent.isPlayer != 0)) && employer.statusEffects.hasTrait("DontHitAligned") && !flag3 && (relCode2 != relStatus.Hostile || otherAgent.isPlayer != 0))
		{
			result = false;
		}
		return result;
	}

	public void SetCheckUseWithItemsAgain(ObjectReal myObjectReal)
	{
		objectRealCheckList.Add(myObjectReal);
	}

	public void DestroyLate()
	{
		StartCoroutine(DestroyLate2());
	}

	/// <summary>
	/// Unity stops this coroutine if the component is destroyed or its object deactivated within
	/// the 1.5-second wait.
	/// </summary>
	private IEnumerator DestroyLate2()
	{
		yield return new WaitForSeconds(1.5f);
		DestroyMe();
	}

	private IEnumerator RecentlyAddedStatusEffect()
	{
		recentlyAddedStatusEffect = true;
		yield return new WaitForSeconds(1f);
		recentlyAddedStatusEffect = false;
	}

	/// <summary>
	/// Toggles the normal and dead colliders together, so whichever one is active gets the same
	/// setting.
	/// </summary>
	public void EnableHitboxes(bool isEnabled)
	{
		agentColliderNormal.enabled = isEnabled;
		agentColliderDead.enabled = isEnabled;
	}

	public void EnableMouseboxes(bool isEnabled)
	{
		agentMouseBoxNormal.mouseBoxCollider.enabled = isEnabled;
		agentMouseBoxDead.mouseBoxCollider.enabled = isEnabled;
	}

	public void SimulateMouseboxesRb(bool isSimulated)
	{
		agentMouseBoxNormalRb.simulated = isSimulated;
		agentMouseBoxDeadRb.simulated = isSimulated;
	}
}
