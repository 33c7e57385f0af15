// The levels as the original scenes held them: each level's objects, their tags, the real components and the
// inspector values the code needs. Asset fields the scenes leave empty get blank placeholders named after the field.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class Levels
{
	public const string First = "StartTouch";
	static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

	public static void Register()
	{
		builders[First] = StartTouchLevel;
		builders["StartMain"] = StartMainLevel;
		RegisterSelect();
		RegisterGame();
		// A level with no builder gives null.
		Engine.LevelLoader = level => builders.TryGetValue(level, out Action b) ? b : null;
		// This is the default hook; Dungeon swaps it out for a while and posts it back.
		Engine.Prepare = Placeholders;
	}
	static partial void RegisterSelect();	// Levels.Select.cs: CharicSelect, CreateCharicter
	static partial void RegisterGame();		// Levels.Game.cs: MainGame and the towns

	static GameObject Make(string name, string tag = "Untagged", GameObject parent = null)
	{
		var g = new GameObject(name) { tag = tag };
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}

	static GameObject MainCamera()
	{
		GameObject cam = Make("Main Camera", "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioListener>();
		return cam;
	}

	/// <summary>The object that lives through every level (its InitinfoCharic keeps it): built once, by the first level that finds it missing.</summary>
	static GameObject Info()
	{
		// Info is found by its tag, so the first level builds it and every later call returns that
		// same object.
		GameObject info = GameObject.FindWithTag("info");
		if (info != null) return info;
		info = Make("info", "info");
		info.AddComponent<InitinfoCharic>();
		info.AddComponent<CrystalOptionSaveLoad>();
		info.AddComponent<menuGUI>();
		info.AddComponent<DRATADEXChartboostScript>();
		info.AddComponent<DRATADEXNoticeScript>();
		info.AddComponent<DRATADEXTapjoySrcipt>();
		return info;
	}

	static void StartTouchLevel()
	{
		Info();
		MainCamera();
		GameObject splash = Make("StartTouch");
		splash.AddComponent<AudioSource>();
		splash.AddComponent<StartTouch>().levelToLoad = "StartMain";
	}

	static void StartMainLevel()
	{
		GameObject info = Info();
		// the notice plug-in answers "Main Camera": the title's banner script stands there
		DRATADEXNoticeScript banner = MainCamera().AddComponent<DRATADEXNoticeScript>();
		GameObject main = Make("StartMain");
		main.AddComponent<AudioSource>();
		StartMain start = main.AddComponent<StartMain>();
		// StartMain gets 12 empty entries here.
		start.info = new string[12];
		start.OptSct = info.GetComponent<CrystalOptionSaveLoad>();
		start.NewBanner = banner;
		main.AddComponent<XmlinfoRead>().MainStart = start;
	}

	static readonly Type[] assetTypes = { typeof(Texture), typeof(AudioClip), typeof(GUISkin), typeof(Material), typeof(Font), typeof(AnimationClip), typeof(Mesh) };

	/// <summary>Public asset fields that a level leaves empty get a blank placeholder named after the field; other empty serialized fields are filled as Unity's serializer does.</summary>
	static void Placeholders(GameObject g)
	{
		// Only public instance fields are visited; non-public serialized fields are left as they
		// are.
		foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
			foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type t = f.FieldType;
				object v = f.GetValue(b);
				// A null script field that finds no single match stays null and never reaches the
				// branches below.
				if (typeof(MonoBehaviour).IsAssignableFrom(t) && v == null)
				{
					// a script reference the scene held: the level's one script of that type
					Component[] found = UnityEngine.Object.FindObjectsOfType(t) as Component[] ?? new Component[0];
					// When none or several scripts of the type exist, the field stays null.
					if (found.Length == 1) f.SetValue(b, found[0]);
				}
				else if (t == typeof(GUIStyle))
				{
					if (v == null) f.SetValue(b, new GUIStyle { name = f.Name });
					else if (((GUIStyle)v).name == "") ((GUIStyle)v).name = f.Name;
				}
				else if (Array.Exists(assetTypes, a => a.IsAssignableFrom(t)) && v == null)
					f.SetValue(b, Blank(t, f.Name));
				else if (v == null && (t == typeof(string) || t.IsArray || (t.IsClass && t.IsSerializable && !typeof(UnityEngine.Object).IsAssignableFrom(t))))
					// Unity's serializer leaves no public string, array or serializable class empty
					f.SetValue(b, t == typeof(string) ? "" : t.IsArray ? Array.CreateInstance(t.GetElementType(), 0) : Activator.CreateInstance(t));
				else if (t.IsArray && v is Array arr && (t.GetElementType() == typeof(GUIStyle) || Array.Exists(assetTypes, a => a.IsAssignableFrom(t.GetElementType()))))
					for (int i = 0; i < arr.Length; i++)
						if (arr.GetValue(i) == null) arr.SetValue(t.GetElementType() == typeof(GUIStyle) ? new GUIStyle { name = f.Name + "[" + i + "]" } : Blank(t.GetElementType(), f.Name + "[" + i + "]"), i);
			}
	}
	static object Blank(Type t, string name)
	{
		// A Texture field gets a Texture2D.
		var o = (UnityEngine.Object)Activator.CreateInstance(t == typeof(Texture) ? typeof(Texture2D) : t);
		o.name = name;
		return o;
	}
}
