using System.Linq;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void Start_ReachesTitleMenuWithItsTextsFromNameDB()
	{
		Assert.NotNull(this.gc);
		Assert.True(this.gc.menuGUI.titleScreen);
		Assert.True(this.gc.menuGUI.onMenu);
		Assert.Equal("StartNewGame", this.gc.menuGUI.curSelected.name);
		Assert.Contains(Host.ScreenLines(), line => line.EndsWith("SoundtrackButton/Text: GetSoundtrack"));

		Steps("click StartNewGame", "frames 1");

		Assert.True(this.gc.menuGUI.gameStartMenu.activeSelf);
		Assert.Contains(Host.ScreenLines(), line => line.EndsWith("GameStartMenu/TitleText: - GameStartMenu -"));
		Assert.Equal("QuickStartButton", this.gc.menuGUI.curSelected.name);
	}
}
