// Stands in for Unity's GUIUtility (the real player is not rebuilt): GUI.matrix helpers.
namespace UnityEngine
{
	public static class GUIUtility
	{
		public static void RotateAroundPivot( float angle, Vector2 pivotPoint )
		{
			Vector3 p = GUI.Unclip( pivotPoint );
			GUI.matrix = Matrix4x4.TRS( p, Quaternion.Euler( 0, 0, angle ), Vector3.one )
				* Matrix4x4.TRS( -p, Quaternion.identity, Vector3.one ) * GUI.matrix;
		}
	}
}
