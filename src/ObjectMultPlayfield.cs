using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// The network relay every playfield object carries (agents through its subclass ObjectMult): it mirrors sounds,
/// status texts and state indicators of its object to the other players. The server sends with CallRpc*, a client
/// with CallCmd*; the receiving side finds the object by its net id and repeats the local call.
/// </summary>
public partial class ObjectMultPlayfield : NetworkBehaviour
{
	public GameController gc;
	public GameResources gr;
	public PlayfieldObject playfieldObject;
	private Coroutine tempDisableNetworkTransformCoroutine;

	protected virtual void Awake()
	{
		this.gc = GameController.gameController;
		if (this.gc != null)
		{
			this.gr = this.gc.gameResources;
		}
		this.playfieldObject = base.GetComponent<PlayfieldObject>();
	}

	/// <summary>Picks up the controller and the object when they did not exist yet at Awake.</summary>
	protected virtual void Start()
	{
		if (this.gc == null)
		{
			this.gc = GameController.gameController;
		}
		if (this.gr == null && this.gc != null)
		{
			this.gr = this.gc.gameResources;
		}
		if (this.playfieldObject == null)
		{
			this.playfieldObject = base.GetComponent<PlayfieldObject>();
		}
	}

	/// <summary>
	/// Runs every frame for each networked object in multiplayer: keeps the object's objectNetID in step with the
	/// id its NetworkIdentity got when it was spawned, since the senders name objects by it.
	/// </summary>
	public void UpdateObjectMultPlayfield()
	{
		if (this.playfieldObject == null)
		{
			this.playfieldObject = base.GetComponent<PlayfieldObject>();
			if (this.playfieldObject == null)
			{
				return;
			}
		}
		NetworkInstanceId myNetID = base.netId;
		if (!myNetID.IsEmpty() && this.playfieldObject.objectNetID != myNetID)
		{
			this.playfieldObject.objectNetID = myNetID;
		}
	}

	/// <summary>The playfield object a net id names on this side (server or client), or null.</summary>
	protected PlayfieldObject FindPlayfieldObject(NetworkInstanceId objectID)
	{
		if (objectID == NetworkInstanceId.Invalid)
		{
			return null;
		}
		GameObject gameObject = NetworkServer.active ? NetworkServer.FindLocalObject(objectID) : ClientScene.FindLocalObject(objectID);
		if (gameObject == null)
		{
			return null;
		}
		return gameObject.GetComponent<PlayfieldObject>();
	}

	[Command]
	public void CmdPlayAudioPlayer(int clipNum, NetworkInstanceId cameFromClient)
	{
		// The server plays the player's sound, which sends it on to every client.
		this.gc.audioHandler.Play(this.playfieldObject, this.gc.audioHandler.FindClipName(clipNum), cameFromClient);
	}

	[ClientRpc]
	public void RpcPlayAudioPlayer(int clipNum, NetworkInstanceId cameFromClient)
	{
		// The server and the client whose player raised the sound have already played it.
		if (this.gc.serverPlayer || this.playfieldObject == null)
		{
			return;
		}
		if (this.gc.playerAgent != null && cameFromClient == this.gc.playerAgent.objectNetID)
		{
			return;
		}
		this.gc.audioHandler.Play(this.playfieldObject, this.gc.audioHandler.FindClipName(clipNum), cameFromClient, true);
	}

	[ClientRpc]
	public void RpcPlayAudioObject(NetworkInstanceId objectID, int clipNum, NetworkInstanceId cameFromClient)
	{
		if (this.gc.serverPlayer)
		{
			return;
		}
		PlayfieldObject myObject = this.FindPlayfieldObject(objectID);
		if (myObject != null)
		{
			this.gc.audioHandler.Play(myObject, this.gc.audioHandler.FindClipName(clipNum), cameFromClient, true);
		}
	}

	[Command]
	public void CmdStopAudio(NetworkInstanceId objectID, int clipNum)
	{
		PlayfieldObject myObject = this.FindPlayfieldObject(objectID);
		if (myObject != null)
		{
			this.gc.audioHandler.StopOnClients(myObject, this.gc.audioHandler.FindClipName(clipNum));
		}
	}

	[ClientRpc]
	public void RpcStopAudio(NetworkInstanceId objectID, int clipNum)
	{
		if (this.gc.serverPlayer)
		{
			return;
		}
		PlayfieldObject myObject = this.FindPlayfieldObject(objectID);
		if (myObject != null)
		{
			this.gc.audioHandler.Stop(myObject, this.gc.audioHandler.FindClipName(clipNum));
		}
	}

