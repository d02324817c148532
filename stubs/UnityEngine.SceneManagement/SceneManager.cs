// Stand-in for Unity's SceneManager and Scene: loads the builders registered with EngineHost.RegisterScene.
namespace UnityEngine.SceneManagement
{
	public partial struct Scene
	{
		internal Scene(string name, int buildIndex)
		{
			this.name = name;
			this.buildIndex = buildIndex;
		}

		public string name { get; }

		/// <summary>The order in which the scene was registered.</summary>
		public int buildIndex { get; }

		public bool IsValid() => name != null;
	}

	public static partial class SceneManager
	{
		public static Scene GetActiveScene() => EngineHost.activeScene;

		/// <summary>Loads at the end of this frame: every object not kept with DontDestroyOnLoad goes, then the scene is built.</summary>
		public static void LoadScene(string sceneName)
		{
			EngineHost.RequestSceneLoad(sceneName);
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			LoadScene(EngineHost.SceneName(sceneBuildIndex));
		}

		/// <summary>As LoadScene; the operation is done once the scene is built (held at 0.9 while allowSceneActivation is false).</summary>
		public static AsyncOperation LoadSceneAsync(string sceneName) => EngineHost.RequestSceneLoad(sceneName);

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync(EngineHost.SceneName(sceneBuildIndex));
	}
}
