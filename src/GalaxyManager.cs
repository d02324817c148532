/*
 * Keeps one persistent Unity component that starts the GOG Galaxy SDK, signs the user in either
 * directly through Galaxy or with a Steam encrypted app ticket, and pumps Galaxy callbacks every
 * frame. On enable the singleton runs Init, ListenersInit and SignIn in that order, because the
 * Steam branch of SignIn binds its request to the call result that ListenersInit creates. Nested
 * listener classes turn Galaxy authentication, lobby and stats callbacks into calls and flag
 * changes on the shared GameController. A polling coroutine checks the sign-in state and re-issues
 * the Galaxy sign-in for up to five extra rounds, counted in signInTries.
 */
using System;
using System.Collections;
using UnityEngine;
using Galaxy.Api;
using System.Collections.Generic;
using Steamworks;

public class GalaxyManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; later copies find it non-null and remove themselves.
    /// Cleared again in OnDestroy.
    /// </summary>
    public static GalaxyManager Instance;

    /// <summary>
    /// Static so the nested AuthenticationListener, which holds no reference to a manager, can
    /// store the signed-in user's ID; it stays unset until OnAuthSuccess runs.
    /// </summary>
    private static GalaxyID myGalaxyID;

    public GalaxyID MyGalaxyID
    {
        get { return GalaxyManager.myGalaxyID; }
    }

    /// <summary>
    /// True only after GalaxyInstance.Init returned without throwing; TestGalaxySignedIn checks it
    /// before it queries the sign-in state.
    /// </summary>
    private bool galaxyFullyInitialized = false;

    public bool GalaxyFullyInitialized
    {
        get { return galaxyFullyInitialized; }
    }

    public AuthenticationListener authListener;

    /// Galaxy credentials. Your client ID and secret obtained via Program Manager.
    private readonly string clientID = "YOUR_CLIENT_ID";
    private readonly string clientSecret = "YOUR_CLIENT_SECRET";

    GameController gc;

    private LobbyCreatedListener lobbyCreatedListener;
    private LobbyListListener lobbyListListener;
    private LobbyEnteredListener lobbyEnteredListener;
    private LobbyDataListener lobbyDataListener;

    UserStatsAndAchievementsRetrieveListener achievementRetrieveListener;

    void Awake()
    {
        // Read before the singleton check. ListenersInit and SignIn dereference gc, so the
        // GameController must already exist when this runs.
        gc = GameController.gameController;

        if (Instance == null)
        {
            Instance = this;

            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // Destroy(this) removes only this component, leaving its GameObject in place.
            Destroy(this);
        }
    }

    void OnEnable()
    {
        // A duplicate still reaches OnEnable, because Destroy takes effect later in the frame, so
        // this guard keeps it from initializing the SDK a second time.
        if (Instance != this)
            return;

        StartCoroutine(RealEnable());
    }

    /// <summary>
    /// Init, ListenersInit and SignIn all run synchronously inside the StartCoroutine call; the
    /// single yield only ends the coroutine.
    /// </summary>
    IEnumerator RealEnable()
    {
        Init();
        ListenersInit();
        SignIn();
        yield return null;
    }

    void Update()
    {
        // Galaxy listener callbacks are dispatched from ProcessData, so authentication, lobby and
        // stats results arrive on the main thread during Update.
        GalaxyInstance.ProcessData();
    }

    void OnDisable()
    {
        
    }

    private void OnDestroy()
    {
        if (Instance != this)
            return;

        // Only the registered singleton gets past the guard above, so destroying a duplicate does
        // not shut down the live Galaxy session.
        GalaxyInstance.Shutdown(true);
        Instance = null;
        Destroy(this);
    }

    void ListenersInit()
    {
        // Each listener is created only when missing, so running this again keeps the existing
        // instances.
        if (authListener == null) { authListener = new AuthenticationListener(); }

        if (lobbyCreatedListener == null) { lobbyCreatedListener = new LobbyCreatedListener(); }
        if (lobbyListListener == null) { lobbyListListener = new LobbyListListener(); }
        if (lobbyEnteredListener == null) { lobbyEnteredListener = new LobbyEnteredListener(); }
        if (lobbyDataListener == null) { lobbyDataListener = new LobbyDataListener(); }

        if (achievementRetrieveListener == null) { achievementRetrieveListener = new UserStatsAndAchievementsRetrieveListener(); }

        Debug.Log("ListenersInit");

        // The Steam call result exists only outside UWP/GDK builds; SignIn uses it only under the
        // same condition and only once SteamManager is initialized.
        if (!gc.usingUWP && !gc.usingGDK)
        {
            OnEncryptedAppTicketResponseCallResult = CallResult<EncryptedAppTicketResponse_t>.Create(OnEncryptedAppTicketResponse);
        }
    }

    void ListenersDispose()
    {
        if (authListener != null) { authListener.Dispose(); }

        if (lobbyCreatedListener != null) { lobbyCreatedListener.Dispose(); }
        if (lobbyListListener != null) { lobbyListListener.Dispose(); }
        if (lobbyEnteredListener != null) { lobbyEnteredListener.Dispose(); }
        if (lobbyDataListener != null) { lobbyDataListener.Dispose(); }

        if (achievementRetrieveListener != null) { achievementRetrieveListener.Dispose(); }
    }

    void Init()
    {
        var initParams = new InitParams(clientID, clientSecret);

        Debug.Log("Initializing GalaxyPeer instance...");
        try
        {
            GalaxyInstance.Init(initParams);
            // Failure is logged and swallowed, and SignIn still runs afterwards with the flag left
            // false.
            galaxyFullyInitialized = true;
        }
        catch (GalaxyInstance.Error e)
        {
            Debug.LogWarning("Init failed for reason " + e);
            galaxyFullyInitialized = false;
        }
    }

    void SignIn()
    {
        Debug.Log("Signing user in...");
        try
        {
            // When not on GOG, sign-in goes through Steam if it is available; on UWP/GDK builds
            // neither branch runs and no sign-in is started.
            if (!gc.usingGog)
            {
                if (!gc.usingUWP && !gc.usingGDK && SteamManager.Initialized)
                {
                    Debug.Log("Steam Galaxy Sign In");

                    // Asks for a ticket with no extra user data; the answer arrives asynchronously
                    // in OnEncryptedAppTicketResponse through the call result bound on the next
                    // line.
                    SteamAPICall_t handle = SteamUser.RequestEncryptedAppTicket(null, 0);

                    OnEncryptedAppTicketResponseCallResult.Set(handle);
                }
            }
            else
            {
                Debug.Log("Gog Galaxy Sign In");
                GalaxyInstance.User().SignInGalaxy();

                // SignInGalaxy only starts the process, so the coroutine polls for the outcome.
                StartCoroutine(TestGalaxySignedIn());
            }
        }
        catch (GalaxyInstance.Error e)
        {
            Debug.LogWarning("SignIn failed for reason " + e);
        }
    }

    /// <summary>
    /// All three handlers apply one fallback: in GOG mode with debug controls off, the game leaves
    /// GOG mode, choosing UWP/GDK when either flag is set and otherwise Steam if SteamManager is
    /// initialized; if neither applies it stays on GOG.
    /// </summary>
    public class AuthenticationListener : GlobalAuthListener
    {
        public override void OnAuthSuccess()
        {
            // The fallback also runs on success. Example: usingGog true, usingUWP and usingGDK
            // false, Steam initialized, so usingSteamReal becomes true and usingGog false.
            if(myGc.usingGog && !GameController.gameController.debugControls)
            {
                if (myGc.usingUWP || myGc.usingGDK)
                {
                    Debug.LogError("Reverting to using UWP/GDK A");

                    myGc.usingGog = false;
                }
                else if (SteamManager.Initialized)
                {
                    Debug.LogError("Reverting to using Steam A");

                    myGc.sessionDataBig.usingSteamReal = true;
                    myGc.usingGog = false;
                }
            }

            Debug.Log("Successfully signed in");

            myGalaxyID = GalaxyInstance.User().GetGalaxyID();

            // Achievements can be set once the user's stats are retrieved (on GOG only).
            myGc.steamGog.RequestUserStatsAndAchievements();
        }

        /// <summary>
        /// Field initializer reads the controller when the listener is constructed in
        /// ListenersInit, so GameController.gameController must be set by then.
        /// </summary>
        private GameController myGc = GameController.gameController;

        public override void OnAuthFailure(IAuthListener.FailureReason failureReason)
        {
            if (myGc.usingGog && !myGc.debugControls)
            {
                if (myGc.usingUWP || myGc.usingGDK)
                {
                    Debug.LogError("Reverting to using UWP/GDK B");

                    myGc.usingGog = false;
                }
                else if (SteamManager.Initialized)
                {
                    Debug.LogError("Reverting to using Steam B");

                    myGc.sessionDataBig.usingSteamReal = true;
                    myGc.usingGog = false;
                }
            }

            Debug.LogWarning("Failed to sign in for reason " + failureReason);
        }

        public override void OnAuthLost()
        {
            if (myGc.usingGog && !myGc.debugControls)
            {
                if (myGc.usingUWP || myGc.usingGDK)
                {
                    Debug.LogError("Reverting to using UWP/GDK C");

                    myGc.usingGog = false;
                }
                else if (SteamManager.Initialized)
                {
                    Debug.LogError("Reverting to using Steam C");

                    myGc.sessionDataBig.usingSteamReal = true;
                    myGc.usingGog = false;
                }
            }

            Debug.LogWarning("Authorization lost");
        }
    }

    private class LobbyCreatedListener : GlobalLobbyCreatedListener
    {
        /// <summary>
        /// The switch only logs; the lobby ID is forwarded to the network manager whatever the
        /// result, including errors and results not listed.
        /// </summary>
        public override void OnLobbyCreated(GalaxyID lobbyID, LobbyCreateResult _result)
        {
            Debug.Log("OnLobbyCreated " + lobbyID + " - " + _result);
            switch (_result)
            {
                case LobbyCreateResult.LOBBY_CREATE_RESULT_SUCCESS:
                    {
                        Debug.Log("Lobby created -- SUCCESS!");

                        break;
                    }
				case LobbyCreateResult.LOBBY_CREATE_RESULT_ERROR:
                    {
						Debug.Log("Lobby created -- failure ...");
                        break;
                    }
            }

            GameController.gameController.networkManagerUWP.OnLobbyCreatedGog(lobbyID.GetRealID());
        }
    }

    private class LobbyListListener : GlobalLobbyListListener
    {
        /// <summary>
        /// The count is forwarded even when the list request failed.
        /// </summary>
        public override void OnLobbyList(uint count, LobbyListResult result)
        {
            if (result == LobbyListResult.LOBBY_LIST_RESULT_SUCCESS)
            {
                Debug.Log("Retrieved Lobby List " + count);
            }
            else
                Debug.LogWarning("OnLobbyList failure reason: " + result);

            GameController.gameController.networkManagerUWP.OnGetLobbiesListGog(count);
        }
    }

    private class LobbyEnteredListener : GlobalLobbyEnteredListener
    {
        /// <summary>
        /// Only the four listed results are logged; the lobby ID is forwarded in every case.
        /// </summary>
        public override void OnLobbyEntered(GalaxyID lobbyID, LobbyEnterResult _result)
        {
            switch (_result)
            {
                case LobbyEnterResult.LOBBY_ENTER_RESULT_SUCCESS:
                    {
                        Debug.Log("Entered Lobby");
                        break;
                    }
                case LobbyEnterResult.LOBBY_ENTER_RESULT_LOBBY_DOES_NOT_EXIST:
                    {
                        Debug.LogError("Lobby does not exist");
                        break;
                    }
                case LobbyEnterResult.LOBBY_ENTER_RESULT_LOBBY_IS_FULL:
                    {
                        Debug.LogError("Lobby is full");
                        break;
                    }
                case LobbyEnterResult.LOBBY_ENTER_RESULT_ERROR:
                    {
                        Debug.LogError("Unspecified error");
                        break;
                    }
            }

            GameController.gameController.networkManagerUWP.OnLobbyEnteredGog(lobbyID.GetRealID());
        }
    }

    private class LobbyDataListener : GlobalLobbyDataListener
    {
        public override void OnLobbyDataUpdated(GalaxyID lobbyID, GalaxyID memberID)
        {
            // A zero member ID marks a change to the lobby's own data rather than a member's, and
            // only that case triggers a lobby info read.
            if (memberID == new GalaxyID(0))
            {
                GameController.gameController.networkManagerUWP.OnGetLobbyInfoGog(lobbyID.GetRealID());
            }
        }
    }

    #region Unlock
    /// <summary>
    /// Success sets both the local flag and the unlocks flag; failure resets only the local flag
    /// and leaves the unlocks flag as it was.
    /// </summary>
    private class UserStatsAndAchievementsRetrieveListener : GlobalUserStatsAndAchievementsRetrieveListener
    {
        public bool retrieved = false;

        public override void OnUserStatsAndAchievementsRetrieveSuccess(GalaxyID userID)
        {
            retrieved = true;
            GameController.gameController.unlocks.retrievedUserStatsAndAchievementsGog = true;

            Debug.Log("User " + userID + " stats and achievements retrieved");
        }

        public override void OnUserStatsAndAchievementsRetrieveFailure(GalaxyID userID, IUserStatsAndAchievementsRetrieveListener.FailureReason failureReason)
        {
            retrieved = false; 
            Debug.LogWarning("User " + userID + " stats and achievements could not be retrieved, for reason " + failureReason);
        }
    }
    #endregion

    protected Callback<EncryptedAppTicketResponse_t> Callback_encryptedAppTicketResponse;
    /// <summary>
    /// Created in ListenersInit and bound to each Steam ticket request through Set(handle).
    /// </summary>
    private CallResult<EncryptedAppTicketResponse_t> OnEncryptedAppTicketResponseCallResult;

    /// <summary>
    /// Checks up to 20 times, 0.1 s apart, or about two seconds per round. Example: confirmed on
    /// the third check, it logs "Signed In: 3" after about 0.2 s. If no check succeeds, it waits
    /// one frame, re-issues SignInGalaxy and starts a fresh round, while signInTries is below 5.
    /// </summary>
    IEnumerator TestGalaxySignedIn()
    {
        Debug.Log("Initializing Galaxy SDK...");

        bool isSignedIn = false;

        for (int i = 1; i <= 20; ++i)
        {
            // The unbraced nested if means SignedIn is queried only once Init succeeded.
            if(GalaxyManager.Instance.GalaxyFullyInitialized)
            if (GalaxyManager.Instance.IsSignedIn(true))
            {
                Debug.Log("Signed In: " + i);
                isSignedIn = true;
            }

            if (isSignedIn)
                break;

            yield return new WaitForSeconds(0.1f);
        }

        if (!isSignedIn)
        {
            Debug.Log("Failed to initiate Galaxy");

            yield return null;

            if (signInTries < 5)
            {
                signInTries++;

                // Errors from the retry are discarded, and the next polling round starts anyway.
                try { GalaxyInstance.User().SignInGalaxy(); }
                catch { }

                StartCoroutine(TestGalaxySignedIn());
            }
        }
    }

    /// <summary>
    /// Logs the Galaxy logon state one second after a Steam-ticket sign-in was issued.
    /// </summary>
    IEnumerator Testt()
    {
        yield return new WaitForSeconds(1f);
        Debug.Log("OnEncryptedAppTicketResponse 2: " + GalaxyInstance.User().IsLoggedOn());
    }

    IEnumerator Testt2()
    {
        yield return new WaitForSeconds(1f);
        byte[] encryptedAppTicket;
        encryptedAppTicket = System.BitConverter.GetBytes(21572);

        SteamAPICall_t handle = SteamUser.RequestEncryptedAppTicket(encryptedAppTicket, encryptedAppTicket.Length);

        OnEncryptedAppTicketResponseCallResult.Set(handle);

        Debug.LogError("SteamUser.RequestEncryptedAppTicket(" + encryptedAppTicket + ", " + encryptedAppTicket.Length + ") : " + handle);
    }

    void OnEncryptedAppTicketResponse2(EncryptedAppTicketResponse_t pCallback, bool bIOFailure)
    {
        byte[] ticket = new byte[1024];
        uint ticketSize;
        bool ret = SteamUser.GetEncryptedAppTicket(ticket, ticket.Length, out ticketSize);

        GalaxyInstance.User().SignInSteam(ticket, ticketSize, SteamFriends.GetPersonaName());
        Debug.LogError("RESPONSE: " + GalaxyInstance.User().IsLoggedOn() + " - " + ret + " - " + ticket + " - " + ticketSize + " - " + pCallback.m_eResult + " - " + 154);

        Debug.LogError(SteamUtils.GetAppID());
    }

    /// <summary>
    /// Returns without signing in if Steam reports a non-OK result or the ticket cannot be copied.
    /// Otherwise Galaxy gets the first ticketSize bytes of the 1024-byte buffer together with the
    /// Steam persona name, and polling starts.
    /// </summary>
    void OnEncryptedAppTicketResponse(EncryptedAppTicketResponse_t pCallback, bool bIOFailure)
    {
        string personaName = SteamFriends.GetPersonaName();

        byte[] ticket = new byte[1024];

        if (pCallback.m_eResult != EResult.k_EResultOK)
        {
            return;
        }

        uint ticketSize;
        if(!SteamUser.GetEncryptedAppTicket(ticket, ticket.Length, out ticketSize))
        {
            return;
        }

        GalaxyInstance.User().SignInSteam(ticket, ticketSize, personaName);
        Debug.Log("OnEncryptedAppTicketResponse: " + GalaxyInstance.User().IsLoggedOn() + " -  - " + pCallback.m_eResult + " - " + 154);

        StartCoroutine(TestGalaxySignedIn());
        StartCoroutine(Testt());
    }

    /// <summary>
    /// Returns false both when the user is not signed in and when the query throws
    /// GalaxyInstance.Error, so callers cannot tell the two apart. Passing silent suppresses the
    /// logging, as the polling loop does.
    /// </summary>
    public bool IsSignedIn(bool silent = false)
    {
        bool signedIn = false;
        if (!silent)
            Debug.Log("Checking SignedIn status...");

        try
        {
            signedIn = GalaxyInstance.User().SignedIn();

            if (!silent)
                Debug.Log("User SignedIn: " + signedIn);
        }
        catch (GalaxyInstance.Error e)
        {
            if (!silent)
                Debug.LogWarning("Could not check user signed in status for reason " + e);
        }

        return signedIn;
    }

    /// <summary>
    /// Same pattern as IsSignedIn but for the Galaxy logon state; an SDK error also yields false.
    /// </summary>
    public bool IsLoggedOn(bool silent = false)
    {
        bool isLoggedOn = false;
        if(!silent)
            Debug.Log("Checking LoggedOn status...");

        try
        {
            isLoggedOn = GalaxyInstance.User().IsLoggedOn();

            if (!silent)
                Debug.Log("User logged on: " + isLoggedOn);
        }
        catch (GalaxyInstance.Error e)
        {
            if (!silent)
                Debug.LogWarning("Could not check user logged on status for reason " + e);
        }

        return isLoggedOn;
    }

    /// <summary>
    /// An SDK error is logged and reported as not installed.
    /// </summary>
    public bool IsDlcInstalled(ulong productID)
    {
        bool isDlcInstalled = false;
        Debug.Log("Checking is DLC " + productID + " installed");

        try
        {
            isDlcInstalled = GalaxyInstance.Apps().IsDlcInstalled(productID);
            Debug.Log("DLC " + productID + " installed " + isDlcInstalled);
        }
        catch (GalaxyInstance.Error e)
        {
            Debug.LogWarning("Could not check is DLC " + productID + " installed for reason " + e);
        }

        return isDlcInstalled;
    }

    /// <summary>
    /// Returns null when the SDK throws, so callers must handle a missing language.
    /// </summary>
    public string GetCurrentGameLanguage()
    {
        string currentGameLanguage = null;
        Debug.Log("Checking current game language");

        try
        {
            currentGameLanguage = GalaxyInstance.Apps().GetCurrentGameLanguage();
            Debug.Log("Current game language is " + currentGameLanguage);
        }
        catch (GalaxyInstance.Error e)
        {
            Debug.Log("Could not check current game language for reason " + e);
        }

        return currentGameLanguage;
    }

    /// <summary>
    /// One counter shared by every polling coroutine, whether started by the GOG or the Steam path;
    /// it is only ever incremented, so at most five retries happen in total.
    /// </summary>
    public int signInTries = 0;
}
