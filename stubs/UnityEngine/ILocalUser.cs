// Stands in for Unity's SocialPlatforms.ILocalUser (the real player is not rebuilt).
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate( Action<bool> callback );
	}
}
