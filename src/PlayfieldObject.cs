using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Base of everything that lives on the playfield: agents, objects (ObjectReal), items, fires,
/// gases, explosions, dangers and conveyor belts. Holds the references and state they share
/// (transform, controller, network id, chunk, interaction lists, danger/light/text links) and
/// the interaction flow: Interact, DetermineButtons, ShowObjectButtons, PressedButton,
/// Operating and FinishedOperating.
/// </summary>
public partial class PlayfieldObject : MonoBehaviour
{
	public GameController gc;
	public GameResources gr;
	public Transform tr;
	public GameObject go;
	public Rigidbody2D rb;
	public Movement movement;
	public ObjectSprite objectSprite;

	public string objectName = "";
	public string playfieldObjectType = "";
	public bool isAgent;
	public bool isObjectReal;
	public bool isItem;
	public Agent playfieldObjectAgent;
	public ObjectReal playfieldObjectReal;
	public Item playfieldObjectItem;

	// Unique id given to every playfield object when it wakes, used in names and lookups.
	public int UID;
	public NetworkInstanceId objectNetID;
	public ObjectMultPlayfield objectMultPlayfield;
	public ObjectMultObject ora;
	public ObjectMultObject objectMultObject;

	public Vector2 curPosition;
	public TileData curTileData;
	public Vector2 startingPosition;
	public Vector3 originalPosReal;
	public Vector2 originalSpawnerPos;
	public int startingChunk;
	public Chunk startingChunkReal;
	public bool hasStartingChunkReal;
	public string startingChunkRealDescription = "";
	public int startingSector;
	public int streamingChunkObjectID;
	public int extraVar;

	public bool interactable;
	public bool functional = true;
	public bool destroyed;
	public bool destroying;
	public bool electronic;
	public bool onCamera;
	public bool dontDestroyOnLevelEnd;
	public bool burnt;
	public int tickEndDamage;

	// Interaction state. The button lists are filled by DetermineButtons and shown to the
	// interacting agent by ShowObjectButtons.
	public Agent interactingAgent;
	public Agent counterAgent;
	public Agent lastHitByAgent;
	public bool someoneInteracting;
	public bool immediateInteractions;
	public bool hiredHackerHacking;
	public List<string> buttons = new List<string>();
	public List<string> buttonsExtra = new List<string>();
	public List<int> buttonPrices = new List<int>();
	// Set while the interacting player picks an item from the inventory to use on this object
	// (ShowUseOn); useOnType tells UseItemOnObject what for.
	public string useOnType = "";
	public bool showingUseOn;
	public Agent operatingAgent;
	public InvItem operatingItem;
	public string operatingBarType = "";
	public bool stopOperating;
	public Coroutine operatingCoroutine;

	public InvDatabase agentInvDatabase;
	public InvDatabase objectInvDatabase;
	public InvDatabase specialInvDatabase;
	public InvDatabase playerInvDatabase;

	public Fire fire;
	public Danger danger;
	public bool hasDanger;
	public string hazardType = "";
	public bulletStatus bulletType;

	public LightReal lightReal;
	public LightTemp lightTemp;
	public byte lightAlpha;

	public TalkText talkText;
	public bool hasTalkText;
	public StateIndicator stateIndicator;
	public int hasStatusText;
	public ObjectInfo[] objectInfo = new ObjectInfo[4];
	public bool showingObjectInfo;

	public string ambientAudio = "";
	public bool specialCaseAmbient;

	// Big quest and quest marker state, shared by agents and objects.
	public bool isBigQuestObject;
	public string bigQuestType = "";
	public bool showBigQuestMarker;
	public bool noBigQuestMarker;
	public bool bigQuestMarkerAlwaysSeen;
	public bool bigQuestMarkerMustBeDiscovered;
	public QuestMarker questObjectMarker;
	public QuestMarker nonQuestObjectMarker;

	protected virtual void Awake()
	{
		this.gc = GameController.gameController;
		if (this.gc != null)
		{
			this.gr = this.gc.gameResources;
		}
		this.tr = base.transform;
		this.go = base.gameObject;
		this.rb = base.GetComponent<Rigidbody2D>();
		if (this.movement == null)
		{
			this.movement = base.GetComponent<Movement>();
		}
		if (this.objectSprite == null)
		{
			this.objectSprite = base.GetComponentInChildren<ObjectSprite>(true);
		}
		this.objectMultPlayfield = base.GetComponent<ObjectMultPlayfield>();
		this.objectMultObject = base.GetComponent<ObjectMultObject>();
		this.ora = this.objectMultObject;
		this.curPosition = this.tr.position;
		// The tile under it, read as soon as it is spawned (traversable checks, ownership).
		if (this.gc != null && this.gc.tileInfo != null && this.gc.tileInfo.tileArray != null)
		{
			this.curTileData = this.gc.tileInfo.GetTileData(this.tr.position);
		}
		if (this.gc != null)
		{
			this.UID = this.gc.playfieldObjectCount++;
			this.gc.playfieldObjectDic[this.UID] = this;
		}
	}

