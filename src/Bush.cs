using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A bush agents can hide in; it shakes while someone moves inside it.
/// </summary>
public partial class Bush : ObjectReal
{
	public bool shaking;

	protected override void Awake()
	{
		base.Awake();
		this.noInterest = true;
	}

	/// <summary>
	/// Stops the shaking animation.
	/// </summary>
	public void TurnOffShake()
	{
		this.shaking = false;
		if (this.objectAnimator != null)
		{
			this.objectAnimator.Play("Idle");
		}
	}
}
