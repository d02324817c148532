/*
 * Models a locked crate that opens with a crowbar and can be filled with quest supplies. Awake and
 * RecycleAwake both call SetVars, and RevertAllVars re-locks the crate and clears its supply tag
 * when it is recycled. Interacting while locked offers a crowbar button, which starts a two-second
 * operation; FinishedOperating then spends 30 crowbar uses, unlocks the crate and opens its
 * inventory. A client that unlocks also sends an "Unlock" object action, and ObjectAction calls
 * UnlockCrate when one arrives. AddSupplies runs only on the server and fills the inventory
 * according to the supplyCrate tag, and AddSuppliesLate first waits until the inventory database
 * exists.
 */
using System.Collections.Generic;
using UnityEngine;

public class Crate : ObjectReal
{
    public Agent scientistForBigQuest;

    /// <summary>
    /// The supply tag lives in ora.objectString1; it is written through the Network-prefixed setter
    /// and read from the plain field. An empty tag means the crate holds no quest supplies.
    /// </summary>
    public string supplyCrate
    {
        get
        {
            return ora.objectString1;
        }
        set
        {
            ora.NetworkobjectString1 = value;
        }
    }

    /// <summary>
    /// The lock state lives in ora.bool1 and is written directly, so a client's unlock reaches
    /// other peers only through the "Unlock" object action.
    /// </summary>
    public bool locked
    {
        get
        {
            return ora.bool1;
        }
        set
        {
            ora.bool1 = value;
        }
    }

    public void SetVars()
    {
        shiftTowardWalls = true;
        chestMoneyTier = 1;
        chestReal = true;
        damageThreshold = 15f;
        destroyableForQuest = true;
        pickUppable = false;
        customShadow = true;
        // Every crate starts locked, which is why Interact shows buttons instead of the inventory.
        locked = true;
    }

    public override void RevertAllVars()
    {
        base.RevertAllVars();
        // Each value is written only when it differs, so the networked setter is not called
        // needlessly.
        if (supplyCrate != string.Empty)
        {
            supplyCrate = string.Empty;
        }
        if (!locked)
        {
            locked = true;
        }
        // The Scientist branch of AddSupplies dereferences this agent, so it must be assigned
        // again before supplies are added to a reused crate.
        scientistForBigQuest = null;
    }

    protected override void Awake()
    {
        base.Awake();
        SetVars();
    }

    public override void RecycleAwake()
    {
        base.RecycleAwake();
        SetVars();
    }

    protected override void Start()
    {
        base.Start();
        // An untagged crate starts RemoveUseObjectIfNoQuest, while a tagged crate sets noOwnCheck
        // instead.
        if (supplyCrate == string.Empty)
        {
            StartCoroutine(RemoveUseObjectIfNoQuest());
        }
        else
        {
            noOwnCheck = true;
        }
    }

    public override void Interact(Agent agent)
    {
        base.Interact(agent);
        if (locked)
        {
            ShowObjectButtons();
        }
        else
        {
            ShowChest();
            TreasureBonus(interactingAgent);
        }
    }

    public override void DetermineButtons()
    {
        base.DetermineButtons();
        // The label shows the current crowbar count and the cost, for example " (90) -30". Without
        // a crowbar no button is added and the agent says the CantOpenDoor line. The button is
        // also left out once startedFlashing is set.
        if (interactingAgent.inventory.HasItem("Crowbar"))
        {
            if (!startedFlashing)
            {
                buttons.Add("UseCrowbar");
                buttonsExtra.Add(" (" + interactingAgent.inventory.FindItem("Crowbar").invItemCount + ") -30");
            }
        }
        else
        {
            interactingAgent.SayDialogue("CantOpenDoor");
        }
    }

    public override void PressedButton(string buttonText, int buttonPrice)
    {
        base.PressedButton(buttonText, buttonPrice);
        if (buttonText == "UseCrowbar")
        {
            // Operating runs for 2 seconds with the crowbar and then leads to FinishedOperating.
            StartCoroutine(Operating(interactingAgent, interactingAgent.inventory.FindItem("Crowbar"), 2f, true, "Opening"));
        }
        else
        {
            StopInteraction();
        }
    }

    public override void FinishedOperating()
    {
        switch (operatingItem.invItemName)
        {
            case "Crowbar":
                // Spends 30 uses of the crowbar, so a count of 90 drops to 60.
                operatingAgent.inventory.SubtractFromItemCount(operatingItem, 30);
                UnlockCrate();
                ShowChest();
                break;
        }
    }

    public void UnlockCrate()
    {
        locked = false;
        // A client sends the unlock over the network, while the server sets only its local state.
        if (!gc.serverPlayer)
        {
            gc.playerAgent.objectMult.ObjectAction(objectNetID, "Unlock");
        }
    }

    public override void ObjectAction(string myAction, string extraString, float extraFloat, Agent causerAgent, PlayfieldObject extraObject)
    {
        base.ObjectAction(myAction, extraString, extraFloat, causerAgent, extraObject);
        // noMoreObjectActions blocks only this one call, because it is reset to false afterward
        // regardless of which branch ran.
        if (!noMoreObjectActions)
        {
            switch (myAction)
            {
                case "Unlock":
                    UnlockCrate();
                    break;
            }
        }
        noMoreObjectActions = false;
    }

    public void AddSuppliesLate()
    {
        StartCoroutine(AddSuppliesLate2());
    }

    /// <summary>
    /// Yields one frame at a time until objectInvDatabase is set, then adds the supplies.
    /// </summary>
    private IEnumerator<WaitUntil> AddSuppliesLate2()
    {
        while (objectInvDatabase == null)
        {
            yield return null;
        }
        AddSupplies();
    }

