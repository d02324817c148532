// Stand-in for Unity's animation components (Animator, AnimatorStateInfo, RuntimeAnimatorController,
// AnimationClip, legacy Animation): no poses are computed; the state played and the parameters set are
// recorded so the game can read them back.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AnimatorCullingMode
	{
		AlwaysAnimate = 0,
		CullUpdateTransforms = 1,
		CullCompletely = 2
	}

	public partial class AnimationClip : Object
	{
		/// <summary>Length in seconds.</summary>
		public float length { get; set; } = 1f;
	}

	public partial class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];

		/// <summary>Length of the clip named like the state, or 1 s when the controller has no such clip.</summary>
		internal float LengthOf(string stateName)
		{
			foreach (AnimationClip clip in animationClips)
			{
				if (clip != null && clip.name == stateName)
				{
					return clip.length;
				}
			}
			return 1f;
		}
	}

	public partial struct AnimatorStateInfo
	{
		private string stateName;
		private int layerIndex;

		internal AnimatorStateInfo(string stateName, int layerIndex, float normalizedTime, float length, float speed)
		{
			this.stateName = stateName ?? "";
			this.layerIndex = layerIndex;
			this.normalizedTime = normalizedTime;
			this.length = length;
			this.speed = speed;
		}

		/// <summary>Whole plays so far plus the fraction of the current one.</summary>
		public float normalizedTime { get; }

		public float length { get; }

		public float speed { get; }

		public int shortNameHash => Animator.StringToHash(stateName);

		public int fullPathHash => Animator.StringToHash(LayerName + "." + stateName);

		private string LayerName => layerIndex == 0 ? "Base Layer" : "Layer " + layerIndex;

		/// <summary>Matches the state's name, or its "Layer.State" path.</summary>
		public bool IsName(string name) => name == stateName || name == LayerName + "." + stateName;
	}

	public partial class Animator : Behaviour
	{
		private struct LayerState
		{
			public string stateName;
			public float startNormalizedTime;
			public float startTime;
		}

		private Dictionary<int, LayerState> layers = new Dictionary<int, LayerState>();
		private Dictionary<string, float> floats = new Dictionary<string, float>();
		private Dictionary<string, int> ints = new Dictionary<string, int>();
		private Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }

		public AnimatorCullingMode cullingMode { get; set; }

		private float playSpeed = 1f;

		/// <summary>Playback speed multiplier; a change keeps the current progress of every layer.</summary>
		public float speed
		{
			get => playSpeed;
			set
			{
				foreach (int layer in new List<int>(layers.Keys))
				{
					LayerState state = layers[layer];
					state.startNormalizedTime = NormalizedTimeOf(state);
					state.startTime = Time.time;
					layers[layer] = state;
				}
				playSpeed = value;
			}
		}

		public static int StringToHash(string name)
		{
			unchecked
			{
				int hash = (int)2166136261;
				foreach (char c in name ?? "")
				{
					hash = (hash ^ c) * 16777619;
				}
				return hash;
			}
		}

		public void Play(string stateName) => Play(stateName, -1, float.NegativeInfinity);

		public void Play(string stateName, int layer) => Play(stateName, layer, float.NegativeInfinity);

		/// <summary>layer -1 means the base layer; normalizedTime -infinity keeps the time when the state is already playing.</summary>
		public void Play(string stateName, int layer, float normalizedTime)
		{
			int index = layer < 0 ? 0 : layer;
			LayerState state = StateOf(index);
			if (float.IsNegativeInfinity(normalizedTime))
			{
				if (state.stateName == stateName)
				{
					return;
				}
				normalizedTime = 0f;
			}
			state.stateName = stateName ?? "";
			state.startNormalizedTime = normalizedTime;
			state.startTime = Time.time;
			layers[index] = state;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			LayerState state = StateOf(layerIndex);
			float length = runtimeAnimatorController == null ? 1f : runtimeAnimatorController.LengthOf(state.stateName);
			return new AnimatorStateInfo(state.stateName, layerIndex, NormalizedTimeOf(state), length, playSpeed);
		}

		/// <summary>Puts every layer back to no state and clears the parameters.</summary>
		public void Rebind()
		{
			layers.Clear();
			floats.Clear();
			ints.Clear();
			bools.Clear();
		}

		private LayerState StateOf(int layer)
		{
			if (!layers.TryGetValue(layer, out LayerState state))
			{
				state = new LayerState { stateName = "", startTime = Time.time };
			}
			return state;
		}

		private float NormalizedTimeOf(LayerState state)
		{
			float length = runtimeAnimatorController == null ? 1f : runtimeAnimatorController.LengthOf(state.stateName);
			return state.startNormalizedTime + (Time.time - state.startTime) * playSpeed / (length > 0f ? length : 1f);
		}

		public void SetBool(string name, bool value) => bools[name] = value;

		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

		public void SetFloat(string name, float value) => floats[name] = value;

		public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0f;

		public void SetInteger(string name, int value) => ints[name] = value;

		public int GetInteger(string name) => ints.TryGetValue(name, out int value) ? value : 0;

		/// <summary>A trigger is a bool that stays set until reset.</summary>
		public void SetTrigger(string name) => bools[name] = true;

		public void ResetTrigger(string name) => bools[name] = false;
	}

	/// <summary>Legacy Animation component: remembers the clip asked for and whether it plays.</summary>
	public partial class Animation : Behaviour
	{
		public AnimationClip clip { get; set; }

		private string playing;

		public bool isPlaying => playing != null;

		public bool Play() => Play(clip == null ? "" : clip.name);

		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}

		public bool IsPlaying(string name) => playing == name;

		public void Stop() => playing = null;
	}
}
