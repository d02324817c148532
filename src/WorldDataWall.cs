using System;
using System.Collections.Generic;

/// <summary>
/// Streaming world save data for the walls of one world chunk: per wall tile, whether the wall
/// was destroyed.
/// </summary>
[Serializable]
public class WorldDataWall
{
	public int worldChunkX;

	public int worldChunkY;

	public List<float> posXList = new List<float>();

	public List<float> posYList = new List<float>();

	public List<bool> destroyedList = new List<bool>();
}
