using System;
using System.Collections.Generic;

/// <summary>
/// Streaming world save data for the objects of one world chunk: per spawn tile, whether the
/// object was destroyed.
/// </summary>
[Serializable]
public class WorldDataObject
{
	public int worldChunkX;

	public int worldChunkY;

	public List<float> posXList = new List<float>();

	public List<float> posYList = new List<float>();

	public List<bool> destroyedList = new List<bool>();
}
