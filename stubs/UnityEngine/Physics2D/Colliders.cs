// Stand-in for Unity's 2D physics components (Collider2D, BoxCollider2D, CircleCollider2D, Rigidbody2D,
// PhysicsMaterial2D, Collision2D, RaycastHit2D): plain shapes in world space (position + offset * scale;
// rotation only turns boxes by whole quarter turns, other angles use the rotated box's enclosing box).
namespace UnityEngine
{
	public partial class PhysicsMaterial2D : Object
	{
		public float friction { get; set; } = 0.4f;

		public float bounciness { get; set; }

		public PhysicsMaterial2D()
		{
		}

		public PhysicsMaterial2D(string name)
		{
			this.name = name;
		}
	}

	/// <summary>A collider's shape in world space: a box (centre and half size) or a circle (centre and radius).</summary>
	internal struct Shape2D
	{
		public bool circle;
		public Vector2 center;
		public Vector2 half;
		public float radius;

		public Vector2 Min => circle ? new Vector2(center.x - radius, center.y - radius) : new Vector2(center.x - half.x, center.y - half.y);

		public Vector2 Max => circle ? new Vector2(center.x + radius, center.y + radius) : new Vector2(center.x + half.x, center.y + half.y);

		/// <summary>Cosine and sine of the angle in degrees, made exact (0 or +-1) at whole quarter turns.</summary>
		public static void Turn(float degrees, out float cos, out float sin)
		{
			float radians = degrees * Mathf.Deg2Rad;
			cos = (float)System.Math.Cos(radians);
			sin = (float)System.Math.Sin(radians);
			float quarterTurns = degrees / 90f;
			if (Mathf.Abs(quarterTurns - Mathf.Round(quarterTurns)) < 0.0002f)
			{
				cos = Mathf.Round(cos);
				sin = Mathf.Round(sin);
			}
		}

		/// <summary>Half size of the upright box around a box of half size (hw, hh) turned by an angle of that cosine and sine.</summary>
		public static Vector2 TurnedHalf(float hw, float hh, float cos, float sin)
		{
			return new Vector2(Mathf.Abs(cos) * hw + Mathf.Abs(sin) * hh, Mathf.Abs(sin) * hw + Mathf.Abs(cos) * hh);
		}

		public bool Contains(Vector2 point)
		{
			if (circle)
			{
				float dx = point.x - center.x;
				float dy = point.y - center.y;
				return dx * dx + dy * dy <= radius * radius;
			}
			return Mathf.Abs(point.x - center.x) <= half.x && Mathf.Abs(point.y - center.y) <= half.y;
		}

		/// <summary>Whether two shapes overlap (shapes that only touch at an edge do not).</summary>
		public static bool Overlap(Shape2D a, Shape2D b)
		{
			if (a.circle && b.circle)
			{
				float dx = a.center.x - b.center.x;
				float dy = a.center.y - b.center.y;
				float r = a.radius + b.radius;
				return dx * dx + dy * dy < r * r;
			}
			if (!a.circle && !b.circle)
			{
				return Mathf.Abs(a.center.x - b.center.x) < a.half.x + b.half.x && Mathf.Abs(a.center.y - b.center.y) < a.half.y + b.half.y;
			}
			Shape2D box = a.circle ? b : a;
			Shape2D round = a.circle ? a : b;
			float nearX = Mathf.Clamp(round.center.x, box.center.x - box.half.x, box.center.x + box.half.x);
			float nearY = Mathf.Clamp(round.center.y, box.center.y - box.half.y, box.center.y + box.half.y);
			float ox = round.center.x - nearX;
			float oy = round.center.y - nearY;
			return ox * ox + oy * oy < round.radius * round.radius;
		}

