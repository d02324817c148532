using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The seed entry of the mutator list: the text typed here becomes the run's seed.
/// </summary>
public class SetSeed : MonoBehaviour
{
	public GameController gc;

	public InputField setSeedInputField;

	private void Awake()
	{
		this.gc = GameController.gameController;
	}

	/// <summary>
	/// The field's end-edit handler: stores the typed seed for the next run ("" for a random one).
	/// </summary>
	public void SeedEntered()
	{
		this.gc.sessionDataBig.userSetSeed = this.setSeedInputField.text;
		this.gc.SetDailyRunText();
	}
}
