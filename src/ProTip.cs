using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The loading screen: a bar filled to loadAmount and a tip, hidden once the floor has loaded.
/// </summary>
public class ProTip : MonoBehaviour
{
	public GameController gc;

	public Image loadBar;

	public Text tipText;

	public float loadAmount;

	private void Awake()
	{
		gc = GameController.gameController;
	}

	/// <summary>
	/// Shows loadAmount (0 to 1) on the bar.
	/// </summary>
	public void IncreaseLoadAmount()
	{
		loadAmount = Mathf.Clamp01(loadAmount);
		if (loadBar != null)
		{
			loadBar.fillAmount = loadAmount;
		}
	}

	private void Update()
	{
		if (gc != null && gc.loadComplete && loadAmount > 0f)
		{
			loadAmount = 0f;
			IncreaseLoadAmount();
			if (tipText != null)
			{
				tipText.text = "";
			}
		}
	}
}
