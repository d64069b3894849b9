// Stand-in for the Boo and UnityScript runtimes that Unity's converted scripts call: late-bound members, casts and the JS Array.
using System;
using System.Collections;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object GetProperty(object target, string name)
		{
			PropertyInfo p = target.GetType().GetProperty(name);
			return p != null ? p.GetValue(target) : target.GetType().GetField(name).GetValue(target);
		}

		public static void SetProperty(object target, string name, object value)
		{
			PropertyInfo p = target.GetType().GetProperty(name);
			if (p != null)
				p.SetValue(target, value);
			else
				target.GetType().GetField(name).SetValue(target, value);
		}

		public static int UnboxInt32(object value) { return value is int ? (int)value : (int)Convert.ToDouble(value); }

		public static bool EqualityOperator(object a, object b) { return a == b || (a != null && a.Equals(b)); }
	}
}

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public class ValueTypeChange
		{
			public object target, value;
			public string member;
		}

		public class MemberValueTypeChange : ValueTypeChange
		{
			public MemberValueTypeChange(object target, string member, object value) { this.target = target; this.member = member; this.value = value; }
		}

		public static object ImplicitCast(object value, Type type)
		{
			if (value != null && !type.IsInstanceOfType(value))
				throw new InvalidCastException();
			return value;
		}

		public static IEnumerator GetEnumerator(object value) { return ((IEnumerable)value).GetEnumerator(); }

		// A changed copy of a value type is written back to the member it came from.
		public static void PropagateValueTypeChanges(ValueTypeChange[] changes)
		{
			foreach (ValueTypeChange change in changes)
				if (change.value is ValueType)
					Boo.Lang.Runtime.RuntimeServices.SetProperty(change.target, change.member, change.value);
		}
	}

	public class Array : ArrayList
	{
		public System.Array ToBuiltin(Type type) { return ToArray(type); }
	}
}
