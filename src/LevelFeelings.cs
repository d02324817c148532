using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Level feelings (disasters): on some floors something goes wrong for the whole floor. The last
/// floor of each area has one (every second floor in a quick game). The host picks it when the
/// floor has loaded, from the voted one or at random among those not cancelled by a "NoD_"
/// mutator, and runs its effects.
/// </summary>
public class LevelFeelings : MonoBehaviour
{
	public GameController gc;

	public static readonly string[] levelFeelingList = new string[] { "HarmAtIntervals", "Lockdown", "Zombies" };

	public bool awoken;

	public bool startFeeling;

	public bool giantBombsExploded;

	// Full-screen tint over the floor for the flashes.
	public SpriteRenderer floorCover;

	public float harmInterval = 20f;

	public float harmAmount = 10f;

	private void Awake()
	{
		gc = GameController.gameController;
	}

	/// <summary>
	/// Whether the floor being played (currentLevel true) or the next one has a level feeling.
	/// </summary>
	public bool DoesNextLevelHaveFeeling(bool currentLevel)
	{
		if (gc.challenges.Contains("NoLevelFeelings") || gc.levelType == "HomeBase" || gc.levelType == "Tutorial")
		{
			return false;
		}
		int level = gc.sessionDataBig.curLevel;
		if (!currentLevel)
		{
			level++;
		}
		if (level < 1)
		{
			return false;
		}
		if (gc.challenges.Contains("QuickGame"))
		{
			return level % 2 == 0 && level <= 10;
		}
		return level % 3 == 0 && level <= 15;
	}

	public bool CanceledAllLevelFeelings()
	{
		for (int i = 0; i < levelFeelingList.Length; i++)
		{
			if (!gc.challenges.Contains("NoD_" + levelFeelingList[i]))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// A random level feeling not cancelled by a mutator, or "" when all are cancelled.
	/// </summary>
	public string GetLevelFeeling()
	{
		List<string> available = new List<string>();
		for (int i = 0; i < levelFeelingList.Length; i++)
		{
			if (!gc.challenges.Contains("NoD_" + levelFeelingList[i]))
			{
				available.Add(levelFeelingList[i]);
			}
		}
		if (available.Count == 0)
		{
			return "";
		}
		return available[Random.Range(0, available.Count)];
	}

	private void Update()
	{
		if (awoken || !gc.loadComplete)
		{
			return;
		}
		awoken = true;
		if (gc.serverPlayer && (gc.levelFeeling == "" || gc.levelFeeling == null) && DoesNextLevelHaveFeeling(true) && !CanceledAllLevelFeelings())
		{
			string feeling = gc.sessionData.nextLevelFeeling;
			if (feeling == "" || feeling == null)
			{
				feeling = GetLevelFeeling();
			}
			gc.sessionData.nextLevelFeeling = "";
			gc.levelFeeling = feeling;
		}
		if (gc.levelFeeling != "" && gc.levelFeeling != null)
		{
			StartLevelFeeling();
		}
	}

	private void StartLevelFeeling()
	{
		startFeeling = true;
		if (gc.levelFeeling == "HarmAtIntervals" && gc.serverPlayer)
		{
			InvokeRepeating("HarmAtIntervalServer", harmInterval, harmInterval);
		}
	}

	private void HarmAtIntervalServer()
	{
		if (!gc.loadComplete || gc.levelTransitioning)
		{
			return;
		}
		if (gc.multiplayerMode)
		{
			gc.playerAgent.objectMult.LevelFeelingEvent(0);
		}
		HarmAtInterval();
	}

	/// <summary>
	/// Everyone outdoors is hurt; the screen flashes red.
	/// </summary>
	public void HarmAtInterval()
	{
		StartCoroutine(FlashFloorCover(new Color(1f, 0f, 0f, 0.5f), 1f));
		if (!gc.serverPlayer)
		{
			return;
		}
		for (int i = 0; i < gc.agentList.Count; i++)
		{
			Agent agent = gc.agentList[i];
			if (agent.dead || agent.ghost || agent.objectAgent || gc.tileInfo.IsIndoors(agent.tr.position))
			{
				continue;
			}
			agent.statusEffects.ChangeHealth(-harmAmount);
		}
	}

	/// <summary>
	/// The flash shown when the level feeling changes everyone's status effects.
	/// </summary>
	public IEnumerator StatusEffectChangeEffect()
	{
		yield return StartCoroutine(FlashFloorCover(new Color(0.6f, 0f, 1f, 0.5f), 1f));
	}

	/// <summary>
	/// The giant bombs go off: a white flash and a strong shake.
	/// </summary>
	public void PlayGiantBombAnimation()
	{
		giantBombsExploded = true;
		StartCoroutine(FlashFloorCover(new Color(1f, 1f, 1f, 1f), 2f));
		if (gc.playerAgent != null)
		{
			gc.ScreenShake(1f, 250f, gc.playerAgent.tr.position, gc.playerAgent);
		}
	}

	private IEnumerator FlashFloorCover(Color color, float fadeTime)
	{
		if (floorCover == null)
		{
			yield break;
		}
		float time = 0f;
		while (time < fadeTime)
		{
			floorCover.color = new Color(color.r, color.g, color.b, color.a * (1f - time / fadeTime));
			time += Time.deltaTime;
			yield return null;
		}
		floorCover.color = new Color(color.r, color.g, color.b, 0f);
	}
}
