// Does the engine's scene loading: for each scene name the game loads it creates the objects, components and
// inspector values that the scene's scripts look up. Generic by reflection; the per-scene files fill in the rest.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	static readonly List<GameObject> roots = new List<GameObject>();
	static int slot;

	public static void Build(string name)
	{
		roots.Clear();
		slot = 0;
		if (name == "Premenu" || name == "Menu" || name == "Loading")
			BuildMenuSide(name);
		else if (name.StartsWith("LEVEL"))
			BuildLevel(name);
		else if (name.StartsWith("Helplevel"))
			BuildHelp(name);
		else if (name == "Levelcomplete")
			BuildResult(name);
		else if (name == "Covershooter")
			BuildCover(name);
		else
		{
			EngineLoop.Log.WriteLine("no scene named " + name);
			return;
		}
		foreach (GameObject root in roots.ToArray())
			root.SetActive(true);
	}

	static partial void BuildMenuSide(string name);
	static partial void BuildLevel(string name);
	static partial void BuildHelp(string name);
	static partial void BuildResult(string name);
	static partial void BuildCover(string name);

	// A root object holding these scripts (plus a camera on the plain 2D screen, and the plain kit), woken when the whole
	// scene is built.
	// Its fields are filled by Fill, after every script of the scene is added.
	public static GameObject Add(string name, params Type[] scripts)
	{
		GameObject go = Plain(name, null);
		go.SetActive(false);
		go.AddComponent<Camera>().orthographic = true;
		foreach (Type script in scripts)
			go.AddComponent(script);
		roots.Add(go);
		return go;
	}

	// A plain object that a script looks up or taps: collider, sprite, text and audio, at its own point on the screen.
	public static GameObject Plain(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent;
		go.transform.position = new Vector3((slot % 96) * 0.25f - 12f, (slot / 96) * 0.25f - 5f, slot * 0.001f);
		slot++;
		go.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<TextMesh>();
		go.AddComponent<AudioSource>();
		return go;
	}

	// Plain children of a parent, by name.
	public static void Children(GameObject parent, params string[] names)
	{
		foreach (string n in names)
			Plain(n, parent.transform);
	}

	// Fills every null public field of every script added so far: a scene script of the field's type when the
	// scene has one, else a new child object named after the field; arrays get ArraySize elements.
	public const int ArraySize = 10;

	public static void Fill()
	{
		foreach (GameObject root in roots.ToArray())
			foreach (MonoBehaviour script in root.GetComponents<MonoBehaviour>())
				Fill(script);
	}

	public static void Fill(MonoBehaviour script)
	{
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.IsInitOnly || f.GetValue(script) != null && !(f.GetValue(script) is Array a && a.Length == 0))
				continue;
			Type t = f.FieldType;
			if (t.IsArray)
			{
				Type e = t.GetElementType();
				if (!typeof(UnityEngine.Object).IsAssignableFrom(e) && !e.IsPrimitive && e != typeof(string) && e != typeof(Vector3))
					continue;
				Array values = Array.CreateInstance(e, ArraySize);
				for (int i = 0; i < ArraySize; i++)
					values.SetValue(e == typeof(string) ? "" : Make(e, f.Name + (i + 1), script.transform), i);
				f.SetValue(script, values);
			}
			else if (typeof(UnityEngine.Object).IsAssignableFrom(t))
				f.SetValue(script, Make(t, f.Name, script.transform));
		}
	}

	static object Make(Type t, string name, Transform parent)
	{
		if (t.IsValueType)
			return Activator.CreateInstance(t);
		if (typeof(MonoBehaviour).IsAssignableFrom(t))
		{
			foreach (GameObject root in roots)
			{
				Component existing = root.GetComponent(t);
				if (existing != null)
					return existing;
			}
		}
		if (t == typeof(GameObject))
			return Plain(name, parent).gameObject;
		if (t == typeof(Transform))
			return Plain(name, parent).transform;
		if (typeof(Component).IsAssignableFrom(t))
		{
			GameObject go = Plain(name, parent);
			Component made = go.GetComponent(t) ?? go.AddComponent(t);
			// a camera a script raycasts its buttons with: on the plain 2D screen
			if (made is Camera camera)
				camera.orthographic = true;
			return made;
		}
		UnityEngine.Object plain = (UnityEngine.Object)Activator.CreateInstance(t);
		plain.name = name;
		return plain;
	}

	// The first object of that name among the scene's roots and their children, active or not.
	public static GameObject Named(string name)
	{
		return roots.SelectMany(r => r.GetComponentsInChildren<Transform>(true)).Select(t => t.gameObject).FirstOrDefault(g => g.name == name);
	}
}
