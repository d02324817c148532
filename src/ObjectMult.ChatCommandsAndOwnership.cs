using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Steamworks;
#if ENABLE_CLOUD_SERVICES_ANALYTICS
using UnityEngine.Analytics;
#endif

public partial class ObjectMult : ObjectMultPlayfield
{
    public void ShowChatCommand(string myMessage)
	{
		string myColor = GetChatPlayerColor(agent.playerColor);

        string myString = "";
        if (myMessage == "Welcome")
		{
			if (gc.consoleVersion)
			{
				if (gc.switchVersion)
				{
					myString = gc.nameDB.GetName("Chat_Welcome_Switch", "Interface");
				}
				else if (gc.xboxVersion)
				{
					myString = gc.nameDB.GetName("Chat_Welcome_Xbox", "Interface");
				}
				else if (gc.ps4Version)
				{
					myString = gc.nameDB.GetName("Chat_Welcome_PS4", "Interface");
				}
			}
			else if (gc.usingUWP || gc.usingGDK || gc.usingUWPFake)
			{
				myString = gc.nameDB.GetName("Chat_Welcome_UWP", "Interface");
			}
			else
			{
				myString = gc.nameDB.GetName("Chat_Welcome", "Interface");
			}
		}
		else if (myMessage == "/help")
		{
			myString = gc.nameDB.GetName("Chat_HelpKick", "Interface") + "\n" + gc.nameDB.GetName("Chat_HelpBan", "Interface") + "\n" + gc.nameDB.GetName("Chat_HelpMe", "Interface") + "\n" + gc.nameDB.GetName("Chat_HelpWho", "Interface") + "\n" + gc.nameDB.GetName("Chat_HelpInvite", "Interface");
		}
		else if (myMessage == "/ping")
		{
			myString = gc.playerAgent.clientPing.ToString();
		}
		else if (myMessage == "/who")
		{
			for (int i = 0; i < gc.playerAgentList.Count; i++)
			{
				string iColor = GetChatPlayerColor(gc.playerAgentList[i].playerColor);
				if (i > 0)
				{
					myString += "\n";
				}
				myString = myString + "<color=" + iColor + ">" + gc.playerAgentList[i].playerUniqueID + "</color>";
				if (gc.playerAgentList[i].agentRealName != "E_" && gc.playerAgentList[i].agentRealName != "" && gc.playerAgentList[i].agentRealName != null)
                {
					myString = myString + " (" + gc.playerAgentList[i].agentRealName + ")";
				}
            }
		}
		else if (myMessage == "/invite")
		{
			if (gc.sessionDataBig.usingSteam && gc.sessionDataBig.multGameType == "Internet" && !gc.usingUWP && !gc.usingUWPFake && !gc.usingGDK && gc.steamGog.Initialized())
			{
				if (gc.usingGalaxy)
				{
					if (gc.usingGog)
					{
						gc.steamGog.ShowOverlayInviteDialog();
					}
					else
					{
                        steamFriendList.Clear();

                        for (int i = 0; i < SteamFriends.GetFriendCount(EFriendFlags.k_EFriendFlagAll); i++)
                        {
                            CSteamID myFriendSteamID = SteamFriends.GetFriendByIndex(i, EFriendFlags.k_EFriendFlagAll);
                            EPersonaState myState = SteamFriends.GetFriendPersonaState(myFriendSteamID);

                            if (myState != EPersonaState.k_EPersonaStateOffline)
                            {
                                steamFriendList.Add(myFriendSteamID);
                            }
                        }

                        for (int k = 0; k < steamFriendList.Count; k++)
						{
							string name = SteamFriends.GetFriendPersonaName(steamFriendList[k]);

							myString = myString + (k + 1).ToString() + ". " + name + " ";
						}
						myString = myString + "\n* " + gc.nameDB.GetName("WhichPlayerInvite", "Interface");
						
					}
				}
				else
				{
					SteamFriends.ActivateGameOverlay("LobbyInvite");
				}
			}
		}
		else if (myMessage == "/kick")
		{
			if (gc.serverPlayer)
			{
				myString += gc.nameDB.GetName("WhichPlayerKick", "Interface");
				bool didKick = false;
				for (int i = 0; i < gc.playerAgentList.Count; i++)
				{
					if (gc.playerAgentList[i] != agent.gc.playerAgent)
					{
						didKick = true;
						string iColor = GetChatPlayerColor(gc.playerAgentList[i].playerColor);
						if (i > 0)
						{
							myString += "\n";
						}
						myString = myString + "<color=" + iColor + ">" + gc.playerAgentList[i].playerColor.ToString() + ". " + gc.playerAgentList[i].playerUniqueID + "</color>";
						if (gc.playerAgentList[i].agentRealName != "E_" && gc.playerAgentList[i].agentRealName != "" && gc.playerAgentList[i].agentRealName != null)
                        {
							myString = myString + " (" + gc.playerAgentList[i].agentRealName + ")";
						}
					}
				}
				if (!didKick)
				{
					myString += "\n" + gc.nameDB.GetName("NoPlayersToKick", "Interface");
				}
			}
		}
		else if (myMessage == "/kick 1")
		{
			KickPlayerNum(1, false);
		}
		else if (myMessage == "/kick 2")
		{
			KickPlayerNum(2, false);
		}
		else if (myMessage == "/kick 3")
		{
			KickPlayerNum(3, false);
		}
		else if (myMessage == "/kick 4")
		{
			KickPlayerNum(4, false);
		}
		else if (myMessage == "/ban")
		{
			if (gc.serverPlayer)
			{
                myString += gc.nameDB.GetName("WhichPlayerBan", "Interface");
                bool didBan = false;
                for (int i = 0; i < gc.playerAgentList.Count; i++)
				{
					if (gc.playerAgentList[i] != agent.gc.playerAgent)
					{
						didBan = true;
						string iColor = GetChatPlayerColor(gc.playerAgentList[i].playerColor);
						if (i > 0)
						{
							myString += "\n";
						}
						myString = myString + "<color=" + iColor + ">" + gc.playerAgentList[i].playerColor.ToString() + ". " + gc.playerAgentList[i].playerUniqueID + "</color>";
						if (gc.playerAgentList[i].agentRealName != "E_" && gc.playerAgentList[i].agentRealName != "" && gc.playerAgentList[i].agentRealName != null)
                        {
							myString = myString + " (" + gc.playerAgentList[i].agentRealName + ")";
						}
					}
				}
				if (!didBan)
				{
					myString += "\n" + gc.nameDB.GetName("NoPlayersToBan", "Interface");
				}
			}
		}
		else if (myMessage == "/ban 1")
		{
			KickPlayerNum(1, true);
		}
		else if (myMessage == "/ban 2")
		{
			KickPlayerNum(2, true);
		}
		else if (myMessage == "/ban 3")
		{
			KickPlayerNum(3, true);
		}
		else if (myMessage == "/ban 4")
		{
			KickPlayerNum(4, true);
		}


        if (myMessage.Contains("/me "))
        {
            string myMessage2 = myMessage.Substring(4);

            myString = "<color=" + myColor + ">" + agent.playerUniqueID.ToString() + " </color><color=yellow>" + myMessage2 + "</color>";
        }
        else if (myMessage.Contains("/kick ") && gc.serverPlayer)
        {
            KickPlayer(myMessage, false);
        }
        else if (myMessage.Contains("/ban ") && gc.serverPlayer)
        {
            KickPlayer(myMessage, true);
        }
        else if (myMessage.Contains("/invite ") && gc.usingGalaxy && !gc.usingGog && !gc.usingUWP && !gc.usingUWPFake && !gc.usingGDK)
        {
            bool haveInvited = false;

            for (int i = 0; i < SteamFriends.GetFriendCount(EFriendFlags.k_EFriendFlagAll); i++)
            {
                string name = SteamFriends.GetFriendPersonaName(SteamFriends.GetFriendByIndex(i, EFriendFlags.k_EFriendFlagAll));

                if (myMessage.ToLower().Contains(name.ToLower()))
                {
                    CSteamID friendIDCSteam = SteamFriends.GetFriendByIndex(i, EFriendFlags.k_EFriendFlagAll);
                    
                    string inviteString = "lobby_" + gc.networkManagerB.myLobby.ToString();

                    SteamFriends.InviteUserToGame(friendIDCSteam, inviteString);
                    haveInvited = true;

                    Debug.Log("Invite: " + name + " - " + inviteString);

                    myString = "<color=yellow>" + gc.nameDB.GetName("Invited", "Interface") + " " + name + "</color>";
                    break;
                }
            }

            if (!haveInvited)
            {
                try
                {
                    string[] array2 = new string[1] { " " };
                    int myIndexNum = int.Parse(myMessage.Split(array2, 2, System.StringSplitOptions.RemoveEmptyEntries)[1]) - 1;
                    CSteamID myFriendID = CSteamID.Nil;

                    try
                    {
                        myFriendID = steamFriendList[myIndexNum];
                    }
                    catch
                    {

                    }

                    if (myFriendID.m_SteamID != 0)
                    {
                        string inviteString = "lobby_" + gc.networkManagerB.myLobby.ToString();

                        SteamFriends.InviteUserToGame(myFriendID, inviteString);

                        string name = SteamFriends.GetFriendPersonaName(myFriendID);
                        haveInvited = true;

                        Debug.Log("Invite: " + name + " - " + inviteString + " - " + myFriendID.ToString());
                        myString = "<color=yellow>" + gc.nameDB.GetName("Invited", "Interface") + " " + name + "</color>";
                    }
                }
                catch
                {

                }
            }

            if (!haveInvited)
            {
                myString = "<color=yellow>" + gc.nameDB.GetName("InviteNotSent", "Interface") + "</color>";
            }
        }
        if (myString != "")
		{
			bool mustScroll = true;
            if (gc.chatLog.scrollBar.value != 0 && gc.chatLog.scrollBarGo.activeSelf)
            {
                mustScroll = false;
            }

            gc.audioHandler.PlayMust(gc.playerAgent, "ChatCommand");
            gc.chatLog.AddChatlogText(myString, mustScroll);
		}
	}

