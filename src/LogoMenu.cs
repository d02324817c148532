using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The logo on the title menu. Menu navigation waits until its intro animation has finished.
/// </summary>
public class LogoMenu : MonoBehaviour
{
	// How long the intro takes, in unscaled seconds.
	public float animationTime = 1f;

	public bool finishedAnimation;

	private void OnEnable()
	{
		this.finishedAnimation = false;
		base.StartCoroutine(this.PlayAnimation());
	}

	private IEnumerator PlayAnimation()
	{
		float startTime = Time.unscaledTime;
		while (Time.unscaledTime - startTime < this.animationTime)
		{
			yield return null;
		}
		this.FinishedAnimation();
		yield break;
	}

	// Also called by the animation's last frame.
	public void FinishedAnimation()
	{
		this.finishedAnimation = true;
	}
}
