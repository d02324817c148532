/*
 * Parses the chunk X-direction field's text as an integer when it is not empty.
 */
using UnityEngine;

public partial class LevelEditor
{
	public void SetDirectionX()
	{
		string text = directionXChunk.text;
		if (text != "")
		{
			int.Parse(text);
		}
	}
}
