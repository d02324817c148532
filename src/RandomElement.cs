using System;

/// <summary>
/// One choice of a random list: its name and its weight (chance relative to the other choices).
/// </summary>
[Serializable]
public class RandomElement
{
	public string rName = "";

	public int rChance = 1;

	public RandomElement()
	{
	}

	public RandomElement(string name, int chance)
	{
		rName = name;
		rChance = chance;
	}
}
