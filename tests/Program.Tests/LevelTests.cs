using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Level building (LoadLevel and the chunk spawners), SpawnerMain's spawners, the move to the
/// next floor (LevelTransition) and what SessionData carries over, reached from the title menu.
/// </summary>
public class LevelTests : GameTest
{
	/// <summary>
	/// The floor is done: the host moves the run on (what the end-of-floor menu starts) and the
	/// next floor is built.
	/// </summary>
	private void NextFloor()
	{
		LoadLevel loadLevel = this.gc.loadLevel;
		loadLevel.StartCoroutine(loadLevel.WaitForEveryoneToFinishLevel());
		Assert.False(this.gc.loadComplete);
		RunUntilLoaded();
	}

	/// <summary>
	/// The seed entry (the home base scientist's panel) is open; the player types a seed and
	/// leaves the field.
	/// </summary>
	private void EnterSeed(string seed)
	{
		this.gc.mainGUI.setSeedScript.gameObject.SetActive(true);
		UnityEngine.UI.InputField field = this.gc.mainGUI.setSeedScript.setSeedInputField;
		field.text = seed;
		field.onEndEdit.Invoke(field.text);
	}

	/// <summary>
	/// Which chunk went into which map cell, turned and mirrored how.
	/// </summary>
	private List<string> Layout()
	{
		return this.gc.loadLevel.levelChunks.Select(c => c.name + "@" + c.chunkX + "," + c.chunkY + " r" + c.chunkRotate + " " + c.chunkDirX + "/" + c.chunkDirY).ToList();
	}

	/// <summary>
	/// The tile at (x, y) of a chunk's 16x16 cell (y counted up from the cell's bottom row).
	/// </summary>
	private TileData ChunkTile(Chunk chunk, int x, int y)
	{
		return this.gc.tileInfo.tileArray[chunk.chunkX * 16 + x, 144 - chunk.chunkY * 16 + y];
	}

	private List<Chunk> Chunks(string name)
	{
		return this.gc.loadLevel.levelChunks.Where(c => c.name == name).ToList();
	}

	// J1-J3: the generated floor, its floors and walls.

	[Fact]
	public void QuickStart_BuildsFloorFromChunkRecords()
	{
		StartQuickGame();

		LoadLevel loadLevel = this.gc.loadLevel;
		TileData[,] tiles = this.gc.tileInfo.tileArray;
		Assert.Equal("Normal", this.gc.levelType);
		Assert.Equal(1, this.gc.sessionDataBig.curLevel);
		List<MapChunk> filled = loadLevel.mapChunkArray.Cast<MapChunk>().Where(m => m.filled).ToList();
		Assert.Equal(loadLevel.levelSize, filled.Count);
		Assert.Equal(filled.Count, loadLevel.levelChunks.Count);
		// Every chunk is a record of the scene's ChunkLoadBasic made into the empty chunk, and every
		// spawner record has run.
		Assert.True(this.gc.basicSpawns);
		List<ChunkData> records = GameObject.Find("ChunkLoadBasic").GetComponent<ChunkLoadBasic>().chunkListBasic;
		Assert.All(loadLevel.levelChunks, chunk => Assert.Same(records.Single(r => r.chunkName == chunk.name).spawnerList, chunk.spawnerList));
		Assert.Empty(loadLevel.spawnersBasic);
		foreach (Chunk chunk in loadLevel.levelChunks)
		{
			TileData middle = ChunkTile(chunk, 7, 7);
			TileData side = ChunkTile(chunk, 2, 0);
			Assert.Equal(chunk.chunkID, middle.chunkID);
			Assert.Equal(wallMaterialType.None, middle.wallMaterial);
			if (chunk.name != "Yard")
			{
				// BasicFloor laid the room's floor, BasicWall its sides (with a door's gap next to
				// the middle), however the chunk was turned.
				Assert.Equal(floorMaterialType.Normal, middle.floorMaterial);
				Assert.Equal(wallMaterialType.Normal, side.wallMaterial);
				Assert.Contains(wallMaterialType.None, new[] { ChunkTile(chunk, 7, 0).wallMaterial, ChunkTile(chunk, 8, 0).wallMaterial });
			}
			else
			{
				Assert.Equal(floorMaterialType.DirtFloor, middle.floorMaterial);
				Assert.Equal(wallMaterialType.None, side.wallMaterial);
			}
		}
		// The rim of the map is a drop, the yard's records brought its gangster and its thief, and
		// there is a way in and out (the exit off the middle of its chunk, where a room's person stands).
		Assert.True(tiles[0, 80].hole);
		Assert.Equal(Chunks("Yard").Count, this.gc.agentList.Count(a => a.agentName == "Gangbanger"));
		Assert.Equal(Chunks("Yard").Count, this.gc.agentList.Count(a => a.agentName == "Thief"));
		Assert.NotNull(this.gc.startingPoint);
		Assert.NotNull(this.gc.exitPoint);
		Assert.True(Vector2.Distance(this.gc.exitPoint.tr.position, this.gc.exitPoint.tr.parent.position) > 1.27f);
		Assert.Contains(this.gc.playerAgent, this.gc.playerAgentList);
	}

