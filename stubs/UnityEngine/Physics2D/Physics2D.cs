// Stand-in for Unity's Physics2D: point/circle/box overlap queries and ray/line casts against the enabled
// colliders of active objects (with layer masks), and the fixed-step simulation: bodies move by their
// velocity, then OnTriggerEnter2D/Stay2D/Exit2D and OnCollisionEnter2D/Stay2D/Exit2D are sent.
// Colliders are not pushed apart: solid contacts are reported, not resolved.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static partial class Physics2D
	{
		public const int IgnoreRaycastLayer = 1 << 2;

		public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

		public const int AllLayers = -1;

		/// <summary>Whether queries report trigger colliders.</summary>
		public static bool queriesHitTriggers { get; set; } = true;

		/// <summary>Whether a ray or line starting inside a collider reports it (at distance 0).</summary>
		public static bool queriesStartInColliders { get; set; } = true;

		/// <summary>Bit j of layerMasks[i] set: layers i and j do not interact.</summary>
		private static readonly int[] ignoredLayers = new int[32];

		private static readonly HashSet<(Collider2D, Collider2D)> ignoredPairs = new HashSet<(Collider2D, Collider2D)>(new PairComparer());

		public static void IgnoreLayerCollision(int layer1, int layer2) => IgnoreLayerCollision(layer1, layer2, true);

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			if (layer1 < 0 || layer1 > 31 || layer2 < 0 || layer2 > 31)
			{
				throw new ArgumentException("Layer numbers must be between 0 and 31.");
			}
			if (ignore)
			{
				ignoredLayers[layer1] |= 1 << layer2;
				ignoredLayers[layer2] |= 1 << layer1;
			}
			else
			{
				ignoredLayers[layer1] &= ~(1 << layer2);
				ignoredLayers[layer2] &= ~(1 << layer1);
			}
		}

		public static bool GetIgnoreLayerCollision(int layer1, int layer2) => (ignoredLayers[layer1 & 31] & (1 << (layer2 & 31))) != 0;

		public static void IgnoreCollision(Collider2D collider1, Collider2D collider2) => IgnoreCollision(collider1, collider2, true);

		public static void IgnoreCollision(Collider2D collider1, Collider2D collider2, bool ignore)
		{
			if (ignore)
			{
				ignoredPairs.Add((collider1, collider2));
			}
			else
			{
				ignoredPairs.Remove((collider1, collider2));
			}
		}

		public static bool GetIgnoreCollision(Collider2D collider1, Collider2D collider2) => ignoredPairs.Contains((collider1, collider2));

		// ---- Queries ----

		/// <summary>Colliders in the physics world that the mask and the trigger setting let a query see, in creation order.</summary>
		private static List<Collider2D> QueryCandidates(int layerMask)
		{
			List<Collider2D> list = new List<Collider2D>();
			foreach (Collider2D collider in AllColliders())
			{
				if (!collider.InWorld())
				{
					continue;
				}
				if ((layerMask & (1 << collider.gameObject.layer)) == 0)
				{
					continue;
				}
				if (collider.isTrigger && !queriesHitTriggers)
				{
					continue;
				}
				list.Add(collider);
			}
			return list;
		}

		public static Collider2D OverlapPoint(Vector2 point) => OverlapPoint(point, DefaultRaycastLayers);

		public static Collider2D OverlapPoint(Vector2 point, int layerMask)
		{
			Collider2D[] all = OverlapPointAll(point, layerMask);
			return all.Length > 0 ? all[0] : null;
		}

		public static Collider2D[] OverlapPointAll(Vector2 point) => OverlapPointAll(point, DefaultRaycastLayers);

		public static Collider2D[] OverlapPointAll(Vector2 point, int layerMask)
		{
			List<Collider2D> found = new List<Collider2D>();
			foreach (Collider2D collider in QueryCandidates(layerMask))
			{
				if (collider.WorldShape().Contains(point))
				{
					found.Add(collider);
				}
			}
			return found.ToArray();
		}

		public static Collider2D OverlapCircle(Vector2 point, float radius) => OverlapCircle(point, radius, DefaultRaycastLayers);

		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
		{
			Collider2D[] all = OverlapCircleAll(point, radius, layerMask);
			return all.Length > 0 ? all[0] : null;
		}

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) => OverlapCircleAll(point, radius, DefaultRaycastLayers);

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
		{
			return OverlapShape(new Shape2D { circle = true, center = point, radius = radius }, layerMask);
		}

		public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle) => OverlapBox(point, size, angle, DefaultRaycastLayers);

		public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle, int layerMask)
		{
			Collider2D[] all = OverlapBoxAll(point, size, angle, layerMask);
			return all.Length > 0 ? all[0] : null;
		}

		public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle) => OverlapBoxAll(point, size, angle, DefaultRaycastLayers);

		/// <summary>The box is taken axis-aligned around its rotated corners when angle is not a quarter turn.</summary>
		public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle, int layerMask)
		{
			Shape2D.Turn(angle, out float cos, out float sin);
			float hw = Mathf.Abs(size.x) * 0.5f;
			float hh = Mathf.Abs(size.y) * 0.5f;
			Shape2D box = new Shape2D { center = point, half = Shape2D.TurnedHalf(hw, hh, cos, sin) };
			return OverlapShape(box, layerMask);
		}

		private static Collider2D[] OverlapShape(Shape2D shape, int layerMask)
		{
			List<Collider2D> found = new List<Collider2D>();
			foreach (Collider2D collider in QueryCandidates(layerMask))
			{
				if (Shape2D.Overlap(shape, collider.WorldShape()))
				{
					found.Add(collider);
				}
			}
			return found.ToArray();
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => Raycast(origin, direction, float.PositiveInfinity, DefaultRaycastLayers);

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) => Raycast(origin, direction, distance, DefaultRaycastLayers);

		/// <summary>The nearest hit along the ray, or a hit with no collider (false) when nothing is met.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			RaycastHit2D[] all = RaycastAll(origin, direction, distance, layerMask);
			return all.Length > 0 ? all[0] : new RaycastHit2D();
		}

		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction) => RaycastAll(origin, direction, float.PositiveInfinity, DefaultRaycastLayers);

		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance) => RaycastAll(origin, direction, distance, DefaultRaycastLayers);

		/// <summary>Every collider the ray meets within distance, nearest first.</summary>
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			List<RaycastHit2D> hits = new List<RaycastHit2D>();
			float length = (float)System.Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
			if (length < 1e-8f || distance < 0f)
			{
				return hits.ToArray();
			}
			Vector2 unit = new Vector2(direction.x / length, direction.y / length);
			foreach (Collider2D collider in QueryCandidates(layerMask))
			{
				Shape2D shape = collider.WorldShape();
				if (!queriesStartInColliders && shape.Contains(origin))
				{
					continue;
				}
				if (shape.Raycast(origin, unit, distance, out float at, out Vector2 normal))
				{
					hits.Add(new RaycastHit2D
					{
						collider = collider,
						point = new Vector2(origin.x + unit.x * at, origin.y + unit.y * at),
						normal = normal,
						distance = at,
						fraction = float.IsPositiveInfinity(distance) || distance == 0f ? 0f : at / distance
					});
				}
			}
			List<int> order = new List<int>();
			for (int i = 0; i < hits.Count; i++)
			{
				order.Add(i);
			}
			// Nearest first; equal distances keep creation order.
			order.Sort((a, b) => hits[a].distance != hits[b].distance ? hits[a].distance.CompareTo(hits[b].distance) : a.CompareTo(b));
			RaycastHit2D[] sorted = new RaycastHit2D[hits.Count];
			for (int i = 0; i < order.Count; i++)
			{
				sorted[i] = hits[order[i]];
			}
			return sorted;
		}

		public static RaycastHit2D Linecast(Vector2 start, Vector2 end) => Linecast(start, end, DefaultRaycastLayers);

		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			RaycastHit2D[] all = LinecastAll(start, end, layerMask);
			return all.Length > 0 ? all[0] : new RaycastHit2D();
		}

		public static RaycastHit2D[] LinecastAll(Vector2 start, Vector2 end) => LinecastAll(start, end, DefaultRaycastLayers);

		/// <summary>Every collider on the segment from start to end, nearest first; fraction is along the segment.</summary>
		public static RaycastHit2D[] LinecastAll(Vector2 start, Vector2 end, int layerMask)
		{
			Vector2 delta = new Vector2(end.x - start.x, end.y - start.y);
			float length = (float)System.Math.Sqrt(delta.x * delta.x + delta.y * delta.y);
			if (length < 1e-8f)
			{
				List<RaycastHit2D> atPoint = new List<RaycastHit2D>();
				foreach (Collider2D collider in OverlapPointAll(start, layerMask))
				{
					atPoint.Add(new RaycastHit2D { collider = collider, point = start, distance = 0f, fraction = 0f });
				}
				return atPoint.ToArray();
			}
			return RaycastAll(start, delta, length, layerMask);
		}

		// ---- Simulation ----

		/// <summary>Contacts found in the last step: a pair of colliders and whether it is a trigger contact.</summary>
		private static Dictionary<(Collider2D, Collider2D), bool> contacts = new Dictionary<(Collider2D, Collider2D), bool>(new PairComparer());

		/// <summary>The same pairs as contacts, in the order they began (messages go out in this order).</summary>
		private static List<(Collider2D, Collider2D)> contactOrder = new List<(Collider2D, Collider2D)>();

		internal static bool HasContact(Collider2D a, Collider2D b) => a != null && b != null && contacts.ContainsKey((a, b));

		[ModuleInitializer]
		internal static void HookIntoFrameLoop()
		{
			EngineHost.fixedStep += Simulate;
			EngineHost.resetting += ForgetWorld;
		}

		/// <summary>EngineHost.Reset: no contacts, no ignored layers or pairs, default query settings.</summary>
		private static void ForgetWorld()
		{
			contacts = new Dictionary<(Collider2D, Collider2D), bool>(new PairComparer());
			contactOrder = new List<(Collider2D, Collider2D)>();
			ignoredPairs.Clear();
			System.Array.Clear(ignoredLayers, 0, ignoredLayers.Length);
			queriesHitTriggers = true;
			queriesStartInColliders = true;
		}

		/// <summary>Live colliders, as the object registry lists them (creation order).</summary>
		private static Collider2D[] AllColliders() => Object.FindObjectsOfType<Collider2D>();

		/// <summary>One fixed step: move the bodies, then find contacts and send the enter/stay/exit messages.</summary>
		internal static void Simulate()
		{
			float dt = Time.fixedDeltaTime;
			foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
			{
				body.Integrate(dt);
			}

			List<(Collider2D, Collider2D, bool)> found = FindContacts();
			Dictionary<(Collider2D, Collider2D), bool> now = new Dictionary<(Collider2D, Collider2D), bool>(new PairComparer());
			List<(Collider2D, Collider2D)> began = new List<(Collider2D, Collider2D)>();
			foreach ((Collider2D a, Collider2D b, bool trigger) in found)
			{
				now[(a, b)] = trigger;
				if (!contacts.TryGetValue((a, b), out bool wasTrigger) || wasTrigger != trigger)
				{
					began.Add((a, b));
				}
			}

			List<(Collider2D, Collider2D, bool)> ended = new List<(Collider2D, Collider2D, bool)>();
			List<(Collider2D, Collider2D, bool)> stayed = new List<(Collider2D, Collider2D, bool)>();
			List<(Collider2D, Collider2D)> order = new List<(Collider2D, Collider2D)>();
			foreach ((Collider2D a, Collider2D b) in contactOrder)
			{
				bool wasTrigger = contacts[(a, b)];
				if (now.TryGetValue((a, b), out bool trigger) && trigger == wasTrigger)
				{
					stayed.Add((a, b, trigger));
					order.Add((a, b));
				}
				else
				{
					ended.Add((a, b, wasTrigger));
				}
			}
			foreach ((Collider2D a, Collider2D b) in began)
			{
				order.Add((a, b));
			}
			contacts = now;
			contactOrder = order;

			foreach ((Collider2D a, Collider2D b, bool trigger) in ended)
			{
				SendContact(a, b, trigger, trigger ? "OnTriggerExit2D" : "OnCollisionExit2D");
			}
			foreach ((Collider2D a, Collider2D b) in began)
			{
				if (contacts.TryGetValue((a, b), out bool trigger))
				{
					SendContact(a, b, trigger, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D");
				}
			}
			foreach ((Collider2D a, Collider2D b, bool trigger) in stayed)
			{
				if (contacts.ContainsKey((a, b)))
				{
					SendContact(a, b, trigger, trigger ? "OnTriggerStay2D" : "OnCollisionStay2D");
				}
			}
		}

		/// <summary>A collider taking part in a step, with its world shape and box.</summary>
		private struct StepEntry
		{
			public Collider2D collider;
			public Shape2D shape;
			public Rigidbody2D body;
			public Vector2 min;
			public Vector2 max;
		}

		/// <summary>The step's tables, kept from step to step (making them anew each step would keep the garbage collector busy).</summary>
		private static StepEntry[] stepItems = new StepEntry[0];
		private static float[] stepStaticKeys = new float[0];
		private static int[] stepStaticIndex = new int[0];
		private static readonly List<int> stepMoving = new List<int>();
		private static readonly List<int> stepWide = new List<int>();

		/// <summary>Colliders without a body wider than this are tested against every body instead of through the sweep.</summary>
		private const float WideCollider = 8f;

		/// <summary>
		/// Overlapping pairs that interact, as in Unity: at least one collider has a body; the two are not on
		/// the same body; their layers and the pair are not ignored; a pair with a trigger is a trigger
		/// contact, otherwise a collision needs a dynamic body. Pairs come in creation order of their colliders.
		/// </summary>
		private static List<(Collider2D, Collider2D, bool)> FindContacts()
		{
			Collider2D[] all = AllColliders();
			if (stepItems.Length < all.Length)
			{
				stepItems = new StepEntry[all.Length * 2];
				stepStaticKeys = new float[all.Length * 2];
				stepStaticIndex = new int[all.Length * 2];
			}
			StepEntry[] items = stepItems;
			int count = 0;
			foreach (Collider2D collider in all)
			{
				if (!collider.InWorld())
				{
					continue;
				}
				Shape2D shape = collider.WorldShape();
				items[count++] = new StepEntry { collider = collider, shape = shape, body = collider.attachedRigidbody, min = shape.Min, max = shape.Max };
			}

			// Colliders with a body are tested against each other, and against the colliders without one
			// whose x range meets theirs (those are sorted by their left edge).
			List<int> moving = stepMoving;
			List<int> wide = stepWide;
			moving.Clear();
			wide.Clear();
			int staticCount = 0;
			float widest = 0f;
			for (int i = 0; i < count; i++)
			{
				if (items[i].body != null)
				{
					moving.Add(i);
					continue;
				}
				float width = items[i].max.x - items[i].min.x;
				if (width > WideCollider)
				{
					wide.Add(i);
					continue;
				}
				widest = System.Math.Max(widest, width);
				stepStaticKeys[staticCount] = items[i].min.x;
				stepStaticIndex[staticCount] = i;
				staticCount++;
			}
			Array.Sort(stepStaticKeys, stepStaticIndex, 0, staticCount);

			List<(int, int, bool)> pairs = new List<(int, int, bool)>();
			for (int mi = 0; mi < moving.Count; mi++)
			{
				int a = moving[mi];
				for (int mj = mi + 1; mj < moving.Count; mj++)
				{
					Consider(items, a, moving[mj], pairs);
				}
				foreach (int b in wide)
				{
					Consider(items, a, b, pairs);
				}
				float from = items[a].min.x - widest;
				int lo = 0;
				int hi = staticCount;
				while (lo < hi)
				{
					int mid = (lo + hi) >> 1;
					if (stepStaticKeys[mid] < from)
					{
						lo = mid + 1;
					}
					else
					{
						hi = mid;
					}
				}
				for (int k = lo; k < staticCount && stepStaticKeys[k] < items[a].max.x; k++)
				{
					Consider(items, a, stepStaticIndex[k], pairs);
				}
			}

			pairs.Sort((p, q) => p.Item1 != q.Item1 ? p.Item1.CompareTo(q.Item1) : p.Item2.CompareTo(q.Item2));
			List<(Collider2D, Collider2D, bool)> found = new List<(Collider2D, Collider2D, bool)>(pairs.Count);
			foreach ((int first, int second, bool trigger) in pairs)
			{
				found.Add((items[first].collider, items[second].collider, trigger));
			}
			Array.Clear(items, 0, count);
			return found;
		}

		/// <summary>Adds the pair (earlier-created collider first) when the two interact and overlap.</summary>
		private static void Consider(StepEntry[] items, int i, int j, List<(int, int, bool)> pairs)
		{
			ref StepEntry a = ref items[i];
			ref StepEntry b = ref items[j];
			if (a.max.x <= b.min.x || b.max.x <= a.min.x || a.max.y <= b.min.y || b.max.y <= a.min.y)
			{
				return;
			}
			if (a.body is null && b.body is null)
			{
				return;
			}
			if (a.body is not null && ReferenceEquals(a.body, b.body))
			{
				return;
			}
			bool trigger = a.collider.isTrigger || b.collider.isTrigger;
			if (!trigger && !IsDynamic(a.body) && !IsDynamic(b.body))
			{
				return;
			}
			if (GetIgnoreLayerCollision(a.collider.gameObject.layer, b.collider.gameObject.layer))
			{
				return;
			}
			if (ignoredPairs.Count > 0 && ignoredPairs.Contains((a.collider, b.collider)))
			{
				return;
			}
			if (!Shape2D.Overlap(a.shape, b.shape))
			{
				return;
			}
			pairs.Add(i < j ? (i, j, trigger) : (j, i, trigger));
		}

		private static bool IsDynamic(Rigidbody2D body) => body != null && body.bodyType == RigidbodyType2D.Dynamic;

		/// <summary>Sends the message to each side, naming the other side's collider (or a Collision2D about it).</summary>
		private static void SendContact(Collider2D a, Collider2D b, bool trigger, string message)
		{
			if (trigger)
			{
				SendToSide(a, message, b);
				SendToSide(b, message, a);
				return;
			}
			SendToSide(a, message, MakeCollision(a, b));
			SendToSide(b, message, MakeCollision(b, a));
		}

		private static Collision2D MakeCollision(Collider2D self, Collider2D other)
		{
			Rigidbody2D selfBody = self ? self.attachedRigidbody : null;
			Rigidbody2D otherBody = other ? other.attachedRigidbody : null;
			Vector2 selfVelocity = selfBody == null ? Vector2.zero : selfBody.velocity;
			Vector2 otherVelocity = otherBody == null ? Vector2.zero : otherBody.velocity;
			return new Collision2D
			{
				collider = other,
				otherCollider = self,
				rigidbody = otherBody,
				otherRigidbody = selfBody,
				relativeVelocity = new Vector2(otherVelocity.x - selfVelocity.x, otherVelocity.y - selfVelocity.y)
			};
		}

		/// <summary>
		/// The scripts on the collider's object, and on its body's object when that is another one, get the
		/// message; as in Unity, disabled scripts get it too, but a destroyed or inactive object does not.
		/// </summary>
		private static void SendToSide(Collider2D self, string message, object argument)
		{
			if (!self || self.gameObject == null || !self.gameObject.activeInHierarchy)
			{
				return;
			}
			GameObject first = self.gameObject;
			Rigidbody2D body = self.attachedRigidbody;
			GameObject second = body != null && body.gameObject != first ? body.gameObject : null;
			first.SendMessage(message, argument, SendMessageOptions.DontRequireReceiver);
			if (second != null)
			{
				second.SendMessage(message, argument, SendMessageOptions.DontRequireReceiver);
			}
		}

		/// <summary>Treats (a, b) and (b, a) as the same pair, by reference.</summary>
		private sealed class PairComparer : IEqualityComparer<(Collider2D, Collider2D)>
		{
			public bool Equals((Collider2D, Collider2D) x, (Collider2D, Collider2D) y)
			{
				return (ReferenceEquals(x.Item1, y.Item1) && ReferenceEquals(x.Item2, y.Item2)) || (ReferenceEquals(x.Item1, y.Item2) && ReferenceEquals(x.Item2, y.Item1));
			}

			public int GetHashCode((Collider2D, Collider2D) pair)
			{
				return RuntimeHelpers.GetHashCode(pair.Item1) ^ RuntimeHelpers.GetHashCode(pair.Item2);
			}
		}
	}
}
