using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class AgentInteractions : MonoBehaviour
{
	public void AddButton(string buttonName)
	{
		this.buttons.Add(buttonName);
		this.buttonsExtra.Add("");
		this.buttonPrices.Add(0);
	}

	/// <summary>
	/// A button with extra text after its name, such as a chance " (40%)" or a cost " - 7HP".
	/// </summary>
	public void AddButton(string buttonName, string extraText)
	{
		this.buttons.Add(buttonName);
		this.buttonsExtra.Add(extraText);
		this.buttonPrices.Add(0);
	}

	/// <summary>
	/// A button that costs money: the price is shown after the name and handed to PressedButton.
	/// </summary>
	public void AddButton(string buttonName, int buttonPrice)
	{
		this.buttons.Add(buttonName);
		this.buttonsExtra.Add(" - $" + buttonPrice);
		this.buttonPrices.Add(buttonPrice);
	}

	/// <summary>
	/// True when a working metal detector stands in the bouncer's chunk.
	/// </summary>
	public bool HasMetalDetector(Agent agent, Agent interactingAgent)
	{
		for (int i = 0; i < agent.gc.objectRealList.Count; i++)
		{
			ObjectReal objectReal = agent.gc.objectRealList[i];
			if (objectReal.objectName == "MetalDetector" && objectReal.startingChunk == agent.startingChunk && objectReal.functional && !objectReal.destroyed)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The bouncer lets interactingAgent through: the laser emitters it guards are switched off.
	/// For the mayor's elevator every emitter in the chunk goes off, otherwise only the ones near
	/// the bouncer's door.
	/// </summary>
	public void BouncerTurnOffLaserEmitter(Agent agent, Agent interactingAgent, bool wholeChunk)
	{
		for (int i = 0; i < agent.gc.objectRealList.Count; i++)
		{
			ObjectReal objectReal = agent.gc.objectRealList[i];
			if (objectReal.objectName == "LaserEmitter" && objectReal.startingChunk == agent.startingChunk && objectReal.functional && !objectReal.destroyed && (wholeChunk || Vector2.Distance(objectReal.tr.position, agent.tr.position) < 5.12f))
			{
				objectReal.MakeNonFunctional(interactingAgent);
			}
		}
	}

	/// <summary>
	/// The level's event trigger floor of the given kind (for example
	/// "MayorElectionResultsPosition"), or null when the level has none.
	/// </summary>
	public EventTriggerFloor GetEventTrigger(string triggerType)
	{
		GameController gc = GameController.gameController;
		for (int i = 0; i < gc.objectRealList.Count; i++)
		{
			ObjectReal objectReal = gc.objectRealList[i];
			if (objectReal.objectName == "EventTriggerFloor")
			{
				EventTriggerFloor eventTriggerFloor = (EventTriggerFloor)objectReal;
				if (eventTriggerFloor.triggerType == triggerType)
				{
					return eventTriggerFloor;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// interactingAgent orders its follower agent to attack target (an agent, or an object through
	/// its object agent). With returnAfter the follower comes back once the target is down.
	/// </summary>
	public void Attack(Agent agent, Agent interactingAgent, PlayfieldObject target, bool returnAfter)
	{
		if (target == null || agent.dead)
		{
			return;
		}
		Agent targetAgent = null;
		if (target.isAgent)
		{
			targetAgent = target.playfieldObjectAgent;
		}
		else if (target.isObjectReal)
		{
			ObjectReal objectReal = target.playfieldObjectReal;
			if (objectReal.objectAgent == null)
			{
				objectReal.SpawnObjectAgent();
			}
			targetAgent = objectReal.objectAgent;
		}
		if (targetAgent == null || targetAgent == agent || targetAgent == interactingAgent)
		{
			return;
		}
		agent.job = "Attack";
		agent.jobCode = jobType.Attack;
		agent.jobBig = returnAfter ? "Follow" : "";
		agent.jobBigCode = returnAfter ? jobType.Follow : jobType.None;
		agent.SetFinalDestObject(target);
		agent.relationships.SetRel(targetAgent, "Hateful");
		agent.relationships.SetRelHate(targetAgent, 5);
		agent.SetOpponent(targetAgent);
		agent.brainUpdate.slowAIWait = 0;
	}

	/// <summary>
	/// Called when the agent finished being operated on. An arrest or an enslaving is completed, a
	/// slave helmet taken off; after a hack the interacting player's menu is shown again, now
	/// with the result buttons.
	/// </summary>
	public void FinishedOperating(Agent agent)
	{
		string barType = agent.operatingBarType;
		agent.operatingBarType = "";
		switch (barType)
		{
			case "Arresting":
				this.FinishArrest(agent, agent.operatingAgent);
				return;
			case "Enslaving":
				this.FinishEnslave(agent, agent.operatingAgent);
				return;
			case "RemovingHelmet":
				this.FinishRemovingHelmet(agent, agent.operatingAgent, agent.operatingItem);
				return;
		}
		if (agent.interactingAgent == null)
		{
			return;
		}
		agent.justFinishedOperating = true;
		agent.ShowObjectButtons();
		agent.StartCoroutine(this.ClearJustFinishedOperating(agent));
	}

	private IEnumerator ClearJustFinishedOperating(Agent agent)
	{
		yield return null;
		agent.justFinishedOperating = false;
	}

	/// <summary>
	/// agent and the agents allied with it in its chunk (same owner, or Aligned/Loyal to it) stop
	/// holding anything against otherAgent.
	/// </summary>
	public void BecomeFriendlyWithAlliesAllInChunk(Agent agent, Agent otherAgent)
	{
		List<Agent> allies = this.FindAlliesInChunk(agent);
		for (int i = 0; i < allies.Count; i++)
		{
			Agent ally = allies[i];
			relStatus relCode = ally.relationships.GetRelCode(otherAgent);
			ally.relationships.SetRelHate(otherAgent, 0);
			ally.relationships.SetStrikes(otherAgent, 0);
			if (relCode == relStatus.Neutral || relCode == relStatus.Annoyed || relCode == relStatus.Hostile)
			{
				ally.relationships.SetRel(otherAgent, "Friendly");
			}
		}
	}

	/// <summary>
	/// agent and the agents allied with it in its chunk turn Hateful toward otherAgent.
	/// </summary>
	public void BecomeHatefulWithAlliesAllInChunk(Agent agent, Agent otherAgent)
	{
		List<Agent> allies = this.FindAlliesInChunk(agent);
		for (int i = 0; i < allies.Count; i++)
		{
			Agent ally = allies[i];
			if (ally != otherAgent && ally.employer != otherAgent)
			{
				ally.relationships.SetRel(otherAgent, "Hateful");
				ally.relationships.SetRelHate(otherAgent, 5);
			}
		}
	}

	private List<Agent> FindAlliesInChunk(Agent agent)
	{
		List<Agent> allies = new List<Agent>();
		allies.Add(agent);
		for (int i = 0; i < agent.gc.agentList.Count; i++)
		{
			Agent otherAgent = agent.gc.agentList[i];
			if (otherAgent == agent || otherAgent.dead || otherAgent.isPlayer != 0 || otherAgent.objectAgent || otherAgent.startingChunk != agent.startingChunk)
			{
				continue;
			}
			relStatus relCode = otherAgent.relationships.GetRelCode(agent);
			if ((agent.ownerID != 0 && otherAgent.ownerID == agent.ownerID) || relCode == relStatus.Aligned || relCode == relStatus.Loyal)
			{
				allies.Add(otherAgent);
			}
		}
		return allies;
	}

	/// <summary>
	/// agent joins myEmployer's party without being paid (it was spawned or converted for them).
	/// </summary>
	public void HireUnofficially(Agent agent, Agent myEmployer)
	{
		if (myEmployer == null || agent.dead)
		{
			return;
		}
		agent.relationships.JoinParty(myEmployer);
		agent.SetTraversable("");
	}

	/// <summary>
	/// The slave is free: no owners any more, out of its owner's party, and the former owners
	/// remembered.
	/// </summary>
	public void FreeSlave(Agent slave)
	{
		for (int i = 0; i < slave.slaveOwners.Count; i++)
		{
			Agent slaveOwner = slave.slaveOwners[i];
			if (slaveOwner != null)
			{
				slaveOwner.slavesOwned.Remove(slave);
				if (!slave.formerSlaveOwners.Contains(slaveOwner))
				{
					slave.formerSlaveOwners.Add(slaveOwner);
				}
				if (slave.employer == slaveOwner)
				{
					slave.relationships.LeaveParty(slaveOwner);
				}
			}
		}
		slave.slaveOwners.Clear();
		slave.slaveWantsToExit = false;
	}

	/// <summary>
	/// myEmployer dismisses follower agent.
	/// </summary>
	public void LetGo(Agent agent, Agent myEmployer)
	{
		if (agent.employer != myEmployer)
		{
			return;
		}
		agent.relationships.LeaveParty(myEmployer);
		agent.SetFinalDestObject(null);
		agent.hasFinalDestPosition = false;
	}

	/// <summary>
	/// The follower walks to goPos and stays there (also used for "StandGuard").
	/// </summary>
	public void GoHere(Agent agent, Agent interactingAgent, Vector2 goPos)
	{
		agent.job = "GoHere";
		agent.jobCode = jobType.GoHere;
		agent.SetFinalDestObject(null);
		agent.SetFinalDestPosition(goPos);
		agent.brainUpdate.slowAIWait = 0;
	}

	/// <summary>
	/// The follower goes to goPos and makes a ruckus there to lure others, then comes back.
	/// </summary>
	public void CauseRuckus(Agent agent, Agent interactingAgent, Vector2 goPos)
	{
		agent.job = "Ruckus";
		agent.jobCode = jobType.Ruckus;
		agent.jobBig = "Follow";
		agent.jobBigCode = jobType.Follow;
		agent.SetFinalDestObject(null);
		agent.SetFinalDestPosition(goPos);
		agent.brainUpdate.slowAIWait = 0;
	}

	/// <summary>
	/// Someone tampered with a slave: its owners who can see the culprit turn on them.
	/// </summary>
	public IEnumerator OwnCheckSlaveOwners(Agent slave, Agent culprit)
	{
		yield return null;
		if (slave == null || culprit == null)
		{
			yield break;
		}
		this.SlaveOwnersSeeCulprit(slave, culprit);
	}
}
