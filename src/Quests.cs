using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// The floor's missions and the players' big quests (gc.quests): the quest lists, quest markers,
/// completion and rewards, and the big-quest progress checks read by the quest sheet.
/// </summary>
public partial class Quests : MonoBehaviour
{
	public GameController gc;
	public List<Quest> mainQuestList = new List<Quest>();
	public List<Quest> unchangingQuestList = new List<Quest>();
	public List<PlayfieldObject> bigQuestObjectList = new List<PlayfieldObject>();
	public List<Coroutine> questCoroutineList = new List<Coroutine>();
	public List<string> questItemsGiven = new List<string>();
	public List<string> questRetrieveItemsGiven = new List<string>();
	public List<string> levelQuestTypes = new List<string>();
	public List<int> triedBigQuestChunks = new List<int>();
	public Quest twitchQuest;
	public bool settingUpQuests;
	public bool floorComplete;
	public bool secretWerewolfAssigned;
	public bool guardTargetAssigned;
	public bool guardTargetCheck;
	public bool createdAssassinTargets;
	public bool determinedIfCanHaveBigQuests;
	public bool canHaveBigQuestsAllPlayers;
	public int questTriesMain;
	public int questTriesTotal = 4;
	public int numQuests;
	public int totalQuests = 4;
	public int numGuardSequence;
	public string oneQuest = "";

	private void Awake()
	{
		this.gc = GameController.gameController;
	}

	/// <summary>
	/// Puts a marker over myObject for the quest (null for a big-quest object) and returns it.
	/// </summary>
	public QuestMarker CreateQuestMarker(PlayfieldObject myObject, Quest myQuest, string markerType)
	{
		if (myObject == null)
		{
			return null;
		}
		GameObject markerObject = new GameObject("QuestMarker (" + markerType + ")");
		QuestMarker questMarker = markerObject.AddComponent<QuestMarker>();
		questMarker.SetupMarker(myObject, myQuest, markerType);
		if (markerType != "BigQuest")
		{
			myObject.questObjectMarker = questMarker;
		}
		if (myQuest != null)
		{
			this.CreateQuestMarkerText(questMarker);
		}
		return questMarker;
	}

	/// <summary>
	/// The label that names what to do with a quest's marked object ("Kill", "Retrieve", ...),
	/// in the world-space interface. The host spawns marker and label for the clients, which
	/// find the marker by its id.
	/// </summary>
	private void CreateQuestMarkerText(QuestMarker questMarker)
	{
		QuestMarkerText questMarkerText = UnityEngine.Object.Instantiate<QuestMarkerText>(this.gc.spawnerMain.questMarkerTextPrefab, this.gc.worldSpaceGUI.questMarkerTextNest.transform);
		questMarkerText.questMarker = questMarker;
		questMarkerText.quest = questMarker.quest;
		questMarkerText.playfieldObject = questMarker.myObject;
		questMarker.questMarkerText = questMarkerText;
		if (this.gc.multiplayerMode && this.gc.serverPlayer)
		{
			questMarker.gameObject.AddComponent<NetworkIdentity>();
			NetworkServer.Spawn(questMarker.gameObject);
			questMarkerText.controlledByServer = true;
			NetworkServer.Spawn(questMarkerText.gameObject);
		}
	}

	/// <summary>
	/// Marks the quest's giver, ender and targets (once per quest).
	/// </summary>
	public void SetupQuestMarkers(Quest myQuest)
	{
		if (myQuest == null || myQuest.setupQuestMarkers)
		{
			return;
		}
		myQuest.setupQuestMarkers = true;
		if (myQuest.questGiver != null && myQuest.questStatus == "NotAccepted")
		{
			this.CreateQuestMarker(myQuest.questGiver, myQuest, "QuestGiver");
		}
		if (myQuest.questEnder != null && myQuest.questEnder != myQuest.questGiver)
		{
			this.CreateQuestMarker(myQuest.questEnder, myQuest, "QuestEnder");
		}
		PlayfieldObject[] targets = { myQuest.questTarget1, myQuest.questTarget2, myQuest.questTarget3 };
		for (int i = 0; i < targets.Length; i++)
		{
			if (targets[i] != null && targets[i].questObjectMarker == null)
			{
				this.CreateQuestMarker(targets[i], myQuest, "QuestTarget");
			}
		}
	}

