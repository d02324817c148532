using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A police box that calls cops; hackedParameters marks one reprogrammed by a hacker, which
/// changes whom the cops it sends go after.
/// </summary>
public partial class PoliceBox : ObjectReal
{
	public bool hackedParameters;

	protected override void Awake()
	{
		base.Awake();
		this.electronic = true;
	}

	public override void RecycleAwake()
	{
		base.RecycleAwake();
		this.hackedParameters = false;
	}
}
