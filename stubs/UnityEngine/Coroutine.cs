// Stands in for Unity's Coroutine (the real player is not rebuilt): an IEnumerator run by its MonoBehaviour, at
// once up to its first yield and then once a frame (after Update) when what it yielded is over: null (the next
// frame), WaitForSeconds, a CustomYieldInstruction (WWW), another Coroutine, or a nested IEnumerator.
// It ends with its owner; an exception in it is printed and ends it.
using System;
using System.Collections;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		object wait;
		int since;	// the frame of the last yield
		float until;	// for WaitForSeconds
		internal bool done;

		internal Coroutine( MonoBehaviour owner, IEnumerator routine )
		{
			this.owner = owner;
			this.routine = routine;
			PlayerLoop.coroutines.Add( this );
			Resume();
		}

		internal void Step()
		{
			if( !owner )
				done = true;
			if( !done && Time.frameCount > since && Ready() )
				Resume();
		}

		bool Ready()
		{
			switch( wait )
			{
			case WaitForSeconds _:
				return Time.time >= until;
			case CustomYieldInstruction c:
				return !c.keepWaiting;
			case Coroutine c:
				return c.done;
			default:
				return true;
			}
		}

		void Resume()
		{
			try
			{
				done = !routine.MoveNext();
			}
			catch( Exception e )
			{
				Debug.LogException( e );
				done = true;
			}
			if( done )
				return;
			wait = routine.Current;
			since = Time.frameCount;
			if( wait is WaitForSeconds w )
				until = Time.time + w.seconds;
			else if( wait is IEnumerator nested && !( wait is CustomYieldInstruction ) )
				wait = owner.StartCoroutine( nested );
		}
	}
}
