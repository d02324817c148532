/*
 * Streams a level's saved state from the server to a joining client in stages and rebuilds it
 * there. The client's stage-3 coroutine applies walls, lakes and lake lights and then sends
 * CmdRetrieveLoadLevelStuff4. The server copies its tile lists into arrays and answers only the
 * requesting connection, whose stage-4 coroutine applies liquids, doors and windows and then sends
 * CmdRetrieveLoadLevelStuff5 for simple objects, lights, challenges, session values and, in a
 * streaming world, loaded chunks. Each client stage first waits for loadLevel.readyForSetupMore2
 * and has a got-flag so a repeated delivery does nothing, and stage 5 waits on the setup flags
 * raised by stages 3 and 4 before starting WaitToSetupMore2. RetrieveLoadLevelStuff2 applies the
 * same data in one pass, RetrieveGameState2 moves the client into the server's game state, and the
 * quest RPCs rebuild the quest lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public partial class ObjectMult : ObjectMultPlayfield
{
	/// <summary>
	/// Runs on the server for the calling client. It copies each tileInfo list into an array of
	/// equal length, then replies over connectionToClient so only the requesting client receives
	/// the data. An empty list gives a zero-length array, and the client loops simply skip it.
	/// </summary>
	[Command]
	public void CmdRetrieveLoadLevelStuff4()
	{
		Debug.Log("CmdRetrieveLoadLevelStuff4 " + this.agent + " - " + this.agent.playerUniqueID);
		Vector2[] array = new Vector2[this.gc.tileInfo.waterTiles.Count];
		Vector2[] array2 = new Vector2[this.gc.tileInfo.oilTiles.Count];
		Vector2[] array3 = new Vector2[this.gc.tileInfo.oozeTiles.Count];
		Vector2[] array4 = new Vector2[this.gc.tileInfo.doorPositions.Count];
		Vector2[] array5 = new Vector2[this.gc.tileInfo.windowPositionsNS.Count];
		Vector2[] array6 = new Vector2[this.gc.tileInfo.windowPositionsEW.Count];
		for (int i = 0; i < this.gc.tileInfo.waterTiles.Count; i++)
		{
			array[i] = this.gc.tileInfo.waterTiles[i];
		}
		for (int i = 0; i < this.gc.tileInfo.oilTiles.Count; i++)
		{
			array2[i] = this.gc.tileInfo.oilTiles[i];
		}
		for (int i = 0; i < this.gc.tileInfo.oozeTiles.Count; i++)
		{
			array3[i] = this.gc.tileInfo.oozeTiles[i];
		}
		for (int i = 0; i < this.gc.tileInfo.doorPositions.Count; i++)
		{
			array4[i] = this.gc.tileInfo.doorPositions[i];
		}
		for (int i = 0; i < this.gc.tileInfo.windowPositionsNS.Count; i++)
		{
			array5[i] = this.gc.tileInfo.windowPositionsNS[i];
		}
		for (int i = 0; i < this.gc.tileInfo.windowPositionsEW.Count; i++)
		{
			array6[i] = this.gc.tileInfo.windowPositionsEW[i];
		}
		this.CallTargetRetrieveLoadLevelStuff4(base.connectionToClient, array, array2, array3, array4, array5, array6);
	}

	/// <summary>
	/// Client side of stage 4. The host returns at once because its tileInfo is the source of these
	/// arrays, so applying them again would spill and clear a second time; other clients hand the
	/// arrays to the RetrieveLoadLevelStuff4 coroutine.
	/// </summary>
	[TargetRpc]
	public void TargetRetrieveLoadLevelStuff4(NetworkConnection targetConnection, Vector2[] waterArray, Vector2[] oilArray, Vector2[] oozeArray, Vector2[] doorPositionsArray, Vector2[] windowPositionsNSArray, Vector2[] windowPositionsEWArray)
	{
		Debug.Log("TARGETRETRIEVELOADLEVELSTUFF4 " + this.gc.serverPlayer);
		if (this.gc.serverPlayer)
		{
			return;
		}
		base.StartCoroutine(this.RetrieveLoadLevelStuff4(waterArray, oilArray, oozeArray, doorPositionsArray, windowPositionsNSArray, windowPositionsEWArray));
	}

	/// <summary>
	/// Server side of stage 5. It gathers simple objects and their positions, bush-shaking
	/// positions, light ids to switch off and challenge names, plus the seed, charactersExceed,
	/// stockPrice and hasLakes values, and sends them only to the calling client.
	/// </summary>
	[Command]
	public void CmdRetrieveLoadLevelStuff5()
	{
		Debug.Log("CmdRetrieveLoadLevelStuff5 " + this.agent + " - " + this.agent.playerUniqueID);
		string[] array = new string[this.gc.tileInfo.simpleObjects.Count];
		Vector2[] array2 = new Vector2[this.gc.tileInfo.simpleObjectPositions.Count];
		Vector2[] array3 = new Vector2[this.gc.tileInfo.bushShakingPositions.Count];
		int[] array4 = new int[this.gc.tileInfo.lightsOffList.Count];
		string[] array5 = new string[this.gc.challenges.Count];
		string userSetSeed = this.gc.sessionDataBig.userSetSeed;
		bool charactersExceed = this.gc.sessionData.charactersExceed;
		for (int i = 0; i < this.gc.tileInfo.simpleObjects.Count; i++)
		{
			array[i] = this.gc.tileInfo.simpleObjects[i];
		}
		for (int i = 0; i < this.gc.tileInfo.simpleObjectPositions.Count; i++)
		{
			array2[i] = this.gc.tileInfo.simpleObjectPositions[i];
		}
		for (int i = 0; i < this.gc.tileInfo.bushShakingPositions.Count; i++)
		{
			array3[i] = this.gc.tileInfo.bushShakingPositions[i];
		}
		for (int i = 0; i < this.gc.tileInfo.lightsOffList.Count; i++)
		{
			array4[i] = this.gc.tileInfo.lightsOffList[i];
		}
		for (int i = 0; i < this.gc.challenges.Count; i++)
		{
			array5[i] = this.gc.challenges[i];
		}
		if (this.gc.streamingWorld)
		{
			// The chunk IDs and positions are filled from the same chunk at each index, so chunkID
			// i and worldChunkPos i stay paired on the wire.
			int[] array6 = new int[this.gc.streamingWorldController.chunksLoaded.Count];
			Vector2[] array7 = new Vector2[this.gc.streamingWorldController.chunksLoaded.Count];
			for (int i = 0; i < this.gc.streamingWorldController.chunksLoaded.Count; i++)
			{
				array6[i] = this.gc.streamingWorldController.chunksLoaded[i].chunkID;
				array7[i] = this.gc.streamingWorldController.chunksLoaded[i].worldChunkPos;
			}
			this.CallTargetRetrieveLoadLevelStuff5Streaming(base.connectionToClient, array, array2, array3, array4, array5, userSetSeed, charactersExceed, this.gc.sessionData.stockPrice, this.gc.loadLevel.hasLakes, array6, array7);
			// The return keeps the non-streaming RPC from also being sent after the streaming one.
			return;
		}
		this.CallTargetRetrieveLoadLevelStuff5(base.connectionToClient, array, array2, array3, array4, array5, userSetSeed, charactersExceed, this.gc.sessionData.stockPrice, this.gc.loadLevel.hasLakes);
	}

	/// <summary>
	/// The non-streaming entry passes null for both chunk arrays. RetrieveLoadLevelStuff5 reads
	/// them only when gc.streamingWorld is true, which is the case that receives the Streaming RPC
	/// instead.
	/// </summary>
	[TargetRpc]
	public void TargetRetrieveLoadLevelStuff5(NetworkConnection targetConnection, string[] simpleObjectArray, Vector2[] simpleObjectPositionArray, Vector2[] bushShakingArray, int[] lightsOffArray, string[] challengesArray, string userSetSeed, bool charactersExceed, float stockPrice, bool hasLakes)
	{
		this.RetrieveLoadLevelStuff5_1(targetConnection, simpleObjectArray, simpleObjectPositionArray, bushShakingArray, lightsOffArray, challengesArray, userSetSeed, charactersExceed, stockPrice, hasLakes, null, null);
	}

	[TargetRpc]
	public void TargetRetrieveLoadLevelStuff5Streaming(NetworkConnection targetConnection, string[] simpleObjectArray, Vector2[] simpleObjectPositionArray, Vector2[] bushShakingArray, int[] lightsOffArray, string[] challengesArray, string userSetSeed, bool charactersExceed, float stockPrice, bool hasLakes, int[] chunkIDArray, Vector2[] worldChunkPosArray)
	{
		this.RetrieveLoadLevelStuff5_1(targetConnection, simpleObjectArray, simpleObjectPositionArray, bushShakingArray, lightsOffArray, challengesArray, userSetSeed, charactersExceed, stockPrice, hasLakes, chunkIDArray, worldChunkPosArray);
	}

	/// <summary>
	/// This is the shared body of both stage-5 RPCs. The host returns, as its data is already
	/// local, and every other client starts the RetrieveLoadLevelStuff5 coroutine with the arrays
	/// unchanged.
	/// </summary>
	public void RetrieveLoadLevelStuff5_1(NetworkConnection targetConnection, string[] simpleObjectArray, Vector2[] simpleObjectPositionArray, Vector2[] bushShakingArray, int[] lightsOffArray, string[] challengesArray, string userSetSeed, bool charactersExceed, float stockPrice, bool hasLakes, int[] chunkIDArray, Vector2[] worldChunkPosArray)
	{
		Debug.Log("TARGETRETRIEVELOADLEVELSTUFF " + this.gc.serverPlayer);
		if (this.gc.serverPlayer)
		{
			return;
		}
		base.StartCoroutine(this.RetrieveLoadLevelStuff5(simpleObjectArray, simpleObjectPositionArray, bushShakingArray, lightsOffArray, challengesArray, userSetSeed, charactersExceed, stockPrice, hasLakes, chunkIDArray, worldChunkPosArray));
	}

	/// <summary>
	/// Single-pass variant that applies everything stages 3 to 5 split up, in the same order,
	/// guarded by retrievedLoadLevelStuff. Unlike the staged path it does not test streamingWorld
	/// or clientControlling, and it starts WaitToSetupMore2 directly rather than waiting on setup
	/// flags.
	/// </summary>
	private IEnumerator RetrieveLoadLevelStuff2(NetworkConnection targetConnection, int gameState, Vector2[] destroyedWallArray, Vector2[] lakeArray, Vector2[] lakeLightArray, Vector2[] changedLakeColorArray, byte[] changedLakeColorByteArray, Vector2[] waterArray, Vector2[] oilArray, Vector2[] oozeArray, Vector2[] doorPositionsArray, Vector2[] windowPositionsNSArray, Vector2[] windowPositionsEWArray, string[] simpleObjectArray, Vector2[] simpleObjectPositionArray, Vector2[] bushShakingArray, int[] lightsOffArray, string[] challengesArray, string userSetSeed, bool charactersExceed, float stockPrice, bool hasLakes)
	{
		Debug.Log(string.Concat(new string[]
		{
			"RetrieveLoadLevelStuff2 - ",
			gameState.ToString(),
			" - ",
			this.gc.loadLevel.readyForSetupMore2.ToString(),
			" - ",
			this.ToString()
		}));
		if (!this.retrievedLoadLevelStuff)
		{
			// The flag is set before the wait, so a second call that arrives while the first is
			// still waiting returns at once.
			this.retrievedLoadLevelStuff = true;
			// This yields once per frame, and nothing below runs until loadLevel sets
			// readyForSetupMore2.
			while (!this.gc.loadLevel.readyForSetupMore2)
			{
				yield return null;
			}
			Debug.Log("RetrieveLoadLevelStuff2 (2) - " + gameState.ToString() + " - " + destroyedWallArray.Length.ToString());
			this.gotGameState = true;
			// The game state is handled in its own coroutine, which waits separately for
			// gc.loadComplete, so the tile work below is not held up by it.
			base.StartCoroutine(this.RetrieveGameState2(gameState));
			for (int a = 0; a < destroyedWallArray.Length; a++)
			{
				this.gc.tileInfo.DestroyWallTileAtPosition(destroyedWallArray[a].x, destroyedWallArray[a].y, Vector3.zero, false, null, false, false, true, null, false);
			}
			for (int a = 0; a < lakeArray.Length; a++)
			{
				string text = "Water";
				if (this.gc.loadLevel.WaterToIce())
				{
					text = "Ice";
				}
				// The lake becomes Ice instead of Water when WaterToIce() is true. The received
				// position is multiplied by 0.64f, so (10, 5) becomes (6.4, 3.2).
				this.gc.tileInfo.CreateLakeTile(new Vector2(lakeArray[a].x * 0.64f, lakeArray[a].y * 0.64f), text);
			}
			for (int a = 0; a < lakeLightArray.Length; a++)
			{
				// Lake lights use the received coordinates unscaled, unlike lake tiles. Each light
				// gets scale 8, a fixed tint and the pointLightSpecial sprite, and its position is
				// also recorded in lakeLightLocations.
				LightReal lightReal = this.gc.spawnerMain.SpawnLightReal(new Vector3(lakeLightArray[a].x, lakeLightArray[a].y, 0f), null, 2);
				lightReal.name = "LakeLight";
				lightReal.tr.localScale = new Vector3(8f, 8f, 1f);
				lightReal.GetComponent<Light2D.LightSprite>().Color = new Color32(0, 213, byte.MaxValue, 85);
				lightReal.GetComponent<Light2D.LightSprite>().Sprite = lightReal.pointLightSpecial;
				this.gc.tileInfo.lakeLightLocations.Add(lakeLightArray[a]);
			}
			// Lake recoloring runs as a separate coroutine and is not awaited, so the liquids
			// below are spilled without waiting for it.
			base.StartCoroutine(this.ChangeLakeColorClientWait2(changedLakeColorArray, changedLakeColorByteArray, true));
			for (int a = 0; a < waterArray.Length; a++)
			{
				// Water, oil and ooze positions get the same 0.64f scaling as lake tiles before
				// being spilled.
				this.gc.tileInfo.SpillLiquid(new Vector2(waterArray[a].x * 0.64f, waterArray[a].y * 0.64f), "Water", false);
			}
			for (int a = 0; a < oilArray.Length; a++)
			{
				this.gc.tileInfo.SpillLiquid(new Vector2(oilArray[a].x * 0.64f, oilArray[a].y * 0.64f), "Oil", false);
			}
			for (int a = 0; a < oozeArray.Length; a++)
			{
				this.gc.tileInfo.SpillOoze(new Vector2(oozeArray[a].x * 0.64f, oozeArray[a].y * 0.64f));
			}
			for (int a = 0; a < doorPositionsArray.Length; a++)
			{
				// The kind string ("Door", "WindowNS", "WindowEW") selects what
				// ClearDoorWindowWalls clears, and these coordinates are passed unscaled.
				this.gc.loadLevel.ClearDoorWindowWalls("Door", doorPositionsArray[a].x, doorPositionsArray[a].y);
			}
			for (int a = 0; a < windowPositionsNSArray.Length; a++)
			{
				this.gc.loadLevel.ClearDoorWindowWalls("WindowNS", windowPositionsNSArray[a].x, windowPositionsNSArray[a].y);
			}
			for (int a = 0; a < windowPositionsEWArray.Length; a++)
			{
				this.gc.loadLevel.ClearDoorWindowWalls("WindowEW", windowPositionsEWArray[a].x, windowPositionsEWArray[a].y);
			}
			for (int a = 0; a < simpleObjectArray.Length; a++)
			{
				// Names and positions are appended to two separate lists in received order, so
				// index i of each still refers to the same object as on the server.
				this.gc.tileInfo.simpleObjects.Add(simpleObjectArray[a]);
			}
			for (int a = 0; a < simpleObjectPositionArray.Length; a++)
			{
				this.gc.tileInfo.simpleObjectPositions.Add(simpleObjectPositionArray[a]);
			}
			for (int a = 0; a < bushShakingArray.Length; a++)
			{
				this.gc.tileInfo.bushShakingPositions.Add(bushShakingArray[a]);
			}
			for (int a = 0; a < lightsOffArray.Length; a++)
			{
				this.gc.tileInfo.TurnOffLights(lightsOffArray[a], true);
			}
			// Both session challenge lists are emptied before refilling. Each name is added to
			// gc.challenges and gc.originalChallenges only if sessionDataBig.challenges does not
			// already hold it, and those two session fields are then set to the gc lists.
			this.gc.sessionDataBig.challenges.Clear();
			this.gc.sessionDataBig.originalChallenges.Clear();
			for (int a = 0; a < challengesArray.Length; a++)
			{
				if (!this.gc.sessionDataBig.challenges.Contains(challengesArray[a]))
				{
					this.gc.challenges.Add(challengesArray[a]);
					this.gc.originalChallenges.Add(challengesArray[a]);
					this.gc.sessionDataBig.challenges = this.gc.challenges;
					this.gc.sessionDataBig.originalChallenges = this.gc.originalChallenges;
				}
			}
			// SetDailyRunText runs both before and after the seed and session values are stored,
			// and only the second call sees the received userSetSeed.
			this.gc.SetDailyRunText();
			this.gc.sessionDataBig.userSetSeed = userSetSeed;
			this.gc.sessionData.charactersExceed = charactersExceed;
			this.gc.sessionData.stockPrice = stockPrice;
			this.gc.loadLevel.hasLakes = hasLakes;
			this.gc.SetDailyRunText();
			base.StartCoroutine(this.WaitToSetupMore2());
		}
		yield break;
	}

	private IEnumerator RetrieveLoadLevelStuff3(NetworkConnection targetConnection, int gameState, Vector2[] destroyedWallArray, Vector2[] lakeArray, Vector2[] lakeLightArray, Vector2[] changedLakeColorArray, byte[] changedLakeColorByteArray)
	{
		// This got-flag makes a repeated stage-3 delivery, such as one caused by a retry, a no-op.
		if (!this.gotLoadLevelStuff3)
		{
			this.gotLoadLevelStuff3 = true;
			Debug.Log(string.Concat(new string[]
			{
				"RetrieveLoadLevelStuff3 - ",
				gameState.ToString(),
				" - ",
				this.gc.loadLevel.readyForSetupMore2.ToString(),
				" - ",
				this.ToString()
			}));
			while (!this.gc.loadLevel.readyForSetupMore2)
			{
				yield return null;
			}
			Debug.Log("RetrieveLoadLevelStuff3 (2) - " + gameState.ToString() + " - " + destroyedWallArray.Length.ToString());
			this.gotGameState = true;
			base.StartCoroutine(this.RetrieveGameState2(gameState));
			// In a streaming world, destroyed walls are not applied from this array.
			if (!this.gc.streamingWorld)
			{
				for (int i = 0; i < destroyedWallArray.Length; i++)
				{
					this.gc.tileInfo.DestroyWallTileAtPosition(destroyedWallArray[i].x, destroyedWallArray[i].y, Vector3.zero, false, null, false, false, true, null, false);
				}
			}
			for (int i = 0; i < lakeArray.Length; i++)
			{
				string waterName = "Water";
				if (this.gc.loadLevel.WaterToIce())
				{
					waterName = "Ice";
				}
				this.gc.tileInfo.CreateLakeTile(new Vector2(lakeArray[i].x * 0.64f, lakeArray[i].y * 0.64f), waterName);
			}
			for (int i = 0; i < lakeLightArray.Length; i++)
			{
				LightReal newLight = this.gc.spawnerMain.SpawnLightReal(new Vector3(lakeLightArray[i].x, lakeLightArray[i].y, 0f), null, 2);
				newLight.name = "LakeLight";
				newLight.tr.localScale = new Vector3(8f, 8f, 1f);
				newLight.GetComponent<Light2D.LightSprite>().Color = new Color32(0, 213, byte.MaxValue, 85);
				newLight.GetComponent<Light2D.LightSprite>().Sprite = newLight.pointLightSpecial;
				this.gc.tileInfo.lakeLightLocations.Add(lakeLightArray[i]);
			}
			base.StartCoroutine(this.ChangeLakeColorClientWait2(changedLakeColorArray, changedLakeColorByteArray, true));
			// Stage 5 waits on this flag before it finishes loading.
			this.setupRetrieveLoadLevelStuff3 = true;
			// The request for stage 4 is sent only after the lakes are applied. The retry
			// coroutine runs on multFailSafes, so it belongs to that component rather than this
			// one.
			this.CallCmdRetrieveLoadLevelStuff4();
			this.gc.multFailSafes.StartCoroutine(this.gc.multFailSafes.RetryLoadLevelStuff4(this.agent));
		}
		yield break;
	}

	private IEnumerator RetrieveLoadLevelStuff4(Vector2[] waterArray, Vector2[] oilArray, Vector2[] oozeArray, Vector2[] doorPositionsArray, Vector2[] windowPositionsNSArray, Vector2[] windowPositionsEWArray)
	{
		if (!this.gotLoadLevelStuff4)
		{
			Debug.Log("RetrieveLoadLevelStuff4 - " + this.gc.loadLevel.readyForSetupMore2.ToString() + " - " + this.ToString());
			// The flag is set before the wait, so duplicate stage-4 replies that arrive while the
			// first is still waiting are ignored.
			this.gotLoadLevelStuff4 = true;
			while (!this.gc.loadLevel.readyForSetupMore2)
			{
				yield return null;
			}
			Debug.Log("RetrieveLoadLevelStuff4 (2)");
			for (int i = 0; i < waterArray.Length; i++)
			{
				this.gc.tileInfo.SpillLiquid(new Vector2(waterArray[i].x * 0.64f, waterArray[i].y * 0.64f), "Water", false);
			}
			for (int i = 0; i < oilArray.Length; i++)
			{
				this.gc.tileInfo.SpillLiquid(new Vector2(oilArray[i].x * 0.64f, oilArray[i].y * 0.64f), "Oil", false);
			}
			for (int i = 0; i < oozeArray.Length; i++)
			{
				this.gc.tileInfo.SpillOoze(new Vector2(oozeArray[i].x * 0.64f, oozeArray[i].y * 0.64f));
			}
			// In a streaming world, door and window walls are not cleared here.
			if (!this.gc.streamingWorld)
			{
				for (int i = 0; i < doorPositionsArray.Length; i++)
				{
					this.gc.loadLevel.ClearDoorWindowWalls("Door", doorPositionsArray[i].x, doorPositionsArray[i].y);
				}
				for (int i = 0; i < windowPositionsNSArray.Length; i++)
				{
					this.gc.loadLevel.ClearDoorWindowWalls("WindowNS", windowPositionsNSArray[i].x, windowPositionsNSArray[i].y);
				}
				for (int i = 0; i < windowPositionsEWArray.Length; i++)
				{
					this.gc.loadLevel.ClearDoorWindowWalls("WindowEW", windowPositionsEWArray[i].x, windowPositionsEWArray[i].y);
				}
			}
			// This marks stage 4 done for the wait in stage 5, then requests stage 5 with the same
			// failsafe pattern used in stage 3.
			this.setupRetrieveLoadLevelStuff4 = true;
			this.CallCmdRetrieveLoadLevelStuff5();
			this.gc.multFailSafes.StartCoroutine(this.gc.multFailSafes.RetryLoadLevelStuff5(this.agent));
		}
		yield break;
	}

	private IEnumerator RetrieveLoadLevelStuff5(string[] simpleObjectArray, Vector2[] simpleObjectPositionArray, Vector2[] bushShakingArray, int[] lightsOffArray, string[] challengesArray, string userSetSeed, bool charactersExceed, float stockPrice, bool hasLakes, int[] chunkIDArray, Vector2[] worldChunkPosArray)
	{
		if (!this.gotLoadLevelStuff5)
		{
			Debug.Log("RetrieveLoadLevelStuff5 - " + this.gc.loadLevel.readyForSetupMore2.ToString() + " - " + this.ToString());
			this.gotLoadLevelStuff5 = true;
			while (!this.gc.loadLevel.readyForSetupMore2)
			{
				yield return null;
			}
			Debug.Log("RetrieveLoadLevelStuff5 (2) - ");
			// In a streaming world, the chunk IDs and positions are merged into the client's
			// loaded sets, each added only if it is not already present. In that case simple
			// objects are skipped, and they are also skipped when gc.clientControlling is true.
			if (this.gc.streamingWorld)
			{
				for (int i = 0; i < chunkIDArray.Length; i++)
				{
					if (!this.gc.streamingWorldController.clientLoadedChunkIDs.Contains(chunkIDArray[i]))
					{
						this.gc.streamingWorldController.clientLoadedChunkIDs.Add(chunkIDArray[i]);
					}
				}
				for (int i = 0; i < worldChunkPosArray.Length; i++)
				{
					if (!this.gc.streamingWorldController.clientLoadedChunkPositions.Contains(worldChunkPosArray[i]))
					{
						this.gc.streamingWorldController.clientLoadedChunkPositions.Add(worldChunkPosArray[i]);
					}
				}
			}
			else if (!this.gc.clientControlling)
			{
				for (int i = 0; i < simpleObjectArray.Length; i++)
				{
					this.gc.tileInfo.simpleObjects.Add(simpleObjectArray[i]);
				}
				for (int i = 0; i < simpleObjectPositionArray.Length; i++)
				{
					this.gc.tileInfo.simpleObjectPositions.Add(simpleObjectPositionArray[i]);
				}
			}
			for (int i = 0; i < bushShakingArray.Length; i++)
			{
				this.gc.tileInfo.bushShakingPositions.Add(bushShakingArray[i]);
			}
			for (int i = 0; i < lightsOffArray.Length; i++)
			{
				this.gc.tileInfo.TurnOffLights(lightsOffArray[i], true);
			}
			// The challenge list is rebuilt the same way as in RetrieveLoadLevelStuff2.
			this.gc.sessionDataBig.challenges.Clear();
			this.gc.sessionDataBig.originalChallenges.Clear();
			for (int i = 0; i < challengesArray.Length; i++)
			{
				if (!this.gc.sessionDataBig.challenges.Contains(challengesArray[i]))
				{
					this.gc.challenges.Add(challengesArray[i]);
					this.gc.originalChallenges.Add(challengesArray[i]);
					this.gc.sessionDataBig.challenges = this.gc.challenges;
					this.gc.sessionDataBig.originalChallenges = this.gc.originalChallenges;
				}
			}
			this.gc.SetDailyRunText();
			this.gc.sessionDataBig.userSetSeed = userSetSeed;
			this.gc.sessionData.charactersExceed = charactersExceed;
			this.gc.sessionData.stockPrice = stockPrice;
			this.gc.loadLevel.hasLakes = hasLakes;
			this.gc.SetDailyRunText();
			// Setup continues only after stages 3 and 4 have both set their flags. The flags are
			// reset afterwards so a later load starts with them false.
			while (!this.setupRetrieveLoadLevelStuff3 || !this.setupRetrieveLoadLevelStuff4)
			{
				yield return null;
			}
			this.setupRetrieveLoadLevelStuff3 = false;
			this.setupRetrieveLoadLevelStuff4 = false;
			Debug.Log("Ready to WaitToSetupMore2");
			base.StartCoroutine(this.WaitToSetupMore2());
		}
		yield break;
	}

	/// <summary>
	/// Waits until gc.loadComplete is set, then puts the local agent into the server's game state:
	/// 1 kills the agent and shows the dead notice, 2 moves it to the exit and shows the stats
	/// screen, 3 only marks the floor complete, and 4 starts the ending. Any other value does
	/// nothing.
	/// </summary>
	public IEnumerator RetrieveGameState2(int gameState)
	{
		while (!this.gc.loadComplete)
		{
			yield return null;
		}
		Debug.Log("GameState: " + gameState.ToString());
		// A client still waiting for character selection is always treated as state 2, whatever
		// the server sent.
		if (this.gc.playerAgent.objectMult.waitingForClientCharacterSelection)
		{
			gameState = 2;
		}
		if (gameState == 1)
		{
			yield return new WaitForSeconds(1f);
			this.agent.SuicideMult();
			this.agent.stopTime = true;
			this.agent.fakeDead = false;
			base.StartCoroutine(this.gc.mainGUI.questNotification.Dead());
			this.allDead = true;
		}
		else if (gameState == 2)
		{
			yield return new WaitForSeconds(1f);
			// The agent is placed at the exit point's x and y but keeps its own z.
			this.agent.tr.position = new Vector3(this.gc.exitPoint.tr.position.x, this.gc.exitPoint.tr.position.y, this.agent.tr.position.z);
			this.gc.quests.floorComplete = true;
			this.agent.finishedLevel = true;
			this.agent.finishedLevelImmediate = true;
			this.agent.finishedLevelImmediateMult = true;
			this.gc.spawnerMain.SpawnParticleEffect("Spawn", this.agent.tr.position, 0f);
			this.gc.audioHandler.Play(this.agent, "Spawn");
			this.agent.GetComponent<CircleCollider2D>().enabled = false;
			this.agent.statusEffects.Disappear();
			this.CallCmdDisappearNoDead();
			this.agent.stopTime = true;
			this.agent.fakeDead = true;
			this.gc.playerAgent.mainGUI.statsScreenScript.dontGiveBonuses = true;
			base.StartCoroutine(this.gc.playerAgent.mainGUI.ShowStatsScreenDelayed());
			this.finishedLevelAll = true;
			// Every player agent is flagged fakeDead and finished, not only this one.
			for (int i = 0; i < this.gc.playerAgentList.Count; i++)
			{
				this.gc.playerAgentList[i].fakeDead = true;
				this.gc.playerAgentList[i].finishedLevel = true;
				this.gc.playerAgentList[i].finishedLevelImmediate = true;
			}
		}
		else if (gameState == 3)
		{
			// State 3 marks the floor complete with no delay and touches no agent.
			this.gc.quests.floorComplete = true;
		}
		else if (gameState == 4)
		{
			yield return new WaitForSeconds(1f);
			this.gc.quests.floorComplete = true;
			this.agent.finishedLevel = true;
			this.agent.finishedLevelImmediate = true;
			this.agent.finishedLevelImmediateMult = true;
			this.agent.stopTime = true;
			this.finishedLevelAll = true;
			this.gc.ending.enabled = true;
			// The loop finds the player nearest the first object named "Podium", and the break
			// stops after that podium. For example, players 3 and 7 units away give the one at 3.
			// A player farther than 9999, or no podium at all, leaves agent null, and then no
			// cinematic starts.
			float num = 9999f;
			Agent agent = null;
			for (int i = 0; i < this.gc.objectRealList.Count; i++)
			{
				if (this.gc.objectRealList[i].objectName == "Podium")
				{
					for (int j = 0; j < this.gc.playerAgentList.Count; j++)
					{
						float num2 = Vector2.Distance(this.gc.playerAgentList[j].tr.position, this.gc.objectRealList[i].tr.position);
						if (num2 < num)
						{
							num = num2;
							agent = this.gc.playerAgentList[j];
						}
					}
					break;
				}
			}
			if (agent != null)
			{
				this.gc.ending.StartCinematics(agent);
			}
		}
		yield break;
	}

	/// <summary>
	/// Tells a non-host client that every quest has been sent, by setting gotAllQuests.
	/// </summary>
	[TargetRpc]
	public void TargetGotAllQuests(NetworkConnection targetConnection)
	{
		if (this.gc.serverPlayer)
		{
			return;
		}
		this.gotAllQuests = true;
	}

	/// <summary>
	/// The server calls this once per quest. The host ignores it, and the first call while
	/// totalQuests is 0 allocates five four-entry retrieved flag arrays. Each quest is numbered
	/// from the questsRetrievedStarting counter in arrival order and added to both quest lists
	/// before its fields are filled; the IDs, items, counts and other values go to GotAllQuestsWait
	/// with the quest.
	/// </summary>
	[TargetRpc]
	public void TargetRetrieveQuests(NetworkConnection targetConnection, int totalNumQuests, string questType, NetworkInstanceId questGiverID, NetworkInstanceId questEnderID, NetworkInstanceId questTarget1ID, NetworkInstanceId questTarget2ID, NetworkInstanceId questTarget3ID, string questTargetName1, string questTargetName2, string questTargetName3, string startingItemName, string rewardItemName, string targetItemName, int questSlotNum, int startingItemCount, int rewardItemCount, int chunkTarget, int chosenChunkID, int triggerPoint, int extraVar)
	{
		if (this.gc.serverPlayer)
		{
			return;
		}
		if (this.totalQuests == 0)
		{
			this.retrievedQuestGiver = new bool[4];
			this.retrievedQuestEnder = new bool[4];
			this.retrievedQuestTarget1 = new bool[4];
			this.retrievedQuestTarget2 = new bool[4];
			this.retrievedQuestTarget3 = new bool[4];
		}
		// totalQuests is overwritten on every call with the server's total.
		this.totalQuests = totalNumQuests;
		Quest quest = new Quest();
		quest.questNum = this.questsRetrievedStarting;
		this.questsRetrievedStarting++;
		this.gc.quests.mainQuestList.Add(quest);
		this.gc.quests.unchangingQuestList.Add(quest);
		quest.questType = questType;
		quest.questTargetName1 = questTargetName1;
		quest.questTargetName2 = questTargetName2;
		quest.questTargetName3 = questTargetName3;
		quest.chunkTarget = chunkTarget;
		quest.chosenChunkID = chosenChunkID;
		base.StartCoroutine(this.GotAllQuestsWait(targetConnection, totalNumQuests, questType, questGiverID, questEnderID, questTarget1ID, questTarget2ID, questTarget3ID, questTargetName1, questTargetName2, questTargetName3, startingItemName, rewardItemName, targetItemName, questSlotNum, startingItemCount, rewardItemCount, chunkTarget, chosenChunkID, triggerPoint, extraVar, quest));
	}
}
