// Stand-in for the iTween tween library (outside code that is not in this project): moves, scales
// and fades a GameObject over game time with the keys the game passes. Every curve runs linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	Hashtable args;
	string kind;
	bool reverse, begun;
	float time = 1f, delay, elapsed;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable();
		// An odd trailing key is dropped without notice here, while iTween logs an error and
		// returns null.
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i].ToString().ToLowerInvariant()] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args, false); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, "move", args, true); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args, false); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, "scale", args, true); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args, false); }

	static void Launch(GameObject target, string kind, Hashtable args, bool reverse)
	{
		var t = target.AddComponent<iTween>();
		t.kind = kind; t.args = args; t.reverse = reverse;
		if (args.ContainsKey("time")) t.time = Convert.ToSingle(args["time"]);
		if (args.ContainsKey("delay")) t.delay = Convert.ToSingle(args["delay"]);
		if (reverse) t.Begin();
	}

	bool Local { get { return args.ContainsKey("local") && (bool)args["local"]; } }

	Vector3 Value
	{
		get
		{
			if (kind == "fade") return new Vector3(guiTexture ? guiTexture.color.a : 1f, 0, 0);
			if (kind == "scale") return transform.localScale;
			return Local ? transform.localPosition : transform.position;
		}
		set
		{
			if (kind == "fade") { if (guiTexture) { var c = guiTexture.color; c.a = value.x; guiTexture.color = c; } }
			else if (kind == "scale") transform.localScale = value;
			else if (Local) transform.localPosition = value;
			else transform.position = value;
		}
	}

	/// <summary>Takes the current value and the one the keys name; a From tween jumps to the keys' value.</summary>
	void Begin()
	{
		begun = true;
		from = Value;
		to = args.ContainsKey("position") ? (Vector3)args["position"] : from;
		if (kind == "fade") to.x = Convert.ToSingle(args["alpha"]);
		if (args.ContainsKey("x")) to.x = Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) to.y = Convert.ToSingle(args["y"]);
		if (args.ContainsKey("z")) to.z = Convert.ToSingle(args["z"]);
		if (reverse) { var t = from; from = to; to = t; Value = from; }
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay || args == null) return;
		if (!begun) Begin();
		float p = time <= 0 ? 1f : Mathf.Clamp01((elapsed - delay) / time);
		Value = Vector3.Lerp(from, to, p);
		if (p < 1f) return;
		var done = args;
		args = null;
		Destroy(this);
		// The "oncompleteparams" key is ignored here. iTween passes it as the message argument.
		if (done.ContainsKey("oncomplete"))
			((done["oncompletetarget"] as GameObject) ?? gameObject).SendMessage((string)done["oncomplete"]);
	}
}
