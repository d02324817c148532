using UnityEngine;
using UnityEngine.Networking;
using System.Collections;
using System.Collections.Generic;

public partial class ObjectMult : ObjectMultPlayfield
{
#region RPCandCMDs

	//extra object ID
	[ClientRpc]
	public void RpcObjectActionExtraObjectID(NetworkInstanceId objectID, string myAction, NetworkInstanceId extraObjectID)
	{
		//we don't want to do the below if we're the server because we've already done it server-side
		if (!gc.serverPlayer)
		{
			//find the local game object from the object ID
			GameObject myObject = ClientScene.FindLocalObject(objectID);

			if (myObject != null)
			{
				//get the object script
				PlayfieldObject objectScript = myObject.GetComponent<PlayfieldObject>();

				//find the local game object from the extra object ID
				GameObject myExtraObject = ClientScene.FindLocalObject(extraObjectID);

				if (myExtraObject != null)
				{
					//get the object script
					PlayfieldObject extraObjectScript = myExtraObject.GetComponent<PlayfieldObject>();

					//give debug message
					Debug.Log("RpcObjectActionExtraFloat - " + extraObjectScript + " - " + myAction + " - " + extraObjectID);

					//do the object action
					objectScript.ObjectAction(myAction, "", -999, agent, extraObjectScript);
				}
			}
		}
	}

	//extra object ID and extra float
	[ClientRpc]
	public void RpcObjectActionExtraObjectIDAndFloat(NetworkInstanceId objectID, string myAction, NetworkInstanceId extraObjectID, float extraFloat)
	{
		//we don't want to do the below if we're the server because we've already done it server-side
		if (!gc.serverPlayer)
		{
			//find the local game object from the object ID
			GameObject myObject = ClientScene.FindLocalObject(objectID);

			if (myObject != null)
			{
				//get the object script
				PlayfieldObject objectScript = myObject.GetComponent<PlayfieldObject>();

				//find the local game object from the extra object ID
				GameObject myExtraObject = ClientScene.FindLocalObject(extraObjectID);

				if (myExtraObject != null)
				{
					//get the object script
					PlayfieldObject extraObjectScript = myExtraObject.GetComponent<PlayfieldObject>();

					//give debug message
					Debug.Log("RpcObjectActionExtraFloat - " + extraObjectScript + " - " + myAction + " - " + extraObjectID);

					//do the object action
					objectScript.ObjectAction(myAction, "", extraFloat, agent, extraObjectScript);
				}
			}
		}
	}

	//no extra string
	public void SpecialAbility(string myAction, PlayfieldObject affectedObject)
	{
		//send an empty extra string
		SpecialAbility(myAction, affectedObject, "");
	}

	//extra string
	public void SpecialAbility(string myAction, PlayfieldObject affectedObject, string extraString)
	{
		//don't do anything if not in multiplayer mode
		if (gc.multiplayerMode)
		{
			//get the affected object ID, or set it to invalid if we didn't specify an affected object
			NetworkInstanceId affectedObjectID = NetworkInstanceId.Invalid;
			if (affectedObject != null)
			{
				affectedObjectID = affectedObject.objectNetID;
			}

			//if server
			if (gc.serverPlayer)
			{
				//server tells every player (including ourselves) to do the action
				CallRpcSpecialAbility(myAction, affectedObjectID, extraString);
			}
			else
			{
				//we're a client, so tell the server to do the action
				CallCmdSpecialAbility(myAction, affectedObjectID);
			}
		}
	}

