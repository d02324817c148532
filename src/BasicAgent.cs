/*
 * Creates one non-player agent for a spawner at a given position, after checking the level, the
 * tile and any saved streaming-world state. GetInfo must run first: Spawn relies on the
 * controller, level loader, tile info and walls tilemap that it caches. Spawn first rewrites the
 * requested agent name through a fixed chain of substitution rules, then takes an agent from the
 * pool or instantiates the prefab and copies spawner and chunk settings onto it. It then picks a
 * facing from nearby open tiles and the chunk's mirroring and rotation, registers the agent on the
 * network when in multiplayer, and marks the spawner as done. Every early exit except the missing
 * streaming tile array also sets spawner.spawned.
 */
using UnityEngine;
using UnityEngine.Networking;


public class BasicAgent : MonoBehaviour {

	private GameController gc;
	private GameResources gr;

	public RandomSelection rnd;

	public GameObject chunkPrefab;

	public LoadLevel loadLevel;
	public TileInfo tileInfo;
	public tk2dTileMap tilemapWalls;	//Tilemaps


	/// <summary>
	/// Pulls shared components from gc.scriptObject; Spawn overwrites tilemapWalls with the
	/// streaming tilemap when the world is streaming.
	/// </summary>
	public void GetInfo()	
	{
		this.gc = GameController.gameController;
		this.gr = this.gc.gameResources;

		this.rnd = this.gc.scriptObject.GetComponent<RandomSelection>();

		loadLevel = gc.scriptObject.GetComponent<LoadLevel>();
		tileInfo = gc.scriptObject.GetComponent<TileInfo>();

		tilemapWalls = tileInfo.tilemapWalls;

	}

