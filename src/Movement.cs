using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Turning, knockback, physics material and line-of-sight checks of a moving playfield object
/// (agents and items; the melee container carries one for its own turning). Angles follow the
/// math convention used by the rest of the game: the facing is the transform's right (+x), so
/// 0 is E, 90 is N, 180 is W and 270 is S.
/// </summary>
public class Movement : MonoBehaviour
{
	public GameController gc;
	public Agent agent;
	public PlayfieldObject playfieldObject;
	public Transform tr;
	public Rigidbody2D rb;

	public PhysicsMaterial2D normalPhysics;
	public PhysicsMaterial2D icePhysics;
	public PhysicsMaterial2D bouncyLightPhysics;
	public string curPhysicsType = "Normal";
	private float normalDrag;

	// Counts down while an agent is dizzy; the dizzy status effect sets it.
	public float dizzyCountdown;

	// A charge runs this long at chargeSpeed unless it hits something first.
	public float chargeSpeed = 10f;
	public float chargeTime = 0.6f;
	private float chargeTimer;

	// Items slide to a stop by this much speed per second (less on ice).
	public float itemFriction = 6f;

	private void Awake()
	{
		this.gc = GameController.gameController;
		this.tr = base.transform;
		this.rb = base.GetComponent<Rigidbody2D>();
		this.playfieldObject = base.GetComponent<PlayfieldObject>();
		this.agent = this.playfieldObject as Agent;
		if (this.agent == null)
		{
			// The melee container turns for its agent; it has no body of its own.
			this.agent = base.GetComponentInParent<Agent>();
			if (this.agent != null && this.playfieldObject == null)
			{
				this.playfieldObject = this.agent;
			}
		}
		if (this.normalPhysics == null)
		{
			this.normalPhysics = new PhysicsMaterial2D("Normal");
			this.normalPhysics.friction = 0.4f;
		}
		if (this.icePhysics == null)
		{
			this.icePhysics = new PhysicsMaterial2D("Ice");
			this.icePhysics.friction = 0f;
		}
		if (this.bouncyLightPhysics == null)
		{
			this.bouncyLightPhysics = new PhysicsMaterial2D("BouncyLight");
			this.bouncyLightPhysics.friction = 0f;
			this.bouncyLightPhysics.bounciness = 0.8f;
		}
		if (this.rb != null)
		{
			this.normalDrag = this.rb.drag;
		}
	}

	/// <summary>
	/// "Ice" makes the body slide (no friction, little drag); "Normal" puts the usual material
	/// back. The type is remembered so status effects can restore it.
	/// </summary>
	public void SetPhysics(string physicsType)
	{
		this.curPhysicsType = physicsType;
		Collider2D myCollider = (this.agent != null && this.agent.tr == this.tr) ? this.agent.agentCollider : base.GetComponent<Collider2D>();
		if (physicsType == "Ice")
		{
			if (myCollider != null)
			{
				myCollider.sharedMaterial = this.icePhysics;
			}
			if (this.rb != null)
			{
				this.rb.drag = 0.5f;
			}
		}
		else
		{
			if (myCollider != null)
			{
				myCollider.sharedMaterial = this.normalPhysics;
			}
			if (this.rb != null)
			{
				this.rb.drag = this.normalDrag;
			}
		}
	}

	/// <summary>
	/// Walks the body at velocity: a push whose top speed under the body's drag is that velocity,
	/// so what else pushes the body (a conveyor belt, a knockback) still moves it, and on ice
	/// (little drag) it takes a while to get going and to stop.
	/// </summary>
	public void Walk(Vector2 velocity)
	{
		this.rb.AddForce(velocity * (this.rb.drag * this.rb.mass));
	}

	/// <summary>
	/// The angle brought into 0 to 360.
	/// </summary>
	private static float Wrap360(float angle)
	{
		angle %= 360f;
		return (angle < 0f) ? angle + 360f : angle;
	}

	private static float AngleTo(Vector2 from, Vector2 to)
	{
		Vector2 dir = to - from;
		return Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
	}

	private void SetBodyAngle(float angle)
	{
		this.tr.rotation = Quaternion.Euler(0f, 0f, angle);
		if (this.rb != null)
		{
			this.rb.rotation = angle;
		}
	}

