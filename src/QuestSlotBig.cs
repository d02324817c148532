/*
 * Fills the big-quest panel of the quest sheet with one player's long-running quest. When the
 * sheet opens, GetQuestInfo reads the player from the parent QuestSheet and decides whether the
 * panel is hidden, dimmed or fully shown. It then builds a header, a title and a multi-line
 * description, with every string looked up in gc.nameDB by key and category. The description is
 * assembled by appending lines in a fixed order: the current run, then the current area, then the
 * current floor, chosen per quest type in one large switch. The helper methods read the agent and
 * endlessMode fields that GetQuestInfo sets first, plus per-player arrays in gc.sessionData
 * indexed by isPlayer - 1, so Start must have cached its references before any of them run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Vectrosity;
using UnityEngine.EventSystems;

/// <summary>
/// UI component for one big-quest slot on a quest sheet. Its public Display helpers only append to
/// questDescription, so they are meant to be called from GetQuestInfo after it has reset the text
/// and set agent and endlessMode.
/// </summary>
public class QuestSlotBig : MonoBehaviour
{
    /// <summary>
    /// Shared game controller, cached in Start. Every lookup of names, challenges, session data and
    /// quest checks goes through it, so no other method works before Start has run.
    /// </summary>
    GameController gc;
    /// <summary>
    /// Reference to this component's own GameObject, set in Start.
    /// </summary>
    public GameObject go;
    /// <summary>
    /// The player whose big quest is shown. GetQuestInfo sets it from questSheet.openedByPlayer on
    /// every call, and all Display helpers read it, mostly through agent.isPlayer and agent.oma.
    /// </summary>
    public Agent agent;
    /// <summary>
    /// The QuestSheet on the parent transform, found in Start. GetQuestInfo reads openedByPlayer
    /// and otherAgent from it.
    /// </summary>
    public QuestSheet questSheet;
    public Image questBackground;
    public Text questTitle;
    public Text questDescription;
    public Material lineMaterial;
    public Texture lineTexture;
    /// <summary>
    /// Controls the panel's visibility: alpha 0 hides it, 1 shows it and 0.25 dims it when the
    /// sheet is not the viewer's own.
    /// </summary>
    public CanvasGroup canvasGroup;
    /// <summary>
    /// Header line showing the quest kind and, in co-op or four-player games, a coloured player
    /// tag.
    /// </summary>
    public Text optionalText;
    /// <summary>
    /// Colour indicator image found by child name in Start; its transform is cached in the next
    /// field.
    /// </summary>
    public Image questColorIndicator;
    public Transform questColorIndicatorTr;

    /// <summary>
    /// Line objects from the Vectrosity library, starting as an empty list when the component is
    /// created.
    /// </summary>
    public List<VectorLine> questLines = new List<VectorLine>();

    /// <summary>
    /// Set on each GetQuestInfo call from the "Endless" challenge. When true, the run-level Display
    /// helpers append nothing, so only area and floor lines remain.
    /// </summary>
    public bool endlessMode;

    /// <summary>
    /// Caches the controller and the child UI parts by exact child name. Transform.Find returns
    /// null for a missing child, so calling GetComponent on it throws, and a renamed child in the
    /// prefab stops this setup partway.
    /// </summary>
    void Start()
    {
        gc = GameController.gameController;
        go = gameObject;
        // The slot must be a direct child of an object carrying a QuestSheet; otherwise questSheet
        // is null and GetQuestInfo fails on its first line.
        questSheet = transform.parent.GetComponent<QuestSheet>();
        questBackground = transform.Find("QuestBackground").GetComponent<Image>();
        questTitle = transform.Find("QuestTitle").GetComponent<Text>();
        questDescription = transform.Find("QuestDescription").GetComponent<Text>();
        // The CanvasGroup must sit on this same GameObject, not on a child.
        canvasGroup = GetComponent<CanvasGroup>();
        optionalText = transform.Find("OptionalText").GetComponent<Text>();
        questColorIndicator = transform.Find("QuestColorIndicator").GetComponent<Image>();
        // Cached so the indicator's transform need not be fetched again later.
        questColorIndicatorTr = questColorIndicator.transform;
    }

    /// <summary>
    /// Maps gc.levelTheme to the localized area name used as the prefix of every area line. Theme 0
    /// gives the "Floor1Name" entry and theme 4 gives "Floor5Name", so the key number is always the
    /// theme plus one.
    /// </summary>
    public string GetLevelName()
    {
        // Each theme value from 0 to 4 is tested in turn; any other value falls through to the
        // empty string below, which leaves area lines starting with ": ".
        if (gc.levelTheme == 0)
        {
            return gc.nameDB.GetName("Floor1Name", "Interface");
        }
        if (gc.levelTheme == 1)
        {
            return gc.nameDB.GetName("Floor2Name", "Interface");
        }
        if (gc.levelTheme == 2)
        {
            return gc.nameDB.GetName("Floor3Name", "Interface");
        }
        if (gc.levelTheme == 3)
        {
            return gc.nameDB.GetName("Floor4Name", "Interface");
        }
        if (gc.levelTheme == 4)
        {
            return gc.nameDB.GetName("Floor5Name", "Interface");
        }
        //Should not get here normally
        return "";
    }

    /// <summary>
    /// Rebuilds the whole panel for the player who opened the sheet. It sets visibility and the
    /// header, then replaces the title and description: with an end-of-game result when the level
    /// has the mayor, or with run, area and floor progress for the quest type in agent.bigQuest.
    /// </summary>
    public void GetQuestInfo()
    {
        // agent must be set before any Display helper runs, because they all index session arrays
        // with agent.isPlayer - 1.
        agent = questSheet.openedByPlayer;

        // The panel is hidden when the player cannot have a big quest, or has an empty or null
        // quest name. In C# comparing a null string with "" with == gives false without throwing,
        // so the order of these tests does not matter.
        if (!gc.quests.CanHaveBigQuest(agent) || agent.bigQuest == "" || agent.bigQuest == null)
        {
            // Hiding only sets alpha, so the texts from the previous call stay in place but cannot
            // be seen.
            canvasGroup.alpha = 0;
        }
        else
        {
            // Full opacity first; the next check may lower it to 0.25.
            canvasGroup.alpha = 1;

            if (questSheet.otherAgent != null)
            {
                //Not your quest
                canvasGroup.alpha = 0.25f;
            }

            // Recomputed on every call, so switching challenges between openings is picked up on
            // the next refresh.
            if (gc.challenges.Contains("Endless"))
            {
                endlessMode = true;
            }
            else
            {
                endlessMode = false;
            }

            // The header is the localized "BigQuest" label followed by the "Optional" label in
            // parentheses. It is reassigned here, not appended, so repeated calls do not stack
            // headers.
            optionalText.text = gc.nameDB.GetName("BigQuest", "Interface") + " (" + gc.nameDB.GetName("Optional", "Interface") + ")";
            // Player tags appear only in multiplayer modes. Players 1 to 4 get cyan, lime, magenta
            // and yellow. For player 2 the header gains " <color=lime>(" plus the P2 name, then
            // ")</color>" below.
            if (gc.coopMode || gc.fourPlayerMode)
            {
                if (agent.isPlayer == 1)
                {
                    optionalText.text += " <color=cyan>(" + gc.nameDB.GetName("P1", "Interface");
                }
                else if (agent.isPlayer == 2)
                {
                    optionalText.text += " <color=lime>(" + gc.nameDB.GetName("P2", "Interface");
                }
                else if (agent.isPlayer == 3)
                {
                    optionalText.text += " <color=magenta>(" + gc.nameDB.GetName("P3", "Interface");
                }
                else if (agent.isPlayer == 4)
                {
                    optionalText.text += " <color=yellow>(" + gc.nameDB.GetName("P4", "Interface");
                }

                // The closing bracket and colour tag are added for any player number. If isPlayer
                // is outside 1 to 4 no opening tag was written, so only ")</color>" is appended.
                optionalText.text += ")</color>";
            }

            // The title object is hidden here and re-enabled only in the default branch of the
            // switch, where it is shown with empty text.
            questTitle.gameObject.SetActive(false);
            // The title key is the quest name plus "_BQ" in the "Unlock" category; for "Cop" the
            // key is "Cop_BQ".
            questTitle.text = gc.nameDB.GetName(agent.bigQuest + "_BQ", "Unlock");

            // On a level with the mayor, the description shows only the final outcome and no
            // progress lines.
            if (gc.loadLevel.LevelContainsMayor())
            {
                // agentsCompletedBigQuest holds player numbers, so membership is tested with
                // isPlayer rather than with the agent object.
                if (gc.sessionData.agentsCompletedBigQuest.Contains(agent.isPlayer))
                {
                    questDescription.text = gc.nameDB.GetName("BigQuestCompletedEnd", "Interface");
                }
                else
                {
                    questDescription.text = gc.nameDB.GetName("BigQuestFailedEnd", "Interface");
                }
            }
            else
            {
                // Outside the mayor level the description starts fresh with the flavour text, key
                // "D2_" plus the quest name plus "_BQ". A blank line is then added below so the
                // status lines sit apart from it.
                questDescription.text = gc.nameDB.GetName("D2_" + agent.bigQuest + "_BQ", "Unlock") + "\n";
                questDescription.text += "\n";

                bool useChallenge;
                // QuickGame lowers the run and area targets passed to the counter helpers below.
                // For Cop the run target is 100 instead of 150.
                useChallenge = gc.challenges.Contains("QuickGame");

                // qCount and qTotal are this floor's progress and target from the agent's
                // objective data. Several cases treat special totals (0, 88, 99, 255) as separate
                // display states.
                int qCount = agent.oma.bigQuestObjectCount;
                int qTotal = agent.oma.bigQuestObjectCountTotal;
                // Filled only by the counter-style cases below, which pass topOption as the run
                // target and topTotal as the area target.
                int topOption = 0;
                int topTotal = 0;

                // Any exception inside the switch is caught and logged below. The description then
                // keeps whatever lines were appended before the failure, so a partly built panel
                // can appear.
                try
                {
                    // Each case appends a run line and an area line through the helpers, then one
                    // floor line. Lime marks a completed floor, red a failed one, and no colour
                    // one still in progress.
                    switch (agent.bigQuest)
                    {
                        // Count-based quest: a total of 0 shows the floor-clear message, and
                        // otherwise "count/total" with the "Neutralized" label.
                        case "Gangbanger":
                            DisplayBasicRunMessage();
                            DisplayBasicThemeMessage();

                            // A zero total is checked before completion, so a floor with nothing
                            // to do reads as cleared in lime whatever CheckIfBigQuestCompleteFloor
                            // would return.
                            if (qTotal == 0)
                            {
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("FloorClear2", "Interface") + "</color>";
                            }
                            else if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                            {
                                // Completed floor: with 3 of 3 done the line reads "Floor: 3/3
                                // Neutralized" with localized labels, wrapped in lime.
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("Neutralized", "Interface") + "</color>";
                            }
                            else
                            {
                                // Same text without colour while the floor is still in progress.
                                questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("Neutralized", "Interface");
                            }
                            break;
                        // Shows the same three lines as the Gangbanger case, with the same labels.
                        case "GangbangerB":
                            DisplayBasicRunMessage();
                            DisplayBasicThemeMessage();

                            if (qTotal == 0)
                            {
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("FloorClear2", "Interface") + "</color>";
                            }
                            else if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                            {
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("Neutralized", "Interface") + "</color>";
                            }
                            else
                            {
                                questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("Neutralized", "Interface");
                            }
                            break;
                        // Uses the same count, total and "Neutralized" label pattern as the
                        // Gangbanger case.
                        case "MechPilot":
                            DisplayBasicRunMessage();
                            DisplayBasicThemeMessage();

                            if (qTotal == 0)
                            {
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("FloorClear2", "Interface") + "</color>";
                            }
                            else if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                            {
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("Neutralized", "Interface") + "</color>";
                            }
                            else
                            {
                                questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("Neutralized", "Interface");
                            }
                            break;
                        // Like the count cases, but with extra states. Completion is checked
                        // first, then an empty first target or a total of 88 gives a red "out of
                        // options" line, and a total of 99 hides the target number.
                        case "Guard":
                            DisplayBasicRunMessage();
                            DisplayBasicThemeMessage();

                            // A zero total wins over every special value below, because it is
                            // tested first.
                            if (qTotal == 0)
                            {
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("FloorClear2", "Interface") + "</color>";
                            }
                            else if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                            {
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("Neutralized", "Interface") + "</color>";
                            }
                            else if (agent.oma.bigQuestTarget1 == "" || qTotal == 88)
                            {
                                // This red line is shown when no first target is set, even if
                                // qTotal is an ordinary number.
                                questDescription.text += "<color=red>" + gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("OutOfOptions", "Interface") + "</color>";
                            }
                            else if (qTotal == 99)
                            {
                                //99 represents no soldier objectives left, so ?? will display to unlock other questlines
                                questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/?? " + gc.nameDB.GetName("Neutralized", "Interface");
                            }
                            else
                            {
                                // Ordinary progress, for example "Floor: 1/4 Neutralized".
                                questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("Neutralized", "Interface");
                            }
                            break;
                        // Count case with the "Zombified" label. Its progress text uses " / " with
                        // spaces, unlike most cases.
                        case "Zombie":
                            DisplayBasicRunMessage();
                            DisplayBasicThemeMessage();

                            if (qTotal == 0)
                            {
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("FloorClear2", "Interface") + "</color>";
                            }
                            else if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                            {
                                // Example: 2 of 5 gives "Floor: 2 / 5 Zombified" in lime once the
                                // floor check passes.
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + " / " + qTotal.ToString() + " " + gc.nameDB.GetName("Zombified", "Interface") + "</color>";
                            }
                            else
                            {
                                questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + " / " + qTotal.ToString() + " " + gc.nameDB.GetName("Zombified", "Interface");
                            }
                            break;
                        // Points-based quest. The run and area lines add stored session points to
                        // this floor's count, and the floor line uses a fixed target of 10 rather
                        // than qTotal.
                        case "Cop":
                            // QuickGame targets are 100 for the run and 20 for the area; normal
                            // targets are 150 and 30.
                            if (useChallenge)
                            {
                                topOption = 100;
                                topTotal = 20;
                            }
                            else
                            {
                                topOption = 150;
                                topTotal = 30;
                            }
                            // With useRed and the wait flag both false, the helpers never switch
                            // to a red status label; they show numbers, in lime when complete and
                            // plain otherwise.
                            DisplayCounterRunMessage(qCount, topOption, "CopPoints", false, false);
                            DisplayCounterThemeMessage(qCount, topTotal, "CopPoints", false, false);

                            // The floor line needs no zero-total check because its target is
                            // written as the fixed "/10".
                            if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                            {
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/10 " + gc.nameDB.GetName("CopPoints", "Interface") + "</color>";
                            }
                            else
                            {
                                questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/10 " + gc.nameDB.GetName("CopPoints", "Interface");
                            }
                            break;
                        // Kill-counting quest. Progress that is not complete is shown in red, and
                        // the floor target is a fixed 2.
                        case "Doctor":

                            if (useChallenge)
                            {
                                topOption = 20;
                                topTotal = 4;
                            }
                            else
                            {
                                topOption = 30;
                                topTotal = 6;
                            }
                            // Passing true for both flags lets the run line show the stored status
                            // label in red when the game status is "QuestWaitForNextGame" or
                            // "QuestStartFromBeginning".
                            DisplayCounterRunMessage(qCount, topOption, "StatsKilled", true, true);
                            DisplayCounterThemeMessage(qCount, topTotal, "StatsKilled", true, true);

                            if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                            {
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/2 " + gc.nameDB.GetName("StatsKilled", "Interface") + "</color>";
                            }
                            else
                            {
                                // An incomplete floor is red here, not neutral; for example
                                // "Floor: 1/2" followed by the kills label.
                                questDescription.text += "<color=red>" + gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/2 " + gc.nameDB.GetName("StatsKilled", "Interface") + "</color>";
                            }
                            break;
                        // Kill counter with QuickGame targets of 15 and 3, otherwise 20 and 4. The
                        // floor line shows only the count, with no target.
                        case "Bouncer":
                            if (useChallenge)
                            {
                                topOption = 15;
                                topTotal = 3;
                            }
                            else
                            {
                                topOption = 20;
                                topTotal = 4;
                            }
                            DisplayCounterRunMessage(qCount, topOption, "StatsKilled", true, true);
                            DisplayCounterThemeMessage(qCount, topTotal, "StatsKilled", true, true);

                            if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                            {
                                // No "/total" appears, so the line reads like "Floor: 4" followed
                                // by the kills label.
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + " " + gc.nameDB.GetName("StatsKilled", "Interface") + "</color>";
                            }
                            else
                            {
                                questDescription.text += "<color=red>" + gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + " " + gc.nameDB.GetName("StatsKilled", "Interface") + "</color>";
                            }
                            break;
                        // Withdrawal counter, with a separate failure path that depends on the
                        // agent's name and traits.
                        case "Businessman":
                            // An agent named "Custom" without the "Addict" trait gets the
                            // IgnoreFloor helpers and a red "QuestFailed" floor line, and no
                            // counters at all.
                            if (agent.agentName == "Custom" && !agent.statusEffects.hasTrait("Addict"))
                            {
                                //Agent is not Addict, just fail it
                                DisplayBasicRunMessageIgnoreFloor();
                                DisplayBasicThemeMessageIgnoreFloor();

                                // In this branch the floor line is always the failed text,
                                // whatever qCount is.
                                questDescription.text += "<color=red>" + gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("QuestFailed", "Interface") + "</color>";
                            }
                            else
                            {
                                // Targets match Bouncer: 15 and 3 under QuickGame, otherwise 20
                                // and 4, with a fixed floor target of 2.
                                if (useChallenge)
                                {
                                    topOption = 15;
                                    topTotal = 3;
                                }
                                else
                                {
                                    topOption = 20;
                                    topTotal = 4;
                                }
                                DisplayCounterRunMessage(qCount, topOption, "Withdrawals", true, true);
                                DisplayCounterThemeMessage(qCount, topTotal, "Withdrawals", true, true);

                                if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                                {
                                    questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/2 " + gc.nameDB.GetName("Withdrawals", "Interface") + "</color>";
                                }
                                else
                                {
                                    questDescription.text += "<color=red>" + gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/2 " + gc.nameDB.GetName("Withdrawals", "Interface") + "</color>";
                                }
                            }
                            break;
                        // Counter for burnt objects. Targets are 30 and 6 under QuickGame,
                        // otherwise 45 and 9, with a fixed floor target of 3, and incomplete
                        // progress shown in red.
                        case "Firefighter":

                            if (useChallenge)
                            {
                                topOption = 30;
                                topTotal = 6;
                            }
                            else
                            {
                                topOption = 45;
                                topTotal = 9;
                            }
                            DisplayCounterRunMessage(qCount, topOption, "ObjectsBurnt", true, true);
                            DisplayCounterThemeMessage(qCount, topTotal, "ObjectsBurnt", true, true);

                            if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                            {
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/3 " + gc.nameDB.GetName("ObjectsBurnt", "Interface") + "</color>";
                            }
                            else
                            {
                                questDescription.text += "<color=red>" + gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/3 " + gc.nameDB.GetName("ObjectsBurnt", "Interface") + "</color>";
                            }
                            break;
                        // Target-pair quest: the floor line names the second target to kill and
                        // the first target to do it as, both looked up in the "Agent" category.
                        case "ShapeShifter":
                            // A total of 255 skips the normal helpers and shows failed run, failed
                            // area and "out of options" lines together.
                            if (qTotal == 255)
                            {
                                DisplayRunFail();
                                DisplayThemeFail();
                                questDescription.text += "<color=red>" + gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("OutOfOptions", "Interface") + "</color>";
                            }
                            else
                            {
                                // The normal helpers can still print a red run or area line on
                                // their own, because they test the same 255 value and the stored
                                // statuses.
                                DisplayBasicRunMessage();
                                DisplayBasicThemeMessage();

                                if (qTotal == 0)
                                {
                                    questDescription.text += "<color=lime>" + gc.nameDB.GetName("FloorClear2", "Interface") + "</color>";
                                }
                                else if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                                {
                                    // Completed form without highlights, for example "Floor: Kill
                                    // <target2> With <target1>" using localized words, all in
                                    // lime.
                                    questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("Kill", "Interface") + " " + gc.nameDB.GetName(agent.oma.bigQuestTarget2, "Agent") + " " + gc.nameDB.GetName("With", "Interface") + " " + gc.nameDB.GetName(agent.oma.bigQuestTarget1, "Agent") + "</color>";
                                }
                                else if (agent.oma.bigQuestTarget1 == "")
                                {
                                    questDescription.text += "<color=red>" + gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("OutOfOptions", "Interface") + "</color>";
                                }
                                else
                                {
                                    // In progress: both target names are wrapped in yellow tags so
                                    // they stand out inside the uncoloured sentence.
                                    questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("Kill", "Interface") + " <color=yellow>" + gc.nameDB.GetName(agent.oma.bigQuestTarget2, "Agent") + "</color> " + gc.nameDB.GetName("With", "Interface") + " <color=yellow>" + gc.nameDB.GetName(agent.oma.bigQuestTarget1, "Agent") + "</color>";
                                }
                            }
                            break;
                        // Single-action quest. The floor line shows a fixed instruction or result
                        // rather than a count, with states for zero total, done, 255 and pending.
                        case "Hacker":
                            DisplayBasicRunMessage();
                            DisplayBasicThemeMessage();

                            if (qTotal == 0)
                            {
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("FloorClear2", "Interface") + "</color>";
                            }
                            else if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                            {
                                // The lime "InstalledMalware" text replaces any count once the
                                // floor check passes.
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("InstalledMalware", "Interface") + "</color>";

                            }
                            else if (qTotal == 255)
                            {
                                // A total of 255 here produces the red "NoComputersLeft" text
                                // instead of the generic "out of options".
                                questDescription.text += "<color=red>" + gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("NoComputersLeft", "Interface") + "</color>";
                            }
                            else
                            {
                                // Pending state; the parentheses around GetName do not change the
                                // value.
                                questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": " + (gc.nameDB.GetName("InstallMalware", "Interface"));
                            }
                            break;
                        // Count quest with the "Slain" label. It has no zero-total branch, so a
                        // total of 0 prints "0/0" in lime or plain depending on the completion
                        // check.
                        case "Werewolf":
                            DisplayBasicRunMessage();
                            DisplayBasicThemeMessage();

                            if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                            {
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("Slain", "Interface") + "</color>";
                            }
                            else
                            {
                                questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("Slain", "Interface");
                            }
                            break;
                        // Count quest with the "Destroyed" label. Like Werewolf it goes straight
                        // to the completion check.
                        case "Demolitionist":
                            DisplayBasicRunMessage();
                            DisplayBasicThemeMessage();

                            if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                            {
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("Destroyed", "Interface") + "</color>";
                            }
                            else
                            {
                                questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("Destroyed", "Interface");
                            }
                            break;
                        // Count quest with the "DrinksServed" label, and likewise no zero-total
                        // branch.
                        case "Bartender":
                            DisplayBasicRunMessage();
                            DisplayBasicThemeMessage();

                            if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                            {
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("DrinksServed", "Interface") + "</color>";
                            }
                            else
                            {
                                questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("DrinksServed", "Interface");
                            }
                            break;
                        // Count quest with the "Freed" label, using the standard zero, complete
                        // and in-progress order.
                        case "Gorilla":
                            DisplayBasicRunMessage();
                            DisplayBasicThemeMessage();

                            if (qTotal == 0)
                            {
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("FloorClear2", "Interface") + "</color>";
                            }
                            else if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                            {
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("Freed", "Interface") + "</color>";
                            }
                            else
                            {
                                questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("Freed", "Interface");
                            }
                            break;
                        // Count quest with the "Robbed" label, using the same zero, complete and
                        // in-progress order.
                        case "Thief":
                            DisplayBasicRunMessage();
                            DisplayBasicThemeMessage();

                            if (qTotal == 0)
                            {
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("FloorClear2", "Interface") + "</color>";
                            }
                            else if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                            {
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("Robbed", "Interface") + "</color>";
                            }
                            else
                            {
                                questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("Robbed", "Interface");
                            }
                            break;
                        // Single-target quest with the same 255 handling as ShapeShifter. The
                        // floor line names one agent to defeat.
                        case "Wrestler":
                            if (qTotal == 255)
                            {
                                DisplayRunFail();
                                DisplayThemeFail();
                                questDescription.text += "<color=red>" + gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("OutOfOptions", "Interface") + "</color>";
                            }
                            else
                            {
                                DisplayBasicRunMessage();
                                DisplayBasicThemeMessage();

                                if (qTotal == 0)
                                {
                                    questDescription.text += "<color=lime>" + gc.nameDB.GetName("FloorClear2", "Interface") + "</color>";
                                }
                                else if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                                {
                                    questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("Defeat", "Interface") + " " + gc.nameDB.GetName(agent.oma.bigQuestTarget1, "Agent") + "</color>";
                                }
                                else if (agent.oma.bigQuestTarget1 == "")
                                {
                                    questDescription.text += "<color=red>" + gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("OutOfOptions", "Interface") + "</color>";
                                }
                                else
                                {
                                    questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("Defeat", "Interface") + " <color=yellow>" + gc.nameDB.GetName(agent.oma.bigQuestTarget1, "Agent") + "</color> ";
                                }
                            }
                            break;
                        // Object-destruction quest: the floor line names the object type from the
                        // "Object" category, then the count, and ends with its own newline.
                        case "Athlete":
                            DisplayBasicRunMessage();
                            DisplayBasicThemeMessage();

                            if (qTotal == 0)
                            {
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("FloorClear2", "Interface") + "</color>";
                            }
                            else if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                            {
                                // Example: 2 of 3 destroyed gives "Floor: Destroy <object> 2/3" in
                                // lime; the newline is inside the colour tag.
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("Destroy", "Interface") + " " + gc.nameDB.GetName(agent.oma.bigQuestTarget1, "Object") + " " + qCount.ToString() + "/" + qTotal.ToString() + "\n</color>";
                            }
                            else
                            {
                                questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("Destroy", "Interface") + " <color=yellow>" + gc.nameDB.GetName(agent.oma.bigQuestTarget1, "Object") + "</color> " + qCount.ToString() + "/" + qTotal.ToString() + "\n";
                            }
                            break;
                        // Count quest with the "Entertained" label, using " / " with spaces.
                        case "Comedian":
                            DisplayBasicRunMessage();
                            DisplayBasicThemeMessage();


                            // Unlike most cases, the zero-total test sits inside the completed
                            // branch, so an incomplete floor prints "count / total" even when the
                            // total is 0.
                            if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                            {
                                if (qTotal == 0)
                                {
                                    questDescription.text += "<color=lime>" + gc.nameDB.GetName("FloorClear2", "Interface") + "</color>";
                                }
                                else
                                {
                                    questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + " / " + qTotal.ToString() + " " + gc.nameDB.GetName("Entertained", "Interface") + "</color>";
                                }
                            }
                            else
                            {
                                questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + " / " + qTotal.ToString() + " " + gc.nameDB.GetName("Entertained", "Interface");
                            }
                            break;
                        // Single-target quest with the 255 handling. The pending line adds the
                        // "EnslaveBringEntrance" text after the yellow target name.
                        case "Slavemaster":
                            if (qTotal == 255)
                            {
                                DisplayRunFail();
                                DisplayThemeFail();
                                questDescription.text += "<color=red>" + gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("OutOfOptions", "Interface") + "</color>";
                            }
                            else
                            {
                                DisplayBasicRunMessage();
                                DisplayBasicThemeMessage();

                                if (gc.quests.CheckIfBigQuestCompleteFloor(agent))

                                {
                                    questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("Enslaved", "Interface") + " " + gc.nameDB.GetName(agent.oma.bigQuestTarget1, "Agent") + "</color>";
                                }
                                else if (agent.oma.bigQuestTarget1 == "")
                                {
                                    questDescription.text += "<color=red>" + gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("OutOfOptions", "Interface") + "</color>";
                                }
                                else
                                {
                                    // The pending instruction has three parts: the verb, the
                                    // yellow target name, and the follow-up text.
                                    questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("Enslave", "Interface") + " <color=yellow>" + gc.nameDB.GetName(agent.oma.bigQuestTarget1, "Agent") + "</color> " + gc.nameDB.GetName("EnslaveBringEntrance", "Interface");
                                }
                            }
                            break;
                        // Count quest with the "Destroyed" label and a zero-total check, in the
                        // standard order.
                        case "Soldier":
                            DisplayBasicRunMessage();
                            DisplayBasicThemeMessage();

                            if (qTotal == 0)
                            {
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("FloorClear2", "Interface") + "</color>";
                            }
                            else if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                            {
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("Destroyed", "Interface") + "</color>";
                            }
                            else
                            {
                                questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("Destroyed", "Interface");
                            }
                            break;
                        // Count quest with the "PartsCollected" label, in the standard order.
                        case "Alien":
                            DisplayBasicRunMessage();
                            DisplayBasicThemeMessage();

                            if (qTotal == 0)
                            {
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("FloorClear2", "Interface") + "</color>";
                            }
                            else if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                            {
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("PartsCollected", "Interface") + "</color>";
                            }
                            else
                            {
                                questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("PartsCollected", "Interface");
                            }
                            break;
                        // Count quest with the "Deactivated" label, in the standard order.
                        case "RobotPlayer":
                            DisplayBasicRunMessage();
                            DisplayBasicThemeMessage();

                            if (qTotal == 0)
                            {
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("FloorClear2", "Interface") + "</color>";
                            }
                            else if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                            {
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("Deactivated", "Interface") + "</color>";
                            }
                            else
                            {
                                questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("Deactivated", "Interface");
                            }
                            break;
                        // The wording depends on the "ManyWerewolf" challenge: with it, a kill
                        // count against qTotal; without it, a single kill-werewolf instruction or
                        // result.
                        case "Vampire":
                            DisplayBasicRunMessage();
                            DisplayBasicThemeMessage();

                            // Challenge branch: for example "Floor: 2/5" followed by the kills
                            // label, lime once complete.
                            if (gc.challenges.Contains("ManyWerewolf"))
                            {
                                if (qTotal == 0)
                                {
                                    questDescription.text += "<color=lime>" + gc.nameDB.GetName("FloorClear2", "Interface") + "</color>";
                                }
                                else if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                                {
                                    questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("StatsKilled", "Interface") + "</color>";
                                }
                                else
                                {
                                    questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("StatsKilled", "Interface");
                                }
                            }
                            else
                            {
                                // Without the challenge no numbers are shown; only a zero total,
                                // the completed text or the pending text.
                                if (qTotal == 0)
                                {
                                    questDescription.text += "<color=lime>" + gc.nameDB.GetName("FloorClear2", "Interface") + "</color>";
                                }
                                else if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                                {
                                    questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("KilledWerewolf", "Interface") + "</color>";
                                }
                                else
                                {
                                    questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("KillWerewolf", "Interface");
                                }
                            }
                            break;
                        // Money quest. Targets are $500 for the run and $100 for the area under
                        // QuickGame, otherwise $750 and $150; the floor target is a fixed $50.
                        case "Hobo":

                            if (useChallenge)
                            {
                                topOption = 500;
                                topTotal = 100;
                            }
                            else
                            {
                                topOption = 750;
                                topTotal = 150;
                            }
                            // The dollar helpers mirror the counter helpers but prefix both
                            // numbers with "$". With 300 stored and 20 earned here, the run line
                            // reads "$320/$750".
                            DisplayDollarRunMessage(qCount, topOption, false, false);
                            DisplayDollarThemeMessage(qCount, topTotal, false, false);

                            if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                            {
                                // The floor line compares only qCount with the fixed $50, for
                                // example "Floor: $35/$50".
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": $" + qCount.ToString() + "/$50</color>";
                            }
                            else
                            {
                                questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": $" + qCount.ToString() + "/$50";
                            }
                            break;
                        // Shakedown counter whose area target depends on both QuickGame and the
                        // level theme.
                        case "Mafia":

                            // QuickGame: run target 28, and area target 4 on theme 2 or 6 on other
                            // themes.
                            if (useChallenge)
                            {
                                topOption = 28;
                                if (gc.levelTheme == 2)
                                {
                                    topTotal = 4;
                                }
                                else
                                {
                                    topTotal = 6;
                                }

                            }
                            else
                            {
                                // Normal game: run target 42, and area target 6 on theme 2 or 9 on
                                // other themes.
                                topOption = 42;
                                if (gc.levelTheme == 2)
                                {
                                    topTotal = 6;
                                }
                                else
                                {
                                    topTotal = 9;
                                }
                            }
                            DisplayCounterRunMessage(qCount, topOption, "ShakenDown", false, false);
                            DisplayCounterThemeMessage(qCount, topTotal, "ShakenDown", false, false);

                            if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                            {
                                // Unlike the run and area lines, the floor line uses qTotal as its
                                // target.
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("ShakenDown", "Interface") + "</color>";
                            }
                            else
                            {
                                questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("ShakenDown", "Interface");
                            }
                            break;
                        // Delivery counter with targets of 40 and 8 under QuickGame, otherwise 60
                        // and 12, and a fixed floor target of 4.
                        case "Courier":

                            if (useChallenge)
                            {
                                topOption = 40;
                                topTotal = 8;
                            }
                            else
                            {
                                topOption = 60;
                                topTotal = 12;
                            }
                            DisplayCounterRunMessage(qCount, topOption, "Delivered", false, false);
                            DisplayCounterThemeMessage(qCount, topTotal, "Delivered", false, false);

                            if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                            {
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/4 " + gc.nameDB.GetName("Delivered", "Interface") + "</color>";
                            }
                            else
                            {
                                questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/4 " + gc.nameDB.GetName("Delivered", "Interface");
                            }
                            break;
                        // Single-target quest with the 255 handling and a zero-total check. It
                        // names one agent from the "Agent" category with the "CannibalEat" verb.
                        case "Cannibal":
                            if (qTotal == 255)
                            {
                                DisplayRunFail();
                                DisplayThemeFail();
                                questDescription.text += "<color=red>" + gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("OutOfOptions", "Interface") + "</color>";
                            }
                            else
                            {
                                DisplayBasicRunMessage();
                                DisplayBasicThemeMessage();

                                if (qTotal == 0)
                                {
                                    questDescription.text += "<color=lime>" + gc.nameDB.GetName("FloorClear2", "Interface") + "</color>";
                                }
                                else if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                                {
                                    questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("CannibalEat", "Interface") + " " + gc.nameDB.GetName(agent.oma.bigQuestTarget1, "Agent") + "</color>";
                                }
                                else
                                {
                                    // Pending form: the target name is in yellow and a trailing
                                    // space follows its closing tag.
                                    questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("CannibalEat", "Interface") + " <color=yellow>" + gc.nameDB.GetName(agent.oma.bigQuestTarget1, "Agent") + "</color> ";
                                }
                            }
                            break;
                        // Item quest with the 255 handling. The target name comes from the "Item"
                        // category and is paired with the "Sell" verb.
                        case "Shopkeeper":
                            if (qTotal == 255)
                            {
                                DisplayRunFail();
                                DisplayThemeFail();
                                questDescription.text += "<color=red>" + gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("OutOfOptions", "Interface") + "</color>";
                            }
                            else
                            {
                                DisplayBasicRunMessage();
                                DisplayBasicThemeMessage();

                                // No zero-total test here, so an empty target only matters once
                                // the completion check has failed.
                                if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                                {
                                    questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("Sell", "Interface") + " " + gc.nameDB.GetName(agent.oma.bigQuestTarget1, "Item") + "</color>";
                                }
                                else if (agent.oma.bigQuestTarget1 == "")
                                {
                                    questDescription.text += "<color=red>" + gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("OutOfOptions", "Interface") + "</color>";
                                }
                                else
                                {
                                    questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("Sell", "Interface") + " <color=yellow>" + gc.nameDB.GetName(agent.oma.bigQuestTarget1, "Item") + "</color> ";
                                }
                            }

                            break;
                        // Count quest with the "Neutralized" label, the same as the Gangbanger
                        // case.
                        case "Assassin":
                            DisplayBasicRunMessage();
                            DisplayBasicThemeMessage();

                            if (qTotal == 0)
                            {
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("FloorClear2", "Interface") + "</color>";
                            }
                            else if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                            {
                                questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("Neutralized", "Interface") + "</color>";
                            }
                            else
                            {
                                questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": " + qCount.ToString() + "/" + qTotal.ToString() + " " + gc.nameDB.GetName("Neutralized", "Interface");
                            }
                            break;
                        // Two-target quest with the 255 handling: an agent from the "Agent"
                        // category and a status effect from the "StatusEffect" category.
                        case "Scientist":
                            if (qTotal == 255)
                            {
                                DisplayRunFail();
                                DisplayThemeFail();
                                questDescription.text += "<color=red>" + gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("OutOfOptions", "Interface") + "</color>";
                            }
                            else
                            {
                                DisplayBasicRunMessage();
                                DisplayBasicThemeMessage();

                                if (qTotal == 0)
                                {
                                    questDescription.text += "<color=lime>" + gc.nameDB.GetName("FloorClear2", "Interface") + "</color>";
                                }
                                else if (gc.quests.CheckIfBigQuestCompleteFloor(agent))
                                {
                                    questDescription.text += "<color=lime>" + gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("Research", "Interface") + " " + gc.nameDB.GetName(agent.oma.bigQuestTarget1, "Agent") + " " + gc.nameDB.GetName("InfectedWith", "Interface") + " " + gc.nameDB.GetName(agent.oma.bigQuestTarget2, "StatusEffect") + "</color>";
                                }
                                else if (agent.oma.bigQuestTarget1 == "")
                                {
                                    questDescription.text += "<color=red>" + gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("OutOfOptions", "Interface") + "</color>";
                                }
                                else
                                {
                                    // Pending form highlights both targets in yellow, for example
                                    // "Floor: Research <agent> InfectedWith <effect>" with
                                    // localized words.
                                    questDescription.text += gc.nameDB.GetName("Floor", "Interface") + ": " + gc.nameDB.GetName("Research", "Interface") + " <color=yellow>" + gc.nameDB.GetName(agent.oma.bigQuestTarget1, "Agent") + "</color> " + gc.nameDB.GetName("InfectedWith", "Interface") + " <color=yellow>" + gc.nameDB.GetName(agent.oma.bigQuestTarget2, "StatusEffect") + "</color>";
                                }
                            }
                            break;
                        // Any quest name without a case clears both texts and shows the empty
                        // title object, so no stale flavour text or run lines remain.
                        default:
                            // This is the only path that turns the title object back on after it
                            // was hidden above.
                            questTitle.gameObject.SetActive(true);
                            questTitle.text = "";
                            questDescription.text = "";
                            // The log line joins the agent object and its quest name to help
                            // identify which quest has no display branch.
                            UnityEngine.Debug.Log("ComingSoon? " + agent + " - " + agent.bigQuest);
                            break;
                    }
                }
                catch
                {
                    // The exception itself is not logged, only this fixed message.
                    UnityEngine.Debug.LogError("Error getting BigQuest info");
                }
            }
        }
    }

    /// <summary>
    /// Appends a red run line for a failed run. It shows the stored game status when that is
    /// "QuestWaitForNextGame" or "QuestStartFromBeginning", and "QuestFailed" otherwise. Unlike the
    /// basic helper it does not check endlessMode.
    /// </summary>
    public void DisplayRunFail()
    {
        // bigQuestStatusGame is read with index isPlayer - 1, so player 1 reads slot 0. A player
        // number of 0 would give index -1 and throw; inside GetQuestInfo that is caught by its try
        // block.
        if (gc.sessionData.bigQuestStatusGame[agent.isPlayer - 1] == "QuestWaitForNextGame" || gc.sessionData.bigQuestStatusGame[agent.isPlayer - 1] == "QuestStartFromBeginning")
        {
            questDescription.text += "<color=red>" + gc.nameDB.GetName("CurrentRun", "Interface") + ": " + gc.nameDB.GetName(gc.sessionData.bigQuestStatusGame[agent.isPlayer - 1], "Interface") + "\n</color>";
        }
        else
        {
            questDescription.text += "<color=red>" + gc.nameDB.GetName("CurrentRun", "Interface") + ": " + gc.nameDB.GetName("QuestFailed", "Interface") + "\n</color>";
        }
    }

    /// <summary>
    /// Appends a red area line for a failed area: the stored theme status when it is
    /// "QuestWaitForNextArea", otherwise the "QuestFailed" label.
    /// </summary>
    public void DisplayThemeFail()
    {
        if (gc.sessionData.bigQuestStatusTheme[agent.isPlayer - 1] == "QuestWaitForNextArea")
        {
            // The stored status string is itself the name key, so "QuestWaitForNextArea" is looked
            // up in the "Interface" category.
            questDescription.text += "<color=red>" + GetLevelName() + ": " + gc.nameDB.GetName(gc.sessionData.bigQuestStatusTheme[agent.isPlayer - 1], "Interface") + "\n</color>";
        }
        else
        {
            questDescription.text += "<color=red>" + GetLevelName() + ": " + gc.nameDB.GetName("QuestFailed", "Interface") + "\n</color>";
        }
    }

    /// <summary>
    /// Appends the run line for the simpler quests. Outside endless mode it picks, in order:
    /// completed, a stored failure or wait status, a 255 total, or the stored status shown plainly.
    /// </summary>
    public void DisplayBasicRunMessage()
    {
        // In endless mode nothing is appended, so the area line comes directly after the flavour
        // text.
        if (!endlessMode)
        {
            // A completed run is checked first, so it wins over any stored failure status.
            if (gc.quests.CheckIfBigQuestCompleteRun(agent))
            {
                questDescription.text += "<color=lime>" + gc.nameDB.GetName("CurrentRun", "Interface") + ": " + gc.nameDB.GetName("QuestCompleted", "Interface") + "\n</color>";
            }
            else if (gc.sessionData.bigQuestStatusGame[agent.isPlayer - 1] == "QuestFailed" || gc.sessionData.bigQuestStatusGame[agent.isPlayer - 1] == "QuestWaitForNextGame" || gc.sessionData.bigQuestStatusGame[agent.isPlayer - 1] == "QuestStartFromBeginning")
            {
                // The stored status is shown as its own localized label, for example the
                // "QuestFailed" entry.
                questDescription.text += "<color=red>" + gc.nameDB.GetName("CurrentRun", "Interface") + ": " + gc.nameDB.GetName(gc.sessionData.bigQuestStatusGame[agent.isPlayer - 1], "Interface") + "\n</color>";
            }
            else if (agent.oma.bigQuestObjectCountTotal == 255)
            {
                // A 255 total marks the run as failed even if the stored status string says
                // otherwise.
                questDescription.text += "<color=red>" + gc.nameDB.GetName("CurrentRun", "Interface") + ": " + gc.nameDB.GetName("QuestFailed", "Interface") + "\n</color>";
            }
            else
            {
                // Normal progress prints the stored status label without colour, ending with a
                // newline for the next line.
                questDescription.text += gc.nameDB.GetName("CurrentRun", "Interface") + ": " + gc.nameDB.GetName(gc.sessionData.bigQuestStatusGame[agent.isPlayer - 1], "Interface") + "\n";
            }
        }
    }

    /// <summary>
    /// Area version of the basic run line. It checks area completion, then a stored failure or wait
    /// status, then a 255 total, and falls back to the stored status; it has no endless-mode guard.
    /// </summary>
    public void DisplayBasicThemeMessage()
    {
        if (gc.quests.CheckIfBigQuestCompleteTheme(agent))
        {
            questDescription.text += "<color=lime>" + GetLevelName() + ": " + gc.nameDB.GetName("QuestCompleted", "Interface") + "\n</color>";
        }
        else if (gc.sessionData.bigQuestStatusTheme[agent.isPlayer - 1] == "QuestFailed" || gc.sessionData.bigQuestStatusTheme[agent.isPlayer - 1] == "QuestWaitForNextArea")
        {
            // Only "QuestFailed" and "QuestWaitForNextArea" are shown in red; any other stored
            // status falls through to the later checks.
            questDescription.text += "<color=red>" + GetLevelName() + ": " + gc.nameDB.GetName(gc.sessionData.bigQuestStatusTheme[agent.isPlayer - 1], "Interface") + "\n</color>";
        }
        else if (agent.oma.bigQuestObjectCountTotal == 255)
        {
            questDescription.text += "<color=red>" + GetLevelName() + ": " + gc.nameDB.GetName("QuestFailed", "Interface") + "\n</color>";
        }
        else
        {
            // The prefix is the current area name from GetLevelName, so the line reads "<area>:
            // <status>".
            questDescription.text += GetLevelName() + ": " + gc.nameDB.GetName(gc.sessionData.bigQuestStatusTheme[agent.isPlayer - 1], "Interface") + "\n";
        }


    }


    /// <summary>
    /// Run line for a quest judged without floor progress. It calls CheckIfBigQuestCompleteRun with
    /// and without the extra true argument and shows completed, in progress or failed.
    /// </summary>
    public void DisplayBasicRunMessageIgnoreFloor()
    {
        if (!endlessMode)
        {
            // The one-argument check is tried first; if it fails, the two-argument form decides
            // between in progress and failed.
            if (gc.quests.CheckIfBigQuestCompleteRun(agent))
            {
                questDescription.text += "<color=lime>" + gc.nameDB.GetName("CurrentRun", "Interface") + ": " + gc.nameDB.GetName("QuestCompleted", "Interface") + "</color>\n";
            }
            else if (gc.quests.CheckIfBigQuestCompleteRun(agent, true))
            {
                questDescription.text += gc.nameDB.GetName("CurrentRun", "Interface") + ": " + gc.nameDB.GetName("QuestInProgress", "Interface") + "\n";
            }
            else
            {
                questDescription.text += "<color=red>" + gc.nameDB.GetName("CurrentRun", "Interface") + ": " + gc.nameDB.GetName("QuestFailed", "Interface") + "\n</color>";
            }
        }
    }

    /// <summary>
    /// Area-line counterpart used with the run line above. It uses the same two run-completion
    /// checks but prefixes the area name and has no endless-mode guard.
    /// </summary>
    public void DisplayBasicThemeMessageIgnoreFloor()
    {
        // The lime, plain and red outcomes here come from the run checks, not from
        // CheckIfBigQuestCompleteTheme.
        if (gc.quests.CheckIfBigQuestCompleteRun(agent))
        {
            questDescription.text += "<color=lime>" + GetLevelName() + ": " + gc.nameDB.GetName("QuestCompleted", "Interface") + "</color>\n";
        }
        else if (gc.quests.CheckIfBigQuestCompleteRun(agent, true))
        {
            questDescription.text += GetLevelName() + ": " + gc.nameDB.GetName("QuestInProgress", "Interface") + "\n";
        }
        else
        {
            questDescription.text += "<color=red>" + GetLevelName() + ": " + gc.nameDB.GetName("QuestFailed", "Interface") + "\n</color>";
        }
    }


    /// <summary>
    /// Appends a run progress line of the form "stored + current / target" and a label. objectCount
    /// is this floor's count, myTotal the run target and pointsType the label key. The two flags
    /// control red colouring and whether a wait status replaces the numbers.
    /// </summary>
    public void DisplayCounterRunMessage(int objectCount, int myTotal, string pointsType, bool useRed, bool useWaitForNextGame)
    {
        if (!endlessMode)
        {
            if (gc.quests.CheckIfBigQuestCompleteRun(agent))
            {

                // The run figure adds the stored game count to this floor's count. With 40 stored
                // and 5 now and a target of 150, it reads "45/150" plus the label, in lime.
                questDescription.text += "<color=lime>" + gc.nameDB.GetName("CurrentRun", "Interface") + ": " + (gc.sessionData.bigQuestCountGame[agent.isPlayer - 1] + objectCount).ToString() + "/" + myTotal.ToString() + " " + gc.nameDB.GetName(pointsType, "Interface") + "</color>\n";

            }
            else
            {
                // When useRed is false the line is uncoloured even if the run is not complete.
                if (useRed)
                {
                    if (useWaitForNextGame)
                    {
                        // When both flags are set, a wait or restart status replaces the numbers
                        // with the status label in red.
                        if (gc.sessionData.bigQuestStatusGame[agent.isPlayer - 1] == "QuestWaitForNextGame" || gc.sessionData.bigQuestStatusGame[agent.isPlayer - 1] == "QuestStartFromBeginning")
                        {
                            questDescription.text += "<color=red>" + gc.nameDB.GetName("CurrentRun", "Interface") + ": " + gc.nameDB.GetName(gc.sessionData.bigQuestStatusGame[agent.isPlayer - 1], "Interface") + "\n</color>";
                        }
                        else
                        {
                            questDescription.text += "<color=red>" + gc.nameDB.GetName("CurrentRun", "Interface") + ": " + (gc.sessionData.bigQuestCountGame[agent.isPlayer - 1] + objectCount).ToString() + "/" + myTotal.ToString() + " " + gc.nameDB.GetName(pointsType, "Interface") + "</color>\n";
                        }
                    }
                    else
                    {
                        questDescription.text += "<color=red>" + gc.nameDB.GetName("CurrentRun", "Interface") + ": " + (gc.sessionData.bigQuestCountGame[agent.isPlayer - 1] + objectCount).ToString() + "/" + myTotal.ToString() + " " + gc.nameDB.GetName(pointsType, "Interface") + "</color>\n";

                    }
                }
                else
                {
                    // Plain progress, for example "12/150" plus the points label, followed by a
                    // newline.
                    questDescription.text += gc.nameDB.GetName("CurrentRun", "Interface") + ": " + (gc.sessionData.bigQuestCountGame[agent.isPlayer - 1] + objectCount).ToString() + "/" + myTotal.ToString() + " " + gc.nameDB.GetName(pointsType, "Interface") + "\n";

                }
            }
        }
    }

    /// <summary>
    /// Area version of the counter line. It adds bigQuestCountTheme for the player to objectCount
    /// and compares the sum with the area target; it has no endless-mode guard.
    /// </summary>
    public void DisplayCounterThemeMessage(int objectCount, int myTotal, string pointsType, bool useRed, bool useWaitForNextTheme)
    {
        if (gc.quests.CheckIfBigQuestCompleteTheme(agent))
        {
            // Example: 12 stored for the area and 5 on this floor with a target of 30 gives
            // "17/30" plus the label, in lime.
            questDescription.text += "<color=lime>" + GetLevelName() + ": " + (gc.sessionData.bigQuestCountTheme[agent.isPlayer - 1] + objectCount).ToString() + "/" + myTotal.ToString() + " " + gc.nameDB.GetName(pointsType, "Interface") + "</color>\n";
        }
        else
        {
            if (useRed)
            {
                if (useWaitForNextTheme)
                {
                    // Only "QuestWaitForNextArea" replaces the numbers; other stored statuses
                    // still show the red count.
                    if (gc.sessionData.bigQuestStatusTheme[agent.isPlayer - 1] == "QuestWaitForNextArea")
                    {
                        questDescription.text += "<color=red>" + GetLevelName() + ": " + gc.nameDB.GetName("QuestWaitForNextArea", "Interface") + "\n</color>";
                    }
                    else
                    {
                        questDescription.text += "<color=red>" + GetLevelName() + ": " + (gc.sessionData.bigQuestCountTheme[agent.isPlayer - 1] + objectCount).ToString() + "/" + myTotal.ToString() + " " + gc.nameDB.GetName(pointsType, "Interface") + "</color>\n";
                    }
                }
                else
                {
                    questDescription.text += "<color=red>" + GetLevelName() + ": " + (gc.sessionData.bigQuestCountTheme[agent.isPlayer - 1] + objectCount).ToString() + "/" + myTotal.ToString() + " " + gc.nameDB.GetName(pointsType, "Interface") + "</color>\n";
                }
            }
            else
            {
                questDescription.text += GetLevelName() + ": " + (gc.sessionData.bigQuestCountTheme[agent.isPlayer - 1] + objectCount).ToString() + "/" + myTotal.ToString() + " " + gc.nameDB.GetName(pointsType, "Interface") + "\n";

            }
        }
    }

    /// <summary>
    /// Dollar form of the run counter line. It has the same branch structure and flags, with "$"
    /// before both numbers and no label.
    /// </summary>
    public void DisplayDollarRunMessage(int objectCount, int myTotal, bool useRed, bool useWaitForNextGame)
    {
        if (!endlessMode)
        {
            if (gc.quests.CheckIfBigQuestCompleteRun(agent))
            {

                // Example: $300 stored plus $20 on this floor with a target of $750 gives
                // "$320/$750" in lime.
                questDescription.text += "<color=lime>" + gc.nameDB.GetName("CurrentRun", "Interface") + ": $" + (gc.sessionData.bigQuestCountGame[agent.isPlayer - 1] + objectCount).ToString() + "/$" + myTotal.ToString() + "</color>\n";
            }
            else
            {
                if (useRed)
                {
                    if (useWaitForNextGame)
                    {
                        // With both flags set, a wait or restart status prints its label in place
                        // of the dollar figures.
                        if (gc.sessionData.bigQuestStatusGame[agent.isPlayer - 1] == "QuestWaitForNextGame" || gc.sessionData.bigQuestStatusGame[agent.isPlayer - 1] == "QuestStartFromBeginning")
                        {
                            questDescription.text += "<color=red>" + gc.nameDB.GetName("CurrentRun", "Interface") + ": " + gc.nameDB.GetName(gc.sessionData.bigQuestStatusGame[agent.isPlayer - 1], "Interface") + "\n</color>";
                        }
                        else
                        {
                            questDescription.text += "<color=red>" + gc.nameDB.GetName("CurrentRun", "Interface") + ": $" + (gc.sessionData.bigQuestCountGame[agent.isPlayer - 1] + objectCount).ToString() + "/$" + myTotal.ToString() + "</color>\n";
                        }

                    }
                    else
                    {
                        questDescription.text += "<color=red>" + gc.nameDB.GetName("CurrentRun", "Interface") + ": $" + (gc.sessionData.bigQuestCountGame[agent.isPlayer - 1] + objectCount).ToString() + "/$" + myTotal.ToString() + "</color>\n";

                    }
                }
                else
                {
                    questDescription.text += gc.nameDB.GetName("CurrentRun", "Interface") + ": $" + (gc.sessionData.bigQuestCountGame[agent.isPlayer - 1] + objectCount).ToString() + "/$" + myTotal.ToString() + "\n";

                }
            }
        }
    }

    /// <summary>
    /// Dollar form of the area counter line. It adds the area money count to this floor's amount,
    /// and "QuestWaitForNextArea" can replace the figures when both flags are set.
    /// </summary>
    public void DisplayDollarThemeMessage(int objectCount, int myTotal, bool useRed, bool useWaitForNextTheme)
    {
        if (gc.quests.CheckIfBigQuestCompleteTheme(agent))
        {
            questDescription.text += "<color=lime>" + GetLevelName() + ": $" + (gc.sessionData.bigQuestCountTheme[agent.isPlayer - 1] + objectCount).ToString() + "/$" + myTotal.ToString() + "</color>\n";
        }
        else
        {
            if (useRed)
            {
                if (useWaitForNextTheme)
                {
                    // The wait-status check applies only when useRed and useWaitForNextTheme are
                    // both true; otherwise the dollar figures are always shown.
                    if (gc.sessionData.bigQuestStatusTheme[agent.isPlayer - 1] == "QuestWaitForNextArea")
                    {
                        questDescription.text += "<color=red>" + GetLevelName() + ": " + gc.nameDB.GetName("QuestWaitForNextArea", "Interface") + "\n</color>";
                    }
                    else
                    {
                        questDescription.text += "<color=red>" + GetLevelName() + ": $" + (gc.sessionData.bigQuestCountTheme[agent.isPlayer - 1] + objectCount).ToString() + "/$" + myTotal.ToString() + "</color>\n";
                    }
                }
                else
                {
                    questDescription.text += "<color=red>" + GetLevelName() + ": $" + (gc.sessionData.bigQuestCountTheme[agent.isPlayer - 1] + objectCount).ToString() + "/$" + myTotal.ToString() + "</color>\n";
                }
            }
            else
            {
                questDescription.text += GetLevelName() + ": $" + (gc.sessionData.bigQuestCountTheme[agent.isPlayer - 1] + objectCount).ToString() + "/$" + myTotal.ToString() + "\n";

            }
        }

    }

    // Update is called once per frame
    void Update()
    {

    }


}
