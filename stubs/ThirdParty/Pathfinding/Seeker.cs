// Stand-in for the A* Pathfinding Project's path side (Seeker, Path, ABPath, OnPathDelegate, SimpleSmoothModifier):
// a requested path goes straight from the start to the target (vectorPath = [start, end]) and is delivered
// at the end of the frame it was asked in, as the library delivers paths after its search.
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
				p.vectorPath.Clear();
				p.vectorPath.Add(p.startPoint);
				p.vectorPath.Add(p.endPoint);
				p.done = true;
				// A seeker destroyed meanwhile gets no callback.
				if (seeker == null)
				{
					continue;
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
	}

	// Smooths the found path in the library; a straight two-point path needs no smoothing here.
	public partial class SimpleSmoothModifier : MonoBehaviour
	{
	}
}
