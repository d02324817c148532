using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The turning container of an agent's melee weapon; it opens the moment of a swing in which
/// the weapon deals damage.
/// </summary>
public class MeleeContainer : MonoBehaviour
{
	public Melee melee;
	// How long the damaging part of a swing lasts.
	public float canDamageTime = 0.2f;

	private void Awake()
	{
		if (this.melee == null)
		{
			this.melee = base.GetComponentInParent<Melee>();
		}
	}

	/// <summary>
	/// From now on, for canDamageTime, the swing hits what it touches.
	/// </summary>
	public void SetCanDamage()
	{
		if (this.melee == null || this.melee.meleeHitbox == null)
		{
			return;
		}
		this.melee.meleeHitbox.SetCanDamage(this.canDamageTime);
	}
}
