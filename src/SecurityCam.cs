using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A security camera. agentsInView holds the agents it currently sees; its beam particles live
/// outside the object and are removed with RemoveAllParticles.
/// </summary>
public partial class SecurityCam : ObjectReal
{
	public List<Agent> agentsInView = new List<Agent>();
	public List<GameObject> particleList = new List<GameObject>();

	protected override void Awake()
	{
		base.Awake();
		this.shiftTowardWalls = true;
		this.faceAwayFromWalls = true;
		this.fourDirection = true;
		this.electronic = true;
	}

	public override void MakeNonFunctional(PlayfieldObject damagerObject)
	{
		base.MakeNonFunctional(damagerObject);
		this.functional = false;
		this.agentsInView.Clear();
		this.RemoveAllParticles();
	}

	public override void DestroyMe(PlayfieldObject damagerObject)
	{
		this.agentsInView.Clear();
		this.RemoveAllParticles();
		base.DestroyMe(damagerObject);
	}

	public void RemoveAllParticles()
	{
		for (int i = 0; i < this.particleList.Count; i++)
		{
			if (this.particleList[i] != null)
			{
				UnityEngine.Object.Destroy(this.particleList[i]);
			}
		}
		this.particleList.Clear();
	}
}
