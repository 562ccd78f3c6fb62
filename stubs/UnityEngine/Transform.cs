// Stands in for Unity's Transform (the real player is not rebuilt): position and scale through the parent chain.
// The rotation is kept but not applied (src only ever sets the identity).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform m_parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 lossyScale
		{
			get { return m_parent == null ? localScale : Vector3.Scale( m_parent.lossyScale, localScale ); }
		}

		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.position + Vector3.Scale( m_parent.lossyScale, localPosition ); }
			set { localPosition = m_parent == null ? value : Divide( value - m_parent.position, m_parent.lossyScale ); }
		}

		public Transform root { get { return m_parent == null ? this : m_parent.root; } }

		// As Unity's, setting the parent keeps the world position and scale.
		public Transform parent { get { return m_parent; } set { SetParent( value ); } }

		public void SetParent( Transform parent )
		{
			SetParent( parent, true );
		}

		public void SetParent( Transform parent, bool worldPositionStays )
		{
			Vector3 pos = position, scale = lossyScale;
			m_parent?.children.Remove( this );
			m_parent = parent;
			m_parent?.children.Add( this );
			if( worldPositionStays )
			{
				position = pos;
				localScale = m_parent == null ? scale : Divide( scale, m_parent.lossyScale );
			}
		}

		static Vector3 Divide( Vector3 a, Vector3 b )
		{
			return new Vector3( a.x / b.x, a.y / b.y, a.z / b.z );
		}
	}
}
