// Stand-in for the UnityScript runtime (UnityScript.Lang) that the decompiled scripts call: late-bound calls
// and property reads, done by reflection.
using System;
using System.Reflection;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		/// <summary>Calls the method by name whose parameters fit the arguments: static when target is a Type.</summary>
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			Type type = target as Type ?? target.GetType();
			BindingFlags flags = BindingFlags.Public | (target is Type ? BindingFlags.Static : BindingFlags.Instance | BindingFlags.Static);
			foreach (MethodInfo m in type.GetMethods(flags))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (m.Name != name || ps.Length != args.Length) continue;
				bool fits = true;
				for (int i = 0; i < ps.Length; i++)
					fits &= args[i] == null ? !ps[i].ParameterType.IsValueType : ps[i].ParameterType.IsInstanceOfType(args[i]);
				if (fits) return m.Invoke(m.IsStatic ? null : target, args);
			}
			throw new MissingMethodException(type.Name, name);
		}

		/// <summary>The property or field by name.</summary>
		public static object GetProperty(object target, string name)
		{
			Type type = target.GetType();
			PropertyInfo p = type.GetProperty(name);
			if (p != null) return p.GetValue(target);
			FieldInfo f = type.GetField(name);
			if (f != null) return f.GetValue(target);
			throw new MissingMemberException(type.Name, name);
		}
	}
}
