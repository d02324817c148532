/*
 * Keeps quests, quest markers, unlocks, stats, election scores and level events in step between
 * the host and clients over UNET. A client rebuilds each quest the server sent in
 * GotAllQuestsWait, which starts one RetrieveQuestsWaitForObject coroutine per linked network
 * object. Those coroutines share the per-quest flag arrays (retrievedQuestGiver,
 * retrievedQuestEnder, retrievedQuestTarget1-3, indexed by questNum) and the questsRetrieved
 * counter, and finish the quest once all five flags are true. Most other methods follow one
 * pattern: the host calls a CallRpc method and a client calls a CallCmd method, and each Rpc
 * handler returns early on the host because the host has already applied the change.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections;
using System.Collections.Generic;

public partial class ObjectMult : ObjectMultPlayfield
{
	/// <summary>
	/// Coroutine that turns the fields received from the server into a filled-in Quest on the
	/// client. Object links are resolved later by the retrieval coroutines it starts.
	/// </summary>
	IEnumerator GotAllQuestsWait(NetworkConnection targetConnection, int totalNumQuests, string questType, NetworkInstanceId questGiverID, NetworkInstanceId questEnderID,
		NetworkInstanceId questTarget1ID, NetworkInstanceId questTarget2ID, NetworkInstanceId questTarget3ID, string questTargetName1, string questTargetName2,
		string questTargetName3, string startingItemName, string rewardItemName, string targetItemName, int questSlotNum, int startingItemCount, int rewardItemCount,
		int chunkTarget, int chosenChunkID, int triggerPoint, int extraVar, Quest newQuest)
	{
		// Waits one frame at a time until level chunks exist, so the chunk ID lookup below can
		// find a match.
		while (!gc.loadLevel.allChunksFilled) {
			yield return null;
		}
		// When several chunks share the ID, the last one wins. When none matches, chosenChunk is
		// left as it was.
		for (int i = 0; i < gc.loadLevel.levelChunks.Count; i++) {
			if (gc.loadLevel.levelChunks [i].chunkID == chosenChunkID) {
				newQuest.chosenChunk = gc.loadLevel.levelChunks [i];
			}
		}
		// An Invalid ID means the quest has no object in that role, so its flag is set now and the
		// all-retrieved check does not wait for it. When all five IDs are Invalid, no retrieval
		// coroutine starts, so sprite setup and the questsRetrieved count are not reached for this
		// quest.
		if (questGiverID == NetworkInstanceId.Invalid) {
			retrievedQuestGiver [newQuest.questNum] = true;
		}
		if (questEnderID == NetworkInstanceId.Invalid) {
			retrievedQuestEnder [newQuest.questNum] = true;
		}
		if (questTarget1ID == NetworkInstanceId.Invalid) {
			retrievedQuestTarget1 [newQuest.questNum] = true;
		}
		if (questTarget2ID == NetworkInstanceId.Invalid) {
			retrievedQuestTarget2 [newQuest.questNum] = true;
		}
		if (questTarget3ID == NetworkInstanceId.Invalid) {
			retrievedQuestTarget3 [newQuest.questNum] = true;
		}
		// One coroutine per valid role. They run side by side, and each one sets only its own
		// flag.
		if (questGiverID != NetworkInstanceId.Invalid) {
			StartCoroutine (RetrieveQuestsWaitForObject (questGiverID, "QuestGiver", newQuest));
		}
		if (questEnderID != NetworkInstanceId.Invalid)
		{
			StartCoroutine (RetrieveQuestsWaitForObject (questEnderID, "QuestEnder", newQuest));
		}
		if (questTarget1ID != NetworkInstanceId.Invalid)
		{
			StartCoroutine (RetrieveQuestsWaitForObject (questTarget1ID, "QuestTarget1", newQuest));
		}
		if (questTarget2ID != NetworkInstanceId.Invalid)
		{
			StartCoroutine (RetrieveQuestsWaitForObject (questTarget2ID, "QuestTarget2", newQuest));
		}
		if (questTarget3ID != NetworkInstanceId.Invalid)
		{
			StartCoroutine (RetrieveQuestsWaitForObject (questTarget3ID, "QuestTarget3", newQuest));
		}

		if (questType == "FindBombs") {
			newQuest.discovered = true;
		}

		// A null or empty name skips creating the item. The starting and reward items copy their
		// counts, but the target item is given no count.
		if (startingItemName != "" && startingItemName != null) {
			InvItem startingItem1 = new InvItem ();
			startingItem1.invItemName = startingItemName;
			startingItem1.SetupDetails (false);
			startingItem1.invItemCount = startingItemCount;
			newQuest.startingItem1 = startingItem1;
			newQuest.startingItem1Sprite = gr.itemDic [startingItemName];
		}
		if (rewardItemName != "" && rewardItemName != null) {
			InvItem reward1 = new InvItem ();
			reward1.invItemName = rewardItemName;
			reward1.SetupDetails (false);
			reward1.invItemCount = rewardItemCount;
			newQuest.reward1 = reward1;
			newQuest.reward1Sprite = gr.itemDic [rewardItemName];
		}
		if (targetItemName != "" && targetItemName != null) {
			InvItem targetItem = new InvItem ();
			targetItem.invItemName = targetItemName;
			targetItem.SetupDetails (false);
			newQuest.targetItem = targetItem;
			newQuest.targetItemSprite = gr.itemDic [targetItemName];
		}
		// Only an unaccepted quest in slot 3 stays out of the quest sheet. For example, slot 0
		// with NotAccepted is placed and then set to Accepted below, while slot 3 with NotAccepted
		// is left alone until an accept RPC places it.
		if (questSlotNum != 3 || newQuest.questStatus != "NotAccepted") {
			agent.mainGUI.questSheetScript.questSlot [questSlotNum].myQuest = newQuest;
		}

		if (questSlotNum != 3 && newQuest.questStatus == "NotAccepted") {
			newQuest.questStatus = "Accepted";
		}

		// The slot reference is stored even when the slot's myQuest was not set above.
		newQuest.questSlot = agent.mainGUI.questSheetScript.questSlot [questSlotNum];
		newQuest.triggerPoint = triggerPoint;
		newQuest.extraVar = extraVar;
	}

	/// <summary>
	/// Calls FindLocalObject and then waits 0.1 s, so even an object that is already present costs
	/// one wait. If the object never appears, the loop never ends.
	/// </summary>
	IEnumerator RetrieveQuestsWaitForObject(NetworkInstanceId objectID, string purpose, Quest newQuest)
	{
		GameObject myGo;
		do {
			myGo = ClientScene.FindLocalObject (objectID);
			yield return new WaitForSeconds (0.1f);
		} while(myGo == null);

		// Giver and ender roles read the Agent component and also store the quest on that agent,
		// so the link runs both ways. Target roles read PlayfieldObject and only link from the
		// quest side.
		if (purpose == "QuestGiver") {
			newQuest.questGiver = myGo.GetComponent<Agent> ();
			if (newQuest.questGiver != null) {
				newQuest.hasQuestGiver = true;
			}
			retrievedQuestGiver [newQuest.questNum] = true;
			myGo.GetComponent<Agent> ().questGiverQuest = newQuest;
			myGo.GetComponent<Agent> ().hasQuestGiverQuest = true;
		} else if (purpose == "QuestEnder") {
			newQuest.questEnder = myGo.GetComponent<Agent> ();
			if (newQuest.questEnder != null) {
				newQuest.hasQuestEnder = true;
			}
			retrievedQuestEnder [newQuest.questNum] = true;
			myGo.GetComponent<Agent> ().questEnderQuest = newQuest;
			myGo.GetComponent<Agent> ().hasQuestEnderQuest = true;
		} else if (purpose == "QuestTarget1") {
			newQuest.questTarget1 = myGo.GetComponent<PlayfieldObject> ();
			retrievedQuestTarget1 [newQuest.questNum] = true;
		} else if (purpose == "QuestTarget2") {
			newQuest.questTarget2 = myGo.GetComponent<PlayfieldObject> ();
			retrievedQuestTarget2 [newQuest.questNum] = true;
		} else if (purpose == "QuestTarget3") {
			newQuest.questTarget3 = myGo.GetComponent<PlayfieldObject> ();
			retrievedQuestTarget3 [newQuest.questNum] = true;
		}

		// Coroutines run one at a time on the main thread. If the flags start false for this
		// questNum, only the coroutine that sets the last missing flag sees all five true, so each
		// quest is counted once.
		if (retrievedQuestGiver [newQuest.questNum] && retrievedQuestEnder [newQuest.questNum] && retrievedQuestTarget1 [newQuest.questNum] && retrievedQuestTarget2 [newQuest.questNum] &&
			retrievedQuestTarget3 [newQuest.questNum]) {
			Debug.Log ("Retrieved All? " + retrievedQuestGiver [newQuest.questNum] + " - " + retrievedQuestEnder [newQuest.questNum]
				+ " - " + retrievedQuestTarget1 [newQuest.questNum]);
			gc.quests.SetupQuestSheetSprites (newQuest);
			questsRetrieved++;
			// This compares against the totalQuests field, not the totalNumQuests parameter. With
			// totalQuests = 3, the third completed quest sets gotAllQuests.
			if (questsRetrieved == totalQuests) {
				gotAllQuests = true;
				Debug.Log ("Got All Quests");
			}
		}
		// Every retrieval coroutine of the quest waits here until level loading ends and all roles
		// are resolved, then waits one more frame.
		while (!gc.loadComplete || !retrievedQuestGiver [newQuest.questNum] || !retrievedQuestEnder [newQuest.questNum] || !retrievedQuestTarget1 [newQuest.questNum] || !retrievedQuestTarget2 [newQuest.questNum] ||
		       !retrievedQuestTarget3 [newQuest.questNum]) {
			yield return null;
		}
		yield return null;
		// Several coroutines of the same quest reach this line, so the setupQuestMarkers check is
		// what lets marker setup be skipped after it is done.
		if (!newQuest.setupQuestMarkers) {
			gc.quests.SetupQuestMarkers (newQuest);
		}
		// An accepted quest numbered 3 is put back into slot 3 after loading.
		if (newQuest.questNum == 3 && newQuest.questStatus != "NotAccepted") {
			agent.mainGUI.questSheetScript.questSlot [3].myQuest = newQuest;
		}
	}

	/// <summary>
	/// In single player nothing happens. The host broadcasts and announces directly, while a client
	/// asks the server through a command. The quest chosen is the last entry in unchangingQuestList
	/// with a non-null questGiver. If there is none, questFound stays null and reading questType
	/// throws.
	/// </summary>
	public void AcceptQuest()
	{
		if (gc.multiplayerMode) {
			if (gc.serverPlayer) {
				CallRpcAcceptQuest ();

				Quest questFound = null;
				for (int i = 0; i < gc.quests.unchangingQuestList.Count; i++) {
					if (gc.quests.unchangingQuestList [i].questGiver != null) {
						questFound = gc.quests.unchangingQuestList [i];
					}
				}

				agent.objectMult.SendChatAnnouncement ("AcceptedQuest", questFound.questType, "");

			} else {
				CallCmdAcceptQuest ();
			}
		}
	}

	/// <summary>
	/// Runs on the server for the requesting client's agent. It adds the quest light, fills slot 3,
	/// then broadcasts the same change to clients.
	/// </summary>
	[Command]
	public void CmdAcceptQuest()
	{
		Quest questFound = null;
		for (int i = 0; i < gc.quests.unchangingQuestList.Count; i++) {
			if (gc.quests.unchangingQuestList [i].questGiver != null) {
				questFound = gc.quests.unchangingQuestList [i];
			}
		}
		gc.quests.AddQuestLight (agent, questFound);
		agent.mainGUI.questSheetScript.questSlot [3].myQuest = questFound;
		CallRpcAcceptQuest ();
	}

	[ClientRpc]
	public void RpcAcceptQuest()
	{
		// The host skips this because AcceptQuest or CmdAcceptQuest already filled its slot.
		// Clients repeat the same lookup, so they need an unchangingQuestList that matches the
		// server's.
		if (!gc.serverPlayer) {
			Quest questFound = null;
			for (int i = 0; i < gc.quests.unchangingQuestList.Count; i++) {
				if (gc.quests.unchangingQuestList [i].questGiver != null) {
					questFound = gc.quests.unchangingQuestList [i];
				}
			}
			agent.mainGUI.questSheetScript.questSlot [3].myQuest = questFound;
			agent.objectMult.SendChatAnnouncement ("AcceptedQuest", questFound.questType, "");
		}
	}

	/// <summary>
	/// A call made on the host does nothing here, and single player does nothing either.
	/// </summary>
	public void CompleteQuest()
	{
		if (gc.multiplayerMode) {
			if (!gc.serverPlayer) {
				CallCmdCompleteQuest ();
			}
		}
	}

	/// <summary>
	/// Uses the same last-quest-with-a-giver lookup and completes that quest for the agent who sent
	/// the command.
	/// </summary>
	[Command]
	public void CmdCompleteQuest()
	{
		Quest questFound = null;
		for (int i = 0; i < gc.quests.unchangingQuestList.Count; i++) {
			if (gc.quests.unchangingQuestList [i].questGiver != null) {
				questFound = gc.quests.unchangingQuestList [i];
			}
		}
		gc.quests.CompleteQuest (agent, questFound);
	}

	/// <summary>
	/// Starts the coroutine so code that is not itself a coroutine can trigger the marker search.
	/// </summary>
	public void CheckForQuestMarkerTransition(Quest quest)
	{
		StartCoroutine (CheckForQuestMarkerTransition2 (quest));
	}

	/// <summary>
	/// Applies only to item-based quest types. Each frame it scans gc.itemList for the first item
	/// named questTargetName1 and places one marker on it. It keeps trying every frame until such
	/// an item exists. A null quest or any other type ends at once.
	/// </summary>
	IEnumerator CheckForQuestMarkerTransition2(Quest quest)
	{
		if (quest != null) {
			if (quest.questType == "Retrieve" || quest.questType == "KillAndRetrieve" || quest.questType == "DestroyAndRetrieve" || quest.questType == "FindBombs" || quest.questType == "MayorQuest") {
				bool createdMarker = false;
				do {
					for (int i = 0; i < gc.itemList.Count; i++) {
						Item item = gc.itemList [i];
						if (item.invItem.invItemName == quest.questTargetName1) {
							gc.quests.CreateQuestMarker (item, quest, "QuestTarget");
							createdMarker = true;
							break;
						}
					}
					yield return null;
				} while(!createdMarker);
			}
		}
	}

	/// <summary>
	/// Only the host sends. The Quest and Agent are reduced to values that can go over the network:
	/// the quest slot number, or -1 for none, and the player's network ID, or Invalid for none.
	/// </summary>
	public void PlayQuestNotification(string notificationType, Quest myQuest, Agent myPlayer, string extraString)
	{
		if (gc.serverPlayer) {
			int myQuestNum = -1;
			if (myQuest != null) {
				myQuestNum = myQuest.questSlotNum;
			}
			NetworkInstanceId myPlayerID = NetworkInstanceId.Invalid;
			if (myPlayer != null) {
				myPlayerID = myPlayer.objectNetID;
			}
			CallRpcPlayQuestNotification (notificationType, myQuestNum, myPlayerID, extraString);
		}
	}

	[ClientRpc]
	public void RpcPlayQuestNotification(string notificationType, int myQuestNum, NetworkInstanceId myPlayerID, string extraString)
	{
		// The slot number is used as an index into unchangingQuestList, so slot numbers must line
		// up with list positions. MissionComplete reads myQuest.reward1, so it needs a number
		// other than -1. Unknown notification types are ignored.
		if (!gc.serverPlayer) {
			Quest myQuest = null;
			Agent myPlayer = null;
			if (myQuestNum != -1) {
				myQuest = gc.quests.unchangingQuestList [myQuestNum];
			}
			if (myPlayerID != NetworkInstanceId.Invalid) {
				GameObject go = ClientScene.FindLocalObject (myPlayerID);
				if (go != null) {
					myPlayer = go.GetComponent<Agent> ();
				}
			}
			switch (notificationType) {
			case "MissionComplete":
				StartCoroutine (gc.mainGUI.questNotification.MissionComplete (myQuest.reward1, myQuest.reward2, myPlayer, myQuest));
				gc.playerAgent.mainGUI.HideQuestSheet ();
				break;
			case "MissionFailed":
				StartCoroutine (gc.mainGUI.questNotification.MissionFailed (extraString, myQuest));
				gc.playerAgent.mainGUI.HideQuestSheet ();
				break;
			case "FloorComplete":
				StartCoroutine (gc.mainGUI.questNotification.FloorComplete ());
				break;
			}
		}
	}

	[ClientRpc]
	public void RpcUpdateQuest(string newState)
	{
		// Acts on every MayorQuest in mainQuestList. CreatePodium sets triggerPoint to 2 and marks
		// the first object named Podium. DestroyPodium sets it to 3 and destroys that podium's
		// marker. Any other state does nothing.
		if (!gc.serverPlayer) {
			if (newState == "CreatePodium") {
				for (int i = 0; i < gc.quests.mainQuestList.Count; i++) {
					Quest quest = gc.quests.mainQuestList [i];
					if (quest.questType == "MayorQuest") {
						quest.triggerPoint = 2;
						ObjectReal podium = null;
						for (int j = 0; j < gc.objectRealList.Count; j++) {
							if (gc.objectRealList [j].objectName == "Podium") {
								podium = gc.objectRealList [j];
								break;
							}
						}
						if (podium != null) {
							gc.quests.CreateQuestMarker (podium, quest, "QuestTarget");
						}
					}
				}
			} else if (newState == "DestroyPodium") {
				for (int i = 0; i < gc.quests.mainQuestList.Count; i++) {
					Quest quest = gc.quests.mainQuestList [i];
					if (quest.questType == "MayorQuest") {
						quest.triggerPoint = 3;
						ObjectReal podium = null;
						for (int j = 0; j < gc.objectRealList.Count; j++) {
							if (gc.objectRealList [j].objectName == "Podium") {
								podium = gc.objectRealList [j];
								break;
							}
						}
						if (podium != null) {
							if (podium.questObjectMarker != null) {
								Destroy (podium.questObjectMarker.gameObject);
							}
						}
					}
				}
			}
		}
	}

	[ClientRpc]
	public void RpcCreateBigQuestMarker(NetworkInstanceId myPlayerID, string questMarkerType, bool extraVar)
	{
		// The Assassin, MechPilot, Firefighter and Courier branches act only when the local
		// player's bigQuest has the same name. The Guard branch hands off to a coroutine without
		// that check.
		if (!gc.serverPlayer) {
			if (questMarkerType == "Assassin") {
				if (gc.playerAgent.bigQuest == "Assassin") {
					if (myPlayerID != NetworkInstanceId.Invalid) {
						GameObject go = ClientScene.FindLocalObject (myPlayerID);
						if (go != null) {
							Agent agent = go.GetComponent<Agent> ();
							agent.oma.assassinTargetExtra = true;
							// The Contains check keeps the list free of duplicates, but the
							// temporary total below still rises on every call for the same agent.
							if (!gc.quests.bigQuestObjectList.Contains (agent)) {
								gc.quests.bigQuestObjectList.Add (agent);
							}
							agent.isBigQuestObject = true;
							agent.bigQuestType = "Assassin";
							agent.showBigQuestMarker = true;
							agent.bigQuestMarkerAlwaysSeen = true;
							agent.SpawnNewMapMarker ();
							agent.bigQuestObjectCountTotalTemp++;
						}
					}
				}
			} else if (questMarkerType == "MechPilot") {
				if (gc.playerAgent.bigQuest == "MechPilot") {
					if (myPlayerID != NetworkInstanceId.Invalid) {
						GameObject go = ClientScene.FindLocalObject (myPlayerID);
						if (go != null) {
							Agent agent = go.GetComponent<Agent> ();
							agent.isBigQuestObject = true;
							agent.bigQuestType = "MechPilot";
							agent.showBigQuestMarker = true;
							agent.bigQuestMarkerAlwaysSeen = true;
							// MechPilot targets are not added to bigQuestObjectList, and their
							// marker shows only after they are discovered.
							agent.bigQuestMarkerMustBeDiscovered = true;
							agent.SpawnNewMapMarker ();
						}
					}
				}
			} else if (questMarkerType == "Guard") {
				StartCoroutine (RpcCreateBigQuestMarker2 (myPlayerID, questMarkerType, extraVar));
			} else if (questMarkerType == "Firefighter") {
				if (gc.playerAgent.bigQuest == "Firefighter") {
					if (myPlayerID != NetworkInstanceId.Invalid) {
						GameObject go = ClientScene.FindLocalObject (myPlayerID);
						if (go != null) {
							Agent agent = go.GetComponent<Agent> ();
							agent.isBigQuestObject = true;
							agent.bigQuestType = "Firefighter";
							agent.showBigQuestMarker = true;
							agent.bigQuestMarkerAlwaysSeen = true;
							agent.MinimapDisplay ();
							// Raises needArsonist to 2 only from 1 or lower. Higher values are
							// kept.
							if (gc.playerAgent.needArsonist <= 1) {
								gc.playerAgent.needArsonist = 2;
							}
						}
					}
				}
			} else if (questMarkerType == "Courier") {
				if (gc.playerAgent.bigQuest == "Courier") {
					if (myPlayerID != NetworkInstanceId.Invalid) {
						GameObject go = ClientScene.FindLocalObject (myPlayerID);
						if (go != null) {
							// A courier target can be an agent or an ATM object. The Agent
							// component is checked first, and the ATM path expects an ATMMachine
							// component.
							Agent agent = go.GetComponent<Agent> ();
							ObjectReal atm = go.GetComponent<ObjectReal> ();
							if (agent != null) {
								if (!gc.quests.bigQuestObjectList.Contains (agent)) {
									gc.quests.bigQuestObjectList.Add (agent);
								}
								agent.isBigQuestObject = true;
								agent.bigQuestType = "Courier";
								agent.showBigQuestMarker = true;
								agent.bigQuestMarkerAlwaysSeen = true;
								agent.oma.hasCourierPackage = true;
								agent.SpawnNewMapMarker ();
							} else if (atm != null) {
								if (!gc.quests.bigQuestObjectList.Contains (atm)) {
									gc.quests.bigQuestObjectList.Add (atm);
								}
								atm.isBigQuestObject = true;
								atm.bigQuestType = "Courier";
								atm.showBigQuestMarker = true;
								atm.bigQuestMarkerAlwaysSeen = true;
								atm.GetComponent<ATMMachine> ().readyForDelivery = true;
								atm.SpawnNewMapMarker ();
							}
						}
					}
				}
			}
		}
	}

	IEnumerator RpcCreateBigQuestMarker2(NetworkInstanceId myPlayerID, string questMarkerType, bool extraVar)
	{
		// Waits frame by frame until a City level is loaded. On any other level type it keeps
		// waiting.
		while (gc.loadLevel.levelType != "City") {
			yield return null;
		}
		if (myPlayerID != NetworkInstanceId.Invalid) {
			GameObject go = ClientScene.FindLocalObject (myPlayerID);
			if (go != null) {
				Agent agent = go.GetComponent<Agent> ();
				agent.oma.holdsBikePrototype = true;
				if (!gc.quests.bigQuestObjectList.Contains (agent)) {
					gc.quests.bigQuestObjectList.Add (agent);
				}
				agent.isBigQuestObject = true;
				agent.bigQuestType = "Guard";
				agent.showBigQuestMarker = true;
				agent.bigQuestMarkerAlwaysSeen = true;
				agent.SpawnNewMapMarker ();
				// extraVar moves needFootball from 0 to 1. Any other value is left alone.
				if (extraVar) {
					if (gc.playerAgent.needFootball == 0) {
						gc.playerAgent.needFootball = 1;
					}
				}
			}
		}
	}

	[ClientRpc]
	public void RpcRecreateQuestMarker(NetworkInstanceId objectID)
	{
		// Removes the object's non-quest marker and the questMarkerList entries whose saved ID
		// matches. It then clears its big-quest status and refreshes its minimap display.
		if (!gc.serverPlayer) {
			if (objectID != NetworkInstanceId.Invalid) {
				GameObject go = ClientScene.FindLocalObject (objectID);
				if (go != null) {
					PlayfieldObject agent = go.GetComponent<PlayfieldObject> ();
					if (agent.nonQuestObjectMarker != null) {
						Destroy (agent.nonQuestObjectMarker);
					}
					for (int i = 0; i < gc.questMarkerList.Count; i++) {
						if (gc.questMarkerList [i].myObjectIDSaved == agent.objectNetID) {
							gc.questMarkerList.RemoveAt (i);
						}
					}
					agent.isBigQuestObject = false;
					agent.MinimapDisplay ();
				}
			}
		}
	}

	[ClientRpc]
	public void RpcUpdateQuestObjectStreamingSwap(NetworkInstanceId questTargetObjectID, NetworkInstanceId objectID)
	{
		if (!gc.serverPlayer) {
			Debug.LogError ("SWAP1 " + objectID.ToString () + " - " + questTargetObjectID.ToString ());
			// Both IDs must be valid. The old target must already exist locally, while the
			// replacement may arrive later, so a coroutine waits for it.
			if (objectID != NetworkInstanceId.Invalid && questTargetObjectID != NetworkInstanceId.Invalid) {
				GameObject go = ClientScene.FindLocalObject (questTargetObjectID);
				if (go != null) {
					PlayfieldObject questTargetObject = go.GetComponent<PlayfieldObject> ();
					StartCoroutine (UpdateQuestObjectStreamingSwap2 (objectID, questTargetObject));
				}
			}
		}
	}

	IEnumerator UpdateQuestObjectStreamingSwap2(NetworkInstanceId objectID, PlayfieldObject questTargetObject)
	{
		GameObject go = null;
		// Polls once per frame until the replacement object appears locally.
		while (go == null) {
			yield return null;
			go = ClientScene.FindLocalObject (objectID);
		}
		if (go != null) {
			PlayfieldObject objectHere = go.GetComponent<PlayfieldObject> ();
			Debug.LogError ("SWAP2 " + questTargetObject + " - " + objectHere + " - " + questTargetObject.objectNetID + " - " + objectHere.objectNetID + " - " + questTargetObject.UID + " - " + objectHere.UID);
			// The swap is offered to every main quest. Afterwards the old object's marker
			// reference is cleared and the object is handed to the pool for removal.
			for (int i = 0; i < gc.quests.mainQuestList.Count; i++) {
				Quest quest = gc.quests.mainQuestList [i];
				gc.streamingWorldController.QuestObjectStreamingSwap (quest, questTargetObject, objectHere);
			}
			questTargetObject.questObjectMarker = null;
			gc.poolsScene.RemoveObjectLateGeneral (questTargetObject);
		}
	}


	//RPC LATE ONES
	[ClientRpc]
	public void RpcUnlock(string unlockName, string unlockType)
	{
		if (!gc.serverPlayer) {
			// Applies only on the client whose player object received the RPC, so the unlock
			// reaches one player. The All variants below apply on every client.
			if (agent == gc.playerAgent) {
				Debug.Log ("DO UNLOCK: " + agent + " - " + unlockName + " - " + unlockType);
				gc.unlocks.DoUnlock (unlockName, unlockType);
			}
		}
	}

	[ClientRpc]
	public void RpcUnlockEarly(string unlockName, string unlockType)
	{
		if (!gc.serverPlayer) {
			if (agent == gc.playerAgent) {
				Debug.Log ("DO UNLOCK: " + agent + " - " + unlockName + " - " + unlockType);
				gc.unlocks.DoUnlockEarly (unlockName, unlockType);
			}
		}
	}

	[ClientRpc]
	public void RpcUnlockAll(string unlockName, string unlockType)
	{
		if (!gc.serverPlayer) {
			// Every non-host client applies this unlock, whichever player object received it.
			gc.unlocks.DoUnlock (unlockName, unlockType);
		}
	}

	[ClientRpc]
	public void RpcUnlockAllEarly(string unlockName, string unlockType)
	{
		if (!gc.serverPlayer) {
			gc.unlocks.DoUnlockEarly (unlockName, unlockType);
		}
	}

	[ClientRpc]
	public void RpcUnlockProgressAll(string unlockName, string unlockType)
	{
		if (!gc.serverPlayer) {
			// GangbangerB counts kills in session data and unlocks once the count reaches
			// gangbangerUnlockAmount. For example, with an amount of 20, the 20th kill and every
			// later kill each call DoUnlock. ManyWerewolf advances its challenge by 1.
			if (unlockName == "GangbangerB" && unlockType == "Agent") {
				gc.sessionData.gangbangersKilled++;
				if (gc.sessionData.gangbangersKilled >= gc.unlocks.gangbangerUnlockAmount) {
					gc.unlocks.DoUnlock ("GangbangerB", "Agent");
				}
			} else if (unlockName == "ManyWerewolf" && unlockType == "Challenge") {
				gc.unlocks.DoUnlockProgress ("ManyWerewolf", "Challenge", 1);
			}
		}
	}

	[ClientRpc]
	public void RpcAddNuggets(int nuggetNum)
	{
		if (!gc.serverPlayer) {
			// Added on every non-host client, whichever player object received it.
			gc.unlocks.AddNuggets (nuggetNum);
		}
	}

	[ClientRpc]
	public void RpcAddSkillPoints(string pointsType, int extraNum)
	{
		if (!gc.serverPlayer) {
			// Points go to this object's agent, not necessarily to the local player.
			agent.skillPoints.AddPoints (pointsType, extraNum);
		}
	}

	[ClientRpc]
	public void RpcAddToStatInt(string statName, int numPoints)
	{
		if (!gc.serverPlayer) {
			gc.stats.AddToStat (agent, statName, numPoints);
		}
	}

	[ClientRpc]
	public void RpcAddToStatBool(string statName, bool trueFalse)
	{
		if (!gc.serverPlayer) {
			gc.stats.AddToStat (agent, statName, trueFalse);
		}
	}

	[Command]
	public void CmdAddBigQuestPoints(string pointsType)
	{
		// Runs on the server. Destruction points go to the stats system, and every other type goes
		// to the quest system with the sending agent.
		if (pointsType == "Destruction") {
			gc.stats.AddDestructionQuestPoints ();
		} else {
			gc.quests.AddBigQuestPoints (agent, pointsType);
		}
	}

	[ClientRpc]
	public void RpcChangeElectionPoints(NetworkInstanceId myAgentID)
	{
		if (!gc.serverPlayer) {
			// Only the client that owns this agent acts. It finds the agent by ID and calls
			// SetChangeElectionPoints on it, passing this agent.
			if (agent.localPlayer) {
				GameObject go = ClientScene.FindLocalObject (myAgentID);
				if (go != null) {
					Agent myAgent = go.GetComponent<Agent> ();
					myAgent.SetChangeElectionPoints (agent);
				}
			}
		}
	}

	[ClientRpc]
	public void RpcChangeMainElectionScore(int numPoints)
	{
		if (!gc.serverPlayer) {
			if (agent.localPlayer) {
				agent.ChangeMainElectionScore (numPoints);
			}
		}
	}

	[ClientRpc]
	public void RpcGiveMissionElectionBonus()
	{
		if (!gc.serverPlayer) {
			// Sets the bonus only on the client whose local player owns this object.
			if (agent.localPlayer) {
				agent.missionElectionBonus = true;
				Debug.Log ("BONUS " + agent);
			}
		}
	}

	//Level Feelings

	public void LevelFeelingEvent(int eventNum)
	{
		// Only the host in multiplayer broadcasts the event number.
		if (gc.multiplayerMode) {
			if (gc.serverPlayer) {
				CallRpcLevelFeelingEvent (eventNum);
			}
		}
	}

	[ClientRpc]
	public void RpcLevelFeelingEvent(int eventNum)
	{
		if (!gc.serverPlayer) {
			// 0 starts interval harm and 1 starts the status-effect change. Both are ignored until
			// loading is complete, and other numbers are ignored.
			if (eventNum == 0) {
				if (gc.loadComplete) {
					gc.levelFeelingsScript.HarmAtInterval ();
				}
			} else if (eventNum == 1) {
				if (gc.loadComplete) {
					StartCoroutine (gc.levelFeelingsScript.StatusEffectChangeEffect ());
				}
			}
		}
	}

	[ClientRpc]
	public void RpcSpawnBombFalling(Vector3 bombPos)
	{
		// Each client spawns its own falling bomb at the sent position and starts it dropping.
		if (!gc.serverPlayer) {
			BombFalling bomb = gc.spawnerMain.SpawnBombFalling (bombPos, "Normal");
			StartCoroutine (bomb.DropBomb ());
		}
	}

	[ClientRpc]
	public void RpcEndLevelFeeling()
	{
		// There is no serverPlayer check, so the host clears its level feeling as well.
		gc.levelFeeling = "";
	}

	public void StopClock()
	{
		if (gc.multiplayerMode) {
			if (gc.serverPlayer) {
				CallRpcStopClock ();
			}
		}
	}

	[ClientRpc]
	public void RpcStopClock()
	{
		if (!gc.serverPlayer) {
			gc.clock.StopClock ();
		}
	}

	public void FinishLevel()
	{
		// The host marks its agent finished and broadcasts. A client sets its own flag and asks
		// the server through a command. Single player does nothing.
		if (gc.multiplayerMode) {
			if (gc.serverPlayer) {
				agent.finishedLevel = true;
				agent.finishedLevelImmediate = true;
				CallRpcFinishLevel ();
			} else {
				agent.finishedLevelImmediateMult = true;
				CallCmdFinishLevel ();
			}
		}
	}

	public void WaitForEveryoneToFinishLevelTimeout(bool fullTime)
	{
		// The flag makes the host broadcast at most once per object, but the timeout coroutine
		// starts on every call.
		if (!startedWaitForEveryoneToFinishLevelTimeout) {
			startedWaitForEveryoneToFinishLevelTimeout = true;
			if (gc.serverPlayer) {
				CallRpcWaitForEveryoneToFinishLevelTimeout ();
			}
		}
		StartCoroutine (WaitForEveryoneToFinishLevelTimeout2 (fullTime));
	}

	[ClientRpc]
	public void RpcWaitForEveryoneToFinishLevelTimeout()
	{
		// Clients run the timeout with fullTime true. They do not rebroadcast because serverPlayer
		// is false.
		if (!gc.serverPlayer) {
			WaitForEveryoneToFinishLevelTimeout (true);
		}
	}

	public bool CheckIfSuicided()
	{
		bool doSuicide = false;
		// Stops at the first player who suicided. The host then tells all clients, the local
		// player is marked as suiciding, and true is returned. With no such player it returns
		// false.
		for (int i = 0; i < gc.playerAgentList.Count; i++) {
			if (gc.playerAgentList [i].suicided) {
				if (gc.serverPlayer) {
					CallRpcAllDead (true);
				}
				doSuicide = true;
				gc.playerAgent.suiciding = true;
				break;
			}
		}
		return doSuicide;
	}
}
