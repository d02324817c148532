/*
 * Drives the game through the same inputs a player gives and then checks the state that follows.
 * Each test starts a run with a quick game or the home base, places an agent, object or item near
 * the player, and sends actions, clicks, mouse moves and frame steps through Steps and
 * PressAction. It then asserts on agents, inventories, doors and the buttons on screen.
 * ObjectButtonNames reads the object menu from the live scene, while GiveItem and StandInFrontOf
 * prepare items and positions. Each assert depends on enough frames having run after the input
 * that caused it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Interacting with agents and objects, reached as the player does: a quick game from the title
/// menu, the Interact action next to an NPC or object, then the object's buttons (clicked, or
/// picked with the gamepad), the inventory's slots and the mouse on an agent.
/// </summary>
public class InteractTests : GameTest
{
	// The names of the object buttons on screen, in their order.
	private static List<string> ObjectButtonNames()
	{
		// Only active buttons whose parent is named ObjectButtons count, sorted from highest
		// localPosition.y to lowest so the list reads top to bottom as on screen. A closed menu
		// gives an empty list, which later asserts use to show that the menu closed.
		return Object.FindObjectsOfType<Button>().Where(b => b.gameObject.activeInHierarchy && b.transform.parent != null && b.transform.parent.name == "ObjectButtons").OrderByDescending(b => b.transform.localPosition.y).Select(b => b.name).ToList();
	}

	[Fact]
	public void ObjectButtons_ClickingHealPaysTheDoctorAndClosesTheMenu()
	{
		Agent player = StartQuickGame();
		Agent doctor = SpawnNear("Doctor", 0.5f);
		player.inventory.AddItem("Money", 100);
		// Health is lowered first, so the heal has something to restore before the assert against
		// healthMax.
		player.statusEffects.ChangeHealth(-30f);

		PressAction("InteractK");

		Assert.Equal(player, doctor.interactingAgent);
		Assert.Equal(new[] { "Heal", "AdministerBloodBag", "Done" }, ObjectButtonNames());
		// The price is read back from buttonPrices after this check rather than hard-coded, so the
		// money assert follows it: with 100 given and a price of 35, 65 is expected to remain.
		Assert.Equal(new[] { 35, 0 }, doctor.buttonPrices);
		Assert.Equal(new[] { " - $35", " - 20HP" }, doctor.buttonsExtra);
		int price = doctor.buttonPrices[0];

		// The click is followed by two frames before the health, money and menu state are read.
		Steps("click Heal", "frames 2");

		Assert.Equal(player.healthMax, player.health);
		Assert.Equal(100 - price, player.inventory.FindItem("Money").invItemCount);
		Assert.False(player.worldSpaceGUI.openedObjectButtons);
		Assert.Empty(ObjectButtonNames());
		Assert.Null(doctor.interactingAgent);
	}

	[Fact]
	public void FloorNpc_WalkedUpToOffersTheMenuOfItsKind()
	{
		Agent player = StartQuickGame();
		// The first chunk's NPC (a room's doctor, a yard's gangster, the arena's athlete or the
		// mayor's office's clerk) stands in its middle, below where the player starts.
		Steps("axis 0 MoveVertical -1", "frames 40", "axis 0 MoveVertical 0", "frames 10");

		PressAction("InteractK");

		// Single fails unless exactly one agent is interacting with the player, so the press must
		// open exactly one menu.
		Agent npc = this.gc.agentList.Single(a => a.interactingAgent == player);
		// Its kind's own buttons; a quest target or a player who can send it out of town has more.
		string[] kindButtons = npc.agentName switch
		{
			"Doctor" => new[] { "Heal", "AdministerBloodBag", "Done" },
			"Athlete" => new[] { "SignUpToFight", "Done" },
			"Clerk" => new[] { "RunForOffice", "Done" },
			_ => new[] { "HireAsProtection", "Done" },
		};
		// Subset only requires the kind's buttons to be present, so extra quest or send-away
		// buttons do not fail the test. Any agent name not listed falls to the HireAsProtection
		// case.
		Assert.Subset(new HashSet<string>(ObjectButtonNames()), new HashSet<string>(kindButtons));
	}

	[Fact]
	public void ObjectButtons_GamepadMovesTheHighlightAndPicksDone()
	{
		Agent player = StartQuickGame();
		// The controller type is set before the press, and the press then uses InteractJ instead
		// of InteractK.
		player.controllerType = "Gamepad";
		Agent doctor = SpawnNear("Doctor", 0.5f);

		PressAction("InteractJ");
		// The first button in top-to-bottom order, Heal, starts highlighted.
		Assert.Equal("Heal", player.mainGUI.curSelected.name);

		// One push down moves one step; the held stick does not repeat.
		Steps("axis 0 UIVertical -1", "frames 3", "axis 0 UIVertical 0", "frames 1");
		Assert.Equal("AdministerBloodBag", player.mainGUI.curSelected.name);
		// One frame of push is enough for this second step, so the three-frame push above moved
		// only once because holding does not repeat.
		Steps("axis 0 UIVertical -1", "frames 1", "axis 0 UIVertical 0", "frames 1");
		Assert.Equal("Done", player.mainGUI.curSelected.name);

		PressAction("UISubmit");

		Assert.Null(doctor.interactingAgent);
		Assert.False(player.worldSpaceGUI.openedObjectButtons);
		Assert.Empty(ObjectButtonNames());
	}

	// An item put in the player's inventory, and the path of the inventory slot it is in.
	private static string GiveItem(Agent player, string itemName, string contents = null)
	{
		InvItem item = new InvItem();
		item.invItemName = itemName;
		if (contents != null)
		{
			// Contents are added before ItemSetup runs; the syringes in these tests carry a status
			// effect name here.
			item.contents.Add(contents);
		}
		item.ItemSetup(true);
		item.invItemCount = 1;
		// The instance AddItem returns is the one looked up in InvItemList.
		item = player.inventory.AddItem(item);
		// Slots are numbered from 1, so an item at index 0 gives InvInterface/Slot1.
		return "InvInterface/Slot" + (player.inventory.InvItemList.IndexOf(item) + 1);
	}

	[Fact]
	public void UseOn_TransmogrifierTakesTheItemPickedInTheInventory()
	{
		Agent player = StartQuickGame();
		// The machine is spawned half a unit to the player's right, within reach of the Interact
		// press, and three frames let it settle.
		ObjectReal machine = this.gc.spawnerMain.spawnObjectReal(player.tr.position + new Vector3(0.5f, 0f, 0f), null, "Transmogrifier");
		Steps("frames 3");
		string questSlot = GiveItem(player, "Rock");
		// The quest flag is set on the inventory's own Rock, found by name after adding.
		player.inventory.FindItem("Rock").questItem = true;
		string slot = GiveItem(player, "Banana");

		// Interacting with this machine opens the inventory in use-on mode rather than an object
		// menu.
		PressAction("InteractK");
		Assert.True(player.mainGUI.invInterface.gameObject.activeSelf);
		Assert.True(machine.showingUseOn);

		// A quest item is refused; the banana is eaten.
		Steps("click " + questSlot, "frames 2");
		// The refused Rock must still be in the inventory before the banana is tried.
		Assert.True(player.inventory.HasItem("Rock"));
		Steps("click " + slot, "frames 2");

		Assert.False(player.inventory.HasItem("Banana"));
		// The message is compared literally, so any change to its wording fails this assert.
		Assert.Equal("Looks like the machine is broken...", player.talkText.myText.text);
		Assert.Null(machine.interactingAgent);
		Assert.False(player.mainGUI.invInterface.gameObject.activeSelf);
	}

	[Fact]
	public void UseOn_SyringeEmptiedIntoTheRoomsGasVentGassesTheRoom()
	{
		Agent player = StartQuickGame();
		// The first gas vent in the list is used, and Single fails if its starting chunk holds no
		// doctor or more than one.
		ObjectReal vent = this.gc.objectRealList.First(o => o.objectName == "GasVent");
		Agent doctor = this.gc.agentList.Single(a => a.agentName == "Doctor" && a.startingChunk == vent.startingChunk);
		// In front of the vent, on the room's side.
		player.tr.position = vent.tr.position + (vent.startingChunkReal.transform.position - vent.tr.position).normalized * 0.5f;
		Steps("frames 2");
		// The syringe carries Slow, the effect the doctor is expected to gain from the gas.
		string slot = GiveItem(player, "Syringe", "Slow");

		PressAction("InteractK");
		Assert.True(vent.showingUseOn);
		// Seventy frames run after the click before the gas and the doctor's status are read.
		Steps("click " + slot, "frames 70");

		Assert.False(player.inventory.HasItem("Syringe"));
		// Single fails unless exactly one gas exists, and that gas's source must be this vent.
		Assert.Same(vent, Assert.Single(this.gc.gasesList).sourceObject);
		Assert.True(doctor.statusEffects.hasStatusEffect("Slow"));
	}

	[Fact]
	public void UseOn_HypnotizerPickedInTheInventoryIsAimedAtTheNpcWithInteract()
	{
		Agent player = StartQuickGame();
		Agent npc = SpawnNear("SlumDweller", 0.5f);
		// The relationship is set to Annoyed first, so a change to Friendly shows the hypnotizer
		// worked.
		npc.relationships.SetRel(player, "Annoyed");
		string slot = GiveItem(player, "Hypnotizer");

		// Clicking the slot in the opened inventory makes the hypnotizer the target item and
		// closes the inventory.
		PressAction("InventoryK");
		Steps("click " + slot, "frames 1");
		Assert.Equal("Hypnotizer", player.mainGUI.targetItem.invItemName);
		Assert.False(player.mainGUI.invInterface.gameObject.activeSelf);

		// With a target item held, Interact applies that item to the NPC in front of the player.
		PressAction("InteractK");

		Assert.Equal("Friendly", npc.relationships.GetRel(player));
		Assert.False(player.inventory.HasItem("Hypnotizer"));
		Assert.Null(player.mainGUI.targetItem);
		// The press went to the item, not to the NPC's menu.
		Assert.Null(npc.interactingAgent);
	}

	[Fact]
	public void UseOn_SyringeGivenToAFollowerTakesEffectFiveSecondsLater()
	{
		Agent player = StartQuickGame();
		Agent follower = SpawnNear("SlumDweller", 0.5f);
		// Joining the party makes the NPC a follower, and the menu then lists GiveItem.
		follower.relationships.JoinParty(player);
		string slot = GiveItem(player, "Syringe", "Fast");

		PressAction("InteractK");
		Assert.Contains("GiveItem", ObjectButtonNames());
		// GiveItem opens the inventory for picking, and the slot click then hands the syringe
		// over.
		Steps("click GiveItem", "frames 1", "click " + slot, "frames 2");

		Assert.False(player.inventory.HasItem("Syringe"));
		// The syringe has left the player, yet the effect must not be on the follower yet.
		Assert.False(follower.statusEffects.hasStatusEffect("Fast"));
		// The 300 frames stand for the five seconds in the test name.
		Steps("frames 300");
		Assert.True(follower.statusEffects.hasStatusEffect("Fast"));
	}

	[Fact]
	public void Banana_ClickedInTheInventoryIsEatenAndHeals()
	{
		Agent player = StartQuickGame();
		// The expected 70 below depends on the starting health and the banana's heal.
		player.statusEffects.ChangeHealth(-50f);
		string slot = GiveItem(player, "Banana");

		PressAction("InventoryK");
		Steps("click " + slot, "frames 1");

		Assert.Equal(70f, player.health);
		Assert.False(player.inventory.HasItem("Banana"));
	}

	[Fact]
	public void ExplosiveStimulator_SetsOffTheMachinesOnScreen()
	{
		Agent player = StartQuickGame();
		// The camera eases onto the player.
		Steps("frames 30");
		// The machine is placed two units away, farther than the half-unit spawns used for
		// interacting, so only an effect that reaches beyond interact range can hit it.
		ObjectReal machine = this.gc.spawnerMain.spawnObjectReal(player.tr.position + new Vector3(2f, 0f, 0f), null, "Transmogrifier");
		Steps("frames 3");
		string slot = GiveItem(player, "ExplosiveStimulator");

		PressAction("InventoryK");
		Steps("click " + slot, "frames 1");
		// Using the item starts the effect at once and consumes the item.
		Assert.True(player.oma.explosiveStimulatorRunning);
		Assert.False(player.inventory.HasItem("ExplosiveStimulator"));
		// After 150 frames the machine must be destroyed and the effect must have stopped running.
		Steps("frames 150");

		Assert.True(machine.destroyed);
		Assert.False(player.oma.explosiveStimulatorRunning);
	}

	[Fact]
	public void Buy_ShopkeeperSellsFromItsStockForItsValue_ASyringeWithItsEffect()
	{
		Agent player = StartQuickGame();
		Agent shopkeeper = SpawnNear("Shopkeeper", 0.5f);
		Assert.True(shopkeeper.hasSpecialInvDatabase);
		// The first stock entry is what ShopSlot1 sells, and its itemValue is the price expected
		// below.
		InvItem stock = shopkeeper.specialInvDatabase.InvItemList[0];
		Assert.NotNull(stock.invItemName);
		string itemName = stock.invItemName;
		player.inventory.AddItem("Money", 500);

		PressAction("InteractK");
		Assert.Contains("Buy", ObjectButtonNames());
		// Buy opens the shop, and ShopSlot1 buys the first stock entry.
		Steps("click Buy", "frames 1", "click ShopSlot1", "frames 1");

		Assert.True(player.inventory.HasItem(itemName));
		Assert.Equal(500 - stock.itemValue, player.inventory.FindItem("Money").invItemCount);
		// The shopkeeper's money must equal the price exactly, so the test expects it to hold no
		// money before the sale.
		Assert.Equal(stock.itemValue, shopkeeper.inventory.FindItem("Money").invItemCount);

		// A syringe bought is the one the shop had: the same effect.
		InvItem syringe = shopkeeper.specialInvDatabase.AddItem("Syringe", 1);
		// The syringe is added to the stock while the shop is open, and its slot number is its
		// stock index plus one.
		Steps("click ShopSlot" + (shopkeeper.specialInvDatabase.InvItemList.IndexOf(syringe) + 1), "frames 1");
		// Comparing contents shows that the bought syringe keeps the effect of the stocked one.
		Assert.Equal(syringe.contents, player.inventory.FindItem("Syringe").contents);
	}

	[Fact]
	public void ClearSeed_TheHomeBaseScientistForgetsTheChosenSeed()
	{
		StartHomeBase();
		// A seed is set directly, so ClearSeed has something to remove.
		this.gc.sessionDataBig.userSetSeed = "1234";

		OpenAt("Scientist");
		Assert.Equal(new[] { "SetSeed", "ClearSeed", "Done" }, ObjectButtonNames());
		Steps("click ClearSeed", "frames 1");

		// Clearing leaves an empty string, and the menu closes.
		Assert.Equal("", this.gc.sessionDataBig.userSetSeed);
		Assert.Empty(ObjectButtonNames());
	}

	[Fact]
	public void SetSeed_TheHomeBaseScientistsSeedIsTheElevatorRunsFirstFloors()
	{
		StartHomeBase();
		OpenAt("Scientist", "SetSeed");
		// The typed seed is confirmed with Return, held down for one frame and released one frame
		// later.
		Steps("type floorseed", "key down Return", "frames 1", "key up Return", "frames 1");

		// OpenAt returns the elevator's ScrollingMenu, whose rows are pressed by name.
		ScrollingMenu menu = OpenAt("Elevator");
		Press(Row(menu.scrollerController, "Floor1"));
		Press(Row(menu.scrollerController, "Soldier"));
		// Loading is waited for before curLevel and the seed are read.
		RunUntilLoaded();
		Assert.Equal(1, this.gc.sessionDataBig.curLevel);
		// The seed typed at the scientist reaches the level loader unchanged.
		Assert.Equal("floorseed", this.gc.loadLevel.randomSeedLetter);
	}

	[Fact]
	public void StartTutorial_TheHomeBasesResistanceLeaderOffersIt()
	{
		StartHomeBase();

		OpenAt("ResistanceLeader");
		Assert.Equal(new[] { "StartTutorial", "Done" }, ObjectButtonNames());
		Steps("click StartTutorial", "frames 1");
		// Starting the tutorial loads a new level, so levelType is read only after loading ends.
		RunUntilLoaded();

		Assert.Equal("Tutorial", this.gc.levelType);
	}

	[Fact]
	public void StartOnline_TheHomeBaseGangbangerTakesTheHomeBaseOnline()
	{
		StartHomeBase();

		// StartOnline opens the multiplayer menu, as the next assert checks.
		OpenAt("Gangbanger", "StartOnline");
		Assert.True(this.gc.menuGUI.multiplayerMenu.activeSelf);
		// The LAN host is started, and 200 frames run before the level state is read.
		Steps("click MultiplayerLANButton", "frames 1", "click StartLANHostButton", "frames 200");

		Assert.True(this.gc.multiplayerMode);
		Assert.Equal("HomeBase", this.gc.levelType);
		Assert.True(this.gc.loadCompleteReally);
	}

	[Fact]
	public void OfferOfficeDrone_IsOfferedOnce()
	{
		StartQuickGame();
		Agent drone = SpawnNear("OfficeDrone", 0.5f);

		PressAction("InteractK");
		// Taking the offer sets offeredOfficeDrone on the drone.
		Steps("click OfferOfficeDrone", "frames 1");
		Assert.True(drone.oma.offeredOfficeDrone);
		// A second press reopens the menu, which must no longer list the offer.
		PressAction("InteractK");
		Assert.DoesNotContain("OfferOfficeDrone", ObjectButtonNames());
	}

	[Fact]
	public void Emote_AClickOnOnesOwnCharacterOpensTheEmotesAndOneIsSaid()
	{
		Agent player = StartQuickGame();
		// The camera has caught up with the player.
		Steps("frames 120");
		// The player's world position is turned into screen pixels so the mouse can be placed on
		// the character, and the int casts drop the fractions.
		Vector3 screen = Camera.main.WorldToScreenPoint(player.tr.position);

		// The mouse moves first, then the button goes down and up on separate frames, as in a real
		// click.
		Steps("mouse " + (int)screen.x + " " + (int)screen.y, "frames 1", "mousebutton 0 down", "frames 1", "mousebutton 0 up", "frames 2");
		Assert.Contains("ThankYouEmote", ObjectButtonNames());
		Steps("click ThankYouEmote", "frames 2");

		// Saying an emote writes a chat line that contains its name.
		Assert.Contains(this.gc.chatLog.chatLines, line => line.Contains("ThankYouEmote"));
		Assert.Empty(ObjectButtonNames());
	}

	[Theory]
	[InlineData("Handcuffs")]
	[InlineData("Enslave")]
	public void FinishedOperating_CompletesTheArrestOrTheEnslaving(string ability)
	{
		Agent player = StartQuickGame();
		Agent npc = SpawnNear("SlumDweller", 0.5f);
		// Both abilities go through the same flow, and only the end state differs.
		player.statusEffects.GiveSpecialAbility(ability);
		// Only a stunned agent can be enslaved.
		npc.statusEffects.AddStatusEffect("Dizzy");
		Steps("frames 2");

		// The press must start the ability and link the two agents as arrester and target at once.
		Assert.True(player.statusEffects.PressedSpecialAbility());
		Assert.Same(npc, player.arrestingAgent);
		Assert.Equal(player, npc.gettingArrestedByAgent);
		Steps("frames 2");
		// Two frames after the start, the target already hates the player.
		Assert.Equal("Hateful", npc.relationships.GetRel(player));
		// These 178 frames bring the total since the press to 180, by which point the operation
		// has ended and both links are cleared.
		Steps("frames 178");

		Assert.Null(player.arrestingAgent);
		Assert.Null(npc.gettingArrestedByAgent);
		// Handcuffs end in an arrest that also marks the NPC dead, while Enslave leaves it alive
		// with the player as owner and employer and a SlaveHelmet on its head.
		if (ability == "Handcuffs")
		{
			Assert.True(npc.arrested);
			Assert.True(npc.dead);
		}
		else
		{
			Assert.Contains(player, npc.slaveOwners);
			Assert.Equal(player, npc.employer);
			Assert.Equal("SlaveHelmet", npc.inventory.equippedArmorHead.invItemName);
		}
	}

	[Fact]
	public void HiringVoucher_HiresTheThiefAndIsUsedUp()
	{
		Agent player = StartQuickGame();
		// The voucher is in the inventory before the menu opens, and the menu then shows AssistMe
		// twice.
		player.inventory.AddItem("HiringVoucher", 1);
		Agent thief = SpawnNear("Thief", 0.5f);
		PressAction("InteractK");
		Assert.Equal(new[] { "AssistMe", "AssistMe", "Done" }, ObjectButtonNames());

		// The trailing 1 picks one of the two same-named buttons, and the test expects that one to
		// spend the voucher.
		Steps("click AssistMe 1", "frames 1");

		Assert.Equal(player, thief.employer);
		Assert.False(player.inventory.HasItem("HiringVoucher"));
	}

	[Fact]
	public void Door_OpensToInteractTheLockedOneToAKeyOrAHiredThiefsLockpick()
	{
		Agent player = StartQuickGame();
		// An unlocked door, a locked one, and the locked door nearest that one, which the thief
		// will pick. First throws if the floor has fewer than two locked doors.
		Door[] doors = Object.FindObjectsOfType<Door>();
		Door door = doors.First(d => !d.locked);
		Door locked = doors.First(d => d.locked);
		Door picked = doors.Where(d => d.locked && d != locked).OrderBy(d => Vector2.Distance(d.tr.position, locked.tr.position)).First();

		StandInFrontOf(player, door);
		PressAction("InteractK");
		Assert.True(door.open);
		// An open door has its collider turned off.
		Assert.False(door.objectCollider.enabled);

		StandInFrontOf(player, locked);
		// Without a key, the locked door stays shut.
		PressAction("InteractK");
		Assert.False(locked.open);
		player.inventory.AddItem("Key", 1);
		// With a key, the same press opens it.
		PressAction("InteractK");
		Assert.True(locked.open);

		// A hired thief is told to pick a lock, and the door is clicked.
		Agent thief = SpawnNear("Thief", 0.3f);
		thief.relationships.JoinParty(player);
		PressAction("InteractK");
		Steps("click LockpickDoor", "frames 1");
		// MouseDownAgent is called on the door's sprite directly, instead of a click on the
		// screen.
		picked.objectSprite.MouseDownAgent();
		// The loop runs at most sixty rounds of sixty frames and stops once the door unlocks,
		// giving the thief time to walk there and pick the lock.
		for (int i = 0; i < 60 && picked.locked; i++)
		{
			Steps("frames 60");
		}
		Assert.False(picked.locked);
		Assert.True(picked.open);
	}

	[Fact]
	public void FloorMoney_PickedUpPaysTheShopkeeper()
	{
		Agent player = StartQuickGame();
		Agent shopkeeper = this.gc.agentList.First(a => a.agentName == "Shopkeeper");
		// The money item nearest the shopkeeper is picked up, so its amount is what the player
		// brings to the shop.
		Item money = this.gc.itemList.Where(i => i.itemName == "Money").OrderBy(i => Vector2.Distance(i.tr.position, shopkeeper.tr.position)).First();
		// The floor amount is read before the pickup.
		int found = money.invItem.invItemCount;
		InvItem stock = shopkeeper.specialInvDatabase.InvItemList[0];

		player.Teleport(money.tr.position);
		Steps("frames 2");
		PressAction("InteractK");
		// The player's money equals the floor amount, so the player carries no other money.
		Assert.Equal(found, player.inventory.FindItem("Money").invItemCount);
		// Half a unit below the shopkeeper, in reach of Interact.
		player.Teleport(shopkeeper.tr.position + new Vector3(0f, -0.5f, 0f));
		Steps("frames 2");
		PressAction("InteractK");
		Steps("click Buy", "frames 1", "click ShopSlot1", "frames 1");

		Assert.True(player.inventory.HasItem(stock.invItemName));
		Assert.Equal(found - stock.itemValue, player.inventory.FindItem("Money").invItemCount);
	}

	[Fact]
	public void LockpickDoor_TheDoorIsGivenByAMouseClick()
	{
		Agent player = StartQuickGame();
		Agent thief = this.gc.agentList.First(a => a.agentName == "Thief");
		// The money nearest the thief is the amount that pays for hiring it.
		Item money = this.gc.itemList.Where(i => i.itemName == "Money").OrderBy(i => Vector2.Distance(i.tr.position, thief.tr.position)).First();

		// The money found by the thief hires it.
		player.Teleport(money.tr.position);
		Steps("frames 2");
		PressAction("InteractK");
		player.Teleport(thief.tr.position + new Vector3(0f, -0.5f, 0f));
		Steps("frames 2");
		PressAction("InteractK");
		// The found money pays for AssistMe, which makes the player the thief's employer.
		Steps("click AssistMe", "frames 1");
		Assert.Equal(player, thief.employer);
		// Interact again opens the hired thief's menu, which offers LockpickDoor.
		PressAction("InteractK");
		Steps("click LockpickDoor", "frames 1");
		// The player goes into the room of the locked door nearest the thief, a step from the door
		// (the thief follows as far as its other side); the camera catches up.
		Door locked = Object.FindObjectsOfType<Door>().Where(d => d.locked).OrderBy(d => Vector2.Distance(d.tr.position, thief.tr.position)).First();
		// The player stands 0.9 units from the door toward its room's chunk centre, and 120 frames
		// let the camera catch up.
		player.tr.position = locked.tr.position + (locked.startingChunkReal.transform.position - locked.tr.position).normalized * 0.9f;
		Steps("frames 120");
		// The door's middle, clear of the player's and the thief's mouse boxes.
		Vector3 screen = Camera.main.WorldToScreenPoint(locked.tr.position);
		// The click is a real mouse press on the door's screen position, split over frames like a
		// player's click.
		Steps("mouse " + (int)screen.x + " " + (int)screen.y, "frames 1", "mousebutton 0 down", "frames 1", "mousebutton 0 up", "frames 1");

		// The wait is at most 3600 frames, in 60-frame steps, and ends as soon as the door
		// unlocks.
		for (int i = 0; i < 60 && locked.locked; i++)
		{
			Steps("frames 60");
		}
		Assert.False(locked.locked);
		Assert.True(locked.open);
	}

	// The player one step inside the door's room, facing it.
	private void StandInFrontOf(Agent player, Door door)
	{
		// The vector from the door to its starting chunk's centre points into the room, so
		// normalising it and scaling by 0.5 puts the player half a unit inside.
		Vector3 inward = door.startingChunkReal.transform.position - door.tr.position;
		player.tr.position = door.tr.position + inward.normalized * 0.5f;
		// Three frames let the move take hold before the next press.
		Steps("frames 3");
	}
}
