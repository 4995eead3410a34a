// Stand-in for UnityScript's dynamic array class (UnityScript.Lang.Array).
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		List<object> lItems = new List<object>();

		public int length
		{
			get { return lItems.Count; }
		}

		/// <summary>
		/// Get only, unlike UnityScript's settable indexer.
		/// </summary>
		public object this[int index]
		{
			get { return lItems[index]; }
		}

		public void Add(object value)
		{
			lItems.Add(value);
		}
	}
}