	public void SendChatMessage(string myMessage)
	{
        if (gc.usingGDK)
        {
            Debug.Log("SendChatMessage: " + myMessage + " - " + agent + " - " + gc.serverPlayer.ToString());
        }

        if (myMessage.ToCharArray()[0] == '/') // if a command
        {
            ShowChatCommand(myMessage);
        }
        else
        {
            myMessage = myMessage.Replace("<", "");
            myMessage = myMessage.Replace(">", "");
            ShowChatMessage(myMessage);
            if (gc.multiplayerMode)
            {
                if (gc.serverPlayer)
                {
                    gc.playerAgent.objectMult.RpcSendChatMessage(myMessage);
                }
                else
                {
                    gc.playerAgent.objectMult.CmdSendChatMessage(myMessage); 
                }
            }
        }
    }

    [Command]
    public void CmdSendChatMessage(string myMessage)
    {
        myMessage = StripChatTags(myMessage);

        if (gc.usingGDK)
        {
            Debug.Log("CmdSendChatMessage: " + myMessage + " - " + agent + gc.serverPlayer.ToString());
        }

        if (gc.usingGDK)
        {
            StartCoroutine(GdkShowChatMessage(myMessage, false));
        }
        else
        {
            ShowChatMessage(myMessage);
        }
        
        RpcSendChatMessage(myMessage);
    }

