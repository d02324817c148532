using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Networking.Match;
using UnityEngine.UI;

/// <summary>
/// A row of the title menu's lists: a listed match ("GameListing"), a campaign
/// ("CampaignListing") or a chunk pack ("ChunkPackListing"); also put on the few menu buttons that
/// must know whether the mouse is over them. Match rows sort by the browser's chosen heading.
/// </summary>
public class MenuButtonHelper : MonoBehaviour, IComparable<MenuButtonHelper>, IPointerEnterHandler, IPointerExitHandler
{
	public GameController gc;

	public bool mouseEnteredSlot;

	// A listed match: the UNet match or the Steam lobby, and what the browser shows of it.
	public MatchInfoSnapshot match;

	public ulong matchSteam;

	public bool isSteamMatch;

	public string matchName = "";

	public string hostName = "";

	public int numPlayers;

	public int maxPlayers;

	public string levelName = "";

	public string mutators = "";

	public string versionNum = "";

	public bool hasPassword;

	// A listed campaign or chunk pack: its folder name and whether it came from the downloads.
	public string contentName = "";

	public bool downloadMode;

	public bool selected;

	private void Awake()
	{
		this.gc = GameController.gameController;
	}

	/// <summary>
	/// Orders match rows by the browser's heading (gc.menuGUI.multFilter).
	/// </summary>
	public int CompareTo(MenuButtonHelper other)
	{
		if (other == null)
		{
			return 1;
		}
		string multFilter = this.gc != null && this.gc.menuGUI != null ? this.gc.menuGUI.multFilter : "None";
		switch (multFilter)
		{
		case "NumPlayers":
			return this.numPlayers.CompareTo(other.numPlayers);
		case "LevelName":
			return string.Compare(this.levelName, other.levelName, StringComparison.Ordinal);
		case "Mutators":
			return string.Compare(this.mutators, other.mutators, StringComparison.Ordinal);
		case "VersionNum":
			return string.Compare(this.versionNum, other.versionNum, StringComparison.Ordinal);
		case "HostName":
			return string.Compare(this.hostName, other.hostName, StringComparison.Ordinal);
		default:
			return string.Compare(this.matchName, other.matchName, StringComparison.Ordinal);
		}
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		this.mouseEnteredSlot = true;
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		this.mouseEnteredSlot = false;
	}

	/// <summary>
	/// Joins the match of this row.
	/// </summary>
	public void PressedJoinMatch()
	{
		this.gc.menuGUI.JoinListedMatch(this);
	}

	/// <summary>
	/// Starts the campaign of this row.
	/// </summary>
	public void PressedLoadCampaign()
	{
		this.gc.menuGUI.LoadListedCampaign(this);
	}

	/// <summary>
	/// Adds this row's chunk pack to the packs the next game uses, or takes it out again.
	/// </summary>
	public void PressedLoadChunkPack()
	{
		this.gc.menuGUI.ToggleListedChunkPack(this);
	}
}
