// Stands in for Unity's Component (the real player is not rebuilt): a part of one GameObject; its name is
// the GameObject's.
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		// Instantiate's copy: this component's fields as source's.
		internal virtual void CopyFrom( Component source )
		{
			for( var t = GetType(); t != typeof( Component ); t = t.BaseType )
				foreach( FieldInfo f in t.GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
					f.SetValue( this, f.GetValue( source ) );
		}
	}
}
