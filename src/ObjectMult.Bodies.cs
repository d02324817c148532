using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// The [Command] bodies behind ObjectMult's Call* senders whose bodies were missing: each runs on the server (the
/// host) the work its name says for the player whose ObjectMult received it, and relays the result to the clients.
/// </summary>
public partial class ObjectMult : ObjectMultPlayfield
{
	// Codes of CmdSetBool/RpcSetBool: flags of the agent that its own client sets and the other players mirror.
	public const byte setBoolNotReadyToEnterLevel = 1;
	public const byte setBoolHidden = 2;
	public const byte setBoolSuperSpecial = 3;

	// Codes of CmdSetString/RpcSetString: traits and stats of the agent changed by its own client.
	public const byte setStringAddTrait = 1;
	public const byte setStringRemoveTrait = 2;
	public const byte setStringStrength = 3;
	public const byte setStringEndurance = 4;
	public const byte setStringAccuracy = 5;
	public const byte setStringSpeed = 6;
	public const byte setStringHealthMax = 7;

	/// <summary>The agent a net id names on the server, or null.</summary>
	private Agent FindServerAgent(NetworkInstanceId agentID)
	{
		if (agentID == NetworkInstanceId.Invalid)
		{
			return null;
		}
		GameObject gameObject = NetworkServer.FindLocalObject(agentID);
		if (gameObject == null)
		{
			return null;
		}
		return gameObject.GetComponent<Agent>();
	}

	/// <summary>The agent a net id names on this client, or null.</summary>
	private Agent FindClientAgent(NetworkInstanceId agentID)
	{
		if (agentID == NetworkInstanceId.Invalid)
		{
			return null;
		}
		GameObject gameObject = ClientScene.FindLocalObject(agentID);
		if (gameObject == null)
		{
			return null;
		}
		return gameObject.GetComponent<Agent>();
	}

	/// <summary>The agent's item of that name, made and added when it does not carry one (a remote copy of a player).</summary>
	private InvItem FindOrAddInvItem(string itemName)
	{
		InvItem invItem = agent.inventory.FindItem(itemName);
		if (invItem == null)
		{
			invItem = new InvItem();
			invItem.invItemName = itemName;
			invItem.SetupDetails(false);
			invItem.invItemCount = invItem.initCount;
			invItem.agent = agent;
			invItem.database = agent.inventory;
			agent.inventory.DontPlayPickupSounds(true);
			InvItem addedItem = agent.inventory.AddItem(invItem);
			agent.inventory.DontPlayPickupSounds(false);
			if (addedItem != null)
			{
				invItem = addedItem;
			}
		}
		return invItem;
	}

	/// <summary>Equips the named item on this agent as weapon, armour or headpiece, whichever it is.</summary>
	private void EquipItemByName(string itemName, string[] itemContent, bool sfx)
	{
		InvItem invItem = FindOrAddInvItem(itemName);
		if (itemContent != null)
		{
			invItem.contents.Clear();
			for (int i = 0; i < itemContent.Length; i++)
			{
				if (itemContent[i] != null && itemContent[i] != "")
				{
					invItem.contents.Add(itemContent[i]);
				}
			}
		}
		if (invItem.isWeapon)
		{
			agent.inventory.EquipWeapon(invItem, sfx);
		}
		else if (invItem.isArmor)
		{
			agent.inventory.EquipArmor(invItem, sfx);
		}
		else if (invItem.isArmorHead)
		{
			agent.inventory.EquipArmorHead(invItem, sfx);
		}
	}

