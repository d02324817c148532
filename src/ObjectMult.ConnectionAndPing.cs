/*
 * Keeps networked player connections alive and reacts to them leaving, and runs some client-side
 * startup and ending steps. Clients call PingServerRegularly, which sends CmdPingServer every 5
 * seconds. On the server, CheckTimeSinceLastPing2 counts up the slot timeSinceLastPing[playerColor
 * - 1], and each CmdPingServer resets that slot to zero. If the slot reaches timeLimitForPing, the
 * agent is disconnected. When a client gets a disconnect notice, it answers with
 * CmdDontDisconnectMe, which records its ID in dontDisconnectIDs. The RPCs here act only on
 * non-server machines, so the host does not repeat what it has already done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public partial class ObjectMult : ObjectMultPlayfield
{
	[ClientRpc]
	public void RpcDisconnectNotify2(string playerUniqueID)
	{
		if (gc.playerAgent.playerUniqueID == playerUniqueID)
		{
			Debug.Log("RpcDisconnectNotify2 Called: " + playerUniqueID);
		}
		// Only the client this notice names, and never the host, answers it.
		if (gc.playerAgent.playerUniqueID == playerUniqueID && !gc.serverPlayer)
		{
			Debug.Log("Disconnect Notification 2: " + playerUniqueID);
			// The client answers only if it has no quit reason yet, or its reason is "Disconnect".
			// A client leaving for any other reason stays silent and is let go.
			if (gc.sessionDataBig.quitToMainMenuReason == "" || gc.sessionDataBig.quitToMainMenuReason == "Disconnect")
			{
				Debug.Log("Sending back Reconnect notification (2)");
				CallCmdDontDisconnectMe(playerUniqueID);
			}
		}
	}

	[Command]
	public void CmdDontDisconnectMe(string playerUniqueID)
	{
		Debug.Log("Received DontDisconnect: " + playerUniqueID);
		// The ID is added only while a disconnect for it is pending. The second check stops the
		// same ID from being added twice.
		if (gc.networkManagerB.disconnectingIDs.Contains(playerUniqueID) && !gc.networkManagerB.dontDisconnectIDs.Contains(playerUniqueID))
		{
			gc.networkManagerB.dontDisconnectIDs.Add(playerUniqueID);
		}
	}

	[ClientRpc]
	public void RpcSuccessfulReconnect(string playerUniqueID, int methodUsed)
	{
		if (gc.playerAgent.playerUniqueID == playerUniqueID)
		{
			Debug.Log("RpcSuccessfulReconnect Called: " + playerUniqueID + " - " + methodUsed);
		}
		if (gc.playerAgent.playerUniqueID == playerUniqueID && !gc.serverPlayer)
		{
			bool flag = true;
			// The flag turns false when the chat is scrolled away from zero with its scrollbar
			// visible. It is passed to AddChatlogText along with the message.
			if (gc.chatLog.scrollBar.value != 0f && gc.chatLog.scrollBarGo.activeSelf)
			{
				flag = false;
			}
			GetChatPlayerColor(agent.playerColor);
			string text = "<color=red>Code #" + methodUsed + ": If you see this message, does your game get 'weird' in any way?  Let Alex know in the feedback form.</color> ";
			gc.audioHandler.PlayMust(gc.playerAgent, "ChatMessage");
			gc.chatLog.AddChatlogText(text, flag);
		}
	}

	[ClientRpc]
	public void RpcServerQuit()
	{
		if (!gc.serverPlayer)
		{
			gc.loadLevel.QuitToMainMenu("ServerQuit");
		}
	}

	public void CheckTimeSinceLastPing()
	{
		Debug.Log("CheckTimeSinceLastPing " + agent + " - " + agent.playerColor + " - " + agent.playerUniqueID);
		// The slot is reset before the watcher starts, so the wait begins at zero. A negative
		// value in the slot is what stops the watcher early.
		gc.networkManagerB.timeSinceLastPing[agent.playerColor - 1] = 0f;
		StartCoroutine(CheckTimeSinceLastPing2());
	}

	private IEnumerator CheckTimeSinceLastPing2()
	{
		int x = agent.playerColor - 1;
		// The timer only advances while a level is loaded and no restart or level switch is under
		// way. This keeps loading time from counting as silence. Example: with a limit of 20 and
		// pings every 5 seconds, the slot peaks near 5.
		while (gc.networkManagerB.timeSinceLastPing[x] < timeLimitForPing && gc.networkManagerB.timeSinceLastPing[x] >= 0f)
		{
			if (gc.loadComplete && !gc.networkManagerB.waitingForClientsToExitLevel && !gc.loadLevel.restartingGame && !gc.loadLevel.switchingLevel)
			{
				gc.networkManagerB.timeSinceLastPing[x] += Time.deltaTime;
			}
			yield return null;
		}
		// A non-negative value here means the limit was reached, which is a timeout. A negative
		// value means the watcher was stopped, and the slot is then set to -1.
		if (gc.networkManagerB.timeSinceLastPing[x] >= 0f)
		{
			// If reading agentList[x] throws, the catch writes the same log without that entry.
			try
			{
				Debug.Log(agent + " - " + x + " - " + agent.playerUniqueID + " - " + agent.isPlayer + " - " + agent.playerColor + " - " + agent.localPlayer + " - " + gc.networkManagerB.agentList[x] + " - Too long since last ping, disconnecting");
			}
			catch
			{
				Debug.Log(agent + " - " + x + " - " + agent.playerUniqueID + " - " + agent.isPlayer + " - " + agent.playerColor + " - " + agent.localPlayer + " -  - Too long since last ping, disconnecting");
			}
			// Only remote agents are marked clientQuitting; the local or host player agent is not.
			if (agent != gc.playerAgent && agent.name != "Playerr" && agent.isPlayer != 1 && !agent.localPlayer)
			{
				agent.clientQuitting = true;
			}
			// DisconnectReal takes the agent's index in agentListSolid, which is found by search
			// and is not taken to be x.
			for (int i = 0; i < gc.networkManagerB.agentListSolid.Count; i++)
			{
				if (agent == gc.networkManagerB.agentListSolid[i])
				{
					gc.networkManagerB.DisconnectReal(i);
				}
			}
		}
		else
		{
			gc.networkManagerB.timeSinceLastPing[x] = -1f;
		}
	}

	[Command]
	public void CmdPingServer()
	{
		if (agent.playerColor != 0)
		{
			gc.networkManagerB.timeSinceLastPing[agent.playerColor - 1] = 0f;
		}
		// Every ping sets the limit to 20 seconds. Before the first ping arrives, the field's
		// earlier value applies.
		timeLimitForPing = 20;
	}

	public void PingServerRegularly()
	{
		StartCoroutine(PingServerRegularly2());
	}

	private IEnumerator PingServerRegularly2()
	{
		float myPingTime = 0f;
		while (true)
		{
			myPingTime += Time.deltaTime;
			// Once 5 seconds of frame time add up, a ping is sent and the counter restarts from
			// zero.
			if (myPingTime >= 5f)
			{
				gc.playerAgent.objectMult.CallCmdPingServer();
				myPingTime = 0f;
			}
			yield return null;
		}
	}

	[ClientRpc]
	public void RpcStartEndingCinematic()
	{
		if (!gc.serverPlayer)
		{
			gc.ending.enabled = true;
			gc.ending.StartCinematics(agent);
		}
	}

	[ClientRpc]
	public void RpcStartEndingCinematic2()
	{
		if (!gc.serverPlayer)
		{
			gc.ending.enabled = true;
			gc.ending.StartCinematics2(agent);
		}
	}

	[Command]
	public void CmdSetMayorTurnover(string myTurnover)
	{
		gc.ending.SetMayorTurnover(myTurnover);
	}

	[ClientRpc]
	public void RpcDoOnStartHost()
	{
		Debug.Log("RpcDoOnStartHost " + gc.serverPlayer + " - " + agent.localPlayer);
		if (!gc.serverPlayer)
		{
			StartCoroutine(DoOnStartHost2());
		}
	}

	private IEnumerator DoOnStartHost2()
	{
		// Waits until the agent's name is non-empty before starting the agent.
		while (agent.agentName == "" || agent.agentName == null)
		{
			yield return null;
		}
		Debug.Log("DoOnStartHost2 " + gc.serverPlayer + " - " + agent.localPlayer);
		yield return null;
		// The didStartReal check keeps an agent that already started from running Awake and Start
		// a second time.
		if (!agent.didStartReal)
		{
			agent.RecycleAwake();
			agent.RecycleStart();
		}
	}

	[ClientRpc]
	public void RpcDoOnStartClient(Vector3 spawnPosition)
	{
		Debug.Log("RpcDoOnStartClient " + agent + " - " + gc.serverPlayer + " - " + agent.localPlayer + " - " + agent.agentName);
		if (!gc.serverPlayer)
		{
			StartCoroutine(DoOnStartClient2(spawnPosition));
		}
	}

	private IEnumerator DoOnStartClient2(Vector3 spawnPosition)
	{
		while (agent.agentName == "" || agent.agentName == null)
		{
			yield return null;
		}
		Debug.Log("DoOnStartClient2 " + agent + " - " + agent.agentName + " - " + gc.serverPlayer + " - " + agent.localPlayer);
		yield return null;
		if (!agent.didStartReal)
		{
			// The spawn position is applied before RecycleAwake runs.
			agent.transform.position = spawnPosition;
			agent.RecycleAwake();
			if (agent.localPlayer)
			{
				// Only the local player gets OnStartLocalPlayer, and it runs between the Awake and
				// Start steps.
				agent.objectMultAgent.OnStartLocalPlayer();
			}
			agent.RecycleStart();
		}
	}

	public void SetRelPlayer(int myPlayerNum, int myRel)
	{
		// Player numbers 2 to 4 are handled; any other number changes nothing. Each match stores
		// the value and sets its matching didSet flag.
		if (myPlayerNum == 2)
		{
			oma.relPlayer2 = myRel;
			didSetRelPlayer2 = true;
		}
		if (myPlayerNum == 3)
		{
			oma.relPlayer3 = myRel;
			didSetRelPlayer3 = true;
		}
		if (myPlayerNum == 4)
		{
			oma.relPlayer4 = myRel;
			didSetRelPlayer4 = true;
		}
	}
}