	/// <summary>
	/// Fills in the pictures the quest sheet shows for the quest's items.
	/// </summary>
	public void SetupQuestSheetSprites(Quest myQuest)
	{
		if (myQuest == null || this.gc.gameResources == null)
		{
			return;
		}
		if (myQuest.startingItem1 != null && this.gc.gameResources.itemDic.ContainsKey(myQuest.startingItem1.invItemName))
		{
			myQuest.startingItem1Sprite = this.gc.gameResources.itemDic[myQuest.startingItem1.invItemName];
		}
		if (myQuest.reward1 != null && this.gc.gameResources.itemDic.ContainsKey(myQuest.reward1.invItemName))
		{
			myQuest.reward1Sprite = this.gc.gameResources.itemDic[myQuest.reward1.invItemName];
		}
		if (myQuest.targetItem != null && this.gc.gameResources.itemDic.ContainsKey(myQuest.targetItem.invItemName))
		{
			myQuest.targetItemSprite = this.gc.gameResources.itemDic[myQuest.targetItem.invItemName];
		}
	}

	/// <summary>
	/// A player took the quest: it is accepted, on the sheet, and its targets are marked.
	/// </summary>
	public void AddQuestLight(Agent myAgent, Quest myQuest)
	{
		if (myQuest == null)
		{
			return;
		}
		if (myQuest.questStatus == "NotAccepted")
		{
			myQuest.questStatus = "Accepted";
		}
		if (myQuest.questGiver != null && myQuest.questGiver.questObjectMarker != null && myQuest.questGiver.questObjectMarker.quest == myQuest)
		{
			UnityEngine.Object.Destroy(myQuest.questGiver.questObjectMarker.gameObject);
			myQuest.questGiver.questObjectMarker = null;
		}
		myQuest.setupQuestMarkers = false;
		this.SetupQuestMarkers(myQuest);
		if (myQuest.startingItem1 != null && myAgent != null)
		{
			InvItem startingItem = new InvItem();
			startingItem.invItemName = myQuest.startingItem1.invItemName;
			startingItem.ItemSetup(true);
			startingItem.invItemCount = myQuest.startingItem1.invItemCount;
			startingItem.questItem = true;
			myAgent.inventory.AddItemOrDrop(startingItem);
			myQuest.startingItem1 = null;
		}
	}

