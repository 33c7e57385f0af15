// Engine stand-in (Unity 4 is not here): the rest of what the game's scripts call — particles, contacts,
// the device calls, gizmos and GUI events. Nothing is shown or felt; the values hold.
namespace UnityEngine
{
	public partial class ParticleEmitter : Component
	{
	}
	public partial class GameObject
	{
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
	}
	public partial class Component
	{
		public ParticleEmitter particleEmitter { get { return go.particleEmitter; } }
	}

	public partial class GUIElement
	{
		/// <summary>Unity 4's GameObject.active through the element.</summary>
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
	}

	public partial class MonoBehaviour
	{
		public Coroutine StartCoroutine_Auto(System.Collections.IEnumerator routine) { return StartCoroutine(routine); }
	}

	public partial struct ContactPoint
	{
		public Vector3 point, normal;
		public Collider thisCollider, otherCollider;
	}
	public partial class Collision
	{
		/// <summary>One contact, at the middle of the two bounds' overlap.</summary>
		public ContactPoint[] contacts { get { return new[] { new ContactPoint { point = collider.bounds.center, otherCollider = collider } }; } }
	}
	public partial class Collider
	{
		public Vector3 ClosestPointOnBounds(Vector3 p)
		{
			Bounds b = bounds;
			return new Vector3(Mathf.Clamp(p.x, b.min.x, b.max.x), Mathf.Clamp(p.y, b.min.y, b.max.y), Mathf.Clamp(p.z, b.min.z, b.max.z));
		}
	}

	public partial struct Color
	{
		public static bool operator ==(Color a, Color b) { return a.r == b.r && a.g == b.g && a.b == b.b && a.a == b.a; }
		public static bool operator !=(Color a, Color b) { return !(a == b); }
	}
	public partial class Texture2D
	{
		public Color GetPixelBilinear(float u, float v) { return Color.white; }
	}

	public enum iPhoneScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }
	public static partial class iPhoneSettings { public static iPhoneScreenOrientation screenOrientation; }
	public static partial class iPhoneUtils { public static void Vibrate() { } }

	public static partial class Gizmos
	{
		public static Color color;
		public static void DrawCube(Vector3 center, Vector3 size) { }
	}

	public enum EventType { MouseDown = 0, MouseUp = 1, MouseDrag = 3, KeyDown = 4, KeyUp = 5, Repaint = 7, Layout = 8 }
	/// <summary>The GUI runs one pass a frame: its event is the repaint.</summary>
	public partial class Event
	{
		public EventType type = EventType.Repaint;
		public static Event current { get; } = new Event();
	}
}
