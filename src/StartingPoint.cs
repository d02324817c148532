using UnityEngine;

/// <summary>
/// Where the players enter a floor (the arrival elevator).
/// </summary>
public class StartingPoint : MonoBehaviour
{
	public GameController gc;

	public Transform tr;

	private void Awake()
	{
		gc = GameController.gameController;
		tr = transform;
	}

	private void OnEnable()
	{
		if (gc == null)
		{
			gc = GameController.gameController;
		}
		if (gc != null)
		{
			gc.startingPoint = this;
		}
	}
}
