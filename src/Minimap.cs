using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The small (and the big) map: markers for the players and the level's start and end chunks,
/// placed from world positions.
/// </summary>
public class Minimap : MonoBehaviour
{
	public GameController gc;

	public GameObject go;

	public Image startingChunk;

	public Image endingChunk;

	public Image playerMarker;

	public Image playerMarker2;

	public Image playerMarker3;

	public Image playerMarker4;

	// Map units per world unit, and the world point shown at the map's centre.
	public float mapScale = 2f;

	public Vector2 worldCenter = new Vector2(51.2f, 51.2f);

	private Agent[] markerAgents = new Agent[4];

	private void Awake()
	{
		gc = GameController.gameController;
		if (go == null)
		{
			go = gameObject;
		}
	}

	/// <summary>
	/// Shows the marker of the given player colour (1-4) and makes it follow the agent.
	/// </summary>
	public void SetPlayerMarkerActive(Agent agent, int playerColor)
	{
		Image marker = GetMarker(playerColor);
		if (marker == null)
		{
			return;
		}
		markerAgents[playerColor - 1] = agent;
		marker.gameObject.SetActive(true);
		PlaceMarker(marker, agent);
	}

	private Image GetMarker(int playerColor)
	{
		switch (playerColor)
		{
			case 1:
				return playerMarker;
			case 2:
				return playerMarker2;
			case 3:
				return playerMarker3;
			case 4:
				return playerMarker4;
			default:
				return null;
		}
	}

	private void PlaceMarker(Image marker, Agent agent)
	{
		if (agent == null || agent.tr == null)
		{
			return;
		}
		Vector2 mapPos = ((Vector2)agent.tr.position - worldCenter) * mapScale;
		marker.transform.localPosition = new Vector3(mapPos.x, mapPos.y, 0f);
	}

	private void LateUpdate()
	{
		for (int i = 0; i < 4; i++)
		{
			Image marker = GetMarker(i + 1);
			if (marker != null && markerAgents[i] != null && marker.gameObject.activeSelf)
			{
				PlaceMarker(marker, markerAgents[i]);
			}
		}
	}
}