	public void Spawn(SpawnerBasic spawner, string agentName, Vector2 myPos, Vector2 myScale, Chunk startingChunkReal)
	{
        if (gc.streamingWorld)
        {
            // The walls tilemap chosen here is the one the bounds check uses when the facing is
            // worked out below.
            tilemapWalls = gc.streamingWorldController.curStreamingTilemaps.tilemapWalls;
        }

         // Outside HomeBase only the server player creates agents; other peers just mark the
         // spawner done and create nothing.
         if ((!gc.serverPlayer && gc.levelType != "HomeBase"))
         {
             spawner.spawned = true;
             return;
         }


        // In a streaming world positions are shifted back by one tile (.64) on both axes before
        // the lookup; myPos gets the same shift below. Dangerous tiles block every agent but
        // Bouncer, while holes and tracks block all of them.
        TileData td = gc.tileInfo.GetTileData(gc.streamingWorld ? new Vector2(myPos.x - .64f, myPos.y - .64f) : myPos);
        if ((td.dangerousToWalk && (agentName != "Bouncer"))|| td.hole || td.tracks)
        {
            spawner.spawned = true;
            return;
        }

        if (gc.streamingWorld)
        {
            myPos = new Vector2(myPos.x - .64f, myPos.y - .64f);
        }
		// myPos is not changed after this point, so originalPosReal and startingPosition receive
		// the same shifted value.
		Vector2 originalPos = myPos;

        Chunk startChunk = startingChunkReal;

        SaveCharacterData scd = null;
        // Once a custom character matches, agentName becomes "Custom", so a later list entry can
        // only replace scd if its own name is "Custom".
        if(startChunk.customCharacterList != null)
        {
            for (int i = 0; i < startChunk.customCharacterList.Count; i++)
            {
                if(startChunk.customCharacterList[i].characterName == agentName)
                {
                    agentName = "Custom";
                    scd = startChunk.customCharacterList[i];
                }
            }
        }


        // In chunks that are not user-created, the new gangbanger looks for an agent of the other
        // gang from the same spawner chunk. At the first one found it has a 66% chance to join
        // that gang, and the search stops whether or not it switches. For example, a Gangbanger
        // spawning next to an existing GangbangerB becomes GangbangerB two times in three.
        if ((agentName == "Gangbanger") || agentName == "GangbangerB")				
		{
            if (startChunk.userCreated == false)
            {
                for (int i = 0; i < gc.agentList.Count; i++)		
                {
                    Agent a = gc.agentList[i];
                    if ((agentName == "Gangbanger" && a.agentName == "GangbangerB") || (agentName == "GangbangerB" && a.agentName == "Gangbanger"))
                    {
                        if (a.startingChunk == spawner.startingChunk)
                        {
                            if (gc.percentChance(66))
                            {
                                if (agentName == "Gangbanger")
                                {
                                    agentName = "GangbangerB";
                                }
                                else
                                {
                                    agentName = "Gangbanger";
                                }
                            }
                            break;
                        }
                    }
                }
            }
        }


		// CopB always becomes Cop2, and Cop becomes Cop2 under theme 4 or 5 or the
		// SupercopsReplaceCops challenge. A Cop2 made here can then become a Gangbanger, and so
		// still passes through the gang challenge rules below.
		if (agentName == "CopB") { agentName = "Cop2"; }
		else				
		{
			if (gc.levelTheme == 4)	{ if (agentName == "Cop") { agentName = "Cop2"; } }
			else if (gc.levelTheme == 5) { if (agentName == "Cop") { agentName = "Cop2"; } }
			else if(gc.challenges.Contains("SupercopsReplaceCops")) { if (agentName == "Cop") { agentName = "Cop2"; } }
		}

        //Replace Cop2 with Gangbanger
        if (agentName == "Cop2" && gc.loadLevel.replaceCopWithGangbanger) { agentName = "Gangbanger"; }


		// If one gang is banned, the agent becomes the other gang; if both are banned, it becomes
		// a random Hobo, DrugDealer or Thief. A DrugDealer picked here still faces the cap check
		// that follows.
		if (agentName == "Gangbanger" || agentName == "GangbangerB")				
		{
			if (gc.challenges.Contains("NoGangbangers") && !gc.challenges.Contains("NoGangbangersB")) { agentName = "GangbangerB"; }
			else if (!gc.challenges.Contains("NoGangbangers") && gc.challenges.Contains("NoGangbangersB")) { agentName = "Gangbanger"; }
			else if (gc.challenges.Contains("NoGangbangers") && gc.challenges.Contains("NoGangbangersB"))
			{
				agentName = gc.Choose("Hobo", "DrugDealer", "Thief");
			}
		}


		// Counts non-player DrugDealers already in gc.agentList. Once there are two or more, the
		// new one becomes a Hobo unless the spawner has an owner and the chunk is a DrugDen. For
		// example, with two dealers present and ownerID 0, the result is a Hobo.
		if(agentName == "DrugDealer")
		{
            if (startChunk.userCreated == false)
            {
                int numDrugDealers = 0;
                for (int i = 0; i < gc.agentList.Count; i++)
                {
                    if (gc.agentList[i].agentName == "DrugDealer" && gc.agentList[i].isPlayer == 0)
                    {
                        numDrugDealers++;
                    }
                }
                if (numDrugDealers >= 2)
                {
                    if (spawner.ownerID == 0 || startChunk.description != "DrugDen")
                    {
                        agentName = "Hobo";
                    }
                }
            }
		}


		// Guards upgrade to Guard2 from endless level 10 in normal games, or from level 7 under
		// QuickGame.
		if(gc.challenges.Contains("QuickGame") == false && gc.sessionDataBig.curLevelEndless > 9)
		{
			if (agentName == "Guard") { agentName = "Guard2"; }
		}
		else if(gc.challenges.Contains("QuickGame") == true && gc.sessionDataBig.curLevelEndless > 6)
		{
			if (agentName == "Guard") { agentName = "Guard2"; }
		}



		//Spawn
		Vector3 pos = new Vector3(myPos.x, myPos.y, 0f);		

		GameObject agentGO = null;
		// Pooled agents are fetched by name from the pool scene; otherwise the single generic
		// agent prefab is instantiated at pos with no rotation.
		if(gc.agentPools)
		{
			agentGO = gc.poolsScene.SpawnAgent(agentName, pos);
		}
		else
		{
			agentGO = (GameObject)GameObject.Instantiate(loadLevel.agentPrefab, pos, Quaternion.Euler(0, 0, 0));
		}
		Agent agent = agentGO.GetComponent<Agent>();

		//Set Agent attributes
		agentGO.name = agentName + " (" + agent.UID + ")";

        // scd is non-null here, because agentName can only be "Custom" after a custom-list match.
        if (agentName == "Custom")
        {
            agent.customCharacterData = scd;
        }

		agent.agentName = agentName;
        agent.objectName = agentName;		//Assuming no name change

		agent.mult_NotPlayer = false;

		// ownedByID is used only when the spawner has no ownerID of its own.
		if (spawner.ownedByID != 0 && spawner.ownerID == 0)
		{
			agent.ownerID = spawner.ownedByID;
		}
		else
		{
			agent.ownerID = spawner.ownerID;
		}

		agent.SetDefaultGoal(spawner.defaultGoal);

		agent.patrolNum = spawner.patrolNum;

		agent.startingChunk = spawner.startingChunk;
		agent.curChunk = spawner.startingChunk;
		agent.startingChunkReal = startChunk;		//use startChunk b/c can change after spawning in streaming world
		if(agent.startingChunkReal != null) { agent.hasStartingChunkReal = true; }
		agent.startingChunkRealDescription = startChunk.description;		//only used for streaming chunks so won't change
		agent.startingSector = startChunk.sector;		//use startChunk.sector b/c chunk can be changed by a streaming world chunk


		agent.chunkFunctionType = startChunk.functionType;

		agent.startingPosition = myPos;
        agent.originalPosReal = originalPos;

		agent.scenarioChoice = spawner.scenarioChoice;

		agent.extraVar = spawner.extraVar;
        // Any exception from these copies is discarded, so spawning continues with whichever
        // strings were already set.
        try
        {
            agent.extraVarString = spawner.extraVarString;
            agent.extraVarString2 = spawner.extraVarString2;
            agent.extraVarString3 = spawner.extraVarString3;
            agent.extraVarString4 = spawner.extraVarString4;
        }
        catch
        {

        }

		agent.oma.modProtectsProperty = spawner.protectsProperty;
		agent.important = spawner.important;

		agent.spawnedInChunk = true;


        // Matches the agent to its saved record in the streaming world, if one exists.
        if (gc.streamingWorld)       //StreamingWorld
        {
            int agentElement = -99;
            WorldDataAgent worldDataAgent = null;


            // Rounds the position to the nearest tile index. For example, x = 1.0 gives (1.32)/.64
            // ≈ 2.06, which truncates to 2.
            int tileArrayX = (int)((myPos.x + .32f) / .64f);
            int tileArrayY = (int)((myPos.y + .32f) / .64f);

            // The fallback lookups try (x, y), (x-1, y), (x, y-1) and then (x-1, y-1), reading the
            // result from the shared curStreamingTileArray. If all four are null, it logs and
            // returns with the agent already created and the spawner not marked.
            gc.tileInfo.GetTileArray(tileArrayX, tileArrayY);
            if (gc.tileInfo.curStreamingTileArray == null)
            {
                tileArrayX -= 1;
                gc.tileInfo.GetTileArray(tileArrayX, tileArrayY);
                if (gc.tileInfo.curStreamingTileArray == null)
                {
                    tileArrayX += 1;
                    tileArrayY -= 1;
                    gc.tileInfo.GetTileArray(tileArrayX, tileArrayY);
                    if (gc.tileInfo.curStreamingTileArray == null)
                    {
                        tileArrayX -= 1;
                        gc.tileInfo.GetTileArray(tileArrayX, tileArrayY);
                        if (gc.tileInfo.curStreamingTileArray == null)
                        {
                            Debug.LogError("Error spawning BasicAgent: " + agentName + " - " + tileArrayX + "," + tileArrayY);
                            return;
                        }
                    }
                }
            }
            StreamingTileArray tileArray = gc.tileInfo.curStreamingTileArray;

            TileData curTileData32 = gc.tileInfo.GetTileData32(myPos);		//Call GetTileData32 because static object may not be residing on tilemap, so GetTileData will be wrong
            Vector2 spawnerPos = new Vector2(curTileData32.posX, curTileData32.posY);
            agent.originalSpawnerPos = spawnerPos;
            // agentElement keeps -99 as a "no saved record" marker; otherwise LoadWorldData
            // restores the agent's saved state, which can include it being dead.
            worldDataAgent = gc.saveLoadStreaming.GetChunkWorldDataAgent((int)tileArray.worldChunkPos.x, (int)tileArray.worldChunkPos.y);
            if (worldDataAgent != null)
            {
                agentElement = gc.saveLoadStreaming.GetObjectElementInWorldDataAgent(worldDataAgent, curTileData32.posX, curTileData32.posY);
            }

            //Since agents are added on initial load in previsual... MAKE SURE previsual is usually being used!!!
            if (agentElement != -99)
            {
                agent.LoadWorldData(worldDataAgent, agentElement);
            }


            agent.streamingChunkObjectID = gc.streamingWorldController.streamingChunkObjectID;      //Only when it's initially added
            // Clears the shared tile array so the next spawn's null checks reflect only its own
            // lookup.
            gc.tileInfo.curStreamingTileArray = null;

            // Adds the agent to the controller's list of agents in the current streaming chunk.
            gc.streamingWorldController.agentsInChunkList.Add(agent);
        }

        //Set Traversable
        agent.SetTraversable("Normal");

		//Scaled Downn
		if (gc.scaledDown)		//Scale down
		{
			// Shrinks the agent to two thirds of its size in scaled-down mode.
			agent.tr.localScale = new Vector3(.66f, .66f, 1f);
		}




		//First Pass Sprite Direction
		int angle = 0;
		string dir = "";

		// An empty direction is derived from the real tiles around the agent. skipRotations is set
		// so that the chunk mirroring and rotation below are not applied on top. Tile coordinates
		// above 157 count as out of bounds, and the agent is destroyed.
		if (spawner.direction == "")
		{
			spawner.skipRotations = true;
			int tileTypeX, tileTypeY;

            tilemapWalls.GetTileAtPosition(new Vector2(myPos.x, myPos.y), out tileTypeX, out tileTypeY);
            if(tileTypeX > 157 || tileTypeY > 157)
            {
                Debug.LogError(agent + " out of bounds in " + agent.startingChunkReal);
                spawner.spawned = true;
                agent.DestroyMe();
                return;
            }

            //Tile Data rather than LoadLevel.wallTypes
            if ((int)tileInfo.GetTileData(new Vector2(myPos.x, myPos.y + .64f)).wallMaterial == 0 && (int)tileInfo.GetTileData(new Vector2(myPos.x, myPos.y + 1.28f)).wallMaterial == 0)
			{
				spawner.direction += "N";
			}
			if ((int)tileInfo.GetTileData(new Vector2(myPos.x, myPos.y - .64f)).wallMaterial == 0 && (int)tileInfo.GetTileData(new Vector2(myPos.x, myPos.y - 1.28f)).wallMaterial == 0)
			{
				spawner.direction += "S";
			}
			if ((int)tileInfo.GetTileData(new Vector2(myPos.x + .64f, myPos.y)).wallMaterial == 0 && (int)tileInfo.GetTileData(new Vector2(myPos.x + 1.28f, myPos.y)).wallMaterial == 0)
			{
				spawner.direction += "E";
			}
			if ((int)tileInfo.GetTileData(new Vector2(myPos.x - .64f, myPos.y)).wallMaterial == 0 && (int)tileInfo.GetTileData(new Vector2(myPos.x - 1.28f, myPos.y)).wallMaterial == 0)
			{
				spawner.direction += "W";
			}

			if (spawner.direction == "")
			{
				if ((int)tileInfo.GetTileData(new Vector2(myPos.x, myPos.y + .64f)).wallMaterial == 0) { spawner.direction += "N"; }
				if ((int)tileInfo.GetTileData(new Vector2(myPos.x, myPos.y - .64f)).wallMaterial == 0) { spawner.direction += "S"; }
				if ((int)tileInfo.GetTileData(new Vector2(myPos.x + .64f, myPos.y)).wallMaterial == 0) { spawner.direction += "E"; }
				if ((int)tileInfo.GetTileData(new Vector2(myPos.x - .64f, myPos.y)).wallMaterial == 0) { spawner.direction += "W"; }
			}
		}

		// A multi-letter direction is resolved by a uniform random pick among its letters. "NSEW",
		// an empty string or any unlisted value falls to the default, which picks among all four.
		switch (spawner.direction)		//Will be 1 letter unless loading in, then can be more
		{
			case "N": dir = "N"; break;
			case "S": dir = "S"; break;
			case "E": dir = "E"; break;
			case "W": dir = "W"; break;
			case "NSE": { switch (Random.Range(0, 3)) { case 0: dir = "N"; break; case 1: dir = "S"; break; case 2: dir = "E"; break; default: dir = "N"; break; } } break;	//Random each load
			case "NSW": { switch (Random.Range(0, 3)) { case 0: dir = "N"; break; case 1: dir = "S"; break; case 2: dir = "W"; break; default: dir = "N"; break; } } break;
			case "NEW": { switch (Random.Range(0, 3)) { case 0: dir = "N"; break; case 1: dir = "E"; break; case 2: dir = "W"; break; default: dir = "N"; break; } } break;
			case "SEW": { switch (Random.Range(0, 3)) { case 0: dir = "S"; break; case 1: dir = "E"; break; case 2: dir = "W"; break; default: dir = "S"; break; } } break;
			case "NE": { switch (Random.Range(0, 2)) { case 0: dir = "N"; break; case 1: dir = "E"; break; default: dir = "N"; break; } } break;
			case "NW": { switch (Random.Range(0, 2)) { case 0: dir = "N"; break; case 1: dir = "W"; break; default: dir = "N"; break; } } break;
			case "SE": { switch (Random.Range(0, 2)) { case 0: dir = "S"; break; case 1: dir = "E"; break; default: dir = "S"; break; } } break;
			case "SW": { switch (Random.Range(0, 2)) { case 0: dir = "S"; break; case 1: dir = "W"; break; default: dir = "S"; break; } } break;
			case "NS": { switch(Random.Range(0,2)) { case 0: dir = "N"; break; case 1: dir = "S"; break; default: dir = "N"; break; } } break;
			case "EW": { switch (Random.Range(0, 2)) { case 0: dir = "E"; break; case 1: dir = "W"; break; default: dir = "E"; break; } } break;

			default: { switch (Random.Range(0, 4)) { case 0: dir = "N"; break; case 1: dir = "S"; break; case 2: dir = "E"; break; case 3: dir = "W"; break; default: dir = "N"; break; } } break;
		}



		//Reverse direction if chunkDirX or chunkDirY is reverse		//Original Layout
        if (startChunk.chunkDirX == "Reverse" && spawner.skipRotations == false)
        {
            switch (dir)
            {
                case "N": dir = "N"; break;
                case "S": dir = "S"; break;
                case "E": dir = "W"; break;
                case "W": dir = "E"; break;
            }
        }
        if (startChunk.chunkDirY == "Reverse" && spawner.skipRotations == false)
        {
            switch (dir)
            {
                case "N": dir = "S"; break;
                case "S": dir = "N"; break;
                case "E": dir = "E"; break;
                case "W": dir = "W"; break;
            }
        }

        //Rotations, mainly for Streaming World Mode
        if (startChunk.chunkRotate == 1 && spawner.skipRotations == false)
        {
            // Rotation 1 turns each direction 90 degrees counterclockwise.
            switch (dir)
            {
                case "N": dir = "W"; break;
                case "S": dir = "E"; break;
                case "E": dir = "N"; break;
                case "W": dir = "S"; break;
            }
        }




		//Second Pass Sprite Direction
		switch (dir)
		{
			case "N": angle = 90; break;
			case "S": angle = 270; break;
			case "E": angle = 0; break;
			case "W": angle = 180; break;
		}

		// Only an agent that is dead in a streaming world keeps its loaded facing; every other
		// agent is turned to the chosen angle.
		if(!agent.dead || !gc.streamingWorld)
		{
			agent.startingDir = dir;

			agent.GetComponent<Movement>().RotateToAngleTransform(angle);

			agent.startingAngle = angle;
		}




		//Multiplayer - Set relevantPlayer
		if (gc.multiplayerMode)
		{
			// Calls SetRelPlayer for players 2, 3 and 4 only where it has not already been done,
			// so an agent restored from the pool or from saved data is not set up twice.
			if(agent.objectMult.didSetRelPlayer2 == false) { agent.objectMult.SetRelPlayer(2, 4); }
			if(agent.objectMult.didSetRelPlayer3 == false) { agent.objectMult.SetRelPlayer(3, 4); }
			if(agent.objectMult.didSetRelPlayer4 == false) { agent.objectMult.SetRelPlayer(4, 4); }

            if (gc.levelType != "HomeBase")
            {
                if (gc.agentPools)
                {
                    // Pooled agents need the pool's asset id to spawn on clients. No network spawn
                    // happens in HomeBase.
                    NetworkServer.Spawn(agentGO, gc.poolsScene.agentAssetId);
                }
                else
                {
                    NetworkServer.Spawn(agentGO);		//Spawn the agent
                }
            }
		}

		// Marked only after all setup, so an agent counts as spawned only once it is fully
		// configured.
		spawner.spawned = true;



		//Recycle
		if(agent.recyclingAgent)
		{
			// The flag is cleared before RecycleStart runs.
			agent.recyclingAgent = false;
			agent.RecycleStart();
		}
	}
}
