/*
 * Each test starts a quick game through GameTest, spawns NPCs beside the player with SpawnNear,
 * and then does one of two things. It calls StatusEffects members and related agent methods
 * directly, or it drives input through PressAction and the Steps command strings ("frames N",
 * "click", "mouse", "mousebutton"). Timing checks usually come in pairs of frame waits, one
 * falling short of the stated delay and one passing it. Each test ends with NoExceptions, so an
 * error logged during the run fails the test even when every assertion holds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The jobs of StatusEffects (the per-agent "what is happening to this body" component), reached
/// from a started game: deaths, effects, traits, abilities.
/// </summary>
public class StatusTests : GameTest
{
	public StatusTests() : base(seedNum: 4242)
	{
	}

	[Fact]
	public void SetupDeath_NpcHitToDeathByPlayerDiesAndSpillsItsItems()
	{
		Agent player = this.StartQuickGame();
		Agent npc = this.SpawnNear("Thief");
		npc.inventory.AddItem("Banana", 1);
		// The effect is added before death so that the empty StatusEffectList afterwards shows
		// that dying clears the effects.
		npc.statusEffects.AddStatusEffect("Poisoned");

		// A 500-point blow from the player is far above the Thief's health, so this one call kills
		// it. The two frames that follow let the death aftermath run.
		player.TickEndAftermath(npc, 500, player, null, player.tr.rotation);
		Steps("frames 2");

		Assert.True(npc.dead);
		Assert.Contains(npc, this.gc.deadAgentList);
		Assert.Empty(npc.statusEffects.StatusEffectList);
		// Single requires exactly one ground item whose source is the dead NPC, so the banana must
		// be spilled once and not duplicated.
		Item spilled = this.gc.itemList.Single(i => i.source == npc);
		Assert.Equal("Banana", spilled.invItem.invItemName);
		Assert.DoesNotContain(npc.inventory.InvItemList, i => i.invItemName == "Banana");
		this.NoExceptions();
	}

	[Fact]
	public void SetupDeath_PlayerDeathInSinglePlayerEndsTheRun()
	{
		Agent player = this.StartQuickGame();

		// The -500 change outweighs any starting health. stopTime and gameIsOver then show that a
		// lone player's death ends the run.
		player.statusEffects.ChangeHealth(-500f);
		Steps("frames 2");

		Assert.True(player.dead);
		Assert.True(player.stopTime);
		Assert.True(this.gc.mainGUI.questNotification.gameIsOver);
		this.NoExceptions();
	}

	[Fact]
	public void Poisoned_LosesTwoHealthEachSecondUntilItExpires()
	{
		Agent player = this.StartQuickGame();
		Agent npc = this.SpawnNear("Thief");
		float before = npc.health;

		// Poisoned is given for 3 seconds by the player. At 2 health a second this costs exactly 6
		// health, so 200 frames cover the whole effect and its expiry.
		npc.statusEffects.AddStatusEffect("Poisoned", true, player, npc.objectMult.IsFromClient(), false, 3);
		Assert.True(npc.statusEffects.hasStatusEffect("Poisoned"));
		// While it lasts, the effect is also reported by hasTrait. Both checks turn false once it
		// expires.
		Assert.True(npc.statusEffects.hasTrait("Poisoned"));
		Steps("frames 200");

		Assert.Equal(before - 6f, npc.health);
		Assert.False(npc.statusEffects.hasStatusEffect("Poisoned"));
		Assert.False(npc.statusEffects.hasTrait("Poisoned"));
		Assert.Same(player, npc.lastHitByAgent);
		this.NoExceptions();
	}

	[Fact]
	public void Syringe_UsedByThePlayerGivesItsEffectAndIsIdentified()
	{
		Agent player = this.StartQuickGame();
		InvItem syringe = player.inventory.AddItem("Syringe", 2);
		// The syringe's contents are replaced so that its effect is known. The stack of 2 drops to
		// 1 after one use.
		syringe.contents.Clear();
		syringe.contents.Add("Fast");

		syringe.UseItem();

		Assert.True(player.statusEffects.hasStatusEffect("Fast"));
		Assert.Contains("Fast", this.gc.syringesIdentified);
		Assert.Equal(1, syringe.invItemCount);
		this.NoExceptions();
	}

	[Fact]
	public void Resurrection_DeadPlayerComesBackWithAThirdOfMaxHealth()
	{
		Agent player = this.StartQuickGame();
		// With Resurrection held, the player's death sets resurrect instead of ending the run. The
		// 130 extra frames let the revival happen.
		player.statusEffects.AddStatusEffect("Resurrection");

		player.statusEffects.ChangeHealth(-500f);
		Steps("frames 2");
		Assert.True(player.dead);
		Assert.True(player.resurrect);
		Assert.False(this.gc.mainGUI.questNotification.gameIsOver);
		Steps("frames 130");

		Assert.False(player.dead);
		// The restored health is a third of healthMax cut down to a whole number. For example, a
		// healthMax of 100 gives (int)33.33, which is 33.
		Assert.Equal((float)(int)(player.healthMax / 3f), player.health);
		Assert.False(player.statusEffects.hasStatusEffect("Resurrection"));
		this.NoExceptions();
	}

	/// <summary>
	/// Each case gives the expected damage of one dose: Acid 20, Nicotine 5, Electrocuted 0. Only a
	/// dose that hurts should add 5 hate toward the giver; Electrocuted leaves it at 0.
	/// </summary>
	[Theory]
	[InlineData("Acid", 20f)]
	[InlineData("Nicotine", 5f)]
	[InlineData("Electrocuted", 0f)]
	public void AddStatusEffectSpecial_DoseHurtsAndMakesTheVictimHateTheGiver(string effect, float damage)
	{
		Agent player = this.StartQuickGame();
		Agent npc = this.SpawnNear("Thief");
		float before = npc.health;

		// The returned string is the name of the effect actually applied, so it must equal the
		// requested one here.
		string applied = npc.statusEffects.AddStatusEffectSpecial(effect, player, player);

		Assert.Equal(effect, applied);
		Assert.True(npc.statusEffects.hasStatusEffect(effect));
		Assert.Equal(before - damage, npc.health);
		Assert.Same(player, npc.lastHitByAgent);
		Assert.Equal(damage > 0f ? 5f : 0f, npc.relationships.GetRelationship(player).relHate);
		this.NoExceptions();
	}

	[Fact]
	public void AddStatusEffectSpecial_CyanideKillsAndCreditsTheGiver()
	{
		Agent player = this.StartQuickGame();
		Agent npc = this.SpawnNear("Thief");

		// Cyanide kills within a single frame and records the giver's agentName as the killer.
		npc.statusEffects.AddStatusEffectSpecial("Cyanide", player, player);
		Steps("frames 1");

		Assert.True(npc.dead);
		Assert.Equal("Cyanide", npc.deathMethod);
		Assert.Equal(player.agentName, npc.deathKiller);
		this.NoExceptions();
	}

	[Fact]
	public void AddStatusEffectDelayed_GivenSyringeActsAfterFiveSecondsAndBefriends()
	{
		Agent player = this.StartQuickGame();
		Agent npc = this.SpawnNear("Thief");
		Assert.Equal("Neutral", npc.relationships.GetRel(player));

		// The delayed dose runs as a coroutine on the NPC's own StatusEffects. After 240 frames it
		// has not yet acted; after 310 it has. Giving the dose also turns the Neutral NPC Friendly
		// and identifies the syringe type.
		npc.statusEffects.StartCoroutine(npc.statusEffects.AddStatusEffectDelayed("Strength", player));
		Steps("frames 240");
		Assert.False(npc.statusEffects.hasStatusEffect("Strength"));
		Steps("frames 70");

		Assert.True(npc.statusEffects.hasStatusEffect("Strength"));
		Assert.Equal("Friendly", npc.relationships.GetRel(player));
		Assert.Contains("Strength", this.gc.syringesIdentified);
		this.NoExceptions();
	}

	[Fact]
	public void Traits_TheLawAlignsCopsAndRemovingItUndoesThat()
	{
		Agent player = this.StartQuickGame();
		Agent cop = this.SpawnNear("Cop");

		// Adding TheLaw both sets enforcer and makes a nearby cop Aligned. Removing it must undo
		// both.
		player.statusEffects.AddTrait("TheLaw");
		Assert.True(player.statusEffects.hasTrait("TheLaw"));
		Assert.True(player.enforcer);
		Assert.Equal("Aligned", cop.relationships.GetRel(player));

		player.statusEffects.RemoveTrait("TheLaw");
		Assert.False(player.statusEffects.hasTrait("TheLaw"));
		Assert.False(player.enforcer);
		Assert.Equal("Neutral", cop.relationships.GetRel(player));
		this.NoExceptions();
	}

	[Fact]
	public void AddTrait_UpgradeReplacesTheHeldTierAndTheBaseTierIsThenRefused()
	{
		Agent player = this.StartQuickGame();
		player.statusEffects.AddTrait("Likeable", true);

		// The upgrade Likeable2 takes the place of Likeable rather than sitting beside it. The
		// later request for the base tier is refused, so Single finds one trait and it is marked
		// upgradedOriginalTrait.
		player.statusEffects.AddTrait("Likeable2");
		player.statusEffects.AddTrait("Likeable");

		Trait held = player.statusEffects.TraitList.Single(t => t.traitName.StartsWith("Likeable"));
		Assert.Equal("Likeable2", held.traitName);
		Assert.True(held.upgradedOriginalTrait);
		this.NoExceptions();
	}

	[Fact]
	public void AddStatusEffect_RefusedWhenBlockedPreventedOrDead()
	{
		Agent player = this.StartQuickGame();
		Agent npc = this.SpawnNear("Thief");

		// BlockDebuffs turns away the debuff Slow but lets Fast through.
		npc.statusEffects.AddStatusEffect("BlockDebuffs");
		npc.statusEffects.AddStatusEffect("Slow");
		npc.statusEffects.AddStatusEffect("Fast");
		Assert.False(npc.statusEffects.hasStatusEffect("Slow"));
		Assert.True(npc.statusEffects.hasStatusEffect("Fast"));

		// With preventStatusEffects set, the plain call is refused, while the call passing true,
		// true still applies Accurate.
		npc.preventStatusEffects = true;
		npc.statusEffects.AddStatusEffect("Strength");
		npc.statusEffects.AddStatusEffect("Accurate", true, true);
		Assert.False(npc.statusEffects.hasStatusEffect("Strength"));
		Assert.True(npc.statusEffects.hasStatusEffect("Accurate"));

		npc.statusEffects.AddStatusEffect("Dizzy", true, true);
		// Dizzy is already held, so DizzyB is refused.
		npc.statusEffects.AddStatusEffect("DizzyB", true, true);
		Assert.False(npc.statusEffects.hasStatusEffect("DizzyB"));

		// Once the NPC is dead, even the true, true call is refused.
		npc.statusEffects.ChangeHealth(-500f);
		npc.statusEffects.AddStatusEffect("Invincible", true, true);
		Assert.False(npc.statusEffects.hasStatusEffect("Invincible"));
		this.NoExceptions();
	}

	[Fact]
	public void AddStatusEffect_AgainOnlyResetsTheTime()
	{
		Agent player = this.StartQuickGame();
		// Fast is given for 10. After 130 frames its curTime has run down.
		player.statusEffects.AddStatusEffect("Fast", true, false, 10);
		StatusEffect fast = player.statusEffects.StatusEffectList.Single();
		Steps("frames 130");
		Assert.True(fast.curTime < 10);

		// Adding Fast again keeps the same StatusEffect object (Same) and only sets curTime back
		// to 10.
		player.statusEffects.AddStatusEffect("Fast", true, false, 10);

		Assert.Same(fast, player.statusEffects.StatusEffectList.Single());
		Assert.Equal(10, fast.curTime);
		this.NoExceptions();
	}

	[Fact]
	public void ChargeLevel_ExpiryStartsTheNextLowerLevel()
	{
		Agent player = this.StartQuickGame();

		// ChargeLevel4 lasts 1 second, so 70 frames are enough for it to expire and hand over to
		// ChargeLevel3.
		player.statusEffects.AddStatusEffect("ChargeLevel4", true, true, 1);
		Steps("frames 70");

		Assert.False(player.statusEffects.hasStatusEffect("ChargeLevel4"));
		Assert.True(player.statusEffects.hasStatusEffect("ChargeLevel3"));
		this.NoExceptions();
	}

	[Fact]
	public void Tranquilized_DartsKnockOutOnceTranqTimePassesTen()
	{
		Agent player = this.StartQuickGame();
		Agent npc = this.SpawnNear("Thief");
		InvItem tranquilizer = player.inventory.AddItem("Tranquilizer", 10);
		// The dart gun is equipped through the UI: open the inventory, then click the slot. Slot
		// numbers start at 1, hence IndexOf + 1.
		PressAction("InventoryK");
		Steps("click InvInterface/Slot" + (player.inventory.InvItemList.IndexOf(tranquilizer) + 1), "frames 2");
		PressAction("InventoryK");
		Steps("frames 120");
		// The mouse is aimed at the NPC's screen position so that each click fires at it.
		Vector3 screen = Camera.main.WorldToScreenPoint(npc.tr.position);
		Steps("mouse " + (int)screen.x + " " + (int)screen.y);

		// Four shots with 20 frames between them use 4 of the 10 darts, leaving 6.
		for (int i = 0; i < 4; i++)
		{
			Steps("mousebutton 0 down", "frames 1", "mousebutton 0 up", "frames 20");
		}
		Assert.Equal(6, tranquilizer.invItemCount);
		// The 65 further frames let the darts' accumulated effect knock the NPC out. A knockout
		// counts as dead with deathMethod Tranquilized, and the shot NPC hates the player.
		Steps("frames 65");

		Assert.True(npc.dead);
		Assert.True(npc.KnockedOut());
		Assert.Equal("Tranquilized", npc.deathMethod);
		Assert.Equal("Hateful", npc.relationships.GetRel(player));
		this.NoExceptions();
	}

	[Fact]
	public void SetupDeath_CoopPlayerDropsEverythingAndTheRunGoesOn()
	{
		// In a two-player game, the second player's death must leave the run going.
		this.StartQuickGame("TwoPlayerStartButton");
		Agent player2 = this.gc.playerAgent2;
		player2.inventory.AddItem("Banana", 1);

		player2.statusEffects.ChangeHealth(-500f);
		Steps("frames 2");

		Assert.True(player2.dead);
		// The dropped banana is flagged dontStealFromGround, and it is the only item sourced from
		// player two.
		Item dropped = this.gc.itemList.Single(i => i.source == player2);
		Assert.Equal("Banana", dropped.invItem.invItemName);
		Assert.True(dropped.dontStealFromGround);
		Assert.DoesNotContain(player2.inventory.InvItemList, i => i.invItemName == "Banana");
		Assert.False(this.gc.mainGUI.questNotification.gameIsOver);
		this.NoExceptions();
	}

	[Fact]
	public void NormalGib_BodyDisappearsInFiveGiblets()
	{
		Agent player = this.StartQuickGame();
		Agent npc = this.SpawnNear("Thief");
		player.TickEndAftermath(npc, 500, player, null, player.tr.rotation);
		// The wreckage count is taken after death, so Skip can isolate exactly the five giblets
		// added by NormalGib.
		int wreckage = this.gc.wreckageList.Count;

		npc.statusEffects.NormalGib();
		Steps("frames 1");

		Assert.True(npc.gibbed);
		Assert.True(npc.disappeared);
		Assert.Equal(wreckage + 5, this.gc.wreckageList.Count);
		Assert.All(this.gc.wreckageList.Skip(wreckage), giblet => Assert.True(giblet.isGiblet));
		this.NoExceptions();
	}

	[Fact]
	public void ExplodeAfterDeathChecks_DeadRobotExplodesAfterASecondAndAHalf()
	{
		Agent player = this.StartQuickGame();
		Agent robot = this.SpawnNear("Robot", 3f);
		Assert.True(robot.killerRobot);

		player.TickEndAftermath(robot, 500, player, null, player.tr.rotation);
		// The explosion is absent at 80 frames and present at 95, which brackets the delay of a
		// second and a half.
		Steps("frames 80");
		Assert.False(robot.spawnedExplosion);
		Steps("frames 15");

		Assert.True(robot.spawnedExplosion);
		Assert.True(robot.disappeared);
		this.NoExceptions();
	}

	[Fact]
	public void ActivateKillProfiter_KillerHoldingItIsPaidFiveMoneyPerKill()
	{
		Agent player = this.StartQuickGame();
		player.inventory.AddItem("KillProfiter", 1);
		Agent npc = this.SpawnNear("Thief");

		// One kill while holding the KillProfiter pays 5 money and leaves killProfiterCharges at
		// 1.
		player.TickEndAftermath(npc, 500, player, null, player.tr.rotation);

		Assert.True(npc.dead);
		Assert.Equal(5, player.inventory.money.invItemCount);
		Assert.Equal(1, player.statusEffects.killProfiterCharges);
		this.NoExceptions();
	}

	[Fact]
	public void ActivateBloodlust_KillerWithTheTraitRegainsHealth()
	{
		Agent player = this.StartQuickGame();
		player.statusEffects.AddTrait("Bloodlust");
		// Starting from full health, -50 and then the kill's heal leave healthMax - 40, so one
		// kill restores 10.
		player.statusEffects.ChangeHealth(-50f);
		Agent npc = this.SpawnNear("Thief");

		player.TickEndAftermath(npc, 500, player, null, player.tr.rotation);

		Assert.Equal(player.healthMax - 40f, player.health);
		this.NoExceptions();
	}

	[Fact]
	public void UseQuickEscapeTeleporter_PlayerHurtTo15OrLessIsTakenToTheStart()
	{
		Agent player = this.StartQuickGame();
		InvItem teleporter = player.inventory.AddItem("QuickEscapeTeleporter", 1);
		// Moving 5 units east puts the player well away from the start. The distance checks can
		// then tell the teleport happened.
		player.tr.position = player.tr.position + new Vector3(5f, 0f, 0f);
		Steps("frames 1");
		Vector3 away = player.tr.position;

		// Health is set to exactly 10, within the 15-or-less threshold, which raises
		// useQuickEscapeTeleporter at once. Two frames later the flag is cleared, the item is used
		// up, and the player is within 2 units of the starting point.
		player.statusEffects.ChangeHealth(-(player.health - 10f));
		Assert.True(player.useQuickEscapeTeleporter);
		Steps("frames 2");

		Assert.False(player.useQuickEscapeTeleporter);
		Assert.False(player.inventory.HasItem("QuickEscapeTeleporter"));
		Assert.True(Vector2.Distance(player.tr.position, this.gc.startingPoint.tr.position) < 2f);
		Assert.True(Vector2.Distance(player.tr.position, away) > 2f);
		this.NoExceptions();
	}

	[Fact]
	public void Giant_GiantizerGrowsThePlayerAndItShrinksBackWhenItEnds()
	{
		Agent player = this.StartQuickGame();
		InvItem giantizer = player.inventory.AddItem("Giantizer", 1);

		giantizer.UseItem();
		// While Giant is active, the sprite scale is tripled to 3 but the collider radius only
		// doubles, from 0.24 to 0.48. Both return to normal 30 frames after removal.
		Steps("frames 30");
		Assert.True(player.statusEffects.hasStatusEffect("Giant"));
		Assert.Equal(3f, player.agentSpriteTransform.localScale.x);
		Assert.Equal(0.48f, player.agentCollider.radius, 3);

		player.statusEffects.RemoveStatusEffect("Giant");
		Steps("frames 30");
		Assert.Equal(1f, player.agentSpriteTransform.localScale.x);
		Assert.Equal(0.24f, player.agentCollider.radius, 3);
		this.NoExceptions();
	}

	[Fact]
	public void CantDoAnything_FrozenPlayerCantPressGameplayButtonsUntilItThaws()
	{
		Agent player = this.StartQuickGame();

		// One second of Frozen raises player one's cantPressGameplayButtonsP count to 1. The count
		// drops back to 0 when the effect thaws within 70 frames.
		player.statusEffects.AddStatusEffect("Frozen", true, false, 1);
		Assert.True(player.frozen);
		Assert.Equal(1, this.gc.playerControl.cantPressGameplayButtonsP[0]);
		Steps("frames 70");

		Assert.False(player.statusEffects.hasStatusEffect("Frozen"));
		Assert.False(player.frozen);
		Assert.Equal(0, this.gc.playerControl.cantPressGameplayButtonsP[0]);
		this.NoExceptions();
	}

	[Fact]
	public void CreateBuffText_EffectNameFloatsOverTheAgent()
	{
		Agent player = this.StartQuickGame();
		// The camera eases onto the player.
		Steps("frames 30");

		player.statusEffects.AddStatusEffect("Fast");
		Steps("frames 1");

		// The shown text is the effect's display name from nameDB, not its internal name. The
		// screen line must sit under StatusEffectTextNest and end with that name.
		string name = this.gc.nameDB.GetName("Fast", "StatusEffect");
		Assert.Contains(Host.ScreenLines(), line => line.Contains("StatusEffectTextNest") && line.EndsWith(": " + name));
		this.NoExceptions();
	}

	/// <summary>
	/// The player hurt by 30 and given the ability, as the character's chosen ability is given at
	/// the start (SessionData), with an NPC of agentType within reach.
	/// </summary>
	private Agent PlayerWithAbilityAndTarget(string ability, string agentType, out Agent target)
	{
		Agent player = this.StartQuickGame();
		player.statusEffects.GiveSpecialAbility(ability);
		// The 30 damage matters because Bite is refused at full health, as a later test shows.
		player.statusEffects.ChangeHealth(-30f);
		// East of the player, facing east: its back is turned (a bite needs that).
		target = this.SpawnNear(agentType, 0.4f);
		Steps("frames 3");
		return player;
	}

	[Fact]
	public void PressedSpecialAbility_BitePinsTheVictimAndDrinksItsHealth()
	{
		Agent npc;
		Agent player = this.PlayerWithAbilityAndTarget("Bite", "Thief", out npc);
		float npcBefore = npc.health;

		// PressedSpecialAbility returns true when the bite starts. The link is recorded both ways,
		// as bitingAgent on the biter and gettingBitByAgent on the victim.
		Assert.True(player.statusEffects.PressedSpecialAbility());
		Assert.Same(npc, player.bitingAgent);
		Assert.Same(player, npc.objectMult.gettingBitByAgent);
		Steps("frames 3");

		// Three frames of biting take 3 health from the victim and raise the player above the
		// helper's 70.
		Assert.Equal(npcBefore - 3f, npc.health);
		Assert.True(player.health > 70f);
		Assert.Equal("Hateful", npc.relationships.GetRel(player));
		this.NoExceptions();
	}

	[Fact]
	public void PressedSpecialAbility_BiteRefusedAtFullHealth()
	{
		Agent npc;
		Agent player = this.PlayerWithAbilityAndTarget("Bite", "Thief", out npc);
		player.statusEffects.ChangeHealth(100f);
		// The target is still found here, so the refusal below comes from full health and not from
		// a missing victim.
		Assert.Same(npc, player.statusEffects.FindSpecialAbilityObject());

		Assert.False(player.statusEffects.PressedSpecialAbility());
		Assert.Null(player.bitingAgent);
		this.NoExceptions();
	}

	[Fact]
	public void SpecialAbilityInterfaceCheck_IndicatorMarksTheTargetWhileTheAbilityCanBeUsed()
	{
		Agent npc;
		Agent player = this.PlayerWithAbilityAndTarget("Bite", "Thief", out npc);
		Assert.Equal("Bite", player.inventory.equippedSpecialAbility.invItemName);
		Assert.True(player.statusEffects.startedSpecialAbilityInterfaceCheck);
		// After 8 frames the indicator marks the NPC with the bite sprite. Healing to full hides
		// it again within another 8 frames.
		Steps("frames 8");
		Assert.Same(npc, player.specialAbilityIndicator.playfieldObject);
		Assert.True(player.specialAbilityIndicator.image.enabled);
		Assert.Same(SpecialAbilityIndicator.biteSpr, player.specialAbilityIndicator.image.sprite);

		player.statusEffects.ChangeHealth(100f);
		Steps("frames 8");
		Assert.False(player.specialAbilityIndicator.image.enabled);
		this.NoExceptions();
	}

	[Fact]
	public void PressedSpecialAbility_CannibalizingEatsTheBodyUntilItBursts()
	{
		Agent npc;
		Agent player = this.PlayerWithAbilityAndTarget("Cannibalize", "Thief", out npc);
		player.TickEndAftermath(npc, 500, player, null, player.tr.rotation);
		// The body is stopped so that it stays within reach while it is eaten.
		npc.rb.velocity = Vector2.zero;
		Steps("frames 2");

		Assert.True(player.statusEffects.PressedSpecialAbility());
		Steps("frames 150");

		// Seven mouthfuls take the player from the helper's 70 up to 84, two health each. The body
		// then bursts into gibs and the biting link is cleared.
		Assert.Equal(7, npc.cannibalizedAmount);
		Assert.Equal(84f, player.health);
		Assert.True(npc.gibbed);
		Assert.Null(player.bitingAgent);
		this.NoExceptions();
	}

	/// <summary>
	/// The player given the limited invisibility, as the character's chosen ability is given at the
	/// start; the floor's NPCs are not thinking, so none of them watches.
	/// </summary>
	private Agent PlayerWithInvisibilityUnwatched()
	{
		Agent player = this.StartQuickGame();
		player.statusEffects.GiveSpecialAbility("InvisibleLimitedItem");
		// Every other agent with an active brain is switched off, so no NPC can see the player
		// turn invisible.
		foreach (Agent npc in this.gc.activeBrainAgentList.Where(a => a != player).ToList())
		{
			npc.SetBrainActive(false);
		}
		return player;
	}

	[Fact]
	public void StartInvisibleLimited_UnseenPlayerTurnsInvisibleForALimitedTime()
	{
		Agent player = this.PlayerWithInvisibilityUnwatched();

		Assert.True(player.statusEffects.PressedSpecialAbility());

		Assert.True(player.invisible);
		Assert.True(player.statusEffects.hasStatusEffect("InvisibleLimited"));
		// The ability's invItemCount reads 15 right after invisibility starts.
		Assert.Equal(15, player.inventory.equippedSpecialAbility.invItemCount);
		this.NoExceptions();
	}

	[Fact]
	public void StartInvisibleLimited_AWatcherInSightStopsIt()
	{
		Agent player = this.StartQuickGame();
		player.statusEffects.GiveSpecialAbility("InvisibleLimitedItem");
		Agent watcher = this.SpawnNear("Thief", 2f);
		// The watcher 2 units away is turned to face the player. LOS is confirmed before the
		// attempt, so the refusal comes from being seen.
		watcher.movement.RotateToObject(player);
		Steps("frames 2");
		Assert.True(watcher.movement.HasLOSAgent(player));

		player.statusEffects.StartInvisibleLimited();

		Assert.False(player.invisible);
		Assert.False(player.statusEffects.hasStatusEffect("InvisibleLimited"));
		this.NoExceptions();
	}

	[Fact]
	public void EnterBox_HidesUnderTheBoxAndExitingUsesItUp()
	{
		Agent player = this.StartQuickGame();
		player.inventory.AddItem("CardboardBox", 1);

		// The box shows as the hitbox's attachment image. ExitBox(true) hides the image and also
		// removes the CardboardBox item.
		player.statusEffects.EnterBox();
		Assert.True(player.underBox);
		Assert.True(player.agentHitboxScript.attachmentImage.gameObject.activeSelf);

		player.statusEffects.ExitBox(true);
		Assert.False(player.underBox);
		Assert.False(player.agentHitboxScript.attachmentImage.gameObject.activeSelf);
		Assert.False(player.inventory.HasItem("CardboardBox"));
		this.NoExceptions();
	}

	[Fact]
	public void Resurrect_BodyBittenByAZombieRisesAsAZombie()
	{
		Agent player = this.StartQuickGame();
		Agent npc = this.SpawnNear("Thief", 3f);
		// With zombieWhenDead set, the NPC's death is followed within 130 frames by revival as a
		// Zombie at full health.
		npc.zombieWhenDead = true;

		player.TickEndAftermath(npc, 500, player, null, player.tr.rotation);
		Assert.True(npc.dead);
		Steps("frames 130");

		Assert.False(npc.dead);
		Assert.True(npc.zombified);
		Assert.Equal("Zombie", npc.agentName);
		Assert.Equal(npc.healthMax, npc.health);
		this.NoExceptions();
	}

	[Fact]
	public void FreeSlavesOnDeath_KillingTheOwnerFreesTheSlaveLoyalToTheKiller()
	{
		Agent player = this.StartQuickGame();
		Agent owner = this.SpawnNear("Slavemaster", 3f);
		Agent slave = this.SpawnNear("Thief", 4f);
		// The ownership link is set on both sides and the slave wears the helmet, so the test can
		// see every part the owner's death undoes.
		slave.slaveOwners.Add(owner);
		owner.slavesOwned.Add(slave);
		slave.inventory.AddItem("SlaveHelmet", 1);

		// After the owner is killed, the owner moves to formerSlaveOwners, the helmet is removed,
		// and the freed slave is Loyal to the killer but Hateful to the former owner.
		player.TickEndAftermath(owner, 500, player, null, player.tr.rotation);

		Assert.Empty(slave.slaveOwners);
		Assert.Contains(owner, slave.formerSlaveOwners);
		Assert.False(slave.inventory.HasItem("SlaveHelmet"));
		Assert.Equal("Loyal", slave.relationships.GetRel(player));
		Assert.Equal("Hateful", slave.relationships.GetRel(owner));
		this.NoExceptions();
	}

	[Fact]
	public void StopInteractionsDead_FollowersOfTheDeadAreLetGo()
	{
		Agent player = this.StartQuickGame();
		Agent leader = this.SpawnNear("Gangbanger", 3f);
		Agent follower = this.SpawnNear("Thief", 4f);
		// JoinParty makes the leader the follower's employer. The leader's death must clear that
		// link.
		follower.relationships.JoinParty(leader);
		Assert.Same(leader, follower.employer);

		player.TickEndAftermath(leader, 500, player, null, player.tr.rotation);

		Assert.Null(follower.employer);
		this.NoExceptions();
	}

	[Fact]
	public void CheckAssassinTargets_WitnessesOfAnAssassinationBecomeTargets()
	{
		Agent player = this.StartQuickGame();
		Agent target = this.SpawnNear("Thief", 2f);
		target.oma.assassinTarget = true;
		Agent witness = this.SpawnNear("Thief", 4f);
		// The witness is turned toward the player two frames before the kill, so it sees the
		// assassination. Ten frames later it has become an extra assassination target and a big
		// quest object.
		witness.movement.RotateToObject(player);
		Steps("frames 2");

		player.TickEndAftermath(target, 500, player, null, player.tr.rotation);
		Steps("frames 10");

		Assert.True(witness.oma.assassinTargetExtra);
		Assert.True(witness.isBigQuestObject);
		Assert.Contains(witness, this.gc.quests.bigQuestObjectList);
		this.NoExceptions();
	}

	[Fact]
	public void RemoveAllStatusEffectsNotBetweenLevels_LeavingNpcKeepsOnlyLastingEffects()
	{
		Agent player = this.StartQuickGame();
		Agent npc = this.SpawnNear("Thief", 3f);
		npc.statusEffects.AddStatusEffect("Fast");
		npc.statusEffects.AddStatusEffect("Acid");

		// Leaving the level keeps Fast but removes Acid, both as an effect and as a trait.
		npc.ExitLevelNPC();

		Assert.True(npc.statusEffects.hasStatusEffect("Fast"));
		Assert.False(npc.statusEffects.hasStatusEffect("Acid"));
		Assert.False(npc.statusEffects.hasTrait("Acid"));
		this.NoExceptions();
	}

	[Fact]
	public void UpdateTrait_RegenerateHealthWhenLowHealsAfterFourQuietSeconds()
	{
		Agent player = this.StartQuickGame();
		player.statusEffects.AddTrait("RegenerateHealthWhenLow");
		player.statusEffects.ChangeHealth(-(player.health - 10f));

		// No healing happens within 200 frames of the hurt. It arrives in the next 130, which
		// brackets the four quiet seconds.
		Steps("frames 200");
		Assert.Equal(10f, player.health);
		Steps("frames 130");

		Assert.True(player.health > 10f);
		this.NoExceptions();
	}

	[Fact]
	public void MechTransform_PilotTakesTheMechToTheNextFloorAndClimbsOutWhenItIsWrecked()
	{
		// The character's own agentName is kept so the test can later check that the pilot climbed
		// out.
		string kind = this.StartQuickGame().agentName;
		// A character with the ability starts the floor with its empty mech beside it.
		this.gc.playerAgent.statusEffects.GiveSpecialAbility("MechTransform");
		// Besides giving the ability, the empty mech must be spawned beside the player before
		// SpecialAbilityK can board it.
		this.gc.playerAgent.objectMult.CmdStartWithFollowersMech();
		Steps("frames 3");
		PressAction("SpecialAbilityK");
		Steps("frames 120");
		Assert.True(this.gc.playerAgent.mechFilled);

		Vector3 exit = this.gc.exitPoint.tr.position;
		// Only x and y are moved onto the exit, keeping the player's z. UISubmit then takes the
		// filled mech on to floor 2, with no empty mech left behind.
		this.gc.playerAgent.tr.position = new Vector3(exit.x, exit.y, this.gc.playerAgent.tr.position.z);
		Steps("frames 10");
		PressAction("UISubmit");
		Steps("frames 300");
		Agent player = this.gc.playerAgent;
		Assert.Equal(2, this.gc.sessionDataBig.curLevel);
		Assert.Equal("MechFilled", player.agentName);
		Assert.DoesNotContain(this.gc.agentList, a => a.mechEmpty);

		// Damage of 1000 wrecks the mech instead of killing the pilot. The pilot gets its name
		// back and survives, and the one empty mech left on the floor is dead.
		player.statusEffects.ChangeHealth(-1000f);
		Steps("frames 120");
		Assert.Equal(kind, player.agentName);
		Assert.False(player.mechFilled);
		Assert.False(player.dead);
		Assert.True(this.gc.agentList.Single(a => a.mechEmpty).dead);
		this.NoExceptions();
	}

	[Fact]
	public void StartInvisibleLimited_RefusedInAFloorCamerasViewAllowedOutOfIt()
	{
		Agent player = this.PlayerWithInvisibilityUnwatched();
		// A room's camera looks south from its corner; one whose room lies that way (not turned over).
		SecurityCam cam = this.gc.objectRealList.OfType<SecurityCam>().First(c => c.direction == "S" && this.gc.tileInfo.GetTileData(c.tr.position + new Vector3(0f, -0.64f, 0f)).wallMaterial == wallMaterialType.None);

		// Two tiles below the camera, then two tiles beside it.
		player.Teleport(cam.tr.position + new Vector3(0f, -1.28f, 0f));
		Steps("frames 5");
		PressAction("SpecialAbilityK");
		// Below the camera the player is in its view, so the ability is refused. Beside the camera
		// the player is out of view and turns invisible.
		Assert.False(player.invisible);
		player.Teleport(cam.tr.position + new Vector3(-1.28f, 0f, 0f));
		Steps("frames 5");
		PressAction("SpecialAbilityK");
		Assert.True(player.invisible);
		this.NoExceptions();
	}
}
