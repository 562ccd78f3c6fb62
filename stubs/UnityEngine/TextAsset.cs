// Stands in for Unity's TextAsset (the real player is not rebuilt): the text of a Resources .txt file.
namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; private set; }

		internal TextAsset( string name, string text )
		{
			this.name = name;
			this.text = text;
		}
	}
}
