// Part of the stand-in for Unity's player (not a Unity type): one recorded immediate-mode GUI call, with its
// on-screen rect (after GUI.matrix and scroll offsets, cut to the scroll view), for Engine.LastGui.
using System.Globalization;

namespace UnityEngine
{
	public sealed class GuiCall
	{
		public string Kind { get; }
		public Rect Rect { get; }
		public string Text { get; }
		public string Texture { get; }

		internal GuiCall( string kind, Rect rect, string text, string texture )
		{
			Kind = kind;
			Rect = rect;
			Text = text;
			Texture = texture;
		}

		public override string ToString()
		{
			return string.Format( CultureInfo.InvariantCulture, "{0} ({1:0},{2:0} {3:0}x{4:0}){5}{6}", Kind, Rect.x, Rect.y, Rect.width, Rect.height,
				Text == null ? "" : " \"" + Text.Replace( "\n", "\\n" ) + "\"", Texture == null ? "" : " [" + Texture + "]" );
		}
	}
}
