using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// An item lying on the playfield (pickup, dropped weapon, money, wreckage, giblet). Carries its
/// InvItem; touching it with the interaction button picks it up into the agent's inventory.
/// Spawned and pooled by SpawnerMain.SpawnItem, updated by the Updater through the item lists.
/// </summary>
public partial class Item : PlayfieldObject
{
	public InvItem invItem;
	public string itemName = "";
	public int itemCount;
	public string firstContents = "";
	public string spriteName = "";
	public Agent owner;
	public Agent source;
	public int startingOwner;
	public string scenarioChoice = "";
	public bool important;

	public bool isRealItem;
	public bool isFactoryItem;
	public bool isWreckage;
	public bool isGiblet;
	public bool cantPickUp;
	public bool canCleanUp;
	public bool dontStealFromGround;
	public bool overHole;
	public bool fakeStarted;
	public Vector2 streamingSavePos;

	public Animator animator;
	public Transform spriteTr;
	public CircleCollider2D itemCollider;
	private Coroutine cantPickUpCoroutine;

	protected override void Awake()
	{
		base.Awake();
		this.isItem = true;
		this.playfieldObjectType = "Item";
		this.playfieldObjectItem = this;
		this.interactable = true;
		this.animator = base.GetComponent<Animator>();
		if (this.tr.childCount > 0)
		{
			this.spriteTr = this.tr.GetChild(0);
		}
		else
		{
			this.spriteTr = this.tr;
		}
		this.itemCollider = base.GetComponent<CircleCollider2D>();
		if (this.objectSprite == null)
		{
			this.objectSprite = base.GetComponentInChildren<ObjectSprite>(true);
		}
		if (this.objectSprite != null)
		{
			this.objectSprite.playFieldObject = this;
		}
	}

	/// <summary>
	/// Resets the per-life state when the item is taken from its pool (SpawnItem calls this right
	/// after Spawn).
	/// </summary>
	public void DoEnable()
	{
		this.destroyed = false;
		this.destroying = false;
		this.functional = true;
		this.interactable = true;
		this.fakeStarted = false;
		this.invItem = null;
		this.itemName = "";
		this.itemCount = 0;
		this.firstContents = "";
		this.owner = null;
		this.source = null;
		this.startingOwner = 0;
		this.startingChunk = 0;
		this.scenarioChoice = "";
		this.important = false;
		this.extraVar = 0;
		this.isRealItem = false;
		this.isFactoryItem = false;
		this.isWreckage = false;
		this.isGiblet = false;
		this.cantPickUp = false;
		this.canCleanUp = false;
		this.dontStealFromGround = false;
		this.overHole = false;
		this.fire = null;
		this.danger = null;
		this.hasDanger = false;
		this.lightTemp = null;
		this.interactingAgent = null;
		this.objectNetID = NetworkInstanceId.Invalid;
		if (this.rb != null)
		{
			this.rb.velocity = Vector2.zero;
		}
		this.curPosition = this.tr.position;
	}

	/// <summary>
	/// Finishes the setup once the item has its InvItem and position: registers it in the item
	/// lists and with its tile.
	/// </summary>
	public void FakeStart()
	{
		this.fakeStarted = true;
		this.curPosition = this.tr.position;
		NetworkIdentity networkIdentity = base.GetComponent<NetworkIdentity>();
		if (networkIdentity != null)
		{
			this.objectNetID = networkIdentity.netId;
		}
		if (this.isWreckage)
		{
			if (!this.gc.wreckageList.Contains(this))
			{
				this.gc.wreckageList.Add(this);
			}
		}
		else
		{
			if (!this.gc.itemList.Contains(this))
			{
				this.gc.itemList.Add(this);
			}
			this.gc.itemDic[this.UID] = this;
			if (this.invItem != null && this.invItem.invItemName == "Money" && !this.gc.moneyList.Contains(this))
			{
				this.gc.moneyList.Add(this);
			}
			if (this.invItem != null && this.invItem.isWeapon && !this.gc.weaponList.Contains(this))
			{
				this.gc.weaponList.Add(this);
			}
		}
		if (this.isFactoryItem)
		{
			FactoryItem factoryItem = base.GetComponent<FactoryItem>();
			if (factoryItem != null && !this.gc.factoryItemList.Contains(factoryItem))
			{
				this.gc.factoryItemList.Add(factoryItem);
			}
		}
		this.gc.playfieldObjectDic[this.UID] = this;
		if (this.gc.tileInfo != null && this.gc.tileInfo.tileArray != null)
		{
			this.curTileData = this.gc.tileInfo.GetTileData(this.tr.position);
			if (this.startingChunk == 0 && this.curTileData != null)
			{
				this.startingChunk = this.curTileData.chunkID;
			}
		}
	}

	/// <summary>
	/// What happens after the item has been dropped or spilled: it stops moving and is marked as
	/// lying on the ground.
	/// </summary>
	public void ActionsAfterDrop()
	{
		if (this.rb != null)
		{
			this.rb.velocity = Vector2.zero;
		}
		this.curPosition = this.tr.position;
		if (this.invItem != null)
		{
			this.invItem.slotNum = -1;
		}
	}

	/// <summary>
	/// Picking the item up: it goes into the agent's inventory and leaves the playfield.
	/// </summary>
	public override void Interact(Agent agent)
	{
		base.Interact(agent);
		if (this.destroyed || this.cantPickUp || this.invItem == null || agent == null)
		{
			this.interactingAgent = null;
			this.someoneInteracting = false;
			return;
		}
		if (this.gc.multiplayerMode && !this.gc.serverPlayer && !agent.localPlayer)
		{
			return;
		}
		InvItem added = agent.inventory.AddItem(this.invItem);
		if (added != null)
		{
			this.DestroyMe();
		}
		this.interactingAgent = null;
		this.someoneInteracting = false;
	}

