using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The bar over a local player who is operating on something (PlayfieldObject.Operating shows
/// and hides it); it stays over the agent.
/// </summary>
public class OperatingBar : MonoBehaviour
{
	public Agent agent;
	public PlayfieldObject playfieldObject;
	public Vector3 offset = new Vector3(0f, 0.64f, 0f);

	private void LateUpdate()
	{
		if (this.agent == null)
		{
			return;
		}
		base.transform.position = this.agent.tr.position + this.offset;
	}
}
