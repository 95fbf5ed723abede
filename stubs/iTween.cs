// Replacement for the iTween plug-in: the calls the game's scripts make. A tween is a behaviour on the
// tweened object that moves it or fades it (its and its children's sprite and text colours) frame by
// frame over game time, linearly whatever the easeType, then sends its oncomplete message to the object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private Hashtable args;
	private bool fade, begun;
	private double elapsed;
	private Vector3 startPosition, endPosition;
	private float startAlpha, endAlpha;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false, false); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, false, true); }
	public static void MoveFrom(GameObject target, Vector3 position, float time) { MoveFrom(target, Hash("position", position, "time", time)); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, true, false); }
	public static void FadeTo(GameObject target, float alpha, float time) { FadeTo(target, Hash("alpha", alpha, "time", time)); }
	public static void FadeFrom(GameObject target, Hashtable args) { Launch(target, args, true, true); }

	// A From tween jumps to the given value now and goes back to the current one.
	private static void Launch(GameObject target, Hashtable args, bool fade, bool from)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.fade = fade;
		if (from)
		{
			tween.Begin();
			tween.Swap(ref tween.startPosition, ref tween.endPosition);
			tween.Swap(ref tween.startAlpha, ref tween.endAlpha);
			tween.Apply(0f);
		}
	}

	private float Number(string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	private void Swap<T>(ref T a, ref T b)
	{
		T c = a;
		a = b;
		b = c;
	}

	private bool local { get { return true.Equals(args["islocal"]); } }

	private Vector3 place
	{
		get { return local ? transform.localPosition : transform.position; }
		set { if (local) { transform.localPosition = value; } else { transform.position = value; } }
	}

	// Takes the current value and the one the arguments ask for.
	private void Begin()
	{
		begun = true;
		startPosition = place;
		endPosition = args.ContainsKey("position") ? (Vector3)args["position"] : startPosition;
		endPosition.x = Number("x", endPosition.x);
		endPosition.y = Number("y", endPosition.y);
		startAlpha = Alpha(transform);
		endAlpha = Number("alpha", startAlpha);
	}

	private static float Alpha(Transform t)
	{
		SpriteRenderer sprite = t.GetComponent<SpriteRenderer>();
		GUIText text = t.GetComponent<GUIText>();
		if (sprite) { return sprite.color.a; }
		if (text) { return text.color.a; }
		return t.childCount > 0 ? Alpha(t.GetChild(0)) : 1f;
	}

	private static void SetAlpha(Transform t, float alpha)
	{
		SpriteRenderer sprite = t.GetComponent<SpriteRenderer>();
		GUIText text = t.GetComponent<GUIText>();
		if (sprite) { sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, alpha); }
		if (text) { text.color = new Color(text.color.r, text.color.g, text.color.b, alpha); }
		for (int i = 0; i < t.childCount; i++)
		{
			SetAlpha(t.GetChild(i), alpha);
		}
	}

	private void Apply(float t)
	{
		if (fade) { SetAlpha(transform, startAlpha + (endAlpha - startAlpha) * t); }
		else { place = t >= 1f ? endPosition : startPosition + new Vector3((endPosition.x - startPosition.x) * t, (endPosition.y - startPosition.y) * t, (endPosition.z - startPosition.z) * t); }
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		double delay = Number("delay", 0f), time = Number("time", 1f);
		if (elapsed < delay) { return; }
		if (!begun) { Begin(); }
		float t = (elapsed - delay >= time) ? 1f : (float)((elapsed - delay) / time);
		Apply(t);
		if (t >= 1f)
		{
			destroyed = true;
			gameObject.components.Remove(this);
			if (args.ContainsKey("oncomplete")) { gameObject.SendMessage((string)args["oncomplete"]); }
		}
	}
}
