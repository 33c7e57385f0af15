// Engine stand-in (Unity 4 is not here): objects, components, the hierarchy, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	/// <summary>
	/// The type given is dropped, and AddComponent adds no required component in this stub, unlike
	/// Unity, which adds the missing one.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)] public class RequireComponent : Attribute { public RequireComponent(Type t) { } }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string s) { } }

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public partial class Object
	{
		static int nextId;
		[NonSerialized] internal int id = ++nextId;
		[NonSerialized] internal bool destroyed;
		public string name;

		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && IsNull(this); }
		public override int GetHashCode() { return id; }

		public static Object Instantiate(Object original) { return Engine.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null, null); }
		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { if (obj) Engine.ScheduleDestroy(obj, t); }
		public static void DestroyObject(Object obj) { Destroy(obj, 0); }
		public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go) go.transform.root.gameObject.keep = true;
		}
		public static Object[] FindObjectsOfType(Type t) { return Engine.Components(true).Where(c => t.IsInstanceOfType(c)).ToArray(); }
	}

	public partial class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		[NonSerialized] internal bool activeSelfFlag = true;
		[NonSerialized] internal bool keep;
		[NonSerialized] internal bool inScene;
		[NonSerialized] internal readonly List<Component> components = new List<Component>();

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		public GameObject(string name, params Type[] types) : this(name, true) { foreach (Type t in types) AddComponent(t); }
		internal GameObject(string name, bool scene)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			if (scene) Engine.AddToScene(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy { get { return activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			activeSelfFlag = value;
			Engine.ActiveChanged(this);
		}
		public void SetActiveRecursively(bool value)
		{
			foreach (Transform c in transform.Children()) c.gameObject.SetActiveRecursively(value);
			SetActive(value);
		}

		public Component AddComponent(Type t)
		{
			Component c = (Component)Activator.CreateInstance(t);
			c.go = this;
			// The name is copied once, so renaming the GameObject later leaves its components'
			// names unchanged. In Unity, a component's name is always its GameObject's name.
			c.name = name;
			components.Add(c);
			Engine.Added(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { return AddComponent(Engine.FindType(className)); }

		public Component GetComponent(Type t) { return components.FirstOrDefault(c => !c.destroyed && t.IsInstanceOfType(c)); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type); }
		public Component[] GetComponents(Type t) { return components.Where(c => !c.destroyed && t.IsInstanceOfType(c)).ToArray(); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().Where(c => !c.destroyed).ToArray(); }
		public Component GetComponentInChildren(Type t)
		{
			if (!activeInHierarchy) return null;
			return GetComponent(t) ?? transform.Children().Select(c => c.gameObject.GetComponentInChildren(t)).FirstOrDefault(c => c != null);
		}
		public T GetComponentInChildren<T>() where T : Component { return (T)GetComponentInChildren(typeof(T)); }
		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			var all = new List<T>();
			if (includeInactive || activeInHierarchy)
			{
				all.AddRange(GetComponents<T>());
				foreach (Transform c in transform.Children()) all.AddRange(c.gameObject.GetComponentsInChildren<T>(includeInactive));
			}
			return all.ToArray();
		}

		public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }
		public void SendMessage(string method, object value, SendMessageOptions options)
		{
			bool hit = false;
			foreach (Component c in components.ToArray())
				if (!c.destroyed && c is MonoBehaviour) hit |= Engine.Invoke(c, method, value);
			// A missing receiver is only logged when Engine.Verbose is set, and then with
			// Debug.Log. Unity logs an error whenever RequireReceiver finds no receiver.
			if (!hit && options == SendMessageOptions.RequireReceiver && Engine.Verbose)
				Debug.Log("SendMessage " + method + " has no receiver on " + name);
		}
		public void BroadcastMessage(string method) { BroadcastMessage(method, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string method, object value) { BroadcastMessage(method, value, SendMessageOptions.RequireReceiver); }
		/// <summary>
		/// options is only passed down to the children. Each object is sent DontRequireReceiver, so
		/// a hierarchy with no receiver is never reported, unlike Unity under RequireReceiver.
		/// </summary>
		public void BroadcastMessage(string method, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
			foreach (Transform c in transform.Children()) c.gameObject.BroadcastMessage(method, value, options);
		}

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split('/');
				Transform t = Find(parts[0])?.transform;
				for (int i = 1; t != null && i < parts.Length; i++) t = t.Find(parts[i]);
				return t?.gameObject;
			}
			return Engine.Scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.Scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
	}

	public partial class Component : Object
	{
		[NonSerialized] internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Component GetComponent(Type t) { return go.GetComponent(t); }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public Component[] GetComponents(Type t) { return go.GetComponents(t); }
		public T[] GetComponents<T>() where T : Component { return go.GetComponents<T>(); }
		public Component GetComponentInChildren(Type t) { return go.GetComponentInChildren(t); }
		public T GetComponentInChildren<T>() where T : Component { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return go.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return go.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string method) { go.SendMessage(method); }
		public void SendMessage(string method, object value) { go.SendMessage(method, value); }
		public void SendMessage(string method, object value, SendMessageOptions options) { go.SendMessage(method, value, options); }
		public void BroadcastMessage(string method) { go.BroadcastMessage(method); }
		public void BroadcastMessage(string method, object value) { go.BroadcastMessage(method, value); }
	}

	public partial class Behaviour : Component
	{
		[NonSerialized] internal bool enabledFlag = true;
		public bool enabled
		{
			get { return enabledFlag; }
			set { if (enabledFlag != value) { enabledFlag = value; Engine.EnabledChanged(this); } }
		}
	}

	public partial class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	public partial class Transform : Component, IEnumerable
	{
		[NonSerialized] Transform parentT;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal IEnumerable<Transform> Children() { return children.Where(c => !c.destroyed).ToArray(); }
		public IEnumerator GetEnumerator() { return Children().GetEnumerator(); }
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				t = t?.Children().FirstOrDefault(c => c.gameObject.name == part);
			}
			return t;
		}
		public Transform root { get { return parentT == null ? this : parentT.root; } }

		public Transform parent
		{
			get { return parentT; }
			// World position and rotation are restored after the change, but localScale is left as
			// it is. lossyScale can therefore change, whereas Unity's parent setter also keeps the
			// world scale.
			set
			{
				Vector3 p = position; Quaternion r = rotation;
				parentT?.children.Remove(this);
				parentT = value;
				value?.children.Add(this);
				position = p; rotation = r;
			}
		}
		internal void SetParentLocal(Transform p) { parentT?.children.Remove(this); parentT = p; p?.children.Add(this); }

		public Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }
		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
			set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, l = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x == 0 ? 0 : l.x / s.x, s.y == 0 ? 0 : l.y / s.y, s.z == 0 ? 0 : l.z / s.z);
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 p) { if ((p - position).sqrMagnitude > 0) rotation = Quaternion.LookRotation(p - position); }
	}
}
