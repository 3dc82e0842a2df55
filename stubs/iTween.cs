// Stand-in for the iTween tweening library, written from its callers: a component on the target
// that moves, turns or scales it, or sends a value, over "time" seconds after "delay", ends exactly
// on its target, sends "oncomplete" and removes itself. Every ease type is eased linearly.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// iTween's own EaseType has many more members than these six.
	/// </summary>
	public enum EaseType { linear, easeOutBack, spring, easeOutSine, easeInBack, easeInSine }

	string kind;
	Hashtable args;
	float elapsed;
	bool begun;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void ShakeScale(GameObject target, Hashtable args) { Launch(target, "shake", args); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, "punch", args); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", args); }

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	float Number(string key, float fallback) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback; }
	bool IsLocal { get { return args.ContainsKey("islocal") && (bool)args["islocal"]; } }

	Vector3 Current()
	{
		if (kind == "move") {
			return IsLocal ? transform.localPosition : transform.position;
		}
		return kind == "rotate" ? transform.localEulerAngles : transform.localScale;
	}

	void Begin()
	{
		from = Current();
		if (kind == "value") {
			from = new Vector3(Number("from", 0f), 0, 0);
			to = new Vector3(Number("to", 0f), 0, 0);
		} else if (kind == "shake" || kind == "punch") {
			to = (Vector3)args["amount"];
		} else if (args.ContainsKey("scale")) {
			to = (Vector3)args["scale"];
		} else {
			to = new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Number("delay", 0f);
		if (elapsed < delay) {
			return;
		}
		if (!begun) {
			begun = true;
			Begin();
		}
		float time = Number("time", 1f);
		float p = time <= 0f ? 1f : Math.Min(1f, (elapsed - delay) / time);
		Apply(p);
		if (p >= 1f) {
			DestroyImmediate(this);
			if (args.ContainsKey("oncomplete")) {
				GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
				target.SendMessage((string)args["oncomplete"]);
			}
		}
	}

	void Apply(float p)
	{
		Vector3 value = p >= 1f ? to : from + (to - from) * p;
		if (kind == "move") {
			if (IsLocal) {
				transform.localPosition = value;
			} else {
				transform.position = value;
			}
		} else if (kind == "rotate") {
			transform.localEulerAngles = value;
		} else if (kind == "scale") {
			transform.localScale = value;
		} else if (kind == "shake" || kind == "punch") {
			// iTween's ShakeScale shakes the scale randomly and PunchScale springs it back, but
			// here both swing it along a sine of four half-waves that shrinks to nothing, so the
			// scale returns to where it began.
			transform.localScale = from + to * ((float)Math.Sin(p * Math.PI * 4) * (1f - p));
		} else {
			GameObject target = args.ContainsKey("onupdatetarget") ? (GameObject)args["onupdatetarget"] : gameObject;
			target.SendMessage((string)args["onupdate"], value.x);
		}
	}
}
