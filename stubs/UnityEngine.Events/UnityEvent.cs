// Stand-in for Unity's UnityEngine.Events (UnityEvent, UnityEvent<T0..T3>, UnityAction): runtime listeners only.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
	public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
	public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

	// Keeps the listeners in the order they were added. Invoke calls a snapshot, so listeners
	// added or removed while an invoke runs take effect from the next invoke, as in Unity.
	// [Serializable] (here and on each event class) makes Instantiate give a copy its own list,
	// with listeners on the original's parts pointed at the copy's, like Unity's serialized events.
	[Serializable]
	public abstract partial class UnityEventBase
	{
		internal List<Delegate> calls = new List<Delegate>();

		internal void AddCall(Delegate call)
		{
			if (call != null)
			{
				calls.Add(call);
			}
		}

		// Removes every registration of the same target and method.
		internal void RemoveCall(Delegate call)
		{
			calls.RemoveAll(c => c.Equals(call));
		}

		internal Delegate[] Snapshot()
		{
			return calls.ToArray();
		}

		public void RemoveAllListeners()
		{
			calls.Clear();
		}
	}

	[Serializable]
	public partial class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call)
		{
			AddCall(call);
		}

		public void RemoveListener(UnityAction call)
		{
			RemoveCall(call);
		}

		public void Invoke()
		{
			foreach (Delegate d in Snapshot())
			{
				((UnityAction)d)();
			}
		}
	}

	[Serializable]
	public partial class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call)
		{
			AddCall(call);
		}

		public void RemoveListener(UnityAction<T0> call)
		{
			RemoveCall(call);
		}

		public void Invoke(T0 arg0)
		{
			foreach (Delegate d in Snapshot())
			{
				((UnityAction<T0>)d)(arg0);
			}
		}
	}

	[Serializable]
	public partial class UnityEvent<T0, T1> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1> call)
		{
			AddCall(call);
		}

		public void RemoveListener(UnityAction<T0, T1> call)
		{
			RemoveCall(call);
		}

		public void Invoke(T0 arg0, T1 arg1)
		{
			foreach (Delegate d in Snapshot())
			{
				((UnityAction<T0, T1>)d)(arg0, arg1);
			}
		}
	}

	[Serializable]
	public partial class UnityEvent<T0, T1, T2> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1, T2> call)
		{
			AddCall(call);
		}

		public void RemoveListener(UnityAction<T0, T1, T2> call)
		{
			RemoveCall(call);
		}

		public void Invoke(T0 arg0, T1 arg1, T2 arg2)
		{
			foreach (Delegate d in Snapshot())
			{
				((UnityAction<T0, T1, T2>)d)(arg0, arg1, arg2);
			}
		}
	}

	[Serializable]
	public partial class UnityEvent<T0, T1, T2, T3> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1, T2, T3> call)
		{
			AddCall(call);
		}

		public void RemoveListener(UnityAction<T0, T1, T2, T3> call)
		{
			RemoveCall(call);
		}

		public void Invoke(T0 arg0, T1 arg1, T2 arg2, T3 arg3)
		{
			foreach (Delegate d in Snapshot())
			{
				((UnityAction<T0, T1, T2, T3>)d)(arg0, arg1, arg2, arg3);
			}
		}
	}
}
