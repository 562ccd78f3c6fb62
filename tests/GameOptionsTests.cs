using UnityEngine;
using Xunit;

public class GameOptionsTests
{
	// The main menu's PLAY on the second game, in debug when asked.
	static void OpenFromMenu( bool debug )
	{
		Harness.Boot( "mainmenu" );
		STATE.DebugModeEnabled = debug;
		Engine.Frames( 5 );
		Harness.Key( KeyCode.DownArrow );
		Harness.Key( KeyCode.Return, 3 );
	}

	[Fact]
	public void OutOfDebugItGoesStraightOnToPlay()
	{
		OpenFromMenu( false );
		Assert.Equal( "test1", Engine.ActiveScene );
		Assert.Contains( "log:snake ready at 160x120", Harness.Log() );
	}

	[Fact]
	public void InDebugItShowsTheGameAndCyclesItsResolutions()
	{
		OpenFromMenu( true );
		Assert.Equal( "gameoptions", Engine.ActiveScene );
		Assert.Contains( "\"Snake (snake)\"", Harness.Gui() );
		Assert.Contains( " ->160,120<-    256,192   ", Harness.Gui() );
		Harness.Key( KeyCode.R );
		Assert.Contains( "   160,120    ->256,192<- ", Harness.Gui() );
		Harness.Press( "Touch to Cycle Resolutions" );
		Assert.Contains( " ->160,120<-    256,192   ", Harness.Gui() );
		Harness.Key( KeyCode.R );
		Harness.Key( KeyCode.Return, 5 );
		Assert.Equal( "test1", Engine.ActiveScene );
		Assert.Contains( "log:snake ready at 256x192", Harness.Log() );
	}

	[Theory]
	[InlineData( "Escape", "mainmenu" )]
	[InlineData( "BACK", "mainmenu" )]
	[InlineData( "PLAY!", "test1" )]
	public void InDebugItLeavesByKeyOrButton( string keyOrButton, string scene )
	{
		OpenFromMenu( true );
		KeyCode k;
		if( System.Enum.TryParse( keyOrButton, out k ) )
			Harness.Key( k );
		else
			Harness.Press( keyOrButton );
		Assert.Equal( scene, Engine.ActiveScene );
	}
}
