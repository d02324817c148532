using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A player's reach: the trigger around the agent collects the sprites of agents, objects and
/// items in range (TriggerList), the nearest usable one is highlighted, and pressing Interact
/// starts the interaction with it. An interaction ends when the player walks out of reach.
/// </summary>
public class InteractionHelper : MonoBehaviour
{
	public GameController gc;
	public Agent agent;
	public BoxCollider2D boxCollider2D;
	// Game objects (mostly sprites) of the things in reach.
	public List<GameObject> TriggerList = new List<GameObject>();
	// The thing that Interact would use now.
	public GameObject highlightedObject;
	// The thing being interacted with, null when none.
	public GameObject interactionObject;
	public ObjectReal interactionObjectReal;
	// A client's interaction the server has confirmed.
	public bool clientInteracting;
	// Interacting from a distance (a remote hack), so walking away does not end it.
	public bool interactingFar;
	// Interacting across a shop counter.
	public bool interactingCounter;
	// With the BigCollider trait: the nearest door or window the agent is stuck in.
	public ObjectReal doorStuck;
	public List<ObjectReal> doorStuckList = new List<ObjectReal>();
	public float doorStuckDist = 1000f;

	private void Awake()
	{
		this.gc = GameController.gameController;
		this.agent = base.GetComponentInParent<Agent>();
		if (this.boxCollider2D == null)
		{
			this.boxCollider2D = base.GetComponent<BoxCollider2D>();
		}
	}

