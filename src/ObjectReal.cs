using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// A placed object of the level (crate, door, toilet, machine, train ...). Holds the behaviour
/// flags the subclasses set in their SetVars, registers itself in the controller's object lists,
/// and provides the shared interaction, damage and destruction flow that the subclasses extend
/// through the virtual methods.
/// </summary>
public partial class ObjectReal : PlayfieldObject
{
	public int objectRealID;
	public string objectRealRealName = "";
	public string prefabName = "";
	public string startingObjectSprite = "";
	public string direction = "S";
	public int owner;
	public int prisonObject;

	// Behaviour flags, set by each subclass in Awake/SetVars.
	public bool shiftTowardWalls;
	public bool faceAwayFromWalls;
	public bool fourDirection;
	public float shiftAmountEW;
	public float shiftAmountN;
	public float damageThreshold;
	public bool pickUppable;
	public bool customShadow;
	public bool noLight;
	public bool chestReal;
	public int chestMoneyTier;
	public bool destroyableForQuest;
	public bool noOwnCheck;
	public string itemObjectStatusEffect = "";
	public bool canChargeRobot;
	public bool canExplosiveStimulate;
	public bool fireProof;
	public bool fireDoesntDestroy;
	public bool canStartFireInObject;
	public int hazardDamage;
	public bool damageOnTouch;
	public bool damageAccumulates;
	public float damageAccumulated;
	public bool cantMakeFollowersAttack;
	public bool noInterest;
	public bool collidersDontDisappear;
	public bool importantToClient;
	public bool alwaysVisibleRogueVision;
	public bool movingObject;
	public bool usingObjectColliderChild;
	public bool hasUpdate;
	public bool hasLateUpdate;
	public bool mustDestroyNotRecycle;
	public bool dontRecycleOrDestroy;
	public bool simpleObject;
	public bool notRealObject;
	public bool blocksView;
	public bool OnFloor;
	public bool onShadowLayer;
	public bool isDoor;
	public bool isWindow;

	// Runtime state.
	public bool startedFlashing;
	public bool noMoreObjectActions;
	public bool spawnedExplosion;
	public bool destroyingDisappear;
	public bool destroyedSimpleObject;
	public bool tempNoInteractions;
	public bool tempNoOperatingOn;
	public bool shotgunHitsThisTick;
	public bool didStart;
	public Agent fireAgent;
	public Agent objectAgent;
	public bool hasObjectAgent;
	public PlayfieldObject dangerHelper;

	// Colliders and sprites, found in Awake (the prefab may carry them on children).
	public BoxCollider2D objectCollider;
	public BoxCollider2D objectHitbox;
	public Vector2 originalBoxColliderSize;
	public Vector2 originalBoxColliderOffset;
	public bool originalBoxColliderActive;
	public Vector2 startingBoxColliderSize;
	public Vector2 startingBoxColliderOffset;
	public Vector2 startingSpriteBoxColliderSize;
	public Vector2 startingSpriteBoxColliderOffset;
	public tk2dSprite spr;
	public tk2dSprite objectShadow;
	public Animator objectAnimator;

	protected override void Awake()
	{
		base.Awake();
		this.isObjectReal = true;
		this.playfieldObjectType = "ObjectReal";
		this.playfieldObjectReal = this;
		this.interactable = true;
		this.functional = true;
		if (this.gc != null)
		{
			this.objectRealID = this.gc.objectRealCount++;
		}
		this.objectInvDatabase = base.GetComponent<InvDatabase>();
		if (this.objectInvDatabase != null)
		{
			this.objectInvDatabase.objectReal = this;
		}
		this.objectCollider = base.GetComponent<BoxCollider2D>();
		Transform colliderChild = this.tr.Find("ObjectColliderChild");
		if (this.objectCollider == null && colliderChild != null)
		{
			this.objectCollider = colliderChild.GetComponent<BoxCollider2D>();
		}
		if (this.objectSprite != null)
		{
			this.objectSprite.objectReal = this;
			this.objectSprite.playFieldObject = this;
			this.objectHitbox = this.objectSprite.GetComponent<BoxCollider2D>();
			this.objectAnimator = this.objectSprite.GetComponent<Animator>();
		}
		this.spr = base.GetComponentInChildren<tk2dSprite>(true);
		Transform shadow = this.tr.Find("Shadow");
		if (shadow != null)
		{
			this.objectShadow = shadow.GetComponent<tk2dSprite>();
		}
		if (this.objectCollider != null)
		{
			this.originalBoxColliderSize = this.objectCollider.size;
			this.originalBoxColliderOffset = this.objectCollider.offset;
			this.originalBoxColliderActive = this.objectCollider.enabled;
		}
		this.RegisterObject();
	}

