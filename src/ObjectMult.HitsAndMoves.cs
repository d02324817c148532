using System;
using UnityEngine;
#if UNITY_5_4_OR_NEWER
using UnityEngine.Networking;
using UnityEngine.Networking.NetworkSystem;
#endif


public partial class ObjectMult : ObjectMultPlayfield
{




    public void BulletHitAgentTickEnd(Agent myAgent, Agent otherAgent, int bulletNetID, int tickEndDamage, Vector2 knockToPosition, int knockBackStrength, Vector2 otherAgentPos)
    {
        Bullet bullet = null;
        for (int i = 0; i < gc.bulletList.Count; i++)
        {
            if (gc.bulletList[i].bulletNetID == bulletNetID)
            {
                bullet = gc.bulletList[i];
                break;
            }
        }

        Debug.Log("CmdBulletHitAgentTickEnd " + bulletNetID.ToString() + " - " + bullet);


        otherAgent.SetJustHitByAgent(myAgent);
        otherAgent.justHitByAgent2 = myAgent;
        otherAgent.lastHitByAgent = myAgent;

        otherAgent.tr.position = otherAgentPos;
        Vector2 scatterPos = knockToPosition - new Vector2(otherAgent.tr.position.x, otherAgent.tr.position.y);
        scatterPos.Normalize();
        float angleF = Mathf.Atan2(scatterPos.y, scatterPos.x) * 57.29578f;
        Quaternion chosenAngle = Quaternion.Euler(0, 0, angleF - 90);
        

        otherAgent.tickEndDamageFromClient = false;
        otherAgent.TickEndAftermath(otherAgent, tickEndDamage, myAgent, bullet, chosenAngle);

    }

    [Command]
    public void CmdBulletHitObjectReal(NetworkInstanceId otherObjectNetID, int bulletNetID)
    {

        GameObject g = NetworkServer.FindLocalObject(otherObjectNetID);
        if (g != null)
        {
            ObjectReal otherObject = g.GetComponent<ObjectReal>();
            BulletHitObjectReal(this.agent, otherObject, bulletNetID);
        }

    }


    [Command]
    public void CmdBulletHitObjectRealNPC(NetworkInstanceId myAgentID, NetworkInstanceId otherObjectNetID, int bulletNetID)
    {

        GameObject g = NetworkServer.FindLocalObject(otherObjectNetID);
        if (g != null)
        {
            ObjectReal otherObject = g.GetComponent<ObjectReal>();

            GameObject g2 = NetworkServer.FindLocalObject(myAgentID);
            if (g2 != null)
            {
                Agent myAgent = g2.GetComponent<Agent>();
                BulletHitObjectReal(myAgent, otherObject, bulletNetID);
            }

        }

    }



    public void BulletHitObjectReal(Agent myAgent, ObjectReal otherObject, int bulletNetID)
    {
        Bullet bullet = null;
        for (int i = 0; i < gc.bulletList.Count; i++)
        {
            if (gc.bulletList[i].bulletNetID == bulletNetID)
            {
                bullet = gc.bulletList[i];
                break;
            }
        }

        Debug.Log("CmdBulletHitObjectReal " + bulletNetID.ToString() + " - " + bullet + " - " + myAgent);
        if (bullet != null)
        {
            otherObject.lastHitByAgent = myAgent;
            bullet.bulletHitboxScript.HitObject(otherObject.objectSprite.go, true);
        }
    }



    [Command]
    public void CmdBulletHitItem(NetworkInstanceId itemNetID, int bulletNetID)
    {

        GameObject g = NetworkServer.FindLocalObject(itemNetID);
        if (g != null)
        {
            Item item = g.GetComponent<Item>();


            BulletHitItemNPC(this.agent, item, bulletNetID);

        }

    }


    [Command]
    public void CmdBulletHitItemNPC(NetworkInstanceId myAgentID, NetworkInstanceId itemNetID, int bulletNetID)
    {

        GameObject g = NetworkServer.FindLocalObject(itemNetID);
        if (g != null)
        {
            Item item = g.GetComponent<Item>();


            GameObject g2 = NetworkServer.FindLocalObject(myAgentID);
            if (g2 != null)
            {
                Agent myAgent = g2.GetComponent<Agent>();

                BulletHitItemNPC(myAgent, item, bulletNetID);
            }
        }
    }

