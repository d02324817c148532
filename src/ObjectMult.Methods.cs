using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// ObjectMult's helpers that the rest of the game calls: chat announcements, the agent's traits, effects and stats
/// sent to the other players, control hand-over, and the host's watch over the level's end (all dead, all finished).
/// </summary>
public partial class ObjectMult : ObjectMultPlayfield
{
	// Codes of the agent values its own client reports every tenth of a second (through CmdSetBool/CmdSetString).
	public const byte setBoolWalking = 4;
	public const byte setStringSyncAngle = 8;

	// Seconds the players still in the level get once someone has reached the exit.
	public const int finishLevelTimeoutFull = 30;
	public const int finishLevelTimeoutShort = 10;

	/// <summary>Runs every frame for each agent in multiplayer.</summary>
	public void UpdateObjectMult()
	{
		// Ages a batch of destroyed walls, so a batch that never got sent does not block the next one for long.
		if (destroyingWallsEndOfFrame)
		{
			timeDestroyingWallsEndOfFrame += Time.deltaTime;
		}
	}

	/// <summary>
	/// The net id of the client an action of this agent came from: the agent's own net id when it is this client's
	/// player, else Invalid (the server, NPCs and single player).
	/// </summary>
	public NetworkInstanceId IsFromClient()
	{
		if (gc.multiplayerMode && !gc.serverPlayer && agent.localPlayer)
		{
			return agent.objectNetID;
		}
		return NetworkInstanceId.Invalid;
	}

	/// <summary>The rich-text colour of a player's name in the chat: the colour of the player's indicator.</summary>
	public string GetChatPlayerColor(int playerColor)
	{
		switch (playerColor)
		{
			case 1:
				return "cyan";
			case 2:
				return "lime";
			case 3:
				return "magenta";
			case 4:
				return "yellow";
			default:
				return "white";
		}
	}

	/// <summary>An announcement about this agent's player, shown in every player's chat log.</summary>
	public void SendChatAnnouncement(string myMessage, string myMessage2, string myMessage3 = "", int myMessage4 = 0)
	{
		if (!gc.multiplayerMode)
		{
			return;
		}
		if (gc.serverPlayer)
		{
			CallRpcSendChatAnnouncement(myMessage, myMessage2, myMessage3, myMessage4);
		}
		else
		{
			CallCmdSendChatAnnouncement(myMessage, myMessage2, myMessage3, myMessage4);
		}
	}

	/// <summary>A shot at one aim point, as AttackProjectilePosMore does for several.</summary>
	public void AttackProjectilePos(Vector2 aimPosition, bool specialAbility, bool silenced, bool rubber, int bulletNetID, string bulletStatusEffect)
	{
		agent.melee.attackObject = null;
		agent.melee.attackPositionList.Add(aimPosition);
		agent.gun.bulletNetIDList.Add(bulletNetID);
		agent.gun.Shoot(specialAbility, silenced, rubber);
		agent.gun.bulletNetIDList.Clear();
		agent.melee.attackPositionList.Clear();
	}

	/// <summary>A special ability with no affected object.</summary>
	public void SpecialAbility(string myAction)
	{
		this.SpecialAbility(myAction, null);
	}

	/// <summary>Sends an effect added to this agent to the other side (see RemoveStatusEffect for the removal).</summary>
	public void AddStatusEffect(string statusEffectName, bool showText, Agent causingAgent, NetworkInstanceId cameFromClient, bool dontPrevent, int specificTime)
	{
		if (!gc.multiplayerMode || agent.isDummy)
		{
			return;
		}
		NetworkInstanceId causingAgentID = NetworkInstanceId.Invalid;
		if (causingAgent != null)
		{
			causingAgentID = causingAgent.objectNetID;
		}
		if (gc.serverPlayer)
		{
			CallRpcAddStatusEffect(statusEffectName, causingAgentID, showText, cameFromClient, dontPrevent, specificTime);
			return;
		}
		if (agent.objectMultAgent.isLocalPlayer && cameFromClient != NetworkInstanceId.Invalid)
		{
			CallCmdAddStatusEffect(statusEffectName, causingAgentID, showText, dontPrevent, specificTime);
		}
		else if (agent.isPlayer == 0 && causingAgent != null && causingAgent.localPlayer)
		{
			gc.playerAgent.objectMult.CallCmdAddStatusEffectNPC(agent.objectNetID, statusEffectName, causingAgentID, showText, dontPrevent, specificTime);
		}
	}

