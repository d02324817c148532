using UnityEngine;

/// <summary>
/// The streaming world's build mode: while an object is being placed, its saved state is not
/// looked up.
/// </summary>
public class BuildMode : MonoBehaviour
{
	public GameController gc;

	public bool buildingObject;

	private void Awake()
	{
		gc = GameController.gameController;
	}
}
