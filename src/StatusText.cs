using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Floating text over an object (damage numbers, buffs, pickups). SpawnerMain.SpawnStatusText
/// sets its text, colour and rise animation; it follows its object while it rises and returns to
/// the pool when the animation is over.
/// </summary>
public partial class StatusText : MonoBehaviour
{
	public GameController gc;
	public Transform tr;
	public Text myText;
	public Animator animator;
	public PlayfieldObject playfieldObject;
	public bool hasSetParent;
	public int textOffset;
	public bool fakeActive;
	// Seconds the rise lasts at animator speed 1.
	public float textLength = 1.5f;
	public float timer;

	private void Awake()
	{
		this.gc = GameController.gameController;
		this.tr = base.transform;
		if (this.myText == null)
		{
			this.myText = base.GetComponentInChildren<Text>(true);
		}
		if (this.animator == null)
		{
			this.animator = base.GetComponent<Animator>();
		}
	}

	/// <summary>
	/// Restarts the pooled text: visible, timer reset.
	/// </summary>
	public void FakeSetActive()
	{
		this.fakeActive = true;
		this.timer = 0f;
		this.textOffset = 0;
		if (this.myText != null)
		{
			this.myText.enabled = true;
		}
	}

	private void Update()
	{
		if (!this.fakeActive)
		{
			return;
		}
		if (this.playfieldObject != null && this.playfieldObject.tr != null)
		{
			Vector3 objectPos = this.playfieldObject.tr.position;
			this.tr.position = new Vector3(objectPos.x, objectPos.y + 0.36f * (float)this.textOffset, this.tr.position.z);
		}
		float speed = (this.animator != null && this.animator.speed > 0f) ? this.animator.speed : 1f;
		this.timer += Time.deltaTime * speed;
		if (this.timer >= this.textLength)
		{
			this.DestroyMe();
		}
	}

	public void DestroyMe()
	{
		this.fakeActive = false;
		this.playfieldObject = null;
		if (this.gc != null)
		{
			this.gc.statusTextList.Remove(this);
		}
		base.gameObject.Recycle();
	}
}
