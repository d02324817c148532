using UnityEngine;

/// <summary>
/// Machine that takes any item that is not a quest item, destroys it, and says it is broken.
/// </summary>
public class Transmogrifier : ObjectReal
{
	
	//This object has been spawned: set its variables 
    protected override void Awake()
    {
        base.Awake();
        shiftTowardWalls = true;
        faceAwayFromWalls = true;
        fourDirection = true; //It can point N, S, E, or W
        shiftAmountEW = 0.2f;
        shiftAmountN = 0.36f;
        damageThreshold = 30; //This object has a damage threshold of 30 damage. Damage lower than this amount will have no effect
        pickUppable = true; //The player can pick this object up
        customShadow = true; //This object's shadow can be controlled within its prefab
        electronic = true;
        canChargeRobot = true;
        canExplosiveStimulate = true;
    }
	
	protected override void Start()
	{
		base.Start();
		MinimapDisplay();
	}
	
	public override void Interact(Agent agent)
	{
		base.Interact(agent);
		if(!isBroken())
		{
			ShowUseOn("TransformItem");
		}
	}
	
	public override void MakeNonFunctional(PlayfieldObject damagerObject)
	{
		base.MakeNonFunctional(damagerObject);
		// The check keeps the light from being destroyed twice when the machine is disabled more
		// than once.
		if(functional)
		{
			functional = false;
			DestroyLightReal();
		}
	}
	
	public override bool UseItemOnObject(InvItem item, int slotNum, string combineType, string useOnType)
	{
		// Quest items are refused, which returns false. Other items count as handled, but only the
		// "Combine" use destroys them.
		if(!item.questItem)
		{
			if(combineType == "Combine")
			{
				playerInvDatabase.DestroyItem(item);
				interactingAgent.Say("Looks like the machine is broken...");
				StopInteraction();
			}
			
			return true;
		}
		return false;
	}

    public override void DamagedObject(PlayfieldObject damagerObject, float damageAmount)
    {
        base.DamagedObject(damagerObject, damageAmount);

        if (damageAmount >= damageThreshold)
        {
            DestroyMe(damagerObject);
        }
    }

}
