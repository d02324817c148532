using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class GameController : MonoBehaviour
{
	/// <summary>
	/// Enforcers near a crime turn on the culprit. Every non-player enforcer within range of the
	/// position that can see the culprit reacts: alertType 0 makes it hateful, a higher value adds
	/// that many strikes. Enforcers aligned or loyal to the culprit ignore it.
	/// </summary>
	public void EnforcerAlert(Agent culprit, float range, Vector3 crimePos, int alertType)
	{
		if (!serverPlayer || culprit == null || culprit.invisible)
		{
			return;
		}
		for (int i = 0; i < agentList.Count; i++)
		{
			Agent enforcer = agentList[i];
			if (!CanEnforce(enforcer, culprit))
			{
				continue;
			}
			if (Vector2.Distance(enforcer.tr.position, crimePos) >= range)
			{
				continue;
			}
			if (!enforcer.movement.HasLOSAgent360(culprit))
			{
				continue;
			}
			TurnEnforcer(enforcer, culprit, alertType);
		}
	}

	/// <summary>
	/// Enforcers that witness an attack side with the victim. Range is measured from the victim;
	/// with range 0 every enforcer that has the attacker in its line of sight reacts.
	/// </summary>
	public void EnforcerAlertAttack(Agent victim, Agent attacker, float range)
	{
		if (!serverPlayer || victim == null || attacker == null || attacker == victim || attacker.invisible)
		{
			return;
		}
		for (int i = 0; i < agentList.Count; i++)
		{
			Agent enforcer = agentList[i];
			if (!CanEnforce(enforcer, attacker) || enforcer == victim)
			{
				continue;
			}
			// Victims above the law get no help from the police, unless the attacker is one.
			if (victim.aboveTheLaw && !attacker.enforcer)
			{
				continue;
			}
			relStatus relToVictim = enforcer.relationships.GetRelCode(victim);
			if (relToVictim == relStatus.Hostile)
			{
				continue;
			}
			bool witnessed;
			if (range > 0f)
			{
				witnessed = Vector2.Distance(enforcer.tr.position, victim.tr.position) < range && enforcer.movement.HasLOSAgent360(attacker);
			}
			else
			{
				witnessed = Vector2.Distance(enforcer.tr.position, attacker.tr.position) < enforcer.LOSRange / attacker.hardToSeeFromDistance && enforcer.movement.HasLOSAgent(attacker);
			}
			if (witnessed)
			{
				TurnEnforcer(enforcer, attacker, 0);
			}
		}
	}

	private bool CanEnforce(Agent enforcer, Agent culprit)
	{
		if (enforcer == null || !enforcer.enforcer || enforcer.isPlayer != 0 || enforcer == culprit)
		{
			return false;
		}
		if (enforcer.dead || enforcer.ghost || enforcer.zombified || enforcer.oma.mindControlled)
		{
			return false;
		}
		relStatus rel = enforcer.relationships.GetRelCode(culprit);
		return rel != relStatus.Aligned && rel != relStatus.Loyal && rel != relStatus.Hostile;
	}

	private void TurnEnforcer(Agent enforcer, Agent culprit, int alertType)
	{
		if (alertType <= 0)
		{
			enforcer.relationships.SetRelHate(culprit, 5);
			enforcer.relationships.SetRel(culprit, "Hateful", false);
		}
		else
		{
			enforcer.relationships.AddStrikes(culprit, alertType);
		}
	}

	/// <summary>
	/// An agent damaged, opened or used something. The owners of that thing who see it happen
	/// (agents of the same chunk with the owner's ID) take the given strikes against the agent.
	/// On a client the check is sent to the host.
	/// </summary>
	public void OwnCheck(Agent agent, GameObject affectedGameObject, string ownCheckType, int strikes, Fire fire)
	{
		if (agent == null || affectedGameObject == null)
		{
			return;
		}
		if (!serverPlayer)
		{
			agent.objectMult.OwnCheck(affectedGameObject, ownCheckType, strikes, fire);
			return;
		}
		if (affectedGameObject.CompareTag("Wall"))
		{
			OwnCheckPosition(agent, affectedGameObject.transform.position, strikes);
			return;
		}
		PlayfieldObject affected = null;
		if (affectedGameObject.CompareTag("ObjectRealSprite") || affectedGameObject.CompareTag("AgentSprite"))
		{
			ObjectSprite objectSprite = affectedGameObject.GetComponent<ObjectSprite>();
			if (objectSprite != null)
			{
				affected = objectSprite.playFieldObject;
			}
		}
		else if (affectedGameObject.CompareTag("ObjectReal"))
		{
			affected = affectedGameObject.GetComponent<ObjectReal>();
		}
		else if (affectedGameObject.CompareTag("Item"))
		{
			affected = affectedGameObject.GetComponent<Item>();
		}
		else if (affectedGameObject.CompareTag("Agent"))
		{
			affected = affectedGameObject.GetComponent<Agent>();
		}
		if (affected == null)
		{
			return;
		}
		int owner;
		int chunk;
		if (affected.isObjectReal)
		{
			ObjectReal objectReal = (ObjectReal)affected;
			if (objectReal.noOwnCheck)
			{
				return;
			}
			owner = objectReal.owner;
			chunk = objectReal.startingChunk;
		}
		else if (affected.isAgent)
		{
			Agent affectedAgent = (Agent)affected;
			if (affectedAgent == agent)
			{
				return;
			}
			owner = affectedAgent.ownerID;
			chunk = affectedAgent.startingChunk;
		}
		else
		{
			TileData itemTile = tileInfo.GetTileData(affected.tr.position);
			owner = itemTile.owner;
			chunk = itemTile.chunkID;
		}
		if (owner == 0 || chunk == 0)
		{
			return;
		}
		// Fires and explosions are blamed only when an owner sees the agent; other acts also when
		// an owner sees the damaged thing.
		bool needSeeAgent = ownCheckType == "Fire" || ownCheckType == "Explosion";
		AddOwnerStrikes(agent, owner, chunk, affected, affected.tr.position, strikes, needSeeAgent);
	}

	/// <summary>
	/// Damage to a tile (a wall, a floor) at the position: the tile's owners who see it take
	/// strikes against the agent.
	/// </summary>
	public void OwnCheckPosition(Agent agent, Vector2 myPosition, int strikes)
	{
		if (agent == null)
		{
			return;
		}
		if (!serverPlayer)
		{
			agent.objectMult.OwnCheckPosition(myPosition, strikes);
			return;
		}
		TileData tileData = tileInfo.GetTileData(myPosition);
		if (tileData == null || tileData.owner == 0 || tileData.chunkID == 0)
		{
			return;
		}
		AddOwnerStrikes(agent, tileData.owner, tileData.chunkID, null, myPosition, strikes, false);
	}

	private void AddOwnerStrikes(Agent agent, int owner, int chunk, PlayfieldObject property, Vector2 propertyPos, int strikes, bool needSeeAgent)
	{
		for (int i = 0; i < agentList.Count; i++)
		{
			Agent ownerAgent = agentList[i];
			if (ownerAgent == agent || ownerAgent.isPlayer != 0 || ownerAgent.dead || ownerAgent.zombified || ownerAgent.ghost)
			{
				continue;
			}
			if (ownerAgent.ownerID != owner || ownerAgent.startingChunk != chunk)
			{
				continue;
			}
			bool seesAgent = ownerAgent.movement.HasLOSAgent360(agent);
			// An object or agent must be in sight; damage to a tile or an item is noticed within half
			// the sight range.
			bool seesProperty;
			if (property != null && property.isObjectReal)
			{
				seesProperty = Vector2.Distance(ownerAgent.tr.position, propertyPos) < ownerAgent.LOSRange && ownerAgent.movement.HasLOSObject360((ObjectReal)property);
			}
			else if (property != null && property.isAgent)
			{
				seesProperty = Vector2.Distance(ownerAgent.tr.position, propertyPos) < ownerAgent.LOSRange && ownerAgent.movement.HasLOSAgent360((Agent)property);
			}
			else
			{
				seesProperty = Vector2.Distance(ownerAgent.tr.position, propertyPos) < ownerAgent.LOSRange / 2f;
			}
			if (seesAgent || (!needSeeAgent && seesProperty))
			{
				ownerAgent.relationships.AddStrikes(agent, strikes);
			}
		}
	}
}
