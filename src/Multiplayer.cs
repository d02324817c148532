/*
 * Thin NetworkBehaviour front end: StartHost and StartClient hand off to NetworkManager.singleton,
 * and the one chat command appends a message to the shared GameController's chat log.
 */
using UnityEngine;
using UnityEngine.Networking;
using Rewired;

[NetworkSettings(channel = 0, sendInterval = 0.1f)]
    public class Multiplayer : NetworkBehaviour
    {
    GameController gc;

    void Awake()
        {
        gc = GameController.gameController;
    }

    public void StartHost()
        {
        NetworkManager.singleton.StartHost();
    }

    public void StartClient()
        {
        NetworkManager.singleton.StartClient();
    }

    /// <summary>
    /// As a Command this runs on the server when a client calls it, so the text is added to the
    /// server's chat log.
    /// </summary>
    [Command]
    public void CmdSendChatMessage(string myMessage)
        {
        float scrollSpot = gc.chatLog.scrollBar.value;
        gc.chatLog.AddChatlogText(myMessage, true);
    }

    // Update is called once per frame
    void Update()
        {

    }

    [Command]
    void CmdAttack()
    {

    }

    [Command]
    void CmdSpecialAbility()
    {

    }

    void Interact()
    {

    }

    void SpawnBullet()
    {

    }

    void SpawnItem()
    {
        
    }

    void SpawnObjectReal()
    {

    }

    void SpawnAgent()
    {

    }

    void SpawnExplosion()
    {

    }

    void SpawnFire()
    {

    }

    void SpawnGas()
    {

    }
}