	// J4: a light record.

	[Fact]
	public void LightRecord_PutsItsLightInTheMiddleOfEveryRoom()
	{
		StartQuickGame();

		List<LightReal> lights = this.gc.lightRealsAmbientList.Where(l => l.name.StartsWith("WhiteLight")).ToList();
		List<Chunk> rooms = Chunks("Room");
		Assert.Equal(rooms.Count, lights.Count);
		foreach (Chunk room in rooms)
		{
			LightReal light = lights.Single(l => l.startingChunkReal == room);
			Assert.Equal(room.chunkID, light.startingChunk);
			Assert.Equal(3, light.lightSize);
			Assert.Equal((Vector2)room.transform.position, (Vector2)light.transform.position);
		}
	}

	// J5: an item record.

	[Fact]
	public void ItemRecord_PutsItsPickupInEveryYard()
	{
		StartQuickGame();

		List<Item> bananas = this.gc.itemList.Where(i => i.itemName == "Banana").ToList();
		List<Chunk> yards = Chunks("Yard");
		Assert.Equal(yards.Count, bananas.Count);
		foreach (Item banana in bananas)
		{
			Assert.Equal(2, banana.invItem.invItemCount);
			Assert.Contains(yards, y => y.chunkID == banana.startingChunk);
			Assert.Equal(banana.startingChunk, this.gc.tileInfo.GetTileData(banana.tr.position).chunkID);
		}
	}

	// J8: object records.

	[Fact]
	public void ObjectRecords_FurnishEveryRoomAndYard_FlamePitsBringTheirGratesOnTheFourthFloor()
	{
		StartQuickGame();

		string[] roomObjects = { "ATMMachine", "AlarmButton", "BarStool", "Bed", "Chair", "GasVent", "LightObject", "SecurityCam", "SwitchFloor", "TrapDoor", "Turntables" };
		Assert.All(Chunks("Room"), room => Assert.Subset(ObjectNames(room).ToHashSet(), roomObjects.ToHashSet()));
		Assert.All(Chunks("Yard"), yard => Assert.Equal(new[] { "Bush", "PoliceBox" }, ObjectNames(yard)));
		for (int floor = 2; floor <= 4; floor++)
		{
			NextFloor();
		}
		Assert.All(Chunks("Yard"), yard => Assert.Equal(new[] { "Bush", "FlameGrate", "PoliceBox" }, ObjectNames(yard)));
		// The floors before took their objects with them.
		NoErrors();
	}

	[Fact]
	public void LoadoutMachine_TheSoldiersLoadoutIsHandedOverOnceByTheStartOfTheRunsFirstFloor()
	{
		StartHomeBase();
		this.gc.unlocks.AddNuggets(40);
		ScrollingMenu menu = OpenAt("Soldier", "Loadouts");
		ButtonHelper loadout = Enumerable.Range(0, 6).Select(i => (ButtonHelper)menu.scrollerController.myScroller.GetCellViewAtDataIndex(i)).First(r => r.scrollingButtonType != "ReRollLoadouts");
		string itemName = loadout.scrollingButtonType;
		Press(loadout);
		PressAction("UICancel");
		menu = OpenAt("Elevator");
		Press(Row(menu.scrollerController, "Floor1"));
		Press(Row(menu.scrollerController, "Soldier"));
		RunUntilLoaded();
		Agent player = this.gc.playerAgent;
		Assert.False(player.inventory.HasItem(itemName));
		ObjectReal machine = this.gc.objectRealList.Single(o => o.objectName == "LoadoutMachine");
		Assert.Equal(0.96f, Vector2.Distance(machine.tr.position, this.gc.startingPoint.tr.position), 2);

		UseAtTheStart(machine);
		int count = player.inventory.FindItem(itemName).invItemCount;
		Assert.Empty(this.gc.sessionDataBig.loadouts1);
		Assert.Equal(0, this.gc.sessionDataBig.loadoutNuggetsSpent);
		UseAtTheStart(machine);
		Assert.Equal(count, player.inventory.FindItem(itemName).invItemCount);
		Assert.Single(player.inventory.InvItemList, i => i.invItemName == itemName);
		NoErrors();
	}

