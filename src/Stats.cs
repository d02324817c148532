/*
 * Tracks per-player run statistics: counters, flags and play time, held in arrays indexed by
 * Agent.isPlayer. RealStart allocates ten slots for each array. AddToStat is the single entry
 * point for updates; in multiplayer the server relays changes for remote agents by RPC, and
 * clients ignore changes to agents that aren't local. UpdateStats adds Time.deltaTime into whole
 * seconds plus a fractional remainder for each local player and for the level. EndStats is a
 * serializable record with the same fields as one player's slot, minus hostiled and the timers.
 */
using UnityEngine;

[System.Serializable]
public class EndStats
{
	public int killed;
	public int knockedOut;
	public int indirectlyKilled;
	public int innocentsKilled;
	public int angered;
	public int damageTaken;
	public float timeTaken;
	public bool gunsUsed;
	public bool meleeUsed;
	public int destruction;
	public int stoleItems;
	public int treasuresFound;
	public int moneyFound;
	public int moneySpent;
	public int itemsUsed;
}

public class Stats : MonoBehaviour
{
    GameController gc;
    /// <summary>
    /// Every array is indexed by Agent.isPlayer, which must be between 0 and 9 once RealStart has
    /// run.
    /// </summary>
    public int[] killed;
    public int[] knockedOut;
    public int[] indirectlyKilled;
    public int[] innocentsKilled;
    public int[] angered;
    public int[] hostiled;
    public int[] damageTaken;
    public float[] timeTaken;
    /// <summary>
    /// Whole seconds counted per player; timerIndividual holds the fraction. The latter is indexed
    /// by position in playerAgentList rather than by isPlayer.
    /// </summary>
    public float[] timeTakenSeconds;
    public float[] timerIndividual;
    public bool[] gunsUsed;
    public bool[] meleeUsed;
    public int[] destruction;
    public int[] stoleItems;
    public int[] treasuresFound;
    public int[] moneyFound;
    public int[] moneySpent;
    public int[] itemsUsed;
    public float timeTakenTotal;
    public float timeTakenTotalSeconds;
    public float timer;

    void Awake()
    {
        gc = GameController.gameController;
    }

    void Start()
    {
        RealStart();
    }

    /// <summary>
    /// Replaces every array with new zeroed ones and clears the totals; Start calls it once.
    /// </summary>
    public void RealStart()
    {
        killed = new int[10];
        knockedOut = new int[10];
        indirectlyKilled = new int[10];
        innocentsKilled = new int[10];
        angered = new int[10];
        hostiled = new int[10];
        damageTaken = new int[10];
        timeTaken = new float[10];
        timeTakenSeconds = new float[10];
        timerIndividual = new float[10];
        destruction = new int[10];
        stoleItems = new int[10];
        treasuresFound = new int[10];
        moneyFound = new int[10];
        moneySpent = new int[10];
        itemsUsed = new int[10];
        gunsUsed = new bool[10];
        meleeUsed = new bool[10];
        timeTakenTotal = 0;
        timeTakenTotalSeconds = 0;
        timer = 0;
    }

    /// <summary>
    /// The int overload passes valueType 0 and the bool overload passes 1, which chooses the RPC
    /// kind in the full overload.
    /// </summary>
    public void AddToStat(Agent myAgent, string statName, int numPoints)
    {
        AddToStat(myAgent, statName, numPoints, false, 0);
    }
    public void AddToStat(Agent myAgent, string statName, bool trueFalse)
    {
        AddToStat(myAgent, statName, 0, trueFalse, 1);
    }

    /// <summary>
    /// On the server, each Demolitionist player gets points directly. A client sends one command
    /// for its own player at the first match and then stops.
    /// </summary>
    public void AddDestructionQuestPoints()
    {
        for (int i = 0; i < gc.playerAgentList.Count; i++)
        {
            if (gc.playerAgentList[i].bigQuest == "Demolitionist")
            {
                if (gc.serverPlayer)
                {
                    gc.quests.AddBigQuestPoints(gc.playerAgentList[i], "Destruction");
                }
                else
                {
                    gc.playerAgent.objectMult.CallCmdAddBigQuestPoints("Destruction");
                    return;
                }
            }
        }
    }

