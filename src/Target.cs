using UnityEngine;

/// <summary>
/// A gamepad player's aiming reticle. While it is shown, attacks go toward it instead of toward
/// the facing direction.
/// </summary>
public class Target : MonoBehaviour
{
	public Transform tr;

	private void Awake()
	{
		this.tr = base.transform;
	}

	/// <summary>
	/// True while the reticle is out, so melee swings and shots aim along it.
	/// </summary>
	public bool AttackTowardTarget()
	{
		return base.gameObject.activeInHierarchy;
	}
}
