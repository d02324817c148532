using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// The [ClientRpc] and [TargetRpc] bodies behind ObjectMult's Call* senders whose bodies were missing: the client
/// side mirror of what the server did. The host is also a client, so each body skips the work the server has done.
/// </summary>
public partial class ObjectMult : ObjectMultPlayfield
{
	/// <summary>Whether a mirrored action of this agent is for this client to repeat: not the server's, not its own.</summary>
	private bool MirrorsOnThisClient()
	{
		if (gc.serverPlayer || agent.localPlayer)
		{
			return false;
		}
		if (agent.oma != null && agent.oma.mindControlled && agent.mindControlAgent == gc.playerAgent)
		{
			return false;
		}
		return true;
	}

	[ClientRpc]
	public void RpcEquipItem(string itemName, bool sfx)
	{
		if (MirrorsOnThisClient())
		{
			EquipItemByName(itemName, null, sfx);
		}
	}

	[ClientRpc]
	public void RpcEquipItemWithContent(string itemName, string[] itemContent, bool sfx)
	{
		if (MirrorsOnThisClient())
		{
			EquipItemByName(itemName, itemContent, sfx);
		}
	}

	[ClientRpc]
	public void RpcEquipTossItem(string itemName, string spriteName, NetworkInstanceId hoistingObjectID)
	{
		if (MirrorsOnThisClient())
		{
			EquipTossItemLocal(spriteName, hoistingObjectID, false);
		}
	}

	[ClientRpc]
	public void RpcUnequipArmor()
	{
		if (MirrorsOnThisClient())
		{
			agent.inventory.UnequipArmor(false);
		}
	}

	[ClientRpc]
	public void RpcAttackMeleeObject(NetworkInstanceId attackObjectID, bool specialAbility, bool specialLunge)
	{
		if (!MirrorsOnThisClient())
		{
			return;
		}
		GameObject gameObject = ClientScene.FindLocalObject(attackObjectID);
		if (gameObject == null)
		{
			return;
		}
		PlayfieldObject attackObject = gameObject.GetComponent<PlayfieldObject>();
		if (attackObject == null)
		{
			return;
		}
		agent.melee.attackObject = attackObject;
		agent.melee.attackPosition = attackObject.tr.position;
		agent.melee.specialLunge = specialLunge;
		agent.melee.CheckAttack(false);
		agent.melee.attackObject = null;
	}

	[ClientRpc]
	public void RpcAttackMeleePos(Vector2 aimPosition, bool specialAbility, bool specialLunge)
	{
		if (!MirrorsOnThisClient())
		{
			return;
		}
		agent.melee.attackObject = null;
		agent.melee.attackPosition = aimPosition;
		agent.melee.specialLunge = specialLunge;
		agent.melee.CheckAttack(false);
	}

	[ClientRpc]
	public void RpcAttackProjectileObject(NetworkInstanceId attackObjectID, bool specialAbility, bool silenced, bool rubber, int bulletNetID, string bulletStatusEffect, int NPCAngle)
	{
		if (!MirrorsOnThisClient())
		{
			return;
		}
		GameObject gameObject = ClientScene.FindLocalObject(attackObjectID);
		if (gameObject == null)
		{
			return;
		}
		PlayfieldObject attackObject = gameObject.GetComponent<PlayfieldObject>();
		if (attackObject != null)
		{
			agent.gun.AimAt(attackObject.tr.position);
			AttackProjectilePos(attackObject.tr.position, specialAbility, silenced, rubber, bulletNetID, bulletStatusEffect);
		}
	}

	/// <summary>The saved state of a streamed chunk's agents: the ones marked dead or gone are removed on this client.</summary>
	[ClientRpc]
	public void RpcStreamingLoadChunkWorldDataAgent(int chunkPosX, int chunkPosY, int chunkID, int[] xArray, int[] yArray, bool[] deadArray)
	{
		if (gc.serverPlayer)
		{
			return;
		}
		for (int i = 0; i < xArray.Length && i < yArray.Length && i < deadArray.Length; i++)
		{
			if (!deadArray[i])
			{
				continue;
			}
			for (int j = gc.agentList.Count - 1; j >= 0; j--)
			{
				Agent chunkAgent = gc.agentList[j];
				if (chunkAgent.isPlayer == 0 && chunkAgent.startingChunk == chunkID && Mathf.RoundToInt(chunkAgent.originalSpawnerPos.x / 0.64f) == xArray[i] && Mathf.RoundToInt(chunkAgent.originalSpawnerPos.y / 0.64f) == yArray[i])
				{
					chunkAgent.DestroyMe();
				}
			}
		}
		StreamingChunkSeen(chunkID, new Vector2((float)chunkPosX, (float)chunkPosY));
	}

