/*
 * Carries player characters, their followers and some run-wide state from one level to the next in
 * a single persistent object. Store copies an agent's identity, stats, flags, inventory, status
 * effects, traits and looks into per-slot arrays. Slots up to 5 are player slots, and each
 * player's followers go into slots 6 and up. On the next level, RetrieveStats, RetrieveInventory
 * and RetrieveStatusEffects each start a coroutine that waits for the matching agent to exist and
 * then writes the slot back onto it, applying the NewCharacterEveryLevel and RandomItemsEveryLevel
 * challenge rules along the way. RealAwake must run before any of this, since it registers the
 * singleton and allocates every 30-entry array. The Clear methods reset slots between runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Singleton MonoBehaviour whose per-character data lives in parallel arrays of length 30, all
/// indexed by the same slot number. A slot number of 5 or less takes the player path in Store.
/// Higher slot numbers hold followers stored through Store's recursive call.
/// </summary>
public class SessionData : MonoBehaviour
{
    /// <summary>
    /// Destroys this object only when some other instance has already registered itself through
    /// RealAwake. Awake never registers anything itself, so every copy survives until one of them
    /// calls RealAwake.
    /// </summary>
    private void Awake()
    {
        if (SessionData.sessionData != this && SessionData.sessionData != null)
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }

    /// <summary>
    /// Registers this instance as the singleton, keeps its GameObject alive across scene loads and
    /// allocates every slot array. Once sessionData is set, any later call does nothing, whether it
    /// comes from this instance or another. So the arrays are built once and keep their contents
    /// from level to level. Store, the Retrieve methods and the Clear methods all index these
    /// arrays, so they depend on this having run.
    /// </summary>
    public void RealAwake()
    {
        if (SessionData.sessionData == null)
        {
            UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
            SessionData.sessionData = this;
            // Every per-slot array has 30 entries, so any slot number passed to Store, the
            // Retrieve methods or ClearDataIndividual must be between 0 and 29.
            this.filled = new bool[30];
            this.agentName = new string[30];
            this.agentOriginalName = new string[30];
            this.gender = new string[30];
            this.firstName = new string[30];
            this.lastName = new string[30];
            this.health = new float[30];
            this.healthMax = new float[30];
            this.ghost = new bool[30];
            this.zombified = new bool[30];
            this.loud = new bool[30];
            this.shapeShifter = new bool[30];
            this.electronic = new bool[30];
            this.bodyGuarded = new bool[30];
            this.inhuman = new bool[30];
            this.beast = new bool[30];
            this.enforcer = new bool[30];
            this.firefighter = new bool[30];
            this.shirtless = new bool[30];
            this.pantsless = new bool[30];
            this.scary = new bool[30];
            this.scary2 = new bool[30];
            this.ownersNotHostile = new bool[30];
            this.bigCollider = new bool[30];
            this.hasMindControl = new bool[30];
            this.bodyguardedWantsRevenge = new bool[30];
            this.feelingLucky = new bool[30];
            this.feelingUnlucky = new bool[30];
            this.confused = new bool[30];
            this.diminutive = new bool[30];
            this.upperCrusty = new bool[30];
            this.aboveTheLaw = new bool[30];
            this.copsDontCare = new bool[30];
            this.enslavedByPlayer = new bool[30];
            this.mutinous = new bool[30];
            this.preventsMindControl = new bool[30];
            this.preventStatusEffects = new bool[30];
            this.wontFlee = new bool[30];
            this.mustFlee = new bool[30];
            this.originalWerewolf = new bool[30];
            this.superSpecialAbility = new bool[30];
            this.timeSinceLastTookDrugs = new float[30];
            this.hardToSeeFromDistance = new float[30];
            this.enduranceStatDefault = new int[30];
            this.enduranceStatMod = new int[30];
            this.speedMax = new int[30];
            this.speedStatDefault = new int[30];
            this.speedStatMod = new int[30];
            this.strength = new int[30];
            this.strengthMax = new int[30];
            this.strengthStatDefault = new int[30];
            this.strengthStatMod = new int[30];
            this.accuracyStatDefault = new int[30];
            this.accuracyStatMod = new int[30];
            this.critChance = new int[30];
            this.employerNum = new int[30];
            this.debtAmount = new int[30];
            this.revenueAmount = new int[30];
            this.investment = new int[30];
            this.specialAbilityCount = new int[30];
            this.levelsGained = new int[30];
            this.deathMethod = new string[30];
            this.deathMethodItem = new string[30];
            this.deathMethodObject = new string[30];
            this.deathKiller = new string[30];
            this.previousAgentName = new string[30];
            this.modMeleeSkill = new int[30];
            this.modGunSkill = new int[30];
            this.modToughness = new int[30];
            this.modVigilant = new int[30];
            // statusEffectList, traitList and invItemList stay null per slot until Store fills
            // them. The Retrieve methods set them back to null after use, and they use that null
            // to detect a slot that has already been consumed.
            this.statusEffectList = new List<StatusEffect>[30];
            this.traitList = new List<Trait>[30];
            this.invItemList = new List<InvItem>[30];
            this.shownTraits = new List<string>[30];
            // Unlike the other list arrays, each shownTraits entry starts out as an empty list
            // rather than null.
            for (int i = 0; i < 30; i++)
            {
                this.shownTraits[i] = new List<string>();
            }
            this.equippedWeapon = new InvItem[30];
            this.equippedSpecialAbility = new InvItem[30];
            this.equippedArmor = new InvItem[30];
            this.equippedArmorHead = new InvItem[30];
            this.defaultArmorHead = new InvItem[30];
            this.skillLevel = new int[30];
            // Skill level starts at 1 for every slot. ClearDataIndividual resets it to the same
            // value.
            for (int i = 0; i < 30; i++)
            {
                this.skillLevel[i] = 1;
            }
            this.skillPoints = new int[30];
            this.electionScore = new int[30];
            // Election score starts at -5. ClearDataIndividual uses the same value outside
            // QuickGame and -3 inside it.
            for (int i = 0; i < 30; i++)
            {
                this.electionScore[i] = -5;
            }
            this.electionBribedMob = new bool[30];
            this.setInitialCategories = new bool[30];
            this.category1 = new string[30];
            this.category2 = new string[30];
            this.category3 = new string[30];
            this.drankAlcoholicBeverages = new int[30];
            this.firesExtinguished = new int[30];
            this.mechHealth = new int[30];
            this.usedOnlyFists = new int[30];
            this.bigQuest = new string[30];
            this.bigQuestStatusGame = new string[30];
            this.bigQuestStatusTheme = new string[30];
            this.bigQuestCountGame = new int[30];
            this.bigQuestCountTheme = new int[30];
            this.skinColor = new Color32[30];
            this.skinColorName = new string[30];
            this.hairColor = new Color32[30];
            this.hairColorName = new string[30];
            this.facialHairColor = new Color32[30];
            this.facialHairColorName = new string[30];
            this.bodyColor = new Color32[30];
            this.legsColor = new Color32[30];
            this.eyesColor = new Color32[30];
            this.bodyType = new string[30];
            this.bodyColorName = new string[30];
            this.legsColorName = new string[30];
            this.hairType = new string[30];
            this.facialHairType = new string[30];
            this.headPieceType = new string[30];
            this.canHaveFacialHair = new bool[30];
            this.cantShowHairUnderHeadPiece = new bool[30];
            this.customCharacterData = new SaveCharacterData[30];
            this.endStats = new EndStats[30];
            // The loop starts at 1, so endStats[0] stays null. Store treats a null EndStats on a
            // player-range slot as unusable and returns early. ClearData skips slots whose
            // EndStats is null.
            for (int i = 1; i < 30; i++)
            {
                this.endStats[i] = new EndStats();
            }
            // Holds one flag per player, so it has four entries rather than the thirty used by the
            // slot arrays. ClearData resets all four to false.
            this.fourPlayerActive = new bool[4];
            this.usedChunks = new List<int>();
            this.randomListTable = new Dictionary<string, RandomList>();
            this.randomListTableStatic = new Dictionary<string, RandomList>();
            this.availableAgentsNewCharacterEveryLevel = new List<string>();
            // These are run-wide defaults rather than per-slot values. ClearData restores the same
            // four values when a run is reset.
            this.continues = 3;
            this.levelTheme = -1;
            this.stockPrice = 1f;
            this.currentStockPrice = 1f;
        }
    }

    private void Start()
    {
    }

    /// <summary>
    /// Takes a snapshot of one agent into slot playerNum. For slots up to 5 it also adds this
    /// level's stats into the running EndStats totals, saves the seeds and shared run lists, and
    /// stores up to five followers into consecutive higher slots by calling itself. isLevelEnd
    /// switches on the level-end handling: detaching item references, destroying level-only items
    /// and, under NewCharacterEveryLevel in multiplayer, taking the next character's name. Each
    /// group of copies has its own try block, so a failure skips only that group and the rest still
    /// run.
    /// </summary>
    public void Store(int playerNum, Agent npcAgent, bool isLevelEnd)
    {
        Debug.Log("SessionData Store: " + playerNum.ToString() + " - " + npcAgent);
        GameController gameController = GameController.gameController;
        Agent agent = null;
        // A player is found by playerColor in multiplayer and by isPlayer otherwise. When nothing
        // matches, npcAgent is used instead. The recursive follower calls pass the follower itself
        // as npcAgent.
        try
        {
            if (gameController.multiplayerMode && playerNum > 0)
            {
                for (int i = 0; i < gameController.playerAgentList.Count; i++)
                {
                    if (gameController.playerAgentList[i].playerColor == playerNum)
                    {
                        agent = gameController.playerAgentList[i];
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < gameController.playerAgentList.Count; i++)
                {
                    if (gameController.playerAgentList[i].isPlayer == playerNum)
                    {
                        agent = gameController.playerAgentList[i];
                        break;
                    }
                }
            }
        }
        catch
        {
            Debug.LogError("PlayerAgentList Error (Store)");
        }
        // On a client that is quitting to the main menu, the local playerAgent replaces whatever
        // the lookup found.
        if (!gameController.serverPlayer && gameController.loadLevel.quittingToMainMenu)
        {
            agent = gameController.playerAgent;
        }
        if (agent == null)
        {
            agent = npcAgent;
        }
        // Gives up when the agent is missing, or when a player-range slot has no EndStats (slot 0
        // after RealAwake). gotData is still set on this path, while filled[playerNum] is left as
        // it was.
        if (((this.endStats[playerNum] == null && playerNum <= 5) || agent == null))
        {
            Debug.LogError("Couldn't store data for player " + playerNum.ToString());
            this.gotData = true;
            return;
        }
        // Only player-range slots add to the stats and collect followers. The recursive calls use
        // slot numbers of 6 and above and skip this block, so a follower's own employees are never
        // stored.
        if (playerNum <= 5)
        {
            Debug.Log("Store MyAgent: " + agent + " - " + playerNum.ToString());
            this.gotData = true;
            try
            {
                this.randomSeedLetter = gameController.loadLevel.randomSeedLetter;
                this.randomSeedNum = gameController.loadLevel.randomSeedNum;
                // EndStats keeps running totals across levels: each Store adds this level's
                // counter to the stored one. For example, killed 4 from earlier levels plus
                // stats.killed 3 this level leaves 7. ClearDataIndividual sets the totals back to
                // zero.
                this.endStats[playerNum].killed = this.endStats[playerNum].killed + gameController.stats.killed[playerNum];
                this.endStats[playerNum].knockedOut = this.endStats[playerNum].knockedOut + gameController.stats.knockedOut[playerNum];
                this.endStats[playerNum].indirectlyKilled = this.endStats[playerNum].indirectlyKilled + gameController.stats.indirectlyKilled[playerNum];
                this.endStats[playerNum].innocentsKilled = this.endStats[playerNum].innocentsKilled + gameController.stats.innocentsKilled[playerNum];
                this.endStats[playerNum].angered = this.endStats[playerNum].angered + gameController.stats.angered[playerNum];
                this.endStats[playerNum].damageTaken = this.endStats[playerNum].damageTaken + gameController.stats.damageTaken[playerNum];
                this.endStats[playerNum].timeTaken = this.endStats[playerNum].timeTaken + gameController.stats.timeTaken[playerNum];
                this.endStats[playerNum].destruction = this.endStats[playerNum].destruction + gameController.stats.destruction[playerNum];
                this.endStats[playerNum].stoleItems = this.endStats[playerNum].stoleItems + gameController.stats.stoleItems[playerNum];
                this.endStats[playerNum].treasuresFound = this.endStats[playerNum].treasuresFound + gameController.stats.treasuresFound[playerNum];
                this.endStats[playerNum].moneyFound = this.endStats[playerNum].moneyFound + gameController.stats.moneyFound[playerNum];
                this.endStats[playerNum].moneySpent = this.endStats[playerNum].moneySpent + gameController.stats.moneySpent[playerNum];
                this.endStats[playerNum].itemsUsed = this.endStats[playerNum].itemsUsed + gameController.stats.itemsUsed[playerNum];
                // gunsUsed and meleeUsed are sticky. A level that sets them turns them on, and a
                // later level without use never turns them off again; only ClearDataIndividual
                // does.
                if (gameController.stats.gunsUsed[playerNum])
                {
                    this.endStats[playerNum].gunsUsed = true;
                }
                if (gameController.stats.meleeUsed[playerNum])
                {
                    this.endStats[playerNum].meleeUsed = true;
                }
                // timeTakenTotal is a single run-wide value. It is added only when slot 1 is
                // stored, so each level counts once instead of once per player.
                if (playerNum == 1)
                {
                    this.timeTakenTotal += gameController.stats.timeTakenTotal;
                }
                // These shared lists and tables are overwritten by whichever player slot is stored
                // last. RetrieveStats3 writes the syringe and quest lists back onto
                // gameController.
                this.syringesIdentified = gameController.syringesIdentified;
                this.syringeReferences = gameController.syringeReferences;
                this.syringeColorsAvailable = gameController.syringeColorsAvailable;
                this.questItemsGiven = gameController.quests.questItemsGiven;
                this.randomListTable = gameController.rnd.randomListTable;
                this.randomListTableStatic = gameController.rnd.randomListTableStatic;
            }
            catch
            {
                Debug.LogError("Store Error 1");
            }
            // Sets the first follower slot for each player. Player 2 starts at 11, player 3 at 16
            // and player 4 at 21. Any other player-range slot, including 1, starts at 6. With the
            // five-follower cap, player 1 uses up to slot 10 and player 4 up to slot 25.
            int num = 6;
            if (playerNum == 2)
            {
                num = 11;
            }
            if (playerNum == 3)
            {
                num = 16;
            }
            if (playerNum == 4)
            {
                num = 21;
            }
            int num2 = 0;
            try
            {
                for (int i = 0; i < gameController.agentList.Count; i++)
                {
                    Agent agent2 = gameController.agentList[i];
                    bool flag = false;
                    // A follower counts as dead when it is dead without fakeDead, or when its
                    // health is zero or less.
                    if ((agent2.dead && !agent2.fakeDead) || agent2.health <= 0f)
                    {
                        flag = true;
                    }
                    // A follower is taken in either of two cases. In the first, it is someone
                    // other than the leader, employed by the leader, alive and active, and it can
                    // travel between levels or the leader has AgentsFollowToNextLevel; a
                    // bodyguarded follower also needs NewCharacterEveryLevel to be off. In the
                    // second, any bodyguarded employee is taken when that challenge is off, even
                    // if it is dead or inactive.
                    if ((agent2 != agent && agent2.employer == agent && !flag && agent2.gameObject.activeSelf && ((agent2.canGoBetweenLevels || agent.statusEffects.hasTrait("AgentsFollowToNextLevel")) && (!agent2.oma.bodyGuarded || !gameController.challenges.Contains("NewCharacterEveryLevel")))) || (agent2.oma.bodyGuarded && agent2.employer == agent && !gameController.challenges.Contains("NewCharacterEveryLevel")))
                    {
                        // A bodyguarded follower taken through the second case may be at zero
                        // health. Setting it to 1 stores it alive.
                        if (agent2.oma.bodyGuarded && agent2.health <= 0f)
                        {
                            agent2.health = 1f;
                        }
                        // Setting this flag lets the follower pass the first case of the test
                        // again on later levels, even without the leader's trait.
                        agent2.canGoBetweenLevels = true;
                        gameController.sessionData.Store(num, agent2, isLevelEnd);
                        num2++;
                        num++;
                        // Stops after five stored followers, so each player fills at most five
                        // consecutive slots.
                        if (num2 == 5)
                        {
							break;
						}
					}
                }
            }
            catch
            {
                Debug.LogError("Error storing agent employees: " + agent);
            }
        }
        // Strips every status effect that is not flagged keepBetweenLevels from the live agent
        // before the agent is copied. RemoveStatusEffect changes the list being scanned. So each
        // pass stops at its first removal and the next pass rescans from the start. The pass
        // counter stops the loop after 50 passes, which removes at most 50 effects in one call.
        try
        {
            bool flag2 = false;
            int num3 = 0;
            while (!flag2 && num3 < 50)
            {
                flag2 = true;
                num3++;
                for (int i = 0; i < agent.statusEffects.StatusEffectList.Count; i++)
                {
                    if (!agent.statusEffects.StatusEffectList[i].keepBetweenLevels)
                    {
                        agent.statusEffects.RemoveStatusEffect(agent.statusEffects.StatusEffectList[i].statusEffectName, false);
                        flag2 = false;
                        break;
                    }
                }
            }
        }
        catch
        {
            Debug.LogError("Error in Store RemoveStatusEffects");
        }
        // Marks the slot as holding data even if later copy groups fail. ClearNPCData uses this
        // flag to decide which follower slots to wipe.
        this.filled[playerNum] = true;
        try
        {
            // Under NewCharacterEveryLevel, in multiplayer, at level end, a player's stored name
            // is not the current character. It is the character already chosen for that player
            // color in objectMult.setNewChar1 to setNewChar4.
            if (gameController.challenges.Contains("NewCharacterEveryLevel") && (agent.isPlayer != 0 || agent.playerColor != 0) && gameController.multiplayerMode & isLevelEnd)
            {
                if (agent.playerColor == 1)
                {
                    this.agentName[playerNum] = gameController.playerAgent.objectMult.setNewChar1;
                }
                else if (agent.playerColor == 2)
                {
                    this.agentName[playerNum] = gameController.playerAgent.objectMult.setNewChar2;
                }
                else if (agent.playerColor == 3)
                {
                    this.agentName[playerNum] = gameController.playerAgent.objectMult.setNewChar3;
                }
                else if (agent.playerColor == 4)
                {
                    this.agentName[playerNum] = gameController.playerAgent.objectMult.setNewChar4;
                }
                // The server also records the choice in nextCharacter at index color minus one, so
                // color 3 goes to index 2. It then removes the name from the pool of available
                // characters.
                if (gameController.serverPlayer)
                {
                    if (agent.playerColor == 1)
                    {
                        gameController.networkManagerB.nextCharacter[0] = gameController.playerAgent.objectMult.setNewChar1;
                    }
                    else if (agent.playerColor == 2)
                    {
                        gameController.networkManagerB.nextCharacter[1] = gameController.playerAgent.objectMult.setNewChar2;
                    }
                    else if (agent.playerColor == 3)
                    {
                        gameController.networkManagerB.nextCharacter[2] = gameController.playerAgent.objectMult.setNewChar3;
                    }
                    else if (agent.playerColor == 4)
                    {
                        gameController.networkManagerB.nextCharacter[3] = gameController.playerAgent.objectMult.setNewChar4;
                    }
                    this.availableAgentsNewCharacterEveryLevel.Remove(this.agentName[playerNum]);
                }
            }
            else
            {
                // In every other case the slot keeps the agent's current name.
                this.agentName[playerNum] = agent.agentName;
            }
        }
        catch
        {
            Debug.LogError("Error in Store NewCharacterEveryLevel");
        }
        try
        {
            this.agentOriginalName[playerNum] = agent.agentOriginalName;
            this.gender[playerNum] = agent.gender;
            this.firstName[playerNum] = agent.firstName;
            this.lastName[playerNum] = agent.lastName;
            this.ghost[playerNum] = agent.ghost;
            this.zombified[playerNum] = agent.zombified;
            // A custom character that has turned into a zombie gets customZombified set on the
            // live agent as well as being stored as zombified.
            if (agent.zombified && agent.agentName == "Custom")
            {
                agent.customZombified = true;
            }
            this.loud[playerNum] = agent.loud;
            this.shapeShifter[playerNum] = agent.shapeShifter;
            // Single members are wrapped in their own empty try blocks, so a throwing read skips
            // only that value and the rest of the group still runs.
            try
            {
                this.electronic[playerNum] = agent.electronic;
            }
            catch
            {
            }
            try
            {
                this.bodyGuarded[playerNum] = agent.oma.bodyGuarded;
            }
            catch
            {
            }
            this.inhuman[playerNum] = agent.inhuman;
            try
            {
                this.beast[playerNum] = agent.beast;
            }
            catch
            {
            }
            this.enforcer[playerNum] = agent.enforcer;
            try
            {
                this.firefighter[playerNum] = agent.firefighter;
            }
            catch
            {
            }
            this.shirtless[playerNum] = agent.shirtless;
            this.pantsless[playerNum] = agent.pantsless;
            this.scary[playerNum] = agent.scary;
            try
            {
                this.scary2[playerNum] = agent.scary2;
            }
            catch
            {
            }
            try
            {
                this.ownersNotHostile[playerNum] = agent.ownersNotHostile;
            }
            catch
            {
            }
            try
            {
                this.bigCollider[playerNum] = agent.bigCollider;
            }
            catch
            {
            }
            try
            {
                this.hasMindControl[playerNum] = agent.hasMindControl;
            }
            catch
            {
            }
            try
            {
                this.feelingLucky[playerNum] = agent.feelingLucky;
                this.feelingUnlucky[playerNum] = agent.feelingUnlucky;
            }
            catch
            {
            }
            this.confused[playerNum] = agent.confused;
            try
            {
                this.diminutive[playerNum] = agent.diminutive;
            }
            catch
            {
            }
            this.upperCrusty[playerNum] = agent.upperCrusty;
            try
            {
                this.aboveTheLaw[playerNum] = agent.aboveTheLaw;
            }
            catch
            {
            }
            try
            {
                this.copsDontCare[playerNum] = agent.copsDontCare;
            }
            catch
            {
            }
            this.enslavedByPlayer[playerNum] = agent.enslavedByPlayer;
            this.mutinous[playerNum] = agent.mutinous;
            try
            {
                this.preventsMindControl[playerNum] = agent.preventsMindControl;
                this.preventStatusEffects[playerNum] = agent.preventStatusEffects;
                this.wontFlee[playerNum] = agent.wontFlee;
                this.mustFlee[playerNum] = agent.mustFlee;
                this.originalWerewolf[playerNum] = agent.originalWerewolf;
            }
            catch
            {
            }
            try
            {
                this.superSpecialAbility[playerNum] = agent.oma.superSpecialAbility;
            }
            catch
            {
            }
            this.hardToSeeFromDistance[playerNum] = agent.hardToSeeFromDistance;
            this.timeSinceLastTookDrugs[playerNum] = agent.timeSinceLastTookDrugs;
            // A player agent that is dead, a ghost or at zero health is stored as a ghost with
            // health 0. This happens only on the server or on the owning client.
            // RetrieveStatusEffects4 later sends such an agent back as a ghost.
            if (((agent.dead || agent.ghost) || agent.health <= 0f) && (agent.isPlayer > 0 || agent.playerColor != 0))
            {
                if (gameController.serverPlayer || agent.localPlayer)
                {
                    Debug.Log(string.Concat(new object[]
                    {
                        "SessionData Ghost: ",
                        agent,
                        " - ",
                        agent.playerColor.ToString(),
                        " - ",
                        agent.dead.ToString(),
                        " - ",
                        agent.ghost.ToString(),
                        " - ",
                        agent.health.ToString()
                    }));
                    this.ghost[playerNum] = true;
                    agent.health = 0f;
                }
            }
            this.health[playerNum] = agent.health;
            this.healthMax[playerNum] = agent.healthMax;
            this.enduranceStatDefault[playerNum] = agent.enduranceStatDefault;
            this.enduranceStatMod[playerNum] = agent.enduranceStatMod;
            this.speedMax[playerNum] = agent.speedMax;
            this.speedStatDefault[playerNum] = agent.speedStatDefault;
            this.speedStatMod[playerNum] = agent.speedStatMod;
            this.strength[playerNum] = agent.strength;
            this.strengthMax[playerNum] = agent.strengthMax;
            this.strengthStatDefault[playerNum] = agent.strengthStatDefault;
            this.strengthStatMod[playerNum] = agent.strengthStatMod;
            this.accuracyStatDefault[playerNum] = agent.accuracyStatDefault;
            this.accuracyStatMod[playerNum] = agent.accuracyStatMod;
            this.deathMethod[playerNum] = agent.deathMethod;
            this.deathMethodItem[playerNum] = agent.deathMethodItem;
            this.deathMethodObject[playerNum] = agent.deathMethodObject;
            this.deathKiller[playerNum] = agent.deathKiller;
            // Records the character's current name. Under NewCharacterEveryLevel,
            // RetrieveInventory3 uses it to find starting items and undroppable items that
            // belonged to the old character.
            this.previousAgentName[playerNum] = agent.agentName;
        }
        catch
        {
            Debug.LogError("Store Error 2");
        }
        try
        {
            // The charge count is saved only while a special ability is equipped; otherwise the
            // slot keeps its earlier value. RetrieveInventory3 restores it only for
            // WeaponProjectile abilities.
            if (agent.inventory.equippedSpecialAbility != null)
            {
                this.specialAbilityCount[playerNum] = agent.inventory.equippedSpecialAbility.invItemCount;
            }
        }
        catch
        {
        }
        try
        {
            this.bigQuest[playerNum] = agent.bigQuest;
            Debug.Log(string.Concat(new object[]
            {
                "Storing BigQuest: ",
                playerNum.ToString(),
                " - ",
                agent,
                " - ",
                agent.bigQuest
            }));
        }
        catch
        {
            Debug.LogError(string.Concat(new object[]
            {
                "Couldn't Store BigQuest: ",
                playerNum.ToString(),
                " - ",
                agent,
                " - ",
                agent.bigQuest
            }));
        }
        try
        {
            this.setInitialCategories[playerNum] = agent.setInitialCategories;
            this.category1[playerNum] = agent.category1;
            this.category2[playerNum] = agent.category2;
            this.category3[playerNum] = agent.category3;
        }
        catch
        {
        }
        try
        {
            this.modMeleeSkill[playerNum] = agent.modMeleeSkill;
            this.modGunSkill[playerNum] = agent.modGunSkill;
            this.modToughness[playerNum] = agent.modToughness;
            this.modVigilant[playerNum] = agent.modVigilant;
            // Stores the employer's playerColor in multiplayer and its isPlayer number otherwise.
            // RetrieveStats3 maps 1 to 4 back onto playerAgent through playerAgent4. With no
            // employer the slot keeps its old value, which ClearNormalData sets to 0.
            if (agent.employer != null)
            {
                if (gameController.multiplayerMode)
                {
                    this.employerNum[playerNum] = agent.employer.playerColor;
                }
                else
                {
                    this.employerNum[playerNum] = agent.employer.isPlayer;
                }
            }
            // Each store starts new lists and fills them with the agent's current effect and trait
            // objects. The slot therefore never shares a list object with the agent that was
            // stored.
            this.statusEffectList[playerNum] = new List<StatusEffect>();
            this.traitList[playerNum] = new List<Trait>();
            this.statusEffectList[playerNum].Clear();
            this.traitList[playerNum].Clear();
            if (agent.statusEffects.StatusEffectList != null)
            {
                for (int i = 0; i < agent.statusEffects.StatusEffectList.Count; i++)
                {
                    this.statusEffectList[playerNum].Add(agent.statusEffects.StatusEffectList[i]);
                }
            }
            if (agent.statusEffects.TraitList != null)
            {
                for (int i = 0; i < agent.statusEffects.TraitList.Count; i++)
                {
                    this.traitList[playerNum].Add(agent.statusEffects.TraitList[i]);
                }
            }
            // At level end, every held item is cut loose from this level's agent, inventory, GUI
            // and world object. RetrieveInventory3 later points them at the new agent. The
            // defaultArmorHead cleared here is the one kept by the previous Store, because the new
            // value is assigned further down.
            if (isLevelEnd)
            {
                foreach (InvItem invItem in agent.inventory.InvItemList)
                {
                    invItem.agent = null;
                    invItem.database = null;
                    invItem.invInterface = null;
                    invItem.objectReal = null;
                }
                if (this.defaultArmorHead[playerNum] != null)
                {
                    this.defaultArmorHead[playerNum].agent = null;
                    this.defaultArmorHead[playerNum].database = null;
                    this.defaultArmorHead[playerNum].invInterface = null;
                    this.defaultArmorHead[playerNum].objectReal = null;
                }
            }
            // The item references go into a new list, so later changes to the agent's own list do
            // not change the stored list.
            this.invItemList[playerNum] = new List<InvItem>();
            if (agent.inventory.InvItemList != null)
            {
                for (int i = 0; i < agent.inventory.InvItemList.Count; i++)
                {
                    this.invItemList[playerNum].Add(agent.inventory.InvItemList[i]);
                }
            }
            this.equippedWeapon[playerNum] = agent.inventory.equippedWeapon;
            this.equippedSpecialAbility[playerNum] = agent.inventory.equippedSpecialAbility;
            this.equippedArmor[playerNum] = agent.inventory.equippedArmor;
            this.equippedArmorHead[playerNum] = agent.inventory.equippedArmorHead;
            this.defaultArmorHead[playerNum] = agent.inventory.defaultArmorHead;
            this.skinColor[playerNum] = agent.agentHitboxScript.skinColor;
            this.skinColorName[playerNum] = agent.agentHitboxScript.skinColorName;
            this.hairColor[playerNum] = agent.agentHitboxScript.hairColor;
            this.hairColorName[playerNum] = agent.agentHitboxScript.hairColorName;
            this.facialHairColor[playerNum] = agent.agentHitboxScript.facialHairColor;
            this.facialHairColorName[playerNum] = agent.agentHitboxScript.facialHairColorName;
            this.bodyColor[playerNum] = agent.agentHitboxScript.bodyColor;
            this.legsColor[playerNum] = agent.agentHitboxScript.legsColor;
            this.eyesColor[playerNum] = agent.agentHitboxScript.eyesColor;
            // Body type and body and leg colour names are read only for Custom agents, from
            // customCharacterData. Other agents keep whatever those slots already held.
            if (agent.agentName == "Custom")
            {
                this.bodyType[playerNum] = agent.customCharacterData.bodyType;
                this.bodyColorName[playerNum] = agent.customCharacterData.bodyColorName;
                this.legsColorName[playerNum] = agent.customCharacterData.legsColorName;
            }
            this.hairType[playerNum] = agent.agentHitboxScript.hairType;
            this.facialHairType[playerNum] = agent.agentHitboxScript.facialHairType;
            this.headPieceType[playerNum] = agent.agentHitboxScript.headPieceType;
            this.canHaveFacialHair[playerNum] = agent.agentHitboxScript.canHaveFacialHair;
            this.cantShowHairUnderHeadPiece[playerNum] = agent.agentHitboxScript.cantShowHairUnderHeadPiece;
            this.customCharacterData[playerNum] = agent.customCharacterData;
            // At level end, items marked destroyAtLevelEnd and quest items are destroyed on the
            // agent. Their stored entries are replaced by blank InvItems, so the stored list keeps
            // its length and order but does not carry the real item to the next level.
            if (isLevelEnd)
            {
                for (int i = 0; i < this.invItemList[playerNum].Count; i++)
                {
                    InvItem invItem2 = this.invItemList[playerNum][i];
                    if (invItem2.destroyAtLevelEnd || invItem2.questItem)
                    {
                        agent.inventory.DestroyItem(invItem2);
                        this.invItemList[playerNum][i] = new InvItem();
                    }
                }
                gameController = null;
            }
        }
        catch
        {
            Debug.LogError("Store Error 3");
        }
    }

    /// <summary>
    /// Writes the seed letter and number back to loadLevel. They were saved by the last
    /// player-range Store.
    /// </summary>
    public void RetrieveSeeds()
    {
        GameController gameController = GameController.gameController;
        gameController.loadLevel.randomSeedLetter = this.randomSeedLetter;
        gameController.loadLevel.randomSeedNum = this.randomSeedNum;
    }

    /// <summary>
    /// Starts a coroutine, so the caller returns at once even when the agent for this slot does not
    /// exist yet.
    /// </summary>
    public void RetrieveStats(int playerNum, Agent npcAgent)
    {
        base.StartCoroutine(this.RetrieveStats2(playerNum, npcAgent));
    }

    /// <summary>
    /// Retries the player lookup once per frame until an agent is found, falling back to npcAgent
    /// each time. If neither ever produces an agent, this keeps yielding.
    /// </summary>
    public IEnumerator RetrieveStats2(int playerNum, Agent npcAgent)
    {
        GameController gameController = GameController.gameController;
        Agent myAgent = null;
        do
        {
            if (gameController.multiplayerMode && playerNum > 0)
            {
                for (int i = 0; i < gameController.playerAgentList.Count; i++)
                {
                    if (gameController.playerAgentList[i].playerColor == playerNum)
                    {
                        myAgent = gameController.playerAgentList[i];
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < gameController.playerAgentList.Count; i++)
                {
                    if (gameController.playerAgentList[i].isPlayer == playerNum)
                    {
                        myAgent = gameController.playerAgentList[i];
                        break;
                    }
                }
            }
            if (myAgent == null)
            {
                myAgent = npcAgent;
            }
            if (myAgent == null)
            {
                yield return null;
            }
        }
        while (myAgent == null);
        this.RetrieveStats3(myAgent, playerNum, npcAgent);
        yield break;
    }

    /// <summary>
    /// Writes the slot's name, identity, health, stats, employer and appearance back onto myAgent,
    /// then restores the shared syringe and quest lists. Under NewCharacterEveryLevel, a player
    /// agent keeps the new character's stats and looks; only name handling, health and the employer
    /// come from the slot.
    /// </summary>
    public void RetrieveStats3(Agent myAgent, int playerNum, Agent npcAgent)
    {
        Debug.Log(string.Concat(new object[]
        {
            "RetrieveStats3: ",
            myAgent,
            " - ",
            playerNum.ToString(),
            " - ",
            npcAgent
        }));
        GameController gameController = GameController.gameController;
        // Under the challenge, a player agent takes the stored name only in multiplayer and only
        // when no saved game is loading. It then rebuilds its body strings for whichever character
        // it now is.
        if (gameController.challenges.Contains("NewCharacterEveryLevel") && (myAgent.isPlayer != 0 || myAgent.playerColor != 0))
        {
            if (gameController.multiplayerMode && !gameController.saveGame.loadingSavedGame)
            {
                myAgent.agentName = this.agentName[playerNum];
                myAgent.agentRealName = gameController.nameDB.GetName(this.agentName[playerNum], "Agent");
            }
            myAgent.agentHitboxScript.SetupBodyStrings();
        }
        else
        {
            myAgent.agentName = this.agentName[playerNum];
            // A Custom character keeps its existing agentRealName rather than taking one from
            // nameDB.
            if (myAgent.agentName != "Custom")
            {
                myAgent.agentRealName = gameController.nameDB.GetName(this.agentName[playerNum], "Agent");
            }
        }
        myAgent.agentOriginalName = this.agentOriginalName[playerNum];
        // Zombies always rebuild their body strings after the name is set.
        if (myAgent.agentName == "Zombie")
        {
            myAgent.agentHitboxScript.SetupBodyStrings();
        }
        myAgent.gender = this.gender[playerNum];
        myAgent.firstName = this.firstName[playerNum];
        myAgent.lastName = this.lastName[playerNum];
        myAgent.health = this.health[playerNum];
        myAgent.skillPoints.levelsGained = this.levelsGained[myAgent.isPlayer];
        // Full stats are restored for NPCs, and for players when NewCharacterEveryLevel is off. A
        // player under the challenge keeps the new character's stats, and only has its carried
        // health capped further down.
        if (!gameController.challenges.Contains("NewCharacterEveryLevel") || (myAgent.isPlayer == 0 && myAgent.playerColor == 0))
        {
            myAgent.healthMax = this.healthMax[playerNum];
            if (gameController.multiplayerMode)
            {
                // In multiplayer, max health is mirrored onto oma as an int, truncated. For
                // example, 85.7 becomes 85.
                myAgent.oma.healthMax = (int)myAgent.healthMax;
            }
            myAgent.enduranceStatDefault = this.enduranceStatDefault[playerNum];
            myAgent.enduranceStatMod = this.enduranceStatMod[playerNum];
            myAgent.speedMax = this.speedMax[playerNum];
            myAgent.speedStatDefault = this.speedStatDefault[playerNum];
            myAgent.speedStatMod = this.speedStatMod[playerNum];
            myAgent.strength = this.strength[playerNum];
            myAgent.strengthMax = this.strengthMax[playerNum];
            myAgent.strengthStatDefault = this.strengthStatDefault[playerNum];
            myAgent.strengthStatMod = this.strengthStatMod[playerNum];
            myAgent.accuracyStatDefault = this.accuracyStatDefault[playerNum];
            myAgent.accuracyStatMod = this.accuracyStatMod[playerNum];
            myAgent.deathMethod = this.deathMethod[playerNum];
            myAgent.deathMethodItem = this.deathMethodItem[playerNum];
            myAgent.deathMethodObject = this.deathMethodObject[playerNum];
            myAgent.deathKiller = this.deathKiller[playerNum];
            try
            {
                myAgent.bigQuest = this.bigQuest[playerNum];
                Debug.Log(string.Concat(new object[]
                {
                    "Set BigQuest from SessionData: ",
                    playerNum.ToString(),
                    " - ",
                    myAgent,
                    " - ",
                    myAgent.bigQuest
                }));
            }
            catch
            {
                Debug.LogError("Couldn't retrieve Big Quest: " + playerNum.ToString() + " - " + myAgent);
            }
            myAgent.modMeleeSkill = this.modMeleeSkill[playerNum];
            myAgent.modGunSkill = this.modGunSkill[playerNum];
            myAgent.modToughness = this.modToughness[playerNum];
            myAgent.modVigilant = this.modVigilant[playerNum];
            try
            {
                myAgent.setInitialCategories = this.setInitialCategories[playerNum];
                myAgent.category1 = this.category1[playerNum];
                myAgent.category2 = this.category2[playerNum];
                myAgent.category3 = this.category3[playerNum];
            }
            catch
            {
            }
        }
        else if (myAgent.health > myAgent.healthMax)
        {
            myAgent.health = myAgent.healthMax;
        }
        // Values 1 to 4 select playerAgent through playerAgent4. A 0 or any other value leaves the
        // employer unchanged.
        if (this.employerNum[playerNum] == 1)
        {
            myAgent.SetEmployer(gameController.playerAgent);
        }
        else if (this.employerNum[playerNum] == 2)
        {
            myAgent.SetEmployer(gameController.playerAgent2);
        }
        else if (this.employerNum[playerNum] == 3)
        {
            myAgent.SetEmployer(gameController.playerAgent3);
        }
        else if (this.employerNum[playerNum] == 4)
        {
            myAgent.SetEmployer(gameController.playerAgent4);
        }
        // Appearance is restored under the same rule as stats: for NPCs, and for players when the
        // challenge is off.
        if (!gameController.challenges.Contains("NewCharacterEveryLevel") || (myAgent.isPlayer == 0 && myAgent.playerColor == 0))
        {
            myAgent.agentHitboxScript.skinColor = this.skinColor[playerNum];
            myAgent.agentHitboxScript.skinColorName = this.skinColorName[playerNum];
            myAgent.agentHitboxScript.hairColor = this.hairColor[playerNum];
            myAgent.agentHitboxScript.hairColorName = this.hairColorName[playerNum];
            myAgent.agentHitboxScript.facialHairColor = this.facialHairColor[playerNum];
            myAgent.agentHitboxScript.facialHairColorName = this.facialHairColorName[playerNum];
            myAgent.agentHitboxScript.bodyColor = this.bodyColor[playerNum];
            myAgent.agentHitboxScript.legsColor = this.legsColor[playerNum];
            myAgent.agentHitboxScript.eyesColor = this.eyesColor[playerNum];
            myAgent.agentHitboxScript.hairType = this.hairType[playerNum];
            myAgent.agentHitboxScript.facialHairType = this.facialHairType[playerNum];
            myAgent.agentHitboxScript.headPieceType = this.headPieceType[playerNum];
            myAgent.agentHitboxScript.canHaveFacialHair = this.canHaveFacialHair[playerNum];
            myAgent.agentHitboxScript.cantShowHairUnderHeadPiece = this.cantShowHairUnderHeadPiece[playerNum];
            // For a Custom character, the multiplayer server converts the stored colour names to
            // ints and the body type into oma's fields, so the look can be shared over the
            // network.
            if (gameController.serverPlayer && gameController.multiplayerMode && myAgent.agentName == "Custom")
            {
                myAgent.oma.bodyColor = myAgent.oma.convertColorToInt(this.bodyColorName[playerNum]);
                myAgent.oma.NetworkbodyType = this.bodyType[playerNum];
                myAgent.oma.legsColor = myAgent.oma.convertColorToInt(this.legsColorName[playerNum]);
                myAgent.oma.hairColor = myAgent.oma.convertColorToInt(this.hairColorName[playerNum]);
                myAgent.oma.skinColor = myAgent.oma.convertColorToInt(this.skinColorName[playerNum]);
            }
        }
        // customCharacterData is copied back in every case. When it is non-null, the body strings
        // are rebuilt from it.
        myAgent.customCharacterData = this.customCharacterData[playerNum];
        if (myAgent.customCharacterData != null)
        {
            myAgent.agentHitboxScript.SetupBodyStrings();
        }
        myAgent.agentHitboxScript.hasSetup = true;
        // Restores the run-wide syringe and quest lists that Store took from the last player slot
        // it stored.
        gameController.syringesIdentified = this.syringesIdentified;
        gameController.syringeReferences = this.syringeReferences;
        gameController.syringeColorsAvailable = this.syringeColorsAvailable;
        gameController.quests.questItemsGiven = this.questItemsGiven;
        gameController = null;
    }

    /// <summary>
    /// Starts the inventory coroutine. RetrieveInventory3 does the actual work once the agent and
    /// any needed random tables are ready.
    /// </summary>
    public void RetrieveInventory(int playerNum, Agent npcAgent)
    {
        base.StartCoroutine(this.RetrieveInventory2(playerNum, npcAgent));
    }

    /// <summary>
    /// Waits one frame first. It then keeps waiting while a client is restoring its character and
    /// its data has not loaded, and until playerAgent exists. After that it looks up the agent,
    /// retrying each frame the same way RetrieveStats2 does.
    /// </summary>
    private IEnumerator RetrieveInventory2(int playerNum, Agent npcAgent)
    {
        yield return null;
        GameController gameController = GameController.gameController;
        Agent myAgent = null;
        while (gameController.clientRestoringCharacter)
        {
            if (gameController.loadedClientData)
            {
                break;
            }
            yield return null;
        }
        while (GameController.gameController.playerAgent == null)
        {
            yield return null;
        }
        do
        {
            if (gameController.multiplayerMode && playerNum > 0)
            {
                for (int i = 0; i < gameController.playerAgentList.Count; i++)
                {
                    if (gameController.playerAgentList[i].playerColor == playerNum)
                    {
                        myAgent = gameController.playerAgentList[i];
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < gameController.playerAgentList.Count; i++)
                {
                    if (gameController.playerAgentList[i].isPlayer == playerNum)
                    {
                        myAgent = gameController.playerAgentList[i];
                        break;
                    }
                }
            }
            if (myAgent == null)
            {
                myAgent = npcAgent;
            }
            if (myAgent == null)
            {
                yield return null;
            }
        }
        while (myAgent == null);
        // The random-item challenge calls RandomSelect in RetrieveInventory3, so player agents
        // wait until randomSelection reports that its randomness has loaded.
        if (gameController.challenges.Contains("RandomItemsEveryLevel") && myAgent.isPlayer != 0)
        {
            while (!gameController.randomSelection.loadedRandomness)
            {
                yield return null;
            }
        }
        this.RetrieveInventory3(myAgent, playerNum, npcAgent);
        yield break;
    }

    /// <summary>
    /// Rebuilds myAgent's inventory from the slot. It swaps in the stored items, refreshes their
    /// names, applies the random-item challenge, and under NewCharacterEveryLevel swaps
    /// old-character items for the new character's. It then relinks items to the agent, re-equips,
    /// and applies the reload and money traits. Each stage has its own try block, so one failed
    /// stage leaves the later ones to run.
    /// </summary>
    public void RetrieveInventory3(Agent myAgent, int playerNum, Agent npcAgent)
    {
        Debug.Log(string.Concat(new object[]
        {
            "RetrieveInventory3: ",
            myAgent,
            " - ",
            playerNum.ToString(),
            " - ",
            npcAgent
        }));
        GameController gameController = GameController.gameController;
        List<InvItem> list = new List<InvItem>();
        try
        {
            // Before the stored items replace the inventory, this keeps the items the newly
            // assigned character was just given, so they can be added back later.
            if (myAgent.gc.challenges.Contains("NewCharacterEveryLevel"))
            {
                foreach (InvItem invItem in myAgent.inventory.InvItemList)
                {
                    if (invItem.justAddedForNewCharacterEveryLevel)
                    {
                        list.Add(invItem);
                    }
                }
            }
        }
        catch
        {
            Debug.LogError("FAILED RETRIEVEINVENTORY 1");
        }
        try
        {
            // Replaces the agent's items with the stored ones. If the slot is already null, for
            // example because it was retrieved before, the agent's current inventory is left
            // alone.
            if (this.invItemList[playerNum] != null)
            {
                myAgent.inventory.InvItemList.Clear();
                for (int i = 0; i < this.invItemList[playerNum].Count; i++)
                {
                    myAgent.inventory.InvItemList.Add(this.invItemList[playerNum][i]);
                }
            }
        }
        catch
        {
            Debug.LogError("FAILED RETRIEVEINVENTORY 2 - " + myAgent.inventory + " - " + this.invItemList);
        }
        // Item display names and descriptions are looked up again from nameDB for every item now
        // held.
        for (int i = 0; i < myAgent.inventory.InvItemList.Count; i++)
        {
            InvItem invItem2 = myAgent.inventory.InvItemList[i];
            invItem2.invItemRealName = gameController.nameDB.GetName(invItem2.invItemName, "Item");
            invItem2.invItemDescription = gameController.nameDB.GetName(invItem2.invItemName, "Description");
        }
        try
        {
            // Under RandomItemsEveryLevel, a player keeps only money and items it can't drop. It
            // then receives one random melee item, one gun, two healing items with a count of 1
            // each, and three non-weapon tools.
            if (gameController.challenges.Contains("RandomItemsEveryLevel") && myAgent.isPlayer != 0)
            {
                int num = 0;
                int num2 = 0;
                for (int i = 0; i < myAgent.inventory.InvItemList.Count; i++)
                {
                    InvItem invItem3 = myAgent.inventory.InvItemList[i];
                    if (!invItem3.CantDrop(myAgent) && invItem3.invItemName != "Money")
                    {
                        myAgent.inventory.DestroyItem(invItem3);
                    }
                }
                string text = "";
                // Redraws while the pick is already held. An item is added only when an unheld
                // pick turns up before the counter reaches 100; otherwise this category adds
                // nothing.
                do
                {
                    text = gameController.rnd.RandomSelect("RandomItemsEveryLevelMelee", "Items");
                    num++;
                }
                while (myAgent.inventory.HasItem(text) && num < 100);
                if (num < 100)
                {
                    InvItem invItem4 = new InvItem();
                    invItem4.invItemName = text;
                    invItem4.ItemSetup(false);
                    // The count comes from the item's initCount after ItemSetup, which is why a
                    // temporary InvItem is built before AddItemPlayerStart.
                    invItem4.invItemCount = invItem4.initCount;
                    myAgent.inventory.AddItemPlayerStart(text, invItem4.invItemCount);
                }
                num = 0;
                do
                {
                    text = gameController.rnd.RandomSelect("RandomItemsEveryLevelGun", "Items");
                    num++;
                }
                while (myAgent.inventory.HasItem(text) && num < 100);
                if (num < 100)
                {
                    InvItem invItem5 = new InvItem();
                    invItem5.invItemName = text;
                    invItem5.ItemSetup(false);
                    invItem5.invItemCount = invItem5.initCount;
                    myAgent.inventory.AddItemPlayerStart(text, invItem5.invItemCount);
                }
                for (int i = 0; i < 2; i++)
                {
                    num = 0;
                    do
                    {
                        text = gameController.rnd.RandomSelect("RandomItemsEveryLevelHealing", "Items");
                        num++;
                    }
                    while (myAgent.inventory.HasItem(text) && num < 100);
                    if (num < 100)
                    {
                        InvItem invItem6 = new InvItem();
                        invItem6.invItemName = text;
                        invItem6.ItemSetup(false);
                        invItem6.invItemCount = 1;
                        myAgent.inventory.AddItemPlayerStart(text, invItem6.invItemCount);
                    }
                }
                // Each tool draw is repeated while it produces a weapon. num2 is not reset between
                // the three tools, so all three share one limit of 100 weapon redraws. When it is
                // reached, the tool is not added.
                for (int i = 0; i < 3; i++)
                {
                    InvItem invItem7 = new InvItem();
                    do
                    {
                        num = 0;
                        do
                        {
                            text = gameController.rnd.RandomSelect("RandomItemsEveryLevelTool", "Items");
                            num++;
                        }
                        while (myAgent.inventory.HasItem(text) && num < 100);
                        if (num < 100)
                        {
                            invItem7 = new InvItem();
                            invItem7.invItemName = text;
                            invItem7.ItemSetup(false);
                            invItem7.invItemCount = invItem7.initCount;
                        }
                        num2++;
                    }
                    while (invItem7.isWeapon && num2 < 100);
                    if (num2 < 100)
                    {
                        myAgent.inventory.AddItemPlayerStart(text, invItem7.invItemCount);
                    }
                }
            }
        }
        catch
        {
            Debug.LogError("FAILED RETRIEVEINVENTORY 2.5 - " + myAgent.inventory + " - " + this.invItemList);
        }
        try
        {
            // Destroys starting items that are exclusive to the previous character. Because the
            // destroy changes the list, the scan restarts after each one, for at most 20 passes.
            if (myAgent.gc.challenges.Contains("NewCharacterEveryLevel"))
            {
                bool flag;
                int num3 = 0;
                do
                {
                    num3++;
                    flag = false;
                    for (int k = 0; k < myAgent.inventory.InvItemList.Count; k++)
                    {
                        InvItem invItem8 = myAgent.inventory.InvItemList[k];
                        if (invItem8.CharacterExclusiveSpecificCharacter(this.previousAgentName[playerNum]) && invItem8.startingItem)
                        {
                            myAgent.inventory.DestroyItem(invItem8);
                            flag = true;
                            break;
                        }
                    }
                }
                while (flag && num3 < 20);
                // Gives back the new character's own items that were set aside earlier, unless an
                // item with the same name is already held.
                foreach (InvItem invItem9 in list)
                {
                    if (!myAgent.inventory.HasItem(invItem9.invItemName))
                    {
                        bool flag2;
                        // With no empty slot, the first item that is droppable by the old
                        // character's rules is dropped at the start position to make room.
                        if (!myAgent.inventory.hasEmptySlot())
                        {
                            for (int k = 0; k < myAgent.inventory.InvItemList.Count; k++)
                            {
                                InvItem invItem10 = myAgent.inventory.InvItemList[k];
                                if (!invItem10.CantDrop(this.previousAgentName[playerNum]))
                                {
                                    Item item = myAgent.inventory.DropItem(invItem10);
                                    myAgent.inventory.DropItemAtStart(item);
                                    break;
                                }
                            }
                        }
                        // AddItem hands back the item actually held. startingItem is read before
                        // the add and copied onto that item, and the just-added marker is cleared
                        // so the item counts as normal from now on.
                        flag2 = invItem9.startingItem;
                        InvItem invItem11 = myAgent.inventory.AddItem(invItem9);
                        invItem11.justAddedForNewCharacterEveryLevel = false;
                        invItem11.startingItem = flag2;
                    }
                }
            }
        }
        catch
        {
            Debug.LogError("FAILED RETRIEVEINVENTORY 3");
        }
        try
        {
            // Stops here when the slot was already consumed or never stored. Equipping, reloads
            // and money traits are then skipped.
            if (this.invItemList[playerNum] == null)
            {
                Debug.LogError("Couldn't retrieve inventory for player " + playerNum.ToString());
                return;
            }
        }
        catch
        {
            Debug.LogError("FAILED RETRIEVEINVENTORY 4");
        }
        try
        {
            // Points each stored item at the new agent, inventory and GUI. The money item is
            // handed to a coroutine that waits for the level to finish loading.
            foreach (InvItem invItem12 in this.invItemList[playerNum])
            {
                invItem12.agent = myAgent;
                invItem12.database = myAgent.inventory;
                invItem12.invInterface = myAgent.mainGUI.invInterface;
                if (invItem12.invItemName == "Money")
                {
                    Debug.Log("Money Test: " + myAgent + " - " + invItem12.invItemCount.ToString());
                    base.StartCoroutine(this.SetInventoryMoney(myAgent, invItem12));
                }
            }
            // The slot is emptied after use, so a repeat call keeps the current inventory and logs
            // at the null check.
            this.invItemList[playerNum] = null;
            Debug.Log("Money Test 2: " + myAgent + " - " + myAgent.inventory.money.invItemCount.ToString());
        }
        catch
        {
            Debug.LogError("FAILED RETRIEVEINVENTORY 5");
        }
        try
        {
            // The stored weapon is matched in the new inventory by name and count. Its equipped
            // flag is cleared before EquipWeapon, so the flag copied over from the previous level
            // does not carry into that call.
            if (this.equippedWeapon[playerNum] != null && this.equippedWeapon[playerNum].invItemName != null)
            {
                InvItem invItem13 = myAgent.inventory.FindItemWithCount(this.equippedWeapon[playerNum].invItemName, this.equippedWeapon[playerNum].invItemCount);
                if (invItem13 != null)
                {
                    invItem13.equipped = false;
                    myAgent.inventory.EquipWeapon(invItem13, false);
                }
            }
        }
        catch
        {
            Debug.LogError("FAILED RETRIEVEINVENTORY 6");
        }
        try
        {
            if (!gameController.challenges.Contains("NewCharacterEveryLevel") || (myAgent.isPlayer == 0 && myAgent.playerColor == 0))
            {
                // The ability is given again by name rather than reused as an object. Under
                // NewCharacterEveryLevel, players skip this and keep the new character's ability.
                if (this.equippedSpecialAbility[playerNum] != null && this.equippedSpecialAbility[playerNum].invItemName != null)
                {
                    this.equippedSpecialAbility[playerNum].equipped = false;
                    myAgent.statusEffects.GiveSpecialAbility(this.equippedSpecialAbility[playerNum].invItemName);
                    if (myAgent.inventory.equippedSpecialAbility != null)
                    {
                        try
                        {
                            if (myAgent.inventory.equippedSpecialAbility.itemType == "WeaponProjectile")
                            {
                                // Projectile abilities get back the charge count that Store saved.
                                // A Firefighter with the super ability is refilled to its full
                                // initCount instead.
                                myAgent.inventory.equippedSpecialAbility.invItemCount = this.specialAbilityCount[playerNum];
                            }
                            if (myAgent.agentName == "Firefighter" && myAgent.oma.superSpecialAbility)
                            {
                                myAgent.inventory.equippedSpecialAbility.invItemCount = myAgent.inventory.equippedSpecialAbility.initCount;
                            }
                        }
                        catch
                        {
                        }
                    }
                    // Only a local player's ability is shown in the buff display.
                    if (myAgent.isPlayer > 0 && myAgent.localPlayer)
                    {
                        myAgent.inventory.buffDisplay.AddSpecialAbility();
                    }
                }
            }
        }
        catch
        {
            Debug.LogError("FAILED RETRIEVEINVENTORY 7");
        }
        try
        {
            if (this.equippedArmor[playerNum] != null && this.equippedArmor[playerNum].invItemName != null)
            {
                InvItem invItem14 = myAgent.inventory.FindItemWithCount(this.equippedArmor[playerNum].invItemName, this.equippedArmor[playerNum].invItemCount);
                if (invItem14 != null)
                {
                    invItem14.equipped = false;
                    myAgent.inventory.EquipArmor(invItem14, false);
                }
            }
        }
        catch
        {
            Debug.LogError("FAILED RETRIEVEINVENTORY 8");
        }
        try
        {
            if (this.equippedArmorHead[playerNum] != null && this.equippedArmorHead[playerNum].invItemName != null)
            {
                InvItem invItem15 = myAgent.inventory.FindItemWithCount(this.equippedArmorHead[playerNum].invItemName, this.equippedArmorHead[playerNum].invItemCount);
                if (invItem15 != null)
                {
                    invItem15.equipped = false;
                    // Under NewCharacterEveryLevel, a player's stored headpiece is not re-equipped
                    // when it is a permanent headpiece. The item itself stays in the inventory.
                    if (!gameController.challenges.Contains("NewCharacterEveryLevel") || ((myAgent.isPlayer == 0 && myAgent.playerColor == 0) || !this.equippedArmorHead[playerNum].permanentHeadPiece))
                    {
                        myAgent.inventory.EquipArmorHead(invItem15, false);
                    }
                }
            }
        }
        catch
        {
            Debug.LogError("FAILED RETRIEVEINVENTORY 9");
        }
        try
        {
            if (!gameController.challenges.Contains("NewCharacterEveryLevel") || (myAgent.isPlayer == 0 && myAgent.playerColor == 0))
            {
                // The default headpiece carries over only for NPCs, or for players when
                // NewCharacterEveryLevel is off. The server also shares it as an int through
                // oma.startingHeadPiece.
                if (this.defaultArmorHead[playerNum] != null && this.defaultArmorHead[playerNum].invItemName != null)
                {
                    myAgent.inventory.defaultArmorHead = this.defaultArmorHead[playerNum];
                    myAgent.agentHitboxScript.prevDir = "XX";
                    if (gameController.serverPlayer && myAgent.isPlayer != 0 && myAgent.inventory.defaultArmorHead != null)
                    {
                        myAgent.oma.startingHeadPiece = myAgent.oma.convertArmorHeadToInt(myAgent.inventory.defaultArmorHead.invItemName);
                    }
                }
            }
        }
        catch
        {
            Debug.LogError("FAILED RETRIEVEINVENTORY 10");
        }
        try
        {
            if (myAgent.agentName == "Slavemaster" || myAgent.statusEffects.hasSpecialAbility("Enslave"))
            {
                if (myAgent.isPlayer != 0)
                {
                    // A player who is a Slavemaster or has Enslave has the remote's count set back
                    // to 3 at the start of each level.
                    InvItem invItem16 = myAgent.inventory.FindItem("SlaveHelmetRemote");
                    if (invItem16 != null)
                    {
                        invItem16.invItemCount = 3;
                    }
                }
            }
        }
        catch
        {
            Debug.LogError("FAILED RETRIEVEINVENTORY 11");
        }
        try
        {
            myAgent.inventory.RechargeItemsFully();
        }
        catch
        {
            Debug.LogError("FAILED RETRIEVEINVENTORY 12");
        }
        try
        {
            // Tops up projectile weapons that are refillable and count as real weapons.
            // ReloadWeaponsNewLevel adds 40 percent of maxAmmo and ReloadWeaponsNewLevel2 adds 65
            // percent, truncated and capped at maxAmmo. For example, with maxAmmo 30 and 10 rounds
            // held, the first gives 10 plus 12, which is 22, and the second gives 10 plus 19,
            // which is 29.
            if (myAgent.statusEffects.hasTrait("ReloadWeaponsNewLevel") || myAgent.statusEffects.hasTrait("ReloadWeaponsNewLevel2"))
            {
                if (myAgent.localPlayer || myAgent.isPlayer == 0)
                {
                    foreach (InvItem invItem17 in myAgent.inventory.InvItemList)
                    {
                        if (invItem17.itemType == "WeaponProjectile" && !invItem17.noRefills && !invItem17.Categories.Contains("NotRealWeapons"))
                        {
                            if (myAgent.statusEffects.hasTrait("ReloadWeaponsNewLevel"))
                            {
                                invItem17.invItemCount += (int)(invItem17.maxAmmo * 0.4f);
                            }
                            else if (myAgent.statusEffects.hasTrait("ReloadWeaponsNewLevel2"))
                            {
                                invItem17.invItemCount += (int)(invItem17.maxAmmo * 0.65f);
                            }
                            if (invItem17.invItemCount > invItem17.maxAmmo)
                            {
                                invItem17.invItemCount = invItem17.maxAmmo;
                            }
                        }
                    }
                    // A projectile special ability is refilled to its initCount whenever either
                    // reload trait is present.
                    if (myAgent.inventory.equippedSpecialAbility != null)
                    {
                        if (myAgent.inventory.equippedSpecialAbility.itemType == "WeaponProjectile")
                        {
                            myAgent.inventory.equippedSpecialAbility.invItemCount = myAgent.inventory.equippedSpecialAbility.initCount;
                        }
                    }
                }
            }
        }
        catch
        {
            Debug.LogError("FAILED RETRIEVEINVENTORY 13");
        }
        try
        {
            if (myAgent.statusEffects.hasTrait("MoneyAtLevelStart") || myAgent.statusEffects.hasTrait("MoneyAtLevelStart2"))
            {
                // A player's bonus is applied by its own client and an NPC's by the server, so
                // each bonus is granted in one place only.
                if ((myAgent.isPlayer != 0 && myAgent.localPlayer) || (gameController.serverPlayer && myAgent.isPlayer == 0))
                {
                    myAgent.AddMoneyAtPlayerStart();
                }
            }
            if (myAgent.statusEffects.hasStatusEffect("Revenue"))
            {
                if ((myAgent.isPlayer != 0 && myAgent.localPlayer) || (gameController.serverPlayer && myAgent.isPlayer == 0))
                {
                    myAgent.AddRevenueAtPlayerStart();
                }
            }
        }
        catch
        {
            Debug.LogError("FAILED RETRIEVEINVENTORY 13");
        }
        gameController = null;
    }

    /// <summary>
    /// Waits until loading has fully completed before making this item the inventory's money and
    /// running MoneyCheck. The money item is the one carried in the slot, not a fresh one.
    /// </summary>
    private IEnumerator SetInventoryMoney(Agent myAgent, InvItem myInvItem)
    {
        GameController gameController = GameController.gameController;
        while (!gameController.loadCompleteReally)
        {
            yield return null;
        }
        Debug.Log(string.Concat(new object[]
        {
            "Money Test 3: ",
            myAgent,
            " - ",
            myInvItem.invItemCount.ToString()
        }));
        myAgent.inventory.money = myInvItem;
        myAgent.inventory.MoneyCheck();
        yield break;
    }

    /// <summary>
    /// Starts the status-effect coroutine, which waits for the agent before restoring anything.
    /// </summary>
    public void RetrieveStatusEffects(int playerNum, Agent npcAgent)
    {
        base.StartCoroutine(this.RetrieveStatusEffects2(playerNum, npcAgent));
    }

    /// <summary>
    /// Waits while a client is still restoring its character, then looks up the agent once per
    /// frame, falling back to npcAgent, until one is found.
    /// </summary>
    public IEnumerator RetrieveStatusEffects2(int playerNum, Agent npcAgent)
    {
        GameController gameController = GameController.gameController;
        Agent myAgent = null;
        while (gameController.clientRestoringCharacter && !gameController.loadedClientData)
        {
            yield return null;
        }
        do
        {
            if (gameController.multiplayerMode && playerNum > 0)
            {
                for (int i = 0; i < gameController.playerAgentList.Count; i++)
                {
                    if (gameController.playerAgentList[i].playerColor == playerNum)
                    {
                        myAgent = gameController.playerAgentList[i];
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < gameController.playerAgentList.Count; i++)
                {
                    if (gameController.playerAgentList[i].isPlayer == playerNum)
                    {
                        myAgent = gameController.playerAgentList[i];
                        break;
                    }
                }
            }
            if (myAgent == null)
            {
                myAgent = npcAgent;
            }
            if (myAgent == null)
            {
                yield return null;
            }
        }
        while (myAgent == null);
        this.RetrieveStatusEffects3(myAgent, playerNum, npcAgent);
        yield break;
    }

    /// <summary>
    /// Hands the slot's effect and trait lists to myAgent and prunes them. It then restarts the
    /// update coroutines for what is left and starts RetrieveStatusEffects4 for the flags and trait
    /// side effects. The slot's lists are set to null at the end, so each slot's effects can be
    /// retrieved only once.
    /// </summary>
    public void RetrieveStatusEffects3(Agent myAgent, int playerNum, Agent npcAgent)
    {
        Debug.Log(string.Concat(new object[]
        {
            "RetrieveStatusEffects3: ",
            myAgent,
            " - ",
            playerNum.ToString(),
            " - ",
            npcAgent
        }));
        List<Trait> list = new List<Trait>();
        // Under NewCharacterEveryLevel, the traits the new character was just given are set aside
        // before the stored lists replace the agent's.
        if (myAgent.gc.challenges.Contains("NewCharacterEveryLevel"))
        {
            foreach (Trait trait in myAgent.statusEffects.TraitList)
            {
                if (trait.justAddedForNewCharacterEveryLevel)
                {
                    list.Add(trait);
                }
            }
        }
        if (this.statusEffectList[playerNum] == null)
        {
            Debug.LogError("Couldn't retrieve status effects for player " + playerNum.ToString());
            return;
        }
        // The agent's effect and trait lists are set to the lists from the slot.
        myAgent.statusEffects.StatusEffectList = this.statusEffectList[playerNum];
        myAgent.statusEffects.TraitList = this.traitList[playerNum];
        bool flag;
        // Each pass removes at most one item and then leaves the foreach, because removing from a
        // list during foreach would break the enumeration. The do-while repeats until a whole pass
        // removes nothing.
        do
        {
            flag = false;
            foreach (StatusEffect statusEffect in this.statusEffectList[playerNum])
            {
                // An effect goes if it is not kept between levels, or if its curTime is 0. A kept
                // effect whose curTime is 0 is therefore removed as well.
                if (!statusEffect.keepBetweenLevels || statusEffect.curTime == 0)
                {
                    this.statusEffectList[playerNum].Remove(statusEffect);
                    if (!myAgent.localPlayer)
                    {
                        myAgent.statusEffects.StatusEffectList.Remove(statusEffect);
                    }
                    flag = true;
                    // A trait whose name matches the removed effect is removed along with it.
                    foreach (Trait trait2 in this.traitList[playerNum])
                    {
                        if (trait2.traitName == statusEffect.statusEffectName)
                        {
                            this.traitList[playerNum].Remove(trait2);
                            if (myAgent.localPlayer)
                            {
                                break;
                            }
                            myAgent.statusEffects.TraitList.Remove(trait2);
                            break;
                        }
                    }
                    if (flag)
                    {
                        break;
                    }
                }
            }
            // Under NewCharacterEveryLevel, a player loses every trait not marked addedInGame.
            // That drops the old character's built-in traits and keeps the ones gained during
            // play.
            foreach (Trait trait3 in this.traitList[playerNum])
            {
                if (myAgent.gc.challenges.Contains("NewCharacterEveryLevel"))
                {
                    if ((myAgent.isPlayer != 0 || myAgent.playerColor != 0) && !trait3.addedInGame)
                    {
                        this.traitList[playerNum].Remove(trait3);
                        if (!myAgent.localPlayer)
                        {
                            myAgent.statusEffects.TraitList.Remove(trait3);
                        }
                        flag = true;
                        break;
                    }
                }
            }
        }
        while (flag);
        // The new character's own traits, set aside earlier, are added back, and their just-added
        // marker is cleared.
        if (myAgent.gc.challenges.Contains("NewCharacterEveryLevel"))
        {
            foreach (Trait trait4 in list)
            {
                this.traitList[playerNum].Add(trait4);
                trait4.justAddedForNewCharacterEveryLevel = false;
            }
        }
        try
        {
            // Traits flagged requiresUpdates, and every remaining effect, get their update
            // coroutines restarted on the agent.
            foreach (Trait trait5 in this.traitList[playerNum])
            {
                if (trait5.requiresUpdates)
                {
                    myAgent.statusEffects.StartCoroutine(myAgent.statusEffects.UpdateTrait(trait5));
                }
            }
        }
        catch
        {
            Debug.LogError("Error: Couldn't finish UpdateTraits in SessionData");
        }
        try
        {
            foreach (StatusEffect statusEffect2 in this.statusEffectList[playerNum])
            {
                myAgent.StartCoroutine(myAgent.statusEffects.UpdateStatusEffect(statusEffect2, true));
            }
        }
        catch
        {
            Debug.LogError("Error: Couldn't finish UpdateStatusEffects in SessionData");
        }
        // The follow-up is started before the slot's lists are set to null. RetrieveStatusEffects4
        // reads only the flag arrays, not these lists.
        base.StartCoroutine(this.RetrieveStatusEffects4(playerNum, npcAgent));
        this.statusEffectList[playerNum] = null;
        this.traitList[playerNum] = null;
    }

    /// <summary>
    /// Finishes restoring a slot one frame later. It restores the ghost and character flags,
    /// reapplies effects that come from traits, moves debt and cop-payment effects up a stage,
    /// reapplies follower traits on the server, and marks the agent as having all its data. If the
    /// agent still has the super ability on a level that has a mayor, it also applies a boost for
    /// its character type.
    /// </summary>
    private IEnumerator RetrieveStatusEffects4(int playerNum, Agent npcAgent)
    {
        yield return null;
        GameController gameController = GameController.gameController;
        Debug.Log(string.Concat(new object[]
        {
            "RetrieveStatusEffects4: ",
            playerNum.ToString(),
            " - ",
            npcAgent,
            " - ",
            gameController.playerAgent
        }));
        Agent myAgent = null;
        while (gameController.playerAgent == null)
        {
            yield return null;
        }
        // Unlike the earlier coroutines, the lookup runs only once. If no player matches, npcAgent
        // is used.
        try
        {
            if (gameController.multiplayerMode && playerNum > 0)
            {
                for (int i = 0; i < gameController.playerAgentList.Count; i++)
                {
                    if (gameController.playerAgentList[i].playerColor == playerNum)
                    {
                        myAgent = gameController.playerAgentList[i];
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < gameController.playerAgentList.Count; i++)
                {
                    if (gameController.playerAgentList[i].isPlayer == playerNum)
                    {
                        myAgent = gameController.playerAgentList[i];
                        break;
                    }
                }
            }
        }
        catch
        {
            Debug.LogError("FAILED RETRIEVESTATUSEFFECTS 1");
        }
        if (myAgent == null)
        {
            myAgent = npcAgent;
        }
        try
        {
            // Only the server or the owning client sets the ghost flag.
            if (gameController.serverPlayer || myAgent.localPlayer)
            {
                myAgent.ghost = this.ghost[playerNum];
            }
            // The flags are restored for NPCs, and for players when NewCharacterEveryLevel is off.
            // Under the challenge, a player gets only upperCrusty, in the else branch.
            if (!gameController.challenges.Contains("NewCharacterEveryLevel") || (myAgent.isPlayer == 0 && myAgent.playerColor == 0))
            {
                myAgent.zombified = this.zombified[playerNum];
                myAgent.loud = this.loud[playerNum];
                myAgent.shapeShifter = this.shapeShifter[playerNum];
                try
                {
                    myAgent.electronic = this.electronic[playerNum];
                }
                catch
                {
                }
                try
                {
                    myAgent.oma.bodyGuarded = this.bodyGuarded[playerNum];
                    // A bodyguarded agent gets a new map marker on the new level.
                    if (myAgent.oma.bodyGuarded)
                    {
                        myAgent.SpawnNewMapMarker();
                    }
                }
                catch
                {
                }
                myAgent.inhuman = this.inhuman[playerNum];
                try
                {
                    myAgent.beast = this.beast[playerNum];
                }
                catch
                {
                }
                myAgent.enforcer = this.enforcer[playerNum];
                try
                {
                    myAgent.firefighter = this.firefighter[playerNum];
                }
                catch
                {
                }
                myAgent.timeSinceLastTookDrugs = this.timeSinceLastTookDrugs[playerNum];
                // Shirtless and pantsless go through the hitbox setters. Whenever either ends up
                // set, the sprite's colours are marked dirty and the renderer is refreshed.
                myAgent.agentHitboxScript.SetShirtless(this.shirtless[playerNum]);
                myAgent.agentHitboxScript.SetPantsless(this.pantsless[playerNum]);
                if (myAgent.shirtless || myAgent.pantsless)
                {
                    myAgent.objectSprite.agentColorDirty = true;
                    myAgent.objectSprite.RefreshRenderer();
                }
                try
                {
                    myAgent.upperCrusty = this.upperCrusty[playerNum];
                }
                catch
                {
                }
                try
                {
                    myAgent.aboveTheLaw = this.aboveTheLaw[playerNum];
                }
                catch
                {
                }
                try
                {
                    myAgent.copsDontCare = this.copsDontCare[playerNum];
                }
                catch
                {
                }
                try
                {
                    myAgent.confused = this.confused[playerNum];
                    // Diminutive is restored from the slot only when NewCharacterEveryLevel is
                    // off. The scale change for it comes later in this method.
                    if (!gameController.challenges.Contains("NewCharacterEveryLevel"))
                    {
                        try
                        {
                            myAgent.diminutive = this.diminutive[playerNum];
                        }
                        catch
                        {
                        }
                    }
                    myAgent.enslavedByPlayer = this.enslavedByPlayer[playerNum];
                    try
                    {
                        myAgent.oma.superSpecialAbility = this.superSpecialAbility[playerNum];
                    }
                    catch
                    {
                    }
                    // A client restoring its own agent's super ability reports it through
                    // objectMult.CallCmdSetSuperSpecial.
                    if (myAgent.oma.superSpecialAbility && !gameController.serverPlayer && myAgent.localPlayer)
                    {
                        myAgent.objectMult.CallCmdSetSuperSpecial(true);
                    }
                    myAgent.mutinous = this.mutinous[playerNum];
                    try
                    {
                        myAgent.preventsMindControl = this.preventsMindControl[playerNum];
                        myAgent.preventStatusEffects = this.preventStatusEffects[playerNum];
                        myAgent.wontFlee = this.wontFlee[playerNum];
                        myAgent.mustFlee = this.mustFlee[playerNum];
                        myAgent.originalWerewolf = this.originalWerewolf[playerNum];
                        myAgent.ownersNotHostile = this.ownersNotHostile[playerNum];
                        myAgent.bigCollider = this.bigCollider[playerNum];
                        myAgent.hasMindControl = this.hasMindControl[playerNum];
                        myAgent.bodyguardedWantsRevenge = this.bodyguardedWantsRevenge[playerNum];
                    }
                    catch
                    {
                    }
                    myAgent.hardToSeeFromDistance = this.hardToSeeFromDistance[playerNum];
                    myAgent.feelingLucky = this.feelingLucky[playerNum];
                    myAgent.feelingUnlucky = this.feelingUnlucky[playerNum];
                    myAgent.scary = this.scary[playerNum];
                    myAgent.scary2 = this.scary2[playerNum];
                }
                catch
                {
                    Debug.LogError("FAILED RETRIEVESTATUSEFFECTS 3");
                }
            }
            else
            {
                // A player under NewCharacterEveryLevel keeps upperCrusty only when an UpperCrusty
                // trait gained during play is present.
                try
                {
                    bool flag = false;
                    for (int i = 0; i < myAgent.statusEffects.TraitList.Count; i++)
                    {
                        Trait trait = myAgent.statusEffects.TraitList[i];
                        if (trait.traitName == "UpperCrusty" && trait.addedInGame)
                        {
                            flag = true;
                        }
                    }
                    if (flag)
                    {
                        myAgent.upperCrusty = this.upperCrusty[playerNum];
                    }
                }
                catch
                {
                }
            }
        }
        catch
        {
            Debug.LogError("FAILED RETRIEVESTATUSEFFECTS 2");
        }
        try
        {
            // On the server, an agent with EveryoneHatesZombie starts its late danger spawn and is
            // marked as having one.
            if (myAgent.statusEffects.hasTrait("EveryoneHatesZombie"))
            {
                if (gameController.serverPlayer)
                {
                    myAgent.StartCoroutine(myAgent.SpawnDangerMajorMinorLate());
                    myAgent.hasDangerMajorMinor = true;
                }
            }
        }
        catch
        {
            Debug.LogError("FAILED RETRIEVESTATUSEFFECTS 4");
        }
        try
        {
            // A ghost, or a player at zero health, is sent back as a ghost once loading completes.
            // Only the server or the owning client does this.
            if (myAgent.ghost || (myAgent.health <= 0f && (myAgent.isPlayer > 0 || myAgent.playerColor != 0)))
            {
                if (gameController.serverPlayer || myAgent.localPlayer)
                {
                    Debug.Log(string.Concat(new object[]
                    {
                        "SessionData Ghost 2: ",
                        myAgent,
                        " - ",
                        myAgent.playerColor.ToString(),
                        " - ",
                        myAgent.ghost.ToString(),
                        " - ",
                        myAgent.health.ToString()
                    }));
                    base.StartCoroutine(this.RespawnAsGhostWhenPossible(myAgent));
                }
            }
        }
        catch
        {
            Debug.LogError("FAILED RETRIEVESTATUSEFFECTS 5");
        }
        try
        {
            // A diminutive agent's sprite is scaled to two thirds on x and y, and z is kept. This
            // happens through the trait or through the stored flag when the challenge is off.
            if (myAgent.statusEffects.hasTrait("Diminutive") || (this.diminutive[playerNum] && !gameController.challenges.Contains("NewCharacterEveryLevel")))
            {
                myAgent.oma.diminutive = true;
                myAgent.agentSpriteTransform.localScale = new Vector3(0.666666f, 0.666666f, myAgent.agentSpriteTransform.localScale.z);
            }
        }
        catch
        {
            Debug.LogError("FAILED RETRIEVESTATUSEFFECTS 6");
        }
        try
        {
            // Roller-skate traits reset the movement physics, give the collider the bouncy light
            // material and show all four footwear objects.
            if (myAgent.statusEffects.hasTrait("RollerSkates") || myAgent.statusEffects.hasTrait("RollerSkates2"))
            {
                myAgent.movement.SetPhysics("Normal");
                myAgent.GetComponent<CircleCollider2D>().sharedMaterial = myAgent.movement.bouncyLightPhysics;
                myAgent.agentHitboxScript.footwear1.gameObject.SetActive(true);
                myAgent.agentHitboxScript.footwear2.gameObject.SetActive(true);
                myAgent.agentHitboxScript.footwear1WB.gameObject.SetActive(true);
                myAgent.agentHitboxScript.footwear2WB.gameObject.SetActive(true);
            }
        }
        catch
        {
            Debug.LogError("FAILED RETRIEVESTATUSEFFECTS 6.5");
        }
        try
        {
            if (myAgent.statusEffects.hasTrait("BigCollider"))
            {
                myAgent.bigCollider = true;
            }
        }
        catch
        {
            Debug.LogError("FAILED RETRIEVESTATUSEFFECTS 6.5");
        }
        try
        {
            // AlwaysCrit adds 100 to the agent's critChance each time this runs.
            if (myAgent.statusEffects.hasTrait("AlwaysCrit"))
            {
                myAgent.critChance += 100;
            }
        }
        catch
        {
            Debug.LogError("FAILED RETRIEVESTATUSEFFECTS 6.7");
        }
        try
        {
            // For a local player, traits gained during play and all effects except Ghost are added
            // to the displays when they are not already shown there, and both texts are then
            // refreshed.
            if (myAgent.isPlayer > 0 || myAgent.playerColor != 0)
            {
                if (myAgent.localPlayer)
                {
                    foreach (Trait trait2 in myAgent.statusEffects.TraitList)
                    {
                        if (!myAgent.statusEffects.hasStatusEffect(trait2.traitName) && trait2.addedInGame && !myAgent.statusEffects.myStatusEffectDisplay.HasPiece(trait2.traitName))
                        {
                            myAgent.statusEffects.myTraitDisplay.AddDisplayPiece(null, trait2);
                        }
                    }
                    foreach (StatusEffect statusEffect in myAgent.statusEffects.StatusEffectList)
                    {
                        if (statusEffect.statusEffectName != "Ghost" && !myAgent.statusEffects.myStatusEffectDisplay.HasPiece(statusEffect.statusEffectName))
                        {
                            myAgent.statusEffects.myStatusEffectDisplay.AddDisplayPiece(statusEffect, null);
                        }
                    }
                    myAgent.statusEffects.myStatusEffectDisplay.RefreshStatusEffectText();
                    myAgent.statusEffects.myTraitDisplay.RefreshStatusEffectText();
                }
                // Debt moves up one stage per level: InDebt becomes InDebt2, and InDebt2 becomes
                // InDebt3. When reaching or staying at InDebt3, a multiplayer server calls
                // CallRpcSpawnAssassins for a remote player agent.
                if (myAgent.statusEffects.hasStatusEffect("InDebt"))
                {
                    myAgent.statusEffects.RemoveStatusEffect("InDebt");
                    myAgent.statusEffects.AddStatusEffect("InDebt2", false, true);
                    if (myAgent.localPlayer)
                    {
                        myAgent.statusEffects.myTraitDisplay.RefreshStatusEffectText();
                    }
                }
                else if (myAgent.statusEffects.hasStatusEffect("InDebt2"))
                {
                    myAgent.statusEffects.RemoveStatusEffect("InDebt2");
                    myAgent.statusEffects.AddStatusEffect("InDebt3", false, true);
                    if (myAgent.localPlayer)
                    {
                        myAgent.statusEffects.myTraitDisplay.RefreshStatusEffectText();
                    }
                    if (gameController.serverPlayer && gameController.multiplayerMode && myAgent.isPlayer != 0 && !myAgent.localPlayer)
                    {
                        myAgent.objectMult.CallRpcSpawnAssassins();
                    }
                }
                else if (myAgent.statusEffects.hasStatusEffect("InDebt3"))
                {
                    if (gameController.serverPlayer && gameController.multiplayerMode && myAgent.isPlayer != 0 && !myAgent.localPlayer)
                    {
                        myAgent.objectMult.CallRpcSpawnAssassins();
                    }
                }
                // Players with MustPayCops move from none to OweCops1 and from OweCops1 to
                // OweCops2, where they stay.
                if (myAgent.statusEffects.hasTrait("MustPayCops"))
                {
                    if (myAgent.statusEffects.hasStatusEffect("OweCops1"))
                    {
                        myAgent.statusEffects.RemoveStatusEffect("OweCops1");
                        myAgent.statusEffects.AddStatusEffect("OweCops2", false, true);
                        if (myAgent.localPlayer)
                        {
                            myAgent.statusEffects.myTraitDisplay.RefreshStatusEffectText();
                        }
                    }
                    else if (!myAgent.statusEffects.hasStatusEffect("OweCops2"))
                    {
                        myAgent.statusEffects.AddStatusEffect("OweCops1", false, true);
                        if (myAgent.localPlayer)
                        {
                            myAgent.statusEffects.myTraitDisplay.RefreshStatusEffectText();
                        }
                    }
                }
            }
        }
        catch
        {
            Debug.LogError("FAILED RETRIEVESTATUSEFFECTS 7");
        }
        // On the server, a follower that already has any of these traits has that trait applied
        // again through AddTrait.
        if (myAgent.hasEmployer && gameController.serverPlayer)
        {
            if (myAgent.statusEffects.hasTrait("GenericAgentsAligned"))
            {
                myAgent.statusEffects.AddTrait("GenericAgentsAligned", false, true);
            }
            if (myAgent.statusEffects.hasTrait("MafiaAligned"))
            {
                myAgent.statusEffects.AddTrait("MafiaAligned", false, true);
            }
            if (myAgent.statusEffects.hasTrait("Likeable"))
            {
                myAgent.statusEffects.AddTrait("Likeable", false, true);
            }
            if (myAgent.statusEffects.hasTrait("Likeable2"))
            {
                myAgent.statusEffects.AddTrait("Likeable2", false, true);
            }
            if (myAgent.statusEffects.hasTrait("Unlikeable"))
            {
                myAgent.statusEffects.AddTrait("Unlikeable", false, true);
            }
            if (myAgent.statusEffects.hasTrait("TheLaw"))
            {
                myAgent.statusEffects.AddTrait("TheLaw", false, true);
            }
            if (myAgent.statusEffects.hasTrait("HatesCrepes"))
            {
                myAgent.statusEffects.AddTrait("HatesCrepes", false, true);
            }
            if (myAgent.statusEffects.hasTrait("HatesBlahds"))
            {
                myAgent.statusEffects.AddTrait("HatesBlahds", false, true);
            }
            if (myAgent.statusEffects.hasTrait("HatesScientist"))
            {
                myAgent.statusEffects.AddTrait("HatesScientist", false, true);
            }
            if (myAgent.statusEffects.hasTrait("HatesGorilla"))
            {
                myAgent.statusEffects.AddTrait("HatesGorilla", false, true);
            }
            if (myAgent.statusEffects.hasTrait("DontHitOwnKind"))
            {
                myAgent.statusEffects.AddTrait("DontHitOwnKind", false, true);
            }
        }
        Debug.Log(string.Concat(new object[]
        {
            "RetrievedAllData: ",
            myAgent,
            " - ",
            myAgent.playerUniqueID
        }));
        // Marks the agent as fully restored once every stage above has run, including stages whose
        // try blocks failed.
        myAgent.retrievedAllData = true;
        // A client that was restoring its first player from a save now loads that saved client
        // data, and the restoring flag is cleared.
        if (gameController.clientRestoringCharacter && myAgent.isPlayer == 1 && myAgent.localPlayer && !gameController.serverPlayer)
        {
            myAgent.objectMult.LoadSavedClient();
            gameController.clientRestoringCharacter = false;
        }
        if (myAgent.agentName == "Zombie")
        {
            myAgent.objectSprite.agentColorDirty = true;
            myAgent.agentHitboxScript.MustRefresh();
        }
        // If the agent still has the super ability on a level containing a mayor, it gets a boost
        // for its character type. Stat setters run only when the current modifier is below the
        // target. For example, a Cop2 with strengthStatMod 1 gets SetStrength(2), while one with 3
        // is left alone.
        if (myAgent.oma.superSpecialAbility && gameController.loadLevel.LevelContainsMayor())
        {
            string agentName = myAgent.agentName;
            if (agentName != null)
            {
                switch (agentName)
                {
                    case "Cop2":
                        if (myAgent.strengthStatMod < 2)
                        {
                            myAgent.SetStrength(2);
                        }
                        if (myAgent.enduranceStatMod < 3)
                        {
                            myAgent.SetEndurance(3);
                        }
                        if (myAgent.accuracyStatMod < 3)
                        {
                            myAgent.SetAccuracy(3);
                        }
                        if (myAgent.speedStatMod < 2)
                        {
                            myAgent.SetSpeed(2);
                        }
                        myAgent.inventory.startingHeadPiece = "Cop2Hat";
                        yield break;
                    case "Guard2":
                        if (myAgent.strengthStatMod < 2)
                        {
                            myAgent.SetStrength(2);
                        }
                        if (myAgent.enduranceStatMod < 2)
                        {
                            myAgent.SetEndurance(2);
                        }
                        if (myAgent.accuracyStatMod < 3)
                        {
                            myAgent.SetAccuracy(3);
                        }
                        if (myAgent.speedStatMod < 2)
                        {
                            myAgent.SetSpeed(2);
                            yield break;
                        }
                        yield break;
                    case "Gorilla":
                        if (myAgent.statusEffects.hasTrait("FollowersExtraHealth"))
                        {
                            yield break;
                        }
                        myAgent.statusEffects.AddTrait("FollowersExtraHealth");
                        yield break;
                    case "Firefighter":
                        if (myAgent.inventory.equippedSpecialAbility != null)
                        {
                            myAgent.inventory.equippedSpecialAbility.invItemCount = myAgent.inventory.equippedSpecialAbility.initCount;
                        }
                        yield break;
                    case "Scientist":
                        myAgent.inventory.AddItemOrDrop("CritterUpper", 3);
                        myAgent.inventory.AddItemOrDrop("CyanidePill", 3);
                        myAgent.inventory.AddItemOrDrop("ElectroPill", 3);
                        myAgent.inventory.AddItemOrDrop("Giantizer", 3);
                        myAgent.inventory.AddItemOrDrop("RagePoison", 3);
                        myAgent.inventory.AddItemOrDrop("KillerThrower", 3);
                        myAgent.inventory.AddItemOrDrop("Shrinker", 3);
                        myAgent.inventory.AddItemOrDrop("Steroids", 3);
                        yield break;
                    case "Slavemaster":
                        myAgent.statusEffects.RemoveTrait("RandomPeopleSecretHate");
                        yield break;
                    case "Soldier":
                        if (myAgent.accuracyStatMod < 4)
                        {
                            myAgent.SetAccuracy(4);
                            yield break;
                        }
                        yield break;
                    case "Thief":
                        myAgent.inventory.AddItemOrDrop("SkeletonKey", 1);
                        myAgent.inventory.AddItemOrDrop("SafeCrackingTool", 1);
                        yield break;
                    case "UpperCruster":
                        if (myAgent.enduranceStatMod < 2)
                        {
                            myAgent.SetEndurance(2);
                        }
                        if (myAgent.speedStatMod < 2)
                        {
                            myAgent.SetSpeed(2);
                        }
                        if (!myAgent.statusEffects.hasTrait("UpperCrusty"))
                        {
                            myAgent.statusEffects.AddTrait("UpperCrusty");
                        }
                        // The colour is set as RGB 74, 74, 74 with full alpha.
                        myAgent.agentHitboxScript.legsColor = new Color32(74, 74, 74, byte.MaxValue);
                        yield break;
                    case "Zombie":
                        if (myAgent.strengthStatMod < 3)
                        {
                            myAgent.SetStrength(3);
                        }
                        if (myAgent.enduranceStatMod < 2)
                        {
                            myAgent.SetEndurance(2);
                            // For a Zombie, raising endurance also refills health to the new
                            // maximum and updates the local health bar or the agent's health bar.
                            myAgent.health = myAgent.healthMax;
                            if (myAgent.isPlayer > 0 && myAgent.localPlayer)
                            {
                                myAgent.healthBar.StartChange();
                            }
                            else if (!myAgent.localPlayer && myAgent.agentHealthBar != null)
                            {
                                myAgent.agentHealthBar.ChangeHealth();
                            }
                        }
                        if (myAgent.speedStatMod < 2)
                        {
                            myAgent.SetSpeed(2);
                            yield break;
                        }
                        yield break;
                    // Businessman is the only case that leaves the switch instead of returning,
                    // and so reaches the FeelingGood check below.
                    case "Businessman":
                        break;
                    default:
                        yield break;
                }
                // A Businessman with FeelingGood gains four status effects.
                if (myAgent.statusEffects.hasTrait("FeelingGood"))
                {
                    myAgent.statusEffects.AddStatusEffect("Fast", false);
                    myAgent.statusEffects.AddStatusEffect("KillerThrower", false);
                    myAgent.statusEffects.AddStatusEffect("ResistDamageMed", false);
                    myAgent.statusEffects.AddStatusEffect("Accurate", false);
                    yield break;
                }
            }
        }
        yield break;
    }

    /// <summary>
    /// Waits for loading to complete before respawning the agent as a ghost.
    /// </summary>
    private IEnumerator RespawnAsGhostWhenPossible(Agent myAgent)
    {
        while (!myAgent.gc.loadComplete)
        {
            yield return null;
        }
        myAgent.statusEffects.RespawnAsGhost(true, true);
        yield break;
    }

    public void FinalRetrieve()
    {
    }

    /// <summary>
    /// Sets debt, investment and revenue to zero in all 30 slots. Unlike ClearDataIndividual, it
    /// leaves every other value alone.
    /// </summary>
    public void ClearDebtAndInvestments()
    {
        for (int i = 0; i < 30; i++)
        {
            try
            {
                this.debtAmount[i] = 0;
                this.investment[i] = 0;
                this.revenueAmount[i] = 0;
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Resets the whole run. Every slot that still has EndStats is cleared, the four-player flags
    /// are reset, and the shared syringe lists are emptied both here and on gameController. The run
    /// defaults are restored and the level type and theme are reset. Slots whose EndStats were set
    /// to null by ClearNPCData are skipped, since ClearNPCData has already cleared them.
    /// </summary>
    public void ClearData()
    {
        Debug.Log("CLEAR DATA");
        GameController gameController = GameController.gameController;
        for (int i = 0; i < 30; i++)
        {
            if (this.endStats[i] != null)
            {
                this.ClearDataIndividual(i);
            }
        }
        for (int i = 0; i < 4; i++)
        {
            this.fourPlayerActive[i] = false;
        }
        // Clears the syringe lists held here and gameController's own lists.
        this.syringesIdentified.Clear();
        this.syringeReferences.Clear();
        this.syringeColorsAvailable.Clear();
        gameController.syringesIdentified.Clear();
        gameController.syringeReferences.Clear();
        gameController.syringeColorsAvailable.Clear();
        this.questItemsGiven.Clear();
        this.availableAgentsNewCharacterEveryLevel.Clear();
        this.continues = 3;
        this.levelTheme = -1;
        this.stockPrice = 1f;
        this.currentStockPrice = 1f;
        this.agentsCompletedBigQuest.Clear();
        // In debug mode the level theme goes back to originalLevelTheme; otherwise it is set to 0.
        if (gameController.debugMode)
        {
            gameController.levelTheme = gameController.originalLevelTheme;
        }
        else
        {
            gameController.levelTheme = 0;
        }
        // Leaving from a HomeBase level sets justCameFromHomeBase before the level type is reset
        // to Normal.
        if (gameController.levelType == "HomeBase")
        {
            gameController.justCameFromHomeBase = true;
        }
        gameController.levelType = "Normal";
        this.gameCode = "";
    }

    /// <summary>
    /// Fully resets slot i, including the EndStats totals, skill, election, quest-category and
    /// counter values that ClearNormalData leaves alone. It then calls ClearNormalData. It assumes
    /// endStats[i] is not null, which ClearData checks before calling it.
    /// </summary>
    public void ClearDataIndividual(int i)
    {
        GameController gameController = GameController.gameController;
        this.endStats[i].killed = 0;
        this.endStats[i].knockedOut = 0;
        this.endStats[i].indirectlyKilled = 0;
        this.endStats[i].innocentsKilled = 0;
        this.endStats[i].angered = 0;
        this.endStats[i].damageTaken = 0;
        this.endStats[i].timeTaken = 0f;
        this.endStats[i].destruction = 0;
        this.endStats[i].stoleItems = 0;
        this.endStats[i].treasuresFound = 0;
        this.endStats[i].moneyFound = 0;
        this.endStats[i].moneySpent = 0;
        this.endStats[i].itemsUsed = 0;
        this.endStats[i].gunsUsed = false;
        this.endStats[i].meleeUsed = false;
        this.skillLevel[i] = 1;
        this.skillPoints[i] = 0;
        try
        {
            // A QuickGame run that is not quitting to the menu resets the election score to -3;
            // otherwise it is reset to -5.
            if (gameController.sessionDataBig.challenges.Contains("QuickGame") && !gameController.loadLevel.quittingToMainMenu)
            {
                this.electionScore[i] = -3;
            }
            else
            {
                this.electionScore[i] = -5;
            }
        }
        catch
        {
        }
        try
        {
            this.electionBribedMob[i] = false;
        }
        catch
        {
        }
        try
        {
            this.setInitialCategories[i] = false;
            this.category1[i] = "";
            this.category2[i] = "";
            this.category3[i] = "";
        }
        catch
        {
        }
        this.drankAlcoholicBeverages[i] = 0;
        try
        {
            this.firesExtinguished[i] = 0;
        }
        catch
        {
        }
        try
        {
            this.mechHealth[i] = 0;
        }
        catch
        {
        }
        this.usedOnlyFists[i] = 0;
        // These three counters are shared by all slots, so they are reset on every call, whichever
        // slot is being cleared.
        this.gangbangersKilled = 0;
        this.gravestonesDestroyed = 0;
        this.timeTakenTotal = 0f;
        this.critChance[i] = 0;
        this.debtAmount[i] = 0;
        try
        {
            this.revenueAmount[i] = 0;
        }
        catch
        {
        }
        try
        {
            this.investment[i] = 0;
        }
        catch
        {
        }
        try
        {
            this.specialAbilityCount[i] = 0;
        }
        catch
        {
        }
        this.levelsGained[i] = 0;
        this.deathMethod[i] = "";
        this.deathMethodItem[i] = "";
        this.deathMethodObject[i] = "";
        this.deathKiller[i] = "";
        this.agentOriginalName[i] = "";
        this.previousAgentName[i] = "";
        this.agentName[i] = "";
        this.ClearNormalData(i);
    }

    /// <summary>
    /// Wipes every filled follower slot from 6 to 29 and sets its EndStats to null. Later Store
    /// calls for those slots do not need EndStats, and ClearData skips them.
    /// </summary>
    public void ClearNPCData()
    {
        for (int i = 6; i < 30; i++)
        {
            if (this.filled[i])
            {
                this.filled[i] = false;
                this.agentName[i] = "";
                this.agentOriginalName[i] = "";
                this.gender[i] = "";
                this.firstName[i] = "";
                this.lastName[i] = "";
                this.ClearNormalData(i);
                this.endStats[i] = null;
            }
        }
    }

    /// <summary>
    /// Resets slot i's character data: flags, stats, equipment and lists, and colours. It does not
    /// touch the run counters that ClearDataIndividual handles.
    /// </summary>
    public void ClearNormalData(int i)
    {
        this.filled[i] = false;
        this.health[i] = 0f;
        this.healthMax[i] = 0f;
        this.ghost[i] = false;
        this.zombified[i] = false;
        this.loud[i] = false;
        this.shapeShifter[i] = false;
        try
        {
            this.electronic[i] = false;
        }
        catch
        {
        }
        try
        {
            this.bodyGuarded[i] = false;
        }
        catch
        {
        }
        this.inhuman[i] = false;
        try
        {
            this.beast[i] = false;
        }
        catch
        {
        }
        this.enforcer[i] = false;
        try
        {
            this.firefighter[i] = false;
        }
        catch
        {
        }
        this.shirtless[i] = false;
        this.pantsless[i] = false;
        this.scary[i] = false;
        this.scary2[i] = false;
        try
        {
            this.ownersNotHostile[i] = false;
        }
        catch
        {
        }
        try
        {
            this.bigCollider[i] = false;
        }
        catch
        {
        }
        try
        {
            this.hasMindControl[i] = false;
        }
        catch
        {
        }
        try
        {
            this.bodyguardedWantsRevenge[i] = false;
        }
        catch
        {
        }
        this.feelingLucky[i] = false;
        this.feelingUnlucky[i] = false;
        this.confused[i] = false;
        this.diminutive[i] = false;
        this.upperCrusty[i] = false;
        try
        {
            this.aboveTheLaw[i] = false;
        }
        catch
        {
        }
        try
        {
            this.copsDontCare[i] = false;
        }
        catch
        {
        }
        this.enslavedByPlayer[i] = false;
        this.mutinous[i] = false;
        try
        {
            this.preventsMindControl[i] = false;
            this.preventStatusEffects[i] = false;
            this.wontFlee[i] = false;
            this.mustFlee[i] = false;
            this.originalWerewolf[i] = false;
        }
        catch
        {
        }
        try
        {
            this.superSpecialAbility[i] = false;
        }
        catch
        {
        }
        // This resets to 1 rather than 0.
        this.hardToSeeFromDistance[i] = 1f;
        this.timeSinceLastTookDrugs[i] = 0f;
        this.enduranceStatDefault[i] = 0;
        this.enduranceStatMod[i] = 0;
        this.speedMax[i] = 0;
        this.speedStatDefault[i] = 0;
        this.speedStatMod[i] = 0;
        this.strength[i] = 0;
        this.strengthMax[i] = 0;
        this.strengthStatDefault[i] = 0;
        this.strengthStatMod[i] = 0;
        this.accuracyStatDefault[i] = 0;
        this.accuracyStatMod[i] = 0;
        this.critChance[i] = 0;
        this.employerNum[i] = 0;
        this.debtAmount[i] = 0;
        try
        {
            this.revenueAmount[i] = 0;
        }
        catch
        {
        }
        try
        {
            this.specialAbilityCount[i] = 0;
        }
        catch
        {
        }
        this.levelsGained[i] = 0;
        this.deathMethod[i] = "";
        this.deathMethodItem[i] = "";
        this.deathMethodObject[i] = "";
        this.deathKiller[i] = "";
        this.agentOriginalName[i] = "";
        this.previousAgentName[i] = "";
        if (i > 0)
        {
            try
            {
                this.bigQuest[i - 1] = "";
                this.bigQuestStatusGame[i - 1] = "";
                this.bigQuestStatusTheme[i - 1] = "";
                this.bigQuestCountGame[i - 1] = 0;
                this.bigQuestCountTheme[i - 1] = 0;
            }
            catch
            {
                Debug.LogError("Error Clearing BigQuests");
            }
            try
            {
                this.debtAmount[i - 1] = 0;
            }
            catch
            {
            }
            try
            {
                this.revenueAmount[i - 1] = 0;
            }
            catch
            {
            }
        }
        this.modMeleeSkill[i] = 0;
        this.modGunSkill[i] = 0;
        this.modToughness[i] = 0;
        this.modVigilant[i] = 0;
        // The slot's lists are emptied where they exist rather than replaced. Slots that were
        // retrieved earlier are already null and are skipped.
        if (this.statusEffectList[i] != null)
        {
            this.statusEffectList[i].Clear();
        }
        if (this.traitList[i] != null)
        {
            this.traitList[i].Clear();
        }
        if (this.invItemList[i] != null)
        {
            this.invItemList[i].Clear();
        }
        try
        {
            if (this.shownTraits[i] != null)
            {
                this.shownTraits[i].Clear();
            }
        }
        catch
        {
        }
        this.equippedWeapon[i] = null;
        this.equippedSpecialAbility[i] = null;
        this.equippedArmor[i] = null;
        this.equippedArmorHead[i] = null;
        this.defaultArmorHead[i] = null;
        // Color.white is converted to Color32, giving 255 for all four channels.
        this.bodyColor[i] = Color.white;
        this.legsColor[i] = Color.white;
        this.eyesColor[i] = Color.white;
        this.bodyType[i] = "";
        this.bodyColorName[i] = "";
        this.legsColorName[i] = "";
        this.cantShowHairUnderHeadPiece[i] = false;
        this.customCharacterData[i] = null;
    }

    /// <summary>
    /// The singleton, set only in RealAwake. Awake and RealAwake compare against it to detect
    /// duplicates.
    /// </summary>
    public static SessionData sessionData;

    /// <summary>
    /// Set by Store on success and also on its early-exit path.
    /// </summary>
    public bool gotData;

    public string randomSeedLetter;

    public int randomSeedNum;

    public string gameCode;

    /// <summary>
    /// True once Store has written the slot. ClearNormalData and ClearNPCData set it back to false.
    /// </summary>
    public bool[] filled;

    public string[] agentName;

    public string[] agentOriginalName;

    public string[] gender;

    public string[] firstName;

    public string[] lastName;

    public float[] health;

    public float[] healthMax;

    /// <summary>
    /// Set from agent.ghost and forced true by Store for dead player agents. RetrieveStatusEffects4
    /// uses it to send the agent back as a ghost.
    /// </summary>
    public bool[] ghost;

    public bool[] zombified;

    public bool[] loud;

    public bool[] shapeShifter;

    public bool[] electronic;

    public bool[] bodyGuarded;

    public bool[] inhuman;

    public bool[] beast;

    public bool[] enforcer;

    public bool[] firefighter;

    public bool[] shirtless;

    public bool[] pantsless;

    public bool[] scary;

    public bool[] scary2;

    public bool[] ownersNotHostile;

    public bool[] bigCollider;

    public bool[] hasMindControl;

    public bool[] bodyguardedWantsRevenge;

    public bool[] confused;

    public bool[] diminutive;

    public bool[] upperCrusty;

    public bool[] aboveTheLaw;

    public bool[] copsDontCare;

    public bool[] enslavedByPlayer;

    public bool[] mutinous;

    public bool[] preventsMindControl;

    public bool[] preventStatusEffects;

    public bool[] wontFlee;

    public bool[] mustFlee;

    public bool[] originalWerewolf;

    public bool[] superSpecialAbility;

    public bool[] feelingLucky;

    public bool[] feelingUnlucky;

    /// <summary>
    /// Reset to 1 by ClearNormalData rather than 0.
    /// </summary>
    public float[] hardToSeeFromDistance;

    public float[] timeSinceLastTookDrugs;

    public int[] enduranceStatDefault;

    public int[] enduranceStatMod;

    public int[] speedMax;

    public int[] speedStatDefault;

    public int[] speedStatMod;

    public int[] strength;

    public int[] strengthMax;

    public int[] strengthStatDefault;

    public int[] strengthStatMod;

    public int[] accuracyStatDefault;

    public int[] accuracyStatMod;

    public int[] critChance;

    /// <summary>
    /// 0 means no stored employer. Values 1 to 4 are mapped by RetrieveStats3 to playerAgent
    /// through playerAgent4.
    /// </summary>
    public int[] employerNum;

    public int[] debtAmount;

    public int[] revenueAmount;

    public int[] investment;

    public int[] specialAbilityCount;

    public int[] levelsGained;

    public string[] deathMethod;

    public string[] deathMethodItem;

    public string[] deathMethodObject;

    public string[] deathKiller;

    /// <summary>
    /// The agent name at the time of the last Store. Under NewCharacterEveryLevel,
    /// RetrieveInventory3 uses it to find the previous character's exclusive starting items and its
    /// drop rules.
    /// </summary>
    public string[] previousAgentName;

    public int[] modMeleeSkill;

    public int[] modGunSkill;

    public int[] modToughness;

    public int[] modVigilant;

    /// <summary>
    /// The stored effects and traits for a slot. Each is null until Store fills it and is set back
    /// to null once RetrieveStatusEffects3 has handed it over.
    /// </summary>
    public List<StatusEffect>[] statusEffectList;

    public List<Trait>[] traitList;

    /// <summary>
    /// The stored items for a slot. Null until Store fills it, and set back to null once
    /// RetrieveInventory3 has relinked the items.
    /// </summary>
    public List<InvItem>[] invItemList;

    public List<string>[] shownTraits;

    /// <summary>
    /// The stored equipment is matched again by name and count in RetrieveInventory3. It is not
    /// equipped as the same object.
    /// </summary>
    public InvItem[] equippedWeapon;

    public InvItem[] equippedSpecialAbility;

    public InvItem[] equippedArmor;

    public InvItem[] equippedArmorHead;

    public InvItem[] defaultArmorHead;

    public int[] skillPoints;

    public int[] skillLevel;

    /// <summary>
    /// Starts at -5. ClearDataIndividual resets it to -3 or -5.
    /// </summary>
    public int[] electionScore;

    public bool[] electionBribedMob;

    public bool[] setInitialCategories;

    public string[] category1;

    public string[] category2;

    public string[] category3;

    public int[] drankAlcoholicBeverages;

    public int[] firesExtinguished;

    public int[] usedOnlyFists;

    public int[] mechHealth;

    public string[] bigQuest;

    public string[] bigQuestStatusGame;

    public string[] bigQuestStatusTheme;

    public int[] bigQuestCountGame;

    public int[] bigQuestCountTheme;

    public List<string> bigQuestsCompleted;

    public List<int> agentsCompletedBigQuest;

    public int gangbangersKilled;

    public int gravestonesDestroyed;

    public float timeTakenTotal;

    public float stockPrice;

    public float currentStockPrice;

    public Color32[] skinColor;

    public string[] skinColorName;

    public Color32[] hairColor;

    public string[] hairColorName;

    public Color32[] facialHairColor;

    public string[] facialHairColorName;

    public Color32[] bodyColor;

    public Color32[] legsColor;

    public Color32[] eyesColor;

    public string[] bodyType;

    public string[] bodyColorName;

    public string[] legsColorName;

    public string[] hairType;

    public string[] facialHairType;

    public string[] headPieceType;

    public bool[] canHaveFacialHair;

    public bool[] cantShowHairUnderHeadPiece;

    public SaveCharacterData[] customCharacterData;

    /// <summary>
    /// One entry per slot with running totals. Index 0 stays null after RealAwake, and ClearNPCData
    /// sets follower entries to null.
    /// </summary>
    public EndStats[] endStats;

    /// <summary>
    /// One flag per player, four in all, reset by ClearData.
    /// </summary>
    public bool[] fourPlayerActive;

    /// <summary>
    /// The syringe and quest lists Store takes from gameController. RetrieveStats3 writes them
    /// back.
    /// </summary>
    public List<string> syringesIdentified;

    public List<SyringeReference> syringeReferences;

    public List<string> syringeColorsAvailable;

    public List<string> questItemsGiven;

    public List<int> usedChunks;

    /// <summary>
    /// These two tables are taken from gameController.rnd by each player-range Store.
    /// </summary>
    public Dictionary<string, RandomList> randomListTable;

    public Dictionary<string, RandomList> randomListTableStatic;

    /// <summary>
    /// The pool of characters still available under NewCharacterEveryLevel. The server removes each
    /// name it assigns in Store.
    /// </summary>
    public List<string> availableAgentsNewCharacterEveryLevel;

    public string nextLevelFeeling;

    public bool nextLevelExtraCops;

    public bool charactersExceed;

    public bool didCanalHoles;

    /// <summary>
    /// Starts at 3 and is reset to 3 by ClearData.
    /// </summary>
    public int continues;

    /// <summary>
    /// Starts at -1, and RealAwake and ClearData set it back to -1.
    /// </summary>
    public int levelTheme = -1;

}
