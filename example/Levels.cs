// The level builders: each builds a level's objects in code, wired the way its scripts expect,
// with blank placeholder art and clips named after the fields that hold them.
using System;
using System.Reflection;
using UnityEngine;

public static partial class Levels
{
	public static void Build(string level)
	{
		switch (level)
		{
			case "Loading": Loading_Level(); break;
			case "iPad": iPad_Level(); break;
			case "iPhone": iPhone_Level(); break;
			case "TikiRiver": TikiRiver_Level(); break;
			case "Bowling": Bowling_Level(); break;
			default: Engine.Print("level " + level + " is not built by this host"); break;
		}
	}

	/// <summary>An object with blank art and a collider, under parent.</summary>
	public static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<Renderer>();
		go.AddComponent<Collider>();
		if (parent != null) go.transform.parent = parent;
		go.active = active;
		return go;
	}

	/// <summary>Gives each empty field of the script an object, text, source, clip, texture or material named after it.</summary>
	public static T Fill<T>(T script) where T : Component
	{
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.GetValue(script) != null) continue;
			Type t = f.FieldType;
			object value = null;
			if (t == typeof(GameObject)) value = Make(f.Name, script.transform);
			else if (t == typeof(Transform)) value = Make(f.Name, script.transform).transform;
			else if (t == typeof(TextMesh)) value = Make(f.Name, script.transform).AddComponent<TextMesh>();
			else if (t == typeof(Renderer)) value = Make(f.Name, script.transform).renderer;
			else if (t == typeof(ParticleEmitter)) value = Make(f.Name, script.transform).AddComponent<ParticleEmitter>();
			else if (t == typeof(AudioSource))
			{
				AudioSource source = Make(f.Name, script.transform).AddComponent<AudioSource>();
				source.clip = new AudioClip(f.Name);
				value = source;
			}
			else if (t == typeof(AudioClip)) value = new AudioClip(f.Name);
			else if (t == typeof(Texture)) value = new Texture { name = f.Name };
			else if (t == typeof(Material)) value = new Material { name = f.Name };
			else if (t == typeof(Font)) value = new Font { name = f.Name };
			if (value != null) f.SetValue(script, value);
		}
		return script;
	}

	public static T Add<T>(string name, Transform parent = null) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	public static Texture[] Textures(string name, int count)
	{
		Texture[] textures = new Texture[count];
		for (int i = 0; i < count; i++) textures[i] = new Texture { name = name + i };
		return textures;
	}

	/// <summary>The level's camera under a parent rig.</summary>
	public static Transform Camera_Rig()
	{
		GameObject rig = new GameObject("CAMERA_RIG");
		GameObject camera = new GameObject("CAMERA");
		camera.AddComponent<Camera>();
		camera.transform.parent = rig.transform;
		return camera.transform;
	}

	static void Loading_Level()
	{
		Camera_Rig();
		Fill(Add<Loading>("Loading"));
	}
}
