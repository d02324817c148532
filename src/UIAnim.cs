using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A short pooled UI animation (an item being used or equipped). SpawnerMain.SpawnUIAnim sets its
/// sprite and plays the animation; it returns to the pool when the animation is over.
/// </summary>
public partial class UIAnim : MonoBehaviour
{
	public Transform tr;
	public Animator animator;
	public Image image;
	public bool hasSetParent;
	// Seconds the animation runs at animator speed 1.
	public float animLength = 1f;
	public float timer;

	private void Awake()
	{
		this.tr = base.transform;
		if (this.animator == null)
		{
			this.animator = base.GetComponent<Animator>();
		}
		if (this.image == null)
		{
			this.image = base.GetComponentInChildren<Image>(true);
		}
	}

	private void OnEnable()
	{
		this.timer = 0f;
	}

	private void Update()
	{
		float speed = (this.animator != null && this.animator.speed > 0f) ? this.animator.speed : 1f;
		this.timer += Time.unscaledDeltaTime * speed;
		if (this.timer >= this.animLength)
		{
			base.gameObject.Recycle();
		}
	}
}
