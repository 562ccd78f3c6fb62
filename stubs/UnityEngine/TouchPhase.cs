// Stands in for Unity's TouchPhase (the real player is not rebuilt): Unity's names and numbers.
namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
}
