using UnityEngine;
using Xunit;

public class OptionsTests
{
	[Fact]
	public void OptionsCycleAudioAndBackgroundAndLeadToKeyboardCreditsAndTheMenu()
	{
		Harness.Boot( "options" );
		Harness.Press( "AUDIO: MEDIUM" );
		Harness.Press( "AUDIO: HIGH" );
		Assert.Contains( "\"AUDIO: OFF\"", Harness.Gui() );		// past the loudest it wraps to off
		Assert.Equal( AudioVolumeLevel.OFF, SETTINGS.VolumeLevel );

		Harness.Press( "BG COLOR" );
		Harness.Key( KeyCode.B );
		Assert.Equal( 2, SETTINGS.BGColorNo );
		Assert.Equal( ColorSchemes.GetBG(), Camera.main.backgroundColor );
		Assert.DoesNotContain( "TEST P.S.", Harness.Gui() );		// debug only

		Harness.Key( KeyCode.C );
		Assert.Equal( "credits", Engine.ActiveScene );
		Harness.Key( KeyCode.Escape );
		Assert.Equal( "options", Engine.ActiveScene );
		Harness.Press( "KEYBOARD" );
		Assert.Equal( "keycodemapping", Engine.ActiveScene );
		Harness.Press( "CANCEL" );
		Assert.Equal( "options", Engine.ActiveScene );
		Harness.Key( KeyCode.Escape );
		Assert.Equal( "mainmenu", Engine.ActiveScene );
	}

	[Fact]
	public void TouchPlatformsOfferNoKeyboardRemapping()
	{
		Harness.Boot( "options", RuntimePlatform.Android );
		Engine.Frames( 2 );
		Assert.Contains( "\"CREDITS\"", Harness.Gui() );
		Assert.DoesNotContain( "KEYBOARD", Harness.Gui() );
	}

	// U held: after two seconds debug flips; held on to ten, all games are enabled and the menu opens.
	[Fact]
	public void HoldingUTogglesDebugThenAllGamesWhichShowTheTestButtons()
	{
		Harness.Boot( "options" );
		Engine.Hold( KeyCode.U );
		Engine.Seconds( 3 );
		Engine.Release( KeyCode.U );
		Engine.Frames( 2 );
		Assert.True( STATE.DebugModeEnabled );
		Assert.False( ProductConfiguration.EnableAllApps );
		Assert.Contains( "\"TEST P.S.2\"", Harness.Gui() );

		Harness.Press( "TV" );
		Assert.True( configure.Instance.TV );
		Harness.Press( "TV" );
		Assert.False( configure.Instance.TV );

		Engine.Hold( KeyCode.U );
		Engine.Seconds( 10.2f );
		Engine.Release( KeyCode.U );
		Engine.Frames( 2 );
		Assert.True( ProductConfiguration.EnableAllApps );
		Assert.True( STATE.DebugModeEnabled );
		Assert.True( ProductConfiguration.DisplayErrorMessages );
		Assert.Equal( "mainmenu", Engine.ActiveScene );

		Harness.Boot( "options" );
		STATE.DebugModeEnabled = true;
		Engine.Frames( 2 );
		Harness.Press( "TEST P.S." );
		Assert.Equal( "ztestonly_presentation_surface", Engine.ActiveScene );
		Harness.Key( KeyCode.Escape );
		Harness.Press( "TEST P.S.2" );
		Assert.Equal( "ztestonly_presentation_surface2", Engine.ActiveScene );
	}
}
