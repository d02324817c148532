/*
 * Drives the per-frame game logic from one central MonoBehaviour instead of letting each agent,
 * object and item run its own Unity callbacks. Every pass reads its work lists from the shared
 * GameController captured in Awake, so objects take part only while they sit in those lists.
 * FixedUpdate runs agent physics. Update runs agents, then world objects, items, effects and the
 * interface. LateUpdate runs interface first and then agents, objects, items, bullets and gases.
 * Almost every per-object call is wrapped in try/catch, so one failing object is logged and
 * skipped rather than stopping the rest of the loop.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections.Generic;

public class Updater : MonoBehaviour {

    private GameController gc;
    private int timeToStartUpdating = 0;

    bool strrt = false;

    private int onCameraFrame = 0;

    private void Awake() {
        // Caches the shared controller once; every other method dereferences gc without a null
        // check, so this must run before the first FixedUpdate, Update or LateUpdate.
        gc = GameController.gameController;
    }

    public void FixedUpdate() {   // used for physics
        // Skips all physics work while a level transition is flagged, because the agent lists may
        // be changing during that time.
        if (gc.levelTransitioning == true) {
            return;
        }
        FixedUpdateAgents();
    }    

    /// <summary>
    /// Walks agentFixedUpdateList, a list separate from gc.agentList, so only agents placed there
    /// receive physics ticks.
    /// </summary>
    public void FixedUpdateAgents() {
        List <Agent> myAgentList = gc.agentFixedUpdateList;
        for (int i = 0; i < myAgentList.Count; i++) {
            Agent myAgent = myAgentList[i];
            // Object agents get no physics tick from this loop.
            if (myAgent.objectAgent == false) {
                // The three calls share one try, so if AgentFixedUpdate throws, combat and
                // pathfinding are also skipped for that agent this tick.
                try {
                    myAgent.AgentFixedUpdate();
                    myAgent.combat.FixedUpdateCombat();
                    myAgent.pathfindingAI.FixedUpdatePathfindingAI();
                }
                catch {
                    Debug.LogError("Error in FixedUpdate Agents: " + myAgent);
                }
            }
        }       
    }

    private void Update() {        
        // Update has one more guard than the other callbacks: it also pauses while an offline game
        // is starting.
        if (gc.levelTransitioning == true || gc.offlineGameStarting == true) {
            return;
        }
        // The order is fixed. Agents update before world objects and items, and the interface
        // comes last so it reads this frame's agent state.
        UpdateAgents();
        UpdateObjectReals();
        UpdateItems();
        UpdateOther();
        UpdateInterface();
    }

    /// <summary>
    /// Turns light obstacles on only inside a box around the camera, 15 units to each side
    /// horizontally and 12 vertically. The bounds are strict, so an obstacle at exactly camera x +
    /// 15 is switched off. The code reads lightObstaclePositions by the same index as
    /// lightObstacles, so the two lists must stay parallel and the same length.
    /// </summary>
    public void UpdateLightObstacles() {
        float cameraXPos = gc.cameraScript.tr.position.x;
        float cameraYPos = gc.cameraScript.tr.position.y;
        for (int i = 0; i < gc.lightObstacles.Count; i++) {
            GameObject myObstacle = gc.lightObstacles[i];
            Vector2 myObstaclePos = gc.lightObstaclePositions[i];
            if (myObstaclePos.x > cameraXPos - 15f && myObstaclePos.x < cameraXPos + 15f
                && myObstaclePos.y > cameraYPos - 12f && myObstaclePos.y < cameraYPos + 12f) {
                // Calls SetActive only when the state actually changes, which avoids redundant
                // activation work on every call.
                if (myObstacle.activeSelf == false) {
                    gc.lightObstacles[i].SetActive(true);
                }
            } else {
                if (myObstacle.activeSelf == true)
                    gc.lightObstacles[i].SetActive(false);
            }
        }
    }

    public void UpdateAgents() {   // Main updating
        List <Agent> myAgentList = gc.agentList;
        // Flips between 0 and 1 on each call, so the on-camera block below runs every other frame.
        // For example, frame A sets 1 and runs the checks, and frame B sets 0 and skips them. On
        // skipped frames, onCamera keeps its previous value.
        if (onCameraFrame == 0) {
            onCameraFrame = 1;
        } else {
            onCameraFrame = 0;
        }

        for (int i = 0; i < myAgentList.Count; i++) {
            Agent myAgent = myAgentList[i];
            // Object agents are skipped entirely here, so none of the per-agent updates below
            // apply to them.
            if (myAgent.objectAgent == false) {
                try {
                    if (onCameraFrame == 1) {
                        try {
                            myAgent.AgentOnCamera();
                        }
                        catch {
                            myAgent.onCamera = true;
                        }
                        // Acts only on edges of visibility, meaning the frame the agent enters or
                        // leaves view. wasOnCamera records the last state so the animators are
                        // toggled once per transition rather than every frame.
                        if (myAgent.onCamera == true && myAgent.wasOnCamera == false) {
                            myAgent.wasOnCamera = true;
                            myAgent.agentHitboxScript.headAnim.enabled = true;
                            myAgent.agentHitboxScript.armsAnim.enabled = true;
                            myAgent.agentHitboxScript.legsAnim.enabled = true;
                            // Forces one animation refresh after the animators wake up, through
                            // the mustRefresh path checked further down.
                            myAgent.agentHitboxScript.MustRefresh();
                            // OnCameraFirstTime runs only while onCameraOnce is false; whatever
                            // sets that flag lies outside this method.
                            if (myAgent.onCameraOnce == false) {
                                myAgent.OnCameraFirstTime();
                            }
                        } else if (myAgent.onCamera == false && myAgent.wasOnCamera == true) {
                            myAgent.wasOnCamera = false;
                            myAgent.agentHitboxScript.headAnim.enabled = false;
                            myAgent.agentHitboxScript.armsAnim.enabled = false;
                            myAgent.agentHitboxScript.legsAnim.enabled = false;
                            // Clearing these flags when the agent leaves view makes the renderer
                            // toggle below run again the next time each body part becomes visible.
                            myAgent.reenabledRendererHead = false;
                            myAgent.reenabledRendererArm1 = false;
                            myAgent.reenabledRendererArm2 = false;
                            myAgent.reenabledRendererLeg1 = false;
                            myAgent.reenabledRendererLeg2 = false;
                        }
                        if (myAgent.onCamera == true && myAgent.agentHitboxScript.agentSpriteRendererList.Count > 0) { // fix slow canvas rebuild
                            // Indices 4, 6, 7, 10 and 11 are paired with the head, arm1, arm2,
                            // leg1 and leg2 flags. The list must hold at least 12 entries whenever
                            // it is non-empty, or the indexing throws and the outer catch skips
                            // the rest of this agent's update.
                            if (myAgent.reenabledRendererHead == false && myAgent.agentHitboxScript.agentSpriteRendererList[4].isVisible == true) {
                                // Disabling and then re-enabling the renderer in the same frame
                                // forces it to refresh. The flag makes this happen only once per
                                // visible stretch for each part.
                                myAgent.agentHitboxScript.agentSpriteRendererList[4].enabled = false;
                                myAgent.agentHitboxScript.agentSpriteRendererList[4].enabled = true;
                                myAgent.reenabledRendererHead = true;
                            }
                            if (myAgent.reenabledRendererArm1 == false && myAgent.agentHitboxScript.agentSpriteRendererList[6].isVisible == true) {
                                myAgent.agentHitboxScript.agentSpriteRendererList[6].enabled = false;
                                myAgent.agentHitboxScript.agentSpriteRendererList[6].enabled = true;
                                myAgent.reenabledRendererArm1 = true;
                            }
                            if (myAgent.reenabledRendererArm2 == false && myAgent.agentHitboxScript.agentSpriteRendererList[7].isVisible == true) {
                                myAgent.agentHitboxScript.agentSpriteRendererList[7].enabled = false;
                                myAgent.agentHitboxScript.agentSpriteRendererList[7].enabled = true;
                                myAgent.reenabledRendererArm2 = true;
                            }
                            if (myAgent.reenabledRendererLeg1 == false && myAgent.agentHitboxScript.agentSpriteRendererList[10].isVisible == true) {
                                myAgent.agentHitboxScript.agentSpriteRendererList[10].enabled = false;
                                myAgent.agentHitboxScript.agentSpriteRendererList[10].enabled = true;
                                myAgent.reenabledRendererLeg1 = true;
                            }
                            if (myAgent.reenabledRendererLeg2 == false && myAgent.agentHitboxScript.agentSpriteRendererList[11].isVisible == true) {
                                myAgent.agentHitboxScript.agentSpriteRendererList[11].enabled = false;
                                myAgent.agentHitboxScript.agentSpriteRendererList[11].enabled = true;
                                myAgent.reenabledRendererLeg2 = true;
                            }
                        }
                    }

                    try {
                        myAgent.statusEffects.StatusEffectsUpdate();
                    }
                    catch {
                        Debug.LogError("Error in StatusEffectsUpdate: " + myAgent);
                    }

                    // AgentUpdate runs for agents with an active brain, for dead agents, and for
                    // every agent on a machine that is not the server player. So on the server,
                    // idle living agents skip it.
                    if (myAgent.brain.active == true || myAgent.dead == true || gc.serverPlayer == false) {
                        try {
                            myAgent.AgentUpdate();
                        }
                        catch {
                            Debug.LogError("Error in AgentUpdate: " + myAgent);
                        }
                        // Melee hitboxes are updated only after loading completes and once the
                        // agent is cleared to enter the level.
                        if (gc.loadComplete == true && myAgent.oma.notReadyToEnterLevel == false) {
                            try {
                                myAgent.melee.meleeHitbox.MeleeHitboxUpdate();
                            }
                            catch {
                                Debug.LogError("Error in MeleeHitboxUpdate: " + myAgent);
                            }
                        }
                    }
                    // Relationships, gun, pathfinding, combat and goals need an active brain.
                    // Relationships, pathfinding and goal details have no try of their own, so a
                    // throw there skips everything after it for this agent, down to the outer
                    // catch.
                    if (myAgent.brain.active == true) {
                        myAgent.relationships.UpdateRelationships();
                        if (gc.loadComplete == true && myAgent.oma.notReadyToEnterLevel == false) {
                            try {
                                myAgent.gun.GunUpdate();
                            }
                            catch {
                                Debug.LogError("Error in GunUpdate: " + myAgent);
                            }
                        }
                        // This check always passes here, because the loop already excluded object
                        // agents.
                        if (myAgent.objectAgent == false) {
                            myAgent.pathfindingAI.UpdatePathfindingAI();
                        }

                        try {
                            myAgent.combat.UpdateCombat();
                        }
                        catch {
                            Debug.LogError("Error in UpdateCombat: " + myAgent);
                        }
                        myAgent.goalDetails.UpdateGoalDetails();
                    }
                    if (myAgent.agentHealthBarIsActive == true) {
                        try {
                            myAgent.agentHealthBar.UpdateAgentHealthBar();
                        }
                        catch {
                            Debug.LogError("Error in UpdateAgentHealthBar: " + myAgent);
                        }
                    }
                    // Animation also runs for off-camera agents that have a pending refresh, which
                    // is set for example when the animators were just re-enabled above.
                    if (myAgent.onCamera == true || myAgent.agentHitboxScript.mustRefresh == true) {  //is onCamera because Agent is a child of an object with RealObject.cs
                        if (myAgent.objectAgent == false) {
                            try {
                                myAgent.agentHitboxScript.UpdateAnim();
                            }
                            catch {
                                Debug.LogError("Error in UpdateAnim: " + myAgent);
                            }
                        }
                    }
                    if (myAgent.hasDanger == true) {
                        // Only agents flagged with hasDanger pay for the danger check.
                        DangerChecks(myAgent);
                    }

                    // The network sync calls run only in multiplayer. The network visibility
                    // update runs only when that agent requests it.
                    if (gc.multiplayerMode == true) {
                        try {
                            myAgent.objectMult.UpdateObjectMult();
                        }
                        catch {
                            Debug.LogError("Error in UpdateObjectMult: " + myAgent);
                        }

                        try {
                            myAgent.objectMultPlayfield.UpdateObjectMultPlayfield();
                        }
                        catch {
                            Debug.LogError("Error in UpdateObjectMultPlayfield: " + myAgent);
                        }

                        if (myAgent.updateNetworkVisibilityPlayer == true) {
                            myAgent.objectMultAgent.UpdateNetworkVisibilityPlayer();
                        }
                    }
                }
                catch {
                    Debug.LogError("Error in Update Agents: " + myAgent);
                }
            }
        }
    }

    /// <summary>
    /// Keeps dangerWasEnabled in step with brain.active, changing it only when the two differ. It
    /// currently only records the state and triggers nothing else.
    /// </summary>
    public void DangerChecks(Agent myAgent) {
        if (myAgent.dangerWasEnabled == false && myAgent.brain.active == true) {
            myAgent.dangerWasEnabled = true;
        } else if (myAgent.dangerWasEnabled == true && myAgent.brain.active == false) {
            myAgent.dangerWasEnabled = false;
        }
    }


    /// <summary>
    /// The first loop covers every object that needs a per-frame update. The second loop visits the
    /// full object list, and only in multiplayer, for network playfield sync.
    /// </summary>
    public void UpdateObjectReals() {  // Main updating

        
        List <ObjectReal> myObjectListUpdate = gc.objectRealListUpdate;
        for (int i = 0; i < myObjectListUpdate.Count; i++) {
            try {
                myObjectListUpdate[i].ObjectUpdate();
            }
            catch {
                // The log indexes the list again, so it names whatever sits at i after the failed
                // call.
                Debug.LogError("Error in Update ObjectReals (1): " + myObjectListUpdate[i]);
            }
        }
        if (gc.multiplayerMode == true) {
            List <ObjectReal> myObjectList = gc.objectRealList;
            for (int i = 0; i < myObjectList.Count; i++) {
                ObjectReal myObject = myObjectList[i];
                try {
                    // Objects flagged notRealObject have no playfield sync.
                    if (myObject.notRealObject == false) {
                        myObject.objectMultPlayfield.UpdateObjectMultPlayfield();
                    }

                }
                catch {
                    Debug.LogError("Error in Update ObjectReals (2): " + myObject);
                }
            }
        }
    }

    public void UpdateItems() {  // Main updating
        // Items are not updated at all until the level has finished loading.
        if (gc.loadComplete == false) {
            return;
        }
        List <Item> myItemList = gc.itemList;
        for (int i = 0; i < myItemList.Count; i++) {
            Item myItem = myItemList[i];
            try {                
                try {
                    myItem.ItemOnCamera();
                }
                catch {
                    myItem.onCamera = true;
                }
                myItem.UpdateItem();
                if (gc.multiplayerMode == true) {
                    myItem.objectMultPlayfield.UpdateObjectMultPlayfield();
                }
            }
            catch {
                Debug.LogError("Error in Update Items: " + myItem);
            }
        }
        // Wreckage goes through the same two calls as items, but failures are swallowed without a
        // log and there is no multiplayer sync.
        List<Item> myWreckageList = gc.wreckageList;
        for (int i = 0; i < myWreckageList.Count; i++) {
            Item myItem = myWreckageList[i];
            try {
                myItem.ItemOnCamera();
                myItem.UpdateItem();
            } catch {
            }
        }
    }

    /// <summary>
    /// Updates transient world effects in a fixed order: sound helpers, dangers, noises, fires,
    /// then gases. Each element is isolated by its own try, so one failure does not stop the
    /// remaining lists.
    /// </summary>
    public void UpdateOther() {
        List<SoundHelper> mySoundHelperList = gc.soundHelperList;
        for (int i = 0; i < mySoundHelperList.Count; i++) {
            SoundHelper mySoundHelper = mySoundHelperList[i];
            try {
                mySoundHelper.UpdateSoundHelper();
            } catch {
                Debug.LogError("Error in Update Sound Helpers: " + mySoundHelper);
            }
        }

        List<Danger> myDangerList = gc.dangerList;
        for (int i = 0; i < myDangerList.Count; i++) {
            Danger myDanger = myDangerList[i];
            try {
                myDanger.UpdateDanger();
            } catch {
                Debug.LogError("Error in Update Dangers: " + myDanger);
            }
        }
        List<Noise> myNoiseList = gc.noiseList;
        for (int i = 0; i < myNoiseList.Count; i++) {
            Noise myNoise = myNoiseList[i];
            try {
                myNoise.UpdateNoise();
            } catch {
                Debug.LogError("Error in Update Noises: " + myNoise);
            }
        }
        List<Fire> myFireList = gc.firesList;
        for (int i = 0; i < myFireList.Count; i++) {
            try {
                myFireList[i].UpdateFire();
            } catch {
                Debug.LogError("Error in Update Fires: " + myFireList[i]);
            }
        }
        List<Gas> myGasList = gc.gasesList;
        for (int i = 0; i < myGasList.Count; i++) {
            try {
                myGasList[i].UpdateGas();
            } catch {
                Debug.LogError("Error in Update Gases: " + myGasList[i]);
            }
        }
    }
   
    /// <summary>
    /// Only local players' GUI components are updated. These calls and the global updates at the
    /// end have no try/catch, so an exception here ends the frame's Update at that point.
    /// </summary>
    public void UpdateInterface() {
        List<Agent> myPlayerAgentList = gc.playerAgentList;
        for (int i = 0; i < myPlayerAgentList.Count; i++) {
            Agent myAgent = myPlayerAgentList[i];
            if (myAgent.localPlayer == true) {
                myAgent.worldSpaceGUI.WorldSpaceGUIUpdate();
                myAgent.mainGUI.MainGUIUpdate();
                myAgent.interactionHelper.UpdateInteractionHelper();
                myAgent.healthBar.UpdateHealthBar();
                myAgent.skillBar.UpdateSkillBar();
            }
        }

        List<WeaponSelectImage> myWeaponSelectImage = gc.weaponSelectImageList;
        for (int i = 0; i < myWeaponSelectImage.Count; i++) {
            WeaponSelectImage myImage = myWeaponSelectImage[i];
            myImage.UpdateWeaponSelectImage();
        }

        gc.stats.UpdateStats();
        gc.fpsCounter.UpdateFPSCounter();
        gc.cinematics.CinematicsUpdate();
        gc.timer.UpdateTimer();
    }

    /// <summary>
    /// Unlike Update, LateUpdate still runs while an offline game is starting; only level
    /// transitions stop it.
    /// </summary>
    private void LateUpdate() {   // Activates after Update()       
        if (gc.levelTransitioning == true) {
            return;
        }
        // The interface runs first in LateUpdate. Its player GUI loop is unguarded, so an
        // exception there would skip the agent, object, item and bullet late passes for that
        // frame.
        LateUpdateInterface();
        LateUpdateAgents();
        LateUpdateObjectReals();
        LateUpdateItems();
        LateUpdateOther();
    }
    
    /// <summary>
    /// Unlike the Update pass, this loop includes object agents for tick-end damage, teleports and
    /// AgentLateUpdate. The calls further down are limited to non-object agents.
    /// </summary>
    public void LateUpdateAgents() {
        List <Agent> myAgentList = gc.agentList;
        for (int i = 0; i < myAgentList.Count; i++) {
            Agent myAgent = myAgentList[i];
            try {
                // Damage gathered during the tick is applied once, at the end of the frame.
                if (myAgent.tickEndDamage > 0) {
                    myAgent.TickEndDamage();
                }
                if (myAgent.useQuickEscapeTeleporter == true) {
                    // The pending teleport request is consumed here: it is used and then cleared,
                    // so it fires once even if the flag was set several times during the frame.
                    myAgent.statusEffects.UseQuickEscapeTeleporter(true);
                    myAgent.useQuickEscapeTeleporter = false;
                }
                // AgentLateUpdate runs for a wider set than AgentUpdate: frozen agents,
                // mind-controlled agents and agents with a pending hitbox refresh also qualify.
                if (myAgent.brain.active == true || myAgent.dead == true || myAgent.frozen == true || myAgent.oma.mindControlled == true || myAgent.agentHitboxScript.mustRefresh == true || gc.serverPlayer == false) {
                    myAgent.AgentLateUpdate();
                }

                if (myAgent.objectAgent == false) {
                    // In multiplayer, melee and gun late updates run even for off-camera agents.
                    // In single player they are limited to visible agents.
                    if (myAgent.onCamera == true || gc.multiplayerMode == true) {  // is onCamera because Agent is a child of an object with RealObject.cs
                        if (gc.loadComplete == true && myAgent.oma.notReadyToEnterLevel == false) {
                            myAgent.melee.MeleeLateUpdate();
                            myAgent.gun.GunLateUpdate();
                        }
                    }
                    if (myAgent.onCamera == true) {
                        myAgent.combat.LateUpdateCombat();
                        myAgent.objectSprite.LateUpdateObjectSprite();
                    }
                    if (myAgent.agentHealthBarIsActive == true) {
                        myAgent.agentHealthBar.LateUpdateAgentHealthBar();
                    }
                    // The streaming wander update runs only for non-player agents, those whose
                    // isPlayer is 0, and only when the world is streaming.
                    if (gc.streamingWorld == true && myAgent.isPlayer == 0) {
                        myAgent.StreamingWanderUpdate();
                    }
                }
            }
            catch {
                Debug.LogError("Error in LateUpdate Agents: " + myAgent);
            }
        }
    }

    /// <summary>
    /// Runs three passes: late updates for objects that asked for them, visibility, damage and
    /// sprite work for active objects, and extra sprites tied to an object.
    /// </summary>
    public void LateUpdateObjectReals() {
        List<ObjectReal> myObjectListLate = gc.objectRealListLateUpdate;
        for (int i = 0; i < myObjectListLate.Count; i++) {
            ObjectReal myObjectReal = myObjectListLate[i];
            try {
                myObjectReal.ObjectLateUpdate();
            }
            catch {
                Debug.LogError("Error in LateUpdate ObjectReals (1): " + myObjectReal);
            }
        }

        List<ObjectReal> myObjectList = gc.objectRealListActive;
        for (int i = 0; i < myObjectList.Count; i++) {
            ObjectReal myObject = myObjectList[i];
            try {
                try {
                    myObject.ObjectRealOnCamera();
                }
                catch {
                    myObject.onCamera = true;
                }
                // Tick-end damage also runs for an object hit by a shotgun this tick, even when
                // tickEndDamage is 0.
                if (myObject.tickEndDamage > 0 || myObject.shotgunHitsThisTick == true) {
                    myObject.TickEndDamage();
                }
                // Objects being destroyed still refresh their sprite when off camera or when not
                // real objects.
                if ((myObject.notRealObject == false && myObject.onCamera == true) || myObject.destroying == true) {
                    myObject.objectSprite.LateUpdateObjectSprite();
                }
            }
            catch {
                Debug.LogError("Error in LateUpdate ObjectReals (2):  " + myObject);
            }
        }

        List<ObjectSprite> mySpritesList = gc.extraObjectSprites;
        for (int i = 0; i < mySpritesList.Count; i++) {
            ObjectSprite mySpriteScript = mySpritesList[i];
            try {
                // Each extra sprite follows its owning object's onCamera value, which the previous
                // pass refreshes for objects in the active list.
                if (mySpriteScript.objectReal.onCamera == true) {
                    mySpriteScript.LateUpdateObjectSprite();
                }
            }
            catch {
                Debug.LogError("Error in LateUpdate ObjectReals (3): " + mySpriteScript);
            }
        }

    }

    public void LateUpdateItems() {
        List <Item> myItemList = gc.itemList;
        for (int i = 0; i < myItemList.Count; i++) {
            Item myItem = myItemList[i];
            try {
                myItem.ItemLateUpdate();
                myItem.movement.LateUpdateMovement();
                if (myItem.onCamera == true) {
                    myItem.objectSprite.LateUpdateObjectSprite();
                }
            }
            catch {
                Debug.LogError("Error in LateUpdate Items: " + myItem);
            }
        }
        // Any failure while processing wreckage is taken to mean a destroyed entry remains in the
        // list, and that triggers the cleanup below.
        bool itemIsNull = false;
        List<Item> myWreckageList = gc.wreckageList;
        for (int i = 0; i < myWreckageList.Count; i++) {
            Item myItem = myWreckageList[i];
            try {
                myItem.ItemLateUpdate();
            } catch {
                itemIsNull = true;
            }
            try {
                myItem.movement.LateUpdateMovement();
            }
            catch {
                itemIsNull = true;
            }
            try {
                // The wreckage sprite updates only on the server player's machine, even when the
                // wreckage is on camera.
                if (myItem.onCamera == true && gc.serverPlayer == true) {
                    myItem.objectSprite.LateUpdateObjectSprite();
                }
            } catch {
                itemIsNull = true;
            }
        }

        if (itemIsNull == true) {
            try {
                // Removes at most one null entry per frame and then returns. Because a destroyed
                // Unity object compares equal to null, several destroyed wrecks are cleared over
                // several frames.
                for (int i = 0; i < myWreckageList.Count; i++) {
                    if (myWreckageList[i] == null) {
                        myWreckageList.Remove(myWreckageList[i]);
                        return;
                    }
                }
            }
            catch { }
        }
    }

    /// <summary>
    /// Bullets are late-updated after agents, objects and items. Gases get a late pass here after
    /// their regular pass in UpdateOther.
    /// </summary>
    public void LateUpdateOther() {
        List <Bullet> myBulletList = gc.bulletList;
        for (int i = 0; i < myBulletList.Count; i++) {
            Bullet myBullet = myBulletList[i];
            try {
                myBullet.LateUpdateBullet();
            } catch {
                Debug.LogError("Error in LateUpdate Bullets: " + myBullet);
            }
        }
        List<Gas> myGasList = gc.gasesList;
        for (int i = 0; i < myGasList.Count; i++) {
            try {
                myGasList[i].LateUpdateGas();
            } catch {
                Debug.LogError("Error in LateUpdate Gases: " + myGasList[i]);
            }
        }
    }

    public void LateUpdateInterface() {
        // Audio and cursor updates run once per frame, before any per-player GUI work.
        gc.audioHandler.AudioHandlerLateUpdate();
        gc.mouseCursorSet.LateUpdatMouseCursorSet();
        List<Agent> myPlayerAgentList = gc.playerAgentList;
        for (int i = 0; i < myPlayerAgentList.Count; i++) {
            Agent myAgent = myPlayerAgentList[i];
            if (myAgent.localPlayer == true) {
                myAgent.worldSpaceGUI.WorldSpaceGUILateUpdate();
                myAgent.mainGUI.MainGUILateUpdate();
                // Buff, weapon, money, armor and ability slots are touched only after loading
                // completes, since the inventory display may not be set up before then.
                if (gc.loadComplete == true) {
                    myAgent.inventory.buffDisplay.LateUpdateBuffDisplay();
                    myAgent.inventory.buffDisplay.weaponSlot.LateUpdateEquippedItemSlot();
                    myAgent.inventory.buffDisplay.moneySlot.LateUpdateMoneySlot();
                    // The personal menu's money slot is updated only while that menu is open and
                    // the slot's GameObject is active.
                    if (myAgent.mainGUI.openedScrollingMenuPersonal == true && myAgent.mainGUI.scrollingMenuPersonalScript.moneySlot.go.activeSelf == true) {
                        myAgent.mainGUI.scrollingMenuPersonalScript.moneySlot.LateUpdateMoneySlot();
                    }
                    // At most the first two armor slots are refreshed; any further entries in
                    // myArmors are ignored here.
                    int myArmorsCount = myAgent.inventory.buffDisplay.myArmors.Count;
                    if (myArmorsCount > 0) {
                        myAgent.inventory.buffDisplay.myArmors[0].LateUpdateEquippedItemSlot();
                    }
                    if (myArmorsCount > 1) {
                        myAgent.inventory.buffDisplay.myArmors[1].LateUpdateEquippedItemSlot();
                    }
                    if (myAgent.inventory.buffDisplay.hasSpecialAbility == true) {
                        myAgent.inventory.buffDisplay.specialAbilitySlot.LateUpdateEquippedItemSlot();
                    }
                }
            }            
        }
        List<WeaponSelectImage> myWeaponSelectImage = gc.weaponSelectImageList;
        for (int i = 0; i < myWeaponSelectImage.Count; i++) {
            try {
                // Weapon select images are late-updated only while their world-space GUI object is
                // active.
                if (myWeaponSelectImage[i].worldSpaceGUIP.activeSelf == true) {
                    myWeaponSelectImage[i].LateUpdateWeaponSelectImage();
                }
            }
            catch {
                Debug.LogError("Error in LateUpdate WeaponSelectImage: " + myWeaponSelectImage[i]);
            }
        }
    }
}
