// The host's scene-building helpers: objects with a tag, renderer, box and body, as the Unity
// editor would have placed them, and Fill, which gives every public reference a component leaves
// unset a blank placeholder (no art here: a placeholder object, or a material with the field's name).
using System;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	// an object at a place, with a tag and, where it shows, a renderer
	public static GameObject Make(string sName, string sTag, float x, float y, float z = 0f, bool bShows = true)
	{
		GameObject go = new GameObject(sName);
		if (sTag != null) go.tag = sTag;
		go.transform.position = new Vector3(x, y, z);
		if (bShows) go.AddComponent<Renderer>().material = new Material(sName);
		return go;
	}

	// a child that follows its parent
	public static GameObject Child(GameObject parent, string sName, string sTag, float dx, float dy, float dz = 0f, bool bShows = true)
	{
		GameObject go = Make(sName, sTag, 0, 0, 0, bShows);
		go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(dx, dy, dz);
		return go;
	}

	public static BoxCollider Box(GameObject go, float w, float h, float d, bool bTrigger = false)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(w, h, d);
		box.isTrigger = bTrigger;
		return box;
	}

	public static Rigidbody Body(GameObject go, bool bKinematic, bool bGravity)
	{
		Rigidbody rb = go.AddComponent<Rigidbody>();
		rb.isKinematic = bKinematic;
		rb.useGravity = bGravity;
		return rb;
	}

	// a script on an object, its settings made before its unset references get placeholders
	public static T Put<T>(GameObject go, System.Action<T> set = null) where T : MonoBehaviour, new()
	{
		T c = go.AddComponent<T>();
		if (set != null) set(c);
		Fill(c);
		return c;
	}

	// every unset public reference (and unset array element) gets a blank placeholder
	public static void Fill(Component c)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type t = f.FieldType;
			if (t.IsArray && f.GetValue(c) != null)
			{
				Array a = (Array)f.GetValue(c);
				for (int i = 0; i < a.Length; i++)
					if (a.GetValue(i) == null) a.SetValue(Blank(c, f.Name + i, t.GetElementType()), i);
			}
			else if (f.GetValue(c) == null)
				f.SetValue(c, Blank(c, f.Name, t));
		}
	}

	static object Blank(Component owner, string sField, Type t)
	{
		string sName = owner.GetType().Name + "." + sField;
		if (t == typeof(Material)) return new Material(sName);
		if (t == typeof(GUISkin)) return new GUISkin { name = sName };
		if (t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t)) return null;
		GameObject go = Child(owner.gameObject, sName, null, 0, 0, 0, t != typeof(AudioSource));
		if (go.renderer != null) go.renderer.enabled = false;
		if (t == typeof(GameObject)) return go;
		if (t == typeof(Transform)) return go.transform;
		Component part = go.GetComponent(t) ?? go.AddComponent(t);
		if (part is Rigidbody) ((Rigidbody)part).isKinematic = true;
		return part;
	}
}
