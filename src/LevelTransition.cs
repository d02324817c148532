/*
 * Tears down the per-floor state held by the shared GameController, then either returns to the
 * main menu or starts building the next floor. ChangeLevel does the main reset in a single call.
 * When hosting it first tells clients, then destroys or recycles the registered dangers, fires,
 * agents, objects, items, effects and GUI pieces. It sweeps the scene with FindObjectsOfType for
 * leftovers, clears the lists and dictionaries that held them, and rebuilds empty map and tile
 * arrays. DestroyStuffLate finishes particle and fire cleanup on the following frames, and
 * DestroyAgentLate waits for the next level's setup before destroying one agent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Pathfinding;

public class LevelTransition : MonoBehaviour {

    /// <summary>
    /// Cached reference to the GameController singleton, set in Start. ChangeLevel dereferences it
    /// on its first lines, so it must not be called before this component's Start has run.
    /// </summary>
    GameController gc;

    void Start() {
        gc = GameController.gameController;
    }

    /// <summary>
    /// Resets the game for a new floor. The order matters: objects are destroyed or recycled while
    /// the lists that reference them are still intact, and only then are those lists cleared.
    /// Player references are nulled near the end and recreated by CreateMainPlayerAgent, so code
    /// between those points must not touch gc.playerAgent.
    /// </summary>
    public void ChangeLevel() {
        Debug.Log("ChangeLevel");

        // Only the multiplayer host sends the level-transition RPC, and it sends it before any
        // local teardown starts.
        if (gc.multiplayerMode && gc.serverPlayer) {
            gc.playerAgent.objectMult.CallRpcLevelTransition(); // Tell Clients I am Changing Level
        }

        // Stays true for the whole teardown and is set back to false at the end of this method, so
        // other code can tell a transition is in progress.
        gc.levelTransitioning = true;

        gc.playerControl.SetCantPressGameplayButtons("All");
        // One empty catch covers the whole block, so a missing player agent or skill bar silently
        // skips the remaining clears. Player 2's queues are cleared in co-op and four-player
        // modes, and players 3 and 4 only in four-player mode.
        try {
            gc.playerAgent.skillBar.DynamicTextQueue.Clear();
            gc.playerAgent.skillBar.ColorQueue.Clear();
            gc.playerAgent.skillBar.skillBarDynamicText.text = "";
            if (gc.coopMode || gc.fourPlayerMode) {
                gc.playerAgent2.skillBar.DynamicTextQueue.Clear();
                gc.playerAgent2.skillBar.ColorQueue.Clear();
                gc.playerAgent2.skillBar.skillBarDynamicText.text = "";
            }
            if (gc.fourPlayerMode) {
                gc.playerAgent3.skillBar.DynamicTextQueue.Clear();
                gc.playerAgent4.skillBar.DynamicTextQueue.Clear();
                gc.playerAgent3.skillBar.skillBarDynamicText.text = "";
                gc.playerAgent3.skillBar.ColorQueue.Clear();
                gc.playerAgent4.skillBar.ColorQueue.Clear();
                gc.playerAgent4.skillBar.skillBarDynamicText.text = "";
            }
        } catch { }
        // The per-type counters restart for the new floor. Most go back to 0, but
        // playfieldObjectCount and agentCount restart at 16.
        gc.mainGUICount = 0;
        gc.worldSpaceGUICount = 0;
        gc.nonClickableGUICount = 0;
        gc.playfieldObjectCount = 16;
        gc.agentCount = 16;
        gc.bulletCount = 0;
        gc.itemCount = 0;
        gc.noiseCount = 0;
        gc.invItemCount = 0;
        gc.objectRealCount = 0;
        gc.chestCount = 0;
        gc.spawnerCount = 0;
        gc.floorPenaltiesCount = 0;
        gc.lightRealCount = 0;

        // With the pools scene loaded, walls are handed back through ResetPool. Otherwise each
        // wall's GameObject is destroyed and the list is emptied by hand.
        if (gc.loadPoolsScene) {
            gc.poolsScene.ResetPool();
        } else {
            for (int i = 0; i < gc.wallsList.Count; i++) {
                GameObject.Destroy(gc.wallsList[i].gameObject);
            }
            gc.wallsList.Clear();
        }
        // Always takes entry 0. An entry leaves dangerList either through DestroyMe(false) or, if
        // that call throws, through the catch, and that removal is what lets the loop move on. The
        // no-collider list is pruned of the same entry on every pass.
        while (gc.dangerList.Count > 0) {
            Danger myDanger = gc.dangerList[0];
            try {
                myDanger.DestroyMe(false);
            } catch {
                gc.dangerList.Remove(myDanger);
            }
            gc.dangerListNoCollider.Remove(myDanger);
        }
        // Safety sweep for Danger components still in the scene that were never registered in the
        // lists. Their count is logged as an error, and the active ones are destroyed the same
        // way.
        Danger[] dangers = FindObjectsOfType<Danger>();
        if (dangers.Length != 0) {
            Debug.LogError("Extra Dangers: " + dangers.Length);
            for (int i = 0; i < dangers.Length; i++) {
                if (dangers[i].gameObject.activeSelf) {
                    dangers[i].DestroyMe(false);
                }
            }
        }
        // Both lists are cleared here even after the loop, so they start the next floor empty
        // whatever DestroyMe left behind.
        gc.dangerListNoCollider.Clear();
        gc.dangerList.Clear();
        // Unlike the danger loop, this one removes the entry itself after the attempt, so it
        // advances whether DestroyMe succeeds or throws.
        while (gc.firesList.Count > 0) {
            Fire myFire = gc.firesList[0];
            try {
                myFire.DestroyMe();
            } catch {
            }
            gc.firesList.Remove(myFire);
        }
        // Sweeps the scene for Fire objects that were never registered and tries their DestroyMe.
        Fire[] fires = FindObjectsOfType<Fire>();
        if (fires.Length != 0) {
            Debug.LogError("Extra Fires: " + fires.Length);
            for (int i = 0; i < fires.Length; i++) {
                if (fires[i].gameObject.activeSelf) {
                    try {
                        fires[i].DestroyMe();
                    } catch { }
                }
            }
        }
        // Second sweep: any active Fire still found is logged with its identifying fields and then
        // destroyed outright with GameObject.Destroy, without going through DestroyMe.
        fires = FindObjectsOfType<Fire>();
        if (fires.Length != 0) {
            Debug.LogError("Extra Fires 2: " + fires.Length);
            for (int i = 0; i < fires.Length; i++) {
                if (fires[i].gameObject.activeSelf) {
                    Debug.LogError(fires[i] + " - " + fires[i].UID + " - " + fires[i].objectReal + " - " + fires[i].agent + " - " + fires[i].burningObject + " - " + fires[i].burningObjectAgent + " - " + fires[i].burningObjectItem + " - " + fires[i].burningObjectWall + " - " + fires[i].burningObjectObjectReal + " -  - " + fires[i].sourceObject);
                    GameObject.Destroy(fires[i].gameObject);
                }
            }
        }

        // Security-beam particles are removed while agentList still holds the agents. Each agent
        // has its own try, so one failure is logged and the rest are still handled.
        for (int i = 0; i < gc.agentList.Count; i++) {
            try {
                if (gc.agentList[i].agentSecurityBeams != null) {
                    gc.agentList[i].agentSecurityBeams.RemoveParticles();
                }
            } catch {
                Debug.LogError("Error Removing agentSecurityBeams Particles: " + gc.agentList[i]);
            }
        }

        // Walks the list that includes backup agents. The talk text, state indicator, health bar
        // and the agent itself each get their own try, so a failure in one part still lets the
        // later parts run.
        for (int i = 0; i < gc.agentListWithBackups.Count; i++) {
            try {
                if (gc.agentListWithBackups[i].talkText != null) {
                    gc.agentListWithBackups[i].talkText.DestroyMe();
                }
            } catch {
                Debug.LogError("Error Destroying Agent TalkText: " + gc.agentListWithBackups[i]);
            }
            try {
                if (gc.agentListWithBackups[i].stateIndicator != null) {
                    gc.agentListWithBackups[i].stateIndicator.StateIndicatorOff();
                }
            } catch {
                Debug.LogError("Error Destroying Agent StateIndicator: " + gc.agentListWithBackups[i]);
            }
            try {
                if (gc.agentListWithBackups[i].agentHealthBar != null) {
                    gc.agentListWithBackups[i].agentHealthBar.DestroyMe();
                }
            } catch {
                Debug.LogError("Error Destroying AgentHealthBar: " + gc.agentListWithBackups[i]);
            }
            try {
                // The agent GameObject is destroyed only when agent pooling is off or the agent is
                // a player (isPlayer not 0). In multiplayer it is never destroyed here. Example:
                // pooling on and isPlayer 0 leaves it for the pool reset below.
                if (!gc.agentPools || gc.agentListWithBackups[i].isPlayer != 0) {
                    if (!gc.multiplayerMode) {
                        GameObject.Destroy(gc.agentListWithBackups[i].gameObject);
                    }
                }
            } catch {
                Debug.LogError("Error Destroying Agent: " + gc.agentListWithBackups[i]);
            }
        }

        Agent[] myAgents;
        // In multiplayer, agents whose name contains "Playerr" are handed to poolsScene.ResetAgent
        // instead of being destroyed.
        if (gc.multiplayerMode) {
            myAgents = FindObjectsOfType<Agent>();
            for (int i = 0; i < myAgents.Length; i++) {
                try {
                    if (myAgents[i].name.Contains("Playerr")) {
                        gc.poolsScene.ResetAgent(myAgents[i]);
                    }
                } catch {
                    Debug.LogError("Error Resetting " + myAgents[i]);
                }
            }
        }
        try {
            // Picks how the agent pool is reset. A multiplayer game that just came from the home
            // base uses ResetLocalPoolAgent. Every other pooled case calls ResetPoolAgent, and the
            // server and client branches make the same call.
            if (gc.agentPools) {
                if (gc.multiplayerMode) {
                    if (gc.justCameFromHomeBase) {
                        // Rested Pool in Transefer to Home Base
                        gc.poolsScene.ResetLocalPoolAgent();
                    } else {
                        if (gc.serverPlayer) {
                            gc.poolsScene.ResetPoolAgent();
                        } else {
                            gc.poolsScene.ResetPoolAgent();
                        }
                    }
                } else {
                    //AGENT POOLS >> YES
                    //MULTIPLAYER >> NO
                    gc.poolsScene.ResetPoolAgent();
                }
            }
        } catch {
            Debug.LogError("Error in ResetPoolAgent");
        }
        // The agent registries are emptied only after every agent above has been destroyed,
        // recycled or reset, because those loops index into these lists.
        gc.agentList.Clear();
        gc.agentListWithBackups.Clear();
        gc.agentDic.Clear();
        gc.agentDicWithBackups.Clear();
        gc.deadAgentList.Clear();
        gc.lastSawAgentList.Clear();
        gc.activeBrainAgentList.Clear();
        gc.activeBrainAgentListIDs.Clear();
        gc.agentFixedUpdateList.Clear();
        gc.butlerBotList.Clear();
        // The backup list and the dummy agent are torn down only when agent pooling is off. With
        // pooling on, both carry over to the next floor.
        if (!gc.agentPools) {
            gc.backupAgent0.Clear();
        }
        if (gc.dummyAgent != null && !gc.agentPools) {
            GameObject.Destroy(gc.dummyAgent.gameObject);
        }
        // First leftover pass: an active agent is treated as stray when it is not a player, has
        // playerColor 0 and is not the dummy. Strays are removed through DestroyMe.
        myAgents = FindObjectsOfType<Agent>();
        if (myAgents.Length != 0) {
            for (int i = 0; i < myAgents.Length; i++) {
                if (myAgents[i].gameObject.activeSelf && myAgents[i].isPlayer == 0 && myAgents[i].playerColor == 0 && !myAgents[i].isDummy) {
                    Debug.LogError("Removing Extra Agent 1: " + myAgents[i]);
                    try {
                        myAgents[i].DestroyMe();
                    } catch { }
                }
            }
        }
        // Second pass with the same test, this time destroying the GameObject directly for
        // anything the first pass did not remove.
        myAgents = FindObjectsOfType<Agent>();
        if (myAgents.Length != 0) {
            for (int i = 0; i < myAgents.Length; i++) {
                if (myAgents[i].gameObject.activeSelf && myAgents[i].isPlayer == 0 && myAgents[i].playerColor == 0 && !myAgents[i].isDummy) {
                    Debug.LogError("Removing Extra Agent 2: " + myAgents[i]);
                    GameObject.Destroy(myAgents[i].gameObject);
                }
            }
        }
        // Health bars that outlived their agents. The first pass logs at normal level and uses
        // DestroyMe, and the second pass logs errors and destroys the GameObject.
        AgentHealthBar[] agentHealthBars = FindObjectsOfType<AgentHealthBar>();
        if (agentHealthBars.Length != 0) {
            Debug.Log("Extra AgentHealthBars: " + agentHealthBars.Length);
            for (int i = 0; i < agentHealthBars.Length; i++) {
                if (agentHealthBars[i].gameObject.activeSelf) {
                    Debug.Log("Removing Extra AgentHealthBar: " + agentHealthBars[i].agent);
                    try {
                        agentHealthBars[i].DestroyMe();
                    } catch { }
                }
            }
        }
        agentHealthBars = FindObjectsOfType<AgentHealthBar>();
        if (agentHealthBars.Length != 0) {
            Debug.LogError("Extra AgentHealthBars 2: " + agentHealthBars.Length);
            for (int i = 0; i < agentHealthBars.Length; i++) {
                if (agentHealthBars[i].gameObject.activeSelf) {
                    Debug.LogError("Removing Extra AgentHealthBar: " + agentHealthBars[i].agent);
                    GameObject.Destroy(agentHealthBars[i].gameObject);
                }
            }
        }

        // Objects whose objectName is "SecurityCam" have their particles removed through the
        // SecurityCam component, and any temporary light is recycled. Both run before
        // objectRealList is cleared.
        for (int i = 0; i < gc.objectRealList.Count; i++) {
            try {
                if (gc.objectRealList[i].objectName == "SecurityCam") {
                    gc.objectRealList[i].GetComponent<SecurityCam>().RemoveAllParticles();
                }
            } catch {
                Debug.LogError("Error Removing SecurityCam Particles : " + gc.objectRealList[i]);
            }
            try {
                if (gc.objectRealList[i].lightTemp != null) {
                    gc.objectRealList[i].lightTemp.RecycleMe();
                }
            } catch {
                Debug.LogError("Error Removing LightTemp on: " + gc.objectRealList[i]);
            }
        }
        // This list also holds objects already destroyed. For each one, the talk text and state
        // indicator are handled first, then the object itself is destroyed or kept for pooling,
        // each in its own try.
        for (int i = 0; i < gc.objectRealListWithDestroyed.Count; i++) {
            try {
                ObjectReal myObjReal = gc.objectRealListWithDestroyed[i];
                try {
                    if (myObjReal.talkText != null) {
                        myObjReal.talkText.DestroyMe();
                    }
                } catch {
                    Debug.LogError("Error Destroying ObjectReal TalkText: " + myObjReal);
                }
                try {
                    if (myObjReal.stateIndicator != null) {
                        myObjReal.stateIndicator.StateIndicatorOff();
                    }
                } catch {
                    Debug.LogError("Error Destroying ObjectReal StateIndicator: " + myObjReal);
                }
                try {
                    // Destroyed when pooling is off or the object is flagged
                    // mustDestroyNotRecycle, provided it still exists. With pooling off,
                    // dontRecycleOrDestroy keeps it unless mustDestroyNotRecycle overrides.
                    // Example: pooling on with neither flag set means it is kept for
                    // ResetPoolObjectReal.
                    if (!gc.objectPools || myObjReal.mustDestroyNotRecycle) {
                        if (myObjReal) {
                            if (!myObjReal.dontRecycleOrDestroy || myObjReal.mustDestroyNotRecycle) {
                                GameObject.Destroy(gc.objectRealListWithDestroyed[i].gameObject);
                            }
                        }
                    }
                } catch {
                    Debug.LogError("Error Destroying ObjectReal: " + myObjReal);
                }
            } catch { }
        }
        // Pooled objects are reset by the server, or by anyone arriving from the home base,
        // through ResetPoolObjectReal. Other pooled clients use ResetPoolObjectRealClient, and
        // with pooling off neither runs.
        if (gc.objectPools && (gc.serverPlayer || gc.justCameFromHomeBase)) {
            gc.poolsScene.ResetPoolObjectReal();
        } else {
            if (gc.objectPools && !gc.serverPlayer) {
                gc.poolsScene.ResetPoolObjectRealClient();
            }
        }

        // The object registries are cleared only after the loops above have finished indexing into
        // them.
        gc.objectRealListWithDestroyed.Clear();
        gc.objectRealList.Clear();
        gc.objectRealListActive.Clear();
        gc.objectRealListAnimatedSprite.Clear();
        gc.objectRealListAnimator.Clear();
        gc.objectRealListLateUpdate.Clear();
        gc.objectRealListTemp.Clear();
        gc.objectRealListUpdate.Clear();
        gc.chestList.Clear();
        gc.chestDic.Clear();
        gc.windowList.Clear();
        gc.lockdownWallList.Clear();
        // Any ObjectReal still in the scene is logged and destroyed. Those flagged
        // mustDestroyNotRecycle are skipped because the loop above already destroyed them when
        // they still existed.
        ObjectReal[] myObjRealsDes = FindObjectsOfType<ObjectReal>();
        if (myObjRealsDes.Length != 0) {
            for (int i = 0; i < myObjRealsDes.Length; i++) {
                if (!myObjRealsDes[i].mustDestroyNotRecycle) {
                    Debug.LogError("Removing Extra ObjectReal: " + myObjRealsDes[i]);
                    GameObject.Destroy(myObjRealsDes[i].gameObject);
                }
            }
        }
        // Each item is removed from the UID dictionary and destroyed. It is then dropped
        // explicitly from itemList and from the money and weapon lists, so the loop always
        // advances even when both tries fail.
        while (gc.itemList.Count > 0) {
            Item myItem = gc.itemList[0];
            try {
                gc.playfieldObjectDic.Remove(myItem.UID);
            } catch { }
            try {
                myItem.DestroyMe();
            } catch {

            }
            gc.itemList.Remove(myItem);
            gc.moneyList.Remove(myItem);
            gc.weaponList.Remove(myItem);
        }
        gc.itemDic.Clear();
        // Same take-first, remove-after pattern as the item loop, so a throwing DestroyMe cannot
        // stall it.
        while (gc.wreckageList.Count > 0) {
            Item myWreckage = gc.wreckageList[0];
            try {
                myWreckage.DestroyMe();
            } catch {
            }
            gc.wreckageList.Remove(myWreckage);
        }
        // The first 400 entries (indices 0–399) have their sprite tint reset to white and are
        // recycled, and the rest are destroyed. Example: with 450 entries, 400 are recycled and 50
        // destroyed.
        for (int i = 0; i < gc.wreckageList2.Count; i++) {
            if (i < 400) {
                try {
                    gc.wreckageList2[i].GetComponent<tk2dSprite>().color = Color.white;
                    gc.wreckageList2[i].gameObject.Recycle();
                } catch {
                }
            } else {
                try {
                    GameObject.Destroy(gc.wreckageList2[i].gameObject);
                } catch {
                }
            }
        }
        gc.wreckageList2.Clear();
        // A factory item is unregistered and destroyed through its Item component, then removed
        // from the list so the loop advances.
        while (gc.factoryItemList.Count > 0) {
            FactoryItem factoryItem = gc.factoryItemList[0];
            try {
                gc.playfieldObjectDic.Remove(factoryItem.GetComponent<Item>().UID);
            } catch { }
            try {
                factoryItem.GetComponent<Item>().DestroyMe();
            } catch {
            }
            gc.factoryItemList.Remove(factoryItem);
        }
        // Each decal is destroyed in its own try. The list and the extra sprite list are then
        // emptied.
        for (int i = 0; i < gc.floorDecalsList.Count; i++) {
            try {
                GameObject.Destroy(gc.floorDecalsList[i]);
            } catch {
            }
        }
        gc.floorDecalsList.Clear();
        gc.extraObjectSprites.Clear();

        // Conveyor belts and explosions use the same take-first, remove-after loop as items.
        while (gc.conveyorBeltList.Count > 0) {
            ConveyorBelt conveyorBelt = gc.conveyorBeltList[0];
            try {
                conveyorBelt.DestroyMe();
            } catch {
            }
            gc.conveyorBeltList.Remove(conveyorBelt);
        }
        while (gc.explosionList.Count > 0) {
            Explosion explosion = gc.explosionList[0];
            try {
                explosion.DestroyMe();
            } catch {
            }
            gc.explosionList.Remove(explosion);
        }
        // The late cleanup coroutine starts now, but its first yield defers its work to the next
        // frame, after this method has returned.
        StartCoroutine(DestroyStuffLate());
        // Bullets, gases, falling bombs, water and noises are each torn down with the take-first,
        // remove-after loop. The matching dictionaries are cleared after their lists are empty.
        while (gc.bulletList.Count > 0) {
            Bullet bullet = gc.bulletList[0];
            try {
                bullet.DestroyMe();
            } catch {
            }
            gc.bulletList.Remove(bullet);
        }
        gc.bulletDic.Clear();
        while (gc.gasesList.Count > 0) {
            Gas gas = gc.gasesList[0];
            try {
                gas.DestroyMe();
            } catch {
            }
            gc.gasesList.Remove(gas);
        }
        while (gc.bombsFallingList.Count > 0) {
            BombFalling bomb = gc.bombsFallingList[0];
            try {
                bomb.DestroyMe();
            } catch {
            }
            gc.bombsFallingList.Remove(bomb);
        }
        while (gc.watersList.Count > 0) {
            Water water = gc.watersList[0];
            try {
                water.DestroyMe();
            } catch {
            }
            gc.watersList.Remove(water);
        }
        while (gc.noiseList.Count > 0) {
            Noise noise = gc.noiseList[0];
            try {
                noise.DestroyMe();
            } catch { }
            gc.noiseList.Remove(noise);
        }
        gc.noiseDic.Clear();
        // Recycles the info objects still in the active list. Failures are only logged, so one bad
        // entry does not stop the rest.
        for (int i = 0; i < gc.objectInfoList.Count; i++) {
            try {
                gc.objectInfoList[i].Recycle<ObjectInfo>();
            } catch {
                Debug.LogError("CATCHED");
            }
        }
        // Goes through every known info object: its canvas is hidden, its flags are reset, it is
        // prepared for destruction and it is removed from the active list.
        for (int i = 0; i < gc.objectInfoListAll.Count; i++) {
            try {
                ObjectInfo myObjectInfo = gc.objectInfoListAll[i];
                if (myObjectInfo != null) {
                    myObjectInfo.canvas.enabled = false;
                    myObjectInfo.isActive = false;
                    myObjectInfo.fakeActive = false;
                    myObjectInfo.SetupForDestroy();
                    gc.objectInfoList.Remove(myObjectInfo);
                }
            } catch {
                Debug.LogError("Error Removing ObjectInfo");
            }
        }
        // Lights named "LightRealAgent" are left alone, "RogueLight" is only deactivated, and
        // every other light is destroyed. The list is cleared in all three cases.
        for (int i = 0; i < gc.lightRealsList.Count; i++) {
            try {
                if (gc.lightRealsList[i].name != "LightRealAgent" && gc.lightRealsList[i].name != "RogueLight") {
                    GameObject.Destroy(gc.lightRealsList[i].gameObject);
                } else if (gc.lightRealsList[i].name == "RogueLight") {
                    gc.lightRealsList[i].gameObject.SetActive(false);
                }
            } catch {
            }
        }
        gc.lightRealsList.Clear();
        for (int i = 0; i < gc.lightRealsAmbientList.Count; i++) {
            try {
                GameObject.Destroy(gc.lightRealsAmbientList[i].gameObject);
            } catch {
            }
        }
        gc.lightRealsAmbientList.Clear();

        // Walking from the end keeps each index valid even if recycling or DestroyMe removes the
        // entry it is handed. These two lists are not cleared here.
        for (int i = gc.soundHelperList.Count - 1; i >= 0; i--) {
            try {
                gc.soundHelperList[i].go.Recycle();
            } catch {
            }
        }
        for (int i = gc.statusTextList.Count - 1; i >= 0; i--) {
            StatusText statusText = gc.statusTextList[i];
            try {
                statusText.DestroyMe();
            } catch {
            }
        }
        // Quest markers, small markers, patrol points, holes, level chunks, floor penalties and
        // owner property are each destroyed one by one, each in its own try, and then their list
        // is cleared.
        for (int i = 0; i < gc.questMarkerList.Count; i++) {
            try {
                GameObject.Destroy(gc.questMarkerList[i].gameObject);
            } catch { }
        }
        gc.questMarkerList.Clear();
        for (int i = 0; i < gc.questMarkerSmallList.Count; i++) {
            try {
                GameObject.Destroy(gc.questMarkerSmallList[i].gameObject);
            } catch { }
        }
        gc.questMarkerSmallList.Clear();
        foreach (PatrolPoint obj in gc.patrolPointList) {
            try {
                GameObject.Destroy(obj.gameObject);
            } catch { }
        }
        gc.patrolPointList.Clear();
        foreach (Hole obj in gc.holeList) {
            try {
                GameObject.Destroy(obj.gameObject);
            } catch { }
        }
        gc.holeList.Clear();
        // Destroy Level Chunks
        for (int i = 0; i < gc.loadLevel.levelChunks.Count; i++) {
            try {
                GameObject.Destroy(gc.loadLevel.levelChunks[i].gameObject);
            } catch { }
        }
        gc.loadLevel.levelChunks.Clear();
        foreach (GameObject obj in gc.floorPenaltiesList) {
            try {
                GameObject.Destroy(obj);
            } catch { }
        }
        gc.floorPenaltiesList.Clear();
        foreach (GameObject obj in gc.ownerPropertyList) {
            try {
                GameObject.Destroy(obj);
            } catch { }
        }
        gc.ownerPropertyList.Clear();
        // Every child of the particle nest is destroyed. GameObject.Destroy is deferred to the end
        // of the frame, so changing children during this foreach does not disturb the iteration.
        foreach (Transform t in gc.particleEffectsNest.transform) {
            try {
                GameObject.Destroy(t.gameObject);
            } catch { }
        }
        // With agent pooling off, agent-type entries not marked dontDestroyOnLevelEnd are
        // destroyed. The dictionary itself is only read during the loop and is cleared afterwards.
        foreach (KeyValuePair<int, PlayfieldObject> dicEntry in gc.playfieldObjectDic) {
            PlayfieldObject tempItem = dicEntry.Value;
            if (tempItem != null && tempItem.dontDestroyOnLevelEnd == false && tempItem.playfieldObjectType == "Agent" && !gc.agentPools) {
                GameObject.Destroy(tempItem.gameObject);
            }
        }
        gc.playfieldObjectDic.Clear();
        // Player agents survive the teardown, but their indicator and operating bar objects are
        // destroyed. Each is in its own try so one failure does not block the other.
        for (int i = 0; i < gc.playerAgentList.Count; i++) {
            try {
                if (gc.playerAgentList[i].playerIndicator != null) {
                    GameObject.Destroy(gc.playerAgentList[i].playerIndicator.gameObject);
                }
            } catch {
                Debug.LogError("Error Destroying PlayerIndicator for: " + gc.playerAgentList[i]);
            }
            try {
                if (gc.playerAgentList[i].operatingBar != null) {
                    GameObject.Destroy(gc.playerAgentList[i].operatingBar.gameObject);
                }
            } catch {
                Debug.LogError("Error Destroying OperatingBar for: " + gc.playerAgentList[i]);
            }
        }

        // Resets the quest system for the next floor. Lists are emptied, flags are cleared, and
        // the try and total quest counts return to 4.
        gc.quests.mainQuestList.Clear();
        gc.quests.unchangingQuestList.Clear();
        gc.quests.questItemsGiven.Clear();
        gc.quests.questRetrieveItemsGiven.Clear();
        gc.quests.levelQuestTypes.Clear();
        gc.quests.triedBigQuestChunks.Clear();
        gc.quests.settingUpQuests = false;
        gc.quests.questTriesMain = 0;
        gc.quests.numQuests = 0;
        gc.quests.floorComplete = false;
        gc.quests.secretWerewolfAssigned = false;
        gc.quests.guardTargetAssigned = false;
        gc.quests.numGuardSequence = 0;
        gc.quests.createdAssassinTargets = false;
        gc.quests.guardTargetCheck = false;
        gc.quests.questTriesTotal = 4;
        gc.quests.totalQuests = 4;
        gc.quests.oneQuest = "";
        gc.quests.bigQuestObjectList.Clear();
        gc.quests.determinedIfCanHaveBigQuests = false;
        gc.quests.canHaveBigQuestsAllPlayers = false;
        try {
            // Any quest slot missing from the GUI ends this loop silently through the empty catch.
            for (int i = 0; i < gc.mainGUI.questSheetScript.questSlot.Length; i++) {
                gc.mainGUI.questSheetScript.questSlot[i].myQuest = null;
            }
        } catch { }

        // The level-feelings component is stopped entirely: its coroutines and pending Invoke
        // calls are cancelled, so nothing from the old floor fires later.
        gc.levelFeelingsScript.startFeeling = false;
        gc.levelFeelingsScript.awoken = false;
        try {
            gc.levelFeelingsScript.floorCover.color = Vector4.zero;
        } catch { }
        gc.levelFeelingsScript.StopAllCoroutines();
        gc.levelFeelingsScript.CancelInvoke();
        gc.levelFeelingsScript.giantBombsExploded = false;
        gc.spawnerDic.Clear();
        gc.spawnerBasicList.Clear();
        gc.loadLevel.spawners.Clear();
        gc.loadLevel.spawnersBasic.Clear();
        gc.loadLevel.hasSetLevelTheme = false;
        gc.loadLevel.levelSizeModifier = 0;
        // Pixel size follows from the axis count: axis × 16 × 0.64. Example: an axis of 10 gives
        // 160 × 0.64 = 102.4.
        gc.loadLevel.levelSizePixels = (gc.loadLevel.levelSizeAxis * 16) * 0.64f;
        gc.loadLevel.levelSize = 0;
        gc.loadLevel.mapSizeDetermined = false;
        gc.loadLevel.curMapChunk = 0;
        gc.loadLevel.mapChunksAdded = 0;
        gc.loadLevel.chunkDx = 0;
        gc.loadLevel.chunkDy = 0;
        gc.loadLevel.chunksInLevel.Clear();
        gc.loadLevel.usedChunksThisLevel.Clear();
        gc.loadLevel.usedChunksThisLevelBasic.Clear();
        gc.loadLevel.usedChunksBeforeLevelLoad.Clear();
        gc.loadLevel.doorsMakeHard.Clear();
        // A fresh square chunk grid sized levelSizeAxis by levelSizeAxis, with every cell filled
        // by a new MapChunk, so the generator never reads a null cell.
        gc.loadLevel.mapChunkArray = new MapChunk[gc.loadLevel.levelSizeAxis, gc.loadLevel.levelSizeAxis];
        for (int i = 0; i < gc.loadLevel.levelSizeAxis; i++) {
            for (int o = 0; o < gc.loadLevel.levelSizeAxis; o++) {
                gc.loadLevel.mapChunkArray[i, o] = new MapChunk();
            }
        }
        gc.loadLevel.staticChunk = null;
        // The four bounds restart at 5 each.
        gc.loadLevel.levelNorth = 5;
        gc.loadLevel.levelSouth = 5;
        gc.loadLevel.levelEast = 5;
        gc.loadLevel.levelWest = 5;
        gc.loadLevel.totalAISpeedOffset = 0;
        gc.loadLevel.curAIOffsetGroup = 0;
        // Clears AIOffsetGroups 0 to 5. The per-index try means a missing or null group is skipped
        // instead of aborting the loop.
        for (int i = 0; i < 6; i++) {
            try {
                gc.loadLevel.AIOffsetGroups[i].Clear();
            } catch { }
        }
        // Only clients set this flag, and only here, once a level transition has occurred.
        if (!gc.serverPlayer) {
            gc.loadLevel.passedFirstLevelClient = true;
        }
        gc.loadLevel.spawnFromPreviousLevel = false;
        gc.loadLevel.creatingMultPlayerAgent = false;
        gc.loadLevel.recentlyStartedLevel = false;
        gc.loadLevel.readyForSetupMore2 = false;
        gc.loadLevel.startedLoadStuff2 = false;
        gc.loadLevel.startedSetupMore = false;
        gc.loadLevel.startedSetupMore3 = false;
        gc.loadLevel.startedSetupMore4 = false;
        gc.loadLevel.setupInitialWalls = false;
        gc.loadLevel.placedDeportationCenter = false;
        gc.loadLevel.placedConfiscationCenter = false;
        gc.loadLevel.placedMayorOffice = false;
        gc.loadLevel.placedMayorHouse = false;
        gc.loadLevel.placedPodiumPark = false;
        gc.loadLevel.oneOfEachList.Clear();
        gc.loadLevel.settingNewLightingRenderer = false;
        gc.loadLevel.squareMap = false;
        gc.loadLevel.hasLakes = false;
        gc.loadLevel.hasLockdownWalls = false;
        gc.loadLevel.hasFlameGrates = false;
        gc.loadLevel.hasTracks = false;
        gc.loadLevel.quickGame = false;
        gc.loadLevel.continueGame = false;
        gc.loadLevel.switchingLevel = false;
        gc.loadLevel.switchLevelMessage = "";
        gc.loadLevel.restartingGame = false;
        gc.loadLevel.didComeFromElevator = false;
        gc.loadLevel.replaceCopWithGangbanger = false;
        gc.loadLevel.allChunksFilled = false;
        gc.loadLevel.setSecretWerewolf = false;
        gc.loadLevel.setArsonist = false;
        gc.loadLevel.shapeshifterSpawned = false;
        gc.loadLevel.levelContainsMayor = false;
        gc.loadLevel.setLevelContainsMayor = false;
        gc.loadLevel.waitingForCompletedRebuildChangedObjectsOverTime = false;
        gc.loadLevel.mustInvalidateSave = false;
        gc.loadLevel.mustDepleteContinue = false;
        gc.loadLevel.dontUseOnlyChunkPackChunks = false;
        // The stop call is wrapped so a missing coroutine handle does not halt the reset.
        try {
            gc.loadLevel.StopCoroutine(gc.loadLevel.AIOffsetGroupsCoroutine);
        } catch { }
        // The tile grid has 16 tiles per chunk on each axis. Example: an axis of 10 gives 160 ×
        // 160 = 25,600 new TileData cells, each of which also has its wall, wall-top (layers 0 to
        // 9), floor, liquid, shadow, outside and overlay tiles cleared with -1.
        gc.tileInfo.tileArray = new TileData[gc.loadLevel.levelSizeAxis * 16, gc.loadLevel.levelSizeAxis * 16];
        if (gc.streamingWorld) {
            // In a streaming world the wall tilemap is pointed back at its original instance
            // before the clearing loop below writes into it.
            gc.tileInfo.tilemapWalls = gc.tileInfo.tilemapWallsOriginal;
        }
        for (int i = 0; i < gc.loadLevel.levelSizeAxis * 16; i++) {
            for (int o = 0; o < gc.loadLevel.levelSizeAxis * 16; o++) {
                gc.tileInfo.tileArray[i, o] = new TileData();
                gc.tileInfo.tilemapWalls.SetTile(i, o, 0, -1);
                gc.tileInfo.tilemapWallTops.SetTile(i, o, 0, -1);
                gc.tileInfo.tilemapWallTops.SetTile(i, o, 1, -1);
                gc.tileInfo.tilemapWallTops.SetTile(i, o, 2, -1);
                gc.tileInfo.tilemapWallTops.SetTile(i, o, 3, -1);
                gc.tileInfo.tilemapWallTops.SetTile(i, o, 4, -1);
                gc.tileInfo.tilemapWallTops.SetTile(i, o, 5, -1);
                gc.tileInfo.tilemapWallTops.SetTile(i, o, 6, -1);
                gc.tileInfo.tilemapWallTops.SetTile(i, o, 7, -1);
                gc.tileInfo.tilemapWallTops.SetTile(i, o, 8, -1);
                gc.tileInfo.tilemapWallTops.SetTile(i, o, 9, -1);
                gc.tileInfo.tilemapFloors.SetTile(i, o, 0, -1);
                gc.tileInfo.tilemapFloors2.SetTile(i, o, 0, -1);
                gc.tileInfo.tilemapFloors3.SetTile(i, o, 0, -1);
                gc.tileInfo.tilemapFloors4.SetTile(i, o, 0, -1);
                gc.tileInfo.tilemapLiquid.SetTile(i, o, 0, -1);
                gc.tileInfo.tilemapShadows.SetTile(i, o, 0, -1);
                gc.tileInfo.tilemapOutsideE.SetTile(i, o, 0, -1);
                gc.tileInfo.tilemapOutsideW.SetTile(i, o, 0, -1);
                gc.tileInfo.tilemapOverlays.SetTile(i, o, 0, -1);
            }
        }
        // The fail-safe component's coroutines are stopped, then the tile bookkeeping lists, flags
        // and lake bounds are reset.
        gc.multFailSafes.StopAllCoroutines();
        gc.tileInfo.wallsDirtied = false;
        gc.tileInfo.numWallsDirtied = 0;
        gc.tileInfo.prisonsBroken.Clear();
        gc.tileInfo.destroyedWalls.Clear();
        gc.tileInfo.lakeTiles.Clear();
        gc.tileInfo.lakeLightLocations.Clear();
        gc.tileInfo.changedLakeColor.Clear();
        gc.tileInfo.changedLakeColorTiles.Clear();
        gc.tileInfo.oilTiles.Clear();
        gc.tileInfo.waterTiles.Clear();
        gc.tileInfo.oozeTiles.Clear();
        gc.tileInfo.oozeEdges.Clear();
        gc.tileInfo.doorPositions.Clear();
        gc.tileInfo.windowPositionsEW.Clear();
        gc.tileInfo.windowPositionsNS.Clear();
        gc.tileInfo.simpleObjects.Clear();
        gc.tileInfo.simpleObjectPositions.Clear();
        gc.tileInfo.doorLightObstacles.Clear();
        gc.tileInfo.conveyorBeltList.Clear();
        gc.tileInfo.minimapUpdates.Clear();
        gc.tileInfo.lightsOffList.Clear();
        gc.tileInfo.lockdownZones.Clear();
        gc.tileInfo.conveyorBeltPosition = 0;
        gc.tileInfo.justSetWallTop = false;
        gc.tileInfo.endOfFrameBuild = false;
        gc.tileInfo.endOfFrameSetupTiles.Clear();
        gc.tileInfo.justSettingUpWindow = false;
        gc.tileInfo.cantRegen = false;
        gc.tileInfo.lakeN = 0;
        gc.tileInfo.lakeS = 0;
        gc.tileInfo.lakeE = 0;
        gc.tileInfo.lakeW = 0;
        gc.tileInfo.lakeNTile = 0;
        gc.tileInfo.lakeSTile = 0;
        gc.tileInfo.lakeETile = 0;
        gc.tileInfo.lakeWTile = 0;
        gc.tileInfo.oozeMinimapCount = 0;
        gc.tileInfo.origX = 0;
        gc.tileInfo.origY = 0;
        // The countdown clock is blanked and its flags cleared, and its GameObject is reactivated
        // for the next floor.
        gc.clock.clockText.text = "";
        gc.clock.timeLeft = 0f;
        gc.clock.prevMinutes = "";
        gc.clock.prevSeconds = "";
        gc.clock.flashing = false;
        gc.clock.reachedZero = false;
        gc.clock.countingDown = false;
        gc.clock.startFindServerAgent = false;
        gc.clock.clockFlashing = false;
        gc.clock.gameObject.SetActive(true);
        gc.clock.StopAllCoroutines();
        gc.timer.timeTakenLevel = 0;
        gc.timer.timeTakenLevelSeconds = 0;
        gc.timer.reachedTimeLimit = false;
        // The floor's stats start again (SessionData.Store has added them to the run's totals).
        gc.stats.RealStart();

        // A running fade coroutine is stopped before the music player is halted. The fade counters
        // are then zeroed and the sound tracking collections emptied.
        if (gc.audioHandler.musicFadeCoroutine != null) {
            gc.audioHandler.StopCoroutine(gc.audioHandler.musicFadeCoroutine);
            gc.musicPlayer.Stop();
        }
        if (gc.audioHandler.musicFadeInCoroutine != null) {
            gc.audioHandler.StopCoroutine(gc.audioHandler.musicFadeInCoroutine);
            gc.musicPlayer.Stop();
        }
        gc.audioHandler.fadeOutMusic = 0;
        gc.audioHandler.fadeInMusic = 0f;
        gc.audioHandler.soundsPlaying.Clear();
        gc.audioHandler.soundsPlayingRecently.Clear();
        gc.audioHandler.preventPlaying.Clear();
        // Each quest coroutine is stopped from this component in its own try, then the handle list
        // is cleared.
        for (int i = 0; i < gc.quests.questCoroutineList.Count; i++) {
            try {
                StopCoroutine(gc.quests.questCoroutineList[i]);
            } catch { }
        }
        gc.quests.questCoroutineList.Clear();
        // GUI reset only runs once gc.awakenedObjects is set. Player 2's GUI is touched in co-op
        // and four-player modes, and players 3 and 4 only in four-player mode, matching how the
        // skill bars were handled.
        if (gc.awakenedObjects) {
            gc.mainGUI.HideEverything();
            if (gc.coopMode || gc.fourPlayerMode) {
                gc.mainGUI2.HideEverything();
            }
            if (gc.fourPlayerMode) {
                gc.mainGUI3.HideEverything();
                gc.mainGUI4.HideEverything();
            }
            gc.worldSpaceGUI.HideEverything();
            gc.mainGUI.HideStatsScreen();
            if (gc.coopMode || gc.fourPlayerMode) {
                gc.mainGUI2.HideStatsScreen();
            }
            if (gc.fourPlayerMode) {
                gc.mainGUI3.HideStatsScreen();
                gc.mainGUI4.HideStatsScreen();
            }
            gc.mainGUI.overInterface = false;
            gc.worldSpaceGUI.overInterface = false;
            gc.worldSpaceGUI.didSetStartingInfoRevert = false;
            if (gc.coopMode || gc.fourPlayerMode) {
                gc.mainGUI2.overInterface = false;
                gc.worldSpaceGUI2.overInterface = false;
                gc.worldSpaceGUI2.didSetStartingInfoRevert = false;
            }
            if (gc.fourPlayerMode) {
                gc.mainGUI3.overInterface = false;
                gc.mainGUI4.overInterface = false;
                gc.worldSpaceGUI3.overInterface = false;
                gc.worldSpaceGUI4.overInterface = false;
                gc.worldSpaceGUI3.didSetStartingInfoRevert = false;
                gc.worldSpaceGUI4.didSetStartingInfoRevert = false;
            }
            // Hover flags on inventory slots are reset so no slot starts the next floor marked as
            // pointed at.
            if (gc.mainGUI.invInterface != null) {
                foreach (InvSlot s in gc.mainGUI.invInterface.Slots) {
                    s.overSlot = false;
                }
            }
            if (gc.coopMode || gc.fourPlayerMode) {
                if (gc.mainGUI2.invInterface != null) {
                    foreach (InvSlot s in gc.mainGUI2.invInterface.Slots) {
                        s.overSlot = false;
                    }
                }
            }
            if (gc.fourPlayerMode) {
                if (gc.mainGUI3.invInterface != null) {
                    foreach (InvSlot s in gc.mainGUI3.invInterface.Slots) {
                        s.overSlot = false;
                    }
                }
                if (gc.mainGUI4.invInterface != null) {
                    foreach (InvSlot s in gc.mainGUI4.invInterface.Slots) {
                        s.overSlot = false;
                    }
                }
            }
            // Armor and special-ability displays are removed per player. Each call has its own try
            // so one missing display does not skip the others.
            try {
                gc.playerAgent.inventory.buffDisplay.RemoveArmor("Armor");
            } catch { }
            try {
                gc.playerAgent.inventory.buffDisplay.RemoveArmor("ArmorHead");
            } catch { }
            try {
                gc.playerAgent.inventory.buffDisplay.RemoveSpecialAbility();
            } catch { }
            if (gc.coopMode || gc.fourPlayerMode) {
                try {
                    gc.playerAgent2.inventory.buffDisplay.RemoveArmor("Armor");
                } catch { }
                try {
                    gc.playerAgent2.inventory.buffDisplay.RemoveArmor("ArmorHead");
                } catch { }
                try {
                    gc.playerAgent2.inventory.buffDisplay.RemoveSpecialAbility();
                } catch { }
            }
            if (gc.fourPlayerMode) {
                try {
                    gc.playerAgent3.inventory.buffDisplay.RemoveArmor("Armor");
                } catch { }
                try {
                    gc.playerAgent3.inventory.buffDisplay.RemoveArmor("ArmorHead");
                } catch { }
                try {
                    gc.playerAgent3.inventory.buffDisplay.RemoveSpecialAbility();
                } catch { }
                try {
                    gc.playerAgent4.inventory.buffDisplay.RemoveArmor("Armor");
                } catch { }
                try {
                    gc.playerAgent4.inventory.buffDisplay.RemoveArmor("ArmorHead");
                } catch { }
                try {
                    gc.playerAgent4.inventory.buffDisplay.RemoveSpecialAbility();
                } catch { }
            }
            // Start and end chunk markers are hidden on both minimaps, and player markers are
            // shown again for as many players as the mode has.
            gc.minimap.startingChunk.gameObject.SetActive(false);
            gc.minimapBig.startingChunk.gameObject.SetActive(false);
            gc.minimap.endingChunk.gameObject.SetActive(false);
            gc.minimapBig.endingChunk.gameObject.SetActive(false);
            gc.minimap.playerMarker.gameObject.SetActive(true);
            gc.minimapBig.playerMarker.gameObject.SetActive(true);
            if (gc.coopMode || gc.fourPlayerMode) {
                gc.minimap.playerMarker2.gameObject.SetActive(true);
                gc.minimapBig.playerMarker2.gameObject.SetActive(true);
            }
            if (gc.fourPlayerMode) {
                gc.minimap.playerMarker3.gameObject.SetActive(true);
                gc.minimap.playerMarker4.gameObject.SetActive(true);
                gc.minimapBig.playerMarker3.gameObject.SetActive(true);
                gc.minimapBig.playerMarker4.gameObject.SetActive(true);
            }
            // The old floor's start and exit points are dropped here, while the GUI block is
            // running.
            gc.startingPoint = null;
            gc.exitPoint = null;
            gc.minimap.StopAllCoroutines();
            gc.minimapBig.StopAllCoroutines();
            gc.mainGUI.questNotification.messageOnScreen = false;
            gc.mainGUI.questNotification.showedFloorComplete = false;
            gc.mainGUI.questNotification.deathAnimationComplete = false;
            gc.mainGUI.questNotification.deathSequenceBegan = false;
            gc.mainGUI.questNotification.gameIsOver = false;
            gc.mainGUI.questNotification.continues = 0;
            gc.mainGUI.questNotification.showedLevelStart = false;
            gc.mainGUI.questNotification.showingLevelFeeling = false;
            gc.mainGUI.questNotification.canStopAnim = false;
            gc.mainGUI.questNotification.showingWinMessage = false;
            gc.mainGUI.questNotification.showingBigQuestCompleteMessage = false;
            gc.mainGUI.questNotification.showedBigQuestCompleteMessage = false;
            gc.mainGUI.questNotification.showingSoon = false;
            gc.mainGUI.questNotification.AnimationCompleted();
            gc.mainGUI.questNotification.StopAllCoroutines();
            // The notification is re-parented under the object found by that exact name, and
            // setContinues is set to -99.
            gc.mainGUI.questNotification.transform.SetParent(GameObject.Find("QuestNotificationInFrontHolder").transform);
            gc.mainGUI.questNotification.setContinues = -99;
            // The fader's animator is stopped and the CanvasGroup alpha is set to 0, so the opaque
            // black image stays invisible until something raises the alpha again.
            gc.mainGUI.fader2.GetComponent<Animator>().enabled = false;
            gc.mainGUI.fader2.GetComponent<CanvasGroup>().alpha = 0;
            gc.mainGUI.fader2.GetComponent<Image>().color = new Color32(0, 0, 0, 255);
            gc.mainGUI.statsScreenScript.RevertValues();
            gc.mainGUI.scrollingMenuScript.hasSetupLoadouts = false;
            gc.mainGUI.scrollingMenuScript.twitchCountdownOn = false;
            gc.mainGUI.scrollingMenuScript.twitchCountdownWasOn = false;
            if (gc.coopMode || gc.fourPlayerMode) {
                gc.mainGUI2.statsScreenScript.RevertValues();
                gc.mainGUI2.scrollingMenuScript.hasSetupLoadouts = false;
                gc.mainGUI2.scrollingMenuScript.twitchCountdownOn = false;
                gc.mainGUI2.scrollingMenuScript.twitchCountdownWasOn = false;
            }
            if (gc.fourPlayerMode) {
                gc.mainGUI3.statsScreenScript.RevertValues();
                gc.mainGUI4.statsScreenScript.RevertValues();
                gc.mainGUI.scrollingMenuPersonalScript.hasSetupLoadouts = false;
                gc.mainGUI2.scrollingMenuPersonalScript.hasSetupLoadouts = false;
                gc.mainGUI3.scrollingMenuPersonalScript.hasSetupLoadouts = false;
                gc.mainGUI4.scrollingMenuPersonalScript.hasSetupLoadouts = false;
                gc.mainGUI.scrollingMenuPersonalScript.twitchCountdownOn = false;
                gc.mainGUI2.scrollingMenuPersonalScript.twitchCountdownOn = false;
                gc.mainGUI3.scrollingMenuPersonalScript.twitchCountdownOn = false;
                gc.mainGUI4.scrollingMenuPersonalScript.twitchCountdownOn = false;
                gc.mainGUI.scrollingMenuPersonalScript.twitchCountdownWasOn = false;
                gc.mainGUI2.scrollingMenuPersonalScript.twitchCountdownWasOn = false;
                gc.mainGUI3.scrollingMenuPersonalScript.twitchCountdownWasOn = false;
                gc.mainGUI4.scrollingMenuPersonalScript.twitchCountdownWasOn = false;
            }

            // startingInfo2 is hidden together with startingInfo but is not checked for null
            // separately.
            if (gc.worldSpaceGUI.startingInfo != null) {
                gc.worldSpaceGUI.startingInfo.gameObject.SetActive(false);
                gc.worldSpaceGUI.startingInfo2.gameObject.SetActive(false);
            }
            gc.menuGUI.endedGame = false;
            gc.menuGUI.demoOver = false;
            gc.menuGUI.firstStartup = false;
            gc.menuGUI.startingGame = false;
            gc.menuGUI.canResumeSavedGame = false;
            gc.menuGUI.canResumeSavedMultGame = false;
            gc.menuGUI.onFirstUserSelect = false;
        }

        // A running cinematic is ended and the interface is shown again before the cinematic
        // fields are reset below.
        if (gc.cinematic) {
            gc.mainGUI.HideDialogueBox();
            gc.cinematics.ShowInterface();
            gc.cinematics.EndCinematic();
        }
        // Leaving a tutorial restores the version text and the dialogue box. The cursor is shown
        // again only for a keyboard player, and hiding is then turned off.
        if (gc.tutorial.enabled) {
            gc.tutorial.StopAllCoroutines();
            gc.SetVersionText();
            try {
                gc.mainGUI.HideDialogueBox();
            } catch { }
            if (gc.playerAgent.controllerType == "Keyboard") {
                gc.SetCursorVisible(true);
            }
            gc.hideCursor = false;
        }
        if (gc.ending.enabled) {
            gc.ending.StopAllCoroutines();
            try {
                gc.mainGUI.HideDialogueBox();
            } catch { }
        }
        // The cinematic, ending and tutorial state is reset whatever ran above. Disabling the
        // tutorial and ending components here makes their checks false on the next transition.
        gc.cinematics.cinematicPart = 0;
        gc.cinematics.cinematicPlayer = null;
        gc.cinematics.currentCinematic = "";
        gc.cinematics.canSkip = false;
        gc.ending.enabled = false;
        gc.ending.endingState = 0;
        gc.tutorial.enabled = false;
        gc.ending.badEnding = false;
        if (gc.streamingWorld) {
            gc.streamingWorldController.RevertAllVars();
        }

        gc.spawnerMain.StopAllCoroutines();

        // The randomness tables are replaced with new, empty dictionaries rather than cleared, and
        // the load flags are reset.
        gc.rnd.loadedRandomness = false;
        gc.rnd.loadedRandomnessEarly = false;
        gc.rnd.setupRandomness = false;
        gc.rnd.randomListTable = new Dictionary<string, RandomList>();
        gc.rnd.randomListTableStatic = new Dictionary<string, RandomList>();
        gc.rnd.dontAddToStatic = false;

        // On the title screen the camera's layers and interface sizes are restored.
        if (gc.menuGUI.titleScreen) {
            gc.cameraScript.ChangeLayersBack();
            gc.cameraScript.ChangeInterfaceSizes();
        }
        gc.noCameraSwitch = false;
        // Clear things for restart

        gc.secondaryTimeScale = -1;
        // Player references are nulled only after every use above. They are recreated by
        // CreateMainPlayerAgent in the branch below.
        gc.playerAgent = null;
        gc.playerAgent2 = null;
        gc.playerAgent3 = null;
        gc.playerAgent4 = null;
        gc.playerAgentList.Clear();
        // Every node in the first pathfinding graph is reset to tag 0, penalty 0 and walkable. The
        // callback returns true for each node so the walk is not cut short.
        AstarPath.active.graphs[0].GetNodes(node => { node.Tag = 0; node.Penalty = 0; node.Walkable = true; return true; });
        // Coroutines on GameController are stopped before the forced collection and the unload of
        // unused assets. UnloadUnusedAssets returns an operation that is not waited on here.
        gc.StopAllCoroutines();
        GC.Collect();
        Resources.UnloadUnusedAssets();
        Debug.Log("------- LEVEL TRANSITION -------");
        // The load and level-end flags go back to their pre-load values, so the next floor's
        // loading sequence starts from scratch.
        gc.loadComplete = false;
        gc.loadCompleteEarly = false;
        gc.loadCompleteReally = false;
        gc.gameEventsStarted = false;
        gc.levelEnded = false;
        gc.finishedLevel = false;
        gc.finishedLevelPlayer = null;
        gc.finishedCustomCampaign = false;
        gc.timeSinceLoad = 0f;
        gc.clientLevelChange = false;

        // A debug session keeps its chosen original level feeling when one is set. Otherwise the
        // feeling is emptied. Checking != "" first is harmless for null, since the null check then
        // fails.
        if (gc.debugMode && gc.originalLevelFeeling != "" && gc.originalLevelFeeling != null) {
            gc.levelFeeling = gc.originalLevelFeeling;
        } else {
            gc.levelFeeling = "";
        }

        // Undo Multiplayer Var
        gc.waitingForHostToSelect = false;
        // Multiplayer, tutorial, lockdown and sound flags are cleared.
        gc.justFinishedTutorial = false;
        gc.tutorialSeeDoctor = false;
        gc.clientControlling = false;
        gc.hideCursor = false;
        gc.levelHasGlassWall = false;
        gc.lockdown = false;
        gc.policeLockdown = false;
        gc.wanderersNeedRepath = false;
        gc.justEndedLockdown = false;
        gc.stopThreeDSounds = false;
        gc.didWaitForRealStart = false;

        // Layer changes are undone only on camera containers that are currently active, including
        // the split-screen ones.
        if (gc.cameraContainer.activeSelf) {
            gc.cameraScript.ChangeLayers(false);
        }
        if (gc.cameraContainerS1.activeSelf) {
            gc.cameraScriptS1.ChangeLayers(false);
        }
        if (gc.cameraContainerS2.activeSelf) {
            gc.cameraScriptS2.ChangeLayers(false);
        }
        if (gc.cameraContainerS3.activeSelf) {
            gc.cameraScriptS3.ChangeLayers(false);
        }
        if (gc.cameraContainerS4.activeSelf) {
            gc.cameraScriptS4.ChangeLayers(false);
        }

        // The title screen leads back to the main menu. Otherwise the next floor starts: the load
        // bar is set to 1 and advanced, the main player is created, and WaitForRealStart runs on
        // this component, so the earlier gc.StopAllCoroutines does not affect it. In multiplayer
        // the network manager starts the new level, and only the host adds the players.
        if (gc.menuGUI.titleScreen) {
            gc.ReturnToMainMenu();
        } else {
            gc.proTip.loadAmount = 1f;
            gc.proTip.IncreaseLoadAmount();
            gc.CreateMainPlayerAgent();
            StartCoroutine(gc.WaitForRealStart());
            if (gc.multiplayerMode) {
                gc.networkManagerB.StartNewLevel();
                if (gc.serverPlayer) {
                    gc.networkManagerB.AddPlayersNewLevel();
                }
            }
        }

        // levelJustTransitioned becomes true here and stays true until DestroyStuffLate resumes on
        // the next frame and clears it.
        gc.justCameFromHomeBase = false;
        gc.levelTransitioning = false;
        gc.levelJustTransitioned = true;
    }


    /// <summary>
    /// Runs one frame after ChangeLevel, once the deferred GameObject.Destroy calls from that frame
    /// have completed. This lets the FindObjectsOfType sweeps below see only real survivors.
    /// </summary>
    IEnumerator DestroyStuffLate() {
        yield return null;
        // Ends the one-frame window that ChangeLevel opened by setting this flag at its end.
        gc.levelJustTransitioned = false;
        ParticleEffect[] particleEffects;
        // Registered particle effects are destroyed outright. Each one is logged as an error
        // because any effect still alive at this point is unexpected.
        for (int i = 0; i < gc.particleEffectsList.Count; i++) {
            try {
                Debug.LogError("Destroying Particle 0: " + gc.particleEffectsList[i]);
                GameObject.Destroy(gc.particleEffectsList[i].gameObject);
            } catch { }
        }
        gc.particleEffectsList.Clear();
        // Unregistered active particle effects are first recycled into their pool.
        particleEffects = FindObjectsOfType<ParticleEffect>();
        if (particleEffects.Length != 0) {
            Debug.LogError("Extra Particles: " + particleEffects.Length);
            for (int i = 0; i < particleEffects.Length; i++) {
                if (particleEffects[i].gameObject.activeSelf) {
                    Debug.LogError("Destroying Particle 1: " + particleEffects[i]);
                    try {
                        particleEffects[i].gameObject.Recycle();
                    } catch { }
                }
            }
        }
        // Anything still found is destroyed outright, active or not, then the particle nest's
        // children are destroyed again.
        particleEffects = FindObjectsOfType<ParticleEffect>();
        if (particleEffects.Length != 0) {
            Debug.LogError("Extra Particles 2: " + particleEffects.Length);
            for (int i = 0; i < particleEffects.Length; i++) {
                Debug.LogError("Destroying Particle 2: " + particleEffects[i]);
                try {
                    GameObject.Destroy(particleEffects[i].gameObject);
                } catch { }
            }
        }
        foreach (Transform t in gc.particleEffectsNest.transform) {
            Debug.LogError("Destroying Particle 2: " + t);
            try {
                GameObject.Destroy(t.gameObject);
            } catch { }
        }
        // Waits one more frame so the destroys above take effect before the final fire sweep.
        yield return null;
        // Third fire sweep, two frames after ChangeLevel. Each active survivor is logged with its
        // identifying fields and then destroyed.
        Fire[] myBoomers2 = FindObjectsOfType<Fire>();
        if (myBoomers2.Length != 0) {
            Debug.LogError("Extra Fires 3: " + myBoomers2.Length);
            for (int i = 0; i < myBoomers2.Length; i++) {
                if (myBoomers2[i].gameObject.activeSelf) {
                    Debug.LogError(myBoomers2[i] + " - " + myBoomers2[i].UID + " - " + myBoomers2[i].objectReal + " - " + myBoomers2[i].agent + " - " + myBoomers2[i].burningObject + " - " + myBoomers2[i].burningObjectAgent + " - " + myBoomers2[i].burningObjectItem + " - " + myBoomers2[i].burningObjectWall + " - " + myBoomers2[i].burningObjectObjectReal + " -  - " + myBoomers2[i].sourceObject);
                    GameObject.Destroy(myBoomers2[i].gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Waits one frame, then polls once per frame. A host waits until loadLevel.startedSetupMore
    /// becomes true, and a client waits until gameEventsStarted becomes true. Only then is the
    /// agent destroyed.
    /// </summary>
    IEnumerator DestroyAgentLate(Agent myAgent) {
        yield return null;
        // Counts the frames spent waiting for the logged message. Example: a host whose setup flag
        // turns true on the third check logs "CYCLES: 2".
        int myCycles = 0;
        while ((gc.serverPlayer && gc.loadLevel.startedSetupMore == false) || (gc.serverPlayer == false && gc.gameEventsStarted == false)) {
            myCycles++;
            yield return null;
        }
        Debug.LogError("CYCLES: " + myCycles);
        // Unity's overloaded null check also catches an agent destroyed during the wait, so it is
        // not destroyed twice.
        if (myAgent != null) {
            GameObject.Destroy(myAgent.gameObject);
        }
    }
}