	/// <summary>
	/// Player 1 goes up to the object from the side away from the person in the middle of the
	/// start's chunk and presses Interact.
	/// </summary>
	private void UseAtTheStart(ObjectReal target)
	{
		Vector2 away = ((Vector2)target.tr.position - (Vector2)this.gc.startingPoint.tr.parent.position).normalized;
		this.gc.playerAgent.Teleport(target.tr.position + (Vector3)(away * 0.5f));
		Steps("frames 2");
		PressAction("InteractK");
	}

	private List<string> ObjectNames(Chunk chunk)
	{
		return this.gc.objectRealList.Where(o => o.startingChunk == chunk.chunkID).Select(o => o.objectName).OrderBy(n => n).ToList();
	}

	// J1, the seed: the player's, the daily run's, and the next floor's.

	[Fact]
	public void UserSetSeed_SeedsTheRunAndRestartRepeatsTheLayout()
	{
		EnterSeed("seedling");
		StartQuickGame();
		Assert.Equal("seedling", this.gc.loadLevel.randomSeedLetter);
		// The letters' number is the same in every process, so a seed gives the same run anywhere.
		Assert.Equal(990502375, this.gc.loadLevel.randomSeedNum);
		List<string> first = Layout();

		// Escape for the pause menu, New Game, Yes: the run starts over on the same seed.
		Steps("key down Escape", "frames 1", "key up Escape", "click StartNewGame", "frames 1", "click YesButton");
		RunUntilLoaded();
		Assert.Equal(990502375, this.gc.loadLevel.randomSeedNum);
		Assert.Equal(first, Layout());
	}

	[Fact]
	public void DailyRun_SeedsTheFirstFloorWithTheDate()
	{
		Steps("click StartNewGame", "frames 1", "click DailyRunButton", "frames 1", "click StartDailyRunButton");
		RunUntilLoaded();

		string today = DateTime.UtcNow.ToString("yyyyMMdd");
		Assert.True(this.gc.sessionDataBig.dailyRun);
		Assert.Equal(today, this.gc.loadLevel.randomSeedLetter);
		Assert.Equal(today.Aggregate(0, (hash, c) => hash * 31 + c), this.gc.loadLevel.randomSeedNum);
	}

	// J1, the home base: the static chunk path.

	[Fact]
	public void HomeBase_PlacesTheStaticBlockOnItsCells()
	{
		Steps("click StartNewGame", "frames 1", "click HomeBaseButton", "frames 1", "click StartButtonGameType", "frames 1", "click StartButton");
		RunUntilLoaded();

		LoadLevel loadLevel = this.gc.loadLevel;
		Assert.Equal("HomeBase", this.gc.levelType);
		Assert.Equal(0, this.gc.levelTheme);
		Assert.Equal("ChunkStatic", loadLevel.staticChunk.name);
		// The 4x4 block from [3,3] to [6,6] and three cells beside it.
		List<MapChunk> filled = loadLevel.mapChunkArray.Cast<MapChunk>().Where(m => m.filled).ToList();
		Assert.Equal(19, filled.Count);
		Assert.All(filled, m => Assert.Equal(1, m.chunkID));
		Assert.True(loadLevel.mapChunkArray[2, 4].filled && loadLevel.mapChunkArray[7, 6].filled);
		Assert.False(loadLevel.mapChunkArray[2, 3].filled);
		TileData middle = this.gc.tileInfo.tileArray[80, 80];
		Assert.Equal(1, middle.chunkID);
		Assert.Equal(floorMaterialType.Normal, middle.floorMaterial);
	}

	// J10: the next floor.

