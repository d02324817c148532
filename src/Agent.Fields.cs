/*
 * Holds an agent's state as plain public fields grouped by concern, plus a few properties that do
 * work when read or written. The four life flags (dead, ghost, underWater, tripped) keep a local
 * value that their getters return, and their setters also copy the value into the ObjectMultAgent
 * record when the setter's conditions hold. The health and skill bars and the two network
 * components are looked up lazily and cached in private fields, so the first read pays for the
 * lookup and later reads reuse it. Every list is created with the object, so a fresh agent's lists
 * are empty rather than null.
 */
using System.Collections.Generic;
using Light2D;
using Pathfinding;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Agent's state. Most of it is copied to and from SessionData between levels, set by the
/// spawner, or kept up to date by the per-frame updates and the brain.
/// </summary>
public partial class Agent
{
	// Identity and player slot.
	public int agentID;
	public bool isDummy;
	public bool isBackup;
	public bool objectAgent;
	/// <summary>
	/// isPlayer is an int, not a flag. The slave-owner code treats 0 as a non-player, and
	/// BorrowMoney uses the value as an index into gc.sessionData.debtAmount, so a player's value
	/// has to be a valid slot in that array.
	/// </summary>
	public int isPlayer;
	public int playerColor;
	public bool localPlayer;
	public bool startedLocalPlayer;
	public bool didStartReal;
	public string agentName = "";
	public string agentRealName = "";
	public string agentOriginalName = "";
	public string firstName = "";
	public string lastName = "";
	public string gender = "";
	public string description = "";
	/// <summary>
	/// Starts as "Keyboard" rather than empty, so an agent that is never given a controller still
	/// reports a type.
	/// </summary>
	public string controllerType = "Keyboard";
	public string controllerTypeSpecific = "";
	public string playerUniqueID = "";
	public string playerUniqueIDLocal = "";
	public int playerUniqueNum;
	public ulong steamID;
	public bool gdkPlayer;
	public int clientPing;
	public bool sentJoinedGame;
	public int quitOnLevel;
	public bool clientQuitting;
	public bool clientBeingKicked;
	public bool clientBeingBanned;
	public bool multExitedLevel;
	public bool mult_NotPlayer;
	public bool inactivePlayer;
	public bool verifiedAgent;
	public bool readyToEnterLevel;
	public bool retrievedAllData;
	public bool dontRetrieveSessionData;
	public bool justStartedGameClient;
	public int npcFromPreviousLevel;
	public bool recyclingAgent;
	public bool initializingForPool;
	public bool dirtyObject;
	public bool agentActive;
	/// <summary>
	/// The player's own menu sets this to "Kick" or "Ban". While it holds either value,
	/// PressedButton2 treats any button text it does not recognise as a player's unique id and
	/// passes it to KickPlayer, which bans when the value is "Ban".
	/// </summary>
	public string personalObjectButtonsType = "";
	// Every agent has one (its look: the eye colour comes back from it when mind control ends);
	// a custom character's is its saved data.
	public SaveCharacterData customCharacterData = new SaveCharacterData();
	public bool canHaveSuperSpecialAbility;
	public int clientTeamSize;
	public int clientOtherTeamSize;

