using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh start of the game in its own data folder, driven by the start's typed commands.</summary>
public abstract class Play : IDisposable
{
	protected readonly string DataDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	protected Play()
	{
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
		Environment.SetEnvironmentVariable("GAME_LANGUAGE", null);
		Debug.Out = TextWriter.Null;
		Levels.Register();
	}

	/// <summary>Starts the game again (a new run of the program) at a level, keeping the data folder.</summary>
	protected void Restart(string level)
	{
		Engine.Reset();
		Engine.Load(level, false);
		Program.Frames(1);
	}

	protected void Do(params string[] commands) { foreach (string c in commands) Program.Run(c); }
	protected void Click(string name, int frames = 1) { Do("click " + name, "frames " + frames); }
	protected bool Drawn(string text) { return GUI.LastFrame.Any(i => i.Text == text); }
	protected T Get<T>(string obj) where T : Component { return GameObject.Find(obj).GetComponent<T>(); }

	/// <summary>Create on the slot shown in CharicSelect: the name typed in CreateCharicter, OK, and back.</summary>
	protected void Create(string name)
	{
		Click("CreatePlayerBtn", 2);
		Assert.Equal("CreateCharicter", Application.loadedLevelName);
		Do("type " + name, "frames 1");
		Click("BtnOk", 3);
		Assert.Equal("CharicSelect", Application.loadedLevelName);
	}

	protected Health Health { get { return Get<Health>("PlayerMain"); } }
	protected playerInventoryList Inven { get { return Get<playerInventoryList>("PlayerMain"); } }
	protected Vector3 PlayerAt { get { return GameObject.Find("Player").transform.position; } }

	/// <summary>A character made in slot 1, its save changed as play would have, then Play and the loading screen.</summary>
	protected void Enter(params string[] save) { Enter(null, save); }

	/// <summary>As Enter, with loaded run once MainGame is loaded, before its objects' first frame.</summary>
	protected void Enter(Action loaded, params string[] save)
	{
		Restart("CharicSelect");
		Create("Hunter");
		if (save.Length > 0) EditSave(1, save);
		Restart("CharicSelect");
		Click("PlayBtn");
		Assert.Equal("MainGame", Application.loadedLevelName);
		if (loaded != null) loaded();
		Do("frames 112");
	}

	/// <summary>A touch that begins and ends.</summary>
	protected void Touch(string at) { Do("touch " + at, "frames 1", "touch " + at + " Ended", "frames 1"); }

	/// <summary>The HUD's menu, then its buttons.</summary>
	protected void Menu(params string[] buttons) { Click("BackBtn", 2); foreach (string b in buttons) Click(b, 2); }

	/// <summary>Changes values of a slot's save, as earlier play would have: "MyLevel=2", "UseItemSlotSize[1]=3".</summary>
	protected void EditSave(int slot, params string[] values)
	{
		string path = Path.Combine(DataDir, "WriteLines" + slot + ".xml");
		XDocument doc = XDocument.Load(path);
		foreach (string v in values)
		{
			string[] kv = v.Split('=');
			string[] name = kv[0].TrimEnd(']').Split('[');
			XElement e = doc.Root.Element(name[0]);
			if (name.Length > 1) e = e.Elements().ElementAt(int.Parse(name[1]));
			e.Value = kv[1];
		}
		doc.Save(path);
	}

	public void Dispose()
	{
		Engine.Reset();
		Debug.Out = Console.Out;
		if (Directory.Exists(DataDir)) Directory.Delete(DataDir, true);
	}
}