    [ClientRpc]
    public void RpcSendChatMessage(string myMessage)
    {
        myMessage = StripChatTags(myMessage);

        if (gc.usingGDK)
        {
            Debug.Log("RpcSendChatMessage: " + myMessage + " - " + agent + gc.serverPlayer.ToString());
        }

        if (gc.serverPlayer == false && agent.localPlayer == false)
        {
            if (gc.usingGDK)
            {
                StartCoroutine(GdkShowChatMessage(myMessage, false));
            }
            else
            {
                ShowChatMessage(myMessage);
            }
        }
    }

    private static string StripChatTags(string myMessage)
    {
        if (myMessage == null)
        {
            return "";
        }

        return myMessage.Replace("<", "").Replace(">", "");
    }

    public void SendChatMessageEmote(string myMessage)
    {
        if (gc.usingGDK)
        {
            Debug.Log("SendChatMessageEmote: " + myMessage + " - " + agent + " - " + gc.serverPlayer.ToString());
        }

        ShowChatMessage(gc.nameDB.GetName(myMessage, "Interface"));
        if (gc.multiplayerMode)
        {
            if (gc.serverPlayer)
            {
                gc.playerAgent.objectMult.RpcSendChatMessageEmote(myMessage);
            }
            else
            {
                gc.playerAgent.objectMult.CmdSendChatMessageEmote(myMessage); 
            }
        }
    }

