using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An info panel a player sees over another agent or object (name, health). SpawnerMain
/// SpawnObjectInfo attaches it to the viewing player's nest; it follows its object while active
/// and returns to the pool, freeing the object's slot, once it is switched off.
/// </summary>
public partial class ObjectInfo : MonoBehaviour
{
	public GameController gc;
	public Transform tr;
	public Canvas canvas;
	public PlayfieldObject playfieldObject;
	public Agent myAgent;
	public Agent otherAgent;
	public ObjectReal objectReal;
	public int currentlyOnPlayer;
	public bool hasSetParent;
	public bool isActive;
	public bool fakeActive;

	private void Awake()
	{
		this.gc = GameController.gameController;
		this.tr = base.transform;
		if (this.canvas == null)
		{
			this.canvas = base.GetComponent<Canvas>();
		}
		if (this.gc != null && !this.gc.objectInfoListAll.Contains(this))
		{
			this.gc.objectInfoListAll.Add(this);
		}
	}

	private void OnEnable()
	{
		this.isActive = true;
		this.fakeActive = true;
		if (this.canvas != null)
		{
			this.canvas.enabled = true;
		}
	}

	private void Update()
	{
		if (!this.fakeActive)
		{
			return;
		}
		bool gone = this.playfieldObject == null || this.playfieldObject.destroyed || (this.otherAgent != null && this.otherAgent.dead);
		if (!this.isActive || gone)
		{
			this.RemoveMe();
			return;
		}
		Vector3 objectPos = this.playfieldObject.tr.position;
		this.tr.position = new Vector3(objectPos.x, objectPos.y + 0.64f, this.tr.position.z);
	}

	/// <summary>
	/// Frees the object's slot and returns the panel to the pool.
	/// </summary>
	private void RemoveMe()
	{
		if (this.playfieldObject != null && this.myAgent != null && this.myAgent.isPlayer > 0 && this.playfieldObject.objectInfo[this.myAgent.isPlayer - 1] == this)
		{
			this.playfieldObject.objectInfo[this.myAgent.isPlayer - 1] = null;
			this.playfieldObject.showingObjectInfo = false;
			for (int i = 0; i < this.playfieldObject.objectInfo.Length; i++)
			{
				if (this.playfieldObject.objectInfo[i] != null)
				{
					this.playfieldObject.showingObjectInfo = true;
				}
			}
		}
		this.fakeActive = false;
		this.isActive = false;
		this.gc.objectInfoList.Remove(this);
		this.playfieldObject = null;
		this.otherAgent = null;
		this.objectReal = null;
		base.gameObject.Recycle();
	}

	/// <summary>
	/// Level end: the panel drops every link so it can be destroyed with the level.
	/// </summary>
	public void SetupForDestroy()
	{
		this.playfieldObject = null;
		this.myAgent = null;
		this.otherAgent = null;
		this.objectReal = null;
		this.hasSetParent = false;
		this.currentlyOnPlayer = 0;
	}
}
