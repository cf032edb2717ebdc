// Stand-in for the iTween tweening plug-in, not iTween itself: MoveTo and MoveFrom move the given
// coordinates of an object over "time" seconds (default 1) after "delay", in scaled time. The
// ease types are accepted; the motion is linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInOutSine, easeInBack, easeOutSine, easeOutBounce, easeInOutCubic, easeInExpo }

	Hashtable args;
	Vector3 from;
	Vector3 to;
	float delay;
	float time;
	float elapsed;
	bool running;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Add(target, args);
	}

	/// <summary>Puts the object at the given coordinates now and moves it back to where it was.</summary>
	public static void MoveFrom(GameObject target, Hashtable args)
	{
		iTween tween = Add(target, args);
		tween.args = null;
		tween.to = target.transform.position;
		target.transform.position = At(tween.to, args);
	}

	static iTween Add(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.delay = Get(args, "delay", 0);
		tween.time = Get(args, "time", 1);
		return tween;
	}

	static float Get(Hashtable args, string key, float otherwise)
	{
		return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	static Vector3 At(Vector3 p, Hashtable args)
	{
		return new Vector3(Get(args, "x", p.x), Get(args, "y", p.y), Get(args, "z", p.z));
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		if (!running)
		{
			running = true;
			from = transform.position;
			if (args != null)
				to = At(from, args);
		}
		float done = time > 0 ? Mathf.Clamp((elapsed - delay) / time, 0, 1) : 1;
		transform.position = from + (to - from) * done;
		if (done >= 1)
			Destroy(this);
	}
}