	// Components and child parts (found in Awake).
	public Relationships relationships;
	public StatusEffects statusEffects;
	public InvDatabase inventory;
	public SkillPoints skillPoints;
	public AgentInteractions agentInteractions;
	public Brain brain;
	public BrainUpdate brainUpdate;
	public GoalDetails goalDetails;
	public PathfindingAI pathfindingAI;
	public Combat combat;
	public Melee melee;
	public Gun gun;
	public Seeker pathSeeker;
	public SimpleSmoothModifier simpleSmoothModifier;
	public Rigidbody2D rigidBody2D;
	public CircleCollider2D agentCollider;
	public Collider2D myCollider2D;
	public NetworkVisibility2 networkVisibility2;
	public AgentSecurityBeams agentSecurityBeams;
	public NetworkTransform networkTransform;
	public AgentHitbox agentHitboxScript;
	public GameObject agentHitboxGo;
	public GameObject agentColliderNormalGo;
	public GameObject agentColliderDeadGo;
	public BoxCollider2D agentColliderNormal;
	public BoxCollider2D agentColliderDead;
	public Rigidbody2D agentColliderNormalRb;
	public Rigidbody2D agentColliderDeadRb;
	public CircleCollider2D dangerDetector;
	public CircleCollider2D wallDestroyDetectorCollider;
	public WallDestroyDetector wallDestroyDetector;
	public Transform agentSpriteContainer;
	public Transform agentMouseBoxTr;
	public AgentMouseBox agentMouseBoxNormal;
	public AgentMouseBox agentMouseBoxDead;
	public Rigidbody2D agentMouseBoxNormalRb;
	public Rigidbody2D agentMouseBoxDeadRb;
	public InteractionHelper interactionHelper;
	public BoxCollider2D agentItemCollider;
	public Rigidbody2D agentItemColliderRb;
	public Transform agentItemColliderTr;
	public GameObject depthMask;
	public Transform agentHelperTr;
	public LightSprite rogueLight;
	public WholeBody wholeBody;
	public GameObject playerIdentifier;
	public Transform playerIdentifierTr;
	public Transform agentSpriteTransform;
	public Transform agentHeadTransform;
	public Transform agentHeadTransformWB;
	public Animator agentSpriteAnimator;
	public GameObject extraLight;
	public GameObject targetImage;
	public Target target;

	// Interface (players).
	public MainGUI mainGUI;
	public WorldSpaceGUI worldSpaceGUI;
	public AgentCamera agentCamera;
	public AgentHealthBar agentHealthBar;
	public bool agentHealthBarIsActive;
	public OperatingBar operatingBar;
	public PlayerIndicator playerIndicator;
	public SpecialAbilityIndicator specialAbilityIndicator;
	public float cantShowHealthBar;

	// Senses and movement.
	public float LOSRange;
	public float LOSCone;
	public float hearingRange;
	public float hardToSeeFromDistance = 1f;
	public float rotationThreshold;
	public float lerpRateRot;
	public bool lightingTypeMedNon;
	public bool hasLight;
	public bool checkedRogueVision;
	public bool hasRogueVision;
	public bool rogueVisionInvisible;
	public bool invisible;
	public int oldLightAlpha;
	public bool onCameraOnce;
	public bool onCameraOnce2;
	public bool wasOnCamera;
	public bool reenabledRendererHead;
	public bool reenabledRendererArm1;
	public bool reenabledRendererArm2;
	public bool reenabledRendererLeg1;
	public bool reenabledRendererLeg2;
	public bool updateNetworkVisibilityPlayer;
	public float curPosX;
	public float curPosY;
	public Vector2 curPosLateUpdate;
	public Vector2 originalLocation;
	public int startingAngle;
	/// <summary>
	/// playerDir starts as "S" while startingDir starts empty, so a newly built agent already has a
	/// facing in playerDir.
	/// </summary>
	public string startingDir = "";
	public string playerDir = "S";
	public int influenceAngle;
	public int syncAngle;
	public bool walking;
	public bool multWalking;
	public bool tempRun;
	public bool alwaysRun;
	public int specialWalkSpeed;
	public bool tempDontMove;
	public bool tempDontMoveIncludingPlayer;
	public Coroutine tempDontMoveCoroutine;
	public bool onIce;
	public bool overHole;
	public bool jumped;
	public bool stomping;
	public bool stomping2;
	public bool teleporting;
	public bool toiletTeleporting;
	public bool useQuickEscapeTeleporter;
	public bool enteringBuilding;
	public int doorStuck;
	public Vector3 mostRecentLandPos2;
	public bool clientRecentlyLandedOnLand;
	public bool clientRecentlyLandedOnWater;
	public bool testingNewClientLerps;
	public bool testingNewWallDestroy;
	public Vector2 previousPositionMindControlled;
	public bool bulletsCanPass;
	public bool meleeCanPass;

