using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class KeyboardMappingTests
{
	// Dodge's paddle (green, low on its colour surface): the mean column of its pixels.
	static double PaddleX()
	{
		Texture2D t = Object.FindObjectOfType<PresentationSurface2>().t2d;
		Color32[] px = t.GetPixels32();
		return Enumerable.Range( 50 * t.width, px.Length - 50 * t.width )
			.Where( i => px[ i ].r == 0x40 && px[ i ].g == 0xe0 && px[ i ].b == 0x40 ).Average( i => i % t.width );
	}

	[Fact]
	public void PresetsCycleAndASavedMappingIsKeptAndMovesTheGameAtTheNextStart()
	{
		Harness.Boot( "options" );
		Harness.Key( KeyCode.K );
		var lefts = new HashSet<string>();
		for( int i = 0; i < 3; i++ )
		{
			Harness.Press( "CYCLE THROUGH" );
			lefts.Add( Engine.LastGui.First( c => c.Kind == "Button" && c.Rect.x < 200 ).Text );
		}
		Assert.Equal( new[] { "A", "J", "LeftArrow" }, lefts.OrderBy( s => s ) );
		while( keycodemapping.kcLeft != KeyCode.LeftArrow )
			Harness.Press( "CYCLE THROUGH" );

		Harness.Press( "LeftArrow" );
		Assert.Contains( "Tap a new key to change mapping", Harness.Gui() );
		Assert.DoesNotContain( "SAVE", Harness.Gui() );
		Harness.Key( KeyCode.P );
		Harness.Press( "RightArrow" );
		Harness.Key( KeyCode.Escape );		// cancels the pick only
		Assert.Equal( "keycodemapping", Engine.ActiveScene );
		Assert.Contains( "\"RightArrow\"", Harness.Gui() );
		Harness.Press( "SAVE" );
		Assert.Equal( "options", Engine.ActiveScene );
		Assert.Equal( (int)KeyCode.P, PlayerPrefs.GetInt( "kcLeft" ) );

		keycodemapping.kcLeft = KeyCode.None;		// a new start: the same PlayerPrefs, nothing in memory
		Engine.Boot( "zeroscene" );
		Engine.Frames( 5 );
		Harness.Key( KeyCode.Return, 10 );
		Assert.Equal( "test1", Engine.ActiveScene );
		Engine.Type( "x" );
		Engine.Frames( 10 );
		double x = PaddleX();
		Engine.Hold( KeyCode.LeftArrow );
		Engine.Frames( 20 );
		Engine.Release( KeyCode.LeftArrow );
		Assert.Equal( x, PaddleX() );
		Engine.Hold( KeyCode.P );
		Engine.Frames( 20 );
		Engine.Release( KeyCode.P );
		Assert.True( PaddleX() < x - 20 );
	}

	[Fact]
	public void CancelDropsAPickThenLeavesWithoutSaving()
	{
		Harness.Boot( "options" );
		Harness.Key( KeyCode.K );
		Harness.Press( "UpArrow" );
		Harness.Press( "CANCEL" );
		Assert.Equal( "keycodemapping", Engine.ActiveScene );
		Harness.Press( "UpArrow" );
		Harness.Key( KeyCode.W );
		Assert.Contains( "\"W\"", Harness.Gui() );
		Harness.Press( "CANCEL" );
		Assert.Equal( "options", Engine.ActiveScene );
		Assert.Equal( -1, PlayerPrefs.GetInt( "kcUp", -1 ) );
	}
}
