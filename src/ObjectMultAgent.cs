using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// The networked record of an agent (agent.oma / agent.objectMultAgent): the values the server owns and the clients
/// read (SyncVars in Unity's networking, set on the server through their Network* setters), the session values the
/// host hands a joining player, the player's identity check, and the lists of what this player is sent.
/// </summary>
public partial class ObjectMultAgent : NetworkBehaviour
{
	public GameController gc;
	public Agent agent;

	// Session values the host gives a joining player's agent.
	public string serverVersion = "";
	public string randomSeedLetter = "";
	public int randomSeedNum;
	public string gameCode = "";
	public int clientDifficulty;
	public int curLevel = -1;
	public int curLevelEndless;
	public int levelFeeling;
	public int levelType;
	public int levelTheme;
	public bool hasTracks;
	public bool pvp;
	public bool quickGame;
	public int continues;
	public bool serverInitiallyFull;
	public bool notReadyToEnterLevel;
	public bool hostPlayer;

	// The player's identity, told to the server and shown to every client.
	public string playerUniqueID = "";
	public int playerUniqueNum;
	public ulong steamID;
	public bool gdkPlayer;

	// State of the agent the clients follow.
	public bool _dead;
	public bool _ghost;
	public bool _tripped;
	public bool _underWater;
	public bool _secretWerewolf;
	public bool finishedLevel;
	public bool hidden;
	public bool mindControlled;
	public bool superSpecialAbility;
	public bool bodyGuarded;
	public bool guardTarget;
	public bool assassinTarget;
	public bool assassinTargetExtra;
	public bool rioter;
	public bool secretShapeShifter;
	public bool mustBeGuilty;
	public bool shookDown;
	public bool rescuingForQuest;
	public bool hasQuestItem;
	public int questNum = -1;
	public bool hasKey;
	public bool hasSafeCombination;
	public bool hasMayorBadge;
	public bool hasCourierPackage;
	public bool holdsBikePrototype;
	public bool cantDoMoreTasks;
	public bool combatCanSee;
	public bool didAsk;
	public bool offeredDrink;
	public bool offeredOfficeDrone;
	public bool diminutive;
	public bool defaultSwimming;
	public bool effectsOnSpawn;
	public bool explosiveStimulatorRunning;
	public int relPlayer2;
	public int relPlayer3;
	public int relPlayer4;
	public int sittingDir;
	public int securityType;
	public int modProtectsProperty = AgentMod.ProtectsProperty.None;
	public int defaultGoalCode;
	public int equippedSpecialAbility;
	public int healthMax;
	public int startingHeadPiece;
	public int bigQuestObjectCount;
	public int bigQuestObjectCountTotal;
	public string bigQuestTarget1 = "";
	public string bigQuestTarget2 = "";
	public int bodyColor;
	public int hairColor;
	public int legsColor;
	public int skinColor;
	public string bodyType = "";
	public Vector3 multPos;

	// What this player's client is currently sent (refreshed around the player it follows).
	public List<ObjectReal> currentObjects = new List<ObjectReal>();
	public List<NetworkInstanceId> currentObjectIDs = new List<NetworkInstanceId>();
	public List<Agent> currentAgents = new List<Agent>();
	public List<NetworkInstanceId> currentAgentIDs = new List<NetworkInstanceId>();
	public List<Item> currentItems = new List<Item>();
	public List<NetworkInstanceId> currentItemIDs = new List<NetworkInstanceId>();

	// Distance around the followed player within which objects are sent to a client.
	public float visibilityRange = 20f;

	private void Awake()
	{
		this.gc = GameController.gameController;
		this.FindAgent();
	}

	private void Start()
	{
		if (this.gc == null)
		{
			this.gc = GameController.gameController;
		}
		this.FindAgent();
	}

	private void FindAgent()
	{
		if (this.agent == null)
		{
			this.agent = base.GetComponent<Agent>();
		}
	}

