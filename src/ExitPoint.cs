using UnityEngine;

/// <summary>
/// Where a floor is left (the exit elevator). Employees that leave with a player walk out here.
/// </summary>
public class ExitPoint : MonoBehaviour
{
	public GameController gc;

	public Transform tr;

	public float exitTime = 0.5f;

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
			gc.exitPoint = this;
		}
	}

	/// <summary>
	/// A follower that leaves the floor with its player (already hidden by Disappear) is put at
	/// the exit, where the players also end up.
	/// </summary>
	public void EmployeesExit(Agent agent)
	{
		if (agent == null)
		{
			return;
		}
		agent.tr.position = new Vector3(tr.position.x, tr.position.y, agent.tr.position.z);
	}
}
