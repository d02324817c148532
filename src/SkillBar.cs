using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A local player's experience bar in the main GUI: the fill shows the progress through the
/// current level, the level text the level, and the "+points" texts of new awards come up one
/// after another.
/// </summary>
public class SkillBar : MonoBehaviour
{
	public GameController gc;
	public Agent agent;
	// The fill, scaled along x by the share of the level done.
	public Transform dTr;
	public Text skillBarText;
	public Text skillBarDynamicText;
	// Award texts waiting to be shown, with their colours.
	public List<string> DynamicTextQueue = new List<string>();
	public List<Color32> ColorQueue = new List<Color32>();
	public float dynamicTextTime = 1f;
	// Share of the bar the fill slides a second.
	public float changeSpeed = 1f;
	public bool changing;
	private bool fillingToLevelUp;
	private float dynamicTextTimer;

	private void Awake()
	{
		this.gc = GameController.gameController;
		if (this.dTr == null)
		{
			this.dTr = base.transform.Find("Fill");
			if (this.dTr == null)
			{
				GameObject fill = new GameObject("Fill");
				fill.transform.SetParent(base.transform, false);
				this.dTr = fill.transform;
			}
		}
		if (this.skillBarDynamicText == null)
		{
			Transform dynamicText = base.transform.Find("DynamicText");
			this.skillBarDynamicText = (dynamicText != null) ? dynamicText.GetComponent<Text>() : null;
			if (this.skillBarDynamicText == null)
			{
				GameObject textGo = new GameObject("DynamicText");
				textGo.transform.SetParent(base.transform, false);
				this.skillBarDynamicText = textGo.AddComponent<Text>();
			}
		}
	}

	/// <summary>
	/// The player this bar belongs to: the agent of the main GUI it sits in.
	/// </summary>
	private Agent MyAgent()
	{
		if (this.agent == null)
		{
			MainGUI mainGUI = base.GetComponentInParent<MainGUI>();
			if (mainGUI != null)
			{
				this.agent = mainGUI.agent;
			}
		}
		return this.agent;
	}

	/// <summary>
	/// How far the player is through its current level (0 to 1).
	/// </summary>
	private float LevelShare()
	{
		Agent myAgent = this.MyAgent();
		if (myAgent == null || myAgent.skillPoints == null)
		{
			return 0f;
		}
		int level = this.gc.sessionData.skillLevel[myAgent.isPlayer];
		int points = this.gc.sessionData.skillPoints[myAgent.isPlayer];
		int levelStart = myAgent.skillPoints.findLevelThreshold(level - 1);
		int levelEnd = myAgent.skillPoints.findLevelThreshold(level);
		if (levelEnd <= levelStart)
		{
			return 0f;
		}
		return Mathf.Clamp01((float)(points - levelStart) / (float)(levelEnd - levelStart));
	}

	private float ShownShare()
	{
		return (this.dTr != null) ? this.dTr.localScale.x : 0f;
	}

	private void SetFill(float share)
	{
		if (this.dTr != null)
		{
			Vector3 scale = this.dTr.localScale;
			this.dTr.localScale = new Vector3(share, scale.y, scale.z);
		}
	}

	/// <summary>
	/// Points were added: the fill slides to the new share; after a level-up it first fills up
	/// and then starts again from empty.
	/// </summary>
	public void StartChange(bool levelUp)
	{
		this.changing = true;
		this.fillingToLevelUp = levelUp;
	}

	/// <summary>
	/// Queues the "+points" text of an award in its colour.
	/// </summary>
	public void StartAnim(int points, string pointsType, Color32 textColor)
	{
		this.DynamicTextQueue.Add(((points >= 0) ? "+" : "") + points.ToString());
		this.ColorQueue.Add(textColor);
	}

	public void UpdateSkillText()
	{
		Agent myAgent = this.MyAgent();
		if (myAgent == null || this.skillBarText == null)
		{
			return;
		}
		this.skillBarText.text = this.gc.nameDB.GetName("Level", "Interface") + " " + this.gc.sessionData.skillLevel[myAgent.isPlayer].ToString();
	}

	public void UpdateSkillBar()
	{
		if (this.changing)
		{
			float target = this.fillingToLevelUp ? 1f : this.LevelShare();
			float shown = this.ShownShare();
			float step = this.changeSpeed * Time.deltaTime;
			if (Mathf.Abs(target - shown) <= step)
			{
				if (this.fillingToLevelUp)
				{
					this.fillingToLevelUp = false;
					this.SetFill(0f);
				}
				else
				{
					this.SetFill(target);
					this.changing = false;
				}
			}
			else
			{
				this.SetFill(shown + ((target > shown) ? step : -step));
			}
		}
		if (this.dynamicTextTimer > 0f)
		{
			this.dynamicTextTimer -= Time.deltaTime;
			if (this.dynamicTextTimer <= 0f && this.DynamicTextQueue.Count == 0 && this.skillBarDynamicText != null)
			{
				this.skillBarDynamicText.text = "";
			}
		}
		if (this.dynamicTextTimer <= 0f && this.DynamicTextQueue.Count > 0)
		{
			string text = this.DynamicTextQueue[0];
			this.DynamicTextQueue.RemoveAt(0);
			Color32 color = AgentHitbox.white;
			if (this.ColorQueue.Count > 0)
			{
				color = this.ColorQueue[0];
				this.ColorQueue.RemoveAt(0);
			}
			if (this.skillBarDynamicText != null)
			{
				this.skillBarDynamicText.text = text;
				this.skillBarDynamicText.color = color;
			}
			this.dynamicTextTimer = this.dynamicTextTime;
		}
	}
}
