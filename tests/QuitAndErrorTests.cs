using UnityEngine;
using Xunit;

public class QuitAndErrorTests
{
	[Theory]
	[InlineData( "Y", true )]
	[InlineData( "Yes", true )]
	[InlineData( "N", false )]
	[InlineData( "Escape", false )]
	[InlineData( "No!", false )]
	public void QuitConfirmQuitsOrGoesBackToTheMenu( string keyOrButton, bool quits )
	{
		Harness.Boot( "quitapp" );
		Engine.Frames( 2 );
		Assert.Contains( "\"Confirm Quit?\"", Harness.Gui() );
		KeyCode k;
		if( System.Enum.TryParse( keyOrButton, out k ) )
			Harness.Key( k );
		else
			Harness.Press( keyOrButton );
		Assert.Equal( quits, Engine.QuitRequested );
		Assert.Equal( quits ? "quitapp" : "mainmenu", Engine.ActiveScene );
	}

	[Fact]
	public void TheCriticalErrorScreenShowsTheMessage()
	{
		criticalerror.errorMessage = "The games library is missing";
		Harness.Boot( "criticalerror" );
		Engine.Frames( 1 );
		Assert.Contains( "\"Critical Error:\\nThe games library is missing\"", Harness.Gui() );
		criticalerror.errorMessage = "unspecified error";
	}
}
