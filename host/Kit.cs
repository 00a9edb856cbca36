// What the scene set-ups build with: objects, components and blank placeholder assets.
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Shared helpers for the scene set-ups: each one creates or fills Unity objects and returns what
/// it made, so calls can be nested or chained.
/// </summary>
public static class Kit
{
	public static GameObject Obj(string name, Transform parent = null, Vector3 position = default, string tag = null)
	{
		var go = new GameObject(name);
		// SetParent with false keeps the local values, so the localPosition set next is relative
		// to the parent, or the world position when there is no parent.
		if (parent != null) go.transform.SetParent(parent, false);
		go.transform.localPosition = position;
		if (tag != null) go.tag = tag;
		return go;
	}

	/// <summary>Adds a component and gives its empty public asset fields blank placeholders.</summary>
	public static T Add<T>(GameObject go) where T : Component
	{
		T c = go.AddComponent<T>();
		Fill(c);
		return c;
	}

	public static void Fill(object script)
	{
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// A field that already holds a value is left alone, except a GUIStyle whose normal
			// background is null, which gets replaced by a style with a named placeholder
			// background.
			if (f.GetValue(script) != null && !(f.GetValue(script) is GUIStyle s && s.normal.background == null)) continue;
			Type t = f.FieldType;
			// Only Texture2D or Texture, AudioClip, GUIStyle and AnimationClip fields get
			// placeholders, each named after its field; fields of any other type stay null.
			if (t == typeof(Texture2D) || t == typeof(Texture)) f.SetValue(script, new Texture2D { name = f.Name });
			else if (t == typeof(AudioClip)) f.SetValue(script, new AudioClip { name = f.Name });
			else if (t == typeof(GUIStyle)) f.SetValue(script, Style(f.Name));
			else if (t == typeof(AnimationClip)) f.SetValue(script, new AnimationClip { name = f.Name, length = 1 });
		}
	}

	public static GUIStyle Style(string name) => new GUIStyle { normal = new GUIStyleState { background = new Texture2D { name = name } } };

	/// <summary>An Animation with clips of the given names and lengths (seconds).</summary>
	public static Animation Anim(GameObject go, params (string name, float length)[] clips)
	{
		// An existing Animation is reused, so repeated calls on one object add all their clips to
		// the same component.
		Animation a = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
		// Each clip is registered under its own name, so a[name] finds it later.
		foreach (var (name, length) in clips) a.AddClip(new AnimationClip { name = name, length = length }, name);
		return a;
	}

	public static BoxCollider Box(GameObject go, Vector3 size, bool trigger = false, Vector3 center = default)
	{
		BoxCollider b = go.AddComponent<BoxCollider>();
		b.size = size; b.isTrigger = trigger; b.center = center;
		return b;
	}

	public static Rigidbody Body(GameObject go, bool kinematic = true)
	{
		Rigidbody r = go.AddComponent<Rigidbody>();
		r.isKinematic = kinematic;
		return r;
	}
}
