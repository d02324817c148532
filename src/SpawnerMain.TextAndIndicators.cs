/*
 * Spawns pooled world-space UI over playfield objects: floating status text, talk bubbles,
 * per-player object info panels and state indicators. It also maps a damage source to its agent
 * and holds back lighting setup until loading finishes. Status text builds a localized label
 * through gc.nameDB, is filtered by camera and damage-number settings, and is stacked upward using
 * the object's hasStatusText counter, which a coroutine clears one frame later. In multiplayer it
 * sends the raw, unlocalized inputs over RPC. Object info panels are stored in the object's
 * objectInfo slot at index isPlayer - 1 and in gc.objectInfoList, which is how later calls avoid
 * spawning duplicates.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public partial class SpawnerMain : MonoBehaviour
{
	/// <summary>
	/// Returns null whenever nothing is shown on this machine. The network relay at the end runs
	/// whether or not the text was shown here.
	/// </summary>
	public StatusText SpawnStatusText (PlayfieldObject myPlayfieldObject, string textType, string myText, string textDB, NetworkInstanceId cameFromClient, string extraText1, string extraText2) 
	{
        // Before loading completes nothing is spawned and nothing is relayed.
        if (!gc.loadComplete)
        {
            return null;
        }

		StatusText newStatusText = null;
		bool okaySpawnStatusText = true;
		bool doNotSend = false;

		// Keeps the raw key because myText is overwritten below; the RPCs send firstText so each
		// receiver builds its own localized label.
		string firstText = myText;

		// extraText1 chooses the label format. For example, ItemPickUp with extraText2 "3" gives
		// "<item name> (3)", and an empty extraText2 adds no suffix.
		if (extraText1 == "ItemPickUp") {
			myText = gc.nameDB.GetName (myText, "Item");
			if (extraText2 != "") {
				myText = myText + " (" + extraText2 + ")";
			}
		} else if (extraText1 == "ItemPickUpSyringe") {
			// For syringes the item name comes from textDB, while firstText goes to the inventory
			// interface, which supplies the suffix.
			myText = gc.nameDB.GetName (textDB, "Item");
			myText = myText + gc.mainGUI.invInterface.AddSyringeStatusText (firstText);
			if (extraText2 != "") {
				myText = myText + " (" + extraText2 + ")";
			}
		} else if (extraText1 == "ItemPickUpCocktailIdentified") {
			myText = gc.nameDB.GetName (textDB, "Item");
			myText = myText + " (" + gc.nameDB.GetName (firstText, "StatusEffect") + ")";
			if (extraText2 != "") {
				myText = myText + " (" + extraText2 + ")";
			}
		} else if (extraText1 == "ItemPickUpCocktailUnidentified") {
			myText = gc.nameDB.GetName (textDB, "Item");
			myText = myText + " (????)";
			if (extraText2 != "") {
				myText = myText + " (" + extraText2 + ")";
			}
		} else if (extraText1 == "ItemPickUpKey") {
			// Key pickups append the looked-up object name. If the combined text contains "E_", it
			// falls back to the bare item name. Only this branch also ignores an extraText2 of
			// "None".
			myText = gc.nameDB.GetName (textDB, "Item");
			myText = myText + " (" + gc.nameDB.GetName (firstText, "Object") + ")";
			if (myText.Contains("E_")) {
				myText = gc.nameDB.GetName (textDB, "Item");
			}
			if (extraText2 != "" && extraText2 != "None") {
				myText = myText + " (" + extraText2 + ")";
			}
		} else if (extraText1 == "AddMoreTime") {
			// For example, myText "10" becomes "<Time label> +10".
			myText = gc.nameDB.GetName ("Time", "Interface") + " +" + myText;
		} else if (extraText1 == "Add2Nuggets") {
			myText = "+2 " + gc.nameDB.GetName ("Nuggets", "Item");
		} else if (extraText1 == "Add3Nuggets") {
			myText = "+3 " + gc.nameDB.GetName ("Nuggets", "Item");
		} else if (extraText1 == "BuffSpecial") {
			myText = gc.nameDB.GetName (myText, "Interface") + " +1";
		} else if (extraText1 == "SkillPointsUp") {
			myText = gc.nameDB.GetName (myText, "Interface");
			myText = myText + " +" + extraText2;
		} else if (extraText1 == "SkillPointsDown") {
			myText = gc.nameDB.GetName (myText, "Interface");
			myText = myText + " " + extraText2;
		} else if (textDB != "") {
			myText = gc.nameDB.GetName (myText, textDB);
		}

		// Only agents, items and real objects need their own onCamera flag. Every object must
		// still pass the position test below.
		if (myPlayfieldObject.isAgent || myPlayfieldObject.isItem || myPlayfieldObject.isObjectReal) {
			if (!myPlayfieldObject.onCamera) {
				okaySpawnStatusText = false;
			}
		}

		if (okaySpawnStatusText && !PositionOnCamera (myPlayfieldObject.curPosition)) {
			okaySpawnStatusText = false;
		} else if (gc.damageNumbersDisabled) {
            if (textType == "PlayerHealthDown" || textType == "PlayerHealthDownCrit"
                || textType == "NPCHealthDown" || textType == "NPCHealthDownCrit"
                || textType == "HealthUp" || textType == "HealthUpSlow" || textType == "HealthUpSlower")
            {
                okaySpawnStatusText = false;
            }
		}

		if (okaySpawnStatusText) {
			// Each text spawned on the same object in the same frame sits 0.36 higher. With
			// hasStatusText 0 the offset is +0.36; with 2 it is +1.08. A z of -7 places it in
			// front.
			Vector3 adjustPosLow = new Vector3 (myPlayfieldObject.tr.position.x, myPlayfieldObject.tr.position.y + (0.36f * (myPlayfieldObject.hasStatusText + 1)), -7);
			newStatusText = statusTextPrefab.Spawn (adjustPosLow);
			newStatusText.FakeSetActive ();

			// Pooled instances keep hasSetParent, so the reparenting under the status text nest
			// happens only once per instance.
			if (!newStatusText.hasSetParent) {
				newStatusText.tr.SetParent (gc.worldSpaceGUI.statusEffectTextNest.transform);
				newStatusText.hasSetParent = true;
			}

			newStatusText.myText.text = myText;
			newStatusText.playfieldObject = myPlayfieldObject;
			// Scale is reset on every spawn, after any reparenting.
			newStatusText.tr.localScale = Vector3.one;
			newStatusText.animator.speed = 0.75f;

			// An unrecognized or null textType leaves the color and animation unchanged by this
			// method; only the text is set.
			if (textType != null) {

				if (textType == "ItemPickup") {
					newStatusText.myText.color = Color.white;
					newStatusText.animator.Play ("StatusTextRise", -1, 0);
				} else if (textType == "ItemPickupSlow") {
					newStatusText.myText.color = Color.white;
					newStatusText.animator.Play ("StatusTextRiseSlow", -1, 0);
				} else if (textType == "ItemPickupSlower") {
					newStatusText.myText.color = Color.white;
					newStatusText.animator.Play ("StatusTextRiseSlower", -1, 0);
				} else if (textType == "BigQuestCompleted") {
					newStatusText.myText.color = new Color32 (126, 255, 135, 255);
					newStatusText.animator.Play ("StatusTextRiseSlow", -1, 0);
					newStatusText.myText.text = "+ " + myText;
				} else if (textType == "BigQuestCompletedSlower") {
					newStatusText.myText.color = new Color32 (126, 255, 135, 255);
					newStatusText.animator.Play ("StatusTextRiseSlower", -1, 0);
					newStatusText.myText.text = "+ " + myText;
				} else if (textType == "BigQuestFailed") {
					newStatusText.myText.color = new Color32 (255, 86, 86, 255);
					newStatusText.animator.Play ("StatusTextRiseSlow", -1, 0);
					newStatusText.myText.text = "- " + myText;
				} else if (textType == "BigQuestFailedSlower") {
					newStatusText.myText.color = new Color32 (255, 86, 86, 255);
					newStatusText.animator.Play ("StatusTextRiseSlower", -1, 0);
					newStatusText.myText.text = "- " + myText;
				} else if (textType == "Canceled") {
					newStatusText.myText.color = Color.red;
					newStatusText.animator.Play ("StatusTextRise", -1, 0);
				} else if (textType == "PlayerHealthDown") {
					newStatusText.myText.color = Color.red;
					newStatusText.animator.Play ("StatusTextRise", -1, 0);
				} else if (textType == "PlayerHealthDownCrit") {
					newStatusText.myText.color = Color.red;
					newStatusText.animator.Play ("StatusTextRiseCrit", -1, 0);
				} else if (textType == "Countdown") {
					newStatusText.myText.color = Color.yellow;
					newStatusText.animator.Play ("StatusTextRise", -1, 0);
				} else if (textType == "NPCHealthDown") {
					newStatusText.myText.color = Color.yellow;
					newStatusText.animator.Play ("StatusTextRise", -1, 0);
				} else if (textType == "NPCHealthDownCrit") {
					newStatusText.myText.color = Color.yellow;
					newStatusText.animator.Play ("StatusTextRiseCrit", -1, 0);
				} else if (textType == "HealthUp") {
					newStatusText.myText.color = Color.green;
					newStatusText.animator.Play ("StatusTextRise", -1, 0);
				} else if (textType == "HealthUpSlow") {
					newStatusText.myText.color = Color.green;
					newStatusText.animator.Play ("StatusTextRiseSlow", -1, 0);
				} else if (textType == "HealthUpSlower") {
					newStatusText.myText.color = Color.green;
					newStatusText.animator.Play ("StatusTextRiseSlower", -1, 0);
				} else if (textType == "Buff") {
					newStatusText.myText.color = Color.cyan;
					newStatusText.animator.Play ("StatusTextRise", -1, 0);
				} else if (textType == "PrivateBuff") {
					newStatusText.myText.color = Color.cyan;
					newStatusText.animator.Play ("StatusTextRise", -1, 0);
					doNotSend = true;
				} else if (textType == "BuffSend") {
					newStatusText.myText.color = Color.cyan;
					newStatusText.animator.Play ("StatusTextRise", -1, 0);
				} else if (textType == "Debuff") {
					newStatusText.myText.color = Color.magenta;
					newStatusText.animator.Play ("StatusTextRise", -1, 0);
					newStatusText.myText.text = "- " + myText;
				} else if (textType == "BuffSpecial") {
					newStatusText.myText.color = Color.cyan;
					newStatusText.animator.Play ("StatusTextRiseSlower", -1, 0);
				} else if (textType == "OutOfArmor") {
					newStatusText.myText.color = new Color32 (255, 132, 0, 255);
					newStatusText.animator.Play ("StatusTextRise", -1, 0);
					newStatusText.myText.text = "- " + myText;
				} else if (textType == "OutOfAmmo") {
					newStatusText.myText.color = new Color32 (255, 132, 0, 255);
					newStatusText.animator.Play ("StatusTextRise", -1, 0);
					newStatusText.myText.text = "- " + myText;
				} else if (textType == "UseItem") {
					newStatusText.myText.color = new Color32 (255, 132, 0, 255);
					newStatusText.animator.Play ("StatusTextRise", -1, 0);
					newStatusText.myText.text = "- " + myText;
				} else if (textType == "LevelUp") {
					newStatusText.myText.color = new Color32 (255, 241, 129, 255);
					newStatusText.animator.Play ("StatusTextRiseCritSlower", -1, 0);
				} else if (textType == "SkillPointsUp") {
					newStatusText.myText.color = new Color32 (255, 241, 129, 255);
					// The slower rise is used once the level is finished.
					if (!gc.finishedLevel) {
						newStatusText.animator.Play ("StatusTextRiseSlow", -1, 0);
					} else {
						newStatusText.animator.Play ("StatusTextRiseSlower", -1, 0);
					}
				} else if (textType == "SkillPointsDown") {
					newStatusText.myText.color = Color.red;
					newStatusText.animator.Play ("StatusTextRiseSlow", -1, 0);
				}

			}

			// The counter is raised after positioning so the next text this frame stacks higher.
			// StatusTextSpawned sets it back to 0 one frame later.
			myPlayfieldObject.hasStatusText += 1;
			newStatusText.textOffset = myPlayfieldObject.hasStatusText;

			StartCoroutine (StatusTextSpawned (myPlayfieldObject));

			gc.statusTextList.Add (newStatusText);
		}

		// The relay sits outside the spawn block, so an off-screen or filtered text is still
		// broadcast unless it is private.
		if (gc.multiplayerMode && !doNotSend) {
			if (gc.serverPlayer) {
				// The server sends player health types as NPC types. Both branches pass firstText
				// rather than the localized label.
				if (myPlayfieldObject.playfieldObjectType == "Agent") {
					Agent myAgent = (Agent)myPlayfieldObject;
					if (textType == "PlayerHealthDown") {
						textType = "NPCHealthDown";
					}
					if (textType == "PlayerHealthDownCrit") {
						textType = "NPCHealthDownCrit";
					}
					Debug.Log("Server SpawnStatusText " + textType + " - " + firstText + " - " + textDB + " - " + cameFromClient + " - " + myAgent + " - " + extraText1 + " - " + extraText2);
					myAgent.objectMultPlayfield.CallRpcSpawnStatusText (textType, firstText, textDB, cameFromClient, extraText1, extraText2);
				} else {
					Debug.Log("Server SpawnStatusText " + textType + " - " + firstText + " - " + textDB + " - " + cameFromClient + " - " + myPlayfieldObject + " - " + extraText1 + " - " + extraText2);
					myPlayfieldObject.objectMultPlayfield.CallRpcSpawnStatusText (textType, firstText, textDB, cameFromClient, extraText1, extraText2);
				}
			} else {
				// Clients forward only these three types, using the object's own net id as the
				// origin.
				if (textType == "BuffSend" || textType == "BuffSpecial" || textType == "LevelUp") {
					myPlayfieldObject.objectMultPlayfield.SpawnStatusText (textType, firstText, textDB, myPlayfieldObject.objectNetID, extraText1, extraText2);
				}
			}
		}

		return newStatusText;
	}

	/// <summary>
	/// Waits one frame, then clears the stacking counter. Stacking therefore only spans texts
	/// spawned within the same frame.
	/// </summary>
	public IEnumerator StatusTextSpawned(PlayfieldObject myPlayfieldObject)
	{
		yield return null;
		myPlayfieldObject.hasStatusText = 0;
	}

	/// <summary>
	/// Shortcut for non-important speech.
	/// </summary>
	public TalkText SpawnTalkText (PlayfieldObject myPlayfieldObject, string myText)
	{
		return SpawnTalkText (myPlayfieldObject, myText, false);
	}

	/// <summary>
	/// An existing bubble is reused unless it holds important text and the new text is not
	/// important. A call with an empty string clears the bubble rather than spawning one.
	/// </summary>
	public TalkText SpawnTalkText (PlayfieldObject myPlayfieldObject, string myText, bool important) 
	{
        if (myPlayfieldObject.talkText != null)
        {
            if (!myPlayfieldObject.talkText.importantText || important)
            {
                // An empty string on a reusable bubble cuts its timer to 0.0001, instead of the
                // usual 3 or 5, and returns null.
                if (myText != "")
                {
                    myPlayfieldObject.talkText.myText.text = myText;
                    myPlayfieldObject.talkText.justSpawnedNewText = true;
                    // Cinematic mode keeps speech up for 5 instead of 3.
                    if (gc.cinematic)
                    {
                        myPlayfieldObject.talkText.textTimer = 5;
                    }
                    else
                    {
                        myPlayfieldObject.talkText.textTimer = 3;
                    }
                    myPlayfieldObject.talkText.isActive = true;
                    myPlayfieldObject.talkText.importantText = important;
                    return myPlayfieldObject.talkText;
                }
                else
                {
                    myPlayfieldObject.talkText.textTimer = 0.0001f;
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
        else
        {
            // With no bubble yet, an empty string spawns nothing.
            if (myText != "")
            {
                Vector3 adjustPos = new Vector3(0f, 0f, 0f);
                TalkText newText = talkTextPrefab.Spawn(adjustPos);
                // Activation flags and the timer are set inside this block, so they run only when
                // the pooled instance has not yet been parented.
                if (!newText.hasSetParent)
                {
                    newText.tr.SetParent(gc.worldSpaceGUI.talkTextNest.transform);
                    newText.hasSetParent = true;
                    newText.canvas.enabled = true;
                    newText.isActive = true;
                    newText.fakeActive = true;
                    newText.setTalkTextTime = false;
                    if (gc.cinematic)
                    {
                        newText.textTimer = 5;
                    }
                    else
                    {
                        newText.textTimer = 3;
                    }
                }
                newText.myText.text = myText;
                newText.justSpawnedNewText = true;

                newText.playfieldObject = myPlayfieldObject;
                newText.importantText = important;
                // Linking the bubble back to the object sends later calls down the reuse branch
                // above.
                myPlayfieldObject.talkText = newText;
                myPlayfieldObject.hasTalkText = true;
                return newText;
            }
            else
            {
                return null;
            }
        }
	}

    /// <summary>
    /// For the viewing player myAgent, spawns panels for living brain agents that don't yet have
    /// one in that player's slot and aren't object agents. Non-player agents are always candidates;
    /// in multiplayer, players other than 1 are too. Every mode branch spawns only on-camera agents
    /// and differs only in its log text. Each spawn is wrapped so one failure doesn't stop the
    /// loop.
    /// </summary>
    public void SpawnAllObjectInfo (Agent myAgent)
    {
        List<Agent> brainAgents = gc.activeBrainAgentList;

        for (int i = 0; i < brainAgents.Count; i++)
        {
           
            Agent otherAgent = brainAgents[i];

            if (!otherAgent.dead)
            {
                // In single player, only non-player agents qualify.
                if (otherAgent.isPlayer == 0 || (gc.multiplayerMode && otherAgent.isPlayer != 1))
                {
                    // The slot index is isPlayer - 1, so myAgent must be a player numbered 1 to 4.
                    if (otherAgent.objectInfo[myAgent.isPlayer - 1] == null && !otherAgent.objectAgent)
                    {
                        // && binds tighter than ||, so this reads (not invisible and not
                        // rogue-vision invisible) or a player. Players always pass.
                        if (!otherAgent.invisible && !otherAgent.rogueVisionInvisible || otherAgent.isPlayer != 0)
                        {
                            if (gc.coopMode && !gc.splitScreen)
                            {
                                if (otherAgent.onCamera)
                                {
                                    try
                                    {
                                        gc.spawnerMain.SpawnObjectInfo(otherAgent, myAgent);
                                    }
                                    catch
                                    {
                                        Debug.LogError("Error in SpawnObjectInfo: " + otherAgent + " - " + myAgent);
                                    }
                                }
                            }
                            else if (gc.fourPlayerMode && !gc.splitScreen)
                            {
                                if (otherAgent.onCamera)
                                {
                                    try
                                    {
                                        gc.spawnerMain.SpawnObjectInfo(otherAgent, myAgent);
                                    }
                                    catch
                                    {
                                        Debug.LogError("Error in SpawnObjectInfo2: " + otherAgent + " - " + myAgent);
                                    }
                                }
                            }
                            else
                            {
                                if (otherAgent.onCamera)
                                {
                                    try
                                    {
                                        gc.spawnerMain.SpawnObjectInfo(otherAgent, myAgent);
                                    }
                                    catch
                                    {
                                        Debug.LogError("Error in SpawnObjectInfo3: " + otherAgent + " - " + myAgent);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only clears isActive. The entries stay in gc.objectInfoList, and the objects' objectInfo
    /// slots are not cleared here.
    /// </summary>
    public void RemoveAllObjectInfo(Agent myAgent)
    {
        for (int i = 0; i < gc.objectInfoList.Count; i++)
        {
            if (gc.objectInfoList[i].myAgent == myAgent)
            {
                gc.objectInfoList[i].isActive = false;
            }
        }
    }

    /// <summary>
    /// Reparents the pooled panel under the viewing player's nest and copies that nest's layer.
    /// This happens when the instance was last used for another player or was never parented.
    /// Players 3 and 4 are handled only in fourPlayerMode; otherwise the panel keeps whatever
    /// parent it had.
    /// </summary>
    public ObjectInfo SpawnObjectInfo(PlayfieldObject myPlayfieldObject, Agent myAgent)
    {
        Vector3 adjustPos = new Vector3(0f, 0f, 0f);

        ObjectInfo newObject = objectInfoPrefab.Spawn(adjustPos);

        if (myAgent.isPlayer == 1)
        {
            if (newObject.currentlyOnPlayer != 1 || !newObject.hasSetParent)
            {
                newObject.currentlyOnPlayer = 1;
                newObject.transform.SetParent(gc.objectInfoNestP1.transform);
                newObject.gameObject.layer = gc.objectInfoNestP1.layer;
                newObject.hasSetParent = true;
                newObject.canvas.enabled = true;
                newObject.isActive = true;
                newObject.fakeActive = true;
            }
        }
        else if (myAgent.isPlayer == 2)
        {
            if (newObject.currentlyOnPlayer != 2 || !newObject.hasSetParent)
            {
                newObject.currentlyOnPlayer = 2;
                newObject.transform.SetParent(gc.objectInfoNestP2.transform);
                newObject.gameObject.layer = gc.objectInfoNestP2.layer;
                newObject.hasSetParent = true;
                newObject.canvas.enabled = true;
                newObject.isActive = true;
                newObject.fakeActive = true;
            }
        }
        else if (gc.fourPlayerMode)
        {

            if (myAgent.isPlayer == 3)
            {
                if (newObject.currentlyOnPlayer != 3 || !newObject.hasSetParent)
                {
                    newObject.currentlyOnPlayer = 3;
                    newObject.transform.SetParent(gc.objectInfoNestP3.transform);
                    newObject.gameObject.layer = gc.objectInfoNestP3.layer;
                    newObject.hasSetParent = true;
                    newObject.canvas.enabled = true;
                    newObject.isActive = true;
                    newObject.fakeActive = true;
                }
            }
            else if (myAgent.isPlayer == 4)
            {
                if (newObject.currentlyOnPlayer != 4 || !newObject.hasSetParent)
                {
                    newObject.currentlyOnPlayer = 4;
                    newObject.transform.SetParent(gc.objectInfoNestP4.transform);
                    newObject.gameObject.layer = gc.objectInfoNestP4.layer;
                    newObject.hasSetParent = true;
                    newObject.canvas.enabled = true;
                    newObject.isActive = true;
                    newObject.fakeActive = true;
                }
            }
        }

        newObject.playfieldObject = myPlayfieldObject;
        newObject.myAgent = myAgent;
        // Filling this slot is what SpawnAllObjectInfo's null check relies on to avoid duplicates.
        myPlayfieldObject.objectInfo[myAgent.isPlayer - 1] = newObject;
        myPlayfieldObject.showingObjectInfo = true;

        gc.objectInfoList.Add(newObject);

        // Any object that isn't of type "Agent" is cast to ObjectReal, so anything else passed
        // here throws InvalidCastException.
        if (myPlayfieldObject.playfieldObjectType == "Agent")
        {
            Agent otherAgent = (Agent)myPlayfieldObject;

            // On Normal levels the health bar is refreshed. In split screen this happens only when
            // the agent is on this viewer's camera.
            if (gc.levelType == "Normal" && otherAgent.agentHealthBar != null)
            {
                if (gc.splitScreen)
                {
                    if (otherAgent.AgentOnCameraQuick(myAgent))
                    {
                        otherAgent.agentHealthBar.ChangeHealth(true, false);
                    }
                }
                else
                {
                    otherAgent.agentHealthBar.ChangeHealth(true, false);
                }
            }

            newObject.otherAgent = otherAgent;
            newObject.objectReal = null;
        }
        else
        {
            ObjectReal objectReal = (ObjectReal)myPlayfieldObject;
            newObject.objectReal = objectReal;
            newObject.otherAgent = null;
        }

        return newObject;
    }

	/// <summary>
	/// Returns null when the request is refused. Refused cases: a Search request while Search,
	/// SearchStatic or StartBattle is playing; DizzyStarsHigh or Electrocuted while any real
	/// animation is playing; and an empty or NoAnim request when no indicator exists.
	/// </summary>
	public StateIndicator SpawnStateIndicator (PlayfieldObject myPlayfieldObject, string myIndicator)
	{
        bool okaySpawn = true;

		if (myPlayfieldObject.stateIndicator != null) {
            if (myPlayfieldObject.stateIndicator.curAnim == "Search" || myPlayfieldObject.stateIndicator.curAnim == "SearchStatic" || myPlayfieldObject.stateIndicator.curAnim == "StartBattle") {
                if (myIndicator == "Search") {
                    okaySpawn = false;
                }
            }
            if (myPlayfieldObject.stateIndicator.curAnim != "" && myPlayfieldObject.stateIndicator.curAnim != "NoAnim") {
                if (myIndicator == "DizzyStarsHigh" || myIndicator == "Electrocuted") {
                    okaySpawn = false;
                }
            }
        } else {
            if (myIndicator == "" || myIndicator == "NoAnim") {
                okaySpawn = false;
            }
        }

        // For agents, an invisible NPC that isn't knocked out may only show NoAnim, empty or
        // Sleep. Dizzy and electrocuted indicators need the matching state.
        if (okaySpawn && myPlayfieldObject.playfieldObjectType == "Agent")
        {
            Agent otherAgent = (Agent)myPlayfieldObject;
            if (otherAgent.invisible && otherAgent.isPlayer == 0 && !otherAgent.KnockedOut() && myIndicator != "NoAnim" && myIndicator != "" && myIndicator != "Sleep")
            {
                okaySpawn = false;
            }
            if (myIndicator == "DizzyStarsHigh" && !otherAgent.dizzy)
            {
                okaySpawn = false;
            } else if (myIndicator == "Electrocuted" && !otherAgent.electrocuted) {
                okaySpawn = false;
            } else if (!otherAgent.onCamera && !gc.multiplayerMode)
            {
                if (myIndicator == "StartBattle" || myIndicator == "Flee")
                {
                    okaySpawn = false;
                }
            }

            // Audio depends only on the dead check. For example, an invisible NPC's StartBattle is
            // not shown but still plays AgentAlert.
            bool alertAudio = true;

            if (otherAgent.dead)
            {
                if (myIndicator == "StartBattle" || myIndicator == "Flee" || myIndicator == "Search" || myIndicator == "SearchStatic" || myIndicator == "WerewolfAwareness" || myIndicator == "Electrocuted")
                {
                    okaySpawn = false;
                    alertAudio = false;
                }
            }

            if (alertAudio) {
                if (myIndicator == "StartBattle") {
                    gc.audioHandler.Play(myPlayfieldObject, "AgentAlert");
                } else if (myIndicator == "Search") {
                    gc.audioHandler.Play(myPlayfieldObject, "AgentInvestigate");
                }
            }
        }

        if (okaySpawn) {
			// Uses the same height formula as status text and the current hasStatusText, so the
			// indicator sits above texts spawned this frame.
			Vector3 adjustPos = new Vector3(myPlayfieldObject.tr.position.x, myPlayfieldObject.tr.position.y + (0.36f * (myPlayfieldObject.hasStatusText + 1)), -7);

			StateIndicator newIndicator = stateIndicatorPrefab.Spawn (adjustPos);
            newIndicator.DoEnable ();

			if (!newIndicator.hasSetParent) {
				newIndicator.transform.SetParent (gc.worldSpaceGUI.stateIndicatorNest.transform);
				newIndicator.hasSetParent = true;
			}

			newIndicator.transform.localScale = new Vector3 (1, 1, 1);
			newIndicator.SetupStateIndicator ();

			newIndicator.playfieldObject = myPlayfieldObject;

			// The previous indicator is turned off before being replaced, so the object references
			// only its newest one.
			if (myPlayfieldObject.stateIndicator != null) {
				myPlayfieldObject.stateIndicator.StateIndicatorOff ();
			}

			myPlayfieldObject.stateIndicator = newIndicator;

			newIndicator.PlayAnim(myIndicator);

			return newIndicator;
		}
		return null;
	}

	/// <summary>
	/// Maps a damage source to its agent by tag. The cast relies on the tag matching the component
	/// type. Items give their owner and agents return themselves. BombFalling, any other tag, and
	/// null all give null.
	/// </summary>
	public Agent FindSourceAgent (PlayfieldObject sourceObject)
	{

		if (sourceObject != null) {
			if (sourceObject.CompareTag ("Melee")) {
				Melee melee = (Melee)sourceObject;
				return melee.agent;
			} else if (sourceObject.CompareTag ("Bullet")) {
				Bullet bullet = (Bullet)sourceObject;
				return bullet.agent;
			} else if (sourceObject.CompareTag ("Item")) {
				Item item = (Item)sourceObject;
				return item.owner;
			} else if (sourceObject.CompareTag ("Explosion")) {
				Explosion explosion = (Explosion)sourceObject;
				return explosion.agent;
			} else if (sourceObject.CompareTag ("Fire")) {
				Fire fire = (Fire)sourceObject;
				return fire.agent;
			} else if (sourceObject.CompareTag ("Gas")) {
				Gas gas = (Gas)sourceObject;
				return gas.agent;
			} else if (sourceObject.CompareTag ("Agent")) {
				Agent ag = (Agent)sourceObject;
				return ag;
			} else if (sourceObject.CompareTag ("BombFalling")) {

			}
		}

		return null;
	}

    /// <summary>
    /// Server-side objects and anything not tagged ObjectReal are lit immediately. ObjectReal on a
    /// client waits for loading to finish.
    /// </summary>
    public void SetLighting(PlayfieldObject myObject)
    {
        if (gc.serverPlayer || !myObject.CompareTag("ObjectReal"))
        {
            SetLighting2(myObject);
        }
        else
        {
            StartCoroutine(WaitToSetLighting(myObject));
        }
    }

    /// <summary>
    /// Polls once per frame. The null test skips objects that were destroyed while waiting, since
    /// Unity's == treats destroyed objects as null.
    /// </summary>
    IEnumerator WaitToSetLighting(PlayfieldObject myObject)
    {
        while (!gc.loadComplete)
        {
            yield return null;
        }

		if (myObject != null) {
			SetLighting2(myObject);
		}
    }

}
