/*
 * Forwards every hosting, joining, match-listing, disconnect and level-transition call unchanged
 * to the networkManagerUWP held by the GameController, and returns that object's result where
 * there is one. It also exposes public lists and saved match settings as fields, which none of its
 * own methods read or write.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Networking.Match;

public class NetworkManagerB : MonoBehaviour
{
    /// <summary>
    /// Cached in Awake, and every method dereferences it, so calling any of them before Awake has
    /// run throws a NullReferenceException.
    /// </summary>
    private GameController gc;

    public List<NetworkConnection> networkConnectionList = new List<NetworkConnection>();

    public List<short> playerControllerIDList = new List<short>();

    public List<Agent> agentList = new List<Agent>();

    public List<Agent> agentListSolid = new List<Agent>();

    public List<bool> colorsAvailable = new List<bool>();

    public List<string> nextCharacter = new List<string>();

    public List<string> currentCharacter = new List<string>();

    public List<bool> nextCharacterSuperSpecial = new List<bool>();

	public List<float> timeSinceLastPing = new List<float>();

	public List<bool> verifiedList = new List<bool>();

	public List<ulong> muteList = new List<ulong>();

	public List<string> disconnectingIDs = new List<string>();

	public List<string> dontDisconnectIDs = new List<string>();

	public bool matchCreated;

    public bool usingNATTraversal;

    public string savedMatchName;

	public string savedHostPlayerName;

	public string savedMatchPassword;

	public int savedMatchSize;

	public ulong myLobby;

	public bool checkedFacilitator;

	public bool canAddPlayer;

	public bool waitingForClientsToExitLevel;

	public bool clientVerified;

	private void Awake()
	{
		// Reads the static GameController instance, which must already be set when this Awake
		// runs.
		gc = GameController.gameController;
	}

	public void StopHostingExtra()
	{
		gc.networkManagerUWP.StopHostingExtra();
	}

	public void StopClientingExtra()
	{
		gc.networkManagerUWP.StopClientingExtra();
	}

	public void DestroyNetworkManager(bool managerIsHost)
	{
		gc.networkManagerUWP.DestroyNetworkManager(managerIsHost);
	}

	/// <summary>
	/// Returns whatever count networkManagerUWP reports; nothing is cached here.
	/// </summary>
	public int FindNumPlayers()
	{
		return gc.networkManagerUWP.FindNumPlayers();
	}

	public void StartHost()
	{
		gc.networkManagerUWP.StartHost();
	}

	public void StartClient()
	{
		gc.networkManagerUWP.StartClient();
	}

	public void StopHost()
	{
		gc.networkManagerUWP.StopHost();
	}

	public void StopClient()
	{
		gc.networkManagerUWP.StopClient();
	}

	/// <summary>
	/// The two join paths differ only in how the match is identified, by a MatchInfoSnapshot or by
	/// a ulong id. Both pass xID through as is.
	/// </summary>
	public void JoinMatch(MatchInfoSnapshot match, string xID)
	{
		gc.networkManagerUWP.JoinMatch(match, xID);
	}

	public void JoinMatchSteam(ulong matchSteam, string xID)
	{
		gc.networkManagerUWP.JoinMatchSteam(matchSteam, xID);
	}

	public void SetMatchHost(string newHost, int port, bool https)
	{
		gc.networkManagerUWP.SetMatchHost(newHost, port, https);
	}

	public bool IsClientConnected()
	{
		return gc.networkManagerUWP.IsClientConnected();
	}

	public void ListMatches()
	{
		gc.networkManagerUWP.ListMatches();
	}

	public void CreateMatch(string matchName, string hostName, int matchSize, string matchPassword)
	{
		gc.networkManagerUWP.CreateMatch(matchName, hostName, matchSize, matchPassword);
	}

	public void CreateMatchSteam(string matchName, string hostPlayerName, int matchSize, string matchPassword)
	{
		gc.networkManagerUWP.CreateMatchSteam(matchName, hostPlayerName, matchSize, matchPassword);
	}

	/// <summary>
	/// The index is passed through untouched, and its meaning is decided by networkManagerUWP.
	/// </summary>
	public void DisconnectReal(int i)
	{
		gc.networkManagerUWP.DisconnectReal(i);
	}

	public void DisconnectEveryone()
	{
		gc.networkManagerUWP.DisconnectEveryone();
	}

	public void WaitForClientsToExitLevel()
	{
		gc.networkManagerUWP.WaitForClientsToExitLevel();
	}

	public void StartNewLevel()
	{
		gc.networkManagerUWP.StartNewLevel();
	}

	public void AddPlayersNewLevel()
	{
		gc.networkManagerUWP.AddPlayersNewLevel();
	}
}
