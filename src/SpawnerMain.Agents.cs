/*
 * Creates agents in the scene and changes the type of existing ones. Every SpawnAgent overload
 * fills in defaults and ends in the 14-parameter version. On a non-server client outside HomeBase
 * that is not spawning the agent pool, that version forwards a spawn command and returns null.
 * Otherwise it takes the agent from a pool, reuses a player slot or instantiates a prefab, then
 * resets its state, links it to streaming world data, starts its brain and registers it with the
 * network server. Relationships are built at once and again a frame later in SetRelsLate;
 * TransformAgent rebuilds an agent in place and, on the server, reruns relationship setup through
 * SetRelsLate2.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

public partial class SpawnerMain : MonoBehaviour
{
    /// <summary>
    /// Player-slot overload. It passes multPlayer as true, so the spawn keeps InteractionHelper
    /// active, skips SetupAgentStats and brain start, and skips the NetworkServer registration
    /// block.
    /// </summary>
    public Agent SpawnAgent(Vector3 agentPos, string agentType, int playerColor)
    {
        return SpawnAgent(agentPos, null, agentType, 0, null, true, "", null, playerColor, null, false, null, -1);
    }

    public Agent SpawnAgent(Vector3 agentPos, string agentType, int playerColor, bool superSpecial)
    {
        return SpawnAgent(agentPos, null, agentType, 0, null, true, "", null, playerColor, null, superSpecial, null, -1);
    }

    public Agent SpawnAgent(Vector3 agentPos, PlayfieldObject agentSource, string agentType)
    {
        return SpawnAgent(agentPos, agentSource, agentType, 0, null, false, "", null, 0, null, false, null, -1);
    }

    /// <summary>
    /// Apart from the full version, this is the only overload that forwards a
    /// streamingChunkObjectID. A nonzero ID is stored as given instead of drawing a new scattered
    /// ID when a loaded chunk matches.
    /// </summary>
    public Agent SpawnAgent(Vector3 agentPos, PlayfieldObject agentSource, string agentType, int fromPreviousLevel, int streamingChunkObjectID)
    {
        return SpawnAgent(agentPos, agentSource, agentType, fromPreviousLevel, null, false, "", null, 0, null, false, null, -1, streamingChunkObjectID);
    }

    public Agent SpawnAgent(Vector3 agentPos, PlayfieldObject agentSource, string agentType, string spawnType, Agent cameFromAgent)
    {
        return SpawnAgent(agentPos, agentSource, agentType, 0, null, false, spawnType, cameFromAgent, 0, null, false, null, -1);
    }

    public Agent SpawnAgent(Vector3 agentPos, PlayfieldObject agentSource, string agentType, ObjectReal assignedObjectReal)
    {
        return SpawnAgent(agentPos, agentSource, agentType, 0, assignedObjectReal, false, "", null, 0, null, false, null, -1);
    }

    public Agent SpawnAgent(Vector3 agentPos, PlayfieldObject agentSource, string agentType, Fire assignedFire)
    {
        return SpawnAgent(agentPos, agentSource, agentType, 0, null, false, "", null, 0, assignedFire, false, null, -1);
    }

    public Agent SpawnAgent(Vector3 agentPos, PlayfieldObject agentSource, string agentType, int fromPreviousLevel)
    {
        return SpawnAgent(agentPos, agentSource, agentType, fromPreviousLevel, null, false, "", null, 0, null, false, null, -1);
    }

    public Agent SpawnAgent(Vector3 agentPos, PlayfieldObject agentSource, string agentType, int fromPreviousLevel, ObjectReal assignedObjectReal, bool multPlayer, string spawnType, Agent cameFromAgent, int playerColor, Fire assignedFire, bool superSpecial)
    {
        return SpawnAgent(agentPos, agentSource, agentType, fromPreviousLevel, assignedObjectReal, multPlayer, spawnType, cameFromAgent, playerColor, assignedFire, superSpecial, null, -1);
    }

    /// <summary>
    /// Passes streamingChunkObjectID 0, so a matching chunk in the streaming world gets a freshly
    /// allocated scattered ID.
    /// </summary>
    public Agent SpawnAgent(Vector3 agentPos, PlayfieldObject agentSource, string agentType, int fromPreviousLevel, ObjectReal assignedObjectReal, bool multPlayer, string spawnType, Agent cameFromAgent, int playerColor, Fire assignedFire, bool superSpecial, WorldDataAgent worldDataAgents, int worldDataElementPosition)
    {
        return SpawnAgent(agentPos, agentSource, agentType, fromPreviousLevel, assignedObjectReal, multPlayer, spawnType, cameFromAgent, playerColor, assignedFire, superSpecial, worldDataAgents, worldDataElementPosition, 0);
    }

    /// <summary>
    /// With a world data record supplied, a streaming spawn loads that record directly instead of
    /// searching the chunk's saved agents.
    /// </summary>
    public Agent SpawnAgent(Vector3 agentPos, string agentType, WorldDataAgent worldDataAgents, int worldDataElementPosition)
    {
        return SpawnAgent(agentPos, null, agentType, 0, null, false, "", null, 0, null, false, worldDataAgents, worldDataElementPosition, 0);
    }

    /// <summary>
    /// Returns null on the forwarded client path. Otherwise it returns the configured Agent.
    /// playerColor 1-4 selects the player prefab and slot playerColor - 1 of agentListSolid, and a
    /// nonzero fromPreviousLevel keeps the agent out of SetupAgentStats.
    /// </summary>
    public Agent SpawnAgent(Vector3 agentPos, PlayfieldObject agentSource, string agentType, int fromPreviousLevel, ObjectReal assignedObjectReal, bool multPlayer, string spawnType, Agent cameFromAgent, int playerColor, Fire assignedFire, bool superSpecial, WorldDataAgent worldDataAgents, int worldDataElementPosition, int streamingChunkObjectID)
    {
        // Non-server clients do not spawn locally except in HomeBase or while the pool is being
        // filled. They send the request through the local player's command, and the server's copy
        // arrives over the network.
        if (gc.serverPlayer == false && gc.levelType != "HomeBase" && !gc.loadLevel.spawningAgentPool)
        {
            gc.playerAgent.objectMult.CallCmdSpawnAgent(agentPos, cameFromAgent.objectNetID, agentType, spawnType);
            return null;
        }

        // Agents live on the z = 0 plane, whatever z the caller passed.
        Vector3 agentPos2 = new Vector3(agentPos.x, agentPos.y, 0);
        bool isObjectAgent = false;
        GameObject toSpawn = agentPrefab;
        if (agentType == "ObjectAgent")
        {
            toSpawn = objectAgentPrefab;
            isObjectAgent = true;
        }
        // The player prefab overrides the object-agent prefab, but isObjectAgent stays true if
        // agentType was ObjectAgent.
        if (playerColor != 0)
        {
            toSpawn = agentPlayerPrefab;
        }
        GameObject newAgent = null;
        Agent newAgentScript;
        Relationships newAgentRel;

        // Pools serve only non-player agents. Players go through the else branch, which indexes
        // agentListSolid with playerColor - 1, so playerColor 0 reaches it only with pools off and
        // then skips that lookup.
        if (gc.agentPools == true && playerColor == 0)
        {
            newAgent = gc.poolsScene.SpawnAgent(agentType, agentPos2);
        }
        else
        {
            // A player whose slot object already exists is reused. It is reactivated and its
            // RecycleAwake/RecycleStart hooks are run by hand, because no fresh instantiation runs
            // Unity's own Awake/Start.
            if (playerColor != 0 && gc.networkManagerB.agentListSolid[playerColor - 1] != null)
            {
                newAgent = gc.networkManagerB.agentListSolid[playerColor - 1].gameObject;

                Agent curAgent = newAgent.GetComponent<Agent>();
                curAgent.transform.position = agentPos2;

                newAgent.SetActive(true);
                curAgent.RecycleAwake();
                curAgent.RecycleStart();
            }
            else
            {
                newAgent = Instantiate(toSpawn, agentPos2, Quaternion.Euler(0, 0, 270));
            }
        }

        newAgentScript = newAgent.GetComponent<Agent>();
        // For example, agentType "Cop" on an agent whose UID is 12 gives the GameObject name "Cop
        // (12)".
        newAgent.name = agentType + " (" + newAgentScript.UID + ")";
        newAgentScript.agentName = agentType;
        newAgentScript.canHaveSuperSpecialAbility = superSpecial;
        // A Custom agent copies the source agent's custom character data, falling back to the data
        // stored for an agent inside a mech. Without a source, the field is left as the component
        // already had it.
        if (agentType == "Custom")
        {
            if (cameFromAgent != null)
            {
                if (cameFromAgent.customCharacterData != null)
                {
                    newAgentScript.customCharacterData = cameFromAgent.customCharacterData;
                }
                else if (cameFromAgent.statusEffects.agentInMechCustomCharacterData != null)
                {
                    newAgentScript.customCharacterData = cameFromAgent.statusEffects.agentInMechCustomCharacterData;
                }
            }
        }
        newAgentScript.objectName = agentType;
        if (playerColor != 0)
        {
            newAgentScript.playerColor = playerColor;
        }
        newAgentScript.mult_NotPlayer = false;

        // startingChunk is zeroed here, so SetupInterests below runs only if LoadWorldData sets a
        // nonzero chunk.
        newAgentScript.startingChunk = 0;
        newAgentScript.startingPosition = newAgentScript.tr.position;
        newAgentScript.startingChunkReal = null;
        newAgentScript.hasStartingChunkReal = false;

        newAgentScript.npcFromPreviousLevel = fromPreviousLevel;

        newAgentScript.SetTraversable("Normal");

        if (spawnType == "WarZoneHero" || spawnType == "WarZoneOpponent")
        {
            newAgentScript.warZoneAgent = true;
        }

        // Quest roles are cleared because pooled and recycled agents are reused objects and would
        // otherwise keep links from an earlier life.
        newAgentScript.curQuest = null;
        newAgentScript.questGiverQuest = null;
        newAgentScript.questEnderQuest = null;
        newAgentScript.killForQuest = null;
        newAgentScript.rescueForQuest = null;
        newAgentScript.hasQuestGiverQuest = false;
        newAgentScript.hasQuestEnderQuest = false;

        if (gc.streamingWorld && isObjectAgent == false)
        {
            if (worldDataAgents != null)
            {
                newAgentScript.LoadWorldData(worldDataAgents, worldDataElementPosition);
                // Converts world units to tile indices at 0.64 per tile, with +0.32 rounding to
                // the nearest tile centre. For example, x = 1.0 gives (1.32) / 0.64 = 2.06, which
                // truncates to 2.
                int posXI = (int)((agentPos.x + 0.32f) / 0.64f);
                int posYI = (int)((agentPos.y + 0.32f) / 0.64f);
                // The return value is discarded. The call is made for its effect on tileInfo,
                // whose curStreamingTileArray is read in the search branch.
                gc.tileInfo.GetTileArray(posXI, posYI);
                TileData curTileData = gc.tileInfo.GetTileData32(agentPos);
                Vector2 agentPointFloat = new Vector2((float)curTileData.posX, curTileData.posY);
                newAgentScript.originalSpawnerPos = agentPointFloat;
            }
            else
            {
                // -99 marks "no saved record found", so LoadWorldData is skipped unless the lookup
                // below succeeds.
                int curDataAgentPos = -99;
                WorldDataAgent curWorldDataAgent = null;
                int posXI = (int)((agentPos.x + 0.32f) / 0.64f);
                int posYI = (int)((agentPos.y + 0.32f) / 0.64f);
                gc.tileInfo.GetTileArray(posXI, posYI);
                StreamingTileArray curStreamingTileArray = gc.tileInfo.curStreamingTileArray;
                TileData curTileData = gc.tileInfo.GetTileData32(agentPos);
                Vector2 agentPointFloat = new Vector2((float)curTileData.posX, curTileData.posY);
                newAgentScript.originalSpawnerPos = agentPointFloat;
                Vector2 actualChunkPos = Vector2.zero;
                bool foundChunk = false;
                Chunk foundChunkReal = null;
                // Linear search of the loaded chunks for the one holding the spawn tile. The first
                // match sets the wander chunk and the streaming object ID. With no match, the ID
                // is left unchanged and no saved record is looked up.
                for (int i = 0; i < gc.streamingWorldController.chunksLoaded.Count; i++)
                {
                    Chunk curChunk = gc.streamingWorldController.chunksLoaded[i];
                    if (curChunk.chunkID == curTileData.chunkID)
                    {
                        foundChunk = true;
                        actualChunkPos = curChunk.worldChunkPos;
                        foundChunkReal = curChunk;
                        newAgentScript.startingChunkWander = curChunk.chunkID;
                        newAgentScript.startingChunkWanderReal = curChunk;
                        if (streamingChunkObjectID == 0)
                        {
                            newAgentScript.streamingChunkObjectID = gc.streamingWorldController.GetStreamingChunkObjectIDScattered();
                        }
                        else
                        {
                            newAgentScript.streamingChunkObjectID = streamingChunkObjectID;
                        }
                        break;
                    }
                }
                if (curStreamingTileArray != null)
                {
                    curWorldDataAgent = gc.saveLoadStreaming.GetChunkWorldDataAgent((int)curStreamingTileArray.worldChunkPos.x, (int)curStreamingTileArray.worldChunkPos.y);
                    if (curWorldDataAgent != null & foundChunk)
                    {
                        // The saved record is looked up by position relative to the chunk's
                        // transform. For example, an agent at x 10.24 in a chunk at x 8.0 is
                        // searched at local x 2.24.
                        curDataAgentPos = gc.saveLoadStreaming.GetObjectElementInWorldDataAgent(curWorldDataAgent, agentPos.x - foundChunkReal.transform.position.x, agentPos.y - foundChunkReal.transform.position.y);
                    }
                }
                if (curDataAgentPos != -99)
                {
                    newAgentScript.LoadWorldData(curWorldDataAgent, curDataAgentPos);
                }
                // Cleared so later tile lookups do not pick up this spawn's tile array.
                gc.tileInfo.curStreamingTileArray = null;
            }
        }

        newAgentRel = newAgent.GetComponent<Relationships>();
        // Interests need a starting chunk, so object agents and agents without a loaded chunk skip
        // them.
        if (agentType != "ObjectAgent")
        {
            if (newAgentScript.startingChunk != 0)
            {
                newAgentRel.SetupInterests();
            }
        }
        // The InteractionHelper child is hidden for non-player spawns only. Player-slot spawns
        // pass multPlayer true and keep it.
        if (multPlayer == false)
        {
            if (isObjectAgent == false)
            {
                newAgentScript.transform.Find("InteractionHelper").gameObject.SetActive(false);
            }
        }

        newAgentScript.StartCoroutine(newAgentScript.JustSpawned());

        // Builds the relationship lists at once so the agent has them this frame. SetRelsLate
        // repeats this and adds the pairwise relationships one frame later.
        newAgentRel.SetupRelationshipList();
        newAgentRel.SetupRelationshipList2();
        if (isObjectAgent == false)
        {
            newAgentScript.objectSprite.agentColorDirty = true;
        }
        // Stats are rolled only for brand-new ordinary agents. Carry-overs from a previous level
        // and player-slot spawns keep what they already have.
        if (fromPreviousLevel == 0 && multPlayer == false && isObjectAgent == false)
        {
            newAgentScript.SetupAgentStats("");
        }
        // An object agent takes its assigned object and that object's owner only when no fire is
        // assigned. The fire argument itself is not stored here.
        if (isObjectAgent)
        {
            if (assignedFire == null)
            {
                if (assignedObjectReal != null)
                {
                    newAgentScript.assignedObjectReal = assignedObjectReal;
                    newAgentScript.ownerID = assignedObjectReal.owner;
                }
            }
        }
        // Holograms get a hologramTime of 30 and no hitboxes.
        if (agentType == "Hologram")
        {
            newAgentScript.hologramTime = 30;
            newAgentScript.EnableHitboxes(false);
        }
        if (agentType != "ObjectAgent")
        {
            StartCoroutine(SetRelsLate(newAgentScript, newAgentRel));
        }
        if (multPlayer == false)
        {
            // Brain start speed defaults to the level's AI speed offset and is zero for a
            // Gravestone source or the listed spawn types. Before the level finishes loading, the
            // default offset is used regardless.
            float startSpeed = gc.loadLevel.totalAISpeedOffset;
            if (agentSource != null)
            {
                if (agentSource.objectName == "Gravestone")
                {
                    startSpeed = 0.0f;
                }
            }
            if (spawnType == "PoliceBox" || spawnType == "InstallMalware" || spawnType == "MayorTrigger")
            {
                startSpeed = 0.0f;
            }
            // The guard keeps a reused agent whose brain already started from starting a second
            // StartBrain coroutine.
            if (newAgentScript.brainUpdate.startedBrain == false)
            {
                if (gc.loadComplete == true)
                {
                    StartCoroutine(newAgentScript.GetComponent<BrainUpdate>().StartBrain(startSpeed));
                }
                else
                {
                    StartCoroutine(newAgentScript.GetComponent<BrainUpdate>().StartBrain(gc.loadLevel.totalAISpeedOffset));
                }
            }
        }
        // A depossessed agent inherits the swimming default of the agent it left and switches its
        // default goal to Swim.
        if (spawnType == "DepossessedAgent")
        {
            if (cameFromAgent != null)
            {
                if (cameFromAgent.oma.defaultSwimming == true)
                {
                    newAgentScript.oma.defaultSwimming = true;
                    newAgentScript.SetDefaultGoal("Swim");
                }
            }
        }
        newAgentScript.SetBrainActive(true);

        gc.tileInfo.DirtyWalls(1.5f);

        // Relationship slots for players 2-4 that are not yet set are all given the value 4.
        if (gc.multiplayerMode == true && multPlayer == false)
        {
            if (newAgentScript.objectMult.didSetRelPlayer2 == false)
            {
                newAgentScript.objectMult.SetRelPlayer(2, 4);
            }
            if (newAgentScript.objectMult.didSetRelPlayer3 == false)
            {
                newAgentScript.objectMult.SetRelPlayer(3, 4);
            }
            if (newAgentScript.objectMult.didSetRelPlayer4 == false)
            {
                newAgentScript.objectMult.SetRelPlayer(4, 4);
            }

            if (gc.serverPlayer == true && gc.levelType != "HomeBase")
            {
                // With pools on, pooled non-player agents are registered under the pool's asset ID
                // rather than their prefab's. Player slots use the normal spawn, and pooled object
                // agents are not registered here.
                if (gc.agentPools == true)
                {
                    if (playerColor != 0)
                    {
                        NetworkServer.Spawn(newAgent);
                    }
                    else if (newAgentScript.objectAgent == false)
                    {
                        NetworkServer.Spawn(newAgent, gc.poolsScene.agentAssetId);
                    }
                }
                else
                {
                    NetworkServer.Spawn(newAgent);
                }
            }
        }

        // Follow-up behaviour runs only when a spawn type is given; both null and empty skip it.
        if (spawnType != "" && spawnType != null)
        {
            ActionsAfterAgentSpawn(newAgentScript, agentSource, cameFromAgent, spawnType);
        }
        if (gc.serverPlayer == true && gc.multiplayerMode == true)
        {
            gc.playerAgent.objectMultAgent.RefreshAll();
        }

        // The recycling flag is consumed here, so RecycleStart runs once for this spawn.
        if (newAgentScript.recyclingAgent == true)
        {
            newAgentScript.recyclingAgent = false;
            newAgentScript.RecycleStart();
        }

        // Marks the agent as a prisoner of the tile's prison unless that prison is already open.
        // Any exception is logged and the agent is still returned.
        try
        {
            TileData curTileData = gc.tileInfo.GetTileData(newAgentScript.tr.position);
            if (curTileData.prisonOpened == false)
            {
                newAgentScript.prisoner = curTileData.prison;
            }
        }
        catch
        {
            Debug.LogError("PrisonOpened Error: " + newAgentScript);
        }

        return newAgentScript;
    }

    private IEnumerator Testt(GameObject agentInstance)
    {
        Agent myAgent = agentInstance.GetComponent<Agent>();

        yield return null;
        NetworkServer.Spawn(agentInstance, gc.poolsScene.agentAssetId);

        Debug.LogError("2: " + agentInstance.GetComponent<NetworkIdentity>().netId.ToString() + " - " + agentInstance + " - " + myAgent.objectNetID);
    }

    /// <summary>
    /// Sets settingRelsLate true for the duration and always waits at least one frame. On the
    /// server, a remote player is also held until readyToEnterLevel, polled once per frame.
    /// </summary>
    public IEnumerator SetRelsLate(Agent agent, Relationships rel)
    {
        agent.settingRelsLate = true;
        yield return null;
        if (gc.serverPlayer && agent.playerColor != 0 && !agent.localPlayer)
        {
            while (!agent.readyToEnterLevel)
            {
                yield return null;
            }
        }

        rel.SetupRelationshipList();
        rel.SetupRelationshipList2();
        // Creates the starting relationship in both directions between this agent and every other
        // agent in gc.agentList, skipping the agent itself.
        for (int i = 0; i < gc.agentList.Count; i++)
        {
            Agent myOtherAgent = gc.agentList[i];
            if (agent != myOtherAgent)
            {
                rel.SetupRelationshipOriginal(myOtherAgent);
                myOtherAgent.relationships.SetupRelationshipOriginal(agent);
            }
        }
        agent.settingRelsLate = false;
    }

    /// <summary>
    /// Remote players wait one frame and then until readyToEnterLevel. Other agents run through
    /// without yielding, so the work finishes inside StartCoroutine. The full rebuild and danger
    /// checks run only for "Transforming" or an empty type; walls are dirtied in every case.
    /// </summary>
    IEnumerator SetRelsLate2(string transformationType, Agent myAgent)
    {
        myAgent.settingRelsLate = true;
        if (myAgent.playerColor != 0 && !myAgent.localPlayer)
        {
            yield return null;
            while (!myAgent.readyToEnterLevel)
            {
                yield return null;
            }
        }
        if (transformationType == "Transforming" || transformationType == "")
        {
            Relationships rel = myAgent.GetComponent<Relationships>();
            rel.SetupRelationshipList();
            rel.SetupRelationshipList2();
            for (int i = 0; i < gc.agentList.Count; i++)
            {
                Agent myOtherAgent = gc.agentList[i];
                if (myAgent != myOtherAgent)
                {
                    rel.SetupRelationshipOriginal(myOtherAgent);
                    myOtherAgent.relationships.SetupRelationshipOriginal(myAgent);
                }
            }
            StartCoroutine(myAgent.SpawnDangerMajorMinorLateMoreChecks());
        }
        gc.tileInfo.DirtyWalls();
        myAgent.settingRelsLate = false;
    }

    public void TransformAgent(Agent myAgent, string agentType)
    {
        TransformAgent(myAgent, agentType, "");
    }

    /// <summary>
    /// Re-types an existing agent in place. Each risky step is wrapped so an exception is logged
    /// and the remaining steps still run.
    /// </summary>
    public void TransformAgent(Agent myAgent, string agentType, string transformationType)
    {
        try
        {
            // Traits are stripped except when possessing or transforming. The loop walks from the
            // last index down, so if RemoveTrait shrinks TraitList, the indices still to visit
            // stay valid.
            if (transformationType != "Possessing" && transformationType != "Transforming")
            {
                for (int i = myAgent.statusEffects.TraitList.Count; i > 0; i--)
                {
                    myAgent.statusEffects.RemoveTrait(myAgent.statusEffects.TraitList[i - 1].traitName);
                }
            }
        }
        catch
        {
            Debug.LogError("TransformAgent Error in RemoveTrait: " + myAgent + " - " + agentType + " - " + transformationType);
        }

        // Restarts the agent's JustSpawned coroutine, as a new spawn does.
        myAgent.StartCoroutine(myAgent.JustSpawned());

        myAgent.agentName = agentType;
        // A local player not possessing takes the session's custom data for its player number 1-4.
        // If that slot is null, or the number is outside 1-4, customCharacterData becomes null.
        if (myAgent.isPlayer != 0 && myAgent.localPlayer && transformationType != "Possessing")
        {
            try
            {
                SaveCharacterData saveCharacterData = null;
                if (gc.sessionDataBig.customData1 != null && myAgent.isPlayer == 1)
                {
                    saveCharacterData = gc.sessionDataBig.customData1;
                }
                else if (gc.sessionDataBig.customData2 != null && myAgent.isPlayer == 2)
                {
                    saveCharacterData = gc.sessionDataBig.customData2;
                }
                else if (gc.sessionDataBig.customData3 != null && myAgent.isPlayer == 3)
                {
                    saveCharacterData = gc.sessionDataBig.customData3;
                }
                else if (gc.sessionDataBig.customData4 != null && myAgent.isPlayer == 4)
                {
                    saveCharacterData = gc.sessionDataBig.customData4;
                }
                myAgent.customCharacterData = saveCharacterData;
            }
            catch
            {
                Debug.LogError("TransformAgent SessionData Error: " + myAgent + " - " + agentType + " - " + transformationType);
            }
        }

        // Stats are rebuilt with the transformation type. prevDir is emptied before the hitbox
        // features are set up again.
        myAgent.SetupAgentStats(transformationType);
        myAgent.agentHitboxScript.prevDir = "";
        myAgent.agentHitboxScript.SetupFeatures();
        try
        {
            // The health bar face is refreshed only for a local player whose health bar and
            // non-clickable GUI are both active.
            if (myAgent.isPlayer > 0 && myAgent.localPlayer)
            {
                if (myAgent.healthBar.gameObject.activeSelf == true)
                {
                    if (gc.nonClickableGUI.gameObject.activeSelf == true)
                    {
                        myAgent.healthBar.StartCoroutine(myAgent.healthBar.SetupFaceAfterTick());
                    }
                }
            }
        }
        catch
        {
            Debug.LogError("TransformAgent HealthBar Error: " + myAgent + " - " + agentType + " - " + transformationType);
        }

        try
        {
            // For a non-Custom local player, a hair type listed in the NotHairStyles table forces
            // the hair colour to White in both the hitbox and the agent's colour data. The search
            // stops at the first match.
            if (myAgent.localPlayer && myAgent.agentName != "Custom")
            {
                foreach (RandomElement curEle in gc.rnd.randomListTableStatic["NotHairStyles"].elementList)
                {
                    if (curEle.rName == myAgent.agentHitboxScript.hairType)
                    {
                        myAgent.agentHitboxScript.hairColor = AgentHitbox.white;
                        myAgent.agentHitboxScript.hairColorName = "White";
                        myAgent.oma.hairColor = myAgent.oma.convertColorToInt("White");
                        break;
                    }
                }
            }
        }
        catch
        {
            Debug.LogError("TransformAgent HairColor Error: " + myAgent + " - " + agentType + " - " + transformationType);
        }

        // Relationships are rebuilt only on the server; clients do not rerun them here.
        if (gc.serverPlayer)
        {
            StartCoroutine(SetRelsLate2(transformationType, myAgent));
        }
    }
}