    public void BulletHitItemNPC(Agent myAgent, Item item, int bulletNetID)
    {
        Bullet bullet = null;
        for (int i = 0; i < gc.bulletList.Count; i++)
        {
            if (gc.bulletList[i].bulletNetID == bulletNetID)
            {
                bullet = gc.bulletList[i];
                break;
            }
        }

        if (bullet != null)
        {
            bullet.bulletHitboxScript.HitObject(item.objectSprite.go, true);
        }
    }


    [Command]
    public void CmdBulletHitFire(NetworkInstanceId fireNetID, int bulletNetID)
    {

        GameObject g = NetworkServer.FindLocalObject(fireNetID);
        if (g != null)
        {
            Fire fire = g.GetComponent<Fire>();


            BulletHitFire(this.agent, fire, bulletNetID);

        }


    }


    [Command]
    public void CmdBulletHitFireNPC(NetworkInstanceId myAgentID, NetworkInstanceId fireNetID, int bulletNetID)
    {

        GameObject g = NetworkServer.FindLocalObject(fireNetID);
        if (g != null)
        {
            Fire fire = g.GetComponent<Fire>();


            GameObject g2 = NetworkServer.FindLocalObject(myAgentID);
            if (g2 != null)
            {
                Agent myAgent = g2.GetComponent<Agent>();

                BulletHitFire(myAgent, fire, bulletNetID);
            }
        }
    }

    public void BulletHitFire(Agent myAgent, Fire fire, int bulletNetID)
    {
        Bullet bullet = null;
        for (int i = 0; i < gc.bulletList.Count; i++)
        {
            if (gc.bulletList[i].bulletNetID == bulletNetID)
            {
                bullet = gc.bulletList[i];
                break;
            }
        }

        Debug.Log("CmdBulletHitFire " + bulletNetID.ToString() + " - " + bullet + " - " + fire + " - " + myAgent);
        if (bullet != null)
        {
            bullet.bulletHitboxScript.HitObject(fire.go, true);
        }
        else if (fire != null)
        {
            fire.puttingOutFire = true;
            fire.DestroyMe();
        }
    }


    [Command]
    public void CmdBulletHitWall(NetworkInstanceId wallNetID, int bulletNetID)
    {

        GameObject g = NetworkServer.FindLocalObject(wallNetID);
        if (g != null)
        {
            Bullet bullet = null;
            for (int i = 0; i < gc.bulletList.Count; i++)
            {
                if (gc.bulletList[i].bulletNetID == bulletNetID)
                {
                    bullet = gc.bulletList[i];
                    break;
                }
            }

            if (bullet != null)
            {
                bullet.bulletHitboxScript.HitObject(g, true);
            }

        }

    }


    [Command]
    public void CmdAgentTouchAgent(NetworkInstanceId otherAgentID)
    {
        GameObject g = NetworkServer.FindLocalObject(otherAgentID);
        if (g != null)
        {
            Agent otherAgent = g.GetComponent<Agent>();
            agent.agentHitboxScript.HitAgent(otherAgent.agentColliderNormalGo, true);

        }
    }




    [Command]
    public void CmdAgentTouchAgent2(NetworkInstanceId otherAgentID, Vector2 knockToPosition, int knockBackStrength, Vector2 otherAgentPos, Vector2 myVelocity)
    {



        GameObject g = NetworkServer.FindLocalObject(otherAgentID);
        if (g != null)
        {
            Agent otherAgent = g.GetComponent<Agent>();

            otherAgent.tr.position = otherAgentPos;
            Vector3 scatterPos = knockToPosition - new Vector2(otherAgent.tr.position.x, otherAgent.tr.position.y);
            scatterPos.Normalize();
            float angleF = Mathf.Atan2(scatterPos.y, scatterPos.x) * 57.29578f;
            Quaternion chosenAngle = Quaternion.Euler(0, 0, angleF - 90);

            agent.agentHitboxScript.HitAgent(otherAgent.agentColliderNormalGo, true);


            otherAgent.movement.KnockbackSpecificVelocity(myVelocity, knockBackStrength, agent);
        }

    }


