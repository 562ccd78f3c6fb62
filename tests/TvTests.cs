using System.Linq;
using UnityEngine;
using Xunit;

// On TV the controller drives the menus (Apple TV numbering: A 14, B 13, Menu 0).
public class TvTests
{
	[Fact]
	public void TheControllersAcceptPlaysFromTheMainMenuAndMenuPausesAndSuspends()
	{
		Harness.Boot( "zeroscene", RuntimePlatform.tvOS );
		Engine.Frames( 5 );
		Assert.Contains( "[controller_button_a]", Harness.Gui() );
		Assert.DoesNotContain( "[t2d_facebook]", Harness.Gui() );
		// attract mode's surface, with its TV correction and dimming quads, is drawn by the GUI alone
		var quads = Object.FindObjectsOfType<MeshRenderer>().Where( r => r.transform.parent == AttractMode.ps.transform ).ToArray();
		Assert.Equal( 3, quads.Length );
		Assert.DoesNotContain( quads, r => r.enabled );
		Harness.Key( KeyCode.JoystickButton14, 10 );
		Assert.Equal( "test1", Engine.ActiveScene );

		Harness.Key( KeyCode.JoystickButton0 );
		Assert.Contains( "\"PLAY!!\"", Harness.Gui() );
		Assert.Contains( "[controller_button_b]", Harness.Gui() );
		Harness.Key( KeyCode.JoystickButton14 );
		Assert.True( STATE.running );
		Engine.Seconds( 0.6f );		// after a resume the game ignores input for half a second
		Harness.Key( KeyCode.JoystickButton0 );
		Harness.Key( KeyCode.JoystickButton0 );
		Assert.Equal( "mainmenu", Engine.ActiveScene );
	}

	[Fact]
	public void TheQuitConfirmTakesBToGoBackAndAToQuit()
	{
		Harness.Boot( "quitapp", RuntimePlatform.tvOS );
		Engine.Frames( 2 );
		Assert.Contains( "\"Yes\"", Harness.Gui() );
		Assert.DoesNotContain( Engine.LastGui, c => c.Kind == "Button" );
		Harness.Key( KeyCode.JoystickButton13 );
		Assert.Equal( "mainmenu", Engine.ActiveScene );
		Harness.Key( KeyCode.Escape );
		Assert.Equal( "quitapp", Engine.ActiveScene );
		Harness.Key( KeyCode.JoystickButton14 );
		Assert.True( Engine.QuitRequested );
	}
}
