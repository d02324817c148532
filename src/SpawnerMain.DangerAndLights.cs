/*
 * Creates the hazard markers ("dangers") that other agents react to, and the real and temporary
 * light objects that are attached to playfield objects. SpawnDanger either builds a new danger, or
 * updates the danger the object already has. It picks a prefab, parents the danger, sizes its
 * collider and sets its timers. Pathfinding penalties on a danger's GraphUpdateScene are not
 * applied straight away. UpdateDangerAfterLoad waits for gc.loadComplete before applying them.
 * SpawnPathingHelperTile batches its graph updates in groups of 50. SpawnLightReal reuses pooled
 * instances from the streaming world controller when gc.streamingWorld is set, and hands
 * LightObject sources to SetLightRealDetails.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Rewired;
using UnityEngine;
using UnityEngine.Rendering;
using Object = UnityEngine.Object;

public partial class SpawnerMain : MonoBehaviour
{
        //Dangers----------------------------------------------------
    public Danger SpawnDanger(PlayfieldObject playfieldObject, string dangerType, string dangerSize, Agent dangerTarget)
    {
        // Returns the newly spawned danger, or null when the object's existing danger was only
        // updated or left alone. A new danger is built when the object has none, or when
        // upgradeDanger is set below. Otherwise an existing Minor-style danger may be refreshed.
        var upgradeDanger = false;
        
        // A Spooked or AnnoyedAgent request against a danger of the same size only adds the target
        // to its list. Against a danger of a different size, it asks for a replacement.
        if (playfieldObject.hasDanger)
        {
            if (dangerSize == "Spooked")
            {
                // Trace: the object already has a Spooked danger and a new target arrives. The
                // target is added and upgradeDanger stays false. The later else-if rejects Spooked
                // dangers, so the call ends at the final return null.
                if (playfieldObject.danger.dangerSize == "Spooked" &&
                    !playfieldObject.danger.dangerTargets.Contains(dangerTarget))
                {
                    playfieldObject.danger.dangerTargets.Add(dangerTarget);
                }
                else if (playfieldObject.danger.dangerSize != "Spooked")
                {
                    upgradeDanger = true;
                }
            }

            if (dangerSize == "AnnoyedAgent")
            {
                if (playfieldObject.danger.dangerSize == "AnnoyedAgent" &&
                    !playfieldObject.danger.dangerTargets.Contains(dangerTarget))
                {
                    playfieldObject.danger.dangerTargets.Add(dangerTarget);
                }
                else if (playfieldObject.danger.dangerSize != "AnnoyedAgent")
                {
                    upgradeDanger = true;
                }
            }
            
            // An existing MajorMinor danger is never replaced. If reading the existing danger
            // throws, hasDanger is cleared so that a fresh danger is spawned below.
            try
            {
                if (playfieldObject.danger.dangerTypeCode == dangerStatus.MajorMinor)
                {
                    upgradeDanger = false;
                }
            }
            catch
            {
                playfieldObject.hasDanger = false;
            }
        }

        // These flags collect per-type choices in the first switch. They are read again when the
        // prefab is chosen, when the collider is toggled and when the radius is set.
        var dangerError = false;
        var boxCollider = false;
        var circleCollider = false;
       
        // dangerNoCollider puts the danger in gc.dangerListNoCollider. dangerRemoveOnActiveZone
        // keeps the circle collider of such a danger enabled and sized.
        var dangerNoCollider = false;
        var dangerRemoveOnActiveZone = false;
        
        if (playfieldObject.hasDanger == false || upgradeDanger)
        {
            Vector3 position;
            var dangerTypeCode = dangerStatus.None;
            var dangerSizeCode = dangerSizeType.None;
            var dangerZpos = 0.0f;
            
            // Maps the type name to its code, a z depth and collider needs. An unknown name leaves
            // the code None, the z at 0 and the collider flags untouched.
            switch (dangerType)
            {
                case "Stop":
                    dangerTypeCode = dangerStatus.Stop;
                    break;
                case "ReallyMinor":
                    dangerTypeCode = dangerStatus.ReallyMinor;
                    dangerZpos = 0.1f;
                    dangerNoCollider = true;
                    break;
                case "Minor":
                    dangerTypeCode = dangerStatus.Minor;
                    dangerZpos = 0.1f;
                    dangerNoCollider = true;
                    break;
                case "MajorMinor":
                    dangerTypeCode = dangerStatus.MajorMinor;
                    dangerZpos = 0.1f;
                    dangerNoCollider = true;
                    break;
                case "Major":
                    dangerTypeCode = dangerStatus.Major;
                    dangerZpos = 0.02f;
                    circleCollider = true;
                    // A TimeBomb item is listed as no-collider but keeps its enabled circle
                    // collider. A BombFalling object only becomes no-collider, so its circle
                    // collider stays disabled.
                    if (playfieldObject.isItem)
                    {
                        if (playfieldObject.playfieldObjectItem.itemName == "TimeBomb")
                        {
                            dangerNoCollider = true;
                            dangerRemoveOnActiveZone = true;
                        }
                    }
                    else if (playfieldObject.objectName == "BombFalling")
                    {
                        dangerNoCollider = true;
                    }
                    break;
                case "Gas":
                    dangerTypeCode = dangerStatus.Gas;
                    dangerZpos = 0.02f;
                    dangerNoCollider = true;
                    break;
                case "BadMusic1":
                    dangerTypeCode = dangerStatus.BadMusic1;
                    dangerZpos = 0.02f;
                    dangerNoCollider = true;
                    break;
                case "BadMusic2":
                    dangerTypeCode = dangerStatus.BadMusic2;
                    dangerZpos = 0.02f;
                    dangerNoCollider = true;
                    break;
                case "Fire":
                    dangerTypeCode = dangerStatus.Fire;
                    dangerZpos = 0.02f;
                    dangerNoCollider = true;
                    break;
                case "Prison":
                    dangerTypeCode = dangerStatus.Prison;
                    dangerZpos = 0.06f;
                    dangerNoCollider = true;
                    break;
                case "Haunting":
                    dangerTypeCode = dangerStatus.Haunting;
                    dangerZpos = 0.06f;
                    dangerNoCollider = true;
                    break;
                case "Targeted":
                    dangerTypeCode = dangerStatus.Targeted;
                    dangerZpos = 0.06f;
                    dangerNoCollider = true;
                    break;
                case "Hole":
                    dangerTypeCode = dangerStatus.Hole;
                    dangerZpos = 0.06f;
                    break;
                case "Water":
                    dangerTypeCode = dangerStatus.Water;
                    dangerZpos = 0.06f;
                    dangerNoCollider = true;
                    break;
                case "ConveyorBelt":
                    dangerTypeCode = dangerStatus.ConveyorBelt;
                    dangerZpos = 0.06f;
                    break;
                case "Tracks":
                    dangerTypeCode = dangerStatus.Tracks;
                    dangerZpos = 0.06f;
                    break;
                case "FireSpewer":
                    dangerTypeCode = dangerStatus.FireSpewer;
                    dangerZpos = 0.06f;
                    break;
                case "SawBlade":
                    dangerTypeCode = dangerStatus.SawBlade;
                    dangerZpos = 0.06f;
                    break;
            }

            // TrackSize has no case here, so its size code stays None. It is still treated as a
            // box size by the prefab check and the sizing switch below.
            switch (dangerSize)
            {
                case "None":
                    dangerSizeCode = dangerSizeType.None;
                    break;
                case "Normal":
                    dangerSizeCode = dangerSizeType.Normal;
                    break;
                case "Medium":
                    dangerSizeCode = dangerSizeType.Medium;
                    break;
                case "Large":
                    dangerSizeCode = dangerSizeType.Large;
                    break;
                case "Huge":
                    dangerSizeCode = dangerSizeType.Huge;
                    break;
                case "Spooked":
                    dangerSizeCode = dangerSizeType.Spooked;
                    break;
                case "AnnoyedAgent":
                    dangerSizeCode = dangerSizeType.AnnoyedAgent;
                    break;
                case "ChunkSize":
                    dangerSizeCode = dangerSizeType.ChunkSize;
                    break;
                case "ChunkSizePlus":
                    dangerSizeCode = dangerSizeType.ChunkSizePlus;
                    break;
                case "HoleSize":
                    dangerSizeCode = dangerSizeType.HoleSize;
                    break;
                case "ConveyorBeltSize":
                    dangerSizeCode = dangerSizeType.ConveyorBeltSize;
                    break;
                case "Varied":
                    dangerSizeCode = dangerSizeType.Varied;
                    break;
            }
            
            // The x and y come from the owning object, and the z comes from the type switch above.
            position = new Vector3(playfieldObject.tr.position.x, playfieldObject.tr.position.y, dangerZpos);

            // Chunk, hole, belt, track, varied and AnnoyedAgent sizes need a box collider. Major
            // uses the circle prefab, and every other danger uses the plain prefab.
            var dangerCode = dangerPrefab;
            
            if (dangerSize == "AnnoyedAgent" || dangerSize == "ChunkSize" || dangerSize == "ChunkSizePlus" || dangerSize == "HoleSize" || dangerSize == "ConveyorBeltSize" || dangerSize == "TrackSize" || dangerSize == "Varied")
            {
                dangerCode = dangerBoxColliderPrefab;
                boxCollider = true;
            }
            else if (circleCollider)
            {
                dangerCode = dangerCircleColliderPrefab;
            }
            
            var danger = dangerCode.Spawn(position);
            
            // Prison dangers hang under the scene object named "Dangers" rather than under their
            // owner. All other dangers move with the object that spawned them.
            if (dangerType == "Prison")
            {
                danger.tr.SetParent(GameObject.Find("Dangers").transform);
            }
            else
            {
                danger.tr.SetParent(playfieldObject.tr);
            }
            
            danger.usingBox = boxCollider;
            danger.usingCircle = circleCollider;
            
            danger.DoEnable();
            
            danger.playfieldObject = playfieldObject;
            
            danger.dangerType = dangerType;
            danger.dangerTypeCode = dangerTypeCode;
            danger.dangerSize = dangerSize;
            danger.dangerSizeCode = dangerSizeCode;

            danger.startingChunk = playfieldObject.startingChunk;

            // The object's reference is only swapped when its current danger is not Spooked,
            // AnnoyedAgent or MajorMinor. Take a Spooked request spawned over an AnnoyedAgent
            // danger: the new danger is still built and returned, but the object keeps pointing at
            // the old one.
            if (playfieldObject.danger != null)
            {
                if (playfieldObject.danger.dangerSize != "Spooked" && playfieldObject.danger.dangerSize != "AnnoyedAgent"
                                                                   && playfieldObject.danger.dangerType !=
                                                                   "MajorMinor") //Spooked / Annoyed agent Danger takes priority...
                {
                    playfieldObject.danger = danger;
                    playfieldObject.hasDanger = true;
                }
            }
            else
            {
                playfieldObject.danger = danger;
                playfieldObject.hasDanger = true;
            }
            
            // The agent found here is overwritten below when the owning object is itself tagged
            // Agent.
            danger.agent = FindSourceAgent(playfieldObject);
            
            if (playfieldObject.hazardType == "NoFlee" && dangerType != "Haunting") //Haunting danger ignores no flee property...
            {
                danger.noFlee = true;
            }

            // Fills exactly one typed back-reference, chosen by the owner's tag. An object with
            // none of these tags leaves all three unset.
            if (playfieldObject.CompareTag("Agent"))
            {
                danger.agent = (Agent)playfieldObject;
            }
            else if (playfieldObject.CompareTag("ObjectReal"))
            {
                danger.objectReal = (ObjectReal)playfieldObject;
            }
            else if (playfieldObject.CompareTag("Item"))
            {
                danger.item = (Item)playfieldObject;
            }

            // No-collider dangers have their collider disabled, unless they are TimeBombs, which
            // force it on. Box and circle dangers that need collision get it enabled. Plain-prefab
            // dangers are left as the prefab has them.
            if (dangerNoCollider)
            {
                if ((boxCollider || circleCollider) && !dangerRemoveOnActiveZone)
                {
                    danger.GetComponent<Collider2D>().enabled = false;
                }
                else if (dangerRemoveOnActiveZone)
                {
                    danger.GetComponent<Collider2D>().enabled = true;
                }
                
                gc.dangerListNoCollider.Add(danger);
            }
            else if (boxCollider || circleCollider)
            {
                danger.GetComponent<Collider2D>().enabled = true;
            }

            // Circle sizes record dangerRadius every time. They only write it into the
            // CircleCollider2D when the collider is actually in use.
            switch (dangerSize)
            {
                case "Normal":
                    // Example: a Minor danger of Normal size gets dangerRadius 0.76. Because
                    // dangerNoCollider is true and it is not a TimeBomb, its collider radius is
                    // never touched.
                    danger.dangerRadius = 0.76f;
                    if (dangerNoCollider == false || dangerRemoveOnActiveZone)
                    {
                        danger.GetComponent<CircleCollider2D>().radius = danger.dangerRadius;
                    }

                    break;
                case "Medium":
                    danger.dangerRadius = 1.0f;
                    if (dangerNoCollider == false || dangerRemoveOnActiveZone)
                    {
                        danger.GetComponent<CircleCollider2D>().radius = danger.dangerRadius;
                    }

                    break;
                case "Large":
                    danger.dangerRadius = 1.6f;
                    if (dangerNoCollider == false || dangerRemoveOnActiveZone)
                    {
                        danger.GetComponent<CircleCollider2D>().radius = danger.dangerRadius;
                    }

                    break;
                case "Huge":
                    danger.dangerRadius = 6.0f;
                    if (dangerNoCollider == false || dangerRemoveOnActiveZone)
                    {
                        danger.GetComponent<CircleCollider2D>().radius = danger.dangerRadius;
                    }

                    break;
                case "Spooked":
                    danger.dangerRadius = 10.24f;
                    if (dangerNoCollider == false || dangerRemoveOnActiveZone)
                    {
                        danger.GetComponent<CircleCollider2D>().radius = danger.dangerRadius;
                    }

                    break;
                case "AnnoyedAgent":
                {
                    // Shapes below 5 get a single-chunk box. Shape 5 doubles one side depending on
                    // chunkRotate, and shape 6 doubles both sides. Any other shape keeps the
                    // prefab's box size.
                    if (playfieldObject.startingChunkReal.shape < 5) //Original chunk
                    {
                        danger.GetComponent<BoxCollider2D>().size = new Vector2(10.24f, 10.24f);
                    }
                    else if (playfieldObject.startingChunkReal.shape == 5 &&
                             playfieldObject.startingChunkReal.chunkRotate == 0) //T chunk
                    {
                        danger.GetComponent<BoxCollider2D>().size = new Vector2(10.24f, 20.48f);
                    }
                    else if (playfieldObject.startingChunkReal.shape == 5 &&
                             playfieldObject.startingChunkReal.chunkRotate == 1) //T chunk again
                    {
                        danger.GetComponent<BoxCollider2D>().size = new Vector2(20.48f, 10.24f);
                    }
                    else if (playfieldObject.startingChunkReal.shape == 6) //Big chunk
                    {
                        danger.GetComponent<BoxCollider2D>().size = new Vector2(20.48f, 20.48f);
                    }

                    // Unlike ChunkSize, the AnnoyedAgent box is moved onto the chunk's transform
                    // position rather than staying on the object.
                    danger.tr.position = playfieldObject.startingChunkReal.transform.position;
                    // The half extents are read back from the collider, so a 10.24 by 20.48 box
                    // gives 5.12 and 10.24.
                    danger.dangerHalfWidth = danger.GetComponent<BoxCollider2D>().size.x / 2;
                    danger.dangerHalfHeight = danger.GetComponent<BoxCollider2D>().size.y / 2;
                }
                    break;
                case "ChunkSize":
                {
                    if (playfieldObject.startingChunkReal.shape < 5) //Original chunk
                    {
                        danger.GetComponent<BoxCollider2D>().size = new Vector2(10.24f, 10.24f);
                    }
                    else if (playfieldObject.startingChunkReal.shape == 5 &&
                             playfieldObject.startingChunkReal.chunkRotate == 0) //T chunk
                    {
                        danger.GetComponent<BoxCollider2D>().size = new Vector2(10.24f, 20.48f);
                    }
                    else if (playfieldObject.startingChunkReal.shape == 5 &&
                             playfieldObject.startingChunkReal.chunkRotate == 1) //T chunk again
                    {
                        danger.GetComponent<BoxCollider2D>().size = new Vector2(20.48f, 10.24f);
                    }
                    else if (playfieldObject.startingChunkReal.shape == 6) //Big chunk
                    {
                        danger.GetComponent<BoxCollider2D>().size = new Vector2(20.48f, 20.48f);
                    }

                    danger.dangerHalfWidth = danger.GetComponent<BoxCollider2D>().size.x / 2;
                    danger.dangerHalfHeight = danger.GetComponent<BoxCollider2D>().size.y / 2;

                    // Flags every agent that shares the object's starting chunk to update its
                    // brain on the next pass, so that it notices the new chunk-wide danger.
                    for (var i = 0; i < gc.agentList.Count; i++)
                    {
                        if (gc.agentList[i].startingChunk == playfieldObject.startingChunk)
                        {
                            gc.agentList[i].brainUpdate.activeNextUpdate = true;
                        }
                    }
                }
                    break;
                case "ChunkSizePlus":
                {
                    // Each dimension is the matching ChunkSize value plus 10, for example 10.24
                    // becomes 20.24. The box stays centred on the object rather than on the chunk.
                    if (playfieldObject.startingChunkReal.shape < 5) //Original chunk
                    {
                        danger.GetComponent<BoxCollider2D>().size = new Vector2(20.24f, 20.24f);
                    }
                    else if (playfieldObject.startingChunkReal.shape == 5 &&
                             playfieldObject.startingChunkReal.chunkRotate == 0) //T chunk
                    {
                        danger.GetComponent<BoxCollider2D>().size = new Vector2(20.24f, 30.48f);
                    }
                    else if (playfieldObject.startingChunkReal.shape == 5 &&
                             playfieldObject.startingChunkReal.chunkRotate == 1) //T chunk again
                    {
                        danger.GetComponent<BoxCollider2D>().size = new Vector2(30.48f, 20.24f);
                    }
                    else if (playfieldObject.startingChunkReal.shape == 6) //Big chunk
                    {
                        danger.GetComponent<BoxCollider2D>().size = new Vector2(30.48f, 30.48f);
                    }

                    danger.dangerHalfWidth = danger.GetComponent<BoxCollider2D>().size.x / 2;
                    danger.dangerHalfHeight = danger.GetComponent<BoxCollider2D>().size.y / 2;

                    for (var i = 0; i < gc.agentList.Count; i++)
                    {
                        if (gc.agentList[i].startingChunk == playfieldObject.startingChunk)
                        {
                            gc.agentList[i].brainUpdate.activeNextUpdate = true;
                        }
                    }
                }
                    break;
                case "HoleSize":
                    // Pads the hole's own box collider by 1.28 on each axis. A 2.56 by 1.28 hole
                    // gives a 3.84 by 2.56 danger with half extents 1.92 and 1.28.
                    danger.GetComponent<BoxCollider2D>().size =
                        new Vector2(playfieldObject.GetComponent<BoxCollider2D>().size.x + 1.28f,
                            playfieldObject.GetComponent<BoxCollider2D>().size.y + 1.28f);
                    danger.dangerHalfWidth = danger.GetComponent<BoxCollider2D>().size.x / 2;
                    danger.dangerHalfHeight = danger.GetComponent<BoxCollider2D>().size.y / 2;
                    break;
                case "ConveyorBeltSize":
                {
                    // This cast requires the owning object to be a ConveyorBelt. The box copies
                    // the belt's no-walk zone in both size and position.
                    var conveyorBelt = (ConveyorBelt)playfieldObject;
                    danger.GetComponent<BoxCollider2D>().size =
                        new Vector2(conveyorBelt.noWalkZone.size.x, conveyorBelt.noWalkZone.size.y);
                    danger.transform.position = conveyorBelt.noWalkZone.transform.position;
                    danger.dangerHalfWidth = danger.GetComponent<BoxCollider2D>().size.x / 2;
                    danger.dangerHalfHeight = danger.GetComponent<BoxCollider2D>().size.y / 2;
                }
                    break;
                case "TrackSize":
                    // Spans the whole level width at the owner's row. With levelSizePixels of 100,
                    // the box is 100 wide and centred at x 50.
                    danger.GetComponent<BoxCollider2D>().size = new Vector2(gc.loadLevel.levelSizePixels, 1.28f);
                    danger.tr.position = new Vector2(gc.loadLevel.levelSizePixels / 2.0f, playfieldObject.tr.position.y);
                    danger.dangerHalfWidth = danger.GetComponent<BoxCollider2D>().size.x / 2;
                    danger.dangerHalfHeight = danger.GetComponent<BoxCollider2D>().size.y / 2;
                    break;
                case "Varied":
                    // Varied dangers take their box size from the owner's local scale, not from a
                    // collider.
                    danger.GetComponent<BoxCollider2D>().size =
                        new Vector2(playfieldObject.tr.localScale.x, playfieldObject.tr.localScale.y);
                    danger.dangerHalfWidth = danger.GetComponent<BoxCollider2D>().size.x / 2;
                    danger.dangerHalfHeight = danger.GetComponent<BoxCollider2D>().size.y / 2;
                    break;
            }

            // Recorded only after every repositioning above, so it matches the danger's final
            // placement.
            danger.curPosition = danger.tr.position;

            // Sets the lifetime timers and hate values. Types that carry pathfinding penalties
            // queue a graph update that runs once loading has finished.
            switch (dangerType)
            {
                case "ReallyMinor":
                    danger.timer = 3f;
                    break;
                case "Minor":
                    danger.timer = 7f;
                    break;
                case "Major":
                    danger.dangerHate = 5;
                    // Only Major dangers with no item queue a graph update. A TimeBomb item gets
                    // zero hate, and other Major items keep hate 5 without any graph update.
                    if (danger.item == null)
                    {
                        StartCoroutine(UpdateDangerAfterLoad(danger));
                    }
                    else if (danger.item.itemName == "TimeBomb")
                    {
                        danger.dangerHate = 0;
                    }

                    break;
                case "Gas":
                    danger.dangerHate = 5;
                    StartCoroutine(UpdateDangerAfterLoad(danger));
                    break;
                case "BadMusic1":
                    danger.dangerHate = 5;
                    StartCoroutine(UpdateDangerAfterLoad(danger));
                    break;
                case "BadMusic2":
                    danger.dangerHate = 5;
                    StartCoroutine(UpdateDangerAfterLoad(danger));
                    break;
                case "Fire":
                    danger.dangerHate = 5;
                    StartCoroutine(UpdateDangerAfterLoad(danger));
                    break;
                case "Prison":
                    danger.timer = 15f;
                    // This cast requires a Prison owner to be an ObjectReal, whose prisonObject is
                    // linked to the danger.
                    var objectReal = (ObjectReal)playfieldObject;
                    danger.prison = objectReal.prisonObject;
                    break;
                case "Haunting":
                    danger.timer = 10f;
                    StartCoroutine(UpdateDangerAfterLoad(danger));
                    break;
                case "Targeted":
                    danger.timer = 15f;
                    // A Targeted danger lasts 15 by default. Spooked ones last 2, or 60 when the
                    // owning agent is a ghost, and AnnoyedAgent ones last 10. Only Targeted
                    // dangers record the target here.
                    if (dangerSize == "Spooked")
                    {
                        var ghostTime = 2;
                        
                        if(playfieldObject.playfieldObjectAgent != null)
                        {
                            if(playfieldObject.playfieldObjectAgent.ghost)
                                ghostTime = 60;
                        }

                        danger.timer = ghostTime; 
                    } 
                    else if (dangerSize == "AnnoyedAgent") 
                    {
                        danger.timer = 10f;
                    }
                    danger.dangerTargets.Add(dangerTarget);
                    break;
                case "Hole":
                    // These penalties only take effect when UpdateDangerAfterLoad applies them.
                    // Hole, Water and ConveyorBelt get 100000, Tracks get 2000, and FireSpewer and
                    // SawBlade get 0.
                    danger.GetComponent<Pathfinding.GraphUpdateScene>().penaltyDelta = 100000;
                    StartCoroutine(UpdateDangerAfterLoad(danger));
                    break;
                case "Water":
                    danger.GetComponent<Pathfinding.GraphUpdateScene>().penaltyDelta = 100000;
                    StartCoroutine(UpdateDangerAfterLoad(danger));
                    break;
                case "ConveyorBelt":
                    danger.GetComponent<Pathfinding.GraphUpdateScene>().penaltyDelta = 100000;
                    StartCoroutine(UpdateDangerAfterLoad(danger));
                    break;
                case "Tracks":
                    danger.GetComponent<Pathfinding.GraphUpdateScene>().penaltyDelta = 2000;
                    StartCoroutine(UpdateDangerAfterLoad(danger));
                    break;
                case "FireSpewer":
                    danger.GetComponent<Pathfinding.GraphUpdateScene>().penaltyDelta = 0;
                    StartCoroutine(UpdateDangerAfterLoad(danger));
                    break;
                case "SawBlade":
                    danger.GetComponent<Pathfinding.GraphUpdateScene>().penaltyDelta = 0;
                    StartCoroutine(UpdateDangerAfterLoad(danger));
                    break;
            }
            
            //Validation...
            if (!gc.loadComplete && danger == null)
            {
                // Logs only while the level is still loading and the spawn produced nothing.
                Debug.LogError("Returning Null Danger 1: " + playfieldObject + " - " + playfieldObject.hasDanger + " - " + playfieldObject.danger);
            }

            return danger;
        }
        //Minor / Spooked / Agent Danger Exception...
        else if (playfieldObject.danger.dangerSizeCode != dangerSizeType.Spooked && playfieldObject.danger.dangerSizeCode != dangerSizeType.AnnoyedAgent && playfieldObject.danger.dangerTypeCode != dangerStatus.MajorMinor) //Spooked / Annoyed Agent Danger takes priority...
        {
            // Only Minor and ReallyMinor requests refresh an existing danger. Other requests on
            // this path change nothing and return null.
            if (dangerType == "Minor" || dangerType == "ReallyMinor")
            {
                if (dangerType == "Minor")
                {
                    // Minor always resets the timer to 7. ReallyMinor only raises it to at least
                    // 3, so 1.5 becomes 3 while 5 stays 5.
                    playfieldObject.danger.timer = 7f;
                }
                else if (dangerType == "ReallyMinor")
                {
                    if (playfieldObject.danger.timer < 3f)
                    {
                        playfieldObject.danger.timer = 3f;
                    }
                }
            
                if (dangerSize != playfieldObject.danger.dangerSize)
                {
                    // Of all the size changes, only Huge is applied. It widens the radius and any
                    // circle collider to 6.0, and every other differing size is ignored.
                    if (dangerSize == "Huge")
                    {
                        playfieldObject.danger.dangerRadius = 6.0f;

                        var dangerCircleCollider = playfieldObject.danger.GetComponent<CircleCollider2D>();
                    
                        if (dangerCircleCollider != null)
                        {
                            dangerCircleCollider.radius = 6.0f;
                        }
                    
                        playfieldObject.danger.dangerSize = "Huge";
                        playfieldObject.danger.dangerSizeCode = dangerSizeType.Huge;
                    }
                }

                // The type can be raised to Minor but is never changed to ReallyMinor, so a Minor
                // danger stays Minor.
                if (dangerType != playfieldObject.danger.dangerType)
                {
                    if (dangerType == "Minor")
                    {
                        playfieldObject.danger.dangerType = "Minor";
                        playfieldObject.danger.dangerTypeCode = dangerStatus.Minor;
                    }
                }

                // A refreshed danger always loses its collider and joins the no-collider list. The
                // Contains check keeps the list free of duplicates.
                var dangerCollider = playfieldObject.danger.GetComponent<Collider2D>();

                if (dangerCollider != null)
                {
                    dangerCollider.enabled = false;
                }

                if (!gc.dangerListNoCollider.Contains(playfieldObject.danger))
                {
                    gc.dangerListNoCollider.Add(playfieldObject.danger);
                }
            }
            
            //Validation...
            if (!gc.loadComplete)
            {
                // This path always returns null, so every call that reaches it while loading is
                // logged.
                Debug.LogError("Returning Null Danger 2: " + playfieldObject + " - " + playfieldObject.hasDanger + " - " + playfieldObject.danger);
            }

            return null;
        }
        
        //Validation...
        if (!gc.loadComplete)
        {
            // Reached when the object's danger is Spooked, AnnoyedAgent or MajorMinor and no
            // replacement was spawned. That includes the case where a target was only added to the
            // list.
            Debug.LogError("Returning Null Danger 3: " + playfieldObject + " - " + playfieldObject.hasDanger + " - " + playfieldObject.danger);
        }

        return null;
    }
    
    /// <summary>
    /// Applies a danger's GraphUpdateScene once the level has finished loading, so that pathfinding
    /// penalties land on the finished graph.
    /// </summary>
    public IEnumerator UpdateDangerAfterLoad(Danger danger)
    {
        while (gc.loadComplete == false)
        {
            yield return null;
        }
        // Waits one more frame after loading completes before applying.
        yield return null;

        // A danger destroyed while waiting compares equal to null in Unity, so it is skipped.
        if (danger != null)
        {
            var dangerGraphUpdate = danger.GetComponent<Pathfinding.GraphUpdateScene>(); 
            
            if (dangerGraphUpdate != null)
            {
                dangerGraphUpdate.Apply();
            }
        }
    }
    
    /// <summary>
    /// Spawns a helper tile under the dangers nest and defers its graph update. Tiles are applied
    /// in batches and then dropped from the list.
    /// </summary>
    public void SpawnPathingHelperTile(Vector3 spawnPosition)
    {
        var iPathHelper = Instantiate(pathingHelperTilePrefab, spawnPosition, Quaternion.Euler(0f, 0f, 0f), gc.dangersNest.transform);
        pathingHelpers.Add(iPathHelper);
        
        // Example: the 49th tile only waits, and the 50th triggers Apply on all 50 before the list
        // is emptied. Tiles still below the threshold stay unapplied until more arrive.
        if (pathingHelpers.Count >= 50)
        {
            for (var i = 0; i < pathingHelpers.Count; i++)
            {
                pathingHelpers[i].GetComponent<Pathfinding.GraphUpdateScene>().Apply();
            }
            pathingHelpers.Clear();
        }
    }

    /// <summary>
    /// Returns a LightReal at the given position, optionally parented to and linked with its owning
    /// object. The light's range is set on every path.
    /// </summary>
    public LightReal SpawnLightReal(Vector3 lightPos, PlayfieldObject playfieldObject, int lightRange)
    {
        // Real lights always sit at z -0.5, whatever the z of the requested position.
        var lightRealPos = new Vector3(lightPos.x, lightPos.y, -0.5f);
        
        var lightRealObject = lightRealPrefab;
        
        var lightReal2 = false;
        
        // A LightObject owner switches to the second prefab, which also has its own pool in the
        // streaming world.
        if (playfieldObject != null)
        {
            if (playfieldObject.objectName == "LightObject")
            {
                lightRealObject = lightReal2Prefab;
                lightReal2 = true;
            }
        }

        GameObject lightRealInstance = null;
        
        // In the streaming world, the iterator marks the next pooled light to hand out. When it
        // has reached the count, a new instance is appended and the count grows. With the iterator
        // equal to the count, the new instance lands at index iterator, so the lines below return
        // it.
        if (gc.streamingWorld)
        {
            //Not a pooled object: create new ones, add them to the list and iterate the light real count...
            if (!lightReal2)
            {
                if (gc.streamingWorldController.lightRealIterator >= gc.streamingWorldController.lightRealCount)
                {
                    lightRealInstance = Instantiate(lightRealObject, lightRealPos, Quaternion.Euler(0f, 0f, 0f));
                    
                    gc.streamingWorldController.lightRealList.Add(lightRealInstance);
                    
                    gc.streamingWorldController.lightRealCount++;
                }
                
                gc.streamingWorldController.lightRealList[gc.streamingWorldController.lightRealIterator].SetActive(true);
                
                lightRealInstance = gc.streamingWorldController.lightRealList[gc.streamingWorldController.lightRealIterator];

                // A reused light is only moved when it is not already at the requested position.
                if (lightRealInstance.transform.position != lightRealPos)
                {
                    lightRealInstance.transform.position = lightRealPos;
                }
                
                gc.streamingWorldController.lightRealIterator++;
            }
            else
            {
                if (gc.streamingWorldController.lightReal2Iterator >= gc.streamingWorldController.lightReal2Count)
                {
                    lightRealInstance = Instantiate(lightRealObject, lightRealPos, Quaternion.Euler(0f, 0f, 0f));
                    
                    gc.streamingWorldController.lightReal2List.Add(lightRealInstance);
                    
                    gc.streamingWorldController.lightReal2Count++;
                }
                
                gc.streamingWorldController.lightReal2List[gc.streamingWorldController.lightReal2Iterator].SetActive(true);
                
                lightRealInstance = gc.streamingWorldController.lightReal2List[gc.streamingWorldController.lightReal2Iterator];

                if (lightRealInstance.transform.position != lightRealPos)
                {
                    lightRealInstance.transform.position = lightRealPos;
                }
                
                gc.streamingWorldController.lightReal2Iterator++;
            }
        }
        else
        {
            // Outside the streaming world, every call makes a fresh instance.
            lightRealInstance = Instantiate(lightRealObject, lightRealPos, Quaternion.Euler(0f, 0f, 0f));
        }

        var lightReal = lightRealInstance.GetComponent<LightReal>();
        
        if (playfieldObject != null)
        {
            // Agent lights are parented under the AgentSprite found in the agent's first child, so
            // they follow the sprite rather than the agent root.
            if (playfieldObject.playfieldObjectType == "Agent")
            {
                lightReal.tr.SetParent(playfieldObject.tr.GetChild(0).transform.Find("AgentSprite").transform);
            }
            else
            {
                lightReal.tr.SetParent(playfieldObject.tr);
            }

            playfieldObject.lightReal = lightReal;
            lightReal.startingChunk = playfieldObject.startingChunk;
        }

        if (playfieldObject != null)
        {
            // For LightObject owners, the object's own size, medium extents and colour name are
            // copied onto the light.
            if (playfieldObject.objectName == "LightObject")
            {
                var lightObject = (LightObject)playfieldObject;
                
                SetLightRealDetails(lightReal, lightObject.gameObject, lightObject.startingChunk, lightObject.startingChunkReal, lightObject.lightSize, lightObject.lightSizeMedX, lightObject.lightSizeMedY, lightObject.lightColor);
            }
        }
        
        if (playfieldObject != null)
        {
            // A nonzero lightAlpha on the owner tints the light white with that alpha. Zero keeps
            // the prefab's colour.
            if (playfieldObject.lightAlpha != 0)
            {
                lightReal.fancyLight.Color = new Color32(255, 255, 255, playfieldObject.lightAlpha);
            }
        }
        
        lightReal.lightRange = lightRange;

        if (gc.streamingWorld)
        {
            // Only streaming-world lights are started here.
            lightReal.StartLight();
        }
        
        return lightReal;
    }
    
    /// <summary>
    /// Returns null when gc.lightingType is "None". Otherwise it spawns a temporary light,
    /// activates it, parents it and sets it up.
    /// </summary>
    public LightTemp SpawnLightTemp(Vector3 lightPos, PlayfieldObject playfieldObject, string lightType) 
    {
        if (gc.lightingType != "None")
        {
            var lightTempPos = new Vector3(lightPos.x, lightPos.y, -0.5f);

            LightTemp lightTemp = null;

            // Explosion, gun flash, lamp, fire, PowerSap and any type containing "Bullet" use the
            // second prefab. All other types use the first.
            if (lightType == "Explosion" || lightType.Contains("Bullet") || lightType == "GunFlash" || lightType == "Lamp" || lightType == "Fire" || lightType == "PowerSap")
            {
                lightTemp = lightTemp2Prefab.Spawn(lightTempPos);
            }
            else
            {
                lightTemp = lightTempPrefab.Spawn(lightTempPos);
            }

            lightTemp.FakeSetActive();
            
            lightTemp.lightType = lightType;

            if (playfieldObject != null)
            {
                // Item lights attach to the RealImage under the item's ItemImage child, so that
                // child path must exist on the object.
                if (lightType == "Item")
                {
                    lightTemp.tr.SetParent(playfieldObject.tr.Find("ItemImage").transform.Find("RealImage").transform);
                }
                else
                {
                    lightTemp.tr.SetParent(playfieldObject.tr);
                }
                
                playfieldObject.lightTemp = lightTemp;
            }
            else
            {
                // Lights with no owner are gathered under lightTransform.
                lightTemp.tr.parent = lightTransform;
            }

            lightTemp.SetupLight();
            
            return lightTemp;
        }

        return null;
    }

    /// <summary>
    /// Names and registers a LightObject's real light and copies its chunk and position data. Size
    /// and colour are only filled in under Full or Med lighting.
    /// </summary>
    public void SetLightRealDetails(LightReal lightReal, GameObject lightRealInstance, int startingChunk, Chunk myChunk, int lightSize,
        int lightSizeMedX, int lightSizeMedY, string lightRealName)
    {
        // The name combines the colour name and the light's ID, for example a name and an ID of 3
        // give "Name (3)".
        lightRealInstance.name = lightRealName + " (" + lightReal.lightRealID + ")";
        lightReal.startingChunk = startingChunk;
        lightReal.startingChunkReal = myChunk;
        
        // Each call adds the light to the ambient list, with no duplicate check.
        gc.lightRealsAmbientList.Add(lightReal);

        // Caches the position as it stands now, so SpawnLightReal calls this after parenting the
        // light.
        lightReal.curPosition = lightReal.transform.position;
        lightReal.curPosX = lightReal.curPosition.x;
        lightReal.curPosY = lightReal.curPosition.y;
        
        if(gc.lightingType == "Full" || gc.lightingType == "Med")
        {
            var lightEffector2D = lightReal.GetComponentInChildren<Light2D.LightSprite>();

            if (lightSize == 0)
            {
                // A size of 0 falls back to 2.
                lightSize = 2;
            }
                    
            lightReal.lightSize = lightSize;
            lightReal.lightSizeMedX = lightSizeMedX;
            lightReal.lightSizeMedY = lightSizeMedY;

            //Light Colors...
            var lightColor = GetLightColor(lightRealName);

            lightReal.lightReal2Color = lightColor;
            
            // FarmLight swaps the light sprite for the light's special point sprite.
            if (lightRealName == "FarmLight")
            {
                lightReal.fancyLight.Sprite = lightReal.pointLightSpecial;
            }
        }
    }
}
