// Stands in for Unity's Matrix4x4 (the real player is not rebuilt): GUI.matrix and the transforms that build it.
namespace UnityEngine
{
	public struct Matrix4x4
	{
		public float m00, m01, m02, m03;
		public float m10, m11, m12, m13;
		public float m20, m21, m22, m23;
		public float m30, m31, m32, m33;

		public static Matrix4x4 identity
		{
			get { return new Matrix4x4 { m00 = 1, m11 = 1, m22 = 1, m33 = 1 }; }
		}

		public float this[ int row, int column ]
		{
			get
			{
				switch( row * 4 + column )
				{
				case 0: return m00; case 1: return m01; case 2: return m02; case 3: return m03;
				case 4: return m10; case 5: return m11; case 6: return m12; case 7: return m13;
				case 8: return m20; case 9: return m21; case 10: return m22; case 11: return m23;
				case 12: return m30; case 13: return m31; case 14: return m32; default: return m33;
				}
			}
		}

		public static Matrix4x4 operator *( Matrix4x4 a, Matrix4x4 b )
		{
			var m = new float[ 16 ];
			for( int r = 0; r < 4; r++ )
				for( int c = 0; c < 4; c++ )
					m[ r * 4 + c ] = a[ r, 0 ] * b[ 0, c ] + a[ r, 1 ] * b[ 1, c ] + a[ r, 2 ] * b[ 2, c ] + a[ r, 3 ] * b[ 3, c ];
			return new Matrix4x4
			{
				m00 = m[ 0 ], m01 = m[ 1 ], m02 = m[ 2 ], m03 = m[ 3 ],
				m10 = m[ 4 ], m11 = m[ 5 ], m12 = m[ 6 ], m13 = m[ 7 ],
				m20 = m[ 8 ], m21 = m[ 9 ], m22 = m[ 10 ], m23 = m[ 11 ],
				m30 = m[ 12 ], m31 = m[ 13 ], m32 = m[ 14 ], m33 = m[ 15 ]
			};
		}

		public Vector3 MultiplyPoint3x4( Vector3 p )
		{
			return new Vector3(
				m00 * p.x + m01 * p.y + m02 * p.z + m03,
				m10 * p.x + m11 * p.y + m12 * p.z + m13,
				m20 * p.x + m21 * p.y + m22 * p.z + m23 );
		}

		public static Matrix4x4 TRS( Vector3 pos, Quaternion q, Vector3 s )
		{
			float xx = q.x * q.x, yy = q.y * q.y, zz = q.z * q.z;
			float xy = q.x * q.y, xz = q.x * q.z, yz = q.y * q.z;
			float wx = q.w * q.x, wy = q.w * q.y, wz = q.w * q.z;
			return new Matrix4x4
			{
				m00 = ( 1 - 2 * ( yy + zz ) ) * s.x, m01 = 2 * ( xy - wz ) * s.y, m02 = 2 * ( xz + wy ) * s.z, m03 = pos.x,
				m10 = 2 * ( xy + wz ) * s.x, m11 = ( 1 - 2 * ( xx + zz ) ) * s.y, m12 = 2 * ( yz - wx ) * s.z, m13 = pos.y,
				m20 = 2 * ( xz - wy ) * s.x, m21 = 2 * ( yz + wx ) * s.y, m22 = ( 1 - 2 * ( xx + yy ) ) * s.z, m23 = pos.z,
				m33 = 1
			};
		}
	}
}
