// A small working replacement for the UnityScript.Lang runtime that the scripts use: its dynamic Array, in which the
// ranking is kept.
using System.Collections;

namespace UnityScript.Lang
{
	public class Array : CollectionBase
	{
		public void Add(object value) { InnerList.Add(value); }
		public int length { get { return Count; } }
		public object this[int index] { get { return InnerList[index]; } }
	}
}
