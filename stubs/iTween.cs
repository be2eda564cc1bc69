// Stand-in for iTween: Hash, ScaleTo and MoveTo, moved frame by frame on a linear curve; pingPong loops forever.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutElastic }
	public enum LoopType { none, pingPong }

	Vector3 from, to;
	float time, elapsed;
	bool scale, pingPong;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	static void Add (GameObject target, Vector3 from, Vector3 to, float time, bool scale, bool pingPong)
	{
		iTween t = target.AddComponent<iTween> ();
		t.from = from;
		t.to = to;
		t.time = time;
		t.scale = scale;
		t.pingPong = pingPong;
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Vector3 s = target.transform.localScale;
		// Only x, y, time and loopType are read; iTween also applies easetype.
		Add (target, s, new Vector3 ((float)args ["x"], (float)args ["y"], s.z), (float)args ["time"], true, LoopType.pingPong.Equals (args ["loopType"]));
	}

	public static void MoveTo (GameObject target, Vector3 position, float time)
	{
		Add (target, target.transform.position, position, time, false, false);
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float t = elapsed / time;
		if (pingPong)
			t = 1 - Math.Abs (t % 2 - 1);
		else if (t >= 1)
		{
			t = 1;
			Destroy (this);
		}
		Vector3 v = Vector3.Lerp (from, to, t);
		if (scale)
			transform.localScale = v;
		else
			transform.position = v;
	}
}
