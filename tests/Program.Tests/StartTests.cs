/*
 * Checks that the game opens on the title menu after the start screen hands over its shared
 * services, and that clicking StartNewGame moves the selection into the game-start menu. The
 * checks compare the objects found by name in the scene with the ones held by the game controller
 * `gc`.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void Start_KeepsTheStartScreensServicesAndReachesTitleMenuWithItsTexts()
	{
		// The start screen is gone; the shared services it made last into MainGame.
		Assert.Null(GameObject.Find("StartScreen"));
		Assert.Same(GameObject.Find("GameResources").GetComponent<GameResources>(), this.gc.gameResources);
		Assert.Same(GameObject.Find("ChunkLoad").GetComponent<ChunkLoad>(), this.gc.chunkLoad);
		Assert.Same(GameObject.Find("AudioHandler").GetComponent<AudioHandler>(), this.gc.audioHandler);
		Assert.True(this.gc.menuGUI.titleScreen);
		Assert.True(this.gc.menuGUI.onMenu);
		// The menu opens with StartNewGame already selected, so keyboard or pad input starts from
		// that button.
		Assert.Equal("StartNewGame", this.gc.menuGUI.curSelected.name);
		Assert.Contains(Host.ScreenLines(), line => line.EndsWith("SoundtrackButton/Text: GetSoundtrack"));

		// One frame after the click is enough for the game-start menu to be active and for
		// QuickStartButton to take the selection.
		Steps("click StartNewGame", "frames 1");

		Assert.True(this.gc.menuGUI.gameStartMenu.activeSelf);
		Assert.Contains(Host.ScreenLines(), line => line.EndsWith("GameStartMenu/TitleText: - GameStartMenu -"));
		Assert.Equal("QuickStartButton", this.gc.menuGUI.curSelected.name);
	}
}
