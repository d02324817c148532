using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class Relationships : MonoBehaviour
{
	public void SetRel(Agent otherAgent, string newRel)
	{
		this.SetRel(otherAgent, newRel, false);
	}

	/// <summary>
	/// Moves the attitude after hate or strikes changed. Hate of 5 or more, or 3 strikes, make the
	/// agent Hateful; 2 strikes make a Neutral or Friendly agent Annoyed. Nothing here ever makes
	/// an attitude better: lowering hate leaves it to the caller to set the new attitude.
	/// </summary>
	public void DetermineRel(Agent otherAgent, Relationship rel)
	{
		if (otherAgent == null || rel == null || otherAgent == this.agent)
		{
			return;
		}
		if (rel.relHate >= 5f || rel.relStrikes >= 3)
		{
			if (rel.relTypeCode != relStatus.Hostile)
			{
				this.SetRel(otherAgent, "Hateful");
			}
			return;
		}
		if (rel.relStrikes >= 2 && (rel.relTypeCode == relStatus.Neutral || rel.relTypeCode == relStatus.Friendly))
		{
			this.SetRel(otherAgent, "Annoyed");
		}
	}

	/// <summary>
	/// Turning against the employer or the followed agent ends the job and the party.
	/// </summary>
	public void CancelJob(Agent otherAgent, string newRel)
	{
		if (otherAgent == null || (newRel != "Hateful" && newRel != "Annoyed"))
		{
			return;
		}
		if (this.agent.employer == otherAgent)
		{
			this.LeaveParty(otherAgent);
		}
		if (this.agent.following == otherAgent)
		{
			this.agent.SetFollowing(null);
		}
	}

	/// <summary>
	/// Makes sure there is one entry for every agent in the level (itself included), Neutral
	/// until SetupRelationshipOriginal sets the real attitude. Entries for agents no longer in
	/// the level (a pooled agent's earlier use) are dropped.
	/// </summary>
	public void SetupRelationshipList()
	{
		List<Agent> agentList = this.gc.agentList;
		this.RelList.RemoveAll((Relationship rel) => rel.agent == null || !agentList.Contains(rel.agent));
		for (int i = 0; i < agentList.Count; i++)
		{
			this.FindOrAddRelationship(agentList[i]);
		}
	}

	/// <summary>
	/// Rebuilds RelList2 so that RelList2[agentID] is the entry for that agent. Unused IDs hold
	/// an empty Neutral entry.
	/// </summary>
	public void SetupRelationshipList2()
	{
		this.RelList2.Clear();
		for (int i = 0; i < this.RelList.Count; i++)
		{
			Relationship rel = this.RelList[i];
			if (rel.agent != null)
			{
				this.PlaceInRelList2(rel);
			}
		}
	}

	private Relationship FindOrAddRelationship(Agent otherAgent)
	{
		for (int i = 0; i < this.RelList.Count; i++)
		{
			if (this.RelList[i].agent == otherAgent)
			{
				return this.RelList[i];
			}
		}
		Relationship rel = new Relationship();
		rel.agent = otherAgent;
		rel.SetRelType("Neutral");
		rel.SetInitialRelType("Neutral");
		this.RelList.Add(rel);
		this.PlaceInRelList2(rel);
		return rel;
	}

	private void PlaceInRelList2(Relationship rel)
	{
		int agentID = rel.agent.agentID;
		if (agentID < 0)
		{
			return;
		}
		while (this.RelList2.Count <= agentID)
		{
			this.RelList2.Add(new Relationship());
		}
		this.RelList2[agentID] = rel;
	}

	/// <summary>
	/// Sets the attitude this agent starts with toward otherAgent: players stand together,
	/// zombies hate the living (not in the home base, where no one hates), gang members and an
	/// employer's party are Aligned, and agents who belong to the same owner in the same chunk are
	/// Friendly. Everyone else is Neutral. An attitude changed during play (hate, strikes, jobs) is
	/// not overwritten.
	/// </summary>
	public void SetupRelationshipOriginal(Agent otherAgent)
	{
		if (otherAgent == null || otherAgent == this.agent)
		{
			return;
		}
		Relationship rel = this.FindOrAddRelationship(otherAgent);
		if (rel.relType != rel.initialRelType || rel.relHate != 0f || rel.relStrikes != 0 || (rel.setupRelType != null && rel.setupRelType != rel.relType))
		{
			return;
		}
		string newRel = "Neutral";
		bool thisZombie = this.agent.zombified || this.agent.agentName == "Zombie";
		bool otherZombie = otherAgent.zombified || otherAgent.agentName == "Zombie";
		if (otherAgent.mechEmpty || otherAgent.butlerBot || this.agent.mechEmpty || this.agent.butlerBot)
		{
			newRel = "Neutral";
		}
		else if (this.agent.isPlayer != 0 && otherAgent.isPlayer != 0)
		{
			newRel = "Aligned";
		}
		else if (thisZombie != otherZombie && (this.agent.isPlayer == 0 || !thisZombie) && this.gc.levelType != "HomeBase")
		{
			newRel = "Hateful";
		}
		else if (thisZombie && otherZombie)
		{
			newRel = "Aligned";
		}
		else if (this.agent.employer == otherAgent || otherAgent.employer == this.agent || (this.agent.employer != null && this.agent.employer == otherAgent.employer))
		{
			newRel = "Aligned";
		}
		else if (this.agent.gang != 0 && this.agent.gang == otherAgent.gang)
		{
			newRel = "Aligned";
		}
		else if (this.agent.ownerID != 0 && this.agent.ownerID == otherAgent.ownerID && this.agent.startingChunk == otherAgent.startingChunk && this.agent.isPlayer == 0 && otherAgent.isPlayer == 0)
		{
			newRel = "Friendly";
		}
		rel.SetRelType(newRel);
		rel.SetInitialRelType(newRel);
		rel.setupRelType = newRel;
		if (newRel == "Hateful")
		{
			rel.relHate = 5f;
		}
	}

	/// <summary>
	/// Builds the list of objects in the agent's starting chunk that a CuriousObject agent may
	/// walk up to.
	/// </summary>
	public void SetupInterests()
	{
		this.interestList.Clear();
		for (int i = 0; i < this.gc.objectRealList.Count; i++)
		{
			ObjectReal objectReal = this.gc.objectRealList[i];
			if (objectReal != null && objectReal.startingChunk == this.agent.startingChunk && !objectReal.destroyed)
			{
				this.interestList.Add(objectReal);
			}
		}
		this.interestTime = 0f;
	}

	/// <summary>
	/// Every few seconds the agent picks another object of interest in its chunk.
	/// </summary>
	public void IncrementInterests()
	{
		this.interestTime -= Time.deltaTime;
		if (this.interestTime > 0f)
		{
			return;
		}
		this.interestTime = (float)Random.Range(5, 15);
		if (this.interestList.Count == 0 && this.agent.startingChunk != 0)
		{
			this.SetupInterests();
			this.interestTime = (float)Random.Range(5, 15);
		}
		this.interestList.RemoveAll((PlayfieldObject interest) => interest == null || interest.destroyed);
		if (this.interestList.Count > 0)
		{
			this.agent.interest = this.interestList[Random.Range(0, this.interestList.Count)];
		}
		else
		{
			this.agent.interest = null;
		}
	}

	/// <summary>
	/// How many agents stand with this one: itself plus the living agents that are Aligned or
	/// Loyal to it. The count is kept for a second. Unless anyDistance, only those within sight
	/// range count.
	/// </summary>
	public int GetTeamSize(bool anyDistance)
	{
		if (this.timeSinceLastTeamSizeCheck > 0f && !anyDistance)
		{
			return this.lastTeamSize;
		}
		int num = 1;
		for (int i = 0; i < this.gc.agentList.Count; i++)
		{
			Agent otherAgent = this.gc.agentList[i];
			if (otherAgent != this.agent && !otherAgent.dead && !otherAgent.ghost && !otherAgent.objectAgent && !otherAgent.mechEmpty)
			{
				relStatus relCode = otherAgent.relationships.GetRelCode(this.agent);
				if ((relCode == relStatus.Aligned || relCode == relStatus.Loyal) && (anyDistance || Vector2.Distance(otherAgent.tr.position, this.agent.tr.position) < this.agent.LOSRange))
				{
					num++;
				}
			}
		}
		if (!anyDistance)
		{
			this.lastTeamSize = num;
			this.timeSinceLastTeamSizeCheck = 1f;
		}
		return num;
	}

	/// <summary>
	/// Chance in percent (0 to 100) that threatening this agent works. It weighs each side's
	/// fighting power: health, strength and the size of its team. On a client the team sizes come
	/// from the server with the interaction.
	/// </summary>
	public int FindThreat(Agent otherAgent)
	{
		int myTeam;
		int theirTeam;
		if (this.gc.serverPlayer)
		{
			myTeam = this.GetTeamSize(false);
			theirTeam = otherAgent.relationships.GetTeamSize(false);
		}
		else
		{
			myTeam = System.Math.Max(1, this.agent.clientTeamSize);
			theirTeam = System.Math.Max(1, this.agent.clientOtherTeamSize);
		}
		float myPower = System.Math.Max(1f, this.agent.health) * (1f + (float)this.agent.strengthStatMod * 0.25f) * (float)myTeam;
		float theirPower = System.Math.Max(1f, otherAgent.health) * (1f + (float)otherAgent.strengthStatMod * 0.25f) * (float)theirTeam;
		float num = theirPower / (myPower + theirPower) * 100f;
		if (this.agent.enforcer || this.agent.oma.bodyGuarded)
		{
			num /= 2f;
		}
		relStatus relCode = this.GetRelCode(otherAgent);
		if (relCode == relStatus.Submissive)
		{
			num = 100f;
		}
		return (int)Mathf.Clamp(num, 0f, 100f);
	}

	/// <summary>
	/// Chance in percent that a polite request works: better attitudes are more willing.
	/// </summary>
	public int FindAskPercentage(Agent otherAgent)
	{
		int num;
		switch (this.GetRelCode(otherAgent))
		{
			case relStatus.Aligned:
			case relStatus.Loyal:
			case relStatus.Submissive:
				num = 100;
				break;
			case relStatus.Friendly:
				num = 60;
				break;
			case relStatus.Neutral:
				num = 25;
				break;
			default:
				num = 0;
				break;
		}
		return num;
	}

	/// <summary>
	/// The mayor parts with the hat only when truly devoted: half the usual chance.
	/// </summary>
	public int FindAskMayorHatPercentage(Agent otherAgent)
	{
		relStatus relCode = this.GetRelCode(otherAgent);
		if (relCode == relStatus.Aligned || relCode == relStatus.Submissive)
		{
			return 100;
		}
		return this.FindAskPercentage(otherAgent) / 2;
	}

	/// <summary>
	/// Joins myEmployer's party after a short delay (so the spawn or hire finishes first).
	/// joinType tells how the agent was recruited; hired protection is set Loyal.
	/// </summary>
	public IEnumerator joinPartyDelay(Agent myEmployer, string joinType)
	{
		yield return new WaitForSeconds(0.1f);
		if (myEmployer == null || myEmployer.dead || this.agent.dead)
		{
			yield break;
		}
		this.JoinParty(myEmployer);
		if (joinType == "HireAsProtection")
		{
			this.SetRel(myEmployer, "Loyal");
		}
	}

	/// <summary>
	/// A property owner warns a visitor it does not like: the visitor gets enough strikes to
	/// make the owner Annoyed, and one who already annoyed it makes it Hateful.
	/// </summary>
	public void ProtectOwnedLight(Agent otherAgent, Relationship rel)
	{
		if (this.agent.dead || otherAgent == null)
		{
			return;
		}
		if (rel.relTypeCode == relStatus.Annoyed || rel.relTypeCode == relStatus.Hostile)
		{
			this.SetRel(otherAgent, "Hateful");
			this.SetRelHate(otherAgent, 5);
		}
		else
		{
			this.SetStrikes(otherAgent, 2);
			if (this.GetRelCode(otherAgent) != relStatus.Annoyed && this.GetRelCode(otherAgent) != relStatus.Hostile)
			{
				this.SetRel(otherAgent, "Annoyed");
			}
		}
	}

	/// <summary>
	/// A property owner who tolerates visitors only adds a strike; the third makes it Hateful.
	/// </summary>
	public void ProtectOwned(Agent otherAgent, Relationship rel)
	{
		if (this.agent.dead || otherAgent == null)
		{
			return;
		}
		this.AddStrikes(otherAgent, 1);
	}

	/// <summary>
	/// Someone attacked this agent: its followers turn on the attacker.
	/// </summary>
	public void FollowerAlert(Agent otherAgent)
	{
		if (otherAgent == null || otherAgent == this.agent)
		{
			return;
		}
		for (int i = 0; i < this.gc.agentList.Count; i++)
		{
			Agent follower = this.gc.agentList[i];
			if (follower.employer == this.agent && follower != otherAgent && !follower.dead && follower.isPlayer == 0 && !follower.oma.mindControlled && follower.relationships.GetRelCode(otherAgent) != relStatus.Hostile)
			{
				follower.relationships.SetRel(otherAgent, "Hateful");
				follower.relationships.SetRelHate(otherAgent, 5);
			}
		}
	}

	/// <summary>
	/// An agent can join a party when it is alive and the employer has room for one more
	/// follower (or is already its employer).
	/// </summary>
	public bool CanJoinParty(Agent myEmployer)
	{
		if (myEmployer == null || this.agent.dead || myEmployer == this.agent)
		{
			return false;
		}
		if (this.agent.employer == myEmployer)
		{
			return true;
		}
		return myEmployer.CanHaveMoreFollowers(true);
	}

	/// <summary>
	/// Becomes myEmployer's follower: Aligned both ways and with the party's other followers.
	/// </summary>
	public void JoinParty(Agent myEmployer)
	{
		if (!this.CanJoinParty(myEmployer))
		{
			return;
		}
		this.SetRel(myEmployer, "Aligned");
		this.SetRelHate(myEmployer, 0);
		this.SetStrikes(myEmployer, 0);
		myEmployer.relationships.SetRel(this.agent, "Aligned");
		myEmployer.relationships.SetRelHate(this.agent, 0);
		for (int i = 0; i < this.gc.agentList.Count; i++)
		{
			Agent follower = this.gc.agentList[i];
			if (follower != this.agent && follower.employer == myEmployer && !follower.dead)
			{
				this.SetRel(follower, "Aligned");
				follower.relationships.SetRel(this.agent, "Aligned");
			}
		}
		this.agent.SetEmployer(myEmployer);
		this.agent.SetFollowing(myEmployer);
		this.agent.job = "Follow";
		this.agent.jobCode = jobType.Follow;
	}

	/// <summary>
	/// Stops following myEmployer. The attitude stays as it is; the job ends.
	/// </summary>
	public void LeaveParty(Agent myEmployer)
	{
		if (this.agent.employer != myEmployer || myEmployer == null)
		{
			return;
		}
		this.agent.SetPreviousEmployer(myEmployer);
		this.agent.SetFormerEmployer(myEmployer);
		this.agent.SetEmployer(null);
		if (this.agent.following == myEmployer)
		{
			this.agent.SetFollowing(null);
		}
		this.agent.job = "";
		this.agent.jobCode = jobType.None;
		this.agent.jobBig = "";
		this.agent.jobBigCode = jobType.None;
		this.agent.killsForEmployer = 0;
		this.agent.SetTraversable("");
	}

	public void LeavePartyAfterSeconds(float seconds)
	{
		base.StartCoroutine(this.LeavePartyAfterSeconds2(seconds));
	}

	private IEnumerator LeavePartyAfterSeconds2(float seconds)
	{
		Agent myEmployer = this.agent.employer;
		yield return new WaitForSeconds(seconds);
		if (myEmployer != null && this.agent.employer == myEmployer && !this.agent.dead)
		{
			this.LeaveParty(myEmployer);
		}
	}

	/// <summary>
	/// Takes over otherAgent's place among the others (used when a body stands in for an agent):
	/// how it feels about everyone, how everyone feels about it, and who it belongs to.
	/// </summary>
	public void CopyImportantStats(Agent otherAgent)
	{
		this.agent.ownerID = otherAgent.ownerID;
		this.agent.startingChunk = otherAgent.startingChunk;
		this.agent.gang = otherAgent.gang;
		this.agent.prisoner = otherAgent.prisoner;
		this.agent.enforcer = otherAgent.enforcer;
		this.agent.agentRealName = otherAgent.agentRealName;
		for (int i = 0; i < this.gc.agentList.Count; i++)
		{
			Agent thirdAgent = this.gc.agentList[i];
			if (thirdAgent == this.agent || thirdAgent == otherAgent)
			{
				continue;
			}
			Relationship fromOther = otherAgent.relationships.GetRelationship(thirdAgent);
			Relationship mine = this.FindOrAddRelationship(thirdAgent);
			mine.SetRelType(fromOther.relType);
			mine.SetInitialRelType(fromOther.initialRelType);
			mine.relHate = fromOther.relHate;
			mine.relStrikes = fromOther.relStrikes;
			Relationship towardOther = thirdAgent.relationships.GetRelationship(otherAgent);
			Relationship towardMe = thirdAgent.relationships.FindOrAddRelationship(this.agent);
			towardMe.SetRelType(towardOther.relType);
			towardMe.SetInitialRelType(towardOther.initialRelType);
			towardMe.relHate = towardOther.relHate;
			towardMe.relStrikes = towardOther.relStrikes;
		}
	}

	/// <summary>
	/// Takes on chosenAgent's appearance: body, hair, face and clothing.
	/// </summary>
	public void CopyLooks(Agent chosenAgent)
	{
		AgentHitbox mine = this.agent.agentHitboxScript;
		AgentHitbox theirs = chosenAgent.agentHitboxScript;
		this.agent.gender = chosenAgent.gender;
		this.agent.customCharacterData = chosenAgent.customCharacterData;
		this.agent.shirtless = chosenAgent.shirtless;
		this.agent.pantsless = chosenAgent.pantsless;
		if (mine == null || theirs == null)
		{
			return;
		}
		mine.hairType = theirs.hairType;
		mine.hairColor = theirs.hairColor;
		mine.hairColorName = theirs.hairColorName;
		mine.skinColor = theirs.skinColor;
		mine.skinColorName = theirs.skinColorName;
		mine.facialHairType = theirs.facialHairType;
		mine.facialHairColor = theirs.facialHairColor;
		mine.facialHairColorName = theirs.facialHairColorName;
		mine.eyesColor = theirs.eyesColor;
		mine.bodyColor = theirs.bodyColor;
		mine.legsColor = theirs.legsColor;
		mine.headPieceType = theirs.headPieceType;
		mine.footwear = theirs.footwear;
		mine.canHaveFacialHair = theirs.canHaveFacialHair;
		mine.MustRefresh();
	}

	/// <summary>
	/// Forgets every grudge and bond (for example on becoming a zombie) and sets both directions
	/// back to the starting attitudes for what the agent now is.
	/// </summary>
	public void ResetAllRelationships()
	{
		for (int i = 0; i < this.gc.agentList.Count; i++)
		{
			Agent otherAgent = this.gc.agentList[i];
			if (otherAgent == this.agent)
			{
				continue;
			}
			Relationship rel = this.FindOrAddRelationship(otherAgent);
			rel.relHate = 0f;
			rel.relStrikes = 0;
			rel.secretHate = false;
			rel.mechHate = false;
			rel.SetRelType("Neutral");
			rel.SetInitialRelType("Neutral");
			rel.setupRelType = null;
			this.SetupRelationshipOriginal(otherAgent);
			this.agent.objectMult.SetRel(otherAgent, rel.relType);
			Relationship rel2 = otherAgent.relationships.FindOrAddRelationship(this.agent);
			rel2.relHate = 0f;
			rel2.relStrikes = 0;
			rel2.SetRelType("Neutral");
			rel2.SetInitialRelType("Neutral");
			rel2.setupRelType = null;
			otherAgent.relationships.SetupRelationshipOriginal(this.agent);
			otherAgent.objectMult.SetRel(this.agent, rel2.relType);
		}
	}

	/// <summary>
	/// This agent was just attacked (justHitByAgent2 is the attacker) while relToAttacker was its
	/// attitude toward the attacker. Only Loyal and Submissive agents keep their side; any other
	/// non-player turns Hateful and leaves the attacker's party.
	/// </summary>
	public void PotentialAlignmentCheck(relStatus relToAttacker)
	{
		Agent attacker = this.agent.justHitByAgent2;
		if (attacker == null || attacker == this.agent || this.agent.isPlayer != 0 || this.agent.dead)
		{
			return;
		}
		if (relToAttacker == relStatus.Loyal || relToAttacker == relStatus.Submissive || relToAttacker == relStatus.Hostile)
		{
			return;
		}
		if (this.agent.employer == attacker)
		{
			this.LeaveParty(attacker);
		}
		this.SetRel(attacker, "Hateful");
		this.SetRelHate(attacker, 5);
	}
}
