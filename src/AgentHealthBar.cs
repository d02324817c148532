using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The small health bar over a non-player agent (pooled): after a change of health it shows
/// for a moment (longer while the agent's info is shown), then hides again, and follows the
/// agent.
/// </summary>
public class AgentHealthBar : MonoBehaviour
{
	public GameController gc;
	public Agent agent;
	public PlayfieldObject playfieldObject;
	public Transform tr;
	// The fill, scaled along x by the share of health left.
	public Transform barTr;
	public Vector3 offset = new Vector3(0f, 0.64f, 0f);
	public float showTime = 2f;
	public bool shown;
	private float hideTimer;
	private bool keepWhileInfoShown;

	/// <summary>
	/// Readies a freshly spawned bar for its agent: the fill is found, the bar starts hidden.
	/// </summary>
	public void SetupStuff()
	{
		this.gc = GameController.gameController;
		this.tr = base.transform;
		if (this.barTr == null)
		{
			this.barTr = this.tr.Find("Bar");
			if (this.barTr == null && this.tr.childCount > 0)
			{
				this.barTr = this.tr.GetChild(0);
			}
		}
		this.SetShown(false);
		this.SetFill();
		this.LateUpdateAgentHealthBar();
	}

	private void SetShown(bool isShown)
	{
		this.shown = isShown;
		for (int i = 0; i < this.tr.childCount; i++)
		{
			this.tr.GetChild(i).gameObject.SetActive(isShown);
		}
	}

	private void SetFill()
	{
		if (this.barTr == null || this.agent == null)
		{
			return;
		}
		float share = (this.agent.healthMax > 0f) ? Mathf.Clamp01(this.agent.health / this.agent.healthMax) : 0f;
		Vector3 scale = this.barTr.localScale;
		this.barTr.localScale = new Vector3(share, scale.y, scale.z);
	}

	public void ChangeHealth()
	{
		this.ChangeHealth(true, true);
	}

	/// <summary>
	/// The agent's health changed: the fill follows; showBar shows the bar, hideLater lets it hide
	/// after showTime (else it stays while the agent's info is shown).
	/// </summary>
	public void ChangeHealth(bool showBar, bool hideLater)
	{
		if (this.agent == null)
		{
			return;
		}
		this.SetFill();
		if (!showBar || this.agent.dead || this.agent.cantShowHealthBar > 0f)
		{
			return;
		}
		this.SetShown(true);
		this.hideTimer = this.showTime;
		this.keepWhileInfoShown = !hideLater;
		this.agent.agentHealthBarIsActive = true;
	}

	/// <summary>
	/// Every frame while shown: the bar hides when its time is up or the agent died.
	/// </summary>
	public void UpdateAgentHealthBar()
	{
		if (this.agent == null)
		{
			return;
		}
		if (this.keepWhileInfoShown && this.agent.showingObjectInfo && !this.agent.dead)
		{
			return;
		}
		this.hideTimer -= Time.deltaTime;
		if (this.hideTimer <= 0f || this.agent.dead)
		{
			this.SetShown(false);
			this.keepWhileInfoShown = false;
			this.agent.agentHealthBarIsActive = false;
		}
	}

	public void LateUpdateAgentHealthBar()
	{
		if (this.agent == null)
		{
			return;
		}
		this.tr.position = this.agent.tr.position + this.offset;
	}

	/// <summary>
	/// The bar goes back to its pool and lets go of its agent.
	/// </summary>
	public void DestroyMe()
	{
		if (this.agent != null && this.agent.agentHealthBar == this)
		{
			this.agent.agentHealthBar = null;
			this.agent.agentHealthBarIsActive = false;
		}
		this.agent = null;
		this.playfieldObject = null;
		base.gameObject.Recycle();
	}
}
