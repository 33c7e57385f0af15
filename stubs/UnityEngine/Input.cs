// Engine stand-in (Unity 4 is not here): touches and keys, fed by typed commands for the next frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, Menu = 319, Home = 278 }

	public partial struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
		public float deltaTime;
	}

	public static partial class Input
	{
		static readonly List<Touch> touchList = new List<Touch>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		/// <summary>A touch for the next frame, at screen pixels (origin at the bottom left, as Unity's touches).</summary>
		public static void AddTouch(float x, float y, TouchPhase phase)
		{
			touchList.Add(new Touch { fingerId = touchList.Count, position = new Vector2(x, y), phase = phase });
		}
		/// <summary>A key pressed and released in the next frame.</summary>
		public static void PressKey(KeyCode key) { keys.Add(key); }
		internal static void Clear() { touchList.Clear(); keys.Clear(); }

		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch(int i) { return touchList[i]; }
		public static bool GetKeyUp(KeyCode k) { return keys.Contains(k); }
	}
}
