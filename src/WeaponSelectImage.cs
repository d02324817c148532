using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An item picture briefly shown in a player's world-space GUI when a weapon is picked: it
/// stays with that GUI and goes away after its time.
/// </summary>
public class WeaponSelectImage : MonoBehaviour
{
	public GameController gc;
	// The player's world-space GUI the picture belongs to.
	public GameObject worldSpaceGUIP;
	public float showTime = 1f;
	public Vector3 offset = new Vector3(0f, 0.96f, 0f);

	private void Awake()
	{
		this.gc = GameController.gameController;
	}

	public void UpdateWeaponSelectImage()
	{
		this.showTime -= Time.deltaTime;
		if (this.showTime <= 0f)
		{
			this.gc.weaponSelectImageList.Remove(this);
			Object.Destroy(base.gameObject);
		}
	}

	public void LateUpdateWeaponSelectImage()
	{
		if (this.worldSpaceGUIP != null)
		{
			base.transform.position = this.worldSpaceGUIP.transform.position + this.offset;
		}
	}
}
