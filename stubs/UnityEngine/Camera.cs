// Stands in for Unity's Camera (the real player is not rebuilt): an orthographic camera looking along +Z (the only
// kind src uses); main is the first live enabled one tagged MainCamera.
using System.Linq;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		const float NearClipPlane = 0.3f;

		public static Camera main
		{
			get { return PlayerLoop.Components<Camera>().FirstOrDefault( c => c.enabled && c.gameObject.tag == "MainCamera" ); }
		}

		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public Color backgroundColor { get; set; } = new Color( 0.19215687f, 0.3019608f, 0.4745098f, 0f );

		float PixelsPerUnit { get { return Screen.height / ( 2 * orthographicSize ); } }

		public Vector3 WorldToScreenPoint( Vector3 position )
		{
			Vector3 d = position - transform.position;
			return new Vector3( Screen.width / 2f + d.x * PixelsPerUnit, Screen.height / 2f + d.y * PixelsPerUnit, d.z );
		}

		public Ray ScreenPointToRay( Vector3 position )
		{
			Vector3 c = transform.position;
			return new Ray( new Vector3( c.x + ( position.x - Screen.width / 2f ) / PixelsPerUnit,
				c.y + ( position.y - Screen.height / 2f ) / PixelsPerUnit, c.z + NearClipPlane ), Vector3.forward );
		}
	}
}
