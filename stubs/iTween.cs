// Stand-in for the iTween tweening library: each tween is a component that the frames advance.
using System;
using System.Collections;
using UnityEngine;

/// <summary>One running tween, and the calls that start and stop them.</summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring }

	float delay, time, elapsed;
	EaseType ease;
	Action<float> step;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		float from = Number(args, "from"), to = Number(args, "to");
		Add(target, args, v => target.SendMessage((string)args["onupdate"], Lerp(from, to, v)));
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		// This stub always sets localPosition and keeps z, whereas iTween's MoveTo moves world
		// position unless islocal is set.
		Vector3 a = t.localPosition, b = new Vector3(Number(args, "x"), Number(args, "y"), a.z);
		Add(target, args, v => t.localPosition = new Vector3(Lerp(a.x, b.x, v), Lerp(a.y, b.y, v), a.z));
	}

	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Vector3 b = t.localScale, a = t.localScale = new Vector3(Number(args, "x"), Number(args, "y"), b.z);
		Add(target, args, v => t.localScale = new Vector3(Lerp(a.x, b.x, v), Lerp(a.y, b.y, v), b.z));
	}

	public static void Stop(GameObject target) => target.components.RemoveAll(c => c is iTween);

	static void Add(GameObject target, Hashtable args, Action<float> step)
	{
		iTween tween = target.AddComponent<iTween>();
		(tween.delay, tween.time, tween.ease, tween.step) = (Number(args, "delay"), Number(args, "time"), (EaseType)args["easetype"], step);
	}

	static float Number(Hashtable args, string key) => Convert.ToSingle(args[key] ?? 0);

	static float Lerp(float a, float b, float v) => v == 1 ? b : a + (b - a) * v;

	void Update()
	{
		elapsed += Time.deltaTime;
		// The spring curve used below is this stub's own formula, not iTween's spring easing.
		float t = Math.Clamp((elapsed - delay) / time, 0, 1);
		// spring overshoots, then settles on the target
		if (elapsed >= delay)
			step(ease == EaseType.linear ? t : 1 - (float)(Math.Cos(t * Math.PI * 2.5) * Math.Pow(1 - t, 2)));
		if (t == 1)
			gameObject.components.Remove(this);
	}
}