	[Command]
	public void CmdSpecialAbility(string myAction, NetworkInstanceId affectedObjectID)
	{
		//set affectedObject to null
		PlayfieldObject affectedObject = null;

		//if we did indeed specify an object to affect (the normal case)
		if (affectedObjectID != NetworkInstanceId.Invalid)
		{
			//find the game object that we specified
			GameObject myObject = ClientScene.FindLocalObject(affectedObjectID);

			//if we found the object
			if (myObject != null)
			{
				//get the playfield object script
				affectedObject = myObject.GetComponent<PlayfieldObject>();
			}
			else
			{
				//end here
				return;
			}
		}

		//if there is a non-empty action name
		if (myAction != null)
		{
			//make cast the affected object as an agent
			Agent myAgent = affectedObject as Agent;

			switch (myAction)
			{
				case "Bite":
					//start vampire bite

					//if we're not already biting
					if (agent.bitingAgent == null)
					{
						//if this agent is already dead, or being arrested, or being bitten
						if (myAgent.dead || myAgent.gettingArrestedByAgent != null || myAgent.objectMult.gettingBitByAgent != null)
						{
							//the server killed us while starting this action
							CallRpcStopSpecialAbility("Bite");
							return;
						}
						else
						{
							agent.statusEffects.StartBiting(myAgent);
							agent.statusEffects.StartCoroutine(agent.statusEffects.Bite(myAgent));
						}
					}
					break;
				case "Cannibalize":
					//start cannibalizing

					//if we're not already biting
					if (agent.bitingAgent == null)
					{
						//if this agent has disappeared already, maybe by going through a portal
						if (myAgent.disappeared)
						{
							//the server killed us while starting this action
							CallRpcStopSpecialAbility("Cannibalize");
							return;
						}

						agent.statusEffects.StartCannibalizing(myAgent);
						agent.statusEffects.StartCoroutine(agent.statusEffects.Cannibalize(myAgent));
					}
					break;
				case "Joke":
					//start joke

					if (agent.statusEffects.makingJoke == false)
					{
						//server just does it
						agent.statusEffects.StartCoroutine(agent.statusEffects.Joke());
					}
					break;
				case "Arrest":
					//start arrest

					//if we're not already arresting someone
					if (agent.arrestingAgent == null)
					{
						//if this agent is already arrested, or being arrested, or being bitten
						if (myAgent.arrested || myAgent.gettingArrestedByAgent != null || myAgent.objectMult.gettingBitByAgent != null)
						{
							//the server arrested us while starting this action
							CallRpcStopSpecialAbility("Arrest");
							return;
						}
						else
						{
							agent.statusEffects.StartArrest(myAgent);
							agent.statusEffects.StartCoroutine(agent.statusEffects.Arrest());
						}
					}
					break;
				case "Enslave":
					//start enslave

					//if we're not already arresting someone
					if (agent.arrestingAgent == null)
					{
						//if this agent already has a slave owner, or is being arrested, or being bitten
						if (myAgent.slaveOwners.Count != 0 || myAgent.gettingArrestedByAgent != null || myAgent.objectMult.gettingBitByAgent != null)
						{
							//the server enslaved us while starting this action
							CallRpcStopSpecialAbility("Enslave");
							return;
						}
						else
						{
							agent.statusEffects.StartEnslave(myAgent);
							agent.statusEffects.StartCoroutine(agent.statusEffects.Enslave());
						}
					}
					break;
				case "InvisibleLimited":
					//go invisible (Inverse Joan)

					if (agent.invisible == false)
					{
						//server just does it
						agent.statusEffects.StartInvisibleLimited();
					}
					break;
				case "Toss":
					//toss object (Tiff)

					//if we're not already tossing
					if (agent.hoistingObject == null)
					{
						agent.statusEffects.Toss((ObjectReal)affectedObject);
					}
					break;
				case "WerewolfTransform":
					//transform into a werewolf

					agent.statusEffects.WerewolfTransform();

					//send commmand again to start transformation process
					SpecialAbility("WerewolfTransform", null);
					break;
				case "WerewolfTransformStart":
					//transform start

					//if we're not already transforming
					if (agent.transforming == false)
					{
						//start animation
						agent.statusEffects.WerewolfTransformStart();
					}
					break;
				case "WerewolfTransformBackStart":
					//start transforming back

					//start timer
					agent.statusEffects.WerewolfTransformBackStart(false);

					//send commmand again to complete transformation process
					SpecialAbility("WerewolfTransformBack", null);
					break;
				case "WerewolfTransformBackStartDead":
					//start transforming back because we've been killed

					//start timer
					agent.statusEffects.WerewolfTransformBackStart(true);

					//send commmand again to complete transformation process
					SpecialAbility("WerewolfTransformBackDead", null);
					break;
				case "WerewolfTransformBack":
					//turn back into human from a werewolf

					//end transformation process
					agent.statusEffects.WerewolfTransformBack(false);

					//tell clients to make the actual and animation changes
					SpecialAbility("WerewolfTransformBack", null);
					break;
				case "WerewolfTransformBackDead":
					//turn back into human from a werewolf because we've been killed

					//end transformation process
					agent.statusEffects.WerewolfTransformBack(true);

					//tell clients to make the actual and animation changes
					SpecialAbility("WerewolfTransformBackDead", null);
					break;
				case "MechTransform":
					//transform into a mech

					agent.statusEffects.MechTransform(myAgent);

					//send commmand again to start transformation process
					SpecialAbility("MechTransform", null);
					break;
				case "MechTransformStart":
					//transform start

					//if we're not already transforming
					if (agent.transforming == false)
					{
						agent.statusEffects.MechTransformStart(myAgent);
					}
					break;
				case "MechTransformBackStart":
					//start transforming back

					//start timer
					agent.statusEffects.MechTransformBackStart(false);

					//send commmand again to complete transformation process
					SpecialAbility("MechTransformBack", null);
					break;
				case "MechTransformBackStartDead":
					//start transforming back because we've been killed

					//start timer
					agent.statusEffects.MechTransformBackStart(true);

					//send commmand again to complete transformation process
					SpecialAbility("MechTransformBackDead", null);
					break;
				case "MechTransformBackStartExit":
					//start transforming back because we've exited the level

					//mark ourselves as finished the level
					agent.finishedLevelImmediate = true;

					//start timer
					agent.statusEffects.MechTransformBackStart(false);

					//send commmand again to complete transformation process
					SpecialAbility("MechTransformBack", null);
					break;
				case "MechTransformBack":
					//turn back into human from a mech

					//end transformation process
					agent.statusEffects.MechTransformBack(false);

					//tell clients to make the actual change
					SpecialAbility("MechTransformBack", null);
					break;
				case "MechTransformBackDead":
					//turn back into human from a mech because we've been killed

					//end transformation process
					agent.statusEffects.MechTransformBack(true);

					//tell clients to make the actual change
					SpecialAbility("MechTransformBackDead", null);
					break;
				case "PossessStart":
					//start possessing

					//if this agent is already possessing someone too, no recursive possession allowed
					if (agent.possessing == false)
					{
						agent.statusEffects.PossessStart(myAgent);
					}
					break;
				case "DepossessStart":
					//start depossessing

					agent.statusEffects.DepossessStart(null, false);

					//tell other players
					SpecialAbility("Depossess", affectedObject);
					break;
				case "DepossessStartDead":
					//start depossessing because we've been killed

					agent.statusEffects.DepossessStart(null, true);

					//tell other players
					SpecialAbility("DepossessDead", affectedObject);
					break;
				case "DepossessDead":
					//start depossessing because we've been killed

					agent.statusEffects.Depossess(null, true);

					//tell other players
					SpecialAbility("DepossessDead", affectedObject);
					break;
				case "ZombieSwitchStart":
					//zombie switch

					agent.statusEffects.ZombieSwitchStart(myAgent);
					break;
				case "SupercopTransform":
					//Transform into Supercop

					agent.statusEffects.SupercopTransform();

					//send commmand again to start transformation process
					SpecialAbility("SupercopTransform", null);
					break;
				case "SupercopTransformStart":
					//transform start

					//if we're not already transforming
					if (agent.transforming == false)
					{
						agent.statusEffects.SupercopTransformStart();
					}
					break;
				default:
					//we're doing an action not listed here, oh well!
					break;
			}
		}
	}