	/// <summary>
	/// Turns the body (transform and rigidbody) to face the object.
	/// </summary>
	public void RotateToObject(GameObject myObject)
	{
		if (myObject == null)
		{
			return;
		}
		this.SetBodyAngle(AngleTo(this.tr.position, myObject.transform.position));
	}

	public void RotateToObject(PlayfieldObject myObject)
	{
		if (myObject == null)
		{
			return;
		}
		this.RotateToObject(myObject.gameObject);
	}

	/// <summary>
	/// Turns only this transform (the melee container) to face the object; the body keeps its
	/// facing.
	/// </summary>
	public void RotateToObjectTr(GameObject myObject)
	{
		if (myObject == null)
		{
			return;
		}
		this.tr.rotation = Quaternion.Euler(0f, 0f, AngleTo(this.tr.position, myObject.transform.position));
	}

	private Vector2 MouseWorldPosition(Camera myCamera)
	{
		if (myCamera == null)
		{
			myCamera = Camera.main;
		}
		if (myCamera == null)
		{
			return (Vector2)this.tr.position + (Vector2)this.tr.right;
		}
		Vector3 mousePos = Input.mousePosition;
		mousePos.z = -myCamera.transform.position.z;
		return myCamera.ScreenToWorldPoint(mousePos);
	}

	/// <summary>
	/// Turns the body to face the mouse pointer seen through the player's camera.
	/// </summary>
	public void RotateToMouseOffset(Camera myCamera)
	{
		this.SetBodyAngle(AngleTo(this.tr.position, this.MouseWorldPosition(myCamera)));
	}

	/// <summary>
	/// Turns only this transform (the melee container) to face the mouse pointer.
	/// </summary>
	public void RotateToMouseTrOffset(Camera myCamera)
	{
		this.tr.rotation = Quaternion.Euler(0f, 0f, AngleTo(this.tr.position, this.MouseWorldPosition(myCamera)));
	}

	public void RotateToAngleTransform(float angle)
	{
		this.SetBodyAngle(angle);
	}

	/// <summary>
	/// Distance from the object to the mouse pointer (how far a keyboard player throws).
	/// </summary>
	public float GetDistanceMouse(GameObject myObject, Camera myCamera)
	{
		Vector2 from = (myObject != null) ? (Vector2)myObject.transform.position : (Vector2)this.tr.position;
		return Vector2.Distance(from, this.MouseWorldPosition(myCamera));
	}

	/// <summary>
	/// The nearest of the eight directions for a z angle: "E" at 0, "N" at 90, "W" at 180, "S"
	/// at 270.
	/// </summary>
	public string FindAngle8Dir(float angle)
	{
		angle = Movement.Wrap360(angle);
		int sector = Mathf.RoundToInt(angle / 45f) % 8;
		switch (sector)
		{
			case 0:
				return "E";
			case 1:
				return "NE";
			case 2:
				return "N";
			case 3:
				return "NW";
			case 4:
				return "W";
			case 5:
				return "SW";
			case 6:
				return "S";
			default:
				return "SE";
		}
	}

	/// <summary>
	/// The direction for a synced facing byte: 1-8 clockwise from N (see Agent.SetImageAngle).
	/// </summary>
	public string FindAngleFromByte(int angleByte)
	{
		switch (angleByte)
		{
			case 1:
				return "N";
			case 2:
				return "NE";
			case 3:
				return "E";
			case 4:
				return "SE";
			case 5:
				return "S";
			case 6:
				return "SW";
			case 7:
				return "W";
			case 8:
				return "NW";
			default:
				return (this.agent != null) ? this.agent.playerDir : "S";
		}
	}

	/// <summary>
	/// The body rotation (z degrees) for a synced facing byte: 1-8 clockwise from N. 0 keeps the
	/// current rotation.
	/// </summary>
	public float FindRotationFromByte(int angleByte)
	{
		if (angleByte < 1 || angleByte > 8)
		{
			return (this.rb != null) ? this.rb.rotation : this.tr.eulerAngles.z;
		}
		return Movement.Wrap360(90f - (float)(angleByte - 1) * 45f);
	}