	/// <summary>The items lying in a streamed chunk, spawned on this client where the server has them.</summary>
	[ClientRpc]
	public void RpcStreamingLoadChunkWorldDataItem(int chunkPosX, int chunkPosY, int chunkID, float[] xArray, float[] yArray, string[] itemNameArray)
	{
		if (gc.serverPlayer)
		{
			return;
		}
		for (int i = 0; i < xArray.Length && i < yArray.Length && i < itemNameArray.Length; i++)
		{
			if (itemNameArray[i] != null && itemNameArray[i] != "")
			{
				gc.spawnerMain.SpawnItem(new Vector3(xArray[i], yArray[i], 0f), itemNameArray[i]);
			}
		}
		StreamingChunkSeen(chunkID, new Vector2((float)chunkPosX, (float)chunkPosY));
	}

	/// <summary>The lights of a streamed chunk: those destroyed on the server are turned off here.</summary>
	[ClientRpc]
	public void RpcStreamingLoadChunkWorldDataLight(int chunkPosX, int chunkPosY, int chunkID, int[] xArray, int[] yArray, bool[] destroyedArray)
	{
		if (gc.serverPlayer)
		{
			return;
		}
		bool anyDestroyed = false;
		for (int i = 0; i < destroyedArray.Length; i++)
		{
			if (destroyedArray[i])
			{
				anyDestroyed = true;
				break;
			}
		}
		if (anyDestroyed)
		{
			gc.tileInfo.TurnOffLights(chunkID, false);
		}
		StreamingChunkSeen(chunkID, new Vector2((float)chunkPosX, (float)chunkPosY));
	}

	[ClientRpc]
	public void RpcStreamingLoadChunkWorldDataUnmodified(int chunkPosX, int chunkPosY, int chunkID)
	{
		if (!gc.serverPlayer)
		{
			StreamingChunkSeen(chunkID, new Vector2((float)chunkPosX, (float)chunkPosY));
		}
	}

	[ClientRpc]
	public void RpcStreamingLoadedChunk(int chunkID, Vector2 chunkWorldPos)
	{
		if (!gc.serverPlayer)
		{
			StreamingChunkSeen(chunkID, chunkWorldPos);
		}
	}

	[ClientRpc]
	public void RpcStreamingDestroyedChunk(int chunkID, Vector2 chunkWorldPos)
	{
		if (gc.serverPlayer)
		{
			return;
		}
		int index = gc.streamingWorldController.clientLoadedChunkIDs.IndexOf(chunkID);
		if (index != -1)
		{
			gc.streamingWorldController.clientLoadedChunkIDs.RemoveAt(index);
			if (index < gc.streamingWorldController.clientLoadedChunkPositions.Count)
			{
				gc.streamingWorldController.clientLoadedChunkPositions.RemoveAt(index);
			}
		}
	}

	/// <summary>Records on this client that a streamed chunk is loaded on the server.</summary>
	private void StreamingChunkSeen(int chunkID, Vector2 chunkWorldPos)
	{
		if (!gc.streamingWorldController.clientLoadedChunkIDs.Contains(chunkID))
		{
			gc.streamingWorldController.clientLoadedChunkIDs.Add(chunkID);
			gc.streamingWorldController.clientLoadedChunkPositions.Add(chunkWorldPos);
		}
	}

