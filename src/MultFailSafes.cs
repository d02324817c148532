/*
 * Client-side watchdog coroutines for the multiplayer join sequence, each waiting on one handshake
 * flag held by the shared GameController or the agent's objectMult. Every one polls at five second
 * intervals, re-sends its server command once if the flag is still false, and calls QuitToMainMenu
 * with "Disconnected" on the next miss or as soon as the agent reference goes null. All seven
 * share the same skeleton and differ only in the flag they watch and the command they resend. They
 * are IEnumerators, so they do nothing until a caller runs them with StartCoroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds no join state of its own; each coroutine keeps its own attempt counter, so several can run
/// side by side without sharing counts.
/// </summary>
public class MultFailSafes : MonoBehaviour
{
    /// <summary>
    /// Cached in Awake from the static GameController instance, so the coroutines rely on Awake
    /// having run before they are started.
    /// </summary>
    GameController gc;

    private void Awake()
    {
        gc = GameController.gameController;
    }

    /// <summary>
    /// Waits for networkManagerB.clientVerified; a retry re-sends the client's identity (unique ID,
    /// unique number, gc.xID and a platform ID) to the server.
    /// </summary>
    public IEnumerator RetryVerifyCheck(Agent myAgent)
    {
        Debug.Log("RetryVerifyCheck " + this);
        // Counts attempts from 1: the first miss at 5 s raises it to 2 and triggers one resend,
        // the second miss at 10 s raises it to 3 and quits to the main menu.
        int checkNum = 1;
        // If the flag is already true on entry the loop body never runs and the coroutine finishes
        // at once.
        while (gc.networkManagerB.clientVerified == false)
        {
            // The server gets five seconds to answer before anything is checked or resent.
            yield return new WaitForSeconds(5f);
            // Unity's overloaded equality makes a destroyed Agent compare equal to null, so a
            // player object torn down during the wait is treated as a lost connection and the loop
            // is left.
            if (myAgent == null)
            {
                Debug.LogError("Disconnected during RetryVerifyCheck A");
                Debug.Log("Disconnected during RetryVerifyCheck A");
                gc.loadLevel.QuitToMainMenu("Disconnected");
                break;
            }
            else
            {
                // Re-read after the wait because the reply may have arrived during those five
                // seconds; if it did, nothing is sent and the while condition ends the loop.
                if (gc.networkManagerB.clientVerified == false)
                {
                    checkNum++;
                    // No break follows the quit, so the loop still ends only when the flag turns
                    // true.
                    if (checkNum >= 3)
                    {
                        Debug.LogError("Disconnected during RetryVerifyCheck");
                        Debug.Log("Disconnected during RetryVerifyCheck");
                        gc.loadLevel.QuitToMainMenu("Disconnected");
                    }
                    else
                    {
                        Debug.LogError("Doing Client RetryVerifyCheck Again: " + checkNum);
                        Debug.Log("Doing Client RetryVerifyCheck Again: " + checkNum);
                        // On Steam or GDK sessions a platform ID is fetched and stored on the
                        // agent before sending; otherwise the ID sent is 0 and the GDK flag false.
                        if (gc.sessionDataBig.usingSteam || gc.usingGDK)
                        {
                            // Any exception from fetching the ID or from the first send falls
                            // through to the catch, which re-sends the same identity with an ID of
                            // 0.
                            try
                            {
                                myAgent.steamID = gc.steamGog.GetID();
                                myAgent.gdkPlayer = gc.usingGDK;
                                myAgent.objectMultAgent.CallCmdTellServerMyIdentity(myAgent.playerUniqueID, myAgent.playerUniqueNum, gc.xID, myAgent.steamID, gc.usingGDK);
                            }
                            catch
                            {
                                myAgent.objectMultAgent.CallCmdTellServerMyIdentity(myAgent.playerUniqueID, myAgent.playerUniqueNum, gc.xID, 0, gc.usingGDK);
                            }
                        }
                        else
                        {
                            myAgent.objectMultAgent.CallCmdTellServerMyIdentity(myAgent.playerUniqueID, myAgent.playerUniqueNum, gc.xID, 0, false);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Same pattern for the used-chunks request, watching gc.loadLevel.startedLoadStuff2; the
    /// resend goes through gc.playerAgent, not the myAgent argument, whose only role here is the
    /// null check.
    /// </summary>
    public IEnumerator RetryRetrieveUsedChunks(Agent myAgent)
    {
        Debug.Log("RetryRetrieveUsedChunks " + this);
        int checkNum = 1;
        while(gc.loadLevel.startedLoadStuff2 == false)
        {
            yield return new WaitForSeconds(5f);
            if (myAgent == null)
            {
                Debug.LogError("Disconnected during RetryRetrieveUsedChunks Check A");
                Debug.Log("Disconnected during RetryRetrieveUsedChunks Check A");
                gc.loadLevel.QuitToMainMenu("Disconnected");
                break;
            }
            else
            {
                if (gc.loadLevel.startedLoadStuff2 == false)
                {
                    checkNum++;
                    if (checkNum >= 3)
                    {
                        Debug.LogError("Disconnected during RetryRetrieveUsedChunks Check");
                        Debug.Log("Disconnected during RetryRetrieveUsedChunks Check");
                        gc.loadLevel.QuitToMainMenu("Disconnected");
                    }
                    else
                    {
                        Debug.LogError("Doing Client RetryRetrieveUsedChunks Again: " + checkNum);
                        Debug.Log("Doing Client RetryRetrieveUsedChunks Again: " + checkNum);
                        gc.playerAgent.objectMult.CallCmdRetrieveUsedChunks();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Watches a flag on the passed agent's objectMult but resends through
    /// gc.playerAgent.objectMult.
    /// </summary>
    public IEnumerator RetryReadyForObjects(Agent myAgent)
    {
        Debug.Log("RetryReadyForObjects " + this);
        int checkNum = 1;
        while (myAgent.objectMult.gotReadyForObjects == false)
        {
            yield return new WaitForSeconds(5f);
            if (myAgent == null)
            {
                Debug.LogError("Disconnected during RetryReadyForObjects Check A");
                Debug.Log("Disconnected during RetryReadyForObjects Check A");
                gc.loadLevel.QuitToMainMenu("Disconnected");
                break;
            }
            else
            {
                if (myAgent.objectMult.gotReadyForObjects == false)
                {
                    checkNum++;
                    if (checkNum >= 3)
                    {
                        Debug.LogError("Disconnected during RetryReadyForObjects Check");
                        Debug.Log("Disconnected during RetryReadyForObjects Check");
                        gc.loadLevel.QuitToMainMenu("Disconnected");
                    }
                    else
                    {
                        Debug.LogError("Doing Client RetryReadyForObjects Again: " + checkNum);
                        Debug.Log("Doing Client RetryReadyForObjects Again: " + checkNum);
                        gc.playerAgent.objectMult.CallCmdReadyForObjects();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Watches gotPlayerReady; each resend carries the local player's health and ghost values as
    /// read at the moment of the retry, not those from the first attempt.
    /// </summary>
    public IEnumerator RetryPlayerReady(Agent myAgent)
    {
        Debug.Log("RetryPlayerReady " + this);
        int checkNum = 1;
        while (myAgent.objectMult.gotPlayerReady == false)
        {
            yield return new WaitForSeconds(5f);
            if (myAgent == null)
            {
                Debug.LogError("Disconnected during RetryPlayerReady Check A");
                Debug.Log("Disconnected during RetryPlayerReady Check A");
                gc.loadLevel.QuitToMainMenu("Disconnected");
                break;
            }
            else
            {
                if (myAgent.objectMult.gotPlayerReady == false)
                {
                    checkNum++;
                    if (checkNum >= 3)
                    {
                        Debug.LogError("Disconnected during RetryPlayerReady Check");
                        Debug.Log("Disconnected during RetryPlayerReady Check");
                        gc.loadLevel.QuitToMainMenu("Disconnected");
                    }
                    else
                    {
                        Debug.LogError("Doing Client RetryPlayerReady Again: " + checkNum);
                        Debug.Log("Doing Client RetryPlayerReady Again: " + checkNum);
                        gc.playerAgent.objectMult.CallCmdPlayerReady(gc.playerAgent.health, gc.playerAgent.ghost);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Watches gotLoadLevelStuff3 and, unlike the two coroutines before it, resends through the
    /// myAgent argument itself.
    /// </summary>
    public IEnumerator RetryRetrieveLoadLevelStuffCheck(Agent myAgent)
    {
        Debug.Log("RetrieveLoadLevelStuffCheck " + this);
        int checkNum = 1;
        while (myAgent.objectMult.gotLoadLevelStuff3 == false)
        {
            yield return new WaitForSeconds(5f);
            if (myAgent == null)
            {
                Debug.LogError("Disconnected during RetrieveLoadLevelStuff Check A");
                Debug.Log("Disconnected during RetrieveLoadLevelStuff Check A");
                gc.loadLevel.QuitToMainMenu("Disconnected");
                break;
            }
            else
            {
                if (myAgent.objectMult.gotLoadLevelStuff3 == false)
                {
                    checkNum++;
                    if (checkNum >= 3)
                    {
                        Debug.LogError("Disconnected during RetrieveLoadLevelStuff Check");
                        Debug.Log("Disconnected during RetrieveLoadLevelStuff Check");
                        gc.loadLevel.QuitToMainMenu("Disconnected");
                    }
                    else
                    {
                        Debug.LogError("Doing Client RetrieveLoadLevelStuff Again: " + checkNum);
                        Debug.Log("Doing Client RetrieveLoadLevelStuff Again: " + checkNum);
                        myAgent.objectMult.CallCmdRetrieveLoadLevelStuff3();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Fourth load stage; here and in the fifth stage below, both the watched flag and the resent
    /// command go through myAgent.objectMult.
    /// </summary>
    public IEnumerator RetryLoadLevelStuff4(Agent myAgent)
    {
        Debug.Log("RetryLoadLevelStuff4 " + this);
        int checkNum = 1;
        while (myAgent.objectMult.gotLoadLevelStuff4 == false)
        {
            yield return new WaitForSeconds(5f);
            if (myAgent == null)
            {
                Debug.LogError("Disconnected during RetryLoadLevelStuff4 Check A");
                Debug.Log("Disconnected during RetryLoadLevelStuff4 Check A");
                gc.loadLevel.QuitToMainMenu("Disconnected");
                break;
            }
            else
            {
                if (myAgent.objectMult.gotLoadLevelStuff4 == false)
                {
                    checkNum++;
                    if (checkNum >= 3)
                    {
                        Debug.LogError("Disconnected during RetryLoadLevelStuff4 Check");
                        Debug.Log("Disconnected during RetryLoadLevelStuff4 Check");
                        gc.loadLevel.QuitToMainMenu("Disconnected");
                    }
                    else
                    {
                        Debug.LogError("Doing Client RetryLoadLevelStuff4 Again: " + checkNum);
                        Debug.Log("Doing Client RetryLoadLevelStuff4 Again: " + checkNum);
                        myAgent.objectMult.CallCmdRetrieveLoadLevelStuff4();
                    }
                }
            }
        }
    }
    /// <summary>
    /// This stage logs the same message for the null-agent exit and the retry-limit exit, so the
    /// log alone does not tell the two apart.
    /// </summary>
    public IEnumerator RetryLoadLevelStuff5(Agent myAgent)
    {
        Debug.Log("RetryLoadLevelStuff5 " + this);
        int checkNum = 1;
        while (myAgent.objectMult.gotLoadLevelStuff5 == false)
        {
            yield return new WaitForSeconds(5f);
            if (myAgent == null)
            {
                Debug.LogError("Disconnected during RetryLoadLevelStuff5 Check");
                Debug.Log("Disconnected during RetryLoadLevelStuff5 Check");
                gc.loadLevel.QuitToMainMenu("Disconnected");
                break;
            }
            else
            {
                if (myAgent.objectMult.gotLoadLevelStuff5 == false)
                {
                    checkNum++;
                    if (checkNum >= 3)
                    {
                        Debug.LogError("Disconnected during RetryLoadLevelStuff5 Check");
                        Debug.Log("Disconnected during RetryLoadLevelStuff5 Check");
                        gc.loadLevel.QuitToMainMenu("Disconnected");
                    }
                    else
                    {
                        Debug.LogError("Doing Client RetryLoadLevelStuff5 Again: " + checkNum);
                        Debug.Log("Doing Client RetryLoadLevelStuff5 Again: " + checkNum);
                        myAgent.objectMult.CallCmdRetrieveLoadLevelStuff5();
                    }
                }
            }
        }
    }
}
