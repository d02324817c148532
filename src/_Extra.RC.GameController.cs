using System.Collections;
using UnityEngine;

public partial class GameController : MonoBehaviour
{
	// The scene's network manager: leaving a multiplayer game destroys the one in use
	// (NetworkManagerUWP.DestroyNetworkManager) and the next game's is made from this, as the
	// scene is not loaded again.
	public GameObject networkManagerPrefab;

	/// <summary>
	/// Once the left game's network manager is gone, the scene's fresh one takes its place.
	/// </summary>
	public IEnumerator RemakeNetworkManager()
	{
		while (networkManagerB != null)
		{
			yield return null;
		}
		if (networkManagerPrefab == null)
		{
			yield break;
		}
		GameObject network = Instantiate(networkManagerPrefab);
		network.name = "NetworkManager";
		networkManagerB = network.GetComponent<NetworkManagerB>();
		networkManagerUWP = network.GetComponent<NetworkManagerUWP>();
		networkManagerUWP.RealAwake();
	}

	/// <summary>
	/// The host's own player: its name is the one the host gave when hosting (the platform's name,
	/// or "Player 1", when none was typed), and it starts as the character chosen for it, or as a
	/// local player would (GetStartingCharacter).
	/// </summary>
	private void SetUpHostPlayer(Agent agent, int playerNum)
	{
		string playerName = networkManagerB.savedHostPlayerName;
		if (playerName == "" || playerName == null)
		{
			playerName = steamGog.GetPersonaName();
		}
		if (playerName == "" || playerName == null)
		{
			playerName = nameDB.GetName("Player1", "Interface");
		}
		agent.playerUniqueID = playerName;
		agent.playerUniqueIDLocal = playerName;
		agent.oma.playerUniqueID = playerName;
		if (networkManagerB.nextCharacter.Count >= playerNum && (networkManagerB.nextCharacter[playerNum - 1] == "" || networkManagerB.nextCharacter[playerNum - 1] == null))
		{
			networkManagerB.nextCharacter[playerNum - 1] = GetStartingCharacter(playerNum);
		}
	}
}
