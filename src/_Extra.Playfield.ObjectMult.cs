using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// SpawnerMain forwards a client's fire and gas requests with a null PlayfieldObject in the first
/// argument, where ObjectMult's SpawnFire/SpawnGas take the Fire/Gas being spawned; these
/// overloads accept that call and forward it.
/// </summary>
public partial class ObjectMult
{
	public void SpawnFire(PlayfieldObject myFire, Agent fireAgent, Vector2 firePos, GameObject burningObject, bool noObject, bool oilFire, bool neverGoOut)
	{
		this.SpawnFire(myFire as Fire, fireAgent, firePos, burningObject, noObject, oilFire, neverGoOut);
	}

	public void SpawnGas(PlayfieldObject myGas, PlayfieldObject gasObject, Vector2 gasPos, List<string> gasContents, Agent gasAgent)
	{
		this.SpawnGas(myGas as Gas, gasObject, gasPos, gasContents, gasAgent);
	}
}
