// Engine stand-in (Unity 4 is not here): animations as timed clips. Nothing moves; a playing clip advances,
// stops (or loops) at its length, and sends its AnimationEvents to the object when its time passes them.
// Play of a clip that was never added nor asked for by name plays nothing, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	[Serializable]
	public sealed partial class AnimationEvent
	{
		public string functionName = "";
		public float time, floatParameter;
		public int intParameter;
		public string stringParameter = "";
		public Object objectReferenceParameter;
	}

	public partial class AnimationClip : Object
	{
		/// <summary>A clip that the level did not give a length plays one second.</summary>
		public float length = 1;
		public WrapMode wrapMode;
		[NonSerialized] internal List<AnimationEvent> eventList = new List<AnimationEvent>();
		public AnimationEvent[] events { get { return eventList.ToArray(); } set { eventList = new List<AnimationEvent>(value); } }
		public void AddEvent(AnimationEvent e) { eventList.Add(e); }
	}

	public sealed partial class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float time, speed = 1, weight = 1;
		public bool enabled;
		public WrapMode wrapMode;
		public float length { get { return clip.length; } }
	}

	public partial class Animation : Behaviour, IEnumerable
	{
		public AnimationClip clip;
		public WrapMode wrapMode;
		[NonSerialized] readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		// the clips added, by name: what Instantiate copies (the states are made again from them)
		List<string> clipNames = new List<string>();
		List<AnimationClip> clips = new List<AnimationClip>();

		public void AddClip(AnimationClip c, string name)
		{
			states[name] = new AnimationState { name = name, clip = c, wrapMode = c.wrapMode };
			if (!clipNames.Contains(name)) { clipNames.Add(name); clips.Add(c); }
		}
		void Copied()
		{
			if (states.Count < clipNames.Count)
				for (int i = 0; i < clipNames.Count; i++) if (!states.ContainsKey(clipNames[i])) states[clipNames[i]] = new AnimationState { name = clipNames[i], clip = clips[i], wrapMode = clips[i].wrapMode };
		}
		/// <summary>A clip the object holds, or null: Unity plays nothing for a name it does not hold.</summary>
		AnimationState Held(string name) { Copied(); return states.TryGetValue(name, out AnimationState s) ? s : null; }
		public AnimationState this[string name] { get { if (Held(name) == null) AddClip(new AnimationClip { name = name }, name); return states[name]; } }
		public IEnumerator GetEnumerator() { Copied(); return states.Values.ToList().GetEnumerator(); }
		public bool isPlaying { get { return states.Values.Any(s => s.enabled); } }
		public bool IsPlaying(string name) { Copied(); return states.TryGetValue(name, out AnimationState s) && s.enabled; }

		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
		public bool Play(PlayMode mode) { return Play(); }
		public bool Play(string name, PlayMode mode)
		{
			AnimationState s = Held(name);
			if (s == null) return false;
			foreach (AnimationState o in states.Values) if (o != s) o.enabled = false;
			if (!s.enabled) s.time = 0;
			s.enabled = true;
			return true;
		}
		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fade) { Play(name); }
		public void CrossFade(string name, float fade, PlayMode mode) { Play(name); }
		public void Blend(string name) { Blend(name, 1, 0.3f); }
		public void Blend(string name, float weight) { Blend(name, weight, 0.3f); }
		public void Blend(string name, float weight, float fade) { AnimationState s = Held(name); if (s == null) return; if (!s.enabled) s.time = 0; s.enabled = true; s.weight = weight; }
		public void Stop() { foreach (AnimationState s in states.Values) { s.enabled = false; s.time = 0; } }
		public void Stop(string name) { if (states.TryGetValue(name, out AnimationState s)) { s.enabled = false; s.time = 0; } }

		internal void Advance(float dt)
		{
			if (!enabled) return;
			foreach (AnimationState s in states.Values.Where(s => s.enabled).ToArray())
			{
				float from = s.time;
				s.time += dt * s.speed;
				foreach (AnimationEvent e in s.clip.eventList.Where(e => e.time >= from && e.time < s.time))
				{
					object arg = e.objectReferenceParameter != null ? e.objectReferenceParameter : e.stringParameter != "" ? e.stringParameter : e.intParameter != 0 ? (object)e.intParameter : e.floatParameter;
					gameObject.SendMessage(e.functionName, arg, SendMessageOptions.DontRequireReceiver);
				}
				WrapMode w = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
				if (s.time >= s.length)
				{
					if (w == WrapMode.Loop || w == WrapMode.PingPong) s.time -= s.length;
					else if (w != WrapMode.ClampForever) { s.enabled = false; s.time = 0; }
				}
			}
		}
	}
}
