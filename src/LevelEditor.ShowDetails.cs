/*
 * Fills the level editor's details panel for the button a user is looking at in a scrolling list.
 * ShowDetails first empties the panel for divider rows, then switches on the shared
 * scrollingMenuType field to decide which widgets to fill: the title text, description text,
 * sprite image, colour swatch and chunk preview. Display names come from gc.nameDB.GetName, which
 * takes a key and a category; sprites come from dictionaries in gc.gameResources, and random-list
 * contents come from gc.rnd.randomListTableStatic. Lookups that may throw are wrapped in
 * try/catch, so a failing lookup hides the widget or blanks the text instead of ending the method.
 * Many cases set only some widgets, and the rest keep whatever an earlier call put there.
 */
using System;
using I2.Loc;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class LevelEditor : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// Takes the button whose details should appear and reads its scrollingButtonType, myText and
    /// chunkData. It writes only to the shared panel widgets, except LoadMusic, which also sets
    /// tempLevelMusic. scrollingMenuType must already name the list being shown. A value that
    /// matches no case changes nothing after the divider check.
    /// </summary>
    public void ShowDetails(ButtonHelper myButtonHelper)
    {
        // Divider rows are recognised by a run of five dashes anywhere in the button type, for
        // every menu type. The panel is emptied and hidden, and the method returns before the
        // switch, so no lookups run for dividers.
        if (myButtonHelper.scrollingButtonType.Contains("-----"))
        {
            detailsTextTitleLoad.text = "";
            detailsTextDescriptionLoad.text = "";
            detailsTextImageLoad.enabled = false;
            detailsTextImageColor.enabled = false;
            // chunkPreviewImage is a GameObject toggled with SetActive, while the image and the
            // swatch are components toggled through enabled.
            chunkPreviewImage.SetActive(false);
            return;
        }
        // Holds the localized or raw display name in the branches that read it; each of those
        // branches assigns it before use.
        string text;
        switch (scrollingMenuType)
        {
            // Chunk file entries: the title is the button label, the sprite and swatch are hidden,
            // and the chunk preview is shown and filled from the button's chunkData.
            case "LoadFile":
            case "LoadChunksFile":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                detailsTextImageLoad.enabled = false;
                detailsTextImageColor.enabled = false;
                chunkPreviewImage.SetActive(true);
                // The chunk's description is used as a key in the Object category. If the returned
                // text contains "E_" anywhere, the raw description string is shown instead.
                // Because this is a substring test, any result with "E_" in it is replaced.
                text = gc.nameDB.GetName(myButtonHelper.chunkData.description, "Object");
                if (text.Contains("E_"))
                {
                    text = myButtonHelper.chunkData.description;
                }
                // The newline keeps the name on its own line above the size text appended next.
                detailsTextDescriptionLoad.text = text + "\n";
                // Shape picks the size text: 5 gives "1x2", 6 gives "2x2", and anything else gives
                // "1x1". A positive shape other than 5 or 6 also adds a second line, the name
                // stored under "ChunkType" + shape in the Interface category; shape 3, for
                // example, reads key "ChunkType3". Zero and negative shapes get just "1x1".
                if (myButtonHelper.chunkData.shape != 5 && myButtonHelper.chunkData.shape != 6)
                {
                    if (myButtonHelper.chunkData.shape > 0)
                    {
                        // Local alias for the description Text, so the append keeps the name line
                        // already written above.
                        Text descriptionText = detailsTextDescriptionLoad;
                        descriptionText.text = descriptionText.text + "1x1" + "\n" + gc.nameDB.GetName("ChunkType" + myButtonHelper.chunkData.shape, "Interface");
                    }
                    else
                    {
                        detailsTextDescriptionLoad.text += "1x1";
                    }
                }
                else if (myButtonHelper.chunkData.shape == 5)
                {
                    detailsTextDescriptionLoad.text += "1x2";
                }
                else if (myButtonHelper.chunkData.shape == 6)
                {
                    detailsTextDescriptionLoad.text += "2x2";
                }
                // Runs after the text is set. The preview was made visible earlier in this branch,
                // so it is active when it gets filled.
                FillChunkPreviewWindow(myButtonHelper.chunkData, false);
                break;
            // Pack lists show only the label. The description is blanked, but the image, swatch
            // and preview keep their previous state.
            case "LoadChunkPacks":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                detailsTextDescriptionLoad.text = "";
                break;
            // Same title-only display for downloadable packs.
            case "LoadChunkPackDownloads":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                detailsTextDescriptionLoad.text = "";
                break;
            // Same title-only display when choosing packs for a campaign.
            case "LoadChunkPacksToCampaign":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                detailsTextDescriptionLoad.text = "";
                break;
            // Chunks listed inside a pack use the same name, size and preview logic as chunk
            // files.
            case "LoadChunkPackChunks":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                detailsTextImageLoad.enabled = false;
                detailsTextImageColor.enabled = false;
                chunkPreviewImage.SetActive(true);
                text = gc.nameDB.GetName(myButtonHelper.chunkData.description, "Object");
                if (text.Contains("E_"))
                {
                    text = myButtonHelper.chunkData.description;
                }
                detailsTextDescriptionLoad.text = text + "\n";
                if (myButtonHelper.chunkData.shape != 5 && myButtonHelper.chunkData.shape != 6)
                {
                    if (myButtonHelper.chunkData.shape > 0)
                    {
                        Text descriptionText = detailsTextDescriptionLoad;
                        descriptionText.text = descriptionText.text + "1x1" + "\n" + gc.nameDB.GetName("ChunkType" + myButtonHelper.chunkData.shape, "Interface");
                    }
                    else
                    {
                        detailsTextDescriptionLoad.text += "1x1";
                    }
                }
                else if (myButtonHelper.chunkData.shape == 5)
                {
                    detailsTextDescriptionLoad.text += "1x2";
                }
                else if (myButtonHelper.chunkData.shape == 6)
                {
                    detailsTextDescriptionLoad.text += "2x2";
                }
                FillChunkPreviewWindow(myButtonHelper.chunkData, false);
                break;
            // Prefab entries also use the same name, size and preview logic.
            case "LoadPrefab":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                detailsTextImageLoad.enabled = false;
                detailsTextImageColor.enabled = false;
                chunkPreviewImage.SetActive(true);
                text = gc.nameDB.GetName(myButtonHelper.chunkData.description, "Object");
                if (text.Contains("E_"))
                {
                    text = myButtonHelper.chunkData.description;
                }
                detailsTextDescriptionLoad.text = text + "\n";
                if (myButtonHelper.chunkData.shape != 5 && myButtonHelper.chunkData.shape != 6)
                {
                    if (myButtonHelper.chunkData.shape > 0)
                    {
                        Text descriptionText = detailsTextDescriptionLoad;
                        descriptionText.text = descriptionText.text + "1x1" + "\n" + gc.nameDB.GetName("ChunkType" + myButtonHelper.chunkData.shape, "Interface");
                    }
                    else
                    {
                        detailsTextDescriptionLoad.text += "1x1";
                    }
                }
                else if (myButtonHelper.chunkData.shape == 5)
                {
                    detailsTextDescriptionLoad.text += "1x2";
                }
                else if (myButtonHelper.chunkData.shape == 6)
                {
                    detailsTextDescriptionLoad.text += "2x2";
                }
                FillChunkPreviewWindow(myButtonHelper.chunkData, false);
                break;
            // Prefab chunk lists can hold special Empty and Randomized rows, found by substring in
            // the button type. These rows get fixed help text instead of a chunk description.
            case "LoadChunksPrefab":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                detailsTextImageLoad.enabled = false;
                detailsTextImageColor.enabled = false;
                chunkPreviewImage.SetActive(true);
                if (myButtonHelper.scrollingButtonType.Contains("Empty"))
                {
                    // Help text keys are read from the Interface category.
                    detailsTextDescriptionLoad.text = gc.nameDB.GetName("Help_Empty", "Interface");
                }
                else if (myButtonHelper.scrollingButtonType.Contains("Randomized"))
                {
                    detailsTextDescriptionLoad.text = gc.nameDB.GetName("Help_Randomized", "Interface");
                }
                else
                {
                    // Unlike the other chunk cases, this description building is wrapped. An
                    // exception while reading chunkData or looking up names leaves a blank
                    // description instead of ending the method before the preview is filled.
                    try
                    {
                        text = gc.nameDB.GetName(myButtonHelper.chunkData.description, "Object");
                        if (text.Contains("E_"))
                        {
                            text = myButtonHelper.chunkData.description;
                        }
                        detailsTextDescriptionLoad.text = text + "\n";
                        if (myButtonHelper.chunkData.shape != 5 && myButtonHelper.chunkData.shape != 6)
                        {
                            if (myButtonHelper.chunkData.shape > 0)
                            {
                                Text descriptionText = detailsTextDescriptionLoad;
                                descriptionText.text = descriptionText.text + "1x1" + "\n" + gc.nameDB.GetName("ChunkType" + myButtonHelper.chunkData.shape, "Interface");
                            }
                            else
                            {
                                detailsTextDescriptionLoad.text += "1x1";
                            }
                        }
                        else if (myButtonHelper.chunkData.shape == 5)
                        {
                            detailsTextDescriptionLoad.text += "1x2";
                        }
                        else if (myButtonHelper.chunkData.shape == 6)
                        {
                            detailsTextDescriptionLoad.text += "2x2";
                        }
                    }
                    catch
                    {
                        detailsTextDescriptionLoad.text = "";
                    }
                }
                // Called for the Empty and Randomized rows as well, with whatever chunkData those
                // buttons hold.
                FillChunkPreviewWindow(myButtonHelper.chunkData, false);
                break;
            // Object entries are first tried as random lists, with the button type as the table
            // key.
            case "LoadObject":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                try
                {
                    // If the table lookup or the list access throws, control goes to the outer
                    // catch, which falls back to a sprite. If the key exists but its list is
                    // empty, nothing below runs, so the description and image stay as the previous
                    // selection left them.
                    if (gc.rnd.randomListTableStatic[myButtonHelper.scrollingButtonType].elementList.Count > 0)
                    {
                        detailsTextTitleLoad.text = myButtonHelper.myText.text;
                        detailsTextImageLoad.enabled = false;
                        detailsTextImageColor.enabled = false;
                        chunkPreviewImage.SetActive(false);
                        // Builds a header line, then adds one line per element below it.
                        detailsTextDescriptionLoad.text = gc.nameDB.GetName("Randomizes", "Interface") + ": \n";
                        try
                        {
                            foreach (RandomElement randomElement in gc.rnd.randomListTableStatic[myButtonHelper.scrollingButtonType].elementList)
                            {
                                // Element names go through the Object category, with the same "E_"
                                // fallback to the raw rName.
                                string name = gc.nameDB.GetName(randomElement.rName, "Object");
                                if (name.Contains("E_"))
                                {
                                    name = randomElement.rName;
                                }
                                Text descriptionText = detailsTextDescriptionLoad;
                                descriptionText.text = descriptionText.text + name + "\n";
                            }
                            // A break inside try still leaves the whole switch, not just the try
                            // block.
                            break;
                        }
                        catch
                        {
                            // A failure partway through the loop discards the part of the list
                            // already written.
                            detailsTextDescriptionLoad.text = "";
                            break;
                        }
                    }
                }
                catch
                {
                    // Not a random list: the object's sprite is shown from objectDic, keyed by the
                    // button type. The image is enabled first, so a missing entry can switch it
                    // back off in the inner catch.
                    detailsTextDescriptionLoad.text = "";
                    try
                    {
                        detailsTextImageLoad.enabled = true;
                        detailsTextImageLoad.sprite = gc.gameResources.objectDic[myButtonHelper.scrollingButtonType];
                        break;
                    }
                    catch
                    {
                        detailsTextImageLoad.enabled = false;
                        break;
                    }
                }
                break;
            // Agent lists put random lists ahead of a divider row, so a button's position in
            // buttonsDataLoad decides which kind of entry it is.
            case "LoadAgent":
            {
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                try
                {
                    // Starts true and is cleared only if the 24-dash divider row comes before this
                    // button.
                    bool isRandomList = true;
                    // Scans in list order and stops at whichever comes first: a row with this
                    // button's type (random list) or the divider (ordinary agent). Example: rows
                    // [A, B, divider, C]. Selecting B stops at index 1 with true; selecting C
                    // stops at index 2 with false. If neither is found, the flag stays true.
                    for (int j = 0; j < buttonsDataLoad.Count; j++)
                    {
                        if (buttonsDataLoad[j].scrollingButtonType == myButtonHelper.scrollingButtonType)
                        {
                            break;
                        }
                        if (buttonsDataLoad[j].scrollingButtonType == "------------------------")
                        {
                            isRandomList = false;
                            break;
                        }
                    }
                    if (isRandomList)
                    {
                        // A true flag with no table entry throws into the outer catch, which then
                        // tries the body sprite as for an ordinary agent.
                        if (gc.rnd.randomListTableStatic[myButtonHelper.scrollingButtonType].elementList.Count > 0)
                        {
                            detailsTextTitleLoad.text = myButtonHelper.myText.text;
                            detailsTextImageLoad.enabled = false;
                            detailsTextImageColor.enabled = false;
                            chunkPreviewImage.SetActive(false);
                            detailsTextDescriptionLoad.text = gc.nameDB.GetName("Randomizes", "Interface") + ": \n";
                            try
                            {
                                foreach (RandomElement randomElement in gc.rnd.randomListTableStatic[myButtonHelper.scrollingButtonType].elementList)
                                {
                                    // Agent names are looked up in the Agent category rather than
                                    // Object, with the usual "E_" fallback to rName.
                                    string name2 = gc.nameDB.GetName(randomElement.rName, "Agent");
                                    if (name2.Contains("E_"))
                                    {
                                        name2 = randomElement.rName;
                                    }
                                    Text descriptionText = detailsTextDescriptionLoad;
                                    descriptionText.text = descriptionText.text + name2 + "\n";
                                }
                            }
                            catch
                            {
                                detailsTextDescriptionLoad.text = "";
                            }
                        }
                    }
                    else
                    {
                        // Ordinary agent: the text is blanked and a body sprite is shown, keyed by
                        // the button type plus "S"; type "X", for example, reads key "XS".
                        detailsTextDescriptionLoad.text = "";
                        try
                        {
                            detailsTextImageLoad.enabled = true;
                            detailsTextImageLoad.sprite = gc.gameResources.bodyDic[myButtonHelper.scrollingButtonType + "S"];
                        }
                        catch
                        {
                            // If the type has no sprite of its own, this looks for a custom
                            // character whose characterName equals the button type and uses its
                            // bodyType plus "S". The first match wins.
                            try
                            {
                                bool foundCustomCharacter = false;
                                for (int i = 0; i < customCharacterList.Count; i++)
                                {
                                    if (customCharacterList[i].characterName == myButtonHelper.scrollingButtonType)
                                    {
                                        detailsTextImageLoad.sprite = gc.gameResources.bodyDic[customCharacterList[i].bodyType + "S"];
                                        foundCustomCharacter = true;
                                        break;
                                    }
                                }
                                // The image was enabled before the first lookup, so it has to be
                                // hidden here when no custom character matches.
                                if (!foundCustomCharacter)
                                {
                                    detailsTextImageLoad.enabled = false;
                                }
                            }
                            catch
                            {
                                detailsTextImageLoad.enabled = false;
                            }
                        }
                    }
                    // Every path through this block ends in a break, so control never falls into
                    // the next case.
                    break;
                }
                catch
                {
                    // Reached when the list scan or the random-table access throws. It uses the
                    // same body-sprite lookup as an ordinary agent, but without the custom
                    // character search.
                    detailsTextDescriptionLoad.text = "";
                    try
                    {
                        detailsTextImageLoad.enabled = true;
                        detailsTextImageLoad.sprite = gc.gameResources.bodyDic[myButtonHelper.scrollingButtonType + "S"];
                        break;
                    }
                    catch
                    {
                        detailsTextImageLoad.enabled = false;
                        break;
                    }
                }
            }
            // Items show a sprite from itemDic and a localized description. The image is enabled
            // first so that a failed lookup can switch it off.
            case "LoadItem":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                detailsTextImageLoad.enabled = true;
                try
                {
                    detailsTextImageLoad.sprite = gc.gameResources.itemDic[myButtonHelper.scrollingButtonType];
                }
                catch
                {
                    detailsTextImageLoad.enabled = false;
                }
                // The description uses the button type as the key in the Description category.
                // Unlike the names above, a result containing "E_" is blanked rather than replaced
                // by the raw key.
                detailsTextDescriptionLoad.text = gc.nameDB.GetName(myButtonHelper.scrollingButtonType, "Description");
                if (detailsTextDescriptionLoad.text.Contains("E_"))
                {
                    detailsTextDescriptionLoad.text = "";
                }
                break;
            // Walls and floors share this branch, and random lists are tried first exactly as for
            // objects.
            case "LoadWall":
            case "LoadFloor":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                try
                {
                    if (gc.rnd.randomListTableStatic[myButtonHelper.scrollingButtonType].elementList.Count > 0)
                    {
                        detailsTextTitleLoad.text = myButtonHelper.myText.text;
                        detailsTextImageLoad.enabled = false;
                        detailsTextImageColor.enabled = false;
                        chunkPreviewImage.SetActive(false);
                        detailsTextDescriptionLoad.text = gc.nameDB.GetName("Randomizes", "Interface") + ": \n";
                        try
                        {
                            foreach (RandomElement randomElement in gc.rnd.randomListTableStatic[myButtonHelper.scrollingButtonType].elementList)
                            {
                                string tName = gc.nameDB.GetName(randomElement.rName, "Object");
                                if (tName.Contains("E_"))
                                {
                                    tName = randomElement.rName;
                                }
                                Text descriptionText = detailsTextDescriptionLoad;
                                descriptionText.text = descriptionText.text + tName + "\n";
                            }
                            break;
                        }
                        catch
                        {
                            detailsTextDescriptionLoad.text = "";
                            break;
                        }
                    }
                }
                catch
                {
                    // Not a random list: the description is blanked and a sprite is searched for.
                    detailsTextDescriptionLoad.text = "";
                    try
                    {
                        // Sprite fallback chain: first the dictionary matching the current menu
                        // type, then objectDic, then a hidden image.
                        detailsTextImageLoad.enabled = true;
                        // scrollingMenuType is tested again because both menu types reach this
                        // code.
                        if (scrollingMenuType == "LoadWall")
                        {
                            detailsTextImageLoad.sprite = gc.gameResources.wallDic[myButtonHelper.scrollingButtonType];
                        }
                        else if (scrollingMenuType == "LoadFloor")
                        {
                            detailsTextImageLoad.sprite = gc.gameResources.floorDic[myButtonHelper.scrollingButtonType];
                        }
                    }
                    catch
                    {
                        try
                        {
                            detailsTextImageLoad.enabled = true;
                            detailsTextImageLoad.sprite = gc.gameResources.objectDic[myButtonHelper.scrollingButtonType];
                        }
                        catch
                        {
                            detailsTextImageLoad.enabled = false;
                        }
                    }
                    // This break and the one after the try both leave the switch.
                    break;
                }
                break;
            // Lights have no sprite, so a non-random entry shows a colour swatch instead.
            case "LoadLight":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                try
                {
                    if (gc.rnd.randomListTableStatic[myButtonHelper.scrollingButtonType].elementList.Count > 0)
                    {
                        detailsTextTitleLoad.text = myButtonHelper.myText.text;
                        detailsTextImageLoad.enabled = false;
                        detailsTextImageColor.enabled = false;
                        chunkPreviewImage.SetActive(false);
                        detailsTextDescriptionLoad.text = gc.nameDB.GetName("Randomizes", "Interface") + ": \n";
                        try
                        {
                            foreach (RandomElement randomElement in gc.rnd.randomListTableStatic[myButtonHelper.scrollingButtonType].elementList)
                            {
                                string uiName = gc.nameDB.GetName(randomElement.rName, "Object");
                                if (uiName.Contains("E_"))
                                {
                                    uiName = randomElement.rName;
                                }
                                Text descriptionText = detailsTextDescriptionLoad;
                                descriptionText.text = descriptionText.text + uiName + "\n";
                            }
                            break;
                        }
                        catch
                        {
                            detailsTextDescriptionLoad.text = "";
                            break;
                        }
                    }
                }
                catch
                {
                    detailsTextDescriptionLoad.text = "";
                    try
                    {
                        // The image and preview are hidden so that only the swatch shows. The
                        // swatch colour comes from GetLightColor with the button type.
                        detailsTextImageLoad.enabled = false;
                        chunkPreviewImage.SetActive(false);
                        detailsTextImageColor.enabled = true;
                        detailsTextImageColor.color = gc.spawnerMain.GetLightColor(myButtonHelper.scrollingButtonType);
                        break;
                    }
                    catch
                    {
                        // If the colour lookup throws, all three visual widgets are hidden.
                        detailsTextImageLoad.enabled = false;
                        detailsTextImageColor.enabled = false;
                        chunkPreviewImage.SetActive(false);
                        break;
                    }
                }
                break;
            // Goals show only a title with an empty description. The image and preview are left as
            // they were.
            case "LoadGoal":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                detailsTextDescriptionLoad.text = "";
                break;
            // Title and blank description only.
            case "LoadDirection":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                detailsTextDescriptionLoad.text = "";
                break;
            // The extra-variable pickers for doors, flame grates, laser emitters and elevators all
            // show just a title and a blank description.
            case "LoadExtraVarsDoor":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                detailsTextDescriptionLoad.text = "";
                break;
            case "LoadExtraVarsFlameGrate":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                detailsTextDescriptionLoad.text = "";
                break;
            case "LoadExtraVarsLaserEmitter":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                detailsTextDescriptionLoad.text = "";
                break;
            case "LoadExtraVarsElevator":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                detailsTextDescriptionLoad.text = "";
                break;
            // Chest and agent-item pickers list items, so they use the same sprite and description
            // logic as LoadItem.
            case "LoadExtraVarsStringChest":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                detailsTextImageLoad.enabled = true;
                try
                {
                    detailsTextImageLoad.sprite = gc.gameResources.itemDic[myButtonHelper.scrollingButtonType];
                }
                catch
                {
                    detailsTextImageLoad.enabled = false;
                }
                detailsTextDescriptionLoad.text = gc.nameDB.GetName(myButtonHelper.scrollingButtonType, "Description");
                if (detailsTextDescriptionLoad.text.Contains("E_"))
                {
                    detailsTextDescriptionLoad.text = "";
                }
                break;
            // Same item display as the first chest picker.
            case "LoadExtraVarsString2Chest":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                detailsTextImageLoad.enabled = true;
                try
                {
                    detailsTextImageLoad.sprite = gc.gameResources.itemDic[myButtonHelper.scrollingButtonType];
                }
                catch
                {
                    detailsTextImageLoad.enabled = false;
                }
                detailsTextDescriptionLoad.text = gc.nameDB.GetName(myButtonHelper.scrollingButtonType, "Description");
                if (detailsTextDescriptionLoad.text.Contains("E_"))
                {
                    detailsTextDescriptionLoad.text = "";
                }
                break;
            // Same item display as the first chest picker.
            case "LoadExtraVarsString3Chest":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                detailsTextImageLoad.enabled = true;
                try
                {
                    detailsTextImageLoad.sprite = gc.gameResources.itemDic[myButtonHelper.scrollingButtonType];
                }
                catch
                {
                    detailsTextImageLoad.enabled = false;
                }
                detailsTextDescriptionLoad.text = gc.nameDB.GetName(myButtonHelper.scrollingButtonType, "Description");
                if (detailsTextDescriptionLoad.text.Contains("E_"))
                {
                    detailsTextDescriptionLoad.text = "";
                }
                break;
            // Agent item pickers use the item display as well.
            case "LoadExtraVarsStringAgentItems":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                detailsTextImageLoad.enabled = true;
                try
                {
                    detailsTextImageLoad.sprite = gc.gameResources.itemDic[myButtonHelper.scrollingButtonType];
                }
                catch
                {
                    detailsTextImageLoad.enabled = false;
                }
                detailsTextDescriptionLoad.text = gc.nameDB.GetName(myButtonHelper.scrollingButtonType, "Description");
                if (detailsTextDescriptionLoad.text.Contains("E_"))
                {
                    detailsTextDescriptionLoad.text = "";
                }
                break;
            // Same item display.
            case "LoadExtraVarsStringAgentItems2":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                detailsTextImageLoad.enabled = true;
                try
                {
                    detailsTextImageLoad.sprite = gc.gameResources.itemDic[myButtonHelper.scrollingButtonType];
                }
                catch
                {
                    detailsTextImageLoad.enabled = false;
                }
                detailsTextDescriptionLoad.text = gc.nameDB.GetName(myButtonHelper.scrollingButtonType, "Description");
                if (detailsTextDescriptionLoad.text.Contains("E_"))
                {
                    detailsTextDescriptionLoad.text = "";
                }
                break;
            // Same item display.
            case "LoadExtraVarsStringAgentItems3":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                detailsTextImageLoad.enabled = true;
                try
                {
                    detailsTextImageLoad.sprite = gc.gameResources.itemDic[myButtonHelper.scrollingButtonType];
                }
                catch
                {
                    detailsTextImageLoad.enabled = false;
                }
                detailsTextDescriptionLoad.text = gc.nameDB.GetName(myButtonHelper.scrollingButtonType, "Description");
                if (detailsTextDescriptionLoad.text.Contains("E_"))
                {
                    detailsTextDescriptionLoad.text = "";
                }
                break;
            // Title and blank description only.
            case "LoadProtectsProperty":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                detailsTextDescriptionLoad.text = "";
                break;
            // Level and campaign lists clear every visual widget along with the description.
            case "LoadLevels":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                detailsTextDescriptionLoad.text = "";
                detailsTextImageLoad.enabled = false;
                detailsTextImageColor.enabled = false;
                chunkPreviewImage.SetActive(false);
                break;
            // Same full clear for the campaign's level list.
            case "LoadLevelListCampaign":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                detailsTextDescriptionLoad.text = "";
                detailsTextImageLoad.enabled = false;
                detailsTextImageColor.enabled = false;
                chunkPreviewImage.SetActive(false);
                break;
            // Same full clear for campaigns.
            case "LoadCampaigns":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                detailsTextDescriptionLoad.text = "";
                detailsTextImageLoad.enabled = false;
                detailsTextImageColor.enabled = false;
                chunkPreviewImage.SetActive(false);
                break;
            // Same full clear for downloadable campaigns.
            case "LoadCampaignDownloads":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                detailsTextDescriptionLoad.text = "";
                detailsTextImageLoad.enabled = false;
                detailsTextImageColor.enabled = false;
                chunkPreviewImage.SetActive(false);
                break;
            // Title only. The description, image and preview keep whatever the previous call set.
            case "LoadLevelFeatures":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                break;
            // Title only.
            case "LoadLevelThemes":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                break;
            // Title only.
            case "LoadLevelThemesChunk":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                break;
            // Disaster descriptions use a built key: type "X" reads "LevelFeelingX_Desc" from the
            // Description category. "None" is matched exactly and gets no text. This result has no
            // "E_" check.
            case "LoadDisasters":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                if (myButtonHelper.scrollingButtonType == "None")
                {
                    detailsTextDescriptionLoad.text = "";
                }
                else
                {
                    detailsTextDescriptionLoad.text = gc.nameDB.GetName("LevelFeeling" + myButtonHelper.scrollingButtonType + "_Desc", "Description");
                }
                break;
            // Besides setting the title, this stores the shown entry in tempLevelMusic, so showing
            // a music entry also changes that field.
            case "LoadMusic":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                tempLevelMusic = myButtonHelper.scrollingButtonType;
                break;
            // Title only, as for the following setting pickers.
            case "LoadDifficulty":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                break;
            case "LoadRandomizeLevelContent":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                break;
            case "LoadRandomizeQuests":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                break;
            case "LoadAllowTeleport":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                break;
            case "LoadUseOnlyChunkPacks":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                break;
            // Mutator descriptions come from the Unlock category with a "D_" prefix; type "X", for
            // example, reads "D_X".
            case "LoadMutatorsLevel":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                detailsTextDescriptionLoad.text = gc.nameDB.GetName("D_" + myButtonHelper.scrollingButtonType, "Unlock");
                break;
            // Campaign mutators: any type containing "NoD_" uses one fixed description key. All
            // others use the "D_" prefixed key, as level mutators do.
            case "LoadMutatorsCampaign":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                if (myButtonHelper.scrollingButtonType.Contains("NoD_"))
                {
                    detailsTextDescriptionLoad.text = gc.nameDB.GetName("NoDisasterDescription", "Unlock");
                }
                else
                {
                    detailsTextDescriptionLoad.text = gc.nameDB.GetName("D_" + myButtonHelper.scrollingButtonType, "Unlock");
                }
                break;
            // Title only for the campaign and testing character pickers.
            case "LoadCharactersCampaign":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                break;
            case "LoadCharactersCampaign2":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                break;
            case "LoadCharactersCampaign3":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                break;
            case "LoadCharactersCampaign4":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                break;
            case "LoadCharactersTesting":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                break;
            // Title only for the chunk description and special type pickers.
            case "LoadChunkDescription":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                break;
            case "LoadChunkSpecialType":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                break;
            // Last case. There is no default branch, so menu types not listed leave the panel
            // untouched.
            case "LoadQuests":
                detailsTextTitleLoad.text = myButtonHelper.myText.text;
                break;
        }
    }
}
