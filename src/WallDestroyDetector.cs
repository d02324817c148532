using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A trigger circle around an agent that breaks the walls it touches while the agent is able to
/// smash through walls (a giant). Enabled and disabled by the status effect code; reverted to its
/// normal size afterwards.
/// </summary>
public partial class WallDestroyDetector : MonoBehaviour
{
	public GameController gc;
	public Agent agent;
	public CircleCollider2D circleCollider;
	public float defaultRadius;

	private void Awake()
	{
		this.gc = GameController.gameController;
		this.agent = base.GetComponentInParent<Agent>();
		this.circleCollider = base.GetComponent<CircleCollider2D>();
		if (this.circleCollider != null)
		{
			this.defaultRadius = this.circleCollider.radius;
			this.circleCollider.enabled = false;
		}
	}

	/// <summary>
	/// Whether the agent currently smashes walls.
	/// </summary>
	public bool CanDestroyWalls()
	{
		return this.agent != null && !this.agent.dead && !this.agent.ghost && this.agent.statusEffects.hasStatusEffect("Giant");
	}

	public void EnableIfPossible()
	{
		if (this.circleCollider != null && this.CanDestroyWalls())
		{
			this.circleCollider.enabled = true;
		}
	}

	public void DisableIfPossible()
	{
		if (this.circleCollider != null && !this.CanDestroyWalls())
		{
			this.circleCollider.enabled = false;
		}
	}

	/// <summary>
	/// Puts the detector back to its normal size and switches it off when no longer needed, after
	/// a short wait unless immediate.
	/// </summary>
	public IEnumerator RevertWallDestroyDetector(bool immediate = false)
	{
		if (!immediate)
		{
			yield return new WaitForSeconds(0.5f);
		}
		if (this.circleCollider != null)
		{
			this.circleCollider.radius = this.defaultRadius;
		}
		this.DisableIfPossible();
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (this.circleCollider == null || !this.circleCollider.enabled || !other.CompareTag("Wall") || !this.CanDestroyWalls())
		{
			return;
		}
		if (!this.gc.serverPlayer && !this.agent.localPlayer)
		{
			return;
		}
		Vector3 wallPos = other.transform.position;
		this.gc.tileInfo.DestroyWallTileAtPosition(wallPos.x, wallPos.y, Vector3.zero, false, null, false, true, true, this.agent);
	}
}