	// Line of sight ----------------------------------------------------------------------------

	private float LOSCone()
	{
		return (this.agent != null && this.agent.LOSCone > 0f) ? this.agent.LOSCone : 96f;
	}

	/// <summary>
	/// Whether a straight line from this object to the target is free: walls always block, and
	/// objects that block the view block when objectsBlock is set. Colliders of this object and
	/// of the target itself are ignored.
	/// </summary>
	private bool LineClear(Vector2 from, Vector2 to, GameObject target, bool objectsBlock, bool wallsBlock)
	{
		RaycastHit2D[] hits = Physics2D.LinecastAll(from, to, Physics2D.AllLayers);
		Transform targetTr = (target != null) ? target.transform : null;
		for (int i = 0; i < hits.Length; i++)
		{
			Collider2D hitCollider = hits[i].collider;
			if (hitCollider == null || hitCollider.isTrigger)
			{
				continue;
			}
			Transform hitTr = hitCollider.transform;
			if (hitTr.IsChildOf(this.tr) || (this.agent != null && hitTr.IsChildOf(this.agent.tr)) || (targetTr != null && (hitTr.IsChildOf(targetTr) || targetTr.IsChildOf(hitTr))))
			{
				continue;
			}
			if (wallsBlock && hitCollider.CompareTag("Wall"))
			{
				return false;
			}
			if (objectsBlock && hitCollider.CompareTag("ObjectReal"))
			{
				ObjectReal objectReal = hitCollider.GetComponentInParent<ObjectReal>();
				if (objectReal == null || (objectReal.blocksView && !objectReal.destroyed))
				{
					return false;
				}
			}
		}
		return true;
	}

	private bool InCone(Vector2 targetPos, float coneAngle)
	{
		Vector2 dir = targetPos - (Vector2)this.tr.position;
		if (dir.magnitude < 0.01f)
		{
			return true;
		}
		return Vector2.Angle(dir, this.tr.right) < coneAngle * 0.5f;
	}

	private static bool Visible(PlayfieldObject otherObject)
	{
		return otherObject != null && otherObject.gameObject.activeInHierarchy;
	}

	/// <summary>
	/// Sees the agent: it is inside this agent's view cone (LOSCone) and nothing solid is in the
	/// way. Distance is left to the callers.
	/// </summary>
	public bool HasLOSAgent(Agent otherAgent)
	{
		if (!Visible(otherAgent) || otherAgent == this.agent)
		{
			return false;
		}
		return this.InCone(otherAgent.tr.position, this.LOSCone()) && this.LineClear(this.tr.position, otherAgent.tr.position, otherAgent.go, true, true);
	}

	/// <summary>
	/// Sees the agent whichever way this one faces: only walls and view-blocking objects count.
	/// </summary>
	public bool HasLOSAgent360(Agent otherAgent)
	{
		if (!Visible(otherAgent) || otherAgent == this.agent)
		{
			return false;
		}
		return this.LineClear(this.tr.position, otherAgent.tr.position, otherAgent.go, true, true);
	}

	public bool HasLOSObject360(PlayfieldObject otherObject)
	{
		if (!Visible(otherObject))
		{
			return false;
		}
		return this.LineClear(this.tr.position, otherObject.tr.position, otherObject.gameObject, true, true);
	}

	/// <summary>
	/// losType "360" ignores the facing, any other type needs the target in the view cone.
	/// objectsBlock lets view-blocking objects count, wallsBlock lets walls count.
	/// </summary>
	public bool HasLOSObject(PlayfieldObject otherObject, string losType, bool objectsBlock, bool wallsBlock)
	{
		if (!Visible(otherObject))
		{
			return false;
		}
		if (losType != "360" && !this.InCone(otherObject.tr.position, this.LOSCone()))
		{
			return false;
		}
		return this.LineClear(this.tr.position, otherObject.tr.position, otherObject.gameObject, objectsBlock, wallsBlock);
	}

	/// <summary>
	/// Sees the object unless it is behind this agent (in the half turned away from the facing):
	/// sneaking up on someone works only from behind.
	/// </summary>
	public bool HasLOSObjectBehind(PlayfieldObject otherObject)
	{
		if (!Visible(otherObject))
		{
			return false;
		}
		return this.InCone(otherObject.tr.position, 180f) && this.LineClear(this.tr.position, otherObject.tr.position, otherObject.gameObject, true, true);
	}