	[Command]
	public void CmdFadeAudio(NetworkInstanceId objectID, int clipNum)
	{
		PlayfieldObject myObject = this.FindPlayfieldObject(objectID);
		if (myObject != null)
		{
			this.gc.audioHandler.FadeOnClients(myObject, this.gc.audioHandler.FindClipName(clipNum));
		}
	}

	[ClientRpc]
	public void RpcFadeAudio(NetworkInstanceId objectID, int clipNum)
	{
		if (this.gc.serverPlayer)
		{
			return;
		}
		PlayfieldObject myObject = this.FindPlayfieldObject(objectID);
		if (myObject != null)
		{
			this.gc.audioHandler.Fade(myObject, this.gc.audioHandler.FindClipName(clipNum));
		}
	}

	/// <summary>A client's own status text (buffs, level up) goes to the server, which shows it and relays it.</summary>
	public void SpawnStatusText(string textType, string firstText, string textDB, NetworkInstanceId cameFromClient, string extraText1, string extraText2)
	{
		if (!this.gc.multiplayerMode)
		{
			return;
		}
		if (this.gc.serverPlayer)
		{
			this.CallRpcSpawnStatusText(textType, firstText, textDB, cameFromClient, extraText1, extraText2);
			return;
		}
		this.CallCmdSpawnStatusText(textType, firstText, textDB, cameFromClient, extraText1, extraText2);
	}

	[Command]
	public void CmdSpawnStatusText(string textType, string firstText, string textDB, NetworkInstanceId cameFromClient, string extraText1, string extraText2)
	{
		if (this.playfieldObject != null)
		{
			this.gc.spawnerMain.SpawnStatusText(this.playfieldObject, textType, firstText, textDB, cameFromClient, extraText1, extraText2);
		}
	}

	[ClientRpc]
	public void RpcSpawnStatusText(string textType, string firstText, string textDB, NetworkInstanceId cameFromClient, string extraText1, string extraText2)
	{
		if (this.gc.serverPlayer || this.playfieldObject == null)
		{
			return;
		}
		// The client that sent the text has shown it already.
		if (this.gc.playerAgent != null && cameFromClient == this.gc.playerAgent.objectNetID)
		{
			return;
		}
		this.gc.spawnerMain.SpawnStatusText(this.playfieldObject, textType, firstText, textDB, cameFromClient, extraText1, extraText2);
	}

	/// <summary>The server shows a state indicator (battle, search, dizzy ...) on the clients too.</summary>
	public void SpawnStateIndicator(string myAnim)
	{
		if (this.gc.multiplayerMode && this.gc.serverPlayer)
		{
			this.CallRpcSpawnStateIndicator(myAnim);
		}
	}

	[ClientRpc]
	public void RpcSpawnStateIndicator(string myAnim)
	{
		if (!this.gc.serverPlayer && this.playfieldObject != null)
		{
			this.gc.spawnerMain.SpawnStateIndicator(this.playfieldObject, myAnim);
		}
	}

	public void StateIndicatorOff()
	{
		if (this.gc.multiplayerMode && this.gc.serverPlayer)
		{
			this.CallRpcStateIndicatorOff();
		}
	}

	[ClientRpc]
	public void RpcStateIndicatorOff()
	{
		if (!this.gc.serverPlayer && this.playfieldObject != null && this.playfieldObject.stateIndicator != null)
		{
			this.playfieldObject.stateIndicator.StateIndicatorOff();
		}
	}

	/// <summary>
	/// A client that just released a mind-controlled agent stops taking its position from the network for a moment,
	/// so the agent is not pulled back to where the controller last had it.
	/// </summary>
	public void TempDisableNetworkTransform(Agent myAgent)
	{
		if (myAgent == null || myAgent.networkTransform == null)
		{
			return;
		}
		if (this.tempDisableNetworkTransformCoroutine != null)
		{
			base.StopCoroutine(this.tempDisableNetworkTransformCoroutine);
		}
		this.tempDisableNetworkTransformCoroutine = base.StartCoroutine(this.TempDisableNetworkTransform2(myAgent));
	}

	private IEnumerator TempDisableNetworkTransform2(Agent myAgent)
	{
		myAgent.networkTransform.enabled = false;
		yield return new WaitForSeconds(0.5f);
		if (myAgent != null && myAgent.networkTransform != null)
		{
			myAgent.networkTransform.enabled = true;
		}
		this.tempDisableNetworkTransformCoroutine = null;
	}
}
