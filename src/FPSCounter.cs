using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts frames and shows frames per second twice a second while showFPS is on.
/// </summary>
public class FPSCounter : MonoBehaviour
{
	public GameController gc;

	public Text fpsText;

	public bool showFPS;

	public float fps;

	public float updateInterval = 0.5f;

	private int frames;

	private float timeLeft;

	private void Awake()
	{
		gc = GameController.gameController;
		timeLeft = updateInterval;
	}

	public void UpdateFPSCounter()
	{
		frames++;
		timeLeft -= Time.unscaledDeltaTime;
		if (timeLeft > 0f)
		{
			return;
		}
		fps = frames / (updateInterval - timeLeft);
		frames = 0;
		timeLeft = updateInterval;
		if (fpsText != null)
		{
			fpsText.text = showFPS ? ((int)fps).ToString() + " FPS" : "";
		}
	}
}