	// Stats.
	public float health;
	public float healthMax;
	public float currentHealth;
	public float healthBeforeKnockout;
	public bool settingNewHealth;
	public int strength;
	public int strengthMax;
	public int strengthStatMod;
	public int strengthStatDefault;
	public int enduranceStatMod;
	public int enduranceStatDefault;
	public int accuracyStatMod;
	public int accuracyStatDefault;
	public int speedStatMod;
	public int speedStatDefault;
	public int speedMax;
	public int critChance;
	public int modMeleeSkill;
	public int modGunSkill;
	public int modToughness;
	public int modVigilant;
	public int modLeashes;
	public bool normalEndurance;
	public bool halfEndurance;
	public bool halfEndurancePlus;
	public bool halfEndurancePlus2;
	public bool halfEndurancePlus3;
	public bool setupStats;
	public bool currentlySettingUpStats;
	public bool setInitialCategories;
	public string category1 = "";
	public string category2 = "";
	public string category3 = "";
	public string specialAbility = "";
	public float timeSinceLastTookDrugs;

	// Traits copied from and to the session data.
	public bool zombified;
	public bool customZombified;
	public bool zombieWhenDead;
	public bool loud;
	public bool shapeShifter;
	public bool secretShapeShifter;
	public bool inhuman;
	public bool beast;
	public bool enforcer;
	public bool firefighter;
	public bool fightsFires;
	public bool shirtless;
	public bool pantsless;
	public bool scary;
	public bool scary2;
	public bool ownersNotHostile;
	public bool bigCollider;
	public bool hasMindControl;
	public bool bodyguardedWantsRevenge;
	public bool feelingLucky;
	public bool feelingUnlucky;
	public bool confused;
	public bool diminutive;
	public bool upperCrusty;
	public bool aboveTheLaw;
	public bool copsDontCare;
	public bool enslavedByPlayer;
	public bool mutinous;
	public bool preventsMindControl;
	public bool preventStatusEffects;
	public bool wontFlee;
	public bool mustFlee;
	public bool originalWerewolf;
	public bool cannotSecretHate;
	public bool killerRobot;
	public bool butlerBot;
	public bool copBot;
	public bool barrelMonkey;
	public bool isMayor;
	public bool guardingMayor;
	public bool hologram;
	public float hologramTime;
	public bool clonedAgent;
	public bool mechEmpty;
	public bool mechFilled;
	public int mechTiedToPlayer;

	// Life and death.
	public bool trippedLocal;
	public bool knockedOut;
	public bool knockedOutLocal;
	public float knockedOutTime;
	public bool sleepKnockedOut;
	public bool fakeDead;
	public bool justDied;
	public bool justDied2;
	public bool diedOnClient;
	public bool killedOnClient;
	public float deadTime;
	public bool deadFiveSeconds;
	public bool disappeared;
	public bool disappearedArcade;
	public bool bodyVanished;
	public bool gibbed;
	public bool resurrect;
	public bool quickResurrect;
	public bool fullHealthAfterResurrect;
	public bool suicided;
	public bool suiciding;
	public bool fellInHole;
	public bool fellInHoleLocal;
	public bool fellInHoleWhileDead;
	public bool arrested;
	public bool frozen;
	public bool dizzy;
	public bool electrocuted;
	public bool enraged;
	public bool transforming;
	public bool wasTransforming;
	public bool possessing;
	public bool wasPossessing;
	public bool wasPossessed2;
	public bool beingPossessed;
	public bool possessingChanging;
	public bool possessingAndDestroying;
	public Agent formerPossessor;
	public bool outOfControl;
	public bool clientOutOfControl;
	public bool shrunk;
	public bool underBox;
	public bool slippedOnBananaPeel;
	public float tranqTime;
	public Agent tranqer;
	public int cannibalizedAmount;
	public bool cantCannibalize;
	public int bloodTaken;
	public bool bloodyMessed;
	public string deathMethod = "";
	public string deathMethodItem = "";
	public string deathMethodObject = "";
	public string deathKiller = "";
	public float oozeTime;
	public float pause;
	public float justKnocked;
	public float recentlyKnockedBack;
	public float timeSinceSpawn;
	public bool justSpawned;
	public bool justSpawnedFourPlayer;
	public bool spawnedInChunk;
	public bool recentlyAddedStatusEffect;
	public bool tickEndDamageFromClient;
	public bool spawnedExplosion;
	public bool hasObjectAgentFire;
	public bool onFireServer;

