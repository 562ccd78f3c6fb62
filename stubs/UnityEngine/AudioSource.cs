// Stands in for Unity's AudioSource (the real player is not rebuilt): AudioEngine mixes the playing ones each frame.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool bypassListenerEffects;
		internal double position;	// in clip samples
		internal bool playing;

		public bool isPlaying { get { return playing && clip != null; } }

		public void Play()
		{
			position = 0;
			playing = true;
		}
	}
}
