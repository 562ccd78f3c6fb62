// Stands in for Unity's WaitForSeconds (the real player is not rebuilt): a coroutine waits this much game time.
namespace UnityEngine
{
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds( float seconds )
		{
			this.seconds = seconds;
		}
	}
}
