// Stands in for Unity's UI Text (the real player is not rebuilt): a text shown on the canvas; Engine.UITexts lists
// the live ones.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text { get; set; } = "";
	}
}
