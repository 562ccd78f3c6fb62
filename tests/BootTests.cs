using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void BootCountsAndOpensTheMainMenuListingTheGames()
	{
		Harness.Boot( "zeroscene" );
		Engine.Frames( 5 );
		Assert.Equal( "mainmenu", Engine.ActiveScene );
		Assert.Equal( 11, Statistics.BootCount );
		Assert.Contains( "\" Dodge \"", Harness.Gui() );
		Assert.Contains( "\" Snake \"", Harness.Gui() );
	}

	[Fact]
	public void BootStartsTheConfigurationReaderAndIsRefusedSignIn()
	{
		Harness.Boot( "zeroscene" );
		Engine.Frames( 2 );
		Assert.Contains( "Unable to read remote config file 'https://config.example/settings/config_151.txt'", Harness.Log() );
		Assert.Contains( "HighScoreSocial: signed in: False", Harness.Log() );
		Assert.False( Social.localUser.authenticated );
	}
}