	//something didn't work for us on the server, and we should stop what we're doing
	[ClientRpc]
	public void RpcStopSpecialAbility(string myAction)
	{
		//if this is not the host
		//if we are this agent
		//if this isn't blank
		if (!gc.serverPlayer && agent.localPlayer && myAction != null)
		{
			switch (myAction)
			{
				case "Bite":
					//stop biting
					agent.SetBitingAgent(null);
					break;
				case "Arrest":
				case "Enslave":
					//stop arresting
					agent.StartCoroutine(agent.ServerSaysStopOperating());
					agent.SetArrestingAgent(null);
					break;
				default:
					break;
			}
		}
	}

	//extra string
	[ClientRpc]
	public void RpcSpecialAbility(string myAction, NetworkInstanceId affectedObjectID, string extraString)
	{
		//if we're not the host
		if (!gc.serverPlayer)
		{
			//set affectedObject to null
			PlayfieldObject affectedObject = null;

			//if we did indeed specify an object to affect (the normal case)
			if (affectedObjectID != NetworkInstanceId.Invalid)
			{
				//find the game object that we specified
				GameObject myObject = ClientScene.FindLocalObject(affectedObjectID);

				//if we found the object
				if (myObject != null)
				{
					//get the playfield object script
					affectedObject = myObject.GetComponent<PlayfieldObject>();
				}
				else
				{
					//special cases in case the agent is already dead
					if (myAction != null)
					{
						switch (myAction)
						{
							case "Possess":
								//special case of minimal possession if the possessed agent is already dead
								agent.statusEffects.PossessClientLight(extraString);
								break;
							default:
								//end here
								break;
						}

					}
					return;
				}
			}

			//if there is a non-empty action name
			if (myAction != null)
			{
				switch (myAction)
				{
					case "StartBiting":
						//start vampire bite animation because of vampire

						//tell the agent that we're biting them
						if (!agent.localPlayer)
						{
							agent.statusEffects.StartBiting((Agent)affectedObject);
						}
						break;
					case "StopBiting":
						//stop vampire bite animation because of vampire

						//we only need this because biting has two steps and two windups we need to cancel
						if (gc.serverPlayer == false)
						{
							agent.statusEffects.StopBiting((Agent)affectedObject);
						}
						break;
					case "StopCannibalizing":
						//stop cannibalize animation and play player

						//we only need this because biting has two steps and two windups we need to cancel
						if (gc.serverPlayer == false)
						{
							//end affectedAgent without fully ending them
							agent.statusEffects.StopCannibalizing((Agent)affectedObject, true);
						}
						break;
					case "StopCannibalizingNoGibs":
						//stop cannibalize animation but show ragdoll

						//we only need this because biting has two steps and two windups we need to cancel
						if (gc.serverPlayer == false)
						{
							//end affectedAgent without fully ending them
							agent.statusEffects.StopCannibalizing((Agent)affectedObject, false);
						}
						break;
					case "StartArrest":
						//tell the agent that we're arresting them

						if (!agent.localPlayer)
						{
							agent.statusEffects.StartArrest((Agent)affectedObject);
						}
						break;
					case "StartEnslave":
						//tell the agent that we're arresting them

						if (!agent.localPlayer)
						{
							agent.statusEffects.StartEnslave((Agent)affectedObject);
						}
						break;
					case "StopArresting":
						//stop arresting animation

						//we only need this because arresting has two steps and two windups we need to cancel
						if (gc.serverPlayer == false)
						{
							agent.SetGettingArrestedByAgent(null);
						}
						break;
					case "CantGoInvisible":
						//go invisible (Inverse Joan)

						//locally red out the invisible button
						agent.statusEffects.CantGoInvisible();
						break;
					case "CanGoInvisible":
						//go invisible (Inverse Joan)

						//remove red out on the invisible button
						agent.statusEffects.CanGoInvisible();
						break;
					case "Toss":
						//toss object

						agent.statusEffects.Toss((ObjectReal)affectedObject);
						break;
					case "WerewolfTransform":
						//transform into a werewolf

						agent.statusEffects.WerewolfTransform();
						break;
					case "WerewolfTransformBack":
						//turn back into human from a werewolf

						//end transformation process
						agent.statusEffects.WerewolfTransformBack(false);
						break;
					case "WerewolfTransformBackDead":
						//turn back into human from a werewolf because we've been killed

						//end transformation process
						agent.statusEffects.WerewolfTransformBack(true);
						break;
					case "MechTransform":
						//transform into a mech

						agent.statusEffects.MechTransform((Agent)affectedObject);
						break;
					case "MechTransformBack":
						//turn back into human from a mech

						//end transformation process
						agent.statusEffects.MechTransformBack(false);
						break;
					case "MechTransformBackDead":
						//turn back into human from a mech because we've been killed

						//end transformation process
						agent.statusEffects.MechTransformBack(true);
						break;
					case "Possess":
						//start possessing

						//reduce code duplication
						agent.statusEffects.Possess((Agent)affectedObject);
						break;
					case "Depossess":
						//start depossessing

						//reduce code duplication
						agent.statusEffects.Depossess(null, false);
						break;
					case "DepossessDead":
						//start depossessing because we've been killed

						//reduce code duplication
						agent.statusEffects.Depossess(null, true);
						break;
					case "CantPossess":
						//red out possession button

						if (agent.localPlayer)
						{
							agent.statusEffects.CantPossess();
						}
						break;
					case "Bloodlust":
						//10 extra seconds of bloodlust

						//this ability is only activated when the player has it so only they do it
						if (agent.localPlayer)
						{
							agent.statusEffects.ActivateBloodlust(10);
						}
						break;
					case "Bloodlust2":
						//15 extra seconds of bloodlust

						//this ability is only activated when the player has it so only they do it
						if (agent.localPlayer)
						{
							agent.statusEffects.ActivateBloodlust(15);
						}
						break;
					case "ZombieSwitch":
						//zombie switch

						agent.statusEffects.ZombieSwitch((Agent)affectedObject);
						break;
					case "SupercopTransform":
						//transform into Supercop

						if (!gc.serverPlayer)
						{
							agent.statusEffects.SupercopTransform();
						}
						break;
					default:
						//we're doing an action not listed here, oh well!
						break;
				}
			}
		}
	}

