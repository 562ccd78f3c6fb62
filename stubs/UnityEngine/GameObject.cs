// Stands in for Unity's GameObject (the real player is not rebuilt): a named holder of components, with its
// Transform. AddComponent calls the new component's Awake at once.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;	// DontDestroyOnLoad

		public Transform transform { get; }
		public string tag { get; set; } = "Untagged";

		public GameObject() : this( "New Game Object" )
		{
		}

		public GameObject( string name )
		{
			this.name = name;
			transform = new Transform();
			Attach( transform );
			PlayerLoop.objects.Add( this );
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent( typeof( T ), null );
		}

		// init runs before Awake, as a scene's saved fields are set before Awake in Unity.
		internal Component AddComponent( Type type, Action<Component> init )
		{
			var c = (Component)Activator.CreateInstance( type, true );
			Attach( c );
			init?.Invoke( c );
			if( c is MonoBehaviour mb )
				PlayerLoop.Added( mb );
			return c;
		}

		void Attach( Component c )
		{
			c.gameObject = this;
			components.Add( c );
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		// Every primitive is made as Unity's Quad (the only one used): 1x1 in its local XY plane, facing -Z.
		public static GameObject CreatePrimitive( PrimitiveType type )
		{
			var go = new GameObject( type.ToString() );
			go.AddComponent<MeshFilter>().sharedMesh = Mesh.Quad();
			go.AddComponent<MeshRenderer>().sharedMaterial = new Material( Shader.Find( "Standard" ) ) { name = "Default-Material" };
			go.AddComponent<MeshCollider>();
			return go;
		}

		// Instantiate: a copy of this object, its components and children, under parent (local values kept).
		internal GameObject Clone( Transform parent, bool root )
		{
			var copy = new GameObject( root ? name + "(Clone)" : name ) { tag = tag };
			copy.transform.SetParent( parent, false );
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach( Component c in components.Where( c => !( c is Transform ) ) )
				copy.AddComponent( c.GetType(), k => k.CopyFrom( c ) );
			foreach( Transform child in transform.children.ToArray() )
				child.gameObject.Clone( copy.transform, false );
			return copy;
		}
	}
}
