// Stands in for Unity's YieldInstruction (the real player is not rebuilt): what a coroutine may wait on.
namespace UnityEngine
{
	public class YieldInstruction
	{
	}
}
