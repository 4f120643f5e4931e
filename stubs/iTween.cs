// Stand-in for the iTween animation library: moves, scales, rotates and fades reach their target
// after "time" (and "delay"), then "oncomplete" is sent to "oncompletetarget".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	char kind;
	Vector3 from, to;
	float elapsed, time, delay;
	bool stopped;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i].ToString()] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, 'm'); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, 's'); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, 'r'); }
	/// <summary>
	/// FadeTo here only waits out time and delay and then sends oncomplete, because Read and Write
	/// change nothing for it; iTween changes the object's alpha.
	/// </summary>
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, 'f'); }

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) { tween.stopped = true; Destroy(tween); }
	}

	static void Launch(GameObject target, Hashtable args, char kind)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.kind = kind;
		tween.time = Number(args, "time", 1);
		tween.delay = Number(args, "delay", 0);
		Vector3 current = tween.Read();
		Vector3 given = new Vector3(Number(args, "x", current.x), Number(args, "y", current.y), Number(args, "z", current.z));
		tween.from = kind == 's' ? given : current;
		tween.to = kind == 's' ? current : given;
		tween.Write(tween.from);
	}

	static float Number(Hashtable args, string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }

	bool local { get { return args.ContainsKey("islocal") && (bool)args["islocal"]; } }

	Vector3 Read()
	{
		if (kind == 'm') return local ? transform.localPosition : transform.position;
		if (kind == 's') return transform.localScale;
		return kind == 'r' ? transform.eulerAngles : Vector3.zero;
	}

	void Write(Vector3 value)
	{
		if (kind == 'm' && local) transform.localPosition = value;
		else if (kind == 'm') transform.position = value;
		else if (kind == 's') transform.localScale = value;
		else if (kind == 'r') transform.eulerAngles = value;
	}

	void Update()
	{
		if (stopped) return;
		bool unscaled = args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"];
		elapsed += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
		if (elapsed < delay) return;
		float done = time <= 0 ? 1 : Math.Min(1, (elapsed - delay) / time);
		// The value moves linearly and any easetype is ignored here, while iTween defaults to
		// easeOutExpo.
		Write(Vector3.Lerp(from, to, done));
		if (done < 1) return;
		stopped = true;
		Destroy(this);
		GameObject receiver = args["oncompletetarget"] as GameObject ?? gameObject;
		if (args["oncomplete"] is string method) receiver.SendMessage(method);
	}
}
