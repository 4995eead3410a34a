// Stand-in for the Boo runtime helpers (Boo.Lang.Runtime.RuntimeServices) that UnityScript-compiled code calls.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs)
		{
			return string.Concat(lhs, rhs);
		}

		public static string op_Addition(string lhs, object rhs)
		{
			return string.Concat(lhs, ToText(rhs));
		}

		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == null || rhs == null) return lhs == rhs;
			if (IsNumber(lhs) && IsNumber(rhs)) return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			return lhs.Equals(rhs);
		}

		// The code asks only for conversions to string.
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			// Here a value of any other target type also becomes a string, whereas Boo converts it
			// toward toType.
			return ToText(value);
		}

		static string ToText(object o)
		{
			return Convert.ToString(o, CultureInfo.InvariantCulture);
		}

		static bool IsNumber(object o)
		{
			return o is sbyte || o is byte || o is short || o is ushort || o is int || o is uint || o is long || o is ulong
				|| o is float || o is double || o is decimal;
		}
	}
}
