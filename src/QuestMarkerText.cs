using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Networking;
using UnityEngine.UI;

[NetworkSettings (channel = 3, sendInterval = 0.1f)]
public class QuestMarkerText : NetworkBehaviour {
	
	public GameController gc;
	public Text myText;
	public CanvasGroup canvasGroup;
	public Canvas canvas;
	
	public PlayfieldObject playfieldObject;
	
	public Transform tr;
	public GameObject go;
	
	public Quest quest;
	
	public QuestMarker questMarker;
	[SyncVar]
	NetworkInstanceId questMarkerID;
	
	public bool reallyStarted;
	
	[SyncVar]
	public bool controlledByServer;
	
	[SyncVar]
	public string currentText;
	public string previousText;
	
	//used if this is a Big Quest.
	//Some Big Quests have stuff where as the Big Quest progresses the Quest Marker needs changing
	public bool isBigQuest;
	public string bigQuestType;
	
	void Awake () {
		
		gc = GameController.gameController;
		
		tr = transform;
		go = gameObject;
		
		myText = tr.Find("QuestMarkerTextReal").GetComponent<Text>();
		canvasGroup = myText.GetComponent<CanvasGroup>();
		
	}
	
	void Start () {
		
		StartCoroutine(WaitToStart());
		
	}
	
	IEnumerator WaitToStart () {
		
		// Nothing starts until the local player agent exists.
		while (gc.playerAgent == null) {
			yield return 0;
		}
		
		//if this is a client and we are controlling this QM
		if (!gc.serverPlayer && controlledByServer) {
			StartCoroutine(ClientWaitToStart());
		}
		//if this is the server, or someone is sitting at a map we can let the server deal with this QM
		else {
			if (!reallyStarted) {
				//for some reason the quest marker will sometimes null out. So just wait until it is set
				while (questMarker == null) {
					yield return 0;
				}
				// In a streaming world StartReal is not called from here.
				if (!gc.streamingWorld) {
					StartReal();
				}
			}
		}			
		
	}
	
	//we revert all the vars in this script and the QuestTarget's script
	//this is so when a new round of QMs are made they are fresh when they are created again
	public void RevertAllVars () {
		canvas = null;
		playfieldObject = null;
		
		quest = null;
		
		questMarker = null;
		// Invalid clears the id so that a reused marker text cannot resolve the old quest marker.
		questMarkerID = NetworkInstanceId.Invalid;
		
		reallyStarted = false;
		
		controlledByServer = false;
		
		currentText = "";
		previousText = "";
		
		isBigQuest = false;
		bigQuestType = "";
	}
	
	IEnumerator ClientWaitToStart () {
		
		GameObject newQuestMarker = null;
		
		do {
			//make sure we haven't already gotten the questMarker
			if (questMarker == null) {
				// The marker may not have spawned on this client yet, so this polls every 0.1
				// seconds until FindLocalObject returns it.
				newQuestMarker = ClientScene.FindLocalObject(questMarkerID);
				if (newQuestMarker != null) {
					questMarker = newQuestMarker.GetComponent<QuestMarker>();
				}
			}
			yield return new WaitForSeconds(0.1f);
		} while (questMarker == null);
		
		// The quest and myObject are read from the marker, so the marker has to finish its own
		// start first.
		while (!questMarker.reallyStarted) {
			yield return 0;
		}
		
		//we move the marker to the client's proper Nest
		quest = questMarker.quest;
		playfieldObject = questMarker.myObject;
		
		
		tr.SetParent(gc.worldSpaceGUI.questMarkerTextNest.transform);
		
		StartReal();
	}
	
	//either the server or the client goes through this process
	