	/// <summary>
	/// Adds the object to the controller's lists (also on pool reuse).
	/// </summary>
	public void RegisterObject()
	{
		if (this.gc == null)
		{
			return;
		}
		if (!this.gc.objectRealList.Contains(this))
		{
			this.gc.objectRealList.Add(this);
		}
		if (!this.gc.objectRealListWithDestroyed.Contains(this))
		{
			this.gc.objectRealListWithDestroyed.Add(this);
		}
		if (!this.gc.objectRealListActive.Contains(this))
		{
			this.gc.objectRealListActive.Add(this);
		}
		this.gc.playfieldObjectDic[this.UID] = this;
	}

	protected virtual void Start()
	{
		this.didStart = true;
		this.curPosition = this.tr.position;
		NetworkIdentity networkIdentity = base.GetComponent<NetworkIdentity>();
		if (networkIdentity != null)
		{
			this.objectNetID = networkIdentity.netId;
		}
		if (this.hasUpdate && !this.gc.objectRealListUpdate.Contains(this))
		{
			this.gc.objectRealListUpdate.Add(this);
		}
		if (this.hasLateUpdate && !this.gc.objectRealListLateUpdate.Contains(this))
		{
			this.gc.objectRealListLateUpdate.Add(this);
		}
		if (this.chestReal)
		{
			if (!this.gc.chestList.Contains(this))
			{
				this.gc.chestList.Add(this);
			}
			this.gc.chestDic[this.objectRealID] = this;
		}
		if (this.isWindow && !this.gc.windowList.Contains(this))
		{
			this.gc.windowList.Add(this);
		}
		if (this.tileInfoReady())
		{
			this.curTileData = this.gc.tileInfo.GetTileData(this.tr.position);
			if (this.startingChunk == 0 && this.curTileData != null)
			{
				this.startingChunk = this.curTileData.chunkID;
			}
		}
		if (this.startingChunkReal != null)
		{
			this.hasStartingChunkReal = true;
			this.startingChunkRealDescription = this.startingChunkReal.description;
		}
		// Objects with a light of their own get it now (clients wait for the level to load).
		if (!this.noLight && this.lightReal == null && this.gc.spawnerMain != null)
		{
			this.gc.spawnerMain.SetLighting(this);
		}
	}

	private bool tileInfoReady()
	{
		return this.gc.tileInfo != null && this.gc.tileInfo.tileArray != null;
	}

	public override void RecycleAwake()
	{
		base.RecycleAwake();
		this.interactable = true;
		this.startedFlashing = false;
		this.noMoreObjectActions = false;
		this.spawnedExplosion = false;
		this.destroyingDisappear = false;
		this.destroyedSimpleObject = false;
		this.tempNoInteractions = false;
		this.tempNoOperatingOn = false;
		this.shotgunHitsThisTick = false;
		this.damageAccumulated = 0f;
		this.fireAgent = null;
		this.objectAgent = null;
		this.hasObjectAgent = false;
		this.showingUseOn = false;
		this.useOnType = "";
		if (this.objectCollider != null)
		{
			this.objectCollider.size = this.originalBoxColliderSize;
			this.objectCollider.offset = this.originalBoxColliderOffset;
			this.objectCollider.enabled = this.originalBoxColliderActive;
		}
		if (this.gc != null)
		{
			this.objectRealID = this.gc.objectRealCount++;
		}
		this.RegisterObject();
	}

	public override void RevertAllVars()
	{
		base.RevertAllVars();
		this.owner = 0;
		this.prisonObject = 0;
		this.direction = "S";
		this.prefabName = "";
		this.objectRealRealName = "";
		this.lastHitByAgent = null;
		if (this.objectInvDatabase != null)
		{
			this.objectInvDatabase.InvItemList.Clear();
		}
	}

	public override void Interact(Agent agent)
	{
		base.Interact(agent);
		this.playerInvDatabase = agent.inventory;
		this.showingUseOn = false;
	}

	public override void InteractFar(Agent agent)
	{
		base.InteractFar(agent);
		this.playerInvDatabase = agent.inventory;
	}

	/// <summary>
	/// An item chosen in the use-on view. Returns whether the object accepted it; the base accepts
	/// nothing.
	/// </summary>
	public override bool UseItemOnObject(InvItem item, int slotNum, string combineType, string useOnType)
	{
		return false;
	}

	/// <summary>
	/// Whether the player could use this item on the object (used to highlight usable objects).
	/// </summary>
	public virtual bool playerHasUsableItem(InvItem myItem)
	{
		return false;
	}

	/// <summary>
	/// Opens the chest: the interacting agent takes everything inside, and an emptied chest can no
	/// longer be used. The contents go over at the end of the frame, so the opener still finds
	/// the chest open and full (a crate's treasure bonus is counted right after this).
	/// </summary>
	public void ShowChest()
	{
		Agent agent = this.interactingAgent;
		if (agent == null || this.objectInvDatabase == null)
		{
			this.StopInteraction();
			return;
		}
		this.gc.audioHandler.Play(this, "ChestOpen");
		base.StartCoroutine(this.TakeChestContents(agent));
	}

