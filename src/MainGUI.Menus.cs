using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// One player's in-level interface: the inventory, quest sheet, stats screen, scrolling menus,
/// character creation and the fades. The panels are set in the scene; the GameController gives
/// each local player one MainGUI (mainGUI .. mainGUI4).
/// </summary>
public partial class MainGUI : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
	public GameController gc;

	// The player this interface belongs to.
	public Agent agent;

	public MenuGUI menuGUI;

	public CharacterCreation characterCreationScript;

	public CharacterSelect characterSelectScript;

	public ArcadeGUI arcadeGUIScript;

	public SetSeed setSeedScript;

	public StatsScreen statsScreenScript;

	public QuestSheet questSheetScript;

	public InvInterface invInterface;

	public ScrollingMenu scrollingMenuScript;

	public ScrollingMenu scrollingMenuPersonalScript;

	public QuestNotification questNotification;

	public Fader faderReal;

	public GameObject fader;

	public GameObject fader2;

	public GameObject toolbar;

	public GameObject dialogueBox;

	// What is open.
	public bool openedCharacterCreation;

	public bool openedQuestSheet;

	public bool openedStatsScreen;

	public bool openedMinimap;

	public bool openedScrollingMenu;

	public bool openedScrollingMenuPersonal;

	public bool showingInterface;

	public bool overInterface;

	public bool justOpenedClosedMenuMult;

	public bool doingInitialCharacterSelect;

	// Gamepad navigation inside the interface.
	public Selectable curSelected;

	public int curSelectedChild;

	public bool alreadyPressing;

	public bool alreadyPressing2;

	// The inventory item the player's cursor is on (gamepad targeting).
	public InvItem targetItem;

	private void Awake()
	{
		this.gc = GameController.gameController;
	}

	private void Start()
	{
		if (this.gc == null)
		{
			this.gc = GameController.gameController;
		}
		if (this.menuGUI == null)
		{
			this.menuGUI = this.gc.menuGUI;
		}
	}

	/// <summary>
	/// The frame work of the interface, run by the Updater for each local player: gamepad
	/// navigation of the quest sheet and of an object's action buttons.
	/// </summary>
	public void MainGUIUpdate()
	{
		if (this.agent == null)
		{
			this.agent = this.FindAgent();
			if (this.agent == null)
			{
				return;
			}
		}
		// The Inventory button opens and closes the inventory screen.
		if (this.invInterface != null && !this.menuGUI.onMenu && this.gc.playerControl.pressButtonDown(this.agent.controllerType == "Keyboard" ? "InventoryK" : "InventoryJ", this.agent))
		{
			this.invInterface.ToggleInterface();
		}
		// The Quests button opens and closes the quest sheet.
		if (this.questSheetScript != null && !this.menuGUI.onMenu && this.gc.playerControl.pressButtonDown(this.agent.controllerType == "Keyboard" ? "QuestsK" : "QuestsJ", this.agent))
		{
			if (this.openedQuestSheet)
			{
				this.HideQuestSheet();
			}
			else
			{
				this.ShowQuestSheet();
			}
		}
		if (this.agent.controllerType == "Keyboard")
		{
			return;
		}
		if (this.openedQuestSheet && this.curSelected != null && this.curSelected.transform.parent != null && this.curSelected.transform.parent.name.Contains("QuestSlot"))
		{
			string[] dirs = new string[] { "N", "S", "E", "W" };
			for (int i = 0; i < dirs.Length; i++)
			{
				if (this.dPadDir(dirs[i]))
				{
					Selectable before = this.curSelected;
					this.QuestButtonSelect(dirs[i]);
					if (before != this.curSelected)
					{
						this.gc.audioHandler.PlayMust(this.agent, "MenuMove");
					}
					break;
				}
			}
		}
		if (this.agent.worldSpaceGUI != null)
		{
			this.KeyboardNav();
		}
		this.ScrollingMenuNav();
	}

	/// <summary>
	/// A gamepad player's open list: the stick moves the highlight (curSelected, which the list
	/// puts on its first row) a row up or down, and UISubmit presses the highlighted row.
	/// </summary>
	private void ScrollingMenuNav()
	{
		ScrollingMenu menu = this.openedScrollingMenuPersonal ? this.scrollingMenuPersonalScript : (this.openedScrollingMenu ? this.scrollingMenuScript : null);
		if (menu == null || menu.agent != this.agent || menu.justOpened || this.curSelected == null || menu.buttonsData.Count == 0)
		{
			return;
		}
		int row = Mathf.Clamp(this.curSelectedChild + (this.dPadDir("S") ? 1 : 0) - (this.dPadDir("N") ? 1 : 0), 0, menu.buttonsData.Count - 1);
		EnhancedUI.EnhancedScroller.EnhancedScrollerCellView cell = menu.scrollerController.myScroller.GetCellViewAtDataIndex(row);
		if (row != this.curSelectedChild && cell != null)
		{
			this.curSelectedChild = row;
			this.curSelected = cell.GetComponent<Selectable>();
			((ButtonHelper)cell).ShowDetails();
			this.gc.audioHandler.PlayMust(this.agent, "MenuMove");
		}
		Button button = this.curSelected as Button;
		if (button != null && this.gc.playerControl.pressButtonDown("UISubmit", this.agent))
		{
			button.onClick.Invoke();
		}
	}

	/// <summary>
	/// After the frame: a menu opened or closed in multiplayer counts as just toggled for that
	/// frame only.
	/// </summary>
	public void MainGUILateUpdate()
	{
		this.justOpenedClosedMenuMult = false;
	}

	private Agent FindAgent()
	{
		for (int i = 0; i < this.gc.playerAgentList.Count; i++)
		{
			Agent playerAgent = this.gc.playerAgentList[i];
			if (playerAgent != null && playerAgent.mainGUI == this)
			{
				return playerAgent;
			}
		}
		return null;
	}

	/// <summary>
	/// True on the frame the player's stick or pad was pushed towards myDir ("N", "S", "E", "W").
	/// </summary>
	public bool dPadDir(string myDir)
	{
		if (this.agent == null || this.agent.isPlayer < 1 || this.agent.isPlayer > 4)
		{
			return false;
		}
		return this.gc.playerControl.analogNEWSDir[this.agent.isPlayer - 1] == myDir;
	}

	/// <summary>
	/// The button above ("N") or below ("S") the highlighted one; the same one when there is none.
	/// </summary>
	public Selectable findSelectable(string myDir)
	{
		if (this.curSelected == null)
		{
			return null;
		}
		Selectable selectable = null;
		if (myDir == "N")
		{
			selectable = this.curSelected.FindSelectableOnUp();
		}
		else if (myDir == "S")
		{
			selectable = this.curSelected.FindSelectableOnDown();
		}
		else if (myDir == "E")
		{
			selectable = this.curSelected.FindSelectableOnRight();
		}
		else if (myDir == "W")
		{
			selectable = this.curSelected.FindSelectableOnLeft();
		}
		if (selectable == null || !selectable.gameObject.activeInHierarchy)
		{
			return this.curSelected;
		}
		return selectable;
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		this.overInterface = true;
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		this.overInterface = false;
	}

	/// <summary>
	/// Closes every panel of this interface: scrolling menus, quest sheet, stats screen, inventory,
	/// character creation and the dialogue box.
	/// </summary>
	public void HideEverything()
	{
		this.HideScrollingMenu();
		this.HideScrollingMenuPersonal();
		this.HideQuestSheet();
		this.HideStatsScreen();
		this.HideDialogueBox();
		if (this.characterCreationScript != null)
		{
			this.characterCreationScript.gameObject.SetActive(false);
		}
		this.openedCharacterCreation = false;
		if (this.invInterface != null)
		{
			this.invInterface.gameObject.SetActive(false);
		}
		this.showingInterface = false;
		this.overInterface = false;
		this.curSelected = null;
	}

	/// <summary>
	/// Opens a list chooser for the player. In local co-op every player has a personal list of
	/// their own for the shop and booth lists and the level-up traits; the shared one serves the
	/// rest.
	/// </summary>
	public void ShowScrollingMenu(string menuType, PlayfieldObject otherObject, Agent myAgent)
	{
		bool personal = (this.gc.coopMode || this.gc.fourPlayerMode) && !this.gc.multiplayerMode && menuType != "CharacterSelect" && menuType != "Floors" && menuType != "Rewards" && menuType != "LevelFeelings";
		ScrollingMenu scrollingMenu = personal ? this.scrollingMenuPersonalScript : this.scrollingMenuScript;
		if (scrollingMenu == null)
		{
			return;
		}
		if (myAgent == null)
		{
			myAgent = this.agent != null ? this.agent : this.gc.playerAgent;
		}
		if (personal)
		{
			this.openedScrollingMenuPersonal = true;
		}
		else
		{
			this.openedScrollingMenu = true;
		}
		this.showingInterface = true;
		this.justOpenedClosedMenuMult = this.gc.multiplayerMode;
		this.curSelectedChild = 0;
		scrollingMenu.menuType = menuType;
		scrollingMenu.agent = myAgent;
		scrollingMenu.otherObject = otherObject;
		scrollingMenu.gameObject.SetActive(true);
		scrollingMenu.OpenScrollingMenu();
		scrollingMenu.StartCoroutine(scrollingMenu.ScrollingMenuCoroutine());
		if (!personal && !this.gc.coopMode && !this.gc.fourPlayerMode && !this.gc.multiplayerMode && this.gc.sessionDataBig.slowMotionMenus)
		{
			this.gc.mainTimeScale = 0.2f;
		}
	}

	public void HideScrollingMenu()
	{
		bool wasOpen = this.openedScrollingMenu;
		this.openedScrollingMenu = false;
		if (this.scrollingMenuScript != null && this.scrollingMenuScript.gameObject.activeSelf)
		{
			this.scrollingMenuScript.CloseScrollingMenu();
			this.scrollingMenuScript.gameObject.SetActive(false);
		}
		if (wasOpen)
		{
			this.AfterMenuClosed();
		}
	}

	public void HideScrollingMenuPersonal()
	{
		bool wasOpen = this.openedScrollingMenuPersonal;
		this.openedScrollingMenuPersonal = false;
		if (this.scrollingMenuPersonalScript != null && this.scrollingMenuPersonalScript.gameObject.activeSelf)
		{
			this.scrollingMenuPersonalScript.CloseScrollingMenu();
			this.scrollingMenuPersonalScript.gameObject.SetActive(false);
		}
		if (wasOpen)
		{
			this.AfterMenuClosed();
		}
	}

	private void AfterMenuClosed()
	{
		this.curSelected = null;
		this.justOpenedClosedMenuMult = this.gc.multiplayerMode;
		this.showingInterface = this.openedScrollingMenu || this.openedScrollingMenuPersonal || this.openedQuestSheet || this.openedStatsScreen || this.openedCharacterCreation;
		if (this.CanSpeedUpAfterScrollingMenu())
		{
			this.gc.mainTimeScale = this.gc.selectedTimeScale;
		}
	}

	/// <summary>
	/// True when no local player still has a menu open, so the game may run at full speed again.
	/// </summary>
	public bool CanSpeedUpAfterScrollingMenu()
	{
		MainGUI[] mainGUIs = new MainGUI[] { this.gc.mainGUI, this.gc.mainGUI2, this.gc.mainGUI3, this.gc.mainGUI4 };
		for (int i = 0; i < mainGUIs.Length; i++)
		{
			MainGUI mainGUI = mainGUIs[i];
			if (mainGUI != null && (mainGUI.openedScrollingMenu || mainGUI.openedScrollingMenuPersonal || mainGUI.openedCharacterCreation || mainGUI.openedStatsScreen))
			{
				return false;
			}
		}
		return this.gc.menuGUI == null || !this.gc.menuGUI.onMenu || this.gc.menuGUI.titleScreen;
	}

	/// <summary>
	/// Lets the player pick the character to play next, from the character list.
	/// </summary>
	public void ShowCharacterSelect()
	{
		if (this.characterSelectScript != null)
		{
			this.characterSelectScript.RefreshSuperSpecials();
		}
		Agent myAgent = this.agent != null ? this.agent : this.gc.playerAgent;
		this.ShowScrollingMenu("CharacterSelect", null, myAgent);
	}

	/// <summary>
	/// Opens the player's quest sheet: the floor's missions in its slots and the big quest's
	/// progress (QuestSheet fills it in). A client tells the host it has the sheet open.
	/// </summary>
	public void ShowQuestSheet()
	{
		Agent myAgent = this.agent != null ? this.agent : this.gc.playerAgent;
		this.questSheetScript.openedByPlayer = myAgent;
		this.questSheetScript.otherAgent = null;
		this.questSheetScript.gameObject.SetActive(true);
		this.openedQuestSheet = true;
		this.showingInterface = true;
		this.gc.audioHandler.Play(myAgent, "ShowInterface");
		if (this.gc.multiplayerMode && !this.gc.serverPlayer)
		{
			myAgent.objectMult.CallCmdOpenQuestSheet();
		}
	}

	public void HideQuestSheet()
	{
		if (this.questSheetScript != null)
		{
			this.questSheetScript.gameObject.SetActive(false);
		}
		if (this.openedQuestSheet)
		{
			this.openedQuestSheet = false;
			this.AfterMenuClosed();
			if (this.gc.multiplayerMode && !this.gc.serverPlayer && this.agent != null)
			{
				this.agent.objectMult.CallCmdCloseQuestSheet();
			}
		}
	}

	/// <summary>
	/// Shows the end-of-floor stats screen once the floor's last frame has passed.
	/// </summary>
	public IEnumerator ShowStatsScreenDelayed()
	{
		yield return null;
		if (this.statsScreenScript != null)
		{
			this.HideScrollingMenu();
			this.HideScrollingMenuPersonal();
			this.HideQuestSheet();
			this.statsScreenScript.gameObject.SetActive(true);
			this.statsScreenScript.ShowStats(this.agent != null ? this.agent : this.gc.playerAgent);
			this.openedStatsScreen = true;
			this.showingInterface = true;
		}
		yield break;
	}

	public void HideStatsScreen()
	{
		if (this.statsScreenScript != null)
		{
			this.statsScreenScript.gameObject.SetActive(false);
		}
		if (this.openedStatsScreen)
		{
			this.openedStatsScreen = false;
			this.AfterMenuClosed();
		}
	}

	public void HideDialogueBox()
	{
		if (this.dialogueBox != null)
		{
			this.dialogueBox.SetActive(false);
		}
	}

	/// <summary>
	/// Opens the pause menu over the running floor.
	/// </summary>
	public void ShowMainMenu()
	{
		MenuGUI myMenuGUI = this.menuGUI != null ? this.menuGUI : this.gc.menuGUI;
		myMenuGUI.OpenPauseMenu();
	}

	/// <summary>
	/// Brings one of the interface's parts (a child named elementName, e.g. "Minimap") in.
	/// </summary>
	public IEnumerator ShowInterfaceAnim(string elementName)
	{
		Transform element = base.transform.Find(elementName);
		if (element != null)
		{
			element.gameObject.SetActive(true);
			CanvasGroup canvasGroup = element.GetComponent<CanvasGroup>();
			if (canvasGroup != null)
			{
				while (canvasGroup.alpha < 1f)
				{
					canvasGroup.alpha = Mathf.Clamp01(canvasGroup.alpha + Time.unscaledDeltaTime * 4f);
					yield return null;
				}
			}
		}
		yield break;
	}

	/// <summary>
	/// Takes one of the interface's parts (a child named elementName) out again.
	/// </summary>
	public IEnumerator HideInterfaceAnim(string elementName)
	{
		Transform element = base.transform.Find(elementName);
		if (element != null)
		{
			CanvasGroup canvasGroup = element.GetComponent<CanvasGroup>();
			if (canvasGroup != null)
			{
				while (canvasGroup.alpha > 0f)
				{
					canvasGroup.alpha = Mathf.Clamp01(canvasGroup.alpha - Time.unscaledDeltaTime * 4f);
					yield return null;
				}
			}
			element.gameObject.SetActive(false);
		}
		yield break;
	}
}
