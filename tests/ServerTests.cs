using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

// The remote configuration, events, global high scores and promotions, and the server copy of the credits, against stubs/server run on a free loopback port.
public class ServerTests
{
	static void Boot( string scene, ServerProcess server, RuntimePlatform platform = RuntimePlatform.LinuxPlayer )
	{
		Harness.Boot( scene, platform, wwwBase: server.Base );
		Engine.Frames( 20 );
	}

	static string Shown( string game )
	{
		return "\" " + game + " \"";
	}

	// minboot skips the lines up to restart while the boot count is below it; TV reads its own file.
	[Theory]
	[InlineData( RuntimePlatform.LinuxPlayer, "config_151.txt", "minboot:1000\ndisable:dodge\nrestart:\ndisable:snake\n", "Dodge", "Snake" )]
	[InlineData( RuntimePlatform.tvOS, "config_tv.txt", "disable:dodge\n", "Snake", "Dodge" )]
	public void TheRemoteConfigurationIsKeptAndChangesTheGameList( RuntimePlatform platform, string file, string config, string kept, string gone )
	{
		using var server = new ServerProcess( file, config );
		Boot( "mainmenu", server, platform );
		Assert.Equal( config, SETTINGS.GetStoredRemoteConfig() );
		Assert.Contains( Shown( kept ), Harness.Gui() );
		Assert.DoesNotContain( Shown( gone ), Harness.Gui() );
	}

	[Theory]
	[InlineData( "config_tv.txt", "disable:snake\n", "Unable to read remote config file 'https://config.example/settings/config_151.txt'" )]
	[InlineData( "config_151.txt", "<html>disable:snake\n", "Got HTML for Configuration, not using." )]
	public void AMissingOrHtmlConfigurationIsNotUsed( string file, string config, string logged )
	{
		using var server = new ServerProcess( file, config );
		Boot( "mainmenu", server );
		Assert.Contains( logged, Harness.Log() );
		Assert.Equal( "", SETTINGS.GetStoredRemoteConfig() );
		Assert.Contains( Shown( "Snake" ), Harness.Gui() );
	}

	[Fact]
	public void LaunchStatisticsAndNavigationEventsReachTheServer()
	{
		using var server = new ServerProcess();
		Boot( "zeroscene", server );
		Harness.Press( "OPTIONS" );
		Harness.Key( KeyCode.C );
		Assert.True( server.Printed( "event: gameid=kurtmaster2d platform=LinuxPlayer(1280x720x96) builddate=20190511-1819 userid=" ), server.Output );
		Assert.True( server.Printed( "appevent=AppLaunched/lib:test1-standin-1/starts:0/gameovers:0/time:0s/" ), server.Output );
		Assert.True( server.Printed( "appevent=Statistics:dodge:0,0,0,0s/snake:0,0,0,0s" ), server.Output );
		Assert.True( server.Printed( "appevent=OptionsToCredits" ), server.Output );
	}

	[Fact]
	public void TheCreditsSceneShowsTheServerCopy()
	{
		using var server = new ServerProcess();
		Boot( "options", server );
		Harness.Key( KeyCode.C );
		Assert.StartsWith( "ObvovioMaster2D", PlayerPrefs.GetString( credits.s_CreditsKey ) );
		Assert.Contains( "(credits from the server)", Harness.Gui() );
		Assert.Contains( "\"Page 1/3\"", Harness.Gui() );
	}

	[Fact]
	public void TheHighScoreTableSceneReportsChecksShowsAndVisits()
	{
		using var server = new ServerProcess();
		Boot( "TestGlobalHighScoreTable", server );
		var scene = Object.FindObjectOfType<TestGlobalHighScoreTable>();
		Assert.Equal( "No global high score yet!", scene.TextScoreAutomatic.text );

		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo( "de-DE" );		// reported where a comma separates decimals
		scene.CreateRandomHighScore();
		CultureInfo.CurrentCulture = culture;
		Engine.Frames( 5 );
		string score = scene.TextReportedScore.text.Substring( "Reported:".Length );
		Assert.True( server.Printed( "score: gameid=com.example.kurtmaster2d-TestGlobalHighScoreTable " ), server.Output );
		scene.CheckGlobalHighScore();
		Engine.Frames( 5 );
		Assert.StartsWith( "Global High Score:" + score + "\nGlobal High Time:", scene.TextScoreOnDemand.text );
		Assert.EndsWith( "\nGlobal High Extra:This is extra information!", scene.TextScoreOnDemand.text );
		Assert.InRange( float.Parse( scene.TextScoreOnDemand.text.Split( '\n' )[ 1 ].Substring( "Global High Time:".Length ) ), 10f, 200f );
		Assert.StartsWith( "Global High Score:\n[GlobalHighScoreEntry/Score:" + score + "/", scene.TextScoreAutomatic.text );

		scene.VisitAllScoresWebpage();
		Assert.Contains( "OpenURL: https://highscores.example/getallum", Engine.Log );
	}

