/*
 * Moves a controller highlight through two menus: a grid of four quest slots and a vertical list
 * of object buttons. QuestButtonSelect takes the current selection's own name and its parent
 * slot's name, plus a compass letter, and looks up the neighbour to move to. It checks activeSelf
 * on optional targets and then shows or hides that entry's tooltip. KeyboardNav handles N/S steps
 * through the object buttons, blocked while any player's quest sheet or the quest notification is
 * open. It shares curSelected with QuestButtonSelect, and its alreadyPressing flags make a stick
 * held before the buttons opened be released first.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class MainGUI : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {
    /// <summary>
    /// Expects myDir to be "N", "S", "E" or "W"; any other string, or a direction with no case for
    /// the current entry, leaves curSelected unchanged, though the tooltip step at the end still
    /// runs. The layout this table encodes is: slots 1 to 3 stacked top to bottom in one column,
    /// and slot 4 alone to their east. Each slot has two instruction items side by side above two
    /// rewards side by side.
    /// </summary>
    public void QuestButtonSelect(string myDir) {
        string text = curSelected.transform.parent.name;
        // GameObject.Find only returns active objects and returns null when nothing matches, so
        // all four slot objects must exist and be active whenever this runs, or the .transform
        // access throws.
        Transform transform = GameObject.Find("QuestSlot1").transform;
        Transform transform2 = GameObject.Find("QuestSlot2").transform;
        Transform transform3 = GameObject.Find("QuestSlot3").transform;
        Transform transform4 = GameObject.Find("QuestSlot4").transform;
        string name = curSelected.name;
        // Every branch below reads child entries through Transform.Find, which also returns
        // inactive children. The activeSelf checks are what keep the highlight off hidden second
        // items and second rewards; unchecked targets are assumed always shown.
        switch (text) {
            // Slot 1 is the top of the left column, so no entry here handles N. Its first
            // instruction item and first reward also have no W case, so those moves do nothing.
            case "QuestSlot1":
                switch (name) {
                    case "QuestInstructionItem1":
                        switch (myDir) {
                            // S from the first instruction item drops straight to the first reward
                            // below it in the same slot.
                            case "S":
                                curSelected = transform.Find("QuestReward1").GetComponent<Selectable>();
                                break;
                            // E prefers the neighbour in the same row and otherwise jumps across
                            // to slot 4's first instruction item; if both are hidden the selection
                            // stays put.
                            case "E":
                                if (transform.Find("QuestInstructionItem2").gameObject.activeSelf) {
                                    curSelected = transform.Find("QuestInstructionItem2").GetComponent<Selectable>();
                                }
                                else if (transform4.Find("QuestInstructionItem1").gameObject.activeSelf) {
                                    curSelected = transform4.Find("QuestInstructionItem1").GetComponent<Selectable>();
                                }
                                break;
                        }
                        break;
                    case "QuestInstructionItem2":
                        switch (myDir) {
                            // Down from the second instruction item falls back to the first reward
                            // when the second reward is hidden. For example, with one reward
                            // shown, S from QuestInstructionItem2 lands on QuestReward1.
                            case "S":
                                if (transform.Find("QuestReward2").gameObject.activeSelf) {
                                    curSelected = transform.Find("QuestReward2").GetComponent<Selectable>();
                                }
                                else {
                                    curSelected = transform.Find("QuestReward1").GetComponent<Selectable>();
                                }
                                break;
                            case "E":
                                if (transform4.Find("QuestInstructionItem1").gameObject.activeSelf) {
                                    curSelected = transform4.Find("QuestInstructionItem1").GetComponent<Selectable>();
                                }
                                break;
                            case "W":
                                curSelected = transform.Find("QuestInstructionItem1").GetComponent<Selectable>();
                                break;
                        }
                        break;
                    // The reward row is the bottom of the slot, so S leaves slot 1 for slot 2's
                    // first instruction item.
                    case "QuestReward1":
                        switch (myDir) {
                            case "N":
                                curSelected = transform.Find("QuestInstructionItem1").GetComponent<Selectable>();
                                break;
                            case "S":
                                curSelected = transform2.Find("QuestInstructionItem1").GetComponent<Selectable>();
                                break;
                            // Same two-step preference as the instruction row: QuestReward2 if
                            // shown, otherwise slot 4's QuestInstructionItem1, otherwise no move.
                            case "E":
                                if (transform.Find("QuestReward2").gameObject.activeSelf) {
                                    curSelected = transform.Find("QuestReward2").GetComponent<Selectable>();
                                }
                                else if (transform4.Find("QuestInstructionItem1").gameObject.activeSelf) {
                                    curSelected = transform4.Find("QuestInstructionItem1").GetComponent<Selectable>();
                                }
                                break;
                        }
                        break;
                    case "QuestReward2":
                        switch (myDir) {
                            case "N":
                                if (transform.Find("QuestInstructionItem2").gameObject.activeSelf) {
                                    curSelected = transform.Find("QuestInstructionItem2").GetComponent<Selectable>();
                                }
                                break;
                            // Crossing into slot 2's row prefers the entry in the same column and
                            // falls back to column one when the second instruction item there is
                            // hidden.
                            case "S":
                                if (transform2.Find("QuestInstructionItem2").gameObject.activeSelf) {
                                    curSelected = transform2.Find("QuestInstructionItem2").GetComponent<Selectable>();
                                }
                                else {
                                    curSelected = transform2.Find("QuestInstructionItem1").GetComponent<Selectable>();
                                }
                                break;
                            case "E":
                                if (transform4.Find("QuestInstructionItem1").gameObject.activeSelf) {
                                    curSelected = transform4.Find("QuestInstructionItem1").GetComponent<Selectable>();
                                }
                                break;
                            case "W":
                                curSelected = transform.Find("QuestReward1").GetComponent<Selectable>();
                                break;
                        }
                        break;
                    // FakeSlot exists only under QuestSlot1; any of the four directions sends the
                    // highlight to slot 1's first instruction item. This gives a placeholder
                    // selection a way into the grid.
                    case "FakeSlot":
                        if (myDir == "N" || myDir == "S" || myDir == "E" || myDir == "W") {
                            curSelected = transform.Find("QuestInstructionItem1").GetComponent<Selectable>();
                        }
                        break;
                }
                break;
            // Slot 2 is the middle of the left column: N returns to slot 1's reward row and S goes
            // on to slot 3. Otherwise its moves mirror slot 1.
            case "QuestSlot2":
                switch (name) {
                    // N from the first instruction item goes up to slot 1's first reward, the
                    // entry directly above it.
                    case "QuestInstructionItem1":
                        switch (myDir) {
                            case "N":
                                curSelected = transform.Find("QuestReward1").GetComponent<Selectable>();
                                break;
                            case "S":
                                curSelected = transform2.Find("QuestReward1").GetComponent<Selectable>();
                                break;
                            case "E":
                                if (transform2.Find("QuestInstructionItem2").gameObject.activeSelf) {
                                    curSelected = transform2.Find("QuestInstructionItem2").GetComponent<Selectable>();
                                }
                                else if (transform4.Find("QuestInstructionItem1").gameObject.activeSelf) {
                                    curSelected = transform4.Find("QuestInstructionItem1").GetComponent<Selectable>();
                                }
                                break;
                        }
                        break;
                    case "QuestInstructionItem2":
                        switch (myDir) {
                            // Moving up into slot 1's reward row keeps the column when
                            // QuestReward2 is shown, else it falls back to QuestReward1.
                            case "N":
                                if (transform.Find("QuestReward2").gameObject.activeSelf) {
                                    curSelected = transform.Find("QuestReward2").GetComponent<Selectable>();
                                }
                                else {
                                    curSelected = transform.Find("QuestReward1").GetComponent<Selectable>();
                                }
                                break;
                            case "S":
                                if (transform2.Find("QuestReward2").gameObject.activeSelf) {
                                    curSelected = transform2.Find("QuestReward2").GetComponent<Selectable>();
                                }
                                else {
                                    curSelected = transform2.Find("QuestReward1").GetComponent<Selectable>();
                                }
                                break;
                            case "E":
                                if (transform4.Find("QuestInstructionItem1").gameObject.activeSelf) {
                                    curSelected = transform4.Find("QuestInstructionItem1").GetComponent<Selectable>();
                                }
                                break;
                            case "W":
                                curSelected = transform2.Find("QuestInstructionItem1").GetComponent<Selectable>();
                                break;
                        }
                        break;
                    case "QuestReward1":
                        switch (myDir) {
                            case "N":
                                curSelected = transform2.Find("QuestInstructionItem1").GetComponent<Selectable>();
                                break;
                            // S from the bottom row of slot 2 enters slot 3 at its first
                            // instruction item.
                            case "S":
                                curSelected = transform3.Find("QuestInstructionItem1").GetComponent<Selectable>();
                                break;
                            case "E":
                                if (transform2.Find("QuestReward2").gameObject.activeSelf) {
                                    curSelected = transform2.Find("QuestReward2").GetComponent<Selectable>();
                                }
                                else if (transform4.Find("QuestInstructionItem1").gameObject.activeSelf) {
                                    curSelected = transform4.Find("QuestInstructionItem1").GetComponent<Selectable>();
                                }
                                break;
                        }
                        break;
                    case "QuestReward2":
                        switch (myDir) {
                            case "N":
                                if (transform2.Find("QuestInstructionItem2").gameObject.activeSelf) {
                                    curSelected = transform2.Find("QuestInstructionItem2").GetComponent<Selectable>();
                                }
                                else {
                                    curSelected = transform2.Find("QuestInstructionItem1").GetComponent<Selectable>();
                                }
                                break;
                            // Prefers slot 3's second instruction item, directly below, and falls
                            // back to its first when that one is hidden.
                            case "S":
                                if (transform3.Find("QuestInstructionItem2").gameObject.activeSelf) {
                                    curSelected = transform3.Find("QuestInstructionItem2").GetComponent<Selectable>();
                                }
                                else {
                                    curSelected = transform3.Find("QuestInstructionItem1").GetComponent<Selectable>();
                                }
                                break;
                            case "E":
                                if (transform4.Find("QuestInstructionItem1").gameObject.activeSelf) {
                                    curSelected = transform4.Find("QuestInstructionItem1").GetComponent<Selectable>();
                                }
                                break;
                            case "W":
                                curSelected = transform2.Find("QuestReward1").GetComponent<Selectable>();
                                break;
                        }
                        break;
                }
                break;
            // Slot 3 is the bottom of the left column, so its reward entries have no S case and
            // pressing down there leaves the selection where it is.
            case "QuestSlot3":
                switch (name) {
                    case "QuestInstructionItem1":
                        switch (myDir) {
                            case "N":
                                curSelected = transform2.Find("QuestReward1").GetComponent<Selectable>();
                                break;
                            case "S":
                                curSelected = transform3.Find("QuestReward1").GetComponent<Selectable>();
                                break;
                            case "E":
                                if (transform3.Find("QuestInstructionItem2").gameObject.activeSelf) {
                                    curSelected = transform3.Find("QuestInstructionItem2").GetComponent<Selectable>();
                                }
                                else if (transform4.Find("QuestInstructionItem1").gameObject.activeSelf) {
                                    curSelected = transform4.Find("QuestInstructionItem1").GetComponent<Selectable>();
                                }
                                break;
                        }
                        break;
                    case "QuestInstructionItem2":
                        switch (myDir) {
                            case "N":
                                if (transform2.Find("QuestReward2").gameObject.activeSelf) {
                                    curSelected = transform2.Find("QuestReward2").GetComponent<Selectable>();
                                }
                                else {
                                    curSelected = transform2.Find("QuestReward1").GetComponent<Selectable>();
                                }
                                break;
                            case "S":
                                if (transform3.Find("QuestReward2").gameObject.activeSelf) {
                                    curSelected = transform3.Find("QuestReward2").GetComponent<Selectable>();
                                }
                                else {
                                    curSelected = transform3.Find("QuestReward1").GetComponent<Selectable>();
                                }
                                break;
                            case "E":
                                if (transform4.Find("QuestInstructionItem1").gameObject.activeSelf) {
                                    curSelected = transform4.Find("QuestInstructionItem1").GetComponent<Selectable>();
                                }
                                break;
                            case "W":
                                curSelected = transform3.Find("QuestInstructionItem1").GetComponent<Selectable>();
                                break;
                        }
                        break;
                    // There is no S case here, since this is the last row of the left column.
                    case "QuestReward1":
                        switch (myDir) {
                            case "N":
                                curSelected = transform3.Find("QuestInstructionItem1").GetComponent<Selectable>();
                                break;
                            case "E":
                                if (transform3.Find("QuestReward2").gameObject.activeSelf) {
                                    curSelected = transform3.Find("QuestReward2").GetComponent<Selectable>();
                                }
                                else if (transform4.Find("QuestInstructionItem1").gameObject.activeSelf) {
                                    curSelected = transform4.Find("QuestInstructionItem1").GetComponent<Selectable>();
                                }
                                break;
                        }
                        break;
                    case "QuestReward2":
                        switch (myDir) {
                            case "N":
                                if (transform3.Find("QuestInstructionItem2").gameObject.activeSelf) {
                                    curSelected = transform3.Find("QuestInstructionItem2").GetComponent<Selectable>();
                                }
                                else {
                                    curSelected = transform3.Find("QuestInstructionItem1").GetComponent<Selectable>();
                                }
                                break;
                            case "E":
                                if (transform4.Find("QuestInstructionItem1").gameObject.activeSelf) {
                                    curSelected = transform4.Find("QuestInstructionItem1").GetComponent<Selectable>();
                                }
                                break;
                            case "W":
                                curSelected = transform3.Find("QuestReward1").GetComponent<Selectable>();
                                break;
                        }
                        break;
                }
                break;
            // Slot 4 is the right-hand column; no entry in it handles E, and its top row has no N
            // case.
            case "QuestSlot4":
                switch (name) {
                    case "QuestInstructionItem1":
                        switch (myDir) {
                            case "S":
                                curSelected = transform4.Find("QuestReward1").GetComponent<Selectable>();
                                break;
                            case "E":
                                if (transform4.Find("QuestInstructionItem2").gameObject.activeSelf) {
                                    curSelected = transform4.Find("QuestInstructionItem2").GetComponent<Selectable>();
                                }
                                break;
                            case "W":
                                curSelected = transform.Find("QuestInstructionItem1").GetComponent<Selectable>();
                                break;
                        }
                        break;
                    case "QuestInstructionItem2":
                        switch (myDir) {
                            case "S":
                                // The same fallback as in the left column: QuestReward2 when
                                // shown, otherwise QuestReward1.
                                if (transform4.Find("QuestReward2").gameObject.activeSelf) {
                                    curSelected = transform4.Find("QuestReward2").GetComponent<Selectable>();
                                }
                                else {
                                    curSelected = transform4.Find("QuestReward1").GetComponent<Selectable>();
                                }
                                break;
                            case "W":
                                curSelected = transform4.Find("QuestInstructionItem1").GetComponent<Selectable>();
                                break;
                        }
                        break;
                    case "QuestReward1":
                        switch (myDir) {
                            case "N":
                                curSelected = transform4.Find("QuestInstructionItem1").GetComponent<Selectable>();
                                break;
                            case "E":
                                // This move into the second reward checks activeSelf as the
                                // other moves do, so the highlight stays off a hidden reward.
                                if (transform4.Find("QuestReward2").gameObject.activeSelf) {
                                    curSelected = transform4.Find("QuestReward2").GetComponent<Selectable>();
                                }
                                break;
                            case "W":
                                curSelected = transform.Find("QuestInstructionItem1").GetComponent<Selectable>();
                                break;
                        }
                        break;
                    case "QuestReward2":
                        switch (myDir) {
                            case "N":
                                if (transform4.Find("QuestInstructionItem2").gameObject.activeSelf) {
                                    curSelected = transform4.Find("QuestInstructionItem2").GetComponent<Selectable>();
                                }
                                else {
                                    curSelected = transform4.Find("QuestInstructionItem1").GetComponent<Selectable>();
                                }
                                break;
                            case "W":
                                curSelected = transform4.Find("QuestReward1").GetComponent<Selectable>();
                                break;
                        }
                        break;
                }
                break;
        }
        // The tooltip step runs even when no case matched, so it refreshes the tooltip of
        // whichever entry is still selected.
        InvSlot component = curSelected.GetComponent<InvSlot>();
        // ShowTooltip is called with Vector3.zero as its position argument. The early return skips
        // the hide call on success, so HideTooltip runs only when ShowTooltip throws.
        try {
            component.invInterface.ShowTooltip(Vector3.zero, component);
            return;
        }
        catch {
            component.invInterface.HideTooltip();
        }
    }
    /// <summary>
    /// Expected to be called repeatedly. Each call first handles movement using the flags left by
    /// the previous call, then updates alreadyPressing and alreadyPressing2 from the analog
    /// direction for the next call. Movement happens only while curSelected is non-null and the
    /// object buttons are open.
    /// </summary>
    public void KeyboardNav() {
        if (curSelected != null) {
            // flag becomes true if any active player's quest sheet is open, so one player's sheet
            // blocks object-button navigation here too.
            bool flag = false;
            if (this.gc.mainGUI.openedQuestSheet) {
                flag = true;
            }
            if (this.gc.coopMode || this.gc.fourPlayerMode) {
                if (this.gc.mainGUI2.openedQuestSheet) {
                    flag = true;
                }
            }
            if (this.gc.fourPlayerMode) {
                if (this.gc.mainGUI3.openedQuestSheet) {
                    flag = true;
                }
                if (this.gc.mainGUI4.openedQuestSheet) {
                    flag = true;
                }
            }
            // All five conditions must hold: the buttons are open, neither press flag is set, no
            // quest sheet is open, and questNotification is not active and enabled.
            if (dPadDir("N") && agent.worldSpaceGUI.openedObjectButtons && !alreadyPressing && !alreadyPressing2 && !flag && !questNotification.isActiveAndEnabled) {
                Selectable selectable = findSelectable("N");
                // The move sound plays only when findSelectable returns a different entry, so
                // pressing at the end of the list is silent. curSelected is still reassigned to
                // whatever findSelectable returned.
                if (curSelected != selectable) {
                    gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
                }
                curSelected = selectable;
            }
            // The S check is independent of the N check. If both dPadDir calls are true in the
            // same call, both moves run and the S result is the one kept.
            if (dPadDir("S") && agent.worldSpaceGUI.openedObjectButtons && !alreadyPressing && !alreadyPressing2 && !flag && !questNotification.isActiveAndEnabled) {
                Selectable selectable2 = findSelectable("S");
                if (curSelected != selectable2) {
                    gc.audioHandler.PlayMust(gc.playerAgent, "MenuMove");
                }
                curSelected = selectable2;
            }
        }
        if (alreadyPressing) {
            string analogNEWS = this.gc.playerControl.GetAnalogNEWS(agent.isPlayer);
            // Only N and S count as still pressing; an E or W reading, or any other value, counts
            // as released.
            if (analogNEWS == "N" || analogNEWS == "S") {
                alreadyPressing2 = true;
            } else {
                alreadyPressing = false;
                alreadyPressing2 = false;
            }
        }
        // While the object buttons are closed, alreadyPressing tracks whether the stick is
        // currently held N or S. This records a press that started before the buttons opened.
        if (!agent.worldSpaceGUI.openedObjectButtons) {
            string analogNEWS = this.gc.playerControl.GetAnalogNEWS(agent.isPlayer);
            if (analogNEWS == "N" || analogNEWS == "S") {
                alreadyPressing = true;
                return;
            }
            alreadyPressing = false;
            return;
        } else if (!alreadyPressing2) {
            alreadyPressing = false;
        }
    }
}
