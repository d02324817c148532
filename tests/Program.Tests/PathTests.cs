using UnityEngine;
using Xunit;

/// <summary>
/// NPCs walking where their goals send them (PathfindingAI on the A* Seeker), on a fixed floor.
/// </summary>
public class PathTests : GameTest
{
	public PathTests() : base(seedNum: 4242)
	{
	}

	[Fact]
	public void Walking_NpcPushedPastAWallGoesRoundItBackToItsSpot_FacingWhereItWalks()
	{
		Agent player = StartQuickGame();
		// A wall of seven tiles two tiles east of the player; the NPC stands just past it.
		for (int y = -2; y <= 4; y++)
		{
			TileData wall = this.gc.tileInfo.GetTileData(player.tr.position + new Vector3(1.28f, y * 0.64f, 0f));
			wall.wallMaterial = wallMaterialType.Normal;
			this.gc.tileInfo.BuildWallObject(wall, null, false);
		}
		this.gc.tileInfo.DirtyWalls();
		Agent npc = SpawnNear("SlumDweller", 1.92f);
		Steps("frames 120");

		// Pushed to the other side of the wall, it walks back round the wall's end.
		npc.tr.position += new Vector3(-1.28f, 0f, 0f);
		for (int frame = 0; frame < 300; frame++)
		{
			Steps("frames 1");
			Assert.Equal(wallMaterialType.None, this.gc.tileInfo.GetTileData(npc.tr.position).wallMaterial);
			if (frame == 20)
			{
				Vector2 velocity = npc.rb.velocity;
				Assert.NotEqual(Vector2.zero, velocity);
				// Facing (its right, where the sight cone looks) is the way it walks.
				Assert.InRange(Vector2.Angle(npc.tr.right, velocity), 0f, 20f);
			}
		}
		Assert.True(Vector2.Distance(npc.tr.position, npc.startingPosition) <= 0.64f);
	}

	[Fact]
	public void SetTraversable_WalkingToPlayerFirstTimeWidensTheTagsForEightSecondsOnly()
	{
		StartQuickGame();
		Agent npc = SpawnNear("SlumDweller", 1.92f);
		npc.SetTraversable(npc.curTraversable);
		int usual = npc.pathSeeker.traversableTags;

		npc.StartCoroutine(npc.SetWalkingToPlayerFirstTime());
		npc.SetTraversable(npc.curTraversable);
		Assert.NotEqual(usual, npc.pathSeeker.traversableTags);
		Steps("frames 500");
		Assert.Equal(usual, npc.pathSeeker.traversableTags);
	}
}