	public bool secretWerewolf
	{
		get
		{
			return this._secretWerewolf;
		}
		set
		{
			this._secretWerewolf = value;
		}
	}

	// Network* setters: the server's assignment, which marks the value for sending.
	public string NetworkserverVersion
	{
		get
		{
			return this.serverVersion;
		}
		set
		{
			base.SetSyncVar(value, ref this.serverVersion, 1u);
		}
	}

	public string NetworkrandomSeedLetter
	{
		get
		{
			return this.randomSeedLetter;
		}
		set
		{
			base.SetSyncVar(value, ref this.randomSeedLetter, 2u);
		}
	}

	public int NetworkrandomSeedNum
	{
		get
		{
			return this.randomSeedNum;
		}
		set
		{
			base.SetSyncVar(value, ref this.randomSeedNum, 4u);
		}
	}

	public string NetworkgameCode
	{
		get
		{
			return this.gameCode;
		}
		set
		{
			base.SetSyncVar(value, ref this.gameCode, 8u);
		}
	}

	public string NetworkbigQuestTarget1
	{
		get
		{
			return this.bigQuestTarget1;
		}
		set
		{
			base.SetSyncVar(value, ref this.bigQuestTarget1, 16u);
		}
	}

	public string NetworkbigQuestTarget2
	{
		get
		{
			return this.bigQuestTarget2;
		}
		set
		{
			base.SetSyncVar(value, ref this.bigQuestTarget2, 32u);
		}
	}

	public string NetworkbodyType
	{
		get
		{
			return this.bodyType;
		}
		set
		{
			base.SetSyncVar(value, ref this.bodyType, 64u);
		}
	}

	public Vector3 NetworkmultPos
	{
		get
		{
			return this.multPos;
		}
		set
		{
			base.SetSyncVar(value, ref this.multPos, 128u);
		}
	}

	/// <summary>This agent became this machine's player: it is marked local, and the host's retry loop can stop.</summary>
	public override void OnStartLocalPlayer()
	{
		this.FindAgent();
		if (this.agent == null)
		{
			return;
		}
		this.agent.localPlayer = true;
		this.agent.startedLocalPlayer = true;
		if (this.gc != null && !this.gc.serverPlayer && this.gc.playerAgent != this.agent)
		{
			this.gc.CreateMultPlayerAgent(base.gameObject, 1);
		}
	}

	/// <summary>A remote player's agent takes the identity the server got from that player.</summary>
	public void SetIdentity()
	{
		this.FindAgent();
		if (this.playerUniqueID != "")
		{
			this.agent.playerUniqueID = this.playerUniqueID;
		}
		if (this.playerUniqueNum != 0)
		{
			this.agent.playerUniqueNum = this.playerUniqueNum;
		}
		if (this.steamID != 0UL)
		{
			this.agent.steamID = this.steamID;
		}
		this.agent.gdkPlayer = this.gdkPlayer;
	}

	/// <summary>
	/// A joining player tells the host who it is and the password it joined with. A banned player or a wrong password
	/// is disconnected; otherwise the agent is verified and the player told so.
	/// </summary>
	[Command]
	public void CmdTellServerMyIdentity(string playerUniqueID, int playerUniqueNum, string xID, ulong steamID, bool gdkPlayer)
	{
		this.FindAgent();
		NetworkManagerB nmB = this.gc.networkManagerB;
		int slot = this.agent.playerColor - 1;
		bool banned = this.gc.sessionDataBig.banList.Contains(playerUniqueID) || (steamID != 0UL && this.gc.sessionDataBig.banList2.Contains(steamID));
		if (slot >= 0 && slot < nmB.networkConnectionList.Count && nmB.networkConnectionList[slot] != null && this.gc.sessionDataBig.banList.Contains(nmB.networkConnectionList[slot].address))
		{
			banned = true;
		}
		bool wrongPassword = !string.IsNullOrEmpty(nmB.savedMatchPassword) && xID != nmB.savedMatchPassword;
		if (banned || wrongPassword)
		{
			Debug.Log("Refused player " + playerUniqueID + (banned ? " (banned)" : " (wrong password)"));
			if (slot >= 0 && slot < nmB.networkConnectionList.Count)
			{
				nmB.DisconnectReal(slot);
			}
			return;
		}
		this.playerUniqueID = playerUniqueID;
		this.playerUniqueNum = playerUniqueNum;
		this.steamID = steamID;
		this.gdkPlayer = gdkPlayer;
		this.SetIdentity();
		this.agent.verifiedAgent = true;
		if (slot >= 0 && slot < nmB.verifiedList.Count)
		{
			nmB.verifiedList[slot] = true;
		}
		this.CallTargetIdentityVerified(base.connectionToClient);
	}

