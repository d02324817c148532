using System.Collections.Generic;
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using Steamworks;
#if UNITY_WINRT_API
using XboxSdk;
#endif

using Galaxy.Api;

public class SteamGog : MonoBehaviour
{

    public GameController gc;
    private string lobbyListKeyFilter;
    private string lobbyListValueFilter;

    protected Callback<ItemInstalled_t> Callback_ItemInstalled;
    private CallResult<CreateItemResult_t> Callresult_createItemResult;
    private CallResult<SubmitItemUpdateResult_t> Callresult_submitItemUpdateResult;

    public PublishedFileId_t myFileId;
    private UGCUpdateHandle_t ugcUpdateHandle;

    public bool startedWorkshopHandlers;

    void Awake()
    {
        gc = GameController.gameController;
    }

    public bool Initialized()
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return false;
        #endif

        if (gc.usingGalaxy && gc.usingGog)
        {
            if (GalaxyManager.Instance == null)
            {
                return false;
            }
            else
            {
                return GalaxyManager.Instance.GalaxyFullyInitialized && Galaxy.Api.GalaxyInstance.User().SignedIn();
            }
        }
        else if (gc.usingUWP || gc.usingGDK)
        {
            return true;
        }
        else
        {
            try
            {
                return SteamManager.Initialized;
            }
            catch { }
        }
        return false;
    }

    public bool DlcInstalled(string dlcType)
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return false;
        #endif

        if (dlcType == "CharacterPack")
        {
            if (Initialized())
            {
                Debug.Log("Loading DLC");

                if (gc.usingGalaxy && gc.usingGog)
                {
                    Debug.Log("Attempting to load DLC by checking GoG");
                    try
                    {
                        if (Galaxy.Api.GalaxyInstance.Apps().IsDlcInstalled(1138017190))
                        {
                            Debug.Log("Loaded Character Pack DLC (GoG)");
                            return true;
                        }
                    }
                    catch (Galaxy.Api.GalaxyInstance.Error error)
                    {
                        Debug.LogError("Error: Failed to check for DLC - " + dlcType + " - " + error);
                    }
                }

                if (gc.usingUWP)
                {
                    Debug.Log("Attempting to load DLC by checking UWP");
                }
                else if (gc.usingGDK)
                {
                    Debug.Log("Attempting to load DLC by checking GDK");
                }

                if (gc.sessionDataBig.usingSteamReal)
                {
                    Debug.Log("Attempting to load DLC by checking Steam");

                    if (SteamApps.BIsDlcInstalled((AppId_t)1285810))
                    {
                        Debug.Log("Loaded Character Pack DLC (Steam)");
                        return true;
                    }
                }
            }

            bool hasFile;

            hasFile = System.IO.File.Exists(Path.GetFullPath(".") + "/Character Pack/CharacterPack.dat");
            Debug.Log("Checking folder for DLC: " + Path.GetFullPath(".") + "/Character Pack/: " + hasFile.ToString());
            if (hasFile)
            {
                Debug.Log("Loaded Character Pack DLC (Folder)");
                return true;
            }

            if (gc.macVersion)
            {
                hasFile = System.IO.File.Exists(Path.GetFullPath(".") + "/StreetsOfRogueMac.app/Character Pack/CharacterPack.dat");
                Debug.Log("Checking folder for DLC (Mac Special Folder 1): " + Path.GetFullPath(".") + "/StreetsOfRogueMac.app/Character Pack/: " + hasFile.ToString());
                if (hasFile)
                {
                    Debug.Log("Loaded Character Pack DLC (Folder)");
                    return true;
                }

                hasFile = System.IO.File.Exists(Path.GetFullPath(".") + "/Streets of Rogue.app/Character Pack/CharacterPack.dat");
                Debug.Log("Checking folder for DLC (Mac Special Folder 2): " + Path.GetFullPath(".") + "/Streets of Rogue.app/Character Pack/: " + hasFile.ToString());
                if (hasFile)
                {
                    Debug.Log("Loaded Character Pack DLC (Folder)");
                    return true;
                }
            }

            Debug.Log("Character Pack DLC not found");
        }

        return false;
    }

    public bool LoggedOn()
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return false;
        #endif

        if (gc.usingGalaxy && gc.usingGog)
        {
            if (GalaxyManager.Instance == null)
            {
                return false;
            }
            else
            {
                return GalaxyManager.Instance.GalaxyFullyInitialized && Galaxy.Api.GalaxyInstance.User().IsLoggedOn();
            }
        }
        else if (gc.usingUWP)
        {
        }
        else if (gc.usingGDK)
        {
            if (gc.gdkFunctions.xboxSdk != null && gc.gdkFunctions.xboxSdk.myGamerTag != "" && gc.gdkFunctions.xboxSdk.myGamerTag != null)
            {
                return true;
            }
        }
        else
        {
            try
            {
                return SteamManager.Initialized;
            }
            catch { }
        }
        return false;
    }

    public string RemoveBadCharactersFromName(string myName)
    {
        myName = myName.Replace("^", "");

        return myName;
    }

    public string GetPersonaName()
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return "";
        #endif

        if (gc.usingGalaxy && gc.usingGog)
        {
            try
            {
                return RemoveBadCharactersFromName(Galaxy.Api.GalaxyInstance.Friends().GetPersonaName());
            }
            catch (Galaxy.Api.GalaxyInstance.Error error)
            {
                Debug.LogError("GetPersonaName Error: " + error);
            }
        }

        if (gc.usingUWP)
        {
        }
        else if (gc.usingGDK)
        {
            if (gc.gdkFunctions.xboxSdk != null)
            {
                return RemoveBadCharactersFromName(gc.gdkFunctions.xboxSdk.myGamerTag);
            }
        }
        else if (gc.sessionDataBig.usingSteam)
        {
            return RemoveBadCharactersFromName(SteamFriends.GetPersonaName());
        }

        return "";
    }

    public void CreateLobby(int maxMembers)
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return;
        #endif

        if (gc.usingGalaxy)
        {
            try
            {
                Galaxy.Api.GalaxyInstance.Matchmaking().CreateLobby(Galaxy.Api.LobbyType.LOBBY_TYPE_PUBLIC, (uint)maxMembers, true, Galaxy.Api.LobbyTopologyType.LOBBY_TOPOLOGY_TYPE_STAR);
            }
            catch (Galaxy.Api.GalaxyInstance.Error error)
            {
                Debug.LogWarning("CreateLobby Error: " + error);
            }
            return;
        }

        if (gc.sessionDataBig.usingSteam)
        {
            SteamMatchmaking.CreateLobby(ELobbyType.k_ELobbyTypePublic, maxMembers);
        }
    }

    public void SetLobbyData(ulong id, string key, string val)
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return;
        #endif

        if (gc.usingGalaxy)
        {
            if (id != 0)
            {
                try
                {
                    Galaxy.Api.GalaxyInstance.Matchmaking().SetLobbyData(Galaxy.Api.GalaxyID.FromRealID(Galaxy.Api.GalaxyID.IDType.ID_TYPE_LOBBY, id), key, val);
                }
                catch (Galaxy.Api.GalaxyInstance.Error error)
                {
                    Debug.LogError("SetLobbyData Error: " + id.ToString() + " - " + key + " - " + val + " - " + error);
                }
            }
            return;
        }

        if (gc.sessionDataBig.usingSteam)
        {
            SteamMatchmaking.SetLobbyData(new CSteamID(id), key, val);
        }
    }

    public string GetLobbyData(ulong id, string key)
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return "";
        #endif

        if (gc.usingGalaxy && !gc.usingUWP && !gc.usingUWPFake && !gc.usingUNetMatchmaking)
        {
            try
            {
                return Galaxy.Api.GalaxyInstance.Matchmaking().GetLobbyData(Galaxy.Api.GalaxyID.FromRealID(Galaxy.Api.GalaxyID.IDType.ID_TYPE_LOBBY, id), key);
            }
            catch (Galaxy.Api.GalaxyInstance.Error error)
            {
                Debug.LogError("GetLobbyData Error: " + id.ToString() + " - " + key + " - " + error);
            }

            return "";
        }

        if (gc.sessionDataBig.usingSteam && !gc.usingGDK)
        {
            try
            {
                return SteamMatchmaking.GetLobbyData(new CSteamID(id), key);
            }
            catch
            {
                Debug.LogError("GetLobbyData Error 2: " + id.ToString() + " - " + key);
            }
        }

        return "";
    }

    public ulong GetLobbyByIndex(int indexNum)
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return 0;
        #endif

        if (gc.usingGalaxy)
        {
            try
            {
                return Galaxy.Api.GalaxyInstance.Matchmaking().GetLobbyByIndex((uint)indexNum).GetRealID();
            }
            catch (Galaxy.Api.GalaxyInstance.Error error)
            {
                Debug.LogError("GetLobbyDataByIndex Error: " + indexNum.ToString() + " - " + error);
            }

            return 0;
        }

        if (gc.sessionDataBig.usingSteam)
        {
            return SteamMatchmaking.GetLobbyByIndex(indexNum).m_SteamID;
        }

        return 0;
    }

    public ulong RequestLobbyData(ulong id)
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return 0;
        #endif

        if (gc.usingGalaxy)
        {
            try
            {
                Galaxy.Api.GalaxyInstance.Matchmaking().RequestLobbyData(Galaxy.Api.GalaxyID.FromRealID(Galaxy.Api.GalaxyID.IDType.ID_TYPE_LOBBY, id));
            }
            catch (Galaxy.Api.GalaxyInstance.Error error)
            {
                Debug.LogError("RequestLobbyData Error: " + id.ToString() + " - " + error);
            }

            return 0;
        }

        if (gc.sessionDataBig.usingSteam)
        {
            SteamMatchmaking.RequestLobbyData(new CSteamID(id));
        }

        return 0;
    }

    public void LeaveLobby(ulong id)
    {
        if (gc.usingGalaxy)
        {
            try
            {
                Galaxy.Api.GalaxyInstance.Matchmaking().LeaveLobby(Galaxy.Api.GalaxyID.FromRealID(Galaxy.Api.GalaxyID.IDType.ID_TYPE_LOBBY, id));
            }
            catch (Galaxy.Api.GalaxyInstance.Error error)
            {
                Debug.LogError("LeaveLobby Error: " + id.ToString() + " - " + error);
            }

            return;
        }

        if (gc.sessionDataBig.usingSteam)
        {
            SteamMatchmaking.LeaveLobby(new CSteamID(id));
        }
    }

    public void AddRequestLobbyListStringFilter(string key, string val)
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return;
        #endif

        if (gc.usingGalaxy)
        {
            //Doing it in the request instead
            try
            {
                lobbyListKeyFilter = key;
                lobbyListValueFilter = val;
            }
            catch (Galaxy.Api.GalaxyInstance.Error error)
            {
                Debug.LogError("AddRequestLobbyListStringFilter Error: " + key + " - " + val + " - " + error);
            }

            return;
        }
    }

    public void RequestLobbyList()
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return;
        #endif

        if (gc.usingGalaxy)
        {
            try
            {
                GalaxyInstance.Matchmaking().AddRequestLobbyListResultCountFilter(250);

                if (lobbyListKeyFilter != "" && lobbyListKeyFilter != null && lobbyListValueFilter != "" && lobbyListValueFilter != null)
                {
                    GalaxyInstance.Matchmaking().AddRequestLobbyListStringFilter(lobbyListKeyFilter, lobbyListValueFilter, Galaxy.Api.LobbyComparisonType.LOBBY_COMPARISON_TYPE_EQUAL);
                }

                GalaxyInstance.Matchmaking().RequestLobbyList();
            }
            catch (Galaxy.Api.GalaxyInstance.Error error)
            {
                Debug.LogError("RequestLobbyList Error: " + error);
            }
            return;
        }

        if (gc.sessionDataBig.usingSteam)
        {
            SteamMatchmaking.RequestLobbyList();
        }
    }

    public string GetCurrentGameLanguage()
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return "";
        #endif

        if (gc.usingGalaxy && gc.usingGog)
        {
            try
            {
                return Galaxy.Api.GalaxyInstance.Apps().GetCurrentGameLanguage();
            }
            catch (Galaxy.Api.GalaxyInstance.Error error)
            {
                Debug.LogError("GetCurrentGameLanguage Error: " + error);
            }

            return "";
        }

        if (gc.usingUWP || gc.usingGDK)
        {
            return "";
        }

        if (!gc.consoleVersion)
        {
            return SteamApps.GetCurrentGameLanguage();
        }

        return "";
    }

    public ulong GetID()
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return 0;
        #endif

        if (gc.usingGalaxy && gc.usingGog)
        {
            try
            {
                return Galaxy.Api.GalaxyInstance.User().GetGalaxyID().GetRealID();
            }
            catch (Galaxy.Api.GalaxyInstance.Error error)
            {
                Debug.LogError("GetID Error: " + error);
            }
        }
        else if (gc.usingUWP)
        {
        }
        else if (gc.usingGDK)
        {
            try
            {
                return gc.gdkFunctions.GetUserID();
            }
            catch
            {
                Debug.LogError("Failed to GetID 2");
            }
        }
        else if (gc.sessionDataBig.usingSteam)
        {
            try
            {
                return SteamUser.GetSteamID().m_SteamID;
            }
            catch
            {
                Debug.LogError("Failed to GetID 3");
            }
        }

        return 0;
    }

    public void SetAchievement(string achievementName)
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return;
        #endif

        if (gc.usingGalaxy && gc.usingGog)
        {
            try
            {
                Galaxy.Api.GalaxyInstance.Stats().SetAchievement(achievementName);
            }
            catch (Galaxy.Api.GalaxyInstance.Error error)
            {
                Debug.LogError("Error: Failed to set achievement - " + achievementName + " - " + error);
            }
        }
        else if (gc.usingUWP)
        {
        }
        else if (gc.usingGDK)
        {
            gc.gdkFunctions.SetAchievement(achievementName);
        }
        else if (gc.sessionDataBig.usingSteam)
        {
            SteamUserStats.SetAchievement(achievementName);
        }
    }

    public void ClearAchievement(string achievementName)
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return;
        #endif

        if (gc.usingGalaxy && gc.usingGog)
        {
            try
            {
                Galaxy.Api.GalaxyInstance.Stats().ClearAchievement(achievementName);
            }
            catch (Galaxy.Api.GalaxyInstance.Error error)
            {
                Debug.LogError("Error: Failed to clear achievement - " + achievementName + " - " + error);
            }
        }
        else if (!gc.usingUWP && !gc.usingGDK && gc.sessionDataBig.usingSteam)
        {
            SteamUserStats.ClearAchievement(achievementName);
        }
    }

    public void StoreStats()
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return;
        #endif

        if (gc.usingGalaxy && gc.usingGog)
        {
            try
            {
                Galaxy.Api.GalaxyInstance.Stats().StoreStatsAndAchievements();
            }
            catch (Galaxy.Api.GalaxyInstance.Error error)
            {
                Debug.LogError("Error: Failed to store stats - " + error);
            }
        }
        else if (!gc.usingUWP && !gc.usingGDK && gc.sessionDataBig.usingSteam)
        {
            SteamUserStats.StoreStats();
        }
    }

    public void RequestUserStatsAndAchievements()
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return;
        #endif

        if (gc.usingGalaxy && gc.usingGog)
        {
            try
            {
                Galaxy.Api.GalaxyInstance.Stats().RequestUserStatsAndAchievements();
            }
            catch (Galaxy.Api.GalaxyInstance.Error error)
            {
                Debug.LogError("RequestUserStatsAndAchievements Error: " + error);
            }
        }
    }

    public int GetPingWith(ulong id)
    {
        int thePing = -1;

        #if UNITY_PS4 || UNITY_SWITCH
        return thePing;
        #endif

        try
        {
            thePing = Galaxy.Api.GalaxyInstance.Networking().GetPingWith(Galaxy.Api.GalaxyID.FromRealID(Galaxy.Api.GalaxyID.IDType.ID_TYPE_LOBBY, id));
        }
        catch (Galaxy.Api.GalaxyInstance.Error error)
        {
            Debug.LogError("GetPingWith Error: " + error);
        }

        return thePing;
    }

    public void ShowOverlayInviteDialog()
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return;
        #endif

        try
        {
            string connectionStr = "lobby_" + gc.networkManagerB.myLobby.ToString();
            Galaxy.Api.GalaxyInstance.Friends().ShowOverlayInviteDialog(connectionStr);
        }
        catch (Galaxy.Api.GalaxyInstance.Error error)
        {
            Debug.LogError("ShowOverlayInviteDialog Error: " + error);
        }
    }

    public void CloudSave(string absoluteInputPath)
    {
        if (gc.usingGalaxy && gc.usingGog)
        {
            string fileName = null;
            byte[] fileData = null;
            if (System.IO.File.Exists(absoluteInputPath))
            {
                fileName = System.IO.Path.GetFileName(absoluteInputPath);
                fileData = System.IO.File.ReadAllBytes(absoluteInputPath);
            }
            else
            {
                Debug.Log("File " + absoluteInputPath + " does not exist");
                return;
            }

            // File write call on IStorage interface
            try
            {
                Debug.Log("Writing file " + absoluteInputPath + " to local storage.");
                Galaxy.Api.GalaxyInstance.Storage().FileWrite(fileName, fileData, (uint)fileData.Length);
            }
            catch (Galaxy.Api.GalaxyInstance.Error error)
            {
                Debug.LogWarning("Could not write file " + absoluteInputPath + " to local storage for reason: " + error);
            }
        }
    }

    public void OnEnable()
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return;
        #endif

        if (!gc.usingUWP && !gc.usingGDK)
        {
            Callback_ItemInstalled = Callback<ItemInstalled_t>.Create(OnItemInstalled);
            Callresult_createItemResult = new CallResult<CreateItemResult_t>(OnCreateItemResult);
            Callresult_submitItemUpdateResult = new CallResult<SubmitItemUpdateResult_t>(OnSubmitItemUpdateResult);
        }
    }

    public void CreateItem()
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return;
        #endif

        if (!gc.usingGog && gc.sessionDataBig.usingSteam)
        {
            if (!startedWorkshopHandlers)
            {
                startedWorkshopHandlers = true;
            }

            AppId_t appIdZ = new AppId_t();
            appIdZ.m_AppId = 512900;

            Debug.LogError("CREATEITEM");
            SteamAPICall_t hSteamAPICall = SteamUGC.CreateItem(appIdZ, EWorkshopFileType.k_EWorkshopFileTypeCommunity);
            Callresult_createItemResult.Set(hSteamAPICall);
        }
        else
        {
            if (gc.levelEditing)
            {
                gc.levelEditor.WorkshopFail("NotLoggedIntoSteam");
            }
            else
            {
                gc.mainGUI.characterCreationScript.WorkshopFail("NotLoggedIntoSteam");
            }
        }
    }

    private void OnCreateItemResult(CreateItemResult_t result, bool bIOFailure)
    {
        if (result.m_eResult == EResult.k_EResultOK)
        {
            Debug.LogError("Item created -- SUCCESS!");
            myFileId = result.m_nPublishedFileId;

            if (result.m_bUserNeedsToAcceptWorkshopLegalAgreement)
            {
                Debug.LogError("m_bUserNeedsToAcceptWorkshopLegalAgreement FALSE");
                if (gc.levelEditing)
                {
                    gc.levelEditor.WorkshopFail("NeedWorkshopAgreeTos");
                }
                else
                {
                    gc.mainGUI.characterCreationScript.WorkshopFail("NeedWorkshopAgreeTos");
                }
            }
            else
            {
                Debug.LogError("m_bUserNeedsToAcceptWorkshopLegalAgreement TRUE");

                if (gc.levelEditing)
                {
                    gc.levelEditor.curPublishedFileID = myFileId;
                    //Re-save files again, since we just got new ID and need to re-save chunk packs
                    if (gc.levelEditor.campaignMode)
                    {
                        gc.levelEditor.SaveCampaign(true);
                    }
                    else if (gc.levelEditor.chunkPacksMode)
                    {
                        gc.levelEditor.SaveChunkPack(true);
                    }

                    gc.levelEditor.SubmitWorkshopContent2();
                }
                else
                {
                    gc.mainGUI.characterCreationScript.curPublishedFileID = myFileId;
                    gc.mainGUI.characterCreationScript.SaveCharacter();
                    gc.mainGUI.characterSelectScript.AddCustomCharacter(gc.mainGUI.characterCreationScript.slotNumber);

                    gc.mainGUI.characterCreationScript.SubmitWorkshopContent2();
                }
            }
        }
        else
        {
            Debug.LogError("Item created -- failure ...");

            if (gc.levelEditing)
            {
                gc.levelEditor.WorkshopFail("GenericWorkshopFail");
            }
            else
            {
                gc.mainGUI.characterCreationScript.WorkshopFail("GenericWorkshopFail");
            }
        }
    }

    public void StartItemUpdate()
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return;
        #endif

        if (!gc.usingGog && gc.sessionDataBig.usingSteam)
        {
            if (myFileId != PublishedFileId_t.Invalid)
            {
                AppId_t appIdZ = new AppId_t();
                appIdZ.m_AppId = 512900;

                ugcUpdateHandle = SteamUGC.StartItemUpdate(appIdZ, myFileId);

                if (gc.levelEditing)
                {
                    gc.levelEditor.SubmitWorkshopContent3();
                }
                else
                {
                    gc.mainGUI.characterCreationScript.SubmitWorkshopContent3();
                }
            }
            else
            {
                if (gc.levelEditing)
                {
                    gc.levelEditor.WorkshopFail("GenericWorkshopFail");
                }
                else
                {
                    gc.mainGUI.characterCreationScript.WorkshopFail("GenericWorkshopFail");
                }
            }
        }
        else
        {
            if (gc.levelEditing)
            {
                gc.levelEditor.WorkshopFail("NotLoggedIntoSteam");
            }
            else
            {
                gc.mainGUI.characterCreationScript.WorkshopFail("NotLoggedIntoSteam");
            }
        }
    }

    public void SubmitItemUpdate()
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return;
        #endif

        if (!gc.usingGog && gc.sessionDataBig.usingSteam)
        {
            if (myFileId != PublishedFileId_t.Invalid && ugcUpdateHandle.m_UGCUpdateHandle != 0)
            {
                SteamAPICall_t hSteamAPICall = SteamUGC.SubmitItemUpdate(ugcUpdateHandle, "");
                Callresult_submitItemUpdateResult.Set(hSteamAPICall);
            }
        }
    }

    private void OnSubmitItemUpdateResult(SubmitItemUpdateResult_t result, bool bIOFailure)
    {
        if (result.m_eResult == EResult.k_EResultOK)
        {
            Debug.LogError("Item submitted -- SUCCESS!");
            if (gc.levelEditing)
            {
                gc.levelEditor.FinishedWorkshopSubmit();
            }
            else
            {
                gc.mainGUI.characterCreationScript.FinishedWorkshopSubmit();
            }
        }
        else
        {
            Debug.LogError("Item submitted -- failure ...");

            if (gc.levelEditing)
            {
                gc.levelEditor.WorkshopFail("GenericWorkshopFail");
            }
            else
            {
                gc.mainGUI.characterCreationScript.WorkshopFail("GenericWorkshopFail");
            }
        }
    }

    public void GetItemUpdateProgress()
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return;
        #endif

        if (!gc.usingGog && gc.sessionDataBig.usingSteam)
        {
            if (myFileId != PublishedFileId_t.Invalid && ugcUpdateHandle.m_UGCUpdateHandle != 0)
            {
                ulong punBytesProcessed = 0;
                ulong punBytesTotal = 0;
                SteamUGC.GetItemUpdateProgress(ugcUpdateHandle, out punBytesProcessed, out punBytesTotal);
            }
        }
    }

    public void SetItemTitle(string myTitle)
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return;
        #endif

        if (!gc.usingGog && gc.sessionDataBig.usingSteam)
        {
            if (myFileId != PublishedFileId_t.Invalid && ugcUpdateHandle.m_UGCUpdateHandle != 0)
            {
                SteamUGC.SetItemTitle(ugcUpdateHandle, myTitle);
            }
        }
    }

    public void SetItemDescription(string myDescription)
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return;
        #endif

        if (!gc.usingGog && gc.sessionDataBig.usingSteam)
        {
            if (myFileId != PublishedFileId_t.Invalid && ugcUpdateHandle.m_UGCUpdateHandle != 0)
            {
                SteamUGC.SetItemDescription(ugcUpdateHandle, myDescription);
            }
        }
    }

    public void SetItemUpdateLanguage(string myLanguage)
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return;
        #endif

        if (!gc.usingGog && gc.sessionDataBig.usingSteam)
        {
            if (myFileId != PublishedFileId_t.Invalid && ugcUpdateHandle.m_UGCUpdateHandle != 0)
            {
                SteamUGC.SetItemUpdateLanguage(ugcUpdateHandle, myLanguage);
            }
        }
    }

    public void SetItemTags(string myTag)
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return;
        #endif

        if (!gc.usingGog && gc.sessionDataBig.usingSteam)
        {
            if (myFileId != PublishedFileId_t.Invalid && ugcUpdateHandle.m_UGCUpdateHandle != 0)
            {
                List<string> myList = new List<string>();
                myList.Add(myTag);
                SteamUGC.SetItemTags(ugcUpdateHandle, myList);
            }
        }
    }

    public void SetItemContent(string myFolder)
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return;
        #endif

        if (!gc.usingGog && gc.sessionDataBig.usingSteam)
        {
            if (myFileId != PublishedFileId_t.Invalid && ugcUpdateHandle.m_UGCUpdateHandle != 0)
            {
                SteamUGC.SetItemContent(ugcUpdateHandle, myFolder);
            }
        }
    }

    public void SetItemPreview(string myPreviewFile)
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return;
        #endif

        if (!gc.usingGog && gc.sessionDataBig.usingSteam)
        {
            if (myFileId != PublishedFileId_t.Invalid && ugcUpdateHandle.m_UGCUpdateHandle != 0)
            {
                SteamUGC.SetItemPreview(ugcUpdateHandle, myPreviewFile);
            }
        }
    }

    public void SetItemPreviewVideo(string myPreviewVideo)
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return;
        #endif

        if (!gc.usingGog && gc.sessionDataBig.usingSteam)
        {
            if (myFileId != PublishedFileId_t.Invalid && ugcUpdateHandle.m_UGCUpdateHandle != 0)
            {
                SteamUGC.AddItemPreviewVideo(ugcUpdateHandle, myPreviewVideo);
            }
        }
    }

    public void OpenWorkshopItemPage()
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return;
        #endif

        if (!gc.usingGog && gc.sessionDataBig.usingSteam)
        {
            SteamFriends.ActivateGameOverlayToWebPage("steam://url/CommunityFilePage/" + myFileId.ToString());
        }
    }

    public void CopyWorkshopItems()
    {
        #if UNITY_PS4 || UNITY_SWITCH
        return;
        #endif

        if (!gc.usingGog && gc.sessionDataBig.usingSteamReal)
        {
            try
            {
                uint numSubscribed = SteamUGC.GetNumSubscribedItems();
                PublishedFileId_t[] pvecPublishedFileID = new PublishedFileId_t[numSubscribed];
                SteamUGC.GetSubscribedItems(pvecPublishedFileID, numSubscribed);
                Debug.Log("Got Workshop Items: " + numSubscribed.ToString());

                string finalPath = Application.persistentDataPath;
                if (gc.usingMyDocuments && !gc.macVersion && !gc.linuxVersion && !gc.usingUWP && !gc.usingGDK)
                {
                    finalPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments) + "/" + gc.dataFolder;
                }

                foreach (PublishedFileId_t curFile in pvecPublishedFileID)
                {
                    Debug.Log("Workshop File Info: " + curFile.m_PublishedFileId + " - " + SteamUGC.GetItemState(curFile).ToString());

                    ulong punSizeOnDisk;
                    string pchFolder;
                    uint punTimeStamp;
                    bool itemInstalled = SteamUGC.GetItemInstallInfo(curFile, out punSizeOnDisk, out pchFolder, 1024, out punTimeStamp);
                    Debug.Log("Workshop File Info 2: " + punSizeOnDisk.ToString() + " - " + pchFolder + " - " + punTimeStamp.ToString());

                    if (!itemInstalled || string.IsNullOrEmpty(pchFolder))
                    {
                        continue;
                    }

                    DirectoryInfo myDir = new DirectoryInfo(pchFolder);

                    FileInfo[] files = myDir.GetFiles();

                    FileInfo datFile = null;

                    if (files.Length > 0)
                    {
                        string saveGameName = "";
                        string myType = "/CampaignDownloads/";
                        foreach (FileInfo curFileInfo in files)
                        {
                            if (curFileInfo.Name.Contains(".dat"))
                            {
                                saveGameName = curFileInfo.Name;
                                BinaryFormatter bf = new BinaryFormatter { Binder = new SavedDataBinder() };
                                FileStream file = curFileInfo.OpenRead();
                                try
                                {
                                    CampaignData tempData = (CampaignData)bf.Deserialize(file);
                                }
                                catch
                                {
                                    try
                                    {
                                        file = curFileInfo.OpenRead();
                                        myType = "/ChunkPackDownloads/";
                                        try
                                        {
                                            ChunkPackData tempData = (ChunkPackData)bf.Deserialize(file);
                                        }
                                        catch
                                        {
                                            file = curFileInfo.OpenRead();
                                            myType = "/CloudData/Characters/";
                                            SaveCharacterData tempData = (SaveCharacterData)bf.Deserialize(file);
                                        }
                                    }
                                    catch
                                    {
                                        myType = "";
                                    }
                                }
                                datFile = curFileInfo;
                                file.Close();
                                break;
                            }
                        }

                        //If no type, stop
                        if (myType == "")
                        {
                            Debug.LogError("Couldn't figure out file type");
                        }
                        //If no .dat file, stop
                        else if (saveGameName == "")
                        {
                            Debug.LogError("Couldn't find .dat file");
                        }
                        else
                        {
                            saveGameName = datFile.Name.Replace(".dat", "");

                            if (!Directory.Exists(finalPath + myType))
                            {
                                Directory.CreateDirectory(finalPath + myType);
                            }

                            string newPath = finalPath + myType + saveGameName + "/";

                            if (!Directory.Exists(newPath))
                            {
                                Directory.CreateDirectory(newPath);
                            }

                            foreach (FileInfo curFileInfo in files)
                            {
                                bool filesMatch = false;
                                try
                                {
                                    filesMatch = File.GetLastWriteTime(pchFolder + "/" + curFileInfo.Name) == File.GetLastWriteTime(newPath + curFileInfo.Name);
                                }
                                catch
                                {
                                }

                                if (!filesMatch)
                                {
                                    File.Copy(pchFolder + "/" + curFileInfo.Name, newPath + curFileInfo.Name, true);
                                    Debug.Log("Copied " + pchFolder + "/" + curFileInfo.Name + " to " + newPath + curFileInfo.Name);
                                    Debug.Log(File.GetLastWriteTime(pchFolder + "/" + curFileInfo.Name).ToString() + " - " + File.GetLastWriteTime(newPath + curFileInfo.Name).ToString());
                                }
                                else
                                {
                                    Debug.Log("Files Match: " + pchFolder + "/" + curFileInfo.Name + " and " + newPath + curFileInfo.Name);
                                }
                            }
                        }
                    }
                }

                gc.sessionDataBig.copiedWorkshopItems = true;
            }
            catch
            {
                Debug.LogError("Error: Couldn't Copy Workshop Items");
            }
        }
    }

    private void OnItemInstalled(ItemInstalled_t pCallback)
    {
        Debug.Log("OnItemInstalled: " + pCallback.m_unAppID.ToString() + " - " + pCallback.m_nPublishedFileId.ToString());
    }
}