	/// <summary>Lifts the named object over this agent's head, as the Toss ability does on the agent's own side.</summary>
	private void EquipTossItemLocal(string spriteName, NetworkInstanceId hoistingObjectID, bool onServer)
	{
		GameObject gameObject = onServer ? NetworkServer.FindLocalObject(hoistingObjectID) : ClientScene.FindLocalObject(hoistingObjectID);
		if (gameObject == null)
		{
			return;
		}
		ObjectReal tossObject = gameObject.GetComponent<ObjectReal>();
		if (tossObject == null || agent.hoistingObject != null)
		{
			return;
		}
		agent.statusEffects.Toss(tossObject);
		if (agent.inventory.equippedWeapon != null && agent.inventory.equippedWeapon.invItemName == "TossItem")
		{
			agent.inventory.equippedWeapon.LoadItemSprite(spriteName);
		}
	}

	[Command]
	public void CmdDepleteMelee(NetworkInstanceId agentID, int amount)
	{
		Agent myAgent = FindServerAgent(agentID);
		if (myAgent == null)
		{
			return;
		}
		InvItem weapon = myAgent.inventory.equippedWeapon;
		if (weapon != null && weapon != myAgent.inventory.fist && weapon.itemType == "WeaponMelee")
		{
			myAgent.inventory.SubtractFromItemCount(weapon, amount);
		}
	}

	[Command]
	public void CmdEquipItem(string itemName, bool sfx)
	{
		// Equipping on the server queues the relay to the other clients (EquipItem).
		EquipItemByName(itemName, null, sfx);
	}

	[Command]
	public void CmdEquipItemWithContent(string itemName, string[] itemContent, bool sfx)
	{
		EquipItemByName(itemName, itemContent, sfx);
	}

	[Command]
	public void CmdEquipTossItem(string itemName, string spriteName, NetworkInstanceId hoistingObjectID)
	{
		EquipTossItemLocal(spriteName, hoistingObjectID, true);
		CallRpcEquipTossItem(itemName, spriteName, hoistingObjectID);
	}

	[Command]
	public void CmdUnequipArmor()
	{
		agent.inventory.UnequipArmor(false);
		CallRpcUnequipArmor();
	}

	[Command]
	public void CmdUnequipArmorHead()
	{
		agent.inventory.UnequipArmorHead(false);
	}

	/// <summary>The build mode's wall at pos (a client's build goes through the server to everyone).</summary>
	[Command]
	public void CmdBuildWall(Vector2 pos)
	{
		BuildWallLocal(pos);
		CallRpcBuildWall(pos);
	}

	public void BuildWallLocal(Vector2 pos)
	{
		TileData tileData = gc.tileInfo.GetTileData(pos);
		if (tileData == null || tileData.wallMaterial != wallMaterialType.None)
		{
			return;
		}
		tileData.wallMaterial = tileData.wallMaterialOriginal != wallMaterialType.None ? tileData.wallMaterialOriginal : wallMaterialType.Normal;
		gc.tileInfo.SetupWallTiles(true, new List<TileData> { tileData });
		gc.tileInfo.DirtyWalls();
		gc.tileInfo.RefreshPenalties(pos);
	}

	[Command]
	public void CmdRemoveWall(Vector2 pos)
	{
		TileData tileData = gc.tileInfo.GetTileData(pos);
		if (tileData != null && tileData.wallMaterial != wallMaterialType.None)
		{
			gc.tileInfo.DestroyWallTileAtPosition(pos.x, pos.y, Vector3.zero, true, agent, false, false, false, null);
		}
	}

	[Command]
	public void CmdBuildFloor(Vector2 pos)
	{
		TileData tileData = gc.tileInfo.GetTileData(pos);
		if (tileData != null && tileData.floorMaterial == floorMaterialType.None)
		{
			tileData.floorMaterial = floorMaterialType.Normal;
			gc.tileInfo.SetupFloorTiles(true, new List<TileData> { tileData });
			gc.tileInfo.RefreshPenalties(pos);
		}
	}

	[Command]
	public void CmdRemoveFloor(Vector2 pos)
	{
		TileData tileData = gc.tileInfo.GetTileData(pos);
		if (tileData != null && tileData.floorMaterial != floorMaterialType.None)
		{
			tileData.floorMaterial = floorMaterialType.None;
			gc.tileInfo.SetupFloorTiles(true, new List<TileData> { tileData });
			gc.tileInfo.RefreshPenalties(pos);
		}
	}