    public void AddToStat(Agent myAgent, string statName, int numPoints, bool trueFalse, int valueType)
    {
        if (gc.multiplayerMode)
        {
            // The server relays the change for a remote agent and then still records it locally.
            if (gc.serverPlayer && !myAgent.localPlayer)
            {
                if (valueType == 0)
                {
                    myAgent.objectMult.CallRpcAddToStatInt(statName, numPoints);
                }
                else
                {
                    myAgent.objectMult.CallRpcAddToStatBool(statName, trueFalse);
                }
            }
            // A client records stats only for its local agent.
            if (!gc.serverPlayer && !myAgent.localPlayer)
            {
                return;
            }
        }

        switch (statName)
        {
            case "Killed":
                killed[myAgent.isPlayer] += numPoints;
                break;
            case "KnockedOut":
                knockedOut[myAgent.isPlayer] += numPoints;
                break;
            case "IndirectlyKilled":
                indirectlyKilled[myAgent.isPlayer] += numPoints;
                break;
            case "InnocentsKilled":
                innocentsKilled[myAgent.isPlayer] += numPoints;
                break;
            case "Angered":
                angered[myAgent.isPlayer] += numPoints;
                break;
            case "Hostiled":
                hostiled[myAgent.isPlayer] += numPoints;
                break;
            case "DamageTaken":
                damageTaken[myAgent.isPlayer] += numPoints;
                break;
            case "Destruction":
                destruction[myAgent.isPlayer] += numPoints;
                // Destruction and Destruction2 add to the same counter but award different
                // skill-point keys to agents with the DestructionXP trait.
                if (myAgent.statusEffects.hasTrait("DestructionXP"))
                {
                    myAgent.skillPoints.AddPoints("DestructionPoints");
                }
                break;
            case "Destruction2":
                destruction[myAgent.isPlayer] += numPoints;
                if (myAgent.statusEffects.hasTrait("DestructionXP"))
                {
                    myAgent.skillPoints.AddPoints("DestructionPoints2");
                }
                break;
            case "StoleItems":
                stoleItems[myAgent.isPlayer] += numPoints;
                break;
            case "TreasuresFound":
                treasuresFound[myAgent.isPlayer] += numPoints;
                break;
            case "MoneyFound":
                moneyFound[myAgent.isPlayer] += numPoints;
                break;
            case "MoneySpent":
                moneySpent[myAgent.isPlayer] += numPoints;
                break;
            case "ItemsUsed":
                itemsUsed[myAgent.isPlayer] += numPoints;
                break;
            case "GunsUsed":
                // Boolean stats are overwritten, not combined, so passing false clears a true
                // already recorded.
                gunsUsed[myAgent.isPlayer] = trueFalse;
                break;
            case "MeleeUsed":
                meleeUsed[myAgent.isPlayer] = trueFalse;
                break;
        }
    }
    public void UpdateStats()
    {
        bool isLocalPlayer = false;
        for (int i = 0; i < gc.playerAgentList.Count; i++)
        {
            // Counts only local players who are not stopped, and only after loadCompleteReally.
            if (!gc.playerAgentList[i].stopTime && gc.playerAgentList[i].localPlayer && gc.loadCompleteReally)
            {
                timerIndividual[i] += Time.deltaTime;
                // At most one second carries per call. Starting from 0.98 with a deltaTime of 0.05
                // gives 1.03, so one second is added and 0.03 remains in timerIndividual, and
                // timeTaken becomes seconds + 0.03.
                if (timerIndividual[i] > 1)
                {
                    timerIndividual[i] -= 1;
                    timeTakenSeconds[gc.playerAgentList[i].isPlayer]++;
                }
                timeTaken[gc.playerAgentList[i].isPlayer] = timeTakenSeconds[gc.playerAgentList[i].isPlayer] + timerIndividual[i];
                isLocalPlayer = true;
            }
        }
        // Runs once per call when any local player was counted, so several local players don't
        // make it run faster.
        if (isLocalPlayer)
        {
            timer += Time.deltaTime;
            if (timer > 1)
            {
                timer -= 1;
                timeTakenTotalSeconds += 1;
                gc.timer.timeTakenLevelSeconds++;
            }
            timeTakenTotal = timeTakenTotalSeconds + timer;
            // Level time combines gc.timer's own whole seconds with this component's fractional
            // timer.
            gc.timer.timeTakenLevel = gc.timer.timeTakenLevelSeconds + timer;
        }
    }

}
