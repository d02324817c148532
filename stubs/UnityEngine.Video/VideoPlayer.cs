// Stand-in for Unity's UnityEngine.Video VideoPlayer: no video is decoded; the play state is kept.
namespace UnityEngine.Video
{
	public partial class VideoClip : Object
	{
	}

	public partial class VideoPlayer : Behaviour
	{
		public VideoClip clip { get; set; }

		private bool playing;
		private bool paused;

		public bool isPlaying => playing && !paused && enabled && gameObject != null && gameObject.activeInHierarchy;

		public bool isPaused => paused;

		public void Play()
		{
			playing = true;
			paused = false;
		}

		public void Pause()
		{
			if (playing)
			{
				paused = true;
			}
		}

		public void Stop()
		{
			playing = false;
			paused = false;
		}
	}
}
