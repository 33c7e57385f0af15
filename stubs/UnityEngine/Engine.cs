// Engine stand-in (Unity 4 is not here): the frame loop that plays Unity's part, the scene, level loads,
// coroutines, delayed Destroy and Instantiate's deep copy. The start drives it with RunFrame().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waiting;
		internal float resumeAt;
		internal bool done;
	}
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public static class Engine
	{
		/// <summary>
		/// Every frame adds 0.02 seconds times timeScale to the game time, however much real time
		/// passed; in Unity the frame time follows the real clock.
		/// </summary>
		public const float FrameTime = 0.02f;
		public static bool Verbose;
		/// <summary>Gives the builder of a level's objects by name, or null for a level it does not know; registered by the start.</summary>
		public static Func<string, Action> LevelLoader;
		/// <summary>Called for every object a level builds, before Awake (the start fills the inspector's blank assets).</summary>
		public static Action<GameObject> Prepare;
		public static bool QuitRequested { get; internal set; }

		internal static readonly List<GameObject> Scene = new List<GameObject>();
		static readonly List<MonoBehaviour> toAwake = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Action> posted = new List<Action>();
		static readonly List<Tuple<Object, float>> destroys = new List<Tuple<Object, float>>();
		static readonly List<Tuple<string, bool>> pendingLoads = new List<Tuple<string, bool>>();
		static int building;
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

		/// <summary>Empties the world: a fresh start of the game (tests use it between cases).</summary>
		public static void Reset()
		{
			Scene.Clear(); toAwake.Clear(); coroutines.Clear(); posted.Clear(); destroys.Clear(); pendingLoads.Clear();
			building = 0; Time.time = 0; Time.timeScale = 1; QuitRequested = false;
			Application.loadedLevelName = ""; AudioListener.volume = 1; Input.Clear(); GUI.Reset();
			ResetHooks?.Invoke();
		}
		/// <summary>Static state of stand-ins that a fresh start clears.</summary>
		public static event Action ResetHooks;

		/// <summary>Runs an action at the start of the next frame (how the Java side answers through UnitySendMessage).</summary>
		public static void Post(Action a) { lock (posted) posted.Add(a); }

		public static IEnumerable<GameObject> Objects { get { return Scene.ToArray(); } }
		internal static IEnumerable<Component> Components(bool activeOnly)
		{
			return Scene.ToArray().Where(g => !activeOnly || g.activeInHierarchy).SelectMany(g => g.components.ToArray()).Where(c => !c.destroyed);
		}
		static IEnumerable<MonoBehaviour> Live()
		{
			return Components(true).OfType<MonoBehaviour>().Where(b => b.enabledFlag && b.awoken);
		}

		internal static void AddToScene(GameObject g) { g.inScene = true; Scene.Add(g); }
		/// <summary>Takes an object (and its children) out of the scene: it becomes a prefab that Instantiate copies.</summary>
		public static GameObject MakePrefab(GameObject g)
		{
			foreach (Transform t in g.GetComponentsInChildren<Transform>(true))
			{
				t.gameObject.inScene = false;
				Scene.Remove(t.gameObject);
				toAwake.RemoveAll(b => b.go == t.gameObject);
			}
			return g;
		}

		internal static void Added(Component c)
		{
			if (c is MonoBehaviour b && c.go.inScene)
			{
				if (building > 0 || !c.go.activeInHierarchy) toAwake.Add(b);
				else Wake(b);
			}
		}
		static void Wake(MonoBehaviour b)
		{
			if (b.awoken || b.destroyed) return;
			b.awoken = true;
			Invoke(b, "Awake", null);
			if (b.enabledFlag && !b.destroyed) Invoke(b, "OnEnable", null);
		}
		static void WakePending()
		{
			foreach (MonoBehaviour b in toAwake.ToArray())
				if (b.go.inScene && b.go.activeInHierarchy) { toAwake.Remove(b); Wake(b); }
		}
		internal static void ActiveChanged(GameObject g)
		{
			if (building > 0) return;
			bool on = g.activeInHierarchy;
			foreach (MonoBehaviour b in g.GetComponentsInChildren<MonoBehaviour>(true))
			{
				if (on && !b.awoken) { toAwake.Remove(b); Wake(b); }
				else if (b.awoken && b.enabledFlag && b.go.activeInHierarchy == on) Invoke(b, on ? "OnEnable" : "OnDisable", null);
			}
		}
		internal static void EnabledChanged(Behaviour b)
		{
			if (b is MonoBehaviour m && m.awoken && m.go.activeInHierarchy) Invoke(m, b.enabledFlag ? "OnEnable" : "OnDisable", null);
		}

		/// <summary>Builds objects as a level does: Awake waits until the whole level stands and its fields are set.</summary>
		public static void Build(Action build)
		{
			int before = Scene.Count;
			building++;
			try { build(); }
			finally { building--; }
			if (building == 0)
			{
				if (Prepare != null) foreach (GameObject g in Scene.Skip(before).ToArray()) Prepare(g);
				WakePending();
			}
		}

		public static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name, false);
				if (t != null) return t;
			}
			return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null).ToArray(); } })
				.FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
		}

		internal static MethodInfo Method(Type t, string name)
		{
			var key = Tuple.Create(t, name);
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				for (Type x = t; x != null && m == null; x = x.BaseType)
					m = x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(mi => mi.Name == name && mi.GetParameters().Length <= 1).OrderBy(mi => mi.GetParameters().Length).FirstOrDefault();
				methods[key] = m;
			}
			return m;
		}
		/// <summary>Calls a message method by name (any visibility, no or one parameter); a returned IEnumerator runs as a coroutine.</summary>
		internal static bool Invoke(Component c, string name, object arg)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 1 && arg != null && !ps[0].ParameterType.IsInstanceOfType(arg))
				arg = Convert.ChangeType(arg, ps[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture);
			object r;
			try { r = m.Invoke(c, ps.Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return true; }
			if (r is IEnumerator e2 && c is MonoBehaviour mb) StartCoroutine(mb, e2);
			return true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			Step(co);
			if (!co.done) coroutines.Add(co);
			return co;
		}
		static bool Ready(Coroutine co)
		{
			switch (co.waiting)
			{
				case null: return true;
				case WaitForSeconds _: return Time.time >= co.resumeAt;
				case Coroutine c: return c.done;
				case WWW w: return w.isDone;
				// WaitForFixedUpdate, WaitForEndOfFrame and any other yield go on in the next
				// frame's coroutine pass; Unity resumes the first two later in the same frame.
				default: return true;
			}
		}
		static void Step(Coroutine co)
		{
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); more = false; co.stack.Clear(); }
				if (!more) { if (co.stack.Count > 0) co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.waiting = y;
				if (y is WaitForSeconds ws) co.resumeAt = Time.time + ws.seconds;
				return;
			}
			co.done = true;
		}

		internal static void ScheduleDestroy(Object o, float t) { destroys.Add(Tuple.Create(o, Time.time + t)); }
		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				foreach (Transform c in g.transform.Children()) DestroyNow(c.gameObject);
				foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour m && m.awoken) Invoke(m, "OnDestroy", null);
				foreach (Component c in g.components) c.destroyed = true;
				g.destroyed = true;
				g.transform.SetParentLocal(null);
				Scene.Remove(g);
				coroutines.RemoveAll(co => co.owner.go == g);
			}
			else if (o is Component c)
			{
				if (c is MonoBehaviour m && m.awoken) Invoke(m, "OnDestroy", null);
				c.destroyed = true;
				c.go?.components.Remove(c);
				coroutines.RemoveAll(co => co.owner == c);
			}
			else o.destroyed = true;
		}

		internal static void RequestLoad(string level, bool additive) { pendingLoads.Add(Tuple.Create(level, additive)); }
		/// <summary>Loads a level at once (the start's first level, and the loads that a frame asked for).</summary>
		public static bool Load(string level, bool additive)
		{
			Action builder = LevelLoader?.Invoke(level);
			if (builder == null) { Debug.Log("Level '" + level + "' is not built by the start"); return false; }
			if (!additive)
				foreach (GameObject g in Scene.Where(g => g.transform.parent == null && !g.transform.root.gameObject.keep).ToArray()) DestroyNow(g);
			Build(builder);
			if (!additive) Application.loadedLevelName = level;
			// Every live behaviour gets 0 as the level number, whereas Unity passes the loaded
			// level's build index.
			foreach (MonoBehaviour b in Live().ToArray()) Invoke(b, "OnLevelWasLoaded", 0);
			return true;
		}

		/// <summary>One frame of Unity's loop.</summary>
		public static void RunFrame()
		{
			WakePending();
			foreach (MonoBehaviour b in Live().ToArray())
				if (!b.started && !b.destroyed) { b.started = true; Invoke(b, "Start", null); Invoke(b, "Main", null); }	// Unity runs a script's Main (UnityScript's body) as it runs Start
			Action[] todo;
			lock (posted) { todo = posted.ToArray(); posted.Clear(); }
			foreach (Action a in todo) a();
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			// FixedUpdate runs exactly once a frame, before Update; Unity may run it several times
			// or not at all in one frame.
			foreach (MonoBehaviour b in Live().ToArray()) if (b.started && !b.destroyed) Invoke(b, "FixedUpdate", null);
			Physics.Step();
			foreach (MonoBehaviour b in Live().ToArray()) if (b.started && !b.destroyed) Invoke(b, "Update", null);
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || co.owner.destroyed) { coroutines.Remove(co); continue; }
				if (!co.owner.go.activeInHierarchy || !Ready(co)) continue;
				Step(co);
				if (co.done) coroutines.Remove(co);
			}
			foreach (Animation a in Components(true).OfType<Animation>().ToArray()) a.Advance(Time.deltaTime);
			foreach (MonoBehaviour b in Live().ToArray()) if (b.started && !b.destroyed) Invoke(b, "LateUpdate", null);
			GUI.BeginFrame();
			// OnGUI runs once a frame with no layout pass; Unity calls it for each GUI event, at
			// least once for layout and once for repaint.
			foreach (MonoBehaviour b in Live().ToArray()) if (b.started && !b.destroyed) { GUI.BeginBehaviour(); Invoke(b, "OnGUI", null); }
			GUI.EndFrame();
			Input.Clear();
			foreach (var d in destroys.Where(d => Time.time >= d.Item2).ToArray()) { destroys.Remove(d); DestroyNow(d.Item1); }
			var loads = pendingLoads.ToArray();
			pendingLoads.Clear();
			foreach (var l in loads) Load(l.Item1, l.Item2);
		}

		// Instantiate: a deep copy of the object, its children and its components' fields; references inside the copy point to the copy.
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			// An asset with no copy of its own, such as a texture, mesh or clip, comes back as
			// itself; Unity's Instantiate returns a new object.
			if (src == null) return original is ICloneAsset a ? a.CloneAsset() : original;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			building++;
			GameObject copy;
			try
			{
				copy = CopyTree(src, null, map);
				foreach (var pair in map.ToArray())
					if (pair.Key is Component from) CopyFields(from, pair.Value, map);
				copy.name = src.name + "(Clone)";
				if (position.HasValue) copy.transform.position = position.Value;
				if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			}
			finally { building--; }
			// Inside a Build, the copy's Awake waits until the build ends; Unity calls it during
			// Instantiate.
			if (building == 0) WakePending();
			return original is Component oc ? (Object)map[oc] : copy;
		}
		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			var g = new GameObject(src.name, true) { tag = src.tag, layer = src.layer, activeSelfFlag = src.activeSelfFlag };
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.SetParentLocal(parent);
			foreach (Component c in src.components.Skip(1).Where(c => !c.destroyed).ToArray())
				map[c] = g.AddComponent(c.GetType());
			foreach (Transform t in src.transform.Children()) CopyTree(t.gameObject, g.transform, map);
			return g;
		}
		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			bool engine = from.GetType().Assembly == typeof(Engine).Assembly;
			for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly) continue;
					if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					f.SetValue(to, CloneValue(f.GetValue(from), map));
				}
		}
		static object CloneValue(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
			if (map.TryGetValue(v, out object m)) return m;
			if (v is Object) return v;
			if (v is Array a)
			{
				Array c = (Array)a.Clone();
				for (int i = 0; i < c.Length; i++) c.SetValue(CloneValue(a.GetValue(i), map), i);
				return c;
			}
			if (v is IList list && v.GetType().IsGenericType)
			{
				var c = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in list) c.Add(CloneValue(e, map));
				return c;
			}
			if (v.GetType().IsSerializable && !v.GetType().IsValueType)
			{
				object c = Activator.CreateInstance(v.GetType(), true);
				map[v] = c;
				CopyFields(v, c, map);
				return c;
			}
			return v;
		}
	}

	internal interface ICloneAsset { Object CloneAsset(); }
}
