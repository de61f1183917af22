// Stand-in for the iTween asset (iTween, iTweenPath): MoveTo moves the object to the position over the time
// given, in scaled game time; iTweenPath components hold named node lists that GetPath returns.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 _from;
	Vector3 _to;
	float _time;
	float _delay;
	string _easeType = "";
	float _elapsed;
	bool _running;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	// Keys read: "position" (Vector3 or Transform), "time", "delay", "easeType".
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		object position = args["position"];
		if (position is Transform)
			tween._to = ((Transform)position).position;
		else if (position is Vector3)
			tween._to = (Vector3)position;
		else
			tween._to = target.transform.position;
		if (args.ContainsKey("time"))
			tween._time = System.Convert.ToSingle(args["time"]);
		else
			tween._time = 1f;
		if (args.ContainsKey("delay"))
			tween._delay = System.Convert.ToSingle(args["delay"]);
		if (args.ContainsKey("easeType"))
			tween._easeType = args["easeType"].ToString();
	}

	void Update()
	{
		if (!_running)
		{
			_delay -= Time.deltaTime;
			if (_delay > 0f)
				return;
			_running = true;
			_from = transform.position;
		}
		_elapsed += Time.deltaTime;
		if (_elapsed >= _time)
		{
			transform.position = _to;
			Destroy(this);
			return;
		}
		transform.position = _from + (_to - _from) * Ease(_elapsed / _time);
	}

	float Ease(float t)
	{
		if (_easeType == "easeOutQuart")
		{
			float u = 1f - t;
			return 1f - u * u * u * u;
		}
		return t;
	}
}

public class iTweenPath : MonoBehaviour
{
	static readonly List<iTweenPath> s_paths = new List<iTweenPath>();

	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	void OnEnable()
	{
		if (!s_paths.Contains(this))
			s_paths.Add(this);
	}

	void OnDisable()
	{
		s_paths.Remove(this);
	}

	// The nodes of the enabled path of that name (names compare ignoring case), or an empty array.
	public static Vector3[] GetPath(string requestedName)
	{
		foreach (iTweenPath path in s_paths)
		{
			if (path != null && string.Equals(path.pathName, requestedName, System.StringComparison.OrdinalIgnoreCase))
				return path.nodes.ToArray();
		}
		return new Vector3[0];
	}
}
