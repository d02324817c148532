using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The Xbox (GDK) platform layer: the signed-in user, the chat privilege and mute checks, and
/// achievements. Without a signed-in Xbox user (xboxSdk null) there is no privilege and no ID.
/// </summary>
public class GDKFunctions : MonoBehaviour
{
	public GameController gc;

	public XboxSdk xboxSdk;

	public bool gettingCommunicationsPrivilege;

	public bool hasCommunicationsPrivilege;

	// Number of mute-list requests still running.
	public int gettingMuteList;

	public List<string> achievementsSet = new List<string>();

	private void Awake()
	{
		gc = GameController.gameController;
	}

	/// <summary>
	/// Whether the signed-in user may see chat from the given user. The answer is ready when
	/// gettingCommunicationsPrivilege is false again.
	/// </summary>
	public void CheckCommunicationsPrivilege(ulong otherUserID)
	{
		gettingCommunicationsPrivilege = true;
		hasCommunicationsPrivilege = xboxSdk != null && xboxSdk.myGamerTag != "" && xboxSdk.myGamerTag != null && !xboxSdk.blockedUsers.Contains(otherUserID);
		gettingCommunicationsPrivilege = false;
	}

	/// <summary>
	/// Copies the users the signed-in user has muted into the network manager's mute list.
	/// </summary>
	public void GetMuteList()
	{
		gettingMuteList++;
		if (xboxSdk != null)
		{
			for (int i = 0; i < xboxSdk.mutedUsers.Count; i++)
			{
				if (!gc.networkManagerB.muteList.Contains(xboxSdk.mutedUsers[i]))
				{
					gc.networkManagerB.muteList.Add(xboxSdk.mutedUsers[i]);
				}
			}
		}
		gettingMuteList--;
	}

	public ulong GetUserID()
	{
		if (xboxSdk == null)
		{
			return 0UL;
		}
		return xboxSdk.userID;
	}

	public void SetAchievement(string achievementName)
	{
		if (xboxSdk == null || achievementsSet.Contains(achievementName))
		{
			return;
		}
		achievementsSet.Add(achievementName);
	}
}
