// Stands in for Unity's RenderSettings (the real player is not rebuilt): kept, as nothing is lit.
namespace UnityEngine
{
	public static class RenderSettings
	{
		public static Color ambientLight { get; set; }
	}
}
