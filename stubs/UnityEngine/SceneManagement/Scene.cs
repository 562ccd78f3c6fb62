// Stands in for Unity's Scene (the real player is not rebuilt): a loaded scene's name.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; }

		internal Scene( string name )
		{
			this.name = name;
		}
	}
}
