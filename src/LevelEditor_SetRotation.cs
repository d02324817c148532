/*
 * Parses the chunk rotation field's text as an integer when it is not empty.
 */
using UnityEngine;

public partial class LevelEditor
{
	public void SetRotation()
	{
		string text = rotationChunk.text;
		if (text != "")
		{
			int.Parse(text);
		}
	}
}
