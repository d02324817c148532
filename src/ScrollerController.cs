/*
 * Feeds button rows to an EnhancedScroller from one of several lists, picked by the menuType
 * string. The lists belong to the parent ScrollingMenu, the grandparent CharacterCreation or the
 * level editor. RefreshMenuData makes this component the scroller's delegate and reloads it. The
 * scroller then calls GetNumberOfCells, GetCellViewSize and GetCellView, and each of these picks
 * its list with the same menuType branches. A new menu type needs a matching branch in all three
 * methods, or row counts and contents will disagree.
 */
using System;
using System.Collections.Generic;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
using RewiredConsts;
using Rewired;

public class ScrollerController : MonoBehaviour, IEnhancedScrollerDelegate
{
	
	/// <summary>
	/// Caches the controller and the parent and grandparent menus, which the switches below read
	/// from.
	/// </summary>
	void Awake()
	{
		this.gc = GameController.gameController;
		this.scrollingMenu = base.transform.parent.GetComponent<ScrollingMenu>();
		this.characterCreation = base.transform.parent.transform.parent.GetComponent<CharacterCreation>();
	}

	/// <summary>
	/// On a fresh load the scroller jumps to position 0. Otherwise it reloads at the position of
	/// the matching scrollbar. A null or unlisted menuType reloads nothing.
	/// </summary>
	public void RefreshMenuData(bool justLoadedMenu)
	{
		this.myScroller.Delegate = this;
		if (justLoadedMenu)
		{
			this.myScroller.ReloadData(0f);
			return;
		}
		string a = this.menuType;
		if (a != null)
		{
			if (!(a == "ScrollingMenu"))
			{
				if (!(a == "Load"))
				{
					if (!(a == "Traits"))
					{
						if (!(a == "Items"))
						{
							if (!(a == "Abilities"))
							{
								if (!(a == "BigQuest"))
								{
									if (a == "LevelEditorLoad")
									{
										// The scrollbar value is inverted to give the scroller's
										// position factor, so a scrollbar value of 0.25 reloads at
										// 0.75.
										this.myScroller.ReloadData(1f - this.gc.levelEditor.scrollBarLoad.value);
									}
								}
								else
								{
									this.myScroller.ReloadData(1f - this.characterCreation.scrollBarBigQuests.value);
								}
							}
							else
							{
								this.myScroller.ReloadData(1f - this.characterCreation.scrollBarAbilities.value);
							}
						}
						else
						{
							this.myScroller.ReloadData(1f - this.characterCreation.scrollBarItems.value);
						}
					}
					else
					{
						this.myScroller.ReloadData(1f - this.characterCreation.scrollBarTraits.value);
					}
				}
				else
				{
					this.myScroller.ReloadData(1f - this.characterCreation.scrollBarLoad.value);
				}
			}
			else
			{
				this.myScroller.ReloadData(1f - this.scrollingMenu.scrollBar.value);
			}
		}
	}

	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		string a = this.menuType;
		if (a != null)
		{
			if (a == "ScrollingMenu")
			{
				return this.scrollingMenu.buttonsData.Count;
			}
			if (a == "Load")
			{
				return this.characterCreation.buttonsDataLoad.Count;
			}
			if (a == "Traits")
			{
				return this.characterCreation.buttonsDataTraits.Count;
			}
			if (a == "Items")
			{
				return this.characterCreation.buttonsDataItems.Count;
			}
			if (a == "Abilities")
			{
				return this.characterCreation.buttonsDataAbilities.Count;
			}
			if (a == "BigQuest")
			{
				return this.characterCreation.buttonsDataBigQuests.Count;
			}
			if (a == "LevelEditorLoad")
			{
				return this.gc.levelEditor.buttonsDataLoad.Count;
			}
		}
		// A null or unlisted menuType shows an empty list.
		return 0;
	}

	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		// Every row has the same fixed height, whatever its data.
		return 46f;
	}

	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		// Reuses a recycled cell view of the prefab when one is free. dataIndex must fall within
		// the list that GetNumberOfCells counted for the same menuType.
		ButtonHelper buttonHelper = scroller.GetCellView(this.scrollingMenuButtonPrefab) as ButtonHelper;
		string a = this.menuType;
		if (a != null)
		{
			if (a == "ScrollingMenu")
			{
				buttonHelper.RefreshContent(this.scrollingMenu.buttonsData[dataIndex]);
			}
			else if (a == "Load")
			{
				buttonHelper.RefreshContent(this.characterCreation.buttonsDataLoad[dataIndex]);
			}
			else if (a == "Traits")
			{
				buttonHelper.RefreshContent(this.characterCreation.buttonsDataTraits[dataIndex]);
			}
			else if (a == "Items")
			{
				buttonHelper.RefreshContent(this.characterCreation.buttonsDataItems[dataIndex]);
			}
			else if (a == "Abilities")
			{
				buttonHelper.RefreshContent(this.characterCreation.buttonsDataAbilities[dataIndex]);
			}
			else if (a == "BigQuest")
			{
				buttonHelper.RefreshContent(this.characterCreation.buttonsDataBigQuests[dataIndex]);
			}
			else if (a == "LevelEditorLoad")
			{
				buttonHelper.RefreshContent(this.gc.levelEditor.buttonsDataLoad[dataIndex]);
			}
		}
		// For an unlisted menuType, the view comes back without being filled with content.
		return buttonHelper;
	}

	public GameController gc;
	private List<ButtonData> myButtonsData;
	public EnhancedScroller myScroller;
	public ButtonHelper scrollingMenuButtonPrefab;
	public ScrollingMenu scrollingMenu;
	public CharacterCreation characterCreation;
	public string menuType;
}
