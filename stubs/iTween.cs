// Stand-in for iTween: MoveTo eases an object from where it is to the given "x", "y" or "z" over
// "time" seconds with iTween's default ease, easeOutExpo, one step a frame.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float start, time;

	public static void MoveTo(GameObject target, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.from = tween.to = target.transform.position;
		if (args.ContainsKey("x")) tween.to.x = Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) tween.to.y = Convert.ToSingle(args["y"]);
		if (args.ContainsKey("z")) tween.to.z = Convert.ToSingle(args["z"]);
		tween.time = Convert.ToSingle(args["time"]);
		tween.start = Time.time;
	}

	void Update()
	{
		float t = Math.Min(1f, (Time.time - start) / time);
		transform.position = from + (to - from) * (t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t));
		if (t >= 1f) gameObject.components.Remove(this);
	}
}
