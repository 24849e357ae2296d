// Stand-in for the iTween plug-in (iTween and iTweenPath), written for this port: it holds only
// the members the game calls. One iTween component per running tween, on the tweened object.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only three ease types exist here; iTween has many more, such as easeInQuad and spring.
	/// </summary>
	public enum EaseType { linear, easeOutBack, easeInOutBack }

	enum Kind { Move, Scale, Value, Shake }

	// Every tween started and not yet stopped, for StopByName (also on inactive objects).
	static readonly List<iTween> live = new List<iTween>();

	Kind kind;
	Hashtable args;
	string tweenName;
	float delay, time = 1f, clock;
	bool ignoreTimeScale, isLocal, begun, paused, done;
	EaseType ease = EaseType.linear;
	// Move: a polyline (path) or the axes named by x/y/z/position. Scale/Shake: from and to.
	Vector3[] nodes;
	float[] lengths;
	bool[] axes;
	Vector3 from, to;
	float valueFrom, valueTo, shakeSide = -1f;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		// Unlike iTween, which returns null for an odd count, this stub logs the error and still
		// returns the pairs before the last argument.
		if (args.Length % 2 != 0) Debug.LogError("iTween.Hash: an odd number of arguments");
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value); }

	public static void ShakeRotation(GameObject target, Vector3 amount, float time, bool ignoreTimeScale = false)
	{
		Launch(target, Hash("amount", amount, "time", time, "ignoretimescale", ignoreTimeScale), Kind.Shake);
	}

	public static void Pause(GameObject target) { SetPaused(target, true); }
	public static void Resume(GameObject target) { SetPaused(target, false); }

	public static void Stop(GameObject target)
	{
		if (target == null) return;
		foreach (iTween t in target.GetComponents<iTween>()) t.Kill();
	}

	public static void StopByName(string name)
	{
		foreach (iTween t in live.ToArray())
			if (t == null || t.done) live.Remove(t);
			else if (t.tweenName == name) t.Kill();
	}

	static void SetPaused(GameObject target, bool paused)
	{
		if (target == null) return;
		foreach (iTween t in target.GetComponents<iTween>()) t.paused = paused;
	}

	static void Launch(GameObject target, Hashtable raw, Kind kind)
	{
		if (target == null) { Debug.LogError("iTween: no target"); return; }
		Hashtable a = new Hashtable();
		foreach (DictionaryEntry e in raw) a[e.Key.ToString().ToLowerInvariant()] = e.Value;
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = a;
		t.tweenName = a["name"] as string;
		t.delay = Float(a["delay"], 0f);
		t.time = Float(a["time"], 1f);
		t.ignoreTimeScale = a["ignoretimescale"] is bool b && b;
		t.isLocal = a["islocal"] is bool l && l;
		object easeArg = a["easetype"];
		if (easeArg is EaseType et) t.ease = et;
		else if (easeArg != null && Enum.TryParse(easeArg.ToString(), true, out EaseType parsed)) t.ease = parsed;
		live.Add(t);
	}

	static float Float(object o, float fallback) { return o == null ? fallback : Convert.ToSingle(o); }

	void Kill()
	{
		done = true;
		live.Remove(this);
		Destroy(this);
	}

	void Update()
	{
		if (done || paused) return;
		clock += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (clock < delay) return;
		if (!begun) { begun = true; Begin(); if (done) return; }
		float t = time <= 0f ? 1f : Math.Min(1f, (clock - delay) / time);
		Apply(t >= 1f ? 1f : Ease(t));
		if (t < 1f || done) return;
		done = true;
		live.Remove(this);
		string complete = args["oncomplete"] as string;
		if (complete != null)
		{
			GameObject receiver = args["oncompletetarget"] as GameObject;
			if (receiver == null) receiver = gameObject;
			if (receiver != null) receiver.SendMessage(complete, args["oncompleteparams"]);
		}
		Destroy(this);
	}

	// Captures the start values when the delay is over, and lets this tween replace a running
	// one of the same kind on the object.
	void Begin()
	{
		foreach (iTween other in GetComponents<iTween>())
			if (other != this && other.kind == kind && other.begun && !other.done && kind != Kind.Value)
			{
				if (kind == Kind.Shake) other.Apply(1f); // back to its starting angles first
				other.Kill();
			}
		switch (kind)
		{
			case Kind.Move:
				Vector3 current = isLocal ? transform.localPosition : transform.position;
				if (args["path"] is Vector3[] path && path.Length > 0)
				{
					List<Vector3> points = new List<Vector3>(path);
					// Without movetopath the object jumps to the first node; in iTween movetopath
					// defaults to true, adding a leg from the current position.
					if (args["movetopath"] is bool m && m) points.Insert(0, current);
					else SetPosition(points[0]);
					nodes = points.ToArray();
					lengths = new float[nodes.Length];
					// Legs are straight lines measured as running totals; iTween follows a smooth
					// curve through the nodes instead.
					for (int i = 1; i < nodes.Length; i++) lengths[i] = lengths[i - 1] + Vector3.Distance(nodes[i - 1], nodes[i]);
					to = nodes[nodes.Length - 1];
				}
				else
				{
					axes = new bool[3];
					to = current;
					if (args["position"] is Vector3 p) { to = p; axes[0] = axes[1] = axes[2] = true; }
					if (args["x"] != null) { to.x = Float(args["x"], 0f); axes[0] = true; }
					if (args["y"] != null) { to.y = Float(args["y"], 0f); axes[1] = true; }
					if (args["z"] != null) { to.z = Float(args["z"], 0f); axes[2] = true; }
					if (!axes[0] && !axes[1] && !axes[2]) { Debug.LogError("iTween.MoveTo: no path or position"); Kill(); return; }
				}
				from = current;
				if (args["speed"] != null)
				{
					float distance = nodes != null ? lengths[lengths.Length - 1] : Vector3.Distance(current, to);
					float speed = Float(args["speed"], 1f);
					time = speed > 0f ? distance / speed : 0f;
				}
				break;
			case Kind.Scale:
				from = transform.localScale;
				to = args["scale"] is Vector3 s ? s : from;
				break;
			case Kind.Value:
				// Only numbers are read; iTween's ValueTo also tweens vectors, colors and rects,
				// which fail the conversion here.
				valueFrom = Float(args["from"], 0f);
				valueTo = Float(args["to"], 0f);
				break;
			case Kind.Shake:
				from = transform.localEulerAngles;
				to = args["amount"] is Vector3 amount ? amount : Vector3.zero;
				break;
		}
	}

	// Sets the tweened property for an eased progress e (0 at the start, 1 at the end).
	void Apply(float e)
	{
		switch (kind)
		{
			case Kind.Move:
				if (nodes != null) { SetPosition(PointOnPath(e)); break; }
				Vector3 p = isLocal ? transform.localPosition : transform.position;
				Vector3 at = from + (to - from) * e;
				if (axes[0]) p.x = at.x;
				if (axes[1]) p.y = at.y;
				if (axes[2]) p.z = at.z;
				SetPosition(p);
				break;
			case Kind.Scale:
				transform.localScale = from + (to - from) * e;
				break;
			case Kind.Value:
				string update = args["onupdate"] as string;
				if (update == null) break;
				GameObject receiver = args["onupdatetarget"] as GameObject;
				if (receiver == null) receiver = gameObject;
				if (receiver != null) receiver.SendMessage(update, valueFrom + (valueTo - valueFrom) * e);
				break;
			case Kind.Shake:
				// A swing that flips side each frame and fades out, ending on the starting angles.
				shakeSide = -shakeSide;
				// iTween picks a random swing within the amount each frame, while this stub
				// alternates sides.
				float swing = e >= 1f ? 0f : (1f - e) * shakeSide;
				transform.localEulerAngles = from + to * swing;
				break;
		}
	}

	Vector3 PointOnPath(float e)
	{
		float total = lengths[lengths.Length - 1];
		float d = Math.Max(0f, Math.Min(total, e * total));
		for (int i = 1; i < nodes.Length; i++)
		{
			float leg = lengths[i] - lengths[i - 1];
			if (d <= lengths[i] && leg > 0f) return nodes[i - 1] + (nodes[i] - nodes[i - 1]) * ((d - lengths[i - 1]) / leg);
		}
		return nodes[nodes.Length - 1];
	}

	void SetPosition(Vector3 p)
	{
		if (isLocal) transform.localPosition = p;
		else transform.position = p;
	}

	float Ease(float t)
	{
		const float s = 1.70158f;
		switch (ease)
		{
			case EaseType.easeOutBack:
				t -= 1f;
				return t * t * ((s + 1f) * t + s) + 1f;
			case EaseType.easeInOutBack:
				const float s2 = s * 1.525f;
				t *= 2f;
				if (t < 1f) return 0.5f * t * t * ((s2 + 1f) * t - s2);
				t -= 2f;
				return 0.5f * (t * t * ((s2 + 1f) * t + s2) + 2f);
			default:
				return t;
		}
	}
}

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	public static Vector3[] GetPath(string requestedName)
	{
		foreach (iTweenPath p in FindObjectsOfType<iTweenPath>())
			if (p != null && string.Equals(p.pathName, requestedName, StringComparison.OrdinalIgnoreCase))
				return p.nodes.ToArray();
		Debug.LogError("iTweenPath: no path named " + requestedName);
		return null;
	}
}