    [Command]
    public void CmdSendChatMessageEmote(string myMessage)
    {
        if (gc.usingGDK)
        {
            Debug.Log("CmdSendChatMessageEmote: " + myMessage + " - " + agent + " - " + gc.serverPlayer.ToString());
        }

        if (gc.usingGDK)
        {
            StartCoroutine(GdkShowChatMessage(myMessage, true));
        }
        else
        {
            ShowChatMessage(gc.nameDB.GetName(myMessage, "Interface"));
        }
        
        RpcSendChatMessageEmote(myMessage);
    }

    [ClientRpc]
    public void RpcSendChatMessageEmote(string myMessage)
    {
        if (gc.usingGDK)
        {
            Debug.Log("RpcSendChatMessageEmote: " + myMessage + " - " + agent + " - " + gc.serverPlayer.ToString());
        }

        if (gc.serverPlayer == false && agent.localPlayer == false)
        {
            if (gc.usingGDK)
            {
                StartCoroutine(GdkShowChatMessage(myMessage, true));
            }
            else
            {
                ShowChatMessage(gc.nameDB.GetName(myMessage, "Interface"));
            }
        }
    }

    IEnumerator GdkShowChatMessage(string myMessage, bool emote)
    {
        Debug.Log("GdkShowChatMessage: " + myMessage + " - " + agent + " - " + gc.serverPlayer.ToString() + " - " + gc.gdkFunctions.gettingCommunicationsPrivilege.ToString());

        while (gc.gdkFunctions.gettingMuteList != 0)
        {
            yield return null;
        }

        if (agent.gdkPlayer)
        {
            while (gc.gdkFunctions.gettingCommunicationsPrivilege)
            {
                yield return null;
            }

            gc.gdkFunctions.CheckCommunicationsPrivilege(agent.steamID);

            Debug.Log("GdkShowChatMessage2: " + myMessage + " - " + agent + " - " + gc.serverPlayer.ToString() + " - " + gc.gdkFunctions.gettingCommunicationsPrivilege.ToString());

            while (gc.gdkFunctions.gettingCommunicationsPrivilege)
            {
                yield return null;
            }

            if (!gc.gdkFunctions.hasCommunicationsPrivilege)
            {
                yield break;
            }
            else
            {
                Debug.Log("hasCommunicationsPrivilege: " + myMessage + " - " + agent + " - " + gc.serverPlayer.ToString() + " - " + gc.gdkFunctions.gettingCommunicationsPrivilege.ToString());
            }
        }

        if (gc.networkManagerB.muteList.Contains(agent.steamID))
        {
            yield break;
        }
        else
        {
            while (gc.gdkFunctions.gettingMuteList != 0)
            {
                yield return null;
            }
            gc.gdkFunctions.GetMuteList();

            while (gc.gdkFunctions.gettingMuteList != 0)
            {
                yield return null;
            }

            if (!gc.networkManagerB.muteList.Contains(agent.steamID))
            {
                if (emote)
                {
                    ShowChatMessage(gc.nameDB.GetName(myMessage, "Interface"));
                }
                else
                {
                    ShowChatMessage(myMessage);
                }
            }
        } 
    }

    public void KickPlayer(string myMessage, bool isBanned)
	{
		Agent playerAgent = null;
		for (int i = 0; i < gc.playerAgentList.Count; i++)
		{
			if (myMessage.ToLower().Contains(gc.playerAgentList[i].playerUniqueID.ToLower()) == true)
			{
				playerAgent = gc.playerAgentList[i];
			}
		}
		if (playerAgent != null && playerAgent != gc.playerAgent)
		{
			playerAgent.clientQuitting = true;

			if (isBanned)
			{
                for (int i = 0; i < gc.networkManagerB.agentListSolid.Count; i++)
                {
                    if (gc.networkManagerB.agentListSolid[i] == playerAgent)
                    {
                        try
                        {
                            if (gc.sessionDataBig.banList.Contains(gc.networkManagerB.networkConnectionList[i].address) == false)
                            {
                                gc.sessionDataBig.banList.Add(gc.networkManagerB.networkConnectionList[i].address);
                            }
                        }
                        catch
                        {
                            continue;
                        }
                        break;
                    }
                }

				if (gc.sessionDataBig.banList.Contains(playerAgent.playerUniqueID) == false)
                {
                    gc.sessionDataBig.banList.Add(playerAgent.playerUniqueID);
                }

                if (gc.sessionDataBig.banList2.Contains(playerAgent.steamID) == false)
                {
                    gc.sessionDataBig.banList2.Add(playerAgent.steamID);
                }
                
                playerAgent.clientBeingBanned = true;
			}
			else
			{
				playerAgent.clientBeingKicked = true;
				
			}
			for (int i = 0; i < gc.networkManagerB.agentListSolid.Count; i++)
			{
				if (gc.networkManagerB.agentListSolid[i] == playerAgent)
				{
					gc.networkManagerB.DisconnectReal(i);
					break;
				}
			}
		}
	}

