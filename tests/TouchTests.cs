using System.Linq;
using UnityEngine;
using Xunit;

// On a touch platform the game's control scheme puts its controls on the screen and they feed the game.
public class TouchTests
{
	static bool Paused
	{
		get { return UnityEngine.Object.FindObjectOfType<Test1Paused>() != null; }
	}

	static string Scheme
	{
		get { return ControlSchemes.allschemes[ dispatcher1.currentgame.CurrentControlSchemeNo ].name; }
	}

	// The middle of the last frame's GUI call showing this text or texture.
	static Vector2 At( string shown )
	{
		return Engine.LastGui.Last( c => c.Text == shown || c.Texture == shown ).Rect.center;
	}

	static void Tap( string shown )
	{
		Engine.Click( At( shown ).x, At( shown ).y );
		Engine.Frames( 3 );
	}

	// The left edge of Dodge's paddle (green) on its colour surface, row 112 of the 160x120 game.
	static int PaddleLeft()
	{
		Color32[] px = UnityEngine.Object.FindObjectOfType<PresentationSurface2>().t2d.GetPixels32();
		return Enumerable.Range( 0, 160 ).First( i => px[ 112 * 512 + i ].g == 0xe0 );
	}

	// Game 0 is Dodge (scheme lr1), 1 Snake (dpad4+1).
	static void Play( int game, RuntimePlatform platform = RuntimePlatform.Android, int width = 1280, int height = 720 )
	{
		Harness.Boot( "options", platform, width, height );
		SETTINGS.MainmenuCursorPosition = game;
		STATE.GotoScene( "test1" );
		Engine.Frames( 20 );
	}

	[Fact]
	public void TheSchemesControlsFeedTheGameItsHardKeys()
	{
		Play( 0, RuntimePlatform.Android, 720, 1280 );
		foreach( string control in new[] { "LEFT", "RIGHT", "GO", "OK", "Menu" } )		// Dodge's lr1, OK and Menu while it waits
			Assert.Contains( "\"" + control + "\"", Harness.Gui() );
		Assert.False( STATE.playing );
		Engine.Touch( At( "OK" ) );		// FIRE1 starts a round
		Engine.Frames( 20 );
		Assert.True( STATE.playing );

		int left = PaddleLeft();
		Vector2 right = At( "RIGHT" );
		for( int i = 0; i < 20; i++ )		// 30 frames a second, 4 pixels a frame
		{
			Engine.Touch( right );
			Engine.Frame();
		}
		Engine.Frames( 2 );
		Assert.InRange( PaddleLeft() - left, 36, 44 );
	}

	[Fact]
	public void ControlsStepsTheSchemeAndRestoreDefaultReturnsToThePreferredOne()
	{
		Play( 0 );
		Engine.Touch( At( "Menu" ) );
		Engine.Frames( 3 );
		Assert.True( Paused );
		Harness.Press( "CONTROLS" );
		Assert.Equal( "lr1", Scheme );
		Assert.Contains( "the preferred (default)", Harness.Gui() );

		Harness.Press( "Next" );
		Assert.Equal( "lr", Scheme );
		Assert.Contains( "may not fully", Harness.Gui() );		// Dodge needs its fire button
		Assert.DoesNotContain( "\"GO\"", Harness.Gui() );
		Harness.Press( "Prev" );
		Harness.Press( "Prev" );
		Assert.Equal( "lr12", Scheme );
		Assert.DoesNotContain( "may not fully", Harness.Gui() );

		Harness.Press( "Restore" );
		Assert.Equal( "lr1", Scheme );
		Assert.Contains( "\"GO\"", Harness.Gui() );
	}

	[Fact]
	public void EveryControlSchemeBuildsItsControls()
	{
		Play( 1, RuntimePlatform.Android, 720, 1280 );
		STATE.TriggerGlobalPause();
		Engine.Frames( 2 );
		Harness.Press( "CONTROLS" );
		for( int i = 0; i < ControlSchemes.allschemes.Count; i++ )
			Harness.Press( "Next", 2 );
		Assert.Equal( "dpad4+1", Scheme );
		Assert.DoesNotContain( "Exception", Harness.Log() );
		Assert.DoesNotContain( "unknown scheme", Harness.Log() );
	}

	[Fact]
	public void LandscapeSideButtonsChangeTheSizeToggleCameraFollowAndPause()
	{
		Play( 1, RuntimePlatform.IPhonePlayer );
		Engine.Touch( At( "OK" ) );
		Engine.Frames( 10 );
		float size = Camera.main.orthographicSize;
		Tap( "t2d_toggle_size" );
		Assert.Equal( 1, dispatcher1.currentgame.LandscapeZoomSize );
		Assert.True( Camera.main.orthographicSize > size );
		Tap( "t2d_camera_solid" );		// shown once the game sends camera: commands
		Assert.False( dispatcher1.currentgame.EnableCameraFollowing );
		Assert.Contains( "[t2d_camera_x]", Harness.Gui() );
		Tap( "t2d_pause" );
		Assert.True( Paused && !STATE.running );
	}

	// Three fingers on the game pause it; in landscape not on its lower 40%, near the controls.
	[Theory]
	[InlineData( 720, 1280, 300, true )]
	[InlineData( 1280, 720, 200, true )]
	[InlineData( 1280, 720, 500, false )]
	public void ThreeFingersOnTheGamePauseIt( int width, int height, float y, bool pauses )
	{
		Play( 0, RuntimePlatform.Android, width, height );
		Engine.Touch( new Vector2( width / 2 - 50, y ), new Vector2( width / 2, y ), new Vector2( width / 2 + 50, y ) );
		Engine.Frames( 2 );
		Assert.Equal( pauses, Paused );
	}
}
