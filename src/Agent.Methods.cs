using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public partial class Agent : PlayfieldObject
{
	/// <summary>
	/// A player walks up to this agent: it turns toward them and offers its menu.
	/// </summary>
	public override void Interact(Agent agent)
	{
		base.Interact(agent);
		if (!this.dead && this.movement != null)
		{
			this.movement.RotateToObject(agent.go);
		}
		this.ShowObjectButtons();
	}

	/// <summary>
	/// The menu an agent offers is built by AgentInteractions into this object's button lists.
	/// </summary>
	public override void DetermineButtons()
	{
		// AgentInteractions may show the menu while it is still building it (instant hacking);
		// that inner ShowObjectButtons keeps the lists being built instead of starting over.
		if (this.determiningButtons)
		{
			return;
		}
		base.DetermineButtons();
		if (this.interactingAgent != null)
		{
			this.determiningButtons = true;
			try
			{
				this.agentInteractions.DetermineButtons(this, this.interactingAgent, this.buttons, this.buttonsExtra, this.buttonPrices);
			}
			finally
			{
				this.determiningButtons = false;
			}
		}
	}

	private bool determiningButtons;

	public override void PressedButton(string buttonText, int buttonPrice)
	{
		base.PressedButton(buttonText, buttonPrice);
		if (buttonText != "Done" && buttonText != "Cancel" && this.interactingAgent != null)
		{
			this.agentInteractions.PressedButton(this, this.interactingAgent, buttonText, buttonPrice);
		}
	}

	/// <summary>
	/// Shows myMessage in a speech bubble over the agent; an empty message hides the bubble.
	/// otherPersonSay clears even an important line (someone else takes over the talking).
	/// </summary>
	public void Say(string myMessage, bool otherPersonSay = false)
	{
		if (this.gc == null || this.gc.spawnerMain == null)
		{
			return;
		}
		this.gc.spawnerMain.SpawnTalkText(this, myMessage, otherPersonSay);
	}

	/// <summary>
	/// Makes sure the text tables the dialogue lines come from are ready (done once a session).
	/// </summary>
	public void LoadDialogue()
	{
		if (!this.gc.nameDB.setupNameDB)
		{
			this.gc.nameDB.RealAwake();
			this.gc.nameDB.setupNameDB = true;
		}
	}

	public void SetupAgentStats()
	{
		this.SetupAgentStats("");
	}

	/// <summary>
	/// Gives the agent its starting stats: a custom character's come from its character data,
	/// everyone else starts at 1 in each stat. Health starts full. A transformation keeps the
	/// current health share.
	/// </summary>
	public void SetupAgentStats(string transformationType)
	{
		this.currentlySettingUpStats = true;
		float healthShare = 1f;
		if (transformationType != "" && this.healthMax > 0f)
		{
			healthShare = Mathf.Clamp01(this.health / this.healthMax);
		}
		int strengthNum = 1;
		int enduranceNum = 1;
		int accuracyNum = 1;
		int speedNum = 1;
		this.FindCustomCharacterData();
		if (this.agentName == "Custom" && this.customCharacterData != null)
		{
			strengthNum = this.customCharacterData.strength;
			enduranceNum = this.customCharacterData.endurance;
			accuracyNum = this.customCharacterData.accuracy;
			speedNum = this.customCharacterData.speed;
			if (this.customCharacterData.specialAbility != null && this.customCharacterData.specialAbility != "")
			{
				this.specialAbility = this.customCharacterData.specialAbility;
			}
		}
		// The kinds the game treats specially by name (the same flags clients set in StartReal3).
		switch (this.agentName)
		{
			case "Cop":
			case "Cop2":
			case "CopB":
				this.enforcer = true;
				break;
			case "CopBot":
				this.copBot = true;
				this.inhuman = true;
				this.enforcer = true;
				break;
			case "ButlerBot":
				this.butlerBot = true;
				this.inhuman = true;
				break;
			case "Robot":
				this.killerRobot = true;
				this.inhuman = true;
				break;
			case "Hologram":
				this.hologram = true;
				this.inhuman = true;
				break;
			case "MechEmpty":
				this.mechEmpty = true;
				break;
			case "Ghost":
				this.ghost = true;
				break;
			case "Zombie":
				this.zombified = true;
				break;
			case "Mayor":
				this.isMayor = true;
				break;
			case "Firefighter":
				this.firefighter = true;
				break;
		}
		this.strengthStatDefault = strengthNum;
		this.enduranceStatDefault = enduranceNum;
		this.accuracyStatDefault = accuracyNum;
		this.speedStatDefault = speedNum;
		this.SetStrength(strengthNum);
		this.SetEndurance(enduranceNum);
		this.SetAccuracy(accuracyNum);
		this.SetSpeed(speedNum);
		this.health = System.Math.Max(1f, Mathf.Round(this.healthMax * healthShare));
		if (this.agentName == "Custom" && this.customCharacterData != null && transformationType == "")
		{
			this.SetupCustomCharacter();
		}
		if (this.agentHealthBar != null)
		{
			this.agentHealthBar.ChangeHealth();
		}
		this.SetupSpecialInvDatabase();
		this.setupStats = true;
		this.currentlySettingUpStats = false;
	}

	/// <summary>
	/// Which saved custom character this agent is: an entry of the character list ("Custom" + the
	/// character's slot, as the list's details show it) becomes "Custom" with that character; a local
	/// player playing "Custom" takes the character its player picked (sessionDataBig.customData1-4).
	/// </summary>
	private void FindCustomCharacterData()
	{
		if (this.agentName != "Custom" && this.agentName.StartsWith("Custom") && this.gc.mainGUI != null)
		{
			SaveCharacterData slotData = this.gc.mainGUI.characterSelectScript.GetCustomCharacter(this.agentName);
			if (slotData != null)
			{
				this.agentName = "Custom";
				this.customCharacterData = slotData;
			}
		}
		else if (this.agentName == "Custom" && this.isPlayer != 0 && this.localPlayer)
		{
			SaveCharacterData playerData = null;
			switch (this.isPlayer)
			{
				case 1:
					playerData = this.gc.sessionDataBig.customData1;
					break;
				case 2:
					playerData = this.gc.sessionDataBig.customData2;
					break;
				case 3:
					playerData = this.gc.sessionDataBig.customData3;
					break;
				case 4:
					playerData = this.gc.sessionDataBig.customData4;
					break;
			}
			if (playerData != null)
			{
				this.customCharacterData = playerData;
			}
		}
	}

	/// <summary>
	/// A custom character starts with what was made for it in character creation: its name, big
	/// quest, special ability, traits, items and look.
	/// </summary>
	private void SetupCustomCharacter()
	{
		SaveCharacterData data = this.customCharacterData;
		if (data.characterName != null && data.characterName != "")
		{
			this.agentRealName = data.characterName;
		}
		this.bigQuest = data.bigQuest;
		if (data.specialAbility != null && data.specialAbility != "" && this.mainGUI != null)
		{
			this.statusEffects.GiveSpecialAbility(data.specialAbility);
		}
		foreach (string traitName in data.traits)
		{
			if (!this.statusEffects.hasTrait(traitName))
			{
				this.statusEffects.AddTrait(traitName, true);
			}
		}
		this.inventory.DontPlayPickupSounds(true);
		foreach (string itemName in data.items)
		{
			if (this.inventory.FindItem(itemName) == null)
			{
				InvItem invItem = new InvItem();
				invItem.invItemName = itemName;
				invItem.ItemSetup(true);
				invItem.invItemCount = invItem.initCount;
				this.inventory.AddItem(invItem);
			}
		}
		this.inventory.DontPlayPickupSounds(false);
		AgentHitbox agentHitbox = this.agentHitboxScript;
		agentHitbox.hairType = data.hairType;
		agentHitbox.facialHairType = data.facialHairType;
		agentHitbox.canHaveFacialHair = data.facialHairType != "" && data.facialHairType != "None";
		agentHitbox.headPieceType = data.startingHeadPiece == "None" ? "" : data.startingHeadPiece;
		this.inventory.startingHeadPiece = agentHitbox.headPieceType;
		agentHitbox.GetColorFromString(data.hairColorName, "Hair");
		agentHitbox.GetColorFromString(data.hairColorName, "FacialHair");
		agentHitbox.GetColorFromString(data.skinColorName, "Skin");
		agentHitbox.GetColorFromString(data.bodyColorName, "Body");
		agentHitbox.GetColorFromString(data.legsColorName, "Legs");
		agentHitbox.GetColorFromString(data.eyesColorName, "Eyes");
		agentHitbox.SetupBodyStrings();
	}

	/// <summary>
	/// Restores an agent the streaming world stored when its chunk unloaded: position, health,
	/// state and attitudes toward the players.
	/// </summary>
	public void LoadWorldData(WorldDataAgent worldDataAgent, int elementNum)
	{
		if (worldDataAgent == null || elementNum < 0)
		{
			return;
		}
		this.cameFromFakeStreaming = true;
		this.agentName = worldDataAgent.agentName[elementNum];
		this.health = worldDataAgent.health[elementNum];
		this.dead = worldDataAgent.dead[elementNum];
		this.startingChunk = worldDataAgent.startingChunk[elementNum];
		this.ownerID = worldDataAgent.ownerID[elementNum];
		this.streamingChunkObjectID = worldDataAgent.streamingChunkObjectID[elementNum];
		this.setupStats = true;
	}

	/// <summary>
	/// Price in money of a deal with this agent, by deal type. Prices rise 10% per level.
	/// </summary>
	public int determineMoneyCost(string transactionType)
	{
		return this.determineMoneyCost(1, transactionType);
	}

	/// <summary>
	/// Price of a deal for num people (a round of drinks is paid per drinker).
	/// </summary>
	public int determineMoneyCost(int num, string transactionType)
	{
		float cost;
		switch (transactionType)
		{
			case "Bribe":
				cost = 50f;
				break;
			case "BribeCops":
			case "BribeDeportation":
			case "BribeMayorElevator":
			case "BribeQuest":
			case "PayCops1":
			case "PlayMayorEvidence":
			case "PutMoneyTowardHome":
			case "QuestSlavePurchase":
			case "Revive":
				cost = 100f;
				break;
			case "BribeMayorBadge":
			case "ElectionBribe":
			case "PayCops2":
				cost = 200f;
				break;
			case "BuyKey":
			case "BuySafeCombination":
				cost = 80f;
				break;
			case "BuyKeyAndSafeCombination":
				cost = 140f;
				break;
			case "GangbangerHire":
				cost = 80f;
				break;
			case "SoldierHire":
			case "SlavePurchase":
				cost = 150f;
				break;
			case "HackerAssist":
			case "ThiefAssist":
				cost = 60f;
				break;
			case "HoboAssist":
			case "IdentifySyringe":
			case "BuyRound":
				cost = 20f;
				break;
			case "Heal":
				cost = 20f;
				if (this.interactingAgent != null && this.interactingAgent.healthMax > 0f)
				{
					cost += (this.interactingAgent.healthMax - this.interactingAgent.health) * 0.5f;
				}
				break;
			case "Mug":
			case "PlayBadMusic":
				cost = 50f;
				break;
			default:
				cost = 50f;
				break;
		}
		int level = System.Math.Max(1, this.gc.sessionDataBig.curLevel);
		cost *= 1f + (float)(level - 1) * 0.1f;
		return System.Math.Max(1, Mathf.RoundToInt(cost)) * System.Math.Max(1, num);
	}

	/// <summary>
	/// What the player owes the loan shark; it grows with each level the debt goes unpaid.
	/// </summary>
	public int CalculateDebt()
	{
		if (this.gc.sessionData.debtAmount != null && this.isPlayer > 0 && this.isPlayer < this.gc.sessionData.debtAmount.Length && this.gc.sessionData.debtAmount[this.isPlayer] > 0)
		{
			return this.gc.sessionData.debtAmount[this.isPlayer];
		}
		if (this.statusEffects.hasStatusEffect("InDebt3"))
		{
			return 400;
		}
		if (this.statusEffects.hasStatusEffect("InDebt2"))
		{
			return 200;
		}
		if (this.statusEffects.hasStatusEffect("InDebt"))
		{
			return 100;
		}
		return 0;
	}

	/// <summary>
	/// Number of living agents following myAgent as their employer.
	/// </summary>
	public int FindNumFollowing(Agent myAgent)
	{
		int num = 0;
		for (int i = 0; i < this.gc.agentList.Count; i++)
		{
			Agent agent = this.gc.agentList[i];
			if (agent.employer == myAgent && agent != myAgent && !agent.dead && !agent.ghost)
			{
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// Followers of myAgent nearby that can be ordered to attack.
	/// </summary>
	public int FindNumFollowingCanAttack(Agent myAgent)
	{
		int num = 0;
		for (int i = 0; i < this.gc.agentList.Count; i++)
		{
			Agent agent = this.gc.agentList[i];
			if (agent.employer == myAgent && this.IsNearFollower(agent, myAgent) && this.CanCommandAttack(agent, myAgent))
			{
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// Followers of myAgent nearby that are not already following (for example standing guard).
	/// </summary>
	public int FindNumFollowingCanFollow(Agent myAgent)
	{
		int num = 0;
		for (int i = 0; i < this.gc.agentList.Count; i++)
		{
			Agent agent = this.gc.agentList[i];
			if (agent.employer == myAgent && this.IsNearFollower(agent, myAgent) && agent.jobCode != jobType.Follow)
			{
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// Followers of myAgent nearby that can be told to stand guard.
	/// </summary>
	public int FindNumFollowingCanStandGuard(Agent myAgent)
	{
		int num = 0;
		for (int i = 0; i < this.gc.agentList.Count; i++)
		{
			Agent agent = this.gc.agentList[i];
			if (agent.employer == myAgent && this.IsNearFollower(agent, myAgent) && this.CanCommandStandGuard(agent, myAgent))
			{
				num++;
			}
		}
		return num;
	}

	private bool IsNearFollower(Agent agent, Agent myAgent)
	{
		return agent != myAgent && !agent.dead && !agent.ghost && !agent.oma.mindControlled && Vector2.Distance(agent.tr.position, myAgent.tr.position) < 13.44f;
	}

	/// <summary>
	/// A follower takes attack orders unless it is a helpless kind (slave, butler bot) or only
	/// along for a quest rescue.
	/// </summary>
	public bool CanCommandAttack(Agent agent, Agent myEmployer)
	{
		if (agent.employer != myEmployer || agent.dead)
		{
			return false;
		}
		if (agent.rescueForQuest != null || agent.butlerBot || agent.agentName == "Slave" || agent.statusEffects.hasTrait("CantAttack"))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// A follower can stand guard unless it is only along for a quest rescue.
	/// </summary>
	public bool CanCommandStandGuard(Agent agent, Agent myEmployer)
	{
		if (agent.employer != myEmployer || agent.dead)
		{
			return false;
		}
		return agent.rescueForQuest == null;
	}

	/// <summary>
	/// A shakedown works on a conscious owner of a business (an NPC with an owner ID) that is not
	/// already paying.
	/// </summary>
	public bool CanShakeDown()
	{
		return !this.dead && this.isPlayer == 0 && this.ownerID != 0 && !this.oma.shookDown && !this.oma.bodyGuarded && this.questGiverQuest == null && !this.KnockedOut();
	}

	/// <summary>
	/// Whether two agents can talk: animals and non-speakers only understand their own kind, and
	/// blocked hearing stops all talk. checkHearing includes the hearing check.
	/// </summary>
	public bool CanUnderstandEachOther(Agent otherAgent, bool onlySpeech, bool checkHearing)
	{
		if (otherAgent == null)
		{
			return false;
		}
		if (checkHearing && (this.statusEffects.hasStatusEffect("HearingBlocked") || otherAgent.statusEffects.hasStatusEffect("HearingBlocked")))
		{
			return false;
		}
		bool thisSpeaks = !this.beast && !this.statusEffects.hasTrait("CantSpeakEnglish");
		bool otherSpeaks = !otherAgent.beast && !otherAgent.statusEffects.hasTrait("CantSpeakEnglish");
		if (thisSpeaks && otherSpeaks)
		{
			return true;
		}
		if (!onlySpeech && (this.statusEffects.hasTrait("UnderstandsAnimals") || otherAgent.statusEffects.hasTrait("UnderstandsAnimals")))
		{
			return true;
		}
		return !thisSpeaks && !otherSpeaks && this.agentName == otherAgent.agentName;
	}

	/// <summary>
	/// Room for one more follower: 3 by default, 6 with MoreFollowers, none with NoFollowers.
	/// At the limit a player is told so, unless silent.
	/// </summary>
	public bool CanHaveMoreFollowers(bool silent)
	{
		int maxFollowers = 3;
		if (this.statusEffects.hasTrait("MoreFollowers"))
		{
			maxFollowers = 6;
		}
		if (this.statusEffects.hasTrait("NoFollowers"))
		{
			maxFollowers = 0;
		}
		if (this.isPlayer == 0 && !this.statusEffects.hasTrait("NoFollowers"))
		{
			return true;
		}
		if (this.FindNumFollowing(this) < maxFollowers)
		{
			return true;
		}
		if (!silent && this.isPlayer != 0 && this.localPlayer)
		{
			this.gc.spawnerMain.SpawnStatusText(this, "Buff", "TooManyFollowers", "StatusEffect");
		}
		return false;
	}

	public void Teleport(Vector3 pos)
	{
		this.Teleport(pos, false, true);
	}

	/// <summary>
	/// Moves the agent to pos at once. bringOthers brings its followers along; setAnimatorCull
	/// refreshes the body so it shows correctly at the new spot.
	/// </summary>
	public void Teleport(Vector3 pos, bool bringOthers, bool setAnimatorCull)
	{
		Vector3 oldPos = this.tr.position;
		this.teleporting = true;
		this.tr.position = new Vector3(pos.x, pos.y, oldPos.z);
		this.curPosition = this.tr.position;
		this.curPosLateUpdate = this.tr.position;
		if (this.rb != null)
		{
			this.rb.velocity = Vector2.zero;
		}
		if (this.gc.tileInfo != null)
		{
			this.curTileData = this.gc.tileInfo.GetTileData(this.tr.position);
		}
		if (this.pathfindingAI != null)
		{
			this.pathfindingAI.rePath = true;
		}
		if (setAnimatorCull && this.agentHitboxScript != null)
		{
			this.agentHitboxScript.MustRefresh();
		}
		if (this.gc.multiplayerMode && this.localPlayer && this.objectMult != null)
		{
			this.objectMult.Teleport(this.tr.position, oldPos, bringOthers, this.enteringBuilding);
		}
		if (bringOthers)
		{
			for (int i = 0; i < this.gc.agentList.Count; i++)
			{
				Agent agent = this.gc.agentList[i];
				if (agent.employer == this && !agent.dead && agent.jobCode != jobType.GoHere && agent != this)
				{
					Vector2 nearPos = this.gc.tileInfo.FindLocationNearLocation(this.tr.position, agent, 0.32f, 1.28f, true, true);
					agent.Teleport(new Vector3(nearPos.x, nearPos.y, agent.tr.position.z), false, setAnimatorCull);
				}
			}
		}
		base.StartCoroutine(this.TeleportingDone());
	}

	private IEnumerator TeleportingDone()
	{
		yield return null;
		this.teleporting = false;
	}

	/// <summary>
	/// A player who fell behind joins the nearest living other player.
	/// </summary>
	public void TeleportToOtherPlayer()
	{
		Agent closest = null;
		float closestDist = float.MaxValue;
		for (int i = 0; i < this.gc.playerAgentList.Count; i++)
		{
			Agent player = this.gc.playerAgentList[i];
			if (player != this && !player.dead && !player.ghost && !player.finishedLevel)
			{
				float dist = Vector2.Distance(player.tr.position, this.tr.position);
				if (dist < closestDist)
				{
					closestDist = dist;
					closest = player;
				}
			}
		}
		if (closest == null)
		{
			return;
		}
		Vector2 nearPos = this.gc.tileInfo.FindLocationNearLocation(closest.tr.position, this, 0.32f, 1.28f, true, true);
		this.Teleport(new Vector3(nearPos.x, nearPos.y, this.tr.position.z), false, true);
		this.TeleportEffects(this.tr.position);
		base.StartCoroutine(this.JustTeleportedToOtherPlayer());
	}

	/// <summary>
	/// Flash and sound where an agent appears after teleporting.
	/// </summary>
	public void TeleportEffects(Vector3 pos)
	{
		this.SpawnParticleEffect("Spawn", pos, false);
		this.gc.audioHandler.Play(this, "Teleport");
	}

	/// <summary>
	/// Flash and sound where an agent comes back to after a teleport.
	/// </summary>
	public void TeleportReturnEffects(Vector3 pos)
	{
		this.TeleportEffects(pos);
	}

	/// <summary>
	/// Shows the player's indicator arrow for a while so a player can find their character.
	/// </summary>
	public IEnumerator DisplayPlayerIndicator(float seconds)
	{
		if (this.playerIndicator == null)
		{
			yield break;
		}
		this.playerIndicator.gameObject.SetActive(true);
		yield return new WaitForSeconds(seconds);
		if (this.playerIndicator != null)
		{
			this.playerIndicator.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Whether the agent is seen on this machine: a player with rogue vision only sees agents in
	/// its line of sight. The shadow, light and name plate show only when this is true.
	/// </summary>
	public bool RogueVisionCheck()
	{
		if (!this.gc.challenges.Contains("RogueVision") || this.gc.levelType == "HomeBase" || this.isPlayer != 0)
		{
			return true;
		}
		return !this.rogueVisionInvisible;
	}

	/// <summary>
	/// Someone enslaved otherAgent (legally or not): the slave's friends who see it get angry.
	/// </summary>
	public void EnslaveAnnoy(Agent enslaver, Agent slave, bool legallyEnslaving)
	{
		if (legallyEnslaving || slave == null || enslaver == null)
		{
			return;
		}
		for (int i = 0; i < this.gc.agentList.Count; i++)
		{
			Agent agent = this.gc.agentList[i];
			if (agent == enslaver || agent == slave || agent.dead || agent.isPlayer != 0)
			{
				continue;
			}
			relStatus relCode = agent.relationships.GetRelCode(slave);
			if ((relCode == relStatus.Aligned || relCode == relStatus.Loyal || relCode == relStatus.Friendly) && agent.movement.HasLOSAgent360(enslaver))
			{
				agent.relationships.SetRel(enslaver, "Hateful");
				agent.relationships.SetRelHate(enslaver, 5);
			}
		}
	}

	/// <summary>
	/// The server cancelled this client's operation (someone else got there first).
	/// </summary>
	public IEnumerator ServerSaysStopOperating()
	{
		yield return null;
		this.isOperating = false;
		if (this.operatingBar != null)
		{
			this.operatingBar.gameObject.SetActive(false);
		}
		if (this.interactingAgent != null)
		{
			this.StopInteraction();
		}
	}

	/// <summary>
	/// Frees the gameplay buttons the usual states lock (rage, shocks, freezing, biting, tripping,
	/// jumping, dizziness) when the player comes back from them all at once.
	/// </summary>
	public void RemoveTypicalCantPressGameplayButtons()
	{
		if (this.isPlayer == 0 || !this.localPlayer)
		{
			return;
		}
		string[] lockTypes = new string[] { "Enraged", "Electrocuted", "Frozen", "Bite", "Trip", "Jump", "Dizzy", "DizzyB" };
		for (int i = 0; i < lockTypes.Length; i++)
		{
			this.gc.playerControl.SetCantPressGameplayButtons(lockTypes[i], 0, this.isPlayer - 1);
		}
	}
}
