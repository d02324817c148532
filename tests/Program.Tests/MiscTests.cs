/*
 * Tests a run's sound, music, level objects, lights, the per-frame updater, name lookups, trait
 * offers, Twitch votes, the augmentation booth, saved runs and a singleton, all driven through the
 * live game controller `gc`. Most tests start a quick game, spawn what they need through
 * `spawnerMain`, then advance time with `Steps` frame counts so the game's own updates run before
 * the asserts. Sound checks read `gc.soundHelperList`, in which a helper stays only while its clip
 * plays. Tests that check a restart call `EngineHost.Reset` and then `Host.Boot`, and some first
 * clear static state by hand so it looks like a fresh process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MiscTests : GameTest
{
	/// <summary>
	/// The cast throws `InvalidCastException` if the spawned object is not a `T`, so a wrong object
	/// type fails the test at the spawn.
	/// </summary>
	private T Spawn<T>(string objectType, Vector3 pos) where T : ObjectReal
	{
		return (T)this.gc.spawnerMain.spawnObjectReal(pos, null, objectType);
	}

	/// <summary>
	/// Counts only the helpers still in the live list; a finished, stopped or faded helper drops
	/// out, so an empty result means the sound is over.
	/// </summary>
	private List<SoundHelper> Helpers(string clipName)
	{
		return this.gc.soundHelperList.Where(h => h.clipName == clipName).ToList();
	}

	/// <summary>
	/// Returns an empty string when the agent has no talk text yet, so comparing against a dialogue
	/// line fails cleanly instead of throwing.
	/// </summary>
	private string Said(Agent agent)
	{
		return agent.talkText != null && agent.talkText.myText != null ? agent.talkText.myText.text : "";
	}

	// ---- AudioHandler / SoundHelper ----

	[Fact]
	public void Audio_PlayOnObjectSoundsFromPooledHelperUntilClipEnds()
	{
		Agent player = this.StartQuickGame();
		// With the slider at 50 the expected volume is 0.25, and with 95 it is 0.9025, which fits
		// the square of the slider fraction: 0.5 × 0.5 and 0.95 × 0.95.
		this.gc.SFXVolume = 50f;
		this.gc.audioHandler.Play(player, "ChestOpen");
		SoundHelper helper = Assert.Single(this.Helpers("ChestOpen"));
		// The clip table binds names to the inspector's clips by fixed index (ChestOpen is 66);
		// the network sends that index.
		Assert.Same(this.gc.audioHandler.audioClipRealList[66], helper.audioSource.clip);
		// Turning the name into its index and back must give the same name, or a sound sent by
		// index would play a different clip.
		Assert.Equal("ChestOpen", this.gc.audioHandler.FindClipName(this.gc.audioHandler.FindClipNum("ChestOpen")));
		Assert.True(helper.audioSource.isPlaying);
		Assert.Equal(0.25f, helper.audioSource.volume, 3);
		// A spatial blend of 1 makes the sound fully positional, which is why the
		// `stopThreeDSounds` gate mutes it.
		Assert.Equal(1f, helper.audioSource.spatialBlend);
		// At 30 frames the clip is still playing, and by 70 frames it is over; the helper is then
		// out of the list and deactivated, back in the pool.
		Steps("frames 30");
		Assert.Contains(helper, this.gc.soundHelperList);
		Steps("frames 40");
		Assert.Empty(this.Helpers("ChestOpen"));
		Assert.False(helper.gameObject.activeSelf);
	}

	[Theory]
	[InlineData("SFXOff")]
	[InlineData("LevelEnded")]
	[InlineData("SameFrame")]
	[InlineData("NoThreeDSounds")]
	public void Audio_PlayIsDroppedByItsGates(string gate)
	{
		Agent player = this.StartQuickGame();
		// Each case sets a single gate, and the shared code below checks that one more Play of
		// ChestOpen adds no helper.
		switch (gate)
		{
			case "SFXOff":
				this.gc.SFXOn = false;
				break;
			case "LevelEnded":
				this.gc.levelEnded = true;
				break;
			case "SameFrame":
				// A name plays once per frame: the second call in the frame is dropped.
				this.gc.audioHandler.Play(player, "ChestOpen");
				break;
			case "NoThreeDSounds":
				// Positional sounds are muted, flat (2D) interface sounds still play.
				this.gc.stopThreeDSounds = true;
				this.gc.audioHandler.Play(player, "CantDo");
				Assert.Single(this.Helpers("CantDo"));
				break;
		}
		// In the SameFrame case this count is already 1 from the Play inside the switch, so the
		// gate is shown by the count staying at 1.
		int before = this.Helpers("ChestOpen").Count;
		this.gc.audioHandler.Play(player, "ChestOpen");
		Assert.Equal(before, this.Helpers("ChestOpen").Count);
		// One frame later the same name plays again, so the block is per frame and not per object.
		if (gate == "SameFrame")
		{
			Steps("frames 1");
			this.gc.audioHandler.Play(player, "ChestOpen");
			Assert.Equal(2, this.Helpers("ChestOpen").Count);
		}
	}

	[Fact]
	public void Audio_ChainPlaysLoopAtEndAndTailWhenFaded()
	{
		Agent player = this.StartQuickGame();
		this.gc.audioHandler.Play(player, "FireExtinguisherFire");
		Assert.Single(this.Helpers("FireExtinguisherFire"));
		// The clips last 1 s: the loop takes over one frame before the first clip ends.
		Steps("frames 65");
		Assert.Empty(this.Helpers("FireExtinguisherFire"));
		SoundHelper loop = Assert.Single(this.Helpers("FireExtinguisherLoop"));
		Assert.True(loop.audioSource.loop);
		// 70 more frames run past the loop's own length, and the helper is still listed because a
		// looping source does not end by itself.
		Steps("frames 70");
		Assert.Contains(loop, this.gc.soundHelperList);
		// Fading a sound that has a tail cuts it at once and plays the tail.
		this.gc.audioHandler.Fade(player, "FireExtinguisherLoop");
		Assert.Empty(this.Helpers("FireExtinguisherLoop"));
		Assert.Single(this.Helpers("FireExtinguisherEnd"));
	}

	[Fact]
	public void Audio_FadeLowersVolumeThenStopsAfterTenTicks()
	{
		Agent player = this.StartQuickGame();
		this.gc.SFXVolume = 50f;
		this.gc.audioHandler.Play(player, "Operating");
		SoundHelper helper = Assert.Single(this.Helpers("Operating"));
		this.gc.audioHandler.Fade(player, "Operating");
		Steps("frames 1");
		// One tick at 60 frames a second takes 0.1 of the slider level (0.5): 0.25 - 0.05.
		Assert.Equal(0.2f, helper.audioSource.volume, 3);
		// Ten more frames finish the ten ticks; a faded helper then leaves the list.
		Steps("frames 10");
		Assert.Empty(this.Helpers("Operating"));
	}

	[Fact]
	public void Audio_SfxVolumeMenuRescalesPlayingSounds()
	{
		// On the title menu sounds play while the settings are open.
		this.gc.audioHandler.Play(this.gc.playerAgent, "ChestOpen");
		SoundHelper helper = Assert.Single(this.Helpers("ChestOpen"));
		// At the starting slider the volume is full, 1.0, and one press of Decrease leaves the
		// slider at 95.
		Assert.Equal(1f, helper.audioSource.volume, 3);
		Steps("click SettingsButton", "frames 1", "click AudioButton", "frames 1", "click SFXVolumeButton/Decrease", "frames 1");
		Assert.Equal(95f, this.gc.SFXVolume);
		Assert.Equal(0.9025f, helper.audioSource.volume, 3);
		// `originalVol` is rescaled too, so a later fade or pause starts from the new level rather
		// than the old one.
		Assert.Equal(0.9025f, helper.originalVol, 3);
	}

	[Fact]
	public void Audio_StopAllSoundsKeepsStingersAndPauseKeepsInterfaceSounds()
	{
		Agent player = this.StartQuickGame();
		this.gc.audioHandler.Play(player, "ChestOpen");
		this.gc.audioHandler.Play(player, "LevelUp");
		this.gc.audioHandler.Play(player, "EquipWeapon");
		// Pausing stops the positional ChestOpen but leaves EquipWeapon playing; unpausing then
		// resumes ChestOpen.
		this.gc.audioHandler.PauseAllSounds();
		Assert.False(Assert.Single(this.Helpers("ChestOpen")).audioSource.isPlaying);
		Assert.True(Assert.Single(this.Helpers("EquipWeapon")).audioSource.isPlaying);
		this.gc.audioHandler.UnPauseAllSounds();
		Assert.True(Assert.Single(this.Helpers("ChestOpen")).audioSource.isPlaying);
		// Stop-all removes both of those sounds but keeps LevelUp, so a stinger survives a full
		// stop.
		this.gc.audioHandler.StopAllSounds();
		Assert.Empty(this.Helpers("ChestOpen"));
		Assert.Empty(this.Helpers("EquipWeapon"));
		Assert.Single(this.Helpers("LevelUp"));
	}

	[Fact]
	public void Audio_StopStopsEveryCopyOnTheObject()
	{
		Agent player = this.StartQuickGame();
		this.gc.audioHandler.Play(player, "Operating");
		// The frame between the two calls gets past the once-per-frame gate, so two copies of the
		// same name run on the player.
		Steps("frames 1");
		this.gc.audioHandler.Play(player, "Operating");
		Assert.Equal(2, this.Helpers("Operating").Count);
		this.gc.audioHandler.Stop(player, "Operating");
		Assert.Empty(this.Helpers("Operating"));
	}

	[Fact]
	public void Music_TitleTrackThenFirstFloorTrack()
	{
		// No game is started yet: the title track plays, looping.
		Assert.True(this.gc.musicPlayer.isPlaying);
		Assert.True(this.gc.musicPlayer.loop);
		Assert.Same(this.gc.sessionDataBig.musicTrackDic["TitleScreen"], this.gc.musicPlayer.clip);
		this.StartQuickGame();
		// Ten frames after the quick start, the music has switched to the first floor's track at
		// full volume.
		Steps("frames 10");
		Assert.Same(this.gc.sessionDataBig.musicTrackDic["Level1_1"], this.gc.musicPlayer.clip);
		Assert.True(this.gc.musicPlayer.isPlaying);
		Assert.Equal(1f, this.gc.musicPlayer.volume, 3);
	}

	// ---- Level objects ----

	[Fact]
	public void Crate_CrowbarOpensLockedCrate()
	{
		Agent player = this.StartQuickGame();
		Crate crate = this.Spawn<Crate>("Crate", player.tr.position + new Vector3(0.64f, 0f, 0f));
		// A crowbar with a count of 100; its button text below shows that count and the 30 that
		// one use costs.
		InvItem crowbar = player.inventory.AddItem("Crowbar", 100);
		crate.objectInvDatabase.AddItem("Banana", 2);
		Steps("frames 2");
		PressAction("Interact");
		Assert.Same(player, crate.interactingAgent);
		Assert.True(crate.locked);
		Assert.Contains("UseCrowbar", crate.buttons);
		Assert.Equal(" (100) -30", crate.buttonsExtra[crate.buttons.IndexOf("UseCrowbar")]);
		crate.PressedButton("UseCrowbar", 0);
		// After 60 frames the crate is still locked, and by 130 it is open, so the crowbar takes
		// between one and just over two seconds.
		Steps("frames 60");
		Assert.True(crate.locked);
		Steps("frames 70");
		Assert.False(crate.locked);
		// The count drops by exactly 30, from 100 to 70, and the crate's two bananas go to the
		// player, after which the crate can't be interacted with.
		Assert.Equal(70, crowbar.invItemCount);
		Assert.Equal(2, player.inventory.FindItem("Banana").invItemCount);
		Assert.False(crate.interactable);
	}

	[Fact]
	public void Crate_WithoutCrowbarSaysItCantOpenAndUnlockedOpensAtOnce()
	{
		Agent player = this.StartQuickGame();
		Crate crate = this.Spawn<Crate>("Crate", player.tr.position + new Vector3(0.64f, 0f, 0f));
		crate.objectInvDatabase.AddItem("Banana", 1);
		Steps("frames 2");
		PressAction("Interact");
		// Without a crowbar, interacting with a locked crate offers no buttons and ends the
		// interaction; the player only says the can't-open line.
		Assert.Empty(crate.buttons);
		Assert.Null(crate.interactingAgent);
		Assert.Equal(this.gc.nameDB.GetName("CantOpenDoor", "Dialogue"), this.Said(player));
		Assert.False(player.inventory.HasItem("Banana"));
		// A crate unlocked through an object action opens straight into the chest.
		crate.ObjectAction("Unlock", "", 0f, player, null);
		Assert.False(crate.locked);
		Steps("frames 10");
		PressAction("Interact");
		Assert.True(player.inventory.HasItem("Banana"));
	}

	[Theory]
	[InlineData("Soldier")]
	[InlineData("Bartender")]
	public void Crate_SupplyCrateIsFilledFromTheLevelSeed(string supplyCrate)
	{
		Agent player = this.StartQuickGame();
		Crate crate = this.Spawn<Crate>("Crate", player.tr.position + new Vector3(0.64f, 0f, 0f));
		// The string picks the stock list to roll: "Bartender" gives one fixed pill, "Soldier"
		// three different items from the soldier list.
		crate.supplyCrate = supplyCrate;
		crate.AddSuppliesLate();
		Steps("frames 2");
		Assert.True(crate.noOwnCheck);
		// Fist and Money are left out of the comparison because the crate's inventory may hold
		// them whatever was rolled.
		List<string> contents = crate.objectInvDatabase.InvItemList.Where(i => i != null && !string.IsNullOrEmpty(i.invItemName) && i.invItemName != "Fist" && i.invItemName != "Money").Select(i => i.invItemName).ToList();
		if (supplyCrate == "Bartender")
		{
			Assert.Equal(new[] { "CyanidePill" }, contents);
			return;
		}
		string[] soldierItems = { "FirstAidKit", "MachineGun", "Grenade", "RocketLauncher", "Sledgehammer", "BulletproofVest", "LandMine", "TimeBomb" };
		// Three distinct names means no item was rolled twice.
		Assert.Equal(3, contents.Distinct().Count());
		Assert.All(contents, name => Assert.Contains(name, soldierItems));
		// The same crate on the same floor rolls the same items.
		List<string> again = new List<string>();
		foreach (InvItem item in crate.objectInvDatabase.InvItemList.Where(i => i != null && contents.Contains(i.invItemName)).ToList())
		{
			crate.objectInvDatabase.DestroyItem(item);
		}
		// Unity's shared random state is reset to 1 before the reroll, so matching contents show
		// the roll does not follow that shared state.
		UnityEngine.Random.InitState(1);
		crate.AddSupplies();
		again.AddRange(crate.objectInvDatabase.InvItemList.Where(i => i != null && !string.IsNullOrEmpty(i.invItemName) && i.invItemName != "Fist" && i.invItemName != "Money").Select(i => i.invItemName));
		Assert.Equal(contents, again);
	}

	[Fact]
	public void Toilet_SmallAgentFlushesToAnotherToilet()
	{
		Agent player = this.StartQuickGame();
		Toilet here = this.Spawn<Toilet>("Toilet", player.tr.position + new Vector3(0.64f, 0f, 0f));
		// The second toilet is the only other one near, so a flush from the first must land here.
		Toilet there = this.Spawn<Toilet>("Toilet", player.tr.position + new Vector3(6.4f, 3.2f, 0f));
		Steps("frames 2");
		PressAction("Interact");
		// Full size: nothing to do, the agent says so.
		Assert.Empty(here.buttons);
		Assert.Equal(this.gc.nameDB.GetName("ToiletWontGo", "Dialogue"), this.Said(player));
		player.statusEffects.AddTrait("Diminutive");
		Steps("frames 2");
		PressAction("Interact");
		Assert.Contains("FlushYourself", here.buttons);
		here.PressedButton("FlushYourself", 0);
		// The agent comes out level with the target toilet on x and 0.32 below it on y.
		Assert.Equal(there.tr.position.x, player.tr.position.x, 2);
		Assert.Equal(there.tr.position.y - 0.32f, player.tr.position.y, 2);
		Assert.Single(this.Helpers("ToiletTeleportIn"));
	}

	[Fact]
	public void Toilet_PurgeRemovesEffectsButNotTheKeptOnes()
	{
		Agent player = this.StartQuickGame();
		Toilet toilet = this.Spawn<Toilet>("Toilet", player.tr.position + new Vector3(0.64f, 0f, 0f));
		// The player gets two effects; the purge clears Poisoned but leaves ResistFire.
		player.statusEffects.AddStatusEffect("Poisoned");
		player.statusEffects.AddStatusEffect("ResistFire");
		Assert.True(player.statusEffects.hasStatusEffect("Poisoned"));
		Steps("frames 2");
		PressAction("Interact");
		Assert.Contains("PurgeStatusEffects", toilet.buttons);
		toilet.PressedButton("PurgeStatusEffects", 0);
		Assert.False(player.statusEffects.hasStatusEffect("Poisoned"));
		Assert.True(player.statusEffects.hasStatusEffect("ResistFire"));
		// Purging closes the interaction at once.
		Assert.Null(toilet.interactingAgent);
	}

	[Fact]
	public void Train_RunsEastHitsAgentsAndWrapsToItsStart()
	{
		Agent player = this.StartQuickGame();
		Agent slum = this.gc.spawnerMain.SpawnAgent(player.tr.position + new Vector3(2f, 2f, 0f), null, "SlumDweller");
		// The train starts 6 units west of the dweller on the same row and runs east (the "E"
		// argument) into the dweller.
		Train train = (Train)this.gc.spawnerMain.spawnObjectReal(slum.tr.position + new Vector3(-6f, 0f, 0f), null, "Train", "E");
		Vector3 start = train.tr.position;
		Steps("frames 2");
		Assert.Equal((Vector2)start, (Vector2)train.originalPosition);
		Assert.NotNull(train.dangerHelper.danger);
		// 15 units a second.
		Assert.Equal(start.x + 0.5f, train.tr.position.x, 2);
		float health = slum.health;
		// 20 more frames carry the train the remaining distance and through the dweller, who is
		// then hurt and in the recently hit list.
		Steps("frames 20");
		Assert.True(health > 0f);
		Assert.True(slum.health < health);
		Assert.Contains(slum, this.gc.recentlyHitAgents);
		// Past x 115.2 it jumps back to where it started.
		train.tr.position = new Vector3(115.1f, start.y, start.z);
		Steps("frames 1");
		Assert.Equal(start.x, train.tr.position.x, 2);
	}

	[Fact]
	public void ConveyorBelt_PushesWhatLiesOnIt()
	{
		Agent player = this.StartQuickGame();
		Vector3 start = player.tr.position + new Vector3(0f, 1.28f, 0f);
		// A belt 8 wide, with direction "W", so what lies on it moves toward smaller x while y
		// stays the same.
		ConveyorBelt belt = this.gc.spawnerMain.SpawnConveyorBelt(null, start, new Vector3(8f, 1f, 1f), Quaternion.identity, "W", false, null);
		Item banana = this.gc.spawnerMain.SpawnItem(start, "Banana");
		Steps("frames 30");
		Assert.Contains(belt, this.gc.conveyorBeltList);
		Assert.Contains(banana, belt.itemsOnBelt);
		// The banana has moved west by more than 0.1 while its y is unchanged.
		Assert.True(banana.tr.position.x < start.x - 0.1f);
		Assert.Equal(start.y, banana.tr.position.y, 2);
		// The agent standing on it is taken along and made to run.
		player.Teleport(start);
		Steps("frames 2");
		Assert.Contains(player, belt.agentsOnBelt);
		// An agent standing on the belt is made to run (`tempRun`).
		Assert.True(player.tempRun);
		// Switched off it pushes no more.
		belt.TurnOff();
		Vector3 stopped = banana.tr.position;
		Steps("frames 2");
		// After TurnOff the velocity is taken two frames in; ten frames later it must be no
		// larger, so the belt adds no more push.
		Vector2 velocity = banana.rb.velocity;
		Steps("frames 10");
		Assert.True(banana.rb.velocity.magnitude <= velocity.magnitude + 0.001f);
	}

	// ---- Lights ----

	[Fact]
	public void LightReal_ObjectGetsItsLightOnStartAndLosesItWhenDestroyed()
	{
		Agent player = this.StartQuickGame();
		Transmogrifier machine = this.Spawn<Transmogrifier>("Transmogrifier", player.tr.position + new Vector3(0.64f, 0f, 0f));
		// The light is not made at spawn but on the object's Start, one or two frames later.
		Assert.Null(machine.lightReal);
		Steps("frames 2");
		LightReal light = machine.lightReal;
		Assert.NotNull(light);
		Assert.Same(machine.tr, light.tr.parent);
		Assert.Contains(light, this.gc.lightRealsList);
		// The light is a child of the machine at unit local scale.
		Assert.Equal(Vector3.one, light.tr.localScale);
		// Destroying the light's object is enough to take it out of `lightRealsList` within a
		// frame.
		UnityEngine.Object.Destroy(light.gameObject);
		Steps("frames 1");
		Assert.DoesNotContain(light, this.gc.lightRealsList);
	}

	[Theory]
	[InlineData("Explosion", 500f)]
	[InlineData("Fire", 0f)]
	public void LightTemp_FlashPlaysItsStateAndBlocksWallsOrNot(string lightType, float obstacleMul)
	{
		Agent player = this.StartQuickGame();
		// Spawned inside a frame, as an explosion or a fire does.
		LightTemp light = null;
		// The spawn runs inside a coroutine so it happens during a frame, as it would from an
		// explosion or a fire.
		this.gc.StartCoroutine(InFrame(() => light = this.gc.spawnerMain.SpawnLightTemp(player.tr.position, null, lightType)));
		Steps("frames 1");
		Assert.Equal(this.gc.spawnerMain.lightTemp2Prefab.gameObject.name + "(Clone)", light.name);
		Assert.True(light.animator.GetCurrentAnimatorStateInfo(0).IsName(lightType == "Fire" ? "FireStart" : lightType));
		Assert.Equal(obstacleMul > 0f, light.wallsBlock);
		Steps("frames 2");
		// The material's `_ObstacleMul` is 500 for an explosion flash, where walls block, and 0
		// for fire, where they don't.
		Assert.Equal(obstacleMul, light.fancyLight.GetComponent<Renderer>().sharedMaterial.GetFloat("_ObstacleMul"));
		// Faded out by 0.05 of alpha each physics step, then back to the pool.
		light.LightFade();
		Steps("frames 10");
		// Ten frames in, the light is partly faded but still active; 20 more frames finish the
		// fade, and the light is back in the pool, inactive.
		Assert.True(light.gameObject.activeSelf);
		Assert.True(light.fancyLight.Color.a < 1f);
		Steps("frames 20");
		Assert.False(light.gameObject.activeSelf);
	}

	// ---- Updater ----

	[Fact]
	public void Updater_RunsObjectUpdatesEachFrameButNotWhileTheLevelChanges()
	{
		Agent player = this.StartQuickGame();
		// A west-running train, registered in the object update list within two frames.
		Train train = (Train)this.gc.spawnerMain.spawnObjectReal(player.tr.position + new Vector3(0f, 3.2f, 0f), null, "Train", "W");
		Steps("frames 2");
		Assert.Contains(train, this.gc.objectRealListUpdate);
		float x = train.tr.position.x;
		// Four frames move it 1 unit west: 4/60 s × 15 units a second.
		Steps("frames 4");
		Assert.Equal(x - 1f, train.tr.position.x, 2);
		// While `levelTransitioning` is set the updater skips the object, so four frames leave x
		// where it was.
		this.gc.levelTransitioning = true;
		Steps("frames 4");
		Assert.Equal(x - 1f, train.tr.position.x, 2);
		this.gc.levelTransitioning = false;
		// Once the flag is cleared, one frame moves it 0.25 (1/60 × 15) again.
		Steps("frames 1");
		Assert.Equal(x - 1.25f, train.tr.position.x, 2);
	}

	// ---- NameDB ----

	[Theory]
	[InlineData("Crowbar", "Item", "Crowbar")]
	[InlineData("NoSuchKey", "Interface", "E_NoSuchKey")]
	[InlineData("NoSuchKey", "Dialogue", "E_NoDialog")]
	[InlineData("Crowbar", "NoSuchTable", "E_Crowbar")]
	public void NameDB_GetNameFallsBackToEnglishOrAnErrorKey(string key, string table, string expected)
	{
		// German has no text of its own in the tables: English stands in.
		this.gc.nameDB.language = "german";
		Assert.Equal(expected, this.gc.nameDB.GetName(key, table));
	}

	[Fact]
	public void NameDB_FanTranslationsSwitchedOnInTheMenuRetitleTheMenu_AndAgainAfterARestart()
	{
		// A fresh temp folder per run, so a leftover translation file can't leak into this test or
		// another.
		string dataFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-test-data-" + Guid.NewGuid().ToString("N"));
		string oldDataPath = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
		try
		{
			System.IO.Directory.CreateDirectory(System.IO.Path.Combine(dataFolder, "Localization"));
			// The Newsletter row quotes a field with a comma and doubled quotes, and leaves the
			// translation empty, to test the CSV parsing and the English fallback.
			System.IO.File.WriteAllText(System.IO.Path.Combine(dataFolder, "Localization", "SOR Names - InterfaceNameDB.csv"),
				"Key,English,Translation\nGetSoundtrack,Get Soundtrack,Hol den Soundtrack\nNewsletter,\"Newsletter, \"\"weekly\"\"\",\n");
			// `GAME_DATA_PATH` points the game at the temp folder; the old value is put back in
			// `finally`.
			Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataFolder);
			Steps("click SettingsButton", "frames 1", "click LanguagesButton", "frames 1", "click FanTranslationsOnButton/Increase", "frames 3");
			Assert.True(this.gc.sessionDataBig.fanTranslationsOn);
			Assert.True(this.gc.menuGUI.titleScreen);
			Assert.Equal("Hol den Soundtrack", this.gc.nameDB.GetName("GetSoundtrack", "Interface"));
			Assert.Contains(Host.ScreenLines(), line => line.EndsWith("SoundtrackButton/Text: Hol den Soundtrack"));
			// An empty translation takes the English column, unquoted.
			Assert.Equal("Newsletter, \"weekly\"", this.gc.nameDB.GetName("Newsletter", "Interface"));
			// With fan text on there is no fallback to the built-in tables.
			Assert.Equal("E_Crowbar", this.gc.nameDB.GetName("Crowbar", "Item"));

			// Saved on, they are read again at the next start (a new process: nothing loaded yet).
			Steps("click DoneButtonLanguages", "frames 1", "click DoneButtonSettings", "frames 1");
			// Clearing these statics stands in for a new process, so the reboot must read the file
			// again because the saved setting is on.
			NameDB.gotFanTranslations = false;
			NameDB.fanInterface.Clear();
			EngineHost.Reset();
			Host.Boot();
			Steps("frames 70");
			Assert.Contains(Host.ScreenLines(), line => line.EndsWith("SoundtrackButton/Text: Hol den Soundtrack"));
		}
		finally
		{
			Environment.SetEnvironmentVariable("GAME_DATA_PATH", oldDataPath);
			// The fan table is static and survives tests, so it is emptied even if an assert
			// failed.
			NameDB.fanInterface.Clear();
			if (System.IO.Directory.Exists(dataFolder))
			{
				System.IO.Directory.Delete(dataFolder, true);
			}
		}
	}

	// ---- The level-up pick, a Twitch vote, the augmentation booth, the saved run ----

	[Fact]
	public void LevelUpPick_ASoldierIsOfferedNoTraitOfAnotherCharactersAbility()
	{
		Agent player = this.StartQuickGame();
		Assert.Equal("Soldier", player.agentName);
		// 20 kills of 50 points reach the first level.
		for (int i = 0; i < 20; i++)
		{
			player.skillPoints.AddPoints("KillPoints");
		}
		Steps("frames 20");
		List<string> offered = new List<string>();
		// The trait offer is random, so the menu is opened 40 times to gather many offers before
		// checking none is another character's.
		for (int i = 0; i < 40; i++)
		{
			offered.AddRange(this.Open("Traits").buttonsData.Select(b => b.scrollingButtonType));
			this.gc.mainGUI.HideScrollingMenu();
		}
		Assert.DoesNotContain(offered, type => type.StartsWith("Werewolf") || type == "ZombieArmy" || type == "MechHateTrait");
		this.NoErrors();
	}

	// In co-op only a player's Traits list numbers its rows in blocks of seven, the most rows (#8
	// is player 2's first); LevelFeelings numbers them #1 to #n.
	[Fact]
	public void TwitchVote_ANumberPastTheRowsIsNotCounted_TheViewerStillVotes_SaveForAPlayersTraitBlock()
	{
		TwitchOnWithTenSecondVotes();
		this.StartQuickGame("TwoPlayerStartButton");
		ScrollingMenu menu = this.Open("LevelFeelings");

		// The first two numbers are past LevelFeelings' rows, and only "#1" counts, giving one
		// vote in all.
		Steps("twitch ann #" + (menu.buttonsData.Count + 1), "twitch ann #8", "twitch ann #1");
		Assert.Equal(1, this.gc.twitchFunctions.voteCount[0]);
		Assert.Equal(1, this.gc.twitchFunctions.voteCount.Sum());
		this.gc.mainGUI.HideScrollingMenu();

		// Both players level up, player 1 with seven rows; player 1's list keeps the vote's time.
		this.gc.playerAgent.statusEffects.AddTrait("MoreTraitChoices2");
		foreach (Agent player in this.gc.playerAgentList)
		{
			player.skillPoints.levelsGained = 1;
			player.mainGUI.ShowScrollingMenu("Traits", null, player);
		}
		Agent player2 = this.gc.playerAgent2;
		Steps("frames 2");
		string first = player2.mainGUI.scrollingMenuPersonalScript.buttonsData[0].scrollingButtonType;
		Assert.Equal(7, this.gc.playerAgent.mainGUI.scrollingMenuPersonalScript.buttonsData.Count);
		Steps("twitch ann #8");
		// "(1)" on player 2's first row shows the #8 vote landed there.
		Assert.EndsWith("#8</color> <color=cyan>(1)</color>", player2.mainGUI.scrollingMenuPersonalScript.buttonsData[0].buttonText);
		// 610 frames is just over the ten-second vote at 60 frames a second; the winning row's
		// trait is then given to player 2.
		Steps("frames 610");
		Assert.True(player2.statusEffects.hasTrait(first));
	}

	[Fact]
	public void AugmentationBooth_UsedThenItsListClosed_ItIsUsedAgainAtOnce()
	{
		Agent player = this.StartHomeBase();
		player.statusEffects.AddTrait("Addict");
		player.inventory.AddItem("Money", 1000);
		ScrollingMenu menu = this.OpenAt("AugmentationBooth", "RemoveTrait");
		Press(Row(menu.scrollerController, "Addict"));
		PressAction("UICancel");
		Assert.False(menu.gameObject.activeSelf);

		// After the booth's list is closed, interacting again reopens the booth's own buttons
		// straight away.
		PressAction("InteractK");
		Assert.True(player.worldSpaceGUI.openedObjectButtons);
		Steps("click UpgradeTrait", "frames 2");
		// The same menu object is reused, now with the UpgradeTrait type.
		Assert.Equal("UpgradeTrait", menu.menuType);
		Assert.True(menu.gameObject.activeSelf);
		this.NoErrors();
	}

	[Fact]
	public void SavedRun_ANewGameEndsIt_TheTitleOffersNoResumeAfterARestart()
	{
		this.StartQuickGame();
		// Quitting mid-floor saves the run, so the title offers to resume it.
		Steps("key down Escape", "frames 1", "key up Escape", "frames 1", "click Quit", "frames 1", "click YesButton", "frames 10");
		Assert.True(this.gc.menuGUI.canResumeSavedGame);
		// Starting a new quick game ends that saved run.
		this.StartQuickGame();

		EngineHost.Reset();
		Host.Boot();
		Steps("frames 70");
		// After the reboot there is nothing to resume, and the ResumeGame button stays hidden.
		Assert.False(this.gc.menuGUI.canResumeSavedGame);
		Assert.False(this.gc.menuGUI.transform.Find("ResumeGame").gameObject.activeSelf);
	}

	// ---- Singletons ----

	[Fact]
	public void MonoBehaviourSingleton_InstanceIsMadeOnceAndASecondCopyRemoved()
	{
		SceImeDialogManager first = SceImeDialogManager.Instance;
		Assert.Equal("SceImeDialogManager", first.gameObject.name);
		// Asking again gives the same object: the instance is made once.
		Assert.Same(first, SceImeDialogManager.Instance);
		GameObject other = new GameObject("Other");
		other.AddComponent<SceImeDialogManager>();
		// The added copy is already gone when `AddComponent` returns, and `Instance` still points
		// to the first.
		Assert.Null(other.GetComponent<SceImeDialogManager>());
		Assert.Same(first, SceImeDialogManager.Instance);
	}
}
