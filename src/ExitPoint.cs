using UnityEngine;

/// <summary>
/// Where a floor is left (the exit elevator): a player who walks into it finishes the floor, and
/// an NPC sent to it leaves. Employees that leave with a player walk out here.
/// </summary>
public class ExitPoint : MonoBehaviour
{
	public GameController gc;

	public Transform tr;

	private void Awake()
	{
		gc = GameController.gameController;
		tr = transform;
		// The exit's area: a player who walks into it leaves the floor.
		if (GetComponent<Collider2D>() == null)
		{
			CircleCollider2D exitArea = gameObject.AddComponent<CircleCollider2D>();
			exitArea.isTrigger = true;
			exitArea.radius = 0.32f;
		}
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (!other.CompareTag("Agent"))
		{
			return;
		}
		Agent agent = other.GetComponent<Agent>();
		if (agent != null && agent.isPlayer > 0 && agent.localPlayer)
		{
			PlayerExit(agent);
		}
		else if (agent != null && agent.isPlayer == 0 && gc.serverPlayer && agent.defaultGoalCode == Agent.goalType.WalkToExit && !agent.reachedExit)
		{
			// An NPC sent out of town (asked or threatened) leaves the floor here.
			agent.ExitLevelNPC();
		}
	}

	/// <summary>
	/// A living player reached the exit and leaves the floor: it vanishes from the playfield
	/// (finished, not dead: fakeDead) and its time stops; online the host records it
	/// (ObjectMult.FinishLevel) and the other machines hide it. The player's stats screen follows,
	/// at once online, and offline once no player is still on the floor (the others finished, dead
	/// or ghosts). On the last floor the ending plays instead.
	/// </summary>
	public void PlayerExit(Agent agent)
	{
		if (!gc.loadComplete || agent.dead || agent.ghost || agent.finishedLevel || agent.finishedLevelImmediate)
		{
			return;
		}
		if (gc.levelType == "Normal" && gc.levelTheme == 5 && gc.serverPlayer)
		{
			// The last floor: clearing it ends the run with the ending at the podium (game state 4).
			if (!gc.finishedLevel)
			{
				gc.finishedLevel = true;
				agent.objectMult.StartCoroutine(agent.objectMult.RetrieveGameState2(4));
			}
			return;
		}
		gc.spawnerMain.SpawnParticleEffect("Spawn", agent.tr.position, 0f);
		gc.audioHandler.Play(agent, "Spawn");
		agent.statusEffects.Disappear();
		agent.fakeDead = true;
		agent.stopTime = true;
		if (gc.multiplayerMode)
		{
			agent.objectMult.FinishLevel();
			agent.objectMult.DisappearEndOfLevel();
			StartCoroutine(agent.mainGUI.ShowStatsScreenDelayed());
			return;
		}
		agent.finishedLevel = true;
		agent.finishedLevelImmediate = true;
		for (int i = 0; i < gc.playerAgentList.Count; i++)
		{
			Agent player = gc.playerAgentList[i];
			if (!player.finishedLevel && !player.ghost && (!player.dead || player.resurrect))
			{
				return;
			}
		}
		gc.finishedLevel = true;
		for (int i = 0; i < gc.playerAgentList.Count; i++)
		{
			Agent player = gc.playerAgentList[i];
			player.finishedLevel = true;
			player.stopTime = true;
			StartCoroutine(player.mainGUI.ShowStatsScreenDelayed());
		}
	}

	private void OnEnable()
	{
		if (gc == null)
		{
			gc = GameController.gameController;
		}
		if (gc != null)
		{
			gc.exitPoint = this;
		}
	}

	/// <summary>
	/// A follower that leaves the floor with its player (already hidden by Disappear) is put at
	/// the exit, where the players also end up.
	/// </summary>
	public void EmployeesExit(Agent agent)
	{
		if (agent == null)
		{
			return;
		}
		agent.tr.position = new Vector3(tr.position.x, tr.position.y, agent.tr.position.z);
	}
}