	[Command]
	public void CmdBuildObject(Vector2 pos, string objectName)
	{
		gc.spawnerMain.spawnObjectReal(pos, agent, objectName);
	}

	[Command]
	public void CmdRemoveObject(NetworkInstanceId objectNetID)
	{
		GameObject gameObject = NetworkServer.FindLocalObject(objectNetID);
		if (gameObject != null)
		{
			ObjectReal objectReal = gameObject.GetComponent<ObjectReal>();
			if (objectReal != null)
			{
				objectReal.DestroyMe();
			}
		}
	}

	/// <summary>A client's line of dialogue for an agent is said on the server too, which shows it to everyone.</summary>
	[Command]
	public void CmdSayDialogue(string type, bool importantText, NetworkInstanceId agentNetID)
	{
		GameObject gameObject = NetworkServer.FindLocalObject(agentNetID);
		if (gameObject != null)
		{
			PlayfieldObject playfieldObject = gameObject.GetComponent<PlayfieldObject>();
			if (playfieldObject != null)
			{
				playfieldObject.SayDialogue(type, importantText);
			}
		}
	}

	[Command]
	public void CmdSendChatAnnouncement(string myMessage, string myMessage2, string myMessage3, int myMessage4)
	{
		CallRpcSendChatAnnouncement(myMessage, myMessage2, myMessage3, myMessage4);
	}

	/// <summary>A client reached the exit: the host records it and tells the other clients.</summary>
	[Command]
	public void CmdFinishLevel()
	{
		agent.finishedLevel = true;
		agent.finishedLevelImmediate = true;
		agent.finishedLevelImmediateMult = true;
		CallRpcFinishLevel();
	}

	/// <summary>A client is done with the end-of-level screens: the host waits for everyone and moves on, as its own menu does.</summary>
	[Command]
	public void CmdFinishLevelRealMult()
	{
		gc.loadLevel.StartCoroutine(gc.loadLevel.WaitForEveryoneToFinishLevel());
	}

	/// <summary>A client restoring a saved character hands the host its traits, effects and items.</summary>
	[Command]
	public void CmdLoadSavedClient(string characterName, string[] traitArray, string[] statusEffectArray, string[] invItemArray, bool superSpecial)
	{
		agent.agentName = characterName;
		agent.oma.superSpecialAbility = superSpecial;
		for (int i = 0; i < traitArray.Length; i++)
		{
			if (traitArray[i] != null && traitArray[i] != "" && !agent.statusEffects.hasTrait(traitArray[i]))
			{
				agent.statusEffects.AddTrait(traitArray[i]);
			}
		}
		for (int j = 0; j < statusEffectArray.Length; j++)
		{
			if (statusEffectArray[j] != null && statusEffectArray[j] != "" && !agent.statusEffects.hasStatusEffect(statusEffectArray[j]))
			{
				agent.statusEffects.AddStatusEffect(statusEffectArray[j]);
			}
		}
		for (int k = 0; k < invItemArray.Length; k++)
		{
			if (invItemArray[k] != null && invItemArray[k] != "" && agent.inventory.FindItem(invItemArray[k]) == null)
			{
				agent.inventory.AddItem(invItemArray[k], 1);
			}
		}
		SetNextCharacter(characterName, superSpecial);
	}

	/// <summary>The character a client picked for the next level, recorded in its slot.</summary>
	[Command]
	public void CmdCharacterSelected(string characterName, bool finishedBigQuest)
	{
		SetNextCharacter(characterName, finishedBigQuest);
		gc.playerAgent.objectMult.waitingForClientCharacterSelection = false;
	}

