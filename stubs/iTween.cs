// Stand-in for the iTween animation package: MoveTo, MoveBy (x), RotateBy (z) and Stop, with time or
// speed, delay and a ping-pong loop; no easing. Each tween is a component that moves its object a
// little each frame, on scaled time, and leaves when it is done.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, loop, pingPong }

	Hashtable args;
	bool rotate, relative, begun;
	float elapsed, from, to;
	Quaternion start;

	/// <summary>Keys are read whatever their case.</summary>
	public static Hashtable Hash (params object[] args)
	{
		Hashtable h = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	/// <summary>To world x.</summary>
	public static void MoveTo (GameObject target, Hashtable args) { Add (target, args, false, false); }

	/// <summary>By an x offset.</summary>
	public static void MoveBy (GameObject target, Hashtable args) { Add (target, args, false, true); }

	/// <summary>By z whole turns.</summary>
	public static void RotateBy (GameObject target, Hashtable args) { Add (target, args, true, true); }

	/// <summary>Ends the object's tweens where they stand.</summary>
	public static void Stop (GameObject target) { target.components.RemoveAll (c => c is iTween); }

	static void Add (GameObject target, Hashtable args, bool rotate, bool relative)
	{
		iTween t = target.AddComponent<iTween> ();
		t.args = args;
		t.rotate = rotate;
		t.relative = relative;
		t.elapsed = -Get (args, "delay");
	}

	static float Get (Hashtable args, string key)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args[key]) : 0;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		if (elapsed < 0) return;
		if (!begun) {
			begun = true;
			// Start values are taken once the delay is over, as iTween does.
			start = transform.localRotation;
			from = rotate ? 0 : transform.position.x;
			to = rotate ? Get (args, "z") * 360 : relative ? from + Get (args, "x") : Get (args, "x");
		}
		float time = args.ContainsKey ("speed") ? Math.Abs (to - from) / Get (args, "speed") : Get (args, "time");
		float p = time > 0 ? elapsed / time : 1;
		bool pingPong = args.ContainsKey ("looptype") && (LoopType)args["looptype"] == LoopType.pingPong;
		if (pingPong) {
			p %= 2;
			if (p > 1) p = 2 - p;
		}
		float value = from + (to - from) * Math.Min (p, 1);
		if (rotate) {
			transform.localRotation = start * Quaternion.Euler (0, 0, value);
		} else {
			Vector3 position = transform.position;
			transform.position = new Vector3 (value, position.y, position.z);
		}
		if (!pingPong && p >= 1)
			gameObject.components.Remove (this);
	}
}
