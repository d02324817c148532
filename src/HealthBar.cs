using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A local player's health bar in the main GUI: the text shows health and maximum, the fill
/// slides to the new share of health after a change.
/// </summary>
public class HealthBar : MonoBehaviour
{
	public Agent agent;
	// The fill, scaled along x by the share of health shown.
	public Transform barTr;
	public Text healthText;
	public float shownShare = 1f;
	// Share of the bar the fill slides a second.
	public float changeSpeed = 1f;
	public bool changing;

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

	private float HealthShare()
	{
		Agent myAgent = this.MyAgent();
		if (myAgent == null || myAgent.healthMax <= 0f)
		{
			return 0f;
		}
		return Mathf.Clamp01(myAgent.health / myAgent.healthMax);
	}

	private void SetFill(float share)
	{
		this.shownShare = share;
		if (this.barTr != null)
		{
			Vector3 scale = this.barTr.localScale;
			this.barTr.localScale = new Vector3(share, scale.y, scale.z);
		}
	}

	public void UpdateHealthText()
	{
		Agent myAgent = this.MyAgent();
		if (myAgent == null || this.healthText == null)
		{
			return;
		}
		this.healthText.text = Mathf.RoundToInt(myAgent.health).ToString() + "/" + Mathf.RoundToInt(myAgent.healthMax).ToString();
	}

	/// <summary>
	/// Health changed: the text follows at once, the fill slides there.
	/// </summary>
	public void StartChange()
	{
		this.UpdateHealthText();
		this.changing = true;
	}

	/// <summary>
	/// After the agent's body was set up anew (a transformation), the bar is redrawn a frame
	/// later, when the new health is in place.
	/// </summary>
	public IEnumerator SetupFaceAfterTick()
	{
		yield return null;
		this.UpdateHealthText();
		this.SetFill(this.HealthShare());
		this.changing = false;
	}

	public void UpdateHealthBar()
	{
		if (!this.changing)
		{
			return;
		}
		float target = this.HealthShare();
		float step = this.changeSpeed * Time.deltaTime;
		if (Mathf.Abs(target - this.shownShare) <= step)
		{
			this.SetFill(target);
			this.changing = false;
		}
		else
		{
			this.SetFill(this.shownShare + ((target > this.shownShare) ? step : -step));
		}
	}
}
