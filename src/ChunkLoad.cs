using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the chunk prefabs levels are built from: the generated-level chunks, the home base and
/// the tutorial level. Created once from the start screen and kept across scene loads.
/// </summary>
public class ChunkLoad : MonoBehaviour
{
	public List<GameObject> chunkList = new List<GameObject>();

	public GameObject homeBase;

	public GameObject tutorialLevel;

	public void RealAwake()
	{
		Object.DontDestroyOnLoad(base.gameObject);
	}
}
