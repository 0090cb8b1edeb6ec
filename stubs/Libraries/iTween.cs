// Replaces iTween for the tweens the game makes: MoveTo in y at a speed, with an oncomplete
// message, and ScaleTo of localScale.x over a time along the easing curve.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutCirc }

	Hashtable args;
	bool scale;
	float from, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Tween(target, args, false); }

	public static void ScaleTo(GameObject target, Hashtable args) { Tween(target, args, true); }

	static void Tween(GameObject target, Hashtable args, bool scale)
	{
		foreach (iTween running in target.GetComponents<iTween>())
			if (running.scale == scale) running.enabled = false;
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.scale = scale;
		tween.from = scale ? target.transform.localScale.x : target.transform.position.y;
	}

	float Number(string key) { return Convert.ToSingle(args[key]); }

	void Update()
	{
		elapsed += Time.deltaTime;
		if (scale)
		{
			float t = Mathf.Clamp01(elapsed / Number("time"));
			Vector3 s = transform.localScale;
			// Only localScale.x is tweened here; iTween's ScaleTo also tweens y and z when those
			// keys are given.
			transform.localScale = new Vector3(Mathf.Lerp(from, Number("x"), Ease(t)), s.y, s.z);
			enabled = t < 1;
			return;
		}
		Vector3 p = transform.position;
		float y = Number("y"), step = Number("speed") * Time.deltaTime;
		p.y = Math.Abs(y - p.y) <= step ? y : p.y + Math.Sign(y - p.y) * step;
		transform.position = p;
		if (p.y != y) return;
		enabled = false;
		// iTween defaults oncompletetarget to the tweened object; this stub requires it to be
		// given.
		if (args["oncomplete"] != null) ((GameObject)args["oncompletetarget"]).SendMessage((string)args["oncomplete"]);
	}

	float Ease(float t)
	{
		if ((EaseType)args["easeType"] == EaseType.linear) return t;
		return t < 0.5f ? (1 - (float)Math.Sqrt(1 - 4 * t * t)) / 2 : ((float)Math.Sqrt(1 - Math.Pow(2 - 2 * t, 2)) + 1) / 2;
	}
}