	[Command]
	public void CmdCharacterSelectedInitial(string characterName, bool finishedBigQuest)
	{
		SetNextCharacter(characterName, finishedBigQuest);
		SetCurrentCharacter(characterName);
	}

	[Command]
	public void CmdCharacterSelectedCustom(string characterName, string realName, string bodyType, string bodyColorName, string myHairType, string hairColorName, string facialHair, string skinColorName, string legsColorName, string eyesType, string eyesColorName, string startingHeadPiece, bool exceededPoints, string[] traitArray, string[] statusEffectArray, int strength, int endurance, int accuracy, int speed, string bigQuest)
	{
		SetCustomCharacter(characterName, realName, bodyType, bodyColorName, myHairType, hairColorName, facialHair, skinColorName, legsColorName, eyesType, eyesColorName, startingHeadPiece, traitArray, strength, endurance, accuracy, speed, bigQuest);
		for (int i = 0; i < statusEffectArray.Length; i++)
		{
			if (statusEffectArray[i] != null && statusEffectArray[i] != "")
			{
				agent.statusEffects.AddStatusEffect(statusEffectArray[i]);
			}
		}
		SetNextCharacter(characterName, false);
		gc.playerAgent.objectMult.waitingForClientCharacterSelection = false;
	}

	[Command]
	public void CmdCharacterSelectedInitialCustom(string characterName, string realName, string bodyType, string bodyColorName, string myHairType, string hairColorName, string facialHair, string skinColorName, string legsColorName, string eyesType, string eyesColorName, string startingHeadPiece, bool exceededPoints, string[] traitArray, int strength, int endurance, int accuracy, int speed, string bigQuest)
	{
		SetCustomCharacter(characterName, realName, bodyType, bodyColorName, myHairType, hairColorName, facialHair, skinColorName, legsColorName, eyesType, eyesColorName, startingHeadPiece, traitArray, strength, endurance, accuracy, speed, bigQuest);
		SetNextCharacter(characterName, false);
		SetCurrentCharacter(characterName);
	}

	private void SetNextCharacter(string characterName, bool superSpecial)
	{
		int slot = agent.playerColor - 1;
		if (slot >= 0 && slot < gc.networkManagerB.nextCharacter.Count)
		{
			gc.networkManagerB.nextCharacter[slot] = characterName;
			gc.networkManagerB.nextCharacterSuperSpecial[slot] = superSpecial;
		}
	}

	private void SetCurrentCharacter(string characterName)
	{
		int slot = agent.playerColor - 1;
		if (slot >= 0 && slot < gc.networkManagerB.currentCharacter.Count)
		{
			gc.networkManagerB.currentCharacter[slot] = characterName;
		}
	}

	/// <summary>A custom character's look, traits and stats as the client made it, applied to its agent on the host.</summary>
	private void SetCustomCharacter(string characterName, string realName, string bodyType, string bodyColorName, string myHairType, string hairColorName, string facialHair, string skinColorName, string legsColorName, string eyesType, string eyesColorName, string startingHeadPiece, string[] traitArray, int strength, int endurance, int accuracy, int speed, string bigQuest)
	{
		agent.agentName = characterName;
		agent.agentRealName = realName;
		agent.bigQuest = bigQuest;
		// The networked look fields are the ones the host fills for custom characters (see SessionData); the hair and
		// face names go on the hitbox, which builds the sprites from them.
		agent.oma.NetworkbodyType = bodyType;
		agent.oma.bodyColor = agent.oma.convertColorToInt(bodyColorName);
		agent.oma.legsColor = agent.oma.convertColorToInt(legsColorName);
		agent.oma.hairColor = agent.oma.convertColorToInt(hairColorName);
		agent.oma.skinColor = agent.oma.convertColorToInt(skinColorName);
		agent.oma.startingHeadPiece = agent.oma.convertArmorHeadToInt(startingHeadPiece);
		if (agent.agentHitboxScript != null)
		{
			agent.agentHitboxScript.hairType = myHairType;
			agent.agentHitboxScript.hairColorName = hairColorName;
			agent.agentHitboxScript.facialHairType = facialHair;
			agent.agentHitboxScript.skinColorName = skinColorName;
		}
		for (int i = 0; i < traitArray.Length; i++)
		{
			if (traitArray[i] != null && traitArray[i] != "" && !agent.statusEffects.hasTrait(traitArray[i]))
			{
				agent.statusEffects.AddTrait(traitArray[i]);
			}
		}
		agent.strengthStatMod = strength;
		agent.enduranceStatMod = endurance;
		agent.accuracyStatMod = accuracy;
		agent.speedStatMod = speed;
	}