	/// <summary>A trait this player gained in play, for the other players' copies of the agent.</summary>
	public void AddTrait(string traitName)
	{
		SendAgentString(setStringAddTrait, traitName);
	}

	public void RemoveTrait(string traitName)
	{
		SendAgentString(setStringRemoveTrait, traitName);
	}

	public void SetStrength(int strengthNum)
	{
		SendAgentString(setStringStrength, strengthNum.ToString());
	}

	public void SetEndurance(int enduranceNum)
	{
		SendAgentString(setStringEndurance, enduranceNum.ToString());
	}

	public void SetAccuracy(int accuracyNum)
	{
		SendAgentString(setStringAccuracy, accuracyNum.ToString());
	}

	public void SetSpeed(int speedNum)
	{
		SendAgentString(setStringSpeed, speedNum.ToString());
	}

	/// <summary>The agent's maximum health went into its networked record; a player's also to the other players.</summary>
	public void ChangeHealthMax()
	{
		if (!gc.multiplayerMode || oma == null || agent.isDummy)
		{
			return;
		}
		if (gc.serverPlayer)
		{
			oma.healthMax = (int)agent.healthMax;
			if (agent.isPlayer != 0)
			{
				CallRpcSetString(setStringHealthMax, ((int)agent.healthMax).ToString());
			}
		}
		else if (agent.localPlayer)
		{
			CallCmdSetString(setStringHealthMax, ((int)agent.healthMax).ToString());
		}
	}

	/// <summary>The server sends a value of this agent to the clients; this client's own player sends it to the server.</summary>
	private void SendAgentString(byte stringType, string setting)
	{
		if (!gc.multiplayerMode || agent.isDummy)
		{
			return;
		}
		if (gc.serverPlayer)
		{
			CallRpcSetString(stringType, setting);
		}
		else if (agent.localPlayer)
		{
			CallCmdSetString(stringType, setting);
		}
	}

	/// <summary>Every 0.1 s (InvokeRepeating) the owner of this agent reports which way it faces.</summary>
	public void ProvideRotationToServer()
	{
		if (!gc.multiplayerMode || agent == null || agent.rb == null)
		{
			return;
		}
		// The facing byte runs 1-8 clockwise from north (see Movement.FindRotationFromByte).
		int angleByte = ((Mathf.RoundToInt((90f - agent.rb.rotation) / 45f) % 8) + 8) % 8 + 1;
		if (gc.serverPlayer)
		{
			agent.syncAngle = angleByte;
		}
		else if (agent.localPlayer && agent.syncAngle != angleByte)
		{
			agent.syncAngle = angleByte;
			CallCmdSetString(setStringSyncAngle, angleByte.ToString());
		}
	}

	/// <summary>Every 0.1 s a client reports whether its player is walking; the server owns everyone else's.</summary>
	public void ProvideWalkingToServer()
	{
		if (gc.multiplayerMode && !gc.serverPlayer && agent != null && agent.localPlayer && agent.multWalking != agent.walking)
		{
			agent.multWalking = agent.walking;
			CallCmdSetBool(setBoolWalking, agent.walking);
		}
	}

	/// <summary>The host hands a dead or mind-controlled NPC to the remote player in charge of it.</summary>
	public IEnumerator GiveClientControl(Agent clientAgent)
	{
		givingClientControl = true;
		// The remote player takes over once its client has seen the change.
		yield return new WaitForSeconds(0.2f);
		if (clientAgent != null && !clientAgent.localPlayer)
		{
			clientHasControl = true;
		}
		givingClientControl = false;
		giveClientControlCoroutine = null;
	}

