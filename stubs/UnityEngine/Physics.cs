// Stands in for Unity's Physics (the real player is not rebuilt): rays against the live quad colliders
// (MeshCollider), each 1x1 in its local XY plane scaled by its world scale, at its world position.
namespace UnityEngine
{
	public static class Physics
	{
		public static bool Raycast( Ray ray, out RaycastHit hitInfo )
		{
			hitInfo = default;
			bool hit = false;
			foreach( MeshCollider c in PlayerLoop.Components<MeshCollider>() )
			{
				Vector3 p = c.transform.position, s = c.transform.lossyScale;
				if( !c.enabled || ray.direction.z == 0 )
					continue;
				float t = ( p.z - ray.origin.z ) / ray.direction.z;
				Vector3 at = ray.origin + ray.direction * t;
				if( t < 0 || ( hit && t >= hitInfo.distance ) )
					continue;
				if( Mathf.Abs( at.x - p.x ) <= Mathf.Abs( s.x ) / 2 && Mathf.Abs( at.y - p.y ) <= Mathf.Abs( s.y ) / 2 )
				{
					hitInfo = new RaycastHit { collider = c, distance = t };
					hit = true;
				}
			}
			return hit;
		}
	}
}
