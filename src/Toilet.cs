/*
 * Lets an agent use a toilet object. Interacting shows buttons, and the pressed button either
 * strips the agent's removable status effects or, for a small agent, teleports it beside another
 * toilet. DetermineButtons and PressedButton share button strings, and both actions act on the
 * agent held in interactingAgent during the interaction. One exclusion list decides purge
 * eligibility, both when offering the button and when removing effects. A single hit at or above
 * the damage threshold destroys the toilet, and the server spawns one water explosion for it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Toilet : ObjectReal
{
	//Call this whenever the object's variables need to be set, or reset to initial values
	public void SetVars()
	{
		noLight = true;
		shiftTowardWalls = true;
		faceAwayFromWalls = true;
		fourDirection = true; //It can point N, S, E, or W
		shiftAmountEW = 0.2f;
		shiftAmountN = 0.36f;
		damageThreshold = 15; //This object has a damage threshold of 15 damage. Damage lower than this amount will have no effect
		pickUppable = true; //The player can pick this object up
		customShadow = true; //This object's shadow can be controlled within its prefab
		// In the home base the toilet can't be used, and DetermineButtons also offers no buttons
		// there.
		if(gc.levelType == "HomeBase")
		{
			interactable = false;
		}
		itemObjectStatusEffect = "Poisoned";
	}
	
	//This will revert all variables back to initial, default values
	public override void RevertAllVars()
	{
		base.RevertAllVars();
	}
	
	//This object has been spawned: set its variables 
	protected override void Awake()
	{
		base.Awake();
		SetVars();
	}
	
	//This is called if this object is recycled
	public override void RecycleAwake()
	{
		base.RecycleAwake();
		SetVars();
	}
	
	public override void Interact(Agent agent)
	{
		base.Interact(agent);
		ShowObjectButtons();
	}
	
	public override void DetermineButtons()
	{
		base.DetermineButtons();
		//Each button string must match a case in PressedButton
		
		bool foundAction = false;
		
		// Flushing needs the agent to be small, by the Diminutive trait or the Shrunk effect, and
		// not Giant. Purging needs at least one held effect that isn't on the exclusion list.
		if(gc.levelType != "HomeBase")
		{
			if(interactingAgent.statusEffects.hasTrait("Diminutive") || interactingAgent.statusEffects.hasStatusEffect("Shrunk"))
			{
				if(!interactingAgent.statusEffects.hasStatusEffect("Giant"))
				{
					buttons.Add("FlushYourself");
					foundAction = true;
				}
			}
		
			if(hasPurgeStatusEffects())
			{
				buttons.Add("PurgeStatusEffects");
				foundAction = true;
			}
		}
		
		// When neither button was added, which is always the case in the home base, the agent says
		// the refusal line instead.
		if(!foundAction)
		{
			interactingAgent.SayDialogue("ToiletWontGo");
		}
	}
	
	//Execute the action for the button pressed in DetermineButtons
	public override void PressedButton(string buttonText, int buttonPrice)
	{
		base.PressedButton(buttonText, buttonPrice);
		// Known buttons return early, so the StopInteraction below runs only for unrecognised
		// text. PurgeStatusEffects ends the interaction itself; FlushYourself does not call
		// StopInteraction.
		switch(buttonText)
		{
			case "FlushYourself":
				FlushYourself();
			return;
			
			case "PurgeStatusEffects":
				PurgeStatusEffects();
			return;
		}
		
		StopInteraction();
	}
	
	public void PurgeStatusEffects()
	{
		bool finishedLoop = false;

		int loopCounter = 0;
		// Full passes repeat until a pass removes nothing, capped at 100 passes. If a removal
		// shrinks the list while i keeps advancing, the following entry is stepped over in that
		// pass, so a later pass picks it up.
		do
		{
			finishedLoop = false;
			loopCounter ++;
		
			for(int i = 0; i < interactingAgent.statusEffects.StatusEffectList.Count; i ++)
			{
				StatusEffect curEffect = interactingAgent.statusEffects.StatusEffectList[i];
			
				if(isStatusEffectPurgeable(curEffect.statusEffectName))
				{
					interactingAgent.statusEffects.RemoveStatusEffect(curEffect.statusEffectName);
					finishedLoop = true; //Must do another loop to make sure all status effects get removed
				}		
			}
		} while(finishedLoop == true && loopCounter < 100);
		
		gc.audioHandler.Play(this, "ToiletPurge");
		
		StopInteraction();
	}
	
	/// <summary>
	/// Returns on the first purgeable effect found. An agent with no status effects gives false, so
	/// no purge button is offered.
	/// </summary>
	public bool hasPurgeStatusEffects()
	{
		for(int i = 0; i < interactingAgent.statusEffects.StatusEffectList.Count; i ++)
		{
			StatusEffect curEffect = interactingAgent.statusEffects.StatusEffectList[i];
		
			if(isStatusEffectPurgeable(curEffect.statusEffectName))
			{
				return true;
			}		
		}
		return false;
	}
	
	/// <summary>
	/// Works as an exclusion list: only the names listed below are kept. Any other name, including
	/// one the list has never seen, counts as purgeable.
	/// </summary>
	public bool isStatusEffectPurgeable(string statusEffectName)
	{
		//This is the list of status effects that cannot be purged
		if(statusEffectName != "Withdrawal"&& statusEffectName != "FeelingGood" && statusEffectName != "WerewolfEffect" && statusEffectName != "InDebt" && statusEffectName != "InDebt2" && statusEffectName != "InDebt3" && statusEffectName != "ExtraLife" && statusEffectName != "AboveTheLaw" && statusEffectName != "ResistDamageSmall" && statusEffectName != "StrengthSmall" && statusEffectName != "ResistBullets" && statusEffectName != "ResistFire" && statusEffectName != "ResistGas" && statusEffectName != "Revenue" && statusEffectName != "OweCops1" && statusEffectName != "OweCops2" && statusEffectName != "DeliverPackage" && statusEffectName != "ChargeLevel1" && statusEffectName != "ChargeLevel2" && statusEffectName != "ChargeLevel3" && statusEffectName != "ChargeLevel4")
		{
			return true;
		}	
		
		return false;
	}
	
	public void FlushYourself()
	{
		if(interactingAgent.statusEffects.hasTrait("Diminutive") || interactingAgent.statusEffects.hasStatusEffect("Shrunk"))
		{
			if(!interactingAgent.statusEffects.hasStatusEffect("Giant"))
			{
				// The search runs in up to three tiers. First it collects intact toilets in other
				// starting chunks. If there are none, it widens to any other intact toilet. If
				// there are still none, the agent comes out beside this same toilet.
				List<ObjectReal> foundToilets = new List<ObjectReal>();
				float distFurthest = 0;
				
				for(int i = 0; i < gc.objectRealList.Count; i ++)
				{
					ObjectReal curObject = gc.objectRealList[i];
					if(curObject.objectName == "Toilet" && curObject != this && !curObject.destroyed && curObject.startingChunk != this.startingChunk)
					{
					    foundToilets.Add(curObject);
						
						float distVal = Vector2.Distance(tr.position, curObject.tr.position);
					    if(distVal > distFurthest)
						{
							distFurthest = distVal;
						}
					}
				}
				
				if(foundToilets.Count == 0)
				{
					for(int i = 0; i < gc.objectRealList.Count; i ++)
					{
						ObjectReal curObject = gc.objectRealList[i];
						if(curObject.objectName == "Toilet" && curObject != this && !curObject.destroyed)
						{
							foundToilets.Add(curObject);
							
							float distVal = Vector2.Distance(tr.position, curObject.tr.position);
							if(distVal > distFurthest)
							{
								distFurthest = distVal;
							}
						}
					}
				}
				
				ObjectReal toiletToGo = null;
				if(foundToilets.Count > 0)
				{
					// The integer overload of Random.Range excludes its upper bound, so the index
					// runs from 0 to Count - 1.
					toiletToGo = foundToilets[UnityEngine.Random.Range(0, foundToilets.Count)];
				}
				else
				{
					toiletToGo = this;
				}
				
				Vector3 newPosi = Vector3.zero;
				
				// The exit point is 0.32 units out from the chosen toilet in its facing direction.
				// For example, a toilet at (10, 5) facing E gives (10.32, 5).
				switch(toiletToGo.direction)
				{
					case "N":
						newPosi = new Vector3(toiletToGo.tr.position.x, toiletToGo.tr.position.y + 0.32f, toiletToGo.tr.position.z);
					break;
		
					case "S":
						newPosi = new Vector3(toiletToGo.tr.position.x, toiletToGo.tr.position.y - 0.32f, toiletToGo.tr.position.z);
					break;
		
					case "E":
						newPosi = new Vector3(toiletToGo.tr.position.x + 0.32f, toiletToGo.tr.position.y, toiletToGo.tr.position.z);
					break;
		
					case "W":
						newPosi = new Vector3(toiletToGo.tr.position.x - 0.32f, toiletToGo.tr.position.y, toiletToGo.tr.position.z);
					break;
				}
				
				gc.audioHandler.Play(this, "ToiletTeleportIn");
				
				interactingAgent.toiletTeleporting = true;
				interactingAgent.Teleport(newPosi);
			}
		}
	}
	
	public override void DamagedObject(PlayfieldObject damagerObject, float damageAmount)
	{
		base.DamagedObject(damagerObject, damageAmount);
		
		// Only this single hit is compared. With the threshold of 15, a hit of 14 leaves the
		// toilet standing, while a hit of 15 or more destroys it.
		if(damageAmount >= damageThreshold)
		{
			DestroyMe(damagerObject);
		}
	}
	
	public override void DestroyMe(PlayfieldObject damagerObject)
	{
		// The destroying check prevents a second run. Only the server spawns the explosion, and
		// spawnedExplosion limits it to one. For a south-facing toilet the explosion is moved 0.08
		// units down.
		if(!destroying)
		{
			if(gc.serverPlayer)
			{
				if(!spawnedExplosion)
				{
					spawnedExplosion = true; 
				
					Vector3 explosionPosi = tr.position;
		
					if(direction == "S")
					{
						explosionPosi = new Vector3(tr.position.x, tr.position.y - 0.08f, tr.position.z);
					}
		
					gc.spawnerMain.SpawnExplosion(damagerObject, explosionPosi, "Water", false, -1, false, FindMustSpawnExplosionOnClients(damagerObject));
				}
			}
		
			base.DestroyMe(damagerObject);
		}
	}
}
