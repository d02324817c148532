using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A floor switch that works the trap doors listed in myTraps.
/// </summary>
public partial class SwitchFloor : ObjectReal
{
	public List<ObjectReal> myTraps = new List<ObjectReal>();
}
