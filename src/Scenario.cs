using UnityEngine;

/// <summary>
/// A group of spawners inside a chunk prefab that belong to one scenario. Spawners under it take
/// its scenarioChunk, and its name as their scenarioChoice.
/// </summary>
public class Scenario : MonoBehaviour
{
	public string scenarioChunk = "";
}
