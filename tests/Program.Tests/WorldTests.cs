using UnityEngine;
using Xunit;

/// <summary>
/// The world the host runs: the sounds the game plays by name, the light flash of an explosion and conveyor belts carrying agents, reached
/// from the title menu's quick game.
/// </summary>
public class WorldTests : GameTest
{
	[Fact]
	public void PickUp_TakingAnItemPlaysOneOfThePickUpClips()
	{
		Agent player = StartQuickGame();
		Item banana = this.gc.spawnerMain.SpawnItem(player.tr.position, "Banana");
		Steps("frames 3");

		PressAction("InteractK");

		Assert.NotNull(player.inventory.FindItem("Banana"));
		SoundHelper helper = Assert.Single(this.gc.soundHelperList, h => h.clipName == "PickUp");
		Assert.Contains(helper.realClipName, new[] { "PickUp1", "PickUp2", "PickUp3" });
		Assert.Same(this.gc.audioHandler.audioClipDic[helper.realClipName], helper.audioSource.clip);
	}

	[Fact]
	public void Explosion_FlashesALightThatWallsBlock()
	{
		Agent player = StartQuickGame();

		// Set off inside a frame, as a bomb or a hit does.
		Explosion explosion = null;
		this.gc.StartCoroutine(InFrame(() => explosion = this.gc.spawnerMain.SpawnExplosion(null, player.tr.position + new Vector3(3.84f, 0f, 0f), "Normal")));
		Steps("frames 3");

		LightTemp flash = explosion.lightTemp;
		Assert.NotNull(flash);
		Assert.Equal("Explosion", flash.lightType);
		Assert.Equal(500f, flash.fancyLightRenderer.sharedMaterial.GetFloat("_ObstacleMul"));
	}

	[Fact]
	public void ConveyorBelt_CarriesThePlayerAlongAsTheyWalk()
	{
		Agent player = StartQuickGame();
		Vector3 start = player.tr.position + new Vector3(0f, 1.28f, 0f);
		this.gc.spawnerMain.SpawnConveyorBelt(null, start, new Vector3(8f, 1f, 1f), Quaternion.identity, "W", false, null);
		player.Teleport(start);
		Steps("frames 2");

		// Standing still, the belt takes the player west.
		Steps("frames 30");
		Vector3 carried = player.tr.position;
		Assert.True(carried.x < start.x - 0.1f);
		Assert.Equal(start.y, carried.y, 2);

		// Walking north across it, the player still drifts west.
		Steps("axis 0 MoveVertical 1", "frames 10", "axis 0 MoveVertical 0");
		Assert.True(player.tr.position.y > carried.y + 0.1f);
		Assert.True(player.tr.position.x < carried.x - 0.02f);
	}
}