	/// <summary>
	/// Sees the object inside the view cone.
	/// </summary>
	public bool HasLOSObjectNormal(PlayfieldObject otherObject)
	{
		return this.HasLOSObject(otherObject, "Normal", true, true);
	}

	/// <summary>
	/// Can reach the object with a hand: only walls are in the way.
	/// </summary>
	public bool HasLOSObjectInteract(GameObject otherObject)
	{
		if (otherObject == null || !otherObject.activeInHierarchy)
		{
			return false;
		}
		return this.LineClear(this.tr.position, otherObject.transform.position, otherObject, false, true);
	}

	/// <summary>
	/// Whether the other agent is close enough to this one to be looking at it at all: inside
	/// the area this agent's sight range covers.
	/// </summary>
	public bool InVisionBounds(Agent otherAgent)
	{
		if (otherAgent == null || otherAgent == this.agent)
		{
			return false;
		}
		float range = (this.agent != null && this.agent.LOSRange > 0f) ? this.agent.LOSRange : 13.44f;
		Vector2 dist = (Vector2)otherAgent.tr.position - (Vector2)this.tr.position;
		return Mathf.Abs(dist.x) <= range && Mathf.Abs(dist.y) <= range;
	}

	/// <summary>
	/// The agent to aim at (gamepad auto-aim): the nearest living agent in front (within 30
	/// degrees of the facing) that can be seen, within melee reach when no bullet is fired and
	/// within sight range for a bullet. onlyHostile keeps to agents hostile to this one.
	/// </summary>
	public PlayfieldObject FindAimTarget(bool onlyHostile, bulletStatus bulletType)
	{
		if (this.agent == null || this.gc == null)
		{
			return null;
		}
		float range = (bulletType == bulletStatus.None) ? 5f : this.agent.LOSRange;
		PlayfieldObject best = null;
		float bestDist = range;
		for (int i = 0; i < this.gc.agentList.Count; i++)
		{
			Agent otherAgent = this.gc.agentList[i];
			if (otherAgent == this.agent || otherAgent.dead || otherAgent.ghost || otherAgent.invisible || otherAgent.objectAgent || !otherAgent.go.activeSelf)
			{
				continue;
			}
			float dist = Vector2.Distance(this.agent.tr.position, otherAgent.tr.position);
			if (dist >= bestDist)
			{
				continue;
			}
			if (onlyHostile && this.agent.relationships.GetRelCode(otherAgent) != relStatus.Hostile)
			{
				continue;
			}
			Vector2 dir = (Vector2)otherAgent.tr.position - (Vector2)this.agent.tr.position;
			if (Vector2.Angle(dir, this.agent.tr.right) > 30f)
			{
				continue;
			}
			if (!this.agent.movement.HasLOSAgent360(otherAgent))
			{
				continue;
			}
			best = otherAgent;
			bestDist = dist;
		}
		return best;
	}

	// Charging and knockback -------------------------------------------------------------------

	/// <summary>
	/// Launches the Charge special ability: the agent rushes along its facing until it hits
	/// something or the charge time is over.
	/// </summary>
	public void StartChargingForward()
	{
		if (this.agent == null)
		{
			return;
		}
		this.agent.chargingForward = true;
		this.chargeTimer = this.chargeTime;
	}

	public void StopChargingForward()
	{
		if (this.agent == null)
		{
			return;
		}
		if (this.agent.chargingForward && this.rb != null)
		{
			this.rb.velocity = Vector2.zero;
		}
		this.agent.chargingForward = false;
		this.chargeTimer = 0f;
		if (this.agent.rb != null)
		{
			this.agent.rb.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
		}
	}

	private void FixedUpdate()
	{
		if (this.agent == null || this.rb == null || this.agent.tr != this.tr || !this.agent.chargingForward)
		{
			return;
		}
		if (this.agent.dead || this.agent.KnockedOut())
		{
			this.StopChargingForward();
			return;
		}
		this.rb.velocity = (Vector2)this.tr.right * this.chargeSpeed;
		this.chargeTimer -= Time.fixedDeltaTime;
		if (this.chargeTimer <= 0f)
		{
			this.StopChargingForward();
		}
	}

