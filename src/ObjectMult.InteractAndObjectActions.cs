/*
 * Carries an agent's interactions and object actions across the network under Unity's UNet:
 * [Command] methods run on the server and [ClientRpc] methods run on clients. Interaction-success
 * RPCs find the target by network id or by tile position and check that its sprite is in the local
 * player's trigger list. They then copy team sizes and the talk string onto the target agent or
 * its counterAgent, and call Interact and then AfterInteract. The load-items variants first
 * rebuild an InvDatabase from parallel arrays through LoadItems. The ObjectAction overloads all
 * end in one method that picks an RPC on the server or a Command on a client. It treats -999, an
 * empty or null string and NetworkInstanceId.Invalid as an absent extra.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using XboxCtrlrInput;

public partial class ObjectMult : ObjectMultPlayfield {


	/// <summary>
	/// Runs on the server. It resolves the object at objectPos and calls StopInteraction on it, and
	/// does nothing when no object is found there.
	/// </summary>
	[Command]
	public void CmdStopInteractSimpleObject (Vector2 objectPos) {
		// USER can only interact is within range of this object, this does not change
		GameObject simpleObject = gc.tileInfo.IsOverlapping (objectPos, "ObjectReal");
		// Some objects are only reachable through their sprite, so a miss on the "ObjectReal"
		// overlap falls back to the sprite's owning playfield object.
		if (simpleObject == null) {
			GameObject simpleObjectSprite = gc.tileInfo.IsOverlapping (objectPos, "ObjectRealSprite");
			if (simpleObjectSprite != null) {
				ObjectSprite spriteScript = simpleObjectSprite.GetComponent<ObjectSprite>();
				if (spriteScript != null) {
					simpleObject = spriteScript.playFieldObject.go;
				}

			}
		}
		if (simpleObject != null) {
			PlayfieldObject simpleObjectPFO = simpleObject.GetComponent<PlayfieldObject> ();
			Debug.Log ("CmdStopInteract " + simpleObjectPFO);
			simpleObjectPFO.StopInteraction ();
		}
	}


	[ClientRpc]
	public void RpcInteractSuccess (NetworkInstanceId myNetID, int teamSize, int otherTeamSize, string talkString) {
			// Every client receives this RPC, but only the copy belonging to the local player acts
			// on it.
			if (agent.localPlayer) {

				
				GameObject foundObject = ClientScene.FindLocalObject (myNetID);
				if (foundObject != null) {
					PlayfieldObject foundPlayfieldObject = foundObject.GetComponent<PlayfieldObject>();
					Debug.Log ("RPCSUCCESS + " + foundPlayfieldObject + " - " + agent);
					// The result is applied only while the target's sprite is still in this
					// agent's trigger list, so a stale success does nothing once the player is out
					// of range.
					if (agent.interactionHelper.TriggerList.Contains (foundPlayfieldObject.objectSprite.gameObject)) {
						agent.interactionHelper.clientInteracting = true;
						// An Agent target stores the values on itself. Other targets pass them to
						// their counterAgent, and are skipped when there is none.
						if (foundPlayfieldObject.playfieldObjectType == "Agent") {
							foundPlayfieldObject.GetComponent<Agent> ().clientTeamSize = teamSize;
							foundPlayfieldObject.GetComponent<Agent> ().clientOtherTeamSize = otherTeamSize;
							foundPlayfieldObject.GetComponent<Agent> ().extraVarString4 = talkString;
						} else {
							if (foundPlayfieldObject.counterAgent != null) {
								foundPlayfieldObject.counterAgent.clientTeamSize = teamSize;
								foundPlayfieldObject.counterAgent.clientOtherTeamSize = otherTeamSize;
								foundPlayfieldObject.counterAgent.extraVarString4 = talkString;
							}
						}
						// Interact runs after the team sizes and talk string are set, so it sees
						// the values sent by the server.
						foundPlayfieldObject.Interact (agent);

						agent.interactionHelper.AfterInteract (foundPlayfieldObject);
					} else {
						// When an immediate-interaction object is out of range,
						// CallCmdStopInteract is called with its id.
						if (foundPlayfieldObject.immediateInteractions) {
							CallCmdStopInteract (myNetID);
						}
					}
				} else {
					// If the id no longer resolves on this client, the pending interaction object
					// is cleared.
					agent.interactionHelper.interactionObject = null;
				}

			}	
			
	}

	[ClientRpc]
	public void RpcStopInteract () {
		// Only a local player without gc.serverPlayer reacts, and only when an interaction is in
		// progress.
		if (agent.localPlayer && !gc.serverPlayer) {
			if (agent.interactionHelper.interactionObject != null) {
				agent.interactionHelper.ExitRangeStopInteract ();
			}
		}
	}

	/// <summary>
	/// Client-side twin of CmdStopInteractSimpleObject. It uses the same position lookup and sprite
	/// fallback, but sends no team or talk data.
	/// </summary>
	[ClientRpc]
	public void RpcInteractSuccessSimpleObject (Vector2 objectPos) {
		if (agent.localPlayer) {
			// USER can only interact is within range of this object, this does not change
			GameObject simpleObject = gc.tileInfo.IsOverlapping (objectPos, "ObjectReal");
			if (simpleObject == null) {
				GameObject simpleObjectSprite = gc.tileInfo.IsOverlapping (objectPos, "ObjectRealSprite");
				if (simpleObjectSprite != null) {
					ObjectSprite spriteScript = simpleObjectSprite.GetComponent<ObjectSprite>();
					if (spriteScript != null) {
						simpleObject = spriteScript.playFieldObject.go;
					}

				}
			}
			if (simpleObject != null) {
				PlayfieldObject simpleObjectPFO = simpleObject.GetComponent<PlayfieldObject> ();
				Debug.Log ("RPCSUCCESS + " + simpleObjectPFO + " - " + agent);
				if (agent.interactionHelper.TriggerList.Contains (simpleObjectPFO.objectSprite.gameObject)) {
					agent.interactionHelper.clientInteracting = true;
					simpleObjectPFO.Interact (agent);

					agent.interactionHelper.AfterInteract (simpleObjectPFO);
				}
			} else {
				agent.interactionHelper.interactionObject = null;
			}

		}	
			
	}


	/// <summary>
	/// Only acts in multiplayer. The server broadcasts the change, and a client forwards it only
	/// for its own player agent. Single-player calls do nothing here.
	/// </summary>
	public void BecomeHidden () {
		if (gc.multiplayerMode) {
			if (gc.serverPlayer) {
				CallRpcBecomeHidden ();
			} else {
				if (agent == gc.playerAgent) {
					CallCmdBecomeHidden ();
				}
			}
		}
	}

	/// <summary>
	/// Runs on the server and applies the status change with a null argument.
	/// </summary>
	[Command]
	public void CmdBecomeHidden () {
		agent.statusEffects.BecomeHidden (null);
	}

	[ClientRpc]
	public void RpcBecomeHidden () {
		// Skipped where gc.serverPlayer is set and for this client's own player agent. Other
		// clients apply it to their copy of this agent.
		if (!gc.serverPlayer) {
			if (agent != gc.playerAgent) {
				agent.statusEffects.BecomeHidden (null);
			}
		}
	}


	/// <summary>
	/// Only the client path exists. A non-server client forwards its own player agent's change to
	/// the server, and the server path sends nothing from here.
	/// </summary>
	public void BecomeNotHidden () {
		if (gc.multiplayerMode) {
			if (!gc.serverPlayer) {				
				if (agent == gc.playerAgent) {
					CallCmdBecomeNotHidden ();
				}
			}
		}
	}

	[Command]
	public void CmdBecomeNotHidden () {
		agent.statusEffects.BecomeNotHidden ();
	}


	/// <summary>
	/// Every slot in InvItemList is first replaced with an empty InvItem. Slot i is then filled
	/// from index i of the parallel arrays, so positions match the sender's. The stealable, quest
	/// and contents arrays are indexed by i, so they must be at least as long as itemArray. For
	/// example, with 3 names and 2 counts, slots 0 and 1 take the sent counts and slot 2 takes
	/// initCount.
	/// </summary>
	public void LoadItems (InvDatabase myInvDatabase, string[] itemArray, bool[] stealableArray, bool[] questItemArray, int[] invItemCountArray, string[] contentsArray) {
		for (int i = 0; i < myInvDatabase.InvItemList.Count; i++) {
			myInvDatabase.InvItemList [i] = new InvItem ();
		}
		for (int i = 0; i < itemArray.Length; i++) {
			// An empty or null name leaves the slot as the blank item set above.
			if (itemArray [i] != "" && itemArray [i] != null) {
				// Add the hired inventory
				InvItem newInvItem = new InvItem ();
				newInvItem.invItemName = itemArray [i];
				newInvItem.stealable = stealableArray [i];
				newInvItem.questItem = questItemArray [i];
				if (contentsArray [i] != "" && contentsArray [i] != null) {					
					newInvItem.contents.Add (contentsArray [i]);
				}
				// Chunk and owner come from the object when it is set, otherwise from the agent.
				// If neither is set, the defaults are kept.
				if (myInvDatabase.objectReal != null) {
					newInvItem.startingChunk = myInvDatabase.objectReal.startingChunk;
					newInvItem.ownerID = myInvDatabase.objectReal.owner;
				} else if (myInvDatabase.agent != null) {
					newInvItem.startingChunk = myInvDatabase.agent.startingChunk;
					newInvItem.ownerID = myInvDatabase.agent.ownerID;
				}
				// SetupDetails runs before the count is chosen because the fallback reads
				// initCount from it.
				newInvItem.SetupDetails (true);
				// A null or short count array falls back to initCount per item rather than
				// failing.
				if (invItemCountArray != null) {
					if (invItemCountArray.Length > i) {
						newInvItem.invItemCount = invItemCountArray [i];
					} else {
						newInvItem.invItemCount = newInvItem.initCount;
					}
				} else {
					newInvItem.invItemCount = newInvItem.initCount;
				}
				myInvDatabase.InvItemList [i] = newInvItem;
			}
		}
}

	/// <summary>
	/// Chest variant. It loads the special database, either the counterAgent's or the object's own
	/// for an ObjectReal, or the Agent's specialInvDatabase, with contentsArray.
	/// </summary>
	[ClientRpc]
	public void RpcInteractSuccessLoadItemsFromChest (NetworkInstanceId myNetID, int teamSize, int otherTeamSize, string[] itemArray, bool[] stealableArray, bool[] questItemArray, int[] invItemCountArray, string[] contentsArray, string[] invContentsArray, string talkString) {
		if (agent.localPlayer) {
			
			GameObject foundObject = ClientScene.FindLocalObject (myNetID);
			if (foundObject != null) {
				PlayfieldObject foundPlayfieldObject = foundObject.GetComponent<PlayfieldObject>();
				// new stuff to add items to chest - no trigger requirement for this
				InvDatabase loadInvDatabase = null;
				// For an ObjectReal, the counterAgent's database is used when it has one, and the
				// object's own objectInvDatabase otherwise.
				if (foundPlayfieldObject.playfieldObjectType == "ObjectReal") {
					if (foundPlayfieldObject.counterAgent != null) {
						loadInvDatabase = foundPlayfieldObject.counterAgent.specialInvDatabase;
					} else {
						loadInvDatabase = foundPlayfieldObject.objectInvDatabase;
					}
				} else if (foundPlayfieldObject.playfieldObjectType == "Agent") {
					loadInvDatabase = foundPlayfieldObject.specialInvDatabase;
				}
				Debug.Log (foundPlayfieldObject + " - " + foundPlayfieldObject.specialInvDatabase);
				// to here
				if (agent.interactionHelper.TriggerList.Contains (foundPlayfieldObject.objectSprite.gameObject)) {
					LoadItems (loadInvDatabase, itemArray, stealableArray, questItemArray, invItemCountArray, contentsArray);
					agent.interactionHelper.clientInteracting = true;
					if (foundPlayfieldObject.playfieldObjectType == "Agent") {
						foundPlayfieldObject.GetComponent<Agent> ().clientTeamSize = teamSize;
						foundPlayfieldObject.GetComponent<Agent> ().clientOtherTeamSize = otherTeamSize;
						foundPlayfieldObject.GetComponent<Agent> ().extraVarString4 = talkString;
					} else {
						if (foundPlayfieldObject.counterAgent != null) {
							foundPlayfieldObject.counterAgent.clientTeamSize = teamSize;
							foundPlayfieldObject.counterAgent.clientOtherTeamSize = otherTeamSize;
							foundPlayfieldObject.counterAgent.extraVarString4 = talkString;
						}
					}
					foundPlayfieldObject.Interact (agent);

					agent.interactionHelper.AfterInteract (foundPlayfieldObject);
				}
			}
		} else {
			// This branch belongs to the localPlayer test, so it runs on copies that are not the
			// local player. A missing object here simply skips the interaction.
			agent.interactionHelper.interactionObject = null;
		}
			
	}


	/// <summary>
	/// Inventory variant. It picks agentInvDatabase, or objectInvDatabase for an object with no
	/// counterAgent, and loads it with invContentsArray instead of contentsArray.
	/// </summary>
	[ClientRpc]
	public void RpcInteractSuccessLoadItemsFromInventory (NetworkInstanceId myNetID, int teamSize, int otherTeamSize, string[] itemArray, bool[] stealableArray, bool[] questItemArray, int[] invItemCountArray, string[] contentsArray, string[] invContentsArray, string talkString) {
		if (agent.localPlayer) {

			GameObject foundObject = ClientScene.FindLocalObject (myNetID);
			if (foundObject != null) {
				PlayfieldObject foundPlayfieldObject = foundObject.GetComponent<PlayfieldObject>();
				// new stuff to add items to chest - no trigger requirement for this
				InvDatabase loadInvDatabase = null;
				if (foundPlayfieldObject.playfieldObjectType == "ObjectReal") {
					if (foundPlayfieldObject.counterAgent != null) {
						loadInvDatabase = foundPlayfieldObject.counterAgent.agentInvDatabase;
					} else {
						loadInvDatabase = foundPlayfieldObject.objectInvDatabase;
					}
				} else if (foundPlayfieldObject.playfieldObjectType == "Agent") {
					loadInvDatabase = foundPlayfieldObject.agentInvDatabase;
				}
				// to here
				if (agent.interactionHelper.TriggerList.Contains (foundPlayfieldObject.objectSprite.gameObject)) {										
					LoadItems (loadInvDatabase, itemArray, stealableArray, questItemArray, invItemCountArray, invContentsArray);					
					agent.interactionHelper.clientInteracting = true;
					if (foundPlayfieldObject.playfieldObjectType == "Agent") {
						foundPlayfieldObject.GetComponent<Agent> ().clientTeamSize = teamSize;
						foundPlayfieldObject.GetComponent<Agent> ().clientOtherTeamSize = otherTeamSize;
						foundPlayfieldObject.GetComponent<Agent> ().extraVarString4 = talkString;
					} else {
						if (foundPlayfieldObject.counterAgent != null) {
							foundPlayfieldObject.counterAgent.clientTeamSize = teamSize;
							foundPlayfieldObject.counterAgent.clientOtherTeamSize = otherTeamSize;
							foundPlayfieldObject.counterAgent.extraVarString4 = talkString;
						}
					}
					foundPlayfieldObject.Interact (agent);

					agent.interactionHelper.AfterInteract (foundPlayfieldObject);
				}
			}
		} else {
			agent.interactionHelper.interactionObject = null;
		}

	}

	/// <summary>
	/// Combined variant. The inventory arrays go to the agent inventory and the chest arrays go to
	/// the special database, using the same database choice rules as the two single variants.
	/// </summary>
	[ClientRpc]
	public void RpcInteractSuccessLoadItemsFromChestAndInventory (NetworkInstanceId myNetID, int teamSize, int otherTeamSize, string[] itemArray, bool[] stealableArray, bool[] questItemArray, string[] invItemArray, bool[] invStealableArray, bool[] invQuestItemArray, int[] invItemCountArray, string[] contentsArray, string[] invContentsArray, string talkString) {
		if (agent.localPlayer) {

			GameObject foundObject = ClientScene.FindLocalObject (myNetID);
			if (foundObject != null) {
				PlayfieldObject foundPlayfieldObject = foundObject.GetComponent<PlayfieldObject>();
				// new stuff to add items to chest - no trigger requirement for this
				InvDatabase loadInvDatabase = null;
				if (foundPlayfieldObject.playfieldObjectType == "ObjectReal") {
					if (foundPlayfieldObject.counterAgent != null) {
						loadInvDatabase = foundPlayfieldObject.counterAgent.agentInvDatabase;
					} else {
						loadInvDatabase = foundPlayfieldObject.objectInvDatabase;
					}
				} else if (foundPlayfieldObject.playfieldObjectType == "Agent") {
					loadInvDatabase = foundPlayfieldObject.agentInvDatabase;
				}
				// The inventory load happens before the trigger check, so it is applied even when
				// the player is out of range.
				LoadItems (loadInvDatabase, invItemArray, invStealableArray, invQuestItemArray, invItemCountArray, invContentsArray);
				// The local variable is reset so that the special-database choice below starts
				// fresh.
				loadInvDatabase = null;
				if (foundPlayfieldObject.playfieldObjectType == "ObjectReal") {
					if (foundPlayfieldObject.counterAgent != null) {
						loadInvDatabase = foundPlayfieldObject.counterAgent.specialInvDatabase;
					} else {
						loadInvDatabase = foundPlayfieldObject.objectInvDatabase;
					}
				} else if (foundPlayfieldObject.playfieldObjectType == "Agent") {
					loadInvDatabase = foundPlayfieldObject.specialInvDatabase;
				}
				// to here
				if (agent.interactionHelper.TriggerList.Contains (foundPlayfieldObject.objectSprite.gameObject)) {
					// The counts array is null here, so every chest item gets its initCount, while
					// invItemCountArray applies only to the inventory load above.
					LoadItems (loadInvDatabase, itemArray, stealableArray, questItemArray, null, contentsArray);			
					agent.interactionHelper.clientInteracting = true;
					if (foundPlayfieldObject.playfieldObjectType == "Agent") {
						foundPlayfieldObject.GetComponent<Agent> ().clientTeamSize = teamSize;
						foundPlayfieldObject.GetComponent<Agent> ().clientOtherTeamSize = otherTeamSize;
						foundPlayfieldObject.GetComponent<Agent> ().extraVarString4 = talkString;
					} else {
						if (foundPlayfieldObject.counterAgent != null) {
							foundPlayfieldObject.counterAgent.clientTeamSize = teamSize;
							foundPlayfieldObject.counterAgent.clientOtherTeamSize = otherTeamSize;
							foundPlayfieldObject.counterAgent.extraVarString4 = talkString;
						}
					}
					foundPlayfieldObject.Interact (agent);

					agent.interactionHelper.AfterInteract (foundPlayfieldObject);
				}
			}
		} else {
			agent.interactionHelper.interactionObject = null;
		}

	}


	/// <summary>
	/// Clears the pending interaction object for the local player. The id lookup is only used for
	/// the log message.
	/// </summary>
	[ClientRpc]
	public void RpcInteractFail (NetworkInstanceId myNetID) {
		if (agent.localPlayer) {
			PlayfieldObject spokennPlayfieldObject = null;
			if (ClientScene.FindLocalObject (myNetID)) {
				spokennPlayfieldObject = ClientScene.FindLocalObject (myNetID).GetComponent<PlayfieldObject>();
			} 
			Debug.Log ("RPCFAIL " + spokennPlayfieldObject + " - " + agent);
			agent.interactionHelper.interactionObject = null;
		}
			
	}

	/// <summary>
	/// Runs on the server. Both ids must resolve, and then the item's Interact is called with the
	/// agent. If either is missing, nothing happens.
	/// </summary>
	[Command]
	public void CmdNPCPickUp (NetworkInstanceId agentID, NetworkInstanceId itemID) {
		GameObject spokennAgent = NetworkServer.FindLocalObject (agentID);
		GameObject foundItem = NetworkServer.FindLocalObject (itemID);
		if (spokennAgent != null && foundItem != null) {
			Agent agentScript = spokennAgent.GetComponent<Agent> ();
			foundItem.GetComponent<Item> ().Interact (agentScript);
		}
	}

	/// <summary>
	/// Applied only by a local player without gc.serverPlayer.
	/// </summary>
	[ClientRpc]
	public void RpcInteractFar (NetworkInstanceId myNetID, bool tempNoOperating) {
		if (agent.localPlayer && !gc.serverPlayer) {
			GameObject objectToInteractFar = ClientScene.FindLocalObject (myNetID);
			if (objectToInteractFar != null) {
				// Objects get TempNoOperating when asked and are finished after InteractFar.
				// Agents are finished first, then get InteractFar, and then have their buttons
				// rebuilt and shown.
				if (objectToInteractFar.GetComponent<PlayfieldObject> ().isObjectReal) {
					ObjectReal realObjectScript = objectToInteractFar.GetComponent<ObjectReal> ();
					realObjectScript.hiredHackerHacking = true;
					if (tempNoOperating) {
						realObjectScript.TempNoOperating ();
					}
					realObjectScript.InteractFar (agent);
					realObjectScript.FinishedOperating ();
				} else {
					Agent agentScript = objectToInteractFar.GetComponent<Agent> ();
					agentScript.hiredHackerHacking = true;
					agentScript.FinishedOperating ();
					agentScript.InteractFar (agent);
					agentScript.DetermineButtons ();
					agentScript.ShowObjectButtons ();
				}

			}
		}
	}

	/// <summary>
	/// Marks the agent as operating on the server and restarts the fail-safe. The previous
	/// coroutine is stopped first, so only one timer is ever pending for this component.
	/// </summary>
	[Command]
	public void CmdStartOperating () {
		agent.isOperating = true;
		if (operatingFailSafe != null) {
			StopCoroutine (operatingFailSafe);
			operatingFailSafe = null;
		}
		operatingFailSafe = StartCoroutine (OperatingFailSafe ());
	}

	/// <summary>
	/// Ten seconds after the last start, a still-set isOperating is logged as an error and cleared.
	/// A stop that arrives in time leaves it false, and this does nothing.
	/// </summary>
	IEnumerator OperatingFailSafe () {
		yield return new WaitForSeconds (10);
		if (agent.isOperating) {
			Debug.LogError ("OperatingFailSafe: " + agent);
			agent.isOperating = false;
		}
	}

	/// <summary>
	/// Does not stop the fail-safe coroutine, which later finds the flag false and exits quietly.
	/// </summary>
	[Command]
	public void CmdStopOperating () {		
		agent.isOperating = false;
	}


	/// <summary>
	/// The overloads fill the missing extras with the absent markers, "", -999 and
	/// NetworkInstanceId.Invalid, and call the full method.
	/// </summary>
	public void ObjectAction (NetworkInstanceId objectID, string myAction) {
		ObjectAction (objectID, myAction, "", -999, NetworkInstanceId.Invalid);
	}

	public void ObjectAction (NetworkInstanceId objectID, string myAction, string extraString) {
		ObjectAction (objectID, myAction, extraString, -999, NetworkInstanceId.Invalid);
	}

	public void ObjectAction (NetworkInstanceId objectID, string myAction, float extraFloat) {
		ObjectAction (objectID, myAction, "", extraFloat, NetworkInstanceId.Invalid);
	}

	public void ObjectAction (NetworkInstanceId objectID, string myAction, NetworkInstanceId extraObjectID) {
		ObjectAction (objectID, myAction, "", -999, extraObjectID);
	}

	public void ObjectAction (NetworkInstanceId objectID, string myAction, float extraFloat, NetworkInstanceId extraObjectID) {
		ObjectAction (objectID, myAction, "", extraFloat, extraObjectID);
	}

	public void ObjectAction (NetworkInstanceId objectID, string myAction, string extraString, float extraFloat, NetworkInstanceId extraObjectID) {
		// Outside multiplayer this method does nothing.
		if (gc.multiplayerMode) {
			// The server sends the RPC that matches exactly which extras are present, checked in
			// priority order. For example, a float of 5 with string "x" and no object id fails the
			// first two tests and lands on the float-and-string case.
			if (gc.serverPlayer) {
				// 7 options here
				if (extraObjectID != NetworkInstanceId.Invalid && extraFloat != -999 && extraString != "" && extraString != null) {
					// 1 - extraObjectID, extraFloat, and extraString
					CallRpcObjectActionAll (objectID, myAction, extraString, extraFloat, extraObjectID);
				} else if (extraObjectID != NetworkInstanceId.Invalid && extraFloat != -999) {
					// 2 - extraObjectID and extraFloat
					CallRpcObjectActionExtraObjectIDAndFloat (objectID, myAction, extraObjectID, extraFloat);
				} else if (extraFloat != -999 && extraString != "" && extraString != null) {
					// 3 - extraFloat and extraString
					CallRpcObjectActionExtraFloatAndString (objectID, myAction, extraFloat, extraString);
				} else if (extraFloat != -999) {
					// 4 - extraFloat				
					CallRpcObjectActionExtraFloat (objectID, myAction, extraFloat);
				} else if (extraString != "" && extraString != null) {					
					// 5 - extraString		
					CallRpcObjectActionExtraString (objectID, myAction, extraString);
				} else if (extraObjectID != NetworkInstanceId.Invalid) {
					// 6 - extraObjectID
					CallRpcObjectActionExtraObjectID (objectID, myAction, extraObjectID);
				} else {
					// 7 - no extra stuff			
					CallRpcObjectAction (objectID, myAction);
				}

			} else {
				// A client forwards only one extra, picked in the order float, then string, then
				// object id. For example, a float of 2 with an extraObjectID sends
				// CmdObjectActionExtraFloat, and the object id is not sent.
				if (extraFloat != -999) {				
					CallCmdObjectActionExtraFloat (objectID, myAction, extraFloat);
				} else if (extraString != "" && extraString != null) {
					CallCmdObjectActionExtraString (objectID, myAction, extraString);
				} else if (extraObjectID != NetworkInstanceId.Invalid) {
					CallCmdObjectActionExtraObjectID (objectID, myAction, extraObjectID);
				} else {					
					CallCmdObjectAction (objectID, myAction);
				} 
			}
		}

	}

	/// <summary>
	/// Runs on clients without gc.serverPlayer. Both the target and the extra object must resolve
	/// locally, or the action is skipped. This agent is passed as the actor.
	/// </summary>
	[ClientRpc]
	public void RpcObjectActionAll (NetworkInstanceId objectID, string myAction, string extraString, float extraFloat, NetworkInstanceId extraObjectID) {
		if (!gc.serverPlayer) {
			GameObject foundionObject = ClientScene.FindLocalObject (objectID);
			if (foundionObject != null) {
				PlayfieldObject foundPlayfieldObject = foundionObject.GetComponent<PlayfieldObject> ();
				GameObject foundExtraObject = ClientScene.FindLocalObject (extraObjectID);
				if (foundExtraObject != null) {
					PlayfieldObject foundExtraPlayfieldObject = foundExtraObject.GetComponent<PlayfieldObject> ();
					Debug.Log ("RpcObjectActionAll - " + foundExtraPlayfieldObject + " - " + myAction + " - " + extraObjectID);
					foundPlayfieldObject.ObjectAction (myAction, extraString, extraFloat, agent, foundExtraPlayfieldObject);
				}
			}
		}
	}

	/// <summary>
	/// Runs on the server, passing the absent markers "", -999 and null for the extras.
	/// </summary>
	[Command]
	public void CmdObjectAction (NetworkInstanceId objectID, string myAction) {
		GameObject foundionObject = NetworkServer.FindLocalObject (objectID);
		if (foundionObject != null) {
			PlayfieldObject foundPlayfieldObject = foundionObject.GetComponent<PlayfieldObject> ();

			Debug.Log ("CmdObjectAction - " + foundPlayfieldObject + " - " + myAction);
			foundPlayfieldObject.ObjectAction (myAction, "", -999, agent, null);
		}
	}

	/// <summary>
	/// Client mirror of CmdObjectAction, skipped where gc.serverPlayer is set, which avoids
	/// applying the action there a second time.
	/// </summary>
	[ClientRpc]
	public void RpcObjectAction (NetworkInstanceId objectID, string myAction) {
		if (!gc.serverPlayer) {
			GameObject foundionObject = ClientScene.FindLocalObject (objectID);
			if (foundionObject != null) {
				PlayfieldObject foundPlayfieldObject = foundionObject.GetComponent<PlayfieldObject> ();

				Debug.Log ("RpcObjectAction - " + foundPlayfieldObject + " - " + myAction);
				foundPlayfieldObject.ObjectAction (myAction, "", -999, agent, null);
			}
		}
	}

	/// <summary>
	/// Runs on the server with only the string extra, and the float is passed as -999.
	/// </summary>
	[Command]
	public void CmdObjectActionExtraString (NetworkInstanceId objectID, string myAction, string extraString) {
		GameObject foundionObject = NetworkServer.FindLocalObject (objectID);
		if (foundionObject != null) {
			PlayfieldObject foundPlayfieldObject = foundionObject.GetComponent<PlayfieldObject> ();
			Debug.Log ("CmdObjectActionExtraString - " + foundPlayfieldObject + " - " + myAction + " - " + extraString);
			foundPlayfieldObject.ObjectAction (myAction, extraString, -999, agent, null);
		}
	}

	/// <summary>
	/// Client mirror of the string variant, skipped where gc.serverPlayer is set.
	/// </summary>
	[ClientRpc]
	public void RpcObjectActionExtraString (NetworkInstanceId objectID, string myAction, string extraString) {
		if (!gc.serverPlayer) {
			GameObject foundionObject = ClientScene.FindLocalObject (objectID);
			if (foundionObject != null) {
				PlayfieldObject foundPlayfieldObject = foundionObject.GetComponent<PlayfieldObject> ();
				Debug.Log ("RpcObjectActionExtraString - " + foundPlayfieldObject + " - " + myAction + " - " + extraString);
				foundPlayfieldObject.ObjectAction (myAction, extraString, -999, agent, null);
			}
		}
	}

	/// <summary>
	/// Runs on the server with only the float extra, passing an empty string and a null extra
	/// object.
	/// </summary>
	[Command]
	public void CmdObjectActionExtraFloat (NetworkInstanceId objectID, string myAction, float extraFloat) {
		GameObject foundionObject = NetworkServer.FindLocalObject (objectID);
		if (foundionObject != null) {
			PlayfieldObject foundPlayfieldObject = foundionObject.GetComponent<PlayfieldObject> ();

			Debug.Log ("CmdObjectActionExtraFloat - " + foundPlayfieldObject + " - " + myAction + " - " + extraFloat);
			foundPlayfieldObject.ObjectAction (myAction, "", extraFloat, agent, null);
		}
	}

	/// <summary>
	/// Client mirror of the float variant, skipped where gc.serverPlayer is set.
	/// </summary>
	[ClientRpc]
	public void RpcObjectActionExtraFloat (NetworkInstanceId objectID, string myAction, float extraFloat) {
		if (!gc.serverPlayer) {
			GameObject foundionObject = ClientScene.FindLocalObject (objectID);
			if (foundionObject != null) {
				PlayfieldObject foundPlayfieldObject = foundionObject.GetComponent<PlayfieldObject> ();

				Debug.Log ("RpcObjectActionExtraFloat - " + foundPlayfieldObject + " - " + myAction + " - " + extraFloat);
				foundPlayfieldObject.ObjectAction (myAction, "", extraFloat, agent, null);
			}
		}
	}

	/// <summary>
	/// Client mirror for the float-and-string case. No matching Command is sent from the client
	/// path of ObjectAction.
	/// </summary>
	[ClientRpc]
	public void RpcObjectActionExtraFloatAndString (NetworkInstanceId objectID, string myAction, float extraFloat, string extraString) {
		if (!gc.serverPlayer) {
			GameObject foundionObject = ClientScene.FindLocalObject (objectID);
			if (foundionObject != null) {
				PlayfieldObject foundPlayfieldObject = foundionObject.GetComponent<PlayfieldObject> ();
				Debug.Log ("RpcObjectActionExtraFloatAndString - " + foundPlayfieldObject + " - " + myAction + " - " + extraFloat + " - " + extraString);
				foundPlayfieldObject.ObjectAction (myAction, extraString, extraFloat, agent, null);
			}
		}
	}

	/// <summary>
	/// Runs on the server. The extra object must also resolve, or the action is skipped entirely.
	/// </summary>
	[Command]
	public void CmdObjectActionExtraObjectID (NetworkInstanceId objectID, string myAction, NetworkInstanceId extraObjectID) {
		GameObject foundionObject = NetworkServer.FindLocalObject (objectID);
		if (foundionObject != null) {
			PlayfieldObject foundPlayfieldObject = foundionObject.GetComponent<PlayfieldObject> ();

			GameObject foundExtraObject = NetworkServer.FindLocalObject (extraObjectID);
			if (foundExtraObject != null) {
				PlayfieldObject foundExtraPlayfieldObject = foundExtraObject.GetComponent<PlayfieldObject> ();
				Debug.Log ("CmdObjectActionExtraObjectID - " + foundExtraPlayfieldObject + " - " + myAction + " - " + extraObjectID);
				foundPlayfieldObject.ObjectAction (myAction, "", -999, agent, foundExtraPlayfieldObject);
			}

		}
	}


}