	[TargetRpc]
	public void TargetIdentityVerified(NetworkConnection targetConnection)
	{
		this.gc.networkManagerB.clientVerified = true;
	}

	/// <summary>The host's own player starts on the clients (ObjectMult carries the message).</summary>
	public void CallRpcDoOnStartHost()
	{
		this.FindAgent();
		if (this.agent != null && this.agent.objectMult != null)
		{
			this.agent.objectMult.CallRpcDoOnStartHost();
		}
	}

	/// <summary>Rebuilds what this player is sent: the objects, agents and items around the player it follows.</summary>
	public void RefreshAll()
	{
		this.FindAgent();
		Agent followedAgent = this.FollowedAgent();
		this.currentObjects.Clear();
		this.currentObjectIDs.Clear();
		this.currentAgents.Clear();
		this.currentAgentIDs.Clear();
		this.currentItems.Clear();
		this.currentItemIDs.Clear();
		if (this.gc == null || followedAgent == null)
		{
			return;
		}
		Vector2 center = followedAgent.tr.position;
		for (int i = 0; i < this.gc.objectRealList.Count; i++)
		{
			ObjectReal objectReal = this.gc.objectRealList[i];
			if (objectReal != null && Vector2.Distance(center, objectReal.tr.position) <= this.visibilityRange)
			{
				this.currentObjects.Add(objectReal);
				this.currentObjectIDs.Add(objectReal.objectNetID);
			}
		}
		for (int j = 0; j < this.gc.agentList.Count; j++)
		{
			Agent otherAgent = this.gc.agentList[j];
			if (otherAgent != null && (otherAgent.isPlayer != 0 || Vector2.Distance(center, otherAgent.tr.position) <= this.visibilityRange))
			{
				this.currentAgents.Add(otherAgent);
				this.currentAgentIDs.Add(otherAgent.objectNetID);
			}
		}
		for (int k = 0; k < this.gc.itemList.Count; k++)
		{
			Item item = this.gc.itemList[k];
			if (item != null && Vector2.Distance(center, item.tr.position) <= this.visibilityRange)
			{
				this.currentItems.Add(item);
				this.currentItemIDs.Add(item.objectNetID);
			}
		}
	}

	/// <summary>The player's camera changed whom it follows (Updater runs this while the agent's flag is set).</summary>
	public void UpdateNetworkVisibilityPlayer()
	{
		this.RefreshAll();
		if (this.agent != null)
		{
			this.agent.updateNetworkVisibilityPlayer = false;
		}
	}

	/// <summary>The agent this player's camera follows: another player's when it switched to one, else its own.</summary>
	private Agent FollowedAgent()
	{
		NetworkVisibilityPlayer networkVisibilityPlayer = base.GetComponent<NetworkVisibilityPlayer>();
		if (networkVisibilityPlayer != null && networkVisibilityPlayer.followedPlayerColor != 0 && this.gc != null)
		{
			for (int i = 0; i < this.gc.playerAgentList.Count; i++)
			{
				if (this.gc.playerAgentList[i].playerColor == networkVisibilityPlayer.followedPlayerColor)
				{
					return this.gc.playerAgentList[i];
				}
			}
		}
		return this.agent;
	}
}