	private IEnumerator TakeChestContents(Agent agent)
	{
		yield return new WaitForEndOfFrame();
		List<InvItem> contents = new List<InvItem>(this.objectInvDatabase.InvItemList);
		for (int i = 0; i < contents.Count; i++)
		{
			InvItem invItem = contents[i];
			if (invItem == null || invItem.invItemName == null || invItem.invItemName == "")
			{
				continue;
			}
			InvItem newItem = new InvItem();
			newItem.invItemName = invItem.invItemName;
			newItem.SetupDetails(false);
			newItem.invItemCount = invItem.invItemCount;
			if (invItem.contents != null && invItem.contents.Count > 0)
			{
				newItem.contents = new List<string>(invItem.contents);
			}
			this.objectInvDatabase.DestroyItem(invItem);
			agent.inventory.AddItemOrDrop(newItem);
			if (this.gc.multiplayerMode && this.gc.serverPlayer)
			{
				this.gc.playerAgent.objectMult.CallRpcTakeItemFromChest(this.objectNetID, invItem.invItemName);
			}
		}
		this.MakeChestNonInteractable();
		this.StopInteraction();
	}

	/// <summary>
	/// An emptied chest stops offering interaction and no longer counts as a chest.
	/// </summary>
	public void MakeChestNonInteractable()
	{
		this.interactable = false;
		this.chestReal = false;
		this.gc.chestList.Remove(this);
		if (this.gc.multiplayerMode && this.gc.serverPlayer)
		{
			this.gc.playerAgent.objectMult.CallRpcMakeChestNonInteractable(this.objectNetID);
		}
	}

	/// <summary>
	/// Skill points for treasure found in this container: each treasure value counts once, after
	/// which it is cleared everywhere.
	/// </summary>
	public void TreasureBonus(Agent myAgent)
	{
		if (myAgent == null || myAgent.isPlayer == 0 || this.objectInvDatabase == null)
		{
			return;
		}
		for (int i = 0; i < this.objectInvDatabase.InvItemList.Count; i++)
		{
			InvItem invItem = this.objectInvDatabase.InvItemList[i];
			if (invItem != null && invItem.treasureVal > 1)
			{
				int treasureVal = invItem.treasureVal;
				myAgent.skillPoints.AddPoints("FindTreasure");
				myAgent.skillPoints.RemoveTreasureVal(treasureVal);
			}
		}
	}

	/// <summary>
	/// Waits until loading has finished; a crate or container that is not needed by any quest
	/// then loses the quest-use object it carried.
	/// </summary>
	public IEnumerator RemoveUseObjectIfNoQuest()
	{
		while (!this.gc.loadComplete)
		{
			yield return null;
		}
		if (!this.isBigQuestObject && this.questObjectMarker == null && this.objectInvDatabase != null)
		{
			for (int i = this.objectInvDatabase.InvItemList.Count - 1; i >= 0; i--)
			{
				InvItem invItem = this.objectInvDatabase.InvItemList[i];
				if (invItem != null && invItem.questItem)
				{
					this.objectInvDatabase.DestroyItem(invItem);
				}
			}
		}
	}

	/// <summary>
	/// A remote use (hired hacker) skips the operating time for this one action.
	/// </summary>
	public void TempNoOperating()
	{
		base.StartCoroutine(this.TempNoOperating2());
	}

	private IEnumerator TempNoOperating2()
	{
		this.tempNoOperatingOn = true;
		yield return new WaitForSeconds(0.2f);
		this.tempNoOperatingOn = false;
	}

	/// <summary>
	/// Plays an object animation ("MachineOperate", "MachineGoingToExplode") and mirrors it in
	/// multiplayer through the acting agent.
	/// </summary>
	public void PlayAnim(string animType, Agent myAgent)
	{
		if (this.objectAnimator != null)
		{
			this.objectAnimator.enabled = true;
			this.objectAnimator.Play(animType);
		}
		if (this.gc.multiplayerMode && myAgent != null && (this.gc.serverPlayer || myAgent.localPlayer))
		{
			myAgent.objectMult.PlayObjectAnim(this, animType);
		}
	}

	/// <summary>
	/// Charges the interacting agent the amount (a machine that sells a service). Without enough
	/// money nothing is taken and false is returned.
	/// </summary>
	public bool moneySuccess(int amount)
	{
		Agent agent = this.interactingAgent;
		if (agent == null)
		{
			return false;
		}
		if (amount <= 0)
		{
			return true;
		}
		InvItem money = agent.inventory.FindItem("Money");
		if (money == null || money.invItemCount < amount)
		{
			this.gc.audioHandler.Play(agent, "CantDo");
			return false;
		}
		agent.inventory.SubtractFromItemCount(money, amount);
		this.gc.audioHandler.Play(agent, "BuyItem");
		return true;
	}

	public bool isBroken()
	{
		return !this.functional || this.destroyed || this.destroying;
	}
}
