/*
 * Places a highlight box over every chunk tile that has a quest, sized and positioned from the
 * tile's grid position, chunk shape and rotation. Boxes are created under the world-space GUI and
 * tracked in questSelectionBoxes so they can be destroyed later. Any change to a tile's quest is
 * followed by ClearQuests and then SetQuests, which rebuilds every box from the current tile
 * state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class LevelEditor
{
	public void ClearQuest(LevelEditorTile myTile)
	{
		myTile.specificQuest = "";
		// Clearing comes first because SetQuests only adds boxes and never removes them, so
		// skipping it would leave duplicates.
		this.ClearQuests();
		this.SetQuests();
	}

	public void SetQuests()
	{
		using (List<LevelEditorTile>.Enumerator enumerator = this.chunkTiles.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				LevelEditorTile levelEditorTile = enumerator.Current;
				if (levelEditorTile.specificQuest != "")
				{
					int num = (int)levelEditorTile.posX;
					int num2 = (int)levelEditorTile.posY;
					int chunkShape = levelEditorTile.chunkShape;
					int rotation = levelEditorTile.rotation;
					GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.questSelectionBox, this.gc.worldSpaceGUI.transform);
					this.questSelectionBoxes.Add(gameObject);
					// Every box uses scale 16 and a grid step of 10.2, and only shapes 5 and 6
					// change the sprite size. Example: a plain tile at (2, 3) gets a 0.64 by 0.64
					// box at (25.4, 35.6).
					if (chunkShape != 5 && chunkShape != 6)
					{
						gameObject.transform.localScale = new Vector3(16f, 16f);
						gameObject.GetComponent<SpriteRenderer>().size = new Vector2(0.64f, 0.64f);
						gameObject.transform.position = new Vector2(5f + (float)num * 10.2f, 5f + (float)num2 * 10.2f);
					}
					else if (chunkShape == 5)
					{
						// Rotation 0 makes the box tall and any other rotation makes it wide. The
						// centre moves 5.2 further along the longer axis.
						if (rotation == 0)
						{
							gameObject.transform.localScale = new Vector3(16f, 16f);
							gameObject.GetComponent<SpriteRenderer>().size = new Vector2(0.64f, 1.28f);
							gameObject.transform.position = new Vector2(5f + (float)num * 10.2f, 10.2f + (float)num2 * 10.2f);
						}
						else
						{
							gameObject.transform.localScale = new Vector3(16f, 16f);
							gameObject.GetComponent<SpriteRenderer>().size = new Vector2(1.28f, 0.64f);
							gameObject.transform.position = new Vector2(10.2f + (float)num * 10.2f, 5f + (float)num2 * 10.2f);
						}
					}
					else if (chunkShape == 6)
					{
						gameObject.transform.localScale = new Vector3(16f, 16f);
						gameObject.GetComponent<SpriteRenderer>().size = new Vector2(1.28f, 1.28f);
						gameObject.transform.position = new Vector2(10.2f + (float)num * 10.2f, 10.2f + (float)num2 * 10.2f);
					}
				}
			}
		}
	}

	public void ClearQuests()
	{
		foreach (GameObject gameObject in this.questSelectionBoxes)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		this.questSelectionBoxes.Clear();
	}
}
