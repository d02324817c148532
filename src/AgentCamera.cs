using UnityEngine;

/// <summary>
/// The camera rig of a player agent: eases toward its target agent and gives the world-to-screen
/// cameras used for aiming and for on-screen tests.
/// </summary>
public class AgentCamera : MonoBehaviour
{
	public GameController gc;

	public Transform tr;

	public Agent agent;

	public Agent targetAgent;

	public Camera actualCamera;

	public Camera originalCamera;

	public Vector2 curPosition;

	// Seconds of fast following left, after a jump of the target (a respawn, a possession).
	public float fastLerpTime;

	public float lerpSpeed = 8f;

	public float fastLerpSpeed = 30f;

	private void Awake()
	{
		gc = GameController.gameController;
		tr = transform;
		if (originalCamera == null)
		{
			originalCamera = GetComponentInChildren<Camera>();
		}
		if (actualCamera == null)
		{
			actualCamera = originalCamera;
		}
		curPosition = tr.position;
	}

	/// <summary>
	/// The agent this camera belongs to and follows.
	/// </summary>
	public void SetTarget(Agent myAgent)
	{
		agent = myAgent;
		targetAgent = myAgent;
		if (myAgent != null && myAgent.tr != null)
		{
			curPosition = myAgent.tr.position;
			tr.position = new Vector3(curPosition.x, curPosition.y, tr.position.z);
		}
	}

	/// <summary>
	/// Follows the agent again after following another target, quickly for a moment.
	/// </summary>
	public void RevertTarget(Agent myAgent)
	{
		agent = myAgent;
		targetAgent = myAgent;
		fastLerpTime = 1f;
	}

	private void LateUpdate()
	{
		if (targetAgent == null || targetAgent.tr == null)
		{
			return;
		}
		float speed = lerpSpeed;
		if (fastLerpTime > 0f)
		{
			fastLerpTime -= Time.unscaledDeltaTime;
			speed = fastLerpSpeed;
		}
		Vector2 target = targetAgent.tr.position;
		curPosition += (target - curPosition) * Mathf.Clamp01(speed * Time.unscaledDeltaTime);
		tr.position = new Vector3(curPosition.x, curPosition.y, tr.position.z);
	}
}
