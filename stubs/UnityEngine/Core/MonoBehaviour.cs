// Stand-in for Unity's MonoBehaviour: the base of game scripts, with coroutines and Invoke by method name.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class MonoBehaviour : Behaviour
	{
		/// <summary>The coroutines started on this behaviour that may still be running.</summary>
		private List<Coroutine> running = new List<Coroutine>();

		internal override void ResetAsNew()
		{
			base.ResetAsNew();
			running = new List<Coroutine>();
		}

		/// <summary>
		/// Runs the routine at once up to its first yield, then resumes it each frame as its yields allow.
		/// It stops when this object is deactivated or destroyed. On an inactive object nothing starts
		/// and null comes back, as in Unity.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Start(routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = Messages.StartRoutine(this, methodName, value);
			if (routine == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return Start(routine, methodName);
		}

		private Coroutine Start(IEnumerator routine, string methodName)
		{
			if (routine == null)
			{
				Debug.LogError("StartCoroutine: routine is null");
				return null;
			}
			if (destroyed || (gameObject is not null && !gameObject.activeInHierarchy))
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			running.RemoveAll(c => c.finished);
			Coroutine coroutine = new Coroutine(this, routine, methodName);
			running.Add(coroutine);
			EngineHost.coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		/// <summary>Stops the coroutine that was started with this enumerator.</summary>
		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine coroutine in running)
			{
				if (coroutine.routine == routine)
				{
					coroutine.finished = true;
				}
			}
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null && running.Contains(routine))
			{
				routine.finished = true;
			}
		}

		/// <summary>Stops the coroutines that were started by this method name.</summary>
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine coroutine in running)
			{
				if (coroutine.methodName == methodName)
				{
					coroutine.finished = true;
				}
			}
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine coroutine in running)
			{
				coroutine.finished = true;
			}
			running.Clear();
		}

		/// <summary>Calls the method by name after time seconds (scaled game time).</summary>
		public void Invoke(string methodName, float time)
		{
			EngineHost.invokes.Add(new InvokeCall(this, methodName, time, -1f));
		}

		/// <summary>Calls the method by name after time seconds and then every repeatRate seconds.</summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			EngineHost.invokes.Add(new InvokeCall(this, methodName, time, repeatRate));
		}

		public void CancelInvoke()
		{
			foreach (InvokeCall call in EngineHost.invokes)
			{
				if (call.owner == this)
				{
					call.cancelled = true;
				}
			}
		}

		public void CancelInvoke(string methodName)
		{
			foreach (InvokeCall call in EngineHost.invokes)
			{
				if (call.owner == this && call.methodName == methodName)
				{
					call.cancelled = true;
				}
			}
		}

		public bool IsInvoking()
		{
			return EngineHost.invokes.Exists(call => call.owner == this && !call.cancelled);
		}

		public bool IsInvoking(string methodName)
		{
			return EngineHost.invokes.Exists(call => call.owner == this && call.methodName == methodName && !call.cancelled);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	/// <summary>A pending Invoke or InvokeRepeating.</summary>
	internal sealed class InvokeCall
	{
		internal readonly MonoBehaviour owner;
		internal readonly string methodName;
		internal readonly float repeatRate;
		internal double due;
		internal long madeInPass;
		internal bool cancelled;

		internal InvokeCall(MonoBehaviour owner, string methodName, float delay, float repeatRate)
		{
			this.owner = owner;
			this.methodName = methodName;
			this.repeatRate = repeatRate;
			due = Time.timeExact + delay;
			madeInPass = EngineHost.passTick;
		}

		/// <summary>Calls the method if it is due (once per pass at most), then reschedules or retires it.</summary>
		internal void RunIfDue(long pass)
		{
			if (cancelled || madeInPass >= pass || Time.timeExact < due)
			{
				return;
			}
			if (owner.destroyed)
			{
				cancelled = true;
				return;
			}
			if (repeatRate > 0f)
			{
				due += repeatRate;
			}
			else
			{
				cancelled = true;
			}
			if (!Messages.Send(owner, methodName))
			{
				Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + methodName + " couldn't be called.");
			}
		}
	}
}