	/// <summary>
	/// The quest is done: it is marked Completed, its markers go, the player gets the rewards (the
	/// first one voted by the Twitch audience when it chooses rewards) and the points, and the
	/// completion notice plays.
	/// </summary>
	public void CompleteQuest(Agent myAgent, Quest myQuest)
	{
		if (myQuest == null || myQuest.questStatus == "Completed" || myQuest.questStatus == "Done")
		{
			return;
		}
		myQuest.questStatus = "Completed";
		PlayfieldObject[] marked = { myQuest.questGiver, myQuest.questEnder, myQuest.questTarget1, myQuest.questTarget2, myQuest.questTarget3 };
		for (int i = 0; i < marked.Length; i++)
		{
			if (marked[i] != null && marked[i].questObjectMarker != null && marked[i].questObjectMarker.quest == myQuest)
			{
				UnityEngine.Object.Destroy(marked[i].questObjectMarker.gameObject);
				marked[i].questObjectMarker = null;
			}
		}
		if (myAgent != null)
		{
			// With Twitch choosing the rewards, the audience votes the first one from a list of
			// rewards (ScrollingMenu's Rewards, which gives it for twitchQuest).
			if (myQuest.reward1 != null && myAgent.localPlayer && (this.gc.twitchMode || (this.gc.sessionDataBig.twitchOn && this.gc.sessionDataBig.twitchRewards)))
			{
				this.twitchQuest = myQuest;
				myAgent.mainGUI.ShowScrollingMenu("Rewards", null, myAgent);
			}
			else if (myQuest.reward1 != null)
			{
				myAgent.inventory.AddItemOrDrop(this.CopyReward(myQuest.reward1));
			}
			if (myQuest.reward2 != null)
			{
				myAgent.inventory.AddItemOrDrop(this.CopyReward(myQuest.reward2));
			}
			myAgent.skillPoints.AddPoints(myQuest.questType == "FindBombs" ? "CompleteMissionFindBombs" : "CompleteMission");
			this.gc.audioHandler.Play(myAgent, "QuestComplete");
		}
		if (this.gc.mainGUI != null && this.gc.mainGUI.questNotification != null)
		{
			base.StartCoroutine(this.gc.mainGUI.questNotification.MissionComplete(myQuest.reward1, myQuest.reward2, myAgent, myQuest));
		}
		if (this.gc.multiplayerMode && this.gc.serverPlayer)
		{
			this.gc.playerAgent.objectMult.PlayQuestNotification("MissionComplete", myQuest, myAgent, "");
		}
		bool allDone = true;
		for (int i = 0; i < this.mainQuestList.Count; i++)
		{
			if (this.mainQuestList[i].questStatus != "Completed" && this.mainQuestList[i].questStatus != "Done")
			{
				allDone = false;
			}
		}
		if (allDone)
		{
			this.floorComplete = true;
		}
	}

	private InvItem CopyReward(InvItem reward)
	{
		InvItem invItem = new InvItem();
		invItem.invItemName = reward.invItemName;
		invItem.contents = new List<string>(reward.contents);
		invItem.ItemSetup(true);
		invItem.invItemCount = reward.invItemCount;
		return invItem;
	}

	/// <summary>
	/// A random item to give as a reward (a shopkeeper's goods).
	/// </summary>
	public string GetRewardItem(bool bigReward)
	{
		string itemName = "";
		for (int i = 0; i < 20 && (itemName == null || itemName == ""); i++)
		{
			itemName = this.gc.rnd.RandomSelect("ShopkeeperRewards", "Items");
		}
		if (itemName == null || itemName == "")
		{
			itemName = "Money";
		}
		return itemName;
	}

	/// <summary>
	/// Whether the agent can take the quest's reward without dropping it: it joins a stack the
	/// agent has, or a slot is free.
	/// </summary>
	public bool AgentHasSpaceForReward(Agent myAgent, Quest myQuest)
	{
		if (myQuest == null || myQuest.reward1 == null)
		{
			return true;
		}
		InvItem held = myAgent.inventory.FindItem(myQuest.reward1.invItemName);
		if (held != null && (held.stackable || held.invItemName == "Money"))
		{
			return true;
		}
		return myAgent.inventory.hasEmptySlot();
	}

	/// <summary>
	/// Whether this agent takes part in big quests: a player with a big quest, outside the tutorial
	/// and the home base.
	/// </summary>
	public bool CanHaveBigQuest(Agent myAgent)
	{
		if (myAgent == null || myAgent.isPlayer == 0)
		{
			return false;
		}
		if (this.gc.levelType == "Tutorial" || this.gc.levelType == "HomeBase")
		{
			return false;
		}
		return myAgent.bigQuest != null && myAgent.bigQuest != "";
	}

	/// <summary>
	/// The big quest's goal for this floor is met (the floor count reached the floor total).
	/// </summary>
	public bool CheckIfBigQuestCompleteFloor(Agent myAgent)
	{
		if (!this.CanHaveBigQuest(myAgent))
		{
			return false;
		}
		int total = myAgent.oma.bigQuestObjectCountTotal;
		return total != 255 && myAgent.oma.bigQuestObjectCount >= total;
	}