	/// <summary>
	/// Pool reuse: Awake does not run again for a recycled object, so the per-life state is
	/// cleared here.
	/// </summary>
	public virtual void RecycleAwake()
	{
		this.destroyed = false;
		this.destroying = false;
		this.functional = true;
		this.interactingAgent = null;
		this.counterAgent = null;
		this.operatingAgent = null;
		this.operatingItem = null;
		this.someoneInteracting = false;
		this.fire = null;
		this.danger = null;
		this.hasDanger = false;
		this.talkText = null;
		this.hasTalkText = false;
		this.stateIndicator = null;
		this.hasStatusText = 0;
		this.objectInfo = new ObjectInfo[4];
		this.showingObjectInfo = false;
		this.isBigQuestObject = false;
		this.showBigQuestMarker = false;
		this.questObjectMarker = null;
		this.nonQuestObjectMarker = null;
		this.tickEndDamage = 0;
		this.curPosition = this.tr.position;
	}

	public virtual void RevertAllVars()
	{
		this.objectNetID = NetworkInstanceId.Invalid;
		this.startingChunk = 0;
		this.startingChunkReal = null;
		this.hasStartingChunkReal = false;
		this.startingChunkRealDescription = "";
		this.extraVar = 0;
		this.lastHitByAgent = null;
		this.hiredHackerHacking = false;
		this.burnt = false;
		this.bigQuestType = "";
		this.noBigQuestMarker = false;
		this.bigQuestMarkerAlwaysSeen = false;
		this.bigQuestMarkerMustBeDiscovered = false;
	}

	/// <summary>
	/// Starts an interaction with this object. The base records who is interacting; subclasses
	/// add their buttons and show them.
	/// </summary>
	public virtual void Interact(Agent agent)
	{
		this.interactingAgent = agent;
		this.someoneInteracting = true;
	}

	/// <summary>
	/// Interaction from a distance (a hired hacker or remote device): no walking up to the object.
	/// </summary>
	public virtual void InteractFar(Agent agent)
	{
		this.interactingAgent = agent;
		this.hiredHackerHacking = true;
	}

	/// <summary>
	/// Clears the button lists; subclasses add their entries after calling the base.
	/// </summary>
	public virtual void DetermineButtons()
	{
		this.buttons.Clear();
		this.buttonsExtra.Clear();
		this.buttonPrices.Clear();
	}

	/// <summary>
	/// Fills the button lists and shows them on the interacting player's world-space menu.
	/// Without any button the interaction ends at once.
	/// </summary>
	public void ShowObjectButtons()
	{
		if (this.interactingAgent == null)
		{
			return;
		}
		this.DetermineButtons();
		while (this.buttonsExtra.Count < this.buttons.Count)
		{
			this.buttonsExtra.Add("");
		}
		while (this.buttonPrices.Count < this.buttons.Count)
		{
			this.buttonPrices.Add(0);
		}
		if (this.buttons.Count == 0)
		{
			this.StopInteraction();
			return;
		}
		// The interacting player's world-space menu shows the lists as buttons and sets
		// openedObjectButtons.
		if (this.interactingAgent.localPlayer && this.interactingAgent.worldSpaceGUI != null)
		{
			this.interactingAgent.worldSpaceGUI.ShowObjectButtons(this);
		}
	}

	/// <summary>
	/// Opens the interacting player's inventory to pick an item to use on this object (the buttons
	/// close meanwhile); the chosen item goes to UseItemOnObject with useOnType.
	/// </summary>
	public void ShowUseOn(string useOnType)
	{
		if (this.interactingAgent == null)
		{
			return;
		}
		this.useOnType = useOnType;
		this.showingUseOn = true;
		this.playerInvDatabase = this.interactingAgent.inventory;
		if (this.interactingAgent.worldSpaceGUI != null && this.interactingAgent.localPlayer)
		{
			this.interactingAgent.worldSpaceGUI.openedObjectButtons = false;
		}
		if (this.interactingAgent.localPlayer && this.interactingAgent.mainGUI != null && this.interactingAgent.mainGUI.invInterface != null)
		{
			this.interactingAgent.mainGUI.invInterface.ShowUseOn(this);
		}
	}

	/// <summary>
	/// An item picked for this object: in the use-on view (combineType "Combine", useOnType as
	/// ShowUseOn set it) or as the player's target item (useOnType "Target"). Returns whether it
	/// was taken; the kinds that take items override this.
	/// </summary>
	public virtual bool UseItemOnObject(InvItem item, int slotNum, string combineType, string useOnType)
	{
		return false;
	}

