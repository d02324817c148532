using System;
using System.Collections.Generic;

/// <summary>
/// Streaming world save data for the agents of one world chunk, kept when the chunk unloads: per
/// spawn tile (parallel lists), who the agent was and its state.
/// </summary>
[Serializable]
public class WorldDataAgent
{
	public int worldChunkX;

	public int worldChunkY;

	public List<float> posXList = new List<float>();

	public List<float> posYList = new List<float>();

	public List<bool> destroyedList = new List<bool>();

	public List<string> agentName = new List<string>();

	public List<float> health = new List<float>();

	public List<bool> dead = new List<bool>();

	public List<int> startingChunk = new List<int>();

	public List<int> ownerID = new List<int>();

	public List<int> streamingChunkObjectID = new List<int>();
}
