using UnityEngine;

/// <summary>
/// Generator of the streaming world's map. A client entering a building before the map chunks
/// are filled builds the test map for the teleport first.
/// </summary>
public class StreamingGen : MonoBehaviour
{
	public GameController gc;

	public bool filledMapChunksTest;

	private void Awake()
	{
		gc = GameController.gameController;
	}

	/// <summary>
	/// Marks the map chunks as filled so the teleport can set up the chunks around the target
	/// (StreamingWorldController.SetupChunksAroundPosition, called right after).
	/// </summary>
	public void CreateTestTeleportMap()
	{
		if (filledMapChunksTest)
		{
			return;
		}
		gc.loadLevel.allChunksFilled = true;
		filledMapChunksTest = true;
	}
}
