using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A vent that releases gas into its room; contents holds the gas effect loaded into it (emptied
/// once released, see SpawnerMain.SpawnGas).
/// </summary>
public partial class GasVent : ObjectReal
{
	public List<string> contents = new List<string>();

	protected override void Awake()
	{
		base.Awake();
		this.shiftTowardWalls = true;
		this.faceAwayFromWalls = true;
		this.fourDirection = true;
	}

	public override void RecycleAwake()
	{
		base.RecycleAwake();
		this.contents.Clear();
	}
}
