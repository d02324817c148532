// Stand-in for Unity's message dispatch: methods such as Update or OnTriggerEnter2D found by name with reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Messages are looked up on the most derived type first, at any access level; the engine's own base classes are not searched.</summary>
	internal static class Messages
	{
		private sealed class Target
		{
			public MethodInfo method;
			public int parameterCount;
		}

		private static readonly Dictionary<(Type, string), Target> cache = new Dictionary<(Type, string), Target>();

		private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		/// <summary>The method of that name on the type or the nearest base type declaring one, taking no argument or one (the one without wins).</summary>
		private static Target Find(Type type, string name)
		{
			if (cache.TryGetValue((type, name), out Target found))
			{
				return found;
			}
			for (Type t = type; t != null && !IsEngineBase(t); t = t.BaseType)
			{
				MethodInfo best = null;
				foreach (MethodInfo m in t.GetMethods(Declared))
				{
					if (m.Name != name || m.IsGenericMethodDefinition)
					{
						continue;
					}
					int count = m.GetParameters().Length;
					if (count == 0)
					{
						best = m;
						break;
					}
					if (count == 1 && best == null)
					{
						best = m;
					}
				}
				if (best != null)
				{
					found = new Target { method = best, parameterCount = best.GetParameters().Length };
					break;
				}
			}
			cache[(type, name)] = found;
			return found;
		}

		private static bool IsEngineBase(Type t)
		{
			return t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Object) || t == typeof(object);
		}

		/// <summary>Calls the named method taking no argument on the target; false when it has none.</summary>
		internal static bool Send(object target, string name)
		{
			Target found = Find(target.GetType(), name);
			if (found == null || found.parameterCount != 0)
			{
				return false;
			}
			Deliver(target, found, null);
			return true;
		}

		/// <summary>Calls the named method on the target, with the argument when the method takes one; false when it has none.</summary>
		internal static bool Send(object target, string name, object arg)
		{
			Target found = Find(target.GetType(), name);
			if (found == null)
			{
				return false;
			}
			Deliver(target, found, found.parameterCount == 0 ? null : new object[] { arg });
			return true;
		}

		/// <summary>
		/// An exception thrown inside is logged and swallowed, as Unity does; a method that returns an
		/// IEnumerator is started as a coroutine.
		/// </summary>
		private static void Deliver(object target, Target found, object[] args)
		{
			object result = Call(target, found.method, args);
			if (result is IEnumerator routine && target is MonoBehaviour behaviour)
			{
				behaviour.StartCoroutine(routine);
			}
		}

		/// <summary>Finds and calls a method by name for StartCoroutine(string); null when there is none.</summary>
		internal static IEnumerator StartRoutine(object target, string name, object arg)
		{
			Target found = Find(target.GetType(), name);
			if (found == null)
			{
				return null;
			}
			return Call(target, found.method, found.parameterCount == 0 ? null : new object[] { arg }) as IEnumerator;
		}

		private static object Call(object target, MethodInfo method, object[] args)
		{
			try
			{
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			catch (ArgumentException e)
			{
				Debug.LogException(e);
			}
			return null;
		}
	}
}
