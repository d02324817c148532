/*
 * Finishes bringing an Agent into play once it is placed in a scene, in one long pass in
 * StartReal3 that records spawn position and, in multiplayer, rebuilds synced state on the local
 * copy: host flag, relationships, visibility, collider and authority rules. It then creates the
 * agent's on-screen pieces (health bar or operating bar and player indicator), starts network
 * polling, the AI brain and state indicators. Most steps sit in their own try block that logs a
 * numbered "Agent Initialization Error" and carries on, so one failing step does not stop the
 * rest. Work that depends on state not yet available goes to coroutines that poll once per frame
 * until gc.loadComplete, gc.loadCompleteEarly, gc.dummyAgent, gc.playerAgent or the player's
 * unique ID is set. RecycleStart reruns Start one frame later for a reused agent and resets its
 * subcomponents.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Pathfinding;
using Pathfinding.RVO;
using AlienFXMC;
using Rewired;
using TwitchChatter;
using UnityEngine.Networking;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using SonyPS4.SavedGames;

public partial class Agent : PlayfieldObject {
    /// <summary>
    /// currentlySettingUpStats is raised at the start and cleared only at the very end, together
    /// with didStartReal. Steps outside a try block are unguarded, so an exception there ends the
    /// method with the flag still raised and didStartReal still false.
    /// </summary>
    public void StartReal3()
    {
        // Reactivates the sprite container if it was left inactive; a null container is simply
        // skipped.
        if(agentSpriteContainer != null)
        {
            if(agentSpriteContainer.gameObject.activeSelf == false)
                agentSpriteContainer.gameObject.SetActive(true);
        }
        // Save original location so they can respawn elsewhere
        originalLocation = tr.position;
        // curPosition starts at the same point as originalLocation.
        curPosition = tr.position;

        // Raised for the whole of this setup and cleared at the end of the method.
        currentlySettingUpStats = true;

        // Multiplayer-only block: rebuilds flags and links from data synced through oma and
        // objectMult.
        if (gc.multiplayerMode)
        {
            // Save the netID so if it becomes unassigned, it stays the same locally
            objectNetID = GetComponent<NetworkIdentity>().netId;

            // Client copies also get a second check of this flag two frames later in
            // SpawnSyncvarsFailSafe, in case the synced value arrives after this frame.
            if (oma.hostPlayer)
            {
                gc.hostPlayer = this;
            }

            // Only the server's local player starts these level-wide waits, so they run from one
            // agent and not from every agent that spawns.
            if(gc.serverPlayer && gc.multiplayerMode && localPlayer)
            {
                try
                {
                    objectMult.StartCoroutine(objectMult.WaitForEveryoneToFinishLevel());
                    objectMult.WaitForEveryoneToDie();
                }
                catch
                {
                    Debug.LogError("Agent Initialization Error 1");
                }
            }

            // Client-only setup: the client derives type flags, relationships and visibility from
            // synced values and does not receive them ready-made.
            if (!gc.serverPlayer)
            {
                // Add to a list of all clients that can be refered to later
                if (playerColor != 0 && !gc.playerAgentList.Contains(this))
                {
                    // Only player agents (nonzero playerColor) are listed, and the Contains check
                    // keeps an agent from being added twice if this setup runs again.
                    gc.playerAgentList.Add(this);
                }

                // if a player, set its info
                if (playerUniqueID.Contains("Playerr") && isPlayer == 0)
                {
                    // isPlayer is derived from playerColor with an offset of two, e.g. playerColor
                    // 1 gives isPlayer 3. The isPlayer == 0 test keeps a value that was already
                    // assigned.
                    isPlayer = playerColor + 2;
                    name = playerUniqueID;
                }

                // Type flags come from agentName; ButlerBot, CopBot, Robot and Hologram also set
                // inhuman, while Ghost, MechEmpty and Zombie do not.
                if (agentName == "Ghost")
                    ghost = true;
                else if (agentName == "ButlerBot")
                {
                    butlerBot = true;
                    inhuman = true;
                }
                else if (agentName == "CopBot")
                {
                    copBot = true;
                    inhuman = true;
                }
                else if (agentName == "MechEmpty")
                    mechEmpty = true;
                else if (agentName == "Robot")
                {
                    killerRobot = true;
                    inhuman = true;
                }
                else if (agentName == "Hologram")
                {
                    hologram = true;
                    inhuman = true;
                }
                else if (agentName == "Zombie")
                    zombified = true;

                // Setup a relationship with all other agents
                if (name != "DummyAgent")
                {
                    // Each relationship step has its own try block, so one failure still lets the
                    // later steps run; the letter in the logged error shows which step failed.
                    try
                    {
                        relationships.SetupRelationshipList();
                    }
                    catch
                    {
                        Debug.LogError("Agent Initialization Error 2a " + this);
                    }

                    try
                    {
                        relationships.SetupRelationshipList2();
                    }
                    catch
                    {
                        Debug.LogError("Agent Initialization Error 2b " + this);
                    }

                    try
                    {
                        // Links this agent with every other agent in both directions: this agent's
                        // view of the other, then the other's view of this one. With five agents
                        // in the list including this one, eight calls are made.
                        for (int i = 0; i < gc.agentList.Count; i++)
                        {
                            Agent otherAgent = gc.agentList[i];

                            if (this != otherAgent)
                            {
                                try
                                {
                                    relationships.SetupRelationshipOriginal(otherAgent);
                                }
                                catch
                                {
                                    Debug.LogError("Agent Initialization Error 2d " + this + " - " + otherAgent);
                                }

                                try
                                {
                                    otherAgent.relationships.SetupRelationshipOriginal(this);
                                }
                                catch
                                {
                                    Debug.LogError("Agent Initialization Error 2e " + this + " - " + otherAgent);
                                }
                            }
                        }
                    }
                    catch
                    {
                        Debug.LogError("Agent Initialization Error 2c " + this);
                    }
                }

                // Setup some things
                if (oma.notReadyToEnterLevel)
                {
                    // An agent flagged as not yet ready to enter the level is made invisible and
                    // disappeared until it enters.
                    try
                    {
                        SetInvisible(true);
                        statusEffects.Disappear(true);
                    }
                    catch
                    {
                        Debug.LogError("Agent Initialization Error 3");
                    }
                }

                // Dead agents stop blocking bullets, unless they are teleporting or fell into a
                // hole.
                if (dead && !teleporting && !FellInHole())
                {
                    bulletsCanPass = true;
                }

                if (oma.hidden)
                {
                    // A hidden agent also loses its shadow, which would otherwise reveal it.
                    agentHitboxScript.shadow.GetComponent<MeshRenderer>().enabled = false;
                }

                // playerColor 0 limits the spawn particle and sound to non-player agents.
                if(oma.effectsOnSpawn && playerColor == 0)
                {
                    SpawnParticleEffect("Spawn", tr.position);
                    gc.audioHandler.Play(this, "Spawn");
                }

                // Passes the flag values as read now; two frames later the coroutine applies any
                // flag that has turned true since, so values synced late still take effect without
                // anything being applied twice.
                StartCoroutine(SpawnSyncvarsFailSafe(oma.hostPlayer, oma.notReadyToEnterLevel, oma.hidden, oma.effectsOnSpawn));

                if (dead)
                {
                    // A dead agent's gun and melee weapon are hidden.
                    gun.HideGun();
                    melee.HideMelee();
                }
            }

            // Runs on both server and client in multiplayer, for agents that are already dead and
            // disappeared when they spawn.
            if (disappeared && dead)
            {
                try
                {
                    StartCoroutine(statusEffects.DisappearOnClient());
                }
                catch
                {
                    Debug.LogError("Agent Initialization Error 4");
                }
                
                // In a streaming world, wreckage is spawned only when there is no current chunk or
                // the chunk has not been spawned before, so returning to a chunk does not pile up
                // a second set of gibs.
                if (gc.streamingWorld)
                {
                    // Spawn Wreckage
                    bool okayToSpawnWreckage = true;
                    if (gc.streamingWorldController.curWorldChunk != null)
                    {
                        if(gc.streamingWorldController.curWorldChunk.spawnedOnce)
                        {
                            okayToSpawnWreckage = false;
                        }
                    }

                    if (okayToSpawnWreckage)
                    {
                        gc.spawnerMain.SpawnWreckagePileGibs(tr.position, false);
                    }
                }
            }
        }

        if(gc.multiplayerMode)
        {
            // For non-player agents the net ID is read again and localPlayerAuthority is cleared
            // if set, so no client holds authority over an NPC; the change is logged.
            if(isPlayer == 0)
            {
                try
                {
                    objectNetID = GetComponent<NetworkIdentity>().netId;

                    if(GetComponent<NetworkIdentity>().localPlayerAuthority)
                    {
                        GetComponent<NetworkIdentity>().localPlayerAuthority = false;
                        Debug.Log("Set LocalPlayerAuthority False: " + this + " - " + playerColor);
                    }
                }
                catch
                {
                    Debug.LogError("Agent Initialization Error 5");
                }
            }
        }

        if (gc.multiplayerMode)
        {
            try
            {
                // && binds tighter than ||, so this reads as (server and a remote player) or
                // (client and not local). The server keeps colliders on NPCs and its own players;
                // a client keeps only its local player's collider.
                if (gc.serverPlayer && (!localPlayer && isPlayer != 0) || (!gc.serverPlayer && !localPlayer))
                {
                    agentCollider.enabled = false;
                }
            }
            catch
            {
                Debug.LogError("Agent Initialization Error 6");
            }
        }

        if (gc.multiplayerMode)
        {
            // A default clone name or an empty name means no identity has been assigned yet. The
            // number passed is the current player list size plus two, e.g. 4 when two players are
            // listed.
            if (name == "Agent(Clone)" || name == "AgentPlayer(Clone)" || name == "")
            {
                try
                {
                    objectMultAgent.SetIdentity();
                    gc.AddMultPlayerDetails(gameObject, gc.playerAgentList.Count + 2);
                }
                catch
                {
                    Debug.LogError("Agent Initialization Error 7");
                }
            }
        }

        // Dialogue loads once per session: the first agent with a nonzero agentID loads it and
        // sets the flag. If LoadDialogue throws, the flag stays false and the next agent tries
        // again.
        if (gc.sessionDataBig.loadedDialogue == false && agentID != 0)
        {
            try
            {
                LoadDialogue();
                gc.sessionDataBig.loadedDialogue = true;
            }
            catch
            {
                Debug.LogError("Agent Initialization Error 8");
            }
        }

        try
        {
            // The description text is looked up in the name database by agentName.
            description = gc.nameDB.GetName(agentName, "Description");
        }
        catch
        {
            Debug.LogError("Agent Initialization Error 9");
        }

        // Object agents skip the identifier sprite and the attacker setup.
        if (!objectAgent)
        {
            try
            {
                tk2dSprite identifierSpr = playerIdentifier.GetComponent<tk2dSprite>();

                // With split-screen modes the sprite follows isPlayer, with 5 reusing the fourth
                // sprite and higher values leaving it unchanged. Online, it waits for the player's
                // identity; single-player shows the first sprite only if the session option asks
                // for it. Otherwise it is hidden only when identifierRel is Never.
                if (isPlayer > 0)
                {
                    if (gc.coopMode || gc.fourPlayerMode)
                    {
                        if (isPlayer == 1)
                        {
                            identifierSpr.SetSprite(identifierSpr.GetSpriteIdByName("PlayerIdentifier1"));
                        }
                        else if (isPlayer == 2)
                        {
                            identifierSpr.SetSprite(identifierSpr.GetSpriteIdByName("PlayerIdentifier2"));
                        }
                        else if (isPlayer == 3)
                        {
                            identifierSpr.SetSprite(identifierSpr.GetSpriteIdByName("PlayerIdentifier3"));
                        }
                        else if (isPlayer == 4)
                        {
                            identifierSpr.SetSprite(identifierSpr.GetSpriteIdByName("PlayerIdentifier4"));
                        }
                        else if (isPlayer == 5)
                        {
                            identifierSpr.SetSprite(identifierSpr.GetSpriteIdByName("PlayerIdentifier4"));
                        }
                    }
                    else if (gc.multiplayerMode)
                    {
                        // The coroutine polls each frame until playerUniqueNum or playerUniqueID
                        // is set, then picks the sprite by playerColor.
                        StartCoroutine(WaitToSetPlayerIdentifier());
                    }
                    else if (gc.sessionDataBig.showPlayerIdentifier)
                    {
                        identifierSpr.SetSprite(identifierSpr.GetSpriteIdByName("PlayerIdentifier1"));
                    }
                    else if (identifierRel == IdentifierRel.Never)
                    {
                        identifierSpr.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (identifierRel == IdentifierRel.Never)
                    {
                        identifierSpr.gameObject.SetActive(false);
                    }
                }
            }
            catch
            {
                Debug.LogError("Agent Initialization Error 10");
            }

            try
            {
                // Waits until gc.dummyAgent exists, then records it through SetJustHitByAgent.
                StartCoroutine(GetJustHitByAgentWhenPossible());
            }
            catch
            {
                Debug.LogError("Agent Initialization Error 11");
            }
        }

        if (isPlayer != 0)
        {
            // Only player agents update the per-player quest status.
            StartCoroutine(SetBigQuestStatus());
        }

        // Unless the agent is in or came from a fake streaming transition, its AI targets and
        // quest links are cleared; agents carried across such a transition keep them.
        if (!fakeStreaming && !cameFromFakeStreaming)
        {
            interest = null;
            patrolPointInterest = null;
            danger = null;
            // reset quest stuff
            curQuest = null;
            questGiverQuest = null;
            questEnderQuest = null;
            killForQuest = null;
            rescueForQuest = null;
            hasQuestGiverQuest = false;
            hasQuestEnderQuest = false;
        }

        // Turn off rigidbody if ObjectAgent
        if (agentName == "ObjectAgent" || agentName == "Hologram")
        {
            // Non-object ObjectAgent and Hologram agents become kinematic with hitboxes and item
            // collider off; only ObjectAgent also loses its melee hitbox. Both let bullets and
            // melee pass even when objectAgent is set.
            if (!objectAgent)
            {
                GetComponent<Rigidbody2D>().isKinematic = true;
                EnableHitboxes(false);
                agentItemColliderTr.GetComponent<BoxCollider2D>().enabled = false;

                if(agentName == "ObjectAgent")
                    melee.meleeHitbox.GetComponent<BoxCollider2D>().enabled = false;
            }

            bulletsCanPass = true;
            meleeCanPass = true;
        }

        // setupStats keeps stats from being set up twice; object agents never run it here.
        if (!setupStats)
        {
            if (!objectAgent)
            {
                SetupAgentStats();
            }
        }

        // Spawn health bar
        if (isPlayer == 0 || !localPlayer)
        {
            // NPCs and remote players get a health bar; local players instead get the operating
            // bar and indicator below. The two conditions are exact opposites, so each agent gets
            // one set or the other.
            AgentHealthBar newHealthBar = gc.spawnerMain.agentHealthBarPrefab.Spawn(tr.position).GetComponent<AgentHealthBar>();
            newHealthBar.agent = this;
            newHealthBar.playfieldObject = this;
            newHealthBar.SetupStuff();
            agentHealthBar = newHealthBar;
        }

        // Spawn operating bar
        if (isPlayer != 0 && localPlayer)
        {
            // Single-screen modes share one operating bar nest. In split-screen modes player 1
            // uses its own GUI and layer 1, player 2 layer 2, and players 3 and 4 layer 2 only in
            // four-player mode; any other isPlayer value leaves the bar without a parent.
            GameObject newOperatingBar = (GameObject)Instantiate(gc.spawnerMain.operatingBarPrefab, 
                tr.position, Quaternion.Euler(0, 0, 0));
            OperatingBar newOperatingBarScript = newOperatingBar.GetComponent<OperatingBar>();

            if (!gc.coopMode && !gc.fourPlayerMode)
            {
                newOperatingBar.transform.SetParent(gc.operatingBarNest.transform);
            }
            else
            {
                if(isPlayer == 1)
                {
                    newOperatingBar.transform.SetParent(gc.worldSpaceGUIP1Tr.transform.Find("Scaler").transform.Find("OperatingBarNest"));
                    newOperatingBar.layer = 1;
                }
                else if(isPlayer == 2)
                {
                    newOperatingBar.transform.SetParent(gc.worldSpaceGUIP2Tr.transform.Find("Scaler").transform.Find("OperatingBarNest"));
                    newOperatingBar.layer = 2;
                }
                else if(gc.fourPlayerMode)
                {
                    if (isPlayer == 3)
                    {
                        newOperatingBar.transform.SetParent(gc.worldSpaceGUIP3Tr.transform.Find("Scaler").transform.Find("OperatingBarNest"));
                        newOperatingBar.layer = 2;
                    }
                    else if(isPlayer == 4)
                    {
                        newOperatingBar.transform.SetParent(gc.worldSpaceGUIP4Tr.transform.Find("Scaler").transform.Find("OperatingBarNest"));
                        newOperatingBar.layer = 2;
                    }
                }
            }

            newOperatingBarScript.agent = this;
            newOperatingBarScript.playfieldObject = this;
            operatingBar = newOperatingBarScript;
        }

        // Spawn player indicator
        if (isPlayer != 0 && localPlayer)
        {
            // The indicator is parented to the indicator nest when it is created.
            PlayerIndicator newPlayerIndicator = ((GameObject)Instantiate(gc.spawnerMain.playerIndicatorPrefab, tr.position,
                Quaternion.Euler(0, 0, 0), gc.playerIndicatorNest.transform)).GetComponent<PlayerIndicator>();

            newPlayerIndicator.agent = this;
            newPlayerIndicator.playfieldObject = this;
            playerIndicator = newPlayerIndicator;

            // Online, the label is the player's unique ID and the color follows playerColor 1–4;
            // other values keep the prefab look. Offline, isPlayer 2–4 get their own look and any
            // other value gets the player 1 look. Each color uses the same minimapImages entry in
            // both branches.
            if(gc.multiplayerMode)
            {
                // Set name and color
                if (playerColor == 1)
                {
                    playerIndicator.transform.Find("Text").GetComponent<Text>().color = Color.cyan;
                    playerIndicator.transform.Find("Text").GetComponent<Text>().text = playerUniqueID;
                    playerIndicator.transform.Find("Image").GetComponent<Image>().sprite = gr.minimapImages[8];
                }
                else if (playerColor == 2)
                {
                    playerIndicator.transform.Find("Text").GetComponent<Text>().color = Color.green;
                    playerIndicator.transform.Find("Text").GetComponent<Text>().text = playerUniqueID;
                    playerIndicator.transform.Find("Image").GetComponent<Image>().sprite = gr.minimapImages[10];
                }
                else if (playerColor == 3)
                {
                    playerIndicator.transform.Find("Text").GetComponent<Text>().color = Color.magenta;
                    playerIndicator.transform.Find("Text").GetComponent<Text>().text = playerUniqueID;
                    playerIndicator.transform.Find("Image").GetComponent<Image>().sprite = gr.minimapImages[9];
                }
                else if (playerColor == 4)
                {
                    playerIndicator.transform.Find("Text").GetComponent<Text>().color = Color.yellow;
                    playerIndicator.transform.Find("Text").GetComponent<Text>().text = playerUniqueID;
                    playerIndicator.transform.Find("Image").GetComponent<Image>().sprite = gr.minimapImages[7];
                }
            }
            else
            {
                // Set name and color
                if (isPlayer == 2)
                {
                    playerIndicator.transform.Find("Text").GetComponent<Text>().color = Color.green;
                    playerIndicator.transform.Find("Text").GetComponent<Text>().text = gc.nameDB.GetName("Player2", "Interface");
                    playerIndicator.transform.Find("Image").GetComponent<Image>().sprite = gr.minimapImages[10];
                }
                else if (isPlayer == 3)
                {
                    playerIndicator.transform.Find("Text").GetComponent<Text>().color = Color.magenta;
                    playerIndicator.transform.Find("Text").GetComponent<Text>().text = gc.nameDB.GetName("Player3", "Interface");
                    playerIndicator.transform.Find("Image").GetComponent<Image>().sprite = gr.minimapImages[9];
                }
                else if (isPlayer == 4)
                {
                    playerIndicator.transform.Find("Text").GetComponent<Text>().color = Color.yellow;
                    playerIndicator.transform.Find("Text").GetComponent<Text>().text = gc.nameDB.GetName("Player4", "Interface");
                    playerIndicator.transform.Find("Image").GetComponent<Image>().sprite = gr.minimapImages[7];
                }
                else
                {
                    playerIndicator.transform.Find("Text").GetComponent<Text>().color = Color.cyan;
                    playerIndicator.transform.Find("Text").GetComponent<Text>().text = gc.nameDB.GetName("Player1", "Interface");
                    playerIndicator.transform.Find("Image").GetComponent<Image>().sprite = gr.minimapImages[8];
                }
            }
        }

        if (gc.multiplayerMode)
        {
            // The local player reports rotation every 0.1 s after a 0.01 s delay, and on a client
            // also walking. The server reports rotation for every agent that is not its local
            // player.
            if(objectMultAgent.isLocalPlayer)
            {
                objectMult.InvokeRepeating("ProvideRotationToServer", 0.01f, 0.1f);

                if (!gc.serverPlayer)
                {
                    objectMult.InvokeRepeating("ProvideWalkingToServer", 0.01f, 0.1f);
                }

                Debug.Log("UNIQUEID: " + playerUniqueID + " - " + playerUniqueIDLocal + " - " + playerColor);
                // After the first announcement sets sentJoinedGame, later runs of this setup on
                // the same object announce JoinedLevel instead.
                if (!sentJoinedGame)
                {
                    objectMult.SendChatAnnouncement("JoinedGame", playerUniqueIDLocal);
                    sentJoinedGame = true;
                }
                else
                {
                    objectMult.SendChatAnnouncement("JoinedLevel", playerUniqueIDLocal);
                }
            }
            else
            {
                if(gc.serverPlayer)
                {
                    objectMult.InvokeRepeating("ProvideRotationToServer", 0.01f, 0.1f);
                }
            }
        }

        // SetLighting
        gc.spawnerMain.SetLighting(this);

        // The brain starts here for remote players on the server and for every agent on a client,
        // once per agent because of startedBrain, with the level's AI speed offset.
        if (gc.multiplayerMode && !brainUpdate.startedBrain)
        {
            if ((gc.serverPlayer && !localPlayer && isPlayer != 0)
                || (gc.serverPlayer == false))
            {
                SetBrainActive(true);

                // Start Brain
                if (!brainUpdate.startedBrain)
                {
                    StartCoroutine(brainUpdate.StartBrain(gc.loadLevel.totalAISpeedOffset));
                }
            }
        }

        // SetupHealthBar
        if (transforming == false && possessing == false && wasPossessing == false && localPlayer == false && agentHealthBar != null && playerColor == 0 && !isDummy && !name.Contains("Backup") && gc.multiplayerMode)
        {
            // Applies to plain NPCs in multiplayer that have a health bar. Clients copy
            // currentHealth into health before the bar refreshes, and the object is renamed to
            // agentName plus net ID, e.g. "Name (12)", so it no longer matches the clone-name
            // check above.
            cantShowHealthBar = 1.0f;

            if (!gc.serverPlayer)
            {
                health = currentHealth; // set the actual client health to what it currently is
            }

            agentHealthBar.ChangeHealth();
            
            name = agentName + " (" + objectNetID + ")";
        }

        // Start a dizzy indicator if KnockedOut
        if (KnockedOut() && !arrested && !disappeared)
        {
            // Dizzy stars take priority over the sleep indicator; arrested or disappeared
            // knocked-out agents get no indicator at all.
            gc.spawnerMain.SpawnStateIndicator(this, "DizzyStars");
        }
        // Start a sleep indicator if Sleeping
        else if (sleeping)
        {
            gc.spawnerMain.SpawnStateIndicator(this, "Sleep");
        }

        // Check if agent has some abilities
        if (agentName == "CopBot")
        {
            // CopBot turns its security beams on; other non-object agents have them turned off,
            // and object agents are left untouched.
            agentSecurityBeams.enabled = true;
            tr.Find("AgentSecurityBeams").gameObject.SetActive(true);
            agentSecurityBeams.SetupParticleStuff();
        }
        else
        {
            if (!objectAgent)
            {
                agentSecurityBeams.enabled = false;
                tr.Find("AgentSecurityBeams").gameObject.SetActive(false);
            }
        }

        // setup the material colors
        if (!objectAgent)
        {
            // Marks colors dirty so the sprite recolors them on a later update.
            objectSprite.agentColorDirty = true;
        }

        // DoVisualStuffWhenLoaded() should only be called from the client, for the server all should be well up to here
        if (!gc.serverPlayer)
        {
            StartCoroutine(DoVisualStuffWhenLoaded());
        }

        // Turn off interactionHelper for non player npcs
        if (!gc.serverPlayer)
        {
            if (playerColor == 0)
            {
                if (!objectAgent)
                {
                    // On clients, NPCs (playerColor 0) lose their interaction helper; players and
                    // object agents keep it.
                    interactionHelper.gameObject.SetActive(false);
                }
            }
        }

        currentlySettingUpStats = false;
        didStartReal = true;

        if (gc.multiplayerMode)
        {
            // Logs setup completion for player agents only.
            if (playerColor != 0)
                Debug.Log("DIDSTARTREAL: " + this + " - " + playerUniqueID + " - " + playerUniqueIDLocal + " - " + playerColor 
                    + " - " + isPlayer + " - " + UID);
        }
    }

    /// <summary>
    /// Waits two frames for synced values, then applies each effect whose flag was false at spawn
    /// but is true now. Flags already true at spawn were handled in StartReal3; flags that turned
    /// false are not undone.
    /// </summary>
    IEnumerator SpawnSyncvarsFailSafe(bool myHostPlayer, bool myNotReadyToEnterLevel, bool myHidden, bool myEffectsOnSpawn)
    {
        yield return null;
        yield return null;

        if (!myHostPlayer && oma.hostPlayer)
        {
            gc.hostPlayer = this;
        }

        if (!myNotReadyToEnterLevel && oma.notReadyToEnterLevel)
        {
            try
            {
                SetInvisible(true);
                statusEffects.Disappear(true);
            }
            catch
            {
                Debug.LogError("Agent Initialization Error 3");
            }
        }

        if (!myHidden && oma.hidden)
        {
            agentHitboxScript.shadow.GetComponent<MeshRenderer>().enabled = false;
        }

        if (!myEffectsOnSpawn && oma.effectsOnSpawn && playerColor == 0)
        {
            SpawnParticleEffect("Spawn", tr.position);
            gc.audioHandler.Play(this, "Spawn");
        }

    }

    /// <summary>
    /// Restarts a reused agent through a coroutine so the restart begins on the next frame.
    /// </summary>
    public void RecycleStart()
    {
        StartCoroutine(RecycleStart2());
    }

    /// <summary>
    /// Waits one frame, calls Start, then resets brain, brain update and pathfinding. Non-object
    /// agents also reset sprite, combat, inventory and status effects, then wait another frame
    /// before the special inventory is filled, so filling follows the inventory reset.
    /// </summary>
    IEnumerator RecycleStart2()
    {
        yield return null;
        Start();

        brain.RecycleStart();
        brainUpdate.RecycleStart();
        pathfindingAI.RecycleStart();

        if (!objectAgent)
        {
            objectSprite.RecycleStart();
            combat.RecycleStart();
            inventory.RecycleStartAgent();
            statusEffects.RecycleStart();

            yield return null;

            if (hasSpecialInvDatabase)
            {
                specialInvDatabase.agent = this;
                specialInvDatabase.FillSpecialInv();
            }
        }
    }

    /// <summary>
    /// Polls each frame until the level finishes loading. Agents on water enter water mode;
    /// sleeping, sitting, dancing or dead agents get wholeBodyMode 0, and the hitbox is always
    /// refreshed.
    /// </summary>
    IEnumerator DoVisualStuffWhenLoaded()
    {
        while(gc.loadComplete == false)
        {
            yield return null;
        }

        if(curTileData.water)
        {
            agentHitboxScript.EnterWater();
        }

        if (sleeping || oma.sittingDir != 0 || dancing || dead)
        {
            if (sleeping)
            {
                gc.spawnerMain.SpawnStateIndicator(this, "Sleep");
            }

            agentHitboxScript.wholeBodyMode = 0;
        }

        agentHitboxScript.MustRefresh();
    }

    /// <summary>
    /// Waits for the level to finish loading, then disables the sprite animator.
    /// </summary>
    IEnumerator TurnOffAnimatorLate()
    {
        while (gc.loadComplete == false)
        {
            yield return null;
        }

        agentSpriteAnimator.enabled = false;
    }

    IEnumerator GetJustHitByAgentWhenPossible()
    {
        while(gc.dummyAgent == null)
        {
            yield return null;
        }

        SetJustHitByAgent(gc.dummyAgent);
    }

    IEnumerator TestStatusEffect()
    {
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Waits for the player's identity, then registers the agent in the player list without
    /// duplicates, derives isPlayer from playerColor plus two and names the object after the unique
    /// ID.
    /// </summary>
    IEnumerator WaitToGetNewClientInfo()
    {
        // Keeps waiting only while both are missing: playerUniqueNum 0 and an empty or null ID
        // wait, while either value being set ends the loop.
        while (playerUniqueNum == 0 && (playerUniqueID == "" || playerUniqueID == null))
        {
            yield return null;
        }

        if (!gc.playerAgentList.Contains(this))
        {
            gc.playerAgentList.Add(this);
        }

        //-1 is all ready used for when no playeritem is being carried, use values from 1 to 99 for players because theres no reason to use the rest
        isPlayer = playerColor + 2;
        name = playerUniqueID;

        var nv = GetComponent<NetworkVisibilityPlayer>();

        SetPlayerIdentifier();
    }

    IEnumerator WaitToSetPlayerIdentifier()
    {
        while (playerUniqueNum == 0 && (playerUniqueID == "" || playerUniqueID == null))
        {
            yield return null;
        }

        SetPlayerIdentifier();
    }

    /// <summary>
    /// Shows the identifier child of sprTr and picks its sprite from playerColor 1–4; other colors
    /// keep the current sprite. It then turns on this player's marker on both minimaps, starts
    /// trait retrieval and starts polling ping.
    /// </summary>
    public void SetPlayerIdentifier()
    {
        Debug.Log("SetPlayerIdentifier " + this + " - " + playerColor);
        tk2dSprite playerIndicatorSpr = sprTr.Find("PlayerIdentifier").GetComponent<tk2dSprite>();
        playerIndicatorSpr.gameObject.SetActive(true);

        switch (playerColor)
        {
            case 1:
                playerIndicatorSpr.SetSprite(playerIndicatorSpr.GetSpriteIdByName("PlayerIdentifier1"));
                break;
            case 2:
                playerIndicatorSpr.SetSprite(playerIndicatorSpr.GetSpriteIdByName("PlayerIdentifier2"));
                break;
            case 3:
                playerIndicatorSpr.SetSprite(playerIndicatorSpr.GetSpriteIdByName("PlayerIdentifier3"));
                break;
            case 4:
                playerIndicatorSpr.SetSprite(playerIndicatorSpr.GetSpriteIdByName("PlayerIdentifier4"));
                break;
        }

        gc.minimap.SetPlayerMarkerActive(this, playerColor);
        gc.minimapBig.SetPlayerMarkerActive(this, playerColor);

        StartCoroutine(WaitToRetrieveTraits());

        // GetPing then repeats every second.
        InvokeRepeating("GetPing", -0.1f, 1.0f);
    }

    /// <summary>
    /// Waits for early load completion, then updates this player's slot, index isPlayer − 1, in the
    /// theme and game quest arrays. Theme start levels are 1, 4, 7, 10 and 13, or 1, 3, 5, 7 and 9
    /// in QuickGame.
    /// </summary>
    IEnumerator SetBigQuestStatus()
    {
        while (gc.loadCompleteEarly == false)
        {
            yield return null;
        }

        bool theQuick = gc.challenges.Contains("QuickGame");

        // && binds tighter than ||: on a client, away from a theme start level, an empty slot or a
        // quit on another level (quitOnLevel nonzero and different) gives QuestWaitForNextArea.
        // Example: QuickGame, level 4, empty slot.
        if ((!theQuick && (!gc.serverPlayer && (gc.sessionData.bigQuestStatusTheme[isPlayer - 1] == "" || gc.sessionData.bigQuestStatusTheme[isPlayer - 1] == null 
            || gc.sessionDataBig.curLevel != quitOnLevel && quitOnLevel != 0) && (gc.sessionDataBig.curLevel != 1 && gc.sessionDataBig.curLevel != 4
            && gc.sessionDataBig.curLevel != 7 && gc.sessionDataBig.curLevel != 10 && gc.sessionDataBig.curLevel != 13)))
            ||
            (theQuick && !gc.serverPlayer && (gc.sessionData.bigQuestStatusTheme[isPlayer - 1] == "" || gc.sessionData.bigQuestStatusTheme[isPlayer - 1] == null
            || gc.sessionDataBig.curLevel != quitOnLevel && quitOnLevel != 0) && (gc.sessionDataBig.curLevel != 1 && gc.sessionDataBig.curLevel != 3
            && gc.sessionDataBig.curLevel != 5 && gc.sessionDataBig.curLevel != 7 && gc.sessionDataBig.curLevel != 9)))
        {
            gc.sessionData.bigQuestStatusTheme[isPlayer - 1] = "QuestWaitForNextArea";
        }
        else if ((!theQuick && gc.sessionData.bigQuestStatusTheme[isPlayer - 1] != "QuestCompleted" && (gc.sessionDataBig.curLevel == 1 || gc.sessionDataBig.curLevel == 4 
            || gc.sessionDataBig.curLevel == 7 || gc.sessionDataBig.curLevel == 10 || gc.sessionDataBig.curLevel == 13))
            ||
            (theQuick && gc.sessionData.bigQuestStatusTheme[isPlayer - 1] != "QuestCompleted" && (gc.sessionDataBig.curLevel == 1 || gc.sessionDataBig.curLevel == 3
            || gc.sessionDataBig.curLevel == 5 || gc.sessionDataBig.curLevel == 7 || gc.sessionDataBig.curLevel == 9)))
        {
            gc.sessionData.bigQuestStatusTheme[isPlayer - 1] = "QuestInProgress";
            gc.sessionData.bigQuestCountTheme[isPlayer - 1] = 0;
        }

        Debug.Log("SetBigQuestStatus " + this + " - " + gc.serverPlayer + " - " + gc.sessionData.bigQuestStatusGame[isPlayer - 1] + " - " 
            + gc.sessionDataBig.curLevel + " - " + quitOnLevel);

        // The game status is set on clients, or on the server after an elevator arrival. An empty
        // slot or a quit on another level, past level 1, becomes QuestStartFromBeginning after an
        // elevator and QuestWaitForNextGame otherwise.
        if (!gc.serverPlayer || gc.loadLevel.didComeFromElevator)
        {

            if (gc.sessionData.bigQuestStatusGame[isPlayer - 1] == "" || gc.sessionData.bigQuestStatusGame[isPlayer - 1] == null
            || gc.sessionDataBig.curLevel != quitOnLevel && quitOnLevel != 0)
            {
                if (gc.sessionDataBig.curLevel != 1)
                {
                    if (gc.loadLevel.didComeFromElevator)
                    {
                        gc.sessionData.bigQuestStatusGame[isPlayer - 1] = "QuestStartFromBeginning";
                    }
                    else
                    {
                        gc.sessionData.bigQuestStatusGame[isPlayer - 1] = "QuestWaitForNextGame";
                    }
                }
            }
        }

        // At level 1 any game status except QuestCompleted restarts as QuestInProgress with count
        // 0.
        if (gc.sessionData.bigQuestStatusGame[isPlayer - 1] != "QuestCompleted" && gc.sessionDataBig.curLevel == 1)
        {
            gc.sessionData.bigQuestStatusGame[isPlayer - 1] = "QuestInProgress";
            gc.sessionData.bigQuestCountGame[isPlayer - 1] = 0;
        }
    }

    /// <summary>
    /// The server reads round-trip time for each connection in turn and overwrites clientPing each
    /// time, so the stored value is that of the last non-null connection. A client reads its own
    /// round-trip time.
    /// </summary>
    public void GetPing()
    {
        byte error;

        if (gc.serverPlayer)
        {
            for (int i = 0; i < NetworkServer.connections.Count; i++)
            {
                var connection = NetworkServer.connections[i];

                if (connection != null)
                {
                    clientPing = NetworkTransport.GetCurrentRtt(NetworkServer.serverHostId, connection.connectionId, out error);
                }
            }
        }
        else
        {
            clientPing = gc.networkManagerUWP.client.GetRTT();
        }
    }

    /// <summary>
    /// Waits until the local player agent exists. On a client, a remote agent asks for its traits
    /// through the local player's objectMult, sending this agent's net ID, since that object can
    /// send commands to the server.
    /// </summary>
    IEnumerator WaitToRetrieveTraits()
    {
        while (gc.playerAgent == null)
        {
            yield return null;
        }

        if (!gc.serverPlayer)
        {
            if (!localPlayer)
            {
                gc.playerAgent.objectMult.CallCmdRetrieveTraits(objectNetID);
            }
        }
    }
}