	[Fact]
	public void NextFloor_TearsDownTheFloorAndBuildsTheNextOnTheNextSeed()
	{
		StartQuickGame();
		int seed = this.gc.loadLevel.randomSeedNum;
		List<Chunk> oldChunks = this.gc.loadLevel.levelChunks.ToList();
		List<Item> oldItems = this.gc.itemList.ToList();

		NextFloor();

		LoadLevel loadLevel = this.gc.loadLevel;
		Assert.Equal(2, this.gc.sessionDataBig.curLevel);
		Assert.Equal(seed + 1, loadLevel.randomSeedNum);
		Assert.All(oldChunks, c => Assert.True(c == null));
		Assert.Equal(loadLevel.levelSize, loadLevel.levelChunks.Count);
		Assert.DoesNotContain(loadLevel.levelChunks, c => oldChunks.Contains(c));
		// Nothing of the first floor is left: its tiles, its items and its people.
		int tilesInChunks = this.gc.tileInfo.tileArray.Cast<TileData>().Count(t => t.chunkID != 0);
		Assert.Equal(256 * loadLevel.levelChunks.Count, tilesInChunks);
		Assert.All(oldItems, i => Assert.DoesNotContain(i, this.gc.itemList));
		Assert.Equal(loadLevel.levelChunks.Count + Chunks("Room").Count + Chunks("Yard").Count, this.gc.itemList.Count);
		Assert.Equal(1 + loadLevel.levelChunks.Count + 2 * Chunks("Yard").Count + Chunks("Room").Count, this.gc.agentList.Count);
		Assert.Single(this.gc.playerAgentList);
		// The people's bodies come back from the pool as their new kinds: only cops enforce the law.
		Steps("frames 2");
		Assert.All(this.gc.agentList.Where(a => a.isPlayer == 0), a => Assert.Equal(a.agentName == "Cop", a.enforcer));
	}

	[Fact]
	public void LaterFloors_GrowAndChangeThemeEveryThirdFloor()
	{
		StartQuickGame();
		int seed = this.gc.loadLevel.randomSeedNum;
		List<int> themes = new List<int> { this.gc.levelTheme };
		List<int> sizes = new List<int> { this.gc.loadLevel.levelChunks.Count };
		for (int floor = 2; floor <= 4; floor++)
		{
			NextFloor();
			themes.Add(this.gc.levelTheme);
			sizes.Add(this.gc.loadLevel.levelChunks.Count);
		}

		Assert.Equal(4, this.gc.sessionDataBig.curLevel);
		Assert.Equal(seed + 3, this.gc.loadLevel.randomSeedNum);
		Assert.Equal(new List<int> { 0, 0, 0, 1 }, themes);
		Assert.Equal(new List<int> { 10, 10, 12, 12 }, sizes);
	}

	// J11: what the player carries to the next floor.

	[Fact]
	public void SessionData_CarriesThePlayersHealthAndItemsToTheNextFloor()
	{
		StartQuickGame();
		Agent player = this.gc.playerAgent;
		string character = player.agentName;
		player.statusEffects.ChangeHealth(-30f);
		float health = player.health;
		player.inventory.AddItem("Banana", 3);

		NextFloor();
		Steps("frames 2");

		Agent newPlayer = this.gc.playerAgent;
		Assert.NotSame(player, newPlayer);
		Assert.Equal(character, newPlayer.agentName);
		Assert.Equal(health, newPlayer.health);
		Assert.Equal(3, newPlayer.inventory.FindItem("Banana").invItemCount);
	}

	[Fact]
	public void SessionData_AGameOverOnFloorTwoLeavesNothingForTheNextRun()
	{
		StartQuickGame();
		NextFloor();
		this.gc.playerAgent.statusEffects.ChangeHealth(-1000f);
		Steps("frames 400", "action 0 UISubmit down", "frames 1", "action 0 UISubmit up", "frames 100");
		Assert.True(this.gc.menuGUI.titleScreen);
		Assert.Empty(this.gc.loadLevel.levelChunks);

		Agent player = StartQuickGame();

		Assert.Equal(1, this.gc.sessionDataBig.curLevel);
		Assert.Equal(player.healthMax, player.health);
		Assert.True(player.health > 0f);
		NoErrors();
	}