	/// <summary>
	/// Whether a collider entering the reach is something to interact with: a sprite of an
	/// agent or object, an item or an object, and not a part of this agent.
	/// </summary>
	private bool IsInteractable(Collider2D other)
	{
		if (other == null)
		{
			return false;
		}
		if (!other.CompareTag("AgentSprite") && !other.CompareTag("ObjectRealSprite") && !other.CompareTag("Item") && !other.CompareTag("ObjectReal"))
		{
			return false;
		}
		return this.agent == null || !other.transform.IsChildOf(this.agent.tr);
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (this.IsInteractable(other) && !this.TriggerList.Contains(other.gameObject))
		{
			this.TriggerList.Add(other.gameObject);
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		if (other == null)
		{
			return;
		}
		this.TriggerList.Remove(other.gameObject);
		if (this.highlightedObject == other.gameObject)
		{
			this.highlightedObject = null;
		}
	}

	/// <summary>
	/// Builds the list of things in reach anew (after the agent changed, e.g. was revived or
	/// changed size); it is filled from what overlaps the reach a frame later.
	/// </summary>
	public IEnumerator RefreshMe()
	{
		this.TriggerList.Clear();
		this.highlightedObject = null;
		yield return null;
		if (this.boxCollider2D == null || !this.boxCollider2D.enabled || !base.gameObject.activeInHierarchy)
		{
			yield break;
		}
		Bounds bounds = this.boxCollider2D.bounds;
		Collider2D[] overlaps = Physics2D.OverlapBoxAll(bounds.center, bounds.size, 0f, Physics2D.AllLayers);
		for (int i = 0; i < overlaps.Length; i++)
		{
			if (overlaps[i] != this.boxCollider2D && this.IsInteractable(overlaps[i]) && !this.TriggerList.Contains(overlaps[i].gameObject))
			{
				this.TriggerList.Add(overlaps[i].gameObject);
			}
		}
	}

	/// <summary>
	/// Records a started interaction; one that ended at once (an item picked up, an object with
	/// nothing to offer) leaves nothing behind.
	/// </summary>
	public void AfterInteract(PlayfieldObject interactObject)
	{
		if (interactObject == null || interactObject.destroyed || interactObject.interactingAgent != this.agent)
		{
			this.interactionObject = null;
			this.interactionObjectReal = null;
			return;
		}
		this.interactionObject = interactObject.go;
		this.interactionObjectReal = interactObject.isObjectReal ? (ObjectReal)interactObject : null;
	}

	/// <summary>
	/// On the server: a client's player wants to interact with the object. It does when the
	/// object is in its reach, and the client is told.
	/// </summary>
	public void ClientInteract(PlayfieldObject interactObject)
	{
		if (interactObject == null || interactObject.destroyed || this.agent == null || this.agent.dead)
		{
			return;
		}
		if (Vector2.Distance(this.agent.tr.position, interactObject.tr.position) > this.Reach() + 0.64f)
		{
			return;
		}
		interactObject.Interact(this.agent);
		this.AfterInteract(interactObject);
		this.clientInteracting = true;
		this.agent.objectMult.CallRpcInteractSuccess(interactObject.objectNetID, this.agent.clientTeamSize, this.agent.clientOtherTeamSize, "");
	}

	private float Reach()
	{
		if (this.boxCollider2D == null)
		{
			return 1.28f;
		}
		Vector2 size = this.boxCollider2D.size;
		return Mathf.Max(size.x, size.y) * 0.75f;
	}

	/// <summary>
	/// The interaction ends because the player left the object's reach.
	/// </summary>
	public void ExitRangeStopInteract()
	{
		PlayfieldObject interactObject = (this.interactionObject != null) ? MeleeHitbox.FindPlayfieldObject(this.interactionObject) : null;
		this.interactionObject = null;
		this.interactionObjectReal = null;
		this.interactingFar = false;
		this.interactingCounter = false;
		this.clientInteracting = false;
		if (interactObject != null && interactObject.interactingAgent == this.agent)
		{
			interactObject.StopInteraction();
		}
	}

	/// <summary>
	/// Nothing is in reach any more (the agent died or left): the list is emptied and any
	/// interaction ends.
	/// </summary>
	public void ExitRangeAll()
	{
		if (this.interactionObject != null)
		{
			this.ExitRangeStopInteract();
		}
		this.TriggerList.Clear();
		this.highlightedObject = null;
	}

	/// <summary>
	/// The nearest thing in reach that can be used and touched (no wall in between).
	/// </summary>
	private GameObject FindHighlightedObject()
	{
		GameObject best = null;
		float bestDist = float.MaxValue;
		for (int i = 0; i < this.TriggerList.Count; i++)
		{
			GameObject candidate = this.TriggerList[i];
			PlayfieldObject candidateObject = MeleeHitbox.FindPlayfieldObject(candidate);
			if (candidateObject == null || candidateObject == this.agent || candidateObject.destroyed || !candidateObject.interactable)
			{
				continue;
			}
			float dist = Vector2.Distance(this.agent.tr.position, candidate.transform.position);
			if (dist >= bestDist || !this.agent.movement.HasLOSObjectInteract(candidate))
			{
				continue;
			}
			best = candidate;
			bestDist = dist;
		}
		return best;
	}

	/// <summary>
	/// Every frame for a local player: the reach list is kept clean, a finished or out-of-reach
	/// interaction is let go, the nearest usable thing is highlighted, and Interact uses it.
	/// </summary>
	public void UpdateInteractionHelper()
	{
		this.TriggerList.RemoveAll((GameObject g) => g == null || !g.activeInHierarchy);
		if (this.agent.dead || this.agent.ghost)
		{
			this.highlightedObject = null;
			return;
		}
		if (this.interactionObject != null)
		{
			PlayfieldObject interactObject = MeleeHitbox.FindPlayfieldObject(this.interactionObject);
			if (interactObject == null || interactObject.destroyed || !this.interactionObject.activeInHierarchy || interactObject.interactingAgent != this.agent)
			{
				this.interactionObject = null;
				this.interactionObjectReal = null;
				this.interactingFar = false;
				this.interactingCounter = false;
				this.clientInteracting = false;
			}
			else if (!this.interactingFar && Vector2.Distance(this.agent.tr.position, this.interactionObject.transform.position) > this.Reach() + 0.32f)
			{
				this.ExitRangeStopInteract();
			}
		}
		this.highlightedObject = this.FindHighlightedObject();
		if (this.interactionObject != null || this.highlightedObject == null)
		{
			return;
		}
		PlayerControl playerControl = this.gc.playerControl;
		int slot = this.agent.isPlayer - 1;
		if (playerControl == null || slot < 0 || slot > 3 || playerControl.cantPressButtons || playerControl.cantPressGameplayButtonsP[slot] > 0 || playerControl.cantPressGameplayButtonsPB[slot] > 0)
		{
			return;
		}
		if (!playerControl.keyCheck(buttonType.Interact, this.agent))
		{
			return;
		}
		PlayfieldObject target = MeleeHitbox.FindPlayfieldObject(this.highlightedObject);
		// A follower's order waiting for a target takes the highlighted thing; with a target item
		// chosen, Interact uses it on the highlighted thing instead.
		if (AgentInteractions.SecondSelectTarget(this.agent, target))
		{
			return;
		}
		if (this.agent.mainGUI != null && this.agent.mainGUI.invInterface != null && this.agent.mainGUI.invInterface.targetItem != null)
		{
			this.agent.mainGUI.invInterface.UseTargetItemOn(target);
			return;
		}
		if (this.gc.multiplayerMode && !this.gc.serverPlayer)
		{
			this.agent.objectMult.CallCmdInteract(target.objectNetID);
			return;
		}
		target.Interact(this.agent);
		this.AfterInteract(target);
	}
}
