/*
 * Creates explosions, fires, gas clouds, falling bombs and dropped items in the world, and wires
 * each one into the shared game state held on gc. Each short overload fills in default arguments
 * and forwards to the longest overload of the same name, which does all of the work. SpawnFire and
 * SpawnGas run fully only on the server or when spawnOnClients is set; on another machine they
 * forward the request through the player's objectMult and return null. Fires and gas register
 * dangers in gc.dangerList, change agent relationships and pathing, and are network-spawned by the
 * server in multiplayer. Some steps are repeated a frame later through coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;
using UnityEngine.Networking;

#nullable disable
public partial class SpawnerMain : MonoBehaviour
{
  public Explosion SpawnExplosion(
    PlayfieldObject sourceObject,
    Vector3 explosionPos,
    string explosionType)
  {
    // The defaults used here are: no immediate hit, net ID -1, no multiplayer hit flag, no forced
    // client spawn, no owner and no real source.
    return this.SpawnExplosion(sourceObject, explosionPos, explosionType, false, -1, false, false, (Agent) null, (PlayfieldObject) null);
  }

  public Explosion SpawnExplosion(
    PlayfieldObject sourceObject,
    Vector3 explosionPos,
    string explosionType,
    bool immediateHit)
  {
    return this.SpawnExplosion(sourceObject, explosionPos, explosionType, immediateHit, -1, false, false, (Agent) null, (PlayfieldObject) null);
  }

  public Explosion SpawnExplosion(
    PlayfieldObject sourceObject,
    Vector3 explosionPos,
    string explosionType,
    bool immediateHit,
    bool hitMultPlayer)
  {
    return this.SpawnExplosion(sourceObject, explosionPos, explosionType, immediateHit, -1, hitMultPlayer, false, (Agent) null, (PlayfieldObject) null);
  }

  public Explosion SpawnExplosion(
    PlayfieldObject sourceObject,
    Vector3 explosionPos,
    string explosionType,
    bool immediateHit,
    int explosionNetID,
    bool hitMultPlayer)
  {
    return this.SpawnExplosion(sourceObject, explosionPos, explosionType, immediateHit, explosionNetID, hitMultPlayer, false, (Agent) null, (PlayfieldObject) null);
  }

  public Explosion SpawnExplosion(
    PlayfieldObject sourceObject,
    Vector3 explosionPos,
    string explosionType,
    bool immediateHit,
    int explosionNetID,
    bool hitMultPlayer,
    bool mustSpawnOnClients)
  {
    return this.SpawnExplosion(sourceObject, explosionPos, explosionType, immediateHit, explosionNetID, hitMultPlayer, mustSpawnOnClients, (Agent) null, (PlayfieldObject) null);
  }

  public Explosion SpawnExplosion(
    PlayfieldObject sourceObject,
    Vector3 explosionPos,
    string explosionType,
    bool immediateHit,
    int explosionNetID,
    bool hitMultPlayer,
    bool mustSpawnOnClients,
    Agent explosionOwner)
  {
    return this.SpawnExplosion(sourceObject, explosionPos, explosionType, immediateHit, explosionNetID, hitMultPlayer, mustSpawnOnClients, explosionOwner, (PlayfieldObject) null);
  }

  public Explosion SpawnExplosion(
    PlayfieldObject sourceObject,
    Vector3 explosionPos,
    string explosionType,
    bool immediateHit,
    int explosionNetID,
    bool hitMultPlayer,
    bool mustSpawnOnClients,
    Agent explosionOwner,
    PlayfieldObject realSource)
  {
    // The spawn is placed at depth -0.8 while its x and y are kept; the fire, gas and falling-bomb
    // spawners below use the same depth.
    Vector3 position = new Vector3(explosionPos.x, explosionPos.y, -0.8f);
    Explosion explosion1 = this.explosionPrefab.Spawn(position);
    // "Hack" is not a separate explosion type: it becomes a "Normal" explosion with noAngerOnHit
    // set, so hits from it do not anger the agents they strike.
    if (explosionType == "Hack")
    {
      explosionType = "Normal";
      explosion1.noAngerOnHit = true;
    }
    explosion1.DoEnable();
    explosion1.explosionType = explosionType;
    explosion1.immediateHit = immediateHit;
    explosion1.tr.parent = this.explosionTransform;
    // An explicit owner always forces the explosion onto clients, whatever mustSpawnOnClients was
    // passed as. Without an owner, the agent is worked out from sourceObject.
    if ((Object) explosionOwner != (Object) null)
    {
      explosion1.agent = explosionOwner;
      mustSpawnOnClients = true;
    }
    else
      explosion1.agent = this.FindSourceAgent(sourceObject);
    explosion1.sourceObject = sourceObject;
    // A realSource that is already set on the spawned explosion is kept; the argument only fills
    // an empty one.
    if ((Object) explosion1.realSource == (Object) null && (Object) realSource != (Object) null)
      explosion1.realSource = realSource;
    explosion1.explosionNetID = explosionNetID;
    explosion1.mustSpawnOnClients = mustSpawnOnClients;
    if (hitMultPlayer)
      explosion1.mustHitOnServer = true;
    Debug.Log((object) ("SpawnExplosion " + explosionNetID.ToString()));
    this.gc.alienFX.ExplosionHit(null);
    this.gc.ScreenShake(0.5f, 40f, (Vector2) explosion1.tr.position, null);
    // SetupExplosion runs last, so it sees the type, the agent, the sources and the network flags
    // set above.
    explosion1.SetupExplosion();
    return explosion1;
  }

  public Fire SpawnFire(PlayfieldObject sourceObject, GameObject burningObject)
  {
    // Passing noObject = false marks this fire as attached to burningObject; firePos is unused in
    // that case because the position is taken from the object.
    return this.SpawnFire(sourceObject, burningObject, Vector3.zero, false, false, -1, false, false);
  }

  public Fire SpawnFire(PlayfieldObject sourceObject, Vector3 firePos)
  {
    return this.SpawnFire(sourceObject, (GameObject) null, firePos, true, false, -1, false, false);
  }

  public Fire SpawnFire(PlayfieldObject sourceObject, Vector3 firePos, bool oilFire)
  {
    return this.SpawnFire(sourceObject, (GameObject) null, firePos, true, false, -1, oilFire, false);
  }

  public Fire SpawnFire(
    PlayfieldObject sourceObject,
    Vector3 firePos,
    bool oilFire,
    bool neverGoOut)
  {
    return this.SpawnFire(sourceObject, (GameObject) null, firePos, true, false, -1, oilFire, neverGoOut);
  }

  public Fire SpawnFire(
    PlayfieldObject sourceObject,
    GameObject burningObject,
    Vector3 firePos,
    bool noObject)
  {
    return this.SpawnFire(sourceObject, burningObject, firePos, noObject, false, -1, false, false);
  }

  public Fire SpawnFire(
    PlayfieldObject sourceObject,
    GameObject burningObject,
    Vector3 firePos,
    bool noObject,
    bool spawnOnClients)
  {
    return this.SpawnFire(sourceObject, burningObject, firePos, noObject, spawnOnClients, -1, false, false);
  }

  public Fire SpawnFire(
    PlayfieldObject sourceObject,
    GameObject burningObject,
    Vector3 firePos,
    bool noObject,
    bool spawnOnClients,
    int fireNetID,
    bool oilFire,
    bool neverGoOut)
  {
    // A machine that is not the server cannot create fires itself. If the fire traces back to the
    // local player's agent, the request goes to the server through objectMult; in every case the
    // call returns null here.
    if (!this.gc.serverPlayer && !spawnOnClients)
    {
      Agent agent = this.FindSourceAgent(sourceObject);
      if ((Object) agent != (Object) null && agent.localPlayer)
        this.gc.playerAgent.objectMult.SpawnFire((PlayfieldObject) null, agent, (Vector2) firePos, burningObject, noObject, oilFire, neverGoOut);
      return (Fire) null;
    }
    // No fire is created during a level transition or before level setup has started.
    if (this.gc.levelTransitioning || !this.gc.loadLevel.startedSetupMore)
      return (Fire) null;
    bool blocked = false;
    int chunk = -1;
    int wallChunk = -1;
    // Duplicate check by position. With a burning object, the exact 3D positions are compared;
    // otherwise only x and y are. For example, an existing fire at (3, 4, -0.8) blocks firePos (3,
    // 4, 0).
    for (int index = 0; index < this.gc.firesList.Count; ++index)
    {
      Fire fires = this.gc.firesList[index];
      if ((Object) burningObject != (Object) null)
      {
        if (fires.tr.position == burningObject.transform.position)
          blocked = true;
      }
      else if ((Vector2)fires.tr.position == (Vector2)firePos)
        blocked = true;
    }
    // A second fire is blocked on any object that already has a fire, even at a different
    // position.
    foreach (Fire firesList in this.gc.firesList)
    {
      if ((Object) firesList.burningObject == (Object) burningObject && (Object) burningObject != (Object) null)
        blocked = true;
    }
    if ((Object) burningObject != (Object) null)
    {
      // Only wooden walls can burn. The chunk owner and the chunk ID of the wall tile are kept for
      // the new fire.
      if (burningObject.CompareTag("Wall"))
      {
        TileData tileData = this.gc.tileInfo.GetTileData(burningObject.transform.position);
        if (tileData.wallMaterial != wallMaterialType.Wood)
          blocked = true;
        chunk = tileData.owner;
        wallChunk = tileData.chunkID;
      }
      else if (burningObject.CompareTag("ObjectReal"))
      {
        ObjectReal component = burningObject.GetComponent<ObjectReal>();
        if (component.fireProof)
          blocked = true;
        // Objects that can start a fire inside themselves handle it through StartFireInObject, and
        // no Fire is spawned for them.
        if (component.canStartFireInObject)
        {
          blocked = true;
          component.StartFireInObject();
        }
      }
    }
    if (!blocked)
    {
      Vector3 one = Vector3.zero;
      if ((Object) burningObject == (Object) null)
        one = new Vector3(firePos.x, firePos.y, -0.8f);
      else
        one = new Vector3(burningObject.transform.position.x, burningObject.transform.position.y, -0.8f);
      Fire fire2 = this.firePrefab.Spawn(one);
      fire2.DoEnable();
      fire2.agent = this.FindSourceAgent(sourceObject);
      if ((Object) fire2.agent != (Object) null)
        fire2.hasAgent = true;
      fire2.fireNetID = fireNetID;
      fire2.wallOwner = chunk;
      fire2.wallStartingChunk = wallChunk;
      fire2.burningObject = burningObject;
      if ((Object) fire2.burningObject != (Object) null)
      {
        fire2.hasBurningObject = true;
        fire2.DetermineBurningObjectType();
        // Fires on agents and items are parented to them, so the flame moves with the thing that
        // is burning.
        if (burningObject.CompareTag("Agent") || burningObject.CompareTag("Item"))
          fire2.tr.SetParent(burningObject.transform);
      }
      fire2.sourceObject = sourceObject;
      Danger myDanger;
      // For burnable objects, items and agents, the target is linked back to this fire and marked
      // burnt. Its network ID is stored so the fire can refer to its target.
      if ((Object) burningObject != (Object) null && (burningObject.CompareTag("ObjectReal") || burningObject.CompareTag("Item") || burningObject.CompareTag("Agent")))
      {
        if (burningObject.CompareTag("Item"))
        {
          fire2.itemFire = true;
          fire2.go.layer = 21;
        }
        PlayfieldObject component = burningObject.transform.GetComponent<PlayfieldObject>();
        component.fire = fire2;
        if ((Object) component.objectMultObject != (Object) null)
        {
          component.ora.onFire = true;
          if ((Object) component.playfieldObjectReal.objectAgent != (Object) null)
            component.playfieldObjectReal.objectAgent.onFireServer = true;
        }
        component.burnt = true;
        if (burningObject.CompareTag("Agent"))
          burningObject.GetComponent<Agent>().objectSprite.agentColorDirty = true;
        fire2.burningObjectID = burningObject.transform.GetComponent<PlayfieldObject>().objectNetID;
      }
      bool burningObjectReal = false;
      bool burningItem = false;
      if ((Object) burningObject != (Object) null)
      {
        if (burningObject.CompareTag("ObjectReal"))
        {
          burningObjectReal = true;
          ObjectReal component = burningObject.GetComponent<ObjectReal>();
          fire2.objectReal = component;
          component.fireAgent = fire2.agent;
          // A burning object gets an object agent if it lacks one. If it already has one, every
          // agent's relation toward it is reset to Neutral with hate 0 before the firefighter pass
          // below.
          if ((Object) fire2.objectReal.objectAgent == (Object) null)
          {
            fire2.objectReal.SpawnObjectAgent();
          }
          else
          {
            for (int index = 0; index < this.gc.agentList.Count; ++index)
            {
              this.gc.agentList[index].relationships.SetRel(fire2.objectReal.objectAgent, "Neutral");
              this.gc.agentList[index].relationships.SetRelHate(fire2.objectReal.objectAgent, 0);
            }
          }
          // Agents flagged as firefighters who hold a FireExtinguisher with a nonzero count, or
          // who otherwise have an equipped special ability with a nonzero count, are woken next
          // update and set Hateful, at hate 5, toward the burning object's agent.
          for (int index1 = 0; index1 < this.gc.agentList.Count; ++index1)
          {
            if (this.gc.agentList[index1].firefighter)
            {
              InvItem invItem = this.gc.agentList[index1].inventory.FindItem("FireExtinguisher");
              bool noExtinguisher = true;
              if (invItem != null && invItem.invItemCount != 0)
              {
                noExtinguisher = false;
                this.gc.agentList[index1].brainUpdate.activeNextUpdate = true;
                this.gc.agentList[index1].relationships.SetRel(fire2.objectReal.objectAgent, "Hateful");
                this.gc.agentList[index1].relationships.SetRelHate(fire2.objectReal.objectAgent, 5);
              }
              if (noExtinguisher)
              {
                InvItem equippedSpecialAbility = this.gc.agentList[index1].inventory.equippedSpecialAbility;
                if (equippedSpecialAbility != null && equippedSpecialAbility.invItemCount != 0)
                {
                  this.gc.agentList[index1].brainUpdate.activeNextUpdate = true;
                  this.gc.agentList[index1].relationships.SetRel(fire2.objectReal.objectAgent, "Hateful");
                  this.gc.agentList[index1].relationships.SetRelHate(fire2.objectReal.objectAgent, 5);
                }
              }
            }
          }
        }
        else if (burningObject.CompareTag("Agent"))
        {
          // Fires on agents are drawn 0.1 units lower than the agent.
          fire2.tr.position = new Vector3(fire2.tr.position.x, fire2.tr.position.y - 0.1f, fire2.tr.position.z);
          burningObject.GetComponent<Agent>().objectSprite.burnt = true;
          this.StartCoroutine(this.SetAgentColorDirtyLate(burningObject.GetComponent<Agent>()));
        }
        else if (burningObject.CompareTag("Item"))
          burningItem = true;
        else if (burningObject.CompareTag("Wall"))
          fire2.burningObjectWallGo = burningObject;
      }
      // Loose fires (not on an object or an item) get their own object agent unless they never go
      // out. An oil fire is created with canHateFirefighter false.
      if (!burningObjectReal && !burningItem && !neverGoOut)
      {
        bool canHateFirefighter = true;
        if (oilFire)
          canHateFirefighter = false;
        fire2.SpawnObjectAgent(canHateFirefighter);
        for (int index2 = 0; index2 < this.gc.agentList.Count; ++index2)
        {
          // This pass picks agents by the name "Firefighter", while the object pass above uses the
          // firefighter flag. The extinguisher-or-ability rule and the hate value of 5 are the
          // same.
          if (this.gc.agentList[index2].agentName == "Firefighter")
          {
            bool noExtinguisher = true;
            InvItem invItem = this.gc.agentList[index2].inventory.FindItem("FireExtinguisher");
            if (invItem != null && invItem.invItemCount != 0)
            {
              noExtinguisher = false;
              this.gc.agentList[index2].brainUpdate.activeNextUpdate = true;
              this.gc.agentList[index2].relationships.SetRel(fire2.objectAgent, "Hateful");
              this.gc.agentList[index2].relationships.SetRelHate(fire2.objectAgent, 5);
            }
            if (noExtinguisher)
            {
              InvItem equippedSpecialAbility = this.gc.agentList[index2].inventory.equippedSpecialAbility;
              if (equippedSpecialAbility != null && equippedSpecialAbility.invItemCount != 0)
              {
                this.gc.agentList[index2].brainUpdate.activeNextUpdate = true;
                this.gc.agentList[index2].relationships.SetRel(fire2.objectAgent, "Hateful");
                this.gc.agentList[index2].relationships.SetRelHate(fire2.objectAgent, 5);
              }
            }
          }
        }
      }
      // Particles start at the source object's position when there is one, so the flame appears to
      // come from it; otherwise they start at firePos.
      if ((Object) sourceObject != (Object) null)
        fire2.fireParticlesPosition = sourceObject.tr.position;
      else
        fire2.fireParticlesPosition = firePos;
      fire2.SetParticlesAndLight();
      fire2.noObject = noObject;
      if ((Object) sourceObject != (Object) null)
        fire2.ownCheckWallHelper = sourceObject.tr;
      // The fire's chunk comes from the tile under its target. A matching entry in levelChunks
      // becomes startingChunkReal, and staticChunk is used when none matches.
      TileData tileData1 = (TileData) null;
      if ((Object) burningObject != (Object) null)
        tileData1 = this.gc.tileInfo.GetTileData(burningObject.transform.position);
      else
        tileData1 = this.gc.tileInfo.GetTileData(fire2.tr.position);
      fire2.startingChunk = tileData1.chunkID;
      if ((Object) fire2.startingChunkReal == (Object) null)
      {
        foreach (Chunk levelChunk in this.gc.loadLevel.levelChunks)
        {
          if (levelChunk.chunkID == tileData1.chunkID)
          {
            fire2.startingChunkReal = levelChunk;
            fire2.startingChunk = levelChunk.chunkID;
            fire2.hasStartingChunkReal = true;
          }
        }
      }
      if ((Object) fire2.startingChunkReal == (Object) null)
        fire2.startingChunkReal = this.gc.loadLevel.staticChunk;
      // hasStartingChunkReal is set true here but is cleared again further down whenever no
      // chunk-size danger is spawned.
      fire2.hasStartingChunkReal = true;
      if (oilFire)
        fire2.oilFireTime = 2;
      if (neverGoOut)
        fire2.neverGoOut = true;
      bool spawnChunkDanger = false;
      bool chunkFire = false;
      // The kind of danger depends on the fire. A loose fire from a source is an oil fire, a
      // FlameGrate fire, or a plain fire that spawns a Major danger. A loose fire without a source
      // only changes pathing. A fire on an agent spawns a Major danger. A fire on a wall or an
      // object counts as a chunk fire.
      if ((Object) burningObject == (Object) null)
      {
        if ((Object) sourceObject != (Object) null)
        {
          if (oilFire)
          {
            // The fire's pathing helper tags its graph area with tag 1 and applies the update.
            // Agents with pathing mode 1 are told to repath so their routes account for the fire.
            fire2.pathingHelper.gameObject.SetActive(true);
            fire2.pathingHelper.GetComponent<GraphUpdateScene>().setTag = 1;
            fire2.pathingHelper.go.layer = 21;
            fire2.pathingHelper.GetComponent<GraphUpdateScene>().Apply();
            for (int index = 0; index < this.gc.agentList.Count; ++index)
            {
              if (this.gc.agentList[index].pathing == 1)
                this.gc.agentList[index].pathfindingAI.rePath = true;
            }
            // Only indoor oil fires escalate into a chunk fire.
            if (this.gc.tileInfo.IsIndoors(fire2.tr.position))
              chunkFire = true;
          }
          else if (sourceObject.objectName != "FlameGrate")
          {
            try
            {
              Danger danger2 = this.SpawnDanger((PlayfieldObject) fire2, "Major", "Normal");
              // Agents do not flee from this Major danger.
              danger2.noFlee = true;
            }
            catch
            {
              Debug.LogError((object) ("Fire SpawnDanger Error 1: " + fire2?.ToString()));
            }
          }
          else if (sourceObject.objectName == "FlameGrate")
            fire2.canSpread = false;
        }
        else
        {
          try
          {
            fire2.pathingHelper.gameObject.SetActive(true);
            fire2.pathingHelper.GetComponent<GraphUpdateScene>().setTag = 1;
            fire2.pathingHelper.go.layer = 21;
            fire2.pathingHelper.GetComponent<GraphUpdateScene>().Apply();
            for (int index = 0; index < this.gc.agentList.Count; ++index)
            {
              if (this.gc.agentList[index].pathing == 1)
                this.gc.agentList[index].pathfindingAI.rePath = true;
            }
          }
          catch
          {
            Debug.LogError((object) ("Fire SpawnDanger Error 2: " + fire2?.ToString()));
          }
        }
      }
      else if (burningObject.CompareTag("Agent"))
      {
        try
        {
          myDanger = this.SpawnDanger((PlayfieldObject) fire2, "Major", "Normal");
        }
        catch
        {
          Debug.LogError((object) ("Fire SpawnDanger Error 3: " + fire2?.ToString()));
        }
      }
      else if (!burningObject.CompareTag("Item"))
        chunkFire = true;
      // Chunk fires make one chunk-size fire danger per chunk. If a fire danger of that size
      // already exists for the chunk, none is added.
      if (chunkFire)
      {
        spawnChunkDanger = true;
        for (int index = 0; index < this.gc.dangerList.Count; ++index)
        {
          if (this.gc.dangerList[index].dangerType == "Fire" && this.gc.dangerList[index].dangerSize == "ChunkSize" && this.gc.dangerList[index].startingChunk == fire2.startingChunk)
          {
            spawnChunkDanger = false;
            break;
          }
        }
        if ((Object) fire2.startingChunkReal != (Object) null)
        {
          // In Factory and Hideout chunks, the chunk-size danger is replaced by a single Major
          // danger around the fire.
          if (fire2.startingChunkReal.description == "Factory" || fire2.startingChunkReal.description == "Hideout")
          {
            spawnChunkDanger = false;
            try
            {
              myDanger = this.SpawnDanger((PlayfieldObject) fire2, "Major", "Normal");
            }
            catch
            {
              Debug.LogError((object) ("Fire SpawnDanger Error 4: " + fire2?.ToString()));
            }
          }
        }
        else
          fire2.hasStartingChunkReal = false;
        fire2.getOut = true;
        // Agents whose starting chunk matches are given fireChunkTime 10000; chunk 0 is skipped.
        if (fire2.startingChunk != 0)
        {
          for (int index = 0; index < this.gc.agentList.Count; ++index)
          {
            if (this.gc.agentList[index].startingChunk == fire2.startingChunk)
              this.gc.agentList[index].fireChunkTime = 10000f;
          }
        }
      }
      if (spawnChunkDanger && (Object) fire2.startingChunkReal != (Object) null)
      {
        try
        {
          // The chunk danger is centred on the chunk's transform rather than on the fire, and it
          // is linked through fire.danger.
          Danger danger3 = this.SpawnDanger((PlayfieldObject) fire2, "Fire", "ChunkSize");
          danger3.tr.position = fire2.startingChunkReal.transform.position;
          danger3.curPosition = (Vector2) danger3.tr.position;
          fire2.danger = danger3;
        }
        catch
        {
          Debug.LogError((object) ("Fire SpawnDanger Error 5: " + fire2?.ToString()));
        }
      }
      else
        fire2.hasStartingChunkReal = false;
      // Fires not marked noObject make a noise at the spawn point, credited to the fire's agent.
      if (!noObject)
        this.SpawnNoise(one, 1f, (PlayfieldObject) null, (string) null, fire2.agent);
      // Only non-item fires on an object whose source traced to an agent run DoOwnChecks.
      if (!fire2.itemFire && (Object) fire2.burningObject != (Object) null && fire2.hasAgent)
        fire2.StartCoroutine(fire2.DoOwnChecks());
      else if (oilFire)
        this.gc.tileInfo.IsIndoors(fire2.tr.position);
      // The rotation is zeroed now and again a frame later; see SetFireAngleLate.
      this.StartCoroutine(this.SetFireAngleLate(fire2));
      // In multiplayer, the server spawns the fire on the network using the prefab asset ID from
      // its NetworkIdentity.
      if (this.gc.multiplayerMode && this.gc.serverPlayer)
        NetworkServer.Spawn(fire2.gameObject, fire2.GetComponent<NetworkIdentity>().assetId);
      return fire2;
    }
    return (Fire) null;
  }

  /// <summary>
  /// Applies the graph updates of all oil fires queued in oilFiresPathApply as one batch, a second
  /// after the call. changingOilFirePathing stays true for that whole window. Fires added to the
  /// queue during the wait are included, because the list is read only after the delay. Queued
  /// fires that have been destroyed by then are skipped. Active-brain agents with pathing mode 1
  /// then repath once for the whole batch, and the queue is emptied before the flag is cleared.
  /// </summary>
  public IEnumerator ChangeOilFirePathing()
  {
    this.changingOilFirePathing = true;
    yield return (object) new WaitForSeconds(1f);
    for (int index = 0; index < this.oilFiresPathApply.Count; ++index)
    {
      Fire fire = this.oilFiresPathApply[index];
      if ((Object) fire != (Object) null)
        fire.pathingHelper.GetComponent<GraphUpdateScene>().Apply();
    }
    for (int index = 0; index < this.gc.activeBrainAgentList.Count; ++index)
    {
      if (this.gc.activeBrainAgentList[index].pathing == 1)
        this.gc.activeBrainAgentList[index].pathfindingAI.rePath = true;
    }
    Debug.LogError((object) "CHANGE OIL FIRE PATHING");
    this.oilFiresPathApply.Clear();
    this.changingOilFirePathing = false;
  }

  /// <summary>
  /// Zeroes the fire's rotation right away and once more after one frame, so a rotation applied
  /// during the spawn frame, for example through parenting to a turned object, does not stick.
  /// </summary>
  private IEnumerator SetFireAngleLate(Fire fire)
  {
    fire.tr.eulerAngles = Vector3.zero;
    yield return (object) null;
    fire.tr.eulerAngles = Vector3.zero;
  }

  /// <summary>
  /// Sets agentColorDirty again one frame after ignition, since it was already set during the spawn
  /// itself.
  /// </summary>
  private IEnumerator SetAgentColorDirtyLate(Agent myAgent)
  {
    yield return (object) null;
    myAgent.objectSprite.agentColorDirty = true;
  }

  public Gas SpawnGas(
    PlayfieldObject sourceObject,
    Vector3 gasPos,
    List<string> contents,
    Agent myAgent)
  {
    // The defaults make a server-only spawn.
    return this.SpawnGas(sourceObject, gasPos, contents, myAgent, false);
  }

  public Gas SpawnGas(
    PlayfieldObject sourceObject,
    Vector3 gasPos,
    List<string> contents,
    Agent myAgent,
    bool spawnOnClients)
  {
    // On a non-server machine, only gas from the local player's agent is forwarded to the server;
    // the call returns null either way.
    if (!this.gc.serverPlayer && !spawnOnClients)
    {
      if ((Object) myAgent != (Object) null && myAgent.localPlayer)
        this.gc.playerAgent.objectMult.SpawnGas((PlayfieldObject) null, sourceObject, (Vector2) gasPos, contents, myAgent);
      return (Gas) null;
    }
    // Preconditions follow from the code: sourceObject must be non-null and an ObjectReal, because
    // it is dereferenced and cast, and contents must hold at least one entry, because the first
    // entry becomes gasEffect.
    Vector3 position = new Vector3(gasPos.x, gasPos.y, -0.8f);
    Gas gas = this.gasPrefab.Spawn(position);
    gas.DoEnable();
    gas.tr.parent = this.gasTransform;
    gas.agent = myAgent;
    // The names are copied into the gas's own contents list, so later changes to the caller's list
    // do not reach the gas.
    foreach (string content in contents)
      gas.contents.Add(content);
    gas.gasEffect = contents[0];
    gas.gasParticlesPosition = sourceObject.tr.position;
    gas.SetParticles();
    gas.sourceObject = (ObjectReal) sourceObject;
    gas.startingChunk = sourceObject.startingChunk;
    gas.startingChunkReal = sourceObject.startingChunkReal;
    // Falls back to the level's static chunk when the source has no real chunk.
    if ((Object) gas.startingChunkReal == (Object) null)
      gas.startingChunkReal = this.gc.loadLevel.staticChunk;
    if ((Object) gas.startingChunkReal != (Object) null)
      gas.hasStartingChunkReal = true;
    else
      gas.hasStartingChunkReal = false;
    bool noGasDanger = true;
    // Only one Gas danger is kept per chunk, matched by the source's starting chunk.
    for (int index = 0; index < this.gc.dangerList.Count; ++index)
    {
      if (this.gc.dangerList[index].dangerType == "Gas" && this.gc.dangerList[index].startingChunk == sourceObject.startingChunk)
        noGasDanger = false;
    }
    if (noGasDanger)
    {
      // The danger is moved to the centre of the source's chunk. If that fails, the danger is
      // removed with DestroyMe, with Object.Destroy as a second fallback, and each failure is
      // logged.
      Danger danger = this.SpawnDanger((PlayfieldObject) gas, "Gas", "ChunkSize");
      try
      {
        danger.tr.position = sourceObject.startingChunkReal.transform.position;
        danger.curPosition = (Vector2) danger.tr.position;
      }
      catch
      {
        Debug.LogError((object) ("Gas SourceObject Error: " + sourceObject?.ToString() + " - " + sourceObject.startingChunkReal?.ToString() + " - " + danger?.ToString()));
        try
        {
          danger.DestroyMe(false);
        }
        catch
        {
          Debug.LogError((object) "Error destroying myDanger");
          try
          {
            Object.Destroy((Object) danger.gameObject);
          }
          catch
          {
          }
        }
      }
      // For a GasVent, a danger that compares equal to null makes the method return null, even
      // though the gas object has already been spawned above.
      if ((Object) sourceObject != (Object) null && sourceObject.objectName == "GasVent" && (Object) danger == (Object) null)
        return (Gas) null;
    }
    this.SpawnNoise(position, 1f, (PlayfieldObject) null, (string) null, gas.agent);
    // A GasVent's contents are emptied once they have been released.
    if (sourceObject.objectName == "GasVent")
      ((GasVent) (ObjectReal) sourceObject).contents.Clear();
    if (this.gc.multiplayerMode && this.gc.serverPlayer)
      NetworkServer.Spawn(gas.gameObject, gas.GetComponent<NetworkIdentity>().assetId);
    return gas;
  }

  public BombFalling SpawnBombFalling(Vector3 bombPos, string bombType)
  {
    Vector3 position = new Vector3(bombPos.x, bombPos.y, -0.8f);
    BombFalling bf = this.bombFallingPrefab.Spawn(position);
    bf.DoEnable();
    bf.tr.parent = this.bombsFallingTransform;
    bf.curPosition = (Vector2) position;
    bf.objectName = "BombFalling";
    // The falling bomb places a Major, Huge danger at its landing spot, parented under dangersNest
    // with a 5-second timer. bf.danger is left null, so the bomb does not hold a reference to this
    // danger.
    Danger danger = this.SpawnDanger((PlayfieldObject) bf, "Major", "Huge");
    bf.danger = (Danger) null;
    danger.tr.position = bf.tr.position;
    danger.curPosition = (Vector2) danger.tr.position;
    danger.tr.parent = this.gc.dangersNest.transform;
    danger.timer = 5f;
    // Clients receive falling bombs through an RPC carrying the landing position, not through
    // NetworkServer.Spawn.
    if (this.gc.serverPlayer && this.gc.multiplayerMode)
      this.gc.playerAgent.objectMult.CallRpcSpawnBombFalling(bombPos);
    return bf;
  }

  public Item SpawnItem(Vector3 itemPos, string itemName)
  {
    // A one-count item is built from its name, and ItemSetup(false) runs before it is placed.
    InvItem invItem = new InvItem();
    invItem.invItemName = itemName;
    invItem.invItemCount = 1;
    invItem.ItemSetup(false);
    return this.SpawnItem(itemPos, invItem, false, (Agent) null, true);
  }

  public Item SpawnItem(Vector3 itemPos, InvItem item)
  {
    // The defaults are: no after-drop actions, no owner, and the item is saved to the streaming
    // world.
    return this.SpawnItem(itemPos, item, false, (Agent) null, true);
  }

  public Item SpawnItem(Vector3 itemPos, InvItem item, bool actionsAfterDrop)
  {
    return this.SpawnItem(itemPos, item, actionsAfterDrop, (Agent) null, true);
  }

  public Item SpawnItem(Vector3 itemPos, InvItem item, bool actionsAfterDrop, Agent owner)
  {
    return this.SpawnItem(itemPos, item, actionsAfterDrop, owner, true);
  }

  public Item SpawnItem(
    Vector3 itemPos,
    InvItem item,
    bool actionsAfterDrop,
    Agent owner,
    bool streamingSave)
  {
    // Items are placed at depth 0, unlike the effect spawners above.
    Vector3 position = new Vector3(itemPos.x, itemPos.y, 0.0f);
    Item item1 = (Item) null;
    // FactoryObject items use their own prefab; every other name uses the generic item prefab.
    if (item.invItemName == "FactoryObject")
      item1 = this.factoryObjectPrefab.Spawn(position);
    else
      item1 = this.itemPrefab.Spawn(position);
    item1.DoEnable();
    // The sprite is looked up as the first child of the first child of the item, so the prefab
    // must keep that hierarchy.
    tk2dSprite component1 = item1.tr.GetChild(0).transform.GetChild(0).GetComponent<tk2dSprite>();
    item1.tr.parent = this.itemTransform;
    ((Object) item1).name = item.invItemName + " (" + item1.UID.ToString() + ")";
    item1.invItem = item;
    item1.itemName = item.invItemName;
    item1.itemCount = item.invItemCount;
    item1.objectName = item.invItemName;
    item1.owner = owner;
    if (item.contents.Count > 0)
      item1.firstContents = item.contents[0];
    // In scaled-down mode, items are shrunk to 0.66 of their size in x and y.
    if (this.gc.scaledDown)
      item1.transform.localScale = new Vector3(0.66f, 0.66f, 1f);
    if (this.gc.streamingWorld)
      item1.streamingChunkObjectID = this.gc.streamingWorldController.GetStreamingChunkObjectIDScattered();
    this.SpawnItemSprite(item, component1, item1);
    item1.spriteName = item1.invItem.spriteName;
    component1.transform.localPosition = Vector3.zero;
    TileData tileData = this.gc.tileInfo.GetTileData(item1.tr.position);
    // Items on water play a floating animation that starts at a random point in the clip;
    // otherwise the stop animation plays from its start.
    if (tileData.water)
    {
      item1.animator.enabled = true;
      item1.animator.Play("ItemFloat", 0, Random.Range(0.0f, 1f));
    }
    else
      item1.animator.Play("ItemStop", -1, 0.0f);
    // The item is given slot number -1.
    item.slotNum = -1;
    // Wreckage and Giblet items are marked as wreckage, with Giblet also flagged separately; every
    // other name counts as a real item.
    if (item.invItemName != "Wreckage" && item.invItemName != "Giblet")
    {
      item1.isRealItem = true;
      if (item.invItemName == "FactoryObject")
        item1.isFactoryItem = true;
    }
    else
    {
      item1.isWreckage = true;
      if (item.invItemName == "Giblet")
        item1.isGiblet = true;
    }
    CircleCollider2D component2 = item1.GetComponent<CircleCollider2D>();
    CircleCollider2D component3 = item1.spriteTr.GetComponent<CircleCollider2D>();
    // Items whose collider size is not "Big" get a 0.16 body collider and a 0.32 sprite collider,
    // both centred. Big items keep the radii set on the prefab.
    if (item1.invItem.colliderSize != "Big")
    {
      component2.radius = 0.16f;
      component2.offset = new Vector2(0.0f, 0.0f);
      component3.radius = 0.32f;
      component3.offset = new Vector2(0.0f, 0.0f);
    }
    if (actionsAfterDrop)
      item1.ActionsAfterDrop();
    // In multiplayer, the server spawns the item on the network and refreshes the agent's network
    // state before FakeStart runs.
    if (this.gc.multiplayerMode && this.gc.serverPlayer)
    {
      NetworkServer.Spawn(item1.gameObject, item1.GetComponent<NetworkIdentity>().assetId);
      this.gc.playerAgent.objectMultAgent.RefreshAll();
    }
    item1.FakeStart();
    // In a streaming world, items that can be picked up remember where they were spawned. The tile
    // save record is updated only when streamingSave is true.
    if (this.gc.streamingWorld && !item1.cantPickUp)
    {
      item1.streamingSavePos = (Vector2) position;
      if (streamingSave)
        this.gc.saveLoadStreaming.UpdateTileItem(item1, false);
    }
    return item1;
  }

  /// <summary>
  /// Waits one frame and then logs the object together with its network ID.
  /// </summary>
  private IEnumerator Testt2(GameObject myObject)
  {
    yield return (object) null;
    Debug.LogError((object) ("SPAWN: " + myObject?.ToString() + " - " + myObject.GetComponent<NetworkIdentity>().netId.ToString()));
  }

  public Item SpillItem(Vector3 itemPos, InvItem item)
  {
    // Spills with no source object, passing true for the final flag.
    return this.SpillItem(itemPos, item, (PlayfieldObject) null, true);
  }
}