    [Command]
    public void CmdAgentTouchAgent3(NetworkInstanceId otherAgentID, Vector2 knockToPosition, int knockBackStrength, Vector2 otherAgentPos, float specificAngle, Vector2 myVelocity)
    {



        GameObject g = NetworkServer.FindLocalObject(otherAgentID);
        if (g != null)
        {
            Agent otherAgent = g.GetComponent<Agent>();

            otherAgent.tr.position = otherAgentPos;
            Vector3 scatterPos = knockToPosition - new Vector2(otherAgent.tr.position.x, otherAgent.tr.position.y);
            scatterPos.Normalize();
            float angleF = Mathf.Atan2(scatterPos.y, scatterPos.x) * 57.29578f;
            Quaternion chosenAngle = Quaternion.Euler(0, 0, angleF - 90);

            agent.agentHitboxScript.HitAgent(otherAgent.agentColliderNormalGo, true);

            otherAgent.movement.KnockbackSpecificVelocity(myVelocity, knockBackStrength, agent);
        }
    }




    public void DestroyObjectSimple(ObjectReal myObjectReal)
    {
        if (gc.serverPlayer == true)
        {
            RpcDestroyObjectSimple(myObjectReal.tr.position, myObjectReal.destroyingDisappear);
        }
        else
        {
            CmdDestroyObjectSimple(myObjectReal.tr.position, myObjectReal.destroyingDisappear);
        }
    }


    [Command]
    public void CmdDestroyObjectSimple(Vector2 objectPos, bool destroyingDisappear)
    {
        {
            for (int i = 0; i < gc.objectRealList.Count; i++)
            {
                if (new Vector2(gc.objectRealList[i].tr.position.x, gc.objectRealList[i].tr.position.y) == objectPos)
                {
                    if (destroyingDisappear)
                    {
                        gc.objectRealList[i].destroyingDisappear = true;
                    }
                    gc.objectRealList[i].DestroyMe();
                }
            }
        }

    }
    [ClientRpc]
    public void RpcDestroyObjectSimple(Vector2 objectPos, bool destroyingDisappear)
    {
        if (gc.serverPlayer == false)
        {
            for (int i = 0; i < gc.objectRealList.Count; i++)
            {
                if (new Vector2(gc.objectRealList[i].tr.position.x, gc.objectRealList[i].tr.position.y) == objectPos
                    && gc.objectRealList[i].destroyed == false)
                {
                    gc.objectRealList[i].destroyedSimpleObject = true;
                    if (destroyingDisappear)
                    {
                        gc.objectRealList[i].destroyingDisappear = true;
                    }
                    gc.objectRealList[i].DestroyMe();
                }
            }
        }
    }


    [Command]
    public void CmdDestroyHoistingObject(NetworkInstanceId myObjectID, bool doDisappear)
    {
        if (gc.serverPlayer == true)
        {
            GameObject g = ClientScene.FindLocalObject(myObjectID);
            if (g != null)
            {
                ObjectReal objectReal = g.GetComponent<ObjectReal>();
                Debug.Log("CmdDestroyHoistingObject - " + objectReal);
                objectReal.tr.position = agent.tr.position;
                agent.hoistingObject = null;
                agent.isHoisting = false;
                if (doDisappear )
                {
                    objectReal.destroyingDisappear = true;
                }
                objectReal.DestroyMe();
            }
        }
    }



    [ClientRpc]
    public void RpcStopBushShaking(Vector2 objectPos)
    {
        if (gc.serverPlayer == false)
        {
            for (int i = 0; i < gc.objectRealList.Count; i++)
            {
                if (new Vector2(gc.objectRealList[i].tr.position.x, gc.objectRealList[i].tr.position.y) == objectPos
                    && gc.objectRealList[i].destroyed == false)
                {
                    Bush b = gc.objectRealList[i].GetComponent<Bush>();
                    if (b != null)
                    {
                        b.TurnOffShake();
                    }
                }
            }
        }
    }