	public virtual void PressedButton(string buttonText, int buttonPrice)
	{
		// "Done" (and the cancel entry) closes the menu; every other button is handled by the
		// subclass override.
		if (buttonText == "Done" || buttonText == "Cancel")
		{
			this.StopInteraction();
		}
	}

	/// <summary>
	/// Ends the interaction: closes the button menu and the operating bar and frees the object.
	/// </summary>
	public virtual void StopInteraction(bool byChosenAgent = false, bool interruptTalking = false)
	{
		Agent agent = this.interactingAgent;
		if (agent != null)
		{
			if (agent.worldSpaceGUI != null && agent.localPlayer)
			{
				agent.worldSpaceGUI.openedObjectButtons = false;
			}
			if (agent.operatingBar != null && this.operatingAgent == agent)
			{
				agent.operatingBar.gameObject.SetActive(false);
			}
			if (this.gc.multiplayerMode && !this.gc.serverPlayer && agent == this.gc.playerAgent && !byChosenAgent)
			{
				agent.objectMult.CallCmdStopInteract(this.objectNetID);
			}
		}
		// An inventory opened for this object (a use-on choice or its shop) closes with it.
		InvInterface invInterface = (agent != null && agent.localPlayer && agent.mainGUI != null) ? agent.mainGUI.invInterface : null;
		bool closeInventory = invInterface != null && ((this.showingUseOn && invInterface.useOnObject == this) || invInterface.shopAgent == this);
		this.showingUseOn = false;
		this.stopOperating = true;
		this.operatingAgent = null;
		this.operatingItem = null;
		this.interactingAgent = null;
		this.someoneInteracting = false;
		if (closeInventory)
		{
			invInterface.HideUseOn();
		}
	}

	/// <summary>
	/// Shows the operating bar over the agent for timeToUnlock seconds (scaled by the agent's
	/// operating speed), then calls FinishedOperating. Moving away or StopInteraction cancels it.
	/// </summary>
	public IEnumerator Operating(Agent myAgent, InvItem item, float timeToUnlock, bool playSound, string barType)
	{
		this.operatingAgent = myAgent;
		this.operatingItem = item;
		this.operatingBarType = barType;
		this.stopOperating = false;
		float operatingTime = timeToUnlock;
		ObjectReal objectReal = this as ObjectReal;
		if (objectReal != null && objectReal.tempNoOperatingOn)
		{
			// A remote use (TempNoOperating) finishes at once.
			operatingTime = 0f;
		}
		else if (myAgent != null)
		{
			operatingTime = myAgent.FindOperatingTime(this, timeToUnlock);
		}
		if (myAgent != null)
		{
			myAgent.isOperating = true;
			if (myAgent.worldSpaceGUI != null && myAgent.localPlayer)
			{
				myAgent.worldSpaceGUI.openedObjectButtons = false;
			}
			if (myAgent.operatingBar != null)
			{
				myAgent.operatingBar.gameObject.SetActive(true);
			}
		}
		if (playSound)
		{
			this.gc.audioHandler.Play(this, "Operating");
		}
		Vector2 startPos = (myAgent != null) ? (Vector2)myAgent.tr.position : Vector2.zero;
		float timer = 0f;
		while (timer < operatingTime)
		{
			yield return null;
			timer += Time.deltaTime;
			if (this.stopOperating || myAgent == null || myAgent.dead || this.destroyed || Vector2.Distance(startPos, myAgent.tr.position) > 0.32f)
			{
				this.EndOperating(myAgent, playSound);
				this.operatingAgent = null;
				this.operatingItem = null;
				yield break;
			}
		}
		this.EndOperating(myAgent, playSound);
		this.FinishedOperating();
	}

