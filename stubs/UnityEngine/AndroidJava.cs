// Stand-in for the game engine's Java bridge: a Java class name is looked up among the stand-ins
// of stubs/ (same namespace and class name), and calls go to their methods by name and arguments.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		internal readonly Type type;
		internal readonly object instance;

		internal AndroidJavaObject(Type type, object instance)
		{
			this.type = type;
			this.instance = instance;
		}

		public void Call(string method, params object[] args) { Invoke(instance, method, args); }
		public T Call<T>(string method, params object[] args) { return Wrap<T>(Invoke(instance, method, args)); }
		public void CallStatic(string method, params object[] args) { Invoke(null, method, args); }
		public T CallStatic<T>(string method, params object[] args) { return Wrap<T>(Invoke(null, method, args)); }

		public T GetStatic<T>(string field)
		{
			MemberInfo m = type.GetMember(field, BindingFlags.Public | BindingFlags.Static).FirstOrDefault() ?? throw new Exception("java.lang.NoSuchFieldError: " + field);
			return Wrap<T>(m is FieldInfo f ? f.GetValue(null) : ((PropertyInfo)m).GetValue(null));
		}

		/// <summary>
		/// Dispose does nothing in this stub, unlike Unity, where it releases the Java object
		/// reference behind this wrapper.
		/// </summary>
		public void Dispose() { }

		object Invoke(object target, string method, object[] args)
		{
			object[] values = Unwrap(args);
			MethodInfo m = type.GetMethods(BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance))
				.FirstOrDefault(x => x.Name == method && Fits(x.GetParameters(), values));
			if (m == null) throw new Exception("java.lang.NoSuchMethodError: " + type.FullName + "." + method + " with " + values.Length + " arguments");
			return m.Invoke(target, values);
		}

		static bool Fits(ParameterInfo[] parameters, object[] values)
		{
			if (parameters.Length != values.Length) return false;
			for (int i = 0; i < values.Length; i++)
			{
				if (values[i] != null && !parameters[i].ParameterType.IsInstanceOfType(values[i])) return false;
			}
			return true;
		}

		static object[] Unwrap(object[] args)
		{
			return args.Select(a => a is AndroidJavaObject j ? j.instance : a).ToArray();
		}

		static T Wrap<T>(object value)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return value == null ? default(T) : (T)(object)new AndroidJavaObject(value.GetType(), value);
			return (T)value;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
			: base(typeof(AndroidJavaClass).Assembly.GetType(className) ?? throw new Exception("java.lang.ClassNotFoundException: " + className), null)
		{
		}
	}
}
