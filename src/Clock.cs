using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A countdown shown on screen (a time limit). While countingDown it drops timeLeft, redraws
/// minutes and seconds when they change, flashes under ten seconds and stops at zero.
/// </summary>
public class Clock : MonoBehaviour
{
	public GameController gc;

	public Text clockText;

	public float timeLeft;

	public string prevMinutes = "";

	public string prevSeconds = "";

	public bool flashing;

	public bool reachedZero;

	public bool countingDown;

	public bool startFindServerAgent;

	public bool clockFlashing;

	private float flashTimer;

	private void Awake()
	{
		gc = GameController.gameController;
	}

	private void Update()
	{
		if (!countingDown || reachedZero)
		{
			return;
		}
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0f)
		{
			timeLeft = 0f;
			reachedZero = true;
			countingDown = false;
		}
		int seconds = (int)System.Math.Ceiling(timeLeft);
		string minutesText = (seconds / 60).ToString();
		string secondsText = (seconds % 60).ToString("00");
		if (minutesText != prevMinutes || secondsText != prevSeconds)
		{
			prevMinutes = minutesText;
			prevSeconds = secondsText;
			if (clockText != null)
			{
				clockText.text = minutesText + ":" + secondsText;
			}
		}
		flashing = timeLeft < 10f && !reachedZero;
		if (flashing)
		{
			flashTimer += Time.deltaTime;
			if (flashTimer >= 0.25f)
			{
				flashTimer = 0f;
				clockFlashing = !clockFlashing;
				if (clockText != null)
				{
					clockText.color = clockFlashing ? Color.red : Color.white;
				}
			}
		}
	}

	/// <summary>
	/// Stops the countdown where it is.
	/// </summary>
	public void StopClock()
	{
		countingDown = false;
		flashing = false;
		clockFlashing = false;
		if (clockText != null)
		{
			clockText.color = Color.white;
		}
	}
}
