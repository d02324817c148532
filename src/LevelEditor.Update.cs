/*
 * Runs the level editor's per-frame behaviour: it picks the sprite shown for each placed tile,
 * polls keyboard and mouse, and builds and opens the scrolling load menu. Update and FixedUpdate
 * both do nothing while the game is loading or restarting. Update sends Escape to the topmost open
 * panel, sends mouse presses, holds and releases to the edit handlers, and scrolls the load or
 * help list. FixedUpdate scrolls the camera and turns the mouse into a tile index, calling
 * EnteredTile only when that index changes. The Create*List methods call ActivateLoadMenu, set
 * numButtonsLoad and then fill the menu through OpenObjectLoad; Update uses numButtonsLoad to size
 * its scroll-wheel step.
 */
using System;
using System.Collections.Generic;
using Pathfinding;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class LevelEditor : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// Builds a sprite name from the tile's layer (tileType) and its name (tileName), then writes
    /// that sprite's id from the tile's spriteCollectionData into tileMap at the tile's cell on
    /// layer 0. Several branches treat an id of 0 from GetSpriteIdByName as a miss and swap in a
    /// fallback sprite name. An unknown tileType returns early and leaves the map cell unchanged.
    /// </summary>
    public void SetTileImage(LevelEditorTile myTile)
    {
        string spriteName = "";
        switch (myTile.tileType)
        {
            case "Walls":
                // Many names share one sprite through aliases, so "WallWood", "WallsWood" and
                // "Wood" all give "NewWallsWood/1". Names with or without the Wall/Walls prefix
                // resolve the same way.
                switch (myTile.tileName)
                {
                    case "WallNormal":
                    case "Normal":
                        spriteName = "WallTileMap1-Alt-Large-Desat/1";
                        break;
                    case "WallsNormal":
                    case "WallsHideout":
                        spriteName = "Extras/2";
                        break;
                    case "WallWood":
                    case "WallsWood":
                    case "Wood":
                        spriteName = "NewWallsWood/1";
                        break;
                    case "WallSteel":
                    case "WallsSteel":
                    case "Steel":
                        spriteName = "WallTilesSteel/1";
                        break;
                    case "WallBorder":
                    case "WallsBorder":
                    case "Border":
                        spriteName = "NewWallsBorder/1";
                        break;
                    case "WallGlass":
                    case "WallsGlass":
                    case "Glass":
                        spriteName = "WallsGlass/1";
                        break;
                    case "Hedge":
                        spriteName = "WallsHedge/1";
                        break;
                    case "Cave":
                        spriteName = "WallsCave/1";
                        break;
                    case "WallsWeak":
                        spriteName = "Extras/3";
                        break;
                    case "WallsStrong":
                        spriteName = "Extras/4";
                        break;
                    case "Bars":
                        spriteName = "Extras/1";
                        break;
                    case "BarbedWire":
                        spriteName = "Extras/0";
                        break;
                    // Any wall name not listed here falls back to this sprite. Unlike the floor
                    // and object branches, it makes no id check first.
                    default:
                        spriteName = "WallsNormalDowntown/0";
                        break;
                }
                break;
            case "Floors":
                switch (myTile.tileName)
                {
                    // GreyTile and Bridge assign nothing, so the lookup at the end runs with
                    // spriteName as it was first set.
                    case "GreyTile":
                    case "Bridge":
                        break;
                    case "Normal":
                    case "SpawnerFloor":
                        spriteName = "T_WoodFloor/1";
                        break;
                    case "MetalFloor":
                        spriteName = "T_MetalFloor/1";
                        break;
                    case "OfficeFloor":
                        spriteName = "T_OfficeFloor2/1";
                        break;
                    case "CasinoFloor":
                        spriteName = "T_OfficeFloor/1";
                        break;
                    case "HideoutFloor":
                    case "BankFloor":
                    case "ArmoryFloor":
                    case "PoliceStationFloor":
                        spriteName = "T_HideoutFloor/1";
                        break;
                    case "HospitalFloor":
                        spriteName = "T_Hospital_Floor/1";
                        break;
                    case "FactoryFloor":
                        spriteName = "T_Factory_Floor/1";
                        break;
                    case "DrugDenFloor":
                        spriteName = "T_DrugDen_Floor/1";
                        break;
                    case "PrisonFloor":
                        spriteName = "T_Prison_Floor/1";
                        break;
                    case "WoodSlats":
                        spriteName = "WoodSlats/1";
                        break;
                    case "Hole":
                        spriteName = "T_Hole1/2";
                        break;
                    case "FlamePit":
                        spriteName = "T_Industrial/2";
                        break;
                    case "ConveyorBelt":
                        spriteName = "T_ConveyorBelt/1";
                        break;
                    case "Water":
                        spriteName = "T_Lake/16";
                        break;
                    case "Ice":
                        spriteName = "T_IceLake/15";
                        break;
                    case "ArenaFloor":
                    case "ClearFloor":
                    case "ClearFloor2":
                        spriteName = "Extras/2";
                        break;
                    case "Rug":
                        spriteName = "Extras/0";
                        break;
                    case "Disposal":
                        spriteName = "Extras/1";
                        break;
                    // An empty floor name is mapped explicitly, before the generic rule below
                    // could build "T_/1" from it.
                    case "":
                        spriteName = "GreyTile/1";
                        break;
                    // Any other floor name is tried as "T_<name>/1". For example, "Marble" gives
                    // "T_Marble/1", and if the collection returns id 0 for that name the tile
                    // shows "GreyTile/1" instead.
                    default:
                        spriteName = "T_" + myTile.tileName + "/1";
                        if (myTile.spriteCollectionData.GetSpriteIdByName(spriteName) == 0)
                        {
                            spriteName = "GreyTile/1";
                        }
                        break;
                }
                break;
            // Objects start from their own name, and the switch below swaps a few of them for one
            // specific variant, such as Counter to CounterEW. Names the switch does not list keep
            // the plain name.
            case "Objects":
                spriteName = myTile.tileName;
                switch (myTile.tileName)
                {
                    case "Counter":
                        spriteName = "CounterEW";
                        break;
                    case "LaserEmitter":
                        spriteName = "LaserEmitterS";
                        break;
                    case "Window":
                        spriteName = "Window2";
                        break;
                    case "Bars":
                        spriteName = "BarsEW";
                        break;
                    case "BarbedWire":
                        spriteName = "BarbedWireEW";
                        break;
                    case "MovieScreen":
                        spriteName = "MovieScreenEW";
                        break;
                    case "SwitchFloor":
                    case "EventTriggerFloor":
                        spriteName = "SwitchFloorEditor";
                        break;
                }
                // A missing object sprite falls back to "TrashCan-Old". Safe is the one exception:
                // it keeps its own name even when its lookup gives 0, so 0 is the id written for
                // it.
                if (myTile.spriteCollectionData.GetSpriteIdByName(spriteName) == 0 && spriteName != "Safe")
                {
                    spriteName = "TrashCan-Old";
                }
                break;
            // Agents are looked up as name plus "S", so "Cop" gives "CopS". On a miss the name
            // becomes "G_ResistanceLeaderS" and is then replaced by the bodyType of the first
            // custom character whose characterName matches, again with "S" added.
            case "Agents":
                spriteName = myTile.tileName + "S";
                if (myTile.spriteCollectionData.GetSpriteIdByName(spriteName) == 0)
                {
                    spriteName = "G_ResistanceLeaderS";
                    for (int i = 0; i < this.customCharacterList.Count; i++)
                    {
                        if (this.customCharacterList[i].characterName == myTile.tileName)
                        {
                            spriteName = this.customCharacterList[i].bodyType + "S";
                            break;
                        }
                    }
                }
                // This switch runs after the lookup and fallback above, so the group names it
                // lists always end on these fixed sprites. For example, "SlumsAgent" becomes
                // "HoboS" even if a custom character has the same name. CopB is the only case here
                // that gets no "S" suffix.
                switch (myTile.tileName)
                {
                    case "SlumsAgent":
                    case "IndustrialAgent":
                    case "ParkAgent":
                    case "DowntownAgent":
                    case "UptownAgent":
                    case "ParkHomeAgent":
                        spriteName = "HoboS";
                        break;
                    case "Hooligans":
                        spriteName = "GangbangerS";
                        break;
                    case "HooligansNoGangbangers":
                    case "HideoutAgent":
                        spriteName = "ThiefS";
                        break;
                    case "GuardType":
                        spriteName = "GuardS";
                        break;
                    case "UptownHomeAgent":
                        spriteName = "UpperCrusterS";
                        break;
                    case "CaveAgent":
                    case "LabSpecimens":
                        spriteName = "GorillaS";
                        break;
                    case "Kidnapped":
                        spriteName = "HackerS";
                        break;
                    case "CopB":
                        spriteName = "Cop2";
                        break;
                }
                break;
            // Lights and patrol points ignore tileName and always use one fixed marker sprite
            // each.
            case "Lights":
                spriteName = "PlayerPosition4";
                break;
            case "PatrolPoints":
                spriteName = "PlayerIdentifier1";
                break;
            // Items use their name as the sprite name directly, with no fallback when the lookup
            // misses.
            case "Items":
                spriteName = myTile.tileName;
                break;
            // Any layer not handled above returns before SetTile, so nothing is drawn for it.
            default:
                return;
        }
        // posX and posY are cast to int, which drops any fraction. The id is looked up once more
        // here from the final spriteName.
        myTile.tileMap.SetTile((int)myTile.posX, (int)myTile.posY, 0, myTile.spriteCollectionData.GetSpriteIdByName(spriteName));
    }

    /// <summary>
    /// Runs on the fixed timestep, so camera scroll speed is set by the number of physics ticks
    /// rather than by frame rate. It is gated on load state the same way Update is.
    /// </summary>
    private void FixedUpdate()
    {
        if (!this.gc.loadCompleteReally || this.gc.loadLevel.restartingGame)
        {
            return;
        }
        // While any modal screen or the game menu is open, the camera does not scroll and the
        // hovered tile is not tracked, so EnteredTile is not called.
        if (this.loadMenu.activeSelf || this.helpScreen.activeSelf || this.initialSelection.activeSelf || this.workshopSubmission.activeSelf || this.gc.menuGUI.onMenu || this.longDescription.activeSelf)
        {
            return;
        }
        // Each held WASD key scrolls once per tick. Keys are ignored while a text input has focus,
        // so typing a name does not move the camera.
        if (Input.GetKey(KeyCode.A) && !this.InputFieldFocused())
        {
            this.ScrollW();
        }
        if (Input.GetKey(KeyCode.D) && !this.InputFieldFocused())
        {
            this.ScrollE();
        }
        if (Input.GetKey(KeyCode.W) && !this.InputFieldFocused())
        {
            this.ScrollN();
        }
        if (Input.GetKey(KeyCode.S) && !this.InputFieldFocused())
        {
            this.ScrollS();
        }
        // Mouse screen position is turned into world space through the camera the editor renders
        // with.
        Vector3 mouseWorldPos = this.gc.cameraScript.actualCamera.ScreenCamera.ScreenToWorldPoint(Input.mousePosition);
        int tileX = 0;
        int tileY = 0;
        // Wall and floor layers sit on a 0.64-unit grid and every other layer on a 0.32-unit grid.
        // Adding half a cell before dividing makes each index cover the cell centred on its
        // coordinate: x = 1.0 on the 0.64 grid gives 1.32 / 0.64 = 2.06, which is tile 2.
        if (this.currentLayer == "Walls" || this.currentLayer == "Floors" || this.currentLayer == "Floors2" || this.currentLayer == "Floors3")
        {
            tileX = (int)((mouseWorldPos.x + 0.32f) / 0.64f);
            tileY = (int)((mouseWorldPos.y + 0.32f) / 0.64f);
        }
        else
        {
            // The int cast truncates toward zero, so a small negative result also becomes 0. On
            // the 0.32 grid, x = -0.3 gives -0.14 / 0.32 = -0.44, which is tile 0.
            tileX = (int)((mouseWorldPos.x + 0.16f) / 0.32f);
            tileY = (int)((mouseWorldPos.y + 0.16f) / 0.32f);
        }
        // EnteredTile fires only when the tile index changes, not on every tick. Because
        // truncation toward zero lets values just below and above zero share index 0, it also
        // fires when the mouse crosses -0.64 going right or up with an unchanged index. The stored
        // positions are updated only when it fires.
        if (tileX != this.previousMouseTileX || tileY != this.previousMouseTileY || (mouseWorldPos.x >= -0.64f && this.previousMousePosX < -0.64f) || (mouseWorldPos.y >= -0.64f && this.previousMousePosY < -0.64f))
        {
            this.previousMouseTileX = tileX;
            this.previousMouseTileY = tileY;
            this.previousMousePosX = mouseWorldPos.x;
            this.previousMousePosY = mouseWorldPos.y;
            this.EnteredTile();
        }
    }

    /// <summary>
    /// Runs every frame. While the level is loading or restarting, it keeps loadingBlocker shown
    /// and skips all input. SetActive is called only when the blocker's state actually differs.
    /// </summary>
    private void Update()
    {
        if (!this.gc.loadCompleteReally || this.gc.loadLevel.restartingGame)
        {
            if (!this.loadingBlocker.activeSelf)
            {
                this.loadingBlocker.SetActive(true);
            }
            return;
        }
        // Once loading finishes, the blocker is hidden on the first frame that passes the gate
        // above.
        if (this.loadingBlocker.activeSelf)
        {
            this.loadingBlocker.SetActive(false);
        }
        // If the gameplay player object is active, the editor turns it off together with the
        // toolbar, the HUD alpha, cursor text and lighting, and blocks gameplay buttons under
        // "Cinematics". Drag and square state is reset so no press carries over into editing.
        // Because the player object is deactivated here, this block runs once each time something
        // turns it back on.
        if (this.gc.playerAgent.go.activeSelf)
        {
            this.gc.playerControl.SetCantPressGameplayButtons("Cinematics", 1, 0);
            this.gc.playerAgent.go.SetActive(false);
            this.gc.mainGUI.toolbar.SetActive(false);
            this.gc.nonClickableGUI.GetComponent<CanvasGroup>().alpha = 0f;
            this.gc.mainGUI.invInterface.HideCursorText();
            this.gc.cameraScript.lightingSystem.enabled = false;
            this.holdingLeftMouse = false;
            this.clickedOverInterface = false;
            this.usingSquare = false;
        }
        // Escape closes only the topmost open panel, in this order of priority. The workshop
        // submission panel is not closed while its overlay is showing. The main menu opens only
        // when no listed panel is open, the menu is not already shown, no overlay is up and
        // justClosedMainMenu is not set.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (this.loadMenu.activeSelf)
            {
                this.PressedCancelLoad();
            }
            else if (this.notification.activeSelf)
            {
                this.CloseNotification();
            }
            else if (this.longDescription.activeSelf)
            {
                this.CloseLongDescription();
            }
            else if (this.yesNoSelection.activeSelf)
            {
                this.PressedNoButton();
            }
            else if (this.helpScreen.activeSelf)
            {
                this.CloseHelpScreen();
            }
            else if (this.workshopSubmission.activeSelf && !this.workshopSubmissionOverlay.activeSelf)
            {
                this.CloseWorkshopSubmission();
            }
            else if (!this.gc.playerAgent.mainGUI.invInterface.justClosedMainMenu && !this.gc.mainGUI.menuGUI.gameObject.activeSelf && !this.workshopSubmissionOverlay.activeSelf)
            {
                this.gc.mainGUI.ShowMainMenu();
            }
        }
        // Editing input is handled only when no load menu, initial selection, workshop submission,
        // game menu or long description is open. The help screen is not in this list, so mouse
        // input still reaches the edit handlers while it is shown.
        if (!this.loadMenu.activeSelf && !this.initialSelection.activeSelf && !this.workshopSubmission.activeSelf && !this.gc.menuGUI.onMenu && !this.longDescription.activeSelf)
        {
            // Presses are ignored while a text field has focus, but releases and holds are not
            // checked. A release therefore always reaches ReleasedMouseButton, even if focus moved
            // into a field during a drag.
            if (Input.GetMouseButtonDown(0) && !this.InputFieldFocused())
            {
                PressedMouseButton(0);
            }
            if (Input.GetMouseButtonDown(1) && !this.InputFieldFocused())
            {
                PressedMouseButton(1);
            }
            if (Input.GetMouseButtonUp(0))
            {
                ReleasedMouseButton(0);
            }
            if (Input.GetMouseButtonUp(1))
            {
                ReleasedMouseButton(1);
            }
            if (Input.GetMouseButton(0))
            {
                HeldMouseButton(0);
            }
            if (Input.GetMouseButton(1))
            {
                HeldMouseButton(1);
            }
            if (Input.GetKeyDown(KeyCode.Space) && !this.InputFieldFocused())
            {
                this.SwitchDrawSelect();
            }
            // Delete does nothing in campaign and chunk-pack modes, so selections can be deleted
            // only when editing a chunk.
            if (Input.GetKeyDown(KeyCode.Delete) && !this.campaignMode && !this.chunkPacksMode && !this.InputFieldFocused())
            {
                this.DeleteSelections();
            }
            // Holding LeftShift shows a single layer, and releasing it restores all layers. The
            // showingOneLayer flag makes each switch happen once instead of every frame. Restoring
            // does not check input focus, so letting go of Shift always brings all layers back.
            if (!this.showingOneLayer)
            {
                if (Input.GetKey(KeyCode.LeftShift) && !this.InputFieldFocused())
                {
                    this.ShowOneLayer();
                }
            }
            else if (!Input.GetKey(KeyCode.LeftShift))
            {
                this.ShowAllLayers();
            }
        }
        // The scroll wheel or Z/X zooms only while the load menu and help screen are closed,
        // because in those screens the wheel scrolls their lists instead (below).
        if (!this.initialSelection.activeSelf)
        {
            if ((Input.GetAxis("Mouse ScrollWheel") < 0f || Input.GetKeyDown(KeyCode.Z)) && !this.InputFieldFocused() && !this.loadMenu.gameObject.activeSelf && !this.helpScreen.gameObject.activeSelf)
            {
                this.ZoomOut();
            }
            if ((Input.GetAxis("Mouse ScrollWheel") > 0f || Input.GetKeyDown(KeyCode.X)) && !this.InputFieldFocused() && !this.loadMenu.gameObject.activeSelf && !this.helpScreen.gameObject.activeSelf)
            {
                this.ZoomIn();
            }
        }
        // A downward wheel step lowers the list's scrollbar value. The load list step 46 / ((n + 1
        // - 16) * 46) * 2 reduces to 2 / (n - 15), where n is numButtonsLoad. For example, 35
        // buttons give 2 / 20 = 0.1 per notch.
        if (Input.GetAxis("Mouse ScrollWheel") < 0f)
        {
            if (this.loadMenu.gameObject.activeSelf)
            {
                this.scrollBarLoad.value = Mathf.Clamp01(this.scrollBarLoad.value - 46f / ((this.numButtonsLoad + 1f - 16f) * 46f) * 2f);
                if (this.scrollBarLoad.value < 0f)
                {
                    this.scrollBarLoad.value = 0f;
                }
            }
            else if (this.helpScreen.gameObject.activeSelf)
            {
                // The help screen uses a fixed step of 0.2 per notch. Clamp01 already keeps the
                // value between 0 and 1 before the bound check below.
                this.scrollBarHelp.value = Mathf.Clamp01(this.scrollBarHelp.value - 0.2f);
                if (this.scrollBarHelp.value < 0f)
                {
                    this.scrollBarHelp.value = 0f;
                }
            }
        }
        // An upward wheel step mirrors the case above and raises the value by the same amount,
        // clamped to 1.
        if (Input.GetAxis("Mouse ScrollWheel") > 0f)
        {
            if (this.loadMenu.gameObject.activeSelf)
            {
                this.scrollBarLoad.value = Mathf.Clamp01(this.scrollBarLoad.value + 46f / ((this.numButtonsLoad + 1f - 16f) * 46f) * 2f);
                if (this.scrollBarLoad.value > 1f)
                {
                    this.scrollBarLoad.value = 1f;
                    return;
                }
            }
            else if (this.helpScreen.gameObject.activeSelf)
            {
                this.scrollBarHelp.value = Mathf.Clamp01(this.scrollBarHelp.value + 0.2f);
                if (this.scrollBarHelp.value > 1f)
                {
                    this.scrollBarHelp.value = 1f;
                }
            }
        }
    }

    /// <summary>
    /// Fills the load menu with three sections: agent group names, individual agent types, and the
    /// names of the custom characters. The agent and custom sections each start with a dashed
    /// separator entry. Three more agent types are added when gc.dcContent is set.
    /// </summary>
    public void CreateAgentList()
    {
        List<string> groupList = new List<string>();
        List<string> agentList = new List<string>();
        List<string> customList = new List<string>();
        groupList.Add("BlueCollars");
        groupList.Add("BusinessOwners");
        groupList.Add("Creatures");
        groupList.Add("Entertainers");
        groupList.Add("Fighters");
        groupList.Add("GangbangerType");
        groupList.Add("GuardType");
        groupList.Add("SlumsAgent");
        groupList.Add("ParkAgent");
        groupList.Add("ParkHomeAgent");
        groupList.Add("UptownHomeAgent");
        groupList.Add("CaveAgent");
        groupList.Add("DowntownAgent");
        groupList.Add("UptownAgent");
        groupList.Add("HideoutAgent");
        groupList.Add("HideoutAgentIndustrial");
        groupList.Add("Hooligans");
        groupList.Add("HooligansNoGangbangers");
        groupList.Add("LawWorkers");
        groupList.Add("LabSpecimens");
        groupList.Add("WhiteCollars");
        groupList.Add("Kidnapped");
        groupList.Add("ArenaBattler");
        agentList.Add("------------------------");
        agentList.Add("Alien");
        agentList.Add("Assassin");
        agentList.Add("Athlete");
        agentList.Add("Bartender");
        agentList.Add("Bouncer");
        agentList.Add("Businessman");
        agentList.Add("Cannibal");
        agentList.Add("Clerk");
        agentList.Add("Comedian");
        agentList.Add("Cop");
        agentList.Add("Cop2");
        agentList.Add("CopBot");
        agentList.Add("RobotPlayer");
        agentList.Add("Doctor");
        agentList.Add("DrugDealer");
        agentList.Add("Firefighter");
        agentList.Add("Gangbanger");
        agentList.Add("GangbangerB");
        agentList.Add("Ghost");
        agentList.Add("Gorilla");
        agentList.Add("Guard");
        agentList.Add("Guard2");
        agentList.Add("Hacker");
        agentList.Add("Hobo");
        agentList.Add("Mafia");
        agentList.Add("Mayor");
        agentList.Add("Musician");
        agentList.Add("OfficeDrone");
        agentList.Add("ResistanceLeader");
        agentList.Add("Robot");
        agentList.Add("Scientist");
        agentList.Add("ShapeShifter");
        agentList.Add("Shopkeeper");
        agentList.Add("Slave");
        agentList.Add("Slavemaster");
        agentList.Add("Soldier");
        agentList.Add("Thief");
        agentList.Add("UpperCruster");
        agentList.Add("Vampire");
        agentList.Add("WerewolfB");
        agentList.Add("Worker");
        agentList.Add("Wrestler");
        agentList.Add("Zombie");
        // These entries appear only when this flag is set, so the button count and scroll step
        // change with it.
        if (this.gc.dcContent)
        {
            agentList.Add("Courier");
            agentList.Add("Demolitionist");
            agentList.Add("MechPilot");
        }
        customList.Add("------------------------");
        for (int i = 0; i < this.customCharacterList.Count; i++)
        {
            customList.Add(this.customCharacterList[i].characterName);
        }
        // The menu is activated before the button count is set and the lists are passed in. The
        // placement coroutine is started last, after OpenObjectLoad has received the lists.
        this.ActivateLoadMenu();
        // The count includes the separator entries. With no custom characters and dcContent off it
        // is 23 + 44 + 1 = 68, giving a wheel step in Update of 2 / (68 - 15), about 0.038.
        this.numButtonsLoad = (float)groupList.Count + (float)agentList.Count + (float)customList.Count;
        this.OpenObjectLoad(groupList, agentList, customList);
        base.StartCoroutine(this.SetScrollBarPlacement());
    }

    /// <summary>
    /// Lists one entry per unlock in the session's freeItemUnlocks, in the order it yields them,
    /// followed by "Money". The list goes through the one-list overload of OpenObjectLoad.
    /// </summary>
    public void CreateItemList()
    {
        List<string> itemList = new List<string>();
        foreach (Unlock unlock in this.gc.sessionDataBig.freeItemUnlocks)
        {
            itemList.Add(unlock.unlockName);
        }
        itemList.Add("Money");
        this.ActivateLoadMenu();
        // The count equals the number of free item unlocks plus one, for Money.
        this.numButtonsLoad = (float)itemList.Count;
        this.OpenObjectLoad(itemList);
        base.StartCoroutine(this.SetScrollBarPlacement());
    }

    /// <summary>
    /// Fills the load menu with four special placement entries followed by a dashed separator and
    /// the placeable object types.
    /// </summary>
    public void CreateObjectList()
    {
        List<string> specialList = new List<string>();
        List<string> objectList = new List<string>();
        specialList.Add("ChestGood");
        specialList.Add("ImportantObject");
        specialList.Add("ImportantObjectNoChests");
        specialList.Add("VendingMachine");
        objectList.Add("------------------------");
        objectList.Add("AirConditioner");
        objectList.Add("AlarmButton");
        objectList.Add("Altar");
        objectList.Add("AmmoDispenser");
        objectList.Add("ArcadeGame");
        objectList.Add("ATMMachine");
        objectList.Add("AugmentationBooth");
        objectList.Add("Barbecue");
        objectList.Add("BarStool");
        objectList.Add("Bathtub");
        objectList.Add("Bed");
        objectList.Add("Boulder");
        objectList.Add("BoulderSmall");
        objectList.Add("Bush");
        objectList.Add("CapsuleMachine");
        objectList.Add("Chair");
        objectList.Add("Chair2");
        objectList.Add("ChestBasic");
        objectList.Add("CloneMachine");
        objectList.Add("Computer");
        objectList.Add("Counter");
        objectList.Add("Crate");
        objectList.Add("Desk");
        objectList.Add("Door");
        objectList.Add("Elevator");
        objectList.Add("EventTriggerFloor");
        objectList.Add("ExplodingBarrel");
        objectList.Add("FireHydrant");
        objectList.Add("Fireplace");
        objectList.Add("FireSpewer");
        objectList.Add("FlameGrate");
        objectList.Add("FlamingBarrel");
        objectList.Add("GasVent");
        objectList.Add("Generator");
        objectList.Add("Generator2");
        objectList.Add("Gravestone");
        objectList.Add("Jukebox");
        objectList.Add("KillerPlant");
        objectList.Add("Lamp");
        objectList.Add("LaserEmitter");
        objectList.Add("LoadoutMachine");
        objectList.Add("Manhole");
        objectList.Add("Mine");
        objectList.Add("MovieScreen");
        objectList.Add("PawnShopMachine");
        objectList.Add("Plant");
        objectList.Add("Podium");
        objectList.Add("PoliceBox");
        objectList.Add("PoolTable");
        objectList.Add("PowerBox");
        objectList.Add("Refrigerator");
        objectList.Add("Safe");
        objectList.Add("SatelliteDish");
        objectList.Add("SecurityCam");
        objectList.Add("Shelf");
        objectList.Add("Sign");
        objectList.Add("SlimeBarrel");
        objectList.Add("SlimePuddle");
        objectList.Add("SlotMachine");
        objectList.Add("Speaker");
        objectList.Add("Stove");
        objectList.Add("SwitchBasic");
        objectList.Add("SwitchFloor");
        objectList.Add("Table");
        objectList.Add("TableBig");
        objectList.Add("Television");
        objectList.Add("Toilet");
        objectList.Add("TrashCan");
        objectList.Add("Tree");
        objectList.Add("Tube");
        objectList.Add("Turntables");
        objectList.Add("Turret");
        objectList.Add("VendorCart");
        objectList.Add("WaterPump");
        objectList.Add("Well");
        objectList.Add("Window");
        this.ActivateLoadMenu();
        // With 4 specials and 77 object entries (the separator included) the count is 81, so each
        // wheel notch moves the list by 2 / 66.
        this.numButtonsLoad = (float)specialList.Count + (float)objectList.Count;
        this.OpenObjectLoad(specialList, objectList);
        base.StartCoroutine(this.SetScrollBarPlacement());
    }

    /// <summary>
    /// Prepares and shows the shared scrolling load menu for whatever scrollingMenuType is
    /// currently set, so callers must set that field first. It clears the details panel, hides the
    /// top menus, labels the extra and cancel buttons, sets the help text, and only then shows the
    /// menu.
    /// </summary>
    public void ActivateLoadMenu()
    {
        this.detailsTextTitleLoad.text = "";
        this.detailsTextDescriptionLoad.text = "";
        this.detailsTextImageLoad.enabled = false;
        this.detailsTextImageColor.enabled = false;
        this.chunkPreviewImage.SetActive(false);
        this.HideTopMenus();
        // Only LoadLevelFeatures, LoadMusic and LoadChunkPackChunks get the extra button, with
        // their own label. Every other type, whether inside this outer list or not, ends with the
        // button hidden.
        if (this.scrollingMenuType == "LoadLevelFeatures" || this.scrollingMenuType == "LoadCampaigns" || this.scrollingMenuType == "LoadCampaignDownloads" || this.scrollingMenuType == "LoadLevels" || this.scrollingMenuType == "LoadFile" || this.scrollingMenuType == "LoadPrefab" || this.scrollingMenuType == "LoadMusic" || this.scrollingMenuType == "LoadChunkPackChunks")
        {
            if (this.scrollingMenuType == "LoadLevelFeatures")
            {
                this.loadMenuExtraButton.transform.Find("Text").GetComponent<Text>().text = this.gc.nameDB.GetName("DistrictDefaults", "Interface");
                this.loadMenuExtraButton.SetActive(true);
            }
            else if (this.scrollingMenuType == "LoadMusic")
            {
                this.loadMenuExtraButton.transform.Find("Text").GetComponent<Text>().text = this.gc.nameDB.GetName("Play", "Interface");
                this.loadMenuExtraButton.SetActive(true);
            }
            else if (this.scrollingMenuType == "LoadChunkPackChunks")
            {
                this.loadMenuExtraButton.transform.Find("Text").GetComponent<Text>().text = this.gc.nameDB.GetName("SelectAll", "Interface");
                this.loadMenuExtraButton.SetActive(true);
            }
            else
            {
                this.loadMenuExtraButton.SetActive(false);
            }
        }
        else
        {
            this.loadMenuExtraButton.SetActive(false);
        }
        // For these menu types the cancel button reads "Done" instead of "Cancel".
        if (this.scrollingMenuType == "LoadLevelFeatures" || this.scrollingMenuType == "LoadMutatorsLevel" || this.scrollingMenuType == "LoadMutatorsCampaign" || this.scrollingMenuType == "LoadCampaignStack" || this.scrollingMenuType == "LoadMusic" || this.scrollingMenuType == "LoadChunkPackChunks" || this.scrollingMenuType == "LoadChunkPacksToCampaign")
        {
            this.loadMenuCancelButton.transform.Find("Text").GetComponent<Text>().text = this.gc.nameDB.GetName("Done", "Interface");
        }
        else
        {
            this.loadMenuCancelButton.transform.Find("Text").GetComponent<Text>().text = this.gc.nameDB.GetName("Cancel", "Interface");
        }
        this.loadInstructions.text = "";
        // The folder shown to the user is Unity's persistent data path. It is replaced by the
        // Documents folder plus dataFolder when usingMyDocuments is set and the build is not Mac,
        // Linux or UWP.
        string path = Application.persistentDataPath;
        if (this.gc.usingMyDocuments && !this.gc.macVersion && !this.gc.linuxVersion && !this.gc.usingUWP)
        {
            path = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/" + this.gc.dataFolder;
        }
        // Sets a localized help text from the "Interface" name table for each type. File-based
        // types add their folder on a new line; for example, LoadLevels shows the help text, a
        // line break and "<path>/Levels/". Types not listed here keep the empty text set above.
        switch (this.scrollingMenuType)
        {
            case "LoadCampaigns":
                this.loadInstructions.text = this.gc.nameDB.GetName("Help_LoadFile", "Interface");
                this.loadInstructions.text = this.loadInstructions.text + "\n" + path + "/Campaigns/";
                break;
            case "LoadCampaignDownloads":
                this.loadInstructions.text = this.gc.nameDB.GetName("Help_LoadFileDownloads", "Interface");
                this.loadInstructions.text = this.loadInstructions.text + "\n" + path + "/CampaignDownloads/";
                break;
            case "LoadLevels":
                this.loadInstructions.text = this.gc.nameDB.GetName("Help_LoadFile", "Interface");
                this.loadInstructions.text = this.loadInstructions.text + "\n" + path + "/Levels/";
                break;
            case "LoadFile":
            case "LoadChunksFile":
                this.loadInstructions.text = this.gc.nameDB.GetName("Help_LoadFile", "Interface");
                this.loadInstructions.text = this.loadInstructions.text + "\n" + path + "/Chunks/";
                break;
            case "LoadPrefab":
            case "LoadChunksPrefab":
                this.loadInstructions.text = this.gc.nameDB.GetName("Help_LoadPrefab", "Interface");
                break;
            case "LoadChunkPacks":
            case "LoadChunkPacksToCampaign":
                this.loadInstructions.text = this.gc.nameDB.GetName("Help_LoadFile", "Interface");
                this.loadInstructions.text = this.loadInstructions.text + "\n" + path + "/ChunkPacks/";
                break;
            case "LoadChunkPackDownloads":
                this.loadInstructions.text = this.gc.nameDB.GetName("Help_LoadFileDownloads", "Interface");
                this.loadInstructions.text = this.loadInstructions.text + "\n" + path + "/ChunkPackDownloads/";
                break;
            case "LoadLevelFeatures":
                this.loadInstructions.text = this.gc.nameDB.GetName("Help_LoadLevelFeatures", "Interface");
                break;
            case "LoadChunkDescription":
                this.loadInstructions.text = this.gc.nameDB.GetName("Help_LoadChunkDescription", "Interface");
                break;
            case "LoadChunkSpecialType":
                this.loadInstructions.text = this.gc.nameDB.GetName("Help_LoadChunkSpecialType", "Interface");
                break;
            case "LoadQuests":
                this.loadInstructions.text = this.gc.nameDB.GetName("Help_LoadQuests", "Interface");
                break;
            case "LoadCampaignStack":
                this.loadInstructions.text = this.gc.nameDB.GetName("Help_LoadCampaignStack", "Interface");
                break;
            case "LoadDifficulty":
                this.loadInstructions.text = this.gc.nameDB.GetName("Help_LoadDifficulty", "Interface");
                break;
            case "LoadRandomizeLevelContent":
                this.loadInstructions.text = this.gc.nameDB.GetName("Help_RandomizeLevelContent", "Interface");
                break;
            case "LoadRandomizeQuests":
                this.loadInstructions.text = this.gc.nameDB.GetName("Help_RandomizeQuests", "Interface");
                break;
            case "LoadAllowTeleport":
                this.loadInstructions.text = this.gc.nameDB.GetName("Help_AllowTeleport", "Interface");
                break;
            case "LoadUseOnlyChunkPacks":
                this.loadInstructions.text = this.gc.nameDB.GetName("Help_UseOnlyChunkPacks", "Interface");
                break;
            case "LoadChunkPackChunks":
                this.loadInstructions.text = this.gc.nameDB.GetName("Help_LoadChunkPackChunks", "Interface");
                break;
            case "LoadLevelThemes":
                this.loadInstructions.text = this.gc.nameDB.GetName("Help_LoadLevelThemes", "Interface");
                break;
            case "LoadDisasters":
                this.loadInstructions.text = this.gc.nameDB.GetName("Help_LoadDisasters", "Interface");
                break;
            case "LoadMutatorsLevel":
                this.loadInstructions.text = this.gc.nameDB.GetName("Help_LoadMutatorsLevel", "Interface");
                break;
            case "LoadMutatorsCampaign":
                this.loadInstructions.text = this.gc.nameDB.GetName("Help_LoadMutatorsCampaign", "Interface");
                break;
            case "LoadMusic":
                this.loadInstructions.text = this.gc.nameDB.GetName("Help_LoadMusic", "Interface");
                break;
            case "LoadCharactersCampaign":
            case "LoadCharactersCampaign2":
            case "LoadCharactersCampaign3":
            case "LoadCharactersCampaign4":
                this.loadInstructions.text = this.gc.nameDB.GetName("Help_LoadCharactersCampaign", "Interface");
                break;
        }
        // The menu is shown last, after its buttons and text are filled in.
        this.loadMenu.gameObject.SetActive(true);
    }

    /// <summary>
    /// Closes the load menu and keeps its scroll position in loadScrollbarPosAll, in the slot
    /// GetScrollBarNum chooses for this menu. A result of -1 means no slot, so nothing is stored.
    /// Music is stopped on every close, whatever menu type was open.
    /// </summary>
    public void DeactivateLoadMenu()
    {
        int scrollBarNum = this.GetScrollBarNum();
        if (scrollBarNum != -1)
        {
            this.loadScrollbarPosAll[scrollBarNum] = this.scrollBarLoad.value;
        }
        this.gc.audioHandler.MusicStop();
        this.loadMenu.gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens a list with a single section by passing empty lists as the second and third sections,
    /// as CreateItemList does.
    /// </summary>
    public void OpenObjectLoad(List<string> dataList)
    {
        this.OpenObjectLoad(dataList, new List<string>(), new List<string>());
    }
}
