// Small working replacement of the UnityScript runtime (Boo.Lang, Boo.Lang.Runtime, UnityScript.Lang)
// that scripts converted from UnityScript call: equality with numbers compared by value, truth of a
// value, and the length of an array.
using System;

namespace Boo.Lang
{
	// Named by the scripts' using directives only.
	public static class Builtins { }
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs is IConvertible && rhs is IConvertible && IsNumber(lhs) && IsNumber(rhs))
				return Convert.ToDecimal(lhs) == Convert.ToDecimal(rhs);
			return Equals(lhs, rhs);
		}

		public static bool ToBool(object value)
		{
			if (value == null) return false;
			if (value is bool b) return b;
			if (IsNumber(value)) return Convert.ToDecimal(value) != 0;
			if (value is string s) return s.Length > 0;
			return true;
		}

		static bool IsNumber(object value)
		{
			TypeCode code = Type.GetTypeCode(value.GetType());
			return code >= TypeCode.SByte && code <= TypeCode.Decimal;
		}
	}
}

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(Array array) { return array.Length; }
	}
}
