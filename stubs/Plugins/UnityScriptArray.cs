// Stand-in for UnityScript's dynamic array class (UnityScript.Lang.Array).
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		List<object> lItems = new List<object>();

		public Array()
		{
		}

		public Array(params object[] items)
		{
			lItems.AddRange(items);
		}

		public int length
		{
			get { return lItems.Count; }
		}

		public object this[int index]
		{
			get { return lItems[index]; }
			set { lItems[index] = value; }
		}

		public void Add(object value)
		{
			lItems.Add(value);
		}

		public int push(object value)
		{
			lItems.Add(value);
			return lItems.Count;
		}

		public IEnumerator GetEnumerator()
		{
			return lItems.GetEnumerator();
		}
	}
}
