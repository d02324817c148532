using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A point on a patrol route placed in a chunk; registered in gc.patrolPointList so the level
/// teardown can remove it.
/// </summary>
public partial class PatrolPoint : MonoBehaviour
{
	public GameController gc;

	private void Awake()
	{
		this.gc = GameController.gameController;
		if (this.gc != null && !this.gc.patrolPointList.Contains(this))
		{
			this.gc.patrolPointList.Add(this);
		}
	}

	private void OnDestroy()
	{
		if (this.gc != null)
		{
			this.gc.patrolPointList.Remove(this);
		}
	}
}
