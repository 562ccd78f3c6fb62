// Stands in for Unity's WWW (the real player is not rebuilt): a real HTTP GET (or POST of a WWWForm) in the
// background. When Engine.WwwBase is set, the URL's path and query go to that base instead of its host.
// Waiting on it (yield return www) holds the frame until the answer comes, so a run does not hang on wall-clock time.
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds( 20 ) };
		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		readonly Task task;
		byte[] bytes;

		public string error { get; private set; }
		public bool isDone { get { return task.IsCompleted; } }
		public string text { get { return isDone && bytes != null ? Encoding.UTF8.GetString( bytes ) : ""; } }
		public Texture2D texture { get { return isDone ? Resources.Png( bytes, "" ) : null; } }

		public override bool keepWaiting { get { return !task.Wait( client.Timeout ); } }

		public WWW( string url ) : this( url, (WWWForm)null )
		{
		}

		public WWW( string url, WWWForm form )
		{
			var request = new HttpRequestMessage( form == null ? HttpMethod.Get : HttpMethod.Post, Target( url ) );
			if( form != null )
				request.Content = new ByteArrayContent( form.data ) { Headers = { { "Content-Type", "application/x-www-form-urlencoded" } } };
			task = Send( request );
		}

		static string Target( string url )
		{
			if( string.IsNullOrEmpty( Engine.WwwBase ) )
				return url;
			return Engine.WwwBase.TrimEnd( '/' ) + new Uri( url ).PathAndQuery;
		}

		async Task Send( HttpRequestMessage request )
		{
			try
			{
				using( HttpResponseMessage response = await client.SendAsync( request, cancel.Token ).ConfigureAwait( false ) )
				{
					bytes = await response.Content.ReadAsByteArrayAsync( cancel.Token ).ConfigureAwait( false );
					if( !response.IsSuccessStatusCode )
						error = string.Format( "{0} {1}", (int)response.StatusCode, response.ReasonPhrase );
				}
			}
			catch( Exception e )
			{
				bytes = null;
				error = e.InnerException?.Message ?? e.Message;
			}
		}

		public static string EscapeURL( string s )
		{
			return System.Net.WebUtility.UrlEncode( s );
		}

		public void Dispose()
		{
			cancel.Cancel();
		}
	}
}