	public void KickPlayerNum(int myNum, bool isBanned)
	{
		Agent playerAgent = null;
		for (int i = 0; i < gc.playerAgentList.Count; i++)
		{
			Agent otherPlayerAgent = gc.playerAgentList[i];
			if (otherPlayerAgent != agent.gc.playerAgent && otherPlayerAgent.playerColor == myNum)
			{
				playerAgent = otherPlayerAgent;
				break;
			}
		}
		if (playerAgent != null && playerAgent != gc.playerAgent)
		{
			playerAgent.clientQuitting = true;
			if (isBanned)
			{
				if (gc.sessionDataBig.banList.Contains(playerAgent.playerUniqueID) == false)
				{
					gc.sessionDataBig.banList.Add(playerAgent.playerUniqueID);
				}

                if (gc.sessionDataBig.banList2.Contains(playerAgent.steamID) == false)
                {
                    gc.sessionDataBig.banList2.Add(playerAgent.steamID);
                }

                playerAgent.clientBeingBanned = true;
			}
			else
			{
				playerAgent.clientBeingKicked = true;
			}
			for (int i = 0; i < gc.networkManagerB.agentListSolid.Count; i++)
			{
				if (gc.networkManagerB.agentListSolid[i] == playerAgent)
				{
					gc.networkManagerB.DisconnectReal(i);
					break;
				}
			}
		}
	}

	public void LoadedMutators()
    {
		string[] challengesArray = new string[gc.challenges.Count];

		for (int i = 0; i < gc.challenges.Count; i++)
		{
			challengesArray[i] = gc.challenges[i];
		}

		RpcLoadedMutators(challengesArray);
    }

	[ClientRpc]
	public void RpcLoadedMutators(string[] challengesArray)
	{
		if (!gc.serverPlayer)
		{
			gc.challenges.Clear();
			gc.originalChallenges.Clear();

			for (int i = 0; i < challengesArray.Length; i++)
            {
				gc.challenges.Add(challengesArray[i]);
				gc.originalChallenges.Add(challengesArray[i]);
			}

			gc.sessionDataBig.challenges = gc.challenges;
			gc.sessionDataBig.originalChallenges = gc.originalChallenges;

			gc.SetDailyRunText();
			gc.mainGUI.scrollingMenuScript.UpdateOtherVisibleMenus("Challenges");

			try
			{
				gc.mainGUI.characterSelectScript.RefreshSuperSpecials();
			}
			catch
			{
				
			}
		}
	}

	public void SetRel(Agent otherAgent, string newRel)
	{
		SetRel(otherAgent, newRel, false);
	}

	public void SetRel(Agent otherAgent, string newRel, bool mustSendToClient)
	{
		if (gc.multiplayerMode && gc.serverPlayer && agent.isDummy == false)
		{
			if (!gc.loadComplete && (agent.playerColor == 0 || otherAgent.playerColor == 0))
			{
				if (!(agent.employer != null) && !(otherAgent.employer != null))
				{
					return;
				}
			}
			if (agent.playerColor == 0 && otherAgent.playerColor == 0 && !(agent.employer != null) && !(otherAgent.employer != null) && !(agent.mindControlAgent != null) && !(otherAgent.mindControlAgent != null) && ((!agent.objectAgent && !otherAgent.objectAgent) || gc.loadLevel.recentlyStartedLevel))
			{
				return;
			}
			if (newRel != agent.relationships.GetRel(otherAgent) || mustSendToClient)
			{
				int myRelNum = 0;

				switch (newRel)
				{
					case "Aligned":
						myRelNum = 0;
						break;
					case "Loyal":
						myRelNum = 1;
						break;
					case "Friendly":
						myRelNum = 2;
						break;
					case "Submissive":
						myRelNum = 3;
						break;
					case "Neutral":
						myRelNum = 4;
						break;
					case "Annoyed":
						myRelNum = 5;
						break;
					case "Hateful":
						myRelNum = 6;
						break;
				}

				if (otherAgent.playerColor > 1)
				{
					agent.objectMult.SetRelPlayer(otherAgent.playerColor, myRelNum);
				}

				RpcSetRel(otherAgent.objectNetID, myRelNum, agent.justHitByAgent3);
			}
		}
	}

