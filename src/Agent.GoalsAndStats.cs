/*
 * Handles an agent's per-level setup and stats: start-of-level money, seating NPCs on nearby beds,
 * chairs and bar stools, goal strings and their enum codes, and derived values such as max health,
 * max speed, current speed, operating time and facing direction. Each stat setter stores a
 * modifier; endurance and speed then recompute healthMax or speedMax, and the doOnline overloads
 * also forward the value through objectMult. SetDefaultGoal works only on the server player and
 * keeps defaultGoal, defaultGoalCode and oma.defaultGoalCode in step. SetImageAngle writes an
 * eight-way direction into influenceAngle, and the multiplayer branch of SetImageAngle reads that
 * byte back with FindAngleFromByte.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Linq;
using Steamworks;
using Rewired;

public partial class Agent : PlayfieldObject
{
	/// <summary>
	/// Gives 40 money, or 80 with the MoneyAtLevelStart2 trait, and does nothing while a client
	/// game is being restored.
	/// </summary>
	public void AddMoneyAtPlayerStart()
	{
		if (gc.sessionDataBig.restoringClientGame)
		{
			return;
		}
		InvItem invItem = new InvItem();
		invItem.invItemName = "Money";
		if (statusEffects.hasTrait("MoneyAtLevelStart2"))
		{
			invItem.invItemCount = 80;
		}
		else
		{
			invItem.invItemCount = 40;
		}
		invItem.ItemSetup(makeNew: true);
		// On level 1 a player gets the money through AddItemPlayerStart. Every other case adds the
		// item directly with pickup sounds muted.
		if (gc.sessionDataBig.curLevelActual == 1 && isPlayer != 0)
		{
			inventory.AddItemPlayerStart("Money", invItem.invItemCount);
			return;
		}
		// The mute is switched on just around AddItem, and the false call afterwards restores
		// pickup sounds for later items.
		inventory.DontPlayPickupSounds(isTrue: true);
		inventory.AddItem(invItem);
		inventory.DontPlayPickupSounds(isTrue: false);
	}

	/// <summary>
	/// Skipped while restoring a client game and while the agent is, or was, possessing or
	/// transforming. revenueAmount is indexed by isPlayer - 1, so player 1 reads index 0 and
	/// isPlayer must be at least 1.
	/// </summary>
	public void AddRevenueAtPlayerStart()
	{
		if (!gc.sessionDataBig.restoringClientGame && !wasPossessing && !possessing && !wasTransforming && !transforming)
		{
			InvItem invItem = new InvItem();
			invItem.invItemName = "Money";
			invItem.invItemCount = gc.sessionData.revenueAmount[isPlayer - 1];
			invItem.ItemSetup(makeNew: true);
			if (gc.sessionDataBig.curLevelActual == 1 && isPlayer != 0)
			{
				// On level 1 a zero revenue adds nothing.
				if (invItem.invItemCount != 0)
				{
					inventory.AddItemPlayerStart("Money", invItem.invItemCount);
				}
				return;
			}
			inventory.DontPlayPickupSounds(isTrue: true);
			inventory.AddItem(invItem);
			inventory.DontPlayPickupSounds(isTrue: false);
		}
	}

	/// <summary>
	/// Waits for loadCompleteEarly, then takes the first free bed, chair or bar stool within 1.28
	/// units that the agent can see, outside HomeBase. The owner must match, or the agent's ownerID
	/// must be 0. The prisonObject must match and startingChunk must be non-zero. defaultGoal is
	/// copied before the wait, so the goal test uses the goal as it stood when the coroutine
	/// started.
	/// </summary>
	private IEnumerator SetBedAndChair()
	{
		string myDefaultGoal = defaultGoal;
		while (!gc.loadCompleteEarly)
		{
			yield return null;
		}
		for (int i = 0; i < gc.objectRealList.Count; i++)
		{
			ObjectReal objectReal = gc.objectRealList[i];
			if (objectReal.objectName == "Bed" && gc.levelType != "HomeBase")
			{
				Bed bed = (Bed)objectReal;
				if (bed.sleeperAgent == null && Vector2.Distance(tr.position, objectReal.tr.position) < 1.28f && movement.HasLOSObject360(objectReal) && (ownerID == bed.owner || ownerID == 0) && prisoner == bed.prisonObject && startingChunk != 0)
				{
					gc.Choose("NotSleep", "Sleep");
					// Only an agent with no default goal ("" or "None") takes the bed. The loop
					// breaks on the first usable bed even when this test fails, so an agent with a
					// goal claims no furniture at all.
					if ("Sleep" == "Sleep" && (myDefaultGoal == "" || myDefaultGoal == "None"))
					{
						SetDefaultGoal("Sleep");
						// startingPosition, originalLocation and the transform are all snapped to
						// the bed, so the agent's home point is the bed itself.
						startingPosition = new Vector2(objectReal.tr.position.x, objectReal.tr.position.y);
						originalLocation = startingPosition;
						tr.position = startingPosition;
						bed.SetSleeperAgent(this);
						chosenBed = bed;
					}
					break;
				}
			}
			if ((objectReal.objectName == "Chair" || objectReal.objectName == "Chair2") && gc.levelType != "HomeBase")
			{
				Chair chair = (Chair)objectReal;
				// Chairs also ignore ownership in a MovieTheater chunk and accept agents whose
				// goal is ListenToJokeNPC.
				if (chair.sitterAgent == null && Vector2.Distance(tr.position, objectReal.tr.position) < 1.28f && movement.HasLOSObject360(objectReal) && (ownerID == chair.owner || ownerID == 0 || startingChunkRealDescription == "MovieTheater") && prisoner == chair.prisonObject && startingChunk != 0)
				{
					gc.Choose("NotSit", "Sit");
					if ("Sit" == "Sit" && (myDefaultGoal == "" || myDefaultGoal == "None" || myDefaultGoal == "ListenToJokeNPC"))
					{
						// A joke listener keeps its goal and only gets sitAndListenToJoke; any
						// other agent switches to Sit.
						if (defaultGoalCode == goalType.ListenToJokeNPC)
						{
							sitAndListenToJoke = true;
						}
						else
						{
							SetDefaultGoal("Sit");
						}
						startingPosition = new Vector2(objectReal.tr.position.x, objectReal.tr.position.y);
						originalLocation = startingPosition;
						tr.position = startingPosition;
						// Direction maps to angles as E 0, N 90, W 180, S 270; any other value
						// leaves startingAngle unchanged.
						switch (objectReal.direction)
						{
						case "N":
							startingAngle = 90;
							break;
						case "S":
							startingAngle = 270;
							break;
						case "E":
							startingAngle = 0;
							break;
						case "W":
							startingAngle = 180;
							break;
						}
						chair.SetSitterAgent(this);
						chosenChair = chair;
						startingDir = chair.direction;
					}
					break;
				}
			}
			// Bar stools are used only by an agent named "Mayor"; each inverted test skips to the
			// next object.
			if (!(objectReal.objectName == "BarStool") || !(gc.levelType != "HomeBase") || !(agentName == "Mayor"))
			{
				continue;
			}
			BarStool barStool = (BarStool)objectReal;
			if (!(barStool.sitterAgent == null) || !(Vector2.Distance(tr.position, objectReal.tr.position) < 1.28f) || !movement.HasLOSObject360(objectReal))
			{
				continue;
			}
			// Ownership is waived in a Bar chunk, as in the movie theater rule for chairs.
			if ((ownerID != barStool.owner && ownerID != 0 && startingChunkRealDescription != "Bar") || !(prisoner == barStool.prisonObject) || startingChunk == 0)
			{
				continue;
			}
			gc.Choose("NotSit", "Sit");
			// As with beds and chairs, reaching a usable stool ends the scan even if the goal test
			// fails.
			if (!("Sit" == "Sit") || !(myDefaultGoal == "" || myDefaultGoal == "None" || myDefaultGoal == "ListenToJokeNPC"))
			{
				break;
			}
			if (defaultGoalCode == goalType.ListenToJokeNPC)
			{
				sitAndListenToJoke = true;
			}
			else
			{
				SetDefaultGoal("Sit");
			}
			startingPosition = new Vector2(objectReal.tr.position.x, objectReal.tr.position.y);
			originalLocation = startingPosition;
			tr.position = startingPosition;
			switch (objectReal.direction)
			{
			case "N":
				startingAngle = 90;
				break;
			case "S":
				startingAngle = 270;
				break;
			case "E":
				startingAngle = 0;
				break;
			case "W":
				startingAngle = 180;
				break;
			}
			barStool.SetSitterAgent(this);
			chosenBarStool = barStool;
			startingDir = barStool.direction;
			break;
		}
	}

	/// <summary>
	/// Waits until both gc.loadComplete and didStartReal are set, then spawns the huge MajorMinor
	/// danger with no further check.
	/// </summary>
	public IEnumerator SpawnDangerMajorMinorLate()
	{
		while (!gc.loadComplete || !didStartReal)
		{
			yield return null;
		}
		gc.spawnerMain.SpawnDanger(this, "MajorMinor", "Huge");
	}

	/// <summary>
	/// Always waits at least one frame, even when already loaded. It spawns only if
	/// hasDangerMajorMinor is set and no danger exists yet, so it does not add a second one.
	/// </summary>
	public IEnumerator SpawnDangerMajorMinorLateMoreChecks()
	{
		if (gc.loadComplete && didStartReal)
		{
			yield return null;
		}
		else
		{
			while (!gc.loadComplete || !didStartReal)
			{
				yield return null;
			}
		}
		if (hasDangerMajorMinor && danger == null)
		{
			gc.spawnerMain.SpawnDanger(this, "MajorMinor", "Huge");
		}
	}

	/// <summary>
	/// Ignored off the server. Otherwise the string, its enum code and the code's int copy in oma
	/// are all updated together.
	/// </summary>
	public void SetDefaultGoal(string myGoal)
	{
		if (!gc.serverPlayer)
		{
			return;
		}
		defaultGoal = myGoal;
		defaultGoalCode = GetGoalCode(myGoal);
		oma.defaultGoalCode = (int)defaultGoalCode;
		// In a HarmAtIntervals level, switching a live, non-escaping agent to WanderFar after load
		// makes it retreat indoors. The retreatedIndoors check limits this to once.
		if (gc.levelFeeling == "HarmAtIntervals" && !ghost && gc.loadComplete && myGoal == "WanderFar" && !retreatedIndoors && prisonEscape == 0)
		{
			RetreatIndoors();
		}
		// WanderFar clears modLeashes. In a streaming world it records the chunk where wandering
		// began, only while startingChunkWander is still 0, so later calls keep the first chunk.
		if (myGoal == "WanderFar")
		{
			modLeashes = 0;
			if (gc.streamingWorld && startingChunkWander == 0)
			{
				startingChunkWander = startingChunk;
				startingChunkWanderReal = startingChunkReal;
			}
		}
	}

	/// <summary>
	/// Repeating the same goal string changes nothing and skips the GetGoalCode lookup.
	/// </summary>
	public void SetPreviousDefaultGoal(string myGoal)
	{
		if (previousDefaultGoal != myGoal)
		{
			previousDefaultGoal = myGoal;
			previousDefaultGoalCode = GetGoalCode(myGoal);
		}
	}

	/// <summary>
	/// Unknown strings, "" and "None" all map to goalType.None.
	/// </summary>
	public goalType GetGoalCode(string myGoal)
	{
		return myGoal switch
		{
			"" => goalType.None, 
			"InitialGoal" => goalType.InitialGoal, 
			"Battle" => goalType.Battle, 
			"Flee" => goalType.Flee, 
			"FleeDanger" => goalType.FleeDanger, 
			"Tattle" => goalType.Tattle, 
			"Follow" => goalType.Follow, 
			"Interact" => goalType.Interact, 
			"WalkToExit" => goalType.WalkToExit, 
			"DoJob" => goalType.DoJob, 
			"NoiseReact" => goalType.NoiseReact, 
			"WaitForDangerEnd" => goalType.WaitForDangerEnd, 
			"Patrol" => goalType.Patrol, 
			"CuriousObject" => goalType.CuriousObject, 
			"Investigate" => goalType.Investigate, 
			"Wander" => goalType.Wander, 
			"Sleep" => goalType.Sleep, 
			"DoNothing" => goalType.DoNothing, 
			"RobotFollow" => goalType.RobotFollow, 
			"RobotClean" => goalType.RobotClean, 
			"Idle" => goalType.Idle, 
			"Cinematic" => goalType.Cinematic, 
			"Guard" => goalType.Guard, 
			"WanderInOwnedProperty" => goalType.WanderInOwnedProperty, 
			"WanderFar" => goalType.WanderFar, 
			"Dance" => goalType.Dance, 
			"Joke" => goalType.Joke, 
			"ListenToJokeNPC" => goalType.ListenToJokeNPC, 
			"Sit" => goalType.Sit, 
			"Steal" => goalType.Steal, 
			"IceSkate" => goalType.IceSkate, 
			"Swim" => goalType.Swim, 
			"Hide" => goalType.Hide, 
			"FindFire" => goalType.FindFire, 
			"Bite" => goalType.Bite, 
			"Cannibalize" => goalType.Cannibalize, 
			"GoGet" => goalType.GoGet, 
			"GetElectionResults" => goalType.GetElectionResults, 
			"CommitArson" => goalType.CommitArson, 
			_ => goalType.None, 
		};
	}

	/// <summary>
	/// Ranks the seven categories by how often they appear as tags on the agent. Tags come from
	/// trait unlocks, raised stat modifiers and the special ability, and the top three go into
	/// category1 to category3. Returns at once when setInitialCategories is set.
	/// </summary>
	public void FindCategories()
	{
		if (setInitialCategories)
		{
			return;
		}
		List<string> list = new List<string>();
		for (int i = 0; i < statusEffects.TraitList.Count; i++)
		{
			Trait trait = statusEffects.TraitList[i];
			// A trait with no Trait unlock adds no tags.
			Unlock unlock = gc.unlocks.GetUnlock(trait.traitName, "Trait");
			if (unlock == null)
			{
				continue;
			}
			for (int j = 0; j < unlock.categories.Count; j++)
			{
				list.Add(unlock.categories[j]);
			}
		}
		// In each stat switch, a modifier of 2 adds one tag and 3 adds two; other values add none.
		switch (speedStatMod)
		{
		case 2:
			list.Add("Movement");
			break;
		case 3:
			list.Add("Movement");
			list.Add("Movement");
			break;
		}
		switch (strengthStatMod)
		{
		case 2:
			list.Add("Melee");
			break;
		case 3:
			list.Add("Melee");
			list.Add("Melee");
			break;
		}
		switch (accuracyStatMod)
		{
		case 2:
			list.Add("Guns");
			break;
		case 3:
			list.Add("Guns");
			list.Add("Guns");
			break;
		}
		switch (enduranceStatMod)
		{
		case 2:
			list.Add("Defense");
			break;
		case 3:
			list.Add("Defense");
			list.Add("Defense");
			break;
		}
		switch (specialAbility)
		{
		case "InvisibleLimitedItem":
			list.Add("Stealth");
			break;
		case "Charge":
			list.Add("Melee");
			break;
		case "Cannibalize":
			list.Add("Defense");
			break;
		case "Joke":
			list.Add("Social");
			break;
		case "Handcuffs":
			list.Add("Social");
			break;
		case "ChloroformHankie":
			list.Add("Stealth");
			break;
		case "Lunge":
			list.Add("Melee");
			break;
		case "Laptop":
			list.Add("Stealth");
			break;
		case "Possess":
			list.Add("Social");
			break;
		case "Enslave":
			list.Add("Social");
			break;
		case "StealingGlove":
			list.Add("Stealth");
			list.Add("Trade");
			break;
		case "Bite":
			list.Add("Defense");
			break;
		case "WerewolfTransform":
			list.Add("Melee");
			break;
		case "WerewolfLunge":
			list.Add("Melee");
			break;
		case "Toss":
			list.Add("Melee");
			break;
		case "ZombieSpit":
			list.Add("Social");
			break;
		case "WaterCannon":
			list.Add("Defense");
			break;
		case "PowerSap":
			list.Add("Defense");
			break;
		case "ProtectiveShell":
			list.Add("Defense");
			break;
		case "Stomp":
			list.Add("Defense");
			break;
		case "MindControl":
			list.Add("Social");
			break;
		case "LaserGun":
			list.Add("Guns");
			break;
		}
		// Fisher–Yates shuffle of the category names. Because the ranking below replaces a slot
		// only on a strictly greater count, this random order is what breaks ties.
		List<string> list2 = new List<string>();
		list2.Add("Melee");
		list2.Add("Guns");
		list2.Add("Defense");
		list2.Add("Movement");
		list2.Add("Trade");
		list2.Add("Social");
		list2.Add("Stealth");
		for (int k = 0; k < list2.Count; k++)
		{
			string value = list2[k];
			// The integer Range excludes its maximum, so index falls in k to Count - 1.
			int index = UnityEngine.Random.Range(k, list2.Count);
			list2[k] = list2[index];
			list2[index] = value;
		}
		// list3 holds the top three names and list4 their counts, with slot 0 the highest,
		// starting as "" and 0.
		List<string> list3 = new List<string>();
		List<int> list4 = new List<int>();
		list3.Add("");
		list3.Add("");
		list3.Add("");
		list4.Add(0);
		list4.Add(0);
		list4.Add(0);
		// Each category is inserted into the top three by count. For example, with shuffled order
		// Melee 3, Guns 1, Defense 3: Melee takes slot 0, Guns slot 1, and Defense (3 > 1) takes
		// slot 1 and pushes Guns to slot 2. Counts of 0 never enter, so a slot can stay "".
		for (int l = 0; l < 7; l++)
		{
			int num = 0;
			string text = "";
			text = list2[l];
			for (int m = 0; m < list.Count; m++)
			{
				if (list[m] == text)
				{
					num++;
				}
			}
			if (num > list4[0])
			{
				list3[2] = list3[1];
				list4[2] = list4[1];
				list3[1] = list3[0];
				list4[1] = list4[0];
				list3[0] = text;
				list4[0] = num;
			}
			else if (num > list4[1])
			{
				list3[2] = list3[1];
				list4[2] = list4[1];
				list3[1] = text;
				list4[1] = num;
			}
			else if (num > list4[2])
			{
				list3[2] = text;
				list4[2] = num;
			}
		}
		UnityEngine.Debug.Log(this + " - " + list3[0] + " - " + list4[0]);
		UnityEngine.Debug.Log(this + " - " + list3[1] + " - " + list4[1]);
		UnityEngine.Debug.Log(this + " - " + list3[2] + " - " + list4[2]);
		category1 = list3[0];
		category2 = list3[1];
		category3 = list3[2];
	}

	public void AddDesire(string desireName)
	{
		new Desire().desireName = desireName;
	}

	public void AddJob(string jobName, int jobValue)
	{
		Job job = new Job();
		job.jobName = jobName;
		job.jobValue = jobValue;
	}

	public void SetStrength(int strengthNum)
	{
		SetStrength(strengthNum, doOnline: false);
	}

	/// <summary>
	/// Only stores the modifier; the doOnline overload also sends it through objectMult.
	/// </summary>
	public void SetStrength(int strengthNum, bool doOnline)
	{
		strengthStatMod = strengthNum;
		if (doOnline)
		{
			objectMult.SetStrength(strengthNum);
		}
	}

	public void SetEndurance(int enduranceNum)
	{
		SetEndurance(enduranceNum, doOnline: false);
	}

	/// <summary>
	/// healthMax is 80 + 20 × modifier, or 3000 for 90; modifier 2 gives 120. A non-player with no
	/// endurance flags, or a possessor without normalEndurance, gets a third (120 → 40), unless it
	/// is a backup or HalfHealth is on. With EveryoneHatesYou and no LowHealth it is cut again: 40
	/// / 3 rounds to 13.
	/// </summary>
	public void SetEndurance(int enduranceNum, bool doOnline)
	{
		enduranceStatMod = enduranceNum;
		if (enduranceNum == 90)
		{
			healthMax = 3000f;
		}
		else
		{
			healthMax = 80 + enduranceStatMod * 20;
		}
		if (((isPlayer == 0 && !normalEndurance && !halfEndurance && !halfEndurancePlus && !halfEndurancePlus2 && !halfEndurancePlus3 && !mechEmpty) || (possessing && !normalEndurance)) && !isBackup && !gc.challenges.Contains("HalfHealth"))
		{
			healthMax = Mathf.Round(healthMax / 3f);
			if (gc.challenges.Contains("EveryoneHatesYou") && !gc.challenges.Contains("LowHealth"))
			{
				healthMax = Mathf.Round(healthMax / 3f);
			}
		}
		else if (halfEndurance && !normalEndurance)
		{
			healthMax = Mathf.Round(healthMax / 2f);
			if (gc.challenges.Contains("EveryoneHatesYou") && !gc.challenges.Contains("LowHealth"))
			{
				healthMax = Mathf.Round(healthMax / 2f);
			}
		}
		else if (halfEndurancePlus && !normalEndurance)
		{
			healthMax = Mathf.Round(healthMax / 1.5f);
			if (gc.challenges.Contains("EveryoneHatesYou") && !gc.challenges.Contains("LowHealth"))
			{
				healthMax = Mathf.Round(healthMax / 2f);
			}
		}
		else if (halfEndurancePlus2 && !normalEndurance)
		{
			healthMax = Mathf.Round(healthMax / 1.3f);
			if (gc.challenges.Contains("EveryoneHatesYou") && !gc.challenges.Contains("LowHealth"))
			{
				healthMax = Mathf.Round(healthMax / 2f);
			}
		}
		else if (halfEndurancePlus3 && !normalEndurance)
		{
			healthMax = Mathf.Round(healthMax / 1.15f);
			if (gc.challenges.Contains("EveryoneHatesYou") && !gc.challenges.Contains("LowHealth"))
			{
				healthMax = Mathf.Round(healthMax / 2f);
			}
		}
		// LowHealth quarters the result after every other rule, e.g. 120 → 30.
		if (gc.challenges.Contains("LowHealth"))
		{
			healthMax = Mathf.Round(healthMax / 4f);
		}
		// Current health is clamped so it never exceeds the new maximum.
		if (health > healthMax)
		{
			health = healthMax;
		}
		// Local players refresh the health text, and animate the change only after load.
		if (isPlayer > 0 && localPlayer)
		{
			healthBar.UpdateHealthText();
			if (gc.loadComplete)
			{
				healthBar.StartChange();
			}
		}
		// ChangeHealthMax runs on every call; the endurance value itself is forwarded only when
		// doOnline is true.
		objectMult.ChangeHealthMax();
		if (doOnline)
		{
			objectMult.SetEndurance(enduranceNum);
		}
	}

	/// <summary>
	/// Only non-local agents accept the new value; a local agent keeps its own health.
	/// </summary>
	public void ChangedHealth(float newVal)
	{
		if (!localPlayer)
		{
			health = newVal;
			if (agentHealthBar != null)
			{
				agentHealthBar.ChangeHealth();
			}
		}
	}

	public void SetAccuracy(int accuracyNum)
	{
		SetAccuracy(accuracyNum, doOnline: false);
	}

	public void SetAccuracy(int accuracyNum, bool doOnline)
	{
		accuracyStatMod = accuracyNum;
		if (doOnline)
		{
			objectMult.SetAccuracy(accuracyNum);
		}
	}

	public void SetSpeed(int speedNum)
	{
		SetSpeed(speedNum, doOnline: false);
	}

	public void SetSpeed(int speedNum, bool doOnline)
	{
		speedStatMod = speedNum;
		FindSpeed();
		if (doOnline)
		{
			objectMult.SetSpeed(speedNum);
		}
	}

	/// <summary>
	/// After 0.3 seconds applies the health, refreshes the agent's bar if present and clears
	/// settingNewHealth.
	/// </summary>
	public IEnumerator SetHealthDelay(float newAmount)
	{
		yield return new WaitForSeconds(0.3f);
		health = newAmount;
		if (agentHealthBar != null)
		{
			agentHealthBar.ChangeHealth();
		}
		settingNewHealth = false;
	}

	/// <summary>
	/// Base speed is 1750 + 250 × modifier, or 500 for 90. For example, modifier 2 gives 2250, and
	/// scaledDown makes that 1498.5. Fast multiplies by 1.5, or by 1.2 with roller skates, but not
	/// with BigCollider. Slow divides by 1.5 and Withdrawal by 1.25, and both can apply together.
	/// </summary>
	public int FindSpeed()
	{
		float num;
		if (speedStatMod == 90)
		{
			num = 500f;
		}
		else
		{
			num = 1750 + speedStatMod * 250;
		}
		if (gc.scaledDown)
		{
			num *= 0.666f;
		}
		if (statusEffects.hasStatusEffect("Fast") && !statusEffects.hasTrait("BigCollider"))
		{
			if (statusEffects.hasTrait("RollerSkates") || statusEffects.hasTrait("RollerSkates2"))
			{
				num *= 1.2f;
			}
			else
			{
				num *= 1.5f;
			}
		}
		if (statusEffects.hasStatusEffect("Slow"))
		{
			num /= 1.5f;
		}
		if (statusEffects.hasStatusEffect("Withdrawal"))
		{
			num /= 1.25f;
		}
		// Below a threshold of healthMax / 4 the bonus is (1 - health / threshold) × speed × 1.5.
		// With speed 2250 and healthMax 120, the threshold is 30, so health 15 adds 1687.5 for a
		// total of 3937. FastWhenHealthLow2 uses healthMax / 2 instead; dead ghosts get neither.
		if (statusEffects.hasTrait("FastWhenHealthLow") && (!ghost || !((float)health <= 0f)) && !statusEffects.hasTrait("BigCollider"))
		{
			int num2 = (int)(healthMax / 4f);
			if ((float)health <= (float)num2)
			{
				float num3 = (float)health / (float)num2;
				num3 = (1f - num3) * num * 1.5f;
				num += num3;
			}
		}
		else if (statusEffects.hasTrait("FastWhenHealthLow2") && (!ghost || !((float)health <= 0f)) && !statusEffects.hasTrait("BigCollider"))
		{
			int num4 = (int)(healthMax / 2f);
			if ((float)health <= (float)num4)
			{
				float num5 = (float)health / (float)num4;
				num5 = (1f - num5) * num * 1.5f;
				num += num5;
			}
		}
		// Paralysis overrides everything. The result is truncated to an int and cached in speedMax
		// for GetCurSpeed.
		if (statusEffects.hasStatusEffect("Paralyzed"))
		{
			num = 0f;
		}
		speedMax = (int)num;
		return speedMax;
	}

	public float GetCurSpeed()
	{
		return GetCurSpeed(ignoreWater: false);
	}

	/// <summary>
	/// Scales speedMax by 0.01, so 2250 becomes 22.5; specialWalkSpeed replaces it while wandering
	/// far or fetching election results. The else-if chain applies only the first matching state:
	/// stops give 0, dizzy gives a tenth, ice skating gives a fixed 7, being bitten or arrested a
	/// fixed 4, and lunge charging halves it. Water gives 0.6×, unless ignoreWater is set.
	/// </summary>
	public float GetCurSpeed(bool ignoreWater)
	{
		float num = (float)speedMax * 0.01f;
		if (specialWalkSpeed != 0 && (mostRecentGoalCode == goalType.WanderFar || mostRecentGoalCode == goalType.GetElectionResults))
		{
			num = (float)specialWalkSpeed * 0.01f;
		}
		if (objectMultAgent._tripped)
		{
			num = 0f;
		}
		else if (tempDontMove && isPlayer == 0)
		{
			num = 0f;
		}
		else if (tempDontMoveIncludingPlayer)
		{
			num = 0f;
		}
		else if (electrocuted)
		{
			num = 0f;
		}
		else if (dizzy)
		{
			num *= 0.1f;
		}
		else if (mostRecentGoalCode == goalType.IceSkate && curTileData.ice)
		{
			num = 7f;
		}
		else if (hasBitingAgent || hasArrestingAgent)
		{
			num = 4f;
		}
		else if (objectMult.chargingSpecialLunge)
		{
			num /= 2f;
		}
		else if (objectMult.chargingSpecialCharge)
		{
			num = 0f;
		}
		else if (objectMultAgent._underWater && !ghost && !ignoreWater)
		{
			num *= 0.6f;
		}
		return num;
	}

	/// <summary>
	/// Forced off for employer-less zombies, ghosts and mind-controlled agents. While on, one
	/// 8-second timer runs; repeated true calls do not restart it, and turning it off stops the
	/// timer.
	/// </summary>
	public void SetTempDontMove(bool myType)
	{
		if ((zombified && employer == null) || ghost || oma.mindControlled)
		{
			tempDontMove = false;
		}
		else
		{
			tempDontMove = myType;
		}
		if (tempDontMove)
		{
			if (tempDontMoveCoroutine == null)
			{
				tempDontMoveCoroutine = StartCoroutine(TempDontMoveTimer());
			}
		}
		else if (tempDontMoveCoroutine != null)
		{
			StopCoroutine(tempDontMoveCoroutine);
			tempDontMoveCoroutine = null;
		}
	}

	/// <summary>
	/// After 8 seconds clears the flag, but only once load is complete; the handle is released
	/// either way.
	/// </summary>
	private IEnumerator TempDontMoveTimer()
	{
		yield return new WaitForSeconds(8f);
		if (gc.loadComplete)
		{
			SetTempDontMove(myType: false);
		}
		tempDontMoveCoroutine = null;
	}

	/// <summary>
	/// Interacting from afar replaces the given time with 5, or 2 with a HackingTool.
	/// OperateQuickly (×0.4) and OperateSlowly (×1.75) then stack, so a far interaction with both
	/// takes 5 × 0.4 × 1.75 = 3.5.
	/// </summary>
	public float FindOperatingTime(PlayfieldObject operatingOnObject, float timeToUnlock)
	{
		if (interactionHelper.interactingFar)
		{
			timeToUnlock = 5f;
			if (interactingUsingItem != null && interactingUsingItem.invItemName == "HackingTool")
			{
				timeToUnlock = 2f;
			}
		}
		if (statusEffects.hasTrait("OperateQuickly"))
		{
			timeToUnlock *= 0.4f;
		}
		if (statusEffects.hasTrait("OperateSlowly"))
		{
			timeToUnlock *= 1.75f;
		}
		return timeToUnlock;
	}

	/// <summary>
	/// In multiplayer, remote agents take their facing from melee, opponent or the influenceAngle
	/// byte. On the server these are other players that are not enraged or dizzy; on a client they
	/// are non-local agents, except NPCs fleeing with a visible gun.
	/// </summary>
	public void SetImageAngle()
	{
		if (gc.multiplayerMode && ((gc.serverPlayer && !localPlayer && isPlayer > 0 && !enraged && !dizzy) || (!gc.serverPlayer && !localPlayer && (isPlayer != 0 || !gun.meshRenderer.enabled || mostRecentGoalCode != goalType.Flee))))
		{
			if (melee.attackAnimPlaying)
			{
				playerDir = movement.FindAngle8Dir(melee.meleeContainerTr.eulerAngles.z);
			}
			else if (combat.clientBattle && hasOpponent && oma.combatCanSee)
			{
				if (opponent != null)
				{
					movement.RotateToObject(opponent.go);
					playerDir = movement.FindAngle8Dir(tr.eulerAngles.z);
					// RotateToObject turns the whole agent, so the sprite, item collider and mouse
					// box are set back to identity rotation.
					agentSpriteContainer.rotation = Quaternion.identity;
					agentSpriteTransform.rotation = Quaternion.identity;
					agentItemColliderTr.rotation = Quaternion.identity;
					if (!gc.consoleVersion)
					{
						agentMouseBoxTr.rotation = Quaternion.identity;
					}
				}
			}
			else if (influenceAngle == 0)
			{
				playerDir = movement.FindAngle8Dir(tr.eulerAngles.z);
			}
			else
			{
				playerDir = movement.FindAngleFromByte(influenceAngle);
			}
		}
		else
		{
			// num3 picks the angle source: 0 body, 1 gun, 2 melee swing, 3 charging player, 4
			// charging NPC. A later check overrides an earlier one, so a melee swing beats a gun.
			float num = 0f;
			bool flag = false;
			bool flag2 = false;
			int num2 = 0;
			int num3 = 0;
			if (gun.meshRenderer.enabled)
			{
				if (isPlayer > 0)
				{
					num3 = 1;
				}
				else if (hasOpponent)
				{
					// If the relationship lookup throws, the opponent is cleared.
					try
					{
						if (relationships.GetRelationship(opponent).hasLOS360)
						{
							num3 = 1;
						}
					}
					catch
					{
						SetOpponent(null);
					}
				}
			}
			if (isPlayer == 0 && !dead && gun.meshRenderer.enabled && mostRecentGoalCode == goalType.Flee)
			{
				num3 = 1;
			}
			if (melee.attackAnimPlaying)
			{
				num3 = 2;
			}
			else if (objectMult.chargingSpecialLunge || objectMult.chargingSpecialCharge)
			{
				num3 = ((isPlayer != 0) ? 3 : 4);
			}
			if (num3 == 0)
			{
				num = tr.eulerAngles.z;
			}
			else if (num3 == 1)
			{
				num = gun.gunContainerTr.eulerAngles.z;
				flag2 = true;
			}
			else if (num3 == 2)
			{
				num = melee.meleeContainerTr.eulerAngles.z;
				flag2 = true;
			}
			else if (num3 == 3)
			{
				PlayfieldObject playfieldObject = movement.FindAimTarget(false, bulletStatus.None);
				if (isPlayer > 0 && localPlayer)
				{
					if (controllerType == "Keyboard" && !gc.sessionDataBig.trackpadMode)
					{
						melee.meleeContainerMovement.RotateToMouseTrOffset(agentCamera.actualCamera);
					}
					else if (target.AttackTowardTarget())
					{
						if (playfieldObject != null)
						{
							melee.meleeContainerMovement.RotateToObjectTr(playfieldObject.gameObject);
						}
						else
						{
							melee.meleeContainerTr.rotation = Quaternion.Euler(0f, 0f, target.tr.eulerAngles.z + 90f);
						}
					}
					else if (playfieldObject != null)
					{
						melee.meleeContainerMovement.RotateToObjectTr(playfieldObject.gameObject);
					}
					else
					{
						melee.meleeContainerTr.rotation = Quaternion.Euler(0f, 0f, gun.FindWeaponAngleGamepad());
					}
					num = melee.meleeContainerTr.eulerAngles.z;
					flag2 = true;
				}
			}
			else if (num3 == 4)
			{
				num = combat.chargingAngle;
				flag2 = true;
			}
			// Players face a nearby interaction object or a biting agent; biting is checked
			// second, so it wins.
			if (isPlayer > 0)
			{
				if (interactionHelper.interactionObject != null && !interactionHelper.interactingFar && !oma.hidden)
				{
					melee.meleeContainerMovement.RotateToObjectTr(interactionHelper.interactionObject);
					num = melee.tr.eulerAngles.z;
					flag2 = true;
				}
				if (bitingAgent != null)
				{
					melee.meleeContainerMovement.RotateToObjectTr(bitingAgent.go);
					num = melee.tr.eulerAngles.z;
					flag2 = true;
				}
			}
			// When handcuffed, the agent faces the arresting agent, then turns 180 degrees to face
			// away, and the body transform is rotated to match.
			if (gettingArrestedByAgent != null && gettingArrestedByAgent.statusEffects.hasSpecialAbility("Handcuffs"))
			{
				melee.meleeContainerMovement.RotateToObjectTr(gettingArrestedByAgent.go);
				Vector3 eulerAngles = melee.tr.eulerAngles;
				melee.tr.eulerAngles = new Vector3(eulerAngles.x, eulerAngles.y, eulerAngles.z + 180f);
				num = melee.tr.eulerAngles.z;
				flag2 = true;
				Vector3 eulerAngles2 = tr.eulerAngles;
				tr.eulerAngles = new Vector3(eulerAngles2.x, eulerAngles2.y, num);
			}
			if (!flag)
			{
				playerDir = movement.FindAngle8Dir(num);
				// Only in multiplayer and only when the angle came from an aim source (flag2) is
				// the direction encoded as 1 to 8, clockwise from N. Otherwise num2 stays 0, which
				// tells the multiplayer branch to use the transform angle.
				if (gc.multiplayerMode && flag2)
				{
					switch (playerDir)
					{
					case "N":
						num2 = 1;
						break;
					case "NE":
						num2 = 2;
						break;
					case "E":
						num2 = 3;
						break;
					case "SE":
						num2 = 4;
						break;
					case "S":
						num2 = 5;
						break;
					case "SW":
						num2 = 6;
						break;
					case "W":
						num2 = 7;
						break;
					case "NW":
						num2 = 8;
						break;
					}
				}
			}
			// influenceAngle is written only when the encoded value changes.
			if (influenceAngle != num2)
			{
				influenceAngle = num2;
			}
		}
	}
}