	// Dodge's colour surface: the pixels of its local best (yellow) and of the global best it was given (cyan).
	static int Pixels( int rgb )
	{
		return Object.FindObjectOfType<PresentationSurface2>().t2d.GetPixels32().Count( p => p.r == ( rgb >> 16 ) && p.g == ( ( rgb >> 8 ) & 255 ) && p.b == ( rgb & 255 ) );
	}

	// The first game over asks the server's best; the second back-reports a better local best, and either way
	// the game is given the best known.
	[Theory]
	[InlineData( 0, true )]
	[InlineData( 100000, false )]
	public void AGamesBestIsBackReportedWhenBetterAndTheBestFedBack( int serverBest, bool backReported )
	{
		using var server = new ServerProcess();
		Boot( "zeroscene", server );
		GlobalHighScoreTable.ReportScore( new GlobalHighScoreEntry( "dodge", serverBest ) );
		Harness.Key( KeyCode.Return );
		for( int round = 0; round < 2; round++ )
		{
			Engine.Hold( KeyCode.LeftControl );
			Engine.Frames( 4 );
			Engine.Release( KeyCode.LeftControl );
			for( int i = 0; i < 6000 && STATE.playing; i++ )
				Engine.Frame();
			Engine.Seconds( 2 );		// the game's wait after its game over
		}
		Assert.Equal( 2, Statistics.GetNumGameOvers( "dodge" ) );
		Assert.True( server.Printed( "GET /getbestx?gameid=com.example.kurtmaster2d-dodge -> 200" ), server.Output );
		Assert.Equal( backReported, server.Printed( "Comment:RetroactivelyReported" ) );
		Assert.Equal( backReported, Pixels( 0x40e0e0 ) == Pixels( 0xe0e040 ) );
	}

	[Theory]
	[InlineData( true )]
	[InlineData( false )]
	public void APromoIsShownAfterTheCountedVisitsOnceAndAcceptedOrDeclined( bool accept )
	{
		using var server = new ServerProcess();
		Boot( "zeroscene", server );
		for( int visit = 1; visit < 10; visit++ )
		{
			Harness.Press( "OPTIONS" );
			Harness.Key( KeyCode.Escape, 20 );
		}
		Harness.Key( KeyCode.Return );
		Assert.Equal( "gameoptions", Engine.ActiveScene );
		Engine.Seconds( 2.5f );
		Assert.Contains( "\"Kurt Master 2D on TV\"", Harness.Gui() );
		Assert.Contains( "\"Play the games on your big screen\\nwith a controller!\"", Harness.Gui() );
		Assert.Contains( Engine.LastGui, c => c.Kind == "Texture" && c.Rect.width > 100 && c.Rect.width == 2 * c.Rect.height );		// promo1.png, 64x32
		Harness.Press( accept ? "Show me" : "No thanks", 20 );
		Assert.Equal( accept ? "mainmenu" : "test1", Engine.ActiveScene );
		Assert.Equal( accept, Engine.Log.Contains( "OpenURL: https://www.promo-site.example/promo1" ) );
		Assert.Equal( 1, PlayerPrefs.GetInt( "HaveSeen_promo1.txt" ) );
		Assert.True( server.Printed( "appevent=PromoDisplayed:promo1.txt" ), server.Output );

		if( !accept )
		{
			Harness.Key( KeyCode.Escape );
			Harness.Key( KeyCode.Q, 20 );
		}
		for( int visit = 1; visit < 3; visit++ )
		{
			Harness.Press( "OPTIONS" );
			Harness.Key( KeyCode.Escape, 20 );
		}
		Harness.Key( KeyCode.Return );
		Assert.Equal( "test1", Engine.ActiveScene );
	}

	[Fact]
	public void ThePromoTestSceneCountsShowsAndDeclinesByKey()
	{
		using var server = new ServerProcess();
		Boot( "ztestonly_promomodules", server );
		Engine.Seconds( 9 );
		Assert.Contains( "Count:10", Engine.UITexts() );
		Assert.Contains( "\"Kurt Master 2D on TV\"", Harness.Gui() );
		Harness.Key( KeyCode.Return );
		Assert.Contains( "Decline", Engine.Log );
		Assert.Equal( 1, PlayerPrefs.GetInt( "HaveSeen_promo1.txt" ) );
	}
}
