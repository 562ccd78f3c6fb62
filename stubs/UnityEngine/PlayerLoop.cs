// Stands in for Unity's player loop (the real player is not rebuilt): the live objects and one frame of them:
// OnApplicationFocus(true) and Start (before a script's first Update), Update, coroutines, destroys, the audio
// mix, OnGUI (by GUI.depth), destroys, then a pending scene load. An exception in a script is printed and the loop
// goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	internal static class PlayerLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static IEnumerable<T> Components<T>()
		{
			return objects.ToArray().SelectMany( go => go.components ).OfType<T>();
		}

		internal static void Added( MonoBehaviour mb )
		{
			behaviours.Add( mb );
			Call( mb, "Awake" );
		}

		internal static void Frame()
		{
			Input.BeginFrame();
			for( int i = 0; i < behaviours.Count; i++ )	// scripts added by a Start start too
			{
				MonoBehaviour mb = behaviours[ i ];
				if( mb && mb.enabled && !mb.started )
				{
					mb.started = true;
					Call( mb, "OnApplicationFocus", true );		// the player has the focus as a script starts
					if( Call( mb, "Start" ) is IEnumerator routine )
						mb.StartCoroutine( routine );
				}
			}
			foreach( MonoBehaviour mb in behaviours.ToArray() )
			{
				if( mb && mb.enabled && mb.started )
					Call( mb, "Update" );
			}
			foreach( Coroutine c in coroutines.ToArray() )
				c.Step();
			coroutines.RemoveAll( c => c.done );
			DestroyMarked();
			AudioEngine.Frame();
			GUI.BeginFrame();
			foreach( MonoBehaviour mb in behaviours.OrderBy( b => b.guiDepth ).ToArray() )
			{
				if( mb && mb.enabled && mb.started && Method( mb.GetType(), "OnGUI" ) != null )
				{
					GUI.BeginOnGUI();
					Call( mb, "OnGUI" );
					mb.guiDepth = GUI.depth;
				}
			}
			GUI.EndFrame();
			DestroyMarked();
			SceneManager.LoadPending();
			Time.Advance();
		}

		// Calls the script's method of that name (taking these arguments), if it has one; an exception in it is printed.
		internal static object Call( MonoBehaviour mb, string name, params object[] args )
		{
			MethodInfo m = Method( mb.GetType(), name, Array.ConvertAll( args, a => a.GetType() ) );
			try
			{
				return m?.Invoke( mb, args );
			}
			catch( TargetInvocationException e )
			{
				Debug.LogException( e.InnerException );
				return null;
			}
		}

		static MethodInfo Method( Type type, string name, params Type[] parameters )
		{
			if( !methods.TryGetValue( ( type, name ), out MethodInfo m ) )
			{
				for( Type t = type; m == null && t != typeof( MonoBehaviour ); t = t.BaseType )
					m = t.GetMethod( name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
						null, parameters, null );
				methods[ ( type, name ) ] = m;
			}
			return m;
		}

		internal static void MarkDestroy( Object obj )
		{
			if( !doomed.Contains( obj ) )
				doomed.Add( obj );
		}

		static void DestroyMarked()
		{
			while( doomed.Count > 0 )
			{
				Object[] now = doomed.ToArray();
				doomed.Clear();
				foreach( Object o in now )
					DestroyNow( o );
			}
		}

		// A GameObject goes with its children and components; a script's OnDestroy is called first.
		static void DestroyNow( Object o )
		{
			if( o.destroyed )
				return;
			if( o is GameObject go )
			{
				foreach( Transform child in go.transform.children.ToArray() )
					DestroyNow( child.gameObject );
				foreach( Component c in go.components.ToArray() )
				{
					if( !( c is Transform ) )
						DestroyNow( c );
				}
				go.transform.SetParent( null, false );
				go.transform.destroyed = true;
				objects.Remove( go );
			}
			else if( o is Component c )
			{
				if( c is Transform )
					return;
				if( c is MonoBehaviour mb )
				{
					Call( mb, "OnDestroy" );
					behaviours.Remove( mb );
				}
				c.gameObject.components.Remove( c );
			}
			o.destroyed = true;
		}

		// Scene load: every root object not kept by DontDestroyOnLoad goes (all of them when all is true).
		internal static void Unload( bool all )
		{
			foreach( GameObject go in objects.ToArray() )
			{
				if( go.transform.parent == null && ( all || !go.keep ) )
					DestroyNow( go );
			}
			if( all )
			{
				doomed.Clear();
				coroutines.Clear();
			}
		}
	}
}