    public void Jump(bool stomping)
    {
        if (gc.multiplayerMode == true)
        {
            if (gc.serverPlayer == true)
            {
                if (agent.isPlayer == 0 || agent.localPlayer == true)
                {
                    RpcAgentJump(stomping);
                }
            }
            else if (gc.serverPlayer == false && agent.combat.clientBattle == true)
            {
                gc.playerAgent.objectMult.CmdAgentJumpBattle(agent.objectNetID);
            }
            else if (gc.serverPlayer == false && agent.localPlayer == true)
            {
                CmdAgentJump(stomping);
            }
        }
    }


    [Command]
    public void CmdAgentJump(bool stomping)
    {
        agent.stomping = stomping;
        agent.Jump();
    }
    [Command]
    public void CmdAgentJumpBattle(NetworkInstanceId myAgentID)
    {
        GameObject g = NetworkServer.FindLocalObject(myAgentID);
        if (g != null )
        {
            Agent myAgent = g.GetComponent<Agent>();
            myAgent.Jump();
        }
    }
    [ClientRpc]
    public void RpcAgentJump(bool stomping)
    {
        if (gc.serverPlayer == false)
        {
            if (agent != gc.playerAgent)
            {

                agent.stomping = stomping;
                agent.Jump();
            }
        }
    }



    [Command]
    public void CmdGoUnderwater()
    {
        agent.underWater = true;
        if (agent.jumped == true)
        {
            agent.clientRecentlyLandedOnWater = true;
        }
    }


    [Command]
    public void CmdLandOnLand()
    {
        agent.underWater = false;
        if (agent.jumped == true)
        {
            agent.clientRecentlyLandedOnLand = true;
        }
    }


    [Command]
    public void CmdKnockBack(NetworkInstanceId otherAgentNetID, Quaternion myAngle, int damageAmount, Vector2 myVelocity)
    {
        GameObject g = NetworkServer.FindLocalObject(otherAgentNetID);
        if (g != null)
        {
            Agent otherAgent = g.GetComponent<Agent>();

            Debug.Log(agent + " - " + otherAgent + " - " + damageAmount + " - " + myAngle);



            {
                otherAgent.movement.KnockbackSpecificVelocity(myVelocity, myVelocity.magnitude * 20f, agent);
            }
        }
    }

    [ClientRpc]
    public void RpcKnockBack(Quaternion myAngle, float strength, bool offset, NetworkInstanceId otherAgentNetID, Vector2 myVelocity)
    {
        if (gc.serverPlayer == false)
        {
            
            if (agent.networkTransform.enabled == false)
            {
                GameObject g = ClientScene.FindLocalObject(otherAgentNetID);
                Agent otherAgent = null;
                if (g != null)
                {
                    otherAgent = g.GetComponent<Agent>();
                }

                Debug.Log("RpcKnockBack: " + agent + " - " + otherAgent + " - " + strength + " - " + myAngle);

                agent.movement.KnockbackSpecificVelocity(myVelocity, myVelocity.magnitude * 20f, otherAgent);
            }
        }
    }

    [ClientRpc]
    public void RpcTurnOffLights(int chunkID, bool onlyIndoors)
    {
        if (gc.serverPlayer == false)
        {
            gc.tileInfo.TurnOffLights(chunkID, onlyIndoors);
        }
    }

    [Command]
    public void CmdInteract(NetworkInstanceId myNetID)
    {



        Debug.Log("CmdInteract");
        Debug.Log(NetworkServer.FindLocalObject(myNetID));
        GameObject g = NetworkServer.FindLocalObject(myNetID);
        if (g != null )
        {
            PlayfieldObject otherObject = g.GetComponent<PlayfieldObject>();
            agent.interactionHelper.ClientInteract(otherObject);
        }
        else
        {
            RpcInteractFail(myNetID);
        }
    }

