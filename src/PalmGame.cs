using System.Collections.Generic;
using UnityEngine;

// One game of the native library test1, with the player's choices for it kept in PlayerPrefs.
public class PalmGame
{
	public string appsku;
	public string appname;
	public int gameno;
	public List<Vector2> resolutions = new List<Vector2>();
	public int fps = 30;							// until the game's "fps:" command
	public bool usesTextMode;						// 8-bit palette surface, else colour
	public Color32[] current_palette = new Color32[ 256 ];
	public string preferred_control_scheme;
	public string controls_required = "";
	public List<CheatKey> cheatKeys;				// null for a game with none
	public bool UsesCameraFollowCommands;
	string helptext;

	// Asks the library about its game number _gameno (which becomes its current game).
	public PalmGame( int _gameno )
	{
		gameno = _gameno;
		for( int i = 0; i < 256; i++ )
		{
			current_palette[ i ] = new Color32( (byte)i, (byte)i, (byte)i, 255 );
		}
		dispatcher1.entrypoint1( D1OP1.SETGAMENO, gameno );
		string answers = dispatcher1.entrypoint1( D1OP1.GETAPPNAME, 0 ) + ";" +
			dispatcher1.entrypoint1( D1OP1.GETRESOLUTIONS, 0 ) + ";" +
			dispatcher1.entrypoint1( D1OP1.GETHELP, 0 );
		foreach( string p in answers.Split( ';' ) )
		{
			int colon = p.IndexOf( ':' );
			if( colon < 0 )
				continue;
			string v = p.Substring( colon + 1 );
			switch( p.Substring( 0, colon ) )
			{
			case "appname":
				appname = v;
				break;
			case "sku":
				appsku = v;
				break;
			case "textmode":
				usesTextMode = ( v == "1" );
				break;
			case "scheme":
				preferred_control_scheme = v;
				break;
			case "controls":
				controls_required = v;
				break;
			case "resolutions":
				foreach( string wh in v.Split( ',' ) )
				{
					string[] n = wh.Split( 'x' );
					resolutions.Add( new Vector2( int.Parse( n[ 0 ] ), int.Parse( n[ 1 ] ) ) );
				}
				break;
			case "help":
				helptext = v;
				break;
			case "cheat":
				// "cheat:K,R,Description": key K, R 1 when play resumes after it
				if( cheatKeys == null )
					cheatKeys = new List<CheatKey>();
				cheatKeys.Add( new CheatKey( v[ 0 ], v.Substring( 4 ), v[ 2 ] == '1' ) );
				break;
			}
		}
	}

	string Key( string name )
	{
		return string.Format( "PalmGame-{0}-{1}", appsku, name );
	}

	public int whichResolution
	{
		get { return PlayerPrefs.GetInt( Key( "Resolution" ), 0 ); }
		set { PlayerPrefs.SetInt( Key( "Resolution" ), value % resolutions.Count ); }
	}

	int PreferredControlSchemeNo
	{
		get { return ControlSchemes.allschemes.FindIndex( cs => cs.name == preferred_control_scheme ); }
	}

	public int CurrentControlSchemeNo
	{
		get { return PlayerPrefs.GetInt( Key( "ControlScheme" ), PreferredControlSchemeNo ); }
		set
		{
			int count = ControlSchemes.allschemes.Count;
			PlayerPrefs.SetInt( Key( "ControlScheme" ), ( value % count + count ) % count );
		}
	}

	public void ResetToPreferredControlScheme()
	{
		CurrentControlSchemeNo = PreferredControlSchemeNo;
	}

	public int LandscapeZoomSize
	{
		get { return PlayerPrefs.GetInt( Key( "LandscapeZoomSize" ), 0 ); }
		set { PlayerPrefs.SetInt( Key( "LandscapeZoomSize" ), value ); }
	}

	public bool EnableCameraFollowing
	{
		get { return PlayerPrefs.GetInt( Key( "EnableCameraFollowing" ), 1 ) != 0; }
		set { PlayerPrefs.SetInt( Key( "EnableCameraFollowing" ), value ? 1 : 0 ); }
	}

	public void IncrementGameStart()
	{
		Statistics.TallySingleGameStart( appsku );
	}

	public void IncrementGameOver()
	{
		Statistics.TallySingleGameOver( appsku );
	}

	// The saved data, each byte as two letters ('A' + high nibble, 'a' + low nibble); null when none.
	public string GetDataBlock()
	{
		string s = PlayerPrefs.GetString( Key( "Data" ) );
		return ( s.Length > 0 ) ? s : null;
	}

	// Keeps the library's GETDATA answer ("data:<letters>").
	public void SetDataBlock( string getdataAnswer )
	{
		PlayerPrefs.SetString( Key( "Data" ), getdataAnswer.Substring( getdataAnswer.IndexOf( ':' ) + 1 ) );
	}

	public string appdetailtext()
	{
		return helptext;
	}

	public string statistics1()
	{
		return string.Format( "Launches: {0}\nPlays: {1}\nGame overs: {2}\nPlayed: {3}",
			Statistics.GetNumLaunches( appsku ), Statistics.GetNumStarts( appsku ),
			Statistics.GetNumGameOvers( appsku ), STATE.TimeFormatter( Statistics.GetSecondsPlayed( appsku ) ) );
	}

	// One line over all enabled games: sku:launches,plays,gameovers,time/...
	public static string AggregatedAppStatistics()
	{
		List<string> parts = new List<string>();
		foreach( PalmGame pg in dispatcher1.AllEnabledGames )
		{
			parts.Add( string.Format( "{0}:{1},{2},{3},{4}", pg.appsku, Statistics.GetNumLaunches( pg.appsku ),
				Statistics.GetNumStarts( pg.appsku ), Statistics.GetNumGameOvers( pg.appsku ),
				STATE.TimeFormatter( Statistics.GetSecondsPlayed( pg.appsku ) ) ) );
		}
		return string.Join( "/", parts.ToArray() );
	}
}
