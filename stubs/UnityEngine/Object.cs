// Stands in for Unity's Object (the real player is not rebuilt): the base of every engine object. Destroy takes
// effect at the end of the frame; from then on the object compares equal to null and tests false, as in Unity.
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string m_name = "";
		internal bool destroyed;

		public virtual string name { get { return m_name; } set { m_name = value; } }

		public static implicit operator bool( Object o )
		{
			return !IsNull( o );
		}

		static bool IsNull( Object o )
		{
			return (object)o == null || o.destroyed;
		}

		public static bool operator ==( Object a, Object b )
		{
			if( IsNull( a ) || IsNull( b ) )
				return IsNull( a ) && IsNull( b );
			return ReferenceEquals( a, b );
		}

		public static bool operator !=( Object a, Object b )
		{
			return !( a == b );
		}

		public override bool Equals( object other )
		{
			return other is Object o ? this == o : other == null && destroyed;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return string.Format( "{0} ({1})", name, GetType().FullName );
		}

		public static void Destroy( Object obj )
		{
			if( obj )
				PlayerLoop.MarkDestroy( obj );
		}

		// Keeps the object's root GameObject through scene loads.
		public static void DontDestroyOnLoad( Object target )
		{
			GameObject go = target as GameObject ?? ( target as Component )?.gameObject;
			if( go )
				go.transform.root.gameObject.keep = true;
		}

		public static GameObject Instantiate( GameObject original, Transform parent )
		{
			return original.Clone( parent, true );
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return PlayerLoop.Components<T>().ToArray();
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return PlayerLoop.Components<T>().FirstOrDefault();
		}
	}
}
