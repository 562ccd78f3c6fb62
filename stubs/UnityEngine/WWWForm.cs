// Stands in for Unity's WWWForm (the real player is not rebuilt): fields sent url-encoded by a WWW POST.
using System.Net;
using System.Text;

namespace UnityEngine
{
	public class WWWForm
	{
		StringBuilder fields = new StringBuilder();

		public void AddField( string fieldName, string value )
		{
			if( fields.Length > 0 )
				fields.Append( '&' );
			fields.Append( WebUtility.UrlEncode( fieldName ) ).Append( '=' ).Append( WebUtility.UrlEncode( value ) );
		}

		public byte[] data { get { return Encoding.UTF8.GetBytes( fields.ToString() ); } }
	}
}
