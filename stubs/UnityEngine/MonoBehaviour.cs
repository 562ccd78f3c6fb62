// Stands in for Unity's MonoBehaviour (the real player is not rebuilt): a script component. PlayerLoop calls its
// Awake, Start, Update, OnGUI and OnDestroy, and steps the coroutines started here.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal int guiDepth;	// GUI.depth at the end of its last OnGUI

		public Coroutine StartCoroutine( IEnumerator routine )
		{
			return new Coroutine( this, routine );
		}

		internal override void CopyFrom( Component source )
		{
			base.CopyFrom( source );
			started = false;
		}
	}
}
