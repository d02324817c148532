/*
 * Each frame it reads the nugget count from the session data and rewrites the label only on a
 * change. Starting shownNuggets at -1 forces the first write, even for zero nuggets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the player's nuggets in the unlock shop menus.
/// </summary>
public class NuggetSlot : MonoBehaviour
{
	public GameController gc;
	public GameObject go;
	public Text nuggetText;
	public int shownNuggets = -1;

	private void Awake()
	{
		this.gc = GameController.gameController;
		this.go = base.gameObject;
	}

	private void Update()
	{
		// Does nothing until the controller and its session data exist, leaving the label as it
		// was.
		if (this.gc == null || this.gc.sessionDataBig == null)
		{
			return;
		}
		int nuggets = this.gc.sessionDataBig.nuggets;
		if (nuggets != this.shownNuggets)
		{
			this.shownNuggets = nuggets;
			if (this.nuggetText != null)
			{
				this.nuggetText.text = nuggets.ToString();
			}
		}
	}
}