	/// <summary>A bool of a streamed object changed on the server (value code 0: destroyed, 1: functional, 2: interactable).</summary>
	[ClientRpc]
	public void RpcModifyStreamingObjectRealBool(int streamingChunkObjectID, int valueCode, bool newVal)
	{
		if (gc.serverPlayer)
		{
			return;
		}
		for (int i = 0; i < gc.objectRealList.Count; i++)
		{
			ObjectReal objectReal = gc.objectRealList[i];
			if (objectReal.streamingChunkObjectID != streamingChunkObjectID)
			{
				continue;
			}
			if (valueCode == 0)
			{
				objectReal.destroyed = newVal;
			}
			else if (valueCode == 1)
			{
				objectReal.functional = newVal;
			}
			else if (valueCode == 2)
			{
				objectReal.interactable = newVal;
			}
			break;
		}
	}

	/// <summary>Locks or frees the gameplay buttons of this agent's player, on the machine that player sits at.</summary>
	[ClientRpc]
	public void RpcCantPressGameplayButtons(bool cantPress, string myType)
	{
		if (agent.localPlayer && !gc.serverPlayer)
		{
			gc.playerControl.SetCantPressGameplayButtons(myType, cantPress ? 1 : 0, agent.isPlayer - 1);
		}
	}

	/// <summary>A player left: this client frees the slot of that colour as the host did.</summary>
	[ClientRpc]
	public void RpcClearPlayerData(int playerColor)
	{
		if (gc.serverPlayer)
		{
			return;
		}
		int slot = playerColor - 1;
		NetworkManagerB nmB = gc.networkManagerB;
		if (slot < 0 || slot >= nmB.colorsAvailable.Count)
		{
			return;
		}
		nmB.colorsAvailable[slot] = true;
		if (slot < nmB.agentListSolid.Count)
		{
			nmB.agentListSolid[slot] = null;
		}
		if (slot < nmB.nextCharacter.Count)
		{
			nmB.nextCharacter[slot] = "";
		}
		if (slot < nmB.currentCharacter.Count)
		{
			nmB.currentCharacter[slot] = "";
		}
		if (slot < nmB.nextCharacterSuperSpecial.Count)
		{
			nmB.nextCharacterSuperSpecial[slot] = false;
		}
	}

	[ClientRpc]
	public void RpcSetBool(byte boolType, bool setting)
	{
		if (MirrorsOnThisClient())
		{
			SetBoolLocal(boolType, setting);
		}
	}

	[ClientRpc]
	public void RpcSetString(byte stringType, string setting)
	{
		if (MirrorsOnThisClient())
		{
			SetStringLocal(stringType, setting);
		}
	}

	/// <summary>The host lost a player; clients keep the id so its agent is let go quietly.</summary>
	[ClientRpc]
	public void RpcDisconnectNotify(string playerUniqueID)
	{
		if (!gc.serverPlayer && !gc.networkManagerB.disconnectingIDs.Contains(playerUniqueID))
		{
			gc.networkManagerB.disconnectingIDs.Add(playerUniqueID);
		}
	}

	[TargetRpc]
	public void TargetRetrieveTraits(NetworkConnection targetConnection, NetworkInstanceId myAgentID, string[] traitArray)
	{
		Agent myAgent = FindClientAgent(myAgentID);
		if (myAgent == null)
		{
			return;
		}
		for (int i = 0; i < traitArray.Length; i++)
		{
			if (traitArray[i] != null && traitArray[i] != "" && !myAgent.statusEffects.hasTrait(traitArray[i]))
			{
				myAgent.statusEffects.AddTrait(traitArray[i]);
			}
		}
	}

	/// <summary>The host is at the home base's character select: this client opens its own.</summary>
	[TargetRpc]
	public void TargetCheckIfOnHomeBaseCharacterSelect(NetworkConnection targetConnection)
	{
		if (!gc.serverPlayer && gc.mainGUI != null)
		{
			gc.sessionDataBig.mustSelectCharacter = true;
			gc.mainGUI.ShowCharacterSelect();
		}
	}

	[TargetRpc]
	public void TargetPlayerReady(NetworkConnection targetConnection)
	{
		gotPlayerReady = true;
	}

	[TargetRpc]
	public void TargetReadyForObjects(NetworkConnection targetConnection)
	{
		gotReadyForObjects = true;
	}

