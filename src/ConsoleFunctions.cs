/*
 * Bridges the game to platform services such as storage, user identity, achievements, lobbies and
 * the on-screen keyboard, on a GameObject kept across scene loads. Requests come in through
 * methods like LoadData or ChangeUser. Completion methods hand results to parts of GameController:
 * saveLoad for data; menuGUI for user, keyboard and controller events; mainGUI's character
 * creation for the character list; and loadLevel for invites. Forwarding methods other than
 * InitializeConsoleCompleted read gc, so RealAwake must run before any of them. The LoadData
 * overloads all reduce to the five-argument form, filling an extra number of 0 and an extra string
 * of "" when these are omitted.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking.Match;
using UnityEngine.Networking.Types;
using UnityEngine.UI;
using System;
using DBTypes;
using UnityEngine.Networking;

public class ConsoleFunctions : MonoBehaviour
{
	/// <summary>
	/// Null until RealAwake runs; any forwarding method called earlier throws a
	/// NullReferenceException.
	/// </summary>
	private GameController gc;

	public bool consoleInitialized;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void RealAwake()
	{
		// Reads the static GameController.gameController at call time, so that controller must
		// already be assigned when this runs.
		gc = GameController.gameController;
	}

	public void InitializeConsole()
	{
	}

	public void InitializeConsoleCompleted()
	{
		// Finds the StartScreen object by name on each call; if none is loaded, GetComponent is
		// called on null and throws.
		GameObject.Find("StartScreen").GetComponent<StartScreen>().SetConsoleInitialized();
	}

	public bool AccessVirtualKeyboard(string interfaceName, uint maxCharacterCount, string currentText)
	{
		// Reports that no keyboard was opened, whatever the arguments.
		return false;
	}

	public void DismissVirtualKeyboard()
	{
		bool isCapitalized = false;
		string outputValue = "";
		// Hands menuGUI an empty, non-capitalised result.
		gc.menuGUI.DismissVirtualKeyboard(isCapitalized, outputValue);
	}

	//Called when the computer needs to save data
	public void SaveData(System.Object saveData, string saveFileName)
	{
	}

	//Called when the computer needs to load data.
	public void LoadData(string myBlobName, string myPurposeName, bool secondTry)
	{
		LoadData(myBlobName, myPurposeName, secondTry, 0, "");
	}

	//This overload of LoadData allows for an extra number to be sent along with the loading request.
	public void LoadData(string myBlobName, string myPurposeName, bool secondTry, int myExtraNum)
	{
		LoadData(myBlobName, myPurposeName, secondTry, myExtraNum, "");
	}


	//This overload of LoadData allows for an extra string to be sent along with the loading request.
	public void LoadData(string myBlobName, string myPurposeName, bool secondTry, string myExtraString)
	{
		LoadData(myBlobName, myPurposeName, secondTry, 0, myExtraString);
	}

	public void LoadData(string loadFileName, string purposeName, bool secondTry, int extraNum, string extraString)
	{
	}

	//Called when the loading was successful
	public void LoadDataCompleted(System.Object o, string loadedFileName, string purposeName, bool secondTry, int extraNum, string extraString)
	{
		// Passes the purpose, retry flag and extras from the original request back unchanged, so
		// saveLoad can tell which request finished.
		gc.saveLoad.ConsoleDataLoadCompleted(o, loadedFileName, purposeName, secondTry, extraNum, extraString);
	}


	//Called if loading fails for some reason.
	public void LoadDataFailed(string loadedFileName, string purposeName, bool secondTry, int extraNum, string extraString)
	{
		gc.saveLoad.ConsoleDataLoadFailed(loadedFileName, purposeName, secondTry, extraNum, extraString);

	}

	public void LoadAllCharacters()
	{
	}

	//Called when the Load directory call is successful
	public void LoadAllCharactersCompleted(List<System.Object> objectList)
	{
		gc.mainGUI.characterCreationScript.ConsoleCharacterDirectoryLoadCompleted(objectList);
	}

	public void DeleteData(string deleteFileName)
	{

	}

	public void ChangeUser()
	{
	}

	public void ChangeUserCompleted()
	{
		gc.menuGUI.ChangedUser();
	}

	public void ChangeUserMidGame()
	{
		string deviceIDString = "";
		// Passes an empty device ID to menuGUI.
		gc.menuGUI.ChangeUserMidGame(deviceIDString);
	}

	public string GetUserName()
	{
		return "";
	}

	public string GetLanguage()
	{
		// Always the lowercase string "english", whatever the system setting.
		return "english";
	}

	public void GamepadDisconnected()
	{
		gc.menuGUI.ControllerDisconnected();
	}

	//Call when setting an achievement
	public void SetAchievement(string achievementName)
	{

	}

	//Call when removing an achievement
	public void RemoveAchievement(string achievementName)
	{

	}

	public void SetPlayerStat(string statName, int statNum)
	{

	}

	public bool CanPlayOnline()
	{
		return false;
	}

	public void InitializeMultiplayer()
	{


	}

	public void StartHost(string matchName, int matchSize, string matchPassword)
	{
	}

	public void MatchCreated(bool success, string extendedInfo, MatchInfo myMatchInfo)
	{

	}


	public void StartClient(string myPublicIP, string myInternalIP, ulong myGuid, NetworkID myMatchID, string externalIPv6, string localIPv6, string myPassword)
	{
	}

	public void MatchJoined(bool success, string extendedInfo, MatchInfo myMatchInfo)
	{
	}


	public void CreateLobby(int savedMatchSize)
	{
	}


	public void LobbyCreated()
	{
	}

	public void SetLobbyData(string myKey, string myVal)
	{
	}

	public void LeaveLobby()
	{
	}

	public void UnregisterLobby()
	{
	}


	public void RequestLobbyList(string regionSetting)
	{

	}

	public void GotLobbyList()
	{
	}

	public string GetLobbyData(int matchID, string dataType)
	{
		return "";
	}

	public int LobbyHasFriends(int matchID)
	{
		return 0;
	}

	public void CheckIfInvitedToMatch()
	{
	}

	public void AcceptedMatchInvite()
	{
		// Quits to the main menu with "InvitedToMatch" as the reason string.
		gc.loadLevel.QuitToMainMenu("InvitedToMatch");
	}

	public void BuyDLC()
	{
	}

}
