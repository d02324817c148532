/*
 * Relays gameplay events between the host and clients: gang mugging and cop-bot accosting flags,
 * noise, agent and assassin spawning, object animations, sprite flashes, screen effects, lake tile
 * recoloring and the level-state handoff to a joining client. Requests from clients go through
 * [Command] methods that run on the server. Broadcasts from the server go through [ClientRpc] or
 * [TargetRpc] methods, and most of them skip the host (gc.serverPlayer) or the sending local
 * player. Animation and effect names are turned into small numbers before sending and turned back
 * on arrival. Lake recoloring and level-state replies wait for gc.loadComplete before they touch
 * the tilemap.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

public partial class ObjectMult : ObjectMultPlayfield
{
	/// <summary>
	/// Does nothing outside multiplayer. In multiplayer it broadcasts this agent's gang number, and
	/// each non-host client copies it onto its own players.
	/// </summary>
	public void SetGangMugging()
	{
		if (this.gc.multiplayerMode)
		{
			RpcSetGangMugging(this.agent.gang);
		}
	}

	[ClientRpc]
	public void RpcSetGangMugging(int myGang)
	{
		// A ClientRpc also runs on the host, so the host is skipped here and only remote clients
		// apply the change.
		if (!this.gc.serverPlayer)
		{
			this.agent.gang = myGang;
			// Every player agent gets the same gang number in gangMugging, not only the player
			// this ObjectMult belongs to.
			for (int i = 0; i < this.gc.playerAgentList.Count; i++)
			{
				this.gc.playerAgentList[i].gangMugging = myGang;
			}
		}
	}

	public void SetGangMuggingOff()
	{
		if (this.gc.multiplayerMode)
		{
			RpcSetGangMuggingOff();
		}
	}

	[ClientRpc]
	public void RpcSetGangMuggingOff()
	{
		if (!this.gc.serverPlayer)
		{
			// Zero is the value this method uses to clear gangMugging on every player.
			for (int i = 0; i < this.gc.playerAgentList.Count; i++)
			{
				this.gc.playerAgentList[i].gangMugging = 0;
			}
		}
	}

	public void SetCopBotAccosting()
	{
		if (this.gc.multiplayerMode)
		{
			RpcSetCopBotAccosting();
		}
	}

	[ClientRpc]
	public void RpcSetCopBotAccosting()
	{
		if (!this.gc.serverPlayer)
		{
			for (int i = 0; i < this.gc.playerAgentList.Count; i++)
			{
				// The accosting bot's ID is not sent as an argument. Each client reads agentID
				// from its own copy of this.agent, the object this RPC was invoked on.
				this.gc.playerAgentList[i].copBotAccosting = this.agent.agentID;
			}
		}
	}

	public void SetCopBotAccostingOff()
	{
		if (this.gc.multiplayerMode)
		{
			RpcSetCopBotAccostingOff();
		}
	}

	[ClientRpc]
	public void RpcSetCopBotAccostingOff()
	{
		if (!this.gc.serverPlayer)
		{
			for (int i = 0; i < this.gc.playerAgentList.Count; i++)
			{
				// Minus one is the value this method uses to clear copBotAccosting on every
				// player.
				this.gc.playerAgentList[i].copBotAccosting = -1;
			}
		}
	}

	/// <summary>
	/// The noise position is a Vector3, but CmdSpawnNoise takes a Vector2, so the z component is
	/// dropped by the implicit conversion. Unlike most senders in this file, this one does not
	/// check multiplayerMode.
	/// </summary>
	public void SpawnNoise(Vector3 noisePos, float noiseVolume, NetworkInstanceId sourceObjectID, string noiseType, NetworkInstanceId searchAgentSourceID, bool dontAttract, NetworkInstanceId targetAgentID)
	{
		Debug.Log("CmdSpawnNoise " + sourceObjectID.ToString() + " - " + noiseType + " - " + searchAgentSourceID.ToString() + " - " + targetAgentID.ToString());
		CmdSpawnNoise(noisePos, noiseVolume, sourceObjectID, noiseType, searchAgentSourceID, dontAttract, targetAgentID);
	}

	/// <summary>
	/// Runs on the server. Each NetworkInstanceId that is Invalid, or that names no object on the
	/// server, leaves its reference null. spawnerMain.SpawnNoise then receives null for that role.
	/// </summary>
	[Command]
	public void CmdSpawnNoise(Vector2 noisePos, float noiseVolume, NetworkInstanceId sourceObjectID, string noiseType, NetworkInstanceId searchAgentSourceID, bool dontAttract, NetworkInstanceId targetAgentID)
	{
		PlayfieldObject source = null;
		Agent searchAgentSource = null;
		Agent targetAgent = null;
		if (sourceObjectID != NetworkInstanceId.Invalid)
		{
			GameObject gameObject = NetworkServer.FindLocalObject(sourceObjectID);
			if (gameObject != null)
			{
				source = gameObject.GetComponent<PlayfieldObject>();
			}
		}
		if (searchAgentSourceID != NetworkInstanceId.Invalid)
		{
			GameObject gameObject2 = NetworkServer.FindLocalObject(searchAgentSourceID);
			if (gameObject2 != null)
			{
				searchAgentSource = gameObject2.GetComponent<Agent>();
			}
		}
		if (targetAgentID != NetworkInstanceId.Invalid)
		{
			GameObject gameObject3 = NetworkServer.FindLocalObject(targetAgentID);
			if (gameObject3 != null)
			{
				targetAgent = gameObject3.GetComponent<Agent>();
			}
		}
		this.gc.spawnerMain.SpawnNoise(noisePos, noiseVolume, source, noiseType, searchAgentSource, dontAttract, targetAgent);
	}

	[Command]
	public void CmdSpawnAgent(Vector2 spawnLocation, NetworkInstanceId cameFromAgentID, string agentType, string spawnType)
	{
		Agent cameFrom = null;
		// There is no Invalid check here. If the ID matches nothing, the lookup returns null and
		// cameFrom stays null.
		GameObject gameObject = NetworkServer.FindLocalObject(cameFromAgentID);
		if (gameObject != null)
		{
			cameFrom = gameObject.GetComponent<Agent>();
		}
		// The second argument is always passed as null from this path.
		this.gc.spawnerMain.SpawnAgent(spawnLocation, null, agentType, spawnType, cameFrom);
	}

	[Command]
	public void CmdSpawnAssassins(int myDebt)
	{
		Debug.Log("CmdSpawnAssassins " + this.ToString() + " - " + myDebt);
		// Spawns assassins on the server for this ObjectMult's agent, using the debt the client
		// computed.
		this.gc.loadLevel.SpawnAssassins(this.agent, myDebt, true);
	}

	[ClientRpc]
	public void RpcSpawnAssassins()
	{
		// Only the client that owns this agent acts. It must not have spawned assassins already,
		// and the AssassinsEveryLevel challenge must be inactive.
		if (!this.gc.serverPlayer && this.agent.localPlayer && !this.agent.clientSpawnedAssassins && !this.gc.challenges.Contains("AssassinsEveryLevel"))
		{
			this.SpawnAssassins();
		}
	}

	/// <summary>
	/// Computes the debt locally, then sets clientSpawnedAssassins before sending the command. A
	/// repeated RpcSpawnAssassins is then refused by the check in that RPC.
	/// </summary>
	public void SpawnAssassins()
	{
		int num = this.agent.CalculateDebt();
		Debug.Log("CmdSpawnAssassins " + this.ToString() + " - " + num);
		this.agent.clientSpawnedAssassins = true;
		CmdSpawnAssassins(num);
	}

	/// <summary>
	/// Converts the animation name to a number: "MachineOperate" gives 0, "MachineGoingToExplode"
	/// gives 1, and null or any other name also gives 0. The host broadcasts the number and a
	/// client sends it to the server. Neither caller plays the animation locally here.
	/// </summary>
	public void PlayObjectAnim(ObjectReal myObject, string animType)
	{
		int num = 0;
		string text = animType;
		if (text != null)
		{
			if (!(text == "MachineOperate"))
			{
				if (text == "MachineGoingToExplode")
				{
					num = 1;
				}
			}
			else
			{
				num = 0;
			}
		}
		if (this.gc.multiplayerMode)
		{
			if (this.gc.serverPlayer)
			{
				RpcPlayObjectAnim(myObject.objectNetID, num);
			}
			else
			{
				CmdPlayObjectAnim(myObject.objectNetID, num);
			}
		}
	}

	/// <summary>
	/// Reverse of the mapping in PlayObjectAnim. Any number other than 0 or 1 yields an empty
	/// string.
	/// </summary>
	private string GetAnimType(int animNum)
	{
		string result = "";
		switch (animNum)
		{
		case 0:
			result = "MachineOperate";
			break;
		case 1:
			result = "MachineGoingToExplode";
			break;
		}
		return result;
	}

	/// <summary>
	/// Runs on the server. It plays the animation there with this agent as the actor, and does not
	/// rebroadcast to other clients from here.
	/// </summary>
	[Command]
	public void CmdPlayObjectAnim(NetworkInstanceId objectID, int animNum)
	{
		GameObject gameObject = NetworkServer.FindLocalObject(objectID);
		if (gameObject != null)
		{
			ObjectReal component = gameObject.GetComponent<ObjectReal>();
			string animType = this.GetAnimType(animNum);
			component.PlayAnim(animType, this.agent);
		}
	}

	[ClientRpc]
	public void RpcPlayObjectAnim(NetworkInstanceId objectID, int animNum)
	{
		// Skips the host and the player who triggered the animation, since neither needs it
		// replayed.
		if (!this.gc.serverPlayer && !this.agent.localPlayer)
		{
			GameObject gameObject = ClientScene.FindLocalObject(objectID);
			if (gameObject != null)
			{
				ObjectReal component = gameObject.GetComponent<ObjectReal>();
				string animType = this.GetAnimType(animNum);
				component.PlayAnim(animType, this.agent);
			}
		}
	}

	/// <summary>
	/// Outside multiplayer nothing is sent. The host broadcasts directly, while a client goes
	/// through the server, which flashes its own copy and then broadcasts.
	/// </summary>
	public void AgentFlash()
	{
		if (this.gc.multiplayerMode)
		{
			if (this.gc.serverPlayer)
			{
				RpcAgentFlash();
			}
			else
			{
				CmdAgentFlash();
			}
		}
	}

	[Command]
	public void CmdAgentFlash()
	{
		// The host is skipped by RpcAgentFlash, so the server flashes its copy here before
		// broadcasting.
		this.agent.objectSprite.Flash();
		RpcAgentFlash();
	}

	[ClientRpc]
	public void RpcAgentFlash()
	{
		// The local player is excluded from the flash, as is the host, which already flashed in
		// CmdAgentFlash.
		if (!this.gc.serverPlayer && !this.agent.localPlayer)
		{
			this.agent.objectSprite.Flash();
		}
	}

	/// <summary>
	/// Maps effect names to bytes: "RadiationBlast" is 1, "Blindenizer" is 2 and "GiantExplosion"
	/// is 3. Null or any other name stays 0, which RpcScreenEffect ignores through its default
	/// case.
	/// </summary>
	public void SpawnScreenEffect(string effectName)
	{
		if (this.gc.multiplayerMode)
		{
			byte effectNameByte = 0;
			string text = effectName;
			if (text != null)
			{
				if (!(text == "RadiationBlast"))
				{
					if (!(text == "Blindenizer"))
					{
						if (text == "GiantExplosion")
						{
							effectNameByte = 3;
						}
					}
					else
					{
						effectNameByte = 2;
					}
				}
				else
				{
					effectNameByte = 1;
				}
			}
			if (this.gc.serverPlayer)
			{
				RpcScreenEffect(effectNameByte);
			}
			else
			{
				CmdScreenEffect(effectNameByte);
			}
		}
	}

	[Command]
	public void CmdScreenEffect(byte effectNameByte)
	{
		// The server only relays the byte. RpcScreenEffect does the work on clients.
		RpcScreenEffect(effectNameByte);
	}

	[ClientRpc]
	public void RpcScreenEffect(byte effectNameByte)
	{
		// The player who triggered the effect is excluded. Unlike the other RPCs here, the host is
		// not excluded.
		if (this.agent.localPlayer)
		{
			return;
		}
		switch (effectNameByte)
		{
		default:
			return;
		case 1:
			this.gc.levelFeelingsScript.HarmAtInterval();
			return;
		case 2:
			this.gc.mainGUI.fader.GetComponent<Fader>().FadeSplit();
			return;
		// Case 3 breaks out of the switch to play the giant bomb animation. All other cases return
		// before reaching that line.
		case 3:
			break;
		}
		this.gc.levelFeelingsScript.PlayGiantBombAnimation();
	}

	/// <summary>
	/// Copies the lake's water tile coordinates into an array and broadcasts them with the
	/// requested color. This reads gc.watersList[0], so that list must have at least one entry.
	/// </summary>
	public void ChangeLakeColor(Water myLake, string lakeColor)
	{
		if (this.gc.multiplayerMode)
		{
			Vector2[] array = new Vector2[myLake.waterTiles.Count];
			for (int i = 0; i < myLake.waterTiles.Count; i++)
			{
				array[i] = myLake.waterTiles[i];
			}
			// When the first water entry is marked as poisoning the whole level, a request for
			// "Clean" is sent as "Green" instead.
			if (this.gc.watersList[0].poisonedWholeLevel && lakeColor == "Clean")
			{
				lakeColor = "Green";
			}
			RpcChangeLakeColor(array, lakeColor);
		}
	}

	[ClientRpc]
	public void RpcChangeLakeColor(Vector2[] lakeArray, string lakeColor)
	{
		if (!this.gc.serverPlayer)
		{
			// Tiles may not exist yet while a client is still loading. In that case the change is
			// deferred to a coroutine instead of being applied now.
			if (this.gc.loadComplete)
			{
				this.ChangeLakeColorClient(lakeArray, lakeColor);
			}
			else
			{
				base.StartCoroutine(this.ChangeLakeColorClientWait(lakeArray, lakeColor, false));
			}
		}
	}

	/// <summary>
	/// Polls once per frame until loading completes. When setAtStart is false, as with every call
	/// in this file, it waits one more frame before recoloring.
	/// </summary>
	private IEnumerator ChangeLakeColorClientWait(Vector2[] changedLakeColorArray, string lakeColor, bool setAtStart)
	{
		while (!this.gc.loadComplete)
		{
			yield return null;
		}
		if (!setAtStart)
		{
			yield return null;
		}
		this.ChangeLakeColorClient(changedLakeColorArray, lakeColor);
		yield break;
	}

	/// <summary>
	/// Reads each tile index at layer 0 of tilemapFloors4 and shifts it by a fixed offset chosen by
	/// its current range. Tiles outside the listed ranges are left alone. Coordinates are truncated
	/// to ints.
	/// </summary>
	public void ChangeLakeColorClient(Vector2[] lakeArray, string lakeColor)
	{
		for (int i = 0; i < lakeArray.Length; i++)
		{
			int tile = this.gc.tileInfo.tilemapFloors4.GetTile((int)lakeArray[i].x, (int)lakeArray[i].y, 0);
			// Worked examples for "Clean": tile 780 becomes 692, and tile 1290 becomes 1030.
			if (lakeColor == "Clean")
			{
				if (tile >= 776 && tile <= 799)
				{
					this.gc.tileInfo.tilemapFloors4.SetTile((int)lakeArray[i].x, (int)lakeArray[i].y, 0, tile - 88);
				}
				else if (tile >= 1284 && tile <= 1303)
				{
					this.gc.tileInfo.tilemapFloors4.SetTile((int)lakeArray[i].x, (int)lakeArray[i].y, 0, tile - 260);
				}
			}
			else if (lakeColor == "Green")
			{
				if (tile >= 688 && tile <= 711)
				{
					this.gc.tileInfo.tilemapFloors4.SetTile((int)lakeArray[i].x, (int)lakeArray[i].y, 0, tile + 112);
				}
				else if (tile >= 776 && tile <= 799)
				{
					this.gc.tileInfo.tilemapFloors4.SetTile((int)lakeArray[i].x, (int)lakeArray[i].y, 0, tile + 24);
				}
			}
			else if (tile >= 688 && tile <= 711)
			{
				this.gc.tileInfo.tilemapFloors4.SetTile((int)lakeArray[i].x, (int)lakeArray[i].y, 0, tile + 88);
			}
			else if (tile >= 1024 && tile <= 1043)
			{
				this.gc.tileInfo.tilemapFloors4.SetTile((int)lakeArray[i].x, (int)lakeArray[i].y, 0, tile + 260);
			}
			else if (tile >= 800 && tile <= 823)
			{
				this.gc.tileInfo.tilemapFloors4.SetTile((int)lakeArray[i].x, (int)lakeArray[i].y, 0, tile - 24);
			}
		}
		// The tilemap is rebuilt once after all tiles are set, rather than once per tile.
		this.gc.tileInfo.tilemapFloors4.Build();
	}

	/// <summary>
	/// Sends every recorded lake color change: tile positions plus a parallel byte per tile.
	/// Position i pairs with byte i.
	/// </summary>
	public void ChangeLakeColor2()
	{
		if (this.gc.multiplayerMode)
		{
			Vector2[] array = new Vector2[this.gc.tileInfo.changedLakeColorTiles.Count];
			for (int i = 0; i < this.gc.tileInfo.changedLakeColorTiles.Count; i++)
			{
				array[i] = this.gc.tileInfo.changedLakeColorTiles[i];
			}
			byte[] array2 = new byte[this.gc.tileInfo.changedLakeColor.Count];
			for (int j = 0; j < this.gc.tileInfo.changedLakeColor.Count; j++)
			{
				array2[j] = this.gc.tileInfo.changedLakeColor[j];
			}
			RpcChangeLakeColor2(array, array2);
		}
	}

	[ClientRpc]
	public void RpcChangeLakeColor2(Vector2[] lakeArray, byte[] lakeArrayByte)
	{
		if (!this.gc.serverPlayer)
		{
			if (this.gc.loadComplete)
			{
				this.ChangeLakeColorClient2(lakeArray, lakeArrayByte);
			}
			else
			{
				// Same deferral as RpcChangeLakeColor: tiles are recolored only after the client
				// finishes loading.
				base.StartCoroutine(this.ChangeLakeColorClientWait2(lakeArray, lakeArrayByte, false));
			}
		}
	}

	private IEnumerator ChangeLakeColorClientWait2(Vector2[] changedLakeColorArray, byte[] changedLakeColorByteArray, bool setAtStart)
	{
		while (!this.gc.loadComplete)
		{
			yield return null;
		}
		if (!setAtStart)
		{
			yield return null;
		}
		this.ChangeLakeColorClient2(changedLakeColorArray, changedLakeColorByteArray);
		yield break;
	}

	/// <summary>
	/// Each tile's byte selects its branch. Byte 0 turns 790 into 702. Byte 2 turns 700 into 812 or
	/// 780 into 804. Any other byte turns 700 into 788 or 810 into 786. The byte array must be at
	/// least as long as lakeArray.
	/// </summary>
	public void ChangeLakeColorClient2(Vector2[] lakeArray, byte[] changedLakeColorByteArray)
	{
		for (int i = 0; i < lakeArray.Length; i++)
		{
			int tile = this.gc.tileInfo.tilemapFloors4.GetTile((int)lakeArray[i].x, (int)lakeArray[i].y, 0);
			if (changedLakeColorByteArray[i] == 0)
			{
				if (tile >= 776 && tile <= 799)
				{
					this.gc.tileInfo.tilemapFloors4.SetTile((int)lakeArray[i].x, (int)lakeArray[i].y, 0, tile - 88);
				}
			}
			else if (changedLakeColorByteArray[i] == 2)
			{
				if (tile >= 688 && tile <= 711)
				{
					this.gc.tileInfo.tilemapFloors4.SetTile((int)lakeArray[i].x, (int)lakeArray[i].y, 0, tile + 112);
				}
				else if (tile >= 776 && tile <= 799)
				{
					this.gc.tileInfo.tilemapFloors4.SetTile((int)lakeArray[i].x, (int)lakeArray[i].y, 0, tile + 24);
				}
			}
			else if (tile >= 688 && tile <= 711)
			{
				this.gc.tileInfo.tilemapFloors4.SetTile((int)lakeArray[i].x, (int)lakeArray[i].y, 0, tile + 88);
			}
			else if (tile >= 800 && tile <= 823)
			{
				this.gc.tileInfo.tilemapFloors4.SetTile((int)lakeArray[i].x, (int)lakeArray[i].y, 0, tile - 24);
			}
		}
		this.gc.tileInfo.tilemapFloors4.Build();
	}

	[Command]
	public void CmdRetrieveLoadLevelStuff()
	{
		Debug.Log(string.Concat(new object[]
		{
			"CmdRetrieveLoadLevelStuff ",
			this.agent,
			" - ",
			this.agent.playerUniqueID
		}));
		// Agents not marked verified get no level state. The request is logged and dropped.
		if (!this.agent.verifiedAgent)
		{
			Debug.Log("Agent Unverified: " + this.agent);
			return;
		}
		this.RetrieveLoadLevelStuff(base.connectionToClient);
	}

	/// <summary>
	/// The first true condition decides gameState. If the server is waiting for clients to exit the
	/// level, the agent is marked exited and gameState stays 0. Otherwise an active ending gives 4,
	/// all players dead gives 1, all finished gives 2, floor complete gives 3, and anything else
	/// gives 0.
	/// </summary>
	public void RetrieveLoadLevelStuff(NetworkConnection conn)
	{
		int gameState = 0;
		if (this.gc.networkManagerB.waitingForClientsToExitLevel)
		{
			this.agent.multExitedLevel = true;
		}
		else if (this.gc.ending.endingState != 0)
		{
			gameState = 4;
		}
		else if (this.gc.playerAgent.objectMult.allDead)
		{
			gameState = 1;
		}
		else if (this.gc.playerAgent.objectMult.finishedLevelAll)
		{
			gameState = 2;
		}
		else if (this.gc.quests.floorComplete)
		{
			gameState = 3;
		}
		// Snapshots the tileInfo lists into arrays at this moment, so the remote calls carry the
		// current state.
		Vector2[] array = new Vector2[this.gc.tileInfo.destroyedWalls.Count];
		Vector2[] array2 = new Vector2[this.gc.tileInfo.lakeTiles.Count];
		Vector2[] array3 = new Vector2[this.gc.tileInfo.lakeLightLocations.Count];
		Vector2[] array4 = new Vector2[this.gc.tileInfo.changedLakeColorTiles.Count];
		byte[] array5 = new byte[this.gc.tileInfo.changedLakeColor.Count];
		Vector2[] array6 = new Vector2[this.gc.tileInfo.waterTiles.Count];
		Vector2[] array7 = new Vector2[this.gc.tileInfo.oilTiles.Count];
		Vector2[] array8 = new Vector2[this.gc.tileInfo.oozeTiles.Count];
		Vector2[] array9 = new Vector2[this.gc.tileInfo.doorPositions.Count];
		Vector2[] array10 = new Vector2[this.gc.tileInfo.windowPositionsNS.Count];
		Vector2[] array11 = new Vector2[this.gc.tileInfo.windowPositionsEW.Count];
		string[] array12 = new string[this.gc.tileInfo.simpleObjects.Count];
		Vector2[] array13 = new Vector2[this.gc.tileInfo.simpleObjectPositions.Count];
		Vector2[] array14 = new Vector2[this.gc.tileInfo.bushShakingPositions.Count];
		int[] array15 = new int[this.gc.tileInfo.lightsOffList.Count];
		string[] array16 = new string[this.gc.challenges.Count];
		string userSetSeed = this.gc.sessionDataBig.userSetSeed;
		bool charactersExceed = this.gc.sessionData.charactersExceed;
		for (int i = 0; i < this.gc.tileInfo.destroyedWalls.Count; i++)
		{
			array[i] = this.gc.tileInfo.destroyedWalls[i];
		}
		for (int j = 0; j < this.gc.tileInfo.lakeTiles.Count; j++)
		{
			array2[j] = this.gc.tileInfo.lakeTiles[j];
		}
		for (int k = 0; k < this.gc.tileInfo.lakeLightLocations.Count; k++)
		{
			array3[k] = this.gc.tileInfo.lakeLightLocations[k];
		}
		for (int l = 0; l < this.gc.tileInfo.changedLakeColorTiles.Count; l++)
		{
			array4[l] = this.gc.tileInfo.changedLakeColorTiles[l];
		}
		for (int m = 0; m < this.gc.tileInfo.changedLakeColor.Count; m++)
		{
			array5[m] = this.gc.tileInfo.changedLakeColor[m];
		}
		for (int n = 0; n < this.gc.tileInfo.waterTiles.Count; n++)
		{
			array6[n] = this.gc.tileInfo.waterTiles[n];
		}
		for (int num = 0; num < this.gc.tileInfo.oilTiles.Count; num++)
		{
			array7[num] = this.gc.tileInfo.oilTiles[num];
		}
		for (int num2 = 0; num2 < this.gc.tileInfo.oozeTiles.Count; num2++)
		{
			array8[num2] = this.gc.tileInfo.oozeTiles[num2];
		}
		for (int num3 = 0; num3 < this.gc.tileInfo.doorPositions.Count; num3++)
		{
			array9[num3] = this.gc.tileInfo.doorPositions[num3];
		}
		for (int num4 = 0; num4 < this.gc.tileInfo.windowPositionsNS.Count; num4++)
		{
			array10[num4] = this.gc.tileInfo.windowPositionsNS[num4];
		}
		for (int num5 = 0; num5 < this.gc.tileInfo.windowPositionsEW.Count; num5++)
		{
			array11[num5] = this.gc.tileInfo.windowPositionsEW[num5];
		}
		for (int num6 = 0; num6 < this.gc.tileInfo.simpleObjects.Count; num6++)
		{
			array12[num6] = this.gc.tileInfo.simpleObjects[num6];
		}
		for (int num7 = 0; num7 < this.gc.tileInfo.simpleObjectPositions.Count; num7++)
		{
			array13[num7] = this.gc.tileInfo.simpleObjectPositions[num7];
		}
		for (int num8 = 0; num8 < this.gc.tileInfo.bushShakingPositions.Count; num8++)
		{
			array14[num8] = this.gc.tileInfo.bushShakingPositions[num8];
		}
		for (int num9 = 0; num9 < this.gc.tileInfo.lightsOffList.Count; num9++)
		{
			array15[num9] = this.gc.tileInfo.lightsOffList[num9];
		}
		for (int num10 = 0; num10 < this.gc.challenges.Count; num10++)
		{
			array16[num10] = this.gc.challenges[num10];
		}
		// networkConnectionList is indexed by playerColor minus one. If that lookup throws, the
		// catch block logs the same line without the connection entry.
		try
		{
			Debug.Log(string.Concat(new object[]
			{
				"TargetRetrieveLoadLevelStuff: ",
				conn,
				" - ",
				this.gc.networkManagerB.networkConnectionList[this.agent.playerColor - 1],
				" - ",
				this.agent
			}));
		}
		catch
		{
			Debug.Log(string.Concat(new object[]
			{
				"TargetRetrieveLoadLevelStuff: ",
				conn,
				" -  - ",
				this.agent
			}));
		}
		// The tile and lake state goes to conn. The slave-owner, quest and new-character messages
		// below go to connectionToClient.
		this.TargetRetrieveLoadLevelStuff3(conn, gameState, array, array2, array3, array4, array5);
		// For each agent that has slave owners, the client is sent the agent's network ID and the
		// network IDs of all its owners.
		for (int num11 = 0; num11 < this.gc.agentList.Count; num11++)
		{
			if (this.gc.agentList[num11].slaveOwners.Count > 0)
			{
				Agent agent = this.gc.agentList[num11];
				NetworkInstanceId[] array17 = new NetworkInstanceId[agent.slaveOwners.Count];
				for (int num12 = 0; num12 < agent.slaveOwners.Count; num12++)
				{
					array17[num12] = agent.slaveOwners[num12].objectNetID;
				}
				this.TargetRetrieveAllSlaveOwners(base.connectionToClient, agent.objectNetID, array17);
			}
		}
		// With no quests, the client is told right away that all quests have arrived. Otherwise
		// one message is sent per quest, and each carries the total quest count.
		if (this.gc.quests.unchangingQuestList.Count == 0)
		{
			this.TargetGotAllQuests(base.connectionToClient);
		}
		for (int num13 = 0; num13 < this.gc.quests.unchangingQuestList.Count; num13++)
		{
			Quest quest = this.gc.quests.unchangingQuestList[num13];
			string invItemName = "";
			string invItemName2 = "";
			string invItemName3 = "";
			int invItemCount = 0;
			int invItemCount2 = 0;
			// References a quest lacks are sent as Invalid IDs. Missing items become empty names
			// with a count of 0.
			NetworkInstanceId questGiverNetID = NetworkInstanceId.Invalid;
			NetworkInstanceId questEnderNetID = NetworkInstanceId.Invalid;
			NetworkInstanceId questTarget1NetID = NetworkInstanceId.Invalid;
			NetworkInstanceId questTarget2NetID = NetworkInstanceId.Invalid;
			NetworkInstanceId questTarget3NetID = NetworkInstanceId.Invalid;
			if (quest.startingItem1 != null)
			{
				invItemName = quest.startingItem1.invItemName;
				invItemCount = quest.startingItem1.invItemCount;
			}
			if (quest.reward1 != null)
			{
				invItemName2 = quest.reward1.invItemName;
				invItemCount2 = quest.reward1.invItemCount;
			}
			if (quest.targetItem != null)
			{
				invItemName3 = quest.targetItem.invItemName;
			}
			if (quest.questGiver != null)
			{
				questGiverNetID = quest.questGiver.objectNetID;
			}
			if (quest.questEnder != null)
			{
				questEnderNetID = quest.questEnder.objectNetID;
			}
			if (quest.questTarget1 != null)
			{
				questTarget1NetID = quest.questTarget1.objectNetID;
			}
			if (quest.questTarget2 != null)
			{
				questTarget2NetID = quest.questTarget2.objectNetID;
			}
			if (quest.questTarget3 != null)
			{
				questTarget3NetID = quest.questTarget3.objectNetID;
			}
			this.TargetRetrieveQuests(base.connectionToClient, this.gc.quests.unchangingQuestList.Count, quest.questType, questGiverNetID, questEnderNetID, questTarget1NetID, questTarget2NetID, questTarget3NetID, quest.questTargetName1, quest.questTargetName2, quest.questTargetName3, invItemName, invItemName2, invItemName3, quest.questSlotNum, invItemCount, invItemCount2, quest.chunkTarget, quest.chosenChunkID, quest.triggerPoint, quest.extraVar);
		}
		// The chosen new characters are sent only while the NewCharacterEveryLevel challenge is
		// active.
		if (this.gc.challenges.Contains("NewCharacterEveryLevel"))
		{
			this.TargetSetNewCharacterEveryLevel(base.connectionToClient, this.gc.playerAgent.objectMult.setNewChar1, this.gc.playerAgent.objectMult.setNewChar2, this.gc.playerAgent.objectMult.setNewChar3, this.gc.playerAgent.objectMult.setNewChar4);
		}
	}

	/// <summary>
	/// Runs only on the target client. The host returns immediately, and otherwise every argument
	/// is passed unchanged to the RetrieveLoadLevelStuff2 coroutine.
	/// </summary>
	[TargetRpc]
	public void TargetRetrieveLoadLevelStuff(NetworkConnection targetConnection, int gameState, Vector2[] destroyedWallArray, Vector2[] lakeArray, Vector2[] lakeLightArray, Vector2[] changedLakeColorArray, byte[] changedLakeColorByteArray, Vector2[] waterArray, Vector2[] oilArray, Vector2[] oozeArray, Vector2[] doorPositionsArray, Vector2[] windowPositionsNSArray, Vector2[] windowPositionsEWArray, string[] simpleObjectArray, Vector2[] simpleObjectPositionArray, Vector2[] bushShakingArray, int[] lightsOffArray, string[] challengesArray, string userSetSeed, bool charactersExceed, float stockPrice, bool hasLakes)
	{
		Debug.Log("TARGETRETRIEVELOADLEVELSTUFF " + this.gc.serverPlayer);
		if (this.gc.serverPlayer)
		{
			return;
		}
		base.StartCoroutine(this.RetrieveLoadLevelStuff2(targetConnection, gameState, destroyedWallArray, lakeArray, lakeLightArray, changedLakeColorArray, changedLakeColorByteArray, waterArray, oilArray, oozeArray, doorPositionsArray, windowPositionsNSArray, windowPositionsEWArray, simpleObjectArray, simpleObjectPositionArray, bushShakingArray, lightsOffArray, challengesArray, userSetSeed, charactersExceed, stockPrice, hasLakes));
	}

	/// <summary>
	/// Computes gameState with the same priority order as RetrieveLoadLevelStuff. It sends only the
	/// wall and lake arrays, back to the requesting client's connection.
	/// </summary>
	[Command]
	public void CmdRetrieveLoadLevelStuff3()
	{
		Debug.Log(string.Concat(new object[]
		{
			"CmdRetrieveLoadLevelStuff3 ",
			this.agent,
			" - ",
			this.agent.playerUniqueID
		}));
		int gameState = 0;
		if (this.gc.networkManagerB.waitingForClientsToExitLevel)
		{
			this.agent.multExitedLevel = true;
		}
		else if (this.gc.ending.endingState != 0)
		{
			gameState = 4;
		}
		else if (this.gc.playerAgent.objectMult.allDead)
		{
			gameState = 1;
		}
		else if (this.gc.playerAgent.objectMult.finishedLevelAll)
		{
			gameState = 2;
		}
		else if (this.gc.quests.floorComplete)
		{
			gameState = 3;
		}
		Vector2[] array = new Vector2[this.gc.tileInfo.destroyedWalls.Count];
		Vector2[] array2 = new Vector2[this.gc.tileInfo.lakeTiles.Count];
		Vector2[] array3 = new Vector2[this.gc.tileInfo.lakeLightLocations.Count];
		Vector2[] array4 = new Vector2[this.gc.tileInfo.changedLakeColorTiles.Count];
		byte[] array5 = new byte[this.gc.tileInfo.changedLakeColor.Count];
		for (int i = 0; i < this.gc.tileInfo.destroyedWalls.Count; i++)
		{
			array[i] = this.gc.tileInfo.destroyedWalls[i];
		}
		for (int j = 0; j < this.gc.tileInfo.lakeTiles.Count; j++)
		{
			array2[j] = this.gc.tileInfo.lakeTiles[j];
		}
		for (int k = 0; k < this.gc.tileInfo.lakeLightLocations.Count; k++)
		{
			array3[k] = this.gc.tileInfo.lakeLightLocations[k];
		}
		for (int l = 0; l < this.gc.tileInfo.changedLakeColorTiles.Count; l++)
		{
			array4[l] = this.gc.tileInfo.changedLakeColorTiles[l];
		}
		for (int m = 0; m < this.gc.tileInfo.changedLakeColor.Count; m++)
		{
			array5[m] = this.gc.tileInfo.changedLakeColor[m];
		}
		this.TargetRetrieveLoadLevelStuff3(base.connectionToClient, gameState, array, array2, array3, array4, array5);
	}

	/// <summary>
	/// The host ignores this reply. On a client, applying the state is handed to the
	/// RetrieveLoadLevelStuff3 coroutine.
	/// </summary>
	[TargetRpc]
	public void TargetRetrieveLoadLevelStuff3(NetworkConnection targetConnection, int gameState, Vector2[] destroyedWallArray, Vector2[] lakeArray, Vector2[] lakeLightArray, Vector2[] changedLakeColorArray, byte[] changedLakeColorByteArray)
	{
		Debug.Log("TARGETRETRIEVELOADLEVELSTUFF3 " + this.gc.serverPlayer);
		if (this.gc.serverPlayer)
		{
			return;
		}
		base.StartCoroutine(this.RetrieveLoadLevelStuff3(targetConnection, gameState, destroyedWallArray, lakeArray, lakeLightArray, changedLakeColorArray, changedLakeColorByteArray));
	}
}
