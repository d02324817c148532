/*
 * Plays the game through its inputs. Each test starts a one-player quick game with StartQuickGame,
 * then passes Steps strings that set an input axis, press or release an action or key, or run a
 * number of frames. It then asserts on the agents and on this.gc's shared state (agentList,
 * relationships, stats, sessionData). Frame counts stand for time: the timeTaken test holds 60
 * frames to about one second, so 30 frames is half a second of walking. Agents come three ways:
 * SpawnNear at a distance from the player, a chunk's SpawnerBasic record, or the ones the level
 * spawned itself.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The agents' jobs, reached from the title menu: a one-player quick game is started with the
/// menu's buttons, then NPCs come from the game's own spawners and the Updater's frames run them.
/// </summary>
public class AgentTests : GameTest
{
	[Fact]
	public void PlayerMoveInput_WalksThePlayerAtItsSpeedAndStopsOnRelease()
	{
		Agent player = StartQuickGame();
		Vector3 start = player.tr.position;

		// 0.5 s at speedMax 2000 (GetCurSpeed 20, a tenth of it per second at full pace, as
		// PathfindingAI), getting up to pace against the body's drag.
		Steps("axis 0 MoveHorizontal 1", "frames 30");

		// Checked to two decimals, so a change to speed, drag or frame length shows here; y must
		// not move, since only the horizontal axis is held.
		Assert.Equal(0.8f, player.tr.position.x - start.x, 2);
		Assert.Equal(start.y, player.tr.position.y, 3);
		Assert.True(player.walking);

		// Sixty frames, about a second, let the player come to rest before its position is taken;
		// the next ten frames must then move it by under 0.0005.
		Steps("axis 0 MoveHorizontal 0", "frames 60");
		Vector3 stopped = player.tr.position;
		Steps("frames 10");

		Assert.Equal(stopped.x, player.tr.position.x, 0.0005);
		Assert.False(player.walking);
	}

	[Theory]
	[InlineData("Frozen")]
	[InlineData("GameplayButtonsBlocked")]
	[InlineData("PauseMenu")]
	[InlineData("TempDontMoveIncludingPlayer")]
	[InlineData("Dead")]
	public void PlayerMoveInput_HeldInPlace(string reason)
	{
		Agent player = StartQuickGame();
		// Each case sets one reason the player may not move, then the same half second of full
		// right input must leave x unchanged to three decimals.
		switch (reason)
		{
			case "Frozen":
				player.frozen = true;
				break;
			case "GameplayButtonsBlocked":
				this.gc.playerControl.SetCantPressGameplayButtons("Test", 1, 0);
				break;
			case "PauseMenu":
				// Escape is pressed and released a frame apart, and onMenu is checked so a failed
				// pause shows up here rather than as movement.
				Steps("key down Escape", "frames 1", "key up Escape", "frames 1");
				Assert.True(this.gc.menuGUI.onMenu);
				break;
			case "TempDontMoveIncludingPlayer":
				player.tempDontMoveIncludingPlayer = true;
				break;
			case "Dead":
				// -1000 is far past the 100 health a fresh player has in these tests; two frames
				// pass before dead is checked.
				player.statusEffects.ChangeHealth(-1000f);
				Steps("frames 2");
				Assert.True(player.dead);
				break;
		}
		Vector3 start = player.tr.position;

		Steps("axis 0 MoveHorizontal 1", "frames 30");

		Assert.Equal(start.x, player.tr.position.x, 3);
	}

	[Theory]
	[InlineData("Fast", 3000, 1.2f)]
	[InlineData("Slow", 1333, 0.53f)]
	[InlineData("Paralyzed", 0, 0f)]
	public void FindSpeed_StatusEffectsChangeHowFarThePlayerWalks(string statusEffect, int speedMax, float metresIn30Frames)
	{
		Agent player = StartQuickGame();
		player.statusEffects.AddStatusEffect(statusEffect);
		// The status effect changes speedMax at once, before any frame runs.
		Assert.Equal(speedMax, player.speedMax);
		Vector3 start = player.tr.position;

		Steps("axis 0 MoveHorizontal 1", "frames 30");

		// The distance scales with speedMax from the plain 2000 that gives 0.8: 0.8 × 3000/2000 =
		// 1.2, 0.8 × 1333/2000 ≈ 0.53, and 0 gives no movement; it is checked to one decimal.
		Assert.Equal(metresIn30Frames, player.tr.position.x - start.x, 1);
	}

	[Fact]
	public void SpawnAgent_EntersPlayWithItsIdListsRelationshipsAndHealthBar()
	{
		Agent player = StartQuickGame();
		// The highest ID before the spawn, so the new NPC must take the next one.
		int idsBefore = this.gc.agentList.Max(a => a.agentID);

		Agent npc = SpawnNear("SlumDweller", 2f);

		Assert.Contains(npc, this.gc.agentList);
		Assert.Equal(idsBefore + 1, npc.agentID);
		Assert.True(npc.brain.active);
		Assert.NotNull(npc.agentHealthBar);
		// Endurance 1: (80 + 20) for a player, a third of it for an NPC.
		Assert.Equal(33f, npc.healthMax);
		Assert.Equal(33f, npc.health);
		// One entry per agent of the level (a pooled agent's earlier level is gone), both ways.
		Assert.Equal(this.gc.agentList.Count, npc.relationships.RelList.Count);
		Assert.Single(npc.relationships.RelList, r => r.agent.agentID == player.agentID);
		Assert.Equal("Neutral", npc.relationships.GetRel(player));
		Assert.Equal("Neutral", player.relationships.GetRel(npc));
	}

	[Theory]
	[InlineData("SlumDweller", "SlumDweller")]
	[InlineData("CopB", "Cop2")]
	public void BasicSpawn_AgentRecordSpawnsItsNpcInTheChunk(string recordName, string spawnedName)
	{
		Agent player = StartQuickGame();
		Chunk chunk = this.gc.loadLevel.levelChunks[0];
		// The record's myPosX and myPosY are read relative to the chunk, so the world point one
		// metre right of the player is turned into chunk-local coordinates first.
		Vector3 local = chunk.transform.InverseTransformPoint(player.tr.position + new Vector3(1f, 0f, 0f));
		SpawnerBasic record = new SpawnerBasic();
		record.spawnerType = "Agent";
		record.spawnerName = recordName;
		record.myPosX = local.x;
		record.myPosY = local.y;
		// A copy taken before the spawn, so the one agent it adds can be picked out afterwards.
		List<Agent> before = new List<Agent>(this.gc.agentList);

		this.gc.basicSpawn.DetermineSpawnType(record, chunk);
		Steps("frames 3");

		Assert.True(record.spawned);
		Agent npc = Assert.Single(this.gc.agentList, a => !before.Contains(a));
		// A CopB record gives an agent named Cop2, while SlumDweller keeps its name.
		Assert.Equal(spawnedName, npc.agentName);
		Assert.Equal(chunk, npc.startingChunkReal);
		// Vector2.Distance takes the Vector3s through the implicit conversion, so z is left out of
		// the 0.1 tolerance.
		Assert.True(Vector2.Distance(npc.tr.position, player.tr.position + new Vector3(1f, 0f, 0f)) < 0.1f);
	}

	[Fact]
	public void FloorNpc_FromTheChunkRecordsThinksAndHitsBackWhenPunched()
	{
		Agent player = StartQuickGame();
		// The first chunk's NPC stands in its middle, below where the player starts.
		Steps("axis 0 MoveVertical -1", "frames 40", "axis 0 MoveVertical 0", "frames 10");
		// The floor NPC is whichever spawnedInChunk agent ends up nearest the player after the
		// walk.
		Agent npc = this.gc.agentList.Where(a => a.spawnedInChunk).OrderBy(a => Vector2.Distance(a.tr.position, player.tr.position)).First();
		Assert.True(npc.brainUpdate.startedBrain);
		Assert.Equal(this.gc.agentList.Count, npc.relationships.RelList.Count);

		// Two punches 20 frames apart, then 180 frames (three seconds) for the NPC to turn on the
		// player and land a hit.
		Steps("action 0 AttackK down", "frames 1", "action 0 AttackK up", "frames 20", "action 0 AttackK down", "frames 1", "action 0 AttackK up", "frames 180");

		Assert.Equal("Hateful", npc.relationships.GetRel(player));
		Assert.True(player.health < player.healthMax);
	}

	[Fact]
	public void AgentUpdate_OozeUnderfootHurtsEverySecond()
	{
		Agent player = StartQuickGame();
		this.gc.tileInfo.GetTileData(player.tr.position).spillOoze = true;

		// After 50 frames, under a second, there is no damage yet; 20 more frames pass the
		// one-second mark, and one tick of 3 damage takes 100 to 97.
		Steps("frames 50");
		Assert.Equal(100f, player.health);
		Steps("frames 20");

		Assert.Equal(97f, player.health);
		Assert.Equal("Ooze", player.deathMethod);
	}

	[Fact]
	public void AgentOnCamera_FarAgentIsCulledAndWakesWhenSeen()
	{
		Agent player = StartQuickGame();
		// The camera eases onto the player.
		Steps("frames 30");
		Agent near = SpawnNear("SlumDweller", 2f);
		Agent far = SpawnNear("SlumDweller", 40f);

		// Near is 2 m away and far 40 m; the far one starts culled, with its head animator
		// disabled and never yet seen.
		Assert.True(near.onCamera);
		Assert.False(far.onCamera);
		Assert.False(far.agentHitboxScript.headAnim.enabled);
		Assert.False(far.onCameraOnce);

		// Moved 2 m left of the player, it must be seen and woken within two frames.
		far.tr.position = player.tr.position + new Vector3(-2f, 0f, 0f);
		Steps("frames 2");

		Assert.True(far.onCamera);
		Assert.True(far.agentHitboxScript.headAnim.enabled);
		Assert.True(far.onCameraOnce);
	}

	[Fact]
	public void Punch_MakesTheNpcHostileAndCountsHostiledAndAngeredOnce()
	{
		Agent player = StartQuickGame();
		Agent npc = SpawnNear("SlumDweller", 0.5f);

		// One punch at 0.5 m, with 20 frames for the hit to land.
		Steps("action 0 AttackK down", "frames 1", "action 0 AttackK up", "frames 20");

		Assert.True(npc.health < npc.healthMax);
		Assert.Equal("Hateful", npc.relationships.GetRel(player));
		Assert.Equal(relStatus.Hostile, npc.relationships.GetRelCode(player));
		// (A friend of the NPC's who saw it may count too.)
		int hostiled = this.gc.stats.hostiled[1];
		int angered = this.gc.stats.angered[1];
		Assert.True(hostiled >= 1 && angered >= 1);

		// Made up and angered again: the stats count each agent once.
		npc.relationships.SetRel(player, "Neutral");
		npc.relationships.SetRel(player, "Hateful");
		Assert.Equal(hostiled, this.gc.stats.hostiled[1]);
		Assert.Equal(angered, this.gc.stats.angered[1]);
	}

	[Fact]
	public void AddStrikes_OnePerFrameTwoAnnoyThreeMakeHostile()
	{
		Agent player = StartQuickGame();
		Agent npc = SpawnNear("SlumDweller", 2f);
		Relationship rel = npc.relationships.GetRelationship(player);

		// Both calls fall in the same frame and only one strike is counted, so relStrikes is 1 and
		// the NPC stays Neutral.
		npc.relationships.AddStrikes(player, 1);
		npc.relationships.AddStrikes(player, 1);
		Assert.Equal(1, rel.relStrikes);
		Assert.Equal("Neutral", npc.relationships.GetRel(player));

		// A frame passes before each later strike, or it would be merged like the second call
		// above.
		Steps("frames 1");
		npc.relationships.AddStrikes(player, 1);
		Assert.Equal("Annoyed", npc.relationships.GetRel(player));

		Steps("frames 1");
		npc.relationships.AddStrikes(player, 1);
		Assert.Equal(3, rel.relStrikes);
		Assert.Equal("Hateful", npc.relationships.GetRel(player));
	}

	[Fact]
	public void MindControl_ExplosionAlignsTheNpcAndReleaseMakesItHateful()
	{
		Agent player = StartQuickGame();
		Agent npc = SpawnNear("SlumDweller", 2f);

		// The explosion is owned by the player and centred on the NPC; ten frames pass before its
		// effects are checked.
		this.gc.spawnerMain.SpawnExplosion(player, npc.tr.position, "MindControl");
		Steps("frames 10");

		Assert.True(npc.oma.mindControlled);
		Assert.Equal(player, npc.mindControlAgent);
		Assert.Equal("Aligned", npc.relationships.GetRel(player));
		Assert.True(player.statusEffects.hasStatusEffect("MindControlling"));

		// The blast may also take a floor NPC that came near (a yard's thief): all are released.
		foreach (Agent controlled in this.gc.agentList.Where(a => a.oma.mindControlled).ToList())
		{
			controlled.relationships.StopMindControl();
		}
		Steps("frames 1");

		// It was Neutral before, so it does not go back to that: it hates its controller.
		Assert.False(npc.oma.mindControlled);
		Assert.Equal("Hateful", npc.relationships.GetRel(player));
		Assert.False(player.statusEffects.hasStatusEffect("MindControlling"));
	}

	[Fact]
	public void SkillPoints_TreasureInACrateGivesPointsAndTheStat()
	{
		Agent player = StartQuickGame();
		// Placed half a metre right of the player, within reach of the interact key; three frames
		// pass before it is unlocked and filled.
		Crate crate = (Crate)this.gc.spawnerMain.spawnObjectReal(player.tr.position + new Vector3(0.5f, 0f, 0f), null, "Crate");
		Steps("frames 3");
		crate.UnlockCrate();
		InvItem treasure = new InvItem();
		treasure.invItemName = "Banana";
		treasure.ItemSetup(true);
		// A treasure value of 2; the assert below expects finding it to bring this down to 1.
		treasure.treasureVal = 2;
		crate.objectInvDatabase.AddItem(treasure);

		Steps("action 0 InteractK down", "frames 1", "action 0 InteractK up", "frames 25");

		// Finding the treasure is worth 100 skill points, the same amount the next test adds to
		// 950.
		Assert.Equal(100, this.gc.sessionData.skillPoints[1]);
		Assert.Equal(1, this.gc.stats.treasuresFound[1]);
		Assert.Equal(1, treasure.treasureVal);
	}

	[Fact]
	public void SkillPoints_PassingTheThresholdGainsOneLevelAndHeals()
	{
		Agent player = StartQuickGame();
		player.statusEffects.ChangeHealth(-40f);
		// 950 plus the 100 that FindTreasure gives is 1050, which must cross into level 2 and
		// restore the 40 health taken above.
		this.gc.sessionData.skillPoints[1] = 950;

		player.skillPoints.AddPoints("FindTreasure");
		Steps("frames 25");

		Assert.Equal(1050, this.gc.sessionData.skillPoints[1]);
		Assert.Equal(2, this.gc.sessionData.skillLevel[1]);
		Assert.Equal(player.healthMax, player.health);
	}

	[Fact]
	public void UpdateStats_CountsThePlayersTimeOnTheFloor()
	{
		StartQuickGame();
		// The gain over 60 frames is checked against 1 to one decimal.
		float before = this.gc.stats.timeTaken[1];

		Steps("frames 60");

		Assert.Equal(1f, this.gc.stats.timeTaken[1] - before, 1);
	}
}
