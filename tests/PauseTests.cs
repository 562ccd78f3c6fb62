using System;
using UnityEngine;
using Xunit;

public class PauseTests
{
	static bool Paused
	{
		get { return UnityEngine.Object.FindObjectOfType<Test1Paused>() != null; }
	}

	static void Pause()
	{
		Engine.Seconds( 0.6f );		// after a resume the game ignores input for half a second
		Harness.Key( KeyCode.Escape );
		Assert.True( Paused && !STATE.running );
	}

	static void PlayAndPause()
	{
		Harness.Boot( "test1" );
		Engine.Frames( 3 );
		Engine.Hold( KeyCode.LeftControl );
		Engine.Frames( 4 );
		Engine.Release( KeyCode.LeftControl );
		Pause();
		Assert.True( STATE.playing );
	}

	[Fact]
	public void EscapePausesAndEscapeEnterTheButtonOrALowClickResumeAndQQuitsToTheList()
	{
		Harness.Boot( "test1" );
		Action[] resumes = { () => Harness.Key( KeyCode.Escape ), () => Harness.Key( KeyCode.Return ),
			() => Harness.Press( "RESUME" ), () => { Engine.Click( 100, 700 ); Engine.Frames( 3 ); } };
		foreach( Action resume in resumes )
		{
			Pause();
			Assert.Contains( "\"GAME PAUSED\"", Harness.Gui() );
			resume();
			Assert.True( !Paused && STATE.running );
		}
		Pause();
		Harness.Key( KeyCode.Q );
		Assert.Equal( "mainmenu", Engine.ActiveScene );
	}

	[Fact]
	public void ACheatChosenReachesTheGameAndPlayResumes()
	{
		PlayAndPause();
		Harness.Press( "CHEATS" );
		Harness.Press( "Score +100" );
		Assert.True( !Paused && STATE.running );
		Assert.Contains( "\"SCORE BONUS\"", Harness.Gui() );
	}

	[Fact]
	public void ResetAsksToConfirmThenResetsTheGame()
	{
		PlayAndPause();
		Harness.Press( "RESET" );
		Assert.True( Paused && STATE.playing );
		Harness.Press( "CONFIRM" );
		Engine.Seconds( 0.6f );
		Assert.True( !Paused && STATE.running && !STATE.playing );
	}

	[Fact]
	public void AudioStepsTheLevelAndSuspendGoesToTheMainMenu()
	{
		Harness.Boot( "test1" );
		Pause();
		AudioVolumeLevel level = SETTINGS.VolumeLevel;
		Harness.Press( "AUDIO" );
		Assert.Equal( level + 1, SETTINGS.VolumeLevel );
		Assert.Contains( "AUDIO:\\n" + ( level + 1 ), Harness.Gui() );
		Harness.Press( "SUSPEND" );
		Assert.Equal( "mainmenu", Engine.ActiveScene );
	}
}