    [Command]
    public void CmdInteractSimpleObject(Vector2 objectPos)
    {
        Debug.Log("CmdInteractSimpleObject");
        GameObject g = gc.tileInfo.IsOverlapping(objectPos, "ObjectReal");

        if (g == null)
        {
            GameObject g2 = gc.tileInfo.IsOverlapping(objectPos, "ObjectRealSprite");
            if (g2 != null)
            {
                ObjectSprite otherObjectSprite = g2.GetComponent<ObjectSprite>();
                if (otherObjectSprite != null)
                {
                    g = otherObjectSprite.playFieldObject.go;
                }
            }
        }

        if (g != null )
        {
            PlayfieldObject otherObject = g.GetComponent<PlayfieldObject>();
            agent.interactionHelper.ClientInteract(otherObject);
        }
        else
        {
            RpcInteractFail(NetworkInstanceId.Invalid );
        }
    }


    [Command]
    public void CmdInteractFar(NetworkInstanceId myNetID)
    {
        GameObject g = NetworkServer.FindLocalObject(myNetID);
        if (g != null )
        {
            PlayfieldObject otherObject = g.GetComponent<PlayfieldObject>();
            Debug.Log("CmdInteractFar - " + otherObject);
            otherObject.someoneInteracting = true;
        }
        else
        {
            RpcInteractFail(myNetID);
        }
    }


