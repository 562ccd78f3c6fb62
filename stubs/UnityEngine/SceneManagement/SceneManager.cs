// Stands in for Unity's SceneManager (the real player is not rebuilt). Each scene holds what the game's scene does:
// the orthographic "Main Camera" and a GameObject with the scene's script, the MonoBehaviour class named as the
// scene (mainmenu: mainmenuLoading; ztestonly_presentation_surface and ..._surface2:
// ztestonly_newPresentationSurface, with UsePS2 for 2), each of its public UI.Text fields given a Text.
// LoadScene takes effect at the end of the frame: every object not kept by DontDestroyOnLoad goes.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		static string pending;
		static Scene active;

		public static void LoadScene( string sceneName )
		{
			pending = sceneName;
		}

		public static Scene GetActiveScene()
		{
			return active;
		}

		internal static void Reset()
		{
			pending = null;
			active = default;
		}

		internal static void LoadPending()
		{
			string name = pending;
			pending = null;
			if( name != null )
				Load( name );
		}

		internal static void Load( string sceneName )
		{
			string script = sceneName == "mainmenu" ? "mainmenuLoading"
				: sceneName == "ztestonly_presentation_surface" || sceneName == "ztestonly_presentation_surface2" ? "ztestonly_newPresentationSurface"
				: sceneName;
			Type type = Script( script );
			if( type == null )
			{
				Debug.LogError( string.Format( "Scene '{0}' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.", sceneName ) );
				return;
			}
			PlayerLoop.Unload( false );
			active = new Scene( sceneName );
			var camera = new GameObject( "Main Camera" ) { tag = "MainCamera" };
			camera.transform.position = new Vector3( 0, 0, -10 );
			camera.AddComponent<Camera>().orthographic = true;
			new GameObject( sceneName ).AddComponent( type, c =>
			{
				if( sceneName == "ztestonly_presentation_surface2" )
					type.GetField( "UsePS2" ).SetValue( c, true );
				foreach( FieldInfo f in type.GetFields( BindingFlags.Instance | BindingFlags.Public ).Where( f => f.FieldType == typeof( Text ) ) )
					f.SetValue( c, new GameObject( f.Name ).AddComponent<Text>() );
			} );
		}

		// The scripts are in Assembly-CSharp, which the host may not have loaded yet.
		static Type Script( string name )
		{
			try
			{
				Assembly.Load( "Assembly-CSharp" );
			}
			catch( Exception )
			{
			}
			return AppDomain.CurrentDomain.GetAssemblies().Select( a => a.GetType( name, false ) )
				.FirstOrDefault( t => t != null && t.IsSubclassOf( typeof( MonoBehaviour ) ) );
		}
	}
}
