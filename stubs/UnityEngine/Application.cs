// Engine stand-in (Unity 4 is not here): Application, Time, Debug, Screen, Resources, the assets and the sound.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown }

	public static partial class Application
	{
		/// <summary>The data folder: the setting GAME_DATA_DIR, else a folder "data" in the working folder.</summary>
		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				dir = Path.GetFullPath(string.IsNullOrEmpty(dir) ? "data" : dir);
				Directory.CreateDirectory(dir);
				return dir;
			}
		}
		/// <summary>
		/// Gives the same folder as persistentDataPath; in Unity dataPath is the game's own data
		/// folder, apart from it.
		/// </summary>
		public static string dataPath { get { return persistentDataPath; } }
		/// <summary>The setting GAME_LANGUAGE (a SystemLanguage name), else English.</summary>
		public static SystemLanguage systemLanguage
		{
			get { return Enum.TryParse(Environment.GetEnvironmentVariable("GAME_LANGUAGE"), true, out SystemLanguage l) ? l : SystemLanguage.English; }
		}
		public static string loadedLevelName { get; internal set; } = "";
		public static void LoadLevel(string name) { Engine.RequestLoad(name, false); }
		public static void LoadLevelAdditive(string name) { Engine.RequestLoad(name, true); }
		public static void Quit() { Debug.Log("Application.Quit"); Engine.QuitRequested = true; }
	}

	public static partial class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static partial class Debug
	{
		/// <summary>Where Debug.Log writes; the console unless a test points it elsewhere.</summary>
		public static TextWriter Out = Console.Out;
		public static void Log(object message) { Out.WriteLine(message); }
		public static void Log(object message, Object context) { Log(message); }
		/// <summary>
		/// Warnings print like plain log lines, with no warning marker.
		/// </summary>
		public static void LogWarning(object message) { Log(message); }
		public static void LogException(Exception e) { Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
	}

	public static partial class Screen
	{
		/// <summary>
		/// The size is fixed at 800 by 480 whatever the window; Unity reports the real screen size.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
		public static int sleepTimeout;
	}

	public static partial class Resources
	{
		/// <summary>Reads Resources/NAME.* beside the program (the build copies each part's Resources folder there).</summary>
		public static Object Load(string path) { return Load(path, typeof(TextAsset)); }
		public static Object Load(string path, Type type)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			// Only TextAsset can load; any other type gives null, while Unity also loads textures,
			// clips and prefabs.
			if (file == null || !type.IsAssignableFrom(typeof(TextAsset))) return null;
			return new TextAsset { name = Path.GetFileName(path), bytes = File.ReadAllBytes(file) };
		}
	}

	public partial class TextAsset : Object
	{
		public byte[] bytes;
		public string text { get { return new System.Text.UTF8Encoding(false).GetString(bytes).TrimStart('\uFEFF'); } }
	}
	public partial class Texture : Object { public int width = 64, height = 64; }
	public partial class Texture2D : Texture { }
	public partial class Font : Object { }
	public partial class Mesh : Object { }
	public partial class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader; Unity returns null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}
	public partial class Material : Object, ICloneAsset
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		readonly System.Collections.Generic.Dictionary<string, object> props = new System.Collections.Generic.Dictionary<string, object>();
		public Material() { }
		public Material(Material m) { name = m.name; shader = m.shader; color = m.color; mainTexture = m.mainTexture; foreach (var p in m.props) props[p.Key] = p.Value; }
		public void SetColor(string prop, Color c) { if (prop == "_Color") color = c; props[prop] = c; }
		public void SetTexture(string prop, Texture t) { if (prop == "_MainTex") mainTexture = t; props[prop] = t; }
		public void SetTextureOffset(string prop, Vector2 o) { props[prop + "_ST"] = o; }
		public Vector2 GetTextureOffset(string prop) { return props.TryGetValue(prop + "_ST", out object v) ? (Vector2)v : Vector2.zero; }
		Object ICloneAsset.CloneAsset() { return new Material(this); }
	}

	public partial class AudioClip : Object { public float length = 1; }
	public partial class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		/// <summary>How many times a sound was started here (the stand-in plays no sound).</summary>
		[NonSerialized] public int playCount;
		public void Play() { if (clip) { isPlaying = true; playCount++; } }
	}
	public partial class AudioListener : Behaviour
	{
		public static float volume = 1;
	}
}
