using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MessagesAndSoundsTests
{
	static GuiCall[] Smileys()
	{
		return Engine.LastGui.Where( c => c.Texture == "t2d_smiley" ).ToArray();
	}

	[Fact]
	public void ChoosingAGameSendsThirtySmileysIntoThePlayButton()
	{
		Harness.Boot( "zeroscene" );
		Engine.Frames( 5 );
		Vector2 play = Engine.LastGui.First( c => c.Text == "PLAY!" ).Rect.center;
		Harness.Press( " Snake ", 2 );
		GuiCall[] first = Smileys();
		Assert.Equal( 30, first.Length );
		Engine.Frames( 32 );
		Assert.All( Smileys().Zip( first ), s => Assert.True( ( s.First.Rect.center - play ).magnitude < ( s.Second.Rect.center - play ).magnitude * 0.1f + 5 ) );
		Engine.Frames( 4 );
		Assert.Empty( Smileys() );
	}

	// The accept beep sounds at the level chosen before the press: medium, high, off, low.
	[Fact]
	public void SoundsPlayAtTheChosenAudioLevel()
	{
		Harness.Boot( "options" );
		TestSceneTests.Record();
		for( int i = 0; i < 4; i++ )
			Harness.Press( "AUDIO:", 30 );
		short[] left = TestSceneTests.Recorded();
		int[] peaks = Enumerable.Range( 0, 4 ).Select( i => left.Skip( i * 30 * 367 ).Take( 30 * 367 ).Max( v => System.Math.Abs( (int)v ) ) ).ToArray();
		int[] expected = new[] { 0.6f, 1f, 0f, 0.3f }.Select( v => (int)( 15999 * 0.25f * v ) ).ToArray();
		Assert.All( peaks.Zip( expected ), p => Assert.InRange( p.First, p.Second - 2, p.Second + 2 ) );
	}

	// In play the game's msg: slides in from the right, stays a while and leaves; its snd: and synth: sound.
	[Fact]
	public void PlayShowsTheGamesMessageSlidingAndPlaysItsSoundsAndSynthClicks()
	{
		Harness.Boot( "zeroscene" );
		Engine.Frames( 5 );
		Engine.Key( KeyCode.Return );
		var xs = new List<float>();
		for( int i = 0; i < 60; i++ )
		{
			Engine.Frame();
			xs.AddRange( Engine.LastGui.Where( c => c.Text == "PRESS FIRE TO START" ).Select( c => c.Rect.x ) );
		}
		Assert.True( xs[ 0 ] > xs[ 40 ] + 300 );
		Assert.Equal( xs[ 40 ], xs.Last() );
		Engine.Seconds( 1.5f );
		Assert.DoesNotContain( "PRESS FIRE TO START", Harness.Gui() );

		SETTINGS.VolumeLevel = AudioVolumeLevel.OFF;		// the synth alone is heard
		TestSceneTests.Record();
		Engine.Type( "x" );
		Engine.Frames( 2 );
		Assert.True( AUDIO.sources[ "start" ][ 0 ].isPlaying );
		Engine.Seconds( 3 );
		List<int> starts = TestSceneTests.ClickStarts( TestSceneTests.Recorded() );
		Assert.True( starts.Count > 10 );
		Assert.All( starts.Zip( starts.Skip( 1 ), ( a, b ) => b - a ), g => Assert.InRange( g, 2756, 5513 ) );		// synth:4 (wave 1)
	}

	// The game's log: lines slide in too, when error messages are shown (holding U turns that on).
	[Theory]
	[InlineData( false )]
	[InlineData( true )]
	public void TheGamesLogLinesSlideInOnlyWhenErrorMessagesAreShown( bool shown )
	{
		Harness.Boot( "zeroscene" );
		Engine.Frames( 5 );
		ProductConfiguration.DisplayErrorMessages = shown;
		Harness.Key( KeyCode.Return, 30 );
		Assert.Contains( "log:dodge ready at 160x120", Engine.Log );
		Assert.Equal( shown, Harness.Gui().Contains( "\"dodge ready at 160x120\"" ) );
	}
}
