/*
 * Drives a train hazard that slides at 15 units per second along its facing direction and jumps
 * back to its recorded start once it passes fixed x bounds. On the server, it spawns a wide
 * FireSpewer danger zone through a child helper, and each update it freezes agents in that zone
 * who are about to cross the track. Agents and items it touches are damaged and knocked back, with
 * the server and clients each handling only the objects they own. Clients correct the train's x
 * through RecalibratePosition object actions. A heavy enough hit destroys the train and its three
 * lights and spawns a big explosion.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Train : ObjectReal
{
    /// <summary>
    /// Copied from direction in Start. ObjectUpdate and WaitToChangeSprite read it.
    /// </summary>
    public string movementDirection;
    public bool agentsCanMove;
    public GameObject myBlocker;
    public Vector3 pathingHelperOriginalPos;
    /// <summary>
    /// Recorded in SetupDanger as the helper's world position.
    /// </summary>
    public Vector3 dangerHelperOriginalPos;
    /// <summary>
    /// Stored in ora's vector2_1. The server sets it in Start, and ObjectUpdate uses it as the
    /// point the train jumps back to.
    /// </summary>
    public Vector3 originalPosition 
	{ 
		get 
		{
			return ora.vector2_1;
		} 
		set  
		{
			ora.Networkvector2_1 = value;
		}
	}
    /// <summary>
    /// light1 is the existing lightReal, and light2 and light3 are spawned next to it. DestroyMe
    /// destroys all three.
    /// </summary>
    LightReal light1, light2, light3;
	/// <summary>
	/// Kept from the destroying hit so that DestroyMe3 can pass it to the explosion.
	/// </summary>
	PlayfieldObject savedDamagerObject;
	
	public void SetVars()
    {
        shiftTowardWalls = true;
        faceAwayFromWalls = true;
        fourDirection = true; //It can point N, S, E, or W
        interactable = false;
        hazardType = "NoFlee";
        fireProof = true;
        fireDoesntDestroy = true;
        hazardDamage = 30;
        damageOnTouch = true;
        damageThreshold = 50;
        damageAccumulates = false;
        cantMakeFollowersAttack = true;
        noInterest = true;
        agentsCanMove = true;
        collidersDontDisappear = true;
        importantToClient = true;
        alwaysVisibleRogueVision = true;
        movingObject = true;
        usingObjectColliderChild = true;
        ambientAudio = "Train"; //ok, for the 'train' object, the ambient audio will be 'Train'
        specialCaseAmbient = true;
        hasUpdate = true;
        mustDestroyNotRecycle = true;
		
		// The three lights are set up only when lighting is enabled.
		if(gc.lightingType != "None")
		{
			StartCoroutine(SetLightingLater());
		}
    }

    //This will revert all variables back to initial, default values
    public override void RevertAllVars()
    {      
        base.RevertAllVars();
        movementDirection = ("");
        // The shared start position is written only when it isn't already zero.
        if (originalPosition != Vector3.zero)
        {
            originalPosition = Vector3.zero;
        }
        myBlocker = null;
        pathingHelperOriginalPos = Vector3.zero;
        dangerHelperOriginalPos = Vector3.zero;
        // Stops any pending lighting, sprite or load coroutines before the object is reused.
        StopAllCoroutines();
        dangerHelper.RevertAllVars();
    }

    //This object has been spawned: set its variables 
    protected override void Awake()
    {
        base.Awake();
        SetVars();
        // Requires children named DangerHelper and ObjectColliderChild. The collider's starting
        // size, offset and enabled state are kept as originals.
        dangerHelper = tr.Find("DangerHelper").GetComponent<PlayfieldObject>();
        objectCollider = tr.Find("ObjectColliderChild").GetComponent<BoxCollider2D>();
        originalBoxColliderSize = objectCollider.size;
        originalBoxColliderOffset = objectCollider.offset;
        originalBoxColliderActive = objectCollider.enabled;
    }

    //This is called if this object is recycled
    public override void RecycleAwake()
    {
        base.RecycleAwake();
        SetVars();
        objectCollider.enabled = true;
        dangerHelper.RecycleAwake();
    }
	
	IEnumerator SetLightingLater()
	{
		// Waits two frames first. On the server, lightReal is used as already set. Clients poll
		// every frame until the cloned LightReal child exists and take the light from it.
		yield return null;
		yield return null;
		
		if(!gc.serverPlayer)
		{
			while(tr.Find("LightReal(Clone)") == null)
			{
				yield return null;
			}
			
			lightReal = tr.Find("LightReal(Clone)").GetComponent<LightReal>();
		}
		
		lightReal.tr.localPosition = new Vector3(-0.24f, 0.24f);
		light1 = lightReal;		
		// The extra lights are placed at the train's world x + 1.68 and x - 1.86, both 0.24 above
		// its y.
		light2 = gc.spawnerMain.SpawnLightReal(new Vector3(tr.position.x + 1.68f, tr.position.y + 0.24f), this, 1);
		light3 = gc.spawnerMain.SpawnLightReal(new Vector3(tr.position.x - 1.86f, tr.position.y + 0.24f), this, 1);
	}

    protected override void Start()
    {
        base.Start();

        if (gc.serverPlayer)
        {
			// Only the server records the start position. Clients read the same value through the
			// property.
			originalPosition = tr.position;
        }
        movementDirection = direction;
        if (gc.serverPlayer)
        {
            // A failure in SetupDanger is logged rather than thrown, so Start still resizes the
            // collider and starts the coroutines.
            try
            {
                SetupDanger();
            }
            catch
            {
                Debug.LogError("Couldn't set up danger: " + this);
            }
        }
        // Outside streaming worlds, the collider is set to 5.12 wide by 0.42 tall with an offset
        // of 0.05.
        if (!gc.streamingWorld)
        {
            objectCollider.offset = new Vector2(0, 0.05f);
            objectCollider.size = new Vector2(5.12f, 0.42f);
        }

        StartCoroutine(WaitToStartAmbientAudio());
        StartCoroutine(WaitToChangeSprite());
		
		// Clients wait until their starting chunk has streamed in, or until the level load is
		// complete, before asking for the server's position.
		if(!gc.serverPlayer)
		{
			StartCoroutine(RecalibratePositionAfterLoad());
		}
    }
	
	IEnumerator RecalibratePositionAfterLoad()
	{
		if(gc.streamingWorld)
		{
			while(!gc.streamingWorldController.StreamingLoaded(startingChunk, startingChunkReal))
			{
				yield return null;
			}
		}
		else
		{
			while(!gc.loadCompleteReally)
			{
				yield return null;
			}
		}
		
		// Asks the server through the local player's objectMult. The server answers in
		// RecalibratePosition.
		gc.playerAgent.objectMult.ObjectAction(objectNetID, "RecalibratePosition");
	}
	
	/// <summary>
	/// Only the server replies, sending its x back as RecalibratePositionBack. ObjectUpdate also
	/// calls this directly after a wrap in multiplayer, which pushes the reset x to clients.
	/// </summary>
	public void RecalibratePosition()
	{
		if(gc.serverPlayer)
		{
			gc.playerAgent.objectMult.ObjectAction(objectNetID, "RecalibratePositionBack", tr.position.x);
		}
	}
	
	public void RecalibratePositionBack(float newPos)
	{
		// Clients take only the x coordinate and keep their own y and z.
		if(!gc.serverPlayer)
		{
			tr.position = new Vector3(newPos, tr.position.y, tr.position.z);
		}
	}

    public override void ObjectAction(string myAction, string extraString, float extraFloat, Agent causerAgent, PlayfieldObject extraObject)
    {
        base.ObjectAction(myAction, extraString, extraFloat, causerAgent, extraObject);
        // Actions are skipped while noMoreObjectActions is set, and the flag is cleared after
        // every call.
        if (!noMoreObjectActions && myAction != null)
        {
            switch (myAction)
            {
            case "RecalibratePosition":
                    RecalibratePosition();
                break;
            case "RecalibratePositionBack":
                    RecalibratePositionBack(extraFloat);
                    break;
            }
        }
        noMoreObjectActions = false;
    }

    IEnumerator WaitToChangeSprite()
    {
        // East-moving trains are mirrored horizontally. The coroutine waits until the shadow
        // exists because the sprite, its sprH and the shadow are flipped together.
        if (movementDirection == "E")
        {
            while (objectShadow == null)
            {
                yield return null;
            }
            spr.scale = new Vector3(-1, 1, 1);
            objectSprite.sprH.scale = new Vector3(-1, 1, 1);
            objectShadow.scale = new Vector3(-1, 1, 1);
        }
    }

    public void SetupDanger()
    {
        Danger myDanger = gc.spawnerMain.SpawnDanger(dangerHelper, "FireSpewer", "Varied");
        // The zone is 35 by 2. For E, the helper's local x moves by 35/2 - 0.64 = +16.86, and for
        // W by -16.86, which places the zone ahead along the direction of travel. N and S keep the
        // zone's own collider size.
        float width = 35;
        float height = 2;
        if (direction != "N" && direction != "S")
        {
            if (direction == "E")
            {
                myDanger.GetComponent<BoxCollider2D>().size = new Vector2(width, height);
                dangerHelper.tr.localPosition = new Vector3(dangerHelper.tr.localPosition.x + width / 2f - 0.64f, dangerHelper.tr.localPosition.y, dangerHelper.tr.localPosition.z);
            }
            else if (direction == "W")
            {
                myDanger.GetComponent<BoxCollider2D>().size = new Vector2(width, height);
                dangerHelper.tr.localPosition = new Vector3(dangerHelper.tr.localPosition.x - width / 2f + 0.64f, dangerHelper.tr.localPosition.y, dangerHelper.tr.localPosition.z);
            }
        }
        if (!gc.streamingWorld)
        {
            objectCollider.offset = new Vector2(0, -0.06f);
        }
        // UpdateDanger sets penaltyDelta to 100000 and starts UpdateDangerAfterLoad. The lines
        // after it then set penaltyDelta and the tag to 0 and refresh penalties at the danger's
        // position.
        UpdateDanger();
        myDanger.noFlee = true;
		
        myDanger.GetComponent<Pathfinding.GraphUpdateScene>().penaltyDelta = 0;
        gc.tileInfo.RefreshPenalties(dangerHelper.danger.tr.position);
        myDanger.GetComponent<Pathfinding.GraphUpdateScene>().setTag = 0;
        dangerHelperOriginalPos = dangerHelper.transform.position;
        // The danger is moved onto the helper's final position, and its curPosition is updated to
        // match.
        myDanger.tr.position = dangerHelper.tr.position;
        myDanger.curPosition = myDanger.tr.position;
    }

    public void DangerOff()
    {
        // On the server, this releases every agent sprite in the zone from the forced stop and
        // run, clears the zone's penalty and destroys the zone.
        if (gc.serverPlayer)
        {
            for (int i = 0; i < dangerHelper.danger.colliderList.Count; i++)
            {
                if (dangerHelper.danger.colliderList[i] != null && dangerHelper.danger.colliderList[i].CompareTag("AgentSprite"))
                {
                    Agent tempAgent = dangerHelper.danger.colliderList[i].GetComponent<ObjectSprite>().agent;
                    tempAgent.SetTempDontMove(false);
                    tempAgent.SetTempRun(false, 0f);
                }
            }
            dangerHelper.danger.GetComponent<Pathfinding.GraphUpdateScene>().penaltyDelta = 0;
            gc.tileInfo.RefreshPenalties(dangerHelper.danger.tr.position);
            dangerHelper.danger.DestroyMe(false);
        }
    }

    private void UpdateDanger()
    {

        dangerHelper.danger.GetComponent<Pathfinding.GraphUpdateScene>().penaltyDelta = 100000;
        StartCoroutine(gc.spawnerMain.UpdateDangerAfterLoad(dangerHelper.danger));

    }

    public bool MustStop(Agent myAgent)
    {
        // Fleeing agents and ghosts are never held.
        if (myAgent.mostRecentGoal == "Flee" || myAgent.mostRecentGoal == "FleeDanger" || myAgent.ghost)
        {
            return false;
        }
        else
        {
            SetMustStopAgentHelperPos(myAgent, direction);
            Vector3 agentHelperPos = myAgent.agentHelperTr.position;
			Vector3 agentPos = myAgent.tr.position;
			// Also stores the train's position in curPosition.
			Vector3 dangerPos = curPosition = tr.position;
			
			// An agent is held when it is more than 0.5 units off the train's line and its helper
			// lies on the other side of that line. For example, with an E train at y = 10, an
			// agent at y = 9 and a helper at y = 10.4, the result is true. N and S trains compare
			// x instead of y.
			if(direction == "N" || direction == "S")
			{
				if(dangerPos.x - agentPos.x > 0.5f || dangerPos.x - agentPos.x < -0.5f)
				{
					if(agentHelperPos.x > dangerPos.x && agentPos.x < dangerPos.x)
					{
						return true;
					}
					else if(agentHelperPos.x < dangerPos.x && agentPos.x > dangerPos.x)
					{
						return true;
					}
				}
			}
			else
			{
				if(dangerPos.y - agentPos.y > 0.5f || dangerPos.y - agentPos.y < -0.5f)
				{
					if(agentHelperPos.y > dangerPos.y && agentPos.y < dangerPos.y)
					{
						return true;
					}
					else if((agentHelperPos.y < dangerPos.y && agentPos.y > dangerPos.y))
					{
						return true;
					}
				}
			}
			
        }
        return false;
    }

    /// <summary>
    /// Sets rePath on every agent whose pathing equals 1.
    /// </summary>
    public void ChangePathing()
    {
        for (int i = 0; i < gc.agentList.Count; i++)
        {
            if (gc.agentList[i].pathing == 1)
            {
                gc.agentList[i].pathfindingAI.rePath = true;
            }
        }
    }


    public override void Interact(Agent agent)
    {
        base.Interact(agent);

    }

    public override void ObjectCollide(PlayfieldObject collidingObject, bool isTrigger)
    {
        base.ObjectCollide(collidingObject, isTrigger);
        MyCollision(collidingObject);
    }

    public override void ObjectCollideWall(GameObject collidingObject, bool isTrigger)
    {
        base.ObjectCollideWall(collidingObject, isTrigger);
        MyCollision(null);
    }

    public void MyCollision(PlayfieldObject collidingObject)
    {
        bool changeDirection = false;

        if (collidingObject != null)
        {
            if (collidingObject.CompareTag("Agent"))
            {
                Agent otherAgent = (Agent)collidingObject;

                // A mind-controlled agent is skipped when its controller exists and isn't the
                // local player. Otherwise, the server skips remote players and clients skip every
                // non-local agent.
                if (otherAgent.oma.mindControlled)
                {
                    if (otherAgent.mindControlAgent != null && !otherAgent.mindControlAgent.localPlayer)
                    {
                        return;
                    }
                }
                else if (gc.serverPlayer && otherAgent.isPlayer > 0 && !otherAgent.localPlayer)
                {
                    return; //If I'm a server player, never hit another player. They have their own script that determines hitting for it
                }
                else if (!gc.serverPlayer && !otherAgent.localPlayer)
                {
                    return; //Never hit other players, unless it's mind controlled in multiplayer
                }

                if (gc.recentlyHitAgents.Contains(otherAgent))
                {
                    return; //This agent has been recently hit; don't hit them again. This is to fix multiple agents on the same tile
                }
                if (!otherAgent.objectAgent && !otherAgent.disappeared && !otherAgent.ghost && !otherAgent.hologram)
                {
                    bool passingByPlayer = false;

                    // Agents are hit only if they are within 13.44 units of some player or are
                    // mind controlled. For example, an agent 14 units from every player passes
                    // through unharmed.
                    for (int i = 0; i < gc.playerAgentList.Count; i++)
                    {
                        if (Vector2.Distance(gc.playerAgentList[i].tr.position, otherAgent.tr.position) < 13.44f || otherAgent.oma.mindControlled)
                        {
                            passingByPlayer = true;
                            break;
                        }
                    }

                    if (passingByPlayer)
                    {
                        // On a client, this records the local player as the hitter of a
                        // mind-controlled agent.
                        if (!gc.serverPlayer && otherAgent.oma.mindControlled) { otherAgent.justHitByAgentClientMindControl = gc.playerAgent; }

                        otherAgent.Damage(this);
                        otherAgent.movement.KnockBack(gameObject, 200, this);
                        gc.audioHandler.Play(otherAgent, "TrainHitAgent");
                        gc.StartCoroutine(gc.RecentlyHitAgent(otherAgent, 1f));
                    }
                    
                }
            }
            else if (collidingObject.CompareTag("Item"))
            {
                Item hitItem = (Item)collidingObject;

                // Item hits, touch reactions and knockback happen only on the server.
                if (!gc.serverPlayer)
                {
                    return; //Perform all the hitting physics on the server
                }

                hitItem.Damage(this);
                
                if(hitItem.invItem.reactOnTouch)
                {
                    hitItem.TouchMe(this, "Object");
                }

                hitItem.movement.KnockBack(gameObject, 200, this);

                gc.audioHandler.Play(hitItem, "TrainHitItem");
            }
        }
        if (changeDirection)
        {
            if (movementDirection == "N")
            {
                movementDirection = "S";
            }
            else if (movementDirection == "S")
            {
                movementDirection = "N";
            }
            else if (movementDirection == "E")
            {
                movementDirection = "W";
            }
            else if (movementDirection == "W")
            {
                movementDirection = "E";
            }
        }
    }
	
	public override void DamagedObject(PlayfieldObject damagerObject, float damageAmount)
	{
		base.DamagedObject(damagerObject, damageAmount);
		
		// Compares only this one hit against the threshold of 50, and saves the damager for
		// DestroyMe3.
		if(damageAmount >= damageThreshold)
		{
			savedDamagerObject = damagerObject;
			DestroyMe(damagerObject);
		}
	}
	
	public override void DestroyMe(PlayfieldObject damagerObject)
	{
		if(!destroying)
		{
			// The base destroy runs first. Each light is null-checked because the lights exist
			// only if lighting was set up.
			base.DestroyMe(damagerObject);
			
			if(light1 != null)
			{
				Destroy(light1.gameObject);
			}
			
			if(light2 != null)
			{
				Destroy(light2.gameObject);
			}
			
			if(light3 != null)
			{
				Destroy(light3.gameObject);
			}
		}
	}
	
	public override void DestroyMe3()
	{
		// On the server, this spawns one Big explosion at the train's position, credited to the
		// saved damager.
		if(gc.serverPlayer)
		{
			if(!spawnedExplosion)
			{
				spawnedExplosion = true; 
			
				gc.spawnerMain.SpawnExplosion(savedDamagerObject, tr.position, "Big", false, -1, false, FindMustSpawnExplosionOnClients(savedDamagerObject));
			}
		}
	}

    public override void ObjectUpdate()
    {
        Vector3 curPosi = tr.position;
        float curPos = 0f;

        // Moves 15 × deltaTime each frame, which is about 0.25 units at 60 fps. z is -2 + y/1000,
        // so y = 20 gives z = -1.98. E and W trains use the unchanged y in this formula.
        switch (movementDirection)
        {
            case "N":
                curPos = curPosi.y + Time.deltaTime * 15;
                tr.position = new Vector3(curPosi.x, curPos, -2 + (curPos * 100 / 100000));
                break;

            case "S":
                curPos = curPosi.y - Time.deltaTime * 15;
                tr.position = new Vector3(curPosi.x, curPos, -2 + (curPos * 100 / 100000));
                break;

            case "E":
                curPos = curPosi.x + Time.deltaTime * 15;
                tr.position = new Vector3(curPos, curPosi.y, -2 + (curPosi.y * 100 / 100000));
                break;

            case "W":
                curPos = curPosi.x - Time.deltaTime * 15;
                tr.position = new Vector3(curPos, curPosi.y, -2 + (curPosi.y * 100 / 100000));
                break;
        }

        // Only E and W trains wrap. An E train resets at x ≥ 115.2 and a W train at x ≤ -12.8, and
        // any fire on the train is destroyed when it resets.
        if (movementDirection == "E")
        {
            if (tr.position.x >= 115.2f)
            {
                tr.position = originalPosition;
                if (gc.serverPlayer && gc.multiplayerMode)
                {
                    RecalibratePosition();
                }
                if (fire != null)
                {
                    fire.DestroyMe();
                }
            }
        }
        else if (movementDirection == "W")
        {
            if (tr.position.x <= -12.799999f)
            {
                tr.position = originalPosition;
                if (gc.serverPlayer && gc.multiplayerMode)
                {
                    RecalibratePosition();
                }
                if (fire != null)
                {
                    fire.DestroyMe();
                }
            }
        }
        // On the server, each frame re-checks every agent sprite in the zone and sets or clears
        // its forced stop from MustStop.
        if (gc.serverPlayer && !destroyed && !destroying && dangerHelper.danger != null)
        {
            for (int i = 0; i < dangerHelper.danger.colliderList.Count; i++)
            {
                if (dangerHelper != null && dangerHelper.danger.colliderList[i] != null && dangerHelper.danger.colliderList[i].CompareTag("AgentSprite"))
                {
                    Agent tempAgent = dangerHelper.danger.colliderList[i].GetComponent<ObjectSprite>().agent;
                    if (MustStop(tempAgent))
                    {
                        tempAgent.SetTempDontMove(true);
                    }
                    else
                    {
                        tempAgent.SetTempDontMove(false);
                    }

                }
            }
            agentsCanMove = false;
        }

    }
}