	/// <summary>The host takes the agent back; when it is still alive its position is sent on from where the client left it.</summary>
	public void StopGiveClientControl(bool agentDead)
	{
		if (giveClientControlCoroutine != null)
		{
			base.StopCoroutine(giveClientControlCoroutine);
			giveClientControlCoroutine = null;
		}
		givingClientControl = false;
		clientHasControl = false;
		if (!agentDead && gc.serverPlayer && oma != null)
		{
			oma.NetworkmultPos = agent.tr.position;
		}
	}

	/// <summary>The player (this agent) speaks to the agent it bodyguards; from a client the host does it.</summary>
	public void BodyguardedDialogue(Agent bodyguardedAgent)
	{
		if (gc.multiplayerMode && !gc.serverPlayer)
		{
			CallCmdBodyguardedDialogue();
			return;
		}
		BodyguardedDialogueLocal(bodyguardedAgent);
	}

	/// <summary>The bodyguarded agent says what it needs, or its usual reply when it needs nothing.</summary>
	private void BodyguardedDialogueLocal(Agent bodyguardedAgent)
	{
		if (bodyguardedAgent.bodyguardedNeed != "")
		{
			bodyguardedAgent.SayDialogue("BodyguardedNeed" + bodyguardedAgent.bodyguardedNeed);
		}
		else
		{
			bodyguardedAgent.SayDialogue("InteractB");
		}
	}

	/// <summary>A client restoring its saved character sends the host what it carries.</summary>
	public void LoadSavedClient()
	{
		if (!gc.multiplayerMode || gc.serverPlayer || !agent.localPlayer)
		{
			return;
		}
		List<string> traitList = new List<string>();
		for (int i = 0; i < agent.statusEffects.TraitList.Count; i++)
		{
			traitList.Add(agent.statusEffects.TraitList[i].traitName);
		}
		List<string> statusEffectList = new List<string>();
		for (int j = 0; j < agent.statusEffects.StatusEffectList.Count; j++)
		{
			statusEffectList.Add(agent.statusEffects.StatusEffectList[j].statusEffectName);
		}
		List<string> invItemList = new List<string>();
		for (int k = 0; k < agent.inventory.InvItemList.Count; k++)
		{
			if (agent.inventory.InvItemList[k].invItemName != null && agent.inventory.InvItemList[k].invItemName != "")
			{
				invItemList.Add(agent.inventory.InvItemList[k].invItemName);
			}
		}
		CallCmdLoadSavedClient(agent.agentName, traitList.ToArray(), statusEffectList.ToArray(), invItemList.ToArray(), agent.oma.superSpecialAbility);
	}

	/// <summary>The host says every player is dead; the clients show the game-over notice.</summary>
	public void AllDead(bool allDeadSetting)
	{
		if (gc.multiplayerMode && gc.serverPlayer)
		{
			// The RPC reaches the host's own client too, which records it and shows the notice (RpcAllDead).
			CallRpcAllDead(allDeadSetting);
			return;
		}
		allDead = allDeadSetting;
	}

	/// <summary>The host watches, for the whole level, whether every player has died.</summary>
	public void WaitForEveryoneToDie()
	{
		base.StartCoroutine(WaitForEveryoneToDie2());
	}

	private IEnumerator WaitForEveryoneToDie2()
	{
		while (!gc.loadComplete)
		{
			yield return null;
		}
		while (!allDead)
		{
			yield return new WaitForSeconds(0.5f);
			if (gc.levelEnded || gc.playerAgentList.Count == 0)
			{
				continue;
			}
			bool everyoneDead = true;
			for (int i = 0; i < gc.playerAgentList.Count; i++)
			{
				Agent playerAgent = gc.playerAgentList[i];
				if ((!playerAgent.dead && !playerAgent.ghost) || playerAgent.resurrect || playerAgent.finishedLevel)
				{
					everyoneDead = false;
					break;
				}
			}
			if (everyoneDead)
			{
				AllDead(true);
			}
		}
	}

