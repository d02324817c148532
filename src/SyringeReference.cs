using System;

/// <summary>
/// Pairs a syringe effect with the colour its syringes show in this run (shuffled per run by
/// LoadLevel, stored in gc.syringeReferences and SessionData).
/// </summary>
[Serializable]
public partial class SyringeReference
{
	public string myEffect = "";
	public string myColor = "";
}
