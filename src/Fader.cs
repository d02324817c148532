using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The black screen that fades between floors. The sound helpers read whether a streaming-world
/// fade is under way.
/// </summary>
public class Fader : MonoBehaviour
{
	public CanvasGroup canvasGroup;

	public float fadeTime = 0.5f;

	public bool fadingOutStreaming;

	public bool fadedOutStreaming;

	private void Awake()
	{
		if (this.canvasGroup == null)
		{
			this.canvasGroup = base.GetComponent<CanvasGroup>();
		}
	}

	/// <summary>
	/// Splits the screen in multiplayer: a quick fade out and in.
	/// </summary>
	public void FadeSplit()
	{
		base.StopAllCoroutines();
		base.StartCoroutine(this.FadeOutAndIn());
	}

	private IEnumerator FadeOutAndIn()
	{
		yield return base.StartCoroutine(this.FadeTo(1f));
		yield return base.StartCoroutine(this.FadeTo(0f));
		yield break;
	}

	private IEnumerator FadeTo(float targetAlpha)
	{
		if (this.canvasGroup == null)
		{
			yield break;
		}
		float startAlpha = this.canvasGroup.alpha;
		float startTime = Time.unscaledTime;
		while (Time.unscaledTime - startTime < this.fadeTime)
		{
			float t = (Time.unscaledTime - startTime) / this.fadeTime;
			this.canvasGroup.alpha = startAlpha + (targetAlpha - startAlpha) * t;
			yield return null;
		}
		this.canvasGroup.alpha = targetAlpha;
		yield break;
	}
}
