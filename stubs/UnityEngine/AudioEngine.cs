// Stands in for Unity's audio mixer (the real player is not rebuilt): each frame mixes 1/60 s of the playing
// AudioSources and what OnAudioFilterRead adds, at 22050 Hz stereo (the rate SYNTH writes for), and writes it to Engine.AudioOutPath (WAV).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	internal static class AudioEngine
	{
		const int Rate = 22050, Channels = 2, FrameSamples = Rate / 60;
		static Dictionary<Type, MethodInfo> filters = new Dictionary<Type, MethodInfo>();
		static FileStream wav;
		static string wavPath;

		internal static void Reset()
		{
			wav?.Dispose();
			wav = null;
			wavPath = null;
		}

		internal static void Frame()
		{
			float[] mix = new float[ FrameSamples * Channels ];
			foreach( AudioSource src in Object.FindObjectsOfType<AudioSource>() )
			{
				if( src.isPlaying && src.isActiveAndEnabled )
					MixSource( src, mix );
			}
			foreach( MonoBehaviour mb in Object.FindObjectsOfType<MonoBehaviour>() )
			{
				MethodInfo m = Filter( mb.GetType() );
				if( m == null || !mb.isActiveAndEnabled )
					continue;
				float[] data = new float[ mix.Length ];
				try
				{
					m.Invoke( mb, new object[] { data, Channels } );
				}
				catch( TargetInvocationException e )
				{
					Debug.LogException( e.InnerException );
				}
				for( int i = 0; i < mix.Length; i++ )
					mix[ i ] += data[ i ];
			}
			Write( mix );
		}

		static MethodInfo Filter( Type t )
		{
			if( !filters.TryGetValue( t, out MethodInfo m ) )
				filters[ t ] = m = t.GetMethod( "OnAudioFilterRead", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
					null, new[] { typeof( float[] ), typeof( int ) }, null );
			return m;
		}

		static void MixSource( AudioSource src, float[] mix )
		{
			AudioClip c = src.clip;
			double step = src.pitch * c.frequency / Rate;
			for( int i = 0; i < FrameSamples; i++ )
			{
				if( src.position >= c.samples )
				{
					if( !src.loop || c.samples == 0 )
					{
						src.playing = false;
						return;
					}
					src.position %= c.samples;
				}
				int s = (int)src.position * c.channels;
				mix[ i * Channels ] += c.data[ s ] * src.volume;
				mix[ i * Channels + 1 ] += c.data[ s + c.channels - 1 ] * src.volume;
				src.position += step;
			}
		}

		static void Write( float[] mix )
		{
			if( Engine.AudioOutPath != wavPath )
			{
				Reset();
				if( Engine.AudioOutPath == null )
					return;
				wavPath = Engine.AudioOutPath;
				wav = new FileStream( wavPath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite );
				wav.Write( new byte[ 44 ] );
			}
			if( wav == null )
				return;
			var w = new BinaryWriter( wav );
			foreach( float v in mix )
				w.Write( (short)( Math.Clamp( v, -1f, 1f ) * 32767 ) );
			int dataBytes = (int)wav.Length - 44;
			wav.Position = 0;
			w.Write( "RIFF"u8 );
			w.Write( 36 + dataBytes );
			w.Write( "WAVEfmt "u8 );
			w.Write( 16 );
			w.Write( (short)1 );
			w.Write( (short)Channels );
			w.Write( Rate );
			w.Write( Rate * Channels * 2 );
			w.Write( (short)( Channels * 2 ) );
			w.Write( (short)16 );
			w.Write( "data"u8 );
			w.Write( dataBytes );
			wav.Position = wav.Length;
			w.Flush();
		}
	}
}
