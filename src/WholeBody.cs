using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The whole-body sprite of an agent, shown instead of the separate body parts while it lies on
/// the ground (tripped, knocked out, dead).
/// </summary>
public class WholeBody : MonoBehaviour
{
	public GameController gc;
	public Agent agent;
	public Item damagerItem;
}
