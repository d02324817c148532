// Stand-in for Unity's Resources: loads the assets the host registered with EngineHost.RegisterResource.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static partial class Resources
	{
		public static Object Load(string path) => EngineHost.FindResource(path);

		public static T Load<T>(string path) where T : Object => EngineHost.FindResource(path) as T;

		/// <summary>Every asset registered at that path or in that folder.</summary>
		public static Object[] LoadAll(string path) => EngineHost.FindResources(path).ToArray();

		public static T[] LoadAll<T>(string path) where T : Object
		{
			List<T> found = new List<T>();
			foreach (Object asset in EngineHost.FindResources(path))
			{
				if (asset is T match)
				{
					found.Add(match);
				}
			}
			return found.ToArray();
		}

		/// <summary>Nothing is held that is not referenced, so this is done at once.</summary>
		public static AsyncOperation UnloadUnusedAssets()
		{
			GC.Collect();
			return new AsyncOperation { isDone = true, progress = 1f };
		}
	}
}
