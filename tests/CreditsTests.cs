using System.Linq;
using UnityEngine;
using Xunit;

public class CreditsTests
{
	[Fact]
	public void ShippedCreditsPageOnwardAndBackAndReadMoreOpensTheAddress()
	{
		Harness.Boot( "options" );
		Harness.Key( KeyCode.C );
		Assert.Contains( "\"Page 1/3\"", Harness.Gui() );
		Assert.Contains( "Programming: Alex Rivers", Harness.Gui() );
		Assert.DoesNotContain( "PREV", Harness.Gui() );

		Harness.Press( "NEXT" );
		Harness.Press( "NEXT" );
		Assert.Contains( "\"Page 3/3\"", Harness.Gui() );
		Assert.Contains( "THANK YOU ALL!!", Harness.Gui() );
		Assert.DoesNotContain( "NEXT", Harness.Gui() );
		Harness.Press( "PREV" );
		Assert.Contains( "Artwork: Sam Ortega and Robin Hale", Harness.Gui() );

		Harness.Press( "READ\nMORE!" );
		Assert.Contains( "OpenURL: http://www.games.example/km2dcredits", Engine.Log );
		Harness.Key( KeyCode.Escape );
		Assert.Equal( "options", Engine.ActiveScene );
	}

	// A kept server copy wins over the shipped one; one too short to be real gives the built-in lines.
	[Theory]
	[InlineData( "Server one///Server two", "Server one", 1 )]
	[InlineData( "short", "Programming: Alex Rivers", 0 )]
	public void AKeptServerCopyIsShownUnlessTooShort( string kept, string shown, int pageLabels )
	{
		Harness.Boot( "options" );
		PlayerPrefs.SetString( credits.s_CreditsKey, kept );
		Harness.Key( KeyCode.C );
		Assert.Contains( shown, Harness.Gui() );
		Assert.Equal( pageLabels, Engine.LastGui.Count( c => c.Text == "Page 1/2" ) );
	}
}
