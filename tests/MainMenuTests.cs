using System.Linq;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	static void BootMenu()
	{
		Harness.Boot( "mainmenu" );
		Assert.Contains( "\"Loading...\"", Harness.Gui() );
		Engine.Frames( 20 );
	}

	[Fact]
	public void ArrowsMoveTheCursorAndThePanelCyclesInfoAndAttractMode()
	{
		BootMenu();
		Harness.Key( KeyCode.DownArrow );
		Assert.Equal( "snake", dispatcher1.currentgamesku );
		Assert.Contains( "log:snake ready", Harness.Log() );		// attract mode plays the selected game
		Assert.Contains( "\"Tap above for game details\"", Harness.Gui() );

		Harness.Key( KeyCode.D );
		Assert.Contains( "\"Eat the red dots and grow.", Harness.Gui() );
		Assert.Contains( "\"Launches: 0\\nPlays: 0", Harness.Gui() );
		Harness.Press( "Tap above for attract mode" );
		Assert.Contains( "\"Tap above for game details\"", Harness.Gui() );

		Harness.Key( KeyCode.UpArrow );
		Assert.Equal( "dodge", dispatcher1.currentgamesku );
		Assert.Contains( "log:dodge ready", Harness.Log() );
	}

	[Fact]
	public void AClickSelectsADoubleClickPlays()
	{
		BootMenu();
		Harness.Press( " Snake ", 30 );
		Assert.Equal( 1, SETTINGS.MainmenuCursorPosition );
		Assert.Equal( "mainmenu", Engine.ActiveScene );
		Harness.Press( " Snake ", 2 );
		Harness.Press( " Snake ", 10 );
		Assert.Equal( "test1", Engine.ActiveScene );
		Assert.Equal( 1, Statistics.GetNumLaunches( "snake" ) );
	}

	[Theory]
	[InlineData( "Return", "test1" )]
	[InlineData( "LeftControl", "test1" )]
	[InlineData( "PLAY!", "test1" )]
	[InlineData( "O", "options" )]
	[InlineData( "OPTIONS", "options" )]
	[InlineData( "Escape", "quitapp" )]
	public void KeysAndButtonsLeaveForTheirScenes( string keyOrButton, string scene )
	{
		BootMenu();
		KeyCode k;
		if( System.Enum.TryParse( keyOrButton, out k ) )
			Harness.Key( k, 10 );
		else
			Harness.Press( keyOrButton, 10 );
		Assert.Equal( scene, Engine.ActiveScene );
	}

	[Fact]
	public void TitleAndSocialButtonsOpenTheirAddresses()
	{
		BootMenu();
		Rect title = Engine.LastGui.First( c => c.Kind == "Button" ).Rect;
		foreach( Rect r in new[] { title, mainmenu.r_social_n( 0 ), mainmenu.r_social_n( 1 ) } )
		{
			Engine.Click( r.center.x, r.center.y );
			Engine.Frames( 2 );
		}
		Assert.Contains( "OpenURL: https://itunes.apple.com/us/developer/example-studio/id000000000", Harness.Log() );
		Assert.Contains( "OpenURL: http://www.facebook.com/example.studio", Harness.Log() );
		Assert.Contains( "OpenURL: http://www.twitter.com/examplestudio", Harness.Log() );
	}

	[Fact]
	public void TheNewIconMarksOnlyGamesNeverLaunched()
	{
		BootMenu();
		Statistics.TallySingleLaunch( "dodge" );
		Engine.Frames( 2 );
		GuiCall snake = Engine.LastGui.First( c => c.Text == " Snake " );
		GuiCall icon = Assert.Single( Engine.LastGui, c => c.Texture == "t2d_newgame" );
		Assert.InRange( icon.Rect.center.y, snake.Rect.y, snake.Rect.yMax );
	}

	[Fact]
	public void MessagesOfTheDayTakeTurnsInTheTitle()
	{
		Harness.Boot( "mainmenu" );
		SETTINGS.SaveNewRemoteConfig( "motd:Hello there\nmotd:Second news" );
		Engine.Seconds( 9 );
		Assert.Contains( "\"Hello there\"", Harness.Gui() );
		Assert.DoesNotContain( "ObvovioMaster2D!", Harness.Gui() );
		Engine.Seconds( 5 );
		Assert.Contains( "\"ObvovioMaster2D!\"", Harness.Gui() );
		Engine.Seconds( 8 );
		Assert.Contains( "\"Second news\"", Harness.Gui() );
	}
}
