using System.Collections.Generic;
using Steamworks;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// ObjectMult's state: the agent it relays for, the join-time retrieval flags, the end-of-frame batches (walls,
/// equipment) and the per-player flags the host keeps on its own player's ObjectMult.
/// </summary>
public partial class ObjectMult : ObjectMultPlayfield
{
	public Agent agent;
	public ObjectMultAgent oma;

	// Combat and control state read by the agent's code.
	public Agent gettingBitByAgent;
	public bool chargingSpecialLunge;
	public bool chargingSpecialCharge;
	public bool clientHasControl;
	public bool givingClientControl;
	public Coroutine giveClientControlCoroutine;
	public Coroutine operatingFailSafe;
	public Vector3 tempTeleportOldPos;

	// Equipment changes are sent once at the end of the frame, the last of each kind winning.
	public bool equipSfx;
	public InvItem endOfFrameWeapon;
	public InvItem endOfFrameArmor;
	public InvItem endOfFrameArmorHead;

	// Walls destroyed in one frame are sent together.
	public List<Vector2> destroyingWallsPos = new List<Vector2>();
	public List<Vector3> destroyingWallsObjectPos = new List<Vector3>();
	public bool destroyingWallsBurntDown;
	public bool destroyingWallsMakeNoise;
	public Agent destroyingWallsAgentBody;
	public bool destroyingWallsEndOfFrame;
	public float timeDestroyingWallsEndOfFrame;

	// A joining client's retrieval of the level state and the quests.
	public bool gotGameState;
	public bool gotReadyForObjects;
	public bool gotPlayerReady;
	public bool gotLoadLevelStuff3;
	public bool gotLoadLevelStuff4;
	public bool gotLoadLevelStuff5;
	public bool setupRetrieveLoadLevelStuff3;
	public bool setupRetrieveLoadLevelStuff4;
	public bool retrievedLoadLevelStuff;
	public bool gotAllQuests;
	public int totalQuests;
	public int questsRetrieved;
	public int questsRetrievedStarting;
	public bool[] retrievedQuestGiver;
	public bool[] retrievedQuestEnder;
	public bool[] retrievedQuestTarget1;
	public bool[] retrievedQuestTarget2;
	public bool[] retrievedQuestTarget3;

	// Level flow, kept on the host's own player's ObjectMult.
	public bool allDead;
	public bool finishedLevelAll;
	public bool startedWaitForEveryoneToFinishLevelTimeout;
	public bool waitingForClientCharacterSelection;
	public List<Agent> pauseEndLevelCountdowns = new List<Agent>();
	public string setNewChar1 = "";
	public string setNewChar2 = "";
	public string setNewChar3 = "";
	public string setNewChar4 = "";
	public bool didSetRelPlayer2;
	public bool didSetRelPlayer3;
	public bool didSetRelPlayer4;

	// Seconds without a ping after which the host drops a client.
	public float timeLimitForPing = 20f;
	public List<CSteamID> steamFriendList = new List<CSteamID>();

	protected override void Awake()
	{
		base.Awake();
		this.FindAgentParts();
	}

	protected override void Start()
	{
		base.Start();
		this.FindAgentParts();
	}

	/// <summary>
	/// Finds the agent and its other network parts on this object (the agent finds this relay and its record itself,
	/// through its objectMult and oma getters).
	/// </summary>
	private void FindAgentParts()
	{
		if (this.agent == null)
		{
			this.agent = base.GetComponent<Agent>();
		}
		if (this.oma == null)
		{
			this.oma = base.GetComponent<ObjectMultAgent>();
		}
		if (this.agent == null)
		{
			return;
		}
		if (this.agent.networkTransform == null)
		{
			this.agent.networkTransform = base.GetComponent<NetworkTransform>();
		}
	}
}