	// Level progress.
	public bool finishedLevel;
	public bool finishedLevelImmediate;
	public bool finishedLevelImmediateMult;
	public bool reachedExit;
	public bool canGoBetweenLevels;
	public bool addedEndLevelTrait;
	public bool usingAugmentationBooth;
	public bool stopTime;
	public bool completingBigQuestLevel;
	public bool failingBigQuestLevel;
	public string bigQuest = "";
	public int bigQuestObjectCountTotalTemp;
	public bool clientSpawnedAssassins;
	public int changeElectionPoints;
	public int changeElectionPoints2;
	public int changeElectionPoints3;
	public int changeElectionPoints4;
	public bool missionElectionBonus;
	public bool teleportToOptionalQuest;
	public int teleportQuestNum;
	public bool cameFromFakeStreaming;
	public bool fakeStreaming;

	// Spawn data (copied from the spawner).
	public int initialStartingChunk;
	public int initialOwnerID;
	public int ownerID;
	public int curChunk;
	public int startingChunkWander;
	public Chunk startingChunkWanderReal;
	public string chunkFunctionType = "";
	public int patrolNum;
	public string extraVarString = "";
	public string extraVarString2 = "";
	public string extraVarString3 = "";
	/// <summary>
	/// extraVarString4 is the line an agent speaks when its "TalkAgent" button is pressed.
	/// </summary>
	public string extraVarString4 = "";
	public bool important;
	public string scenarioChoice = "";
	public bool warZoneAgent;
	public int gang;
	public int formerGang;
	public int gangMugging;
	/// <summary>
	/// Starts at -1 instead of the int default of 0, as opponentID and copBotAccosting also do.
	/// </summary>
	public int doingMugging = -1;
	public bool gangLeader;
	public bool hasMugged;
	/// <summary>
	/// A non-zero prisoner value keeps the agent out of a bartender's round of drinks.
	/// </summary>
	public int prisoner;
	public int prisonEscape;

