using System;
using System.Collections.Generic;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Character creation's state and its scene references: the character being built, the four
/// unlock lists it picks from, the seven pages, the load list, the prompts and the preview.
/// </summary>
public partial class CharacterCreation
{
	public GameController gc;

	public GameResources gr;

	// The player making the character (controller type and menu focus come from it).
	public Agent agent;

	// Opened from the character list's custom character entry: closing goes back to the list.
	public bool openedFromCharacterSelect;

	// The preview of the character on the Appearance page.
	public Agent slotAgent;

	// The save slot of the character being made; custom characters are listed as "Custom" + slot.
	public int slotNumber;

	public PublishedFileId_t curPublishedFileID = PublishedFileId_t.Invalid;

	// The character being built.
	public string nameChosen = "";

	public string descriptionChosen = "";

	public int endurance;

	public int speed;

	public int strength;

	public int accuracy;

	public string abilityChosen = "";

	public string bigQuestChosen = "";

	public List<Unlock> traitsChosen = new List<Unlock>();

	public List<Unlock> itemsChosen = new List<Unlock>();

	// The point tally and its limits.
	public int usedPoints;

	public int traitCount;

	public int itemCount;

	public int totalPoints = 30;

	public int traitLimit = 4;

	public int itemLimit = 5;

	// Appearance: the chosen option of each kind and the options.
	public string bodyType = "";

	public string bodyColor = "";

	public string hairType = "";

	public string hairColor = "";

	public string facialHair = "";

	public string skinColor = "";

	public string legsColor = "";

	public string eyesType = "";

	public string eyesColor = "";

	public string startingHeadPiece = "";

	public List<string> bodyTypes = new List<string>();

	public List<string> bodyColors = new List<string>();

	public List<string> hairTypes = new List<string>();

	public List<string> hairColors = new List<string>();

	public List<string> facialHairTypes = new List<string>();

	public List<string> skinColors = new List<string>();

	public List<string> legsColors = new List<string>();

	public List<string> eyesTypes = new List<string>();

	public List<string> eyesColors = new List<string>();

	public List<string> startingHeadPieces = new List<string>();

	public Text bodyTypeText;

	public Text bodyColorText;

	public Text hairTypeText;

	public Text hairColorText;

	public Text facialHairText;

	public Text skinColorText;

	public Text legsColorText;

	public Text eyesTypeText;

	public Text eyesColorText;

	public Text startingHeadPieceText;

	// Attributes page.
	public Text enduranceTextAmount;

	public Text speedTextAmount;

	public Text strengthTextAmount;

	public Text accuracyTextAmount;

	public Text detailsTitleAttributes;

	public Text detailsTextAttributes;

	// Basic details page.
	public InputField characterNameField;

	public InputField descriptionField;

	// The pages, the page title and the controls beside them.
	public string selectedSpace = "BasicDetails";

	public Text menuSelectorText;

	public Text pointTallyText;

	public Text instructionText;

	public GameObject basicDetails;

	public GameObject appearance;

	public GameObject attributesMenu;

	public GameObject abilitiesMenu;

	public GameObject traitsMenu;

	public GameObject itemsMenu;

	public GameObject bigQuestsMenu;

	public GameObject loadMenu;

	public Button sortByButton;

	public Text sortByText;

	public Button clearCharacterButton;

	// The control each page had selected, restored when the page is shown again with a gamepad.
	public Selectable curSelectedBasicDetails;

	public Selectable curSelectedAppearance;

	public Selectable curSelectedAttributes;

	public Selectable curSelectedAbilities;

	public Selectable curSelectedTraits;

	public Selectable curSelectedItems;

	public Selectable curSelectedBigQuests;

	// The list pages: sorted unlocks, their rows, scrollers and details panes.
	public List<Unlock> listUnlocksItems = new List<Unlock>();

	public List<Unlock> listUnlocksTraits = new List<Unlock>();

	public List<Unlock> listUnlocksAbilities = new List<Unlock>();

	public List<Unlock> listUnlocksBigQuests = new List<Unlock>();

	// The trait rows' unlocks, one per row of buttonsDataTraits.
	public List<Unlock> smallTraitList = new List<Unlock>();

	public List<ButtonData> buttonsDataItems = new List<ButtonData>();

	public List<ButtonData> buttonsDataTraits = new List<ButtonData>();

	public List<ButtonData> buttonsDataAbilities = new List<ButtonData>();

	public List<ButtonData> buttonsDataBigQuests = new List<ButtonData>();

	public List<ButtonData> buttonsDataLoad = new List<ButtonData>();

	public ScrollerController scrollerControllerItems;

	public ScrollerController scrollerControllerTraits;

	public ScrollerController scrollerControllerAbilities;

	public ScrollerController scrollerControllerBigQuests;

	public ScrollerController scrollerControllerLoad;

	public Scrollbar scrollBarItems;

	public Scrollbar scrollBarTraits;

	public Scrollbar scrollBarAbilities;

	public Scrollbar scrollBarBigQuests;

	public Scrollbar scrollBarLoad;

	public float numButtonsItems;

	public float numButtonsTraits;

	public float numButtonsAbilities;

	public float numButtonsBigQuests;

	public float numButtonsLoad;

	// Rows that fit on screen and the row height, for keeping a gamepad selection in view.
	public float numButtonsOnScreen = 12f;

	public float yOffset = 46f;

	// Set while the lists are rebuilt, so highlighting rows does not scroll.
	public bool refreshing;

	public ButtonHelper curSelectedButton;

	public int curSelectedButtonNum;

	public Text detailsTitleItems;

	public Text detailsTextItems;

	public Image detailsImageItems;

	public Text detailsTitleTraits;

	public Text detailsTextTraits;

	public Image detailsImageTraits;

	public Text detailsTitleAbilities;

	public Text detailsTextAbilities;

	public Image detailsImageAbilities;

	public Text detailsTitleBigQuests;

	public Text detailsTextBigQuests;

	public Image detailsImageBigQuests;

	public Text detailsTitleLoad;

	public Text detailsTextLoad;

	// Row highlight sprite of a row that is not picked.
	public Sprite solidObjectButton;

	// Prompts (each has YesButton and NoButton children) and the notice panel.
	public Transform savePrompt;

	public Transform deletePrompt;

	public Transform clearCharacterPrompt;

	public Transform cancelPrompt;

	public Transform workshopSubmitPrompt;

	public GameObject notification;

	public Text notificationText;

	// Workshop upload.
	public string workshopTitle = "";

	public string workshopDescription = "";

	public bool submittingWorkshopContent;
}
