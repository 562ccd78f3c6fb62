// Stands in for Unity's AudioMixerGroup (the real player is not rebuilt). AUDIO.cs says
// `using UnityEngine.Audio;` and calls nothing of it: this type only gives that namespace.
namespace UnityEngine.Audio
{
	public class AudioMixerGroup : Object
	{
	}
}