    public void AddSupplies()
    {
        // Only the server fills the inventory.
        if (!gc.serverPlayer)
        {
            return;
        }
        if (supplyCrate == "Soldier")
        {
            List<string> list = new List<string>();
            List<string> list2 = new List<string>();
            list.Add("FirstAidKit");
            list.Add("MachineGun");
            list.Add("Grenade");
            list.Add("RocketLauncher");
            list.Add("Sledgehammer");
            list.Add("BulletproofVest");
            list.Add("LandMine");
            list.Add("TimeBomb");
            // count is 8, so the loop below runs while more than 5 items remain. That removes
            // exactly 3 distinct items at random.
            int count = list.Count;
            if (gc.streamingWorld)
            {
                // The seed combines the level seed, the endless level number and this object's ID,
                // so the same crate gets the same picks from the same seed. Streaming worlds use
                // the chunk object ID instead.
                Random.InitState(gc.loadLevel.randomSeedNum + gc.sessionDataBig.curLevelEndless + streamingChunkObjectID);
            }
            else
            {
                Random.InitState(gc.loadLevel.randomSeedNum + gc.sessionDataBig.curLevelEndless + objectRealID);
            }
            while (list.Count > count - 3)
            {
                int index = Random.Range(0, list.Count);
                list2.Add(list[index]);
                list.RemoveAt(index);
            }
            for (int i = 0; i < list2.Count; i++)
            {
                InvItem invItem = new InvItem();
                invItem.invItemName = list2[i];
                invItem.SetupDetails(newItem: false);
                // Grenades and land mines come in 8, first aid kits and time bombs in 1, and the
                // other items take initCount as set by SetupDetails.
                switch (list2[i])
                {
                    case "FirstAidKit":
                        invItem.invItemCount = 1;
                        break;
                    case "MachineGun":
                        invItem.invItemCount = invItem.initCount;
                        break;
                    case "Grenade":
                        invItem.invItemCount = 8;
                        break;
                    case "RocketLauncher":
                        invItem.invItemCount = invItem.initCount;
                        break;
                    case "Sledgehammer":
                        invItem.invItemCount = invItem.initCount;
                        break;
                    case "BulletproofVest":
                        invItem.invItemCount = invItem.initCount;
                        break;
                    case "LandMine":
                        invItem.invItemCount = 8;
                        break;
                    case "TimeBomb":
                        invItem.invItemCount = 1;
                        break;
                }
                objectInvDatabase.AddItem(invItem);
            }
        }
        else if (supplyCrate == "Bartender")
        {
            InvItem invItem2 = new InvItem();
            invItem2.invItemName = "CyanidePill";
            invItem2.SetupDetails(newItem: false);
            invItem2.invItemCount = 1;
            objectInvDatabase.AddItem(invItem2);
        }
        else
        {
            // A tag other than Soldier, Bartender or Scientist adds nothing.
            if (!(supplyCrate == "Scientist"))
            {
                return;
            }
            if (gc.streamingWorld)
            {
                Random.InitState(gc.loadLevel.randomSeedNum + gc.sessionDataBig.curLevelEndless + streamingChunkObjectID);
            }
            else
            {
                Random.InitState(gc.loadLevel.randomSeedNum + gc.sessionDataBig.curLevelEndless + objectRealID);
            }
            // Uses the same seeding as the Soldier branch. Syringe fills eight of the twelve
            // entries, and each other item appears once.
            string text = gc.Choose("Syringe", "Syringe", "Syringe", "Syringe", "Syringe", "Syringe", "Syringe", "Syringe", "Giantizer", "Shrinker", "RagePoison", "ElectroPill");
            InvItem invItem3 = new InvItem();
            if (text == "Syringe")
            {
                invItem3.invItemName = "Syringe";
                invItem3.SetupDetails(newItem: false);
                invItem3.invItemCount = 1;
                // The effect is stored in contents[0], and the sprite is taken from the color of
                // the SyringeReference whose effect matches.
                invItem3.contents[0] = gc.Choose("Poisoned", "RegenerateHealth", "Slow", "Fast", "Strength", "Weak", "Invincible", "Confused");
                foreach (SyringeReference syringeReference in gc.syringeReferences)
                {
                    if (syringeReference.myEffect == invItem3.contents[0])
                    {
                        invItem3.LoadItemSprite("Syringe" + syringeReference.myColor);
                    }
                }
                // The chosen effect becomes the scientist's bigQuestTarget2, so
                // scientistForBigQuest must be non-null here.
                scientistForBigQuest.oma.NetworkbigQuestTarget2 = invItem3.contents[0];
            }
            else
            {
                invItem3.invItemName = text;
                invItem3.SetupDetails(newItem: false);
                invItem3.invItemCount = 1;
                // Each non-syringe item is mapped to the status name stored as the quest target,
                // for example Giantizer becomes "Giant".
                if (text == "Giantizer")
                {
                    scientistForBigQuest.oma.NetworkbigQuestTarget2 = "Giant";
                }
                else if (text == "Shrinker")
                {
                    scientistForBigQuest.oma.NetworkbigQuestTarget2 = "Shrunk";
                }
                else if (text == "RagePoison")
                {
                    scientistForBigQuest.oma.NetworkbigQuestTarget2 = "Enraged";
                }
                else if (text == "ElectroPill")
                {
                    scientistForBigQuest.oma.NetworkbigQuestTarget2 = "ElectroTouch";
                }
            }
            objectInvDatabase.AddItem(invItem3);
        }
    }

    public override void DamagedObject(PlayfieldObject damagerObject, float damageAmount)
    {
        base.DamagedObject(damagerObject, damageAmount);
        // A hit of at least 15 destroys the crate, and weaker hits get only the base handling.
        if (damageAmount >= damageThreshold)
        {
            DestroyMe(damagerObject);
        }
    }
}
