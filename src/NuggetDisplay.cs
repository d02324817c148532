using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows how many nuggets the player has, while shopping for unlocks.
/// </summary>
public class NuggetDisplay : MonoBehaviour
{
	public GameController gc;

	public Text nuggetText;

	private int shownNuggets = -1;

	private void Awake()
	{
		gc = GameController.gameController;
	}

	private void Update()
	{
		if (nuggetText == null || gc == null || gc.sessionDataBig == null)
		{
			return;
		}
		int nuggets = gc.sessionDataBig.nuggets;
		if (nuggets != shownNuggets)
		{
			shownNuggets = nuggets;
			nuggetText.text = nuggets.ToString();
		}
	}
}
