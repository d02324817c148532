/*
 * Sets up an agent when it is first created and again when it is reused from a pool, then starts
 * it once it is ready. Awake and RecycleAwake register the agent with the shared gc registries
 * according to its object name. Regular agents get a new ID from gc.agentCount, backup agents go
 * into the keyed backup collection, and the dummy becomes gc.dummyAgent. Awake also caches
 * components and child objects, which RecycleAwake reuses without looking them up again. Start
 * then hands off to StartReal, which runs StartReal3 at once or keeps waiting each frame until the
 * agent has a name or is the local player.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Light2D;
using Pathfinding;
using UnityEngine;
using UnityEngine.Networking;

public partial class Agent : PlayfieldObject
{
	protected override void Awake()
	{
		base.Awake();
		// Routing is by name. Any name other than "DummyAgent" that does not contain "BackupAgent"
		// is a regular agent. Post-increment means that if agentCount is 5, this agent gets ID 5
		// and the count becomes 6.
		if (base.name != "DummyAgent" && !base.name.Contains("BackupAgent"))
		{
			this.agentID = this.gc.agentCount++;
			this.gc.agentList.Add(this);
			this.gc.agentListWithBackups.Add(this);
		}
		else if (base.name != "DummyAgent")
		{
			// Backup agents get no new ID, so this key is whatever agentID already holds.
			this.gc.agentDicWithBackups.Add(this.agentID, this);
			this.gc.agentListWithBackups.Add(this);
		}
		else
		{
			this.gc.dummyAgent = this;
			this.isDummy = true;
		}
		if (base.name.Contains("ObjectAgent"))
		{
			this.objectAgent = true;
		}
		this.isAgent = true;
		this.relationships = base.GetComponent<Relationships>();
		this.LOSRange = 13.44f;
		this.LOSCone = 96f;
		this.hearingRange = 100f;
		this.statusEffects = base.GetComponent<StatusEffects>();
		this.relationships = base.GetComponent<Relationships>();
		this.inventory = base.GetComponent<InvDatabase>();
		// Both inventory and agentInvDatabase point to the same InvDatabase component.
		this.agentInvDatabase = base.GetComponent<InvDatabase>();
		this.movement = base.GetComponent<Movement>();
		this.skillPoints = base.GetComponent<SkillPoints>();
		this.agentCollider = base.GetComponent<CircleCollider2D>();
		this.myCollider2D = base.GetComponent<Collider2D>();
		this.agentInteractions = new AgentInteractions();
		this.networkVisibility2 = base.GetComponent<NetworkVisibility2>();
		this.agentSecurityBeams = base.GetComponent<AgentSecurityBeams>();
		this.interactable = true;
		this.functional = true;
		this.wasOnCamera = true;
		// The lookups below assume a fixed child order in the prefab. Child 0 is the sprite
		// container, whose child 0 holds the hitbox; child 1 holds the InteractionHelper; child 2
		// holds the item collider. Reordering the prefab children would make these calls return
		// the wrong objects.
		if (!this.objectAgent)
		{
			this.agentHitboxScript = this.tr.GetChild(0).transform.GetChild(0).GetComponent<AgentHitbox>();
			this.agentHitboxGo = this.tr.GetChild(0).transform.GetChild(0).gameObject;
			this.agentColliderNormalGo = ((Component)this.agentHitboxScript).transform.Find("AgentHitboxColliders").transform.Find("AgentColliderNormal").gameObject;
			this.agentColliderDeadGo = ((Component)this.agentHitboxScript).transform.Find("AgentHitboxColliders").transform.Find("AgentColliderDead").gameObject;
			this.agentColliderNormal = this.agentColliderNormalGo.GetComponent<BoxCollider2D>();
			this.agentColliderDead = this.agentColliderDeadGo.GetComponent<BoxCollider2D>();
			this.agentColliderNormalRb = this.agentColliderNormalGo.GetComponent<Rigidbody2D>();
			this.agentColliderDeadRb = this.agentColliderDeadGo.GetComponent<Rigidbody2D>();
			this.dangerDetector = this.tr.Find("DangerDetector").GetComponent<CircleCollider2D>();
			this.wallDestroyDetectorCollider = this.tr.Find("WallDestroyDetector").GetComponent<CircleCollider2D>();
			this.agentSpriteContainer = this.tr.GetChild(0);
			this.wallDestroyDetector = base.GetComponentInChildren<WallDestroyDetector>();
			this.agentMouseBoxTr = this.tr.Find("MouseBox").transform;
			this.agentMouseBoxNormal = this.agentMouseBoxTr.transform.Find("MouseBoxNormal").GetComponent<AgentMouseBox>();
			this.agentMouseBoxDead = this.agentMouseBoxTr.transform.Find("MouseBoxDead").GetComponent<AgentMouseBox>();
			this.interactionHelper = this.tr.GetChild(1).GetComponent<InteractionHelper>();
			this.agentItemCollider = this.tr.GetChild(2).GetComponent<BoxCollider2D>();
			this.agentItemColliderRb = this.agentItemCollider.GetComponent<Rigidbody2D>();
			this.agentItemColliderTr = this.tr.GetChild(2).transform;
			this.depthMask = this.tr.GetChild(0).Find("DepthMask").gameObject;
			this.agentHelperTr = this.tr.Find("AgentHelper").transform;
			this.rogueLight = ((Component)this.agentHitboxScript).transform.Find("RogueLight").GetComponent<LightSprite>();
			this.rogueLight.rogueLight = true;
			this.wholeBody = this.agentHitboxGo.transform.Find("WholeBody").GetComponent<WholeBody>();
			this.wholeBody.gc = this.gc;
			this.wholeBody.agent = this;
			this.playerIdentifier = this.sprTr.Find("PlayerIdentifier").gameObject;
			this.playerIdentifierTr = this.playerIdentifier.transform;
			this.agentSpriteTransform = this.tr.GetChild(0).transform.GetChild(0).transform;
			this.agentHeadTransform = this.agentSpriteTransform.transform.GetChild(0).transform;
			this.agentHeadTransformWB = this.agentSpriteTransform.Find("WholeBody").Find("WholeBodyContainer").GetChild(0).transform;
			this.agentSpriteAnimator = this.agentSpriteTransform.GetComponent<Animator>();
			base.StartCoroutine(this.TurnOffAnimatorLate());
			this.agentMouseBoxNormalRb = this.agentMouseBoxNormal.GetComponent<Rigidbody2D>();
			this.agentMouseBoxDeadRb = this.agentMouseBoxDead.GetComponent<Rigidbody2D>();
			this.simpleSmoothModifier = base.GetComponent<SimpleSmoothModifier>();
		}
		this.playfieldObjectType = "Agent";
		this.playfieldObjectAgent = this;
		// "Med" matches both this check and the hasLight check below, so a medium lighting setting
		// sets both flags.
		if (this.gc.lightingType == "Med" || this.gc.lightingType == "None")
		{
			this.lightingTypeMedNon = true;
		}
		this.brain = base.GetComponent<Brain>();
		this.brainUpdate = base.GetComponent<BrainUpdate>();
		this.combat = base.GetComponent<Combat>();
		this.goalDetails = base.GetComponent<GoalDetails>();
		this.pathfindingAI = base.GetComponent<PathfindingAI>();
		this.gun = base.GetComponentInChildren<Gun>();
		this.melee = base.GetComponentInChildren<Melee>();
		this.rigidBody2D = base.GetComponent<Rigidbody2D>();
		this.pathSeeker = base.GetComponent<Seeker>();
		this.rotationThreshold = 1f;
		this.lerpRateRot = 15f;
		if (this.gc.lightingType == "Full" || this.gc.lightingType == "Med")
		{
			this.hasLight = true;
		}
	}

	/// <summary>
	/// Repeats Awake's registration for a pooled agent, so a recycled regular agent receives a
	/// fresh ID instead of keeping its old one. Component references are not fetched again; the
	/// ones cached in Awake are reused.
	/// </summary>
	public new void RecycleAwake()
	{
		base.RecycleAwake();
		if (base.name != "DummyAgent" && !base.name.Contains("BackupAgent"))
		{
			this.agentID = this.gc.agentCount++;
			this.gc.agentList.Add(this);
			this.gc.agentListWithBackups.Add(this);
		}
		else if (base.name != "DummyAgent")
		{
			this.gc.agentDicWithBackups.Add(this.agentID, this);
			this.gc.agentListWithBackups.Add(this);
		}
		else
		{
			this.gc.dummyAgent = this;
			this.isDummy = true;
		}
		if (base.name.Contains("ObjectAgent"))
		{
			this.objectAgent = true;
		}
		this.wasOnCamera = true;
		if (!this.objectAgent)
		{
			this.agentHitboxScript.shadowGO.SetActive(true);
			// Undo the vision-invisibility state carried over from the agent's previous use,
			// marking the sprite color dirty so it is recomputed.
			if (this.rogueVisionInvisible)
			{
				this.rogueVisionInvisible = false;
				this.objectSprite.agentColorDirty = true;
				this.objectSprite.SetRenderer("Off");
			}
			this.melee.meleeColliders.go.SetActive(false);
			if (this.gc.lightingType == "Full" || this.gc.lightingType == "Med")
			{
				this.hasLight = true;
			}
			base.StartCoroutine(this.TurnOffAnimatorLate());
		}
		// The empty catch means a failed tile lookup leaves curTileData at its previous value.
		try
		{
			this.curTileData = this.gc.tileInfo.GetTileData(this.tr.position);
		}
		catch
		{
		}
	}

	private void Start()
	{
		// An agent created only to fill a pool clears the flag and skips StartReal on this call.
		if (this.initializingForPool)
		{
			this.initializingForPool = false;
			return;
		}
		this.testingNewWallDestroy = true;
		this.testingNewClientLerps = false;
		if (!this.objectAgent && !this.dead)
		{
			// Living non-object agents start with the whole-body sprite hidden.
			this.wholeBody.gameObject.SetActive(false);
		}
		NetworkIdentity component = base.GetComponent<NetworkIdentity>();
		bool flag = false;
		if (component != null && component.isLocalPlayer)
		{
			flag = true;
		}
		// Logs diagnostic details only when the agent has no name and the streaming controller is
		// not setting up pools.
		if ((this.agentName == "" || this.agentName == null) && !this.gc.streamingWorldController.settingUpPools)
		{
			Debug.Log(string.Concat(new string[]
			{
				"Start PlayerAgent: ",
				this.ToString(),
				" - ",
				this.gc.serverPlayer.ToString(),
				" - ",
				this.startedLocalPlayer.ToString(),
				" - ",
				this.UID.ToString(),
				" - ",
				this.playerColor.ToString(),
				" - ",
				this.isPlayer.ToString(),
				" - ",
				flag.ToString()
			}));
		}
		this.StartReal();
	}

	/// <summary>
	/// Loops forever, logging every frame for player agents whose playerColor is not 1, until the
	/// coroutine is stopped.
	/// </summary>
	private IEnumerator Testt()
	{
		NetworkIdentity tempNetIdentity = this.GetComponent<NetworkIdentity>();
		bool localAuthority = false;
		for (;;)
		{
			if (this.isPlayer != 0 && this.playerColor != 1)
			{
				if (tempNetIdentity != null && tempNetIdentity.isLocalPlayer)
				{
					localAuthority = true;
				}
				Debug.Log(string.Concat(new string[]
				{
					"ARR: ",
					this.ToString(),
					" - ",
					this.isPlayer.ToString(),
					" - ",
					this.playerColor.ToString(),
					" - ",
					this.UID.ToString(),
					" - ",
					this.objectMult.localPlayerAuthority.ToString(),
					" - ",
					localAuthority.ToString()
				}));
			}
			yield return null;
		}
	}

	/// <summary>
	/// Requests client data through LoadClient3, then waits a frame at a time. The loop ends as
	/// soon as the client is no longer restoring a character or the data has loaded, and then
	/// StartReal runs.
	/// </summary>
	private IEnumerator StartRealWait()
	{
		Debug.LogError(string.Concat(new string[]
		{
			"STARTREALWAIT ",
			this.ToString(),
			" - ",
			this.UID.ToString(),
			" - ",
			this.playerColor.ToString()
		}));
		this.gc.saveGame.LoadClient3();
		while (this.gc.clientRestoringCharacter && !this.gc.loadedClientData)
		{
			yield return null;
		}
		Debug.LogError(string.Concat(new string[]
		{
			"STARTREALFINISHED ",
			this.ToString(),
			" - ",
			this.UID.ToString(),
			" - ",
			this.playerColor.ToString()
		}));
		this.StartReal();
		yield break;
	}

	public void StartReal()
	{
		// The object is marked dirty before branching, so this happens whether StartReal3 runs now
		// or later.
		this.dirtyObject = true;
		// The server, agents that already have a name, and the local player start immediately.
		// Other agents wait in StartReal2.
		if (this.gc.serverPlayer)
		{
			this.StartReal3();
		}
		else if ((this.agentName != "" && this.agentName != null) || this.localPlayer)
		{
			this.StartReal3();
		}
		else
		{
			// The coroutine is started on gc rather than on this agent, so its lifetime is tied to
			// gc's component.
			this.gc.StartCoroutine(this.StartReal2());
		}
	}

	private IEnumerator StartReal2()
	{
		// Hides the agent's sprites while its name is still missing.
		this.agentSpriteContainer.gameObject.SetActive(false);
		while ((this.agentName == "" || this.agentName == null) && !this.localPlayer)
		{
			yield return null;
		}
		// Skips StartReal3 if didStartReal is already set by the time the wait ends, so the agent
		// is not started twice.
		if (!this.didStartReal)
		{
			this.StartReal3();
		}
		yield break;
	}
}
