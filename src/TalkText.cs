using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The speech bubble of one object. SpawnerMain.SpawnTalkText shows or replaces its line and sets
/// textTimer; the bubble follows its object and hides itself when the timer runs out, staying
/// linked to the object for the next line.
/// </summary>
public partial class TalkText : MonoBehaviour
{
	public GameController gc;
	public Transform tr;
	public Text myText;
	public Canvas canvas;
	public PlayfieldObject playfieldObject;
	public bool hasSetParent;
	public bool isActive;
	public bool fakeActive;
	public bool importantText;
	public bool justSpawnedNewText;
	public bool setTalkTextTime;
	public float textTimer;

	private void Awake()
	{
		this.gc = GameController.gameController;
		this.tr = base.transform;
		if (this.myText == null)
		{
			this.myText = base.GetComponentInChildren<Text>(true);
		}
		if (this.canvas == null)
		{
			this.canvas = base.GetComponent<Canvas>();
		}
	}

	private void Update()
	{
		if (this.playfieldObject == null)
		{
			this.DestroyMe();
			return;
		}
		if (this.justSpawnedNewText)
		{
			// A new line shows the bubble again for its full time.
			this.justSpawnedNewText = false;
			this.isActive = true;
			if (this.canvas != null)
			{
				this.canvas.enabled = true;
			}
		}
		if (!this.isActive)
		{
			return;
		}
		Vector3 objectPos = this.playfieldObject.tr.position;
		this.tr.position = new Vector3(objectPos.x, objectPos.y + 0.64f, this.tr.position.z);
		this.textTimer -= Time.deltaTime;
		if (this.textTimer <= 0f)
		{
			this.isActive = false;
			this.importantText = false;
			if (this.canvas != null)
			{
				this.canvas.enabled = false;
			}
			if (this.myText != null)
			{
				this.myText.text = "";
			}
		}
	}

	/// <summary>
	/// Unlinks the bubble from its object and returns it to the pool.
	/// </summary>
	public void DestroyMe()
	{
		if (this.playfieldObject != null && this.playfieldObject.talkText == this)
		{
			this.playfieldObject.talkText = null;
			this.playfieldObject.hasTalkText = false;
		}
		this.playfieldObject = null;
		this.isActive = false;
		this.fakeActive = false;
		this.importantText = false;
		base.gameObject.Recycle();
	}
}
