using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start scene: the "StartScreen" object with its loading text and the prefabs of the shared
/// services it creates (GameResources, ChunkLoad, AudioHandler). Not a console build.
/// </summary>
public static class StartScene
{
	public static void Create()
	{
		GameObject root = Build.Obj("StartScreen", null, false);
		StartScreen startScreen = root.AddComponent<StartScreen>();
		startScreen.consoleVersion = false;
		startScreen.gameResourcesPrefab = Prefabs.gameResources;
		startScreen.chunkLoadPrefab = Prefabs.chunkLoad;
		startScreen.audioHandlerPrefab = Prefabs.audioHandler;
		Canvas canvas = Build.Child<Canvas>(root.transform, "Canvas");
		startScreen.loadText = Build.Label(canvas.transform, "LoadText");
		Build.Deserialize(root);
		root.SetActive(true);
	}
}
