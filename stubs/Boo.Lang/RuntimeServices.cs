// Stand-in for the Boo runtime (Boo.Lang.Runtime) that the decompiled scripts call: late-bound operators,
// unboxing and property writes, done by value and by reflection.
using System;
using System.Globalization;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		static bool IsNumber(object o) => o is int || o is float || o is double || o is long || o is short || o is byte;
		static bool IsWhole(object o) => o is int || o is long || o is short || o is byte;

		/// <summary>Joins the two as text.</summary>
		public static string op_Addition(object lhs, object rhs) => Text(lhs) + Text(rhs);

		static string Text(object o) => Convert.ToString(o, CultureInfo.InvariantCulture);

		/// <summary>Numbers add, subtract and compare by value; otherwise addition joins as text.</summary>
		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			if (IsNumber(lhs) && IsNumber(rhs))
			{
				double a = Convert.ToDouble(lhs), b = Convert.ToDouble(rhs);
				bool whole = IsWhole(lhs) && IsWhole(rhs);
				switch (operatorName)
				{
					case "op_Addition": return whole ? (object)(int)(a + b) : (float)(a + b);
					case "op_Subtraction": return whole ? (object)(int)(a - b) : (float)(a - b);
					case "op_LessThan": return a < b;
				}
			}
			else if (operatorName == "op_Addition" && (lhs is string || rhs is string)) return op_Addition(lhs, rhs);
			throw new InvalidOperationException($"{operatorName} is not defined for {lhs?.GetType().Name ?? "null"} and {rhs?.GetType().Name ?? "null"}");
		}

		public static int UnboxInt32(object value) => Convert.ToInt32(value);
		public static float UnboxSingle(object value) => Convert.ToSingle(value);

		public static bool ToBool(object value) => value is bool b ? b : value != null && (!IsNumber(value) || Convert.ToDouble(value) != 0);

		public static bool EqualityOperator(object lhs, object rhs) =>
			IsNumber(lhs) && IsNumber(rhs) ? Convert.ToDouble(lhs) == Convert.ToDouble(rhs) : Equals(lhs, rhs);

		/// <summary>Sets the field or property by name.</summary>
		public static object SetProperty(object target, string name, object value)
		{
			Type type = target.GetType();
			FieldInfo f = type.GetField(name, BindingFlags.Public | BindingFlags.Instance);
			if (f != null) f.SetValue(target, value);
			else (type.GetProperty(name) ?? throw new MissingMemberException(type.Name, name)).SetValue(target, value);
			return value;
		}
	}
}