	public void StartReal () {
		
		reallyStarted = true;
		
		if (gc.multiplayerMode && gc.serverPlayer) {
			// The server records the marker's netId so that clients can look it up through the
			// synced questMarkerID.
			questMarkerID = questMarker.GetComponent<NetworkIdentity>().netId;
		}
		

		if (gc.changeFont)
		{
			gc.SetFont(myText);
		}
		
		
		canvas = GetComponent<Canvas>();
		canvas.overrideSorting = true;
		// A sorting order of -1 draws the label beneath canvases at the default order.
		canvas.sortingOrder = -1;
		
		if (questMarker.homeBaseMarkerType != "") {
			myText.text = gc.nameDB.GetName(questMarker.homeBaseMarkerType, "Interface");
			// Home-base markers return here, so the quest switch and the Big Quest blanking never
			// apply to them.
			return;
		} else {
			switch (quest.questType) {
				case "Kill":
					SetText("KillMarker");
					break;
				case "KillAll":
					SetText("KillAllMarker");
					break;
				case "KillAndRetrieve":
					if (quest.triggerPoint == 0) {
						SetText("KillAndRetrieveMarker");
					} else {
						SetText("KillAndRetrieveMarker");
					}
					break;
				case "Destroy":
					SetText("DestroyMarker");
					break;
				case "DestroyAll":
					SetText("DestroyMarker");
					break;
				case "DestroyAndRetrieve":
					if (quest.triggerPoint == 0) {
						SetText("DestroyAndRetrieveMarker");
					} else {
						SetText("RetrieveMarker");
					}
					break;
				case "FreeSlave":
					SetText("FreeSlaveMarker");
					break;
				case "GiveStatusEffect":
					SetText("GiveStatusEffectMarker");
					break;
				case "PrisonBreak":
					SetText("PrisonBreakMarker");
					break;
				case "PlantItem":
					SetText("PlantItemMarker");
					break;
				case "Rescue":
					//in a Captured Mayor situation we'll have both the Mayor and the Captors as quest targets
					//only the mayor should have a quest target - the captors are hence the quest target1
					if (questMarker.myObject == quest.questTarget1) {
						SetText("RescueMarker");
					} else {
						myText.text = "";
					}
					break;
				case "Retrieve":
					SetText("RetrieveMarker");
					break;
				case "UseObject":
					SetText("UseObjectMarker");
					break;
				case "UseAll":
					SetText("UseAllMarker");
					break;
				case "FindBombs":
					SetText("FindBombsMarker");
					break;
				case "MayorQuest":
					if (quest.triggerPoint == 0 || quest.triggerPoint == 1) {
						SetText("MayorQuestMarker");
					} else {
						SetText("PodiumQuestMarker");
					}
					break;
				
			}
		}
		
		//----ADDITIONAL CUSTOM SETS-----
		
		//if this is a Big Quest
		if (isBigQuest) {
			//This might be the beginning findout quest marker so basically show nothing
			SetText("");
			//Now we have specific Big Quest prompts to deal with
			switch (bigQuestType) {
				case "Gangbanger":
					break;
			}
		}
		//-----------
		
		
	}
	
	public void SetText (string newText) {
		// An empty key skips the name lookup and blanks the label.
		if (newText == "") {
			myText.text = "";
		} else {
			myText.text = gc.nameDB.GetName(newText, "Interface");
		}
		// The server sets the synced key here. Clients then resolve it through their own nameDB.
		currentText = newText;
		previousText = newText;
	}

	
	
	void LateUpdate () {
		
		// On a client whose target is gone, the label is hidden and the method returns before
		// playfieldObject is used.
		if (playfieldObject == null && !gc.serverPlayer) {
			canvasGroup.alpha = 0;
			return;
		}
		
		if (reallyStarted) {
			// This shows the label again on a client after the hide above.
			if (canvasGroup.alpha == 0 && !gc.serverPlayer) {
				canvasGroup.alpha = 1;
			}
			
			// Big Quests and home-base markers are checked before the not-accepted check, so they
			// stay visible regardless of quest status.
			if (isBigQuest) {
				canvasGroup.alpha = 1;
			}  else if (questMarker.homeBaseMarkerType != "" && questMarker.homeBaseMarkerType != null) {
				canvasGroup.alpha = 1;
			} else if (quest != null && quest.questStatus == "NotAccepted") {
				canvasGroup.alpha = 0;
			}
			
			// The y offset grows with the sprite's width scale and is zero at scale 1, since 1 /
			// 1.6 - 0.625 = 0. At scale 2 it adds 0.625, so the label sits 1.825 above the object,
			// and z stays at -8.
			tr.position = new Vector3 (
				playfieldObject.objectSprite.tr.position.x, 
				playfieldObject.tr.position.y + 1.2f + (playfieldObject.objectSprite.tr.localScale.x / 1.6f - 0.625f), 
				-8f);
			
			if (gc.fourPlayerMode && gc.splitScreen) {
				// The label shrinks to 80% in four-player split screen. Otherwise the scale is
				// reset, so leaving that mode restores it.
				tr.localScale = new Vector3 (0.8f, 0.8f, 1);
			} else {
				tr.localScale = new Vector3 (1, 1, 1);
			}
			
			//we only need to update on the client if this guy is controlling himself
			if (!gc.serverPlayer && currentText != previousText) {
				SetText(currentText);
			}
			
		}
		
	}
}
