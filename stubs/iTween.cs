// Stand-in for the iTween tweening plug-in: a small working replacement written from the calls in
// src/. Each tween is a script on its target that runs linearly over "time" after "delay";
// easeType is taken and not shaped.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	bool scale;
	Vector3 from, to, shake;
	float delay, time, elapsed;

	public static Hashtable Hash(params object[] args) {
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveFrom(GameObject target, Hashtable args) {
		var at = target.transform.position;
		start(target, args, false, given(args, at), at);
	}

	public static void ScaleFrom(GameObject target, Hashtable args) {
		var at = target.transform.localScale;
		start(target, args, true, given(args, at), at);
	}

	public static void ScaleTo(GameObject target, Hashtable args) {
		var at = target.transform.localScale;
		start(target, args, true, at, given(args, at));
	}

	public static void ShakePosition(GameObject target, Hashtable args) {
		var at = target.transform.position;
		start(target, args, false, at, at).shake = given(args, new Vector3(0, 0, 0));
	}

	static Vector3 given(Hashtable args, Vector3 v) => new Vector3(number(args, "x", v.x), number(args, "y", v.y), number(args, "z", v.z));
	static float number(Hashtable args, string key, float value) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : value;

	static iTween start(GameObject target, Hashtable args, bool scale, Vector3 from, Vector3 to) {
		var tween = target.AddComponent<iTween>();
		tween.scale = scale;
		tween.from = from;
		tween.to = to;
		tween.delay = number(args, "delay", 0);
		tween.time = number(args, "time", 1);
		tween.apply(0);
		return tween;
	}

	void Update() {
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		float done = Math.Min((elapsed - delay) / time, 1);
		apply(done);
		enabled = done < 1;
	}

	// A shake swings to either side, less each frame, and ends where it began.
	void apply(float done) {
		float swing = (1 - done) * ((int)(elapsed / Time.deltaTime) % 2 * 2 - 1);
		var v = from + (to - from) * done + shake * swing;
		if (scale) transform.localScale = v;
		else transform.position = v;
	}
}