	/// <summary>With a new character every level, the host's picks for the four players.</summary>
	[TargetRpc]
	public void TargetSetNewCharacterEveryLevel(NetworkConnection targetConnection, string player1Char, string player2Char, string player3Char, string player4Char)
	{
		ObjectMult playerObjectMult = gc.playerAgent != null ? gc.playerAgent.objectMult : this;
		playerObjectMult.setNewChar1 = player1Char;
		playerObjectMult.setNewChar2 = player2Char;
		playerObjectMult.setNewChar3 = player3Char;
		playerObjectMult.setNewChar4 = player4Char;
	}

	[TargetRpc]
	public void TargetRetrieveSyringes(NetworkConnection targetConnection, string[] colorArray, string[] effectArray)
	{
		if (gc.serverPlayer)
		{
			return;
		}
		gc.syringeReferences.Clear();
		for (int i = 0; i < colorArray.Length && i < effectArray.Length; i++)
		{
			SyringeReference syringeReference = new SyringeReference();
			syringeReference.myColor = colorArray[i];
			syringeReference.myEffect = effectArray[i];
			gc.syringeReferences.Add(syringeReference);
		}
		gc.sessionData.syringeReferences = gc.syringeReferences;
	}

	/// <summary>Every player is dead (or one suicided): the game-over notice shows once.</summary>
	[ClientRpc]
	public void RpcAllDead(bool allDeadSetting)
	{
		ObjectMult playerObjectMult = gc.playerAgent != null ? gc.playerAgent.objectMult : this;
		bool wasAllDead = playerObjectMult.allDead;
		allDead = allDeadSetting;
		playerObjectMult.allDead = allDeadSetting;
		if (allDeadSetting && !wasAllDead && gc.mainGUI != null && gc.mainGUI.questNotification != null)
		{
			base.StartCoroutine(gc.mainGUI.questNotification.Dead());
		}
	}

	[ClientRpc]
	public void RpcBuildWall(Vector2 pos)
	{
		if (!gc.serverPlayer)
		{
			BuildWallLocal(pos);
		}
	}

	/// <summary>The server changes a remote player's health on that player's own machine.</summary>
	[ClientRpc]
	public void RpcChangeHealthFromServer(int healthNum)
	{
		if (agent.localPlayer && !gc.serverPlayer)
		{
			agent.statusEffects.ChangeHealth((float)healthNum);
		}
	}

	/// <summary>Whether the chosen characters exceed the limit; the host keeps the same record as the clients.</summary>
	[ClientRpc]
	public void RpcCharactersExceed(bool charactersExceed)
	{
		gc.sessionData.charactersExceed = charactersExceed;
	}

	[ClientRpc]
	public void RpcDestroyExtraLight()
	{
		if (!gc.serverPlayer && agent.extraLight != null)
		{
			Object.Destroy(agent.extraLight);
		}
	}

	/// <summary>The host recorded this agent's player as having finished the level.</summary>
	[ClientRpc]
	public void RpcFinishLevel()
	{
		if (!gc.serverPlayer)
		{
			agent.finishedLevel = true;
			agent.finishedLevelImmediate = true;
		}
	}

	[ClientRpc]
	public void RpcForceShowCharacterSelect()
	{
		if (!gc.serverPlayer && gc.mainGUI != null)
		{
			gc.mainGUI.ShowCharacterSelect();
		}
	}

	[ClientRpc]
	public void RpcIdentifySyringe(string syringeContents)
	{
		if (agent.localPlayer && !gc.serverPlayer && !gc.syringesIdentified.Contains(syringeContents))
		{
			gc.syringesIdentified.Add(syringeContents);
		}
	}

	[ClientRpc]
	public void RpcLevelTransition()
	{
		if (!gc.serverPlayer)
		{
			gc.levelTransition.ChangeLevel();
		}
	}

	/// <summary>The host suicided everyone: this agent's own player dies on its machine.</summary>
	[ClientRpc]
	public void RpcSuicide(bool demoOver)
	{
		if (gc.serverPlayer || !agent.localPlayer)
		{
			return;
		}
		gc.menuGUI.demoOver = demoOver;
		agent.finishedLevel = false;
		agent.finishedLevelImmediate = false;
		agent.finishedLevelImmediateMult = false;
		agent.fakeDead = false;
		agent.suicided = true;
		agent.SuicideMult();
	}
}
