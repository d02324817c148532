using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// DJ turntables; with working speakers in the room they can play bad music that drives agents
/// away.
/// </summary>
public partial class Turntables : ObjectReal
{
	public bool badMusicPlaying;

	protected override void Awake()
	{
		base.Awake();
		this.electronic = true;
		this.canExplosiveStimulate = true;
	}

	/// <summary>
	/// Whether a speaker in the same chunk still works.
	/// </summary>
	public bool SpeakersFunctional()
	{
		for (int i = 0; i < this.gc.objectRealList.Count; i++)
		{
			ObjectReal objectReal = this.gc.objectRealList[i];
			if (objectReal.objectName == "Speaker" && objectReal.startingChunk == this.startingChunk && objectReal.functional && !objectReal.destroyed)
			{
				return true;
			}
		}
		return false;
	}
}
