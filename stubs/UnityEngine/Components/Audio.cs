// Stand-in for Unity's audio components (AudioSource, AudioClip, AudioListener, AudioType): silent, but a
// playing source keeps time, in real (unscaled) seconds times its pitch, and stops at its clip's end.
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine
{
	public enum AudioType
	{
		UNKNOWN = 0,
		MPEG = 13,
		OGGVORBIS = 14,
		WAV = 20
	}

	public partial class AudioClip : Object
	{
		public int samples { get; private set; }

		public int frequency { get; private set; }

		public int channels { get; private set; }

		/// <summary>Length in seconds: samples / frequency.</summary>
		public float length => frequency > 0 ? (float)samples / frequency : 0f;

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };
		}
	}

	public partial class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;

		public static bool pause { get; set; }
	}

	public partial class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }

		private float vol = 1f;

		/// <summary>Clamped to 0..1 like Unity's.</summary>
		public float volume
		{
			get => vol;
			set => vol = Mathf.Clamp01(value);
		}

		public float pitch { get; set; } = 1f;

		public bool loop { get; set; }

		public bool mute { get; set; }

		public bool playOnAwake { get; set; } = true;

		public float spatialBlend { get; set; }

		public int priority { get; set; } = 128;

		public float minDistance { get; set; } = 1f;

		public float maxDistance { get; set; } = 500f;

		public AudioMixerGroup outputAudioMixerGroup { get; set; }

		private bool playing;
		private bool paused;
		private float startDelay;
		private float position;
		private List<float> oneShotsLeft = new List<float>();

		/// <summary>Playback position in seconds within the clip.</summary>
		public float time
		{
			get => position;
			set => position = clip == null ? 0f : Mathf.Clamp(value, 0f, clip.length);
		}

		/// <summary>True while the clip (or a one-shot) plays and the source is enabled on an active object; false while paused.</summary>
		public bool isPlaying
		{
			get
			{
				if (paused || !SourceIsOn())
				{
					return false;
				}
				return playing || oneShotsLeft.Count > 0;
			}
		}

		private bool SourceIsOn() => enabled && gameObject != null && gameObject.activeInHierarchy;

		public void Play() => PlayDelayed(0f);

		public void PlayDelayed(float delay)
		{
			if (clip == null || !SourceIsOn())
			{
				return;
			}
			playing = true;
			paused = false;
			position = 0f;
			startDelay = System.Math.Max(0f, delay);
			StartTicking();
		}

		public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);

		/// <summary>Plays the clip on top of the source's own clip, without changing it.</summary>
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip == null || !SourceIsOn())
			{
				return;
			}
			oneShotsLeft.Add(clip.length);
			StartTicking();
		}

		public void Stop()
		{
			playing = false;
			paused = false;
			position = 0f;
			startDelay = 0f;
			oneShotsLeft.Clear();
			Ticking.Remove(this);
		}

		private void StartTicking()
		{
			if (!Ticking.Contains(this))
			{
				Ticking.Add(this);
			}
		}

		public void Pause()
		{
			if (playing || oneShotsLeft.Count > 0)
			{
				paused = true;
			}
		}

		public void UnPause() => paused = false;

		/// <summary>Sources playing or waiting to start, advanced once per frame.</summary>
		private static readonly List<AudioSource> Ticking = new List<AudioSource>();

		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void HookIntoFrameLoop()
		{
			EngineHost.endOfFrame += AdvanceAll;
			EngineHost.resetting += ForgetAll;
		}

		/// <summary>EngineHost.Reset: nothing plays, the listener is back to full volume and unpaused.</summary>
		private static void ForgetAll()
		{
			Ticking.Clear();
			AudioListener.volume = 1f;
			AudioListener.pause = false;
		}

		/// <summary>Once per frame: moves every playing source on by the unscaled frame time times its pitch.</summary>
		internal static void AdvanceAll()
		{
			float dt = Time.unscaledDeltaTime;
			foreach (AudioSource source in Ticking.ToArray())
			{
				source.Advance(dt);
			}
		}

		private void Advance(float dt)
		{
			if (!this || gameObject == null)
			{
				Ticking.Remove(this);
				return;
			}
			if (!SourceIsOn())
			{
				// Unity stops a source whose component or object is turned off.
				Stop();
				return;
			}
			if (paused || AudioListener.pause)
			{
				return;
			}
			for (int i = oneShotsLeft.Count - 1; i >= 0; i--)
			{
				oneShotsLeft[i] -= dt;
				if (oneShotsLeft[i] <= 0f)
				{
					oneShotsLeft.RemoveAt(i);
				}
			}
			if (playing)
			{
				if (startDelay > 0f)
				{
					startDelay -= dt;
					if (startDelay > 0f)
					{
						return;
					}
					dt = -startDelay;
					startDelay = 0f;
				}
				float length = clip == null ? 0f : clip.length;
				position += dt * Mathf.Abs(pitch);
				if (position >= length)
				{
					if (loop && length > 0f)
					{
						position %= length;
					}
					else
					{
						playing = false;
						position = 0f;
					}
				}
			}
			if (!playing && oneShotsLeft.Count == 0)
			{
				Ticking.Remove(this);
			}
		}
	}
}
