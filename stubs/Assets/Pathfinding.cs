// Stand-in for the A* pathfinding asset (Seeker, Pathfinding.Path): no graph; a path request is answered at once
// with the straight line from start to end.
using UnityEngine;

namespace Pathfinding
{
	public delegate void OnPathDelegate(Path p);

	public class Path
	{
		public Vector3[] vectorPath = new Vector3[0];
		public bool error;
	}
}

public class Seeker : MonoBehaviour
{
	public Pathfinding.Path StartPath(Vector3 start, Vector3 end, Pathfinding.OnPathDelegate callback)
	{
		Pathfinding.Path p = new Pathfinding.Path();
		p.vectorPath = new Vector3[] { start, end };
		if (callback != null)
			callback(p);
		return p;
	}
}
