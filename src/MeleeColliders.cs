using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The colliders carried on the melee container while a swing is on (the weapon's body, which
/// other swings can hit); switched off when the weapon is put away.
/// </summary>
public class MeleeColliders : MonoBehaviour
{
	public GameObject go;

	private void Awake()
	{
		this.go = base.gameObject;
	}
}
