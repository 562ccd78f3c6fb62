// Stands in for Unity's SystemInfo (the real player is not rebuilt): this machine's identity.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public static class SystemInfo
	{
		// Stable for a machine and user, as Unity's is for a device.
		public static string deviceUniqueIdentifier
		{
			get { return Convert.ToHexString( SHA1.HashData( Encoding.UTF8.GetBytes( Environment.MachineName + "/" + Environment.UserName ) ) ).ToLowerInvariant(); }
		}

		public static string deviceModel { get { return Environment.OSVersion.VersionString; } }
	}
}
