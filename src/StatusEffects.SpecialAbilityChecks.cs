using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
using System.Xml.Serialization;
using UnityEngine.SceneManagement;
#if UNITY_PS4
using UnityEngine.PS4;
#endif
#if INCLUDE_STEAMWORKS
using Steamworks;
#endif
using Rewired;
#if UNITY_EDITOR
using UnityEditor;
#endif

public partial class StatusEffects : MonoBehaviour
{
	public void ZombieSwitch(Agent chosenAgent)
	{
		Debug.Log("ZombieSwitch");
		bool flag = false;
		if ((gc.serverPlayer && (agent.isPlayer == 0 || agent.localPlayer)) || (!gc.serverPlayer && agent.localPlayer))
		{
			flag = true;
		}
		ExitBox(false);
		RemoveInvisibleLimited();
		if (agent.localPlayer)
		{
			agent.specialAbilityIndicator.Revert();
			RemoveAllStatusEffects();
		}
		if (chosenAgent.interactingAgent != null)
		{
			chosenAgent.StopInteraction();
		}
		Agent val;
		if (gc.serverPlayer && !agent.FellInHole())
		{
			val = gc.spawnerMain.SpawnAgent(agent.tr.position, agent, agent.agentName);
			val.relationships.CopyImportantStats(agent);
			val.health = 0f;
			if (((Component)agent.agentHitboxScript.wholeBodyAnim).transform.localScale.x == -1f)
			{
				val.tr.eulerAngles = new Vector3(0f, 0f, 180f);
			}
			else
			{
				val.tr.eulerAngles = new Vector3(0f, 0f, 0f);
			}
			val.statusEffects.SetupDeath(null, false);
			val.agentHitboxScript.UpdateAnim();
			if (val.lightReal != null)
			{
				val.lightReal.tr.localPosition = new Vector3(0f, -0.2f, 0f);
			}
		}
		gc.spawnerMain.SpawnParticleEffect("Spawn", agent.tr.position, 0f);
		gc.spawnerMain.SpawnParticleEffect("Hack2", chosenAgent.tr.position, 0f);
		agent.tr.position = chosenAgent.tr.position;
		agent.tr.eulerAngles = chosenAgent.tr.eulerAngles;
		gc.audioHandler.Play(agent, "Possess");
		bool flag2 = false;
		bool flag3 = false;
		if (agent.invisible)
		{
			flag2 = true;
		}
		if (agent.confused)
		{
			flag3 = true;
		}
		if (hasStatusEffect("Giant"))
		{
			RemoveStatusEffect("Giant");
		}
		if (hasStatusEffect("Shrunk"))
		{
			RemoveStatusEffect("Shrunk");
		}
		if (flag2)
		{
			agent.SetInvisible(true);
		}
		if (flag3)
		{
			agent.confused = true;
		}
		agent.health = 0f;
		agent.statusEffects.ChangeHealth(agent.healthMax * (chosenAgent.health / chosenAgent.healthMax));
		InvItem invItem = new InvItem();
		chosenAgent.possessingAndDestroying = true;
		agent.agentOriginalName = chosenAgent.agentOriginalName;
		agent.relationships.CopyLooks(chosenAgent);
		if (gc.serverPlayer)
		{
			agent.inventory.CopyAllFromOtherAgent(chosenAgent);
			chosenAgent.DestroyMe();
		}
		if (flag && agent.isPlayer != 0)
		{
			agent.mainGUI.invInterface.justPressedAttackOnInterface = true;
		}
		if (agent.slaveOwners.Count > 0)
		{
			InvItem invItem2 = agent.inventory.FindItem("SlaveHelmet");
			if (invItem2 != null)
			{
				invItem2.equipped = false;
				agent.inventory.EquipArmorHead(invItem2, false);
			}
		}
		else if (!gc.serverPlayer && chosenAgent.slaveOwners.Count > 0)
		{
			InvItem invItem3 = agent.inventory.FindItem("SlaveHelmet");
			if (invItem3 != null)
			{
				agent.inventory.equippedArmorHead = invItem3;
			}
		}
		if (gc.multiplayerMode)
		{
			agent.StartCoroutine(agent.DisplayPlayerIndicator(3f));
		}
		else
		{
			agent.StartCoroutine(agent.DisplayPlayerIndicator(0.8f));
		}
	}
	public void GiveSpecialAbility(string abilityName)
	{
		
		if (gc.levelType == "HomeBase" && !agent.isDummy && !(agent.agentName == "MechEmpty")) {
			return;
		}
		InvItem invItem = new InvItem();
		invItem.invItemName = abilityName;
		invItem.SetupDetails(false);
		invItem.invItemCount = invItem.initCount;
		invItem.agent = agent;
		invItem.invInterface = agent.mainGUI.invInterface;
		agent.inventory.equippedSpecialAbility = invItem;
		if (gc.serverPlayer)
		{
			agent.oma.equippedSpecialAbility = agent.oma.convertSpecialAbilityToInt(abilityName);
		}
		agent.specialAbility = abilityName;
		
		if (agent.isPlayer != 0  && !gc.serverPlayer && agent.localPlayer && agent.agentName == "Custom") {
			agent.objectMult.CallCmdAddSpecialAbility(abilityName);
		}
		
		if (((UnityEngine.Object)agent).name != "DummyAgent" && !((UnityEngine.Object)agent).name.Contains("BackupAgent"))
		{
			switch (abilityName)
			{
			case "Bite":
				SpecialAbilityInterfaceCheck();
				return;
			case "Cannibalize":
				SpecialAbilityInterfaceCheck();
				return;
			case "Charge":
				agent.specialAbilityAttack = true;
				return;
			case "ChloroformHankie":
				RechargeSpecialAbility(abilityName);
				SpecialAbilityInterfaceCheck();
				agent.hasSpecialAbilityArm2 = true;
				return;
			case "Enslave":
				SpecialAbilityInterfaceCheck();
				return;
			case "Handcuffs":
				SpecialAbilityInterfaceCheck();
				return;
			case "InvisibleLimitedItem":
				RechargeSpecialAbility(abilityName);
				SpecialAbilityInterfaceCheck();
				return;
			case "Lunge":
				agent.specialAbilityAttack = true;
				return;
			case "Possess":
				RechargeSpecialAbility(abilityName);
				SpecialAbilityInterfaceCheck();
				return;
			case "PowerSap":
				RechargeSpecialAbility(abilityName);
				return;
			case "ProtectiveShell":
				RechargeSpecialAbility(abilityName);
				return;
			case "StealingGlove":
				agent.hasSpecialAbilityArm2 = true;
				return;
			case "WaterCannon":
				try
				{
					agent.melee.realArm2.enabled = false;
				}
				catch
				{
				}
				agent.hasSpecialAbilityArm2 = true;
				return;
			case "LaserGun":
				try
				{
					agent.melee.realArm2.enabled = false;
				}
				catch
				{
				}
				RechargeSpecialAbility(abilityName);
				return;
			case "Toss":
				SpecialAbilityInterfaceCheck();
				return;
			case "WerewolfTransform":
				if (agent.isPlayer != 0 || !agent.oma.secretWerewolf)
				{
					RechargeSpecialAbility(abilityName);
				}
				if (agent.isPlayer == 0)
				{
					agent.originalWerewolf = true;
				}
				return;
			case "MechTransform":
				if (agent.isPlayer != 0)
				{
					RechargeSpecialAbility(abilityName);
				}
				SpecialAbilityInterfaceCheck();
				return;
			case "MindControl":
				agent.hasMindControl = true;
				if (agent.isPlayer != 0)
				{
					RechargeSpecialAbility(abilityName);
				}
				SpecialAbilityInterfaceCheck();
				return;
			default:
				return;
			}
		}
		else
		{
			switch (abilityName)
			{
			case "ChloroformHankie":
			case "StealingGlove":
			case "WaterCannon":
				break;
			case "LaserGun":
				agent.hasSpecialAbilityArm2 = true;
				break;
			default:
				return;
			}
		}
		agent.hasSpecialAbilityArm2 = true;
	}
	public Agent CanSpecialAttack(bool doAttack)
	{
		string specialAbility = agent.specialAbility;
		if (specialAbility != null)
		{
			if (!(specialAbility == "ChloroformHankie"))
			{
				if (specialAbility == "StealingGlove")
				{
					specialAttackAimObject = agent;
					return agent;
				}
			}
			else
			{
				try
				{
					if (agent.inventory.equippedSpecialAbility.invItemCount == 0)
					{
						for (int i = 0; i < agent.interactionHelper.TriggerList.Count; i++)
						{
							if (agent.interactionHelper.TriggerList[i].CompareTag("AgentSprite"))
							{
								Agent agent2 = agent.interactionHelper.TriggerList[i].GetComponent<ObjectSprite>().agent;
								bool flag = false;
								if (agent2.inventory.equippedArmorHead != null && agent2.inventory.equippedArmorHead.invItemName == "GasMask")
								{
									flag = true;
								}
								if (!agent2.dead && !agent2.ghost && !agent.ghost && !agent2.hologram && !agent2.inhuman && !agent2.mechFilled && !agent2.mechEmpty && (!agent2.movement.HasLOSObjectBehind(agent) || agent2.sleeping) && (agent2.isPlayer == 0 || gc.pvp) && !flag && agent.movement.HasLOSObject(agent2, "360", false, true))
								{
									agent2.agentHelperTr.localPosition = new Vector3(-0.64f, 0f, 0f);
									if (!gc.tileInfo.IsOverlapping(agent2.agentHelperTr.position, "Wall") || agent2.sleeping)
									{
										agent2.agentHelperTr.localPosition = Vector3.zero;
										if (doAttack)
										{
											specialAttackAimObject = agent2;
										}
										return agent2;
									}
									agent2.agentHelperTr.localPosition = Vector3.zero;
								}
							}
						}
					}
					if (!agent.mainGUI.invInterface.justClosedInterface && !agent.mainGUI.showingInterface && doAttack)
					{
						gc.audioHandler.Play(agent, "CantDo");
					}
					return null;
				}
				catch
				{
					Debug.LogError("ChloroformHankie error");
					return null;
				}
			}
		}
		return null;
	}
	public PlayfieldObject FindSpecialAbilityObject()
	{
		Agent agent = null;
		float num = 10000f;
		ObjectReal objectReal = null;
		float num2 = 10000f;
		float num3 = 0.8f;
		string specialAbility = this.agent.specialAbility;
		if (specialAbility != null)
		{
			if (specialAbility == "Bite")
			{
				try
				{
					for (int i = 0; i < this.agent.interactionHelper.TriggerList.Count; i++)
					{
						if (this.agent.interactionHelper.TriggerList[i].CompareTag("AgentSprite"))
						{
							Agent agent2 = this.agent.interactionHelper.TriggerList[i].GetComponent<ObjectSprite>().agent;
							if (!agent2.dead && !agent2.ghost && !this.agent.ghost && !agent2.hologram && agent2.go.activeSelf && (!agent2.movement.HasLOSObjectBehind(this.agent) || agent2.sleeping) && (agent2.mostRecentGoal != "Battle" || !(agent2.opponent == this.agent)) && !agent2.melee.attackAnimPlaying && !agent2.inhuman && !agent2.zombified && !agent2.mechFilled && !agent2.mechEmpty && (agent2.isPlayer == 0 || this.gc.pvp) && this.agent.movement.HasLOSObject(agent2, "360", false, true))
							{
								agent2.agentHelperTr.localPosition = new Vector3(-0.64f, 0f, 0f);
								if (!this.gc.tileInfo.IsOverlapping(agent2.agentHelperTr.position, "Wall") || agent2.sleeping)
								{
									agent2.agentHelperTr.localPosition = Vector3.zero;
									string rel = agent2.relationships.GetRel(this.agent);
									float num4 = Vector2.Distance(this.agent.tr.position, agent2.tr.position);
									if (agent2.go == this.agent.interactionHelper.highlightedObject && (rel == "Hateful" || rel == "Annoyed"))
									{
										agent = agent2;
										break;
									}
									if (num4 < num)
									{
										agent = agent2;
										num = num4;
									}
								}
								agent2.agentHelperTr.localPosition = Vector3.zero;
							}
						}
					}
					return agent;
				}
				catch
				{
					Debug.LogError("Bite error");
					return null;
				}
			}
			if (specialAbility == "Cannibalize")
			{
				try
				{
					for (int j = 0; j < this.agent.interactionHelper.TriggerList.Count; j++)
					{
						if (this.agent.interactionHelper.TriggerList[j].CompareTag("AgentSprite"))
						{
							Agent agent3 = this.agent.interactionHelper.TriggerList[j].GetComponent<ObjectSprite>().agent;
							if (agent3.dead && !this.agent.ghost && !agent3.disappeared && agent3.isPlayer == 0 && this.agent.movement.HasLOSObject(agent3, "360", false, true) && !agent3.inhuman && !agent3.mechEmpty && !agent3.preventsMindControl && !agent3.cantCannibalize && agent3.fire == null && !agent3.resurrect && ((!agent3.arrested || !agent3.knockedOut) && agent3.go.activeSelf) && !agent3.oma.bodyGuarded)
							{
								agent3.relationships.GetRel(this.agent);
								float num5 = Vector2.Distance(this.agent.tr.position, agent3.tr.position);
								if (num5 < num3)
								{
									if (agent3.go == this.agent.interactionHelper.highlightedObject)
									{
										agent = agent3;
										break;
									}
									if (num5 < num)
									{
										agent = agent3;
										num = num5;
									}
								}
							}
						}
					}
					return agent;
				}
				catch
				{
					Debug.LogError("Cannibalize error");
					return null;
				}
			}
			if (specialAbility == "Enslave")
			{
				try
				{
					for (int k = 0; k < this.agent.interactionHelper.TriggerList.Count; k++)
					{
						if (this.agent.interactionHelper.TriggerList[k].CompareTag("AgentSprite"))
						{
							Agent agent4 = this.agent.interactionHelper.TriggerList[k].GetComponent<ObjectSprite>().agent;
							if (!agent4.dead && !agent4.ghost && !this.agent.ghost && !agent4.hologram && (agent4.mostRecentGoal != "Battle" || !(agent4.opponent == this.agent)) && agent4.isPlayer == 0 && !agent4.inhuman && !agent4.mechEmpty && (agent4.statusEffects.hasStatusEffect("Electrocuted") || agent4.statusEffects.hasStatusEffect("Dizzy") || agent4.statusEffects.hasStatusEffect("DizzyB") || agent4.statusEffects.hasStatusEffect("Frozen")) && this.agent.movement.HasLOSObject(agent4, "360", false, true) && agent4.slaveOwners.Count == 0 && !agent4.oma.bodyGuarded && agent4.go.activeSelf)
							{
								string rel2 = agent4.relationships.GetRel(this.agent);
								float num6 = Vector2.Distance(this.agent.tr.position, agent4.tr.position);
								if (agent4.go == this.agent.interactionHelper.highlightedObject && (rel2 == "Hateful" || rel2 == "Annoyed"))
								{
									agent = agent4;
									break;
								}
								if (num6 < num)
								{
									agent = agent4;
									num = num6;
								}
							}
						}
					}
					return agent;
				}
				catch
				{
					Debug.LogError("Enslave error");
					return null;
				}
			}
			if (specialAbility == "Handcuffs")
			{
				try
				{
					for (int l = 0; l < this.agent.interactionHelper.TriggerList.Count; l++)
					{
						if (this.agent.interactionHelper.TriggerList[l].CompareTag("AgentSprite"))
						{
							Agent agent5 = this.agent.interactionHelper.TriggerList[l].GetComponent<ObjectSprite>().agent;
							if (!agent5.dead && !agent5.ghost && !this.agent.ghost && !agent5.hologram && !agent5.mechEmpty && !agent5.butlerBot && (agent5.mostRecentGoal != "Battle" || !(agent5.opponent == this.agent)) && agent5.isPlayer == 0 && (!agent5.enforcer || !hasTrait("TheLaw") || !agent5.statusEffects.IsInnocent(this.agent)) && !agent5.inhuman && (!agent5.zombified || this.gc.challenges.Contains("ZombiesWelcome")) && !agent5.melee.attackAnimPlaying && !agent5.statusEffects.hasStatusEffect("Invincible") && !agent5.hasGettingBitByAgent && !agent5.hasGettingArrestedByAgent && !agent5.oma.bodyGuarded && this.agent.movement.HasLOSObject(agent5, "360", false, true) && agent5.go.activeSelf)
							{
								string rel3 = agent5.relationships.GetRel(this.agent);
								float num7 = Vector2.Distance(this.agent.tr.position, agent5.tr.position);
								if (agent5.go == this.agent.interactionHelper.highlightedObject && (rel3 == "Hateful" || rel3 == "Annoyed"))
								{
									agent = agent5;
									break;
								}
								if (num7 < num)
								{
									agent = agent5;
									num = num7;
								}
							}
						}
					}
					return agent;
				}
				catch
				{
					Debug.LogError("Handcuffs error");
					return null;
				}
			}
			if (specialAbility == "MechTransform")
			{
				try
				{
					for (int m = 0; m < this.agent.interactionHelper.TriggerList.Count; m++)
					{
						if (this.agent.interactionHelper.TriggerList[m].CompareTag("AgentSprite"))
						{
							Agent agent6 = this.agent.interactionHelper.TriggerList[m].GetComponent<ObjectSprite>().agent;
							if (agent6.mechEmpty && !agent6.fellInHole && !agent6.jumped && this.agent.movement.HasLOSObject(agent6, "360", false, true) && agent6.go.activeSelf)
							{
								float num8 = Vector2.Distance(this.agent.tr.position, agent6.tr.position);
								if (agent6.go == this.agent.interactionHelper.highlightedObject)
								{
									agent = agent6;
									break;
								}
								if (num8 < num)
								{
									agent = agent6;
									num = num8;
								}
							}
						}
					}
					return agent;
				}
				catch
				{
					Debug.LogError("MechTransform error");
					return null;
				}
			}
			if (specialAbility == "Possess")
			{
				int n = 0;
				while (n < this.agent.interactionHelper.TriggerList.Count)
				{
					if (this.agent.interactionHelper.TriggerList[n].CompareTag("AgentSprite"))
					{
						Agent agent7 = this.agent.interactionHelper.TriggerList[n].GetComponent<ObjectSprite>().agent;
						if (!agent7.dead && !agent7.ghost && !this.agent.ghost && !agent7.hologram && !agent7.inhuman && !agent7.mechEmpty && !agent7.preventsMindControl && (!agent7.movement.HasLOSObjectBehind(this.agent) || agent7.sleeping) && agent7.isPlayer == 0 && !(agent7.bitingAgent != null) && !(agent7.agentName == "WerewolfB") && (!(agent7.agentName == "Gorilla") || !agent7.statusEffects.hasTrait("Diminutive")) && !agent7.shapeShifter && !agent7.oma.bodyGuarded && agent7.go.activeSelf && (agent7.mostRecentGoal != "Battle" || !(agent7.opponent == this.agent)) && (this.agent.movement.HasLOSObject(agent7, "360", false, true) || agent7.sleeping || agent7.oma.sittingDir != 0))
						{
							agent7.agentHelperTr.localPosition = new Vector3(-0.64f, 0f, 0f);
							if (!this.gc.tileInfo.IsOverlapping(agent7.agentHelperTr.position, "Wall") || agent7.sleeping)
							{
								agent7.agentHelperTr.localPosition = Vector3.zero;
								string rel4 = agent7.relationships.GetRel(this.agent);
								float num9 = Vector2.Distance(this.agent.tr.position, agent7.tr.position);
								if (agent7.go == this.agent.interactionHelper.highlightedObject && (rel4 == "Hateful" || rel4 == "Annoyed"))
								{
									agent = agent7;
									break;
								}
								if (num9 < num)
								{
									agent = agent7;
									num = num9;
								}
							}
							agent7.agentHelperTr.localPosition = Vector3.zero;
						}
					}
					n++;
				}
				return agent;
			}
			if (specialAbility == "Toss")
			{
				try
				{
					for (int num10 = 0; num10 < this.agent.interactionHelper.TriggerList.Count; num10++)
					{
						if (this.agent.interactionHelper.TriggerList[num10].CompareTag("ObjectRealSprite"))
						{
							ObjectReal objectReal2 = null;
							if (this.agent.interactionHelper.TriggerList[num10].name.Contains("ExtraSprite"))
							{
								objectReal2 = this.agent.interactionHelper.TriggerList[num10].transform.parent.transform.parent.GetComponent<ObjectReal>();
							}
							else
							{
								objectReal2 = this.agent.interactionHelper.TriggerList[num10].transform.parent.GetComponent<ObjectReal>();
							}
							if (objectReal2.pickUppable && objectReal2.fire == null && !objectReal2.destroying && !objectReal2.tempNoInteractions && this.agent.agentSpriteTransform.localScale.x == 1f && objectReal2.go.activeSelf)
							{
								float num11 = Vector2.Distance(this.agent.tr.position, objectReal2.tr.position);
								if (num11 < num2 && this.agent.movement.HasLOSObjectInteract(objectReal2.objectSprite.go))
								{
									objectReal = objectReal2;
									num2 = num11;
								}
							}
						}
					}
					return objectReal;
				}
				catch
				{
					Debug.LogError("Toss error");
					return null;
				}
			}
		}
		return null;
	}
	public bool CanShowSpecialAbilityIndicator()
	{
		return !(this.agent.mainGUI.showingInterface || this.agent.dead || this.agent.isOperating || this.gc.playerControl.cantPressGameplayButtonsP[this.agent.isPlayer - 1] != 0 || this.gc.playerControl.cantPressGameplayButtonsPB[this.agent.isPlayer - 1] != 0 || this.gc.playerControl.cantPressButtons);
	}
	public void SpecialAbilityInterfaceCheck()
	{
		if (!this.startedSpecialAbilityInterfaceCheck && this.agent.isPlayer > 0)
		{
			StartCoroutine(SpecialAbilityInterfaceCheck2());
		}
	}
}
