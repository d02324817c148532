// Stand-in for the A* Pathfinding Project's path side (Seeker, Path, ABPath, OnPathDelegate, SimpleSmoothModifier):
// a requested path is searched on the grid graph AstarPath holds (walkable nodes, the seeker's traversableTags
// and tagPenalties) and delivered at the end of the frame it was asked in, as the library delivers paths after
// its search: the nodes' positions with its ends moved to the closest points of the first and last node to the
// start and the target, or an error when there is no way.
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
	public delegate void OnPathDelegate(Path p);

	public partial class Path
	{
		public List<Vector3> vectorPath = new List<Vector3>();

		public bool error;

		public OnPathDelegate callback;

		internal bool done;

		public bool IsDone()
		{
			return done;
		}
	}

	public partial class ABPath : Path
	{
		public Vector3 startPoint;
		public Vector3 endPoint;
	}

	public partial class Seeker : MonoBehaviour
	{
		// Bit mask of the node tags the paths may cross (all by default).
		public int traversableTags = -1;

		// Extra cost of each of the 32 tags.
		public int[] tagPenalties = new int[32];

		// Called with every finished path, besides the callback given to StartPath.
		public OnPathDelegate pathCallback;

		Path path;

		// Paths asked for this frame, finished at its end.
		static readonly List<KeyValuePair<Seeker, ABPath>> pending = new List<KeyValuePair<Seeker, ABPath>>();

		static Seeker()
		{
			EngineHost.endOfFrame += FinishPending;
			EngineHost.resetting += pending.Clear;
		}

		public Path StartPath(Vector3 start, Vector3 end)
		{
			return StartPath(start, end, null);
		}

		public Path StartPath(Vector3 start, Vector3 end, OnPathDelegate callback)
		{
			if (path != null && !path.done)
			{
				// A newer request replaces the one still waiting; that one ends without a callback.
				path.error = true;
				path.done = true;
			}
			ABPath p = new ABPath();
			p.startPoint = start;
			p.endPoint = end;
			p.callback = callback;
			path = p;
			pending.Add(new KeyValuePair<Seeker, ABPath>(this, p));
			return p;
		}

		// True when the last requested path is finished (or none was asked).
		public bool IsDone()
		{
			return path == null || path.done;
		}

		public Path GetCurrentPath()
		{
			return path;
		}

		static void FinishPending()
		{
			if (pending.Count == 0)
			{
				return;
			}
			List<KeyValuePair<Seeker, ABPath>> batch = new List<KeyValuePair<Seeker, ABPath>>(pending);
			pending.Clear();
			foreach (KeyValuePair<Seeker, ABPath> entry in batch)
			{
				Seeker seeker = entry.Key;
				ABPath p = entry.Value;
				if (p.done)
				{
					continue;
				}
				p.done = true;
				// A seeker destroyed meanwhile gets no callback.
				if (seeker == null)
				{
					continue;
				}
				GridGraph grid = AstarPath.active == null ? null : AstarPath.active.data.gridGraph;
				List<Vector3> found = grid == null ? null : grid.FindPath(p.startPoint, p.endPoint, seeker.traversableTags, seeker.tagPenalties);
				p.error = found == null;
				if (found != null)
				{
					found[0] = ClosestOnNode(found[0], p.startPoint, grid.nodeSize * 0.5f);
					found[found.Count - 1] = ClosestOnNode(found[found.Count - 1], p.endPoint, grid.nodeSize * 0.5f);
					p.vectorPath.AddRange(found);
				}
				if (p.callback != null)
				{
					p.callback(p);
				}
				if (seeker.pathCallback != null)
				{
					seeker.pathCallback(p);
				}
			}
		}

		// The point of the node's square (half a side around its position) closest to point.
		static Vector3 ClosestOnNode(Vector3 node, Vector3 point, float half)
		{
			return new Vector3(Mathf.Clamp(point.x, node.x - half, node.x + half), Mathf.Clamp(point.y, node.y - half, node.y + half), point.z);
		}
	}

	// Smooths the found path in the library; here the path stays node to node.
	public partial class SimpleSmoothModifier : MonoBehaviour
	{
	}
}
