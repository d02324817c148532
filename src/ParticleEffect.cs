using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A pooled particle effect (blood, sparks, smoke, fire ...). SpawnerMain.SpawnParticleEffect
/// places it and lists it in gc.particleEffectsList. It goes back to its pool when its particle
/// system has stopped, or after lifeTime seconds when one is set.
/// </summary>
public partial class ParticleEffect : MonoBehaviour
{
	public GameController gc;
	public Transform tr;
	public bool hasParent;
	// Seconds before the effect recycles itself; 0 keeps it until its particles stop.
	public float lifeTime = 2f;
	public float timer;
	private ParticleSystem particles;

	private void Awake()
	{
		this.gc = GameController.gameController;
		this.tr = base.transform;
		this.particles = base.GetComponent<ParticleSystem>();
	}

	private void OnEnable()
	{
		this.timer = 0f;
		this.hasParent = false;
		if (this.particles != null)
		{
			this.particles.Play();
		}
	}

	private void Update()
	{
		this.timer += Time.deltaTime;
		bool finished = (this.lifeTime > 0f) ? (this.timer >= this.lifeTime) : (this.particles != null && this.particles.isStopped);
		if (finished)
		{
			this.RecycleMe();
		}
	}

	public void RecycleMe()
	{
		if (this.gc != null)
		{
			this.gc.particleEffectsList.Remove(this);
		}
		this.hasParent = false;
		base.gameObject.Recycle();
	}
}
