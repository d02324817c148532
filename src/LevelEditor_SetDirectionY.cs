/*
 * Parses the chunk Y-direction field's text as an integer when it is not empty.
 */
using UnityEngine;

public partial class LevelEditor
{
	public void SetDirectionY()
	{
		string text = directionYChunk.text;
		if (text != "")
		{
			int.Parse(text);
		}
	}
}