    public void InteractSuccess(PlayfieldObject myObject)
    {
        if (gc.multiplayerMode == true)
        {
            Debug.Log("InteractSuccess " + myObject);
            bool hasInv = false;
            bool hasInv2 = false;
            string[] invItemName = null;
            string[] invItemContents = null;
            bool[] invItemStealable = null;
            bool[] invItemQuest = null;
            string[] invItemName2 = null;
            string[] invItemContents2 = null;
            bool[] invItemStealable2 = null;
            bool[] invItemQuest2 = null;
            int[] invItemCount = null;
            bool simpleObject = false;
            int theirFactionSize = 1;
            int myFactionSize = 1;
            string extraVarString4 = "";



            if (myObject.playfieldObjectType == "ObjectReal")
            {
                ObjectReal objectReal = (ObjectReal)myObject;
                if (objectReal.simpleObject == true)
                {
                    simpleObject = true;
                }

                if (objectReal.chestReal == true)
                {
                    hasInv = true;
                    invItemName = new string[objectReal.objectInvDatabase.chestInvSlots];
                    invItemContents = new string[objectReal.objectInvDatabase.chestInvSlots];
                    invItemStealable = new bool[objectReal.objectInvDatabase.chestInvSlots];
                    invItemQuest = new bool[objectReal.objectInvDatabase.chestInvSlots];
                    invItemCount = new int[objectReal.objectInvDatabase.chestInvSlots];

                    for (int i = 0; i < objectReal.objectInvDatabase.InvItemList.Count; i++)
                    {
                        invItemName[i] = objectReal.objectInvDatabase.InvItemList[i].invItemName;
                        if (objectReal.objectInvDatabase.InvItemList[i].contents.Count > 0 )
                        {
                            invItemContents[i] = objectReal.objectInvDatabase.InvItemList[i].contents[0];
                        }
                        invItemStealable[i] = objectReal.objectInvDatabase.InvItemList[i].stealable;
                        invItemQuest[i] = objectReal.objectInvDatabase.InvItemList[i].questItem;
                        invItemCount[i] = objectReal.objectInvDatabase.InvItemList[i].invItemCount;
                    }
                }

                if (objectReal.counterAgent != null)
                {
                    //if the agent has ArtOfTheDeal, send their NPC inventory to load on interact
                    bool playerHasArtOfTheDeal = agent.statusEffects.hasTrait("ArtOfTheDeal") || agent.statusEffects.hasTrait("Mugger") || agent.statusEffects.hasTrait("Mugger2");
                    if (playerHasArtOfTheDeal)
                    {
                        hasInv2 = true;
                        invItemName2 = new string[myObject.counterAgent.agentInvDatabase.npcInvSlots];
                        invItemContents2 = new string[myObject.counterAgent.agentInvDatabase.npcInvSlots];
                        invItemStealable2 = new bool[myObject.counterAgent.agentInvDatabase.npcInvSlots];
                        invItemQuest2 = new bool[myObject.counterAgent.agentInvDatabase.npcInvSlots];
                        invItemCount = new int[myObject.counterAgent.agentInvDatabase.npcInvSlots];

                        for (int i = 0; i < myObject.counterAgent.agentInvDatabase.InvItemList.Count; i++)
                        {
                            invItemName2[i] = myObject.counterAgent.agentInvDatabase.InvItemList[i].invItemName;
                            if (myObject.counterAgent.agentInvDatabase.InvItemList[i].contents.Count > 0)
                            {
                                invItemContents2[i] = myObject.counterAgent.agentInvDatabase.InvItemList[i].contents[0];
                            }
                            invItemStealable2[i] = myObject.counterAgent.agentInvDatabase.InvItemList[i].stealable;
                            invItemQuest2[i] = myObject.counterAgent.agentInvDatabase.InvItemList[i].questItem;
                            invItemCount[i] = myObject.counterAgent.agentInvDatabase.InvItemList[i].invItemCount;
                        }
                    }

                    if (myObject.counterAgent.specialInvDatabase != null && myObject.counterAgent.hasSpecialInvDatabase == true)
                    {
                        hasInv = true;
                        invItemName = new string[objectReal.counterAgent.specialInvDatabase.npcInvSlots];
                        invItemContents = new string[objectReal.counterAgent.specialInvDatabase.npcInvSlots];
                        invItemStealable = new bool[objectReal.counterAgent.specialInvDatabase.npcInvSlots];
                        invItemQuest = new bool[objectReal.counterAgent.specialInvDatabase.npcInvSlots];
                        invItemCount = new int[myObject.counterAgent.specialInvDatabase.npcInvSlots];

                        for (int i = 0; i < objectReal.counterAgent.specialInvDatabase.InvItemList.Count; i++)
                        {
                            invItemName[i] = objectReal.counterAgent.specialInvDatabase.InvItemList[i].invItemName;
                            if (objectReal.counterAgent.specialInvDatabase.InvItemList[i].contents.Count > 0)
                            {
                                invItemContents[i] = objectReal.counterAgent.specialInvDatabase.InvItemList[i].contents[0];
                            }
                            invItemStealable[i] = objectReal.counterAgent.specialInvDatabase.InvItemList[i].stealable;
                            invItemQuest[i] = objectReal.counterAgent.specialInvDatabase.InvItemList[i].questItem;
                            invItemCount[i] = myObject.counterAgent.specialInvDatabase.InvItemList[i].invItemCount;
                        }
                    }


                    theirFactionSize = objectReal.counterAgent.relationships.GetTeamSize(false);
                    myFactionSize = agent.relationships.GetTeamSize(false);
                }
            }
            else if (myObject.playfieldObjectType == "Agent")
            {
                Agent otherAgent = (Agent)myObject;
                //if the agent has ArtOfTheDeal, send their NPC inventory to load on interact
                bool playerHasArtOfTheDeal = agent.statusEffects.hasTrait("ArtOfTheDeal") || agent.statusEffects.hasTrait("Mugger") || agent.statusEffects.hasTrait("Mugger2");
                if (playerHasArtOfTheDeal)
                {
                    if (otherAgent.isPlayer == 0)
                    {
                        hasInv2 = true;
                        invItemName2 = new string[otherAgent.agentInvDatabase.npcInvSlots];
                        invItemContents2 = new string[otherAgent.agentInvDatabase.npcInvSlots];
                        invItemStealable2 = new bool[otherAgent.agentInvDatabase.npcInvSlots];
                        invItemQuest2 = new bool[otherAgent.agentInvDatabase.npcInvSlots];
                        invItemCount = new int[otherAgent.agentInvDatabase.npcInvSlots];

                        for (int i = 0; i < otherAgent.agentInvDatabase.InvItemList.Count; i++)
                        {
                            invItemName2[i] = otherAgent.agentInvDatabase.InvItemList[i].invItemName;
                            if (otherAgent.agentInvDatabase.InvItemList[i].contents.Count > 0)
                            {
                                invItemContents2[i] = otherAgent.agentInvDatabase.InvItemList[i].contents[0];
                            }
                            invItemStealable2[i] = otherAgent.agentInvDatabase.InvItemList[i].stealable;
                            invItemQuest2[i] = otherAgent.agentInvDatabase.InvItemList[i].questItem;
                            invItemCount[i] = otherAgent.agentInvDatabase.InvItemList[i].invItemCount;
                        }
                    }
                }

                if (otherAgent.specialInvDatabase != null && otherAgent.hasSpecialInvDatabase == true)
                {
                    hasInv = true;
                    invItemName = new string[otherAgent.specialInvDatabase.npcInvSlots];
                    invItemContents = new string[otherAgent.specialInvDatabase.npcInvSlots];
                    invItemStealable = new bool[otherAgent.specialInvDatabase.npcInvSlots];
                    invItemQuest = new bool[otherAgent.specialInvDatabase.npcInvSlots];
                    invItemCount = new int[otherAgent.specialInvDatabase.npcInvSlots];

                    for (int i = 0; i < otherAgent.specialInvDatabase.InvItemList.Count; i++)
                    {
                        invItemName[i] = otherAgent.specialInvDatabase.InvItemList[i].invItemName;
                        if (otherAgent.specialInvDatabase.InvItemList[i].contents.Count > 0)
                        {
                            invItemContents[i] = otherAgent.specialInvDatabase.InvItemList[i].contents[0];
                        }
                        invItemStealable[i] = otherAgent.specialInvDatabase.InvItemList[i].stealable;
                        invItemQuest[i] = otherAgent.specialInvDatabase.InvItemList[i].questItem;
                        invItemCount[i] = otherAgent.specialInvDatabase.InvItemList[i].invItemCount;
                    }
                }

                theirFactionSize = otherAgent.relationships.GetTeamSize(false);
                myFactionSize = agent.relationships.GetTeamSize(false);

                extraVarString4 = otherAgent.extraVarString4;
            }

            if (simpleObject == true)
            {
                this.agent.objectMult.RpcInteractSuccessSimpleObject(myObject.tr.position);

            }
            else if (hasInv == true && hasInv2 == true)
            {
                this.agent.objectMult.RpcInteractSuccessLoadItemsFromChestAndInventory(myObject.objectNetID, theirFactionSize, myFactionSize,
                    invItemName, invItemStealable, invItemQuest, invItemName2, invItemStealable2,
                    invItemQuest2, invItemCount, invItemContents, invItemContents2, extraVarString4);
            }
            else if (hasInv == true)
            {
                this.agent.objectMult.RpcInteractSuccessLoadItemsFromChest(myObject.objectNetID, theirFactionSize, myFactionSize,
                    invItemName, invItemStealable, invItemQuest, invItemCount, invItemContents, invItemContents2, extraVarString4);
            }
            else if (hasInv2 == true)
            {
                this.agent.objectMult.RpcInteractSuccessLoadItemsFromInventory(myObject.objectNetID, theirFactionSize, myFactionSize,
                    invItemName2, invItemStealable2, invItemQuest2, invItemCount, invItemContents, invItemContents2, extraVarString4);
            }
            else
            {
                this.agent.objectMult.RpcInteractSuccess(myObject.objectNetID, theirFactionSize, myFactionSize, extraVarString4);
            }
        }
    }


    public void InteractFail(PlayfieldObject myObject)
    {
        Debug.Log("InteractFAIL " + myObject);
        if (gc.multiplayerMode == true)
        {
            this.agent.objectMult.RpcInteractFail(myObject.objectNetID);
        }
    }


    [Command]
    public void CmdStopInteract(NetworkInstanceId myNetID)
    {
        GameObject g = NetworkServer.FindLocalObject(myNetID);
        if (g != null )
        {
            PlayfieldObject otherObject = g.GetComponent<PlayfieldObject>();
            Debug.Log("CmdStopInteract " + otherObject);
            otherObject.StopInteraction();

        }
    }
}