	[Fact]
	public void SavedRun_QuitMidFloorThenResumeFromTheTitleAfterARestartGoesOnAsLeft()
	{
		Agent player = StartQuickGame();
		player.statusEffects.ChangeHealth(-30f);
		player.inventory.AddItem("Money", 77);
		player.statusEffects.AddTrait("Diminutive");
		int seed = this.gc.loadLevel.randomSeedNum;

		Steps("key down Escape", "frames 1", "key up Escape", "frames 1", "click Quit", "frames 1", "click YesButton", "frames 10");
		EngineHost.Reset();
		Host.Boot();
		Steps("frames 70");
		Assert.True(this.gc.menuGUI.canResumeSavedGame);
		Steps("click ResumeGame");
		RunUntilLoaded();

		Agent resumed = this.gc.playerAgent;
		Assert.Equal(1, this.gc.sessionDataBig.curLevel);
		Assert.Equal(seed, this.gc.loadLevel.randomSeedNum);
		Assert.Equal(player.agentName, resumed.agentName);
		Assert.Equal(player.health, resumed.health);
		Assert.Equal(player.inventory.FindItem("Money").invItemCount, resumed.inventory.FindItem("Money").invItemCount);
		Assert.True(resumed.statusEffects.hasTrait("Diminutive"));
		Assert.False(this.gc.saveGame.HasSavedRun(false));
	}

	[Fact]
	public void NextFloor_LeavesNoStatusTextNorSoundOfTheFloorBefore()
	{
		StartQuickGame();
		Steps("frames 30");
		for (int i = 0; i < 4; i++)
		{
			Assert.NotNull(this.gc.spawnerMain.SpawnStatusText(this.gc.playerAgent, "Buff", "Text " + i));
			this.gc.audioHandler.Play(this.gc.playerAgent, "FireExtinguisherLoop");
			Steps("frames 1");
		}

		NextFloor();

		Assert.DoesNotContain(Host.ScreenLines(), l => l.Contains(": Text "));
		Assert.Empty(this.gc.soundHelperList);
	}

	// J7: agents.

	[Fact]
	public void SpawnAgent_PutsANewAgentOnTheFloorAndTransformAgentChangesItInPlace()
	{
		StartQuickGame();
		Agent player = this.gc.playerAgent;
		Vector3 pos = player.tr.position + new Vector3(1.28f, 0f, 0f);

		Agent cop = this.gc.spawnerMain.SpawnAgent(pos, null, "Cop");
		Steps("frames 1");
		Assert.Contains(cop, this.gc.agentList);
		Assert.Equal("Cop", cop.agentName);
		Assert.True(cop.enforcer);
		Assert.Equal((Vector2)pos, (Vector2)cop.tr.position);
		Assert.True(cop.health > 0f && cop.health == cop.healthMax);
		// Relationships are set up again one frame after the spawn (SetRelsLate).
		Assert.Equal("Neutral", cop.relationships.GetRel(player));

		// A werewolf's change (StatusEffects) keeps the agent and its share of health.
		cop.health = cop.healthMax / 2f;
		this.gc.spawnerMain.TransformAgent(cop, "WerewolfB", "Transforming");
		Assert.Contains(cop, this.gc.agentList);
		Assert.Equal("WerewolfB", cop.agentName);
		Assert.Equal(Mathf.Round(cop.healthMax / 2f), cop.health);
	}

	[Theory]
	[InlineData("PoliceBox", "Cop2", 1)]
	[InlineData("InstallMalware", "CopBot", 4)]
	[InlineData("MayorTrigger", "CopBot", 6)]
	public void SpawnEnforcer_SendsTheUnitsOfItsCauseAfterTheCriminal(string spawnType, string unit, int count)
	{
		StartQuickGame();
		Agent player = this.gc.playerAgent;
		ObjectReal source = this.gc.spawnerMain.spawnObjectReal(player.tr.position + new Vector3(0f, 1.28f, 0f), null, "Crate");
		int before = this.gc.agentList.Count;

		this.gc.spawnerMain.SpawnEnforcer(player, null, source, spawnType, Vector3.zero);

		List<Agent> units = this.gc.agentList.Skip(before).ToList();
		Assert.Equal(count, units.Count);
		Assert.All(units, a => Assert.Equal(unit, a.agentName));
		// They appear on the first free tile beside the object (the one below it).
		Assert.All(units, a => Assert.Equal((Vector2)source.tr.position + new Vector2(0f, -0.64f), (Vector2)a.tr.position));
		Assert.Equal("Investigate", units[0].defaultGoal);
		Assert.Same(player, units[0].investigationTarget);
		Assert.Equal(spawnType == "PoliceBox", units[0].relationships.GetRel(player) == "Hateful");
	}

	// J8: things in the world.