	/// <summary>
	/// A charging agent that runs into something: another agent takes the hit, a wall or solid
	/// object stops the charge.
	/// </summary>
	private void OnCollisionEnter2D(Collision2D collision)
	{
		if (this.agent == null || this.agent.tr != this.tr || !this.agent.chargingForward || collision.collider == null)
		{
			return;
		}
		Agent otherAgent = collision.collider.GetComponentInParent<Agent>();
		if (otherAgent != null && otherAgent != this.agent)
		{
			if (!otherAgent.dead && this.agent.agentHitboxScript != null)
			{
				this.agent.agentHitboxScript.HitAgent(collision.collider.gameObject, false);
			}
			return;
		}
		if (collision.collider.CompareTag("Wall") || collision.collider.CompareTag("ObjectReal"))
		{
			this.gc.audioHandler.Play(this.agent, "ChargeIntoSolidWall");
			this.StopChargingForward();
		}
	}

	/// <summary>
	/// Pushes this body away from the knocking object with the given strength (a force, so a
	/// light body flies farther).
	/// </summary>
	public void KnockBack(GameObject knockerObject, float knockStrength, PlayfieldObject knockerPlayfieldObject)
	{
		if (knockerObject == null)
		{
			return;
		}
		Vector2 dir = (Vector2)this.tr.position - (Vector2)knockerObject.transform.position;
		if (dir.magnitude < 0.01f)
		{
			dir = (knockerPlayfieldObject != null) ? (Vector2)knockerPlayfieldObject.tr.right : Vector2.up;
		}
		this.KnockbackSpecificVelocity(dir, knockStrength, knockerPlayfieldObject);
	}

	/// <summary>
	/// Pushes the body along the given direction with the given strength; the body's own
	/// movement pauses for a moment so the push is felt.
	/// </summary>
	public void KnockbackSpecificVelocity(Vector2 knockVelocity, float knockStrength, PlayfieldObject knockerObject)
	{
		if (this.rb == null || knockStrength == 0f)
		{
			return;
		}
		Vector2 dir = knockVelocity;
		if (dir.magnitude < 0.01f)
		{
			return;
		}
		dir.Normalize();
		if (this.agent != null && this.agent.tr == this.tr)
		{
			if (this.agent.chargingForward)
			{
				this.StopChargingForward();
			}
			this.agent.recentlyKnockedBack = 0.3f;
			this.agent.justKnocked = 0.3f;
		}
		if (this.rb.isKinematic)
		{
			return;
		}
		this.rb.AddForce(dir * knockStrength);
	}

	/// <summary>
	/// Stops an agent's walk along its path where it stands.
	/// </summary>
	public void PathStop()
	{
		if (this.agent != null)
		{
			if (this.agent.pathfindingAI != null)
			{
				this.agent.pathfindingAI.Stop();
			}
			this.agent.pathing = 0;
			this.agent.walking = false;
		}
		if (this.rb != null && (this.agent == null || !this.agent.chargingForward))
		{
			this.rb.velocity = Vector2.zero;
		}
	}

	/// <summary>
	/// End of frame for a moving item: it slides to a stop (slower on ice) and its position is
	/// recorded.
	/// </summary>
	public void LateUpdateMovement()
	{
		if (this.playfieldObject != null)
		{
			this.playfieldObject.curPosition = this.tr.position;
		}
		if (this.rb == null || this.rb.isKinematic)
		{
			return;
		}
		Vector2 velocity = this.rb.velocity;
		// An item a belt is carrying (overHole, as in Item.UpdateItem) slides without friction.
		if (velocity == Vector2.zero || (this.playfieldObject != null && this.playfieldObject.isItem && ((Item)this.playfieldObject).overHole))
		{
			return;
		}
		float friction = (this.curPhysicsType == "Ice") ? this.itemFriction * 0.1f : this.itemFriction;
		float speed = velocity.magnitude - friction * Time.deltaTime;
		this.rb.velocity = (speed > 0f) ? velocity.normalized * speed : Vector2.zero;
	}
}