	/// <summary>
	/// The host watches, for the whole level, the players reaching the exit: the first one starts the countdown
	/// for the others, and once all are out finishedLevelAll is set.
	/// </summary>
	public IEnumerator WaitForEveryoneToFinishLevel()
	{
		while (!gc.loadComplete)
		{
			yield return null;
		}
		while (!finishedLevelAll)
		{
			yield return new WaitForSeconds(0.5f);
			int finishedCount = 0;
			for (int i = 0; i < gc.playerAgentList.Count; i++)
			{
				if (gc.playerAgentList[i].finishedLevel)
				{
					finishedCount++;
				}
			}
			if (finishedCount == 0)
			{
				continue;
			}
			if (finishedCount == gc.playerAgentList.Count)
			{
				finishedLevelAll = true;
			}
			else if (!startedWaitForEveryoneToFinishLevelTimeout)
			{
				WaitForEveryoneToFinishLevelTimeout(false);
			}
		}
	}

	/// <summary>
	/// The countdown for the players still in the level, held while a player waits on a vote. The last seconds show
	/// over this client's player; at zero the host counts everyone as finished.
	/// </summary>
	public IEnumerator WaitForEveryoneToFinishLevelTimeout2(bool fullTime)
	{
		int secondsLeft = fullTime ? finishLevelTimeoutFull : finishLevelTimeoutShort;
		while (secondsLeft > 0)
		{
			yield return new WaitForSeconds(1f);
			if (finishedLevelAll || gc.levelEnded)
			{
				yield break;
			}
			if (gc.playerAgent != null && gc.playerAgent.objectMult.pauseEndLevelCountdowns.Count > 0)
			{
				continue;
			}
			secondsLeft--;
			if (secondsLeft <= 5 && secondsLeft > 0 && gc.playerAgent != null && !gc.playerAgent.finishedLevel)
			{
				gc.spawnerMain.SpawnStatusText(gc.playerAgent, "Countdown", secondsLeft.ToString());
				gc.audioHandler.Play(gc.playerAgent, "Countdown");
			}
		}
		if (gc.playerAgent != null && !gc.playerAgent.finishedLevel)
		{
			gc.audioHandler.Play(gc.playerAgent, "CountdownEnd");
		}
		if (gc.serverPlayer)
		{
			for (int i = 0; i < gc.playerAgentList.Count; i++)
			{
				Agent playerAgent = gc.playerAgentList[i];
				if (!playerAgent.finishedLevel)
				{
					playerAgent.finishedLevel = true;
					playerAgent.finishedLevelImmediate = true;
					if (gc.multiplayerMode)
					{
						playerAgent.objectMult.CallRpcFinishLevel();
					}
				}
			}
			finishedLevelAll = true;
		}
	}

	/// <summary>Once a deselection has applied, the host checks the character limit again and tells everyone when it changed.</summary>
	private IEnumerator ExceedCheckLate()
	{
		yield return null;
		bool charactersExceed = gc.unlocks.CharactersExceed();
		if (charactersExceed != gc.sessionData.charactersExceed)
		{
			CallRpcCharactersExceed(charactersExceed);
		}
	}

	public void SpawnFire(PlayfieldObject myFire, Agent fireAgent, Vector2 firePos, GameObject burningObject, bool noObject, bool oilFire, bool neverGoOut)
	{
		this.SpawnFire(myFire as Fire, fireAgent, firePos, burningObject, noObject, oilFire, neverGoOut);
	}

	public void SpawnGas(PlayfieldObject myGas, PlayfieldObject gasObject, Vector2 gasPos, List<string> gasContents, Agent gasAgent)
	{
		this.SpawnGas(myGas as Gas, gasObject, gasPos, gasContents, gasAgent);
	}
}
