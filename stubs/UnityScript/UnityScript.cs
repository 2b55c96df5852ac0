// A small working replacement for the UnityScript.Lang runtime that decompiled UnityScript calls: its dynamic Array,
// member access and method calls, and the write-back of changed value types.
using System.Collections;
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
	public class Array : CollectionBase
	{
		public void Add(object value) { InnerList.Add(value); }
		public int length { get { return Count; } }
		public object this[int index] { get { return InnerList[index]; } }
	}

	public static class UnityRuntimeServices
	{
		public static object GetProperty(object target, string name) { return RuntimeServices.GetProperty(target, name); }

		public static object Invoke(object target, string name, object[] args, System.Type scriptBaseType)
		{
			return RuntimeServices.Invoke(target, name, args);
		}

		/// <summary>A value read from a member, changed, and to be written back if it is a copy.</summary>
		public abstract class ValueTypeChange
		{
			public abstract void Propagate();
		}

		public class MemberValueTypeChange : ValueTypeChange
		{
			readonly object target;
			readonly string member;
			readonly object value;

			public MemberValueTypeChange(object target, string member, object value)
			{
				this.target = target;
				this.member = member;
				this.value = value;
			}

			/// <summary>A value type is a copy and is written back; a reference was changed in place.</summary>
			public override void Propagate()
			{
				if (value is System.ValueType) RuntimeServices.SetProperty(target, member, value);
			}
		}

		public static void PropagateValueTypeChanges(ValueTypeChange[] changes)
		{
			foreach (ValueTypeChange change in changes) change.Propagate();
		}
	}
}
