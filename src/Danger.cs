using System.Collections;
using System.Collections.Generic;
using Pathfinding;
using UnityEngine;

/// <summary>
/// A danger zone that AI agents avoid or flee from (fire, gas, bombs, holes, water, tracks,
/// spooked agents ...). SpawnerMain.SpawnDanger sets it up; it keeps the colliders inside its
/// trigger in colliderList, counts down its timer in UpdateDanger, and removes itself (with its
/// pathing penalty when asked) in DestroyMe.
/// </summary>
public partial class Danger : PlayfieldObject
{
	public PlayfieldObject playfieldObject;
	public Agent agent;
	public ObjectReal objectReal;
	public Item item;

	public string dangerType = "";
	public dangerStatus dangerTypeCode;
	public string dangerSize = "";
	public dangerSizeType dangerSizeCode;
	public float dangerRadius;
	public float dangerHalfWidth;
	public float dangerHalfHeight;
	public float timer;
	public int dangerHate;
	public List<Agent> dangerTargets = new List<Agent>();
	public bool noFlee;
	public int prison;
	public bool usingBox;
	public bool usingCircle;
	public List<GameObject> colliderList = new List<GameObject>();

	protected override void Awake()
	{
		base.Awake();
		this.playfieldObjectType = "Danger";
	}

	/// <summary>
	/// Resets the pooled danger and registers it in gc.dangerList.
	/// </summary>
	public void DoEnable()
	{
		this.destroyed = false;
		this.destroying = false;
		this.playfieldObject = null;
		this.agent = null;
		this.objectReal = null;
		this.item = null;
		this.dangerType = "";
		this.dangerTypeCode = dangerStatus.None;
		this.dangerSize = "";
		this.dangerSizeCode = dangerSizeType.None;
		this.dangerRadius = 0f;
		this.dangerHalfWidth = 0f;
		this.dangerHalfHeight = 0f;
		this.timer = 0f;
		this.dangerHate = 0;
		this.dangerTargets.Clear();
		this.noFlee = false;
		this.prison = 0;
		this.colliderList.Clear();
		Collider2D dangerCollider = base.GetComponent<Collider2D>();
		if (dangerCollider != null)
		{
			dangerCollider.enabled = true;
		}
		CircleCollider2D circle = base.GetComponent<CircleCollider2D>();
		if (circle != null)
		{
			this.dangerRadius = circle.radius;
		}
		BoxCollider2D box = base.GetComponent<BoxCollider2D>();
		if (box != null)
		{
			this.dangerHalfWidth = box.size.x / 2f;
			this.dangerHalfHeight = box.size.y / 2f;
		}
		if (!this.gc.dangerList.Contains(this))
		{
			this.gc.dangerList.Add(this);
		}
		this.curPosition = this.tr.position;
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (!this.colliderList.Contains(other.gameObject))
		{
			this.colliderList.Add(other.gameObject);
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		this.colliderList.Remove(other.gameObject);
	}

	/// <summary>
	/// Follows its owner, drops colliders that went away, and ends when its timer runs out or the
	/// thing it warns about is gone.
	/// </summary>
	public void UpdateDanger()
	{
		if (this.destroyed)
		{
			return;
		}
		this.curPosition = this.tr.position;
		for (int i = this.colliderList.Count - 1; i >= 0; i--)
		{
			if (this.colliderList[i] == null || !this.colliderList[i].activeInHierarchy)
			{
				this.colliderList.RemoveAt(i);
			}
		}
		for (int i = this.dangerTargets.Count - 1; i >= 0; i--)
		{
			if (this.dangerTargets[i] == null || this.dangerTargets[i].dead)
			{
				this.dangerTargets.RemoveAt(i);
			}
		}
		if (this.timer > 0f)
		{
			this.timer -= Time.deltaTime;
			if (this.timer <= 0f)
			{
				this.DestroyMe(false);
				return;
			}
		}
		if (this.playfieldObject == null || (this.playfieldObject.destroyed && this.dangerType != "Major"))
		{
			if (this.dangerType != "Prison")
			{
				this.DestroyMe(false);
			}
		}
	}

	/// <summary>
	/// Removes the danger after 1.5 seconds, so logic still reading it this moment can finish.
	/// </summary>
	public void DestroyLate()
	{
		if (base.gameObject.activeInHierarchy)
		{
			base.StartCoroutine(this.DestroyLate2());
		}
		else
		{
			this.DestroyMe(false);
		}
	}

	private IEnumerator DestroyLate2()
	{
		yield return new WaitForSeconds(1.5f);
		this.DestroyMe(false);
	}

	/// <summary>
	/// Removes the danger. With resetPathing the pathing penalty it laid on the area is lifted as
	/// well, so agents may walk there again.
	/// </summary>
	public void DestroyMe(bool resetPathing)
	{
		if (this.destroying)
		{
			return;
		}
		this.destroying = true;
		this.destroyed = true;
		this.gc.dangerList.Remove(this);
		this.gc.dangerListNoCollider.Remove(this);
		if (this.playfieldObject != null && this.playfieldObject.danger == this)
		{
			this.playfieldObject.danger = null;
			this.playfieldObject.hasDanger = false;
		}
		if (resetPathing)
		{
			GraphUpdateScene graphUpdate = base.GetComponent<GraphUpdateScene>();
			if (graphUpdate != null)
			{
				graphUpdate.penaltyDelta = 0;
				graphUpdate.setTag = 0;
				graphUpdate.Apply();
			}
			this.gc.tileInfo.RefreshPenalties(this.tr.position);
		}
		this.colliderList.Clear();
		this.dangerTargets.Clear();
		this.playfieldObject = null;
		base.gameObject.Recycle();
	}
}
