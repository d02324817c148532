using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Steamworks;
using UnityEngine;
using Xunit;

/// <summary>
/// What the game tells Steam or GOG and takes from them: achievements earned in play, and the
/// subscribed Workshop items, which join the downloaded custom content.
/// </summary>
public class PlatformTests : GameTest
{
	[Fact]
	public void ExtraUnlock_SetsTheSteamAchievement()
	{
		Agent player = this.StartQuickGame();
		foreach (string statusEffect in new[] { "Poisoned", "ResistFire", "Resurrection", "BlockDebuffs" })
		{
			player.statusEffects.AddStatusEffect(statusEffect);
		}

		Assert.True(this.gc.unlocks.IsUnlocked("HaveFourStatusEffects", "Extra"));
		SteamUserStats.GetAchievement("HaveFourStatusEffects", out bool achieved);
		Assert.True(achieved);
	}

	[Fact]
	public void WorkshopChunkPack_IsListedWithTheDownloadedChunkPacks()
	{
		// A subscribed item: the Steam stand-in's Workshop folder holds what its author published.
		string item = Path.Combine(Application.persistentDataPath, "workshop", "7");
		Directory.CreateDirectory(item);
		using (FileStream file = File.Create(Path.Combine(item, "Downtown.dat")))
		{
			new BinaryFormatter().Serialize(file, new ChunkPackData { chunkPackName = "Downtown" });
		}

		Steps("click StartNewGame", "frames 1", "click CustomContentMenuButton", "frames 1", "click LoadChunkPackButton", "frames 1");

		MenuButtonHelper row = Assert.Single(this.gc.menuGUI.chunkPackHelpers);
		Assert.True(row.downloadMode);
		Assert.Contains(Host.ScreenLines(), line => line.EndsWith("ChunkPackListing0/Text: Downtown"));
	}
}
