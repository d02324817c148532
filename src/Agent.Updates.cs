using System.Collections;
using System.Collections.Generic;
using Rewired;
using UnityEngine;
using UnityEngine.Networking;

public partial class Agent : PlayfieldObject
{
	/// <summary>
	/// Physics step for agents whose brain is on (and the recently dead): the position used by
	/// everyone else follows the body, a dead body slides to a stop, and a living local player
	/// walks where its move input points.
	/// </summary>
	public void AgentFixedUpdate()
	{
		this.curPosition = this.tr.position;
		if (this.dead && this.rb != null && this.rb.velocity != Vector2.zero)
		{
			this.rb.velocity = this.rb.velocity * 0.8f;
			if (this.rb.velocity.magnitude < 0.05f)
			{
				this.rb.velocity = Vector2.zero;
			}
		}
		if (this.isPlayer > 0 && this.localPlayer && !this.dead)
		{
			this.PlayerMoveInput();
		}
	}

	/// <summary>
	/// The local player's move axes (Rewired "MoveHorizontal"/"MoveVertical") walk the body at its
	/// current speed (Movement.Walk), as PathfindingAI does for NPCs. While the player may not
	/// move (frozen, enraged, in a hole, rooted by a swing, gameplay buttons blocked, a menu up)
	/// it slows to a stop; a charge, a knockback or a mind controller moves the body instead.
	/// </summary>
	private void PlayerMoveInput()
	{
		PlayerControl playerControl = this.gc.playerControl;
		int slot = this.isPlayer - 1;
		if (this.rb == null || playerControl == null || slot > 3 || this.chargingForward || this.recentlyKnockedBack > 0f || this.oma.mindControlled)
		{
			return;
		}
		Vector2 move = Vector2.zero;
		Player player = playerControl.rewiredPlayer[slot];
		bool cantMove = this.frozen || this.outOfControl || this.FellInHole() || !this.melee.canMove || playerControl.cantPressButtons || playerControl.cantPressGameplayButtonsP[slot] > 0 || playerControl.cantPressGameplayButtonsPB[slot] > 0 || (this.gc.menuGUI != null && this.gc.menuGUI.onMenu);
		if (player != null && !cantMove)
		{
			move = new Vector2(player.GetAxis("MoveHorizontal"), player.GetAxis("MoveVertical"));
			if (move.magnitude > 1f)
			{
				move.Normalize();
			}
		}
		float speed = this.GetCurSpeed() * 0.1f;
		this.movement.Walk(move * speed);
		this.walking = move != Vector2.zero && speed > 0f;
	}

	/// <summary>
	/// End of frame for an agent: the cached position and tile, ice and water under it, the last
	/// safe land spot, its facing and its light.
	/// </summary>
	public void AgentLateUpdate()
	{
		this.curPosLateUpdate = this.tr.position;
		this.curPosition = this.curPosLateUpdate;
		this.curPosX = this.curPosLateUpdate.x;
		this.curPosY = this.curPosLateUpdate.y;
		if (this.gc.tileInfo == null)
		{
			return;
		}
		this.curTileData = this.gc.tileInfo.GetTileDataAndNearWater(this, this.curPosLateUpdate);
		if (this.curTileData == null)
		{
			return;
		}
		if (!this.objectAgent)
		{
			if (this.curTileData.ice && !this.ghost && !this.onIce)
			{
				this.onIce = true;
				this.movement.SetPhysics("Ice");
			}
			else if ((!this.curTileData.ice || this.ghost) && this.onIce)
			{
				this.onIce = false;
				this.movement.SetPhysics("Normal");
			}
			bool inWater = this.curTileData.water && !this.ghost && !this.jumped && !this.FellInHole();
			if (inWater && !this.underWater)
			{
				this.underWater = true;
				this.agentHitboxScript.EnterWater();
			}
			else if (!inWater && this.underWater)
			{
				this.underWater = false;
				this.agentHitboxScript.ExitWater();
			}
			if (!this.curTileData.water && !this.curTileData.hole && !this.FellInHole() && !this.dead)
			{
				this.mostRecentLandPos2 = this.tr.position;
			}
			if (!this.dead)
			{
				this.SetImageAngle();
			}
		}
		if (this.hasLight && this.lightReal != null)
		{
			this.SetLightBrightness(this.dead);
		}
	}

	/// <summary>
	/// Streaming world: an NPC that wandered into another chunk now belongs to that chunk, so it
	/// is kept or unloaded with it.
	/// </summary>
	public void StreamingWanderUpdate()
	{
		if (this.dead || this.curTileData == null || this.curTileData.chunkID == 0 || this.curTileData.chunkID == this.startingChunkWander)
		{
			return;
		}
		this.startingChunkWander = this.curTileData.chunkID;
		this.startingChunkWanderReal = null;
		List<Chunk> chunksLoaded = this.gc.streamingWorldController.chunksLoaded;
		for (int i = 0; i < chunksLoaded.Count; i++)
		{
			if (chunksLoaded[i].chunkID == this.startingChunkWander)
			{
				this.startingChunkWanderReal = chunksLoaded[i];
				break;
			}
		}
	}