		/// <summary>
		/// Where a ray from origin along the unit direction first meets the shape, within maxDistance.
		/// A ray starting inside meets it at distance 0.
		/// </summary>
		public bool Raycast(Vector2 origin, Vector2 direction, float maxDistance, out float distance, out Vector2 normal)
		{
			distance = 0f;
			normal = new Vector2(-direction.x, -direction.y);
			if (Contains(origin))
			{
				return true;
			}
			if (circle)
			{
				float mx = origin.x - center.x;
				float my = origin.y - center.y;
				float b = mx * direction.x + my * direction.y;
				float c = mx * mx + my * my - radius * radius;
				float disc = b * b - c;
				if (disc < 0f)
				{
					return false;
				}
				float t = -b - (float)System.Math.Sqrt(disc);
				if (t < 0f || t > maxDistance)
				{
					return false;
				}
				distance = t;
				Vector2 hit = new Vector2(origin.x + direction.x * t - center.x, origin.y + direction.y * t - center.y);
				normal = radius > 0f ? new Vector2(hit.x / radius, hit.y / radius) : normal;
				return true;
			}
			float tMin = 0f;
			float tMax = maxDistance;
			Vector2 n = Vector2.zero;
			for (int axis = 0; axis < 2; axis++)
			{
				float o = axis == 0 ? origin.x : origin.y;
				float d = axis == 0 ? direction.x : direction.y;
				float lo = axis == 0 ? center.x - half.x : center.y - half.y;
				float hi = axis == 0 ? center.x + half.x : center.y + half.y;
				if (Mathf.Abs(d) < 1e-8f)
				{
					if (o < lo || o > hi)
					{
						return false;
					}
					continue;
				}
				float t1 = (lo - o) / d;
				float t2 = (hi - o) / d;
				float sign = -1f;
				if (t1 > t2)
				{
					float swap = t1;
					t1 = t2;
					t2 = swap;
					sign = 1f;
				}
				if (t1 > tMin)
				{
					tMin = t1;
					n = axis == 0 ? new Vector2(sign, 0f) : new Vector2(0f, sign);
				}
				tMax = System.Math.Min(tMax, t2);
				if (tMin > tMax)
				{
					return false;
				}
			}
			distance = tMin;
			normal = n;
			return true;
		}
	}

