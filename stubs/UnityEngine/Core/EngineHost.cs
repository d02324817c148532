// Stand-in for the Unity player loop: the host drives frames and registers scenes, prefabs and resources.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static partial class EngineHost
	{
		/// <summary>Simulated unscaled seconds per frame.</summary>
		public static float frameDeltaTime = 1f / 60f;

		/// <summary>Set by Application.Quit.</summary>
		public static bool quitRequested;

		/// <summary>Raised after FixedUpdate and the WaitForFixedUpdate coroutines on each fixed step (2D physics).</summary>
		internal static event Action fixedStep;

		/// <summary>Raised after LateUpdate and the WaitForEndOfFrame coroutines (per-frame ticks of other parts).</summary>
		internal static event Action endOfFrame;

		/// <summary>Raised by Reset, for other parts to drop their own per-run state.</summary>
		internal static event Action resetting;

		/// <summary>Every GameObject not yet destroyed (destroyed ones leave at the end of the frame), in creation order.</summary>
		internal static readonly List<GameObject> gameObjects = new List<GameObject>();

		/// <summary>Every Behaviour on a GameObject, in creation order; the Update order.</summary>
		internal static readonly List<Behaviour> behaviours = new List<Behaviour>();

		/// <summary>Behaviours that became enabled and active and have not had Start yet.</summary>
		internal static readonly List<Behaviour> pendingStart = new List<Behaviour>();

		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<InvokeCall> invokes = new List<InvokeCall>();

		/// <summary>Counts the passes over coroutines and invokes; a wait set during a pass is served by a later one.</summary>
		internal static long passTick;

		private static readonly List<Object> destroyQueue = new List<Object>();
		private static readonly List<(Object target, double due)> timedDestroys = new List<(Object target, double due)>();

		private static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
		private static readonly List<string> sceneOrder = new List<string>();
		private static string pendingScene;
		private static AsyncOperation pendingSceneOperation;
		internal static Scene activeScene;

		private static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();

		/// <summary>Registers a scene by name; its build index is the order of registration. The builder makes the scene's objects.</summary>
		public static void RegisterScene(string sceneName, Action build)
		{
			if (!sceneBuilders.ContainsKey(sceneName))
			{
				sceneOrder.Add(sceneName);
			}
			sceneBuilders[sceneName] = build;
		}

		/// <summary>
		/// What loading a scene does to its root objects, built inactive: all are active first, then
		/// their behaviours get Awake and OnEnable, root by root in the order given.
		/// </summary>
		public static void ActivateSceneRoots(params GameObject[] roots)
		{
			foreach (GameObject root in roots)
			{
				root.SetActiveQuietly(true);
			}
			foreach (GameObject root in roots)
			{
				RefreshSubtree(root.transform);
			}
		}

		/// <summary>Host start: builds that scene now.</summary>
		public static void LoadFirstScene(string sceneName)
		{
			if (!sceneBuilders.ContainsKey(sceneName))
			{
				throw new ArgumentException("Scene '" + sceneName + "' is not registered.");
			}
			BuildScene(sceneName);
		}

		/// <summary>
		/// A prefab: an object that is never active, is not found by Find or FindObjectsOfType and
		/// survives scene loads; Instantiate makes live copies. Components added to it (or to objects
		/// parented under it) wait for Awake until they are copied.
		/// </summary>
		public static GameObject CreatePrefab(string name, Transform parent = null)
		{
			GameObject prefab = new GameObject(name);
			prefab.isPrefabAsset = true;
			if (parent is not null)
			{
				prefab.transform.SetParent(parent, false);
			}
			return prefab;
		}

		/// <summary>What Resources.Load finds under that path.</summary>
		public static void RegisterResource(string path, Object asset)
		{
			resources[path] = asset;
		}

		internal static Object FindResource(string path)
		{
			return resources.TryGetValue(path, out Object asset) ? asset : null;
		}

		internal static List<Object> FindResources(string folder)
		{
			List<Object> found = new List<Object>();
			foreach (KeyValuePair<string, Object> entry in resources)
			{
				if (folder.Length == 0 || entry.Key == folder || entry.Key.StartsWith(folder.TrimEnd('/') + "/"))
				{
					found.Add(entry.Value);
				}
			}
			return found;
		}

		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++)
			{
				Frame();
			}
		}

		/// <summary>One frame, in the order of the Unity player loop.</summary>
		public static void Frame()
		{
			Time.BeginFrame(frameDeltaTime);
			Input.BeginFrame();
			RunStarts();
			while (Time.BeginFixedStep())
			{
				try
				{
					CallOnStarted("FixedUpdate");
					ResumeCoroutines(Coroutine.Pass.Fixed);
					Raise(fixedStep);
				}
				finally
				{
					Time.EndFixedStep();
				}
			}
			CallOnStarted("Update");
			RunInvokes();
			ResumeCoroutines(Coroutine.Pass.Frame);
			CallOnStarted("LateUpdate");
			ResumeCoroutines(Coroutine.Pass.EndOfFrame);
			Raise(endOfFrame);
			RunDestroys();
			RunSceneLoad();
		}

		/// <summary>Start for behaviours enabled since the last frame, including any that those Starts create.</summary>
		private static void RunStarts()
		{
			while (pendingStart.Count > 0)
			{
				Behaviour[] batch = pendingStart.ToArray();
				pendingStart.Clear();
				foreach (Behaviour behaviour in batch)
				{
					if (behaviour.live && !behaviour.started && !behaviour.destroyed)
					{
						behaviour.started = true;
						Messages.Send(behaviour, "Start");
					}
				}
			}
		}

		/// <summary>The message on every enabled behaviour of an active object that has had its Start.</summary>
		private static void CallOnStarted(string message)
		{
			int count = behaviours.Count;
			for (int i = 0; i < count; i++)
			{
				Behaviour behaviour = behaviours[i];
				if (behaviour.live && behaviour.started && !behaviour.destroyed)
				{
					Messages.Send(behaviour, message);
				}
			}
		}

		private static void RunInvokes()
		{
			long pass = ++passTick;
			int count = invokes.Count;
			for (int i = 0; i < count; i++)
			{
				invokes[i].RunIfDue(pass);
			}
		}

		private static void ResumeCoroutines(Coroutine.Pass pass)
		{
			long passNumber = ++passTick;
			int count = coroutines.Count;
			for (int i = 0; i < count; i++)
			{
				Coroutine coroutine = coroutines[i];
				if (coroutine.IsReady(pass, passNumber))
				{
					coroutine.Step();
				}
			}
		}

		private static void Raise(Action handlers)
		{
			if (handlers == null)
			{
				return;
			}
			foreach (Action handler in handlers.GetInvocationList())
			{
				try
				{
					handler();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}
		}

		internal static void QueueDestroy(Object target, float delay)
		{
			if (delay > 0f)
			{
				timedDestroys.Add((target, Time.timeExact + delay));
			}
			else if (!target.destroyPending)
			{
				target.destroyPending = true;
				destroyQueue.Add(target);
			}
		}

		/// <summary>Step 7: the objects destroyed this frame (and those whose delay ran out) go now.</summary>
		private static void RunDestroys()
		{
			for (int i = timedDestroys.Count - 1; i >= 0; i--)
			{
				if (Time.timeExact >= timedDestroys[i].due)
				{
					QueueDestroy(timedDestroys[i].target, 0f);
					timedDestroys.RemoveAt(i);
				}
			}
			while (destroyQueue.Count > 0)
			{
				Object[] batch = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object target in batch)
				{
					DestroyNow(target);
				}
			}
			Compact();
		}

		/// <summary>Drops destroyed objects and finished coroutines and invokes from the lists.</summary>
		private static void Compact()
		{
			gameObjects.RemoveAll(go => go.destroyed);
			behaviours.RemoveAll(behaviour => behaviour.destroyed);
			coroutines.RemoveAll(coroutine => coroutine.finished);
			invokes.RemoveAll(call => call.cancelled);
		}

		/// <summary>
		/// Destroys at once: a GameObject with everything below it (OnDisable, then OnDestroy for those
		/// that had Awake, coroutines and invokes stopped), or a single component.
		/// </summary>
		internal static void DestroyNow(Object target)
		{
			if (target is null || target.destroyed)
			{
				return;
			}
			switch (target)
			{
				case GameObject go:
					DestroyGameObject(go);
					break;
				case Transform:
					Debug.LogError("Destroying the transform component of '" + target.name + "' is not allowed; destroy the game object instead.");
					target.destroyPending = false;
					break;
				case Component component:
					DestroyComponents(new List<Component> { component });
					component.gameObject?.components.Remove(component);
					break;
				default:
					target.destroyed = true;
					break;
			}
		}

		private static void DestroyGameObject(GameObject go)
		{
			List<Component> parts = new List<Component>();
			List<GameObject> objects = new List<GameObject>();
			foreach (Transform t in Subtree(go.transform))
			{
				objects.Add(t.gameObject);
				parts.AddRange(t.gameObject.components);
			}
			go.transform.parent?.RemoveChild(go.transform);
			DestroyComponents(parts);
			foreach (GameObject part in objects)
			{
				part.destroyed = true;
			}
		}

		private static void DestroyComponents(List<Component> parts)
		{
			foreach (Component part in parts)
			{
				if (part is Behaviour behaviour && behaviour.live)
				{
					behaviour.live = false;
					Messages.Send(behaviour, "OnDisable");
				}
			}
			foreach (Component part in parts)
			{
				if (part is Behaviour behaviour && behaviour.awoken)
				{
					Messages.Send(behaviour, "OnDestroy");
				}
				if (part is MonoBehaviour script)
				{
					script.StopAllCoroutines();
					script.CancelInvoke();
				}
				part.destroyed = true;
			}
		}

		/// <summary>The transform and everything below it, parents before children.</summary>
		internal static List<Transform> Subtree(Transform top)
		{
			List<Transform> all = new List<Transform> { top };
			for (int i = 0; i < all.Count; i++)
			{
				foreach (Transform child in all[i])
				{
					all.Add(child);
				}
			}
			return all;
		}

		/// <summary>After an object's active state or parent changed: every behaviour below it catches up.</summary>
		internal static void RefreshSubtree(Transform top)
		{
			foreach (Transform t in Subtree(top))
			{
				foreach (Component component in t.gameObject.components.ToArray())
				{
					if (component is Behaviour behaviour)
					{
						behaviour.RefreshLive();
					}
				}
			}
		}

		internal static int SceneIndex(string sceneName) => sceneOrder.IndexOf(sceneName);

		internal static string SceneName(int buildIndex) => buildIndex >= 0 && buildIndex < sceneOrder.Count ? sceneOrder[buildIndex] : null;

		/// <summary>Queues a scene load for the end of the frame; a later request in the same frame wins.</summary>
		internal static AsyncOperation RequestSceneLoad(string sceneName)
		{
			if (sceneName == null || !sceneBuilders.ContainsKey(sceneName))
			{
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			pendingScene = sceneName;
			pendingSceneOperation = new AsyncOperation();
			return pendingSceneOperation;
		}

		/// <summary>Step 8: drops every top-level object not kept with DontDestroyOnLoad, then builds the new scene.</summary>
		private static void RunSceneLoad()
		{
			if (pendingScene == null)
			{
				return;
			}
			AsyncOperation operation = pendingSceneOperation;
			if (!operation.allowSceneActivation)
			{
				operation.progress = 0.9f;
				return;
			}
			string sceneName = pendingScene;
			pendingScene = null;
			pendingSceneOperation = null;
			foreach (GameObject go in gameObjects.ToArray())
			{
				if (!go.destroyed && go.transform.parent is null && !go.isPrefabAsset && !go.keptOnLoad)
				{
					DestroyNow(go);
				}
			}
			Compact();
			BuildScene(sceneName);
			operation.progress = 1f;
			operation.isDone = true;
		}

		private static void BuildScene(string sceneName)
		{
			activeScene = new Scene(sceneName, SceneIndex(sceneName));
			try
			{
				sceneBuilders[sceneName]();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}

		/// <summary>
		/// For tests: every object goes (without messages), scenes and resources are forgotten, and
		/// Time, Input, Screen and the PlayerPrefs cache start over.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in gameObjects)
			{
				foreach (Component component in go.components)
				{
					component.destroyed = true;
				}
				go.destroyed = true;
			}
			foreach (Coroutine coroutine in coroutines)
			{
				coroutine.finished = true;
			}
			gameObjects.Clear();
			behaviours.Clear();
			pendingStart.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroyQueue.Clear();
			timedDestroys.Clear();
			sceneBuilders.Clear();
			sceneOrder.Clear();
			pendingScene = null;
			pendingSceneOperation = null;
			activeScene = default;
			resources.Clear();
			quitRequested = false;
			frameDeltaTime = 1f / 60f;
			Time.Reset();
			Input.Reset();
			Screen.Reset();
			PlayerPrefs.ForgetCache();
			Raise(resetting);
		}
	}
}
