// Stands in for Unity's Behaviour (the real player is not rebuilt): a component that can be switched off.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
		public bool isActiveAndEnabled { get { return enabled && !destroyed; } }
	}
}