	public string GetRelFromInt(int relType)
    {
		switch (relType)
        {
			case 0:
				return "Aligned";
				
			case 1:
				return "Loyal";
				
			case 2:
				return "Friendly";
				
			case 3:
				return "Submissive";
				
			case 4:
				return "Neutral";
				
			case 5:
				return "Annoyed";
				
			case 6:
				return "Hateful";
				
			default:
				return "Neutral";
				
		}
	}

	[ClientRpc]
	public void RpcSetRel(NetworkInstanceId otherAgentID, int relType, bool justHitByAgent3)
    {
		if (!gc.serverPlayer)
        {
			string newRel = GetRelFromInt(relType);

			StartCoroutine(SetRelWhenAgentSpawned(otherAgentID, newRel, justHitByAgent3));
		}
	}

	IEnumerator SetRelWhenAgentSpawned(NetworkInstanceId otherAgentID, string newRel, bool justHitByAgent3)
    {
		float timeWaited = 0;
		GameObject otherAgentGo;

		do
		{
			otherAgentGo = ClientScene.FindLocalObject(otherAgentID);

			timeWaited += Time.deltaTime;

			yield return null;
		}
		while (otherAgentGo == null && timeWaited < 5);

		if (otherAgentGo != null)
		{
			Agent otherAgent = otherAgentGo.GetComponent<Agent>();

			if (agent.didStartReal == false || otherAgent.didStartReal == false)
			{
				while (!agent.didStartReal || !otherAgent.didStartReal)
				{
					yield return null;
				}
			}

			if (justHitByAgent3)
			{
				agent.justHitByAgent3 = true;
			}
			agent.relationships.SetRel(otherAgent, newRel, true);
			agent.justHitByAgent3 = false;
		}
	}

	public void OwnCheckPosition(Vector2 myPosition, int strikes)
	{
		Debug.Log("CmdOwnCheckPosition: " + myPosition + " - " + strikes);
		CmdOwnCheckPosition(myPosition, strikes);
	}

	[Command]
	public void CmdOwnCheckPosition(Vector2 myPosition, int strikes)
	{
		gc.OwnCheckPosition(agent, myPosition, strikes);
	}

	public void OwnCheck(GameObject affectedGameObject, string ownCheckType, int strikes, Fire fire)
    {
		int ownCheckNum = 0;

		switch (ownCheckType)
        {
			case "":
				ownCheckNum = 0;
				break;

			case "AgentBody":
				ownCheckNum = 1;
				break;

			case "Door":
				ownCheckNum = 2;
				break;

			case "Fire":
				ownCheckNum = 3;
				break;

			case "Explosion":
				ownCheckNum = 4;
				break;

			case "Security":
				ownCheckNum = 5;
				break;

			case "Agent":
				ownCheckNum = 6;
				break;

			case "Operating":
				ownCheckNum = 7;
				break;

		}

		int fireID = -1;
		if (fire != null)
        {
			fireID = fire.fireNetID;
        }

		Debug.Log("CmdOwnCheck: " + affectedGameObject + " - " + ownCheckType + " - " + strikes.ToString() + " - " + fireID);

		NetworkInstanceId newObjectNetID = NetworkInstanceId.Invalid;
		if (affectedGameObject.CompareTag("ObjectRealSprite"))
		{
			newObjectNetID = affectedGameObject.GetComponent<ObjectSprite>().playFieldObject.objectNetID;
		}
		else if (affectedGameObject.CompareTag("ObjectReal"))
		{
			newObjectNetID = affectedGameObject.GetComponent<ObjectReal>().objectNetID;
		}
		else if (affectedGameObject.CompareTag("Item"))
		{
			newObjectNetID = affectedGameObject.GetComponent<Item>().objectNetID;
		}
		else if (affectedGameObject.CompareTag("Wall"))
		{
			CmdOwnCheckWall(affectedGameObject.transform.position, ownCheckNum, strikes, fireID);
			return;
		}
		else if (affectedGameObject.CompareTag("AgentSprite"))
        {
			newObjectNetID = affectedGameObject.GetComponent<ObjectSprite>().playFieldObject.objectNetID;
		}
		else if (affectedGameObject.CompareTag("Agent"))
        {
			newObjectNetID = affectedGameObject.GetComponent<Agent>().objectNetID;
		}
		CmdOwnCheck(newObjectNetID, ownCheckNum, strikes, fireID);
    }

