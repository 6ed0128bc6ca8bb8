// Plain stand-in for the UnityScript runtime, not the real one: the dynamic Array that
// DestroyObjectInZone uses.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		private readonly List<object> items = new List<object>();

		public void Push(object value) { items.Add(value); }

		public object this[int index]
		{
			get { return items[index]; }
			set { items[index] = value; }
		}

		public void RemoveAt(int index) { items.RemoveAt(index); }

		/// <summary>Setting it cuts the array short or pads it with nulls.</summary>
		public int length
		{
			get { return items.Count; }
			set
			{
				if (value < items.Count) items.RemoveRange(value, items.Count - value);
				while (items.Count < value) items.Add(null);
			}
		}
	}
}
