/*
 * Drives part of a character-creation screen: stepping back through the menu pages, raising or
 * lowering four stats, and cycling or randomizing appearance choices. All methods work on shared
 * fields of the partial class: `selectedSpace` names the visible page, the four stat integers hold
 * zero-based values, and each appearance slot is a string that must match an entry in its option
 * list. Every handler plays a UI sound first, then changes state, then rewrites the related
 * labels. Stat changes end with `CreatePointTallyText`, and appearance changes end with
 * `ShowSlotAgent`, so summaries and previews always reflect the new values.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public partial class CharacterCreation : MonoBehaviour {
	
	/// <summary>
	/// Moves one page backward through a fixed cycle: BasicDetails to BigQuest to Items to Traits
	/// to Abilities to Attributes to Appearance and back to BasicDetails. If `selectedSpace`
	/// matches no branch, no page changes, but the sort controls, clear button and instruction text
	/// below are still updated.
	/// </summary>
	public void DecreaseMenuSelector(){
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		// The chain is else-if, so each call takes at most one step. Each branch hides the current
		// page's object and shows the previous one.
		if(selectedSpace == "BasicDetails"){
			selectedSpace = "BigQuest";
			menuSelectorText.text = gc.nameDB.GetName("BigQuest", "Interface");
			
			basicDetails.gameObject.SetActive(false);
			bigQuestsMenu.gameObject.SetActive(true);
			// Only the list-style pages (BigQuest, Items, Traits, Abilities) refresh a scroller
			// after being re-enabled.
			scrollerControllerBigQuests.myScroller.RefreshActiveCellViews();
			
			// Focus is moved to the page's remembered selection only for non-keyboard controllers.
			// List pages set it on `agent.mainGUI`, while the other pages set it on `gc.menuGUI`.
			if(agent.controllerType != "Keyboard"){
				agent.mainGUI.curSelected = curSelectedBigQuests;
			}
		}else if(selectedSpace == "Appearance"){
			selectedSpace = "BasicDetails";
			menuSelectorText.text = gc.nameDB.GetName("BasicDetails", "Interface");
			
			appearance.gameObject.SetActive(false);
			basicDetails.gameObject.SetActive(true);
			
			if(agent.controllerType != "Keyboard"){
				gc.menuGUI.curSelected = curSelectedBasicDetails;
			}
		}else if(selectedSpace == "Attributes"){
			selectedSpace = "Appearance";
			menuSelectorText.text = gc.nameDB.GetName("Appearance", "Interface");
			
			attributesMenu.gameObject.SetActive(false);
			appearance.gameObject.SetActive(true);
			
			if(agent.controllerType != "Keyboard"){
				gc.menuGUI.curSelected = curSelectedAppearance;
			}
		}else if(selectedSpace == "Abilities"){
			selectedSpace = "Attributes";
			menuSelectorText.text = gc.nameDB.GetName("Attributes", "Interface");
			
			abilitiesMenu.gameObject.SetActive(false);
			attributesMenu.gameObject.SetActive(true);
			
			if(agent.controllerType != "Keyboard"){
				gc.menuGUI.curSelected = curSelectedAttributes;
			}
		}else if(selectedSpace == "Traits"){
			selectedSpace = "Abilities";
			// The header key here is "StartingSpecialAbility", not the `selectedSpace` value.
			// Traits and Items use their own "...Unlocks" keys in the same way.
			menuSelectorText.text = gc.nameDB.GetName("StartingSpecialAbility", "Interface");
			
			traitsMenu.gameObject.SetActive(false);
			abilitiesMenu.gameObject.SetActive(true);
			scrollerControllerAbilities.myScroller.RefreshActiveCellViews();
			
			if(agent.controllerType != "Keyboard"){
				agent.mainGUI.curSelected = curSelectedAbilities;
			}
		}else if(selectedSpace == "Items"){
			selectedSpace = "Traits";
			menuSelectorText.text = gc.nameDB.GetName("TraitUnlocks", "Interface");
			
			itemsMenu.gameObject.SetActive(false);
			traitsMenu.gameObject.SetActive(true);
			scrollerControllerTraits.myScroller.RefreshActiveCellViews();
			
			if(agent.controllerType != "Keyboard"){
				agent.mainGUI.curSelected = curSelectedTraits;
			}
		}else if(selectedSpace == "BigQuest"){
			selectedSpace = "Items";
			menuSelectorText.text = gc.nameDB.GetName("ItemUnlocks", "Interface");
			
			bigQuestsMenu.gameObject.SetActive(false);
			itemsMenu.gameObject.SetActive(true);
			scrollerControllerItems.myScroller.RefreshActiveCellViews();
			
			if(agent.controllerType != "Keyboard"){
				agent.mainGUI.curSelected = curSelectedItems;
			}
		}
		
		// Sort controls appear only on the four scroller pages. They are hidden on BasicDetails,
		// Appearance, Attributes, or any unmatched value.
		if(selectedSpace != "Abilities" && selectedSpace != "Traits" && selectedSpace != "Items" && selectedSpace != "BigQuest"){
			sortByButton.gameObject.SetActive(false);
			sortByText.gameObject.SetActive(false);
		}else{
			sortByButton.gameObject.SetActive(true);
			sortByText.gameObject.SetActive(true);
		}
		
		// The clear button is re-enabled on every call, whatever page is reached.
		clearCharacterButton.gameObject.SetActive(true);
		SetInstructionText();
	}
	
	/// <summary>
	/// Stats are stored from 0 to 3 and shown from 1 to 4. For example, speed at 3 becomes 4, is
	/// clamped back to 3, and still displays "4". An unrecognized name changes no stat, but the
	/// sound, labels and tally still run.
	/// </summary>
	public void IncreaseStat(string statName){
		
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		
		int maxStatValue = 3;
		if(statName == "Endurance"){
			endurance += 1;
			if(endurance > maxStatValue){
				endurance = maxStatValue;
			}
		}else if(statName == "Speed"){
			speed += 1;
			if(speed > maxStatValue){
				speed = maxStatValue;
			}
		}else if(statName == "Strength"){
			strength += 1;
			if(strength > maxStatValue){
				strength = maxStatValue;
			}
		}else if(statName == "Accuracy"){
			accuracy += 1;
			if(accuracy > maxStatValue){
				accuracy = maxStatValue;
			}
		}
		
		// All four labels are rewritten, not just the changed one, so they always match the
		// fields.
		enduranceTextAmount.text = (endurance + 1).ToString();
		speedTextAmount.text = (speed + 1).ToString();
		strengthTextAmount.text = (strength + 1).ToString();
		accuracyTextAmount.text = (accuracy + 1).ToString();
		
		// Recomputes the point tally after the stat change, so its text uses the updated values.
		CreatePointTallyText();
	}
	
	/// <summary>
	/// Mirrors `IncreaseStat` with a floor of 0, which displays as 1. Lowering a stat already at 0
	/// leaves it at 0.
	/// </summary>
	public void DecreaseStat(string statName){
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		
		if(statName == "Endurance"){
			endurance -= 1;
			if(endurance < 0){
				endurance = 0;
			}
		}else if(statName == "Speed"){
			speed -= 1;
			if(speed < 0){
				speed = 0;
			}
		}else if(statName == "Strength"){
			strength -= 1;
			if(strength < 0){
				strength = 0;
			}
		}else if(statName == "Accuracy"){
			accuracy -= 1;
			if(accuracy < 0){
				accuracy = 0;
			}
		}
		
		enduranceTextAmount.text = (endurance + 1).ToString();
		speedTextAmount.text = (speed + 1).ToString();
		strengthTextAmount.text = (strength + 1).ToString();
		accuracyTextAmount.text = (accuracy + 1).ToString();
		
		CreatePointTallyText();
	}
	
	/// <summary>
	/// Returns false only for the three listed head values of `hairType`, which block changing the
	/// starting headpiece.
	/// </summary>
	public bool CanHaveStartingHeadpiece(){
		
		if(hairType == "RobotPlayerHead" || hairType == "ButlerBotHead" || hairType == "CopBotHead"){
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// The eight listed head values of `hairType` block changing facial hair. Any other value,
	/// including ones not in `hairTypes`, allows it.
	/// </summary>
	public bool CanHaveFacialHair(){
		
		if(hairType == "RobotHead" || hairType == "RobotPlayerHead" || hairType == "ButlerBotHead"
		   || hairType == "AlienHead" || hairType == "WerewolfHead" || hairType == "GorillaHead" || hairType == "SlavemasterMask" || hairType == "AssassinMask"){
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Advances one appearance slot to the next option, wrapping at the end. The headpiece and
	/// facial-hair slots are checked against the current `hairType`. A blocked slot plays "CantDo"
	/// and changes nothing, including the labels and the preview.
	/// </summary>
	public void IncreaseAppearance(string statName){
		
		bool noStartingHeadpiece = false;
		
		if(statName == "StartingHeadPiece" && !CanHaveStartingHeadpiece()){
			noStartingHeadpiece = true;
		}
		
		bool noFacialHair = false;
		if(statName == "FacialHair" && !CanHaveFacialHair()){
			noFacialHair = true;
		}
		
		if(noStartingHeadpiece || noFacialHair){
			gc.audioHandler.PlayMust(gc.playerAgent, "CantDo");
		}else{
			
			gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
			
			// `whichList` is set to the field's own list, not a copy. For an unrecognized
			// `statName` it stays empty, and no setter branch below runs.
			List<string> whichList = new List<string>();
			string whichString = "";
			if(statName == "BodyType"){
				whichList = bodyTypes;
				whichString = bodyType;
			}else if(statName == "BodyColor"){
				whichList = bodyColors;
				whichString = bodyColor;
			}else if(statName == "HairType"){
				whichList = hairTypes;
				whichString = hairType;
			}else if(statName == "HairColor"){
				whichList = hairColors;
				whichString = hairColor;
			}else if(statName == "FacialHair"){
				whichList = facialHairTypes;
				whichString = facialHair;
			}else if(statName == "SkinColor"){
				whichList = skinColors;
				whichString = skinColor;
			}else if(statName == "LegsColor"){
				whichList = legsColors;
				whichString = legsColor;
			}else if(statName == "EyesType"){
				whichList = eyesTypes;
				whichString = eyesType;
			}else if(statName == "EyesColor"){
				whichList = eyesColors;
				whichString = eyesColor;
			}else if(statName == "StartingHeadPiece"){
				whichList = startingHeadPieces;
				whichString = startingHeadPiece;
			}
			
			// Linear search for the current value's index. If the value is absent, the loop
			// finishes with position equal to Count, and the step below wraps it to 0.
			int position = 0;
			foreach (string prop in whichList){
				if(prop == whichString){
					break;
				}
				
				position += 1;
			}
			
			// Wraps past the end. With 4 options, index 3 becomes 4, which exceeds 3, so it resets
			// to 0. A missing value (position 4) also becomes 0.
			position += 1;
			if(position > whichList.Count - 1){
				position = 0;
			}
			
			if(statName == "BodyType"){
				bodyType = whichList[position];
			}else if(statName == "BodyColor"){
				bodyColor = whichList[position];
			}else if(statName == "HairType"){
				hairType = whichList[position];
			}else if(statName == "HairColor"){
				hairColor = whichList[position];
			}else if(statName == "FacialHair"){
				facialHair = whichList[position];
			}else if(statName == "SkinColor"){
				skinColor = whichList[position];
			}else if(statName == "LegsColor"){
				legsColor = whichList[position];
			}else if(statName == "EyesType"){
				eyesType = whichList[position];
			}else if(statName == "EyesColor"){
				eyesColor = whichList[position];
			}else if(statName == "StartingHeadPiece"){
				startingHeadPiece = whichList[position];
			}
			
			// All ten labels are refreshed, because the selected slot is not tracked separately
			// for display.
			bodyTypeText.text = bodyType;
			bodyColorText.text = bodyColor;
			hairTypeText.text = hairType;
			hairColorText.text = hairColor;
			facialHairText.text = facialHair;
			skinColorText.text = skinColor;
			legsColorText.text = legsColor;
			eyesTypeText.text = eyesType;
			eyesColorText.text = eyesColor;
			startingHeadPieceText.text = startingHeadPiece;
			
			// Redraws the character preview so it shows the new selection.
			ShowSlotAgent();
		}
	}
	
	/// <summary>
	/// Mirror of `IncreaseAppearance` that steps to the previous option. It uses the same head-type
	/// checks and the same "CantDo" path.
	/// </summary>
	public void DecreaseAppearance(string statName){
		
		bool noStartingHeadpiece = false;
		
		if(statName == "StartingHeadPiece" && !CanHaveStartingHeadpiece()){
			noStartingHeadpiece = true;
		}
		
		bool noFacialHair = false;
		if(statName == "FacialHair" && !CanHaveFacialHair()){
			noFacialHair = true;
		}
		
		if(noStartingHeadpiece || noFacialHair){
			gc.audioHandler.PlayMust(gc.playerAgent, "CantDo");
		}else{
			gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
			List<string> whichList = new List<string>();
			string whichString = "";
			if(statName == "BodyType"){
				whichList = bodyTypes;
				whichString = bodyType;
			}else if(statName == "BodyColor"){
				whichList = bodyColors;
				whichString = bodyColor;
			}else if(statName == "HairType"){
				whichList = hairTypes;
				whichString = hairType;
			}else if(statName == "HairColor"){
				whichList = hairColors;
				whichString = hairColor;
			}else if(statName == "FacialHair"){
				whichList = facialHairTypes;
				whichString = facialHair;
			}else if(statName == "SkinColor"){
				whichList = skinColors;
				whichString = skinColor;
			}else if(statName == "LegsColor"){
				whichList = legsColors;
				whichString = legsColor;
			}else if(statName == "EyesType"){
				whichList = eyesTypes;
				whichString = eyesType;
			}else if(statName == "EyesColor"){
				whichList = eyesColors;
				whichString = eyesColor;
			}else if(statName == "StartingHeadPiece"){
				whichList = startingHeadPieces;
				whichString = startingHeadPiece;
			}
			
			int position = 0;
			foreach (string prop in whichList){
				if(prop == whichString){
					break;
				}
				
				position += 1;
			}
			
			// Wraps below the start. Index 0 becomes -1, then the last index (Count - 1). A value
			// missing from the list has position Count, which also becomes Count - 1, the last
			// entry.
			position -= 1;
			if(position < 0){
				position = whichList.Count - 1;
			}
			
			if(statName == "BodyType"){
				bodyType = whichList[position];
			}else if(statName == "BodyColor"){
				bodyColor = whichList[position];
			}else if(statName == "HairType"){
				hairType = whichList[position];
			}else if(statName == "HairColor"){
				hairColor = whichList[position];
			}else if(statName == "FacialHair"){
				facialHair = whichList[position];
			}else if(statName == "SkinColor"){
				skinColor = whichList[position];
			}else if(statName == "LegsColor"){
				legsColor = whichList[position];
			}else if(statName == "EyesType"){
				eyesType = whichList[position];
			}else if(statName == "EyesColor"){
				eyesColor = whichList[position];
			}else if(statName == "StartingHeadPiece"){
				startingHeadPiece = whichList[position];
			}
			
			bodyTypeText.text = bodyType;
			bodyColorText.text = bodyColor;
			hairTypeText.text = hairType;
			hairColorText.text = hairColor;
			facialHairText.text = facialHair;
			skinColorText.text = skinColor;
			legsColorText.text = legsColor;
			eyesTypeText.text = eyesType;
			eyesColorText.text = eyesColor;
			startingHeadPieceText.text = startingHeadPiece;
			
			ShowSlotAgent();
		}
	}
	
	/// <summary>
	/// Picks every slot independently. The integer `Random.Range` excludes its upper bound, so each
	/// index falls in 0 to Count - 1. The head-type checks used when cycling are not consulted
	/// here.
	/// </summary>
	public void RandomizeAppearance(){
		
		gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
		
		bodyType = bodyTypes[Random.Range(0, bodyTypes.Count)];
		bodyColor = bodyColors[Random.Range(0, bodyColors.Count)];
		hairType = hairTypes[Random.Range(0, hairTypes.Count)];
		hairColor = hairColors[Random.Range(0, hairColors.Count)];
		facialHair = facialHairTypes[Random.Range(0, facialHairTypes.Count)];
		skinColor = skinColors[Random.Range(0, skinColors.Count)];
		legsColor = legsColors[Random.Range(0, legsColors.Count)];
		eyesType = eyesTypes[Random.Range(0, eyesTypes.Count)];
		eyesColor = eyesColors[Random.Range(0, eyesColors.Count)];
		startingHeadPiece = startingHeadPieces[Random.Range(0, startingHeadPieces.Count)];
		
		// Labels are refreshed after all ten picks, then the preview is redrawn once.
		bodyTypeText.text = bodyType;
		bodyColorText.text = bodyColor;
		hairTypeText.text = hairType;
		hairColorText.text = hairColor;
		facialHairText.text = facialHair;
		skinColorText.text = skinColor;
		legsColorText.text = legsColor;
		eyesTypeText.text = eyesType;
		eyesColorText.text = eyesColor;
		startingHeadPieceText.text = startingHeadPiece;
		
		ShowSlotAgent();
	}
}
