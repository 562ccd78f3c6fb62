using System;
using System.Diagnostics;
using System.IO;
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

	// The built player, run from a copy of its files without libtest1.so, boots to the critical error screen.
	[Fact]
	public void WithoutTheGamesLibraryTheBootEndsOnTheCriticalErrorScreen()
	{
		string folder = Directory.CreateTempSubdirectory( "km2d-nolib-" ).FullName;
		try
		{
			foreach( string name in new[] { "player.dll", "player.deps.json", "player.runtimeconfig.json", "Assembly-CSharp.dll", "UnityEngine.dll" } )
				File.Copy( Path.Combine( AppContext.BaseDirectory, name ), Path.Combine( folder, name ) );
			var start = new ProcessStartInfo( "dotnet", "player.dll" )
			{
				WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
			};
			start.Environment[ "UNITY_PLAYERPREFS" ] = Path.Combine( folder, "playerprefs.txt" );
			using Process player = Process.Start( start );
			player.StandardInput.Write( "frames 10\ngui\nscene\n" );
			player.StandardInput.Close();
			string output = player.StandardOutput.ReadToEnd() + player.StandardError.ReadToEnd();
			player.WaitForExit();
			Assert.Contains( "\"Critical Error:\\nUnable to load shared library 'test1'", output );
			Assert.EndsWith( "criticalerror", output.TrimEnd() );
			Assert.DoesNotContain( "Exception", output );
		}
		finally
		{
			Directory.Delete( folder, true );
		}
	}
}
