// Stand-in for Unity's UnityEngine.Audio mixer assets (AudioMixer, AudioMixerGroup, AudioMixerSnapshot):
// exposed parameters set on a mixer are stored and read back; no sound is mixed.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
	public partial class AudioMixer : Object
	{
		private Dictionary<string, float> parameters = new Dictionary<string, float>();

		public bool SetFloat(string name, float value)
		{
			parameters[name] = value;
			return true;
		}

		/// <summary>False when the parameter was never set on this mixer.</summary>
		public bool GetFloat(string name, out float value) => parameters.TryGetValue(name, out value);

		public AudioMixerSnapshot currentSnapshot { get; internal set; }
	}

	public partial class AudioMixerGroup : Object
	{
		public AudioMixer audioMixer { get; set; }
	}

	public partial class AudioMixerSnapshot : Object
	{
		public AudioMixer audioMixer { get; set; }

		/// <summary>Only remembers that this snapshot is the mixer's current one.</summary>
		public void TransitionTo(float timeToReach)
		{
			if (audioMixer != null)
			{
				audioMixer.currentSnapshot = this;
			}
		}
	}
}