	//arresting or enslaving another agent somebody who wishes to be arrested/enslaved can object to
	[Command]
	public void CmdEnslaveAnnoy(NetworkInstanceId agentNetID, bool legallyEnslaving)
	{
		GameObject newObject = NetworkServer.FindLocalObject(agentNetID);
		if (newObject != null)
		{
			Agent newAgent = newObject.GetComponent<Agent>();

			if (newAgent != null)
			{
				agent.EnslaveAnnoy(agent, newAgent, legallyEnslaving);
			}
		}
	}

	//agent used an item
	[Command]
	public void CmdClientUseItem(int itemNetID, string itemName)
	{
		InvItem myInvItem = null;

		//in case we're smart, search the equipment for the item we want by its ID number
		for (int i = 0; i < agent.inventory.InvItemList.Count; i++)
		{
			//if the inventory item has the same ID as the item we want to use
			if (agent.inventory.InvItemList[i].itemNetID == itemNetID)
			{
				//if the inventory item does not have the same name as the item we want to use
				if (agent.inventory.InvItemList[i].invItemName != itemName)
				{
					//we're confused, just search for it by item name
					break;
				}

				//we found it, so set that inventory item as our item to use
				myInvItem = agent.inventory.InvItemList[i];

				//stop searching
				break;
			}
		}

		//as a compromise, if the item we want to use was not present in our equipment, make up an inventory item to use
		if (myInvItem == null)
		{
			myInvItem = new InvItem();
			myInvItem.invItemName = itemName;
			//set up the item's details
			myInvItem.SetupDetails(false);
		}

		//make the agent use the item
		myInvItem.itemFunctions.UseItem(myInvItem, agent);
	}

