using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scanning beams of a CopBot: a particle object spawned for the bot that stays on it, and
/// is removed with the level.
/// </summary>
public class AgentSecurityBeams : MonoBehaviour
{
	public Agent agent;
	public GameObject beamsParticlesPrefab;
	public GameObject beamsParticles;

	private void Awake()
	{
		this.agent = base.GetComponent<Agent>();
	}

	/// <summary>
	/// Spawns the beam particles for the bot (once).
	/// </summary>
	public void SetupParticleStuff()
	{
		if (this.beamsParticles != null || this.beamsParticlesPrefab == null || this.agent == null)
		{
			return;
		}
		this.beamsParticles = Object.Instantiate(this.beamsParticlesPrefab, this.agent.tr.position, this.agent.tr.rotation);
		ParticleSystem particles = this.beamsParticles.GetComponent<ParticleSystem>();
		if (particles != null)
		{
			particles.Play();
		}
	}

	public void RemoveParticles()
	{
		if (this.beamsParticles != null)
		{
			Object.Destroy(this.beamsParticles);
			this.beamsParticles = null;
		}
	}

	private void LateUpdate()
	{
		if (this.beamsParticles == null || this.agent == null)
		{
			return;
		}
		if (this.agent.dead)
		{
			this.RemoveParticles();
			return;
		}
		this.beamsParticles.transform.position = this.agent.tr.position;
		this.beamsParticles.transform.rotation = this.agent.tr.rotation;
	}
}
