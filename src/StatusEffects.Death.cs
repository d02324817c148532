using UnityEngine;

/// <summary>
/// What follows a death besides SetupDeath's own work: the killer's credit (the floor's kill
/// stats and the experience), the clock of how long the body has been dead, and a co-op
/// player's return as a ghost.
/// </summary>
public partial class StatusEffects : MonoBehaviour
{
	/// <summary>
	/// Run by ChangeHealth once the agent has died (after SetupDeath).
	/// </summary>
	private void AfterDeath()
	{
		this.agent.deadTime = 0f;
		this.agent.deadFiveSeconds = false;
		this.CreditKill();
		this.StartGhostRespawn();
	}

	/// <summary>
	/// The player who dealt the last hit (justHitByAgent2; an agent under a player's mind control
	/// hits for that player, and a death that clears it, like ooze, counts for Nature) counts the
	/// body in the floor's stats and gains the experience for it: a knockout or a kill, less for
	/// an innocent, more for a rival player in a versus game. The host decides; a remote killer
	/// gets its share through SkillPoints' and Stats' own messages.
	/// </summary>
	private void CreditKill()
	{
		Agent killer = this.agent.justHitByAgent2;
		if (killer != null && killer.isPlayer == 0 && killer.oma.mindControlled && killer.mindControlAgent != null)
		{
			killer = killer.mindControlAgent;
		}
		if (!this.gc.serverPlayer || killer == null || killer == this.agent || killer.isPlayer == 0 || this.agent.arrested)
		{
			return;
		}
		bool rival = this.agent.isPlayer > 0;
		if (rival && !this.gc.pvp)
		{
			return;
		}
		bool innocent = !rival && this.IsInnocent(killer);
		string suffix = rival ? "Rival" : (innocent ? "Innocent" : "");
		if (this.agent.KnockedOut())
		{
			this.gc.stats.AddToStat(killer, "KnockedOut", 1);
			killer.skillPoints.AddPoints("KnockOutPoints" + suffix);
			return;
		}
		this.gc.stats.AddToStat(killer, "Killed", 1);
		if (innocent)
		{
			this.gc.stats.AddToStat(killer, "InnocentsKilled", 1);
		}
		killer.skillPoints.AddPoints("KillPoints" + suffix);
	}

	/// <summary>
	/// A player who really dies while another plays on (co-op, four players, online) comes back
	/// as a ghost two seconds later (WaitForGhostRespawn); RespawnAsGhost decides whether it may.
	/// </summary>
	private void StartGhostRespawn()
	{
		if (this.agent.isPlayer == 0 || !this.agent.localPlayer || this.agent.resurrect || this.agent.KnockedOut() || this.agent.fakeDead)
		{
			return;
		}
		if (!this.gc.coopMode && !this.gc.multiplayerMode && !(this.gc.fourPlayerMode && !this.gc.arcadeMode))
		{
			return;
		}
		base.StartCoroutine(this.WaitForGhostRespawn());
	}

	/// <summary>
	/// Every frame: a dead body counts its time dead; after five seconds its death has played out
	/// and, with its brain off, it leaves the physics list.
	/// </summary>
	private void UpdateDeadTime()
	{
		if (!this.agent.dead)
		{
			return;
		}
		this.agent.deadTime += Time.deltaTime;
		if (this.agent.deadTime >= 5f && !this.agent.deadFiveSeconds)
		{
			this.agent.deadFiveSeconds = true;
			if (!this.agent.brain.active)
			{
				this.gc.agentFixedUpdateList.Remove(this.agent);
			}
		}
	}
}
