using System;
using System.IO;
using System.Linq;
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

	public void Dispose()
	{
		Engine.Reset();
		Debug.Out = Console.Out;
		if (Directory.Exists(DataDir)) Directory.Delete(DataDir, true);
	}
}