	// Goals, jobs and AI state.
	public string defaultGoal = "";
	public goalType defaultGoalCode;
	public string previousDefaultGoal = "";
	public goalType previousDefaultGoalCode;
	public string mostRecentGoal = "";
	public goalType mostRecentGoalCode;
	public byte mostRecentGoalByte;
	/// <summary>
	/// job and jobCode hold the same job, once as a string and once as a jobType. OrderFollow
	/// writes both, and changing only one leaves the two disagreeing.
	/// </summary>
	public string job = "";
	public jobType jobCode;
	public string jobBig = "";
	public jobType jobBigCode;
	public bool jobTransitioning;
	public int pathing;
	public string curTraversable = "";
	public bool runBackToPosition;
	public bool retreatIndoorsCheck;
	public bool retreatedIndoors;
	public bool retreatedDesperate;
	public Vector3 finalDestPosition;
	public Vector3 previousFinalDestPosition;
	/// <summary>
	/// A Vector3 cannot be null, so this flag is what says whether finalDestPosition is in use.
	/// OrderFollow drops the destination by setting the flag to false.
	/// </summary>
	public bool hasFinalDestPosition;
	public PlayfieldObject finalDestObject;
	public bool hasFinalDestObject;
	public bool newTargetPosition;
	public bool inCombat;
	public bool inFleeCombat;
	public bool inCombatRecently;
	public float inCombatRecentlyTime;
	public bool isBattling;
	public bool battlingBeforeTrip;
	public bool hasFled;
	public bool fleeDontMakeNoise;
	public bool noEnforcerAlert;
	public bool dontHate;
	public float attackCooldown;
	public bool specialAbilityAttack;
	public bool chargingForward;
	public int investigation;
	public bool investigatingCrime;
	public float crimeInvestigationTime;
	public Vector2 investigatePosition;
	public Agent investigationTarget;
	public bool sleeping;
	public bool cantSleep;
	public bool dancing;
	public bool sitAndListenToJoke;
	public bool walkingToPlayerFirstTime;
	public bool alwaysActiveWanderFar;
	public bool dontLeavePost;
	public bool guardSequence;
	public bool guardTargetKill;
	public Bed chosenBed;
	public Chair chosenChair;
	public BarStool chosenBarStool;
	public ObjectReal assignedObjectReal;
	public NetworkInstanceId assignedObjectRealID;
	public PlayfieldObject assignedObject;
	public Agent assignedAgent;
	public Vector2 assignedPos;
	public EventTriggerFloor assignedEventTrigger;
	/// <summary>
	/// When "GetElectionResults" is pressed, this trigger's state moves to announcing the winner.
	/// If it is null, that button changes nothing.
	/// </summary>
	public EventTriggerFloor assignedEventTrigger2;
	public PlayfieldObject interest;
	public PatrolPoint patrolPointInterest;
	public List<ObjectReal> objectRealCheckList = new List<ObjectReal>();
	public bool checkUseWithItemsAgain;
	public bool glowDirty;
	public List<InvItem> prevItemList = new List<InvItem>();
	public List<InvItem> prevItemList2 = new List<InvItem>();
	public List<InvItem> prevItemList3 = new List<InvItem>();
	public List<InvItem> prevItemList4 = new List<InvItem>();

	// Other agents.
	public Agent employer;
	public bool hasEmployer;
	public Agent formerEmployer;
	public bool hasFormerEmployer;
	public Agent previousEmployer;
	public bool hasPreviousEmployer;
	public int killsForEmployer;
	public Agent following;
	public bool hasFollowing;
	public int followingNum;
	public Agent opponent;
	public bool hasOpponent;
	public int opponentID = -1;
	public Agent previousOpponent;
	public bool hasPreviousOpponent;
	public Agent justHitByAgent;
	public bool hasJustHitByAgent;
	public Agent justHitByAgent2;
	public bool justHitByAgent3;
	public bool setInitialJustHitByAgent;
	public Agent justHitByAgentClientMindControl;
	public Agent arrestingAgent;
	public bool hasArrestingAgent;
	public Agent gettingArrestedByAgent;
	public bool hasGettingArrestedByAgent;
	public bool hasGettingBitByAgent;
	public Agent bitingAgent;
	public bool hasBitingAgent;
	public Agent bitingTarget;
	public bool hasBitingTarget;
	public Agent cannibalizingTarget;
	public bool hasCannibalizingTarget;
	public Agent stealingFromAgent;
	public bool hasStealingFromAgent;
	public PlayfieldObject goGettingTarget;
	public bool hasGoGettingTarget;
	public Agent protectingAgent;
	public bool hasProtector;
	public Agent mindControlAgent;
	public Agent recentMindControlAgent;
	public Agent recentMindControlAgentInHole;
	public bool mindControlling;
	public string mindControlRel = "";
	public float mindControlHate;
	public bool justHypnotized;
	public bool justUnderMindControl;
	public Agent justUnderMindControlAgent;
	public bool haterated;
	public Agent zombieSpiritAgent;
	public Agent zombifiedByAgent;
	public Agent shookDownAgent;
	public int shakedownAmount;
	/// <summary>
	/// Starts at -1, and a cop bot's search of the player puts it back to -1 once the search is
	/// done.
	/// </summary>
	public int copBotAccosting = -1;
	public int challengedToFight;
	public int challengedToFightAgentID;
	public Agent challengedToFightAgent;
	public bool cantChallengeToFight;
	/// <summary>
	/// slaveOwners (on the slave) and slavesOwned (on the owner) record the same link from its two
	/// ends. ChangeSlaveOwner edits both lists together, so the two sides agree after every change
	/// made there.
	/// </summary>
	public List<Agent> slaveOwners = new List<Agent>();
	public List<Agent> formerSlaveOwners = new List<Agent>();
	public List<Agent> slavesOwned = new List<Agent>();
	public bool slaveWantsToExit;
	public List<Agent> gangMembers = new List<Agent>();
	public List<Agent> sawBiteList = new List<Agent>();
	public List<Agent> tattledOnAgents = new List<Agent>();
	public ObjectReal hoistingObject;
	public bool isHoisting;
	public InvItem interactingUsingItem;
	public bool isOperating;
	public bool justFinishedOperating;

