/*
 * Keeps the level editor's property panels in step with the selected LevelEditorTile objects, in
 * both directions. UpdateInterface reads selectedTiles, or panel defaults when nothing is
 * selected, and builds one display string per field. It blanks any field on which the selected
 * tiles disagree, then fills only the active currentInterface panel, using SetNameText for the
 * readable label beside a field and SetCheckbox for fields shown as toggles. The setter methods
 * run the other way, writing the active panel's field to every selected tile. CheckedCheckbox and
 * SetCheckbox share the autoToggling flag, so a toggle changed by code does not write back.
 */
using Rewired;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

//Allows you to make levels with a GUI
public partial class LevelEditor : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{
    //Some stuff that all changes whenever the interface changes
    public void UpdateInterface(bool setDefaults)
    {
        //Sets up the interface for whenever you make a new selection or change the type of tile you want
        bool foundTile = false;
        // These locals receive the values of the first selected tile; every later tile in the
        // selection is compared with them to decide which fields still show one shared value.
        string newTileName = "";
        int chance = 0;
        int chance2 = 0;
        int chance3 = 0;
        int important = 0;
        int owner = 0;
        int ownerID = 0;
        int extraVar = 0;
        string extraVarString = "";
        string extraVarString2 = "";
        string extraVarString3 = "";
        string extraVarString4 = "";
        int multipleInChunk = 0;
        int prison = 0;
        int floorLayer = 0;
        int protectsProperty = 0;
        int patrolNum = 0;
        int pointNum = 0;
        int objectCount = 0;
        string oneOfEachScene = "";
        string direction = "";
        string defaultGoal = "";
        int lightSize = 0;
        int lightSizeMedX = 0;
        int lightSizeMedY = 0;
        int onlyFull = 0;
        int onlyMed = 0;
        int rotation = 0;
        int directionX = 0;
        int directionY = 0;
        string specificQuest = "";

        // Display strings, one set per panel. They start empty, so any field that no branch below
        // fills is shown blank, which is also how a mixed selection is shown.
        string tileNameWallText = "";
        string spawnChanceWallText = "";
        string ownedByIDWallText = "";
        string extraVarWallText = "";
        string multipleInChunkWallText = "";

        string tileNameFloorText = "";
        string spawnChanceFloorText = "";
        string ownedByIDFloorText = "";
        string extraVarFloorText = "";
        string multipleInChunkFloorText = "";
        string prisonFloorText = "";
        string layerFloorText = "";
        string directionFloorText = "";

        string tileNameObjectText = "";
        string spawnChanceObjectText = "";
        string importantObjectText = "";
        string ownedByIDObjectText = "";
        string extraVarObjectText = "";
        string extraVarStringObjectText = "";
        string extraVarString2ObjectText = "";
        string extraVarString3ObjectText = "";
        string oneOfEachSceneObjectText = "";
        string directionObjectText = "";

        string tileNameAgentText = "";
        string spawnChanceAgentText = "";
        string spawnChance2AgentText = "";
        string spawnChance3AgentText = "";
        string importantAgentText = "";
        string ownerIDAgentText = "";
        string extraVarAgentText = "";
        string extraVarStringAgentText = "";
        string extraVarString2AgentText = "";
        string extraVarString3AgentText = "";
        string extraVarString4AgentText = "";
        string defaultGoalAgentText = "";
        string protectsPropertyAgentText = "";
        string patrolNumAgentText = "";
        string directionAgentText = "";

        string tileNameLightText = "";
        string spawnChanceLightText = "";
        string lightSizeLightText = "";
        string lightSizeMedXLightText = "";
        string lightSizeMedYLightText = "";
        string onlyFullLightText = "";
        string onlyMedLightText = "";

        string tileNamePatrolPointText = "";
        string spawnChancePatrolPointText = "";
        string patrolNumPatrolPointText = "";
        string pointNumPatrolPointText = "";

        string tileNameItemText = "";
        string spawnChanceItemText = "";
        string ownedByIDItemText = "";
        string objectCountItemText = "";

        string tileNameChunkText = "";
        string rotationChunkText = "";
        string directionXChunkText = "";
        string directionYChunkText = "";
        string specificQuestChunkText = "";

        // This Build call runs before any other step, so it happens even when the method returns
        // early because nothing is selected and no defaults were asked for.
        tilemapSelectionBox.Build();
        // With an empty selection the panel is filled with defaults only when setDefaults is true;
        // otherwise the method returns and every InputField keeps whatever text it already had.
        if (selectedTiles.Count == 0)
        {
            if (setDefaults)
            {
                // Only the active panel's strings get defaults; the strings of the other panels
                // stay empty, which does no harm because the final switch writes only the active
                // panel.
                switch (currentInterface)
                {
                    case "Walls":
                        tileNameWallText = "";
                        // A new tile defaults to a spawn chance of 100, the upper bound that
                        // SetSpawnChance clamps to.
                        spawnChanceWallText = "100";
                        ownedByIDWallText = "0";
                        extraVarWallText = "0";
                        multipleInChunkWallText = "0";
                        break;
                    case "Floors":
                        tileNameFloorText = "";
                        spawnChanceFloorText = "100";
                        // Floors default their owner field to "1", the same value the tile branch
                        // substitutes when a floor tile's ownedByID is 0, so a new floor and a
                        // floor with owner 0 display alike.
                        ownedByIDFloorText = "1";
                        extraVarFloorText = "0";
                        multipleInChunkFloorText = "0";
                        prisonFloorText = "0";
                        // The layer string follows the active layer: "Floors2" gives "1",
                        // "Floors3" gives "2", and any other layer name gives "0".
                        if (currentLayer == "Floors2")
                        {
                            layerFloorText = "1";
                        }
                        else if (currentLayer == "Floors3")
                        {
                            layerFloorText = "2";
                        }
                        else
                        {
                            layerFloorText = "0";
                        }
                        directionFloorText = "";
                        break;
                    case "Objects":
                        tileNameObjectText = "";
                        spawnChanceObjectText = "100";
                        importantObjectText = "0";
                        ownedByIDObjectText = "0";
                        extraVarObjectText = "0";
                        extraVarStringObjectText = "";
                        extraVarString2ObjectText = "";
                        extraVarString3ObjectText = "";
                        oneOfEachSceneObjectText = "";
                        directionObjectText = "";
                        break;
                    case "Agents":
                        tileNameAgentText = "";
                        spawnChanceAgentText = "100";
                        spawnChance2AgentText = "0";
                        spawnChance3AgentText = "0";
                        importantAgentText = "0";
                        ownerIDAgentText = "0";
                        extraVarAgentText = "0";
                        extraVarStringAgentText = "";
                        extraVarString2AgentText = "";
                        extraVarString3AgentText = "";
                        extraVarString4AgentText = "";
                        defaultGoalAgentText = "";
                        protectsPropertyAgentText = "0";
                        patrolNumAgentText = "0";
                        directionAgentText = "";
                        break;
                    case "Lights":
                        tileNameLightText = "";
                        spawnChanceLightText = "100";
                        // A light defaults to size "2", which is also what the tile branch shows
                        // for a light whose stored size is 0.
                        lightSizeLightText = "2";
                        lightSizeMedXLightText = "0";
                        lightSizeMedYLightText = "0";
                        onlyFullLightText = "0";
                        onlyMedLightText = "0";
                        break;
                    case "PatrolPoints":
                        tileNamePatrolPointText = "";
                        spawnChancePatrolPointText = "100";
                        // Patrol points start at patrol 1, point 1, instead of 0 like most other
                        // numeric fields.
                        patrolNumPatrolPointText = "1";
                        pointNumPatrolPointText = "1";
                        break;
                    case "Items":
                        tileNameItemText = "";
                        spawnChanceItemText = "100";
                        ownedByIDItemText = "0";
                        // An item defaults to a count of 1.
                        objectCountItemText = "1";
                        break;
                    case "Level":
                        tileNameChunkText = "";
                        rotationChunkText = "0";
                        directionXChunkText = "0";
                        directionYChunkText = "0";
                        specificQuestChunkText = "";
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Returning here skips the final switch, so the panel keeps its previous text and
                // labels; only the selection box has been rebuilt.
                return;
            }
        }
        else
        {
            // Every selected tile is visited. The first fills the locals and the active panel's
            // strings; each later one only blanks a string whose source value differs from the
            // first tile's.
            foreach (LevelEditorTile tileLine in selectedTiles)
            {
                // foundTile is false only on the first pass, so the copy below happens once, from
                // the first tile in selectedTiles' enumeration order.
                if (foundTile == false)
                {
                    foundTile = true;
                    newTileName = tileLine.tileName;
                    chance = tileLine.spawnChance;
                    chance2 = tileLine.spawnChance2;
                    chance3 = tileLine.spawnChance3;
                    important = tileLine.important;
                    // Both owner fields are copied: agents display ownerID, while walls, floors,
                    // objects and items display ownedByID.
                    owner = tileLine.ownedByID;
                    ownerID = tileLine.ownerID;
                    extraVar = tileLine.extraVar;
                    extraVarString = tileLine.extraVarString;
                    extraVarString2 = tileLine.extraVarString2;
                    extraVarString3 = tileLine.extraVarString3;
                    extraVarString4 = tileLine.extraVarString4;
                    multipleInChunk = tileLine.multipleInChunk;
                    prison = tileLine.prison;
                    floorLayer = tileLine.floorLayer;
                    protectsProperty = tileLine.protectsProperty;
                    patrolNum = tileLine.patrolNum;
                    pointNum = tileLine.pointNum;
                    objectCount = tileLine.objectCount;
                    oneOfEachScene = tileLine.oneOfEachScene;
                    direction = tileLine.direction;
                    defaultGoal = tileLine.defaultGoal;
                    lightSize = tileLine.lightSize;
                    lightSizeMedX = tileLine.lightSizeMedX;
                    lightSizeMedY = tileLine.lightSizeMedY;
                    onlyFull = tileLine.onlyFull;
                    onlyMed = tileLine.onlyMed;
                    rotation = tileLine.rotation;
                    directionX = tileLine.directionX;
                    directionY = tileLine.directionY;
                    specificQuest = tileLine.specificQuest;

                    //Keep updating all the variables if it found a tile, so that they correct them to the current one
                    switch (currentInterface)
                    {
                        // Only the case for the active panel converts the copied values to text;
                        // numbers go through ToString, so a spawn chance of 75 becomes "75".
                        case "Walls":
                            tileNameWallText = newTileName;
                            spawnChanceWallText = chance.ToString();
                            ownedByIDWallText = owner.ToString();
                            extraVarWallText = extraVar.ToString();
                            multipleInChunkWallText = multipleInChunk.ToString();
                            break;
                        case "Floors":
                            tileNameFloorText = newTileName;
                            spawnChanceFloorText = chance.ToString();
                            ownedByIDFloorText = owner.ToString();
                            // A floor whose ownedByID is 0 is shown as owner "1", the same as the
                            // floor default. This substitution uses only the first tile's value; a
                            // later tile with a different ownedByID still blanks the field.
                            if (ownedByIDFloorText == "0")
                            {
                                ownedByIDFloorText = "1";
                            }
                            extraVarFloorText = extraVar.ToString();
                            multipleInChunkFloorText = multipleInChunk.ToString();
                            prisonFloorText = prison.ToString();
                            layerFloorText = floorLayer.ToString();
                            directionFloorText = direction;
                            break;
                        case "Objects":
                            tileNameObjectText = newTileName;
                            spawnChanceObjectText = chance.ToString();
                            importantObjectText = important.ToString();
                            ownedByIDObjectText = owner.ToString();
                            extraVarObjectText = extraVar.ToString();
                            // If one of these strings is null, ToString throws
                            // NullReferenceException and the empty catch skips the rest of the
                            // block, so that field and the ones after it stay empty while earlier
                            // ones keep their text.
                            try
                            {
                                extraVarStringObjectText = extraVarString.ToString();
                                extraVarString2ObjectText = extraVarString2.ToString();
                                extraVarString3ObjectText = extraVarString3.ToString();
                            }
                            catch { }
                            oneOfEachSceneObjectText = oneOfEachScene;
                            directionObjectText = direction;
                            break;
                        case "Agents":
                            tileNameAgentText = newTileName;
                            spawnChanceAgentText = chance.ToString();
                            spawnChance2AgentText = chance2.ToString();
                            spawnChance3AgentText = chance3.ToString();
                            importantAgentText = important.ToString();
                            ownerIDAgentText = ownerID.ToString();
                            extraVarAgentText = extraVar.ToString();
                            // Same guard for the four agent strings: a null string leaves it and
                            // every later string field empty instead of stopping the update.
                            try
                            {
                                extraVarStringAgentText = extraVarString.ToString();
                                extraVarString2AgentText = extraVarString2.ToString();
                                extraVarString3AgentText = extraVarString3.ToString();
                                extraVarString4AgentText = extraVarString4.ToString();
                            }
                            catch { }
                            defaultGoalAgentText = defaultGoal;
                            protectsPropertyAgentText = protectsProperty.ToString();
                            patrolNumAgentText = patrolNum.ToString();
                            directionAgentText = direction;
                            break;
                        case "Lights":
                            tileNameLightText = newTileName;
                            spawnChanceLightText = chance.ToString();
                            lightSizeLightText = lightSize.ToString();
                            // A stored light size of 0 is shown as "2", matching the default for a
                            // new light.
                            if (lightSizeLightText == "0")
                            {
                                lightSizeLightText = "2";
                            }
                            lightSizeMedXLightText = lightSizeMedX.ToString();
                            lightSizeMedYLightText = lightSizeMedY.ToString();
                            onlyFullLightText = onlyFull.ToString();
                            onlyMedLightText = onlyMed.ToString();
                            break;
                        case "PatrolPoints":
                            tileNamePatrolPointText = newTileName;
                            spawnChancePatrolPointText = chance.ToString();
                            patrolNumPatrolPointText = patrolNum.ToString();
                            pointNumPatrolPointText = pointNum.ToString();
                            break;
                        case "Items":
                            tileNameItemText = newTileName;
                            spawnChanceItemText = chance.ToString();
                            ownedByIDItemText = owner.ToString();
                            objectCountItemText = objectCount.ToString();
                            break;
                        case "Level":
                            tileNameChunkText = newTileName;
                            rotationChunkText = rotation.ToString();
                            directionXChunkText = directionX.ToString();
                            directionYChunkText = directionY.ToString();
                            specificQuestChunkText = specificQuest;
                            break;
                        default:
                            break;
                    }
                }
                //If it's a different tile line, make it not showing anything because then there's no single variable
                else
                {
                    // Each mismatch blanks the string for that field on every panel that has it,
                    // not only the active one. Example: three tiles with spawn chances 50, 50 and
                    // 70 leave the spawn chance field empty while matching fields keep their
                    // values.
                    if (tileLine.tileName != newTileName)
                    {
                        tileNameWallText = "";
                        tileNameFloorText = "";
                        tileNameObjectText = "";
                        tileNameAgentText = "";
                        tileNameLightText = "";
                        tileNamePatrolPointText = "";
                        tileNameItemText = "";
                        tileNameChunkText = "";
                    }
                    // Comparison is always against the first tile, not the previous one, so any
                    // single tile that differs from the first clears the field.
                    if (tileLine.spawnChance != chance)
                    {
                        spawnChanceWallText = "";
                        spawnChanceFloorText = "";
                        spawnChanceObjectText = "";
                        spawnChanceAgentText = "";
                        spawnChanceLightText = "";
                        spawnChancePatrolPointText = "";
                        spawnChanceItemText = "";
                    }
                    // The second and third spawn chances exist only on the agent panel, so only
                    // that string is cleared.
                    if (tileLine.spawnChance2 != chance2)
                    {
                        spawnChance2AgentText = "";
                    }
                    if (tileLine.spawnChance3 != chance3)
                    {
                        spawnChance3AgentText = "";
                    }
                    if (tileLine.important != important)
                    {
                        importantObjectText = "";
                        importantAgentText = "";
                    }
                    // ownedByID and ownerID are compared separately because different panels
                    // display them.
                    if (tileLine.ownedByID != owner)
                    {
                        ownedByIDWallText = "";
                        ownedByIDFloorText = "";
                        ownedByIDObjectText = "";
                        ownedByIDItemText = "";
                    }
                    if (tileLine.ownerID != ownerID)
                    {
                        ownerIDAgentText = "";
                    }
                    if (tileLine.extraVar != extraVar)
                    {
                        extraVarWallText = "";
                        extraVarFloorText = "";
                        extraVarObjectText = "";
                        extraVarAgentText = "";
                    }
                    // String fields are compared with !=, which in C# compares contents; a null
                    // value and an empty string count as different and clear the field.
                    if (tileLine.extraVarString != extraVarString)
                    {
                        extraVarStringObjectText = "";
                        extraVarStringAgentText = "";
                    }
                    if (tileLine.extraVarString2 != extraVarString2)
                    {
                        extraVarString2ObjectText = "";
                        extraVarString2AgentText = "";
                    }
                    if (tileLine.extraVarString3 != extraVarString3)
                    {
                        extraVarString3ObjectText = "";
                        extraVarString3AgentText = "";
                    }
                    if (tileLine.extraVarString4 != extraVarString4)
                    {
                        extraVarString4AgentText = "";
                    }
                    if (tileLine.multipleInChunk != multipleInChunk)
                    {
                        multipleInChunkWallText = "";
                        multipleInChunkFloorText = "";
                    }
                    if (tileLine.prison != prison)
                    {
                        prisonFloorText = "";
                    }
                    if (tileLine.floorLayer != floorLayer)
                    {
                        layerFloorText = "";
                    }
                    if (tileLine.protectsProperty != protectsProperty)
                    {
                        protectsPropertyAgentText = "";
                    }
                    // patrolNum is shown on both the agent and the patrol point panels, so a
                    // mismatch clears both.
                    if (tileLine.patrolNum != patrolNum)
                    {
                        patrolNumAgentText = "";
                        patrolNumPatrolPointText = "";
                    }
                    if (tileLine.pointNum != pointNum)
                    {
                        pointNumPatrolPointText = "";
                    }
                    if (tileLine.objectCount != objectCount)
                    {
                        objectCountItemText = "";
                    }
                    if (tileLine.oneOfEachScene != oneOfEachScene)
                    {
                        oneOfEachSceneObjectText = "";
                    }
                    // direction feeds the object, agent and floor panels, so all three strings are
                    // cleared together.
                    if (tileLine.direction != direction)
                    {
                        directionObjectText = "";
                        directionAgentText = "";
                        directionFloorText = "";
                    }
                    if (tileLine.defaultGoal != defaultGoal)
                    {
                        defaultGoalAgentText = "";
                    }
                    if (tileLine.lightSize != lightSize)
                    {
                        lightSizeLightText = "";
                    }
                    if (tileLine.lightSizeMedX != lightSizeMedX)
                    {
                        lightSizeMedXLightText = "";
                    }
                    if (tileLine.lightSizeMedY != lightSizeMedY)
                    {
                        lightSizeMedYLightText = "";
                    }
                    if (tileLine.onlyFull != onlyFull)
                    {
                        onlyFullLightText = "";
                    }
                    if (tileLine.onlyMed != onlyMed)
                    {
                        onlyMedLightText = "";
                    }
                    if (tileLine.rotation != rotation)
                    {
                        rotationChunkText = "";
                    }
                    if (tileLine.directionX != directionX)
                    {
                        directionXChunkText = "";
                    }
                    if (tileLine.directionY != directionY)
                    {
                        directionYChunkText = "";
                    }
                    if (tileLine.specificQuest != specificQuest)
                    {
                        specificQuestChunkText = "";
                    }
                }
            }

        }

        // This switch writes the prepared strings into the active panel only. For fields that have
        // a label, the text is set first and SetNameText then writes the readable name into the
        // field's "NameText" child.
        switch (currentInterface)
        {
            case "Walls":
                tileNameWall.text = tileNameWallText;
                SetNameText(tileNameWall, tileNameWallText, "Object");
                spawnChanceWall.text = spawnChanceWallText;
                ownedByIDWall.text = ownedByIDWallText;
                extraVarWall.text = extraVarWallText;
                // The wall extraVar field is shown as a checkbox: "1" ticks it, and an empty
                // string from a mixed selection shows the extra mixed marker.
                SetCheckbox(extraVarWall, extraVarWallText);
                multipleInChunkWall.text = multipleInChunkWallText;
                break;
            case "Floors":
                tileNameFloor.text = tileNameFloorText;
                SetNameText(tileNameFloor, tileNameFloorText, "Object");
                spawnChanceFloor.text = spawnChanceFloorText;
                ownedByIDFloor.text = ownedByIDFloorText;
                extraVarFloor.text = extraVarFloorText;
                multipleInChunkFloor.text = multipleInChunkFloorText;
                prisonFloor.text = prisonFloorText;
                layerFloor.text = layerFloorText;
                directionFloor.text = directionFloorText;
                // The direction label is set even when the field is about to be hidden, so its
                // label stays current if the floor name later becomes "ConveyorBelt".
                SetNameText(directionFloor, directionFloorText, "Interface");

                // The direction field appears only for conveyor belts. A mixed selection of floor
                // names gives an empty name string, so the field is hidden.
                if (tileNameFloorText == "ConveyorBelt")
                {
                    directionFloor.gameObject.SetActive(true);
                    SetNameText(directionFloor, directionFloorText, "Interface");
                }
                else
                {
                    directionFloor.gameObject.SetActive(false);
                }
                break;
            case "Objects":
                // tileNameObject.text must be assigned before SetNameText runs on extraVarObject,
                // because SetNameText picks the meaning of that number from tileNameObject.text.
                tileNameObject.text = tileNameObjectText;
                SetNameText(tileNameObject, tileNameObjectText, "Object");
                spawnChanceObject.text = spawnChanceObjectText;
                importantObject.text = importantObjectText;
                SetCheckbox(importantObject, importantObjectText);
                ownedByIDObject.text = ownedByIDObjectText;
                extraVarObject.text = extraVarObjectText;

                // These four object names use the single numeric extraVar, which SetNameText
                // labels per name; the three string fields are hidden.
                if (tileNameObjectText == "Door" || tileNameObjectText == "FlameGrate" || tileNameObjectText == "LaserEmitter" || tileNameObjectText == "Elevator")
                {
                    extraVarObject.gameObject.SetActive(true);
                    SetNameText(extraVarObject, extraVarObjectText, "Interface");
                    extraVarStringObject.gameObject.SetActive(false);
                    extraVarString2Object.gameObject.SetActive(false);
                    extraVarString3Object.gameObject.SetActive(false);
                }
                else if (tileNameObjectText == "ChestBasic" || tileNameObjectText == "Safe")
                {
                    extraVarObject.gameObject.SetActive(false);
                    extraVarStringObject.gameObject.SetActive(true);
                    extraVarString2Object.gameObject.SetActive(true);
                    extraVarString3Object.gameObject.SetActive(true);
                    SetNameText(extraVarStringObject, extraVarStringObjectText, "Item");
                    SetNameText(extraVarString2Object, extraVarString2ObjectText, "Item");
                    SetNameText(extraVarString3Object, extraVarString3ObjectText, "Item");
                }
                else if (tileNameObjectText == "Sign")
                {
                    extraVarObject.gameObject.SetActive(false);
                    extraVarStringObject.gameObject.SetActive(true);
                    extraVarStringObject.text = extraVarString;
                    curLongDescriptionText = extraVarStringObjectText;
                    // The label does not repeat the sign text; it stays empty when there is no
                    // text and otherwise shows the name looked up for "HasText".
                    if (extraVarStringObjectText == "")
                    {
                        extraVarStringObject.transform.Find("NameText").GetComponent<Text>().text = "";
                    }
                    else
                    {
                        extraVarStringObject.transform.Find("NameText").GetComponent<Text>().text = gc.nameDB.GetName("HasText", "Interface");
                    }
                    extraVarString2Object.gameObject.SetActive(false);
                    extraVarString3Object.gameObject.SetActive(false);
                }
                else
                {
                    // Any other object name hides every extra field, including an empty name from
                    // a mixed selection.
                    extraVarObject.gameObject.SetActive(false);
                    extraVarStringObject.gameObject.SetActive(false);
                    extraVarString2Object.gameObject.SetActive(false);
                    extraVarString3Object.gameObject.SetActive(false);
                }
                // oneOfEachScene and direction are written for every object type, whichever branch
                // above ran.
                oneOfEachSceneObject.text = oneOfEachSceneObjectText;
                directionObject.text = directionObjectText;
                SetNameText(directionObject, directionObjectText, "Interface");
                break;
            case "Agents":
                tileNameAgent.text = tileNameAgentText;
                SetNameText(tileNameAgent, tileNameAgentText, "Agent");
                spawnChanceAgent.text = spawnChanceAgentText;
                spawnChance2Agent.text = spawnChance2AgentText;
                spawnChance3Agent.text = spawnChance3AgentText;
                importantAgent.text = importantAgentText;
                SetCheckbox(importantAgent, importantAgentText);
                ownerIDAgent.text = ownerIDAgentText;
                extraVarAgent.text = extraVarAgentText;
                // The four string fields receive the first tile's raw strings, but their labels
                // are built from the display strings, so a mixed selection keeps the field text
                // with an empty or default label.
                extraVarStringAgent.text = extraVarString;
                extraVarString2Agent.text = extraVarString2;
                extraVarString3Agent.text = extraVarString3;
                extraVarString4Agent.text = extraVarString4;
                SetNameText(extraVarStringAgent, extraVarStringAgentText, "Item");
                SetNameText(extraVarString2Agent, extraVarString2AgentText, "Item");
                SetNameText(extraVarString3Agent, extraVarString3AgentText, "Item");
                // Any exception from reading the fourth string or finding its "NameText" label is
                // swallowed; curLongDescriptionText is set before the lookup, so it keeps its
                // value even if the label update fails.
                try
                {
                    curLongDescriptionText = extraVarString4AgentText;
                    if (extraVarString4AgentText == "")
                    {
                        extraVarString4Agent.transform.Find("NameText").GetComponent<Text>().text = "";
                    }
                    else
                    {
                        extraVarString4Agent.transform.Find("NameText").GetComponent<Text>().text = gc.nameDB.GetName("HasText", "Interface");
                    }
                }
                catch
                {

                }
                defaultGoalAgent.text = defaultGoalAgentText;
                // DefaultGoalAgent has its own case in SetNameText, which shows the "GameChooses"
                // name when the goal is empty or "None".
                SetNameText(defaultGoalAgent, defaultGoalAgentText, "Interface");
                protectsPropertyAgent.text = protectsPropertyAgentText;
                // ProtectsPropertyAgent is labelled by SetNameText's own mapping for 0, 1 and 2
                // rather than by the default lookup.
                SetNameText(protectsPropertyAgent, protectsPropertyAgentText, "Interface");
                patrolNumAgent.text = patrolNumAgentText;
                directionAgent.text = directionAgentText;
                SetNameText(directionAgent, directionAgentText, "Interface");
                break;
            case "Lights":
                tileNameLight.text = tileNameLightText;
                SetNameText(tileNameLight, tileNameLightText, "Object");
                spawnChanceLight.text = spawnChanceLightText;
                lightSizeLight.text = lightSizeLightText;
                lightSizeMedXLight.text = lightSizeMedXLightText;
                lightSizeMedYLight.text = lightSizeMedYLightText;
                onlyFullLight.text = onlyFullLightText;
                SetCheckbox(onlyFullLight, onlyFullLightText);
                onlyMedLight.text = onlyMedLightText;
                SetCheckbox(onlyMedLight, onlyMedLightText);
                break;
            case "PatrolPoints":
                // Patrol point fields get no labels, only their text.
                tileNamePatrolPoint.text = tileNamePatrolPointText;
                spawnChancePatrolPoint.text = spawnChancePatrolPointText;
                patrolNumPatrolPoint.text = patrolNumPatrolPointText;
                pointNumPatrolPoint.text = pointNumPatrolPointText;
                break;
            case "Items":
                tileNameItem.text = tileNameItemText;
                SetNameText(tileNameItem, tileNameItemText, "Item");
                spawnChanceItem.text = spawnChanceItemText;
                ownedByIDItem.text = ownedByIDItemText;
                objectCountItem.text = objectCountItemText;
                break;
            case "Level":
                // The chunk name is read from selectedTiles[0]; an empty selection matches no
                // chunk, and when several entries share the name the last one wins.
                ChunkData levelChunkData = null;
                for (int i = 0; i < chunkDataLevelList.Count; i++)
                {
                    if (selectedTiles.Count > 0 && chunkDataLevelList[i].chunkName == selectedTiles[0].tileName)
                    {
                        levelChunkData = chunkDataLevelList[i];
                    }
                }

                //Clear if it's an unknown chunk
                if (levelChunkData == null)
                {
                    // For a chunk name not found in chunkDataLevelList, the select field's text is
                    // cleared and only its label shows a name.
                    tileNameChunkSelect.text = "";
                    specificQuestChunk.text = "None";
                    SetNameText(specificQuestChunk, "None", "Interface");
                    // levelType stays "" when there is no chunk name, and "" does not contain
                    // "E_", so the label is then empty.
                    string levelType = "";
                    if (tileNameChunkText != "" && tileNameChunkText != null)
                    {
                        levelType = gc.nameDB.GetName(tileNameChunkText, "Object");
                    }
                    // When the looked-up name contains "E_", the raw chunk name is shown instead
                    // of it.
                    if (levelType.Contains ("E_"))
                    {
                        levelType = tileNameChunkText;
                    }
                    SetNameText(tileNameChunkSelect, levelType, "Interface");
                    tileNameChunk.text = tileNameChunkText;
                    SetNameText(tileNameChunk, tileNameChunkText, "Interface");
                    rotationChunk.text = rotationChunkText;
                    SetCheckbox(rotationChunk, rotationChunkText);
                    directionXChunk.text = directionXChunkText;
                    SetCheckbox(directionXChunk, directionXChunkText);
                    directionYChunk.text = directionYChunkText;
                    SetCheckbox(directionYChunk, directionYChunkText);
                    // This test uses the first tile's specificQuest, not the display string. An
                    // empty quest, including the empty-selection case, shows "None".
                    if(specificQuest == "")
                    {
                        specificQuestChunkText = "None";
                    }
                    specificQuestChunk.text = specificQuestChunkText;
                    SetNameText(specificQuestChunk, specificQuestChunkText, "Interface");
                }
                //Figures out what kind of thing to display based on the data
                else
                {
                    // foundException becomes true when the chunk's name appears in either basic
                    // chunk list; only those chunks get the built label below.
                    bool foundException = false;

                    for (int i = 0; i < chunkLoadBasic.chunkListBasic.Count; i++)
                    {
                        if (chunkLoadBasic.chunkListBasic[i].chunkName == levelChunkData.chunkName)
                        {
                            foundException = true;
                            break;
                        }
                    }
                    // The second list is searched only when the first had no match.
                    if (foundException == false)
                    {
                        for (int i = 0; i < chunkLoadBasic.chunkListBasic2.Count; i++)
                        {
                            if (chunkLoadBasic.chunkListBasic2[i].chunkName == levelChunkData.chunkName)
                            {
                                foundException = true;
                                break;
                            }
                        }
                    }


                    // A chunk outside the basic lists is labelled with its own chunk name, because
                    // SetNameText shows chunk-select text unchanged.
                    if (foundException == false)
                    {
                        SetNameText(tileNameChunkSelect, levelChunkData.chunkName, "Interface");
                    }
                    else
                    {
                        // specificCount becomes the 1-based position of the chunk among basic
                        // chunks that share its description and shape. Example: when the second of
                        // three such chunks is selected, the loop counts 1, then 2, and stops at
                        // the match.
                        int specificCount = 0;
                        List<ChunkData> chunkDataLevelList2 = new List<ChunkData>();

                        // The two basic lists are joined in order, first list then second, so that
                        // order sets the numbering.
                        for (int i = 0; i < chunkLoadBasic.chunkListBasic.Count; i++)
                        {
                            chunkDataLevelList2.Add(chunkLoadBasic.chunkListBasic[i]);
                        }
                        for (int i = 0; i < chunkLoadBasic.chunkListBasic2.Count; i++)
                        {
                            chunkDataLevelList2.Add(chunkLoadBasic.chunkListBasic2[i]);
                        }

                        for (int i = 0; i < chunkDataLevelList2.Count; i++)
                        {
                            if (chunkDataLevelList2[i].description == levelChunkData.description && chunkDataLevelList2[i].shape == levelChunkData.shape)
                            {
                                specificCount++;

                                if (chunkDataLevelList2[i].chunkName == levelChunkData.chunkName)
                                {
                                    break;
                                }
                            }
                        }

                        // The label is built as description name, then size, then count. Example:
                        // a shape 3 chunk numbered 2 gives the description's name, "_1x1 (", the
                        // "ChunkType3" name, ")_2".
                        string levelType = gc.nameDB.GetName(levelChunkData.description, "Object") + "_";
                        // Shape 5 gives "1x2_" and shape 6 gives "2x2_"; any other positive shape
                        // adds its "ChunkType" name after "1x1", and zero or a negative shape
                        // gives a plain "1x1_".
                        if (levelChunkData.shape != 5 && levelChunkData.shape != 6)
                        {
                            if(levelChunkData.shape > 0)
                            {
                                levelType += "1x1 (" + gc.nameDB.GetName("ChunkType"+levelChunkData.shape, "Interface") + ")_";
                            }
                            else
                            {
                                levelType += "1x1_";
                            }
                        }
                        else if (levelChunkData.shape == 5)
                        {
                            levelType += "1x2_";
                        }
                        else if (levelChunkData.shape == 6)
                        {
                            levelType += "2x2_";
                        }
                       

                        levelType += specificCount;
                        // Shapes 10 and 11 pass through the size branches first, but the whole
                        // label is then replaced by the level start or level end name.
                        if (levelChunkData.shape == 10)
                        {
                            levelType = gc.nameDB.GetName("LevelStart", "Interface");
                        }
                        else if (levelChunkData.shape == 11)
                        {
                            levelType = gc.nameDB.GetName("LevelEnd", "Interface");
                        }

                        // The select field keeps the real tile name, which GetTileName reads back,
                        // while its label shows the built text.
                        tileNameChunkSelect.text = selectedTiles[0].tileName;
                        SetNameText(tileNameChunkSelect, levelType, "Interface");
                    }
                    // selectedTiles is not empty here, because a chunk match needs
                    // selectedTiles.Count above 0. An empty quest is labelled "None", though the
                    // field text itself stays empty.
                    specificQuestChunk.text = selectedTiles[0].specificQuest;
                    string questText = selectedTiles[0].specificQuest;
                    if(questText == "")
                    {
                        questText = "None";
                    }
                    SetNameText(specificQuestChunk, questText, "Interface");
                }
                break;
            default:
                break;
        }
    }

    //If the player checked a checkbox, update that stuff
    public void CheckedCheckbox(string checkboxType)
    {
        // SetCheckbox raises autoToggling while it sets isOn, so a call arriving during that
        // window returns here without changing the field text.
        if (autoToggling == true)
        {
            return;
        }

        // Each checkbox name maps to the InputField that stores its value; the Toggle itself lives
        // in that field's "Checkbox" child.
        InputField toggler = null;
        switch (checkboxType)
        {
            case "ExtraVarWall":
                toggler = extraVarWall;
                break;
            case "ImportantAgent":
                toggler = importantAgent;
                break;
            case "ImportantObject":
                toggler = importantObject;
                break;
            case "OnlyMedLight":
                toggler = onlyMedLight;
                break;
            case "OnlyFullLight":
                toggler = onlyFullLight;
                break;
            case "Rotation":
                toggler = rotationChunk;
                break;
            case "DirectionX":
                toggler = directionXChunk;
                break;
            case "DirectionY":
                toggler = directionYChunk;
                break;
        }


        Toggle toggle = toggler.transform.Find("Checkbox").GetComponent<Toggle>();

        // The field stores the tick as text, "1" or "0", the same form SetCheckbox reads back.
        if (toggle.isOn == true)
        {
            toggler.text = "1";
        }
        else
        {
            toggler.text = "0";
        }
        // Once the user clicks, the field holds a definite value, so the mixed-selection marker is
        // hidden.
        toggle.transform.Find("CheckedBox2").gameObject.SetActive(false);

        //Preview rerender
        if (levelMode == true)
        {
            FillChunkPreviewWindow(loadedChunkData, true);
        }
    }

    //Changes the little check thing if it matches the text or not
    public void SetCheckbox(InputField originalField, string tileNameText)
    {
        // Only the text "1" ticks the box; "0", an empty string or any other text leaves it
        // unticked.
        Toggle newToggle = originalField.transform.Find("Checkbox").GetComponent<Toggle>();

        // autoToggling is raised only for the isOn assignments, so CheckedCheckbox ignores the
        // change those assignments cause.
        autoToggling = true;
        if (tileNameText == "1")
        {
            newToggle.isOn = true;
        }
        else
        {
            newToggle.isOn = false;
        }
        autoToggling = false;

        // An empty string means the selected tiles disagree, so the second marker is shown on top
        // of the unticked box.
        if (tileNameText == "")
        {
            newToggle.transform.Find("CheckedBox2").gameObject.SetActive(true);
        }
        else
        {
            newToggle.transform.Find("CheckedBox2").gameObject.SetActive(false);
        }

    }

    //Sets the little text that tells you what the number stands for
    public void SetNameText(InputField originalField, string tileNameText, string textType)
    {
        // The label starts as the name database's entry for the text and type; the branches below
        // override it for particular fields, picked by the field's GameObject name.
        string newName = gc.nameDB.GetName(tileNameText, textType);

        //Exceptions
        if (originalField.name == "ProtectsPropertyAgent")
        {
            // Protects-property values 0, 1 and 2 map to fixed interface names; any other text,
            // including an empty one, gives an empty label.
            switch (tileNameText)
            {
                case "0":
                    newName = gc.nameDB.GetName("NoButton", "Interface");
                    break;
                case "1":
                    newName = gc.nameDB.GetName("Hateful", "Interface");
                    break;
                case "2":
                    newName = gc.nameDB.GetName("Annoyed", "Interface");
                    break;
                default:
                    newName = "";
                    break;
            }
        }
        else if (originalField.name == "DirectionAgent" || originalField.name == "DirectionObject" || originalField.name == "DirectionFloor")
        {
            // Direction letters N, S, E and W map to compass names. "None" and any other text show
            // the "None" name for a single tile but an empty label when more than one tile is
            // selected.
            switch (tileNameText)
            {
                case "N":
                    newName = gc.nameDB.GetName("North", "Interface");
                    break;
                case "S":
                    newName = gc.nameDB.GetName("South", "Interface");
                    break;
                case "E":
                    newName = gc.nameDB.GetName("East", "Interface");
                    break;
                case "W":
                    newName = gc.nameDB.GetName("West", "Interface");
                    break;
                case "None":
                    newName = gc.nameDB.GetName("None", "Interface");
                    if (selectedTiles.Count > 1)
                    {
                        newName = "";
                    }
                    break;

                default:
                    newName = gc.nameDB.GetName("None", "Interface");
                    if (selectedTiles.Count > 1)
                    {
                        newName = "";
                    }
                    break;
            }
        }
        else if (originalField.name == "TileNameChunk" || originalField.name == "TileNameChunkSelect")
        {
            // Chunk name fields show their text as given, with no lookup.
            newName = tileNameText;
        }
        else if (originalField.name == "ChunkSpecialType")
        {
            // The special chunk type field looks up "ChunkType" joined with the number, for
            // example "ChunkType3".
            newName = gc.nameDB.GetName("ChunkType" + tileNameText, "Interface");
        }
        else if (originalField.name == "DefaultGoalAgent")
        {
            // An empty or "None" goal is labelled "GameChooses"; any other goal keeps the default
            // lookup.
            if(tileNameText == "None" || tileNameText == "")
            {
                newName = gc.nameDB.GetName("GameChooses", "Interface");
            }
        }
        else if (originalField.name == "ExtraVarObject")
        {
            // This switch reads tileNameObject.text, not the text passed in, so the object name
            // field must be set before the call. Object names not listed keep the default lookup.
            switch (tileNameObject.text)
            {
                case "Door":
                    switch (tileNameText)
                    {
                        case "0":
                            newName = gc.nameDB.GetName("Normal", "Interface");
                            break;
                        case "1":
                            newName = gc.nameDB.GetName("LockedMaterialRandom", "Interface");
                            break;
                        case "8":
                            newName = gc.nameDB.GetName("LockedNormal", "Interface");
                            break;
                        case "7":
                            newName = gc.nameDB.GetName("LockedSteel", "Interface");
                            break;
                        case "2":
                            newName = gc.nameDB.GetName("DoorNoEntry", "Interface");
                            break;
                        case "3":
                            newName = gc.nameDB.GetName("LockDetonatorNoRandom", "Interface");
                            break;
                        case "4":
                            newName = gc.nameDB.GetName("DetonatorRandom", "Interface");
                            break;
                        case "5":
                            newName = gc.nameDB.GetName("LockDetonator", "Interface");
                            break;
                        case "9":
                            newName = gc.nameDB.GetName("Arena", "Interface");
                            break;
                        case "10":
                            newName = gc.nameDB.GetName("PanicRoom", "Interface");
                            break;
                        // A door value outside the listed numbers is labelled "-".
                        default:
                            newName = "-";
                            break;
                    }
                    break;
                case "FlameGrate":
                    switch (tileNameText)
                    {
                        case "0":
                            newName = gc.nameDB.GetName("Intermittent", "Interface");
                            break;
                        case "1":
                            newName = gc.nameDB.GetName("Constant", "Interface");
                            break;
                        // A flame grate accepts only 0 and 1; any other value shows "-".
                        default:
                            newName = "-";
                            break;
                    }
                    break;
                case "LaserEmitter":
                    switch (tileNameText)
                    {
                        case "0":
                            newName = gc.nameDB.GetName("Normal", "Interface");
                            break;
                        case "1":
                            newName = gc.nameDB.GetName("WeaponDetector", "Interface");
                            break;
                        case "2":
                            newName = gc.nameDB.GetName("Explosive", "Interface");
                            break;
                        case "3":
                            newName = gc.nameDB.GetName("Alarm", "Interface");
                            break;
                        // A laser emitter value outside 0 to 3 shows "-".
                        default:
                            newName = "-";
                            break;
                    }
                    break;
                case "Elevator":
                    switch (tileNameText)
                    {
                        case "0":
                            newName = gc.nameDB.GetName("LevelStart", "Interface");
                            break;
                        case "1":
                            newName = gc.nameDB.GetName("LevelEnd", "Interface");
                            break;
                        // An elevator accepts only 0 and 1; any other value shows "-".
                        default:
                            newName = "-";
                            break;
                    }
                    break;
                default:
                    break;
            }

        }

        // Any label containing "E_", from the default lookup or from an override, is replaced by
        // the raw text that was passed in.
        if (newName.Contains ("E_"))
        {
            newName = tileNameText;
        }
        // The label is written to the "NameText" child of the field, not to the field's own text.
        originalField.transform.Find("NameText").GetComponent<Text>().text = newName;
    }

    /// <summary>
    /// Copies the chunk name field's text into chunkName as typed.
    /// </summary>
    public void SetChunkName()
    {
        chunkName = chunkNameField.text;
    }

    /// <summary>
    /// Copies the title field's text into levelTitle as typed.
    /// </summary>
    public void SetLevelTitle()
    {
        levelTitle = levelTitleField.text;
    }

    /// <summary>
    /// Copies the description field's text into chunkDescription as typed.
    /// </summary>
    public void SetChunkDescription()
    {
        chunkDescription = chunkDescriptionField.text;
    }

    //Gets the string of the tile name you're working with
    public string GetTileName()
    {
        // Stays "" for an interface name with no case, which SetTileName treats as no name.
        string tileName = "";

        switch (currentInterface)
        {
            case "Walls":
                tileName = tileNameWall.text;
                break;
            case "Floors":
                tileName = tileNameFloor.text;
                break;
            case "Objects":
                tileName = tileNameObject.text;
                break;
            case "Agents":
                tileName = tileNameAgent.text;
                break;
            case "Lights":
                tileName = tileNameLight.text;
                break;
            case "PatrolPoints":
                tileName = tileNamePatrolPoint.text;
                break;
            case "Items":
                tileName = tileNameItem.text;
                break;
            case "Level":
                // On the level panel the name comes from the chunk select field, whose text
                // UpdateInterface sets to the selected chunk's tile name or clears for an unknown
                // chunk.
                tileName = tileNameChunkSelect.text;
                break;

            default:
                break;
        }

        return tileName;
    }

    //Sets the variable name and the tile image for each tile selected
    public void SetTileName()
    {
        string tileName = "";
        string newTileName2 = "";
        // An empty name, as in a mixed selection, leaves every tile's name unchanged, but each
        // tile's image is still refreshed.
        newTileName2 = GetTileName();
        tileName = newTileName2;

        LevelEditorTile mapRebuildThing = null;

        foreach (LevelEditorTile tileLine in selectedTiles)
        {
            if (newTileName2 != "")
            {
                tileLine.tileName = tileName;
            }
            SetTileImage(tileLine);
            // The last tile visited is kept so its tileMap can be built once after the loop
            // instead of once per tile.
            mapRebuildThing = tileLine;
        }

        // The map is rebuilt only when something was selected and neither levelMode nor
        // usingSquare is true.
        if (mapRebuildThing != null && levelMode == false && usingSquare == false)
        {
            mapRebuildThing.tileMap.Build();
        }
    }

    //Sets the spawn chance based on what tile name you're working with
    public void SetSpawnChance()
    {
        int newNum = 0;
        string newText = "";
        InputField foundInputField = null;

        // The level panel and any unlisted interface leave newText empty, so the method then
        // changes nothing; foundInputField is assigned in every case that can give a non-empty
        // text.
        switch (currentInterface)
        {
            case "Walls":
                foundInputField = spawnChanceWall;
                newText = spawnChanceWall.text;
                break;
            case "Floors":
                foundInputField = spawnChanceFloor;
                newText = spawnChanceFloor.text;
                break;
            case "Objects":
                foundInputField = spawnChanceObject;
                newText = spawnChanceObject.text;
                break;
            case "Agents":
                foundInputField = spawnChanceAgent;
                newText = spawnChanceAgent.text;
                break;
            case "Lights":
                foundInputField = spawnChanceLight;
                newText = spawnChanceLight.text;
                break;
            case "PatrolPoints":
                foundInputField = spawnChancePatrolPoint;
                newText = spawnChancePatrolPoint.text;
                break;
            case "Items":
                foundInputField = spawnChanceItem;
                newText = spawnChanceItem.text;
                break;

            default:
                break;
        }

        if (newText != "")
        {

            // Text that int.Parse rejects, such as letters or a number beyond int range, leaves
            // newNum at 0; the tiles then get 0 while the field keeps the rejected text.
            try
            {
                newNum = int.Parse(newText);
            }
            catch { }

            // The value is clamped to 0 through 100 and the field is rewritten to show the clamped
            // number. Example: "150" stores 100 and shows "100"; "-5" stores 0.
            if (newNum < 0)
            {
                newNum = 0;
                foundInputField.text = "0";
            }
            else if (newNum > 100)
            {
                newNum = 100;
                foundInputField.text = "100";
            }

            // Every selected tile receives the same value, replacing whatever mix it had.
            foreach (LevelEditorTile tileLine in selectedTiles)
            {
                tileLine.spawnChance = newNum;
            }
        }

    }

    /// <summary>
    /// Acts only on the agent panel; on any other interface the text stays empty and nothing is
    /// written.
    /// </summary>
    public void SetSpawnChance2()
    {
        int newNum = 0;
        string newText = "";
        switch (currentInterface)
        {
            case "Agents":
                newText = spawnChance2Agent.text;
                break;

            default:
                break;
        }

        if (newText != "")
        {
            try
            {
                newNum = int.Parse(newText);
            }
            catch { }

            // Same clamp as the first spawn chance: below 0 becomes 0, above 100 becomes 100, and
            // the agent field is rewritten to match.
            if (newNum < 0)
            {
                newNum = 0;
                spawnChance2Agent.text = "0";
            }
            else if (newNum > 100)
            {
                newNum = 100;
                spawnChance2Agent.text = "100";
            }

            foreach (LevelEditorTile tileLine in selectedTiles)
            {
                tileLine.spawnChance2 = newNum;
            }
        }
    }

    /// <summary>
    /// Same rules as SetSpawnChance2, for the third agent spawn chance; only the agent panel's
    /// field is read.
    /// </summary>
    public void SetSpawnChance3()
    {
        int newNum = 0;
        string newText = "";
        switch (currentInterface)
        {
            case "Agents":
                newText = spawnChance3Agent.text;
                break;

            default:
                break;
        }

        if (newText != "")
        {
            try
            {
                newNum = int.Parse(newText);
            }
            catch { }

            // Values outside 0 through 100 are clamped and shown clamped; unparsable text stores
            // 0.
            if (newNum < 0)
            {
                newNum = 0;
                spawnChance3Agent.text = "0";
            }
            else if (newNum > 100)
            {
                newNum = 100;
                spawnChance3Agent.text = "100";
            }

            foreach (LevelEditorTile tileLine in selectedTiles)
            {
                tileLine.spawnChance3 = newNum;
            }
        }
    }
}