	[Command]
	public void CmdOwnCheck(NetworkInstanceId affectedGameObjectID, int ownCheckNum, int strikes, int fireID)
	{
		GameObject affectedGameObject = NetworkServer.FindLocalObject(affectedGameObjectID);

		CmdOwnCheck2(affectedGameObject, ownCheckNum, strikes, fireID);
	}

	[Command]
	public void CmdOwnCheckWall(Vector2 wallPos, int ownCheckNum, int strikes, int fireID)
	{
		GameObject affectedGameObject = gc.tileInfo.IsOverlapping(wallPos, "Wall");

		CmdOwnCheck2(affectedGameObject, ownCheckNum, strikes, fireID);
	}

	public void CmdOwnCheck2(GameObject affectedGameObject, int ownCheckNum, int strikes, int fireID)
	{
		Fire fire = null;

		if (fireID != -1)
        {
			foreach (Fire fire2 in gc.firesList)
            {
				if (fire2.fireNetID == fireID)
                {
					fire = fire2;
					break;
                }
            }
        }

		string ownCheckType = "";

		switch (ownCheckNum)
        {
			case 0:
				ownCheckType = "";
				break;

			case 1:
				ownCheckType = "AgentBody";
				break;

			case 2:
				ownCheckType = "Door";
				break;

			case 3:
				ownCheckType = "Fire";
				break;

			case 4:
				ownCheckType = "Explosion";
				break;

			case 5:
				ownCheckType = "Security";
				break;

			case 6:
				ownCheckType = "Agent";
				break;

			case 7:
				ownCheckType = "Operating";
				break;
		};

		if (affectedGameObject != null)
		{
			gc.OwnCheck(agent, affectedGameObject, ownCheckType, strikes, fire);
		}
	}

	[Command] 
	public void CmdOwnCheckSlaveOwners(NetworkInstanceId slaveID)
	{
		GameObject slave = NetworkServer.FindLocalObject(slaveID);
		if (slave != null)
		{
			Agent slaveAgent = slave.GetComponent<Agent>();
			StartCoroutine(slaveAgent.agentInteractions.OwnCheckSlaveOwners(slaveAgent, agent));
		}
	}
	
	[Command]
	public void CmdFollowerAlert(NetworkInstanceId otherAgentID)
	{
		GameObject otherAgentGO = NetworkServer.FindLocalObject(otherAgentID);
		if (otherAgentGO != null)
		{
			Agent otherAgent = otherAgentGO.GetComponent<Agent>();
			agent.relationships.FollowerAlert(otherAgent);
		}
	}

	[Command]
	public void CmdMindControl(NetworkInstanceId otherAgentID)
	{
		GameObject otherAgentGO = NetworkServer.FindLocalObject(otherAgentID);
		if (otherAgentGO != null)
		{
			Agent otherAgent = otherAgentGO.GetComponent<Agent>();
			otherAgent.relationships.MindControl(agent);
		}
	}

	[Command]
	public void CmdStopMindControl(NetworkInstanceId otherAgentID)
	{
		GameObject otherAgentGO = NetworkServer.FindLocalObject(otherAgentID);
		if (otherAgentGO != null)
		{
			Agent otherAgent = otherAgentGO.GetComponent<Agent>();
			otherAgent.relationships.StopMindControl();
		}
	}

	[ClientRpc] 
	public void RpcStopMindControl(NetworkInstanceId otherAgentID)
	{
		if (!gc.serverPlayer)
		{
			GameObject otherAgentGO = ClientScene.FindLocalObject(otherAgentID);
			if (otherAgentGO != null)
			{
				Agent otherAgent = otherAgentGO.GetComponent<Agent>();
				otherAgent.relationships.StopMindControlLight();
			}
		}
	}

	[Command]
	public void CmdStopAgentsUnderMindControl()
	{
		agent.relationships.StopAgentsUnderMindControl();
	}
}
