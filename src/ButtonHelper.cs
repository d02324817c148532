using System;
using System.Collections;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// One row of a scrolled list (the scrolling menus, character creation's lists and the level
/// editor's load list). The scroller reuses rows, so RefreshContent copies everything the row
/// shows and what a press needs from the row's ButtonData. A press goes to the list that made
/// the row; moving onto the row shows its details there.
/// </summary>
public class ButtonHelper : EnhancedScrollerCellView, IPointerEnterHandler, ISelectHandler
{
	public GameController gc;

	public Button button;

	public Text myText;

	public CanvasGroup canvasGroup;

	public Sprite solidObjectButton;

	public Sprite solidObjectButtonSelected;

	// The row's data, copied from buttonData.
	public ButtonData buttonData;

	public string menuType;

	public string scrollingButtonType;

	public int scrollingButtonNum;

	public bool scrollingHighlighted;

	public bool scrollingHighlighted2;

	public bool scrollingHighlighted3;

	public bool scrollingHighlighted4;

	public Unlock scrollingButtonUnlock;

	public InvItem scrollingButtonItem;

	public Trait scrollingButtonTrait;

	public string scrollingButtonAgentName;

	public string scrollingButtonConfigName;

	public string scrollingButtonLevelFeeling;

	public SaveCharacterData saveCharacterData;

	public ChunkData chunkData;

	public LevelData levelData;

	public CampaignData campaignData;

	public ChunkPackData chunkPackData;

	public Agent agent;

	public ScrollingMenu scrollingMenu;

	public CharacterCreation characterCreation;

	private void Awake()
	{
		this.gc = GameController.gameController;
		if (this.button == null)
		{
			this.button = base.GetComponent<Button>();
		}
		if (this.myText == null)
		{
			Transform textTransform = base.transform.Find("Text");
			if (textTransform != null)
			{
				this.myText = textTransform.GetComponent<Text>();
			}
		}
		if (this.canvasGroup == null)
		{
			this.canvasGroup = base.GetComponent<CanvasGroup>();
		}
		if (this.gc != null && this.gc.gameResources != null && this.gc.gameResources.gui != null && this.gc.gameResources.gui.Length > 29)
		{
			if (this.solidObjectButton == null)
			{
				this.solidObjectButton = this.gc.gameResources.gui[17];
			}
			if (this.solidObjectButtonSelected == null)
			{
				this.solidObjectButtonSelected = this.gc.gameResources.gui[29];
			}
		}
		if (this.button != null)
		{
			this.button.onClick.AddListener(this.PushedButton);
		}
	}

	/// <summary>
	/// Shows the given row data in this view.
	/// </summary>
	public void RefreshContent(ButtonData myButtonData)
	{
		this.buttonData = myButtonData;
		this.menuType = myButtonData.menuType;
		this.scrollingButtonType = myButtonData.scrollingButtonType;
		this.scrollingButtonNum = myButtonData.scrollingButtonNum;
		this.scrollingHighlighted = myButtonData.scrollingHighlighted;
		this.scrollingHighlighted2 = myButtonData.scrollingHighlighted2;
		this.scrollingHighlighted3 = myButtonData.scrollingHighlighted3;
		this.scrollingHighlighted4 = myButtonData.scrollingHighlighted4;
		this.scrollingButtonUnlock = myButtonData.scrollingButtonUnlock;
		this.scrollingButtonItem = myButtonData.scrollingButtonItem;
		this.scrollingButtonTrait = myButtonData.scrollingButtonTrait;
		this.scrollingButtonAgentName = myButtonData.scrollingButtonAgentName;
		this.scrollingButtonConfigName = myButtonData.scrollingButtonConfigName;
		this.scrollingButtonLevelFeeling = myButtonData.scrollingButtonLevelFeeling;
		this.saveCharacterData = myButtonData.saveCharacterData;
		this.chunkData = myButtonData.chunkData;
		this.levelData = myButtonData.levelData;
		this.campaignData = myButtonData.campaignData;
		this.chunkPackData = myButtonData.chunkPackData;
		this.agent = myButtonData.agent;
		this.scrollingMenu = myButtonData.scrollingMenu;
		this.characterCreation = myButtonData.characterCreation;
		if (this.myText != null)
		{
			this.myText.text = myButtonData.buttonText;
			this.myText.resizeTextForBestFit = myButtonData.resizeTextForBestFit;
		}
		if (this.button != null)
		{
			SpriteState spriteState = new SpriteState();
			spriteState.highlightedSprite = myButtonData.highlightedSprite;
			this.button.spriteState = spriteState;
			this.button.interactable = myButtonData.interactable;
		}
		if (this.canvasGroup != null)
		{
			this.canvasGroup.alpha = myButtonData.isActive ? myButtonData.canvasGroupAlpha : 0f;
			this.canvasGroup.blocksRaycasts = myButtonData.isActive;
		}
	}

	/// <summary>
	/// Redraws the row from its data, which the list may have changed in place.
	/// </summary>
	public override void RefreshCellView()
	{
		if (this.buttonData != null)
		{
			this.RefreshContent(this.buttonData);
		}
	}

	/// <summary>
	/// A press on the row: the list that made it handles it.
	/// </summary>
	public void PushedButton()
	{
		if (this.scrollingMenu != null)
		{
			this.scrollingMenu.PushedButton(this);
		}
		else if (this.characterCreation != null)
		{
			this.characterCreation.PushedButton(this);
		}
		else if (this.gc != null && this.gc.levelEditor != null)
		{
			this.gc.levelEditor.PressedScrollingMenuButton(this);
		}
	}

	/// <summary>
	/// The row was moved onto: the list shows its details.
	/// </summary>
	public void ShowDetails()
	{
		if (this.buttonData == null)
		{
			return;
		}
		if (this.scrollingMenu != null)
		{
			this.scrollingMenu.ShowDetails(this);
		}
		else if (this.characterCreation != null)
		{
			this.characterCreation.ShowDetails(this);
		}
		else if (this.gc != null && this.gc.levelEditor != null)
		{
			this.gc.levelEditor.ShowDetails(this);
		}
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		this.ShowDetails();
	}

	public void OnSelect(BaseEventData eventData)
	{
		this.ShowDetails();
	}
}
