using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;

// The bridge to the native games library test1 and its list of enabled games.
static public class dispatcher1
{
	[DllImport( "test1", EntryPoint = "entrypoint1" )]
	static extern IntPtr native_entrypoint1( D1OP1 op, int arg );

	[DllImport( "test1", EntryPoint = "entrypoint2" )]
	static extern IntPtr native_entrypoint2( D1OP2 op, string arg );

	[DllImport( "test1", EntryPoint = "rendercolor" )]
	static extern void native_rendercolor( IntPtr rgba, int span, int rows, int clear );

	[DllImport( "test1", EntryPoint = "getkpworkbuf" )]
	static extern void native_getkpworkbuf( [Out] byte[] pixels, int size );

	static List<PalmGame> _AllEnabledGames;

	static public int LastCameraX, LastCameraY, LastCameraArg;

	static public int apparentFrameRate;			// ONEFRAMEs dispatched per second
	static int framesCounted;
	static float framesCountedSince;

	static public string entrypoint1( D1OP1 op, int arg )
	{
		if( op == D1OP1.ONEFRAME )
		{
			CountFrame();
		}
		return Marshal.PtrToStringAnsi( native_entrypoint1( op, arg ) );
	}

	static public string entrypoint2( D1OP2 op, string arg )
	{
		return Marshal.PtrToStringAnsi( native_entrypoint2( op, arg ) );
	}

	static void CountFrame()
	{
		framesCounted++;
		float elapsed = Time.time - framesCountedSince;
		if( elapsed >= 1f )
		{
			apparentFrameRate = (int)( framesCounted / elapsed + 0.5f );
			framesCounted = 0;
			framesCountedSince = Time.time;
		}
	}

	static public string libtest1_version
	{
		get
		{
			try
			{
				string v = entrypoint1( D1OP1.GETVERSION, (int)D1OP1.MAXIMUM );
				return v.Substring( v.IndexOf( ':' ) + 1 );
			}
			catch( DllNotFoundException )
			{
				return "not loaded";
			}
		}
	}

	static public List<PalmGame> AllEnabledGames
	{
		get
		{
			if( _AllEnabledGames == null )
			{
				_AllEnabledGames = new List<PalmGame>();
				string mg;
				try
				{
					mg = entrypoint1( D1OP1.GETMAXGAMES, 0 );
				}
				catch( DllNotFoundException e )
				{
					criticalerror.errorMessage = e.Message;
					STATE.GotoScene( "criticalerror" );
					return _AllEnabledGames;
				}
				int maxGames = int.Parse( mg.Substring( mg.IndexOf( ':' ) + 1 ) );
				for( int i = 0; i < maxGames; i++ )
				{
					PalmGame pg = new PalmGame( i );
					if( ProductConfiguration.CheckSKUEnabled( pg.appsku ) )
					{
						_AllEnabledGames.Add( pg );
					}
				}
			}
			return _AllEnabledGames;
		}
	}

	static public void ReloadGameList()
	{
		_AllEnabledGames = null;
	}

	static public int MaxGames
	{
		get { return AllEnabledGames.Count; }
	}

	static public PalmGame currentgame
	{
		get { return AllEnabledGames[ SETTINGS.MainmenuCursorPosition ]; }
	}

	static public string currentgamename
	{
		get { return currentgame.appname; }
	}

	static public string currentgamesku
	{
		get { return currentgame.appsku; }
	}

	static public Vector2 currentgameresolution
	{
		get { return currentgame.resolutions[ currentgame.whichResolution ]; }
	}

	static public int currentframerate
	{
		get { return currentgame.fps; }
	}

	// TOUCHINFO argument: x in the high 16 bits, y in the low 16 bits; -1 for no touch.
	static public void SetScreenTouchPosition( Vector2 pos )
	{
		entrypoint1( D1OP1.TOUCHINFO, ( (int)pos.x << 16 ) | ( (int)pos.y & 0xffff ) );
	}

	static public void ResetScreenTouchPosition()
	{
		entrypoint1( D1OP1.TOUCHINFO, -1 );
	}

	// ANALOG argument: the channel in the high 16 bits, the value in thousandths (signed) in the low 16 bits.
	static public void SendAnalogChannel( int channel, float value )
	{
		entrypoint1( D1OP1.ANALOG, ( channel << 16 ) | ( (int)( value * 1000f ) & 0xffff ) );
	}

	static public void SendConfigurationParameters()
	{
		D1PLATFORM platform = D1PLATFORM.UNDEFINED;
		switch( Application.platform )
		{
		case RuntimePlatform.WindowsPlayer:
		case RuntimePlatform.WindowsEditor:
			platform = D1PLATFORM.WINDOWS;
			break;
		case RuntimePlatform.OSXPlayer:
		case RuntimePlatform.OSXEditor:
			platform = D1PLATFORM.MACOSX;
			break;
		case RuntimePlatform.IPhonePlayer:
			platform = D1PLATFORM.IOS;
			break;
		case RuntimePlatform.Android:
			platform = D1PLATFORM.ANDROID;
			break;
		}
		entrypoint1( D1OP1.SETPLATFORM, (int)platform );
		// The games prompt "tap" or "press fire" by this.
		entrypoint2( D1OP2.SET_PARAM, "touch:" + ( configure.Instance.hasTouch ? 1 : 0 ) );
	}

	static public void SendCheatKeystrokeAndPumpOneFrame( char key )
	{
		entrypoint1( D1OP1.CHEATKEY, key );
		STATE.DispatchAndProcessResults( D1OP1.ONEFRAME, 0 );
	}

	static public void SetCamera( int x, int y, int arg )
	{
		LastCameraX = x;
		LastCameraY = y;
		LastCameraArg = arg;
	}

	// Back to the middle of the game's screen.
	static public void ResetCamera()
	{
		SetCamera( (int)currentgameresolution.x / 2, (int)currentgameresolution.y / 2, 0 );
	}

	static public void PinTextureAndCallNativeRenderColor( PresentationSurface2 ps2, bool readjust )
	{
		PinTextureAndCallNativeRenderColor( ps2.t2d, ps2.t2d.width, readjust );
	}

	// The library draws the current game into the texture's pixels (span pixels a row, top row
	// first); readjust: a new texture, cleared whole first.
	static public void PinTextureAndCallNativeRenderColor( Texture2D t2d, int span, bool readjust )
	{
		Color32[] pixels = t2d.GetPixels32();
		GCHandle pin = GCHandle.Alloc( pixels, GCHandleType.Pinned );
		try
		{
			native_rendercolor( pin.AddrOfPinnedObject(), span, pixels.Length / span, readjust ? 1 : 0 );
		}
		finally
		{
			pin.Free();
		}
		t2d.SetPixels32( pixels );
		t2d.Apply();
	}

	// The library's 8-bit screen onto the palette surface.
	static public void getkpworkbuf( PresentationSurface1 ps1 )
	{
		byte[] pixels = new byte[ ps1.width * ps1.height ];
		native_getkpworkbuf( pixels, pixels.Length );
		ps1.UpdateWithPixel8Data( pixels, currentgame.current_palette );
	}
}
