using UnityEngine;
using Xunit;

public class PalmGameTests
{
	[Fact]
	public void TheResolutionWrapsAndIsKeptPerGame()
	{
		Harness.Boot( "zeroscene" );
		PalmGame dodge = dispatcher1.AllEnabledGames[ 0 ], snake = dispatcher1.AllEnabledGames[ 1 ];
		dodge.whichResolution++;
		Assert.Equal( new Vector2( 320, 240 ), dispatcher1.currentgameresolution );
		Assert.Equal( 0, snake.whichResolution );
		dodge.whichResolution++;
		Assert.Equal( 0, dodge.whichResolution );
	}

	[Fact]
	public void TheControlSchemeStartsAtThePreferredOneWrapsBothWaysAndResets()
	{
		Harness.Boot( "zeroscene" );
		PalmGame dodge = dispatcher1.AllEnabledGames[ 0 ], snake = dispatcher1.AllEnabledGames[ 1 ];
		int lr1 = ControlSchemes.allschemes.FindIndex( cs => cs.name == "lr1" );
		Assert.Equal( lr1, dodge.CurrentControlSchemeNo );
		dodge.CurrentControlSchemeNo = 0;
		dodge.CurrentControlSchemeNo--;
		Assert.Equal( ControlSchemes.allschemes.Count - 1, dodge.CurrentControlSchemeNo );
		dodge.CurrentControlSchemeNo++;
		Assert.Equal( 0, dodge.CurrentControlSchemeNo );
		Assert.Equal( "dpad4+1", ControlSchemes.allschemes[ snake.CurrentControlSchemeNo ].name );
		dodge.ResetToPreferredControlScheme();
		Assert.Equal( lr1, dodge.CurrentControlSchemeNo );
	}
}
