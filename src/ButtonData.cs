/*
 * Holds the data for one button row in a scrolling menu: display text and flags, references to the
 * menus that own it, and the game object the row stands for. Rows sort by buttonText with the
 * string's culture-sensitive CompareTo.
 */
using System;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
using RewiredConsts;
using Rewired;

public class ButtonData : IComparable<ButtonData>
{
	/// <summary>
	/// A null otherData or a null buttonText on this row throws. A null buttonText on otherData
	/// sorts it before this row.
	/// </summary>
	public int CompareTo(ButtonData otherData)
	{
		return this.buttonText.CompareTo(otherData.buttonText);
	}

	public string menuType;
	public string scrollingButtonType;
	public bool scrollingHighlighted;
	public bool scrollingHighlighted2;
	public bool scrollingHighlighted3;
	public bool scrollingHighlighted4;
	public Sprite highlightedSprite;
	public MainGUI mainGUI;
	public WorldSpaceGUI worldSpaceGUI;
	public ScrollingMenu scrollingMenu;
	public CharacterCreation characterCreation;
	public Canvas canvas;
	public bool hasCanvas;
	public bool resizeTextForBestFit;
	public int scrollingButtonNum;
	public Agent agent;
	public Unlock scrollingButtonUnlock;
	public InvItem scrollingButtonItem;
	public Trait scrollingButtonTrait;
	public string scrollingButtonAgentName;
	public string scrollingButtonConfigName;
	public string scrollingButtonLevelFeeling;
	public string buttonText;
	/// <summary>
	/// These three defaults start every row active, interactable and fully opaque until a menu
	/// changes them.
	/// </summary>
	public bool isActive = true;
	public bool interactable = true;
	public float canvasGroupAlpha = 1;
	public SaveCharacterData saveCharacterData;
	public ChunkData chunkData;
	public LevelData levelData;
	public CampaignData campaignData;
	public ChunkPackData chunkPackData;
}