	//fist healing
	[Command]
	public void CmdGiveFollowersHealth(int healthNum)
	{
		//tell all slaves and samegang agents to get healed
		agent.inventory.fist.itemFunctions.GiveFollowersHealth(agent, healthNum);
	}

	//agent used an item that we need everyone to know happened. No extra float
	[ClientRpc]
	public void RpcItemFunction(string myItemName)
	{
		//if we're not the server
		//if item name is not blank
		if (!gc.serverPlayer && myItemName != null)
		{
			switch (myItemName)
			{
				case "KillProfiterAmmo":
					agent.statusEffects.ActivateKillProfiterAmmo();
					break;

				case "KillProfiterHealth":
					agent.statusEffects.ActivateKillProfiterHealth();
					break;
			}
		}
	}

	//a command where the player tells an agent to do either a GoHere or Ruckus job at this position
	[Command]
	public void CmdAgentGoHere(NetworkInstanceId agentID, Vector2 goPos, string jobType)
	{
		//get the game object with this ID
		GameObject targetObject = NetworkServer.FindLocalObject(agentID);

		if (targetObject != null)
		{
			//get the agent script
			Agent targetAgent = targetObject.GetComponent<Agent>();

			//give debug message
			Debug.Log("CmdAgentGoHere - " + agent + " - " + targetAgent + " - " + goPos + " - " + jobType);

			//if we want the agent to go there and then go back, give them the GoHere(Back) command
			if (jobType == "GoHere" || jobType == "StandGuard")
			{
				targetAgent.agentInteractions.GoHere(targetAgent, agent, goPos);
			}
			//if we want the agent to go there and then return to where they were including doing the same animation, they should make a ruckus
			else if (jobType == "Ruckus")
			{
				//make the agent cause a ruckus
				targetAgent.agentInteractions.CauseRuckus(targetAgent, agent, goPos);
			}
		}
	}

