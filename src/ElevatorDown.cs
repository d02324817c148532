using UnityEngine;

/// <summary>
/// The elevator down to the home base's lower room; the butler bot waits beside it.
/// </summary>
public class ElevatorDown : MonoBehaviour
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
			gc.elevatorDown = this;
		}
	}
}
