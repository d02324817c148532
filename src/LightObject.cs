using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A placed lamp object; its light gets the size and colour set here (SpawnerMain.SpawnLightReal).
/// </summary>
public partial class LightObject : ObjectReal
{
	public int lightSize;
	public int lightSizeMedX;
	public int lightSizeMedY;
	public string lightColor = "";

	protected override void Awake()
	{
		base.Awake();
		this.shiftTowardWalls = true;
		this.pickUppable = true;
		this.electronic = true;
	}

	public override void MakeNonFunctional(PlayfieldObject damagerObject)
	{
		base.MakeNonFunctional(damagerObject);
		if (this.functional)
		{
			this.functional = false;
			this.DestroyLightReal();
		}
	}
}
