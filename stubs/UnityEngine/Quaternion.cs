// Stands in for Unity's Quaternion (the real player is not rebuilt): a rotation, for Transform and Matrix4x4.TRS.
namespace UnityEngine
{
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion( float x, float y, float z, float w )
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion( 0, 0, 0, 1 ); } }

		// Degrees about z, then x, then y, as Unity turns them.
		public static Quaternion Euler( float x, float y, float z )
		{
			float h = Mathf.Deg2Rad * 0.5f;
			float cx = Mathf.Cos( x * h ), sx = Mathf.Sin( x * h );
			float cy = Mathf.Cos( y * h ), sy = Mathf.Sin( y * h );
			float cz = Mathf.Cos( z * h ), sz = Mathf.Sin( z * h );
			return new Quaternion(
				cy * sx * cz + sy * cx * sz,
				sy * cx * cz - cy * sx * sz,
				cy * cx * sz - sy * sx * cz,
				cy * cx * cz + sy * sx * sz );
		}
	}
}