	//a command where the player tells an agent to attack/hijack/kill a target
	[Command]
	public void CmdAgentAttack(NetworkInstanceId agentID, NetworkInstanceId enemyID)
	{
		//get the game object with this ID
		GameObject targetObject = NetworkServer.FindLocalObject(agentID);

		if (targetObject != null)
		{
			//get the agent script
			Agent targetAgent = targetObject.GetComponent<Agent>();

			//find the local game object from the extra object ID
			PlayfieldObject extraObjectScript = NetworkServer.FindLocalObject(enemyID).GetComponent<PlayfieldObject>();

			//if it's a real objecty
			if (extraObjectScript.playfieldObjectType == "ObjectReal")
			{
				//make it a functional object just in case
				ObjectReal objectReal = (ObjectReal)extraObjectScript;
				if (objectReal.objectAgent == null)
				{
					objectReal.SpawnObjectAgent();
				}
			}

			//give debug message
			Debug.Log("CmdAgentAttack - " + agent + " - " + targetAgent + " - " + extraObjectScript);

			//attack the enemy and don't auto return
			targetAgent.agentInteractions.Attack(targetAgent, agent, extraObjectScript, false);
		}
	}

#endregion

	public void ChangeSlaveOwners(Agent myAgent)
	{
		if (gc.multiplayerMode)
		{
			if (gc.serverPlayer)
			{
				NetworkInstanceId[] slaveOwnerArray = new NetworkInstanceId[myAgent.slaveOwners.Count];

				for (int i = 0; i < myAgent.slaveOwners.Count; i++)
				{
					slaveOwnerArray[i] = myAgent.slaveOwners[i].objectNetID;
				}

				CallRpcChangeSlaveOwners(myAgent.objectNetID, slaveOwnerArray);
			}
		}
	}

	[TargetRpc]
	public void TargetRetrieveAllSlaveOwners(NetworkConnection targetConnection, NetworkInstanceId myAgentID, NetworkInstanceId[] slaveOwnerArray)
	{
		//server already did this
		if (gc.serverPlayer)
		{
			return;
		}

		StartCoroutine(WaitForSlaveToSpawn(myAgentID, slaveOwnerArray));
	}

	IEnumerator WaitForSlaveToSpawn(NetworkInstanceId myAgentID, NetworkInstanceId[] slaveOwnerArray)
	{
		Agent myAgent = null;

		do
		{
			GameObject myObject = ClientScene.FindLocalObject(myAgentID);

			//if it's been destroyed, we know we're leaving
			if (myObject != null)
			{
				myAgent = myObject.GetComponent<Agent>();
			}

			//check every tenth of a second
			yield return new WaitForSeconds(0.1f);
		} while (myAgent == null);

		for (int i = 0; i < slaveOwnerArray.Length; i++)
		{
			StartCoroutine(WaitForSlaveOwnerToSpawn(myAgent, slaveOwnerArray[i]));
		}
	}

	IEnumerator WaitForSlaveOwnerToSpawn(Agent myAgent, NetworkInstanceId mySlaveOwnerID)
	{
		Agent mySlaveOwner = null;

		do
		{
			GameObject myObject = ClientScene.FindLocalObject(mySlaveOwnerID);

			//if it's been destroyed, we know we're leaving
			if (myObject != null)
			{
				mySlaveOwner = myObject.GetComponent<Agent>();
			}

			//check every tenth of a second
			yield return new WaitForSeconds(0.1f);
		} while (mySlaveOwner == null);

		myAgent.slaveOwners.Add(mySlaveOwner);
		mySlaveOwner.slavesOwned.Add(myAgent);
	}
}