	/// <summary>
	/// Damage gathered during the frame (several pellets of one shot) is applied once, at its end.
	/// </summary>
	public void TickEndDamage()
	{
		int damage = this.tickEndDamage;
		this.tickEndDamage = 0;
		if (damage <= 0)
		{
			return;
		}
		if (this.gc.multiplayerMode && !this.gc.serverPlayer && !this.tickEndDamageFromClient)
		{
			return;
		}
		this.TickEndAftermath(this, damage, this.lastHitByAgent, null, this.tr.rotation);
		this.tickEndDamageFromClient = false;
	}

	/// <summary>
	/// Applies the frame's gathered damage to hitAgent, credits the attacker and pushes the body
	/// along knockAngle.
	/// </summary>
	public void TickEndAftermath(Agent hitAgent, int damage, Agent attacker, Bullet bullet, Quaternion knockAngle)
	{
		if (hitAgent == null || damage <= 0)
		{
			return;
		}
		if (attacker != null)
		{
			hitAgent.lastHitByAgent = attacker;
			hitAgent.justHitByAgent2 = attacker;
			hitAgent.deathKiller = attacker.agentName;
		}
		hitAgent.deathMethod = "Bullet";
		hitAgent.statusEffects.ChangeHealth((float)(-damage));
		if (!hitAgent.dead && hitAgent.movement != null)
		{
			Vector2 knockDir = knockAngle * new Vector3(0f, 1f, 0f);
			hitAgent.movement.KnockbackSpecificVelocity(knockDir, damage * 10, attacker);
		}
		if (attacker != null && hitAgent.isPlayer == 0 && !hitAgent.dead && attacker != hitAgent)
		{
			hitAgent.relationships.AddRelHate(attacker, 5);
		}
	}

	/// <summary>
	/// Something that is not a weapon hit the agent (a train, a hazard): it takes that object's
	/// damage, credited to whoever set it going.
	/// </summary>
	public void Damage(PlayfieldObject damagerObject)
	{
		if (this.dead || this.ghost || damagerObject == null)
		{
			return;
		}
		Agent sourceAgent = this.gc.spawnerMain.FindSourceAgent(damagerObject);
		if (sourceAgent != null && sourceAgent != this)
		{
			this.SetJustHitByAgent(sourceAgent);
			this.justHitByAgent2 = sourceAgent;
			this.lastHitByAgent = sourceAgent;
			this.deathKiller = sourceAgent.agentName;
		}
		else
		{
			this.deathKiller = "Nature";
		}
		this.deathMethod = damagerObject.objectName;
		int damage = 30;
		if (damagerObject.isObjectReal && damagerObject.playfieldObjectReal.hazardDamage > 0)
		{
			damage = damagerObject.playfieldObjectReal.hazardDamage;
		}
		if (damagerObject.objectName == "Train")
		{
			damage = 200;
		}
		this.statusEffects.ChangeHealth((float)(-damage));
	}

	/// <summary>
	/// Takes the agent out of the level: off every list, its health bar, danger zone and speech
	/// bubble gone, and the object destroyed (or handed back to the agent pool).
	/// </summary>
	public override void DestroyMe()
	{
		if (this.destroying)
		{
			return;
		}
		this.destroying = true;
		this.destroyed = true;
		if (this.brain != null && this.brain.active)
		{
			this.SetBrainActive(false);
		}
		this.gc.agentList.Remove(this);
		this.gc.agentListWithBackups.Remove(this);
		this.gc.activeBrainAgentList.Remove(this);
		this.gc.activeBrainAgentListIDs.Remove(this.agentID);
		this.gc.agentFixedUpdateList.Remove(this);
		this.gc.lastSawAgentList.Remove(this);
		this.gc.butlerBotList.Remove(this);
		this.gc.playfieldObjectDic.Remove(this.UID);
		if (this.agentHealthBar != null)
		{
			this.agentHealthBar.DestroyMe();
			this.agentHealthBar = null;
			this.agentHealthBarIsActive = false;
		}
		if (this.danger != null)
		{
			this.danger.DestroyMe(false);
			this.danger = null;
			this.hasDanger = false;
		}
		if (this.talkText != null)
		{
			this.talkText.DestroyMe();
			this.talkText = null;
		}
		if (this.gc.agentPools && this.isPlayer == 0 && !this.gc.multiplayerMode)
		{
			this.gc.poolsScene.ResetAgent(this);
		}
		else
		{
			Object.Destroy(this.go);
		}
	}
}