	public bool CheckIfBigQuestCompleteRun(Agent myAgent)
	{
		return this.CheckIfBigQuestCompleteRun(myAgent, false);
	}

	/// <summary>
	/// The big quest is completed for the whole run; with inProgress, whether it is still on
	/// course (completed or not failed).
	/// </summary>
	public bool CheckIfBigQuestCompleteRun(Agent myAgent, bool inProgress)
	{
		if (!this.CanHaveBigQuest(myAgent))
		{
			return false;
		}
		string status = this.gc.sessionData.bigQuestStatusGame[myAgent.isPlayer - 1];
		if (status == "QuestCompleted")
		{
			return true;
		}
		if (inProgress)
		{
			return status != "QuestFailed" && status != "QuestWaitForNextGame" && status != "QuestStartFromBeginning" && myAgent.oma.bigQuestObjectCountTotal != 255;
		}
		return false;
	}

	/// <summary>
	/// The big quest is completed for the current area.
	/// </summary>
	public bool CheckIfBigQuestCompleteTheme(Agent myAgent)
	{
		if (!this.CanHaveBigQuest(myAgent))
		{
			return false;
		}
		return this.gc.sessionData.bigQuestStatusTheme[myAgent.isPlayer - 1] == "QuestCompleted";
	}

	/// <summary>
	/// One step of a counting big quest (Withdrawal, Destruction, DeliverSlave, Cannibalize...):
	/// counted for the agent when the points belong to its big quest.
	/// </summary>
	public void AddBigQuestPoints(Agent myAgent, string pointsType)
	{
		this.AddBigQuestPoints(myAgent, null, pointsType);
	}

	public void AddBigQuestPoints(Agent myAgent, Agent otherAgent, string pointsType)
	{
		if (!this.CanHaveBigQuest(myAgent) || myAgent.oma.bigQuestObjectCountTotal == 255)
		{
			return;
		}
		if (this.BigQuestForPoints(pointsType) != myAgent.bigQuest)
		{
			return;
		}
		if (otherAgent != null && otherAgent.isPlayer != 0)
		{
			return;
		}
		bool wasComplete = this.CheckIfBigQuestCompleteFloor(myAgent);
		myAgent.oma.bigQuestObjectCount++;
		this.gc.sessionData.bigQuestCountTheme[myAgent.isPlayer - 1]++;
		if (!wasComplete && this.CheckIfBigQuestCompleteFloor(myAgent))
		{
			myAgent.completingBigQuestLevel = true;
			if (myAgent.localPlayer)
			{
				this.SpawnBigQuestCompletedText2(myAgent, false);
			}
		}
	}

	private string BigQuestForPoints(string pointsType)
	{
		switch (pointsType)
		{
			case "Withdrawal":
				return "Businessman";
			case "Destruction":
				return "Demolitionist";
			case "DeliverSlave":
				return "Slavemaster";
			case "Cannibalize":
				return "Cannibal";
			default:
				return pointsType;
		}
	}

	/// <summary>
	/// The floating "big quest done for this floor" text over the player.
	/// </summary>
	public void SpawnBigQuestCompletedText2(Agent myAgent, bool gainedLevel)
	{
		myAgent.completingBigQuestLevel = false;
		this.gc.spawnerMain.SpawnStatusText(myAgent, "BigQuestComplete", "BigQuestCompleted", "Interface");
		this.gc.audioHandler.Play(myAgent, "QuestCompleteBig");
	}

	/// <summary>
	/// The floating "big quest failed" text over the player.
	/// </summary>
	public void SpawnBigQuestFailedText2(Agent myAgent, bool gainedLevel)
	{
		myAgent.failingBigQuestLevel = false;
		this.gc.spawnerMain.SpawnStatusText(myAgent, "BigQuestFailed", "BigQuestFailed", "Interface");
		this.gc.audioHandler.Play(myAgent, "QuestFail");
	}
}
