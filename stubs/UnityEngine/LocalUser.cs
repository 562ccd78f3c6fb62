// Stands in for Unity's SocialPlatforms.Impl.LocalUser (the real player is not rebuilt): never signs in.
using System;

namespace UnityEngine.SocialPlatforms
{
	public class LocalUser : ILocalUser
	{
		public bool authenticated { get { return false; } }

		public void Authenticate( Action<bool> callback )
		{
			callback?.Invoke( false );
		}
	}
}
