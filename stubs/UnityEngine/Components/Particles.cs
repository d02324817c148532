// Stand-in for Unity's ParticleSystem: no particles are drawn; the play/pause/stop state and the count of
// emitted particles are kept so the game can read them back.
namespace UnityEngine
{
	public partial class ParticleSystem : Component
	{
		/// <summary>Unity starts a system on its own when its object becomes active; so does this one until told otherwise.</summary>
		public bool playOnAwake { get; set; } = true;

		private bool stateSet;
		private bool playing;
		private bool paused;

		public int particleCount { get; private set; }

		public bool isPlaying => (stateSet ? playing : playOnAwake) && !paused && gameObject != null && gameObject.activeInHierarchy;

		public bool isPaused => paused;

		public bool isStopped => !isPlaying && !paused;

		public void Play() => Play(true);

		public void Play(bool withChildren)
		{
			foreach (ParticleSystem system in Family(withChildren))
			{
				system.stateSet = true;
				system.playing = true;
				system.paused = false;
			}
		}

		public void Pause() => Pause(true);

		public void Pause(bool withChildren)
		{
			foreach (ParticleSystem system in Family(withChildren))
			{
				if (system.isPlaying)
				{
					system.paused = true;
				}
			}
		}

		public void Stop() => Stop(true);

		public void Stop(bool withChildren)
		{
			foreach (ParticleSystem system in Family(withChildren))
			{
				system.stateSet = true;
				system.playing = false;
				system.paused = false;
			}
		}

		public void Clear() => Clear(true);

		public void Clear(bool withChildren)
		{
			foreach (ParticleSystem system in Family(withChildren))
			{
				system.particleCount = 0;
			}
		}

		public void Emit(int count)
		{
			if (count > 0)
			{
				particleCount += count;
			}
		}

		private ParticleSystem[] Family(bool withChildren)
		{
			if (!withChildren || gameObject == null)
			{
				return new[] { this };
			}
			return GetComponentsInChildren<ParticleSystem>(true);
		}
	}
}