	/// <summary>A client picked a floor at the home base: announced, and everyone's character select opens.</summary>
	[Command]
	public void CmdForceShowCharacterSelect(string floorName)
	{
		SendChatAnnouncement("WantsToGo", floorName, "");
		if (gc.mainGUI != null)
		{
			gc.mainGUI.ShowCharacterSelect();
		}
		CallRpcForceShowCharacterSelect();
	}

	[Command]
	public void CmdForceHideCharacterSelect()
	{
		if (gc.playerAgent != null && gc.playerAgent.mainGUI != null)
		{
			gc.playerAgent.mainGUI.HideScrollingMenu();
		}
	}

	/// <summary>A client asks whether it is at the home base's character select; the host answers when it is.</summary>
	[Command]
	public void CmdCheckIfOnHomeBaseCharacterSelect()
	{
		if (gc.levelType == "HomeBase" && gc.sessionDataBig.mustSelectCharacter)
		{
			CallTargetCheckIfOnHomeBaseCharacterSelect(base.connectionToClient);
		}
	}

	/// <summary>The last check before the scene changes: a client that is not yet ready holds the change back.</summary>
	[Command]
	public void CmdFinalCheckBeforSceneChange()
	{
		agent.oma.notReadyToEnterLevel = false;
	}

	/// <summary>A joining client is in the level: its health and ghost state are taken, and it is told so.</summary>
	[Command]
	public void CmdPlayerReady(float myHealth, bool myGhost)
	{
		agent.health = myHealth;
		agent.ghost = myGhost;
		agent.oma.notReadyToEnterLevel = false;
		CallTargetPlayerReady(base.connectionToClient);
	}

	[Command]
	public void CmdReadyForObjects()
	{
		CallTargetReadyForObjects(base.connectionToClient);
	}

	/// <summary>The client's player left through the exit: its camera stops following it on the host.</summary>
	[Command]
	public void CmdSwitchCameraAtExit()
	{
		agent.finishedLevelImmediateMult = true;
	}

	/// <summary>The client's camera now follows the player of that colour: what it is sent is chosen around that player.</summary>
	[Command]
	public void CmdSwitchCameraForNetworkVisibility(int myPlayerColor)
	{
		NetworkVisibilityPlayer networkVisibilityPlayer = base.GetComponent<NetworkVisibilityPlayer>();
		if (networkVisibilityPlayer != null)
		{
			networkVisibilityPlayer.followedPlayerColor = myPlayerColor;
			agent.updateNetworkVisibilityPlayer = true;
		}
	}

	/// <summary>The demo ended on a client: the host ends it for everyone.</summary>
	[Command]
	public void CmdDemoOver()
	{
		gc.menuGUI.demoOver = true;
		gc.playerAgent.Suicide();
	}

	/// <summary>A client asks for the shared continues; the host's count goes out on its own player.</summary>
	[Command]
	public void CmdGetContinues()
	{
		agent.oma.continues = gc.sessionData.continues;
	}

	/// <summary>A client quits to the menu: the host counts it as gone from the level.</summary>
	[Command]
	public void CmdQuitToMainMenu()
	{
		agent.finishedLevel = true;
		agent.finishedLevelImmediate = true;
		SendChatAnnouncement("LeftGame", agent.playerUniqueID, agent.playerColor.ToString());
	}

