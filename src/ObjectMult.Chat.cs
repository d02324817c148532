/*
 * Turns networked event codes and typed chat into rich-text chat-log lines, applies any game-state
 * changes tied to those events, and shows the result on this client. RpcSendChatAnnouncement takes
 * an event key in myMessage and three loosely typed slots whose meaning depends on the key. It
 * builds a <color>-tagged line from gc.nameDB lookups, often plays an announcement sound, changes
 * shared state for some keys (challenges, seed, PvP flag, elevator level, countdown pauses,
 * leaving the game), and appends the line to gc.chatLog. ShowChatMessage and
 * ShowChatMessagePersonal display player text. Every path decides whether the new line is visible
 * from the chat scroll bar in the same way.
 */
using Rewired;
using Steamworks;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public partial class ObjectMult : ObjectMultPlayfield
{
	/// <summary>
	/// As a UNET ClientRpc, the server calls this and the body runs on each client against that
	/// client's copy of this object. So agent here is the subject of the event, and gc.playerAgent
	/// is the local player of the client running it.
	/// </summary>
	[ClientRpc]
	public void RpcSendChatAnnouncement(string myMessage, string myMessage2, string myMessage3, int myMessage4)
	{
		// The chat log UI is not built yet, so the announcement is dropped, not queued, and its
		// side effects below are skipped too.
		if (gc.chatLog.scrollBar == null || gc.chatLog.scrollBarGo == null)
		{
			Debug.Log("Too Early to send Chat Message " + myMessage);
			return;
		}
		bool visible = true;
		// The line is added with visible false whenever the scroll bar object is active and its
		// value is not exactly 0. A hidden bar, or a value of 0, keeps it true.
		if ((double)gc.chatLog.scrollBar.value != 0.0 && gc.chatLog.scrollBarGo.activeSelf)
		{
			visible = false;
		}
		// Names are normally coloured by this agent's playerColor. For leave, kick, ban and revive
		// the coloured name is another player's, so the colour index comes from myMessage3, which
		// int.Parse requires to be an integer string or it throws.
		string setColor = GetChatPlayerColor(agent.playerColor);
		if (myMessage == "LeftGame" || myMessage == "KickedPlayer2" || myMessage == "BannedPlayer2")
		{
			setColor = GetChatPlayerColor(int.Parse(myMessage3));
		}
		else if (myMessage == "RevivedAgent")
		{
			setColor = GetChatPlayerColor(int.Parse(myMessage3));
		}
        // Every case assigns this except KickedPlayer and BannedPlayer aimed at the local player,
        // which leave it empty before it is logged and added.
        string myString = "";
        switch (myMessage)
		{
		// myMessage2 is an agent name key (Agent table), and myMessage3 is the cause key, whose
		// table myMessage4 selects: 0 Interface, 1 Item, any other value Object. For example,
		// myMessage4 = 7 looks the cause up under Object.
		case "DiedAgent":
		{
			string setStringName2 = "";
			if (myMessage4 == 0)
			{
				setStringName2 = gc.nameDB.GetName(myMessage3, "Interface");
			}
			else if (myMessage4 == 1)
			{
				setStringName2 = gc.nameDB.GetName(myMessage3, "Item");
			}
			else
			{
				setStringName2 = gc.nameDB.GetName(myMessage3, "Object");
			}
			// Layout: coloured player id, yellow phrase, white victim, yellow connector, white
			// cause.
			myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_DiedAgent", "Interface") + "</color><color=white> " + gc.nameDB.GetName(myMessage2, "Agent") + "</color><color=yellow> " + gc.nameDB.GetName("MultMsg_DiedAgent2", "Interface") + " </color><color=white>" + setStringName2 + "</color>";
			// Only events about other players make a sound; the local player's own announcements
			// stay silent.
			if (agent != gc.playerAgent)
			{
				gc.audioHandler.PlayMust(gc.playerAgent, "ChatAnnouncement");
			}
			break;
		}
		// Same as DiedAgent, except the victim in myMessage2 is printed as given, not looked up.
		case "DiedPlayer":
		{
			string setStringName = "";
			if (myMessage4 == 0)
			{
				setStringName = gc.nameDB.GetName(myMessage3, "Interface");
			}
			else if (myMessage4 == 1)
			{
				setStringName = gc.nameDB.GetName(myMessage3, "Item");
			}
			else
			{
				setStringName = gc.nameDB.GetName(myMessage3, "Object");
			}
			myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_DiedPlayer", "Interface") + "</color><color=white> " + myMessage2 + "</color><color=yellow> " + gc.nameDB.GetName("MultMsg_DiedPlayer2", "Interface") + " </color><color=white>" + setStringName + "</color>";
			if (agent != gc.playerAgent)
			{
				gc.audioHandler.PlayMust(gc.playerAgent, "ChatAnnouncement");
			}
			break;
		}
		// Here the cause key sits in myMessage2 (table chosen by myMessage4) and myMessage3 is not
		// read.
		case "DiedOther":
		{
			string setStringName3 = "";
			if (myMessage4 == 0)
			{
				setStringName3 = gc.nameDB.GetName(myMessage2, "Interface");
			}
			else if (myMessage4 == 1)
			{
				setStringName3 = gc.nameDB.GetName(myMessage2, "Item");
			}
			else
			{
				setStringName3 = gc.nameDB.GetName(myMessage2, "Object");
			}
			myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_DiedOther", "Interface") + "</color><color=white> " + setStringName3 + "</color>";
			if (agent != gc.playerAgent)
			{
				gc.audioHandler.PlayMust(gc.playerAgent, "ChatAnnouncement");
			}
			break;
		}
		// Same shape as DiedOther, with the DiedSelf phrase.
		case "DiedSelf":
		{
			string setStringName4 = "";
			if (myMessage4 == 0)
			{
				setStringName4 = gc.nameDB.GetName(myMessage2, "Interface");
			}
			else if (myMessage4 == 1)
			{
				setStringName4 = gc.nameDB.GetName(myMessage2, "Item");
			}
			else
			{
				setStringName4 = gc.nameDB.GetName(myMessage2, "Object");
			}
			myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_DiedSelf", "Interface") + "</color><color=white> " + setStringName4 + "</color>";
			if (agent != gc.playerAgent)
			{
				gc.audioHandler.PlayMust(gc.playerAgent, "ChatAnnouncement");
			}
			break;
		}
		// The four KnockedOut cases mirror the four Died cases slot for slot, with their own
		// phrase keys.
		case "KnockedOutAgent":
		{
			string setStringName5 = "";
			if (myMessage4 == 0)
			{
				setStringName5 = gc.nameDB.GetName(myMessage3, "Interface");
			}
			else if (myMessage4 == 1)
			{
				setStringName5 = gc.nameDB.GetName(myMessage3, "Item");
			}
			else
			{
				setStringName5 = gc.nameDB.GetName(myMessage3, "Object");
			}
			myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_KnockedOutAgent", "Interface") + "</color><color=white> " + gc.nameDB.GetName(myMessage2, "Agent") + "</color><color=yellow> " + gc.nameDB.GetName("MultMsg_KnockedOutAgent2", "Interface") + " </color><color=white>" + setStringName5 + "</color>";
			if (agent != gc.playerAgent)
			{
				gc.audioHandler.PlayMust(gc.playerAgent, "ChatAnnouncement");
			}
			break;
		}
		case "KnockedOutPlayer":
		{
			string setStringName7 = "";
			if (myMessage4 == 0)
			{
				setStringName7 = gc.nameDB.GetName(myMessage3, "Interface");
			}
			else if (myMessage4 == 1)
			{
				setStringName7 = gc.nameDB.GetName(myMessage3, "Item");
			}
			else
			{
				setStringName7 = gc.nameDB.GetName(myMessage3, "Object");
			}
			myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_KnockedOutPlayer", "Interface") + "</color><color=white> " + myMessage2 + "</color><color=yellow> " + gc.nameDB.GetName("MultMsg_KnockedOutPlayer2", "Interface") + " </color><color=white>" + setStringName7 + "</color>";
			if (agent != gc.playerAgent)
			{
				gc.audioHandler.PlayMust(gc.playerAgent, "ChatAnnouncement");
			}
			break;
		}
		case "KnockedOutOther":
		{
			string setStringName6 = "";
			if (myMessage4 == 0)
			{
				setStringName6 = gc.nameDB.GetName(myMessage2, "Interface");
			}
			else if (myMessage4 == 1)
			{
				setStringName6 = gc.nameDB.GetName(myMessage2, "Item");
			}
			else
			{
				setStringName6 = gc.nameDB.GetName(myMessage2, "Object");
			}
			myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_KnockedOutOther", "Interface") + "</color><color=white> " + setStringName6 + "</color>";
			if (agent != gc.playerAgent)
			{
				gc.audioHandler.PlayMust(gc.playerAgent, "ChatAnnouncement");
			}
			break;
		}
		case "KnockedOutSelf":
		{
			string setStringName8 = "";
			if (myMessage4 == 0)
			{
				setStringName8 = gc.nameDB.GetName(myMessage2, "Interface");
			}
			else if (myMessage4 == 1)
			{
				setStringName8 = gc.nameDB.GetName(myMessage2, "Item");
			}
			else
			{
				setStringName8 = gc.nameDB.GetName(myMessage2, "Object");
			}
			myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_KnockedOutSelf", "Interface") + "</color><color=white> " + setStringName8 + "</color>";
			if (agent != gc.playerAgent)
			{
				gc.audioHandler.PlayMust(gc.playerAgent, "ChatAnnouncement");
			}
			break;
		}
		// A fixed line with no player name and no sound.
		case "Suicided":
		{
			myString = "<color=yellow>* " + gc.nameDB.GetName("MultMsg_Suicided", "Interface") + "</color>";
			break;
		}
		case "RevivedAgent":
			// Word order is reversed: myMessage2 comes first, coloured by the index in myMessage3,
			// and this agent's id comes last in white.
			myString = "<color=" + setColor + ">" + myMessage2 + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_RevivedAgent", "Interface") + "</color><color=white> " + agent.playerUniqueID + "</color>";
			if (agent != gc.playerAgent)
			{
				gc.audioHandler.PlayMust(gc.playerAgent, "ChatAnnouncement");
			}
			break;
		case "AcceptedQuest":
		{
			string setStringName16 = gc.nameDB.GetName(myMessage2, "Interface");
			myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_AcceptedQuest", "Interface") + "</color><color=white> \"" + setStringName16 + "\"</color>";
			break;
		}
		case "CompletedQuest":
		{
			string setStringName10 = gc.nameDB.GetName(myMessage2, "Interface");
			// The Nugget reward in multiplayer uses the Everyone wording. In both branches
			// myMessage4 is a count shown only above 1: 3 adds " (3)", while 1 or 0 add nothing.
			if (gc.multiplayerMode && myMessage3 == "Nugget")
			{
				myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_CompletedQuest", "Interface") + "</color><color=white> \"" + setStringName10 + "\"</color><color=yellow> " + gc.nameDB.GetName("MultMsg_CompletedQuest2Everyone", "Interface") + " </color><color=white>" + gc.nameDB.GetName(myMessage3, "Item") + "</color>";
				if (myMessage4 > 1)
				{
					myString = myString + " (" + myMessage4 + ")";
				}
			}
			else
			{
				myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_CompletedQuest", "Interface") + "</color><color=white> \"" + setStringName10 + "\"</color><color=yellow> " + gc.nameDB.GetName("MultMsg_CompletedQuest2", "Interface") + " </color><color=white>" + gc.nameDB.GetName(myMessage3, "Item") + "</color>";
				if (myMessage4 > 1)
				{
					myString = myString + " (" + myMessage4 + ")";
				}
			}
			break;
		}
		case "FailedQuest":
		{
			string setStringName15 = gc.nameDB.GetName(myMessage2, "Interface");
			// No player name; myMessage3 is a second Interface key shown after a dash.
			myString = "<color=yellow>" + gc.nameDB.GetName("MultMsg_FailedQuest", "Interface") + "</color><color=white> \"" + setStringName15 + "\" - " + gc.nameDB.GetName(myMessage3, "Interface") + "</color>";
			break;
		}
		case "CompletedBigQuest":
			myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_CompletedBigQuest", "Interface") + "</color>";
			break;
		case "FailedBigQuest":
			myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_FailedBigQuest", "Interface") + "</color>";
			break;
		case "AllQuestsComplete":
			// A broadcast line without a player name, but it still sounds only when the agent is
			// not the local player.
			myString = "<color=yellow>* " + gc.nameDB.GetName("MultMsg_AllQuestsComplete", "Interface") + "</color>";
			if (agent != gc.playerAgent)
			{
				gc.audioHandler.PlayMust(gc.playerAgent, "ChatAnnouncement");
			}
			break;
		case "JoinedGame":
			// Joined and left messages show myMessage2 as the name rather than
			// agent.playerUniqueID.
			myString = "<color=" + setColor + ">" + myMessage2 + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_JoinedGame", "Interface") + "</color>";
			if (agent != gc.playerAgent)
			{
				gc.audioHandler.PlayMust(gc.playerAgent, "ChatAnnouncement");
			}
			break;
		case "JoinedLevel":
			myString = "<color=" + setColor + ">" + myMessage2 + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_JoinedLevel", "Interface") + "</color>";
			if (agent != gc.playerAgent)
			{
				gc.audioHandler.PlayMust(gc.playerAgent, "ChatAnnouncement");
			}
			break;
		case "LeftGame":
			myString = "<color=" + setColor + ">" + myMessage2 + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_LeftGame", "Interface") + "</color>";
			// Unlike most cases, the sound plays even for the local player.
			gc.audioHandler.PlayMust(gc.playerAgent, "ChatAnnouncement");
			// If the player who left has the local player's colour index, this client treats
			// itself as gone and quits to the main menu, unless a restart is in progress.
			if (gc.playerAgent.playerColor == int.Parse(myMessage3))
			{
				Debug.Log("Disconnected, but not really?");
				if (!gc.loadLevel.restartingGame)
				{
					gc.loadLevel.QuitToMainMenu("Disconnected");
				}
			}
			break;
		case "SelectedCharacter":
		{
			string setStringName11 = gc.nameDB.GetName(myMessage2, "Agent");
			myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_SelectedCharacter", "Interface") + "</color><color=white> \"" + setStringName11 + "\"</color>";
			// The check scans the whole built line, player id and phrase included. Any "E_" found
			// there rebuilds the line with the raw myMessage2 in place of the looked-up name.
			if (myString.Contains("E_"))
			{
				myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_SelectedCharacter", "Interface") + "</color><color=white> \"" + myMessage2 + "\"</color>";
			}
			if (agent != gc.playerAgent)
			{
				gc.audioHandler.PlayMust(gc.playerAgent, "ChatAnnouncement");
			}
			break;
		}
		case "SelectedCharacterCustom":
			// Custom characters are shown by the raw name in myMessage2, with no lookup.
			myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_SelectedCharacter", "Interface") + "</color><color=white> \"" + myMessage2 + "\"</color>";
			if (agent != gc.playerAgent)
			{
				gc.audioHandler.PlayMust(gc.playerAgent, "ChatAnnouncement");
			}
			break;
		case "DeselectedCharacter":
			myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_DeselectedCharacter", "Interface") + "</color>";
			if (agent != gc.playerAgent)
			{
				gc.audioHandler.PlayMust(gc.playerAgent, "ChatAnnouncement");
			}
			// Only the server resets this agent's exceededPoints (when custom data exists) and
			// starts ExceedCheckLate. Clients just print.
			if (gc.serverPlayer)
			{
				if (agent.customCharacterData != null)
				{
					agent.customCharacterData.exceededPoints = false;
				}
				StartCoroutine(ExceedCheckLate());
			}
			break;
		case "WantsToGo":
			myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_WantsToGo", "Interface") + "</color>";
			// myMessage2 is an optional destination key; when it is empty the line has no suffix
			// and elevatorLevel is untouched.
			if (myMessage2 != "")
			{
				myString = myString + " (" + gc.nameDB.GetName(myMessage2 + "Name", "Interface") + ")";
				if (gc.serverPlayer)
				{
					// The server maps Floor1 to Floor5 onto elevatorLevel, with a shorter scale
					// under the QuickGame challenge. Floor3 gives 5 with QuickGame and 7 without.
					// Any other key is shown but leaves elevatorLevel unchanged.
					bool setBool = gc.challenges.Contains("QuickGame");
					switch (myMessage2)
					{
					case "Floor1":
						gc.sessionDataBig.elevatorLevel = 1;
						break;
					case "Floor2":
						gc.sessionDataBig.elevatorLevel = (setBool ? 3 : 4);
						break;
					case "Floor3":
						gc.sessionDataBig.elevatorLevel = (setBool ? 5 : 7);
						break;
					case "Floor4":
						gc.sessionDataBig.elevatorLevel = (setBool ? 7 : 10);
						break;
					case "Floor5":
						gc.sessionDataBig.elevatorLevel = (setBool ? 9 : 13);
						break;
					}
				}
			}
			if (agent != gc.playerAgent)
			{
				gc.audioHandler.PlayMust(gc.playerAgent, "ChatAnnouncement");
			}
			break;
		case "NeedsMoreTime":
			myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_NeedsMoreTime", "Interface") + "</color>";
			if (agent != gc.playerAgent)
			{
				gc.audioHandler.PlayMust(gc.playerAgent, "ChatAnnouncement");
			}
			break;
		case "FinishedLevel":
			myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_FinishedLevel", "Interface") + "</color>";
			if (agent != gc.playerAgent)
			{
				gc.audioHandler.PlayMust(gc.playerAgent, "ChatAnnouncement");
			}
			break;
		case "LevelUp":
			myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_LevelUp", "Interface") + "</color><color=white> " + myMessage2 + "</color>";
			if (agent != gc.playerAgent)
			{
				gc.audioHandler.PlayMust(gc.playerAgent, "ChatAnnouncement");
			}
			break;
		case "ReadyForNextLevel":
			myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_ReadyForNextLevel", "Interface") + "</color>";
			if (agent != gc.playerAgent)
			{
				gc.audioHandler.PlayMust(gc.playerAgent, "ChatAnnouncement");
			}
			break;
		case "ChoseTrait":
		{
			// myMessage2 is a trait key looked up in the StatusEffect table.
			string setStringName18 = gc.nameDB.GetName(myMessage2, "StatusEffect");
			myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_ChoseTrait", "Interface") + "</color><color=white> \"" + setStringName18 + "\" </color><color=yellow>" + gc.nameDB.GetName("MultMsg_ChoseTrait2", "Interface") + "</color>";
			if (agent != gc.playerAgent)
			{
				gc.audioHandler.PlayMust(gc.playerAgent, "ChatAnnouncement");
			}
			// Ends the pause that WaitingForTwitchVoteTraits added: DoPauseLevelEndCountdowns
			// removes this agent from the pause list after 5 seconds.
			StartCoroutine(DoPauseLevelEndCountdowns());
			break;
		}
		case "KickedPlayer":
			// When the kicked agent is this client's own player, the client quits with "Kicked"
			// and adds an empty chat line. Other clients print the announcement.
			if (agent == gc.playerAgent)
			{
				gc.loadLevel.QuitToMainMenu("Kicked");
			}
			else
			{
				myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_KickedPlayer", "Interface") + "</color>";
				if (agent != gc.playerAgent)
				{
					gc.audioHandler.PlayMust(gc.playerAgent, "ChatAnnouncement");
				}
			}
			break;
		case "KickedPlayer2":
			// Unlike KickedPlayer, the target is named by myMessage2 and identified by the colour
			// index in myMessage3. The matching client quits with "Disconnected" unless
			// restarting.
			myString = "<color=" + setColor + ">" + myMessage2 + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_KickedPlayer", "Interface") + "</color>";
			gc.audioHandler.PlayMust(gc.playerAgent, "ChatAnnouncement");
			if (gc.playerAgent.playerColor == int.Parse(myMessage3) && !gc.loadLevel.restartingGame)
			{
				gc.loadLevel.QuitToMainMenu("Disconnected");
			}
			break;
		case "BannedPlayer":
			if (agent == gc.playerAgent)
			{
				gc.loadLevel.QuitToMainMenu("Banned");
			}
			else
			{
				myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_BannedPlayer", "Interface") + "</color>";
				if (agent != gc.playerAgent)
				{
					gc.audioHandler.PlayMust(gc.playerAgent, "ChatAnnouncement");
				}
			}
			break;
		case "BannedPlayer2":
			// Same handling as KickedPlayer2, with the banned wording.
			myString = "<color=" + setColor + ">" + myMessage2 + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_BannedPlayer", "Interface") + "</color>";
			gc.audioHandler.PlayMust(gc.playerAgent, "ChatAnnouncement");
			if (gc.playerAgent.playerColor == int.Parse(myMessage3) && !gc.loadLevel.restartingGame)
			{
				gc.loadLevel.QuitToMainMenu("Disconnected");
			}
			break;
		case "ChangedPVPMode":
		{
			string setStringName14 = gc.nameDB.GetName(myMessage2, "Interface");
			myString = "<color=yellow>* " + gc.nameDB.GetName("MultMsg_ChangedPVPMode", "Interface") + ": " + setStringName14 + "</color>";
			// Only non-server clients take the PvP flag from the message. Exactly "Off" disables
			// it; any other value, including an empty one, enables it.
			if (!gc.serverPlayer)
			{
				if (myMessage2 == "Off")
				{
					gc.pvp = false;
				}
				else
				{
					gc.pvp = true;
				}
			}
			break;
		}
		case "AddedChallenge":
		{
			string challengeName = gc.unlocks.GetChallengeName(myMessage2);
			myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_AddedChallenge", "Interface") + "</color><color=white> \"" + challengeName + "\"</color>";
			// The line is printed every time, but the challenge is added only if missing, so a
			// repeated announcement creates no duplicate. Both lists and the sessionDataBig fields
			// are updated together, and the daily-run text and challenge menus are refreshed.
			if (!gc.challenges.Contains(myMessage2))
			{
				gc.challenges.Add(myMessage2);
				gc.originalChallenges.Add(myMessage2);
				gc.sessionDataBig.challenges = gc.challenges;
				gc.sessionDataBig.originalChallenges = gc.originalChallenges;
				gc.SetDailyRunText();
				gc.mainGUI.scrollingMenuScript.UpdateOtherVisibleMenus("Challenges");
				if (myMessage2 == "SuperSpecialCharacters" && !gc.serverPlayer)
				{
					// Any exception from the character-select refresh is swallowed, so the chat
					// line is still added.
					try
					{
						gc.mainGUI.characterSelectScript.RefreshSuperSpecials();
					}
					catch
					{
					}
				}
			}
			break;
		}
		case "RemovedChallenge":
		{
			string challengeName2 = gc.unlocks.GetChallengeName(myMessage2);
			myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_RemovedChallenge", "Interface") + "</color><color=white> \"" + challengeName2 + "\"</color>";
			// Mirrors AddedChallenge: lists and UI change only when the challenge is present.
			if (gc.challenges.Contains(myMessage2))
			{
				gc.challenges.Remove(myMessage2);
				gc.originalChallenges.Remove(myMessage2);
				gc.sessionDataBig.challenges = gc.challenges;
				gc.sessionDataBig.originalChallenges = gc.originalChallenges;
				gc.SetDailyRunText();
				gc.mainGUI.scrollingMenuScript.UpdateOtherVisibleMenus("Challenges");
				if (myMessage2 == "SuperSpecialCharacters" && !gc.serverPlayer)
				{
					try
					{
						gc.mainGUI.characterSelectScript.RefreshSuperSpecials();
					}
					catch
					{
					}
				}
			}
			break;
		}
		case "ClearedAllChallenges":
			myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_ClearedAllChallenges", "Interface") + "</color>";
			// Clears both lists unconditionally. Non-server clients refresh super specials
			// whatever was cleared, with exceptions swallowed.
			gc.challenges.Clear();
			gc.originalChallenges.Clear();
			gc.sessionDataBig.challenges = gc.challenges;
			gc.sessionDataBig.originalChallenges = gc.originalChallenges;
			gc.SetDailyRunText();
			gc.mainGUI.scrollingMenuScript.UpdateOtherVisibleMenus("Challenges");
			if (!gc.serverPlayer)
			{
				try
				{
					gc.mainGUI.characterSelectScript.RefreshSuperSpecials();
				}
				catch
				{
				}
			}
			break;
		case "LoadedNewChallenges":
			// Only announces; the challenge lists are not touched here.
			myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_LoadedNewChallenges", "Interface") + "</color>";
			break;
		case "AddedSeed":
			myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_AddedSeed", "Interface") + ": </color><color=white>" + myMessage2 + "</color>";
			// The seed string is stored as given; RemovedSeed overwrites it. Both then refresh the
			// daily-run text.
			gc.sessionDataBig.userSetSeed = myMessage2;
			gc.SetDailyRunText();
			break;
		case "RemovedSeed":
			myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_RemovedSeed", "Interface") + "</color>";
			gc.sessionDataBig.userSetSeed = "";
			gc.SetDailyRunText();
			break;
		case "WaitingForTwitchVoteDisasters":
			myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_WaitingForTwitchVoteDisasters", "Interface") + "</color>";
			// The agent goes into the list held by the local player's ObjectMult, not this
			// instance's. Nothing here removes it; ChoseDisaster and ChoseTrait do, 5 seconds
			// later.
			gc.playerAgent.objectMult.pauseEndLevelCountdowns.Add(agent);
			break;
		case "WaitingForTwitchVoteTraits":
			myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_WaitingForTwitchVoteTraits", "Interface") + "</color>";
			gc.playerAgent.objectMult.pauseEndLevelCountdowns.Add(agent);
			break;
		case "ChoseDisaster":
		{
			// The key is assembled around myMessage2, so "X" looks up "LevelFeelingX_Name".
			string setStringName17 = gc.nameDB.GetName("LevelFeeling" + myMessage2 + "_Name", "Interface");
			myString = "<color=" + setColor + ">" + agent.playerUniqueID + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_ChoseDisaster", "Interface") + "</color><color=white> \"" + setStringName17 + "\" </color>";
			if (agent != gc.playerAgent)
			{
				gc.audioHandler.PlayMust(gc.playerAgent, "ChatAnnouncement");
			}
			StartCoroutine(DoPauseLevelEndCountdowns());
			break;
		}
		case "WonGame":
			myString = "<color=" + setColor + ">" + myMessage2 + " </color><color=yellow>" + gc.nameDB.GetName("MultMsg_WonGame", "Interface") + "</color>";
			if (agent != gc.playerAgent)
			{
				gc.audioHandler.PlayMust(gc.playerAgent, "ChatAnnouncement");
			}
			break;
		default:
			// Any key not listed above is shown as the Interface entry "MultMsg_" + key. For
			// example, "Foo" looks up "MultMsg_Foo", with no player name, no sound, and a trailing
			// space.
			myString = "<color=yellow>" + gc.nameDB.GetName("MultMsg_" + myMessage, "Interface") + "</color> ";
			break;
		}
		Debug.Log(myString);
		// The visibility flag is the one computed before any case ran.
		gc.chatLog.AddChatlogText(myString, visible);
	}

	/// <summary>
	/// WaitForSeconds counts scaled game time, so a changed time scale stretches or shrinks the
	/// 5-second delay. This agent is removed from the local player's ObjectMult list, the same list
	/// the WaitingForTwitchVote cases add to.
	/// </summary>
	private IEnumerator DoPauseLevelEndCountdowns()
	{
		yield return new WaitForSeconds(5f);
		gc.playerAgent.objectMult.pauseEndLevelCountdowns.Remove(agent);
	}

	/// <summary>
	/// Unlike the RPC, this has no early return, so gc.chatLog.scrollBar and scrollBarGo must
	/// already exist.
	/// </summary>
	public void ShowChatMessage(string myMessage)
	{
		bool visible = true;
		if ((double)gc.chatLog.scrollBar.value != 0.0 && gc.chatLog.scrollBarGo.activeSelf)
		{
			visible = false;
		}
		string setMessage = GetChatPlayerColor(agent.playerColor);
		// Only text from non-local agents is filtered, and only when the session's profanity
		// filter is on. The local player sees their own words unchanged.
		if (!agent.localPlayer && gc.sessionDataBig.profanityFilter)
		{
			myMessage = Crosstales.BWF.BWFManager.ReplaceAll(myMessage, gc.bwfMask, gc.bwfSources);
		}
		// The coloured player id is followed by a space and the possibly filtered text; unlike
		// announcements, this always plays the ChatMessage sound.
		string myString = "<color=" + setMessage + ">" + agent.playerUniqueID + "</color> " + myMessage;
		gc.audioHandler.PlayMust(gc.playerAgent, "ChatMessage");
		gc.chatLog.AddChatlogText(myString, visible);
		// A speech bubble appears only outside the ending sequence and once the agent is ready to
		// enter the level. It uses the same filtered text as the log.
		if (!gc.ending.enabled && !agent.oma.notReadyToEnterLevel)
		{
			agent.Say(myMessage);
		}
	}

	/// <summary>
	/// The text is added exactly as given: no name, colour, filtering or speech bubble. It uses the
	/// same visibility rule and sound as ShowChatMessage.
	/// </summary>
	public void ShowChatMessagePersonal(string myMessage)
	{
		bool visible = true;
		if ((double)gc.chatLog.scrollBar.value != 0.0 && gc.chatLog.scrollBarGo.activeSelf)
		{
			visible = false;
		}
		string myString = myMessage;
		gc.audioHandler.PlayMust(gc.playerAgent, "ChatMessage");
		gc.chatLog.AddChatlogText(myString, visible);
	}
}
