using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Rewired;
using UnityEngine;
using UnityEngine.UI;

public class ScrollingMenu : MonoBehaviour
{
    /// <summary>
    /// Shared game controller, cached in Awake. Nearly every method reads session data, name
    /// lookups, challenges and player lists through it.
    /// </summary>
    public GameController gc;

    /// <summary>
    /// Resource holder taken from the controller. Awake copies the row sprites from its gui array,
    /// and ShowDetails takes item icons from its itemDic by item name.
    /// </summary>
    public GameResources gr;

    public GameObject go;

    /// <summary>
    /// This menu's own transform, cached in Awake. It is the root for every child lookup done by
    /// name, here and in the config and positioning code.
    /// </summary>
    public Transform tr;

    /// <summary>
    /// Canvas on this GameObject; each row's ButtonData gets a reference to it when rows are built.
    /// </summary>
    public Canvas canvas;

    /// <summary>
    /// The player this menu serves. Its isPlayer number, 1 to 4, picks the screen quadrant, loadout
    /// list, session slots and vote number offsets, and its controllerType switches between mouse
    /// and gamepad handling throughout.
    /// </summary>
    public Agent agent;

    /// <summary>
    /// Selects the mode. Every method compares it against exact string literals, so a value that
    /// matches none of them falls to the 24-row default in OpenScrollingMenu, and PushedButton then
    /// does nothing except redraw the cells.
    /// </summary>
    public string menuType;

    /// <summary>
    /// Object the menu was opened from. Within this class only CloseScrollingMenu reads it, to stop
    /// an augmentation booth interaction by this agent.
    /// </summary>
    public PlayfieldObject otherObject;

    /// <summary>
    /// Seconds spent on the menu in real time, whatever the time scale. It is reset to zero on each
    /// opening and advanced in ScrollingMenuCoroutine.
    /// </summary>
    public float timeOnMenu;

    /// <summary>
    /// Gate for all per-frame input in ScrollingMenuCoroutine: closing, wheel scrolling and paging.
    /// It is cleared when a trait, reward or level feeling is chosen and set back to true by Awake
    /// and by every OpenScrollingMenu.
    /// </summary>
    public bool canPressButtons;

    /// <summary>
    /// Set to true in Awake. When true, gamepad page up and down move the scroll bar, wait a frame,
    /// and then select the cell the scroller made for the target row.
    /// </summary>
    public bool usingEfficientScroller;

    public Text titleText;

    /// <summary>
    /// Main list view; Awake takes its Content child as the row container.
    /// </summary>
    public ScrollRect scrollView;

    /// <summary>
    /// Second list view. Awake hides it and OpenScrollingMenu shows it again.
    /// </summary>
    public ScrollRect scrollViewNew;

    /// <summary>
    /// Present only on some layouts, so Awake looks it up only when the child exists. The
    /// CharacterSelect mode reads its details text.
    /// </summary>
    public ScrollRect scrollViewDetails;

    /// <summary>
    /// Row container inside scrollView. OpenScrollingMenu sets its height to numButtons × yOffset
    /// on each opening.
    /// </summary>
    public GameObject content;

    /// <summary>
    /// Main list scroll bar. A value of 1 is the top of the list and 0 the bottom, which is why the
    /// re-centring formulas subtract from 1.
    /// </summary>
    public Scrollbar scrollBar;

    /// <summary>
    /// Found only on the personal layout. The CharacterSelect details and DoDetailsScroll use it.
    /// </summary>
    public Scrollbar scrollBarDetails;

    /// <summary>
    /// Details panel holding the title, text and image that ShowDetails writes.
    /// </summary>
    public GameObject details;

    public Text detailsTitle;

    /// <summary>
    /// Target of every details text write. OpenScrollingMenu rebinds it on each opening, to the
    /// ScrollViewDetails copy for CharacterSelect and to the Details panel copy for every other
    /// mode.
    /// </summary>
    public Text detailsText;

    /// <summary>
    /// Item picture in the details panel. It is shown only for item, loadout and reward rows and
    /// hidden otherwise.
    /// </summary>
    public Image detailsImage;

    /// <summary>
    /// Parent of the gamepad prompt texts and icons that Awake looks up by name.
    /// </summary>
    public Transform instructionText;

    /// <summary>
    /// Main instruction line. SetInstructionText writes it per mode, and OpenScrollingMenu resizes
    /// it on the personal layout.
    /// </summary>
    public Text instructionTextMain;

    public Text instructionText1;

    public Text instructionText2;

    public Text instructionText3;

    public Text instructionText4;

    public Image instructionTextImage1;

    public Image instructionTextImage2;

    public Image instructionTextImage3;

    public Image instructionTextImage4;

    /// <summary>
    /// Personal layout only. SetInstructionText gives it the d-pad sprite and shows it for a
    /// personal CharacterSelect.
    /// </summary>
    public Image instructionTextImage5;

    /// <summary>
    /// Second instruction block, present only on the shared layout. UpdateActiveCount writes the
    /// pool counts into it, and ActiveCountFlash tints it red.
    /// </summary>
    public Transform instructionTextB;

    public Text instructionTextB1;

    public Text instructionTextB2;

    public Text instructionTextB3;

    public GameObject controlInstructions;

    /// <summary>
    /// Starting positions captured in Awake. SetInstructionText offsets from these on every
    /// opening, so repeated openings do not keep moving the prompt further.
    /// </summary>
    public Vector2 instructionText2OriginalPosition;

    public Vector2 instructionTextImage2OriginalPosition;

    /// <summary>
    /// Name entry box for the config menus. The load and delete handlers match its text against row
    /// config names for gamepad players, and keyboard row presses copy a name into it.
    /// </summary>
    public InputField configInputField;

    /// <summary>
    /// Row sprites copied from the shared GUI sprite array in Awake. The setup methods put the
    /// plain, selected, locked or red one into each row's highlightedSprite to show that row's
    /// state.
    /// </summary>
    public Sprite solidObjectButton;

    public Sprite solidObjectButton2;

    public Sprite solidObjectButton3;

    public Sprite solidObjectButton4;

    public Sprite solidObjectButtonSelected;

    public Sprite solidObjectButtonSelected2;

    public Sprite solidObjectButtonLocked;

    public Sprite solidObjectButtonLocked2;

    /// <summary>
    /// Red is given to locked challenge and floor rows and to hidden or unowned shop rows.
    /// </summary>
    public Sprite solidObjectButtonRed;

    public Sprite solidObjectButtonRed2;

    public Sprite solidObjectButtonGrey;

    public Sprite solidObjectButtonGrey2;

    public GameObject scrollingMenuButtonGo;

    public ButtonHelper scrollingMenuButton;

    /// <summary>
    /// Draws the rows from buttonsData. Awake finds it inside a try, and most later calls through
    /// it are wrapped in try/catch as well, so a layout without it still opens.
    /// </summary>
    public ScrollerController scrollerController;

    /// <summary>
    /// Height of one row in pixels, 46 from Awake. In the scroll formulas it is both divided by and
    /// multiplied in, so it cancels out there and the result counts rows.
    /// </summary>
    public float yOffset;

    /// <summary>
    /// Number of rows for the current mode. It is a float because it feeds the scroll maths, and it
    /// is lowered during row building when a trait, reward or level feeling slot finds nothing to
    /// offer.
    /// </summary>
    public float numButtons;

    /// <summary>
    /// Rows treated as one screen, 12 from Awake. Above this count the scroll bar is shown, and the
    /// centring formulas subtract half of it, less one, to keep the focused row near the middle.
    /// </summary>
    public float numButtonsOnScreen;

    /// <summary>
    /// Content height, numButtons × yOffset. Twenty rows give 920 pixels.
    /// </summary>
    public float totalSize;

    /// <summary>
    /// Last row passed to ShowDetails. The console config handlers use its row number as the save
    /// slot index.
    /// </summary>
    public ButtonHelper curSelectedButton;

    /// <summary>
    /// Index of the last focused row. Gamepad page up and down step ten rows from it.
    /// </summary>
    public int curSelectedButtonNum;

    /// <summary>
    /// FreeItems row to restore when that menu opens again. ShowDetails updates it only after the
    /// restore in MakeButtonsVisible has finished.
    /// </summary>
    public int curSelectedChildFreeItems;

    /// <summary>
    /// False while a FreeItems restore is pending, so focus events raised during the restore do not
    /// overwrite curSelectedChildFreeItems. MakeButtonsVisible sets it once the restore is done,
    /// and CloseScrollingMenu clears it.
    /// </summary>
    public bool setInitialSelectedChildFreeItems;

    /// <summary>
    /// Scroll position of the FreeItems list for mouse users. CloseScrollingMenu saves it and
    /// MakeButtonsVisible restores it, and it is 1, the top, until the first close.
    /// </summary>
    public float scrollBarFreeItems;

    /// <summary>
    /// Number of rows that take votes in the current opening. When it is above zero,
    /// OpenScrollingMenu writes the vote prompt and the chat line.
    /// </summary>
    public int twitchButtonNum;

    /// <summary>
    /// True while a viewer vote runs. PushedButton ignores presses on trait, reward and level
    /// feeling rows while it is set, and CountdownFinished clears it before pressing the winner.
    /// </summary>
    public bool twitchCountdownOn;

    /// <summary>
    /// Remembers that a vote ran in this menu. The delay coroutines then wait three seconds instead
    /// of one before moving on, and they clear it when they use it.
    /// </summary>
    public bool twitchCountdownWasOn;

    /// <summary>
    /// Seconds elapsed in the current vote. Only the main player's menu loop advances it.
    /// </summary>
    public float twitchCountdown;

    /// <summary>
    /// Vote length copied from session settings on each opening.
    /// </summary>
    public int twitchCountdownLimit;

    /// <summary>
    /// Set in Awake when the GameObject's name contains Personal. The personal layout has a details
    /// scroll bar, control instructions and a fourth prompt, and it lacks the config buttons and
    /// the second instruction block.
    /// </summary>
    public bool isPersonal;

    /// <summary>
    /// True during the first frame after opening, so the keyboard close key in
    /// ScrollingMenuCoroutine is ignored on the frame the menu appears.
    /// </summary>
    public bool justOpened;

    /// <summary>
    /// Loadout offers are rolled only on this component's first Loadouts opening. Later openings
    /// reuse loadoutList unless a re-roll rebuilds it.
    /// </summary>
    public bool hasSetupLoadouts;

    public bool loadingLoadouts;

    /// <summary>
    /// Nugget counter shown by the unlock shop and loadout menus in place of the global display.
    /// </summary>
    public NuggetSlot nuggetSlot;

    /// <summary>
    /// Money counter shown only by the three augmentation booth modes.
    /// </summary>
    public MoneySlot moneySlot;

    /// <summary>
    /// Load, save and delete buttons plus the entry field. They exist only on the shared layout,
    /// and the non-config modes hide them when the layout is shared.
    /// </summary>
    public GameObject configButtons;

    /// <summary>
    /// Smallest allowed size of the active trait pool. It starts at 12 and UpdateActiveCount
    /// recomputes it from the number of unlocked traits.
    /// </summary>
    public int minTraits;

    /// <summary>
    /// Smallest allowed size of the active item pool. It starts at 19 and is recomputed the same
    /// way.
    /// </summary>
    public int minRewards;

    /// <summary>
    /// Unlocked traits currently in the pool, that is, not marked notActive. UpdateActiveCount
    /// refreshes it, and PushedButton compares it with minTraits before removing a trait from the
    /// pool.
    /// </summary>
    public int activeTraitCount;

    /// <summary>
    /// Unlocked items currently in the pool, refreshed and checked the same way against minRewards.
    /// </summary>
    public int activeRewardCount;

    /// <summary>
    /// Price per point of cost3 for upgrading a trait at the booth. SetupUpgradeTraits shows the
    /// price and PushedButton charges the same figure.
    /// </summary>
    public int upgradeTraitAdjust;

    /// <summary>
    /// Price per point of cost3 for removing a negative trait at the booth.
    /// </summary>
    public int removeTraitAdjust;

    /// <summary>
    /// Price per point for a random swap of a positive trait; negative traits use the next field.
    /// </summary>
    public int changeTraitRandomAdjustPositiveTrait;

    public int changeTraitRandomAdjustNegativeTrait;

    /// <summary>
    /// Nugget price of re-rolling the loadout offers.
    /// </summary>
    public int reRollCost;

    /// <summary>
    /// True while code moves the scroll bar or the selection itself. ShowDetails skips its gamepad
    /// re-centring while it is set, so the two do not move the bar against each other.
    /// </summary>
    public bool refreshing;

    /// <summary>
    /// Set when a setup method marks an unlock as newly available. OpenScrollingMenu saves unlock
    /// data once, after all rows are built.
    /// </summary>
    private bool needSave;

    /// <summary>
    /// Second and third agent categories already covered by an earlier trait row in this opening.
    /// FindTrait blanks them so that later rows lean towards other categories.
    /// </summary>
    public string usedCategory2;

    public string usedCategory3;

    /// <summary>
    /// Set once a stat trait has been offered on a special level-up, so the row-1 stat offer in
    /// FindTrait is skipped.
    /// </summary>
    public bool usedAttribute;

    /// <summary>
    /// Character name last shown in details. The details scroll returns to the top only when a
    /// different character is focused.
    /// </summary>
    private string previousButtonName;

    /// <summary>
    /// Caches children and sets the constants. Later code reads these fields without checking them
    /// again, so Awake has to have run before any other member is used.
    /// </summary>
    private void Awake()
    {
        // The controller singleton must exist already, because the next line dereferences it.
        this.gc = GameController.gameController;
        this.gr = this.gc.gameResources;
        this.tr = base.transform;
        this.canvas = base.GetComponent<Canvas>();
        // Children are found by exact name. If a child is missing, Find returns null and the
        // GetComponent call on it throws, stopping Awake at that line.
        this.titleText = this.tr.Find("ScrollingMenuTitle").GetComponent<Text>();
        this.scrollView = this.tr.Find("ScrollView").GetComponent<ScrollRect>();
        this.scrollViewNew = this.tr.Find("ScrollViewNew").GetComponent<ScrollRect>();
        // ScrollViewDetails is optional, so it is checked before use.
        if (this.tr.Find("ScrollViewDetails") != null)
        {
            this.scrollViewDetails = this.tr.Find("ScrollViewDetails").GetComponent<ScrollRect>();
        }
        this.content = this.scrollView.transform.Find("Content").gameObject;
        this.scrollBar = this.tr.Find("Scrollbar").GetComponent<Scrollbar>();
        // Personal copies are recognised by their name, and that flag decides which of the
        // layout-specific children below are looked up.
        if (base.name.Contains("Personal"))
        {
            this.isPersonal = true;
        }
        if (this.isPersonal)
        {
            // Personal-only children. The shared layout has none of these, so they stay null
            // there.
            this.scrollBarDetails = this.tr.Find("ScrollbarDetails").GetComponent<Scrollbar>();
            this.controlInstructions = this.tr.Find("ControlInstructions").gameObject;
        }
        // The saved FreeItems scroll position starts at the top.
        this.scrollBarFreeItems = 1f;
        this.details = this.tr.Find("Details").gameObject;
        this.detailsTitle = this.details.transform.Find("DetailsTitle").GetComponent<Text>();
        this.detailsText = this.details.transform.Find("DetailsText").GetComponent<Text>();
        this.detailsImage = this.details.transform.Find("DetailsImage").GetComponent<Image>();
        this.instructionText = this.tr.Find("InstructionText").transform;
        this.instructionTextMain = this.tr.Find("InstructionTextMain").GetComponent<Text>();
        this.instructionText1 = this.instructionText.Find("InstructionText1").GetComponent<Text>();
        this.instructionText2 = this.instructionText.Find("InstructionText2").GetComponent<Text>();
        this.instructionText3 = this.instructionText.Find("InstructionText3").GetComponent<Text>();
        this.instructionTextImage1 = this.instructionText.Find("InstructionTextImage1").GetComponent<Image>();
        this.instructionTextImage2 = this.instructionText.Find("InstructionTextImage2").GetComponent<Image>();
        this.instructionTextImage3 = this.instructionText.Find("InstructionTextImage3").GetComponent<Image>();
        this.instructionTextImage4 = this.instructionText.Find("InstructionTextImage4").GetComponent<Image>();
        // The personal layout has a fourth prompt and icon, and the shared one has the B block
        // that shows pool counts instead.
        if (this.isPersonal)
        {
            this.instructionText4 = this.instructionText.Find("InstructionText4").GetComponent<Text>();
            this.instructionTextImage5 = this.instructionText.Find("InstructionTextImage5").GetComponent<Image>();
        }
        else
        {
            this.instructionTextB = this.tr.Find("InstructionTextB").transform;
            this.instructionTextB1 = this.instructionTextB.Find("InstructionText1").GetComponent<Text>();
            this.instructionTextB2 = this.instructionTextB.Find("InstructionText2").GetComponent<Text>();
            this.instructionTextB3 = this.instructionTextB.Find("InstructionText3").GetComponent<Text>();
        }
        // Best-fit sizing of the details text is turned off for the language tested here, or when
        // specialCharacterSizeFitting is set, so the text keeps its set size.
        if (this.gc.sessionDataBig.gameLanguage == "schinese" || this.gc.sessionDataBig.specialCharacterSizeFitting)
        {
            this.detailsText.resizeTextForBestFit = false;
        }
        // Saved before SetInstructionText moves them for the first time.
        this.instructionText2OriginalPosition = this.instructionText2.transform.localPosition;
        this.instructionTextImage2OriginalPosition = this.instructionTextImage2.transform.localPosition;
        this.nuggetSlot = this.tr.Find("NuggetSlot").GetComponent<NuggetSlot>();
        this.moneySlot = this.tr.Find("MoneySlot").GetComponent<MoneySlot>();
        // Config buttons and their entry field exist only on the shared layout.
        if (!this.isPersonal)
        {
            this.configButtons = this.tr.Find("ConfigButtons").gameObject;
            this.configInputField = this.configButtons.transform.Find("ConfigEntryField").GetComponent<InputField>();
        }
        // Row height and rows per screen for the scroll maths. Twelve rows of 46 pixels make the
        // 552-pixel span that the formulas treat as one screen.
        this.yOffset = 46f;
        this.numButtonsOnScreen = 12f;
        this.canPressButtons = true;
        // Starting pool minimums. UpdateActiveCount replaces them from the number unlocked when a
        // shop menu opens.
        this.minTraits = 12;
        this.minRewards = 19;
        // Booth prices per point of cost3. A cost3 of 3 upgrades for 225 and removes for 450, and
        // a swap costs 105 if the trait is positive or 225 if it is negative.
        this.upgradeTraitAdjust = 75;
        this.removeTraitAdjust = 150;
        this.changeTraitRandomAdjustPositiveTrait = 35;
        this.changeTraitRandomAdjustNegativeTrait = 75;
        // Nugget cost of one loadout re-roll, also shown on the re-roll row.
        this.reRollCost = 5;
        // The scroller child is optional. Without it the empty catch leaves scrollerController
        // null, and the later try-wrapped calls through it fail quietly.
        try
        {
            this.scrollerController = this.tr.Find("ScrollerController").GetComponent<ScrollerController>();
            this.scrollerController.menuType = "ScrollingMenu";
        }
        catch
        {
        }
        // Row sprites are taken by fixed position from the shared GUI sprite array; each pair
        // holds a main and a second variant.
        this.solidObjectButton = this.gr.gui[17];
        this.solidObjectButton2 = this.gr.gui[18];
        this.solidObjectButtonSelected = this.gr.gui[29];
        this.solidObjectButtonSelected2 = this.gr.gui[30];
        this.solidObjectButtonLocked = this.gr.gui[22];
        this.solidObjectButtonLocked2 = this.gr.gui[23];
        this.solidObjectButtonRed = this.gr.gui[27];
        this.solidObjectButtonRed2 = this.gr.gui[28];
        this.solidObjectButtonGrey = this.gr.gui[51];
        this.solidObjectButtonGrey2 = this.gr.gui[52];
        // The second scroll view stays hidden until OpenScrollingMenu shows it, and the
        // efficient-scroller paging paths start switched on.
        scrollViewNew.gameObject.SetActive(false);
        usingEfficientScroller = true;
    }

    /// <summary>
    /// Started by OpenScrollingMenu. After one frame it clears justOpened, so from the second frame
    /// onwards the keyboard key can close the menu again.
    /// </summary>
    private IEnumerator JustOpenedYield()
    {
        yield return null;
        justOpened = false;
    }

