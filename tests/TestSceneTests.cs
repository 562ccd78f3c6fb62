using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class TestSceneTests
{
	static string wav;

	// From the next frame on, the audio mix goes to a WAV file.
	internal static void Record()
	{
		wav = Path.Combine( Path.GetTempPath(), "km2d-test-" + Guid.NewGuid().ToString( "N" ) + ".wav" );
		Engine.AudioOutPath = wav;
	}

	// The left channel of what was recorded; the recording stops.
	internal static short[] Recorded()
	{
		byte[] b;
		using( var f = new FileStream( wav, FileMode.Open, FileAccess.Read, FileShare.ReadWrite ) )
		{
			b = new byte[ f.Length ];
			f.ReadExactly( b );
		}
		Engine.AudioOutPath = null;
		Engine.Frame();
		File.Delete( wav );
		return Enumerable.Range( 0, ( b.Length - 44 ) / 4 ).Select( i => BitConverter.ToInt16( b, 44 + i * 4 ) ).ToArray();
	}

	// Where clicks start: sound after 200 silent samples.
	internal static List<int> ClickStarts( short[] left )
	{
		var starts = new List<int>();
		for( int i = 0, quiet = 200; i < left.Length; i++ )
		{
			if( left[ i ] != 0 && quiet >= 200 )
				starts.Add( i );
			quiet = left[ i ] == 0 ? quiet + 1 : 0;
		}
		return starts;
	}

	// A rate of N: clicks 22050/N/2 .. 22050/N samples apart at the 22050 Hz mix, N to 2N a second.
	[Fact]
	public void SynthClicksComeAtTheAskedRateAndZeroStopsThem()
	{
		Harness.Boot( "ztestonly_synth_click_1" );
		Record();
		var scene = Object.FindObjectOfType<ztestonly_synth_click_1>();
		Engine.Seconds( 2 );
		scene.ClickerCount = 20;
		Engine.Seconds( 2 );
		scene.ClickerCount = 0;
		Engine.Seconds( 1 );
		List<int> starts = ClickStarts( Recorded() );

		int[] gaps = starts.Zip( starts.Skip( 1 ), ( a, b ) => b - a ).ToArray();
		int[] slow = gaps.Where( ( g, i ) => starts[ i + 1 ] < 44100 ).ToArray();
		int[] fast = gaps.Where( ( g, i ) => starts[ i ] > 45000 && starts[ i + 1 ] < 88200 ).ToArray();
		Assert.InRange( slow.Length, 9, 20 );
		Assert.All( slow, g => Assert.InRange( g, 2205, 4412 ) );
		Assert.InRange( fast.Length, 35, 80 );
		Assert.All( fast, g => Assert.InRange( g, 551, 1104 ) );
		Assert.DoesNotContain( starts, s => s > 88200 + 1104 );
	}

	[Fact]
	public void TextModeSurfaceShowsEightyByTwentyFiveColouredCharactersFromItsData()
	{
		Harness.Boot( "ztestonly_text_mode_surface" );
		Engine.Frames( 2 );
		var tms = Object.FindObjectOfType<TextModeSurface>();
		byte[] data = ( (TextModeSurfaceInfo)typeof( TextModeSurface ).GetField( "tmsi", BindingFlags.NonPublic | BindingFlags.Instance ).GetValue( tms ) ).data;
		MeshFilter[] meshes = Object.FindObjectsOfType<MeshFilter>().OrderBy( m => m.transform.localPosition.z ).ToArray();
		Vector2[] uv = meshes[ 0 ].mesh.uv;
		Color[] fg = meshes[ 0 ].mesh.colors, bg = meshes[ 1 ].mesh.colors;
		Assert.Equal( 80 * 25 * 4, uv.Length );
		var fgOf = new Dictionary<int, Color>();
		var bgOf = new Dictionary<int, Color>();
		for( int i = 0; i < 80 * 25; i++ )
		{
			int column = (int)Math.Round( ( uv[ 4 * i ].x * 256 - 10 ) / 10 ), row = (int)Math.Round( ( 246 - uv[ 4 * i ].y * 256 ) / 18 );
			Assert.Equal( data[ 2 * i ], row * 24 + column );
			Assert.Equal( fgOf.GetValueOrDefault( data[ 2 * i + 1 ] & 15, fg[ 4 * i ] ), fg[ 4 * i + 3 ] );
			Assert.Equal( bgOf.GetValueOrDefault( data[ 2 * i + 1 ] >> 4, bg[ 4 * i ] ), bg[ 4 * i + 3 ] );
			fgOf[ data[ 2 * i + 1 ] & 15 ] = fg[ 4 * i ];
			bgOf[ data[ 2 * i + 1 ] >> 4 ] = bg[ 4 * i ];
		}
		Assert.Equal( 16, fgOf.Values.Distinct().Count() );
		Assert.Equal( 16, bgOf.Values.Distinct().Count() );
		Assert.Equal( new Color( 1, 1, 1 ), fgOf[ 15 ] );
	}

	static Color32[] Pixels()
	{
		return Object.FindObjectsOfType<Renderer>().Select( r => r.material.mainTexture as Texture2D ).Where( t => t != null )
			.SelectMany( t => t.GetPixels32() ).ToArray();
	}

	static int ChangedOverAFrame()
	{
		Color32[] before = Pixels();
		Engine.Frame();
		return Pixels().Where( ( p, i ) => !p.Equals( before[ i ] ) ).Count();
	}

	[Theory]
	[InlineData( "ztestonly_presentation_surface", "PresentationSurface1" )]
	[InlineData( "ztestonly_presentation_surface2", "PresentationSurface2" )]
	public void PresentationSurfaceSizesCycleByALeftClickAndEscapeGoesToOptions( string scene, string surface )
	{
		Harness.Boot( scene );
		Engine.Frames( 2 );
		Assert.Contains( "\"512 x 256\"", Harness.Gui() );
		Engine.Click( 100, 300 );
		Engine.Frames( 2 );
		Assert.Contains( "\"160 x 160\"", Harness.Gui() );
		PresentationSurfaceBase ps = Object.FindObjectsOfType<PresentationSurfaceBase>().Single();
		Assert.Equal( surface + ".Create(160,160);", ps.name );
		Harness.Key( KeyCode.Escape );
		Assert.Equal( "options", Engine.ActiveScene );
	}

	// Right clicks step the 8-bit surface's updates: a few pixels a frame, all of them, the two diagonals.
	[Fact]
	public void PresentationSurfaceUpdateKindsStepByARightClick()
	{
		Harness.Boot( "ztestonly_presentation_surface" );
		Engine.Frames( 2 );
		Assert.InRange( ChangedOverAFrame(), 1, 19 );
		Engine.Click( 1000, 300 );
		Engine.Frame();
		Assert.InRange( ChangedOverAFrame(), 100000, 512 * 256 );
		Engine.Click( 1000, 300 );
		Engine.Frames( 2 );
		Assert.InRange( Pixels().Count( p => p.r > 0 ), 1, 2 * 512 );
		Engine.Click( 1000, 300 );
		Engine.Frames( 2 );
		Assert.InRange( ChangedOverAFrame(), 1, 19 );
	}

	[Fact]
	public void InteropListsTheLibraryVersionItsGamesAndTheEnabledCountAndEchoesClicks()
	{
		Harness.Boot( "ztestonly_interop" );
		Engine.Frames( 6 );
		Engine.Click( 100, 100 );
		Engine.Frames( 2 );
		string text = string.Join( "\n", Engine.UITexts() );
		Assert.Contains( "version:test1-standin-1\nmaxgames:2\n-> parsed as 2\n", text );
		Assert.Contains( "appname:Dodge;", text );
		Assert.Contains( "appname:Snake;", text );
		Assert.Contains( "d1.ag.count=2\ntap:(100,620);", text );
	}
}