	[Command]
	public void CmdExitLevel()
	{
		FinishLevel();
	}

	/// <summary>The client's starting followers (its StartWithFollowers traits), spawned beside its player on the host.</summary>
	[Command]
	public void CmdStartWithFollowers()
	{
		SpawnStartingFollower("Gangbanger");
	}

	[Command]
	public void CmdStartWithFollowers2()
	{
		SpawnStartingFollower("Gangbanger");
		SpawnStartingFollower("Gangbanger");
	}

	/// <summary>A Bodyguard player starts with the agent it guards, which follows it.</summary>
	[Command]
	public void CmdStartWithFollowersBodyguard()
	{
		Vector2 pos = gc.tileInfo.FindLocationNearLocation(agent.tr.position, null);
		Agent guardedAgent = gc.spawnerMain.SpawnAgent(pos, null, "UpperCruster");
		if (guardedAgent != null)
		{
			guardedAgent.oma.bodyGuarded = true;
			guardedAgent.relationships.SetRelInitial(agent, "Aligned");
			guardedAgent.SetEmployer(agent);
		}
	}

	/// <summary>A MechPilot player starts with its empty mech beside it.</summary>
	[Command]
	public void CmdStartWithFollowersMech()
	{
		Vector2 pos = gc.tileInfo.FindLocationNearLocation(agent.tr.position, null);
		Agent mech = gc.spawnerMain.SpawnAgent(pos, null, "MechEmpty");
		if (mech != null)
		{
			mech.mechTiedToPlayer = agent.isPlayer;
		}
	}

	private void SpawnStartingFollower(string agentType)
	{
		Vector2 pos = gc.tileInfo.FindLocationNearLocation(agent.tr.position, null);
		Agent follower = gc.spawnerMain.SpawnAgent(pos, null, agentType);
		if (follower != null)
		{
			follower.relationships.SetRelInitial(agent, "Aligned");
			follower.SetEmployer(agent);
		}
	}

	[Command]
	public void CmdBodyguardedDialogue()
	{
		if (agent.employer != null)
		{
			BodyguardedDialogueLocal(agent.employer);
		}
	}

	/// <summary>A client asks which syringe colour holds which effect this run.</summary>
	[Command]
	public void CmdRetrieveSyringes()
	{
		string[] colorArray = new string[gc.syringeReferences.Count];
		string[] effectArray = new string[gc.syringeReferences.Count];
		for (int i = 0; i < gc.syringeReferences.Count; i++)
		{
			colorArray[i] = gc.syringeReferences[i].myColor;
			effectArray[i] = gc.syringeReferences[i].myEffect;
		}
		CallTargetRetrieveSyringes(base.connectionToClient, colorArray, effectArray);
	}

	/// <summary>A client entered a streamed chunk: the host sends what changed in it, or that nothing did.</summary>
	[Command]
	public void CmdStreamingLoadChunkWorldData(int chunkPosX, int chunkPosY)
	{
		Chunk chunk = null;
		for (int i = 0; i < gc.streamingWorldController.chunksLoaded.Count; i++)
		{
			Chunk loadedChunk = gc.streamingWorldController.chunksLoaded[i];
			if (loadedChunk != null && loadedChunk.chunkX == chunkPosX && loadedChunk.chunkY == chunkPosY)
			{
				chunk = loadedChunk;
				break;
			}
		}
		if (chunk == null)
		{
			return;
		}
		List<int> xList = new List<int>();
		List<int> yList = new List<int>();
		List<bool> deadList = new List<bool>();
		for (int j = 0; j < gc.agentList.Count; j++)
		{
			Agent chunkAgent = gc.agentList[j];
			if (chunkAgent.isPlayer == 0 && chunkAgent.startingChunk == chunk.chunkID && (chunkAgent.dead || chunkAgent.disappeared))
			{
				xList.Add(Mathf.RoundToInt(chunkAgent.originalSpawnerPos.x / 0.64f));
				yList.Add(Mathf.RoundToInt(chunkAgent.originalSpawnerPos.y / 0.64f));
				deadList.Add(true);
			}
		}
		if (xList.Count == 0)
		{
			CallRpcStreamingLoadChunkWorldDataUnmodified(chunkPosX, chunkPosY, chunk.chunkID);
			return;
		}
		CallRpcStreamingLoadChunkWorldDataAgent(chunkPosX, chunkPosY, chunk.chunkID, xList.ToArray(), yList.ToArray(), deadList.ToArray());
	}