    /// <summary>
    /// Decides whether this agent may be offered myUnlock as a trait. It returns false on the first
    /// rule that rejects it and true when none does. The rules cover the unlock's own flags, traits
    /// already held that the code treats as excluding it, the agent's name and zombie state, active
    /// challenges in gc.challenges, and already holding the upgraded form. For example, BloodyMess
    /// is refused when blood is disabled, and BulletsCauseFire is refused for an agent with
    /// CantUseGuns.
    /// </summary>
    public bool CanHaveTrait(Unlock myUnlock)
    {
        // Unlocks flagged unavailable are refused first. TraitOK lets such unlocks through by
        // their flag anyway.
        if (myUnlock.unavailable)
        {
            return false;
        }
        // Traits flagged notOnClient are offered only on the server player.
        if (myUnlock.notOnClient && !this.gc.serverPlayer)
        {
            return false;
        }
        // Each of these checks refuses a trait when the agent already holds a specific other
        // trait, such as ChanceToKnockWeapons while KnockWeapons is held.
        if (myUnlock.unlockName == "ChanceToKnockWeapons" && this.agent.statusEffects.hasTrait("KnockWeapons"))
        {
            return false;
        }
        if (myUnlock.unlockName == "KnockbackLess" && this.agent.statusEffects.hasTrait("KnockbackLess2"))
        {
            return false;
        }
        if (myUnlock.unlockName == "MoreFollowers" && this.agent.statusEffects.hasTrait("ZombieArmy"))
        {
            return false;
        }
        if (myUnlock.unlockName == "BloodyMess" && this.agent.statusEffects.hasTrait("CannibalizeRestoresHealth"))
        {
            return false;
        }
        // BloodyMess is also refused for a zombified agent and while gc.bloodEnabled is false.
        if (myUnlock.unlockName == "BloodyMess" && this.agent.zombified)
        {
            return false;
        }
        if (myUnlock.unlockName == "BloodyMess" && !this.gc.bloodEnabled)
        {
            return false;
        }
        // Traits that make factions friendly or neutral are refused while the agent holds
        // EveryoneHatesZombie.
        if (myUnlock.unlockName == "GenericAgentsAligned" && this.agent.statusEffects.hasTrait("EveryoneHatesZombie"))
        {
            return false;
        }
        if (myUnlock.unlockName == "RandomPeopleAligned" || myUnlock.unlockName == "RandomPeopleAligned2")
        {
            if (this.agent.statusEffects.hasTrait("EveryoneHatesZombie"))
            {
                return false;
            }
        }
        if (myUnlock.unlockName == "MafiaAligned" && this.agent.statusEffects.hasTrait("EveryoneHatesZombie"))
        {
            return false;
        }
        if (myUnlock.unlockName == "CannibalsNeutral" && this.agent.statusEffects.hasTrait("EveryoneHatesZombie"))
        {
            return false;
        }
        if (myUnlock.unlockName == "CannibalsNeutral" && this.agent.statusEffects.hasTrait("EveryoneHatesZombie"))
        {
            return false;
        }
        // CannibalsNeutral is refused when the agent's name is Cannibal.
        if (myUnlock.unlockName == "CannibalsNeutral" && this.agent.agentName == "Cannibal")
        {
            return false;
        }
        // Base traits are refused while the agent holds their second version, such as
        // MoreSkillPoints with MoreSkillPoints2.
        if (myUnlock.unlockName == "MoreSkillPoints" && this.agent.statusEffects.hasTrait("MoreSkillPoints2"))
        {
            return false;
        }
        if (myUnlock.unlockName == "TeleportAnytime" && this.agent.statusEffects.hasTrait("CantTeleport"))
        {
            return false;
        }
        // FastWhenHealthLow is refused with either roller skate trait or BigCollider.
        if (myUnlock.unlockName == "FastWhenHealthLow")
        {
            if (this.agent.statusEffects.hasTrait("RollerSkates") || this.agent.statusEffects.hasTrait("RollerSkates2") || this.agent.statusEffects.hasTrait("BigCollider"))
            {
                return false;
            }
        }
        // Gun and bullet traits are refused when the agent cannot use weapons, cannot attack,
        // cannot use guns, or deals one damage per attack.
        if (myUnlock.unlockName == "BigBullets" ||
            myUnlock.unlockName == "MoreAmmoInDroppedWeapons" ||
            myUnlock.unlockName == "MoreAmmoInDroppedWeapons2" ||
            myUnlock.unlockName == "ReloadWeaponsNewLevel" ||
            myUnlock.unlockName == "BulletsCauseFire" ||
            myUnlock.unlockName == "BulletsPassThroughObjects" ||
            myUnlock.unlockName == "BulletsDestroyOtherBullets")
        {
            if (this.agent.statusEffects.hasTrait("CantUseWeapons") ||
                this.agent.statusEffects.hasTrait("CantUseWeapons2") ||
                this.agent.statusEffects.hasTrait("CantAttack") ||
                this.agent.statusEffects.hasTrait("CantUseGuns") ||
                this.agent.statusEffects.hasTrait("AttacksOneDamage"))
            {
                return false;
            }
        }
        // Melee traits use the same blocking traits except CantUseGuns, since they do not need
        // guns.
        if (myUnlock.unlockName == "MeleeLastLonger" ||
            myUnlock.unlockName == "MeleeHoldDeflectsBullets" ||
            myUnlock.unlockName == "MeleeHoldDeflectsBullets2")
        {
            if (this.agent.statusEffects.hasTrait("CantUseWeapons") ||
                this.agent.statusEffects.hasTrait("CantUseWeapons2") ||
                this.agent.statusEffects.hasTrait("CantAttack") ||
                this.agent.statusEffects.hasTrait("AttacksOneDamage"))
            {
                return false;
            }
        }
        // The StrongFists traits are refused when attacks deal one damage.
        if (myUnlock.unlockName == "StrongFists" ||
            myUnlock.unlockName == "StrongFists2")
        {
            if (this.agent.statusEffects.hasTrait("AttacksOneDamage"))
            {
                return false;
            }
        }
        // Follower traits are refused for a NoFollowers agent unless it also holds
        // StartWithFollowers or StartWithFollowers2.
        if (myUnlock.unlockName == "MoreFollowers" ||
            myUnlock.unlockName == "FollowersExtraHealth" ||
            myUnlock.unlockName == "MoreFollowersLessDamageToPlayer" ||
            myUnlock.unlockName == "MoreFollowersCauseMoreDamage" ||
            myUnlock.unlockName == "HealthItemsGiveFollowersExtraHealth" ||
            myUnlock.unlockName == "MedicalProfessional" ||
            myUnlock.unlockName == "MoreFollowers" ||
            myUnlock.unlockName == "ZombieArmy")
        {
            if (this.agent.statusEffects.hasTrait("NoFollowers"))
            {
                if (!agent.statusEffects.hasTrait("StartWithFollowers") && !agent.statusEffects.hasTrait("StartWithFollowers2"))
                    return false;
            }
        }
        // The arrest XP traits are offered only to agents holding TheLaw.
        if (myUnlock.unlockName == "LessArrestXPLoss" ||
            myUnlock.unlockName == "NoArrestXPLoss")
        {
            if (!agent.statusEffects.hasTrait("TheLaw"))
            {
                return false;
            }
        }
        // The reverse rule: these alignment traits are refused for agents holding TheLaw.
        if (myUnlock.unlockName == "GenericAgentsAligned" ||
            myUnlock.unlockName == "RandomPeopleAligned")
        {
            if (agent.statusEffects.hasTrait("TheLaw"))
            {
                return false;
            }
        }
        // From here on, active challenges remove traits. NoGuns removes the gun, bullet and
        // bullet-deflection traits, NoMelee and InfiniteMeleeDurability remove MeleeLastLonger,
        // and the infinite ammo challenges remove the dropped-ammo traits.
        if (myUnlock.unlockName == "HardToShoot" && gc.challenges.Contains("NoGuns"))
        {
            return false;
        }
        // AgentsFollowToNextLevel is refused when the agent has the Enslave special ability.
        if (myUnlock.unlockName == "AgentsFollowToNextLevel" && agent.statusEffects.hasSpecialAbility("Enslave"))
        {
            return false;
        }
        if (myUnlock.unlockName == "HardToShoot2" && gc.challenges.Contains("NoGuns"))
        {
            return false;
        }
        if (myUnlock.unlockName == "MeleeDestroysBullets" ||
            myUnlock.unlockName == "MeleeDestroysBullets2")
        {
            if (gc.challenges.Contains("NoGuns"))
            {
                return false;
            }
        }
        if (myUnlock.unlockName == "MeleeHoldDeflectsBullets" ||
            myUnlock.unlockName == "MeleeHoldDeflectsBullets2")
        {
            if (gc.challenges.Contains("NoGuns"))
            {
                return false;
            }
        }
        if (myUnlock.unlockName == "ReloadWeaponsNewLevel" && gc.challenges.Contains("NoGuns"))
        {
            return false;
        }
        if (myUnlock.unlockName == "BigBullets" && gc.challenges.Contains("NoGuns"))
        {
            return false;
        }
        if (myUnlock.unlockName == "BulletsCauseFire" && gc.challenges.Contains("NoGuns"))
        {
            return false;
        }
        if (myUnlock.unlockName == "BulletsPassThroughObjects" && gc.challenges.Contains("NoGuns"))
        {
            return false;
        }
        if (myUnlock.unlockName == "BulletsDestroyOtherBullets" && gc.challenges.Contains("NoGuns"))
        {
            return false;
        }
        if (myUnlock.unlockName == "MoreAmmoInDroppedWeapons" && gc.challenges.Contains("NoGuns"))
        {
            return false;
        }
        if (myUnlock.unlockName == "MeleeLastLonger" ||
            myUnlock.unlockName == "MeleeLastLonger2")
        {
            if (gc.challenges.Contains("NoMelee"))
            {
                return false;
            }
        }
        if (myUnlock.unlockName == "MeleeLastLonger" ||
            myUnlock.unlockName == "MeleeLastLonger2")
        {
            if (gc.challenges.Contains("InfiniteMeleeDurability"))
            {
                return false;
            }
        }
        if (myUnlock.unlockName == "MoreAmmoInDroppedWeapons" ||
            myUnlock.unlockName == "MoreAmmoInDroppedWeapons2")
        {
            if (gc.challenges.Contains("InfiniteAmmo") ||
                gc.challenges.Contains("InfiniteAmmoNormalWeapons"))
            {
                return false;
            }
        }
        // Weapon knocking is refused only when NoMelee and NoGuns are both active, since either
        // kind of attack alone still leaves it a use.
        if (myUnlock.unlockName == "ChanceToKnockWeapons" ||
            myUnlock.unlockName == "ChanceToKnockWeapons2")
        {
            if (gc.challenges.Contains("NoMelee") &&
                gc.challenges.Contains("NoGuns"))
            {
                return false;
            }
        }
        // EveryoneHatesYou removes the traits that make factions friendly or neutral.
        if (myUnlock.unlockName == "GenericAgentsAligned" &&
            gc.challenges.Contains("EveryoneHatesYou"))
        {
            return false;
        }
        if (myUnlock.unlockName == "MafiaAligned" &&
            gc.challenges.Contains("EveryoneHatesYou"))
        {
            return false;
        }
        if (myUnlock.unlockName == "CannibalsNeutral" &&
            gc.challenges.Contains("EveryoneHatesYou"))
        {
            return false;
        }
        // Outside multiplayerMode, MapFilled is refused if any local player already holds it.
        if (myUnlock.unlockName == "MapFilled" && !this.gc.multiplayerMode)
        {
            for (int i = 0; i < this.gc.playerAgentList.Count; i++)
            {
                if (this.gc.playerAgentList[i].statusEffects.hasTrait("MapFilled"))
                {
                    return false;
                }
            }
        }
        // The base trait is refused when the agent already holds the trait named in its upgrade
        // field. A null or empty upgrade skips this check.
        if (myUnlock.upgrade != "" && myUnlock.upgrade != null)
        {
            for (int j = 0; j < this.agent.statusEffects.TraitList.Count; j++)
            {
                if (this.agent.statusEffects.TraitList[j].traitName == myUnlock.upgrade)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// The only rule here is that the arrest XP traits need TheLaw. Every other unlock passes, so
    /// it is a narrower check than CanHaveTrait, used where that is too strict.
    /// </summary>
    public bool CanHaveSpecialAbility(Unlock myUnlock)
    {
        if (myUnlock.unlockName == "LessArrestXPLoss" ||
            myUnlock.unlockName == "NoArrestXPLoss")
        {
            if (!agent.statusEffects.hasTrait("TheLaw"))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Returns false when any trait the agent holds is named in myUnlock.cancellations, and true
    /// otherwise. An empty cancellations list, or an agent with no traits, passes.
    /// </summary>
    public bool HasNoCancellations(Unlock myUnlock)
    {
        for (int i = 0; i < this.agent.statusEffects.TraitList.Count; i++)
        {
            if (myUnlock.cancellations.Contains(this.agent.statusEffects.TraitList[i].traitName))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Rebuilds listUnlocks from myUnlockList in display order. The unlocks fall into three groups:
    /// owned, available but not bought, and not yet available. Each group is sorted with Unlock's
    /// own ordering, and the groups are then joined in an order that depends on menuType. Challenge
    /// lists also get a ClearAll row first and CreateAMutator second.
    /// </summary>
    public void SortUnlocks(List<Unlock> myUnlockList, string unlockType)
    {
        // Cleared first, so each call replaces the previous order instead of adding to it.
        this.listUnlocks.Clear();
        List<Unlock> list = new List<Unlock>();
        List<Unlock> list2 = new List<Unlock>();
        List<Unlock> list3 = new List<Unlock>();
        foreach (Unlock unlock in myUnlockList)
        {
            if (unlock.unlocked)
            {
                list.Add(unlock);
            }
        }
        // A locked unlock becomes available once every prerequisite id is unlocked for this
        // unlockType. The flag is written to the Unlock object itself, so it persists for later
        // calls. An unlock with no prerequisites becomes available on its first check.
        foreach (Unlock unlock2 in myUnlockList)
        {
            bool flag = true;
            if (!unlock2.unlocked)
            {
                if (!unlock2.nowAvailable)
                {
                    foreach (string id in unlock2.prerequisites)
                    {
                        if (!this.gc.unlocks.IsUnlocked(id, unlockType))
                        {
                            flag = false;
                        }
                    }
                    if (flag)
                    {
                        unlock2.nowAvailable = true;
                    }
                }
                if (unlock2.nowAvailable)
                {
                    list2.Add(unlock2);
                }
            }
        }
        // Everything neither owned nor available goes into the last group, in its original list
        // order before sorting.
        foreach (Unlock unlock3 in myUnlockList)
        {
            if (!unlock3.nowAvailable && !unlock3.unlocked)
            {
                list3.Add(unlock3);
            }
        }
        // List.Sort uses the Unlock type's default comparison, so the order within each group is
        // whatever that comparison gives.
        list.Sort();
        list2.Sort();
        list3.Sort();
        // Loadouts show only owned entries. The two shops lead with what can be bought now, then
        // the hidden entries, then the owned ones, and every other mode leads with owned entries.
        // With A owned, B available and C hidden, Items shows B, C, A and Challenges shows A, B, C
        // before its extra rows are added.
        if (this.menuType == "Loadouts")
        {
            foreach (Unlock item in list)
            {
                this.listUnlocks.Add(item);
            }
        }
        else if (this.menuType == "Items" || this.menuType == "TraitUnlocks")
        {
            foreach (Unlock item2 in list2)
            {
                this.listUnlocks.Add(item2);
            }
            foreach (Unlock item3 in list3)
            {
                this.listUnlocks.Add(item3);
            }
            foreach (Unlock item4 in list)
            {
                this.listUnlocks.Add(item4);
            }
        }
        else
        {
            foreach (Unlock item5 in list)
            {
                this.listUnlocks.Add(item5);
            }
            foreach (Unlock item6 in list2)
            {
                this.listUnlocks.Add(item6);
            }
            foreach (Unlock item7 in list3)
            {
                this.listUnlocks.Add(item7);
            }
        }
        // ClearAll is created here and put at row 0, and OpenScrollingMenu counts it by adding one
        // to the challenge total.
        if (unlockType == "Challenge")
        {
            Unlock item8 = new Unlock("ClearAll", "Challenge", true);
            this.listUnlocks.Insert(0, item8);
            // CreateAMutator, if present, moves to row 1 just below ClearAll. The return ends the
            // method after the first match, which is also the last step of the method.
            for (int j = 0; j < this.listUnlocks.Count; j++)
            {
                if (this.listUnlocks[j].unlockName == "CreateAMutator")
                {
                    Unlock item9 = this.listUnlocks[j];
                    this.listUnlocks.RemoveAt(j);
                    this.listUnlocks.Insert(1, item9);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Builds the menu for the current menuType and agent. It positions and labels the panel, picks
    /// the row count, and fills buttonsData with one configured ButtonData per row, dropping trait,
    /// reward and level feeling slots that find nothing. It may start a viewer vote and finally
    /// asks scrollerController to redraw. PushedButton also calls it through Invoke when a player
    /// still has levels to spend, so every piece of per-opening state is reset here.
    /// </summary>
    public void OpenScrollingMenu()
    {
        // justOpened blocks the keyboard close key for one frame, and JustOpenedYield clears it.
        justOpened = true;
        scrollViewNew.gameObject.SetActive(true);
        base.StartCoroutine(JustOpenedYield());
        // Personal panels go to a screen quadrant by player number. Players 1 and 3 sit at x -724
        // and players 2 and 4 at x 428; players 1 and 2 sit at y 240 and players 3 and 4 at y
        // -292. The right-hand panels also move their control instructions to x -417.
        if (this.isPersonal)
        {
            if (this.agent.isPlayer == 1)
            {
                this.tr.localPosition = new Vector2(-724f, 240f);
            }
            else if (this.agent.isPlayer == 2)
            {
                this.tr.localPosition = new Vector2(428f, 240f);
                this.controlInstructions.transform.localPosition = new Vector2(-417f, this.controlInstructions.transform.localPosition.y);
            }
            else if (this.agent.isPlayer == 3)
            {
                this.tr.localPosition = new Vector2(-724f, -292f);
            }
            else if (this.agent.isPlayer == 4)
            {
                this.tr.localPosition = new Vector2(428f, -292f);
                this.controlInstructions.transform.localPosition = new Vector2(-417f, this.controlInstructions.transform.localPosition.y);
            }
            // Control instructions start hidden, and only the CharacterSelect case shows them.
            this.controlInstructions.SetActive(false);
            // Keyboard users get a wider main instruction line, 1100 wide at x 197.5, than gamepad
            // users, who get 1040 at x 180.
            if (this.agent.controllerType == "Keyboard")
            {
                this.instructionTextMain.rectTransform.localPosition = new Vector2(197.5f, this.instructionTextMain.rectTransform.localPosition.y);
                this.instructionTextMain.rectTransform.sizeDelta = new Vector2(1100f, this.instructionTextMain.rectTransform.sizeDelta.y);
            }
            else
            {
                this.instructionTextMain.rectTransform.localPosition = new Vector2(180f, this.instructionTextMain.rectTransform.localPosition.y);
                this.instructionTextMain.rectTransform.sizeDelta = new Vector2(1040f, this.instructionTextMain.rectTransform.sizeDelta.y);
            }
        }
        // Cleared so that ShowDetails shows trait rows again, because it returns early for trait
        // rows while this flag is set.
        this.agent.addedEndLevelTrait = false;
        // The text being replaced is emptied first. detailsText then points at the copy this mode
        // uses: the one in ScrollViewDetails for CharacterSelect and the one in the Details panel
        // for the rest.
        if (menuType == "CharacterSelect")
        {
            this.detailsText.text = "";
            this.detailsText = this.tr.Find("ScrollViewDetails").transform.Find("DetailsText").GetComponent<Text>();
        }
        else
        {
            this.detailsText.text = "";
            this.detailsText = this.details.transform.Find("DetailsText").GetComponent<Text>();
        }
        // Item, free item and loadout menus get a shorter details box, 473 high at y 1. All other
        // modes get a 779-high box at y -76.
        if (this.menuType == "Items" || this.menuType == "FreeItems" || this.menuType == "Loadouts")
        {
            this.detailsText.GetComponent<RectTransform>().sizeDelta = new Vector2(557.3f, 473f);
            this.detailsText.GetComponent<RectTransform>().localPosition = new Vector2(0f, 1);
        }
        else
        {
            this.detailsText.GetComponent<RectTransform>().sizeDelta = new Vector2(557.3f, 779f);
            this.detailsText.GetComponent<RectTransform>().localPosition = new Vector2(0f, -76f);
        }
        // The pool count lines are blanked here. For the two shop menus, UpdateActiveCount fills
        // them again through SetInstructionText.
        if (!this.isPersonal)
        {
            this.instructionTextB1.text = "";
            this.instructionTextB2.text = "";
            this.instructionTextB3.text = "";
        }
        // Big Picture is queried only when the session uses Steam, none of the other store flags
        // is set and the Steam API reports it is initialised. Anything else counts as not in Big
        // Picture, which hides the virtual keyboard hints.
        bool isBigPicture = false;
        if (gc.sessionDataBig.usingSteam && !gc.usingGog && !gc.usingUWP && !gc.usingGDK && SteamManager.Initialized)
        {
            if (Steamworks.SteamUtils.IsSteamInBigPictureMode())
            {
                isBigPicture = true;
            }
        }
        this.titleText.color = Color.white;
        // Each case sets the title, which currency slot shows, hides the config buttons where they
        // exist, and sets numButtons. List-backed modes also sort their unlocks into listUnlocks,
        // and the booth modes fill customTraitList.
        string text = this.menuType;
        switch (text)
        {
            case "Challenges":
                {
                    this.titleText.text = this.gc.nameDB.GetName("Challenges", "Interface");
                    this.nuggetSlot.gameObject.SetActive(false);
                    this.moneySlot.gameObject.SetActive(false);
                    if (!this.isPersonal)
                    {
                        this.configButtons.SetActive(false);
                    }
                    // One more than the challenge count, for the ClearAll row that SortUnlocks
                    // inserts.
                    this.numButtons = this.gc.sessionDataBig.challengeUnlocks.Count + 1;
                    this.SortUnlocks(this.gc.sessionDataBig.challengeUnlocks, "Challenge");
                    break;
                }
            case "Floors":
                {
                    this.titleText.text = this.gc.nameDB.GetName("Floors", "Interface");
                    this.nuggetSlot.gameObject.SetActive(false);
                    this.moneySlot.gameObject.SetActive(false);
                    if (!this.isPersonal)
                    {
                        this.configButtons.SetActive(false);
                    }
                    // Floors and achievements take their row count from counts kept on the Unlock
                    // type, and their rows index the session lists directly.
                    this.numButtons = Unlock.floorCount;
                    break;
                }
            case "Items":
                {
                    this.titleText.text = this.gc.nameDB.GetName("ItemUnlocks", "Interface");
                    // In single player the menu's own nugget slot replaces the global nugget
                    // display, which CloseScrollingMenu shows again. In co-op the slot is hidden
                    // for player 1 and shown for the other players.
                    if (!this.gc.coopMode && !this.gc.fourPlayerMode)
                    {
                        this.nuggetSlot.gameObject.SetActive(true);
                        if (!this.gc.coopMode && !this.gc.fourPlayerMode)
                        {
                            this.gc.nuggetDisplay.gameObject.SetActive(false);
                        }
                    }
                    else if (this.agent.isPlayer == 1)
                    {
                        this.nuggetSlot.gameObject.SetActive(false);
                    }
                    else
                    {
                        this.nuggetSlot.gameObject.SetActive(true);
                    }
                    this.moneySlot.gameObject.SetActive(false);
                    if (!this.isPersonal)
                    {
                        this.configButtons.SetActive(false);
                    }
                    this.numButtons = this.gc.sessionDataBig.itemUnlocks.Count;
                    this.SortUnlocks(this.gc.sessionDataBig.itemUnlocks, "Item");
                    break;
                }
            case "FreeItems":
                {
                    this.titleText.text = this.gc.nameDB.GetName("ItemTeleporter", "Item");
                    this.nuggetSlot.gameObject.SetActive(false);
                    this.moneySlot.gameObject.SetActive(false);
                    if (!this.isPersonal)
                    {
                        this.configButtons.SetActive(false);
                    }
                    this.numButtons = this.gc.sessionDataBig.freeItemUnlocks.Count;
                    this.SortUnlocks(this.gc.sessionDataBig.freeItemUnlocks, "Item");
                    break;
                }
            case "CharacterSelect":
                {
                    this.titleText.text = this.gc.nameDB.GetName("CharacterSelectScrolling", "Interface");
                    this.nuggetSlot.gameObject.SetActive(false);
                    this.moneySlot.gameObject.SetActive(false);
                    if (!this.isPersonal)
                    {
                        this.configButtons.SetActive(false);
                    }
                    // One row per character slot type. The details scroll bar resets to the top,
                    // and the text starts at MinDetailsScroll, the same lower bound that
                    // DoDetailsScroll clamps to.
                    this.numButtons = this.gc.mainGUI.characterSelectScript.slotAgentTypes.Count;
                    this.scrollBarDetails.gameObject.SetActive(true);
                    this.scrollBarDetails.value = 1f;
                    detailsText.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, MinDetailsScroll);
                    this.controlInstructions.SetActive(true);
                    break;
                }
            case "Loadouts":
                {
                    // In co-op and four-player games the title is wrapped in a colour per player,
                    // cyan, lime, magenta or orange, and names the player. The closing colour tag
                    // is added together with the title text.
                    if (this.gc.coopMode || this.gc.fourPlayerMode)
                    {
                        if (this.agent.isPlayer == 1)
                        {
                            this.titleText.text = "<color=cyan>";
                        }
                        else if (this.agent.isPlayer == 2)
                        {
                            this.titleText.text = "<color=lime>";
                        }
                        else if (this.agent.isPlayer == 3)
                        {
                            this.titleText.text = "<color=magenta>";
                        }
                        else if (this.agent.isPlayer == 4)
                        {
                            this.titleText.text = "<color=orange>";
                        }
                        Text text2 = this.titleText;
                        text2.text = text2.text + this.gc.nameDB.GetName("Loadouts", "Interface") + " (" + this.gc.nameDB.GetName("Player" + this.agent.isPlayer.ToString(), "Interface") + ")</color>";
                    }
                    else
                    {
                        this.titleText.text = this.gc.nameDB.GetName("Loadouts", "Interface");
                    }
                    if (!this.gc.coopMode && !this.gc.fourPlayerMode)
                    {
                        this.nuggetSlot.gameObject.SetActive(true);
                        if (!this.gc.coopMode && !this.gc.fourPlayerMode)
                        {
                            this.gc.nuggetDisplay.gameObject.SetActive(false);
                        }
                    }
                    else if (this.agent.isPlayer == 1)
                    {
                        this.nuggetSlot.gameObject.SetActive(false);
                    }
                    else
                    {
                        this.nuggetSlot.gameObject.SetActive(true);
                    }
                    this.moneySlot.gameObject.SetActive(false);
                    if (!this.isPersonal)
                    {
                        this.configButtons.SetActive(false);
                    }
                    // The offers are rolled on this component's first Loadouts opening only. Later
                    // openings sort the same loadoutList again.
                    if (!this.hasSetupLoadouts)
                    {
                        this.hasSetupLoadouts = true;
                        this.RefreshLoadouts(false);
                    }
                    this.gc.mainGUI.scrollingMenuScript.loadingLoadouts = true;
                    this.SortUnlocks(this.loadoutList, "Loadout");
                    this.gc.mainGUI.scrollingMenuScript.loadingLoadouts = false;
                    // Six rows: the re-roll row plus five item offers.
                    this.numButtons = 6f;
                    break;
                }
            case "TraitUnlocks":
                {
                    this.titleText.text = this.gc.nameDB.GetName("TraitUnlocks", "Interface");
                    if (!this.gc.coopMode && !this.gc.fourPlayerMode)
                    {
                        this.nuggetSlot.gameObject.SetActive(true);
                        if (!this.gc.coopMode && !this.gc.fourPlayerMode)
                        {
                            this.gc.nuggetDisplay.gameObject.SetActive(false);
                        }
                    }
                    else if (this.agent.isPlayer == 1)
                    {
                        this.nuggetSlot.gameObject.SetActive(false);
                    }
                    else
                    {
                        this.nuggetSlot.gameObject.SetActive(true);
                    }
                    this.moneySlot.gameObject.SetActive(false);
                    if (!this.isPersonal)
                    {
                        this.configButtons.SetActive(false);
                    }
                    this.numButtons = this.gc.sessionDataBig.traitUnlocks.Count;
                    this.SortUnlocks(this.gc.sessionDataBig.traitUnlocks, "Trait");
                    break;
                }
            case "Traits":
                {
                    // Only coopMode colours the trait title; four-player mode without coopMode
                    // uses the plain title.
                    if (this.gc.coopMode)
                    {
                        if (this.agent.isPlayer == 1)
                        {
                            this.titleText.text = "<color=cyan>";
                        }
                        else if (this.agent.isPlayer == 2)
                        {
                            this.titleText.text = "<color=lime>";
                        }
                        else if (this.agent.isPlayer == 3)
                        {
                            this.titleText.text = "<color=magenta>";
                        }
                        else if (this.agent.isPlayer == 4)
                        {
                            this.titleText.text = "<color=orange>";
                        }
                        Text text3 = this.titleText;
                        text3.text = text3.text + this.gc.nameDB.GetName("TraitSelection", "Interface") + " (" + this.gc.nameDB.GetName("Player" + this.agent.isPlayer.ToString(), "Interface") + ")</color>";
                    }
                    else
                    {
                        this.titleText.text = this.gc.nameDB.GetName("TraitSelection", "Interface");
                    }
                    this.nuggetSlot.gameObject.SetActive(false);
                    this.moneySlot.gameObject.SetActive(false);
                    if (!this.isPersonal)
                    {
                        this.configButtons.SetActive(false);
                    }
                    // Three choices normally, five with MoreTraitChoices and seven with
                    // MoreTraitChoices2. The larger one is checked first, so it wins when both are
                    // held.
                    float num;
                    if (this.agent.statusEffects.hasTrait("MoreTraitChoices2"))
                    {
                        num = 7f;
                    }
                    else if (this.agent.statusEffects.hasTrait("MoreTraitChoices"))
                    {
                        num = 5f;
                    }
                    else
                    {
                        num = 3f;
                    }
                    this.numButtons = num;
                    break;
                }
            case "Rewards":
                {
                    // Only co-op colours the reward title, and it uses two colours only: cyan for
                    // player 1 and lime for anyone else.
                    if (this.gc.coopMode)
                    {
                        if (this.agent.isPlayer == 1)
                        {
                            this.titleText.text = "<color=cyan>";
                        }
                        else
                        {
                            this.titleText.text = "<color=lime>";
                        }
                        Text text4 = this.titleText;
                        text4.text = text4.text + this.gc.nameDB.GetName("RewardSelection", "Interface") + " (" + this.gc.nameDB.GetName("Player" + this.agent.isPlayer.ToString(), "Interface") + ")</color>";
                    }
                    else
                    {
                        this.titleText.text = this.gc.nameDB.GetName("RewardSelection", "Interface");
                    }
                    this.nuggetSlot.gameObject.SetActive(false);
                    this.moneySlot.gameObject.SetActive(false);
                    if (!this.isPersonal)
                    {
                        this.configButtons.SetActive(false);
                    }
                    // Four reward offers. Any of them may be dropped during row building if no
                    // item is found.
                    this.numButtons = 4f;
                    break;
                }
            case "Achievements":
                {
                    this.titleText.text = this.gc.nameDB.GetName("Achievements", "Interface");
                    this.nuggetSlot.gameObject.SetActive(false);
                    this.moneySlot.gameObject.SetActive(false);
                    if (!this.isPersonal)
                    {
                        this.configButtons.SetActive(false);
                    }
                    this.numButtons = Unlock.achievementCount;
                    break;
                }
            case "LevelFeelings":
                {
                    this.titleText.text = this.gc.nameDB.GetName("LevelFeelings", "Interface");
                    this.nuggetSlot.gameObject.SetActive(false);
                    this.moneySlot.gameObject.SetActive(false);
                    if (!this.isPersonal)
                    {
                        this.configButtons.SetActive(false);
                    }
                    // Three level feeling offers, each drawn separately during row building and
                    // dropped if the draw is empty.
                    this.numButtons = 3f;
                    break;
                }
            case "UpgradeTrait":
                {
                    this.titleText.text = this.gc.nameDB.GetName("UpgradeTrait", "Interface");
                    this.nuggetSlot.gameObject.SetActive(false);
                    this.moneySlot.gameObject.SetActive(true);
                    if (!this.isPersonal)
                    {
                        this.configButtons.SetActive(false);
                    }
                    // The money slot is started before the list is built. Each booth case fills
                    // customTraitList for this agent, and its count becomes numButtons.
                    this.moneySlot.RealStart();
                    this.GetTraitsUpgradeTrait();
                    this.numButtons = this.customTraitList.Count;
                    break;
                }
            case "RemoveTrait":
                {
                    this.titleText.text = this.gc.nameDB.GetName("RemoveTrait", "Interface");
                    this.nuggetSlot.gameObject.SetActive(false);
                    this.moneySlot.gameObject.SetActive(true);
                    if (!this.isPersonal)
                    {
                        this.configButtons.SetActive(false);
                    }
                    this.moneySlot.RealStart();
                    this.GetTraitsRemoveTrait();
                    this.numButtons = this.customTraitList.Count;
                    break;
                }
            case "ChangeTraitRandom":
                {
                    this.titleText.text = this.gc.nameDB.GetName("ChangeTraitRandom", "Interface");
                    this.nuggetSlot.gameObject.SetActive(false);
                    this.moneySlot.gameObject.SetActive(true);
                    if (!this.isPersonal)
                    {
                        this.configButtons.SetActive(false);
                    }
                    this.moneySlot.RealStart();
                    this.GetTraitsChangeTraitRandom();
                    this.numButtons = this.customTraitList.Count;
                    break;
                }
            case "RewardConfigs":
                {
                    // OpenLoadConfig fills saveConfigs.dataList for this config kind before the
                    // row count is read from it.
                    this.gc.saveConfigs.OpenLoadConfig("RewardConfigs");
                    this.titleText.text = this.gc.nameDB.GetName("RewardConfigs", "Interface");
                    this.configInputField.text = "";
                    this.configInputField.placeholder.GetComponent<Text>().text = this.gc.nameDB.GetName("EnterFileName", "Interface");
                    this.configInputField.Select();
                    this.nuggetSlot.gameObject.SetActive(false);
                    this.moneySlot.gameObject.SetActive(false);
                    this.configButtons.SetActive(true);
                    // Consoles hide the entry field and the delete buttons and list only the saved
                    // configs. Other builds add one leading row, the Empty placeholder, so 3 saved
                    // configs make 4 rows.
                    if (this.gc.consoleVersion)
                    {
                        this.configButtons.transform.Find("ConfigEntryField").gameObject.SetActive(false);
                        this.configButtons.transform.Find("DeleteConfigButton").gameObject.SetActive(false);
                        this.configButtons.transform.Find("ReallyDeleteConfigButton").gameObject.SetActive(false);
                        this.configButtons.transform.Find("InstructionTextVirtualKeyboard").gameObject.SetActive(false);
                        this.numButtons = this.gc.saveConfigs.dataList.Count;
                        break;
                    }
                    this.configButtons.transform.Find("DeleteConfigButton").gameObject.SetActive(true);
                    this.configButtons.transform.Find("ReallyDeleteConfigButton").gameObject.SetActive(false);
                    // The on-screen keyboard hint is shown only to a non-keyboard player in Big
                    // Picture; otherwise it is hidden.
                    if (this.gc.playerAgent.controllerType == "Keyboard" || !isBigPicture)
                    {
                        this.configButtons.transform.Find("InstructionTextVirtualKeyboard").gameObject.SetActive(false);
                    }
                    else
                    {
                        this.configButtons.transform.Find("InstructionTextVirtualKeyboard").Find("InstructionText").GetComponent<Text>().text = this.gc.nameDB.GetName("Keyboard", "Interface");
                    }
                    this.numButtons = this.gc.saveConfigs.dataList.Count + 1;
                    break;
                }
            case "TraitConfigs":
                {
                    // Same layout and row rules as the reward configs, for trait configs.
                    this.gc.saveConfigs.OpenLoadConfig("TraitConfigs");
                    this.titleText.text = this.gc.nameDB.GetName("TraitConfigs", "Interface");
                    this.configInputField.text = "";
                    this.configInputField.placeholder.GetComponent<Text>().text = this.gc.nameDB.GetName("EnterFileName", "Interface");
                    this.configInputField.Select();
                    this.nuggetSlot.gameObject.SetActive(false);
                    this.moneySlot.gameObject.SetActive(false);
                    this.configButtons.SetActive(true);
                    if (this.gc.consoleVersion)
                    {
                        this.configButtons.transform.Find("ConfigEntryField").gameObject.SetActive(false);
                        this.configButtons.transform.Find("DeleteConfigButton").gameObject.SetActive(false);
                        this.configButtons.transform.Find("ReallyDeleteConfigButton").gameObject.SetActive(false);
                        this.configButtons.transform.Find("InstructionTextVirtualKeyboard").gameObject.SetActive(false);
                        this.numButtons = this.gc.saveConfigs.dataList.Count;
                        break;
                    }
                    this.configButtons.transform.Find("DeleteConfigButton").gameObject.SetActive(true);
                    this.configButtons.transform.Find("ReallyDeleteConfigButton").gameObject.SetActive(false);
                    if (this.gc.playerAgent.controllerType == "Keyboard" || !isBigPicture)
                    {
                        this.configButtons.transform.Find("InstructionTextVirtualKeyboard").gameObject.SetActive(false);
                    }
                    else
                    {
                        this.configButtons.transform.Find("InstructionTextVirtualKeyboard").Find("InstructionText").GetComponent<Text>().text = this.gc.nameDB.GetName("Keyboard", "Interface");
                    }
                    this.numButtons = this.gc.saveConfigs.dataList.Count + 1;
                    break;
                }
            case "MutatorConfigs":
                {
                    // Same layout and row rules again, for mutator configs.
                    this.gc.saveConfigs.OpenLoadConfig("MutatorConfigs");
                    this.titleText.text = this.gc.nameDB.GetName("MutatorConfigs", "Interface");
                    this.configInputField.text = "";
                    this.configInputField.placeholder.GetComponent<Text>().text = this.gc.nameDB.GetName("EnterFileName", "Interface");
                    this.configInputField.Select();
                    this.nuggetSlot.gameObject.SetActive(false);
                    this.moneySlot.gameObject.SetActive(false);
                    this.configButtons.SetActive(true);
                    if (this.gc.consoleVersion)
                    {
                        this.configButtons.transform.Find("ConfigEntryField").gameObject.SetActive(false);
                        this.configButtons.transform.Find("DeleteConfigButton").gameObject.SetActive(false);
                        this.configButtons.transform.Find("ReallyDeleteConfigButton").gameObject.SetActive(false);
                        this.configButtons.transform.Find("InstructionTextVirtualKeyboard").gameObject.SetActive(false);
                        this.numButtons = this.gc.saveConfigs.dataList.Count;
                        break;
                    }
                    this.configButtons.transform.Find("DeleteConfigButton").gameObject.SetActive(true);
                    this.configButtons.transform.Find("ReallyDeleteConfigButton").gameObject.SetActive(false);
                    if (this.gc.playerAgent.controllerType == "Keyboard" || !isBigPicture)
                    {
                        this.configButtons.transform.Find("InstructionTextVirtualKeyboard").gameObject.SetActive(false);
                    }
                    else
                    {
                        this.configButtons.transform.Find("InstructionTextVirtualKeyboard").Find("InstructionText").GetComponent<Text>().text = this.gc.nameDB.GetName("Keyboard", "Interface");
                    }
                    this.numButtons = this.gc.saveConfigs.dataList.Count + 1;
                    break;
                }
            default:
                // Unknown modes get 24 rows with no content.
                this.numButtons = 24f;
                break;
        }
        // Prompt icons on the config buttons. They are hidden for keyboard players. With
        // switchVersion set, save shows the X sprite and delete the Y sprite; otherwise save shows
        // Y and delete X. The virtual keyboard icon appears only in Big Picture on a non-console
        // build.
        if (this.menuType == "RewardConfigs" || this.menuType == "TraitConfigs" || this.menuType == "MutatorConfigs")
        {
            Image component = this.configButtons.transform.Find("LoadConfigButton").transform.Find("ButtonImage").GetComponent<Image>();
            Image component2 = this.configButtons.transform.Find("SaveConfigButton").transform.Find("ButtonImage").GetComponent<Image>();
            Image component3 = this.configButtons.transform.Find("DeleteConfigButton").transform.Find("ButtonImage").GetComponent<Image>();
            Image component4 = this.configButtons.transform.Find("ReallyDeleteConfigButton").transform.Find("ButtonImage").GetComponent<Image>();
            Image component5 = this.configButtons.transform.Find("InstructionTextVirtualKeyboard").transform.Find("InstructionTextImage").GetComponent<Image>();
            if (this.gc.playerAgent.controllerType == "Keyboard")
            {
                component.gameObject.SetActive(false);
                component2.gameObject.SetActive(false);
                component3.gameObject.SetActive(false);
                component4.gameObject.SetActive(false);
                component5.gameObject.SetActive(false);
            }
            else if (this.gc.switchVersion)
            {
                component.sprite = this.gc.playerControl.buttonA;
                component2.sprite = this.gc.playerControl.buttonX;
                component3.sprite = this.gc.playerControl.buttonY;
                component4.sprite = this.gc.playerControl.buttonY;
                component5.gameObject.SetActive(false);
            }
            else
            {
                component.sprite = this.gc.playerControl.buttonA;
                component2.sprite = this.gc.playerControl.buttonY;
                component3.sprite = this.gc.playerControl.buttonX;
                component4.sprite = this.gc.playerControl.buttonX;
                if (this.gc.consoleVersion || !isBigPicture)
                {
                    component5.gameObject.SetActive(false);
                }
                else
                {
                    component5.sprite = this.gc.playerControl.buttonBack;
                }
            }
        }
        // The scroll bar appears only when rows exceed the 12 that fit on screen, so exactly 12
        // rows hide it.
        if (this.numButtons <= this.numButtonsOnScreen)
        {
            this.scrollBar.gameObject.SetActive(false);
        }
        else
        {
            this.scrollBar.gameObject.SetActive(true);
        }
        // Rows from the previous opening are marked inactive and reset to a plain, interactable
        // look before the list is emptied.
        foreach (ButtonData buttonData in this.buttonsData)
        {
            if (buttonData != null)
            {
                buttonData.isActive = false;
            }
            buttonData.scrollingHighlighted = false;
            buttonData.scrollingHighlighted2 = false;
            buttonData.scrollingHighlighted3 = false;
            buttonData.scrollingHighlighted4 = false;
            buttonData.highlightedSprite = this.solidObjectButton;
            buttonData.interactable = true;
        }
        this.buttonsData.Clear();
        // Details start empty. ShowDetails fills them when a row gains focus.
        this.detailsTitle.text = "";
        this.detailsText.text = "";
        this.detailsImage.gameObject.SetActive(false);
        // Sets the prompts for this mode and, through UpdateActiveCount, the pool counts and
        // minimums that the shop presses check.
        this.SetInstructionText();
        // Vote state starts fresh: the limit comes from settings, no rows are voteable yet, and
        // FindTrait's category and stat-trait memory is cleared.
        this.twitchCountdownLimit = this.gc.sessionDataBig.twitchVoteDuration;
        this.twitchButtonNum = 0;
        this.usedCategory2 = "";
        this.usedCategory3 = "";
        this.usedAttribute = false;
        // Twenty-eight vote slots, seven (the most trait rows) for each of up to four players.
        // This matches the buttonNum + 7/14/21 offsets used in RefreshButtonText.
        this.gc.twitchFunctions.voteCount = new int[28];
        // Menu time and the input gate are reset for this opening.
        this.timeOnMenu = 0f;
        this.canPressButtons = true;
        // The canvas takes mouse raycasts only for keyboard players, so the mouse has no effect on
        // a gamepad player's menu.
        if (this.agent.controllerType == "Keyboard")
        {
            base.GetComponent<CanvasGroup>().blocksRaycasts = true;
        }
        else
        {
            base.GetComponent<CanvasGroup>().blocksRaycasts = false;
        }
        // needSave and the three small lists are reset, so the rows built below start from empty
        // state.
        this.needSave = false;
        this.smallTraitList.Clear();
        this.smallRewardList.Clear();
        this.smallLevelFeelingList.Clear();
        // num2 is a running y offset. It starts half a row up, at -23, drops by 46 per row, and a
        // dropped row adds its 46 back.
        float num2 = -(this.yOffset / 2f);
        // Content height follows the planned row count, so 25 rows give 1150 pixels. Rows dropped
        // later do not shrink it here.
        this.totalSize = this.numButtons * this.yOffset;
        RectTransform component6 = this.content.GetComponent<RectTransform>();
        component6.sizeDelta = new Vector2(component6.rect.width, this.totalSize);
        var tempBool = false;
        // Started before the row loop. The coroutine runs up to its first yield straight away, and
        // the rest runs on a later frame, after every row below has been built.
        base.StartCoroutine(this.MakeButtonsVisible());
        if (this.menuType == "Traits")
        {
            // Trait offers draw from Unity's global random generator, seeded from the level seed,
            // the level being spent and the player number. Seed 1000, skill level 5, 2 levels
            // unspent and player 1 give 1000 + 3 + 1 = 1004.
            UnityEngine.Random.InitState(this.gc.loadLevel.randomSeedNum + (this.gc.sessionData.skillLevel[this.agent.isPlayer] - this.agent.skillPoints.levelsGained) + this.agent.isPlayer);
        }
        int num3 = 0;
        // i counts rows kept and num3 counts slots tried. When a slot is dropped, i and numButtons
        // both go down by one, so the same row index is tried again with the next num3, and the
        // total number of tries stays at the original count. With three trait slots where the
        // second finds nothing, FindTrait is called with 0, 1 and 2, and two rows remain.
        for (int i = 0; i < this.numButtons; num3++, i++)
        {
            // Every row field is set explicitly, so no state carries over from a previous mode.
            // scrollingButtonNum is the row index that later handlers use to find the row in
            // buttonsData.
            ButtonData item = new ButtonData();
            item.isActive = true;
            item.mainGUI = this.agent.mainGUI;
            item.worldSpaceGUI = this.agent.worldSpaceGUI;
            item.scrollingMenu = this;
            item.canvas = this.canvas;
            item.hasCanvas = true;
            item.resizeTextForBestFit = true;
            item.scrollingButtonNum = i;
            item.agent = this.agent;
            item.scrollingButtonUnlock = null;
            item.scrollingButtonItem = null;
            item.scrollingButtonTrait = null;
            item.scrollingButtonAgentName = "";
            item.scrollingButtonConfigName = "";
            item.scrollingButtonLevelFeeling = "";
            item.canvasGroupAlpha = 1;
            item.menuType = "ScrollingMenu";
            this.buttonsData.Add(item);
            num2 -= this.yOffset;
            string text2 = this.menuType;
            if (text2 != null)
            {
                if (text2 == "Challenges")
                {
                    // Challenge rows follow the order SortUnlocks left in listUnlocks, with
                    // ClearAll first.
                    this.SetupChallenges(item, this.listUnlocks[i]);
                    continue;
                }
                else
                if (text2 == "Floors")
                {
                    // Floor rows index floorUnlocks directly in stored order, and their label key
                    // adds the Name suffix to the unlock name.
                    item.scrollingButtonType = this.gc.sessionDataBig.floorUnlocks[i].unlockName;
                    item.buttonText = this.gc.nameDB.GetName(this.gc.sessionDataBig.floorUnlocks[i].unlockName + "Name", "Interface");
                    item.scrollingButtonUnlock = this.gc.sessionDataBig.floorUnlocks[i];
                    if (!this.gc.sessionDataBig.floorUnlocks[i].unlocked)
                    {
                        item.scrollingHighlighted3 = true;
                        item.highlightedSprite = this.solidObjectButtonRed;
                        item.interactable = true;
                    }
                    item.highlightedSprite = this.solidObjectButton;
                    item.interactable = true;
                    continue;
                }
                else
                if (text2 == "Achievements")
                {
                    // Achievement rows index achievementUnlocks directly and take names from the
                    // Unlock table.
                    item.scrollingButtonType = this.gc.sessionDataBig.achievementUnlocks[i].unlockName;
                    item.buttonText = this.gc.nameDB.GetName(this.gc.sessionDataBig.achievementUnlocks[i].unlockName, "Unlock");
                    item.scrollingButtonUnlock = this.gc.sessionDataBig.achievementUnlocks[i];
                    if (!this.gc.sessionDataBig.achievementUnlocks[i].unlocked)
                    {
                        item.interactable = false;
                    }
                    item.highlightedSprite = this.solidObjectButton;
                    item.interactable = true;
                    continue;
                }
                else
                if (text2 == "Items")
                {
                    // Shop, free item, loadout and trait unlock rows take their unlock from
                    // listUnlocks at the same index.
                    this.SetupItemUnlocks(item, this.listUnlocks[i]);
                    continue;
                }
                else
                if (text2 == "FreeItems")
                {
                    this.SetupFreeItems(item, this.listUnlocks[i]);
                    continue;
                }
                else
                if (text2 == "CharacterSelect")
                {
                    // Character rows are built from slot type strings rather than from unlocks.
                    this.SetupCharacterSelect(item, this.gc.mainGUI.characterSelectScript.slotAgentTypes[i]);
                    continue;
                }
                else
                if (text2 == "Loadouts")
                {
                    this.SetupLoadouts(item, this.listUnlocks[i]);
                    continue;
                }
                else
                if (text2 == "TraitUnlocks")
                {
                    this.SetupTraitUnlocks(item, this.listUnlocks[i]);
                    continue;
                }
                else
                if (text2 == "Traits")
                {
                    // FindTrait receives the slot number num3, which decides what kind of trait it
                    // looks for. A null result drops the row.
                    Unlock unlock = null;
                    int num4 = 0;
                    unlock = this.FindTrait(num3);
                    if (!tempBool)
                    {
                        tempBool = true;
                    }
                    // Dropping a row undoes what this pass added: numButtons and i go down, the
                    // row is removed from buttonsData, and the y offset is restored.
                    if (num4 == 500 || unlock == null)
                    {
                        this.numButtons -= 1f;
                        i--;
                        this.buttonsData.Remove(item);
                        item.isActive = false;
                        num2 += this.yOffset;
                        // If every trait slot came back empty, the level-up is spent with nothing
                        // chosen. levelsGained is cleared, and the game moves on as it would after
                        // a normal pick.
                        if (this.numButtons == 0f)
                        {
                            this.agent.skillPoints.levelsGained = 0;
                            // The session slot is zeroed for the main player and decremented by
                            // one for any other player. An index outside the array is swallowed by
                            // the empty catch.
                            try
                            {
                                if (this.agent == this.gc.playerAgent)
                                {
                                    this.gc.sessionData.levelsGained[this.gc.playerAgent.isPlayer] = 0;
                                }
                                else
                                {
                                    this.gc.sessionData.levelsGained[this.agent.isPlayer]--;
                                }
                            }
                            catch
                            {
                            }
                            // In single player a level feeling vote menu is shown when the next
                            // level has a feeling, voting covers feelings, no feeling is chosen
                            // yet, feelings are allowed, this is the host, and a feeling can be
                            // drawn. Otherwise the next level starts after the delay. Co-op goes
                            // to PersonalMenuDelay.
                            if (!this.gc.coopMode && !this.gc.fourPlayerMode)
                            {
                                if (this.gc.levelFeelingsScript.DoesNextLevelHaveFeeling(false))
                                {
                                    if (this.gc.sessionDataBig.twitchOn || this.gc.twitchMode)
                                    {
                                        if (this.gc.sessionDataBig.twitchLevelFeelings || this.gc.twitchMode)
                                        {
                                            if (this.gc.sessionData.nextLevelFeeling == "" || this.gc.sessionData.nextLevelFeeling == null)
                                            {
                                                if (!this.gc.challenges.Contains("NoLevelFeelings") && !this.gc.levelFeelingsScript.CanceledAllLevelFeelings() && this.gc.serverPlayer)
                                                {
                                                    if (this.gc.levelFeelingsScript.GetLevelFeeling() != "")
                                                    {
                                                        base.StartCoroutine(this.ShowMenuDelay("LevelFeelings", this.gc.playerAgent));
                                                        // numButtons is now zero, so this continue ends the
                                                        // row loop.
                                                        continue;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                if (this.gc.coopMode || this.gc.fourPlayerMode)
                                {
                                    base.StartCoroutine(this.NextLevelDelay());
                                }
                                else
                                {
                                    base.StartCoroutine(this.NextLevelDelay());
                                }
                            }
                            else if (this.gc.coopMode || this.gc.fourPlayerMode)
                            {
                                base.StartCoroutine(this.PersonalMenuDelay());
                            }
                        }
                        continue;
                    }
                    // Kept offers are added in row order, so smallTraitList[i] is this row's
                    // trait.
                    this.smallTraitList.Add(unlock);
                    item.scrollingButtonType = this.smallTraitList[i].unlockName;
                    // A row counts as voteable only when trait voting is enabled in session
                    // settings.
                    if (this.gc.sessionDataBig.twitchOn && this.gc.sessionDataBig.twitchTraits)
                    {
                        this.twitchButtonNum++;
                    }
                    // RefreshButtonText builds the label and any vote suffix from
                    // smallTraitList[i], so the add above must come first.
                    this.RefreshButtonText(i, item);
                    item.scrollingButtonUnlock = this.smallTraitList[i];
                    item.highlightedSprite = this.solidObjectButton;
                    item.interactable = true;
                    continue;
                }
                else
                if (text2 == "Rewards")
                {
                    // The reward item name goes through the main player's SwapWeaponTypes before
                    // use. An empty or null name drops the row.
                    string invItemName = this.gc.quests.GetRewardItem(false);
                    invItemName = this.gc.playerAgent.inventory.SwapWeaponTypes(invItemName);
                    if (invItemName == "" || invItemName == null)
                    {
                        this.numButtons -= 1f;
                        i--;
                        this.buttonsData.Remove(item);
                        item.isActive = false;
                        num2 += this.yOffset;
                    }
                    else
                    {
                        // A fresh InvItem carries the reward count as its item count, which
                        // HideRewardsDelay later gives to the player.
                        InvItem invItem = new InvItem();
                        invItem.invItemName = invItemName;
                        invItem.SetupDetails(false);
                        invItem.invItemCount = invItem.rewardCount;
                        this.smallRewardList.Add(invItem);
                        item.scrollingButtonType = this.smallRewardList[i].invItemName;
                        if (this.gc.sessionDataBig.twitchOn && this.gc.sessionDataBig.twitchRewards)
                        {
                            this.twitchButtonNum++;
                        }
                        this.RefreshButtonText(i, item);
                        item.scrollingButtonItem = this.smallRewardList[i];
                    }
                    item.highlightedSprite = this.solidObjectButton;
                    item.interactable = true;
                    continue;
                }
                else
                if (text2 == "LevelFeelings")
                {
                    // Each level feeling row makes its own draw, and an empty or null draw drops
                    // the row.
                    string levelFeeling = this.gc.levelFeelingsScript.GetLevelFeeling();
                    if (levelFeeling == "" || levelFeeling == null)
                    {
                        this.numButtons -= 1f;
                        i--;
                        this.buttonsData.Remove(item);
                        item.isActive = false;
                        num2 += this.yOffset;
                    }
                    else
                    {
                        this.smallLevelFeelingList.Add(levelFeeling);
                        item.scrollingButtonType = levelFeeling;
                        if (this.gc.sessionDataBig.twitchOn && this.gc.sessionDataBig.twitchLevelFeelings)
                        {
                            this.twitchButtonNum++;
                        }
                        this.RefreshButtonText(i, item);
                        item.scrollingButtonLevelFeeling = this.smallLevelFeelingList[i];
                    }
                    item.highlightedSprite = this.solidObjectButton;
                    item.interactable = true;
                    continue;
                }
                else
                if (text2 == "UpgradeTrait")
                {
                    // Booth rows index customTraitList, which the switch above filled.
                    this.SetupUpgradeTraits(item, this.customTraitList[i]);
                    continue;
                }
                else
                if (text2 == "RemoveTrait")
                {
                    this.SetupRemoveTraits(item, this.customTraitList[i]);
                    continue;
                }
                else
                if (text2 == "ChangeTraitRandom")
                {
                    this.SetupChangeTraitsRandom(item, this.customTraitList[i]);
                    continue;
                }
                else
                if (text2 == "RewardConfigs")
                {
                    // On console, rows map one to one onto dataList. Elsewhere row 0 is the Empty
                    // placeholder and row i shows dataList[i - 1].
                    if (this.gc.consoleVersion)
                    {
                        this.SetupConfigs(item, this.gc.saveConfigs.dataList[i]);
                    }
                    else if (i == 0)
                    {
                        this.SetupConfigs(item, null);
                    }
                    else
                    {
                        this.SetupConfigs(item, this.gc.saveConfigs.dataList[i - 1]);
                    }
                    continue;
                }
                else
                if (text2 == "TraitConfigs")
                {
                    if (this.gc.consoleVersion)
                    {
                        this.SetupConfigs(item, this.gc.saveConfigs.dataList[i]);
                    }
                    else if (i == 0)
                    {
                        this.SetupConfigs(item, null);
                    }
                    else
                    {
                        this.SetupConfigs(item, this.gc.saveConfigs.dataList[i - 1]);
                    }
                    continue;
                }
                else
                if (text2 == "MutatorConfigs")
                {
                    if (this.gc.consoleVersion)
                    {
                        this.SetupConfigs(item, this.gc.saveConfigs.dataList[i]);
                    }
                    else if (i == 0)
                    {
                        this.SetupConfigs(item, null);
                    }
                    else
                    {
                        this.SetupConfigs(item, this.gc.saveConfigs.dataList[i - 1]);
                    }
                    continue;
                }
            }
        }
        // A vote starts when twitchMode is on for a trait, reward or level feeling menu, or when
        // voting is on in session settings together with that menu's own voting flag.
        bool flag = false;
        if (this.gc.twitchMode)
        {
            if (this.menuType == "Traits" || this.menuType == "Rewards" || this.menuType == "LevelFeelings")
            {
                flag = true;
            }
        }
        if ((((this.menuType == "Traits" && this.gc.sessionDataBig.twitchTraits) || (this.menuType == "Rewards" && this.gc.sessionDataBig.twitchRewards) || (this.menuType == "LevelFeelings" && this.gc.sessionDataBig.twitchLevelFeelings)) && this.gc.sessionDataBig.twitchOn) || flag)
        {
            this.twitchCountdownOn = true;
            this.twitchCountdownWasOn = true;
            this.twitchCountdown = 0f;
            // A chat announcement is sent for level feeling and trait votes; reward votes start
            // without one.
            if (this.menuType == "LevelFeelings")
            {
                this.agent.objectMult.SendChatAnnouncement("WaitingForTwitchVoteDisasters", "", "");
            }
            else if (this.menuType == "Traits")
            {
                this.agent.objectMult.SendChatAnnouncement("WaitingForTwitchVoteTraits", "", "");
            }
            // NewVote gets the row count after dropped rows were removed.
            this.gc.twitchFunctions.NewVote(this.numButtons);
        }
        // Unlocks that became available while the rows were set up are saved once, here.
        if (this.needSave)
        {
            this.gc.unlocks.SaveUnlockData(true);
        }
        // Gamepad players start on the first row when there is at least one.
        if (this.agent.controllerType == "Gamepad" && this.buttonsData.Count > 0)
        {
            this.agent.mainGUI.curSelectedChild = 0;
        }
        // The list starts scrolled to the top.
        this.scrollBar.value = 1f;
        if (this.twitchButtonNum > 0)
        {
            // The on-screen prompt lists #1 to #n in yellow with white commas. With three voteable
            // rows it reads #1, #2, #3 followed by an ellipsis.
            Text text5 = this.gc.twitchFunctions.twitchVoteText;
            text5.text = this.gc.nameDB.GetName("TwitchVote", "Interface") + "<color=yellow> ";
            for (int k = 0; k < this.twitchButtonNum; k++)
            {
                Text text6 = this.gc.twitchFunctions.twitchVoteText;
                text6.text = text6.text + "#" + (k + 1).ToString();
                if (k != this.twitchButtonNum - 1)
                {
                    this.gc.twitchFunctions.twitchVoteText.text += "</color><color=white>, </color><color=yellow>";
                }
            }
            this.gc.twitchFunctions.twitchVoteText.text += "</color>...";
            // The chat line starts with the /me command, then lists each option with its vote
            // number and name, separated by bars. In co-op the trait line also names the player.
            string myText = "";
            myText = myText + "/me *** " + this.gc.nameDB.GetName("TwitchVoteChat", "Interface");
            if (this.gc.coopMode || this.gc.fourPlayerMode)
            {
                if (this.menuType == "Traits")
                {
                    myText = myText + " (" + this.gc.nameDB.GetName("PlayerMarker" + this.agent.isPlayer.ToString(), "Interface") + ")";
                }
            }
            myText += ":  ";
            if (this.menuType == "Traits")
            {
                for (int l = 0; l < this.smallTraitList.Count; l++)
                {
                    // Vote numbers are offset by seven per player. Player 2's third choice, for
                    // example, is #10 (3 + 1×7). Up to four players therefore share the numbers
                    // 1–28 without overlap.
                    myText = myText + "#" + (l + 1 + (this.agent.isPlayer - 1) * 7).ToString() + " - " + this.gc.nameDB.GetName(this.smallTraitList[l].unlockName, "StatusEffect");
                    if (l != this.smallTraitList.Count - 1)
                    {
                        myText += " | ";
                    }
                }
            }
            else if (this.menuType == "Rewards")
            {
                for (int m = 0; m < this.smallRewardList.Count; m++)
                {
                    // Reward and level feeling numbers start at 1, with no player offset.
                    myText = myText + "#" + (m + 1).ToString() + " - " + this.gc.nameDB.GetName(this.smallRewardList[m].invItemName, "Item");
                    if (m != this.smallRewardList.Count - 1)
                    {
                        myText += " | ";
                    }
                }
            }
            else if (this.menuType == "LevelFeelings")
            {
                for (int n = 0; n < this.smallLevelFeelingList.Count; n++)
                {
                    myText = myText + "#" + (n + 1).ToString() + " - " + this.gc.nameDB.GetName("LevelFeeling" + this.smallLevelFeelingList[n] + "_Name", "Interface");
                    if (n != this.smallLevelFeelingList.Count - 1)
                    {
                        myText += " | ";
                    }
                }
            }
            myText += " ***";
            this.gc.twitchFunctions.CreateVoteText(myText);
        }
        // Final redraw. refreshing stays set so ShowDetails does not re-centre while the rows
        // appear, and MakeButtonsVisible clears it. The empty catch covers a missing scroller.
        try
        {
            refreshing = true;
            scrollerController.RefreshMenuData(true);
            scrollBar.value = 1;
            if (usingEfficientScroller && this.agent.controllerType == "Gamepad" && this.buttonsData.Count > 0)
            {
                this.agent.mainGUI.curSelectedChild = 0;
            }
        }
        catch { }
    }

    /// <summary>
    /// Finishes an opening over the next two frames. It makes the rows fully visible, redraws them,
    /// resets the scroll, restores the FreeItems position and focuses the first drawn cell for
    /// gamepads. It clears refreshing at the end, which lets ShowDetails re-centre on gamepad focus
    /// again.
    /// </summary>
    public IEnumerator MakeButtonsVisible()
    {
        // This runs before the first yield, so the FreeItems restore is already pending while
        // OpenScrollingMenu builds rows and focus events fire.
        if (this.menuType == "FreeItems")
        {
            setInitialSelectedChildFreeItems = false;
        }
        yield return null;
        foreach (ButtonData item in this.buttonsData)
        {
            item.canvasGroupAlpha = 1;
        }
        try
        {
            scrollerController.RefreshMenuData(true);
        }
        catch { }
        scrollBar.value = 1f;
        // FreeItems returns to the row used last time. Gamepads re-centre on it: with 30 rows, 12
        // on screen and row 20, the value is 1 - 46 / (19 × 46) × (20 - 5) = 1 - 15/19, about
        // 0.21. Mouse users get the saved scroll value back.
        if (this.menuType == "FreeItems")
        {
            this.agent.mainGUI.curSelectedChild = this.curSelectedChildFreeItems;
            if (this.agent.controllerType == "Gamepad")
            {
                this.scrollBar.value = Mathf.Clamp01(1f - this.yOffset / ((this.numButtons - this.numButtonsOnScreen + 1f) * this.yOffset) * ((float)this.curSelectedChildFreeItems - (this.numButtonsOnScreen / 2f - 1f)));
            }
            else
            {
                this.scrollBar.value = this.scrollBarFreeItems;
            }
            this.curSelectedButtonNum = this.curSelectedChildFreeItems;
        }
        // A second frame lets the scroller lay out cells for the new data before a cell is picked.
        yield return null;
        scrollBar.value = 1f;
        // The first cell the scroller currently shows becomes the gamepad selection, with
        // curSelectedChild at 0.
        int startingIndex = scrollerController.myScroller.StartCellViewIndex;
        if (this.agent.controllerType == "Gamepad" && this.buttonsData.Count > 0)
        {
            this.agent.mainGUI.curSelected = scrollerController.myScroller.GetCellViewAtDataIndex(startingIndex).GetComponent<Selectable>();
            this.agent.mainGUI.curSelectedChild = 0;
        }
        // The FreeItems restore is repeated after the reset above, this time also selecting its
        // cell. From here on, ShowDetails may record new FreeItems selections.
        if (this.menuType == "FreeItems")
        {
            this.agent.mainGUI.curSelectedChild = this.curSelectedChildFreeItems;
            if (this.agent.controllerType == "Gamepad")
            {
                this.scrollBar.value = Mathf.Clamp01(1f - this.yOffset / ((this.numButtons - this.numButtonsOnScreen + 1f) * this.yOffset) * ((float)this.curSelectedChildFreeItems - (this.numButtonsOnScreen / 2f - 1f)));
                try
                {
                    this.agent.mainGUI.curSelected = scrollerController.myScroller.GetCellViewAtDataIndex(curSelectedChildFreeItems).GetComponent<Selectable>();
                }
                catch
                {
                    Debug.LogError("FreeItems Selection Error");
                }
            }
            else
            {
                this.scrollBar.value = this.scrollBarFreeItems;
            }
            this.curSelectedButtonNum = this.curSelectedChildFreeItems;
            this.setInitialSelectedChildFreeItems = true;
        }
        refreshing = false;
    }

    /// <summary>
    /// Turns a level into a trait cost. The level picks a tier table: levels 1 to 3 use table 1, 4
    /// to 6 table 2, 7 to 9 table 3, 10 to 12 table 4, and above 12 table 5. RandomSelect then
    /// draws a tier from that table, and FindRealTraitCost converts it. The draw must parse as an
    /// integer, or int.Parse throws.
    /// </summary>
    public int FindTraitTier(int myLevel)
    {
        int num = 1;
        if (myLevel > 12)
        {
            num = 5;
        }
        else if (myLevel > 9)
        {
            num = 4;
        }
        else if (myLevel > 6)
        {
            num = 3;
        }
        else if (myLevel > 3)
        {
            num = 2;
        }
        num = int.Parse(this.gc.rnd.RandomSelect("TraitTier" + num.ToString(), "Others"));
        return this.FindRealTraitCost(num);
    }

    /// <summary>
    /// Maps tiers 1 to 5 to costs 2, 3, 5, 7 and 10, and any other tier to 2. Trait searches
    /// compare the result with each unlock's cost3.
    /// </summary>
    public int FindRealTraitCost(int traitTier)
    {
        int num = 2;
        switch (traitTier)
        {
            case 1:
                num = 2;
                break;
            case 2:
                num = 3;
                break;
            case 3:
                num = 5;
                break;
            case 4:
                num = 7;
                break;
            case 5:
                num = 10;
                break;
        }
        return num;
    }

    /// <summary>
    /// Chooses the trait for one level-up row, or returns null if nothing fits. traitNum is the
    /// slot number from OpenScrollingMenu. The level being spent decides the path: every third
    /// level gives special offers, and other levels give category-based ones. Each path builds a
    /// candidate list, widening its filter in stages until something is found, and then draws from
    /// it, preferring traits not yet shown to this player. The chosen trait's categories and name
    /// are recorded so later rows and level-ups vary.
    /// </summary>
    public Unlock FindTrait(int traitNum)
    {
        Unlock result = null;
        int num = 0;
        int num2 = 0;
        // Refreshes the agent's three category fields before they are copied below.
        this.agent.FindCategories();
        string category = this.agent.category1;
        string text = this.agent.category2;
        string text2 = this.agent.category3;
        // Categories 2 and 3 already used by an earlier row are blanked, so this row leans towards
        // other categories.
        if (this.usedCategory2 == text || this.usedCategory3 == text)
        {
            text = "";
        }
        if (this.usedCategory2 == text2 || this.usedCategory3 == text2)
        {
            text2 = "";
        }
        // The level being spent is the skill level minus unspent levels plus one. Skill level 9
        // with 1 unspent gives 9, a multiple of 3, so this is a special level-up.
        int num3 = this.gc.sessionData.skillLevel[this.agent.isPlayer] - this.agent.skillPoints.levelsGained + 1;
        Debug.Log(string.Concat(new object[]
        {
            "CATEGORIES: ",
            this.agent,
            "(",
            num3,
            ") - ",
            category,
            " - ",
            text,
            " - ",
            text2
        }));
        bool flag = false;
        if (num3 % 3 == 0)
        {
            flag = true;
        }
        int traitCost = 0;
        if (flag)
        {
            // Stat candidates: each stat below 3 joins the list unless a trait or challenge
            // checked here blocks it. None join while the agent holds a Rechargeable trait.
            List<string> list = new List<string>();
            if (!this.agent.statusEffects.hasTrait("Rechargeable") && !this.agent.statusEffects.hasTrait("Rechargeable2"))
            {
                if (this.agent.accuracyStatMod < 3 && !this.gc.challenges.Contains("NoGuns") && !this.agent.statusEffects.hasTrait("CantUseWeapons") && !this.agent.statusEffects.hasTrait("CantUseWeapons2") && !this.agent.statusEffects.hasTrait("CantUseGuns") && !this.agent.statusEffects.hasTrait("CantAttack") && !this.agent.statusEffects.hasTrait("AttacksOneDamage"))
                {
                    list.Add("AccuracyTrait");
                }
                if (this.agent.strengthStatMod < 3 && !this.agent.statusEffects.hasTrait("CantAttack") && !this.agent.statusEffects.hasTrait("AttacksOneDamage"))
                {
                    list.Add("StrengthTrait");
                }
                if (this.agent.enduranceStatMod < 3)
                {
                    list.Add("EnduranceTrait");
                }
                if (this.agent.speedStatMod < 3 && !this.agent.statusEffects.hasTrait("RollerSkates") && !this.agent.statusEffects.hasTrait("RollerSkates2") && !this.agent.statusEffects.hasTrait("BigCollider"))
                {
                    list.Add("SpeedTrait");
                }
            }
            Debug.Log("TRAITNUM (Special): " + traitNum);
            // Special row 0, when the agent has a special ability and NewCharacterEveryLevel is
            // off, looks for traits tied to that ability or led to by the agent's traits, items or
            // big quest.
            if (traitNum == 0)
            {
                if (this.agent.specialAbility != "" && this.agent.specialAbility != null && !this.gc.challenges.Contains("NewCharacterEveryLevel"))
                {
                    string text3 = this.agent.specialAbility;
                    bool flag2 = false;
                    List<Unlock> list2 = new List<Unlock>();
                    // Two tries, each at a level-based cost. An unlock is taken if its first
                    // special ability is the agent's and superSpecialAbility is off, or if a
                    // leading trait, item or big quest of the agent points to it. One unlock can
                    // be added more than once, which raises its chance in the final draw.
                    do
                    {
                        list2.Clear();
                        traitCost = 0;
                        traitCost = this.FindTraitTier(num3);
                        for (int i = 0; i < this.gc.sessionDataBig.unlocks.Count; i++)
                        {
                            Unlock unlock = this.gc.sessionDataBig.unlocks[i];
                            if (unlock.specialAbilities.Count != 0 && unlock.cost3 == traitCost && unlock.specialAbilities[0] == text3 && !this.agent.oma.superSpecialAbility && this.TraitOK(unlock) && this.CanHaveSpecialAbility(unlock))
                            {
                                list2.Add(unlock);
                                flag2 = true;
                            }
                            if (unlock.leadingTraits.Count > 0 && unlock.cost3 == traitCost)
                            {
                                for (int j = 0; j < unlock.leadingTraits.Count; j++)
                                {
                                    string id = unlock.leadingTraits[j];
                                    if (this.agent.statusEffects.hasTrait(id) && !this.agent.oma.superSpecialAbility && this.TraitOK(unlock))
                                    {
                                        list2.Add(unlock);
                                        flag2 = true;
                                    }
                                    else if (this.agent.inventory.HasItem(id) && !this.agent.oma.superSpecialAbility && this.TraitOK(unlock))
                                    {
                                        list2.Add(unlock);
                                        flag2 = true;
                                    }
                                }
                            }
                            if (unlock.leadingItems.Count > 0 && unlock.cost3 == traitCost)
                            {
                                for (int k = 0; k < unlock.leadingItems.Count; k++)
                                {
                                    string id2 = unlock.leadingItems[k];
                                    if (this.agent.inventory.HasItem(id2) && !this.agent.oma.superSpecialAbility && this.TraitOK(unlock))
                                    {
                                        list2.Add(unlock);
                                        flag2 = true;
                                    }
                                }
                            }
                            if (unlock.leadingBigQuests.Count > 0 && unlock.cost3 == traitCost)
                            {
                                for (int l = 0; l < unlock.leadingBigQuests.Count; l++)
                                {
                                    string id3 = unlock.leadingBigQuests[l];
                                    if (this.agent.bigQuest == id3 && !this.agent.oma.superSpecialAbility && this.TraitOK(unlock))
                                    {
                                        list2.Add(unlock);
                                        flag2 = true;
                                    }
                                }
                            }
                        }
                        num2++;
                    }
                    while (num2 < 2 && list2.Count == 0);
                    // With no linked trait found, one time in three the row offers the upgrade of
                    // a trait the agent already holds.
                    bool flag3 = false;
                    if (list2.Count == 0)
                    {
                        if (this.gc.percentChance(33))
                        {
                            num2 = 0;
                            do
                            {
                                list2.Clear();
                                traitCost = 0;
                                if (num2 < 10)
                                {
                                    traitCost = this.FindRealTraitCost(int.Parse(this.gc.rnd.RandomSelect("TraitTierSpecial", "Others")));
                                }
                                else
                                {
                                    traitCost = this.FindTraitTier(num3);
                                }
                                for (int m = 0; m < this.agent.statusEffects.TraitList.Count; m++)
                                {
                                    Unlock unlock2 = this.gc.unlocks.GetUnlock(this.agent.statusEffects.TraitList[m].traitName, "Trait");
                                    if (unlock2 != null && unlock2.specialAbilities.Count == 0 && unlock2.upgrade != "" && unlock2.upgrade != null)
                                    {
                                        Unlock unlock3 = this.gc.unlocks.GetUnlock(unlock2.upgrade, "Trait");
                                        if (unlock3 != null && this.TraitOK(unlock3))
                                        {
                                            list2.Add(unlock3);
                                            flag3 = true;
                                        }
                                    }
                                }
                                num2++;
                            }
                            while (num2 < 500 && list2.Count == 0);
                        }
                    }
                    // A random stat trait is drawn whenever stat candidates exist, but it becomes
                    // the offer only when nothing else was found.
                    string ability1 = "";
                    bool flag4 = false;
                    if (list.Count > 0)
                    {
                        ability1 = list[UnityEngine.Random.Range(0, list.Count)];
                        if (list2.Count == 0)
                        {
                            for (int n = 0; n < this.gc.sessionDataBig.unlocks.Count; n++)
                            {
                                Unlock unlock4 = this.gc.sessionDataBig.unlocks[n];
                                if (unlock4.unlockName == ability1)
                                {
                                    list2.Add(unlock4);
                                    flag4 = true;
                                    break;
                                }
                            }
                        }
                    }
                    // Next fallback: normal traits costing at most a drawn cost and matching any
                    // of the agent's categories. The first ten tries draw the cost from the
                    // TraitTierSpecial table, and later tries use the level tier.
                    if (list2.Count == 0)
                    {
                        num2 = 0;
                        do
                        {
                            list2.Clear();
                            traitCost = 0;
                            if (num2 < 10)
                            {
                                traitCost = this.FindRealTraitCost(int.Parse(this.gc.rnd.RandomSelect("TraitTierSpecial", "Others")));
                            }
                            else
                            {
                                traitCost = this.FindTraitTier(num3);
                            }
                            for (int num4 = 0; num4 < this.gc.sessionDataBig.traitUnlocks.Count; num4++)
                            {
                                Unlock unlock5 = this.gc.sessionDataBig.traitUnlocks[num4];
                                if (unlock5.specialAbilities.Count == 0 && unlock5.cost3 <= traitCost && this.TraitOK(unlock5) && !unlock5.isUpgrade && (unlock5.categories.Contains(category) || unlock5.categories.Contains(text) || unlock5.categories.Contains(text2)))
                                {
                                    list2.Add(unlock5);
                                }
                            }
                            num2++;
                        }
                        while (num2 < 500 && list2.Count == 0);
                    }
                    // If fewer than three candidates came only from the category search, the list
                    // is rebuilt from all normal traits at one exact cost. num2 is not reset, so
                    // this stage only gets the tries left over from earlier stages, though
                    // do-while always runs at least once.
                    if (list2.Count < 3 && !flag4 && !flag2 && !flag3)
                    {
                        do
                        {
                            list2.Clear();
                            traitCost = 0;
                            if (num2 < 10)
                            {
                                traitCost = this.FindRealTraitCost(int.Parse(this.gc.rnd.RandomSelect("TraitTierSpecial", "Others")));
                            }
                            else
                            {
                                traitCost = this.FindTraitTier(num3);
                            }
                            for (int num5 = 0; num5 < this.gc.sessionDataBig.traitUnlocks.Count; num5++)
                            {
                                Unlock unlock6 = this.gc.sessionDataBig.traitUnlocks[num5];
                                if (unlock6.specialAbilities.Count == 0 && unlock6.cost3 == traitCost && this.TraitOK(unlock6) && !unlock6.isUpgrade)
                                {
                                    list2.Add(unlock6);
                                }
                            }
                            num2++;
                        }
                        while (num2 < 500 && list2.Count == 0);
                    }
                    // Next, any normal trait at a fresh level-based cost; after that, any normal
                    // trait at all.
                    if (list2.Count == 0)
                    {
                        do
                        {
                            list2.Clear();
                            traitCost = this.FindTraitTier(num3);
                            for (int num6 = 0; num6 < this.gc.sessionDataBig.traitUnlocks.Count; num6++)
                            {
                                Unlock unlock7 = this.gc.sessionDataBig.traitUnlocks[num6];
                                if (unlock7.specialAbilities.Count == 0 && unlock7.cost3 == traitCost && this.TraitOK(unlock7) && !unlock7.isUpgrade)
                                {
                                    list2.Add(unlock7);
                                }
                            }
                            num2++;
                        }
                        while (num2 < 500 && list2.Count == 0);
                    }
                    if (list2.Count == 0)
                    {
                        do
                        {
                            list2.Clear();
                            for (int num7 = 0; num7 < this.gc.sessionDataBig.traitUnlocks.Count; num7++)
                            {
                                Unlock unlock8 = this.gc.sessionDataBig.traitUnlocks[num7];
                                if (unlock8.specialAbilities.Count == 0 && this.TraitOK(unlock8) && !unlock8.isUpgrade)
                                {
                                    list2.Add(unlock8);
                                }
                            }
                            num2++;
                        }
                        while (num2 < 500 && list2.Count == 0);
                    }
                    // Final draw: up to 500 random picks from the candidates. For the first 29
                    // picks, a trait already shown to this player is skipped; from pick 30, any
                    // trait that passes TraitOK is accepted. Reaching 500 picks gives null.
                    if (list2.Count > 0)
                    {
                        do
                        {
                            result = list2[UnityEngine.Random.Range(0, list2.Count)];
                            num++;
                            if (this.TraitOK(result) && (num >= 30 || !this.gc.sessionData.shownTraits[this.agent.isPlayer].Contains(result.unlockName)))
                            {
                                break;
                            }
                        }
                        while (num < 500);
                        if (num >= 500)
                        {
                            Debug.Log("1: tries >= 500: " + result.unlockName);
                            result = null;
                        }
                    }
                    if (result != null)
                    {
                        Debug.Log("1: " + result.unlockName);
                        // Offering the drawn stat trait sets usedAttribute, so row 1 skips its own
                        // stat offer.
                        if (result.unlockName == ability1)
                        {
                            this.usedAttribute = true;
                        }
                    }
                    else
                    {
                        Debug.Log("1: Trait null " + traitCost);
                    }
                }
                else
                {
                    // Special row 0 without a usable special ability goes through the same stages
                    // without the linked-trait search, and its category stage needs an exact cost
                    // match.
                    List<Unlock> list3 = new List<Unlock>();
                    bool flag5 = false;
                    if (this.gc.percentChance(33))
                    {
                        num2 = 0;
                        do
                        {
                            list3.Clear();
                            traitCost = 0;
                            if (num2 < 10)
                            {
                                traitCost = this.FindRealTraitCost(int.Parse(this.gc.rnd.RandomSelect("TraitTierSpecial", "Others")));
                            }
                            else
                            {
                                traitCost = this.FindTraitTier(num3);
                            }
                            for (int num8 = 0; num8 < this.agent.statusEffects.TraitList.Count; num8++)
                            {
                                Unlock unlock9 = this.gc.unlocks.GetUnlock(this.agent.statusEffects.TraitList[num8].traitName, "Trait");
                                if (unlock9 != null && unlock9.specialAbilities.Count == 0 && unlock9.upgrade != "" && unlock9.upgrade != null)
                                {
                                    Unlock unlock10 = this.gc.unlocks.GetUnlock(unlock9.upgrade, "Trait");
                                    if (unlock10 != null && this.TraitOK(unlock10))
                                    {
                                        list3.Add(unlock10);
                                        flag5 = true;
                                    }
                                }
                            }
                            num2++;
                        }
                        while (num2 < 500 && list3.Count == 0);
                    }
                    string ability2 = "";
                    bool flag6 = false;
                    if (list.Count > 0)
                    {
                        ability2 = list[UnityEngine.Random.Range(0, list.Count)];
                        if (list3.Count == 0)
                        {
                            for (int num9 = 0; num9 < this.gc.sessionDataBig.unlocks.Count; num9++)
                            {
                                Unlock unlock11 = this.gc.sessionDataBig.unlocks[num9];
                                if (unlock11.unlockName == ability2)
                                {
                                    list3.Add(unlock11);
                                    flag6 = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (list3.Count == 0)
                    {
                        do
                        {
                            list3.Clear();
                            traitCost = 0;
                            if (num2 < 10)
                            {
                                traitCost = this.FindRealTraitCost(int.Parse(this.gc.rnd.RandomSelect("TraitTierSpecial", "Others")));
                            }
                            else
                            {
                                traitCost = this.FindTraitTier(num3);
                            }
                            for (int num10 = 0; num10 < this.gc.sessionDataBig.traitUnlocks.Count; num10++)
                            {
                                Unlock unlock12 = this.gc.sessionDataBig.traitUnlocks[num10];
                                if (unlock12.specialAbilities.Count == 0 && unlock12.cost3 == traitCost && this.TraitOK(unlock12) && !unlock12.isUpgrade && (unlock12.categories.Contains(category) || unlock12.categories.Contains(text) || unlock12.categories.Contains(text2)))
                                {
                                    list3.Add(unlock12);
                                }
                            }
                            num2++;
                        }
                        while (num2 < 500 && list3.Count == 0);
                    }
                    if (list3.Count < 3 && !flag6 && !flag5)
                    {
                        do
                        {
                            list3.Clear();
                            traitCost = 0;
                            if (num2 < 10)
                            {
                                traitCost = this.FindRealTraitCost(int.Parse(this.gc.rnd.RandomSelect("TraitTierSpecial", "Others")));
                            }
                            else
                            {
                                traitCost = this.FindTraitTier(num3);
                            }
                            for (int num11 = 0; num11 < this.gc.sessionDataBig.traitUnlocks.Count; num11++)
                            {
                                Unlock unlock13 = this.gc.sessionDataBig.traitUnlocks[num11];
                                if (unlock13.specialAbilities.Count == 0 && unlock13.cost3 == traitCost && this.TraitOK(unlock13) && !unlock13.isUpgrade)
                                {
                                    list3.Add(unlock13);
                                }
                            }
                            num2++;
                        }
                        while (num2 < 500 && list3.Count == 0);
                    }
                    if (list3.Count == 0)
                    {
                        do
                        {
                            list3.Clear();
                            traitCost = this.FindTraitTier(num3);
                            for (int num12 = 0; num12 < this.gc.sessionDataBig.traitUnlocks.Count; num12++)
                            {
                                Unlock unlock14 = this.gc.sessionDataBig.traitUnlocks[num12];
                                if (unlock14.specialAbilities.Count == 0 && unlock14.cost3 == traitCost && this.TraitOK(unlock14) && !unlock14.isUpgrade)
                                {
                                    list3.Add(unlock14);
                                }
                            }
                            num2++;
                        }
                        while (num2 < 500 && list3.Count == 0);
                    }
                    if (list3.Count == 0)
                    {
                        do
                        {
                            list3.Clear();
                            for (int num13 = 0; num13 < this.gc.sessionDataBig.traitUnlocks.Count; num13++)
                            {
                                Unlock unlock15 = this.gc.sessionDataBig.traitUnlocks[num13];
                                if (unlock15.specialAbilities.Count == 0 && this.TraitOK(unlock15) && !unlock15.isUpgrade)
                                {
                                    list3.Add(unlock15);
                                }
                            }
                            num2++;
                        }
                        while (num2 < 500 && list3.Count == 0);
                    }
                    if (list3.Count > 0)
                    {
                        do
                        {
                            result = list3[UnityEngine.Random.Range(0, list3.Count)];
                            num++;
                            if (this.TraitOK(result) && (num >= 30 || !this.gc.sessionData.shownTraits[this.agent.isPlayer].Contains(result.unlockName)))
                            {
                                break;
                            }
                        }
                        while (num < 500);
                        if (num >= 500)
                        {
                            Debug.Log("2: tries >= 500: " + result.unlockName);
                            result = null;
                        }
                    }
                    if (result != null)
                    {
                        Debug.Log("2: " + result.unlockName);
                        if (result.unlockName == ability2)
                        {
                            this.usedAttribute = true;
                        }
                    }
                    else
                    {
                        Debug.Log("2: Trait null " + traitCost);
                    }
                }
            }
            else if (traitNum == 1 && list.Count > 0 && !this.usedAttribute)
            {
                // Special row 1 offers a random stat trait unless one was already offered. It is
                // taken straight from the unlocks list, without TraitOK.
                string unlockName = list[UnityEngine.Random.Range(0, list.Count)];
                for (int num14 = 0; num14 < this.gc.sessionDataBig.unlocks.Count; num14++)
                {
                    Unlock unlock16 = this.gc.sessionDataBig.unlocks[num14];
                    if (unlock16.unlockName == unlockName)
                    {
                        result = unlock16;
                        break;
                    }
                }
                if (result != null)
                {
                    Debug.Log("3: " + result.unlockName);
                }
                else
                {
                    Debug.Log("3: Trait null " + traitCost);
                }
            }
            else
            {
                // Other special rows take any normal trait at a drawn cost, falling back to any
                // normal trait.
                List<Unlock> list4 = new List<Unlock>();
                num2 = 0;
                do
                {
                    list4.Clear();
                    traitCost = 0;
                    if (num2 < 10)
                    {
                        traitCost = this.FindRealTraitCost(int.Parse(this.gc.rnd.RandomSelect("TraitTierSpecial", "Others")));
                    }
                    else
                    {
                        traitCost = this.FindTraitTier(num3);
                    }
                    for (int num15 = 0; num15 < this.gc.sessionDataBig.traitUnlocks.Count; num15++)
                    {
                        Unlock unlock17 = this.gc.sessionDataBig.traitUnlocks[num15];
                        if (unlock17.specialAbilities.Count == 0 && unlock17.cost3 == traitCost && this.TraitOK(unlock17) && !unlock17.isUpgrade)
                        {
                            list4.Add(unlock17);
                        }
                    }
                    num2++;
                }
                while (num2 < 500 && list4.Count == 0);
                if (list4.Count == 0)
                {
                    do
                    {
                        list4.Clear();
                        for (int num16 = 0; num16 < this.gc.sessionDataBig.traitUnlocks.Count; num16++)
                        {
                            Unlock unlock18 = this.gc.sessionDataBig.traitUnlocks[num16];
                            if (unlock18.specialAbilities.Count == 0 && this.TraitOK(unlock18) && !unlock18.isUpgrade)
                            {
                                list4.Add(unlock18);
                            }
                        }
                        num2++;
                    }
                    while (num2 < 500 && list4.Count == 0);
                }
                if (list4.Count > 0)
                {
                    do
                    {
                        result = list4[UnityEngine.Random.Range(0, list4.Count)];
                        num++;
                        if (this.TraitOK(result) && (num >= 30 || !this.gc.sessionData.shownTraits[this.agent.isPlayer].Contains(result.unlockName)))
                        {
                            break;
                        }
                    }
                    while (num < 500);
                    if (num >= 500)
                    {
                        Debug.Log("4: tries >= 500: " + result.unlockName);
                        result = null;
                    }
                }
                if (result != null)
                {
                    Debug.Log("4: " + result.unlockName);
                }
                else
                {
                    Debug.Log("4: Trait null " + traitCost);
                }
            }
        }
        else
        {
            // Normal level-ups. Row 0 draws from the agent's first two categories at a level-based
            // cost. With fewer than three matches it widens to all normal traits at a cost, and
            // then to all normal traits.
            Debug.Log("TRAITNUM (Normal): " + traitNum);
            List<Unlock> list5 = new List<Unlock>();
            if (traitNum == 0)
            {
                do
                {
                    list5.Clear();
                    traitCost = this.FindTraitTier(num3);
                    for (int num17 = 0; num17 < this.gc.sessionDataBig.traitUnlocks.Count; num17++)
                    {
                        Unlock unlock19 = this.gc.sessionDataBig.traitUnlocks[num17];
                        if (unlock19.specialAbilities.Count == 0 && unlock19.cost3 == traitCost && this.TraitOK(unlock19) && !unlock19.isUpgrade && (unlock19.categories.Contains(category) || unlock19.categories.Contains(text)))
                        {
                            list5.Add(unlock19);
                        }
                    }
                    num2++;
                }
                while (num2 < 500 && list5.Count == 0);
                if (list5.Count < 3)
                {
                    do
                    {
                        list5.Clear();
                        traitCost = this.FindTraitTier(num3);
                        for (int num18 = 0; num18 < this.gc.sessionDataBig.traitUnlocks.Count; num18++)
                        {
                            Unlock unlock20 = this.gc.sessionDataBig.traitUnlocks[num18];
                            if (unlock20.specialAbilities.Count == 0 && unlock20.cost3 == traitCost && this.TraitOK(unlock20) && !unlock20.isUpgrade)
                            {
                                list5.Add(unlock20);
                            }
                        }
                        num2++;
                    }
                    while (num2 < 500 && list5.Count == 0);
                }
                if (list5.Count == 0)
                {
                    do
                    {
                        list5.Clear();
                        for (int num19 = 0; num19 < this.gc.sessionDataBig.traitUnlocks.Count; num19++)
                        {
                            Unlock unlock21 = this.gc.sessionDataBig.traitUnlocks[num19];
                            if (unlock21.specialAbilities.Count == 0 && this.TraitOK(unlock21) && !unlock21.isUpgrade)
                            {
                                list5.Add(unlock21);
                            }
                        }
                        num2++;
                    }
                    while (num2 < 500 && list5.Count == 0);
                }
                if (list5.Count > 0)
                {
                    do
                    {
                        result = list5[UnityEngine.Random.Range(0, list5.Count)];
                        num++;
                        if (this.TraitOK(result) && (num >= 30 || !this.gc.sessionData.shownTraits[this.agent.isPlayer].Contains(result.unlockName)))
                        {
                            break;
                        }
                    }
                    while (num < 500);
                    if (num >= 500)
                    {
                        Debug.Log("5: tries >= 500: " + result.unlockName);
                        result = null;
                    }
                }
                if (result != null)
                {
                    Debug.Log("5: " + result.unlockName);
                }
                else
                {
                    Debug.Log("5: Trait null");
                }
            }
            else if (traitNum == 1)
            {
                // Row 1 uses all three categories and widens the same way when they give nothing.
                do
                {
                    list5.Clear();
                    traitCost = this.FindTraitTier(num3);
                    for (int num20 = 0; num20 < this.gc.sessionDataBig.traitUnlocks.Count; num20++)
                    {
                        Unlock unlock22 = this.gc.sessionDataBig.traitUnlocks[num20];
                        if (unlock22.specialAbilities.Count == 0 && unlock22.cost3 == traitCost && this.TraitOK(unlock22) && !unlock22.isUpgrade && (unlock22.categories.Contains(category) || unlock22.categories.Contains(text) || unlock22.categories.Contains(text2)))
                        {
                            list5.Add(unlock22);
                        }
                    }
                    num2++;
                }
                while (num2 < 500 && list5.Count == 0);
                if (list5.Count == 0)
                {
                    do
                    {
                        list5.Clear();
                        traitCost = this.FindTraitTier(num3);
                        for (int num21 = 0; num21 < this.gc.sessionDataBig.traitUnlocks.Count; num21++)
                        {
                            Unlock unlock23 = this.gc.sessionDataBig.traitUnlocks[num21];
                            if (unlock23.specialAbilities.Count == 0 && unlock23.cost3 == traitCost && this.TraitOK(unlock23) && !unlock23.isUpgrade)
                            {
                                list5.Add(unlock23);
                            }
                        }
                        num2++;
                    }
                    while (num2 < 500 && list5.Count == 0);
                }
                if (list5.Count == 0)
                {
                    do
                    {
                        list5.Clear();
                        for (int num22 = 0; num22 < this.gc.sessionDataBig.traitUnlocks.Count; num22++)
                        {
                            Unlock unlock24 = this.gc.sessionDataBig.traitUnlocks[num22];
                            if (unlock24.specialAbilities.Count == 0 && this.TraitOK(unlock24) && !unlock24.isUpgrade)
                            {
                                list5.Add(unlock24);
                            }
                        }
                        num2++;
                    }
                    while (num2 < 500 && list5.Count == 0);
                }
                if (list5.Count > 0)
                {
                    do
                    {
                        result = list5[UnityEngine.Random.Range(0, list5.Count)];
                        num++;
                        if (this.TraitOK(result) && (num >= 30 || !this.gc.sessionData.shownTraits[this.agent.isPlayer].Contains(result.unlockName)))
                        {
                            break;
                        }
                    }
                    while (num < 500);
                    if (num >= 500)
                    {
                        Debug.Log("6: tries >= 500: " + result.unlockName);
                        result = null;
                    }
                }
                if (result != null)
                {
                    Debug.Log("6: " + result.unlockName);
                }
                else
                {
                    Debug.Log("6: Trait null " + traitCost);
                }
            }
            else
            {
                // Later rows first take the first queued new trait that the agent lacks and may
                // have. A queued trait marked notActive is removed from the queue without being
                // offered, and the queue search stops there.
                bool flag7 = false;
                if (this.gc.sessionDataBig.newTraitQueue.Count > 0)
                {
                    for (int num23 = 0; num23 < this.gc.sessionDataBig.newTraitQueue.Count; num23++)
                    {
                        Unlock unlock25 = this.gc.unlocks.GetUnlock(this.gc.sessionDataBig.newTraitQueue[num23], "Trait");
                        if (!this.agent.statusEffects.hasTrait(unlock25.unlockName) && this.CanHaveTrait(unlock25))
                        {
                            if (unlock25.notActive)
                            {
                                this.gc.sessionDataBig.newTraitQueue.RemoveAt(num23);
                                break;
                            }
                            result = unlock25;
                            this.gc.sessionDataBig.newTraitQueue.RemoveAt(num23);
                            flag7 = true;
                            break;
                        }
                    }
                    // The queued pick is dropped if TraitOK rejects it, for example because
                    // another row already shows it.
                    if (result != null && !this.TraitOK(result))
                    {
                        result = null;
                        flag7 = false;
                    }
                    if (result != null)
                    {
                        Debug.Log("7: " + result.unlockName);
                    }
                    else
                    {
                        Debug.Log("7: Trait null " + traitCost);
                    }
                }
                // Otherwise the row draws traits outside all three agent categories, so it differs
                // from the category-based rows.
                if (!flag7)
                {
                    do
                    {
                        list5.Clear();
                        traitCost = this.FindTraitTier(num3);
                        for (int num24 = 0; num24 < this.gc.sessionDataBig.traitUnlocks.Count; num24++)
                        {
                            Unlock unlock26 = this.gc.sessionDataBig.traitUnlocks[num24];
                            if (unlock26.specialAbilities.Count == 0 && unlock26.cost3 == traitCost && this.TraitOK(unlock26) && !unlock26.isUpgrade && !unlock26.categories.Contains(category) && !unlock26.categories.Contains(text) && !unlock26.categories.Contains(text2))
                            {
                                list5.Add(unlock26);
                            }
                        }
                        num2++;
                    }
                    while (num2 < 500 && list5.Count == 0);
                    if (list5.Count == 0)
                    {
                        do
                        {
                            list5.Clear();
                            traitCost = this.FindTraitTier(num3);
                            for (int num25 = 0; num25 < this.gc.sessionDataBig.traitUnlocks.Count; num25++)
                            {
                                Unlock unlock27 = this.gc.sessionDataBig.traitUnlocks[num25];
                                if (unlock27.specialAbilities.Count == 0 && this.TraitOK(unlock27) && !unlock27.isUpgrade && !unlock27.categories.Contains(category) && !unlock27.categories.Contains(text) && !unlock27.categories.Contains(text2))
                                {
                                    list5.Add(unlock27);
                                }
                            }
                            num2++;
                        }
                        while (num2 < 500 && list5.Count == 0);
                    }
                    if (list5.Count > 0)
                    {
                        do
                        {
                            result = list5[UnityEngine.Random.Range(0, list5.Count)];
                            num++;
                            if (this.TraitOK(result) && (num >= 30 || !this.gc.sessionData.shownTraits[this.agent.isPlayer].Contains(result.unlockName)))
                            {
                                break;
                            }
                        }
                        while (num < 500);
                        if (num >= 500)
                        {
                            Debug.Log("8: tries >= 500: " + result.unlockName);
                            result = null;
                        }
                    }
                    if (result != null)
                    {
                        Debug.Log("8: " + result.unlockName);
                    }
                    else
                    {
                        Debug.Log("8: Trait null " + traitCost);
                    }
                }
            }
        }
        // Records which of the agent's second and third categories this pick covered. The pick is
        // also added to the player's shown traits unless it is a stat trait, so stat traits never
        // count as already shown.
        if (result != null)
        {
            if (result.categories.Contains(text))
            {
                this.usedCategory2 = text;
            }
            if (result.categories.Contains(text2))
            {
                this.usedCategory3 = text2;
            }
            if (result.unlockName != "AccuracyTrait" && result.unlockName != "SpeedTrait" && result.unlockName != "EnduranceTrait" && result.unlockName != "StrengthTrait" && !this.gc.sessionData.shownTraits[this.agent.isPlayer].Contains(result.unlockName))
            {
                this.gc.sessionData.shownTraits[this.agent.isPlayer].Add(result.unlockName);
            }
        }
        return result;
    }

    /// <summary>
    /// Filter shared by the trait searches. A trait is refused if another row already offers it, if
    /// the agent holds it, or if the agent holds its upgrade. In custom campaigns, after level
    /// editing, in daily runs and under SpeedRun2, unlock state is ignored and CanHaveTrait
    /// decides. Otherwise the trait must also be unlocked, in the pool and pass CanHaveTrait, and
    /// an unlock flagged unavailable passes both of those tests through that flag.
    /// </summary>
    public bool TraitOK(Unlock myTrait)
    {
        bool flag = false;
        for (int i = 0; i < this.smallTraitList.Count; i++)
        {
            if (this.smallTraitList[i].unlockName == myTrait.unlockName)
            {
                flag = true;
            }
        }
        if (this.gc.customCampaign || this.gc.wasLevelEditing || this.gc.sessionDataBig.dailyRun || this.gc.challenges.Contains("SpeedRun2"))
        {
            if (!flag && !this.agent.statusEffects.hasTrait(myTrait.unlockName) && this.CanHaveTrait(myTrait) && !this.agent.statusEffects.hasTrait(myTrait.upgrade))
            {
                return true;
            }
            return false;
        }
        else
        {
            if (!flag && !this.agent.statusEffects.hasTrait(myTrait.unlockName) && (myTrait.unlocked || myTrait.unavailable) && !myTrait.notActive && (this.CanHaveTrait(myTrait) || myTrait.unavailable) && !this.agent.statusEffects.hasTrait(myTrait.upgrade))
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Sets a challenge row's label and look: red and flagged when locked, the selected sprite when
    /// the challenge is active in gc.challenges, and plain otherwise. PushedButton and
    /// UpdateOtherVisibleMenus call it again to redraw after toggles.
    /// </summary>
    public void SetupChallenges(ButtonData myButtonData, Unlock myUnlock)
    {
        myButtonData.scrollingButtonType = myUnlock.unlockName;
        myButtonData.buttonText = this.gc.unlocks.GetChallengeName(myUnlock.unlockName);
        myButtonData.scrollingButtonUnlock = myUnlock;
        if (!myUnlock.unlocked)
        {
            myButtonData.scrollingHighlighted3 = true;
            myButtonData.highlightedSprite = this.solidObjectButtonRed;
            myButtonData.interactable = true;
        }
        else if (this.gc.challenges.Contains(myButtonData.scrollingButtonType))
        {
            myButtonData.scrollingHighlighted = true;
            myButtonData.highlightedSprite = this.solidObjectButtonSelected;
        }
        else
        {
            myButtonData.scrollingHighlighted = false;
            myButtonData.scrollingHighlighted2 = false;
            myButtonData.scrollingHighlighted3 = false;
            myButtonData.scrollingHighlighted4 = false;
            myButtonData.highlightedSprite = this.solidObjectButton;
            myButtonData.interactable = true;
        }
    }

    /// <summary>
    /// Sets an item unlock row to one of three states. Hidden, while a prerequisite item is still
    /// locked, shows ????? in red. For sale shows the name and price with the locked sprite, so a
    /// cost of 8 appears after the name as $8. Owned shows the name only, with highlight 4 when the
    /// item is out of the pool. Passing the prerequisite check marks the unlock available and asks
    /// for a save.
    /// </summary>
    public void SetupItemUnlocks(ButtonData myButtonData, Unlock myUnlock)
    {
        myButtonData.scrollingButtonType = myUnlock.unlockName;
        bool flag = true;
        if (!myUnlock.nowAvailable)
        {
            // Every prerequisite must be unlocked, and an empty prerequisite list passes.
            foreach (string id in myUnlock.prerequisites)
            {
                if (!this.gc.unlocks.IsUnlocked(id, "Item"))
                {
                    flag = false;
                }
            }
            if (flag)
            {
                myUnlock.nowAvailable = true;
                this.needSave = true;
            }
        }
        if (!flag)
        {
            myButtonData.buttonText = "?????";
            myButtonData.scrollingHighlighted3 = true;
            myButtonData.highlightedSprite = this.solidObjectButtonRed;
            myButtonData.interactable = true;
        }
        else if (!myUnlock.unlocked)
        {
            myButtonData.buttonText = this.gc.nameDB.GetName(myUnlock.unlockName, "Item") + " - $" + myUnlock.cost.ToString();
            myButtonData.scrollingHighlighted2 = true;
            myButtonData.scrollingHighlighted3 = false;
            myButtonData.scrollingHighlighted4 = false;
            myButtonData.highlightedSprite = this.solidObjectButtonLocked;
            myButtonData.interactable = true;
        }
        else
        {
            myButtonData.buttonText = this.gc.nameDB.GetName(myUnlock.unlockName, "Item");
            myButtonData.scrollingHighlighted2 = false;
            myButtonData.scrollingHighlighted3 = false;
            if (myUnlock.notActive)
            {
                myButtonData.scrollingHighlighted4 = true;
            }
            else
            {
                myButtonData.scrollingHighlighted4 = false;
            }
            myButtonData.highlightedSprite = this.solidObjectButton;
            myButtonData.interactable = true;
        }
        myButtonData.scrollingButtonUnlock = myUnlock;
    }

    /// <summary>
    /// Works like the item shop rows, except that a known item not yet unlocked shows its name in
    /// red with no price, because PushedButton hands out unlocked items only.
    /// </summary>
    public void SetupFreeItems(ButtonData myButtonData, Unlock myUnlock)
    {
        myButtonData.scrollingButtonType = myUnlock.unlockName;
        bool flag = true;
        if (!myUnlock.nowAvailable)
        {
            foreach (string id in myUnlock.prerequisites)
            {
                if (!this.gc.unlocks.IsUnlocked(id, "Item"))
                {
                    flag = false;
                }
            }
            if (flag)
            {
                myUnlock.nowAvailable = true;
                this.needSave = true;
            }
        }
        if (!flag)
        {
            myButtonData.buttonText = "?????";
            myButtonData.scrollingHighlighted3 = true;
            myButtonData.highlightedSprite = this.solidObjectButtonRed;
            myButtonData.interactable = true;
        }
        else if (!myUnlock.unlocked)
        {
            myButtonData.buttonText = this.gc.nameDB.GetName(myUnlock.unlockName, "Item");
            myButtonData.scrollingHighlighted3 = true;
            myButtonData.highlightedSprite = this.solidObjectButtonRed;
            myButtonData.interactable = true;
        }
        else
        {
            myButtonData.buttonText = this.gc.nameDB.GetName(myUnlock.unlockName, "Item");
            myButtonData.scrollingHighlighted2 = false;
            myButtonData.scrollingHighlighted3 = false;
            myButtonData.scrollingHighlighted4 = false;
            myButtonData.highlightedSprite = this.solidObjectButton;
            myButtonData.interactable = true;
        }
        myButtonData.scrollingButtonUnlock = myUnlock;
    }

    /// <summary>
    /// Uses a saved custom character's own name when the slot has one, and the agent type's name
    /// otherwise. The row carries the agent name for ShowDetails.
    /// </summary>
    public void SetupCharacterSelect(ButtonData myButtonData, string agentName)
    {
        myButtonData.scrollingButtonType = agentName;
        SaveCharacterData customCharacter = this.gc.mainGUI.characterSelectScript.GetCustomCharacter(agentName);
        myButtonData.buttonText = customCharacter != null ? customCharacter.characterName : this.gc.nameDB.GetName(agentName, "Agent");
        myButtonData.scrollingHighlighted2 = false;
        myButtonData.scrollingHighlighted3 = false;
        myButtonData.scrollingHighlighted4 = false;
        myButtonData.highlightedSprite = this.solidObjectButton;
        myButtonData.interactable = true;
        myButtonData.scrollingButtonUnlock = null;
        myButtonData.scrollingButtonAgentName = agentName;
    }

    /// <summary>
    /// Trait counterpart of SetupItemUnlocks, with names from the StatusEffect table and
    /// prerequisites checked as traits.
    /// </summary>
    public void SetupTraitUnlocks(ButtonData myButtonData, Unlock myUnlock)
    {
        myButtonData.scrollingButtonType = myUnlock.unlockName;
        bool flag = true;
        if (!myUnlock.nowAvailable)
        {
            foreach (string id in myUnlock.prerequisites)
            {
                if (!this.gc.unlocks.IsUnlocked(id, "Trait"))
                {
                    flag = false;
                }
            }
            if (flag)
            {
                myUnlock.nowAvailable = true;
                this.needSave = true;
            }
        }
        if (!flag)
        {
            myButtonData.buttonText = "?????";
            myButtonData.scrollingHighlighted3 = true;
            myButtonData.highlightedSprite = this.solidObjectButtonRed;
            myButtonData.interactable = true;
        }
        else if (!myUnlock.unlocked)
        {
            myButtonData.buttonText = this.gc.nameDB.GetName(myUnlock.unlockName, "StatusEffect") + " - $" + myUnlock.cost.ToString();
            myButtonData.scrollingHighlighted2 = true;
            myButtonData.scrollingHighlighted3 = false;
            myButtonData.scrollingHighlighted4 = false;
            myButtonData.highlightedSprite = this.solidObjectButtonLocked;
            myButtonData.interactable = true;
        }
        else
        {
            myButtonData.buttonText = this.gc.nameDB.GetName(myUnlock.unlockName, "StatusEffect");
            myButtonData.scrollingHighlighted2 = false;
            myButtonData.scrollingHighlighted3 = false;
            if (myUnlock.notActive)
            {
                myButtonData.scrollingHighlighted4 = true;
            }
            else
            {
                myButtonData.scrollingHighlighted4 = false;
            }
            myButtonData.highlightedSprite = this.solidObjectButton;
            myButtonData.interactable = true;
        }
        myButtonData.scrollingButtonUnlock = myUnlock;
    }

    /// <summary>
    /// Labels a loadout row with its name and nugget price, cost2, adding the reward count for
    /// stackable items that are not armour or melee weapons: 3 of an item at cost2 4 read Name (3)
    /// - $4. The row this player has chosen, found in loadouts1 to loadouts4 by player number, gets
    /// the selected sprite.
    /// </summary>
    public void SetupLoadouts(ButtonData myButtonData, Unlock myUnlock)
    {
        myButtonData.scrollingButtonType = myUnlock.unlockName;
        bool flag = true;
        if (!myUnlock.nowAvailable)
        {
            foreach (string id in myUnlock.prerequisites)
            {
                if (!this.gc.unlocks.IsUnlocked(id, "Loadout"))
                {
                    flag = false;
                }
            }
            if (flag)
            {
                myUnlock.nowAvailable = true;
                this.needSave = true;
            }
        }
        if ((this.agent.isPlayer == 1 && this.gc.sessionDataBig.loadouts1.Contains(myButtonData.scrollingButtonType)) || (this.agent.isPlayer == 2 && this.gc.sessionDataBig.loadouts2.Contains(myButtonData.scrollingButtonType)) || (this.agent.isPlayer == 3 && this.gc.sessionDataBig.loadouts3.Contains(myButtonData.scrollingButtonType)) || (this.agent.isPlayer == 4 && this.gc.sessionDataBig.loadouts4.Contains(myButtonData.scrollingButtonType)))
        {
            InvItem invItem = new InvItem();
            invItem.invItemName = myUnlock.unlockName;
            invItem.SetupDetails(false);
            if (invItem.rewardCount != 1 && !invItem.isArmor && !invItem.isArmorHead && invItem.itemType != "WeaponMelee")
            {
                myButtonData.buttonText = this.gc.nameDB.GetName(myUnlock.unlockName, "Item") + " (" + invItem.rewardCount.ToString() + ") - $" + myUnlock.cost2.ToString();
            }
            else
            {
                myButtonData.buttonText = this.gc.nameDB.GetName(myUnlock.unlockName, "Item") + " - $" + myUnlock.cost2.ToString();
            }
            myButtonData.scrollingHighlighted = true;
            myButtonData.scrollingHighlighted2 = false;
            myButtonData.scrollingHighlighted3 = false;
            myButtonData.scrollingHighlighted4 = false;
            myButtonData.highlightedSprite = this.solidObjectButtonSelected;
        }
        else
        {
            InvItem invItem2 = new InvItem();
            invItem2.invItemName = myUnlock.unlockName;
            invItem2.SetupDetails(false);
            // The re-roll row shows reRollCost instead of an item price.
            if (myUnlock.unlockName == "ReRollLoadouts")
            {
                myButtonData.buttonText = this.gc.nameDB.GetName(myUnlock.unlockName, "Item") + " - $" + this.reRollCost.ToString();
            }
            else if (invItem2.rewardCount != 1 && !invItem2.isArmor && !invItem2.isArmorHead && invItem2.itemType != "WeaponMelee")
            {
                myButtonData.buttonText = this.gc.nameDB.GetName(myUnlock.unlockName, "Item") + " (" + invItem2.rewardCount.ToString() + ") - $" + myUnlock.cost2.ToString();
            }
            else
            {
                myButtonData.buttonText = this.gc.nameDB.GetName(myUnlock.unlockName, "Item") + " - $" + myUnlock.cost2.ToString();
            }
            myButtonData.scrollingHighlighted = false;
            myButtonData.scrollingHighlighted2 = false;
            myButtonData.scrollingHighlighted3 = false;
            myButtonData.scrollingHighlighted4 = false;
            myButtonData.highlightedSprite = this.solidObjectButton;
            myButtonData.interactable = true;
        }
        myButtonData.scrollingButtonUnlock = myUnlock;
    }

    /// <summary>
    /// Rebuilds loadoutList with the re-roll entry first and then up to five distinct item unlocks.
    /// Without changeLoadouts, each slot reuses this player's stored offer if it is set and not a
    /// duplicate; otherwise, and on every re-roll, a random owned item is drawn. The offers are
    /// written back to the player's stored list, so the next opening shows the same ones.
    /// </summary>
    public void RefreshLoadouts(bool changeLoadouts)
    {
        this.loadoutList.Clear();
        Unlock item = new Unlock("ReRollLoadouts", "Challenge", true);
        this.loadoutList.Add(item);
        for (int i = 0; i < 5; i++)
        {
            int num = 0;
            Unlock unlock = null;
            bool flag = false;
            if (!changeLoadouts)
            {
                // A missing or short stored list throws here; the catch logs it, and the slot is
                // then drawn at random.
                try
                {
                    if (this.gc.sessionDataBig.loadoutList[this.agent.isPlayer][i] != null)
                    {
                        unlock = this.gc.sessionDataBig.loadoutList[this.agent.isPlayer][i];
                        bool flag2 = false;
                        for (int j = 0; j < this.loadoutList.Count; j++)
                        {
                            if (this.loadoutList[j].unlockName == unlock.unlockName)
                            {
                                flag2 = true;
                            }
                        }
                        if (!flag2)
                        {
                            flag = true;
                            Debug.Log("Loaded loadout: " + unlock.unlockName);
                        }
                        else
                        {
                            Debug.Log("Loaded loadout already exists: " + unlock.unlockName);
                        }
                    }
                }
                catch
                {
                    Debug.LogError("Error in Load Unlock");
                }
            }
            if (!flag)
            {
                // Up to 500 random draws, rejecting items that are locked, already offered, out of
                // the pool, unavailable, or the SkeletonKey.
                do
                {
                    unlock = null;
                    unlock = this.gc.sessionDataBig.itemUnlocks[UnityEngine.Random.Range(0, this.gc.sessionDataBig.itemUnlocks.Count)];
                    bool flag3 = false;
                    for (int k = 0; k < this.loadoutList.Count; k++)
                    {
                        if (this.loadoutList[k].unlockName == unlock.unlockName)
                        {
                            flag3 = true;
                        }
                    }
                    if (!unlock.unlocked || flag3 || unlock.notActive || unlock.unavailable || unlock.unlockName == "SkeletonKey")
                    {
                        unlock = null;
                    }
                    num++;
                }
                while (num < 500 && unlock == null);
                Debug.Log("Created loadout: " + (unlock != null ? unlock.unlockName : "null"));
            }
            // A slot that has no valid item after 500 draws is left out, so the list can hold
            // fewer than six entries.
            if (num < 500 && unlock != null)
            {
                this.loadoutList.Add(unlock);
            }
        }
        // Entry 0 is the re-roll row, so offer l goes to stored slot l - 1.
        for (int l = 1; l < this.loadoutList.Count; l++)
        {
            this.gc.sessionDataBig.loadoutList[this.agent.isPlayer][l - 1] = this.loadoutList[l];
        }
    }

    /// <summary>
    /// Lists the agent's traits that have an upgrade, by matching each held trait against every
    /// unlock of type Trait. The order follows the agent's trait list.
    /// </summary>
    public void GetTraitsUpgradeTrait()
    {
        this.customTraitList.Clear();
        for (int i = 0; i < this.agent.statusEffects.TraitList.Count; i++)
        {
            Trait trait = this.agent.statusEffects.TraitList[i];
            for (int j = 0; j < this.gc.sessionDataBig.unlocks.Count; j++)
            {
                Unlock unlock = this.gc.sessionDataBig.unlocks[j];
                if (unlock.unlockName == trait.traitName && unlock.unlockType == "Trait" && unlock.upgrade != "" && unlock.upgrade != null)
                {
                    this.customTraitList.Add(unlock);
                }
            }
        }
    }

    /// <summary>
    /// Lists the held negative traits that the booth may remove: cost3 from -1 to -4 and not
    /// cantLose. NoLimits lifts both limits, so a -5 trait or a cantLose trait is then listed too.
    /// </summary>
    public void GetTraitsRemoveTrait()
    {
        this.customTraitList.Clear();
        for (int i = 0; i < this.agent.statusEffects.TraitList.Count; i++)
        {
            Trait trait = this.agent.statusEffects.TraitList[i];
            for (int j = 0; j < this.gc.sessionDataBig.unlocks.Count; j++)
            {
                Unlock unlock = this.gc.sessionDataBig.unlocks[j];
                if (unlock.unlockName == trait.traitName && unlock.unlockType == "Trait")
                {
                    if (unlock.cost3 < 0 && (unlock.cost3 > -5 || this.gc.challenges.Contains("NoLimits")) && (!unlock.cantLose || this.gc.challenges.Contains("NoLimits")))
                    {
                        this.customTraitList.Add(unlock);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Lists held traits with cost3 from -5 to 10 that are neither cantSwap nor removal.
    /// </summary>
    public void GetTraitsChangeTraitRandom()
    {
        this.customTraitList.Clear();
        for (int i = 0; i < this.agent.statusEffects.TraitList.Count; i++)
        {
            Trait trait = this.agent.statusEffects.TraitList[i];
            for (int j = 0; j < this.gc.sessionDataBig.unlocks.Count; j++)
            {
                Unlock unlock = this.gc.sessionDataBig.unlocks[j];
                if (unlock.unlockName == trait.traitName && unlock.unlockType == "Trait" && unlock.cost3 >= -5 && unlock.cost3 <= 10 && !unlock.cantSwap && !unlock.removal)
                {
                    this.customTraitList.Add(unlock);
                }
            }
        }
    }

    /// <summary>
    /// The price is the upgrade's cost3 times upgradeTraitAdjust, made positive; if the upgrade
    /// cannot be found, the trait's own cost3 is used. An upgrade with cost3 5 costs 375, and
    /// PushedButton charges by the same formula.
    /// </summary>
    public void SetupUpgradeTraits(ButtonData myButtonData, Unlock myUnlock)
    {
        myButtonData.scrollingButtonType = myUnlock.unlockName;
        Unlock unlock = this.gc.unlocks.GetUnlock(myUnlock.upgrade, "Trait");
        int num = 0;
        if (unlock != null)
        {
            num = unlock.cost3;
        }
        else
        {
            num = myUnlock.cost3;
        }
        int num2 = Mathf.Abs(num * this.upgradeTraitAdjust);
        myButtonData.buttonText = this.gc.nameDB.GetName(myUnlock.unlockName, "StatusEffect") + " | $" + num2.ToString();
        myButtonData.scrollingHighlighted = false;
        myButtonData.scrollingHighlighted2 = false;
        myButtonData.scrollingHighlighted3 = false;
        myButtonData.scrollingHighlighted4 = false;
        myButtonData.highlightedSprite = this.solidObjectButton;
        myButtonData.interactable = true;
        myButtonData.scrollingButtonUnlock = myUnlock;
    }

    /// <summary>
    /// The price is the absolute value of cost3 × removeTraitAdjust, so a -3 trait costs 450 to
    /// remove.
    /// </summary>
    public void SetupRemoveTraits(ButtonData myButtonData, Unlock myUnlock)
    {
        myButtonData.scrollingButtonType = myUnlock.unlockName;
        int num = Mathf.Abs(myUnlock.cost3 * this.removeTraitAdjust);
        myButtonData.buttonText = this.gc.nameDB.GetName(myUnlock.unlockName, "StatusEffect") + " | $" + num.ToString();
        myButtonData.scrollingHighlighted = false;
        myButtonData.scrollingHighlighted2 = false;
        myButtonData.scrollingHighlighted3 = false;
        myButtonData.scrollingHighlighted4 = false;
        myButtonData.highlightedSprite = this.solidObjectButton;
        myButtonData.interactable = true;
        myButtonData.scrollingButtonUnlock = myUnlock;
    }

    /// <summary>
    /// Negative traits cost 75 per point and others 35: a -2 trait costs 150 and a 4 trait costs
    /// 140.
    /// </summary>
    public void SetupChangeTraitsRandom(ButtonData myButtonData, Unlock myUnlock)
    {
        myButtonData.scrollingButtonType = myUnlock.unlockName;
        int num = 0;
        if (myUnlock.cost3 < 0)
        {
            num = Mathf.Abs(myUnlock.cost3 * this.changeTraitRandomAdjustNegativeTrait);
        }
        else
        {
            num = Mathf.Abs(myUnlock.cost3 * this.changeTraitRandomAdjustPositiveTrait);
        }
        myButtonData.buttonText = this.gc.nameDB.GetName(myUnlock.unlockName, "StatusEffect") + " | $" + num.ToString();
        myButtonData.scrollingHighlighted = false;
        myButtonData.scrollingHighlighted2 = false;
        myButtonData.scrollingHighlighted3 = false;
        myButtonData.scrollingHighlighted4 = false;
        myButtonData.highlightedSprite = this.solidObjectButton;
        myButtonData.interactable = true;
        myButtonData.scrollingButtonUnlock = myUnlock;
    }

    /// <summary>
    /// A null entry becomes the Empty placeholder row. Otherwise the row shows and carries the
    /// config name, which the load, delete and details code match on.
    /// </summary>
    public void SetupConfigs(ButtonData myButtonData, ConfigSaveData myData)
    {
        if (myData == null)
        {
            myButtonData.scrollingButtonType = "Empty";
            myButtonData.buttonText = this.gc.nameDB.GetName("Empty", "Object");
            myButtonData.scrollingButtonConfigName = "Empty";
        }
        else
        {
            myButtonData.scrollingButtonType = myData.configName;
            myButtonData.buttonText = myData.configName;
            myButtonData.scrollingButtonConfigName = myData.configName;
        }
        myButtonData.scrollingHighlighted = false;
        myButtonData.scrollingHighlighted2 = false;
        myButtonData.scrollingHighlighted3 = false;
        myButtonData.scrollingHighlighted4 = false;
        myButtonData.highlightedSprite = this.solidObjectButton;
        myButtonData.interactable = true;
        myButtonData.scrollingButtonUnlock = null;
    }

    /// <summary>
    /// Undoes what an opening changed. Once loading is complete, the vote panel is hidden unless a
    /// new vote has just begun. The global nugget display returns for the menus that hid it, and
    /// FreeItems keeps its scroll position for next time.
    /// </summary>
    public void CloseScrollingMenu()
    {
        if (this.gc.loadComplete && !this.gc.twitchFunctions.justStartedNewVote)
        {
            this.gc.twitchFunctions.twitchVote.SetActive(false);
        }
        if (this.menuType == "Items" || this.menuType == "Loadouts" || this.menuType == "TraitUnlocks")
        {
            this.gc.nuggetDisplay.gameObject.SetActive(true);
        }
        if (this.menuType == "FreeItems")
        {
            this.scrollBarFreeItems = this.scrollBar.value;
            // The restore flag is cleared, so focus events before the next restore do not
            // overwrite the remembered row.
            this.setInitialSelectedChildFreeItems = false;
        }
        // The augmentation booth's interaction goes on while its list is open, and ends with it.
        if (this.otherObject is AugmentationBooth && this.otherObject.interactingAgent == this.agent)
        {
            this.otherObject.StopInteraction();
        }
    }

    /// <summary>
    /// Writes the main instruction line for the mode, lays out the button prompts for the player's
    /// controller, and then refreshes the pool counts through UpdateActiveCount.
    /// </summary>
    public void SetInstructionText()
    {
        string text = this.menuType;
        if (text != null)
        {
            if (text == "Challenges")
            {
                this.instructionTextMain.text = this.gc.nameDB.GetName("ChallengesInstr", "Interface");
                // Non-host players are told that challenges are host-only, matching the
                // serverPlayer check in PushedButton.
                if (!this.gc.serverPlayer)
                {
                    Text text2 = this.instructionTextMain;
                    text2.text = text2.text + " <color=red>(" + this.gc.nameDB.GetName("HostOnly", "Interface") + ")</color>";
                }
            }
            else if (text == "Floors")
            {
                this.instructionTextMain.text = this.gc.nameDB.GetName("FloorsInstr", "Interface");
            }
            else if (text == "Items")
            {
                this.instructionTextMain.text = this.gc.nameDB.GetName("ItemsInstr", "Interface");
            }
            else if (text == "FreeItems")
            {
                this.instructionTextMain.text = this.gc.nameDB.GetName("FreeItemsInstr", "Interface");
            }
            else if (text == "CharacterSelect")
            {
                this.instructionTextMain.text = this.gc.nameDB.GetName("CharacterSelectScrollingInstr", "Interface");
            }
            else if (text == "Loadouts")
            {
                this.instructionTextMain.text = this.gc.nameDB.GetName("LoadoutsInstr", "Interface");
            }
            else if (text == "TraitUnlocks")
            {
                this.instructionTextMain.text = this.gc.nameDB.GetName("TraitUnlocksInstr", "Interface");
            }
            else if (text == "Traits")
            {
                this.instructionTextMain.text = this.gc.nameDB.GetName("TraitsInstr", "Interface");
            }
            else if (text == "Rewards")
            {
                this.instructionTextMain.text = this.gc.nameDB.GetName("RewardsInstr", "Interface");
            }
            else if (text == "Achievements")
            {
                this.instructionTextMain.text = this.gc.nameDB.GetName("AchievementsInstr", "Interface");
            }
            else if (text == "LevelFeelings")
            {
                this.instructionTextMain.text = this.gc.nameDB.GetName("LevelFeelingsInstr", "Interface");
            }
            else if (text == "UpgradeTrait")
            {
                this.instructionTextMain.text = this.gc.nameDB.GetName("UpgradeTraitInstr", "Interface");
            }
            else if (text == "RemoveTrait")
            {
                this.instructionTextMain.text = this.gc.nameDB.GetName("RemoveTraitInstr", "Interface");
            }
            else if (text == "ChangeTraitRandom")
            {
                this.instructionTextMain.text = this.gc.nameDB.GetName("ChangeTraitRandomInstr", "Interface");
            }
            else if (text == "RewardConfigs")
            {
                this.instructionTextMain.text = this.gc.nameDB.GetName("RewardConfigsInstr", "Interface");
            }
            else if (text == "TraitConfigs")
            {
                this.instructionTextMain.text = this.gc.nameDB.GetName("TraitConfigsInstr", "Interface");
            }
            else if (text == "MutatorConfigs")
            {
                this.instructionTextMain.text = this.gc.nameDB.GetName("MutatorConfigsInstr", "Interface");
            }
        }
        // Prompt icons: confirm, right trigger and left trigger, plus the d-pad on the personal
        // layout.
        Sprite iconButtonSprite = this.gc.playerControl.buttonA;
        Sprite iconButtonSprite2 = this.gc.playerControl.buttonRT;
        Sprite iconButtonSprite3 = this.gc.playerControl.buttonLT;
        Sprite iconButtonSprite4 = this.gc.playerControl.buttonDPad;
        this.instructionTextImage2.sprite = iconButtonSprite;
        this.instructionTextImage3.sprite = iconButtonSprite2;
        this.instructionTextImage4.sprite = iconButtonSprite3;
        if (this.isPersonal)
        {
            this.instructionTextImage5.sprite = iconButtonSprite4;
        }
        // Keyboard players get no gamepad prompts, but the main instruction line stays.
        if (this.agent.controllerTypeSpecific == "Keyboard")
        {
            this.instructionText1.text = "";
            this.instructionText2.text = "";
            this.instructionText3.text = "";
            this.instructionTextImage1.gameObject.SetActive(false);
            this.instructionTextImage2.gameObject.SetActive(false);
            this.instructionTextImage3.gameObject.SetActive(false);
            this.instructionTextImage4.gameObject.SetActive(false);
            if (this.isPersonal)
            {
                this.instructionText4.text = "";
                this.instructionTextImage5.gameObject.SetActive(false);
            }
        }
        else
        {
            this.instructionText1.text = "";
            this.instructionText2.text = this.gc.nameDB.GetName("ScrollingInstr4", "Interface");
            this.instructionText3.text = this.gc.nameDB.GetName("ScrollingInstr5", "Interface");
            // Prompt texts keep their height and depth but move to x 0 on the personal layout and
            // to x 54 on the shared one.
            Vector3 localPosition = this.instructionText1.rectTransform.localPosition;
            Vector3 localPosition2 = this.instructionText2.rectTransform.localPosition;
            Vector3 localPosition3 = this.instructionText3.rectTransform.localPosition;
            if (this.isPersonal)
            {
                this.instructionText1.rectTransform.localPosition = new Vector3(0, localPosition.y, localPosition.z);
                this.instructionText2.rectTransform.localPosition = new Vector3(0, localPosition2.y, localPosition2.z);
                this.instructionText3.rectTransform.localPosition = new Vector3(0, localPosition3.y, localPosition3.z);
            }
            else
            {
                this.instructionText1.rectTransform.localPosition = new Vector3(54, localPosition.y, localPosition.z);
                this.instructionText2.rectTransform.localPosition = new Vector3(54, localPosition2.y, localPosition2.z);
                this.instructionText3.rectTransform.localPosition = new Vector3(54, localPosition3.y, localPosition3.z);
            }
            this.instructionTextImage1.gameObject.SetActive(false);
            this.instructionTextImage2.gameObject.SetActive(true);
            this.instructionTextImage3.gameObject.SetActive(true);
            this.instructionTextImage4.gameObject.SetActive(true);
            // Only a personal CharacterSelect shows the fourth prompt.
            if (this.isPersonal && this.menuType == "CharacterSelect")
            {
                this.instructionText4.text = this.gc.nameDB.GetName("ScrollingInstr6", "Interface");
                this.instructionTextImage5.gameObject.SetActive(true);
            }
            else if (this.isPersonal)
            {
                this.instructionText4.text = "";
                this.instructionTextImage5.gameObject.SetActive(false);
            }
            // Config menus drop the confirm prompt.
            if (this.menuType == "RewardConfigs" || this.menuType == "TraitConfigs" || this.menuType == "MutatorConfigs")
            {
                this.instructionText2.text = "";
                this.instructionTextImage2.gameObject.SetActive(false);
            }
        }
        // Modes without trigger actions drop the trigger prompts. On the personal layout the
        // confirm prompt is placed 30 pixels below its saved start, and its icon goes to x -180.
        if (this.menuType == "Traits" || this.menuType == "Floors" || this.menuType == "UpgradeTrait" || this.menuType == "RemoveTrait" || this.menuType == "ChangeTraitRandom")
        {
            this.instructionTextImage3.gameObject.SetActive(false);
            this.instructionTextImage4.gameObject.SetActive(false);
            this.instructionText3.text = "";
            if (this.isPersonal)
            {
                this.instructionText2.transform.localPosition = new Vector2(this.instructionText2OriginalPosition.x, this.instructionText2OriginalPosition.y - 30f);
                this.instructionTextImage2.transform.localPosition = new Vector2(-180f, this.instructionTextImage2OriginalPosition.y - 30f);
                this.instructionText4.text = "";
                this.instructionTextImage5.gameObject.SetActive(false);
                // During a trait vote the confirm prompt is hidden as well, since PushedButton
                // ignores trait presses while the vote counts down.
                if (this.menuType == "Traits" && (this.gc.twitchMode || (this.gc.sessionDataBig.twitchOn && this.gc.sessionDataBig.twitchTraits)))
                {
                    this.instructionTextImage2.gameObject.SetActive(false);
                    this.instructionText2.text = "";
                }
                else if (this.agent.controllerTypeSpecific != "Keyboard")
                {
                    this.instructionTextImage2.gameObject.SetActive(true);
                }
            }
            else
            {
                // The shared layout only moves the confirm text to x 34.
                Vector3 localPosition4 = this.instructionText2.rectTransform.localPosition;
                this.instructionText2.rectTransform.localPosition = new Vector3(34f, localPosition4.y, localPosition4.z);
            }
        }
        this.UpdateActiveCount();
    }

    /// <summary>
    /// Counts the active pool for the trait and item shops. The minimum grows by one for every
    /// three unlocks past the base: 30 unlocked traits give (30 - 12) / 3 + 12 = 18, and 40
    /// unlocked items give (40 - 19) / 3 + 19 = 26. Integer division truncates toward zero, so 10
    /// unlocked traits give -2 / 3 = 0 and a minimum of 12.
    /// </summary>
    public void UpdateActiveCount()
    {
        if (this.menuType == "TraitUnlocks")
        {
            this.activeTraitCount = 0;
            int num = 0;
            for (int i = 0; i < this.gc.sessionDataBig.traitUnlocks.Count; i++)
            {
                if (!this.gc.sessionDataBig.traitUnlocks[i].notActive && this.gc.sessionDataBig.traitUnlocks[i].unlocked)
                {
                    this.activeTraitCount++;
                }
                if (this.gc.sessionDataBig.traitUnlocks[i].unlocked)
                {
                    num++;
                }
            }
            this.minTraits = (num - 12) / 3 + 12;
            // The shared layout shows the click hint to mouse users and the active and minimum
            // counts to everyone.
            if (!this.isPersonal)
            {
                if (this.agent.controllerType == "Keyboard")
                {
                    this.instructionTextB1.text = this.gc.nameDB.GetName("PoolTraits1", "Interface");
                }
                else
                {
                    this.instructionTextB1.text = "";
                }
                this.instructionTextB2.text = this.gc.nameDB.GetName("PoolTraits2", "Interface") + " " + this.activeTraitCount.ToString();
                this.instructionTextB3.text = this.gc.nameDB.GetName("PoolTraits3", "Interface") + " " + this.minTraits.ToString();
            }
        }
        if (this.menuType == "Items")
        {
            this.activeRewardCount = 0;
            int num2 = 0;
            for (int j = 0; j < this.gc.sessionDataBig.itemUnlocks.Count; j++)
            {
                if (!this.gc.sessionDataBig.itemUnlocks[j].notActive && this.gc.sessionDataBig.itemUnlocks[j].unlocked)
                {
                    this.activeRewardCount++;
                }
                if (this.gc.sessionDataBig.itemUnlocks[j].unlocked)
                {
                    num2++;
                }
            }
            this.minRewards = (num2 - 19) / 3 + 19;
            if (!this.isPersonal)
            {
                if (this.agent.controllerType == "Keyboard")
                {
                    this.instructionTextB1.text = this.gc.nameDB.GetName("PoolRewards1", "Interface");
                }
                else
                {
                    this.instructionTextB1.text = "";
                }
                this.instructionTextB2.text = this.gc.nameDB.GetName("PoolRewards2", "Interface") + " " + this.activeRewardCount.ToString();
                this.instructionTextB3.text = this.gc.nameDB.GetName("PoolRewards3", "Interface") + " " + this.minRewards.ToString();
            }
        }
    }

    /// <summary>
    /// Flashes the pool counts red when a pool change is refused. The personal layout has no count
    /// lines, so it does nothing there.
    /// </summary>
    public void ActiveCountFlash()
    {
        if (!this.isPersonal)
        {
            base.StartCoroutine(this.ActiveCountFlash2());
        }
    }

    /// <summary>
    /// Red for three frames, then white.
    /// </summary>
    private IEnumerator ActiveCountFlash2()
    {
        this.instructionTextB1.color = Color.red;
        this.instructionTextB2.color = Color.red;
        this.instructionTextB3.color = Color.red;
        yield return null;
        yield return null;
        yield return null;
        this.instructionTextB1.color = Color.white;
        this.instructionTextB2.color = Color.white;
        this.instructionTextB3.color = Color.white;
        yield break;
    }

    /// <summary>
    /// Redraws other open copies of the same menu after a change. With multiplayerMode set, it
    /// redraws the local player's main menu when a challenge list is open there. Otherwise it
    /// redraws every other local player's open personal menu of the same type, for loadouts, item
    /// and trait shops and challenges, and then refreshes their counts and cells.
    /// </summary>
    public void UpdateOtherVisibleMenus(string menuType)
    {
        if (this.gc.multiplayerMode)
        {
            if (this.gc.multiplayerMode)
            {
                ScrollingMenu scrollingMenuScript = this.gc.playerAgent.mainGUI.scrollingMenuScript;
                if (this.gc.playerAgent.mainGUI.openedScrollingMenu && this.gc.playerAgent.mainGUI.scrollingMenuScript.menuType == menuType)
                {
                    bool flag = false;
                    // Rows are rebuilt in place from the target menu's own listUnlocks. Those
                    // lists hold the same Unlock objects as session data, so changes made here
                    // appear in them.
                    for (int i = 0; i < scrollingMenuScript.numButtons; i++)
                    {
                        if (menuType == "Challenges")
                        {
                            scrollingMenuScript.SetupChallenges(scrollingMenuScript.buttonsData[i], scrollingMenuScript.listUnlocks[i]);
                            flag = true;
                        }
                    }
                    if (flag)
                    {
                        scrollingMenuScript.UpdateActiveCount();
                        scrollingMenuScript.scrollerController.myScroller.RefreshActiveCellViews();
                    }
                }
                return;
            }
        }
        else
        {
            for (int j = 0; j < this.gc.playerAgentList.Count; j++)
            {
                // Only other players' personal menus are touched; this menu redraws itself in
                // PushedButton.
                ScrollingMenu scrollingMenuPersonalScript = this.gc.playerAgentList[j].mainGUI.scrollingMenuPersonalScript;
                if (this.gc.playerAgentList[j].mainGUI.openedScrollingMenuPersonal && this.gc.playerAgentList[j] != this.agent && scrollingMenuPersonalScript.menuType == menuType)
                {
                    bool flag2 = false;
                    for (int k = 0; k < scrollingMenuPersonalScript.numButtons; k++)
                    {
                        if (menuType == "Loadouts")
                        {
                            scrollingMenuPersonalScript.SetupLoadouts(scrollingMenuPersonalScript.buttonsData[k], scrollingMenuPersonalScript.listUnlocks[k]);
                            flag2 = true;
                        }
                        else if (menuType == "Items")
                        {
                            scrollingMenuPersonalScript.SetupItemUnlocks(scrollingMenuPersonalScript.buttonsData[k], scrollingMenuPersonalScript.listUnlocks[k]);
                            flag2 = true;
                        }
                        else if (menuType == "TraitUnlocks")
                        {
                            scrollingMenuPersonalScript.SetupTraitUnlocks(scrollingMenuPersonalScript.buttonsData[k], scrollingMenuPersonalScript.listUnlocks[k]);
                            flag2 = true;
                        }
                        else if (menuType == "Challenges")
                        {
                            scrollingMenuPersonalScript.SetupChallenges(scrollingMenuPersonalScript.buttonsData[k], scrollingMenuPersonalScript.listUnlocks[k]);
                            flag2 = true;
                        }
                    }
                    if (flag2)
                    {
                        scrollingMenuPersonalScript.UpdateActiveCount();
                        scrollingMenuPersonalScript.scrollerController.myScroller.RefreshActiveCellViews();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Applies a press on a row. myButton is the drawn cell and buttonData is the stored row at its
    /// index. Where a highlight changes both are updated, because later redraws read buttonData.
    /// Each mode has its own rules below, and the visible cells are redrawn at the end.
    /// </summary>
    public void PushedButton(ButtonHelper myButton)
    {
        ButtonData buttonData = this.buttonsData[myButton.scrollingButtonNum];
        if (this.menuType == "Challenges")
        {
            // Only the server player may change challenges, and only unlocked ones; anyone else
            // hears CantDo.
            if (myButton.scrollingButtonUnlock.unlocked && this.gc.serverPlayer)
            {
                // ClearAll turns off every highlighted challenge row and removes each one from
                // both the current and the original challenge lists.
                if (myButton.scrollingButtonType == "ClearAll")
                {
                    foreach (ButtonData buttonData2 in this.buttonsData)
                    {
                        if (buttonData2.scrollingHighlighted)
                        {
                            buttonData2.scrollingHighlighted = false;
                            buttonData2.highlightedSprite = this.solidObjectButton;
                            this.gc.challenges.Remove(buttonData2.scrollingButtonType);
                            this.gc.originalChallenges.Remove(buttonData2.scrollingButtonType);
                            if (buttonData2.scrollingButtonUnlock.unlockName == "SuperSpecialCharacters")
                            {
                                this.gc.mainGUI.characterSelectScript.RefreshSuperSpecials();
                            }
                        }
                    }
                    if (this.gc.multiplayerMode && this.gc.serverPlayer)
                    {
                        this.agent.objectMult.SendChatAnnouncement("ClearedAllChallenges", "", "");
                    }
                }
                else if (!(myButton.scrollingButtonType == "CreateAMutator"))
                {
                    // Any other challenge is toggled. CreateAMutator skips this block and only
                    // gets the shared steps after it.
                    if (!myButton.scrollingHighlighted)
                    {
                        // Turning a challenge on first turns off any active challenge listed in
                        // its cancellations.
                        foreach (string id in myButton.scrollingButtonUnlock.cancellations)
                        {
                            if (this.gc.challenges.Contains(id))
                            {
                                foreach (ButtonData buttonData3 in this.buttonsData)
                                {
                                    if (buttonData3.scrollingButtonType == id)
                                    {
                                        buttonData3.scrollingHighlighted = false;
                                        buttonData3.highlightedSprite = this.solidObjectButton;
                                        this.gc.challenges.Remove(buttonData3.scrollingButtonType);
                                        this.gc.originalChallenges.Remove(buttonData3.scrollingButtonType);
                                    }
                                }
                            }
                        }
                        myButton.scrollingHighlighted = true;
                        myButton.button.spriteState = new SpriteState
                        {
                            highlightedSprite = myButton.solidObjectButtonSelected
                        };
                        buttonData.scrollingHighlighted = true;
                        buttonData.highlightedSprite = this.solidObjectButtonSelected;
                        this.gc.challenges.Add(myButton.scrollingButtonType);
                        this.gc.originalChallenges.Add(myButton.scrollingButtonType);
                        // Toggling SuperSpecialCharacters refreshes the special characters in
                        // character select.
                        if (myButton.scrollingButtonType == "SuperSpecialCharacters")
                        {
                            this.gc.mainGUI.characterSelectScript.RefreshSuperSpecials();
                        }
                        if (this.gc.multiplayerMode && this.gc.serverPlayer)
                        {
                            this.agent.objectMult.SendChatAnnouncement("AddedChallenge", myButton.scrollingButtonType, "");
                        }
                    }
                    else
                    {
                        myButton.scrollingHighlighted = false;
                        myButton.button.spriteState = new SpriteState
                        {
                            highlightedSprite = myButton.solidObjectButton
                        };
                        buttonData.scrollingHighlighted = false;
                        buttonData.highlightedSprite = this.solidObjectButton;
                        this.gc.challenges.Remove(myButton.scrollingButtonType);
                        this.gc.originalChallenges.Remove(myButton.scrollingButtonType);
                        if (myButton.scrollingButtonType == "SuperSpecialCharacters")
                        {
                            this.gc.mainGUI.characterSelectScript.RefreshSuperSpecials();
                        }
                        if (this.gc.multiplayerMode && this.gc.serverPlayer)
                        {
                            this.agent.objectMult.SendChatAnnouncement("RemovedChallenge", myButton.scrollingButtonType, "");
                        }
                    }
                }
                // The session now refers to the same challenge lists. The daily run text and any
                // other open copies of this menu are then updated.
                this.gc.sessionDataBig.challenges = this.gc.challenges;
                this.gc.sessionDataBig.originalChallenges = this.gc.originalChallenges;
                this.gc.audioHandler.Play(this.gc.playerAgent, "ClickButton");
                this.gc.SetDailyRunText();
                this.UpdateOtherVisibleMenus(this.menuType);
            }
            else
            {
                this.gc.audioHandler.Play(this.agent, "CantDo");
            }
        }
        else if (this.menuType == "Floors")
        {
            // Only unlocked floors do anything; pressing a locked floor is silent.
            if (myButton.scrollingButtonUnlock.unlocked)
            {
                // Read before the character list reuses this row.
                bool flag = this.gc.challenges.Contains("QuickGame");
                string text = myButton.scrollingButtonType;
                this.agent.mainGUI.HideScrollingMenu();
                this.gc.mainGUI.ShowCharacterSelect();
                // Each floor maps to an elevator level, lower under QuickGame: Floor2 gives 3 or
                // 4, Floor3 5 or 7, Floor4 7 or 10, Floor5 9 or 13, and Floor1 gives 1 either way.
                if (text != null)
                {
                    if (text == "Floor1")
                    {
                        this.gc.sessionDataBig.elevatorLevel = 1;
                    }
                    else if (text == "Floor2")
                    {
                        if (flag)
                        {
                            this.gc.sessionDataBig.elevatorLevel = 3;
                        }
                        else
                        {
                            this.gc.sessionDataBig.elevatorLevel = 4;
                        }
                    }
                    else if (text == "Floor3")
                    {
                        if (flag)
                        {
                            this.gc.sessionDataBig.elevatorLevel = 5;
                        }
                        else
                        {
                            this.gc.sessionDataBig.elevatorLevel = 7;
                        }
                    }
                    else if (text == "Floor4")
                    {
                        if (flag)
                        {
                            this.gc.sessionDataBig.elevatorLevel = 7;
                        }
                        else
                        {
                            this.gc.sessionDataBig.elevatorLevel = 10;
                        }
                    }
                    else if (text == "Floor5")
                    {
                        if (flag)
                        {
                            this.gc.sessionDataBig.elevatorLevel = 9;
                        }
                        else
                        {
                            this.gc.sessionDataBig.elevatorLevel = 13;
                        }
                    }
                }
                // Online, the host announces the floor and forces clients to character select,
                // while a client asks the host to do that.
                if (this.gc.multiplayerMode)
                {
                    if (this.gc.serverPlayer)
                    {
                        this.gc.playerAgent.objectMult.SendChatAnnouncement("WantsToGo", text, "");
                        this.gc.playerAgent.objectMult.CallRpcForceShowCharacterSelect();
                    }
                    else
                    {
                        this.gc.playerAgent.objectMult.CallCmdForceShowCharacterSelect(text);
                    }
                }
            }
        }
        else if (this.menuType == "Traits")
        {
            // Trait presses are ignored while a vote counts down. CountdownFinished clears the
            // flag before it presses the winner.
            if (!this.twitchCountdownOn)
            {
                myButton.scrollingHighlighted = true;
                myButton.button.spriteState = new SpriteState
                {
                    highlightedSprite = myButton.solidObjectButtonSelected
                };
                buttonData.scrollingHighlighted = true;
                buttonData.highlightedSprite = this.solidObjectButtonSelected;
                if (this.gc.twitchMode || (this.gc.sessionDataBig.twitchOn && this.gc.sessionDataBig.twitchTraits))
                {
                    this.gc.twitchFunctions.ShowWinner(myButton.scrollingButtonUnlock.unlockName, "StatusEffect", this.agent.isPlayer);
                }
                // For the main player, a stat trait raises that stat by one and shows floating
                // text unless the level is finished; any other trait is added to the main player's
                // status effects.
                if (this.agent == this.gc.playerAgent)
                {
                    if (myButton.scrollingButtonType == "EnduranceTrait")
                    {
                        this.agent.SetEndurance(this.agent.enduranceStatMod + 1, true);
                        if (!this.agent.finishedLevel)
                        {
                            this.gc.spawnerMain.SpawnStatusText(this.agent, "BuffSpecial", "Endurance", "BuffSpecial", "");
                        }
                    }
                    else if (myButton.scrollingButtonType == "SpeedTrait")
                    {
                        this.agent.SetSpeed(this.agent.speedStatMod + 1, true);
                        if (!this.agent.finishedLevel)
                        {
                            this.gc.spawnerMain.SpawnStatusText(this.agent, "BuffSpecial", "Speed", "BuffSpecial", "");
                        }
                    }
                    else if (myButton.scrollingButtonType == "StrengthTrait")
                    {
                        this.agent.SetStrength(this.agent.strengthStatMod + 1, true);
                        if (!this.agent.finishedLevel)
                        {
                            this.gc.spawnerMain.SpawnStatusText(this.agent, "BuffSpecial", "Strength", "BuffSpecial", "");
                        }
                    }
                    else if (myButton.scrollingButtonType == "AccuracyTrait")
                    {
                        this.agent.SetAccuracy(this.agent.accuracyStatMod + 1, true);
                        if (!this.agent.finishedLevel)
                        {
                            this.gc.spawnerMain.SpawnStatusText(this.agent, "BuffSpecial", "Accuracy", "BuffSpecial", "");
                        }
                    }
                    else
                    {
                        this.gc.playerAgent.statusEffects.AddTrait(myButton.scrollingButtonType);
                    }
                    // One level is spent: the agent and session counters both drop, and
                    // canPressButtons goes false so the input loop stops acting on this menu.
                    this.agent.addedEndLevelTrait = true;
                    this.gc.playerAgent.skillPoints.levelsGained--;
                    this.gc.sessionData.levelsGained[this.gc.playerAgent.isPlayer]--;
                    this.gc.audioHandler.Play(this.agent, "AddTrait");
                    this.gc.playerAgent.objectMult.SendChatAnnouncement("ChoseTrait", myButton.scrollingButtonType, "");
                    this.canPressButtons = false;
                    // With no levels left, single player may first show a level feeling vote menu,
                    // under the same conditions as in OpenScrollingMenu, and otherwise goes on to
                    // the next level. Co-op and four-player games use PersonalMenuDelay.
                    if (this.gc.playerAgent.skillPoints.levelsGained == 0)
                    {
                        if (!this.gc.coopMode && !this.gc.fourPlayerMode)
                        {
                            bool showedLevelFeelings = false;
                            if (this.gc.levelFeelingsScript.DoesNextLevelHaveFeeling(false))
                            {
                                if (this.gc.sessionDataBig.twitchOn || this.gc.twitchMode)
                                {
                                    if (this.gc.sessionDataBig.twitchLevelFeelings || this.gc.twitchMode)
                                    {
                                        if (this.gc.sessionData.nextLevelFeeling == "" || this.gc.sessionData.nextLevelFeeling == null)
                                        {
                                            if (!this.gc.challenges.Contains("NoLevelFeelings") && !this.gc.levelFeelingsScript.CanceledAllLevelFeelings() && this.gc.serverPlayer && this.gc.levelFeelingsScript.GetLevelFeeling() != "")
                                            {
                                                base.StartCoroutine(this.ShowMenuDelay("LevelFeelings", this.gc.playerAgent));
                                                showedLevelFeelings = true;
                                            }
                                        }
                                    }
                                }
                            }
                            if (!showedLevelFeelings)
                            {
                                base.StartCoroutine(this.NextLevelDelay());
                            }
                        }
                        else if (this.gc.fourPlayerMode)
                        {
                            base.StartCoroutine(this.PersonalMenuDelay());
                        }
                        else if (this.gc.coopMode)
                        {
                            base.StartCoroutine(this.PersonalMenuDelay());
                        }
                    }
                    else
                    {
                        // With levels left, the rows go inactive and the menu rebuilds itself
                        // after 0.1 seconds, with a new seed and new offers.
                        foreach (ButtonData buttonData4 in this.buttonsData)
                        {
                            buttonData4.isActive = false;
                        }
                        base.Invoke("OpenScrollingMenu", 0.1f);
                    }
                }
                else
                {
                    // For any other player, the matching agent in playerAgentList gets the same
                    // treatment.
                    for (int i = 0; i < this.gc.playerAgentList.Count; i++)
                    {
                        Agent agent = this.gc.playerAgentList[i];
                        if (agent == this.agent)
                        {
                            if (myButton.scrollingButtonType == "EnduranceTrait")
                            {
                                this.agent.SetEndurance(this.agent.enduranceStatMod + 1, true);
                                if (!this.agent.finishedLevel)
                                {
                                    this.gc.spawnerMain.SpawnStatusText(this.agent, "BuffSpecial", "Endurance", "BuffSpecial", "");
                                }
                            }
                            else if (myButton.scrollingButtonType == "SpeedTrait")
                            {
                                this.agent.SetSpeed(this.agent.speedStatMod + 1, true);
                                if (!this.agent.finishedLevel)
                                {
                                    this.gc.spawnerMain.SpawnStatusText(this.agent, "BuffSpecial", "Speed", "BuffSpecial", "");
                                }
                            }
                            else if (myButton.scrollingButtonType == "StrengthTrait")
                            {
                                this.agent.SetStrength(this.agent.strengthStatMod + 1, true);
                                if (!this.agent.finishedLevel)
                                {
                                    this.gc.spawnerMain.SpawnStatusText(this.agent, "BuffSpecial", "Strength", "BuffSpecial", "");
                                }
                            }
                            else if (myButton.scrollingButtonType == "AccuracyTrait")
                            {
                                this.agent.SetAccuracy(this.agent.accuracyStatMod + 1, true);
                                if (!this.agent.finishedLevel)
                                {
                                    this.gc.spawnerMain.SpawnStatusText(this.agent, "BuffSpecial", "Accuracy", "BuffSpecial", "");
                                }
                            }
                            else
                            {
                                agent.statusEffects.AddTrait(myButton.scrollingButtonType);
                            }
                            agent.addedEndLevelTrait = true;
                            agent.skillPoints.levelsGained--;
                            this.gc.sessionData.levelsGained[agent.isPlayer]--;
                            this.gc.audioHandler.Play(this.agent, "AddTrait");
                            this.canPressButtons = false;
                            if (agent.skillPoints.levelsGained == 0)
                            {
                                if (this.gc.coopMode || this.gc.fourPlayerMode)
                                {
                                    base.StartCoroutine(this.PersonalMenuDelay());
                                    // These continues skip the rest of the loop body for the
                                    // matching agent; the loop then carries on over the remaining
                                    // players.
                                    continue;
                                }
                                else if (this.gc.levelFeelingsScript.DoesNextLevelHaveFeeling(false))
                                {
                                    if (this.gc.sessionDataBig.twitchOn || this.gc.twitchMode)
                                    {
                                        if (this.gc.sessionDataBig.twitchLevelFeelings || this.gc.twitchMode)
                                        {
                                            if (this.gc.sessionData.nextLevelFeeling == "" || this.gc.sessionData.nextLevelFeeling == null)
                                            {
                                                if (!this.gc.challenges.Contains("NoLevelFeelings") && !this.gc.levelFeelingsScript.CanceledAllLevelFeelings() && this.gc.serverPlayer && this.gc.levelFeelingsScript.GetLevelFeeling() != "")
                                                {
                                                    base.StartCoroutine(this.ShowMenuDelay("LevelFeelings", this.gc.playerAgent));
                                                    continue;
                                                }
                                            }
                                        }
                                    }
                                }
                                base.StartCoroutine(this.NextLevelDelay());
                                continue;
                            }
                            foreach (ButtonData buttonData5 in this.buttonsData)
                            {
                                buttonData5.isActive = false;
                            }
                            base.Invoke("OpenScrollingMenu", 0.1f);
                        }
                    }
                }
            }
        }
        else if (this.menuType == "Items")
        {
            // Item shop. An available locked item is bought when nuggets cover its cost, and then
            // every row is redrawn, because the purchase can satisfy other items' prerequisites.
            Unlock scrollingButtonUnlock = myButton.scrollingButtonUnlock;
            if (!scrollingButtonUnlock.unlocked && scrollingButtonUnlock.nowAvailable)
            {
                if (scrollingButtonUnlock.cost <= this.gc.sessionDataBig.nuggets)
                {
                    this.gc.unlocks.SubtractNuggets(scrollingButtonUnlock.cost);
                    this.gc.unlocks.DoUnlock(myButton.scrollingButtonType, "Item");
                    this.UpdateActiveCount();
                    this.gc.audioHandler.Play(this.agent, "BuyUnlock");
                    for (int j = 0; j < this.numButtons; j++)
                    {
                        this.SetupItemUnlocks(this.buttonsData[j], this.listUnlocks[j]);
                    }
                    this.UpdateOtherVisibleMenus(this.menuType);
                }
                else
                {
                    this.gc.audioHandler.Play(this.agent, "CantDo");
                }
            }
            else if (!scrollingButtonUnlock.unlocked)
            {
                // A hidden item cannot be bought.
                this.gc.audioHandler.Play(this.agent, "CantDo");
            }
            else if (scrollingButtonUnlock.unlocked)
            {
                // An owned item toggles its pool membership. Taking it out is refused while the
                // active count is at or below the minimum, so 18 active against a minimum of 18
                // blocks it. Putting an item back is never refused.
                bool flag3 = true;
                if (!scrollingButtonUnlock.notActive && this.activeRewardCount <= this.minRewards)
                {
                    this.gc.audioHandler.Play(this.agent, "CantDo");
                    this.ActiveCountFlash();
                    flag3 = false;
                }
                if (flag3)
                {
                    if (scrollingButtonUnlock.notActive)
                    {
                        scrollingButtonUnlock.notActive = false;
                    }
                    else
                    {
                        scrollingButtonUnlock.notActive = true;
                    }
                    this.gc.audioHandler.Play(this.gc.playerAgent, "ClickButton");
                    for (int k = 0; k < this.numButtons; k++)
                    {
                        this.SetupItemUnlocks(this.buttonsData[k], this.listUnlocks[k]);
                    }
                    this.UpdateOtherVisibleMenus(this.menuType);
                    this.UpdateActiveCount();
                    this.gc.unlocks.SaveUnlockData(true);
                }
            }
        }
        else if (this.menuType == "FreeItems")
        {
            // Free items. An unlocked item is added at its starting count without pickup sounds,
            // and a BombMaker also brings a BombTrigger unless one is already held.
            Unlock scrollingButtonUnlock2 = myButton.scrollingButtonUnlock;
            if (scrollingButtonUnlock2.unlocked)
            {
                InvItem invItem = new InvItem();
                invItem.invItemName = scrollingButtonUnlock2.unlockName;
                invItem.SetupDetails(false);
                invItem.invItemCount = invItem.initCount;
                this.agent.inventory.DontPlayPickupSounds(true);
                this.agent.agentInvDatabase.AddItemOrDrop(invItem);
                this.agent.inventory.DontPlayPickupSounds(false);
                this.gc.audioHandler.Play(this.agent, "UseItemTeleporter");
                if (invItem.invItemName == "BombMaker" && !this.agent.agentInvDatabase.HasItem("BombTrigger"))
                {
                    invItem = new InvItem();
                    invItem.invItemName = "BombTrigger";
                    invItem.SetupDetails(false);
                    invItem.invItemCount = invItem.initCount;
                    this.agent.inventory.DontPlayPickupSounds(true);
                    this.agent.agentInvDatabase.AddItemOrDrop(invItem);
                    this.agent.inventory.DontPlayPickupSounds(false);
                }
            }
            else
            {
                this.gc.audioHandler.Play(this.agent, "CantDo");
            }
        }
        else if (this.menuType == "CharacterSelect")
        {
            this.agent.mainGUI.arcadeGUIScript.SelectedCharacter(myButton.scrollingButtonType);
        }
        else if (this.menuType == "Loadouts")
        {
            // A re-roll is allowed when current nuggets plus the refund of the chosen offer cover
            // reRollCost. The offers are rebuilt, rows 1 to 5 are redrawn, the cost is charged,
            // the refund is paid back, and the player's choice is cleared.
            if (myButton.scrollingButtonType == "ReRollLoadouts")
            {
                if (this.gc.sessionDataBig.nuggets + this.gc.sessionDataBig.loadoutNuggetsSpent >= this.reRollCost)
                {
                    this.RefreshLoadouts(true);
                    this.gc.mainGUI.scrollingMenuScript.loadingLoadouts = true;
                    this.SortUnlocks(this.loadoutList, "Loadout");
                    this.gc.mainGUI.scrollingMenuScript.loadingLoadouts = false;
                    for (int j = 1; j < 6; j++)
                    {
                        this.SetupLoadouts(this.buttonsData[j], this.listUnlocks[j]);
                    }
                    this.gc.unlocks.SubtractNuggets(this.reRollCost);
                    this.gc.unlocks.AddNuggets(this.gc.sessionDataBig.loadoutNuggetsSpent);
                    this.gc.sessionDataBig.loadoutNuggetsSpent = 0;
                    if (this.agent.isPlayer == 1)
                    {
                        this.gc.sessionDataBig.loadouts1.Clear();
                    }
                    else if (this.agent.isPlayer == 2)
                    {
                        this.gc.sessionDataBig.loadouts2.Clear();
                    }
                    else if (this.agent.isPlayer == 3)
                    {
                        this.gc.sessionDataBig.loadouts3.Clear();
                    }
                    else if (this.agent.isPlayer == 4)
                    {
                        this.gc.sessionDataBig.loadouts4.Clear();
                    }
                    this.gc.audioHandler.Play(this.agent, "BuyItem");
                    this.gc.unlocks.SaveUnlockData(true);
                }
                else
                {
                    this.gc.audioHandler.Play(this.agent, "CantDo");
                }
            }
            else if (!myButton.scrollingHighlighted)
            {
                // The player's current choice, if any, is refunded into the budget. With 3
                // nuggets, a current choice at cost2 4 and a new one at 6, the budget is 7, and 2
                // more nuggets are charged.
                Unlock unlock = null;
                if (this.agent.isPlayer == 1 && this.gc.sessionDataBig.loadouts1.Count != 0)
                {
                    unlock = this.gc.unlocks.GetUnlock(this.gc.sessionDataBig.loadouts1[0], "Item");
                }
                else if (this.agent.isPlayer == 2 && this.gc.sessionDataBig.loadouts2.Count != 0)
                {
                    unlock = this.gc.unlocks.GetUnlock(this.gc.sessionDataBig.loadouts2[0], "Item");
                }
                else if (this.agent.isPlayer == 3 && this.gc.sessionDataBig.loadouts3.Count != 0)
                {
                    unlock = this.gc.unlocks.GetUnlock(this.gc.sessionDataBig.loadouts3[0], "Item");
                }
                else if (this.agent.isPlayer == 4 && this.gc.sessionDataBig.loadouts4.Count != 0)
                {
                    unlock = this.gc.unlocks.GetUnlock(this.gc.sessionDataBig.loadouts4[0], "Item");
                }
                int num = 0;
                int num2 = this.gc.sessionDataBig.nuggets;
                if (unlock != null)
                {
                    num = unlock.cost2;
                    num2 += num;
                }
                if (myButton.scrollingButtonUnlock.cost2 <= num2)
                {
                    this.gc.unlocks.SubtractNuggets(myButton.scrollingButtonUnlock.cost2 - num);
                    // Spent is set to the full price of the new choice, which a later deselect or
                    // re-roll refunds.
                    this.gc.sessionDataBig.loadoutNuggetsSpent = myButton.scrollingButtonUnlock.cost2;
                    // Only one offer can be chosen, so every row is cleared before this one is
                    // marked.
                    foreach (ButtonData buttonData6 in this.buttonsData)
                    {
                        buttonData6.scrollingHighlighted = false;
                        buttonData6.highlightedSprite = this.solidObjectButton;
                    }
                    myButton.scrollingHighlighted = true;
                    myButton.button.spriteState = new SpriteState
                    {
                        highlightedSprite = myButton.solidObjectButtonSelected
                    };
                    buttonData.scrollingHighlighted = true;
                    buttonData.highlightedSprite = this.solidObjectButtonSelected;
                    // The player's list is replaced by the single chosen item.
                    if (this.agent.isPlayer == 1)
                    {
                        this.gc.sessionDataBig.loadouts1.Clear();
                        this.gc.sessionDataBig.loadouts1.Add(myButton.scrollingButtonType);
                    }
                    else if (this.agent.isPlayer == 2)
                    {
                        this.gc.sessionDataBig.loadouts2.Clear();
                        this.gc.sessionDataBig.loadouts2.Add(myButton.scrollingButtonType);
                    }
                    else if (this.agent.isPlayer == 3)
                    {
                        this.gc.sessionDataBig.loadouts3.Clear();
                        this.gc.sessionDataBig.loadouts3.Add(myButton.scrollingButtonType);
                    }
                    else if (this.agent.isPlayer == 4)
                    {
                        this.gc.sessionDataBig.loadouts4.Clear();
                        this.gc.sessionDataBig.loadouts4.Add(myButton.scrollingButtonType);
                    }
                    this.gc.audioHandler.Play(this.agent, "BuyItem");
                }
                else
                {
                    this.gc.audioHandler.Play(this.agent, "CantDo");
                }
            }
            else
            {
                // Pressing the chosen offer again refunds its price and removes it from the
                // player's list.
                this.gc.unlocks.AddNuggets(myButton.scrollingButtonUnlock.cost2);
                this.gc.sessionDataBig.loadoutNuggetsSpent = 0;
                myButton.scrollingHighlighted = false;
                myButton.button.spriteState = new SpriteState
                {
                    highlightedSprite = myButton.solidObjectButton
                };
                buttonData.scrollingHighlighted = false;
                buttonData.highlightedSprite = this.solidObjectButton;
                if (this.agent.isPlayer == 1)
                {
                    this.gc.sessionDataBig.loadouts1.Remove(myButton.scrollingButtonType);
                }
                else if (this.agent.isPlayer == 2)
                {
                    this.gc.sessionDataBig.loadouts2.Remove(myButton.scrollingButtonType);
                }
                else if (this.agent.isPlayer == 3)
                {
                    this.gc.sessionDataBig.loadouts3.Remove(myButton.scrollingButtonType);
                }
                else if (this.agent.isPlayer == 4)
                {
                    this.gc.sessionDataBig.loadouts4.Remove(myButton.scrollingButtonType);
                }
                this.gc.audioHandler.Play(this.agent, "BuyItem");
            }
        }
        else if (this.menuType == "TraitUnlocks")
        {
            // Trait shop: the same buy and pool rules as the item shop, checked against the trait
            // counts.
            Unlock scrollingButtonUnlock2 = myButton.scrollingButtonUnlock;
            if (!scrollingButtonUnlock2.unlocked && scrollingButtonUnlock2.nowAvailable)
            {
                if (scrollingButtonUnlock2.cost <= this.gc.sessionDataBig.nuggets)
                {
                    this.gc.unlocks.SubtractNuggets(scrollingButtonUnlock2.cost);
                    this.gc.unlocks.DoUnlock(myButton.scrollingButtonType, "Trait");
                    this.UpdateActiveCount();
                    this.gc.audioHandler.Play(this.agent, "BuyUnlock");
                    for (int j = 0; j < this.numButtons; j++)
                    {
                        this.SetupTraitUnlocks(this.buttonsData[j], this.listUnlocks[j]);
                    }
                    this.UpdateOtherVisibleMenus(this.menuType);
                }
                else
                {
                    this.gc.audioHandler.Play(this.agent, "CantDo");
                }
            }
            else if (!scrollingButtonUnlock2.unlocked)
            {
                this.gc.audioHandler.Play(this.agent, "CantDo");
            }
            else if (scrollingButtonUnlock2.unlocked)
            {
                bool flag4 = true;
                if (!scrollingButtonUnlock2.notActive && this.activeTraitCount <= this.minTraits)
                {
                    this.gc.audioHandler.Play(this.agent, "CantDo");
                    this.ActiveCountFlash();
                    flag4 = false;
                }
                if (flag4)
                {
                    if (scrollingButtonUnlock2.notActive)
                    {
                        scrollingButtonUnlock2.notActive = false;
                    }
                    else
                    {
                        scrollingButtonUnlock2.notActive = true;
                    }
                    this.gc.audioHandler.Play(this.gc.playerAgent, "ClickButton");
                    for (int j = 0; j < this.numButtons; j++)
                    {
                        this.SetupTraitUnlocks(this.buttonsData[j], this.listUnlocks[j]);
                    }
                    this.UpdateOtherVisibleMenus(this.menuType);
                    this.UpdateActiveCount();
                    this.gc.unlocks.SaveUnlockData(true);
                }
            }
        }
        else if (this.menuType == "Rewards")
        {
            // A reward press shows and posts the winner, and HideRewardsDelay hands the item over
            // after a pause.
            if (!this.twitchCountdownOn)
            {
                myButton.scrollingHighlighted = true;
                myButton.button.spriteState = new SpriteState
                {
                    highlightedSprite = myButton.solidObjectButtonSelected
                };
                buttonData.scrollingHighlighted = true;
                buttonData.highlightedSprite = this.solidObjectButtonSelected;
                this.gc.audioHandler.Play(this.agent, "ChooseReward");
                this.canPressButtons = false;
                this.gc.twitchFunctions.twitchVoteText.text = this.gc.nameDB.GetName("Winner", "Interface") + "\n<color=yellow>" + this.gc.nameDB.GetName(myButton.scrollingButtonItem.invItemName, "Item") + "</color> ";
                this.gc.twitchFunctions.PostMessage("/me *** " + this.gc.nameDB.GetName("TwitchWinnerChat", "Interface") + ":  " + this.gc.nameDB.GetName(myButton.scrollingButtonItem.invItemName, "Item") + " ***");
                base.StartCoroutine(this.HideRewardsDelay(myButton));
            }
        }
        else if (this.menuType == "LevelFeelings")
        {
            // A level feeling press stores the feeling for the next level, announces it, and moves
            // on after the delay.
            if (!this.twitchCountdownOn)
            {
                myButton.scrollingHighlighted = true;
                myButton.button.spriteState = new SpriteState
                {
                    highlightedSprite = myButton.solidObjectButtonSelected
                };
                buttonData.scrollingHighlighted = true;
                buttonData.highlightedSprite = this.solidObjectButtonSelected;
                this.gc.sessionData.nextLevelFeeling = myButton.scrollingButtonLevelFeeling;
                this.gc.audioHandler.Play(this.agent, "ChooseDisaster");
                this.canPressButtons = false;
                this.gc.twitchFunctions.twitchVoteText.text = this.gc.nameDB.GetName("Winner", "Interface") + "\n<color=yellow>" + this.gc.nameDB.GetName("LevelFeeling" + myButton.scrollingButtonLevelFeeling + "_Name", "Interface") + "</color> ";
                this.gc.twitchFunctions.PostMessage("/me *** " + this.gc.nameDB.GetName("TwitchWinnerChat", "Interface") + ":  " + this.gc.nameDB.GetName("LevelFeeling" + myButton.scrollingButtonLevelFeeling + "_Name", "Interface") + " ***");
                this.gc.playerAgent.objectMult.SendChatAnnouncement("ChoseDisaster", myButton.scrollingButtonType, "");
                if (this.gc.coopMode || this.gc.fourPlayerMode)
                {
                    base.StartCoroutine(this.NextLevelDelay());
                }
                else
                {
                    base.StartCoroutine(this.NextLevelDelay());
                }
            }
        }
        else if (this.menuType == "Achievements")
        {
        }
        else if (this.menuType == "Loadout")
        {
        }
        else if (this.menuType == "UpgradeTrait")
        {
            // The upgrade price matches SetupUpgradeTraits. moneySuccess on the interaction object
            // decides whether the agent can pay, and usingAugmentationBooth is set only around the
            // trait change.
            Unlock unlock2 = this.gc.unlocks.GetUnlock(myButton.scrollingButtonUnlock.upgrade, "Trait");
            int num3 = 0;
            if (unlock2 != null)
            {
                num3 = unlock2.cost3;
            }
            else
            {
                num3 = myButton.scrollingButtonUnlock.cost3;
            }
            if (this.agent.interactionHelper.interactionObjectReal.moneySuccess(Mathf.Abs(num3 * this.upgradeTraitAdjust)))
            {
                this.agent.usingAugmentationBooth = true;
                this.agent.statusEffects.AddTrait(myButton.scrollingButtonUnlock.upgrade);
                Debug.Log(string.Concat(new string[]
                {
                    "UpgradeTrait: ",
                    myButton.scrollingButtonUnlock.unlockName,
                    " - ",
                    myButton.scrollingButtonUnlock.upgrade
                }));
                this.gc.audioHandler.Play(this.agent, "AddTrait");
                this.agent.mainGUI.HideScrollingMenuPersonal();
                this.agent.usingAugmentationBooth = false;
            }
            else
            {
                this.gc.audioHandler.Play(this.agent, "CantDo");
            }
        }
        else if (this.menuType == "RemoveTrait")
        {
            // The removal price matches SetupRemoveTraits. When the agent can pay, the trait is
            // removed and the personal menu closes.
            if (this.agent.interactionHelper.interactionObjectReal.moneySuccess(Mathf.Abs(myButton.scrollingButtonUnlock.cost3 * this.removeTraitAdjust)))
            {
                this.agent.usingAugmentationBooth = true;
                this.agent.statusEffects.RemoveTrait(myButton.scrollingButtonUnlock.unlockName);
                Debug.Log("RemoveTrait: " + myButton.scrollingButtonUnlock.unlockName);
                this.agent.mainGUI.HideScrollingMenuPersonal();
                this.agent.usingAugmentationBooth = false;
            }
            else
            {
                this.gc.audioHandler.Play(this.agent, "CantDo");
            }
        }
        else if (this.menuType == "ChangeTraitRandom")
        {
            // Swap candidates depend on the old trait. An upgrade swaps for another upgrade the
            // agent lacks, a negative trait swaps for a character-creation trait with the same
            // cost3 and no recommendations, and any other trait swaps for a trait with the same
            // cost3. None may be cantSwap or removal, and a trait tied to special abilities needs
            // one of them to be held.
            List<Unlock> list = new List<Unlock>();
            if (myButton.scrollingButtonUnlock.isUpgrade)
            {
                for (int num4 = 0; num4 < this.gc.sessionDataBig.unlocks.Count; num4++)
                {
                    Unlock unlock3 = this.gc.sessionDataBig.unlocks[num4];
                    bool flag5 = true;
                    if (unlock3.specialAbilities.Count > 0)
                    {
                        flag5 = false;
                        foreach (string id2 in unlock3.specialAbilities)
                        {
                            if (this.agent.statusEffects.hasSpecialAbility(id2))
                            {
                                flag5 = true;
                            }
                        }
                    }
                    if (unlock3.isUpgrade && myButton.scrollingButtonUnlock.isUpgrade && !this.agent.statusEffects.hasTrait(unlock3.unlockName) && !unlock3.cantSwap && !unlock3.removal && flag5 && this.CanHaveSpecialAbility(unlock3))
                    {
                        list.Add(unlock3);
                    }
                }
            }
            else if (myButton.scrollingButtonUnlock.cost3 < 0)
            {
                for (int num5 = 0; num5 < this.gc.sessionDataBig.traitUnlocksCharacterCreation.Count; num5++)
                {
                    Unlock unlock4 = this.gc.sessionDataBig.traitUnlocksCharacterCreation[num5];
                    bool flag6 = true;
                    if (unlock4.specialAbilities.Count > 0)
                    {
                        flag6 = false;
                        foreach (string id3 in unlock4.specialAbilities)
                        {
                            if (this.agent.statusEffects.hasSpecialAbility(id3))
                            {
                                flag6 = true;
                            }
                        }
                    }
                    if (unlock4.cost3 == myButton.scrollingButtonUnlock.cost3 && this.TraitOK(unlock4) && this.HasNoCancellations(unlock4) && unlock4.recommendations.Count == 0 && !unlock4.cantSwap && !unlock4.removal && flag6 && this.CanHaveSpecialAbility(unlock4))
                    {
                        list.Add(unlock4);
                    }
                }
            }
            else
            {
                for (int num6 = 0; num6 < this.gc.sessionDataBig.traitUnlocks.Count; num6++)
                {
                    Unlock unlock5 = this.gc.sessionDataBig.traitUnlocks[num6];
                    bool flag7 = true;
                    if (unlock5.specialAbilities.Count > 0)
                    {
                        flag7 = false;
                        foreach (string id4 in unlock5.specialAbilities)
                        {
                            if (this.agent.statusEffects.hasSpecialAbility(id4))
                            {
                                flag7 = true;
                            }
                        }
                    }
                    if (unlock5.cost3 == myButton.scrollingButtonUnlock.cost3 && this.TraitOK(unlock5) && this.HasNoCancellations(unlock5) && !unlock5.cantSwap && !unlock5.removal && flag7 && this.CanHaveSpecialAbility(unlock5))
                    {
                        list.Add(unlock5);
                    }
                }
            }
            // The price is worked out as in SetupChangeTraitsRandom.
            int num7 = 0;
            if (myButton.scrollingButtonUnlock.cost3 < 0)
            {
                num7 = Mathf.Abs(myButton.scrollingButtonUnlock.cost3 * this.changeTraitRandomAdjustNegativeTrait);
            }
            else
            {
                num7 = Mathf.Abs(myButton.scrollingButtonUnlock.cost3 * this.changeTraitRandomAdjustPositiveTrait);
            }
            // With no candidate, the agent says it cannot swap, and no money is taken.
            if (list.Count == 0)
            {
                this.agent.SayDialogue("CantChangeTraitRandomEquivalent");
                this.gc.audioHandler.Play(this.agent, "CantDo");
            }
            else if (this.agent.interactionHelper.interactionObjectReal.moneySuccess(num7))
            {
                this.agent.usingAugmentationBooth = true;
                // The replacement is drawn at random, and the old trait is removed before the new
                // one is added.
                Unlock unlock6 = list[UnityEngine.Random.Range(0, list.Count)];
                this.agent.statusEffects.RemoveTrait(myButton.scrollingButtonUnlock.unlockName);
                this.agent.statusEffects.AddTrait(unlock6.unlockName);
                Debug.Log("ChangeTrait: " + myButton.scrollingButtonUnlock.unlockName + " - " + unlock6.unlockName);
                this.gc.audioHandler.Play(this.agent, "AddTrait");
                this.agent.mainGUI.HideScrollingMenuPersonal();
                this.agent.usingAugmentationBooth = false;
            }
            else
            {
                this.gc.audioHandler.Play(this.agent, "CantDo");
            }
        }
        else if (this.menuType == "RewardConfigs" || this.menuType == "TraitConfigs" || this.menuType == "MutatorConfigs")
        {
            // Keyboard players select a config row, which puts its name in the entry field, while
            // the Empty row clears the field. Gamepad players load straight away.
            if (this.gc.playerAgent.controllerType == "Keyboard")
            {
                foreach (ButtonData buttonData7 in this.buttonsData)
                {
                    buttonData7.scrollingHighlighted = false;
                    buttonData7.highlightedSprite = this.solidObjectButton;
                }
                myButton.scrollingHighlighted = true;
                myButton.button.spriteState = new SpriteState
                {
                    highlightedSprite = myButton.solidObjectButtonSelected
                };
                buttonData.scrollingHighlighted = true;
                buttonData.highlightedSprite = this.solidObjectButtonSelected;
                if (buttonData.scrollingButtonConfigName != "" && buttonData.scrollingButtonConfigName != null && buttonData.scrollingButtonConfigName != "Empty")
                {
                    this.configInputField.text = buttonData.scrollingButtonConfigName;
                }
                else
                {
                    this.configInputField.text = "";
                }
                this.configButtons.transform.Find("DeleteConfigButton").gameObject.SetActive(true);
                this.configButtons.transform.Find("ReallyDeleteConfigButton").gameObject.SetActive(false);
                this.gc.audioHandler.Play(this.agent, "ClickButton");
            }
            else
            {
                this.PressedLoadConfigButton();
            }
        }
        // Redraw the visible cells from buttonsData.
        try
        {
            scrollerController.myScroller.RefreshActiveCellViews();
        }
        catch { }
    }

    /// <summary>
    /// Scrolls the details text by moving its anchored y. The upper limit is the text height minus
    /// the scroll bar height, recomputed on every call, and the lower limit is MinDetailsScroll. A
    /// delta of -1 moves the text 100 up. A negative delta is ignored when the details scroll bar
    /// is already at 0.
    /// </summary>
    public void DoDetailsScroll(float scrollDelta)
    {
        RectTransform component = this.detailsText.GetComponent<RectTransform>();
        RectTransform component2 = this.scrollBarDetails.GetComponent<RectTransform>();
        this.MaxDetailsScroll = component.rect.height - component2.rect.height;
        if (!(this.scrollBarDetails.value <= 0f && scrollDelta < 0f))
        {
            component.anchoredPosition += new Vector2(0f, -scrollDelta * this.DetailsScrollSpeed);
            // Clamp into the range from MinDetailsScroll to MaxDetailsScroll. The lower bound is
            // tested first, so it wins if the text is shorter than the range.
            if (component.anchoredPosition.y < this.MinDetailsScroll)
            {
                component.anchoredPosition = new Vector2(0f, this.MinDetailsScroll);
            }
            else if (component.anchoredPosition.y > this.MaxDetailsScroll)
            {
                component.anchoredPosition = new Vector2(0f, this.MaxDetailsScroll);
            }
        }
    }

    /// <summary>
    /// Gamepad shortcuts for the config menus while a scrolling menu is open. UIExtra2 saves,
    /// UIExtra deletes except on console, and StatsJ opens the virtual keyboard for the file name.
    /// </summary>
    private void Update()
    {
        if (this.menuType == "RewardConfigs" || this.menuType == "TraitConfigs" || this.menuType == "MutatorConfigs")
        {
            if (this.gc.playerAgent.mainGUI.openedScrollingMenu || this.gc.playerAgent.mainGUI.openedScrollingMenuPersonal)
            {
                if (this.gc.playerControl.pressButtonDown("UIExtra2", this.gc.playerAgent) && this.gc.playerAgent.controllerType != "Keyboard")
                {
                    this.PressedSaveConfigButton();
                }
                else if (this.gc.playerControl.pressButtonDown("UIExtra", this.gc.playerAgent) && this.gc.playerAgent.controllerType != "Keyboard" && !this.gc.consoleVersion)
                {
                    // A second delete press confirms, because the first press swapped in the
                    // ReallyDelete button.
                    if (this.configButtons.transform.Find("ReallyDeleteConfigButton").gameObject.activeSelf)
                    {
                        this.PressedReallyDeleteConfigButton();
                    }
                    else
                    {
                        this.PressedDeleteConfigButton();
                    }
                }
                else if (this.gc.playerControl.pressButtonDown("StatsJ", this.gc.playerAgent) && this.gc.playerAgent.controllerType != "Keyboard")
                {
                    // The keyboard type is set before it is opened, so the entry is treated as a
                    // file name.
                    this.gc.menuGUI.virtualKeyboardType = "EnterFileName";
                    this.gc.menuGUI.AccessVirtualKeyboard();
                }
            }
        }
    }

    /// <summary>
    /// Input loop that runs once per frame while its menu is open: the shared menu while the main
    /// GUI reports it open, and a personal menu while its agent's GUI does. For the main player it
    /// handles wheel scrolling, close keys and paging, and for other co-op players it handles
    /// closing and paging. It also advances the menu and vote timers.
    /// </summary>
    public IEnumerator ScrollingMenuCoroutine()
    {
        bool openedScrollingMenuPersonal = false;
        if (this.agent != null && this.agent.mainGUI.openedScrollingMenuPersonal)
        {
            openedScrollingMenuPersonal = true;
        }
        // The shared menu follows the main GUI flag. A personal menu follows the local copy, which
        // is refreshed after each yield.
        while ((this.gc.mainGUI.openedScrollingMenu && !this.isPersonal) || (openedScrollingMenuPersonal && this.isPersonal))
        {
            if (this.agent != null && this.canPressButtons)
            {
                if (this.agent == this.gc.playerAgent)
                {
                    if (agent.controllerType == "Keyboard")
                    {
                        // Each wheel notch moves two rows: with 32 rows the step is 46 / (20 × 46)
                        // × 2 = 0.1 of the bar.
                        if (Input.GetAxis("Mouse ScrollWheel") < 0f)
                        {
                            this.scrollBar.value = Mathf.Clamp01(this.scrollBar.value - this.yOffset / ((this.numButtons - this.numButtonsOnScreen) * this.yOffset) * 2f);
                        }
                        else if (Input.GetAxis("Mouse ScrollWheel") > 0f)
                        {
                            this.scrollBar.value = Mathf.Clamp01(this.scrollBar.value + this.yOffset / ((this.numButtons - this.numButtonsOnScreen) * this.yOffset) * 2f);
                        }
                        if (this.gc.playerControl.pressButtonDown("SpecialAbilityK", this.agent))
                        {
                            // The keyboard close key does nothing after the level is finished, on
                            // rewards and character select, or on the opening frame.
                            if (!this.gc.finishedLevel && this.menuType != "Rewards" && this.menuType != "CharacterSelect" && !justOpened)
                            {
                                if (this.isPersonal)
                                {
                                    this.gc.playerAgent.mainGUI.HideScrollingMenuPersonal();
                                }
                                else
                                {
                                    this.gc.playerAgent.mainGUI.HideScrollingMenu();
                                }
                            }
                        }
                    }
                    // Cancel closes the menu except after the level is finished, on rewards and on
                    // character select.
                    if (this.gc.playerControl.pressButtonDown("UICancel", this.agent))
                    {
                        if (!this.gc.finishedLevel && this.menuType != "Rewards" && this.menuType != "CharacterSelect")
                        {
                            if (this.isPersonal)
                            {
                                this.gc.playerAgent.mainGUI.HideScrollingMenuPersonal();
                            }
                            else
                            {
                                this.gc.playerAgent.mainGUI.HideScrollingMenu();
                            }
                        }
                    }
                    if (agent.controllerType == "Gamepad")
                    {
                        if (this.gc.playerControl.pressButtonDown("UIPageDown", this.agent))
                        {
                            // Page down moves ten rows, clamped to the last row. The bar is
                            // re-centred on the target, the target cell gets one frame to be
                            // created, and that cell is then selected. refreshing stops
                            // ShowDetails from re-centring in between.
                            int newButtonNum = Mathf.Clamp(this.curSelectedButtonNum + 10, 0, (int)this.numButtons - 1);
                            if (this.usingEfficientScroller)
                            {
                                refreshing = true;
                                this.scrollBar.value = Mathf.Clamp01(1f - this.yOffset / ((this.numButtons - this.numButtonsOnScreen + 1f) * this.yOffset) * ((float)newButtonNum - (this.numButtonsOnScreen / 2f - 1f)));
                                yield return null;
                                try
                                {
                                    agent.mainGUI.curSelected = scrollerController.myScroller.GetCellViewAtDataIndex(newButtonNum).GetComponent<Selectable>();
                                }
                                catch
                                {
                                    Debug.LogError("ScrollingMenu PageDown Error");
                                }
                                refreshing = false;

                            }
                            this.agent.mainGUI.curSelectedChild = newButtonNum;
                        }
                        else if (this.gc.playerControl.pressButtonDown("UIPageUp", this.agent))
                        {
                            // Page up moves ten rows the other way, clamped to row 0.
                            int newButtonNum2 = Mathf.Clamp(this.curSelectedButtonNum - 10, 0, (int)this.numButtons - 1);
                            if (this.usingEfficientScroller)
                            {
                                refreshing = true;
                                this.scrollBar.value = Mathf.Clamp01(1f - this.yOffset / ((this.numButtons - this.numButtonsOnScreen + 1f) * this.yOffset) * ((float)newButtonNum2 - (this.numButtonsOnScreen / 2f - 1f)));
                                yield return null;
                                try
                                {
                                    agent.mainGUI.curSelected = scrollerController.myScroller.GetCellViewAtDataIndex(newButtonNum2).GetComponent<Selectable>();
                                }
                                catch
                                {
                                    Debug.LogError("ScrollingMenu PageUp Error");
                                }
                                refreshing = false;
                            }
                            this.agent.mainGUI.curSelectedChild = newButtonNum2;
                        }
                    }
                }
                else if (this.gc.coopMode || this.gc.fourPlayerMode)
                {
                    // Other local players get cancel and paging for their matching agent. Here the
                    // bar moves only when the target cell is not drawn yet.
                    for (int i = 0; i < this.gc.playerAgentList.Count; i++)
                    {
                        Agent agent = this.gc.playerAgentList[i];
                        if (this.agent == agent)
                        {
                            if (this.gc.playerControl.pressButtonDown("UICancel", this.agent))
                            {
                                if (!this.gc.finishedLevel && this.menuType != "Rewards" && this.menuType != "CharacterSelect")
                                {
                                    if (this.isPersonal)
                                    {
                                        agent.mainGUI.HideScrollingMenuPersonal();
                                    }
                                    else
                                    {
                                        agent.mainGUI.HideScrollingMenu();
                                    }
                                }
                            }
                            if (agent.controllerType == "Gamepad")
                            {
                                if (this.gc.playerControl.pressButtonDown("UIPageDown", this.agent))
                                {
                                    int newButtonNum3 = Mathf.Clamp(this.curSelectedButtonNum + 10, 0, (int)this.numButtons - 1);
                                    if (this.usingEfficientScroller)
                                    {
                                        refreshing = true;
                                        if (scrollerController.myScroller.GetCellViewAtDataIndex(newButtonNum3) == null)
                                        {
                                            this.scrollBar.value = Mathf.Clamp01(1f - this.yOffset / ((this.numButtons - this.numButtonsOnScreen + 1f) * this.yOffset) * ((float)newButtonNum3 - (this.numButtonsOnScreen / 2f - 1f)));
                                        }
                                        yield return null;
                                        try
                                        {
                                            agent.mainGUI.curSelected = scrollerController.myScroller.GetCellViewAtDataIndex(newButtonNum3).GetComponent<Selectable>();
                                        }
                                        catch
                                        {
                                            Debug.LogError("ScrollingMenu PageDown Error");
                                        }
                                        refreshing = false;
                                    }
                                    this.agent.mainGUI.curSelectedChild = newButtonNum3;
                                }
                                else if (this.gc.playerControl.pressButtonDown("UIPageUp", this.agent))
                                {
                                    int newButtonNum4 = Mathf.Clamp(this.curSelectedButtonNum - 10, 0, (int)this.numButtons - 1);
                                    if (this.usingEfficientScroller)
                                    {
                                        refreshing = true;
                                        if (scrollerController.myScroller.GetCellViewAtDataIndex(newButtonNum4) == null)
                                        {
                                            this.scrollBar.value = Mathf.Clamp01(1f - this.yOffset / ((this.numButtons - this.numButtonsOnScreen + 1f) * this.yOffset) * ((float)newButtonNum4 - (this.numButtonsOnScreen / 2f - 1f)));
                                        }
                                        yield return null;
                                        try
                                        {
                                            agent.mainGUI.curSelected = scrollerController.myScroller.GetCellViewAtDataIndex(newButtonNum4).GetComponent<Selectable>();
                                        }
                                        catch
                                        {
                                            Debug.LogError("ScrollingMenu PageUp Error");
                                        }
                                        refreshing = false;
                                    }
                                    this.agent.mainGUI.curSelectedChild = newButtonNum4;
                                }
                            }
                        }
                    }
                }
            }
            // Menu time is counted in real seconds, deltaTime divided by timeScale, so a 0.004
            // frame at scale 0.2 adds 0.02. A paused game, at scale 0, adds nothing.
            if (Time.timeScale > 0f)
            {
                this.timeOnMenu += Time.deltaTime * (1f / Time.timeScale);
            }
            // Only the main player's menu advances the vote clock.
            if (this.twitchCountdownOn && this.agent == this.gc.playerAgent)
            {
                this.twitchCountdown += Time.deltaTime;
            }
            yield return null;
            // The flag is read again after the yield, so the loop ends once the agent's personal
            // menu closes.
            if (this.agent != null)
            {
                if (this.agent.mainGUI.openedScrollingMenuPersonal)
                {
                    openedScrollingMenuPersonal = true;
                }
                else
                {
                    openedScrollingMenuPersonal = false;
                }
            }
        }
        yield break;
    }

    /// <summary>
    /// Ends a vote. TallyVote gives the winning row for this player, or -1 when there is none, and
    /// then a random row wins. The row's drawn cell is pressed through PushedButton, so a cell must
    /// exist for that index.
    /// </summary>
    public void CountdownFinished()
    {
        this.twitchCountdownOn = false;
        int attempt = 0;
        int num = this.gc.twitchFunctions.TallyVote(this.agent.isPlayer);
        if (num == -1)
        {
            attempt = UnityEngine.Random.Range(0, this.buttonsData.Count);
        }
        else
        {
            attempt = num;
        }
        PushedButton(scrollerController.myScroller.GetCellViewAtDataIndex(attempt).GetComponent<ButtonHelper>());
    }

    /// <summary>
    /// Fills the details for a character type. It resets the scene's DummyAgent, sets its
    /// agentName, runs SetupAgentStats, and lists the stats, ability, traits and items the dummy
    /// ends up with. Stats show as mod + 1 out of 4, so a strength mod of 2 reads 3/4.
    /// </summary>
    public void ShowAgentStats(string mySlotAgentType)
    {
        Agent component = GameObject.Find("DummyAgent").GetComponent<Agent>();
        // The dummy's previous contents are cleared first, so nothing from the last character
        // shown remains.
        component.agentHitboxScript.canHaveFacialHair = false;
        component.inventory.DestroyAllItems();
        component.inventory.startingHeadPiece = "";
        component.inventory.equippedSpecialAbility = null;
        component.inventory.defaultArmorHead = null;
        component.inventory.equippedArmor = null;
        component.inventory.equippedArmorHead = null;
        component.agentName = mySlotAgentType;
        component.statusEffects.TraitList.Clear();
        component.SetupAgentStats("");
        this.detailsText.text = string.Concat(new string[]
        {
            "<color=yellow>- ",
            this.gc.nameDB.GetName("Stats", "Interface"),
            " - </color>\n",
            this.gc.nameDB.GetName("Endurance", "Interface"),
            ": ",
            (component.enduranceStatMod + 1).ToString(),
            "/4\n",
            this.gc.nameDB.GetName("Strength", "Interface"),
            ": ",
            (component.strengthStatMod + 1).ToString(),
            "/4\n",
            this.gc.nameDB.GetName("Accuracy", "Interface"),
            ": ",
            (component.accuracyStatMod + 1).ToString(),
            "/4\n",
            this.gc.nameDB.GetName("Speed", "Interface"),
            ": ",
            (component.speedStatMod + 1).ToString(),
            "/4\n"
        });
        // The special ability section appears only when the dummy ends up with one equipped.
        if (component.inventory.equippedSpecialAbility != null)
        {
            Text text = this.detailsText;
            text.text = text.text + "\n<color=yellow>- " + this.gc.nameDB.GetName("SpecialAbility", "Interface") + " - </color>\n";
            text = this.detailsText;
            text.text = text.text + "<color=cyan>" + this.gc.nameDB.GetName(component.inventory.equippedSpecialAbility.invItemName, "Item") + "</color>\n<color=white>" + this.gc.nameDB.GetName(component.inventory.equippedSpecialAbility.invItemName, "Description") + "</color>\n";
        }
        Text text2 = this.detailsText;
        text2.text = text2.text + "\n<color=yellow>- " + this.gc.nameDB.GetName("Traits", "Interface") + " - </color>\n";
        foreach (Trait trait in component.statusEffects.TraitList)
        {
            Text text5 = this.detailsText;
            text5.text = text5.text + "<color=cyan>" + this.gc.nameDB.GetName(trait.traitName, "StatusEffect") + "</color>\n<color=white>" + this.gc.nameDB.GetName(trait.traitName, "Description") + "</color>\n";
        }
        Text text3 = this.detailsText;
        text3.text = text3.text + "\n<color=yellow>- " + this.gc.nameDB.GetName("StartingItems", "Interface") + " - </color>\n";
        // Counts appear only for items held more than once; weapons and armour show their name
        // alone.
        foreach (InvItem invItem in component.inventory.InvItemList)
        {
            if (invItem.invItemName != null)
            {
                this.detailsText.text += invItem.invItemRealName;
                if (invItem.invItemCount > 1 && invItem.itemType != "WeaponProjectile" && invItem.itemType != "WeaponMelee" && !invItem.isArmor && !invItem.isArmorHead)
                {
                    Text text4 = this.detailsText;
                    text4.text = text4.text + " (" + invItem.invItemCount.ToString() + ")\n";
                }
                else
                {
                    this.detailsText.text += "\n";
                }
            }
        }
    }

    /// <summary>
    /// Loads the chosen config and closes the menu. On console the focused row's saved elements are
    /// loaded. Elsewhere the chosen config is the highlighted row for keyboard players, or the row
    /// whose name equals the entry field for gamepad players, and with no match CantDo plays.
    /// </summary>
    public void PressedLoadConfigButton()
    {
        if (this.gc.consoleVersion)
        {
            // Console rows map onto dataList by index, as built in OpenScrollingMenu.
            for (int i = 0; i < this.buttonsData.Count; i++)
            {
                if (i == this.curSelectedButton.scrollingButtonNum)
                {
                    this.gc.saveConfigs.LoadElements(this.gc.saveConfigs.dataList[i].activeElements);
                    this.agent.mainGUI.HideScrollingMenu();
                    return;
                }
            }
            return;
        }
        else
        {
            string text = "";
            foreach (ButtonData buttonData in this.buttonsData)
            {
                if (this.agent.controllerType == "Keyboard")
                {
                    if (buttonData.scrollingHighlighted)
                    {
                        text = buttonData.scrollingButtonConfigName;
                        break;
                    }
                }
                else if (buttonData.scrollingButtonConfigName == this.configInputField.text)
                {
                    text = buttonData.scrollingButtonConfigName;
                    break;
                }
            }
            if (text != "")
            {
                this.gc.saveConfigs.LoadConfig(text, false);
                this.agent.mainGUI.HideScrollingMenu();
                return;
            }
        }
        this.gc.audioHandler.Play(this.agent, "CantDo");
    }

    /// <summary>
    /// On console the save goes into the focused row's slot. Elsewhere a non-empty name in the
    /// entry field is saved under that name, and an empty field plays CantDo.
    /// </summary>
    public void PressedSaveConfigButton()
    {
        if (this.gc.consoleVersion)
        {
            for (int i = 0; i < this.buttonsData.Count; i++)
            {
                if (i == this.curSelectedButton.scrollingButtonNum)
                {
                    this.gc.saveConfigs.SaveElements(null, i);
                    this.agent.mainGUI.HideScrollingMenu();
                    return;
                }
            }
            return;
        }
        else
        {
            if (this.configInputField.text != "" && this.configInputField.text != null)
            {
                this.gc.saveConfigs.nameChosen = this.configInputField.text;
                this.gc.saveConfigs.SaveConfig();
                this.agent.mainGUI.HideScrollingMenu();
                return;
            }
        }
        this.gc.audioHandler.Play(this.agent, "CantDo");
    }

    /// <summary>
    /// First step of a delete. It finds the config the same way the load handler does and, unless
    /// nothing or the Empty row was chosen, swaps the Delete button for ReallyDelete. The second
    /// press goes to PressedReallyDeleteConfigButton.
    /// </summary>
    public void PressedDeleteConfigButton()
    {
        string text = "";
        foreach (ButtonData buttonData in this.buttonsData)
        {
            if (this.agent.controllerType == "Keyboard")
            {
                if (buttonData.scrollingHighlighted)
                {
                    text = buttonData.scrollingButtonConfigName;
                    break;
                }
            }
            else if (buttonData.scrollingButtonConfigName == this.configInputField.text)
            {
                text = buttonData.scrollingButtonConfigName;
                break;
            }
        }
        if (text != "" && text != "Empty")
        {
            // The Delete button's mouse-over state is cleared before it is hidden.
            this.configButtons.transform.Find("DeleteConfigButton").GetComponent<MenuButtonHelper>().mouseEnteredSlot = false;
            this.configButtons.transform.Find("DeleteConfigButton").gameObject.SetActive(false);
            this.configButtons.transform.Find("ReallyDeleteConfigButton").gameObject.SetActive(true);
            if (this.agent.controllerType != "Keyboard")
            {
                this.gc.audioHandler.Play(this.gc.playerAgent, "ClickButton");
                return;
            }
        }
        else
        {
            this.gc.audioHandler.Play(this.agent, "CantDo");
        }
    }

    /// <summary>
    /// Deletes the chosen config and reopens the same menu, so the rows are rebuilt without it.
    /// Nothing or the Empty row plays CantDo.
    /// </summary>
    public void PressedReallyDeleteConfigButton()
    {
        string text = "";
        foreach (ButtonData buttonData in this.buttonsData)
        {
            if (this.agent.controllerType == "Keyboard")
            {
                if (buttonData.scrollingHighlighted)
                {
                    text = buttonData.scrollingButtonConfigName;
                    break;
                }
            }
            else if (buttonData.scrollingButtonConfigName == this.configInputField.text)
            {
                text = buttonData.scrollingButtonConfigName;
                break;
            }
        }
        if (text != "" && text != "Empty")
        {
            // The mode is copied before hiding, so the menu reopens in the same mode.
            string menuType = this.menuType;
            this.gc.saveConfigs.curDeleting = text;
            this.gc.saveConfigs.DeleteConfigData();
            this.agent.mainGUI.HideScrollingMenu();
            this.agent.mainGUI.ShowScrollingMenu(menuType, this.agent, this.agent);
            return;
        }
        this.gc.audioHandler.Play(this.agent, "CantDo");
    }

    /// <summary>
    /// On Linux builds the entry text is passed through linuxFixString each time it changes.
    /// </summary>
    public void ConfigTextChanged()
    {
        if (this.gc.linuxVersion)
        {
            this.configInputField.text = this.gc.linuxFixString(this.configInputField.text);
        }
    }

    public void ConfigFinishedEntry()
    {
        base.StartCoroutine(this.ConfigFinishedEntry2());
    }

    /// <summary>
    /// One frame after entry ends, focus goes to the seed field and then back to the config field,
    /// leaving the config field selected while the shared menu is open.
    /// </summary>
    private IEnumerator ConfigFinishedEntry2()
    {
        yield return null;
        if (this.gc.mainGUI.openedScrollingMenu)
        {
            this.gc.mainGUI.setSeedScript.setSeedInputField.Select();
            this.configInputField.Select();
            this.configInputField.Select();
        }
        yield break;
    }

    /// <summary>
    /// Fills the details panel for the focused row and records it as the current selection. The
    /// kind of row is found from the field it carries, checked in this order: level feeling, config
    /// name, agent name, item, trait, and otherwise unlock. For gamepads it then re-centres the
    /// list on the row and updates the pool prompt in the shop menus.
    /// </summary>
    public void ShowDetails(ButtonHelper myButton)
    {
        // After a trait was added this level-up, trait rows leave the details unchanged and the
        // selection is not recorded.
        if (agent != null && myButton.scrollingButtonUnlock != null
            && myButton.scrollingButtonUnlock.unlockType == "Trait" && agent.addedEndLevelTrait)
        {
            return;
        }
        if (myButton.scrollingButtonLevelFeeling != "" && myButton.scrollingButtonLevelFeeling != null)
        {
            this.detailsTitle.text = this.gc.nameDB.GetName("LevelFeeling" + myButton.scrollingButtonLevelFeeling + "_Name", "Interface");
            this.detailsText.text = this.gc.nameDB.GetName("LevelFeeling" + myButton.scrollingButtonLevelFeeling + "_Desc", "Description");
            this.detailsImage.gameObject.SetActive(false);
        }
        else if (myButton.scrollingButtonConfigName != "" && myButton.scrollingButtonConfigName != null)
        {
            // Config details are rewritten only when the text or the title changed, so repeated
            // calls for the same row do not keep resetting the entry field.
            bool flag = false;
            if (this.detailsTitle.text != myButton.scrollingButtonConfigName)
            {
                this.detailsTitle.text = myButton.scrollingButtonConfigName;
                flag = true;
            }
            if (this.menuType == "RewardConfigs")
            {
                string text = "";
                for (int i = 0; i < this.gc.saveConfigs.dataList.Count; i++)
                {
                    ConfigSaveData configSaveData = this.gc.saveConfigs.dataList[i];
                    // Non-console builds match the config by name and consoles by row index. &&
                    // binds tighter than ||, so each side of the || is one complete test.
                    if (configSaveData.configName == myButton.scrollingButtonConfigName && !this.gc.consoleVersion || i == myButton.scrollingButtonNum && this.gc.consoleVersion)
                    {
                        text = this.gc.nameDB.GetName("Remove", "Interface") + ":";
                        // An empty config lists None.
                        if (configSaveData.activeElements.Count == 0)
                        {
                            text = text + "\n(" + this.gc.nameDB.GetName("None", "Interface") + ")";
                            break;
                        }
                        for (int j = 0; j < configSaveData.activeElements.Count; j++)
                        {
                            text = text + "\n" + this.gc.nameDB.GetName(configSaveData.activeElements[j], "Item");
                        }
                        break;
                    }
                }
                if (text != this.detailsText.text || flag)
                {
                    this.detailsText.text = text;
                    // Gamepad players on non-console builds get the Delete button back and the
                    // row's name in the entry field; the Empty row clears the field.
                    if (this.agent.controllerType != "Keyboard" && !this.gc.consoleVersion)
                    {
                        this.configButtons.transform.Find("DeleteConfigButton").gameObject.SetActive(true);
                        this.configButtons.transform.Find("ReallyDeleteConfigButton").gameObject.SetActive(false);
                        if (myButton.scrollingButtonConfigName != "" && myButton.scrollingButtonConfigName != null && myButton.scrollingButtonConfigName != "Empty")
                        {
                            this.configInputField.text = myButton.scrollingButtonConfigName;
                        }
                        else
                        {
                            this.configInputField.text = "";
                        }
                    }
                }
            }
            else if (this.menuType == "TraitConfigs")
            {
                // Trait configs list trait names, where reward configs list item names.
                string text2 = "";
                for (int k = 0; k < this.gc.saveConfigs.dataList.Count; k++)
                {
                    ConfigSaveData configSaveData2 = this.gc.saveConfigs.dataList[k];
                    if (configSaveData2.configName == myButton.scrollingButtonConfigName && !this.gc.consoleVersion || k == myButton.scrollingButtonNum && this.gc.consoleVersion)
                    {
                        text2 = this.gc.nameDB.GetName("Remove", "Interface") + ":";
                        if (configSaveData2.activeElements.Count == 0)
                        {
                            text2 = text2 + "\n(" + this.gc.nameDB.GetName("None", "Interface") + ")";
                            break;
                        }
                        for (int l = 0; l < configSaveData2.activeElements.Count; l++)
                        {
                            text2 = text2 + "\n" + this.gc.nameDB.GetName(configSaveData2.activeElements[l], "StatusEffect");
                        }
                        break;
                    }
                }
                if (text2 != this.detailsText.text || flag)
                {
                    this.detailsText.text = text2;
                    if (this.agent.controllerType != "Keyboard" && !this.gc.consoleVersion)
                    {
                        this.configButtons.transform.Find("DeleteConfigButton").gameObject.SetActive(true);
                        this.configButtons.transform.Find("ReallyDeleteConfigButton").gameObject.SetActive(false);
                        if (myButton.scrollingButtonConfigName != "" && myButton.scrollingButtonConfigName != null && myButton.scrollingButtonConfigName != "Empty")
                        {
                            this.configInputField.text = myButton.scrollingButtonConfigName;
                        }
                        else
                        {
                            this.configInputField.text = "";
                        }
                    }
                }
            }
            else if (this.menuType == "MutatorConfigs")
            {
                string text3 = "";
                for (int m = 0; m < this.gc.saveConfigs.dataList.Count; m++)
                {
                    ConfigSaveData configSaveData3 = this.gc.saveConfigs.dataList[m];
                    if (configSaveData3.configName == myButton.scrollingButtonConfigName && !this.gc.consoleVersion || m == myButton.scrollingButtonNum && this.gc.consoleVersion)
                    {
                        // Mutator configs list the mutators they add. An element containing NoD_
                        // names a level feeling that the config removes and is shown as Remove -
                        // feeling name.
                        text3 = this.gc.nameDB.GetName("Add", "Interface") + ":";
                        if (configSaveData3.activeElements.Count == 0)
                        {
                            text3 = text3 + "\n(" + this.gc.nameDB.GetName("None", "Interface") + ")";
                            break;
                        }
                        for (int n = 0; n < configSaveData3.activeElements.Count; n++)
                        {
                            if (configSaveData3.activeElements[n].Contains("NoD_"))
                            {
                                string text4 = Regex.Replace(configSaveData3.activeElements[n], "NoD_", "");
                                text3 = text3 + "\n" + this.gc.nameDB.GetName("Remove", "Interface") + " - " + this.gc.nameDB.GetName("LevelFeeling" + text4 + "_Name", "Interface");
                            }
                            else
                            {
                                text3 = text3 + "\n" + this.gc.nameDB.GetName(configSaveData3.activeElements[n], "Unlock");
                            }
                        }
                        break;
                    }
                }
                if (text3 != this.detailsText.text || flag)
                {
                    this.detailsText.text = text3;
                    if (this.agent.controllerType != "Keyboard" && !this.gc.consoleVersion)
                    {
                        this.configButtons.transform.Find("DeleteConfigButton").gameObject.SetActive(true);
                        this.configButtons.transform.Find("ReallyDeleteConfigButton").gameObject.SetActive(false);
                        if (myButton.scrollingButtonConfigName != "" && myButton.scrollingButtonConfigName != null && myButton.scrollingButtonConfigName != "Empty")
                        {
                            this.configInputField.text = myButton.scrollingButtonConfigName;
                        }
                        else
                        {
                            this.configInputField.text = "";
                        }
                    }
                }
            }
            this.detailsImage.gameObject.SetActive(false);
        }
        else if (myButton.scrollingButtonAgentName != "" && myButton.scrollingButtonAgentName != null)
        {
            // Character rows show stats, and the details scroll returns to the top only when a
            // different character is focused.
            this.detailsTitle.text = this.gc.nameDB.GetName(myButton.scrollingButtonAgentName, "Agent");
            this.ShowAgentStats(myButton.scrollingButtonAgentName);
            if (myButton.scrollingButtonAgentName != this.previousButtonName)
            {
                this.scrollBarDetails.value = 1f;
            }
            this.previousButtonName = myButton.scrollingButtonAgentName;
        }
        else if (myButton.scrollingButtonItem != null)
        {
            // Item rows, as on the reward menu, show name, description and the icon from itemDic.
            this.detailsTitle.text = myButton.scrollingButtonItem.invItemRealName;
            this.detailsText.text = myButton.scrollingButtonItem.invItemDescription;
            this.detailsImage.gameObject.SetActive(true);
            this.detailsImage.sprite = this.gr.itemDic[myButton.scrollingButtonItem.invItemName];
        }
        else if (myButton.scrollingButtonTrait != null)
        {
            this.detailsTitle.text = this.gc.nameDB.GetName(myButton.scrollingButtonTrait.traitName, "StatusEffect");
            this.detailsText.text = this.gc.nameDB.GetName(myButton.scrollingButtonTrait.traitName, "Description");
            this.detailsImage.gameObject.SetActive(false);
        }
        else
        {
            // Unlock rows. NoD_ entries are titled as removing a level feeling, and the rest use
            // the unlock's own name table.
            if (myButton.scrollingButtonUnlock.unlockName.Contains("NoD_"))
            {
                string text5 = Regex.Replace(myButton.scrollingButtonUnlock.unlockName, "NoD_", "");
                this.detailsTitle.text = this.gc.nameDB.GetName("Remove", "Interface") + " - " + this.gc.nameDB.GetName("LevelFeeling" + text5 + "_Name", "Interface");
            }
            else
            {
                this.detailsTitle.text = this.gc.nameDB.GetName(myButton.scrollingButtonUnlock.unlockName, myButton.scrollingButtonUnlock.unlockNameType);
            }
            // Challenge descriptions use the D_ prefix. Floor rows take their title from the Name
            // key and get no description at this step.
            if (myButton.scrollingButtonUnlock.unlockType == "Challenge")
            {
                if (myButton.scrollingButtonUnlock.unlockName.Contains("NoD_"))
                {
                    this.detailsText.text = this.gc.nameDB.GetName("NoDisasterDescription", "Unlock");
                }
                else
                {
                    this.detailsText.text = this.gc.nameDB.GetName("D_" + myButton.scrollingButtonUnlock.unlockName, myButton.scrollingButtonUnlock.unlockDescriptionType);
                }
            }
            else if (myButton.scrollingButtonUnlock.unlockType == "Floor")
            {
                this.detailsTitle.text = this.gc.nameDB.GetName(myButton.scrollingButtonUnlock.unlockName + "Name", myButton.scrollingButtonUnlock.unlockNameType);
            }
            else
            {
                this.detailsText.text = this.gc.nameDB.GetName(myButton.scrollingButtonUnlock.unlockName, myButton.scrollingButtonUnlock.unlockDescriptionType);
            }
            // Items and loadouts show their icon, and other unlock types hide it.
            if (myButton.scrollingButtonUnlock.unlockType == "Item" || myButton.scrollingButtonUnlock.unlockType == "Loadout")
            {
                this.detailsImage.gameObject.SetActive(true);
                this.detailsImage.sprite = this.gr.itemDic[myButton.scrollingButtonUnlock.unlockName];
            }
            else
            {
                this.detailsImage.gameObject.SetActive(false);
            }
            // Locked challenges and floors add their prerequisites text.
            if (myButton.scrollingButtonUnlock.unlockType == "Challenge")
            {
                if (!myButton.scrollingButtonUnlock.unlocked)
                {
                    Text text = this.detailsText;
                    text.text = text.text + "\n\n<color=cyan>" + this.gc.nameDB.GetName("Prerequisites", "Unlock") + "\n</color>" + this.gc.unlocks.GetSpecialUnlockInfo(myButton.scrollingButtonUnlock.unlockName, myButton.scrollingButtonUnlock);
                }
            }
            else if (myButton.scrollingButtonUnlock.unlockType == "Floor")
            {
                if (!myButton.scrollingButtonUnlock.unlocked)
                {
                    this.detailsText.text = "<color=cyan>" + this.gc.nameDB.GetName("Prerequisites", "Unlock") + "\n</color>" + this.gc.unlocks.GetSpecialUnlockInfo(myButton.scrollingButtonUnlock.unlockName, myButton.scrollingButtonUnlock);
                }
                else
                {
                    this.detailsText.text = "";
                }
            }
            else if (myButton.scrollingButtonUnlock.unlockType == "Item" || myButton.scrollingButtonUnlock.unlockType == "Trait" || myButton.scrollingButtonUnlock.unlockType == "Loadout")
            {
                // Locked or hidden shop rows list their prerequisites. In FreeItems, a known but
                // unowned item still shows its real name, description and picture.
                if (!myButton.button.interactable || myButton.scrollingHighlighted3)
                {
                    if (this.menuType == "FreeItems" && !myButton.scrollingButtonUnlock.unlocked && myButton.scrollingButtonUnlock.nowAvailable)
                    {
                        this.detailsTitle.text = this.gc.nameDB.GetName(myButton.scrollingButtonUnlock.unlockName, "Item");
                        this.detailsText.text = this.gc.nameDB.GetName(myButton.scrollingButtonUnlock.unlockName, "Description");
                        this.detailsImage.gameObject.SetActive(true);
                        this.detailsImage.sprite = this.gr.itemDic[myButton.scrollingButtonUnlock.unlockName];
                    }
                    else
                    {
                        this.detailsTitle.text = "?????";
                        this.detailsImage.gameObject.SetActive(false);
                        this.detailsText.text = "<color=cyan>" + this.gc.nameDB.GetName("Prerequisites", "Unlock") + "\n</color>";
                        // Each prerequisite not yet unlocked is named, unless it is itself hidden,
                        // in which case it shows as ?????. Trait prerequisites are looked up in
                        // the session trait list rather than in listUnlocks.
                        foreach (string id in myButton.scrollingButtonUnlock.prerequisites)
                        {
                            bool flag2 = false;
                            if (myButton.scrollingButtonUnlock.unlockType == "Item")
                            {
                                if (!this.gc.unlocks.IsUnlocked(id, "Item"))
                                {
                                    if (myButton.scrollingButtonUnlock.unlockType == "Item")
                                    {
                                        foreach (Unlock unlock in this.listUnlocks)
                                        {
                                            if (unlock.unlockName == id && !unlock.nowAvailable)
                                            {
                                                flag2 = true;
                                            }
                                        }
                                    }
                                    if (flag2)
                                    {
                                        this.detailsText.text += "?????\n";
                                    }
                                    else if (myButton.scrollingButtonUnlock.unlockType == "Item")
                                    {
                                        Text text = this.detailsText;
                                        text.text = text.text + this.gc.nameDB.GetName(id, "Item") + "\n";
                                    }
                                }
                            }
                            else if (myButton.scrollingButtonUnlock.unlockType == "Loadout")
                            {
                                if (!this.gc.unlocks.IsUnlocked(id, "Loadout"))
                                {
                                    if (myButton.scrollingButtonUnlock.unlockType == "Loadout")
                                    {
                                        foreach (Unlock unlock2 in this.listUnlocks)
                                        {
                                            if (unlock2.unlockName == id && !unlock2.nowAvailable)
                                            {
                                                flag2 = true;
                                            }
                                        }
                                    }
                                    if (flag2)
                                    {
                                        this.detailsText.text += "?????\n";
                                    }
                                    else if (myButton.scrollingButtonUnlock.unlockType == "Loadout")
                                    {
                                        Text text2 = this.detailsText;
                                        text2.text = text2.text + this.gc.nameDB.GetName(id, "Item") + "\n";
                                    }
                                }
                            }
                            else if (myButton.scrollingButtonUnlock.unlockType == "Trait")
                            {
                                if (!this.gc.unlocks.IsUnlocked(id, "Trait"))
                                {
                                    if (myButton.scrollingButtonUnlock.unlockType == "Trait")
                                    {
                                        foreach (Unlock unlock3 in this.gc.sessionDataBig.traitUnlocks)
                                        {
                                            if (unlock3.unlockName == id && !unlock3.nowAvailable)
                                            {
                                                flag2 = true;
                                            }
                                        }
                                    }
                                    if (flag2)
                                    {
                                        this.detailsText.text += "?????\n";
                                    }
                                    else if (myButton.scrollingButtonUnlock.unlockType == "Trait")
                                    {
                                        Text text3 = this.detailsText;
                                        text3.text = text3.text + this.gc.nameDB.GetName(id, "StatusEffect") + "\n";
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // The focused row is remembered for paging, for the FreeItems restore and for the console
        // config handlers.
        this.curSelectedButtonNum = myButton.scrollingButtonNum;
        if (this.menuType == "FreeItems" && this.setInitialSelectedChildFreeItems)
        {
            this.curSelectedChildFreeItems = myButton.scrollingButtonNum;
        }
        this.curSelectedButton = myButton;
        if (this.agent.controllerType == "Gamepad")
        {
            if (!refreshing)
            {
                // Gamepads keep the focused row near the middle. With 30 rows, 12 on screen and
                // row 10, the value is 1 - (1/19) × (10 - 5), about 0.74, and rows near either end
                // clamp to 0 or 1.
                this.scrollBar.value = Mathf.Clamp01(1f - this.yOffset / ((this.numButtons - this.numButtonsOnScreen + 1f) * this.yOffset) * ((float)myButton.scrollingButtonNum - (this.numButtonsOnScreen / 2f - 1f)));
            }
            // In the shared shop menus, the confirm prompt says whether a press will remove the
            // row from the pool or add it back.
            if ((this.menuType == "TraitUnlocks" || this.menuType == "Items") && !this.isPersonal && myButton.scrollingButtonUnlock.unlocked)
            {
                if (!myButton.scrollingButtonUnlock.notActive)
                {
                    this.instructionText2.text = this.gc.nameDB.GetName("RemoveFromPool", "Interface");
                }
                else
                {
                    this.instructionText2.text = this.gc.nameDB.GetName("AddToPool", "Interface");
                }
            }
            else if ((this.menuType == "TraitUnlocks" || this.menuType == "Items") && !this.isPersonal)
            {
                this.instructionText2.text = this.gc.nameDB.GetName("ScrollingInstr4", "Interface");
            }
        }
    }

    /// <summary>
    /// Finds the stored row for a drawn cell by its row number and relabels it.
    /// </summary>
    public void RefreshButtonText(int buttonNum, ButtonHelper myButtonHelper)
    {
        ButtonData buttonData = this.buttonsData[myButtonHelper.scrollingButtonNum];
        this.RefreshButtonText(buttonNum, myButtonHelper, buttonData);
    }

    /// <summary>
    /// Relabels stored row data when there is no drawn cell, as during OpenScrollingMenu.
    /// </summary>
    public void RefreshButtonText(int buttonNum, ButtonData myButtonData)
    {
        this.RefreshButtonText(buttonNum, null, myButtonData);
    }

    /// <summary>
    /// Builds a row label for the trait, reward and level feeling menus and adds vote numbers and
    /// counts when voting applies. Other menus are left unchanged.
    /// </summary>
    public void RefreshButtonText(int buttonNum, ButtonHelper myButtonHelper, ButtonData myButtonData)
    {
        if (this.menuType == "Traits")
        {
            bool flag = false;
            if (this.smallTraitList[buttonNum] != null)
            {
                // Trait colours: yellow for traits tied to a special ability or led to by other
                // traits, lime for upgrades, cyan for the four stat traits, and plain for the
                // rest.
                if (this.smallTraitList[buttonNum].specialAbilities.Count > 0 || this.smallTraitList[buttonNum].leadingTraits.Count > 0)
                {
                    flag = true;
                    if (myButtonData != null)
                    {
                        myButtonData.buttonText = "<color=yellow>" + this.gc.nameDB.GetName(this.smallTraitList[buttonNum].unlockName, "StatusEffect") + "</color>";
                    }
                }
                else if (this.smallTraitList[buttonNum].isUpgrade)
                {
                    flag = true;
                    if (myButtonData != null)
                    {
                        myButtonData.buttonText = "<color=lime>" + this.gc.nameDB.GetName(this.smallTraitList[buttonNum].unlockName, "StatusEffect") + "</color>";
                    }
                }
                else if (this.smallTraitList[buttonNum].unlockName == "EnduranceTrait" || this.smallTraitList[buttonNum].unlockName == "StrengthTrait" || this.smallTraitList[buttonNum].unlockName == "AccuracyTrait" || this.smallTraitList[buttonNum].unlockName == "SpeedTrait")
                {
                    flag = true;
                    if (myButtonData != null)
                    {
                        myButtonData.buttonText = "<color=cyan>" + this.gc.nameDB.GetName(this.smallTraitList[buttonNum].unlockName, "StatusEffect") + "</color>";
                    }
                }
            }
            if (!flag)
            {
                if (myButtonData != null)
                {
                    myButtonData.buttonText = this.gc.nameDB.GetName(this.smallTraitList[buttonNum].unlockName, "StatusEffect");
                }
            }
            if ((this.gc.twitchMode || this.gc.sessionDataBig.twitchOn) && (this.gc.sessionDataBig.twitchTraits || this.gc.twitchMode))
            {
                // Each player's trait votes sit in a block of seven. Player 3's second row reads
                // voteCount[1 + 14].
                int num = this.gc.twitchFunctions.voteCount[buttonNum];
                if (this.agent.isPlayer == 2)
                {
                    num = this.gc.twitchFunctions.voteCount[buttonNum + 7];
                }
                if (this.agent.isPlayer == 3)
                {
                    num = this.gc.twitchFunctions.voteCount[buttonNum + 14];
                }
                if (this.agent.isPlayer == 4)
                {
                    num = this.gc.twitchFunctions.voteCount[buttonNum + 21];
                }
                if (myButtonData != null)
                {
                    ButtonData buttonData = myButtonData;
                    // Adds a suffix such as #9 (4): the second row for player 2 is 1 + 1 + 7 = 9,
                    // here with 4 votes.
                    buttonData.buttonText = buttonData.buttonText + " <color=yellow>#" + (buttonNum + 1 + (this.agent.isPlayer - 1) * 7).ToString() + "</color> <color=cyan>(" + num.ToString() + ")</color>";
                    return;
                }
            }
        }
        else if (this.menuType == "Rewards")
        {
            if (myButtonData != null)
            {
                myButtonData.buttonText = this.smallRewardList[buttonNum].invItemRealName;
            }
            if ((this.gc.twitchMode || this.gc.sessionDataBig.twitchOn) && (this.gc.sessionDataBig.twitchRewards || this.gc.twitchMode))
            {
                if (myButtonData != null)
                {
                    ButtonData buttonData = myButtonData;
                    // Reward numbers start at 1, and their votes are read straight from
                    // voteCount[buttonNum].
                    buttonData.buttonText = buttonData.buttonText + " <color=yellow>#" + (buttonNum + 1).ToString() + "</color> <color=cyan>(" + this.gc.twitchFunctions.voteCount[buttonNum].ToString() + ")</color>";
                    return;
                }
            }
        }
        else
        {
            if (this.menuType == "LevelFeelings")
            {
                if (myButtonData != null)
                {
                    // Level feeling labels come from the row's stored type and get the same vote
                    // suffix as rewards.
                    myButtonData.buttonText = this.gc.nameDB.GetName("LevelFeeling" + myButtonData.scrollingButtonType + "_Name", "Interface");
                }
                if (this.gc.twitchMode || this.gc.sessionDataBig.twitchOn)
                {
                    if (this.gc.sessionDataBig.twitchLevelFeelings || this.gc.twitchMode)
                    {
                        if (myButtonData != null)
                        {
                            ButtonData buttonData = myButtonData;
                            buttonData.buttonText = buttonData.buttonText + " <color=yellow>#" + (buttonNum + 1).ToString() + "</color> <color=cyan>(" + this.gc.twitchFunctions.voteCount[buttonNum].ToString() + ")</color>";
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Waits 3 seconds after a vote and 1 second otherwise, then replaces the shared menu with
    /// newMenuType.
    /// </summary>
    private IEnumerator ShowMenuDelay(string newMenuType, Agent myAgent)
    {
        if ((this.gc.twitchMode || this.gc.sessionDataBig.twitchOn) && this.twitchCountdownWasOn)
        {
            this.twitchCountdownWasOn = false;
            yield return new WaitForSeconds(3f);
        }
        else
        {
            yield return new WaitForSeconds(1f);
        }
        this.gc.mainGUI.HideScrollingMenu();
        this.gc.mainGUI.ShowScrollingMenu(newMenuType, null, myAgent);
        yield break;
    }

    /// <summary>
    /// Waits as ShowMenuDelay does, then closes this agent's personal menu before the level-finish
    /// check below.
    /// </summary>
    private IEnumerator PersonalMenuDelay()
    {
        if ((this.gc.twitchMode || this.gc.sessionDataBig.twitchOn) && this.twitchCountdownWasOn)
        {
            this.twitchCountdownWasOn = false;
            yield return new WaitForSeconds(3f);
        }
        else
        {
            yield return new WaitForSeconds(1f);
        }
        this.agent.mainGUI.HideScrollingMenuPersonal();
        // In co-op each levelled player picks in their own menu; the run moves on once no one
        // has levels left to spend.
        if (!this.gc.playerAgentList.Exists(player => player.skillPoints.levelsGained > 0))
        {
            this.gc.loadLevel.StartCoroutine(this.gc.loadLevel.WaitForEveryoneToFinishLevel());
        }
        yield break;
    }

    /// <summary>
    /// Waits as ShowMenuDelay does. Then the host runs the level's finish routine, and a client
    /// sends a command asking the host to finish.
    /// </summary>
    public IEnumerator NextLevelDelay()
    {
        if ((this.gc.twitchMode || this.gc.sessionDataBig.twitchOn) && this.twitchCountdownWasOn)
        {
            this.twitchCountdownWasOn = false;
            yield return new WaitForSeconds(3f);
        }
        else
        {
            yield return new WaitForSeconds(1f);
        }
        if (this.gc.serverPlayer)
        {
            this.gc.loadLevel.StartCoroutine(this.gc.loadLevel.WaitForEveryoneToFinishLevel());
        }
        else
        {
            if (!this.gc.serverPlayer)
            {
                this.gc.playerAgent.objectMult.CallCmdFinishLevelRealMult();
            }
        }
        yield break;
    }

    /// <summary>
    /// Waits 1 second, or 3 with voting on, in unscaled time so a slowed game does not stretch the
    /// wait. The item then goes into the agent's inventory with pickup text, or is dropped when
    /// there is no space. The menu closes and the time scale is restored: 0.2 for single-player
    /// slow-motion menus when speeding up is not allowed, and the chosen scale otherwise.
    /// </summary>
    private IEnumerator HideRewardsDelay(ButtonHelper myButton)
    {
        float secondsTime = Time.unscaledTime;
        int mySeconds = 1;
        if (this.gc.twitchMode || this.gc.sessionDataBig.twitchOn)
        {
            this.twitchCountdownWasOn = false;
            mySeconds = 3;
        }
        while (Time.unscaledTime - secondsTime < (float)mySeconds)
        {
            yield return null;
        }
        Agent rewardAgent = this.agent;
        Quest myQuest = this.gc.quests.twitchQuest;
        InvItem rewardInvItem = myButton.scrollingButtonItem;
        if (!this.gc.quests.AgentHasSpaceForReward(rewardAgent, myQuest))
        {
            if (myButton.scrollingButtonItem != null)
            {
                rewardAgent.inventory.DropNewItem(rewardInvItem);
            }
        }
        else if (myButton.scrollingButtonItem != null)
        {
            rewardAgent.inventory.AddItem(rewardInvItem.invItemName, rewardInvItem.invItemCount);
            rewardInvItem.ShowPickingUpText(rewardAgent);
        }
        this.gc.mainGUI.HideScrollingMenu();
        if (this.gc.mainGUI.CanSpeedUpAfterScrollingMenu())
        {
            this.gc.mainTimeScale = this.gc.selectedTimeScale;
        }
        else if (!this.gc.coopMode && !this.gc.fourPlayerMode && !this.gc.multiplayerMode && this.gc.sessionDataBig.slowMotionMenus)
        {
            this.gc.mainTimeScale = 0.2f;
        }
        else
        {
            this.gc.mainTimeScale = this.gc.selectedTimeScale;
        }
        this.gc.twitchFunctions.twitchVote.SetActive(false);
        yield break;
    }

    /// <summary>
    /// One entry per row, indexed by scrollingButtonNum. The scroller draws from it, and for most
    /// modes listUnlocks, customTraitList and the small lists line up with it by index.
    /// </summary>
    public List<ButtonData> buttonsData = new List<ButtonData>();

    public List<GameObject> buttonCache = new List<GameObject>();

    /// <summary>
    /// Unlocks in display order, set by SortUnlocks. It is used by the unlock-backed modes and by
    /// redraws after a purchase or toggle.
    /// </summary>
    private List<Unlock> listUnlocks = new List<Unlock>();

    /// <summary>
    /// Loadout offers for this player: the re-roll entry, then up to five items.
    /// </summary>
    private List<Unlock> loadoutList = new List<Unlock>();

    /// <summary>
    /// Held traits that the booth modes offer, filled by the GetTraits methods.
    /// </summary>
    public List<Unlock> customTraitList = new List<Unlock>();

    /// <summary>
    /// Trait offered on each row of a level-up. TraitOK also reads it, so later rows skip traits
    /// that are already offered.
    /// </summary>
    public List<Unlock> smallTraitList = new List<Unlock>();

    /// <summary>
    /// Reward item offered on each row, in row order.
    /// </summary>
    public List<InvItem> smallRewardList = new List<InvItem>();

    /// <summary>
    /// Level feeling offered on each row, in row order.
    /// </summary>
    public List<string> smallLevelFeelingList = new List<string>();

    /// <summary>
    /// Lowest anchored y of the details text. DoDetailsScroll clamps to it, and CharacterSelect
    /// starts the text there.
    /// </summary>
    private float MinDetailsScroll = 211f;

    /// <summary>
    /// Pixels moved per unit of scroll delta in DoDetailsScroll.
    /// </summary>
    private float DetailsScrollSpeed = 100f;

    /// <summary>
    /// Highest anchored y of the details text, recomputed on every DoDetailsScroll call from the
    /// current text and bar heights.
    /// </summary>
    private float MaxDetailsScroll;
}