	// Quests.
	public Quest questGiverQuest;
	public bool hasQuestGiverQuest;
	public Quest questEnderQuest;
	public bool hasQuestEnderQuest;
	public Quest rescueForQuest;
	public Quest killForQuest;
	public Quest curQuest;
	public bool isQuestObject;
	public bool hasSecretKiller;
	public bool stoleStuff;
	public bool didShopDrops;
	public bool mustSpillMoney;
	public int needFootball;
	public bool startedDeliveries;

	// Special abilities and items.
	public bool hasSpecialAbilityArm2;
	/// <summary>
	/// Before a shop opens, this flag is checked together with specialInvDatabase being non-null.
	/// If either check fails, the player hears "CantDo" and no shop opens.
	/// </summary>
	public bool hasSpecialInvDatabase;
	public bool hasDangerMajorMinor;
	public bool dangerWasEnabled;
	public relStatus? identifierRel;

	// Jobs the bodyguarded musician's needs give (AgentUpdate).
	public string bodyguardedNeed = "";
	public float bodyguardedNeedTime;
	public int bodyguardedNeedNumber;
	public int bodyguardedNeedsTotal;
	public float bodyguardedAnnoyThresholdTime;
	public bool bodyguardedFilledNeed;
	public bool bodyguardedSecondWarning;
	public int bodyguardedDisobey;
	public int bodyguardedReward;
	public List<string> bodyguardedCompleted = new List<string>();
	public float bodyguardedFanTime;
	public float bodyguardedFanTimeWindow;
	public float bodyguardedFanTimeWindow2;
	public bool bodyguardedSetNonFans;
	public bool becameFan;
	public bool noRecognizeMusician;

	// Firefighter quest arsonist (AgentUpdate).
	public int needArsonist;
	public float needArsonistTime;
	public float arsonistAppearance;
	public bool arsonist;
	public bool activeArsonist;
	public bool formerArsonist;
	public float fireChunkTime;

	// Werewolf awareness and cleaning (AgentUpdate).
	public float timeSinceWerewolfAlert;
	public float timeSinceCleaned;
	public bool spawnedAnotherButlerBot;
	public bool settingRelsLate;

	// Life state mirrored into the network record. On the server the synced backing values in
	// oma follow every change; clients keep their own value here (AgentUpdate reads oma._dead on
	// the server and dead on clients).
	private bool deadLocal;
	private bool ghostLocal;
	private bool underWaterLocal;
	private bool trippedLocal2;