	/// <summary>
	/// The operating bar is done, finished or cancelled: its sound stops and the bar goes.
	/// </summary>
	private void EndOperating(Agent myAgent, bool playSound)
	{
		if (playSound)
		{
			this.gc.audioHandler.Stop(this, "Operating");
		}
		if (myAgent != null)
		{
			myAgent.isOperating = false;
			if (myAgent.operatingBar != null)
			{
				myAgent.operatingBar.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Called when the operating bar completes. Subclasses act on operatingItem here.
	/// </summary>
	public virtual void FinishedOperating()
	{
		if (this.operatingAgent != null)
		{
			this.operatingAgent.isOperating = false;
		}
	}

	/// <summary>
	/// An action requested over the network (or locally) by name; subclasses switch on myAction.
	/// </summary>
	public virtual void ObjectAction(string myAction, string extraString, float extraFloat, Agent causerAgent, PlayfieldObject extraObject)
	{
	}

	/// <summary>
	/// Speech bubble with the line keyed by myMessage in the Dialogue table. On a client the
	/// server is asked to show it everywhere.
	/// </summary>
	public void SayDialogue(string myMessage, bool textInput = false)
	{
		string text = this.gc.nameDB.GetName(myMessage, "Dialogue");
		this.gc.spawnerMain.SpawnTalkText(this, text, textInput);
		if (this.gc.multiplayerMode && !this.gc.serverPlayer && this.isAgent && this.gc.playerAgent != null)
		{
			this.gc.playerAgent.objectMult.CallCmdSayDialogue(myMessage, textInput, this.objectNetID);
		}
	}

	public GameObject SpawnParticleEffect(string effectType, Vector3 particleEffectPos)
	{
		return this.SpawnParticleEffect(effectType, particleEffectPos, true);
	}

	/// <summary>
	/// Spawns a particle effect here; the server mirrors it to clients unless prewarm is off.
	/// </summary>
	public GameObject SpawnParticleEffect(string effectType, Vector3 particleEffectPos, bool prewarm)
	{
		GameObject result = this.gc.spawnerMain.SpawnParticleEffect(effectType, particleEffectPos, 0f);
		if (prewarm && this.gc.multiplayerMode && this.gc.serverPlayer && this.gc.playerAgent != null)
		{
			this.gc.playerAgent.objectMult.CallRpcSpawnParticleEffect(effectType, particleEffectPos);
		}
		return result;
	}

	public GameObject SpawnParticleEffect(string effectType, Vector3 particleEffectPos, float angle)
	{
		return this.gc.spawnerMain.SpawnParticleEffect(effectType, particleEffectPos, angle);
	}

	/// <summary>
	/// Switches the object's colliders on or off (the agent hides this with its own hitboxes).
	/// </summary>
	public void EnableHitboxes(bool isEnabled)
	{
		foreach (Collider2D collider in base.GetComponentsInChildren<Collider2D>(true))
		{
			collider.enabled = isEnabled;
		}
	}

	/// <summary>
	/// Streaming world: whether this object must stay when its chunk unloads. The base keeps quest
	/// objects; subclasses add their own reasons.
	/// </summary>
	public virtual bool StreamingDontDisappear(bool secondPass)
	{
		return this.isBigQuestObject || this.questObjectMarker != null;
	}

	/// <summary>
	/// Refreshes the minimap and quest marker for this object after its big-quest state changed.
	/// </summary>
	public void MinimapDisplay()
	{
		bool show = this.isBigQuestObject && this.showBigQuestMarker && !this.noBigQuestMarker && !this.destroyed;
		if (this.nonQuestObjectMarker != null)
		{
			this.nonQuestObjectMarker.gameObject.SetActive(show);
		}
		else if (show)
		{
			this.nonQuestObjectMarker = this.gc.quests.CreateQuestMarker(this, null, "BigQuest");
		}
	}

	/// <summary>
	/// Creates the big-quest map marker for this object, replacing an existing one.
	/// </summary>
	public void SpawnNewMapMarker()
	{
		if (this.nonQuestObjectMarker != null)
		{
			UnityEngine.Object.Destroy(this.nonQuestObjectMarker.gameObject);
			this.nonQuestObjectMarker = null;
		}
		if (!this.noBigQuestMarker)
		{
			this.nonQuestObjectMarker = this.gc.quests.CreateQuestMarker(this, null, "BigQuest");
		}
		this.MinimapDisplay();
	}

	/// <summary>
	/// Removes the thing from the playfield: its danger zone and speech bubble go, it leaves the
	/// lookup table and its GameObject is destroyed. The kinds with pools or lists of their own
	/// override this.
	/// </summary>
	public virtual void DestroyMe()
	{
		if (this.destroying)
		{
			return;
		}
		this.destroying = true;
		this.destroyed = true;
		if (this.danger != null)
		{
			this.danger.DestroyMe(false);
			this.danger = null;
			this.hasDanger = false;
		}
		if (this.talkText != null)
		{
			this.talkText.DestroyMe();
		}
		if (this.gc != null)
		{
			this.gc.playfieldObjectDic.Remove(this.UID);
		}
		UnityEngine.Object.Destroy(base.gameObject);
	}

	/// <summary>
	/// Waits until the level has loaded, then starts the looping ambient sound named by
	/// ambientAudio (for special cases only when no other object of the chunk plays it).
	/// </summary>
	public IEnumerator WaitToStartAmbientAudio()
	{
		while (!this.gc.loadComplete)
		{
			yield return null;
		}
		if (this.ambientAudio != "" && this.ambientAudio != null && !this.destroyed)
		{
			this.gc.audioHandler.Play(this, this.ambientAudio);
		}
	}
}
