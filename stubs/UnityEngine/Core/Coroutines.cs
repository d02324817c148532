// Stand-in for Unity's coroutines: Coroutine and what a coroutine can yield (WaitForSeconds, WaitUntil, AsyncOperation, ...).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class YieldInstruction
	{
	}

	public sealed partial class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed partial class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed partial class WaitForFixedUpdate : YieldInstruction
	{
	}

	/// <summary>A yield that keeps the coroutine waiting while keepWaiting is true (checked once a frame).</summary>
	public abstract partial class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current => null;

		public bool MoveNext() => keepWaiting;

		public virtual void Reset()
		{
		}
	}

	public sealed partial class WaitUntil : CustomYieldInstruction
	{
		private readonly Func<bool> predicate;

		public WaitUntil(Func<bool> predicate)
		{
			this.predicate = predicate;
		}

		public override bool keepWaiting => !predicate();
	}

	public sealed partial class WaitWhile : CustomYieldInstruction
	{
		private readonly Func<bool> predicate;

		public WaitWhile(Func<bool> predicate)
		{
			this.predicate = predicate;
		}

		public override bool keepWaiting => predicate();
	}

	/// <summary>Waits in unscaled time, counted from the first time the coroutine looks at it.</summary>
	public partial class WaitForSecondsRealtime : CustomYieldInstruction
	{
		public float waitTime;
		private double waitUntil = -1.0;

		public WaitForSecondsRealtime(float time)
		{
			waitTime = time;
		}

		public override bool keepWaiting
		{
			get
			{
				if (waitUntil < 0.0)
				{
					waitUntil = Time.realtimeExact + waitTime;
				}
				bool wait = Time.realtimeExact < waitUntil;
				if (!wait)
				{
					Reset();
				}
				return wait;
			}
		}

		public override void Reset()
		{
			waitUntil = -1.0;
		}
	}

	/// <summary>A scene load or other engine work in progress; isDone once it has finished.</summary>
	public partial class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }

		/// <summary>0 to 1; a scene load held by allowSceneActivation = false stops at 0.9.</summary>
		public float progress { get; internal set; }

		public bool allowSceneActivation { get; set; } = true;

		public int priority { get; set; }
	}

	/// <summary>A running coroutine: the enumerator stack (nested IEnumerators on top) and what it waits for.</summary>
	public sealed partial class Coroutine : YieldInstruction
	{
		private enum Wait
		{
			NextFrame,
			Seconds,
			FixedUpdate,
			EndOfFrame,
			OtherCoroutine,
			Operation
		}

		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal readonly string methodName;
		internal bool finished;

		private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		private Wait wait;
		private int yieldFrame;
		private long yieldPass;
		private double resumeAt;
		private Coroutine otherCoroutine;
		private AsyncOperation operation;

		/// <summary>Coroutines that yielded this one; they go on as soon as it ends.</summary>
		private List<Coroutine> waiters;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			this.owner = owner;
			this.routine = routine;
			this.methodName = methodName;
			stack.Push(routine);
		}

		internal enum Pass
		{
			Frame,
			Fixed,
			EndOfFrame
		}

		/// <summary>
		/// Whether this pass resumes the coroutine. A yield made during a pass waits for a later pass,
		/// so "yield return null" always means the next frame.
		/// </summary>
		internal bool IsReady(Pass pass, long passNumber)
		{
			if (finished)
			{
				return false;
			}
			switch (wait)
			{
				case Wait.FixedUpdate:
					return pass == Pass.Fixed && yieldPass < passNumber;
				case Wait.EndOfFrame:
					return pass == Pass.EndOfFrame && yieldPass < passNumber;
			}
			if (pass != Pass.Frame || yieldFrame >= Time.frameCount)
			{
				return false;
			}
			switch (wait)
			{
				case Wait.Seconds:
					return Time.timeExact >= resumeAt;
				case Wait.OtherCoroutine:
					return otherCoroutine.finished;
				case Wait.Operation:
					return operation.isDone;
				default:
					return true;
			}
		}

		/// <summary>Runs the coroutine on to its next wait (or its end). An exception ends it and is logged.</summary>
		internal void Step()
		{
			while (!finished)
			{
				IEnumerator top = stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					finished = true;
					return;
				}
				if (finished)
				{
					return;
				}
				if (!moved)
				{
					stack.Pop();
					if (stack.Count == 0)
					{
						finished = true;
						ResumeWaiters();
					}
					continue;
				}
				object yielded = top.Current;
				if (yielded is IEnumerator nested)
				{
					stack.Push(nested);
					continue;
				}
				if (yielded is Coroutine other && other.finished)
				{
					continue;
				}
				WaitFor(yielded);
				return;
			}
		}

		private void ResumeWaiters()
		{
			if (waiters == null)
			{
				return;
			}
			foreach (Coroutine waiter in waiters)
			{
				if (!waiter.finished && waiter.wait == Wait.OtherCoroutine && waiter.otherCoroutine == this)
				{
					waiter.Step();
				}
			}
			waiters = null;
		}

		private void WaitFor(object yielded)
		{
			yieldFrame = Time.frameCount;
			yieldPass = EngineHost.passTick;
			switch (yielded)
			{
				case WaitForSeconds seconds:
					wait = Wait.Seconds;
					resumeAt = Time.timeExact + seconds.seconds;
					break;
				case WaitForFixedUpdate:
					wait = Wait.FixedUpdate;
					break;
				case WaitForEndOfFrame:
					wait = Wait.EndOfFrame;
					break;
				case Coroutine other:
					wait = Wait.OtherCoroutine;
					otherCoroutine = other;
					other.waiters ??= new List<Coroutine>();
					other.waiters.Add(this);
					break;
				case AsyncOperation op:
					wait = Wait.Operation;
					operation = op;
					break;
				default:
					wait = Wait.NextFrame;
					break;
			}
		}
	}
}