	public bool dead
	{
		get
		{
			return this.deadLocal;
		}
		set
		{
			// The local value is written first, so it changes even when no ObjectMultAgent is
			// found.
			this.deadLocal = value;
			// The copy into oma happens only when that component exists and either gc is null or
			// its serverPlayer flag is set. Otherwise the value stays local. Reading oma here
			// triggers its lazy GetComponent on first use.
			if (this.oma != null && (this.gc == null || this.gc.serverPlayer))
			{
				this.oma._dead = value;
			}
		}
	}

	public bool ghost
	{
		get
		{
			return this.ghostLocal;
		}
		set
		{
			this.ghostLocal = value;
			if (this.oma != null && (this.gc == null || this.gc.serverPlayer))
			{
				this.oma._ghost = value;
			}
		}
	}

	public bool underWater
	{
		get
		{
			return this.underWaterLocal;
		}
		set
		{
			this.underWaterLocal = value;
			if (this.oma != null && (this.gc == null || this.gc.serverPlayer))
			{
				this.oma._underWater = value;
			}
		}
	}

	public bool tripped
	{
		get
		{
			return this.trippedLocal2;
		}
		set
		{
			this.trippedLocal2 = value;
			if (this.oma != null && (this.gc == null || this.gc.serverPlayer))
			{
				this.oma._tripped = value;
			}
		}
	}

	// A local player's bars live in its MainGUI; they are looked up there the first time.
	private HealthBar healthBarFound;
	private SkillBar skillBarFound;

	public HealthBar healthBar
	{
		get
		{
			if (this.healthBarFound == null && this.mainGUI != null)
			{
				// Passing true includes inactive children, so a bar on a hidden panel is still
				// found. While no bar has been found the field stays null, and every read searches
				// again.
				this.healthBarFound = this.mainGUI.GetComponentInChildren<HealthBar>(true);
			}
			return this.healthBarFound;
		}
		set
		{
			// Assigning replaces the cached bar. Assigning null makes the next read search mainGUI
			// again.
			this.healthBarFound = value;
		}
	}

	public SkillBar skillBar
	{
		get
		{
			if (this.skillBarFound == null && this.mainGUI != null)
			{
				// The same lazy lookup as healthBar, but for the SkillBar.
				this.skillBarFound = this.mainGUI.GetComponentInChildren<SkillBar>(true);
			}
			return this.skillBarFound;
		}
		set
		{
			this.skillBarFound = value;
		}
	}

	// The agent's network parts sit on its own GameObject and are fetched on first use.
	private ObjectMult objectMultFound;
	private ObjectMultAgent omaFound;

	public ObjectMult objectMult
	{
		get
		{
			// Unity's overloaded null test also treats a destroyed component as null, so the
			// component is fetched again from the GameObject. If the GameObject has none, every
			// read calls GetComponent.
			if (this.objectMultFound == null)
			{
				this.objectMultFound = base.GetComponent<ObjectMult>();
			}
			return this.objectMultFound;
		}
		set
		{
			this.objectMultFound = value;
		}
	}

	public ObjectMultAgent oma
	{
		get
		{
			if (this.omaFound == null)
			{
				// The life-flag setters read this on every write, so if the GameObject has no
				// ObjectMultAgent, each of those writes costs a GetComponent call.
				this.omaFound = base.GetComponent<ObjectMultAgent>();
			}
			return this.omaFound;
		}
		set
		{
			this.omaFound = value;
		}
	}

	public ObjectMultAgent objectMultAgent
	{
		get
		{
			// objectMultAgent is a second name for oma. Both read and write omaFound, so assigning
			// through either one changes both.
			return this.oma;
		}
		set
		{
			this.oma = value;
		}
	}

	// The sprite container (child 0), which holds the player identifier.
	public Transform sprTr
	{
		get
		{
			// Read-only, with no cache of its own; it always reflects the current
			// agentSpriteContainer field.
			return this.agentSpriteContainer;
		}
	}
}

