using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The run timer shown in a corner of the screen when the timer setting is on. Stats counts the
/// seconds of the level; this shows the run total plus the current level.
/// </summary>
public class Timer : MonoBehaviour
{
	public GameController gc;

	public Text myText;

	public float timeTakenLevel;

	public float timeTakenLevelSeconds;

	public bool reachedTimeLimit;

	private int shownSeconds = -1;

	private void Awake()
	{
		gc = GameController.gameController;
	}

	public void UpdateTimer()
	{
		if (myText == null)
		{
			return;
		}
		if (!gc.sessionDataBig.timerOn || gc.levelType != "Normal" || gc.menuGUI.titleScreen)
		{
			if (myText.text != "")
			{
				myText.text = "";
				shownSeconds = -1;
			}
			return;
		}
		float total = gc.sessionData.timeTakenTotal + timeTakenLevel;
		int seconds = (int)total;
		if (seconds == shownSeconds)
		{
			return;
		}
		shownSeconds = seconds;
		int hours = seconds / 3600;
		int minutes = seconds / 60 % 60;
		int secs = seconds % 60;
		if (hours > 0)
		{
			myText.text = hours.ToString() + ":" + minutes.ToString("00") + ":" + secs.ToString("00");
		}
		else
		{
			myText.text = minutes.ToString() + ":" + secs.ToString("00");
		}
	}
}
