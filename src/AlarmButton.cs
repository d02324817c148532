using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Wall button that puts the level into lockdown: the lockdown walls come up. Agents call the
/// nearest one through Agent.CauseLockdown; noLockdown buttons are skipped.
/// </summary>
public partial class AlarmButton : ObjectReal
{
	public bool noLockdown;

	protected override void Awake()
	{
		base.Awake();
		this.shiftTowardWalls = true;
		this.faceAwayFromWalls = true;
		this.fourDirection = true;
		this.electronic = true;
	}

	/// <summary>
	/// Starts the lockdown: every lockdown wall is raised. With silent no alarm sound plays.
	/// </summary>
	public void DoLockdown(bool silent)
	{
		if (this.destroyed || !this.functional || this.gc.lockdown)
		{
			return;
		}
		this.gc.lockdown = true;
		for (int i = 0; i < this.gc.lockdownWallList.Count; i++)
		{
			if (this.gc.lockdownWallList[i] != null)
			{
				this.gc.lockdownWallList[i].SetActive(true);
			}
		}
		if (!silent)
		{
			this.gc.audioHandler.Play(this, "LockdownWallUp");
		}
		this.gc.tileInfo.DirtyWalls();
	}
}