	/// <summary>The client's player opened its quest sheet: its interface flag follows on the host where it has one.</summary>
	[Command]
	public void CmdOpenQuestSheet()
	{
		if (agent.mainGUI != null)
		{
			agent.mainGUI.openedQuestSheet = true;
		}
	}

	[Command]
	public void CmdCloseQuestSheet()
	{
		if (agent.mainGUI != null)
		{
			agent.mainGUI.openedQuestSheet = false;
		}
	}

	[Command]
	public void CmdSetBool(byte boolType, bool setting)
	{
		SetBoolLocal(boolType, setting);
		CallRpcSetBool(boolType, setting);
	}

	[Command]
	public void CmdSetString(byte stringType, string setting)
	{
		SetStringLocal(stringType, setting);
		CallRpcSetString(stringType, setting);
	}

	private void SetBoolLocal(byte boolType, bool setting)
	{
		switch (boolType)
		{
			case setBoolNotReadyToEnterLevel:
				agent.oma.notReadyToEnterLevel = setting;
				break;
			case setBoolHidden:
				agent.oma.hidden = setting;
				break;
			case setBoolSuperSpecial:
				agent.oma.superSpecialAbility = setting;
				break;
			case setBoolWalking:
				agent.walking = setting;
				agent.multWalking = setting;
				break;
		}
	}

	private void SetStringLocal(byte stringType, string setting)
	{
		int num = 0;
		if (stringType >= setStringStrength)
		{
			int.TryParse(setting, out num);
		}
		switch (stringType)
		{
			case setStringAddTrait:
				if (!agent.statusEffects.hasTrait(setting))
				{
					agent.statusEffects.AddTrait(setting);
				}
				break;
			case setStringRemoveTrait:
				if (agent.statusEffects.hasTrait(setting))
				{
					agent.statusEffects.RemoveTrait(setting, true);
				}
				break;
			case setStringStrength:
				agent.SetStrength(num);
				break;
			case setStringEndurance:
				agent.SetEndurance(num);
				break;
			case setStringAccuracy:
				agent.SetAccuracy(num);
				break;
			case setStringSpeed:
				agent.SetSpeed(num);
				break;
			case setStringHealthMax:
				agent.healthMax = (float)num;
				agent.oma.healthMax = num;
				break;
			case setStringSyncAngle:
				agent.syncAngle = num;
				break;
		}
	}

	[Command]
	public void CmdAddSpecialAbility(string abilityName)
	{
		agent.statusEffects.GiveSpecialAbility(abilityName);
	}

	/// <summary>A client asks for another agent's traits; the host answers that client only.</summary>
	[Command]
	public void CmdRetrieveTraits(NetworkInstanceId myAgentID)
	{
		Agent myAgent = FindServerAgent(myAgentID);
		if (myAgent == null)
		{
			return;
		}
		string[] traitArray = new string[myAgent.statusEffects.TraitList.Count];
		for (int i = 0; i < myAgent.statusEffects.TraitList.Count; i++)
		{
			traitArray[i] = myAgent.statusEffects.TraitList[i].traitName;
		}
		CallTargetRetrieveTraits(base.connectionToClient, myAgentID, traitArray);
	}
}
