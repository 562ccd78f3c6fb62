using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PlayTests
{
	// The left edge of Dodge's paddle (green) on its colour surface, row 112 of the 160x120 game.
	static int PaddleLeft()
	{
		Color32[] px = UnityEngine.Object.FindObjectOfType<PresentationSurface2>().t2d.GetPixels32();
		return Enumerable.Range( 0, 160 ).First( i => px[ 112 * 512 + i ].g == 0xe0 );
	}

	[Fact]
	public void DodgeRunsOnItsColourSurfaceFromClicksKeysAndTyping()
	{
		Harness.Boot( "test1" );
		Engine.Frames( 5 );
		Assert.Equal( new Color32( 0x10, 0x18, 0x40, 255 ), UnityEngine.Object.FindObjectOfType<PresentationSurface2>().t2d.GetPixels32()[ 0 ] );
		Assert.Contains( "log:dodge ready at 160x120", Harness.Log() );
		Assert.Contains( "\"PRESS FIRE TO START\"", Harness.Gui() );
		Assert.Contains( "[t2d_smiley]", Harness.Gui() );
		Assert.NotNull( UnityEngine.Object.FindObjectOfType<SYNTH>() );

		Engine.Type( "?" );
		Engine.Frames( 4 );
		Assert.Contains( "OpenURL: http://www.games.example/dodge", Harness.Log() );

		Engine.Click( 640, 360 );		// on the surface: the game's touch starts a round
		Engine.Frame();
		Engine.Click( 640, 360 );
		Engine.Frames( 4 );
		Assert.True( STATE.playing );
		Assert.Equal( 1, Statistics.GetNumStarts( "dodge" ) );
		Assert.True( AUDIO.sources.ContainsKey( "start" ) );
		Assert.DoesNotContain( "[t2d_smiley]", Harness.Gui() );

		int left = PaddleLeft();
		Engine.Hold( KeyCode.RightArrow );		// 30 frames a second, 4 pixels a frame
		Engine.Frames( 20 );
		Engine.Release( KeyCode.RightArrow );
		Engine.Frames( 2 );
		Assert.InRange( PaddleLeft() - left, 36, 44 );
	}

	[Fact]
	public void AGameOverIsCountedAndItsBestComesBackOnTheNextPlay()
	{
		Harness.Boot( "test1" );
		Engine.Frames( 3 );
		Engine.Hold( KeyCode.LeftControl );
		Engine.Frames( 4 );
		Engine.Release( KeyCode.LeftControl );
		Engine.Frames( 2 );
		Assert.True( STATE.playing );
		Engine.Hold( KeyCode.RightArrow );
		for( int i = 0; i < 1200 && STATE.playing; i++ )
			Engine.Frame();
		Engine.Release( KeyCode.RightArrow );
		Engine.Frames( 2 );
		Assert.False( STATE.playing );
		Assert.Equal( 1, Statistics.GetNumGameOvers( "dodge" ) );
		Assert.InRange( Statistics.GetSecondsPlayed( "dodge" ), 1f, 20f );
		Assert.True( test1.PendingWaitStateTime > 0.5f );
		GuiCall over = Engine.LastGui.First( c => c.Text == "GAME OVER" );
		Assert.InRange( over.Rect.center.y, 200f, 520f );		// msgy: about the middle of the game

		Harness.Key( KeyCode.Escape );
		Harness.Key( KeyCode.Q );
		Assert.Equal( "mainmenu", Engine.ActiveScene );
		string saved = PlayerPrefs.GetString( "PalmGame-dodge-Data" );
		Assert.Equal( 16, saved.Length );

		STATE.GotoScene( "test1" );
		Engine.Frames( 3 );
		Assert.Contains( "Found datablock of length 8", Harness.Log() );
		Assert.Equal( "data:" + saved, dispatcher1.entrypoint1( D1OP1.GETDATA, 0 ) );
	}

	[Fact]
	public void SnakeRunsOnItsPaletteSurfaceAtItsFrameRateTurnedByTypingFollowedByTheCamera()
	{
		Harness.Boot( "zeroscene" );
		Engine.Frames( 5 );
		Harness.Key( KeyCode.DownArrow );
		Harness.Key( KeyCode.Return );
		Harness.Key( KeyCode.Return );
		Assert.Equal( "snake", dispatcher1.currentgamesku );
		Texture2D t2d = (Texture2D)UnityEngine.Object.FindObjectOfType<PlaneInvertedUVs>().GetComponent<Renderer>().material.mainTexture;
		Assert.Equal( new Color32( 0, 0, 85, 255 ), t2d.GetPixels32()[ 0 ] );		// index 1 of its 3-3-2 palette

		Engine.Type( "w" );		// starts the round
		Engine.Frames( 8 );
		Assert.True( STATE.playing );
		int x = dispatcher1.LastCameraX, y = dispatcher1.LastCameraY;
		Engine.Frames( 30 );		// 10 frames a second, one 8-pixel cell a frame
		Assert.InRange( dispatcher1.LastCameraX - x, 32, 48 );
		Engine.Type( "w" );		// turns up
		Engine.Frames( 12 );
		Assert.True( dispatcher1.LastCameraY < y );
	}

	[Theory]
	[InlineData( RuntimePlatform.Android, "\"GO\"" )]				// keylabel:5,GO names the fire button (else "FIRE1")
	[InlineData( RuntimePlatform.tvOS, "[controller_button_a]" )]				// userintent: accept, shown as the controller's A
	public void TheGameLabelsItsControls( RuntimePlatform platform, string shown )
	{
		Harness.Boot( "test1", platform );
		Engine.Frames( 5 );
		Assert.Contains( shown, Harness.Gui() );
	}

	[Fact]
	public void BackspaceWhileWaitingAsksForThePauseMenu()
	{
		Harness.Boot( "test1" );
		Engine.Frames( 5 );
		Engine.Type( "\b" );
		Engine.Frames( 5 );
		Assert.Contains( "\"GAME PAUSED\"", Harness.Gui() );
	}

	// metaaction: the games send on a typed 'n' and 'm'.
	[Fact]
	public void TypedNPlaysTheNextGameRoundTheListAndMGoesToTheMainMenu()
	{
		Harness.Boot( "test1" );
		Engine.Frames( 5 );
		Engine.Type( "n" );
		Engine.Frames( 10 );
		Assert.Equal( "test1", Engine.ActiveScene );
		Assert.Equal( "snake", dispatcher1.currentgamesku );
		Assert.Contains( "log:snake ready at 160x120", Harness.Log() );
		Engine.Type( "n" );
		Engine.Frames( 10 );
		Assert.Equal( "dodge", dispatcher1.currentgamesku );
		Engine.Type( "m" );
		Engine.Frames( 10 );
		Assert.Equal( "mainmenu", Engine.ActiveScene );
	}

	[Fact]
	public void BadFrameCommandArgumentsAreLoggedAndLeaveTheGameAsItWas()
	{
		Harness.Boot( "test1" );
		Engine.Frames( 3 );
		Color32 c = dispatcher1.currentgame.current_palette[ 7 ];
		typeof( STATE ).GetMethod( "process_oneframe_results", BindingFlags.NonPublic | BindingFlags.Static )
			.Invoke( null, new object[] { "keylabel:9,X;camera:1;setpalette:FFFFFF000000;err:broken" } );
		Assert.Contains( "Failed parsing keylabel: into a hardkeybit.", Harness.Log() );
		Assert.Contains( "Bad 'camera:' command: 'camera:1'. Need X, Y, Arg", Harness.Log() );
		Assert.Contains( "setpalette: call returned 2 colors (256 expected", Harness.Log() );
		Assert.Contains( "err:broken (from 'dodge')", Harness.Log() );
		Assert.Equal( c, dispatcher1.currentgame.current_palette[ 7 ] );
	}

	[Fact]
	public void AttractModePlaysTheGameWithoutSoundsOrCounts()
	{
		Harness.Boot( "zeroscene" );
		Engine.Frames( 5 );
		for( int i = 0; i < 600 && !STATE.playing; i++ )
			Engine.Frame();
		Assert.True( AttractMode.running && STATE.playing );
		Assert.False( AUDIO.sources != null && AUDIO.sources.ContainsKey( "start" ) );
		Assert.Equal( 0, Statistics.GetNumStarts( "dodge" ) );
	}
}
