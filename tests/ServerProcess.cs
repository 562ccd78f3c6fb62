using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

// Runs stubs/server (built beside the tests) as `dotnet server.dll PORT [FOLDER]` on a free loopback port,
// keeps what it prints, and stops it when disposed. Given files (name, text, name, text, ...), it serves only
// those, from a temporary FOLDER.
sealed class ServerProcess : IDisposable
{
	readonly Process process;
	readonly List<string> lines = new List<string>();
	readonly string folder;
	public readonly string Base;

	public ServerProcess( params string[] nameAndText )
	{
		if( nameAndText.Length > 0 )
		{
			folder = Directory.CreateTempSubdirectory( "km2d-www-" ).FullName;
			for( int i = 0; i < nameAndText.Length; i += 2 )
				File.WriteAllText( Path.Combine( folder, nameAndText[ i ] ), nameAndText[ i + 1 ] );
		}
		TcpListener free = new TcpListener( IPAddress.Loopback, 0 );
		free.Start();
		string port = ( (IPEndPoint)free.LocalEndpoint ).Port.ToString();
		free.Stop();
		Base = "http://127.0.0.1:" + port;
		var start = new ProcessStartInfo( "dotnet" ) { RedirectStandardOutput = true };
		start.ArgumentList.Add( Path.Combine( AppContext.BaseDirectory, "server.dll" ) );
		start.ArgumentList.Add( port );
		if( folder != null )
			start.ArgumentList.Add( folder );
		process = new Process { StartInfo = start };
		process.OutputDataReceived += ( s, e ) => { lock( lines ) if( e.Data != null ) lines.Add( e.Data ); };
		process.Start();
		process.BeginOutputReadLine();
		if( !Printed( "server: listening" ) )
			throw new InvalidOperationException( "The server did not start:\n" + Output );
	}

	public string Output
	{
		get { lock( lines ) return string.Join( "\n", lines ); }
	}

	// Whether the server has printed a line holding text (waiting a little, as its output comes in the background).
	public bool Printed( string text )
	{
		for( int i = 0; i < 100; i++, Thread.Sleep( 50 ) )
			lock( lines )
				if( lines.Any( l => l.Contains( text ) ) )
					return true;
		return false;
	}

	public void Dispose()
	{
		process.Kill();
		process.WaitForExit();
		process.Dispose();
		if( folder != null )
			Directory.Delete( folder, true );
	}
}
