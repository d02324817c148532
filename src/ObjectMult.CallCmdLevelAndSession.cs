/*
 * Lets the local player object ask the server to run level, quest, character-select, camera,
 * follower and session actions. Every CallCmd method below follows one pattern. It stops when no
 * network client is active. It runs the matching Cmd method in place when this instance is also
 * the server, which is the host case. Otherwise it packs a command message and sends it on channel
 * 0. The message holds a length slot, the command message type, the method's kCmd hash, this
 * object's netId and then the arguments in parameter order. No state is shared between calls,
 * because each send builds its own NetworkWriter, so the methods can be called in any order.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class ObjectMult : ObjectMultPlayfield
{
	
	/// <summary>
	/// Sends a command with no arguments, so its message is only the header, the hash and the
	/// netId. The steps in this method repeat in every method that follows, so the notes here apply
	/// to all of them.
	/// </summary>
	public void CallCmdRetrieveLoadLevelStuff5()
	{
		// A dedicated server has no active client. A call there only logs the error and returns,
		// without running the command or sending anything, so the action is silently lost apart
		// from the log line.
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdRetrieveLoadLevelStuff5 called on server.");
			return;
		}

		// A host is both client and server. It passes the check above and calls the command
		// directly, with no message and no serialization. The command therefore runs immediately
		// and synchronously, before this method returns.
		if (base.isServer)
		{
			CmdRetrieveLoadLevelStuff5();
			return;
		}

		// A fresh writer is created on each call and nothing is reused, so two sends in a row
		// cannot mix their bytes.
		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		// Reserves a short for the message length. That length is filled in over this zero when
		// the message is finished, so this must stay the first value written.
		networkWriter.Write((short)0);
		// 5 is the command message type in UNet's MsgType. It routes the message to the server's
		// command dispatch rather than to some other handler.
		networkWriter.Write((short)5);
		// The command hash is written packed. The server picks the handler by this value, so it
		// must match the hash under which CmdRetrieveLoadLevelStuff5 is registered there.
		networkWriter.WritePackedUInt32((uint)kCmdCmdRetrieveLoadLevelStuff5);
		// The netId tells the server which networked object should run the command. The
		// NetworkIdentity component is looked up again on every call.
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		// Sends on channel 0, the channel index every method in this class passes.
		base.SendCommandInternal(networkWriter, 0, "CmdRetrieveLoadLevelStuff5");
	}

	/// <summary>
	/// Header-only command: no argument bytes follow the netId, so the receiving side has nothing
	/// to read past the object id.
	/// </summary>
	public void CallCmdAcceptQuest()
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdAcceptQuest called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdAcceptQuest();
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdAcceptQuest);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		base.SendCommandInternal(networkWriter, 0, "CmdAcceptQuest");
	}

	/// <summary>
	/// Has the same byte layout as CallCmdAcceptQuest. The server tells the two apart only by
	/// kCmdCmdCompleteQuest, so the two hash fields must never hold the same value.
	/// </summary>
	public void CallCmdCompleteQuest()
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdCompleteQuest called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdCompleteQuest();
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdCompleteQuest);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		base.SendCommandInternal(networkWriter, 0, "CmdCompleteQuest");
	}

	/// <summary>
	/// Carries one string after the netId. The server must read it in exactly that position,
	/// straight after the object id.
	/// </summary>
	public void CallCmdAddBigQuestPoints(string pointsType)
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdAddBigQuestPoints called on server.");
			return;
		}

		if (base.isServer)
		{
			// On the host path pointsType reaches CmdAddBigQuestPoints as the same string
			// instance, since no serialization happens there.
			CmdAddBigQuestPoints(pointsType);
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdAddBigQuestPoints);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		networkWriter.Write(pointsType);
		base.SendCommandInternal(networkWriter, 0, "CmdAddBigQuestPoints");
	}

	/// <summary>
	/// Header-only, like CallCmdFinishLevelRealMult. The two messages differ only in the hash field
	/// written below.
	/// </summary>
	public void CallCmdFinishLevel()
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdFinishLevel called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdFinishLevel();
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdFinishLevel);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		base.SendCommandInternal(networkWriter, 0, "CmdFinishLevel");
	}

	/// <summary>
	/// Same header-only layout as CallCmdFinishLevel, distinguished by kCmdCmdFinishLevelRealMult.
	/// </summary>
	public void CallCmdFinishLevelRealMult()
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdFinishLevelRealMult called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdFinishLevelRealMult();
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdFinishLevelRealMult);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		base.SendCommandInternal(networkWriter, 0, "CmdFinishLevelRealMult");
	}

	/// <summary>
	/// Sends a saved character to the server. The layout is the name, then three string arrays,
	/// then one bool, in parameter order.
	/// </summary>
	public void CallCmdLoadSavedClient(string characterName, string[] traitArray, string[] statusEffectArray, string[] invItemArray, bool superSpecial)
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdLoadSavedClient called on server.");
			return;
		}

		if (base.isServer)
		{
			// On the host the command receives the caller's own array objects. Any change
			// CmdLoadSavedClient makes to them is therefore visible to the caller after this
			// returns.
			CmdLoadSavedClient(characterName, traitArray, statusEffectArray, invItemArray, superSpecial);
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdLoadSavedClient);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		networkWriter.Write(characterName);
		// Each array goes through its own Unity.GeneratedNetworkCode helper. The order (traits,
		// status effects, inventory items) must match the server's read order, or every later
		// field, including superSpecial, is read from the wrong bytes.
		Unity.GeneratedNetworkCode.WriteLoadSavedClientTraitArray(networkWriter, traitArray);
		Unity.GeneratedNetworkCode.WriteLoadSavedClientStatusEffectArray(networkWriter, statusEffectArray);
		Unity.GeneratedNetworkCode.WriteLoadSavedClientInvItemArray(networkWriter, invItemArray);
		networkWriter.Write(superSpecial);
		base.SendCommandInternal(networkWriter, 0, "CmdLoadSavedClient");
	}

	/// <summary>
	/// Layout: characterName as a string, then finishedBigQuest as a bool.
	/// CallCmdCharacterSelectedInitial writes the identical layout under a different hash.
	/// </summary>
	public void CallCmdCharacterSelected(string characterName, bool finishedBigQuest)
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdCharacterSelected called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdCharacterSelected(characterName, finishedBigQuest);
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdCharacterSelected);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		networkWriter.Write(characterName);
		networkWriter.Write(finishedBigQuest);
		base.SendCommandInternal(networkWriter, 0, "CmdCharacterSelected");
	}

	/// <summary>
	/// Sends a full custom character. The layout is twelve strings, the exceededPoints bool, two
	/// string arrays, four packed stats and finally the bigQuest string. Twenty values are written
	/// in parameter order, and the server must read them back in the same order.
	/// </summary>
	public void CallCmdCharacterSelectedCustom(string characterName, string realName, string bodyType, string bodyColorName, string myHairType, string hairColorName, string facialHair, string skinColorName, string legsColorName, string eyesType, string eyesColorName, string startingHeadPiece, bool exceededPoints, string[] traitArray, string[] statusEffectArray, int strength, int endurance, int accuracy, int speed, string bigQuest)
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdCharacterSelectedCustom called on server.");
			return;
		}

		if (base.isServer)
		{
			// The host path forwards all twenty parameters unchanged. A parameter added to the
			// signature has to be added both here and to the writer calls below.
			CmdCharacterSelectedCustom(characterName, realName, bodyType, bodyColorName, myHairType, hairColorName, facialHair, skinColorName, legsColorName, eyesType, eyesColorName, startingHeadPiece, exceededPoints, traitArray, statusEffectArray, strength, endurance, accuracy, speed, bigQuest);
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdCharacterSelectedCustom);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		networkWriter.Write(characterName);
		networkWriter.Write(realName);
		networkWriter.Write(bodyType);
		networkWriter.Write(bodyColorName);
		networkWriter.Write(myHairType);
		networkWriter.Write(hairColorName);
		networkWriter.Write(facialHair);
		networkWriter.Write(skinColorName);
		networkWriter.Write(legsColorName);
		networkWriter.Write(eyesType);
		networkWriter.Write(eyesColorName);
		networkWriter.Write(startingHeadPiece);
		// The bool sits between the last appearance string and the arrays. Moving it shifts every
		// field after it.
		networkWriter.Write(exceededPoints);
		// The trait array comes before the status effect array. Unlike
		// CallCmdCharacterSelectedInitialCustom, this method writes both.
		Unity.GeneratedNetworkCode.WriteCharacterSelectedCustomTraitArray(networkWriter, traitArray);
		Unity.GeneratedNetworkCode.WriteCharacterSelectedCustomStatusEffectArray(networkWriter, statusEffectArray);
		// Stats are cast to uint and packed. A small value such as 3 takes one byte. A negative
		// value such as -1 becomes 4294967295 and takes five bytes, and the reader must cast it
		// back to int to get -1.
		networkWriter.WritePackedUInt32((uint)strength);
		networkWriter.WritePackedUInt32((uint)endurance);
		networkWriter.WritePackedUInt32((uint)accuracy);
		networkWriter.WritePackedUInt32((uint)speed);
		// bigQuest is the last field, so the message ends after this string.
		networkWriter.Write(bigQuest);
		base.SendCommandInternal(networkWriter, 0, "CmdCharacterSelectedCustom");
	}

	/// <summary>
	/// Same byte layout as CallCmdCharacterSelected, told apart only by
	/// kCmdCmdCharacterSelectedInitial.
	/// </summary>
	public void CallCmdCharacterSelectedInitial(string characterName, bool finishedBigQuest)
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdCharacterSelectedInitial called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdCharacterSelectedInitial(characterName, finishedBigQuest);
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdCharacterSelectedInitial);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		networkWriter.Write(characterName);
		networkWriter.Write(finishedBigQuest);
		base.SendCommandInternal(networkWriter, 0, "CmdCharacterSelectedInitial");
	}

	/// <summary>
	/// Like CallCmdCharacterSelectedCustom, but it takes no status effect array, so it has nineteen
	/// parameters instead of twenty.
	/// </summary>
	public void CallCmdCharacterSelectedInitialCustom(string characterName, string realName, string bodyType, string bodyColorName, string myHairType, string hairColorName, string facialHair, string skinColorName, string legsColorName, string eyesType, string eyesColorName, string startingHeadPiece, bool exceededPoints, string[] traitArray, int strength, int endurance, int accuracy, int speed, string bigQuest)
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdCharacterSelectedInitialCustom called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdCharacterSelectedInitialCustom(characterName, realName, bodyType, bodyColorName, myHairType, hairColorName, facialHair, skinColorName, legsColorName, eyesType, eyesColorName, startingHeadPiece, exceededPoints, traitArray, strength, endurance, accuracy, speed, bigQuest);
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdCharacterSelectedInitialCustom);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		networkWriter.Write(characterName);
		networkWriter.Write(realName);
		networkWriter.Write(bodyType);
		networkWriter.Write(bodyColorName);
		networkWriter.Write(myHairType);
		networkWriter.Write(hairColorName);
		networkWriter.Write(facialHair);
		networkWriter.Write(skinColorName);
		networkWriter.Write(legsColorName);
		networkWriter.Write(eyesType);
		networkWriter.Write(eyesColorName);
		networkWriter.Write(startingHeadPiece);
		networkWriter.Write(exceededPoints);
		// Only the trait array is written here. The four packed stats follow it directly, so a
		// reader built for the twenty-field custom layout would take stat bytes as a status effect
		// array.
		Unity.GeneratedNetworkCode.WriteCharacterSelectedInitialCustomTraitArray(networkWriter, traitArray);
		networkWriter.WritePackedUInt32((uint)strength);
		networkWriter.WritePackedUInt32((uint)endurance);
		networkWriter.WritePackedUInt32((uint)accuracy);
		networkWriter.WritePackedUInt32((uint)speed);
		networkWriter.Write(bigQuest);
		base.SendCommandInternal(networkWriter, 0, "CmdCharacterSelectedInitialCustom");
	}

	/// <summary>
	/// Carries the floorName string after the netId.
	/// </summary>
	public void CallCmdForceShowCharacterSelect(string floorName)
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdForceShowCharacterSelect called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdForceShowCharacterSelect(floorName);
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdForceShowCharacterSelect);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		networkWriter.Write(floorName);
		base.SendCommandInternal(networkWriter, 0, "CmdForceShowCharacterSelect");
	}

	/// <summary>
	/// Header-only counterpart of CallCmdForceShowCharacterSelect. It sends no floor name.
	/// </summary>
	public void CallCmdForceHideCharacterSelect()
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdForceHideCharacterSelect called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdForceHideCharacterSelect();
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdForceHideCharacterSelect);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		base.SendCommandInternal(networkWriter, 0, "CmdForceHideCharacterSelect");
	}

	/// <summary>
	/// Header-only. Any answer must come back through some other message, because this method
	/// returns nothing.
	/// </summary>
	public void CallCmdCheckIfOnHomeBaseCharacterSelect()
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdCheckIfOnHomeBaseCharacterSelect called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdCheckIfOnHomeBaseCharacterSelect();
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdCheckIfOnHomeBaseCharacterSelect);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		base.SendCommandInternal(networkWriter, 0, "CmdCheckIfOnHomeBaseCharacterSelect");
	}

	/// <summary>
	/// Header-only. The method and hash names are used exactly as they are spelled, and the name
	/// string passed to SendCommandInternal matches that spelling.
	/// </summary>
	public void CallCmdFinalCheckBeforSceneChange()
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdFinalCheckBeforSceneChange called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdFinalCheckBeforSceneChange();
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdFinalCheckBeforSceneChange);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		base.SendCommandInternal(networkWriter, 0, "CmdFinalCheckBeforSceneChange");
	}

	/// <summary>
	/// Layout: myHealth as a float, then myGhost as a bool.
	/// </summary>
	public void CallCmdPlayerReady(float myHealth, bool myGhost)
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdPlayerReady called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdPlayerReady(myHealth, myGhost);
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdPlayerReady);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		// The float is written in full, not packed, so a fractional health such as 12.5 arrives
		// unchanged.
		networkWriter.Write(myHealth);
		networkWriter.Write(myGhost);
		base.SendCommandInternal(networkWriter, 0, "CmdPlayerReady");
	}

	/// <summary>
	/// Header-only command with no arguments after the netId.
	/// </summary>
	public void CallCmdReadyForObjects()
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdReadyForObjects called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdReadyForObjects();
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdReadyForObjects);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		base.SendCommandInternal(networkWriter, 0, "CmdReadyForObjects");
	}

	/// <summary>
	/// Header-only command with no arguments after the netId.
	/// </summary>
	public void CallCmdSwitchCameraAtExit()
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdSwitchCameraAtExit called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdSwitchCameraAtExit();
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdSwitchCameraAtExit);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		base.SendCommandInternal(networkWriter, 0, "CmdSwitchCameraAtExit");
	}

	/// <summary>
	/// Carries one int, the player color value, after the netId.
	/// </summary>
	public void CallCmdSwitchCameraForNetworkVisibility(int myPlayerColor)
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdSwitchCameraForNetworkVisibility called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdSwitchCameraForNetworkVisibility(myPlayerColor);
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdSwitchCameraForNetworkVisibility);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		// The int is cast to uint and packed. A value up to 240 fits in one byte, and a negative
		// value takes five bytes.
		networkWriter.WritePackedUInt32((uint)myPlayerColor);
		base.SendCommandInternal(networkWriter, 0, "CmdSwitchCameraForNetworkVisibility");
	}

	/// <summary>
	/// Header-only command with no arguments after the netId.
	/// </summary>
	public void CallCmdDemoOver()
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdDemoOver called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdDemoOver();
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdDemoOver);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		base.SendCommandInternal(networkWriter, 0, "CmdDemoOver");
	}

	/// <summary>
	/// Header-only. Like every method here it returns void, so the caller gets no result back from
	/// this method.
	/// </summary>
	public void CallCmdGetContinues()
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdGetContinues called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdGetContinues();
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdGetContinues);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		base.SendCommandInternal(networkWriter, 0, "CmdGetContinues");
	}

	/// <summary>
	/// Header-only command with no arguments after the netId.
	/// </summary>
	public void CallCmdQuitToMainMenu()
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdQuitToMainMenu called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdQuitToMainMenu();
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdQuitToMainMenu);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		base.SendCommandInternal(networkWriter, 0, "CmdQuitToMainMenu");
	}

	/// <summary>
	/// Header-only command with no arguments after the netId.
	/// </summary>
	public void CallCmdExitLevel()
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdExitLevel called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdExitLevel();
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdExitLevel);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		base.SendCommandInternal(networkWriter, 0, "CmdExitLevel");
	}

	/// <summary>
	/// Header-only. The same layout is shared by the other StartWithFollowers variants below, which
	/// differ only in their hash.
	/// </summary>
	public void CallCmdStartWithFollowers()
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdStartWithFollowers called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdStartWithFollowers();
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdStartWithFollowers);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		base.SendCommandInternal(networkWriter, 0, "CmdStartWithFollowers");
	}

	/// <summary>
	/// Header-only, distinguished from CallCmdStartWithFollowers only by
	/// kCmdCmdStartWithFollowers2.
	/// </summary>
	public void CallCmdStartWithFollowers2()
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdStartWithFollowers2 called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdStartWithFollowers2();
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdStartWithFollowers2);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		base.SendCommandInternal(networkWriter, 0, "CmdStartWithFollowers2");
	}

	/// <summary>
	/// Header-only, distinguished from the other follower variants only by
	/// kCmdCmdStartWithFollowersBodyguard.
	/// </summary>
	public void CallCmdStartWithFollowersBodyguard()
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdStartWithFollowersBodyguard called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdStartWithFollowersBodyguard();
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdStartWithFollowersBodyguard);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		base.SendCommandInternal(networkWriter, 0, "CmdStartWithFollowersBodyguard");
	}

	/// <summary>
	/// Header-only, distinguished from the other follower variants only by
	/// kCmdCmdStartWithFollowersMech.
	/// </summary>
	public void CallCmdStartWithFollowersMech()
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdStartWithFollowersMech called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdStartWithFollowersMech();
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdStartWithFollowersMech);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		base.SendCommandInternal(networkWriter, 0, "CmdStartWithFollowersMech");
	}

	/// <summary>
	/// Header-only command with no arguments after the netId.
	/// </summary>
	public void CallCmdBodyguardedDialogue()
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdBodyguardedDialogue called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdBodyguardedDialogue();
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdBodyguardedDialogue);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		base.SendCommandInternal(networkWriter, 0, "CmdBodyguardedDialogue");
	}

	/// <summary>
	/// Header-only command with no arguments after the netId.
	/// </summary>
	public void CallCmdRetrieveSyringes()
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdRetrieveSyringes called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdRetrieveSyringes();
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdRetrieveSyringes);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		base.SendCommandInternal(networkWriter, 0, "CmdRetrieveSyringes");
	}

	/// <summary>
	/// Carries two ints, a chunk position, with X written before Y.
	/// </summary>
	public void CallCmdStreamingLoadChunkWorldData(int chunkPosX, int chunkPosY)
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdStreamingLoadChunkWorldData called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdStreamingLoadChunkWorldData(chunkPosX, chunkPosY);
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdStreamingLoadChunkWorldData);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		// Each coordinate is cast and packed separately. Chunk X 3 takes one byte, while -2
		// becomes 4294967294 and takes five. The reader has to restore the sign by casting back to
		// int.
		networkWriter.WritePackedUInt32((uint)chunkPosX);
		networkWriter.WritePackedUInt32((uint)chunkPosY);
		base.SendCommandInternal(networkWriter, 0, "CmdStreamingLoadChunkWorldData");
	}

	/// <summary>
	/// Header-only. CallCmdCloseQuestSheet has the same layout.
	/// </summary>
	public void CallCmdOpenQuestSheet()
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdOpenQuestSheet called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdOpenQuestSheet();
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdOpenQuestSheet);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		base.SendCommandInternal(networkWriter, 0, "CmdOpenQuestSheet");
	}

	/// <summary>
	/// Header-only, told apart from CallCmdOpenQuestSheet only by its hash.
	/// </summary>
	public void CallCmdCloseQuestSheet()
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdCloseQuestSheet called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdCloseQuestSheet();
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdCloseQuestSheet);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		base.SendCommandInternal(networkWriter, 0, "CmdCloseQuestSheet");
	}

	/// <summary>
	/// Layout: the boolType byte, then the setting bool.
	/// </summary>
	public void CallCmdSetBool(byte boolType, bool setting)
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdSetBool called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdSetBool(boolType, setting);
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdSetBool);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		// The byte is widened to uint and packed. Values 0 to 240 take one byte and 241 to 255
		// take two, so the message length depends on which boolType is sent.
		networkWriter.WritePackedUInt32((uint)boolType);
		networkWriter.Write(setting);
		base.SendCommandInternal(networkWriter, 0, "CmdSetBool");
	}

	/// <summary>
	/// Same shape as CallCmdSetBool, but the value after the packed type byte is a string.
	/// </summary>
	public void CallCmdSetString(byte stringType, string setting)
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdSetString called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdSetString(stringType, setting);
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdSetString);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)stringType);
		networkWriter.Write(setting);
		base.SendCommandInternal(networkWriter, 0, "CmdSetString");
	}

	/// <summary>
	/// Carries the playerUniqueID string after the netId.
	/// </summary>
	public void CallCmdDontDisconnectMe(string playerUniqueID)
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdDontDisconnectMe called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdDontDisconnectMe(playerUniqueID);
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdDontDisconnectMe);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		networkWriter.Write(playerUniqueID);
		base.SendCommandInternal(networkWriter, 0, "CmdDontDisconnectMe");
	}

	/// <summary>
	/// Header-only. The message carries no time value, so any round-trip timing has to be measured
	/// by the caller.
	/// </summary>
	public void CallCmdPingServer()
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdPingServer called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdPingServer();
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdPingServer);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		base.SendCommandInternal(networkWriter, 0, "CmdPingServer");
	}

	/// <summary>
	/// Carries the myTurnover string after the netId. It is the last command sender in this class.
	/// </summary>
	public void CallCmdSetMayorTurnover(string myTurnover)
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function CmdSetMayorTurnover called on server.");
			return;
		}

		if (base.isServer)
		{
			CmdSetMayorTurnover(myTurnover);
			return;
		}

		UnityEngine.Networking.NetworkWriter networkWriter = new UnityEngine.Networking.NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdSetMayorTurnover);
		networkWriter.Write(base.GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
		networkWriter.Write(myTurnover);
		base.SendCommandInternal(networkWriter, 0, "CmdSetMayorTurnover");
	}
}
