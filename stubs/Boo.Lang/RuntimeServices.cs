// Stand-in for Boo.Lang.Runtime.RuntimeServices (the Boo runtime that Unity's UnityScript compiler links,
// not shipped with the game's code): Coerce and op_Addition, as the decompiled UnityScript in
// EnemyArea_TimeAttack and Dunger_ZakoSpwan_Dengeon_Attack calls them.
using System;
using System.Reflection;

namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		// Converts a value to the given type: the value itself when it already is one, numbers and
		// enums by System.Convert, otherwise through an implicit or explicit conversion operator.
		public static object Coerce(object value, Type toType)
		{
			if (value == null)
				return toType.IsValueType ? Activator.CreateInstance(toType) : null;
			Type fromType = value.GetType();
			if (toType.IsAssignableFrom(fromType))
				return value;
			if (toType.IsEnum)
				return Enum.ToObject(toType, Convert.ChangeType(value, Enum.GetUnderlyingType(toType)));
			if (toType.IsPrimitive && value is IConvertible)
				return Convert.ChangeType(value, toType);
			MethodInfo conversion = FindConversion(toType, fromType, toType) ?? FindConversion(fromType, fromType, toType);
			if (conversion != null)
				return conversion.Invoke(null, new object[] { value });
			throw new InvalidCastException("Cannot coerce " + fromType.FullName + " to " + toType.FullName + ".");
		}

		private static MethodInfo FindConversion(Type owner, Type fromType, Type toType)
		{
			foreach (MethodInfo method in owner.GetMethods(BindingFlags.Public | BindingFlags.Static))
			{
				if (method.Name != "op_Implicit" && method.Name != "op_Explicit")
					continue;
				ParameterInfo[] parameters = method.GetParameters();
				if (parameters.Length == 1 && parameters[0].ParameterType.IsAssignableFrom(fromType) && toType.IsAssignableFrom(method.ReturnType))
					return method;
			}
			return null;
		}

		// UnityScript's "+" on untyped operands: text joined with the other side's text when either is a
		// string, numbers added (in the wider of the two types), otherwise the operands' own operator +.
		public static string op_Addition(string lhs, object rhs)
		{
			return lhs + (rhs == null ? string.Empty : rhs.ToString());
		}

		public static object op_Addition(object lhs, object rhs)
		{
			if (lhs is string || rhs is string)
				return (lhs == null ? string.Empty : lhs.ToString()) + (rhs == null ? string.Empty : rhs.ToString());
			if (IsNumber(lhs) && IsNumber(rhs))
			{
				if (lhs is double || rhs is double)
					return Convert.ToDouble(lhs) + Convert.ToDouble(rhs);
				if (lhs is float || rhs is float)
					return Convert.ToSingle(lhs) + Convert.ToSingle(rhs);
				if (lhs is decimal || rhs is decimal)
					return Convert.ToDecimal(lhs) + Convert.ToDecimal(rhs);
				if (lhs is long || rhs is long || lhs is ulong || rhs is ulong || lhs is uint || rhs is uint)
					return Convert.ToInt64(lhs) + Convert.ToInt64(rhs);
				return Convert.ToInt32(lhs) + Convert.ToInt32(rhs);
			}
			if (lhs != null && rhs != null)
			{
				foreach (Type owner in new Type[] { lhs.GetType(), rhs.GetType() })
				{
					MethodInfo add = owner.GetMethod("op_Addition", BindingFlags.Public | BindingFlags.Static, null, new Type[] { lhs.GetType(), rhs.GetType() }, null);
					if (add != null)
						return add.Invoke(null, new object[] { lhs, rhs });
				}
			}
			throw new InvalidOperationException("Operator + cannot be applied to " + Describe(lhs) + " and " + Describe(rhs) + ".");
		}

		private static bool IsNumber(object value)
		{
			return value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint
				|| value is long || value is ulong || value is float || value is double || value is decimal || value is char;
		}

		private static string Describe(object value)
		{
			return value == null ? "null" : value.GetType().FullName;
		}
	}
}
