// Stands in for Unity's AudioClip (the real player is not rebuilt): the samples of a Resources .wav file.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		internal float[] data;		// interleaved, -1..1

		public int channels { get; private set; }
		public int frequency { get; private set; }
		public int samples { get { return data.Length / channels; } }
		public float length { get { return (float)samples / frequency; } }

		internal AudioClip( string name, float[] data, int channels, int frequency )
		{
			this.name = name;
			this.data = data;
			this.channels = channels;
			this.frequency = frequency;
		}

		public bool GetData( float[] data, int offsetSamples )
		{
			int start = offsetSamples * channels;
			System.Array.Copy( this.data, start, data, 0, System.Math.Min( data.Length, this.data.Length - start ) );
			return true;
		}
	}
}
