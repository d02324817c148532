using UnityEngine;

/// <summary>
/// Lighting effects on supported keyboards and cases (AlienFX), when the setting is on: a flash
/// for a shot, an explosion and a level gained, over a resting colour.
/// </summary>
public class AlienFX : MonoBehaviour
{
	public GameController gc;

	public bool initialized;

	// The effect now showing ("" for the resting colour) and how long it still shows.
	public string currentEffect = "";

	public float effectTimeLeft;

	public Color restingColor = new Color(0f, 0.5f, 1f);

	public Color currentColor;

	private void Awake()
	{
		gc = GameController.gameController;
	}

	/// <summary>
	/// Starts (or, with the setting off, stops) the lighting after the setting changed.
	/// </summary>
	public void InitializeAlienFX()
	{
		initialized = gc.sessionDataBig.alienFXEnabled;
		currentEffect = "";
		effectTimeLeft = 0f;
		currentColor = initialized ? restingColor : Color.black;
	}

	public void FireGun(Agent agent)
	{
		if (agent != null && agent.isPlayer > 0 && agent.localPlayer)
		{
			PlayEffect("FireGun", Color.yellow, 0.1f);
		}
	}

	public void ExplosionHit(PlayfieldObject source)
	{
		PlayEffect("ExplosionHit", new Color(1f, 0.4f, 0f), 0.5f);
	}

	public void GainLevel()
	{
		PlayEffect("GainLevel", Color.green, 1f);
	}

	private void PlayEffect(string effectName, Color color, float time)
	{
		if (!initialized || !gc.sessionDataBig.alienFXEnabled)
		{
			return;
		}
		currentEffect = effectName;
		currentColor = color;
		effectTimeLeft = time;
	}

	private void Update()
	{
		if (effectTimeLeft <= 0f)
		{
			return;
		}
		effectTimeLeft -= Time.unscaledDeltaTime;
		if (effectTimeLeft <= 0f)
		{
			currentEffect = "";
			currentColor = restingColor;
		}
	}
}
