using UnityEngine;

/// <summary>
/// A player camera: follows its player agent, holds the zoom level and the screen shake and
/// bump state, and switches the layers it renders.
/// </summary>
public class CameraScript : MonoBehaviour
{
	public GameController gc;

	public Transform tr;

	public Agent playerAgent;

	public float zoomLevel = 1f;

	public tk2dCamera actualCamera;

	public Camera myCamera;

	public Behaviour lightingSystem;

	// Layers rendered in a level and when only the interface may show.
	public int normalCullingMask = -1;

	public int interfaceCullingMask = 32;

	private int savedCullingMask;

	private bool changedLayers;

	public float interfaceScale = 1f;

	// Half the visible height in world units at zoom level 1.
	public float viewHalfHeight = 5.76f;

	public float shakeTimeLeft;

	public float shakeAmount;

	public float bumpTime;

	public float bumpTimeLeft;

	public float bumpAmount;

	public Vector2 bumpDir;

	public Vector3 basePosition;

	private void Awake()
	{
		gc = GameController.gameController;
		tr = transform;
		if (myCamera == null)
		{
			myCamera = GetComponentInChildren<Camera>();
		}
		basePosition = tr.position;
	}

	private void LateUpdate()
	{
		if (playerAgent != null && playerAgent.tr != null)
		{
			basePosition = new Vector3(playerAgent.tr.position.x, playerAgent.tr.position.y, basePosition.z);
		}
		Vector3 offset = Vector3.zero;
		if (shakeTimeLeft > 0f)
		{
			shakeTimeLeft -= Time.unscaledDeltaTime;
			float shakeAngle = Random.Range(0f, (float)System.Math.PI * 2f);
			float shakeDistance = Random.Range(0f, shakeAmount / 1000f);
			Vector2 shake = new Vector2((float)System.Math.Cos(shakeAngle), Mathf.Sin(shakeAngle)) * shakeDistance;
			offset += new Vector3(shake.x, shake.y, 0f);
			if (shakeTimeLeft <= 0f)
			{
				shakeTimeLeft = 0f;
				shakeAmount = 0f;
			}
		}
		if (bumpTimeLeft > 0f)
		{
			bumpTimeLeft -= Time.unscaledDeltaTime;
			float strength = System.Math.Max(bumpTimeLeft, 0f) / bumpTime * (bumpAmount / 1000f);
			offset += new Vector3(bumpDir.x * strength, bumpDir.y * strength, 0f);
		}
		tr.position = basePosition + offset;
		if (myCamera != null && myCamera.orthographic)
		{
			myCamera.orthographicSize = viewHalfHeight / System.Math.Max(zoomLevel, 0.05f);
		}
	}

	/// <summary>
	/// True when the position is within the part of the world this camera shows.
	/// </summary>
	public bool CanSee(Vector2 pos)
	{
		float halfHeight = viewHalfHeight / System.Math.Max(zoomLevel, 0.05f);
		float halfWidth = halfHeight * 16f / 9f;
		return Mathf.Abs(pos.x - basePosition.x) < halfWidth && Mathf.Abs(pos.y - basePosition.y) < halfHeight;
	}

	/// <summary>
	/// Starts a shake, or extends the running one; the stronger amount wins.
	/// </summary>
	public void StartShake(float time, float amount)
	{
		if (amount > shakeAmount || shakeTimeLeft <= 0f)
		{
			shakeAmount = amount;
		}
		shakeTimeLeft = System.Math.Max(shakeTimeLeft, time);
	}

	public void StartBump(float time, float amount, Vector2 dir)
	{
		bumpTime = System.Math.Max(time, 0.01f);
		bumpTimeLeft = bumpTime;
		bumpAmount = amount;
		bumpDir = dir.normalized;
	}

	/// <summary>
	/// Renders only the interface layer (true) or the whole level (false). The mask in use before
	/// the first change is kept for ChangeLayersBack.
	/// </summary>
	public void ChangeLayers(bool interfaceOnly)
	{
		if (myCamera == null)
		{
			return;
		}
		if (!changedLayers)
		{
			savedCullingMask = myCamera.cullingMask;
			changedLayers = true;
		}
		myCamera.cullingMask = interfaceOnly ? interfaceCullingMask : normalCullingMask;
	}

	public void ChangeLayersBack()
	{
		if (myCamera == null || !changedLayers)
		{
			return;
		}
		myCamera.cullingMask = savedCullingMask;
		changedLayers = false;
	}

	/// <summary>
	/// Scales the player interfaces down when the screen is split between players.
	/// </summary>
	public void ChangeInterfaceSizes()
	{
		interfaceScale = 1f;
		if (gc.splitScreen && gc.fourPlayerMode)
		{
			interfaceScale = 0.5f;
		}
		else if (gc.splitScreen && gc.coopMode)
		{
			interfaceScale = 0.75f;
		}
		MainGUI[] mainGUIs = new MainGUI[] { gc.mainGUI, gc.mainGUI2, gc.mainGUI3, gc.mainGUI4 };
		for (int i = 0; i < mainGUIs.Length; i++)
		{
			if (mainGUIs[i] == null)
			{
				continue;
			}
			Canvas canvas = mainGUIs[i].GetComponent<Canvas>();
			if (canvas != null)
			{
				canvas.scaleFactor = interfaceScale;
			}
		}
	}
}
