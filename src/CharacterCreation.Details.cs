/*
 * Builds the text for a details panel, either for the unlock behind a character-creation menu
 * button or for a saved character in the load menu, and moves between the creation sections.
 * ShowDetails first decides whether the button is locked. If it is, it writes a masked title and a
 * list of prerequisites. It then either summarises a saved character, when the load menu is open,
 * or writes the full description for the unlock's category. On a gamepad it also scrolls that
 * category's list, and it records the button as the current selection. SetBasicDetails strips
 * symbols and punctuation from the typed name before storing the name and description.
 * IncreaseMenuSelector steps selectedSpace through a fixed cycle of seven sections, activating one
 * panel and hiding the previous one. Every visible string comes from gc.nameDB.GetName, called
 * with a key and a category pair.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Steamworks;

public partial class CharacterCreation : MonoBehaviour
{
    /// <summary>
    /// Fills the title, image and text widgets of one category panel, or the load panel, for the
    /// given button. The locked pass runs first and sets isLocked. The later category branches then
    /// skip their normal text so the placeholder stays on screen. Their gamepad scroll step still
    /// runs either way.
    /// </summary>
    public void ShowDetails(ButtonHelper myButton)
    {
        // Stays false unless the locked block below runs. Every category branch further down reads
        // it to decide whether to overwrite the panel.
        bool isLocked = false;
        // A button counts as locked only when it carries an unlock and is either not interactable
        // or has "??" in its label. It must also be an Item, Trait or Ability unlock, or sit in
        // the BigQuest menu. The BigQuest test uses menuType, not unlockType, so any unlock shown
        // in that menu qualifies.
        if (myButton.scrollingButtonUnlock != null && (myButton.scrollingButtonUnlock.unlockType == "Item" || myButton.scrollingButtonUnlock.unlockType == "Trait" || myButton.scrollingButtonUnlock.unlockType == "Ability" || myButton.menuType == "BigQuest") && (!myButton.button.interactable || myButton.myText.text.Contains("??")))
        {
            isLocked = true;
            if (myButton.scrollingButtonUnlock.unlockType == "Item")
            {
                // In the locked state the real name and icon are hidden. The text starts with a
                // cyan prerequisites header, and the loop below appends one line per prerequisite.
                detailsTitleItems.text = "?????";
                detailsImageItems.gameObject.SetActive(false);
                detailsTextItems.text = "<color=cyan>" + gc.nameDB.GetName("Prerequisites", "Unlock") + "\n</color>";
            }
            else if (myButton.scrollingButtonUnlock.unlockType == "Trait")
            {
                detailsTitleTraits.text = "?????";
                detailsImageTraits.gameObject.SetActive(false);
                detailsTextTraits.text = "<color=cyan>" + gc.nameDB.GetName("Prerequisites", "Unlock") + "\n</color>";
            }
            else if (myButton.scrollingButtonUnlock.unlockType == "Ability")
            {
                detailsTitleAbilities.text = "?????";
                detailsImageAbilities.gameObject.SetActive(false);
                detailsTextAbilities.text = "<color=cyan>" + gc.nameDB.GetName("Prerequisites", "Unlock") + "\n</color>";
            }
            else if (myButton.menuType == "BigQuest")
            {
                detailsTitleBigQuests.text = "?????";
                detailsImageBigQuests.gameObject.SetActive(false);
                detailsTextBigQuests.text = "<color=cyan>" + gc.nameDB.GetName("Prerequisites", "Unlock") + "\n</color>";
            }
            // Prerequisites that are already unlocked in their own category add nothing, so the
            // list shows only what is still missing. The branches key on unlockType, so a
            // BigQuest-menu button whose type is none of the three adds no lines here.
            foreach (string prerequisite in myButton.scrollingButtonUnlock.prerequisites)
            {
                // Reset for each prerequisite, so a hidden entry doesn't mask the ones after it.
                bool notAvailable = false;
                if (myButton.scrollingButtonUnlock.unlockType == "Item")
                {
                    if (!gc.unlocks.IsUnlocked(prerequisite, "Item"))
                    {
                        if (myButton.scrollingButtonUnlock.unlockType == "Item")
                        {
                            // Scans the whole character-creation item list with no early exit. Any
                            // entry with this name whose nowAvailable is false marks the
                            // prerequisite as hidden. A name missing from the list leaves it
                            // visible.
                            foreach (Unlock candidate in gc.sessionDataBig.itemUnlocksCharacterCreation)
                            {
                                if (candidate.unlockName == prerequisite && !candidate.nowAvailable)
                                {
                                    notAvailable = true;
                                }
                            }
                        }
                        if (notAvailable)
                        {
                            // A hidden prerequisite is shown as question marks, so the player
                            // learns only that some requirement exists.
                            detailsTextItems.text += "?????\n";
                        }
                        else if (myButton.scrollingButtonUnlock.unlockType == "Item")
                        {
                            // If the Item-category result contains "E_", the same key is looked up
                            // again in the Agent category. This lets a prerequisite name a
                            // character rather than an item.
                            string prerequisiteName = gc.nameDB.GetName(prerequisite, "Item") + "\n";
                            if (prerequisiteName.Contains("E_"))
                            {
                                prerequisiteName = gc.nameDB.GetName(prerequisite, "Agent") + "\n";
                            }
                            detailsTextItems.text += prerequisiteName;
                        }
                    }
                }
                else if (myButton.scrollingButtonUnlock.unlockType == "Trait")
                {
                    if (!gc.unlocks.IsUnlocked(prerequisite, "Trait"))
                    {
                        if (myButton.scrollingButtonUnlock.unlockType == "Trait")
                        {
                            // Same scan as for items, but over the trait list for character
                            // creation.
                            foreach (Unlock candidate in gc.sessionDataBig.traitUnlocksCharacterCreation)
                            {
                                if (candidate.unlockName == prerequisite && !candidate.nowAvailable)
                                {
                                    notAvailable = true;
                                }
                            }
                        }
                        if (notAvailable)
                        {
                            detailsTextTraits.text += "?????\n";
                        }
                        else if (myButton.scrollingButtonUnlock.unlockType == "Trait")
                        {
                            // Trait prerequisites are named through the StatusEffect category
                            // first and fall back to Agent on an "E_" result, as items do.
                            string prerequisiteName = gc.nameDB.GetName(prerequisite, "StatusEffect") + "\n";
                            if (prerequisiteName.Contains("E_"))
                            {
                                prerequisiteName = gc.nameDB.GetName(prerequisite, "Agent") + "\n";
                            }
                            detailsTextTraits.text += prerequisiteName;
                        }
                    }
                }
                else if (myButton.scrollingButtonUnlock.unlockType == "Ability" && !gc.unlocks.IsUnlocked(prerequisite, "Ability"))
                {
                    if (myButton.scrollingButtonUnlock.unlockType == "Ability")
                    {
                        // Abilities are checked against gc.sessionDataBig.abilityUnlocks, not a
                        // character-creation list.
                        foreach (Unlock candidate in gc.sessionDataBig.abilityUnlocks)
                        {
                            if (candidate.unlockName == prerequisite && !candidate.nowAvailable)
                            {
                                notAvailable = true;
                            }
                        }
                    }
                    if (notAvailable)
                    {
                        detailsTextAbilities.text += "?????\n";
                    }
                    else if (myButton.scrollingButtonUnlock.unlockType == "Ability")
                    {
                        // Ability prerequisites go straight to the Agent category, with no "E_"
                        // fallback.
                        detailsTextAbilities.text += gc.nameDB.GetName(prerequisite, "Agent") + "\n";
                    }
                }
            }
            // A locked big quest lists no prerequisites. Instead, if the agent with the quest's
            // own unlockName is not unlocked, that agent's name is appended as the requirement.
            if (myButton.menuType == "BigQuest" && !gc.unlocks.IsUnlocked(myButton.scrollingButtonUnlock.unlockName, "Agent"))
            {
                detailsTextBigQuests.text += gc.nameDB.GetName(myButton.scrollingButtonUnlock.unlockName, "Agent") + "\n";
            }
        }
        // This check comes first in the else-if chain, so while the load menu is visible no
        // category branch runs, even for a button that carries an unlock.
        if (loadMenu.gameObject.activeSelf)
        {
            detailsTitleLoad.text = "";
            // The load view hides the item panel's image, not an image of its own.
            detailsImageItems.gameObject.SetActive(false);
            if (agent.controllerType == "Gamepad" && !refreshing)
            {
                // yOffset cancels out, leaving 1 - (num - (S/2 - 1)) / (N - S + 1), where N is
                // numButtonsLoad and S is numButtonsOnScreen. With N=20 and S=8, button 3 gives 1
                // (top), button 16 gives 0 (bottom) and button 9 gives about 0.54. Clamp01 pins
                // buttons outside that span to the ends. This step is skipped while refreshing is
                // set.
                scrollBarLoad.value = Mathf.Clamp01(1f - yOffset / ((numButtonsLoad - numButtonsOnScreen + 1f) * yOffset) * (myButton.scrollingButtonNum - (numButtonsOnScreen / 2f - 1f)));
            }
            // The text is cleared first, so a button without saveCharacterData leaves the load
            // panel blank.
            detailsTextLoad.text = "";
            if (myButton.saveCharacterData != null)
            {
                detailsTextLoad.text += "<color=yellow>" + myButton.saveCharacterData.characterName + "</color>";
                detailsTextLoad.text += "\n\n";
                detailsTextLoad.text += "<color=yellow>- " + gc.nameDB.GetName("Stats", "Interface") + " - </color>\n";
                // Saved stats are stored zero-based and shown one higher, so a stored endurance of
                // 2 displays as 3.
                detailsTextLoad.text += gc.nameDB.GetName("Endurance", "Interface") + ": " + (myButton.saveCharacterData.endurance + 1).ToString() + "\n";
                // For speed, the Rechargeable trait takes precedence over RollerSkates. Either one
                // replaces the number with that trait's name.
                if (myButton.saveCharacterData.traits.Contains("Rechargeable"))
                {
                    detailsTextLoad.text += gc.nameDB.GetName("Speed", "Interface") + ": " + gc.nameDB.GetName("Rechargeable", "StatusEffect") + "\n";
                }
                else if (myButton.saveCharacterData.traits.Contains("RollerSkates"))
                {
                    detailsTextLoad.text += gc.nameDB.GetName("Speed", "Interface") + ": " + gc.nameDB.GetName("RollerSkates", "StatusEffect") + "\n";
                }
                else
                {
                    detailsTextLoad.text += gc.nameDB.GetName("Speed", "Interface") + ": " + (myButton.saveCharacterData.speed + 1).ToString() + "\n";
                }
                // Strength and accuracy use the same precedence: Rechargeable, then CantAttack,
                // then AttacksOneDamage, and the numeric value only if none of these traits is
                // present.
                if (myButton.saveCharacterData.traits.Contains("Rechargeable"))
                {
                    detailsTextLoad.text += gc.nameDB.GetName("Strength", "Interface") + ": " + gc.nameDB.GetName("Rechargeable", "StatusEffect") + "\n";
                }
                else if (myButton.saveCharacterData.traits.Contains("CantAttack"))
                {
                    detailsTextLoad.text += gc.nameDB.GetName("Strength", "Interface") + ": " + gc.nameDB.GetName("CantAttack", "StatusEffect") + "\n";
                }
                else if (myButton.saveCharacterData.traits.Contains("AttacksOneDamage"))
                {
                    detailsTextLoad.text += gc.nameDB.GetName("Strength", "Interface") + ": " + gc.nameDB.GetName("AttacksOneDamage", "StatusEffect") + "\n";
                }
                else
                {
                    detailsTextLoad.text += gc.nameDB.GetName("Strength", "Interface") + ": " + (myButton.saveCharacterData.strength + 1).ToString() + "\n";
                }
                if (myButton.saveCharacterData.traits.Contains("Rechargeable"))
                {
                    detailsTextLoad.text += gc.nameDB.GetName("Accuracy", "Interface") + ": " + gc.nameDB.GetName("Rechargeable", "StatusEffect") + "\n";
                }
                else if (myButton.saveCharacterData.traits.Contains("CantAttack"))
                {
                    detailsTextLoad.text += gc.nameDB.GetName("Accuracy", "Interface") + ": " + gc.nameDB.GetName("CantAttack", "StatusEffect") + "\n";
                }
                else if (myButton.saveCharacterData.traits.Contains("AttacksOneDamage"))
                {
                    detailsTextLoad.text += gc.nameDB.GetName("Accuracy", "Interface") + ": " + gc.nameDB.GetName("AttacksOneDamage", "StatusEffect") + "\n";
                }
                else
                {
                    detailsTextLoad.text += gc.nameDB.GetName("Accuracy", "Interface") + ": " + (myButton.saveCharacterData.accuracy + 1).ToString() + "\n";
                }
                // The special ability is skipped when it is null or empty. Otherwise it is checked
                // for availability in the same way as the traits, items and big quest below.
                if (myButton.saveCharacterData.specialAbility != null && myButton.saveCharacterData.specialAbility != "")
                {
                    bool isAvailable = true;
                    // The ability is unavailable if it has no Unlock entry, or if it is marked
                    // dcUnlock while gc.dcContent is false.
                    Unlock unlock = gc.unlocks.GetUnlock(myButton.saveCharacterData.specialAbility, "Ability");
                    if (unlock != null)
                    {
                        if (unlock.dcUnlock && !gc.dcContent)
                        {
                            isAvailable = false;
                        }
                    }
                    else
                    {
                        isAvailable = false;
                    }
                    detailsTextLoad.text += "\n<color=yellow>- " + gc.nameDB.GetName("SpecialAbility", "Interface") + " -</color>\n";
                    // The ability's display name is looked up in the Item category, not Ability.
                    detailsTextLoad.text += "<color=white>" + gc.nameDB.GetName(myButton.saveCharacterData.specialAbility, "Item") + "</color>\n";
                    // The red content notice appears only once gc.dcContentReady is true. Before
                    // that, an unavailable entry is listed with no warning.
                    if (!isAvailable && gc.dcContentReady)
                    {
                        detailsTextLoad.text += "<color=red>(" + gc.nameDB.GetName("RequiresCharacterDLC", "Interface") + ")</color>\n";
                    }
                }
                // The header is written only when there is at least one trait. The loop below then
                // lists each trait on its own line, with its own availability notice.
                if (myButton.saveCharacterData.traits.Count > 0)
                {
                    detailsTextLoad.text += "\n<color=yellow>- " + gc.nameDB.GetName("Traits", "Interface") + " -</color>\n";
                }
                foreach (string traitName in myButton.saveCharacterData.traits)
                {
                    bool isAvailable = true;
                    Unlock unlock = gc.unlocks.GetUnlock(traitName, "Trait");
                    if (unlock != null)
                    {
                        if (unlock.dcUnlock && !gc.dcContent)
                        {
                            isAvailable = false;
                        }
                    }
                    else
                    {
                        isAvailable = false;
                    }
                    detailsTextLoad.text += gc.nameDB.GetName(traitName, "StatusEffect") + "\n";
                    if (!isAvailable && gc.dcContentReady)
                    {
                        detailsTextLoad.text += "<color=red>(" + gc.nameDB.GetName("RequiresCharacterDLC", "Interface") + ")</color>\n";
                    }
                }
                // This blank line is appended even when the character has no traits or items.
                detailsTextLoad.text += "\n";
                // As with traits, the starting-items header appears only when the list is
                // non-empty. Each item is checked for availability individually.
                if (myButton.saveCharacterData.items.Count > 0)
                {
                    detailsTextLoad.text += "\n<color=yellow>- " + gc.nameDB.GetName("StartingItems", "Interface") + " -</color>\n";
                }
                foreach (string itemName in myButton.saveCharacterData.items)
                {
                    bool isAvailable = true;
                    Unlock unlock = gc.unlocks.GetUnlock(itemName, "Item");
                    if (unlock != null)
                    {
                        if (unlock.dcUnlock && !gc.dcContent)
                        {
                            isAvailable = false;
                        }
                    }
                    else
                    {
                        isAvailable = false;
                    }
                    detailsTextLoad.text += gc.nameDB.GetName(itemName, "Item") + "\n";
                    if (!isAvailable && gc.dcContentReady)
                    {
                        detailsTextLoad.text += "<color=red>(" + gc.nameDB.GetName("RequiresCharacterDLC", "Interface") + ")</color>\n";
                    }
                }
                // Saved quests are stored without a suffix. Both the unlock lookup and the name
                // lookup append "_BQ", and the unlock is searched in the BigQuest category.
                if (myButton.saveCharacterData.bigQuest != null && myButton.saveCharacterData.bigQuest != "")
                {
                    bool isAvailable = true;
                    Unlock unlock = gc.unlocks.GetUnlock(myButton.saveCharacterData.bigQuest + "_BQ", "BigQuest");
                    if (unlock != null)
                    {
                        if (unlock.dcUnlock && !gc.dcContent)
                        {
                            isAvailable = false;
                        }
                    }
                    else
                    {
                        isAvailable = false;
                    }
                    detailsTextLoad.text += "\n<color=yellow>- " + gc.nameDB.GetName("BigQuestCaps", "Interface") + " -</color>\n";
                    // For the two Gangbanger variants, the agent name under the same key plus "_N"
                    // is added in parentheses, so the two similarly named quests can be told
                    // apart.
                    if (myButton.saveCharacterData.bigQuest == "Gangbanger" || myButton.saveCharacterData.bigQuest == "GangbangerB")
                    {
                        detailsTextLoad.text += "<color=white>" + gc.nameDB.GetName(myButton.saveCharacterData.bigQuest + "_BQ", "Unlock") + "</color>";
                        detailsTextLoad.text += " (" + gc.nameDB.GetName(myButton.saveCharacterData.bigQuest + "_N", "Agent") + ")\n";
                    }
                    else
                    {
                        detailsTextLoad.text += "<color=white>" + gc.nameDB.GetName(myButton.saveCharacterData.bigQuest + "_BQ", "Unlock") + "</color>\n";
                    }
                    if (!isAvailable && gc.dcContentReady)
                    {
                        detailsTextLoad.text += "<color=red>(" + gc.nameDB.GetName("RequiresCharacterDLC", "Interface") + ")</color>\n";
                    }
                }
            }
        }
        else if (myButton.scrollingButtonUnlock.unlockType == "Item")
        {
            // Skipped for a locked button so the masked title and prerequisite list written above
            // stay in place.
            if (!isLocked)
            {
                // The name and description each use the category carried by the unlock itself
                // (unlockNameType and unlockDescriptionType), not a fixed one.
                detailsTitleItems.text = gc.nameDB.GetName(myButton.scrollingButtonUnlock.unlockName, myButton.scrollingButtonUnlock.unlockNameType);
                detailsTextItems.text = "";
                // When scrollingHighlighted3 is set, a cyan home-base notice goes above the
                // description.
                if (myButton.scrollingHighlighted3)
                {
                    detailsTextItems.text += "<color=cyan>" + gc.nameDB.GetName("UnlockInHomeBase", "Unlock") + "\n</color>";
                }
                detailsTextItems.text += gc.nameDB.GetName(myButton.scrollingButtonUnlock.unlockName, myButton.scrollingButtonUnlock.unlockDescriptionType);
                // Cancellations are joined with ", ", with no comma before the first entry; for
                // example, two entries give "Cancels: A, B". Each is named as a StatusEffect, and
                // the same key is retried as an Item if the result contains "E_".
                if (myButton.scrollingButtonUnlock.cancellations.Count > 0)
                {
                    detailsTextItems.text += "\n<color=orange>" + gc.nameDB.GetName("Cancels", "Interface") + ": </color>";
                    for (int i = 0; i < myButton.scrollingButtonUnlock.cancellations.Count; i++)
                    {
                        if (i != 0)
                        {
                            detailsTextItems.text += ", ";
                        }
                        string entryName = gc.nameDB.GetName(myButton.scrollingButtonUnlock.cancellations[i], "StatusEffect");
                        if (entryName.Contains("E_"))
                        {
                            entryName = gc.nameDB.GetName(myButton.scrollingButtonUnlock.cancellations[i], "Item");
                        }
                        detailsTextItems.text += entryName;
                    }
                }
                // Recommendations follow the same joining and lookup fallback as cancellations,
                // under a cyan label.
                if (myButton.scrollingButtonUnlock.recommendations.Count > 0)
                {
                    detailsTextItems.text += "\n<color=cyan>" + gc.nameDB.GetName("Recommends", "Interface") + ": </color>";
                    for (int j = 0; j < myButton.scrollingButtonUnlock.recommendations.Count; j++)
                    {
                        if (j != 0)
                        {
                            detailsTextItems.text += ", ";
                        }
                        string entryName = gc.nameDB.GetName(myButton.scrollingButtonUnlock.recommendations[j], "StatusEffect");
                        if (entryName.Contains("E_"))
                        {
                            entryName = gc.nameDB.GetName(myButton.scrollingButtonUnlock.recommendations[j], "Item");
                        }
                        detailsTextItems.text += entryName;
                    }
                }
                // ClearAllItems shows no icon. Any other item's sprite is fetched from gr.itemDic
                // by its unlock name.
                if (myButton.scrollingButtonUnlock.unlockName == "ClearAllItems")
                {
                    detailsImageItems.gameObject.SetActive(false);
                }
                else
                {
                    detailsImageItems.gameObject.SetActive(true);
                    detailsImageItems.sprite = gr.itemDic[myButton.scrollingButtonUnlock.unlockName];
                }
            }
            if (agent.controllerType == "Gamepad" && !refreshing)
            {
                // Same centring formula as the load list, but with +2 in the span instead of +1.
                // With 20 buttons and 8 on screen, the span is 14, so button 17 rather than 16
                // reaches the bottom.
                scrollBarItems.value = Mathf.Clamp01(1f - yOffset / ((numButtonsItems - numButtonsOnScreen + 2f) * yOffset) * (myButton.scrollingButtonNum - (numButtonsOnScreen / 2f - 1f)));
            }
        }
        else if (myButton.scrollingButtonUnlock.unlockType == "Trait")
        {
            if (!isLocked)
            {
                detailsTitleTraits.text = gc.nameDB.GetName(myButton.scrollingButtonUnlock.unlockName, myButton.scrollingButtonUnlock.unlockNameType);
                detailsTextTraits.text = "";
                // Traits get the same home-base notice as items, ahead of the description.
                if (myButton.scrollingHighlighted3)
                {
                    detailsTextTraits.text += "<color=cyan>" + gc.nameDB.GetName("UnlockInHomeBase", "Unlock") + "\n</color>";
                }
                detailsTextTraits.text += gc.nameDB.GetName(myButton.scrollingButtonUnlock.unlockName, myButton.scrollingButtonUnlock.unlockDescriptionType);
                if (myButton.scrollingButtonUnlock.cancellations.Count > 0)
                {
                    detailsTextTraits.text += "\n<color=orange>" + gc.nameDB.GetName("Cancels", "Interface") + ": </color>";
                    for (int k = 0; k < myButton.scrollingButtonUnlock.cancellations.Count; k++)
                    {
                        if (k != 0)
                        {
                            detailsTextTraits.text += ", ";
                        }
                        string entryName = gc.nameDB.GetName(myButton.scrollingButtonUnlock.cancellations[k], "StatusEffect");
                        if (entryName.Contains("E_"))
                        {
                            entryName = gc.nameDB.GetName(myButton.scrollingButtonUnlock.cancellations[k], "Item");
                        }
                        detailsTextTraits.text += entryName;
                    }
                }
                if (myButton.scrollingButtonUnlock.recommendations.Count > 0)
                {
                    detailsTextTraits.text += "\n<color=cyan>" + gc.nameDB.GetName("Recommends", "Interface") + ": </color>";
                    for (int l = 0; l < myButton.scrollingButtonUnlock.recommendations.Count; l++)
                    {
                        if (l != 0)
                        {
                            detailsTextTraits.text += ", ";
                        }
                        string entryName = gc.nameDB.GetName(myButton.scrollingButtonUnlock.recommendations[l], "StatusEffect");
                        if (entryName.Contains("E_"))
                        {
                            entryName = gc.nameDB.GetName(myButton.scrollingButtonUnlock.recommendations[l], "Item");
                        }
                        detailsTextTraits.text += entryName;
                    }
                }
                // The trait panel's image is always hidden, even for an unlocked trait.
                detailsImageTraits.gameObject.SetActive(false);
            }
            if (agent.controllerType == "Gamepad" && !refreshing)
            {
                scrollBarTraits.value = Mathf.Clamp01(1f - yOffset / ((numButtonsTraits - numButtonsOnScreen + 2f) * yOffset) * (myButton.scrollingButtonNum - (numButtonsOnScreen / 2f - 1f)));
            }
        }
        else if (myButton.scrollingButtonUnlock.unlockType == "Ability")
        {
            if (!isLocked)
            {
                detailsTitleAbilities.text = gc.nameDB.GetName(myButton.scrollingButtonUnlock.unlockName, myButton.scrollingButtonUnlock.unlockNameType);
                // Abilities have no home-base notice, so the description is assigned directly
                // rather than appended to a cleared string.
                detailsTextAbilities.text = gc.nameDB.GetName(myButton.scrollingButtonUnlock.unlockName, myButton.scrollingButtonUnlock.unlockDescriptionType);
                if (myButton.scrollingButtonUnlock.cancellations.Count > 0)
                {
                    detailsTextAbilities.text += "\n<color=orange>" + gc.nameDB.GetName("Cancels", "Interface") + ": </color>";
                    for (int m = 0; m < myButton.scrollingButtonUnlock.cancellations.Count; m++)
                    {
                        if (m != 0)
                        {
                            detailsTextAbilities.text += ", ";
                        }
                        string entryName = gc.nameDB.GetName(myButton.scrollingButtonUnlock.cancellations[m], "StatusEffect");
                        if (entryName.Contains("E_"))
                        {
                            entryName = gc.nameDB.GetName(myButton.scrollingButtonUnlock.cancellations[m], "Item");
                        }
                        detailsTextAbilities.text += entryName;
                    }
                }
                if (myButton.scrollingButtonUnlock.recommendations.Count > 0)
                {
                    detailsTextAbilities.text += "\n<color=cyan>" + gc.nameDB.GetName("Recommends", "Interface") + ": </color>";
                    for (int n = 0; n < myButton.scrollingButtonUnlock.recommendations.Count; n++)
                    {
                        if (n != 0)
                        {
                            detailsTextAbilities.text += ", ";
                        }
                        string entryName = gc.nameDB.GetName(myButton.scrollingButtonUnlock.recommendations[n], "StatusEffect");
                        if (entryName.Contains("E_"))
                        {
                            entryName = gc.nameDB.GetName(myButton.scrollingButtonUnlock.recommendations[n], "Item");
                        }
                        detailsTextAbilities.text += entryName;
                    }
                }
                // Ability icons come from the same gr.itemDic as items, keyed by the unlock name,
                // with the same ClearAllItems exception.
                if (myButton.scrollingButtonUnlock.unlockName == "ClearAllItems")
                {
                    detailsImageAbilities.gameObject.SetActive(false);
                }
                else
                {
                    detailsImageAbilities.gameObject.SetActive(true);
                    detailsImageAbilities.sprite = gr.itemDic[myButton.scrollingButtonUnlock.unlockName];
                }
            }
            if (agent.controllerType == "Gamepad" && !refreshing)
            {
                // The abilities list uses +1 in the span, like the load list.
                scrollBarAbilities.value = Mathf.Clamp01(1f - yOffset / ((numButtonsAbilities - numButtonsOnScreen + 1f) * yOffset) * (myButton.scrollingButtonNum - (numButtonsOnScreen / 2f - 1f)));
            }
        }
        else if (myButton.menuType == "BigQuest")
        {
            if (!isLocked)
            {
                // Big quest text is found by convention rather than through the unlock's own name
                // types. The title is the unlock name plus "_BQ", and the description is "D_" plus
                // the name plus "_BQ", both in the Unlock category.
                detailsTitleBigQuests.text = gc.nameDB.GetName(myButton.scrollingButtonUnlock.unlockName + "_BQ", "Unlock");
                if (myButton.scrollingButtonUnlock.unlockName == "Gangbanger" || myButton.scrollingButtonUnlock.unlockName == "GangbangerB")
                {
                    // The title gets the same parenthesised agent name for the Gangbanger variants
                    // as the load summary does.
                    detailsTitleBigQuests.text += " (" + gc.nameDB.GetName(myButton.scrollingButtonUnlock.unlockName + "_N", "Agent") + ")";
                }
                detailsTextBigQuests.text = gc.nameDB.GetName("D_" + myButton.scrollingButtonUnlock.unlockName + "_BQ", "Unlock");
                if (myButton.scrollingButtonUnlock.cancellations.Count > 0)
                {
                    detailsTextBigQuests.text += "\n<color=orange>" + gc.nameDB.GetName("Cancels", "Interface") + ": </color>";
                    for (int i = 0; i < myButton.scrollingButtonUnlock.cancellations.Count; i++)
                    {
                        if (i != 0)
                        {
                            detailsTextBigQuests.text += ", ";
                        }
                        string entryName = gc.nameDB.GetName(myButton.scrollingButtonUnlock.cancellations[i], "StatusEffect");
                        if (entryName.Contains("E_"))
                        {
                            entryName = gc.nameDB.GetName(myButton.scrollingButtonUnlock.cancellations[i], "Item");
                        }
                        detailsTextBigQuests.text += entryName;
                    }
                }
                if (myButton.scrollingButtonUnlock.recommendations.Count > 0)
                {
                    detailsTextBigQuests.text += "\n<color=cyan>" + gc.nameDB.GetName("Recommends", "Interface") + ": </color>";
                    for (int j = 0; j < myButton.scrollingButtonUnlock.recommendations.Count; j++)
                    {
                        if (j != 0)
                        {
                            detailsTextBigQuests.text += ", ";
                        }
                        string entryName = gc.nameDB.GetName(myButton.scrollingButtonUnlock.recommendations[j], "StatusEffect");
                        if (entryName.Contains("E_"))
                        {
                            entryName = gc.nameDB.GetName(myButton.scrollingButtonUnlock.recommendations[j], "Item");
                        }
                        detailsTextBigQuests.text += entryName;
                    }
                }
                // Big quest details never show an image.
                detailsImageBigQuests.gameObject.SetActive(false);
            }
            if (agent.controllerType == "Gamepad" && !refreshing)
            {
                // The big quest list also uses +1 in the span.
                scrollBarBigQuests.value = Mathf.Clamp01(1f - yOffset / ((numButtonsBigQuests - numButtonsOnScreen + 1f) * yOffset) * (myButton.scrollingButtonNum - (numButtonsOnScreen / 2f - 1f)));
            }
        }
        // Recorded on every path, including locked buttons and the load menu. Other code can then
        // read the current selection by index and by reference.
        curSelectedButtonNum = myButton.scrollingButtonNum;
        curSelectedButton = myButton;
    }
    /// <summary>
    /// Acts only while the Traits section is selected. It reads smallTraitList at buttonNum and
    /// writes the same StatusEffect-category name to both the visible label and the button's stored
    /// data, so the two agree.
    /// </summary>
    public void RefreshButtonText(int buttonNum, ButtonHelper myButtonHelper, ButtonData myButtonData)
    {
        if (selectedSpace == "Traits")
        {
            myButtonHelper.myText.text = gc.nameDB.GetName(smallTraitList[buttonNum].unlockName, "StatusEffect");
            myButtonData.buttonText = gc.nameDB.GetName(smallTraitList[buttonNum].unlockName, "StatusEffect");
        }
    }
    /// <summary>
    /// Cleans the typed name, stores the name and description, and then rebuilds the point tally.
    /// For example, "Dr. Bob!" becomes "Dr Bob": the period and the exclamation mark are
    /// punctuation and are dropped, while the space is kept.
    /// </summary>
    public void SetBasicDetails()
    {
        string cleanedName = "";
        string rawName = characterNameField.text;
        // Each char is tested on its own. Anything that is neither a Unicode symbol nor
        // punctuation is kept, including letters, digits and whitespace.
        for (int i = 0; i < rawName.Length; i++)
        {
            char character = rawName[i];
            if (!char.IsSymbol(character) && !char.IsPunctuation(character))
            {
                cleanedName += character.ToString();
            }
        }
        // The cleaned name is written back into the field, so the player sees it, before being
        // saved in nameChosen.
        characterNameField.text = cleanedName;
        nameChosen = characterNameField.text;
        descriptionChosen = descriptionField.text;
        CreatePointTallyText();
    }
    /// <summary>
    /// Plays the menu sound, then moves selectedSpace to the next section in the cycle. The order
    /// is BasicDetails, Appearance, Attributes, Abilities, Traits, Items, BigQuest and then back to
    /// BasicDetails. A null or unrecognised value changes no section, but the sort, clear and
    /// instruction updates after the switch still run.
    /// </summary>
    public void IncreaseMenuSelector()
    {
        gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
        string currentSpace = selectedSpace;
        if (currentSpace != null)
        {
            switch (currentSpace)
            {
                case "BasicDetails":
                    selectedSpace = "Appearance";
                    menuSelectorText.text = gc.nameDB.GetName("Appearance", "Interface");
                    basicDetails.gameObject.SetActive(false);
                    appearance.gameObject.SetActive(true);
                    // Keyboard users get no restored selection. Other controllers return to the
                    // element remembered for the section being entered.
                    if (agent.controllerType != "Keyboard")
                    {
                        // BasicDetails, Appearance and Attributes restore the selection through
                        // gc.menuGUI. The list sections set it on agent.mainGUI instead.
                        gc.menuGUI.curSelected = curSelectedAppearance;
                    }
                    break;
                case "Appearance":
                    selectedSpace = "Attributes";
                    menuSelectorText.text = gc.nameDB.GetName("Attributes", "Interface");
                    appearance.gameObject.SetActive(false);
                    attributesMenu.gameObject.SetActive(true);
                    if (agent.controllerType != "Keyboard")
                    {
                        gc.menuGUI.curSelected = curSelectedAttributes;
                    }
                    break;
                case "Attributes":
                    selectedSpace = "Abilities";
                    menuSelectorText.text = gc.nameDB.GetName("StartingSpecialAbility", "Interface");
                    attributesMenu.gameObject.SetActive(false);
                    abilitiesMenu.gameObject.SetActive(true);
                    // The list's visible cells are refreshed right after its panel is made active.
                    scrollerControllerAbilities.myScroller.RefreshActiveCellViews();
                    if (agent.controllerType != "Keyboard")
                    {
                        agent.mainGUI.curSelected = curSelectedAbilities;
                    }
                    break;
                case "Abilities":
                    selectedSpace = "Traits";
                    menuSelectorText.text = gc.nameDB.GetName("TraitUnlocks", "Interface");
                    abilitiesMenu.gameObject.SetActive(false);
                    traitsMenu.gameObject.SetActive(true);
                    scrollerControllerTraits.myScroller.RefreshActiveCellViews();
                    if (agent.controllerType != "Keyboard")
                    {
                        agent.mainGUI.curSelected = curSelectedTraits;
                    }
                    break;
                case "Traits":
                    selectedSpace = "Items";
                    menuSelectorText.text = gc.nameDB.GetName("ItemUnlocks", "Interface");
                    traitsMenu.gameObject.SetActive(false);
                    itemsMenu.gameObject.SetActive(true);
                    scrollerControllerItems.myScroller.RefreshActiveCellViews();
                    if (agent.controllerType != "Keyboard")
                    {
                        agent.mainGUI.curSelected = curSelectedItems;
                    }
                    break;
                case "Items":
                    selectedSpace = "BigQuest";
                    menuSelectorText.text = gc.nameDB.GetName("BigQuest", "Interface");
                    itemsMenu.gameObject.SetActive(false);
                    bigQuestsMenu.gameObject.SetActive(true);
                    scrollerControllerBigQuests.myScroller.RefreshActiveCellViews();
                    if (agent.controllerType != "Keyboard")
                    {
                        agent.mainGUI.curSelected = curSelectedBigQuests;
                    }
                    break;
                case "BigQuest":
                    selectedSpace = "BasicDetails";
                    menuSelectorText.text = gc.nameDB.GetName("BasicDetails", "Interface");
                    bigQuestsMenu.gameObject.SetActive(false);
                    basicDetails.gameObject.SetActive(true);
                    if (agent.controllerType != "Keyboard")
                    {
                        gc.menuGUI.curSelected = curSelectedBasicDetails;
                    }
                    break;
            }
        }
        // The sort control is shown only for the four scrolling list sections and hidden for
        // BasicDetails, Appearance and Attributes.
        if (selectedSpace == "Abilities" || selectedSpace == "Traits" || selectedSpace == "Items" || selectedSpace == "BigQuest")
        {
            sortByButton.gameObject.SetActive(true);
            sortByText.gameObject.SetActive(true);
        }
        else
        {
            sortByButton.gameObject.SetActive(false);
            sortByText.gameObject.SetActive(false);
        }
        // The clear-character button is shown on every call, whichever section is selected. The
        // instruction text is then rebuilt for the new section.
        clearCharacterButton.gameObject.SetActive(true);
        SetInstructionText();
    }
}
