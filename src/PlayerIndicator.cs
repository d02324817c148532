using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The name and marker over a local player (its Text and Image children are set by the agent);
/// it stays over the agent.
/// </summary>
public class PlayerIndicator : MonoBehaviour
{
	public Agent agent;
	public PlayfieldObject playfieldObject;
	public Vector3 offset = new Vector3(0f, 0.96f, 0f);

	private void LateUpdate()
	{
		if (this.agent == null)
		{
			return;
		}
		base.transform.position = this.agent.tr.position + this.offset;
	}
}
