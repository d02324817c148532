using System;
using UnityEngine;

/// <summary>
/// Per object type settings for the streaming world: how many copies are made up front, the name
/// the type is shown under, how it sits in depth, and where it stands relative to its spawn tile.
/// </summary>
[Serializable]
public class ObjectVar
{
	public int initialSpawns;

	public string originalName = "";

	public bool onFloor;

	public bool onShadowLayer;

	public bool beneathPlayer;

	public Vector2 initialPosOffset;
}