	[Fact]
	public void SpawnItem_DropsAPickupOfTheItemOnTheFloor()
	{
		StartQuickGame();
		Vector3 pos = this.gc.playerAgent.tr.position + new Vector3(1.28f, 0f, 0f);

		Item item = this.gc.spawnerMain.SpawnItem(pos, "Banana");

		Assert.Contains(item, this.gc.itemList);
		Assert.Equal("Banana", item.itemName);
		Assert.Equal("Banana", item.invItem.invItemName);
		Assert.True(item.invItem.invItemCount > 0);
		Assert.Equal(-1, item.invItem.slotNum);
		Assert.True(item.isRealItem);
		Assert.Equal((Vector2)pos, (Vector2)item.tr.position);
	}

	[Fact]
	public void SpawnObjectReal_PlacesTheNamedObject()
	{
		StartQuickGame();
		Vector3 pos = this.gc.playerAgent.tr.position + new Vector3(0f, 1.28f, 0f);

		ObjectReal crate = this.gc.spawnerMain.spawnObjectReal(pos, null, "Crate");

		Assert.IsType<Crate>(crate);
		Assert.Contains(crate, this.gc.objectRealList);
		Assert.Equal("Crate", crate.objectName);
		Assert.Equal((Vector2)pos, (Vector2)crate.tr.position);
	}

	[Fact]
	public void SpawnFire_SetsAnAgentOnFireOnce()
	{
		StartQuickGame();
		Agent cop = SpawnNear("Cop");

		Fire fire = this.gc.spawnerMain.SpawnFire(null, cop.go);

		Assert.NotNull(fire);
		Assert.Contains(fire, this.gc.firesList);
		Assert.Same(cop.transform, fire.tr.parent);
		Assert.Same(fire, cop.fire);
		Assert.True(cop.burnt);
		// A burning agent does not catch a second fire.
		Assert.Null(this.gc.spawnerMain.SpawnFire(null, cop.go));
		Assert.Single(this.gc.firesList);
	}

	[Fact]
	public void SpawnFire_NoSecondFireOnTheSameSpot()
	{
		StartQuickGame();
		Vector3 pos = this.gc.playerAgent.tr.position + new Vector3(2.56f, 0f, 0f);

		Assert.NotNull(this.gc.spawnerMain.SpawnFire(null, pos));
		Assert.Null(this.gc.spawnerMain.SpawnFire(null, pos));
	}

	[Fact]
	public void SpawnFire_OnOpenGroundTagsThePathsUnderItUntilItBurnsOut()
	{
		StartQuickGame();
		Fire fire = this.gc.spawnerMain.SpawnFire(null, this.gc.playerAgent.tr.position + new Vector3(1.28f, 1.28f, 0f));
		Pathfinding.GraphNode node = AstarPath.active.GetNearest(fire.tr.position).node;
		Assert.Equal(1u, node.Tag);

		Steps("frames 700");

		Assert.True(fire.destroyed);
		Assert.Equal(0u, node.Tag);
		NoExceptions();
	}

	[Fact]
	public void SpawnExplosion_HurtsWhoIsInItsReach()
	{
		StartQuickGame();
		Vector3 pos = this.gc.playerAgent.tr.position + new Vector3(3.84f, 0f, 0f);
		Agent near = this.gc.spawnerMain.SpawnAgent(pos + new Vector3(0.32f, 0f, 0f), null, "SlumDweller");
		Agent far = this.gc.spawnerMain.SpawnAgent(pos + new Vector3(0f, 6.4f, 0f), null, "SlumDweller");
		Steps("frames 1");

		Explosion explosion = this.gc.spawnerMain.SpawnExplosion(null, pos, "Normal");
		// The blast hits a tenth of a second later.
		Steps("frames 10");

		Assert.Equal("Normal", explosion.explosionType);
		Assert.True(near.health < near.healthMax);
		Assert.Equal(far.healthMax, far.health);
	}

	// J9: feedback.

	[Fact]
	public void SpawnStatusText_ShowsTheTextOverWhoIsOnCamera()
	{
		StartQuickGame();
		// The camera eases onto the player.
		Steps("frames 30");
		Agent player = this.gc.playerAgent;
		Agent far = SpawnNear("SlumDweller", 40f);

		StatusText text = this.gc.spawnerMain.SpawnStatusText(player, "Buff", "Feeling fine");

		Assert.NotNull(text);
		Assert.Same(player, text.playfieldObject);
		Assert.Equal(Color.cyan, text.myText.color);
		Assert.Contains(Host.ScreenLines(), l => l.EndsWith(": Feeling fine"));
		Assert.Null(this.gc.spawnerMain.SpawnStatusText(far, "Buff", "Out of sight"));
	}
}
