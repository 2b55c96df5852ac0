// A small working replacement for the Boo.Lang runtime that decompiled UnityScript calls: member access, method calls
// and operators on values whose type is known only at run time, done with reflection.
using System;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		const BindingFlags Members = BindingFlags.Public | BindingFlags.Instance;

		/// <summary>A public property or field of target, by name.</summary>
		public static object GetProperty(object target, string name)
		{
			PropertyInfo property = target.GetType().GetProperty(name, Members);
			if (property != null) return property.GetValue(target);
			FieldInfo field = target.GetType().GetField(name, Members);
			if (field == null) throw new MissingMemberException(target.GetType().Name, name);
			return field.GetValue(target);
		}

		public static object SetProperty(object target, string name, object value)
		{
			PropertyInfo property = target.GetType().GetProperty(name, Members);
			if (property != null) property.SetValue(target, value);
			else
			{
				FieldInfo field = target.GetType().GetField(name, Members);
				if (field == null) throw new MissingMemberException(target.GetType().Name, name);
				field.SetValue(target, value);
			}
			return value;
		}

		/// <summary>
		/// Calls the method name of target, or the static one where target is a Type, choosing the overload by the
		/// count and runtime types of args (null fits any reference type) and packing trailing args into a params
		/// array.
		/// </summary>
		public static object Invoke(object target, string name, object[] args)
		{
			Type type = target as Type ?? target.GetType();
			foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance))
			{
				if (method.Name != name || method.IsStatic != target is Type) continue;
				object[] call = Fit(method.GetParameters(), args);
				if (call != null) return method.Invoke(target is Type ? null : target, call);
			}
			throw new MissingMethodException(type.Name, name);
		}

		static object[] Fit(ParameterInfo[] parameters, object[] args)
		{
			int last = parameters.Length - 1;
			bool packs = last >= 0 && parameters[last].IsDefined(typeof(ParamArrayAttribute));
			int fixedCount = packs ? last : parameters.Length;
			if (args.Length < fixedCount || !packs && args.Length != fixedCount) return null;
			for (int i = 0; i < fixedCount; i++)
				if (!Fits(parameters[i].ParameterType, args[i])) return null;
			if (!packs) return args;
			Type element = parameters[last].ParameterType.GetElementType();
			System.Array rest = System.Array.CreateInstance(element, args.Length - fixedCount);
			for (int i = fixedCount; i < args.Length; i++)
			{
				if (!Fits(element, args[i])) return null;
				rest.SetValue(args[i], i - fixedCount);
			}
			object[] call = new object[parameters.Length];
			System.Array.Copy(args, call, fixedCount);
			call[last] = rest;
			return call;
		}

		static bool Fits(Type type, object arg) { return arg == null ? !type.IsValueType : type.IsInstanceOfType(arg); }

		/// <summary>
		/// An arithmetic or comparison operator on two boxed numbers, the result as wide as the wider side; addition
		/// with a string side concatenates.
		/// </summary>
		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			if (operatorName == "op_Addition" && (lhs is string || rhs is string)) return string.Concat(lhs, rhs);
			double a = Convert.ToDouble(lhs), b = Convert.ToDouble(rhs);
			switch (operatorName)
			{
				case "op_GreaterThanOrEqual": return a >= b;
				case "op_LessThanOrEqual": return a <= b;
			}
			double result;
			switch (operatorName)
			{
				case "op_Addition": result = a + b; break;
				case "op_Subtraction": result = a - b; break;
				case "op_Multiply": result = a * b; break;
				default: throw new MissingMethodException("RuntimeServices", operatorName);
			}
			if (lhs is int && rhs is int) return (int)result;
			if (lhs is double || rhs is double) return result;
			return (float)result;
		}

		public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }

		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == null || rhs == null) return lhs == rhs;
			if (lhs is IConvertible && rhs is IConvertible && !(lhs is string) && !(rhs is string))
				return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			return lhs.Equals(rhs);
		}

		public static bool ToBool(object value)
		{
			if (value is bool flag) return flag;
			if (value is UnityEngine.Object unityObject) return unityObject;
			return value != null;
		}

		public static float UnboxSingle(object value) { return Convert.ToSingle(value); }
		public static bool UnboxBoolean(object value) { return (bool)value; }
	}
}
