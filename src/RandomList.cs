using System;
using System.Collections.Generic;

/// <summary>
/// A named random list: elementListDefinition is the list as defined, elementList the choices
/// currently in play (the level may take some out).
/// </summary>
[Serializable]
public class RandomList
{
	public string rName = "";

	public string rCategory = "";

	public List<RandomElement> elementList = new List<RandomElement>();

	public List<RandomElement> elementListDefinition = new List<RandomElement>();
}