	public partial class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }

		public Vector2 offset { get; set; }

		public PhysicsMaterial2D sharedMaterial { get; set; }

		/// <summary>The Rigidbody2D on this object or the nearest parent that has one.</summary>
		public Rigidbody2D attachedRigidbody => gameObject == null ? null : GetComponentInParent<Rigidbody2D>();

		/// <summary>The world-space box around the collider.</summary>
		public Bounds bounds
		{
			get
			{
				Shape2D shape = WorldShape();
				Vector2 min = shape.Min;
				Vector2 max = shape.Max;
				float z = transform == null ? 0f : transform.position.z;
				return new Bounds(new Vector3((min.x + max.x) * 0.5f, (min.y + max.y) * 0.5f, z), new Vector3(max.x - min.x, max.y - min.y, 0f));
			}
		}

		/// <summary>Whether the point lies in this collider (only while it takes part in physics).</summary>
		public bool OverlapPoint(Vector2 point) => InWorld() && WorldShape().Contains(point);

		/// <summary>Whether this collider currently has a contact (trigger or collision) with the other.</summary>
		public bool IsTouching(Collider2D other) => Physics2D.HasContact(this, other);

		/// <summary>Half size of the shape before scale and rotation; boxes override it.</summary>
		internal virtual Vector2 LocalHalfSize() => Vector2.zero;

		/// <summary>Radius before scale for circles; other shapes answer -1.</summary>
		internal virtual float LocalRadius() => -1f;

		/// <summary>Enabled, on an active object, not destroyed, and its body (if any) is simulated.</summary>
		internal bool InWorld()
		{
			if (!isActiveAndEnabled)
			{
				return false;
			}
			Rigidbody2D body = attachedRigidbody;
			return body == null || body.simulated;
		}

		internal Shape2D WorldShape()
		{
			Transform t = transform;
			Vector3 position = t == null ? Vector3.zero : t.position;
			Vector3 scale = t == null ? new Vector3(1f, 1f, 1f) : t.lossyScale;
			float angle = t == null ? 0f : t.eulerAngles.z;
			Shape2D.Turn(angle, out float cos, out float sin);
			float ox = offset.x * scale.x;
			float oy = offset.y * scale.y;
			Shape2D shape = new Shape2D
			{
				center = new Vector2(position.x + ox * cos - oy * sin, position.y + ox * sin + oy * cos)
			};
			float localRadius = LocalRadius();
			if (localRadius >= 0f)
			{
				shape.circle = true;
				shape.radius = localRadius * System.Math.Max(Mathf.Abs(scale.x), Mathf.Abs(scale.y));
				return shape;
			}
			Vector2 localHalf = LocalHalfSize();
			float hw = Mathf.Abs(localHalf.x * scale.x);
			float hh = Mathf.Abs(localHalf.y * scale.y);
			shape.half = Shape2D.TurnedHalf(hw, hh, cos, sin);
			return shape;
		}
	}

	public partial class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = new Vector2(1f, 1f);

		internal override Vector2 LocalHalfSize() => new Vector2(size.x * 0.5f, size.y * 0.5f);
	}

	public partial class CircleCollider2D : Collider2D
	{
		public float radius { get; set; } = 0.5f;

		internal override float LocalRadius() => radius;
	}

	public enum RigidbodyType2D
	{
		Dynamic = 0,
		Kinematic = 1,
		Static = 2
	}

	public enum ForceMode2D
	{
		Force = 0,
		Impulse = 1
	}

	public enum CollisionDetectionMode2D
	{
		Discrete = 0,
		Continuous = 1
	}

	[System.Flags]
	public enum RigidbodyConstraints2D
	{
		None = 0,
		FreezePositionX = 1,
		FreezePositionY = 2,
		FreezePosition = 3,
		FreezeRotation = 4,
		FreezeAll = 7
	}

	public partial class Rigidbody2D : Component
	{
		private Vector2 linearVelocity;
		private float spin;
		private Vector2 forceSum;
		private float torqueSum;
		private bool sleeping;
		private bool hasMoveTarget;
		private Vector2 moveTarget;
		private bool hasRotateTarget;
		private float rotateTarget;

		public RigidbodyType2D bodyType { get; set; }

		public bool isKinematic
		{
			get => bodyType == RigidbodyType2D.Kinematic;
			set => bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic;
		}

		/// <summary>A body that is not simulated does not move and its colliders leave the physics world.</summary>
		public bool simulated { get; set; } = true;

		public float mass { get; set; } = 1f;

		/// <summary>Linear damping: each step velocity is divided by (1 + drag * dt).</summary>
		public float drag { get; set; }

		public float angularDrag { get; set; } = 0.05f;

		public RigidbodyConstraints2D constraints { get; set; }

		public bool freezeRotation
		{
			get => (constraints & RigidbodyConstraints2D.FreezeRotation) != 0;
			set => constraints = value ? constraints | RigidbodyConstraints2D.FreezeRotation : constraints & ~RigidbodyConstraints2D.FreezeRotation;
		}

		public CollisionDetectionMode2D collisionDetectionMode { get; set; }

		public Vector2 velocity
		{
			get => linearVelocity;
			set
			{
				linearVelocity = value;
				if (value.x != 0f || value.y != 0f)
				{
					sleeping = false;
				}
			}
		}

		/// <summary>Degrees per second.</summary>
		public float angularVelocity
		{
			get => spin;
			set
			{
				spin = value;
				if (value != 0f)
				{
					sleeping = false;
				}
			}
		}

		public Vector2 position
		{
			get => transform == null ? Vector2.zero : (Vector2)transform.position;
			set
			{
				if (transform != null)
				{
					transform.position = new Vector3(value.x, value.y, transform.position.z);
				}
			}
		}

		/// <summary>Degrees around z.</summary>
		public float rotation
		{
			get => transform == null ? 0f : transform.eulerAngles.z;
			set
			{
				if (transform != null)
				{
					transform.rotation = Quaternion.Euler(0f, 0f, value);
				}
			}
		}

		/// <summary>Moves the body there during the next physics step.</summary>
		public void MovePosition(Vector2 position)
		{
			hasMoveTarget = true;
			moveTarget = position;
			sleeping = false;
		}

		public void MoveRotation(float angle)
		{
			hasRotateTarget = true;
			rotateTarget = angle;
			sleeping = false;
		}

		public void AddForce(Vector2 force) => AddForce(force, ForceMode2D.Force);

		/// <summary>Force acts over the next step; Impulse changes the velocity at once. Only dynamic bodies respond.</summary>
		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			if (bodyType != RigidbodyType2D.Dynamic)
			{
				return;
			}
			if (mode == ForceMode2D.Impulse)
			{
				velocity = linearVelocity + force / SafeMass;
			}
			else
			{
				forceSum += force;
			}
			sleeping = false;
		}

		public void AddTorque(float torque) => AddTorque(torque, ForceMode2D.Force);

		/// <summary>Torque is taken against the body's mass (no inertia from shapes is worked out).</summary>
		public void AddTorque(float torque, ForceMode2D mode)
		{
			if (bodyType != RigidbodyType2D.Dynamic)
			{
				return;
			}
			if (mode == ForceMode2D.Impulse)
			{
				angularVelocity = spin + torque / SafeMass;
			}
			else
			{
				torqueSum += torque;
			}
			sleeping = false;
		}

		/// <summary>A sleeping body keeps still (its velocities are cleared) until woken.</summary>
		public void Sleep()
		{
			sleeping = true;
			linearVelocity = Vector2.zero;
			spin = 0f;
			forceSum = Vector2.zero;
			torqueSum = 0f;
		}

		public void WakeUp() => sleeping = false;

		public bool IsSleeping() => sleeping;

		public bool IsAwake() => !sleeping;

		private float SafeMass => mass > 0f ? mass : 1f;

		/// <summary>One fixed step: forces and damping change the velocity, the velocity moves the transform.</summary>
		internal void Integrate(float dt)
		{
			if (!simulated || bodyType == RigidbodyType2D.Static || transform == null)
			{
				forceSum = Vector2.zero;
				torqueSum = 0f;
				return;
			}
			if (hasMoveTarget)
			{
				position = moveTarget;
				hasMoveTarget = false;
			}
			if (hasRotateTarget)
			{
				rotation = rotateTarget;
				hasRotateTarget = false;
			}
			if (sleeping)
			{
				return;
			}
			if (bodyType == RigidbodyType2D.Dynamic)
			{
				linearVelocity += forceSum * (dt / SafeMass);
				spin += torqueSum * (dt / SafeMass);
				linearVelocity *= 1f / (1f + dt * drag);
				spin *= 1f / (1f + dt * angularDrag);
			}
			forceSum = Vector2.zero;
			torqueSum = 0f;
			if ((constraints & RigidbodyConstraints2D.FreezePositionX) != 0)
			{
				linearVelocity.x = 0f;
			}
			if ((constraints & RigidbodyConstraints2D.FreezePositionY) != 0)
			{
				linearVelocity.y = 0f;
			}
			if ((constraints & RigidbodyConstraints2D.FreezeRotation) != 0)
			{
				spin = 0f;
			}
			if (linearVelocity.x != 0f || linearVelocity.y != 0f)
			{
				Vector3 p = transform.position;
				transform.position = new Vector3(p.x + linearVelocity.x * dt, p.y + linearVelocity.y * dt, p.z);
			}
			if (spin != 0f)
			{
				rotation = rotation + spin * dt;
			}
		}
	}

	/// <summary>What OnCollisionEnter2D/Stay2D/Exit2D receive: the other collider and body, seen from the receiver.</summary>
	public partial class Collision2D
	{
		public Collider2D collider { get; internal set; }

		public Collider2D otherCollider { get; internal set; }

		public Rigidbody2D rigidbody { get; internal set; }

		public Rigidbody2D otherRigidbody { get; internal set; }

		public Vector2 relativeVelocity { get; internal set; }

		public bool enabled { get; internal set; } = true;

		public GameObject gameObject => collider == null ? null : collider.gameObject;

		public Transform transform => collider == null ? null : collider.transform;
	}

	public partial struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }

		public Vector2 point { get; internal set; }

		public Vector2 normal { get; internal set; }

		public float distance { get; internal set; }

		/// <summary>distance as a fraction of the ray's length.</summary>
		public float fraction { get; internal set; }

		public Rigidbody2D rigidbody => collider == null ? null : collider.attachedRigidbody;

		public Transform transform => collider == null ? null : collider.transform;

		public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
	}
}
