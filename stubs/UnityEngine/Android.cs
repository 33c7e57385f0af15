// Engine stand-in (Unity 4 is not here): the Java bridge. A Java class name is looked up as the C# type of
// that full name among the stand-ins in stubs/; calls go to its public method of that name by reflection.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public partial class AndroidJavaObject : IDisposable
	{
		internal readonly Type type;
		internal readonly object target;

		internal AndroidJavaObject(object target) { this.target = target; type = target.GetType(); }
		protected AndroidJavaObject(string className, bool isClass) { type = Lookup(className); }
		public AndroidJavaObject(string className, params object[] args)
		{
			type = Lookup(className);
			target = Activator.CreateInstance(type, args);
		}
		static Type Lookup(string className)
		{
			Type t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className, false)).FirstOrDefault(x => x != null);
			if (t == null) throw new Exception("java.lang.ClassNotFoundException: " + className);
			return t;
		}

		object Run(bool isStatic, string method, object[] args)
		{
			args = args ?? new object[0];
			// The method is matched by name and argument count only, and the first one found wins;
			// Unity picks the Java method by a signature built from the argument types.
			MethodInfo m = type.GetMethods(BindingFlags.Public | (isStatic ? BindingFlags.Static : BindingFlags.Instance))
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
			if (m == null) throw new Exception("java.lang.NoSuchMethodError: " + type.FullName + "." + method);
			try { return m.Invoke(isStatic ? null : target, args); }
			catch (TargetInvocationException e) { throw e.InnerException; }
		}
		static T As<T>(object v)
		{
			if (v == null || v is T) return (T)v;
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(v);
			return (T)Convert.ChangeType(v, typeof(T));
		}
		public void Call(string method, params object[] args) { Run(false, method, args); }
		public T Call<T>(string method, params object[] args) { return As<T>(Run(false, method, args)); }
		public void CallStatic(string method, params object[] args) { Run(true, method, args); }
		public T CallStatic<T>(string method, params object[] args) { return As<T>(Run(true, method, args)); }
		public T GetStatic<T>(string field)
		{
			FieldInfo f = type.GetField(field, BindingFlags.Public | BindingFlags.Static);
			return As<T>(f != null ? f.GetValue(null) : type.GetProperty(field, BindingFlags.Public | BindingFlags.Static).GetValue(null));
		}
		public T Get<T>(string field) { return As<T>(type.GetField(field).GetValue(target)); }
		/// <summary>
		/// Dispose does nothing here, while Unity's releases the reference to the Java object.
		/// </summary>
		public void Dispose() { }
	}

	public partial class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className, true) { }
	}
}
