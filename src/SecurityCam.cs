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
	// How far and how wide (degrees, centred on its facing) the camera sees.
	public float viewRange = 13.44f;
	public float viewCone = 90f;

	protected override void Awake()
	{
		base.Awake();
		this.shiftTowardWalls = true;
		this.faceAwayFromWalls = true;
		this.fourDirection = true;
		this.electronic = true;
		this.hasUpdate = true;
	}

	/// <summary>
	/// A working camera lists the agents it sees each frame: in front of it within viewRange and
	/// viewCone, with no wall or view-blocking object between them.
	/// </summary>
	public override void ObjectUpdate()
	{
		base.ObjectUpdate();
		if (!this.functional || this.destroyed)
		{
			return;
		}
		Vector2 facing = (this.direction == "N") ? Vector2.up : ((this.direction == "E") ? Vector2.right : ((this.direction == "W") ? Vector2.left : Vector2.down));
		this.agentsInView.Clear();
		for (int i = 0; i < this.gc.agentList.Count; i++)
		{
			Agent agent = this.gc.agentList[i];
			Vector2 toAgent = agent.tr.position - this.tr.position;
			if (toAgent.magnitude <= this.viewRange && Vector2.Angle(facing, toAgent) < this.viewCone * 0.5f && agent.movement.HasLOSObject360(this))
			{
				this.agentsInView.Add(agent);
			}
		}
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
