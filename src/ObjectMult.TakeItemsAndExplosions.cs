/*
 * Keeps item removals, slave ownership, explosions, fires, gas and some object state changes
 * matched across a networked match. The Take and Spawn senders first check multiplayer mode and
 * whether this machine is the host. A non-host client sends a Command for the server to run, and
 * the server then sends a ClientRpc that remote clients apply to their own copies, found by
 * NetworkInstanceId. Explosions and fires carry a random integer net ID so separate copies can be
 * matched. Explosion types travel as a byte, and SpawnExplosion and GetExplosionType map names and
 * bytes in the same order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using Rewired;
using Pathfinding;

using UnityEngine.Networking;

public partial class ObjectMult : ObjectMultPlayfield
{
    [ClientRpc]
    public void RpcChangeSlaveOwners(NetworkInstanceId myAgentID, NetworkInstanceId[] slaveOwnerArray)
    {
        // Only non-host clients rebuild the ownership links here; the host is left out.
        if (!gc.serverPlayer)
        {
            Agent foundAgent = null;
            GameObject myFoundObject = ClientScene.FindLocalObject(myAgentID);
            if (myFoundObject != null)
            {
                 foundAgent = myFoundObject.GetComponent<Agent>();
            }

            // If the owned agent isn't present on this client, the whole update is dropped.
            if (foundAgent != null)
            {
                // The list is cleared before rebuilding, so the received array replaces the old
                // owners instead of adding to them.
                foundAgent.ClearSlaveOwners();

                // Links are set in both directions: each owner goes into the agent's slaveOwners,
                // and the agent goes into that owner's slavesOwned. IDs that don't resolve here
                // are skipped, so an array of three IDs with one missing leaves two owners.
                for (int j = 0; j < slaveOwnerArray.Length; j++)
                {
                    myFoundObject = ClientScene.FindLocalObject(slaveOwnerArray[j]);

                    if (myFoundObject != null)
                    {
                        foundAgent.slaveOwners.Add(myFoundObject.GetComponent<Agent>());
                        myFoundObject.GetComponent<Agent>().slavesOwned.Add(foundAgent);
                    }
                }
            }
        }
    }

    // Tells server to take an item from a chest
    public void TakeItemFromChest(ObjectReal myChest, string itemName)
    {
        // Single-player games send nothing over the network.
        if (gc.multiplayerMode)
        {
            if (gc.serverPlayer)
            {
                // On the host, the broadcast goes out only once the chest inventory is already
                // empty; a chest that still holds items sends nothing.
                if (myChest.objectInvDatabase.isEmpty())
                {
                    CallRpcTakeItemFromChest(myChest.objectNetID, itemName);
                }
            }
            else
            {
                // A client asks the server, and the server removes the item and decides whether to
                // broadcast.
                CallCmdTakeItemFromChest(myChest.objectNetID, itemName);
            }
        }
    }

    [Command]
    public void CmdTakeItemFromChest(NetworkInstanceId chestID, string itemName)
    {
        // Runs on the server. The item is removed first, and then the empty check decides whether
        // the chest closes.
        GameObject foundObj = NetworkServer.FindLocalObject(chestID);
        if (foundObj != null)
        {
            ObjectReal chest = foundObj.GetComponent<ObjectReal>();
            if (chest != null)
            {
                chest.objectInvDatabase.DestroyItem(chest.objectInvDatabase.FindItem(itemName));

                // Clients are told only when this removal leaves the chest empty, so taking one
                // item of three sends no RPC.
                if (chest.objectInvDatabase.isEmpty())
                {
                    chest.MakeChestNonInteractable();
                    CallRpcTakeItemFromChest(chestID, itemName);
                }
            }
        }
    }

    [ClientRpc]
    public void RpcTakeItemFromChest(NetworkInstanceId chestID, string itemName)
    {
        // Skipped on the host and on the client whose local player is this object's agent; the
        // other clients remove the item from their own copy.
        if (!gc.serverPlayer)
        {
            if (!agent.localPlayer)
            {
                GameObject foundObj = ClientScene.FindLocalObject(chestID);
                if (foundObj != null)
                {
                    ObjectReal chest = foundObj.GetComponent<ObjectReal>();
                    if (chest != null)
                    {
                        InvItem foundItem = chest.objectInvDatabase.FindItem(itemName);

                        // The item may already be gone on this client, so a failed lookup is
                        // skipped instead of passed to DestroyItem.
                        if (foundItem != null)
                        {
                            chest.objectInvDatabase.DestroyItem(foundItem);
                        }

                        // The chest becomes non-interactable here only when the client's copy is
                        // empty as well.
                        if (chest.objectInvDatabase.isEmpty())
                        {
                            chest.MakeChestNonInteractable();
                        }
                    }
                }
            }
        }
    }

    [ClientRpc]
    public void RpcMakeChestNonInteractable(NetworkInstanceId chestID)
    {
        // Host is skipped; clients find the chest by network ID and make it non-interactable if it
        // exists locally.
        if (!gc.serverPlayer)
        {
            GameObject foundObj = ClientScene.FindLocalObject(chestID);
            if (foundObj != null)
            {
                ObjectReal chest = foundObj.GetComponent<ObjectReal>();
                if (chest != null)
                {
                    chest.MakeChestNonInteractable();
                }
            }
        }
    }
    
    // Tells server to take an item from a shop
    public void TakeItemFromShop(Agent myAgent, string itemName, bool specialDatabase)
    {
        if (gc.multiplayerMode)
        {
            // The host broadcasts the removal directly; a client asks the server, which removes
            // the item and then broadcasts.
            if (gc.serverPlayer)
            {
                CallRpcTakeItemFromShop(myAgent.objectNetID, itemName, specialDatabase);
            }
            else
            {
                CallCmdTakeItemFromShop(myAgent.objectNetID, itemName, specialDatabase);
            }
        }
    }

    [Command]
    public void CmdTakeItemFromShop(NetworkInstanceId agentID, string itemName, bool specialDatabase)
    {
        GameObject foundObj = NetworkServer.FindLocalObject(agentID);
        if (foundObj != null)
        {
            Agent thisAgent = foundObj.GetComponent<Agent>();

            // specialDatabase chooses between the agent's specialInvDatabase and its normal
            // inventory; the RPC passes the same flag so clients edit the same store.
            if (specialDatabase)
            {
                thisAgent.specialInvDatabase.DestroyItem(thisAgent.specialInvDatabase.FindItem(itemName));
            }
            else
            {
                thisAgent.inventory.DestroyItem(thisAgent.inventory.FindItem(itemName));
            }

            // The server sends the RPC after its own removal, whatever was found.
            CallRpcTakeItemFromShop(agentID, itemName, specialDatabase);
        }
    }

    [ClientRpc]
    public void RpcTakeItemFromShop(NetworkInstanceId agentID, string itemName, bool specialDatabase)
    {
        if (!gc.serverPlayer)
        {
            // The client whose local player is this object's agent is skipped, along with the
            // host.
            if (!agent.localPlayer)
            {
                GameObject foundObj = ClientScene.FindLocalObject(agentID);

                if (foundObj != null)
                {
                    Agent thisAgent = foundObj.GetComponent<Agent>();
                    if (thisAgent != null)
                    {
                        if (specialDatabase)
                        {
                            // A missing special database is logged, and nothing is removed.
                            if (thisAgent.specialInvDatabase != null)
                            {
                                InvItem foundItem = thisAgent.specialInvDatabase.FindItem(itemName);

                                if (foundItem != null)
                                {
                                    thisAgent.specialInvDatabase.DestroyItem(foundItem);
                                }
                            }
                            else
                            {
                                Debug.LogError("RpcTakeItemFromShop: Couldn't find SpecialInvDatabase");
                            }
                        }
                        else
                        {
                            InvItem foundItem = thisAgent.inventory.FindItem(itemName);

                            if (foundItem != null)
                            {
                                thisAgent.inventory.DestroyItem(foundItem);
                            }
                        }
                    }
                    else
                    {
                        Debug.LogError("RpcTakeItemFromShop: Couldn't find Agent");
                    }
                }
            }
        }
    }

    // Tells server to take an item from an agent
    public void TakeItemFromAgent(Agent myAgent, string itemName)
    {
        if (gc.multiplayerMode)
        {
            // Same pattern as the shop: the host broadcasts, a client sends a Command that removes
            // from the server's copy and then broadcasts.
            if (gc.serverPlayer)
            {
                CallRpcTakeItemFromAgent(myAgent.objectNetID, itemName);
            }
            else
            {
                CallCmdTakeItemFromAgent(myAgent.objectNetID, itemName);
            }
        }
    }

    [Command]
    public void CmdTakeItemFromAgent(NetworkInstanceId agentID, string itemName)
    {
        GameObject foundObj = NetworkServer.FindLocalObject(agentID);
        if (foundObj != null)
        {
            Agent thisAgent = foundObj.GetComponent<Agent>();

            thisAgent.inventory.DestroyItem(thisAgent.inventory.FindItem(itemName));

            CallRpcTakeItemFromAgent(agentID, itemName);
        }
    }

    [ClientRpc]
    public void RpcTakeItemFromAgent(NetworkInstanceId agentID, string itemName)
    {
        if (!gc.serverPlayer)
        {
            // The host and the client whose local player is this object's agent skip the removal;
            // each other client removes the item if its copy still has it.
            if (!agent.localPlayer)
            {
                GameObject foundObj = ClientScene.FindLocalObject(agentID);
                if (foundObj != null)
                {
                    Agent thisAgent = foundObj.GetComponent<Agent>();
                    if (thisAgent != null)
                    {
                        InvItem foundItem = thisAgent.inventory.FindItem(itemName);

                        if (foundItem != null)
                        {
                            thisAgent.inventory.DestroyItem(foundItem);
                        }
                    }
                }
            }
        }
    }

    public void SpawnExplosion(Explosion myExplosion)
    {
        if (gc.multiplayerMode)
        {
            // Nothing is sent until the level has finished loading.
            if (gc.loadComplete)
            {
                byte explosionTypeByte = 0;
                
                // -1 marks an explosion with no net ID yet; it gets a random value from 0 to 9999,
                // which every copy then uses to find it.
                if (myExplosion.explosionNetID == -1)
                {
                    myExplosion.explosionNetID = Random.Range(0, 10000);
                }

                // Maps the type name to a byte for sending; GetExplosionType turns it back, so
                // "Water" goes out as 8 and comes back as "Water". A name not listed stays 0,
                // which decodes to an empty string.
                switch (myExplosion.explosionType)
                {
                    case "Normal":
                        explosionTypeByte = 1;
                        break;
                    case "Big":
                        explosionTypeByte = 2;
                        break;
                    case "Huge":
                        explosionTypeByte = 3;
                        break;
                    case "Ridiculous":
                        explosionTypeByte = 4;
                        break;
                    case "EMP":
                        explosionTypeByte = 5;
                        break;
                    case "Knocker":
                        explosionTypeByte = 6;
                        break;
                    case "Dizzy":
                        explosionTypeByte = 7;
                        break;
                    case "Water":
                        explosionTypeByte = 8;
                        break;
                    case "Slime":
                        explosionTypeByte = 9;
                        break;
                    case "FireBomb":
                        explosionTypeByte = 10;
                        break;
                    case "Warp":
                        explosionTypeByte = 11;
                        break;
                    case "PowerSap":
                        explosionTypeByte = 12;
                        break;
                    case "MindControl":
                        explosionTypeByte = 13;
                        break;
                    case "Stomp":
                        explosionTypeByte = 14;
                        break;
                }

                // The host broadcasts every explosion, sending NetworkInstanceId.Invalid when
                // there is no agent so clients spawn it without one.
                if (gc.serverPlayer)
                {
                    Debug.Log("RpcSpawnExplosion normal " + myExplosion.explosionNetID + " - " + myExplosion.mustHitOnServer + " - " + myExplosion.agent);

                    if (myExplosion.agent != null)
                    {
                        CallRpcSpawnExplosion(myExplosion.agent.objectNetID, myExplosion.tr.position, explosionTypeByte, myExplosion.immediateHit, myExplosion.explosionNetID, myExplosion.mustHitOnServer, myExplosion.mustSpawnOnClients);
                    }
                    else
                    {
                        CallRpcSpawnExplosion(NetworkInstanceId.Invalid, myExplosion.tr.position, explosionTypeByte, myExplosion.immediateHit, myExplosion.explosionNetID, myExplosion.mustHitOnServer, myExplosion.mustSpawnOnClients);
                    }
                }
                else
                {
                    // A client sends nothing for explosions with no agent, and nothing for any
                    // explosion flagged mustSpawnOnClients.
                    if (myExplosion.agent != null)
                    {
                        // Explosions from this client's own player go to the server with their
                        // mustHitOnServer flag unchanged.
                        if (myExplosion.agent.localPlayer)
                        {
                            if (!myExplosion.mustSpawnOnClients)
                            {
                                Debug.Log("CmdSpawnExplosion normal " + myExplosion.explosionNetID);
                                CallCmdSpawnExplosion(myExplosion.agent.objectNetID, myExplosion.tr.position, explosionTypeByte, myExplosion.immediateHit, myExplosion.explosionNetID, myExplosion.mustHitOnServer);
                            }
                        }
                        else
                        {
                            // An explosion from another agent is sent only if mustHitOnServer is
                            // set, and it is sent with that flag cleared to false.
                            if (myExplosion.mustHitOnServer)
                            {
                                if (!myExplosion.mustSpawnOnClients)
                                {
                                    Debug.Log("CmdSpawnExplosion mustHitOnServer " + myExplosion.explosionNetID);
                                    CallCmdSpawnExplosion(myExplosion.agent.objectNetID, myExplosion.tr.position, explosionTypeByte, myExplosion.immediateHit, myExplosion.explosionNetID, false);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    string GetExplosionType(byte explosionTypeByte)
    {
        // Unknown bytes, including 0, give an empty string.
        string explosionType = "";

        switch (explosionTypeByte)
        {
            case 1:
                explosionType = "Normal";
                break;
            case 2:
                explosionType = "Big";
                break;
            case 3:
                explosionType = "Huge";
                break;
            case 4:
                explosionType = "Ridiculous";
                break;
            case 5:
                explosionType = "EMP";
                break;
            case 6:
                explosionType = "Knocker";
                break;
            case 7:
                explosionType = "Dizzy";
                break;
            case 8:
                explosionType = "Water";
                break;
            case 9:
                explosionType = "Slime";
                break;
            case 10:
                explosionType = "FireBomb";
                break;
            case 11:
                explosionType = "Warp";
                break;
            case 12:
                explosionType = "PowerSap";
                break;
            case 13:
                explosionType = "MindControl";
                break;
            case 14:
                explosionType = "Stomp";
                break;
        }

        return explosionType;
    }
    
    [Command]
    public void CmdSpawnExplosion(NetworkInstanceId agentID, Vector2 explosionPos, byte explosionTypeByte, bool immediateHit, int explosionNetID, bool mustHitOnServer)
    {
        // Runs on the server; the agent stays null if the ID is not found, and the explosion still
        // spawns at the sent position.
        Agent thisAgent = null;
        GameObject foundObj = NetworkServer.FindLocalObject(agentID);

        if (foundObj != null)
        {
            thisAgent = foundObj.GetComponent<Agent>();
        }

        string explosionType = GetExplosionType(explosionTypeByte);

        Debug.Log("CmdSpawnExplosion " + explosionNetID + " - " + agent);
        gc.spawnerMain.SpawnExplosion(thisAgent, explosionPos, explosionType, immediateHit, explosionNetID, mustHitOnServer);
    }

    [ClientRpc]
    public void RpcSpawnExplosion(NetworkInstanceId agentID, Vector2 explosionPos, byte explosionTypeByte, bool immediateHit, int explosionNetID, bool mustHitOnServer, bool mustSpawnOnClients)
    {
        Agent thisAgent = null;
        bool localPlayer = false;

        // An Invalid ID means the explosion had no agent, so thisAgent stays null and localPlayer
        // stays false.
        if (agentID != NetworkInstanceId.Invalid)
        {
            GameObject foundObj = ClientScene.FindLocalObject(agentID);

            if (foundObj != null)
            {
                thisAgent = foundObj.GetComponent<Agent>();
                if (thisAgent.localPlayer)
                {
                    localPlayer = true;
                }
            }
        }

        Debug.Log("RpcSpawnExplosion " + explosionNetID + " - " + thisAgent);
        // An explosion already in the list with the same net ID is not spawned again, which stops
        // a second copy when the same ID reaches this machine twice.
        for (int i = 0; i < gc.explosionList.Count; i++)
        {
            if (gc.explosionList[i].explosionNetID == explosionNetID)
            {
                return;
            }
        }

        // The host never spawns here. A client spawns a full explosion when the agent isn't its
        // local player, or when mustSpawnOnClients forces it.
        if (!gc.serverPlayer && (!localPlayer || mustSpawnOnClients))
        {
            string explosionType = GetExplosionType(explosionTypeByte);
            gc.spawnerMain.SpawnExplosion(thisAgent, explosionPos, explosionType, immediateHit, explosionNetID, mustHitOnServer, mustSpawnOnClients);
        }
        else
        {
            // For the local player's own mustHitOnServer explosion, the client spawns a copy with
            // immediateHit false and turns off its collider object, so the hit is left to the
            // server's copy.
            if (!gc.serverPlayer && localPlayer && mustHitOnServer)
            {
                string explosionType = GetExplosionType(explosionTypeByte);
                Explosion thisExplosion = gc.spawnerMain.SpawnExplosion(thisAgent, explosionPos, explosionType, false, explosionNetID, mustHitOnServer, mustSpawnOnClients);
                thisExplosion.circleCollider2D.gameObject.SetActive(false);
            }
        }
    }

    [Command]
    public void CmdExplosionHitObject(NetworkInstanceId objectID, int explosionNetID)
    {
        // Runs on the server for a client-reported hit; both the hit object and the explosion are
        // looked up by network ID.
        GameObject foundObj = NetworkServer.FindLocalObject(objectID);
        PlayfieldObject foundObject = null;

        if (foundObj != null)
        {
            foundObject = foundObj.GetComponent<PlayfieldObject>();
        }

        Explosion foundExplosion = null;
        // Finds the explosion by net ID. An entry that throws while being read is logged and the
        // search moves on to the next one.
        for (int i = 0; i < gc.explosionList.Count; i++)
        {
            try
            {
                Debug.Log("Explosion[" + i + "] " + gc.explosionList[i].explosionNetID);
                if (gc.explosionList[i].explosionNetID == explosionNetID)
                {
                    foundExplosion = gc.explosionList[i];
                    break;
                }
            }
            catch
            {
                Debug.LogError("CmdExplosionHitObject Error: " + gc.explosionList[i]);
            }
        }

        Debug.Log("CmdExplosionHitObject " + explosionNetID + " - " + foundExplosion + " - " + foundObject + " - " + gc.explosionList.Count);
        // The hit is credited to this object's agent, the sender: agents get the three hit fields
        // and ObjectReals get lastHitByAgent before the explosion is applied.
        if (foundObject != null)
        {
            if (foundObject.playfieldObjectType == "Agent")
            {
                Agent thisAgent = (Agent)foundObject;
                thisAgent.SetJustHitByAgent(agent);
                thisAgent.justHitByAgent2 = agent;
                thisAgent.lastHitByAgent = agent;
            }
            else if (foundObject.playfieldObjectType == "ObjectReal")
            {
                ((ObjectReal)foundObject).lastHitByAgent = agent;
            }
            
            // PlayfieldObjects are hit through their sprite's GameObject; other networked objects
            // are passed in directly.
            foundExplosion.ExplosionHit(foundObject.objectSprite.go, true);
        }
        else
        {
            if (foundObj != null)
            {
                foundExplosion.ExplosionHit(foundObj, true);
            }
        }
    }

    [Command]
    public void CmdExplosionHitObject2(NetworkInstanceId objectID, int explosionNetID, Vector3 knockToPosition, int knockBackStrength, Vector3 otherObjectPos, Vector2 myVelocity)
    {
        // Like CmdExplosionHitObject, but it also carries the client's knockback result: the
        // object is moved to otherObjectPos and given the client's velocity.
        GameObject foundObj = NetworkServer.FindLocalObject(objectID);
        PlayfieldObject foundObject = null;

        if (foundObj != null)
        {
            foundObject = foundObj.GetComponent<PlayfieldObject>();
        }

        Explosion foundExplosion = null;
        for (int i = 0; i < gc.explosionList.Count; i++)
        {
            try
            {
                Debug.Log("Explosion[" + i + "] " + gc.explosionList[i].explosionNetID);
                if (gc.explosionList[i].explosionNetID == explosionNetID)
                {
                    foundExplosion = gc.explosionList[i];
                    break;
                }
            }
            catch
            {
                Debug.LogError("CmdExplosionHitObject2 Error: " + gc.explosionList[i]);
            }
        }

        Debug.Log("CmdExplosionHitObject2 " + explosionNetID + " - " + foundExplosion + " - " + foundObject + " - " + gc.explosionList.Count);
        if (foundObject != null)
        {
            if (foundObject.playfieldObjectType == "Agent")
            {
                Agent thisAgent = (Agent)foundObject;
                thisAgent.SetJustHitByAgent(agent);
                thisAgent.justHitByAgent2 = agent;
                thisAgent.lastHitByAgent = agent;
                // The agent is moved to the client-reported position before the direction is
                // taken, so the direction starts from where the client saw it.
                thisAgent.tr.position = otherObjectPos;

                // Direction to knockToPosition, normalized and turned into a Z angle in degrees; a
                // target one unit right and one up gives 45.
                Vector3 newKnockBackDir = (knockToPosition - thisAgent.tr.position);
                newKnockBackDir.Normalize();
                float angZ = Mathf.Atan2(newKnockBackDir.y, newKnockBackDir.x) * Mathf.Rad2Deg;
                Quaternion rotatedMe = Quaternion.Euler(0, 0, angZ);
                Debug.Log("Agent KnockToPosition: " + knockToPosition + " - " + thisAgent.tr.position + " - " + thisAgent);
                // MindControl explosions never knock an agent back, and agents that fail
                // DontHitAlignedCheck against the sender are not knocked back either.
                bool doIt = true;
                if (foundExplosion != null)
                {
                    if (foundExplosion.explosionType == "MindControl")
                    {
                        doIt = false;
                    }
                }
                if (agent.DontHitAlignedCheck(thisAgent) && doIt)
                {
                    thisAgent.movement.KnockbackSpecificVelocity(myVelocity, knockBackStrength, agent);
                }
            }
            else if (foundObject.playfieldObjectType == "Item")
            {
                // Items are moved and knocked back with no alignment or type check.
                Item thisItem = (Item)foundObject;
                thisItem.tr.position = otherObjectPos;

                Vector3 newKnockBackDir = (knockToPosition - thisItem.tr.position);
                newKnockBackDir.Normalize();
                float angZ = Mathf.Atan2(newKnockBackDir.y, newKnockBackDir.x) * Mathf.Rad2Deg;
                Quaternion rotatedMe = Quaternion.Euler(0, 0, angZ);
                Debug.Log("Item KnockToPosition: " + knockToPosition + " - " + thisItem.tr.position + " - " + rotatedMe);

                thisItem.movement.KnockbackSpecificVelocity(myVelocity, knockBackStrength, agent);
            }

            foundExplosion.ExplosionHit(foundObject.objectSprite.go, true);
        }
        else
        {
            if (foundObj != null)
            {
                foundExplosion.ExplosionHit(foundObj, true);
            }
        }
    }
    
    /// <summary>
    /// The fire is credited to the sending player's agent with the given count.
    /// </summary>
    [Command]
    public void CmdFireAddTimesDamaged(NetworkInstanceId fireID, int myTimes)
    {
        GameObject foundObj = NetworkServer.FindLocalObject(fireID);
        Fire myFire = null;

        if (foundObj != null)
        {
            myFire = foundObj.GetComponent<Fire>();
            myFire.AddTimesDamaged(agent, myTimes);
        }
    }

    [Command]
    public void CmdDestroyFire(NetworkInstanceId fireID, bool puttingOut)
    {
        GameObject foundObj = NetworkServer.FindLocalObject(fireID);
        Fire myFire = null;

        if (foundObj != null)
        {
            myFire = foundObj.GetComponent<Fire>();
            // The sound plays at the fire on the server before it is removed.
            gc.audioHandler.Play(myFire, "Singe");
            // puttingOutFire is set before DestroyMe so the destroy call already sees whether the
            // fire was put out.
            myFire.puttingOutFire = puttingOut;
            myFire.DestroyMe();
        }
    }

    public void SpawnFire (Fire myFire, Agent fireAgent, Vector2 firePos, GameObject burningObject, bool noObject, bool oilFire, bool neverGoOut)
    {
        if (gc.multiplayerMode)
        {
            if (gc.loadComplete)
            {
                // A random ID from 0 to 9999 is stored on the local fire and sent to the server,
                // so both copies of the fire share it.
                int myNetID = Random.Range(0, 10000);

                if (myFire != null)
                {
                    myFire.fireNetID = myNetID;
                }

                NetworkInstanceId burningObjectID = NetworkInstanceId.Invalid;

                // The burning object's own NetworkIdentity is used if it has one; otherwise its
                // parent's is used, except for objects tagged Wall, which stay Invalid.
                if (burningObject != null)
                {
                    NetworkIdentity networkIdentity = burningObject.GetComponent<NetworkIdentity>();

                    if (networkIdentity != null)
                    {
                        burningObjectID = networkIdentity.netId;
                    }
                    else
                    {
                        if (!burningObject.CompareTag("Wall"))
                        {
                            burningObjectID = burningObject.transform.parent.GetComponent<NetworkIdentity>().netId;
                        }
                    }
                }

                // Only a non-host client sends, and only for fires started by its own local
                // player.
                if (!gc.serverPlayer)
                {
                    if (fireAgent != null)
                    {
                        if (fireAgent.localPlayer)
                        {
                            // Special case for ObjectReals that disappear when fired - send that X and Y position instead of ObjectID
                            bool specialUsed = false;
                            if (burningObject != null)
                            {
                                if (burningObject.CompareTag("ObjectReal"))
                                {
                                    ObjectReal thisObject = burningObject.GetComponent<ObjectReal>();
                                    // Simple ObjectReals are sent by position through the player's
                                    // ObjectMult; the server finds the object again at that spot.
                                    if (thisObject.simpleObject)
                                    {
                                        specialUsed = true;
                                        gc.playerAgent.objectMult.CallCmdSpawnFireSimple(thisObject.tr.position, myNetID);
                                    }
                                }
                            }

                            if (!specialUsed)
                            {
                                CallCmdSpawnFire(firePos, burningObjectID, noObject, myNetID, oilFire, neverGoOut);
                            }
                        }
                    }
                }
            }
        }
    }

    [Command]
    public void CmdSpawnFire(Vector2 firePos, NetworkInstanceId burningObjectID, bool noObject, int fireNetID, bool oilFire, bool neverGoOut)
    {
        // Stays null when the ID is Invalid or can't be found, and the fire then spawns with no
        // burning object.
        GameObject finalObject = null;

        if (burningObjectID != NetworkInstanceId.Invalid)
        {
            GameObject foundObj = ClientScene.FindLocalObject(burningObjectID);
            if (foundObj != null)
            {
                finalObject = foundObj.gameObject;
            }
        }

        gc.spawnerMain.SpawnFire(agent, finalObject, firePos, noObject, true, fireNetID, oilFire, neverGoOut);
    }

    [Command]
    public void CmdSpawnFireSimple(Vector2 firePos, int fireNetID)
    {
        // Looks for an ObjectReal at the position first, then for an ObjectReal sprite and its
        // owning object; with neither found, no fire is spawned.
        GameObject finalObject = gc.tileInfo.IsOverlapping(firePos, "ObjectReal");
        if (finalObject == null)
        {
            GameObject foundObj = gc.tileInfo.IsOverlapping(firePos, "ObjectRealSprite");
            if (foundObj != null)
            {
                ObjectSprite toSprite = foundObj.GetComponent<ObjectSprite>();
                if (toSprite != null)
                {
                    finalObject = toSprite.playFieldObject.go;
                }
            }
        }

        if (finalObject != null)
        {
            gc.spawnerMain.SpawnFire(agent, finalObject, firePos, false, true, fireNetID);
        }
    }

    public void SpawnGas(Gas myGas, PlayfieldObject gasObject, Vector2 gasPos, List<string> gasContents, Agent gasAgent)
    {
        if (gc.multiplayerMode)
        {
            // The array has a fixed length of ten; unused slots stay null, and CmdSpawnGas drops
            // them.
            string[] gasContentsArray = new string[10];

            // Convert List to Array
            int i = 0;
            foreach (string gasType in gasContents)
            {
                gasContentsArray[i] = gasType;
                i += 1;
            }

            NetworkInstanceId gasObjectID = NetworkInstanceId.Invalid;

            // The gas object must have a NetworkIdentity; a null object is sent as Invalid.
            if (gasObject != null)
            {
                gasObjectID = gasObject.GetComponent<NetworkIdentity>().netId;
            }

            // Only a non-host client sends, and only for gas from its own local player.
            if (!gc.serverPlayer)
            {
                if (gasAgent != null)
                {
                    if (gasAgent.localPlayer)
                    {
                        CallCmdSpawnGas(gasObjectID, gasPos, gasContentsArray);
                    }
                }
            }
        }
    }

    [Command]
    public void CmdSpawnGas(NetworkInstanceId gasObjectID, Vector2 gasPos, string[] gasContentsArray)
    {
        List<string> gasContents = new List<string>();
        // Null and empty entries are dropped, so an array holding two types and eight nulls
        // becomes a list of two.
        for (int i = 0; i < gasContentsArray.Length; i++)
        {
            if (gasContentsArray[i] != "" && gasContentsArray[i] != null)
            {
                gasContents.Add(gasContentsArray[i]);
            }
        }
        
        PlayfieldObject foundObject = null;

        // An Invalid ID spawns the gas with no object; an ID that isn't found does the same.
        if (gasObjectID != NetworkInstanceId.Invalid)
        {
            GameObject foundObj = ClientScene.FindLocalObject(gasObjectID);
            if (foundObj != null)
            {
                foundObject = foundObj.GetComponent<PlayfieldObject>();
            }
        }

        gc.spawnerMain.SpawnGas(foundObject, gasPos, gasContents, agent);
    }

    [ClientRpc]
    public void RpcSpawnParticleEffect(string effectName, Vector2 effectPos)
    {
        // Clients only; the 2D position gets Z = 0.
        if (!gc.serverPlayer)
        {
            gc.spawnerMain.SpawnParticleEffect(effectName, new Vector3(effectPos.x, effectPos.y, 0), 0);
        }
    }

    [ClientRpc]
    public void RpcDestroyQuestMarker(NetworkInstanceId questMarkerObjectID)
    {
        if (!gc.serverPlayer)
        {
            // Every marker whose saved object ID matches is destroyed, not only the first one.
            for (int i = 0; i < gc.questMarkerList.Count; i++)
            {
                if (gc.questMarkerList[i].myObjectIDSaved == questMarkerObjectID)
                {
                    Destroy(gc.questMarkerList[i]);
                }
            }
        }
    }
    
    [Command]
    public void CmdMakeNonFunctional(NetworkInstanceId objectID)
    {
        if (objectID != NetworkInstanceId.Invalid)
        {
            GameObject foundObj = ClientScene.FindLocalObject(objectID);

            if (foundObj != null)
            {
                ObjectReal foundObject = foundObj.GetComponent<ObjectReal>();

                // The sender is credited as lastHitByAgent before MakeNonFunctional runs.
                foundObject.lastHitByAgent = agent;

                foundObject.MakeNonFunctional(agent);
            }
        }
    }

    public void LoadItemsFromChest(PlayfieldObject myObject)
    {
    }

    public InvItem ReCreateItem(int k, int itemNetID, string itemName, int itemCount, string[] contentsArray, int[] chunksArray, int[] sectorsArray, int slotNumber, bool notNew, bool puttingBack, string itemType, bool isWeapon, int tiedToItemCode,
        bool identifiedContents, int specificChunk, int specificSector, bool canHaveExtraAmmo)
    {
        // Unpacks the k-th item's ten chunk values and ten sector values from flat arrays that
        // hold ten per item, then calls the overload that takes per-item arrays.
        int[] normChunks = new int[10];
        int[] normSectors = new int[10];

        // Convert fields back into int[]
        for (int k2 = 0; k2 < 10; k2++)
        {
            try
            {
                // Item k reads indices k*10 to k*10+9; for k = 2 that is 20 to 29. Zero values and
                // indices past the end, which are caught and ignored, leave that slot at 0.
                if (chunksArray[(k * 10) + k2] != 0)
                {
                    normChunks[k2] = chunksArray[(k * 10) + k2];
                }
            }
            catch
            {

            }
        }

        for (int k3 = 0; k3 < 10; k3++)
        {
            try
            {
                if (sectorsArray[(k * 10) + k3] != 0)
                {
                    normSectors[k3] = sectorsArray[(k * 10) + k3];
                }
            }
            catch
            {

            }
        }

        // Everything else is forwarded unchanged.
        return ReCreateItem(itemNetID, itemName, itemCount, contentsArray, normChunks, normSectors, slotNumber, notNew, puttingBack, itemType, isWeapon, tiedToItemCode, identifiedContents, specificChunk, specificSector, canHaveExtraAmmo);
    }
}
