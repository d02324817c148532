using System;
using UnityEngine;

/// <summary>
/// One player's interface that takes no clicks (health, money, the minimap frame): a canvas
/// shown while a floor runs and hidden on the title screen.
/// </summary>
public class NonClickableGUI : MonoBehaviour
{
	public GameController gc;

	private void Awake()
	{
		this.gc = GameController.gameController;
	}
}