	/// <summary>
	/// Keeps the item from being picked up: for a moment after a drop, or for good.
	/// </summary>
	public void SetCantPickUp(bool permanent)
	{
		this.cantPickUp = true;
		if (this.cantPickUpCoroutine != null)
		{
			base.StopCoroutine(this.cantPickUpCoroutine);
			this.cantPickUpCoroutine = null;
		}
		if (!permanent && base.gameObject.activeInHierarchy)
		{
			this.cantPickUpCoroutine = base.StartCoroutine(this.CanPickUpLater());
		}
	}

	private IEnumerator CanPickUpLater()
	{
		yield return new WaitForSeconds(0.5f);
		this.cantPickUp = false;
		this.cantPickUpCoroutine = null;
	}

	/// <summary>
	/// Colliders go off while the item is placed and come back a moment later, so it does not
	/// collide with whatever is standing there.
	/// </summary>
	public IEnumerator EnableCollidersAgain()
	{
		Collider2D[] colliders = base.GetComponentsInChildren<Collider2D>(true);
		for (int i = 0; i < colliders.Length; i++)
		{
			colliders[i].enabled = false;
		}
		yield return new WaitForSeconds(0.3f);
		for (int i = 0; i < colliders.Length; i++)
		{
			if (colliders[i] != null)
			{
				colliders[i].enabled = true;
			}
		}
	}

	/// <summary>
	/// A hit on the item: wreckage and giblets break apart, other items only remember who hit them.
	/// </summary>
	public void Damage(PlayfieldObject damagerObject)
	{
		if (this.destroyed)
		{
			return;
		}
		Agent sourceAgent = this.gc.spawnerMain.FindSourceAgent(damagerObject);
		if (sourceAgent != null)
		{
			this.lastHitByAgent = sourceAgent;
		}
		if (this.isWreckage || this.isGiblet)
		{
			this.DestroyMe();
		}
	}

	/// <summary>
	/// Something touched an item that reacts on touch: explosives on the ground go off, slippery
	/// items trip the agent who stepped on them.
	/// </summary>
	public void TouchMe(PlayfieldObject touchingObject, string touchType)
	{
		if (this.destroyed || this.invItem == null || !this.invItem.reactOnTouch)
		{
			return;
		}
		switch (this.itemName)
		{
			case "LandMine":
				if (this.gc.serverPlayer)
				{
					this.gc.spawnerMain.SpawnExplosion(this, this.tr.position, "Normal");
					this.DestroyMe();
				}
				break;
			case "BananaPeel":
				if (touchType == "Agent" && touchingObject != null && touchingObject.isAgent)
				{
					((Agent)touchingObject).Trip(this);
				}
				break;
		}
	}

	/// <summary>
	/// A bomb or explosive item set off from a distance (explosive stimulator).
	/// </summary>
	public void Explode()
	{
		if (this.destroyed)
		{
			return;
		}
		if (this.gc.serverPlayer)
		{
			this.gc.spawnerMain.SpawnExplosion(this, this.tr.position, "Normal");
		}
		this.DestroyMe();
	}

	public void ItemOnCamera()
	{
		this.onCamera = this.gc.spawnerMain.PositionOnCamera(this.tr.position);
	}

	/// <summary>
	/// Per-frame update: keeps the position current and lets a slowly sliding item come to rest
	/// unless something (a belt) is carrying it.
	/// </summary>
	public void UpdateItem()
	{
		this.curPosition = this.tr.position;
		if (this.rb != null && !this.overHole && this.rb.velocity.magnitude > 0f && this.rb.velocity.magnitude < 0.01f)
		{
			this.rb.velocity = Vector2.zero;
		}
	}

	public void ItemLateUpdate()
	{
		if (this.lightTemp != null && this.lightTemp.tr != null)
		{
			this.lightTemp.tr.position = new Vector3(this.tr.position.x, this.tr.position.y, this.lightTemp.tr.position.z);
		}
	}

	/// <summary>
	/// Removes the item from the playfield and the lists and returns it to its pool.
	/// </summary>
	public override void DestroyMe()
	{
		if (this.destroying)
		{
			return;
		}
		this.destroying = true;
		this.destroyed = true;
		this.gc.itemList.Remove(this);
		this.gc.moneyList.Remove(this);
		this.gc.weaponList.Remove(this);
		this.gc.wreckageList.Remove(this);
		this.gc.itemDic.Remove(this.UID);
		this.gc.playfieldObjectDic.Remove(this.UID);
		if (this.isFactoryItem)
		{
			FactoryItem factoryItem = base.GetComponent<FactoryItem>();
			if (factoryItem != null)
			{
				this.gc.factoryItemList.Remove(factoryItem);
			}
		}
		if (this.danger != null)
		{
			this.danger.DestroyMe(false);
			this.danger = null;
			this.hasDanger = false;
		}
		if (this.lightTemp != null)
		{
			this.lightTemp.RecycleMe();
			this.lightTemp = null;
		}
		if (this.talkText != null)
		{
			this.talkText.DestroyMe();
			this.talkText = null;
		}
		// Pooled items go back to their pool; items made without a pool are destroyed.
		base.gameObject.Recycle();
	}
}
