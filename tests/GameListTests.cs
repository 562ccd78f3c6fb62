using System.Linq;
using UnityEngine;
using Xunit;

// ProductConfiguration's filtering of the library's games (Dodge and Snake, both enabled by config_local).
public class GameListTests
{
	static string Listed( string remoteConfig, bool enableAll = false, RuntimePlatform platform = RuntimePlatform.LinuxPlayer )
	{
		Harness.Boot( "criticalerror", platform );
		SETTINGS.SaveNewRemoteConfig( remoteConfig );
		ProductConfiguration.SetEnableAndUnlockAllApps( enableAll );
		return string.Join( ",", dispatcher1.AllEnabledGames.Select( g => g.appsku ) );
	}

	[Theory]
	[InlineData( "", "dodge,snake" )]
	[InlineData( "disable:dodge\n", "snake" )]
	[InlineData( "enable:dodge\ndisable:dodge\n", "snake" )]						// enabled twice, disabled once
	[InlineData( "minboot:5\ndisable:dodge\n", "snake" )]							// boot count 10 reaches it
	[InlineData( "minboot:100\ndisable:dodge\nrestart:\ndisable:snake\n", "dodge" )]	// skipped up to restart
	[InlineData( "minboot:6\nminboot:6\ndisable:dodge\n", "dodge,snake" )]			// each minboot spends boots
	public void StoredRemoteConfigurationFiltersTheList( string remoteConfig, string listed )
	{
		Assert.Equal( listed, Listed( remoteConfig ) );
	}

	[Fact]
	public void EnableAllAppsListsDisabledGames()
	{
		Assert.Equal( "dodge,snake", Listed( "disable:dodge\ndisable:snake\n", true ) );
	}

	[Fact]
	public void TheControllerMachineRemovesItsLimitedGames()
	{
		Assert.Equal( "dodge,snake", Listed( "enable:tbb\n", false, RuntimePlatform.tvOS ) );
		Assert.False( ProductConfiguration.CheckSKUEnabled( "tbb" ) );
		Listed( "enable:tbb\n" );
		Assert.True( ProductConfiguration.CheckSKUEnabled( "tbb" ) );
	}
}
